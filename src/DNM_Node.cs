/*
 * Model 6. Like the manager, it has no terminals, shows statistics counters instead of wired
 * points, and is kept by Remove_Unused_Modules.
 */
using System;
using System.Collections.Generic;

namespace VELVETO {
   public class DNM_Node : DNM_Module {
      public const long Module_Number = 6;
      public const string Model_Number_String = "5022-6";
      public const string Description = "Data Net Node, Range Extender";
      public const string ShortDescription = "Node";

      public DNM_Node (long Mod_Num, long Mod_Addr, int Unit) : base (Mod_Num, Mod_Addr, Unit) {
      }

      /// <summary>
      /// Carries no inputs or outputs; View polls its point statistics.
      /// </summary>
      public override void Build_IO (long DNMMap_ID, DNSDatabase Db) {
         // Replaces any points with the four counters from 0x3B80 to 0x3B8C, so one 16-byte read
         // covers all of them.
         Build_Statistics ();
      }
   }
}
