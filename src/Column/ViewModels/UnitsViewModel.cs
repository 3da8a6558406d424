/*
 * Lets the user choose length and force units for loads, yield stress, weight, distance and axial
 * values, each through a pair of bound combo box lists. The constructor reads the app's stored
 * unit indices, fills every list with the same fixed unit names, and selects the entry at each
 * stored index. OK turns each selection back into its list position and writes the indices to the
 * app. It then marks the input as modified and closes with a true result. Cancel closes with false
 * and writes nothing back, so stored indices and list order must always agree.
 */
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;
using System;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    public class UnitsViewModel : Screen
    {
        /// <summary>
        /// Supplies and receives the stored unit indices; it is set from the constructor argument
        /// and used again in OK.
        /// </summary>
        public ConcreteColumnApp theApp { get; set; }
        /// <summary>
        /// Working copy of the unit indices, filled from the app in the constructor and written
        /// back as a whole in OK.
        /// </summary>
        UnitsStruct Struct = new UnitsStruct();

        public UnitsViewModel(ConcreteColumnApp _theApp)
        {
            theApp = _theApp;
            // Every list must exist before the Add helpers fill it and before the indexers below
            // read it, so creation comes first.
            YieldStressForce = new BindableCollection<string>();
            YieldStressLength = new BindableCollection<string>();
            WeightLength = new BindableCollection<string>();
            WeightForce = new BindableCollection<string>();
            LoadsForce = new BindableCollection<string>();
            LoadsLength = new BindableCollection<string>();
            DistanceLength = new BindableCollection<string>();
            AxialForce  = new BindableCollection<string>();
            AxialLength = new BindableCollection<string>();

            // Must run before the selections below, since they index into the lists with the
            // values it loads.
            theApp.GetUnitsStruct(ref Struct);
            // Each length list gets its units in the same order, so one index means the same unit
            // in every length list; the force lists follow the same rule.
            AddLengthUnits(LoadsLength);
            AddLengthUnits(YieldStressLength);
            AddLengthUnits(WeightLength);
            AddLengthUnits(DistanceLength);
            AddLengthUnits(AxialLength);
            AddForceUnits(LoadsForce);            
            AddForceUnits(YieldStressForce);
            AddForceUnits(WeightForce);
            AddForceUnits(AxialForce);


            // Stored values are list positions: for example, LoadsLength 2 selects "mm". Length
            // indices must lie in 0 to 4 and force indices in 0 to 6, otherwise the collection
            // indexer throws ArgumentOutOfRangeException.
            SelectedLoadsLength = LoadsLength[Struct.LoadsLength];
            SelectedYieldStressLength = YieldStressLength[Struct.YieldStressLength];
            SelectedWeightLength = WeightLength[Struct.WeightLength];
            SelectedDistanceLength = DistanceLength[Struct.DistanceLength];
            SelectedAxialLength = AxialLength[Struct.AxialLength];

            SelectedLoadsForce = LoadsForce[Struct.LoadsForce];
            SelectedYieldStressForce = YieldStressForce[Struct.YieldStressForce];            
            SelectedWeightForce = WeightForce[Struct.WeightForce];
            SelectedAxialForce = AxialForce[Struct.AxialForce];
        }

        /// <summary>
        /// Position in this list is the stored code for a force unit, so inserting or reordering
        /// entries changes what every saved index means; for example, index 4 is "N" and 6 is "MT".
        /// </summary>
        private void AddForceUnits(IObservableCollection<string> Combo)
        {
            Combo.Add("Lb");
            Combo.Add("K");
            Combo.Add("T");
            Combo.Add("kgf");
            Combo.Add("N");
            Combo.Add("KN");
            Combo.Add("MT");
        }

        /// <summary>
        /// Same rule as the force list: index 0 is "In" and 4 is "M", and existing saved indices
        /// depend on this order.
        /// </summary>
        private void AddLengthUnits(IObservableCollection<string> Combo )
        {
            Combo.Add("In");
            Combo.Add("Ft");
            Combo.Add("mm");
            Combo.Add("cm");
            Combo.Add("M");
        }


        /// <summary>
        /// Applies the dialog by turning every selection back into its list position, so picking
        /// "kgf" for axial force stores 3.
        /// </summary>
        public void OK()
        {
            Struct.LoadsLength = LoadsLength.IndexOf(SelectedLoadsLength);
            Struct.YieldStressLength = YieldStressLength.IndexOf(SelectedYieldStressLength);
            Struct.WeightLength = WeightLength.IndexOf(SelectedWeightLength);
            Struct.DistanceLength = DistanceLength.IndexOf(SelectedDistanceLength);
            Struct.AxialLength = AxialLength.IndexOf(SelectedAxialLength);

            Struct.LoadsForce = LoadsForce.IndexOf(SelectedLoadsForce);
            Struct.YieldStressForce = YieldStressForce.IndexOf(SelectedYieldStressForce);
            Struct.WeightForce = WeightForce.IndexOf(SelectedWeightForce);
            Struct.AxialForce = AxialForce.IndexOf(SelectedAxialForce);
            // All nine indices are passed together, after which the input is flagged as changed
            // and the dialog closes with a true result.
            theApp.SetUnitsStruct(Struct);
            theApp.InputDataWasModified = true;
            TryCloseAsync(true);
        }

        /// <summary>
        /// Closes with a false result; Struct and the app keep their earlier values, so any changed
        /// selections are dropped.
        /// </summary>
        public void Cancel()
        {
            TryCloseAsync(false);
        }

        #region Combobox setting
        /// <summary>
        /// Item sources for the combo boxes; each setter raises a change notification so that a
        /// replaced list reaches the bound view.
        /// </summary>
        private IObservableCollection<string> _yieldStressLength;
        public IObservableCollection<string> YieldStressLength
        {
            get { return _yieldStressLength; }
            set
            {
                _yieldStressLength = value;
                NotifyOfPropertyChange(() => YieldStressLength);
            }
        }
        private IObservableCollection<string> _yieldStressForce;
        public IObservableCollection<string> YieldStressForce
        {
            get { return _yieldStressForce; }
            set
            {
                _yieldStressForce = value;
                NotifyOfPropertyChange(() => YieldStressForce);
            }
        }
        private IObservableCollection<string> _weightLength;
        public IObservableCollection<string> WeightLength
        {
            get { return _weightLength; }
            set
            {
                _weightLength = value;
                NotifyOfPropertyChange(() => WeightLength);
            }
        }
        private IObservableCollection<string> _weightForce;
        public IObservableCollection<string> WeightForce
        {
            get { return _weightForce; }
            set
            {
                _weightForce = value;
                NotifyOfPropertyChange(() => WeightForce);
            }
        }
        private IObservableCollection<string> _loadsLength;

        public IObservableCollection<string> LoadsLength
        {
            get { return _loadsLength; }
            set
            {
                _loadsLength = value;
                NotifyOfPropertyChange(() => LoadsLength);
            }
        }
        private IObservableCollection<string> _loadsForce;

        public IObservableCollection<string> LoadsForce
        {
            get { return _loadsForce; }
            set
            {
                _loadsForce = value;
                NotifyOfPropertyChange(() => LoadsForce);
            }
        }
        private IObservableCollection<string> _distanceLength;

        public IObservableCollection<string> DistanceLength
        {
            get { return _distanceLength; }
            set
            {
                _distanceLength = value;
                NotifyOfPropertyChange(() => DistanceLength);
            }
        }

        private IObservableCollection<string> _axialLength;
        public IObservableCollection<string> AxialLength
        {
            get { return _axialLength; }
            set
            {
                _axialLength = value;
                NotifyOfPropertyChange(() => AxialLength);
            }
        }
        private IObservableCollection<string> _axialForce;
        public IObservableCollection<string> AxialForce
        {
            get { return _axialForce; }
            set
            {
                _axialForce = value;
                NotifyOfPropertyChange(() => AxialForce);
            }
        }


        #endregion
        #region Selected values setting
        /// <summary>
        /// Current choice for each combo box, kept as the unit name; OK looks each one up in the
        /// matching list to get the index it stores.
        /// </summary>
        private string _selectedLoadsForce;
        public string SelectedLoadsForce
        {
            get { return _selectedLoadsForce; }
            set
            {
                _selectedLoadsForce = value;
                NotifyOfPropertyChange(() => SelectedLoadsForce);
            }
        }
        private string _selectedLoadsLength;
        public string SelectedLoadsLength
        {
            get { return _selectedLoadsLength; }
            set
            {
                _selectedLoadsLength = value;
                NotifyOfPropertyChange(() => SelectedLoadsLength);
            }
        }
        private string _selectedYieldStressForce;
        public string SelectedYieldStressForce
        {
            get { return _selectedYieldStressForce; }
            set
            {
                _selectedYieldStressForce = value;
                NotifyOfPropertyChange(() => SelectedYieldStressForce);
            }
        }
        private string _selectedYieldStressLength;
        public string SelectedYieldStressLength
        {
            get { return _selectedYieldStressLength; }
            set
            {
                _selectedYieldStressLength = value;
                NotifyOfPropertyChange(() => SelectedYieldStressLength);
            }
        }
        private string _selectedWeightLength;
        public string SelectedWeightLength
        {
            get { return _selectedWeightLength; }
            set
            {
                _selectedWeightLength = value;
                NotifyOfPropertyChange(() => SelectedWeightLength);
            }
        }
        private string _selectedWeightForce;
        public string SelectedWeightForce
        {
            get { return _selectedWeightForce; }
            set
            {
                _selectedWeightForce = value;
                NotifyOfPropertyChange(() => SelectedWeightForce);
            }
        }
        private string _selectedDistanceLength;
        public string SelectedDistanceLength
        {
            get { return _selectedDistanceLength; }
            set
            {
                _selectedDistanceLength = value;
                NotifyOfPropertyChange(() => SelectedDistanceLength);
            }
        }
        private string _selectedAxialForce;
        public string SelectedAxialForce
        {
            get { return _selectedAxialForce; }
            set
            {
                _selectedAxialForce = value;
                NotifyOfPropertyChange(() => SelectedAxialForce);
            }
        }
        private string _selectedAxialLength;
        public string SelectedAxialLength
        {
            get { return _selectedAxialLength; }
            set
            {
                _selectedAxialLength = value;
                NotifyOfPropertyChange(() => SelectedAxialLength);
            }
        }
        #endregion

    }
}
