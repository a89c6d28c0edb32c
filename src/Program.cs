/*
 * Entry point: arguments without any "-instant" flag are handled by CmdUtil with no UI, and
 * everything else starts the App.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.AppLevel;

namespace ScreenSharp
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length > 0 && !HasInstantCommand(args))
			{
				var util = new CmdUtil(args);
				util.ProcessCommands();
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			var app = new App();
			app.Run(args);
		}

		/// <summary>
		/// Clears TopMost on every open form first, so the debugger is not hidden behind them.
		/// </summary>
		public static void DebugBreak()
		{
			foreach (Form frm in Application.OpenForms)
			{
				frm.TopMost = false;
			}
			System.Diagnostics.Debugger.Break();
		}
		static bool HasInstantCommand(System.Collections.Generic.IEnumerable<string> args)
		{
			// Case-insensitive substring test, so "--Instant" also matches.
			return args.Any(arg => arg.ToLower().Contains("-instant"));
		}
	}
}
