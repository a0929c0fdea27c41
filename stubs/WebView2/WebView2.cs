// Plain stand-in for the WebView2 control (package Microsoft.Web.WebView2), which needs a Windows
// browser runtime: no browser engine, it shows the text of the file that Source names, tags left
// out. Only the members that CsSQLClient's HtmlHelp calls.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private readonly TextBox page = new() { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private Uri source;

        public WebView2()
        {
            Controls.Add(page);
        }

        public object CreationProperties { get; set; }

        public double ZoomFactor { get; set; }

        public Uri Source
        {
            get => source;
            set
            {
                source = value;
                string html = File.ReadAllText(value.LocalPath);
                string text = Regex.Replace(html, @"<(head|script|style)[\s\S]*?</\1>|<[^>]*>", "", RegexOptions.IgnoreCase);
                page.Text = WebUtility.HtmlDecode(Regex.Replace(text, @"[ \t]*\r?\n\s*", "\r\n")).Trim();
            }
        }

        public Task EnsureCoreWebView2Async() => Task.CompletedTask;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
