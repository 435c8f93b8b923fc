/*
 * Model 2 in DNM_Module's lookup tables. DNM_Module.Terminals gives it six terminals, and it keeps
 * the base Build_IO, which loads the inputs and outputs wired to it.
 */
using System;
using System.Collections.Generic;

namespace VELVETO {
   public class DNM_2A4D : DNM_Module {
      public const long Module_Number = 2;
      public const string Model_Number_String = "5022-2";
      public const string Description = "2 Analog, 4 Digital I/O Module";
      public const string ShortDescription = "2A4D I/O";

      public DNM_2A4D (long Mod_Num, long Mod_Addr, int Unit) : base (Mod_Num, Mod_Addr, Unit) {
      }
   }
}
