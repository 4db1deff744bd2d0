/*
 * Wraps one ADO.NET connection to MySQL or SQL Server and keeps its database type and a table
 * prefix that is prepended to every table name the class puts into SQL. The connection comes
 * either from the "Default" connection string in web configuration or from values passed in.
 * Commands are handed out as the nested Command wrapper, which carries the database type so that
 * parameters and the nested DataAdapter can pick the matching provider classes. On top of that the
 * class checks configuration, tests for, creates and drops the schema tables, seeds sample rows,
 * builds escaped IN clauses and assembles connection strings. The configuration constructor leaves
 * the connection closed, so OpenConnection must run before commands execute, while CreateTables,
 * DropTables and AddDummyData open it themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web.Configuration;
using System.Text;
using System.IO;
using MySql.Data.MySqlClient;
using System.Configuration;

public class Database{
	/// <summary>
	/// Backends the class distinguishes. The description attributes give display names for MySQL
	/// and SQL Server, and SQLite has none.
	/// </summary>
	public enum DatabaseType{
        [EnumBinder.EnumDescriptionAttribute("MySQL")]
		MySQL,

        [EnumBinder.EnumDescriptionAttribute("MS SQL Server")]
		SQLServer,

		SQLite,
	}

	/// <summary>
	/// The one connection shared by every command this instance creates. It stays null when the
	/// configured provider name matches neither known value.
	/// </summary>
	DbConnection conn;
	/// <summary>
	/// Selects the SQL dialect in CheckConfig, NiceName, TablesExist, CreateTables, AddDummyData
	/// and GenerateInClause, and is passed on to each Command.
	/// </summary>
	DatabaseType type;
	/// <summary>
	/// Prepended as given to every table name in generated SQL, so a prefix of "rb_" yields tables
	/// such as rb_applications.
	/// </summary>
	string tablePrefix;

	/// <summary>
	/// Setting the type changes only which dialect later calls use; the existing connection object
	/// is not replaced.
	/// </summary>
	public DatabaseType InstanceType{
		get{ return type; }
		set{ type = value; }
	}

	/// <summary>
	/// False when no connection object exists, and also when it exists in any state other than
	/// Open, such as Closed or Connecting.
	/// </summary>
	public bool Connected{
		get{
			if(conn != null && conn.State == ConnectionState.Open)
				return true;
			return false;
		}
	}

	/// <summary>
	/// Describes the target from app settings rather than from the live connection string: dbpath
	/// for SQLite, otherwise dbhost and dbport, each followed by the enum name in parentheses. For
	/// example, host "localhost", port "3306" and MySQL give "localhost:3306 (MySQL)".
	/// String.Format uses the enum name, so SQL Server shows as "SQLServer" rather than its
	/// description text.
	/// </summary>
	public string NiceName{
		get{
			if(Connected)
				if(type == DatabaseType.SQLite)
					return String.Format("{0} ({1})", WebConfigurationManager.AppSettings["dbpath"], type);
				else
					return String.Format("{0}:{1} ({2})", WebConfigurationManager.AppSettings["dbhost"],
						WebConfigurationManager.AppSettings["dbport"],
						type);
			else
				return Resources.UIStrings.NoDatabaseConnection;
		}
	}

	public string TablePrefix{
		get{ return tablePrefix; }
	}

	/// <summary>
	/// Initialize the connection from the configuration file. The connection will not be open
	/// </summary>
	public Database(){
		// Looks up the entry named "Default". If no such entry exists, cs is null and reading
		// ProviderName below throws.
		ConnectionStringSettings cs = WebConfigurationManager.ConnectionStrings["Default"];

		// Null when the tableprefix app setting is absent; concatenating a null prefix into SQL
		// adds nothing, so table names are then unprefixed.
		tablePrefix = WebConfigurationManager.AppSettings["tableprefix"];

		//initializes type and conn
		switch(cs.ProviderName){
			// Provider names are matched exactly. Any other value leaves conn null and type at its
			// default value MySQL, the first enum member.
			case "MySql.Data.MySqlClient":
				type = DatabaseType.MySQL;
				conn = new MySqlConnection(cs.ConnectionString);
				break;
			
			case "System.Data.SqlClient":
				type = DatabaseType.SQLServer;
				conn = new SqlConnection(cs.ConnectionString);
				break;
		}
	}

	/// <summary>
	/// Create a connection instance of the given type with the passed connection string and table prefix
	/// </summary>
	/// <param name="type">The type of connection</param>
	/// <param name="connectionString">The connection string to open the connection with</param>
	/// <param name="tablePrefix">The database table prefix</param>
	public Database(DatabaseType type, string connectionString, string tablePrefix){
		// Unlike the parameterless constructor, this one opens the connection before returning, so
		// connection failures surface here.
		this.type = type;
		this.tablePrefix = tablePrefix;

		//create the connection
		switch(type){
			case DatabaseType.MySQL:
				conn = new MySqlConnection(connectionString);
				break;

			case DatabaseType.SQLServer:
				conn = new SqlConnection(connectionString);
				break;
		}

		conn.Open();
	}

	/// <summary>
	/// Check the web.config for appropriate settings for a connection
	/// </summary>
	public void CheckConfig(){
		// Validates only the app settings that NiceName reads, not the connection string itself.
		// It returns normally when they look usable and throws otherwise.
		switch(type){
			case DatabaseType.SQLite:
				// SQLite needs a non-empty dbpath naming a file that already exists. A missing
				// setting is treated like an empty one and leads to FileNotFoundException.
				string dbpath = WebConfigurationManager.AppSettings["dbpath"] ?? String.Empty;
				if(dbpath.Length == 0 || !File.Exists(dbpath))
					throw new FileNotFoundException(String.Format(Resources.Errors.ErrorNumDescription, "460", Resources.Errors.SQLiteDbNotSpecifiedOrFound));
				break;
			default:
				// Each server setting is trimmed first, so a value of only spaces counts as
				// missing. User name and password are not checked here.
				string dbhost = (WebConfigurationManager.AppSettings["dbhost"] ?? String.Empty).Trim();
				string dbport = (WebConfigurationManager.AppSettings["dbport"] ?? String.Empty).Trim();
				string dbdatabase = (WebConfigurationManager.AppSettings["dbdatabase"] ?? String.Empty).Trim();
				// For example, dbhost "db" with dbport " " fails whatever dbdatabase holds,
				// because the trimmed port is empty.
				if(dbhost.Length == 0 || dbport.Length == 0 || dbdatabase.Length == 0)
					throw new ArgumentException(String.Format(Resources.Errors.ErrorNumDescription, "461", Resources.Errors.NoDbCredentials));
				break;
		}
	}

	/// <summary>
	/// Open the connection if it is not already open
	/// </summary>
	public void OpenConnection(){
		// Any state other than Open leads to an Open call, so calling this on an already open
		// connection does nothing.
		if(conn.State != ConnectionState.Open)
			conn.Open();
	}

	/// <summary>
	/// Create a connection on the specified database instance type. Also open the connection
	/// </summary>
	/// <param name="type">The type of connection to open</param>
	/// <param name="connectionString">The connection string for the database</param>
	public void OpenConnection(DatabaseType type, string connectionString){
		// Replaces both the type and the connection object while keeping the current table prefix,
		// and opens the new connection immediately.
		this.type = type;
		switch(type){
			case DatabaseType.MySQL:
				conn = new MySqlConnection(connectionString);
				break;

			case DatabaseType.SQLServer:
				conn = new SqlConnection(connectionString);
				break;
		}

		conn.Open();
	}

	/// <summary>
	/// Closes the connection but keeps the object, so OpenConnection() can reopen it later with the
	/// same connection string.
	/// </summary>
	public void CloseConnection(){
		conn.Close();
	}

    /// <summary>
    /// Reports whether the schema appears to be installed, using a different test per backend. This
    /// method does not open the connection, so it must already be open.
    /// </summary>
    public bool TablesExist()
    {
        bool exists = false;
        using (Command cmd = CreateCommand())
        {
            DataRow[] schema = null;
            switch (type)
            {
                //check for MySql
                case DatabaseType.MySQL:
                
                    //check to see if any table with the prefix exists
                    cmd.CommandText = "SHOW TABLES LIKE '" + TablePrefix + "%'";
                    // Any table whose name starts with the prefix makes HasRows true, so MySQL
                    // counts as installed even if only some of the tables exist.
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        exists = reader.HasRows;
                        reader.Close();
                    }
                    break;
                //MSSQl
                case DatabaseType.SQLServer:
                    // SQL Server checks only for the applications table in the dbo schema, with
                    // 'U' restricting OBJECT_ID to user tables. The query returns the text 'true'
                    // or 'false', which Convert.ToBoolean turns into the bool.
                    cmd.CommandText = "IF OBJECT_ID('dbo." + TablePrefix + "applications', 'U') IS NOT NULL SELECT 'true' ELSE SELECT 'false'";
                    exists = Convert.ToBoolean(cmd.ExecuteScalar());
                    break;
                case DatabaseType.SQLite:
                    // SQLite reads the connection's table metadata and filters it in memory with a
                    // DataTable.Select expression, where LIKE with a trailing % matches names that
                    // begin with the prefix.
                    schema = conn.GetSchema("Tables").Select("Table_Name LIKE '" + TablePrefix + "%'");
                    exists = schema != null && schema.Length > 0;
                    break;
            }
        }
        return exists;
    }


	/// <summary>
	/// Create a command that uses this connection. You must dispose the command when you're done with it
	/// </summary>
	/// <returns>The created command</returns>
	public Command CreateCommand()
    {
		// Wrapping the provider command together with the current type lets AddParameterWithValue
		// and DataAdapter cast to the matching MySQL or SQL Server classes. The caller owns the
		// returned Command, and disposing it disposes the inner command.
		return new Command(type, conn.CreateCommand());
	}

    /// <summary>
	/// Create a command that uses this connection. You must dispose the command when you're done with it. Associates it with a transaction
	/// </summary>
	/// <returns>The created command</returns>
	public Command CreateCommand(DbTransaction trans)
    {
		// Attaches the given transaction so the command executes inside it. The transaction is
		// expected to come from BeginTransaction on this same connection.
		return new Command(type, conn.CreateCommand(), trans);
	}

    public DbTransaction BeginTransaction()
    {
        // Requires an open connection. The caller commits or rolls back the returned transaction
        // and passes it to CreateCommand(DbTransaction) for each command that must take part.
        return conn.BeginTransaction();
    }

    /// <summary>
    /// Creates the selected tables with one ExecuteNonQuery per statement, in this order:
    /// applications and bundles, elements, resources, resource comments, users, templates. A
    /// failing statement throws and leaves the tables created before it in place. The applications
    /// flag creates both the applications and the bundles table. Only MySQL and SQL Server have
    /// cases, so for other types nothing is executed.
    /// </summary>
    public void CreateTables(bool applications, bool elements, bool resources, bool resourceComments, bool users, bool templates)
    {
        // Checked first because OpenConnection and CreateCommand would otherwise dereference a
        // null connection.
        if (conn == null)
            throw new InvalidOperationException(Resources.UIStrings.ConnectionNotInitialized);

        if (conn.State != ConnectionState.Open)
            OpenConnection();

        using (Command cmd = CreateCommand())
        {
            // One builder is reused for every statement. After its text is copied into CommandText
            // it is emptied with Remove, so each statement starts from a clean buffer.
            StringBuilder commandString = new StringBuilder();

            switch (type)
            {
                // MySQL statements use CREATE TABLE IF NOT EXISTS, so rerunning with a flag for an
                // existing table leaves that table and its rows unchanged.
                case DatabaseType.MySQL:

                    if (applications)
                    {

                        //application table
                        commandString.Append(@"CREATE TABLE IF NOT EXISTS `" + TablePrefix + @"applications` (
                                          `id` varchar(10) NOT NULL default '',
                                          `displayname` varchar(255) NOT NULL,
                                          `name` varchar(255) NOT NULL,
                                          `defaultlanguage` varchar(7) NOT NULL,
                                          `languages` text NOT NULL,
                                          PRIMARY KEY  (`id`)
                                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8;");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();

                        //bundle table
                        commandString.Append(@"CREATE TABLE IF NOT EXISTS `" + TablePrefix + @"bundles` (
                                          `id` varchar(10) NOT NULL,
                                          `name` varchar(255) NOT NULL,
                                          `application` varchar(10) NOT NULL,
                                          PRIMARY KEY  (`id`),
                                          UNIQUE KEY `unique_bundle` (`name`,`application`)
                                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8;");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }


                    //element table
                    if (elements)
                    {
                        // The unique key on application, element name and bundle means an element
                        // name can repeat only across different bundles or applications.
                        commandString.Append(@"CREATE TABLE IF NOT EXISTS `" + TablePrefix + @"elements` (
                                          `id` int(11) NOT NULL auto_increment,
                                          `applicationid` varchar(10) NOT NULL,
                                          `bundle` varchar(10) NOT NULL,
                                          `elementname` varchar(255) NOT NULL,
                                          `resourceid` int(10) default NULL,
                                          `comment` text,
                                          PRIMARY KEY  (`id`),
                                          UNIQUE KEY `uniqueelement` (`applicationid`,`elementname`,`bundle`)
                                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    //resource tables
                    if (resources)
                    {
                        // The primary key on resourceid and language allows one row per language
                        // for each resource id, and elements refer to these rows through their own
                        // resourceid column.
                        commandString.Append(@"CREATE TABLE IF NOT EXISTS `" + TablePrefix + @"resources` (
                                          `resourceid` int(10) NOT NULL default '0',
                                          `language` varchar(10) NOT NULL,
                                          `datatype` varchar(255),
                                          `mimetype` varchar(255),
                                          `translation` text NOT NULL,
                                          `translatorcomment` text,
                                          PRIMARY KEY  (`resourceid`,`language`)
                                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8;");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    if (resourceComments)
                    {
                        // Holds one optional comment per resource id, separate from
                        // translatorcomment, which the resources table stores per language.
                        commandString.Append(@"CREATE TABLE IF NOT EXISTS `" + TablePrefix + @"resourcecomments` (
                                          `resourceid` int(10) NOT NULL,
                                          `comment` text,
                                          PRIMARY KEY  (`resourceid`)
                                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8;");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    //user tables
                    if (users)
                    {
                        // The unique username key makes a second insert with the same name fail,
                        // and permissions defaults to 0 when not supplied.
                        commandString.Append(@"CREATE TABLE IF NOT EXISTS `" + TablePrefix + @"users` (
                                          `id` int(255) NOT NULL auto_increment,
                                          `username` varchar(255) NOT NULL,
                                          `password` varchar(255) NOT NULL,
                                          `email` text,
                                          `permissions` int(11) NOT NULL default '0',
                                          `allowedprojects` text,
                                          PRIMARY KEY  (`id`),
                                          UNIQUE KEY `unique_username` (`username`)
                                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8;");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    if (templates)
                    {
                        // The table starts its auto-increment counter at 10, so the first inserted
                        // template gets id 10.
                        commandString.Append(@"CREATE TABLE IF NOT EXISTS `" + TablePrefix + @"templates` (
                                              `id` int(5) NOT NULL auto_increment,
                                              `name` varchar(255) NOT NULL,
                                              `filename` varchar(255) NOT NULL,
                                              `filestart` text NOT NULL,
                                              `line` varchar(255) NOT NULL,
                                              `fileend` text NOT NULL,
                                              PRIMARY KEY  (`id`),
                                              UNIQUE KEY `unique_name` (`name`)
                                            ) ENGINE=InnoDB AUTO_INCREMENT=10 DEFAULT CHARSET=utf8;");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();

                        // INSERT IGNORE skips a row whose name already exists under the
                        // unique_name key, so the two default templates are not duplicated on a
                        // rerun. Placeholders such as {=Bundle} are stored as literal text, and in
                        // this verbatim C# string each doubled quote becomes one double quote in
                        // the SQL.
                        commandString.Append("INSERT IGNORE INTO `" + TablePrefix + @"templates` (`name`, `filename`, `filestart`, `line`, `fileend`) VALUES ")
                            .Append(@"('PHP Definitions', '{=LanguageCode}_{=Bundle}.php', '<?php', 'define(""{=Element}"",""{=Translation}"");', '?>'),
                                     		   ('PHP Array', '{=Bundle}_{=LanguageCode}.php', '<?php\r\n${=Bundle} = array(', '""{=Element}"" => ""{=Translation}"",', '); ?>');");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                        
                    }
                    break;
                // The SQL Server statements have no existence check, so running them against
                // tables that already exist throws from ExecuteNonQuery and stops the remaining
                // steps.
                case DatabaseType.SQLServer:
                    if (applications)
                    {
                        //application table
                        commandString.Append(@"CREATE TABLE [dbo].[" + TablePrefix + @"applications](
	                                        [id] [varchar](10) NOT NULL,
	                                        [displayname] [nvarchar](max) NOT NULL,
	                                        [name] [nvarchar](max) NOT NULL,
	                                        [defaultlanguage] [varchar](7) NOT NULL,
	                                        [languages] [varchar](max) NOT NULL
                                        CONSTRAINT [PK_" + TablePrefix + @"applications] PRIMARY KEY CLUSTERED ([id] ASC))");

                        // Constraint names carry the prefix as well, because SQL Server requires
                        // constraint names to be unique within a schema, and this lets differently
                        // prefixed table sets share one database.
                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();

                        //bundle
                        commandString.Append(@"CREATE TABLE [dbo].[" + TablePrefix + @"bundles] (
                                            [id] [varchar](10) NOT NULL,
	                                        [name] [nvarchar](200) NOT NULL,
                                            [application] [varchar](10) NOT NULL,
                                        CONSTRAINT [PK_" + TablePrefix + @"bundle] PRIMARY KEY CLUSTERED ([id] ASC),
                                        CONSTRAINT [unique_" + TablePrefix + @"bundle] UNIQUE NONCLUSTERED ([name] ASC,[application] ASC))");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    //elements
                    if (elements)
                    {
                        // Same element table as for MySQL, with IDENTITY(1,1) in place of
                        // auto_increment. The unique constraint lists bundle before element name,
                        // which still forbids the same name twice in one bundle of one
                        // application.
                        commandString.Append(@"CREATE TABLE [dbo].[" + TablePrefix + @"elements](
	                                        [id] [int] IDENTITY(1,1) NOT NULL,
	                                        [applicationid] [varchar](10) NOT NULL,
	                                        [bundle] [varchar](10) NOT NULL,
	                                        [elementname] [nvarchar](255) NOT NULL,
	                                        [resourceid] [int] NULL,
	                                        [comment] [nvarchar](max) NULL,
                                        CONSTRAINT [PK_" + TablePrefix + @"element] PRIMARY KEY CLUSTERED ([id] ASC),
                                        CONSTRAINT [ix_" + TablePrefix + @"uniqueelement] UNIQUE NONCLUSTERED ([applicationid] ASC,[bundle] ASC,[elementname] ASC))");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    //resources
                    if (resources)
                    {
                        // Translation uses nvarchar(max), so it holds Unicode text of any length,
                        // and the composite key again allows one row per resource and language.
                        commandString.Append(@"CREATE TABLE [dbo].[" + TablePrefix + @"resources](
	                                        [resourceid] [int] NOT NULL,
	                                        [language] [varchar](10) NOT NULL,
                                            [datatype] [nvarchar](255),
                                            [mimetype] [nvarchar](255),
	                                        [translation] [nvarchar](max) NOT NULL,
                                            [translatorcomment] nvarchar(max) NULL,
                                        CONSTRAINT [PK_" + TablePrefix + @"resources] PRIMARY KEY CLUSTERED ([resourceid] ASC, [language] ASC))");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    if(resourceComments){
                        commandString.Append(@"CREATE TABLE [dbo].[" + TablePrefix + @"resourcecomments](
	                                        [resourceid] [int] NOT NULL,
	                                        [comment] [nvarchar](max) NULL,
                                        CONSTRAINT [PK_" + TablePrefix + @"resourcecomments] PRIMARY KEY CLUSTERED ([resourceid] ASC))");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    //users
                    if (users)
                    {
                        // Permissions is NOT NULL with no default here, so every insert into this
                        // table must supply a value.
                        commandString.Append(@"CREATE TABLE [dbo].[" + TablePrefix + @"users](
	                                        [id] [int] IDENTITY(1,1) NOT NULL,
	                                        [username] [nvarchar](100) NOT NULL,
	                                        [password] [nvarchar](100) NOT NULL,
	                                        [email] [nvarchar](100) NULL,
	                                        [permissions] [int] NOT NULL,
	                                        [allowedprojects] [nvarchar](max) NULL,
                                        CONSTRAINT [PK_" + TablePrefix + @"users] PRIMARY KEY CLUSTERED ([id] ASC),
                                        CONSTRAINT [ix_" + TablePrefix + @"uniqueusername] UNIQUE NONCLUSTERED ([username] ASC))");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }

                    if (templates)
                    {
                        // IDENTITY(10,1) starts template ids at 10 and steps by 1, matching
                        // AUTO_INCREMENT=10 in the MySQL version.
                        commandString.Append(@"CREATE TABLE [dbo].[" + TablePrefix + @"templates] (
                                              [id] [int] IDENTITY(10,1) NOT NULL,
                                              [name] [nvarchar](100) NOT NULL,
                                              [filename] [nvarchar](max) NOT NULL,
                                              [filestart] [nvarchar](max) NOT NULL,
                                              [line] [nvarchar](max) NOT NULL,
                                              [fileend] [nvarchar](max) NOT NULL,
                                        CONSTRAINT [PK_" + TablePrefix + @"templates] PRIMARY KEY CLUSTERED ([id] ASC),
                                        CONSTRAINT [ix_" + TablePrefix + @"templatename] UNIQUE NONCLUSTERED ([name] ASC))");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();

                        // Both default templates go in as one batch of two INSERT statements. No
                        // duplicate check is needed because the table was just created above. The
                        // PHP Array start text has a space where the MySQL version has the \r\n
                        // escape.
                        commandString.Append(@"INSERT INTO [dbo].[" + TablePrefix + @"templates] ([name], [filename], [filestart], [line], [fileend]) VALUES ")
                            .Append("('PHP Definitions', '{=LanguageCode}_{=Bundle}.php', '<?php', 'define(\"{=Element}\",\"{=Translation}\");', '?>');")
                            .Append(@"INSERT INTO [dbo].[" + TablePrefix + @"templates] ([name], [filename], [filestart], [line], [fileend]) VALUES ")
                            .Append("('PHP Array', '{=Bundle}_{=LanguageCode}.php', '<?php ${=Bundle} = array(', '\"{=Element}\" => \"{=Translation}\",', '); ?>');");

                        cmd.CommandText = commandString.ToString();
                        commandString.Remove(0, commandString.Length);
                        cmd.ExecuteNonQuery();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Drops the selected tables with plain, unquoted DROP TABLE statements shared by both
    /// backends, each run separately. A table that does not exist makes ExecuteNonQuery throw, and
    /// the tables later in the sequence are then left in place. As in CreateTables, the
    /// applications flag covers the bundles table too.
    /// </summary>
    public void DropTables(bool applications, bool elements, bool resources, bool resourceComments, bool users, bool templates)
    {
        if (conn == null)
            throw new InvalidOperationException(Resources.UIStrings.ConnectionNotInitialized);

        if (conn.State != ConnectionState.Open)
            OpenConnection();

        using (Command cmd = CreateCommand())
        {
            if (applications)
            {
                //application table
                cmd.CommandText = "DROP TABLE " + tablePrefix + "applications;";
                cmd.ExecuteNonQuery();

                //bundle
                cmd.CommandText = "DROP TABLE " + tablePrefix + "bundles;";
                cmd.ExecuteNonQuery();
            }

            //elements
            if (elements)
            {
                cmd.CommandText = "DROP TABLE " + tablePrefix + "elements";
                cmd.ExecuteNonQuery();
            }

            //resources
            if (resources)
            {
                cmd.CommandText = "DROP TABLE " + tablePrefix + "resources";
                cmd.ExecuteNonQuery();
            }

            //resourcecomments
            if (resourceComments)
            {
                cmd.CommandText = "DROP TABLE " + tablePrefix + "resourcecomments";
                cmd.ExecuteNonQuery();
            }

            //templates
            if (templates)
            {
                cmd.CommandText = "DROP TABLE " + tablePrefix + "templates";
                cmd.ExecuteNonQuery();
            }

            //users
            if (users)
            {
                cmd.CommandText = "DROP TABLE " + tablePrefix + "users";
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Seeds one sample application with two bundles, six elements and five en-US resource rows. On
    /// both backends the statements can be run again without duplicating data. Only MySQL and SQL
    /// Server have cases.
    /// </summary>
    public void AddDummyData()
    {
        if (conn == null)
            throw new InvalidOperationException(Resources.UIStrings.ConnectionNotInitialized);

        if (conn.State != ConnectionState.Open)
            OpenConnection();

        using (Command cmd = CreateCommand())
        {
            StringBuilder sb = new StringBuilder();

            // InstanceType returns the same value as the type field, so this picks the dialect
            // exactly as the other methods do.
            switch (InstanceType)
            {
                case DatabaseType.MySQL:
                    //sample data from the example in the demo
                    cmd.CommandText = String.Format("INSERT IGNORE INTO `{0}applications` (id, displayname, name, defaultlanguage, languages) VALUES ('HJ1556', 'Sample App', 'sampleapp', 'en-US', 'en-US,de-DE,zh-TW');", TablePrefix);
                    cmd.ExecuteNonQuery();

                    //Bundles
                    cmd.CommandText = String.Format("INSERT IGNORE INTO `{0}bundles` (id, name, application) VALUES ('L49181', 'bundle1', 'HJ1556'), ('L49270', 'bundle2', 'HJ1556');", TablePrefix);
                    cmd.ExecuteNonQuery();

                    //Bundle 1 elements
                    sb.Append(String.Format("INSERT IGNORE INTO `{0}elements` (applicationid, bundle, elementname, resourceid) VALUES ", TablePrefix))
                        .Append("('HJ1556','L49181','TranslateMe',20000),('HJ1556','L49181','WinTitle',20002),('HJ1556','L49181','ImAnElement',20004),")
                        .Append("('HJ1556','L49270','AboutResourceBlender',20001),('HJ1556','L49270','CloseButtonText',20003),('HJ1556','L49270','HTMLEncodedLink',20005);");
                    // Elements with resourceid 20000 to 20004 each get a matching en-US resource
                    // row in the insert that follows.
                    cmd.CommandText = sb.ToString();
                    sb.Remove(0, sb.Length);

                    cmd.ExecuteNonQuery();
                    
                    //Resources
                    sb.Append(String.Format("INSERT IGNORE INTO `{0}resources` (resourceid, language, translation,translatorcomment) VALUES ", TablePrefix))
                            .Append(@"(20000,'en-US','Translate Me!',''),
	                                    (20001,'en-US','ResourceBlender allows you to translate literal strings then export them to different formats.',''),
	                                    (20002,'en-US','Translation Example','An example translation'),
	                                    (20003,'en-US','Close',''),
	                                    (20004,'en-US','Im a resource','');");
                    cmd.CommandText = sb.ToString();
                    sb.Remove(0, sb.Length);
                    cmd.ExecuteNonQuery();
                    break;
                case DatabaseType.SQLServer:
                    // SQL Server builds its own SqlCommand directly from the connection cast to
                    // SqlConnection. One batch, guarded by IF NOT EXISTS on application id HJ1556,
                    // inserts everything only when that application is absent, so a rerun inserts
                    // nothing.
                    using (SqlCommand insertCmd = ((SqlConnection)conn).CreateCommand())
                    {
                        insertCmd.CommandText = String.Format(@"IF NOT EXISTS (SELECT * FROM {0}applications WHERE id = 'HJ1556')
                                                BEGIN
                                                INSERT INTO {0}applications (id, displayname, name, defaultlanguage, languages) VALUES ('HJ1556', 'Sample App', 'sampleapp', 'en-US', 'en-US,de-DE,zh-TW')
                                                INSERT INTO {0}bundles (id, name, application) VALUES ('L49181', 'bundle1', 'HJ1556');
                                                INSERT INTO {0}bundles (id, name, application) VALUES ('L49271', 'bundle2', 'HJ1556');

                                                INSERT INTO {0}elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556','L49181','TranslateMe',20000);
                                                INSERT INTO {0}elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556','L49271','AboutResourceBlender',20001);
                                                INSERT INTO {0}elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556','L49181','WinTitle',20002);
                                                INSERT INTO {0}elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556','L49271','CloseButtonText',20003);
                                                INSERT INTO {0}elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556','L49181','ImAnElement',20004);
                                                INSERT INTO {0}elements (applicationid, bundle, elementname, resourceid) VALUES ('HJ1556','L49271','HTMLEncodedLink',20005);

                                                INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES(20000,'en-US','Translate Me!','');
                                                INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES(20001,'en-US','ResourceBlender allows you to translate literal strings then export them to different formats.','');
                                                INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES(20002,'en-US','Translation Example','An example translation');
                                                INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES(20003,'en-US','Close','');
                                                INSERT INTO {0}resources (resourceid, language, translation, translatorcomment) VALUES(20004,'en-US','Im a resource','')
                                                END", TablePrefix);
                        insertCmd.ExecuteNonQuery();
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Builds an IN condition by embedding each value as a quoted SQL literal rather than as a
    /// parameter. An empty collection yields an empty string, so the caller can append the result
    /// unconditionally. useAnd prefixes " AND " for appending after an existing condition;
    /// otherwise the prefix is a single space.
    /// </summary>
    public string GenerateInClause(string fieldName, ICollection<string> values, bool useAnd){
        if(values.Count == 0)
            return String.Empty;

        List<string> escapedValues = new List<string>(values.Count);
        foreach(string value in values){
            string escaped = value;
            // Null values skip escaping and are passed on to Utils.Implode as null.
            if(escaped != null){
                // MySQL treats backslash as an escape character inside string literals, so
                // backslashes are doubled first, and every backend then doubles single quotes. For
                // example, on MySQL a\b'c becomes a\\b''c.
                if(type == DatabaseType.MySQL)
                    escaped = escaped.Replace("\\", "\\\\");
                escaped = escaped.Replace("'", "''");
            }
            escapedValues.Add(escaped);
        }

        StringBuilder sb = new StringBuilder(useAnd ? " AND " : " ");
        // The separator "', '" closes one quoted value and opens the next, while the leading "('"
        // and trailing "')" quote the first and last values.
        sb.Append(fieldName).Append(" IN('").Append(Utils.Implode(escapedValues, "', '", false)).Append("')");
        return sb.ToString();
    }

	/// <summary>
	/// Builds a provider connection string from parts with DbConnectionStringBuilder, which quotes
	/// values that need it. MySQL gets Server, Port and charset=utf8, while SQL Server takes the
	/// port inside Data Source as "host,port": host db and port 1433 give Data Source=db,1433. Any
	/// other type, SQLite included, returns an empty string.
	/// </summary>
	public static string GetConnectionString(DatabaseType type, string host, int port, string user, string pass, string database){
		switch(type){
			case DatabaseType.MySQL:
				return new DbConnectionStringBuilder() { { "Server", host }, { "Port", port }, { "Database", database }, { "User", user },
					{ "Password", pass }, { "charset", "utf8" } }.ConnectionString;
			case DatabaseType.SQLServer:
				return new DbConnectionStringBuilder() { { "Data Source", host + "," + port }, { "Initial Catalog", database }, { "User Id", user },
					{ "Password", pass } }.ConnectionString;
			default:
				return String.Empty;
		}
	}

	/// <summary>
	/// Puts the path into the string as given, without quoting, after Data Source=.
	/// </summary>
	public static string GetSQLiteConnectionString(string dbPath){
		return String.Format("Data Source={0}", dbPath);
	}


	/// <summary>
	/// Our own implementation of a data adapter. Typecasts the commandobject to help with the implementation
	/// </summary>
	public class DataAdapter{
		Command cmd;

		/// <summary>
		/// The provider-specific adapter chosen in the constructor; both Fill overloads forward
		/// directly to it.
		/// </summary>
		DbDataAdapter adapter;

		/// <summary>
		/// Create a new data adapter from a given command
		/// </summary>
		/// <param name="cmd">The command to use with this adapter. It should not be disposed of while using this adapter</param>
		public DataAdapter(Command cmd){
			this.cmd = cmd;

			// The inner command is cast with as to the provider class matching DBType, so a
			// Command built for MySQL must wrap a MySqlCommand and one for SQL Server a
			// SqlCommand. Other types get no adapter.
			switch(cmd.DBType){
				case DatabaseType.MySQL:
					adapter = new MySqlDataAdapter(cmd.InnerCommand as MySqlCommand);
					break;

				case DatabaseType.SQLServer:
					adapter = new SqlDataAdapter(cmd.InnerCommand as SqlCommand);
					break;
			}
		}

		/// <summary>
		/// Runs the command's query through the adapter and adds the result tables to the DataSet.
		/// DbDataAdapter opens a closed connection for the fill and closes it again afterwards.
		/// </summary>
		public void Fill(DataSet ds){
			adapter.Fill(ds);
		}

		/// <summary>
		/// Same as the DataSet overload, but loads the result into the given table.
		/// </summary>
		public void Fill(DataTable dt){
			adapter.Fill(dt);
		}
	}

	/// <summary>
	/// Command object for database use. Should be disposed when no longer used since it holds resources
	/// </summary>
	public class Command : IDisposable{
		/// <summary>
		/// The provider command that every member of this class forwards to; DBType tells
		/// AddParameterWithValue which concrete class to cast it to.
		/// </summary>
		public DbCommand InnerCommand{get;set;}

		public DatabaseType DBType{ get; set; }

		public DbParameterCollection Parameters{
			get{ return InnerCommand.Parameters; }
		}

		public string CommandText{
			get{ return InnerCommand.CommandText; }
			set{ InnerCommand.CommandText = value; }
		}

        /// <summary>
        /// Forwards to the inner command, so setting it here is the same as setting
        /// DbCommand.Transaction directly.
        /// </summary>
        public DbTransaction Transaction { 
            get { return InnerCommand.Transaction; }
            set { InnerCommand.Transaction = value; }
        }

		/// <summary>
		/// Create an instance from an already created DbCommand
		/// </summary>
		public Command(DatabaseType type, DbCommand cmd){
			DBType = type;
			InnerCommand = cmd;
		}

        /// <summary>
        /// Chains to the two-argument constructor and then attaches the transaction through the
        /// Transaction property.
        /// </summary>
        public Command(DatabaseType type, DbCommand cmd, DbTransaction trans) : this(type, cmd)
        {
            Transaction = trans;
        }

		/// <summary>
		/// DbParameterCollection has no AddWithValue, so the inner command is cast to MySqlCommand
		/// or SqlCommand according to DBType. For any other type no parameter is added and no error
		/// is raised.
		/// </summary>
		public void AddParameterWithValue(string name, object value){
			switch(DBType){
				case DatabaseType.MySQL: (InnerCommand as MySqlCommand).Parameters.AddWithValue(name, value); break;
				case DatabaseType.SQLServer: (InnerCommand as SqlCommand).Parameters.AddWithValue(name, value); break;
			}
		}
        
		/// <summary>
		/// The execute methods pass straight through to the inner command, which needs the shared
		/// connection to be open.
		/// </summary>
		public DbDataReader ExecuteReader(){ return InnerCommand.ExecuteReader(); }
        public DbDataReader ExecuteReader(CommandBehavior behaviour) { return InnerCommand.ExecuteReader(behaviour); }
        
		public object ExecuteScalar(){ return InnerCommand.ExecuteScalar(); }

		public int ExecuteNonQuery(){ return InnerCommand.ExecuteNonQuery(); }

		/// <summary>
		/// Disposes only the inner command. The shared connection is left as it is and belongs to
		/// the Database instance.
		/// </summary>
		public void Dispose(){
			InnerCommand.Dispose();
		}
	}
}
