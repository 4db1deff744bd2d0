/*
 * Drives the running site over HTTP as a browser would for ASP.NET Web Forms pages, and reaches
 * its MySQL database directly. Each instance keeps one client that holds cookies, and every
 * request goes through Send, which stores the reply in Html, Path, Response and Body. Later calls
 * read the form, its field names and its action from that stored Html, so a page must be fetched
 * before posting back to it. PostBackEvent and AsyncPostBack build on PostBack, adding the fields
 * that __doPostBack and the AJAX script manager would send. The static members reset the database
 * and run the install wizard so tests can start from an installed site.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using MySql.Data.MySqlClient;
using Xunit;

namespace ResourceBlender.Tests
{
    /// <summary>
    /// The site started by site.sh (its address, database and served folder come from the environment),
    /// with a browser-like client that keeps cookies and posts forms back with their current values.
    /// </summary>
    public class Site
    {
        /// <summary>
        /// Only the address has a default; the site and run folders stay null when their variables
        /// are unset.
        /// </summary>
        public static readonly string Url = Environment.GetEnvironmentVariable("RB_URL") ?? "http://127.0.0.1:8080";
        public static readonly string Folder = Environment.GetEnvironmentVariable("RB_SITE");
        public static readonly string RunFolder = Environment.GetEnvironmentVariable("RB_RUN");
        public const string Prefix = "rb_";

        /// <summary>
        /// The cookie container carries session and login cookies between the requests of one Site,
        /// so each new Site starts with a fresh session.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler() { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(3) };

        /// <summary>
        /// Set by each Send: the decoded body, the path and query of the final request URI, the
        /// reply itself and its raw bytes. AsyncPostBack then replaces Html with the page as the
        /// delta updates it.
        /// </summary>
        public string Html { get; private set; }
        public string Path { get; private set; }
        public HttpResponseMessage Response { get; private set; }
        public byte[] Body { get; private set; }

        public static string ConnectionString
        {
            get
            {
                // The host is fixed to the local machine. The port, database, user and password
                // come from the same variables that Install posts.
                return string.Format("Server=127.0.0.1;Port={0};Database={1};User={2};Password={3};charset=utf8",
                    Environment.GetEnvironmentVariable("RB_DB_PORT"), Environment.GetEnvironmentVariable("RB_DB_NAME"),
                    Environment.GetEnvironmentVariable("RB_DB_USER"), Environment.GetEnvironmentVariable("RB_DB_PASSWORD"));
            }
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Url + path));
        }

        /// <summary>
        /// Posts the current page's form back, with its fields as the page holds them, changed by the given values
        /// (a null value leaves a field out; a control's name may be given by its end, as "$txtHost").
        /// </summary>
        public string PostBack(params string[] nameValues)
        {
            // Starts from what the current page would post, so the name/value pairs only need to
            // give the changes.
            Dictionary<string, List<string>> fields = Fields(Html);
            Dictionary<string, string> files = new Dictionary<string, string>();
            // Arguments come in name, value pairs. Later pairs overwrite earlier ones. A value
            // prefixed "file:" names a local file to upload, and a value with line breaks posts
            // one value per line, as for a multi-select.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                string name = FullName(nameValues[i]);
                if (nameValues[i + 1] == null)
                {
                    fields.Remove(name);
                }
                else if (nameValues[i + 1].StartsWith("file:"))
                {
                    files[name] = nameValues[i + 1].Substring(5);
                }
                else
                {
                    fields[name] = new List<string>(nameValues[i + 1].Split('\n'));
                }
            }

            // The form's action is resolved against the current page's path, so a relative action
            // posts within the same folder.
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Url + Path), FormAction()));
            // Flattened to one pair per value so that repeated names keep all their values.
            List<KeyValuePair<string, string>> pairs = fields.SelectMany(f => f.Value.Select(v => new KeyValuePair<string, string>(f.Key, v))).ToList();
            // Uses plain form encoding unless a file is to be sent. In that case it uses
            // multipart, with every field as a string part.
            if (files.Count == 0)
            {
                request.Content = new FormUrlEncodedContent(pairs);
            }
            else
            {
                MultipartFormDataContent content = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> pair in pairs)
                {
                    content.Add(new StringContent(pair.Value), pair.Key);
                }
                foreach (KeyValuePair<string, string> file in files)
                {
                    content.Add(new ByteArrayContent(File.ReadAllBytes(file.Value)), file.Key, System.IO.Path.GetFileName(file.Value));
                }
                request.Content = content;
            }
            return Send(request);
        }

        /// <summary>
        /// Posts back as the given control's __doPostBack (a control that posts back on change, a timer).
        /// </summary>
        public string PostBackEvent(string control, params string[] nameValues)
        {
            // ASP.NET reads the event target to raise the control's event. The argument stays
            // blank unless a caller pair replaces it, as the tests do with "Sort$number".
            List<string> values = new List<string>() { "__EVENTTARGET", FullName(control), "__EVENTARGUMENT", "" };
            values.AddRange(nameValues);
            return PostBack(values.ToArray());
        }

        /// <summary>
        /// Posts back as ASP.NET AJAX does for a control inside an UpdatePanel (a button given with its value, else a timer),
        /// then updates the page as the browser would: the panel's contents, the hidden fields and the startup scripts.
        /// </summary>
        public string AsyncPostBack(string panel, string control, params string[] nameValues)
        {
            // The script manager's name comes from the page's PageRequestManager initialisation.
            // It is posted as a field whose value is "panel|control", which tells the server which
            // panel and control the async request is for.
            string scriptManager = Regex.Match(Html, "PageRequestManager._initialize\\('([^']*)'").Groups[1].Value;
            // The panel is found as a quoted id preceded by t or f in the page's script, matched
            // by its end.
            string panelName = Regex.Match(Html, "'[tf]([^']*" + Regex.Escape(panel) + ")'").Groups[1].Value;
            // A control found by a name attribute is treated as a button. Otherwise it is looked
            // up by its uniqueID in the page's script, as a timer is.
            Match named = Regex.Match(Html, "(name=|\"uniqueID\":)\"([^\"]*" + Regex.Escape(control) + ")\"");
            string controlName = named.Groups[2].Value;
            bool button = named.Groups[1].Value == "name=";
            // A button posts its own name with a value and leaves __EVENTTARGET empty; any other
            // control becomes the event target.
            List<string> values = new List<string>() { scriptManager, panelName + "|" + controlName, "__ASYNCPOST", "true", "__EVENTTARGET", button ? "" : controlName, "__EVENTARGUMENT", "" };
            if (button)
            {
                values.AddRange(new[] { controlName, "x" });
            }
            values.AddRange(nameValues);
            // The page is kept because PostBack replaces Html with the delta reply.
            string page = Html;
            // The header asks the server for a delta reply instead of a full page. It is removed
            // in finally so later requests get full pages even when Send's assertion throws.
            client.DefaultRequestHeaders.Add("X-MicrosoftAjax", "Delta=true");
            try
            {
                PostBack(values.ToArray());
            }
            finally
            {
                client.DefaultRequestHeaders.Remove("X-MicrosoftAjax");
            }

            string delta = Html;
            // The delta is a run of length|type|id|content| records. For "3|updatePanel|p1|abc|"
            // the header parts are "3", "updatePanel" and "p1". Content starts after three
            // separators at 1+11+2+3 = 17 and runs 3 characters. The next record starts at
            // 1+11+2+4+3 = 21.
            for (int i = 0; i < delta.Length; )
            {
                // The split limit of 4 stops pipes inside the content from being split. The
                // content itself is taken by its stated length.
                string[] head = delta.Substring(i).Split(new[] { '|' }, 4);
                string content = delta.Substring(i + head[0].Length + head[1].Length + head[2].Length + 3, int.Parse(head[0]));
                i += head[0].Length + head[1].Length + head[2].Length + 4 + content.Length;
                if (head[1] == "updatePanel")
                {
                    // Replaces the inner HTML of the panel's div. The scan starts after the
                    // opening tag at depth 1, counts nested div tags, and stops one past the '<'
                    // of the matching </div>, so end - 1 keeps that closing tag.
                    int start = page.IndexOf(">", page.IndexOf("<div id=\"" + head[2] + "\"")) + 1;
                    int end = start;
                    for (int depth = 1; depth > 0; end++)
                    {
                        depth += page.Substring(end).StartsWith("<div") ? 1 : page.Substring(end).StartsWith("</div>") ? -1 : 0;
                    }
                    page = page.Substring(0, start) + content + page.Substring(end - 1);
                }
                else if (head[1] == "scriptStartupBlock")
                {
                    // Startup scripts are appended to the page text, not run.
                    page += content;
                }
                else if (head[1] == "hiddenField")
                {
                    // Hidden field values are written back HTML-encoded into the value attribute
                    // of the element with that id, so the next PostBack reads them through Fields.
                    page = Regex.Replace(page, "(id=\"" + head[2] + "\" value=\")[^\"]*", m => m.Groups[1].Value + WebUtility.HtmlEncode(content));
                }
            }
            // Html becomes the merged page, so later postbacks read its updated fields. The raw
            // delta is returned for assertions.
            Html = page;
            return delta;
        }

        /// <summary>
        /// The full name of the form field whose name ends with the given text.
        /// </summary>
        public string FullName(string end)
        {
            // Names without a leading "$" are taken as full and returned as given, such as names
            // built from an earlier FullName result.
            if (!end.StartsWith("$"))
            {
                return end;
            }
            // The first field on the page whose name ends with the text is used. The test fails if
            // there is none.
            MatchCollection names = Regex.Matches(Html, "name=\"([^\"]*" + Regex.Escape(end) + ")\"");
            Assert.True(names.Count > 0, "no field " + end + " on " + Path);
            return WebUtility.HtmlDecode(names[0].Groups[1].Value);
        }

        string FormAction()
        {
            // Yields an empty string when no form action is found, which resolves to the current
            // page.
            return WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        }

        string Send(HttpRequestMessage request)
        {
            // Blocks on each async call. Response, Body, Html and Path are all set before the
            // status assertion, so a caller that catches the failure can still inspect the error
            // reply.
            Response = client.SendAsync(request).Result;
            Body = Response.Content.ReadAsByteArrayAsync().Result;
            Html = System.Text.Encoding.UTF8.GetString(Body);
            // Taken from the response's request message, so after a followed redirect it holds the
            // redirected address.
            Path = Response.RequestMessage.RequestUri.PathAndQuery;
            Assert.True(Response.StatusCode == HttpStatusCode.OK, Path + ": " + Response.StatusCode + "\n" + Html);
            return Html;
        }

        /// <summary>
        /// The values that a browser would post for a page's form.
        /// </summary>
        public static Dictionary<string, List<string>> Fields(string html)
        {
            Dictionary<string, List<string>> fields = new Dictionary<string, List<string>>();
            // Inputs default to text. Those a browser would not submit are skipped: unnamed ones,
            // buttons, image and file inputs, and unchecked checkboxes and radios. A checked one
            // with no value posts "on".
            foreach (Match input in Regex.Matches(html, "<input([^>]*)>"))
            {
                string type = Attribute(input.Value, "type") ?? "text";
                string name = Attribute(input.Value, "name");
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file"
                    || ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked=\"checked\"")))
                {
                    continue;
                }
                // Repeated names collect every value in page order.
                if (!fields.ContainsKey(name))
                {
                    fields[name] = new List<string>();
                }
                fields[name].Add(Attribute(input.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : ""));
            }
            foreach (Match select in Regex.Matches(html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only options written exactly as option selected="selected" value=... count as
                // selected. With none, a single-select posts its first valued option, while a
                // multiple one posts nothing.
                List<string> selected = Regex.Matches(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"")
                    .Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
                Match first = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                if (selected.Count == 0 && !select.Groups[1].Value.Contains("multiple") && first.Success)
                {
                    selected.Add(WebUtility.HtmlDecode(first.Groups[1].Value));
                }
                fields[Attribute(select.Groups[1].Value, "name")] = selected;
            }
            foreach (Match textarea in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                // A textarea posts its decoded content.
                fields[WebUtility.HtmlDecode(textarea.Groups[1].Value)] = new List<string>() { WebUtility.HtmlDecode(textarea.Groups[2].Value) };
            }
            return fields;
        }

        static string Attribute(string tag, string name)
        {
            // The leading whitespace keeps a name from matching the end of a longer attribute, so
            // "name" does not match inside "data-name". Only double-quoted values are found.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>
        /// Runs a query on the site's database and returns its rows.
        /// </summary>
        public static DataTable Query(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                DataTable table = new DataTable();
                // The adapter opens and closes the connection itself, so no Open call is needed
                // here, unlike in Execute.
                new MySqlDataAdapter(sql, conn).Fill(table);
                return table;
            }
        }

        public static void Execute(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Puts the site back to before its install: no tables, the served Web.config as the start command wrote it.
        /// </summary>
        public static void Uninstall()
        {
            // Drops every table in the database, whatever its prefix.
            foreach (DataRow table in Query("SHOW TABLES").Rows)
            {
                Execute("DROP TABLE " + table[0]);
            }
            // Overwrites the served Web.config with the saved fresh copy so the site no longer
            // sees an install.
            File.Copy(System.IO.Path.Combine(RunFolder, "Web.config.fresh"), System.IO.Path.Combine(Folder, "Web.config"), true);
            WaitForInstallPage();
        }

        static void WaitForInstallPage()
        {
            // Polls the install page once a second for up to 60 tries and returns as soon as the
            // wizard's first button shows. After 60 tries it returns without failing.
            for (int i = 0; i < 60; i++)
            {
                Thread.Sleep(1000);
                if (new Site().Get("/Admin/install.aspx").Contains("StartNextButton"))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Runs the install wizard: the database step with MariaDB's settings, then the administrator step.
        /// </summary>
        public void Install(string admin, string password)
        {
            Get("/Admin/install.aspx");
            // Fills the database step and presses its Next button. The table prefix "rb_" is what
            // Installed and the tests' queries expect.
            PostBack("$StartNextButton", "Next", "$txtHost", "127.0.0.1", "$txtPort", Environment.GetEnvironmentVariable("RB_DB_PORT"),
                "$txtUser", Environment.GetEnvironmentVariable("RB_DB_USER"), "$txtPassword", Environment.GetEnvironmentVariable("RB_DB_PASSWORD"),
                "$txtDatabaseName", Environment.GetEnvironmentVariable("RB_DB_NAME"), "$txtTablePrefix", Prefix);
            PostBack("$FinishButton", "Finish", "$txtAdminUsername", admin, "$txtAdminPassword", password);
        }

        /// <summary>
        /// A client of the installed site: installs it first where it is not yet.
        /// </summary>
        public static Site Installed()
        {
            Site site = new Site();
            // Reinstalls when the wizard is still offered, the applications table is missing, or
            // the table has no rows. The table check comes first, so the SELECT only runs on a
            // table that exists.
            if (site.Get("/Admin/install.aspx").Contains("StartNextButton") || Query("SHOW TABLES LIKE 'rb_applications'").Rows.Count == 0
                || Query("SELECT id FROM rb_applications").Rows.Count == 0)
            {
                Uninstall();
                site.Install("admin", "secret");
                Thread.Sleep(2000);
                site.Get("/Default.aspx");
            }
            return site;
        }
    }
}
