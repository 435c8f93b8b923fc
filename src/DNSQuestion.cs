using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSQuestion : Form {
      public DNSQuestion (string Caption, string Question) {
         throw new NotImplementedException ();
      }
   }
}
