using ScreenSharp.AppControls;
using ScreenSharp.AppLevel;
using ScreenSharp.DrawnCapture;
using ScreenSharp.HotKeying;
using ScreenSharp.MiscClasses;
using ScreenSharp.Properties;
using ScreenSharp.WindowCapture;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ScreenSharp.Forms
{
    /// <summary>
    /// Main form class
    /// </summary>
    public class MainForm : StyledForm
    {
        HotKeyManager _hkManager = new HotKeyManager();
        bool _instaCapturing;
        readonly string[] _args;

        IContainer components;
        RolloverButton btnRegion;
        RolloverButton btnWindow;
        RolloverButton btnFullScreen;
        RolloverButton btnAllScreens;
        RolloverButton btnSettings;
        RolloverButton btnExit;
        Label lblTitle;
        RolloverButton btnEllipse;
        RolloverButton btnCustomRegion;
        RolloverButton btnMinimize;
        NotifyIcon notifyIcon;
        ContextMenuStrip cmsNotify;
        ToolStripMenuItem tsmiCapture;
        ToolStripMenuItem tsmiFullScreen;
        ToolStripMenuItem tsmiWindow;
        ToolStripMenuItem tsmiRectRegion;
        ToolStripMenuItem tsmiEllipseRegion;
        ToolStripMenuItem tsmiDrawnRegion;
        ToolStripMenuItem tsmiAllScreens;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem tsmiHide;
        ToolStripMenuItem tsmiShow;
        ToolStripSeparator toolStripSeparator2;
        ToolStripMenuItem tsmiSettings;
        ToolStripMenuItem tsmiExit;
        RolloverButton btnAllAppWindows;
        ToolStripMenuItem tsmiAllAppWindows;
        RolloverButton btnInfo;

        #region =====[ Constructor(s) ]=====

        /// <summary>
        /// Constructs a MainForm instance
        /// </summary>
        public MainForm(string[] args)
        {
            _args = args;
            AppState.Setup("Global", Misc.AppStateFileName);
            Application.ApplicationExit += Application_ApplicationExit;

            InitializeComponent();

#if !DEBUG 
            Misc.CheckForUpdates();
#endif

            LoadSettingsAndDefaults();

            lblTitle.Text = Application.ProductName;
            tsmiCapture.DropDown.BackColor = Color.Silver;
            CheckForInstantCommand();

            LoadHotKeys();
            if (_instaCapturing)
                ShowInTaskbar = false;
        }

        #endregion

        #region =====[ Private Properties ]=====

        /// <summary>
        /// Gets or sets whether a capture is in progress
        /// </summary>
        bool Capturing
        {
            get { return !tsmiCapture.Enabled; }
            set { tsmiCapture.Enabled = !value; }
        }

        #endregion
       
        #region =====[ Private/Protected Methods ]======

        /// <summary>
        /// Deals with the capture hotkeys when not currently capturing
        /// </summary>        
        protected override void WndProc(ref Message m)
        {
            if (_hkManager != null && !Capturing)
            {
                string hotKeyName = _hkManager.GetHotKeyName(m);
                switch ( hotKeyName )
                {
                    case "Region":
                        CaptureRegion(false);
                        break;
                    case "FullScreen":
                        CapturePrimaryScreen();
                        break;
                    case "Window":
                        CaptureWindow();
                        break;
                    case "AllScreens":
                        CaptureAllScreens();
                        break;
                    case "AllAppWindows":
                        CaptureAllAppWindows();
                        break;
                }
            }
            base.WndProc(ref m);
        }        

        void Application_ApplicationExit(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            if (!_instaCapturing)
            {
                _hkManager.SaveToFile(Misc.HotKeysFileName);

                Settings.Default.MainFormPos = Location;
                Settings.Default.Save();
                AppState.Modify.SaveChanges();
            }
        }

        void CheckForInstantCommand()
        {
            foreach (string arg in _args)
            {
                string lower = arg.ToLower();
                switch (lower)
                {
                    case "-instant0":
                        _instaCapturing = true;
                        Opacity = 0;
                        CaptureWindow();
                        break;
                    case "-instant1":
                        _instaCapturing = true;
                        Opacity = 0;
                        CaptureFullScreen();
                        return;
                    case "-instant2":
                        _instaCapturing = true;
                        Opacity = 0;
                        CaptureRegion(false);
                        return;
                    case "-instant3":
                        _instaCapturing = true;
                        Opacity = 0;
                        CaptureRegion(true);
                        return;
                    case "-instant4":
                        _instaCapturing = true;
                        Opacity = 0;
                        CaptureDrawnRegion();
                        return;
                }
            }
        }

        /// <summary>
        /// Unminimizes the MainForm from tray mode
        /// </summary>
        public void UnMinimize()
        {
            Show();
            notifyIcon.Visible = false;
            tsmiHide.Visible = true;
            tsmiShow.Visible = false;

            NativeMethods.SetForegroundWindow(Handle);
        }

        void LoadHotKeys()
        {
            if (!DesignMode && Handle != IntPtr.Zero)
            {
                string fileName = Misc.HotKeysFileName;

                if (File.Exists(fileName))
                {
                    _hkManager = HotKeyManager.LoadFromFile(fileName);
                    _hkManager.WindowHandle = Handle;
                }
                else
                {
                    _hkManager = new HotKeyManager(Handle);
                    Misc.SetDefaultHotKeys2(_hkManager);
                }

                UpdateHotKeyShortcutStrings();
                try
                {
                    _hkManager.RegisterAll();
                }
                catch (Win32Exception ex)
                {
                    if (!_instaCapturing)
                        Misc.ShowError(ex.Message);
                }
            }
        }

        void OpenSettingsDialog()
        {
            using (SettingsForm frmSettings = new SettingsForm(_hkManager))
                frmSettings.ShowDialog();

            TopMost = Settings.Default.TopMost;
            UpdateHotKeyShortcutStrings();
            ShowIfNotInTray();
        }

        void UpdateHotKeyShortcutStrings()
        {
            KeySequence keySeq = _hkManager.GetSequenceFromName("Region");
            tsmiRectRegion.ShortcutKeyDisplayString = keySeq.ToString();

            keySeq = _hkManager.GetSequenceFromName("FullScreen");
            tsmiFullScreen.ShortcutKeyDisplayString = keySeq.ToString();

            keySeq = _hkManager.GetSequenceFromName("AllScreens");
            tsmiAllScreens.ShortcutKeyDisplayString = keySeq.ToString();

            keySeq = _hkManager.GetSequenceFromName("Window");
            tsmiWindow.ShortcutKeyDisplayString = keySeq.ToString();

            keySeq = _hkManager.GetSequenceFromName("AllAppWindows");
            tsmiAllAppWindows.ShortcutKeyDisplayString = keySeq.ToString();
        }

        void CaptureFullScreen()
        {
            Capturing = true;
            Hide();

            WindCapManager capManager = new WindCapManager
            {
                CapMode = CaptureMode.Screens,
                OutlineColor = Settings.Default.OutlineColor,
                OutlineStyle = OutlineStyle.OutlineInner,
                OutlineThickness = 15,
                Enabled = true
            };

            capManager.Clicked += Window_Clicked;
        }
        void CaptureAllScreens()
        {
            Capturing = true;
            Hide();

            Misc.PlaySoundAsync(Resources.Click);
            Thread.Sleep(Settings.Default.PaintTime);

            // Capture all screens            
            Bitmap bitmap = DrawHelpers.CaptureAllScreens();

            SaveImageToFile(bitmap, "All Screens Capture");

            if (_instaCapturing)
                Close();

        }

        void CaptureRegion(bool useEllipse)
        {
            Capturing = true;
            Hide();

            RegionForm frmRegion = new RegionForm(useEllipse);
            frmRegion.FormClosed += (s, e) =>
            {
                if (frmRegion.Cancelled)
                {
                    Misc.PlaySoundAsync(Resources.Cancel);
                    frmRegion.Dispose();
                    ShowIfNotInTray();
                    Capturing = false;
                }
                else
                {
                    Misc.PlaySoundAsync(Resources.Click);
                    Bitmap bitmap = frmRegion.GetCapture();
                    frmRegion.Dispose();
                    SaveImageToFile(bitmap, "Region Capture");
                }

                if (_instaCapturing)
                    Close();
            };

            frmRegion.Show();
        }

        void CaptureAllAppWindows()
        {
            Capturing = true;
            Hide();

            Misc.PlaySoundAsync(Resources.Click);
            Thread.Sleep(Settings.Default.PaintTime);

            // Capture all app windows
            Bitmap bitmap = DrawHelpers.CaptureAllAppWindows();
            SaveImageToFile(bitmap, "All App Windows Capture");

            Capturing = false;
            if (_instaCapturing)
                Close();
        }

        void CapturePrimaryScreen()
        {
            Capturing = true;
            Hide();

            Misc.PlaySoundAsync(Resources.Click);
            Thread.Sleep(Settings.Default.PaintTime);

            // Capture full screen screen
            Bitmap bitmap = DrawHelpers.CaptureFullScreen(0);
            SaveImageToFile(bitmap, "FullScreen Capture");

            if (_instaCapturing)
                Close();
        }

        void CaptureDrawnRegion()
        {
            Capturing = true;
            Hide();

            CustomRegionForm frmRegion = new CustomRegionForm();
            frmRegion.BackColor = Settings.Default.OutlineColor;
            frmRegion.FormClosed += (s2, e2) =>
            {
                if (frmRegion.Cancelled)
                {
                    Misc.PlaySoundAsync(Resources.Cancel);
                    frmRegion.Dispose();
                    ShowIfNotInTray();
                    Capturing = false;
                }
                else
                {
                    Misc.PlaySoundAsync(Resources.Click);
                    Thread.Sleep(Settings.Default.PaintTime);
                    Bitmap bitmap = frmRegion.CaptureRegion();
                    frmRegion.Dispose();
                    SaveImageToFile(bitmap, "Region Capture");
                }

                if (_instaCapturing)
                    Close();
            };

            frmRegion.Show();
        }
        void CaptureWindow()
        {
            Capturing = true;
            Hide();

            WindCapManager capManager = new WindCapManager
            {
                OutlineColor = Settings.Default.OutlineColor,
                OutlineStyle = OutlineStyle.OutlineCenter,
            };
            capManager.Clicked += Window_Clicked;
            capManager.Enabled = true;
        }

        void Window_Clicked(object sender, WindowClickedEventArgs e)
        {
            WindCapManager manager = (WindCapManager)sender;

            if (e.ClickType == ClickFunction.Cancel)
            {
                Misc.PlaySoundAsync(Resources.Cancel);
                ShowIfNotInTray();
                manager.Dispose();
                Capturing = false;
            }
            else if (e.ClickType == ClickFunction.Capture)
            {
                Misc.PlaySoundAsync(Resources.Click);
                Bitmap bitmap = manager.Capture();

                manager.Dispose();

                string desiredName = e.CaptureMode == CaptureMode.VisibleWindows
                    ? "Window Capture"
                    : "FullScreen Capture";

                SaveImageToFile(bitmap, desiredName);
            }
            else
                Misc.PlaySoundAsync(Resources.Cancel);

            if (_instaCapturing && e.ClickType != ClickFunction.Clear)
                Close();
        }

        void LoadSettingsAndDefaults()
        {
            TopMost = Settings.Default.TopMost;
            btnAllScreens.MouseEnterImage = DrawHelpers.GetAllScreensButtonImage(true);
            btnAllScreens.MouseLeaveImage = DrawHelpers.GetAllScreensButtonImage(false);

            // If no main form position was saved, center the form
            if (Settings.Default.MainFormPos == Point.Empty)
                CenterToScreen();
            else
                Location = Settings.Default.MainFormPos;
        }

        void ShowIfNotInTray()
        {
            if (!notifyIcon.Visible)
                Show();
        }

        void SaveImageToFile(Bitmap bitmap, string desiredName)
        {
            if (Settings.Default.SaveModeIndex == 0)
            {
                using (SaveImageForm frmSave = new SaveImageForm(bitmap))
                {
                    frmSave.DesiredName = desiredName;
                    frmSave.ShowDialog();
                }
                ShowIfNotInTray();
                Capturing = false;
            }
            else if (Settings.Default.SaveModeIndex == 1)
            {
                SharpPathing.OpenSaveFileDialog(desiredName, bitmap);
                ShowIfNotInTray();
                Capturing = false;
            }
            else if (Settings.Default.SaveModeIndex == 2)
            {
                if (SharpPathing.CreateSaveDirectory())
                {
                    try
                    {
                        string fileName = desiredName + '.' + Settings.Default.AutoSaveFormat;
                        string savePath = Path.Combine(Settings.Default.AutoSavePath, fileName);

                        savePath = SharpPathing.GetNextName(savePath, false);

                        System.Drawing.Imaging.ImageFormat imgFormat = SharpPathing.ExtensionToImageFormat(Settings.Default.AutoSaveFormat);
                        bitmap.Save(savePath, imgFormat);

                        SharpPathing.AutoOpenScreenshot(savePath);
                    }
                    catch (Exception ex)
                    {
                        Misc.ShowError(ex.Message);
                    }
                }
                ShowIfNotInTray();
                Capturing = false;
            }

            if (Settings.Default.CopyToClipboard)
                Clipboard.SetImage(bitmap);
            // The clipboard serves the bitmap when asked, and the preview's colour picker may
            // still show it, so only a bitmap that neither holds is released.
            else if (Settings.Default.SaveModeIndex != 0)
                bitmap.Dispose();
        }

        #endregion

        #region =====[ Sharp Component Events ]=====

        void btnWindow_Click(object sender, EventArgs e)
        {
            CaptureWindow();
        }

        void btnRegion_Click(object sender, EventArgs e)
        {
            CaptureRegion(false);
        }

        void btnAllAppWindows_Click(object sender, EventArgs e)
        {
            CaptureAllAppWindows();
        }

        void btnFullScreen_Click(object sender, EventArgs e)
        {
            CaptureFullScreen();
        }

        void btnAllScreens_Click(object sender, EventArgs e)
        {
            CaptureAllScreens();
        }

        void btnEllipse_Click(object sender, EventArgs e)
        {
            CaptureRegion(true);
        }

        void btnCustomRegion_Click(object sender, EventArgs e)
        {
            CaptureDrawnRegion();
        }

        void btnSettings_Click(object sender, EventArgs e)
        {
            OpenSettingsDialog();
        }

        void btnMinimize_Click(object sender, EventArgs e)
        {
            Hide();
            notifyIcon.Visible = true;
            tsmiHide.Visible = false;
            tsmiShow.Visible = true;
        }
        void btnInfo_LeftMouseClick(object sender, EventArgs e)
        {
            using (AboutForm about = new AboutForm())
            {
                about.TopMost = TopMost;
                about.ShowDialog();
            }
        }
        void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        #endregion

        #region =====[ Other Events ]=====

        void Buttons_MouseEnter(object sender, EventArgs e)
        {
            lblTitle.Text = ((Control)sender).Text;
        }

        void Buttons_MouseLeave(object sender, EventArgs e)
        {
            lblTitle.Text = Application.ProductName;
        }

        void tsmiShow_Click(object sender, EventArgs e)
        {
            UnMinimize();
        }

        void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UnMinimize();
            }
        }

        #endregion    

        #region =====[ Designer ]=====

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            lblTitle = new Label();
            btnExit = new RolloverButton();
            btnSettings = new RolloverButton();
            btnAllScreens = new RolloverButton();
            btnFullScreen = new RolloverButton();
            btnWindow = new RolloverButton();
            btnRegion = new RolloverButton();
            btnEllipse = new RolloverButton();
            btnCustomRegion = new RolloverButton();
            btnMinimize = new RolloverButton();
            notifyIcon = new NotifyIcon(components);
            cmsNotify = new ContextMenuStrip(components);
            tsmiCapture = new ToolStripMenuItem();
            tsmiFullScreen = new ToolStripMenuItem();
            tsmiAllScreens = new ToolStripMenuItem();
            tsmiWindow = new ToolStripMenuItem();
            tsmiRectRegion = new ToolStripMenuItem();
            tsmiEllipseRegion = new ToolStripMenuItem();
            tsmiDrawnRegion = new ToolStripMenuItem();
            tsmiAllAppWindows = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            tsmiHide = new ToolStripMenuItem();
            tsmiShow = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            tsmiSettings = new ToolStripMenuItem();
            tsmiExit = new ToolStripMenuItem();
            btnAllAppWindows = new RolloverButton();
            btnInfo = new RolloverButton();
            cmsNotify.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTitle.BackColor = Color.DimGray;
            lblTitle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.FromArgb(28, 28, 28);
            lblTitle.Location = new Point(6, 2);
            lblTitle.Margin = new Padding(0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(587, 28);
            lblTitle.TabIndex = 14;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnExit
            // 
            btnExit.BackColor = Color.DarkGray;
            btnExit.Cursor = Cursors.Hand;
            btnExit.DialogResult = DialogResult.OK;
            btnExit.DrawBorder = false;
            btnExit.Location = new Point(546, 32);
            btnExit.MouseEnterImage = Resources.CloseIllum;
            btnExit.MouseLeaveImage = Resources.Close;
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(48, 48);
            btnExit.TabIndex = 13;
            btnExit.Text = "Exit";
            btnExit.LeftMouseClick += btnExit_Click;
            btnExit.MouseEnter += Buttons_MouseEnter;
            btnExit.MouseLeave += Buttons_MouseLeave;
            // 
            // btnSettings
            // 
            btnSettings.BackColor = Color.DarkGray;
            btnSettings.Cursor = Cursors.Hand;
            btnSettings.DialogResult = DialogResult.OK;
            btnSettings.DrawBorder = false;
            btnSettings.Location = new Point(384, 32);
            btnSettings.MouseEnterImage = Resources.SettingsIllum;
            btnSettings.MouseLeaveImage = Resources.Settings;
            btnSettings.Name = "btnSettings";
            btnSettings.Size = new Size(48, 48);
            btnSettings.TabIndex = 12;
            btnSettings.Text = "Settings";
            btnSettings.LeftMouseClick += btnSettings_Click;
            btnSettings.MouseEnter += Buttons_MouseEnter;
            btnSettings.MouseLeave += Buttons_MouseLeave;
            // 
            // btnAllScreens
            // 
            btnAllScreens.BackColor = Color.DarkGray;
            btnAllScreens.Cursor = Cursors.Hand;
            btnAllScreens.DialogResult = DialogResult.OK;
            btnAllScreens.DrawBorder = false;
            btnAllScreens.Location = new Point(222, 32);
            btnAllScreens.MouseEnterImage = null;
            btnAllScreens.MouseLeaveImage = null;
            btnAllScreens.Name = "btnAllScreens";
            btnAllScreens.Size = new Size(48, 48);
            btnAllScreens.TabIndex = 11;
            btnAllScreens.Text = "Capture All Screens";
            btnAllScreens.LeftMouseClick += btnAllScreens_Click;
            btnAllScreens.MouseEnter += Buttons_MouseEnter;
            btnAllScreens.MouseLeave += Buttons_MouseLeave;
            // 
            // btnFullScreen
            // 
            btnFullScreen.BackColor = Color.DarkGray;
            btnFullScreen.Cursor = Cursors.Hand;
            btnFullScreen.DialogResult = DialogResult.OK;
            btnFullScreen.DrawBorder = false;
            btnFullScreen.Location = new Point(168, 32);
            btnFullScreen.MouseEnterImage = Resources.FullScreenIllum;
            btnFullScreen.MouseLeaveImage = Resources.FullScreen;
            btnFullScreen.Name = "btnFullScreen";
            btnFullScreen.Size = new Size(48, 48);
            btnFullScreen.TabIndex = 10;
            btnFullScreen.Text = "Capture Full-Screen";
            btnFullScreen.LeftMouseClick += btnFullScreen_Click;
            btnFullScreen.MouseEnter += Buttons_MouseEnter;
            btnFullScreen.MouseLeave += Buttons_MouseLeave;
            // 
            // btnWindow
            // 
            btnWindow.BackColor = Color.DarkGray;
            btnWindow.Cursor = Cursors.Hand;
            btnWindow.DialogResult = DialogResult.OK;
            btnWindow.DrawBorder = false;
            btnWindow.Location = new Point(60, 32);
            btnWindow.MouseEnterImage = Resources.WindowIllum;
            btnWindow.MouseLeaveImage = Resources.Window;
            btnWindow.Name = "btnWindow";
            btnWindow.Size = new Size(48, 48);
            btnWindow.TabIndex = 9;
            btnWindow.Text = "Capture Selected Windows";
            btnWindow.LeftMouseClick += btnWindow_Click;
            btnWindow.MouseEnter += Buttons_MouseEnter;
            btnWindow.MouseLeave += Buttons_MouseLeave;
            // 
            // btnRegion
            // 
            btnRegion.BackColor = Color.DarkGray;
            btnRegion.Cursor = Cursors.Hand;
            btnRegion.DialogResult = DialogResult.OK;
            btnRegion.DrawBorder = false;
            btnRegion.Location = new Point(6, 32);
            btnRegion.MouseEnterImage = Resources.RegionIllum;
            btnRegion.MouseLeaveImage = Resources.Region;
            btnRegion.Name = "btnRegion";
            btnRegion.Size = new Size(48, 48);
            btnRegion.TabIndex = 8;
            btnRegion.Text = "Capture Region";
            btnRegion.LeftMouseClick += btnRegion_Click;
            btnRegion.MouseEnter += Buttons_MouseEnter;
            btnRegion.MouseLeave += Buttons_MouseLeave;
            // 
            // btnEllipse
            // 
            btnEllipse.BackColor = Color.DarkGray;
            btnEllipse.Cursor = Cursors.Hand;
            btnEllipse.DialogResult = DialogResult.OK;
            btnEllipse.DrawBorder = false;
            btnEllipse.Location = new Point(276, 32);
            btnEllipse.MouseEnterImage = Resources.EllipseIllum;
            btnEllipse.MouseLeaveImage = Resources.Ellipse;
            btnEllipse.Name = "btnEllipse";
            btnEllipse.Size = new Size(48, 48);
            btnEllipse.TabIndex = 15;
            btnEllipse.Text = "Capture Elliptical Region";
            btnEllipse.LeftMouseClick += btnEllipse_Click;
            btnEllipse.MouseEnter += Buttons_MouseEnter;
            btnEllipse.MouseLeave += Buttons_MouseLeave;
            // 
            // btnCustomRegion
            // 
            btnCustomRegion.BackColor = Color.DarkGray;
            btnCustomRegion.Cursor = Cursors.Hand;
            btnCustomRegion.DialogResult = DialogResult.OK;
            btnCustomRegion.DrawBorder = false;
            btnCustomRegion.Location = new Point(330, 32);
            btnCustomRegion.MouseEnterImage = Resources.PolyIllum;
            btnCustomRegion.MouseLeaveImage = Resources.Poly;
            btnCustomRegion.Name = "btnCustomRegion";
            btnCustomRegion.Size = new Size(48, 48);
            btnCustomRegion.TabIndex = 16;
            btnCustomRegion.Text = "Capture Drawn Region";
            btnCustomRegion.LeftMouseClick += btnCustomRegion_Click;
            btnCustomRegion.MouseEnter += Buttons_MouseEnter;
            btnCustomRegion.MouseLeave += Buttons_MouseLeave;
            // 
            // btnMinimize
            // 
            btnMinimize.BackColor = Color.DarkGray;
            btnMinimize.Cursor = Cursors.Hand;
            btnMinimize.DialogResult = DialogResult.OK;
            btnMinimize.DrawBorder = false;
            btnMinimize.Location = new Point(438, 32);
            btnMinimize.MouseEnterImage = Resources.MinimizeIllum;
            btnMinimize.MouseLeaveImage = Resources.Minimize;
            btnMinimize.Name = "btnMinimize";
            btnMinimize.Size = new Size(48, 48);
            btnMinimize.TabIndex = 17;
            btnMinimize.Text = "Minimize To Tray";
            btnMinimize.LeftMouseClick += btnMinimize_Click;
            btnMinimize.MouseEnter += Buttons_MouseEnter;
            btnMinimize.MouseLeave += Buttons_MouseLeave;
            // 
            // notifyIcon
            // 
            notifyIcon.ContextMenuStrip = cmsNotify;
            notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon.Icon");
            notifyIcon.Text = "Fabrikam Capture";
            notifyIcon.MouseClick += notifyIcon_MouseClick;
            // 
            // cmsNotify
            // 
            cmsNotify.BackColor = Color.Silver;
            cmsNotify.Items.AddRange(new ToolStripItem[]
            {
                tsmiCapture,
                toolStripSeparator1,
                tsmiHide,
                tsmiShow,
                toolStripSeparator2,
                tsmiSettings,
                tsmiExit
            });
            cmsNotify.Name = "cmsNotify";
            cmsNotify.RenderMode = ToolStripRenderMode.System;
            cmsNotify.Size = new Size(152, 126);
            // 
            // tsmiCapture
            // 
            tsmiCapture.DropDownItems.AddRange(new ToolStripItem[]
            {
                tsmiFullScreen,
                tsmiAllScreens,
                tsmiWindow,
                tsmiRectRegion,
                tsmiEllipseRegion,
                tsmiDrawnRegion,
                tsmiAllAppWindows
            });
            tsmiCapture.Name = "tsmiCapture";
            tsmiCapture.Size = new Size(151, 22);
            tsmiCapture.Text = "Capture";
            // 
            // tsmiFullScreen
            // 
            tsmiFullScreen.Name = "tsmiFullScreen";
            tsmiFullScreen.Size = new Size(166, 22);
            tsmiFullScreen.Text = "Full-Screen";
            tsmiFullScreen.Click += btnFullScreen_Click;
            // 
            // tsmiAllScreens
            // 
            tsmiAllScreens.Name = "tsmiAllScreens";
            tsmiAllScreens.Size = new Size(166, 22);
            tsmiAllScreens.Text = "All-Screens";
            tsmiAllScreens.Click += btnAllScreens_Click;
            // 
            // tsmiWindow
            // 
            tsmiWindow.Name = "tsmiWindow";
            tsmiWindow.Size = new Size(166, 22);
            tsmiWindow.Text = "Window";
            tsmiWindow.Click += btnWindow_Click;
            // 
            // tsmiRectRegion
            // 
            tsmiRectRegion.Name = "tsmiRectRegion";
            tsmiRectRegion.Size = new Size(166, 22);
            tsmiRectRegion.Text = "Rectangle Region";
            tsmiRectRegion.Click += btnRegion_Click;
            // 
            // tsmiEllipseRegion
            // 
            tsmiEllipseRegion.Name = "tsmiEllipseRegion";
            tsmiEllipseRegion.Size = new Size(166, 22);
            tsmiEllipseRegion.Text = "Elliptical Region";
            tsmiEllipseRegion.Click += btnEllipse_Click;
            // 
            // tsmiDrawnRegion
            // 
            tsmiDrawnRegion.Name = "tsmiDrawnRegion";
            tsmiDrawnRegion.Size = new Size(166, 22);
            tsmiDrawnRegion.Text = "Drawn Region";
            tsmiDrawnRegion.Click += btnCustomRegion_Click;
            // 
            // tsmiAllAppWindows
            // 
            tsmiAllAppWindows.Name = "tsmiAllAppWindows";
            tsmiAllAppWindows.Size = new Size(166, 22);
            tsmiAllAppWindows.Text = "All App Windows";
            tsmiAllAppWindows.Click += btnAllAppWindows_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(148, 6);
            // 
            // tsmiHide
            // 
            tsmiHide.Name = "tsmiHide";
            tsmiHide.Size = new Size(151, 22);
            tsmiHide.Text = "Hide";
            tsmiHide.Click += btnMinimize_Click;
            // 
            // tsmiShow
            // 
            tsmiShow.Name = "tsmiShow";
            tsmiShow.Size = new Size(151, 22);
            tsmiShow.Text = "Show";
            tsmiShow.Visible = false;
            tsmiShow.Click += tsmiShow_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(148, 6);
            // 
            // tsmiSettings
            // 
            tsmiSettings.Name = "tsmiSettings";
            tsmiSettings.Size = new Size(151, 22);
            tsmiSettings.Text = "Settings/Info...";
            tsmiSettings.Click += btnSettings_Click;
            // 
            // tsmiExit
            // 
            tsmiExit.Name = "tsmiExit";
            tsmiExit.Size = new Size(151, 22);
            tsmiExit.Text = "Exit";
            tsmiExit.Click += btnExit_Click;
            // 
            // btnAllAppWindows
            // 
            btnAllAppWindows.BackColor = Color.DarkGray;
            btnAllAppWindows.Cursor = Cursors.Hand;
            btnAllAppWindows.DialogResult = DialogResult.OK;
            btnAllAppWindows.DrawBorder = false;
            btnAllAppWindows.Location = new Point(114, 32);
            btnAllAppWindows.MouseEnterImage = Resources.AppWindowIllum;
            btnAllAppWindows.MouseLeaveImage = Resources.AppWindow;
            btnAllAppWindows.Name = "btnAllAppWindows";
            btnAllAppWindows.Size = new Size(48, 48);
            btnAllAppWindows.TabIndex = 18;
            btnAllAppWindows.Text = "Capture All App Windows";
            btnAllAppWindows.LeftMouseClick += btnAllAppWindows_Click;
            btnAllAppWindows.MouseEnter += Buttons_MouseEnter;
            btnAllAppWindows.MouseLeave += Buttons_MouseLeave;
            // 
            // btnInfo
            // 
            btnInfo.BackColor = Color.DarkGray;
            btnInfo.Cursor = Cursors.Hand;
            btnInfo.DialogResult = DialogResult.OK;
            btnInfo.DrawBorder = false;
            btnInfo.Location = new Point(492, 32);
            btnInfo.MouseEnterImage = Resources.InfoIllum;
            btnInfo.MouseLeaveImage = Resources.Info;
            btnInfo.Name = "btnInfo";
            btnInfo.Size = new Size(48, 48);
            btnInfo.TabIndex = 28;
            btnInfo.Text = "Info";
            btnInfo.LeftMouseClick += btnInfo_LeftMouseClick;
            btnInfo.MouseEnter += Buttons_MouseEnter;
            btnInfo.MouseLeave += Buttons_MouseLeave;
            // 
            // MainForm
            // 
            AllowDrag = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DimGray;
            ClientSize = new Size(601, 85);
            Controls.Add(btnInfo);
            Controls.Add(btnAllAppWindows);
            Controls.Add(btnMinimize);
            Controls.Add(btnCustomRegion);
            Controls.Add(btnEllipse);
            Controls.Add(lblTitle);
            Controls.Add(btnExit);
            Controls.Add(btnSettings);
            Controls.Add(btnAllScreens);
            Controls.Add(btnFullScreen);
            Controls.Add(btnWindow);
            Controls.Add(btnRegion);
            DoubleBuffered = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            Name = "MainForm";
            Text = "ScreenSharp";
            cmsNotify.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
