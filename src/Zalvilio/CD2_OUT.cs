/*
 * Renders the results of one column run as a rich-text report. It writes a description line and
 * then sections for code and method, materials, column geometry, loads, reinforcement, optional
 * section properties, optional capacity under tension, a factor summary and a capacity summary,
 * and it ends with a governing-load verdict. All data is read from one ColumnCalcs object, whose
 * input block, section results and per-combination results must already be filled. Every section
 * goes through the same RTF builder by way of CustomRTFReport table helpers. getOff first turns
 * single-character option codes into the words used in the header and in the verdict. Stored
 * values are divided by ColumnDefines conversion constants before formatting, and each unit row is
 * built from the matching abbreviations.
 */
using CysaRio.ColumnDesign.Source;
using RTF;
using System;
using System.Drawing;

namespace CysaRio.ColumnDesign.Zalvilio
{
    /// <summary>
    /// Static report writer with no instance state; the only shared data is the Y/N lookup table.
    /// </summary>
    public class CD2_OUT
    {
        /// <summary>
        /// Maps an integer flag to a label: 0 gives N, and 1, 2 or 3 give Y. Transverse-load and
        /// slenderness flags are looked up here, so they must stay within 0 to 3 or the indexing
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static string[] yncode = { "N", "Y", "Y", "Y" };

        /// <summary>
        /// Fills the four header labels from the first character of each option string. Any code
        /// but 'D' reads as CHECK and any but 'T' reads as SPIRAL. A shape code other than R, S or
        /// C leaves shapeOff as the caller passed it. An analysis flag other than P or L reads as
        /// REFINED. solOff is used again in the final OK/NG line.
        /// </summary>
        private static void getOff(ref string solOff, ref string typeOff, ref string shapeOff, ref string pdOff, ColumnCalcs ColumnCalcsObj)
        {
            solOff = ((ColumnCalcsObj.c2in.sol_opt[0] == 'D') ? "DESIGN" : "CHECK");
            typeOff = ((ColumnCalcsObj.c2in.type[0] == 'T') ? "TIED" : "SPIRAL");
            if (ColumnCalcsObj.c2in.shape[0] == 'R')
                shapeOff = "RECTANGULAR";
            else if (ColumnCalcsObj.c2in.shape[0] == 'S')
                shapeOff = "SQUARE";
            else if (ColumnCalcsObj.c2in.shape[0] == 'C')
                shapeOff = "CIRCULAR";

            // RefinedAnalysisFlag is a char compared directly, while the other options are strings
            // read by their first character.
            if (ColumnCalcsObj.RefinedAnalysisFlag == 'P')
                pdOff = "PDELTA";
            else if (ColumnCalcsObj.RefinedAnalysisFlag == 'L')
                pdOff = "LINEAR";
            else
                pdOff = "REFINED";

        }

