using System.Windows;
using System.Windows.Controls;

namespace CysaRio.ColumnDesign.Column.Views
{
	/// <summary>
	/// Interaction logic for PlotOptionsView.xaml
	/// </summary>
	public partial class PlotOptionsView : UserControl
	{
		/// <summary>
		/// Dialog for the interaction diagram's moment components and number of points.
		/// </summary>
		public PlotOptionsView()
		{
			InitializeComponent();
		}
	}
}
