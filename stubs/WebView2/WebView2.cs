// Stand-in for the WebView2 control (Microsoft.Web.WebView2.WinForms, the Edge browser engine; Windows
// only) that frmLogbookWebViewer shows the logbook's HTML in: a plain read-only text box that shows the
// page's text (tags dropped, table cells separated by tabs, rows and paragraphs by line breaks).
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : TextBox
    {
        public WebView2()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
        }

        public Task EnsureCoreWebView2Async() => Task.CompletedTask;

        /// <summary>Shows the page given as HTML text.</summary>
        public void NavigateToString(string htmlContent)
        {
            string html = Regex.Replace(htmlContent ?? "", @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, @"\s+", " ");
            html = Regex.Replace(html, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<br\s*/?>|</(tr|p|div|h\d|li|table)>", "\r\n", RegexOptions.IgnoreCase);
            string text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
            text = Regex.Replace(text, @"[ \t]*\r\n[ \t]*", "\r\n");
            Text = Regex.Replace(text, @"(\r\n){3,}", "\r\n\r\n").Trim();
        }
    }
}
