using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   public class DNSGrid : UserControl {
      public Rectangle Zoom_Location;
      public int Zoom_Level { get { throw new NotImplementedException (); } set { throw new NotImplementedException (); } }
      public DNSSupport.Draw_Types Drawing_Tool { set { throw new NotImplementedException (); } }
      public DNSDatabase Db { set { throw new NotImplementedException (); } }
      public DNSSupport.Designer_Phase Design_Phase { get { throw new NotImplementedException (); } set { throw new NotImplementedException (); } }
      public bool Read_Only { set { throw new NotImplementedException (); } }
      public bool Show_Ranges { get; set; }
      public bool Show_Gridlines { get; set; }
      public Point Grid_Center { get { throw new NotImplementedException (); } }
      public string Selected_Object { get { throw new NotImplementedException (); } set { throw new NotImplementedException (); } }
      public DNSLocation Manager_Location { get { throw new NotImplementedException (); } }
      public DNSGraphic DNS_Graphic { set { throw new NotImplementedException (); } }
      public void Initialize_DNSLocations (Dictionary<string, DNSLocation> Locations) {
         throw new NotImplementedException ();
      }
      public void Build_Background () {
         throw new NotImplementedException ();
      }
      public void Put_Background_On_Grid () {
         throw new NotImplementedException ();
      }
      public void Build_Drawings () {
         throw new NotImplementedException ();
      }
      public void Build_Buttons () {
         throw new NotImplementedException ();
      }
      public void Build_Buttons (string Selected) {
         throw new NotImplementedException ();
      }
      public void Invalidate_Grid () {
         throw new NotImplementedException ();
      }
      public void Set_Selected_Location () {
         throw new NotImplementedException ();
      }
      public void Set_Selected_Location (string Location_Name) {
         throw new NotImplementedException ();
      }
      public void LocationButton_Click (object sender, EventArgs e) {
         throw new NotImplementedException ();
      }
   }
}
