using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Asks for the database to use: its type, server, credentials, name and table prefix.
/// </summary>
public class DatabaseSelector : UserControl
{
    protected DropDownList lstDatabaseType;
    protected TextBox txtHost;
    protected TextBox txtPort;
    protected TextBox txtUser;
    protected TextBox txtPassword;
    protected TextBox txtDatabaseName;
    protected TextBox txtTablePrefix;
    protected Label lblInputError;

    public Database.DatabaseType Mode
    {
        get { return (Database.DatabaseType)int.Parse(lstDatabaseType.SelectedValue); }
    }

    public string Host
    {
        get { return txtHost.Text.Trim(); }
    }

    public int Port
    {
        get
        {
            int port;
            int.TryParse(txtPort.Text.Trim(), out port);
            return port;
        }
    }

    public string User
    {
        get { return txtUser.Text.Trim(); }
    }

    public string Password
    {
        get { return txtPassword.Text; }
        set { txtPassword.Text = value; }
    }

    public string DatabaseName
    {
        get { return txtDatabaseName.Text.Trim(); }
    }

    public string TablePrefix
    {
        get { return txtTablePrefix.Text.Trim(); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        lblInputError.Visible = false;
        if (!Page.IsPostBack)
        {
            EnumBinder.BindToEnum(lstDatabaseType, typeof(Database.DatabaseType));
        }
    }

    /// <summary>
    /// Gets the connection string for the entered database.
    /// </summary>
    public string GetConnectionString()
    {
        return Database.GetConnectionString(Mode, Host, Port, User, Password, DatabaseName);
    }

    /// <summary>
    /// Checks that a host, port, user and database name are entered, showing what is missing.
    /// </summary>
    /// <returns>true if the input is complete</returns>
    public bool ValidateInput()
    {
        List<string> errors = new List<string>();
        if (Host.Length == 0)
        {
            errors.Add(Resources.Errors.DatabaseHostnameRequired);
        }
        if (Port <= 0)
        {
            errors.Add(Resources.Errors.DatabasePortRequired);
        }
        if (User.Length == 0)
        {
            errors.Add(Resources.Errors.DatabaseUsernameRequired);
        }
        if (DatabaseName.Length == 0)
        {
            errors.Add(Resources.Errors.DatabaseNameRequired);
        }

        lblInputError.Text = string.Join("<br />", errors.ToArray());
        lblInputError.Visible = errors.Count > 0;
        return errors.Count == 0;
    }
}
