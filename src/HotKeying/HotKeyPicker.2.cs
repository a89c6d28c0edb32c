using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HotKeying
{
    /// <summary>
    /// A visual control that allows a user to specify a key sequence.
    /// </summary>
    internal class HotKeyPicker : Control
    {
        #region Fields

        /// <summary>
        /// Hover flag. While it is set, paint draws the silver border unless the control has focus.
        /// </summary>
        private bool _mouseOver;
        /// <summary>
        /// Modifier keys pressed alone are ignored, so holding Ctrl before the main key never
        /// records Ctrl itself as the key.
        /// </summary>
        private readonly Keys[] _invalidKeys = {  Keys.ControlKey, Keys.Menu, Keys.ShiftKey, Keys.LWin, Keys.RWin };

        private readonly Pen _borderPen = new Pen(Color.FromArgb(187, 216, 129), 2f);
        private readonly Pen _rollPen = new Pen(Color.Silver, 2);
        private readonly SolidBrush _textBrush = new SolidBrush(Color.Black);

        private KeySequence _sequence = KeySequence.Empty;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="HotKeyPicker"/> class.
        /// </summary>
        public HotKeyPicker()
        {
            Sequence = KeySequence.Empty;

            // Inset keeps the 2-pixel focus border inside ClientRectangle, so half of it is not
            // clipped at the edges.
            _borderPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
            _rollPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
            // Lets the control take focus, which it needs in order to receive KeyDown.
            SetStyle(ControlStyles.Selectable, true);

            BackColor = Color.FromArgb(70, 70, 70);
            ForeColor = Color.FromArgb(237, 255, 179);
        }

        /// <summary>
        /// Gets or sets the key sequence of the hot key picker.
        /// </summary>
        /// <value>The sequence.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KeySequence Sequence
        {
            get { return _sequence; }
            set
            {
                _sequence = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of the text for the control.
        /// </summary>
        /// <returns>The <see cref="T:System.Drawing.Color"/> that represents the foreground color of the control.
        ///             The default is the value of the <see cref="P:System.Windows.Forms.Control.DefaultForeColor"/> property.</returns>
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                // Text is drawn with _textBrush rather than ForeColor, so the brush must follow
                // every color change.
                _textBrush.Color = value;
                Invalidate();
            }
        }

        #region Events

        /// <summary>
        /// Raises the <see cref="E:MouseEnter"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseOver = true;
            Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="E:MouseLeave"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="E:KeyDown"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // This is set before the invalid-key check, so ignored keys are suppressed as well.
            e.SuppressKeyPress = true;

            //ignore invalid keys
            foreach (var key in _invalidKeys)
            {
                if (key == e.KeyCode)
                    return;
            }

            //set modifiers
            Sequence.Modifiers = Modifiers.None;
            // Modifiers are rebuilt from None on each accepted key. Ctrl+A followed by Shift+B
            // yields Shift + B, not Ctrl + Shift + B.
            if ((e.Modifiers & Keys.Shift) == Keys.Shift) Sequence.Modifiers |= Modifiers.Shift;
            if ((e.Modifiers & Keys.Control) == Keys.Control) Sequence.Modifiers |= Modifiers.Ctrl;
            if ((e.Modifiers & Keys.Alt) == Keys.Alt) Sequence.Modifiers |= Modifiers.Alt;

            //set key
            Sequence.Keys = e.KeyCode;

            //update
            Invalidate();

            // The base KeyDown event is raised only for accepted keys, and only after the sequence
            // is updated, so handlers see the new value.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Raises the <see cref="E:Click"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicking gives focus, so the next key press is captured here.
            Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _borderPen.Dispose();
                _rollPen.Dispose();
                _textBrush.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="E:Paint"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            DrawString(e.Graphics);

            //check focus
            if (Focused)
            {
                // The focus border takes priority over the hover border.
                e.Graphics.DrawRectangle(_borderPen, ClientRectangle);
            }
            else if (_mouseOver)
            {
                e.Graphics.DrawRectangle(_rollPen, ClientRectangle);
            }
            else
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            }
        }

        private void DrawString(Graphics GFX)
        {
            string sequenceString = _sequence.ToString();
            var stringSize = GFX.MeasureString(sequenceString, Font);
            // The text is centered. A 200-pixel wide control with 80-pixel text gives x = 60.
            float x = Width / 2f - stringSize.Width / 2f;
            float y = Height / 2f - stringSize.Height / 2f;
            GFX.DrawString(sequenceString, Font, _textBrush, x, y);
        }

        /// <summary>
        /// Raises the <see cref="E:GotFocus"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus changes which border is drawn, so repaint.
            Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="E:LostFocus"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
        #endregion
    }
}
