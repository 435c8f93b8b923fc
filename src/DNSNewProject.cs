using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSNewProject : Form {
      public DNSNewProject (string Project_Name, string Db_File, string Db_Folder) {
         throw new NotImplementedException ();
      }
      public bool Keep_Deployed { get { throw new NotImplementedException (); } set { throw new NotImplementedException (); } }
      public bool New_Project { set { throw new NotImplementedException (); } }
      public string Project_Name { get { throw new NotImplementedException (); } }
   }
}
