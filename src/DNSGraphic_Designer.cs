/*
 * Builds the control's child layout: the DNSGrid framed by four scroll strips, the help, locate,
 * center, zoom, range, gridline and exit buttons along the bottom right, the trash and manager
 * areas at the bottom left, and a hidden message label. It wires their click, size-change and
 * mouse-enter events to handlers of this class and hooks Load to DNSGraphic_Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    partial class DNSGraphic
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
            // The components container holds the tool tip; child controls are disposed by the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNSGraphic));
            this.buttonZoomIn = new System.Windows.Forms.Button();
            this.buttonZoomOut = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTipGraphic = new System.Windows.Forms.ToolTip(this.components);
            this.buttonShowRange = new System.Windows.Forms.Button();
            this.buttonExtents = new System.Windows.Forms.Button();
            this.pictureBoxUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.buttonShowGridlines = new System.Windows.Forms.Button();
            this.buttonQuickHelp = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelManager = new System.Windows.Forms.Label();
            this.pictureBoxTrash = new System.Windows.Forms.PictureBox();
            this.labelTrash = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWarnZoom = new System.Windows.Forms.Label();
            this.labelLocate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dnsLocationManager = new VELVETO.DNSLocation();
            this.dnsGridLocations = new VELVETO.DNSGrid();
            this.dnsManager = new VELVETO.DNSManager();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrash)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomIn.Image")));
            this.buttonZoomIn.Location = new System.Drawing.Point(343, 242);
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new System.Drawing.Size(40, 40);
            this.buttonZoomIn.TabIndex = 5;
            this.toolTipGraphic.SetToolTip(this.buttonZoomIn, "Zoom In");
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomOut.Image")));
            this.buttonZoomOut.Location = new System.Drawing.Point(388, 242);
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new System.Drawing.Size(40, 40);
            this.buttonZoomOut.TabIndex = 6;
            this.toolTipGraphic.SetToolTip(this.buttonZoomOut, "Zoom Out");
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.buttonExit.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.buttonExit.Location = new System.Drawing.Point(661, 241);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(84, 40);
            this.buttonExit.TabIndex = 9;
            this.buttonExit.Text = "Exit";
            this.toolTipGraphic.SetToolTip(this.buttonExit, "Closes the Data Net System Designer");
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(344, 219);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 21);
            this.label3.TabIndex = 74;
            this.label3.Text = "Zoom";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonShowRange
            // 
            this.buttonShowRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.buttonShowRange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.buttonShowRange.Location = new System.Drawing.Point(436, 241);
            this.buttonShowRange.Name = "buttonShowRange";
            this.buttonShowRange.Size = new System.Drawing.Size(108, 40);
            this.buttonShowRange.TabIndex = 7;
            this.buttonShowRange.Text = "Check Estimated\r\nRanges of DNM\'s";
            this.toolTipGraphic.SetToolTip(this.buttonShowRange, "Will check each LR Data Net Module to estimate its range.\r\n\r\nNOTE: If not all of" +
                    " your LR Data Net Modules have\r\nanlaog sensors connected to them, you may not be" +
                    "\r\nable to see their range indicators.");
            this.buttonShowRange.UseVisualStyleBackColor = false;
            this.buttonShowRange.Click += new System.EventHandler(this.buttonShowRange_Click);
            // 
            // buttonExtents
            // 
            this.buttonExtents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExtents.Image = ((System.Drawing.Image)(resources.GetObject("buttonExtents.Image")));
            this.buttonExtents.Location = new System.Drawing.Point(298, 242);
            this.buttonExtents.Name = "buttonExtents";
            this.buttonExtents.Size = new System.Drawing.Size(40, 40);
            this.buttonExtents.TabIndex = 4;
            this.toolTipGraphic.SetToolTip(this.buttonExtents, "Centers Locations and Drawings");
            this.buttonExtents.UseVisualStyleBackColor = true;
            this.buttonExtents.Click += new System.EventHandler(this.buttonExtents_Click);
            // 
            // pictureBoxUp
            // 
            this.pictureBoxUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.pictureBoxUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxUp.BackgroundImage")));
            this.pictureBoxUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxUp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxUp.Location = new System.Drawing.Point(25, 0);
            this.pictureBoxUp.Name = "pictureBoxUp";
            this.pictureBoxUp.Size = new System.Drawing.Size(697, 25);
            this.pictureBoxUp.TabIndex = 119;
            this.pictureBoxUp.TabStop = false;
            this.toolTipGraphic.SetToolTip(this.pictureBoxUp, "Scroll Display Grid Up");
            this.pictureBoxUp.Click += new System.EventHandler(this.pictureBoxUp_Click);
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.pictureBoxLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.BackgroundImage")));
            this.pictureBoxLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxLeft.Location = new System.Drawing.Point(0, 25);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new System.Drawing.Size(25, 159);
            this.pictureBoxLeft.TabIndex = 120;
            this.pictureBoxLeft.TabStop = false;
            this.toolTipGraphic.SetToolTip(this.pictureBoxLeft, "Scroll Display Grid Left");
            this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
            // 
            // pictureBoxDown
            // 
            this.pictureBoxDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.pictureBoxDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDown.BackgroundImage")));
            this.pictureBoxDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxDown.Location = new System.Drawing.Point(25, 183);
            this.pictureBoxDown.Name = "pictureBoxDown";
            this.pictureBoxDown.Size = new System.Drawing.Size(700, 25);
            this.pictureBoxDown.TabIndex = 121;
            this.pictureBoxDown.TabStop = false;
            this.toolTipGraphic.SetToolTip(this.pictureBoxDown, "Scroll Display Grid Down");
            this.pictureBoxDown.Click += new System.EventHandler(this.pictureBoxDown_Click);
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.pictureBoxRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.BackgroundImage")));
            this.pictureBoxRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxRight.Location = new System.Drawing.Point(725, 25);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new System.Drawing.Size(25, 159);
            this.pictureBoxRight.TabIndex = 122;
            this.pictureBoxRight.TabStop = false;
            this.toolTipGraphic.SetToolTip(this.pictureBoxRight, "Scroll Display Grid Right");
            this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
            // 
            // buttonShowGridlines
            // 
            this.buttonShowGridlines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowGridlines.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.buttonShowGridlines.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowGridlines.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.buttonShowGridlines.Location = new System.Drawing.Point(549, 241);
            this.buttonShowGridlines.Name = "buttonShowGridlines";
            this.buttonShowGridlines.Size = new System.Drawing.Size(108, 40);
            this.buttonShowGridlines.TabIndex = 8;
            this.buttonShowGridlines.Text = "Show Gridlines";
            this.toolTipGraphic.SetToolTip(this.buttonShowGridlines, "Shows or Hides the grid used to assist\r\nin placment of drawing objects or locatio" +
                    "ns.\r\n");
            this.buttonShowGridlines.UseVisualStyleBackColor = false;
            this.buttonShowGridlines.Click += new System.EventHandler(this.buttonShowGridlines_Click);
            // 
            // buttonQuickHelp
            // 
            this.buttonQuickHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonQuickHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.buttonQuickHelp.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuickHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.buttonQuickHelp.Location = new System.Drawing.Point(163, 242);
            this.buttonQuickHelp.Name = "buttonQuickHelp";
            this.buttonQuickHelp.Size = new System.Drawing.Size(40, 40);
            this.buttonQuickHelp.TabIndex = 1;
            this.buttonQuickHelp.Text = "?";
            this.toolTipGraphic.SetToolTip(this.buttonQuickHelp, "Shows Quick Help");
            this.buttonQuickHelp.UseVisualStyleBackColor = false;
            this.buttonQuickHelp.Click += new System.EventHandler(this.buttonQuickHelp_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForward.Image = ((System.Drawing.Image)(resources.GetObject("buttonForward.Image")));
            this.buttonForward.Location = new System.Drawing.Point(253, 242);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(40, 40);
            this.buttonForward.TabIndex = 3;
            this.toolTipGraphic.SetToolTip(this.buttonForward, "Find Next Location");
            this.buttonForward.UseVisualStyleBackColor = true;
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.Location = new System.Drawing.Point(208, 242);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(40, 40);
            this.buttonBack.TabIndex = 2;
            this.toolTipGraphic.SetToolTip(this.buttonBack, "Go To Previous Location");
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMessage.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelMessage.Location = new System.Drawing.Point(246, 307);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(58, 38);
            this.labelMessage.TabIndex = 111;
            this.labelMessage.Text = "-";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMessage.Visible = false;
            this.labelMessage.MouseEnter += new System.EventHandler(this.DNSGraphic_MouseEnter);
            // 
            // labelManager
            // 
            this.labelManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelManager.AutoSize = true;
            this.labelManager.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManager.Location = new System.Drawing.Point(9, 278);
            this.labelManager.Name = "labelManager";
            this.labelManager.Size = new System.Drawing.Size(58, 16);
            this.labelManager.TabIndex = 114;
            this.labelManager.Text = "Manager";
            // 
            // pictureBoxTrash
            // 
            this.pictureBoxTrash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxTrash.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxTrash.BackgroundImage")));
            this.pictureBoxTrash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxTrash.Enabled = false;
            this.pictureBoxTrash.Location = new System.Drawing.Point(107, 242);
            this.pictureBoxTrash.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxTrash.Name = "pictureBoxTrash";
            this.pictureBoxTrash.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxTrash.TabIndex = 115;
            this.pictureBoxTrash.TabStop = false;
            // 
            // labelTrash
            // 
            this.labelTrash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTrash.AutoSize = true;
            this.labelTrash.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTrash.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelTrash.Location = new System.Drawing.Point(114, 219);
            this.labelTrash.Name = "labelTrash";
            this.labelTrash.Size = new System.Drawing.Size(42, 16);
            this.labelTrash.TabIndex = 116;
            this.labelTrash.Text = "Trash";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(292, 219);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 21);
            this.label1.TabIndex = 118;
            this.label1.Text = "Center";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarnZoom
            // 
            this.labelWarnZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWarnZoom.AutoSize = true;
            this.labelWarnZoom.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarnZoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWarnZoom.Location = new System.Drawing.Point(346, 283);
            this.labelWarnZoom.Name = "labelWarnZoom";
            this.labelWarnZoom.Size = new System.Drawing.Size(232, 16);
            this.labelWarnZoom.TabIndex = 124;
            this.labelWarnZoom.Text = "NOTE: Not all Range Indicators Shown\r\n";
            this.labelWarnZoom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelLocate
            // 
            this.labelLocate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLocate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLocate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelLocate.Location = new System.Drawing.Point(208, 219);
            this.labelLocate.Name = "labelLocate";
            this.labelLocate.Size = new System.Drawing.Size(85, 21);
            this.labelLocate.TabIndex = 128;
            this.labelLocate.Text = "Locate";
            this.labelLocate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(159, 218);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 21);
            this.label2.TabIndex = 129;
            this.label2.Text = "Help";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dnsLocationManager
            // 
            this.dnsLocationManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dnsLocationManager.BackColor = System.Drawing.Color.Transparent;
            this.dnsLocationManager.Checked = false;
            this.dnsLocationManager.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dnsLocationManager.Is_Input = false;
            this.dnsLocationManager.Is_Long_Range = true;
            this.dnsLocationManager.Is_Low_Powered = false;
            this.dnsLocationManager.Is_Manager = true;
            this.dnsLocationManager.Is_Node = false;
            this.dnsLocationManager.Is_Output = false;
            this.dnsLocationManager.Location = new System.Drawing.Point(13, 220);
            this.dnsLocationManager.Location_Number = 0;
            this.dnsLocationManager.Location_Type = VELVETO.DNSSupport.Module_Types.LR_Manager;
            this.dnsLocationManager.Margin = new System.Windows.Forms.Padding(4);
            this.dnsLocationManager.Name = "dnsLocationManager";
            this.dnsLocationManager.Size = new System.Drawing.Size(50, 50);
            this.dnsLocationManager.TabIndex = 10;
            this.dnsLocationManager.Click += new System.EventHandler(this.dnsLocationManager_Click);
            // 
            // dnsGridLocations
            // 
            this.dnsGridLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dnsGridLocations.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(214)))));
            this.dnsGridLocations.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dnsGridLocations.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dnsGridLocations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.dnsGridLocations.Location = new System.Drawing.Point(25, 25);
            this.dnsGridLocations.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dnsGridLocations.Name = "dnsGridLocations";
            this.dnsGridLocations.Show_Gridlines = false;
            this.dnsGridLocations.Show_Ranges = false;
            this.dnsGridLocations.Size = new System.Drawing.Size(697, 159);
            this.dnsGridLocations.TabIndex = 6;
            this.dnsGridLocations.Visible = false;
            this.dnsGridLocations.SizeChanged += new System.EventHandler(this.dnsGridLocations_SizeChanged);
            // 
            // dnsManager
            // 
            this.dnsManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dnsManager.BackColor = System.Drawing.Color.Transparent;
            this.dnsManager.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dnsManager.Font = new System.Drawing.Font("Arial", 9.75F);
            this.dnsManager.Location = new System.Drawing.Point(4, 211);
            this.dnsManager.Name = "dnsManager";
            this.dnsManager.Size = new System.Drawing.Size(93, 89);
            this.dnsManager.TabIndex = 123;
            this.dnsManager.TabStop = false;
            // 
            // DNSGraphic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(214)))));
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelLocate);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.labelWarnZoom);
            this.Controls.Add(this.buttonQuickHelp);
            this.Controls.Add(this.buttonShowGridlines);
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.pictureBoxDown);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxUp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonExtents);
            this.Controls.Add(this.labelTrash);
            this.Controls.Add(this.pictureBoxTrash);
            this.Controls.Add(this.labelManager);
            this.Controls.Add(this.dnsLocationManager);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonShowRange);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonZoomIn);
            this.Controls.Add(this.buttonZoomOut);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.dnsGridLocations);
            this.Controls.Add(this.dnsManager);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.MinimumSize = new System.Drawing.Size(750, 300);
            this.Name = "DNSGraphic";
            this.Size = new System.Drawing.Size(750, 300);
            this.Load += new System.EventHandler(this.DNSGraphic_Load);
            this.MouseEnter += new System.EventHandler(this.DNSGraphic_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrash)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Public, unlike the other controls; the constructor lays it over the grid, and the View
        /// phase docks it to fill the control when no modules are deployed.
        /// </summary>
        public Label labelMessage;
        private DNSGrid dnsGridLocations;
        private Button buttonZoomIn;
        private Button buttonZoomOut;
        private Button buttonExit;
        private Label label3;
        private ToolTip toolTipGraphic;
        private Button buttonShowRange;
        private DNSLocation dnsLocationManager;
        private Label labelManager;
        private PictureBox pictureBoxTrash;
        private Label labelTrash;
        private Button buttonExtents;
        private Label label1;
        private PictureBox pictureBoxUp;
        private PictureBox pictureBoxLeft;
        private PictureBox pictureBoxDown;
        private PictureBox pictureBoxRight;
        private Button buttonShowGridlines;
        private Button buttonQuickHelp;
        private DNSManager dnsManager;
        private Label labelWarnZoom;
        private Button buttonForward;
        private Button buttonBack;
        private Label labelLocate;
        private Label label2; 
    }
}
