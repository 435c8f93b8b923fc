/*
 * Runs a modal dialog where the user chooses a designer database file and, on Continue, checks it
 * and hands the result back through public fields. On load it fills the text box with the last
 * stored path if that file still exists. Browse opens a file picker seeded from the current text,
 * and editing the text enables or disables Continue. Continue splits the path and requires an
 * existing file with the .dnsdb extension that passes the version check. It then stores the path,
 * reads the release list and closes with OK, and the caller reads Project_Name, File_Name,
 * Project_ID, Deploy_ID and Order_Placed after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace VELVETO {
   public class DNSLoadProject : Form {

      /// <summary>
      /// Read by the caller after the dialog closes. Continue passes it into the database calls,
      /// but this form never assigns it, so it keeps whatever the caller set before showing the
      /// dialog.
      /// </summary>
      public long Project_ID = 0;
      /// <summary>
      /// Reset to 0 when the release list is empty, and filled from a single row only while it is
      /// still 0. With two or more rows it keeps its prior value.
      /// </summary>
      public long Deploy_ID = 0;

      /// <summary>
      /// Set from the parsed name on Continue as soon as parsing succeeds, even if a later check
      /// then fails, so it can differ from File_Name.
      /// </summary>
      public string Project_Name = "";
      /// <summary>
      /// Holds the full chosen path. The Load handler seeds it from the stored last path, and
      /// Continue replaces it only once the version check passes.
      /// </summary>
      public string File_Name = "";
      /// <summary>
      /// Filled from the OrderDate column of a single-row release list, and cleared to an empty
      /// string when the list has no rows.
      /// </summary>
      public string Order_Placed = "";
      private System.ComponentModel.IContainer components = null;
      private TextBox textBoxFileName;
      private OpenFileDialog openFileDialog1;
      private Label label2;
      private Button buttonCancel;
      private Button buttonContinue;
      private Button buttonGetFile;
      private Label label1;

      public DNSLoadProject () {
         InitializeComponent ();
      }

      /// <summary>
      /// Runs once as the form is first shown. A missing or nonexistent stored path becomes an
      /// empty string, so the box starts blank and Continue stays disabled. A valid path fills the
      /// box and, through TextChanged, enables Continue.
      /// </summary>
      private void DNSLoadProject_Load (object sender, EventArgs e) {
         File_Name = DNSSupport.Get_Last_File_Name ();
         if (File_Name.Length == 0 || !System.IO.File.Exists (File_Name)) {
            File_Name = "";
         }
         textBoxFileName.Text = File_Name;
      }

      /// <summary>
      /// Validates the typed path in stages and closes with OK only when every stage passes. A
      /// failed parse, a missing file, another extension or a failed version check just returns,
      /// leaving the dialog open with no message. Only an exception is reported, in a message box,
      /// and it too leaves the dialog open.
      /// </summary>
      private void buttonContinue_Click (object sender, EventArgs e) {
         string File_Path;
         string File_Dir;
         string Project_Name;
         string File_Ext;

         try {
            // Trimmed so leading or trailing blanks reach neither the parser nor the existence
            // check.
            File_Path = textBoxFileName.Text.Trim ();
            if (DNSSupport.Parse_File_Name (File_Path, out File_Dir, out Project_Name, out File_Ext)) {
               // The three parts are joined by plain concatenation, so the existence check below
               // sees exactly what the parser returned. The extension keeps its dot for the
               // comparison with .dnsdb.
               File_Path = File_Dir + Project_Name + File_Ext;
               this.Project_Name = Project_Name;
               if (System.IO.File.Exists (File_Path)) {
                  // Case-insensitive, so a file named Plant.DNSDB passes. Any other extension ends
                  // the handler silently.
                  if (string.Compare (File_Ext, ".dnsdb", true) == 0) {
                     if (DNSDatabase.Verify_Version (File_Path)) {
                        // File_Name and the stored path change only after the version check
                        // passes. Any earlier failure keeps the previous values.
                        File_Name = File_Path;
                        DNSSupport.Set_Path_Name (File_Path);

                        // get project and deploy IDs.
                        DNSDatabase.Project_Deployed (File_Path, Project_ID);
                        DataTable Dt;
                        // Dt is filled through the out parameter, and its row count decides how
                        // Deploy_ID and Order_Placed are set.
                        DNSDatabase.Get_Release_List (File_Path, Project_ID, out Dt);
                        // Zero rows clear the deployment. Exactly one row is copied only when no
                        // Deploy_ID was set before the dialog. Two or more rows, or one row with
                        // Deploy_ID already non-zero, leave both fields as they were.
                        if (Dt.Rows.Count == 0) {
                           Deploy_ID = 0;
                           Order_Placed = "";
                        }
                        else if (Dt.Rows.Count == 1 && Deploy_ID == 0) {
                           DataRow Dr = Dt.Rows [0];

                           Deploy_ID = DataBaseHelper.GetInt32 (Dr, "Deploy_ID");
                           Order_Placed = DataBaseHelper.GetString (Dr, "OrderDate");
                        }
                        // This OK is what the caller of ShowDialog receives. Cancel gets its
                        // result from the button's DialogResult property instead of from code.
                        this.DialogResult = DialogResult.OK;
                        Close ();
                     }
                  }
               }
            }
         } catch (Exception ex) {
            // The prefix and the dialog caption show which step failed. The dialog stays open so
            // another path can be tried.
            MessageBox.Show ("Loading Design: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
         }
      }

      /// <summary>
      /// Opens the picker seeded from the current text, so browsing starts at the typed folder and
      /// name. The return value of Parse_File_Name is not used here; seeding depends only on the
      /// lengths of the out values. Cancelling the picker leaves the box unchanged, while choosing
      /// a file puts its full path in the box, and TextChanged then enables Continue.
      /// </summary>
      private void buttonGetFile_Click (object sender, EventArgs e) {
         string File_Path;
         string File_Dir;
         string Project_Name;
         string File_Ext;

         File_Path = textBoxFileName.Text.Trim ();
         DNSSupport.Parse_File_Name (File_Path, out File_Dir, out Project_Name, out File_Ext);

         // Only .dnsdb files are listed. With CheckFileExists false, the picker also accepts a
         // name that does not exist, which Continue then rejects through its File.Exists check.
         openFileDialog1.Filter = "DNS Designer Database File(*.dnsdb)|*.dnsdb";

         if (File_Dir.Length > 0) {
            openFileDialog1.InitialDirectory = File_Dir;
         }
         if (Project_Name.Length > 0) {
            openFileDialog1.FileName = Project_Name + File_Ext;
         }
         else {
            // Offered when parsing yields no project name, for example when the box is empty.
            openFileDialog1.FileName = "DataNetSystem.dnsdb";
         }

         if (openFileDialog1.ShowDialog () == DialogResult.OK) {
            File_Path = openFileDialog1.FileName;
            textBoxFileName.Text = File_Path;
         }
      }

      /// <summary>
      /// Keeps Continue usable only for text that is non-empty after trimming, so a box of spaces
      /// leaves it disabled. The designer starts the button disabled, so this handler is what turns
      /// it on.
      /// </summary>
      private void textBoxFileName_TextChanged (object sender, EventArgs e) {
         if (textBoxFileName.Text.Trim ().Length > 0) {
            buttonContinue.Enabled = true;
         }
         else {
            buttonContinue.Enabled = false;
         }
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         // Only a disposing call releases the designer container. A finalizer call leaves managed
         // components alone.
         if( disposing ) {
            if( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent () {
         // Designer-built layout. The control box, minimise and maximise are hidden, so the form
         // has no title-bar close button, and Cancel or a successful Continue closes it.
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (DNSLoadProject));
         this.textBoxFileName = new System.Windows.Forms.TextBox ();
         this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog ();
         this.label2 = new System.Windows.Forms.Label ();
         this.buttonCancel = new System.Windows.Forms.Button ();
         this.buttonContinue = new System.Windows.Forms.Button ();
         this.buttonGetFile = new System.Windows.Forms.Button ();
         this.label1 = new System.Windows.Forms.Label ();
         this.SuspendLayout ();
         // 
         // textBoxFileName
         // 
         this.textBoxFileName.Font = new System.Drawing.Font ("Arial", 12F);
         this.textBoxFileName.Location = new System.Drawing.Point (21, 41);
         this.textBoxFileName.Margin = new System.Windows.Forms.Padding (4);
         this.textBoxFileName.Name = "textBoxFileName";
         this.textBoxFileName.Size = new System.Drawing.Size (788, 26);
         this.textBoxFileName.TabIndex = 1;
         this.textBoxFileName.TextChanged += new System.EventHandler (this.textBoxFileName_TextChanged);
         // 
         // openFileDialog1
         // 
         this.openFileDialog1.CheckFileExists = false;
         this.openFileDialog1.DefaultExt = "dnsdb";
         this.openFileDialog1.SupportMultiDottedExtensions = true;
         // 
         // label2
         // 
         this.label2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right));
         this.label2.Font = new System.Drawing.Font ("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label2.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
         this.label2.Location = new System.Drawing.Point (18, 78);
         this.label2.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size (369, 132);
         this.label2.TabIndex = 40;
         this.label2.Text = "1. Enter the file name for the Data Net System Designer \r\nfile or use the \"Brows" +
             "e for File\" button to select file \r\ncontaining the Data Net System Design.   \r\n" +
             "\r\n2. Click on the \"Continue\" button.";
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // buttonCancel
         // 
         this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.buttonCancel.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (234)))), ((int) (((byte) (244)))), ((int) (((byte) (255)))));
         // Clicking Cancel sets this result and ends ShowDialog without any click handler.
         this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCancel.Font = new System.Drawing.Font ("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.buttonCancel.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
         this.buttonCancel.Location = new System.Drawing.Point (413, 215);
         this.buttonCancel.Margin = new System.Windows.Forms.Padding (4);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new System.Drawing.Size (224, 58);
         this.buttonCancel.TabIndex = 4;
         this.buttonCancel.Text = "Cancel";
         this.buttonCancel.UseVisualStyleBackColor = false;
         // 
         // buttonContinue
         // 
         this.buttonContinue.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.buttonContinue.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (234)))), ((int) (((byte) (244)))), ((int) (((byte) (255)))));
         // Starts disabled until TextChanged sees non-blank text, including the text set by the
         // Load handler.
         this.buttonContinue.Enabled = false;
         this.buttonContinue.Font = new System.Drawing.Font ("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.buttonContinue.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
         this.buttonContinue.Location = new System.Drawing.Point (21, 215);
         this.buttonContinue.Margin = new System.Windows.Forms.Padding (4);
         this.buttonContinue.Name = "buttonContinue";
         this.buttonContinue.Size = new System.Drawing.Size (224, 58);
         this.buttonContinue.TabIndex = 3;
         this.buttonContinue.Text = "Continue";
         this.buttonContinue.UseVisualStyleBackColor = false;
         this.buttonContinue.Click += new System.EventHandler (this.buttonContinue_Click);
         // 
         // buttonGetFile
         // 
         this.buttonGetFile.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (234)))), ((int) (((byte) (244)))), ((int) (((byte) (255)))));
         this.buttonGetFile.Font = new System.Drawing.Font ("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.buttonGetFile.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
         this.buttonGetFile.Location = new System.Drawing.Point (413, 100);
         this.buttonGetFile.Margin = new System.Windows.Forms.Padding (4);
         this.buttonGetFile.Name = "buttonGetFile";
         this.buttonGetFile.Size = new System.Drawing.Size (224, 58);
         this.buttonGetFile.TabIndex = 2;
         this.buttonGetFile.Text = "Browse for File";
         this.buttonGetFile.UseVisualStyleBackColor = false;
         this.buttonGetFile.Click += new System.EventHandler (this.buttonGetFile_Click);
         // 
         // label1
         // 
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.label1.Font = new System.Drawing.Font ("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label1.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (177)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
         this.label1.Location = new System.Drawing.Point (15, 12);
         this.label1.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size (484, 26);
         this.label1.TabIndex = 42;
         this.label1.Text = "Location of Data Net System Designer file:";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // DNSLoadProject
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF (9F, 18F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (248)))), ((int) (((byte) (248)))), ((int) (((byte) (236)))));
         this.ClientSize = new System.Drawing.Size (656, 288);
         this.ControlBox = false;
         this.Controls.Add (this.label1);
         this.Controls.Add (this.buttonGetFile);
         this.Controls.Add (this.label2);
         this.Controls.Add (this.buttonCancel);
         this.Controls.Add (this.buttonContinue);
         this.Controls.Add (this.textBoxFileName);
         this.Font = new System.Drawing.Font ("Arial", 12F);
         this.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
         this.Margin = new System.Windows.Forms.Padding (4);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DNSLoadProject";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         // Centred over the owner form passed to ShowDialog.
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "DNS - Load Project";
         // The Load handler writes to the text box, so it is wired only after all controls above
         // exist.
         this.Load += new System.EventHandler (this.DNSLoadProject_Load);
         this.ResumeLayout (false);
         this.PerformLayout ();

      }
      #endregion

   }

}
