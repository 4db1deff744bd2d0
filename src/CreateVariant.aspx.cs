/*
 * Creates a new language variant by copying every stored translation of an existing language into
 * another culture. On the first request, Page_Load fills the base list from the distinct languages
 * already in the resources table and the destination list from all .NET cultures.
 * vldLanguages_ServerValidate then requires two different selections. btnCopyTranslations_Click
 * reads the base rows and writes them under the destination code inside one transaction, either
 * inserting only or overwriting existing rows, and then shows the result view with success and
 * error lists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using System.Collections.Generic;
using System.Globalization;
using Resources;
using Yogesh;

public partial class CreateVariant : LocalPage
{
    /// <summary>
    /// Connection for this request; each handler opens one when it is null or not connected,
    /// because a new page instance is created per request.
    /// </summary>
    private Database db;

    /// <summary>
	/// Loads the existing languages and the list of all cultures on first load.
	/// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are bound only on the first request, so postbacks do not rebind them and reset the
        // user's selections.
        if (!Page.IsPostBack)
        {
            litAddAppLink.Text = Utils.FormatLink(UIStrings.AddAppLink, ResolveUrl("~/Applications.aspx"));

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

                string lang;
                while (reader.Read())
                {
                    lang = reader.GetString(0);
                    // Rows with an empty language value are skipped, so a blank language never
                    // becomes a base choice.
                    if (lang.Length > 0)
                    {
                        // Each row pairs the stored code, used as the item value, with the display
                        // name from Utils.GetSafeEnglishName, used as text and sort key.
                        dt.Rows.Add(new object[] { lang, Utils.GetSafeEnglishName(lang) });
                    }
                }

                reader.Close();

                // The sort takes effect because a DataTable binds through its DefaultView.
                dt.DefaultView.Sort = "englishname";
                lstBaseLanguage.DataSource = dt;
                lstBaseLanguage.DataValueField = "language";
                lstBaseLanguage.DataTextField = "englishname";
                lstBaseLanguage.DataBind();

                // View 1 holds the copy form and appears only when at least one language exists to
                // copy from; otherwise view 0 is shown.
                if (lstBaseLanguage.Items.Count > 0)
                {
                    mltMain.ActiveViewIndex = 1;
                }
                else
                {
                    mltMain.ActiveViewIndex = 0;
                }

                // Load list box items
                CultureInfo[] cinfo = CultureInfo.GetCultures(CultureTypes.AllCultures);
                List<ListItem> list = new List<ListItem>();

                foreach (CultureInfo ci in cinfo)
                {
                    // The invariant culture has an empty name and is left out; every other culture
                    // becomes an item with its English name as text and its culture name, such as
                    // "fr-FR", as value.
                    if (ci.Name.Length > 0)
                    {
                        list.Add(new ListItem(ci.EnglishName, ci.Name));
                    }
                }

                list.Sort(new ListComparer());

                foreach (ListItem item in list)
                {
                    lstDestinationLanguage.Items.Add(item);
                }
            }
        }

        // Both result panels are hidden on every request; the click handler runs after Page_Load
        // and turns them back on when it has output.
        pnlError.Visible = false;
        pnlSuccess.Visible = false;
    }

    /// <summary>
    /// Stops at the first failed rule and puts that rule's message on the validator: no base
    /// language, no destination, or both with the same code. When every check passes, e.IsValid
    /// keeps its default of true.
    /// </summary>
    protected void vldLanguages_ServerValidate(object sender, ServerValidateEventArgs e)
    {
        if (lstBaseLanguage.SelectedItem == null)
        {
            vldLanguages.ErrorMessage = Errors.SourceLanguageRequired;
            e.IsValid = false;
            return;
        }

        if (lstDestinationLanguage.SelectedItem == null)
        {
            vldLanguages.ErrorMessage = Errors.DestinationLanguageRequired;
            e.IsValid = false;
            return;
        }

        if (lstBaseLanguage.SelectedItem.Value == lstDestinationLanguage.SelectedItem.Value)
        {
            vldLanguages.ErrorMessage = Errors.DifferentSourceDestinationLangsRequired;
            e.IsValid = false;
            return;
        }
    }

    protected void btnCopyTranslations_Click(object sender, EventArgs e)
    {
        // Page.IsValid includes the server check above, so no copy runs without two distinct
        // languages.
        if (!Page.IsValid) return;

        if (db == null || !db.Connected)
        {
            db = new Database();
            db.OpenConnection();
        }

        // All writes share one transaction that is committed after the loops; single-row failures
        // are caught inside, so the commit still runs.
        using (DbTransaction transaction = db.BeginTransaction())
        {
            using (Database.Command cmd = db.CreateCommand(transaction))
            {
                // Retrieve translations and copy them to the new language
                cmd.CommandText = "SELECT resourceid, translation FROM " + db.TablePrefix + "resources WHERE language = @lang";
                cmd.AddParameterWithValue("@lang", lstBaseLanguage.SelectedItem.Value);

                // Maps resource id to translation for the base language; the reader is closed
                // before the same command is reused for the writes.
                Dictionary<object, object> translationsToCopy = new Dictionary<object, object>();
                DbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    translationsToCopy.Add(reader[0], reader[1]);
                }
                reader.Close();


                BulletedList errorList = new BulletedList();
                BulletedList successList = new BulletedList();
                // @lang now holds the destination code; @tID and @trans are added once with
                // placeholder values and overwritten for each row.
                cmd.Parameters["@lang"].Value = lstDestinationLanguage.SelectedItem.Value;
                cmd.AddParameterWithValue("@tID", "");
                cmd.AddParameterWithValue("@trans", "");
                int successCount = 0;

                // "leave" runs a plain insert for each row.
                if (radIfExists.SelectedValue == "leave")
                {
                    // Add query which will only run the insert, leaving any existing 
                    // IDs in the destination language as is.
                    cmd.CommandText = "INSERT INTO " + db.TablePrefix + "resources (resourceid, language, translation) VALUES (@tID, @lang, @trans)";

                    // Copy translations to new language
                    foreach (KeyValuePair<object, object> translation in translationsToCopy)
                    {
                        cmd.Parameters["@tID"].Value = translation.Key;
                        cmd.Parameters["@trans"].Value = translation.Value;

                        try
                        {
                            cmd.ExecuteNonQuery();
                            successList.Items.Add(string.Format(UIStrings.CopiedTranslationResourceNum, translation.Key));
                            successCount++;

                        }
                        catch
                        {
                            successList.Items.Add(string.Format(UIStrings.TranslationExistsSkippingNum, translation.Key));
                        }
                    }
                }
                else if (radIfExists.SelectedValue == "overwrite")
                {
                    // Set the query text according to DB type
                    switch (db.InstanceType)
                    {
                        // MySQL inserts and updates an existing row in one statement through ON
                        // DUPLICATE KEY UPDATE.
                        case Database.DatabaseType.MySQL:
                            cmd.CommandText = "INSERT INTO " + db.TablePrefix + "resources (resourceid, language, translation) VALUES (@tID, @lang, @trans) ON DUPLICATE KEY UPDATE translation = @trans";
                            break;
                        case Database.DatabaseType.SQLServer:
                            // SQL Server first updates a matching row and inserts only when the
                            // update changed no rows.
                            cmd.CommandText = "UPDATE " + db.TablePrefix + "resources SET translation = @trans WHERE resourceid = @tID AND language = @lang; IF @@ROWCOUNT = 0 INSERT INTO " + db.TablePrefix + "resources (resourceid, language, translation) VALUES (@tID, @lang, @trans)";
                            break;
                    }

                    // Copy translations to new language
                    foreach (KeyValuePair<object, object> translation in translationsToCopy)
                    {
                        cmd.Parameters["@tID"].Value = translation.Key;
                        cmd.Parameters["@trans"].Value = translation.Value;

                        try
                        {
                            cmd.ExecuteNonQuery();
                            successList.Items.Add(string.Format(UIStrings.OverwritingTranslationResourceNum, translation.Key));
                            successCount++;
                        }
                        catch (Exception ex)
                        {
                            // In overwrite mode, failures go to the error list together with the
                            // exception message.
                            errorList.Items.Add(string.Format(Errors.ErrorAddTranslationResourceNum, translation.Key, ex.Message));
                        }
                    }
                }


                if (successList.Items.Count > 0)
                {
                    pnlSuccess.Visible = true;
                    plcSuccess.Controls.Add(successList);
                    // The summary counts only successful writes; for example, 40 base rows with 3
                    // skipped report 37. Language names are HTML-encoded before they go into the
                    // literal markup.
                    plcSuccess.Controls.Add(new LiteralControl("<p>" + string.Format(UIStrings.TranslationCopyCompleteSummary, successCount, HttpUtility.HtmlEncode(lstBaseLanguage.SelectedItem.Text), HttpUtility.HtmlEncode(lstDestinationLanguage.SelectedItem.Text)) + "</p>"));
                }

                if (errorList.Items.Count > 0)
                {
                    pnlError.Visible = true;
                    plcErrors.Controls.Add(errorList);
                }

                // View 2 shows the outcome whatever the counts are.
                mltMain.ActiveViewIndex = 2;
            }

            transaction.Commit();
        }
    }
}
