/*
 * A modal form that edits one location. The constructor copies the location's name and five flags
 * into checkboxes, then either loads the I/O lists from the database or narrows the form to hide
 * them. Each flag change runs Set_Buttons, which enables or greys the other flags and the add
 * buttons. Adding or deleting an input or output writes to the database straight away and then
 * rebuilds every list through Fill_Lists. The name and flags reach the public fields only when OK
 * is pressed, and the caller reads them there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// Edits a location's name and what it is; with Edit_IO also its inputs and the outputs that
   /// show inputs of other locations. Inputs and outputs are saved at once; after OK the grid
   /// applies the name and the flags.
   /// </summary>
   public class DNSEditLocation : Form {
      /// <summary>
      /// These are filled only by buttonOK_Click. After Cancel or Escape they keep their defaults:
      /// a null name and false flags.
      /// </summary>
      public string Location_Name;
      public bool Is_Input;
      public bool Is_Output;
      public bool Is_Node;
      public bool Is_Long_Range;
      public bool Is_Low_Powered;

      /// <summary>
      /// The location being edited. Its Id keys every database call, and Fill_Lists compares it by
      /// reference so that its own inputs are not offered as links.
      /// </summary>
      private DNSLocation Loc;
      private DNSDatabase Local_Db;
      /// <summary>
      /// All locations the caller knows. Name_Of uses them to turn ids into names, and Fill_Lists
      /// uses them to find the owners of linkable inputs.
      /// </summary>
      private IEnumerable<DNSLocation> Locations;
      /// <summary>
      /// This location's input rows, in the same order as listBoxInputs, so a list index picks the
      /// row to delete.
      /// </summary>
      private DataTable Inputs = new DataTable ();
      /// <summary>
      /// This location's output rows, in the same order as listBoxOutputs, so a list index picks
      /// the Output_ID to delete.
      /// </summary>
      private DataTable Outputs = new DataTable ();
      /// <summary>
      /// The inputs of every location, which is the source of the link choices.
      /// </summary>
      private DataTable All_Inputs = new DataTable ();
      /// <summary>
      /// Kept parallel to comboBoxLinks: entry N is the link that combo item N offers.
      /// </summary>
      private List<DNSLink> Links = new List<DNSLink> ();

      private Label labelName;
      private TextBox textBoxName;
      private GroupBox groupBoxType;
      private CheckBox checkBoxInput;
      private CheckBox checkBoxOutput;
      private CheckBox checkBoxNode;
      private CheckBox checkBoxLongRange;
      private CheckBox checkBoxLowPowered;
      private Button buttonOK;
      private Button buttonCancel;
      private GroupBox groupBoxIO;
      private Label labelInputs;
      private ListBox listBoxInputs;
      private TextBox textBoxInput;
      private CheckBox checkBoxAnalog;
      private Button buttonAddInput;
      private Button buttonDeleteInput;
      private Label labelOutputs;
      private ListBox listBoxOutputs;
      private ComboBox comboBoxLinks;
      private ComboBox comboBoxOutputModule;
      private Button buttonAddOutput;
      private Button buttonDeleteOutput;

      /// <summary>
      /// Indexed by comboBoxOutputModule.SelectedIndex, so the order must match that combo's items:
      /// I/O Module, Display, Gateway.
      /// </summary>
      private static readonly long[] Output_Models = { DNM_2A4D.Module_Number, DNM_Display.Module_Number, DNM_GateWay.Module_Number };

      public DNSEditLocation (DNSLocation Location, DNSDatabase Db, IEnumerable<DNSLocation> Locations, bool Edit_IO) {
         InitializeComponent ();
         Loc = Location;
         Local_Db = Db;
         this.Locations = Locations;
         textBoxName.Text = Location.Location_Name;
         checkBoxInput.Checked = Location.Is_Input;
         checkBoxOutput.Checked = Location.Is_Output;
         checkBoxNode.Checked = Location.Is_Node;
         checkBoxLongRange.Checked = Location.Is_Long_Range;
         checkBoxLowPowered.Checked = Location.Is_Low_Powered;
         // When hidden, the I/O group also takes no width, because the form is cut at the group's
         // left edge below.
         groupBoxIO.Visible = Edit_IO;
         if (Edit_IO) {
            Fill_Lists ();
         }
         else {
            // groupBoxIO starts at x 230, so the client becomes 230 wide and keeps only the name,
            // the flags and OK/Cancel.
            ClientSize = new Size (groupBoxIO.Left, ClientSize.Height);
         }
         // The CheckedChanged events raised while the flags were set above may already have run
         // this; calling it here covers flags that did not change from unchecked.
         Set_Buttons ();
      }

      /// <summary>
      /// Low powered excludes output and long range, as in DNSLocation; inputs are added to an
      /// input location and links to an output location.
      /// </summary>
      private void Set_Buttons () {
         // For example, with Output checked, Low Powered is greyed out; with Low Powered checked,
         // both Output and Long Range are greyed out. A greyed-out box keeps whatever check it
         // already had.
         checkBoxLowPowered.Enabled = !checkBoxOutput.Checked && !checkBoxLongRange.Checked;
         checkBoxOutput.Enabled = !checkBoxLowPowered.Checked;
         checkBoxLongRange.Enabled = !checkBoxLowPowered.Checked;
         // Unchecking Input or Output blocks new entries only; saved inputs and outputs stay
         // listed and can still be deleted.
         buttonAddInput.Enabled = checkBoxInput.Checked;
         buttonAddOutput.Enabled = checkBoxOutput.Checked;
      }

      /// <summary>
      /// A linear search by id over the caller's locations.
      /// </summary>
      private string Name_Of (long Id) {
         foreach (DNSLocation L in Locations) {
            if (L.Id == Id) {
               return L.Location_Name;
            }
         }
         // An unknown id gives an empty name, so that output shows as ": " followed by the data
         // name.
         return "";
      }

      /// <summary>
      /// Reloads all three tables and rebuilds both lists and the link choices from scratch. That
      /// keeps list indexes aligned with table rows, which is why every insert and delete calls it.
      /// </summary>
      private void Fill_Lists () {
         Local_Db.Load_Inputs (ref Inputs, Loc.Id);
         Local_Db.Load_Outputs (ref Outputs, Loc.Id);
         Local_Db.Load_Inputs (ref All_Inputs);
         listBoxInputs.Items.Clear ();
         foreach (DataRow R in Inputs.Rows) {
            // Each entry is the data name followed by its Data_Type value in brackets.
            listBoxInputs.Items.Add (DataBaseHelper.GetString (R, "Data_Name") + " (" + DataBaseHelper.GetString (R, "Data_Type") + ")");
         }
         listBoxOutputs.Items.Clear ();
         foreach (DataRow R in Outputs.Rows) {
            // Shows the name of the location the value comes from, then the data name.
            listBoxOutputs.Items.Add (Name_Of (DataBaseHelper.GetInt64 (R, "Origin_ID")) + ": " + DataBaseHelper.GetString (R, "Data_Name"));
         }
         // Each input of another location can be shown here: a remote link.
         Links.Clear ();
         // Links and comboBoxLinks are cleared and filled together so their indexes stay paired.
         comboBoxLinks.Items.Clear ();
         foreach (DataRow R in All_Inputs.Rows) {
            foreach (DNSLocation Other in Locations) {
               // Each input row is matched to its owning location. Rows owned by this location, or
               // by no listed location, add no choice.
               if (Other != Loc && Other.Id == DataBaseHelper.GetInt64 (R, "Location_ID")) {
                  // The link keeps the input's Data_ID, which buttonAddOutput_Click stores as the
                  // output's source.
                  Links.Add (new DNSLink (DataBaseHelper.GetString (R, "Data_Name"), 'R', DataBaseHelper.GetInt64 (R, "Data_ID"), false, Other));
                  comboBoxLinks.Items.Add (Other.Location_Name + ": " + DataBaseHelper.GetString (R, "Data_Name"));
               }
            }
         }
      }

      private void checkBox_CheckedChanged (object sender, EventArgs e) {
         Set_Buttons ();
      }

      /// <summary>
      /// A battery powered location measures on the 2A4D EP, others on the 2A4D.
      /// </summary>
      private void buttonAddInput_Click (object sender, EventArgs e) {
         // Whitespace-only text is ignored. The trimmed text is stored, and the box is cleared
         // only after a successful insert call.
         if (textBoxInput.Text.Trim ().Length > 0) {
            // Analog checked stores 'A', otherwise 'D'. The module comes from the Low Powered box
            // as it is checked now, even if that flag has not yet been saved with OK.
            Local_Db.Insert_Input (Loc.Id, textBoxInput.Text.Trim (), checkBoxAnalog.Checked ? 'A' : 'D',
               checkBoxLowPowered.Checked ? DNM_2A4D_EP.Module_Number : DNM_2A4D.Module_Number);
            textBoxInput.Text = "";
            Fill_Lists ();
         }
      }

      private void buttonDeleteInput_Click (object sender, EventArgs e) {
         // With nothing selected the click does nothing.
         if (listBoxInputs.SelectedIndex >= 0) {
            // The row is deleted by its Data_ID, taken from the Inputs row at the selected list
            // index.
            Local_Db.Delete_Input (DataBaseHelper.GetInt64 (Inputs.Rows [listBoxInputs.SelectedIndex], "Data_ID"));
            Fill_Lists ();
         }
      }

      /// <summary>
      /// The value is driven on a 2A4D, shown on a display or exposed by a gateway, as chosen.
      /// </summary>
      private void buttonAddOutput_Click (object sender, EventArgs e) {
         // A link must be chosen. The module combo is a drop-down list preset to index 0, so its
         // index always falls inside Output_Models.
         if (comboBoxLinks.SelectedIndex >= 0) {
            DNSLink Link = Links [comboBoxLinks.SelectedIndex];
            // Stores this location as the one showing the value, the linked input's Data_ID as its
            // source, and the chosen module number.
            Local_Db.Insert_Output (Loc.Id, Link.Data_ID, Output_Models [comboBoxOutputModule.SelectedIndex]);
            Fill_Lists ();
         }
      }

      private void buttonDeleteOutput_Click (object sender, EventArgs e) {
         if (listBoxOutputs.SelectedIndex >= 0) {
            // The output is deleted by its Output_ID, taken from the matching Outputs row.
            Local_Db.Delete_Output (DataBaseHelper.GetInt64 (Outputs.Rows [listBoxOutputs.SelectedIndex], "Output_ID"));
            Fill_Lists ();
         }
      }

      /// <summary>
      /// The name is copied untrimmed and unchecked. DNSGrid.Set_Location_Name trims it and refuses
      /// an empty or duplicate name. Setting DialogResult closes the modal form.
      /// </summary>
      private void buttonOK_Click (object sender, EventArgs e) {
         Location_Name = textBoxName.Text;
         Is_Input = checkBoxInput.Checked;
         Is_Output = checkBoxOutput.Checked;
         Is_Node = checkBoxNode.Checked;
         Is_Long_Range = checkBoxLongRange.Checked;
         Is_Low_Powered = checkBoxLowPowered.Checked;
         DialogResult = DialogResult.OK;
      }

      private void InitializeComponent () {
         labelName = new Label ();
         textBoxName = new TextBox ();
         groupBoxType = new GroupBox ();
         checkBoxInput = new CheckBox ();
         checkBoxOutput = new CheckBox ();
         checkBoxNode = new CheckBox ();
         checkBoxLongRange = new CheckBox ();
         checkBoxLowPowered = new CheckBox ();
         buttonOK = new Button ();
         buttonCancel = new Button ();
         groupBoxIO = new GroupBox ();
         labelInputs = new Label ();
         listBoxInputs = new ListBox ();
         textBoxInput = new TextBox ();
         checkBoxAnalog = new CheckBox ();
         buttonAddInput = new Button ();
         buttonDeleteInput = new Button ();
         labelOutputs = new Label ();
         listBoxOutputs = new ListBox ();
         comboBoxLinks = new ComboBox ();
         comboBoxOutputModule = new ComboBox ();
         buttonAddOutput = new Button ();
         buttonDeleteOutput = new Button ();
         groupBoxType.SuspendLayout ();
         groupBoxIO.SuspendLayout ();
         SuspendLayout ();
         // 
         // labelName
         // 
         labelName.Location = new Point (12, 12);
         labelName.Name = "labelName";
         labelName.Size = new Size (205, 20);
         labelName.Text = "Location Name";
         // 
         // textBoxName
         // 
         textBoxName.Location = new Point (12, 35);
         textBoxName.Name = "textBoxName";
         textBoxName.Size = new Size (205, 22);
         textBoxName.TabIndex = 0;
         // 
         // groupBoxType
         // 
         groupBoxType.Controls.Add (checkBoxInput);
         groupBoxType.Controls.Add (checkBoxOutput);
         groupBoxType.Controls.Add (checkBoxNode);
         groupBoxType.Controls.Add (checkBoxLongRange);
         groupBoxType.Controls.Add (checkBoxLowPowered);
         groupBoxType.Location = new Point (12, 70);
         groupBoxType.Name = "groupBoxType";
         groupBoxType.Size = new Size (205, 180);
         groupBoxType.TabIndex = 1;
         groupBoxType.Text = "Location Is";
         checkBoxInput.Location = new Point (12, 25);
         checkBoxInput.Name = "checkBoxInput";
         checkBoxInput.Size = new Size (185, 24);
         checkBoxInput.Text = "Input";
         checkBoxInput.CheckedChanged += new EventHandler (checkBox_CheckedChanged);
         checkBoxOutput.Location = new Point (12, 54);
         checkBoxOutput.Name = "checkBoxOutput";
         checkBoxOutput.Size = new Size (185, 24);
         checkBoxOutput.Text = "Output";
         checkBoxOutput.CheckedChanged += new EventHandler (checkBox_CheckedChanged);
         // Node has no CheckedChanged handler, because no rule in Set_Buttons depends on it.
         checkBoxNode.Location = new Point (12, 83);
         checkBoxNode.Name = "checkBoxNode";
         checkBoxNode.Size = new Size (185, 24);
         checkBoxNode.Text = "Node (Extender)";
         checkBoxLongRange.Location = new Point (12, 112);
         checkBoxLongRange.Name = "checkBoxLongRange";
         checkBoxLongRange.Size = new Size (185, 24);
         checkBoxLongRange.Text = "Long Range";
         checkBoxLongRange.CheckedChanged += new EventHandler (checkBox_CheckedChanged);
         checkBoxLowPowered.Location = new Point (12, 141);
         checkBoxLowPowered.Name = "checkBoxLowPowered";
         checkBoxLowPowered.Size = new Size (185, 24);
         checkBoxLowPowered.Text = "Low Powered (Battery)";
         checkBoxLowPowered.CheckedChanged += new EventHandler (checkBox_CheckedChanged);
         // 
         // buttonOK
         // 
         buttonOK.Location = new Point (12, 268);
         buttonOK.Name = "buttonOK";
         buttonOK.Size = new Size (95, 30);
         buttonOK.TabIndex = 2;
         buttonOK.Text = "OK";
         buttonOK.Click += new EventHandler (buttonOK_Click);
         // 
         // buttonCancel
         // 
         buttonCancel.DialogResult = DialogResult.Cancel;
         buttonCancel.Location = new Point (122, 268);
         buttonCancel.Name = "buttonCancel";
         buttonCancel.Size = new Size (95, 30);
         buttonCancel.TabIndex = 3;
         buttonCancel.Text = "Cancel";
         // 
         // groupBoxIO
         // 
         groupBoxIO.Controls.Add (labelInputs);
         groupBoxIO.Controls.Add (listBoxInputs);
         groupBoxIO.Controls.Add (textBoxInput);
         groupBoxIO.Controls.Add (checkBoxAnalog);
         groupBoxIO.Controls.Add (buttonAddInput);
         groupBoxIO.Controls.Add (buttonDeleteInput);
         groupBoxIO.Controls.Add (labelOutputs);
         groupBoxIO.Controls.Add (listBoxOutputs);
         groupBoxIO.Controls.Add (comboBoxLinks);
         groupBoxIO.Controls.Add (comboBoxOutputModule);
         groupBoxIO.Controls.Add (buttonAddOutput);
         groupBoxIO.Controls.Add (buttonDeleteOutput);
         // The left edge of 230 is the width the constructor keeps when I/O editing is off.
         groupBoxIO.Location = new Point (230, 12);
         groupBoxIO.Name = "groupBoxIO";
         groupBoxIO.Size = new Size (330, 286);
         groupBoxIO.TabIndex = 4;
         groupBoxIO.Text = "Inputs and Outputs";
         labelInputs.Location = new Point (10, 22);
         labelInputs.Name = "labelInputs";
         labelInputs.Size = new Size (150, 18);
         labelInputs.Text = "Inputs Measured Here";
         listBoxInputs.Location = new Point (10, 42);
         listBoxInputs.Name = "listBoxInputs";
         listBoxInputs.Size = new Size (150, 130);
         textBoxInput.Location = new Point (10, 180);
         textBoxInput.Name = "textBoxInput";
         textBoxInput.Size = new Size (150, 22);
         checkBoxAnalog.Location = new Point (10, 208);
         checkBoxAnalog.Name = "checkBoxAnalog";
         checkBoxAnalog.Size = new Size (150, 24);
         checkBoxAnalog.Text = "Analog";
         buttonAddInput.Location = new Point (10, 242);
         buttonAddInput.Name = "buttonAddInput";
         buttonAddInput.Size = new Size (72, 30);
         buttonAddInput.Text = "Add";
         buttonAddInput.Click += new EventHandler (buttonAddInput_Click);
         buttonDeleteInput.Location = new Point (88, 242);
         buttonDeleteInput.Name = "buttonDeleteInput";
         buttonDeleteInput.Size = new Size (72, 30);
         buttonDeleteInput.Text = "Delete";
         buttonDeleteInput.Click += new EventHandler (buttonDeleteInput_Click);
         labelOutputs.Location = new Point (170, 22);
         labelOutputs.Name = "labelOutputs";
         labelOutputs.Size = new Size (150, 18);
         labelOutputs.Text = "Outputs Shown Here";
         listBoxOutputs.Location = new Point (170, 42);
         listBoxOutputs.Name = "listBoxOutputs";
         listBoxOutputs.Size = new Size (150, 130);
         // A drop-down list allows only listed items, so SelectedIndex always maps into Links or
         // is -1.
         comboBoxLinks.DropDownStyle = ComboBoxStyle.DropDownList;
         comboBoxLinks.Location = new Point (170, 180);
         comboBoxLinks.Name = "comboBoxLinks";
         comboBoxLinks.Size = new Size (150, 24);
         comboBoxOutputModule.DropDownStyle = ComboBoxStyle.DropDownList;
         // This item order must match Output_Models.
         comboBoxOutputModule.Items.AddRange (new object[] { "I/O Module", "Display", "Gateway" });
         comboBoxOutputModule.Location = new Point (170, 211);
         comboBoxOutputModule.Name = "comboBoxOutputModule";
         comboBoxOutputModule.Size = new Size (150, 24);
         comboBoxOutputModule.SelectedIndex = 0;
         buttonAddOutput.Location = new Point (170, 242);
         buttonAddOutput.Name = "buttonAddOutput";
         buttonAddOutput.Size = new Size (72, 30);
         buttonAddOutput.Text = "Link";
         buttonAddOutput.Click += new EventHandler (buttonAddOutput_Click);
         buttonDeleteOutput.Location = new Point (248, 242);
         buttonDeleteOutput.Name = "buttonDeleteOutput";
         buttonDeleteOutput.Size = new Size (72, 30);
         buttonDeleteOutput.Text = "Delete";
         buttonDeleteOutput.Click += new EventHandler (buttonDeleteOutput_Click);
         // 
         // DNSEditLocation
         // 
         AcceptButton = buttonOK;
         BackColor = Color.FromArgb (235, 235, 214);
         CancelButton = buttonCancel;
         ClientSize = new Size (572, 310);
         Controls.Add (labelName);
         Controls.Add (textBoxName);
         Controls.Add (groupBoxType);
         Controls.Add (buttonOK);
         Controls.Add (buttonCancel);
         Controls.Add (groupBoxIO);
         Font = new Font ("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
         ForeColor = Color.FromArgb (0, 51, 102);
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "DNSEditLocation";
         ShowIcon = false;
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         Text = "DNS - Edit Location";
         groupBoxType.ResumeLayout (false);
         groupBoxIO.ResumeLayout (false);
         groupBoxIO.PerformLayout ();
         ResumeLayout (false);
         PerformLayout ();
      }
   }
}
