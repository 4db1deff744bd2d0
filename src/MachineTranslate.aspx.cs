using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class MachineTranslate : LocalPage
{
    /// <summary>
    /// One resource waiting for translation. WaitIndex is its slot in translationsDone. Translation
    /// is written by a pool thread and read by the worker only after every slot is set.
    /// </summary>
    class PendingTranslation
    {
        public StatusMessage.StatusChangedEventHandler LogHandler { get; private set; }
        public int WaitIndex { get; private set; }
        public string NativeText { get; private set; }
        public GoogleTranslator.TranslationResponse Translation { get; set; }

        public PendingTranslation(StatusMessage.StatusChangedEventHandler logHandler, int waitIndex, string nativeText) {
            LogHandler = logHandler;
            WaitIndex = waitIndex;
            NativeText = nativeText;
        }
    }

    Database db;

    /// <summary>
    /// Keyed by resource ID. It is shared by the worker thread and the pool threads, which read and
    /// write it under lock(resources).
    /// </summary>
    Dictionary<int, PendingTranslation> resources = new Dictionary<int, PendingTranslation>();
    string sourceLanguage, sourceType, destinationLanguage, destinationType;
    bool overwriteExisting, verbose;
    /// <summary>
    /// Holds one event per row read. An event that is already set means there is nothing to wait
    /// for in that slot.
    /// </summary>
    ManualResetEvent[] translationsDone = null;

    /// <summary>
    /// These are static, so every page instance shares the saved pool limits.
    /// </summary>
    static int minWorkerThreads, minIOThreads;
    static int maxWorkerThreads, maxIOThreads;

    protected void Page_Load(object sender, EventArgs e) {
        if (!Page.IsPostBack) {
            litAddAppLink.Text = Utils.FormatLink(Resources.UIStrings.AddAppLink, ResolveUrl("~/Applications.aspx"));
            litPageDescription.Text = Utils.FormatLink(Resources.UIStrings.GoogleTranslateLink, "http://www.google.co.uk/language_tools");

            db = new Database();
            db.OpenConnection();

            using (Database.Command cmd = db.CreateCommand()) {
                cmd.CommandText = "SELECT id, displayname FROM " + db.TablePrefix + "applications ORDER BY displayname ASC";

                Database.DataAdapter da = new Database.DataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);

                radApplication.DataSource = ds;
                radApplication.DataValueField = "id";
                radApplication.DataTextField = "displayname";
                radApplication.DataBind();

                // set the view: no apps or app list
                if (radApplication.Items.Count > 0) {
                    // Selecting the first application gives ShowLanguages a value to query.
                    radApplication.SelectedIndex = 0;

                    // initialise the language types
                    DataTable languages = new DataTable();
                    languages.Columns.Add("code");
                    languages.Columns.Add("englishName");

                    foreach (DictionaryEntry lang in Constants.GoogleSupportedLanguages) {
                        languages.Rows.Add(new object[] { lang.Key, lang.Value });
                    }
                    // Hashtable order is unspecified. Both lists bind through the table's default
                    // view, so they come out sorted by English name.
                    languages.DefaultView.Sort = "englishName";

                    lstSourceType.DataSource = languages;
                    lstSourceType.DataTextField = "englishName";
                    lstSourceType.DataValueField = "code";
                    lstSourceType.DataBind();
                    lstSourceType.SelectedIndex = 0;

                    lstDestinationType.DataSource = languages;
                    lstDestinationType.DataTextField = "englishName";
                    lstDestinationType.DataValueField = "code";
                    lstDestinationType.DataBind();
                    lstDestinationType.SelectedIndex = 0;

                    // Called directly so that the first application's languages and bundles are
                    // filled on the first load.
                    ShowLanguages(null, EventArgs.Empty);
                    mltMain.ActiveViewIndex = 1; // we have apps

                    // ajax
                    Page.ClientScript.RegisterClientScriptInclude("blockUI", ResolveUrl("~/js/jquery.block.UI.min.js"));
                    // Blocks the page while an async postback runs and unblocks it when the
                    // postback ends. The refresh button is removed on load and after each
                    // postback.
                    ScriptManager.RegisterClientScriptBlock(this, typeof(Page), "ajaxBlock", @"$(function(){ var prm = Sys.WebForms.PageRequestManager.getInstance();
                        prm.add_endRequest(function() { $('#blockContainer').unblock(); $('#" + btnRefresh.ClientID + @"').remove(); });
                        prm.add_initializeRequest(function(sender, args) { $('#blockContainer').block({ message: ""Please Wait"" }); });
                        $.blockUI.defaults.css = {};
                        $('#notResponding').click(function() { $('#blockContainer').unblock(); return false; }); 
                        $('#" + btnRefresh.ClientID + @"').remove();
                        });
                        ", true);
                }
            }

            db.CloseConnection();
        }
    }

    /// <summary>
    /// Fills the language and bundle lists for the selected application. The default language is
    /// preselected as the source, and its Google code is preselected as the source type.
    /// </summary>
    protected void ShowLanguages(Object sender, EventArgs e) {
        // this function is called both from page_load and the onselectedindexchange for the list of apps.
        // however sometimes when no app exists (including the fresh install cases) - the selectedvalue is null
        // and the code in the function throws so we just exit it
        if(radApplication.SelectedValue == null) {
            return;
        }
        Database db = new Database();
        db.OpenConnection();

        using (Database.Command cmd = db.CreateCommand()) {
            cmd.CommandText = "SELECT languages, defaultLanguage FROM " + db.TablePrefix + "applications WHERE id = @p";
            cmd.AddParameterWithValue("@p", radApplication.SelectedValue);

            List<ListItem> sourceLangs = new List<ListItem>();
            List<ListItem> destLangs = new List<ListItem>();
            List<ListItem> bundles = new List<ListItem>();

            string langs = null;
            string defaultLang = null;
            string destLangCode = string.Empty;

            DbDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
            if (!reader.Read()) {
                reader.Close();
                mltMain.ActiveViewIndex = 1; // no app
                mltProgress.ActiveViewIndex = 1; // output window

                LogText(string.Format(Resources.Errors.ErrorNumDescription, "410", Resources.Errors.AppNotFoundName), true);
            }
            else {
                langs = reader["languages"].ToString();
                defaultLang = reader["defaultLanguage"].ToString();
                reader.Close();

                // The languages column is a comma-separated list of culture names, and empty
                // entries are skipped. For example, "en-GB,fr-FR,,de" gives three items.
                foreach (string lang in langs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
                    string englishName = Utils.GetSafeEnglishName(lang);
                    ListItem li = new ListItem(englishName, lang);
                    if (lang == defaultLang) {
                        li.Selected = true;
                        try {
                            // Maps the culture's two-letter code to Google's code. A culture name
                            // that .NET does not know throws, leaving destLangCode empty so the
                            // source type is not changed.
                            destLangCode = Utils.ISOCode2GoogleCode(CultureInfo.GetCultureInfo(lang).TwoLetterISOLanguageName);
                        }
                        catch { }
                    }

                    sourceLangs.Add(li);
                    // Uses a separate ListItem, so the default language selected in the source
                    // list is not also selected in the destination list.
                    destLangs.Add(new ListItem(englishName, lang));
                }

                ListComparer comparer = new ListComparer();

                sourceLangs.Sort(comparer);
                destLangs.Sort(comparer);

                lstSourceLanguage.Items.Clear();
                lstDestinationLanguage.Items.Clear();

                lstSourceLanguage.Items.AddRange(sourceLangs.ToArray());
                lstDestinationLanguage.Items.AddRange(destLangs.ToArray());

                lstBundles.Items.Clear();

                cmd.CommandText = "SELECT id, name FROM " + db.TablePrefix + "bundles WHERE application = @p";
                reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    ListItem li = new ListItem(reader["name"].ToString(), reader["id"].ToString());
                    // Every bundle starts out selected, so by default all bundles are translated.
                    li.Selected = true;

                    bundles.Add(li);
                }

                bundles.Sort(comparer);
                lstBundles.Items.AddRange(bundles.ToArray());

                if (lstBundles.Items.Count == 0) {
                    // When no bundles exist, a disabled placeholder with an empty value is shown,
                    // and the start button stays disabled.
                    ListItem none = new ListItem(Resources.UIStrings.NoBundlesFound, "");
                    none.Selected = true;
                    lstBundles.Items.Add(none);
                    lstBundles.Enabled = false;
                }
                else {
                    lstBundles.Enabled = true;
                }

                reader.Close();

                if (lstSourceLanguage.Items.Count == 0) {
                    lstSourceLanguage.Items.Add(new ListItem(Resources.UIStrings.NoLanguagesFound, ""));
                    lstSourceLanguage.Enabled = false;

                    lstDestinationLanguage.Items.Add(new ListItem(Resources.UIStrings.NoLanguagesFound, ""));
                    lstDestinationLanguage.Enabled = false;
                }
                else {
                    lstSourceLanguage.Enabled = true;
                    lstDestinationLanguage.Enabled = true;
                    lstDestinationLanguage.SelectedIndex = 0;

                    if (!string.IsNullOrEmpty(destLangCode)) {
                        lstSourceType.SelectedValue = destLangCode;
                    }
                }

                btnStartTranslation.Enabled = lstBundles.Enabled && lstSourceLanguage.Enabled;
            }
        }

        db.CloseConnection();
    }

    /// <summary>
    /// Requires both languages to be chosen, and requires them to differ both as application
    /// languages and as Google language types.
    /// </summary>
    protected void vldLanguages_ServerValidate(object sender, ServerValidateEventArgs e) {
        if (lstSourceLanguage.SelectedItem == null) {
            vldLanguages.ErrorMessage = Resources.Errors.SourceLanguageRequired;
            e.IsValid = false;
        }
        else if (lstDestinationLanguage.SelectedItem == null) {
            vldLanguages.ErrorMessage = Resources.Errors.DestinationLanguageRequired;
            e.IsValid = false;
        }
        else if (lstSourceLanguage.SelectedItem.Value == lstDestinationLanguage.SelectedItem.Value
                    || lstSourceType.SelectedItem.Value == lstDestinationType.SelectedItem.Value) {
            vldLanguages.ErrorMessage = Resources.Errors.DifferentSourceDestinationLangsRequired;
            e.IsValid = false;
        }
    }

    /// <summary>
    /// The current pool limits are saved before validation; the finally in StartTranslation
    /// restores them. While translating, at least 2 minimum and at least 10 maximum worker threads
    /// are requested.
    /// </summary>
    protected void btnStartTranslation_Click(object sender, EventArgs e) {
        // tweak the threadpool to increase the initial worker threads - this is a computationally intensive activity and spinning
        // up threads takes time - so we do this now to reduce the delay.
        ThreadPool.GetMinThreads(out minWorkerThreads, out minIOThreads);
        ThreadPool.GetMaxThreads(out maxWorkerThreads, out maxIOThreads);

        if (Page.IsValid) {
            ThreadPool.SetMinThreads(Math.Max(2, minWorkerThreads), minIOThreads);
            ThreadPool.SetMaxThreads(Math.Max(maxWorkerThreads, 10), maxIOThreads);

            // Copied into fields because the worker thread reads these fields after the request
            // has ended.
            sourceLanguage = lstSourceLanguage.SelectedValue;
            sourceType = lstSourceType.SelectedValue;
            destinationLanguage = lstDestinationLanguage.SelectedValue;
            destinationType = lstDestinationType.SelectedValue;

            overwriteExisting = radIfExists.SelectedValue == "overwrite";
            verbose = chkVerbose.Checked;

            imgProgress.Visible = true;
            lstProgress.Items.Clear();

            List<ListItem> list = new List<ListItem>();
            list.Add(new ListItem(Resources.UIStrings.Starting));
            Session["log"] = list;
            // Stored as a string because the timer reads it back with bool.Parse.
            Session["workerDone"] = bool.FalseString;

            Thread thread = new Thread(new ThreadStart(StartTranslation));
            thread.Name = "TranslationWorker";
            thread.IsBackground = true;
            thread.Start();

            // The thread is stored only after it has started; StartTranslation reads it back at
            // its end.
            Session["worker"] = thread;

            tmrProgress.Enabled = true;

            btnStartTranslation.Enabled = false;
            mltProgress.ActiveViewIndex = 1;
        }
    }

    /// <summary>
    /// Runs on its own thread. It counts and loads the matching resources, queues each one on the
    /// thread pool, waits for all of them, then writes the results in a single transaction.
    /// </summary>
    private void StartTranslation() {
        // thread
        StatusMessage.StatusChangedEventHandler del = new StatusMessage.StatusChangedEventHandler(
            delegate(StatusMessage statusMessage) {
                LogText(statusMessage.Message, statusMessage.MessageType == StatusMessage.StatusMessageType.Error);
            }
        );

        try {
            // The field connection is reused only while it is open; otherwise a new one is opened.
            if (db == null || !db.Connected) {
                db = new Database();
                db.OpenConnection();
            }

            using (Database.Command cmd = db.CreateCommand()) {
                List<string> bundles = new List<string>();
                foreach (ListItem lItem in lstBundles.Items) {
                    if (lItem.Selected) {
                        bundles.Add(lItem.Value);
                    }
                }

                List<string> applications = new List<string>();
                foreach (ListItem lItem in radApplication.Items) {
                    if (lItem.Selected) {
                        applications.Add(lItem.Value);
                    }
                }

                // The first format fills in the table prefix, the IN clauses and the optional
                // filter. The doubled braces survive as {0} for the select list and {1} for a
                // trailing clause. Without overwrite, resources that already have a destination
                // translation are excluded.
                string queryCondition = string.Format(@"SELECT {{0}} FROM {0}elements AS e INNER JOIN {0}resources AS r ON r.resourceid = e.resourceid 
                                                     WHERE{1} AND language = @srcLang{2}{3} {{1}}",
                   db.TablePrefix, db.GenerateInClause("applicationid", applications.ToArray(), false), db.GenerateInClause("bundle", bundles.ToArray(), true),
                   overwriteExisting ? "" : string.Format(" AND r.resourceid NOT IN (SELECT resourceid FROM {0}resources WHERE language = @destLang)", db.TablePrefix)
                );

                cmd.AddParameterWithValue("@srcLang", sourceLanguage);
                // @destLang is added even when the overwrite filter is left out and the query
                // never uses it.
                cmd.AddParameterWithValue("@destLang", destinationLanguage);

                // get count of unique resources meet criteria
                cmd.CommandText = string.Format(queryCondition, "COUNT(DISTINCT r.resourceid)", "");
                // The count is only logged; the rows below come from a separate query.
                int totalNum = int.Parse(cmd.ExecuteScalar().ToString());

                del(new StatusMessage(string.Format(Resources.UIStrings.FoundNumResourcesToTranslate, totalNum), StatusMessage.StatusMessageType.Status));
                // Groups by ID and text, so a resource with two different source texts yields two
                // rows with the same ID. The second Add then throws and is logged.
                cmd.CommandText = string.Format(queryCondition, "r.resourceid, r.translation", "GROUP BY r.resourceid, r.translation");

                DbDataReader reader = cmd.ExecuteReader();

                int resourceIndex = 0;
                int resourceID;

                lock (resources) {
                    resources.Clear();
                }

                while (reader.Read()) {
                    // -1 appears in the message when the ID itself cannot be parsed.
                    resourceID = -1;
                    try {
                        resourceID = int.Parse(reader[0].ToString());
                        lock (resources) {
                            resources.Add(resourceID, new PendingTranslation(del, resourceIndex, reader[1].ToString()));
                        }
                    }
                    catch (Exception ex) {
                        del(new StatusMessage(string.Format(Resources.Errors.ErrorParsingResourceNumDesc, resourceID, ex.Message), StatusMessage.StatusMessageType.Error));
                    }

                    // Counts every row, including failed ones, so translationsDone gets one slot
                    // per row read.
                    resourceIndex++;
                }

                del(new StatusMessage(Resources.UIStrings.QueueingTranslations, StatusMessage.StatusMessageType.Status));
                translationsDone = new ManualResetEvent[resourceIndex];

                foreach (KeyValuePair<int, PendingTranslation> pair in resources) {
                    // The resource ID is passed as the work item's state. A failed queueing gets
                    // an event that is already set.
                    if (ThreadPool.QueueUserWorkItem(DoTranslation, pair.Key)) {
                        translationsDone[pair.Value.WaitIndex] = new ManualResetEvent(false);
                    }
                    else {
                        translationsDone[pair.Value.WaitIndex] = new ManualResetEvent(true); // the thread didn't queue so we don't wait for it
                        del(new StatusMessage(string.Format(Resources.Errors.QueuingFailedForResourceNum, pair.Key), StatusMessage.StatusMessageType.Error));
                    }
                }

                reader.Close();

                // With no resource parsed, the exception is logged by the outer catch and the run
                // is marked done.
                if (resources.Count == 0) {
                    throw new Exception(Resources.UIStrings.NoResourcesFoundTranslate);
                }

                // the rows that could not be parsed have nothing to wait for
                for (int i = 0; i < resourceIndex; i++) {
                    if (translationsDone[i] == null) {
                        translationsDone[i] = new ManualResetEvent(true);
                    }
                }
            }

            // The connection is closed during the wait and reopened for the writes.
            db.CloseConnection();

            // wait until all threads are done - one handle at a time,
            // because WaitAll only accepts up to 64 handles
            foreach (ManualResetEvent done in translationsDone) {
                done.WaitOne();
            }

            del(new StatusMessage("\n" + Resources.UIStrings.TranslationDoneStoring, StatusMessage.StatusMessageType.Status));
            db.OpenConnection();

            // All writes share one transaction, committed after the loop. Per-row errors are
            // caught so that they do not stop the loop.
            using (DbTransaction trans = db.BeginTransaction()) {
                using (Database.Command cmd = db.CreateCommand(trans)) {
                    int successCount = 0;

                    string nativeLangName;
                    try {
                        // The English culture name is used in the summary; an unknown name falls
                        // back to the raw code.
                        nativeLangName = CultureInfo.GetCultureInfo(sourceLanguage).EnglishName;
                    }
                    catch {
                        nativeLangName = sourceLanguage;
                    }

                    string langName;
                    try {
                        langName = CultureInfo.GetCultureInfo(destinationLanguage).EnglishName;
                    }
                    catch {
                        langName = destinationLanguage;
                    }

                    string msgOverwrite, msgError;

                    // Each database type has its own insert-or-update form, so an existing
                    // translation is replaced.
                    if (overwriteExisting) {
                        switch (db.InstanceType) {
                            case Database.DatabaseType.MySQL:
                                cmd.CommandText = string.Format("INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES (@tID, @lang, @trans, @comment) ON DUPLICATE KEY UPDATE translation = @trans, translatorcomment = @comment", db.TablePrefix);
                                break;

                            case Database.DatabaseType.SQLServer:
                                cmd.CommandText = string.Format("UPDATE {0}resources SET translation = @trans, translatorcomment = @comment WHERE resourceid = @tID AND language = @lang; IF @@ROWCOUNT = 0 INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES (@tID, @lang, @trans, @comment)", db.TablePrefix);
                                break;

                            case Database.DatabaseType.SQLite:
                                cmd.CommandText = string.Format("INSERT OR REPLACE INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES (@tID, @lang, @trans, @comment)", db.TablePrefix);
                                break;
                        }

                        msgOverwrite = Resources.UIStrings.OverwritingTranslationResourceNum;
                        msgError = Resources.Errors.ErrorAddTranslationResourceNum;
                    }
                    else {
                        // Without overwrite this is a plain insert. A row that already exists
                        // fails and is logged as a skip status rather than as an error.
                        cmd.CommandText = string.Format("INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES (@tID, @lang, @trans, @comment)", db.TablePrefix);
                        msgOverwrite = Resources.UIStrings.AddingTranslationResourceNum;
                        msgError = Resources.UIStrings.TranslationExistsSkippingNum;
                    }

                    cmd.AddParameterWithValue("@lang", destinationLanguage);
                    cmd.AddParameterWithValue("@comment", string.Format(Resources.UIStrings.AutomaticallyTranslatedUsing, "Google"));
                    // These are placeholder values so the parameters exist; each row sets its own
                    // values in the loop.
                    cmd.AddParameterWithValue("@tID", string.Empty);
                    cmd.AddParameterWithValue("@trans", string.Empty);

                    foreach (KeyValuePair<int, PendingTranslation> pair in resources) {
                        cmd.Parameters["@tID"].Value = pair.Key;

                        GoogleTranslator.TranslationResponse results = pair.Value.Translation;
                        // Only answers with status 200 are written; everything else was already
                        // logged by DoTranslation.
                        if (results != null && results.Status == 200) {
                            try {
                                cmd.Parameters["@trans"].Value = results.Data.TranslatedText;
                                cmd.ExecuteNonQuery();

                                del(new StatusMessage(string.Format(msgOverwrite, pair.Key), StatusMessage.StatusMessageType.Success));
                                successCount++;
                            }
                            catch (Exception ex) {
                                del(new StatusMessage(string.Format(msgError, pair.Key, ex.Message), overwriteExisting ? StatusMessage.StatusMessageType.Error : StatusMessage.StatusMessageType.Status));
                            }
                        }
                    }

                    // The summary names both languages, together with the Google type names taken
                    // from the language table.
                    del(new StatusMessage(string.Format("\n" + Resources.UIStrings.MachineTranslateSummary, successCount, nativeLangName, GoogleTranslator.GoogleSupportedLanguages[sourceType], langName, GoogleTranslator.GoogleSupportedLanguages[destinationType]), StatusMessage.StatusMessageType.Status));
                }

                trans.Commit();
            }

            Session["workerDone"] = bool.TrueString;
        }
        catch (Exception ex) {
            del(new StatusMessage(ex.Message, StatusMessage.StatusMessageType.Error));
            Session["workerDone"] = bool.TrueString;
        }
        finally {
            if (db != null) {
                try {
                    db.CloseConnection();
                }
                catch { }
            }

            // The saved pool limits are restored whether the run succeeded or failed.
            ThreadPool.SetMinThreads(minWorkerThreads, minIOThreads);
            ThreadPool.SetMaxThreads(maxWorkerThreads, maxIOThreads);
        }

        Thread me = Session["worker"] as Thread;
        if (me != null) {
            me.Abort();
        }
    }

    /// <summary>
    /// Runs on a pool thread for one resource. The finally always sets the resource's event, so the
    /// worker's wait is released even when logging throws.
    /// </summary>
    private void DoTranslation(object obj) {
        int resourceID = (int)obj;

        PendingTranslation pending;
        lock (resources) {
            pending = resources[resourceID];
        }

        try {
            GoogleTranslator.TranslationResponse results = GoogleTranslator.Translate(pending.NativeText, sourceType, destinationType);
            pending.Translation = results;

            if (results.Status == 200) {
                pending.LogHandler(new StatusMessage(string.Format(Resources.UIStrings.TranslatedResourceNum, resourceID), StatusMessage.StatusMessageType.Success));
                if (verbose) {
                    pending.LogHandler(new StatusMessage(string.Format("\t{0} => {1}", Utils.TrimText(pending.NativeText, 30), Utils.TrimText(results.Data.TranslatedText, 30)), StatusMessage.StatusMessageType.Other));
                }
            }
            else {
                pending.LogHandler(new StatusMessage(string.Format(Resources.Errors.ErrorTranslatingResourceNumDesc, resourceID, results.Status, results.Details), StatusMessage.StatusMessageType.Error));
            }

            // ensure that we don't spam Google by translating too fast by accident.
            Thread.Sleep(1000);
        }
        finally {
            translationsDone[pending.WaitIndex].Set();
        }
    }

    /// <summary>
    /// Creates the log when it is missing. The lock is shared with the timer's copy of the list.
    /// </summary>
    private void LogText(string text, bool error) {
        List<ListItem> log = Session["log"] as List<ListItem>;
        if (log == null) {
            log = new List<ListItem>();
            Session["log"] = log;
        }

        ListItem item = new ListItem(text);
        if (error) {
            item.Attributes.Add("class", "error");
        }

        lock (log) {
            log.Add(item);
        }
    }

    protected void tmrProgress_Tick(object sender, EventArgs e) {
        try {
            List<ListItem> log = Session["log"] as List<ListItem>;

            lstProgress.Items.Clear();
            if (log == null) {
                log = new List<ListItem>();
            }
            else {
                lock (log) {
                    lstProgress.Items.AddRange(log.ToArray());
                }
            }

            // workerDone is the string written by the worker. The timer stops once it parses as
            // true.
            if (bool.Parse(Session["workerDone"].ToString())) {
                (sender as System.Web.UI.Timer).Enabled = false;
                Session.Remove("workerFile");
                Session.Remove("workerDone");

                imgProgress.Visible = false; // anim
            }

        }
        catch {
            // Setting workerDone here makes the next tick stop the timer.
            lstProgress.Items.Add(Resources.Errors.ErrorCommunicateServerAborting);
            Session.Remove("workerFile");
            Session["workerDone"] = bool.TrueString;
        }
    }
}
