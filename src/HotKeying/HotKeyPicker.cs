/*
 * A focusable control that records a hotkey combination from key presses and draws it as centered
 * text, with a border that shows focus and hover. Each key press rewrites the current sequence in
 * place, taking the modifiers from the event and the key code as the main key. Double-click clears
 * the sequence back to KeySequence.Empty. Sequence hands out and accepts that same object, so a
 * sequence assigned from outside is changed by later key presses.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace ScreenSharp.HotKeying
{
    class HotKeyPicker : Control
    {
        #region Fields

        bool _mouseOver = false;

        KeySequence _sequence = KeySequence.Empty;

        /// <summary>
        /// Lone modifier keys are ignored, so the recorded main key is never Ctrl, Alt, Shift or a
        /// Windows key.
        /// </summary>
        readonly Keys[] _invalidKeys = { 
                                         Keys.ControlKey, 
                                         Keys.Menu, 
                                         Keys.ShiftKey, 
                                         Keys.LWin, 
                                         Keys.RWin 
                                       };

        readonly Pen _borderPen = new Pen(Color.FromArgb(187, 216, 129), 2f);
        readonly Pen _rollPen = new Pen(Color.Silver, 2f);
        readonly SolidBrush _textBrush = new SolidBrush(Color.Black);
        #endregion

        #region Constructor

        public HotKeyPicker()
        {
            _borderPen.Alignment = PenAlignment.Inset;
            _rollPen.Alignment = PenAlignment.Inset;
            // Selectable lets the control take focus, which key recording and the focus border
            // both depend on.
            SetStyle(ControlStyles.Selectable, true);

            // default back/fore colors
            BackColor = Color.FromArgb(70, 70, 70);
            // Field initializers run before this constructor body, so the ForeColor override can
            // already update _textBrush.
            ForeColor = Color.FromArgb(237, 255, 179);
        }

        #endregion

        #region Methods: Overrides

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            Sequence = KeySequence.Empty;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            _mouseOver = true;

            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            _mouseOver = false;

            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // A KeyDown handler raised by the base call can set Handled to stop this control from
            // recording the key.
            if (e.Handled)
                return;

            // This is set before the ignored-key check, so bare modifier presses are suppressed
            // too.
            e.SuppressKeyPress = true;

            // return if an array of not-allowed keys contains the key down
            if (_invalidKeys.Any(key => key == e.KeyCode))
                return;

            // KeySequence.Empty is a shared static instance, so it is replaced by a fresh object
            // before being modified in place.
            if (ReferenceEquals(_sequence, KeySequence.Empty))
                _sequence = new KeySequence(Keys.None, Modifiers.None);

            // Modifiers are rebuilt from scratch on each press. For example, Ctrl+Shift+R yields
            // Ctrl|Shift with key R, whatever was pressed before. Windows keys are never added as
            // modifiers.
            _sequence.Modifiers = Modifiers.None;
            // assemble the modifiers
            if (e.Modifiers.HasFlag(Keys.Shift))
                _sequence.Modifiers |= Modifiers.Shift;

            if (e.Modifiers.HasFlag(Keys.Control))
                _sequence.Modifiers |= Modifiers.Ctrl;

            if (e.Modifiers.HasFlag(Keys.Alt))
                _sequence.Modifiers |= Modifiers.Alt;

            _sequence.Keys = e.KeyCode;

            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            Focus();
        }

        /// <summary>
        /// Focus draws the green inset border, hover without focus draws the silver one, and
        /// otherwise a thin black border is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            this.DrawString(e.Graphics);

            if (Focused)
            {
                e.Graphics.DrawRectangle(_borderPen, ClientRectangle);
            }

            else
            {
                if (_mouseOver)
                    e.Graphics.DrawRectangle(_rollPen, ClientRectangle);

                else
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Centers the text by offsetting half its measured size from the middle of the control.
        /// </summary>
        private void DrawString(Graphics GFX)
        {
            string s = _sequence.ToString();
            SizeF sz = GFX.MeasureString(s, Font);

            float x = Width / 2f - sz.Width / 2f;
            float y = Height / 2f - sz.Height / 2f;

            GFX.DrawString(s, Font, _textBrush, x, y);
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

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            Invalidate();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hidden keeps the designer from writing this property into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KeySequence Sequence
        {
            set
            {
                _sequence = value;
                Invalidate();
            }

            get
            {
                return _sequence;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                base.ForeColor = value;
                _textBrush.Color = value;
                Invalidate();
            }
        }

        #endregion
    }
}
