/*
 * Code-behind for the File view: the constructor only loads the XAML through InitializeComponent,
 * and the commands live in FileViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;
using System.ComponentModel.Composition;
using CysaRio.ColumnDesign.Column.ViewModels;


namespace CysaRio.ColumnDesign.Column.Views
{
    /// <summary>
    /// Interaction logic for FileView.xaml
    /// </summary>
    public partial class FileView : UserControl
    {
        #region Constructors

        public FileView()
        {
            InitializeComponent();
        }
        #endregion Constructors
    }
}
