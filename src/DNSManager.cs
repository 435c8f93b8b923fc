/*
 * A small box with a manager location icon and a "New Location" label. A left press on the icon,
 * the label or the box itself starts a copy drag whose data is this DNSManager control, for a drop
 * target to act on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// The manager's box of the editing phases. Dragging from it onto the grid places a new
   /// location there.
   /// </summary>
   public class DNSManager : UserControl {
      private DNSLocation dnsLocationNew;
      private Label labelNew;

      public DNSManager () {
         InitializeComponent ();
      }

      /// <summary>
      /// Shared by all three MouseDown subscriptions. DoDragDrop does not return until the drop or
      /// cancel, so the Invalidate below runs after the drag ends.
      /// </summary>
      private void DNSManager_MouseDown (object sender, MouseEventArgs e) {
         if (e.Button == MouseButtons.Left) {
            DoDragDrop (this, DragDropEffects.Copy);
            // The drag took the mouse without a MouseLeave; repainted, the icon loses its border.
            dnsLocationNew.Invalidate ();
         }
      }

      private void InitializeComponent () {
         dnsLocationNew = new DNSLocation ();
         labelNew = new Label ();
         SuspendLayout ();
         // 
         // dnsLocationNew
         // 
         dnsLocationNew.BackColor = Color.Transparent;
         dnsLocationNew.Checked = false;
         dnsLocationNew.Location = new Point (20, 4);
         // Makes the icon draw as a manager location.
         dnsLocationNew.Location_Type = DNSSupport.Module_Types.LR_Manager;
         dnsLocationNew.Name = "dnsLocationNew";
         dnsLocationNew.Size = new Size (50, 50);
         dnsLocationNew.TabStop = false;
         // Child controls take their own mouse presses, so the icon and the label are wired to the
         // same handler. Without this, pressing on them would not start a drag.
         dnsLocationNew.MouseDown += new MouseEventHandler (DNSManager_MouseDown);
         // 
         // labelNew
         // 
         labelNew.Location = new Point (0, 50);
         labelNew.Name = "labelNew";
         labelNew.Size = new Size (91, 36);
         labelNew.Text = "New Location";
         labelNew.TextAlign = ContentAlignment.MiddleCenter;
         labelNew.MouseDown += new MouseEventHandler (DNSManager_MouseDown);
         // 
         // DNSManager
         // 
         Controls.Add (dnsLocationNew);
         Controls.Add (labelNew);
         Name = "DNSManager";
         Size = new Size (93, 89);
         MouseDown += new MouseEventHandler (DNSManager_MouseDown);
         ResumeLayout (false);
      }
   }
}
