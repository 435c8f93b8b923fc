/*
 * Sets the shared DNSList_Dialog up for the display module number and adds a Display Settings
 * button and a row double-click. Both routes pass a row index to Show_Display_Settings, which
 * reads that row's Origin, DataName and Signal cells into a modal settings dialog.
 */
namespace VELVETO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The values each display module shows. Display Settings, or a double-click on a row, opens
    /// DNSEditDisplaySettings for that value.
    /// </summary>
    public class DNSDisplayList_Dialog : DNSList_Dialog
    {
        private Button buttonDisplaySettings;

        public DNSDisplayList_Dialog(DNSDatabase CurDb) : base(CurDb)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Counters show numbers as analog values do; only digital values show as opened or
        /// closed.
        /// </summary>
        private void Show_Display_Settings(int Row)
        {
            // A double-click on the column header gives RowIndex -1, so this check stops it from
            // opening anything.
            if (Row < 0 || Row >= this.dataGridList.RowCount)
            {
                return;
            }
            DNSEditDisplaySettings Settings = new DNSEditDisplaySettings();
            Settings.LocationName = Convert.ToString(this.dataGridList["Origin", Row].Value);
            Settings.VariableName = Convert.ToString(this.dataGridList["DataName", Row].Value);
            // Any Signal text other than exactly "Digital" counts as analog, and that includes an
            // empty cell.
            Settings.Is_Analog = Convert.ToString(this.dataGridList["Signal", Row].Value) != "Digital";
            // ShowDialog is modal, so Dispose runs only after the dialog closes.
            Settings.ShowDialog(this);
            Settings.Dispose();
        }

        private void buttonDisplaySettings_Click(object sender, EventArgs e)
        {
            if (this.dataGridList.CurrentCell != null)
            {
                this.Show_Display_Settings(this.dataGridList.CurrentCell.RowIndex);
            }
        }

        private void dataGridList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.Show_Display_Settings(e.RowIndex);
        }

        private void InitializeComponent()
        {
            this.buttonDisplaySettings = new Button();
            base.SuspendLayout();
            this.Add_Point_Columns();
            this.List_Model = DNM_Display.Module_Number;
            this.Report_Title = "Data Net System - Display List";
            this.labelTitle.Text = "Display Values";
            this.dataGridList.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridList_CellDoubleClick);
            this.buttonDisplaySettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonDisplaySettings.BackColor = Color.FromArgb(0xea, 0xf4, 0xff);
            this.buttonDisplaySettings.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonDisplaySettings.ForeColor = Color.FromArgb(0, 0x33, 0x66);
            this.buttonDisplaySettings.Location = new Point(296, 0x1a4);
            this.buttonDisplaySettings.Name = "buttonDisplaySettings";
            this.buttonDisplaySettings.Size = new Size(160, 40);
            this.buttonDisplaySettings.TabIndex = 4;
            this.buttonDisplaySettings.Text = "Display &Settings";
            this.buttonDisplaySettings.UseVisualStyleBackColor = false;
            this.buttonDisplaySettings.Click += new EventHandler(this.buttonDisplaySettings_Click);
            base.Controls.Add(this.buttonDisplaySettings);
            base.Name = "DNSDisplayList_Dialog";
            this.Text = "DNSDisplayList_Dialog";
            base.ResumeLayout(false);
        }
    }
}
