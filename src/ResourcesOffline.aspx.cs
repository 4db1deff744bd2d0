/*
 * Lets a user pick applications and then the languages and bundles that belong to them, and
 * exports their resources as RBT or Excel. The first load binds the application checklist from the
 * applications table; when any exist, it calls ShowLanguages and switches to the second view.
 * Changes to the checklist call ShowLanguages again, which rebuilds both lists from the database.
 * Export gathers the selected values and passes them to ResourceGenerator, using the clicked
 * button's CommandArgument to choose the format. One Database instance, held in a field, is shared
 * by these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Resources;
using System.Web.SessionState;
using System.Data.Common;

public partial class ResourcesOffline : LocalPage, IRequiresSessionState
{
    Database db = new Database();

    protected void Page_Load(object sender, EventArgs e)
    {
        this.lblError.Visible = false;

        if (this.Page.IsPostBack == false)
        {
            this.litAddAppLink.Text = Utils.FormatLink(Resources.UIStrings.AddAppLink, this.ResolveUrl("~/Applications.aspx"));
            this.litPageDescription.Text = Utils.FormatLink(Resources.UIStrings.ExportWikiLink, "http://wiki.example/index.php?title=Editing_RBT_Files");

            using (Database.Command dbc = this.db.CreateCommand())
            {
                // Fill the applications checklist
                dbc.CommandText = "SELECT id, displayname FROM " + this.db.TablePrefix + "applications ORDER BY name ASC";
                Database.DataAdapter dap = new Database.DataAdapter(dbc);
                DataSet ds = new DataSet();
                dap.Fill(ds);
                this.chlApplication.DataSource = ds;
                this.chlApplication.DataValueField = "id";
                this.chlApplication.DataTextField = "displayname";
                this.chlApplication.DataBind();

                // Show the languages and bundles of the selected applications
                if (this.chlApplication.Items.Count > 0)
                {
                    // No application is checked on first load, so this call fills both lists with
                    // their placeholder items.
                    this.ShowLanguages(null, EventArgs.Empty);
                    this.mltMain.ActiveViewIndex = 1;
                }
            }
            // Wraps __doPostBack so every later postback first restores the form action recorded
            // when the page loaded, undoing any change made to theForm.action after that.
            this.Page.ClientScript.RegisterStartupScript(typeof(Page), "postbackfix",
                @"
                var __oldAction = theForm.action;
                var __oldPostBack = __doPostBack;
                __doPostBack = function(eventTarget, eventArgument) {
                    theForm.action = __oldAction;
                    __oldPostBack(eventTarget, eventArgument);            
                };", true);
        }
        // Registered on every request; it removes the refresh button once scripts run, so the
        // button is shown only where scripts are off.
        ScriptManager.RegisterStartupScript(this, typeof(Page), "nojs", "$(function(){ $('#" + this.btnRefresh.ClientID + "').remove(); });", true);
    }
    /// <summary>
    /// Rebuilds both lists. The languages are the union of the comma-separated language codes of
    /// every checked application, the bundles are all bundles of those applications, and every item
    /// starts selected and is sorted with ListComparer.
    /// </summary>
    protected void ShowLanguages(object sender, EventArgs e)
    {
        this.lstLanguages.Items.Clear();
        this.lstBundles.Items.Clear();
        if (this.chlApplication.SelectedValue == null)
        {
            return;
        }

        this.db.OpenConnection();

        using (Database.Command dbc = this.db.CreateCommand())
        {
            // The parameter is added once and its value changed for each application, so both
            // queries in the loop share it.
            dbc.AddParameterWithValue("@id", string.Empty);
            ListComparer comparer = new ListComparer();
            List<string> languages = new List<string>();
            List<ListItem> languageListItems = new List<ListItem>();
            List<ListItem> bundleListItems = new List<ListItem>();

            // Find languages that exist in the selected applications.
            foreach (ListItem item in this.chlApplication.Items)
            {
                if (item.Selected == true)
                {
                    dbc.Parameters["@id"].Value = item.Value;
                    dbc.CommandText = "SELECT languages FROM " + this.db.TablePrefix + "applications WHERE id = @id";
                    DbDataReader r = dbc.ExecuteReader(CommandBehavior.SingleRow);
                    while (r.Read())
                    {
                        // For example "en-GB,fr" gives "en-GB" and "fr". The Contains check drops
                        // codes already collected from an earlier application.
                        string[] langs = r["languages"].ToString().Trim().Split(',');
                        foreach (string l in langs)
                        {
                            if (!languages.Contains(l))
                            {
                                languages.Add(l);
                            }
                        }
                    }
                    r.Close();

                    // Find all bundles for the selected application
                    dbc.CommandText = "SELECT id, name FROM " + this.db.TablePrefix + "bundles WHERE application = @id";
                    r = dbc.ExecuteReader();
                    while (r.Read())
                    {
                        // The bundle name is the display text and its id is the value, and bundles
                        // are not deduplicated across applications.
                        ListItem li = new ListItem(r["name"].ToString(), r["id"].ToString());
                        li.Selected = true;
                        bundleListItems.Add(li);
                    }
                    r.Close();
                }
            }

            // Creating list item objects for languages.
            foreach (string l in languages)
            {
                // The value keeps the raw language code, and the text is the English name from
                // GetSafeEnglishName.
                ListItem li = new ListItem(Utils.GetSafeEnglishName(l), l);
                li.Selected = true;
                languageListItems.Add(li);
            }
            languageListItems.Sort(comparer);

            this.lstLanguages.Items.AddRange(languageListItems.ToArray());

            if (this.lstLanguages.Items.Count == 0)
            {
                // The placeholder has an empty value, so Export skips it even though it is
                // selected.
                ListItem li = new ListItem(Resources.UIStrings.NoLanguagesFound, string.Empty);
                li.Selected = true;
                this.lstLanguages.Items.Add(li);
                this.lstLanguages.Enabled = false;
            }
            else
            {
                this.lstLanguages.Enabled = true;
            }

            bundleListItems.Sort(comparer);
            this.lstBundles.Items.AddRange(bundleListItems.ToArray());

            if (this.lstBundles.Items.Count == 0)
            {
                ListItem li = new ListItem(Resources.UIStrings.NoBundlesFound, string.Empty);
                li.Selected = true;
                this.lstBundles.Items.Add(li);
                this.lstBundles.Enabled = false;
            }
            else
            {
                this.lstBundles.Enabled = true;
            }
        }
    }
    /// <summary>
    /// Reads the checked applications, bundles and languages, skipping entries with empty values.
    /// It stops with an error only when no application is chosen; empty bundle or language lists
    /// are still passed to the generator.
    /// </summary>
    protected void Export(object sender, EventArgs e)
    {
        #region Get user options

        List<string> applications = new List<string>();
        if (this.chlApplication != null)
        {
            foreach (ListItem li in chlApplication.Items)
            {
                if (li.Selected == true && li.Value.Length > 0)
                {
                    applications.Add(li.Value);
                }
            }
        }
        // Ensure that a application has been specified...
        if (applications.Count == 0)
        {
            this.lblError.Visible = true;
            this.lblError.Text = Resources.Errors.ApplicationNotSpecified;
            return;
        }

        List<string> bundles = new List<string>();
        foreach (ListItem li in lstBundles.Items)
        {
            if (li.Selected == true && li.Value.Length > 0)
            {
                bundles.Add(li.Value);
            }
        }
        List<string> languages = new List<string>();
        foreach (ListItem li in lstLanguages.Items)
        {
            if (li.Selected == true && li.Value.Length > 0)
            {
                languages.Add(li.Value);
            }
        }

        #endregion

        try
        {
            // A CommandArgument other than "rbt" or "xls" matches no case, so nothing is exported.
            switch ((sender as Button).CommandArgument)
            {
                case "rbt":
                    ResourceGenerator.ExportToRBT(null, applications.ToArray(), languages.ToArray(), bundles.ToArray(), this.chkZip.Checked);
                    break;
                case "xls":
                    ResourceGenerator.ExportToExcel(applications.ToArray(), languages.ToArray(), bundles.ToArray(), this.chkZip.Checked);
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any failure from the generators is reported by showing its message in the error
            // label.
            this.lblError.Visible = true;
            this.lblError.Text = ex.Message;
        }
    }
}
