using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSDeploy : UserControl {
      public DNS_Main Main_Form { set { throw new NotImplementedException (); } }
      public void Initialize_Deploy () {
         throw new NotImplementedException ();
      }
      public void DataReceived (object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {
         throw new NotImplementedException ();
      }
      public void Connect_Via_USB () {
         throw new NotImplementedException ();
      }
      public void Communications_Tick () {
         throw new NotImplementedException ();
      }
   }
}
