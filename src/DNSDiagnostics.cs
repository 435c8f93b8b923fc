using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSDiagnostics : UserControl {
      public DNS_Main MainForm { set { throw new NotImplementedException (); } }
      public DNSSupport.DNM_Diagnostic_Mode Diagnostic_Mode { set { throw new NotImplementedException (); } }
      public void Show_Message () {
         throw new NotImplementedException ();
      }
      public void Show_Cancel_Button (bool Show) {
         throw new NotImplementedException ();
      }
      public void Cancel_Diagnostic_Mode () {
         throw new NotImplementedException ();
      }
      public string Update_File_Name { set { throw new NotImplementedException (); } }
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
