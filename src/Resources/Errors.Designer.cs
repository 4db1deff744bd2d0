namespace Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Errors {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Errors() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Errors", typeof(Errors).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ApplicationExists {
            get {
                return ResourceManager.GetString("ApplicationExists", resourceCulture);
            }
        }
        
        public static string ApplicationNameRequired {
            get {
                return ResourceManager.GetString("ApplicationNameRequired", resourceCulture);
            }
        }
        
        public static string ApplicationNotSpecified {
            get {
                return ResourceManager.GetString("ApplicationNotSpecified", resourceCulture);
            }
        }
        
        public static string ApplicationRequired {
            get {
                return ResourceManager.GetString("ApplicationRequired", resourceCulture);
            }
        }
        
        public static string AppNotFoundName {
            get {
                return ResourceManager.GetString("AppNotFoundName", resourceCulture);
            }
        }
        
        public static string ASPNETAccountNoAccess {
            get {
                return ResourceManager.GetString("ASPNETAccountNoAccess", resourceCulture);
            }
        }
        
        public static string BundleAlreadyExists {
            get {
                return ResourceManager.GetString("BundleAlreadyExists", resourceCulture);
            }
        }
        
        public static string CompletionThresholdRequired {
            get {
                return ResourceManager.GetString("CompletionThresholdRequired", resourceCulture);
            }
        }
        
        public static string CouldNotConnectDatabase {
            get {
                return ResourceManager.GetString("CouldNotConnectDatabase", resourceCulture);
            }
        }
        
        public static string CouldNotConnectMySQL {
            get {
                return ResourceManager.GetString("CouldNotConnectMySQL", resourceCulture);
            }
        }
        
        public static string CouldNotDetectFileType {
            get {
                return ResourceManager.GetString("CouldNotDetectFileType", resourceCulture);
            }
        }
        
        public static string CouldNotLoadApplData {
            get {
                return ResourceManager.GetString("CouldNotLoadApplData", resourceCulture);
            }
        }
        
        public static string CouldNotLoadTemplateData {
            get {
                return ResourceManager.GetString("CouldNotLoadTemplateData", resourceCulture);
            }
        }
        
        public static string CouldNotReadBundle {
            get {
                return ResourceManager.GetString("CouldNotReadBundle", resourceCulture);
            }
        }
        
        public static string DatabaseHostnameRequired {
            get {
                return ResourceManager.GetString("DatabaseHostnameRequired", resourceCulture);
            }
        }
        
        public static string DatabaseNameRequired {
            get {
                return ResourceManager.GetString("DatabaseNameRequired", resourceCulture);
            }
        }
        
        public static string DatabasePortRequired {
            get {
                return ResourceManager.GetString("DatabasePortRequired", resourceCulture);
            }
        }
        
        public static string DatabaseTypeRequired {
            get {
                return ResourceManager.GetString("DatabaseTypeRequired", resourceCulture);
            }
        }
        
        public static string DatabaseUsernameRequired {
            get {
                return ResourceManager.GetString("DatabaseUsernameRequired", resourceCulture);
            }
        }
        
        public static string DefaultLanguageRequired {
            get {
                return ResourceManager.GetString("DefaultLanguageRequired", resourceCulture);
            }
        }
        
        public static string DestinationLanguageRequired {
            get {
                return ResourceManager.GetString("DestinationLanguageRequired", resourceCulture);
            }
        }
        
        public static string DifferentSourceDestinationLangsRequired {
            get {
                return ResourceManager.GetString("DifferentSourceDestinationLangsRequired", resourceCulture);
            }
        }
        
        public static string DisplayNameRequired {
            get {
                return ResourceManager.GetString("DisplayNameRequired", resourceCulture);
            }
        }
        
        public static string ElementFormatRequired {
            get {
                return ResourceManager.GetString("ElementFormatRequired", resourceCulture);
            }
        }
        
        public static string ElementNameExists {
            get {
                return ResourceManager.GetString("ElementNameExists", resourceCulture);
            }
        }
        
        public static string ElementNameNotBlank {
            get {
                return ResourceManager.GetString("ElementNameNotBlank", resourceCulture);
            }
        }
        
        public static string ElementNameRequired {
            get {
                return ResourceManager.GetString("ElementNameRequired", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorAddTranslationResourceNum {
            get {
                return ResourceManager.GetString("ErrorAddTranslationResourceNum", resourceCulture);
            }
        }
        
        public static string ErrorCommunicateServerAborting {
            get {
                return ResourceManager.GetString("ErrorCommunicateServerAborting", resourceCulture);
            }
        }
        
        public static string ErrorCreatingTables {
            get {
                return ResourceManager.GetString("ErrorCreatingTables", resourceCulture);
            }
        }
        
        public static string ErrorDetails {
            get {
                return ResourceManager.GetString("ErrorDetails", resourceCulture);
            }
        }
        
        public static string ErrorDetailsNotAvailable {
            get {
                return ResourceManager.GetString("ErrorDetailsNotAvailable", resourceCulture);
            }
        }
        
        public static string ErrorLoading {
            get {
                return ResourceManager.GetString("ErrorLoading", resourceCulture);
            }
        }
        
        public static string ErrorLoadingResource {
            get {
                return ResourceManager.GetString("ErrorLoadingResource", resourceCulture);
            }
        }
        
        public static string ErrorneousConfiguration {
            get {
                return ResourceManager.GetString("ErrorneousConfiguration", resourceCulture);
            }
        }
        
        public static string ErrorNumDescription {
            get {
                return ResourceManager.GetString("ErrorNumDescription", resourceCulture);
            }
        }
        
        public static string ErrorParsingDesc {
            get {
                return ResourceManager.GetString("ErrorParsingDesc", resourceCulture);
            }
        }
        
        public static string ErrorParsingResourceNumDesc {
            get {
                return ResourceManager.GetString("ErrorParsingResourceNumDesc", resourceCulture);
            }
        }
        
        public static string ErrorReadingNumElements {
            get {
                return ResourceManager.GetString("ErrorReadingNumElements", resourceCulture);
            }
        }
        
        public static string ErrorReadingRow {
            get {
                return ResourceManager.GetString("ErrorReadingRow", resourceCulture);
            }
        }
        
        public static string ErrorsCausedReassignSkip {
            get {
                return ResourceManager.GetString("ErrorsCausedReassignSkip", resourceCulture);
            }
        }
        
        public static string ErrorTranslatingResourceNumDesc {
            get {
                return ResourceManager.GetString("ErrorTranslatingResourceNumDesc", resourceCulture);
            }
        }
        
        public static string FilenameFormatRequired {
            get {
                return ResourceManager.GetString("FilenameFormatRequired", resourceCulture);
            }
        }
        
        public static string FileToRestoreRequired {
            get {
                return ResourceManager.GetString("FileToRestoreRequired", resourceCulture);
            }
        }
        
        public static string FirefoxBundlesMissing {
            get {
                return ResourceManager.GetString("FirefoxBundlesMissing", resourceCulture);
            }
        }
        
        public static string LangNotSupportedGoogle {
            get {
                return ResourceManager.GetString("LangNotSupportedGoogle", resourceCulture);
            }
        }
        
        public static string LanguageAlreadyAdded {
            get {
                return ResourceManager.GetString("LanguageAlreadyAdded", resourceCulture);
            }
        }
        
        public static string LanguageNotSupported {
            get {
                return ResourceManager.GetString("LanguageNotSupported", resourceCulture);
            }
        }
        
        public static string LoadFileCacheFail {
            get {
                return ResourceManager.GetString("LoadFileCacheFail", resourceCulture);
            }
        }
        
        public static string ManualWebConfig {
            get {
                return ResourceManager.GetString("ManualWebConfig", resourceCulture);
            }
        }
        
        public static string NameRequired {
            get {
                return ResourceManager.GetString("NameRequired", resourceCulture);
            }
        }
        
        public static string NoDbCredentials {
            get {
                return ResourceManager.GetString("NoDbCredentials", resourceCulture);
            }
        }
        
        public static string NoFileSpecified {
            get {
                return ResourceManager.GetString("NoFileSpecified", resourceCulture);
            }
        }
        
        public static string NoLangsFoundAppName {
            get {
                return ResourceManager.GetString("NoLangsFoundAppName", resourceCulture);
            }
        }
        
        public static string OneApplicationSelectedRequired {
            get {
                return ResourceManager.GetString("OneApplicationSelectedRequired", resourceCulture);
            }
        }
        
        public static string OneBundleRequired {
            get {
                return ResourceManager.GetString("OneBundleRequired", resourceCulture);
            }
        }
        
        public static string OneLanguageSelectedRequired {
            get {
                return ResourceManager.GetString("OneLanguageSelectedRequired", resourceCulture);
            }
        }
        
        public static string OutputFormatRequired {
            get {
                return ResourceManager.GetString("OutputFormatRequired", resourceCulture);
            }
        }
        
        public static string PasswordRequired {
            get {
                return ResourceManager.GetString("PasswordRequired", resourceCulture);
            }
        }
        
        public static string QueuingFailedForResourceNum {
            get {
                return ResourceManager.GetString("QueuingFailedForResourceNum", resourceCulture);
            }
        }
        
        public static string RBTNotSupported {
            get {
                return ResourceManager.GetString("RBTNotSupported", resourceCulture);
            }
        }
        
        public static string ResourceInUseError {
            get {
                return ResourceManager.GetString("ResourceInUseError", resourceCulture);
            }
        }
        
        public static string SessionExpired {
            get {
                return ResourceManager.GetString("SessionExpired", resourceCulture);
            }
        }
        
        public static string SourceLanguageRequired {
            get {
                return ResourceManager.GetString("SourceLanguageRequired", resourceCulture);
            }
        }
        
        public static string SQLiteDbNotSpecifiedOrFound {
            get {
                return ResourceManager.GetString("SQLiteDbNotSpecifiedOrFound", resourceCulture);
            }
        }
        
        public static string TemplateAlreadyExists {
            get {
                return ResourceManager.GetString("TemplateAlreadyExists", resourceCulture);
            }
        }
        
        public static string TemplateNameRequired {
            get {
                return ResourceManager.GetString("TemplateNameRequired", resourceCulture);
            }
        }
        
        public static string TemplateNotFoundName {
            get {
                return ResourceManager.GetString("TemplateNotFoundName", resourceCulture);
            }
        }
        
        public static string TranslationMergeFailedDetails {
            get {
                return ResourceManager.GetString("TranslationMergeFailedDetails", resourceCulture);
            }
        }
        
        public static string TranslationReassignFailDetails {
            get {
                return ResourceManager.GetString("TranslationReassignFailDetails", resourceCulture);
            }
        }
        
        public static string UnsupportedFileType {
            get {
                return ResourceManager.GetString("UnsupportedFileType", resourceCulture);
            }
        }
        
        public static string UserAlreadyExists {
            get {
                return ResourceManager.GetString("UserAlreadyExists", resourceCulture);
            }
        }
        
        public static string UsernameRequired {
            get {
                return ResourceManager.GetString("UsernameRequired", resourceCulture);
            }
        }
    }
}
