using System;
using System.Collections.Generic;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Xml;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Admin page that writes a backup of the chosen data categories and restores one in two postbacks.
/// The first parses the uploaded file into session. The second runs the import on a background
/// thread, which a timer polls through session.
/// </summary>
public class Backup : LocalPage, IRequiresSessionState
{
    protected ScriptManager scrRestore;
    protected Literal Literal1;
    protected HyperLink lnkNavHomeStep1;
    protected Literal Literal2;
    protected Literal Literal3;
    protected Literal Literal4;
    protected CheckBox chkBakApplications;
    protected CheckBox chkBakElements;
    protected CheckBox chkBakTemplates;
    protected CheckBox chkBakResources;
    protected CheckBox chkBakUsers;
    protected Label lblNoBackupOptions;
    protected Button btnBackup;
    protected Literal Literal5;
    protected Literal Literal6;
    protected CheckBox chkResApplications;
    protected CheckBox chkResElements;
    protected CheckBox chkResTemplates;
    protected CheckBox chkResResources;
    protected CheckBox chkResUsers;
    protected Label lblBackupFile;
    protected FileUpload uplBackupfile;
    protected Label lblNoFileSelected;
    protected CheckBox chkClearDatabase;
    protected Label lblRestoreError;
    protected Button btnRestore;
    protected View viwBackupRestore;
    protected HyperLink lnkNavHomeStep2;
    protected HyperLink lnkNavBackup;
    protected System.Web.UI.Timer tmrRestore;
    protected Literal Literal7;
    protected Galrador.UI.FormattedList lstProgress;
    protected System.Web.UI.WebControls.Image imgProgress;
    protected Button btnStartRestore;
    protected UpdatePanel updRestore;
    protected View viwStartRestore;
    protected MultiView mltMain;

