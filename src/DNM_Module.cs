using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// One Data Net Module at a location: its model, radio address and unit number.
   /// </summary>
   public class DNM_Module {
      public const int Input_Base = 0x2180;
      public const int Output_Base = 0x2200;
      public const int Statistics_Base = 0x3B80;

      // Every model, in one order, for the pages that look a model up by number or by string.
      public static readonly long[] Module_Numbers = { DNM_Manager.Module_Number, DNM_2A4D.Module_Number, DNM_2A4D_EP.Module_Number, DNM_Display.Module_Number, DNM_GateWay.Module_Number, DNM_Node.Module_Number };
      public static readonly string[] Model_Number_Strings = { DNM_Manager.Model_Number_String, DNM_2A4D.Model_Number_String, DNM_2A4D_EP.Model_Number_String, DNM_Display.Model_Number_String, DNM_GateWay.Model_Number_String, DNM_Node.Model_Number_String };
      public static readonly string[] Short_Descriptions = { DNM_Manager.ShortDescription, DNM_2A4D.ShortDescription, DNM_2A4D_EP.ShortDescription, DNM_Display.ShortDescription, DNM_GateWay.ShortDescription, DNM_Node.ShortDescription };

      public long DNM_Model;
      public long DNM_Address;
      public int DNM_Unit;
      /// <summary>
      /// The points polled in View, keyed by their address in the module's memory: terminal n
      /// of an input at Input_Base + 4 * (n - 1), of an output at Output_Base + 4 * (n - 1).
      /// </summary>
      public SortedDictionary<int, IO_Data> Points = new SortedDictionary<int, IO_Data> ();
      private Dictionary<int, int> Last_Counts = new Dictionary<int, int> ();

      public DNM_Module (long Mod_Num, long Mod_Addr, int Unit) {
         DNM_Model = Mod_Num;
         DNM_Address = Mod_Addr;
         DNM_Unit = Unit;
      }

      /// <summary>
      /// The model string of a model number, such as "5022-2", or "" when unknown.
      /// </summary>
      public static string Model_String (long Model) {
         int Index = Array.IndexOf (Module_Numbers, Model);
         return Index < 0 ? "" : Model_Number_Strings [Index];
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

      /// <summary>
      /// Loads the inputs and outputs wired to the module.
      /// </summary>
      public virtual void Build_IO (long DNMMap_ID, DNSDatabase Db) {
         DataTable Dt = new DataTable ();
         Points.Clear ();
         Db.Load_Map_Inputs (ref Dt, DNMMap_ID);
         Add_Points (Dt, Input_Base);
         Db.Load_Map_Outputs (ref Dt, DNMMap_ID);
         Add_Points (Dt, Output_Base);
      }

      private void Add_Points (DataTable Dt, int Base) {
         foreach (DataRow Dr in Dt.Rows) {
            long Terminal = DataBaseHelper.GetInt64 (Dr, "Terminal");
            Points [Base + 4 * (int)(Terminal - 1)] = new IO_Data (DataBaseHelper.GetString (Dr, "Data_Name"), DataBaseHelper.GetString (Dr, "Data_Type") [0], Terminal);
         }
      }

      /// <summary>
      /// Modules without inputs and outputs show their point statistics: four counters.
      /// </summary>
      protected void Build_Statistics () {
         string[] Names = { "Messages Received", "Replies Sent", "Bad Records", "I/O Polls" };
         Points.Clear ();
         for (int i = 0; i < Names.Length; i++) {
            Points [Statistics_Base + 4 * i] = new IO_Data (Names [i], 'C', i + 1);
         }
      }

      /// <summary>
      /// Appends one read of 16 bytes for each 16-byte block that holds a point.
      /// </summary>
      public virtual void Build_Command_List (List<string> CmdLst) {
         int Block = -1;
         foreach (int Addr in Points.Keys) {
            if ((Addr & ~0xF) != Block) {
               Block = Addr & ~0xF;
               CmdLst.Add (String.Format ("AT+UCAST:{0}=$R-{1:X4}10\r", DNM_Address.ToString ("X16"), Block));
            }
         }
      }

      /// <summary>
      /// Takes the values of the points the record holds: analog ones as floats, the others as
      /// 32-bit integers; counters also show their rate over the last polling pass.
      /// </summary>
      public virtual void Update_Data (S19Helpers S19, double Minutes, DNSViewIOStatus Box) {
         if (!S19.S19_Good || S19.S19_Type != "S3") {
            return;
         }
         foreach (KeyValuePair<int, IO_Data> P in Points) {
            int Offset = P.Key - S19.Address;
            if (Offset < 0 || Offset + 4 > S19.Length) {
               continue;
            }
            string Hex = S19.Data_String.Substring (2 * Offset, 8);
            if (P.Value.IO_Type == 'A') {
               P.Value.Value = S19Helpers.Hex_Float (Hex).ToString ("0.###");
            }
            else {
               int Count = S19Helpers.Hex_Int32 (Hex);
               int Last;
               P.Value.Value = Count.ToString ();
               if (P.Value.IO_Type == 'C' && Minutes > 0 && Last_Counts.TryGetValue (P.Key, out Last)) {
                  P.Value.Value += String.Format (" ({0:0.#}/min)", (Count - Last) / Minutes);
               }
               Last_Counts [P.Key] = Count;
            }
            P.Value.Last_Update = DateTime.Now;
         }
         // A box that is closed or not shown yet has no handle.
         if (Box != null && Box.IsHandleCreated) {
            Box.Show_Module (this);
         }
      }
   }
}
