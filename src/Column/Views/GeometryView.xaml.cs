using System.Windows;
using System.Windows.Controls;

namespace CysaRio.ColumnDesign.Column.Views
{
	/// <summary>
	/// Interaction logic for GeometryView.xaml
	/// </summary>
	public partial class GeometryView : UserControl
	{
		/// <summary>
		/// The layout is empty; this constructor only loads the XAML.
		/// </summary>
		public GeometryView()
		{
			InitializeComponent();
		}
	}
}
