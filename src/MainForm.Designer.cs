namespace ScreenSharp
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new ScreenSharp.RolloverButton();
            this.btnSettings = new ScreenSharp.RolloverButton();
            this.btnAllScreens = new ScreenSharp.RolloverButton();
            this.btnFullScreen = new ScreenSharp.RolloverButton();
            this.btnWindow = new ScreenSharp.RolloverButton();
            this.btnRegion = new ScreenSharp.RolloverButton();
            this.btnEllipse = new ScreenSharp.RolloverButton();
            this.btnCustomRegion = new ScreenSharp.RolloverButton();
            this.btnMinimize = new ScreenSharp.RolloverButton();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllScreens = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRectRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEllipseRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDrawnRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAllAppWindows = new ScreenSharp.RolloverButton();
            this.cmsNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); this.lblTitle.BackColor = System.Drawing.Color.DimGray;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lblTitle.Location = new System.Drawing.Point(8, 2);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(709, 34);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.DarkGray;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.DrawBorder = false;
            this.btnClose.Location = new System.Drawing.Point(656, 39);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.MouseEnterImage = global::ScreenSharp.Properties.Resources.CloseIllum;
            this.btnClose.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Close;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 59);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Exit";
            this.btnClose.LeftMouseClick += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnSettings
            // 
            this.btnSettings.BackColor = System.Drawing.Color.DarkGray;
            this.btnSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSettings.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSettings.DrawBorder = false;
            this.btnSettings.Location = new System.Drawing.Point(512, 39);
            this.btnSettings.Margin = new System.Windows.Forms.Padding(4);
            this.btnSettings.MouseEnterImage = global::ScreenSharp.Properties.Resources.SettingsIllum;
            this.btnSettings.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Settings;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(64, 59);
            this.btnSettings.TabIndex = 12;
            this.btnSettings.Text = "Settings";
            this.btnSettings.LeftMouseClick += new System.EventHandler(this.btnSettings_Click);
            this.btnSettings.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnSettings.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnAllScreens
            // 
            this.btnAllScreens.BackColor = System.Drawing.Color.DarkGray;
            this.btnAllScreens.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAllScreens.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAllScreens.DrawBorder = false;
            this.btnAllScreens.Location = new System.Drawing.Point(296, 39);
            this.btnAllScreens.Margin = new System.Windows.Forms.Padding(4);
            this.btnAllScreens.MouseEnterImage = null;
            this.btnAllScreens.MouseLeaveImage = null;
            this.btnAllScreens.Name = "btnAllScreens";
            this.btnAllScreens.Size = new System.Drawing.Size(64, 59);
            this.btnAllScreens.TabIndex = 11;
            this.btnAllScreens.Text = "Capture All Screens";
            this.btnAllScreens.LeftMouseClick += new System.EventHandler(this.btnAllScreens_Click);
            this.btnAllScreens.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnAllScreens.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnFullScreen
            // 
            this.btnFullScreen.BackColor = System.Drawing.Color.DarkGray;
            this.btnFullScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFullScreen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFullScreen.DrawBorder = false;
            this.btnFullScreen.Location = new System.Drawing.Point(224, 39);
            this.btnFullScreen.Margin = new System.Windows.Forms.Padding(4);
            this.btnFullScreen.MouseEnterImage = global::ScreenSharp.Properties.Resources.FullScreenIllum;
            this.btnFullScreen.MouseLeaveImage = global::ScreenSharp.Properties.Resources.FullScreen;
            this.btnFullScreen.Name = "btnFullScreen";
            this.btnFullScreen.Size = new System.Drawing.Size(64, 59);
            this.btnFullScreen.TabIndex = 10;
            this.btnFullScreen.Text = "Capture Full-Screen";
            this.btnFullScreen.LeftMouseClick += new System.EventHandler(this.btnFullScreen_Click);
            this.btnFullScreen.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnFullScreen.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnWindow
            // 
            this.btnWindow.BackColor = System.Drawing.Color.DarkGray;
            this.btnWindow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWindow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnWindow.DrawBorder = false;
            this.btnWindow.Location = new System.Drawing.Point(80, 39);
            this.btnWindow.Margin = new System.Windows.Forms.Padding(4);
            this.btnWindow.MouseEnterImage = global::ScreenSharp.Properties.Resources.WindowIllum;
            this.btnWindow.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Window;
            this.btnWindow.Name = "btnWindow";
            this.btnWindow.Size = new System.Drawing.Size(64, 59);
            this.btnWindow.TabIndex = 9;
            this.btnWindow.Text = "Capture Selected Windows";
            this.btnWindow.LeftMouseClick += new System.EventHandler(this.btnWindow_Click);
            this.btnWindow.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnWindow.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnRegion
            // 
            this.btnRegion.BackColor = System.Drawing.Color.DarkGray;
            this.btnRegion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegion.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRegion.DrawBorder = false;
            this.btnRegion.Location = new System.Drawing.Point(8, 39);
            this.btnRegion.Margin = new System.Windows.Forms.Padding(4);
            this.btnRegion.MouseEnterImage = global::ScreenSharp.Properties.Resources.RegionIllum;
            this.btnRegion.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Region;
            this.btnRegion.Name = "btnRegion";
            this.btnRegion.Size = new System.Drawing.Size(64, 59);
            this.btnRegion.TabIndex = 8;
            this.btnRegion.Text = "Capture Region";
            this.btnRegion.LeftMouseClick += new System.EventHandler(this.btnRegion_Click);
            this.btnRegion.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnRegion.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnEllipse
            // 
            this.btnEllipse.BackColor = System.Drawing.Color.DarkGray;
            this.btnEllipse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEllipse.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEllipse.DrawBorder = false;
            this.btnEllipse.Location = new System.Drawing.Point(368, 39);
            this.btnEllipse.Margin = new System.Windows.Forms.Padding(4);
            this.btnEllipse.MouseEnterImage = global::ScreenSharp.Properties.Resources.EllipseIllum;
            this.btnEllipse.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Ellipse;
            this.btnEllipse.Name = "btnEllipse";
            this.btnEllipse.Size = new System.Drawing.Size(64, 59);
            this.btnEllipse.TabIndex = 15;
            this.btnEllipse.Text = "Capture Elliptical Region";
            this.btnEllipse.LeftMouseClick += new System.EventHandler(this.btnEllipse_LeftMouseClick);
            this.btnEllipse.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnEllipse.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnCustomRegion
            // 
            this.btnCustomRegion.BackColor = System.Drawing.Color.DarkGray;
            this.btnCustomRegion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCustomRegion.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCustomRegion.DrawBorder = false;
            this.btnCustomRegion.Location = new System.Drawing.Point(440, 39);
            this.btnCustomRegion.Margin = new System.Windows.Forms.Padding(4);
            this.btnCustomRegion.MouseEnterImage = global::ScreenSharp.Properties.Resources.PolyIllum;
            this.btnCustomRegion.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Poly;
            this.btnCustomRegion.Name = "btnCustomRegion";
            this.btnCustomRegion.Size = new System.Drawing.Size(64, 59);
            this.btnCustomRegion.TabIndex = 16;
            this.btnCustomRegion.Text = "Capture Drawn Region";
            this.btnCustomRegion.LeftMouseClick += new System.EventHandler(this.btnCustomRegion_LeftMouseClick);
            this.btnCustomRegion.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnCustomRegion.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackColor = System.Drawing.Color.DarkGray;
            this.btnMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinimize.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnMinimize.DrawBorder = false;
            this.btnMinimize.Location = new System.Drawing.Point(584, 39);
            this.btnMinimize.Margin = new System.Windows.Forms.Padding(4);
            this.btnMinimize.MouseEnterImage = global::ScreenSharp.Properties.Resources.MinimizeIllum;
            this.btnMinimize.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Minimize;
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(64, 59);
            this.btnMinimize.TabIndex = 17;
            this.btnMinimize.Text = "Minimize To Tray";
            this.btnMinimize.LeftMouseClick += new System.EventHandler(this.btnMinimize_LeftMouseClick);
            this.btnMinimize.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnMinimize.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.cmsNotify;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Brightfield Capture";
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // cmsNotify
            // 
            this.cmsNotify.BackColor = System.Drawing.Color.Silver;
            this.cmsNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCapture,
            this.toolStripSeparator1,
            this.tsmiHide,
            this.tsmiShow,
            this.toolStripSeparator2,
            this.tsmiSettings,
            this.tsmiExit});
            this.cmsNotify.Name = "cmsNotify";
            this.cmsNotify.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsNotify.Size = new System.Drawing.Size(173, 136);
            // 
            // tsmiCapture
            // 
            this.tsmiCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFullScreen,
            this.tsmiAllScreens,
            this.tsmiWindow,
            this.tsmiRectRegion,
            this.tsmiEllipseRegion,
            this.tsmiDrawnRegion});
            this.tsmiCapture.Name = "tsmiCapture";
            this.tsmiCapture.Size = new System.Drawing.Size(172, 24);
            this.tsmiCapture.Text = "Capture";
            // 
            // tsmiFullScreen
            // 
            this.tsmiFullScreen.Name = "tsmiFullScreen";
            this.tsmiFullScreen.Size = new System.Drawing.Size(195, 24);
            this.tsmiFullScreen.Text = "Full-Screen";
            this.tsmiFullScreen.Click += new System.EventHandler(this.tsmiFullScreen_Click);
            // 
            // tsmiAllScreens
            // 
            this.tsmiAllScreens.Name = "tsmiAllScreens";
            this.tsmiAllScreens.Size = new System.Drawing.Size(195, 24);
            this.tsmiAllScreens.Text = "All-Screens";
            this.tsmiAllScreens.Click += new System.EventHandler(this.tsmiAllScreens_Click);
            // 
            // tsmiWindow
            // 
            this.tsmiWindow.Name = "tsmiWindow";
            this.tsmiWindow.Size = new System.Drawing.Size(195, 24);
            this.tsmiWindow.Text = "Windows";
            this.tsmiWindow.Click += new System.EventHandler(this.tsmiWindow_Click);
            // 
            // tsmiRectRegion
            // 
            this.tsmiRectRegion.Name = "tsmiRectRegion";
            this.tsmiRectRegion.Size = new System.Drawing.Size(195, 24);
            this.tsmiRectRegion.Text = "Rectangle Region";
            this.tsmiRectRegion.Click += new System.EventHandler(this.tsmiRectRegion_Click);
            // 
            // tsmiEllipseRegion
            // 
            this.tsmiEllipseRegion.Name = "tsmiEllipseRegion";
            this.tsmiEllipseRegion.Size = new System.Drawing.Size(195, 24);
            this.tsmiEllipseRegion.Text = "Elliptical Region";
            this.tsmiEllipseRegion.Click += new System.EventHandler(this.tsmiEllipseRegion_Click);
            // 
            // tsmiDrawnRegion
            // 
            this.tsmiDrawnRegion.Name = "tsmiDrawnRegion";
            this.tsmiDrawnRegion.Size = new System.Drawing.Size(195, 24);
            this.tsmiDrawnRegion.Text = "Drawn Region";
            this.tsmiDrawnRegion.Click += new System.EventHandler(this.tsmiDrawnRegion_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmiHide
            // 
            this.tsmiHide.Name = "tsmiHide";
            this.tsmiHide.Size = new System.Drawing.Size(172, 24);
            this.tsmiHide.Text = "Hide";
            this.tsmiHide.Click += new System.EventHandler(this.tsmiHide_Click);
            // 
            // tsmiShow
            // 
            this.tsmiShow.Name = "tsmiShow";
            this.tsmiShow.Size = new System.Drawing.Size(172, 24);
            this.tsmiShow.Text = "Show";
            this.tsmiShow.Visible = false;
            this.tsmiShow.Click += new System.EventHandler(this.tsmiShow_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmiSettings
            // 
            this.tsmiSettings.Name = "tsmiSettings";
            this.tsmiSettings.Size = new System.Drawing.Size(172, 24);
            this.tsmiSettings.Text = "Settings/Info...";
            this.tsmiSettings.Click += new System.EventHandler(this.tsmiSettings_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(172, 24);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // btnAllAppWindows
            // 
            this.btnAllAppWindows.BackColor = System.Drawing.Color.DarkGray;
            this.btnAllAppWindows.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAllAppWindows.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAllAppWindows.DrawBorder = false;
            this.btnAllAppWindows.Location = new System.Drawing.Point(152, 39);
            this.btnAllAppWindows.Margin = new System.Windows.Forms.Padding(4);
            this.btnAllAppWindows.MouseEnterImage = global::ScreenSharp.Properties.Resources.AppWindowIllum;
            this.btnAllAppWindows.MouseLeaveImage = global::ScreenSharp.Properties.Resources.AppWindow;
            this.btnAllAppWindows.Name = "btnAllAppWindows";
            this.btnAllAppWindows.Size = new System.Drawing.Size(64, 59);
            this.btnAllAppWindows.TabIndex = 18;
            this.btnAllAppWindows.Text = "Capture All App Windows";
            this.btnAllAppWindows.LeftMouseClick += new System.EventHandler(this.btnAllAppWindows_LeftMouseClick);
            this.btnAllAppWindows.MouseEnter += new System.EventHandler(this.Buttons_MouseEnter);
            this.btnAllAppWindows.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            // 
            // MainForm
            // 
            this.AllowDrag = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(728, 105);
            this.Controls.Add(this.btnAllAppWindows);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnCustomRegion);
            this.Controls.Add(this.btnEllipse);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnAllScreens);
            this.Controls.Add(this.btnFullScreen);
            this.Controls.Add(this.btnWindow);
            this.Controls.Add(this.btnRegion);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "MainForm";
            this.Text = "ScreenSharp";
            this.cmsNotify.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private RolloverButton btnRegion;
        private RolloverButton btnWindow;
        private RolloverButton btnFullScreen;
        private RolloverButton btnAllScreens;
        private RolloverButton btnSettings;
        private RolloverButton btnClose;
        private System.Windows.Forms.Label lblTitle;
        private RolloverButton btnEllipse;
        private RolloverButton btnCustomRegion;
        private RolloverButton btnMinimize;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip cmsNotify;
        private System.Windows.Forms.ToolStripMenuItem tsmiCapture;
        private System.Windows.Forms.ToolStripMenuItem tsmiFullScreen;
        private System.Windows.Forms.ToolStripMenuItem tsmiWindow;
        private System.Windows.Forms.ToolStripMenuItem tsmiRectRegion;
        private System.Windows.Forms.ToolStripMenuItem tsmiEllipseRegion;
        private System.Windows.Forms.ToolStripMenuItem tsmiDrawnRegion;
        private System.Windows.Forms.ToolStripMenuItem tsmiAllScreens;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiHide;
        private System.Windows.Forms.ToolStripMenuItem tsmiShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiSettings;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private RolloverButton btnAllAppWindows;
    }
}
