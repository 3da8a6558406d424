using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CoolPrintPreview
{
    /// <summary>
    /// Zoom Mode.
    /// </summary>
    enum ZoomMode
    {
        /// <summary>
        /// Actual Size.
        /// </summary>
        ActualSize,
        /// <summary>
        /// Full Page.
        /// </summary>
        FullPage,
        /// <summary>
        /// Page Width.
        /// </summary>
        PageWidth,
        /// <summary>
        /// Two Pages.
        /// </summary>
        TwoPages,
        /// <summary>
        /// Custom.
        /// </summary>
        Custom
    }
}
