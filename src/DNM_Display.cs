/*
 * Model 4 in DNM_Module's lookup tables. Terminals allows it 32 inputs and outputs, which the
 * inherited Build_IO loads and Build_Command_List reads block by block.
 */
using System;
using System.Collections.Generic;

namespace VELVETO {
   public class DNM_Display : DNM_Module {
      public const long Module_Number = 4;
      public const string Model_Number_String = "5022-4";
      public const string Description = "Data Net Display";
      public const string ShortDescription = "Display";

      public DNM_Display (long Mod_Num, long Mod_Addr, int Unit) : base (Mod_Num, Mod_Addr, Unit) {
      }
   }
}
