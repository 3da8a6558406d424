/*
 * Hosts the main window: it owns the single ConcreteColumnApp, hands it to the File, Geometry,
 * Loads, Design and View view models, and routes all their PropertyChanged events into one
 * handler. That handler turns notifications into actions: it retitles the window on file changes,
 * picks the column sketch, runs the design on SolveCheck, and records Result or print requests. It
 * then invalidates the static WinForms panel. The panel's Paint handler draws the sketch bitmap,
 * or, once a solution exists, a freshly rendered plot, scaled to fit. Printing goes through a PNG
 * saved in the startup directory and read back for each page.
 */
using System;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using CysaRio.ColumnDesign.Helper;
using CysaRio.ColumnDesign.Source;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
    [Export(typeof(MainViewModel))]
    public class MainViewModel : Caliburn.Micro.Screen
    {
        #region Constructor

        /// <summary>
        /// Stays null here; nothing in this class assigns it.
        /// </summary>
        public static MainViewModel MainViewModelObj = null;

        /// <summary>
        /// Set by a Result notification and cleared by any notification while no solution exists;
        /// while it is set, each paint renders the plot again instead of the sketch.
        /// </summary>
        private bool IsResultClick;
        /// <summary>
        /// Set by an IsPrint notification and cleared by the paint that saves and prints, so one
        /// request prints once.
        /// </summary>
        private bool IsPrintClick;

        public IWindowManager _windowManager { get; set; }
        [ImportingConstructor]
        public MainViewModel(IWindowManager windowManager, FileViewModel fileViewModel, GeometryViewModel geometryViewModel, LoadsViewModel loadsViewModel, DesignViewModel designViewModel, ViewViewModel viewViewModel)
        {
            // Every child view model receives this same instance below, so they all read and write
            // one project.
            theApp = new ConcreteColumnApp(windowManager);
            _windowManager = windowManager;
            theApp.ClearDataStructures();
            theApp.ProgramDirectory = System.Windows.Forms.Application.StartupPath;

            this.FileViewModel = fileViewModel;
            this.FileViewModel.theApp = theApp;
            // All child view models report to this one handler, which tells events apart only by
            // property name.
            FileViewModel.PropertyChanged += ViewModel_PropertyChanged;

            this.GeometryViewModel = geometryViewModel;
            this.GeometryViewModel.theApp = theApp;
            GeometryViewModel.PropertyChanged += ViewModel_PropertyChanged;

            this.LoadsViewModel = loadsViewModel;
            this.LoadsViewModel.theApp = theApp;
            LoadsViewModel.PropertyChanged += ViewModel_PropertyChanged;

            this.DesignViewModel = designViewModel;
            this.DesignViewModel.theApp = theApp;
            DesignViewModel.PropertyChanged += ViewModel_PropertyChanged;

            this.ViewViewModel = viewViewModel;
            this.ViewViewModel.theApp = theApp;
            ViewViewModel.PropertyChanged += ViewModel_PropertyChanged;


            // Runs after the subscriptions so that the IsFileChanged notification it raises
            // reaches the handler and sets the first window title.
            FileViewModel.FileNewClick();
            IsSelectedIndex = 0;
            IsEnableView = false;
        }

        #endregion Constructor

        #region Events

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Notifications raised while any of these dialogs is initializing are ignored
            // entirely, including file and solve events.
            if (GeometryViewModel.OnInitDialogExecuting)
                return;
            if (DesignViewModel.OnInitDialogExecuting)
                return;
            if (LoadsViewModel.OnInitDialogExecuting)
                return;
            if (e.PropertyName == PropertyChangeHelper.GetPropertyName<FileViewModel>(x => x.IsFileChanged))
            {
                // Keeps only the text after the last backslash; with no backslash LastIndexOf
                // gives -1, so the whole string is used. For example C:\jobs\a.ccd gives the title
                // "Concrete Column Design 4.1 - a.ccd".
                var file = theApp.SelectedCCDFile.Substring(theApp.SelectedCCDFile.LastIndexOf('\\') + 1);
                DisplayName = GlobalVariables.PrintVersion + " - " + file;
                GeometryViewModel.GeometryViewLoaded();
            }
            if (!theApp.SolutionAchieved)
            {
                // Any notification that arrives before a solution clears pending Result and print
                // requests.
                IsResultClick = false;
                IsPrintClick = false;
                // Only the property name is compared, so a Modified raised by the file, loads or
                // geometry view model enters this branch and reloads the sketch.
                if (e.PropertyName == PropertyChangeHelper.GetPropertyName<GeometryViewModel>(x => x.Modified))
                {
                    // Shape and type pairs not listed here, such as a rectangular spiral column,
                    // keep the bitmap loaded before.
                    if (GeometryViewModel.SelectedColumnShape == "Circular" && GeometryViewModel.SelectedColumnType == "Spiral")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "spiral circle.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Circular" && GeometryViewModel.SelectedColumnType == "Tied")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "tied circle.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Rectangle" && GeometryViewModel.SelectedColumnType == "Tied")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "rectangular.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Square" && GeometryViewModel.SelectedColumnType == "Spiral")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "spiral square.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Square" && GeometryViewModel.SelectedColumnType == "Tied")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "tied square.bmp");
                    }
                    // The panel is static and set by MainView; if it is null, the sketch is still
                    // chosen but no repaint is requested.
                    if (refMainPanel != null)
                        refMainPanel.Invalidate();
                }
                if (e.PropertyName == PropertyChangeHelper.GetPropertyName<LoadsViewModel>(x => x.Modified))
                {
                    if (refMainPanel != null)
                        refMainPanel.Invalidate();
                }
                if (e.PropertyName == PropertyChangeHelper.GetPropertyName<FileViewModel>(x => x.IsFileChanged))
                {
                    if (refMainPanel != null)
                        refMainPanel.Invalidate();
                }

                if (e.PropertyName == PropertyChangeHelper.GetPropertyName<FileViewModel>(x => x.Modified))
                {
                    if (refMainPanel != null)
                        refMainPanel.Invalidate();
                }
            }
            else
            {
                // Once a solution exists, only Result and IsPrint notifications affect the
                // drawing; the flags they set send the Paint handler down the plot path.
                if (e.PropertyName == PropertyChangeHelper.GetPropertyName<ViewViewModel>(x => x.Result))
                {
                    
                    IsResultClick = true;
                    if (refMainPanel != null)
                        refMainPanel.Invalidate();
                }
                if (e.PropertyName == PropertyChangeHelper.GetPropertyName<ViewViewModel>(x => x.IsPrint))
                {
                    IsPrintClick = true;
                    if (refMainPanel != null)
                        refMainPanel.Invalidate();
                }
            }
            // Checked outside the solved and unsolved branches, so the design can be solved again
            // after a solution exists.
            if (e.PropertyName == PropertyChangeHelper.GetPropertyName<DesignViewModel>(x => x.SolveCheck))
            {
                theApp.OnSolvePerformDesign();

                // On an error nothing below runs, and SolutionAchieved keeps its previous value.
                if (!theApp.errorCheck)
                {
                    // Only an error-free design selects index 4 and enables the view commands;
                    // SolutionAchieved is set last, which switches later events and paints to the
                    // result path.
                    IsSelectedIndex = 4;
                    ViewViewModel.IsEnableView = true;
                    IsEnableView = true;
                    theApp.SolutionAchieved = true;
                }
            }
        }

        public void MainViewLoaded()
        {
            // Requires refMainPanel to have been set by MainView; the Paint handler is attached
            // here, and the immediate invalidate draws the first sketch.
            refMainPanel.Paint += MainViewModel_PropertyChanged;
            refMainPanel.Invalidate();
        }

        void MainViewModel_PropertyChanged(object sender, PaintEventArgs e)
        {
            // Before a solution, each paint also forces both view-enable flags off, so view
            // commands stay disabled until a design succeeds.
            if (!theApp.SolutionAchieved)
            {
                ConvertRatio(e.Graphics, bmp, refMainPanel.Width, refMainPanel.Height);
                if (IsEnableView == true)
                {
                    IsEnableView = false;
                }
                if (ViewViewModel.IsEnableView == true)
                {
                    ViewViewModel.IsEnableView = false;
                }
            }
            else
            {
                if (IsResultClick == true || IsPrintClick == true)
                {
                    // 8 by 8 inches at 200 dpi gives a 1600 by 1600 pixel off-screen plot, which
                    // ConvertRatio then scales to the panel.
                    int resolution = 200;
                    double bit_width = 8; //printer matrix width in inches
                    double bit_height = 8;
                    DrawCtrl draw = new DrawCtrl(theApp);
                    // Shared static pen width, raised from its initial value of 1 for this render.
                    GlobalVariables.LinePenSize = 2;

                    using (Bitmap image = new Bitmap((int)(bit_width * resolution), (int)(bit_height * resolution)))
                    {
                        image.SetResolution(resolution, resolution);
                        using (Graphics g = Graphics.FromImage(image))
                        {
                            g.Clear(Color.White);
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                            draw.DrawPlot(g, (int)(bit_width * resolution), (int)(bit_height * resolution));
                        }
                        ConvertRatio(e.Graphics, image, refMainPanel.Width, refMainPanel.Height);
                        if (IsPrintClick == true)
                        {
                            IsPrintClick = false;
                            // The PNG is written before printing because both print paths read
                            // this same file back on every page.
                            image.Save(System.Windows.Forms.Application.StartupPath.ToString() + "\\" + GlobalVariables.PrintFileName);
                            // The global flag chooses between sending to a printer and showing a
                            // preview.
                            if (GlobalVariables.IsPrintClick == true)
                            {
                                PrintResult();
                            }
                            else
                            {
                                PrintPreviewResult();
                            }
                        }
                    }
                }
                else
                {
                    // With a solution but no Result request, the sketch is loaded again from disk
                    // on every paint.
                    if (GeometryViewModel.SelectedColumnShape == "Circular" && GeometryViewModel.SelectedColumnType == "Spiral")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "spiral circle.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Circular" && GeometryViewModel.SelectedColumnType == "Tied")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "tied circle.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Rectangle" && GeometryViewModel.SelectedColumnType == "Tied")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "rectangular.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Square" && GeometryViewModel.SelectedColumnType == "Spiral")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "spiral square.bmp");
                    }
                    else if (GeometryViewModel.SelectedColumnShape == "Square" && GeometryViewModel.SelectedColumnType == "Tied")
                    {
                        bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "tied square.bmp");
                    }
                    ConvertRatio(e.Graphics, bmp, refMainPanel.Width, refMainPanel.Height);
                }
            }
        }

        /// <summary>
        /// Scales by the smaller of the two ratios so the image fits both dimensions without
        /// distortion, then centres it. For an 800 by 600 panel and a 1600 by 1600 plot the ratios
        /// are 0.5 and 0.375, so it draws 600 by 600 at left 100, top 0.
        /// </summary>
        private void ConvertRatio(Graphics DC, Bitmap image, int maximumWidth, int maximumHeight)
        {
            int newWidth = maximumWidth, newHeight = maximumHeight, left = 0, top = 0;

            double widthRatio = (double)maximumWidth / image.Width;
            double heightRatio = (double)maximumHeight / image.Height;
            var ratio = (widthRatio < heightRatio) ? widthRatio : heightRatio;
            newHeight = (int)(image.Height * ratio);
            newWidth = (int)(image.Width * ratio);
            left = (int)((maximumWidth - (image.Width * ratio)) / 2);
            top = (int)((maximumHeight - (image.Height * ratio)) / 2);
            DC.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            DC.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            DC.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            DC.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            DC.DrawImage(image, left, top, newWidth, newHeight);
        }

        void PrintResult()
        {
            PrintDialog pd = new PrintDialog();
            System.Drawing.Printing.PrintDocument pr = new System.Drawing.Printing.PrintDocument();
            pd.Document = pr;
            // The page handler loads the saved PNG and draws it at offset 50, 100 in page units;
            // it never sets HasMorePages, so the output is one page.
            pr.PrintPage += (sender, e) =>
            {
                using (var image = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath.ToString() + "\\" + GlobalVariables.PrintFileName))
                {
                    e.Graphics.DrawImage(image, 50, 100);
                }
            };
            // Printing happens only when the user confirms the print dialog.
            if (pd.ShowDialog() == DialogResult.OK)
            {
                pr.Print();
            }
        }

        void PrintPreviewResult()
        {
            CoolPrintPreview.CoolPrintPreviewDialog ppd = new CoolPrintPreview.CoolPrintPreviewDialog();
            System.Drawing.Printing.PrintDocument pr = new System.Drawing.Printing.PrintDocument();

            ppd.Width = 700;
            ppd.Height = 800;
            ppd.Document = pr;
            pr.PrintPage += (sender, e) =>
            {
                using (var image = new Bitmap(System.Windows.Forms.Application.StartupPath.ToString() + "\\" + GlobalVariables.PrintFileName))
                {
                    e.Graphics.DrawImage(image, 50, 100);
                }
            };
            // Shown modelessly, so this method returns while the preview stays open.
            ppd.Show();
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Loaded when the view model is constructed, so the Graphics folder and this file must
        /// exist by then.
        /// </summary>
        private Bitmap bmp = new Bitmap(GlobalVariables.GraphicsFilePath + "rectangular.bmp");

        /// <summary>
        /// Static so the view can hand its panel over in its own constructor, without a reference
        /// to the view model instance.
        /// </summary>
        public static System.Windows.Forms.Panel refMainPanel { get; set; }

        public FileViewModel FileViewModel { get; private set; }

        public GeometryViewModel GeometryViewModel { get; private set; }
        public LoadsViewModel LoadsViewModel { get; private set; }

        public DesignViewModel DesignViewModel { get; private set; }

        public ViewViewModel ViewViewModel { get; private set; }

        public ConcreteColumnApp theApp { get; set; }

        private int _isSelectedIndex = 0;

        /// <summary>
        /// Raises a change on every set, including 0 in the constructor and 4 after a successful
        /// solve.
        /// </summary>
        public int IsSelectedIndex
        {
            get
            {
                return _isSelectedIndex;
            }
            set
            {
                _isSelectedIndex = value;
                NotifyOfPropertyChange(() => IsSelectedIndex);
            }
        }
        private bool _isEnableView;
        /// <summary>
        /// Turned on only after a successful design, and turned back off by the Paint handler while
        /// no solution exists.
        /// </summary>
        public bool IsEnableView
        {
            get { return _isEnableView; }
            set
            {
                _isEnableView = value;
                NotifyOfPropertyChange(() => IsEnableView);
            }
        }
        #endregion Properties
    }
}
