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
		/// The combo boxes and text boxes bind by x:Name; their handlers are attached in the XAML.
		/// </summary>
		public GeometryView()
		{
			InitializeComponent();
		}
	}
}
