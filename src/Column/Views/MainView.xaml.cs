/*
 * Code-behind for the main view: after loading the XAML it looks up the element named
 * Graphicspanel and publishes it through the static MainViewModel.refMainPanel, or null if that
 * element is not a WinForms Panel.
 */
using System.Windows;
using System.Windows.Controls;
using CysaRio.ColumnDesign.Column.ViewModels;

namespace CysaRio.ColumnDesign.Column.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        #region Constructors
        public MainView()
        {
            InitializeComponent();

            MainViewModel.refMainPanel = FindName("Graphicspanel") as System.Windows.Forms.Panel;
        }

        #endregion Constructors
    }
}
