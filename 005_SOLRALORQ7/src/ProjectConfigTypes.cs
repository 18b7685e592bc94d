// Classes of ProjectConfig.xsd generated with "xsd ProjectConfig.xsd /c /n:SOLRALOR.Q7"; the classes
// that have a file of their own are left out. The hand-written members follow the generated ones.
using System.Collections.Generic;
using System.Linq;

namespace SOLRALOR.Q7 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigLanguage {
        
        private tLanguage idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tLanguage Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCurrent { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public enum tLanguage {
        
        /// <remarks/>
        af,
        
        /// <remarks/>
        sq,
        
        /// <remarks/>
        ar,
        
        /// <remarks/>
        eu,
        
        /// <remarks/>
        bg,
        
        /// <remarks/>
        be,
        
        /// <remarks/>
        ca,
        
        /// <remarks/>
        zh,
        
        /// <remarks/>
        hr,
        
        /// <remarks/>
        cs,
        
        /// <remarks/>
        da,
        
        /// <remarks/>
        nl,
        
        /// <remarks/>
        en,
        
        /// <remarks/>
        et,
        
        /// <remarks/>
        fo,
        
        /// <remarks/>
        fa,
        
        /// <remarks/>
        fi,
        
        /// <remarks/>
        fr,
        
        /// <remarks/>
        gd,
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        el,
        
        /// <remarks/>
        he,
        
        /// <remarks/>
        hi,
        
        /// <remarks/>
        hu,
        
        /// <remarks/>
        @is,
        
        /// <remarks/>
        id,
        
        /// <remarks/>
        it,
        
        /// <remarks/>
        ja,
        
        /// <remarks/>
        ko,
        
        /// <remarks/>
        lv,
        
        /// <remarks/>
        lt,
        
        /// <remarks/>
        mk,
        
        /// <remarks/>
        ms,
        
        /// <remarks/>
        mt,
        
        /// <remarks/>
        no,
        
        /// <remarks/>
        pl,
        
        /// <remarks/>
        pt,
        
        /// <remarks/>
        rm,
        
        /// <remarks/>
        ro,
        
        /// <remarks/>
        ru,
        
        /// <remarks/>
        sz,
        
        /// <remarks/>
        sr,
        
        /// <remarks/>
        sk,
        
        /// <remarks/>
        sl,
        
        /// <remarks/>
        sb,
        
        /// <remarks/>
        es,
        
        /// <remarks/>
        sx,
        
        /// <remarks/>
        sv,
        
        /// <remarks/>
        th,
        
        /// <remarks/>
        ts,
        
        /// <remarks/>
        tn,
        
        /// <remarks/>
        tr,
        
        /// <remarks/>
        uk,
        
        /// <remarks/>
        ur,
        
        /// <remarks/>
        ve,
        
        /// <remarks/>
        vi,
        
        /// <remarks/>
        xh,
        
        /// <remarks/>
        zu,
        
        /// <remarks/>
        ji,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tFileReference {
        
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tReportGrid))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tReportRepx))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public abstract class tReportBase {
        
        private tReportBaseConfiguration[] configurationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        public tReportBaseConfiguration[] Configuration {
            get {
                return this.configurationField;
            }
            set {
                this.configurationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tReportBaseConfiguration {
        
        private System.Xml.XmlElement anyField;
        
        private string keyField;
        
        private string usageHintField;
        
        private tLanguage languageField;
        
        private bool languageFieldSpecified;
        
        private string titleField;
        
        private string extraInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UsageHint {
            get {
                return this.usageHintField;
            }
            set {
                this.usageHintField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tLanguage Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageSpecified {
            get {
                return this.languageFieldSpecified;
            }
            set {
                this.languageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExtraInfo {
            get {
                return this.extraInfoField;
            }
            set {
                this.extraInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tReportGrid))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tReportRepx))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public abstract class tReport : tReportBase {
        
        private string idField;
        
        private string dataProviderIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DataProviderId {
            get {
                return this.dataProviderIdField;
            }
            set {
                this.dataProviderIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tReportGrid : tReport {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tReportRepx : tReport {
        
        private tFileReference layoutField;
        
        /// <remarks/>
        public tFileReference Layout {
            get {
                return this.layoutField;
            }
            set {
                this.layoutField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tClassComputedProperty {
        
        private tValueTranslationsValueTranslation[] valueTranslationsField;
        
        private string nameField;
        
        private string basedOnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ValueTranslation", IsNullable=false)]
        public tValueTranslationsValueTranslation[] ValueTranslations {
            get {
                return this.valueTranslationsField;
            }
            set {
                this.valueTranslationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BasedOn {
            get {
                return this.basedOnField;
            }
            set {
                this.basedOnField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tValueTranslationsValueTranslation {
        
        private tText[] textField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Text")]
        public tText[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tText {
        
        private tLanguage languageField;
        
        private string textField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tLanguage Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tClassDataProperty {
        
        private string nameField;
        
        private int columnNumberField;
        
        private bool nullableField;
        
        private bool primaryKeyField;
        
        public tClassDataProperty() {
            this.nullableField = false;
            this.primaryKeyField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ColumnNumber {
            get {
                return this.columnNumberField;
            }
            set {
                this.columnNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Nullable {
            get {
                return this.nullableField;
            }
            set {
                this.nullableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool PrimaryKey {
            get {
                return this.primaryKeyField;
            }
            set {
                this.primaryKeyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tClass {
        
        private tClassSQL sQLField;
        
        private object[] propertiesField;
        
        private tClass[] classField;
        
        private string nameField;
        
        private tMultiplicity multiplicityField;
        
        public tClass() {
            this.multiplicityField = tMultiplicity.Many;
        }
        
        /// <remarks/>
        public tClassSQL SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ComputedProperty", typeof(tClassComputedProperty), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DataProperty", typeof(tClassDataProperty), IsNullable=false)]
        public object[] Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Class")]
        public tClass[] Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tMultiplicity.Many)]
        public tMultiplicity Multiplicity {
            get {
                return this.multiplicityField;
            }
            set {
                this.multiplicityField = value;
            }
        }

        public void AvoidNullReferences() {
            if (this.Properties == null) {
                this.Properties = new object[0];
            }
            if (this.Class == null) {
                this.Class = new tClass[0];
            }
            foreach (tClass c in this.Class) {
                c.AvoidNullReferences();
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tClassSQL {
        
        private tClassSQLMapParentColumnToParameter[] parameterMappingsField;
        
        private tSQLCommand commandField;
        
        private tClassSQLColumn[] columnsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MapParentColumnToParameter", IsNullable=false)]
        public tClassSQLMapParentColumnToParameter[] ParameterMappings {
            get {
                return this.parameterMappingsField;
            }
            set {
                this.parameterMappingsField = value;
            }
        }
        
        /// <remarks/>
        public tSQLCommand Command {
            get {
                return this.commandField;
            }
            set {
                this.commandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Column", IsNullable=false)]
        public tClassSQLColumn[] Columns {
            get {
                return this.columnsField;
            }
            set {
                this.columnsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tClassSQLMapParentColumnToParameter {
        
        private int columnNumberField;
        
        private string parameterNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ColumnNumber {
            get {
                return this.columnNumberField;
            }
            set {
                this.columnNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParameterName {
            get {
                return this.parameterNameField;
            }
            set {
                this.parameterNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tSQLCommand {
        
        private int timeoutSecondsField;
        
        private string escapeSequenceField;
        
        private string dependsOnParametersField;
        
        private string valueField;
        
        public tSQLCommand() {
            this.timeoutSecondsField = 30;
            this.escapeSequenceField = "$";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(30)]
        public int TimeoutSeconds {
            get {
                return this.timeoutSecondsField;
            }
            set {
                this.timeoutSecondsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("$")]
        public string EscapeSequence {
            get {
                return this.escapeSequenceField;
            }
            set {
                this.escapeSequenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DependsOnParameters {
            get {
                return this.dependsOnParametersField;
            }
            set {
                this.dependsOnParametersField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tClassSQLColumn {
        
        private int numberField;
        
        private string nameField;
        
        private string cLRTypeField;
        
        private bool nullableField;
        
        public tClassSQLColumn() {
            this.nullableField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CLRType {
            get {
                return this.cLRTypeField;
            }
            set {
                this.cLRTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Nullable {
            get {
                return this.nullableField;
            }
            set {
                this.nullableField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public enum tMultiplicity {
        
        /// <remarks/>
        One,
        
        /// <remarks/>
        Many,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterBoolean))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterDecimal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterGuid))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterDateTime))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterDate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterInt64))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterInt32))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tParameterString))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public abstract class tParameterBase {
        
        private tText[] titlesField;
        
        private tText[] hintsField;
        
        private tParameterBaseProposals proposalsField;
        
        private string nameField;
        
        private bool nullableField;
        
        private bool isUIVisibleField;
        
        private double listBoxHeightFactorField;
        
        private bool listBoxHeightFactorFieldSpecified;
        
        private string defaultField;
        
        public tParameterBase() {
            this.nullableField = false;
            this.isUIVisibleField = true;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Title", IsNullable=false)]
        public tText[] Titles {
            get {
                return this.titlesField;
            }
            set {
                this.titlesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Hint", IsNullable=false)]
        public tText[] Hints {
            get {
                return this.hintsField;
            }
            set {
                this.hintsField = value;
            }
        }
        
        /// <remarks/>
        public tParameterBaseProposals Proposals {
            get {
                return this.proposalsField;
            }
            set {
                this.proposalsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Nullable {
            get {
                return this.nullableField;
            }
            set {
                this.nullableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool IsUIVisible {
            get {
                return this.isUIVisibleField;
            }
            set {
                this.isUIVisibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ListBoxHeightFactor {
            get {
                return this.listBoxHeightFactorField;
            }
            set {
                this.listBoxHeightFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListBoxHeightFactorSpecified {
            get {
                return this.listBoxHeightFactorFieldSpecified;
            }
            set {
                this.listBoxHeightFactorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterBaseProposals {
        
        private tParameterBaseProposalsProposal[] constantsField;
        
        private tParameterBaseProposalsSQL sQLField;
        
        private bool allowEnterOtherValueField;
        
        private bool allowMultiSelectField;
        
        public tParameterBaseProposals() {
            this.allowEnterOtherValueField = false;
            this.allowMultiSelectField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Proposal", IsNullable=false)]
        public tParameterBaseProposalsProposal[] Constants {
            get {
                return this.constantsField;
            }
            set {
                this.constantsField = value;
            }
        }
        
        /// <remarks/>
        public tParameterBaseProposalsSQL SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool AllowEnterOtherValue {
            get {
                return this.allowEnterOtherValueField;
            }
            set {
                this.allowEnterOtherValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool AllowMultiSelect {
            get {
                return this.allowMultiSelectField;
            }
            set {
                this.allowMultiSelectField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterBaseProposalsProposal {
        
        private tText[] displayNamesField;
        
        private string paramValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DisplayName", IsNullable=false)]
        public tText[] DisplayNames {
            get {
                return this.displayNamesField;
            }
            set {
                this.displayNamesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParamValue {
            get {
                return this.paramValueField;
            }
            set {
                this.paramValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterBaseProposalsSQL {
        
        private tSQLCommand commandField;
        
        /// <remarks/>
        public tSQLCommand Command {
            get {
                return this.commandField;
            }
            set {
                this.commandField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterBoolean : tParameterBase {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterDecimal : tParameterBase {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterGuid : tParameterBase {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterDateTime : tParameterBase {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterDate : tParameterBase {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterInt64 : tParameterBase {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterInt32 : tParameterBase {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class tParameterString : tParameterBase {
        
        private int maxInputLenField;
        
        private bool turnEmptyOrWhitespaceToNullField;
        
        public tParameterString() {
            this.maxInputLenField = 100;
            this.turnEmptyOrWhitespaceToNullField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(100)]
        public int MaxInputLen {
            get {
                return this.maxInputLenField;
            }
            set {
                this.maxInputLenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool TurnEmptyOrWhitespaceToNull {
            get {
                return this.turnEmptyOrWhitespaceToNullField;
            }
            set {
                this.turnEmptyOrWhitespaceToNullField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public enum tConnectionStringType {
        
        /// <remarks/>
        SQLServer,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssemblyReference {
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssemblyDataProvider {
        
        private ProjectConfigDataProviderAssemblyDataProviderParameters parametersField;
        
        private ProjectConfigDataProviderAssemblyDataProviderParameterValidation parameterValidationField;
        
        private ProjectConfigDataProviderAssemblyDataProviderTransactionSettings transactionSettingsField;
        
        private ProjectConfigDataProviderAssemblyDataProviderExtraSetting[] extraSettingsField;
        
        private ProjectConfigDataProviderAssemblyDataProviderDataClasses dataClassesField;
        
        private string idField;
        
        /// <remarks/>
        public ProjectConfigDataProviderAssemblyDataProviderParameters Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
        
        /// <remarks/>
        public ProjectConfigDataProviderAssemblyDataProviderParameterValidation ParameterValidation {
            get {
                return this.parameterValidationField;
            }
            set {
                this.parameterValidationField = value;
            }
        }
        
        /// <remarks/>
        public ProjectConfigDataProviderAssemblyDataProviderTransactionSettings TransactionSettings {
            get {
                return this.transactionSettingsField;
            }
            set {
                this.transactionSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ExtraSetting", IsNullable=false)]
        public ProjectConfigDataProviderAssemblyDataProviderExtraSetting[] ExtraSettings {
            get {
                return this.extraSettingsField;
            }
            set {
                this.extraSettingsField = value;
            }
        }
        
        /// <remarks/>
        public ProjectConfigDataProviderAssemblyDataProviderDataClasses DataClasses {
            get {
                return this.dataClassesField;
            }
            set {
                this.dataClassesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public Dictionary<string, string> GetExtraSettingsDictionary() {
            return this.ExtraSettings.ToDictionary(e => e.Key, e => e.Value);
        }

        public void AvoidNullReferences(ProjectConfigDataProviderAssembly owner) {
            if (this.Parameters != null && this.Parameters.Items == null) {
                this.Parameters.Items = new tParameterBase[0];
            }
            if (this.ExtraSettings == null) {
                this.ExtraSettings = new ProjectConfigDataProviderAssemblyDataProviderExtraSetting[0];
            }
            if (this.DataClasses == null) {
                this.DataClasses = new ProjectConfigDataProviderAssemblyDataProviderDataClasses();
            }
            if (this.DataClasses.Class == null) {
                this.DataClasses.Class = new tClass[0];
            }
            foreach (tClass c in this.DataClasses.Class) {
                c.AvoidNullReferences();
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssemblyDataProviderParameters {
        
        private tParameterBase[] itemsField;
        
        private string parameterDbPrefixField;
        
        public ProjectConfigDataProviderAssemblyDataProviderParameters() {
            this.parameterDbPrefixField = "@";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ParameterBoolean", typeof(tParameterBoolean))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterDate", typeof(tParameterDate))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterDateTime", typeof(tParameterDateTime))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterDecimal", typeof(tParameterDecimal))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterGuid", typeof(tParameterGuid))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterInt32", typeof(tParameterInt32))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterInt64", typeof(tParameterInt64))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterString", typeof(tParameterString))]
        public tParameterBase[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("@")]
        public string ParameterDbPrefix {
            get {
                return this.parameterDbPrefixField;
            }
            set {
                this.parameterDbPrefixField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssemblyDataProviderParameterValidation {
        
        private tSQLCommand validationCommandField;
        
        private tValueTranslationsValueTranslation[] valueTranslationsField;
        
        /// <remarks/>
        public tSQLCommand ValidationCommand {
            get {
                return this.validationCommandField;
            }
            set {
                this.validationCommandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ValueTranslation", IsNullable=false)]
        public tValueTranslationsValueTranslation[] ValueTranslations {
            get {
                return this.valueTranslationsField;
            }
            set {
                this.valueTranslationsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssemblyDataProviderTransactionSettings {
        
        private bool useExplicitTransactionsField;
        
        private tIsolationLevel isolationLevelField;
        
        private int timeoutSecondsField;
        
        public ProjectConfigDataProviderAssemblyDataProviderTransactionSettings() {
            this.useExplicitTransactionsField = true;
            this.isolationLevelField = tIsolationLevel.Serializable;
            this.timeoutSecondsField = 0;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool UseExplicitTransactions {
            get {
                return this.useExplicitTransactionsField;
            }
            set {
                this.useExplicitTransactionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tIsolationLevel.Serializable)]
        public tIsolationLevel IsolationLevel {
            get {
                return this.isolationLevelField;
            }
            set {
                this.isolationLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int TimeoutSeconds {
            get {
                return this.timeoutSecondsField;
            }
            set {
                this.timeoutSecondsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public enum tIsolationLevel {
        
        /// <remarks/>
        Serializable,
        
        /// <remarks/>
        RepeatableRead,
        
        /// <remarks/>
        ReadCommitted,
        
        /// <remarks/>
        ReadUncommitted,
        
        /// <remarks/>
        Snapshot,
        
        /// <remarks/>
        Chaos,
        
        /// <remarks/>
        Unspecified,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssemblyDataProviderExtraSetting {
        
        private string keyField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigDataProviderAssemblyDataProviderDataClasses {
        
        private tClass[] classField;
        
        private string commentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Class")]
        public tClass[] Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:SQLDatabaseReportingProj_V1")]
    public enum tDataProviderAssemblyType {
        
        /// <remarks/>
        DataWarehouse,
        
        /// <remarks/>
        Custom,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:SQLDatabaseReportingProj_V1")]
    public class ProjectConfigReportGroup : tReportBase {
        
        private tReport[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ReportGrid", typeof(tReportGrid))]
        [System.Xml.Serialization.XmlElementAttribute("ReportRepx", typeof(tReportRepx))]
        public tReport[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        public void AvoidNullReferences() {
            if (this.Items == null) {
                this.Items = new tReport[0];
            }
            if (this.Configuration == null) {
                this.Configuration = new tReportBaseConfiguration[0];
            }
            foreach (tReport report in this.Items) {
                if (report.Configuration == null) {
                    report.Configuration = new tReportBaseConfiguration[0];
                }
            }
        }
    }
}
