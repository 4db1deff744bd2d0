/*
 * Lists the resources of one chosen language that no element row references, and deletes them one
 * at a time or in bulk. Page_Load fills the language radio list and binds the grid through
 * SelectLanguage. Every rebind goes through InitializeDataSource, which rebuilds dsResources'
 * query and its language parameter. A delete first switches to view 1 with a confirmation text and
 * stores the target: one id in ViewState, or an IN clause for a selection in Session. btnOk_Click
 * then runs the DELETE, which matches the resource id in every language, and returns to view 0.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Resources;
using Yogesh;

public partial class UnusedResources : LocalPage
{
    /// <summary>
    /// Opened on demand by handlers and closed in Page_Unload.
    /// </summary>
    private Database db;

    /// <summary>
	/// Perform necessary tasks on page load.
	/// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (db == null || !db.Connected)
            {
                db = new Database();
                db.OpenConnection();
            }

            using (Database.Command cmd = db.CreateCommand())
            {
                cmd.CommandText = "SELECT DISTINCT language FROM " + db.TablePrefix + "resources";
                DataTable dt = new DataTable();
                dt.Columns.Add("language");
                dt.Columns.Add("englishname");

                DbDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    string lang = reader.GetString(0);

                    // Blank language values are skipped, so they never become a choice.
                    if (lang.Length > 0)
                    {
                        dt.Rows.Add(new object[] { lang, Utils.GetSafeEnglishName(lang) });
                    }
                }

                reader.Close();

                dt.DefaultView.Sort = "englishname";
                radLanguage.DataSource = dt;
                radLanguage.DataValueField = "language";
                radLanguage.DataTextField = "englishname";
                radLanguage.DataBind();

                if (radLanguage.Items.Count > 0)
                {
                    // The first language is preselected so the query parameter has a value on
                    // first load.
                    radLanguage.SelectedIndex = 0;
                }

                // Called directly with a null sender to run the same bind that a user's language
                // change triggers.
                SelectLanguage(null, EventArgs.Empty);
            }
        }

        // Register the jQuery JSON plugin and resource JS files
        Page.ClientScript.RegisterClientScriptInclude("json", ResolveUrl("~/js/jquery.json-1.3.min.js"));
        Page.ClientScript.RegisterClientScriptInclude("resourcejs", ResolveUrl("~/js/resources.js"));
        // The startup script removes the refresh button once the page is ready, so the button
        // remains only when scripts do not run.
        ScriptManager.RegisterStartupScript(this, typeof(Page), "nojs", "$(function(){ $('#" + btnRefresh.ClientID + "').remove(); });", true);
    }

    /// <summary>
	/// Close the db connection if active.
	/// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        // Closes any connection a handler opened during this request.
        if (db != null && db.Connected)
        {
            db.CloseConnection();
        }
    }

    #region Page methods

    /// <summary>
    /// Sets a new language and reloads the grid, updating the 
    /// data source in the process.
    /// </summary>
    protected void SelectLanguage(object sender, EventArgs e)
    {
        // Nothing is bound when no language exists, since the query needs a language value.
        if (radLanguage.SelectedItem != null)
        {
            InitializeDataSource();
            grdFindUnused.DataBind();
        }
    }

    /// <summary>
    /// Sets the parameter value and/or generates the select query.
    /// </summary>
    private void InitializeDataSource()
    {
        StringBuilder sb = new StringBuilder();
        // The data source does not use db, so the prefix falls back to the "tableprefix" app
        // setting when no connection was opened in this request, for example on a paging postback.
        string prefix = db == null ? ConfigurationManager.AppSettings["tableprefix"] : db.TablePrefix;
        
        // Set the query text according to DB type
        switch (Constants.DatabaseInstanceType)
        {
            case Database.DatabaseType.MySQL:
                // The LEFT JOIN counts element rows per translation and HAVING keeps those with
                // zero; the "number" subquery counts how many languages hold that resource id.
                sb.Append("SELECT t.resourceid, t.translation, ")
                  .Append("(SELECT COUNT(r.language) FROM ").Append(prefix).Append("resources AS r WHERE r.resourceid = t.resourceid) AS number ")
                  .Append("FROM ").Append(prefix).Append("resources AS t ")
                  .Append("LEFT JOIN ").Append(prefix).Append("elements AS e ON t.resourceid = e.resourceid \r\n")
                  .Append("                                   WHERE language = ?lang\r\n")
                  .Append("                                   GROUP BY t.resourceid, t.translation\r\n")
                  .Append("                                   HAVING COUNT(e.resourceid) = 0");
                break;
            case Database.DatabaseType.SQLServer:
                sb.Append("SELECT t.resourceid, t.translation, ")
                  .Append("(SELECT COUNT(r.language) FROM ").Append(prefix).Append("resources AS r WHERE r.resourceid = t.resourceid) AS number ")
                  .Append("FROM ").Append(prefix).Append("resources AS t ")
                  .Append("LEFT JOIN ").Append(prefix).Append("elements AS e ON t.resourceid = e.resourceid \r\n")
                  .Append("                                   WHERE language = @lang\r\n")
                  .Append("                                   GROUP BY t.resourceid, t.translation\r\n")
                  .Append("                                   HAVING COUNT(e.resourceid) = 0");
                break;
        }

        // Set the source query
        dsResources.SelectCommand = sb.ToString();

        // Set the parameter
        if (dsResources.SelectParameters.Count == 0)
        {
                dsResources.SelectParameters.Add("lang", TypeCode.String, radLanguage.SelectedValue);
        }
        else
        {
            dsResources.SelectParameters["lang"].DefaultValue = radLanguage.SelectedValue;
        }
    }

    #endregion

    #region SqlDataSource Event Handlers

    protected void dsResources_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {
        // e.AffectedRows carries the row count of the select and is shown with the language name.
        lblNumUnused.Text = string.Format(UIStrings.NumUnusedForLang, e.AffectedRows, radLanguage.SelectedItem.Text);
    }

    #endregion

    #region GridView Event handlers

    /// <summary>
    /// Called when a gridview command events is triggered.
    /// </summary>
    protected void grdFindUnused_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The grid is rebound before the command is handled, so it shows data again after the
        // postback.
        this.InitializeDataSource();
        this.grdFindUnused.DataBind();

        switch (e.CommandName)
        {
            case "deleteresource":
                // The command argument is the resource id, and PromptDelete builds the single-item
                // confirmation from it.
                this.PromptDelete(e.CommandArgument.ToString());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called when the pager index has changed.
    /// </summary>
    protected void grdFindUnused_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
         // The new index is set before rebinding so that page is shown.
         this.grdFindUnused.PageIndex = e.NewPageIndex;
         this.InitializeDataSource();
         this.grdFindUnused.DataBind();
    }

    /// <summary>
    /// Handles sorting of the table.
    /// </summary>
    protected void grdFindUnused_Sorting(object sender, GridViewSortEventArgs e)
    {
        string previousExpression = this.grdFindUnused.SortExpression;
        string newExpression = e.SortExpression;

        // Builds a multi-column sort with the newest column first. For example, previous
        // "translation" and a click on "resourceid" give "resourceid,translation". The check is a
        // substring test on the whole previous string, so a column already present anywhere leaves
        // the expression unchanged.
        if (previousExpression.IndexOf(newExpression) < 0)
        {
            if (previousExpression.Length > 0)
            {
                // The expression is not in the sort field yet, so add it to the end
                e.SortExpression = newExpression + "," + previousExpression;
            }
            else
            {
                // If prev equals '' then it the sort field was cleared, could occur with
                // testings.
                e.SortExpression = newExpression;
            }
        }
        else
        {
            // The expression is in the sort field, so sort the existing results
            // Leave the sort expression alone
            e.SortExpression = previousExpression;
        }

        // rebind the data
        this.InitializeDataSource();
        this.grdFindUnused.DataBind();

    }

    #endregion
    #region Delete Translation methods

    protected void btnDeleteSelected_Click(object sender, EventArgs e)
    {
        // The confirmation view opens even with nothing selected, so the notice below appears
        // there.
        mltMain.ActiveViewIndex = 1;
        List<string> tIDs = new List<string>();
        foreach (GridViewRow row in grdFindUnused.Rows)
        {
            // The checkbox and the delete button sit in the third cell; the button's
            // CommandArgument carries the row's resource id.
            CheckBox chk = row.Cells[2].FindControl("chkSelect") as System.Web.UI.WebControls.CheckBox;
            if (chk != null && chk.Checked)
            {
                tIDs.Add((row.Cells[2].FindControl("btnDelete") as ImageButton).CommandArgument);
            }
        }

        if (tIDs.Count == 0)
        {
            litConfirmDelete.Text = "<p>" + UIStrings.NoResourcesWereSelected + "</p>";
            // OK is hidden so an empty selection cannot be confirmed.
            btnOk.Visible = false;
            return;
        }

        string[] selected = tIDs.ToArray();

        if (db == null || !db.Connected)
        {
            db = new Database();
            db.OpenConnection();
        }

        using (Database.Command cmd = db.CreateCommand())
        {
            string delInClause = db.GenerateInClause("resourceid", selected, false);
            Session["ids"] = delInClause; // store for use on delete button click
            this.ViewState["transid"] = null; // a cancelled single delete must not win over the selection

            // Counts rows across all languages that the delete would remove.
            cmd.CommandText = "SELECT COUNT(language) FROM " + db.TablePrefix + "resources WHERE " + delInClause;

            try
            {
                string count = cmd.ExecuteScalar().ToString();
                // Newlines in the prompt become paragraph breaks. The arguments are the number of
                // ids and the total row count; for example, 3 ids stored in 2 languages each give
                // 3 and "6".
                litConfirmDelete.Text = "<p>" + string.Format(UIStrings.DeleteUnusedPluralPrompt.Replace("\n", "</p><p>"), selected.Length, count) + "</p>";
            }
            catch
            {
                // On failure only the message changes, and the OK button below is still shown.
                litConfirmDelete.Text = "<p>" + Errors.ErrorLoadingResource + "</p>";
            }
        }

        btnOk.Text = UIStrings.DeleteResources;
        btnOk.Visible = true;
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        // Always opens a new connection instead of checking db.
        db = new Database();
        db.OpenConnection();

        using (Database.Command cmd = db.CreateCommand())
        {
            // A single id in ViewState takes precedence over the Session clause and is cleared
            // once deleted.
            if (this.ViewState["transid"] != null)
            {
                // There is no language filter, so the resource id is removed in every language.
                cmd.CommandText = "DELETE FROM " + db.TablePrefix + "resources WHERE resourceid = @p";
                cmd.AddParameterWithValue("@p", this.ViewState["transid"].ToString());
                cmd.ExecuteNonQuery();
                this.ViewState["transid"] = null;
            }
            else if (Session["ids"] != null)
            {
                cmd.CommandText = "DELETE FROM " + db.TablePrefix + "resources WHERE " + Session["ids"].ToString();
                cmd.ExecuteNonQuery();
            }
        }

        // Returns to the list and rebinds so the deleted rows disappear.
        mltMain.ActiveViewIndex = 0;
        this.InitializeDataSource();
        this.grdFindUnused.DataBind();
    }

    private void PromptDelete(string resourceId)
    {
        mltMain.ActiveViewIndex = 1;

        if (db == null || !db.Connected)
        {
            db = new Database();
            db.OpenConnection();
        }

        using (Database.Command cmd = db.CreateCommand())
        {
            cmd.CommandText = "SELECT COUNT(language) FROM " + db.TablePrefix + "resources WHERE resourceid = @tID";
            cmd.AddParameterWithValue("@tID", resourceId);
            // The id is stored before the queries run, so it stays set even if loading the prompt
            // fails.
            this.ViewState["transid"] = resourceId;

            try
            {
                string count = cmd.ExecuteScalar().ToString();
                // The command is reused: @tID keeps its value and @lang is added to fetch the
                // translation in the chosen language.
                cmd.CommandText = "SELECT translation FROM " + db.TablePrefix + "resources WHERE resourceid = @tID AND language = @lang";
                cmd.AddParameterWithValue("@lang", radLanguage.SelectedValue);
                string translation = cmd.ExecuteScalar().ToString();
                // The prompt arguments are the encoded id, the encoded translation and the row
                // count across languages.
                litConfirmDelete.Text = "<p>" + string.Format(UIStrings.DeleteUnusedPrompt.Replace("\n", "</p><p>"), HttpUtility.HtmlEncode(resourceId), HttpUtility.HtmlEncode(translation), count) + "</p>";
            }
            catch
            {
                // A missing row makes ExecuteScalar return null, and the ToString call then
                // throws, which lands here.
                litConfirmDelete.Text = "<p>" + Errors.ErrorLoadingResource + "</p>";
            }
        }

        btnOk.Text = UIStrings.DeleteResource;
        btnOk.Visible = true;
    }

    protected void btnCancelDelete_Click(object sender, EventArgs e)
    {
        // Cancel only switches views and rebinds; any stored ViewState or Session target stays
        // until it is overwritten.
        mltMain.ActiveViewIndex = 0;
        this.InitializeDataSource();
        this.grdFindUnused.DataBind();
    }

    #endregion
}
