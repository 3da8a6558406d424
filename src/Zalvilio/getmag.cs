using CysaRio.ColumnDesign.Source;
using System;
using System.Linq;

namespace CysaRio.ColumnDesign.Zalvilio
{
    public class GETMAG
    {
        //  This function is a modification of getmag.cpp
        //  added 2 more checks for slender columns  03/16/97
        //       INPUT ARGUMENTS: lc       - load case
        //                          prop   - main property array struct
        //                          ColumnCalcsObj - column input argument struct
        //      RETURN: OK = 1
        //		 OUTPUT ARGUMENTS: prop   - returns the modified property array
        //                                      Magb is the braced magnifier, Mags is the sway magnifier
        // added the internal calls to IsSlender functions.    01/12/00
        internal static int getMag(int lc, ref PROP_STR prop, ColumnCalcs ColumnCalcsObj)
        {
            int i;
            double Pu = -(ColumnCalcsObj.c2in.load[lc].axial[0] + ColumnCalcsObj.c2in.load[lc].axial[1]);  //  neg combo AXIAL

            for (i = 0; i <= 1; i++)
            {
                prop.Slender[i] = 0;
                prop.Magb[i] = prop.Mags[i] = 1.0;

                if (Pu <= 0.0)
                    continue;

                //  check if column is slender
                prop.Mmin[i] = Pu * ColumnCalcsObj.sec.Emin[i];  //  min moment about that axis

                // A flag value of 82 skips the slenderness checks after Mmin is set.
                if (ColumnCalcsObj.RefinedAnalysisFlag == 82)
                    continue;

                if (ColumnCalcsObj.c2in.kl.braced[i][0] == 'Y')
                {
                    // is slender?
                    if (GETPROP.IsSlenderB(ColumnCalcsObj.c2in.load[lc].mtopb[i],
                        ColumnCalcsObj.c2in.load[lc].mbotb[i],
                        Pu,
                        ColumnCalcsObj.c2in.kl.Lu[i],
                        ColumnCalcsObj.sec.EI2[i],
                        ColumnCalcsObj.c2in.kl.Kb[i],
                        ColumnCalcsObj.sec.r[i]) == 1)
                    // YES, second order analysis required
                    {
                        // compute moments
                        if (secondOrderAnalysis(lc, prop, Pu, i, ColumnCalcsObj) == -2)
                            return -1;  // global error
                    }
                }
                else
                {
                    //  2-20-97  checks if the column is slender according to branch 3
                    // is slender?
                    if (GETPROP.IsSlenderS(ColumnCalcsObj.c2in.kl.Ks[i],
                        ColumnCalcsObj.c2in.kl.Lu[i],
                        ColumnCalcsObj.sec.r[i]) == 1)
                    {
                        // YES, second order analysis required
                        // compute moments
                        if (secondOrderAnalysis(lc, prop, Pu, i, ColumnCalcsObj) == -2)
                            return -1;  // global error
                    }
               }
            }  //  next i
            return 1;
        }

