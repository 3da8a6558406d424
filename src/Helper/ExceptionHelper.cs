/*
 * Reports an exception three ways. Every stack frame is written to the console, the first frame
 * that has a source position is shown in a message box, and the whole exception goes to an NLog
 * logger created once, when the class is first used.
 */
using System;
using System.Diagnostics;
using NLog;
using System.Windows;
using CysaRio.ColumnDesign;

namespace CysaRio.ColumnDesign.Helper
{
    public class ExceptionHelper
    {
        static ExceptionHelper()
        {
            LogManager.ReconfigExistingLoggers();
            Instance = LogManager.GetCurrentClassLogger();
        }
        public static Logger Instance { get; private set; }
        public static void ExceptionTrack(Exception ex)
        {
            var trace = new StackTrace(ex, true);
            var items = trace.GetFrames();
            String message;
            foreach (var item in items)
            {
                message = String.Format(
                         "File Name: {0}\n" +
                         " Method: {1}\n" +
                         "(Line: {2}, Column: {3})\n" +
                         "Message: {4}",
                          item.GetFileName(), item.GetMethod().Name, item.GetFileLineNumber(), item.GetFileColumnNumber(),
                         ex.Message);

                System.Console.WriteLine(message);
                // Line and column are 0 when no symbol information exists for a frame, so only a
                // frame with a known source position is shown, and the loop stops after it.
                if (item.GetFileLineNumber() != 0 && item.GetFileColumnNumber() != 0)
                {
                    System.Windows.Forms.MessageBox.Show(message, GlobalVariables.MsgCaption + "Exception Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    break;
                }
            }
            Instance.Error("Exception :", ex);
        }
    }
}
