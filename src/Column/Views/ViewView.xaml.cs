/*
 * Code-behind for a WPF user control; its constructor only loads the visual tree declared in
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CysaRio.ColumnDesign.Column.Views
{
    /// <summary>
    /// ViewView.xaml 的互動邏輯
    /// </summary>
    public partial class ViewView : UserControl
    {
        public ViewView()
        {
            InitializeComponent();
        }
    }
}
