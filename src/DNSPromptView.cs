namespace VELVETO {
   /// <summary>
   /// Quick help for viewing the network.
   /// </summary>
   public class DNSPromptView : DNSPrompt {
      public DNSPromptView ()
         : base ("View", "Watch the network.\r\n\r\nClick a location, or the manager at the bottom left, to open a window with the live values of its inputs and outputs.") {
      }
   }
}
