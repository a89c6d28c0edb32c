/*
 * A borderless, topmost form lets the user drag out a rectangle or an ellipse over a frozen copy
 * of the screen, and returns that area as a bitmap. A global mouse hook drives it: a left press
 * starts the drag, each move resizes _regionRect through SetRegionBounds and reshapes the form's
 * Region into a one-pixel outline, and releasing the left button closes the form. A right release,
 * Escape or Tab cancels instead. Callers read Cancelled and then GetCapture, which crops the
 * frozen image.
 */
namespace ScreenSharp
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using MouseKeyboardActivityMonitor;
    using MouseKeyboardActivityMonitor.WinApi;

    public class RegionForm : Form
    {
        System.ComponentModel.IContainer components = null;

        public bool Cancelled { get; set; }
        /// <summary>
        /// A freeze form shown behind this one; this form is listed in its TopForms, and GetCapture
        /// crops its image.
        /// </summary>
        private ScreenSharp.Forms.FreezeForm _frmFreeze = new ScreenSharp.Forms.FreezeForm();
        /// <summary>
        /// Becomes true on the first left press and then stays true; until then, mouse moves only
        /// move the empty rectangle to the cursor.
        /// </summary>
        private bool _panning;
        private bool _useEllipse;
        private Rectangle _regionRect;
        /// <summary>
        /// The press point of the drag; on release it is compared with the cursor to detect a click
        /// with no movement.
        /// </summary>
        private Point _lastPos;
        private GraphicsPath _path = new GraphicsPath();
        private MouseHookListener _mouseHook;
        private Timer tmrBounder;

        public RegionForm(bool useEllipse) : base()
        {
            _useEllipse = useEllipse;
            InitializeComponent();
            this.BackColor = Properties.Settings.Default.OutlineColor;
            SetupMouseHooking();
            // Because the form covers every screen, form coordinates equal desktop coordinates
            // minus the top-left of DisplayBounds.
            this.Bounds = DrawHelpers.DisplayBounds;
            _regionRect = new Rectangle(Cursor.Position, Size.Empty);
            _frmFreeze.TopForms.Add(this);
            _frmFreeze.Cursor = Cursors.Cross;
            _frmFreeze.UseMagnifier = true;
            _frmFreeze.Show();
            UpdateFormRegion(Cursor.Position);
            // Before a drag the path is empty, so the form stays invisible until the first move
            // after a press.
            this.Region = new Region(_path);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Tab) {
                Cancelled = true;
                Close();
            }
        }

        public Bitmap GetCapture()
        {
            // Shrinks the area by one pixel on each side to leave out the outline: the region
            // (100,100,50,40) becomes (101,101,48,38) before RectToClient shifts it.
            Rectangle localRect = new Rectangle(_regionRect.X + 1, _regionRect.Y + 1, _regionRect.Width - 2, _regionRect.Height - 2);
            Rectangle clientRect = DrawHelpers.RectToClient(localRect);

            var img = _frmFreeze.GetBitmapPortion(clientRect);
            if (_useEllipse)
                DrawHelpers.ApplyCircularMask(img);
            return img;
        }

        private void SetupMouseHooking()
        {
            AppHooker hooker = new AppHooker();
            _mouseHook = new MouseHookListener(hooker);
            _mouseHook.MouseMove += MouseHook_Move;
            _mouseHook.MouseDown += MouseHook_ButtonDown;
            _mouseHook.MouseUp += MouseHook_ButtonUp;
            _mouseHook.Start();
        }

        private void MouseHook_ButtonUp(object sender, MouseEventArgs e)
        {
            // Once the hook has stopped, late events are ignored.
            if (!_mouseHook.Enabled)
                return;

            if (e.Button == MouseButtons.Left) {
                _mouseHook.Stop();
                // Counts as cancelled if the cursor is still at the press point, or if either side
                // is 3 pixels or less.
                Cancelled = _lastPos == e.Location | _regionRect.Width <= 3 | !(_regionRect.Height > 3);
                Close();
            } else if (e.Button == MouseButtons.Right) {
                _mouseHook.Stop();
                Cancelled = true;
                Close();
            }
        }

        private void MouseHook_Move(object sender, MouseEventArgs e)
        {
            if (!_mouseHook.Enabled)
                return;

            if (_panning) {
                SetRegionBounds(e.Location);
            } else {
                // Before a press, the rectangle follows the cursor with zero size.
                _regionRect = new Rectangle(e.Location, Size.Empty);
            }
            // Each move hands the new rectangle to the freeze form and refreshes its magnifier.
            _frmFreeze.AvoidRect = _regionRect;
            UpdateFormRegion(e.Location);
            _frmFreeze.UpdateMagnifier(_regionRect);
        }

        private void MouseHook_ButtonDown(object sender, MouseEventArgs e)
        {
            if (!_mouseHook.Enabled)
                return;

            if (e.Button == MouseButtons.Left) {
                _lastPos = e.Location;
                // Only the first left press starts the drag; later left presses only move
                // _lastPos.
                if (!_panning) {
                    _panning = true;
                    SetRegionBounds(e.Location);
                }
            }
        }

        private void UpdateFormRegion(Point cursorPos)
        {
            const int offset = 1;
            // Draws two nested shapes one pixel apart; under alternate filling only the band
            // between them belongs to the Region, so the form shows as a thin frame in BackColor.
            if (_panning) {
                _path.Reset();
                PointToClient(cursorPos);
                var rect = DrawHelpers.RectToClient(_regionRect);

                Rectangle inner = new Rectangle(rect.X + offset, rect.Y + offset, rect.Width - offset * 2, rect.Height - offset * 2);

                if (_useEllipse) {
                    _path.AddEllipse(rect);
                    _path.AddEllipse(inner);
                } else {
                    _path.AddRectangle(inner);
                    _path.AddRectangle(rect);
                }

                this.Region = new Region(_path);
            }
        }

        /// <summary>
        /// Builds the rectangle from the press point _lastPos. After a press at (100,100), a move
        /// to (150,130) gives (100,100,50,30), and a move to (80,90) gives (80,90,20,10).
        /// </summary>
        private void SetRegionBounds(Point pos)
        {
            int height = _regionRect.Height;
            int width = _regionRect.Width;
            int x = _regionRect.X;
            int y = _regionRect.Y;

            bool isShifting = Misc.Shifting;

            // When Misc.Shifting is set, a drag to the right and down takes both sides from the
            // vertical distance, so they come out equal.
            if (isShifting)
                height = width;

            // When Misc.Controlling is set and the cursor is right of and below _lastPos, the size
            // is kept and the rectangle moves so its bottom-right corner sits at the cursor;
            // _lastPos becomes its new top-left.
            if (Misc.Controlling && pos.X > _lastPos.X & pos.Y > _lastPos.Y) {
                x = pos.X - _regionRect.Width;
                y = pos.Y - _regionRect.Height;
                _regionRect.Location = new Point(x, y);
                _lastPos = new Point(_regionRect.Left, _regionRect.Top);
                return;
            }

            if (pos.X > _lastPos.X) {
                if (isShifting) {
                    width = pos.Y - _regionRect.Y;
                } else {
                    width = pos.X - _regionRect.X;
                }
            } else {
                x = pos.X;
                width = _lastPos.X - pos.X;
            }

            if (pos.Y > _lastPos.Y) {
                height = pos.Y - _regionRect.Y;
            } else {
                y = pos.Y;
                height = _lastPos.Y - pos.Y;
            }

            _regionRect = new Rectangle(x, y, width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                // Disposes the hook, the path and the freeze form together with this form.
                if (_mouseHook.Enabled)
                    _mouseHook.Dispose();
                _path.Dispose();
                _frmFreeze.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
              }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionForm));
            this.tmrBounder = new Timer(this.components);
            this.SuspendLayout();

            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.GreenYellow;
            this.ClientSize = new Size(10, 11);
            this.Cursor = Cursors.Cross;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "RegionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Region Capture";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
