/*
 * Defines an empty, transparent 150x162 user control whose only setup is its font, scaling and
 * size. It adds no members beyond its constructor, which runs InitializeComponent, and Dispose,
 * which releases the component container when there is one.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace VELVETO
{
    public class DNSLine : UserControl
    {
        private IContainer components;

        #region Contructor
        public DNSLine ()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        protected override void Dispose (bool disposing)
        {
            // Nothing here assigns components, so this check keeps Dispose from acting on a null
            // container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        private void InitializeComponent ()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            // A transparent background lets the parent's background show through the control's
            // area.
            BackColor = Color.Transparent;
            Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "DNSLine";
            Size = new Size(150, 162);
            ResumeLayout(false);
        }
        #endregion
    }
}
