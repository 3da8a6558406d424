/*
 * Handles the File menu commands against the shared ConcreteColumnApp in theApp, which
 * MainViewModel sets and which must be set before any command runs. After a command changes the
 * loaded project, it raises a change for IsFileChanged or Modified. Those getters always return
 * true, so the notification itself is the signal MainViewModel listens for to retitle the window
 * and repaint. Closing exits the whole process, and Save As and Set Defaults write through
 * SerializeWrite.
 */
using Caliburn.Micro;
using Microsoft.Win32;
using System;
using System.ComponentModel.Composition;
using CysaRio.ColumnDesign.Source;
using CysaRio.ColumnDesign.Helper;
using NLog;
using CysaRio.ColumnDesign;
using System.Windows;
using CysaRio.BeamDesign;
using System.Diagnostics;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    [Export(typeof(FileViewModel))]
    public class FileViewModel : Screen
    {
        #region Constructor

        /// <summary>
        /// Injected by MEF and used only to show the Units and Job Information dialogs.
        /// </summary>
        private readonly IWindowManager _windowManager;
        [ImportingConstructor]
        public FileViewModel(IWindowManager windowManager)
        {
            _windowManager = windowManager;
        }
        /// <summary>
        /// Shared project state; the constructor leaves it null and MainViewModel assigns it after
        /// construction.
        /// </summary>
        public ConcreteColumnApp theApp { get; set; }

        public bool IsFileChanged
        {
            get
            {
                return true;
            }
        }

        public bool Modified
        {
            get
            {
                return true;
            }
        }

        public void FileNewClick()
        {
            theApp.OnNewFile();
            // Raised even though IsFileChanged's value never changes, so that MainViewModel
            // updates the title and reloads the geometry view for the new project.
            NotifyOfPropertyChange(() => IsFileChanged);
        }

        public void FileOpenClick()
        {
            // The title is refreshed only when the open succeeds.
            if (theApp.OnOpenDocument(theApp.SelectedCCDFile, false))
                NotifyOfPropertyChange(() => IsFileChanged);
        }

        public void FileSaveClick()
        {
            theApp.OnSaveDocument(theApp.SelectedCCDFile, false);
            NotifyOfPropertyChange(() => IsFileChanged);
        }

        public void FileSaveAsClick()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Title = "Select File";
            saveFileDialog.Filter = "Design CCD file | *.ccd";

            // ShowDialog returns a nullable bool, so a cancelled or closed dialog leaves the
            // project and its file name untouched.
            if (saveFileDialog.ShowDialog() == true)
            {
                var path = saveFileDialog.FileName;
                // The chosen path becomes the current file before the write, so later Save clicks
                // go to it and the window title shows its name.
                theApp.SelectedCCDFile = path;
                theApp.SetFilename(path);
                theApp.SetFilepath(path);
                theApp.SerializeWrite(path);
                // Clearing the flag after the write means a Close right after Save As exits
                // without asking again.
                theApp.InputDataWasModified = false;
                NotifyOfPropertyChange(() => IsFileChanged);

            }
        }

        public void FileCloseClick()
        {
            // Every branch ends the process with exit code 110, except a Yes whose Save As is
            // cancelled, which keeps the project open. Only a Yes answer saves first.
            if (theApp.InputDataWasModified)
            {
                string messageBoxText = "Do you want to save the changes to the current project Before Exit?";
                string caption = "Exit";
                var result = System.Windows.Forms.MessageBox.Show(messageBoxText, caption,
                                                            System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    theApp.OnSaveDocument(theApp.SelectedCCDFile, false);
                    // If the flag is still set after the save, the save is taken as not completed,
                    // and the application stays open.
                    if (theApp.InputDataWasModified)
                        return;
                    Environment.Exit(110);
                }
                else
                {
                    Environment.Exit(110);
                }
            }
            else
            {
                Environment.Exit(110);
            }
        }

        public void ScaleClick()
        {
            var viewModel = new UnitsViewModel(theApp);
            var result = CommonFunctions.OpenDialog(viewModel, _windowManager, "Units");
            if (result)
            {
                // Only an accepted dialog raises Modified, which makes the main panel repaint
                // while no solution is shown.
                NotifyOfPropertyChange(() => Modified);
            }
        }

        public void SetDefaultClick()
        {
            MessageBoxResult result;
            result = MessageBox.Show("Are you sure you want to set default information?", "Set Defaults",
                                                        MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    // Writes the current project data to Default.ccd in the program directory.
                    // That saves the project itself only when it is the new project read from it.
                    var path = string.Format("{0}\\Default.ccd", theApp.ProgramDirectory);
                    theApp.SerializeWrite(path);
                    if (theApp.SelectedCCDFile.Contains("default.ccd"))
                        theApp.InputDataWasModified = false;
                    break;
                case MessageBoxResult.No:
                    break;
            }
        }

        public void JobInfoClick()
        {
            var viewModel = new JobInfoViewModel(theApp);
            var result = CommonFunctions.OpenDialog(viewModel, _windowManager, "Job Information");
            if (result)
            {
                NotifyOfPropertyChange(() => Modified);
            }
        }

        public void HelpClick()
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            // The manual is expected beside the executable in the startup directory.
            psi.FileName = System.Windows.Forms.Application.StartupPath.ToString() + "\\ConcreteColumn.pdf";
            psi.UseShellExecute = true;
            try
            {
                // Any exception from starting the viewer, including a missing file, is reported as
                // a warning and not propagated.
                Process.Start(psi.FileName);
            }
            catch (Exception)
            {
                MessageBox.Show("Help file not found in your directory", GlobalVariables.MsgCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion Constructor
    }

}
