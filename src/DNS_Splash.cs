/*
 * Shows a borderless, always-on-top window with the product title and the program's version, which
 * it reads from its own assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Borderless window shown in the middle of the screen while the main form starts. DNS_Main
    /// hides it when its startup timer runs out.
    /// </summary>
    public class DNS_Splash : Form
    {
        private IContainer components = null;
        private Label labelTitle;
        private Label labelVersion;

        public DNS_Splash()
        {
            InitializeComponent();
            // ToString(3) keeps the major, minor and build parts of the assembly version and drops
            // the revision.
            labelVersion.Text = "Version " + typeof(DNS_Splash).Assembly.GetName().Version.ToString(3);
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.labelTitle.Location = new System.Drawing.Point(0, 70);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(480, 50);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Data Net System";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelVersion
            // 
            this.labelVersion.Font = new System.Drawing.Font("Arial", 12F);
            this.labelVersion.ForeColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.labelVersion.Location = new System.Drawing.Point(0, 140);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(480, 30);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DNS_Splash
            // 
            this.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.ClientSize = new System.Drawing.Size(480, 260);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DNS_Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Net System";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
