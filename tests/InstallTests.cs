/*
 * Drives the install wizard against an emptied database and checks what it leaves behind: tables
 * under the configured prefix, the administrator account, settings in the served Web.config and
 * the sample data. A second test writes a preconfigured Web.config with the webpi flag and a
 * waiting user, then expects the first visit to finish the install by itself. ServedWebConfig and
 * Setting read the site's live configuration file, so each check sees what the site itself wrote.
 */
using System.Data;
using System.IO;
using System.Threading;
using System.Xml;
using MySql.Data.MySqlClient;
using Xunit;

namespace ResourceBlender.Tests
{
    [Collection("Site")]
    public class InstallTests
    {
        static XmlDocument ServedWebConfig()
        {
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(Site.Folder, "Web.config"));
            return config;
        }

        static string Setting(XmlDocument config, string key)
        {
            // A key that has no entry yields a null element here, and the GetAttribute call then
            // throws.
            return ((XmlElement)config.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']")).GetAttribute("value");
        }

        [Fact]
        public void WizardInstallsTablesAdministratorSettingsAndSampleData()
        {
            Site.Uninstall();
            Site site = new Site();
            site.Get("/Admin/install.aspx");

            // A field left empty: the message, and the wizard stays on the database step
            site.PostBack("$StartNextButton", "Next", "$txtHost", "127.0.0.1", "$txtUser", "someone", "$txtDatabaseName", "");
            Assert.Contains("Enter the database name.", site.Html);
            Assert.Contains("StartNextButton", site.Html);
            Assert.Equal(0, Site.Query("SHOW TABLES").Rows.Count);

            // The tables can't be created (a table prefix too long for their names): the message, and the wizard stays on the database step
            site.PostBack("$StartNextButton", "Next", "$txtHost", "127.0.0.1", "$txtPort", System.Environment.GetEnvironmentVariable("RB_DB_PORT"),
                "$txtUser", System.Environment.GetEnvironmentVariable("RB_DB_USER"), "$txtPassword", System.Environment.GetEnvironmentVariable("RB_DB_PASSWORD"),
                "$txtDatabaseName", System.Environment.GetEnvironmentVariable("RB_DB_NAME"), "$txtTablePrefix", new string('x', 60));
            Assert.Contains("Could not create the tables: ", site.Html);
            Assert.Contains("StartNextButton", site.Html);

            site.Install("admin", "secret");
            Assert.Contains("href=\"/Default.aspx\"", site.Html);
            // Each of the seven tables must exist under the site's prefix.
            foreach (string table in new[] { "applications", "bundles", "elements", "resources", "resourcecomments", "users", "templates" })
            {
                Assert.Equal(1, Site.Query("SHOW TABLES LIKE '" + Site.Prefix + table + "'").Rows.Count);
            }

            XmlDocument config = ServedWebConfig();
            XmlElement conn = (XmlElement)config.SelectSingleNode("/configuration/connectionStrings/add[@name='Default']");
            Assert.Equal("MySql.Data.MySqlClient", conn.GetAttribute("providerName"));
            Assert.Contains("Database=" + System.Environment.GetEnvironmentVariable("RB_DB_NAME"), conn.GetAttribute("connectionString"));
            Assert.Equal("127.0.0.1", Setting(config, "dbhost"));
            Assert.Equal(Site.Prefix, Setting(config, "tableprefix"));
            string salt = Setting(config, "salt");
            // The salt must differ from "0", and the stored admin password must equal SaltPassword
            // of the chosen password with that salt.
            Assert.NotEqual("0", salt);

            DataTable users = Site.Query("SELECT password, permissions FROM rb_users WHERE username = 'admin'");
            Assert.Equal(Utils.SaltPassword("secret", salt), users.Rows[0]["password"]);
            Assert.Equal((int)Permissions.Administrator, users.Rows[0]["permissions"]);
            Assert.Equal("Sample App", Site.Query("SELECT displayname FROM rb_applications").Rows[0][0]);
            Assert.Equal(2, Site.Query("SELECT * FROM rb_bundles WHERE application = 'HJ1556'").Rows.Count);
            Assert.Equal(6, Site.Query("SELECT * FROM rb_elements").Rows.Count);
            Assert.Equal(5, Site.Query("SELECT * FROM rb_resources WHERE language = 'en-US'").Rows.Count);

            // Once installed, asking for the wizard again must end on the home page.
            site.Get("/Admin/install.aspx");
            Assert.Equal("/Default.aspx", site.Path);

            // A value holding the separator stays one value
            Assert.Equal("pass;word", new MySqlConnectionStringBuilder(Database.GetConnectionString(Database.DatabaseType.MySQL, "127.0.0.1", 3306, "user", "pass;word", "db")).Password);
        }

        [Fact]
        public void PreconfiguredSiteIsFinishedOnFirstVisit()
        {
            Site.Uninstall();
            // The tables are created straight through the Database class, without the wizard.
            new Database(Database.DatabaseType.MySQL, Site.ConnectionString, Site.Prefix).CreateTables(true, true, true, true, true, true);
            // The user is stored with an unsalted password and permissions -1; the first visit is
            // expected to salt the password and make the user Administrator.
            Site.Execute("INSERT INTO rb_users (username, password, permissions) VALUES ('webpiadmin', 'plain', -1)");

            XmlDocument config = ServedWebConfig();
            ((XmlElement)config.SelectSingleNode("/configuration/appSettings/add[@key='webpi']")).SetAttribute("value", "true");
            ((XmlElement)config.SelectSingleNode("/configuration/appSettings/add[@key='tableprefix']")).SetAttribute("value", Site.Prefix);
            ((XmlElement)config.SelectSingleNode("/configuration/connectionStrings/add[@name='Default']")).SetAttribute("connectionString", Site.ConnectionString);
            config.Save(Path.Combine(Site.Folder, "Web.config"));

            // The pause and the polling give the site time to pick up the rewritten Web.config; up
            // to 60 visits one second apart are made while the wizard is still shown.
            Thread.Sleep(2000);
            Site site = new Site();
            for (int i = 0; i < 60 && site.Get("/Admin/install.aspx").Contains("StartNextButton"); i++)
            {
                Thread.Sleep(1000);
            }
            Assert.Contains("href=\"/Default.aspx\"", site.Html);

            config = ServedWebConfig();
            // After finishing, webpi must read false again, and the waiting user's password must
            // be salted with the written salt.
            Assert.Equal("false", Setting(config, "webpi"));
            DataTable users = Site.Query("SELECT password, permissions FROM rb_users WHERE username = 'webpiadmin'");
            Assert.Equal(Utils.SaltPassword("plain", Setting(config, "salt")), users.Rows[0]["password"]);
            Assert.Equal((int)Permissions.Administrator, users.Rows[0]["permissions"]);
        }
    }
}
