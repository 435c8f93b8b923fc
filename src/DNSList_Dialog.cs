/*
 * Builds a read-only list of module points in a grid when the form loads, then prints or previews
 * it. On Load, Create_Report reads locations, module maps, inputs and outputs from the
 * DNSDatabase. For each map whose ModelNumber equals List_Model, or for every map when List_Model
 * is 0, it adds one row per input and output through Add_Point. Add_Point fills eight cells by
 * position, in the order Add_Point_Columns creates the columns, so those columns must exist before
 * Create_Report runs. Print and Print Preview each build a new DNSPrint over the grid and dispose
 * it once its dialog closes.
 */
namespace VELVETO
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Form shared by the report lists: a title, a grid built from the project when the form
    /// loads, and Print, Print Preview and Close. Create_Report lists the inputs and outputs on
    /// each module of the model List_Model, one row each; List_Model 0 takes every module.
    /// </summary>
    public class DNSList_Dialog : Form
    {
        /// <summary>
        /// Set in the constructor after InitializeComponent. Every table the report reads and the
        /// printed document come from this database.
        /// </summary>
        protected DNSDatabase Local_Db;
        /// <summary>
        /// Module model to list. The field stays 0 unless it is set elsewhere, and 0 lists every
        /// module map.
        /// </summary>
        protected long List_Model;
        /// <summary>
        /// Used as the printed title and the print document name; the error message uses
        /// labelTitle.Text instead.
        /// </summary>
        protected string Report_Title;
        private IContainer components;
        protected Label labelTitle;
        protected DataGridView dataGridList;
        protected Button buttonPrint;
        protected Button buttonPreview;
        protected Button buttonClose;
        private PrintDialog printDialogList;
        private PrintPreviewDialog printPreviewDialogList;

        public DNSList_Dialog(DNSDatabase CurDb)
        {
            this.InitializeComponent();
            this.Local_Db = CurDb;
        }

        /// <summary>
        /// Module_Numbers and Short_Descriptions are read as parallel arrays: the description at
        /// the index where Model is found. A model that is not in the table gives an empty string
        /// rather than an exception.
        /// </summary>
        protected static string Module_Name(long Model)
        {
            int Index = Array.IndexOf(DNM_Module.Module_Numbers, Model);
            return Index < 0 ? "" : DNM_Module.Short_Descriptions[Index];
        }

        /// <summary>
        /// Data_Type 'A' analog, 'C' counter, anything else digital.
        /// </summary>
        protected static string Signal_Name(string Data_Type)
        {
            return Data_Type == "A" ? "Analog" : Data_Type == "C" ? "Counter" : "Digital";
        }

        /// <summary>
        /// Runs a DataTable.Select filter on the ID and returns the Location of the first match, or
        /// "" when no row has that ID.
        /// </summary>
        protected static string Location_Name(DataTable Locations, long Location_ID)
        {
            foreach (DataRow Row in Locations.Select("Location_ID = " + Location_ID))
            {
                return DataBaseHelper.GetString(Row, "Location");
            }
            return "";
        }

        /// <summary>
        /// Columns are not sortable, so the rows stay in the order Create_Report added them, and
        /// DNSPrint prints them by index in that order.
        /// </summary>
        protected void Add_Column(string Name, string Header, int Width)
        {
            this.dataGridList.Columns.Add(Name, Header);
            this.dataGridList.Columns[Name].Width = Width;
            this.dataGridList.Columns[Name].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// The order here must match the order of the array in Add_Point: Location, Unit, Model,
        /// Terminal, Input/Output, Name, Signal, Value From.
        /// </summary>
        protected void Add_Point_Columns()
        {
            this.Add_Column("Location", "Location", 150);
            this.Add_Column("Unit", "Unit", 50);
            this.Add_Column("ModelNumber", "Model #", 70);
            this.Add_Column("Terminal", "Terminal", 65);
            this.Add_Column("Point", "Point", 60);
            this.Add_Column("DataName", "Name", 160);
            this.Add_Column("Signal", "Signal", 65);
            this.Add_Column("Origin", "Value From", 150);
        }

        /// <summary>
        /// Module rows come in location and unit order, and each module's inputs and outputs in
        /// terminal order. An output's value comes from its Origin, an input's from its own
        /// location.
        /// </summary>
        protected virtual void Create_Report()
        {
            DataTable Locations = new DataTable();
            DataTable Maps = new DataTable();
            DataTable Inputs = new DataTable();
            DataTable Outputs = new DataTable();
            string Filter;
            try
            {
                // Cleared first so that running the report again replaces the list instead of
                // adding to it.
                this.dataGridList.Rows.Clear();
                Local_Db.Load_Locations(ref Locations);
                Local_Db.Load_DNM_Map(ref Maps);
                Local_Db.Load_Inputs(ref Inputs);
                Local_Db.Load_Outputs(ref Outputs);
                foreach (DataRow Map in Maps.Rows)
                {
                    long Model = DataBaseHelper.GetInt64(Map, "ModelNumber");
                    if (List_Model == 0 || Model == List_Model)
                    {
                        // The same filter selects both the inputs and the outputs attached to this
                        // module map.
                        Filter = "DNMMap_ID = " + DataBaseHelper.GetInt64(Map, "DNMMap_ID");
                        // OrderBy is a stable sort, so on equal terminals the inputs stay ahead of
                        // the outputs. For example, input at terminal 2, input at 3 and output at
                        // 1 come out as 1 (output), 2, 3.
                        foreach (DataRow Point in Inputs.Select(Filter).Concat(Outputs.Select(Filter)).OrderBy(R => DataBaseHelper.GetInt32(R, "Terminal")))
                        {
                            this.Add_Point(Locations, Point, DataBaseHelper.GetString(Map, "Unit"), DNM_Module.Model_String(Model));
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure ends the whole report. Rows added before the failure stay in the
                // grid.
                MessageBox.Show("Creating " + this.labelTitle.Text + ": " + Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A row counts as an input when its table has an Input_ID column, so this depends on only
        /// the Inputs table carrying that column. For an input, Value From repeats the input's own
        /// location; for an output, it shows the Origin field.
        /// </summary>
        private void Add_Point(DataTable Locations, DataRow Point, string Unit, string Model)
        {
            bool Is_Input = Point.Table.Columns.Contains("Input_ID");
            string Location = Location_Name(Locations, DataBaseHelper.GetInt64(Point, "Location_ID"));
            this.dataGridList.Rows.Add(new string[] {
                Location, Unit, Model, DataBaseHelper.GetString(Point, "Terminal"), Is_Input ? "Input" : "Output",
                DataBaseHelper.GetString(Point, "Data_Name"), Signal_Name(DataBaseHelper.GetString(Point, "Data_Type")),
                Is_Input ? Location : DataBaseHelper.GetString(Point, "Origin") });
        }

        private void DNSList_Dialog_Load(object sender, EventArgs e)
        {
            this.Create_Report();
        }

        private DNSPrint Create_Print()
        {
            // Passes the last column and row indexes. The grid does not allow user-added rows, so
            // RowCount has no placeholder row; with no rows, Last_Row is -1 and only the headers
            // print.
            DNSPrint dnsPrint = new DNSPrint(this.dataGridList, this.Report_Title, this.Local_Db, this.dataGridList.ColumnCount - 1, this.dataGridList.RowCount - 1);
            dnsPrint.DocumentName = this.Report_Title;
            dnsPrint.DefaultPageSettings.Landscape = false;
            return dnsPrint;
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            DNSPrint dnsPrint = this.Create_Print();
            this.printDialogList.Document = dnsPrint;
            if (this.printDialogList.ShowDialog() == DialogResult.OK)
            {
                dnsPrint.Print();
            }
            // Disposed whether or not the user confirmed printing.
            dnsPrint.Dispose();
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            DNSPrint dnsPrint = this.Create_Print();
            this.printPreviewDialogList.Document = dnsPrint;
            // Enlarges the preview from the designer's 400 by 300 each time it opens.
            this.printPreviewDialogList.ClientSize = new Size(700, 500);
            this.printPreviewDialogList.ShowDialog();
            dnsPrint.Dispose();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            this.labelTitle = new Label();
            this.dataGridList = new DataGridView();
            this.buttonPrint = new Button();
            this.buttonPreview = new Button();
            this.buttonClose = new Button();
            this.printDialogList = new PrintDialog();
            this.printPreviewDialogList = new PrintPreviewDialog();
            ((ISupportInitialize)this.dataGridList).BeginInit();
            base.SuspendLayout();
            this.labelTitle.BackColor = Color.FromArgb(0xdd, 0xdd, 200);
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelTitle.ForeColor = Color.FromArgb(0xb1, 0, 0);
            this.labelTitle.Location = new Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(800, 0x23);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.dataGridList.AllowUserToAddRows = false;
            this.dataGridList.AllowUserToDeleteRows = false;
            this.dataGridList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridList.BackgroundColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            style.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridList.ColumnHeadersDefaultCellStyle = style;
            this.dataGridList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style2.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style2.SelectionBackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style2.SelectionForeColor = Color.FromArgb(0xb1, 0, 0);
            style2.WrapMode = DataGridViewTriState.False;
            this.dataGridList.DefaultCellStyle = style2;
            this.dataGridList.GridColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            this.dataGridList.Location = new Point(4, 0x26);
            this.dataGridList.MultiSelect = false;
            this.dataGridList.Name = "dataGridList";
            this.dataGridList.ReadOnly = true;
            this.dataGridList.RowHeadersVisible = false;
            this.dataGridList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridList.Size = new Size(792, 0x174);
            this.dataGridList.TabIndex = 1;
            this.buttonPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonPrint.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonPrint.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonPrint.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonPrint.Location = new Point(4, 0x1a4);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(140, 40);
            this.buttonPrint.TabIndex = 2;
            this.buttonPrint.Text = "&Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonPreview.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonPreview.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonPreview.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonPreview.Location = new Point(150, 0x1a4);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new Size(140, 40);
            this.buttonPreview.TabIndex = 3;
            this.buttonPreview.Text = "Print Pre&view";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new EventHandler(this.buttonPreview_Click);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonClose.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonClose.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonClose.Location = new Point(656, 0x1a4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(140, 40);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.printDialogList.UseEXDialog = true;
            this.printPreviewDialogList.ClientSize = new Size(400, 300);
            this.printPreviewDialogList.Name = "printPreviewDialogList";
            this.printPreviewDialogList.UseAntiAlias = true;
            this.printPreviewDialogList.Visible = false;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            base.ClientSize = new Size(800, 0x1d0);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonPreview);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.dataGridList);
            base.Controls.Add(this.labelTitle);
            this.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            base.Name = "DNSList_Dialog";
            base.StartPosition = FormStartPosition.CenterParent;
            base.Load += new EventHandler(this.DNSList_Dialog_Load);
            ((ISupportInitialize)this.dataGridList).EndInit();
            base.ResumeLayout(false);
        }
    }
}
