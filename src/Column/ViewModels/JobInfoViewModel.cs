/*
 * Edits a column's job details (column id, designer, job and description) as a dialog. The
 * constructor copies them from the ConcreteColumnApp job struct. OK writes them back, marks the
 * input modified and closes with true, while Cancel closes with false and saves nothing.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
	public class JobInfoViewModel : Screen
	{
		/// <summary>
		/// Filled by reference in the constructor. OK overwrites only the four edited fields, so
		/// every other field keeps the value that was read.
		/// </summary>
		private JobStruct Struct = new JobStruct();
		private ConcreteColumnApp theApp;

		public JobInfoViewModel(ConcreteColumnApp theApp)
		{
			this.theApp = theApp;
			// These empty defaults are overwritten right after by the struct values.
			ColumnId = "";
			DesignedBy = "";
			Job = "";
			ColumnDescription = "";

			theApp.GetJobStruct(ref Struct);
			ColumnId = Struct.ColumnID;
			DesignedBy = Struct.DesignedBy;
			ColumnDescription = Struct.Description;
			Job = Struct.Job;
		}

		private string _columnId;

		private string _designedBy;

		private string _job;

		private string _columnDescription;

		public void GotFocusTextbox(object sender, RoutedEventArgs e)
		{
			var txt = sender as TextBox;
			txt.SelectAll();
		}

		public void OK()
		{
			Struct.ColumnID = ColumnId;
			Struct.Description = ColumnDescription;
			Struct.DesignedBy = DesignedBy;
			Struct.Job = Job;
			theApp.SetJobStruct(Struct);
			theApp.InputDataWasModified = true;
			// TryCloseAsync is not awaited; passing true reports the dialog as accepted, after the
			// struct has already been saved.
			TryCloseAsync(true);
		}

		public void Cancel()
		{
			// Closing with false discards the edited properties, because only OK copies them into
			// the struct.
			TryCloseAsync(false);
		}

		public string ColumnId
		{
			get { return _columnId; }
			set { _columnId = value; NotifyOfPropertyChange(() => ColumnId); }
		}

		public string DesignedBy
		{
			get { return _designedBy; }
			set { _designedBy = value; NotifyOfPropertyChange(() => DesignedBy); }
		}

		public string Job
		{
			get { return _job; }
			set { _job = value; NotifyOfPropertyChange(() => Job); }
		}

		public string ColumnDescription
		{
			get { return _columnDescription; }
			set { _columnDescription = value; NotifyOfPropertyChange(() => ColumnDescription); }
		}

	}


}
