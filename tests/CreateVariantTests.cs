/*
 * Checks the page that copies one language's translations into another. The first copy goes into
 * an empty French set. A second copy in "leave" mode skips rows that already exist, and an
 * "overwrite" copy replaces them. When both languages are the same, the copy is refused.
 */
using System.Data;
using Xunit;

namespace ResourceBlender.Tests
{
    [Collection("Site")]
    public class CreateVariantTests
    {
        static string Copy(Site site, string from, string to, string ifExists)
        {
            site.Get("/CreateVariant.aspx");
            // The copy button, both language lists and the if-exists radio are posted together as
            // name/value pairs.
            return site.PostBack("$btnCopyTranslations", "x", "$lstBaseLanguage", from, "$lstDestinationLanguage", to, "$radIfExists", ifExists);
        }

        static string FrenchTranslation(int resourceID)
        {
            return (string)Site.Query("SELECT translation FROM rb_resources WHERE language = 'fr-FR' AND resourceid = " + resourceID).Rows[0][0];
        }

        [Fact]
        public void CopiesTranslationsLeavingOrOverwritingExistingOnes()
        {
            Site site = Site.Installed();
            // French is emptied first, so the first copy finds nothing to leave and copies all
            // five English rows.
            Site.Execute("DELETE FROM rb_resources WHERE language = 'fr-FR'");
            site.Get("/CreateVariant.aspx");
            Assert.Contains("<option value=\"en-US\">English (United States)</option>", site.Html);
            Assert.Contains("<option value=\"fr-FR\">French (France)</option>", site.Html);

            Copy(site, "en-US", "fr-FR", "leave");
            Assert.Contains("Copied the translation of resource #20003", site.Html);
            Assert.Contains("Copied 5 translations from English (United States) to French (France).", site.Html);
            // The left join lists every English resource whose French row is missing or holds
            // different text; none may remain.
            Assert.Equal(0, Site.Query(@"SELECT * FROM rb_resources AS e LEFT JOIN rb_resources AS f ON f.resourceid = e.resourceid AND f.language = 'fr-FR'
                                         WHERE e.language = 'en-US' AND (f.translation IS NULL OR f.translation <> e.translation)").Rows.Count);

            Site.Execute("UPDATE rb_resources SET translation = 'Fermer' WHERE language = 'fr-FR' AND resourceid = 20003");
            // Every French row now exists, so "leave" copies none and the hand-set text survives.
            Copy(site, "en-US", "fr-FR", "leave");
            Assert.Contains("Resource #20003 already has a translation, skipping", site.Html);
            Assert.Contains("Copied 0 translations", site.Html);
            Assert.Equal("Fermer", FrenchTranslation(20003));

            // Overwrite writes all five again, putting 20003 back to its English text.
            Copy(site, "en-US", "fr-FR", "overwrite");
            Assert.Contains("Copied 5 translations", site.Html);
            Assert.Equal("Close", FrenchTranslation(20003));
        }

        [Fact]
        public void SameLanguageOnBothSidesIsRefused()
        {
            Site site = Site.Installed();
            int before = Site.Query("SELECT * FROM rb_resources").Rows.Count;

            Copy(site, "en-US", "en-US", "overwrite");
            Assert.Contains("The source and destination languages must differ.", site.Html);
            Assert.DoesNotContain("Copied", site.Html);
            // Counting every row shows the refusal wrote nothing.
            Assert.Equal(before, Site.Query("SELECT * FROM rb_resources").Rows.Count);
        }
    }
}
