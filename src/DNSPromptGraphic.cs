/*
 * Supplies the quick-help title Locations and its text on placing, moving, deleting and linking
 * locations; the window comes from DNSPrompt.
 */
namespace VELVETO {
   /// <summary>
   /// Quick help for placing the locations.
   /// </summary>
   public class DNSPromptGraphic : DNSPrompt {
      public DNSPromptGraphic ()
         : base ("Locations", "Place the locations of the network.\r\n\r\nDrag the box at the bottom left onto the grid, or click the grid, to place a location. Drag a location to move it, or onto the Trash to delete it.\r\n\r\nRight-click a location to name it, say what it is, add its inputs and link its outputs to inputs of other locations.") {
      }
   }
}
