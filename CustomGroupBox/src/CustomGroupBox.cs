/*
 * A GroupBox that paints its own frame in a settable color. The border starts half a caption
 * height down, so the caption sits across its top edge. A strip filled with the background color
 * hides the line behind the caption, and the caption text is then drawn over that strip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CustomGroupBox
{
    public class CustomGroupBox : GroupBox
    {
        public Color BorderColor { get; set; }
        private System.ComponentModel.IContainer components = null;

        public CustomGroupBox()
        {
            // Double buffering and painting everything in WM_PAINT reduce flicker, and
            // ResizeRedraw repaints the whole control on resize so the border follows the new
            // size.
            SetStyle(ControlStyles.ResizeRedraw
              | ControlStyles.Selectable
              | ControlStyles.UserMouse
              | ControlStyles.AllPaintingInWmPaint
              | ControlStyles.DoubleBuffer, true);

            BorderColor = Color.FromArgb(143, 221, 196);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size textSize = TextRenderer.MeasureText(this.Text, this.Font);
            Rectangle borderRect = this.ClientRectangle;
            // Example: a caption 16 pixels tall moves the top down 8 and shortens the height by 8,
            // so the bottom edge stays at the client bottom.
            borderRect.Y = borderRect.Y + (textSize.Height / 2);
            borderRect.Height = borderRect.Height - (textSize.Height / 2);
            ControlPaint.DrawBorder(e.Graphics, borderRect, BorderColor, ButtonBorderStyle.Solid);

            Rectangle textRect = this.ClientRectangle;
            // The erased strip starts 6 pixels from the left edge and is exactly as wide as the
            // measured caption.
            textRect.X = textRect.X + 6;
            textRect.Width = textSize.Width;
            textRect.Height = textSize.Height;
            Brush brush = new SolidBrush(this.BackColor);
            e.Graphics.FillRectangle(brush, textRect);
            brush.Dispose();

            // The caption's drawing box gets 6 extra pixels of width over the erased strip.
            textRect.Width = textRect.Width + 6;
            brush = new SolidBrush(this.ForeColor);
            e.Graphics.DrawString(this.Text, this.Font, brush, textRect);

            brush.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
