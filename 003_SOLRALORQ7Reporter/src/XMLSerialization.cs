namespace SOLRALOR.Q7.Reporter {
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:QuaestorReporter_V1", IsNullable=false)]
    public class ReporterJob {
        
        private ReporterJobBehavior behaviorField;
        
        private ReporterJobLogFile logFileField;
        
        private ReporterJobDataProvider[] dataProviderField;
        
        private ReporterJobActions actionsField;
        
        private string projectFileField;
        
        private string workingDirField;
        
        private string commentField;
        
        public ReporterJobBehavior Behavior {
            get {
                return this.behaviorField;
            }
            set {
                this.behaviorField = value;
            }
        }
        
        public ReporterJobLogFile LogFile {
            get {
                return this.logFileField;
            }
            set {
                this.logFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DataProvider")]
        public ReporterJobDataProvider[] DataProvider {
            get {
                return this.dataProviderField;
            }
            set {
                this.dataProviderField = value;
            }
        }
        
        public ReporterJobActions Actions {
            get {
                return this.actionsField;
            }
            set {
                this.actionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProjectFile {
            get {
                return this.projectFileField;
            }
            set {
                this.projectFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WorkingDir {
            get {
                return this.workingDirField;
            }
            set {
                this.workingDirField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class ReporterJobBehavior {
        
        private bool writeInfosToConsoleField;
        
        private bool writeExceptionsToConsoleField;
        
        private bool extendedExceptionInfoField;
        
        private bool continueNextActionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool WriteInfosToConsole {
            get {
                return this.writeInfosToConsoleField;
            }
            set {
                this.writeInfosToConsoleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool WriteExceptionsToConsole {
            get {
                return this.writeExceptionsToConsoleField;
            }
            set {
                this.writeExceptionsToConsoleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ExtendedExceptionInfo {
            get {
                return this.extendedExceptionInfoField;
            }
            set {
                this.extendedExceptionInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ContinueNextAction {
            get {
                return this.continueNextActionField;
            }
            set {
                this.continueNextActionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tDumpData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tWriteDocument))]
    public abstract class tActionBase {
        
        private tParameters parametersField;
        
        private tLanguage languageByTwoLetterCodeField;
        
        private bool languageByTwoLetterCodeFieldSpecified;
        
        private string formatProviderByCultureNameField;
        
        private bool enabledField;
        
        private string commentField;
        
        public tActionBase() {
            this.enabledField = true;
        }
        
        public tParameters Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tLanguage LanguageByTwoLetterCode {
            get {
                return this.languageByTwoLetterCodeField;
            }
            set {
                this.languageByTwoLetterCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageByTwoLetterCodeSpecified {
            get {
                return this.languageByTwoLetterCodeFieldSpecified;
            }
            set {
                this.languageByTwoLetterCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FormatProviderByCultureName {
            get {
                return this.formatProviderByCultureNameField;
            }
            set {
                this.formatProviderByCultureNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    public class tDumpData : tActionBase {
        
        private tDumpDataQueryClause queryClauseField;
        
        private tDumpDataColumn[] columnsField;
        
        private tDumpDataOutputDir outputDirField;
        
        private tDumpDataOutputFile outputFileField;
        
        private string dataProviderIdField;
        
        private bool writeToConsoleField;
        
        private bool writeIfEmptyField;
        
        private string separatorField;
        
        private bool omitSeparatorField;
        
        private string lineEndField;
        
        private string quoteCharacterField;
        
        private tQuoteMode quoteModeField;
        
        private bool includeHeaderField;
        
        private bool quoteHeaderNamesField;
        
        private tCharacterEncoding characterEncodingField;
        
        private string decimalFormatStringField;
        
        private string floatFormatStringField;
        
        private string dateFormatStringField;
        
        private string dateTimeFormatStringField;
        
        private string boolTrueOutputField;
        
        private string boolFalseOutputField;
        
        private string nullOutputField;
        
        private tBinaryOutputFormat binaryOutputFormatField;

        public tDumpData() {
            this.omitSeparatorField = false;
            this.lineEndField = "\r\n";
            this.quoteCharacterField = "\"";
            this.quoteModeField = tQuoteMode.Conditional;
            this.quoteHeaderNamesField = false;
            this.characterEncodingField = tCharacterEncoding.utf8;
            this.decimalFormatStringField = "G";
            this.floatFormatStringField = "G";
            this.dateFormatStringField = "d";
            this.dateTimeFormatStringField = "G";
            this.boolTrueOutputField = "true";
            this.boolFalseOutputField = "false";
            this.nullOutputField = "";
            this.binaryOutputFormatField = tBinaryOutputFormat.HexString;
        }

        public tDumpDataQueryClause QueryClause {
            get {
                return this.queryClauseField;
            }
            set {
                this.queryClauseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Column", IsNullable=false)]
        public tDumpDataColumn[] Columns {
            get {
                return this.columnsField;
            }
            set {
                this.columnsField = value;
            }
        }
        
        public tDumpDataOutputDir OutputDir {
            get {
                return this.outputDirField;
            }
            set {
                this.outputDirField = value;
            }
        }
        
        public tDumpDataOutputFile OutputFile {
            get {
                return this.outputFileField;
            }
            set {
                this.outputFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DataProviderId {
            get {
                return this.dataProviderIdField;
            }
            set {
                this.dataProviderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool WriteToConsole {
            get {
                return this.writeToConsoleField;
            }
            set {
                this.writeToConsoleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool WriteIfEmpty {
            get {
                return this.writeIfEmptyField;
            }
            set {
                this.writeIfEmptyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Separator {
            get {
                return this.separatorField;
            }
            set {
                this.separatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool OmitSeparator {
            get {
                return this.omitSeparatorField;
            }
            set {
                this.omitSeparatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("\r\n")]
        public string LineEnd {
            get {
                return this.lineEndField;
            }
            set {
                this.lineEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("\"")]
        public string QuoteCharacter {
            get {
                return this.quoteCharacterField;
            }
            set {
                this.quoteCharacterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tQuoteMode.Conditional)]
        public tQuoteMode QuoteMode {
            get {
                return this.quoteModeField;
            }
            set {
                this.quoteModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IncludeHeader {
            get {
                return this.includeHeaderField;
            }
            set {
                this.includeHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool QuoteHeaderNames {
            get {
                return this.quoteHeaderNamesField;
            }
            set {
                this.quoteHeaderNamesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tCharacterEncoding.utf8)]
        public tCharacterEncoding CharacterEncoding {
            get {
                return this.characterEncodingField;
            }
            set {
                this.characterEncodingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("G")]
        public string DecimalFormatString {
            get {
                return this.decimalFormatStringField;
            }
            set {
                this.decimalFormatStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("G")]
        public string FloatFormatString {
            get {
                return this.floatFormatStringField;
            }
            set {
                this.floatFormatStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("d")]
        public string DateFormatString {
            get {
                return this.dateFormatStringField;
            }
            set {
                this.dateFormatStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("G")]
        public string DateTimeFormatString {
            get {
                return this.dateTimeFormatStringField;
            }
            set {
                this.dateTimeFormatStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("true")]
        public string BoolTrueOutput {
            get {
                return this.boolTrueOutputField;
            }
            set {
                this.boolTrueOutputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("false")]
        public string BoolFalseOutput {
            get {
                return this.boolFalseOutputField;
            }
            set {
                this.boolFalseOutputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string NullOutput {
            get {
                return this.nullOutputField;
            }
            set {
                this.nullOutputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tBinaryOutputFormat.HexString)]
        public tBinaryOutputFormat BinaryOutputFormat {
            get {
                return this.binaryOutputFormatField;
            }
            set {
                this.binaryOutputFormatField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    public class tWriteDocument : tActionBase {
        
        private tWriteDocumentOutputDir outputDirField;
        
        private tWriteDocumentOutputFile outputFileField;
        
        private tDocumentType documentTypeField;
        
        private tImageQuality imageQualityField;
        
        private string reportRepxIdField;

        public tWriteDocument() {
            this.documentTypeField = tDocumentType.PDF;
            this.imageQualityField = tImageQuality.Medium;
        }

        public tWriteDocumentOutputDir OutputDir {
            get {
                return this.outputDirField;
            }
            set {
                this.outputDirField = value;
            }
        }
        
        public tWriteDocumentOutputFile OutputFile {
            get {
                return this.outputFileField;
            }
            set {
                this.outputFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tDocumentType.PDF)]
        public tDocumentType DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tImageQuality.Medium)]
        public tImageQuality ImageQuality {
            get {
                return this.imageQualityField;
            }
            set {
                this.imageQualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReportRepxId {
            get {
                return this.reportRepxIdField;
            }
            set {
                this.reportRepxIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    public enum tBinaryOutputFormat {
        
        HexString,
        
        Base64,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class ReporterJobLogFile {
        
        private string pathField;
        
        private bool appendField;
        
        public ReporterJobLogFile() {
            this.appendField = true;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Append {
            get {
                return this.appendField;
            }
            set {
                this.appendField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class ReporterJobDataProvider {
        
        private tParameters parametersField;
        
        private string idField;
        
        /// <remarks/>
        public tParameters Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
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
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class ReporterJobActions {
        
        private tActionBase[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DumpData", typeof(tDumpData))]
        [System.Xml.Serialization.XmlElementAttribute("WriteDocument", typeof(tWriteDocument))]
        public tActionBase[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    public class tParameters {
        
        private tParametersParameter[] parameterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public tParametersParameter[] Parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class tParametersParameter {
        
        private string nameField;
        
        private bool setNullField;
        
        private string valueField;
        
        public tParametersParameter() {
            this.setNullField = false;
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
        public bool SetNull {
            get {
                return this.setNullField;
            }
            set {
                this.setNullField = value;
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class tDumpDataQueryClause {
        
        private string fromField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class tDumpDataColumn {
        
        private string nameField;
        
        private string headerField;
        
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
        public string Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class tDumpDataOutputDir {
        
        private string valueField;
        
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class tDumpDataOutputFile {
        
        private string valueField;
        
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class tWriteDocumentOutputDir {
        
        private string valueField;
        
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:QuaestorReporter_V1")]
    public class tWriteDocumentOutputFile {
        
        private string valueField;
        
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
}
