/*
 * Lets the user inspect colours in a bitmap. The ColorPickerPictureBox reports hover and selection
 * changes through two events, and the form copies each into a swatch panel and a line of text.
 * Each selected colour is also pushed into the RecentColorsPanel. Clicking that panel hands its
 * clicked colour back to the picture box as the selected colour, so an earlier pick can be chosen
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ScreenSharp.AppControls;
using ScreenSharp.Properties;

namespace ScreenSharp.ScreenshotUtilities.ColorPicker
{
    /// <summary>
    /// Shows the image; the colour under the cursor and the clicked colour are shown with their
    /// text, each picked colour goes to the recent colours, and the selected colour's text can be
    /// copied.
    /// </summary>
    public class ColorPickerForm : Forms.StyledForm
    {
        readonly ColorPickerPictureBox pictureBox = new ColorPickerPictureBox();
        readonly RecentColorsPanel recentColors = new RecentColorsPanel();
        readonly Panel pnlHover = new Panel();
        readonly Panel pnlSelected = new Panel();
        readonly Label lblHover = new Label();
        /// <summary>
        /// Read-only, so its text can be selected but not edited.
        /// </summary>
        readonly TextBox txtSelected = new TextBox();

        public ColorPickerForm(Bitmap bitmap)
        {
            // One bold font is shared by the hover label, the selected text box and the Copy
            // button.
            var font = new Font("Arial", 11.25F, FontStyle.Bold);

            pictureBox.Bitmap = bitmap;
            pictureBox.BackColor = Color.Black;
            pictureBox.Cursor = Cursors.Cross;
            pictureBox.Location = new Point(12, 43);
            pictureBox.Size = new Size(576, 360);
            pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The handlers take no colour from their arguments; ShowHoverColor and
            // ShowSelectedColor read HoverColor and SelectedColor back from the picture box.
            pictureBox.HoverColorChanged += (s, e) => ShowHoverColor();
            pictureBox.SelectedColorChanged += (s, e) => ShowSelectedColor();

            pnlHover.Location = new Point(12, 412);
            pnlHover.Size = new Size(28, 28);
            lblHover.Font = font;
            lblHover.ForeColor = Color.Black;
            lblHover.Location = new Point(46, 417);
            lblHover.Size = new Size(200, 20);

            pnlSelected.Location = new Point(12, 446);
            pnlSelected.Size = new Size(28, 28);
            txtSelected.Font = font;
            txtSelected.ReadOnly = true;
            txtSelected.BackColor = Color.FromArgb(237, 255, 179);
            txtSelected.Location = new Point(46, 448);
            txtSelected.Size = new Size(200, 25);

            var btnCopy = new RolloverButton { Text = "Copy", Font = font, DrawBorder = true, BackColor = Color.FromArgb(70, 70, 70), Location = new Point(252, 446), Size = new Size(80, 28) };
            // Clipboard.SetText throws on an empty string, so nothing is copied until a colour has
            // been selected.
            btnCopy.LeftMouseClick += (s, e) => { if (txtSelected.Text.Length > 0) Clipboard.SetText(txtSelected.Text); };

            recentColors.Location = new Point(338, 446);
            recentColors.Size = new Size(196, 28);
            // Assigns the picture box's selected colour instead of updating the swatch directly,
            // so the picture box stays the single source of the selection.
            recentColors.MouseClick += (s, e) => pictureBox.SelectedColor = recentColors.ClickedColor;

            var lblTitle = new Label { Text = "Color Picker", Font = new Font("Arial", 15.75F, FontStyle.Bold), ForeColor = Color.FromArgb(28, 28, 28), Location = new Point(9, 9), Size = new Size(582, 31), TextAlign = ContentAlignment.MiddleCenter, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            var btnClose = new RolloverButton { BackColor = Color.DodgerBlue, MouseEnterImage = Resources.CloseIllum, MouseLeaveImage = Resources.Close, Location = new Point(540, 426), Size = new Size(48, 48) };
            btnClose.LeftMouseClick += (s, e) => Close();

            // Pins the bottom-row controls to the bottom-left, so they stay below the picture box,
            // which grows with the form.
            foreach (Control ctrl in new Control[] { pnlHover, lblHover, pnlSelected, txtSelected, btnCopy, recentColors, btnClose })
                ctrl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Must run after the loop, or btnClose would stay pinned left instead of following the
            // right edge.
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            AllowDrag = true;
            ClientSize = new Size(600, 486);
            Controls.AddRange(new Control[] { pictureBox, pnlHover, lblHover, pnlSelected, txtSelected, btnCopy, recentColors, btnClose, lblTitle });
            // Escape presses btnClose through its IButtonControl.
            CancelButton = btnClose;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Color Picker";
        }

        static string ColorText(Color color)
        {
            // Hex digits first, then the same channels in decimal; alpha is left out. For example,
            // (255, 128, 0) gives "#FF8000 (255, 128, 0)".
            return string.Format("#{0:X2}{1:X2}{2:X2} ({0}, {1}, {2})", color.R, color.G, color.B);
        }

        void ShowHoverColor()
        {
            pnlHover.BackColor = pictureBox.HoverColor;
            lblHover.Text = ColorText(pictureBox.HoverColor);
        }

        void ShowSelectedColor()
        {
            Color color = pictureBox.SelectedColor;
            pnlSelected.BackColor = color;
            txtSelected.Text = ColorText(color);
            // Each selection that the picture box reports is added to the recent colours after the
            // swatch and text are updated.
            recentColors.PushColor(color);
        }
    }
}
