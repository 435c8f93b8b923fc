/*
 * A user control that draws the project plan and lets the user edit it. Redraw rebuilds everything
 * in a fixed order. Build_Background makes a new bitmap with images and grid lines and reloads the
 * drawing rows. Put_Background_On_Grid makes that bitmap the control's background. Build_Drawings
 * paints shapes, output links and ranges onto it. Build_Buttons places the location controls and
 * frames the checked ones. Mouse and drag handlers on the grid and on each location turn clicks
 * and drags into new drawings and new, moved, edited or deleted locations. Each change goes to the
 * database at once and is followed by a full redraw. Zoom_Level, Zoom_Location and Grid_Center
 * convert between world feet and grid pixels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// The plan of the project: background images, grid lines, drawings, links and ranges are
   /// painted on one bitmap that becomes the background, so the transparent location controls on
   /// top show them. A grid point is world feet / Scaling_Values[Zoom_Level] - Zoom_Location +
   /// Grid_Center.
   /// </summary>
   public class DNSGrid : UserControl {
      /// <summary>
      /// The world point shown at Grid_Center, in units of the current zoom level.
      /// </summary>
      public Rectangle Zoom_Location;

      /// <summary>
      /// An index into DNSSupport.Scaling_Values. Set it through Zoom_Level so that Zoom_Location
      /// is rescaled with it.
      /// </summary>
      private int ZoomLevel;
      private DNSSupport.Draw_Types DrawingTool;
      private DNSDatabase Local_Db;
      private DNSSupport.Designer_Phase DesignPhase;
      private bool ReadOnly;
      private bool ShowRanges;
      private bool ShowGridlines;
      /// <summary>
      /// The name of the selected location. Set_Selected_Location() reapplies it.
      /// </summary>
      private string SelectedObject;
      private DNSLocation ManagerLocation;
      private DNSGraphic Graphic;
      /// <summary>
      /// Keyed by upper-case name, so name lookups and clashes ignore case. Initialize_DNSLocations
      /// replaces it with the page's dictionary, so adds and removes here change that dictionary
      /// too.
      /// </summary>
      private Dictionary<string, DNSLocation> Locations = new Dictionary<string, DNSLocation> ();
      /// <summary>
      /// The single bitmap every layer is painted on. After Put_Background_On_Grid it is the same
      /// object as BackgroundImage, so later painting onto it shows on the grid.
      /// </summary>
      private Bitmap Background;
      /// <summary>
      /// The drawing rows from the last Build_Background. Build_Drawings and the hit test both use
      /// this copy, not a fresh query.
      /// </summary>
      private DataTable Drawings = new DataTable ();
      /// <summary>
      /// Decoded library images by Image_ID. A null entry marks an id that could not be loaded, so
      /// it is not queried again. The Db setter disposes and clears it.
      /// </summary>
      private Dictionary<long, Image> Images = new Dictionary<long, Image> ();
      /// <summary>
      /// True only while a shape is being dragged out. Draw_Start and Draw_End hold the press point
      /// and the current point, in grid pixels.
      /// </summary>
      private bool Drawing;
      private Point Draw_Start;
      private Point Draw_End;
      /// <summary>
      /// The screen point of the last press on a location, used for the 4-pixel click test.
      /// </summary>
      private Point Down_Point;
      /// <summary>
      /// The world bounds of an image drag, held until an image is picked from the image menu.
      /// </summary>
      private Rectangle Image_Bounds;
      /// <summary>
      /// The id of the drawing under the right-click that opened the tool menu, or 0; the Delete
      /// item acts on it.
      /// </summary>
      private long Hit_Drawing;

      private IContainer components;
      private ContextMenuStrip contextMenuTools;
      private ToolStripMenuItem toolStripMenuItemLocation;
      private ToolStripMenuItem toolStripMenuItemLine;
      private ToolStripMenuItem toolStripMenuItemRectangle;
      private ToolStripMenuItem toolStripMenuItemEllipse;
      private ToolStripMenuItem toolStripMenuItemImage;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripMenuItem toolStripMenuItemDelete;
      private ContextMenuStrip contextMenuImages;

      public DNSGrid () {
         InitializeComponent ();
      }

      #region Public Properties
      /// <summary>
      /// Zoom_Location is rescaled so the same world point stays at the centre.
      /// </summary>
      public int Zoom_Level {
         get { return ZoomLevel; }
         set {
            // The order matters: the centre is converted to feet with the old level before the
            // level changes, then back to grid units with the new level.
            Point64 Center = new Point64 (Zoom_Location.X, Zoom_Location.Y).To_Feet (ZoomLevel);
            ZoomLevel = value;
            Point P = Center.To_Grid (ZoomLevel);
            Zoom_Location.X = P.X;
            Zoom_Location.Y = P.Y;
         }
      }
      public DNSSupport.Draw_Types Drawing_Tool {
         get { return DrawingTool; }
         set { DrawingTool = value; }
      }
      public DNSDatabase Db {
         get { return Local_Db; }
         set {
            Local_Db = value;
            // Cached images belong to the previous database, so they are disposed and the cache is
            // emptied; the next Build_Background reloads them.
            foreach (Image Img in Images.Values) {
               if (Img != null) {
                  Img.Dispose ();
               }
            }
            Images.Clear ();
         }
      }
      /// <summary>
      /// Every location shown gets the phase too, as its checked tint depends on it.
      /// </summary>
      public DNSSupport.Designer_Phase Design_Phase {
         get { return DesignPhase; }
         set {
            DesignPhase = value;
            foreach (DNSLocation Loc in Locations.Values) {
               Loc.Design_Phase = value;
               Loc.Checked = Loc.Checked;
            }
         }
      }
      public bool Read_Only {
         get { return ReadOnly; }
         set { ReadOnly = value; }
      }
      /// <summary>
      /// Changing either display setting repaints the whole plan at once through Redraw.
      /// </summary>
      public bool Show_Ranges {
         get { return ShowRanges; }
         set {
            ShowRanges = value;
            Redraw ();
         }
      }
      public bool Show_Gridlines {
         get { return ShowGridlines; }
         set {
            ShowGridlines = value;
            Redraw ();
         }
      }
      /// <summary>
      /// Half the current client size. The centre moves when the control is resized, so every grid
      /// position depends on the current size.
      /// </summary>
      public Point Grid_Center {
         get { return new Point (ClientSize.Width / 2, ClientSize.Height / 2); }
      }
      public string Selected_Object {
         get { return SelectedObject; }
         set { SelectedObject = value; }
      }
      public DNSLocation Manager_Location {
         get { return ManagerLocation; }
      }
      public DNSGraphic DNS_Graphic {
         set {
            Graphic = value;
            // Without a main form the menu items get no icons. Otherwise images 0, 1 and 2 of its
            // drawing image list go to Line, Rectangle and Ellipse.
            if (value.Main_Form != null) {
               toolStripMenuItemLine.Image = value.Main_Form.imageListDrawing.Images [0];
               toolStripMenuItemRectangle.Image = value.Main_Form.imageListDrawing.Images [1];
               toolStripMenuItemEllipse.Image = value.Main_Form.imageListDrawing.Images [2];
            }
         }
      }
      #endregion

      #region Coordinates
      /// <summary>
      /// For example, with a 600x400 client and Zoom_Location at 100,100, a world point whose
      /// zoomed value is 100,100 lands at 100-100+300, 100-100+200, which is 300,200, the centre.
      /// </summary>
      public Point World_To_Grid (long X, long Y) {
         Point P = new Point64 (X, Y).To_Grid (ZoomLevel);
         return new Point (P.X - Zoom_Location.X + Grid_Center.X, P.Y - Zoom_Location.Y + Grid_Center.Y);
      }
      /// <summary>
      /// The inverse: the pixel's offset from the centre is added to Zoom_Location before
      /// conversion, so the centre pixel maps back to the world point at Zoom_Location.
      /// </summary>
      public Point64 Grid_To_World (Point P) {
         return new Point64 (P.X - Grid_Center.X + Zoom_Location.X, P.Y - Grid_Center.Y + Zoom_Location.Y).To_Feet (ZoomLevel);
      }
      private Point Center_Of (DNSLocation Loc) {
         return World_To_Grid (Loc.Loc_X, Loc.Loc_Y);
      }
      /// <summary>
      /// The drawing's two corners on the grid; Normal orders them for a rectangle.
      /// </summary>
      private Rectangle Drawing_Bounds (DataRow R, bool Normal) {
         Point A = World_To_Grid (DataBaseHelper.GetInt32 (R, "X1"), DataBaseHelper.GetInt32 (R, "Y1"));
         Point B = World_To_Grid (DataBaseHelper.GetInt32 (R, "X2"), DataBaseHelper.GetInt32 (R, "Y2"));
         if (Normal) {
            return Rectangle.FromLTRB (Math.Min (A.X, B.X), Math.Min (A.Y, B.Y), Math.Max (A.X, B.X), Math.Max (A.Y, B.Y));
         }
         // Unnormalised, Width and Height can be negative, so Right and Bottom still give the
         // second corner; lines rely on this to keep their direction.
         return new Rectangle (A.X, A.Y, B.X - A.X, B.Y - A.Y);
      }
      /// <summary>
      /// The last drawn shape whose outline (an image: its box) lies within 3 pixels of the grid
      /// point, or 0.
      /// </summary>
      public long Drawing_At (Point P) {
         // Later rows overwrite earlier ones, so the last match in table order wins. The
         // inflated-box test is a quick filter before the exact outline test.
         long Id = 0;
         foreach (DataRow R in Drawings.Rows) {
            Rectangle B = Drawing_Bounds (R, true);
            B.Inflate (3, 3);
            if (B.Contains (P) && Near_Outline (R, P)) {
               Id = DataBaseHelper.GetInt64 (R, "Drawing_ID");
            }
         }
         return Id;
      }
      /// <summary>
      /// For a point already inside the shape's box, 3 pixels wider: whether it is within 3
      /// pixels of the line, of the rectangle's sides or of the ellipse's curve.
      /// </summary>
      private bool Near_Outline (DataRow Row, Point P) {
         DNSSupport.Draw_Types Type = (DNSSupport.Draw_Types) DataBaseHelper.GetInt32 (Row, "Draw_Type");
         Rectangle R = Drawing_Bounds (Row, false), N = Drawing_Bounds (Row, true);
         if (Type == DNSSupport.Draw_Types.Line) {
            double Length_Squared = (double) R.Width * R.Width + (double) R.Height * R.Height;
            // T projects P onto the segment and is clamped to 0..1, so a point past either end is
            // measured to that end; a zero-length line uses its start. For example, for a line
            // from 0,0 to 10,0 and P at 5,2, T is 0.5, the nearest point is 5,0, and the squared
            // distance 4 is within 9 (3 pixels squared).
            double T = Length_Squared == 0 ? 0 : Math.Max (0, Math.Min (1, ((P.X - R.Left) * (double) R.Width + (P.Y - R.Top) * (double) R.Height) / Length_Squared));
            double DX = P.X - (R.Left + T * R.Width), DY = P.Y - (R.Top + T * R.Height);
            return DX * DX + DY * DY <= 9;
         }
         if (Type == DNSSupport.Draw_Types.Ellipse) {
            // The point must be inside the ellipse grown by 3 and outside the one shrunk by 3,
            // which gives a band 6 pixels wide along the curve.
            return In_Ellipse (N, 3, P) && !In_Ellipse (N, -3, P);
         }
         if (Type == DNSSupport.Draw_Types.Rectangle) {
            // Excluding the inside of the box shrunk by 3 leaves a border band; the caller's
            // 3-pixel inflate closes that band on the outside.
            N.Inflate (-3, -3);
            return !N.Contains (P);
         }
         // Images, and any other type, are hit anywhere in their inflated box.
         return true;
      }
      private static bool In_Ellipse (Rectangle N, int Grow, Point P) {
         double A = N.Width / 2.0 + Grow, B = N.Height / 2.0 + Grow;
         // A non-positive semi-axis, as when an ellipse under 6 pixels across is shrunk by 3,
         // contains no point.
         if (A <= 0 || B <= 0) {
            return false;
         }
         double DX = (P.X - (N.Left + N.Width / 2.0)) / A, DY = (P.Y - (N.Top + N.Height / 2.0)) / B;
         return DX * DX + DY * DY <= 1;
      }
      #endregion

      #region Layers
      public void Initialize_DNSLocations (Dictionary<string, DNSLocation> Locations) {
         // The page refills the same dictionary, so the previous controls are found on the grid.
         while (Controls.Count > 0) {
            // Disposing a control removes it from Controls, so index 0 is always the next control;
            // this clears the location labels too.
            Controls [0].Dispose ();
         }
         this.Locations = Locations;
         ManagerLocation = null;
         foreach (DNSLocation Loc in Locations.Values) {
            // The manager gets no control on the grid. If several locations are marked as manager,
            // the last one found is kept.
            if (Loc.Is_Manager) {
               ManagerLocation = Loc;
            }
            else {
               Add_Button (Loc);
            }
         }
      }
      /// <summary>
      /// The location and its label both become children of the grid, and the mouse handlers let
      /// the location be clicked, dragged and edited.
      /// </summary>
      private void Add_Button (DNSLocation Loc) {
         Loc.Design_Phase = DesignPhase;
         Loc.Checked = Loc.Checked;
         Loc.MouseDown += new MouseEventHandler (Location_MouseDown);
         Loc.MouseMove += new MouseEventHandler (Location_MouseMove);
         Loc.MouseUp += new MouseEventHandler (Location_MouseUp);
         Controls.Add (Loc);
         Controls.Add (Loc.Location_Label);
      }
      /// <summary>
      /// Background colour, placed library images and grid lines every 50 pixels from world 0,0.
      /// </summary>
      public void Build_Background () {
         // Max with 1 stops a zero-sized control, such as one that is minimised, from asking for
         // an empty bitmap.
         Bitmap Bmp = new Bitmap (Math.Max (1, ClientSize.Width), Math.Max (1, ClientSize.Height));
         using (Graphics G = Graphics.FromImage (Bmp)) {
            G.Clear (BackColor);
            // A failed load is only logged; the grid still gets its colour and grid lines.
            try {
               Drawings = new DataTable ();
               if (Local_Db != null) {
                  Local_Db.Load_Drawings (ref Drawings);
               }
               foreach (DataRow R in Drawings.Rows) {
                  if (DataBaseHelper.GetInt32 (R, "Draw_Type") == (int) DNSSupport.Draw_Types.Image) {
                     Image Img = Get_Image (DataBaseHelper.GetInt64 (R, "Image_ID"));
                     if (Img != null) {
                        G.DrawImage (Img, Drawing_Bounds (R, true));
                     }
                  }
               }
            } catch (Exception E) {
               Console.WriteLine ("Build_Background: " + E.Message);
            }
            if (ShowGridlines) {
               Point O = World_To_Grid (0, 0);
               using (Pen P = new Pen (Color.FromArgb (48, ForeColor))) {
                  // This finds the first line position on the lattice through world 0,0, even when
                  // the origin is off-screen. For example, O.X = -120 gives -20 from %, then 30,
                  // so lines fall at 30, 80, 130 and so on, all 50-pixel steps from -120.
                  for (int X = (O.X % 50 + 50) % 50; X < Bmp.Width; X += 50) {
                     G.DrawLine (P, X, 0, X, Bmp.Height);
                  }
                  for (int Y = (O.Y % 50 + 50) % 50; Y < Bmp.Height; Y += 50) {
                     G.DrawLine (P, 0, Y, Bmp.Width, Y);
                  }
               }
            }
         }
         Background = Bmp;
      }
      private Image Get_Image (long Image_ID) {
         Image Img;
         // On a cache miss the whole image table is loaded, and only the row with this id is
         // decoded.
         if (!Images.TryGetValue (Image_ID, out Img)) {
            DataTable Dt = new DataTable ();
            Local_Db.Load_Images (ref Dt);
            foreach (DataRow R in Dt.Rows) {
               if (DataBaseHelper.GetInt64 (R, "Image_ID") == Image_ID) {
                  try {
                     using (MemoryStream Ms = new MemoryStream (DataBaseHelper.GetByteArray (R, "Image_Data")))
                     using (Image Src = Image.FromStream (Ms)) {
                        // Copying into a new Bitmap lets the stream and the source image be
                        // disposed; an image read from a stream otherwise needs its stream kept
                        // open.
                        Img = new Bitmap (Src);
                     }
                  } catch (Exception E) {
                     Console.WriteLine ("Get_Image: " + E.Message);
                  }
               }
            }
            // The id is cached even when no row matched or decoding failed, so callers must handle
            // a null image.
            Images.Add (Image_ID, Img);
         }
         return Img;
      }
      public void Put_Background_On_Grid () {
         Image Old = BackgroundImage;
         BackgroundImage = Background;
         // The old bitmap is disposed only when it is a different object from the new one.
         if (Old != null && Old != Background) {
            Old.Dispose ();
         }
      }
      /// <summary>
      /// Lines, rectangles and ellipses, then a line for each output from the location of the
      /// input it shows, then the range circles. Circles under 3 pixels are left out, which
      /// happens for short range on the last three zoom levels.
      /// </summary>
      public void Build_Drawings () {
         // This needs the Background and the Drawings rows from Build_Background. Shapes use
         // unnormalised bounds so that lines keep their direction.
         using (Graphics G = Graphics.FromImage (Background)) {
            G.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (DataRow R in Drawings.Rows) {
               using (Pen P = new Pen (DataBaseHelper.GetColor (R, "Color"), 2)) {
                  Draw_Shape (G, P, (DNSSupport.Draw_Types) DataBaseHelper.GetInt32 (R, "Draw_Type"), Drawing_Bounds (R, false));
               }
            }
            try {
               DataTable Dt = new DataTable ();
               if (Local_Db != null) {
                  Local_Db.Load_Outputs (ref Dt);
               }
               foreach (DataRow R in Dt.Rows) {
                  // Origin_ID is the location whose input is shown, and Location_ID is the
                  // location showing it. A link is skipped unless both ends are on the grid.
                  DNSLocation From = Find_Location (DataBaseHelper.GetInt64 (R, "Origin_ID"));
                  DNSLocation To = Find_Location (DataBaseHelper.GetInt64 (R, "Location_ID"));
                  if (From != null && To != null) {
                     G.DrawLine (DNSSupport.IO_DPen, Center_Of (From), Center_Of (To));
                  }
               }
            } catch (Exception E) {
               Console.WriteLine ("Build_Drawings: " + E.Message);
            }
            if (ShowRanges) {
               foreach (DNSLocation Loc in Locations.Values) {
                  // Integer division by the scaling value turns the range in feet into pixels,
                  // rounding down. For example, a range of 100 at a scaling value of 40 gives 2,
                  // which is then skipped.
                  int Radius = (Loc.Is_Long_Range ? DNSSupport.Long_Range : DNSSupport.Short_Range) / DNSSupport.Scaling_Values [ZoomLevel];
                  Point C = Center_Of (Loc);
                  if (!Loc.Is_Manager && Radius >= 3) {
                     // The pen is chosen in this priority: node first, then output, then any other
                     // location.
                     G.DrawEllipse (Loc.Is_Node ? DNSSupport.Router_DPen : Loc.Is_Output ? DNSSupport.IO_DPen : DNSSupport.EndPoint_DPen, C.X - Radius, C.Y - Radius, 2 * Radius, 2 * Radius);
                  }
               }
            }
         }
      }
      private static void Draw_Shape (Graphics G, Pen P, DNSSupport.Draw_Types Type, Rectangle R) {
         // N is R with its corners ordered, so an ellipse or rectangle dragged up or to the left
         // still has a positive size. The line uses R so that it runs from the first corner to the
         // second.
         Rectangle N = Rectangle.FromLTRB (Math.Min (R.Left, R.Right), Math.Min (R.Top, R.Bottom), Math.Max (R.Left, R.Right), Math.Max (R.Top, R.Bottom));
         if (Type == DNSSupport.Draw_Types.Line) {
            G.DrawLine (P, R.Left, R.Top, R.Right, R.Bottom);
         }
         else if (Type == DNSSupport.Draw_Types.Ellipse) {
            G.DrawEllipse (P, N);
         }
         else if (Type == DNSSupport.Draw_Types.Rectangle || Type == DNSSupport.Draw_Types.Image) {
            // An image gets only its frame here; the picture itself was drawn in Build_Background.
            G.DrawRectangle (P, N);
         }
      }
      /// <summary>
      /// A linear search by database id; it returns null when no location has that id.
      /// </summary>
      private DNSLocation Find_Location (long Id) {
         foreach (DNSLocation Loc in Locations.Values) {
            if (Loc.Id == Id) {
               return Loc;
            }
         }
         return null;
      }
      /// <summary>
      /// Passing null leaves every location's checked state as it is.
      /// </summary>
      public void Build_Buttons () {
         Build_Buttons (null);
      }
      /// <summary>
      /// Places each location centred on its world point, with its label under it. A name
      /// checks that location only; null keeps the checks. Checked locations get a frame.
      /// </summary>
      public void Build_Buttons (string Selected) {
         using (Graphics G = Graphics.FromImage (Background))
         using (Pen P = new Pen (ForeColor)) {
            foreach (DNSLocation Loc in Locations.Values) {
               if (!Loc.Is_Manager) {
                  if (Selected != null) {
                     // The comparison ignores case. Set_Selected_Location passes "" instead of
                     // null, which unchecks every location that has a name rather than keeping the
                     // checks.
                     Loc.Checked = String.Compare (Loc.Location_Name, Selected, true) == 0;
                  }
                  Point C = Center_Of (Loc);
                  Loc.Location = new Point (C.X - Loc.Width / 2, C.Y - Loc.Height / 2);
                  Loc.Set_Location_Label ();
                  Loc.Paint_Location (G);
                  // Mono shows only the parent's colour behind a transparent control, so each
                  // location gets its part of the plan, under its own back colour, as background.
                  Bitmap Part = new Bitmap (Loc.Width, Loc.Height);
                  using (Graphics PG = Graphics.FromImage (Part))
                  using (Brush B = new SolidBrush (Loc.BackColor)) {
                     // The plan slice is drawn first, then the location's back colour is filled
                     // over it, so a partly transparent back colour lets the plan show through.
                     PG.DrawImageUnscaled (Background, -Loc.Left, -Loc.Top);
                     PG.FillRectangle (B, 0, 0, Loc.Width, Loc.Height);
                  }
                  // Each build makes a new slice, so the previous one is disposed before it is
                  // replaced.
                  if (Loc.BackgroundImage != null) {
                     Loc.BackgroundImage.Dispose ();
                  }
                  Loc.BackgroundImage = Part;
                  if (Loc.Checked) {
                     // This is painted into Background rather than onto the control, and it lies 2
                     // pixels outside the control on every side.
                     G.DrawRectangle (P, Loc.Left - 2, Loc.Top - 2, Loc.Width + 3, Loc.Height + 3);
                  }
               }
            }
         }
      }
      public void Invalidate_Grid () {
         Invalidate (true);
      }
      /// <summary>
      /// The order matters. The drawings need the fresh bitmap and the rows loaded with it, and the
      /// location slices copy the bitmap only after everything else is on it.
      /// </summary>
      private void Redraw () {
         Build_Background ();
         Put_Background_On_Grid ();
         Build_Drawings ();
         Build_Buttons ();
         Invalidate_Grid ();
      }
      public void Set_Selected_Location () {
         Set_Selected_Location (SelectedObject);
      }
      public void Set_Selected_Location (string Location_Name) {
         SelectedObject = Location_Name;
         Build_Background ();
         Put_Background_On_Grid ();
         Build_Drawings ();
         // Null becomes "" so that Build_Buttons unchecks all locations rather than keeping the
         // previous checks.
         Build_Buttons (Location_Name == null ? "" : Location_Name);
         Invalidate_Grid ();
      }
      #endregion

      #region Editing
      /// <summary>
      /// Every edit handler tests this, so View and any other phase, or read-only mode, leave the
      /// plan unchanged.
      /// </summary>
      private bool Editing {
         get { return !ReadOnly && (DesignPhase == DNSSupport.Designer_Phase.Draw || DesignPhase == DNSSupport.Designer_Phase.Graphic); }
      }
      /// <summary>
      /// After each change the page's location list, the ribbon warnings and the plan follow.
      /// </summary>
      private void Changed () {
         if (Graphic != null) {
            Graphic.Set_Forward_Reverse ();
            if (Graphic.Main_Form != null) {
               Graphic.Main_Form.Check_Locations ();
            }
         }
         Redraw ();
      }
      /// <summary>
      /// A new location at the grid point, named "Location N" with the lowest N not in use.
      /// </summary>
      public DNSLocation Add_Location (Point P) {
         Point64 W = Grid_To_World (P);
         int N = 1;
         // Keys are upper case, so the search ignores case. For example, with Location 1 and
         // Location 3 taken, N becomes 2.
         while (Locations.ContainsKey (("Location " + N).ToUpper ())) {
            N++;
         }
         DNSLocation Loc = new DNSLocation ("Location " + N);
         Loc.Loc_X = (int) W.X;
         Loc.Loc_Y = (int) W.Y;
         // The world point is truncated to int. The Id returned here must be set before the
         // location is added, because later moves, saves and deletes use it.
         Loc.Id = Local_Db.Insert_Location (Loc.Location_Name, Loc.Loc_X, Loc.Loc_Y, false, false, false, false, false, false);
         Locations.Add (Loc.Location_Name.ToUpper (), Loc);
         Add_Button (Loc);
         // Only the new location stays checked.
         foreach (DNSLocation L in Locations.Values) {
            L.Checked = L == Loc;
         }
         SelectedObject = Loc.Location_Name;
         Changed ();
         return Loc;
      }
      /// <summary>
      /// Dropped on the page's trash, the location is deleted with its inputs, its outputs and the
      /// outputs elsewhere that show its inputs. Dropped on the grid, it moves there; anywhere
      /// else it goes back.
      /// </summary>
      public void Drop_Location (DNSLocation Loc, Point Screen_Point) {
         // This runs after the mouse is released, through BeginInvoke from Location_MouseUp.
         Point P = PointToClient (Screen_Point);
         if (Graphic != null && Graphic.In_Trash (Screen_Point)) {
            Local_Db.Delete_Location (Loc.Id);
            Locations.Remove (Loc.Location_Name.ToUpper ());
            Loc.Location_Label.Dispose ();
            Loc.Dispose ();
         }
         else if (ClientRectangle.Contains (P)) {
            Point64 W = Grid_To_World (P);
            Loc.Loc_X = (int) W.X;
            Loc.Loc_Y = (int) W.Y;
            Local_Db.Move_Location (Loc.Id, Loc.Loc_X, Loc.Loc_Y);
         }
         // A drop outside both the trash and the grid saves nothing. The redraw then puts the
         // location back at its stored world point.
         Changed ();
      }
      /// <summary>
      /// Names differ without regard to case: an empty name or one another location has is
      /// refused.
      /// </summary>
      public bool Set_Location_Name (DNSLocation Loc, string Name) {
         DNSLocation Other;
         Name = Name.Trim ();
         // Finding Loc itself under the new key still passes, so a change of case only, such as
         // pump to Pump, is allowed.
         if (Name.Length == 0 || (Locations.TryGetValue (Name.ToUpper (), out Other) && Other != Loc)) {
            return false;
         }
         // The old key is removed before the new one is added, so a change of case only does not
         // make Add find a duplicate key.
         Locations.Remove (Loc.Location_Name.ToUpper ());
         Locations.Add (Name.ToUpper (), Loc);
         Loc.Location_Name = Name;
         Loc.Location_Label.Text = Name;
         Loc.Location_Label.Name = DNSSupport.Name_LocationText (Name);
         Save_Location (Loc);
         return true;
      }
      private void Save_Location (DNSLocation Loc) {
         Local_Db.Update_Location (Loc.Id, Loc.Location_Name, Loc.Is_Input, Loc.Is_Output, Loc.Is_Long_Range, Loc.Is_Low_Powered, Loc.Is_Node);
      }
      /// <summary>
      /// The flags are cleared and set in this order after the dialog closes, so the setters'
      /// rules decide: low powered is dropped beside output or long range.
      /// </summary>
      private void Edit_Location (DNSLocation Loc) {
         // The I/O lists are shown only in the Graphic phase.
         DNSEditLocation F = new DNSEditLocation (Loc, Local_Db, Locations.Values, DesignPhase == DNSSupport.Designer_Phase.Graphic);
         DialogResult R = F.ShowDialog ();
         // Disposing the form leaves its plain public fields readable, and they are read below.
         F.Dispose ();
         if (R == DialogResult.OK) {
            Loc.Location_Type = DNSSupport.Module_Types.Unknown;
            Loc.Is_Input = F.Is_Input;
            Loc.Is_Node = F.Is_Node;
            Loc.Is_Output = F.Is_Output;
            Loc.Is_Long_Range = F.Is_Long_Range;
            Loc.Is_Low_Powered = F.Is_Low_Powered;
            // If the name is refused, the flags still have to be saved, a job that
            // Set_Location_Name would otherwise do.
            if (!Set_Location_Name (Loc, F.Location_Name)) {
               MessageBox.Show ("The name is empty or another location has it.", "DNS - Edit Location", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               Save_Location (Loc);
            }
         }
         // This runs even after Cancel, so the plan is rebuilt either way.
         Changed ();
      }
      #endregion

      #region Events
      /// <summary>
      /// In View a location opens its status window, or brings it to the front; elsewhere it is
      /// selected.
      /// </summary>
      public void LocationButton_Click (object sender, EventArgs e) {
         DNSLocation Loc = (DNSLocation) sender;
         if (DesignPhase == DNSSupport.Designer_Phase.View) {
            // A closed status window is disposed, so a new one is made. If one is still open, it
            // is raised instead.
            if (Loc.Status_Box == null || Loc.Status_Box.IsDisposed) {
               Loc.Status_Box = new DNSViewIOStatus (Loc);
               Loc.Status_Box.Show ();
            }
            else {
               Loc.Status_Box.BringToFront ();
            }
         }
         else {
            Set_Selected_Location (Loc.Location_Name);
         }
      }
      /// <summary>
      /// Click_Set stays while the mouse moves less than 4 pixels, so the press is a click;
      /// otherwise, when editing, the location follows the mouse until it is dropped.
      /// </summary>
      private void Location_MouseDown (object sender, MouseEventArgs e) {
         DNSLocation Loc = (DNSLocation) sender;
         Loc.Click_Set = true;
         Down_Point = Loc.PointToScreen (e.Location);
      }
      private void Location_MouseMove (object sender, MouseEventArgs e) {
         DNSLocation Loc = (DNSLocation) sender;
         Point S = Loc.PointToScreen (e.Location);
         // The distance is horizontal plus vertical, so 2 right and 2 down makes 4 and starts a
         // drag. Once Click_Set is false, further moves follow the mouse with no threshold.
         if (e.Button == MouseButtons.Left && Editing && (!Loc.Click_Set || Math.Abs (S.X - Down_Point.X) + Math.Abs (S.Y - Down_Point.Y) >= 4)) {
            Loc.Click_Set = false;
            Point P = PointToClient (S);
            Loc.Location = new Point (P.X - Loc.Width / 2, P.Y - Loc.Height / 2);
            Loc.Set_Location_Label ();
         }
      }
      private void Location_MouseUp (object sender, MouseEventArgs e) {
         DNSLocation Loc = (DNSLocation) sender;
         // The dialog and the drop run once the mouse is released, as they may take the mouse or
         // dispose the location.
         if (e.Button == MouseButtons.Right) {
            if (Editing) {
               BeginInvoke (new MethodInvoker (delegate { Edit_Location (Loc); }));
            }
         }
         else if (Loc.Click_Set) {
            // A press with no drag counts as a click in any phase, even when editing is off.
            LocationButton_Click (Loc, e);
         }
         else if (Editing) {
            Point P = Loc.PointToScreen (e.Location);
            BeginInvoke (new MethodInvoker (delegate { Drop_Location (Loc, P); }));
         }
         // Cleared here so the next press starts fresh.
         Loc.Click_Set = false;
      }
      /// <summary>
      /// With a shape or image tool the left button drags out its bounds; with the Location tool
      /// a click places a location. In Draw the right button opens the tool menu.
      /// </summary>
      private void DNSGrid_MouseDown (object sender, MouseEventArgs e) {
         if (e.Button == MouseButtons.Left && Editing && DrawingTool != DNSSupport.Draw_Types.None && DrawingTool != DNSSupport.Draw_Types.Location) {
            Drawing = true;
            Draw_Start = Draw_End = e.Location;
         }
      }
      private void DNSGrid_MouseMove (object sender, MouseEventArgs e) {
         if (Drawing) {
            Draw_End = e.Location;
            // Repaints so that DNSGrid_Paint draws the dotted preview at the new point.
            Invalidate ();
         }
      }
      private void DNSGrid_MouseUp (object sender, MouseEventArgs e) {
         if (e.Button == MouseButtons.Right) {
            // The tool menu appears only in the Draw phase; a right-click in Graphic does nothing
            // here.
            if (Editing && DesignPhase == DNSSupport.Designer_Phase.Draw) {
               Hit_Drawing = Drawing_At (e.Location);
               toolStripMenuItemDelete.Enabled = Hit_Drawing != 0;
               foreach (ToolStripItem I in contextMenuTools.Items) {
                  // Only the tool items carry a Tag, so the separator and Delete are skipped, and
                  // the current tool gets the check mark.
                  if (I.Tag != null) {
                     ((ToolStripMenuItem) I).Checked = (DNSSupport.Draw_Types) I.Tag == DrawingTool;
                  }
               }
               contextMenuTools.Show (this, e.Location);
            }
         }
         else if (Drawing) {
            Drawing = false;
            Point64 A = Grid_To_World (Draw_Start);
            Point64 B = Grid_To_World (Draw_End);
            // The world rectangle keeps the drag's direction, so its Width and Height may be
            // negative.
            Rectangle R = new Rectangle ((int) A.X, (int) A.Y, (int) (B.X - A.X), (int) (B.Y - A.Y));
            if (DrawingTool == DNSSupport.Draw_Types.Image) {
               Image_Bounds = R;
               // Nothing is stored until an image is picked from the menu.
               Show_Image_Menu (e.Location);
            }
            else if (Draw_Start != Draw_End) {
               // Other shapes need the mouse to have moved; a plain click stores nothing.
               Local_Db.Insert_Drawing (DrawingTool, R, ForeColor, 0);
            }
            // Redraw also runs after a plain click, which clears the dotted preview.
            Redraw ();
         }
         else if (e.Button == MouseButtons.Left && Editing && DrawingTool == DNSSupport.Draw_Types.Location) {
            Add_Location (e.Location);
         }
      }
      private void DNSGrid_Paint (object sender, PaintEventArgs e) {
         if (Drawing) {
            using (Pen P = new Pen (ForeColor)) {
               P.DashStyle = DashStyle.Dot;
               Draw_Shape (e.Graphics, P, DrawingTool, new Rectangle (Draw_Start.X, Draw_Start.Y, Draw_End.X - Draw_Start.X, Draw_End.Y - Draw_Start.Y));
            }
         }
      }
      private void DNSGrid_DragEnter (object sender, DragEventArgs e) {
         // A drag is accepted only when it carries DNSManager data and editing is allowed.
         e.Effect = Editing && e.Data.GetDataPresent (typeof (DNSManager)) ? DragDropEffects.Copy : DragDropEffects.None;
      }
      private void DNSGrid_DragDrop (object sender, DragEventArgs e) {
         // e.X and e.Y are screen coordinates, so they are converted to grid pixels before the
         // location is placed.
         Add_Location (PointToClient (new Point (e.X, e.Y)));
      }
      private void Tool_Click (object sender, EventArgs e) {
         DNSSupport.Draw_Types Tool = (DNSSupport.Draw_Types) ((ToolStripItem) sender).Tag;
         // With a page attached, the tool is set through the page instead of directly here.
         if (Graphic != null) {
            Graphic.Drawing_Tool = Tool;
         }
         else {
            DrawingTool = Tool;
         }
      }
      private void toolStripMenuItemDelete_Click (object sender, EventArgs e) {
         // Deletes the drawing found under the right-click that opened the menu; the item is
         // disabled when there was none.
         Local_Db.Delete_Drawing (Hit_Drawing);
         Redraw ();
      }
      /// <summary>
      /// Lists the library images that are not hidden; a click gives bounds of the image's own
      /// size at this zoom.
      /// </summary>
      private void Show_Image_Menu (Point P) {
         DataTable Dt = new DataTable ();
         Local_Db.Load_Images (ref Dt);
         contextMenuImages.Items.Clear ();
         foreach (DataRow R in Dt.Rows) {
            if (!DataBaseHelper.GetBoolean (R, "Is_Hidden")) {
               // Each item carries its whole DataRow in Tag for the click handler.
               contextMenuImages.Items.Add (DataBaseHelper.GetString (R, "Image_Name")).Tag = R;
            }
         }
         contextMenuImages.Show (this, P);
      }
      private void contextMenuImages_ItemClicked (object sender, ToolStripItemClickedEventArgs e) {
         DataRow R = (DataRow) e.ClickedItem.Tag;
         // A zero width or height means a click rather than a drag, and then both are replaced.
         // The image's stored size times the scaling value gives world feet that draw at that many
         // pixels; for example, a width of 40 at a scaling value of 10 gives 400 feet, which shows
         // as 40 pixels.
         if (Image_Bounds.Width == 0 || Image_Bounds.Height == 0) {
            Image_Bounds.Width = DataBaseHelper.GetInt32 (R, "Width") * DNSSupport.Scaling_Values [ZoomLevel];
            Image_Bounds.Height = DataBaseHelper.GetInt32 (R, "Height") * DNSSupport.Scaling_Values [ZoomLevel];
         }
         Local_Db.Insert_Drawing (DNSSupport.Draw_Types.Image, Image_Bounds, ForeColor, DataBaseHelper.GetInt64 (R, "Image_ID"));
         Redraw ();
      }
      #endregion

      protected override void Dispose (bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose ();
         }
         base.Dispose (disposing);
      }

      private void InitializeComponent () {
         components = new Container ();
         contextMenuTools = new ContextMenuStrip (components);
         toolStripMenuItemLocation = new ToolStripMenuItem ();
         toolStripMenuItemLine = new ToolStripMenuItem ();
         toolStripMenuItemRectangle = new ToolStripMenuItem ();
         toolStripMenuItemEllipse = new ToolStripMenuItem ();
         toolStripMenuItemImage = new ToolStripMenuItem ();
         toolStripSeparator1 = new ToolStripSeparator ();
         toolStripMenuItemDelete = new ToolStripMenuItem ();
         contextMenuImages = new ContextMenuStrip (components);
         contextMenuTools.SuspendLayout ();
         SuspendLayout ();
         // 
         // contextMenuTools
         // 
         // The tools carry their Draw_Types in Tag; Delete removes the drawing under the mouse.
         contextMenuTools.Items.AddRange (new ToolStripItem [] {
            toolStripMenuItemLocation, toolStripMenuItemLine, toolStripMenuItemRectangle, toolStripMenuItemEllipse,
            toolStripMenuItemImage, toolStripSeparator1, toolStripMenuItemDelete });
         contextMenuTools.Name = "contextMenuTools";
         toolStripMenuItemLocation.Name = "toolStripMenuItemLocation";
         toolStripMenuItemLocation.Tag = DNSSupport.Draw_Types.Location;
         toolStripMenuItemLocation.Text = "Location";
         toolStripMenuItemLocation.Click += new EventHandler (Tool_Click);
         toolStripMenuItemLine.Name = "toolStripMenuItemLine";
         toolStripMenuItemLine.Tag = DNSSupport.Draw_Types.Line;
         toolStripMenuItemLine.Text = "Line";
         toolStripMenuItemLine.Click += new EventHandler (Tool_Click);
         toolStripMenuItemRectangle.Name = "toolStripMenuItemRectangle";
         toolStripMenuItemRectangle.Tag = DNSSupport.Draw_Types.Rectangle;
         toolStripMenuItemRectangle.Text = "Rectangle";
         toolStripMenuItemRectangle.Click += new EventHandler (Tool_Click);
         toolStripMenuItemEllipse.Name = "toolStripMenuItemEllipse";
         toolStripMenuItemEllipse.Tag = DNSSupport.Draw_Types.Ellipse;
         toolStripMenuItemEllipse.Text = "Ellipse";
         toolStripMenuItemEllipse.Click += new EventHandler (Tool_Click);
         toolStripMenuItemImage.Name = "toolStripMenuItemImage";
         toolStripMenuItemImage.Tag = DNSSupport.Draw_Types.Image;
         toolStripMenuItemImage.Text = "Image";
         toolStripMenuItemImage.Click += new EventHandler (Tool_Click);
         toolStripSeparator1.Name = "toolStripSeparator1";
         toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
         toolStripMenuItemDelete.Text = "Delete Drawing";
         toolStripMenuItemDelete.Click += new EventHandler (toolStripMenuItemDelete_Click);
         // 
         // contextMenuImages
         // 
         contextMenuImages.Name = "contextMenuImages";
         contextMenuImages.ItemClicked += new ToolStripItemClickedEventHandler (contextMenuImages_ItemClicked);
         // 
         // DNSGrid
         // 
         AllowDrop = true;
         // With ImageLayout.None the bitmap sits at the top left unscaled, so its pixels line up
         // with grid coordinates.
         BackgroundImageLayout = ImageLayout.None;
         DoubleBuffered = true;
         Name = "DNSGrid";
         MouseDown += new MouseEventHandler (DNSGrid_MouseDown);
         MouseMove += new MouseEventHandler (DNSGrid_MouseMove);
         MouseUp += new MouseEventHandler (DNSGrid_MouseUp);
         Paint += new PaintEventHandler (DNSGrid_Paint);
         DragEnter += new DragEventHandler (DNSGrid_DragEnter);
         DragDrop += new DragEventHandler (DNSGrid_DragDrop);
         contextMenuTools.ResumeLayout (false);
         ResumeLayout (false);
      }
   }
}
