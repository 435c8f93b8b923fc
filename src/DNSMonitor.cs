using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVETO
{
    /// <summary>
    /// Shows the serial traffic one message a line. The user may close it at any time.
    /// </summary>
    public class DNSMonitor : Form
    {
        private TextBox textBoxMessages;

        public DNSMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The line ends of a command are dropped.
        /// </summary>
        public void Set_Message(string Msg)
        {
            textBoxMessages.AppendText(Msg.TrimEnd('\r', '\n') + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            textBoxMessages = new TextBox();
            SuspendLayout();

            // textBoxMessages
            textBoxMessages.BackColor = Color.White;
            textBoxMessages.Dock = DockStyle.Fill;
            textBoxMessages.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBoxMessages.Multiline = true;
            textBoxMessages.Name = "textBoxMessages";
            textBoxMessages.ReadOnly = true;
            textBoxMessages.ScrollBars = ScrollBars.Vertical;

            // DNSMonitor
            ClientSize = new Size(520, 320);
            Controls.Add(textBoxMessages);
            ForeColor = Color.FromArgb(0, 51, 102);
            Name = "DNSMonitor";
            Text = "DNS - Communications Monitor";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
