using System.Drawing;
using System.Drawing.Printing;
using CoolPrintPreview;
using Xunit;

namespace ColumnDesign.Tests
{
    public class PrintPreviewTests
    {
        [Fact]
        public void PreviewRendersAndShowsBothPages()
        {
            var document = new PrintDocument();
            int printed = 0;
            document.PrintPage += (s, e) =>
            {
                e.Graphics.FillRectangle(Brushes.Black, e.MarginBounds);
                e.HasMorePages = ++printed < 2;
            };

            using (var preview = new CoolPrintPreviewDialog())
            {
                preview.Width = 700;
                preview.Height = 800;
                preview.Document = document;
                preview.Show();
                var shot = new Bitmap(preview.Width, preview.Height);
                preview.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                preview.Close();

                Assert.Equal(2, printed);
                Assert.Equal(2, PagesAcross(shot));
            }
        }

        /// <summary>
        /// Counts the wide dark runs across the middle row of the window: one for each page's
        /// filled area.
        /// </summary>
        private static int PagesAcross(Bitmap image)
        {
            int pages = 0, run = 0;
            for (int x = 0; x < image.Width; x++)
            {
                run = image.GetPixel(x, image.Height / 2).GetBrightness() < 0.1f ? run + 1 : 0;
                if (run == 20)
                    pages++;
            }
            return pages;
        }
    }
}
