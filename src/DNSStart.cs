using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSStart : UserControl {
      public DNS_Main MainForm { set { throw new NotImplementedException (); } }
      public void Build_Project_List () {
         throw new NotImplementedException ();
      }
   }
}
