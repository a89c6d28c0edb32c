/*
 * Runs a small toolbar window that starts screen captures from its buttons, the tray menu,
 * registered hotkeys or a "-instantN" command-line switch, and sends every finished bitmap through
 * SaveImageToFile. The constructor's order matters: update check, exit hook, InitializeComponent,
 * then hotkeys and settings, and the instant switch last, once everything is loaded. Window and
 * full-screen picks end in Window_Clicked, while region and drawn captures end in their forms'
 * FormClosed handlers, so a capture can finish long after the starting method returns. The
 * Capturing property, kept in the tray Capture item's Enabled state, and _instaCapuring are the
 * state shared across all these paths.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using HotKeying;

namespace ScreenSharp
{
    public partial class MainForm : StyledForm
    {
        /// <summary>
        /// Compared with the persisted BootCount; with 5, the check runs on the fifth start and the
        /// counter then resets to 0.
        /// </summary>
        const ushort _UPDATE_FREQUENCY = 5; // Check for updates every "x" number of boots.

        /// <summary>
        /// Starts as a plain manager so WndProc and the exit handler have an object even when
        /// LoadHotKeys skips loading; LoadHotKeys replaces it.
        /// </summary>
        HotKeyManager _hkManager = new HotKeyManager();
        /// <summary>
        /// Set by a command-line switch; it makes every capture path close the form when it ends,
        /// and stops the exit handler from saving hotkeys, position and settings.
        /// </summary>
        bool _instaCapuring = false;
        /// <summary>
        /// Kept only for CheckForInstantCommand, which runs at the end of the constructor.
        /// </summary>
        string[] _args;

        public MainForm(string[] args)
        {
            _args = args;

            AppState.Setup("Global", Misc.AppStateFileName);

            // Runs before InitializeComponent, so BootCount is incremented on every start,
            // including instant-capture runs.
            this.CheckForUpdates();

            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            // Must come before LoadHotKeys and LoadSettingsAndDefaults, which write to the menu
            // items and buttons created here.
            InitializeComponent();

            // LoadHotKeys reads this.Handle, which makes WinForms create the window handle now,
            // before the form is shown, so hotkeys can be registered against it.
            this.LoadHotKeys();
            this.LoadSettingsAndDefaults();

            lblTitle.Text = Application.ProductName;

            // The designer colours only the context menu itself, so the Capture submenu's
            // drop-down is coloured here.
            tsmiCapture.DropDown.BackColor = Color.Silver;

            this.CheckForInstantCommand();
        }

        #region Command Line Methods

        /// <summary>
        /// Arguments are matched case-insensitively, and only the first recognised switch acts
        /// because each branch breaks; unknown arguments are ignored. The mapping is: 0 window
        /// picker, 1 full-screen picker, 2 rectangle region, 3 elliptical region, 4 drawn region.
        /// Opacity 0 keeps the form invisible when it is later shown, and _instaCapuring makes the
        /// capture path close it afterwards.
        /// </summary>
        private void CheckForInstantCommand()
        {
            foreach (string str in _args)
            {
                string str2 = str.ToLower();

                if (str2 == "-instant0")
                {
                    _instaCapuring = true;
                    this.Opacity = 0;
                    this.CaptureWindow();
                    break;
                }
                else if (str2 == "-instant1")
                {
                    _instaCapuring = true;
                    this.Opacity = 0;
                    this.CaptureFullScreen();
                    break;
                }
                else if (str2 == "-instant2")
                {
                    _instaCapuring = true;
                    this.Opacity = 0;
                    this.CaptureRegion(false);
                    break;
                }
                else if (str2 == "-instant3")
                {
                    _instaCapuring = true;
                    this.Opacity = 0;
                    this.CaptureRegion(true);
                    break;
                }
                else if (str2 == "-instant4")
                {
                    _instaCapuring = true;
                    this.Opacity = 0;
                    this.CaptureDrawnRegion();
                    break;
                }
            }
        }

        #endregion
        #region Update Checker Methods

        /// <summary>
        /// The counter is only reset when a check actually starts; with CheckForUpdates off it
        /// keeps climbing. Example: BootCount 4 becomes 5, 5 &gt;= 5, the check begins and
        /// BootCount goes back to 0. Nothing is saved here; the exit handler writes the settings.
        /// </summary>
        private void CheckForUpdates()
        {
            Properties.Settings.Default.BootCount++;

            if (Properties.Settings.Default.CheckForUpdates && Properties.Settings.Default.BootCount >= _UPDATE_FREQUENCY)
            {
                UpdateChecker checker = new UpdateChecker(Properties.Resources.DownloadLink, Properties.Resources.UpdatePage);
                
                checker.BeginChecking(true);

                Properties.Settings.Default.BootCount = 0;
            }
        }

        #endregion
        #region Load/Unload Methods

        /// <summary>
        /// Undoes tsmiHide_Click: shows the form, removes the tray icon and swaps the Hide/Show
        /// menu items back.
        /// </summary>
        public void UnMinimize()
        {
            this.Show();

            notifyIcon.Visible = false;
            tsmiHide.Visible = true;
            tsmiShow.Visible = false;

            // When clicked in tray, force explorer to set this 
            // main window as the foreground window. Since hiding it 
            // seems to move it to the bottom (invisible)
            NativeMethods.SetForegroundWindow(this.Handle);
        }

        /// <summary>
        /// Skipped in design mode. A manager loaded from file is bound to this window's handle so
        /// its hotkey messages reach WndProc; with no file, a new manager gets the default keys.
        /// Shortcut text is set before registering, so the menu shows the keys even when
        /// registration fails, and a failure only shows an error.
        /// </summary>
        private void LoadHotKeys()
        {
            if (!this.DesignMode)
                if (this.Handle != IntPtr.Zero)
                {
                    string fileName = Misc.HotKeysFileName;

                    if (System.IO.File.Exists(fileName))
                    {
                        _hkManager = HotKeyManager.LoadFromFile(fileName);
                        _hkManager.WindowHandle = this.Handle;
                    }
                    else
                    {
                        _hkManager = new HotKeyManager(this.Handle);
                        Misc.SetDefaultHotKeys2(_hkManager);
                    }

                    UpdateHotKeyShortcutStrings();

                    try
                    {
                        _hkManager.RegisterAll();
                    }
                    catch (System.ComponentModel.Win32Exception ex)
                    {
                        Misc.ShowError(ex.Message);
                    }
                }
        }

        /// <summary>
        /// The dialog gets the same _hkManager, so shortcut strings are refreshed afterwards, and
        /// TopMost is re-read because the dialog may change it. The form reappears only if it was
        /// not hidden to the tray.
        /// </summary>
        private void OpenSettingsDialog()
        {
            this.Hide();
            using (SettingsForm settings = new SettingsForm(_hkManager))
            {
                settings.ShowDialog();
            }
            this.TopMost = Properties.Settings.Default.TopMost;

            this.UpdateHotKeyShortcutStrings();
            this.ShowIfNotInTray();
        }

        /// <summary>
        /// The All Screens button images are built in code; the designer leaves them null. A stored
        /// position of Point.Empty counts as none, so a form saved at exactly (0,0) is centred
        /// again.
        /// </summary>
        private void LoadSettingsAndDefaults()
        {
            this.TopMost = Properties.Settings.Default.TopMost;

            btnAllScreens.MouseEnterImage = DrawHelpers.GetAllScreensButtonImage(true);
            btnAllScreens.MouseLeaveImage = DrawHelpers.GetAllScreensButtonImage(false);

            if (Properties.Settings.Default.MainFormPos.Equals(Point.Empty))
                this.CenterToScreen();
            else
                this.Location = Properties.Settings.Default.MainFormPos;
        }

        #endregion
        #region GetNextFileName Method

        /// <summary>
        /// Finds the smallest number i from 1 up whose file does not exist yet. Example: dir
        /// "C:\Shots", name "Region Capture", format "png", with Region Capture1.png and Region
        /// Capture2.png present, gives i = 3, returning "Region Capture3" for a short name or
        /// "C:\Shots\Region Capture3.png" otherwise. The search stops at the first gap, and it
        /// always tests the AutoSaveFormat extension. If dir is empty or missing, the name is
        /// returned without a number.
        /// </summary>
        public static string GetNextFileName(string dir, string safeFileName, bool shortName)
        {
            if (String.IsNullOrEmpty(dir) || !System.IO.Directory.Exists(dir))
                return safeFileName;

            // Normalises the separator so "C:\Shots" and "C:\Shots\" both end in exactly one
            // backslash.
            dir = dir.TrimEnd('\\') + '\\';

            int i = 1;
            while (System.IO.File.Exists(dir + safeFileName + i.ToString() + "." + Properties.Settings.Default.AutoSaveFormat))
                i++;

            if (shortName) return safeFileName + i.ToString();
            else return (dir + safeFileName + i.ToString() + "." + Properties.Settings.Default.AutoSaveFormat);
        }

        #endregion
        #region Capturing Methods

        /// <summary>
        /// Reached only from the "FullScreen" hotkey; unlike the button, it grabs immediately
        /// without a screen picker.
        /// </summary>
        private void CapturePrimaryScreen()
        {
            this.Hide();
            Misc.PlaySoundAsync(Properties.Resources.Click);
            // The form has just been hidden; waiting PaintTime lets the screen repaint before the
            // grab.
            System.Threading.Thread.Sleep(Properties.Settings.Default.PaintTime);

            Bitmap bmp = DrawHelpers.CaptureFullScreen(0);
            this.SaveImageToFile(bmp, "FullScreen Capture");

            if (_instaCapuring) this.Close();
        }

        private void CaptureAllScreens()
        {
            this.Hide();
            Misc.PlaySoundAsync(Properties.Resources.Click);
            System.Threading.Thread.Sleep(Properties.Settings.Default.PaintTime);

            Bitmap bmp = DrawHelpers.CaptureAllScreens();
            this.SaveImageToFile(bmp, "All Screens Capture");

            if (_instaCapuring) this.Close();
        }

        /// <summary>
        /// Capturing stays set during the grab, so WndProc ignores hotkeys until it finishes.
        /// </summary>
        private void CaptureAllAppWindows()
        {
            Capturing = true;
            this.Hide();
            Misc.PlaySoundAsync(Properties.Resources.Click);
            System.Threading.Thread.Sleep(Properties.Settings.Default.PaintTime);

            Bitmap bmp = DrawHelpers.CaptureAllAppWindows();
            SaveImageToFile(bmp, "All App Windows Capture");

            Capturing = false;
            if (_instaCapuring) this.Close();
        }

        /// <summary>
        /// Returns as soon as the region form is shown; the result is handled in FormClosed. On
        /// cancel the form is restored and Capturing cleared here; on success SaveImageToFile
        /// clears it. The bitmap is taken before the region form is disposed.
        /// </summary>
        private void CaptureRegion(bool useEllipse)
        {
            Capturing = true;
            this.Hide();

            RegionForm frmRegion = new RegionForm(useEllipse);
            frmRegion.FormClosed += (s, e) =>
                {
                    if (frmRegion.Cancelled)
                    {
                        Misc.PlaySoundAsync(Properties.Resources.Cancel);
                        frmRegion.Dispose();
                        this.ShowIfNotInTray();
                        Capturing = false;
                    }
                    else
                    {
                        Misc.PlaySoundAsync(Properties.Resources.Click);

                        Bitmap bitmap = frmRegion.GetCapture();
                        frmRegion.Dispose();

                        this.SaveImageToFile(bitmap, "Region Capture");
                    }

                    if (_instaCapuring) this.Close();
                };
            frmRegion.Show();
        }

        /// <summary>
        /// Works like CaptureRegion, with a freehand form whose background uses the outline colour;
        /// the result is again handled in FormClosed.
        /// </summary>
        private void CaptureDrawnRegion()
        {
            Capturing = true;
            this.Hide();

            // Draw the custom region:
            CustomRegionForm frmRegion = new CustomRegionForm();
            frmRegion.BackColor = Properties.Settings.Default.OutlineColor;
            frmRegion.FormClosed += (s, e) =>
            {
                if (frmRegion.Cancelled)
                {
                    Misc.PlaySoundAsync(Properties.Resources.Cancel);
                    frmRegion.Dispose();
                    this.ShowIfNotInTray();
                    Capturing = false;
                }
                else
                {
                    Misc.PlaySoundAsync(Properties.Resources.Click);
                    System.Threading.Thread.Sleep(Properties.Settings.Default.PaintTime);
                    frmRegion.Dispose();

                    // Now let's save the capture:
                    this.SaveImageToFile(frmRegion.CaptureRegion(), "Region Capture");
                }

                if (_instaCapuring) this.Close();
            };
            frmRegion.Show();
        }

        /// <summary>
        /// No reference to the manager is kept; Window_Clicked gets it as sender and disposes it
        /// once the pick ends.
        /// </summary>
        private void CaptureWindow()
        {
            Capturing = true;
            this.Hide();

            WindCapManager wcMan = new WindCapManager();
            wcMan.OutlineColor = Properties.Settings.Default.OutlineColor;

            wcMan.Clicked += new WindCapManager.WindowClickedEventHandler(Window_Clicked);
            wcMan.Enabled = true;
        }

        /// <summary>
        /// The same picker in screen mode, with an inner 15-pixel outline around the chosen screen.
        /// </summary>
        private void CaptureFullScreen()
        {
            Capturing = true;
            this.Hide();

            WindCapManager wcMan = new WindCapManager();
            wcMan.CaptureMode = CaptureMode.Screens;
            wcMan.OutlineColor = Properties.Settings.Default.OutlineColor;
            wcMan.OutlineStyle = OutlineStyle.Inner;
            wcMan.OutlineThickness = 15;

            wcMan.Clicked += new WindCapManager.WindowClickedEventHandler(Window_Clicked);
            wcMan.Enabled = true;
        }

        /// <summary>
        /// A cancel restores the form, disposes the manager and clears Capturing. A capture takes
        /// the bitmap before disposing and names it by e.CaptureMode. Any other click type only
        /// plays the cancel sound and leaves the manager active. The instant-mode close runs after
        /// every branch.
        /// </summary>
        private void Window_Clicked(object sender, WindowClickedEventArgs e)
        {
            WindCapManager wcMan = (WindCapManager)sender;

            if (e.ClickType == ClickFunction.Cancel)
            {
                Misc.PlaySoundAsync(Properties.Resources.Cancel);
                this.ShowIfNotInTray();

                wcMan.Dispose();
                Capturing = false;
            }
            else if (e.ClickType == ClickFunction.Capture)
            {
                Misc.PlaySoundAsync(Properties.Resources.Click);

                Bitmap bitmap = wcMan.Capture();
                wcMan.Dispose();

                string desiredName = e.CaptureMode == CaptureMode.Window ? "Window Capture" : "FullScreen Capture";

                SaveImageToFile(bitmap, desiredName);
            }
            else
                Misc.PlaySoundAsync(Properties.Resources.Cancel);

            if (_instaCapuring) this.Close();
        }
        #endregion
        #region Saving Methods

        /// <summary>
        /// A visible tray icon means the user hid the form to the tray, so it stays hidden after a
        /// capture.
        /// </summary>
        private void ShowIfNotInTray()
        {
            if (!notifyIcon.Visible)
                this.Show();
        }

        /// <summary>
        /// The suggested name is numbered but has no folder or extension; the dialog supplies
        /// those. The image format follows the chosen filter index, not the typed extension. The
        /// filter index and folder are remembered whenever OK was pressed, even if the save threw.
        /// </summary>
        private static void OpenSaveFileDialog(string desiredName, Bitmap bitmap)
        {
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.Filter = Properties.Resources.SaveFilter;
                dlgSave.FileName = GetNextFileName(Properties.Settings.Default.LastSaveDir, desiredName, true);

                dlgSave.FilterIndex = Properties.Settings.Default.SaveFilterIndex;

                DialogResult result = dlgSave.ShowDialog();

                if (result == DialogResult.OK)
                {
                    System.Drawing.Imaging.ImageFormat imageFormat = Misc.FilterIndexToImageFormat(dlgSave.FilterIndex);
                    try
                    {
                        bitmap.Save(dlgSave.FileName, imageFormat);

                        Misc.AutoOpenFile(dlgSave.FileName);
                    }
                    catch (Exception ex)
                    {
                        Misc.ShowError(ex.Message);
                    }

                    Properties.Settings.Default.SaveFilterIndex = dlgSave.FilterIndex;
                    Properties.Settings.Default.LastSaveDir = System.IO.Path.GetDirectoryName(dlgSave.FileName);
                }
            }
        }

        /// <summary>
        /// SaveModeIndex picks the route: 0 opens the preview form, 1 the save dialog and 2
        /// auto-saves. Each branch shows the form again unless it is in the tray and clears
        /// Capturing.
        /// </summary>
        private void SaveImageToFile(Bitmap bitmap, string desiredName)
        {
            if (Properties.Settings.Default.SaveModeIndex == 0)
            {
                using (SaveImageForm frmSave = new SaveImageForm(bitmap))
                {
                    frmSave.SetStartupScreen(Cursor.Position);
                    frmSave.DesiredName = desiredName;

                    frmSave.ShowDialog();
                }

                this.ShowIfNotInTray();
                Capturing = false;
            }
            else if (Properties.Settings.Default.SaveModeIndex == 1)
            {// bring up save dialog:
                OpenSaveFileDialog(desiredName, bitmap);

                this.ShowIfNotInTray();
                Capturing = false;
            }
            else if (Properties.Settings.Default.SaveModeIndex == 2)
            {// auto-save mode:
                // If the folder cannot be created, the error has already been shown; nothing is
                // written, but the form is still restored.
                bool saveSuccess = this.CreateSaveDir();

                if (saveSuccess)
                {
                    try
                    {
                        // The extension in the path and the encoder both come from AutoSaveFormat,
                        // so the file's name and content agree.
                        string filepath = GetNextFileName(Properties.Settings.Default.AutoSavePath, desiredName, false);
                        System.Drawing.Imaging.ImageFormat imageFormat = Misc.ExtensionToImageFormat(Properties.Settings.Default.AutoSaveFormat);

                        bitmap.Save(filepath, imageFormat);
                        Misc.AutoOpenFile(filepath);
                    }
                    catch (Exception ex)
                    {
                        Misc.ShowError(ex.Message);
                    }
                }

                this.ShowIfNotInTray();
                Capturing = false;
            }

            // Runs after every save mode, including a failed auto-save, so the clipboard still
            // receives the image.
            if (Properties.Settings.Default.CopyToClipboard)
                Clipboard.SetImage((Image)bitmap);
            // The clipboard serves the bitmap when asked, and the preview's colour picker may
            // still show it, so only a bitmap that neither holds is released.
            else if (Properties.Settings.Default.SaveModeIndex != 0)
                bitmap.Dispose();
        }

        /// <summary>
        /// Returns true and does nothing if the directory exists, else tries to create it.
        /// </summary>
        private bool CreateSaveDir()
        {
            // CreateDirectory also creates any missing parent folders; on failure the exception
            // text is added to the message.
            if (!System.IO.Directory.Exists(Properties.Settings.Default.AutoSavePath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(Properties.Settings.Default.AutoSavePath);
                }
                catch (Exception ex)
                {
                    string msg = "The auto-save directory does not exist.\n\rAn error occured creating the directory.\n\r\n\r";
                    msg += ex.Message;

                    Misc.ShowError(msg);

                    return false;
                }
            }

            return true;
        }
        #endregion
        #region Misc
        /// <summary>
        /// Only the rectangle, full-screen, all-screens and window items get shortcut text; the
        /// ellipse and drawn-region items show none. Called after loading and after the settings
        /// dialog.
        /// </summary>
        private void UpdateHotKeyShortcutStrings()
        {
            KeySequence seq = _hkManager.GetSequenceFromName("Region");            
            tsmiRectRegion.ShortcutKeyDisplayString = seq.ToString();

            seq = _hkManager.GetSequenceFromName("FullScreen");            
            tsmiFullScreen.ShortcutKeyDisplayString = seq.ToString();

            seq = _hkManager.GetSequenceFromName("AllScreens");            
            tsmiAllScreens.ShortcutKeyDisplayString = seq.ToString();

            seq = _hkManager.GetSequenceFromName("Window");            
            tsmiWindow.ShortcutKeyDisplayString = seq.ToString();
        }
        #endregion
        #region Events
        /// <summary>
        /// Every message still reaches the base WndProc. Hotkey names are looked up only when no
        /// capture is running, so a hotkey pressed mid-capture is ignored, and unmatched names fall
        /// through the switch.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (_hkManager != null)
            {
                if (!Capturing)
                {
                    string name = _hkManager.GetHotKeyName(m);

                    switch (name)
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
                            this.CaptureAllScreens();
                            break;
                    }
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Skipped for instant captures, so a command-line run leaves the saved hotkeys, window
        /// position, settings and app state as they were.
        /// </summary>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (!_instaCapuring)
            {
                _hkManager.SaveToFile(Misc.HotKeysFileName);

                // Save main form location...
                Properties.Settings.Default.MainFormPos = this.Location;

                Properties.Settings.Default.Save();
                AppState.Modify.SaveChanges();
            }
        }

        private void btnWindow_Click(object sender, EventArgs e)
        {
            this.CaptureWindow();
        }

        private void btnAllAppWindows_LeftMouseClick(object sender, EventArgs e)
        {
            this.CaptureAllAppWindows();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            this.CaptureFullScreen();
        }

        private void btnAllScreens_Click(object sender, EventArgs e)
        {
            this.CaptureAllScreens();
        }

        private void btnRegion_Click(object sender, EventArgs e)
        {
            this.CaptureRegion(false);
        }

        private void btnEllipse_LeftMouseClick(object sender, EventArgs e)
        {
            this.CaptureRegion(true);
        }

        private void btnCustomRegion_LeftMouseClick(object sender, EventArgs e)
        {
            this.CaptureDrawnRegion();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            this.OpenSettingsDialog();
        }

        /// <summary>
        /// Reuses the tray Hide handler so hiding follows a single path.
        /// </summary>
        private void btnMinimize_LeftMouseClick(object sender, EventArgs e)
        {
            this.tsmiHide.PerformClick();
        }

        /// <summary>
        /// Shared by every toolbar button: the title label shows the hovered button's Text.
        /// </summary>
        private void Buttons_MouseEnter(object sender, EventArgs e)
        {
            lblTitle.Text = ((Control)sender).Text;
        }

        private void Buttons_MouseLeave(object sender, EventArgs e)
        {
            lblTitle.Text = Application.ProductName;
        }
        #endregion
        #region NotifyIcon Events

        /// <summary>
        /// Indicates whether a capture is currently occurring.
        /// </summary>
        private bool Capturing
        {
            // Stored as the tray Capture item's Enabled state, so the tray Capture submenu is
            // disabled while a capture runs, and WndProc reads it to ignore hotkeys.
            get { return !tsmiCapture.Enabled; }
            set { tsmiCapture.Enabled = !value; }
        }

        /// <summary>
        /// Making the tray icon visible is what ShowIfNotInTray tests, so later captures leave the
        /// form hidden.
        /// </summary>
        private void tsmiHide_Click(object sender, EventArgs e)
        {
            this.Hide();
            notifyIcon.Visible = true;
            tsmiHide.Visible = false;
            tsmiShow.Visible = true;
        }

        private void tsmiShow_Click(object sender, EventArgs e)
        {
            this.UnMinimize();
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void tsmiSettings_Click(object sender, EventArgs e)
        {
            this.OpenSettingsDialog();
        }

        private void tsmiFullScreen_Click(object sender, EventArgs e)
        {
            this.CaptureFullScreen();
        }

        private void tsmiWindow_Click(object sender, EventArgs e)
        {
            this.CaptureWindow();
        }

        private void tsmiRectRegion_Click(object sender, EventArgs e)
        {
            this.CaptureRegion(false);
        }

        private void tsmiEllipseRegion_Click(object sender, EventArgs e)
        {
            this.CaptureRegion(true);
        }

        private void tsmiDrawnRegion_Click(object sender, EventArgs e)
        {
            this.CaptureDrawnRegion();
        }

        private void tsmiAllScreens_Click(object sender, EventArgs e)
        {
            this.CaptureAllScreens();
        }

        /// <summary>
        /// Only a left click restores the form; a right click opens the icon's context menu.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                this.UnMinimize();
        }

        #endregion
    }
}
