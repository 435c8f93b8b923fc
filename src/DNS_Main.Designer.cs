namespace VELVETO
{
    partial class DNS_Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNS_Main));
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelWorking = new System.Windows.Forms.Panel();
            this.timerStartup = new System.Windows.Forms.Timer(this.components);
            this.serialPortDNM = new System.IO.Ports.SerialPort(this.components);
            this.imageListDrawing = new System.Windows.Forms.ImageList(this.components);
            this.dnsRibbonMenuMain = new DNSRibbonMenu();
            this.timerCommunications = new System.Windows.Forms.Timer(this.components);
            this.statusStripForAssistance = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabelFotrAssistance = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripForAssistance.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(200)))));
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelTitle.Location = new System.Drawing.Point(0, 28);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(784, 27);
            this.labelTitle.TabIndex = 31;
            this.labelTitle.Text = "Data Net System";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTitle.Visible = false;
            // 
            // panelWorking
            // 
            this.panelWorking.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWorking.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelWorking.Location = new System.Drawing.Point(0, 103);
            this.panelWorking.Name = "panelWorking";
            this.panelWorking.Size = new System.Drawing.Size(780, 433);
            this.panelWorking.TabIndex = 32;
            // 
            // timerStartup
            // 
            this.timerStartup.Enabled = true;
            this.timerStartup.Interval = 5000;
            this.timerStartup.Tick += new System.EventHandler(this.timerStartup_Tick);
            // 
            // serialPortDNM
            // 
            this.serialPortDNM.BaudRate = 19200;
            this.serialPortDNM.DtrEnable = true;
            this.serialPortDNM.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortDNM_DataReceived);
            // 
            // imageListDrawing
            // 
            this.imageListDrawing.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDrawing.ImageStream")));
            this.imageListDrawing.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListDrawing.Images.SetKeyName(0, "Line.ico");
            this.imageListDrawing.Images.SetKeyName(1, "Rectangle.ico");
            this.imageListDrawing.Images.SetKeyName(2, "Ellipse.ico");
            // 
            // dnsRibbonMenuMain
            // 
            this.dnsRibbonMenuMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(200)))));
            this.dnsRibbonMenuMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.dnsRibbonMenuMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dnsRibbonMenuMain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dnsRibbonMenuMain.Location = new System.Drawing.Point(0, 0);
            this.dnsRibbonMenuMain.Name = "dnsRibbonMenuMain";
            this.dnsRibbonMenuMain.Size = new System.Drawing.Size(784, 28);
            this.dnsRibbonMenuMain.TabIndex = 33;
            this.dnsRibbonMenuMain.Visible = false;
            // 
            // timerCommunications
            // 
            this.timerCommunications.Interval = 1000;
            this.timerCommunications.Tick += new System.EventHandler(this.timerCommunications_Tick);
            // 
            // statusStripForAssistance
            // 
            this.statusStripForAssistance.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripForAssistance.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabelFotrAssistance});
            this.statusStripForAssistance.Location = new System.Drawing.Point(0, 537);
            this.statusStripForAssistance.Name = "statusStripForAssistance";
            this.statusStripForAssistance.Size = new System.Drawing.Size(784, 25);
            this.statusStripForAssistance.TabIndex = 34;
            this.statusStripForAssistance.Text = "StatusStripForAssistance";
            // 
            // ToolStripStatusLabelFotrAssistance
            // 
            this.ToolStripStatusLabelFotrAssistance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ToolStripStatusLabelFotrAssistance.Name = "ToolStripStatusLabelFotrAssistance";
            this.ToolStripStatusLabelFotrAssistance.Size = new System.Drawing.Size(494, 20);
            this.ToolStripStatusLabelFotrAssistance.Text = "For Assistance Contact Example Devices, Technical Support (555)010-0000";
            // 
            // DNS_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(200)))));
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.statusStripForAssistance);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.dnsRibbonMenuMain);
            this.Controls.Add(this.panelWorking);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "DNS_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Net System";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.DNS_Main_Load);
            this.statusStripForAssistance.ResumeLayout(false);
            this.statusStripForAssistance.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelWorking;
        private System.Windows.Forms.Timer timerStartup;
        private DNSRibbonMenu dnsRibbonMenuMain;
        public System.IO.Ports.SerialPort serialPortDNM;
        public System.Windows.Forms.ImageList imageListDrawing;
        private System.Windows.Forms.Timer timerCommunications;
        private System.Windows.Forms.StatusStrip statusStripForAssistance;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelFotrAssistance;
    }
}
