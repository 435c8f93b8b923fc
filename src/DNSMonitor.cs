using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSMonitor : Form {
      public void Set_Message (string Msg) {
         throw new NotImplementedException ();
      }
   }
}
