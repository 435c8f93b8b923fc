namespace VELVETO {
   /// <summary>
   /// Quick help for connecting the DNM stick.
   /// </summary>
   public class DNSPromptConnect : DNSPrompt {
      public DNSPromptConnect ()
         : base ("Connect", "Connect the DNM stick.\r\n\r\nPlug the DNM stick into a USB port of this computer. The program finds it and joins the network of the project. Then click a location to see its values.") {
      }
   }
}
