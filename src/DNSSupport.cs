using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// Shared phases, zoom tables, colours, pens and the registry settings of the program.
   /// </summary>
   public static class DNSSupport {
      public enum Designer_Phase { Splash, Start, Draw, Graphic, View, ViewOnly, Configure, Diagnostics, Reports }

      public enum Draw_Types { None, Location, Line, Rectangle, Ellipse, Image }

      public enum Phase {
         Search_Module, Get_DNM_Local_Version, Wait_DNM_Local_Version, Get_DNM_Local_Version_Err,
         Error_Not_DNS_Stick, Wait_OK, Send_Leave_PAN, Send_Join_PAN, Wait_Delay, Get_Network_Info,
         Wait_Network_Info, Wait_NoPan, Wait_Input, Error_Not_Connected, Done_Read, Read_Next, Read_Data,
         Wait_Response
         , Get_Module_Table, Wait_Module_Table, Configure_Next, Write_Next, Write_Data
      }

      public enum Module_Types { Unknown, LR_Manager, SR_Manager, LR_Node, SR_Node, SR_End_Point, LR_Input_Only, SR_Input_Only, LR_IO, SR_IO }

      public enum DNM_Diagnostic_Mode { Idle, Programming, Updating, Monitor_Point_Statistics, Monitor_Code_Statistics, Normalize_Code_Statistics, Normalize_Point_Statistics }

      // Feet per grid unit at each zoom level; level 0 is the closest view.
      public static int[] Scaling_Values = { 1, 2, 4, 10, 20, 50, 100, 200, 500, 1000 };
      public static int[] Grid_Snap = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

      // Radio ranges in feet.
      public const int Short_Range = 300;
      public const int Long_Range = 3000;

      public static Color Color_Background1 = Color.FromArgb (234, 244, 255);
      public static Color Color_Text2 = Color.FromArgb (0, 51, 102);

      public static readonly Pen EndPoint_DPen = new Pen (Color.Green);
      public static readonly Pen Manager_DPen = new Pen (Color.Red);
      public static readonly Pen IO_DPen = new Pen (Color.Blue);
      public static readonly Pen Router_DPen = new Pen (Color.DarkMagenta);

      private static string Get_Setting (string Name, string Default) {
         object Value = Application.UserAppDataRegistry.GetValue (Name, Default);
         return Value == null ? Default : Value.ToString ();
      }

      public static int Get_Zoom_Level () {
         int Level;
         if (!int.TryParse (Get_Setting ("Zoom Level", "1"), out Level)) {
            Level = 1;
         }
         return Math.Max (0, Math.Min (Scaling_Values.Length - 1, Level));
      }

      public static void Set_Zoom_Level (int Level) {
         Application.UserAppDataRegistry.SetValue ("Zoom Level", Level.ToString ());
      }

      public static int Get_Zoom_Value () {
         return Scaling_Values[Get_Zoom_Level ()];
      }

      /// <summary>
      /// The area in feet that the grid shows at Zoom_Level when it is centred on 0,0.
      /// </summary>
      public static Rectangle Calculate_Display_Extents (Point Grid_Center, int Zoom_Level) {
         int S = Scaling_Values[Math.Max (0, Math.Min (Scaling_Values.Length - 1, Zoom_Level))];
         return new Rectangle (-Grid_Center.X * S, -Grid_Center.Y * S, 2 * Grid_Center.X * S, 2 * Grid_Center.Y * S);
      }

      public static bool Locations_In_Range (Point A, Point B, bool Long_Range_Pair) {
         double Dx = A.X - B.X;
         double Dy = A.Y - B.Y;
         return Math.Sqrt (Dx * Dx + Dy * Dy) <= (Long_Range_Pair ? Long_Range : Short_Range);
      }

      /// <summary>
      /// Returns the first port present now that is not in Known_Ports, or "". Known_Ports becomes
      /// the list present now, so a port is offered once until it is unplugged and plugged again.
      /// </summary>
      public static string Search_New_USB_Port (ref string[] Known_Ports) {
         string[] Ports = SerialPort.GetPortNames ();
         string Found = "";
         foreach (string P in Ports) {
            if (Known_Ports == null || Array.IndexOf (Known_Ports, P) < 0) {
               Found = P;
               break;
            }
         }
         Known_Ports = Ports;
         return Found;
      }

      /// <summary>
      /// Reads the stick's waiting characters into Rx_Buff up to the next CR. Returns that line,
      /// echoed to the monitor, or "" when no whole line is waiting yet. Control characters are
      /// dropped.
      /// </summary>
      public static string Read_Line (DNS_Main Main, ref string Rx_Buff) {
         try {
            while (Main.serialPortDNM.BytesToRead > 0) {
               char Ch = (char) Main.serialPortDNM.ReadChar ();
               if (Ch == '\r') {
                  if (Rx_Buff.Length > 0) {
                     string Line = Rx_Buff;
                     Rx_Buff = "";
                     Main.Set_Term_Message ("Rx: " + Line);
                     return Line;
                  }
               } else if (!char.IsControl (Ch)) {
                  Rx_Buff += Ch;
                  if (Rx_Buff.Length > 1024)
                     Rx_Buff = "";
               }
            }
         } catch (Exception E) {
            Console.WriteLine ("Read_Line: " + E.Message);
         }
         return "";
      }

      /// <summary>
      /// Returns the first waiting line that contains Resp, from Resp on; other lines are thrown
      /// away.
      /// </summary>
      public static string Search_Response (DNS_Main Main, ref string Rx_Buff, string Resp) {
         string Line;
         while ((Line = Read_Line (Main, ref Rx_Buff)).Length > 0) {
            int Loc = Line.IndexOf (Resp);
            if (Loc >= 0)
               return Line.Substring (Loc);
         }
         return "";
      }

      /// <summary>
      /// Splits a path so that Dir + Name + Ext gives it back: Dir keeps its trailing separator and
      /// Ext its dot. Returns false when there is no file name.
      /// </summary>
      public static bool Parse_File_Name (string Path_Name, out string Dir, out string Name, out string Ext) {
         Dir = "";
         Name = "";
         Ext = "";
         if (Path_Name == null) {
            return false;
         }
         int Sep = Path_Name.LastIndexOfAny (new char[] { '\\', '/' });
         Dir = Path_Name.Substring (0, Sep + 1);
         Name = Path_Name.Substring (Sep + 1);
         int Dot = Name.LastIndexOf ('.');
         if (Dot > 0) {
            Ext = Name.Substring (Dot);
            Name = Name.Substring (0, Dot);
         }
         return Name.Trim ().Length > 0;
      }

      public static void Set_Image_Path_Name (string Dir) {
         Application.UserAppDataRegistry.SetValue ("DNS Image Path Name", Dir);
      }

      public static void Set_Path_Name (string File_Path) {
         string Dir, Name, Ext;
         Parse_File_Name (File_Path, out Dir, out Name, out Ext);
         Application.UserAppDataRegistry.SetValue ("DNS Path Name", Dir.TrimEnd ('\\', '/'));
         Application.UserAppDataRegistry.SetValue ("DNS File Name", File_Path);
      }

      /// <summary>
      /// The project folder, without a trailing separator. With none stored it is "Data Net
      /// System" in the user's documents.
      /// </summary>
      public static string Get_Path_Name () {
         string Dir = Get_Setting ("DNS Path Name", "");
         if (Dir.Length == 0) {
            Dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments), "Data Net System");
         }
         return Dir;
      }

      public static string Get_Last_File_Name () {
         return Get_Setting ("DNS File Name", "");
      }

      public static bool Show_Introduction () {
         return Get_Setting ("Show Introduction", "").Length > 0;
      }

      public static string Name_LocationText (string Location_Name) {
         return "labelLocation_" + Location_Name;
      }
   }
}
