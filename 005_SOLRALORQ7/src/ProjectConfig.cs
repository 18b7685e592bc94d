using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Reflection;

namespace SOLRALOR.Q7 {
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:SQLDatabaseReportingProj_V1", IsNullable=false)]
public class ProjectConfig {
    
    private string notesField;
    
    private ProjectConfigLanguage[] languagesField;
    
    private ProjectConfigConnectionProfile[] connectionProfilesField;
    
    private ProjectConfigConnectionString[] connectionStringsField;
    
    private ProjectConfigDataProviderAssembly[] dataProvidersField;
    
    private ProjectConfigReportGroup[] reportsField;
    
    private int versionField;
    
    /// <remarks/>
    public string Notes {
        get {
            return this.notesField;
        }
        set {
            this.notesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Language", IsNullable=false)]
    public ProjectConfigLanguage[] Languages {
        get {
            return this.languagesField;
        }
        set {
            this.languagesField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("ConnectionProfile", IsNullable=false)]
    public ProjectConfigConnectionProfile[] ConnectionProfiles {
        get {
            return this.connectionProfilesField;
        }
        set {
            this.connectionProfilesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("ConnectionString", IsNullable=false)]
    public ProjectConfigConnectionString[] ConnectionStrings {
        get {
            return this.connectionStringsField;
        }
        set {
            this.connectionStringsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("DataProviderAssembly", IsNullable=false)]
    public ProjectConfigDataProviderAssembly[] DataProviders {
        get {
            return this.dataProvidersField;
        }
        set {
            this.dataProvidersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("ReportGroup", IsNullable=false)]
    public ProjectConfigReportGroup[] Reports {
        get {
            return this.reportsField;
        }
        set {
            this.reportsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int Version {
        get {
            return this.versionField;
        }
        set {
            this.versionField = value;
        }
    }

    public static int SQLCommand_TimeoutSeconds_Default { get { return (int)((DefaultValueAttribute)typeof(tSQLCommand).GetMember("TimeoutSeconds")[0].GetCustomAttributes(typeof(DefaultValueAttribute), true)[0]).Value; } }
    public static string SQLCommand_EscapeSequence_Default { get { return (string)((DefaultValueAttribute)typeof(tSQLCommand).GetMember("EscapeSequence")[0].GetCustomAttributes(typeof(DefaultValueAttribute), true)[0]).Value; } }

    public static bool Transactions_UseExplicitTransactions_Default { get { return (bool)((DefaultValueAttribute)typeof(ProjectConfigDataProviderAssemblyDataProviderTransactionSettings).GetMember("UseExplicitTransactions")[0].GetCustomAttributes(typeof(DefaultValueAttribute), true)[0]).Value; } }
    public static tIsolationLevel Transactions_IsolationLevel_Default { get { return (tIsolationLevel)((DefaultValueAttribute)typeof(ProjectConfigDataProviderAssemblyDataProviderTransactionSettings).GetMember("IsolationLevel")[0].GetCustomAttributes(typeof(DefaultValueAttribute), true)[0]).Value; } }
    public int Transactions_TimeoutSeconds_Default { get { return (int)((DefaultValueAttribute)typeof(ProjectConfigDataProviderAssemblyDataProviderTransactionSettings).GetMember("TimeoutSeconds")[0].GetCustomAttributes(typeof(DefaultValueAttribute), true)[0]).Value; } }

    public void AvoidNullReferences() {
      if (this.Languages == null) {
        this.Languages = new ProjectConfigLanguage[0];
      }

      if (this.ConnectionProfiles == null) {
        this.ConnectionProfiles = new ProjectConfigConnectionProfile[0];
      }

      if (this.ConnectionStrings == null) {
        this.ConnectionStrings = new ProjectConfigConnectionString[0];
      } else {
        foreach (ProjectConfigConnectionString cs in this.ConnectionStrings) {
          cs.AvoidNullReferences();
        }
      }

      if (this.DataProviders == null) {
        this.DataProviders = new ProjectConfigDataProviderAssembly[0];
      } else {
        foreach (ProjectConfigDataProviderAssembly dp in this.DataProviders) {
          dp.AvoidNullReferences();
        }
      }

      if (this.Reports == null) {
        this.Reports = new ProjectConfigReportGroup[0];
      } else {
        foreach (ProjectConfigReportGroup rg in this.Reports) {
          rg.AvoidNullReferences();
        }
      }
    }

    public IEnumerable<tLanguage> EnumLanguageIdsByPriority() {
      foreach (tLanguage lang_id in (from l in this.Languages where l.IsCurrent select l.Id)) {
        yield return lang_id;
      }

      foreach (tLanguage lang_id in (from l in this.Languages where !l.IsCurrent select l.Id)) {
        yield return lang_id;
      }
    }

    // usageHint: "ReportTitle", "ReportGroupTitle"
    public Dictionary<string, string> GetReportBaseConfigTitlesByKeys(tReportBase reportBase, string usageHint) {

      Dictionary<string, string> d = new Dictionary<string, string>();

      tLanguage current_lang = this.EnumLanguageIdsByPriority().First();

      foreach (tReportBaseConfiguration i in from conf in reportBase.Configuration where conf.UsageHint == usageHint && !string.IsNullOrEmpty(conf.Key) && !string.IsNullOrEmpty(conf.Title) && ((conf.LanguageSpecified && conf.Language == current_lang) || conf.LanguageSpecified == false) orderby conf.Key, conf.LanguageSpecified descending select conf) {
        if (!d.ContainsKey(i.Key)) {
          d.Add(i.Key, i.Title);
        }
      }

      return d;
    }

    public string GetConnectionStringValue(string connectStringName, out ProjectConfigConnectionString projectConfigConnectionString) {
      projectConfigConnectionString = null;

      projectConfigConnectionString = (from cs in this.ConnectionStrings where cs.Name == connectStringName select cs).SingleOrDefault();

      if (projectConfigConnectionString == null) {
        throw new ArgumentException("Cannot find connection string named: " + connectStringName);
      }

      ProjectConfigConnectionProfile connp_current = (from cp in this.ConnectionProfiles where cp.IsCurrent select cp).FirstOrDefault();
      ProjectConfigLanguage lang_current = (from lang in this.Languages where lang.IsCurrent select lang).FirstOrDefault();

      List<ProjectConfigConnectionProfile> profilesByPriority = this.ConnectionProfiles.ToList();
      int idx = profilesByPriority.FindIndex(delegate(ProjectConfigConnectionProfile cp) { return cp == connp_current; });
      if (idx > 0) {
        ProjectConfigConnectionProfile connp_current_prev = profilesByPriority[idx];
        profilesByPriority.RemoveAt(idx);
        profilesByPriority.Insert(0, connp_current_prev);
      }

      List<ProjectConfigLanguage> languagesByPriority = this.Languages.ToList();

      if (lang_current == null || (idx = languagesByPriority.FindIndex(delegate(ProjectConfigLanguage lang) { return lang == lang_current; })) < 0) {
        languagesByPriority.Insert(0, null);
      } else {
        ProjectConfigLanguage lang_current_prev = languagesByPriority[idx];
        languagesByPriority.RemoveAt(idx);
        languagesByPriority.Insert(0, lang_current_prev);
        languagesByPriority.Add(null);
      }

      foreach (ProjectConfigConnectionProfile connp in profilesByPriority) {

        List<ProjectConfigConnectionStringValue> connstrinfo_values = (from v in projectConfigConnectionString.Value where v.Profile == connp.Name select v).ToList();

        if (connstrinfo_values.Count <= 0) {
          continue; // profile without value defined
        }

        ProjectConfigConnectionStringValue result_pccsv = null;
        foreach (ProjectConfigLanguage lang in languagesByPriority) {

          if (lang == null) {
            result_pccsv = (from v in connstrinfo_values where !v.LanguageSpecificSpecified select v).FirstOrDefault();
            if (result_pccsv != null) {
              break;
            }
          } else {

            result_pccsv = (from v in connstrinfo_values where v.LanguageSpecificSpecified && v.LanguageSpecific == lang.Id select v).FirstOrDefault();
            if (result_pccsv != null) {
              break;
            }
          }
        }

        if (result_pccsv == null) {
          result_pccsv = connstrinfo_values[0];
        }

        return result_pccsv.ValueEx;
      }

      throw new InvalidOperationException("No result in GetConnectStringValue()");
    }

    // usageHint: "ReportTitle", "ReportGroupTitle"
    public XmlElement GetConfigurationElementByKey(tReportBase reportBase, string keyValue, string usageHint, out tLanguage? language, out string title, out string extraInfo) {

      tLanguage current_lang = EnumLanguageIdsByPriority().First();

      tReportBaseConfiguration brc = (from c in reportBase.Configuration where c.Key.Equals(keyValue) && c.UsageHint.Equals(usageHint) && c.LanguageSpecified && c.Language == current_lang select c).FirstOrDefault();
      if (brc == null) {
        brc = (from c in reportBase.Configuration where c.Key.Equals(keyValue) && c.UsageHint.Equals(usageHint) && !c.LanguageSpecified select c).FirstOrDefault();
      }

      if (brc != null) {
        if (brc.LanguageSpecified) {
          language = brc.Language;
        } else {
          language = null;
        }

        title = brc.Title;
        extraInfo = brc.ExtraInfo;
        return brc.Any;
      } else {
        language = null;
        title = null;
        extraInfo = null;
        return null;
      }
    }

    public MemoryStream GetConfigurationElementByKeyAsMemoryStream(tReportBase reportBase, string keyValue, string usageHint, out tLanguage? language, out string title, out string extraInfo) {
      XmlElement xmlElem = GetConfigurationElementByKey(reportBase, keyValue, usageHint, out language, out title, out extraInfo);

      if (xmlElem != null) {
        MemoryStream ms = new MemoryStream();

        XmlWriterSettings ws = new XmlWriterSettings();
        ws.Encoding = new UTF8Encoding(false); // emitEncoding byteOrderMark
        ws.Indent = true;

        using (XmlWriter writer = XmlWriter.Create(ms, ws)) {
          xmlElem.WriteTo(writer);
        }

        ms.Seek(0, SeekOrigin.Begin);

        return ms;

      } else {
        return null;
      }
    }

    public string[] GetTwoLetterISOLanguageNames() {
      return this.Languages.Where<ProjectConfigLanguage>((lang) => (lang.IsCurrent == true)).Select((lang) => lang.Id.ToString()).Union(this.Languages.Where<ProjectConfigLanguage>((lang) => (lang.IsCurrent == false)).Select((lang) => lang.Id.ToString())).ToArray();
    }


    public bool SetCurrentLanguageFlag(tLanguage language) {
      var lang = this.Languages.FirstOrDefault(l => l.Id == language);
      if (lang != null) {
        lang.IsCurrent = true;

        foreach (var l in this.Languages.Where(l => l != lang))
          l.IsCurrent = false;

        return true;
      }
      return false;
    }
    public bool SetCurrentConnectionProfileFlag(string profileName) {
      var connp = this.ConnectionProfiles.FirstOrDefault(c => c.Name == profileName);
      if (connp != null) {
        connp.IsCurrent = true;

        foreach (var c in this.ConnectionProfiles.Where(c => c != connp))
          c.IsCurrent = false;

        return true;
      }
      return false;
    }

  }
}
