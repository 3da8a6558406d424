using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CoolPrintPreview
{
    /// <summary>
    /// Print preview window. When it is shown it renders every page of Document and draws the
    /// first page, or the first two side by side, scaled to fit the window.
    /// </summary>
    internal class CoolPrintPreviewDialog : Form
    {
        private const int PageMargin = 10;

        private readonly PageImageList pages = new PageImageList();
        private ZoomMode zoomMode = ZoomMode.FullPage;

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
            pages.Clear();
            if (Document == null)
                return;

            PrintController printController = Document.PrintController;
            PreviewPrintController previewController = new PreviewPrintController();
            Document.PrintController = previewController;
            Document.Print();
            Document.PrintController = printController;

            foreach (PreviewPageInfo page in previewController.GetPreviewPageInfo())
                pages.Add(page.Image);
            zoomMode = pages.Count > 1 ? ZoomMode.TwoPages : ZoomMode.FullPage;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int count = Math.Min(pages.Count, zoomMode == ZoomMode.TwoPages ? 2 : 1);
            if (count == 0)
                return;

            // Each page gets an equal share of the width and keeps its own proportions.
            int slotWidth = (ClientSize.Width - PageMargin * (count + 1)) / count;
            int slotHeight = ClientSize.Height - 2 * PageMargin;
            for (int i = 0; i < count; i++)
            {
                Image image = pages[i];
                double scale = Math.Min((double)slotWidth / image.Width, (double)slotHeight / image.Height);
                int width = (int)(image.Width * scale);
                int height = (int)(image.Height * scale);
                Rectangle bounds = new Rectangle(PageMargin + i * (slotWidth + PageMargin) + (slotWidth - width) / 2, PageMargin + (slotHeight - height) / 2, width, height);
                e.Graphics.FillRectangle(Brushes.White, bounds);
                e.Graphics.DrawImage(image, bounds);
                e.Graphics.DrawRectangle(Pens.Black, bounds);
            }
        }
    }
}
