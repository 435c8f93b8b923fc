/*
 * Turns the shared list dialog into the terminal wiring list by adding its point columns, choosing
 * list model 0 and setting the report and window titles.
 */
namespace VELVETO
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Every module's terminals with the input or output wired to each.
    /// </summary>
    public class DNSWiringList_Dialog : DNSList_Dialog
    {
        public DNSWiringList_Dialog(DNSDatabase CurDb) : base(CurDb)
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.Add_Point_Columns();
            this.List_Model = 0;
            this.Report_Title = "Data Net System - Terminal Wiring List";
            this.labelTitle.Text = "Terminal Wiring List";
            base.Name = "DNSWiringList_Dialog";
            this.Text = "DNSWiringList_Dialog";
            base.ResumeLayout(false);
        }
    }
}
