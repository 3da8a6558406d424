using System.Windows;
using System.Windows.Controls;

namespace CysaRio.ColumnDesign.Column.Views
{
	/// <summary>
	/// Interaction logic for NewEditLoadsView.xaml
	/// </summary>
	public partial class NewEditLoadsView : UserControl
	{
		/// <summary>
		/// Dialog for a new or edited load combination; the fields bind by x:Name and IDOK saves them.
		/// </summary>
		public NewEditLoadsView()
		{
			InitializeComponent();
		}
	}
}
