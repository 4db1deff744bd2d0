using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

/// <summary>
/// Orders list items by their text.
/// </summary>
public class ListComparer : IComparer<ListItem>
{
    public int Compare(ListItem x, ListItem y)
    {
        // The comparison uses the current culture, so the order can differ between request
        // cultures.
        return string.Compare(x.Text, y.Text, StringComparison.CurrentCulture);
    }
}
