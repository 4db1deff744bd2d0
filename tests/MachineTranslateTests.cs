/*
 * Checks machine translation of the sample application's resources through a local HTTP service
 * run from translate_server.py, whose answers carry the target language code in brackets before
 * the text. StartTranslation begins a run with an asynchronous postback. WaitForTranslation then
 * polls the update panel's timer until the progress image is gone, and German reads back the
 * stored rows in resource order. Tests cover leave and overwrite modes, runs above 64 resources,
 * two runs at once, an application deleted while its page was open, same-language refusal and a
 * non-200 answer. Rows a test adds are removed in finally blocks, so later tests start from the
 * sample data.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ResourceBlender.Tests
{
    [Collection("Site")]
    public class MachineTranslateTests
    {
        /// <summary>
        /// Translates Sample App's resources from English (United States) to German (Germany) as English to German,
        /// then lets the timer poll the progress until the translation is done.
        /// </summary>
        static string Translate(Site site, string ifExists, bool verbose)
        {
            StartTranslation(site, ifExists, verbose, "de-DE", "de");
            return WaitForTranslation(site);
        }

        static void StartTranslation(Site site, string ifExists, bool verbose, string language, string type)
        {
            site.Get("/MachineTranslate.aspx");
            // The verbose box is posted as "on" when wanted and as null otherwise.
            site.AsyncPostBack("$updRadApplication", "$btnStartTranslation", "$lstDestinationLanguage", language, "$lstDestinationType", type,
                "$radIfExists", ifExists, "$chkVerbose", verbose ? "on" : null);
        }

        static string WaitForTranslation(Site site)
        {
            // Up to 360 polls 500 ms apart, about three minutes; if the run is still going, the
            // page HTML becomes the failure message.
            for (int i = 0; i < 360 && site.Html.Contains("imgProgress"); i++)
            {
                Thread.Sleep(500);
                site.AsyncPostBack("$updRadApplication", "$tmrProgress");
            }
            Assert.True(!site.Html.Contains("imgProgress"), site.Html);
            return site.Html;
        }

        static DataTable German()
        {
            return Site.Query("SELECT resourceid, translation, translatorcomment FROM rb_resources WHERE language = 'de-DE' ORDER BY resourceid");
        }

        /// <summary>
        /// Runs the translation stand-in as the site's translation service, knowing only the given languages (all when null).
        /// </summary>
        static void StartTranslationService(string languages)
        {
            string pidFile = Path.Combine(Site.RunFolder, "translate.pid");
            try
            {
                // GetProcessById throws ArgumentException when no process has that id, and this is
                // ignored so a service that already stopped does not block the restart; the pause
                // lets the port free up.
                Process.GetProcessById(int.Parse(File.ReadAllText(pidFile).Trim())).Kill();
                Thread.Sleep(500);
            }
            catch (ArgumentException)
            {
            }
            // The port comes from RB_TRANSLATE_PORT, and --languages is added only when a list is
            // given.
            Process service = Process.Start("python3", Path.Combine(Site.RunFolder, "..", "..", "stubs", "translate_server.py") + " "
                + Environment.GetEnvironmentVariable("RB_TRANSLATE_PORT") + (languages == null ? "" : " --languages " + languages));
            // The id is kept in the pid file so the next call can stop this process.
            File.WriteAllText(pidFile, service.Id.ToString());
            Thread.Sleep(1000);
        }

        [Fact]
        public void TranslatesResourcesThroughTheServiceAndStoresThem()
        {
            Site site = Site.Installed();
            Site.Execute("DELETE FROM rb_resources WHERE language = 'de-DE'");
            // A second element pointing at resource 20000 must not make that resource count twice,
            // so five resources are still expected.
            Site.Execute("INSERT INTO rb_elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556', 'L49270', 'TranslateMeToo', 20000)");

            string progress = Translate(site, "leave", false);
            // The extra element is removed before any assert, so a failing assert does not leave
            // it behind.
            Site.Execute("DELETE FROM rb_elements WHERE elementname = 'TranslateMeToo'");
            Assert.Contains("Found 5 resources to translate", progress);
            Assert.Contains("Translated 5 resources from English (United States) (as English) to German (Germany) (as German).", progress);
            DataTable german = German();
            Assert.Equal(5, german.Rows.Count);
            Assert.Equal("[de] Translate Me!", german.Rows[0]["translation"]);
            Assert.All(german.Rows.Cast<DataRow>(), row => Assert.Equal("Automatically translated using Google", row["translatorcomment"]));

            // With every German row present, a second leave run must find nothing.
            Assert.Contains("No resources were found to translate.", Translate(site, "leave", false));

            Site.Execute("UPDATE rb_resources SET translation = 'Schliessen' WHERE language = 'de-DE' AND resourceid = 20003");
            // Verbose overwrite lists each source => translation pair and rewrites the hand-set
            // row.
            progress = Translate(site, "overwrite", true);
            Assert.Contains("Wrote the translation of resource #20003", progress);
            Assert.Contains("Close => [de] Close", progress);
            Assert.Equal("[de] Close", German().Rows[3]["translation"]);
        }

        [Fact]
        public void MoreThanSixtyFourResourcesAreAllTranslated()
        {
            Site site = Site.Installed();
            Site.Execute("DELETE FROM rb_resources WHERE language = 'de-DE'");
            // Sixty extra resources (40000 to 40059) plus the sample's five make 65, one past 64,
            // and all of them must be translated.
            for (int i = 40000; i < 40060; i++)
            {
                Site.Execute(string.Format("INSERT INTO rb_elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556', 'L49181', 'Many{0}', {0}); "
                    + "INSERT INTO rb_resources (resourceid, language, translation) VALUES ({0}, 'en-US', 'Text {0}')", i));
            }
            try
            {
                string progress = Translate(site, "leave", false);
                Assert.Contains("Translated 65 resources", progress);
                Assert.Equal(65, German().Rows.Count);
            }
            finally
            {
                Site.Execute("DELETE FROM rb_elements WHERE resourceid >= 40000; DELETE FROM rb_resources WHERE resourceid >= 40000");
            }
        }

        [Fact]
        public void TwoTranslationsAtOnceEachKeepTheirLanguage()
        {
            Site german = Site.Installed(), chinese = new Site();
            Site.Execute("DELETE FROM rb_resources WHERE language IN ('de-DE', 'zh-TW')");
            // Both runs are started before either is awaited, so they overlap; each result must
            // carry only its own language prefix.
            StartTranslation(german, "leave", false, "de-DE", "de");
            StartTranslation(chinese, "leave", false, "zh-TW", "zh-TW");
            try
            {
                Assert.Contains("Translated 5 resources", WaitForTranslation(german));
                Assert.Contains("Translated 5 resources", WaitForTranslation(chinese));
                Assert.All(German().Rows.Cast<DataRow>(), row => Assert.StartsWith("[de] ", (string)row["translation"]));
                Assert.Equal(5, Site.Query("SELECT * FROM rb_resources WHERE language = 'zh-TW' AND translation LIKE '[zh-TW] %'").Rows.Count);
            }
            finally
            {
                Site.Execute("DELETE FROM rb_resources WHERE language = 'zh-TW'");
            }
        }

        [Fact]
        public void ApplicationThatIsGoneCanBeChosen()
        {
            Site site = Site.Installed();
            // The application exists only while the page renders; it is deleted before the
            // postback that selects the second radio entry and clears the first.
            Site.Execute("INSERT INTO rb_applications (id, displayname, name, defaultlanguage, languages) VALUES ('ZZ0001', 'Zz App', 'zzapp', 'en-US', 'en-US')");
            site.Get("/MachineTranslate.aspx");
            Site.Execute("DELETE FROM rb_applications WHERE id = 'ZZ0001'");
            site.AsyncPostBack("$updRadApplication", "$radApplication$1", "$radApplication$0", null);
            // Choosing it must still answer 200 and show the progress list.
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Response.StatusCode);
            Assert.Contains("lstProgress", site.Html);
        }

        [Fact]
        public void SameLanguageOnBothSidesIsRefused()
        {
            Site site = Site.Installed();
            Site.Execute("DELETE FROM rb_resources WHERE language = 'de-DE'");
            site.Get("/MachineTranslate.aspx");
            site.AsyncPostBack("$updRadApplication", "$btnStartTranslation", "$lstDestinationLanguage", "en-US", "$lstDestinationType", "de");
            Assert.Contains("The source and destination languages must differ.", site.Html);
            Assert.DoesNotContain("imgProgress", site.Html);
            // The pause gives any background run time to write before the German rows are counted.
            Thread.Sleep(1000);
            Assert.Equal(0, German().Rows.Count);
        }

        [Fact]
        public void AnswerOtherThan200IsReportedAndNotStored()
        {
            Site site = Site.Installed();
            Site.Execute("DELETE FROM rb_resources WHERE language = 'de-DE'");
            // The service, restarted with English as its only language, rejects the English to
            // German pair with status 400.
            StartTranslationService("en");
            try
            {
                string progress = Translate(site, "leave", false);
                Assert.Contains("<li class=\"error\">Could not translate resource #20000: status 400, invalid translation language pair</li>", progress);
                Assert.Contains("Translated 0 resources", progress);
                Assert.Equal(0, German().Rows.Count);
            }
            finally
            {
                // The service is restarted with all languages for the tests that follow.
                StartTranslationService(null);
            }
        }
    }
}
