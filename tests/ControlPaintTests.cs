using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// The two control libraries as the program uses them: AMTServiceOptions shows GradientButtons,
    /// the main window's group boxes are CustomGroupBoxes. Pixels are read from a painted Bitmap.
    /// </summary>
    public class ControlPaintTests
    {
        class ButtonProbe : GradientButton.GradientButton
        {
            public Bitmap Paint(int clipLeft = 0)
            {
                Bitmap bmp = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bmp))
                    OnPaint(new PaintEventArgs(g, new Rectangle(clipLeft, 0, Width - clipLeft, Height)));
                return bmp;
            }
            public void Enter() { OnMouseEnter(EventArgs.Empty); }
            public void Leave() { OnMouseLeave(EventArgs.Empty); }
            public void Down() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
            public void Up() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
        }

        class GroupProbe : CustomGroupBox.CustomGroupBox
        {
            public Bitmap Paint()
            {
                Bitmap bmp = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(BackColor);
                    OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, Width, Height)));
                }
                return bmp;
            }
        }

        static Bitmap Solid(Color c)
        {
            Bitmap b = new Bitmap(60, 30);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
            return b;
        }

        static int Centre(Bitmap b) { return b.GetPixel(30, 15).ToArgb(); }

        [Fact]
        public void GradientButtonPaintsTheImageOfItsState()
        {
            ButtonProbe button = new ButtonProbe();
            button.Size = new Size(60, 30);
            button.BackgroundImage = Solid(Color.Blue);
            button.MouseOverImage = Solid(Color.Green);
            button.PressedImage = Solid(Color.Red);
            button.DisabledImage = Solid(Color.Gray);

            Assert.Equal(Color.Blue.ToArgb(), Centre(button.Paint()));
            button.Enter();
            Assert.Equal(Color.Green.ToArgb(), Centre(button.Paint()));
            button.Down();
            Assert.Equal(Color.Red.ToArgb(), Centre(button.Paint()));
            button.Up();
            button.Leave();
            Assert.Equal(Color.Blue.ToArgb(), Centre(button.Paint()));
            button.Enabled = false;
            Assert.Equal(Color.Gray.ToArgb(), Centre(button.Paint()));
            // A disabled button ignores the mouse.
            button.Enter();
            Assert.Equal(Color.Gray.ToArgb(), Centre(button.Paint()));

            // Repainting only the uncovered right half draws the picture where it lies, not squeezed into that half.
            Bitmap halves = Solid(Color.Gray);
            using (Graphics g = Graphics.FromImage(halves)) g.FillRectangle(Brushes.Red, 30, 0, 30, 30);
            button.DisabledImage = halves;
            Assert.Equal(Color.Red.ToArgb(), button.Paint(30).GetPixel(35, 15).ToArgb());
        }

        [Fact]
        public void CustomGroupBoxPaintsItsBorderAndCaption()
        {
            GroupProbe box = new GroupProbe();
            box.Size = new Size(200, 100);
            box.BackColor = Color.White;
            box.ForeColor = Color.Black;
            box.BorderColor = Color.Red;
            box.Text = "Caption";
            Bitmap bmp = box.Paint();

            int captionHeight = TextRenderer.MeasureText(box.Text, box.Font).Height;
            // The frame's bottom and left edges are drawn in BorderColor.
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(100, 99).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 60).ToArgb());
            // The top edge runs through the middle of the caption, outside the caption it is visible.
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(190, captionHeight / 2).ToArgb());
            // Inside the frame the background stays.
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(100, 60).ToArgb());

            // The caption is written: dark pixels in the caption box, and the border is hidden behind it.
            int dark = 0;
            int width = TextRenderer.MeasureText(box.Text, box.Font).Width;
            for (int x = 6; x < 6 + width; x++)
                for (int y = 0; y < captionHeight; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    if (c.R < 128 && c.G < 128 && c.B < 128) dark++;
                    Assert.NotEqual(Color.Red.ToArgb(), c.ToArgb());
                }
            Assert.True(dark > 10, "caption text not painted");
        }
    }
}
