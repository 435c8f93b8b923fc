/*
 * Builds a bill of materials for the modules a system needs and shows it in a read-only grid, with
 * print, print preview, help and close buttons. Create_Report reads every location from the
 * database, counts module maps per module type into Module_Count, then writes one numbered grid
 * row per type with a nonzero count, after a fixed manager row. The print and preview handlers
 * pass the filled grid and the database kept by Create_Report to DNSPrint, so Create_Report has to
 * run first. The close and help handlers share LocalHelpPage so that at most one help window stays
 * open.
 */
namespace VELVETO
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class DNSBOM : UserControl
    {
        /// <summary>
        /// Form that hosts this control; the Close button hides it rather than closing it, and
        /// nothing is hidden while it is null.
        /// </summary>
        public DNSBOM_Dialog ParentBox;
        /// <summary>
        /// The one help window opened from this control; it is disposed and set to null before a
        /// new one opens and on close.
        /// </summary>
        public DNSHelp LocalHelpPage;
        /// <summary>
        /// Database passed to Create_Report and kept for the later print and preview calls.
        /// </summary>
        private DNSDatabase Db;
        private IContainer components;
        private Button buttonPreview;
        private Button buttonPrint;
        private DataGridView dataGridBOM;
        private DataGridViewTextBoxColumn Item;
        private DataGridViewTextBoxColumn Quantity;
        private DataGridViewTextBoxColumn ModelNumber;
        private DataGridViewTextBoxColumn Description;
        private Label labelTitle;
        private PrintDialog printDialogBOM;
        private PrintPreviewDialog printPreviewDialogBOM;
        private Button buttonClose;
        private Button buttonBuyDNMs;

        public DNSBOM()
        {
            this.InitializeComponent();
        }

        public void Create_Report(DNSDatabase CurDb)
        {
            bool fIsModule;
            bool fHasOutputs;
            bool fIsLowPowered;
            bool fHasInputs;
            bool fIsManager;
            long lngLocationID, lngMapID;
            int Index;
            DataTable dtLocations = new DataTable();
            DataTable dtMaps = new DataTable();
            string[] strRow = new string[4];
            try
            {
                // Load the database
                Db = CurDb;
                Db.Load_Locations(ref dtLocations);

                // Resets every count so that calling Create_Report again rebuilds the totals
                // instead of adding to the last ones.
                for (Index = 0; Index < Module_Count.Length; Index++)
                    {
                    Module_Count[Index] = 0;
                    }
                // This is all based on number of buildings is 1
                // The first module in the following list is going to be the manager which
                // is always 1
                Module_Count[0] = 1;
                // Compute the number of each type in the system
                foreach (DataRow drWork in dtLocations.Rows)
                    {
                    fIsManager = DataBaseHelper.GetBoolean(drWork, "IsManager");
                    fIsLowPowered = DataBaseHelper.GetBoolean(drWork, "IsLowPowered");
                    fIsModule = DataBaseHelper.GetBoolean(drWork, "IsLongRange");
                    fHasInputs = DataBaseHelper.GetBoolean(drWork, "IsInput");
                    fHasOutputs = DataBaseHelper.GetBoolean(drWork, "IsOutput");
                    fIsModule = DataBaseHelper.GetBoolean(drWork, "IsNode");
                    lngLocationID = DataBaseHelper.GetInt64(drWork, "Location_ID");
                    // Each location flagged as a node adds one node module, whatever its other
                    // flags are.
                    if (fIsModule)
                        {
                        Module_Count[5]++;
                        }
                    // For low-powered locations, only encryption-plus maps that have inputs or
                    // outputs are counted, and continue skips the other module types for that
                    // location.
                    if (fIsLowPowered)
                        {
                        // The shared table is emptied before each load so that maps of the
                        // previous type are not counted again if the load adds to the table.
                        dtMaps.Clear();
                        Db.Load_DNM_Map(ref dtMaps, lngLocationID, DNM_2A4D_EP.Module_Number);
                        foreach (DataRow drMap in dtMaps.Rows)
                            {
                            lngMapID = DataBaseHelper.GetInt64(drMap, "DNMMap_ID");
                            if (Db.DNM_Map_Has_Inputs(lngMapID) || Db.DNM_Map_Has_Outputs(lngMapID))
                                {
                                Module_Count[2]++;
                                }
                            }
                        continue;
                        }
                    // Only locations with inputs or outputs are checked for the other three module
                    // types; a location with neither adds nothing here.
                    if ((fHasInputs | fHasOutputs)) // If it has any inputs or outputs
                        {
                        // First the 2A and 4D
                        dtMaps.Clear();
                        Db.Load_DNM_Map(ref dtMaps, lngLocationID, DNM_2A4D.Module_Number);
                        foreach (DataRow drMap in dtMaps.Rows)
                            {
                            lngMapID = DataBaseHelper.GetInt64(drMap, "DNMMap_ID");
                            if (Db.DNM_Map_Has_Inputs(lngMapID) || Db.DNM_Map_Has_Outputs(lngMapID))
                                {
                                Module_Count[1]++;
                                }
                            }

                        // Next the Displays
                        dtMaps.Clear();
                        Db.Load_DNM_Map(ref dtMaps, lngLocationID, DNM_Display.Module_Number);
                        foreach (DataRow drMap in dtMaps.Rows)
                            {
                            lngMapID = DataBaseHelper.GetInt64(drMap, "DNMMap_ID");
                            // Displays are counted only when the map has outputs; inputs alone do
                            // not count.
                            if (Db.DNM_Map_Has_Outputs(lngMapID))
                                {
                                Module_Count[3]++;
                                }
                            }

                        // Finally the Gateways
                        dtMaps.Clear();
                        Db.Load_DNM_Map(ref dtMaps, lngLocationID, DNM_GateWay.Module_Number);
                        foreach (DataRow drMap in dtMaps.Rows)
                            {
                            lngMapID = DataBaseHelper.GetInt64(drMap, "DNMMap_ID");
                            if (Db.DNM_Map_Has_Inputs(lngMapID) || Db.DNM_Map_Has_Outputs(lngMapID))
                                {
                                Module_Count[4]++;
                                }
                            }
                        }
                    }

                // Create the spreadsheet
                dataGridBOM.Rows.Clear();
                // The manager row is always item 1 with quantity 1, so numbering for the other
                // types starts at 2.
                strRow[0] = "1";
                strRow[1] = "1";
                strRow[2] = DNM_Manager.Model_Number_String;
                strRow[3] = DNM_Manager.Description;
                dataGridBOM.Rows.Add(strRow);
                // Item numbers run on without gaps, because types with a zero count add no row.
                // For example, with three 2A4D maps, one gateway and nothing else, the rows are 1
                // manager, 2 the 2A4D with quantity 3, and 3 the gateway with quantity 1.
                Index = 2;

                // 2A4D
                if (Module_Count[1] > 0)
                    {
                    strRow[0] = Index.ToString();
                    strRow[1] = Module_Count[1].ToString();
                    strRow[2] = DNM_2A4D.Model_Number_String;
                    strRow[3] = DNM_2A4D.Description;
                    dataGridBOM.Rows.Add(strRow);
                    Index++;
                    }

                // 2A4D Encryption Plus
                if (Module_Count[2] > 0)
                    {
                    strRow[0] = Index.ToString();
                    strRow[1] = Module_Count[2].ToString();
                    strRow[2] = DNM_2A4D_EP.Model_Number_String;
                    strRow[3] = DNM_2A4D_EP.Description;
                    dataGridBOM.Rows.Add(strRow);
                    Index++;
                    }

                // Displays
                if (Module_Count[3] > 0)
                    {
                    strRow[0] = Index.ToString();
                    strRow[1] = Module_Count[3].ToString();
                    strRow[2] = DNM_Display.Model_Number_String;
                    strRow[3] = DNM_Display.Description;
                    dataGridBOM.Rows.Add(strRow);
                    Index++;
                    }

                // Gateways
                if (Module_Count[4] > 0)
                    {
                    strRow[0] = Index.ToString();
                    strRow[1] = Module_Count[4].ToString();
                    strRow[2] = DNM_GateWay.Model_Number_String;
                    strRow[3] = DNM_GateWay.Description;
                    dataGridBOM.Rows.Add(strRow);
                    Index++;
                    }

                // Nodes
                 if (Module_Count[5] > 0)
                {
                    strRow[0] = Index.ToString();
                    strRow[1] = Module_Count[5].ToString();
                    strRow[2] = DNM_Node.Model_Number_String;
                    strRow[3] = DNM_Node.Description;
                    dataGridBOM.Rows.Add(strRow);
                    Index++;
                    }
            }
            catch (Exception exc)
            {
                // Any failure while loading or counting is shown in a message box; rows already
                // added to the grid stay in it.
                MessageBox.Show("Creating BOM and Wiring List: "  + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Centres every cell, wraps the grid in a DNSPrint document in portrait, and prints only
        /// when the user confirms the print dialog.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            int Row, Column;

            for (Row = 0; Row < dataGridBOM.RowCount; Row++)
            {
                for (Column = 0; Column < dataGridBOM.ColumnCount; Column++)
                {
                    this.dataGridBOM[Column, Row].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }

            // DNSPrint receives the last column index and the last row index, not the counts, and
            // the database from Create_Report.
            DNSPrint dnsPrint = new DNSPrint(this.dataGridBOM, "Data Net System - Module Summary", this.Db, this.dataGridBOM.ColumnCount - 1, this.dataGridBOM.RowCount - 1);
            dnsPrint.DocumentName = "Data Net System - Module Summary";
            dnsPrint.DefaultPageSettings.Landscape = false;
            this.printDialogBOM.Document = dnsPrint;
            if (this.printDialogBOM.ShowDialog() == DialogResult.OK)
            {
                dnsPrint.Print();
            }
            // The document is disposed whether or not anything was printed.
            dnsPrint.Dispose();
        }

        /// <summary>
        /// Same document set-up as printing, but shown in the preview dialog at 700 by 500, which
        /// replaces the 400 by 300 size set in InitializeComponent.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            int Row, Column;

            for (Row = 0; Row < dataGridBOM.RowCount; Row++)
            {
                for (Column = 0; Column < dataGridBOM.ColumnCount; Column++)
                {
                    this.dataGridBOM[Column, Row].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }

            DNSPrint dnsPrint = new DNSPrint(this.dataGridBOM, "Data Net System - Module Summary", this.Db, this.dataGridBOM.ColumnCount - 1, this.dataGridBOM.RowCount - 1);
            dnsPrint.DocumentName = "Data Net System - Module Summary";
            dnsPrint.DefaultPageSettings.Landscape = false;
            this.printPreviewDialogBOM.Document = dnsPrint;
            this.printPreviewDialogBOM.ClientSize = new System.Drawing.Size(700, 500);
            this.printPreviewDialogBOM.ShowDialog();
            dnsPrint.Dispose();
        }

        /// <summary>
        /// Hides the hosting form so the same dialog can be shown again, and disposes any help
        /// window that is still open.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (ParentBox != null)
                {
                ParentBox.Hide();
                }

            // Close any open Help Window
            if (LocalHelpPage != null && !LocalHelpPage.IsDisposed)
                {
                LocalHelpPage.Dispose();
                LocalHelpPage = null;
                }
        }

        /// <summary>
        /// Disposes any earlier help window first, so at most one is open, and then opens the
        /// ordering help page.
        /// </summary>
        private void buttonBuyDNMs_Click(object sender, EventArgs e)
        {
            // Close any open Help Window
            if (LocalHelpPage != null && !LocalHelpPage.IsDisposed)
            {
                LocalHelpPage.Dispose();
                LocalHelpPage = null;
            }

            // Open the new window
            LocalHelpPage = new DNSHelp("HowToOrder.html");
            LocalHelpPage.Show();
            LocalHelpPage.WindowState = FormWindowState.Normal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title, the read-only grid with the Item, Quantity, Model # and Function
        /// columns, and the four buttons along the bottom, and wires the button click handlers.
        /// Users cannot add or delete grid rows.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DNSBOM));
            this.buttonPreview = new Button();
            this.buttonPrint = new Button();
            this.dataGridBOM = new DataGridView();
            this.Item = new DataGridViewTextBoxColumn();
            this.Quantity = new DataGridViewTextBoxColumn();
            this.ModelNumber = new DataGridViewTextBoxColumn();
            this.Description = new DataGridViewTextBoxColumn();
            this.labelTitle = new Label();
            this.printDialogBOM = new PrintDialog();
            this.printPreviewDialogBOM = new PrintPreviewDialog();
            this.buttonClose = new Button();
            this.buttonBuyDNMs = new Button();
            ((ISupportInitialize)this.dataGridBOM).BeginInit();
            base.SuspendLayout();
            this.buttonPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonPreview.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonPreview.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonPreview.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonPreview.Location = new Point(0x9f, 0x1ad);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new Size(140, 0x2e);
            this.buttonPreview.TabIndex = 2;
            this.buttonPreview.Text = "&Print Pre&view";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new EventHandler(this.buttonPreview_Click);
            this.buttonPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonPrint.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonPrint.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonPrint.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonPrint.Location = new Point(4, 0x1ad);
            this.buttonPrint.MinimumSize = new Size(0x95, 30);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x95, 0x2e);
            this.buttonPrint.TabIndex = 1;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.dataGridBOM.AllowUserToAddRows = false;
            this.dataGridBOM.AllowUserToDeleteRows = false;
            this.dataGridBOM.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridBOM.BackgroundColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style.SelectionBackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style.SelectionForeColor = Color.FromArgb(0xb1, 0, 0);
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridBOM.ColumnHeadersDefaultCellStyle = style;
            this.dataGridBOM.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBOM.Columns.AddRange(new DataGridViewColumn[] { this.Item, this.Quantity, this.ModelNumber, this.Description });
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style2.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style2.SelectionBackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            style2.SelectionForeColor = Color.FromArgb(0xb1, 0, 0);
            style2.WrapMode = DataGridViewTriState.False;
            this.dataGridBOM.DefaultCellStyle = style2;
            this.dataGridBOM.GridColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            this.dataGridBOM.Location = new Point(4, 0x26);
            this.dataGridBOM.Name = "dataGridBOM";
            this.dataGridBOM.ReadOnly = true;
            this.dataGridBOM.RowHeadersVisible = false;
            this.dataGridBOM.Size = new Size(0x24a, 0x174);
            this.dataGridBOM.TabIndex = 3;
            style3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style3.BackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style3.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style3.SelectionBackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style3.SelectionForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.Item.DefaultCellStyle = style3;
            this.Item.HeaderText = "Item";
            this.Item.MaxInputLength = 1;
            this.Item.Name = "Item";
            this.Item.ReadOnly = true;
            this.Item.Resizable = DataGridViewTriState.True;
            this.Item.Width = 50;
            style4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style4.BackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style4.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style4.SelectionBackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style4.SelectionForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.Quantity.DefaultCellStyle = style4;
            this.Quantity.HeaderText = "Quantity";
            this.Quantity.MaxInputLength = 4;
            this.Quantity.Name = "Quantity";
            this.Quantity.ReadOnly = true;
            this.Quantity.Resizable = DataGridViewTriState.True;
            this.Quantity.Width = 0x4b;
            style5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style5.BackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style5.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style5.SelectionBackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style5.SelectionForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.ModelNumber.DefaultCellStyle = style5;
            this.ModelNumber.HeaderText = "Model #";
            this.ModelNumber.MaxInputLength = 8;
            this.ModelNumber.Name = "ModelNumber";
            this.ModelNumber.ReadOnly = true;
            style6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style6.BackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style6.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            style6.SelectionBackColor = Color.FromArgb(0xf8, 0xf8, 0xec);
            style6.SelectionForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.Description.DefaultCellStyle = style6;
            this.Description.HeaderText = "Function";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 300;
            this.labelTitle.BackColor = Color.FromArgb(0xdd, 0xdd, 200);
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelTitle.ForeColor = Color.FromArgb(0xb1, 0, 0);
            this.labelTitle.Location = new Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(0x251, 0x23);
            this.labelTitle.TabIndex = 0x18;
            this.labelTitle.Text = "Data Net Modules Required";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.printDialogBOM.UseEXDialog = true;
            this.printPreviewDialogBOM.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialogBOM.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialogBOM.ClientSize = new Size(400, 300);
            this.printPreviewDialogBOM.Enabled = true;
            this.printPreviewDialogBOM.Icon = (Icon)resources.GetObject("printPreviewDialogBOM.Icon");
            this.printPreviewDialogBOM.Name = "printPreviewDialogBOM";
            this.printPreviewDialogBOM.UseAntiAlias = true;
            this.printPreviewDialogBOM.Visible = false;
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonClose.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonClose.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonClose.Location = new Point(0x1c2, 0x1ad);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(140, 0x2e);
            this.buttonClose.TabIndex = 0x19;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonBuyDNMs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonBuyDNMs.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonBuyDNMs.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonBuyDNMs.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonBuyDNMs.Location = new Point(0x130, 0x1ad);
            this.buttonBuyDNMs.Name = "buttonBuyDNMs";
            this.buttonBuyDNMs.Size = new Size(140, 0x2e);
            this.buttonBuyDNMs.TabIndex = 0x1a;
            this.buttonBuyDNMs.Text = "How to Buy";
            this.buttonBuyDNMs.UseVisualStyleBackColor = false;
            this.buttonBuyDNMs.Click += new EventHandler(this.buttonBuyDNMs_Click);
            base.AutoScaleDimensions = new SizeF(11f, 23f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xeb, 0xeb, 0xd6);
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.buttonBuyDNMs);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonPreview);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.dataGridBOM);
            base.Controls.Add(this.labelTitle);
            this.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.Name = "DNSBOM";
            base.Size = new Size(0x251, 490);
            ((ISupportInitialize)this.dataGridBOM).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Counts by index: 0 manager, 1 2A4D, 2 2A4D encryption plus, 3 display, 4 gateway, 5
        /// node; Create_Report fills them in.
        /// </summary>
        private int[] Module_Count = new int[6];
    }
}
