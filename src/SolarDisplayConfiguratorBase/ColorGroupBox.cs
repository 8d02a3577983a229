/*
 * A group box that paints its own frame and caption instead of the standard ones, since OnPaint
 * never calls the base painting. Changing BorderColor invalidates the control, so the frame is
 * redrawn in the new colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolarDisplayConfiguratorBase
{
    /// <summary>
    /// Group box whose frame is drawn in BorderColor.
    /// </summary>
    public class ColorGroupBox : GroupBox
    {
        private Color _borderColor = SystemColors.ControlDark;

        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
            // The top line runs through the middle of the caption; a caption 16 pixels high puts
            // it at y = 8.
            int top = textSize.Height / 2;
            // Width - 1 and Height - 1 are the last pixel column and row inside the control.
            int right = Width - 1;
            int bottom = Height - 1;
            int textLeft = 6;
            // The top line leaves a gap from 6 to 6 + text width for the caption; with no caption
            // there is no gap.
            int textRight = (Text.Length > 0) ? textLeft + textSize.Width : textLeft;

            using (Pen pen = new Pen(_borderColor))
            {
                e.Graphics.DrawLine(pen, 0, top, 0, bottom);
                e.Graphics.DrawLine(pen, 0, bottom, right, bottom);
                e.Graphics.DrawLine(pen, right, top, right, bottom);
                e.Graphics.DrawLine(pen, 0, top, textLeft, top);
                e.Graphics.DrawLine(pen, textRight, top, right, top);
            }
            if (Text.Length > 0)
            {
                // The caption is drawn at x = 6, inside the gap, and in GrayText while disabled.
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(textLeft, 0), Enabled ? ForeColor : SystemColors.GrayText);
            }
        }
    }
}
