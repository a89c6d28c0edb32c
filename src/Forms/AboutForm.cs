/*
 * Builds a small fixed-size dialog entirely in code: the form's icon shown in a 48-pixel picture
 * box, a bold label with the product name and version on two lines, and an image button that
 * closes the form.
 */
using System.Drawing;
using System.Windows.Forms;
using ScreenSharp.AppControls;
using ScreenSharp.Properties;

namespace ScreenSharp.Forms
{
	/// <summary>
	/// Shows the program's name, version and icon.
	/// </summary>
	public class AboutForm : StyledForm
	{
		public AboutForm()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			// The form's icon is loaded from its resources under "$this.Icon" before the picture
			// box is made, because the picture box image is a bitmap taken from that Icon.
			Icon = (Icon)resources.GetObject("$this.Icon");
			var icon = new PictureBox
			{
				Image = Icon.ToBitmap(),
				SizeMode = PictureBoxSizeMode.Zoom,
				Location = new Point(12, 12),
				Size = new Size(48, 48)
			};
			var lblInfo = new Label
			{
				Text = Application.ProductName + "\nVersion " + Application.ProductVersion,
				Font = new Font("Arial", 12F, FontStyle.Bold),
				ForeColor = Color.FromArgb(28, 28, 28),
				Location = new Point(70, 12),
				Size = new Size(220, 48)
			};
			var btnClose = new RolloverButton
			{
				BackColor = Color.DarkGray,
				MouseEnterImage = Resources.CloseIllum,
				MouseLeaveImage = Resources.Close,
				Location = new Point(242, 66),
				Size = new Size(48, 48),
				Text = "Close"
			};
			btnClose.LeftMouseClick += (s, e) => Close();

			AllowDrag = true;
			ClientSize = new Size(302, 126);
			Controls.Add(icon);
			Controls.Add(lblInfo);
			Controls.Add(btnClose);
			// Making the close button the cancel button routes the Esc key to it.
			CancelButton = btnClose;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			Text = "About " + Application.ProductName;
		}
	}
}
