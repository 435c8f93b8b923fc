/*
 * Sets the shared point list dialog up for the gateway module number, with its own title and
 * report heading.
 */
namespace VELVETO
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The points each gateway module exposes.
    /// </summary>
    public class DNSGatewayList_Dialog : DNSList_Dialog
    {
        public DNSGatewayList_Dialog(DNSDatabase CurDb) : base(CurDb)
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.Add_Point_Columns();
            this.List_Model = DNM_GateWay.Module_Number;
            this.Report_Title = "Data Net System - Gateway List";
            this.labelTitle.Text = "Gateway Points";
            base.Name = "DNSGatewayList_Dialog";
            this.Text = "DNSGatewayList_Dialog";
            base.ResumeLayout(false);
        }
    }
}
