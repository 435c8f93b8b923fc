/*
 * Asks one yes-or-no question in a fixed modal box centred on its parent; the constructor sets the
 * caption and the question.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Yes/No question box. ShowDialog returns DialogResult.Yes or DialogResult.No.
    /// </summary>
    public class DNSQuestion : Form
    {
        private IContainer components = null;
        private Label labelQuestion;
        private Button buttonYes;
        private Button buttonNo;

        public DNSQuestion(string Caption, string Question)
        {
            InitializeComponent();
            this.Text = Caption;
            labelQuestion.Text = Question;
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
        /// <summary>
        /// Each button's DialogResult closes the modal box with that result, and AcceptButton and
        /// CancelButton make Enter answer Yes and Escape answer No.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new System.Drawing.Point(20, 15);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(440, 110);
            this.labelQuestion.TabIndex = 0;
            this.labelQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonYes
            // 
            this.buttonYes.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonYes.Location = new System.Drawing.Point(110, 135);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(120, 40);
            this.buttonYes.TabIndex = 1;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = false;
            // 
            // buttonNo
            // 
            this.buttonNo.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonNo.Location = new System.Drawing.Point(250, 135);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(120, 40);
            this.buttonNo.TabIndex = 2;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = false;
            // 
            // DNSQuestion
            // 
            this.AcceptButton = this.buttonYes;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 236);
            this.CancelButton = this.buttonNo;
            this.ClientSize = new System.Drawing.Size(480, 190);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.Font = new System.Drawing.Font("Arial", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNSQuestion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
