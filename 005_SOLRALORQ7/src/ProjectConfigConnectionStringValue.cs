using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace SOLRALOR.Q7 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigConnectionStringValue {
    
        private string profileField;

        private tLanguage languageSpecificField;

        private bool languageSpecificFieldSpecified;

        private string valueField;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public tLanguage LanguageSpecific {
      get {
        return this.languageSpecificField;
      }
      set {
        this.languageSpecificField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool LanguageSpecificSpecified {
      get {
        return this.languageSpecificFieldSpecified;
      }
      set {
        this.languageSpecificFieldSpecified = value;
      }
    }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ValueEx {
            get {
                string p = this.Value;

                if (!string.IsNullOrEmpty(p)) {
                    string[] a = p.Split("-".ToCharArray());

                    byte[] bytes = new byte[a.Length];

                    bool validInput = true;
                    for(int i = 0; i < a.Length; i++)
                        if (!byte.TryParse(a[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i])) {
                            validInput = false;
                            break;
                        }

                    if (validInput) {
                        using (MemoryStream ms = new MemoryStream())
                        using (Rijndael alg = GetRijndael(this.GetType().FullName))
                        using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write)) {
                            cs.Write(bytes, 0, bytes.Length);
                            cs.Close();

                            bytes = ms.ToArray();
                        }

                        p = Encoding.UTF8.GetString(bytes);
                    }
                }

                return p;
            }
            set {
                if (!string.IsNullOrEmpty(value)) {
                    byte[] bytes = Encoding.UTF8.GetBytes(value);

                    using (MemoryStream ms = new MemoryStream())
                    using (Rijndael alg = GetRijndael(this.GetType().FullName))
                    using (CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write)) {
                        cs.Write(bytes, 0, bytes.Length);
                        cs.Close();

                        bytes = ms.ToArray();

                        value = BitConverter.ToString(bytes);
                    }
                }

                this.Value = value;
            }
        }
        static Rijndael GetRijndael(string className) {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(className, Encoding.UTF8.GetBytes(MethodBase.GetCurrentMethod().Name));

            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            return alg;
        }
  }
}
