/*
 * Prepares a column calculation from the input on ColumnCalcsObj. It marks which load combinations
 * carry any load, then builds new section, bar and material records. Section properties are
 * derived by shape, and material constants from strength and unit weight. cd2_init then calls
 * BAR_INIT.barLimit and, when the solution option is 'C', checks the given bar counts against the
 * limits left on bar before calling BAR_INIT.secInitialize. Failures return -1 with a message in
 * gMessageText, a barLimit result other than 1 is passed through, and 1 means success.
 */
using System;
using System.Linq;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Zalvilio
{
    public class CD2_INIT
    {

        /// <summary>
        /// Fills act with 1 or 0 for each combination and sets numcomb to one past the highest
        /// active index, so with only combinations 0 and 3 active numcomb is 4, not 2. act must
        /// hold at least MAXCOMBS entries.
        /// </summary>
        internal static int cd2_init(ref int numcomb, ref int[] act, ColumnCalcs ColumnCalcsObj)
        {
            string err1 = "";
            
            ColumnCalcsObj.ERR0 = 330;
            numcomb = 0;
            for (int i = 0; i < ColumnDefines.MAXCOMBS; ++i)
            {
                // A combination counts only if it is flagged "Y" and at least one of its ten axial
                // or moment entries converts to true, so an active combination whose loads are all
                // zero gets act 0.
                if (ColumnCalcsObj.c2in.cmb[i].active == "Y" && 
                    (Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].axial[0]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].axial[1]) ||
                    Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mtopb[0]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mtopb[1]) ||
                    Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mbotb[0]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mbotb[1]) ||
                    Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mtops[0]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mtops[1]) ||
                    Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mbots[0]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[i].mbots[1])))
                {
                    numcomb = i + 1;
                    act[i] = 1;
                }
                else
                {
                    act[i] = 0;
                }
            }

            // numcomb stays 0 only when no combination qualified.
            if (!Convert.ToBoolean(numcomb))
            {
                ColumnCalcsObj.gMessageText = "No Load Combinations Found";
                return -1;
            }

            // New records replace any left from an earlier run, so the values below depend on c2in
            // alone.
            ColumnCalcsObj.sec = new SEC_STR();
            ColumnCalcsObj.bar = new BAR_STR();
            ColumnCalcsObj.mat = new MAT_STR();

            // Circular and square sections use b for both dimensions, and h is overwritten in the
            // input itself.
            if (ColumnCalcsObj.c2in.shape[0] != 'R')
            {
                ColumnCalcsObj.c2in.h = ColumnCalcsObj.c2in.b;
            }

            ColumnCalcsObj.sec.b = ColumnCalcsObj.c2in.b;
            ColumnCalcsObj.sec.h = ColumnCalcsObj.c2in.h;
            ColumnCalcsObj.sec.Ag = ColumnCalcsObj.sec.b * ColumnCalcsObj.sec.h;
            if (ColumnCalcsObj.c2in.shape[0] == 'R')
            {
                // dc is the diagonal, so b 12 and h 16 give 20.
                ColumnCalcsObj.sec.dc = CD2_INIT.hypot(ColumnCalcsObj.sec.b, ColumnCalcsObj.sec.h);
                ColumnCalcsObj.sec.Ig[0] = ColumnCalcsObj.sec.Ag * ColumnCalcsObj.sec.h * ColumnCalcsObj.sec.h / 12.0;
                ColumnCalcsObj.sec.Ig[1] = ColumnCalcsObj.sec.Ag * ColumnCalcsObj.sec.b * ColumnCalcsObj.sec.b / 12.0;
                ColumnCalcsObj.sec.Emin[0] = 0.6 + 0.03 * ColumnCalcsObj.sec.h;
                ColumnCalcsObj.sec.Emin[1] = 0.6 + 0.03 * ColumnCalcsObj.sec.b;
                ColumnCalcsObj.sec.r[0] = 0.3 * ColumnCalcsObj.sec.h;
                ColumnCalcsObj.sec.r[1] = 0.3 * ColumnCalcsObj.sec.b;
            }
            else if (ColumnCalcsObj.c2in.shape[0] == 'C')
            {
                // For circles Ag starts as b times h and is scaled by CIR_SF before Ig and P01 use
                // it.
                ColumnCalcsObj.sec.Ag *= ColumnDefines.CIR_SF;
                ColumnCalcsObj.sec.dc = ColumnCalcsObj.sec.h;
                ColumnCalcsObj.sec.Ig[0] = ColumnCalcsObj.sec.Ig[1] = ColumnCalcsObj.sec.Ag * ColumnCalcsObj.sec.h * ColumnCalcsObj.sec.h / 16.0;
                ColumnCalcsObj.sec.Emin[0] = ColumnCalcsObj.sec.Emin[1] = 0.6 + 0.03 * ColumnCalcsObj.sec.h;
                ColumnCalcsObj.sec.r[0] = ColumnCalcsObj.sec.r[1] = 0.25 * ColumnCalcsObj.sec.h;
            }
            else if (ColumnCalcsObj.c2in.shape[0] == 'S')
            {
                ColumnCalcsObj.sec.dc = CD2_INIT.hypot(ColumnCalcsObj.sec.b, ColumnCalcsObj.sec.h);
                ColumnCalcsObj.sec.Ig[0] = ColumnCalcsObj.sec.Ig[1] = ColumnCalcsObj.sec.Ag * ColumnCalcsObj.sec.h * ColumnCalcsObj.sec.h / 12.0;
                ColumnCalcsObj.sec.Emin[0] = ColumnCalcsObj.sec.Emin[1] = 0.6 + 0.03 * ColumnCalcsObj.sec.h;
                ColumnCalcsObj.sec.r[0] = 0.3 * ColumnCalcsObj.sec.h;
                ColumnCalcsObj.sec.r[1] = 0.3 * ColumnCalcsObj.sec.b;
            }

            // P01 uses Ag after any circular scaling. A shape letter other than R, C or S leaves
            // dc, Ig, Emin and r at the values a new SEC_STR holds.
            ColumnCalcsObj.sec.P01 = 0.1 * ColumnCalcsObj.c2in.Fc * ColumnCalcsObj.sec.Ag;

            // Type 'T' selects 0.65 and 0.80, and every other type letter gets 0.75 and 0.85.
            if (ColumnCalcsObj.c2in.type[0] == 'T')
            {
                ColumnCalcsObj.sec.Phi = 0.65;
                ColumnCalcsObj.sec.Pnmax = 0.80;
            }
            else
            {
                ColumnCalcsObj.sec.Phi = 0.75;
                ColumnCalcsObj.sec.Pnmax = 0.85;
            }

            // Ec grows with Wc times 1728 raised to 1.5 and with the square root of Fc. m is Fy
            // over 0.85 Fc, and Ey_Eu divides the yield strain Fy/Es by EU.
            ColumnCalcsObj.mat.Ec = 33.0 * Math.Pow(ColumnCalcsObj.c2in.Wc * 1728.0, 1.5) * Math.Sqrt(ColumnCalcsObj.c2in.Fc);
            ColumnCalcsObj.mat.k1 = CD2_INIT.getBeta(ColumnCalcsObj.c2in.Fc);
            ColumnCalcsObj.mat.m = ColumnCalcsObj.c2in.Fy / (0.85 * ColumnCalcsObj.c2in.Fc);
            ColumnCalcsObj.mat.Ey_Eu = ColumnCalcsObj.c2in.Fy / ColumnCalcsObj.c2in.Es / ColumnDefines.EU;
            int rc = 0;
            int rc_barLimit = BAR_INIT.barLimit(ColumnCalcsObj);
            // Any result other than 1 from barLimit is returned unchanged, and the bar checks are
            // skipped.
            if (rc_barLimit != 1)
            {
                return rc_barLimit;
            }
            // Only option 'C' copies and checks the given bar counts. Other options return 1
            // without calling secInitialize.
            if (ColumnCalcsObj.c2in.sol_opt[0] == 'C')
            {
                ColumnCalcsObj.bar.BarTotal = ColumnCalcsObj.c2in.BarTotal;
                ColumnCalcsObj.bar.BarFace[0] = ColumnCalcsObj.c2in.BarFace[0];
                ColumnCalcsObj.bar.BarFace[1] = ColumnCalcsObj.c2in.BarFace[1];
                rc = 0;
                // The limits compared here are the ones on bar after barLimit ran. Face limits
                // apply only to rectangles. When both faces exceed, rc ends at 6, but any nonzero
                // rc leads to the same -1 return.
                if (ColumnCalcsObj.bar.BarTotal > ColumnCalcsObj.bar.BarTotalMax)
                {
                    rc = 3;
                }
                else if (ColumnCalcsObj.bar.BarTotal < ColumnCalcsObj.bar.BarTotalMin)
                {
                    rc = 4;
                }
                else if (ColumnCalcsObj.c2in.shape[0] == 'R')
                {
                    if (ColumnCalcsObj.bar.BarFace[0] > ColumnCalcsObj.bar.BarFaceMax[0])
                    {
                        rc = 5;
                    }
                    if (ColumnCalcsObj.bar.BarFace[1] > ColumnCalcsObj.bar.BarFaceMax[1])
                    {
                        rc = 6;
                    }
                }
                if (Convert.ToBoolean(rc))
                {
                    if (ColumnCalcsObj.c2in.shape[0] == 'R')
                    {
                        err1 = String.Format("Bar Limits: Max {0}, Min {1}, X Faces Max {2}, Y Faces Max {3}", ColumnCalcsObj.bar.BarTotalMax, ColumnCalcsObj.bar.BarTotalMin, ColumnCalcsObj.bar.BarFaceMax[0], ColumnCalcsObj.bar.BarFaceMax[1]);
                    }
                    else
                    {
                        err1 = String.Format("Bar Limits: Max {0}, Min {1}", ColumnCalcsObj.bar.BarTotalMax, ColumnCalcsObj.bar.BarTotalMin);
                    }

                    ColumnCalcsObj.gMessageText = err1;
                    return -1;
                }

                // Runs only once the counts pass every check.
                BAR_INIT.secInitialize(ColumnCalcsObj);
            }

            return 1; // success
        }

        public static double hypot(double side1, double side2)
        {
            return Math.Sqrt(side1 * side1 + side2 * side2);
        }

        public static double getBeta(double Fc)
        {
            // Fc is divided by 1000 before the steps: 3000 gives 0.85, 5000 gives 0.85 - 0.05 =
            // 0.80, and 9000 gives 0.60, which is raised to the 0.65 floor.
            Fc = Fc / 1000;
            double k1;
            if (Fc < 4)
            {
                k1 = 0.85;
            }
            else
            {
                k1 = 0.85 - 0.05 * (Fc - 4.0);
                k1 = Math.Max(k1, 0.65);
            }
            return k1;
        }
    }

}
