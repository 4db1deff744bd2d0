public partial class Install
{
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.Panel pnlError;
    protected global::System.Web.UI.WebControls.Literal litDashboardLink;
    protected global::System.Web.UI.WebControls.Literal litWikiLink;
    protected global::DatabaseSelector dbSelector;
    protected global::System.Web.UI.WebControls.TextBox txtAdminUsername;
    protected global::System.Web.UI.WebControls.TextBox txtAdminPassword;
    protected global::System.Web.UI.WebControls.Wizard wzdInstall;
}
