/*
 * Drives the view models behind the units, job, geometry, design, loads, new-load and copy screens
 * against a fresh TestProject's app, then reads the stored data back through the app's
 * Get...Struct(ref) calls. Each test sets the selections as a user would and calls the handler
 * that the screen's button or combo box calls. A further test checks the combination label built
 * by CommonFunctions.TextConcat.
 */
using System.Collections.Generic;
using System.Linq;
using CysaRio.BeamDesign;
using CysaRio.ColumnDesign.Column.ViewModels;
using CysaRio.ColumnDesign.Source;
using Xunit;

namespace ColumnDesign.Tests
{
    /// <summary>
    /// The view-model methods the input screens call, from the first layer that runs without WPF.
    /// </summary>
    public class InputScreenTests
    {
        [Fact]
        public void UnitsOkStoresTheChosenUnits()
        {
            var project = new TestProject();
            var units = new UnitsViewModel(project.App);
            units.SelectedDistanceLength = "mm";
            units.SelectedLoadsForce = "KN";

            // OK is expected to turn the chosen texts into codes: "mm" becomes DistanceLength 2
            // and "KN" becomes LoadsForce 5, while LoadsLength, which is not set here, reads 1.
            units.OK();

            var stored = new UnitsStruct();
            project.App.GetUnitsStruct(ref stored);
            Assert.Equal(2, stored.DistanceLength);
            Assert.Equal(5, stored.LoadsForce);
            Assert.Equal(1, stored.LoadsLength);
            Assert.True(project.App.InputDataWasModified);
        }

        [Fact]
        public void JobInformationOkStoresTheJobData()
        {
            var project = new TestProject();
            var job = new JobInfoViewModel(project.App);
            // ColumnId is filled from the project when the view model is built, and OK is expected
            // to keep the project's Description, "16x20 tied column", which the test never sets.
            Assert.Equal("C1", job.ColumnId);
            job.Job = "Bridge";
            job.DesignedBy = "AB";

            job.OK();

            var stored = new JobStruct();
            project.App.GetJobStruct(ref stored);
            Assert.Equal(new[] { "Bridge", "C1", "16x20 tied column", "AB" }, new[] { stored.Job, stored.ColumnID, stored.Description, stored.DesignedBy });
        }

        [Fact]
        public void GeometryChoicesReachControlAndMaterialData()
        {
            var project = new TestProject();
            // GeometryViewModel gets its app through the theApp property, not a constructor, and
            // GeometryViewLoaded runs first, as it does when the view loads, before any selection
            // is changed.
            var geometry = new GeometryViewModel { theApp = project.App };
            geometry.GeometryViewLoaded();
            geometry.SelectedColumnShape = "Circular";
            geometry.SelectedSolutionOptions = "Design";

            // The display texts "Circular" and "Design" are expected to be stored as the codes C
            // and D, with T and L kept from the project. Once the shape is circular, SectionDepth
            // is expected to read 16, the project's section width.
            geometry.SolutionOptionsComboBoxSelectionChanged(null);

            var control = new ControlStruct();
            var material = new MaterialStruct();
            project.App.GetControlStruct(ref control);
            project.App.GetMaterialStruct(ref material);
            Assert.Equal(new[] { "C", "D", "T", "L" }, new[] { control.ColumnShape, control.SolOption, control.ColumnType, control.LoadsFromAnalysis });
            Assert.Equal(16, material.SectionDepth);
        }

        [Fact]
        public void BarDesignationSetsDiameterAndAreaInTheSteelData()
        {
            // These pairs switch area and distance units from inches to centimetres, so the #10
            // bar's 1.27 in diameter is stored as 1.27 × 2.54 = 3.2258 cm and its 1.27 in² area as
            // 1.27 × 6.4516 = 8.193532 cm².
            var project = new TestProject("Area / Distance Length = In", "Area / Distance Length = cm");
            var design = new DesignViewModel { theApp = project.App };
            design.DesignViewLoaded();
            Assert.Equal("All Faces", design.SelectedBarPlacement);
            design.SelectedBDesignation = "#10";

            design.BDesignationComboBoxSelectionChanged(null);

            var steel = new SteelStruct();
            project.App.GetSteelStruct(ref steel);
            Assert.Equal("#10", steel.BarDesignation);
            Assert.Equal(3.2258, steel.BarDiameter, 6);
            Assert.Equal(8.193532, steel.BarArea, 6);
            // "All Faces" is stored as the code A, and tension and tie settings are expected to
            // keep the values N and #3.
            Assert.Equal(new[] { "A", "N", "#3" }, new[] { steel.BarPlacement, steel.SolveForTension, steel.TieDesignation });
        }

        [Fact]
        public void LoadsTabShowsMaterialDataAndLoadsInIdOrder()
        {
            // Combination 2 becomes 5, so the project holds ids 1, 3 and 5, and the grid is
            // expected to list them in ascending order and select the first one.
            var project = new TestProject("Combination ID = 2", "Combination ID = 5");
            var loads = new LoadsViewModel(null) { theApp = project.App };

            loads.LoadsViewLoaded();

            Assert.Equal(new[] { 1, 3, 5 }, loads.LoadCaseCollection.Select(x => x.ComboID));
            Assert.Equal(1, loads.SelectedLoadCaseCollection.ComboID);
            Assert.Equal(new[] { "16.00", "20.00", "Lb / Ft³" }, new[] { loads.SectionWidth, loads.SectionDepth, loads.ConcreteWeightUnits });
            Assert.Equal(60, loads.BarStress);
            Assert.True(loads.IsEnabledSectionDepth);
        }

        [Fact]
        public void NewLoadProposesTheFirstUnusedId()
        {
            // Traced in order, ids 1, 2, 3 become 1, 4, 3 and then 1, 4, 2. The smallest unused id
            // is therefore 3, not the highest id plus one, which would be 5.
            var project = new TestProject("Combination ID = 2", "Combination ID = 4", "Combination ID = 3", "Combination ID = 2");
            var dialog = new NewEditLoadsViewModel(null, false) { theApp = project.App };

            dialog.NewEditLoadsViewLoaded();

            Assert.Equal(3, dialog.Id);
            Assert.Equal("K - Ft", dialog.TopMomUnits);
            Assert.False(dialog.IsEnabledSwayAxial);
        }

        [Fact]
        public void CopyProposesTheNextIdAndShowsIt()
        {
            var project = new TestProject();
            // With ids 1 to 3 in use, the copy is expected to be given id 4, and its description
            // is built from the number passed in, 1.
            var copy = new CopyLoadViewModel(null, "1.4D", 1) { theApp = project.App };
            var notified = new List<string>();
            // ID and Description must each raise PropertyChanged, or bound text boxes would keep
            // showing their old values.
            copy.PropertyChanged += (s, e) => notified.Add(e.PropertyName);

            copy.CopyLoadCaseViewLoaded();

            Assert.Equal(4, copy.ID);
            Assert.Equal("Copy of Load 1", copy.Description);
            Assert.Contains("ID", notified);
            Assert.Contains("Description", notified);
        }

        [Fact]
        public void CombinationLabelKeepsTheSignOfItsFirstTerm()
        {
            // Zero factors are dropped. The first remaining term keeps its own minus sign, as in
            // -1W, and the later terms are joined with " + ". In this call the third factor is
            // labelled W and the fifth R.
            Assert.Equal("-1W + 0.9R", CommonFunctions.TextConcat(0, 0, -1, 0, 0.9));
        }
    }
}
