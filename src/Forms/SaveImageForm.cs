/*
 * Shows a captured bitmap in a preview window sized to fit the screen under the cursor, lets the
 * user crop it, and then save, copy or upload it or pass it to editing tools. Each mouse release
 * in the picture box records the crop rectangle, so Ctrl+Z and Ctrl+Y can step through earlier
 * crops. All actions read the image through the Bitmap property, which returns the cropped region
 * when a crop is active and the full image otherwise. The border tools replace both the displayed
 * and the stored bitmap with their output, so later crops and saves work on the edited image.
 * Saving stores the chosen filter and folder in settings for the next save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.AppControls;
using ScreenSharp.ImgurAutoUploader;
using ScreenSharp.MiscClasses;
using ScreenSharp.Properties;
using ScreenSharp.ScreenshotUtilities.ColorPicker;
using ScreenSharp.ScreenshotUtilities.CornerCutter;
using ScreenSharp.ScreenshotUtilities.SimpleBorders;
using ScreenSharp.ScreenshotUtilities.TornEdges;

namespace ScreenSharp.Forms
{
	public class SaveImageForm : StyledForm
	{
		/// <summary>
		/// The uncropped image. The border tools replace it with their output.
		/// </summary>
		private Bitmap _bitmap;
		/// <summary>
		/// History of crop rectangles that feeds the undo and redo shortcuts.
		/// </summary>
		private readonly RedoUndoManger _redoUndos = new RedoUndoManger();
		private IContainer components;
		private RolloverButton btnAccept;
		private RolloverButton btnDiscard;
		private PictureCropBox pictureBox;
		private Timer timer;
		private RolloverButton btnScreenshotUtils;
		private ContextMenuStrip cmsUtils;
		private ToolStripMenuItem tsmiColorPicker;
		private ToolStripMenuItem tsmiCorners;
		private ToolStripMenuItem tsmiSimpleBorders;
		private ToolStripMenuItem tsmiTornEdges;
		private ToolStripMenuItem tsmiUpload;
		private ToolTip toolTip;
		private RolloverButton btnExpressUpload;
		private ToolStripMenuItem tsmiCopy;

		public SaveImageForm(Bitmap bitmap)
		{
			InitializeComponent();

			_bitmap = bitmap;
			// SetBounds must run after InitializeComponent, because it measures the gap between
			// the form and the designer-sized picture box.
			SetBounds();
			pictureBox.CropperColor = Settings.Default.OutlineColor;
			pictureBox.Bitmap = _bitmap;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// KeyPreview is set in InitializeComponent, so these shortcuts reach the form even
			// when a child control has focus. The manager returns object, so the result is cast
			// back to RectangleF.
			if (e.KeyCode == Keys.Z && e.Control && _redoUndos.CanUndo)
			{
				pictureBox.CroppingRectangle = (RectangleF) _redoUndos.Undo();
			}

			else if (e.KeyCode == Keys.Y && e.Control && _redoUndos.CanRedo)
			{
				pictureBox.CroppingRectangle = (RectangleF) _redoUndos.Redo();
			}
		}

		/// <summary>
		/// Each axis is sized the same way and then centred in the working area. If the image plus
		/// the frame fits, that sum is used, capped at MaxPreviewSize. Otherwise the working-area
		/// size is used, also capped. Example: a 715-wide picture box in a 739-wide form gives a 24
		/// px frame. A 1000 px image on a 1920 px work area then gives 1024, unless the cap is
		/// smaller, and X = left + 960 - 512.
		/// </summary>
		private void SetBounds()
		{
			Screen workScreen = Screen.FromPoint(Cursor.Position);
			Size borderSize = new Size(Width - pictureBox.Width, Height - pictureBox.Height);
			int windowHeight;
			int windowWidth;
			if (_bitmap.Width + borderSize.Width < workScreen.WorkingArea.Width)
			{
				windowWidth = _bitmap.Width + borderSize.Width > Settings.Default.MaxPreviewSize.Width
								? Settings.Default.MaxPreviewSize.Width
								: _bitmap.Width + borderSize.Width;
			}
			else
			{
				windowWidth = workScreen.WorkingArea.Width > Settings.Default.MaxPreviewSize.Width
								? Settings.Default.MaxPreviewSize.Width
								: workScreen.WorkingArea.Width;
			}
			Int32 windowX = workScreen.WorkingArea.Left + (workScreen.WorkingArea.Width/2) - (windowWidth/2);
			Int32 windowY;
			if (_bitmap.Height + borderSize.Height < workScreen.WorkingArea.Height)
			{
				windowHeight = _bitmap.Height + borderSize.Height > Settings.Default.MaxPreviewSize.Height
								? Settings.Default.MaxPreviewSize.Height
								: _bitmap.Height + borderSize.Height;
			}
			else
			{
				windowHeight = workScreen.WorkingArea.Height > Settings.Default.MaxPreviewSize.Height
								? Settings.Default.MaxPreviewSize.Height
								: workScreen.WorkingArea.Height;
			}
			windowY = workScreen.WorkingArea.Top + (workScreen.WorkingArea.Height/2) - (windowHeight/2);
			Bounds = new Rectangle(windowX, windowY, windowWidth, windowHeight);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// The timer starts when the mouse leaves the picture box. After its interval, the crop
			// outline is hidden only if the cursor is still outside, so a quick return keeps the
			// outline visible.
			if (!pictureBox.ClientRectangle.Contains(pictureBox.PointToClient(Cursor.Position)))
			{
				pictureBox.CropRectVisible = false;
			}
			// Stopping here makes each leave event produce a single tick.
			timer.Stop();
		}

		private void pictureBox_MouseEnter(object sender, EventArgs e)
		{
			pictureBox.CropRectVisible = true;
		}

		private void pictureBox_MouseLeave(object sender, EventArgs e)
		{
			timer.Start();
		}

		private void pictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			// A new crop starts a new branch of history, so earlier redo states are dropped before
			// the current rectangle is pushed.
			_redoUndos.ClearRedoStack();
			_redoUndos.PushCurrentState(pictureBox.CroppingRectangle);
		}

		private void btnDiscard_LeftMouseClick(object sender, EventArgs e)
		{
			Close();
		}

		private void btnUtils_LeftMouseClick(object sender, EventArgs e)
		{
			cmsUtils.Show(this, PointToClient(Cursor.Position), ToolStripDropDownDirection.AboveRight);
		}

		private void btnExpressUpload_Click(object sender, EventArgs e)
		{
			// show a notification upon completion

			btnExpressUpload.Enabled = false;

			var notify = new NotifyIcon
			{
				Icon = Icon.FromHandle(Resources.UploadSmall.GetHicon()),
				Text = @"Uploading Image..",
				Visible = true,
			};

			// The tray icon disposes itself once the completion balloon closes.
			notify.BalloonTipClosed += (o, args) =>
			{
				notify.Dispose();
			};

			// UPLOAD PROCESS
			///////////////////////////////////////// 

			var uploader = new ImgurUploader("YOUR_IMGUR_API_KEY");

			// set up completion event to fire
			uploader.UploadComplete += (s, args) =>
			{
				// NoData marks a failed upload. The button comes back, and the tray icon is
				// removed at once because no balloon will follow.
				if (args.NoData) // error occurred
				{
					btnExpressUpload.Enabled = true;
					notify.Visible = false;
					notify.Dispose();
					return;
				}

				Clipboard.SetText(args.ImageLink); // image link paste into clipboard

				// complete
				notify.ShowBalloonTip(2000, @"Upload Complete!", @"The link has been copied to your clipboard",
										ToolTipIcon.Info);
				// The notification icon is a separate component, so the balloon stays visible
				// after the form closes.
				Close();
			};

			// initiate upload
			uploader.PostToImgur(Bitmap, "", "");
		}

		private void btnAccept_LeftMouseClick(object sender, EventArgs e)
		{
			// Define the save dialog
            using (var saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = ImageFileType.SaveFilter;
                saveDialog.FilterIndex = Settings.Default.SaveFilterIndex;

                // The default name follows the stored filter index; the file follows the filter
                // chosen in the dialog.
                var chosenFormat = ImageFileType.FilterIndexToImageFormat(saveDialog.FilterIndex);

                // The default file name is built from DesiredName and the format for the stored
                // filter index, in the last-used folder.
                string defaultPath = System.IO.Path.Combine(Settings.Default.LastSaveDir, DesiredName + '.' + chosenFormat);
                saveDialog.InitialDirectory = Settings.Default.LastSaveDir;
                saveDialog.FileName = SharpPathing.GetNextName(defaultPath, true);

                if (saveDialog.ShowDialog() == DialogResult.OK)
                { // if we want to save it
                    // The user may have picked another filter in the dialog, so the format is read
                    // again before saving.
                    chosenFormat = ImageFileType.FilterIndexToImageFormat(saveDialog.FilterIndex);
                    bool saved = false;
                    try
                    {
                        Bitmap.Save(saveDialog.FileName, chosenFormat);
                        saved = true;
                        // Runs only after Save has returned without throwing.
                        SharpPathing.AutoOpenScreenshot(saveDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        Misc.ShowError(ex.Message);
                    }

                    // The filter and folder are remembered even when the save failed.
                    Settings.Default.SaveFilterIndex = saveDialog.FilterIndex;
                    Settings.Default.LastSaveDir = System.IO.Path.GetDirectoryName(saveDialog.FileName);
                    // The preview stays open after a failed save, so the screenshot is not lost.
                    if (!saved)
                        return;
                }
                else
                {
                    return;
                }
            }
		    // Reached only after a successful save.
		    Close(); // if we cancelled or the save failed (return), we won't reach this point
		}

		private void tsmiColorPicker_Click(object sender, EventArgs e)
		{
			// The loop returns on the first match, so an open color picker is brought forward
			// instead of a second one being opened.
			foreach (var cpWindow in Application.OpenForms.OfType<ColorPickerForm>())
			{
				cpWindow.BringToFront();
				return;
			}

			var colorPicker = new ColorPickerForm(Bitmap);
			colorPicker.Show();
		}

		private void tsmiCornerCutter_Click(object sender, EventArgs e)
		{
            using (CornerCutterForm cornerCutter = new CornerCutterForm(Bitmap))
            {
                if (cornerCutter.ShowDialog() == DialogResult.OK)
                {
                    // Both the display and the stored image take the edited output, so Bitmap and
                    // later tools see the result.
                    pictureBox.Bitmap = cornerCutter.OutputBitmap;
                    _bitmap = pictureBox.Bitmap;
                }
            }
		}

		private void tsmiSimpleBorders_Click(object sender, EventArgs e)
		{
            using (SimpleBordersForm simpleBorder = new SimpleBordersForm(Bitmap))
            {
                if (simpleBorder.ShowDialog() == DialogResult.OK)
                {
                    pictureBox.Bitmap = simpleBorder.OutputBitmap;
                    _bitmap = pictureBox.Bitmap;
                }
            }
		}

		private void tsmiTornEdges_Click(object sender, EventArgs e)
		{
            using (TornEdgesForm tornEdges = new TornEdgesForm(Bitmap))
            {
                if (tornEdges.ShowDialog() == DialogResult.OK)
                {
                    pictureBox.Bitmap = tornEdges.OutputBitmap;
                    _bitmap = pictureBox.Bitmap;
                }
            }
		}

		private void tsmiUpload_Click(object sender, EventArgs e)
		{
            using (ImgUrUploadForm imgurForm = new ImgUrUploadForm(Bitmap))
            {
                imgurForm.ShowDialog();
            }
		}

		private void tsmiCopy_Click(object sender, EventArgs e)
		{
			Clipboard.SetImage(Bitmap);
		}

		private Bitmap Bitmap
		{
			// When a crop is active, each read calls GetCroppedBitmap again, so every caller gets
			// its own crop result.
			get { return !pictureBox.IsCropped ? _bitmap : pictureBox.GetCroppedBitmap(); }
		}

		public string DesiredName { get; set; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is disposed here and is also owned by components.
				timer.Dispose();
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The 2000 ms timer interval sets how long the crop outline lingers after
		/// the mouse leaves, and KeyPreview lets OnKeyDown see the shortcuts.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveImageForm));
			this.btnDiscard = new ScreenSharp.AppControls.RolloverButton();
			this.btnAccept = new ScreenSharp.AppControls.RolloverButton();
			this.pictureBox = new ScreenSharp.AppControls.PictureCropBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.btnScreenshotUtils = new ScreenSharp.AppControls.RolloverButton();
			this.cmsUtils = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiColorPicker = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCorners = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSimpleBorders = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiTornEdges = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiUpload = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.btnExpressUpload = new ScreenSharp.AppControls.RolloverButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cmsUtils.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnDiscard
			// 
			this.btnDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDiscard.BackColor = System.Drawing.Color.DodgerBlue;
			this.btnDiscard.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDiscard.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDiscard.DrawBorder = false;
			this.btnDiscard.Location = new System.Drawing.Point(679, 500);
			this.btnDiscard.MouseEnterImage = global::ScreenSharp.Properties.Resources.CloseIllum;
			this.btnDiscard.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Close;
			this.btnDiscard.Name = "btnDiscard";
			this.btnDiscard.Size = new System.Drawing.Size(48, 48);
			this.btnDiscard.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnDiscard, "Discard");
			this.btnDiscard.LeftMouseClick += new System.EventHandler(this.btnDiscard_LeftMouseClick);
			// 
			// btnAccept
			// 
			this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAccept.BackColor = System.Drawing.Color.DodgerBlue;
			this.btnAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAccept.DrawBorder = false;
			this.btnAccept.Location = new System.Drawing.Point(625, 500);
			this.btnAccept.MouseEnterImage = global::ScreenSharp.Properties.Resources.DoneIllum;
			this.btnAccept.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Done;
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(48, 48);
			this.btnAccept.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnAccept, "Accept");
			this.btnAccept.LeftMouseClick += new System.EventHandler(this.btnAccept_LeftMouseClick);
			// 
			// pictureBox
			// 
			this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox.BackColor = System.Drawing.Color.Black;
			this.pictureBox.Bitmap = null;
			this.pictureBox.BorderColor = System.Drawing.Color.Black;
			this.pictureBox.CropBorderWidth = 3;
			this.pictureBox.CropHeight = 100;
			this.pictureBox.CropperColor = System.Drawing.Color.GreenYellow;
			this.pictureBox.CropRectVisible = false;
			this.pictureBox.CropWidth = 100;
			this.pictureBox.Location = new System.Drawing.Point(12, 12);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(715, 482);
			this.pictureBox.TabIndex = 5;
			this.pictureBox.Text = "croppablePictureBox1";
			this.pictureBox.MouseEnter += new System.EventHandler(this.pictureBox_MouseEnter);
			this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
			this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
			// 
			// timer
			// 
			this.timer.Interval = 2000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// btnScreenshotUtils
			// 
			this.btnScreenshotUtils.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnScreenshotUtils.BackColor = System.Drawing.Color.DodgerBlue;
			this.btnScreenshotUtils.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnScreenshotUtils.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnScreenshotUtils.DrawBorder = false;
			this.btnScreenshotUtils.Location = new System.Drawing.Point(12, 500);
			this.btnScreenshotUtils.MouseEnterImage = global::ScreenSharp.Properties.Resources.PluginIllum;
			this.btnScreenshotUtils.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Plugin;
			this.btnScreenshotUtils.Name = "btnScreenshotUtils";
			this.btnScreenshotUtils.Size = new System.Drawing.Size(48, 48);
			this.btnScreenshotUtils.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnScreenshotUtils, "Screenshot Utilities");
			this.btnScreenshotUtils.LeftMouseClick += new System.EventHandler(this.btnUtils_LeftMouseClick);
			// 
			// cmsUtils
			// 
			this.cmsUtils.BackColor = System.Drawing.Color.Silver;
			this.cmsUtils.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiColorPicker,
            this.tsmiCorners,
            this.tsmiSimpleBorders,
            this.tsmiTornEdges,
            this.tsmiUpload,
            this.tsmiCopy});
			this.cmsUtils.Name = "cmsUtils";
			this.cmsUtils.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.cmsUtils.Size = new System.Drawing.Size(175, 136);
			// 
			// tsmiColorPicker
			// 
			this.tsmiColorPicker.ForeColor = System.Drawing.Color.Black;
			this.tsmiColorPicker.Image = global::ScreenSharp.Properties.Resources.ColorPickerIcon;
			this.tsmiColorPicker.Name = "tsmiColorPicker";
			this.tsmiColorPicker.Size = new System.Drawing.Size(216, 22);
			this.tsmiColorPicker.Text = "Color &Picker";
			this.tsmiColorPicker.Click += new System.EventHandler(this.tsmiColorPicker_Click);
			// 
			// tsmiCorners
			// 
			this.tsmiCorners.ForeColor = System.Drawing.Color.Black;
			this.tsmiCorners.Image = global::ScreenSharp.Properties.Resources.CornerIcon;
			this.tsmiCorners.Name = "tsmiCorners";
			this.tsmiCorners.Size = new System.Drawing.Size(216, 22);
			this.tsmiCorners.Text = "Corners";
			this.tsmiCorners.Click += new System.EventHandler(this.tsmiCornerCutter_Click);
			// 
			// tsmiSimpleBorders
			// 
			this.tsmiSimpleBorders.ForeColor = System.Drawing.Color.Black;
			this.tsmiSimpleBorders.Image = global::ScreenSharp.Properties.Resources.SimpleBordersIcon;
			this.tsmiSimpleBorders.Name = "tsmiSimpleBorders";
			this.tsmiSimpleBorders.Size = new System.Drawing.Size(216, 22);
			this.tsmiSimpleBorders.Text = "&Simple Borders";
			this.tsmiSimpleBorders.Click += new System.EventHandler(this.tsmiSimpleBorders_Click);
			// 
			// tsmiTornEdges
			// 
			this.tsmiTornEdges.Image = global::ScreenSharp.Properties.Resources.TornEdgesIcon;
			this.tsmiTornEdges.Name = "tsmiTornEdges";
			this.tsmiTornEdges.Size = new System.Drawing.Size(216, 22);
			this.tsmiTornEdges.Text = "&Torn Edges";
			this.tsmiTornEdges.Click += new System.EventHandler(this.tsmiTornEdges_Click);
			// 
			// tsmiUpload
			// 
			this.tsmiUpload.Image = global::ScreenSharp.Properties.Resources.UploadSmall;
			this.tsmiUpload.Name = "tsmiUpload";
			this.tsmiUpload.Size = new System.Drawing.Size(174, 22);
			this.tsmiUpload.Text = "&Imgur Uploader";
			this.tsmiUpload.Click += new System.EventHandler(this.tsmiUpload_Click);
			// 
			// tsmiCopy
			// 
			this.tsmiCopy.Name = "tsmiCopy";
			this.tsmiCopy.Size = new System.Drawing.Size(174, 22);
			this.tsmiCopy.Text = "&Copy To Clipboard";
			this.tsmiCopy.ToolTipText = "Copies the bitmap data to clipboard";
			this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
			// 
			// btnExpressUpload
			// 
			this.btnExpressUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExpressUpload.BackColor = System.Drawing.Color.DodgerBlue;
			this.btnExpressUpload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExpressUpload.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnExpressUpload.DrawBorder = false;
			this.btnExpressUpload.Location = new System.Drawing.Point(66, 500);
			this.btnExpressUpload.MouseEnterImage = global::ScreenSharp.Properties.Resources.UploadIllum;
			this.btnExpressUpload.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Upload;
			this.btnExpressUpload.Name = "btnExpressUpload";
			this.btnExpressUpload.Size = new System.Drawing.Size(48, 48);
			this.btnExpressUpload.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnExpressUpload, "For express Imgur Uploading. The image link will be \r\ncopied to clipboard when th" +
        "e operation is complete.");
			this.btnExpressUpload.LeftMouseClick += new System.EventHandler(this.btnExpressUpload_Click);
			// 
			// SaveImageForm
			// 
			this.AcceptButton = this.btnAccept;
			this.AllowDrag = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnDiscard;
			this.ClientSize = new System.Drawing.Size(739, 560);
			this.Controls.Add(this.btnExpressUpload);
			this.Controls.Add(this.btnScreenshotUtils);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.btnDiscard);
			this.Controls.Add(this.btnAccept);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(346, 248);
			this.Name = "SaveImageForm";
			this.Text = "Image Preview";
			this.cmsUtils.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
