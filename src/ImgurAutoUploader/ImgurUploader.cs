/*
 * Uploads a bitmap to Imgur's XML upload endpoint and reports the links it returns. PostToImgur
 * encodes the image as base64 PNG, posts it with the key, name and caption as form fields, and
 * returns without waiting. The completion handler parses the response into UploadCompleteEventArgs
 * and raises UploadComplete; after a request error it raises the event with empty args, so
 * subscribers check NoData. ImgUrInput and ImgUrOutput are fixed-layout panels for entering a
 * caption and showing the three returned links, and UnitVector computes the end of a segment from
 * a start point, length and angle.
 */
using System;
using System.Net;
using System.Collections.Specialized;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml;
using System.Linq;
using System.Drawing;

namespace ScreenSharp.ImgurAutoUploader {
    /// <summary>
    /// SetValues must run before EndPoint; a default instance has zero offsets and start, so
    /// EndPoint is then (0,0).
    /// </summary>
    struct UnitVector {
        double _rise;
        double _run;
        PointF _startPoint;

        public void SetValues(PointF startPoint, int length, double angleInDegrees) {
            _startPoint = startPoint;

            // The angle is clamped to 0..2π rather than wrapped, so -90 degrees becomes 0 and 450
            // degrees becomes 360.
            double radians = Math.PI * angleInDegrees / 180;
            if (radians > (Math.PI * 2)) radians = Math.PI * 2;
            if (radians < 0) radians = 0;

            // Scales the length by sine for the Y offset and cosine for the X offset; length 10 at
            // 90 degrees gives rise 10 and a run of about 0, so the end is 10 units along Y from
            // the start.
            _rise = _run = length;
            _rise = Math.Sin(radians) * _rise;
            _run = Math.Cos(radians) * _run;
        }

        public PointF EndPoint {
            get {
                float newY = (float) (_startPoint.Y + _rise);
                float newX = (float) (_startPoint.X + _run);

                return new PointF(newX, newY);
            }
        }
    }


    public sealed class ImgurUploader {

        #region delegates
        /// <summary>
        /// Raised from the completion handler once per finished upload, with or without data.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> UploadComplete;
        #endregion

        #region fields
        /// <summary>
        /// Sent as the "key" form field with each upload.
        /// </summary>
        readonly string _key;
        #endregion

        #region constructors
        public ImgurUploader(string key) {
            _key = key;
        }
        #endregion

