using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSPrint : System.Drawing.Printing.PrintDocument {
      public DNSPrint (DataGridView Grid, string Title, DNSDatabase Db, int Last_Column, int Last_Row) {
         throw new NotImplementedException ();
      }
      public Rectangle Grid_Bounds { set { throw new NotImplementedException (); } }
      public bool Graphic_Display_Mode { set { throw new NotImplementedException (); } }
      public int Starting_Zoom_Level { set { throw new NotImplementedException (); } }
      public Rectangle Zoom_Location { set { throw new NotImplementedException (); } }
   }
}
