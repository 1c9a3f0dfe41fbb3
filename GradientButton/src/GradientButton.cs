/*
 * A custom WinForms button that stretches one of several caller-supplied images over its client
 * area and draws its Text centered on top. The image is chosen by a private state that the mouse,
 * focus and enabled handlers update. Every handler leaves Disabled alone, so only OnEnabledChanged
 * moves the state out of Disabled. Each handler then calls Invalidate so that OnPaint runs with
 * the new state. If the current state has no image, OnPaint uses BackgroundImage instead. The
 * image and font properties only store their values, and setting them does not cause a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GradientButton
{
    public class GradientButton : Control
    {
        /// <summary>
        /// FocusHover marks a focused control that is also under the pointer, so leaving it returns
        /// to Focus rather than Normal.
        /// </summary>
        private enum ButtonStates
        {
            Normal,
            Hover,
            Pressed,
            Focus,
            Disabled,
            FocusHover
        }
        public GradientButton()
        {
            // ResizeRedraw repaints the whole control on resize, which the stretched images need.
            // DoubleBuffer with AllPaintingInWmPaint paints off-screen to avoid flicker.
            // Selectable lets the control take focus, so the focus states can occur.
            this.SetStyle(ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }
 
        #region Private member variables
        /// <summary>
        /// Starts as Normal, the enum's default value.
        /// </summary>
        private ButtonStates CurrState; 
        private Image backgroundImage;
        private Image pressedImage;
        private Image overImage;
        private Image disabledImage;
        private Image focusImage;
        private Image focusHoverImage;
        private Font backgroundFont;
        private Font OverFont; 
        #endregion

        #region public properties

        public override Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }
        public Image DisabledImage
        {
            get { return disabledImage; }
            set { disabledImage = value; }
        }
        public Image FocusImage
        {
            get { return focusImage; }
            set { focusImage = value; }
        }
        public Image FocusHoverImage
        {
            get { return focusHoverImage; }
            set { focusHoverImage = value; }
        }
        public Image PressedImage
        {
            get { return pressedImage; }
            set { pressedImage = value; }
        }
        public Image MouseOverImage
        {
            get { return overImage; }
            set { overImage = value; }
        }
        public Font BackgroundFont
        {
            get { return backgroundFont; }
            set { backgroundFont = value; }
        }
        public Font MouseOverFont
        {
            get { return OverFont; }
            set { OverFont = value; }
        }
        #endregion

        #region Mouse events

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CurrState != ButtonStates.Disabled)
            {
                // Pressed replaces any focus state, so a press followed by a release ends in
                // Normal even while the control still has focus.
                CurrState = ButtonStates.Pressed; 
            }
            Invalidate();
            base.OnMouseDown(e); 
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            if (CurrState != ButtonStates.Disabled)
            {
                // Entering from any state other than Focus, including Pressed, gives Hover.
                if (CurrState == ButtonStates.Focus)
                    CurrState = ButtonStates.FocusHover;
                else
                    CurrState = ButtonStates.Hover; 
            }
            Invalidate();
            base.OnMouseEnter(e); 
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            if (CurrState != ButtonStates.Disabled)
            {
                if (CurrState == ButtonStates.FocusHover)
                    CurrState = ButtonStates.Focus;
                else
                    CurrState = ButtonStates.Normal; 
            }
            Invalidate();
            base.OnMouseLeave(e); 
        }        
        protected override void OnGotFocus(EventArgs e)
        {
            if (CurrState != ButtonStates.Disabled)
            {
                CurrState = ButtonStates.Focus;
            }
            Invalidate();
            base.OnGotFocus(e); 
        }
        protected override void OnLostFocus(EventArgs e)
        {
            if (CurrState != ButtonStates.Disabled)
            {
                CurrState = ButtonStates.Normal;
            }
            Invalidate();
            base.OnLostFocus(e); 
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a Pressed state changes here, and it becomes Normal rather than Hover even if
            // the pointer is still over the control. Hover, Focus and FocusHover stay as they are.
            if ((CurrState != ButtonStates.Disabled) && (CurrState == ButtonStates.Pressed))
            {
                CurrState = ButtonStates.Normal;
            }
            Invalidate();
            base.OnMouseUp(e);
        }
        #endregion
        #region Overridden Events
        protected override void OnEnabledChanged(EventArgs e) 
        {

            base.OnEnabledChanged(e);
            if (!this.Enabled)
            {
                // Re-enabling always resets the state to Normal, whatever the pointer or focus
                // position is at that moment.
                CurrState = ButtonStates.Disabled;
            }
            else
            {
                CurrState = ButtonStates.Normal;
            }
            Invalidate();
        }
        /// <summary>
        /// Images are stretched over the client area, so a partial repaint redraws the part of the
        /// picture that lies in the invalidated area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only Hover with an overImage switches to MouseOverFont. Every other state uses
            // BackgroundFont, which can be null on the first paint.
            Font curFont = BackgroundFont; 
            if ((CurrState == ButtonStates.Hover) && (overImage != null))
            {
                e.Graphics.DrawImage(overImage, this.ClientRectangle);
                curFont = MouseOverFont;
                // ForeColor is the control's own property, so each color set here stays after the
                // paint. If no branch matches because no images are set, the last color set
                // remains.
                ForeColor = Color.FromArgb(255, 255, 255);
            }
            else if ((CurrState == ButtonStates.Pressed) && (pressedImage != null))
            {
                e.Graphics.DrawImage(pressedImage, this.ClientRectangle);
                ForeColor = Color.FromArgb(255,255,255);
            }
            else if ((CurrState == ButtonStates.Disabled) && (disabledImage != null))
            {
                e.Graphics.DrawImage(disabledImage, this.ClientRectangle);
                ForeColor = Color.FromArgb(170, 170, 170);
            }
            else if ((CurrState == ButtonStates.Focus) && (this.FocusImage != null))
            {
                e.Graphics.DrawImage(this.FocusImage, this.ClientRectangle);
                ForeColor = Color.FromArgb(0, 0, 0);
            }
            else if ((CurrState == ButtonStates.FocusHover) && (focusHoverImage != null))
            {
                e.Graphics.DrawImage(focusHoverImage, this.ClientRectangle);
                ForeColor = Color.FromArgb(255, 255, 255);
            }
            else if (backgroundImage != null)
            {
                e.Graphics.DrawImage(backgroundImage, this.ClientRectangle);
                ForeColor = Color.FromArgb(0, 0, 0);
            }

            if (BackgroundFont == null)
            {
                // The default is stored after curFont has already been read. So the first
                // non-hover paint without a BackgroundFont still uses the regular fallback below,
                // and later paints use bold Tahoma.
                BackgroundFont = new System.Drawing.Font("Tahoma", 12, FontStyle.Bold); 
            }
            // Falls back to a regular font when no font applies, for example hover with no
            // MouseOverFont; it is created anew on every such paint and disposed after it.
            Font fallbackFont = null;
            if (curFont == null)
            {
                curFont = fallbackFont = new System.Drawing.Font("Tahoma", 12, FontStyle.Regular); 
            }
            if (this.Text.Length > 0)
            {
                // Get the sizes of the text
                SizeF textSize = e.Graphics.MeasureString(Text, curFont); 
                // Draw the text in the center of the control
                SolidBrush textBrush = new SolidBrush(this.ForeColor);
                // For a 100x30 client area and text measuring 60x14, the text starts at x = 20 and
                // y = 8.
                e.Graphics.DrawString(Text, curFont, textBrush, (this.ClientSize.Width - textSize.Width) / 2, (this.ClientSize.Height - textSize.Height) / 2);
                textBrush.Dispose();
            }
            if (fallbackFont != null)
            {
                fallbackFont.Dispose();
            }
            // Called last, so any Paint event handlers draw over the image and text.
            base.OnPaint(e); 
        } 
        #endregion

    }
}
