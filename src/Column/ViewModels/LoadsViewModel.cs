/*
 * Backs a column-design input screen that edits material properties and a list of load cases, both
 * stored on `theApp`. `LoadsViewLoaded` copies the material, units and control data from `theApp`
 * into bindable properties, builds the unit labels, and sets which fields are enabled. Each
 * field's lost-focus handler stores the typed value and runs `OnOKMaterialData`. That method
 * checks every material value together, writes the whole material struct back, and marks the input
 * as modified. The load-case commands re-read the loads from `theApp`, change them through a
 * dialog or directly, and then rebuild the grid through `FillTableInfo`, which sorts the rows by
 * `ComboID`. `theApp` must be assigned before the screen loads or any command runs, because each
 * method dereferences it.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CysaRio.BeamDesign;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    /// <summary>
    /// Exported through MEF so the window manager can be injected. The grid's row order always
    /// follows `ComboID` ascending, because every refresh goes through `FillTableInfo`.
    /// </summary>
    [Export(typeof(LoadsViewModel))]
    public class LoadsViewModel : Screen
    {
        #region Private Fields

        private readonly IWindowManager _windowManager;

        /// <summary>
        /// While true, every field handler returns at once, so values filled in during loading are
        /// not validated or written back.
        /// </summary>
        public bool OnInitDialogExecuting;
        /// <summary>
        /// Set only by `BarStressFocus`, so the spiral yield-strength warning in `OnOKMaterialData`
        /// is raised for bar stress edits. It is cleared only when such an edit passes validation.
        /// </summary>
        private bool barflag;

        /// <summary>
        /// Rows shown in the grid, rebuilt from `theApp`'s loads in `ComboID` order on each
        /// refresh.
        /// </summary>
        private IObservableCollection<LoadsStruct> _loadCaseCollection;

        private LoadsStruct _selectedLoadCaseCollection;

        private bool _isEnabledSectionDepth;
        private bool _isEnabledIncrementLength;

        private double _barStress;

        private double _clearCover;

        private double _concreteStrength;

        private double _concreteWeight;

        private double _steelModulus;

        private string _barStressUnits;
        private string _clearCoverUnits;
        private string _concreteStrengthUnits;
        private string _concreteWeightUnits;
        private string _sectionDepthUnits;
        private string _sectionWidthUnits;
        private string _steelModulusUnits;
        private double _incrementLength;
        private string _incLengthUnits;
        /// <summary>
        /// Section sizes are kept as text so that `OnOKMaterialData` can refuse input that does not
        /// parse.
        /// </summary>
        private string _sectionDepth;
        private string _sectionWidth;

        #endregion Private Fields

        public ConcreteColumnApp theApp { get; set; }

        public bool Modified => true;

        /// <summary>
        /// Local copy of `theApp`'s load list, re-read at the start of each command. After
        /// `FillTableInfo` its order matches the grid.
        /// </summary>
        List<LoadsStruct> LArray = new List<LoadsStruct>();
        private ControlStruct Struct = new ControlStruct();
        /// <summary>
        /// Filled from `theApp` when the screen loads, updated field by field and sent back whole
        /// in `OnOKMaterialData`.
        /// </summary>
        private MaterialStruct MStruct = new MaterialStruct();
        private UnitsStruct UStruct = new UnitsStruct();

        #region Constructor

        /// <summary>
        /// MEF calls this constructor and supplies the window manager, which the load dialogs are
        /// opened with.
        /// </summary>
        [ImportingConstructor]
        public LoadsViewModel(IWindowManager windowManager)
        {
            _windowManager = windowManager;

            // Zero and empty defaults give the bindings values until `LoadsViewLoaded` replaces
            // them.
            LoadCaseCollection = new BindableCollection<LoadsStruct>();
            BarStress = 0;
            ClearCover = 0;
            ConcreteStrength = 0;
            ConcreteWeight = 0;
            SteelModulus = 0;

            BarStressUnits = "";
            ClearCoverUnits = "";
            ConcreteStrengthUnits = "";
            ConcreteWeightUnits = "";
            SectionDepthUnits = "";
            SectionWidthUnits = "";
            SteelModulusUnits = "";
            IncrementLength = 0;
            IncLengthUnits = "";
            SectionDepth = "";
            SectionWidth = "";
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Must run before the field handlers do real work, since it fills `MStruct` with the
        /// stored values that `OnOKMaterialData` writes back alongside the edited one.
        /// </summary>
        public void LoadsViewLoaded()
        {
            //Fill inputstructures
            OnInitDialogExecuting = true;

            FillTableInfo();

            if (LoadCaseCollection.Count > 0)
            {
                // Preselecting the first row gives Edit, Copy and Delete a target without a click.
                SelectedLoadCaseCollection = LoadCaseCollection[0];
            }

            theApp.GetMaterialStruct(ref MStruct);
            theApp.GetUnitsStruct(ref UStruct);

            ControlStruct Cstruct = new ControlStruct();
            theApp.GetControlStruct(ref Cstruct);

            // Depth is editable only for shape "R". For other shapes, `OnOKMaterialData` copies
            // the width into the depth.
            if (Cstruct.ColumnShape == "R")
            {
                IsEnabledSectionDepth = true;
            }
            else
            {
                IsEnabledSectionDepth = false;
            }

            // The same "D" output setting also makes `OnOKMaterialData` require a positive
            // increment length.
            if (Cstruct.Output == "D")
            {
                IsEnabledIncrementLength = true;
            }
            else
            {
                IsEnabledIncrementLength = false;
            }
            BarStress = MStruct.BarStress;
            ClearCover = MStruct.ClearCover;
            ConcreteStrength = MStruct.ConcreteStrength;
            ConcreteWeight = MStruct.ConcreteWeight;
            // Two decimals, right-aligned in five characters: 12 shows as "12.00" and 3 as "
            // 3.00".
            SectionDepth = string.Format("{0,5:F2}", MStruct.SectionDepth);
            SectionWidth = string.Format("{0,5:F2}", MStruct.SectionWidth);
            SteelModulus = MStruct.SteelModulus;
            IncrementLength = MStruct.IncrementLength;

            //Fill Unit labels
            BarStressUnits = $"{theApp.GetUnitAbbreviationForce(UStruct.YieldStressForce)} / {theApp.GetUnitAbbreviationLength(UStruct.YieldStressLength)}²";
            // Lengths use the distance unit. The stresses and the modulus use the yield-stress
            // force per length squared, and the weight uses force per length cubed.
            ClearCoverUnits = $"{theApp.GetUnitAbbreviationLength(UStruct.DistanceLength)}";
            ConcreteStrengthUnits = $"{theApp.GetUnitAbbreviationForce(UStruct.YieldStressForce)} / {theApp.GetUnitAbbreviationLength(UStruct.YieldStressLength)}²";
            ConcreteWeightUnits = $"{theApp.GetUnitAbbreviationForce(UStruct.WeightForce)} / {theApp.GetUnitAbbreviationLength(UStruct.WeightLength)}³";
            SectionDepthUnits = $"{theApp.GetUnitAbbreviationLength(UStruct.DistanceLength)}";
            SectionWidthUnits = $"{theApp.GetUnitAbbreviationLength(UStruct.DistanceLength)}";
            IncLengthUnits = $"{theApp.GetUnitAbbreviationLength(UStruct.DistanceLength)}";
            SteelModulusUnits = $"{theApp.GetUnitAbbreviationForce(UStruct.YieldStressForce)} / {theApp.GetUnitAbbreviationLength(UStruct.YieldStressLength)}²";

            // Cleared last so the handlers stay inert until every property above has its stored
            // value.
            OnInitDialogExecuting = false;
        }

        /// <summary>
        /// Validates all current material values, not only the one just edited, so one bad field
        /// blocks saving any other. It returns false, without writing to `theApp`, on the first
        /// failure.
        /// </summary>
        private bool OnOKMaterialData()
        {
            // Units are re-read on each call, so the conversion factors follow the current unit
            // choice.
            theApp.GetUnitsStruct(ref UStruct);

            double FACTOR_F, FACTOR_D;
            FACTOR_F = theApp.GetConvFactorForce(UStruct.YieldStressForce);
            FACTOR_D = theApp.GetConvFactorDistance(UStruct.YieldStressLength);

            // Stress is converted with the force factor over the distance factor squared before
            // the comparison. With both factors equal to 1, an entered 2400 is refused and 2500
            // passes.
            if (ConcreteStrength * FACTOR_F / FACTOR_D / FACTOR_D < 2500)
            {
                MessageBox.Show("Concrete Strength cannot be less than 2500 psi", "ERROR",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            ControlStruct CStruct = new ControlStruct();
            theApp.GetControlStruct(ref CStruct);
            // Increment length is checked only when output is "D"; otherwise any value, including
            // 0, is accepted.
            if (CStruct.Output == "D" && IncrementLength <= 0)
            {
                MessageBox.Show("The Increment Length must be greater than 0", "ERROR",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            // Above the limit, the user may still answer Yes and continue. Answering No returns
            // false before anything is stored.
            if (barflag && (BarStress * FACTOR_F / FACTOR_D / FACTOR_D > 100000))
            {
                var result = MessageBox.Show("ACI 10.9.3 states that specified yield strength of the spiral reinforcement <= 100000 psi. Do you wish to continue? ",
                                             "WARNING",
                                             MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.No)
                {
                    return false;
                }
            }

            MStruct.BarStress = BarStress;
            MStruct.ClearCover = ClearCover;
            MStruct.ConcreteStrength = ConcreteStrength;
            MStruct.ConcreteWeight = ConcreteWeight;
            // Width or depth text that does not parse is refused, as in the numeric fields, so
            // no 0 is stored for it.
            if (!double.TryParse(SectionWidth, out MStruct.SectionWidth))
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            // For shapes other than "R", the depth is taken from the width text, which has just
            // parsed, so a round column gets equal width and depth.
            if (CStruct.ColumnShape != "R")
            {
                double.TryParse(SectionWidth, out MStruct.SectionDepth);
            }
            else if (!double.TryParse(SectionDepth, out MStruct.SectionDepth))
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            MStruct.IncrementLength = IncrementLength;
            MStruct.SteelModulus = SteelModulus;

            // The whole struct is written back, so fields not edited on this screen keep the
            // values read at load time.
            theApp.SetMaterialStruct(MStruct);
            theApp.InputDataWasModified = true;

            // A previous solution no longer matches the input. Raising `Modified`, which is always
            // true, tells bound views that the data changed.
            if (theApp.SolutionAchieved)
            {
                theApp.SolutionAchieved = false;

                NotifyOfPropertyChange(() => Modified);
            }
            return true;
        }

        /// <summary>
        /// Every numeric field handler follows this pattern: parse, store, validate everything, and
        /// on failure put focus back in the box with the text selected.
        /// </summary>
        public void BarStressFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;

            TextBox mTextbox = sender as TextBox;
            double result;
            // Text that does not parse is never stored. The error is shown, and the event is
            // marked handled with the previous value left in place.
            if (double.TryParse(mTextbox.Text, out result))
            {
                BarStress = result;
                // Raised before validating so that only a bar stress edit triggers the spiral
                // yield-strength warning.
                barflag = true;
                if (!OnOKMaterialData())
                {
                    // Refocusing and selecting the text keeps the user in the bad field until it
                    // is corrected.
                    mTextbox.Focus();
                    mTextbox.SelectAll();
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                    // Reset only on success. After a failed or declined bar stress edit, the flag
                    // stays set, and the next validation from any field repeats the warning.
                    barflag = false;
                }
            }
            else
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Handled = true;
            }
        }

        public void ConcreteStrengthFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;
            TextBox mTextbox = sender as TextBox;
            double result;
            if (double.TryParse(mTextbox.Text, out result))
            {
                // A low strength fails the 2500 check in `OnOKMaterialData` even though it parsed
                // here.
                ConcreteStrength = result;
                if (!OnOKMaterialData())
                {
                    mTextbox.Focus();
                    mTextbox.SelectAll();
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Handled = true;
            }
        }

        public void SteelModulusFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;

            TextBox mTextbox = sender as TextBox;
            double result;
            if (double.TryParse(mTextbox.Text, out result))
            {
                SteelModulus = result;
                if (!OnOKMaterialData())
                {
                    mTextbox.Focus();
                    mTextbox.SelectAll();
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Handled = true;
            }
        }

        public void ConcreteWeightFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;

            TextBox mTextbox = sender as TextBox;
            double result;
            if (double.TryParse(mTextbox.Text, out result))
            {
                // Weight has no range check, so any parsed number is stored.
                ConcreteWeight = result;
                if (!OnOKMaterialData())
                {
                    mTextbox.Focus();
                    mTextbox.SelectAll();
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Handled = true;
            }
        }

        public void ClearCoverFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;

            TextBox mTextbox = sender as TextBox;
            double result;
            if (double.TryParse(mTextbox.Text, out result))
            {
                // Cover has no range check, so any parsed number, including a negative one, is
                // stored.
                ClearCover = result;
                if (!OnOKMaterialData())
                {
                    mTextbox.Focus();
                    mTextbox.SelectAll();
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Width text goes to `OnOKMaterialData` unparsed, and the parse and the error message
        /// happen there.
        /// </summary>
        public void SectionWidthFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;
            TextBox mTextbox = sender as TextBox;
            SectionWidth = mTextbox.Text;
            if (!OnOKMaterialData())
            {
                mTextbox.Focus();
                mTextbox.SelectAll();
                e.Handled = true;
            }
            else
            {
                // On success the box shows the parsed value in default number format, so "12.50"
                // becomes "12.5" and the two-decimal load-time format is lost.
                SectionWidth = MStruct.SectionWidth.ToString();
                e.Handled = false;
            }
        }

        public void SectionDepthFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;
            TextBox mTextbox = sender as TextBox;
            SectionDepth = mTextbox.Text;
            if (!OnOKMaterialData())
            {
                mTextbox.Focus();
                mTextbox.SelectAll();
                e.Handled = true;
            }
            else
            {
                // For shapes other than "R", `OnOKMaterialData` stored the width as the depth, so
                // this shows the width value.
                SectionDepth = MStruct.SectionDepth.ToString();
                e.Handled = false;
            }
        }

        public void IncrementLengthFocus(object sender, RoutedEventArgs e)
        {
            if (OnInitDialogExecuting) return;

            TextBox mTextbox = sender as TextBox;
            double result;
            if (double.TryParse(mTextbox.Text, out result))
            {
                // A zero or negative value is refused only when output is "D".
                IncrementLength = result;
                if (!OnOKMaterialData())
                {
                    mTextbox.Focus();
                    mTextbox.SelectAll();
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Selecting all the text on entry lets a new value replace the old one as it is typed.
        /// </summary>
        public void GotFocusTextbox(object sender, RoutedEventArgs e)
        {
            TextBox mTextbox = sender as TextBox;
            mTextbox.SelectAll();
        }
        #endregion Events

        #region Methods

        /// <summary>
        /// Adds a load through the new/edit dialog in new mode. The dialog writes to `theApp`
        /// itself, so the grid is rebuilt from there afterwards.
        /// </summary>
        public void NewLoadCase()
        {
            theApp.GetLoadsStruct(ref LArray);
            // At most 10 loads: with 9 stored the dialog opens, and with 10 the count exceeds 9
            // and it is refused.
            if (LArray.Count() > 9)
            {
                MessageBox.Show("Only 10 loads may be entered", "ERROR", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            var dialog = new NewEditLoadsViewModel(_windowManager, false);
            dialog.theApp = theApp;

            var result = CommonFunctions.OpenDialog(dialog, _windowManager, "New Load");

            // A false or null dialog result leaves the loads, the flags and the selection
            // untouched.
            if (result == true)
            {
                FillTableInfo();
                theApp.InputDataWasModified = true;
                if (theApp.SolutionAchieved)
                {
                    theApp.SolutionAchieved = false;

                    NotifyOfPropertyChange(() => Modified);
                }
                if (LoadCaseCollection.Count > 0)
                {
                    // The last row has the highest `ComboID`.
                    SelectedLoadCaseCollection = LoadCaseCollection[LoadCaseCollection.Count - 1];
                }
            }
        }

        public void EditLoadCase()
        {
            theApp.GetLoadsStruct(ref LArray);
            if (LArray.Count() == 0)
            {
                return;
            }

            if (SelectedLoadCaseCollection == null)
            {
                MessageBox.Show("You must first select a load to edit.", "Edit Load", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // The grid position is saved because `FillTableInfo` rebuilds the collection, and the
            // row is reselected by position afterwards.
            int index = LoadCaseCollection.IndexOf(SelectedLoadCaseCollection);

            var dialog = new NewEditLoadsViewModel(_windowManager, true);
            dialog.theApp = theApp;
            // The dialog receives the position in the stored list, not the ComboID.
            dialog.EditLoadID = LArray.IndexOf(SelectedLoadCaseCollection);

            var result = CommonFunctions.OpenDialog(dialog, _windowManager, "Edit Load");

            if (result == true)
            {
                // Rebuilt from `theApp`, which the dialog updated, so the grid shows the edited
                // values.
                FillTableInfo();
                theApp.InputDataWasModified = true;
                if (theApp.SolutionAchieved)
                {
                    theApp.SolutionAchieved = false;

                    NotifyOfPropertyChange(() => Modified);
                }
                if (LoadCaseCollection.Count > 0)
                {
                    SelectedLoadCaseCollection = LoadCaseCollection[index];
                }
            }
        }

        /// <summary>
        /// Duplicates the selected load after the copy dialog supplies its description and ID. It
        /// then stores the extended list and rebuilds the grid.
        /// </summary>
        public void CopyLoadCase()
        {
            LArray.Clear();
            theApp.GetLoadsStruct(ref LArray);
            if (LArray.Count() == 0)
            {
                return;
            }

            if (SelectedLoadCaseCollection == null)
            {
                MessageBox.Show("You must first select a load to copy", "Copy Load", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // With 10 loads stored, no copy is made, which matches the limit in `NewLoadCase`.
            if (LArray.Count() > 9)
            {
                MessageBox.Show("Only 10 loads may be entered");
                return;
            }

            LoadsStruct Lstruct;

            List<LoadsStruct> LS = new List<LoadsStruct>();

            theApp.GetLoadsStruct(ref LArray);

            // Sorting by `ComboID` makes positions in `LArray` match grid positions, which the
            // loop below compares against.
            LArray = LArray.OrderBy(x => x.ComboID).ToList();

            int ii;

            int count = LArray.Count();

            if (count >= 10)
            {
                MessageBox.Show("You cannot enter more than 10 loads", "ERROR", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            for (ii = 0; ii < count; ii++)
            {
                Lstruct = LArray[ii];
                LS.Add(Lstruct);
            }
            // `count` is taken before the copy is appended, so the new entry is never visited by
            // this loop.
            for (ii = 0; ii < count; ii++)
            {
                if (ii == LoadCaseCollection.IndexOf(SelectedLoadCaseCollection))
                {
                    // A new object is built field by field, so renaming the copy below leaves the
                    // source entry unchanged.
                    Lstruct = new LoadsStruct();
                    Lstruct.ComboID = LArray[ii].ComboID;
                    Lstruct.Description = LArray[ii].Description;
                    Lstruct.Active = LArray[ii].Active;
                    Lstruct.BdbRatioX = LArray[ii].BdbRatioX;
                    Lstruct.BdbRatioY = LArray[ii].BdbRatioY;
                    Lstruct.BdsRatioX = LArray[ii].BdsRatioX;
                    Lstruct.BdsRatioY = LArray[ii].BdsRatioY;
                    Lstruct.BottomMomX = LArray[ii].BottomMomX;
                    Lstruct.BottomMomY = LArray[ii].BottomMomY;
                    Lstruct.NonSwayAxial = LArray[ii].NonSwayAxial;
                    Lstruct.PuPcRatioX = LArray[ii].PuPcRatioX;
                    Lstruct.PuPcRatioY = LArray[ii].PuPcRatioY;
                    Lstruct.SBottomMomX = LArray[ii].SBottomMomX;
                    Lstruct.SBottomMomY = LArray[ii].SBottomMomY;
                    Lstruct.STopMomX = LArray[ii].STopMomX;
                    Lstruct.STopMomY = LArray[ii].STopMomY;
                    Lstruct.STransX = LArray[ii].STransX;
                    Lstruct.STransY = LArray[ii].STransY;
                    Lstruct.SwayAxial = LArray[ii].SwayAxial;
                    Lstruct.TopMomX = LArray[ii].TopMomX;
                    Lstruct.TopMomY = LArray[ii].TopMomY;
                    Lstruct.TransX = LArray[ii].TransX;
                    Lstruct.TransY = LArray[ii].TransY;

                    var dialog = new CopyLoadViewModel(_windowManager, Lstruct.Description, Lstruct.ComboID);
                    dialog.theApp = theApp;
                    var result = CommonFunctions.OpenDialog(dialog, _windowManager, "Copy Load");

                    // True applies the dialog's description and ID, and false abandons the copy.
                    // Any other result appends the copy with the source's description and
                    // `ComboID`.
                    if (result == true)
                    {
                        Lstruct.Description = dialog.gDescription;
                        Lstruct.ComboID = dialog.gID;
                    }
                    else if (result == false)
                    {
                        return;
                    }

                    LArray.Add(Lstruct);
                }
            }

            // Re-sorting places the copy by its new `ComboID` before the list is saved.
            LArray = LArray.OrderBy(x => x.ComboID).ToList();
            theApp.SetLoadsStruct(LArray);

            LoadCaseCollection.Clear();
            FillTableInfo();

            // Selects the row with the highest `ComboID`, which is the copy only when its ID sorts
            // last.
            SelectedLoadCaseCollection = LoadCaseCollection[LoadCaseCollection.Count - 1];
            theApp.InputDataWasModified = true;
            if (theApp.SolutionAchieved)
            {
                theApp.SolutionAchieved = false;

                NotifyOfPropertyChange(() => Modified);
            }
        }

        /// <summary>
        /// Removes the selected load after confirmation and renumbers the rest. It then reselects a
        /// neighbouring row.
        /// </summary>
        public void DeleteLoadCase()
        {
            theApp.GetLoadsStruct(ref LArray);
            if (LArray.Count() == 0)
            {
                return;
            }

            if (SelectedLoadCaseCollection == null)
            {
                MessageBox.Show("You must first select a load to delete", "Delete Load", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (MessageBox.Show("Are you sure you want to delete this load?", "Delete Load", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Position before removal, used after the rebuild to pick the row to select.
                int Index = LoadCaseCollection.IndexOf(SelectedLoadCaseCollection);

                LArray = LArray.OrderBy(x => x.ComboID).ToList();

                LArray.Remove(SelectedLoadCaseCollection);
                // Closes the gap in the numbering: with IDs 1, 2, 3 and 4, deleting 2 leaves 1, 2
                // and 3.
                LArray.ForEach(x =>
                {
                    if (x.ComboID > SelectedLoadCaseCollection.ComboID)
                    {
                        x.ComboID -= 1;
                    }
                });

                theApp.SetLoadsStruct(LArray);

                FillTableInfo();

                theApp.InputDataWasModified = true;
                if (theApp.SolutionAchieved)
                {
                    theApp.SolutionAchieved = false;

                    NotifyOfPropertyChange(() => Modified);
                }
                // Taken together, these tests select the row just before the deleted one, or the
                // first row when the first was deleted. For example, with 5 rows, deleting
                // position 2 leaves 4 rows and selects position 1. Deleting position 4 selects 3,
                // and deleting the only row leaves nothing selected.
                if (LoadCaseCollection.Count != 0)
                {
                    int selectIndex = 0;
                    if (Index < LoadCaseCollection.Count - 1)
                        selectIndex = Index - 1;
                    if (Index == LoadCaseCollection.Count - 1)
                        selectIndex = LoadCaseCollection.Count - 2;
                    if (Index == LoadCaseCollection.Count)
                        selectIndex = Index - 1;
                    if (Index == 0)
                        selectIndex = 0;

                    SelectedLoadCaseCollection = LoadCaseCollection[selectIndex];
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from `theApp`'s loads sorted by `ComboID`. It also leaves `LArray`
        /// sorted, so its positions match the grid rows.
        /// </summary>
        private void FillTableInfo()
        {
            LoadCaseCollection.Clear();
            theApp.GetLoadsStruct(ref LArray);
            LArray = LArray.OrderBy(x => x.ComboID).ToList();

            for (int index = 0; index < LArray.Count(); index++)
            {
                LoadCaseCollection.Add(LArray[index]);
            }
        }

        #endregion Methods

        #region Properties        

        /// <summary>
        /// Replacing the whole collection raises a change notice so the grid rebinds. The commands
        /// only clear and refill it.
        /// </summary>
        public IObservableCollection<LoadsStruct> LoadCaseCollection
        {
            get { return _loadCaseCollection; }
            set
            {
                _loadCaseCollection = value;
                NotifyOfPropertyChange(() => LoadCaseCollection);
            }
        }

        /// <summary>
        /// Null when nothing is selected. Edit, Copy and Delete show a message in that case.
        /// </summary>
        public LoadsStruct SelectedLoadCaseCollection
        {
            get { return _selectedLoadCaseCollection; }
            set
            {
                _selectedLoadCaseCollection = value;
                NotifyOfPropertyChange(() => SelectedLoadCaseCollection);
            }
        }

        /// <summary>
        /// Bound to the depth box's enabled state and set once per load from the column shape.
        /// </summary>
        public bool IsEnabledSectionDepth
        {
            get { return _isEnabledSectionDepth; }
            set
            {
                _isEnabledSectionDepth = value;
                NotifyOfPropertyChange(() => IsEnabledSectionDepth);
            }
        }

        /// <summary>
        /// Bound to the increment box's enabled state and set once per load from the output
        /// setting.
        /// </summary>
        public bool IsEnabledIncrementLength
        {
            get { return _isEnabledIncrementLength; }
            set
            {
                _isEnabledIncrementLength = value;
                NotifyOfPropertyChange(() => IsEnabledIncrementLength);
            }
        }

        public double BarStress
        {
            get { return _barStress; }
            set
            {
                _barStress = value;
                NotifyOfPropertyChange(() => BarStress);
            }
        }

        public double ClearCover
        {
            get { return _clearCover; }
            set
            {
                _clearCover = value;
                NotifyOfPropertyChange(() => ClearCover);
            }
        }

        public double ConcreteStrength
        {
            get { return _concreteStrength; }
            set
            {
                _concreteStrength = value;
                NotifyOfPropertyChange(() => ConcreteStrength);
            }
        }

        public double ConcreteWeight
        {
            get { return _concreteWeight; }
            set
            {
                _concreteWeight = value;
                NotifyOfPropertyChange(() => ConcreteWeight);
            }
        }

        public double SteelModulus
        {
            get { return _steelModulus; }
            set
            {
                _steelModulus = value;
                NotifyOfPropertyChange(() => SteelModulus);
            }
        }

        public string BarStressUnits
        {
            get { return _barStressUnits; }
            set
            {
                _barStressUnits = value;
                NotifyOfPropertyChange(() => BarStressUnits);
            }
        }

        public string ClearCoverUnits
        {
            get { return _clearCoverUnits; }
            set
            {
                _clearCoverUnits = value;
                NotifyOfPropertyChange(() => ClearCoverUnits);
            }
        }

        public string ConcreteStrengthUnits
        {
            get { return _concreteStrengthUnits; }
            set
            {
                _concreteStrengthUnits = value;
                NotifyOfPropertyChange(() => ConcreteStrengthUnits);
            }
        }

        public string ConcreteWeightUnits
        {
            get { return _concreteWeightUnits; }
            set
            {
                _concreteWeightUnits = value;
                NotifyOfPropertyChange(() => ConcreteWeightUnits);
            }
        }

        public string SectionDepthUnits
        {
            get { return _sectionDepthUnits; }
            set
            {
                _sectionDepthUnits = value;
                NotifyOfPropertyChange(() => SectionDepthUnits);
            }
        }

        public string SectionWidthUnits
        {
            get { return _sectionWidthUnits; }
            set
            {
                _sectionWidthUnits = value;
                NotifyOfPropertyChange(() => SectionWidthUnits);
            }
        }

        public string SteelModulusUnits
        {
            get { return _steelModulusUnits; }
            set
            {
                _steelModulusUnits = value;
                NotifyOfPropertyChange(() => SteelModulusUnits);
            }
        }

        /// <summary>
        /// Validated as positive only when output is "D".
        /// </summary>
        public double IncrementLength
        {
            get { return _incrementLength; }
            set
            {
                _incrementLength = value;
                NotifyOfPropertyChange(() => IncrementLength);
            }
        }

        public string IncLengthUnits
        {
            get { return _incLengthUnits; }
            set
            {
                _incLengthUnits = value;
                NotifyOfPropertyChange(() => IncLengthUnits);
            }
        }

        public string SectionDepth
        {
            get { return _sectionDepth; }
            set
            {
                _sectionDepth = value;
                NotifyOfPropertyChange(() => SectionDepth);
            }
        }

        /// <summary>
        /// Holds the raw typed text until `OnOKMaterialData` parses it into `MStruct`.
        /// </summary>
        public string SectionWidth
        {
            get { return _sectionWidth; }
            set
            {
                _sectionWidth = value;
                NotifyOfPropertyChange(() => SectionWidth);
            }
        }

        #endregion Properties
    }
}
