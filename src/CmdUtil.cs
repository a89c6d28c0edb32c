using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using ScreenSharp.MiscClasses;

namespace ScreenSharp
{
	/// <summary>
	/// Runs the command-line form: finds a destination, reads options, then takes each requested
	/// capture in order.
	/// </summary>
	internal class CmdUtil 
	{
		bool _pathIsDir;
		bool _suppressMsgs;

		int _index;
		int _paintTime = 200;

		string _destination;
		string _title = Application.ProductName + " (CMD Util)";

		List<string> _args = new List<string>();
		ImageFormat _imageFormat = ImageFormat.Bmp;
	
		public CmdUtil(string[] args) 
		{
			foreach (string arg in args) {
				// Lowercasing makes every switch match in any case, and the destination path is
				// kept lowercased too.
				_args.Add(arg.ToLower());
			}
		}

		bool ClearConfig()
		{
			foreach (string arg in _args) {
				if (arg == "-clearconfig" || arg == "/clearconfig") {
					try {
						if (Directory.Exists(Misc.ConfigDir)) {
							Directory.Delete(Misc.ConfigDir, true);
						}
					} catch (Exception ex) {
						ShowErrorMessage("The settings folder could not be deleted\n" + ex.Message);
					}
					// Returns true even when the delete failed, so no capture runs after a
					// clear-config request.
					return true;
				}
			}
			return false;
		}

		public void ProcessCommands()
		{
			if (ClearConfig()) {
				return;
			}
			//Check to see if we have both a path and file extension
			if (CheckDestinationAndFormat()) {
				//Set the default paint time
				SetPaintTime();
				//Set the image format from the file extension
				SetImageFormatFromExtension();
				//See if we should suppress messages
				CheckForSuppress();

				/*The rest of these are only used when more arguments are passed like '/f'. 
				 * They are looped since there could be an infinite number of screenshot types 
				 * entered such as '/f /f /f' to capture all of the screens in order
				*/
				while (_index < _args.Count) {
					// Snapshot so the check below can tell whether a capture consumed the current
					// argument.
					int count = _args.Count;
					//Capture all of the windows of this app
					CaptureAllAppWindows();
					//capture the screen as an image
					CaptureScreen();
					//capture the top most window
					CaptureTopMostWindow();
					//Capture a specific region
					CaptureRegion();
					//Capture a window by title
					CaptureWindowByTitle();
					//Step over an argument that no capture took, such as '-open', so the ones after it are read too
					if (_args.Count == count) {
						_index++;
					}
				}
				//See if we should open the file in the default dialog
				CheckForOpenFile();
				//Make sure all of our arguments were processed
				CheckForUnProcessed();
			}
		}

		/// <summary>
		/// Captures a bitmap that contains all of the open
		/// windows of this application
		/// </summary>
		void CaptureAllAppWindows()
		{
			if (_args[_index] == "-all" || _args[_index] == "/all") {
				Thread.Sleep(_paintTime);
				Bitmap bmp = DrawHelpers.CaptureAllAppWindows();
				SaveBitmap(bmp);
				RemoveArgAtIndex();
			}
		}

		/// <summary>
		/// Checks to see if there is a path or a filename with an extension in the arguments.
		/// </summary>
		/// <returns>False if we don't have both a path and an extension</returns>
		bool CheckDestinationAndFormat()
		{
			for (int i = 0; i < _args.Count; i++) {
				//A switch such as '/f' is rooted too, so it is not taken as the destination
				if (Path.IsPathRooted(_args[i]) && !Regex.IsMatch(_args[i], @"^/(fw?\d*|w(:.*)?|all|open|nomsg|clearconfig)$")) {
					//If the path doesn't have an extension, assume it's a directory
					_pathIsDir = !Path.HasExtension(_args[i]);
					if (_pathIsDir && !Directory.Exists(_args[i])) {
						try {
							Directory.CreateDirectory(_args[i]);
						} catch (Exception ex) {
							ShowErrorMessage("The directory specified did not exist and it could not be created\n" + ex.Message);
							return false;
						}
					}
					_destination = _args[i];
					// An unknown or absent extension falls back to Bmp.
					_imageFormat = GetImageFormatFromPath(_args[i]);

					_args.RemoveAt(i);
					return true;
				}
			}
			ShowErrorMessage("Unable to find a directory or filename in the arguments");
			return false;
		}

