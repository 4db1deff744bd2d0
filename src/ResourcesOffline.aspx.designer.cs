public partial class ResourcesOffline
{
    protected global::System.Web.UI.WebControls.Literal litAddAppLink;
    protected global::System.Web.UI.WebControls.View viwNoApps;
    protected global::System.Web.UI.WebControls.Literal litPageDescription;
    protected global::System.Web.UI.WebControls.CheckBoxList chlApplication;
    protected global::System.Web.UI.WebControls.Button btnRefresh;
    protected global::System.Web.UI.WebControls.ListBox lstLanguages;
    protected global::System.Web.UI.WebControls.ListBox lstBundles;
    protected global::System.Web.UI.WebControls.CheckBox chkZip;
    protected global::System.Web.UI.WebControls.Button btnExportRBT;
    protected global::System.Web.UI.WebControls.Button btnExportExcel;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.View viwExport;
    protected global::System.Web.UI.WebControls.MultiView mltMain;
}
