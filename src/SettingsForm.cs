/*
 * Shows the user's preferences, copying Settings.Default into controls on open and writing them
 * back on close, and rebinds the global capture hot keys. The constructor unregisters every hot
 * key on the shared HotKeyManager, builds the controls, fills an empty auto-save path with the
 * Pictures folder, then loads values into the controls. Closing saves the settings and then calls
 * btnClose_LeftMouseClick, which pushes the four picker sequences into the manager and registers
 * them. The _hotKeysRegistered flag stops that from running twice. The two color pickers also
 * write to Settings.Default as soon as they change.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

using ScreenSharp.Properties;
using ScreenSharp.Forms;
using HotKeying;

namespace ScreenSharp {
/// <summary>
/// User preferences form
/// </summary>
public class SettingsForm : StyledForm {

	/// <summary>
	/// Shared with the caller. Pickers read from it by name on load and write to it by the same
	/// names on close.
	/// </summary>
	private HotKeyManager _hkManager;
	/// <summary>
	/// Set by a key press in any picker or by either defaults button. It only decides whether
	/// registration errors are shown.
	/// </summary>
	private bool _hotKeysModified = false; //whether hot keys been modified
	/// <summary>
	/// Set once registration has been tried, so the Exit button and the close together register
	/// only once.
	/// </summary>
	private bool _hotKeysRegistered = false;

	/// <summary>
	/// Every hot key stays unregistered while this form is open. btnClose_LeftMouseClick, or
	/// the close itself, registers them again, and any failure to unregister is ignored.
	/// </summary>
	public SettingsForm(HotKeyManager hkManager) {
		this._hkManager = hkManager;
		try { _hkManager.UnregisterAll(); }
		catch {}

		InitializeComponent();
		// Runs before the load so the auto-save picker shows the default folder. If the Pictures
		// folder is missing, the setting stays empty.
		if(Settings.Default.AutoSavePath.Length == 0)
			AutoSetAutoSavePath();
		// Must follow InitializeComponent, since it writes into the controls that
		// InitializeComponent creates.
		LoadSettingsAndDefault();
	}

	/// <summary>
	/// Save the settings whenever this is closed
	/// </summary>
	protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
		// Auto-save with no folder blocks the close. The cancelled close still saves, so a later
		// close starts from the stored values.
		if(pathPickAutoSave.FullPath.Length == 0 && radioAutoSave.Checked) {
			Misc.ShowError("You must specify a auto-save path to use the auto-save feature");
			e.Cancel = true;
		}
		// Runs before the hot-key step, so settings are stored even if registration throws.
		SaveSettings();
		base.OnClosing(e);
		// However the form is closed, the hot keys are registered again.
		if(!e.Cancel)
			btnClose_LeftMouseClick(this, e);
	}

	/// <summary>
	/// Saves the changed settings with last chosen hot keys
	/// </summary>
	private void SaveSettings() {
		// The decimal-to-int casts are bounded by the designer ranges: 300 to 7000 for each
		// preview side.
		Settings.Default.MaxPreviewSize = new Size((int)nudMaxPrevWidth.Value, (int)nudMaxPrevHeight.Value);

		Settings.Default.CheckForUpdates = chkCheckUpdates.Checked;
		Settings.Default.AutoOpenPath = pathPickAutoOpenPath.FullPath;
		Settings.Default.OutlineColor = clrPkrOutline.SelectedColor;
		Settings.Default.PaintTime = (int)nudPaintTime.Value;
		Settings.Default.PlaySounds = chkPlaySounds.Checked;
		Settings.Default.UseColorMask = radioUseColorMask.Checked;
		Settings.Default.MaskColor = clrPkrMask.SelectedColor;
		Settings.Default.AutoSavePath = pathPickAutoSave.FullPath;
		Settings.Default.TopMost = chkTopMost.Checked;
		Settings.Default.ZoomLevel = (int)nudZoomLevel.Value;
		Settings.Default.CopyToClipboard = chkCopyToClip.Checked;

		// Anything other than the first two radios counts as AutoSave, including the case where
		// none of the three is checked.
		if(radioPrevAndDlg.Checked)
			Settings.Default.SaveModeIndex = (int)SaveMode.PreviewAndDialog;
		else if(radioDialog.Checked)
			Settings.Default.SaveModeIndex = (int)SaveMode.DialogOnly;
		else
			Settings.Default.SaveModeIndex = (int)SaveMode.AutoSave;

		// If no format radio is checked, the stored format is left unchanged. After loading, one
		// is always checked.
		if(radioBMP.Checked)
			Settings.Default.AutoSaveFormat = "bmp";
		else if(radioPNG.Checked)
			Settings.Default.AutoSaveFormat = "png";
		else if(radioGIF.Checked)
			Settings.Default.AutoSaveFormat = "gif";
		else if(radioJPG.Checked)
			Settings.Default.AutoSaveFormat = "jpg";

	}

	/// <summary>
	/// Sets the default auto-save path to the default Pictures folder for the current environment
	/// </summary>
	private void AutoSetAutoSavePath() {
		string myPicsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);

		// GetFolderPath can return an empty string, and Directory.Exists rejects it, so nothing is
		// stored.
		if(Directory.Exists(myPicsPath))
			Settings.Default.AutoSavePath = myPicsPath;
	}

	/// <summary>
	/// Loads HotKeyManager's sequences for pickers to display
	/// </summary>
	private void LoadHotKeys() {
		// These four names must match the ones passed to AlterKeySequence in
		// btnClose_LeftMouseClick.
		hkPickAllScreens.Sequence = _hkManager.GetSequenceFromName("AllScreens");
		hkPickRegion.Sequence = _hkManager.GetSequenceFromName("Region");
		hkPickFullScreen.Sequence = _hkManager.GetSequenceFromName("FullScreen");	//load the data to the hot key pickers
		hkPickWindow.Sequence = _hkManager.GetSequenceFromName("Window");
	}

	/// <summary>
	/// Loads the current settings on the form
	/// </summary>
	private void LoadSettingsAndDefault() {
		LoadHotKeys();

		chkCheckUpdates.Checked = Settings.Default.CheckForUpdates;
		pathPickAutoOpenPath.FullPath = Settings.Default.AutoOpenPath;
		chkCopyToClip.Checked = Settings.Default.CopyToClipboard;
		chkTopMost.Checked = Settings.Default.TopMost;
		clrPkrOutline.SelectedColor = Settings.Default.OutlineColor;
		clrPkrMask.SelectedColor = Settings.Default.MaskColor;
		nudPaintTime.Value = Settings.Default.PaintTime;
		chkPlaySounds.Checked = Settings.Default.PlaySounds;
		pathPickAutoSave.FullPath = Settings.Default.AutoSavePath;
		nudZoomLevel.Value = Settings.Default.ZoomLevel;
		nudMaxPrevWidth.Value = Settings.Default.MaxPreviewSize.Width;
		nudMaxPrevHeight.Value = Settings.Default.MaxPreviewSize.Height;
		if(Settings.Default.UseColorMask)
			radioUseColorMask.Checked = true;
		else
			radioUseTransMask.Checked = true;

		// An index matching no SaveMode leaves all three radios unchecked. The format group and
		// the auto-save picker then stay disabled, as the designer set them.
		switch(Settings.Default.SaveModeIndex) {
			case (int)SaveMode.PreviewAndDialog : radioPrevAndDlg.Checked = true; break;
			case (int)SaveMode.DialogOnly : radioDialog.Checked = true; break;
			case (int)SaveMode.AutoSave: radioAutoSave.Checked = true; break;
		}

		switch(Settings.Default.AutoSaveFormat) {
			case "bmp" : radioBMP.Checked = true; break;
			case "jpg" : radioJPG.Checked = true; break;
			case "png" : radioPNG.Checked = true; break;
			case "gif" : radioGIF.Checked = true; break;
			// An empty or unknown format is reset to "bmp" in the settings as well as in the
			// radios.
			default :
				Settings.Default.AutoSaveFormat = "bmp";
				radioBMP.Checked = true;
				break;
		}
	}

	/// <summary>
	/// Close leads to OnClosing, which calls btnClose_LeftMouseClick. The Exit button is also wired
	/// to that handler directly, and the guard makes the second call return at once.
	/// </summary>
	private void btnClose_Click(object sender, EventArgs e) =>
		Close();

	/// <summary>
	/// Applies the selected hot keys if they are different from the old ones
	/// </summary>
	private void btnClose_LeftMouseClick(object sender, EventArgs e) {
		// The picker sequences are pushed to the manager and then everything is registered, once,
		// whether the Exit button or the close comes first, and whether or not the user changed
		// anything.
		if(_hotKeysRegistered)
			return;
		// Set before the try, so a registration that throws is not tried again when the form
		// closes.
		_hotKeysRegistered = true;
		try {
			// Sequences go to the manager before RegisterAll, so registration uses the pickers'
			// values even if nothing was changed.
			_hkManager.AlterKeySequence("Region", hkPickRegion.Sequence);
			_hkManager.AlterKeySequence("FullScreen", hkPickFullScreen.Sequence);
			_hkManager.AlterKeySequence("AllScreens", hkPickAllScreens.Sequence);
			_hkManager.AlterKeySequence("Window", hkPickWindow.Sequence);
			_hkManager.RegisterAll();
		}
		catch(System.ComponentModel.Win32Exception err) {
			// Registration errors are shown only after the user has typed into a picker or picked
			// the defaults. Otherwise they are silent.
			if(_hotKeysModified) //if the user has changed hotkeys, warn about errors while trying to set the new hot keys
				Misc.ShowError(err.Message);
		}
	}

	/// <summary>
	/// Set default hot keys on 2nd button click
	/// </summary>
	private void btnHKDefaults2_LeftMouseClick(object sender, EventArgs e) {
		// Rewrites the manager's sequences, then reloads the pickers from the manager. The close
		// pushes the same values back.
		Misc.SetDefaultHotKeys2(_hkManager);
		_hotKeysModified = true;
		LoadHotKeys();
	}

	/// <summary>
	/// Set default hot keys on 1st button click
	/// </summary>
	private void btnHKDefaults1_LeftMouseClick(object sender, EventArgs e) {
		Misc.SetDefaultHotKeys1(_hkManager);
		_hotKeysModified = true;
		LoadHotKeys();
	}

	//flags that hot keys have been modified
	private void HotKeyPicker_KeyDown(object sender, KeyEventArgs e) =>
		_hotKeysModified = true;

	/// <summary>
	/// Written at once, and again by SaveSettings when the form closes.
	/// </summary>
	private void clrPkrOutline_SelectedColorChanged(object sender, EventArgs e) =>
		Settings.Default.OutlineColor = clrPkrOutline.SelectedColor; //set the outline color

	private void clrPkrMask_SelectedColorChanged(object sender, EventArgs e) =>
		Settings.Default.MaskColor = clrPkrMask.SelectedColor; //set the mask color

	private void btnInfo_LeftMouseClick(object sender, EventArgs e) {
		// The form is dimmed to 0.2 while the non-modal info window is open. Its FormClosed
		// handler restores full opacity.
		Opacity = 0.2;
		var infoFrm = new InfoForm();
		infoFrm.FormClosed += (o, s) =>
			Opacity = 1.0;
		infoFrm.Show();
	}

	/// <summary>
	/// The format group and the folder picker are enabled only in auto-save mode.
	/// </summary>
	private void radioAutoSave_CheckedChanged(object sender, EventArgs e) =>
		grpFormat.Enabled = pathPickAutoSave.Enabled = radioAutoSave.Checked;

	/// <summary>
	/// Open the user manuel
	/// </summary>
	private void btnUserManuel_LeftMouseClick(object sender, EventArgs e) {
		try {
			// A Win32Exception, for example when the path cannot be started, is shown to the user
			// instead of ending the program.
			Process.Start(Resources.UserManuelPath);
		}
		catch(System.ComponentModel.Win32Exception err) {
			Misc.ShowError(err.Message);
		}
	}

	/// <summary>
	/// An empty auto-open path is saved as an empty string when the form closes.
	/// </summary>
	private void btnClearPathPick_LeftMouseClick(object sender, EventArgs e) =>
		pathPickAutoOpenPath.FullPath = string.Empty;


	#region Windows Form Designer generated code

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Label lblTitle;
	private RolloverButton btnClose;
	private System.Windows.Forms.NumericUpDown nudPaintTime;
	private HotKeyPicker hkPickAllScreens;
	private HotKeyPicker hkPickWindow;
	private HotKeyPicker hkPickFullScreen;
	private HotKeyPicker hkPickRegion;
	private RolloverButton btnHKDefaults1;
	private RolloverButton btnHKDefaults2;
	private System.Windows.Forms.CheckBox chkPlaySounds;
	private System.Windows.Forms.RadioButton radioUseColorMask;
	private System.Windows.Forms.RadioButton radioUseTransMask;
	private System.Windows.Forms.ToolTip toolTip;
	private ColorPicker clrPkrOutline;
	private ColorPicker clrPkrMask;
	private RolloverButton btnInfo;

	private System.Windows.Forms.RadioButton radioAutoSave;
	private System.Windows.Forms.RadioButton radioDialog;
	private System.Windows.Forms.RadioButton radioPrevAndDlg;
	private PathPickLabel pathPickAutoSave;
	private RolloverButton btnUserManuel;
	private System.Windows.Forms.CheckBox chkTopMost;
	private System.Windows.Forms.NumericUpDown nudZoomLevel;
  private System.Windows.Forms.RadioButton radioBMP;
	private System.Windows.Forms.RadioButton radioPNG;
	private System.Windows.Forms.RadioButton radioGIF;
	private System.Windows.Forms.RadioButton radioJPG;
	private System.Windows.Forms.CheckBox chkCopyToClip;
	private RolloverButton btnClearPathPick;
	private PathPickLabel pathPickAutoOpenPath;
	private System.Windows.Forms.CheckBox chkCheckUpdates;
	private Grouper grpFormat;
	private System.Windows.Forms.NumericUpDown nudMaxPrevWidth;
	private System.Windows.Forms.NumericUpDown nudMaxPrevHeight;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		if( disposing && components != null ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Sets the ranges that SaveSettings relies on: paint time 1 to 2000 in steps of 50, zoom 2 to
	/// 20 in steps of 2, preview sides 300 to 7000. It also starts grpFormat and pathPickAutoSave
	/// disabled.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
		this.grpFormat = new ScreenSharp.Grouper();
		this.radioGIF = new System.Windows.Forms.RadioButton();
		this.radioBMP = new System.Windows.Forms.RadioButton();
		this.radioPNG = new System.Windows.Forms.RadioButton();
		this.radioJPG = new System.Windows.Forms.RadioButton();
		this.pathPickAutoSave = new ScreenSharp.PathPickLabel();
		this.radioAutoSave = new System.Windows.Forms.RadioButton();
		this.radioDialog = new System.Windows.Forms.RadioButton();
		this.radioPrevAndDlg = new System.Windows.Forms.RadioButton();
		this.nudZoomLevel = new System.Windows.Forms.NumericUpDown();
		this.clrPkrMask = new ScreenSharp.ColorPicker();
		this.clrPkrOutline = new ScreenSharp.ColorPicker();
		this.radioUseColorMask = new System.Windows.Forms.RadioButton();
		this.radioUseTransMask = new System.Windows.Forms.RadioButton();
		this.btnHKDefaults1 = new ScreenSharp.RolloverButton();
		this.btnHKDefaults2 = new ScreenSharp.RolloverButton();
		this.hkPickAllScreens = new HotKeying.HotKeyPicker();
		this.hkPickWindow = new HotKeying.HotKeyPicker();
		this.hkPickFullScreen = new HotKeying.HotKeyPicker();
		this.hkPickRegion = new HotKeying.HotKeyPicker();
		this.chkCheckUpdates = new System.Windows.Forms.CheckBox();
		this.btnClearPathPick = new ScreenSharp.RolloverButton();
		this.chkCopyToClip = new System.Windows.Forms.CheckBox();
		this.chkTopMost = new System.Windows.Forms.CheckBox();
		this.chkPlaySounds = new System.Windows.Forms.CheckBox();
		this.nudPaintTime = new System.Windows.Forms.NumericUpDown();
		this.pathPickAutoOpenPath = new ScreenSharp.PathPickLabel();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.btnUserManuel = new ScreenSharp.RolloverButton();
		this.btnInfo = new ScreenSharp.RolloverButton();
		this.btnClose = new ScreenSharp.RolloverButton();
		this.lblTitle = new System.Windows.Forms.Label();
		this.nudMaxPrevHeight = new System.Windows.Forms.NumericUpDown();
		this.nudMaxPrevWidth = new System.Windows.Forms.NumericUpDown();
		System.Windows.Forms.Label lblZoom;
		ScreenSharp.Grouper grouper4;
		ScreenSharp.Grouper grouper3;
		ScreenSharp.Grouper grouper2;
		System.Windows.Forms.Label label5;
		System.Windows.Forms.Label label4;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.Label label2;
		ScreenSharp.Grouper grouper1;
		System.Windows.Forms.Label label7;
		System.Windows.Forms.Label lblPaintTime;
		System.Windows.Forms.Label label8;
		System.Windows.Forms.Label label9;
		grouper4 = new Grouper();
		grouper3 = new Grouper();
		lblZoom = new System.Windows.Forms.Label();
		grouper2 = new Grouper();
		label5 = new System.Windows.Forms.Label();
		label4 = new System.Windows.Forms.Label();
		label3 = new System.Windows.Forms.Label();
		label2 = new System.Windows.Forms.Label();
		grouper1 = new Grouper();
		label7 = new System.Windows.Forms.Label();
		lblPaintTime = new System.Windows.Forms.Label();
		label8 = new System.Windows.Forms.Label();
		label9 = new System.Windows.Forms.Label();
		grouper4.SuspendLayout();
		this.grpFormat.SuspendLayout();
		grouper3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudZoomLevel)).BeginInit();
		grouper2.SuspendLayout();
		grouper1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPaintTime)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevHeight)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevWidth)).BeginInit();
		this.SuspendLayout();
		// grouper4
		grouper4.BackColor = System.Drawing.Color.DimGray;
		grouper4.CaptionIndent = 20;
		grouper4.Controls.Add(this.grpFormat);
		grouper4.Controls.Add(this.pathPickAutoSave);
		grouper4.Controls.Add(this.radioAutoSave);
		grouper4.Controls.Add(this.radioDialog);
		grouper4.Controls.Add(this.radioPrevAndDlg);
		grouper4.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
		grouper4.ForeColor = System.Drawing.Color.Silver;
		grouper4.Location = new System.Drawing.Point(402, 40);
		grouper4.Name = "grouper4";
		grouper4.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
		grouper4.Size = new System.Drawing.Size(384, 185);
		grouper4.TabIndex = 28;
		grouper4.Text = "Save Mode";
		// grpFormat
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
		// radioGIF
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
		// radioBMP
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
		// radioPNG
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
		// radioJPG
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
		// pathPickAutoSave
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
		// radioAutoSave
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
		// radioDialog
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
		// radioPrevAndDlg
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
		// grouper3
		grouper3.BackColor = System.Drawing.Color.DimGray;
		grouper3.CaptionIndent = 20;
		grouper3.Controls.Add(label9);
		grouper3.Controls.Add(this.nudMaxPrevWidth);
		grouper3.Controls.Add(this.nudMaxPrevHeight);
		grouper3.Controls.Add(label8);
		grouper3.Controls.Add(lblZoom);
		grouper3.Controls.Add(this.nudZoomLevel);
		grouper3.Controls.Add(this.clrPkrMask);
		grouper3.Controls.Add(this.clrPkrOutline);
		grouper3.Controls.Add(this.radioUseColorMask);
		grouper3.Controls.Add(this.radioUseTransMask);
		grouper3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
		grouper3.ForeColor = System.Drawing.Color.Silver;
		grouper3.Location = new System.Drawing.Point(402, 231);
		grouper3.Name = "grouper3";
		grouper3.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
		grouper3.Size = new System.Drawing.Size(324, 228);
		grouper3.TabIndex = 26;
		grouper3.Text = "Appearance";
		// lblZoom
		lblZoom.AutoSize = true;
		lblZoom.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		lblZoom.ForeColor = System.Drawing.Color.Black;
		lblZoom.Location = new System.Drawing.Point(15, 158);
		lblZoom.Name = "label6";
		lblZoom.Size = new System.Drawing.Size(147, 18);
		lblZoom.TabIndex = 30;
		lblZoom.Text = "Magnification Level";
		// nudZoomLevel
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
		// clrPkrMask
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
		// clrPkrOutline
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
		// radioUseColorMask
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
		// radioUseTransMask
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
		// grouper2
		grouper2.BackColor = System.Drawing.Color.DimGray;
		grouper2.CaptionIndent = 20;
		grouper2.Controls.Add(this.btnHKDefaults1);
		grouper2.Controls.Add(this.btnHKDefaults2);
		grouper2.Controls.Add(label5);
		grouper2.Controls.Add(this.hkPickAllScreens);
		grouper2.Controls.Add(label4);
		grouper2.Controls.Add(this.hkPickWindow);
		grouper2.Controls.Add(label3);
		grouper2.Controls.Add(this.hkPickFullScreen);
		grouper2.Controls.Add(label2);
		grouper2.Controls.Add(this.hkPickRegion);
		grouper2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
		grouper2.ForeColor = System.Drawing.Color.Silver;
		grouper2.Location = new System.Drawing.Point(13, 232);
		grouper2.Name = "grouper2";
		grouper2.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
		grouper2.Size = new System.Drawing.Size(384, 227);
		grouper2.TabIndex = 25;
		grouper2.Text = "HotKeys";
		// btnHKDefaults1
		this.btnHKDefaults1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.btnHKDefaults1.Cursor = System.Windows.Forms.Cursors.Hand;
		this.btnHKDefaults1.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnHKDefaults1.DrawBorder = true;
		this.btnHKDefaults1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.btnHKDefaults1.Location = new System.Drawing.Point(16, 150);
		this.btnHKDefaults1.MouseEnterImage = null;
		this.btnHKDefaults1.MouseLeaveImage = null;
		this.btnHKDefaults1.Name = "btnHKDefaults1";
		this.btnHKDefaults1.Size = new System.Drawing.Size(171, 28);
		this.btnHKDefaults1.TabIndex = 31;
		this.btnHKDefaults1.Text = "Defaults 1";
		this.btnHKDefaults1.LeftMouseClick += new System.EventHandler(this.btnHKDefaults1_LeftMouseClick);
		// btnHKDefaults2
		this.btnHKDefaults2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.btnHKDefaults2.Cursor = System.Windows.Forms.Cursors.Hand;
		this.btnHKDefaults2.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnHKDefaults2.DrawBorder = true;
		this.btnHKDefaults2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.btnHKDefaults2.Location = new System.Drawing.Point(193, 150);
		this.btnHKDefaults2.MouseEnterImage = null;
		this.btnHKDefaults2.MouseLeaveImage = null;
		this.btnHKDefaults2.Name = "btnHKDefaults2";
		this.btnHKDefaults2.Size = new System.Drawing.Size(175, 28);
		this.btnHKDefaults2.TabIndex = 24;
		this.btnHKDefaults2.Text = "Defaults 2";
		this.btnHKDefaults2.LeftMouseClick += new System.EventHandler(this.btnHKDefaults2_LeftMouseClick);
		// label5
		label5.AutoSize = true;
		label5.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		label5.ForeColor = System.Drawing.Color.Black;
		label5.Location = new System.Drawing.Point(15, 121);
		label5.Name = "label5";
		label5.Size = new System.Drawing.Size(88, 18);
		label5.TabIndex = 30;
		label5.Text = "All Screens";
		// hkPickAllScreens
		this.hkPickAllScreens.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.hkPickAllScreens.Cursor = System.Windows.Forms.Cursors.Hand;
		this.hkPickAllScreens.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.hkPickAllScreens.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
		this.hkPickAllScreens.Location = new System.Drawing.Point(112, 121);
		this.hkPickAllScreens.Name = "hkPickAllScreens";
		this.hkPickAllScreens.Size = new System.Drawing.Size(255, 23);
		this.hkPickAllScreens.TabIndex = 29;
		this.hkPickAllScreens.Text = "hotKeyPicker4";
		this.toolTip.SetToolTip(this.hkPickAllScreens, "All-Screens combined mode");
		this.hkPickAllScreens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
		// label4
		label4.AutoSize = true;
		label4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		label4.ForeColor = System.Drawing.Color.Black;
		label4.Location = new System.Drawing.Point(15, 92);
		label4.Name = "label4";
		label4.Size = new System.Drawing.Size(63, 18);
		label4.TabIndex = 28;
		label4.Text = "Window";
		// hkPickWindow
		this.hkPickWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.hkPickWindow.Cursor = System.Windows.Forms.Cursors.Hand;
		this.hkPickWindow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.hkPickWindow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
		this.hkPickWindow.Location = new System.Drawing.Point(112, 92);
		this.hkPickWindow.Name = "hkPickWindow";
		this.hkPickWindow.Size = new System.Drawing.Size(255, 23);
		this.hkPickWindow.TabIndex = 27;
		this.hkPickWindow.Text = "hotKeyPicker3";
		this.toolTip.SetToolTip(this.hkPickWindow, "Selected window mode");
		this.hkPickWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
		// label3
		label3.AutoSize = true;
		label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		label3.ForeColor = System.Drawing.Color.Black;
		label3.Location = new System.Drawing.Point(15, 63);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(90, 18);
		label3.TabIndex = 26;
		label3.Text = "Full-Screen";
		// hkPickFullScreen
		this.hkPickFullScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.hkPickFullScreen.Cursor = System.Windows.Forms.Cursors.Hand;
		this.hkPickFullScreen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.hkPickFullScreen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
		this.hkPickFullScreen.Location = new System.Drawing.Point(112, 63);
		this.hkPickFullScreen.Name = "hkPickFullScreen";
		this.hkPickFullScreen.Size = new System.Drawing.Size(255, 23);
		this.hkPickFullScreen.TabIndex = 25;
		this.hkPickFullScreen.Text = "hotKeyPicker2";
		this.toolTip.SetToolTip(this.hkPickFullScreen, "Full-Screen picker mode");
		this.hkPickFullScreen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
		// label2
		label2.AutoSize = true;
		label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		label2.ForeColor = System.Drawing.Color.Black;
		label2.Location = new System.Drawing.Point(15, 34);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(59, 18);
		label2.TabIndex = 24;
		label2.Text = "Region";
		// hkPickRegion
		this.hkPickRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.hkPickRegion.Cursor = System.Windows.Forms.Cursors.Hand;
		this.hkPickRegion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.hkPickRegion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
		this.hkPickRegion.Location = new System.Drawing.Point(112, 34);
		this.hkPickRegion.Name = "hkPickRegion";
		this.hkPickRegion.Size = new System.Drawing.Size(255, 23);
		this.hkPickRegion.TabIndex = 0;
		this.toolTip.SetToolTip(this.hkPickRegion, "Rectangular region capture mode");
		this.hkPickRegion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeyPicker_KeyDown);
		// grouper1
		grouper1.BackColor = System.Drawing.Color.DimGray;
		grouper1.CaptionIndent = 20;
		grouper1.Controls.Add(this.chkCheckUpdates);
		grouper1.Controls.Add(this.btnClearPathPick);
		grouper1.Controls.Add(label7);
		grouper1.Controls.Add(this.chkCopyToClip);
		grouper1.Controls.Add(this.chkTopMost);
		grouper1.Controls.Add(this.chkPlaySounds);
		grouper1.Controls.Add(lblPaintTime);
		grouper1.Controls.Add(this.nudPaintTime);
		grouper1.Controls.Add(this.pathPickAutoOpenPath);
		grouper1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
		grouper1.ForeColor = System.Drawing.Color.Silver;
		grouper1.Location = new System.Drawing.Point(13, 40);
		grouper1.Name = "grouper1";
		grouper1.Padding = new System.Windows.Forms.Padding(12, 23, 12, 12);
		grouper1.Size = new System.Drawing.Size(384, 185);
		grouper1.TabIndex = 24;
		grouper1.Text = "Behavior";
		// chkCheckUpdates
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
		// btnClearPathPick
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
		// label7
		label7.AutoSize = true;
		label7.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		label7.ForeColor = System.Drawing.Color.Black;
		label7.Location = new System.Drawing.Point(15, 126);
		label7.Name = "label7";
		label7.Size = new System.Drawing.Size(160, 18);
		label7.TabIndex = 28;
		label7.Text = "Open screenshots in:";
		// chkCopyToClip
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
		// chkTopMost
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
		// chkPlaySounds
		this.chkPlaySounds.AutoSize = true;
		this.chkPlaySounds.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.chkPlaySounds.ForeColor = System.Drawing.Color.Black;
		this.chkPlaySounds.Location = new System.Drawing.Point(15, 27);
		this.chkPlaySounds.Name = "chkPlaySounds";
		this.chkPlaySounds.Size = new System.Drawing.Size(157, 22);
		this.chkPlaySounds.TabIndex = 25;
		this.chkPlaySounds.Text = "Play sound effects";
		this.chkPlaySounds.UseVisualStyleBackColor = true;
		// lblPaintTime
		lblPaintTime.AutoSize = true;
		lblPaintTime.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		lblPaintTime.ForeColor = System.Drawing.Color.Black;
		lblPaintTime.Location = new System.Drawing.Point(15, 90);
		lblPaintTime.Name = "label1";
		lblPaintTime.Size = new System.Drawing.Size(146, 18);
		lblPaintTime.TabIndex = 23;
		lblPaintTime.Text = "Desktop Paint Time";
		// nudPaintTime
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
		this.toolTip.SetToolTip(this.nudPaintTime, "The desktop paint time in milliseconds.\r\nThe paint time is the duration to wait b" +
        "efore capturing the screen");
		this.nudPaintTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
		// pathPickAutoOpenPath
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
		// btnUserManuel
		this.btnUserManuel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
		this.btnUserManuel.BackColor = System.Drawing.Color.DarkGray;
		this.btnUserManuel.Cursor = System.Windows.Forms.Cursors.Hand;
		this.btnUserManuel.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnUserManuel.DrawBorder = false;
		this.btnUserManuel.Location = new System.Drawing.Point(738, 303);
		this.btnUserManuel.MouseEnterImage = global::ScreenSharp.Properties.Resources.HandbookIllum;
		this.btnUserManuel.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Handbook;
		this.btnUserManuel.Name = "btnUserManuel";
		this.btnUserManuel.Size = new System.Drawing.Size(48, 48);
		this.btnUserManuel.TabIndex = 29;
		this.btnUserManuel.Text = "User Manuel";
		this.toolTip.SetToolTip(this.btnUserManuel, "User Manuel");
		this.btnUserManuel.LeftMouseClick += new System.EventHandler(this.btnUserManuel_LeftMouseClick);
		// btnInfo
		this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
		this.btnInfo.BackColor = System.Drawing.Color.DarkGray;
		this.btnInfo.Cursor = System.Windows.Forms.Cursors.Hand;
		this.btnInfo.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnInfo.DrawBorder = false;
		this.btnInfo.Location = new System.Drawing.Point(738, 357);
		this.btnInfo.MouseEnterImage = global::ScreenSharp.Properties.Resources.InfoIllum;
		this.btnInfo.MouseLeaveImage = global::ScreenSharp.Properties.Resources.Info;
		this.btnInfo.Name = "btnInfo";
		this.btnInfo.Size = new System.Drawing.Size(48, 48);
		this.btnInfo.TabIndex = 27;
		this.btnInfo.Text = "General App Info";
		this.toolTip.SetToolTip(this.btnInfo, "General App Info");
		this.btnInfo.LeftMouseClick += new System.EventHandler(this.btnInfo_LeftMouseClick);
		// btnClose
		this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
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
		// lblTitle
		this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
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
		// label8
		label8.AutoSize = true;
		label8.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		label8.ForeColor = System.Drawing.Color.Black;
		label8.Location = new System.Drawing.Point(15, 188);
		label8.Name = "label8";
		label8.Size = new System.Drawing.Size(134, 18);
		label8.TabIndex = 31;
		label8.Text = "Max Preview Size";
		// nudMaxPrevHeight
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
		// nudMaxPrevWidth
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
		// label9
		label9.AutoSize = true;
		label9.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		label9.ForeColor = System.Drawing.Color.Black;
		label9.Location = new System.Drawing.Point(221, 193);
		label9.Name = "label9";
		label9.Size = new System.Drawing.Size(18, 18);
		label9.TabIndex = 34;
		label9.Text = "X";
		// SettingsForm
		this.AllowDrag = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.DimGray;
		this.ClientSize = new System.Drawing.Size(798, 471);
		this.Controls.Add(this.btnUserManuel);
		this.Controls.Add(grouper4);
		this.Controls.Add(this.btnInfo);
		this.Controls.Add(grouper3);
		this.Controls.Add(grouper2);
		this.Controls.Add(this.btnClose);
		this.Controls.Add(this.lblTitle);
		this.Controls.Add(grouper1);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "SettingsForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Settings";
		grouper4.ResumeLayout(false);
		grouper4.PerformLayout();
		this.grpFormat.ResumeLayout(false);
		this.grpFormat.PerformLayout();
		grouper3.ResumeLayout(false);
		grouper3.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudZoomLevel)).EndInit();
		grouper2.ResumeLayout(false);
		grouper2.PerformLayout();
		grouper1.ResumeLayout(false);
		grouper1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPaintTime)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevHeight)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudMaxPrevWidth)).EndInit();
		this.ResumeLayout(false);
		
	}

	#endregion
}

}
