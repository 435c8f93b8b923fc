/*
 * Builds the Data Net Summary grid from the project database. The locations, DNM map and outputs
 * tables are loaded once, and each location's inputs are then loaded in turn. Every input is
 * matched against outputs by origin location and data ID, and the module text comes from the map
 * rows. Each emitted row is a six-cell string array whose order must match the six columns added
 * in InitializeComponent.
 */
namespace VELVETO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// The network as drawn: each location with its type and modules, then each of its inputs
    /// with each output that shows it, one row per output ("None" when no output does). A
    /// location's name, type and modules are on its first row only, an input's on its first.
    /// </summary>
    public class DNSShowNet_Dialog : DNSList_Dialog
    {
        public DNSShowNet_Dialog(DNSDatabase CurDb) : base(CurDb)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The input and output flags give the base text. Manager, then Extender, replace that
        /// text, and Manager wins when both flags are set. Battery and range notes are added at the
        /// end. For example, IsInput, IsNode and IsLongRange give "Extender, Long Range".
        /// </summary>
        private static string Location_Type(DataRow Location)
        {
            bool Is_Input = DataBaseHelper.GetBoolean(Location, "IsInput");
            bool Is_Output = DataBaseHelper.GetBoolean(Location, "IsOutput");
            string Type = Is_Input && Is_Output ? "Inputs and Outputs" : Is_Output ? "Outputs" : Is_Input ? "Inputs" : "No Inputs or Outputs";
            if (DataBaseHelper.GetBoolean(Location, "IsManager"))
            {
                Type = "Manager";
            }
            else if (DataBaseHelper.GetBoolean(Location, "IsNode"))
            {
                Type = "Extender";
            }
            if (DataBaseHelper.GetBoolean(Location, "IsLowPowered"))
            {
                Type += ", Battery Powered";
            }
            if (DataBaseHelper.GetBoolean(Location, "IsLongRange"))
            {
                Type += ", Long Range";
            }
            return Type;
        }

        /// <summary>
        /// Module_Name of the model number, then " #" and the unit. For example, unit 2 gives
        /// "&lt;name&gt; #2".
        /// </summary>
        private static string Module_Text(DataRow Map)
        {
            return Module_Name(DataBaseHelper.GetInt64(Map, "ModelNumber")) + " #" + DataBaseHelper.GetString(Map, "Unit");
        }

        protected override void Create_Report()
        {
            DataTable Locations = new DataTable();
            DataTable Maps = new DataTable();
            DataTable Inputs = new DataTable();
            DataTable Outputs = new DataTable();
            List<string> Modules = new List<string>();
            try
            {
                // Clearing first keeps a repeated report from adding a second copy of every row.
                this.dataGridList.Rows.Clear();
                Local_Db.Load_Locations(ref Locations);
                Local_Db.Load_DNM_Map(ref Maps);
                Local_Db.Load_Outputs(ref Outputs);
                foreach (DataRow Location in Locations.Rows)
                {
                    long Location_ID = DataBaseHelper.GetInt64(Location, "Location_ID");
                    Modules.Clear();
                    // The filter returns only this location's map rows, sorted by Unit, so the
                    // Modules cell lists them in unit order.
                    foreach (DataRow Map in Maps.Select("Location_ID = " + Location_ID, "Unit"))
                    {
                        Modules.Add(Module_Text(Map));
                    }
                    // The location cells are filled only in this first array. Every array that
                    // replaces it after a row is added is blank, so later rows of the same
                    // location show nothing in columns 0 to 2.
                    string[] Row = new string[] { DataBaseHelper.GetString(Location, "Location"), Location_Type(Location), string.Join(", ", Modules), "", "", "" };
                    Local_Db.Load_Inputs(ref Inputs, Location_ID);
                    foreach (DataRow Input in Inputs.Rows)
                    {
                        Row[3] = DataBaseHelper.GetString(Input, "Data_Name");
                        Row[4] = Signal_Name(DataBaseHelper.GetString(Input, "Data_Type"));
                        // "None" marks that no output has been added yet. An added output replaces
                        // Row with a blank array, so the check after the loop adds the input's own
                        // row only when no output matched.
                        Row[5] = "None";
                        // Matches on both origin location and data ID, so only outputs showing
                        // this input are listed, one row each. Only the first of them carries the
                        // input's name and signal.
                        foreach (DataRow Output in Outputs.Select("Origin_ID = " + Location_ID + " AND Data_ID = " + DataBaseHelper.GetInt64(Input, "Data_ID")))
                        {
                            Row[5] = Location_Name(Locations, DataBaseHelper.GetInt64(Output, "Location_ID"));
                            // Each map row with the output's DNMMap_ID adds its module in
                            // parentheses, for example "Office (<name> #1)".
                            foreach (DataRow Map in Maps.Select("DNMMap_ID = " + DataBaseHelper.GetInt64(Output, "DNMMap_ID")))
                            {
                                Row[5] += " (" + Module_Text(Map) + ")";
                            }
                            this.dataGridList.Rows.Add(Row);
                            Row = new string[] { "", "", "", "", "", "" };
                        }
                        if (Row[5] == "None")
                        {
                            this.dataGridList.Rows.Add(Row);
                            Row = new string[] { "", "", "", "", "", "" };
                        }
                    }
                    // A location without inputs still gets one row with its name, type and modules
                    // and blank input cells.
                    if (Inputs.Rows.Count == 0)
                    {
                        this.dataGridList.Rows.Add(Row);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure ends the report with a message. Rows already added stay in the grid.
                MessageBox.Show("Creating " + this.labelTitle.Text + ": " + Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.Add_Column("Location", "Location", 130);
            this.Add_Column("Type", "Type", 130);
            this.Add_Column("Modules", "Modules", 150);
            this.Add_Column("Input", "Input", 130);
            this.Add_Column("Signal", "Signal", 65);
            this.Add_Column("Output", "Shown At", 165);
            this.Report_Title = "Data Net System - Data Net Summary";
            this.labelTitle.Text = "Data Net Summary";
            base.Name = "DNSShowNet_Dialog";
            this.Text = "DNSShowNet_Dialog";
            base.ResumeLayout(false);
        }
    }
}
