using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSSearchDNM : Form {
      public string Comm_Port { get { throw new NotImplementedException (); } set { throw new NotImplementedException (); } }
   }
}
