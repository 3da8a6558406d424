/*
 * Window manager that opens every window maximized, centered on its owner and sized manually.
 * Before the main design window closes, it asks for confirmation when the file has unsaved
 * changes.
 */
using System;
using Caliburn.Micro;
using System.Windows;
using CysaRio.ColumnDesign;
using System.ComponentModel;

namespace CysaRio.ColumnDesign
{
    public class AppWindowManager : WindowManager
    {
        Window window = null;
        protected override Window EnsureWindow(object model, object view, bool isDialog)
        {
            window = base.EnsureWindow(model, view, isDialog);

            window.SizeToContent = SizeToContent.Manual;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.WindowState = WindowState.Maximized;
            // A handler is attached to each window created here, but only the main window acts on
            // the closing check.
            window.Closing +=new System.ComponentModel.CancelEventHandler(window_Closing);

            return window;
        }


        void window_Closing(object sender, CancelEventArgs e)
        {
            Window w = sender as Window;
            // The main window is recognized by its title text, and any other window closes without
            // a prompt.
            if (w != null && w.Title.Contains("Concrete Column Design"))
            {
                MessageBoxResult mr = MessageBoxResult.Yes;

                if (GlobalVariables.IsFileModified)
                {
                    mr = MessageBox.Show("Are you sure you want to exit Concrete Column Design without save?","Exit Program...",MessageBoxButton.YesNo,MessageBoxImage.Information        );
                }

                if (mr == MessageBoxResult.Yes)
                {

                    GC.SuppressFinalize(this);
                }
                else
                {
                    // Answering No cancels the close, so the window stays open.
                    e.Cancel = true;
                }
            }
        }

    }
}
