/*
 * Handles file-system and process work around saved screenshots: it creates the auto-save folder,
 * maps extensions to formats and finds free numbered file names. It also launches external
 * programs and runs the save dialog. Paths and dialog choices come from Settings.Default, and
 * OpenSaveFileDialog writes the chosen filter and folder back to those settings. Failures are
 * reported through Misc.ShowError rather than thrown, except in OpenDocument.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ScreenSharp.Properties;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace ScreenSharp.MiscClasses
{
	static class SharpPathing
	{
		/// <summary>
		/// Returns false only when the folder is missing and cannot be created.
		/// </summary>
		public static bool CreateSaveDirectory()
		{
			if (!Directory.Exists(Settings.Default.AutoSavePath))
			{
				try
				{
					Directory.CreateDirectory(Settings.Default.AutoSavePath);
				}
				catch (Exception e)
				{
					string errLine = "The auto-save directory does not exist.\n\rAn error occured creating the directory.\n\r\n\r" + e.Message;
					Misc.ShowError(errLine);
					return false;
				}
			}
			return true;
		}

		public static ImageFormat ExtensionToImageFormat(string ext)
		{
			// Case-insensitive, and leading dots are optional; unknown extensions give Bmp. A null
			// ext throws.
			ext = ext.ToLower().TrimStart('.');
			switch (ext)
			{
				case "bmp":		return ImageFormat.Bmp;
				case "png":		return ImageFormat.Png;
				case "gif":		return ImageFormat.Gif;
				case "jpg":		return ImageFormat.Jpeg;
				case "jpeg":	return ImageFormat.Jpeg;
				default:		return ImageFormat.Bmp;
			}
		}

		/// <summary>
		/// Always appends a number, starting at 1, and returns the first name not on disk. Example:
		/// "cap.png" with cap1.png present gives "cap2.png", or "cap2" when shorten is set.
		/// </summary>
		public static string GetNextName(string fileName, bool shorten)
		{
			int appendNum = 1;
			while (File.Exists(AppendNumber(fileName, appendNum)))
				appendNum++;

			string newName = AppendNumber(fileName, appendNum);
			if (!shorten)
				return newName;
			return Path.GetFileNameWithoutExtension(newName);
		}
		private static string AppendNumber(string fileName, int num)
		{
			// Matches only the last dot segment, so "a.b.png" becomes "a.b1.png".
			var extPos = Regex.Match(fileName, @"\.[^\.]+$");
			// Without an extension the number goes at the end, e.g. "shot" becomes "shot1".
			if (!extPos.Success)
				return fileName + num;
			return fileName.Insert(extPos.Index, num.ToString());
		}
		public static void AutoOpenScreenshot(string fileName)
		{
			if (Settings.Default.AutoOpenPath.Length > 0)
			{
				try
				{
					// The file name is quoted so paths with spaces arrive as a single argument.
					Process.Start(Settings.Default.AutoOpenPath, "\"" + fileName + "\"");
				}
				catch (Win32Exception e)
				{
					Misc.ShowError(e.Message);
				}
			}
		}
		/// <summary>
		/// Opens a document or link with its default program; off Windows xdg-open finds it.
		/// </summary>
		public static void OpenDocument(string path)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				Process.Start(path);
			else
				Process.Start("xdg-open", "\"" + path + "\"");
		}
		public static void StartProcess(string processName)
		{
			try
			{
				OpenDocument(processName);
			}
			catch (Win32Exception e)
			{
				Misc.ShowError(e.Message);
			}
		}
		/// <summary>
		/// The suggested name takes its extension from the format name, so filter index 4 yields
		/// ".jpeg" while the filter lists *.jpg.
		/// </summary>
		public static void OpenSaveFileDialog(string desiredName, Image bitmap)
		{
			using (var saveDialog = new SaveFileDialog())
			{
				saveDialog.Filter = ImageFileType.SaveFilter;
				saveDialog.FilterIndex = Settings.Default.SaveFilterIndex;
				var format = ImageFileType.FilterIndexToImageFormat(saveDialog.FilterIndex);
				var ext = '.' + format.ToString().ToLower();
				var dlgName = desiredName + ext;
				var path = Path.Combine(Settings.Default.LastSaveDir, dlgName);
				path = SharpPathing.GetNextName(path, false);
				saveDialog.InitialDirectory = Settings.Default.LastSaveDir;
				saveDialog.FileName = Path.GetFileName(path);
				if (saveDialog.ShowDialog() == DialogResult.OK)
				{
					// The format is read again because the user may have changed the filter in the
					// dialog.
					format = ImageFileType.FilterIndexToImageFormat(saveDialog.FilterIndex);
					try
					{
						bitmap.Save(saveDialog.FileName, format);
						SharpPathing.AutoOpenScreenshot(saveDialog.FileName);
					}
					catch (Exception e)
					{
						Misc.ShowError(e.Message);
					}
					// The filter and folder are stored even when saving failed.
					Settings.Default.SaveFilterIndex = saveDialog.FilterIndex;
					Settings.Default.LastSaveDir = Path.GetDirectoryName(saveDialog.FileName);
				}
			}
		}
	}
}
