/*
 * Shows a quick-help window with a title and a text; each subclass passes its own pair to the
 * constructor. The graphic page hands itself in through GraphicForm, and the Close button calls
 * back through it to hide the prompts, so GraphicForm must be set before Close is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// A quick-help prompt of the graphic page: a title and a text. Close hides every prompt
   /// through the page.
   /// </summary>
   public class DNSPrompt : Form {
      private DNSGraphic Graphic_Form;
      private Label labelHelp;
      private Button buttonClose;

      public DNSPrompt (string Title, string Help) {
         InitializeComponent ();
         Text = "DNS - Quick Help: " + Title;
         labelHelp.Text = Help;
         // Width is only known after InitializeComponent has set the client size, so this step
         // must come after it. The window's right edge sits 20 pixels inside the primary screen's
         // working area, 140 pixels from the top, and StartPosition Manual makes the form keep
         // that location.
         Location = new Point (Screen.PrimaryScreen.WorkingArea.Right - Width - 20, 140);
      }

      public DNSGraphic GraphicForm {
         set {
            Graphic_Form = value;
            // An owned form stays in front of its owner and is minimized with it.
            Owner = value.FindForm ();
         }
      }

      private void buttonClose_Click (object sender, EventArgs e) {
         Graphic_Form.Hide_Prompts ();
      }

      private void InitializeComponent () {
         labelHelp = new Label ();
         buttonClose = new Button ();
         SuspendLayout ();
         // 
         // labelHelp
         // 
         labelHelp.Location = new Point (10, 10);
         labelHelp.Name = "labelHelp";
         labelHelp.Size = new Size (300, 160);
         // 
         // buttonClose
         // 
         buttonClose.Location = new Point (215, 175);
         buttonClose.Name = "buttonClose";
         buttonClose.Size = new Size (95, 30);
         buttonClose.TabIndex = 0;
         buttonClose.Text = "Close";
         buttonClose.Click += new EventHandler (buttonClose_Click);
         // 
         // DNSPrompt
         // 
         BackColor = Color.FromArgb (234, 244, 255);
         ClientSize = new Size (320, 215);
         ControlBox = false;
         Controls.Add (labelHelp);
         Controls.Add (buttonClose);
         Font = new Font ("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
         ForeColor = Color.FromArgb (0, 51, 102);
         FormBorderStyle = FormBorderStyle.FixedToolWindow;
         Name = "DNSPrompt";
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.Manual;
         ResumeLayout (false);
      }
   }
}
