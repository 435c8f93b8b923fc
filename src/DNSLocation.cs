/*
 * Shows one module location on a design canvas as a 50 by 50 user control and keeps the module
 * objects read for it from the database. Six private flags (manager, input, output, long range,
 * low powered, node) choose its type, image and label colour. The typed setters guard some flag
 * combinations, Location_Type writes all the flags at once, and most setters end in
 * Set_Locaiton_Image to refresh the look. A positive Location_Number swaps the icon for a number
 * label, and Paint_Location can draw the icon onto a supplied Graphics instead. Build_DNM fills
 * DNMs, which Build_Command_List and Can_Communicate then use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VELVETO {
   public class DNSLocation : UserControl {
      /// <summary>
      /// Key passed to Load_DNM_Map in Build_DNM. The named constructor sets it to 0.
      /// </summary>
      public long Id;
      public int Loc_X;
      public int Loc_Y;
      public string Location_Name;
      /// <summary>
      /// Only the Graphic phase allows the checked highlight in Set_Locaiton_Image. Changing this
      /// field does not refresh the image by itself.
      /// </summary>
      public DNSSupport.Designer_Phase Design_Phase;
      /// <summary>
      /// Must be set and not disposed for Can_Communicate to return true.
      /// </summary>
      public DNSViewIOStatus Status_Box;
      public bool Click_Set;

      /// <summary>
      /// Drives the highlight background in Set_Locaiton_Image. The parameterless constructor
      /// starts it false and the named one starts it true.
      /// </summary>
      private bool Is_Checked;
      private bool IsManager;
      private bool IsInput;
      private bool IsLongRange;
      private bool IsLowPowered;
      private bool IsOutput;
      private bool IsNode;
      /// <summary>
      /// Zero shows the icon and the name label; any positive value shows the number instead.
      /// Negative values behave like zero, because Set_Locaiton_Image tests for greater than zero.
      /// </summary>
      private int LocNumber;

      private IContainer components;
      private PictureBox pictureBoxLoc;
      /// <summary>
      /// Not a child of this control. Set_Location_Label places it in the coordinates of this
      /// control's parent, just below the control, and the image refresh recolours it to match the
      /// type.
      /// </summary>
      public Label Location_Label = new Label ();
      public ImageList imageListLocations;
      /// <summary>
      /// Modules keyed by device address and rebuilt by Build_DNM, so one address can hold only one
      /// module.
      /// </summary>
      public Dictionary<long, DNM_Module> DNMs = new Dictionary<long, DNM_Module>();
      private Label labelNumber;

      /// <summary>
      /// Setting Checked refreshes the image, so the highlight background follows the new value at
      /// once.
      /// </summary>
      public bool Checked {
         set {
            Is_Checked = value;
            Set_Locaiton_Image();
         }
         get { return Is_Checked; }
      }
      /// <summary>
      /// Unlike the other setters, this one neither refreshes the image nor is guarded. It still
      /// blocks later Is_Low_Powered changes and alters what Location_Type returns.
      /// </summary>
      public bool Is_Manager {
         set {
            IsManager = value;
         }
         get { return IsManager; }
      }
      public bool Is_Input {
         set {
            IsInput = value;
            Set_Locaiton_Image ();
         }
         get { return IsInput; }
      }
      /// <summary>
      /// Ignored while low powered. For example, setting Is_Low_Powered true and then Is_Long_Range
      /// true leaves long range false.
      /// </summary>
      public bool Is_Long_Range {
         set {
            if(!IsLowPowered) {
               IsLongRange = value;
               Set_Locaiton_Image ();
            }
         }
         get { return IsLongRange; }
      }
      /// <summary>
      /// Accepted only while output, long range and manager are all false, whether the new value is
      /// true or false.
      /// </summary>
      public bool Is_Low_Powered {
         set {
            if(!IsOutput && !IsLongRange && !IsManager) {
               IsLowPowered = value;
               Set_Locaiton_Image ();
            }
         }
         get { return IsLowPowered; }
      }
      /// <summary>
      /// Ignored while low powered, the same guard as Is_Long_Range.
      /// </summary>
      public bool Is_Output {
         set {
            if(!IsLowPowered) {
               IsOutput = value;
               Set_Locaiton_Image ();
            }
         }
         get { return IsOutput; }
      }
      public bool Is_Node {
         set {
            IsNode = value;
            Set_Locaiton_Image ();
         }
         get { return IsNode; }
      }
      /// <summary>
      /// Setting it refreshes the view, switching to the number label for a positive value or to
      /// the icon for zero or less.
      /// </summary>
      public int Location_Number {
         set {
            LocNumber = value;
            Set_Locaiton_Image ();
         }
         get { return LocNumber; }
      }
      /// <summary>
      /// Reads the flags in a fixed priority: manager, then output, then input, then node. Input
      /// and output both true give SR_IO because output is tested first, input with low power gives
      /// SR_End_Point, and no flag gives Unknown. The getter never returns LR_Input_Only or LR_IO.
      /// </summary>
      public DNSSupport.Module_Types Location_Type {
         get {
            if (IsManager) {
               if (IsLongRange) {
                  return DNSSupport.Module_Types.LR_Manager;
               }
               else {
                  return DNSSupport.Module_Types.SR_Manager;
               }
            }
            else if (IsOutput) {
               return DNSSupport.Module_Types.SR_IO;
            }
            else if (IsInput) {
               if (IsLowPowered) {
                  return DNSSupport.Module_Types.SR_End_Point;
               }
               else {
                  return DNSSupport.Module_Types.SR_Input_Only;
               }
            }
            else if (IsNode) {
               if (IsLongRange) {
                  return DNSSupport.Module_Types.LR_Node;
               }
               else {
                  return DNSSupport.Module_Types.SR_Node;
               }
            }
            return DNSSupport.Module_Types.Unknown;
         }
         // Assigns all six flags directly, bypassing the guarded setters, then refreshes the image
         // once. LR_Input_Only and LR_IO set long range false, so they read back as SR_Input_Only
         // and SR_IO. Any other value clears every flag and reads back as Unknown. Is_Checked and
         // the number are left as they are.
         set {
            switch (value) {
            case DNSSupport.Module_Types.LR_Manager:
               IsManager = true;
               IsInput = false;
               IsLongRange = true;
               IsLowPowered = false;
               IsOutput = false;
               IsNode = false;
               break;
            case DNSSupport.Module_Types.SR_Manager:
               IsManager = true;
               IsInput = false;
               IsLongRange = false;
               IsLowPowered = false;
               IsOutput = false;
               IsNode = false;
               break;
            case DNSSupport.Module_Types.LR_Node:
               IsManager = false;
               IsInput = false;
               IsLongRange = true;
               IsLowPowered = false;
               IsOutput = false;
               IsNode = true;
               break;
            case DNSSupport.Module_Types.SR_Node:
               IsManager = false;
               IsInput = false;
               IsLongRange = false;
               IsLowPowered = false;
               IsOutput = false;
               IsNode = true;
               break;
            case DNSSupport.Module_Types.SR_End_Point:
               IsManager = false;
               IsInput = true;
               IsLongRange = false;
               IsLowPowered = true;
               IsOutput = false;
               IsNode = false;
               break;
            case DNSSupport.Module_Types.LR_Input_Only:
            case DNSSupport.Module_Types.SR_Input_Only:
               IsManager = false;
               IsInput = true;
               IsLongRange = false;
               IsLowPowered = false;
               IsOutput = false;
               IsNode = false;
               break;
            case DNSSupport.Module_Types.LR_IO:
            case DNSSupport.Module_Types.SR_IO:
               IsManager = false;
               IsInput = false;
               IsLongRange = false;
               IsLowPowered = false;
               IsOutput = true;
               IsNode = false;
               break;
            default:
               IsManager = false;
               IsInput = false;
               IsLongRange = false;
               IsLowPowered = false;
               IsOutput = false;
               IsNode = false;
               break;
            }
            Set_Locaiton_Image();
         }
      }
      // each location is a manager then all are managers.
      public DNSLocation () {
         // Project-view constructor. The name label reads Manager, yet no type flag is set, so
         // Location_Type reports Unknown until a setter runs. The label is built here but sized
         // and placed only by Set_Location_Label.
         InitializeComponent ();

         // for project view shows a small box
         Location_Name = "Manager";
         Location_Label.Name = DNSSupport.Name_LocationText (Location_Name);
         Location_Label.Font = new System.Drawing.Font ("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         Location_Label.Text = Location_Name;
         Location_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         Location_Label.TabIndex = 0;
         Location_Label.ForeColor = System.Drawing.Color.Black;
         // FromArgb with alpha 16 over Transparent's colour gives a faint white tint rather than
         // full transparency.
         Location_Label.BackColor = System.Drawing.Color.FromArgb (16, System.Drawing.Color.Transparent);
         Is_Checked = false;
         Click_Set = false;
      }
      // For locaiton project view the system is displayed in an enlarged view of a section of the deployment
      // where each node is represented by a box with the type of Nodes and the UUID of the Locations.
      //
      // For a project view it is an enlarge view and it can be clicked, checked to select, right
      //    clicked to edit, and moved to a new location
      //
      public DNSLocation (string LocName) {
         // Named constructor. It starts checked, so in the Graphic phase the highlight shows once
         // the image refreshes. Id and the number start at 0, so the icon view is used.
         InitializeComponent ();
         Location_Name = LocName;
         Location_Label.Name = DNSSupport.Name_LocationText (Location_Name);
         Location_Label.Font = new System.Drawing.Font ("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         Location_Label.Text = Location_Name;
         Location_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         Location_Label.TabIndex = 0;
         Location_Label.ForeColor = System.Drawing.Color.Black;
         Location_Label.BackColor = System.Drawing.Color.FromArgb (16, System.Drawing.Color.Transparent);
         Is_Checked = true;
         Name = "r";
         Id = 0;
         LocNumber = 0;
      }

      /// <summary>
      /// Both constructors set Is_Checked and the number through the fields without a refresh, so
      /// the image is brought up to date here.
      /// </summary>
      private void DNSLocation_Load (object sender, EventArgs e) {
         Set_Locaiton_Image ();
      }

      /// <summary>
      /// Sizes the label to its text, with 300 by 20 as the proposed size, and centres it under the
      /// control in the parent's coordinates. For example, Left 100, Width 50, Top 200, Height 50
      /// and a 60 pixel label give (100 + 25 - 30, 200 + 50) = (95, 250). Call it again after the
      /// control moves or resizes, since nothing here tracks those changes.
      /// </summary>
      public void Set_Location_Label () {
         Location_Label.Size = Location_Label.GetPreferredSize (new System.Drawing.Size (300, 20));
         Location_Label.Location = new System.Drawing.Point (this.Left + this.Width / 2 - Location_Label.Size.Width / 2, this.Top + this.Height);
      }

      /*
       * Images when a small circle is shown and diemnsion is less that 50 by 50.
       * 
       * The dimension never changes so the small circles are when the label is shown.
       * This only occurs when LocNumber == 0 and Is_Manager is false.
       * 
       */
      public void Paint_Location (Graphics Grp) {

         // Draws the icon straight onto the caller's Graphics at this control's Location and Size,
         // which are parent coordinates, so Grp should belong to the parent. It acts only for a
         // non-manager with number 0, and it hides the picture box so the drawn image shows in its
         // place. The branch order matches Set_Locaiton_Image but has no manager case, and no
         // flags give the DNSNull.png entry.
         if (!Is_Manager && LocNumber == 0) {
            pictureBoxLoc.Visible = false;
            Location_Label.Visible = true;
            Rectangle Rec = new Rectangle (Location, Size);
            // Low power wins over every other flag. The label turns red either way, and only the
            // image depends on input.
            if (Is_Low_Powered) {
               if (Is_Input) {
                  Grp.DrawImage (imageListLocations.Images [2], Rec);
               }
               else {
                  Grp.DrawImage (imageListLocations.Images [10], Rec);
               }
               Location_Label.ForeColor = System.Drawing.Color.Red;
            }
            else if (Is_Input && Is_Output) {
               Grp.DrawImage (imageListLocations.Images [8], Rec);
               Location_Label.ForeColor = System.Drawing.Color.Blue;
            }
            else if (Is_Input) {
               Grp.DrawImage (imageListLocations.Images [4], Rec);
               Location_Label.ForeColor = System.Drawing.Color.DarkMagenta;
            }
            else if (Is_Output) {
               Grp.DrawImage (imageListLocations.Images [6], Rec);
               Location_Label.ForeColor = System.Drawing.Color.Green;
            }
            else if (Is_Node) {
               Grp.DrawImage (imageListLocations.Images [0], Rec);
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
            else {
               Grp.DrawImage (imageListLocations.Images [10], Rec);
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
         }
      }

      // PictureBox for small picture; user for larger view when Location_Number is greater than zero
      // Label for all views
      //
      // The small icon is used only in project view and set in constructor; it does not change.
      // The larger picture is either a llabel or containing number.
      //
      private void Set_Locaiton_Image () {
         // A positive number shows labelNumber alone, but the image and label colour are still
         // updated so they are right when the number returns to 0. Branches run low power first,
         // then input with output, input, output, node and manager, with DNSNull.png when nothing
         // matches.
         if(LocNumber > 0) {
            labelNumber.Text = LocNumber.ToString ();
            labelNumber.Visible = true;
            pictureBoxLoc.Visible = false;
            Location_Label.Visible = false;

            if (Is_Low_Powered) {
               if(Is_Input) {
                  pictureBoxLoc.BackgroundImage = imageListLocations.Images [2];
               }
               else {
                  pictureBoxLoc.BackgroundImage = imageListLocations.Images [10];
               }
               Location_Label.ForeColor = System.Drawing.Color.Red;
            }
            else if (Is_Input && Is_Output) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [8];
               Location_Label.ForeColor = System.Drawing.Color.Blue;
            }
            else if (Is_Input) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [4];
               Location_Label.ForeColor = System.Drawing.Color.DarkMagenta;
            }
            else if (Is_Output) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [6];
               Location_Label.ForeColor = System.Drawing.Color.Green;
            }
            else if(Is_Node) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [0];
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
            else if(Is_Manager) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [12];
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
            else {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [10];
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
         }
         else {
            labelNumber.Visible = false;
            pictureBoxLoc.Visible = true;
            Location_Label.Visible = true;
            // The highlight needs both the checked state and the Graphic phase.
            // FromArgb(0x1FFFFF00) is yellow with alpha 0x1F of 0xFF, so the canvas shows through.
            if (Is_Checked && Design_Phase == DNSSupport.Designer_Phase.Graphic) {
               BackColor = System.Drawing.Color.FromArgb (0x1FFFFF00);
            }
            else {
               BackColor = System.Drawing.Color.Transparent;
            }

            if (Is_Low_Powered) {
               if (Is_Input) {
                  pictureBoxLoc.BackgroundImage = imageListLocations.Images [2];
               }
               else {
                  pictureBoxLoc.BackgroundImage = imageListLocations.Images [10];
               }
               Location_Label.ForeColor = System.Drawing.Color.Red;
            }
            else if (Is_Input && Is_Output) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [8];
               Location_Label.ForeColor = System.Drawing.Color.Blue;
            }
            else if (Is_Input) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [4];
               Location_Label.ForeColor = System.Drawing.Color.DarkMagenta;
            }
            else if (Is_Output) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [6];
               Location_Label.ForeColor = System.Drawing.Color.Green;
            }
            else if (Is_Node) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [0];
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
            else if(Is_Manager) {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [12];
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
            else {
               pictureBoxLoc.BackgroundImage = imageListLocations.Images [10];
               Location_Label.ForeColor = System.Drawing.Color.Black;
            }
         }

      }   // end of Set_Locaiton_Image

      /// <summary>
      /// Rebuilds DNMs from the module map rows for this Id. Rows with Device_Address 0 are
      /// skipped, and so are model numbers not listed below. A repeated address makes
      /// Dictionary.Add throw. The catch shows the error, so modules read before that row stay and
      /// the remaining rows are not read.
      /// </summary>
      public void Build_DNM (DNSDatabase DNMDb) {
         long Mod_Num;
         long Mod_Addr;
         int Unit;
         long DNMMap_ID;
         DataTable Dt = new DataTable ();

         DNMs.Clear ();
         try {
            // Rows come from the map for this location's Id. The table is passed by ref so
            // Load_DNM_Map can fill or replace it.
            DNMDb.Load_DNM_Map (ref Dt, Id);
            foreach (DataRow Dr in Dt.Rows) {
               Mod_Num = DataBaseHelper.GetInt64 (Dr, "ModelNumber");
               Mod_Addr = DataBaseHelper.GetInt64 (Dr, "Device_Address");
               Unit = DataBaseHelper.GetInt32 (Dr, "Unit");
               DNMMap_ID = DataBaseHelper.GetInt64 (Dr, "DNMMap_ID");
               if (Mod_Addr != 0) {
                  if (Mod_Num == DNM_2A4D.Module_Number) {
                     DNM_2A4D hDNM = new DNM_2A4D (Mod_Num, Mod_Addr, Unit);
                     // The module is added before Build_IO runs. If Build_IO throws, the module
                     // stays in DNMs with whatever it built, and the catch ends the loop.
                     DNMs.Add (Mod_Addr, hDNM);
                     hDNM.Build_IO(DNMMap_ID, DNMDb);
                  }
                  else if (Mod_Num == DNM_2A4D_EP.Module_Number) {
                     DNM_2A4D_EP hDNM = new DNM_2A4D_EP (Mod_Num, Mod_Addr, Unit);
                     DNMs.Add (Mod_Addr, hDNM);
                     hDNM.Build_IO (DNMMap_ID, DNMDb);
                  }
                  else if (Mod_Num == DNM_Display.Module_Number) {
                     DNM_Display hDNM = new DNM_Display (Mod_Num, Mod_Addr, Unit);
                     DNMs.Add (Mod_Addr, hDNM);
                     hDNM.Build_IO (DNMMap_ID, DNMDb);
                  }
                  else if (Mod_Num == DNM_GateWay.Module_Number) {
                     DNM_GateWay hDNM = new DNM_GateWay (Mod_Num, Mod_Addr, Unit);
                     DNMs.Add (Mod_Addr, hDNM);
                     hDNM.Build_IO (DNMMap_ID, DNMDb);
                  }
                  else if (Mod_Num == DNM_Manager.Module_Number) {
                     DNM_Manager hDNM = new DNM_Manager (Mod_Num, Mod_Addr, Unit);
                     DNMs.Add (Mod_Addr, hDNM);
                     hDNM.Build_IO (DNMMap_ID, DNMDb);
                  }
                  else if (Mod_Num == DNM_Node.Module_Number) {
                     DNM_Node hDNM = new DNM_Node (Mod_Num, Mod_Addr, Unit);
                     DNMs.Add (Mod_Addr, hDNM);
                     hDNM.Build_IO (DNMMap_ID, DNMDb);
                  }
               }
            }
         } catch (Exception e) {
            MessageBox.Show ("Build_DNM: " + e.Message, Location_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Clears CmdLst, then lets each module append its own commands, in the order DNMs yields its
      /// values. The model number picks the cast, and a module whose model matches none of the six
      /// adds nothing. An exception is written to the console and ends the loop, keeping the
      /// commands appended so far.
      /// </summary>
      public void Build_Command_List(List<string> CmdLst) {
         CmdLst.Clear();
         try {
            foreach (DNM_Module DNM in DNMs.Values) {
               if (DNM.DNM_Model == DNM_2A4D.Module_Number) {
                  ((DNM_2A4D)DNM).Build_Command_List(CmdLst);
               }
               else if (DNM.DNM_Model == DNM_2A4D_EP.Module_Number) {
                  ((DNM_2A4D_EP)DNM).Build_Command_List(CmdLst);
               }
               else if (DNM.DNM_Model == DNM_Display.Module_Number) {
                  ((DNM_Display)DNM).Build_Command_List(CmdLst);
               }
               else if (DNM.DNM_Model == DNM_GateWay.Module_Number) {
                  ((DNM_GateWay)DNM).Build_Command_List(CmdLst);
               }
               else if (DNM.DNM_Model == DNM_Manager.Module_Number) {
                  ((DNM_Manager)DNM).Build_Command_List(CmdLst);
               }
               else if (DNM.DNM_Model == DNM_Node.Module_Number) {
                  ((DNM_Node)DNM).Build_Command_List(CmdLst);
               }
            }
         } catch (Exception e) {
            Console.WriteLine ("Build_DNM: " + e.Message);
         }
      }

      /// <summary>
      /// True only with a status box that exists and is not disposed, and at least one module in
      /// DNMs. So Build_DNM must have run and accepted at least one row.
      /// </summary>
      public bool Can_Communicate () {
         if (Status_Box == null ) {
            return (false);
         }
         if (Status_Box.IsDisposed) {
            return (false);
         }
         if (DNMs.Count == 0) {
            return (false);
         }
         return (true);
      }

      /// <summary>
      /// The border appears only while the mouse is over the control. It is drawn in a padding of
      /// one pixel, as a new BorderStyle recreates the window under Mono: that drops the click that
      /// comes with the mouse and leaves the old picture box window, unpainted, over the new one.
      /// A dialog takes the mouse without a MouseLeave, so the border is drawn only while the
      /// mouse is really over the control.
      /// </summary>
      private void DNSLocation_MouseEnter (object sender, EventArgs e) {
         // One pixel of padding makes room for the border without changing BorderStyle. Invalidate
         // makes the Paint handler redraw at once.
         Padding = new Padding (1);
         Invalidate ();
      }

      /// <summary>
      /// Returns the padding to zero, so the border's room goes with the border.
      /// </summary>
      private void DNSLocation_MouseLeave (object sender, EventArgs e) {
         Padding = new Padding (0);
         Invalidate ();
      }

      /// <summary>
      /// Tests the real cursor position rather than the padding, so no border is drawn after a
      /// missed MouseLeave. Width - 1 and Height - 1 keep the right and bottom edges inside the
      /// control, so a 50 by 50 control gets a frame from 0 to 49.
      /// </summary>
      private void DNSLocation_Paint (object sender, PaintEventArgs e) {
         if (ClientRectangle.Contains (PointToClient (MousePosition))) {
            e.Graphics.DrawRectangle (SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
         }
      }

      protected override void Dispose (bool disposing) {
         // Disposing the container also disposes imageListLocations, which was created with it.
         if (disposing && (components != null)) {
            components.Dispose ();
         }
         base.Dispose (disposing);
      }

      /// <summary>
      /// labelNumber is added before pictureBoxLoc and both fill the control. Set_Locaiton_Image
      /// toggles their visibility so only one shows at a time.
      /// </summary>
      private void InitializeComponent () {
         components = new Container ();
         var resources = new ComponentResourceManager (typeof (DNSLocation));
         pictureBoxLoc = new PictureBox ();
         imageListLocations = new ImageList (components);
         labelNumber = new Label ();
         ((ISupportInitialize) (pictureBoxLoc)).BeginInit ();
         SuspendLayout ();
         // 
         // pictureBoxLoc
         // 
         pictureBoxLoc.BackgroundImageLayout = ImageLayout.Stretch;
         pictureBoxLoc.Dock = DockStyle.Fill;
         pictureBoxLoc.Enabled = false;
         pictureBoxLoc.Location = new Point (0, 0);
         pictureBoxLoc.Margin = new Padding (4);
         pictureBoxLoc.Name = "pictureBoxLoc";
         pictureBoxLoc.Size = new Size (50, 50);
         pictureBoxLoc.TabIndex = 0;
         pictureBoxLoc.TabStop = false;
         // 
         // imageListLocations
         // 
         imageListLocations.ImageStream = ((ImageListStreamer) (resources.GetObject ("imageListLocations.ImageStream")));
         imageListLocations.TransparentColor = Color.Transparent;
         imageListLocations.Images.SetKeyName (0, "DNSExtender.png");
         imageListLocations.Images.SetKeyName (1, "DNSExtenderSelected.png");
         imageListLocations.Images.SetKeyName (2, "DNSBattery.png");
         imageListLocations.Images.SetKeyName (3, "DNSBatterySelected.png");
         imageListLocations.Images.SetKeyName (4, "DNSInput.png");
         imageListLocations.Images.SetKeyName (5, "DNSInputSelected.png");
         imageListLocations.Images.SetKeyName (6, "DNSOutput.png");
         imageListLocations.Images.SetKeyName (7, "DNSOutputSelected.png");
         imageListLocations.Images.SetKeyName (8, "DNSIO.png");
         imageListLocations.Images.SetKeyName (9, "DNSIOSelected.png");
         imageListLocations.Images.SetKeyName (10, "DNSNull.png");
         imageListLocations.Images.SetKeyName (11, "DNSNullSelected.png");
         imageListLocations.Images.SetKeyName (12, "DNSManager.png");
         // 
         // labelNumber
         // 
         labelNumber.Dock = DockStyle.Fill;
         labelNumber.Font = new Font ("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
         labelNumber.ForeColor = Color.Black;
         labelNumber.Location = new Point (0, 0);
         labelNumber.Name = "labelNumber";
         labelNumber.Size = new Size (50, 50);
         labelNumber.TabIndex = 1;
         labelNumber.Text = "0";
         labelNumber.TextAlign = ContentAlignment.MiddleCenter;
         // 
         // DNSLocation
         // 
         AutoScaleDimensions = new SizeF (9F, 18F);
         AutoScaleMode = AutoScaleMode.Font;
         BackColor = Color.Transparent;
         Controls.Add (labelNumber);
         Controls.Add (pictureBoxLoc);
         Font = new Font ("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
         Margin = new Padding (4);
         Name = "DNSLocation";
         Size = new Size (50, 50);
         // The border logic needs MouseEnter, MouseLeave and Paint wired together. Load refreshes
         // the image once the control is shown.
         Load += DNSLocation_Load;
         MouseEnter += new EventHandler (DNSLocation_MouseEnter);
         MouseLeave += new EventHandler (DNSLocation_MouseLeave);
         Paint += new PaintEventHandler (DNSLocation_Paint);
         ((ISupportInitialize) (pictureBoxLoc)).EndInit ();
         ResumeLayout (false);
      }
   }
}
