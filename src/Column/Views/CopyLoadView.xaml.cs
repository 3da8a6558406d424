using System.Windows;
using System.Windows.Controls;

namespace CysaRio.ColumnDesign.Column.Views
{
	/// <summary>
	/// Interaction logic for CopyLoadView.xaml
	/// </summary>
	public partial class CopyLoadView : UserControl
	{
		/// <summary>
		/// By Caliburn.Micro convention, x:Name values such as OnOk link to view-model members.
		/// </summary>
		public CopyLoadView()
		{
			InitializeComponent();
		}
	}
}
