/*
 * Runs a native license check before starting the WPF application, then shows a splash screen and
 * runs the App. A result of 1 from the check ends the program before any window appears. A result
 * of 2 flags the app as running in an evaluation period without authorization, and any other
 * result clears that flag. An exception that escapes startup is handed to the exception helper
 * instead of ending the process unhandled.
 */
#region Using directives

using System;
using System.Windows;
using System.Management;
using System.Runtime.InteropServices;

using CysaRio.ColumnDesign.Column.ViewModels;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

#endregion

namespace CysaRio.ColumnDesign
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Public Methods
        [STAThreadAttribute()]

        public static void Main(string[] args)
        {
            try
            {
                bool bCheckLicense = false;

                bCheckLicense = true;

                if (bCheckLicense)
                {
                    string strAppFolder;

                    strAppFolder = String.Empty;

                    if (args.Length > 0)
                        strAppFolder = Convert.ToString(args[0]);



                    // Starts at 1 so that if the native call throws, the error message is shown
                    // and the program then exits as unauthorized.
                    int iResult = 1;

                    try
                    {
                        iResult = SoftwareLocking.CheckAppLicense(94);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                    if (iResult == 1)
                        return; // The software is not authorized

                    if (iResult == 2)
                        CysaRio.ColumnDesign.Source.ConcreteColumnApp.ExecutingInEvalTimePeriodAndNotAuthorized = true;
                    else
                        CysaRio.ColumnDesign.Source.ConcreteColumnApp.ExecutingInEvalTimePeriodAndNotAuthorized = false;
                }

                SplashScreen splashScreen = new SplashScreen("Graphics/SplashScreen.bmp");
                // Passing true makes the splash screen close by itself once the application's
                // first window has loaded.
                splashScreen.Show(true);

                App app = new App();
                app.InitializeComponent();
                app.Run();
            }
            catch (Exception ex)
            {
                Helper.ExceptionHelper.ExceptionTrack(ex);
            }

        }

        #endregion


        public class SoftwareLocking
        {
            /// <summary>
            /// Binds to the native library's export by its exact entry-point name with the cdecl
            /// calling convention, passing the integer code straight through.
            /// </summary>
            [DllImport("DCCLock.dll", EntryPoint = "?CheckAppLicense@@YAHH@Z", CallingConvention = CallingConvention.Cdecl)]
            public static extern int CheckAppLicense(int code);
        }
    }
}
