/*
 * Runs the full solve on a TestProject and checks the RTF report it writes. Other tests write
 * Analysis.ccd into the project folder and read it back through ColumnCalcs.ReadInputFile,
 * checking the warning left in gMessageText and the parsed control data.
 */
using System.IO;
using CysaRio.ColumnDesign.Source;
using CysaRio.ColumnDesign.Zalvilio;
using Xunit;

namespace ColumnDesign.Tests
{
    public class SolveTests
    {
        [Fact]
        public void CheckWritesReportNamingGoverningLoadAndResult()
        {
            var project = new TestProject();

            project.App.OnSolvePerformDesign();

            Assert.False(project.App.errorCheck);
            Assert.True(project.App.SolutionAchieved);
            string report = File.ReadAllText(project.ReportFile);
            // The report is RTF, so it must open with the rtf1 header and close with its brace.
            Assert.StartsWith("{\\rtf1", report);
            Assert.EndsWith("}", report);
            Assert.Contains("LOAD ID # 2    GOVERNS", report);
            Assert.Contains("COLUMN CHECK  OK", report);
            // The cube in the units is written as an RTF superscript.
            Assert.Contains("Lb/Ft{\\super 3}", report);
        }

        [Fact]
        public void DesignGrowsTheSectionUntilItHoldsTheLoads()
        {
            // These pairs switch the project to Design and raise both X moments from 110 to 600,
            // more than the 16x20 section can hold.
            var project = new TestProject("Sol Option = C", "Sol Option = D", "Moment At Top X = 110", "Moment At Top X = 600", "Moment at Bottom X = 110", "Moment at Bottom X = 600");

            project.App.OnSolvePerformDesign();

            var material = new MaterialStruct();
            project.App.GetMaterialStruct(ref material);
            Assert.False(project.App.errorCheck);
            Assert.True(material.SectionWidth >= 16 && material.SectionDepth >= 20);
            // At least one dimension must have grown beyond 16 + 20 = 36.
            Assert.True(material.SectionWidth + material.SectionDepth > 36);
            Assert.Contains("COLUMN DESIGN  OK", File.ReadAllText(project.ReportFile));
        }

        [Theory]
        [InlineData("WARNING - Bars Should Be Symmetrical about Both X Axis and Y Axis", "Bars Along X Faces = 6", "Bars Along X Faces = 5", "Bars along Y Faces = 6", "Bars along Y Faces = 7")]
        [InlineData("WARNING - (Bars in X + Bars in Y - 4) Should Equal to Number of Bars", "Number of Bars = 8", "Number of Bars = 10")]
        [InlineData("WARNING - ACI 7.10.5.1: At Least #4 Tie is Required for #11, #14, #18, and Bundled Bars", "Bar Designation = #8", "Bar Designation = #11")]
        [InlineData(null, "Bar Designation = #8", "Bar Designation = #11", "Tie Or Spiral Designation = #3", "Tie Or Spiral Designation = #4")]
        public void InputChecksWarnOfBadReinforcement(string warning, params string[] replacements)
        {
            var project = new TestProject(replacements);
            // ReadInputFile is given only the folder and reads Analysis.ccd from it, so the file
            // is written there first. The path is joined with a backslash.
            Assert.True(project.App.SerializeWrite(project.Folder + "\\Analysis.ccd"));
            var calcs = new ColumnCalcs { theApp = project.App };

            Assert.True(calcs.ReadInputFile(project.Folder));

            Assert.Equal(warning, calcs.gMessageText);
        }

        [Fact]
        public void AnalysisFileReadsPastEmptyLines()
        {
            var project = new TestProject();
            string path = project.Folder + "\\Analysis.ccd";
            Assert.True(project.App.SerializeWrite(path));
            // An empty line is inserted before the control data header.
            File.WriteAllText(path, File.ReadAllText(path).Replace("*****CONTROL DATA*****", "\n*****CONTROL DATA*****"));
            var calcs = new ColumnCalcs { theApp = project.App };

            Assert.True(calcs.ReadInputFile(project.Folder));

            // "T" must still be read after the inserted blank line.
            Assert.Equal("T", calcs.c2in.type);
        }
    }
}