        #region methods
        public void PostToImgur(Bitmap bitmap, string name = "", string caption = "") {
            NameValueCollection queryParameters = new NameValueCollection {
                {"image", ConvertToBase64(bitmap)},
                {"key", _key},
                {"name", name},
                {"caption", caption},
            };

            using (var webClient = new WebClient()) {
                webClient.UploadValuesCompleted += this.webClient_UploadValuesCompleted;
                // Only a WebException thrown while starting the request is caught here; failures
                // during the transfer reach the completion handler as e.Error.
                try {
                    webClient.UploadValuesAsync(new Uri("https://api.imgur.com/2/upload.xml"), "POST", queryParameters);
                } catch (WebException err) {
                    MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        void OnUploadComplete(UploadCompleteEventArgs args) {
            // Does nothing when there are no subscribers.
            if (this.UploadComplete != null) this.UploadComplete(this, args);
        }

        void webClient_UploadValuesCompleted(object sender, UploadValuesCompletedEventArgs e) {
            if (e.Error == null) {
                var data = e.Result;
                XDocument doc;

                // The response body is the raw XML bytes, loaded into a document for the links to
                // be read from.
                using (MemoryStream stream = new MemoryStream(data)) {                    
                    doc = XDocument.Load(XmlReader.Create(stream));
                }
              
                OnUploadComplete(new UploadCompleteEventArgs(doc));

            } else {

                var message = e.Error.Message;
                // A WebException for an HTTP 400 response carries "(400)" in its message, which is
                // swapped for a plainer text.
                if (e.Error.Message.Contains("(400)")) {
                    message = "Cound not upload image because request was invalid";
                }

                // Subscribers receive the empty result before the modal error box appears.
                OnUploadComplete(new UploadCompleteEventArgs());
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static string ConvertToBase64(Image capture) {

            byte[] bytes;
            using (MemoryStream memStream = new MemoryStream()) {
                // Base64 grows the PNG by about a third, so 3000 bytes become 4000 characters.
                capture.Save(memStream, ImageFormat.Png);
                bytes = memStream.ToArray();
            }

            return Convert.ToBase64String(bytes);
        }
        #endregion
    }


    public class UploadCompleteEventArgs : EventArgs {
        public string ImageLink { get; private set; }
        public string ImgurPage { get; private set; }
        public string DeletePage { get; private set; }

        public bool NoData {
            // True for args built by the parameterless constructor and whenever the original link
            // is empty.
            get { return string.IsNullOrEmpty(this.ImageLink); }
        }

        public UploadCompleteEventArgs(XDocument xmlDoc) {
            if (xmlDoc == null) throw new ArgumentNullException("xmlDoc");

            // The response must contain a links element with original, imgur_page and delete_page
            // children, or these lines throw; each FirstOrDefault runs the query again over the
            // document.
            var result = xmlDoc.Descendants("links").Select(links => new {
                original = links.Element("original").Value,
                imgurPage = links.Element("imgur_page").Value,
                deletePage = links.Element("delete_page").Value
            });

            this.ImageLink = result.FirstOrDefault().original;
            this.ImgurPage = result.FirstOrDefault().imgurPage;
            this.DeletePage = result.FirstOrDefault().deletePage;
        }

        /// <summary>
        /// Leaves all links null, so NoData is true; used when the upload fails.
        /// </summary>
        public UploadCompleteEventArgs() { }
    }




    #region ImgUr Related Controls

    public class ImgUrInput : UserControl {
        public ImgUrInput() {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// Read from the text box each time, so it reflects what the user has typed so far.
        /// </summary>
        public string ImageCaption { get { return this.txtCaption.Text; } }

        #endregion

        #region Designer
        System.ComponentModel.IContainer components;
        TextBox txtCaption;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.txtCaption = new TextBox();
            Label label1 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = Color.Black;
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(63, 18);
            label1.TabIndex = 28;
            label1.Text = "Caption";
            // 
            // txtCaption
            // 
            this.txtCaption.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCaption.BackColor = Color.FromArgb(237, 255, 179);
            this.txtCaption.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            this.txtCaption.Location = new Point(0, 21);
            this.txtCaption.Multiline = true;
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new Size(392, 217);
            this.txtCaption.TabIndex = 27;
            // 
            // ImgUrInput
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DimGray;
            this.Controls.Add(this.txtCaption);
            this.Controls.Add(label1);
            this.Name = "ImgUrInput";
            this.Size = new Size(392, 238);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }


    public class ImgUrOutput : UserControl {
        public ImgUrOutput() {
            InitializeComponent();
        }
        #region Properties
        /// <summary>
        /// The setters fill read-only boxes that show the upload's links.
        /// </summary>
        public string DeletePage {
            get { return this.txtDeletePage.Text; }
            set { this.txtDeletePage.Text = value; }
        }
        public string DirectLink {
            get { return this.txtDirect.Text; }
            set { this.txtDirect.Text = value; }
        }
        public string ImgUrPage {
            get { return this.txtImagePage.Text; }
            set { this.txtImagePage.Text = value; }
        }
        #endregion

        #region Designer
        System.ComponentModel.IContainer components;
        TextBox txtDirect;
        TextBox txtImagePage;
        TextBox txtDeletePage;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.txtDirect = new TextBox();
            this.txtImagePage = new TextBox();
            this.txtDeletePage = new TextBox();
            Label label2 = new Label();
            Label label1 = new Label();
            Label label3 = new Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = Color.Black;
            label2.Location = new Point(6, 3);
            label2.Name = "label2";
            label2.Size = new Size(51, 18);
            label2.TabIndex = 31;
            label2.Text = "Direct";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = Color.Black;
            label1.Location = new Point(6, 35);
            label1.Name = "label1";
            label1.Size = new Size(90, 18);
            label1.TabIndex = 33;
            label1.Text = "Image Page";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label3.ForeColor = Color.Black;
            label3.Location = new Point(6, 66);
            label3.Name = "label3";
            label3.Size = new Size(95, 18);
            label3.TabIndex = 35;
            label3.Text = "Delete Page";
            // 
            // txtDirect
            // 
            this.txtDirect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDirect.BackColor = Color.FromArgb(237, 255, 179);
            this.txtDirect.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            this.txtDirect.Location = new Point(107, 0);
            this.txtDirect.Name = "txtDirect";
            this.txtDirect.ReadOnly = true;
            this.txtDirect.Size = new Size(358, 25);
            this.txtDirect.TabIndex = 30;
            // 
            // txtImagePage
            // 
            this.txtImagePage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtImagePage.BackColor = Color.FromArgb(237, 255, 179);
            this.txtImagePage.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            this.txtImagePage.Location = new Point(107, 31);
            this.txtImagePage.Name = "txtImagePage";
            this.txtImagePage.ReadOnly = true;
            this.txtImagePage.Size = new Size(358, 25);
            this.txtImagePage.TabIndex = 32;
            // 
            // txtDeletePage
            // 
            this.txtDeletePage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDeletePage.BackColor = Color.FromArgb(237, 255, 179);
            this.txtDeletePage.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            this.txtDeletePage.Location = new Point(107, 62);
            this.txtDeletePage.Name = "txtDeletePage";
            this.txtDeletePage.ReadOnly = true;
            this.txtDeletePage.Size = new Size(358, 25);
            this.txtDeletePage.TabIndex = 34;
            // 
            // ImgUrOutput
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DimGray;
            this.Controls.Add(label3);
            this.Controls.Add(this.txtDeletePage);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtImagePage);
            this.Controls.Add(label2);
            this.Controls.Add(this.txtDirect);
            this.Name = "ImgUrOutput";
            this.Size = new Size(465, 94);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
