/*
 * Stores a Data Net project in one SQLite file: locations on a drawing, the modules at each
 * location, the inputs measured there and the outputs that show them elsewhere, plus images,
 * drawings, a network address and deploy records. The instance helpers open a connection through
 * Open and bind name and value pairs through Command. Constructing an instance reads the project
 * row and the deploy state, while the static members work on a path alone. Module_For_Point places
 * inputs and outputs on modules. Outputs keep copies of their input's name and type and of its
 * location's name, which only Update_Data_Names and Update_Location_Names refresh.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace VELVETO {
   /// <summary>
   /// One project file (*.dnsdb). Only the path is kept: every call opens and closes its own
   /// connection, so the file can be copied or deleted between calls.
   /// </summary>
   public partial class DNSDatabase {
      public const int DB_Version = 1;

      /// <summary>
      /// Set by Load_Project from the lowest Project_ID row; stays 0 when the file has no project
      /// row or cannot be read.
      /// </summary>
      public long Project_ID;
      /// <summary>
      /// A cached flag that only Update_Deployed sets; Load_Project and Insert_Deploy both call it.
      /// </summary>
      public bool Deployed;

      private string File_Path;
      /// <summary>
      /// Starts empty, so Project_Name reads an empty string when loading finds no row or fails.
      /// </summary>
      private string Name = "";

      public DNSDatabase (string File_Path) {
         this.File_Path = File_Path;
         // A failed load goes to the console and is swallowed, so a file that cannot be opened
         // yields an instance with Project_ID 0, an empty name and Deployed false.
         try {
            Load_Project ();
         } catch (Exception Ex) {
            Console.WriteLine ("DNSDatabase: " + Ex.Message);
         }
      }

      public string Project_Name {
         get { return Name; }
         // The field changes first, then an UPDATE with no WHERE clause writes the name into every
         // Project row.
         set {
            Name = value;
            Execute ("UPDATE Project SET Project_Name = @Name", "@Name", value);
         }
      }

      private static SQLiteConnection Open (string Path_Name) {
         // The existence check runs first, so a wrong path raises FileNotFoundException before
         // SQLite is reached; FailIfMissing also stops the driver from creating a new empty file.
         // The caller owns the open connection and must dispose it.
         if (!File.Exists (Path_Name)) {
            throw new FileNotFoundException ("No DNS database file.", Path_Name);
         }
         SQLiteConnection Cn = new SQLiteConnection (new SQLiteConnectionStringBuilder { DataSource = Path_Name, FailIfMissing = true }.ToString ());
         Cn.Open ();
         return Cn;
      }

      private static SQLiteCommand Command (SQLiteConnection Cn, string Sql, object[] Args) {
         SQLiteCommand Cmd = new SQLiteCommand (Sql, Cn);
         // Args is read as name, value pairs. A null value binds as DBNull, and a trailing name
         // without a value is skipped because i + 1 must be in range. Example: { "@Id", 5, "@X" }
         // binds only @Id.
         for (int i = 0; i + 1 < Args.Length; i += 2) {
            Cmd.Parameters.AddWithValue ((string) Args[i], Args[i + 1] ?? DBNull.Value);
         }
         return Cmd;
      }

      /// <summary>
      /// Args are name and value pairs, for example "@Id", 5.
      /// </summary>
      private DataTable Query (string Sql, params object[] Args) {
         DataTable Dt = new DataTable ();
         using (SQLiteConnection Cn = Open (File_Path))
         using (SQLiteCommand Cmd = Command (Cn, Sql, Args))
         using (SQLiteDataAdapter Da = new SQLiteDataAdapter (Cmd)) {
            // Fill copies every row into the detached DataTable, so the table stays usable after
            // the connection is disposed.
            Da.Fill (Dt);
         }
         return Dt;
      }

      private int Execute (string Sql, params object[] Args) {
         using (SQLiteConnection Cn = Open (File_Path))
         using (SQLiteCommand Cmd = Command (Cn, Sql, Args)) {
            return Cmd.ExecuteNonQuery ();
         }
      }

      private long Insert (string Sql, params object[] Args) {
         using (SQLiteConnection Cn = Open (File_Path))
         using (SQLiteCommand Cmd = Command (Cn, Sql, Args)) {
            Cmd.ExecuteNonQuery ();
            // Read on the same connection that ran the INSERT. Since every call opens its own
            // connection, the ID can only belong to a row this command added (the last one, for
            // multi-statement SQL).
            return Cn.LastInsertRowId;
         }
      }

      private object Scalar (string Sql, params object[] Args) {
         using (SQLiteConnection Cn = Open (File_Path))
         using (SQLiteCommand Cmd = Command (Cn, Sql, Args)) {
            // ExecuteScalar gives the first column of the first row, or null when the query
            // returns no rows.
            return Cmd.ExecuteScalar ();
         }
      }

      private bool Exists (string Sql, params object[] Args) {
         // SELECT EXISTS(...) yields 0 or 1 and never NULL, so Convert.ToInt64 needs no null
         // check. Sql must be a single SELECT without a trailing semicolon, because it is spliced
         // inside the parentheses.
         return Convert.ToInt64 (Scalar ("SELECT EXISTS(" + Sql + ")", Args)) != 0;
      }

      #region Project

      /// <summary>
      /// False for a missing file, a file that is not SQLite, or another version; never throws.
      /// </summary>
      public static bool Verify_Version (string File_Path) {
         try {
            using (SQLiteConnection Cn = Open (File_Path))
            using (SQLiteCommand Cmd = new SQLiteCommand ("PRAGMA user_version", Cn)) {
               if (Convert.ToInt32 (Cmd.ExecuteScalar ()) != DB_Version) {
                  return false;
               }
               Cmd.CommandText = "SELECT COUNT(*) FROM Project";
               return Convert.ToInt64 (Cmd.ExecuteScalar ()) > 0;
            }
         } catch (Exception Ex) {
            Console.WriteLine ("Verify_Version: " + Ex.Message);
            return false;
         }
      }

      public static string Schema () {
         // The schema script is an embedded resource. If the name does not match,
         // GetManifestResourceStream returns null and the StreamReader constructor throws.
         using (Stream S = Assembly.GetExecutingAssembly ().GetManifestResourceStream ("VELVETO.DataNetSystem.sql"))
         using (StreamReader R = new StreamReader (S)) {
            return R.ReadToEnd ();
         }
      }

      /// <summary>
      /// An existing file of that name is archived first (DataBaseHelper.Archive_File). The new
      /// project gets a random network address for its modules.
      /// </summary>
      public static void Build_Database (string File_Path, string Project_Name) {
         // Archiving has to come before CreateFile, which leaves an empty file at the path whether
         // or not one was there.
         DataBaseHelper.Archive_File (File_Path);
         SQLiteConnection.CreateFile (File_Path);
         byte[] Pan = new byte[8];
         // These eight random bytes become the project's network address below.
         new Random ().NextBytes (Pan);
         using (SQLiteConnection Cn = Open (File_Path))
         using (SQLiteCommand Cmd = new SQLiteCommand (Schema (), Cn)) {
            // The whole schema script runs as one command, and it has to finish before the project
            // row can be inserted into its tables.
            Cmd.ExecuteNonQuery ();
            // Project_ID is fixed at 1, and the single network row starts with short address 0 and
            // channel 0.
            Cmd.CommandText = "INSERT INTO Project (Project_ID, Project_Name) VALUES (1, @Name);" +
               "INSERT INTO Network_Addresses (Network_Address, Short_Address, Channel) VALUES (@Pan, 0, 0)";
            Cmd.Parameters.AddWithValue ("@Name", Project_Name);
            // & binds tighter than |, so the sign bit is cleared and then bit 0 is set, making the
            // address positive, odd and never 0. Example: bytes reading as -6 (0xFFFFFFFFFFFFFFFA)
            // give 0x7FFFFFFFFFFFFFFB.
            Cmd.Parameters.AddWithValue ("@Pan", BitConverter.ToInt64 (Pan, 0) & 0x7FFFFFFFFFFFFFFF | 1);
            Cmd.ExecuteNonQuery ();
         }
      }

      public void Load_Project () {
         // Only the lowest Project_ID row counts. With no row, Project_ID and the name keep their
         // previous values.
         DataTable Dt = Query ("SELECT Project_ID, Project_Name FROM Project ORDER BY Project_ID LIMIT 1");
         if (Dt.Rows.Count > 0) {
            Project_ID = DataBaseHelper.GetInt64 (Dt.Rows[0], "Project_ID");
            Name = DataBaseHelper.GetString (Dt.Rows[0], "Project_Name");
         }
         // Runs even without a project row, since Deployed depends on the Deploy table alone.
         Update_Deployed ();
      }

      /// <summary>
      /// Project_ID 0 stands for the project of the file.
      /// </summary>
      private static string Project_Filter (long Project_ID) {
         // The result is pasted into SQL text. An ID of 0 gives a subquery for the file's lowest
         // project; any other ID gives the @Project placeholder, which the caller must bind.
         return Project_ID == 0 ? "(SELECT Project_ID FROM Project ORDER BY Project_ID LIMIT 1)" : "@Project";
      }

      public static bool Project_Deployed (string File_Path, long Project_ID) {
         DataTable Dt;
         // Deployed means at least one Deploy row exists for that project. The file is opened by
         // path, so a file that does not exist throws here.
         Get_Release_List (File_Path, Project_ID, out Dt);
         return Dt.Rows.Count > 0;
      }

      public static void Get_Release_List (string File_Path, long Project_ID, out DataTable Dt) {
         Dt = new DataTable ();
         using (SQLiteConnection Cn = Open (File_Path))
         using (SQLiteCommand Cmd = new SQLiteCommand ("SELECT Deploy_ID, DeployDate, OrderDate FROM Deploy WHERE Project_ID = " + Project_Filter (Project_ID) + " ORDER BY Deploy_ID", Cn))
         using (SQLiteDataAdapter Da = new SQLiteDataAdapter (Cmd)) {
            // Bound whatever Project_ID is; for 0, the subquery text carries no @Project
            // placeholder.
            Cmd.Parameters.AddWithValue ("@Project", Project_ID);
            Da.Fill (Dt);
         }
      }

      /// <summary>
      /// Re-reads whether the project was deployed to its modules: a deploy record exists.
      /// </summary>
      public bool Update_Deployed () {
         // Any Deploy row counts, whatever its Project_ID, unlike Project_Deployed, which filters
         // by project.
         Deployed = Exists ("SELECT 1 FROM Deploy");
         return Deployed;
      }

      /// <summary>
      /// Records a deploy of the project on its modules and returns its Deploy_ID.
      /// </summary>
      public long Insert_Deploy () {
         // DeployDate is local time as yyyy-MM-dd HH:mm:ss, which sorts chronologically as text,
         // and OrderDate is not set here. Project_Filter (0) ties the row to the file's lowest
         // project without binding @Project.
         long Id = Insert ("INSERT INTO Deploy (Project_ID, DeployDate) VALUES (" + Project_Filter (0) + ", @Date)", "@Date", DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
         Update_Deployed ();
         return Id;
      }

      /// <summary>
      /// Copies the drawing, locations, modules, inputs and outputs into Dest_File, keeping their
      /// IDs; the destination keeps its own project row. The file holds one level, so Level is not
      /// used. Without Clear_Deployed the deploy records, network address and module addresses
      /// come along too.
      /// </summary>
      public void Paste_Project (string Dest_File, long Level, bool Clear_Deployed) {
         using (SQLiteConnection Cn = Open (Dest_File))
         using (SQLiteCommand Cmd = new SQLiteCommand ("ATTACH DATABASE @Src AS Src", Cn)) {
            Cmd.Parameters.AddWithValue ("@Src", File_Path);
            Cmd.ExecuteNonQuery ();
            // BEGIN to COMMIT makes the deletes and copies land together. SELECT * copies columns
            // by position, so both files need the same column order. IDs are kept, which keeps the
            // links between tables valid.
            Cmd.CommandText =
               "BEGIN;" +
               "DELETE FROM Locations; DELETE FROM DNMMap; DELETE FROM Inputs; DELETE FROM Outputs; DELETE FROM Images; DELETE FROM Drawings;" +
               "INSERT INTO Locations SELECT * FROM Src.Locations;" +
               "INSERT INTO DNMMap SELECT * FROM Src.DNMMap;" +
               "INSERT INTO Inputs SELECT * FROM Src.Inputs;" +
               "INSERT INTO Outputs SELECT * FROM Src.Outputs;" +
               "INSERT INTO Images SELECT * FROM Src.Images;" +
               "INSERT INTO Drawings SELECT * FROM Src.Drawings;";
            if (Clear_Deployed) {
               // With Clear_Deployed, the destination keeps its own network address and deploy
               // records, and every copied module's device address is set to 0.
               Cmd.CommandText += "UPDATE DNMMap SET Device_Address = 0;";
            } else {
               Cmd.CommandText +=
                  "DELETE FROM Network_Addresses; INSERT INTO Network_Addresses SELECT * FROM Src.Network_Addresses;" +
                  "DELETE FROM Deploy; INSERT INTO Deploy (Deploy_ID, Project_ID, DeployDate, OrderDate) " +
                  "SELECT Deploy_ID, (SELECT Project_ID FROM Project LIMIT 1), DeployDate, OrderDate FROM Src.Deploy;";
            }
            Cmd.CommandText += "COMMIT;";
            Cmd.ExecuteNonQuery ();
            // Detach comes after COMMIT, so the source file stays attached only for the copy.
            Cmd.CommandText = "DETACH DATABASE Src";
            Cmd.ExecuteNonQuery ();
         }
      }

      #endregion

      #region Locations

      public void Load_Locations (ref DataTable Dt) {
         // Dt is replaced by a new table, not filled; the same holds for every Load_ method here.
         Dt = Query ("SELECT * FROM Locations ORDER BY Location_ID");
      }

      public long Insert_Location (string Location, int XPos, int YPos, bool IsManager, bool IsInput, bool IsOutput, bool IsLongRange, bool IsLowPowered, bool IsNode) {
         // Returns the new Location_ID.
         return Insert ("INSERT INTO Locations (Location, XPos, YPos, IsManager, IsInput, IsOutput, IsLongRange, IsLowPowered, IsNode) " +
            "VALUES (@Location, @XPos, @YPos, @IsManager, @IsInput, @IsOutput, @IsLongRange, @IsLowPowered, @IsNode)",
            "@Location", Location, "@XPos", XPos, "@YPos", YPos, "@IsManager", IsManager, "@IsInput", IsInput,
            "@IsOutput", IsOutput, "@IsLongRange", IsLongRange, "@IsLowPowered", IsLowPowered, "@IsNode", IsNode);
      }

      public void Update_Location (long Location_ID, string Location, bool IsInput, bool IsOutput, bool IsLongRange, bool IsLowPowered, bool IsNode) {
         // Position and IsManager are left as they were. Outputs that show this location keep the
         // old name until Update_Location_Names runs.
         Execute ("UPDATE Locations SET Location = @Location, IsInput = @IsInput, IsOutput = @IsOutput, IsLongRange = @IsLongRange, " +
            "IsLowPowered = @IsLowPowered, IsNode = @IsNode WHERE Location_ID = @Id",
            "@Location", Location, "@IsInput", IsInput, "@IsOutput", IsOutput, "@IsLongRange", IsLongRange,
            "@IsLowPowered", IsLowPowered, "@IsNode", IsNode, "@Id", Location_ID);
      }

      public void Move_Location (long Location_ID, int XPos, int YPos) {
         Execute ("UPDATE Locations SET XPos = @XPos, YPos = @YPos WHERE Location_ID = @Id", "@XPos", XPos, "@YPos", YPos, "@Id", Location_ID);
      }

      /// <summary>
      /// Removes the location with its modules, its inputs and outputs, and the outputs elsewhere
      /// that show its inputs.
      /// </summary>
      public void Delete_Location (long Location_ID) {
         // Outputs go first, including those at other locations whose Origin_ID is this location;
         // then inputs, modules and the location itself are deleted. Modules at other locations
         // that lose their last output stay until Remove_Unused_Modules runs.
         Execute ("DELETE FROM Outputs WHERE Location_ID = @Id OR Origin_ID = @Id; DELETE FROM Inputs WHERE Location_ID = @Id;" +
            "DELETE FROM DNMMap WHERE Location_ID = @Id; DELETE FROM Locations WHERE Location_ID = @Id", "@Id", Location_ID);
      }

      public bool Location_Has_Inputs (long Location_ID) {
         return Exists ("SELECT 1 FROM Inputs WHERE Location_ID = @Id", "@Id", Location_ID);
      }

      public bool Location_Has_Outputs (long Location_ID) {
         return Exists ("SELECT 1 FROM Outputs WHERE Location_ID = @Id", "@Id", Location_ID);
      }

      /// <summary>
      /// The bounding rectangle of all locations and drawings in feet; empty at 0,0 for a project
      /// without any.
      /// </summary>
      public Rectangle Find_DNS_Area () {
         // Each location gives one point and each drawing gives two corners, and N counts them.
         // With no rows, MIN and MAX are NULL, hence the check on N. Example: a location at (10,
         // 20) and a drawing from (0, 5) to (30, 40) give Rectangle (0, 5, 30, 35).
         DataTable Dt = Query ("SELECT MIN(X) AS X1, MIN(Y) AS Y1, MAX(X) AS X2, MAX(Y) AS Y2, COUNT(*) AS N FROM " +
            "(SELECT XPos AS X, YPos AS Y FROM Locations UNION ALL SELECT X1, Y1 FROM Drawings UNION ALL SELECT X2, Y2 FROM Drawings)");
         DataRow R = Dt.Rows[0];
         if (DataBaseHelper.GetInt64 (R, "N") == 0) {
            return Rectangle.Empty;
         }
         int X1 = DataBaseHelper.GetInt32 (R, "X1"), Y1 = DataBaseHelper.GetInt32 (R, "Y1");
         return new Rectangle (X1, Y1, DataBaseHelper.GetInt32 (R, "X2") - X1, DataBaseHelper.GetInt32 (R, "Y2") - Y1);
      }

      /// <summary>
      /// Copies each location's current name into the outputs that show its values.
      /// </summary>
      public void Update_Location_Names () {
         // Outputs whose Origin_ID no longer names a location keep their old Origin text.
         Execute ("UPDATE Outputs SET Origin = (SELECT Location FROM Locations WHERE Location_ID = Outputs.Origin_ID) " +
            "WHERE Origin_ID IN (SELECT Location_ID FROM Locations)");
      }

      /// <summary>
      /// Copies each input's current name and type into the outputs linked to it.
      /// </summary>
      public void Update_Data_Names () {
         // Data_Name and Data_Type are both copied; outputs whose Data_ID matches no input keep
         // their old values.
         Execute ("UPDATE Outputs SET Data_Name = (SELECT Data_Name FROM Inputs WHERE Inputs.Data_ID = Outputs.Data_ID), " +
            "Data_Type = (SELECT Data_Type FROM Inputs WHERE Inputs.Data_ID = Outputs.Data_ID) " +
            "WHERE Data_ID IN (SELECT Data_ID FROM Inputs)");
      }

      #endregion

      #region Modules

      public void Load_DNM_Map (ref DataTable Dt) {
         // Every module, grouped by location and in unit order within each location.
         Dt = Query ("SELECT * FROM DNMMap ORDER BY Location_ID, Unit");
      }

      public void Load_DNM_Map (ref DataTable Dt, long Location_ID) {
         Dt = Query ("SELECT * FROM DNMMap WHERE Location_ID = @Id ORDER BY Unit", "@Id", Location_ID);
      }

      public void Load_DNM_Map (ref DataTable Dt, long Location_ID, long ModelNumber) {
         // Add_Module calls this with the manager model to check whether the location already has
         // a manager.
         Dt = Query ("SELECT * FROM DNMMap WHERE Location_ID = @Id AND ModelNumber = @Model ORDER BY Unit", "@Id", Location_ID, "@Model", ModelNumber);
      }

      /// <summary>
      /// Adds a module of the model at the location as its next unit and returns its DNMMap_ID.
      /// </summary>
      public long Insert_DNM_Map (long Location_ID, long ModelNumber) {
         // Unit is the highest unit at the location plus one, computed inside the INSERT and
         // counted across all models there. Example: units 1 and 3 present give 4, and the first
         // module gets 1.
         return Insert ("INSERT INTO DNMMap (Location_ID, ModelNumber, Unit) VALUES (@Id, @Model, " +
            "(SELECT IFNULL(MAX(Unit), 0) + 1 FROM DNMMap WHERE Location_ID = @Id))", "@Id", Location_ID, "@Model", ModelNumber);
      }

      public void Set_Device_Address (long DNMMap_ID, long Device_Address) {
         Execute ("UPDATE DNMMap SET Device_Address = @Addr WHERE DNMMap_ID = @Id", "@Addr", Device_Address, "@Id", DNMMap_ID);
      }

      public bool DNM_Map_Has_Inputs (long DNMMap_ID) {
         return Exists ("SELECT 1 FROM Inputs WHERE DNMMap_ID = @Id", "@Id", DNMMap_ID);
      }

      public bool DNM_Map_Has_Outputs (long DNMMap_ID) {
         return Exists ("SELECT 1 FROM Outputs WHERE DNMMap_ID = @Id", "@Id", DNMMap_ID);
      }

      /// <summary>
      /// Deletes the modules that hold no input and no output. Managers and nodes carry no I/O
      /// and stay.
      /// </summary>
      public void Remove_Unused_Modules () {
         // Binds the manager and node model numbers, 1 and 6. Any other module is deleted once no
         // input and no output names its DNMMap_ID.
         Execute ("DELETE FROM DNMMap WHERE ModelNumber NOT IN (@Manager, @Node) " +
            "AND DNMMap_ID NOT IN (SELECT DNMMap_ID FROM Inputs) AND DNMMap_ID NOT IN (SELECT DNMMap_ID FROM Outputs)",
            "@Manager", DNM_Manager.Module_Number, "@Node", DNM_Node.Module_Number);
      }

      public void Load_Network_Addresses (ref DataTable Dt) {
         Dt = Query ("SELECT * FROM Network_Addresses");
      }

      public void Save_Network_Address (long Network_Address, int Short_Address, int Channel) {
         // The table holds one row: the old row is deleted in the same command before the new one
         // is inserted.
         Execute ("DELETE FROM Network_Addresses; INSERT INTO Network_Addresses (Network_Address, Short_Address, Channel) VALUES (@Net, @Short, @Channel)",
            "@Net", Network_Address, "@Short", Short_Address, "@Channel", Channel);
      }

      #endregion

      #region Inputs and outputs

      public void Load_Inputs (ref DataTable Dt) {
         Dt = Query ("SELECT * FROM Inputs ORDER BY Input_ID");
      }

      public void Load_Outputs (ref DataTable Dt) {
         Dt = Query ("SELECT * FROM Outputs ORDER BY Output_ID");
      }

      public void Load_Inputs (ref DataTable Dt, long Location_ID) {
         Dt = Query ("SELECT * FROM Inputs WHERE Location_ID = @Id ORDER BY Input_ID", "@Id", Location_ID);
      }

      public void Load_Outputs (ref DataTable Dt, long Location_ID) {
         Dt = Query ("SELECT * FROM Outputs WHERE Location_ID = @Id ORDER BY Output_ID", "@Id", Location_ID);
      }

      public void Load_Map_Inputs (ref DataTable Dt, long DNMMap_ID) {
         // Ordered by terminal for DNM_Module.Build_IO, which keys each point by its terminal.
         Dt = Query ("SELECT * FROM Inputs WHERE DNMMap_ID = @Id ORDER BY Terminal", "@Id", DNMMap_ID);
      }

      public void Load_Map_Outputs (ref DataTable Dt, long DNMMap_ID) {
         Dt = Query ("SELECT * FROM Outputs WHERE DNMMap_ID = @Id ORDER BY Terminal", "@Id", DNMMap_ID);
      }

      /// <summary>
      /// The module of the model at the location that still has a free terminal, or a new one.
      /// Terminal gets the next free number on it.
      /// </summary>
      private long Module_For_Point (long Location_ID, long ModelNumber, out int Terminal) {
         DataTable Dt = new DataTable ();
         Load_DNM_Map (ref Dt, Location_ID, ModelNumber);
         foreach (DataRow R in Dt.Rows) {
            long Map = DataBaseHelper.GetInt64 (R, "DNMMap_ID");
            // The next terminal is one past the highest used by inputs and outputs together on
            // this module, so gaps are not reused. Example: with terminals 1 and 3 in use, the
            // next is 4.
            Terminal = Convert.ToInt32 (Scalar ("SELECT IFNULL(MAX(Terminal), 0) + 1 FROM (SELECT Terminal FROM Inputs WHERE DNMMap_ID = @Id " +
               "UNION ALL SELECT Terminal FROM Outputs WHERE DNMMap_ID = @Id)", "@Id", Map));
            // Modules are tried in unit order. Example: a 2A4D with terminals 1 to 6 taken gives
            // 7, which is over its limit of 6, so the next module is tried.
            if (Terminal <= DNM_Module.Terminals (ModelNumber)) {
               return Map;
            }
         }
         // No module had room. For models with a limit of 0, such as the manager and the node,
         // every call reaches this line, so each point gets a new module.
         Terminal = 1;
         return Insert_DNM_Map (Location_ID, ModelNumber);
      }

      /// <summary>
      /// Adds a value measured at the location on a module of the given model. Its Data_ID is its
      /// own Input_ID.
      /// </summary>
      public long Insert_Input (long Location_ID, string Data_Name, char Data_Type, long ModelNumber) {
         int Terminal;
         // The module is chosen, and a new one inserted if needed, before the input row exists.
         long Map = Module_For_Point (Location_ID, ModelNumber, out Terminal);
         // Data_Type is stored as a one-character string, and DNM_Module reads its first character
         // back.
         long Id = Insert ("INSERT INTO Inputs (Location_ID, DNMMap_ID, Data_Name, Data_Type, Terminal) VALUES (@Loc, @Map, @Name, @Type, @Term)",
            "@Loc", Location_ID, "@Map", Map, "@Name", Data_Name, "@Type", Data_Type.ToString (), "@Term", Terminal);
         // Data_ID can equal Input_ID only once the row ID is known, hence this second statement;
         // outputs link to inputs through Data_ID.
         Execute ("UPDATE Inputs SET Data_ID = Input_ID WHERE Input_ID = @Id", "@Id", Id);
         return Id;
      }

      /// <summary>
      /// Links the input Data_ID to an output at the location on a module of the given model.
      /// </summary>
      public long Insert_Output (long Location_ID, long Data_ID, long ModelNumber) {
         // The input and its location name are looked up first, so an unknown Data_ID throws at
         // Rows[0] before any module or output is added.
         DataTable Dt = Query ("SELECT Inputs.*, Locations.Location FROM Inputs JOIN Locations USING (Location_ID) WHERE Data_ID = @Id", "@Id", Data_ID);
         DataRow R = Dt.Rows[0];
         int Terminal;
         long Map = Module_For_Point (Location_ID, ModelNumber, out Terminal);
         // The input's name and type and its location's name are copied into the output row. Later
         // renames reach this row only through Update_Data_Names and Update_Location_Names.
         return Insert ("INSERT INTO Outputs (Location_ID, DNMMap_ID, Origin_ID, Data_ID, Data_Name, Data_Type, Terminal, Origin) " +
            "VALUES (@Loc, @Map, @Origin, @Data, @Name, @Type, @Term, @OriginName)",
            "@Loc", Location_ID, "@Map", Map, "@Origin", DataBaseHelper.GetInt64 (R, "Location_ID"), "@Data", Data_ID,
            "@Name", DataBaseHelper.GetString (R, "Data_Name"), "@Type", DataBaseHelper.GetString (R, "Data_Type"),
            "@Term", Terminal, "@OriginName", DataBaseHelper.GetString (R, "Location"));
      }

      /// <summary>
      /// Deleting an input also deletes the outputs linked to it.
      /// </summary>
      public void Delete_Input (long Data_ID) {
         // Outputs are deleted before their input. The modules that held them stay until
         // Remove_Unused_Modules runs.
         Execute ("DELETE FROM Outputs WHERE Data_ID = @Id; DELETE FROM Inputs WHERE Data_ID = @Id", "@Id", Data_ID);
      }

      public void Delete_Output (long Output_ID) {
         Execute ("DELETE FROM Outputs WHERE Output_ID = @Id", "@Id", Output_ID);
      }

      #endregion

      #region Drawings and images

      /// <summary>
      /// Stores the image's bytes; Is_Library marks the shapes that come with the program. The
      /// new Image_ID is also set as the image's Image_Index.
      /// </summary>
      public long Insert_Image (DNSImage Img, bool Is_Library) {
         // Only bitmaps without a stored width are decoded to measure them; metafiles keep the
         // size they came with. Image.FromStream needs its stream open while the image is in use,
         // so both are disposed only after the size is read.
         if (Img.Width == 0 && !Img.Is_Metafile) {
            using (MemoryStream Ms = new MemoryStream (Img.Image_Data))
            using (Image Im = Image.FromStream (Ms)) {
               Img.Width = Im.Width;
               Img.Height = Im.Height;
            }
         }
         // The new Image_ID is written back into Img and returned.
         Img.Image_Index = Insert ("INSERT INTO Images (Image_Name, File_Name, Is_Metafile, Is_Hidden, Is_Library, Width, Height, Image_Data) " +
            "VALUES (@Name, @File, @Meta, @Hidden, @Library, @Width, @Height, @Data)",
            "@Name", Img.Image_Name, "@File", Img.File_Name, "@Meta", Img.Is_Metafile, "@Hidden", Img.Is_Hidden,
            "@Library", Is_Library, "@Width", Img.Width, "@Height", Img.Height, "@Data", Img.Image_Data);
         return Img.Image_Index;
      }

      public void Load_Images (ref DataTable Dt) {
         Dt = Query ("SELECT * FROM Images ORDER BY Image_ID");
      }

      public void Load_Drawings (ref DataTable Dt) {
         Dt = Query ("SELECT * FROM Drawings ORDER BY Drawing_ID");
      }

      public long Insert_Drawing (DNSSupport.Draw_Types Draw_Type, Rectangle Bounds, Color Line_Color, long Image_ID) {
         // Bounds are stored as corners, so X2 and Y2 are Right and Bottom. Example: Rectangle
         // (10, 20, 30, 40) stores 10, 20, 40, 60. The color is stored as its ARGB integer.
         return Insert ("INSERT INTO Drawings (Draw_Type, X1, Y1, X2, Y2, Color, Image_ID) VALUES (@Type, @X1, @Y1, @X2, @Y2, @Color, @Image)",
            "@Type", (int) Draw_Type, "@X1", Bounds.Left, "@Y1", Bounds.Top, "@X2", Bounds.Right, "@Y2", Bounds.Bottom,
            "@Color", Line_Color.ToArgb (), "@Image", Image_ID);
      }

      public void Delete_Drawing (long Drawing_ID) {
         // Only the drawing row is deleted; any image it used stays in Images.
         Execute ("DELETE FROM Drawings WHERE Drawing_ID = @Id", "@Id", Drawing_ID);
      }

      #endregion
   }
}