		/// <summary>
		/// This can be any number in the command args greater than zero.
		/// This sets what the 'Thread.Sleep()' will be when the portion
		/// of the screen is being captured.  The default paint time will be 200 ms
		/// </summary>
		void SetPaintTime()
		{
			// Runs before the capture loop, so a number anywhere in the list sets the delay for
			// every capture, and the last one wins.
			for (int i = 0; i < _args.Count; i++) {
				int paintTime = 0;
				bool success = int.TryParse(_args[i], out paintTime);
				if (success) {
					_paintTime = paintTime;
					_args.RemoveAt(i);
					i--;
				}
			}
		}

		/// <summary>
		/// Allows a user to type '.png' as an argument to set the image format
		/// to output the screenshot in.
		/// </summary>
		void SetImageFormatFromExtension()
		{
			for (int i = 0; i < _args.Count; i++) {
				// Runs after the destination is read, so a bare extension such as ".png" overrides
				// the format taken from the path.
				if (Regex.IsMatch(_args[i], @"^\.\w+$")) {
					_imageFormat = GetImageFormatFromPath(_args[i]);
					_args.RemoveAt(i);
					i--;
				}
			}		
		}

		/// <summary>
		/// Gets rid of any messages from getting thrown
		/// </summary>
		void CheckForSuppress()
		{
			for (int i = 0; i < _args.Count; i++) {
				if (_args[i] == "-nomsg" || _args[i] == "/nomsg") {
					_suppressMsgs = true;
					_args.RemoveAt(i);
					i--;
				}
			}
		}

		/// <summary>
		/// Captures the screen or portion of the screen as an image
		/// </summary>
		void CaptureScreen()
		{
			// A capture earlier in the same pass may have removed the last argument, leaving the
			// list empty.
			if (!HasArgs) {
				return;
			}
			// Accepts "/f", "-f2", "/fw" or "-fw1": an optional "w" picks the working area and the
			// digits pick the screen, defaulting to 0.
			Match m = Regex.Match(_args[_index], @"(/|-)fw?(?<Index>\d*)");
			if (m.Success) {
				int screenIndex = 0;
				if (m.Groups["Index"].Value.Length > 0) {
					string text = m.Groups["Index"].Value;
					screenIndex = int.Parse(text);
				}
				//step over the end of the screens if the user entered
				//a number that doesn't exist
				if (screenIndex > Screen.AllScreens.Length - 1) {
					ShowErrorMessage("The screen at the index specified does not exist");
					return;
				}
				//Give the UI a chance to paint it's self before the screenshot
				Thread.Sleep(_paintTime);
				Bitmap bmp = null;
				//Check for a 'w' indicating, working area
				if (m.Value.Contains('w')) {
					bmp = DrawHelpers.CaptureScreenWorkingArea(screenIndex);
				} else {
					bmp = DrawHelpers.CaptureFullScreen(screenIndex);
				}
				SaveBitmap(bmp);
				RemoveArgAtIndex();
			}
		}

		/// <summary>
		/// Captures the window that has focus
		/// </summary>
		void CaptureTopMostWindow()
		{
			if (!HasArgs) {
				return;
			}
			if (_args[_index] == "/w" || _args[_index] == "-w") {
				IntPtr handle = NativeMethods.GetForegroundWindow();
				Marshalling.RECT rect;
				NativeMethods.GetWindowRect(handle, out rect);
				Rectangle bounds = rect.ToDrawingRect();
				Bitmap bmp = DrawHelpers.CaptureRegion(bounds);
				SaveBitmap(bmp);
				RemoveArgAtIndex();
			}
		}

		/// <summary>
		/// Checks the arguments for a portion of the screen to
		/// capture otherwise skips
		/// </summary>
		void CaptureRegion()
		{
			if (!HasArgs) {
				return;
			}
			// Expects "x,y,width,height", e.g. "0,0,800,600".
			Match m = Regex.Match(_args[_index], @"(?<X>\d+),\s*(?<Y>\d+),\s*(?<Width>\d+),\s*(?<Height>\d+)");
			if (m.Success) {
				int x = int.Parse(m.Groups["X"].Value);
				int y = int.Parse(m.Groups["Y"].Value);
				int w = int.Parse(m.Groups["Width"].Value);
				int h = int.Parse(m.Groups["Height"].Value);
				Rectangle bounds = new Rectangle(x, y, w, h);
				//Give the UI a chance to paint it's self before the screenshot
				Thread.Sleep(_paintTime);
				Bitmap bmp = DrawHelpers.CaptureRegion(bounds);
				SaveBitmap(bmp);
				RemoveArgAtIndex();
			}
		}

