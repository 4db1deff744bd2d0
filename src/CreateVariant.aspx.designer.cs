public partial class CreateVariant
{
    protected global::System.Web.UI.WebControls.Literal litAddAppLink;
    protected global::System.Web.UI.WebControls.View viwNoLanguages;
    protected global::System.Web.UI.WebControls.ListBox lstBaseLanguage;
    protected global::System.Web.UI.WebControls.ListBox lstDestinationLanguage;
    protected global::System.Web.UI.WebControls.RadioButtonList radIfExists;
    protected global::System.Web.UI.WebControls.CustomValidator vldLanguages;
    protected global::System.Web.UI.WebControls.Button btnCopyTranslations;
    protected global::System.Web.UI.WebControls.View viwCopy;
    protected global::System.Web.UI.WebControls.Panel pnlSuccess;
    protected global::System.Web.UI.WebControls.PlaceHolder plcSuccess;
    protected global::System.Web.UI.WebControls.Panel pnlError;
    protected global::System.Web.UI.WebControls.PlaceHolder plcErrors;
    protected global::System.Web.UI.WebControls.View viwResult;
    protected global::System.Web.UI.WebControls.MultiView mltMain;
}
