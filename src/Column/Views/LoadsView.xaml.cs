using System.Windows;
using System.Windows.Controls;

namespace CysaRio.ColumnDesign.Column.Views
{
	/// <summary>
	/// Interaction logic for LoadsView.xaml
	/// </summary>
	public partial class LoadsView : UserControl
	{
		/// <summary>
		/// Caliburn.Micro binds the load buttons by x:Name and the data fields by name; the LostFocus handlers check each entry.
		/// </summary>
		public LoadsView()
		{
			InitializeComponent();
		}
	}
}
