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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssembly {
    
        private ProjectConfigDataProviderAssemblyConnectionStringReference[] connectionStringReferencesField;
    
        private ProjectConfigDataProviderAssemblyReference[] assemblyReferencesField;
    
        private ProjectConfigDataProviderAssemblyDataProvider[] dataProviderField;

        private string internalNameField;
    
        private string assemblyNameField;
    
        private tDataProviderAssemblyType assemblyTypeField;

        private bool needRecompileField;
    
        private string commentField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public String SubstFolderName = Project.GuidToString4FileName(Guid.NewGuid());

        public ProjectConfigDataProviderAssembly() {
            this.needRecompileField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ConnectionStringReference", IsNullable=false)]
        public ProjectConfigDataProviderAssemblyConnectionStringReference[] ConnectionStringReferences {
            get {
                return this.connectionStringReferencesField;
            }
            set {
                this.connectionStringReferencesField = value;
            }
        }
            
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", IsNullable=false)]
        public ProjectConfigDataProviderAssemblyReference[] AssemblyReferences {
            get {
                return this.assemblyReferencesField;
            }
            set {
                this.assemblyReferencesField = value;
            }
        }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DataProvider")]
    public ProjectConfigDataProviderAssemblyDataProvider[] DataProvider {
        get {
            return this.dataProviderField;
        }
        set {
            this.dataProviderField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string InternalName {
      get {
        return this.internalNameField;
      }
      set {
        this.internalNameField = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string AssemblyName {
            get {
                return this.assemblyNameField;
            }
            set {
                this.assemblyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tDataProviderAssemblyType AssemblyType {
            get {
                return this.assemblyTypeField;
            }
            set {
                this.assemblyTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool NeedRecompile {
            get {
                return this.needRecompileField;
            }
            set {
                this.needRecompileField = value;
            }
        }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Comment {
      get {
        return this.commentField;
      }
      set {
        this.commentField = value;
      }
    }

    public void AvoidNullReferences() {
      if (this.ConnectionStringReferences == null) {
        this.ConnectionStringReferences = new ProjectConfigDataProviderAssemblyConnectionStringReference[0];
      }

      if (this.AssemblyReferences == null) {
        this.AssemblyReferences = new ProjectConfigDataProviderAssemblyReference[0];
      }

      if (this.DataProvider == null) {
        this.DataProvider = new ProjectConfigDataProviderAssemblyDataProvider[0];
      } else {
        foreach(ProjectConfigDataProviderAssemblyDataProvider dp in this.DataProvider) {
          dp.AvoidNullReferences(this);
        }
      }
    }
  }
}
