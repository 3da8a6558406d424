/*
 * Reads the sample project files named here through SerializeRead, writes them with
 * SerializeWrite, and checks that the saved text and the reloaded loads match. It also checks that
 * the new-project template fills the geometry screen, and that a project whose loads are all zero
 * is not written.
 */
using System.Collections.Generic;
using System.IO;
using CysaRio.ColumnDesign.Column.ViewModels;
using CysaRio.ColumnDesign.Source;
using Xunit;

namespace ColumnDesign.Tests
{
    public class ProjectFileTests
    {
        [Fact]
        public void SaveWritesBackEveryValueOpenRead()
        {
            var app = new ConcreteColumnApp(null);
            string saved = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The file name is relative, so column.ccd must be in the test's working directory.
            Assert.True(app.SerializeRead("column.ccd"));

            Assert.True(app.SerializeWrite(saved));

            // Line-for-line equality requires every value read to be written back in the same
            // order and format.
            Assert.Equal(File.ReadAllLines("column.ccd"), File.ReadAllLines(saved));
            var reopened = new ConcreteColumnApp(null);
            Assert.True(reopened.SerializeRead(saved));
            var loads = new List<LoadsStruct>();
            reopened.GetLoadsStruct(ref loads);
            Assert.Equal(new[] { 1, 2, 3 }, loads.ConvertAll(x => x.ComboID));
            Assert.Equal(110, loads[2].TopMomX);
        }

        [Fact]
        public void NewProjectTemplateLoadsAndGeometryShowsItsCodes()
        {
            var app = new ConcreteColumnApp(null);
            Assert.True(app.SerializeRead("default.ccd"));
            var geometry = new GeometryViewModel { theApp = app };

            geometry.GeometryViewLoaded();

            var loads = new List<LoadsStruct>();
            app.GetLoadsStruct(ref loads);
            Assert.Empty(loads);
            Assert.Equal(new[] { "Rectangle", "Tied", "Detailed", "Check", "Linear" },
                new[] { geometry.SelectedColumnShape, geometry.SelectedColumnType, geometry.SelectedOutput, geometry.SelectedSolutionOptions, geometry.SelectedLoadsFromAnalysis });
            // The flag is expected to be cleared by the time GeometryViewLoaded returns.
            Assert.False(geometry.OnInitDialogExecuting);
        }

        [Fact]
        public void ProjectWithoutNonZeroLoadIsRefusedBeforeTheSolve()
        {
            var project = new TestProject();
            string analysis = Path.Combine(project.Folder, "Analysis.ccd");
            var loads = new List<LoadsStruct>();
            project.App.GetLoadsStruct(ref loads);
            // Each load keeps only its id, description and Active, so every force and moment is
            // zero, and SerializeWrite is expected to return false.
            project.App.SetLoadsStruct(loads.ConvertAll(x => new LoadsStruct { ComboID = x.ComboID, Description = x.Description, Active = 'Y' }));

            Assert.False(project.App.SerializeWrite(analysis));
        }
    }
}
