/*
 * Runs a Windows Forms dialog for a point's display format and shows a live preview of it. The
 * analog panel holds the range, units, decimal-place and color controls. The digital panel holds
 * the opened/closed wording and two color buttons. Before showing the form, the caller sets
 * Is_Analog, LocationName and VariableName. The Load handler then shows the matching panel, builds
 * the sample values with Build_Value and fills the sample labels. A timer with a 2000 ms interval
 * calls timerUpdate_Tick, which rotates the sample values and scrolls a long name through a
 * 13-character window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace VELVETO
{
    public class DNSEditDisplaySettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Its DialogResult is OK, so clicking it closes the modal dialog with OK. With ControlBox
        /// off, this button is the form's visible way out.
        /// </summary>
        private System.Windows.Forms.Button buttonBack;
        /// <summary>
        /// The Load handler and the timer both read these public fields, so the caller must set
        /// them before the form is shown. The constructor's empty-string defaults keep
        /// VariableName.Length usable in the tick.
        /// </summary>
        public string LocationName;
        public string VariableName;
        public bool Is_Analog;

        /// <summary>
        /// Counts timer ticks to choose which sample value is shown. Each value stays for three
        /// ticks, which is six seconds at the 2000 ms interval.
        /// </summary>
        private int ExampleCnt;
        /// <summary>
        /// Start index of the 13-character window over VariableName. The tick resets it so that
        /// Substring never runs past the end of the name.
        /// </summary>
        private int ScrollCnt;
        /// <summary>
        /// Value1 to Value3 are filled by Build_Value. In digital mode Value3 is empty and the tick
        /// never reaches it.
        /// </summary>
        private string Value1;
        private string Value2;
        private string Value3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelSampleSite;
        private System.Windows.Forms.Label labelSampleAppName;
        private System.Windows.Forms.Label labelSampleAppValue;
        private System.Windows.Forms.Panel panelSampApp;
        private System.Windows.Forms.Panel panelSampDisplay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelSampleDisplay;
        private System.Windows.Forms.Panel panelAnalog;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBoxZero;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColorDialog colorDialogSelect;
        private System.Windows.Forms.Button buttonSetColor;
        private System.Windows.Forms.RadioButton radioButtonDP7;
        private System.Windows.Forms.RadioButton radioButtonDP6;
        private System.Windows.Forms.RadioButton radioButtonDP4;
        private System.Windows.Forms.RadioButton radioButtonDP3;
        private System.Windows.Forms.RadioButton radioButtonDP2;
        private System.Windows.Forms.RadioButton radioButtonDP1;
        private System.Windows.Forms.RadioButton radioButtonDP0;
        private System.Windows.Forms.Panel panelDigital;
        private System.Windows.Forms.Button buttonSetColor2;
        private System.Windows.Forms.Button buttonSetColor1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxClosed;
        private System.Windows.Forms.TextBox textBoxOpened;
        private System.Windows.Forms.RadioButton radioButtonFMTCustom;
        private System.Windows.Forms.RadioButton radioButtonFMT12;
        private System.Windows.Forms.RadioButton radioButtonFMT11;
        private System.Windows.Forms.RadioButton radioButtonFMT8;
        private System.Windows.Forms.RadioButton radioButtonFMT7;
        private System.Windows.Forms.RadioButton radioButtonFMT4;
        private System.Windows.Forms.RadioButton radioButtonFMT10;
        private System.Windows.Forms.RadioButton radioButtonFMT9;
        private System.Windows.Forms.RadioButton radioButtonFMT6;
        private System.Windows.Forms.RadioButton radioButtonFMT5;
        private System.Windows.Forms.RadioButton radioButtonFMT3;
        private System.Windows.Forms.RadioButton radioButtonFMT1;
        private System.Windows.Forms.RadioButton radioButtonFMT2;
        private System.Windows.Forms.CheckBox checkBoxAllowChanges;
        private System.Windows.Forms.RadioButton radioButtonDP5;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DNSEditDisplaySettings()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Is_Analog = false;
            LocationName = "";
            VariableName = "";
        }

        /// <summary>
        /// Example with the 16-character name ABCDEFGHIJKLMNOP: ScrollCnt 0 shows ABCDEFGHIJKLM and
        /// ScrollCnt 3 shows DEFGHIJKLMNOP. At 4 only 12 characters remain, so they are left-padded
        /// to 13 and the window restarts from 0 on the next tick.
        /// </summary>
        private void timerUpdate_Tick(object sender, System.EventArgs e)
        {
            string ValueFront;

            // A name of 13 characters or fewer is shown whole and never scrolls.
            if (VariableName.Length > 13)
            {
                ValueFront = VariableName.Substring(ScrollCnt, Math.Min(13, VariableName.Length - ScrollCnt));
                if (ValueFront.Length < 13)
                {
                    ValueFront = ValueFront.PadLeft(13);
                    // The increment at the end of the tick brings this back to 0, so the next
                    // window starts at the name's first character.
                    ScrollCnt = -1;
                }
            }
            else
            {
                ValueFront = VariableName;
                ScrollCnt = 0;
            }

            if (Is_Analog)
            {
                // Counts 0 to 2 show Value1, 3 to 5 show Value2 and 6 to 8 show Value3. At 9 the
                // else branch resets the count and shows Value1, and the increment leaves it at 1,
                // so Value1 still gets three ticks per cycle.
                if ((ExampleCnt >= 0) & (ExampleCnt < 3))
                {
                    labelSampleAppValue.Text = Value1;
                    labelSampleDisplay.Text = ValueFront + " " + Value1;
                }
                else if ((ExampleCnt >= 3) & (ExampleCnt < 6))
                {
                    labelSampleAppValue.Text = Value2;
                    labelSampleDisplay.Text = ValueFront + " " + Value2;
                }
                else if ((ExampleCnt >= 6) & (ExampleCnt < 9))
                {
                    labelSampleAppValue.Text = Value3;
                    labelSampleDisplay.Text = ValueFront + " " + Value3;
                }
                else
                {
                    ExampleCnt = 0;
                    labelSampleAppValue.Text = Value1;
                    labelSampleDisplay.Text = ValueFront + " " + Value1;
                }
                ExampleCnt++;
            }
            else
            {
                // Digital mode has only two sample states, so the count wraps at 6 instead of 9.
                if ((ExampleCnt >= 0) & (ExampleCnt < 3))
                {
                    labelSampleAppValue.Text = Value1;
                    labelSampleDisplay.Text = ValueFront + " " + Value1;
                }
                else if ((ExampleCnt >= 3) & (ExampleCnt < 6))
                {
                    labelSampleAppValue.Text = Value2;
                    labelSampleDisplay.Text = ValueFront + " " + Value2;
                }
                else
                {
                    ExampleCnt = 0;
                    labelSampleAppValue.Text = Value1;
                    labelSampleDisplay.Text = ValueFront + " " + Value1;
                }
                ExampleCnt++;
            }

            // This runs on every tick. For short names it briefly becomes 1, but the else branch
            // sets it back to 0 before it is used.
            ScrollCnt++;
        }
        private void DNSEditDisplaySettings_Load(object sender, System.EventArgs e)
        {
            //Clear counters
            ExampleCnt = 0;
            // Zeroing both counters makes the preview begin at Value1 with the name's first
            // character each time the form loads.
            ScrollCnt = 0;

            //Make sure to show correct panel
            if (Is_Analog == true)
            {
                panelAnalog.Visible = true;
                panelDigital.Visible = false;
            }
            else
            {
                panelAnalog.Visible = false;
                panelDigital.Visible = true;
            }

            // Must run before the first tick, about two seconds after load, because the tick
            // copies Value1 to Value3 into the labels.
            Build_Value();

            labelSampleSite.Text = LocationName;
            labelSampleAppName.Text = VariableName;

        }
        /// <summary>
        /// All three analog strings are 11 characters wide, and the preview label uses the
        /// monospaced Consolas font. Together these keep the display sample a fixed width. The
        /// leading spaces also separate each value from the name.
        /// </summary>
        private void Build_Value()
        {
            //Build the Strings for the Sample
            if (Is_Analog == true)
            {
                Value1 = " 100.0 Feet";
                Value2 = "  50.0 Feet";
                Value3 = "   0.0 Feet";
            }
            else
            {
                Value1 = " Opened";
                Value2 = " Closed";
                Value3 = "";
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The Timer was built with this.components, so disposing the container also stops and
            // disposes the timer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNSEditDisplaySettings));
            this.buttonBack = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSampleSite = new System.Windows.Forms.Label();
            this.labelSampleAppName = new System.Windows.Forms.Label();
            this.labelSampleAppValue = new System.Windows.Forms.Label();
            this.panelSampApp = new System.Windows.Forms.Panel();
            this.panelSampDisplay = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.labelSampleDisplay = new System.Windows.Forms.Label();
            this.panelAnalog = new System.Windows.Forms.Panel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.buttonSetColor = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonDP5 = new System.Windows.Forms.RadioButton();
            this.radioButtonDP7 = new System.Windows.Forms.RadioButton();
            this.radioButtonDP6 = new System.Windows.Forms.RadioButton();
            this.radioButtonDP4 = new System.Windows.Forms.RadioButton();
            this.radioButtonDP3 = new System.Windows.Forms.RadioButton();
            this.radioButtonDP2 = new System.Windows.Forms.RadioButton();
            this.radioButtonDP1 = new System.Windows.Forms.RadioButton();
            this.radioButtonDP0 = new System.Windows.Forms.RadioButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBoxZero = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.colorDialogSelect = new System.Windows.Forms.ColorDialog();
            this.panelDigital = new System.Windows.Forms.Panel();
            this.buttonSetColor2 = new System.Windows.Forms.Button();
            this.buttonSetColor1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxClosed = new System.Windows.Forms.TextBox();
            this.textBoxOpened = new System.Windows.Forms.TextBox();
            this.radioButtonFMTCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT12 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT11 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT8 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT7 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT4 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT10 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT9 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT6 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT5 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT3 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT1 = new System.Windows.Forms.RadioButton();
            this.radioButtonFMT2 = new System.Windows.Forms.RadioButton();
            this.checkBoxAllowChanges = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Timer timer;
            timer = new System.Windows.Forms.Timer(this.components);
            this.panelSampApp.SuspendLayout();
            this.panelSampDisplay.SuspendLayout();
            this.panelAnalog.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelDigital.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            timer.Enabled = true;
            timer.Interval = 2000;
            timer.Tick += new System.EventHandler(this.timerUpdate_Tick);
            this.buttonBack.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.buttonBack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(244)), ((System.Byte)(255)));
            this.buttonBack.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonBack.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonBack.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.buttonBack.Location = new System.Drawing.Point(357, 428);
            this.buttonBack.MinimumSize = new System.Drawing.Size(149, 30);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(149, 30);
            this.buttonBack.TabIndex = 37;
            this.buttonBack.Text = "&Continue";
            this.buttonBack.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(304, 14);
            this.label2.TabIndex = 39;
            this.label2.Text = "App Sample ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSampleSite
            // 
            this.labelSampleSite.BackColor = System.Drawing.Color.White;
            this.labelSampleSite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSampleSite.Location = new System.Drawing.Point(3, 14);
            this.labelSampleSite.Name = "labelSampleSite";
            this.labelSampleSite.Size = new System.Drawing.Size(100, 43);
            this.labelSampleSite.TabIndex = 40;
            this.labelSampleSite.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSampleAppName
            // 
            this.labelSampleAppName.BackColor = System.Drawing.Color.White;
            this.labelSampleAppName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSampleAppName.Location = new System.Drawing.Point(104, 14);
            this.labelSampleAppName.Name = "labelSampleAppName";
            this.labelSampleAppName.Size = new System.Drawing.Size(100, 43);
            this.labelSampleAppName.TabIndex = 41;
            this.labelSampleAppName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSampleAppValue
            // 
            this.labelSampleAppValue.BackColor = System.Drawing.Color.White;
            this.labelSampleAppValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSampleAppValue.Location = new System.Drawing.Point(206, 14);
            this.labelSampleAppValue.Name = "labelSampleAppValue";
            this.labelSampleAppValue.Size = new System.Drawing.Size(100, 43);
            this.labelSampleAppValue.TabIndex = 42;
            this.labelSampleAppValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSampApp
            // 
            this.panelSampApp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSampApp.Controls.Add(this.label2);
            this.panelSampApp.Controls.Add(this.labelSampleSite);
            this.panelSampApp.Controls.Add(this.labelSampleAppName);
            this.panelSampApp.Controls.Add(this.labelSampleAppValue);
            this.panelSampApp.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.panelSampApp.Location = new System.Drawing.Point(9, 3);
            this.panelSampApp.Name = "panelSampApp";
            this.panelSampApp.Size = new System.Drawing.Size(314, 64);
            this.panelSampApp.TabIndex = 44;
            // 
            // panelSampDisplay
            // 
            this.panelSampDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSampDisplay.Controls.Add(this.label3);
            this.panelSampDisplay.Controls.Add(this.labelSampleDisplay);
            this.panelSampDisplay.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.panelSampDisplay.Location = new System.Drawing.Point(329, 3);
            this.panelSampDisplay.Name = "panelSampDisplay";
            this.panelSampDisplay.Size = new System.Drawing.Size(181, 64);
            this.panelSampDisplay.TabIndex = 45;
            // 
            // label3
            // 
            this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(171, 14);
            this.label3.TabIndex = 39;
            this.label3.Text = "Display Sample ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSampleDisplay
            // 
            this.labelSampleDisplay.BackColor = System.Drawing.Color.White;
            this.labelSampleDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSampleDisplay.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelSampleDisplay.Location = new System.Drawing.Point(6, 26);
            this.labelSampleDisplay.Name = "labelSampleDisplay";
            this.labelSampleDisplay.Size = new System.Drawing.Size(166, 20);
            this.labelSampleDisplay.TabIndex = 41;
            this.labelSampleDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelAnalog
            // 
            this.panelAnalog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAnalog.Controls.Add(this.comboBox2);
            this.panelAnalog.Controls.Add(this.buttonSetColor);
            this.panelAnalog.Controls.Add(this.label7);
            this.panelAnalog.Controls.Add(this.groupBox1);
            this.panelAnalog.Controls.Add(this.textBox2);
            this.panelAnalog.Controls.Add(this.textBoxZero);
            this.panelAnalog.Controls.Add(this.label4);
            this.panelAnalog.Controls.Add(this.label1);
            this.panelAnalog.Location = new System.Drawing.Point(9, 73);
            this.panelAnalog.Name = "panelAnalog";
            this.panelAnalog.Size = new System.Drawing.Size(500, 98);
            this.panelAnalog.TabIndex = 50;
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "%",
            "DegF",
            "DegC",
            "Feet",
            "Ft",
            "Inches",
            "In",
            "Meters",
            "m",
            "cm",
            "mm",
            "Gallons",
            "PSI",
            "GPM",
            "MGD",
            "Liters"});
            this.comboBox2.Location = new System.Drawing.Point(281, 14);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(101, 22);
            this.comboBox2.TabIndex = 54;
            // 
            // buttonSetColor
            // 
            this.buttonSetColor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(244)), ((System.Byte)(255)));
            this.buttonSetColor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonSetColor.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.buttonSetColor.Location = new System.Drawing.Point(405, 10);
            this.buttonSetColor.Name = "buttonSetColor";
            this.buttonSetColor.Size = new System.Drawing.Size(70, 30);
            this.buttonSetColor.TabIndex = 51;
            this.buttonSetColor.Text = "Set Color";
            this.buttonSetColor.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(237, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 14);
            this.label7.TabIndex = 53;
            this.label7.Text = "Units:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonDP5);
            this.groupBox1.Controls.Add(this.radioButtonDP7);
            this.groupBox1.Controls.Add(this.radioButtonDP6);
            this.groupBox1.Controls.Add(this.radioButtonDP4);
            this.groupBox1.Controls.Add(this.radioButtonDP3);
            this.groupBox1.Controls.Add(this.radioButtonDP2);
            this.groupBox1.Controls.Add(this.radioButtonDP1);
            this.groupBox1.Controls.Add(this.radioButtonDP0);
            this.groupBox1.Location = new System.Drawing.Point(18, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(463, 56);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Decimal Point";
            // 
            // radioButtonDP5
            // 
            this.radioButtonDP5.AutoSize = true;
            this.radioButtonDP5.Location = new System.Drawing.Point(222, 38);
            this.radioButtonDP5.Name = "radioButtonDP5";
            this.radioButtonDP5.Size = new System.Drawing.Size(64, 18);
            this.radioButtonDP5.TabIndex = 7;
            this.radioButtonDP5.Text = "0.00000";
            this.radioButtonDP5.UseVisualStyleBackColor = true;
            // 
            // radioButtonDP7
            // 
            this.radioButtonDP7.AutoSize = true;
            this.radioButtonDP7.Location = new System.Drawing.Point(320, 38);
            this.radioButtonDP7.Name = "radioButtonDP7";
            this.radioButtonDP7.Size = new System.Drawing.Size(76, 18);
            this.radioButtonDP7.TabIndex = 6;
            this.radioButtonDP7.Text = "0.0000000";
            this.radioButtonDP7.UseVisualStyleBackColor = true;
            // 
            // radioButtonDP6
            // 
            this.radioButtonDP6.AutoSize = true;
            this.radioButtonDP6.Location = new System.Drawing.Point(320, 20);
            this.radioButtonDP6.Name = "radioButtonDP6";
            this.radioButtonDP6.Size = new System.Drawing.Size(70, 18);
            this.radioButtonDP6.TabIndex = 5;
            this.radioButtonDP6.Text = "0.000000";
            this.radioButtonDP6.UseVisualStyleBackColor = true;
            // 
            // radioButtonDP4
            // 
            this.radioButtonDP4.AutoSize = true;
            this.radioButtonDP4.Location = new System.Drawing.Point(222, 19);
            this.radioButtonDP4.Name = "radioButtonDP4";
            this.radioButtonDP4.Size = new System.Drawing.Size(58, 18);
            this.radioButtonDP4.TabIndex = 4;
            this.radioButtonDP4.Text = "0.0000";
            this.radioButtonDP4.UseVisualStyleBackColor = true;
            // 
            // radioButtonDP3
            // 
            this.radioButtonDP3.AutoSize = true;
            this.radioButtonDP3.Location = new System.Drawing.Point(111, 38);
            this.radioButtonDP3.Name = "radioButtonDP3";
            this.radioButtonDP3.Size = new System.Drawing.Size(52, 18);
            this.radioButtonDP3.TabIndex = 3;
            this.radioButtonDP3.Text = "0.000";
            this.radioButtonDP3.UseVisualStyleBackColor = true;
            // 
            // radioButtonDP2
            // 
            this.radioButtonDP2.AutoSize = true;
            this.radioButtonDP2.Location = new System.Drawing.Point(111, 19);
            this.radioButtonDP2.Name = "radioButtonDP2";
            this.radioButtonDP2.Size = new System.Drawing.Size(46, 18);
            this.radioButtonDP2.TabIndex = 2;
            this.radioButtonDP2.Text = "0.00";
            this.radioButtonDP2.UseVisualStyleBackColor = true;
            // 
            // radioButtonDP1
            // 
            this.radioButtonDP1.AutoSize = true;
            this.radioButtonDP1.Location = new System.Drawing.Point(7, 38);
            this.radioButtonDP1.Name = "radioButtonDP1";
            this.radioButtonDP1.Size = new System.Drawing.Size(40, 18);
            this.radioButtonDP1.TabIndex = 1;
            this.radioButtonDP1.Text = "0.0";
            this.radioButtonDP1.UseVisualStyleBackColor = true;
            // 
            // radioButtonDP0
            // 
            this.radioButtonDP0.AutoSize = true;
            this.radioButtonDP0.Checked = true;
            this.radioButtonDP0.Location = new System.Drawing.Point(7, 20);
            this.radioButtonDP0.Name = "radioButtonDP0";
            this.radioButtonDP0.Size = new System.Drawing.Size(34, 18);
            this.radioButtonDP0.TabIndex = 0;
            this.radioButtonDP0.TabStop = true;
            this.radioButtonDP0.Text = "0.";
            this.radioButtonDP0.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(176, 13);
            this.textBox2.MaxLength = 10;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(60, 20);
            this.textBox2.TabIndex = 51;
            this.textBox2.Text = "100";
            // 
            // textBoxZero
            // 
            this.textBoxZero.Location = new System.Drawing.Point(56, 14);
            this.textBoxZero.MaxLength = 10;
            this.textBoxZero.Name = "textBoxZero";
            this.textBoxZero.Size = new System.Drawing.Size(62, 20);
            this.textBoxZero.TabIndex = 50;
            this.textBoxZero.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(126, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 14);
            this.label4.TabIndex = 49;
            this.label4.Text = "100% =";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 14);
            this.label1.TabIndex = 48;
            this.label1.Text = "0% = ";
            // 
            // panelDigital
            // 
            this.panelDigital.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDigital.Controls.Add(this.buttonSetColor2);
            this.panelDigital.Controls.Add(this.buttonSetColor1);
            this.panelDigital.Controls.Add(this.groupBox2);
            this.panelDigital.Location = new System.Drawing.Point(10, 177);
            this.panelDigital.Name = "panelDigital";
            this.panelDigital.Size = new System.Drawing.Size(500, 215);
            this.panelDigital.TabIndex = 51;
            // 
            // buttonSetColor2
            // 
            this.buttonSetColor2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(244)), ((System.Byte)(255)));
            this.buttonSetColor2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonSetColor2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.buttonSetColor2.Location = new System.Drawing.Point(383, 4);
            this.buttonSetColor2.Name = "buttonSetColor2";
            this.buttonSetColor2.Size = new System.Drawing.Size(70, 30);
            this.buttonSetColor2.TabIndex = 53;
            this.buttonSetColor2.Text = "Set Color 2";
            this.buttonSetColor2.UseVisualStyleBackColor = false;
            // 
            // buttonSetColor1
            // 
            this.buttonSetColor1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(244)), ((System.Byte)(255)));
            this.buttonSetColor1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonSetColor1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.buttonSetColor1.Location = new System.Drawing.Point(284, 4);
            this.buttonSetColor1.Name = "buttonSetColor1";
            this.buttonSetColor1.Size = new System.Drawing.Size(70, 30);
            this.buttonSetColor1.TabIndex = 51;
            this.buttonSetColor1.Text = "Set Color 1";
            this.buttonSetColor1.UseVisualStyleBackColor = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textBoxClosed);
            this.groupBox2.Controls.Add(this.textBoxOpened);
            this.groupBox2.Controls.Add(this.radioButtonFMTCustom);
            this.groupBox2.Controls.Add(this.radioButtonFMT12);
            this.groupBox2.Controls.Add(this.radioButtonFMT11);
            this.groupBox2.Controls.Add(this.radioButtonFMT8);
            this.groupBox2.Controls.Add(this.radioButtonFMT7);
            this.groupBox2.Controls.Add(this.radioButtonFMT4);
            this.groupBox2.Controls.Add(this.radioButtonFMT10);
            this.groupBox2.Controls.Add(this.radioButtonFMT9);
            this.groupBox2.Controls.Add(this.radioButtonFMT6);
            this.groupBox2.Controls.Add(this.radioButtonFMT5);
            this.groupBox2.Controls.Add(this.radioButtonFMT3);
            this.groupBox2.Controls.Add(this.radioButtonFMT1);
            this.groupBox2.Controls.Add(this.radioButtonFMT2);
            this.groupBox2.Location = new System.Drawing.Point(18, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(463, 155);
            this.groupBox2.TabIndex = 52;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Formats (Contact Opened/Contact Closed";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(146, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(10, 14);
            this.label6.TabIndex = 54;
            this.label6.Text = "/";
            // 
            // textBoxClosed
            // 
            this.textBoxClosed.Location = new System.Drawing.Point(162, 119);
            this.textBoxClosed.Name = "textBoxClosed";
            this.textBoxClosed.Size = new System.Drawing.Size(60, 20);
            this.textBoxClosed.TabIndex = 53;
            // 
            // textBoxOpened
            // 
            this.textBoxOpened.Location = new System.Drawing.Point(76, 117);
            this.textBoxOpened.Name = "textBoxOpened";
            this.textBoxOpened.Size = new System.Drawing.Size(62, 20);
            this.textBoxOpened.TabIndex = 52;
            // 
            // radioButtonFMTCustom
            // 
            this.radioButtonFMTCustom.AutoSize = true;
            this.radioButtonFMTCustom.Location = new System.Drawing.Point(10, 116);
            this.radioButtonFMTCustom.Name = "radioButtonFMTCustom";
            this.radioButtonFMTCustom.Size = new System.Drawing.Size(61, 18);
            this.radioButtonFMTCustom.TabIndex = 12;
            this.radioButtonFMTCustom.Text = "Custom";
            this.radioButtonFMTCustom.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT12
            // 
            this.radioButtonFMT12.AutoSize = true;
            this.radioButtonFMT12.Location = new System.Drawing.Point(286, 87);
            this.radioButtonFMT12.Name = "radioButtonFMT12";
            this.radioButtonFMT12.Size = new System.Drawing.Size(73, 18);
            this.radioButtonFMT12.TabIndex = 11;
            this.radioButtonFMT12.Text = "Start/Stop";
            this.radioButtonFMT12.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT11
            // 
            this.radioButtonFMT11.AutoSize = true;
            this.radioButtonFMT11.Location = new System.Drawing.Point(286, 63);
            this.radioButtonFMT11.Name = "radioButtonFMT11";
            this.radioButtonFMT11.Size = new System.Drawing.Size(73, 18);
            this.radioButtonFMT11.TabIndex = 10;
            this.radioButtonFMT11.Text = "Stop/Start";
            this.radioButtonFMT11.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT8
            // 
            this.radioButtonFMT8.AutoSize = true;
            this.radioButtonFMT8.Location = new System.Drawing.Point(166, 87);
            this.radioButtonFMT8.Name = "radioButtonFMT8";
            this.radioButtonFMT8.Size = new System.Drawing.Size(108, 18);
            this.radioButtonFMT8.TabIndex = 9;
            this.radioButtonFMT8.Text = "Turn Off/Turn On";
            this.radioButtonFMT8.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT7
            // 
            this.radioButtonFMT7.AutoSize = true;
            this.radioButtonFMT7.Location = new System.Drawing.Point(166, 67);
            this.radioButtonFMT7.Name = "radioButtonFMT7";
            this.radioButtonFMT7.Size = new System.Drawing.Size(108, 18);
            this.radioButtonFMT7.TabIndex = 8;
            this.radioButtonFMT7.Text = "Turn On/Turn Off";
            this.radioButtonFMT7.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT4
            // 
            this.radioButtonFMT4.AutoSize = true;
            this.radioButtonFMT4.Location = new System.Drawing.Point(10, 92);
            this.radioButtonFMT4.Name = "radioButtonFMT4";
            this.radioButtonFMT4.Size = new System.Drawing.Size(81, 18);
            this.radioButtonFMT4.TabIndex = 7;
            this.radioButtonFMT4.Text = "Close/Open";
            this.radioButtonFMT4.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT10
            // 
            this.radioButtonFMT10.AutoSize = true;
            this.radioButtonFMT10.Location = new System.Drawing.Point(286, 43);
            this.radioButtonFMT10.Name = "radioButtonFMT10";
            this.radioButtonFMT10.Size = new System.Drawing.Size(107, 18);
            this.radioButtonFMT10.TabIndex = 6;
            this.radioButtonFMT10.Text = "Running/Stopped";
            this.radioButtonFMT10.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT9
            // 
            this.radioButtonFMT9.AutoSize = true;
            this.radioButtonFMT9.Location = new System.Drawing.Point(286, 19);
            this.radioButtonFMT9.Name = "radioButtonFMT9";
            this.radioButtonFMT9.Size = new System.Drawing.Size(107, 18);
            this.radioButtonFMT9.TabIndex = 5;
            this.radioButtonFMT9.Text = "Stopped/Running";
            this.radioButtonFMT9.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT6
            // 
            this.radioButtonFMT6.AutoSize = true;
            this.radioButtonFMT6.Location = new System.Drawing.Point(166, 43);
            this.radioButtonFMT6.Name = "radioButtonFMT6";
            this.radioButtonFMT6.Size = new System.Drawing.Size(58, 18);
            this.radioButtonFMT6.TabIndex = 4;
            this.radioButtonFMT6.Text = "On/Off";
            this.radioButtonFMT6.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT5
            // 
            this.radioButtonFMT5.AutoSize = true;
            this.radioButtonFMT5.Location = new System.Drawing.Point(166, 19);
            this.radioButtonFMT5.Name = "radioButtonFMT5";
            this.radioButtonFMT5.Size = new System.Drawing.Size(58, 18);
            this.radioButtonFMT5.TabIndex = 3;
            this.radioButtonFMT5.Text = "Off/On";
            this.radioButtonFMT5.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT3
            // 
            this.radioButtonFMT3.AutoSize = true;
            this.radioButtonFMT3.Location = new System.Drawing.Point(10, 68);
            this.radioButtonFMT3.Name = "radioButtonFMT3";
            this.radioButtonFMT3.Size = new System.Drawing.Size(81, 18);
            this.radioButtonFMT3.TabIndex = 2;
            this.radioButtonFMT3.Text = "Open/Close";
            this.radioButtonFMT3.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT1
            // 
            this.radioButtonFMT1.AutoSize = true;
            this.radioButtonFMT1.Checked = true;
            this.radioButtonFMT1.Location = new System.Drawing.Point(10, 20);
            this.radioButtonFMT1.Name = "radioButtonFMT1";
            this.radioButtonFMT1.Size = new System.Drawing.Size(99, 18);
            this.radioButtonFMT1.TabIndex = 1;
            this.radioButtonFMT1.TabStop = true;
            this.radioButtonFMT1.Text = "Opened/Closed";
            this.radioButtonFMT1.UseVisualStyleBackColor = true;
            // 
            // radioButtonFMT2
            // 
            this.radioButtonFMT2.AutoSize = true;
            this.radioButtonFMT2.Location = new System.Drawing.Point(10, 44);
            this.radioButtonFMT2.Name = "radioButtonFMT2";
            this.radioButtonFMT2.Size = new System.Drawing.Size(99, 18);
            this.radioButtonFMT2.TabIndex = 0;
            this.radioButtonFMT2.Text = "Closed/Opened";
            this.radioButtonFMT2.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllowChanges
            // 
            this.checkBoxAllowChanges.AutoSize = true;
            this.checkBoxAllowChanges.Location = new System.Drawing.Point(32, 429);
            this.checkBoxAllowChanges.Name = "checkBoxAllowChanges";
            this.checkBoxAllowChanges.Size = new System.Drawing.Size(158, 18);
            this.checkBoxAllowChanges.TabIndex = 52;
            this.checkBoxAllowChanges.Text = "Allow App to Change Value";
            this.checkBoxAllowChanges.UseVisualStyleBackColor = true;
            // 
            // DNSEditDisplaySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(235)), ((System.Byte)(214)));
            this.ClientSize = new System.Drawing.Size(518, 470);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxAllowChanges);
            this.Controls.Add(this.panelDigital);
            this.Controls.Add(this.panelAnalog);
            this.Controls.Add(this.panelSampDisplay);
            this.Controls.Add(this.panelSampApp);
            this.Controls.Add(this.buttonBack);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNSEditDisplaySettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DNS - Edit Display";
            this.Load += new System.EventHandler(this.DNSEditDisplaySettings_Load);
            this.panelSampApp.ResumeLayout(false);
            this.panelSampDisplay.ResumeLayout(false);
            this.panelAnalog.ResumeLayout(false);
            this.panelAnalog.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelDigital.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
