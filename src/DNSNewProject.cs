/*
 * Collects a project name for a new, cloned or renamed project. The caller passes the current name
 * and folder, sets New_Project and possibly Keep_Deployed, shows the form, and reads Project_Name
 * and Keep_Deployed after OK. OK has no DialogResult of its own; only buttonOK_Click returns OK,
 * and only after every check passes. Cancel or Escape returns Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Asks for a project name for a new, cloned or renamed project. The name becomes the file
    /// name in Db_Folder, so OK refuses an empty name, a name that is not a valid file name and
    /// the name of a project already in the folder (ignoring case), and the dialog stays open.
    /// Keep_Deployed is offered only when New_Project is false (clone).
    /// </summary>
    public class DNSNewProject : Form
    {
        private IContainer components = null;
        private string Db_Folder;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelFolder;
        private CheckBox checkBoxKeepDeployed;
        private Label labelMessage;
        private Button buttonOK;
        private Button buttonCancel;

        public DNSNewProject(string Project_Name, string Db_File, string Db_Folder)
        {
            InitializeComponent();
            this.Db_Folder = Db_Folder;
            textBoxName.Text = Project_Name;
            labelFolder.Text = "Folder: " + Db_Folder;
        }

        public string Project_Name
        {
            // Trimmed, so "  Plant " is checked and returned as "Plant". A name of only spaces
            // counts as empty.
            get { return textBoxName.Text.Trim(); }
        }

        public bool Keep_Deployed
        {
            get { return checkBoxKeepDeployed.Checked; }
            set { checkBoxKeepDeployed.Checked = value; }
        }

        public bool New_Project
        {
            // Write-only. The checkbox starts hidden in the designer, so it appears only after
            // New_Project is set to false.
            set { checkBoxKeepDeployed.Visible = !value; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string Name = Project_Name;

            if (Name.Length == 0)
            {
                labelMessage.Text = "Enter a project name.";
                return;
            }
            // A name such as "A/B" is refused, since it could not be used as a file name.
            if (Name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                labelMessage.Text = "The name holds a character that a file name can not hold.";
                return;
            }
            // Only .dnsdb files in Db_Folder are compared, and case is ignored, so "plant" clashes
            // with Plant.dnsdb.
            foreach (string File_Path in Directory.GetFiles(Db_Folder, "*.dnsdb"))
            {
                if (string.Compare(Path.GetFileNameWithoutExtension(File_Path), Name, true) == 0)
                {
                    labelMessage.Text = "A project named \"" + Name + "\" already exists.";
                    return;
                }
            }
            // Reached only after every check passes. On any failure the handler returns before
            // this, and the form stays open showing the message.
            this.DialogResult = DialogResult.OK;
            Close();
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
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelFolder = new System.Windows.Forms.Label();
            this.checkBoxKeepDeployed = new System.Windows.Forms.CheckBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelName.ForeColor = System.Drawing.Color.FromArgb(177, 0, 0);
            this.labelName.Location = new System.Drawing.Point(15, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(480, 26);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Project name:";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(20, 41);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(480, 26);
            this.textBoxName.TabIndex = 1;
            // 
            // labelFolder
            // 
            this.labelFolder.Font = new System.Drawing.Font("Arial", 9.75F);
            this.labelFolder.Location = new System.Drawing.Point(18, 72);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(480, 22);
            this.labelFolder.TabIndex = 2;
            // 
            // checkBoxKeepDeployed
            // 
            this.checkBoxKeepDeployed.Location = new System.Drawing.Point(20, 98);
            this.checkBoxKeepDeployed.Name = "checkBoxKeepDeployed";
            this.checkBoxKeepDeployed.Size = new System.Drawing.Size(480, 26);
            this.checkBoxKeepDeployed.TabIndex = 3;
            this.checkBoxKeepDeployed.Text = "Keep the deployed status and module addresses";
            this.checkBoxKeepDeployed.Visible = false;
            // 
            // labelMessage
            // 
            this.labelMessage.ForeColor = System.Drawing.Color.FromArgb(177, 0, 0);
            this.labelMessage.Location = new System.Drawing.Point(18, 128);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(480, 44);
            this.labelMessage.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Location = new System.Drawing.Point(20, 180);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(150, 45);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Location = new System.Drawing.Point(350, 180);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(150, 45);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // DNSNewProject
            // 
            this.AcceptButton = this.buttonOK;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 236);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(520, 240);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.checkBoxKeepDeployed);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Arial", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNSNewProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DNS - New Project";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
