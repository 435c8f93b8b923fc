namespace VELVETO
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Prints a report grid under its title: columns 0 to Last_Column and rows 0 to Last_Row, as
    /// many rows per page as fit, with the column headers on every page. In graphic display mode
    /// the first page also shows the network map above the table.
    /// </summary>
    public class DNSPrint : PrintDocument
    {
        private DataGridView Grid;
        private string Title;
        private DNSDatabase Db;
        private int Last_Column;
        private int Last_Row;
        private int Next_Row;
        private bool First_Page;
        private Rectangle GridBounds;
        private bool GraphicDisplayMode;
        private int StartingZoomLevel;
        private Rectangle ZoomLocation;
        private Font Title_Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
        private Font Header_Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
        private Font Cell_Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);

        public DNSPrint(DataGridView Grid, string Title, DNSDatabase Db, int Last_Column, int Last_Row)
        {
            this.Grid = Grid;
            this.Title = Title;
            this.Db = Db;
            this.Last_Column = Last_Column;
            this.Last_Row = Last_Row;
        }

        /// <summary>
        /// The area of the network in feet (Find_DNS_Area); the printed map always takes it in.
        /// </summary>
        public Rectangle Grid_Bounds
        {
            set { GridBounds = value; }
        }

        public bool Graphic_Display_Mode
        {
            set { GraphicDisplayMode = value; }
        }

        public int Starting_Zoom_Level
        {
            set { StartingZoomLevel = value; }
        }

        /// <summary>
        /// The map's view centre divided by the zoom value, as DNSGrid keeps it.
        /// </summary>
        public Rectangle Zoom_Location
        {
            set { ZoomLocation = value; }
        }

        /// <summary>
        /// Print and preview can run on one document, so each run starts again at the first row.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            Next_Row = 0;
            First_Page = true;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics G = e.Graphics;
            Rectangle Page = e.MarginBounds;
            StringFormat Format = new StringFormat(StringFormatFlags.NoWrap);
            Format.Alignment = StringAlignment.Center;
            Format.LineAlignment = StringAlignment.Center;
            Format.Trimming = StringTrimming.EllipsisCharacter;
            float Y = Page.Top;
            float Row_Height = Cell_Font.GetHeight(G) + 8;
            float Total_Width = 0;
            int Column;

            G.DrawString(Title, Title_Font, Brushes.Black, new RectangleF(Page.Left, Y, Page.Width, Title_Font.GetHeight(G)), Format);
            Y += Title_Font.GetHeight(G) * 1.5f;
            if (GraphicDisplayMode && First_Page)
            {
                Rectangle Map = new Rectangle(Page.Left, (int)Y, Page.Width, (Page.Bottom - (int)Y) / 2);
                Print_Map(G, Map);
                Y = Map.Bottom + Row_Height;
            }
            First_Page = false;

            // Columns keep their widths in the grid relative to each other, across the page.
            for (Column = 0; Column <= Last_Column; Column++)
            {
                Total_Width += Grid.Columns[Column].Width;
            }
            Print_Row(G, Page, Y, Row_Height, Total_Width, -1, Format);
            Y += Row_Height;
            while (Next_Row <= Last_Row && Y + Row_Height <= Page.Bottom)
            {
                Print_Row(G, Page, Y, Row_Height, Total_Width, Next_Row, Format);
                Y += Row_Height;
                Next_Row++;
            }
            e.HasMorePages = Next_Row <= Last_Row;
        }

        /// <summary>
        /// Row -1 is the column headers. Each cell keeps the horizontal alignment of its style.
        /// </summary>
        private void Print_Row(Graphics G, Rectangle Page, float Y, float Row_Height, float Total_Width, int Row, StringFormat Format)
        {
            float X = Page.Left;
            for (int Column = 0; Column <= Last_Column; Column++)
            {
                float Width = Grid.Columns[Column].Width * Page.Width / Total_Width;
                RectangleF Cell = new RectangleF(X, Y, Width, Row_Height);
                DataGridViewCellStyle Style = Row < 0 ? Grid.Columns[Column].HeaderCell.InheritedStyle : Grid[Column, Row].InheritedStyle;
                object Value = Row < 0 ? Grid.Columns[Column].HeaderText : Grid[Column, Row].Value;
                string Alignment = Style.Alignment.ToString();
                Format.Alignment = Alignment.EndsWith("Center") ? StringAlignment.Center : Alignment.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Near;
                if (Row < 0)
                {
                    G.FillRectangle(Brushes.Gainsboro, Cell);
                }
                G.DrawRectangle(Pens.Gray, Cell.X, Cell.Y, Cell.Width, Cell.Height);
                Cell.Inflate(-3, 0);
                G.DrawString(Convert.ToString(Value), Row < 0 ? Header_Font : Cell_Font, Brushes.Black, Cell, Format);
                X += Width;
            }
        }

        /// <summary>
        /// Draws the map as DNSGrid shows it, one page unit for one grid unit: from the starting
        /// zoom level and view centre, zoomed out one level at a time until the view takes in
        /// Grid_Bounds with 20 units to spare for the marks (or the last level is reached).
        /// </summary>
        private void Print_Map(Graphics G, Rectangle Map)
        {
            Point Center = new Point(Map.Width / 2, Map.Height / 2);
            int Level = Math.Max(0, Math.Min(DNSSupport.Scaling_Values.Length - 1, StartingZoomLevel));
            Rectangle View;
            Rectangle Needed;
            DataTable Table = new DataTable();

            while (true)
            {
                View = DNSSupport.Calculate_Display_Extents(Center, Level);
                View.Offset(ZoomLocation.X * DNSSupport.Scaling_Values[Level], ZoomLocation.Y * DNSSupport.Scaling_Values[Level]);
                Needed = GridBounds;
                Needed.Inflate(20 * DNSSupport.Scaling_Values[Level], 20 * DNSSupport.Scaling_Values[Level]);
                if (View.Contains(Needed) || Level == DNSSupport.Scaling_Values.Length - 1)
                {
                    break;
                }
                Level++;
            }
            float Scale = DNSSupport.Scaling_Values[Level];
            G.DrawRectangle(Pens.Black, Map);
            G.SetClip(Map);
            G.TranslateTransform(Map.Left - View.X / Scale, Map.Top - View.Y / Scale);
            try
            {
                // The site plan is printed only while "Print Background" is checked on the map.
                string Print_Background = (string)Application.UserAppDataRegistry.GetValue("PrintBackground", "1");
                if (Print_Background.Length != 0)
                {
                    Print_Background_Drawings(G, Scale);
                }
                Db.Load_Locations(ref Table);
                foreach (DataRow Row in Table.Rows)
                {
                    float X = DataBaseHelper.GetInt32(Row, "XPos") / Scale;
                    float Y = DataBaseHelper.GetInt32(Row, "YPos") / Scale;
                    Pen Location_Pen = DNSSupport.EndPoint_DPen;
                    if (DataBaseHelper.GetBoolean(Row, "IsManager"))
                    {
                        Location_Pen = DNSSupport.Manager_DPen;
                    }
                    else if (DataBaseHelper.GetBoolean(Row, "IsNode"))
                    {
                        Location_Pen = DNSSupport.Router_DPen;
                    }
                    else if (DataBaseHelper.GetBoolean(Row, "IsOutput"))
                    {
                        Location_Pen = DNSSupport.IO_DPen;
                    }
                    using (Brush Location_Brush = new SolidBrush(Location_Pen.Color))
                    {
                        G.FillEllipse(Location_Brush, X - 5, Y - 5, 10, 10);
                    }
                    G.DrawString(DataBaseHelper.GetString(Row, "Location"), Cell_Font, Brushes.Black, X + 7, Y - Cell_Font.GetHeight(G) / 2);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("DNSPrint map: " + Ex.Message);
            }
            G.ResetTransform();
            G.ResetClip();
        }

        /// <summary>
        /// The lines, rectangles, ellipses and images of the site plan, in feet.
        /// </summary>
        private void Print_Background_Drawings(Graphics G, float Scale)
        {
            DataTable Drawings = new DataTable();
            DataTable Images = new DataTable();
            Db.Load_Drawings(ref Drawings);
            Db.Load_Images(ref Images);
            foreach (DataRow Row in Drawings.Rows)
            {
                RectangleF Bounds = RectangleF.FromLTRB(DataBaseHelper.GetInt32(Row, "X1") / Scale, DataBaseHelper.GetInt32(Row, "Y1") / Scale,
                    DataBaseHelper.GetInt32(Row, "X2") / Scale, DataBaseHelper.GetInt32(Row, "Y2") / Scale);
                using (Pen Line_Pen = new Pen(Color.FromArgb(DataBaseHelper.GetInt32(Row, "Color"))))
                {
                    switch ((DNSSupport.Draw_Types)DataBaseHelper.GetInt32(Row, "Draw_Type"))
                    {
                        case DNSSupport.Draw_Types.Line:
                            G.DrawLine(Line_Pen, Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom);
                            break;
                        case DNSSupport.Draw_Types.Rectangle:
                            G.DrawRectangle(Line_Pen, Math.Min(Bounds.Left, Bounds.Right), Math.Min(Bounds.Top, Bounds.Bottom), Math.Abs(Bounds.Width), Math.Abs(Bounds.Height));
                            break;
                        case DNSSupport.Draw_Types.Ellipse:
                            G.DrawEllipse(Line_Pen, Bounds);
                            break;
                        case DNSSupport.Draw_Types.Image:
                            foreach (DataRow Image_Row in Images.Select("Image_ID = " + DataBaseHelper.GetInt64(Row, "Image_ID")))
                            {
                                using (MemoryStream Stream = new MemoryStream(DataBaseHelper.GetByteArray(Image_Row, "Image_Data")))
                                using (Image Picture = Image.FromStream(Stream))
                                {
                                    G.DrawImage(Picture, Bounds);
                                }
                            }
                            break;
                    }
                }
            }
        }
    }
}
