/*
 * Form that hosts the bill of materials control and fills it with the database it was built with,
 * each time the form loads. On closing, it disposes the help window the control may have opened.
 */
namespace VELVETO
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DNSBOM_Dialog : Form
    {
        private DNSDatabase Local_Db;
        private IContainer components;
        private DNSBOM dnsbom1;

        public DNSBOM_Dialog(DNSDatabase CurDb)
        {
            this.InitializeComponent();
            this.Local_Db = CurDb;
        }

        private void DNSBOM_Dialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close any open Help Window
            if (dnsbom1.LocalHelpPage != null && !dnsbom1.LocalHelpPage.IsDisposed)
            {
                dnsbom1.LocalHelpPage.Dispose();
                dnsbom1.LocalHelpPage = null;
            }
        }

        /// <summary>
        /// Sets ParentBox before building the report so that the control's Close button hides this
        /// form.
        /// </summary>
        private void DNSBOM_Dialog_Load(object sender, EventArgs e)
        {
            dnsbom1.ParentBox = this;
            dnsbom1.Create_Report(Local_Db);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DNSBOM_Dialog));
            this.dnsbom1 = new DNSBOM();
            base.SuspendLayout();
            this.dnsbom1.BackColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            this.dnsbom1.BorderStyle = BorderStyle.FixedSingle;
            this.dnsbom1.Dock = DockStyle.Fill;
            this.dnsbom1.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dnsbom1.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.dnsbom1.Location = new Point(0, 0);
            this.dnsbom1.Name = "dnsbom1";
            this.dnsbom1.Size = new Size(600, 0x155);
            this.dnsbom1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(11f, 23f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            base.ClientSize = new Size(600, 0x155);
            base.Controls.Add(this.dnsbom1);
            this.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(4);
            base.Name = "DNSBOM_Dialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DNSBOM_Dialog";
            base.FormClosing += new FormClosingEventHandler(this.DNSBOM_Dialog_FormClosing);
            base.Load += new EventHandler(this.DNSBOM_Dialog_Load);
            base.ResumeLayout(false);
        }

    }
}
