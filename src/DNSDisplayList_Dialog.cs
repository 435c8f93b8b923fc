using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSDisplayList_Dialog : Form {
      public DNSDisplayList_Dialog (DNSDatabase Db) {
         throw new NotImplementedException ();
      }
   }
}