        /// <summary>
        /// prop is a reference type, so the magnifiers and Cm written here change the caller's
        /// object. A return of -2 means the slenderness limit was exceeded in solution option 'C'.
        /// </summary>
        private static int secondOrderAnalysis(int lc, PROP_STR prop, double Pu, int i, ColumnCalcs ColumnCalcsObj)
        {
            double mag, denom, Pc;
            double Mu = 0;

            if (ColumnCalcsObj.c2in.kl.braced[i][0] == 'Y')
            {
                prop.Slender[i] = 1;
                // get Cm
                if (ColumnCalcsObj.c2in.load[lc].Transverse[0][i] == 1)
                {
                    prop.Cm[i] = 1.0;
                }
                else
                {
                    prop.Cm[i] = GETPROP.getCm(ColumnCalcsObj.c2in.load[lc].mtopb[i],
                                          ColumnCalcsObj.c2in.load[lc].mbotb[i]);
                }
                // compute Magfac for braced frames
                denom = 1.0 + ColumnCalcsObj.c2in.cmb[lc].Bdb[i];
                Pc = ColumnCalcsObj.sec.Pcb[i];
                // This is Pu(1+Bdb)/(0.75 Pc). Check0 keeps a zero critical load from dividing by
                // zero.
                double result = Pu * denom / Check0(0.75 * Pc);


                // A ratio of 1 or more means the column is past buckling, and mag = 100 stands in
                // for an unbounded magnifier.
                if (result >= 1.0)
                    mag = 100.0;
                else
                    mag = prop.Cm[i] / (1.0 - result);

                mag = Math.Max(1.0, mag);
                // Magb never drops below a value already stored for this axis.
                prop.Magb[i] = Math.Max(mag, prop.Magb[i]);
                Mu = prop.Magb[i] * prop.Mmin[i];
            }
            else
            {
                prop.Slender[i] = 1;
                // compute Magfac for unbraced frame (S)
                denom = 1.0 + ColumnCalcsObj.c2in.cmb[lc].Bds[i];
                Pc = ColumnCalcsObj.sec.Pcs[i];
                double result;
                // A nonzero pratio replaces the load over critical load ratio directly.
                if (!Convert.ToBoolean(ColumnCalcsObj.c2in.cmb[lc].pratio[i]))
                    result = Pu * denom / Check0(0.75 * Pc);
                else
                    result = ColumnCalcsObj.c2in.cmb[lc].pratio[i] / 0.75;

                if (result >= 1.0)
                {
                    mag = 100.0;
                }
                else
                {
                    mag = 1.0 / (1.0 - result);
                }

                prop.Mags[i] = Math.Max(mag, 1.0);
                // get Cm
                if (ColumnCalcsObj.c2in.load[lc].Transverse[0][i] == 1 ||
                          ColumnCalcsObj.c2in.load[lc].Transverse[1][i] == 1)
                {
                    prop.Cm[i] = 1.0;
                }
                else
                {
                    // Cm for the sway case is computed from end moments that already include the
                    // sway magnification.
                    prop.Cm[i] = GETPROP.getCm(
                     ColumnCalcsObj.c2in.load[lc].mtopb[i] + prop.Mags[i] * ColumnCalcsObj.c2in.load[lc].mtops[i],
                     ColumnCalcsObj.c2in.load[lc].mbotb[i] + prop.Mags[i] * ColumnCalcsObj.c2in.load[lc].mbots[i]);
                }
                // compute Magfac for braced frame (final moment to be taken
                // to the P-M interaction curve)

                //----modified slightly 06/01/97

                denom = 1.0 + ColumnCalcsObj.c2in.cmb[lc].Bdb[i];
                Pc = ColumnCalcsObj.sec.Pcb[i];

                result = Pu * denom / Check0(0.75 * Pc);

                if (result >= 1.0)
                {
                    mag = 100.0;
                }
                else
                {
                    mag = (prop.Cm[i]) / (1.0 - result);
                }
                mag = Math.Max(1.0, mag);
                prop.Magb[i] = Math.Max(mag, prop.Magb[i]);
                double val1 = ColumnCalcsObj.c2in.load[lc].mtopb[i] + prop.Magb[i] * ColumnCalcsObj.c2in.load[lc].mtops[i];
                double val2 = ColumnCalcsObj.c2in.load[lc].mbotb[i] + prop.Magb[i] * ColumnCalcsObj.c2in.load[lc].mbots[i];
                Mu = (val1 > val2) ? val1 : val2;
            }

            // check if the second order moment exceeds the limit
            if (Mu >= 1.40 * prop.Mmin[i])
            {
                if (ColumnCalcsObj.c2in.sol_opt[0] == 'C')
                {
                    //  COLUMN SLENDERNESS EXCEED THE LIMIT
                    ColumnCalcsObj.gMessageText = "";
                    ColumnCalcsObj.gMessageText = "The section is too slender. Please revise the section.";
                    return -2;
                }
                if (ColumnCalcsObj.c2in.kl.braced[i][0] != 'Y')
                {
                    if (prop.Slender[i] == 0)
                        prop.Slender[i] = 2;
                    else if (prop.Slender[i] == 1)
                        prop.Slender[i] = 3;
                }
            }

            return 1;
        }

        private static double Check0(double n)
        {
            if (n == 0)
                n = 0.00001;
            return n;
        }
    }
}
