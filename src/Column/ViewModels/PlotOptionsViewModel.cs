/*
 * Edits plot options in a Caliburn.Micro dialog. The constructor copies Mx, My and NumPoints from
 * the app's PlotOptionsStruct into bindable properties. OK checks them and writes them back
 * through SetPlotOptionsStruct, then closes with a true result. Cancel closes with false and
 * leaves the app unchanged.
 */
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;
using System.Windows;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    public class PlotOptionsViewModel : Screen
    {
        #region Private Fields
        private ConcreteColumnApp theApp;
        /// <summary>
        /// Holds what GetPlotOptionsStruct leaves in it and is the object OK writes back to the
        /// app.
        /// </summary>
        PlotOptionsStruct Struct = new PlotOptionsStruct();

        private double _my;
        private double _mx;
        private int _numPoints;
        #endregion

        #region Constructor And Methods
        public PlotOptionsViewModel(ConcreteColumnApp theApp)
        {
            this.theApp = theApp;
            My = 0;
            Mx = 0;
            NumPoints = 0;

            theApp.GetPlotOptionsStruct(ref Struct);

            Mx = Struct.Mx;
            My = Struct.My;
            NumPoints = Struct.NumPoints;
        }

        public void OK()
        {
            // At least one moment component must be nonzero; Mx=0 with My=0 is rejected, while
            // Mx=0 with My=5 passes.
            if (Mx == 0 && My == 0)
            {
                System.Windows.MessageBox.Show("Mx Component and My Component Can't Be Both Zeros", "Warning",
                      MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Accepts 10 through ColumnDefines.MAXPTS inclusive; on any failed check the dialog
            // stays open and nothing is saved.
            if (NumPoints < 10 || NumPoints > ColumnDefines.MAXPTS)
            {
                System.Windows.MessageBox.Show("Enter Values Between 10 and 100", "Warning",
                       MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (Struct != null)
            {
                Struct.Mx = Mx;
                Struct.My = My;
                Struct.NumPoints = NumPoints;
                if (theApp != null)
                {
                    theApp.SetPlotOptionsStruct(Struct);
                }
            }

            TryCloseAsync(true);
        }


        public void Cancel()
        {
            TryCloseAsync(false);
        }
        #endregion

        public double My
        {
            get { return _my; }
            // Raising the change notification lets the bound view show the values the constructor
            // loads.
            set { _my = value; NotifyOfPropertyChange(() => My); }
        }
        public double Mx
        {
            get { return _mx; }
            set { _mx = value; NotifyOfPropertyChange(() => Mx); }
        }

        public int NumPoints
        {
            get { return _numPoints; }
            set { _numPoints = value; NotifyOfPropertyChange(() => NumPoints); }
        }

    }
}
