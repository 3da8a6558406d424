using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CoolPrintPreview
{
    /// <summary>
    /// Print preview window. When it is shown it renders every page of Document and draws the
    /// first page scaled to fit the window.
    /// </summary>
    internal class CoolPrintPreviewDialog : Form
    {
        private const int PageMargin = 10;

        private readonly PageImageList pages = new PageImageList();

        public CoolPrintPreviewDialog()
        {
            Text = "Print Preview";
            BackColor = SystemColors.AppWorkspace;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public PrintDocument Document { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RenderPages();
        }

        /// <summary>
        /// Prints the document through a preview controller, which keeps each page as an image.
        /// </summary>
        private void RenderPages()
        {
            PrintController printController = Document.PrintController;
            PreviewPrintController previewController = new PreviewPrintController();
            Document.PrintController = previewController;
            Document.Print();
            Document.PrintController = printController;

            foreach (PreviewPageInfo page in previewController.GetPreviewPageInfo())
                pages.Add(page.Image);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The page keeps its own proportions.
            Image image = pages[0];
            int slotWidth = ClientSize.Width - 2 * PageMargin;
            int slotHeight = ClientSize.Height - 2 * PageMargin;
            double scale = Math.Min((double)slotWidth / image.Width, (double)slotHeight / image.Height);
            int width = (int)(image.Width * scale);
            int height = (int)(image.Height * scale);
            Rectangle bounds = new Rectangle(PageMargin + (slotWidth - width) / 2, PageMargin + (slotHeight - height) / 2, width, height);
            e.Graphics.FillRectangle(Brushes.White, bounds);
            e.Graphics.DrawImage(image, bounds);
            e.Graphics.DrawRectangle(Pens.Black, bounds);
        }
    }
}
