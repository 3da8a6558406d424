/*
 * Reads one column's analysis input and runs the solve for it. ReadInputFile parses the
 * Analysis.ccd file section by section into c2in and into the shared ColumnDefines.com.units
 * table, then derives eps and records warnings through VerifyInputs. SolveEntryPoint calls
 * ReadInputFile, runs CD2SOLVE.cd2solve on this object, and copies the resulting section, material
 * and bar data back into the caller's references and arrays. theApp must be set before any read,
 * because the parser uses it to split lines and refresh units. gMessageText carries the latest
 * error or warning out to the caller.
 */
using System;
using System.IO;

using CysaRio.ColumnDesign.Source;

using RTF;

namespace CysaRio.ColumnDesign.Zalvilio
{
    public class ColumnCalcs
    {
        /// <summary>
        /// ReadInputFile calls GetEqString and UpdateUnitsValue on this object, so it must be
        /// assigned before the first non-header line is parsed.
        /// </summary>
        public ColumnDesign.Source.ConcreteColumnApp theApp { get;set; }
        public SEC_STR sec = new SEC_STR();
        public MAT_STR mat = new MAT_STR();
        public BAR_STR bar = new BAR_STR();
        /// <summary>
        /// Holds the parsed input. Lengths, stresses, loads and moments are stored already
        /// multiplied by the ColumnDefines CONV factors, not as typed.
        /// </summary>
        public INPUT_STR c2in = new INPUT_STR();
        public DEFAULT_STR c2dfl = new DEFAULT_STR();
        /// <summary>
        /// Holds the most recent error or warning. This class only assigns it and never clears it,
        /// so text from an earlier call stays until something overwrites it.
        /// </summary>
        public string gMessageText;
        public string gProjectPath;
        public string gReportPath;
        /// <summary>
        /// Counts the load combination blocks read. ReadInputFile increments it and never resets
        /// it, so repeated reads on the same object keep adding to it.
        /// </summary>
        public int MaxNumColumns;
        public int ERR0;
        /// <summary>
        /// Character code of the first character of the Analysis Method value, e.g. 82 when the
        /// value starts with 'R'.
        /// </summary>
        public int RefinedAnalysisFlag;
        /// <summary>
        /// Unit roundoff, computed by the halving loop at the end of ReadInputFile.
        /// </summary>
        public double eps;
        public CK_STR[] ld;

        /// <summary>
        /// Returns 0 when the input file cannot be opened and 1 otherwise, even if cd2solve leaves
        /// a warning or error in Msg. BarX, BarY and BarD must hold at least bar.BarTotal elements.
        /// b and h are written only in the case tested below and otherwise keep the caller's
        /// values.
        /// </summary>
        internal int SolveEntryPoint(string ProjectPath, string ReportPath, string ProgramPath, ref string Msg, int NumLoadCombos, ref SEC_STR SecData, ref MAT_STR MatData, ref BAR_STR BarData, ref double[] BarX, ref double[] BarY, ref double[] BarD, ref double h, ref double b, RTFBuilderbase sb)
        {
            int i = 0;

            // Kept on the object so that later stages receiving this object can reach the paths.
            gProjectPath = ProjectPath;
            gReportPath = ReportPath;
            if (!(ReadInputFile(ProgramPath)))
            {
                Msg = gMessageText;
                return 0;
            }

            // cd2solve receives this object, so it works on the sec, mat, bar and c2in state that
            // ReadInputFile just filled.
            CD2SOLVE.cd2solve(1, this, theApp, sb);

            Msg = gMessageText;
            // Returns the solved section, material and bar data to the caller, then unpacks the
            // bar coordinates and diameters element by element into plain arrays.
            SecData = sec;
            MatData = mat;
            BarData = bar;
            for (i = 0; i < bar.BarTotal; i++)
            {
                BarX[i] = bar.x[i];
                BarY[i] = bar.y[i];
                BarD[i] = bar.d[i];
            }
            
            // b and h are returned only when the solution option starts with 'D' and no message
            // text was produced. Dividing by CONV10 undoes the input scaling, so if c2in.b still
            // holds the parsed value, a width typed as 12 comes back as 12.
            if (c2in.sol_opt[0] == 'D' && gMessageText.Equals(""))
            {
                b = c2in.b / ColumnDefines.CONV10;
                h = c2in.h / ColumnDefines.CONV10;
            }

            return 1;
        }

