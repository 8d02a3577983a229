/*
 * A button that replaces the standard painting with its own: the background, a BaseColor fill
 * unless the colour is fully transparent, a light translucent wash and border while the mouse is
 * over an enabled button, the centred image, and then the centred text. Mouse enter and leave set
 * _hover, and they and every property setter call Invalidate, so each change is repainted straight
 * away. The image is drawn at ImageSize, or at its own size while ImageSize is empty, and is
 * greyed out when the button is disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolarDisplayConfiguratorBase.VistaButtonTest
{
    /// <summary>
    /// Flat button filled with BaseColor that draws its image at ImageSize (the image's own size
    /// while ImageSize is empty) and lights up under the mouse.
    /// </summary>
    public class VistaButton : Button
    {
        private Color _baseColor = Color.Black;
        private Size _imageSize = Size.Empty;
        private bool _hover;

        public Color BaseColor
        {
            get { return _baseColor; }
            set
            {
                _baseColor = value;
                Invalidate();
            }
        }

        public Size ImageSize
        {
            get { return _imageSize; }
            set
            {
                _imageSize = value;
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            OnPaintBackground(e);
            // The rectangle is one pixel smaller than the control, so DrawRectangle's outline
            // stays inside the visible area.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            // An alpha of 0 skips the fill, so the painted background shows through.
            if (_baseColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(_baseColor))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
            }
            if (_hover && Enabled)
            {
                // An alpha of 80 out of 255 gives a pale wash over the base colour instead of
                // covering it.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(80, 229, 241, 251)))
                using (Pen pen = new Pen(WizardPageBase.BorderHightlightColor))
                {
                    e.Graphics.FillRectangle(brush, rect);
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
            if (Image != null)
            {
                Size size = _imageSize.IsEmpty ? Image.Size : _imageSize;
                // The image is centred: a 32x32 image on a 48x48 button starts at (8, 8), and an
                // image larger than the button gets negative offsets.
                Rectangle imageRect = new Rectangle((Width - size.Width) / 2, (Height - size.Height) / 2, size.Width, size.Height);
                if (Enabled)
                {
                    e.Graphics.DrawImage(Image, imageRect);
                }
                else
                {
                    // DrawImageDisabled takes no target size, so a bitmap scaled to the chosen
                    // size is made first and disposed after drawing.
                    using (Bitmap scaled = new Bitmap(Image, size))
                    {
                        ControlPaint.DrawImageDisabled(e.Graphics, scaled, imageRect.X, imageRect.Y, BackColor);
                    }
                }
            }
            if (Text.Length > 0)
            {
                // WordBreak wraps long text within the rectangle; disabled text is drawn in
                // GrayText.
                TextRenderer.DrawText(e.Graphics, Text, Font, rect, Enabled ? ForeColor : SystemColors.GrayText,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}