    /// <summary>
    /// Every handler that shows the restore error sets it visible again during the same postback,
    /// so hiding it here only clears errors left over from earlier requests.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Hide errors
        lblRestoreError.Visible = false;
    }

    protected void btnBackup_Click(object sender, EventArgs e)
    {
        //Verify at least one option is selected
        if (!chkBakApplications.Checked && !chkBakElements.Checked && !chkBakResources.Checked && !chkBakUsers.Checked && !chkBakTemplates.Checked)
        {
            // No backup is generated when no category is ticked.
            lblNoBackupOptions.Visible = true;
            return;
        }

        // The category flags are passed in the order applications, elements, resources, templates,
        // users, which is not the order of the checkboxes above.
        ResourceGenerator.GenerateXML(true, chkBakApplications.Checked, chkBakElements.Checked, chkBakResources.Checked, chkBakTemplates.Checked, chkBakUsers.Checked);
    }

    #region Restore

    /// <summary>
    /// Verify file has been selected, file type is supported, and that some category of data has been selected to restore; then, parse data if needed.
    /// </summary>
    protected void btnRestore_Click(object sender, EventArgs e)
    {
        //Verify a backup file has been selected
        if (!uplBackupfile.HasFile)
        {
            lblNoFileSelected.Visible = true;
            return;
        }

        //Verify some data is selected to restore
        if (!chkResApplications.Checked && !chkResElements.Checked && !chkResResources.Checked && !chkResUsers.Checked && !chkResTemplates.Checked)
        {
            lblRestoreError.Text = Resources.UIStrings.NothingSelectedToRestore;
            lblRestoreError.Visible = true;
            return;
        }

        //Import backup data file
        try
        {
            XmlDataDocument restoreFile = new XmlDataDocument();
            // With no resolver, loading does not fetch external DTDs or entities named in the
            // uploaded document.
            restoreFile.XmlResolver = null;

            //Parse a new, temporary document that contains an XML backup, whether from just the file itself or loaded from a zip archive containing a backup
            switch (Path.GetExtension(uplBackupfile.FileName).ToLowerInvariant())
            {
                // The extension is lowercased before matching, so ".XML" and ".Zip" are accepted
                // too. Any other extension reaches the default branch.
                case ".xml":
                    restoreFile.Load(uplBackupfile.FileContent);
                    break;

                case ".zip":
                    using (MemoryStream fileStream = new MemoryStream())
                    {
                        ZipInputStream zipStream = new ZipInputStream(uplBackupfile.FileContent);
                        // Only the first entry of the archive is read. GetNextEntry positions the
                        // stream at that entry's data, and any later entries are ignored.
                        zipStream.GetNextEntry();

                        //Transfer the backup data from temp storage to a new stream
                        byte[] buffer = new byte[1024];
                        int read;
                        // Copies in 1 KB chunks until Read returns 0 at the end of the entry.
                        while ((read = zipStream.Read(buffer, 0, buffer.Length)) > 0)
                            fileStream.Write(buffer, 0, read);

                        // Rewinds so that Load starts at the first byte; after the copy the stream
                        // sits at its end.
                        fileStream.Seek(0, SeekOrigin.Begin);
                        restoreFile.Load(fileStream);
                    }
                    break;

                default: //Not a supported file type
                    // Thrown inside the try, so an unsupported type is reported through the catch
                    // below as error 406, with the extension in the message.
                    throw new ArgumentException(String.Format(Resources.Errors.UnsupportedFileType, Path.GetExtension(uplBackupfile.FileName).ToLowerInvariant()));
            }

            //Save restore file and options to session, show restore status
            Session["restoreFile"] = restoreFile;
            lstProgress.Items.Add(String.Format(Resources.UIStrings.PromptStartUploadedFile, Resources.UIStrings.Backup, Resources.UIStrings.Restore));
            // Switches to the second view, where the restore is started and its progress shown.
            mltMain.ActiveViewIndex = 1;
        }
        catch (Exception ex) //Error while parsing restore file
        {
            // Any failure while reading or parsing the upload is reported as error 406 with the
            // exception message. Nothing is stored in session in that case.
            lblRestoreError.Text = String.Format(Resources.Errors.ErrorNumDescription, "406", ex.Message);
            lblRestoreError.Visible = true;
        }
    }
    /// <summary>
    /// Starts the import of the document cached by btnRestore_Click on a background thread, then
    /// enables the timer that shows its progress.
    /// </summary>
    protected void btnStartRestore_Click(object sender, EventArgs e)
    {
        // This is null when the session has expired, or when a finished restore has already
        // removed the cached document.
        XmlDataDocument restoreFile = Session["restoreFile"] as XmlDataDocument;

        //Verify a file is in cache to restore
        if (restoreFile == null)
        {
            lblRestoreError.Text = String.Format(Resources.Errors.ErrorNumDescription, "408", Resources.Errors.LoadFileCacheFail);
            lblRestoreError.Visible = true;
            return;
        }

        //Start restore process
        lstProgress.Items.Clear();
        // The thread is created here but started only after the log and restoreDone are in
        // session, so that LogText and the timer always find them.
        Thread worker = new Thread(new ThreadStart(StartRestore));
        imgProgress.Visible = true;
        worker.Name = "RestoreWorker";
        worker.IsBackground = true;

        //Display interface elements, with the log that the restore process writes to
        List<ListItem> progLog = new List<ListItem>();
        progLog.Add(new ListItem(Resources.UIStrings.Starting));
        Session["log"] = progLog;
        // Stored as a string because the timer reads it back with Boolean.Parse.
        Session["restoreDone"] = Boolean.FalseString;
        worker.Start();
        Session["worker"] = worker;
        // The button is disabled so that the same postback cannot start a second worker.
        tmrRestore.Enabled = true;
        btnStartRestore.Enabled = false;
    }

    /// <summary>
    /// Restores the cached backup file into the database, logging status changes to the session log.
    /// </summary>
    private void StartRestore()
    {
        // Runs on the worker thread. It reads the cached document from session and the checkbox
        // states that were posted with the start click.
        XmlDataDocument restoreFile = Session["restoreFile"] as XmlDataDocument;
        Database database = null;

        try
        {
            //Open database connection
            database = new Database();
            database.OpenConnection();

            //Drop and recreate database, if requested. This will ensure database is empty and that zero IDs are kept.
            if (chkClearDatabase.Checked)
            {
                //Some of the deleting tables might fail if the tables don't already exist, but that doesn't matter because the database must be empty afterwards anyway
                try
                {
                    database.DropTables(chkResApplications.Checked, chkResElements.Checked, chkResResources.Checked, chkResResources.Checked, chkResUsers.Checked, chkResTemplates.Checked);
                }
                catch { }

                // Tables are created for the same categories that were just dropped, so the import
                // starts from empty tables.
                database.CreateTables(chkResApplications.Checked, chkResElements.Checked, chkResResources.Checked, chkResResources.Checked, chkResUsers.Checked, chkResTemplates.Checked);
            }

            //Create a nice lambda expression for this method to consume and log status updates
            StatusMessage.StatusChangedEventHandler statusChangedEventHandler = statusMessage => LogText(statusMessage.Message, statusMessage.MessageType == StatusMessage.StatusMessageType.Error);

            // The status handler turns every import status into a log entry, with errors marked
            // for styling.
            ResourceImporter.ImportXMLBackup(statusChangedEventHandler, restoreFile, chkClearDatabase.Checked, chkResApplications.Checked, chkResElements.Checked, chkResResources.Checked, chkResUsers.Checked, chkResTemplates.Checked);

            // restoreDone is set on success here and on failure in the catch, so the timer stops
            // polling either way.
            Session["restoreDone"] = Boolean.TrueString;
        }
        #region Catches
        catch (Exception ex)
        {
            LogText(String.Format(Resources.Errors.ErrorNumDescription, "408", ex.Message), true);
            Session["restoreDone"] = Boolean.TrueString;
        }
        #endregion
        finally
        {
            // The connection is closed even when the import throws.
            if (database != null)
                database.CloseConnection();
        }

        Thread worker = Session["worker"] as Thread;
        if (worker != null)
            worker.Abort();
    }

    /// <summary>
    /// Logs text into session log. Error defines section of log.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="error"></param>
    private void LogText(string text, bool error)
    {
        // The log list is shared between this worker and the timer's postbacks. Both lock on the
        // list itself before touching it.
        List<ListItem> progLog = Session["log"] as List<ListItem>;
        ListItem logItem = new ListItem(text);

        if (error)
            logItem.Attributes.Add("class", "error");

        lock (progLog)
            progLog.Add(logItem);
    }

    /// <summary>
    /// Updates current progress of import process. Also, checks to see if import process is finished.
    /// </summary>
    protected void tmrRestore_Tick(object sender, EventArgs e)
    {
        // Runs on every timer postback. It copies the current log into the list box and ends
        // polling once the worker reports that it is done.
        try
        {
            //Get current log and display in listbox
            List<ListItem> log = Session["log"] as List<ListItem>;
            lstProgress.Items.Clear();
            // A missing log shows as an empty list instead of failing.
            if (log == null)
                log = new List<ListItem>();
            else
                lock (log)
                    lstProgress.Items.AddRange(log.ToArray());

            //Stop timer if import is finished
            if (Boolean.Parse(Session["restoreDone"].ToString()))
            {
                (sender as System.Web.UI.Timer).Enabled = false;

                //Cleanup session data
                Session.Remove("restoreFile");
                // Once restoreDone is removed, the timer must already be off; a later tick would
                // find no value and fall into the catch.
                Session.Remove("restoreDone");

                imgProgress.Visible = false;
            }
        }
        catch //Error communicating with remote database
        {
            // Setting restoreDone here makes the next tick stop the timer.
            lstProgress.Items.Add(Resources.Errors.ErrorCommunicateServerAborting);

            //Cleanup session data
            Session.Remove("restoreFile");
            Session["restoreDone"] = Boolean.TrueString;
        }
    }
    #endregion
}
