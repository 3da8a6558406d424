using System.Windows;
using System.Windows.Controls;

namespace CysaRio.ColumnDesign.Column.Views
{
	/// <summary>
	/// Interaction logic for JobInfoView.xaml
	/// </summary>
	public partial class JobInfoView : UserControl
	{
		/// <summary>
		/// Dialog for the job details; the text boxes bind by x:Name and OK saves them.
		/// </summary>
		public JobInfoView()
		{
			InitializeComponent();
		}
	}
}
