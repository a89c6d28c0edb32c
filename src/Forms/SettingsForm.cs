/*
 * Shows a settings dialog that edits values in Properties.Settings.Default and the capture hot
 * keys held by a shared HotKeyManager. The constructor unregisters every hot key, builds the
 * controls, fills in a default auto-save folder when none is stored, and then copies the stored
 * values into the controls. While the form is open, the hot-key pickers only edit sequences on
 * screen, and key presses that would duplicate another picker are rejected. On closing, the
 * control values are written back to the settings object. If the close is not cancelled, the
 * picker sequences are pushed into the manager and registered, at most once per form. The two
 * colour pickers are the exception: they write their setting as soon as the colour changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ScreenSharp.HotKeying;
using ScreenSharp.MiscClasses;
using Resources = ScreenSharp.Properties.Resources;

namespace ScreenSharp.Forms
{
    /// <summary>
    /// The hot keys stay unregistered for the whole life of an instance until it closes or the Exit
    /// button's left-click handler runs.
    /// </summary>
    public class SettingsForm : StyledForm
    {
        #region Private Fields

        // the key hook manager
        private readonly HotKeyManager _hkManager;
        /// <summary>
        /// Set by either Defaults button and by every key press in a picker, including rejected
        /// ones. Its only use is to decide whether a registration failure is shown to the user.
        /// </summary>
        private bool _hotKeysModified;
        /// <summary>
        /// Guards the registration step so it runs once, even though both OnClosing and the Exit
        /// button's left-click handler call it.
        /// </summary>
        private bool _hotKeysRegistered;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private ScreenSharp.AppControls.RolloverButton btnClose;
        private System.Windows.Forms.NumericUpDown nudPaintTime;
        private HotKeying.HotKeyPicker hkPickAllScreens;
        private HotKeying.HotKeyPicker hkPickWindow;
        private HotKeying.HotKeyPicker hkPickFullScreen;
        private HotKeying.HotKeyPicker hkPickRegion;
        private AppControls.RolloverButton btnHKDefaults1;
        private AppControls.RolloverButton btnHKDefaults2;
        private System.Windows.Forms.CheckBox chkPlaySounds;
        private System.Windows.Forms.RadioButton radioUseColorMask;
        private System.Windows.Forms.RadioButton radioUseTransMask;
        private System.Windows.Forms.ToolTip toolTip;
        private AppControls.ColorPicker clrPkrOutline;
        private AppControls.ColorPicker clrPkrMask;
        private System.Windows.Forms.RadioButton radioAutoSave;
        private System.Windows.Forms.RadioButton radioDialog;
        private System.Windows.Forms.RadioButton radioPrevAndDlg;
        private AppControls.PathPickLabel pathPickAutoSave;
        private AppControls.RolloverButton btnUserManuel;
        private System.Windows.Forms.CheckBox chkTopMost;
        private System.Windows.Forms.NumericUpDown nudZoomLevel;
        private System.Windows.Forms.RadioButton radioBMP;
        private System.Windows.Forms.RadioButton radioPNG;
        private System.Windows.Forms.RadioButton radioGIF;
        private System.Windows.Forms.RadioButton radioJPG;
        private System.Windows.Forms.CheckBox chkCopyToClip;
        private AppControls.RolloverButton btnClearPathPick;
        private AppControls.PathPickLabel pathPickAutoOpenPath;
        private System.Windows.Forms.CheckBox chkCheckUpdates;
        private AppControls.Grouper grpFormat;
        private System.Windows.Forms.NumericUpDown nudMaxPrevWidth;
        private System.Windows.Forms.NumericUpDown nudMaxPrevHeight;
        private AppControls.Grouper grpHotkeying;
        private HotKeying.HotKeyPicker hkPickAppWindows;
        private AppControls.RolloverButton btnClear;

        #endregion

        #region Constructors

        /// <summary>
        /// Any exception from UnregisterAll is swallowed, so the form opens even if unregistering
        /// fails. InitializeComponent must come before LoadSettingsAndDefault because the load
        /// writes into the controls it creates. AutoSetAutoSavePath must also run first so that the
        /// path picker shows the default folder.
        /// </summary>
        public SettingsForm(HotKeyManager hkManager)
        {
            _hkManager = hkManager;
            // unregister all hot-keys
            try
            {
                // try to unregister all
                _hkManager.UnregisterAll();
            }
            catch
            {
                /* do nothing */
            }
            InitializeComponent();
            // init with auto-save default path 
            if (Properties.Settings.Default.AutoSavePath.Length == 0)
                AutoSetAutoSavePath();
            LoadSettingsAndDefault();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// An empty auto-save path with auto-save mode selected cancels the close. SaveSettings
        /// still runs in that case, so the settings object already holds the current control
        /// values. Registration waits until after base.OnClosing, so a cancel from any Closing
        /// handler also skips it.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // if no path specified then error that a path is required
            if (pathPickAutoSave.FullPath.Length == 0 && radioAutoSave.Checked)
            {
                Misc.ShowError("You must specify a auto-save path to use the auto-save feature");
                e.Cancel = true;
            }
            SaveSettings();
            base.OnClosing(e);
            // However the form is closed, the hot keys are registered again.
            if (!e.Cancel)
                btnClose_LeftMouseClick(this, e);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This only assigns values on the in-memory settings object; nothing here calls Save.
        /// </summary>
        private void SaveSettings()
        {
            // top section of settings form
            Properties.Settings.Default.MaxPreviewSize = new System.Drawing.Size(
                (int)nudMaxPrevWidth.Value, (int)nudMaxPrevHeight.Value);
            Properties.Settings.Default.CheckForUpdates = chkCheckUpdates.Checked;
            Properties.Settings.Default.AutoOpenPath = pathPickAutoOpenPath.FullPath;

            // middle section of settings form
            Properties.Settings.Default.OutlineColor = clrPkrOutline.SelectedColor;
            Properties.Settings.Default.PaintTime = (int)nudPaintTime.Value;
            Properties.Settings.Default.PlaySounds = chkPlaySounds.Checked;
            // A false value here means the transparent-mask radio was the one selected, because
            // the two radios are the only options.
            Properties.Settings.Default.UseColorMask = radioUseColorMask.Checked;

            // right section of settings form
            Properties.Settings.Default.MaskColor = clrPkrMask.SelectedColor;
            Properties.Settings.Default.AutoSavePath = pathPickAutoSave.FullPath;
            Properties.Settings.Default.TopMost = chkTopMost.Checked;
            Properties.Settings.Default.ZoomLevel = (int)nudZoomLevel.Value;
            Properties.Settings.Default.CopyToClipboard = chkCopyToClip.Checked;
            // save mode
            if (radioPrevAndDlg.Checked)
                Properties.Settings.Default.SaveModeIndex = 0;
            else if (radioDialog.Checked)
                Properties.Settings.Default.SaveModeIndex = 1;
            else
                Properties.Settings.Default.SaveModeIndex = 2;
            // save format
            if (radioBMP.Checked)
                Properties.Settings.Default.AutoSaveFormat = "bmp";
            else if (radioPNG.Checked)
                Properties.Settings.Default.AutoSaveFormat = "png";
            else if (radioGIF.Checked)
                Properties.Settings.Default.AutoSaveFormat = "gif";
            else if (radioJPG.Checked)
                Properties.Settings.Default.AutoSaveFormat = "jpg";
        }

        // sets the default auto-save path if none exists
        // when application runs for first time
        private void AutoSetAutoSavePath()
        {
            // The variable holds the Pictures special folder. The setting is only assigned when
            // that folder exists, otherwise it stays empty.
            string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            if (System.IO.Directory.Exists(myDocs))
                Properties.Settings.Default.AutoSavePath = myDocs;
        }

        /// <summary>
        /// These names must match the ones passed to AlterKeySequence when the form closes, or a
        /// picker would show one binding and save into another.
        /// </summary>
        private void LoadHotKeys()
        {
            hkPickAllScreens.Sequence = _hkManager.GetSequenceFromName("AllScreens");
            hkPickRegion.Sequence = _hkManager.GetSequenceFromName("Region");
            hkPickFullScreen.Sequence = _hkManager.GetSequenceFromName("FullScreen");
            hkPickWindow.Sequence = _hkManager.GetSequenceFromName("Window");
            hkPickAppWindows.Sequence = _hkManager.GetSequenceFromName("AllAppWindows");
        }

        /// <summary>
        /// NumericUpDown throws ArgumentOutOfRangeException for values outside its range. Stored
        /// values must therefore lie within the designer ranges: paint time 1 to 2000, zoom 2 to
        /// 20, and preview width and height 300 to 7000.
        /// </summary>
        private void LoadSettingsAndDefault()
        {
            LoadHotKeys();
            // top
            chkCheckUpdates.Checked = Properties.Settings.Default.CheckForUpdates;
            pathPickAutoOpenPath.FullPath = Properties.Settings.Default.AutoOpenPath;
            chkCopyToClip.Checked = Properties.Settings.Default.CopyToClipboard;
            // middle
            chkTopMost.Checked = Properties.Settings.Default.TopMost;
            clrPkrOutline.SelectedColor = Properties.Settings.Default.OutlineColor;
            clrPkrMask.SelectedColor = Properties.Settings.Default.MaskColor;
            nudPaintTime.Value = Properties.Settings.Default.PaintTime;
            chkPlaySounds.Checked = Properties.Settings.Default.PlaySounds;
            pathPickAutoSave.FullPath = Properties.Settings.Default.AutoSavePath;
            nudZoomLevel.Value = Properties.Settings.Default.ZoomLevel;
            nudMaxPrevWidth.Value = Properties.Settings.Default.MaxPreviewSize.Width;
            nudMaxPrevHeight.Value = Properties.Settings.Default.MaxPreviewSize.Height;
            // Exactly one of the two mask radios is checked afterwards, whatever the stored flag
            // is.
            if (Properties.Settings.Default.UseColorMask)
                radioUseColorMask.Checked = true;
            else
                radioUseTransMask.Checked = true;
            // right
            int index = Properties.Settings.Default.SaveModeIndex;
            // An index outside 0 to 2 checks no radio. SaveSettings then falls through to 2, so a
            // stored 5 is saved back as 2 (auto-save).
            switch (index)
            {
                case 0:
                    radioPrevAndDlg.Checked = true; break;
                case 1:
                    radioDialog.Checked = true; break;
                case 2:
                    // Checking this radio raises CheckedChanged, which enables the format group
                    // and path picker that the designer starts disabled.
                    radioAutoSave.Checked = true; break;
            }
            // save format
            switch (Properties.Settings.Default.AutoSaveFormat)
            {
                case ("bmp"):
                    radioBMP.Checked = true;
                    break;
                case ("jpg"):
                    radioJPG.Checked = true;
                    break;
                case ("png"):
                    radioPNG.Checked = true;
                    break;
                case ("gif"):
                    radioGIF.Checked = true;
                    break;
                // Any unrecognised format string, such as "tif", is reset to "bmp" in both the
                // settings object and the UI.
                default:
                    Properties.Settings.Default.AutoSaveFormat = "bmp";
                    radioBMP.Checked = true; break;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Close raises OnClosing, which validates, saves and then registers the hot keys.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
          this.Close();
        }

        // re-registers the hot-keys before the form closes
        private void btnClose_LeftMouseClick(object sender, EventArgs e)
        {
            // Registered once, whether the Exit button or the close comes first.
            if (_hotKeysRegistered)
                return;
            // The flag is set before the try block, so a failed registration is not retried when
            // OnClosing calls this method again.
            _hotKeysRegistered = true;
            // register the user-specified hotkeys
            try
            {
                // All five sequences are altered before RegisterAll, so registration uses the
                // values currently shown in the pickers.
                _hkManager.AlterKeySequence("Region", hkPickRegion.Sequence);
                _hkManager.AlterKeySequence("FullScreen", hkPickFullScreen.Sequence);
                _hkManager.AlterKeySequence("AllScreens", hkPickAllScreens.Sequence);
                _hkManager.AlterKeySequence("Window", hkPickWindow.Sequence);
                _hkManager.AlterKeySequence("AllAppWindows", hkPickAppWindows.Sequence);
                // try to register all
                _hkManager.RegisterAll();
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only a Win32Exception is caught. It is shown only when the user changed a hot
                // key during this session, and it is silently dropped otherwise.
                if (_hotKeysModified)
                    Misc.ShowError(ex.Message);
            }
        }

        private void btnHKDefaults2_LeftMouseClick(object sender, EventArgs e)
        {
            // The preset is applied to the manager right away, but it is only registered when the
            // form closes. LoadHotKeys then copies it into the pickers.
            Misc.SetDefaultHotKeys2(_hkManager);
            _hotKeysModified = true;
            // update the UI with the new keys
            LoadHotKeys();
        }

        private void btnHKDefaults1_LeftMouseClick(object sender, EventArgs e)
        {
            Misc.SetDefaultHotKeys1(_hkManager);
            _hotKeysModified = true;
            // update the UI with the new keys
            LoadHotKeys();
        }

        /// <summary>
        /// The pressed key plus its modifiers form a candidate sequence, which is compared with
        /// KeySequence's == against every other picker in the hot-key group. For example, if Region
        /// holds Ctrl+R and Ctrl+R is pressed in the Window picker, the press is marked handled and
        /// suppressed and an error is shown.
        /// </summary>
        private void HotKeyPicker_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            _hotKeysModified = true;
            var thisPicker = (HotKeyPicker)sender;
            var allPickers = GetAllPickersBut(thisPicker);
            var tempSeq = new KeySequence(e.KeyCode, KeySequence.ExtractMods(e));

            // if there exists a matching key sequence
            if (allPickers.Any(picker => picker.Sequence == tempSeq))
            {
                // suppress the key-press to any windows control
                e.Handled = e.SuppressKeyPress = true;
                // show an error
                Misc.ShowError("Key sequence already exists");
            }
        }

        /// <summary>
        /// Only direct children of grpHotkeying are searched, and the excluded picker is matched by
        /// reference. Pushing onto a stack reverses the Controls order, which does not affect the
        /// Any check that uses the result.
        /// </summary>
        private HotKeyPicker[] GetAllPickersBut(HotKeyPicker picker)
        {
            var hkPickers = new Stack<HotKeyPicker>();
            foreach (System.Windows.Forms.Control t in grpHotkeying.Controls)
            {
                var pickerT = t as HotKeyPicker;
                if (pickerT != null && !ReferenceEquals(picker, pickerT))
                    hkPickers.Push(pickerT);
            }
            // return the stack
            return hkPickers.ToArray();
        }

        /// <summary>
        /// The setting is updated as soon as the colour changes, and SaveSettings writes the same
        /// value again on close.
        /// </summary>
        private void clrPkrOutline_SelectedColorChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.OutlineColor = clrPkrOutline.SelectedColor;
        }

        private void clrPkrMask_SelectedColorChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.MaskColor = clrPkrMask.SelectedColor;
        }

        /// <summary>
        /// CheckedChanged also fires when this radio is unchecked, so choosing another save mode
        /// disables the format group and path picker again.
        /// </summary>
        private void radioAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            grpFormat.Enabled = pathPickAutoSave.Enabled = radioAutoSave.Checked;
        }

        private void btnUserManuel_LeftMouseClick(object sender, EventArgs e)
        {
            // This opens the location stored in the UserManuelPath resource through
            // SharpPathing.StartProcess.
            SharpPathing.StartProcess(Resources.UserManuelPath);
        }

        private void btnClearPathPick_LeftMouseClick(object sender, EventArgs e)
        {
            // The emptied path is stored into AutoOpenPath when SaveSettings runs on close.
            pathPickAutoOpenPath.FullPath = string.Empty;
        }

        /// <summary>
        /// Only a picker whose Focused is true is cleared, so nothing changes when no picker has
        /// focus. Clearing does not set _hotKeysModified.
        /// </summary>
        private void btnClear_LeftMouseClick(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Control t in grpHotkeying.Controls)
            {
                var picker = t as HotKeyPicker;
                if (picker != null && picker.Focused)
                {
                    picker.Sequence = KeySequence.Empty;
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the tooltip, which was created with it.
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
            AppControls.Grouper grpSaveMode;
            AppControls.Grouper grpAppearance;
            AppControls.Grouper grpBehavior;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label10;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            grpBehavior = new AppControls.Grouper();
            this.btnClearPathPick = new ScreenSharp.AppControls.RolloverButton();
            label7 = new System.Windows.Forms.Label();
            this.chkCopyToClip = new System.Windows.Forms.CheckBox();
            this.chkTopMost = new System.Windows.Forms.CheckBox();
            this.chkPlaySounds = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            this.nudPaintTime = new System.Windows.Forms.NumericUpDown();
            this.pathPickAutoOpenPath = new AppControls.PathPickLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnUserManuel = new ScreenSharp.AppControls.RolloverButton();
            this.hkPickAllScreens = new HotKeying.HotKeyPicker();
            this.hkPickWindow = new HotKeying.HotKeyPicker();
            this.hkPickFullScreen = new HotKeying.HotKeyPicker();
            this.hkPickRegion = new HotKeying.HotKeyPicker();
            this.hkPickAppWindows = new HotKeying.HotKeyPicker();
            this.btnClear = new AppControls.RolloverButton();
            this.grpHotkeying = new AppControls.Grouper();
            this.btnHKDefaults1 = new ScreenSharp.AppControls.RolloverButton();
            this.btnHKDefaults2 = new ScreenSharp.AppControls.RolloverButton();
            this.btnClose = new ScreenSharp.AppControls.RolloverButton();
            this.lblTitle = new System.Windows.Forms.Label();
            grpAppearance = new AppControls.Grouper();
            grpSaveMode = new AppControls.Grouper();
            this.grpFormat = new ScreenSharp.AppControls.Grouper();
            label9 = new System.Windows.Forms.Label();
            this.radioGIF = new System.Windows.Forms.RadioButton();
            this.radioBMP = new System.Windows.Forms.RadioButton();
            this.radioPNG = new System.Windows.Forms.RadioButton();
            this.radioJPG = new System.Windows.Forms.RadioButton();
            this.nudMaxPrevWidth = new System.Windows.Forms.NumericUpDown();
            this.nudMaxPrevHeight = new System.Windows.Forms.NumericUpDown();
            label8 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            this.nudZoomLevel = new System.Windows.Forms.NumericUpDown();
            this.clrPkrMask = new AppControls.ColorPicker();
            this.clrPkrOutline = new AppControls.ColorPicker();
            this.radioUseColorMask = new System.Windows.Forms.RadioButton();
            this.radioUseTransMask = new System.Windows.Forms.RadioButton();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            this.pathPickAutoSave = new AppControls.PathPickLabel();
            this.radioAutoSave = new System.Windows.Forms.RadioButton();
            this.radioDialog = new System.Windows.Forms.RadioButton();
            this.radioPrevAndDlg = new System.Windows.Forms.RadioButton();
            this.chkCheckUpdates = new System.Windows.Forms.CheckBox();
            label10 = new System.Windows.Forms.Label();
            this.grpHotkeying.SuspendLayout();
            grpAppearance.SuspendLayout();
            grpSaveMode.SuspendLayout();
            this.grpFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZoomLevel)).BeginInit();
            grpBehavior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPaintTime)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBehavior
            // 
            grpBehavior.BackColor = System.Drawing.Color.DimGray;
            grpBehavior.CaptionIndent = 20;
            grpBehavior.Controls.Add(this.chkCheckUpdates);
            grpBehavior.Controls.Add(this.btnClearPathPick);
            grpBehavior.Controls.Add(label7);
            grpBehavior.Controls.Add(this.chkCopyToClip);
            grpBehavior.Controls.Add(this.chkTopMost);
            grpBehavior.Controls.Add(this.chkPlaySounds);
            grpBehavior.Controls.Add(label1);
            grpBehavior.Controls.Add(this.nudPaintTime);
            grpBehavior.Controls.Add(this.pathPickAutoOpenPath);
            grpBehavior.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            grpBehavior.ForeColor = System.Drawing.Color.Silver;
            grpBehavior.Location = new System.Drawing.Point(13, 40);
            grpBehavior.Name = "grpBehave";
            grpBehavior.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
            grpBehavior.Size = new System.Drawing.Size(384, 185);
            grpBehavior.TabIndex = 24;
            grpBehavior.Text = "Behavior";
            // 
            // btnClearPathPick
            // 
            this.btnClearPathPick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.btnClearPathPick.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearPathPick.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClearPathPick.DrawBorder = true;
            this.btnClearPathPick.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearPathPick.Location = new System.Drawing.Point(311, 147);
            this.btnClearPathPick.MouseEnterImage = null;
            this.btnClearPathPick.MouseLeaveImage = null;
            this.btnClearPathPick.Name = "btnClearPathPick";
            this.btnClearPathPick.Size = new System.Drawing.Size(57, 23);
            this.btnClearPathPick.TabIndex = 32;
            this.btnClearPathPick.Text = "Clear";
            this.btnClearPathPick.LeftMouseClick += new System.EventHandler(this.btnClearPathPick_LeftMouseClick);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(15, 126);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(194, 18);
            label7.TabIndex = 28;
            label7.Text = "Auto-open screenshots in:";
            // 
            // chkCopyToClip
            // 
            this.chkCopyToClip.AutoSize = true;
            this.chkCopyToClip.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCopyToClip.ForeColor = System.Drawing.Color.Black;
            this.chkCopyToClip.Location = new System.Drawing.Point(178, 27);
            this.chkCopyToClip.Name = "chkCopyToClip";
            this.chkCopyToClip.Size = new System.Drawing.Size(154, 22);
            this.chkCopyToClip.TabIndex = 27;
            this.chkCopyToClip.Text = "Copy to Clipboard";
            this.toolTip.SetToolTip(this.chkCopyToClip, "Copies the data of saved images to clipboard");
            this.chkCopyToClip.UseVisualStyleBackColor = true;
            // 
            // chkTopMost
            // 
            this.chkTopMost.AutoSize = true;
            this.chkTopMost.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTopMost.ForeColor = System.Drawing.Color.Black;
            this.chkTopMost.Location = new System.Drawing.Point(15, 54);
            this.chkTopMost.Name = "chkTopMost";
            this.chkTopMost.Size = new System.Drawing.Size(123, 22);
            this.chkTopMost.TabIndex = 26;
            this.chkTopMost.Text = "Always on top";
            this.toolTip.SetToolTip(this.chkTopMost, "Determines if all windows are always on top or not");
            this.chkTopMost.UseVisualStyleBackColor = true;
            // 
            // chkPlaySounds
            // 
            this.chkPlaySounds.AutoSize = true;
            this.chkPlaySounds.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPlaySounds.ForeColor = System.Drawing.Color.Black;
            this.chkPlaySounds.Location = new System.Drawing.Point(15, 27);
            this.chkPlaySounds.Name = "chkPlaySounds";
            this.chkPlaySounds.Size = new System.Drawing.Size(157, 22);
            this.chkPlaySounds.TabIndex = 25;
            this.chkPlaySounds.Text = "Play sound effects";
            this.chkPlaySounds.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(15, 90);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(146, 18);
            label1.TabIndex = 23;
            label1.Text = "Desktop Paint Time";
            // 
            // nudPaintTime
            // 
            this.nudPaintTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.nudPaintTime.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudPaintTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.nudPaintTime.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudPaintTime.Location = new System.Drawing.Point(168, 87);
            this.nudPaintTime.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudPaintTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPaintTime.Name = "nudPaintTime";
            this.nudPaintTime.Size = new System.Drawing.Size(90, 25);
            this.nudPaintTime.TabIndex = 22;
            this.toolTip.SetToolTip(this.nudPaintTime, "The desktop paint time in milliseconds.\r\nThe paint time is the duration to wait " +
            "before capturing the screen");
            this.nudPaintTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pathPickAutoOpenPath
            // 
            this.pathPickAutoOpenPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pathPickAutoOpenPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pathPickAutoOpenPath.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pathPickAutoOpenPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.pathPickAutoOpenPath.FullPath = "";
            this.pathPickAutoOpenPath.Location = new System.Drawing.Point(15, 147);
            this.pathPickAutoOpenPath.Name = "pathPickAutoOpenPath";
            this.pathPickAutoOpenPath.ShowFullPath = true;
            this.pathPickAutoOpenPath.Size = new System.Drawing.Size(290, 23);
            this.pathPickAutoOpenPath.TabIndex = 33;
            this.pathPickAutoOpenPath.Text = "...";
            this.pathPickAutoOpenPath.UseFolderDialog = false;
            // 
            // btnUserManuel
            // 
            this.btnUserManuel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUserManuel.BackColor = System.Drawing.Color.DarkGray;
            this.btnUserManuel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUserManuel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUserManuel.DrawBorder = false;
            this.btnUserManuel.Location = new System.Drawing.Point(738, 357);
            this.btnUserManuel.MouseEnterImage = global::ScreenSharp.Properties.Resources.HandbookIllum;
            this.btnUserManuel.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Handbook;
            this.btnUserManuel.Name = "btnUserManuel";
            this.btnUserManuel.Size = new System.Drawing.Size(48, 48);
            this.btnUserManuel.TabIndex = 29;
            this.btnUserManuel.Text = "User Manuel";
            this.toolTip.SetToolTip(this.btnUserManuel, "User Manuel");
            this.btnUserManuel.LeftMouseClick += new System.EventHandler(this.btnUserManuel_LeftMouseClick);
            // 
            // hkPickAllScreens
            // 
            this.hkPickAllScreens.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.hkPickAllScreens.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hkPickAllScreens.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hkPickAllScreens.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.hkPickAllScreens.Location = new System.Drawing.Point(125, 121);
            this.hkPickAllScreens.Name = "hkPickAllScreens";
            this.hkPickAllScreens.Size = new System.Drawing.Size(242, 23);
            this.hkPickAllScreens.TabIndex = 29;
            this.hkPickAllScreens.Text = "hotKeyPicker4";
            this.toolTip.SetToolTip(this.hkPickAllScreens, "All-Screens combined mode");
            this.hkPickAllScreens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
            // 
            // hkPickWindow
            // 
            this.hkPickWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.hkPickWindow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hkPickWindow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hkPickWindow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.hkPickWindow.Location = new System.Drawing.Point(125, 92);
            this.hkPickWindow.Name = "hkPickWindow";
            this.hkPickWindow.Size = new System.Drawing.Size(242, 23);
            this.hkPickWindow.TabIndex = 27;
            this.hkPickWindow.Text = "hotKeyPicker3";
            this.toolTip.SetToolTip(this.hkPickWindow, "Selected window mode");
            this.hkPickWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
            // 
            // hkPickFullScreen
            // 
            this.hkPickFullScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.hkPickFullScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hkPickFullScreen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hkPickFullScreen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.hkPickFullScreen.Location = new System.Drawing.Point(125, 63);
            this.hkPickFullScreen.Name = "hkPickFullScreen";
            this.hkPickFullScreen.Size = new System.Drawing.Size(242, 23);
            this.hkPickFullScreen.TabIndex = 25;
            this.hkPickFullScreen.Text = "hotKeyPicker2";
            this.toolTip.SetToolTip(this.hkPickFullScreen, "Full-Screen picker mode");
            this.hkPickFullScreen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
            // 
            // hkPickRegion
            // 
            this.hkPickRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.hkPickRegion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hkPickRegion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hkPickRegion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.hkPickRegion.Location = new System.Drawing.Point(125, 34);
            this.hkPickRegion.Name = "hkPickRegion";
            this.hkPickRegion.Size = new System.Drawing.Size(242, 23);
            this.hkPickRegion.TabIndex = 0;
            this.toolTip.SetToolTip(this.hkPickRegion, "Rectangular region capture mode");
            this.hkPickRegion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
            // 
            // hkPickAppWindows
            // 
            this.hkPickAppWindows.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.hkPickAppWindows.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hkPickAppWindows.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hkPickAppWindows.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.hkPickAppWindows.Location = new System.Drawing.Point(125, 150);
            this.hkPickAppWindows.Name = "hkPickAppWindows";
            this.hkPickAppWindows.Size = new System.Drawing.Size(242, 23);
            this.hkPickAppWindows.TabIndex = 32;
            this.hkPickAppWindows.Text = "hotKeyPicker4";
            this.toolTip.SetToolTip(this.hkPickAppWindows, "All-Screens combined mode");
            this.hkPickAppWindows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClear.DrawBorder = true;
            this.btnClear.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(265, 187);
            this.btnClear.MouseEnterImage = null;
            this.btnClear.MouseLeaveImage = null;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 28);
            this.btnClear.TabIndex = 34;
            this.btnClear.Text = "Clear";
            this.toolTip.SetToolTip(this.btnClear, "Clears the selected hot-key picker so it has no key sequence");
            this.btnClear.LeftMouseClick += new System.EventHandler(this.btnClear_LeftMouseClick);
            // 
            // grpHotkeying
            // 
            this.grpHotkeying.BackColor = System.Drawing.Color.DimGray;
            this.grpHotkeying.CaptionIndent = 20;
            this.grpHotkeying.Controls.Add(this.btnClear);
            this.grpHotkeying.Controls.Add(label10);
            this.grpHotkeying.Controls.Add(this.hkPickAppWindows);
            this.grpHotkeying.Controls.Add(this.btnHKDefaults1);
            this.grpHotkeying.Controls.Add(this.btnHKDefaults2);
            this.grpHotkeying.Controls.Add(label5);
            this.grpHotkeying.Controls.Add(this.hkPickAllScreens);
            this.grpHotkeying.Controls.Add(label4);
            this.grpHotkeying.Controls.Add(this.hkPickWindow);
            this.grpHotkeying.Controls.Add(label3);
            this.grpHotkeying.Controls.Add(this.hkPickFullScreen);
            this.grpHotkeying.Controls.Add(label2);
            this.grpHotkeying.Controls.Add(this.hkPickRegion);
            this.grpHotkeying.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.grpHotkeying.ForeColor = System.Drawing.Color.Silver;
            this.grpHotkeying.Location = new System.Drawing.Point(13, 232);
            this.grpHotkeying.Name = "grpHotkeying";
            this.grpHotkeying.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
            this.grpHotkeying.Size = new System.Drawing.Size(384, 227);
            this.grpHotkeying.TabIndex = 25;
            this.grpHotkeying.Text = "Hot-keys";
            // 
            // btnHKDefaults1
            // 
            this.btnHKDefaults1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.btnHKDefaults1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHKDefaults1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnHKDefaults1.DrawBorder = true;
            this.btnHKDefaults1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHKDefaults1.Location = new System.Drawing.Point(15, 187);
            this.btnHKDefaults1.MouseEnterImage = null;
            this.btnHKDefaults1.MouseLeaveImage = null;
            this.btnHKDefaults1.Name = "btnHKDefaults1";
            this.btnHKDefaults1.Size = new System.Drawing.Size(102, 28);
            this.btnHKDefaults1.TabIndex = 31;
            this.btnHKDefaults1.Text = "Defaults 1";
            this.btnHKDefaults1.LeftMouseClick += new System.EventHandler(this.btnHKDefaults1_LeftMouseClick);
            // 
            // btnHKDefaults2
            // 
            this.btnHKDefaults2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.btnHKDefaults2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHKDefaults2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnHKDefaults2.DrawBorder = true;
            this.btnHKDefaults2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHKDefaults2.Location = new System.Drawing.Point(123, 187);
            this.btnHKDefaults2.MouseEnterImage = null;
            this.btnHKDefaults2.MouseLeaveImage = null;
            this.btnHKDefaults2.Name = "btnHKDefaults2";
            this.btnHKDefaults2.Size = new System.Drawing.Size(102, 28);
            this.btnHKDefaults2.TabIndex = 24;
            this.btnHKDefaults2.Text = "Defaults 2";
            this.btnHKDefaults2.LeftMouseClick += new System.EventHandler(this.btnHKDefaults2_LeftMouseClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.DarkGray;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.DrawBorder = false;
            this.btnClose.Location = new System.Drawing.Point(738, 411);
            this.btnClose.MouseEnterImage = global::ScreenSharp.Properties.Resources.CloseIllum;
            this.btnClose.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Close;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 48);
            this.btnClose.TabIndex = 21;
            this.btnClose.Text = "Exit";
            this.btnClose.LeftMouseClick += new System.EventHandler(this.btnClose_LeftMouseClick);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            this.lblTitle.Size = new System.Drawing.Size(780, 28);
            this.lblTitle.TabIndex = 18;
            this.lblTitle.Text = "Settings";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpAppearance
            // 
            grpAppearance.BackColor = System.Drawing.Color.DimGray;
            grpAppearance.CaptionIndent = 20;
            grpAppearance.Controls.Add(label9);
            grpAppearance.Controls.Add(this.nudMaxPrevWidth);
            grpAppearance.Controls.Add(this.nudMaxPrevHeight);
            grpAppearance.Controls.Add(label8);
            grpAppearance.Controls.Add(label6);
            grpAppearance.Controls.Add(this.nudZoomLevel);
            grpAppearance.Controls.Add(this.clrPkrMask);
            grpAppearance.Controls.Add(this.clrPkrOutline);
            grpAppearance.Controls.Add(this.radioUseColorMask);
            grpAppearance.Controls.Add(this.radioUseTransMask);
            grpAppearance.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            grpAppearance.ForeColor = System.Drawing.Color.Silver;
            grpAppearance.Location = new System.Drawing.Point(402, 231);
            grpAppearance.Name = "grpAppearance";
            grpAppearance.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
            grpAppearance.Size = new System.Drawing.Size(324, 228);
            grpAppearance.TabIndex = 26;
            grpAppearance.Text = "Appearance";
            // 
            // grpSaveMode
            // 
            grpSaveMode.BackColor = System.Drawing.Color.DimGray;
            grpSaveMode.CaptionIndent = 20;
            grpSaveMode.Controls.Add(this.grpFormat);
            grpSaveMode.Controls.Add(this.pathPickAutoSave);
            grpSaveMode.Controls.Add(this.radioAutoSave);
            grpSaveMode.Controls.Add(this.radioDialog);
            grpSaveMode.Controls.Add(this.radioPrevAndDlg);
            grpSaveMode.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            grpSaveMode.ForeColor = System.Drawing.Color.Silver;
            grpSaveMode.Location = new System.Drawing.Point(402, 40);
            grpSaveMode.Name = "grpSaveMode";
            grpSaveMode.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
            grpSaveMode.Size = new System.Drawing.Size(384, 185);
            grpSaveMode.TabIndex = 28;
            grpSaveMode.Text = "Save Mode";
            // 
            // grpFormat
            // 
            this.grpFormat.BackColor = System.Drawing.Color.DimGray;
            this.grpFormat.CaptionIndent = 20;
            this.grpFormat.Controls.Add(this.radioGIF);
            this.grpFormat.Controls.Add(this.radioBMP);
            this.grpFormat.Controls.Add(this.radioPNG);
            this.grpFormat.Controls.Add(this.radioJPG);
            this.grpFormat.Enabled = false;
            this.grpFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFormat.Location = new System.Drawing.Point(31, 133);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Padding = new System.Windows.Forms.Padding(5, 19, 5, 5);
            this.grpFormat.Size = new System.Drawing.Size(268, 52);
            this.grpFormat.TabIndex = 38;
            this.grpFormat.Text = "Format";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(221, 193);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(18, 18);
            label9.TabIndex = 34;
            label9.Text = "X";
            // 
            // radioGIF
            // 
            this.radioGIF.AutoSize = true;
            this.radioGIF.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioGIF.ForeColor = System.Drawing.Color.Black;
            this.radioGIF.Location = new System.Drawing.Point(78, 22);
            this.radioGIF.Name = "radioGIF";
            this.radioGIF.Size = new System.Drawing.Size(51, 22);
            this.radioGIF.TabIndex = 37;
            this.radioGIF.Text = "GIF";
            this.toolTip.SetToolTip(this.radioGIF, "Graphics Interchange File");
            this.radioGIF.UseVisualStyleBackColor = true;
            // 
            // radioBMP
            // 
            this.radioBMP.AutoSize = true;
            this.radioBMP.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioBMP.ForeColor = System.Drawing.Color.Black;
            this.radioBMP.Location = new System.Drawing.Point(135, 22);
            this.radioBMP.Name = "radioBMP";
            this.radioBMP.Size = new System.Drawing.Size(60, 22);
            this.radioBMP.TabIndex = 35;
            this.radioBMP.Text = "BMP";
            this.toolTip.SetToolTip(this.radioBMP, "Bitmap");
            this.radioBMP.UseVisualStyleBackColor = true;
            // 
            // radioPNG
            // 
            this.radioPNG.AutoSize = true;
            this.radioPNG.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioPNG.ForeColor = System.Drawing.Color.Black;
            this.radioPNG.Location = new System.Drawing.Point(201, 22);
            this.radioPNG.Name = "radioPNG";
            this.radioPNG.Size = new System.Drawing.Size(59, 22);
            this.radioPNG.TabIndex = 33;
            this.radioPNG.Text = "PNG";
            this.toolTip.SetToolTip(this.radioPNG, "Portable Network Graphics");
            this.radioPNG.UseVisualStyleBackColor = true;
            // 
            // radioJPG
            // 
            this.radioJPG.AutoSize = true;
            this.radioJPG.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioJPG.ForeColor = System.Drawing.Color.Black;
            this.radioJPG.Location = new System.Drawing.Point(16, 22);
            this.radioJPG.Name = "radioJPG";
            this.radioJPG.Size = new System.Drawing.Size(56, 22);
            this.radioJPG.TabIndex = 36;
            this.radioJPG.Text = "JPG";
            this.toolTip.SetToolTip(this.radioJPG, "Joint Photographic Experts Group");
            this.radioJPG.UseVisualStyleBackColor = true;
            // 
            // nudMaxPrevWidth
            // 
            this.nudMaxPrevWidth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.nudMaxPrevWidth.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudMaxPrevWidth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.nudMaxPrevWidth.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudMaxPrevWidth.Location = new System.Drawing.Point(155, 186);
            this.nudMaxPrevWidth.Maximum = new decimal(new int[] {
            7000,
            0,
            0,
            0});
            this.nudMaxPrevWidth.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudMaxPrevWidth.Name = "nudMaxPrevWidth";
            this.nudMaxPrevWidth.Size = new System.Drawing.Size(63, 25);
            this.nudMaxPrevWidth.TabIndex = 33;
            this.toolTip.SetToolTip(this.nudMaxPrevWidth, "The maximum preview width");
            this.nudMaxPrevWidth.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // nudMaxPrevHeight
            // 
            this.nudMaxPrevHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.nudMaxPrevHeight.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudMaxPrevHeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.nudMaxPrevHeight.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudMaxPrevHeight.Location = new System.Drawing.Point(240, 186);
            this.nudMaxPrevHeight.Maximum = new decimal(new int[] {
            7000,
            0,
            0,
            0});
            this.nudMaxPrevHeight.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudMaxPrevHeight.Name = "nudMaxPrevHeight";
            this.nudMaxPrevHeight.Size = new System.Drawing.Size(63, 25);
            this.nudMaxPrevHeight.TabIndex = 32;
            this.toolTip.SetToolTip(this.nudMaxPrevHeight, "the maximum preview height");
            this.nudMaxPrevHeight.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.ForeColor = System.Drawing.Color.Black;
            label8.Location = new System.Drawing.Point(15, 188);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(134, 18);
            label8.TabIndex = 31;
            label8.Text = "Max Preview Size";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(15, 158);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(147, 18);
            label6.TabIndex = 30;
            label6.Text = "Magnification Level";
            // 
            // nudZoomLevel
            // 
            this.nudZoomLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.nudZoomLevel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudZoomLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.nudZoomLevel.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudZoomLevel.Location = new System.Drawing.Point(166, 155);
            this.nudZoomLevel.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudZoomLevel.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudZoomLevel.Name = "nudZoomLevel";
            this.nudZoomLevel.Size = new System.Drawing.Size(52, 25);
            this.nudZoomLevel.TabIndex = 29;
            this.toolTip.SetToolTip(this.nudZoomLevel, "The amout to zoom in around the cursor");
            this.nudZoomLevel.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // clrPkrMask
            // 
            this.clrPkrMask.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.clrPkrMask.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clrPkrMask.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.clrPkrMask.Location = new System.Drawing.Point(16, 87);
            this.clrPkrMask.Name = "clrPkrMask";
            this.clrPkrMask.Padding = new System.Windows.Forms.Padding(5);
            this.clrPkrMask.SelectedColor = System.Drawing.SystemColors.ActiveBorder;
            this.clrPkrMask.Size = new System.Drawing.Size(292, 28);
            this.clrPkrMask.TabIndex = 28;
            this.clrPkrMask.Text = "Mask Color";
            this.toolTip.SetToolTip(this.clrPkrMask, "The color of the mask");
            this.clrPkrMask.SelectedColorChanged += new System.EventHandler(this.clrPkrMask_SelectedColorChanged);
            // 
            // clrPkrOutline
            // 
            this.clrPkrOutline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.clrPkrOutline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clrPkrOutline.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.clrPkrOutline.Location = new System.Drawing.Point(16, 121);
            this.clrPkrOutline.Name = "clrPkrOutline";
            this.clrPkrOutline.Padding = new System.Windows.Forms.Padding(5);
            this.clrPkrOutline.SelectedColor = System.Drawing.Color.YellowGreen;
            this.clrPkrOutline.Size = new System.Drawing.Size(292, 28);
            this.clrPkrOutline.TabIndex = 27;
            this.clrPkrOutline.Text = "Outline Color";
            this.toolTip.SetToolTip(this.clrPkrOutline, "The color of the many adjustable outlines in the program");
            this.clrPkrOutline.SelectedColorChanged += new System.EventHandler(this.clrPkrOutline_SelectedColorChanged);
            // 
            // radioUseColorMask
            // 
            this.radioUseColorMask.AutoSize = true;
            this.radioUseColorMask.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioUseColorMask.ForeColor = System.Drawing.Color.Black;
            this.radioUseColorMask.Location = new System.Drawing.Point(15, 59);
            this.radioUseColorMask.Name = "radioUseColorMask";
            this.radioUseColorMask.Size = new System.Drawing.Size(172, 22);
            this.radioUseColorMask.TabIndex = 26;
            this.radioUseColorMask.TabStop = true;
            this.radioUseColorMask.Text = "Use solid color mask";
            this.toolTip.SetToolTip(this.radioUseColorMask, "Uses color for elliptical and user drawn region captures");
            this.radioUseColorMask.UseVisualStyleBackColor = true;
            // 
            // radioUseTransMask
            // 
            this.radioUseTransMask.AutoSize = true;
            this.radioUseTransMask.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioUseTransMask.ForeColor = System.Drawing.Color.Black;
            this.radioUseTransMask.Location = new System.Drawing.Point(15, 31);
            this.radioUseTransMask.Name = "radioUseTransMask";
            this.radioUseTransMask.Size = new System.Drawing.Size(180, 22);
            this.radioUseTransMask.TabIndex = 25;
            this.radioUseTransMask.TabStop = true;
            this.radioUseTransMask.Text = "Use transparent mask";
            this.toolTip.SetToolTip(this.radioUseTransMask, "Uses transparency for the background of elliptical and drawn region captures");
            this.radioUseTransMask.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(15, 121);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(88, 18);
            label5.TabIndex = 30;
            label5.Text = "All Screens";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(15, 92);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(63, 18);
            label4.TabIndex = 28;
            label4.Text = "Window";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(15, 63);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(90, 18);
            label3.TabIndex = 26;
            label3.Text = "Full-Screen";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(15, 34);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 18);
            label2.TabIndex = 24;
            label2.Text = "Region";
            // 
            // pathPickAutoSave
            // 
            this.pathPickAutoSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pathPickAutoSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pathPickAutoSave.Enabled = false;
            this.pathPickAutoSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pathPickAutoSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            this.pathPickAutoSave.FullPath = "";
            this.pathPickAutoSave.Location = new System.Drawing.Point(15, 107);
            this.pathPickAutoSave.Name = "pathPickAutoSave";
            this.pathPickAutoSave.ShowFullPath = true;
            this.pathPickAutoSave.Size = new System.Drawing.Size(354, 23);
            this.pathPickAutoSave.TabIndex = 32;
            this.pathPickAutoSave.Text = "...";
            this.pathPickAutoSave.UseFolderDialog = true;
            // 
            // radioAutoSave
            // 
            this.radioAutoSave.AutoSize = true;
            this.radioAutoSave.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioAutoSave.ForeColor = System.Drawing.Color.Black;
            this.radioAutoSave.Location = new System.Drawing.Point(16, 82);
            this.radioAutoSave.Name = "radioAutoSave";
            this.radioAutoSave.Size = new System.Drawing.Size(161, 22);
            this.radioAutoSave.TabIndex = 31;
            this.radioAutoSave.TabStop = true;
            this.radioAutoSave.Text = "Auto-save to folder";
            this.toolTip.SetToolTip(this.radioAutoSave, "Automatically save images without prompt to the specified directory");
            this.radioAutoSave.UseVisualStyleBackColor = true;
            this.radioAutoSave.CheckedChanged += new System.EventHandler(this.radioAutoSave_CheckedChanged);
            // 
            // radioDialog
            // 
            this.radioDialog.AutoSize = true;
            this.radioDialog.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioDialog.ForeColor = System.Drawing.Color.Black;
            this.radioDialog.Location = new System.Drawing.Point(16, 54);
            this.radioDialog.Name = "radioDialog";
            this.radioDialog.Size = new System.Drawing.Size(150, 22);
            this.radioDialog.TabIndex = 30;
            this.radioDialog.TabStop = true;
            this.radioDialog.Text = "Show save dialog";
            this.toolTip.SetToolTip(this.radioDialog, "Show only the save file dialog");
            this.radioDialog.UseVisualStyleBackColor = true;
            // 
            // radioPrevAndDlg
            // 
            this.radioPrevAndDlg.AutoSize = true;
            this.radioPrevAndDlg.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radioPrevAndDlg.ForeColor = System.Drawing.Color.Black;
            this.radioPrevAndDlg.Location = new System.Drawing.Point(15, 26);
            this.radioPrevAndDlg.Name = "radioPrevAndDlg";
            this.radioPrevAndDlg.Size = new System.Drawing.Size(241, 22);
            this.radioPrevAndDlg.TabIndex = 29;
            this.radioPrevAndDlg.TabStop = true;
            this.radioPrevAndDlg.Text = "Show preview and save dialog";
            this.toolTip.SetToolTip(this.radioPrevAndDlg, "Show both the preview and the save file dialog");
            this.radioPrevAndDlg.UseVisualStyleBackColor = true;
            // 
            // chkCheckUpdates
            // 
            this.chkCheckUpdates.AutoSize = true;
            this.chkCheckUpdates.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCheckUpdates.ForeColor = System.Drawing.Color.Black;
            this.chkCheckUpdates.Location = new System.Drawing.Point(178, 55);
            this.chkCheckUpdates.Name = "chkCheckUpdates";
            this.chkCheckUpdates.Size = new System.Drawing.Size(163, 22);
            this.chkCheckUpdates.TabIndex = 34;
            this.chkCheckUpdates.Text = "Check For Updates";
            this.toolTip.SetToolTip(this.chkCheckUpdates, "Denotes whether to check for updates every 5 uses");
            this.chkCheckUpdates.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(17, 150);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(102, 18);
            label10.TabIndex = 33;
            label10.Text = "App Windows";
            // 
            // SettingsForm
            // 
            this.AllowDrag = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(798, 471);
            this.Controls.Add(this.btnUserManuel);
            this.Controls.Add(grpSaveMode);
            this.Controls.Add(grpAppearance);
            this.Controls.Add(this.grpHotkeying);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(grpBehavior);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            grpSaveMode.ResumeLayout(false);
            grpSaveMode.PerformLayout();
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            grpAppearance.ResumeLayout(false);
            grpAppearance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZoomLevel)).EndInit();
            grpBehavior.ResumeLayout(false);
            grpBehavior.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPaintTime)).EndInit();
            this.grpHotkeying.ResumeLayout(false);
            this.grpHotkeying.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
