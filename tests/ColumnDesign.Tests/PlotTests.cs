/*
 * Solves a TestProject and then calls CD2_PLOT.PlotEntryPoint directly with the app's private
 * fields, read and written through reflection. The results are rendered by DrawCtrl to a bitmap
 * and by WriteDXF to a file. Tests count exactly coloured pixels in fixed regions, look for DXF
 * entities, and check that a section entered in millimetres draws the same as in inches.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using CysaRio.ColumnDesign.Column.ViewModels;
using CysaRio.ColumnDesign.Source;
using CysaRio.ColumnDesign.Zalvilio;
using Xunit;

namespace ColumnDesign.Tests
{
    public class PlotTests
    {
        /// <summary>
        /// Solves the project, then runs what OnSolvePlotDiagram runs once its Plot Options dialog,
        /// a WPF window, is accepted: the interaction points go into the project's own plot data.
        /// </summary>
        private static ConcreteColumnApp SolveAndPlot(params string[] replacements)
        {
            var app = new TestProject(replacements).App;
            app.OnSolvePerformDesign();

            var options = new PlotOptionsStruct();
            var material = new MaterialStruct();
            var control = new ControlStruct();
            app.GetPlotOptionsStruct(ref options);
            app.GetMaterialStruct(ref material);
            app.GetControlStruct(ref control);
            // Private fields are looked up by name. A renamed field makes GetField return null, so
            // the test fails with a NullReferenceException rather than an assertion.
            var sec = Field<SEC_STR>(app, "SecData");
            var bar = Field<BAR_STR>(app, "BarData");
            var mat = Field<MAT_STR>(app, "MatData");
            var user = Field<PM_STR>(app, "UserPlotData");
            var points = Field<PM_STR[]>(app, "PlotPts");
            var phi = Field<double[]>(app, "Phi");
            var pnMax = Field<PM_STR>(app, "PnMax");
            points[0] = new PM_STR();
            // The user's point on the diagram takes its moments from the stored Plot Options Mx
            // and My.
            user.m[0] = options.Mx;
            user.m[1] = options.My;

            CD2_PLOT.PlotEntryPoint(ref sec, ref bar, ref mat, ref user, material.ConcreteStrength, control.ColumnType, control.ColumnShape, options.NumPoints, points, ref phi, app.ProgramDirectory, ref pnMax, Field<ColumnCalcs>(app, "calc"));

            // Phi and PnMax were passed by ref and may have been replaced, so they are written
            // back into the app's fields, where DrawCtrl and WriteDXF can find them.
            typeof(ConcreteColumnApp).GetField("Phi", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, phi);
            typeof(ConcreteColumnApp).GetField("PnMax", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, pnMax);
            return app;
        }

        private static T Field<T>(ConcreteColumnApp app, string name)
        {
            return (T)typeof(ConcreteColumnApp).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
        }

        private static Bitmap Draw(ConcreteColumnApp app, int width = 1600)
        {
            // Only the width varies; the height is always 1600, so the pixel regions used by the
            // tests depend on that height.
            var image = new Bitmap(width, 1600);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                new DrawCtrl(app).DrawPlot(g, width, 1600);
            }
            return image;
        }

        private static string WriteDxf(ConcreteColumnApp app)
        {
            string path = Path.Combine(app.ProgramDirectory, "plot.dxf");
            // DXFFile is static state shared by every WriteDXF. The file is read right after
            // DrawPlot, so the test relies on DrawPlot to flush and close this writer.
            WriteDXF.DXFFile = new StreamWriter(File.Create(path));
            new WriteDXF(app).DrawPlot();
            return File.ReadAllText(path);
        }

        private static int Count(Bitmap image, Rectangle area, Color color)
        {
            int count = 0;
            // The colour comparison uses exact ARGB values, so blended edge pixels are never
            // counted.
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (image.GetPixel(x, y).ToArgb() == color.ToArgb())
                        count++;
            return count;
        }

        [Fact]
        public void DiagramShowsTheCurveAndTheSection()
        {
            var image = Draw(SolveAndPlot());

            // The red curve is expected to the right of x = 352, and the black section in the left
            // strip from y = 160 to 1240.
            Assert.True(Count(image, new Rectangle(352, 0, 896, 1400), Color.Red) > 500);
            Assert.True(Count(image, new Rectangle(0, 160, 352, 1080), Color.Black) > 500);
        }

        [Fact]
        public void DiagramSpreadsAcrossAWindowNarrowerThanItIsTall()
        {
            var image = Draw(SolveAndPlot(), 800);

            // At 800 px wide the curve should still reach the band from x = 480 to 580, so the
            // drawing is expected to fit the narrow width.
            Assert.True(Count(image, new Rectangle(480, 0, 100, 1400), Color.Red) > 200);
        }

        [Fact]
        public void DxfHoldsLinesAndTextAndEnds()
        {
            string dxf = WriteDxf(SolveAndPlot());

            // DXF is written as group code and value lines: 0 starts a section or entity, 2 names
            // the section, 8 gives the layer and 1 holds text.
            Assert.StartsWith("0\nSECTION\n2\nENTITIES\n", dxf);
            Assert.Contains("0\nLINE\n8\n0\n", dxf);
            Assert.Contains("1\nCROSS SECTION\n", dxf);
            Assert.EndsWith("0\nENDSEC\n0\nEOF\n", dxf);
        }

        [Fact]
        public void SectionInMillimetresIsDrawnAsInInches()
        {
            var inches = SolveAndPlot();
            var inchImage = Draw(inches);
            string inchDxf = WriteDxf(inches);
            // Lengths are the inch values times 25.4, so 16 becomes 406.4 and 1.5 becomes 38.1.
            // Areas are times 645.16, so 0.79 becomes 509.6764.
            var millimetres = SolveAndPlot("Area / Distance Length = In", "Area / Distance Length = mm", "Section Width = 16", "Section Width = 406.4", "Section Depth = 20", "Section Depth = 508", "Clear Cover = 1.5", "Clear Cover = 38.1", "Increment Length = 2", "Increment Length = 50.8", "Tie or Spiral Diameter = 0.375", "Tie or Spiral Diameter = 9.525", "Tie or Spiral Area = 0.11", "Tie or Spiral Area = 70.9676", "Bar Diameter = 1", "Bar Diameter = 25.4", "Bar Area = 0.79", "Bar Area = 509.6764");

            var millimetreImage = Draw(millimetres);
            string millimetreDxf = WriteDxf(millimetres);

            int different = 0;
            // Only the section strip is compared, pixel by pixel. The curve area may differ, but
            // the DXF text must match exactly.
            for (int x = 0; x < 352; x++)
                for (int y = 160; y < 1240; y++)
                    if (inchImage.GetPixel(x, y) != millimetreImage.GetPixel(x, y))
                        different++;
            Assert.Equal(0, different);
            Assert.Equal(inchDxf, millimetreDxf);
        }
    }
}
