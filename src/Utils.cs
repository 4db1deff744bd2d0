using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

/// <summary>
/// Helpers shared by the pages and classes of the site.
/// </summary>
public static class Utils
{
    private const string IDCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

    /// <summary>
    /// Turns the text between {0} and {1} of a format string into a link.
    /// </summary>
    /// <param name="format">The text, with {0} where the link starts and {1} where it ends</param>
    /// <param name="url">The address to link to</param>
    public static string FormatLink(string format, string url)
    {
        // Only url is encoded, so a quote in it can't end the href; format goes in as it stands
        // and must already be HTML.
        return string.Format(format, "<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">", "</a>");
    }

    /// <summary>
    /// Generates a random ID of letters and digits.
    /// </summary>
    /// <param name="longID">true for a 20 character ID (salts), false for a 6 character one (application and bundle IDs)</param>
    public static string GenID(bool longID)
    {
        // 20 bytes for a long ID and 6 for a short one; each byte gives one character.
        byte[] bytes = new byte[longID ? 20 : 6];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(bytes);
        }
        StringBuilder sb = new StringBuilder(bytes.Length);
        foreach (byte b in bytes)
        {
            // The byte modulo 36 picks one of the characters; for example, byte 200 gives 200 % 36
            // = 20, which is 'U'.
            sb.Append(IDCharacters[b % IDCharacters.Length]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Hashes a password with a salt, as stored in the users table.
    /// </summary>
    public static string SaltPassword(string password, string salt)
    {
        using (SHA256 sha = SHA256.Create())
        {
            // The salt comes before the password and both are UTF-8. Changing either the order or
            // the encoding makes the stored passwords stop matching.
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password));
            // 32 bytes give 64 lowercase hex characters.
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
        }
    }

    /// <summary>
    /// Gets the site's Web.config with the given settings and "Default" connection string, HTML encoded, for a user to save by hand.
    /// </summary>
    /// <param name="replacements">The appSettings to set, by key</param>
    /// <param name="connectionString">The "Default" connection string</param>
    /// <param name="providerName">The provider of the connection string</param>
    public static string GetWebConfig(Dictionary<string, string> replacements, string connectionString, string providerName)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(HttpContext.Current.Server.MapPath("~/Web.config"));
        foreach (KeyValuePair<string, string> setting in replacements)
        {
            // A missing setting is added at the end of appSettings; that element, and
            // connectionStrings, must exist in Web.config or this throws.
            XmlElement add = doc.SelectSingleNode("/configuration/appSettings/add[@key='" + setting.Key + "']") as XmlElement;
            if (add == null)
            {
                add = doc.CreateElement("add");
                add.SetAttribute("key", setting.Key);
                doc.SelectSingleNode("/configuration/appSettings").AppendChild(add);
            }
            add.SetAttribute("value", setting.Value);
        }

        XmlNode connectionStrings = doc.SelectSingleNode("/configuration/connectionStrings");
        // This drops every connection string and attribute, so "Default" is the only one left.
        connectionStrings.RemoveAll();
        XmlElement conn = doc.CreateElement("add");
        conn.SetAttribute("name", "Default");
        conn.SetAttribute("connectionString", connectionString);
        conn.SetAttribute("providerName", providerName);
        connectionStrings.AppendChild(conn);

        // The file on disk is not changed; the text is encoded so the page shows it rather than
        // parsing it.
        return "<pre>" + HttpUtility.HtmlEncode(doc.OuterXml) + "</pre>";
    }

    /// <summary>
    /// Gets the English name of a culture, or the code itself when it names no culture.
    /// </summary>
    public static string GetSafeEnglishName(string languageCode)
    {
        try
        {
            // An unknown name throws CultureNotFoundException, and a null one throws
            // ArgumentNullException; both are ArgumentExceptions, so the code comes back as it was
            // given, null included.
            return CultureInfo.GetCultureInfo(languageCode).EnglishName;
        }
        catch (ArgumentException)
        {
            return languageCode;
        }
    }

    /// <summary>
    /// Joins values with a separator.
    /// </summary>
    /// <param name="values">The values to join</param>
    /// <param name="separator">What stands between two values</param>
    /// <param name="skipEmpty">true to leave out null and empty values</param>
    public static string Implode(IEnumerable<string> values, string separator, bool skipEmpty)
    {
        List<string> kept = new List<string>();
        foreach (string value in values)
        {
            // With skipEmpty, {"a", "", "b"} joined by ", " gives "a, b"; without it, "a, , b",
            // and a null counts as empty.
            if (!skipEmpty || !string.IsNullOrEmpty(value))
            {
                kept.Add(value);
            }
        }
        return string.Join(separator, kept);
    }

    /// <summary>
    /// Cuts a text to a maximum length, marking the cut with an ellipsis.
    /// </summary>
    public static string TrimText(string text, int length)
    {
        // text must not be null. The result can run to length + 3 characters: TrimText("abcdef",
        // 4) gives "abcd...".
        if (text.Length <= length)
        {
            return text;
        }
        return text.Substring(0, length) + "...";
    }

    /// <summary>
    /// Gets Google's language code for a two letter ISO code, or an empty string when Google does not translate that language.
    /// </summary>
    public static string ISOCode2GoogleCode(string isoCode)
    {
        // These codes are mapped before the check below; every other code passes only as a key of
        // GoogleSupportedLanguages.
        switch (isoCode)
        {
            case "zh":
                return "zh-CN";
            case "he":
                return "iw";
            case "nb":
            case "nn":
                return "no";
        }
        return GoogleTranslator.GoogleSupportedLanguages.ContainsKey(isoCode) ? isoCode : string.Empty;
    }
}
