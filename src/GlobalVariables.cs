/*
 * Holds static settings that are read and written across the program: captions, the print file
 * name, the drawing pen width, the print-or-preview choice, two fill colours, Greek symbol strings
 * and the graphics folder path.
 */
using System.Windows.Forms;

namespace CysaRio.ColumnDesign
{
    public class GlobalVariables
    {
        #region Fields
        public static bool IsFileModified = false;
        public static bool IsLeft = false;
        public static bool IsLeftBottom = false;

        public static string MsgCaption = "Concrete Column";
        public static string PrintVersion = "Concrete Column Design 4.1";

        public GlobalVariables() { }

        public static bool OnClickDiagram = false;     

        public static string PrintFileName = "PrintResult.png";

        public static int LinePenSize = 1;

        public static bool IsPrintClick = false;

        public static System.Drawing.Color COLORGRAY = System.Drawing.Color.FromArgb(236, 236, 236);
        public static System.Drawing.Color COLORWHITE = System.Drawing.Color.White;

		public static string BetaSymbol = "β";
		public static string DeltaSymbol = "δ";
		public static string PhiSymbol = "φ";
		public static string SigmaSymbol = "∑";
        #endregion Fields

        #region FilePath
        /// <summary>
        /// Built once from the startup directory and ending in a backslash, so callers append bare
        /// file names such as rectangular.bmp.
        /// </summary>
        public static string GraphicsFilePath = Application.StartupPath.ToString() + "\\Graphics\\";
        #endregion FilePath
    }
}
