/*
 * Model 3 shares the 2A4D's limit of six terminals in DNM_Module.Terminals. Like the 2A4D, it
 * keeps the base Build_IO, which loads the inputs and outputs wired to it.
 */
using System;
using System.Collections.Generic;

namespace VELVETO {
   public class DNM_2A4D_EP : DNM_Module {
      public const long Module_Number = 3;
      public const string Model_Number_String = "5022-3";
      public const string Description = "2A4D Encryption Plus, Battery Powered";
      public const string ShortDescription = "2A4D EP I/O";

      public DNM_2A4D_EP (long Mod_Num, long Mod_Addr, int Unit) : base (Mod_Num, Mod_Addr, Unit) {
      }
   }
}
