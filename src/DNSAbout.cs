/*
 * A fixed-size About dialog centred on its parent that shows DNS_Main.Title and the assembly's
 * product version. OK is also the accept button and returns DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    public class DNSAbout : Form
    {
        private Label labelProduct;
        private Label labelVersion;
        private Button buttonOK;

        public DNSAbout()
        {
            InitializeComponent();
            labelVersion.Text = "Version " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            labelProduct = new Label();
            labelVersion = new Label();
            buttonOK = new Button();
            SuspendLayout();

            // labelProduct
            labelProduct.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelProduct.ForeColor = Color.FromArgb(177, 0, 0);
            labelProduct.Location = new Point(0, 20);
            labelProduct.Name = "labelProduct";
            labelProduct.Size = new Size(320, 30);
            labelProduct.Text = DNS_Main.Title;
            labelProduct.TextAlign = ContentAlignment.MiddleCenter;

            // labelVersion
            labelVersion.Location = new Point(0, 55);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new Size(320, 40);
            labelVersion.TextAlign = ContentAlignment.MiddleCenter;

            // buttonOK
            buttonOK.BackColor = Color.FromArgb(234, 244, 255);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(120, 105);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(80, 28);
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = false;

            // DNSAbout
            AcceptButton = buttonOK;
            BackColor = Color.FromArgb(248, 248, 236);
            ClientSize = new Size(320, 150);
            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(buttonOK);
            Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = Color.FromArgb(0, 51, 102);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DNSAbout";
            StartPosition = FormStartPosition.CenterParent;
            Text = "DNS - About";
            ResumeLayout(false);
        }
    }
}
