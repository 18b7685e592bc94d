using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Security.Cryptography;
using System.ComponentModel;

namespace SOLRALOR.Q7 {
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:SQLDatabaseReportingProj_V1")]
  public class ProjectConfigDataProviderAssemblyConnectionStringReference {
    
    private string connectionStringNameField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ConnectionStringName {
      get {
        return this.connectionStringNameField;
      }
      set {
        this.connectionStringNameField = value;
      }
    }
  }
}
