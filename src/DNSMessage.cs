/*
 * A fixed-size box that shows a caption, a message and an OK button. OK carries DialogResult.OK
 * and is the AcceptButton, so Enter or a click closes a form shown with ShowDialog and returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Message box with one OK button.
    /// </summary>
    public class DNSMessage : Form
    {
        private IContainer components = null;
        private Label labelMessage;
        private Button buttonOK;

        public DNSMessage(string Caption, string Message)
        {
            // Runs before the caption and message are set, so these values replace the designer
            // defaults.
            InitializeComponent();
            this.Text = Caption;
            labelMessage.Text = Message;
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 15);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(440, 110);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Location = new System.Drawing.Point(180, 135);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(120, 40);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            // 
            // DNSMessage
            // 
            this.AcceptButton = this.buttonOK;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 236);
            this.ClientSize = new System.Drawing.Size(480, 190);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Arial", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNSMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
