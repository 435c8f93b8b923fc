using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSPromptGraphic : Form {
      public DNSGraphic GraphicForm { set { throw new NotImplementedException (); } }
   }
}
