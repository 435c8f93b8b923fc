/*
 * Model 1, the module Add_Module puts at the manager location. Terminals gives it none,
 * Remove_Unused_Modules never deletes it, and View polls its statistics counters instead of
 * points.
 */
using System;
using System.Collections.Generic;

namespace VELVETO {
   public class DNM_Manager : DNM_Module {
      public const long Module_Number = 1;
      public const string Model_Number_String = "5022-1";
      public const string Description = "Data Net Manager";
      public const string ShortDescription = "Manager";

      public DNM_Manager (long Mod_Num, long Mod_Addr, int Unit) : base (Mod_Num, Mod_Addr, Unit) {
      }

      /// <summary>
      /// Carries no inputs or outputs; View polls its point statistics.
      /// </summary>
      public override void Build_IO (long DNMMap_ID, DNSDatabase Db) {
         // Points become the four counters at 0x3B80, 0x3B84, 0x3B88 and 0x3B8C, which sit in one
         // 16-byte block, so Build_Command_List sends a single read.
         Build_Statistics ();
      }
   }
}
