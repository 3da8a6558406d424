/*
 * Dialog view model for copying a load case under a new Id and description; theApp must be set
 * before the view loads. On load it reads the current load list, proposes the next free Id and
 * fills in a default description. On OK it rereads the list and rejects an Id outside 0 to 9999 or
 * one already used as a ComboID. Otherwise it stores the entered values in gID and gDescription
 * and closes with a true result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CysaRio.ColumnDesign.Source;
using Caliburn.Micro;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    public class CopyLoadViewModel : Caliburn.Micro.Screen
    {
        private readonly IWindowManager _windowManager;

        public ConcreteColumnApp theApp { get; set; }
        private LoadsStruct LStruct = new LoadsStruct();
        private List<LoadsStruct> LArray = new List<LoadsStruct>();

        private int _ID;
        private string _description;
        private bool _focusToDescription;

        public int gID = 0;
        public string gDescription = "";
        
        [ImportingConstructor]
        public CopyLoadViewModel(IWindowManager windowManager, string gDescription, int gID)
        {
            this.gDescription = gDescription;
            this.gID = gID;

            _windowManager = windowManager;
        }

        public void CopyLoadCaseViewLoaded()
        {
            theApp.GetLoadsStruct(ref LArray);

            ID = theApp.FindNextID(LArray);
            Description = gDescription;
            // For a gID of 3 the field opens as "Copy of Load 3", replacing the description set
            // just before.
            Description = String.Format("Copy of Load {0}", gID);
        }

        public void ToDescriptionGotFocus(Object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Selecting all text on focus lets typing replace the whole description at once.
            tb.Select(0, tb.Text.Length);
        }

        public void OnOk()
        {
            List<LoadsStruct> checkLArray = new List<LoadsStruct>();
            // The list is read again instead of reusing LArray, so the duplicate check sees the
            // loads as they are when OK is pressed.
            theApp.GetLoadsStruct(ref checkLArray);
            // The bounds are inclusive: 0 and 9999 are accepted, while -1 and 10000 are rejected
            // and the dialog stays open.
            if (ID < 0 || ID > 9999)
            {
                MessageBox.Show("You must enter a Load Id between 0 and 9999", "ERROR",
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            for (int i = 0; i < checkLArray.Count(); i++)
            {
                LoadsStruct LS = checkLArray[i];
                // A single match with an existing ComboID stops the dialog from closing.
                if (ID == LS.ComboID)
                {
                    MessageBox.Show("The Load Id entered already exists.  Please enter a unique Id.", "ERROR",
                    MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            
            
            gDescription = Description;
            gID = ID;
            TryCloseAsync(true);
        }

        public void OnCancel()
        {
            // Closing with false leaves gID and gDescription as they were passed in.
            TryCloseAsync(false);
        }

        #region Properties

        /// <summary>
        /// LID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; NotifyOfPropertyChange(() => ID); }
        }

        /// <summary>
        /// LDescription
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; NotifyOfPropertyChange(() => Description); }
        }

        /// <summary>
        /// FocusToDescription
        /// </summary>
        public bool FocusToDescription
        {
            get { return _focusToDescription; }
            set
            {
                _focusToDescription = value;
                NotifyOfPropertyChange(() => FocusToDescription);
            }
        }

        #endregion
     
    }
}
