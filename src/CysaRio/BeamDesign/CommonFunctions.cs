/*
 * Shared static helpers open a view model as a modal dialog through a Caliburn.Micro window
 * manager, show WinForms message boxes, and build a load-combination label. None of them keeps
 * state, so they can be called in any order.
 */
using Caliburn.Micro;
using CysaRio.ColumnDesign;
using System;
using System.Windows;
using System.Windows.Forms;

namespace CysaRio.BeamDesign
{
    public static class CommonFunctions
    {
        /// <summary>
        /// Each property set on the ExpandoObject becomes a named setting that the window manager
        /// applies to the window it creates. The method returns whatever ShowDialog reports.
        /// </summary>
        public static bool OpenDialog(object windowViewObject, IWindowManager windowManager, string title)
        {
            dynamic windowObject = new System.Dynamic.ExpandoObject();
            windowObject.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            windowObject.ResizeMode = ResizeMode.NoResize;
            windowObject.Title = title;
            windowObject.ShowInTaskbar = false;
            // The main window is set as owner so that CenterOwner centres the dialog over it and
            // the dialog stays in front of it.
            windowObject.Owner = System.Windows.Application.Current.MainWindow;
            windowObject.SizeToContent = SizeToContent.WidthAndHeight;
            windowObject.WindowState = WindowState.Normal;

            return windowManager.ShowDialog(windowViewObject, null, windowObject);
        }

        public static void MessageBox(string message)
        {
           // This overload always uses the shared caption, an OK button and an exclamation icon,
           // and it discards the button the user pressed.
           System.Windows.Forms.MessageBox.Show(message, GlobalVariables.MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// This overload returns the DialogResult so the caller can branch on the button that was
        /// chosen.
        /// </summary>
        public static DialogResult MessageBox(string message, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(message, caption, button, icon);
        }

        /// <summary>
        /// Builds a label such as 1.2D + 1.6L from the factors in the order D, L, W, E, R and skips
        /// every zero factor, so all zeros give an empty string. Numbers are formatted with the
        /// current culture.
        /// </summary>
        public static string TextConcat(double dead,
                                        double live,
                                        double wind,
                                        double earthquake,
                                        double roof)
        {
            var result = "";

            // Dead is always written first and needs no separator, so a negative value keeps its
            // own sign, as in -0.9D.
            if (dead != 0)
            {
                result += string.Format("{0}D",dead);
            }

            // Later terms take their sign from the " + " or " - " separator and print the absolute
            // value, so the sign never appears twice. A first term has no separator and takes a
            // bare "-" when it is negative.
            if (live != 0)
            {
                result += string.Format("{0}{1}L",
                                            result.Length > 0 ? (live > 0 ? " + " : " - ") : (live > 0 ? "" : "-"),
                                            Math.Abs(live));
            }

            if (wind != 0)
            {
                result += string.Format("{0}{1}W",
                                            result.Length > 0 ? (wind > 0 ? " + " : " - ") : (wind > 0 ? "" : "-"),
                                            Math.Abs(wind));
            }

            if (earthquake != 0)
            {
                result += string.Format("{0}{1}E",
                                            result.Length > 0 ? (earthquake > 0 ? " + " : " - ") : (earthquake > 0 ? "" : "-"),
                                            Math.Abs(earthquake));
            }

            if (roof != 0)
            {
                result += string.Format("{0}{1}R",
                                            result.Length > 0 ? (roof > 0 ? " + " : " - ") : (roof > 0 ? "" : "-"),
                                            Math.Abs(roof));
            }

            // Example: dead 0, live -1, wind 0.5 and the rest 0 give -1L + 0.5W.
            return result;
        }
    }
}
