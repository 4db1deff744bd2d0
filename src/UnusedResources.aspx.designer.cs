public partial class UnusedResources
{
    protected global::System.Web.UI.WebControls.RadioButtonList radLanguage;
    protected global::System.Web.UI.WebControls.Button btnRefresh;
    protected global::System.Web.UI.WebControls.SqlDataSource dsResources;
    protected global::System.Web.UI.WebControls.GridView grdFindUnused;
    protected global::System.Web.UI.WebControls.Label lblNumUnused;
    protected global::System.Web.UI.WebControls.Button btnDeleteSelected;
    protected global::System.Web.UI.WebControls.View viwList;
    protected global::System.Web.UI.WebControls.Literal litConfirmDelete;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancelDelete;
    protected global::System.Web.UI.WebControls.View viwConfirmDelete;
    protected global::System.Web.UI.WebControls.MultiView mltMain;
}
