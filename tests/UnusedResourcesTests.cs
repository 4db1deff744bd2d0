/*
 * Tests the unused-resources page: listing, sorting, paging and deleting resources that no element
 * uses, singly or as a selection, with confirmation and cancel. Each test reseeds resources
 * numbered from 30000 through OpenWithUnusedResources. It then drives the page with Site
 * postbacks, checking both the rendered grid and the database rows.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ResourceBlender.Tests
{
    /// <summary>
    /// Kept in the shared "Site" collection so it never runs alongside the other tests that change
    /// the same database.
    /// </summary>
    [Collection("Site")]
    public class UnusedResourcesTests
    {
        /// <summary>
        /// The installed site with twelve resources that no element uses (one also in French), and the page open.
        /// </summary>
        static Site OpenWithUnusedResources()
        {
            Site site = Site.Installed();
            // Clearing ids from 30000 up first lets a rerun start from the same rows. The French
            // row gives 30003 a second translation.
            Site.Execute("DELETE FROM rb_resources WHERE resourceid >= 30000; INSERT INTO rb_resources (resourceid, language, translation) VALUES (30003, 'fr-FR', 'trois')");
            for (int i = 1; i <= 12; i++)
            {
                // Ids 30001 to 30012 in English, with two-digit text: i = 3 gives 30003 and
                // "unused 03".
                Site.Execute(string.Format("INSERT INTO rb_resources (resourceid, language, translation) VALUES ({0}, 'en-US', 'unused {1:00}')", 30000 + i, i));
            }
            site.Get("/UnusedResources.aspx");
            return site;
        }

        static string[] ListedIDs(Site site)
        {
            // Each grid row's first cell holds the id, so this lists the ids shown on the current
            // page in order.
            return Regex.Matches(site.Html, "<td>(\\d+)</td><td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void ListsAndDeletesResourcesThatNoElementUses()
        {
            Site site = OpenWithUnusedResources();
            Assert.Contains("12 unused resources in English (United States)", site.Html);
            // Twelve resources are counted but only 30001 to 30010 are listed, ten to a page.
            Assert.Equal(Enumerable.Range(30001, 10).Select(i => i.ToString()), ListedIDs(site));
            // The row for 30003 has its select box and delete button, and shows a count of 2 for
            // its English and French translations.
            Assert.Matches(new Regex("<td>30003</td><td>unused 03</td><td>[^<]*<input[^>]*chkSelect[^<]*<input[^>]*btnDelete[^<]*</td><td>2</td>"), site.Html);

            // Sorting by count moves 30003 off the first page, since it has 2 translations against
            // the others' 1. Page 2 then holds the last 2 of 12, with 30003 at the end.
            site.PostBackEvent("ctl00$Main$grdFindUnused", "__EVENTARGUMENT", "Sort$number");
            Assert.DoesNotContain("30003", ListedIDs(site));
            site.PostBackEvent("ctl00$Main$grdFindUnused", "__EVENTARGUMENT", "Page$2");
            Assert.Equal(2, ListedIDs(site).Length);
            Assert.Equal("30003", ListedIDs(site).Last());

            site.Get("/UnusedResources.aspx");
            // The first data row is ctl02, so ctl04 is the third row, 30003.
            string deleteButton = site.FullName("$grdFindUnused$ctl04$btnDelete");
            // An image button posts its click coordinates as name.x and name.y. Fields leaves
            // these out, so they are given here.
            site.PostBack(deleteButton + ".x", "1", deleteButton + ".y", "1");
            Assert.Contains("Delete resource #30003 (unused 03)?</p><p>This deletes its 2 translations", site.Html);
            site.PostBack("$btnOk", "x");
            Assert.Equal(0, Site.Query("SELECT * FROM rb_resources WHERE resourceid = 30003").Rows.Count);
            Assert.DoesNotContain("30003", ListedIDs(site));

            // ctl02 and ctl03 are 30001 and 30002. Twelve less one single delete and two selected
            // deletes leaves 9.
            site.PostBack("$grdFindUnused$ctl02$chkSelect", "on", "$grdFindUnused$ctl03$chkSelect", "on", "$btnDeleteSelected", "x");
            Assert.Contains("Delete the 2 selected resources?</p><p>This deletes 2 translations", site.Html);
            site.PostBack("$btnOk", "x");
            Assert.Contains("9 unused resources", site.Html);
            Assert.Equal(0, Site.Query("SELECT * FROM rb_resources WHERE resourceid IN (30001, 30002)").Rows.Count);
            // Resources below 30000 are left alone, five of them in English.
            Assert.Equal(5, Site.Query("SELECT * FROM rb_resources WHERE resourceid < 30000 AND language = 'en-US'").Rows.Count);
        }

        [Fact]
        public void DeletingNothingSelectedAsksNothingAndCancelKeepsTheList()
        {
            Site site = OpenWithUnusedResources();
            // Deleting with nothing selected gives a message and no OK button.
            site.PostBack("$btnDeleteSelected", "x");
            Assert.Contains("No resources were selected.", site.Html);
            Assert.DoesNotContain("btnOk", site.Html);

            site.PostBack("$btnCancelDelete", "x");
            Assert.Contains("12 unused resources in English (United States)", site.Html);
            // Cancelling deletes nothing: the 12 English rows and the French one remain.
            Assert.Equal(13, Site.Query("SELECT * FROM rb_resources WHERE resourceid >= 30000").Rows.Count);

            // A single delete prompt cancelled, then two selected rows deleted: the selected ones go, the cancelled one stays
            string deleteButton = site.FullName("$grdFindUnused$ctl04$btnDelete");
            site.PostBack(deleteButton + ".x", "1", deleteButton + ".y", "1");
            site.PostBack("$btnCancelDelete", "x");
            site.PostBack("$grdFindUnused$ctl02$chkSelect", "on", "$grdFindUnused$ctl03$chkSelect", "on", "$btnDeleteSelected", "x");
            site.PostBack("$btnOk", "x");
            Assert.Equal(0, Site.Query("SELECT * FROM rb_resources WHERE resourceid IN (30001, 30002)").Rows.Count);
            // Both translations of 30003 remain, so the cancelled prompt is not carried into the
            // later delete.
            Assert.Equal(2, Site.Query("SELECT * FROM rb_resources WHERE resourceid = 30003").Rows.Count);
        }
    }
}
