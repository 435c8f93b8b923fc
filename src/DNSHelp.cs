using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSHelp : Form {
      public DNSHelp () {
         throw new NotImplementedException ();
      }
      public DNSHelp (string Html_Page) {
         throw new NotImplementedException ();
      }
   }
}
