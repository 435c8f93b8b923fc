using System;
using System.Collections.Generic;
using System.Data;

namespace VELVETO {
   /// <summary>
   /// One Data Net Module at a location: its model, radio address and unit number.
   /// </summary>
   public class DNM_Module {
      public long DNM_Model;
      public long DNM_Address;
      public int DNM_Unit;

      public DNM_Module (long Mod_Num, long Mod_Addr, int Unit) {
         DNM_Model = Mod_Num;
         DNM_Address = Mod_Addr;
         DNM_Unit = Unit;
      }

      /// <summary>
      /// How many inputs and outputs one module of the model takes.
      /// </summary>
      public static int Terminals (long Model) {
         if (Model == DNM_2A4D.Module_Number || Model == DNM_2A4D_EP.Module_Number) {
            return 6;
         }
         if (Model == DNM_Display.Module_Number || Model == DNM_GateWay.Module_Number) {
            return 32;
         }
         return 0;
      }

      /// <summary>
      /// Makes sure the project has the location Name with its manager module.
      /// </summary>
      public static void Add_Module (string Name, DNSDatabase Db) {
         if (Db == null) {
            return;
         }
         DataTable Dt = new DataTable ();
         long Location_ID = 0;
         Db.Load_Locations (ref Dt);
         foreach (DataRow Dr in Dt.Rows) {
            if (DataBaseHelper.GetBoolean (Dr, "IsManager")) {
               Location_ID = DataBaseHelper.GetInt64 (Dr, "Location_ID");
            }
         }
         if (Location_ID == 0) {
            Location_ID = Db.Insert_Location (Name, 0, 0, true, false, false, true, false, false);
         }
         Db.Load_DNM_Map (ref Dt, Location_ID, DNM_Manager.Module_Number);
         if (Dt.Rows.Count == 0) {
            Db.Insert_DNM_Map (Location_ID, DNM_Manager.Module_Number);
         }
      }
   }
}
