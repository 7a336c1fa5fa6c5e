/*
 * Starts the program through the Visual Basic application framework. Main sets the text-rendering
 * default, then Run calls OnCreateMainForm, which supplies the Form1 instance from
 * MyProject.Forms. The application ends when that form closes, and settings, reached through
 * MySettingsProperty, are saved on exit.
 */
namespace DraroVex.My {
    using System;
    using Microsoft.VisualBasic.ApplicationServices;

    // The program's start: the application framework runs it and opens My.Forms.Form1 as the main window.
    internal sealed class MyApplication : WindowsFormsApplicationBase {
        [STAThread]
        internal static void Main(string[] Args) {
            // This default can only be set before the first window is created, so it comes before
            // Run.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
            MyProject.Application.Run(Args);
        }

        public MyApplication() : base(AuthenticationMode.Windows) {
            this.IsSingleInstance = false;
            this.EnableVisualStyles = true;
            this.SaveMySettingsOnExit = true;
            this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        protected override void OnCreateMainForm() {
            this.MainForm = MyProject.Forms.Form1;
        }
    }

    internal sealed class MyComputer : Microsoft.VisualBasic.Devices.Computer {
    }

    [Microsoft.VisualBasic.CompilerServices.StandardModule()]
    [Microsoft.VisualBasic.HideModuleName()]
    internal sealed class MySettingsProperty {
        [System.ComponentModel.Design.HelpKeyword("My.Settings")]
        internal static MySettings Settings {
            get {
                return MySettings.Default;
            }
        }
    }
}
