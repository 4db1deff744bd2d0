/*
 * Checks the offline exports for the sample application. One is an .rbt XML file, plain or zipped,
 * limited to the chosen languages and bundles. Another is a SpreadsheetML workbook with a row per
 * element and a column per language. When no application is ticked, nothing is sent. TickSampleApp
 * gives every English resource a French copy, adds fr-FR to the application's languages and ticks
 * the application on the page; Xml parses a response body.
 */
using System.IO;
using System.Linq;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ResourceBlender.Tests
{
    [Collection("Site")]
    public class ResourcesOfflineTests
    {
        /// <summary>
        /// The sample application with French translations (as a variant copy makes them) among its languages,
        /// and Sample App ticked on the page.
        /// </summary>
        static Site TickSampleApp()
        {
            Site site = Site.Installed();
            // The French text is the English text with "fr " in front, so exported values can be
            // checked exactly, e.g. "Translation Example" becomes "fr Translation Example".
            Site.Execute(@"DELETE FROM rb_resources WHERE language = 'fr-FR';
                           INSERT INTO rb_resources (resourceid, language, translation) SELECT resourceid, 'fr-FR', CONCAT('fr ', translation) FROM rb_resources WHERE language = 'en-US';
                           UPDATE rb_applications SET languages = 'en-US,de-DE,zh-TW,fr-FR' WHERE id = 'HJ1556'");
            site.Get("/ResourcesOffline.aspx");
            // The first checkbox item is ticked with value HJ1556; after this, the language and
            // bundle lists are expected on the page.
            site.PostBackEvent("$chlApplication$0", "$chlApplication$0", "HJ1556");
            return site;
        }

        static XmlDocument Xml(byte[] content)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(new MemoryStream(content));
            return doc;
        }

        [Fact]
        public void ExportsChosenLanguagesAndBundlesAsRBT()
        {
            Site site = TickSampleApp();
            // After ticking, fr-FR and bundle L49270 are expected among the selected options.
            Assert.Contains("<option selected=\"selected\" value=\"fr-FR\">French (France)</option>", site.Html);
            Assert.Contains("<option selected=\"selected\" value=\"L49270\">bundle2</option>", site.Html);
            string form = site.Html;

            // Only en-US and fr-FR and only bundle L49181 are asked for, so de-DE and bundle2 must
            // be absent.
            site.PostBack("$btnExportRBT", "x", "$lstLanguages", "en-US\nfr-FR", "$lstBundles", "L49181");
            Assert.EndsWith(".rbt", site.Response.Content.Headers.ContentDisposition.FileName);
            XmlDocument rbt = Xml(site.Body);
            Assert.Equal(new[] { "bundle1" }, rbt.SelectNodes("//bundle").Cast<XmlElement>().Select(b => b.GetAttribute("name")));
            Assert.Equal(3, rbt.SelectNodes("//element").Count);
            XmlElement winTitle = (XmlElement)rbt.SelectSingleNode("//element[@name='WinTitle']");
            // An element carries its resource id as an attribute and one translation child per
            // language, with the comment as an attribute.
            Assert.Equal("20002", winTitle.GetAttribute("resourceid"));
            Assert.Equal("Translation Example", winTitle.SelectSingleNode("translation[@language='en-US']").InnerText);
            Assert.Equal("An example translation", ((XmlElement)winTitle.SelectSingleNode("translation[@language='en-US']")).GetAttribute("comment"));
            Assert.Equal("fr Translation Example", winTitle.SelectSingleNode("translation[@language='fr-FR']").InnerText);
            Assert.Null(rbt.SelectSingleNode("//translation[@language='de-DE']"));

            // The plain export ended in a file response, so the zipped export starts from a
            // freshly ticked page.
            site = TickSampleApp();
            site.PostBack("$btnExportRBT", "x", "$lstLanguages", "en-US\nfr-FR", "$lstBundles", "L49181", "$chkZip", "on");
            Assert.EndsWith(".zip", site.Response.Content.Headers.ContentDisposition.FileName);
            using (ZipInputStream zip = new ZipInputStream(new MemoryStream(site.Body)))
            {
                Assert.EndsWith(".rbt", zip.GetNextEntry().Name);
                MemoryStream unzipped = new MemoryStream();
                zip.CopyTo(unzipped);
                // The zip must hold exactly one .rbt entry, whose XML matches the plain export.
                Assert.Equal(rbt.OuterXml, Xml(unzipped.ToArray()).OuterXml);
                Assert.Null(zip.GetNextEntry());
            }
        }

        [Fact]
        public void ExportsExcelWorkbookWithARowPerElementAndAColumnPerLanguage()
        {
            Site site = TickSampleApp();
            // No bundle list is posted here, and every element of the application is expected as a
            // row.
            site.PostBack("$btnExportExcel", "x", "$lstLanguages", "en-US\nfr-FR");
            Assert.EndsWith(".xls", site.Response.Content.Headers.ContentDisposition.FileName);

            XmlDocument book = Xml(site.Body);
            XmlNamespaceManager ns = new XmlNamespaceManager(book.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement sheet = (XmlElement)book.SelectSingleNode("/ss:Workbook/ss:Worksheet", ns);
            Assert.Equal("Sample App", sheet.GetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet"));
            // Each row becomes the texts of its Data cells in order; cells without text are not
            // written, so a row can be shorter than the header.
            string[][] rows = sheet.SelectNodes("ss:Table/ss:Row", ns).Cast<XmlNode>()
                .Select(row => row.SelectNodes("ss:Cell/ss:Data", ns).Cast<XmlNode>().Select(cell => cell.InnerText).ToArray()).ToArray();
            Assert.Equal(new[] { "Bundle", "Element name", "Resource ID", "en-US", "fr-FR" }, rows[0]);
            // One header row plus the six sample elements.
            Assert.Equal(7, rows.Length);
            Assert.Contains(new[] { "bundle2", "CloseButtonText", "20003", "Close", "fr Close" }, rows);
            // Resource 20005 has no en-US or fr-FR text, so its row ends after the resource id.
            Assert.Contains(new[] { "bundle2", "HTMLEncodedLink", "20005" }, rows);
        }

        [Fact]
        public void NoApplicationTickedSendsNothing()
        {
            Site site = TickSampleApp();
            // Unticking the application with a null value must send no file and show the message.
            site.PostBack("$btnExportRBT", "x", "$chlApplication$0", null);
            Assert.Null(site.Response.Content.Headers.ContentDisposition);
            Assert.Contains("Select at least one application.", site.Html);
        }
    }
}
