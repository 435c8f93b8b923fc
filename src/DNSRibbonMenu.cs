using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSRibbonMenu : UserControl {
      public DNS_Main MainForm { set { throw new NotImplementedException (); } }
      public bool Is_Pinned { get { throw new NotImplementedException (); } }
      public void Expand_Menu () {
         throw new NotImplementedException ();
      }
      public void Set_Buttons () {
         throw new NotImplementedException ();
      }
      public bool Input_Without_Output { set { throw new NotImplementedException (); } }
      public bool Out_Of_Range { set { throw new NotImplementedException (); } }
      public DNSSupport.Designer_Phase Graphic_Phase { set { throw new NotImplementedException (); } }
      public void Set_Diag_Buttons (DNSSupport.DNM_Diagnostic_Mode DMode) {
         throw new NotImplementedException ();
      }
      public void Set_USB_Button () {
         throw new NotImplementedException ();
      }
      public int USB_Button_Status { get { throw new NotImplementedException (); } }
   }
}
