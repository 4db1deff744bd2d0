using System.Collections;
using System.Web.Configuration;

/// <summary>
/// Settings and tables shared by the pages.
/// </summary>
public static class Constants
{
    /// <summary>
    /// The type of database that the install saved (the dbtype setting).
    /// </summary>
    public static Database.DatabaseType DatabaseInstanceType
    {
        // Throws when the dbtype setting is missing or not an integer. The integer is cast to the
        // enum without a range check.
        get { return (Database.DatabaseType)int.Parse(WebConfigurationManager.AppSettings["dbtype"]); }
    }

    /// <summary>
    /// Google's language codes with their English names.
    /// </summary>
    public static Hashtable GoogleSupportedLanguages
    {
        // The same table that GoogleTranslator uses, not a copy of it.
        get { return GoogleTranslator.GoogleSupportedLanguages; }
    }
}
