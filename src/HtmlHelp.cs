/*
 * Shows a local HTML help page in an embedded WebView2 browser that fills the form, loading it
 * when the form loads.
 */
using Microsoft.Web.WebView2.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CsSQLClient
{
    public class HtmlHelp : Form
    {
        private IContainer components;
        private WebView2 webView21;

        public HtmlHelp()
        {
            InitializeComponent();
        }
        private async void HtmlHelp_Load(object sender, EventArgs e)
        {
            await webView21.EnsureCoreWebView2Async();

            string path = Path.GetFullPath(@".\HtmlHelp.html");
            if (File.Exists(path))
            {
                Uri htmlUri = new Uri("file:///" + path.Replace("\\", "/"));
                webView21.Source = htmlUri;
            }
            else
            {
                MessageBox.Show("HTML ヘルプファイルが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            webView21 = new WebView2();
            ((ISupportInitialize)webView21).BeginInit();
            SuspendLayout();
            webView21.CreationProperties = null;
            webView21.Dock = DockStyle.Fill;
            webView21.Location = new Point(0, 0);
            webView21.Name = "webView21";
            webView21.Size = new Size(392, 301);
            webView21.TabIndex = 0;
            webView21.ZoomFactor = 1d;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(392, 301);
            Controls.Add(webView21);
            Name = "HtmlHelp";
            Text = "CsSQLClientについて";
            Load += HtmlHelp_Load;
            ((ISupportInitialize)webView21).EndInit();
            ResumeLayout(false);
        }
    }
}
