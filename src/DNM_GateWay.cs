/*
 * Model 5, which DNM_Module.Terminals allows 32 inputs and outputs, the same as the display. It
 * adds nothing to the base module's loading and polling.
 */
using System;
using System.Collections.Generic;

namespace VELVETO {
   public class DNM_GateWay : DNM_Module {
      public const long Module_Number = 5;
      public const string Model_Number_String = "5022-5";
      public const string Description = "Data Net Gateway";
      public const string ShortDescription = "Gateway";

      public DNM_GateWay (long Mod_Num, long Mod_Addr, int Unit) : base (Mod_Num, Mod_Addr, Unit) {
      }
   }
}
