/*
 * Lists the points of a location's modules in a grid, one row per point, and fills in each point's
 * value and read time when a module is passed to Show_Module. The constructor builds every row
 * first and keeps a map from each IO_Data object to its row. Show_Module looks points up in that
 * map, so it can only update point objects that were in the location when the window was built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO {
   /// <summary>
   /// Window that lists the polled points of a location's modules with their current values.
   /// View polls the location only while its window is open.
   /// </summary>
   public class DNSViewIOStatus : Form {
      private IContainer components;
      private ListView listViewPoints;
      private ColumnHeader columnUnit;
      private ColumnHeader columnName;
      private ColumnHeader columnType;
      private ColumnHeader columnTerminal;
      private ColumnHeader columnValue;
      private ColumnHeader columnUpdate;
      /// <summary>
      /// Keyed by the IO_Data object itself, so a module passed to Show_Module must hold the same
      /// point objects the window was built from. Points added later have no row and are skipped.
      /// </summary>
      private Dictionary<IO_Data, ListViewItem> Rows = new Dictionary<IO_Data, ListViewItem> ();

      public DNSViewIOStatus (DNSLocation Location) {
         InitializeComponent ();
         this.Text = "DNS - " + Location.Location_Name;
         foreach (DNM_Module M in Location.DNMs.Values) {
            foreach (IO_Data IO in M.Points.Values) {
               // The cells follow the column order set in InitializeComponent: unit, name, type
               // and terminal number, then empty value and update cells that Show_Module fills in.
               ListViewItem Item = new ListViewItem (new string[] { M.DNM_Unit.ToString (), IO.IO_Name, IO.IO_Type.ToString (), IO.Number.ToString (), "", "" });
               // Dictionary.Add throws if the same IO_Data object turns up twice, for example
               // under two modules.
               Rows.Add (IO, Item);
               listViewPoints.Items.Add (Item);
            }
            // Fills each module's rows from values already read, so readings taken before the
            // window opened show at once.
            Show_Module (M);
         }
      }

      /// <summary>
      /// Shows the module's latest values; a point never read keeps its cells empty.
      /// </summary>
      public void Show_Module (DNM_Module M) {
         foreach (IO_Data IO in M.Points.Values) {
            ListViewItem Item;
            if (Rows.TryGetValue (IO, out Item) && IO.Value.Length > 0) {
               // Index 4 and index 5 are the Value and Updated columns. If the column order
               // changes, these indexes must change with it.
               Item.SubItems [4].Text = IO.Value;
               // ToLongTimeString formats with the current culture and drops the date, so readings
               // from different days show only their time.
               Item.SubItems [5].Text = IO.Last_Update.ToLongTimeString ();
            }
         }
      }

      protected override void Dispose (bool disposing) {
         if (disposing && components != null) {
            components.Dispose ();
         }
         base.Dispose (disposing);
      }

      private void InitializeComponent () {
         this.listViewPoints = new ListView ();
         this.columnUnit = new ColumnHeader ();
         this.columnName = new ColumnHeader ();
         this.columnType = new ColumnHeader ();
         this.columnTerminal = new ColumnHeader ();
         this.columnValue = new ColumnHeader ();
         this.columnUpdate = new ColumnHeader ();
         this.SuspendLayout ();
         this.columnUnit.Text = "Unit";
         this.columnUnit.Width = 45;
         this.columnName.Text = "Name";
         this.columnName.Width = 160;
         this.columnType.Text = "Type";
         this.columnType.Width = 45;
         this.columnTerminal.Text = "Terminal";
         this.columnTerminal.Width = 70;
         this.columnValue.Text = "Value";
         this.columnValue.Width = 120;
         this.columnUpdate.Text = "Updated";
         this.columnUpdate.Width = 90;
         // The order of this array sets the subitem indexes used by the constructor and by
         // Show_Module. The widths add up to 530 of the 540-pixel client width.
         this.listViewPoints.Columns.AddRange (new ColumnHeader[] { this.columnUnit, this.columnName, this.columnType, this.columnTerminal, this.columnValue, this.columnUpdate });
         this.listViewPoints.Dock = DockStyle.Fill;
         this.listViewPoints.FullRowSelect = true;
         this.listViewPoints.GridLines = true;
         this.listViewPoints.Location = new Point (0, 0);
         this.listViewPoints.Name = "listViewPoints";
         this.listViewPoints.Size = new Size (540, 220);
         this.listViewPoints.TabIndex = 0;
         this.listViewPoints.View = View.Details;
         this.AutoScaleDimensions = new SizeF (7F, 15F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.BackColor = Color.FromArgb (235, 235, 214);
         this.ClientSize = new Size (540, 220);
         this.Controls.Add (this.listViewPoints);
         this.Font = new Font ("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
         this.ForeColor = Color.FromArgb (0, 51, 102);
         this.MinimizeBox = false;
         this.Name = "DNSViewIOStatus";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = "DNSViewIOStatus";
         this.ResumeLayout (false);
      }
   }
}
