using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSLocationMap_Dialog : Form {
      public DNSLocationMap_Dialog (DNSDatabase Db) {
         throw new NotImplementedException ();
      }
   }
}
