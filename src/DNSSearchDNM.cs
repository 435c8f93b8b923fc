/*
 * A modal dialog that lists the serial port names present when it is built and lets the user
 * choose the one the DNM Stick is on. The first name is selected by default, and OK is turned off
 * when the list is empty. A caller can set Comm_Port before showing the dialog to preselect a
 * port, then read the chosen name back from it after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// Lets the user pick the serial port of the DNM Stick from the ports present now.
   /// </summary>
   public class DNSSearchDNM : Form {
      private IContainer components;
      private Label labelPort;
      private ComboBox comboBoxPorts;
      private Button buttonOK;
      private Button buttonCancel;

      public DNSSearchDNM () {
         InitializeComponent ();
         // The list is filled once, here. A stick plugged in while the dialog is open does not
         // appear until the dialog is built again. Names keep the order the system returns them
         // in, because Sorted is not set.
         comboBoxPorts.Items.AddRange (SerialPort.GetPortNames ());
         if (comboBoxPorts.Items.Count > 0) {
            comboBoxPorts.SelectedIndex = 0;
         }
         // OK is enabled only when at least one port is listed, so an empty port name cannot be
         // confirmed through it.
         buttonOK.Enabled = comboBoxPorts.Items.Count > 0;
      }

      /// <summary>
      /// A port that is not present keeps the first one selected.
      /// </summary>
      public string Comm_Port {
         // With DropDownList style, Text is the selected name, or "" when no item is selected.
         get { return comboBoxPorts.Text; }
         set {
            // Items are the strings from GetPortNames, so the match is an exact, case-sensitive
            // string comparison. For example, setting "COM3" when only "COM1" and "COM4" are
            // listed leaves "COM1" selected.
            if (comboBoxPorts.Items.Contains (value)) {
               comboBoxPorts.SelectedItem = value;
            }
         }
      }

      protected override void Dispose (bool disposing) {
         if (disposing && components != null) {
            components.Dispose ();
         }
         base.Dispose (disposing);
      }

      private void InitializeComponent () {
         this.labelPort = new Label ();
         this.comboBoxPorts = new ComboBox ();
         this.buttonOK = new Button ();
         this.buttonCancel = new Button ();
         this.SuspendLayout ();
         this.labelPort.Location = new Point (12, 15);
         this.labelPort.Name = "labelPort";
         this.labelPort.Size = new Size (150, 23);
         this.labelPort.TabIndex = 0;
         this.labelPort.Text = "DNM Stick Port:";
         // DropDownList blocks typed text, so Comm_Port can only return a listed name or "".
         this.comboBoxPorts.DropDownStyle = ComboBoxStyle.DropDownList;
         this.comboBoxPorts.Location = new Point (168, 12);
         this.comboBoxPorts.Name = "comboBoxPorts";
         this.comboBoxPorts.Size = new Size (160, 23);
         this.comboBoxPorts.TabIndex = 1;
         // With a DialogResult set on the buttons, a click closes the modal dialog with that
         // result, so no Click handlers are needed.
         this.buttonOK.DialogResult = DialogResult.OK;
         this.buttonOK.Location = new Point (152, 55);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new Size (85, 30);
         this.buttonOK.TabIndex = 2;
         this.buttonOK.Text = "OK";
         this.buttonCancel.DialogResult = DialogResult.Cancel;
         this.buttonCancel.Location = new Point (243, 55);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new Size (85, 30);
         this.buttonCancel.TabIndex = 3;
         this.buttonCancel.Text = "Cancel";
         this.AcceptButton = this.buttonOK;
         this.AutoScaleDimensions = new SizeF (7F, 15F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.BackColor = Color.FromArgb (235, 235, 214);
         this.CancelButton = this.buttonCancel;
         this.ClientSize = new Size (340, 97);
         this.Controls.Add (this.labelPort);
         this.Controls.Add (this.comboBoxPorts);
         this.Controls.Add (this.buttonOK);
         this.Controls.Add (this.buttonCancel);
         this.Font = new Font ("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
         this.ForeColor = Color.FromArgb (0, 51, 102);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DNSSearchDNM";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "DNS - Connect DNM Stick";
         this.ResumeLayout (false);
      }
   }
}