        /* PRINT RESULTS OF COLUMN RUN */
        internal static void cd2_out(int numcomb, int[] act, int crt, ColumnCalcs ColumnCalcsObj, RTFBuilderbase sb)
        {
            #region variable define
            // numcomb bounds every load loop, act holds one zero or nonzero flag per combination,
            // and crt decides whether anything is written.
            int i, n1;
            string solOff = "";
            string pdOff = "";
            string typeOff = "";
            string shapeOff = "";
            // Labels are resolved once here because solOff is needed again at the very end for the
            // verdict line.
            getOff(ref solOff, ref typeOff, ref shapeOff, ref pdOff, ColumnCalcsObj);

            double ft, kips, in2, in3, ksi, kcf;
            // Per-axis reduction factors for the tension case; only section G uses them, to scale
            // nominal values.
            double phix = ColumnCalcsObj.sec.Phit[0];
            double phiy = ColumnCalcsObj.sec.Phit[1];
            #endregion

            // Convert.ToBoolean is true for any nonzero int, so the report is produced only when
            // crt is 0 or 2. Any other value, such as 1, returns without writing anything.
            if (!Convert.ToBoolean(crt) || crt == 2)
            {
                #region RTF GENERATE
                // The job description is printed as a bold title before the first table.
                string sPara = string.Format("DESCRIPTION : {0}", ColumnCalcsObj.c2in.JobInfo.Description);
                sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append(sPara);
                sb.AppendPara();
                #region A header
                // Table columns
                string[] paras = new string[]{ "CODE",  "METHOD",  "MODE", "TYPE", "SHAPE", "ANALYSIS" };
                // The header row and the value row both hold six cells, so each label sits over
                // its value.
                BeamDesign.CustomRTFReport.AddHeader(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] { "ACI 2011", string.Format("{0:S10}", "STRENGTH"), string.Format("{0:S8}", solOff), string.Format("{0:S8}", typeOff),
                                    string.Format("{0:S12}", shapeOff), string.Format("{0:S8}", pdOff) };
                // Table rows
                BeamDesign.CustomRTFReport.AddRowInput(sb, GlobalVariables.COLORWHITE, true, paras);

                #endregion

                #region B material
                sb.Reset();
                sb.AppendLine();
                sb.Reset();
                sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("MATERIAL DATA");
                sb.AppendPara();
                // The RTF groups {\sub ...} and {\super ...} render subscripts and superscripts
                // inside the cell text.
                paras = new string[]{ "F{\\sub y}",  "E{\\sub s}",  "F'{\\sub c}", "W{\\sub c}", "E{\\sub c}" };
                BeamDesign.CustomRTFReport.AddHeader(sb, GlobalVariables.COLORWHITE, true, paras);
                // Unit row: the three stresses and Ec use force over length squared, and unit
                // weight uses force over length cubed, which matches the divisors computed just
                // below.
                paras = new string[] { string.Format("{0:S3}/{1:S3}", ColumnDefines.ABBR4, ColumnDefines.ABBR5 + "{\\super 2}"), 
                                     string.Format("{0:S3}/{1:S3}", ColumnDefines.ABBR4, ColumnDefines.ABBR5 + "{\\super 2}"),
                                     string.Format("{0:S3}/{1:S3}", ColumnDefines.ABBR4, ColumnDefines.ABBR5 + "{\\super 2}"),
                                     string.Format("{0:S3}/{1:S3}", ColumnDefines.ABBR8, ColumnDefines.ABBR9 + "{\\super 3}"),
                                     string.Format("{0:S3}/{1:S3}", ColumnDefines.ABBR4, ColumnDefines.ABBR5 + "{\\super 2}") };
                BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                // Display divisors are built the same way as the unit labels: force over length
                // squared for ksi and force over length cubed for kcf. Example: if CONV4 were 1000
                // and CONV5 were 10, ksi would be 10, and a stored Fy of 600 would print as
                // 60.000. ksi stays in scope and section G reuses it.
                ksi = ColumnDefines.CONV4 / ColumnDefines.CONV5 / ColumnDefines.CONV5;
                kcf = ColumnDefines.CONV8 / ColumnDefines.CONV9 / ColumnDefines.CONV9 / ColumnDefines.CONV9;
                paras = new string[] { string.Format ("{0:F3}", ColumnCalcsObj.c2in.Fy / ksi),
                                     string.Format("{0:F3}", ColumnCalcsObj.c2in.Es / ksi),
                                     string.Format("{0:F3}",ColumnCalcsObj.c2in.Fc / ksi),
                                     string.Format("{0:F3}", ColumnCalcsObj.c2in.Wc / kcf),
                                     string.Format("{0:F3}", ColumnCalcsObj.mat.Ec / ksi) };

                BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                #endregion

                #region C column data
                sb.Reset();
                sb.AppendLine();
                sb.Reset();
                sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("COLUMN DATA");
                sb.AppendPara();

                // COLUMN DATA uses its own header helpers: first a group row that places X AXIS
                // and Y AXIS over their columns, then a twelve-cell element row.
                paras = new string[] { " COLUMN", "", "", "", "", "   X", "AXIS", "", "", "   Y", "AXIS", "" };
                BeamDesign.CustomRTFReport.AddColumnDataHeader(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] { "ID", "WIDTH", "DEPTH", "COVER", "BRACED", "L{\\sub u}", "K{\\sub b}", "K{\\sub s}", "BRACED", "L{\\sub u}", "K{\\sub b}", "K{\\sub s}" };
                BeamDesign.CustomRTFReport.AddColumnDataElements(sb, GlobalVariables.COLORWHITE, true, paras);


                // in2 and in3 are reused with other meanings in later sections and are reassigned
                // before each use. Here in2 converts section dimensions and in3 converts unbraced
                // lengths, each matching its unit label.
                in2 = ColumnDefines.CONV10;
                in3 = ColumnDefines.CONV0;
                paras = new string[] { "", string.Format("{0}", ColumnDefines.ABBR10),
                                     string.Format("{0}", ColumnDefines.ABBR10),
                                     string.Format("{0}", ColumnDefines.ABBR10),
                                     "",
                                     string.Format("{0}", ColumnDefines.ABBR0),
                                     "","","",
                                     string.Format("{0}", ColumnDefines.ABBR0),
                                     "","" };
                BeamDesign.CustomRTFReport.AddRowColumnData(sb, GlobalVariables.COLORWHITE, true, paras);
                // Index 0 of braced, Lu, Kb and Ks belongs to the X axis and index 1 to the Y
                // axis. braced is printed as stored, without the yncode lookup.
                paras = new string[] { string.Format("{0}", ColumnCalcsObj.c2in.number),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.b / in2),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.h / in2),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.cover / in2),
                                    string.Format("{0}", ColumnCalcsObj.c2in.kl.braced[0]),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.kl.Lu[0] / in3),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.kl.Kb[0]),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.kl.Ks[0]),
                                    string.Format("{0}", ColumnCalcsObj.c2in.kl.braced[1]),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.kl.Lu[1] / in3),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.kl.Kb[1]),
                                    string.Format("{0:F2}", ColumnCalcsObj.c2in.kl.Ks[1])
                                  };
                BeamDesign.CustomRTFReport.AddRowColumnData(sb, GlobalVariables.COLORWHITE, true, paras);
                #endregion

                #region D loading
                sb.Reset();
                sb.Reset();
                sb.AppendLine();
                sb.Reset();
                sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("LOAD DATA");
                sb.AppendPara();
                // The heading holds thirteen cells to match each load row: id, axis, five nonsway
                // values, five sway values and the axial ratio.
                paras = new string[] {
                    "LOAD",  "",  "-------",  "-------",  "NONSWAY", "CASE",  "-------",
                    "-------",  "SWAY",  "CASE",  "-------", "-------",  ""
                };
                BeamDesign.CustomRTFReport.AddLoadHeading(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] {  "ID",  "AXIS",  "AXIAL",  "TRANS",  "MTOP",  "MBOT",
                                "{\\f30\\fs20 "+GlobalVariables.BetaSymbol+"}{\\sub d}",  "AXIAL",  "TRANS",  "MTOP",  "MBOT",
                                "{\\f30\\fs20 "+GlobalVariables.BetaSymbol+"}{\\sub d}",  "{\\f30\\fs20 "+GlobalVariables.SigmaSymbol+"}P{\\sub u}/{\\f30\\fs20 "+GlobalVariables.SigmaSymbol+"}P{\\sub c}"
                };
                BeamDesign.CustomRTFReport.AddLoadElements(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] { "",  "", string.Format ("{0}", ColumnDefines.ABBR2), "",
                                      string.Format("{0} - {1}", ColumnDefines.ABBR2, ColumnDefines.ABBR0), 
                                      string.Format("{0} - {1}", ColumnDefines.ABBR2, ColumnDefines.ABBR0), "",
                                      string.Format("{0}", ColumnDefines.ABBR2), "",
                                      string.Format("{0} - {1}", ColumnDefines.ABBR2, ColumnDefines.ABBR0), 
                                      string.Format("{0} - {1}", ColumnDefines.ABBR2, ColumnDefines.ABBR0), "",  "" };
                BeamDesign.CustomRTFReport.AddLoadRow(sb, GlobalVariables.COLORWHITE, true, paras);
                // Moments are divided by the product of the force and length constants, which
                // matches the force-length unit label. Axial values use the force constant alone.
                kips = ColumnDefines.CONV2 * ColumnDefines.CONV0;
                // cmb, load and act are indexed by the same i, so each must hold at least numcomb
                // entries. An inactive combination (act[i] == 0) is skipped entirely and writes no
                // description and no rows.
                for (i = 0; i < numcomb; ++i)
                {

                    if (Convert.ToBoolean(act[i]))
                    {
                        string[] arr = new string[] { string.Format("DESCRIPTION : {0}", ColumnCalcsObj.c2in.cmb[i].descr) };
                        // Each active combination opens with its description line, followed by its
                        // X and Y rows.
                        BeamDesign.CustomRTFReport.Description(sb, GlobalVariables.COLORWHITE, true, arr);
                        #region compute Pratio
                        // Total axial force is the absolute sum of the nonsway and sway parts. It
                        // is computed once here and shared by the X and Y ratio calculations.
                        double f = Math.Abs(ColumnCalcsObj.c2in.load[i].axial[0] + ColumnCalcsObj.c2in.load[i].axial[1]);
                        double pratio;
                        // A nonzero user ratio is printed as given. Otherwise the ratio is f over
                        // the smaller of Pcb and Pcs, where Pcs counts only when it is above DTOL,
                        // and the result is capped at 99.99. Example: f = 300, Pcb = 1000 and Pcs
                        // = 600 give 300/600 = 0.50; with Pcs at 0 the divisor stays 1000 and the
                        // ratio is 0.30. A zero Pcb with a nonzero f gives infinity, which the cap
                        // turns into 99.99.
                        if (!Convert.ToBoolean(ColumnCalcsObj.c2in.cmb[i].pratio[0]))
                        {
                            pratio = ColumnCalcsObj.sec.Pcb[0];
                            if (ColumnCalcsObj.sec.Pcs[0] > ColumnDefines.DTOL)
                                pratio = Math.Min(pratio, ColumnCalcsObj.sec.Pcs[0]);
                            pratio = f / pratio;
                            pratio = Math.Min(pratio, 99.99);
                        }
                        else
                        {
                            pratio = ColumnCalcsObj.c2in.cmb[i].pratio[0];
                        }
                        // Axial columns follow the case, not the axis, so the X and Y rows show
                        // the same axial numbers. Moments and Bd values use index 0 here and index
                        // 1 in the Y row, and Transverse[case][axis] goes through yncode.
                        paras = new string[] { string.Format("{0}", ColumnCalcsObj.c2in.cmb[i].LoadId), "X",
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].axial[0] / ColumnDefines.CONV2),
                     string.Format("{0}", yncode[ColumnCalcsObj.c2in.load[i].Transverse[0][0]]),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mtopb[0] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mbotb[0] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.cmb[i].Bdb[0]),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].axial[1] / ColumnDefines.CONV2),
                     string.Format("{0}", yncode[ColumnCalcsObj.c2in.load[i].Transverse[1][0]]),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mtops[0] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mbots[0] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.cmb[i].Bds[0]),
                     string.Format("{0:F2}", pratio) };
                        BeamDesign.CustomRTFReport.AddLoadRow(sb, GlobalVariables.COLORWHITE, true, paras);


                        #region y direction
                        // Same rule as the X row, but with the Y-axis capacities and the Y user
                        // ratio, and with the same f.
                        if (!Convert.ToBoolean(ColumnCalcsObj.c2in.cmb[i].pratio[1]))
                        {
                            pratio = ColumnCalcsObj.sec.Pcb[1];
                            if (ColumnCalcsObj.sec.Pcs[1] > ColumnDefines.DTOL)
                                pratio = Math.Min(pratio, ColumnCalcsObj.sec.Pcs[1]);
                            pratio = f / pratio;
                            pratio = Math.Min(pratio, 99.99);
                        }
                        else
                        {
                            pratio = ColumnCalcsObj.c2in.cmb[i].pratio[1];
                        }
                        paras = new string[] { string.Format("{0}", ColumnCalcsObj.c2in.cmb[i].LoadId), "Y",
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].axial[0] / ColumnDefines.CONV2),
                     string.Format("{0}", yncode[ColumnCalcsObj.c2in.load[i].Transverse[0][1]]),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mtopb[1] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mbotb[1] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.cmb[i].Bdb[1]),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].axial[1] / ColumnDefines.CONV2),
                     string.Format("{0}", yncode[ColumnCalcsObj.c2in.load[i].Transverse[1][1]]),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mtops[1] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.load[i].mbots[1] / kips),
                     string.Format("{0:F2}", ColumnCalcsObj.c2in.cmb[i].Bds[1]),
                     string.Format("{0:F2}", pratio) };
                        BeamDesign.CustomRTFReport.AddLoadRow(sb, GlobalVariables.COLORWHITE, true, paras);
                        #endregion


                        #endregion
                    }
                }
                #endregion

                #region E reinforcing selection
                sb.Reset();
                sb.AppendLine();
                sb.Reset();
                sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("REINFORCING SELECTION");
                sb.AppendPara();
                // Eleven heading cells: tie designation, diameter and area; bar designation,
                // diameter and area; steel ratio and steel area; then the total bar count and the
                // counts on the X and Y faces.
                paras = new string[] {  "TIE", " OR", "SPIRAL", "",  "BAR", "",  "REINFORCEMENT", "", "NUMBER", "OF", "BARS" };
                BeamDesign.CustomRTFReport.AddReinforcementHeading(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] {  "DESIG", "DIAMETER", "AREA", "DESIG", 
                                "DIAMETER", "AREA", "RATIO", "AREA", "TOTAL", "X-FACES", "Y-FACES" };
                BeamDesign.CustomRTFReport.AddReinforcementElement(sb, GlobalVariables.COLORWHITE, true, paras);
                // in2 converts bar diameters and in3, its square, converts areas. These replace
                // the meanings the two variables had in section C.
                in2 = ColumnDefines.CONV10;
                in3 = ColumnDefines.CONV10 * ColumnDefines.CONV10;
                paras = new string[] { "", string.Format("{0}", ColumnDefines.ABBR10), 
                                      string.Format("{0}", ColumnDefines.ABBR10 + "{\\super 2} "),
                                    "", 
                            string.Format("{0}", ColumnDefines.ABBR10), 
                            string.Format("{0}", ColumnDefines.ABBR10 + "{\\super 2} "),
                            "",
                            string.Format("{0}", ColumnDefines.ABBR10 + "{\\super 2} "),
                            "", "", ""
                };
                BeamDesign.CustomRTFReport.AddReinforcementData(sb, GlobalVariables.COLORWHITE, true, paras);
                // Provided steel area is derived as Rho times the gross area Ag and then
                // converted. Rho itself is printed to four decimals with no conversion and no
                // unit.
                paras = new string[] { string.Format("{0}", ColumnCalcsObj.c2in.tie.desig), 
                                    string.Format("{0:F3}", ColumnCalcsObj.c2in.tie.diam / in2),
                                    string.Format("{0:F3}", ColumnCalcsObj.c2in.tie.area / in3),
                                    string.Format("{0}", ColumnCalcsObj.c2in.bar.desig), 
                                    string.Format("{0:F3}", ColumnCalcsObj.c2in.bar.diam / in2),
                                    string.Format("{0:F3}", ColumnCalcsObj.c2in.bar.area / in3),
                                    string.Format("{0:F4}", ColumnCalcsObj.sec.Rho),
                                    string.Format("{0:F3}", ColumnCalcsObj.sec.Rho * ColumnCalcsObj.sec.Ag / in3),
                    string.Format("{0}", ColumnCalcsObj.bar.BarTotal),
                    string.Format("{0}", ColumnCalcsObj.bar.BarFace[0]),
                    string.Format("{0}", ColumnCalcsObj.bar.BarFace[1]),
                };
                BeamDesign.CustomRTFReport.AddReinforcementData(sb, GlobalVariables.COLORWHITE, true, paras);
                #endregion

                #region F column Props
                sb.Reset();
                // Section properties are printed only when the output option starts with 'D';
                // otherwise the report goes straight on to the next section.
                if (ColumnCalcsObj.c2in.output[0] == 'D' )
                {
                    sb.Reset();
                    sb.AppendLine();
                    sb.Reset();
                    sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("COLUMN PROPERTY");
                    sb.AppendPara();
                    paras = new string[] { "AXIS", "I{\\sub se}", "I{\\sub g}", "P{\\sub cb}", "P{\\sub cs}","0.1*F'{\\sub c}*A{\\sub g}", "P{\\sub ub}", "M{\\sub ub}" };
                    BeamDesign.CustomRTFReport.AddHeader(sb, GlobalVariables.COLORWHITE, true, paras);

                    // The fourth power of the length constant converts moments of inertia. Forces
                    // are divided by CONV13 and moments by CONV13*CONV14, matching the unit row.
                    in3 = ColumnDefines.CONV10 * ColumnDefines.CONV10 * ColumnDefines.CONV10 * ColumnDefines.CONV10;
                    kips = ColumnDefines.CONV13 * ColumnDefines.CONV14;
                    paras = new string[] {
                    "",  string.Format("{0,3:S3}", ColumnDefines.ABBR10 + "{\\super 4}"),  
                    string.Format("{0,3:S3}", ColumnDefines.ABBR10 + "{\\super 4}"),
                    string.Format("{0,3:S3}", ColumnDefines.ABBR13),  
                    string.Format("{0,3:S3}", ColumnDefines.ABBR13), 
                    string.Format("{0,3:S3}", ColumnDefines.ABBR13), 
                    string.Format("{0,3:S3}", ColumnDefines.ABBR13),  
                    string.Format("{0,3:S3} -{1,3:S3}", 
                    ColumnDefines.ABBR13, ColumnDefines.ABBR14)
                    };
                    BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                    // The X row takes the balance-point moment about axis 0 and the Y row takes it
                    // about axis 1. P01 is a single value repeated in both rows.
                    paras = new string[] { "X",  string.Format ("{0,10:F3}", ColumnCalcsObj.sec.Is[0] / in3),
                             string.Format("{0,10:F3}", ColumnCalcsObj.sec.Ig[0] / in3),
                             string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pcb[0] / ColumnDefines.CONV13),
                             string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pcs[0] / ColumnDefines.CONV13),
                             string.Format("{0,10:F3}", ColumnCalcsObj.sec.P01 / ColumnDefines.CONV13),
                             string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pb[0].p / ColumnDefines.CONV13),
                             string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pb[0].m[0] / kips)
                    };
                    BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                    paras = new string[] { "Y",  string.Format("{0,10:F3}", ColumnCalcsObj.sec.Is[1] / in3),
                                string.Format("{0,10:F3}", ColumnCalcsObj.sec.Ig[1] / in3),
                                string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pcb[1] / ColumnDefines.CONV13),
                                string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pcs[1] / ColumnDefines.CONV13),
                                string.Format("{0,10:F3}", ColumnCalcsObj.sec.P01 / ColumnDefines.CONV13),
                                string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pb[1].p / ColumnDefines.CONV13),
                                string.Format("{0,10:F3}", ColumnCalcsObj.sec.Pb[1].m[1] / kips)
                    };
                    BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                    sb.Reset();
                }
                #endregion

                #region G capacity under given tension
                // Printed only in check mode (sol_opt 'C') when bar_ten is 'Y'. A design run never
                // shows this section.
                if (ColumnCalcsObj.c2in.bar_ten[0] == 'Y' && ColumnCalcsObj.c2in.sol_opt[0] == 'C')
                {

                    sb.Reset();
                    sb.AppendLine();
                    sb.Reset();
                    sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("CAPACITY UNDER GIVEN TENSION");
                    sb.Reset();
                    sb.AppendPara();
                    paras = new string[] { "AXIS",  "TENSION",  "P{\\sub u}",  "M{\\sub u}",  "P{\\sub n}",  "M{\\sub n}",  "PHI" };
                    BeamDesign.CustomRTFReport.AddHeader(sb, GlobalVariables.COLORWHITE, true, paras);
                    ft = ColumnCalcsObj.c2in.Fs;
                    ft /= ksi;
                    kips = ColumnDefines.CONV13 * ColumnDefines.CONV14;
                    paras = new string[] { "",  string.Format("{0}/{1}", ColumnDefines.ABBR4, ColumnDefines.ABBR5 + "{\\super 2}"),
                           string.Format("{0}", ColumnDefines.ABBR13),
                           string.Format(" {0}-{1}", ColumnDefines.ABBR13, ColumnDefines.ABBR14),
                           string.Format("{0}", ColumnDefines.ABBR13), 
                           string.Format("{0}-{1}", ColumnDefines.ABBR13, ColumnDefines.ABBR14), ""
                };
                    BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                    double pn, mn;
                    #region x
                    // Nominal values come from Pt for the axis, and the reduced values are those
                    // nominal values times the axis Phit read at the top. Example: pn = 200 with
                    // phix = 0.9 prints 180.000 under Pu.
                    pn = ColumnCalcsObj.sec.Pt[0].p / ColumnDefines.CONV13;
                    mn = ColumnCalcsObj.sec.Pt[0].m[0] / kips;
                    paras = new string[] { "X",  string.Format("{0:F3}", ft)
                    ,string.Format("{0:F3}", pn * phix),
                                    string.Format(" {0:F3}", mn * phix),
                                    string.Format("{0:F3}", pn),
                                    string.Format("{0:F3}", mn),
                                    string.Format("{0:F3}", ColumnCalcsObj.sec.Phit[0])
                                 };
                    BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                    #endregion
                    #region y
                    pn = ColumnCalcsObj.sec.Pt[1].p / ColumnDefines.CONV13;
                    mn = ColumnCalcsObj.sec.Pt[1].m[1] / kips;
                    paras = new string[] { "Y", string.Format("{0:F3}", ft),
                                    string.Format("{0:F3}", pn * phiy),
                                    string.Format(" {0:F3}", mn * phiy),
                                    string.Format("{0:F3}", pn),
                                    string.Format("{0:F3}", mn),
                                    string.Format("{0:F3}", ColumnCalcsObj.sec.Phit[1])
                    };
                    BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                    #endregion
                    sb.Reset();

                }
                #endregion

                #region H analysis factors
                sb.AppendLine();
                sb.Reset();
                sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("FACTOR SUMMARY");
                sb.AppendPara();
                // Nine heading cells: load id, the X and Y slenderness flags, the nonsway and sway
                // magnifiers for each axis, and the reduction factor at each of the two locations.
                paras = new string[] { "LOAD",  "SLENDERNESS",  "",  "NONSWAY",  "CASE",  "SWAY",  "CASE",  "REDUCTION",  "FACTOR" };
                BeamDesign.CustomRTFReport.AddFactorHeading(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] { "ID",  "XDIR",  "YDIR", "{\\f30\\fs20 "+GlobalVariables.DeltaSymbol+"}{\\fs20\\sub X}",
                                        "{\\f30\\fs20 "+GlobalVariables.DeltaSymbol+ "}{\\fs20\\sub Y}", "{\\f30\\fs20 "+GlobalVariables.DeltaSymbol+"}{\\fs20\\sub X}",
                                        "{\\f30\\fs20 "+GlobalVariables.DeltaSymbol+"}{\\fs20\\sub Y} ", "{\\f30\\fs20 "+GlobalVariables.PhiSymbol+"} Loc 1",
                                        "{\\f30\\fs20 "+GlobalVariables.PhiSymbol+"} Loc 2" };
                BeamDesign.CustomRTFReport.AddHeader(sb, GlobalVariables.COLORWHITE, true, paras);
                for (i = 0; i < numcomb; ++i)
                {
                    PROP_STR pr;
                    if (Convert.ToBoolean(act[i]))
                    {
                        // Per-combination results sit in ld[i].prop, indexed by the same i as the
                        // input combinations. Slender flags go through yncode, so they must lie
                        // within 0 to 3.
                        pr = ColumnCalcsObj.ld[i].prop;
                        paras = new string[] { string.Format("{0}", ColumnCalcsObj.c2in.cmb[i].LoadId),
                                     string.Format("{0}", yncode[pr.Slender[0]]), 
                                     string.Format("{0}", yncode[pr.Slender[1]]),
                                     string.Format("{0:F3}", pr.Magb[0]),
                                    string.Format("{0:F3}", pr.Magb[1]),
                                    string.Format("{0:F3}", pr.Mags[0]),
                                    string.Format("{0:F3}", pr.Mags[1]),
                                    string.Format("{0:F3}", pr.Phi[0]),
                                    string.Format("{0:F3}", pr.Phi[1])
                };
                        BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                    }
                }
                #endregion

                #region I capacity check
                sb.Reset();
                sb.AppendLine();
                sb.Reset();
                sb.FontStyle(FontStyle.Bold).FontSize(20.0f).Append("CAPACITY SUMMARY");
                sb.AppendPara();
                paras = new string[] { "LOAD",  "",  "",  "REQUIRED",  "",  "",  "PROVIDED",  "",  "LOADING" };
                BeamDesign.CustomRTFReport.AddCapacityHeading(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] { "ID",  "LOC",  "P{\\sub u}",  " M{\\sub ux}  ",  "M{\\sub uy}", 
                    "{\\f30\\fs20 "+GlobalVariables.PhiSymbol+"}P {\\fs20\\sub n} ", "{\\f30\\fs20 "+GlobalVariables.PhiSymbol+"}M {\\fs20\\sub nx}",
                    "{\\f30\\fs20 "+GlobalVariables.PhiSymbol+"}M {\\fs20\\sub ny}", "RATIO"  };
                BeamDesign.CustomRTFReport.AddHeader(sb, GlobalVariables.COLORWHITE, true, paras);
                paras = new string[] { "",  "",  string.Format("{0}", ColumnDefines.ABBR13), 
                                        string.Format("{0}-{1}", ColumnDefines.ABBR13, ColumnDefines.ABBR14),
                                        string.Format("{0}-{1}", ColumnDefines.ABBR13, ColumnDefines.ABBR14),
                    string.Format("{0}", ColumnDefines.ABBR13), 
                    string.Format("{0}-{1}", ColumnDefines.ABBR13, ColumnDefines.ABBR14),
                    string.Format("{0}-{1}", ColumnDefines.ABBR13, ColumnDefines.ABBR14), "" };
                BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                // As in sections F and G, moments are divided by CONV13*CONV14 and forces by
                // CONV13.
                kips = ColumnDefines.CONV13 * ColumnDefines.CONV14;
                // pumax tracks the largest loading ratio over all printed rows, and n1 holds the
                // LoadId that produced it. Both start at zero, so with no active rows, or only
                // ratios of zero or less, the verdict names load 0 and reports OK.
                double pumax = 0.0;
                n1 = 0;
                for (i = 0; i < numcomb; ++i)
                {
                    PTS_STR pt;
                    if (Convert.ToBoolean(act[i]))
                    {
                        // ft now holds the location-1 reduction factor, not a stress. Every
                        // required and provided value in the row is multiplied by it, and axial
                        // values are printed with their sign flipped.
                        ft = ColumnCalcsObj.ld[i].prop.Phi[0];
                        // A location is printed only when its active flag is nonzero, so a
                        // combination can add zero, one or two rows.
                        if (Convert.ToBoolean(ColumnCalcsObj.ld[i].pts[0].active))
                        {
                            pt = ColumnCalcsObj.ld[i].pts[0];
                            if (i == 0)
                            {
                                paras = new string[] {  string.Format("{0}", ColumnCalcsObj.c2in.cmb[i].LoadId),
                                    string.Format("{0}", 1),
                         string.Format("{0:F3}", -pt.pm0.p / ColumnDefines.CONV13 * ft),
                         string.Format("{0:F3}", pt.pm0.m[0] / kips * ft),
                         string.Format("{0:F3}", pt.pm0.m[1] / kips * ft),
                         string.Format("{0:F3}", -pt.pm.p / ColumnDefines.CONV13 * ft),
                         string.Format("{0:F3}", pt.pm.m[0] / kips * ft),
                         string.Format("{0:F3}", pt.pm.m[1] / kips * ft),
                         string.Format("{0:F3}", pt.ratio)
                };
                                BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                            }
                            else
                            {
                                paras = new string[] {  string.Format("{0}", ColumnCalcsObj.c2in.cmb[i].LoadId),
                                                       string.Format("{0}", 1),
                                                       string.Format("{0:F3}", -pt.pm0.p / ColumnDefines.CONV13 * ft),
                                                       string.Format("{0:F3}", pt.pm0.m[0] / kips * ft),
                                                       string.Format("{0:F3}", pt.pm0.m[1] / kips * ft),
                                                       string.Format("{0:F3}", -pt.pm.p / ColumnDefines.CONV13 * ft),
                                                       string.Format("{0:F3}", pt.pm.m[0] / kips * ft),
                                                       string.Format("{0:F3}", pt.pm.m[1] / kips * ft),
                                                       string.Format("{0:F3}", pt.ratio)
                                 };
                                BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                            }
                            // The strict comparison keeps the first combination when ratios tie.
                            // Example: ratios of 0.80 for load 3 and 1.05 for load 5 leave pumax =
                            // 1.05 and n1 = 5.
                            if (pt.ratio > pumax)
                            {
                                pumax = pt.ratio;
                                n1 = ColumnCalcsObj.c2in.cmb[i].LoadId;
                            }
                        }
                        if (Convert.ToBoolean(ColumnCalcsObj.ld[i].pts[1].active))
                        {
                            pt = ColumnCalcsObj.ld[i].pts[1];
                            pt = ColumnCalcsObj.ld[i].pts[1];
                            // Location 2 uses the second reduction factor for all of its values.
                            ft = ColumnCalcsObj.ld[i].prop.Phi[1];
                            paras = new string[] {  string.Format("{0}", ColumnCalcsObj.c2in.cmb[i].LoadId),
                                    string.Format("{0}", 2),
                         string.Format("{0:F3}", -pt.pm0.p / ColumnDefines.CONV13 * ft),
                         string.Format("{0:F3}", pt.pm0.m[0] / kips * ft),
                         string.Format("{0:F3}", pt.pm0.m[1] / kips * ft),
                         string.Format("{0:F3}", -pt.pm.p / ColumnDefines.CONV13 * ft),
                         string.Format("{0:F3}", pt.pm.m[0] / kips * ft),
                         string.Format("{0:F3}", pt.pm.m[1] / kips * ft),
                         string.Format("{0:F3}", pt.ratio)
                };
                            BeamDesign.CustomRTFReport.AddRow(sb, GlobalVariables.COLORWHITE, true, paras);
                            if (pt.ratio > pumax)
                            {
                                pumax = pt.ratio;
                                n1 = ColumnCalcsObj.c2in.cmb[i].LoadId;
                            }
                        }
                    }
                }
                sb.Reset();

                sb.AppendLine();
                // A governing ratio of exactly 1.0 still counts as OK, and anything above it
                // prints NG. The two branches differ only in that word and a leading space on the
                // first line.
                if (pumax <= 1.0)
                {
                    sb.FontStyle(FontStyle.Bold).AppendLine(string.Format(" LOAD ID # {0,-3}  GOVERNS \n ", n1));
                    sb.Append(string.Format("      COLUMN {1}  {2}\n", n1, solOff, "OK"));
                    sb.Reset();
                }
                else
                {
                    sb.FontStyle(FontStyle.Bold).AppendLine(string.Format("  LOAD ID # {0,-3}  GOVERNS \n ", n1));
                    sb.Append(string.Format("      COLUMN {1}  {2}\n", n1, solOff, "NG"));
                    sb.Reset();
                }
                sb.AppendLine();
                #endregion

                #endregion

            }
        }
    }
}
