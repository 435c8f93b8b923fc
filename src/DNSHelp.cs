/*
 * Reads a help page from disk and shows it as plain text. The constructor moves the page title
 * into the window caption, then turns markup into text through ordered regex passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Shows a help page from the Help folder next to the program; without a page name, the
    /// introduction. Mono's WebBrowser shows no document, so the page's text is shown in a
    /// read-only box: block tags become line breaks and list items dashes.
    /// </summary>
    public class DNSHelp : Form
    {
        private IContainer components = null;
        private RichTextBox richTextBoxPage;

        public DNSHelp() : this("Introduction.html")
        {
        }

        public DNSHelp(string Html_Page)
        {
            InitializeComponent();
            // Throws if the page is missing from the Help folder.
            string Html = File.ReadAllText(Path.Combine(Application.StartupPath, "Help", Html_Page));
            Match Title = Regex.Match(Html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (Title.Success)
            {
                this.Text = "DNS - " + WebUtility.HtmlDecode(Title.Groups[1].Value);
                Html = Html.Remove(Title.Index, Title.Length);
            }
            // Source line breaks vanish here; only the tag passes below add "\n".
            Html = Regex.Replace(Html, @"\s+", " ");
            Html = Regex.Replace(Html, "<li[^>]*>", "\n  - ", RegexOptions.IgnoreCase);
            Html = Regex.Replace(Html, "<br[^>]*>|</(p|h[1-6]|ul|ol)>", "\n\n", RegexOptions.IgnoreCase);
            // Must follow the li, br and block passes, which need the tags still present.
            Html = Regex.Replace(Html, "<[^>]*>", "");
            // Drops spaces left around breaks, e.g. " \n\n " becomes "\n\n".
            Html = Regex.Replace(Html, " *\n *", "\n");
            // "</p></ul>" gives four newlines, cut to two; decoding last keeps &lt; from being
            // stripped as a tag.
            richTextBoxPage.Text = WebUtility.HtmlDecode(Regex.Replace(Html, "\n{3,}", "\n\n").Trim());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.richTextBoxPage = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBoxPage
            // 
            this.richTextBoxPage.BackColor = System.Drawing.Color.FromArgb(248, 248, 236);
            this.richTextBoxPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxPage.Name = "richTextBoxPage";
            this.richTextBoxPage.ReadOnly = true;
            this.richTextBoxPage.TabIndex = 0;
            // 
            // DNSHelp
            // 
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(this.richTextBoxPage);
            this.Font = new System.Drawing.Font("Arial", 11F);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.Name = "DNSHelp";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DNS - Help";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
