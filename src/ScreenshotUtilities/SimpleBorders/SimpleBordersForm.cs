/*
 * Builds a bordered copy of a bitmap from three nested coloured bands and shows it as a zoomed
 * preview. Each slider or colour-picker change calls UpdateBitmap, which rebuilds the whole image
 * from the original and stores it in OutputBitmap. Before that, Slider_ValueChanged copies the
 * moved slider's value to the other locked sliders, and uses _moving so those copies don't
 * recurse. Accept returns OK with the last bitmap built; discard clears OutputBitmap and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ScreenSharp.AppControls;
using ScreenSharp.Properties;

namespace ScreenSharp.ScreenshotUtilities.SimpleBorders
{
    /// <summary>
    /// Draws a border of three bands around the image: the left slider sets the outer band's
    /// width, the middle slider the middle band's and the right slider the inner band's. The
    /// SmartLocking choice tells which sliders move together.
    /// </summary>
    public class SimpleBordersForm : Forms.StyledForm
    {
        /// <summary>
        /// Never drawn on; every rebuild starts from this bitmap, so band changes do not pile up.
        /// </summary>
        readonly Bitmap _origBitmap;
        readonly SimpleSlider[] _sliders = new SimpleSlider[3];
        readonly AppControls.ColorPicker[] _colors = new AppControls.ColorPicker[3];
        readonly PictureBox pictureBox = new PictureBox();
        /// <summary>
        /// True while Slider_ValueChanged is copying a value into the other sliders.
        /// </summary>
        bool _moving;

        public SimpleBordersForm(Bitmap bitmap)
        {
            _origBitmap = bitmap;
            // Set directly because the All radio below is checked before its handler is attached,
            // so that handler never runs for the starting state.
            Locking = SmartLocking.All;

            string[] bands = { "Outer", "Middle", "Inner" };
            Color[] defaults = { Color.Black, Color.White, Color.Black };
            for (int i = 0; i < 3; i++)
            {
                // Value is set in the initializer, before ValueChanged is attached, so building
                // the sliders triggers no rebuilds.
                _sliders[i] = new SimpleSlider { Maximum = 50, Value = 5, Location = new Point(15 + i * 210, 30), Size = new Size(190, 30), BackColor = Color.DimGray };
                _sliders[i].ValueChanged += Slider_ValueChanged;
                _colors[i] = new AppControls.ColorPicker { Text = bands[i], SelectedColor = defaults[i], Location = new Point(15 + i * 210, 66), Size = new Size(190, 28) };
                _colors[i].SelectedColorChanged += (s, e) => UpdateBitmap();
            }

            var grpWidths = new Grouper { Text = "Widths", CaptionIndent = 20, Font = new Font("Arial", 14F, FontStyle.Bold), ForeColor = Color.Silver, BackColor = Color.DimGray, Location = new Point(12, 492), Size = new Size(640, 104), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            grpWidths.Controls.AddRange(_sliders);
            grpWidths.Controls.AddRange(_colors);

            var grpLocking = new Grouper { Name = "grpLocking", Text = "Smart Locking", CaptionIndent = 20, Font = new Font("Arial", 14F, FontStyle.Bold), ForeColor = Color.Silver, BackColor = Color.DimGray, Location = new Point(658, 492), Size = new Size(170, 104), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            string[] names = { "None", "Left", "Middle", "Right", "All" };
            for (int i = 0; i < names.Length; i++)
            {
                // Parsed from the radio's text, so every entry in names must be a SmartLocking
                // member name.
                var locking = (SmartLocking)Enum.Parse(typeof(SmartLocking), names[i]);
                var radio = new RadioButton { Text = names[i], Font = new Font("Arial", 9F, FontStyle.Bold), ForeColor = Color.Black, Location = new Point(10 + (i % 2) * 78, 26 + (i / 2) * 24), Size = new Size(78, 20), Checked = names[i] == "All" };
                // CheckedChanged also fires for the radio being cleared; only the newly checked
                // radio sets Locking. Changing Locking moves no slider until one is dragged.
                radio.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) Locking = locking; };
                grpLocking.Controls.Add(radio);
            }

            pictureBox.BackColor = Color.Black;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox.Location = new Point(12, 43);
            pictureBox.Size = new Size(926, 443);
            pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            var lblTitle = new Label { Text = "Simple Borders", Font = new Font("Arial", 15.75F, FontStyle.Bold), ForeColor = Color.FromArgb(28, 28, 28), Location = new Point(9, 9), Size = new Size(932, 31), TextAlign = ContentAlignment.MiddleCenter, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            var btnAccept = new RolloverButton { BackColor = Color.DodgerBlue, MouseEnterImage = Resources.DoneIllum, MouseLeaveImage = Resources.Done, Location = new Point(836, 540), Size = new Size(48, 48), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnAccept.LeftMouseClick += (s, e) => DialogResult = DialogResult.OK;
            var btnDiscard = new RolloverButton { BackColor = Color.DodgerBlue, MouseEnterImage = Resources.CloseIllum, MouseLeaveImage = Resources.Close, Location = new Point(890, 540), Size = new Size(48, 48), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // UpdateBitmap has kept OutputBitmap filled since construction, so it is cleared here
            // to tell the caller nothing was accepted.
            btnDiscard.LeftMouseClick += (s, e) => { OutputBitmap = null; Close(); };

            AllowDrag = true;
            ClientSize = new Size(950, 600);
            Controls.AddRange(new Control[] { grpWidths, grpLocking, pictureBox, btnAccept, btnDiscard, lblTitle });
            AcceptButton = btnAccept;
            CancelButton = btnDiscard;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Simple Borders";

            // Builds the first preview and OutputBitmap, so accepting with no changes returns the
            // default border of 5 pixels per band.
            UpdateBitmap();
        }

        public Bitmap OutputBitmap { get; private set; }

        public SmartLocking Locking { get; set; }

        /// <summary>
        /// The sliders' flags in Left, Middle, Right order; a slider moves with the others when its
        /// flag is within Locking.
        /// </summary>
        static readonly SmartLocking[] _sliderFlags = { SmartLocking.Left, SmartLocking.Middle, SmartLocking.Right };

        void Slider_ValueChanged(object sender, EventArgs e)
        {
            // The nested calls raised by the copies below return here, so the bitmap is rebuilt
            // once per user move.
            if (_moving) return;
            int index = Array.IndexOf(_sliders, sender);
            // A slider that is not locked moves alone, even while other sliders are locked
            // together.
            if (IsLocked(index))
            {
                _moving = true;
                for (int i = 0; i < _sliders.Length; i++)
                {
                    // Each locked slider takes the moved slider's value; unlocked sliders keep
                    // their own.
                    if (IsLocked(i)) _sliders[i].Value = _sliders[index].Value;
                }
                _moving = false;
            }
            UpdateBitmap();
        }

        bool IsLocked(int index)
        {
            // A slider counts as locked when every bit of its flag is in Locking; None always
            // gives false.
            return Locking != SmartLocking.None && (Locking & _sliderFlags[index]) == _sliderFlags[index];
        }

        void UpdateBitmap()
        {
            int width = 0;
            // Total border width on each side, which is the sum of the three bands.
            foreach (SimpleSlider slider in _sliders) width += slider.Value;

            // With every band at 5 the total is 15, so a 100 by 80 image becomes 130 by 110.
            var bitmap = new Bitmap(_origBitmap.Width + width * 2, _origBitmap.Height + width * 2);
            using (var g = Graphics.FromImage(bitmap))
            {
                var rect = new Rectangle(Point.Empty, bitmap.Size);
                for (int i = 0; i < _sliders.Length; i++)
                {
                    using (var brush = new SolidBrush(_colors[i].SelectedColor))
                        g.FillRectangle(brush, rect);
                    // Each band is filled over everything inside it, and then the rectangle
                    // shrinks by that band's width. With widths 5, 5 and 5, the middle colour
                    // therefore starts 5 pixels in and the inner colour 10 pixels in.
                    rect.Inflate(-_sliders[i].Value, -_sliders[i].Value);
                }
                // Covers the area left after the last shrink, inset by the full border width on
                // each side.
                g.DrawImage(_origBitmap, new Rectangle(width, width, _origBitmap.Width, _origBitmap.Height));
            }

            OutputBitmap = bitmap;
            // The preview shows the same bitmap that OutputBitmap holds.
            pictureBox.Image = bitmap;
        }
    }
}
