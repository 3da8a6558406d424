/*
 * Runs a dialog that adds a new load entry to the column's load list or edits one entry already in
 * it. The class builds on Caliburn.Micro's Screen, and each property setter raises a change
 * notification so the bound view stays current. The creator passes the edit mode to the
 * constructor. It must also set theApp, and for an edit EditLoadID, before NewEditLoadsViewLoaded
 * runs. That handler reads units, the load list, control data and slenderness data from theApp,
 * fills the fields, and turns inputs on or off according to the LoadsFromAnalysis code and the
 * BracedX/BracedY flags. IDOK checks the inputs, writes a LoadsStruct into the list loaded
 * earlier, passes the whole list back to theApp and closes with true, while IDCancel closes with
 * false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    /// <summary>
    /// State flows in one direction: the loaded handler fills LArray and the bound properties, and
    /// IDOK reads both back. IDOK therefore depends on the loaded handler having run first on the
    /// same instance.
    /// </summary>
    public class NewEditLoadsViewModel : Screen
    {
        //member objects
        public ConcreteColumnApp theApp { get; set; }
        /// <summary>
        /// Starts as an empty struct and is filled by reference in the loaded handler; only its
        /// LoadsFromAnalysis code is read, and only to choose which inputs are enabled.
        /// </summary>
        ControlStruct CStruct = new ControlStruct();
        /// <summary>
        /// Filled by reference in the loaded handler; its LoadsForce and LoadsLength settings are
        /// turned into the unit labels shown beside the inputs.
        /// </summary>
        UnitsStruct UStruct = new UnitsStruct();
        /// <summary>
        /// Filled by reference in the loaded handler; only BracedX and BracedY are read, and they
        /// decide which per-axis inputs are enabled.
        /// </summary>
        SlendernessStruct SStruct = new SlendernessStruct();
        private readonly IWindowManager _windowManager;
        /// <summary>
        /// Position of the entry in the load list, not its ComboID. It indexes LArray and the list
        /// fetched in IDOK, so it must lie between 0 and Count-1 or the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int EditLoadID;
        /// <summary>
        /// Set once by the constructor; it decides whether the loaded handler reads an existing
        /// entry and whether IDOK replaces an entry at EditLoadID or appends a new one.
        /// </summary>
        public bool IsEdit;
        /// <summary>
        /// Working copy of the load list, fetched in the loaded handler. IDOK changes this copy and
        /// passes it to SetLoadsStruct, not the separate list it fetches only for its ID checks.
        /// </summary>
        List<LoadsStruct> LArray = new List<LoadsStruct>();
        // constructor
        public NewEditLoadsViewModel(IWindowManager windowManager, bool mode)
        {
            _windowManager = windowManager;
            IsEdit = mode;
            // Every numeric input starts at zero, so a new entry saved with nothing typed fails
            // the at-least-one-value check in IDOK.
            BdbX = 0.0;
            BdbY = 0.0;
            BdsX = 0.0;
            BdsY = 0.0;
            BotMomX = 0.0;
            BotMomY = 0.0;
            TopMomX = 0.0;
            TopMomY = 0.0;
            NonSwayAxial = 0.0;
            PuX = 0.0;
            PuY = 0.0;
            SBotMomX = 0.0;
            SBotMomY = 0.0;
            STopMomX = 0.0;
            STopMomY = 0.0;
            SwayAxial = 0.0;
            // Description and Id start empty and zero; the loaded handler replaces Id with either
            // the stored ComboID or the next free ID.
            Description = "";
            Id = 0;
            // A new entry defaults to active; the edit path in the loaded handler overrides this
            // from the stored Active character.
            IsCheckedActive = true;
            // Unit labels stay empty until the loaded handler knows the unit settings.
            BotMomUnits = "";
            TopMomUnits = "";
            NonSwayAxialUnits = "";
            SBotMomUnits = "";
            STopMomUnits = "";
            SwayAxialUnits = "";
            // All inputs start enabled. The loaded handler never assigns the NonSwayAxial, BotMom,
            // TopMom or Trans flags, so those inputs stay enabled for every analysis code and
            // bracing.
            IsEnabledBdbX = true;
            IsEnabledBdbY = true;
            IsEnabledBdsX = true;
            IsEnabledBdsY = true;
            IsEnabledPuX = true;
            IsEnabledPuY = true;
            IsEnabledNonSwayAxial = true;
            IsEnabledSwayAxial = true;
            IsEnabledBotMomX = true;
            IsEnabledBotMomY = true;
            IsEnabledTopMomX = true;
            IsEnabledTopMomY = true;
            IsEnabledSBotMomX = true;
            IsEnabledSBotMomY = true;
            IsEnabledSTopMomX = true;
            IsEnabledSTopMomY = true;
            IsEnabledSTransY = true;
            IsEnabledSTransX = true;
            IsEnabledTransY = true;
            IsEnabledTransX = true;
            // Position matters here: index 0 is "No" and index 1 is "Yes". Stored Trans values are
            // read as positions in these lists and written back through IndexOf, so the order must
            // stay the same in all four lists.
            TransX = new BindableCollection<string> { "No", "Yes" };
            STransX = new BindableCollection<string> { "No", "Yes" };
            TransY = new BindableCollection<string> { "No", "Yes" };
            STransY = new BindableCollection<string> { "No", "Yes" };
        }
        /// <summary>
        /// Must run after theApp is assigned and before IDOK. It loads the unit labels, the entry
        /// values (or defaults for a new entry) and the enable flags, in that order.
        /// </summary>
        public void NewEditLoadsViewLoaded()
        {
            theApp.GetUnitsStruct(ref UStruct);
            //force and length
            String momentUnits = String.Format("{0} - {1}", theApp.GetUnitAbbreviationForce(UStruct.LoadsForce),
            theApp.GetUnitAbbreviationLength(UStruct.LoadsLength));
            BotMomUnits = momentUnits;
            TopMomUnits = momentUnits;
            SBotMomUnits = momentUnits;
            STopMomUnits = momentUnits;
            //just force
            String forceUnits = theApp.GetUnitAbbreviationForce(UStruct.LoadsForce);
            NonSwayAxialUnits = forceUnits;
            SwayAxialUnits = forceUnits;
            // get loads info for displaying
            theApp.GetLoadsStruct(ref LArray);
            // The edit path needs both IsEdit and a non-empty ColumnDefines.CLoadsArray. If either
            // is missing, the dialog falls into the new-entry branch even in edit mode, and a
            // fresh ID is assigned. EditLoadID then indexes LArray, so it has to be valid for that
            // list.
            if (IsEdit && ColumnDefines.CLoadsArray.Count() > 0)
            {
                //this is an edit of an existing load entry
                BdbX = LArray[EditLoadID].BdbRatioX;
                BdbY = LArray[EditLoadID].BdbRatioY;
                BdsX = LArray[EditLoadID].BdsRatioX;
                BdsY = LArray[EditLoadID].BdsRatioY;
                BotMomX = LArray[EditLoadID].BottomMomX;
                BotMomY = LArray[EditLoadID].BottomMomY;
                TopMomX = LArray[EditLoadID].TopMomX;
                TopMomY = LArray[EditLoadID].TopMomY;
                NonSwayAxial = LArray[EditLoadID].NonSwayAxial;
                PuX = LArray[EditLoadID].PuPcRatioX;
                PuY = LArray[EditLoadID].PuPcRatioY;
                SBotMomX = LArray[EditLoadID].SBottomMomX;
                SBotMomY = LArray[EditLoadID].SBottomMomY;
                STopMomX = LArray[EditLoadID].STopMomX;
                STopMomY = LArray[EditLoadID].STopMomY;
                SwayAxial = LArray[EditLoadID].SwayAxial;
                Description = LArray[EditLoadID].Description;
                Id = LArray[EditLoadID].ComboID;
                PuX = LArray[EditLoadID].PuPcRatioX;
                PuY = LArray[EditLoadID].PuPcRatioY;
                BdsX = LArray[EditLoadID].BdsRatioX;
                BdsY = LArray[EditLoadID].BdsRatioY;
                // A stored Trans value selects the option by position: 0 gives "No" and 1 gives
                // "Yes". Any other stored value makes the indexer throw
                // ArgumentOutOfRangeException.
                SelectedTransX = TransX[LArray[EditLoadID].TransX];
                SelectedTransY = TransY[LArray[EditLoadID].TransY];
                SelectedSTransX = STransX[LArray[EditLoadID].STransX];
                SelectedSTransY = STransY[LArray[EditLoadID].STransY];
                // Active is stored as a character. Only 'Y' checks the box; any other character,
                // including 'N', leaves it unchecked.
                if (LArray[EditLoadID].Active == 'Y') IsCheckedActive = true;
                else IsCheckedActive = false;
            }
            else
            {
                //new entry
                Id = theApp.FindNextID(LArray);
                IsCheckedActive = true;
                // A new entry starts with all four options on "No", which is index 0 when saved.
                SelectedTransX = TransX[0];
                SelectedTransY = TransY[0];
                SelectedSTransX = STransX[0];
                SelectedSTransY = STransY[0];
            }
            // These reads come after the values are filled, so they affect only which inputs are
            // enabled. A disabled input keeps whatever value it was loaded with, and IDOK still
            // saves that value.
            theApp.GetControlStruct(ref CStruct);
            theApp.GetSlendernessStruct(ref SStruct);
            // Under "R", the S-prefixed moments, SwayAxial, the STrans options, Pu, Bds and Bdb
            // are all disabled. Only NonSwayAxial, BotMom, TopMom and the Trans options stay
            // editable, through the constructor defaults.
            if (CStruct.LoadsFromAnalysis == "R")
            {
                //girder data
                IsEnabledPuX = false;
                IsEnabledPuY = false;
                IsEnabledBdsX = false;
                IsEnabledBdsY = false;
                IsEnabledSBotMomX = false;
                IsEnabledSBotMomY = false;
                IsEnabledSTopMomY = false;
                IsEnabledSTopMomX = false;
                IsEnabledSwayAxial = false;
                IsEnabledSTransX = false;
                IsEnabledSTransY = false;
                IsEnabledBdbY = false;
                IsEnabledBdbX = false;
            }
            else if (CStruct.LoadsFromAnalysis == "P")
            {
                // Under "P", both Pu inputs are disabled whatever the bracing. Each bracing
                // sub-branch below sets every remaining sway-related flag explicitly, so the
                // result does not depend on earlier values.
                IsEnabledPuX = false;
                IsEnabledPuY = false;
                // Both axes unbraced ("N"): every sway-related input is enabled.
                if (SStruct.BracedX == "N" && SStruct.BracedY == "N")
                {
                    IsEnabledBdsX = true;
                    IsEnabledBdsY = true;
                    IsEnabledSBotMomX = true;
                    IsEnabledSBotMomY = true;
                    IsEnabledSTopMomY = true;
                    IsEnabledSTopMomX = true;
                    IsEnabledSwayAxial = true;
                    IsEnabledSTransX = true;
                    IsEnabledSTransY = true;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
                else if (SStruct.BracedX == "N" && SStruct.BracedY == "Y")
                {
                    // X unbraced and Y braced: the X-side Bds, SBotMom, STopMom and STrans inputs
                    // are on and the Y-side ones are off. SwayAxial stays on because one axis is
                    // still unbraced, and both Bdb inputs stay on.
                    IsEnabledBdsX = true;
                    IsEnabledBdsY = false;
                    IsEnabledSBotMomX = true;
                    IsEnabledSBotMomY = false;
                    IsEnabledSTopMomY = false;
                    IsEnabledSTopMomX = true;
                    IsEnabledSwayAxial = true;
                    IsEnabledSTransX = true;
                    IsEnabledSTransY = false;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
                else if (SStruct.BracedX == "Y" && SStruct.BracedY == "N")
                {
                    // Mirror case, X braced and Y unbraced: the Y-side sway inputs are on, the X
                    // side is off, and SwayAxial is on.
                    IsEnabledBdsX = false;
                    IsEnabledBdsY = true;
                    IsEnabledSBotMomX = false;
                    IsEnabledSBotMomY = true;
                    IsEnabledSTopMomY = true;
                    IsEnabledSTopMomX = false;
                    IsEnabledSwayAxial = true;
                    IsEnabledSTransX = false;
                    IsEnabledSTransY = true;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
                else
                {
                    // This branch is reached when both flags are "Y", or when either flag holds
                    // anything other than exactly "N" or "Y". All sway inputs go off and only the
                    // two Bdb inputs remain enabled.
                    IsEnabledBdsX = false;
                    IsEnabledBdsY = false;
                    IsEnabledSBotMomX = false;
                    IsEnabledSBotMomY = false;
                    IsEnabledSTopMomY = false;
                    IsEnabledSTopMomX = false;
                    IsEnabledSwayAxial = false;
                    IsEnabledSTransX = false;
                    IsEnabledSTransY = false;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
            }
            else
            {
                //both thick and slender data
                if (SStruct.BracedX == "N" && SStruct.BracedY == "N")
                {
                    // Any code other than "R" or "P" arrives here. The bracing table matches the
                    // "P" branch, except that each Pu input follows the bracing of its own axis.
                    // With both axes unbraced, every input is enabled.
                    IsEnabledPuX = true;
                    IsEnabledPuY = true;
                    IsEnabledBdsX = true;
                    IsEnabledBdsY = true;
                    IsEnabledSBotMomX = true;
                    IsEnabledSBotMomY = true;
                    IsEnabledSTopMomY = true;
                    IsEnabledSTopMomX = true;
                    IsEnabledSwayAxial = true;
                    IsEnabledSTransX = true;
                    IsEnabledSTransY = true;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
                else if (SStruct.BracedX == "N" && SStruct.BracedY == "Y")
                {
                    // X unbraced and Y braced: PuX and the X-side sway inputs are on, PuY and the
                    // Y-side ones are off, and SwayAxial and both Bdb inputs are on.
                    IsEnabledPuX = true;
                    IsEnabledPuY = false;
                    IsEnabledBdsX = true;
                    IsEnabledBdsY = false;
                    IsEnabledSBotMomX = true;
                    IsEnabledSBotMomY = false;
                    IsEnabledSTopMomY = false;
                    IsEnabledSTopMomX = true;
                    IsEnabledSwayAxial = true;
                    IsEnabledSTransX = true;
                    IsEnabledSTransY = false;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
                else if (SStruct.BracedX == "Y" && SStruct.BracedY == "N")
                {
                    // Mirror case, X braced and Y unbraced: PuY and the Y-side inputs are on, and
                    // the X side is off.
                    IsEnabledPuX = false;
                    IsEnabledPuY = true;
                    IsEnabledBdsX = false;
                    IsEnabledBdsY = true;
                    IsEnabledSBotMomX = false;
                    IsEnabledSBotMomY = true;
                    IsEnabledSTopMomY = true;
                    IsEnabledSTopMomX = false;
                    IsEnabledSwayAxial = true;
                    IsEnabledSTransX = false;
                    IsEnabledSTransY = true;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
                else
                {
                    // Both axes braced, or flag values other than "N"/"Y": Pu and all sway inputs
                    // are off, and only Bdb X and Y remain enabled.
                    IsEnabledPuX = false;
                    IsEnabledPuY = false;
                    IsEnabledBdsX = false;
                    IsEnabledBdsY = false;
                    IsEnabledSBotMomX = false;
                    IsEnabledSBotMomY = false;
                    IsEnabledSTopMomY = false;
                    IsEnabledSTopMomX = false;
                    IsEnabledSwayAxial = false;
                    IsEnabledSTransX = false;
                    IsEnabledSTransY = false;
                    IsEnabledBdbY = true;
                    IsEnabledBdbX = true;
                }
            }
        }
        /// <summary>
        /// Checks run in a fixed order: a non-zero load, then an Id between 0 and 9999, then an Id
        /// not already in use. Any failure shows a message and returns, so the dialog stays open
        /// and the load list is not changed.
        /// </summary>
        public void IDOK()
        {
            // do some validating
            if (!Convert.ToBoolean(BotMomX) && !Convert.ToBoolean(BotMomY) &&
                !Convert.ToBoolean(TopMomX) && !Convert.ToBoolean(TopMomY) &&
                !Convert.ToBoolean(NonSwayAxial) && !Convert.ToBoolean(SBotMomX) &&
                !Convert.ToBoolean(SBotMomY) && !Convert.ToBoolean(STopMomX) &&
                !Convert.ToBoolean(STopMomY) && !Convert.ToBoolean(SwayAxial))
            {
                // For a double, Convert.ToBoolean returns false only for zero. This message
                // therefore appears only when all ten moment and axial values are exactly zero;
                // the Bdb, Bds and Pu ratios do not count toward the check. For example, TopMomX =
                // 0.5 with everything else at zero passes.
                MessageBox.Show("You must enter at least one value for this column",
                    "ERROR", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // A fresh copy used only for the ID checks below; the save goes through LArray
            // instead.
            List<LoadsStruct> LoadArray = new List<LoadsStruct>();
            theApp.GetLoadsStruct(ref LoadArray);
            LoadsStruct existing = new LoadsStruct();
            Boolean condition = true;
            // Both ends of the range are accepted. For example, 0 and 9999 pass, while -1 and
            // 10000 are rejected.
            if (Id < 0 || Id > 9999)
            {
                MessageBox.Show("You must enter a Load Id between 0 and 9999",
                    "ERROR", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // When an edit keeps the entry's own Id, the uniqueness scan is skipped, so the entry
            // cannot clash with itself. When the Id has changed, every entry is scanned. The
            // edited entry cannot match, because its stored Id differs from the new one.
            if (IsEdit)
            {
                existing = LoadArray[EditLoadID];
                if (Id == LArray[EditLoadID].ComboID) condition = false;
                else condition = true;
            }
            else condition = true;
            if (condition)
            {
                // A linear scan over the list; the first entry with the same ComboID rejects the
                // save.
                for (int I = 0; I < LoadArray.Count(); I++)
                {
                    existing = LoadArray[I];
                    if (Id == existing.ComboID)
                    {
                        MessageBox.Show("The Load Id entered already exists.  Please enter a unique Id.",
                            "ERROR", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                }
            }
            // The entry is built new from the dialog fields, so every saved value comes from the
            // current inputs, including values of disabled inputs.
            LoadsStruct Temp = new LoadsStruct();
            Temp.BdbRatioX = BdbX;
            Temp.BdbRatioY = BdbY;
            Temp.BdsRatioX = BdsX;
            Temp.BdsRatioY = BdsY;
            Temp.BottomMomX = BotMomX;
            Temp.BottomMomY = BotMomY;
            Temp.TopMomX = TopMomX;
            Temp.TopMomY = TopMomY;
            Temp.NonSwayAxial = NonSwayAxial;
            Temp.PuPcRatioX = PuX;
            Temp.PuPcRatioY = PuY;
            Temp.SBottomMomX = SBotMomX;
            Temp.SBottomMomY = SBotMomY;
            Temp.STopMomX = STopMomX;
            Temp.STopMomY = STopMomY;
            Temp.SwayAxial = SwayAxial;
            Temp.Description = Description;
            Temp.ComboID = Id;
            // IndexOf turns "No"/"Yes" back into 0/1, the reverse of the lookup in the loaded
            // handler. A selection that is not in the list, such as null, becomes -1.
            Temp.TransX = TransX.IndexOf(SelectedTransX);
            Temp.TransY = TransY.IndexOf(SelectedTransY);
            Temp.STransX = STransX.IndexOf(SelectedSTransX);
            Temp.STransY = STransY.IndexOf(SelectedSTransY);
            // Writing 'Y' or 'N' lets the value round-trip with the 'Y' test in the loaded
            // handler.
            if (IsCheckedActive) Temp.Active = 'Y';
            else Temp.Active = 'N';
            // An edit replaces the entry at EditLoadID and keeps the list order; a new entry is
            // appended at the end.
            if (IsEdit)
            {
                LArray[EditLoadID] = Temp;
            }
            else
            {
                LArray.Add(Temp);
            }
            // The whole list goes back to theApp, the input is marked as modified, and the dialog
            // closes with true so the caller can tell OK from Cancel. The Task returned by
            // TryCloseAsync is not awaited here.
            theApp.SetLoadsStruct(LArray);
            theApp.InputDataWasModified = true;
            TryCloseAsync(true);
        }
        public void IDCancel()
        {
            // Closes with false. Nothing is passed to theApp, so any values typed into the fields
            // are discarded.
            TryCloseAsync(false);
        }
        #region Properties
        /// <summary>
        /// Every setter in this region stores the value and then raises NotifyOfPropertyChange
        /// without comparing it to the old value. Assignments from the constructor and the loaded
        /// handler therefore always refresh the bound controls.
        /// </summary>
        private int iD;
        /// <summary>
        /// Saved as the entry's ComboID. IDOK requires it to be between 0 and 9999 and unused by
        /// other entries.
        /// </summary>
        public int Id
        {
            get
            {
                return iD;
            }
            set
            {
                iD = value;
                NotifyOfPropertyChange(() => Id);
            }
        }
        /// <summary>
        /// Copied through unchanged and not validated; an empty string is accepted.
        /// </summary>
        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }
        /// <summary>
        /// Saved as 'Y' when checked and 'N' when unchecked.
        /// </summary>
        private bool _isCheckedActive;
        public bool IsCheckedActive
        {
            get
            {
                return _isCheckedActive;
            }
            set
            {
                _isCheckedActive = value;
                NotifyOfPropertyChange(() => IsCheckedActive);
            }
        }
        /// <summary>
        /// The Bdb ratios are enabled in every case except "R". They do not count toward the
        /// at-least-one-value check.
        /// </summary>
        private double _bdbX;
        public double BdbX
        {
            get
            {
                return _bdbX;
            }
            set
            {
                _bdbX = value;
                NotifyOfPropertyChange(() => BdbX);
            }
        }
        private double _bdbY;
        public double BdbY
        {
            get
            {
                return _bdbY;
            }
            set
            {
                _bdbY = value;
                NotifyOfPropertyChange(() => BdbY);
            }
        }
        /// <summary>
        /// The Bds ratios are enabled only for an axis whose bracing flag is "N", and never under
        /// "R".
        /// </summary>
        private double _bdsX;
        public double BdsX
        {
            get
            {
                return _bdsX;
            }
            set
            {
                _bdsX = value;
                NotifyOfPropertyChange(() => BdsX);
            }
        }
        private double _bdsY;
        public double BdsY
        {
            get
            {
                return _bdsY;
            }
            set
            {
                _bdsY = value;
                NotifyOfPropertyChange(() => BdsY);
            }
        }
        /// <summary>
        /// The Pu ratios are editable only when the analysis code is neither "R" nor "P", and then
        /// only for an axis whose bracing flag is "N".
        /// </summary>
        private double _puX;
        public double PuX
        {
            get
            {
                return _puX;
            }
            set
            {
                _puX = value;
                NotifyOfPropertyChange(() => PuX);
            }
        }
        private double _puY;
        public double PuY
        {
            get
            {
                return _puY;
            }
            set
            {
                _puY = value;
                NotifyOfPropertyChange(() => PuY);
            }
        }
        /// <summary>
        /// NonSwayAxial is always editable; it is one of the ten values checked for being non-zero.
        /// </summary>
        private double _nonSwayAxial;
        public double NonSwayAxial
        {
            get
            {
                return _nonSwayAxial;
            }
            set
            {
                _nonSwayAxial = value;
                NotifyOfPropertyChange(() => NonSwayAxial);
            }
        }
        /// <summary>
        /// SwayAxial is editable when at least one axis is unbraced, except under "R".
        /// </summary>
        private double _swayAxial;
        public double SwayAxial
        {
            get
            {
                return _swayAxial;
            }
            set
            {
                _swayAxial = value;
                NotifyOfPropertyChange(() => SwayAxial);
            }
        }
        /// <summary>
        /// A display-only label filled from the force units; it is never saved into the entry.
        /// </summary>
        private string _nonSwayAxialUnits;
        public string NonSwayAxialUnits
        {
            get
            {
                return _nonSwayAxialUnits;
            }
            set
            {
                _nonSwayAxialUnits = value;
                NotifyOfPropertyChange(() => NonSwayAxialUnits);
            }
        }
        private string _swayAxialUnits;
        public string SwayAxialUnits
        {
            get
            {
                return _swayAxialUnits;
            }
            set
            {
                _swayAxialUnits = value;
                NotifyOfPropertyChange(() => SwayAxialUnits);
            }
        }
        /// <summary>
        /// The BotMom and TopMom values are always editable, and all four count toward the non-zero
        /// check.
        /// </summary>
        private double _botMomX;
        public double BotMomX
        {
            get
            {
                return _botMomX;
            }
            set
            {
                _botMomX = value;
                NotifyOfPropertyChange(() => BotMomX);
            }
        }
        private double _botMomY;
        public double BotMomY
        {
            get
            {
                return _botMomY;
            }
            set
            {
                _botMomY = value;
                NotifyOfPropertyChange(() => BotMomY);
            }
        }
        private double _topMomX;
        public double TopMomX
        {
            get
            {
                return _topMomX;
            }
            set
            {
                _topMomX = value;
                NotifyOfPropertyChange(() => TopMomX);
            }
        }
        private double _topMomY;
        public double TopMomY
        {
            get
            {
                return _topMomY;
            }
            set
            {
                _topMomY = value;
                NotifyOfPropertyChange(() => TopMomY);
            }
        }
        /// <summary>
        /// The S-prefixed moments follow their own axis's bracing flag and are off under "R"; all
        /// four count toward the non-zero check.
        /// </summary>
        private double _sBotMomX;
        public double SBotMomX
        {
            get
            {
                return _sBotMomX;
            }
            set
            {
                _sBotMomX = value;
                NotifyOfPropertyChange(() => SBotMomX);
            }
        }
        private double _sBotMomY;
        public double SBotMomY
        {
            get
            {
                return _sBotMomY;
            }
            set
            {
                _sBotMomY = value;
                NotifyOfPropertyChange(() => SBotMomY);
            }
        }
        private double _sTopMomX;
        public double STopMomX
        {
            get
            {
                return _sTopMomX;
            }
            set
            {
                _sTopMomX = value;
                NotifyOfPropertyChange(() => STopMomX);
            }
        }
        private double _sTopMomY;
        public double STopMomY
        {
            get
            {
                return _sTopMomY;
            }
            set
            {
                _sTopMomY = value;
                NotifyOfPropertyChange(() => STopMomY);
            }
        }
        /// <summary>
        /// The moment labels are display-only, and the loaded handler gives all four the same
        /// force-length string.
        /// </summary>
        private string _botMomUnits;
        public string BotMomUnits
        {
            get
            {
                return _botMomUnits;
            }
            set
            {
                _botMomUnits = value;
                NotifyOfPropertyChange(() => BotMomUnits);
            }
        }
        private string _sBotMomUnits;
        public string SBotMomUnits
        {
            get
            {
                return _sBotMomUnits;
            }
            set
            {
                _sBotMomUnits = value;
                NotifyOfPropertyChange(() => SBotMomUnits);
            }
        }
        private string _topMomUnits;
        public string TopMomUnits
        {
            get
            {
                return _topMomUnits;
            }
            set
            {
                _topMomUnits = value;
                NotifyOfPropertyChange(() => TopMomUnits);
            }
        }
        private string _sTopMomUnits;
        public string STopMomUnits
        {
            get
            {
                return _sTopMomUnits;
            }
            set
            {
                _sTopMomUnits = value;
                NotifyOfPropertyChange(() => STopMomUnits);
            }
        }
        /// <summary>
        /// The option lists are read by position both when loading and when saving. A replacement
        /// list must keep "No" at index 0 and "Yes" at index 1, or stored values will map to the
        /// wrong choice.
        /// </summary>
        private IObservableCollection<string> _sTransY;
        public IObservableCollection<string> STransY
        {
            get
            {
                return _sTransY;
            }
            set
            {
                _sTransY = value;
                NotifyOfPropertyChange(() => STransY);
            }
        }
        private IObservableCollection<string> _sTransX;
        public IObservableCollection<string> STransX
        {
            get
            {
                return _sTransX;
            }
            set
            {
                _sTransX = value;
                NotifyOfPropertyChange(() => STransX);
            }
        }
        private IObservableCollection<string> _transY;
        public IObservableCollection<string> TransY
        {
            get
            {
                return _transY;
            }
            set
            {
                _transY = value;
                NotifyOfPropertyChange(() => TransY);
            }
        }
        private IObservableCollection<string> _transX;
        public IObservableCollection<string> TransX
        {
            get
            {
                return _transX;
            }
            set
            {
                _transX = value;
                NotifyOfPropertyChange(() => TransX);
            }
        }
        /// <summary>
        /// The selected option strings are turned back into list indexes by IDOK.
        /// </summary>
        private string _selectedTransX;
        public string SelectedTransX
        {
            get
            {
                return _selectedTransX;
            }
            set
            {
                _selectedTransX = value;
                NotifyOfPropertyChange(() => SelectedTransX);
            }
        }
        private string _selectedSTransX;
        public string SelectedSTransX
        {
            get
            {
                return _selectedSTransX;
            }
            set
            {
                _selectedSTransX = value;
                NotifyOfPropertyChange(() => SelectedSTransX);
            }
        }
        private string _selectedSTransY;
        public string SelectedSTransY
        {
            get
            {
                return _selectedSTransY;
            }
            set
            {
                _selectedSTransY = value;
                NotifyOfPropertyChange(() => SelectedSTransY);
            }
        }
        private string _selectedTransY;
        public string SelectedTransY
        {
            get
            {
                return _selectedTransY;
            }
            set
            {
                _selectedTransY = value;
                NotifyOfPropertyChange(() => SelectedTransY);
            }
        }
        /// <summary>
        /// The IsEnabled flags below are bound to the view; only the loaded handler changes them,
        /// and the constructor sets them all to true first.
        /// </summary>
        private bool _IsEnabledbdbX;
        public bool IsEnabledBdbX
        {
            get
            {
                return _IsEnabledbdbX;
            }
            set
            {
                _IsEnabledbdbX = value;
                NotifyOfPropertyChange(() => IsEnabledBdbX);
            }
        }
        private bool _IsEnabledbdbY;
        public bool IsEnabledBdbY
        {
            get
            {
                return _IsEnabledbdbY;
            }
            set
            {
                _IsEnabledbdbY = value;
                NotifyOfPropertyChange(() => IsEnabledBdbY);
            }
        }
        private bool _IsEnabledbdsX;
        public bool IsEnabledBdsX
        {
            get
            {
                return _IsEnabledbdsX;
            }
            set
            {
                _IsEnabledbdsX = value;
                NotifyOfPropertyChange(() => IsEnabledBdsX);
            }
        }
        private bool _IsEnabledbdsY;
        public bool IsEnabledBdsY
        {
            get
            {
                return _IsEnabledbdsY;
            }
            set
            {
                _IsEnabledbdsY = value;
                NotifyOfPropertyChange(() => IsEnabledBdsY);
            }
        }
        private bool _IsEnabledpuX;
        public bool IsEnabledPuX
        {
            get
            {
                return _IsEnabledpuX;
            }
            set
            {
                _IsEnabledpuX = value;
                NotifyOfPropertyChange(() => IsEnabledPuX);
            }
        }
        private bool _IsEnabledpuY;
        public bool IsEnabledPuY
        {
            get
            {
                return _IsEnabledpuY;
            }
            set
            {
                _IsEnabledpuY = value;
                NotifyOfPropertyChange(() => IsEnabledPuY);
            }
        }
        /// <summary>
        /// No code in this class sets this flag to false.
        /// </summary>
        private bool _IsEnablednonSwayAxial;
        public bool IsEnabledNonSwayAxial
        {
            get
            {
                return _IsEnablednonSwayAxial;
            }
            set
            {
                _IsEnablednonSwayAxial = value;
                NotifyOfPropertyChange(() => IsEnabledNonSwayAxial);
            }
        }
        /// <summary>
        /// Set to true whenever either bracing flag is "N", except under "R".
        /// </summary>
        private bool _IsEnabledswayAxial;
        public bool IsEnabledSwayAxial
        {
            get
            {
                return _IsEnabledswayAxial;
            }
            set
            {
                _IsEnabledswayAxial = value;
                NotifyOfPropertyChange(() => IsEnabledSwayAxial);
            }
        }
        /// <summary>
        /// The BotMom and TopMom flags keep their constructor value of true.
        /// </summary>
        private bool _IsEnabledbotMomX;
        public bool IsEnabledBotMomX
        {
            get
            {
                return _IsEnabledbotMomX;
            }
            set
            {
                _IsEnabledbotMomX = value;
                NotifyOfPropertyChange(() => IsEnabledBotMomX);
            }
        }
        private bool _IsEnabledbotMomY;
        public bool IsEnabledBotMomY
        {
            get
            {
                return _IsEnabledbotMomY;
            }
            set
            {
                _IsEnabledbotMomY = value;
                NotifyOfPropertyChange(() => IsEnabledBotMomY);
            }
        }
        private bool _IsEnabledtopMomX;
        public bool IsEnabledTopMomX
        {
            get
            {
                return _IsEnabledtopMomX;
            }
            set
            {
                _IsEnabledtopMomX = value;
                NotifyOfPropertyChange(() => IsEnabledTopMomX);
            }
        }
        private bool _IsEnabledtopMomY;
        public bool IsEnabledTopMomY
        {
            get
            {
                return _IsEnabledtopMomY;
            }
            set
            {
                _IsEnabledtopMomY = value;
                NotifyOfPropertyChange(() => IsEnabledTopMomY);
            }
        }
        /// <summary>
        /// The S-prefixed moment flags follow the same per-axis rule as Bds.
        /// </summary>
        private bool _IsEnabledsBotMomX;
        public bool IsEnabledSBotMomX
        {
            get
            {
                return _IsEnabledsBotMomX;
            }
            set
            {
                _IsEnabledsBotMomX = value;
                NotifyOfPropertyChange(() => IsEnabledSBotMomX);
            }
        }
        private bool _IsEnabledsBotMomY;
        public bool IsEnabledSBotMomY
        {
            get
            {
                return _IsEnabledsBotMomY;
            }
            set
            {
                _IsEnabledsBotMomY = value;
                NotifyOfPropertyChange(() => IsEnabledSBotMomY);
            }
        }
        private bool _IsEnabledsTopMomX;
        public bool IsEnabledSTopMomX
        {
            get
            {
                return _IsEnabledsTopMomX;
            }
            set
            {
                _IsEnabledsTopMomX = value;
                NotifyOfPropertyChange(() => IsEnabledSTopMomX);
            }
        }
        private bool _IsEnabledsTopMomY;
        public bool IsEnabledSTopMomY
        {
            get
            {
                return _IsEnabledsTopMomY;
            }
            set
            {
                _IsEnabledsTopMomY = value;
                NotifyOfPropertyChange(() => IsEnabledSTopMomY);
            }
        }
        /// <summary>
        /// The STrans flags follow the per-axis bracing rule and are off under "R".
        /// </summary>
        private bool _IsEnabledsTransY;
        public bool IsEnabledSTransY
        {
            get
            {
                return _IsEnabledsTransY;
            }
            set
            {
                _IsEnabledsTransY = value;
                NotifyOfPropertyChange(() => IsEnabledSTransY);
            }
        }
        private bool _IsEnabledsTransX;
        public bool IsEnabledSTransX
        {
            get
            {
                return _IsEnabledsTransX;
            }
            set
            {
                _IsEnabledsTransX = value;
                NotifyOfPropertyChange(() => IsEnabledSTransX);
            }
        }
        /// <summary>
        /// The Trans flags keep their constructor value of true for every analysis code and
        /// bracing.
        /// </summary>
        private bool _IsEnabledtransY;
        public bool IsEnabledTransY
        {
            get
            {
                return _IsEnabledtransY;
            }
            set
            {
                _IsEnabledtransY = value;
                NotifyOfPropertyChange(() => IsEnabledTransY);
            }
        }
        private bool _IsEnabledtransX;
        public bool IsEnabledTransX
        {
            get
            {
                return _IsEnabledtransX;
            }
            set
            {
                _IsEnabledtransX = value;
                NotifyOfPropertyChange(() => IsEnabledTransX);
            }
        }
        #endregion
    }
}
