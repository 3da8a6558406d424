/*
 * Renders a one-page document holding a red square through CoolPrintPreviewDialog and captures the
 * dialog as a bitmap. It then checks that the red square lies on the white page at the offset the
 * print handler drew it, scaled to the preview.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using CoolPrintPreview;
using Xunit;

namespace ColumnDesign.Tests
{
    public class PrintPreviewTests
    {
        /// <summary>
        /// Prints as the Print button does: one page that draws the saved plot at (50, 100).
        /// </summary>
        [Fact]
        public void PreviewShowsThePageWithThePlotOnIt()
        {
            // A new Guid gives each run its own file name, so runs never share a plot file.
            string plotFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var plot = new Bitmap(200, 200))
            {
                using (var graphics = Graphics.FromImage(plot))
                    graphics.Clear(Color.Red);
                plot.Save(plotFile, ImageFormat.Png);
            }
            var document = new PrintDocument();
            document.PrintPage += (sender, e) =>
            {
                using (var image = new Bitmap(plotFile))
                {
                    e.Graphics.DrawImage(image, 50, 100);
                }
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

                // The page is found as the bounding box of near-white pixels and the plot as that
                // of strongly red ones. The thresholds allow for colours blended by scaling.
                Rectangle page = Bounds(shot, x => x.R > 250 && x.G > 250 && x.B > 250);
                Rectangle drawing = Bounds(shot, x => x.R > 200 && x.G < 60 && x.B < 60);
                Assert.True(page.Contains(drawing), page + " " + drawing);
                // The page is drawn in hundredths of an inch.
                PaperSize paper = document.DefaultPageSettings.PaperSize;
                // Expected offset = page pixels × 50 / paper width in hundredths. For example, a
                // Letter page 850 wide previewed at 425 px gives 25 px, with a tolerance of ±2 for
                // rounding.
                Assert.InRange(drawing.Left - page.Left, page.Width * 50 / paper.Width - 2, page.Width * 50 / paper.Width + 2);
                Assert.InRange(drawing.Top - page.Top, page.Height * 100 / paper.Height - 2, page.Height * 100 / paper.Height + 2);
            }
        }

        private static Rectangle Bounds(Bitmap image, Func<Color, bool> match)
        {
            // The bounds start inverted, so if no pixel matches, FromLTRB gives a rectangle of
            // negative size.
            int left = image.Width, top = image.Height, right = -1, bottom = -1;
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    if (match(image.GetPixel(x, y)))
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x);
                        bottom = Math.Max(bottom, y);
                    }
            // One is added because right and bottom hold the last matching pixel, while
            // Rectangle's Right and Bottom are exclusive.
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }
    }
}
