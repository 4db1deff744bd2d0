/*
 * Renders the bulleted list normally into a buffer, turns single-encoded &lt;, &gt; and &quot;
 * back into markup characters so item text can carry HTML, and then writes the result to the real
 * writer.
 */
using System;
using System.Text;
using System.Web.UI.WebControls;
using System.IO;
using System.Web.UI;
using System.Text.RegularExpressions;

namespace Galrador.UI{
    public class FormattedList : BulletedList
    {

        protected override void  Render(HtmlTextWriter writer)
        {
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            HtmlTextWriter tw = new HtmlTextWriter(sw);
 
            base.Render(tw);

            //unescape any single &lt; &gt; or &quot;, doubled ones stay escaped
            string output = Regex.Replace(sb.ToString(), @"(?<!&lt;)&lt;(?!&lt;)", @"<");
            output = Regex.Replace(output, @"(?<!&gt;)&gt;(?!&gt;)", @">");
            output = Regex.Replace(output, @"(?<!&quot;)&quot;(?!&quot;)", "\"");

            // Doubled entities shrink to one, so &lt;&lt; reaches the browser as &lt; and displays
            // as a literal <.
            output = output.Replace("&lt;&lt;", "&lt;").Replace("&gt;&gt;", "&gt;").Replace("&quot;&quot;", "&quot;");

            writer.Write(output);
        }
    }
}
