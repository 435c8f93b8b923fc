/*
 * Explains a network mismatch of the DNM Stick and lets the user retry or disconnect. NoPan must
 * be set before the form is shown, because the label is given no text of its own. The buttons
 * carry DialogResult values, so ShowDialog returns OK or Cancel without any click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// Tells that the DNM Stick is on no network or on another network than the project's. OK
   /// tries the connection again, Cancel disconnects.
   /// </summary>
   public class DNSWrongNetwork : Form {
      private IContainer components;
      private Label labelMessage;
      private Button buttonOK;
      private Button buttonCancel;

      public DNSWrongNetwork () {
         InitializeComponent ();
      }

      /// <summary>
      /// Write-only. True means the stick has joined no network, and false means it joined a
      /// different one. Each set replaces the whole message.
      /// </summary>
      public bool NoPan {
         set {
            if (value) {
               // The double newlines give the paragraph break. The label keeps its fixed 376 by
               // 110 size, so the long lines wrap inside it.
               labelMessage.Text = "The DNM Stick has not joined a Data Net System network.\n\nMake sure the network's modules are powered and in range, then press OK to try again or Cancel to disconnect.";
            }
            else {
               labelMessage.Text = "The DNM Stick is on another Data Net System network than this project's.\n\nPlug in the DNM Stick of this project's network, then press OK to try again or Cancel to disconnect.";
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
         this.labelMessage = new Label ();
         this.buttonOK = new Button ();
         this.buttonCancel = new Button ();
         this.SuspendLayout ();
         this.labelMessage.Location = new Point (12, 12);
         this.labelMessage.Name = "labelMessage";
         this.labelMessage.Size = new Size (376, 110);
         this.labelMessage.TabIndex = 0;
         // With DialogResult set, a click closes a modal form and hands back OK.
         this.buttonOK.DialogResult = DialogResult.OK;
         this.buttonOK.Location = new Point (212, 130);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new Size (85, 30);
         this.buttonOK.TabIndex = 1;
         this.buttonOK.Text = "OK";
         this.buttonCancel.DialogResult = DialogResult.Cancel;
         this.buttonCancel.Location = new Point (303, 130);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new Size (85, 30);
         this.buttonCancel.TabIndex = 2;
         this.buttonCancel.Text = "Cancel";
         // Enter triggers OK, which retries, and Esc triggers Cancel, which disconnects.
         this.AcceptButton = this.buttonOK;
         this.AutoScaleDimensions = new SizeF (7F, 15F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.BackColor = Color.FromArgb (235, 235, 214);
         this.CancelButton = this.buttonCancel;
         this.ClientSize = new Size (400, 172);
         this.Controls.Add (this.labelMessage);
         this.Controls.Add (this.buttonOK);
         this.Controls.Add (this.buttonCancel);
         this.Font = new Font ("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
         this.ForeColor = Color.FromArgb (0, 51, 102);
         // A fixed dialog border with no minimise or maximise box keeps the buttons where the
         // layout places them.
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DNSWrongNetwork";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "DNS - Wrong Network";
         this.ResumeLayout (false);
      }
   }
}
