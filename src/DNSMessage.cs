using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSMessage : Form {
      public DNSMessage (string Caption, string Message) {
         throw new NotImplementedException ();
      }
   }
}
