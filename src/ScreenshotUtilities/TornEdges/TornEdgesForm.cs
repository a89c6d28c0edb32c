/*
 * Previews and returns a torn-edge version of a bitmap; the tearing itself is done by an
 * ImageTearer that the form owns. Every control pushes all current options into the tearer through
 * UpdateBitmap and then shows the tearer's NewBitmap. Tear-shape options and the Tear button ask
 * for new tear points, while fill options reuse the current points so only the fill changes.
 * OutputBitmap is set only on accept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ScreenSharp.AppControls;
using ScreenSharp.Properties;

namespace ScreenSharp.ScreenshotUtilities.TornEdges
{
    /// <summary>
    /// Tears the image's edges with an ImageTearer set from the form's options and shows the
    /// result; the Tear button makes a new random tear.
    /// </summary>
    public class TornEdgesForm : Forms.StyledForm
    {
        /// <summary>
        /// Holds the source bitmap and the current tear points between calls, so fill-only updates
        /// can redraw the same tear.
        /// </summary>
        readonly ImageTearer _tearer;
        readonly PictureBox pictureBox = new PictureBox();
        readonly NumericUpDown nudWidth = new NumericUpDown();
        readonly NumericUpDown nudDepth = new NumericUpDown();
        readonly NumericUpDown nudWidthRadius = new NumericUpDown();
        readonly NumericUpDown nudDepthRadius = new NumericUpDown();
        readonly RadioButton radioAll = new RadioButton { Text = "All", Checked = true };
        readonly RadioButton radioTopBottom = new RadioButton { Text = "Top/Bottom" };
        readonly RadioButton radioLeftRight = new RadioButton { Text = "Left/Right" };
        readonly CheckBox chkUseTrans = new CheckBox { Text = "Use Transparency" };
        readonly AppControls.ColorPicker clrPickerFill = new AppControls.ColorPicker { Text = "Solid Color", SelectedColor = Color.White };

        public TornEdgesForm(Bitmap bitmap)
        {
            _tearer = new ImageTearer(bitmap);

            var font = new Font("Arial", 11.25F, FontStyle.Bold);
            var grpTear = NewGrouper("Tear", new Point(12, 492), new Size(420, 96));
            string[] captions = { "Width", "Depth", "Width +/-", "Depth +/-" };
            NumericUpDown[] nuds = { nudWidth, nudDepth, nudWidthRadius, nudDepthRadius };
            // The spin boxes start from the tearer's own values rather than from values of their
            // own.
            int[] values = { _tearer.TearWidth, _tearer.TearDepth, _tearer.TearWidthVarRadius, _tearer.TearDepthVarRadius };
            for (int i = 0; i < nuds.Length; i++)
            {
                var label = new Label { Text = captions[i], Font = font, ForeColor = Color.Black, AutoSize = true, Location = new Point(12 + (i % 2) * 205, 30 + (i / 2) * 30) };
                // Maximum must be raised before Value is set, because NumericUpDown throws when
                // Value is outside Minimum..Maximum; the tearer's values must therefore lie within
                // 0..500.
                nuds[i].Maximum = 500;
                nuds[i].Value = values[i];
                nuds[i].Font = font;
                nuds[i].Location = new Point(105 + (i % 2) * 205, 27 + (i / 2) * 30);
                nuds[i].Size = new Size(80, 25);
                // Attached after Value is set, so filling the boxes does not tear during
                // construction.
                nuds[i].ValueChanged += (s, e) => UpdateBitmap(true);
                grpTear.Controls.Add(label);
                grpTear.Controls.Add(nuds[i]);
            }

            var grpSides = NewGrouper("Sides", new Point(438, 492), new Size(140, 96));
            RadioButton[] radios = { radioAll, radioTopBottom, radioLeftRight };
            for (int i = 0; i < radios.Length; i++)
            {
                radios[i].Font = font;
                radios[i].ForeColor = Color.Black;
                radios[i].AutoSize = true;
                radios[i].Location = new Point(12, 24 + i * 22);
                // Switching sides raises CheckedChanged on two radios; only the newly checked
                // radio retears.
                radios[i].CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) UpdateBitmap(true); };
                grpSides.Controls.Add(radios[i]);
            }

            var grpFill = NewGrouper("Fill", new Point(584, 492), new Size(193, 96));
            clrPickerFill.Location = new Point(16, 26);
            clrPickerFill.Size = new Size(161, 28);
            // false keeps the existing tear points, so changing the fill colour does not move the
            // torn edge.
            clrPickerFill.SelectedColorChanged += (s, e) => UpdateBitmap(false);
            chkUseTrans.Font = font;
            chkUseTrans.ForeColor = Color.Black;
            chkUseTrans.AutoSize = true;
            chkUseTrans.Location = new Point(16, 58);
            chkUseTrans.CheckedChanged += (s, e) => UpdateBitmap(false);
            grpFill.Controls.Add(clrPickerFill);
            grpFill.Controls.Add(chkUseTrans);

            pictureBox.BackColor = Color.Black;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox.Location = new Point(12, 43);
            pictureBox.Size = new Size(926, 443);
            pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            var lblTitle = new Label { Text = "Torn Edges", Font = new Font("Arial", 15.75F, FontStyle.Bold), ForeColor = Color.FromArgb(28, 28, 28), Location = new Point(9, 9), Size = new Size(932, 31), TextAlign = ContentAlignment.MiddleCenter, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            var btnTear = new RolloverButton { Text = "Tear", Font = font, DrawBorder = true, BackColor = Color.FromArgb(70, 70, 70), Location = new Point(783, 492), Size = new Size(102, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnTear.LeftMouseClick += (s, e) => UpdateBitmap(true);
            var btnAccept = new RolloverButton { BackColor = Color.DodgerBlue, MouseEnterImage = Resources.DoneIllum, MouseLeaveImage = Resources.Done, Location = new Point(836, 540), Size = new Size(48, 48), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Only this handler sets OutputBitmap; if the form closes any other way, it stays
            // null.
            btnAccept.LeftMouseClick += (s, e) => { OutputBitmap = _tearer.NewBitmap; DialogResult = DialogResult.OK; };
            var btnDiscard = new RolloverButton { BackColor = Color.DodgerBlue, MouseEnterImage = Resources.CloseIllum, MouseLeaveImage = Resources.Close, Location = new Point(890, 540), Size = new Size(48, 48), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnDiscard.LeftMouseClick += (s, e) => Close();

            AllowDrag = true;
            ClientSize = new Size(950, 600);
            Controls.AddRange(new Control[] { grpTear, grpSides, grpFill, btnTear, pictureBox, btnAccept, btnDiscard, lblTitle });
            AcceptButton = btnAccept;
            CancelButton = btnDiscard;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Torn Edges";

            // Called last because UpdateBitmap reads every option control, so all of them must be
            // set up first.
            UpdateBitmap(true);
        }

        public Bitmap OutputBitmap { get; private set; }

        /// <summary>
        /// Shared styling for the three option groups, each pinned to the bottom-left.
        /// </summary>
        static Grouper NewGrouper(string text, Point location, Size size)
        {
            return new Grouper { Text = text, CaptionIndent = 20, Font = new Font("Arial", 14F, FontStyle.Bold), ForeColor = Color.Silver, BackColor = Color.DimGray, Location = location, Size = size, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
        }

        /// <summary>
        /// Copies the options into the tearer and applies the tear; new points only when asked.
        /// </summary>
        void UpdateBitmap(bool regenPoints)
        {
            // Every option is copied on each call, whichever control changed, so the tearer always
            // matches the form.
            _tearer.TearWidth = (int)nudWidth.Value;
            _tearer.TearDepth = (int)nudDepth.Value;
            _tearer.TearWidthVarRadius = (int)nudWidthRadius.Value;
            _tearer.TearDepthVarRadius = (int)nudDepthRadius.Value;
            // Top/Bottom maps to Edges.Vertical and Left/Right to Edges.Horizontal; when neither
            // is checked, All is used.
            _tearer.Sides = radioTopBottom.Checked ? ImageTearer.Edges.Vertical
                          : radioLeftRight.Checked ? ImageTearer.Edges.Horizontal
                          : ImageTearer.Edges.All;
            _tearer.UseTransparency = chkUseTrans.Checked;
            _tearer.FillColor = clrPickerFill.SelectedColor;
            _tearer.ApplyTear(regenPoints);
            // The preview shows the tearer's current result, which the accept handler later takes
            // as OutputBitmap.
            pictureBox.Image = _tearer.NewBitmap;
        }
    }
}
