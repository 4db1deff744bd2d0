using System.Web.UI;

/// <summary>
/// Base class of the site's pages.
/// </summary>
public class LocalPage : Page
{
}
