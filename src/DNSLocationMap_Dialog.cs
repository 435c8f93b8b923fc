/*
 * Shows the network location map in a form filled by a DNSDataLocationMap panel. On Load, the form
 * first gives the panel a reference to itself and then the database, and the panel builds its map
 * from that database.
 */
namespace VELVETO
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form that hosts the DNSDataLocationMap panel and builds its map when it loads.
    /// </summary>
    public class DNSLocationMap_Dialog : Form
    {
        private DNSDatabase Local_Db;
        private IContainer components;
        private DNSDataLocationMap dnsDataLocationMap1;

        public DNSLocationMap_Dialog(DNSDatabase CurDb)
        {
            this.InitializeComponent();
            // Kept until Load, because the map is built then and not in the constructor.
            this.Local_Db = CurDb;
        }

        private void DNSLocationMap_Dialog_Load(object sender, EventArgs e)
        {
            // Set before the map so the panel's Close button can hide this form.
            dnsDataLocationMap1.ParentBox = this;
            dnsDataLocationMap1.Build_Map(Local_Db);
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
            this.dnsDataLocationMap1 = new DNSDataLocationMap();
            base.SuspendLayout();
            this.dnsDataLocationMap1.BackColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            this.dnsDataLocationMap1.Dock = DockStyle.Fill;
            this.dnsDataLocationMap1.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.dnsDataLocationMap1.Location = new Point(0, 0);
            this.dnsDataLocationMap1.Name = "dnsDataLocationMap1";
            this.dnsDataLocationMap1.Size = new Size(750, 500);
            this.dnsDataLocationMap1.TabIndex = 0;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            base.ClientSize = new Size(750, 500);
            base.Controls.Add(this.dnsDataLocationMap1);
            this.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            base.Name = "DNSLocationMap_Dialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DNSLocationMap_Dialog";
            base.Load += new EventHandler(this.DNSLocationMap_Dialog_Load);
            base.ResumeLayout(false);
        }
    }
}
