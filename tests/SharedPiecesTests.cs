/*
 * Checks shared UI pieces of the site: the concatenating expression builder, the FormattedList
 * control, the GridViewTemplate column and the application's recording of errors. Controls are
 * built in memory and rendered to a string by Render. The expression and error checks go through a
 * Site client against the running site. The error check writes a probe page into the served folder
 * and reads the cached last error back through it.
 */
using System;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galrador.UI;
using Xunit;

namespace ResourceBlender.Tests
{
    /// <summary>
    /// Being in the "Site" xUnit collection makes these tests run one at a time with the other
    /// Site-collection classes, since they all share one running site and database.
    /// </summary>
    [Collection("Site")]
    public class SharedPiecesTests
    {
        /// <summary>
        /// Renders a control with no page or request, returning the HTML it writes.
        /// </summary>
        static string Render(Control control)
        {
            StringWriter html = new StringWriter();
            control.RenderControl(new HtmlTextWriter(html));
            return html.ToString();
        }

        [Fact]
        public void ConcatExpressionJoinsResourceStringsAndLiterals()
        {
            // The dashboard heading joins a resource string and a literal. The direct call shows
            // quoted literals joined in order, with the comma inside the first quote kept as text.
            Assert.Contains("<h1>Dashboard - ResourceBlender.NET</h1>", new Site().Get("/Default.aspx"));
            Assert.Equal("Hello, world!", ExpressionBuilders.ConcatExpressionBuilder.Concat("'Hello, world', '!'"));
        }

        [Fact]
        public void FormattedListRendersMarkupAndKeepsDoubledEscapes()
        {
            FormattedList list = new FormattedList();
            // Markup in an item's text is written as is, not encoded.
            list.Items.Add("<strong>Restored</strong> \"bundles\"");
            // Doubled angle brackets stand for literal ones: "1 << 2 >> 0" is expected to come out
            // as "1 &lt; 2 &gt; 0". The item's class attribute moves onto its li.
            ListItem error = new ListItem("Error 408: 1 << 2 >> 0");
            error.Attributes.Add("class", "error");
            list.Items.Add(error);

            string html = Render(list);
            Assert.Contains("<li><strong>Restored</strong> \"bundles\"</li>", html);
            Assert.Contains("<li class=\"error\">Error 408: 1 &lt; 2 &gt; 0</li>", html);
        }

        [Fact]
        public void GridViewTemplateShowsTrimmedTranslationsAndEditorsAndMarksMissingDefaults()
        {
            DataTable table = new DataTable();
            table.Columns.Add("en-US");
            // This row is longer than the display limit, so it shows its first 25 characters, "A
            // translation longer than", then an ellipsis, with the full text as the title. The
            // null row below gets the missing-translation warning.
            table.Rows.Add("A translation longer than twenty-five characters");
            table.Rows.Add(DBNull.Value);
            GridView grid = new GridView() { AutoGenerateColumns = false, DataSource = table };
            grid.Columns.Add(new TemplateField() { ItemTemplate = new GridViewTemplate(ListItemType.Item, "en-US", "English", true, "en") });
            grid.DataBind();

            string view = Render(grid);
            Assert.Contains("title=\"A translation longer than twenty-five characters\">A translation longer than...</span>", view);
            Assert.Contains("class=\"warning\"", view);
            Assert.Contains("title=\"The default language has no translation\"", view);
            Assert.DoesNotContain("textarea", view);

            // Each cell's first control is a MultiView, and view 1 is the editor. Switching it and
            // rendering again without rebinding shows the edit markup.
            foreach (GridViewRow row in grid.Rows)
            {
                ((MultiView)row.Cells[0].Controls[0]).ActiveViewIndex = 1;
            }
            string edit = Render(grid);
            Assert.Contains("A translation longer than twenty-five characters</textarea>", edit);
            Assert.Contains("href=\"#en\"", edit);
            Assert.Contains(">Translate using Google</a>", edit);
            Assert.Contains(">Find similar translations</a>", edit);
            Assert.Contains("The default language needs a translation.", edit);
            Assert.Contains("Translator's comment", edit);
        }

        [Fact]
        public void ApplicationErrorRecordsTheFailedRequest()
        {
            // The probe page throws when a "fail" query value is present and otherwise prints the
            // cached "lasterr" entry. It can therefore both trigger the recorded error and show
            // it.
            File.WriteAllText(Path.Combine(Site.Folder, "LastErrorProbe.aspx"), "<%@ Page Language=\"C#\" %>\n"
                + "<% if (Request.QueryString[\"fail\"] != null) throw new InvalidOperationException(\"probe failure\"); %><%= Cache[\"lasterr\"] %>");
            Site site = new Site();
            site.Get("/LastErrorProbe.aspx");
            // Send fails its status assertion on the 500 reply. It stores Response before
            // asserting, so the status can still be checked after the exception is swallowed.
            try
            {
                site.Get("/LastErrorProbe.aspx?fail=yes");
            }
            catch (Exception)
            {
            }
            Assert.Equal(System.Net.HttpStatusCode.InternalServerError, site.Response.StatusCode);

            // Read back through the probe: the path, the full URL, the exception message and each
            // query value are recorded.
            string recorded = site.Get("/LastErrorProbe.aspx");
            Assert.Contains("<strong>Path:</strong> /LastErrorProbe.aspx<br />", recorded);
            Assert.Contains("<strong>URL:</strong> /LastErrorProbe.aspx?fail=yes<br />", recorded);
            Assert.Contains("<strong>Error Message:</strong> probe failure<br />", recorded);
            Assert.Contains("<strong>fail:</strong> yes<br />", recorded);

            // Markup in the request is recorded as text
            try
            {
                // Caught in case the request fails. The assertions then find its query value in
                // the cached entry with the markup encoded.
                site.Get("/LastErrorProbe.aspx?note=<b>bold</b>");
            }
            catch (Exception)
            {
            }
            recorded = site.Get("/LastErrorProbe.aspx");
            Assert.Contains("<strong>note:</strong> &lt;b&gt;bold&lt;/b&gt;<br />", recorded);
            Assert.DoesNotContain("<b>", recorded);
        }
    }
}
