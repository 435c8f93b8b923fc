/*
 * The start page of the program. Build_Project_List fills a sorted list with the .dnsdb names in
 * the main form's project folder. Open and Browse both lead to Open_Project, which checks the
 * file's version before changing anything. It then gives the main form a loaded DNSDatabase,
 * stores the path in the settings and switches to the Draw phase. New and Exit hand off to the
 * main form. Every handler and Build_Project_List use Main_Form, so MainForm must be set before
 * the page is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Start page: the projects (*.dnsdb) in the project folder, and buttons to open one, browse
    /// for another file, create a new project or exit. MainForm is set on every visit, before
    /// Build_Project_List.
    /// </summary>
    public class DNSStart : UserControl
    {
        private IContainer components = null;
        private DNS_Main Main_Form;
        private Label labelTitle;
        private Label labelProjects;
        private ListBox listBoxProjects;
        private Button buttonOpen;
        private Button buttonBrowse;
        private Button buttonNew;
        private Button buttonExit;

        public DNSStart()
        {
            InitializeComponent();
        }

        public DNS_Main MainForm
        {
            set { Main_Form = value; }
        }

        /// <summary>
        /// Lists the project names (file names without extension) and selects the last used
        /// project when it is in the list.
        /// </summary>
        public void Build_Project_List()
        {
            listBoxProjects.Items.Clear();
            // Only files ending in .dnsdb are listed, by name without folder or extension. The
            // list box is Sorted, so they appear in alphabetical order.
            foreach (string File_Path in Directory.GetFiles(Main_Form.DNS_Db_Folder, "*.dnsdb"))
            {
                listBoxProjects.Items.Add(Path.GetFileNameWithoutExtension(File_Path));
            }
            // The last file is matched by name only, so a last project of the same name in another
            // folder selects this folder's file.
            listBoxProjects.SelectedItem = Path.GetFileNameWithoutExtension(DNSSupport.Get_Last_File_Name());
        }

        /// <summary>
        /// A file that fails the version check is refused with the same message as at start-up,
        /// and the current project stays open. The project folder follows the opened file, as it
        /// does at the next start.
        /// </summary>
        private void Open_Project(string File_Path)
        {
            // The check comes before any state changes, so a refused file leaves the name, file,
            // database and folder of the current project untouched.
            if (!DNSDatabase.Verify_Version(File_Path))
            {
                MessageBox.Show("Incorrect DNS database version.", "DNS - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Main_Form.DNS_Project_Name = Path.GetFileNameWithoutExtension(File_Path);
            Main_Form.DNS_Db_File = File_Path;
            Main_Form.DNS_Db = new DNSDatabase(File_Path);
            // The new database is loaded before the settings and the title change, so an exception
            // here stops the switch before the Draw phase is shown.
            Main_Form.DNS_Db.Load_Project();
            // The path is stored first, then the folder is read back from the settings, so
            // DNS_Db_Folder gets the stored form without a trailing separator.
            DNSSupport.Set_Path_Name(File_Path);
            Main_Form.DNS_Db_Folder = DNSSupport.Get_Path_Name();
            Main_Form.Make_Title();
            Main_Form.Select_Working_Panel(DNSSupport.Designer_Phase.Draw);
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (listBoxProjects.SelectedItem != null)
            {
                // Listed names have no extension, so ".dnsdb" is added back and the path is built
                // in the current project folder.
                Open_Project(Path.Combine(Main_Form.DNS_Db_Folder, listBoxProjects.SelectedItem + ".dnsdb"));
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            DNSLoadProject F = new DNSLoadProject();
            if (F.ShowDialog() == DialogResult.OK)
            {
                Open_Project(F.File_Name);
            }
            // File_Name is read before the dialog is disposed. A Cancel result opens nothing.
            F.Dispose();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            Main_Form.New_Project();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            DNSExitQuestion E = new DNSExitQuestion();
            DialogResult R = E.ShowDialog();
            // Only the result is needed, so the dialog is disposed before acting on it. Any answer
            // other than Yes keeps the page open.
            E.Dispose();
            if (R == DialogResult.Yes)
            {
                Main_Form.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelProjects = new System.Windows.Forms.Label();
            this.listBoxProjects = new System.Windows.Forms.ListBox();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(40, 30);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(600, 45);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Data Net System";
            // 
            // labelProjects
            // 
            this.labelProjects.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelProjects.ForeColor = System.Drawing.Color.FromArgb(177, 0, 0);
            this.labelProjects.Location = new System.Drawing.Point(40, 95);
            this.labelProjects.Name = "labelProjects";
            this.labelProjects.Size = new System.Drawing.Size(400, 26);
            this.labelProjects.TabIndex = 1;
            this.labelProjects.Text = "Projects:";
            // 
            // listBoxProjects
            // 
            this.listBoxProjects.Location = new System.Drawing.Point(40, 125);
            this.listBoxProjects.Name = "listBoxProjects";
            this.listBoxProjects.Size = new System.Drawing.Size(400, 300);
            this.listBoxProjects.Sorted = true;
            this.listBoxProjects.TabIndex = 2;
            // 
            // buttonOpen
            // 
            this.buttonOpen.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonOpen.Location = new System.Drawing.Point(470, 125);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(224, 58);
            this.buttonOpen.TabIndex = 3;
            this.buttonOpen.Text = "Open Project";
            this.buttonOpen.UseVisualStyleBackColor = false;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonBrowse.Location = new System.Drawing.Point(470, 195);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(224, 58);
            this.buttonBrowse.TabIndex = 4;
            this.buttonBrowse.Text = "Browse for File";
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonNew.Location = new System.Drawing.Point(470, 265);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(224, 58);
            this.buttonNew.TabIndex = 5;
            this.buttonNew.Text = "New Project";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.FromArgb(234, 244, 255);
            this.buttonExit.Location = new System.Drawing.Point(470, 367);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(224, 58);
            this.buttonExit.TabIndex = 6;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // DNSStart
            // 
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 236);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelProjects);
            this.Controls.Add(this.listBoxProjects);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonExit);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.Name = "DNSStart";
            this.Size = new System.Drawing.Size(780, 460);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