        /// <summary>
        /// Reads Analysis.ccd in the given folder line by line. A line starting with '*' selects a
        /// section; any other line is split into key and value by theApp.GetEqString and routed by
        /// the current section. Returns false only when the file cannot be opened. Malformed
        /// numbers make double.Parse or Int32.Parse throw, and that exception leaves the method.
        /// double.Parse uses the current culture's number format.
        /// </summary>
        public bool ReadInputFile(string Path)
        {
            System.IO.StreamReader InputFile;
            string FullPath;
            string LineRead;
            // Index of the load combination being filled. It advances only when the last key of a
            // block is read.
            int LoadNum = 0;
            // Current section: 0 before any recognised header, then 1 to 8 by header. Any value
            // without a case of its own falls to the default branch and its keys are ignored.
            int SubHeaderMarker = 0;
            double temp;
            // Local copy of the analysis method used while parsing loads, so the Analysis Method
            // line must come before the load blocks to take effect.
            bool refined_analysis_flag = false;



            // Joins the folder and file name with a backslash, the Windows separator, so a folder
            // X gives X\Analysis.ccd.
            FullPath = string.Format(@"{0}\Analysis.ccd", Path);
            
            try
            {
                // Any open failure is reported through gMessageText and a false return, not an
                // exception.
                InputFile = File.OpenText(FullPath);
            }
            catch (Exception ex)
            {
                gMessageText = "Could not open Analysis File for reading";
                return false;
            }

            while (!(InputFile.EndOfStream))
            {
                LineRead = InputFile.ReadLine();

                // The length test guards the index, so a blank line goes to the key/value branch
                // instead of throwing.
                if (Convert.ToBoolean(LineRead.Length > 0 && LineRead[0] == '*'))
                {
                    // Headers need an exact, case-sensitive match to change the section. A '*'
                    // line that matches none keeps the previous section, so the keys after it are
                    // still read as part of that section.
                    if (LineRead.Equals(ColumnDefines.InputHeaders[0]))
                    {//*UNITS
                        SubHeaderMarker = 1;
                    }
                    else if (LineRead.Equals(ColumnDefines.InputHeaders[1]))
                    {//*CONTROL
                        SubHeaderMarker = 2;
                    }
                    else if (LineRead.Equals(ColumnDefines.InputHeaders[2]))
                    {//*MATERIALS
                        SubHeaderMarker = 3;
                    }
                    else if (LineRead.Equals(ColumnDefines.InputHeaders[3]))
                    {//*SLENDERNESS
                        SubHeaderMarker = 4;
                    }
                    else if (LineRead.Equals(ColumnDefines.InputHeaders[4]))
                    {//*STEEL
                        SubHeaderMarker = 5;
                    }
                    else if (LineRead.Equals(ColumnDefines.InputHeaders[5]))
                    {//*LOADS
                        SubHeaderMarker = 6;
                    }
                    else if (LineRead.Equals(ColumnDefines.InputHeaders[6]))
                    {//*PROJECT_INFO
                        SubHeaderMarker = 7;
                    }
                    else if (LineRead.Equals(ColumnDefines.InputHeaders[7]))
                    {//*DESIGNER
                        SubHeaderMarker = 8;
                    }
                }
                else
                {

                    // GetEqString takes the line by reference and returns the value part. The key
                    // comparisons below use LineRead as it stands after this call. A null result
                    // skips the line.
                    string equalSubstring = theApp.GetEqString(ref LineRead);
                    if (equalSubstring != null)
                    {
                        switch (SubHeaderMarker)
                        {
                            case 1:    //*Units
                                // Each unit key is mapped to an id and stored in the static
                                // ColumnDefines.com.units table, so every user of that table sees
                                // the change, not only this object. An unrecognised unit string
                                // stores 0.
                                if (LineRead.Equals(ColumnDefines.InputUnits[0]))
                                {//Concrete Strength Unit 16
                                    ColumnDefines.com.units[2] = (short)GetUnitIntegerForce(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[1]))
                                {//Concrete Dimension Unit 17
                                    ColumnDefines.com.units[0] = (short)GetUnitIntegerLength(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[2]))
                                {//Rebar Strength Unit 18
                                    ColumnDefines.com.units[4] = (short)GetUnitIntegerForce(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[3]))
                                {//Rebar Dimension Unit 19
                                    ColumnDefines.com.units[5] = (short)GetUnitIntegerLength(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[4]))
                                {//Rebar Placement Unit 21
                                    ColumnDefines.com.units[9] = (short)GetUnitIntegerLength(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[5]))
                                {//Load Unit 22
                                    ColumnDefines.com.units[8] = (short)GetUnitIntegerForce(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[6]))
                                {//Load Unit 23
                                    ColumnDefines.com.units[10] = (short)GetUnitIntegerLength(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[7]))
                                {// Fire Load Unit
                                    ColumnDefines.com.units[13] = (short)GetUnitIntegerForce(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputUnits[8]))
                                {//Fire Load Unit
                                    // UpdateUnitsValue runs only when this last unit key is read.
                                    // Unit keys placed after it in the file are stored without a
                                    // further update, and a file without this key never triggers
                                    // it.
                                    ColumnDefines.com.units[14] = (short)GetUnitIntegerLength(equalSubstring);
                                    theApp.UpdateUnitsValue();
                                }
                                break;


                            case 2:    //*Control
                                if (LineRead.Equals(ColumnDefines.InputControl[0]))
                                {//Calculation Method 0
                                    c2in.method = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputControl[1]))
                                {//Column Type 1
                                    c2in.type = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputControl[2]))
                                {//Analysis Method 2
                                    // Keeps the character code of the first letter. Any value not
                                    // starting with 'R' counts as approximate, and an empty value
                                    // throws IndexOutOfRangeException.
                                    RefinedAnalysisFlag = equalSubstring[0];
                                    if (Convert.ToBoolean(RefinedAnalysisFlag == (int)'R'))
                                    {//refined
                                        refined_analysis_flag = true;
                                    }
                                    else
                                    {//approximate
                                        refined_analysis_flag = false;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputControl[3]))
                                {//Calculation Option 16
                                    c2in.sol_opt = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputControl[4]))
                                {//Column Shape 17
                                    c2in.shape = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputControl[5]))
                                {//Output 51
                                    c2in.output = equalSubstring;
                                }

                                break;


                            case 3:     //Materials*
                                if (LineRead.Equals(ColumnDefines.InputMat[0]))
                                {//Material Number     1
                                    // Fy, Es, Fc and the bar Fs all get the same CONV4 / CONV5 /
                                    // CONV5 factor, and reading Fy also sets number to 1.
                                    c2in.number = 1;
                                    temp = double.Parse(equalSubstring) * ColumnDefines.CONV4 / ColumnDefines.CONV5 / ColumnDefines.CONV5;
                                    c2in.Fy = temp;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputMat[1]))
                                {//Material Number     1
                                    temp = double.Parse(equalSubstring) * ColumnDefines.CONV4 / ColumnDefines.CONV5 / ColumnDefines.CONV5;
                                    c2in.Es = temp;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputMat[2]))
                                {//Width          1
                                    temp = double.Parse(equalSubstring);
                                    // The lengths b, cover, h and inc are multiplied by CONV10,
                                    // the factor SolveEntryPoint divides out again for b and h.
                                    c2in.b = temp * ColumnDefines.CONV10;
                                }

