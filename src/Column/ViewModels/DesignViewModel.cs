/*
 * Backs the screen where the column's reinforcing steel is entered: bar and tie designations,
 * sizes, areas, bar counts, bar placement and extreme bar tension. DesignViewLoaded pulls the
 * steel, control and unit data from theApp, fills the bound properties, picks the placement list
 * and turns input fields on or off. Each combo-box change or text-box focus loss updates one
 * property and then calls OnOK, which rebuilds a SteelStruct from every property and hands it back
 * through SetSteelStruct. The OnInitDialogExecuting flag is held true during loading so that
 * setting properties then neither writes back nor marks the input modified. theApp must be
 * assigned before DesignViewLoaded or any handler runs.
 */
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
	[Export(typeof(DesignViewModel))]
	public class DesignViewModel : Screen
	{
		/// <summary>
		/// Every read and write of column data goes through this object, so it must be set before
		/// the view loads.
		/// </summary>
		public ConcreteColumnApp theApp { get; set; }
		/// <summary>
		/// Always true; OnOK raises a change notification for it only when it clears an existing
		/// solution, so the view can react.
		/// </summary>
		public bool Modified
		{
			get
			{
				return true; 
			}
		}
		/// <summary>
		/// Always true; Solve raises its change notification after clearing SolutionAchieved.
		/// </summary>
		public bool SolveCheck { get { return true; } }
		/// <summary>
		/// Filled by GetSteelStruct on load, then replaced by a fresh instance in every OnOK call.
		/// Fields OnOK does not assign keep that new instance's defaults, not the loaded values.
		/// </summary>
		private SteelStruct Struct = new SteelStruct();
		/// <summary>
		/// True only while DesignViewLoaded runs. OnOK returns at once while it is set, and the
		/// handlers skip setting InputDataWasModified.
		/// </summary>
		public bool OnInitDialogExecuting;
		/// <summary>
		/// Shared scratch value for the text-box parsers. A failed TryParse sets it to 0, so
		/// unparsable text stores 0.
		/// </summary>
		private double result;
		/// <summary>
		/// Tie designations offered to the view. The strings must match the ones GetBarArea and
		/// GetBarDiameter test, or the lookups return 0.
		/// </summary>
		private IObservableCollection<string> _tDesignation;
		public IObservableCollection<string> TDesignation
		{
			get { return _tDesignation; }
			set
			{
				_tDesignation = value;
				NotifyOfPropertyChange(() => TDesignation);
			}
		}

		private string _selectedTDesignation;
		public string SelectedTieDesignation
		{
			get { return _selectedTDesignation; }
			set
			{
				_selectedTDesignation = value;
				NotifyOfPropertyChange(() => SelectedTieDesignation);
			}
		}
		private string _selectedBDesignation;
		public string SelectedBDesignation
		{
			get { return _selectedBDesignation; }
			set
			{
				_selectedBDesignation = value;
				NotifyOfPropertyChange(() => SelectedBDesignation);
			}
		}
		/// <summary>
		/// Holds one item of SolveForTension. OnOK maps index 0 to "Y" and index 1 to "N".
		/// </summary>
		private string _selectedSolveForTension;
		public string SelectedSolveForTension
		{
			get { return _selectedSolveForTension; }
			set
			{
				_selectedSolveForTension = value;
				NotifyOfPropertyChange(() => SelectedSolveForTension);
			}
		}
		/// <summary>
		/// Holds one item of BarPlacement. OnOK maps index 0, 1 and 2 to "X", "Y" and "A".
		/// </summary>
		private string _selectedBarPlacement;
		public string SelectedBarPlacement
		{
			get { return _selectedBarPlacement; }
			set
			{
				_selectedBarPlacement = value;
				NotifyOfPropertyChange(() => SelectedBarPlacement);
			}
		}
		/// <summary>
		/// Sets blank defaults and the fixed lists. BarPlacement stays empty until DesignViewLoaded
		/// learns the column shape. The tie and bar lists hold the same eleven designations.
		/// </summary>
		public DesignViewModel()
		{
			SelectedBDesignation = "";
			BarDiameter = 0;
			BarsAlongX = 0;
			BarsAlongY = 0;
			ExtremeBarTension = 0;
			NumBars = 0;
			TieArea = 0;
			SelectedTieDesignation = "";
			TieDiameter = 0;
			BarAreaUnits = "";
			BarDiameterUnits = "";
			TieAreaUnits = "";
			TieDiameterUnits = "";
			ExtremeBarTensionUnits = "";
			BarArea = 0;

			BarPlacement = new BindableCollection<string>();
			TDesignation = new BindableCollection<string>(){
				"#3",
				"#4",
				"#5",
				"#6",
				"#7",
				"#8",
				"#9",
				"#10",
				"#11",
				"#14",
				"#18"
			};

			BDesignation = new BindableCollection<string>(){
				"#3",
				"#4",
				"#5",
				"#6",
				"#7",
				"#8",
				"#9",
				"#10",
				"#11",
				"#14",
				"#18"
			};

			// Order matters: OnOK and DesignViewLoaded treat index 0 as "Y" and index 1 as "N".
			SolveForTension = new BindableCollection<string>(){
				  "Yes",
				  "No",
			};
		}

		#region properties
		private IObservableCollection<string> _bDesignation;
		public IObservableCollection<string> BDesignation
		{
			get { return _bDesignation; }
			set
			{
				_bDesignation = value;
				NotifyOfPropertyChange(() => BDesignation);
			}
		}

		private IObservableCollection<string> _solveForTension;
		public IObservableCollection<string> SolveForTension
		{
			get { return _solveForTension; }
			set
			{
				_solveForTension = value;
				NotifyOfPropertyChange(() => SolveForTension);
			}
		}


		private IObservableCollection<string> _barPlacement;
		public IObservableCollection<string> BarPlacement
		{
			get { return _barPlacement; }
			set
			{
				_barPlacement = value;
				NotifyOfPropertyChange(() => BarPlacement);
			}
		}
		private double _barDiameter;
		public double BarDiameter
		{
			get { return _barDiameter; }
			set
			{
				_barDiameter = value;
				NotifyOfPropertyChange(() => BarDiameter);
			}
		}
		private double _barsAlongX;
		public double BarsAlongX
		{
			get { return _barsAlongX; }
			set
			{
				_barsAlongX = value;
				NotifyOfPropertyChange(() => BarsAlongX);
			}
		}
		private double _barsAlongY;
		public double BarsAlongY
		{
			get { return _barsAlongY; }
			set
			{
				_barsAlongY = value;
				NotifyOfPropertyChange(() => BarsAlongY);
			}
		}
		private double _extremeBarTension;
		public double ExtremeBarTension
		{
			get { return _extremeBarTension; }
			set
			{
				_extremeBarTension = value;
				NotifyOfPropertyChange(() => ExtremeBarTension);
			}
		}
		private double _numBars;
		public double NumBars
		{
			get { return _numBars; }
			set
			{
				_numBars = value;
				NotifyOfPropertyChange(() => NumBars);
			}
		}
		private double _tieArea;
		public double TieArea
		{
			get { return _tieArea; }
			set
			{
				_tieArea = value;
				NotifyOfPropertyChange(() => TieArea);
			}
		}

		private double _tieDiameter;
		public double TieDiameter
		{
			get { return _tieDiameter; }
			set
			{
				_tieDiameter = value;
				NotifyOfPropertyChange(() => TieDiameter);
			}
		}

		private string _barAreaUnits;
		public string BarAreaUnits
		{
			get { return _barAreaUnits; }
			set
			{
				_barAreaUnits = value;
				NotifyOfPropertyChange(() => BarAreaUnits);
			}
		}
		private string _barDiameterUnits;

		public string BarDiameterUnits
		{
			get { return _barDiameterUnits; }
			set
			{
				_barDiameterUnits = value;
				NotifyOfPropertyChange(() => BarDiameterUnits);
			}
		}

		private string _tieAreaUnits;

		public string TieAreaUnits
		{
			get { return _tieAreaUnits; }
			set
			{
				_tieAreaUnits = value;
				NotifyOfPropertyChange(() => TieAreaUnits);
			}
		}
		private string _tieDiameterUnits;

		public string TieDiameterUnits
		{
			get { return _tieDiameterUnits; }
			set
			{
				_tieDiameterUnits = value;
				NotifyOfPropertyChange(() => TieDiameterUnits);
			}
		}
		private string _extremeBarTensionUnits;

		public string ExtremeBarTensionUnits
		{
			get { return _extremeBarTensionUnits; }
			set
			{
				_extremeBarTensionUnits = value;
				NotifyOfPropertyChange(() => ExtremeBarTensionUnits);
			}
		}
		private double _barArea;

		public double BarArea
		{
			get { return _barArea; }
			set
			{
				_barArea = value;
				NotifyOfPropertyChange(() => BarArea);
			}
		}

		/// <summary>
		/// The IsEnabled flags are set only in DesignViewLoaded and in the solve-for-tension
		/// handler.
		/// </summary>
		private bool _isEnabledBarsAlongX;

		public bool IsEnabledBarsAlongX
		{
			get { return _isEnabledBarsAlongX; }
			set
			{
				_isEnabledBarsAlongX = value;
				NotifyOfPropertyChange(() => IsEnabledBarsAlongX);
			}
		}
		private bool _isEnabledBarsAlongY;

		public bool IsEnabledBarsAlongY
		{
			get { return _isEnabledBarsAlongY; }
			set
			{
				_isEnabledBarsAlongY = value;
				NotifyOfPropertyChange(() => IsEnabledBarsAlongY);
			}
		}
		private bool _isEnabledNumBars;

		public bool IsEnabledNumBars
		{
			get { return _isEnabledNumBars; }
			set
			{
				_isEnabledNumBars = value;
				NotifyOfPropertyChange(() => IsEnabledNumBars);
			}
		}

		private bool _isEnabledExtremeBarTension;

		public bool IsEnabledExtremeBarTension
		{
			get { return _isEnabledExtremeBarTension; }
			set
			{
				_isEnabledExtremeBarTension = value;
				NotifyOfPropertyChange(() => IsEnabledExtremeBarTension);
			}
		}
		private bool _isEnabledSolveForTension;

		public bool IsEnabledSolveForTension
		{
			get { return _isEnabledSolveForTension; }
			set
			{
				_isEnabledSolveForTension = value;
				NotifyOfPropertyChange(() => IsEnabledSolveForTension);
			}
		}
		#endregion
		public void DesignViewLoaded()
		{
			OnInitDialogExecuting = true; // Set here instead of constructor so that properties dont set it again
			// The three structs are filled in place through ref by the app.
			ControlStruct ControlData = new ControlStruct();
			UnitsStruct UnitData = new UnitsStruct();
			theApp.GetSteelStruct(ref Struct);
			theApp.GetControlStruct(ref ControlData);
			theApp.GetUnitsStruct(ref UnitData);
			// Loaded values go straight into the properties. The designation selections are not
			// used to recompute diameter or area here.
			BarArea = Struct.BarArea;
			SelectedBDesignation = Struct.BarDesignation;
			BarDiameter = Struct.BarDiameter;
			TieArea = Struct.TieArea;
			SelectedTieDesignation = Struct.TieDesignation;
			TieDiameter = Struct.TieDiameter;
			ExtremeBarTension = Struct.BarTension;
			NumBars = Struct.NumBars;
			BarsAlongX = Struct.BarsAlongX;
			BarsAlongY = Struct.BarsAlongY;
			// Length and area fields share one distance abbreviation, with area taking a squared
			// suffix; an abbreviation "ab" shows as "ab²".
			string DistUnitAbbreviation = theApp.GetUnitAbbreviationLength(UnitData.DistanceLength);
			BarAreaUnits = string.Format("{0}²", DistUnitAbbreviation);
			BarDiameterUnits = DistUnitAbbreviation;
			TieAreaUnits = string.Format("{0}²", DistUnitAbbreviation);
			TieDiameterUnits = DistUnitAbbreviation;
			// Tension units come from the yield-stress force and length units, formatted as "force
			// - length²".
			ExtremeBarTensionUnits = string.Format("{0} - {1}²", theApp.GetUnitAbbreviationForce(UnitData.YieldStressForce), theApp.GetUnitAbbreviationLength(UnitData.YieldStressLength));
			// Only "R" counts as rectangular; any other shape code gets the circular list. The
			// list is cleared and refilled in place, so a second load does not duplicate entries.
			if (ControlData.ColumnShape == "R")
			{ //For Rectangular Columns
				BarPlacement.Clear();
				BarPlacement.Add("X Faces");
				BarPlacement.Add("Y Faces");
				BarPlacement.Add("All Faces");
			}
			else
			{ //For Circular Columns
				BarPlacement.Clear();
				BarPlacement.Add("X Axis");
				BarPlacement.Add("Y Axis");
				BarPlacement.Add("Angle to X Axis");
			}
			// "X" selects the first entry and "Y" the second. Any other code, including "A" or an
			// empty string, selects the third.
			if (Struct.BarPlacement == "X")
			{
				SelectedBarPlacement = BarPlacement[0];
			}
			else if (Struct.BarPlacement == "Y")
			{
				SelectedBarPlacement = BarPlacement[1];
			}
			else
			{
				SelectedBarPlacement = BarPlacement[2];
			}

			// Only solution option "C" opens the tension, bar-count and solve-for-tension fields.
			// The bars-along-X/Y fields open only for rectangular columns.
			if (ControlData.SolOption == "C")
			{
				IsEnabledExtremeBarTension = true;
				IsEnabledNumBars = true;
				IsEnabledSolveForTension = true;
				if (ControlData.ColumnShape == "R")
				{
					IsEnabledBarsAlongX = true;
					IsEnabledBarsAlongY = true;
				}
				else
				{
					IsEnabledBarsAlongX = false;
					IsEnabledBarsAlongY = false;
				}
			}
			else
			{
				IsEnabledExtremeBarTension = false;
				IsEnabledNumBars = false;
				IsEnabledBarsAlongX = false;
				IsEnabledBarsAlongY = false;
				IsEnabledSolveForTension = false;
			}
			// This runs after the solution-option block and overrides its
			// IsEnabledExtremeBarTension setting. For example, SolveForTension "Y" enables the
			// tension field even when SolOption is not "C".
			if (Struct.SolveForTension == "Y")
			{
				SelectedSolveForTension = SolveForTension[0];
				IsEnabledExtremeBarTension = true;
			}
			else
			{
				SelectedSolveForTension = SolveForTension[1];
				IsEnabledExtremeBarTension = false;
			}
			// Cleared only after all properties are set, so from here on user edits reach OnOK.
			OnInitDialogExecuting = false;
		}
		/// <summary>
		/// IndexOf returns -1 when the selection is not a listed designation, such as the empty
		/// string set by the constructor. In that case diameter and area are left as they are.
		/// Otherwise both are overwritten with table values, replacing any typed-in numbers.
		/// </summary>
		private void OnSelchangeTieDesignation()
		{
			int nIndex = TDesignation.IndexOf(SelectedTieDesignation);
			if (nIndex == -1)
			{ // None Sel
				return;
			}
			SelectedTieDesignation = TDesignation[nIndex];
			TieDiameter = GetBarDiameter(SelectedTieDesignation);
			TieArea = GetBarArea(SelectedTieDesignation);
		}
		private void OnSelchangeBarDesignation()
		{
			int nIndex = BDesignation.IndexOf(SelectedBDesignation);
			if (nIndex == -1)
			{
				return;
			}
			SelectedBDesignation = BDesignation[nIndex];
			BarDiameter = GetBarDiameter(SelectedBDesignation);
			BarArea = GetBarArea(SelectedBDesignation);
		}

		/// <summary>
		/// Looks up a base area by designation and divides it by the distance conversion factor
		/// twice, because area scales with length squared. For example, "#5" with a factor of 2
		/// gives 0.31 / 2 / 2 = 0.0775. An unknown designation gives 0. The unit data is reread on
		/// every call.
		/// </summary>
		private double GetBarArea(string Designation)
		{
			double nArea = 0;
			UnitsStruct Data = new UnitsStruct();
			theApp.GetUnitsStruct(ref Data);
			double nDistConv = theApp.GetConvFactorDistance(Data.DistanceLength);
			if (Designation == "#3")
			{
				nArea = 0.11;
			}
			else if (Designation == "#4")
			{
				nArea = 0.2;
			}
			else if (Designation == "#5")
			{
				nArea = 0.31;
			}
			else if (Designation == "#6")
			{
				nArea = 0.44;
			}
			else if (Designation == "#7")
			{
				nArea = 0.6;
			}
			else if (Designation == "#8")
			{
				nArea = 0.79;
			}
			else if (Designation == "#9")
			{
				nArea = 1.0;
			}
			else if (Designation == "#10")
			{
				nArea = 1.27;
			}
			else if (Designation == "#11")
			{
				nArea = 1.56;
			}
			else if (Designation == "#14")
			{
				nArea = 2.25;
			}
			else if (Designation == "#18")
			{
				nArea = 4;
			}
			return nArea / nDistConv / nDistConv;
		}

		/// <summary>
		/// Same lookup as GetBarArea, but divides by the conversion factor once, because diameter
		/// is a length. For example, "#8" with a factor of 2 gives 1.000 / 2 = 0.5. An unknown
		/// designation gives 0.
		/// </summary>
		private double GetBarDiameter(string Designation)
		{
			double nDiameter = 0;
			UnitsStruct Data = new UnitsStruct();
			theApp.GetUnitsStruct(ref Data);
			double nDistConv = theApp.GetConvFactorDistance(Data.DistanceLength);
			if (Designation == "#3")
			{
				nDiameter = 0.375;
			}
			else if (Designation == "#4")
			{
				nDiameter = 0.500;
			}
			else if (Designation == "#5")
			{
				nDiameter = 0.625;
			}
			else if (Designation == "#6")
			{
				nDiameter = 0.750;
			}
			else if (Designation == "#7")
			{
				nDiameter = 0.875;
			}
			else if (Designation == "#8")
			{
				nDiameter = 1.000;
			}
			else if (Designation == "#9")
			{
				nDiameter = 1.128;
			}
			else if (Designation == "#10")
			{
				nDiameter = 1.270;
			}
			else if (Designation == "#11")
			{
				nDiameter = 1.410;
			}
			else if (Designation == "#14")
			{
				nDiameter = 1.693;
			}
			else if (Designation == "#18")
			{
				nDiameter = 2.257;
			}
			return nDiameter / nDistConv;
		}

		/// <summary>
		/// The order is: mark the input modified (unless loading), refresh tie diameter and area
		/// from the table, then push everything through OnOK.
		/// </summary>
		public void TDesignationCmbComboBoxSelectionChanged(object sender)
		{
			if (!OnInitDialogExecuting) theApp.InputDataWasModified = true;
			OnSelchangeTieDesignation();
			OnOK();
		}

		/// <summary>
		/// Does not set InputDataWasModified itself; OnOK sets it whenever it is not loading.
		/// </summary>
		public void BarPlacementComboBoxSelectionChanged(object sender)
		{
			OnOK();
		}

		/// <summary>
		/// Index 0 ("Yes") opens the extreme bar tension field. Any other selection, including none
		/// (-1), closes it.
		/// </summary>
		public void SolveForTensionComboBoxSelectionChanged(object sender)
		{
			if (!OnInitDialogExecuting) theApp.InputDataWasModified = true;
			if (SolveForTension.IndexOf(SelectedSolveForTension) == 0)
			{ // Solve for B.T.
				IsEnabledExtremeBarTension = true;
			}
			else
			{ // Compute steel tension
				IsEnabledExtremeBarTension = false;
			}
			OnOK();
		}

		public void BDesignationComboBoxSelectionChanged(object sender)
		{
			if (!OnInitDialogExecuting) theApp.InputDataWasModified = true;
			OnSelchangeBarDesignation();
			OnOK();
		}
		/// <summary>
		/// Each lost-focus handler follows the same pattern: cast the sender to a TextBox, parse
		/// its text into the shared result field, store the value, then call OnOK. Text that does
		/// not parse is stored as 0.
		/// </summary>
		public void ExtremeBarTensionLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			ExtremeBarTension = result;
			OnOK();
		}

		public void BarsAlongYLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			BarsAlongY = result;
			OnOK();
		}
		public void BarsAlongXLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			BarsAlongX = result;
			OnOK();
		}
		public void NumBarsLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			NumBars = result;
			OnOK();
		}
		public void TieDiameterLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			TieDiameter = result;
			OnOK();

		}
		public void TieAreaLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			TieArea = result;
			OnOK();

		}
		public void BarDiameterLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			BarDiameter = result;
			OnOK();

		}
		public void BarAreaLostFocus(object sender)
		{
			TextBox txt = sender as TextBox;
			double.TryParse(txt.Text, out result);
			BarArea = result;
			OnOK();

		}

		/// <summary>
		/// Selecting all text on focus means typing replaces the current value instead of appending
		/// to it.
		/// </summary>
		public void GotFocusTextbox(object sender, RoutedEventArgs e)
		{
			TextBox txt = sender as TextBox;
			txt.SelectAll();
		}


		#region Public Methods
		/// <summary>
		/// Rebuilds the whole steel record from the current properties on every edit, rather than
		/// patching one field.
		/// </summary>
		public void OnOK()
		{
			if (OnInitDialogExecuting)
			{
				return;
			}
			Struct = new SteelStruct();
			Struct.BarArea = BarArea;
			Struct.BarDesignation = SelectedBDesignation;
			Struct.BarDiameter = BarDiameter;
			Struct.BarsAlongX = BarsAlongX;
			Struct.BarsAlongY = BarsAlongY;
			Struct.BarTension = ExtremeBarTension;
			Struct.NumBars = NumBars;
			Struct.TieArea = TieArea;
			Struct.TieDesignation = SelectedTieDesignation;
			Struct.TieDiameter = TieDiameter;

			// If the selection is not in the list (index -1), no case matches and BarPlacement
			// keeps the fresh struct's default. The same holds for SolveForTension below.
			int index = BarPlacement.IndexOf(SelectedBarPlacement);
			switch (index)
			{
				case 0:
					Struct.BarPlacement = "X";
					break;
				case 1:
					Struct.BarPlacement = "Y";
					break;
				case 2:
					Struct.BarPlacement = "A";
					break;
			}
			index = SolveForTension.IndexOf(SelectedSolveForTension);
			switch (index)
			{
				case 0:
					Struct.SolveForTension = "Y";
					break;
				case 1:
					Struct.SolveForTension = "N";
					break;
			}
			// After pushing the data, any existing solution is marked out of date. Modified is
			// notified only when a solution was actually cleared.
			theApp.SetSteelStruct(Struct);
			theApp.InputDataWasModified = true;
			if (theApp.SolutionAchieved)
			{
				theApp.SolutionAchieved = false;
				NotifyOfPropertyChange(() => Modified);
			}
		}

		/// <summary>
		/// Clears SolutionAchieved and raises SolveCheck's notification. SolveCheck itself always
		/// reads true.
		/// </summary>
		public void Solve()
		{
			theApp.SolutionAchieved = false;
			NotifyOfPropertyChange(() => SolveCheck);
		}
		#endregion

	}
}
