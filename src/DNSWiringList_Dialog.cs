using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSWiringList_Dialog : Form {
      public DNSWiringList_Dialog (DNSDatabase Db) {
         throw new NotImplementedException ();
      }
   }
}
