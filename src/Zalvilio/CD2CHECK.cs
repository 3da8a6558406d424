/*
 * Checks every active load combination at its two points. For each point it fetches pm and pm0
 * through getpm0, divides pm0 by the strength reduction factor Phi and tests it with checkPM0,
 * recording a ratio of the pm0 sums to the pm sums. The points are written back into ld. The
 * smallest pass code over all checked points is returned, or -1 as soon as getpm0 fails.
 */
using System;
using CysaRio.ColumnDesign.Source;
namespace CysaRio.ColumnDesign.Zalvilio
{
    public class CD2CHECK
    {
        internal static int cd2check(int numcomb, int[] act, ColumnCalcs ColumnCalcsObj)
        {
            int i, n, locpass = 1;
            int[] passPt = new int[2];
            // Every point starts as passing (1), so inactive points and combinations never lower
            // the result.
            locpass = passPt[0] = passPt[1] = 1;
            Source.PTS_STR[] bestPt;
            for (n = 0; n < numcomb; n++)
            {
                if (Convert.ToBoolean(act[n]))
                {// this is an active load combination
                    // bestPt starts as fresh PTS_STR objects, so points that stay inactive are
                    // replaced by these defaults when copied back.
                    bestPt = new Source.PTS_STR[2];
                    for (int p = 0; p < bestPt.Length; p++) bestPt[p] = new Source.PTS_STR();
                    for (i = 0; i <= 1; i++)
                    {
                        ColumnCalcsObj.ld[n].prop.Phi[i] = 0.0;
                        if (GETPM0.getpm0(n, i, ref ColumnCalcsObj.ld[n].pts[i].pm, ref ColumnCalcsObj.ld[n].prop, ColumnCalcsObj) == -1) return -1;
                        // get strength reduction factor, PHI, computing it if necessary
                        if (ColumnCalcsObj.ld[n].pts[i].active == 1) ColumnCalcsObj.ld[n].prop.Phi[i] = ComputePHI.computePhi(ref ColumnCalcsObj.ld[n].pts[i].pm0, ref ColumnCalcsObj.ld[n].pts[i].pm, ColumnCalcsObj);
                        if (Convert.ToBoolean(ColumnCalcsObj.ld[n].pts[i].active))
                        {
                            // Dividing pm0 by Phi puts it on the same footing as pm before
                            // checkPM0; P = 90 with Phi = 0.65 becomes about 138.5.
                            ColumnCalcsObj.ld[n].pts[i].pm0.p /= ColumnCalcsObj.ld[n].prop.Phi[i];
                            ColumnCalcsObj.ld[n].pts[i].pm0.m[0] /= ColumnCalcsObj.ld[n].prop.Phi[i];
                            ColumnCalcsObj.ld[n].pts[i].pm0.m[1] /= ColumnCalcsObj.ld[n].prop.Phi[i];
                        }
                        if (Convert.ToBoolean(ColumnCalcsObj.ld[n].pts[i].active))
                        {
                            passPt[i] = CHECKPM0.checkPM0(ref ColumnCalcsObj.ld[n].pts[i].pm0, ref ColumnCalcsObj.ld[n].pts[i].pm);
                            // Ratio of the unit-converted axial and moment sums of pm0 to those of
                            // pm; the axial parts use absolute values and the moments keep their
                            // sign.
                            ColumnCalcsObj.ld[n].pts[i].ratio = (Math.Abs(ColumnCalcsObj.ld[n].pts[i].pm0.p / ColumnDefines.CONV13) + ColumnCalcsObj.ld[n].pts[i].pm0.m[0] / ColumnDefines.CONV13 / ColumnDefines.CONV14 + ColumnCalcsObj.ld[n].pts[i].pm0.m[1] / ColumnDefines.CONV13 / ColumnDefines.CONV14) /
                                (Math.Abs(ColumnCalcsObj.ld[n].pts[i].pm.p / ColumnDefines.CONV13) + ColumnCalcsObj.ld[n].pts[i].pm.m[0] / ColumnDefines.CONV13 / ColumnDefines.CONV14 + ColumnCalcsObj.ld[n].pts[i].pm.m[1] / ColumnDefines.CONV13 / ColumnDefines.CONV14);
                            bestPt[i] = ColumnCalcsObj.ld[n].pts[i];
                        }
                        else passPt[i] = 1;
                        // There is no early exit on a failing point, so every active combination
                        // still gets its ratios.
                        locpass = Math.Min(locpass, passPt[i]);
                    } // end of outer loop - each pt in this loading condition has been considered
                    for (i = 0; i <= 1; i++) ColumnCalcsObj.ld[n].pts[i] = bestPt[i];
                }
            }
            return locpass;
        }
    }
}
