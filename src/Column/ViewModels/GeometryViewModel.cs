/*
 * Edits a column's control settings (shape, tie type, load source, output and solution option) and
 * its slenderness data through combo boxes and text boxes, reading from and writing back to the
 * shared ConcreteColumnApp. GeometryViewLoaded must run after theApp is set. It pulls the
 * slenderness and control structs, maps each stored one-letter code to a list item, and raises
 * OnInitDialogExecuting so the change handlers ignore the selections it makes. After that, the
 * combo handlers write every selection back through OnOkControlData, while the text-box and
 * braced-combo handlers validate through SlendernessOk, which saves the slenderness struct. Both
 * save paths mark the input modified and clear SolutionAchieved.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
	/// <summary>
	/// View model for the geometry and slenderness screen. Each combo list's order is the index
	/// contract for GeometryViewLoaded and OnOkControlData, so reordering or inserting items
	/// changes which one-letter code is stored.
	/// </summary>
	[Export(typeof(GeometryViewModel))]
	public class GeometryViewModel : Screen
	{
		/// <summary>
		/// True only while GeometryViewLoaded copies stored data into the properties. Every
		/// selection-changed and LostFocus handler returns at once while it is set, so loading
		/// neither counts as an edit nor triggers validation or a save.
		/// </summary>
		public bool OnInitDialogExecuting = false;

		private IObservableCollection<string> _solutionOptions;

		public IObservableCollection<string> SolutionOptions
		{
			get { return _solutionOptions;}
			set
			{
				_solutionOptions = value;
				NotifyOfPropertyChange(() => SolutionOptions);
			}
		}
		/// <summary>
		/// Unlike SolutionOptions and ColumnShape, this setter and the ColumnType and Output
		/// setters raise no change notification, so a bound view picks up the list only if it is
		/// assigned before binding, as the constructor does.
		/// </summary>
		private IObservableCollection<string> _loadsFromAnalysis;

		public IObservableCollection<string> LoadsFromAnalysis
		{
			get { return _loadsFromAnalysis; }
			set { _loadsFromAnalysis = value; }
		}

		private IObservableCollection<string> _columnType;

		public IObservableCollection<string> ColumnType
		{
			get { return _columnType; }
			set { _columnType = value; }
		}

		private IObservableCollection<string> _output;

		public IObservableCollection<string> Output
		{
			get { return _output; }
			set { _output = value; }
		}

		private IObservableCollection<string> _columnShape;
		public IObservableCollection<string> ColumnShape
		{
			get { return _columnShape; }
			set
			{
				_columnShape = value;
				NotifyOfPropertyChange(() => ColumnShape);
			}
		}

		private string _selectedSolutionOptions;

		public string SelectedSolutionOptions
		{
			get { return _selectedSolutionOptions; }
			set
			{
				_selectedSolutionOptions = value;
				NotifyOfPropertyChange(() => SelectedSolutionOptions);
			}
		}

		private string _selectedLoadsFromAnalysis;

		public string SelectedLoadsFromAnalysis
		{
			get { return _selectedLoadsFromAnalysis; }
			set
			{
				_selectedLoadsFromAnalysis = value;
				NotifyOfPropertyChange(() => SelectedLoadsFromAnalysis);
			}
		}

		private string _selectedColumnType;

		public string SelectedColumnType
		{
			get { return _selectedColumnType; }
			set
			{
				_selectedColumnType = value;
				NotifyOfPropertyChange(() => SelectedColumnType);
			}
		}

		private string _selectedOutput;

		public string SelectedOutput
		{
			get { return _selectedOutput; }
			set
			{
				_selectedOutput = value;
				NotifyOfPropertyChange(() => SelectedOutput);
			}
		}

		private string _selectedColumnShape;

		public string SelectedColumnShape
		{
			get { return _selectedColumnShape; }
			set
			{
				_selectedColumnShape = value;
				NotifyOfPropertyChange(() => SelectedColumnShape);
			}
		}

		/// <summary>
		/// Must be assigned before GeometryViewLoaded or any handler runs, because every load and
		/// save goes through it and no method checks it for null.
		/// </summary>
		public ConcreteColumnApp theApp { get; set; }

		/// <summary>
		/// SStruct and Struct are filled by reference from theApp and sent back whole on each save.
		/// Any field this view does not set therefore keeps the value that was read.
		/// </summary>
		private SlendernessStruct SStruct = new SlendernessStruct();
		private ControlStruct Struct = new ControlStruct();
		private MaterialStruct MStruct = new MaterialStruct();
		private UnitsStruct UStruct = new UnitsStruct();

		[ImportingConstructor]
		public GeometryViewModel()
		{
			// The length factors start at 0, which is outside the ranges SlendernessOk accepts,
			// until InitSlenderness replaces them with the stored values.
			ColumnShape =  new BindableCollection<string>();
			ColumnShape.Add("Circular");
			ColumnShape.Add("Rectangle");
			ColumnShape.Add("Square");

			ColumnType = new BindableCollection<string>();
			ColumnType.Add("Spiral");
			ColumnType.Add("Tied");

			Output = new BindableCollection<string>();
			Output.Add("Detailed");
			Output.Add("Summary");

			SolutionOptions = new BindableCollection<string>();
			SolutionOptions.Add("Check");
			SolutionOptions.Add("Design");

			LoadsFromAnalysis = new BindableCollection<string>();
			LoadsFromAnalysis.Add("Refined");
			LoadsFromAnalysis.Add("P-Delta");
			LoadsFromAnalysis.Add("Linear");

			// Index 0 is "No" because SlendernessOk stores index 0 as "N" and any other index as
			// "Y".
			BracedAgainstX = new BindableCollection<string> {"No", "Yes"};
			BracedAgainstY = new BindableCollection<string> {"No", "Yes"};

			BracedLengthFactorX = 0;
			BracedLengthFactorY = 0;
			LuX = 0;
			LuY = 0;
			UnbracedLengthFactorX = 0;
			UnbracedLengthFactorY = 0;
			LuXUnits = "";
			LuYUnits = "";
		}
		
		public void GeometryViewLoaded()
		{
			// The flag is raised before any Selected property is assigned and lowered after the
			// last one, so selection events fired by these assignments are ignored by the
			// handlers.
			OnInitDialogExecuting = true;
			InitSlenderness();
			// Struct is overwritten by reference with the app's current control data before the
			// codes are read.
			theApp.GetControlStruct(ref Struct);
			
			// Only the first character of each stored code is read, so "R" and any longer code
			// starting with 'R' both select Rectangle. An empty code throws on [0], and a letter
			// with no case leaves the previous selection in place.
			char columnShape = Struct.ColumnShape[0];
			switch (columnShape)
			{
				case 'C':
					SelectedColumnShape = ColumnShape[0];
					break;
				case 'R':
					SelectedColumnShape = ColumnShape[1];
					break;
				case 'S':
					SelectedColumnShape = ColumnShape[2];
					break;
			}
		
			char columnType = Struct.ColumnType[0];
			switch (columnType)
			{
				case 'S':
					SelectedColumnType = ColumnType[0];
					break;
				case 'T':
					SelectedColumnType = ColumnType[1];
					break;
			}
			
			char loadsFromAnalysis = Struct.LoadsFromAnalysis[0];
			switch (loadsFromAnalysis)
			{
				case 'R':
					SelectedLoadsFromAnalysis = LoadsFromAnalysis[0];
					break;
				case 'P':
					SelectedLoadsFromAnalysis = LoadsFromAnalysis[1];
					break;
				case 'L':
					SelectedLoadsFromAnalysis = LoadsFromAnalysis[2];
					break;
				// 'Q' is matched but selects nothing, leaving SelectedLoadsFromAnalysis as it was.
				case 'Q':
					break;
			}

			char totalOutput = Struct.Output[0];
			switch (totalOutput)
			{
				case 'D':
					SelectedOutput = Output[0];
					break;
				case 'S':
					SelectedOutput = Output[1];
					break;
			}
			// For example, a stored SolOption of "D" selects SolutionOptions[1], "Design", which
			// OnOkControlData maps back to "D".
			char solutionOption = Struct.SolOption[0];
			switch (solutionOption)
			{
				case 'C':
					SelectedSolutionOptions = SolutionOptions[0];
					break;
				case 'D':
					SelectedSolutionOptions = SolutionOptions[1];
					break;
			}

			OnInitDialogExecuting = false;
		
		}

		/// <summary>
		/// Copies the stored slenderness values into the bound properties without validating them,
		/// so stored factors outside the accepted ranges are shown as they are.
		/// </summary>
		private void InitSlenderness()
		{
			// A fresh local units struct is used rather than UStruct; only its LoadsLength is
			// read, and it supplies the unit label for both unbraced lengths.
			var u = new UnitsStruct();
			theApp.GetSlendernessStruct(ref SStruct);
			theApp.GetUnitsStruct(ref u);
			// Only exactly "N" shows No; "Y", any other text or null shows Yes.
			if (SStruct.BracedX == "N")
			{
				SelectedBracedAgainstX = BracedAgainstX[0];
			}
			else
			{
				SelectedBracedAgainstX = BracedAgainstX[1];
			}

			if (SStruct.BracedY == "N")
			{
				SelectedBracedAgainstY = BracedAgainstY[0];
			}
			else
			{
				SelectedBracedAgainstY = BracedAgainstY[1];
			}

			BracedLengthFactorX = SStruct.BracedFactX;
			BracedLengthFactorY = SStruct.BracedFactY;
			LuX = SStruct.LuX;
			LuY = SStruct.LuY;
			UnbracedLengthFactorX = SStruct.UnBracedFactX;
			UnbracedLengthFactorY = SStruct.UnBracedFactY;
			// Both labels come from the same LoadsLength unit, so X and Y lengths always share one
			// abbreviation.
			LuXUnits = theApp.GetUnitAbbreviationLength(u.LoadsLength);
			LuYUnits = theApp.GetUnitAbbreviationLength(u.LoadsLength);
		}

		/// <summary>
		/// Marks the input modified, except during initialisation. A rectangle with a spiral type
		/// is rejected by reverting the shape to the text the combo box still shows.
		/// </summary>
		public void ColumnShapeComboBoxSelectionChanged(object sender)
		{
			var thisCombo = sender as ComboBox;
			if (OnInitDialogExecuting) return;
			theApp.InputDataWasModified = true;
			// Index 1 is Rectangle and index 0 is Spiral in their lists. Tied with Rectangle
			// passes, but Spiral with Rectangle is refused before anything is saved.
			if (ColumnShape.IndexOf(SelectedColumnShape) == 1 &&
				ColumnType.IndexOf(SelectedColumnType) == 0)
			{
				MessageBox.Show("Rectangular Shape Can't Use Spirals", "ERROR", MessageBoxButton.OK, MessageBoxImage.Warning);
				SelectedColumnShape = thisCombo.SelectionBoxItem.ToString();
				return;
			}
			// OnOkControlData stores the shape together with every other combo selection, not only
			// the one that changed.
			OnOkControlData();
			NotifyOfPropertyChange(() => Modified);
		}

		public void OutputComboBoxSelectionChanged(object sender)
		{
			if (OnInitDialogExecuting) return;
			theApp.InputDataWasModified = true;
			OnOkControlData();

		}

		public void ColumnTypeComboBoxSelectionChanged(object sender)
		{
			if (OnInitDialogExecuting) return;
			theApp.InputDataWasModified = true;
			// Here the type is forced to Tied rather than restored to its previous value. The
			// rejected combination is never passed to OnOkControlData.
			if (ColumnShape.IndexOf(SelectedColumnShape) == 1 &&
				ColumnType.IndexOf(SelectedColumnType) == 0)
			{
				MessageBox.Show("Rectangular Shape Can't Use Spirals", "ERROR", MessageBoxButton.OK, MessageBoxImage.Warning);
				SelectedColumnType = ColumnType[1];
				return;
			}
			OnOkControlData();
			NotifyOfPropertyChange(() => Modified);
		}

		public void LoadsFromAnalysisComboBoxSelectionChanged(object sender)
		{
			if (OnInitDialogExecuting) return;
			theApp.InputDataWasModified = true;
			OnOkControlData();
			
		}

		public void SolutionOptionsComboBoxSelectionChanged(object sender)
		{
			if (OnInitDialogExecuting) return;
			theApp.InputDataWasModified = true;
			OnOkControlData();
		}

		//Private Function Declarations
		private void OnOkControlData()
		{
			// Maps each selected item's index back to its one-letter code and stores the control
			// struct. A selection not found in its list gives index -1, matches no case, and
			// leaves the previous code in Struct.
			MaterialStruct Material;
			int typeIndex = ColumnType.IndexOf(SelectedColumnType);
			switch (typeIndex)
			{
				case 0:
					Struct.ColumnType = "S";
					break;
				case 1:
					Struct.ColumnType = "T";
					break;
			}

			int loadsIndex = LoadsFromAnalysis.IndexOf(SelectedLoadsFromAnalysis);
			switch (loadsIndex)
			{
				case 0:
					Struct.LoadsFromAnalysis = "R";
					break;
				case 1:
					Struct.LoadsFromAnalysis = "P";
					break;
				case 2:
					Struct.LoadsFromAnalysis = "L";
					break;
			}
			int outputIndex = Output.IndexOf(SelectedOutput);
			switch (outputIndex)
			{
				case 0:
					Struct.Output = "D";
					break;
				case 1:
					Struct.Output = "S";
					break;
			}
			int solutionIndex = SolutionOptions.IndexOf(SelectedSolutionOptions);
			switch (solutionIndex)
			{
				case 0:
					Struct.SolOption = "C";
					break;
				case 1:
					Struct.SolOption = "D";
					break;
			}

			//tying up to the material 
			Material = new MaterialStruct();
			theApp.GetMaterialStruct(ref Material);

			// Circular and square sections get their depth set equal to their width, so a width of
			// 400 is saved with depth 400. A rectangle keeps both values as read from the material
			// struct.
			int shapeIndex = ColumnShape.IndexOf(SelectedColumnShape);
			switch (shapeIndex)
			{
				case 0:
					Struct.ColumnShape = "C";
					Material.SectionDepth = Material.SectionWidth;
					break;
				case 1:
					Struct.ColumnShape = "R";
					break;
				case 2:
					Struct.ColumnShape = "S";
					Material.SectionDepth = Material.SectionWidth;
					break;
			}
			// The material struct is saved before the control struct, and both are written on
			// every call, even when only the output option changed.
			theApp.SetMaterialStruct(Material);
			theApp.SetControlStruct(Struct);
			theApp.InputDataWasModified = true;
			// Any saved change invalidates an earlier solution; Modified is raised here only when
			// a solution was actually cleared.
			if (theApp.SolutionAchieved)
			{
				theApp.SolutionAchieved = false;
				NotifyOfPropertyChange(() => Modified);
			}
		}

		private IObservableCollection<string> _bracedAgainstY;

		public IObservableCollection<string> BracedAgainstY
		{
			get { return _bracedAgainstY; }
			set
			{
				_bracedAgainstY = value;
				NotifyOfPropertyChange(() => BracedAgainstY);
			}
		}

		private IObservableCollection<string> _bracedAgainstX;

		public IObservableCollection<string> BracedAgainstX
		{
			get { return _bracedAgainstX; }
			set
			{
				_bracedAgainstX = value;
				NotifyOfPropertyChange(() => BracedAgainstX);
			}
		}

		private double _bracedLengthFactorX;

		public double BracedLengthFactorX
		{
			get { return _bracedLengthFactorX; }
			set
			{
				_bracedLengthFactorX = value;
				NotifyOfPropertyChange(() => BracedLengthFactorX);
			}
		}

		private double _bracedLengthFactorY;

		public double BracedLengthFactorY
		{
			get { return _bracedLengthFactorY; }
			set
			{
				_bracedLengthFactorY = value;
				NotifyOfPropertyChange(() => BracedLengthFactorY);
			}
		}

		private double _luX;

		public double LuX
		{
			get { return _luX; }
			set
			{
				_luX = value;
				NotifyOfPropertyChange(() => LuX);
			}
		}

		private double _luY;

		public double LuY
		{
			get { return _luY; }
			set
			{
				_luY = value;
				NotifyOfPropertyChange(() => LuY);
			}
		}

		private double _unbracedLengthFactorX;

		public double UnbracedLengthFactorX
		{
			get { return _unbracedLengthFactorX; }
			set
			{
				_unbracedLengthFactorX = value;
				NotifyOfPropertyChange(() => UnbracedLengthFactorX);
			}
		}

		private double _unbracedLengthFactorY;

		public double UnbracedLengthFactorY
		{
			get { return _unbracedLengthFactorY; }
			set
			{
				_unbracedLengthFactorY = value;
				NotifyOfPropertyChange(() => UnbracedLengthFactorY);
			}
		}

		private string _luXUnits;

		public string LuXUnits
		{
			get { return _luXUnits; }
			set
			{
				_luXUnits = value;
				NotifyOfPropertyChange(() => LuXUnits);
			}
		}

		private string _luYUnits;

		public string LuYUnits
		{
			get { return _luYUnits; }
			set
			{
				_luYUnits = value;
				NotifyOfPropertyChange(() => LuYUnits);
			}
		}

		private string _selectedBracedAgainstX;

		public string SelectedBracedAgainstX
		{
			get { return _selectedBracedAgainstX; }
			set
			{
				_selectedBracedAgainstX = value;
				NotifyOfPropertyChange(() => SelectedBracedAgainstX);
			}
		}

		private string _selectedBracedAgainstY;

		public string SelectedBracedAgainstY
		{
			get { return _selectedBracedAgainstY; }
			set
			{
				_selectedBracedAgainstY = value;
				NotifyOfPropertyChange(() => SelectedBracedAgainstY);
			}
		}

		/// <summary>
		/// Parses the text into BracedLengthFactorX and then validates all factors. On failure,
		/// focus returns to the box with its text selected and the event is marked handled. A
		/// failed parse shows a message and leaves the property at its previous value.
		/// </summary>
		public void BracedLengthFactorXLostFocus(object sender, RoutedEventArgs e)
		{
			if(OnInitDialogExecuting) return;
			var txt = sender as TextBox;
			double TestParse;
			// double.TryParse without a format provider uses the current culture, so whether "0,8"
			// or "0.8" parses depends on regional settings.
			if (double.TryParse(txt.Text, out TestParse))
			{
				// The property is set before validation, so a rejected value stays in the property
				// and the box, but it is not copied into SStruct.
				BracedLengthFactorX = TestParse;
				// SlendernessOk checks all four factors, so this entry can be rejected because of
				// a different field that is out of range.
				if (!SlendernessOk())
				{
				    txt.Focus();
				    txt.SelectAll();
					e.Handled = true;
					return;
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
				return;
			}
				
		}

		/// <summary>
		/// Same flow as the X braced factor, applied to the Y value.
		/// </summary>
		public void BracedLengthFactorYLostFocus(object sender, RoutedEventArgs e)
		{
			if(OnInitDialogExecuting) return;
			var txt = sender as TextBox;
			double TestParse;
			if (double.TryParse(txt.Text, out TestParse))
			{
				BracedLengthFactorY = TestParse;
				if (!SlendernessOk())
				{
				    txt.Focus();
				    txt.SelectAll();
					e.Handled = true;
					return;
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
				return;
			}

		}

		/// <summary>
		/// Same flow as the braced handlers; the accepted range for unbraced factors is 1 to 10.
		/// </summary>
		public void UnbracedLengthFactorXLostFocus(object sender, RoutedEventArgs e)
		{
			if(OnInitDialogExecuting) return;
			var txt = sender as TextBox;
			double TestParse;
			if (double.TryParse(txt.Text, out TestParse))
			{
				UnbracedLengthFactorX = TestParse;
				if (!SlendernessOk())
				{
				    txt.Focus();
				    txt.SelectAll();
					e.Handled = true;
					return;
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
				return;
			}

		}

		/// <summary>
		/// Same flow as the X unbraced factor, applied to the Y value.
		/// </summary>
		public void UnbracedLengthFactorYLostFocus(object sender, RoutedEventArgs e)
		{
			if(OnInitDialogExecuting) return;
			var txt = sender as TextBox;
			double TestParse;
			if (double.TryParse(txt.Text, out TestParse))
			{
				UnbracedLengthFactorY = TestParse;
				if (!SlendernessOk())
				{
				    txt.Focus();
				    txt.SelectAll();
					e.Handled = true;
					return;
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
				return;
			}
		}

		/// <summary>
		/// LuY has no range check of its own. The result of SlendernessOk is not used, so focus
		/// stays where the user moved it even when a factor fails, and in that case the new length
		/// is not saved.
		/// </summary>
		public void LuYLostFocus(object sender, RoutedEventArgs e)
		{
			if(OnInitDialogExecuting) return;
			var txt = sender as TextBox;
			double TestParse;
			if (double.TryParse(txt.Text, out TestParse))
			{
				LuY = TestParse;
				SlendernessOk();
			}
			else
			{
				MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				e.Handled = true;
				return;
			}

		}

		/// <summary>
		/// Same as LuYLostFocus, applied to the X length.
		/// </summary>
		public void LuXLostFocus(object sender, RoutedEventArgs e)
		{
			if(OnInitDialogExecuting) return;
			var txt = sender as TextBox;
			double TestParse;
			if (double.TryParse(txt.Text, out TestParse))
			{
				LuX = TestParse;
				SlendernessOk();
			}
			else
			{
				MessageBox.Show("Please Enter Correct Input", "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				e.Handled = true;
				return;
			}

		}

		/// <summary>
		/// Selects the whole text on focus so that typing replaces the current value.
		/// </summary>
		public void GotFocusTextbox(object sender, RoutedEventArgs e)
		{
			var txt = sender as TextBox;
			txt.SelectAll();
		}

		/// <summary>
		/// The braced-against combos are saved only through SlendernessOk. If a factor is out of
		/// range, changing one of them shows that factor's message and the braced choice is not
		/// stored.
		/// </summary>
		public void ComboSelectionChanged(object sender)
		{
			if(OnInitDialogExecuting) return;
			SlendernessOk();
		}

		/// <summary>
		/// Checks the four factors in order and stops at the first failure with a single message.
		/// For example, BracedLengthFactorX = 0.4 reports the 0.5 to 1 range and nothing is saved.
		/// The bounds are inclusive, so 0.5, 1.0 and 10.0 all pass, and LuX and LuY are not
		/// range-checked. Only when every check passes are the flags, factors and lengths copied
		/// into SStruct and sent to theApp.
		/// </summary>
		public bool SlendernessOk()
		{
			if (BracedLengthFactorX < 0.5 || BracedLengthFactorX > 1.0)
			{
				MessageBox.Show("Enter Number Between 0.5 and 1");
				return false;
			}
			if (BracedLengthFactorY < 0.5 || BracedLengthFactorY > 1.0)
			{
				MessageBox.Show("Enter Number Between 0.5 and 1");
				return false;
			}
			if (UnbracedLengthFactorX < 1.0 || UnbracedLengthFactorX > 10.0)
			{
				MessageBox.Show("Enter Number Between 1 and 10");
				return false;
			}
			if (UnbracedLengthFactorY < 1.0 || UnbracedLengthFactorY > 10.0)
			{
				MessageBox.Show("Enter Number Between 1 and 10");
				return false;
			}
			// A selection not in the list gives index -1 and is stored as "Y".
			if (BracedAgainstX.IndexOf(SelectedBracedAgainstX) == 0)
			{
				SStruct.BracedX = "N";
			}
			else
			{
				SStruct.BracedX = "Y";
			}
			if (BracedAgainstY.IndexOf(SelectedBracedAgainstY) == 0)
			{
				SStruct.BracedY = "N";
			}
			else
			{
				SStruct.BracedY = "Y";
			}

			SStruct.BracedFactX = BracedLengthFactorX;
			SStruct.BracedFactY = BracedLengthFactorY;
			SStruct.LuX = LuX;
			SStruct.LuY = LuY;
			SStruct.UnBracedFactX = UnbracedLengthFactorX;
			SStruct.UnBracedFactY = UnbracedLengthFactorY;

			// SStruct keeps the fields read in InitSlenderness that are not assigned above, and
			// the whole struct is sent.
			theApp.SetSlendernessStruct(SStruct);
			theApp.InputDataWasModified = true;
			if (theApp.SolutionAchieved)
			{
				theApp.SolutionAchieved = false;
				NotifyOfPropertyChange(() => Modified);
			}

			return true;
		}

		/// <summary>
		/// Has no backing state and returns true whatever the input. NotifyOfPropertyChange for it
		/// is raised after combo edits and whenever a solution is cleared.
		/// </summary>
		public bool Modified
		{
			get
			{
				return true;
			}
		}

	}
}
