/*
 * Shows an input panel and an output panel at the same location, only one of them visible at a
 * time. Upload disables the upload button, sets a status text and posts the bitmap with the
 * caption from the input panel. When the upload completes, a result with no data shows a failure
 * message and turns the button back on so the user can retry. Any other result fills the output
 * panel with the direct link, the page link and the delete link, then hides the input panel and
 * shows the output panel.
 */
using System.Drawing;
using System.Windows.Forms;
using ScreenSharp.AppControls;
using ScreenSharp.Properties;

namespace ScreenSharp.ImgurAutoUploader
{
    /// <summary>
    /// Uploads the image with a caption and shows the links of the finished upload; a failed
    /// upload can be tried again.
    /// </summary>
    public class ImgUrUploadForm : Forms.StyledForm
    {
        /// <summary>
        /// This form keeps the reference it was given and never disposes it.
        /// </summary>
        readonly Bitmap _bitmap;
        readonly ImgUrInput imgUrInput = new ImgUrInput();
        readonly ImgUrOutput imgUrOutput = new ImgUrOutput();
        readonly RolloverButton btnUpload;
        readonly Label lblStatus = new Label();

        public ImgUrUploadForm(Bitmap bitmap)
        {
            _bitmap = bitmap;

            imgUrInput.Location = new Point(12, 43);
            imgUrOutput.Location = new Point(12, 43);
            // Both panels share one location, so the output panel stays hidden until an upload
            // succeeds.
            imgUrOutput.Visible = false;

            lblStatus.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lblStatus.ForeColor = Color.Black;
            lblStatus.Location = new Point(12, 293);
            lblStatus.Size = new Size(340, 40);

            btnUpload = new RolloverButton { BackColor = Color.DodgerBlue, MouseEnterImage = Resources.UploadIllum, MouseLeaveImage = Resources.Upload, Location = new Point(358, 287), Size = new Size(48, 48), Text = "Upload" };
            btnUpload.LeftMouseClick += (s, e) => Upload();
            var btnClose = new RolloverButton { BackColor = Color.DodgerBlue, MouseEnterImage = Resources.CloseIllum, MouseLeaveImage = Resources.Close, Location = new Point(412, 287), Size = new Size(48, 48), Text = "Close" };
            btnClose.LeftMouseClick += (s, e) => Close();
            var lblTitle = new Label { Text = "Imgur Uploader", Font = new Font("Arial", 15.75F, FontStyle.Bold), ForeColor = Color.FromArgb(28, 28, 28), Location = new Point(9, 9), Size = new Size(471, 31), TextAlign = ContentAlignment.MiddleCenter };

            AllowDrag = true;
            ClientSize = new Size(489, 345);
            Controls.AddRange(new Control[] { imgUrInput, imgUrOutput, lblStatus, btnUpload, btnClose, lblTitle });
            CancelButton = btnClose;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Imgur Uploader";
        }

        void Upload()
        {
            // Disabled while an upload is pending so a second one cannot start. Only the failure
            // branch turns it back on, so after a success this form offers no further upload.
            btnUpload.Enabled = false;
            lblStatus.Text = "Uploading...";

            var uploader = new ImgurUploader("YOUR_IMGUR_API_KEY");
            // NoData marks a failed upload; any other result is taken as a success and its three
            // links are read.
            uploader.UploadComplete += (s, args) =>
            {
                if (args.NoData)
                {
                    lblStatus.Text = "The upload failed, please try again.";
                    btnUpload.Enabled = true;
                    return;
                }

                lblStatus.Text = "Upload complete.";
                imgUrOutput.DirectLink = args.ImageLink;
                imgUrOutput.ImgUrPage = args.ImgurPage;
                imgUrOutput.DeletePage = args.DeletePage;
                // The panels swap here, so the caption input is replaced by the links for the rest
                // of the form's life.
                imgUrInput.Visible = false;
                imgUrOutput.Visible = true;
            };
            // The completion handler is attached before the post starts, so it is in place however
            // soon the completion is raised.
            uploader.PostToImgur(_bitmap, "", imgUrInput.ImageCaption);
        }
    }
}
