/*
 * Keeps one concrete column design in memory and moves it between a line-based text file, the
 * dialogs and the design and plot routines. Load combinations live in the static list
 * ColumnDefines.CLoadsArray. Units, control, material, slenderness, steel, project and plot
 * options sit in fields that ClearDataStructures renews before every read. WriteInputDataFile
 * writes header lines followed by 'key = value' lines, and ReadInputDataFile parses them back.
 * OnNewFile, OnOpenDocument and OnSaveDocument wrap both in save questions driven by
 * InputDataWasModified. OnSolvePerformDesign writes the input to Analysis.ccd, runs ColumnCalcs
 * and writes its RTF report, and OnSolvePlotDiagram then plots from the section, bar and material
 * data that solve left behind.
 */
using Caliburn.Micro;
using CysaRio.BeamDesign;
using CysaRio.ColumnDesign.Column.ViewModels;
using CysaRio.ColumnDesign.Zalvilio;
using CysaRio.ColumnDesign.Helper;
using Microsoft.Office.Interop.Word;
using RTF;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace CysaRio.ColumnDesign.Source
{
    /// <summary>
    /// Some of the state reaches beyond one instance. The load list is static in ColumnDefines, and
    /// the modified flag is mirrored into GlobalVariables.IsFileModified. The CONV and ABBR unit
    /// values in ColumnDefines are rewritten by UpdateUnitsValue. Two instances of this class would
    /// therefore share and overwrite the same combinations and unit tables.
    /// </summary>
    public class ConcreteColumnApp
    {
        /// <summary>
        /// Used only to show the plot-options dialog in OnSolvePlotDiagram.
        /// </summary>
        private readonly IWindowManager _windowManager;

        /// <summary>
        /// Only the window manager comes from the caller. Every other field starts from its
        /// initializer, so the structures are freshly constructed until a file is read into them.
        /// </summary>
        public ConcreteColumnApp(IWindowManager windowManager)
        {
            this._windowManager = windowManager;
        }

        //Variables
        private UnitsStruct UStruct = new UnitsStruct();
        /// <summary>
        /// These structures mirror the file sections one to one: CStruct is the control section,
        /// MStruct material, SlStruct slenderness, StStruct steel, JStruct project and PStruct plot
        /// options. UStruct, declared just above, holds the units section as integer codes rather
        /// than text.
        /// </summary>
        private ControlStruct CStruct = new ControlStruct();
        private MaterialStruct MStruct = new MaterialStruct();
        private SlendernessStruct SlStruct = new SlendernessStruct();
        private SteelStruct StStruct = new SteelStruct();
        /// <summary>
        /// LStruct is a working slot, not a stored combination. ReadInputDataFile builds each
        /// combination in it before adding it to CLoadsArray, and WriteInputDataFile loads each
        /// list entry into it in turn. After either method it holds the last combination processed.
        /// </summary>
        private LoadsStruct LStruct = new LoadsStruct();
        private JobStruct JStruct = new JobStruct();
        private PlotOptionsStruct PStruct = new PlotOptionsStruct();
        /// <summary>
        /// A new ColumnCalcs is created by each OnSolvePerformDesign that passes its load check and
        /// is handed on to the plot routine. The field stays null until the first such solve.
        /// </summary>
        private ColumnCalcs calc;
        /// <summary>
        /// Set by SetFilepath to a path with its last four characters removed. The solve receives
        /// it, and the report goes to this path with '.rtf' appended; for example, a value ending
        /// in Jobs\A1 gives a report ending in Jobs\A1.rtf.
        /// </summary>
        private string ProjectFilePath;

        //Data Structure
        private SEC_STR SecData = new SEC_STR();
        /// <summary>
        /// SecData, BarData and MatData (SecData declared just above) are replaced at the start of
        /// every solve and filled by it through ref parameters. Plotting and GetPlotResults read
        /// them afterwards, so they describe the last solve, not the inputs as edited since.
        /// </summary>
        private BAR_STR BarData = new BAR_STR();
        private MAT_STR MatData = new MAT_STR();
        /// <summary>
        /// The user's plot point: m[0] and m[1] are copied from PStruct.Mx and PStruct.My before
        /// each plot, and its p value is written into phi.txt beside every Phi entry.
        /// </summary>
        private PM_STR UserPlotData = new PM_STR();
        /// <summary>
        /// PlotPts and Phi both have MAXPTS slots and are passed to the plot routine.
        /// GetPlotResults and the phi.txt writer walk all MAXPTS entries, whatever NumPoints holds.
        /// </summary>
        private PM_STR[] PlotPts = new PM_STR[ColumnDefines.MAXPTS];
        private double[] Phi = new double[ColumnDefines.MAXPTS];
        /// <summary>
        /// PnMax is passed by ref to the plot routine, and GetPlotResults later copies its two
        /// moments and its axial value to the caller.
        /// </summary>
        private PM_STR PnMax = new PM_STR();
        /// <summary>
        /// Bar coordinates and diameters are filled by the solve through ref parameters.
        /// GetPlotResults copies the first BarData.BarTotal entries of each, so BarTotal has to
        /// stay within MAX_BARS or the copy runs past the array.
        /// </summary>
        private double[] BarX = new double[ColumnDefines.MAX_BARS];
        private double[] BarY = new double[ColumnDefines.MAX_BARS];
        private double[] BarD = new double[ColumnDefines.MAX_BARS];

        //String
        public string ProgramDirectory = "";
        /// <summary>
        /// SelectedCCDFile is the file on disk behind the project. A value containing 'default.ccd'
        /// marks an untitled project and turns the next save into Save As. ProgramDirectory, above,
        /// is the folder for Column.ccd, Analysis.ccd and CCCR.rtf.
        /// </summary>
        public string SelectedCCDFile = "";
        public string strRebarDataBaseFile = "";

        //Bool
        public bool errorCheck = true;
        /// <summary>
        /// errorCheck, above, is set true by the early returns, by a solve message, by a failed
        /// Word step and by the alternate-report branch. It is set false at the start of the normal
        /// report branch. SolutionAchieved turns true only at the end of that normal branch. It
        /// turns false whenever a file is read or changes are settled in OnNewFile.
        /// </summary>
        public bool SolutionAchieved;
        /// <summary>
        /// OnOpenDocument sets this once it has asked its own save question, so that SerializeRead,
        /// which it calls next, does not ask a second time.
        /// </summary>
        public bool UserHitWithSaveCurrProjQuestion;
        /// <summary>
        /// Backing field for InputDataWasModified. Assign through the property so
        /// GlobalVariables.IsFileModified keeps the same value.
        /// </summary>
        private bool _inputDataWasModified;

        //bool(Zalvilio.SolveClass.cs)
        public static bool ExecutingInEvalTimePeriodAndNotAuthorized;

        /// <summary>
        /// Starts a new project by reloading default.ccd from the executable's folder once unsaved
        /// changes are settled. A Cancel answer, or a Save As the user backs out of, returns early
        /// and leaves the current project untouched.
        /// </summary>
        internal void OnNewFile()
        {
            // Prompt the user to save the document first
            if (InputDataWasModified)
            {
                DialogResult res;
                // An untitled project is called 'New Project' in the question. Otherwise the name
                // comes from JStruct.FileName, which SetFilename or the file's project section
                // supplied.
                if (SelectedCCDFile.Contains("default.ccd"))
                {
                    res = MessageBox.Show("Do you want to save the changes you made to New Project", "Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                else
                {
                    res = MessageBox.Show(string.Format("Do you want to save the changes you made to {0} ?", JStruct.FileName), "Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                } 
                switch (res)
                {
                    case DialogResult.Yes:
                        OnSaveDocument(SelectedCCDFile, false);
                        // A cancelled Save As leaves the flag set, and the project stays open.
                        if (InputDataWasModified) return;
                        InputDataWasModified = false;
                        // The project about to load has not been solved, so any earlier solution
                        // no longer applies to what is on screen.
                        SolutionAchieved = false;
                        break;

                    case DialogResult.No:
                        // Discarding the edits: clearing the flag here is also what keeps
                        // SerializeRead, reached through OnOpenDocument below, from asking its own
                        // save question.
                        InputDataWasModified = false;
                        SolutionAchieved = false;
                        break;

                    case DialogResult.Cancel:
                        return;
                }
            }    

            // Application.StartupPath is the folder of the running executable. The template
            // default.ccd is loaded from there. Because that name is kept in SelectedCCDFile, the
            // first save of the new project becomes a Save As.
            string sFilePath = Application.StartupPath.ToString();
            sFilePath = sFilePath + @"\default.ccd";
            SelectedCCDFile = sFilePath;

            // Solve outputs of a new project go to ProgramDirectory. SetFilepath turns
            // ProgramDirectory\Column.ccd into ProgramDirectory\Column, so the report will be
            // ProgramDirectory\Column.rtf until the project is saved under a name.
            string FilePath = string.Format("{0}\\Column.ccd", ProgramDirectory);
            SetFilepath(FilePath); //filepath for saving solve outputs" analysis.ccd and column.ccd, i.e column2.ccd, can also contain the same output files as this is a new project.
            // The name set here does not last. SerializeRead, called below, replaces JStruct, so
            // JStruct.FileName ends up as the FileName key read from default.ccd, or empty if the
            // file has none.
            SetFilename(FilePath);

            // The result is ignored. If default.ccd cannot be opened, SerializeRead fails before
            // clearing anything: the previous data stays loaded while SelectedCCDFile already
            // names default.ccd and the modified flag is already false.
            OnOpenDocument(SelectedCCDFile, true);
        }

        /// <summary>
        /// Returns true only when a file was actually read in. False covers a cancelled save
        /// question, a Save As the user backed out of, a dismissed open dialog, an empty file name
        /// and a read that failed.
        /// </summary>
        internal bool OnOpenDocument(string SelectedCCDFile, bool noPrompt)
        {
            // The parameter hides the field of the same name, so SelectedCCDFile in this method is
            // the caller's path. SerializeRead sets the field itself on success.
            if (noPrompt && SelectedCCDFile.Length > 0)
            {
                // With noPrompt set and a path given, the file loads directly without a dialog.
                // This is how a new project loads default.ccd.
                if (!SerializeRead(SelectedCCDFile))
                {
                    return false;
                }
                // This branch leaves JStruct.FileName and ProjectFilePath as SerializeRead left
                // them. OnNewFile sets ProjectFilePath before calling.
                return true;
            }

            // Prompt the user to save the document first
            if (InputDataWasModified)
            {
                DialogResult res; 
                if (SelectedCCDFile.Contains("default.ccd"))
                {
                    res = MessageBox.Show("Do you want to save the changes you made to New Project", "Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                else
                {
                    res = MessageBox.Show(string.Format("Do you want to save the changes you made to {0} ?", JStruct.FileName), "Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }

                switch (res)
                {
                    case DialogResult.Yes:
                        OnSaveDocument(SelectedCCDFile, false);
                        // If the Save As dialog was dismissed, the flag is still set. Returning
                        // false here keeps the current project and its edits instead of replacing
                        // them.
                        if (InputDataWasModified) return false;
                        break;

                    case DialogResult.Cancel:
                        return false;
                    // Choosing No leaves InputDataWasModified true. The edits are lost only if a
                    // file is then actually read, because SerializeRead clears the flag after a
                    // successful read; dismissing the open dialog keeps them.
                    case DialogResult.No:
                        break;
                }

                // flag this way so SerializeRead doesn't ask about modifying doc
                UserHitWithSaveCurrProjQuestion = true;
            }

            // This is the WPF file dialog from Microsoft.Win32. Its ShowDialog returns a nullable
            // bool that is true only when the user confirmed a file.
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Title = "SelectFile";
            // The text before '|' is the label shown in the dialog; the pattern after it limits
            // the list to .ccd files.
            dlg.Filter = "Design CCD file | *.ccd";
            dlg.InitialDirectory = Application.StartupPath;

            // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Open document
                string filename = dlg.FileName;

                if (string.IsNullOrEmpty(filename))
                    return false;

                if (!SerializeRead(filename))
                {
                    return false;
                }

                // The flag is cleared on this success path and when the dialog is dismissed. The
                // early returns for an empty name or a failed read leave it as it was.
                UserHitWithSaveCurrProjQuestion = false;
                // These calls come after the read, so the name derived from the chosen path
                // replaces the FileName key stored in the file. For example, a path ending in
                // \A1.ccd gives JStruct.FileName A1 and a ProjectFilePath ending in \A1.
                SetFilename(filename);
                SetFilepath(filename); //filepath for saving solve outputs
                return true;
            }

            UserHitWithSaveCurrProjQuestion = false;
            return false;
        }

        /// <summary>
        /// Replaces the whole project with the contents of path. The file is opened first, so a
        /// path that cannot be opened fails before any data is cleared. On success SelectedCCDFile
        /// becomes path and both flags reset. Any exception is logged through ExceptionHelper and
        /// gives false.
        /// </summary>
        internal bool SerializeRead(string path)
        {
            StreamReader scanStream = null;
            try
            {
                scanStream = File.OpenText(path);
                // Asks only when no caller has asked already. Only Yes and No are offered, so the
                // read always goes ahead whatever the answer.
                if (!UserHitWithSaveCurrProjQuestion && InputDataWasModified)
                {
                    DialogResult result = MessageBox.Show("Do you want to save the changes to the current project?", "Save Project", MessageBoxButtons.YesNo);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // For an untitled project this save opens the Save As dialog. If the
                            // user dismisses it, the read below still goes ahead, and the flag is
                            // cleared after it.
                            this.OnSaveDocument(SelectedCCDFile, false);
                            break;
                        case DialogResult.No:    
                            break;
                        default:
                            break;
                    }
                }

                // Clearing first matters because the parser assigns only the keys it finds. Any
                // key absent from the file keeps the value of a fresh structure rather than the
                // previous project's value. Clearing also empties the static load list that the
                // loads section appends to.
                ClearDataStructures();

                // ReadInputDataFile closes the reader when it reaches the end. If a value fails to
                // parse, the structures stay cleared and partly filled, while the flags and
                // SelectedCCDFile keep their old values.
                ReadInputDataFile(scanStream, path);

                if (scanStream != null)
                {
                    SelectedCCDFile = path;
                }

                // A freshly read file has no edits yet and no solution of its own.
                InputDataWasModified = false;
                SolutionAchieved = false;
                return true;
            }
            catch (Exception e)
            {
                // A value that fails to parse ends the read here, so the file is closed here too.
                if (scanStream != null) scanStream.Close();
                ExceptionHelper.ExceptionTrack(e);
                return false;
            }
        }

        /// <summary>
        /// The argument only chooses the route. With noPrompt it is the target file. Otherwise a
        /// path containing default.ccd means Save As, and any other path means saving to the field
        /// SelectedCCDFile.
        /// </summary>
        internal void OnSaveDocument(string selectedCCDFile, bool noPrompt)
        {
            if (noPrompt)
            {
                // With noPrompt set, the file is written straight to the given path with no
                // prompt and no change to the modified flag.
                SerializeWrite(selectedCCDFile);
                return;
            }

            // simply save it to the current file.  Prompt the first time
            bool SaveAs = selectedCCDFile.Contains("default.ccd");


            if (SaveAs)
            {

                // An untitled project with no edits is not written at all. The dialog appears only
                // while the modified flag is set.
                if (InputDataWasModified)
                {
                    // Configure save file dialog box
                    Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                    dlg.Title = "SelectFile";
                    dlg.Filter = "Design CCD file | *.ccd";
                    dlg.InitialDirectory = Application.StartupPath;

                    // Show save file dialog box
                    bool? result = dlg.ShowDialog();

                    // Process save file dialog box results 
                    if (result == true)
                    {
                        // Save document
                        string filename = dlg.FileName;

                        // The flag is cleared without checking SerializeWrite's result. That
                        // result is false both when writing threw and when the project has no
                        // nonzero load.
                        SerializeWrite(filename);
                        InputDataWasModified = false;
                        // From here on the project has a name, so the next save goes straight to
                        // this file without a dialog.
                        SelectedCCDFile = filename;
                        SetFilename(filename);
                        SetFilepath(filename);
                    }
                }
                return;
            }

            if (InputDataWasModified)
            {
                // This writes to the field, not to the argument, and only when something changed.
                // The result is again not checked before the flag is cleared.
                SerializeWrite(SelectedCCDFile);
                InputDataWasModified = false;
            }
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one, so the old contents are
        /// gone once the stream opens. Returns WriteInputDataFile's answer, which is true when at
        /// least one combination carries a nonzero load. Returns false on any exception, after
        /// logging it.
        /// </summary>
        internal bool SerializeWrite(string path)
        {
            try
            {
                StreamWriter writer = new StreamWriter(new FileStream(path, FileMode.Create));
                bool hasLoads = WriteInputDataFile(writer);
                writer.Close();
                return hasLoads;
            }
            catch (Exception e)
            {
                ExceptionHelper.ExceptionTrack(e);
                return false;
            }
        }

        /// <summary>
        /// Writes eight sections in the fixed order units, control, material, slenderness, steel,
        /// loads, project, plot options. Each section is a header line from InputHeaders followed
        /// by 'key = value' lines. Both string.Format here and double.Parse on reading use the
        /// current culture. The bool result reports whether any load was nonzero.
        /// </summary>
        private bool WriteInputDataFile(StreamWriter writer)
        {
            string buffer = "";
            bool allLoadsZero = true;

            //Input Header
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[0]);
            writer.WriteLine(buffer);

            //Input Unit
            buffer = "";
            // Units are stored as abbreviations, not integer codes. GetUnitAbbreviationForce turns
            // code 5 into KN, and GetUnitIntegerForce maps KN back to 5 on reading. A code outside
            // 0 to 6 is written as an empty value and reads back as 0.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[0], GetUnitAbbreviationForce(UStruct.LoadsForce));
            writer.WriteLine(buffer);

            buffer = "";
            // Length codes 0 to 4 go out as In, Ft, mm, cm and M the same way. An unknown code
            // becomes an empty value that reads back as 0, inches.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[1], GetUnitAbbreviationLength(UStruct.LoadsLength));
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[2], GetUnitAbbreviationForce(UStruct.YieldStressForce));
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[3], GetUnitAbbreviationLength(UStruct.YieldStressLength));
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[4], GetUnitAbbreviationLength(UStruct.WeightLength));
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[5], GetUnitAbbreviationForce(UStruct.WeightForce));
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[6], GetUnitAbbreviationLength(UStruct.DistanceLength));
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[7], GetUnitAbbreviationForce(UStruct.AxialForce));
            writer.WriteLine(buffer);

            buffer = "";
            // This is the last units key written. Reading it back is what makes ReadInputDataFile
            // call UpdateUnitsValue.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputUnits[8], GetUnitAbbreviationLength(UStruct.AxialLength));
            writer.WriteLine(buffer);

            // Control Header
            buffer = "";
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[1]);
            writer.WriteLine(buffer);

            buffer = "";
            // Control values are plain strings, written and read back as text without conversion.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputControl[0], CStruct.Method);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputControl[1], CStruct.ColumnType);
            writer.WriteLine(buffer);

            buffer = "";
            // LoadsFromAnalysis also steers the loads section below: with the value R, every ratio
            // and sway value of each combination is written as 0.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputControl[2], CStruct.LoadsFromAnalysis);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputControl[3], CStruct.SolOption);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputControl[4], CStruct.ColumnShape);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputControl[5], CStruct.Output);
            writer.WriteLine(buffer);

            // Material Header
            buffer = "";
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[2]);
            writer.WriteLine(buffer);

            buffer = "";
            // Material values are doubles in default formatting. Each must parse with double.Parse
            // when read back, or the whole read fails.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[0], MStruct.BarStress);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[1], MStruct.SteelModulus);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[2], MStruct.SectionWidth);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[3], MStruct.ConcreteStrength);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[4], MStruct.ConcreteWeight);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[5], MStruct.ClearCover);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[6], MStruct.SectionDepth);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputMat[7], MStruct.IncrementLength);
            writer.WriteLine(buffer);

            // Slenderness Header
            buffer = "";
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[3]);
            writer.WriteLine(buffer);

            buffer = "";
            // BracedX and BracedY are the text flags that decide, in the loads section below,
            // which sway values each combination keeps in the file.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[0], SlStruct.BracedX);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[1], SlStruct.BracedY);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[2], SlStruct.LuX);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[3], SlStruct.LuY);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[4], SlStruct.BracedFactX);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[5], SlStruct.BracedFactY);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[6], SlStruct.UnBracedFactX);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSlender[7], SlStruct.UnBracedFactY);
            writer.WriteLine(buffer);

            // Steel Header
            buffer = "";
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[4]);
            writer.WriteLine(buffer);

            buffer = "";
            // Designations and bar placement are written as text. Diameters, areas, bar counts and
            // bar tension are doubles, and SolveForTension is text.
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[0], StStruct.TieDesignation);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[1], StStruct.TieDiameter);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[2], StStruct.TieArea);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[3], StStruct.BarPlacement);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[4], StStruct.BarsAlongX);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[5], StStruct.SolveForTension);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[6], StStruct.BarDesignation);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[7], StStruct.BarDiameter);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[8], StStruct.BarArea);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[9], StStruct.NumBars);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[10], StStruct.BarsAlongY);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.InputSteel[11], StStruct.BarTension);
            writer.WriteLine(buffer);

            //Load Header
            buffer = "";
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[5]);
            writer.WriteLine(buffer);

            // Each combination is written as 23 keys, InputLoads[0] through InputLoads[22], in
            // this order. The reader starts a new combination at key 0 and adds it to the list
            // only at key 22, so both ends of this sequence must stay in place.
            for (int i = 0; i < ColumnDefines.CLoadsArray.Count; i++)
            {
                // LStruct is overwritten with each list entry, so after a save it holds the last
                // combination, or its previous value if the list is empty.
                LStruct = ColumnDefines.CLoadsArray[i];
                double PuPcRatioX = LStruct.PuPcRatioX;
                double PuPcRatioY = LStruct.PuPcRatioY;
                double BdsRatioY = LStruct.BdsRatioY;
                double BdsRatioX = LStruct.BdsRatioX;
                // The local names do not follow the fields they read, but each value goes out
                // under the key that ReadInputDataFile loads back into the same field. STopMomX is
                // written as TopMomY under InputLoads[15], STopMomY as BotMomY under [16],
                // SBottomMomX as TopMomX under [17], and SBottomMomY as BotMomX under [18].
                double TopMomX = LStruct.SBottomMomX;
                double BotMomX = LStruct.SBottomMomY;
                double BotMomY = LStruct.STopMomY;
                double TopMomY = LStruct.STopMomX;
                double SwayAxial = LStruct.SwayAxial;
                double TransX = LStruct.STransX;
                double TransY = LStruct.STransY;
                double BdbRatioY = LStruct.BdbRatioY;
                double BdbRatioX = LStruct.BdbRatioX;

                // The zeroing below changes only these local doubles. The file loses the values,
                // while the combinations in CLoadsArray keep them until a file is read again. With
                // R, the Bdb ratios are cleared as well.
                if (CStruct.LoadsFromAnalysis == "R")
                {
                    PuPcRatioX = 0;
                    PuPcRatioY = 0;
                    BdsRatioY = 0;
                    BdsRatioX = 0;
                    TopMomX = 0;
                    BotMomX = 0;
                    BotMomY = 0;
                    TopMomY = 0;
                    SwayAxial = 0;
                    TransX = 0;
                    TransY = 0;
                    BdbRatioY = 0;
                    BdbRatioX = 0;
                } 
                else if (SlStruct.BracedX != "N" || SlStruct.BracedY != "N")
                {
                    //Braced, Axial Only      
                    if (SlStruct.BracedX == "N" && SlStruct.BracedY == "Y") 
                    {
                        // Y braced, X not: the Y-axis sway values are dropped. These are
                        // PuPcRatioY, BdsRatioY, SBottomMomY, STopMomY and STransY, which travel
                        // here as BotMomX, BotMomY and TransY.
                        PuPcRatioY = 0;
                        BdsRatioY = 0;
                        BotMomX = 0;
                        BotMomY = 0;
                        TransY = 0;
                    }
                    else if (SlStruct.BracedX == "Y" && SlStruct.BracedY == "N")
                    {
                        // X braced, Y not: the X-axis sway values are dropped. These are
                        // PuPcRatioX, BdsRatioX, SBottomMomX, STopMomX and STransX, which travel
                        // here as TopMomX, TopMomY and TransX.
                        PuPcRatioX = 0;
                        BdsRatioX = 0;
                        TopMomX = 0;
                        TopMomY = 0;
                        TransX = 0;
                    }
                    else
                    {
                        // Reached when at least one flag is not N and neither single-axis case
                        // applies, for example both Y. All sway values and the PuPc and Bds ratios
                        // become 0, but the Bdb ratios are kept. With both flags N nothing is
                        // zeroed.
                        PuPcRatioX = 0;
                        PuPcRatioY = 0;
                        BdsRatioY = 0;
                        BdsRatioX = 0;
                        TopMomX = 0;
                        BotMomX = 0;
                        BotMomY = 0;
                        TopMomY = 0;
                        SwayAxial = 0;
                        TransX = 0;
                        TransY = 0;
                    }
                }

                if (allLoadsZero)
                {
                    // allLoadsZero stays true only while every combination so far has all-zero
                    // axial loads and moments. After the first nonzero one it stays false. With no
                    // combinations it remains true, so this method returns false.
                    if (!Convert.ToBoolean(LStruct.NonSwayAxial) && !Convert.ToBoolean(LStruct.TopMomX) && !Convert.ToBoolean(LStruct.TopMomY) && !Convert.ToBoolean(LStruct.BottomMomX) && !Convert.ToBoolean(LStruct.BottomMomY) && !Convert.ToBoolean(SwayAxial) && !Convert.ToBoolean(TopMomY) && !Convert.ToBoolean(BotMomY) && !Convert.ToBoolean(TopMomX) && !Convert.ToBoolean(BotMomX))
                    {
                        // Convert.ToBoolean on a double is true for any nonzero value, so this
                        // test passes only when all ten values are exactly 0. The sway values are
                        // tested after the zeroing above. Ratios and transverse loads are not
                        // tested, so a combination whose only load is TransX = 5 still counts as
                        // all zero.
                        allLoadsZero = true;
                    }
                    else
                    {
                        allLoadsZero = false;
                    }
                }    

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[0], LStruct.ComboID);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[1], LStruct.Description);
                writer.WriteLine(buffer);

                buffer = "";
                // Active is one character. The reader keeps only the first character of the value
                // it finds.
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[2], LStruct.Active);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[3], BdbRatioX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[4], BdbRatioY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[5], BdsRatioX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[6], BdsRatioY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[7], PuPcRatioX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[8], PuPcRatioY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[9], LStruct.NonSwayAxial);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[10], LStruct.TopMomX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[11], LStruct.TopMomY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[12], LStruct.BottomMomX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[13], LStruct.BottomMomY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[14], SwayAxial);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[15], TopMomY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[16], BotMomY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[17], TopMomX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[18], BotMomX);
                writer.WriteLine(buffer);

                buffer = "";
                // The non-sway transverse loads come straight from LStruct.TransX and
                // LStruct.TransY and are never zeroed. Keys 21 and 22 carry the sway ones, STransX
                // and STransY. The reader parses all four with int.Parse.
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[19], LStruct.TransX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[20], LStruct.TransY);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[21], TransX);
                writer.WriteLine(buffer);

                buffer = "";
                buffer = string.Format("{0} = {1}", ColumnDefines.InputLoads[22], TransY);
                writer.WriteLine(buffer);
                buffer = "";
            }

            // Project Header
            buffer = "";
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[6]);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.ProjectInfo[0], JStruct.Job);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.ProjectInfo[1], JStruct.ColumnID);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.ProjectInfo[2], JStruct.Description);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.ProjectInfo[3], JStruct.DesignedBy);
            writer.WriteLine(buffer);

            buffer = "";
            // FileName is saved with the project, but JStruct's FilePath and ProgramPath are not
            // written, so they do not survive a save and reload.
            buffer = string.Format("{0} = {1}", ColumnDefines.ProjectInfo[4], JStruct.FileName);
            writer.WriteLine(buffer);

            // Option Header
            buffer = "";
            buffer = string.Format("{0}", ColumnDefines.InputHeaders[7]);
            writer.WriteLine(buffer);

            buffer = "";
            // Plot options come last. Mx and My are doubles and NumPoints an integer, read back
            // with double.Parse and int.Parse.
            buffer = string.Format("{0} = {1}", ColumnDefines.PlotOptions[0], PStruct.Mx);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.PlotOptions[1], PStruct.My);
            writer.WriteLine(buffer);

            buffer = "";
            buffer = string.Format("{0} = {1}", ColumnDefines.PlotOptions[2], PStruct.NumPoints);
            writer.WriteLine(buffer);

            buffer = "";

            // The writer is closed here so that the file is complete before the result is
            // returned. SerializeWrite's own Close afterwards has no further effect.
            writer.Close();

            if (allLoadsZero)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Parses the file line by line, using flag as the current section: 0 before any known
        /// header, then 1 to 8 in the order of InputHeaders. Lines that are blank, start with '#'
        /// or hold no '=' are skipped, as are keys from another section and any key seen before the
        /// first header. Returns false only for a null reader; parse errors throw to SerializeRead.
        /// </summary>
        internal bool ReadInputDataFile(StreamReader reader, string path)
        {
            string buffer = "";
            string Equals = null;
            int flag = 0;

            if (reader != null)
            {
                while (!reader.EndOfStream)
                {
                    buffer = reader.ReadLine();

                    // Any line starting with '*' is treated as a section header. An unrecognized
                    // header leaves flag at the previous section, so the lines that follow are
                    // still read into that section.
                    if (buffer.StartsWith("*"))
                    {
                        // Headers 0 to 6 must match exactly, spaces and case included. Only the
                        // plot-options header is compared after trimming both sides.
                        if (string.Compare(buffer, ColumnDefines.InputHeaders[0]) == 0)
                        {
                            flag = 1;
                        }
                        else if (string.Compare(buffer, ColumnDefines.InputHeaders[1]) == 0)
                        {
                            flag = 2;
                        }
                        else if (string.Compare(buffer, ColumnDefines.InputHeaders[2]) == 0)
                        {
                            flag = 3;
                        }
                        else if (string.Compare(buffer, ColumnDefines.InputHeaders[3]) == 0)
                        {
                            flag = 4;
                        }
                        else if (string.Compare(buffer, ColumnDefines.InputHeaders[4]) == 0)
                        {
                            flag = 5;
                        }
                        else if (string.Compare(buffer, ColumnDefines.InputHeaders[5]) == 0)
                        {
                            flag = 6;
                        }
                        else if (string.Compare(buffer, ColumnDefines.InputHeaders[6]) == 0)
                        {
                            flag = 7;
                        }
                        else if (string.Compare(buffer.Trim(), ColumnDefines.InputHeaders[7].Trim()) == 0)
                        {
                            flag = 8;
                        }
                    }
                    else if ((Equals = GetEqString(ref buffer)) != null)
                    {
                        // GetEqString has replaced buffer with the trimmed key and returned the
                        // trimmed value, so both sides of each comparison below are trimmed. The
                        // comparisons are case-sensitive.
                        switch (flag)
                        {
                            case 1: // Units 
                                // Keys may appear in any order within their section. A key given
                                // twice keeps the value of its last line.
                                if (string.Compare(buffer, ColumnDefines.InputUnits[0].Trim()) == 0)
                                {
                                    // An unrecognised or misspelled unit reads as code 0, which is
                                    // pounds for forces and inches for lengths.
                                    UStruct.LoadsForce = GetUnitIntegerForce(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[1].Trim()) == 0)
                                {
                                    UStruct.LoadsLength = GetUnitIntegerLength(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[2].Trim()) == 0)
                                {
                                    UStruct.YieldStressForce = GetUnitIntegerForce(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[3].Trim()) == 0)
                                {
                                    UStruct.YieldStressLength = GetUnitIntegerLength(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[4].Trim()) == 0)
                                {
                                    UStruct.WeightLength = GetUnitIntegerLength(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[5].Trim()) == 0)
                                {
                                    UStruct.WeightForce = GetUnitIntegerForce(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[6].Trim()) == 0)
                                {
                                    UStruct.DistanceLength = GetUnitIntegerLength(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[7].Trim()) == 0)
                                {
                                    UStruct.AxialForce = GetUnitIntegerForce(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputUnits[8].Trim()) == 0)
                                {
                                    UStruct.AxialLength = GetUnitIntegerLength(Equals);
                                    // UpdateUnitsValue runs only when this key is read. It
                                    // refreshes the CONV and ABBR values from
                                    // ColumnDefines.com.units, not from the UStruct fields just
                                    // set.
                                    UpdateUnitsValue();
                                }

                                break;

                            case 2: //Control
                                if (string.Compare(buffer, ColumnDefines.InputControl[0].Trim()) == 0)
                                {
                                    // Control values are kept exactly as read, as text.
                                    CStruct.Method = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputControl[1].Trim()) == 0)
                                {
                                    CStruct.ColumnType = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputControl[2].Trim()) == 0)
                                {
                                    CStruct.LoadsFromAnalysis = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputControl[3].Trim()) == 0)
                                {
                                    CStruct.SolOption = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputControl[4].Trim()) == 0)
                                {
                                    CStruct.ColumnShape = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputControl[5].Trim()) == 0)
                                {
                                    CStruct.Output = Equals;
                                }

                                break;

                            case 3: //Material
                                if (string.Compare(buffer, ColumnDefines.InputMat[0].Trim()) == 0)
                                {
                                    // double.Parse throws on an empty or non-numeric value. The
                                    // exception ends the read, and SerializeRead logs it and
                                    // returns false.
                                    MStruct.BarStress = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputMat[1].Trim()) == 0)
                                {
                                    MStruct.SteelModulus = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputMat[2].Trim()) == 0)
                                {
                                    MStruct.SectionWidth = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputMat[3].Trim()) == 0)
                                {
                                    MStruct.ConcreteStrength = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputMat[4].Trim()) == 0)
                                {
                                    MStruct.ConcreteWeight = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputMat[5].Trim()) == 0)
                                {
                                    MStruct.ClearCover = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputMat[6].Trim()) == 0)
                                {
                                    MStruct.SectionDepth = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputMat[7].Trim()) == 0)
                                {
                                    MStruct.IncrementLength = double.Parse(Equals);
                                }

                                break;

                            case 4://Slenderness
                                if (string.Compare(buffer, ColumnDefines.InputSlender[0].Trim()) == 0)
                                {
                                    // BracedX and BracedY stay text. WriteInputDataFile compares
                                    // them with "Y" and "N" exactly, so other spellings reach its
                                    // final else branch on save.
                                    SlStruct.BracedX = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSlender[1].Trim()) == 0)
                                {
                                    SlStruct.BracedY = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSlender[2].Trim()) == 0)
                                {
                                    SlStruct.LuX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSlender[3].Trim()) == 0)
                                {
                                    SlStruct.LuY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSlender[4].Trim()) == 0)
                                {
                                    SlStruct.BracedFactX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSlender[5].Trim()) == 0)
                                {
                                    SlStruct.BracedFactY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSlender[6].Trim()) == 0)
                                {
                                    SlStruct.UnBracedFactX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSlender[7].Trim()) == 0)
                                {
                                    SlStruct.UnBracedFactY = double.Parse(Equals);
                                }
                                
                                break;

                            case 5://Steel
                                if (string.Compare(buffer, ColumnDefines.InputSteel[0].Trim()) == 0)
                                {
                                    StStruct.TieDesignation = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[1].Trim()) == 0)
                                {
                                    StStruct.TieDiameter = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[2].Trim()) == 0)
                                {
                                    StStruct.TieArea = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[3].Trim()) == 0)
                                {
                                    StStruct.BarPlacement = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[4].Trim()) == 0)
                                {
                                    StStruct.BarsAlongX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[5].Trim()) == 0)
                                {
                                    StStruct.SolveForTension = string.Format("{0}", Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[6].Trim()) == 0)
                                {
                                    StStruct.BarDesignation = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[7].Trim()) == 0)
                                {
                                    StStruct.BarDiameter = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[8].Trim()) == 0)
                                {
                                    StStruct.BarArea = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[9].Trim()) == 0)
                                {
                                    StStruct.NumBars = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[10].Trim()) == 0)
                                {
                                    StStruct.BarsAlongY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputSteel[11].Trim()) == 0)
                                {
                                    StStruct.BarTension = double.Parse(Equals);
                                }

                                break;

                            case 6: //Loads
                                if (string.Compare(buffer, ColumnDefines.InputLoads[0].Trim()) == 0)
                                {
                                    LStruct = new LoadsStruct(); //Initializes new Struct to avoid carry-over of values from one struct to another
                                    // int.Parse means a combination ID must be a whole number.
                                    // Every key up to number 22 then fills this fresh LStruct.
                                    LStruct.ComboID = int.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[1].Trim()) == 0)
                                {
                                    LStruct.Description = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[2].Trim()) == 0)
                                {
                                    // Only the first character is kept. An empty value throws
                                    // IndexOutOfRangeException, which SerializeRead catches, so
                                    // the read fails.
                                    LStruct.Active = Equals[0];
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[3].Trim()) == 0)
                                {
                                    LStruct.BdbRatioX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[4].Trim()) == 0)
                                {
                                    LStruct.BdbRatioY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[5].Trim()) == 0)
                                {
                                    LStruct.BdsRatioX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[6].Trim()) == 0)
                                {
                                    LStruct.BdsRatioY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[7].Trim()) == 0)
                                {
                                    LStruct.PuPcRatioX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[8].Trim()) == 0)
                                {
                                    LStruct.PuPcRatioY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[9].Trim()) == 0)
                                {
                                    LStruct.NonSwayAxial = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[10].Trim()) == 0)
                                {
                                    LStruct.TopMomX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[11].Trim()) == 0)
                                {
                                    LStruct.TopMomY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[12].Trim()) == 0)
                                {
                                    LStruct.BottomMomX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[13].Trim()) == 0)
                                {
                                    LStruct.BottomMomY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[14].Trim()) == 0)
                                {
                                    LStruct.SwayAxial = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[15].Trim()) == 0)
                                {
                                    LStruct.STopMomX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[16].Trim()) == 0)
                                {
                                    LStruct.STopMomY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[17].Trim()) == 0)
                                {
                                    LStruct.SBottomMomX = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[18].Trim()) == 0)
                                {
                                    LStruct.SBottomMomY = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[19].Trim()) == 0)
                                {
                                    // Keys 19 to 22 go through int.Parse. A value with a decimal
                                    // part, such as 2.5, throws and ends the read.
                                    LStruct.TransX = int.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[20].Trim()) == 0)
                                {
                                    LStruct.TransY = int.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[21].Trim()) == 0)
                                {
                                    LStruct.STransX = int.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.InputLoads[22].Trim()) == 0)
                                {
                                    // A combination is stored only when this last key arrives. A
                                    // combination whose STransY line is absent is never added, and
                                    // the next ComboID line starts over with a fresh LStruct.
                                    LStruct.STransY = int.Parse(Equals);

                                    //Adds data into the List when the LoadsStruct is filled
                                    ColumnDefines.CLoadsArray.Add(LStruct);
                                }
                                break;

                            case 7: //Project
                                if (string.Compare(buffer, ColumnDefines.ProjectInfo[0].Trim()) == 0)
                                {
                                    JStruct.Job = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.ProjectInfo[1].Trim()) == 0)
                                {
                                    JStruct.ColumnID = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.ProjectInfo[2].Trim()) == 0)
                                {
                                    JStruct.Description = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.ProjectInfo[3].Trim()) == 0)
                                {
                                    JStruct.DesignedBy = Equals;
                                }
                                else if (string.Compare(buffer, ColumnDefines.ProjectInfo[4].Trim()) == 0)
                                {
                                    // The FileName read here is replaced right after the read when
                                    // OnOpenDocument calls SetFilename with the chosen path. After
                                    // OnNewFile it stays as read.
                                    JStruct.FileName = Equals;
                                }
                                break;

                            case 8: //Option
                                if (string.Compare(buffer, ColumnDefines.PlotOptions[0].Trim()) == 0)
                                {
                                    PStruct.Mx = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.PlotOptions[1].Trim()) == 0)
                                {
                                    PStruct.My = double.Parse(Equals);
                                }
                                else if (string.Compare(buffer, ColumnDefines.PlotOptions[2].Trim()) == 0)
                                {
                                    // NumPoints must be a whole number for int.Parse. It is
                                    // returned by GetPlotResults and passed to the plot routine.
                                    PStruct.NumPoints = int.Parse(Equals);
                                }
                                break;
                        }
                    }
                }

                // This is the normal close. When parsing throws, SerializeRead closes the reader
                // instead.
                reader.Close();
                return true;
            }

            // Reached only with a null reader.
            return false;
        }

        /// <summary>
        /// Runs the design for every stored combination and opens the report. Order matters: the
        /// input is written to Analysis.ccd first, and that write's result doubles as the load
        /// check. ColumnCalcs then solves into fresh section, material and bar structures and an
        /// RTF builder. Only when the solve message is empty is the report written beside
        /// ProjectFilePath and opened with the program registered for .rtf.
        /// </summary>
        public void OnSolvePerformDesign()
        {
            string FilePath;
            // Analysis.ccd in ProgramDirectory is rewritten on every solve with the current input,
            // minus the sway values WriteInputDataFile zeroes.
            FilePath = string.Format("{0}\\Analysis.ccd", ProgramDirectory);

            // False here means no combination had a nonzero axial load or end moment, or that the
            // write threw. Both cases show the same message.
            if (!SerializeWrite(FilePath))
            {
                MessageBox.Show("You must enter at least one load before you perform the design.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                errorCheck = true;
                return;
            }

            calc = new ColumnCalcs();
            // The solver gets a reference back to this instance.
            calc.theApp = this;

            int nCases = ColumnDefines.CLoadsArray.Count();

            if (nCases < 1)
            {
                MessageBox.Show("You must enter at least one load before you perform the design.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                errorCheck = true;
                return;
            }

            FilePath = string.Format("{0}.rtf", JStruct.FileName);
            string message = "";

            // Fresh structures, so that no value from an earlier solve carries into this one.
            SecData = new SEC_STR();
            MatData = new MAT_STR();
            BarData = new BAR_STR();

            // The builder collects the report text during the solve. It is created only after the
            // early returns, and it is disposed at the end of the method.
            RTFBuilderbase rtfBuilder = new RTFBuilder((RTFFont)8, 16f);
           
            // Section sizes and bar arrays pass by ref and are read back after the solve. A
            // non-empty message is an error.
            calc.SolveEntryPoint(ProjectFilePath, ProjectFilePath, ProgramDirectory, ref message, nCases, ref SecData, ref MatData, ref BarData, ref BarX, ref BarY, ref BarD, ref MStruct.SectionDepth, ref MStruct.SectionWidth, rtfBuilder);
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                errorCheck = true;
            }
            else
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                // The report path is ProjectFilePath plus .rtf, for example
                // ProgramDirectory\Column.rtf for a project that has not been saved under a name.
                FilePath = string.Format("{0}.rtf", ProjectFilePath);

                // With this static flag set, the report just built is not written. The report file
                // is deleted, CCCR.rtf from ProgramDirectory is opened instead, and
                // SolutionAchieved is left as it was.
                if (ExecutingInEvalTimePeriodAndNotAuthorized)
                {
                    string altFilePath = "";
                    File.Delete(FilePath);

                    altFilePath = string.Format("{0}\\CCCR.rtf", ProgramDirectory);

                    startInfo.FileName = altFilePath;
                    try
                    {
                        Process.Start(startInfo.FileName);
                        errorCheck = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Could not invoke Word upon report. Make sure\nWord is installed and associated with the\n.rtf extension.", GlobalVariables.MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // Cleared first. Each catch below sets it again, and the report is written
                    // only if it is still false.
                    errorCheck = false;

                    try
                    {
                        try
                        {
                            Microsoft.Office.Interop.Word.Application wordApp;

                            try
                            {
                                // GetActiveObject attaches to a Word instance that is already
                                // running. When none is running it throws, wordApp stays null, and
                                // nothing is closed.
                                wordApp = (Microsoft.Office.Interop.Word.Application)System.Runtime.InteropServices.Marshal.GetActiveObject("Word.Application");
                            }
                            catch (Exception)
                            {
                                wordApp = null;
                            }

                            if (wordApp != null)
                            {
                                // Any open document whose full path matches the report path,
                                // ignoring case, is closed without saving, so that the file is not
                                // in use when File.WriteAllText replaces it.
                                foreach (_Document doc in wordApp.Documents)
                                {
                                    if (doc.FullName.ToLower() == FilePath.ToLower())
                                    {
                                        object saveChanges = WdSaveOptions.wdDoNotSaveChanges;
                                        object originalFormat = WdOriginalFormat.wdOriginalDocumentFormat;
                                        object routeDocument = false;
                                        doc.Close(ref saveChanges, ref originalFormat, ref routeDocument);
                                    }
                                }
                            }
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                            // A COM failure while walking Word's documents skips writing the
                            // report.
                            MessageBox.Show("Unable to open RTF file for writing report..", GlobalVariables.MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            rtfBuilder.Dispose();
                            errorCheck = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Any other failure on the Word side also skips writing the report.
                        MessageBox.Show("Please close the previous instance of .rtf report document.", GlobalVariables.MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        rtfBuilder.Dispose();
                        errorCheck = true;
                    }


                    if (!errorCheck)
                    {
                        // The builder's text is written over any existing report, then opened
                        // through its file association.
                        File.WriteAllText(FilePath, rtfBuilder.ToString());
                        startInfo.FileName = FilePath;
                        try
                        {
                            Process.Start(startInfo.FileName);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Could not invoke Word upon report. Make sure\nWord is installed and associated with the\n.rtf extension.", GlobalVariables.MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    // Set whenever this branch runs, including when the Word step failed or the
                    // report could not be opened.
                    SolutionAchieved = true;
                }
            }

            rtfBuilder.Dispose();
        }

        /// <summary>
        /// Asks for plot options, passes the last solve's section, bar and material data to
        /// CD2_PLOT.PlotEntryPoint, and writes c:\Temp\phi.txt. Returns true only when that file
        /// was written.
        /// </summary>
        internal bool OnSolvePlotDiagram()
        {
            bool optionsAccepted = false;

            PlotOptionsViewModel viewModel = new PlotOptionsViewModel(this);

            // A false result ends the method with false, with nothing plotted and no file written.
            optionsAccepted = CommonFunctions.OpenDialog(viewModel, _windowManager, "Plot Options");

            if (optionsAccepted)
            {
                string OutputFile = "";

                PlotPts[0] = new PM_STR();


                // The moments from the plot options become the user point handed to the plot
                // routine.
                UserPlotData.m[0] = PStruct.Mx;
                UserPlotData.m[1] = PStruct.My;

                // calc is the instance from the last OnSolvePerformDesign that passed its load
                // check, or null if none has. Phi, PlotPts and PnMax are handed over for
                // GetPlotResults and the file below to read.
                CD2_PLOT.PlotEntryPoint(ref SecData, ref BarData, ref MatData, ref UserPlotData, MStruct.ConcreteStrength, CStruct.ColumnType, CStruct.ColumnShape, PStruct.NumPoints, PlotPts, ref Phi, ProgramDirectory, ref PnMax, calc);

                if (OutputFile != "")
                {
                    MessageBox.Show(OutputFile);
                    return false;
                }
                // The path is fixed, and the folder is created when it does not exist.
                string FilePath = "c:\\Temp\\phi.txt";

                if (!System.IO.Directory.Exists("c:\\Temp"))
                  System.IO.Directory.CreateDirectory("c:\\Temp");

                //Write new phi.txt needed to generate plot diagram
                try
                {
                    StreamWriter writer = new StreamWriter(new FileStream(FilePath, FileMode.Create));

                    // Writes MAXPTS pairs of lines: Phi[i], then UserPlotData.p, which is the same
                    // in every pair. FileMode.Create overwrites an earlier phi.txt.
                    for (int i = 0; i < ColumnDefines.MAXPTS; i++)
                    {
                        writer.WriteLine(Phi[i]);
                        writer.WriteLine(UserPlotData.p);
                    }

                    writer.Close();
                    return true;
                }
                catch (Exception)
                {
                    // A write error returns false without any message.
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// The setter assigns the value to GlobalVariables.IsFileModified and then to the backing
        /// field, so both match after each set. The getter reads only the field.
        /// </summary>
        public bool InputDataWasModified
        {
            get { return _inputDataWasModified; }
            set { _inputDataWasModified = GlobalVariables.IsFileModified = value; }
        }

        /// <summary>
        /// Copies the last plot and solve results into objects the caller supplies, whose m arrays,
        /// bar arrays and phi array must already be large enough. Returns PStruct.NumPoints while
        /// still copying all MAXPTS points.
        /// </summary>
        internal int GetPlotResults(ref PM_STR Pt1, PM_STR[] Pt2, ref PM_STR Max, ref SEC_STR Sec, ref BAR_STR Bar, ref double[] phi)
        {
            int i = 0;
            Pt1.m[0] = UserPlotData.m[0];
            Pt1.m[1] = UserPlotData.m[1];

            Max.m[0] = PnMax.m[0];
            Max.m[1] = PnMax.m[1];
            Max.p = PnMax.p;

            Sec.Phi = SecData.Phi;

            Bar.BarTotal = BarData.BarTotal;
            // Bar positions and diameters come from BarX, BarY and BarD, the arrays the solve
            // filled, not from BarData's own arrays.
            for (i = 0; i < BarData.BarTotal; i++)
            {
                Bar.x[i] = BarX[i];
                Bar.y[i] = BarY[i];
                Bar.d[i] = BarD[i];
            }

            for (i = 0; i < ColumnDefines.MAXPTS; i++)
            {
                // Each stored point goes through the PM_STR constructor, so the caller receives
                // new objects rather than PlotPts' own entries.
                Pt2[i] = new PM_STR(PlotPts[i]);
                phi[i] = Phi[i];
            }

            return PStruct.NumPoints;
        }

        /// <summary>
        /// Each Get method copies members one by one into an object the caller supplies, and the
        /// matching Set method copies them back. Editing the caller's object has no effect on the
        /// project until the Set method is called.
        /// </summary>
        internal void GetUnitsStruct(ref UnitsStruct Struct)
        {
            Struct.AxialForce = UStruct.AxialForce;
            Struct.AxialLength = UStruct.AxialLength;
            Struct.DistanceLength = UStruct.DistanceLength;
            Struct.LoadsForce = UStruct.LoadsForce;
            Struct.LoadsLength = UStruct.LoadsLength;
            Struct.WeightForce = UStruct.WeightForce;
            Struct.WeightLength = UStruct.WeightLength;
            Struct.YieldStressForce = UStruct.YieldStressForce;
            Struct.YieldStressLength = UStruct.YieldStressLength;
        }

        /// <summary>
        /// SectionDepth and SectionWidth include any change the last solve made through its ref
        /// parameters.
        /// </summary>
        internal void GetMaterialStruct(ref MaterialStruct Struct)
        {
            Struct.BarStress = MStruct.BarStress;
            Struct.ClearCover = MStruct.ClearCover;
            Struct.ConcreteStrength = MStruct.ConcreteStrength;
            Struct.ConcreteWeight = MStruct.ConcreteWeight;
            Struct.SectionDepth = MStruct.SectionDepth;
            Struct.SectionWidth = MStruct.SectionWidth;
            Struct.SteelModulus = MStruct.SteelModulus;
            Struct.IncrementLength = MStruct.IncrementLength;
        }

        internal void GetControlStruct(ref ControlStruct Struct)
        {
            Struct.ColumnShape = CStruct.ColumnShape;
            Struct.ColumnType = CStruct.ColumnType;
            Struct.LoadsFromAnalysis = CStruct.LoadsFromAnalysis;
            Struct.Method = CStruct.Method;
            Struct.Output = CStruct.Output;
            Struct.SolOption = CStruct.SolOption;
        }

        /// <summary>
        /// Builds a new list for the caller, replacing whatever list was passed in. Adding,
        /// removing or reordering its items leaves ColumnDefines.CLoadsArray as it was.
        /// </summary>
        internal void GetLoadsStruct(ref List<LoadsStruct> Array)
        {
            Array = new List<LoadsStruct>();

            for (var i = 0; i < ColumnDefines.CLoadsArray.Count(); i++)
            {
                LoadsStruct Temp = new LoadsStruct();
                Temp = ColumnDefines.CLoadsArray[i];
                Array.Add(Temp);
            }
        }

        internal void GetSlendernessStruct(ref SlendernessStruct Struct)
        {
            Struct.BracedFactX = SlStruct.BracedFactX;
            Struct.BracedFactY = SlStruct.BracedFactY;
            Struct.BracedX = SlStruct.BracedX;
            Struct.BracedY = SlStruct.BracedY;
            Struct.LuX = SlStruct.LuX;
            Struct.LuY = SlStruct.LuY;
            Struct.UnBracedFactX = SlStruct.UnBracedFactX;
            Struct.UnBracedFactY = SlStruct.UnBracedFactY;
        }

        internal void GetSteelStruct(ref SteelStruct Struct)
        {
            Struct.BarArea = StStruct.BarArea;
            Struct.BarDesignation = StStruct.BarDesignation;
            Struct.BarDiameter = StStruct.BarDiameter;
            Struct.BarPlacement = StStruct.BarPlacement;
            Struct.BarsAlongX = StStruct.BarsAlongX;
            Struct.BarsAlongY = StStruct.BarsAlongY;
            Struct.BarTension = StStruct.BarTension;
            Struct.NumBars = StStruct.NumBars;
            Struct.SolveForTension = StStruct.SolveForTension;
            Struct.TieArea = StStruct.TieArea;
            Struct.TieDesignation = StStruct.TieDesignation;
            Struct.TieDiameter = StStruct.TieDiameter;
        }

        /// <summary>
        /// OnSolvePlotDiagram reads these three values from PStruct right after its dialog closes.
        /// </summary>
        internal void SetPlotOptionsStruct(PlotOptionsStruct Struct)
        {
            if (PStruct != null)
            {
                PStruct.Mx = Struct.Mx;
                PStruct.My = Struct.My;
                PStruct.NumPoints = Struct.NumPoints;
            }
        }

        internal void GetPlotOptionsStruct(ref PlotOptionsStruct Struct)
        {
            Struct.Mx = PStruct.Mx;
            Struct.My = PStruct.My;
            Struct.NumPoints = PStruct.NumPoints;
        }

        /// <summary>
        /// FilePath and ProgramPath are kept in memory only. WriteInputDataFile saves Job,
        /// ColumnID, Description, DesignedBy and FileName.
        /// </summary>
        internal void SetJobStruct(JobStruct Struct)
        {
            JStruct.ColumnID = Struct.ColumnID;
            JStruct.Description = Struct.Description;
            JStruct.DesignedBy = Struct.DesignedBy;
            JStruct.FileName = Struct.FileName;
            JStruct.FilePath = Struct.FilePath;
            JStruct.Job = Struct.Job;
            JStruct.ProgramPath = Struct.ProgramPath;
        }

        internal void GetJobStruct(ref JobStruct Struct)
        {
            Struct.ColumnID = JStruct.ColumnID;
            Struct.Description = JStruct.Description;
            Struct.DesignedBy = JStruct.DesignedBy;
            Struct.FileName = JStruct.FileName;
            Struct.FilePath = JStruct.FilePath;
            Struct.Job = JStruct.Job;
            Struct.ProgramPath = JStruct.ProgramPath;
        }

        /// <summary>
        /// The static list is cleared before copying, so the given list replaces all combinations
        /// in its own order; passing CLoadsArray itself would leave it empty. None of the Set
        /// methods touches InputDataWasModified.
        /// </summary>
        internal void SetLoadsStruct(List<LoadsStruct> Array)
        {
            ColumnDefines.CLoadsArray.Clear();

            for (var i = 0; i < Array.Count(); i++)
            {
                LoadsStruct Temp = new LoadsStruct();
                Temp = Array[i];
                ColumnDefines.CLoadsArray.Add(Temp);
            }
        }

        internal void SetMaterialStruct(MaterialStruct Struct)
        {
            MStruct.BarStress = Struct.BarStress;
            MStruct.ClearCover = Struct.ClearCover;
            MStruct.ConcreteStrength = Struct.ConcreteStrength;
            MStruct.ConcreteWeight = Struct.ConcreteWeight;
            MStruct.SectionDepth = Struct.SectionDepth;
            MStruct.SectionWidth = Struct.SectionWidth;
            MStruct.SteelModulus = Struct.SteelModulus;
            MStruct.IncrementLength = Struct.IncrementLength;
        }

        /// <summary>
        /// Changing LoadsFromAnalysis here changes which sway values the next save writes as zero.
        /// </summary>
        internal void SetControlStruct(ControlStruct Struct)
        {
            CStruct.ColumnShape = Struct.ColumnShape;
            CStruct.ColumnType = Struct.ColumnType;
            CStruct.LoadsFromAnalysis = Struct.LoadsFromAnalysis;
            CStruct.Method = Struct.Method;
            CStruct.Output = Struct.Output;
            CStruct.SolOption = Struct.SolOption;
        }

        /// <summary>
        /// The codes here are the integers shared by GetConvFactor*, GetUnitInteger* and
        /// GetUnitAbbreviation*. UpdateUnitsValue is not called.
        /// </summary>
        internal void SetUnitsStruct(UnitsStruct Struct)
        {
            UStruct.AxialForce = Struct.AxialForce;
            UStruct.AxialLength = Struct.AxialLength;
            UStruct.DistanceLength = Struct.DistanceLength;
            UStruct.LoadsForce = Struct.LoadsForce;
            UStruct.LoadsLength = Struct.LoadsLength;
            UStruct.WeightForce = Struct.WeightForce;
            UStruct.WeightLength = Struct.WeightLength;
            UStruct.YieldStressForce = Struct.YieldStressForce;
            UStruct.YieldStressLength = Struct.YieldStressLength;
        }

        internal void SetSteelStruct(SteelStruct Struct)
        {
            StStruct.BarArea = Struct.BarArea;
            StStruct.BarDesignation = Struct.BarDesignation;
            StStruct.BarDiameter = Struct.BarDiameter;
            StStruct.BarPlacement = Struct.BarPlacement;
            StStruct.BarsAlongX = Struct.BarsAlongX;
            StStruct.BarsAlongY = Struct.BarsAlongY;
            StStruct.BarTension = Struct.BarTension;
            StStruct.NumBars = Struct.NumBars;
            StStruct.SolveForTension = Struct.SolveForTension;
            StStruct.TieArea = Struct.TieArea;
            StStruct.TieDesignation = Struct.TieDesignation;
            StStruct.TieDiameter = Struct.TieDiameter;
        }

        internal void SetSlendernessStruct(SlendernessStruct Struct)
        {
            SlStruct.BracedFactX = Struct.BracedFactX;
            SlStruct.BracedFactY = Struct.BracedFactY;
            SlStruct.BracedX = Struct.BracedX;
            SlStruct.BracedY = Struct.BracedY;
            SlStruct.LuX = Struct.LuX;
            SlStruct.LuY = Struct.LuY;
            SlStruct.UnBracedFactX = Struct.UnBracedFactX;
            SlStruct.UnBracedFactY = Struct.UnBracedFactY;
        }

        /// <summary>
        /// Returns the factor that turns a force in the coded unit into pounds. For example, 5 kN
        /// gives 5 × 224.809 = 1124.045 lb. Codes match GetUnitIntegerForce; any other code gives
        /// 0.0, which zeroes whatever it multiplies.
        /// </summary>
        internal double GetConvFactorForce(int Force)
        {
            double retval = 0.0;
            switch (Force)
            {
                case 0: retval = 1; break; //"Lb"
                case 1: retval = 1000.0; break; //"K"
                case 2: retval = 2000.0; break; //"T"
                case 3: retval = 2.204622; break; //"kgf"
                case 4: retval = 0.224809; break; //"N"
                case 5: retval = 224.809; break; //"KN"
                case 6: retval = 2204.622; break; //"MT"
            }
            return retval;
        }

        /// <summary>
        /// Returns the factor that turns a length in the coded unit into inches. Code 1, feet,
        /// gives 12; code 2, mm, gives 1/25.4, so 300 mm is about 11.81 in. Any other code gives
        /// 0.0.
        /// </summary>
        internal double GetConvFactorDistance(int Length)
        {
            double retval = 0.0;
            switch (Length)
            {
                case 0: retval = 1; break; //"In"
                case 1: retval = 12; break; //"Ft"
                case 2: retval = 1 / 2.54e1; break; //"mm"
                case 3: retval = 1 / 2.54; break; //"cm"
                case 4: retval = 1 / 0.0254; break; //"M"
            }
            return retval;
        }

        /// <summary>
        /// Returns a combination ID for a new entry. An empty list gives 1. Otherwise IDs are
        /// compared with their position after sorting, as traced below.
        /// </summary>
        internal int FindNextID(List<LoadsStruct> LArray)
        {
            int LargestIDAvailable = 0;

            int NumElements = LArray.Count();

            // OrderBy builds a sorted copy, so the caller's list keeps its order.
            LArray = LArray.OrderBy(x => x.ComboID).ToList();

            if (NumElements == 0)
            {
                LargestIDAvailable = 1;
            }
            else
            {
                LoadsStruct Temp;
                var LargestID = 0;

                for (var i = 0; i < LArray.Count(); i++)
                {
                    Temp = LArray[i];

                    // When the ID at position i is i + 1, the answer becomes i + 2 and LargestID
                    // becomes that ID; otherwise the answer falls back to LargestID + 1. Traces:
                    // IDs 1,2,3 give 4; IDs 1,2,5 give 3; IDs 2,3 give 1, since LargestID is still
                    // 0.
                    if ((i + 1) == Temp.ComboID)
                    {
                        LargestIDAvailable = i + 2;
                        LargestID = Temp.ComboID;
                    }
                    else
                    {
                        LargestIDAvailable = (LargestID + 1);
                    }
                }
            }

            return LargestIDAvailable;
        }

        /// <summary>
        /// Sets ProjectFilePath to Path without its last four characters, as for '.ccd'. If Path
        /// has no '.', nothing changes and the previous value stays.
        /// </summary>
        public void SetFilepath(string Path)
        {
            int PathLength = Path.Length;
            int DelimChar = Path.LastIndexOf('.');

            if (DelimChar == -1) return;

            // For example, a Path ending in \Jobs\A1.ccd gives a ProjectFilePath ending in
            // \Jobs\A1.
            ProjectFilePath = Path.Substring(0, (PathLength - 4));

        }

        /// <summary>
        /// Sets JStruct.FileName to the last path segment without its four-character extension.
        /// </summary>
        public void SetFilename(string Path)
        {
            int PathLength = Path.Length;
            int DelimChar = Path.LastIndexOf('\\');
            // With no backslash, LastIndexOf gives -1 and the increment turns it into 0, so the
            // whole path is kept as the name.
            DelimChar++;

            JStruct.FileName = Path.Substring(DelimChar);
            PathLength = JStruct.FileName.Length;
            // The dot is looked up in the full path. When there is one, the last four characters
            // of the name are dropped, so a name of A1.ccd becomes A1.
            DelimChar = Path.LastIndexOf('.');

            if (DelimChar == -1) return;

            JStruct.FileName = JStruct.FileName.Substring(0, (PathLength - 4));
        }

        /// <summary>
        /// Exact, case-sensitive match. Any other text, an empty value included, gives 0, inches.
        /// </summary>
        internal int GetUnitIntegerLength(string Units)
        {
            int ret = 0;

            if (Units == "In")
            {
                ret = 0;
            }
            else if (Units == "Ft")
            {
                ret = 1;
            }
            else if (Units == "mm")
            {
                ret = 2;
            }
            else if (Units == "cm")
            {
                ret = 3;
            }
            else if(Units == "M")
            {
                ret = 4;
            }

            return ret;
        }

        /// <summary>
        /// Exact, case-sensitive match. Any other text, an empty value included, gives 0, pounds.
        /// </summary>
        internal int GetUnitIntegerForce(string Units)
        {
            int ret = 0;

            if (Units == "Lb")
            {
                ret = 0;
            }
            else if (Units == "K")
            {
                ret = 1;
            }
            else if (Units == "T")
            {
                ret = 2;
            }
            else if (Units == "kgf")
            {
                ret = 3;
            }
            else if(Units == "N")
            {
                ret = 4;
            }
            else if(Units == "KN")
            {
                ret = 5;
            }
            else if(Units == "MT")
            {
                ret = 6;
            }

            return ret;
        }

        /// <summary>
        /// Splits a 'key = value' line. On success buffer becomes the trimmed key and the trimmed
        /// value is returned. Null or empty lines, comment lines and lines without '=' return null,
        /// which tells ReadInputDataFile to skip them.
        /// </summary>
        internal string GetEqString(ref string szBuffer)
        {
            string retString = null;

            if (string.IsNullOrEmpty(szBuffer))
            {
                return null;
            }

            // Only a '#' in the very first column marks a comment. An indented '#' line is treated
            // as an ordinary line.
            if (szBuffer[0] == '#')
            {
                return null;
            }

            // Split cuts at every '=', and only the first two pieces are used. For example,
            // 'Description = a=b' gives the key Description and the value a.
            string[] splitString = szBuffer.Split(new char[] { '=' });

            if (splitString.Length > 1)
            {
                szBuffer = splitString[0].Trim();
                retString = splitString[1].Trim();
            }

            return retString;
        }

        /// <summary>
        /// Inverse of GetUnitIntegerLength for codes 0 to 4. Other codes give an empty string,
        /// which reads back as 0.
        /// </summary>
        public string GetUnitAbbreviationLength(int Units)
        {
            string retString = "";

            switch (Units)
            {
                case 0:
                    retString = "In";
                    break;
                case 1:
                    retString = "Ft";
                    break;
                case 2:
                    retString = "mm";
                    break;
                case 3:
                    retString = "cm";
                    break;
                case 4:
                    retString = "M";
                    break;
                    
                default: break;
            }
            return retString;
        }

        /// <summary>
        /// Inverse of GetUnitIntegerForce for codes 0 to 6. Other codes give an empty string, which
        /// reads back as 0.
        /// </summary>
        public string GetUnitAbbreviationForce(int Units)
        {
            string retString = "";

            switch (Units)
            {
                case 0:
                    retString = "Lb";
                    break;
                case 1:
                    retString = "K";
                    break;
                case 2:
                    retString = "T";
                    break;
                case 3:
                    retString = "kgf";
                    break;
                case 4:
                    retString = "N";
                    break;
                case 5:
                    retString = "KN";
                    break;
                case 6:
                    retString = "MT";
                    break;
                default: break;
            }
            return retString;
        }

        /// <summary>
        /// Resets every input section before a read. ProjectFilePath, SelectedCCDFile, calc and the
        /// solve results stay as they are, so plots and GetPlotResults still show the previous
        /// solve until the next one.
        /// </summary>
        internal void ClearDataStructures()
        {
            UStruct = new UnitsStruct();
            CStruct = new ControlStruct();
            MStruct = new MaterialStruct();
            SlStruct = new SlendernessStruct();
            StStruct = new SteelStruct();
            LStruct = new LoadsStruct();

            // The list is static, so this empties the combinations for every user of
            // ColumnDefines, not just this instance.
            ColumnDefines.CLoadsArray.Clear();

            JStruct = new JobStruct();
            PStruct = new PlotOptionsStruct();
        }

        /// <summary>
        /// Refreshes the 18 conversion factors CONV0 to CONV17 in ColumnDefines from its unconv
        /// table, using entry i of ColumnDefines.com.units as the index for each. An index outside
        /// unconv throws.
        /// </summary>
        public void UpdateUnitsValue()
        {
            ColumnDefines.CONV0 = ColumnDefines.unconv[ColumnDefines.com.units[0]].conv;
            ColumnDefines.CONV1 = ColumnDefines.unconv[ColumnDefines.com.units[1]].conv;
            ColumnDefines.CONV2 = ColumnDefines.unconv[ColumnDefines.com.units[2]].conv;
            ColumnDefines.CONV3 = ColumnDefines.unconv[ColumnDefines.com.units[3]].conv;
            ColumnDefines.CONV4 = ColumnDefines.unconv[ColumnDefines.com.units[4]].conv;
            ColumnDefines.CONV5 = ColumnDefines.unconv[ColumnDefines.com.units[5]].conv;
            ColumnDefines.CONV6 = ColumnDefines.unconv[ColumnDefines.com.units[6]].conv;
            ColumnDefines.CONV7 = ColumnDefines.unconv[ColumnDefines.com.units[7]].conv;
            ColumnDefines.CONV8 = ColumnDefines.unconv[ColumnDefines.com.units[8]].conv;
            ColumnDefines.CONV9 = ColumnDefines.unconv[ColumnDefines.com.units[9]].conv;
            ColumnDefines.CONV10 = ColumnDefines.unconv[ColumnDefines.com.units[10]].conv;
            ColumnDefines.CONV11 = ColumnDefines.unconv[ColumnDefines.com.units[11]].conv;
            ColumnDefines.CONV12 = ColumnDefines.unconv[ColumnDefines.com.units[12]].conv;
            ColumnDefines.CONV13 = ColumnDefines.unconv[ColumnDefines.com.units[13]].conv;
            ColumnDefines.CONV14 = ColumnDefines.unconv[ColumnDefines.com.units[14]].conv;
            ColumnDefines.CONV15 = ColumnDefines.unconv[ColumnDefines.com.units[15]].conv;
            ColumnDefines.CONV16 = ColumnDefines.unconv[ColumnDefines.com.units[16]].conv;
            ColumnDefines.CONV17 = ColumnDefines.unconv[ColumnDefines.com.units[17]].conv;

            // The same lookup again, this time taking each entry's abbreviation instead of its
            // factor.
            ColumnDefines.ABBR0 = ColumnDefines.unconv[ColumnDefines.com.units[0]].abbr;
            ColumnDefines.ABBR1 = ColumnDefines.unconv[ColumnDefines.com.units[1]].abbr;
            ColumnDefines.ABBR2 = ColumnDefines.unconv[ColumnDefines.com.units[2]].abbr;
            ColumnDefines.ABBR3 = ColumnDefines.unconv[ColumnDefines.com.units[3]].abbr;
            ColumnDefines.ABBR4 = ColumnDefines.unconv[ColumnDefines.com.units[4]].abbr;
            ColumnDefines.ABBR5 = ColumnDefines.unconv[ColumnDefines.com.units[5]].abbr;
            ColumnDefines.ABBR6 = ColumnDefines.unconv[ColumnDefines.com.units[6]].abbr;
            ColumnDefines.ABBR7 = ColumnDefines.unconv[ColumnDefines.com.units[7]].abbr;
            ColumnDefines.ABBR8 = ColumnDefines.unconv[ColumnDefines.com.units[8]].abbr;
            ColumnDefines.ABBR9 = ColumnDefines.unconv[ColumnDefines.com.units[9]].abbr;
            ColumnDefines.ABBR10 = ColumnDefines.unconv[ColumnDefines.com.units[10]].abbr;
            ColumnDefines.ABBR11 = ColumnDefines.unconv[ColumnDefines.com.units[11]].abbr;
            ColumnDefines.ABBR12 = ColumnDefines.unconv[ColumnDefines.com.units[12]].abbr;
            ColumnDefines.ABBR13 = ColumnDefines.unconv[ColumnDefines.com.units[13]].abbr;
            ColumnDefines.ABBR14 = ColumnDefines.unconv[ColumnDefines.com.units[14]].abbr;
            ColumnDefines.ABBR15 = ColumnDefines.unconv[ColumnDefines.com.units[15]].abbr;
            ColumnDefines.ABBR16 = ColumnDefines.unconv[ColumnDefines.com.units[16]].abbr;
            ColumnDefines.ABBR17 = ColumnDefines.unconv[ColumnDefines.com.units[17]].abbr;
        }

    }
}
