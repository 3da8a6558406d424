/*
 * Backs a window that plots an interaction diagram, sets up printing and exports the plot to a DXF
 * file. A successful plot sets the shared GlobalVariables.OnClickDiagram flag and enables DXF
 * export. On load the flag restores that state, and clearing IsEnableView resets it. Print and
 * PrintPreview set GlobalVariables.IsPrintClick and then raise a notification for IsPrint, whose
 * value is constant, so only the notification carries the signal. theApp is not set by the
 * constructor and must be assigned before plotting or saving.
 */
using Caliburn.Micro;
using CysaRio.ColumnDesign.Source;
using Microsoft.Win32;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    /// <summary>
    /// Exported through MEF so that the window manager is injected through the importing
    /// constructor.
    /// </summary>
    [Export(typeof(ViewViewModel))]
    public class ViewViewModel : Caliburn.Micro.Screen
    {
        readonly IWindowManager _windowManager;
        public ConcreteColumnApp theApp { get; set; }
        [ImportingConstructor]
        public ViewViewModel(IWindowManager windowManager)
        {
            _windowManager = windowManager;
            IsEnableDXF = false;
        }

        public void ViewViewLoaded()
        {
            // Keeps export enabled when the window is reopened after a plot, since the flag
            // outlives this instance.
            if (GlobalVariables.OnClickDiagram == true)
            {
                IsEnableDXF = true;
            }
            else
            {
                IsEnableDXF = false;
            }
        }
        #region Plotting
        private bool _isEnableView;
        public bool IsEnableView
        {
            get
            {
                return _isEnableView;
            }
            set
            {
                _isEnableView = value;
                // Turning the view off clears the shared flag, so the next load starts with DXF
                // export disabled.
                if (value == false)
                {
                    GlobalVariables.OnClickDiagram = false;
                }
                NotifyOfPropertyChange(() => IsEnableView);
            }
        }
        private bool _isEnableDXF;
        public bool IsEnableDXF
        {
            get
            {
                return _isEnableDXF;
            }
            set
            {
                _isEnableDXF = value;
                NotifyOfPropertyChange(() => IsEnableDXF);
            }
        }
        /// <summary>
        /// Always true; like IsPrint, only its change notification carries information.
        /// </summary>
        public bool Result { get { return true; } }
        /// <summary>
        /// The function displays a interaction diagram 
        /// </summary>
        public void PlotDiagram()
        {
            // Export is enabled only when the app reports a proper solve; when it does not, all
            // flags stay unchanged.
            var isSolvedProperly = theApp.OnSolvePlotDiagram();
            if (isSolvedProperly == true)
            {
                NotifyOfPropertyChange(() => Result);
                GlobalVariables.OnClickDiagram = true;
                IsEnableDXF = true;
            }
        }
        #endregion
        #region Printing

        /// <summary>
        /// Lets the user pick a printer and makes it the default printer
        /// </summary>
        public void PrintSetup()
        {
            DialogResult result; //Standart windows dialog result

            PrintDialog pd = new PrintDialog();
            result = pd.ShowDialog();   //Show print dialog box

            if (result != DialogResult.OK) { return; }

            //Tasking printer name from printer dialog box; that is from System
            ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_Printer");
            ManagementObjectCollection coll = query.Get();
            // Names are compared exactly, and the matching WMI printer is made the system default.
            foreach (ManagementObject printer in coll)
            {
                if (printer["name"].ToString() == pd.PrinterSettings.PrinterName)
                {
                    printer.InvokeMethod("SetDefaultPrinter", new object[] { pd.PrinterSettings.PrinterName });
                }
            }
        }
        public void Print()
        {
            GlobalVariables.IsPrintClick = true;
            NotifyOfPropertyChange(() => IsPrint);
        }
        public void PrintPreview()
        {
            GlobalVariables.IsPrintClick = false;
            NotifyOfPropertyChange(() => IsPrint);
        }
        public bool IsPrint { get { return true; } }
        /// <summary>
        /// The function writes the plot into a DXF file
        /// </summary>
        public void SaveDXF()
        {
            WriteDXF dxf = new WriteDXF(theApp);
            //File seeing and creating
            Microsoft.Win32.SaveFileDialog DxfFile = new Microsoft.Win32.SaveFileDialog();
            DxfFile.Title = "Select DXF File";
            DxfFile.Filter = "AutoCad Drawing Files (*.dxf)|*.dxf||";	//Filter *.dxf, getting the file from disk
            var result = DxfFile.ShowDialog();
            if (result == true)
            {
                //STEP 1: Creating a StreamWriter variable to write string values to the file
                WriteDXF.DXFFile = new System.IO.StreamWriter(System.IO.File.Create(DxfFile.FileName));
                //STEP 2: Writing the plot
                dxf.DrawPlot();
            }
        }
        #endregion
    }

}
