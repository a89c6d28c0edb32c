/*
 * Runs the program as a single instance: the first launch passes its command-line arguments to a
 * new MainForm, and a later launch is handed to the running instance, which comes to the
 * foreground and un-minimizes.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;
using ScreenSharp.Forms;
using System.Windows.Forms;

namespace ScreenSharp.AppLevel {
    class App : WindowsFormsApplicationBase {

        public App() {
            this.IsSingleInstance = true;
        }

        protected override bool OnStartup(StartupEventArgs eventArgs) {

            // Copies the read-only argument collection into an array for the form's constructor.
            var cLineArgs = new string[eventArgs.CommandLine.Count];
            eventArgs.CommandLine.CopyTo(cLineArgs, 0);

            this.MainForm = new MainForm(cLineArgs);
            return base.OnStartup(eventArgs);
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs) {            
            base.OnStartupNextInstance(eventArgs);

            eventArgs.BringToForeground = true;
            ((MainForm)this.MainForm).UnMinimize();
          
        }
    }
}
