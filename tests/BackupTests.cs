/*
 * Exercises the backup page end to end: a backup download is captured, the database is altered,
 * and restores from the zip and from the bare XML inside it must bring back exactly what was
 * chosen. Snapshot renders every row of each listed table as text, so one string comparison checks
 * the whole database. SpoilData makes the same two changes before each restore. Restore drives the
 * upload-then-start sequence and polls the progress panel until it finishes. A second test covers
 * the messages for missing choices, a missing file and a wrong file type.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ResourceBlender.Tests
{
    /// <summary>
    /// Tests in the "Site" collection share one site and database, and xUnit runs them one at a
    /// time rather than in parallel.
    /// </summary>
    [Collection("Site")]
    public class BackupTests
    {
        static readonly string[] Tables = { "applications", "bundles", "elements", "resources", "resourcecomments", "templates", "users" };
        static readonly string[] RestoreOptions = { "$chkResApplications", "$chkResElements", "$chkResTemplates", "$chkResResources", "$chkResUsers" };

        static string Snapshot()
        {
            // ORDER BY 1, 2 sorts each table on its first two columns, so the text depends only on
            // the rows held and not on the order a restore inserted them in.
            return string.Join("\n", Tables.Select(table => table + ": " + string.Join("; ",
                Site.Query("SELECT * FROM rb_" + table + " ORDER BY 1, 2").Rows.Cast<DataRow>().Select(row => string.Join(", ", row.ItemArray)))));
        }

        static void SpoilData()
        {
            Site.Execute("DELETE FROM rb_elements WHERE elementname = 'WinTitle'; UPDATE rb_resources SET translation = 'changed' WHERE resourceid = 20000 AND language = 'en-US'");
        }

        /// <summary>
        /// Uploads a backup with the given restore options, starts the restore, then lets the timer poll until it is done.
        /// </summary>
        static string Restore(Site site, string file, params string[] options)
        {
            site.Get("/Admin/Backup.aspx");
            // The options come as name/value pairs ahead of the upload button and the file, and
            // the restore itself is begun by a separate asynchronous postback.
            site.PostBack(options.Concat(new[] { "$btnRestore", "Upload", "$uplBackupfile", "file:" + file }).ToArray());
            site.AsyncPostBack("$updRestore", "$btnStartRestore");
            // At most 60 polls 500 ms apart, about 30 seconds, while the progress image is shown;
            // the assertion after the loop fails a restore that is still running.
            for (int i = 0; i < 60 && site.Html.Contains("imgProgress"); i++)
            {
                Thread.Sleep(500);
                site.AsyncPostBack("$updRestore", "$tmrRestore");
            }
            Assert.DoesNotContain("imgProgress", site.Html);
            return site.Html;
        }

        [Fact]
        public void RestoreBringsBackWhatTheBackupHeld()
        {
            Site site = Site.Installed();
            string before = Snapshot();
            site.Get("/Admin/Backup.aspx");
            site.PostBack("$btnBackup", "Backup");
            Assert.EndsWith(".zip", site.Response.Content.Headers.ContentDisposition.FileName);
            // The temp file name gets ".zip" appended and the XML path swaps that extension, e.g.
            // tmp1.tmp.zip and tmp1.tmp.xml, so both files sit side by side.
            string zip = Path.GetTempFileName() + ".zip", xml = Path.ChangeExtension(zip, ".xml");
            File.WriteAllBytes(zip, site.Body);
            using (ZipInputStream zipped = new ZipInputStream(File.OpenRead(zip)))
            using (FileStream unzipped = File.Create(xml))
            {
                // The archive's first entry must be the XML document, which is copied out for the
                // second restore.
                Assert.EndsWith(".xml", zipped.GetNextEntry().Name);
                zipped.CopyTo(unzipped);
            }

            SpoilData();
            // Restoring the zip with the clear-database option must undo both changes, leaving
            // every table as the earlier snapshot showed it.
            string progress = Restore(site, zip, "$chkClearDatabase", "on");
            Assert.Contains("Restore complete.", progress);
            // The page HTML is the failure message, so a failing run shows which error was listed.
            Assert.True(!progress.Contains("class=\"error\""), progress);
            Assert.Equal(before, Snapshot());

            SpoilData();
            // Only resources stay ticked: the translation must come back, but the deleted element
            // is expected to stay gone.
            Restore(site, xml, "$chkResApplications", null, "$chkResElements", null, "$chkResTemplates", null, "$chkResUsers", null);
            Assert.Equal("Translate Me!", Site.Query("SELECT translation FROM rb_resources WHERE resourceid = 20000 AND language = 'en-US'").Rows[0][0]);
            Assert.Equal(0, Site.Query("SELECT * FROM rb_elements WHERE elementname = 'WinTitle'").Rows.Count);

            // A row that can't be written (its name is another element's) leaves the row with its id as it was
            object id = Site.Query("SELECT id FROM rb_elements WHERE elementname = 'TranslateMe'").Rows[0][0];
            // Hand-written backup holding one element row that reuses TranslateMe's id but takes
            // ImAnElement's name.
            File.WriteAllText(xml, "<resourceblender><elements><element><id>" + id + "</id><applicationid>HJ1556</applicationid><bundle>L49181</bundle>"
                + "<elementname>ImAnElement</elementname><resourceid>20000</resourceid></element></elements></resourceblender>");
            // Only elements stay ticked, so this row is the only thing the restore tries to write.
            progress = Restore(site, xml, "$chkResApplications", null, "$chkResTemplates", null, "$chkResResources", null, "$chkResUsers", null);
            Assert.Contains("class=\"error\"", progress);
            Assert.Equal("TranslateMe", Site.Query("SELECT elementname FROM rb_elements WHERE id = " + id).Rows[0][0]);
        }

        [Fact]
        public void MissingChoicesAndFilesAreReported()
        {
            Site site = Site.Installed();
            site.Get("/Admin/Backup.aspx");
            site.PostBack("$btnBackup", "Backup", "$chkBakApplications", null, "$chkBakElements", null, "$chkBakTemplates", null, "$chkBakResources", null, "$chkBakUsers", null);
            // With every kind unticked no file is sent back, only the message.
            Assert.Null(site.Response.Content.Headers.ContentDisposition);
            Assert.Contains("Select at least one kind of data to back up.", site.Html);

            site.Get("/Admin/Backup.aspx");
            site.PostBack("$btnRestore", "Upload");
            Assert.Contains("Choose a backup file to restore.", site.Html);

            string text = Path.GetTempFileName() + ".txt";
            File.WriteAllText(text, "not a backup");
            site.Get("/Admin/Backup.aspx");
            // Each restore option is paired with null, so every kind is unticked while a file is
            // still given, and the choice message is expected.
            site.PostBack(RestoreOptions.SelectMany(option => new[] { option, null }).Concat(new[] { "$btnRestore", "Upload", "$uplBackupfile", "file:" + text }).ToArray());
            Assert.Contains("Select at least one kind of data to restore.", site.Html);

            site.Get("/Admin/Backup.aspx");
            site.PostBack("$btnRestore", "Upload", "$uplBackupfile", "file:" + text);
            // With the options left as posted, the .txt upload is refused by its type and the
            // start button never appears.
            Assert.Contains("Error 406: Files of type .txt can", site.Html);
            Assert.DoesNotContain("btnStartRestore", site.Html);
        }
    }
}
