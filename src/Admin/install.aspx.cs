/*
 * Runs the application's first-time setup, either unattended when the webpi app setting parses as
 * true or through a two-step wizard that creates the database tables and then the administrator
 * account. Page_Load sends the user to Default.aspx once a salt other than empty or "0" is
 * configured, so setup stops being reachable after it succeeds. Both paths generate a new salt,
 * store the administrator password salted with it, write the salt to web.config, save, and then
 * unload the AppDomain after the response. The database password typed in step 0 travels to step 1
 * through the "pw" session entry. Failures are shown in pnlError; when a web.config save fails,
 * the error also shows the configuration text to enter by hand.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Resources;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

public partial class Install : LocalPage, IRequiresSessionState
{
    /// <summary>
    /// On a first request this resets the stored database password, fills the two help links and
    /// then either runs the unattended install or opens step 0. On postbacks it only sets the
    /// form's default (Enter key) button to the navigation button of the current step.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stays false when webpi is missing or is not a valid boolean, so the wizard runs in that
        // case.
        bool clientSetup = false;
        // Hidden at the start of every request; the handlers that run later turn it back on when
        // they report an error.
        this.pnlError.Visible = false;

        // If RB.NET is already setup, redirect to the index page
        if (WebConfigurationManager.AppSettings.AllKeys.Contains("salt") && WebConfigurationManager.AppSettings["salt"].Length > 0 && WebConfigurationManager.AppSettings["salt"] != "0")
        {
            this.Response.Redirect("~/Default.aspx");
            return;
        }

        if (!this.Page.IsPostBack)
        {
            // Creates the session entry that step 1 reads back as the database password, so that
            // read does not hit a missing key; step 0 replaces it with the value the user entered.
            this.Session["pw"] = string.Empty;
            this.litDashboardLink.Text = Utils.FormatLink(Resources.UIStrings.InstallDashboardLink, this.ResolveUrl("~/Default.aspx"));
            this.litWikiLink.Text = Utils.FormatLink(Resources.UIStrings.InstallWikiLink, "http://wiki.example/index.php?title=Quickstart_(ResourceBlender.NET)");

            if (bool.TryParse(WebConfigurationManager.AppSettings["webpi"], out clientSetup))
            {
                if (clientSetup == true)
                {
                    this.InstallFromWebPI();
                    // The step Next button is used here rather than the start button, because the
                    // unattended install may have moved the wizard to step 2.
                    this.Master.Page.Form.DefaultButton = this.wzdInstall.FindControl("StepNavigationTemplateContainerID$StepNextButton").UniqueID;
                    return;
                }
            }
            this.wzdInstall.ActiveStepIndex = 0;
            this.Master.Page.Form.DefaultButton = this.wzdInstall.FindControl("StartNavigationTemplateContainerID$StartNextButton").UniqueID;
            return;
        }
        else
        {
            // The control IDs follow the wizard's template container naming. Step 1 gets the
            // Finish button, and every other step gets the step Next button.
            switch (this.wzdInstall.ActiveStepIndex)
            {
                case 0:
                    this.Master.Page.Form.DefaultButton = this.wzdInstall.FindControl("StepNavigationTemplateContainerID$StepNextButton").UniqueID;
                    break;
                case 1:
                    this.Master.Page.Form.DefaultButton = this.wzdInstall.FindControl("FinishNavigationTemplateContainerID$FinishButton").UniqueID;
                    break;
                default:
                    this.Master.Page.Form.DefaultButton = this.wzdInstall.FindControl("StepNavigationTemplateContainerID$StepNextButton").UniqueID;
                    break;
            }
        }
    }

    /// <summary>
    /// Performs the installation steps so the wizard isn't needed to setup RB.NET.
    /// </summary>
    private void InstallFromWebPI()
    {
        // Left null until construction succeeds, so the finally block can skip closing a
        // connection that never existed.
        Database db = null;
        // Declared outside the try so the configuration-error handler can put the generated salt
        // into the web.config text it displays; it is still empty if the failure came before the
        // salt was generated.
        string salt = string.Empty;

        try
        {
            Configuration webConfig;
            KeyValueConfigurationCollection settings;

            try
            {
                db = new Database();
                // The connection is opened before any setting is touched, so a database failure is
                // reported while web.config is still unchanged.
                db.OpenConnection();

                webConfig = WebConfigurationManager.OpenWebConfiguration("~");
                settings = webConfig.AppSettings.Settings;
                // The salt already in web.config is kept so the rollback below can store the
                // password hashed with it, which keeps the hash matching the salt that stays on
                // disk.
                string defaultSalt = settings["salt"].Value;
                salt = Utils.GenID(true);

                if (settings.AllKeys.Contains("salt"))
                {
                    // Removing the key before adding it replaces the old value instead of adding a
                    // second entry.
                    settings.Remove("salt");
                }
                settings.Add("salt", salt);
                // Turning webpi off stops the unattended path from running again once this
                // configuration is saved.
                settings["webpi"].Value = "false";
                using (Database.Command dbc = db.CreateCommand())
                {
                    // The row with permissions -1 is the preset administrator, and its stored
                    // password is used as the plain text to salt. When no such row exists, the
                    // result is null and web.config is never saved.
                    dbc.CommandText = string.Format("SELECT password FROM {0}users WHERE permissions = -1", db.TablePrefix);
                    object result = dbc.ExecuteScalar();

                    if (result != null)
                    {
                        string admin1Password = result.ToString();
                        // This one statement rehashes the password and promotes the row to
                        // Administrator, so after it runs no row has -1 and it matches nothing.
                        dbc.CommandText = string.Format("UPDATE {0}users SET password = @pass, permissions = @permissions WHERE permissions = -1", db.TablePrefix);
                        dbc.AddParameterWithValue("@permissions", ((int)Permissions.Administrator).ToString());

                        try
                        {
                            // The file is saved before the database update. If saving throws, the
                            // catch stores the password salted with the previous salt, so the
                            // database stays consistent with the configuration that is still on
                            // disk.
                            webConfig.Save();
                            dbc.AddParameterWithValue("@pass", Utils.SaltPassword(admin1Password, salt));
                            dbc.ExecuteNonQuery();
                            // The restart is put off until Unload, so the current response is
                            // still flushed to the browser first.
                            this.Unload += delegate { this.Response.Flush(); HttpRuntime.UnloadAppDomain(); }; // Mono reads the saved settings once the application restarts
                        }
                        catch
                        {
                            // If the web.config alteration fails, set the admin password back to default
                            dbc.AddParameterWithValue("@pass", Utils.SaltPassword(admin1Password, defaultSalt));
                            dbc.ExecuteNonQuery();
                            // Rethrowing lets the outer handlers choose the error message and show
                            // the panel.
                            throw;
                        }

                        // Moves the wizard past both setup steps, because the unattended install
                        // has already done their work.
                        this.wzdInstall.ActiveStepIndex = 2;
                    }
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                // The configuration is read again from disk so the displayed web.config text holds
                // the stored database settings, the new salt and webpi still "true", ready to
                // paste in by hand.
                ConnectionStringSettings databaseConn = WebConfigurationManager.ConnectionStrings["Default"];
                webConfig = WebConfigurationManager.OpenWebConfiguration("~");
                settings = webConfig.AppSettings.Settings;

                Dictionary<string, string> replacements = new Dictionary<string, string>() {
                    { "dbtype", settings["dbtype"].Value },
                    { "dbhost", settings["dbhost"].Value },
                    { "dbport", settings["dbport"].Value },
                    { "dbuser", settings["dbuser"].Value },
                    { "dbpass", settings["dbpass"].Value },
                    { "dbdatabase", settings["dbdatabase"].Value },
                    { "tableprefix", settings["tableprefix"].Value },
                    { "salt", salt },
                    { "webpi", "true" }};

                this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "401a", Resources.Errors.ErrorneousConfiguration + " - " + ex.Message) + "<br /><br />" + Utils.GetWebConfig(replacements, databaseConn.ConnectionString, databaseConn.ProviderName);
                pnlError.Visible = true;
            }
            catch (System.UnauthorizedAccessException ex)
            {
                this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "402a", Resources.Errors.ASPNETAccountNoAccess + " - " + ex.Message);
                pnlError.Visible = true;
            }
            catch (InvalidOperationException ex)
            {
                this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "403a", ex.Message);
                pnlError.Visible = true;
            }
            catch (MySqlException ex)
            {
                this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "404a", Resources.Errors.CouldNotConnectMySQL + " - " + ex.Message);
                pnlError.Visible = true;
            }
            catch (ResourceBlenderException ex)
            {
                // An ErrorCode of 0 means the exception has no error number, so only the generic
                // prefix and the message are shown.
                if (ex.ErrorCode == 0)
                {
                    this.lblError.Text = Resources.Errors.Error + ": " + ex.Message;
                }
                else
                {
                    this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, ex.ErrorCode, ex.Message);
                }
                pnlError.Visible = true;
            }
            catch (Exception ex)
            {
                this.lblError.Text = Resources.Errors.Error + ": " + Resources.Errors.CouldNotConnectDatabase + " - " + ex.Message;
                pnlError.Visible = true;
            }
        }
        finally
        {
            // Only an open connection is closed, and any failure while closing is ignored so it
            // cannot replace the error already on the page.
            if (db != null && db.Connected == true)
            {
                try
                {
                    db.CloseConnection();
                }
                catch (Exception)
                { }
            }
        }
    }

    /// <summary>
    /// Handles Next on each wizard step. e.CurrentStepIndex is the step being left, and setting
    /// e.Cancel keeps the wizard on that step. Step 0 validates the database details and creates
    /// the tables. Step 1 writes the connection string and database settings, replaces the
    /// administrator user and saves web.config.
    /// </summary>
    protected void wzdInstall_NextButtonClick(object sender, WizardNavigationEventArgs e)
    {
        string salt = string.Empty;
        Database db = null;

        try
        {
            Database.DatabaseType type = this.dbSelector.Mode;
            // In step 1 this value is built again after the password is restored from session,
            // because the password is otherwise missing when the string is built here.
            string conn = this.dbSelector.GetConnectionString();
            string tablePrefix = this.dbSelector.TablePrefix;
            ConnectionStringSettings databaseConn = null;

            // Database setup
            switch (e.CurrentStepIndex)
            {
                case 0: // Database
                    // If the database information is correct...
                    if (dbSelector.ValidateInput() == true)
                    {
                        db = new Database(type, conn, tablePrefix);
                        // Step 1 copies this value back into the selector before it builds its
                        // connection string.
                        this.Session["pw"] = this.dbSelector.Password;
                        try
                        {
                            // If creating the tables fails, the navigation is cancelled so the
                            // user stays on step 0 with the error shown.
                            db.CreateTables(true, true, true, true, true, true);
                        }
                        catch (Exception ex)
                        {
                            this.lblError.Text = string.Format(Resources.Errors.ErrorCreatingTables, ex.Message);
                            pnlError.Visible = true;
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Invalid input only cancels the move; this branch sets no error text
                        // itself.
                        e.Cancel = true;
                    }
                    break;
                case 1: // Administrative user
                    Configuration webConfig = WebConfigurationManager.OpenWebConfiguration("~");
                    KeyValueConfigurationCollection settings = webConfig.AppSettings.Settings;
                    this.dbSelector.Password = this.Session["pw"].ToString();
                    conn = this.dbSelector.GetConnectionString();
                    db = new Database(type, conn, tablePrefix);

                    #region Web.config database connection string instructions

                    // Obtain the connection string and database type for the web.config file
                    switch (type)
                    {
                        case Database.DatabaseType.MySQL:
                            // The third argument is the provider name that the connection string
                            // entry records for each database type; databaseConn stays null for
                            // any other type.
                            databaseConn = new ConnectionStringSettings("Default", conn, "MySql.Data.MySqlClient");
                            break;
                        case Database.DatabaseType.SQLServer:
                            databaseConn = new ConnectionStringSettings("Default", conn, "System.Data.SqlClient");
                            break;
                    }
                    // After the new entry is added, "Default" is the only connection string left
                    // in the file.
                    webConfig.ConnectionStrings.ConnectionStrings.Clear();

                    // If the connection string already exists, remove it before adding the new one.
                    if (webConfig.ConnectionStrings.ConnectionStrings.IndexOf(databaseConn) >= 0)
                    {
                        webConfig.ConnectionStrings.ConnectionStrings.Remove("Default");
                    }
                    webConfig.ConnectionStrings.ConnectionStrings.Add(databaseConn);

                    // Save database settings
                    settings["dbtype"].Value = ((int)this.dbSelector.Mode).ToString();
                    settings["dbhost"].Value = this.dbSelector.Host;
                    settings["dbport"].Value = this.dbSelector.Port.ToString();
                    settings["dbuser"].Value = this.dbSelector.User;
                    settings["dbpass"].Value = this.dbSelector.Password;
                    settings["dbdatabase"].Value = this.dbSelector.DatabaseName;
                    settings["tableprefix"].Value = this.dbSelector.TablePrefix;

                    #endregion

                    using (Database.Command dbc = db.CreateCommand())
                    {
                        // Each run of step 1 creates a new salt, so any password hashes stored
                        // with an earlier salt stop matching.
                        salt = Utils.GenID(true);
                        db.OpenConnection();

                        // Deleting first means an existing user with the same name is replaced
                        // instead of the insert failing on a duplicate. The @user parameter stays
                        // on the command and is reused by the INSERT.
                        dbc.CommandText = "DELETE FROM " + tablePrefix + "users WHERE username = @user";
                        dbc.AddParameterWithValue("@user", this.txtAdminUsername.Text);
                        dbc.ExecuteNonQuery();

                        dbc.CommandText = "INSERT INTO " + tablePrefix + "users (username, password, permissions) VALUES (@user, @password, @permissions)";
                        dbc.AddParameterWithValue("@password", Utils.SaltPassword(this.txtAdminPassword.Text, salt));
                        // The permission level is stored as the text form of the Administrator
                        // enum's integer value.
                        dbc.AddParameterWithValue("@permissions", ((int)Permissions.Administrator).ToString());
                        dbc.ExecuteNonQuery();

                        // Add the salt setting, but save the settings to finish up the administrator creation.
                        if (settings.AllKeys.Contains("salt"))
                        {
                            settings.Remove("salt");
                        }
                        settings.Add("salt", salt);
                        db.AddDummyData();

                        // If this save throws ConfigurationErrorsException, the handler below
                        // shows the web.config text but does not set e.Cancel.
                        webConfig.Save();
                        this.Unload += delegate { this.Response.Flush(); HttpRuntime.UnloadAppDomain(); }; // Mono reads the saved settings once the application restarts

                        // Reload the configuration file in order to verify setup status.
                        webConfig = WebConfigurationManager.OpenWebConfiguration("~");
                        this.Session.Remove("connectionstring");
                    }
                    break;
            }
        }
        catch (ConfigurationErrorsException ex)
        {
            // The connection string is rebuilt with the password taken from session, so the text
            // shown for manual entry holds the real database password, and webpi is written as
            // "false".
            Database.DatabaseType t = this.dbSelector.Mode;
            string provider = (t == Database.DatabaseType.MySQL) ? "MySql.Data.MySqlClient" : "System.Data.SqlClient";
            string dbConn = Database.GetConnectionString(t, this.dbSelector.Host, this.dbSelector.Port, this.dbSelector.User, this.Session["pw"].ToString(), this.dbSelector.DatabaseName);

            Dictionary<string, string> replacements = new Dictionary<string, string>() {
                    { "dbtype", ((int)t).ToString() },
                    { "dbhost", this.dbSelector.Host },
                    { "dbport", this.dbSelector.Port.ToString() },
                    { "dbuser", this.dbSelector.User },
                    { "dbpass", this.dbSelector.Password },
                    { "dbdatabase", this.dbSelector.DatabaseName },
                    { "tableprefix", this.dbSelector.TablePrefix },
                    { "salt", salt },
                    { "webpi", "false" }};

            this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "401a", Resources.Errors.ErrorneousConfiguration + " - " + ex.Message) + "<br /><br />" + Utils.GetWebConfig(replacements, dbConn, provider);
            pnlError.Visible = true;
        }
        catch (UnauthorizedAccessException ex)
        {
            // This handler and the ones after it cancel navigation, so the user stays on the
            // current step and can retry after fixing the problem.
            this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "402", Resources.Errors.ASPNETAccountNoAccess + " - " + ex.Message);
            pnlError.Visible = true;
            e.Cancel = true;
        }
        catch (InvalidOperationException ex)
        {
            this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "403", ex.Message);
            pnlError.Visible = true;
            e.Cancel = true;
        }
        catch (MySqlException ex)
        {
            this.lblError.Text = string.Format(Resources.Errors.ErrorNumDescription, "404", Resources.Errors.CouldNotConnectMySQL + " - " + ex.Message);
            pnlError.Visible = true;
            e.Cancel = true;
        }
        catch (Exception ex)
        {
            this.lblError.Text = Resources.Errors.Error + ": " + Resources.Errors.CouldNotConnectDatabase + " - " + ex.Message;
            pnlError.Visible = true;
            e.Cancel = true;
        }
        finally
        {
            // Closes the connection whenever a Database was created, even in step 0, where this
            // method never opens it itself.
            if (db != null)
            {
                db.CloseConnection();
            }
        }
    }
}
