/*
 * Supplies the title and text of the quick help for drawing the site plan; the window and its
 * Close button come from DNSPrompt.
 */
namespace VELVETO {
   /// <summary>
   /// Quick help for drawing the site plan.
   /// </summary>
   public class DNSPromptDraw : DNSPrompt {
      public DNSPromptDraw ()
         : base ("Draw", "Draw the site plan of the project.\r\n\r\nRight-click the grid to choose a tool: Location, Line, Rectangle, Ellipse or Image, or to delete the drawing under the mouse. With the left button drag out a shape or the bounds of an image.\r\n\r\nDrag the box at the bottom left onto the grid, or click with the Location tool, to place a location.") {
      }
   }
}
