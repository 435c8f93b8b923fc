using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSViewIOStatus : Form {
      public DNSViewIOStatus (DNSLocation Location) {
         throw new NotImplementedException ();
      }
   }
}
