using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSShowNet_Dialog : Form {
      public DNSShowNet_Dialog (DNSDatabase Db) {
         throw new NotImplementedException ();
      }
   }
}
