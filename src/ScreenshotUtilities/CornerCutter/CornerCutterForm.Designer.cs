namespace ScreenSharp.ScreenshotUtilities.CornerCutter
{
    using AppControls;

	partial class CornerCutterForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            Grouper grouper3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutterForm));
            System.Windows.Forms.Label label2;
            this.clrPickerFill = new ScreenSharp.AppControls.ColorPicker();
            this.chkUseTrans = new System.Windows.Forms.CheckBox();
            this.grpStyle = new ScreenSharp.AppControls.Grouper();
            this.radioTruncated = new System.Windows.Forms.RadioButton();
            this.radioRounded = new System.Windows.Forms.RadioButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnAccept = new ScreenSharp.AppControls.RolloverButton();
            this.resizeNode1 = new ScreenSharp.ScreenshotUtilities.CornerCutter.ResizeNode();
            this.btnDiscard = new ScreenSharp.AppControls.RolloverButton();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.cornerPicker = new ScreenSharp.ScreenshotUtilities.CornerCutter.CornerPicker();
            this.label1 = new System.Windows.Forms.Label();
            this.nudRadius = new System.Windows.Forms.NumericUpDown();
            grouper3 = new ScreenSharp.AppControls.Grouper();
            label2 = new System.Windows.Forms.Label();
            grouper3.SuspendLayout();
            this.grpStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.cornerPicker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRadius)).BeginInit();
            this.SuspendLayout();
            // 
            // grouper3
            // 
            grouper3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            grouper3.BackColor = System.Drawing.Color.DimGray;
            grouper3.CaptionIndent = 20;
            grouper3.Controls.Add(this.clrPickerFill);
            grouper3.Controls.Add(this.chkUseTrans);
            grouper3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            grouper3.ForeColor = System.Drawing.Color.Silver;
            grouper3.Location = new System.Drawing.Point(141, 492);
            grouper3.Name = "grouper3";
            grouper3.Padding = new System.Windows.Forms.Padding(13, 23, 13, 13);
            grouper3.Size = new System.Drawing.Size(193, 96);
            grouper3.TabIndex = 80;
            grouper3.Text = "Fill";
            // 
            // clrPickerFill
            // 
            this.clrPickerFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.clrPickerFill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clrPickerFill.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.clrPickerFill.Location = new System.Drawing.Point(16, 26);
            this.clrPickerFill.Name = "clrPickerFill";
            this.clrPickerFill.Padding = new System.Windows.Forms.Padding(5);
            this.clrPickerFill.SelectedColor = System.Drawing.Color.White;
            this.clrPickerFill.Size = new System.Drawing.Size(161, 28);
            this.clrPickerFill.TabIndex = 28;
            this.clrPickerFill.Text = "Solid Color";
            this.clrPickerFill.SelectedColorChanged += new System.EventHandler(this.UpdateBitmapHandler);
            // 
            // chkUseTrans
            // 
            this.chkUseTrans.AutoSize = true;
            this.chkUseTrans.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseTrans.ForeColor = System.Drawing.Color.Black;
            this.chkUseTrans.Location = new System.Drawing.Point(16, 58);
            this.chkUseTrans.Name = "chkUseTrans";
            this.chkUseTrans.Size = new System.Drawing.Size(155, 22);
            this.chkUseTrans.TabIndex = 26;
            this.chkUseTrans.Text = "Use Transparency";
            this.chkUseTrans.UseVisualStyleBackColor = true;
            this.chkUseTrans.CheckedChanged += new System.EventHandler(this.UpdateBitmapHandler);
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(783, 494);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(57, 18);
            label2.TabIndex = 83;
            label2.Text = "Radius";
            // 
            // grpStyle
            // 
            this.grpStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpStyle.BackColor = System.Drawing.Color.DimGray;
            this.grpStyle.CaptionIndent = 20;
            this.grpStyle.Controls.Add(this.radioTruncated);
            this.grpStyle.Controls.Add(this.radioRounded);
            this.grpStyle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.grpStyle.ForeColor = System.Drawing.Color.Silver;
            this.grpStyle.Location = new System.Drawing.Point(12, 492);
            this.grpStyle.Name = "grpStyle";
            this.grpStyle.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
            this.grpStyle.Size = new System.Drawing.Size(123, 96);
            this.grpStyle.TabIndex = 78;
            this.grpStyle.Text = "Style";
            // 
            // radioTruncated
            // 
            this.radioTruncated.AutoSize = true;
            this.radioTruncated.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioTruncated.ForeColor = System.Drawing.Color.Black;
            this.radioTruncated.Location = new System.Drawing.Point(15, 54);
            this.radioTruncated.Name = "radioTruncated";
            this.radioTruncated.Size = new System.Drawing.Size(98, 22);
            this.radioTruncated.TabIndex = 38;
            this.radioTruncated.Text = "Truncated";
            this.radioTruncated.UseVisualStyleBackColor = true;
            this.radioTruncated.CheckedChanged += new System.EventHandler(this.UpdateBitmapHandler);
            // 
            // radioRounded
            // 
            this.radioRounded.AutoSize = true;
            this.radioRounded.Checked = true;
            this.radioRounded.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioRounded.ForeColor = System.Drawing.Color.Black;
            this.radioRounded.Location = new System.Drawing.Point(15, 29);
            this.radioRounded.Name = "radioRounded";
            this.radioRounded.Size = new System.Drawing.Size(91, 22);
            this.radioRounded.TabIndex = 37;
            this.radioRounded.TabStop = true;
            this.radioRounded.Text = "Rounded";
            this.radioRounded.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.DimGray;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lblTitle.Location = new System.Drawing.Point(9, 9);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(932, 31);
            this.lblTitle.TabIndex = 20;
            this.lblTitle.Text = "Corner Cutter";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.DrawBorder = false;
            this.btnAccept.Location = new System.Drawing.Point(836, 540);
            this.btnAccept.MouseEnterImage = global::ScreenSharp.Properties.Resources.DoneIllum;
            this.btnAccept.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Done;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(48, 48);
            this.btnAccept.TabIndex = 74;
            this.btnAccept.LeftMouseClick += new System.EventHandler(this.btnAccept_LeftMouseClick);
            // 
            // resizeNode1
            // 
            this.resizeNode1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resizeNode1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.resizeNode1.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.resizeNode1.Location = new System.Drawing.Point(901, 551);
            this.resizeNode1.Name = "resizeNode1";
            this.resizeNode1.Size = new System.Drawing.Size(48, 48);
            this.resizeNode1.TabIndex = 75;
            this.resizeNode1.Text = "resizeNode1";
            // 
            // btnDiscard
            // 
            this.btnDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscard.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnDiscard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDiscard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDiscard.DrawBorder = false;
            this.btnDiscard.Location = new System.Drawing.Point(890, 540);
            this.btnDiscard.MouseEnterImage = global::ScreenSharp.Properties.Resources.CloseIllum;
            this.btnDiscard.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Close;
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.Size = new System.Drawing.Size(48, 48);
            this.btnDiscard.TabIndex = 76;
            this.btnDiscard.Text = "rolloverButton2";
            this.btnDiscard.LeftMouseClick += new System.EventHandler(this.btnDiscard_LeftMouseClick);
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.BackColor = System.Drawing.Color.Black;
            this.pictureBox.Location = new System.Drawing.Point(12, 43);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(926, 443);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 77;
            this.pictureBox.TabStop = false;
            // 
            // cornerPicker
            // 
            this.cornerPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cornerPicker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cornerPicker.Controls.Add(this.label1);
            this.cornerPicker.CornerDimension = 24;
            this.cornerPicker.Location = new System.Drawing.Point(340, 492);
            this.cornerPicker.Name = "cornerPicker";
            this.cornerPicker.SelectedCorners = ScreenSharp.ScreenshotUtilities.CornerCutter.Corners.All;
            this.cornerPicker.Size = new System.Drawing.Size(100, 96);
            this.cornerPicker.TabIndex = 81;
            this.cornerPicker.SelectedCornersChanged += new System.EventHandler(this.UpdateBitmapHandler);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(21, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Corners";
            // 
            // nudRadius
            // 
            this.nudRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRadius.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.nudRadius.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudRadius.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.nudRadius.Increment = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudRadius.Location = new System.Drawing.Point(848, 492);
            this.nudRadius.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudRadius.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRadius.Name = "nudRadius";
            this.nudRadius.Size = new System.Drawing.Size(90, 25);
            this.nudRadius.TabIndex = 84;
            this.nudRadius.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudRadius.ValueChanged += new System.EventHandler(this.UpdateBitmapHandler);
            // 
            // CornerCutterForm
            // 
            this.AcceptButton = this.btnAccept;
            this.AllowDrag = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnDiscard;
            this.ClientSize = new System.Drawing.Size(950, 600);
            this.Controls.Add(this.nudRadius);
            this.Controls.Add(label2);
            this.Controls.Add(this.cornerPicker);
            this.Controls.Add(grouper3);
            this.Controls.Add(this.grpStyle);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.btnDiscard);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.resizeNode1);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(950, 600);
            this.Name = "CornerCutterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Corner Cutter";
            grouper3.ResumeLayout(false);
            grouper3.PerformLayout();
            this.grpStyle.ResumeLayout(false);
            this.grpStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.cornerPicker.ResumeLayout(false);
            this.cornerPicker.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRadius)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		private System.Windows.Forms.Label lblTitle;
		private ScreenSharp.AppControls.RolloverButton btnAccept;
		private ScreenSharp.ScreenshotUtilities.CornerCutter.ResizeNode resizeNode1;
		private ScreenSharp.AppControls.RolloverButton btnDiscard;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.RadioButton radioTruncated;
		private System.Windows.Forms.RadioButton radioRounded;
		private ScreenSharp.ScreenshotUtilities.CornerCutter.CornerPicker cornerPicker;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkUseTrans;
		private ScreenSharp.AppControls.ColorPicker clrPickerFill;
		private System.Windows.Forms.NumericUpDown nudRadius;
		private ScreenSharp.AppControls.Grouper grpStyle;
	}
}
