/*
 * Builds a fixed-size dialog that pairs icon images with captions, in two icon columns under the
 * headers "Selected" and "Not Selected" and a caption column beside them. The constructor runs
 * InitializeComponent, which creates every control, passes each one through one of three Setup
 * helpers for shared styling and position, and then adds them to the form. The Close button only
 * hides the form, so one instance can be shown again and again. Dispose releases the component
 * container when there is one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    public class DNSLegend : Form
    {
        #region Controls
        /// <summary>
        /// InitializeComponent does not assign this container, so it stays null unless set
        /// elsewhere, and Dispose checks for that.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The controls form rows: a Sel-prefixed picture box in the selected column, a plain
        /// picture box in the unselected column and a labelMsg caption beside them.
        /// </summary>
        private PictureBox pictureBoxSelNull;
        private Label label1;
        private Label label2;
        private PictureBox pictureBoxNull;
        private Label label3;
        private Label labelMsg1;
        private Label labelMsg2;
        private PictureBox pictureBoxInput;
        private PictureBox pictureBoxSelInput;
        private Label labelMsg3;
        private PictureBox pictureBoxOutput;
        private PictureBox pictureBoxSelOutputs;
        private Label labelMsg5;
        private PictureBox pictureBoxLowPower;
        private PictureBox pictureBoxSelLow;
        private Label labelMsg6;
        private PictureBox pictureBoxNode;
        private PictureBox pictureBoxSelNode;
        private Label labelMsg4;
        private PictureBox pictureBoxIO;
        private PictureBox pictureBoxSelIO;
        private Button buttonContinue;
        #endregion

        #region Form Intialization
        public DNSLegend ()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void buttonContinue_Click (object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the form and its controls from being disposed, so
            // the same instance can be shown again.
            Hide();
        }
        #endregion

        #region Dispose
        protected override void Dispose (bool disposing)
        {
            // The null check keeps Dispose from throwing when no container was ever created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Gives each icon the same 48x48 stretched, disabled, non-tabbable setup, so a call only
        /// has to supply the image key, position and tab index.
        /// </summary>
        private void SetupIcon (PictureBox box, ComponentResourceManager resources, string name, int x, int y, int tabIndex)
        {
            // The resource key is the control name plus a suffix, for example "pictureBoxInput"
            // reads "pictureBoxInput.BackgroundImage".
            box.BackgroundImage = (Image)resources.GetObject(name + ".BackgroundImage");
            box.BackgroundImageLayout = ImageLayout.Stretch;
            // Disabled and with no tab stop, the icons only display and never take focus or input.
            box.Enabled = false;
            box.Location = new Point(x, y);
            box.Margin = new Padding(4);
            box.Name = name;
            box.Size = new Size(48, 48);
            box.TabIndex = tabIndex;
            box.TabStop = false;
        }

        /// <summary>
        /// Column headers share a height of 20, so label1 at y=0 and the two column headers at y=20
        /// end at y=40, just above the first icon row at y=44.
        /// </summary>
        private void SetupHeader (Label label, string name, float fontSize, FontStyle style, int x, int y, int width, int tabIndex, string text)
        {
            label.Font = new Font("Arial", fontSize, style, GraphicsUnit.Point, 0);
            label.ForeColor = Color.FromArgb(177, 0, 0);
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 20);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// The height of 48 matches the icon size, so MiddleLeft alignment centers each caption on
        /// its icon row.
        /// </summary>
        private void SetupMessage (Label label, string name, int x, int y, int width, int tabIndex, string text)
        {
            label.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label.ForeColor = Color.FromArgb(0, 51, 102);
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 48);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Rows sit 55 pixels apart from y=44 (44, 99, 154, 209) and then at 266, with the selected
        /// icon at x=27, the unselected icon at x=142 and the caption at x=209.
        /// </summary>
        private void InitializeComponent ()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DNSLegend));
            pictureBoxSelNull = new PictureBox();
            label1 = new Label();
            label2 = new Label();
            pictureBoxNull = new PictureBox();
            label3 = new Label();
            labelMsg1 = new Label();
            labelMsg2 = new Label();
            pictureBoxInput = new PictureBox();
            pictureBoxSelInput = new PictureBox();
            labelMsg3 = new Label();
            pictureBoxOutput = new PictureBox();
            pictureBoxSelOutputs = new PictureBox();
            labelMsg5 = new Label();
            pictureBoxLowPower = new PictureBox();
            pictureBoxSelLow = new PictureBox();
            labelMsg6 = new Label();
            pictureBoxNode = new PictureBox();
            pictureBoxSelNode = new PictureBox();
            labelMsg4 = new Label();
            pictureBoxIO = new PictureBox();
            pictureBoxSelIO = new PictureBox();
            buttonContinue = new Button();

            // One array drives both BeginInit and EndInit, so every picture box that starts batch
            // initialization also ends it.
            PictureBox[] boxes = new PictureBox[]
            {
                pictureBoxSelNull, pictureBoxNull, pictureBoxInput, pictureBoxSelInput,
                pictureBoxOutput, pictureBoxSelOutputs, pictureBoxLowPower, pictureBoxSelLow,
                pictureBoxNode, pictureBoxSelNode, pictureBoxIO, pictureBoxSelIO
            };
            foreach (PictureBox box in boxes)
                ((ISupportInitialize)box).BeginInit();
            // Layout stays suspended while positions and sizes are set, so the form does not
            // re-lay out after each property change.
            SuspendLayout();

            // pictureBoxSelNull
            SetupIcon(pictureBoxSelNull, resources, "pictureBoxSelNull", 27, 44, 34);

            // label1
            label1.Dock = DockStyle.Top;
            // Dock Top places the title across the full width; its width of 554 equals the form's
            // client width.
            SetupHeader(label1, "label1", 14.25f, FontStyle.Bold, 0, 0, 554, 64, "Location Icon Legend");

            // label2
            SetupHeader(label2, "label2", 12f, FontStyle.Regular, 4, 20, 95, 65, "Selected");

            // pictureBoxNull
            SetupIcon(pictureBoxNull, resources, "pictureBoxNull", 142, 44, 66);

            // label3
            SetupHeader(label3, "label3", 12f, FontStyle.Regular, 105, 20, 122, 67, "Not Selected");

            // labelMsg1
            SetupMessage(labelMsg1, "labelMsg1", 209, 44, 303, 74, "No Inputs or Oututs");

            // labelMsg2
            SetupMessage(labelMsg2, "labelMsg2", 209, 99, 303, 77, "Location has Inputs");

            // pictureBoxInput
            SetupIcon(pictureBoxInput, resources, "pictureBoxInput", 142, 99, 76);

            // pictureBoxSelInput
            SetupIcon(pictureBoxSelInput, resources, "pictureBoxSelInput", 27, 99, 75);

            // labelMsg3
            SetupMessage(labelMsg3, "labelMsg3", 209, 154, 303, 80, "Location has Outputs");

            // pictureBoxOutput
            SetupIcon(pictureBoxOutput, resources, "pictureBoxOutput", 142, 154, 79);

            // pictureBoxSelOutputs
            SetupIcon(pictureBoxSelOutputs, resources, "pictureBoxSelOutputs", 27, 154, 78);

            // labelMsg5
            SetupMessage(labelMsg5, "labelMsg5", 365, 302, 167, 83, "Battery Powered Location");
            // The battery-powered caption and both low-power icons are hidden when the form is
            // built.
            labelMsg5.Visible = false;

            // pictureBoxLowPower
            SetupIcon(pictureBoxLowPower, resources, "pictureBoxLowPower", 83, 311, 82);
            pictureBoxLowPower.Visible = false;

            // pictureBoxSelLow
            SetupIcon(pictureBoxSelLow, resources, "pictureBoxSelLow", 83, 266, 81);
            pictureBoxSelLow.Visible = false;

            // labelMsg6
            SetupMessage(labelMsg6, "labelMsg6", 209, 266, 172, 86, "Extender Location");

            // pictureBoxNode
            SetupIcon(pictureBoxNode, resources, "pictureBoxNode", 142, 266, 85);

            // pictureBoxSelNode
            SetupIcon(pictureBoxSelNode, resources, "pictureBoxSelNode", 27, 266, 84);

            // labelMsg4
            SetupMessage(labelMsg4, "labelMsg4", 209, 209, 303, 89, "Location has both Inputs and Outputs");

            // pictureBoxIO
            SetupIcon(pictureBoxIO, resources, "pictureBoxIO", 142, 209, 88);

            // pictureBoxSelIO
            SetupIcon(pictureBoxSelIO, resources, "pictureBoxSelIO", 27, 209, 87);

            // buttonContinue
            buttonContinue.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonContinue.BackColor = Color.FromArgb(234, 244, 255);
            // Besides the Click handler, DialogResult.OK lets a modal ShowDialog return OK, and as
            // AcceptButton the button also responds to Enter.
            buttonContinue.DialogResult = DialogResult.OK;
            buttonContinue.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            buttonContinue.ForeColor = Color.FromArgb(0, 51, 102);
            // A top of 323 plus a height of 36 ends the button at 359, inside the client height of
            // 367.
            buttonContinue.Location = new Point(212, 323);
            buttonContinue.Margin = new Padding(5);
            buttonContinue.Name = "buttonContinue";
            buttonContinue.Size = new Size(123, 36);
            buttonContinue.TabIndex = 33;
            buttonContinue.Text = "Close";
            // Turning off visual-style painting lets the custom BackColor show on the button.
            buttonContinue.UseVisualStyleBackColor = false;
            buttonContinue.Click += new EventHandler(buttonContinue_Click);

            // DNSLegend
            AcceptButton = buttonContinue;
            // With Font scaling, control sizes are adjusted when the form's font measures
            // differently from 7x16 at run time.
            AutoScaleDimensions = new SizeF(7f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(248, 248, 236);
            ClientSize = new Size(554, 367);
            // Add order sets z-order: controls added earlier are drawn above controls added later
            // where they overlap.
            Controls.Add(labelMsg4);
            Controls.Add(pictureBoxIO);
            Controls.Add(pictureBoxSelIO);
            Controls.Add(labelMsg6);
            Controls.Add(pictureBoxNode);
            Controls.Add(pictureBoxSelNode);
            Controls.Add(labelMsg5);
            Controls.Add(pictureBoxLowPower);
            Controls.Add(pictureBoxSelLow);
            Controls.Add(labelMsg3);
            Controls.Add(pictureBoxOutput);
            Controls.Add(pictureBoxSelOutputs);
            Controls.Add(labelMsg2);
            Controls.Add(pictureBoxInput);
            Controls.Add(pictureBoxSelInput);
            Controls.Add(labelMsg1);
            Controls.Add(label3);
            Controls.Add(pictureBoxNull);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(pictureBoxSelNull);
            Controls.Add(buttonContinue);
            Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = Color.FromArgb(0, 51, 102);
            // A fixed dialog border with no maximize box keeps the user from resizing, so the
            // absolute positions above stay valid.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MaximumSize = new Size(570, 550);
            Name = "DNSLegend";
            // The dialog opens centered over its parent form.
            StartPosition = FormStartPosition.CenterParent;
            Text = "DNS - Location Icon Legend";

            // EndInit runs only after all form and control properties are set, matching the
            // earlier BeginInit calls.
            foreach (PictureBox box in boxes)
                ((ISupportInitialize)box).EndInit();
            // Passing false resumes layout without forcing an immediate layout pass.
            ResumeLayout(false);
        }
        #endregion
    }
}
