using System.Windows;
using System.Windows.Controls;
using CysaRio.ColumnDesign.Column.ViewModels;

namespace CysaRio.ColumnDesign.Column.Views
{
	/// <summary>
	/// Interaction logic for DesignView.xaml
	/// </summary>
	public partial class DesignView : UserControl
	{
		/// <summary>
		/// By Caliburn.Micro convention, the Solve button name links to a view-model action.
		/// </summary>
		public DesignView()
		{
			InitializeComponent();
		}
	}
}
