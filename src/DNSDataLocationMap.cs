/*
 * A user control that shows the map of data locations, with a scrollable, zoomable map drawn by a
 * DNSGrid and a table of the modules at each location. Build_Map reads the locations from the
 * database into two dictionaries, fills the table from them and the module map, hands the
 * locations to the grid and redraws it. Zoom level and pan position are kept in this control and
 * pushed to the grid through the Zoom_Level and Zoom_Location setters, and every change ends in
 * Zoom_Window_Changed, which rebuilds the grid's drawing layers. The range, gridline,
 * print-background and zoom settings are kept between sessions through the per-user application
 * registry and DNSSupport. The Print and Preview buttons send the table and the current view to a
 * DNSPrint document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace VELVETO
{
  /// <summary>
  /// Resizing the control runs a full Build_Map, so each resize reloads the locations from the
  /// database and redraws the map.
  /// </summary>
  public class DNSDataLocationMap : UserControl
  {
    /// <summary>
    /// The owning dialog, set from outside; the Close button hides it and does nothing while it is
    /// null.
    /// </summary>
    public DNSLocationMap_Dialog ParentBox;


  #region Variables

    /// <summary>
    /// An index into DNSSupport.Scaling_Values, kept in range by the Zoom_Level setter; a higher
    /// index is a wider view, as the Zoom Out button raises it.
    /// </summary>
    private int ZoomLevel;
    private Rectangle ZoomLocation;
    /// <summary>
    /// Locations used on the map, keyed by the upper-cased location name and filled by
    /// Build_Locations.
    /// </summary>
    public Dictionary<string, DNSLocation> Locations = new Dictionary<string, DNSLocation>();
    /// <summary>
    /// The same DNSLocation objects keyed by their location number, which runs 1, 2, 3 and so on
    /// with no gaps.
    /// </summary>
    public Dictionary<int, DNSLocation> Locations_By_Num = new Dictionary<int, DNSLocation>();
    private DNSDatabase Local_Db;
    #endregion

  #region Controls

    private IContainer components;
    private Button buttonPreview;
    private Button buttonPrint;
    private DataGridView dataGridWireList;
    private Button buttonZoomIn;
    private Button buttonZoomOut;
    private DNSGrid dnsGridLocations;
    private PrintDialog printDialogModuleLocationMap;
    private PrintPreviewDialog printPreviewDialogModuleLocationMap;
    private DataGridViewTextBoxColumn LocationNumber;
    private DataGridViewTextBoxColumn DNMLocation;
    private DataGridViewTextBoxColumn Unit;
    private DataGridViewTextBoxColumn ModelName;
    private DataGridViewTextBoxColumn ModelNumber;
    private DataGridViewTextBoxColumn XPos;
    private DataGridViewTextBoxColumn YPos;
    private DataGridViewTextBoxColumn LocType;
    private DataGridViewTextBoxColumn Range;
    private ToolTip toolTipLocationMap;
    private Button buttonClose;
    private Button buttonShowRange;
    private Button buttonExtents;
    private PictureBox pictureBoxUp;
    private PictureBox pictureBoxRight;
    private PictureBox pictureBoxDown;
    private PictureBox pictureBoxLeft;
    private Button buttonShowGridlines;
    private CheckBox checkBoxPrintBackground;
    #endregion

  #region Constructors and Destructors

    public DNSDataLocationMap()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
     
    }
   
  #endregion
  #region Properties

    /// <summary>
    /// Set this rather than the field, so the value is clamped, passed to the grid and the zoom
    /// buttons are enabled to match.
    /// </summary>
    public int Zoom_Level
    {
      get
      {
        return ZoomLevel;
      }

      set
      {
        ZoomLevel = value;
        // Clamps to 0 through Scaling_Values.Length - 1; with 10 scaling values, 12 becomes 9 and
        // -1 becomes 0.
        if (ZoomLevel < 0)
        {
          ZoomLevel = 0;
        }
        if (ZoomLevel >= DNSSupport.Scaling_Values.Length)
        {
          ZoomLevel = DNSSupport.Scaling_Values.Length - 1;
        }
        // The grid takes the clamped level, so the grid and this control never disagree after a
        // set.
        dnsGridLocations.Zoom_Level = ZoomLevel;

        // Set Enabled flags depending on zoom level.
        if (ZoomLevel <= 0)
        {
          // Zoom In lowers the level, so at level 0 it has nothing left to do; Zoom Out is
          // disabled at the top index in the same way.
          buttonZoomIn.Enabled = false;
        }
        else
        {
          buttonZoomIn.Enabled = true;
        }
        if (ZoomLevel >= DNSSupport.Scaling_Values.Length - 1)
        {
          buttonZoomOut.Enabled = false;
        }
        else
        {
          buttonZoomOut.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Rectangle is a value type, so callers must change a copy and assign it back through this
    /// setter for the grid to see the change.
    /// </summary>
    public Rectangle Zoom_Location
    {
      get
      {
        return ZoomLocation;
      }

      set
      {
        ZoomLocation = value;
        dnsGridLocations.Zoom_Location = ZoomLocation;
      }
    }

    /// <summary>
    /// Sets the database on both this control and the grid, which draws from it.
    /// </summary>
    public DNSDatabase Db
    {
      get
      {
        return Local_Db;
      }
      
      set
      {
        Local_Db = value;
        dnsGridLocations.Db = value;
      }
    }
  #endregion

    #region Util Routines

    /// <summary>
    /// Public entry point that sets the database and rebuilds everything; the parameterless
    /// overload is also run on every resize.
    /// </summary>
    public void Build_Map(DNSDatabase CurDb)
    {
      Db = CurDb;
      dnsGridLocations.Db = CurDb;
      Build_Map();
    }

    /// <summary>
    /// Make the map from the locations and DNM's
    /// </summary>
    private void Build_Map()
    {
      String Loc, Unit;
      DataGridViewCell GridCell;
      DataGridViewCell UnitCell;
      List<String> Unique_Locations = new List<String>();
      DataTable Locations_Table = new DataTable();
      
      // With no database nothing is built and the map keeps whatever it showed before.
      if (Local_Db == null)
      {
        return;
      }
      // The saved zoom level is reloaded on each build, which is why the zoom handlers save the
      // level before a resize can rebuild.
      Zoom_Level = DNSSupport.Get_Zoom_Level();

      string Show_Ranges = (string)Application.UserAppDataRegistry.GetValue("ShowRanges", "");

      // The registry value is a flag by length: any non-empty string means ranges are shown, and a
      // missing value defaults to off.
      dnsGridLocations.Show_Ranges = Show_Ranges.Length == 0 ? false : true;
      Set_Range_Button(dnsGridLocations.Show_Ranges);
      dnsGridLocations.Design_Phase = DNSSupport.Designer_Phase.Reports;
      dnsGridLocations.Drawing_Tool = DNSSupport.Draw_Types.Location;
      // Order matters: Build_Locations fills Locations_By_Num, which Build_Location_List reads to
      // fill the table, and the grid is given the dictionary only after both.
      Build_Locations();
      Build_Location_List();
     
      dnsGridLocations.Initialize_DNSLocations(Locations);
      
      try
      {
        Unique_Locations.Clear();
        Db.Load_Locations(ref Locations_Table);
        // Get a list of unique locations
        for (int i = 0; i < dataGridWireList.Rows.Count; i++)
        {
          UnitCell = dataGridWireList[0, i];
          GridCell = dataGridWireList[1, i];
          Unit = UnitCell.Value.ToString();
        }
        // Column 0 holds the location number and column 1 the location name, as
        // Build_Location_List fills them; each name is added to the list once.
        for (int i = 0; i < dataGridWireList.Rows.Count; i++)
        {
          UnitCell = dataGridWireList[0, i];
          GridCell = dataGridWireList[1, i];
          Unit = UnitCell.Value.ToString();
          // Rows whose column 0 equals DNS_Main.Not_In_Grid are left out of the list.
          if (Unit != DNS_Main.Not_In_Grid)
          {
            Convert.ToInt32(Unit);
            Loc = GridCell.Value.ToString();
            if (Unique_Locations.Contains(Loc) == false)
            {
              Unique_Locations.Add(Loc);
            }
          }
        }
 
        // Make the map
        Zoom_Window_Changed();
      }
      catch (Exception E)
      {
        // Any failure here is shown in a message box and the map is not redrawn.
        MessageBox.Show("Building Locations: " + E.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Walk through the DNSLocations table and build them all.
    /// </summary>
    private void Build_Locations()
    {
      String Name;
      DNSLocation Loc;
      DataTable Locations_Table = new DataTable();
      Int32 Num = 0;

      try
      {
        Local_Db.Load_Locations(ref Locations_Table);
        Locations.Clear();
        Locations_By_Num.Clear();
        // The dictionaries are cleared before the loop, so a rebuild never mixes old and new
        // locations.
        foreach (DataRow Row in Locations_Table.Rows)
        {
          Name = DataBaseHelper.GetString(Row, "Location");
          Loc = new DNSLocation(Name);
          Loc.Location_Name = Name;
          Loc.Id = DataBaseHelper.GetInt64(Row, "Location_ID");
          Loc.Loc_X = DataBaseHelper.GetInt32(Row, "XPos");
          Loc.Loc_Y = DataBaseHelper.GetInt32(Row, "YPos");
          Loc.Is_Manager = DataBaseHelper.GetBoolean(Row, "IsManager");
          Loc.Is_Input = DataBaseHelper.GetBoolean(Row, "IsInput");
          Loc.Is_Long_Range = DataBaseHelper.GetBoolean(Row, "IsLongRange");
          Loc.Is_Low_Powered = DataBaseHelper.GetBoolean(Row, "IsLowPowered");
          Loc.Is_Output = DataBaseHelper.GetBoolean(Row, "IsOutput");
          Loc.Is_Node = DataBaseHelper.GetBoolean(Row, "IsNode");
          // Only locations with an input, output or node get a number; with rows A (input), B
          // (none) and C (node), A becomes 1, B is skipped and C becomes 2. Only number 1 starts
          // checked.
          if ((Loc.Is_Input == true) || (Loc.Is_Output == true) || (Loc.Is_Node == true))
          {
            Num++;
            Loc.Location_Number = Num;
            if (Num == 1)
            {
              Loc.Checked = true;
            }
            else
            {
              Loc.Checked = false;
            }

            // Two names equal apart from case give the same key, so the second Add throws; the
            // catch then shows a message and the dictionaries keep only the locations added before
            // it.
            Locations.Add(Name.ToUpper(), Loc);
            Locations_By_Num.Add(Num, Loc);             
          }
        }
      }
      catch (Exception E)
      {
        // On failure the dictionaries may be partly filled, and the later steps of Build_Map work
        // from that.
        MessageBox.Show("Building Locations: " + E.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }


    /// <summary>
    /// Handle redrawing when the zoom window moves
    /// </summary>
    private void Zoom_Window_Changed()
    {
      // The layers are rebuilt in order, background first, then drawings, then buttons for the
      // selected object, and the grid is invalidated last so it repaints once with all of them.
      dnsGridLocations.Build_Background();
      dnsGridLocations.Put_Background_On_Grid();
      dnsGridLocations.Build_Drawings();
      dnsGridLocations.Build_Buttons(dnsGridLocations.Selected_Object);
      dnsGridLocations.Invalidate_Grid();
    }
 
    /// <summary>
    /// Print Button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonPrint_Click(object sender, EventArgs e)
    {
      // Every cell is centered before printing so the printed table matches the on-screen layout.
      for (int RowIndex = 0; RowIndex < dataGridWireList.RowCount; RowIndex++)
      {
        for (int ColIndex = 0; ColIndex < dataGridWireList.ColumnCount; ColIndex++)
        {
          dataGridWireList[ColIndex, RowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }
      }
      Rectangle Extents = Db.Find_DNS_Area();
      DNSPrint DNS_Print = new DNSPrint(dataGridWireList, "Data Net System - Net Data Location Map", Db, 4, dataGridWireList.RowCount - 1);
      DNS_Print.DocumentName = "Data Net System - Data Location Map";
      DNS_Print.Grid_Bounds = Extents;
      DNS_Print.Graphic_Display_Mode = true;
      // The page turns landscape only when the area covered by the locations is wider than it is
      // tall; a square area prints portrait.
      DNS_Print.DefaultPageSettings.Landscape = Extents.Width > Extents.Height;
      DNS_Print.Starting_Zoom_Level = dnsGridLocations.Zoom_Level;
      DNS_Print.Zoom_Location = dnsGridLocations.Zoom_Location;

      printDialogModuleLocationMap.Document = DNS_Print;
      // The document is printed only if the user confirms the dialog, and is disposed whichever
      // way the dialog closes.
      if (printDialogModuleLocationMap.ShowDialog() == DialogResult.OK)
      {
        DNS_Print.Print();
      }
      
      // Disposed here because each click builds a new document.
      DNS_Print.Dispose();
    }


    /// <summary>
    /// Preview Button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonPreview_Click(object sender, EventArgs e)
    {
      for (int RowIndex = 0; RowIndex < dataGridWireList.RowCount; RowIndex++)
      {
        for (int ColIndex = 0; ColIndex < dataGridWireList.ColumnCount; ColIndex++)
        {
          dataGridWireList[ColIndex, RowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }
      }

      Rectangle Extents = Db.Find_DNS_Area();
      DNSPrint DNS_Print = new DNSPrint(dataGridWireList, "Data Net System - Data Location Map", Db, 4, dataGridWireList.RowCount - 1);
      DNS_Print.DocumentName = "Data Net System - Data Location Map";
      DNS_Print.Grid_Bounds = Extents;
      DNS_Print.Graphic_Display_Mode = true;
      DNS_Print.DefaultPageSettings.Landscape = Extents.Width > Extents.Height;
      DNS_Print.Starting_Zoom_Level = dnsGridLocations.Zoom_Level;
      DNS_Print.Zoom_Location = dnsGridLocations.Zoom_Location;

      printPreviewDialogModuleLocationMap.Document = DNS_Print;
      // The preview window is resized to 700 by 500 every time it opens.
      printPreviewDialogModuleLocationMap.ClientSize= new Size(700, 500);
      printPreviewDialogModuleLocationMap.ShowDialog();
      DNS_Print.Dispose();
    }

    /// <summary>
    /// Move the displayed area up
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonTop_Click(object sender, EventArgs e)
    {
      // The rectangle is copied out, moved and written back through Zoom_Location so the grid
      // receives the new position.
      Rectangle OldLocation;
      OldLocation = Zoom_Location;
      // Steps 50 units up and stops at -264000, so from -263980 the next step lands on -264000,
      // not -264030.
      OldLocation.Y -= 50;
      if (OldLocation.Y < -264000)
      {
        OldLocation.Y = -264000;
      }
      Zoom_Location = OldLocation;
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Move the displayed area Right
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonRight_Click(object sender, EventArgs e)
    {
      Rectangle OldLocation;
      OldLocation = Zoom_Location;
      OldLocation.X += 50;
      // The same 50-unit step to the right, capped at 264000.
      if (OldLocation.X > 264000)
      {
        OldLocation.X = 264000;
      }
      Zoom_Location = OldLocation;
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Move the displayed area down
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonDown_Click(object sender, EventArgs e)
    {

      Rectangle OldLocation;
      OldLocation = Zoom_Location;
      OldLocation.Y += 50;
      // The same 50-unit step down, capped at 264000.
      if (OldLocation.Y > 264000)
      {
        OldLocation.Y = 264000;
      }
      Zoom_Location = OldLocation;
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Move the displayed area left
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonLeft_Click(object sender, EventArgs e)
    {
      Rectangle OldLocation;
      OldLocation = Zoom_Location;
      OldLocation.X -= 50;
      // The same 50-unit step to the left, held at -264000.
      if (OldLocation.X <= -264000)
      {
        OldLocation.X = -264000;
      }
      Zoom_Location = OldLocation;
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Update the page zoom and pan
    /// </summary>
    private void Zoom_Page(Boolean IncreaseZoom)
    {
      // Get new value
      if (IncreaseZoom && Zoom_Level < DNSSupport.Scaling_Values.Length)
      {
        // This check allows the level to reach Scaling_Values.Length, but the Zoom_Level setter
        // clamps it back to the last index.
        Zoom_Level++;
      }
      
      if (IncreaseZoom == false && Zoom_Level > 0)
      {
        Zoom_Level--;
      }
      
      // Saved as the extents button saves it, so a resize, which runs Build_Map, keeps this zoom.
      DNSSupport.Set_Zoom_Level(Zoom_Level);
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Set the zoom higher (closer to the circuit)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonZoomIn_Click(object sender, EventArgs e)
    {
      // Zooming in lowers the level, which the setter turns into a narrower view.
      Zoom_Page(false);
    }

    /// <summary>
    /// Set the zoom lower (away from the circuit)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonZoomOut_Click(object sender, EventArgs e)
    {
      // Zooming out raises the level, a wider view.
      Zoom_Page(true);
    }

    /// <summary>
    /// The window is being resized
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dnsGridLocations_Resize(object sender, EventArgs e)
    {
      // The grid's own resize only redraws; it does not reload the data as the control's resize
      // does.
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Set the Check Range button
    /// </summary>
    /// <param name="State"></param>
    private void Set_Range_Button(Boolean State)
    {
      // When on, the button's foreground and background colors are swapped, so its look shows the
      // current state.
      if (State == true)
      {
        buttonShowRange.ForeColor = DNSSupport.Color_Background1;
        buttonShowRange.BackColor = DNSSupport.Color_Text2;
      }
      else
      {
        buttonShowRange.ForeColor = DNSSupport.Color_Text2;
        buttonShowRange.BackColor = DNSSupport.Color_Background1;
      }
    
    }

    /// <summary>
    /// Toggle the Check Ranges button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonShowRange_Click(object sender, EventArgs e)
    {
      // Toggles the grid's range display and keeps the button and the saved setting in step with
      // it.
      if (dnsGridLocations.Show_Ranges == true)
      {
        dnsGridLocations.Show_Ranges = false;
      }
      else
      {
        dnsGridLocations.Show_Ranges = true;
      }

      Set_Range_Button(dnsGridLocations.Show_Ranges);
      // Stored as "1" or "", matching the length test that Build_Map uses to read it back.
      Application.UserAppDataRegistry.SetValue("ShowRanges", dnsGridLocations.Show_Ranges ? "1" : "");
    }

    /// <summary>
    /// Walk through the DNM map and list the modules of every location that has inputs, outputs or a node
    /// </summary>
    private void Build_Location_List()
    {
      Int64 Model;
      Int32 Unit;
      Int32 Max_Unit;
      DataTable DNM_Table = new DataTable();
      String Filter;
      // One buffer is reused for every row; each row writes all nine fields it uses, in column
      // order: number, name, unit, function, model number, X, Y, then the two hidden type and
      // range flags.
      String[] Row_Data = new string[9] { "", "", "", "", "", "", "", "", ""};

      try
      {
        // clear the list then refresh
        dataGridWireList.Rows.Clear();
        Db.Load_DNM_Map(ref DNM_Table);
        // Max_Unit is not reset per location, so it tracks the highest unit seen across all
        // locations handled so far.
        Max_Unit = 0;
        // For each location entries then
        for (int i = 1; i <= Locations_By_Num.Count; i++)
        {
          DNSLocation Loc;
          if (Locations_By_Num.TryGetValue(i, out Loc) == true)
          {
            // Locations with inputs or outputs list their modules; otherwise only node locations
            // get a row.
            if ((Db.Location_Has_Inputs(Loc.Id)) ||
            (Db.Location_Has_Outputs(Loc.Id)))
            {
              // find the units at this location
              Filter = String.Format("Location_ID = {0}", Loc.Id);
              // DataTable.Select returns this location's module rows sorted by unit number.
              DataRow[] Units = DNM_Table.Select(Filter, "Unit");
              foreach (DataRow Unit_Row in Units)
              {
                Model = DataBaseHelper.GetInt64(Unit_Row, "ModelNumber");
                Unit = DataBaseHelper.GetInt32(Unit_Row, "Unit");
                if (Unit > Max_Unit)
                {
                  Max_Unit = Unit;
                }
                Row_Data[0] = i.ToString();
                Row_Data[1] = Loc.Location_Name;
                Row_Data[2] = Unit.ToString();
                
                Row_Data[5] = Loc.Loc_X.ToString();
                Row_Data[6] = Loc.Loc_Y.ToString();
                Row_Data[7] = Loc.Is_Long_Range? "L" : "S";
                // The last field defaults to "I" for each module and is changed only for the EP
                // model.
                Row_Data[8] = "I";
                
                // Each model number is matched against the known module types; a module matching
                // none of them adds no row.
                if (Model == DNM_2A4D.Module_Number)
                {
                  Row_Data[3] = DNM_2A4D.ShortDescription;
                  Row_Data[4] = DNM_2A4D.Model_Number_String;
                  dataGridWireList.Rows.Add(Row_Data);
                }
                if (Model == DNM_2A4D_EP.Module_Number)
                {
                  Row_Data[3] = DNM_2A4D_EP.ShortDescription;
                  Row_Data[4] = DNM_2A4D_EP.Model_Number_String;
                  // The EP module is marked "B" in the hidden last column instead of "I".
                  Row_Data[8] = "B";
                  dataGridWireList.Rows.Add(Row_Data);
                }
                if (Model == DNM_Display.Module_Number)
                {
                  Row_Data[3] = DNM_Display.ShortDescription;
                  Row_Data[4] = DNM_Display.Model_Number_String;
                  dataGridWireList.Rows.Add(Row_Data);
                }
                if (Model == DNM_GateWay.Module_Number)
                {
                  Row_Data[3] = DNM_GateWay.ShortDescription;
                  Row_Data[4] = DNM_GateWay.Model_Number_String;
                  dataGridWireList.Rows.Add(Row_Data);
                }
              }
              // A long-range location also gets a node row with the next unit number; if earlier
              // locations used units 1 to 3, a long-range node here gets unit 4, and later nodes
              // continue from 5.
              if (Loc.Is_Long_Range)
              {
                Max_Unit++;
                Row_Data[0] = i.ToString();
                Row_Data[1] = Loc.Location_Name;
                Row_Data[2] = Max_Unit.ToString();
                Row_Data[3] = DNM_Node.ShortDescription;
                Row_Data[4] = DNM_Node.Model_Number_String;
                Row_Data[5] = Loc.Loc_X.ToString();
                Row_Data[6] = Loc.Loc_Y.ToString();
                Row_Data[7] = "L";
                Row_Data[8] = "I";
                dataGridWireList.Rows.Add(Row_Data);
              }
            }
            else
              if(Loc.Is_Node)
              {
                // Just add the node. no Unit number
                Row_Data[0] = i.ToString();
                Row_Data[1] = Loc.Location_Name;
                // A node-only location gets an empty unit, and is marked "X" in the last column.
                Row_Data[2] = "";
                Row_Data[3] = DNM_Node.ShortDescription;
                Row_Data[4] = DNM_Node.Model_Number_String;
                Row_Data[5] = Loc.Loc_X.ToString();
                Row_Data[6] = Loc.Loc_Y.ToString();
                Row_Data[7] = Loc.Is_Long_Range ? "L" : "S";
                Row_Data[8] = "X";
                dataGridWireList.Rows.Add(Row_Data);
              }
          }
        }
       
        // Sort the results
        dataGridWireList.Sort(DNMLocation, System.ComponentModel.ListSortDirection.Ascending);
      }
      catch (Exception E)
      {
        // Any failure shows a message, and the table keeps whatever rows were added before it.
        MessageBox.Show("Building Location List: " + E.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Highlight the clicked on location
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dataGridWireList_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        // Header clicks give a row index of -1 and are ignored.
        if (e.RowIndex >= 0)
        {
          if (e.RowIndex < dataGridWireList.Rows.Count)
          {
            DataGridViewCell Cell = dataGridWireList[1, e.RowIndex];
            // The location name in column 1 selects the matching location on the map.
            dnsGridLocations.Selected_Object = Cell.Value.ToString();
            dnsGridLocations.Set_Selected_Location();
          }
        }
      }
      catch (Exception E)
      {
        // Errors here, such as an empty name cell, are written to the console and do not interrupt
        // the user.
        Console.WriteLine("dataGridWireList_CellContentClick: " + E.Message);
      }
    }

    /// <summary>
    /// Hide the Control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonClose_Click(object sender, EventArgs e)
    {
      // Only the owning dialog is hidden; the control and its data stay in memory.
      if (ParentBox != null)
      {
        ParentBox.Hide();
      }
    }

    /// <summary>
    /// Load the zoom level and the gridline and print background settings.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DNSDataLocationMap_Load(object sender, EventArgs e)
    {
      // Setting the property here also enables or disables the zoom buttons to match.
      Zoom_Level = DNSSupport.Get_Zoom_Level();

      String Setting = (String)Application.UserAppDataRegistry.GetValue("ShowGridlines", "1");

      // The default "1" means gridlines are on when no setting has been saved yet.
      dnsGridLocations.Show_Gridlines = Setting.Length == 0 ? false : true;
      Set_Grid_Button(dnsGridLocations.Show_Gridlines);
      Setting = (String)Application.UserAppDataRegistry.GetValue("PrintBackground", "1");
      // Setting Checked can raise CheckedChanged, which writes the same value back to the
      // registry.
      if (Setting.Length != 0)
      {
        checkBoxPrintBackground.Checked = true;
      }
      else
      {
        checkBoxPrintBackground.Checked = false;
      }

    }


    /// <summary>
    /// Set the map to fit all locations on the map
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonExtents_Click(object sender, EventArgs e)
    {
      // Set the map to center on the 0,0 point of the grid, then zoom out until we get to location of everything on the grid
      ZoomLocation.X = 0;
      // Only the position is reset; the rectangle's width and height stay as they were.
      ZoomLocation.Y = 0;
      dnsGridLocations.Zoom_Location = ZoomLocation;

      Rectangle Extents = Db.Find_DNS_Area();
      Zoom_Level = 0;
      // Starts at the narrowest view and widens one level at a time, stopping at the first level
      // whose view contains the whole area; if none does, the setter holds the level at the last
      // index.
      for (int i = 0; i < DNSSupport.Scaling_Values.Length; i++)
      {
        Rectangle Bounds = DNSSupport.Calculate_Display_Extents(dnsGridLocations.Grid_Center, Zoom_Level);
        // The test is strict, so a location exactly on a view edge moves the search to the next,
        // wider level.
        if ((Bounds.X < Extents.X) &&
            (Bounds.Y < Extents.Y) &&
            (Bounds.X + Bounds.Width > (Extents.X + Extents.Width)) &&
            (Bounds.Y + Bounds.Height > (Extents.Y + Extents.Height)))
        {
          break;
        }
        Zoom_Level++;
      }

      // Saved so the resize-driven rebuild in Build_Map keeps this zoom.
      DNSSupport.Set_Zoom_Level(Zoom_Level);
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Move the Zoom window up (-y)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pictureBoxUp_Click(object sender, EventArgs e)
    {
      Int32 CurrentValue;
      Int32 Zoom_Value = DNSSupport.Get_Zoom_Value();
      // Update the y position value
      CurrentValue = dnsGridLocations.Zoom_Location.Y - 50;
      // The step is 50 in Zoom_Location units, but the limit is checked after scaling by the zoom
      // value. With a zoom value of 100, Y = -2600 would become -2650, and -2650 * 100 = -265000 is
      // not above -264000, so the window stays put. The map is redrawn either way.
      if ((CurrentValue * Zoom_Value) > -264000)
      {
        // Changed straight on the grid's field, so this control's own ZoomLocation is not updated
        // by these arrows; printing reads the grid's value and so follows them.
        dnsGridLocations.Zoom_Location.Y = CurrentValue;
      }
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Move the Zoom window right (+x)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pictureBoxRight_Click(object sender, EventArgs e)
    {
      Int32 CurrentValue;
      Int32 Zoom_Value = DNSSupport.Get_Zoom_Value();

      // Update the x value
      CurrentValue = dnsGridLocations.Zoom_Location.X + 50;
      // The same scaled check to the right: with a zoom value of 100, X = 2630 would give 263100
      // and move, while 2640 would give 264000 and stay.
      if ((CurrentValue * Zoom_Value) < 264000)
      {
        dnsGridLocations.Zoom_Location.X = CurrentValue;
      }
      Zoom_Window_Changed();

    }

    /// <summary>
    /// Move the Zoom window left (-x)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pictureBoxLeft_Click(object sender, EventArgs e)
    {
      Int32 CurrentValue;
      Int32 Zoom_Value = DNSSupport.Get_Zoom_Value();

      // Update the x value
      CurrentValue = dnsGridLocations.Zoom_Location.X - 50;
      // The same scaled check to the left, against -264000.
      if ((CurrentValue * Zoom_Value) > -264000)
      {
        dnsGridLocations.Zoom_Location.X = CurrentValue;
      }
      Zoom_Window_Changed();

    }

    /// <summary>
    /// Move the Zoom window down (+y)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pictureBoxDown_Click(object sender, EventArgs e)
    {
      Int32 CurrentValue;
      Int32 Zoom_Value = DNSSupport.Get_Zoom_Value();

      // Update the y position value
      CurrentValue = dnsGridLocations.Zoom_Location.Y + 50;
      // The same scaled check downward, against 264000.
      if ((CurrentValue * Zoom_Value) < 264000)
      {
        dnsGridLocations.Zoom_Location.Y = CurrentValue;
      }
      Zoom_Window_Changed();
    }

    /// <summary>
    /// Toggle the Gridlines
    /// </summary>
    public bool ShowGridlines()
    {
      // Public so other code can toggle gridlines; it saves the new state as "1" or "" and returns
      // it.
      if (dnsGridLocations.Show_Gridlines == true)
      {
        dnsGridLocations.Show_Gridlines = false;
      }
      else
      {
        dnsGridLocations.Show_Gridlines = true;
      }
      Application.UserAppDataRegistry.SetValue("ShowGridlines", dnsGridLocations.Show_Gridlines ? "1" : "");
      return dnsGridLocations.Show_Gridlines;
    }

    /// <summary>
    /// The user selected show gridlines
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonShowGridlines_Click(object sender, EventArgs e)
    {
      // The returned state sets the button colors, so button and grid stay in step.
      Set_Grid_Button(ShowGridlines());
    }

    /// <summary>
    /// Set the Gridlines button
    /// </summary>
    /// <param name="State"></param>
    private void Set_Grid_Button(Boolean State)
    {
      // Colors are swapped when on, as Set_Range_Button does for the range button.
      if (State == true)
      {
        buttonShowGridlines.ForeColor = DNSSupport.Color_Background1;
        buttonShowGridlines.BackColor = DNSSupport.Color_Text2;
      }
      else
      {
        buttonShowGridlines.ForeColor = DNSSupport.Color_Text2;
        buttonShowGridlines.BackColor = DNSSupport.Color_Background1;
      }

}
  /// <summary>
  /// Print the background level or not
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void checkBoxPrintBackground_CheckedChanged(object sender, EventArgs e)
  {
    // Stored as "1" or "", matching the length test used when the control loads.
    if (checkBoxPrintBackground.Checked == true)
    {
      Application.UserAppDataRegistry.SetValue("PrintBackground", "1");
    }
    else
    {
      Application.UserAppDataRegistry.SetValue("PrintBackground", "");
    }
    }

    #endregion

  #region Disposer
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; child controls are disposed by the base
      // class.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Rebuilds the whole map, reloading the data and the saved zoom level.
    /// </summary>
    private void DNSDataLocationMap_Resize(object sender, EventArgs e)
    {
     Build_Map();
    }

  #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(DNSDataLocationMap));
      this.buttonPreview = new Button();
      this.buttonPrint = new Button();
      this.dataGridWireList = new DataGridView();
      this.LocationNumber = new DataGridViewTextBoxColumn();
      this.DNMLocation = new DataGridViewTextBoxColumn();
      this.Unit = new DataGridViewTextBoxColumn();
      this.ModelName = new DataGridViewTextBoxColumn();
      this.ModelNumber = new DataGridViewTextBoxColumn();
      this.XPos = new DataGridViewTextBoxColumn();
      this.YPos = new DataGridViewTextBoxColumn();
      this.LocType = new DataGridViewTextBoxColumn();
      this.Range = new DataGridViewTextBoxColumn();
      this.buttonZoomIn = new Button();
      this.buttonZoomOut = new Button();
      this.printDialogModuleLocationMap = new PrintDialog();
      this.printPreviewDialogModuleLocationMap = new PrintPreviewDialog();
      this.toolTipLocationMap = new ToolTip(this.components);
      this.buttonClose = new Button();
      this.buttonShowRange = new Button();
      this.buttonExtents = new Button();
      this.pictureBoxUp = new PictureBox();
      this.pictureBoxRight = new PictureBox();
      this.pictureBoxDown = new PictureBox();
      this.pictureBoxLeft = new PictureBox();
      this.buttonShowGridlines = new Button();
      this.checkBoxPrintBackground = new CheckBox();
      this.dnsGridLocations = new DNSGrid();
      ((ISupportInitialize)(this.dataGridWireList)).BeginInit();
      ((ISupportInitialize)(this.pictureBoxUp)).BeginInit();
      ((ISupportInitialize)(this.pictureBoxRight)).BeginInit();
      ((ISupportInitialize)(this.pictureBoxDown)).BeginInit();
      ((ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonPreview
      // 
      this.buttonPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.buttonPreview.BackColor = Color.FromArgb(234, 244, 255);
      this.buttonPreview.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonPreview.ForeColor = Color.FromArgb(0, 51, 102);
      this.buttonPreview.Location = new Point(104, 457);
      this.buttonPreview.Name = "buttonPreview";
      this.buttonPreview.Size = new Size(123, 40);
      this.buttonPreview.TabIndex = 34;
      this.buttonPreview.Text = "&Print Pre&view";
      this.buttonPreview.UseVisualStyleBackColor = false;
      this.buttonPreview.Click += new EventHandler(this.buttonPreview_Click);
      // 
      // buttonPrint
      // 
      this.buttonPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.buttonPrint.BackColor = Color.FromArgb(234, 244, 255);
      this.buttonPrint.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonPrint.ForeColor = Color.FromArgb(0, 51, 102);
      this.buttonPrint.Location = new Point(3, 457);
      this.buttonPrint.Name = "buttonPrint";
      this.buttonPrint.Size = new Size(96, 40);
      this.buttonPrint.TabIndex = 33;
      this.buttonPrint.Text = "&Print";
      this.buttonPrint.UseVisualStyleBackColor = false;
      this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
      // 
      // dataGridWireList
      // 
      this.dataGridWireList.AllowUserToAddRows = false;
      this.dataGridWireList.AllowUserToDeleteRows = false;
      this.dataGridWireList.Anchor = AnchorStyles.Bottom;
      this.dataGridWireList.BackgroundColor = Color.FromArgb(235, 235, 214);
      dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle1.BackColor = Color.FromArgb(234, 244, 255);
      dataGridViewCellStyle1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = Color.FromArgb(0, 51, 102);
      dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(234, 244, 255);
      dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(177, 0, 0);
      dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
      this.dataGridWireList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridWireList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridWireList.Columns.AddRange(new DataGridViewColumn[] {
        this.LocationNumber,
        this.DNMLocation,
        this.Unit,
        this.ModelName,
        this.ModelNumber,
        this.XPos,
        this.YPos,
        this.LocType,
        this.Range});
      dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.BackColor = Color.FromArgb(234, 244, 255);
      dataGridViewCellStyle2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = Color.FromArgb(0, 51, 102);
      dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(234, 244, 255);
      dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(177, 0, 0);
      dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
      this.dataGridWireList.DefaultCellStyle = dataGridViewCellStyle2;
      this.dataGridWireList.GridColor = Color.FromArgb(235, 235, 214);
      this.dataGridWireList.Location = new Point(60, 329);
      this.dataGridWireList.MultiSelect = false;
      this.dataGridWireList.Name = "dataGridWireList";
      this.dataGridWireList.ReadOnly = true;
      this.dataGridWireList.RowHeadersVisible = false;
      this.dataGridWireList.Size = new Size(630, 125);
      this.dataGridWireList.TabIndex = 35;
      this.dataGridWireList.CellContentClick += new DataGridViewCellEventHandler(this.dataGridWireList_CellContentClick);
      // 
      // LocationNumber
      // 
      dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.LocationNumber.DefaultCellStyle = dataGridViewCellStyle3;
      this.LocationNumber.HeaderText = "Location #";
      this.LocationNumber.Name = "LocationNumber";
      this.LocationNumber.ReadOnly = true;
      this.LocationNumber.Width = 95;
      // 
      // DNMLocation
      // 
      dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.DNMLocation.DefaultCellStyle = dataGridViewCellStyle4;
      this.DNMLocation.HeaderText = "Location";
      this.DNMLocation.Name = "DNMLocation";
      this.DNMLocation.ReadOnly = true;
      this.DNMLocation.Width = 250;
      // 
      // Unit
      // 
      dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.Unit.DefaultCellStyle = dataGridViewCellStyle5;
      this.Unit.HeaderText = "Unit";
      this.Unit.MaxInputLength = 3;
      this.Unit.Name = "Unit";
      this.Unit.ReadOnly = true;
      this.Unit.Width = 35;
      // 
      // ModelName
      // 
      dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.ModelName.DefaultCellStyle = dataGridViewCellStyle6;
      this.ModelName.HeaderText = "Function";
      this.ModelName.MaxInputLength = 16;
      this.ModelName.Name = "ModelName";
      this.ModelName.ReadOnly = true;
      // 
      // ModelNumber
      // 
      dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.ModelNumber.DefaultCellStyle = dataGridViewCellStyle7;
      this.ModelNumber.HeaderText = "Model #";
      this.ModelNumber.Name = "ModelNumber";
      this.ModelNumber.ReadOnly = true;
      this.ModelNumber.Width = 130;
      // 
      // XPos
      // 
      this.XPos.HeaderText = "XPos";
      this.XPos.Name = "XPos";
      this.XPos.ReadOnly = true;
      this.XPos.Visible = false;
      // 
      // YPos
      // 
      this.YPos.HeaderText = "YPos";
      this.YPos.Name = "YPos";
      this.YPos.ReadOnly = true;
      this.YPos.Visible = false;
      // 
      // LocType
      // 
      this.LocType.HeaderText = "Type";
      this.LocType.Name = "LocType";
      this.LocType.ReadOnly = true;
      this.LocType.Visible = false;
      // 
      // Range
      // 
      this.Range.HeaderText = "Range";
      this.Range.Name = "Range";
      this.Range.ReadOnly = true;
      this.Range.Visible = false;
      // 
      // buttonZoomIn
      // 
      this.buttonZoomIn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonZoomIn.Image = ((Image)(resources.GetObject("buttonZoomIn.Image")));
      this.buttonZoomIn.Location = new Point(379, 457);
      this.buttonZoomIn.Name = "buttonZoomIn";
      this.buttonZoomIn.Size = new Size(40, 40);
      this.buttonZoomIn.TabIndex = 36;
      this.toolTipLocationMap.SetToolTip(this.buttonZoomIn, "Zoom In");
      this.buttonZoomIn.UseVisualStyleBackColor = true;
      this.buttonZoomIn.Click += new EventHandler(this.buttonZoomIn_Click);
      // 
      // buttonZoomOut
      // 
      this.buttonZoomOut.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonZoomOut.Image = ((Image)(resources.GetObject("buttonZoomOut.Image")));
      this.buttonZoomOut.Location = new Point(424, 457);
      this.buttonZoomOut.Name = "buttonZoomOut";
      this.buttonZoomOut.Size = new Size(40, 40);
      this.buttonZoomOut.TabIndex = 37;
      this.toolTipLocationMap.SetToolTip(this.buttonZoomOut, "Zoom Out");
      this.buttonZoomOut.UseVisualStyleBackColor = true;
      this.buttonZoomOut.Click += new EventHandler(this.buttonZoomOut_Click);
      // 
      // printDialogModuleLocationMap
      // 
      this.printDialogModuleLocationMap.UseEXDialog = true;
      // 
      // printPreviewDialogModuleLocationMap
      // 
      this.printPreviewDialogModuleLocationMap.AutoScrollMargin = new Size(0, 0);
      this.printPreviewDialogModuleLocationMap.AutoScrollMinSize = new Size(0, 0);
      this.printPreviewDialogModuleLocationMap.ClientSize = new Size(400, 300);
      this.printPreviewDialogModuleLocationMap.Enabled = true;
      this.printPreviewDialogModuleLocationMap.Icon = ((Icon)(resources.GetObject("printPreviewDialogModuleLocationMap.Icon")));
      this.printPreviewDialogModuleLocationMap.Name = "printPreviewDialogModuleLocationMap";
      this.printPreviewDialogModuleLocationMap.Visible = false;
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonClose.BackColor = Color.FromArgb(234, 244, 255);
      this.buttonClose.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonClose.ForeColor = Color.FromArgb(0, 51, 102);
      this.buttonClose.Location = new Point(668, 457);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new Size(79, 40);
      this.buttonClose.TabIndex = 80;
      this.buttonClose.Text = "&Close";
      this.toolTipLocationMap.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
      this.buttonClose.UseVisualStyleBackColor = false;
      this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
      // 
      // buttonShowRange
      // 
      this.buttonShowRange.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonShowRange.BackColor = Color.FromArgb(234, 244, 255);
      this.buttonShowRange.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonShowRange.ForeColor = Color.FromArgb(0, 51, 102);
      this.buttonShowRange.Location = new Point(470, 458);
      this.buttonShowRange.Name = "buttonShowRange";
      this.buttonShowRange.Size = new Size(108, 40);
      this.buttonShowRange.TabIndex = 81;
      this.buttonShowRange.Text = "Check Estimated\r\nRanges of DNM's";
      this.buttonShowRange.UseVisualStyleBackColor = false;
      this.buttonShowRange.Click += new EventHandler(this.buttonShowRange_Click);
      // 
      // buttonExtents
      // 
      this.buttonExtents.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonExtents.Image = ((Image)(resources.GetObject("buttonExtents.Image")));
      this.buttonExtents.Location = new Point(334, 457);
      this.buttonExtents.Name = "buttonExtents";
      this.buttonExtents.Size = new Size(40, 40);
      this.buttonExtents.TabIndex = 118;
      this.buttonExtents.UseVisualStyleBackColor = true;
      this.buttonExtents.Click += new EventHandler(this.buttonExtents_Click);
      // 
      // pictureBoxUp
      // 
      this.pictureBoxUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.pictureBoxUp.BackColor = Color.FromArgb(234, 244, 255);
      this.pictureBoxUp.BackgroundImage = ((Image)(resources.GetObject("pictureBoxUp.BackgroundImage")));
      this.pictureBoxUp.BackgroundImageLayout = ImageLayout.Zoom;
      this.pictureBoxUp.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBoxUp.Location = new Point(25, 0);
      this.pictureBoxUp.Name = "pictureBoxUp";
      this.pictureBoxUp.Size = new Size(700, 25);
      this.pictureBoxUp.TabIndex = 120;
      this.pictureBoxUp.TabStop = false;
      this.pictureBoxUp.Click += new EventHandler(this.pictureBoxUp_Click);
      // 
      // pictureBoxRight
      // 
      this.pictureBoxRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
      this.pictureBoxRight.BackColor = Color.FromArgb(234, 244, 255);
      this.pictureBoxRight.BackgroundImage = ((Image)(resources.GetObject("pictureBoxRight.BackgroundImage")));
      this.pictureBoxRight.BackgroundImageLayout = ImageLayout.Zoom;
      this.pictureBoxRight.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBoxRight.Location = new Point(725, 26);
      this.pictureBoxRight.Name = "pictureBoxRight";
      this.pictureBoxRight.Size = new Size(25, 278);
      this.pictureBoxRight.TabIndex = 123;
      this.pictureBoxRight.TabStop = false;
      this.pictureBoxRight.Click += new EventHandler(this.pictureBoxRight_Click);
      // 
      // pictureBoxDown
      // 
      this.pictureBoxDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.pictureBoxDown.BackColor = Color.FromArgb(234, 244, 255);
      this.pictureBoxDown.BackgroundImage = ((Image)(resources.GetObject("pictureBoxDown.BackgroundImage")));
      this.pictureBoxDown.BackgroundImageLayout = ImageLayout.Zoom;
      this.pictureBoxDown.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBoxDown.Location = new Point(25, 305);
      this.pictureBoxDown.Name = "pictureBoxDown";
      this.pictureBoxDown.Size = new Size(700, 25);
      this.pictureBoxDown.TabIndex = 124;
      this.pictureBoxDown.TabStop = false;
      this.pictureBoxDown.Click += new EventHandler(this.pictureBoxDown_Click);
      // 
      // pictureBoxLeft
      // 
      this.pictureBoxLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      this.pictureBoxLeft.BackColor = Color.FromArgb(234, 244, 255);
      this.pictureBoxLeft.BackgroundImage = ((Image)(resources.GetObject("pictureBoxLeft.BackgroundImage")));
      this.pictureBoxLeft.BackgroundImageLayout = ImageLayout.Zoom;
      this.pictureBoxLeft.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBoxLeft.Location = new Point(-1, 26);
      this.pictureBoxLeft.Name = "pictureBoxLeft";
      this.pictureBoxLeft.Size = new Size(25, 278);
      this.pictureBoxLeft.TabIndex = 125;
      this.pictureBoxLeft.TabStop = false;
      this.pictureBoxLeft.Click += new EventHandler(this.pictureBoxLeft_Click);
      // 
      // buttonShowGridlines
      // 
      this.buttonShowGridlines.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonShowGridlines.BackColor = Color.FromArgb(234, 244, 255);
      this.buttonShowGridlines.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonShowGridlines.ForeColor = Color.FromArgb(0, 51, 102);
      this.buttonShowGridlines.Location = new Point(584, 457);
      this.buttonShowGridlines.Name = "buttonShowGridlines";
      this.buttonShowGridlines.Size = new Size(78, 40);
      this.buttonShowGridlines.TabIndex = 126;
      this.buttonShowGridlines.Text = "Show Gridlines";
      this.buttonShowGridlines.UseVisualStyleBackColor = false;
      this.buttonShowGridlines.Click += new EventHandler(this.buttonShowGridlines_Click);
      // 
      // checkBoxPrintBackground
      // 
      this.checkBoxPrintBackground.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.checkBoxPrintBackground.AutoSize = true;
      this.checkBoxPrintBackground.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxPrintBackground.Location = new Point(234, 457);
      this.checkBoxPrintBackground.Name = "checkBoxPrintBackground";
      this.checkBoxPrintBackground.Size = new Size(106, 36);
      this.checkBoxPrintBackground.TabIndex = 127;
      this.checkBoxPrintBackground.Text = "Print\r\nBackground";
      this.checkBoxPrintBackground.UseVisualStyleBackColor = true;
      this.checkBoxPrintBackground.CheckedChanged += new EventHandler(this.checkBoxPrintBackground_CheckedChanged);
      // 
      // dnsGridLocations
      // 
      this.dnsGridLocations.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.dnsGridLocations.BackColor = Color.FromArgb(235, 235, 214);
      this.dnsGridLocations.BorderStyle = BorderStyle.Fixed3D;
      this.dnsGridLocations.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.dnsGridLocations.ForeColor = Color.FromArgb(0, 51, 102);
      this.dnsGridLocations.Location = new Point(25, 26);
      this.dnsGridLocations.Margin = new Padding(4, 4, 4, 4);
      this.dnsGridLocations.Name = "dnsGridLocations";
      this.dnsGridLocations.Show_Gridlines = false;
      this.dnsGridLocations.Show_Ranges = false;
      this.dnsGridLocations.Size = new Size(700, 278);
      this.dnsGridLocations.TabIndex = 73;
      this.dnsGridLocations.Resize += new EventHandler(this.dnsGridLocations_Resize);
      // 
      // DNSDataLocationMap
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackColor = Color.FromArgb(235, 235, 214);
      this.BorderStyle = BorderStyle.FixedSingle;
      this.Controls.Add(this.checkBoxPrintBackground);
      this.Controls.Add(this.buttonShowGridlines);
      this.Controls.Add(this.pictureBoxLeft);
      this.Controls.Add(this.pictureBoxDown);
      this.Controls.Add(this.pictureBoxRight);
      this.Controls.Add(this.pictureBoxUp);
      this.Controls.Add(this.buttonExtents);
      this.Controls.Add(this.buttonShowRange);
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.dnsGridLocations);
      this.Controls.Add(this.buttonZoomIn);
      this.Controls.Add(this.buttonZoomOut);
      this.Controls.Add(this.dataGridWireList);
      this.Controls.Add(this.buttonPreview);
      this.Controls.Add(this.buttonPrint);
      this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = Color.FromArgb(0, 51, 102);
      this.MinimumSize = new Size(750, 500);
      this.Name = "DNSDataLocationMap";
      this.Size = new Size(750, 500);
      this.Load += new EventHandler(this.DNSDataLocationMap_Load);
      this.Resize += new EventHandler(this.DNSDataLocationMap_Resize);
      ((ISupportInitialize)(this.dataGridWireList)).EndInit();
      ((ISupportInitialize)(this.pictureBoxUp)).EndInit();
      ((ISupportInitialize)(this.pictureBoxRight)).EndInit();
      ((ISupportInitialize)(this.pictureBoxDown)).EndInit();
      ((ISupportInitialize)(this.pictureBoxLeft)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  #endregion
  }
}
