using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace GradientButton
{
    /// <summary>
    /// Static helpers that build state pictures and apply a ready-made blue gradient look to a
    /// GradientButton.
    /// </summary>
    public class GradientButtonUtilities
    {
        /// <summary>
        /// Draws a rounded rectangle with 20 by 20 corner arcs, white outside the rounded shape,
        /// filled with a gradient laid over the button's client rectangle; NewFont is not used.
        /// </summary>
        public static Bitmap MakeGradientRoundedBitmap(Color StartColor, Color EndColor, int Angle, Rectangle Bounds, GradientButton thisButton, Font NewFont)

        {
            // Create an empty Bitmap image
            Bitmap bmp = new Bitmap(Bounds.Width, Bounds.Height, PixelFormat.Format32bppArgb);
            
            //Size of the rounded corner
            Size cornerSize = new Size(20, 20);

            //Get the bitmap in a Graphics object
            Graphics g = Graphics.FromImage(bmp);

            
            

            //To make the code more readable, we will also store the
           // bitmap width and height in local variables
            int startX = 1; int startY = 1;
            // The path runs from 1 to the full width and height, so for a 100 by 30 bitmap the
            // right and bottom arcs end on pixel 100 and 30, one past the last pixel.
            int endX = Bounds.Width; int endY = Bounds.Height;


            // Left edge of the right-hand corners: for width 100 this is 100 - (1 + 20) = 79, so
            // the arc spans 79 to 99.
            int rightCornerX = endX - (startX + cornerSize.Width);
            int bottomCornerY = endY - (startY + cornerSize.Height);
          

            // Each corner adds a quarter circle; with starts of 180, 270, 360 and 90 the arcs run
            // clockwise round the shape.
            float degrees = 90.0F;

            //Turn on SmoothingMode AntiAlias for nice rounded corners
            g.SmoothingMode = SmoothingMode.AntiAlias;
            //Fill the whole bitmap with a white background

            LinearGradientBrush brsh;
            Rectangle startRec = new Rectangle(0, 0, endX, endY);
            SolidBrush BlankBrush = new SolidBrush(Color.White);
            g.FillRectangle(BlankBrush, startRec);
            BlankBrush.Dispose();
            // The gradient spans the button's client rectangle, not Bounds, so the two should
            // match in size for the colours to fill the bitmap.
            brsh = new LinearGradientBrush(thisButton.ClientRectangle, StartColor, EndColor, Angle);


            // Create a rectangle for the top left corner
            Rectangle upperLeftCorner = new Rectangle(startX, startY, cornerSize.Width, cornerSize.Height);
            // Create a rectangle for the top right corner
            Rectangle upperRightCorner = new Rectangle(rightCornerX, startY, cornerSize.Width, cornerSize.Height);
            // Create a rectangle for the bottom left corner
            Rectangle lowerLeftCorner = new Rectangle(startX, bottomCornerY, cornerSize.Width, cornerSize.Height);
            // Create a rectangle for the bottom right corner
            Rectangle lowerRightCorner = new Rectangle(rightCornerX, bottomCornerY, cornerSize.Width, cornerSize.Height);
           
          
            GraphicsPath path = new GraphicsPath();

            //Add the corners to the GraphicsPath 
            path.AddArc(upperLeftCorner, 180, degrees);
            path.AddArc(upperRightCorner, 270, degrees);
            path.AddArc(lowerRightCorner, 360, degrees);
            path.AddArc(lowerLeftCorner, 90, degrees);
            
            // Closing the figure joins the last arc back to the first so the fill covers the left
            // edge.
            path.CloseFigure();

            //Fill the main button background
            g.FillPath(brsh, path);

            //Create a pen to draw the outline of the button
            Pen wholectrlPen = new Pen(Color.Black, 1f);
                   

            //Draw the button outline
            
            g.DrawPath(wholectrlPen, path);
            wholectrlPen.Dispose();
            
           

            path.Dispose();
            brsh.Dispose();
            g.Dispose(); 

            //Finally, return the bitmap
            return bmp;
        }

        /// <summary>
        /// Fills the bitmap with a gradient over the button's client rectangle; NewFont is not
        /// used.
        /// </summary>
        public static Bitmap MakeGradientBitmap(Color StartColor, Color EndColor, int Angle, Rectangle Bounds, GradientButton thisButton, Font NewFont)
        {
            // Create an empty Bitmap image
            Bitmap bmp = new Bitmap(Bounds.Width, Bounds.Height);
            //First get the bitmap in a Graphics object
            Graphics g = Graphics.FromImage(bmp);
            LinearGradientBrush brsh;
            //Next draw a gradient in the bitmap the size of the button
            brsh = new LinearGradientBrush(thisButton.ClientRectangle, StartColor, EndColor, Angle);
            g.FillRectangle(brsh, thisButton.ClientRectangle);
            
            g.Dispose();
            brsh.Dispose();
            
            //Last, return the bitmap
            return bmp;

        }

        /// <summary>
        /// Plain colour bitmap with a dark grey ellipse inset by 3 pixels on every side.
        /// </summary>
        public static Bitmap MakeBitmap(Color color, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            SolidBrush colorBrush = new SolidBrush(color);
            g.FillRectangle(colorBrush, 0, 0, bmp.Width, bmp.Height);
            colorBrush.Dispose();
            Pen ellipsePen = new Pen(Color.DarkGray);
            g.DrawEllipse(ellipsePen, 3, 3, width - 6, height - 6);
            ellipsePen.Dispose();
            g.Dispose();
            return bmp;
        }
        /// <summary>
        /// Pictures are sized from button.Bounds at call time, so call this after the button has
        /// its final size; resizing later stretches them.
        /// </summary>
        public static void SetGradientProperties(GradientButton button)
        {
            Font standardFont = new Font("Arial", 9.0F, FontStyle.Regular);
            Font mouseoverFont = new Font("Arial", 9.0F, FontStyle.Bold);

            //Get the bitmap you will use for your background
            button.BackgroundImage = GradientButtonUtilities.MakeGradientRoundedBitmap(Color.FromArgb(104, 180, 242), Color.FromArgb(14, 98, 168),90, button.Bounds,button,standardFont);
            // Pressed and mouse-over use the same reversed gradient, so the colours turn upside
            // down on hover and press.
            button.PressedImage = GradientButtonUtilities.MakeGradientRoundedBitmap(Color.FromArgb(5, 96, 169), Color.FromArgb(109, 179, 238), 90, button.Bounds, button, standardFont);
            button.MouseOverImage = GradientButtonUtilities.MakeGradientRoundedBitmap(Color.FromArgb(5, 96, 169), Color.FromArgb(109, 179, 238), 90, button.Bounds, button, mouseoverFont);
            // The fonts passed above are unused by the picture helpers, so disposing them here
            // leaves the pictures unaffected.
            standardFont.Dispose();
            mouseoverFont.Dispose();
            //Set the color for the text of your button
            button.ForeColor = SystemColors.Window;
            //Set the font for your button
            button.BackgroundFont = new Font("Arial", 9.0F, FontStyle.Regular);
            // Fresh fonts are created for the button, since the ones above were just disposed.
            button.MouseOverFont = new Font("Arial", 9.0F, FontStyle.Bold);
        }

    }
}
