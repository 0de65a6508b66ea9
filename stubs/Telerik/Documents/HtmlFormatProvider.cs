// Stand-in for Telerik UI for WPF (HtmlFormatProvider): reads the text of each HTML paragraph.
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.FormatProviders.Html
{
    public class HtmlFormatProvider
    {
        public RadDocument Import(string html)
        {
            var paragraphs = Regex.Matches(html ?? string.Empty, "<p[^>]*>(.*?)</p>", RegexOptions.Singleline | RegexOptions.IgnoreCase)
                .Cast<Match>()
                .Select(m => WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]*>", string.Empty)))
                .ToList();
            return new RadDocument(paragraphs);
        }
    }
}
