namespace Resources {
	
	
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	public class UIStrings {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal UIStrings() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.UIStrings", typeof(UIStrings).Assembly);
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
		
		public static string Actions {
			get {
				return ResourceManager.GetString("Actions", resourceCulture);
			}
		}
		
		public static string AddApplication {
			get {
				return ResourceManager.GetString("AddApplication", resourceCulture);
			}
		}
		
		public static string AddAppLink {
			get {
				return ResourceManager.GetString("AddAppLink", resourceCulture);
			}
		}
		
		public static string AddBundle {
			get {
				return ResourceManager.GetString("AddBundle", resourceCulture);
			}
		}
		
		public static string AddCustomLanguage {
			get {
				return ResourceManager.GetString("AddCustomLanguage", resourceCulture);
			}
		}
		
		public static string AddedNumNewLanguages {
			get {
				return ResourceManager.GetString("AddedNumNewLanguages", resourceCulture);
			}
		}
		
		public static string AddElement {
			get {
				return ResourceManager.GetString("AddElement", resourceCulture);
			}
		}
		
		public static string AddElements {
			get {
				return ResourceManager.GetString("AddElements", resourceCulture);
			}
		}

		public static string AddingTranslationResourceNum {
			get {
				return ResourceManager.GetString("AddingTranslationResourceNum", resourceCulture);
			}
		}
		
		public static string AddLanguage {
			get {
				return ResourceManager.GetString("AddLanguage", resourceCulture);
			}
		}
		
		public static string AddLanguagesNotInUse {
			get {
				return ResourceManager.GetString("AddLanguagesNotInUse", resourceCulture);
			}
		}
		
		public static string AddMoreRows {
			get {
				return ResourceManager.GetString("AddMoreRows", resourceCulture);
			}
		}
		
		public static string AddNewBundle {
			get {
				return ResourceManager.GetString("AddNewBundle", resourceCulture);
			}
		}
		
		public static string AddTemplate {
			get {
				return ResourceManager.GetString("AddTemplate", resourceCulture);
			}
		}
		
		public static string AddToBundle {
			get {
				return ResourceManager.GetString("AddToBundle", resourceCulture);
			}
		}
		
		public static string AlternativeConnectionString {
			get {
				return ResourceManager.GetString("AlternativeConnectionString", resourceCulture);
			}
		}
		
		public static string AppElementBundleSummary {
			get {
				return ResourceManager.GetString("AppElementBundleSummary", resourceCulture);
			}
		}
		
		public static string Application {
			get {
				return ResourceManager.GetString("Application", resourceCulture);
			}
		}
		
		public static string ApplicationName {
			get {
				return ResourceManager.GetString("ApplicationName", resourceCulture);
			}
		}
		
		public static string ApplicationOptions {
			get {
				return ResourceManager.GetString("ApplicationOptions", resourceCulture);
			}
		}
		
		public static string Applications {
			get {
				return ResourceManager.GetString("Applications", resourceCulture);
			}
		}
		
		public static string ApplicationsDesc {
			get {
				return ResourceManager.GetString("ApplicationsDesc", resourceCulture);
			}
		}
		
		public static string ApplyFilters {
			get {
				return ResourceManager.GetString("ApplyFilters", resourceCulture);
			}
		}
		
		public static string AutoDetect {
			get {
				return ResourceManager.GetString("AutoDetect", resourceCulture);
			}
		}
		
		public static string AutomaticallyTranslate {
			get {
				return ResourceManager.GetString("AutomaticallyTranslate", resourceCulture);
			}
		}
		
		public static string AutomaticallyTranslatedUsing {
			get {
				return ResourceManager.GetString("AutomaticallyTranslatedUsing", resourceCulture);
			}
		}
		
		public static string AutomaticTranslation {
			get {
				return ResourceManager.GetString("AutomaticTranslation", resourceCulture);
			}
		}
		
		public static string AutomaticTranslationDesc {
			get {
				return ResourceManager.GetString("AutomaticTranslationDesc", resourceCulture);
			}
		}
		
		public static string AvailableLanguages {
			get {
				return ResourceManager.GetString("AvailableLanguages", resourceCulture);
			}
		}
		
		public static string Backup {
			get {
				return ResourceManager.GetString("Backup", resourceCulture);
			}
		}
		
		public static string BackupRestore {
			get {
				return ResourceManager.GetString("BackupRestore", resourceCulture);
			}
		}
		
		public static string BaseLanguage {
			get {
				return ResourceManager.GetString("BaseLanguage", resourceCulture);
			}
		}
		
		public static string BulkAddElements {
			get {
				return ResourceManager.GetString("BulkAddElements", resourceCulture);
			}
		}
		
		public static string Bundle {
			get {
				return ResourceManager.GetString("Bundle", resourceCulture);
			}
		}
		
		public static string BundleName {
			get {
				return ResourceManager.GetString("BundleName", resourceCulture);
			}
		}
		
		public static string Bundles {
			get {
				return ResourceManager.GetString("Bundles", resourceCulture);
			}
		}
		
		public static string Cancel {
			get {
				return ResourceManager.GetString("Cancel", resourceCulture);
			}
		}
		
		public static string ChangeResource {
			get {
				return ResourceManager.GetString("ChangeResource", resourceCulture);
			}
		}
		
		public static string ChooseApplication {
			get {
				return ResourceManager.GetString("ChooseApplication", resourceCulture);
			}
		}
		
		public static string ClearDatabaseDesc {
			get {
				return ResourceManager.GetString("ClearDatabaseDesc", resourceCulture);
			}
		}
		
		public static string ClearDatabaseWarning {
			get {
				return ResourceManager.GetString("ClearDatabaseWarning", resourceCulture);
			}
		}
		
		public static string ClickHereToClose {
			get {
				return ResourceManager.GetString("ClickHereToClose", resourceCulture);
			}
		}
		
		public static string Commands {
			get {
				return ResourceManager.GetString("Commands", resourceCulture);
			}
		}
		
		public static string Comment {
			get {
				return ResourceManager.GetString("Comment", resourceCulture);
			}
		}
		
		public static string Completed {
			get {
				return ResourceManager.GetString("Completed", resourceCulture);
			}
		}
		
		public static string CompletionThreshold {
			get {
				return ResourceManager.GetString("CompletionThreshold", resourceCulture);
			}
		}
		
		public static string ConfigureDatabase {
			get {
				return ResourceManager.GetString("ConfigureDatabase", resourceCulture);
			}
		}
		
		public static string ConfigureUsers {
			get {
				return ResourceManager.GetString("ConfigureUsers", resourceCulture);
			}
		}
		
		public static string ConfirmDeletion {
			get {
				return ResourceManager.GetString("ConfirmDeletion", resourceCulture);
			}
		}
		
		public static string ConnectionNotInitialized {
			get {
				return ResourceManager.GetString("ConnectionNotInitialized", resourceCulture);
			}
		}
		
		public static string ConnectionString {
			get {
				return ResourceManager.GetString("ConnectionString", resourceCulture);
			}
		}
		
		public static string ConnectionStringInfo {
			get {
				return ResourceManager.GetString("ConnectionStringInfo", resourceCulture);
			}
		}
		
		public static string Contains {
			get {
				return ResourceManager.GetString("Contains", resourceCulture);
			}
		}
		
		public static string Context {
			get {
				return ResourceManager.GetString("Context", resourceCulture);
			}
		}
		
		public static string ContractNormalSize {
			get {
				return ResourceManager.GetString("ContractNormalSize", resourceCulture);
			}
		}

		public static string CopiedTranslationResourceNum {
			get {
				return ResourceManager.GetString("CopiedTranslationResourceNum", resourceCulture);
			}
		}
		
		public static string CopyTranslations {
			get {
				return ResourceManager.GetString("CopyTranslations", resourceCulture);
			}
		}
		
		public static string CreateVariant {
			get {
				return ResourceManager.GetString("CreateVariant", resourceCulture);
			}
		}
		
		public static string CreateVariantDesc {
			get {
				return ResourceManager.GetString("CreateVariantDesc", resourceCulture);
			}
		}
		
		public static string CreateVariantLongDesc {
			get {
				return ResourceManager.GetString("CreateVariantLongDesc", resourceCulture);
			}
		}
		
		public static string Dashboard {
			get {
				return ResourceManager.GetString("Dashboard", resourceCulture);
			}
		}
		
		public static string Database {
			get {
				return ResourceManager.GetString("Database", resourceCulture);
			}
		}
		
		public static string DatabaseHostname {
			get {
				return ResourceManager.GetString("DatabaseHostname", resourceCulture);
			}
		}
		
		public static string DatabaseName {
			get {
				return ResourceManager.GetString("DatabaseName", resourceCulture);
			}
		}
		
		public static string DatabasePort {
			get {
				return ResourceManager.GetString("DatabasePort", resourceCulture);
			}
		}
		
		public static string DatabaseServerDetails {
			get {
				return ResourceManager.GetString("DatabaseServerDetails", resourceCulture);
			}
		}
		
		public static string DatabaseType {
			get {
				return ResourceManager.GetString("DatabaseType", resourceCulture);
			}
		}
		
		public static string DefaultLanguage {
			get {
				return ResourceManager.GetString("DefaultLanguage", resourceCulture);
			}
		}
		
		public static string DefaultLanguageMissing {
			get {
				return ResourceManager.GetString("DefaultLanguageMissing", resourceCulture);
			}
		}
		
		public static string Delete {
			get {
				return ResourceManager.GetString("Delete", resourceCulture);
			}
		}
		
		public static string DeleteApplication {
			get {
				return ResourceManager.GetString("DeleteApplication", resourceCulture);
			}
		}
		
		public static string DeleteAppPromptName {
			get {
				return ResourceManager.GetString("DeleteAppPromptName", resourceCulture);
			}
		}
		
		public static string DeleteElement {
			get {
				return ResourceManager.GetString("DeleteElement", resourceCulture);
			}
		}

		public static string DeleteElementNamePrompt {
			get {
				return ResourceManager.GetString("DeleteElementNamePrompt", resourceCulture);
			}
		}

		public static string DeleteElementNum {
			get {
				return ResourceManager.GetString("DeleteElementNum", resourceCulture);
			}
		}
		
		public static string DeleteName {
			get {
				return ResourceManager.GetString("DeleteName", resourceCulture);
			}
		}
		
		public static string DeleteResource {
			get {
				return ResourceManager.GetString("DeleteResource", resourceCulture);
			}
		}
		
		public static string DeleteResourceNum {
			get {
				return ResourceManager.GetString("DeleteResourceNum", resourceCulture);
			}
		}
		
		public static string DeleteResourceNumPrompt {
			get {
				return ResourceManager.GetString("DeleteResourceNumPrompt", resourceCulture);
			}
		}

		public static string DeleteResources {
			get {
				return ResourceManager.GetString("DeleteResources", resourceCulture);
			}
		}
		
		public static string DeleteSelected {
			get {
				return ResourceManager.GetString("DeleteSelected", resourceCulture);
			}
		}
		
		public static string DeleteTemplate {
			get {
				return ResourceManager.GetString("DeleteTemplate", resourceCulture);
			}
		}
		
		public static string DeleteTemplatePromptName {
			get {
				return ResourceManager.GetString("DeleteTemplatePromptName", resourceCulture);
			}
		}
		
		public static string DeleteUnusedPluralPrompt {
			get {
				return ResourceManager.GetString("DeleteUnusedPluralPrompt", resourceCulture);
			}
		}
		
		public static string DeleteUnusedPrompt {
			get {
				return ResourceManager.GetString("DeleteUnusedPrompt", resourceCulture);
			}
		}
		
		public static string DestinationLanguage {
			get {
				return ResourceManager.GetString("DestinationLanguage", resourceCulture);
			}
		}
		
		public static string Details {
			get {
				return ResourceManager.GetString("Details", resourceCulture);
			}
		}
		
		public static string DisplayName {
			get {
				return ResourceManager.GetString("DisplayName", resourceCulture);
			}
		}
		
		public static string DuplicateResources {
			get {
				return ResourceManager.GetString("DuplicateResources", resourceCulture);
			}
		}
		
		public static string DuplicateResourcesDesc {
			get {
				return ResourceManager.GetString("DuplicateResourcesDesc", resourceCulture);
			}
		}
		
		public static string Edit {
			get {
				return ResourceManager.GetString("Edit", resourceCulture);
			}
		}
		
		public static string EditApplication {
			get {
				return ResourceManager.GetString("EditApplication", resourceCulture);
			}
		}
		
		public static string EditDuplicateResource {
			get {
				return ResourceManager.GetString("EditDuplicateResource", resourceCulture);
			}
		}
		
		public static string EditingName {
			get {
				return ResourceManager.GetString("EditingName", resourceCulture);
			}
		}
		
		public static string EditingResourcesForName {
			get {
				return ResourceManager.GetString("EditingResourcesForName", resourceCulture);
			}
		}
		
		public static string EditingTemplate {
			get {
				return ResourceManager.GetString("EditingTemplate", resourceCulture);
			}
		}
		
		public static string EditName {
			get {
				return ResourceManager.GetString("EditName", resourceCulture);
			}
		}
		
		public static string EditOnlineDesc {
			get {
				return ResourceManager.GetString("EditOnlineDesc", resourceCulture);
			}
		}
		
		public static string EditPOData {
			get {
				return ResourceManager.GetString("EditPOData", resourceCulture);
			}
		}
		
		public static string EditResourceNum {
			get {
				return ResourceManager.GetString("EditResourceNum", resourceCulture);
			}
		}
		
		public static string EditResources {
			get {
				return ResourceManager.GetString("EditResources", resourceCulture);
			}
		}
		
		public static string EditResourcesOnline {
			get {
				return ResourceManager.GetString("EditResourcesOnline", resourceCulture);
			}
		}
		
		public static string EditTemplate {
			get {
				return ResourceManager.GetString("EditTemplate", resourceCulture);
			}
		}
		
		public static string Element {
			get {
				return ResourceManager.GetString("Element", resourceCulture);
			}
		}
		
		public static string ElementComment {
			get {
				return ResourceManager.GetString("ElementComment", resourceCulture);
			}
		}
		
		public static string ElementCommentDesc {
			get {
				return ResourceManager.GetString("ElementCommentDesc", resourceCulture);
			}
		}
		
		public static string ElementCountStatus {
			get {
				return ResourceManager.GetString("ElementCountStatus", resourceCulture);
			}
		}
		
		public static string ElementFormatDesc {
			get {
				return ResourceManager.GetString("ElementFormatDesc", resourceCulture);
			}
		}
		
		public static string ElementName {
			get {
				return ResourceManager.GetString("ElementName", resourceCulture);
			}
		}
		
		public static string Elements {
			get {
				return ResourceManager.GetString("Elements", resourceCulture);
			}
		}
		
		public static string ElementsNum {
			get {
				return ResourceManager.GetString("ElementsNum", resourceCulture);
			}
		}
		
		public static string ElementsUseThisResourceNum {
			get {
				return ResourceManager.GetString("ElementsUseThisResourceNum", resourceCulture);
			}
		}
		
		public static string EndsWith {
			get {
				return ResourceManager.GetString("EndsWith", resourceCulture);
			}
		}
		
		public static string EscapeUnicode {
			get {
				return ResourceManager.GetString("EscapeUnicode", resourceCulture);
			}
		}
		
		public static string ExistingBundles {
			get {
				return ResourceManager.GetString("ExistingBundles", resourceCulture);
			}
		}
		
		public static string ExpandFillWindow {
			get {
				return ResourceManager.GetString("ExpandFillWindow", resourceCulture);
			}
		}
		
		public static string ExportAsZip {
			get {
				return ResourceManager.GetString("ExportAsZip", resourceCulture);
			}
		}
		
		public static string ExportForOfflineEditing {
			get {
				return ResourceManager.GetString("ExportForOfflineEditing", resourceCulture);
			}
		}
		
		public static string ExportRBTXMLDesc {
			get {
				return ResourceManager.GetString("ExportRBTXMLDesc", resourceCulture);
			}
		}
		
		public static string ExportResources {
			get {
				return ResourceManager.GetString("ExportResources", resourceCulture);
			}
		}
		
		public static string ExporttoRBT {
			get {
				return ResourceManager.GetString("ExporttoRBT", resourceCulture);
			}
		}
		
		public static string ExporttoXML {
			get {
				return ResourceManager.GetString("ExporttoXML", resourceCulture);
			}
		}
		
		public static string ExportWikiLink {
			get {
				return ResourceManager.GetString("ExportWikiLink", resourceCulture);
			}
		}
		
		public static string FileEnd {
			get {
				return ResourceManager.GetString("FileEnd", resourceCulture);
			}
		}
		
		public static string FileEndFormatDesc {
			get {
				return ResourceManager.GetString("FileEndFormatDesc", resourceCulture);
			}
		}
		
		public static string Filename {
			get {
				return ResourceManager.GetString("Filename", resourceCulture);
			}
		}
		
		public static string FilenameFormatDesc {
			get {
				return ResourceManager.GetString("FilenameFormatDesc", resourceCulture);
			}
		}

		public static string FileStart {
			get {
				return ResourceManager.GetString("FileStart", resourceCulture);
			}
		}
		
		public static string FileStartFormatDesc {
			get {
				return ResourceManager.GetString("FileStartFormatDesc", resourceCulture);
			}
		}
		
		public static string FileToRestore {
			get {
				return ResourceManager.GetString("FileToRestore", resourceCulture);
			}
		}
		
		public static string Filetype {
			get {
				return ResourceManager.GetString("Filetype", resourceCulture);
			}
		}
		
		public static string FillTranslationsFor {
			get {
				return ResourceManager.GetString("FillTranslationsFor", resourceCulture);
			}
		}
		
		public static string Filters {
			get {
				return ResourceManager.GetString("Filters", resourceCulture);
			}
		}
		
		public static string FindDuplicates {
			get {
				return ResourceManager.GetString("FindDuplicates", resourceCulture);
			}
		}
		
		public static string FindingDuplicates {
			get {
				return ResourceManager.GetString("FindingDuplicates", resourceCulture);
			}
		}
		
		public static string FindingUnusedResources {
			get {
				return ResourceManager.GetString("FindingUnusedResources", resourceCulture);
			}
		}
		
		public static string FindSimilarTranslations {
			get {
				return ResourceManager.GetString("FindSimilarTranslations", resourceCulture);
			}
		}
		
		public static string Finish {
			get {
				return ResourceManager.GetString("Finish", resourceCulture);
			}
		}
		
		public static string Finished {
			get {
				return ResourceManager.GetString("Finished", resourceCulture);
			}
		}
		
		public static string Flags {
			get {
				return ResourceManager.GetString("Flags", resourceCulture);
			}
		}
		
		public static string Format {
			get {
				return ResourceManager.GetString("Format", resourceCulture);
			}
		}
		
		public static string FoundNumResourcesToTranslate {
			get {
				return ResourceManager.GetString("FoundNumResourcesToTranslate", resourceCulture);
			}
		}
		
		public static string Generate {
			get {
				return ResourceManager.GetString("Generate", resourceCulture);
			}
		}
		
		public static string GenerateDesc {
			get {
				return ResourceManager.GetString("GenerateDesc", resourceCulture);
			}
		}
		
		public static string GenerateResources {
			get {
				return ResourceManager.GetString("GenerateResources", resourceCulture);
			}
		}
		
		public static string GoogleTranslateLink {
			get {
				return ResourceManager.GetString("GoogleTranslateLink", resourceCulture);
			}
		}
		
		public static string Help {
			get {
				return ResourceManager.GetString("Help", resourceCulture);
			}
		}
		
		public static string Host {
			get {
				return ResourceManager.GetString("Host", resourceCulture);
			}
		}
		
		public static string ID {
			get {
				return ResourceManager.GetString("ID", resourceCulture);
			}
		}
		
		public static string IfDestinationLanguageExists {
			get {
				return ResourceManager.GetString("IfDestinationLanguageExists", resourceCulture);
			}
		}
		
		public static string Import {
			get {
				return ResourceManager.GetString("Import", resourceCulture);
			}
		}
		
		public static string ImportComplete {
			get {
				return ResourceManager.GetString("ImportComplete", resourceCulture);
			}
		}
		
		public static string ImportDesc {
			get {
				return ResourceManager.GetString("ImportDesc", resourceCulture);
			}
		}
		
		public static string ImportedProgressElements {
			get {
				return ResourceManager.GetString("ImportedProgressElements", resourceCulture);
			}
		}
		
		public static string ImportedProgressRows {
			get {
				return ResourceManager.GetString("ImportedProgressRows", resourceCulture);
			}
		}
		
		public static string Importing {
			get {
				return ResourceManager.GetString("Importing", resourceCulture);
			}
		}
		
		public static string ImportingBundleName {
			get {
				return ResourceManager.GetString("ImportingBundleName", resourceCulture);
			}
		}
		
		public static string ImportResources {
			get {
				return ResourceManager.GetString("ImportResources", resourceCulture);
			}
		}
		
		public static string ImportSummaryDesc {
			get {
				return ResourceManager.GetString("ImportSummaryDesc", resourceCulture);
			}
		}
		
		public static string Include {
			get {
				return ResourceManager.GetString("Include", resourceCulture);
			}
		}
		
		public static string IncludedLangCompletion {
			get {
				return ResourceManager.GetString("IncludedLangCompletion", resourceCulture);
			}
		}
		
		public static string IncludeNotInUse {
			get {
				return ResourceManager.GetString("IncludeNotInUse", resourceCulture);
			}
		}
		
		public static string IncludeSummary {
			get {
				return ResourceManager.GetString("IncludeSummary", resourceCulture);
			}
		}
		
		public static string InstallDashboardLink {
			get {
				return ResourceManager.GetString("InstallDashboardLink", resourceCulture);
			}
		}
		
		public static string Installing {
			get {
				return ResourceManager.GetString("Installing", resourceCulture);
			}
		}
		
		public static string InstallingResourceBlenderNETDesc {
			get {
				return ResourceManager.GetString("InstallingResourceBlenderNETDesc", resourceCulture);
			}
		}
		
		public static string InstallResourceBlenderNET {
			get {
				return ResourceManager.GetString("InstallResourceBlenderNET", resourceCulture);
			}
		}
		
		public static string InstallWikiLink {
			get {
				return ResourceManager.GetString("InstallWikiLink", resourceCulture);
			}
		}
		
		public static string InvalidResource {
			get {
				return ResourceManager.GetString("InvalidResource", resourceCulture);
			}
		}
		
		public static string IsBlank {
			get {
				return ResourceManager.GetString("IsBlank", resourceCulture);
			}
		}
		
		public static string ItemsToTranslate {
			get {
				return ResourceManager.GetString("ItemsToTranslate", resourceCulture);
			}
		}
		
		public static string JavaDesc {
			get {
				return ResourceManager.GetString("JavaDesc", resourceCulture);
			}
		}
		
		public static string Language {
			get {
				return ResourceManager.GetString("Language", resourceCulture);
			}
		}
		
		public static string LanguageCode {
			get {
				return ResourceManager.GetString("LanguageCode", resourceCulture);
			}
		}
		
		public static string Languages {
			get {
				return ResourceManager.GetString("Languages", resourceCulture);
			}
		}
		
		public static string LanguagesToDuplicate {
			get {
				return ResourceManager.GetString("LanguagesToDuplicate", resourceCulture);
			}
		}
		
		public static string LeaveExisting {
			get {
				return ResourceManager.GetString("LeaveExisting", resourceCulture);
			}
		}
		
		public static string Loading {
			get {
				return ResourceManager.GetString("Loading", resourceCulture);
			}
		}
		
		public static string LoadingLanguages {
			get {
				return ResourceManager.GetString("LoadingLanguages", resourceCulture);
			}
		}
		
		public static string LogIn {
			get {
				return ResourceManager.GetString("LogIn", resourceCulture);
			}
		}
		
		public static string Logout {
			get {
				return ResourceManager.GetString("Logout", resourceCulture);
			}
		}
		
		public static string LookupResourcesUsingTranslation {
			get {
				return ResourceManager.GetString("LookupResourcesUsingTranslation", resourceCulture);
			}
		}
		
		public static string MachineTranslateSummary {
			get {
				return ResourceManager.GetString("MachineTranslateSummary", resourceCulture);
			}
		}
		
		public static string ManageApplications {
			get {
				return ResourceManager.GetString("ManageApplications", resourceCulture);
			}
		}
		
		public static string ManageResources {
			get {
				return ResourceManager.GetString("ManageResources", resourceCulture);
			}
		}
		
		public static string ManageTemplates {
			get {
				return ResourceManager.GetString("ManageTemplates", resourceCulture);
			}
		}
		
		public static string MergeTranslations {
			get {
				return ResourceManager.GetString("MergeTranslations", resourceCulture);
			}
		}
		
		public static string Name {
			get {
				return ResourceManager.GetString("Name", resourceCulture);
			}
		}
		
		public static string NETResxDesc {
			get {
				return ResourceManager.GetString("NETResxDesc", resourceCulture);
			}
		}
		
		public static string NewResource {
			get {
				return ResourceManager.GetString("NewResource", resourceCulture);
			}
		}
		
		public static string NewTemplate {
			get {
				return ResourceManager.GetString("NewTemplate", resourceCulture);
			}
		}
		
		public static string Next {
			get {
				return ResourceManager.GetString("Next", resourceCulture);
			}
		}
		
		public static string NoApplicationsAdded {
			get {
				return ResourceManager.GetString("NoApplicationsAdded", resourceCulture);
			}
		}
		
		public static string NoBundlesFound {
			get {
				return ResourceManager.GetString("NoBundlesFound", resourceCulture);
			}
		}
		
		public static string NoDatabaseConnection {
			get {
				return ResourceManager.GetString("NoDatabaseConnection", resourceCulture);
			}
		}
		
		public static string NoFilesFound {
			get {
				return ResourceManager.GetString("NoFilesFound", resourceCulture);
			}
		}
		
		public static string NoLanguagesFound {
			get {
				return ResourceManager.GetString("NoLanguagesFound", resourceCulture);
			}
		}
		
		public static string NoMatchingElements {
			get {
				return ResourceManager.GetString("NoMatchingElements", resourceCulture);
			}
		}
		
		public static string NoResourcesFoundTranslate {
			get {
				return ResourceManager.GetString("NoResourcesFoundTranslate", resourceCulture);
			}
		}
		
		public static string NoResourcesWereSelected {
			get {
				return ResourceManager.GetString("NoResourcesWereSelected", resourceCulture);
			}
		}
		
		public static string NoTemplatesAddedDesc {
			get {
				return ResourceManager.GetString("NoTemplatesAddedDesc", resourceCulture);
			}
		}
		
		public static string NothingSelectedToBackup {
			get {
				return ResourceManager.GetString("NothingSelectedToBackup", resourceCulture);
			}
		}
		
		public static string NothingSelectedToRestore {
			get {
				return ResourceManager.GetString("NothingSelectedToRestore", resourceCulture);
			}
		}
		
		public static string NoTranslationsWereSelected {
			get {
				return ResourceManager.GetString("NoTranslationsWereSelected", resourceCulture);
			}
		}
		
		public static string NotResponding {
			get {
				return ResourceManager.GetString("NotResponding", resourceCulture);
			}
		}
		
		public static string NumDuplicatesForLang {
			get {
				return ResourceManager.GetString("NumDuplicatesForLang", resourceCulture);
			}
		}
		
		public static string NumElementsOverall {
			get {
				return ResourceManager.GetString("NumElementsOverall", resourceCulture);
			}
		}
		
		public static string NumUnusedForLang {
			get {
				return ResourceManager.GetString("NumUnusedForLang", resourceCulture);
			}
		}
		
		public static string OmittedLangCompletion {
			get {
				return ResourceManager.GetString("OmittedLangCompletion", resourceCulture);
			}
		}
		
		public static string OmittingLangsLessThanPc {
			get {
				return ResourceManager.GetString("OmittingLangsLessThanPc", resourceCulture);
			}
		}
		
		public static string Options {
			get {
				return ResourceManager.GetString("Options", resourceCulture);
			}
		}
		
		public static string OutputFormat {
			get {
				return ResourceManager.GetString("OutputFormat", resourceCulture);
			}
		}
		
		public static string OverwriteExistingMachine {
			get {
				return ResourceManager.GetString("OverwriteExistingMachine", resourceCulture);
			}
		}
		
		public static string OverwriteExistingSourceLanguage {
			get {
				return ResourceManager.GetString("OverwriteExistingSourceLanguage", resourceCulture);
			}
		}

		public static string OverwritingTranslationResourceNum {
			get {
				return ResourceManager.GetString("OverwritingTranslationResourceNum", resourceCulture);
			}
		}
		
		public static string ParseDoneStartingImport {
			get {
				return ResourceManager.GetString("ParseDoneStartingImport", resourceCulture);
			}
		}
		
		public static string ParsingBundles {
			get {
				return ResourceManager.GetString("ParsingBundles", resourceCulture);
			}
		}
		
		public static string Password {
			get {
				return ResourceManager.GetString("Password", resourceCulture);
			}
		}
		
		public static string PleaseWait {
			get {
				return ResourceManager.GetString("PleaseWait", resourceCulture);
			}
		}
		
		public static string PODesc {
			get {
				return ResourceManager.GetString("PODesc", resourceCulture);
			}
		}
		
		public static string Port {
			get {
				return ResourceManager.GetString("Port", resourceCulture);
			}
		}
		
		public static string PoweredbyGoogleTranslate {
			get {
				return ResourceManager.GetString("PoweredbyGoogleTranslate", resourceCulture);
			}
		}
		
		public static string Previous {
			get {
				return ResourceManager.GetString("Previous", resourceCulture);
			}
		}
		
		public static string ProceedToDashboard {
			get {
				return ResourceManager.GetString("ProceedToDashboard", resourceCulture);
			}
		}
		
		public static string Progress {
			get {
				return ResourceManager.GetString("Progress", resourceCulture);
			}
		}
		
		public static string PromptStartUploadedFile {
			get {
				return ResourceManager.GetString("PromptStartUploadedFile", resourceCulture);
			}
		}
		
		public static string PromptStartUploadedFilesApp {
			get {
				return ResourceManager.GetString("PromptStartUploadedFilesApp", resourceCulture);
			}
		}
		
		public static string QueueingTranslations {
			get {
				return ResourceManager.GetString("QueueingTranslations", resourceCulture);
			}
		}
		
		public static string RBTDesc {
			get {
				return ResourceManager.GetString("RBTDesc", resourceCulture);
			}
		}
		
		public static string ReassignElementResource {
			get {
				return ResourceManager.GetString("ReassignElementResource", resourceCulture);
			}
		}
		
		public static string ReassignElementResourcePlural {
			get {
				return ResourceManager.GetString("ReassignElementResourcePlural", resourceCulture);
			}
		}
		
		public static string References {
			get {
				return ResourceManager.GetString("References", resourceCulture);
			}
		}
		
		public static string RefreshBundlesLanguages {
			get {
				return ResourceManager.GetString("RefreshBundlesLanguages", resourceCulture);
			}
		}
		
		public static string RememberMe {
			get {
				return ResourceManager.GetString("RememberMe", resourceCulture);
			}
		}

		public static string RemoveFilters {
			get {
				return ResourceManager.GetString("RemoveFilters", resourceCulture);
			}
		}
		
		public static string Resource {
			get {
				return ResourceManager.GetString("Resource", resourceCulture);
			}
		}
		
		public static string ResourceComment {
			get {
				return ResourceManager.GetString("ResourceComment", resourceCulture);
			}
		}
		
		public static string ResourceCommentDesc {
			get {
				return ResourceManager.GetString("ResourceCommentDesc", resourceCulture);
			}
		}
		
		public static string ResourceCompletion {
			get {
				return ResourceManager.GetString("ResourceCompletion", resourceCulture);
			}
		}
		
		public static string ResourceID {
			get {
				return ResourceManager.GetString("ResourceID", resourceCulture);
			}
		}
		
		public static string ResourceMaintenance {
			get {
				return ResourceManager.GetString("ResourceMaintenance", resourceCulture);
			}
		}
		
		public static string Resources {
			get {
				return ResourceManager.GetString("Resources", resourceCulture);
			}
		}
		
		public static string ResourcesDesc {
			get {
				return ResourceManager.GetString("ResourcesDesc", resourceCulture);
			}
		}
		
		public static string ResourceSummary {
			get {
				return ResourceManager.GetString("ResourceSummary", resourceCulture);
			}
		}
		
		public static string ResourceSummaryDesc {
			get {
				return ResourceManager.GetString("ResourceSummaryDesc", resourceCulture);
			}
		}
		
		public static string ResourceSummaryForName {
			get {
				return ResourceManager.GetString("ResourceSummaryForName", resourceCulture);
			}
		}
		
		public static string ResourcesWithIdenticalTranslations {
			get {
				return ResourceManager.GetString("ResourcesWithIdenticalTranslations", resourceCulture);
			}
		}
		
		public static string Restore {
			get {
				return ResourceManager.GetString("Restore", resourceCulture);
			}
		}
		
		public static string RestoreComplete {
			get {
				return ResourceManager.GetString("RestoreComplete", resourceCulture);
			}
		}
		
		public static string RestoredElementsProgress {
			get {
				return ResourceManager.GetString("RestoredElementsProgress", resourceCulture);
			}
		}
		
		public static string RestoredResourcesProgress {
			get {
				return ResourceManager.GetString("RestoredResourcesProgress", resourceCulture);
			}
		}
		
		public static string RestoredSummary {
			get {
				return ResourceManager.GetString("RestoredSummary", resourceCulture);
			}
		}
		
		public static string RestoringDatabase {
			get {
				return ResourceManager.GetString("RestoringDatabase", resourceCulture);
			}
		}
		
		public static string RestoringFromWorksheetNum {
			get {
				return ResourceManager.GetString("RestoringFromWorksheetNum", resourceCulture);
			}
		}
		
		public static string RestoringName {
			get {
				return ResourceManager.GetString("RestoringName", resourceCulture);
			}
		}
		
		public static string Save {
			get {
				return ResourceManager.GetString("Save", resourceCulture);
			}
		}
		
		public static string SaveResource {
			get {
				return ResourceManager.GetString("SaveResource", resourceCulture);
			}
		}
		
		public static string SaveResourceAssignName {
			get {
				return ResourceManager.GetString("SaveResourceAssignName", resourceCulture);
			}
		}
		
		public static string SaveTranslationAssignElementsNum {
			get {
				return ResourceManager.GetString("SaveTranslationAssignElementsNum", resourceCulture);
			}
		}
		
		public static string Searching {
			get {
				return ResourceManager.GetString("Searching", resourceCulture);
			}
		}
		
		public static string SelectAll {
			get {
				return ResourceManager.GetString("SelectAll", resourceCulture);
			}
		}
		
		public static string SelectComponents {
			get {
				return ResourceManager.GetString("SelectComponents", resourceCulture);
			}
		}
		
		public static string SelectedLanguages {
			get {
				return ResourceManager.GetString("SelectedLanguages", resourceCulture);
			}
		}
		
		public static string SelectLanguage {
			get {
				return ResourceManager.GetString("SelectLanguage", resourceCulture);
			}
		}
		
		public static string SelectTranslationNum {
			get {
				return ResourceManager.GetString("SelectTranslationNum", resourceCulture);
			}
		}
		
		public static string Settings {
			get {
				return ResourceManager.GetString("Settings", resourceCulture);
			}
		}
		
		public static string SettingsDesc {
			get {
				return ResourceManager.GetString("SettingsDesc", resourceCulture);
			}
		}

		public static string ShowDetailedProgress {
			get {
				return ResourceManager.GetString("ShowDetailedProgress", resourceCulture);
			}
		}
		
		public static string ShowElements {
			get {
				return ResourceManager.GetString("ShowElements", resourceCulture);
			}
		}
		
		public static string ShowResourceSummary {
			get {
				return ResourceManager.GetString("ShowResourceSummary", resourceCulture);
			}
		}
		
		public static string ShowThePOeditor {
			get {
				return ResourceManager.GetString("ShowThePOeditor", resourceCulture);
			}
		}
		
		public static string ShowThePOEditorNum {
			get {
				return ResourceManager.GetString("ShowThePOEditorNum", resourceCulture);
			}
		}
		
		public static string SkipNavigationLinks {
			get {
				return ResourceManager.GetString("SkipNavigationLinks", resourceCulture);
			}
		}
		
		public static string SourceComments {
			get {
				return ResourceManager.GetString("SourceComments", resourceCulture);
			}
		}
		
		public static string SourceCommentsInstructions {
			get {
				return ResourceManager.GetString("SourceCommentsInstructions", resourceCulture);
			}
		}
		
		public static string SourceLanguage {
			get {
				return ResourceManager.GetString("SourceLanguage", resourceCulture);
			}
		}
		
		public static string Starting {
			get {
				return ResourceManager.GetString("Starting", resourceCulture);
			}
		}
		
		public static string StartsWith {
			get {
				return ResourceManager.GetString("StartsWith", resourceCulture);
			}
		}
		
		public static string Success {
			get {
				return ResourceManager.GetString("Success", resourceCulture);
			}
		}
		
		public static string TablePrefix {
			get {
				return ResourceManager.GetString("TablePrefix", resourceCulture);
			}
		}
		
		public static string TemplateDefinition {
			get {
				return ResourceManager.GetString("TemplateDefinition", resourceCulture);
			}
		}
		
		public static string TemplateName {
			get {
				return ResourceManager.GetString("TemplateName", resourceCulture);
			}
		}
		
		public static string Templates {
			get {
				return ResourceManager.GetString("Templates", resourceCulture);
			}
		}
		
		public static string TemplatesDesc {
			get {
				return ResourceManager.GetString("TemplatesDesc", resourceCulture);
			}
		}
		
		public static string TheseTranslationsAre {
			get {
				return ResourceManager.GetString("TheseTranslationsAre", resourceCulture);
			}
		}
		
		public static string ToggleFilters {
			get {
				return ResourceManager.GetString("ToggleFilters", resourceCulture);
			}
		}
		
		public static string TranslatedResourceNum {
			get {
				return ResourceManager.GetString("TranslatedResourceNum", resourceCulture);
			}
		}
		
		public static string TranslateFrom {
			get {
				return ResourceManager.GetString("TranslateFrom", resourceCulture);
			}
		}
		
		public static string TranslateUsingName {
			get {
				return ResourceManager.GetString("TranslateUsingName", resourceCulture);
			}
		}
		
		public static string TranslateUsingNameDesc {
			get {
				return ResourceManager.GetString("TranslateUsingNameDesc", resourceCulture);
			}
		}
		
		public static string Translating {
			get {
				return ResourceManager.GetString("Translating", resourceCulture);
			}
		}
		
		public static string Translation {
			get {
				return ResourceManager.GetString("Translation", resourceCulture);
			}
		}
		
		public static string TranslationCompletion {
			get {
				return ResourceManager.GetString("TranslationCompletion", resourceCulture);
			}
		}
		
		public static string TranslationCopyCompleteSummary {
			get {
				return ResourceManager.GetString("TranslationCopyCompleteSummary", resourceCulture);
			}
		}
		
		public static string TranslationDoneStoring {
			get {
				return ResourceManager.GetString("TranslationDoneStoring", resourceCulture);
			}
		}

		public static string TranslationExistsSkippingNum {
			get {
				return ResourceManager.GetString("TranslationExistsSkippingNum", resourceCulture);
			}
		}
		
		public static string TranslationFor {
			get {
				return ResourceManager.GetString("TranslationFor", resourceCulture);
			}
		}
		
		public static string Translations {
			get {
				return ResourceManager.GetString("Translations", resourceCulture);
			}
		}
		
		public static string TranslatorsComment {
			get {
				return ResourceManager.GetString("TranslatorsComment", resourceCulture);
			}
		}
		
		public static string TreatAs {
			get {
				return ResourceManager.GetString("TreatAs", resourceCulture);
			}
		}
		
		public static string TreatNoCultureAsDefault {
			get {
				return ResourceManager.GetString("TreatNoCultureAsDefault", resourceCulture);
			}
		}
		
		public static string Unnamed {
			get {
				return ResourceManager.GetString("Unnamed", resourceCulture);
			}
		}
		
		public static string UnusedResources {
			get {
				return ResourceManager.GetString("UnusedResources", resourceCulture);
			}
		}
		
		public static string UnusedResourcesDesc {
			get {
				return ResourceManager.GetString("UnusedResourcesDesc", resourceCulture);
			}
		}
		
		public static string Upload {
			get {
				return ResourceManager.GetString("Upload", resourceCulture);
			}
		}
		
		public static string UsedBy {
			get {
				return ResourceManager.GetString("UsedBy", resourceCulture);
			}
		}
		
		public static string UserName {
			get {
				return ResourceManager.GetString("UserName", resourceCulture);
			}
		}
		
		public static string UsernameOrPasswordIncorrect {
			get {
				return ResourceManager.GetString("UsernameOrPasswordIncorrect", resourceCulture);
			}
		}
		
		public static string Users {
			get {
				return ResourceManager.GetString("Users", resourceCulture);
			}
		}
		
		public static string ViewDetailsForResource {
			get {
				return ResourceManager.GetString("ViewDetailsForResource", resourceCulture);
			}
		}
		
		public static string Warning {
			get {
				return ResourceManager.GetString("Warning", resourceCulture);
			}
		}
		
		public static string XMLFile {
			get {
				return ResourceManager.GetString("XMLFile", resourceCulture);
			}
		}
		
		public static string XMLSpreadsheetDesc {
			get {
				return ResourceManager.GetString("XMLSpreadsheetDesc", resourceCulture);
			}
		}
		
		public static string YouMustLogIn {
			get {
				return ResourceManager.GetString("YouMustLogIn", resourceCulture);
			}
		}
	}
}