		/// <summary>
		/// Checks the arguments for a window title.  After
		/// the window is found a screenshot of that window
		/// will be taken
		/// </summary>
		void CaptureWindowByTitle()
		{
			if (!HasArgs) {
				return;
			}
			// Longer than the three-character prefix, so the title is not empty.
			if (_args[_index].Length > 3) {
				string text = _args[_index].ToLower();
				if (text.StartsWith("/w:") || text.StartsWith("-w:")) {
					text = text.Remove(0, 3);
					IntPtr handle = NativeMethods.FindWindowByCaption(IntPtr.Zero, text);
					if (handle == IntPtr.Zero) {
						// An unmatched title captures the whole desktop window instead.
						handle = NativeMethods.GetDesktopWindow();
					}
					Marshalling.RECT rect;
					NativeMethods.GetWindowRect(handle, out rect);
					Rectangle bounds = rect.ToDrawingRect();
					Bitmap bmp = DrawHelpers.CaptureRegion(bounds);
					SaveBitmap(bmp);
					RemoveArgAtIndex();
				}
			}
		}

		/// <summary>
		/// Opens the screenshot after it has been captured
		/// </summary>
		void CheckForOpenFile()
		{
			for (int i = 0; i < _args.Count; i++) {
				if (_args[i] == "-open" || _args[i] == "/open") {
					try {
						// With a directory destination this passes the directory, not the saved
						// file.
						SharpPathing.OpenDocument(_destination);
					} catch (Win32Exception ex) {
						ShowErrorMessage(ex.Message);
					}
					_args.RemoveAt(i);
					i--;
				}
			}
		}

		void CheckForUnProcessed()
		{
			foreach (string arg in _args) {
				string message = "Unrecognized argument: \"" + arg + "\"";
				ShowErrorMessage(message);
			}
		}

		void SaveBitmap(Bitmap bitmap)
		{
			try {
				//check to see if there is a directory specified, if so then save the 'next' filename
				if (_pathIsDir) {
					// Bitmap disposal follows the try, so it happens whether or not the save
					// succeeded.
					bitmap.Save(GetNextFileName(), _imageFormat);
				} else {
					bitmap.Save(_destination, _imageFormat);
				}
			} catch (Exception ex) {
				ShowErrorMessage(ex.Message);
			}
			bitmap.Dispose();
		}

		string GetNextFileName()
		{
			int num = 1;
			string ext = _imageFormat.ToString().ToLower();
			string format = "Screenshot{0}.{1}";
			// Takes the lowest free number, so a gap is reused, e.g. with only Screenshot2.png
			// present the next name is Screenshot1.png.
			while (File.Exists(Path.Combine(_destination, string.Format(format, num, ext)))) {
				num++;
			}
			return Path.Combine(_destination, string.Format(format, num, ext));
		}

		void RemoveArgAtIndex()
		{
			_args.RemoveAt(_index);
			// Stepping back keeps _index inside the shortened list; the argument that slid into
			// this slot is reached on a later pass.
			if (_index != 0) {
				_index--;
			}
		}

		static ImageFormat GetImageFormatFromPath(string path)
		{
			string ext = Path.GetExtension(path).ToLower();
			switch (ext) {
				case ".bmp":
					return ImageFormat.Bmp;
				case ".png":
					return ImageFormat.Png;
				case ".gif":
					return ImageFormat.Gif;
				case ".jpeg":
					return ImageFormat.Jpeg;
				case ".jpg":
					return ImageFormat.Jpeg;
				default:
					return ImageFormat.Bmp;
			}
		}

		void ShowErrorMessage(string message)
		{
			// Errors raised before CheckForSuppress runs, such as a missing destination, are
			// always shown.
			if (!_suppressMsgs) {
				MessageBox.Show(message, _title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		bool HasArgs {
			get { return _args.Count > 0; }
		}
	}
}