                                else if (LineRead.Equals(ColumnDefines.InputMat[3]))
                                {//Material Number     1
                                    temp = double.Parse(equalSubstring) * ColumnDefines.CONV4 / ColumnDefines.CONV5 / ColumnDefines.CONV5;
                                    c2in.Fc = temp;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputMat[4]))
                                {//Material Number     1
                                    // Wc uses its own factor, CONV8 divided by CONV9 three times,
                                    // unlike the stress values.
                                    temp = double.Parse(equalSubstring) * ColumnDefines.CONV8 / ColumnDefines.CONV9 / ColumnDefines.CONV9 / ColumnDefines.CONV9;
                                    c2in.Wc = temp;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputMat[5]))
                                {//Material Number     1
                                    temp = double.Parse(equalSubstring);
                                    c2in.cover = temp * ColumnDefines.CONV10;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputMat[6]))
                                {//Height(diamater)          1
                                    temp = double.Parse(equalSubstring);
                                    c2in.h = temp * ColumnDefines.CONV10;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputMat[7]))
                                {//Incremnt(radius)          1
                                    temp = double.Parse(equalSubstring);
                                    c2in.inc = temp * ColumnDefines.CONV10;
                                }

                                break;


                            case 4:    //Slenderness*
                                if (LineRead.Equals(ColumnDefines.InputSlender[0]))
                                {//braced X72
                                    // The braced flags are kept as text and compared later against
                                    // exactly "N" or "Y". The Slenderness section must come before
                                    // the load blocks so those comparisons see them.
                                    c2in.kl.braced[0] = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSlender[1]))
                                {//braced Y72 
                                    c2in.kl.braced[1] = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSlender[2]))
                                {//unbraced X72
                                    temp = double.Parse(equalSubstring);
                                    // Unbraced lengths are scaled by CONV0, the same factor that
                                    // is combined with CONV2 for the moments.
                                    c2in.kl.Lu[0] = temp * ColumnDefines.CONV0;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSlender[3]))
                                {//unbraced Y72
                                    temp = double.Parse(equalSubstring);
                                    c2in.kl.Lu[1] = temp * ColumnDefines.CONV0;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSlender[4]))
                                {//Kb X X126
                                    // The K values are stored unscaled.
                                    c2in.kl.Kb[0] = double.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSlender[5]))
                                {//Kb Y X126
                                    c2in.kl.Kb[1] = double.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSlender[6]))
                                {//Kouter X126
                                    c2in.kl.Ks[0] = double.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSlender[7]))
                                {//Kouter Y X126
                                    c2in.kl.Ks[1] = double.Parse(equalSubstring);
                                }

                                break;

                            case 5:    //Steel*
                                if (LineRead.Equals(ColumnDefines.InputSteel[0]))
                                {//tie size      1
                                    c2in.tie.desig = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[1]))
                                {//diameter      1
                                    temp = ColumnDefines.CONV10;
                                    // Tie diameter uses CONV10 and tie area uses CONV10 squared,
                                    // because an area scales with the square of a length factor.
                                    // The main bar diameter and area below follow the same
                                    // pattern.
                                    c2in.tie.diam = double.Parse(equalSubstring) * ColumnDefines.CONV10;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[2]))
                                {//area          1
                                    c2in.tie.area = double.Parse(equalSubstring) * ColumnDefines.CONV10 * ColumnDefines.CONV10;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[3]))
                                {//Uniformn      1
                                    c2in.uniform = equalSubstring;
                                }

                                else if (LineRead.Equals(ColumnDefines.InputSteel[4]))
                                {//Bar Face  32
                                    // BarFace[0] and BarFace[1] come from separate keys and feed
                                    // the symmetry and count checks in VerifyInputs.
                                    c2in.BarFace[0] = (short)Int32.Parse(equalSubstring);
                                }

                                else if (LineRead.Equals(ColumnDefines.InputSteel[5]))
                                {//Tension  25
                                    // Only the first character of the value is kept, and an empty
                                    // value throws.
                                    c2in.bar_ten[0] = equalSubstring[0];
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[6]))
                                {//bar size      1
                                    c2in.bar.desig = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[7]))
                                {//diameter      1
                                    c2in.bar.diam = double.Parse(equalSubstring) * ColumnDefines.CONV10;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[8]))
                                {//area          1
                                    c2in.bar.area = double.Parse(equalSubstring) * ColumnDefines.CONV10 * ColumnDefines.CONV10;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[9]))
                                {//number        2
                                    // Parsed as int and then cast to short, which in an unchecked
                                    // context wraps values outside the short range.
                                    c2in.BarTotal = (short)Int32.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[10]))
                                {//Bar Face  32
                                    c2in.BarFace[1] = (short)Int32.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputSteel[11]))
                                {//bar Fs          1
                                    temp = double.Parse(equalSubstring) * ColumnDefines.CONV4 / ColumnDefines.CONV5 / ColumnDefines.CONV5;
                                    c2in.Fs = temp; ;
                                }

                                break;

                            case 6://Loads
                                if (LineRead.Equals(ColumnDefines.InputLoads[0]))
                                {//Load Id
                                    // Every load key writes into cmb[LoadNum] or load[LoadNum], so
                                    // all keys of one combination must come before that block's
                                    // closing Y Bottom key.
                                    c2in.cmb[LoadNum].LoadId = Int32.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[1]))
                                {//Description
                                    c2in.cmb[LoadNum].descr = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[2]))
                                {//Analyze?
                                    c2in.cmb[LoadNum].active = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[3]))
                                {//Beta d,x
                                    // Under refined analysis the Beta d values are set to 0 and
                                    // the file value is not parsed at all.
                                    if (refined_analysis_flag == true)
                                    {
                                        c2in.cmb[LoadNum].Bdb[0] = 0.0;
                                    }
                                    else
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.cmb[LoadNum].Bdb[0] = temp;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[4]))
                                {//Beta d,y
                                    if (refined_analysis_flag == true)
                                    {
                                        c2in.cmb[LoadNum].Bdb[1] = 0.0;
                                    }
                                    else
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.cmb[LoadNum].Bdb[1] = temp;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[5]))
                                {//Beta s,x
                                    // The sway values (Beta s, Pratio and the sway moments) are
                                    // read only under approximate analysis on an axis whose braced
                                    // flag is exactly "N". Otherwise 0 is stored, so braced[0] =
                                    // "Y" gives Bds[0] = 0 whatever the file says.
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[0].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.cmb[LoadNum].Bds[0] = temp;
                                    }
                                    else
                                    {
                                        c2in.cmb[LoadNum].Bds[0] = 0.0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[6]))
                                {//Beta s,y
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[1].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.cmb[LoadNum].Bds[1] = temp;
                                    }
                                    else
                                    {
                                        c2in.cmb[LoadNum].Bds[1] = 0.0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[7]))
                                {//Pratio X
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[0].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.cmb[LoadNum].pratio[0] = temp;
                                    }
                                    else
                                    {
                                        c2in.cmb[LoadNum].pratio[0] = 0.0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[8]))
                                {//Pratio Y
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[1].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.cmb[LoadNum].pratio[1] = temp;
                                    }
                                    else
                                    {
                                        c2in.cmb[LoadNum].pratio[1] = 0.0;
                                    }
                                }

                                else if (LineRead.Equals(ColumnDefines.InputLoads[9]))
                                {//Axial Load, P,d
                                    // Axial loads are scaled by CONV2 and moments by CONV2 times
                                    // CONV0.
                                    temp = double.Parse(equalSubstring);
                                    c2in.load[LoadNum].axial[0] = temp * ColumnDefines.CONV2;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[10]))
                                {//M^top_d,x
                                    temp = double.Parse(equalSubstring);
                                    c2in.load[LoadNum].mtopb[0] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[11]))
                                {//M^top_d,y
                                    temp = double.Parse(equalSubstring);
                                    c2in.load[LoadNum].mtopb[1] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[12]))
                                {//M^bot_d,x
                                    temp = double.Parse(equalSubstring);
                                    c2in.load[LoadNum].mbotb[0] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[13]))
                                {//M^bot_d,y
                                    temp = double.Parse(equalSubstring);
                                    c2in.load[LoadNum].mbotb[1] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[14]))
                                {//Axial Load, P,s
                                    // The sway axial load is set to 0 under refined analysis or
                                    // when both axes are braced "Y". One axis not marked "Y" is
                                    // enough to keep it, so braced "Y" and "N" reads the value.
                                    if ((refined_analysis_flag == true) || ((c2in.kl.braced[0].Equals("Y")) && (c2in.kl.braced[1].Equals("Y"))))
                                    {
                                        c2in.load[LoadNum].axial[1] = 0.0;
                                    }
                                    else
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.load[LoadNum].axial[1] = temp * ColumnDefines.CONV2;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[15]))
                                {//M^top_s,x
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[0].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.load[LoadNum].mtops[0] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                    }
                                    else
                                    {
                                        c2in.load[LoadNum].mtops[0] = 0.0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[16]))
                                {//M^top_s,y
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[1].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.load[LoadNum].mtops[1] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                    }
                                    else
                                    {
                                        c2in.load[LoadNum].mtops[1] = 0.0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[17]))
                                {//M^bot_s,x
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[0].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.load[LoadNum].mbots[0] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                    }
                                    else
                                    {
                                        c2in.load[LoadNum].mbots[0] = 0.0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[18]))
                                {//M^bot_s,y
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[1].Equals("N")))
                                    {
                                        temp = double.Parse(equalSubstring);
                                        c2in.load[LoadNum].mbots[1] = temp * ColumnDefines.CONV2 * ColumnDefines.CONV0;
                                    }
                                    else
                                    {
                                        c2in.load[LoadNum].mbots[1] = 0.0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[19]))
                                {//Transeverse Load Lenth - X Top
                                    // Transverse entries are parsed as integers, so a decimal
                                    // value throws FormatException.
                                    c2in.load[LoadNum].Transverse[0][0] = Int32.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[20]))
                                {//Transeverse Load Lenth - X Bottom
                                    c2in.load[LoadNum].Transverse[0][1] = Int32.Parse(equalSubstring);
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[21]))
                                {//Transeverse Load Length - Y Top
                                    // The Y transverse entries follow the same
                                    // approximate-analysis and braced "N" test as the sway values,
                                    // and are 0 otherwise.
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[0].Equals("N")))
                                    {
                                        c2in.load[LoadNum].Transverse[1][0] = Int32.Parse(equalSubstring);
                                    }
                                    else
                                    {
                                        c2in.load[LoadNum].Transverse[1][0] = 0;
                                    }
                                }
                                else if (LineRead.Equals(ColumnDefines.InputLoads[22]))
                                {//Transeverse Load Length - Y Bottom
                                    if ((refined_analysis_flag == false) && (c2in.kl.braced[1].Equals("N")))
                                    {
                                        c2in.load[LoadNum].Transverse[1][1] = Int32.Parse(equalSubstring);
                                    }
                                    else
                                    {
                                        c2in.load[LoadNum].Transverse[1][1] = 0;
                                    }

                                    // This key closes a load block. The combination index and
                                    // MaxNumColumns advance only here, so a block without this key
                                    // is overwritten by the next block.
                                    MaxNumColumns++;
                                    LoadNum++;
                                }
                                break;
                            case 7://project info
                                if (LineRead.Equals(ColumnDefines.ProjectInfo[0]))
                                {//Job
                                    // Project info values are stored as raw strings with no
                                    // conversion.
                                    c2in.JobInfo.Job = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.ProjectInfo[1]))
                                {//Column ID
                                    c2in.JobInfo.ColumnID = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.ProjectInfo[2]))
                                {//Description
                                    c2in.JobInfo.Description = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.ProjectInfo[3]))
                                {//Designer
                                    c2in.JobInfo.DesignedBy = equalSubstring;
                                }
                                else if (LineRead.Equals(ColumnDefines.ProjectInfo[4]))
                                {//Date
                                    c2in.JobInfo.FileName = equalSubstring;
                                }
                                break;
                            // Section 0 and the Designer section (8) land here, so keys before the
                            // first header and keys under Designer are ignored.
                            default:
                                break;
                        }
                    }
                }


            }


            InputFile.Close();
            // Halves eps until adding it to 1.0 no longer changes the sum. With IEEE double
            // rounding the loop stops at eps = 2^-53, about 1.1e-16, because 1 + 2^-52 is still
            // above 1 but 1 + 2^-53 rounds back to 1.
            eps = 1.0;
            do
            {
                eps = eps / 2.0;
                temp = 1.0 + eps;
            }
            while (temp > 1.0);


            // Runs only after a successful read, so its warnings reflect the values just parsed.
            // It never makes ReadInputFile return false.
            VerifyInputs();

            return true;

        }

        /// <summary>
        /// Checks the parsed input and writes a warning to gMessageText for each rule broken. Each
        /// write replaces the previous one, so only the text of the last failing check remains.
        /// Nothing here rejects the input. It also zeroes the face counts for shapes that are not
        /// rectangular.
        /// </summary>
        private void VerifyInputs()
        {
            if (c2in.type[0] == 'T')
            {
                // The length test keeps two-character sizes such as "#9" out, since "#9" sorts
                // after "#10" as text. Among three-character sizes, "#11", "#14" and "#18" compare
                // greater than "#10" and trigger the warning, while "#10" does not.
                if (c2in.tie.desig.Equals("#3")
                    && (c2in.bar.desig.Length == 3)
                    && (String.Compare(c2in.bar.desig, "#10") > 0))
                {
                    gMessageText = "WARNING - ACI 7.10.5.1: At Least #4 Tie is Required for #11, #14, #18, and Bundled Bars";
                }
            }

            // The layout and bar-count checks apply only when the solution option starts with 'C'.
            if (c2in.sol_opt[0] == 'C')
            {
                // check if bars are generated symmetricel about X-Y axis
                if (c2in.shape[0] == 'R')
                {
                    // An odd count on either face warns, so BarFace values 5 and 6 give this
                    // warning.
                    if (Convert.ToBoolean(c2in.BarFace[0] % 2) || Convert.ToBoolean(c2in.BarFace[1] % 2))
                        gMessageText = "WARNING - Bars Should Be Symmetrical about Both X Axis and Y Axis";
                    // For example, BarFace values 6 and 6 expect a BarTotal of 8, and a BarTotal
                    // of 10 warns.
                    if ((c2in.BarFace[0] + c2in.BarFace[1] - 4) != c2in.BarTotal)
                        gMessageText = "WARNING - (Bars in X + Bars in Y - 4) Should Equal to Number of Bars";
                    if (Convert.ToBoolean(c2in.BarTotal % 2))
                        gMessageText = "WARNING - Bars Should Be Symmetrical about Both X Axis and Y Axis";

                    // Uniform placement 'X' allows at most 4 on BarFace[1], and 'Y' allows at most
                    // 4 on BarFace[0].
                    if ((c2in.uniform[0] == 'X' && c2in.BarFace[1] > 4) || (c2in.uniform[0] == 'Y' && c2in.BarFace[0] > 4))
                        gMessageText = "WARNING - Bars along X or Y Faces not Compatible with Bar Placement Choice";
                }//Shape = Rectangle

                // at least 4 longitudinal bars in tied columns
                if (c2in.type[0] == 'T' && c2in.BarTotal < 4)
                {
                    gMessageText = "WARNING - ACI 10.9.2: Minimum 4 Bars are Required for Rectangular or Circular Ties";
                }
                // ACI 10.9.2 requires at least 6 longitudinal bar in spiral columns
                if (c2in.type[0] == 'S' && c2in.BarTotal < 6)
                {
                    gMessageText = "WARNING - ACI 10.9.2: Minimum 6 Bars are Required for Spirals";
                }
            }

            // This runs for every solution option: any shape not starting with 'R' has both face
            // counts reset to 0, so the per-face counts read from the file are discarded.
            if (c2in.shape[0] != 'R')
            {
                c2in.BarFace[1] = c2in.BarFace[0] = 0;
            }
        }

        /// <summary>
        /// Maps a force unit name to its ColumnDefines id by exact, case-sensitive match. For
        /// example, "kN" matches neither "N" nor "KN" and yields 0, the value returned for any
        /// unknown name.
        /// </summary>
        private int GetUnitIntegerForce(string Units)
        {
            int IdNum = 0;
            if (Units == "Lb")
                IdNum = ColumnDefines.C_UNITS_LB;
            else if (Units =="K")
                IdNum = ColumnDefines.C_UNITS_K;
            else if (Units == "T")
                IdNum = ColumnDefines.C_UNITS_T;
            else if (Units == "kgf")
                IdNum = ColumnDefines.C_UNITS_KGF;
            else if (Units == "N")
                IdNum = ColumnDefines.C_UNITS_N;
            else if (Units == "KN")
                IdNum = ColumnDefines.C_UNITS_KN;
            else if (Units == "MT")
                IdNum = ColumnDefines.C_UNITS_MT;

            return IdNum;
        }
        /// <summary>
        /// Maps length unit names the same way. Case matters, so "in" or a lower-case "m" falls
        /// through to 0.
        /// </summary>
        private int  GetUnitIntegerLength(string Units)
        {
            int IdNum = 0;
            if (Units == "In")
                IdNum = ColumnDefines.C_UNITS_IN;
            else if (Units == "Ft")
                IdNum = ColumnDefines.C_UNITS_FT;
            else if (Units == "mm")
                IdNum = ColumnDefines.C_UNITS_MM;
            else if (Units == "cm")
                IdNum = ColumnDefines.C_UNITS_CM;
            else if (Units == "M")
                IdNum = ColumnDefines.C_UNITS_M;

            return IdNum;
        }



    }

}
