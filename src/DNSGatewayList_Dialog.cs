using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSGatewayList_Dialog : Form {
      public DNSGatewayList_Dialog (DNSDatabase Db) {
         throw new NotImplementedException ();
      }
   }
}
