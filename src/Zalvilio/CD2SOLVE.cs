/*
 * Runs one column solution. It allocates the per-combination check records and calls cd2_init to
 * set up the section; while that reports failure, it grows b, h or both by c2in.inc and retries.
 * In design mode DesignColumnSize chooses the bars and, for rectangles, which dimension to grow.
 * In check mode cd2check evaluates the given section, and tension capacities are added when
 * bar_ten is Y. Results go through getPc and cd2_out into the RTF builder, and ld is cleared at
 * the end, so it is valid only during this call.
 */
using System;
using CysaRio.ColumnDesign.Source;
using RTF;

namespace CysaRio.ColumnDesign.Zalvilio
{
    public class CD2SOLVE
    {
        internal static void cd2solve(int p, ColumnCalcs ColumnCalcsObj, ConcreteColumnApp theApp, RTFBuilderbase sb)
        {
            int numcomb = 0;
            int[] act = new int[ColumnDefines.MAXCOMBS];
            int locpass;
            int k;
            PM_STR tensionPm = new PM_STR();
            // initialize local structs if not already done
            ColumnCalcsObj.ld = new Source.CK_STR[ColumnDefines.MAXCOMBS];
            for (k = 0; k < ColumnDefines.MAXCOMBS; k++) ColumnCalcsObj.ld[k] = new Source.CK_STR();
            // go do an initial size estimate
            locpass = CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj);
            // In check mode a failed init ends the run with nothing printed, and the section is
            // never enlarged.
            if (locpass == -1 && ColumnCalcsObj.c2in.sol_opt[0] == 'C') { ColumnCalcsObj.ld = null; return; }  // check mode, and I have already gone through the init function...
            // Code 2 and, in design mode only, code 3 name the dimension to grow; -1 grows
            // whichever works. The loop repeats until cd2_init returns 1.
            if (locpass == -1 || locpass == 2 || (locpass == 3 && ColumnCalcsObj.c2in.sol_opt[0] == 'D'))
            {
                do
                {
                    ColumnCalcsObj.gMessageText = "";
                    if (locpass == 3) { ColumnCalcsObj.c2in.h += ColumnCalcsObj.c2in.inc; locpass = CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj); }
                    else if (locpass == 2) { ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc; locpass = CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj); }
                    else
                    {
                        // For -1, b alone is tried first. On a rectangle that still fails, b is
                        // restored and h tried, and if that fails too, b is increased as well, so
                        // both grow for the next pass; with inc = 2 a 12 x 12 section tries 14 x
                        // 12, then 12 x 14, then keeps 14 x 14.
                        double sB = ColumnCalcsObj.c2in.b;
                        ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc;
                        locpass = CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj);
                        if (locpass != 1 && ColumnCalcsObj.c2in.shape[0] == 'R')
                        {
                            ColumnCalcsObj.c2in.b = sB;
                            ColumnCalcsObj.c2in.h += ColumnCalcsObj.c2in.inc;
                            locpass = CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj);
                            if (locpass != 1) ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc;
                        }
                    }
                }
                while (locpass != 1);
            }
            if (ColumnCalcsObj.c2in.sol_opt[0] == 'D')
            {
                DesignColumnSize(ref numcomb, ref act, ColumnCalcsObj);
            }
            else if (ColumnCalcsObj.c2in.sol_opt[0] == 'C')
            { CD2CHECK.cd2check(numcomb, act, ColumnCalcsObj); if (ColumnCalcsObj.c2in.bar_ten[0] == 'Y') { SECTPM.SectPM_Fs(ColumnCalcsObj.c2in.Fs, 0.0, ref ColumnCalcsObj.sec.Pt[0], ColumnCalcsObj); SECTPM.SectPM_Fs(ColumnCalcsObj.c2in.Fs, Math.PI / 2.0, ref ColumnCalcsObj.sec.Pt[1], ColumnCalcsObj); ColumnCalcsObj.sec.Phit[0] = ComputePHI.computePhi(ref ColumnCalcsObj.sec.Pt[0], ref tensionPm, ColumnCalcsObj); ColumnCalcsObj.sec.Phit[1] = ComputePHI.computePhi(ref ColumnCalcsObj.sec.Pt[1], ref tensionPm, ColumnCalcsObj); } }
            // getPc works on the final section and check records before they are printed.
            GETPC.getPc(numcomb, act, ColumnCalcsObj);
            // Print title to RTF file
            PRINTTITLE.PrintTitleInfo(sb, ColumnCalcsObj, String.Format("{0}.rtf", ColumnCalcsObj.gProjectPath).Replace('\\', '/'));
            CD2_OUT.cd2_out(numcomb, act, 0, ColumnCalcsObj, sb);
            ColumnCalcsObj.ld = null;
        }
        /// <summary>
        /// Expects cd2_init to have succeeded and returns at once if cd2_des can reinforce the
        /// current section. Otherwise round and spiral sections grow b one step at a time until
        /// cd2_des passes, and stop if cd2_init fails. Rectangles try b + inc and h + inc
        /// separately each round and keep the trial whose largest point ratio is smaller.
        /// </summary>
        private static void DesignColumnSize(ref int numcomb, ref int[] act, ColumnCalcs ColumnCalcsObj)
        {
            int i, locpass, locpass1;
            double dHb, dHb1;
            double HbMax = 0.0;
            double HbMin = 0.0;
            ColumnCalcsObj.gMessageText = "";
            if (CD2_DES.cd2_des(numcomb, act, ColumnCalcsObj) == 1) return;
            // round, square, or circle needs to be iterative
            if (ColumnCalcsObj.c2in.shape[0] == 'C' || ColumnCalcsObj.c2in.shape[0] == 'S')
            {
                do
                {
                    ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc;
                    if (CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj) != 1) return;
                } while (CD2_DES.cd2_des(numcomb, act, ColumnCalcsObj) == -1);
            }
            else
            {
                int n;
                do
                {
                    HbMax = 0.0;
                    HbMin = 0.0;
                    // Increment large_size dimension by one
                    dHb = ColumnCalcsObj.c2in.b;
                    ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc;
                    CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj);
                    // Design for larger dimensions
                    locpass = CD2_DES.cd2_des(numcomb, act, ColumnCalcsObj);
                    // HbMax is the largest ratio over all points after the b trial; HbMin below is
                    // the same for the h trial.
                    for (n = 0; n < numcomb; n++) { for (i = 0; i <= 1; i++) HbMax = Math.Max(HbMax, ColumnCalcsObj.ld[n].pts[i].ratio); }  // need largest biaxial for checking
                    // restore
                    ColumnCalcsObj.c2in.b = dHb;
                    // Increment small_size dimension by one
                    dHb1 = ColumnCalcsObj.c2in.h;
                    ColumnCalcsObj.c2in.h += ColumnCalcsObj.c2in.inc;
                    CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj);
                    // Design for larger dimensions
                    locpass1 = CD2_DES.cd2_des(numcomb, act, ColumnCalcsObj);
                    for (n = 0; n < numcomb; n++)
                        for (i = 0; i <= 1; i++)
                            if (ColumnCalcsObj.ld[n].pts[i].ratio != 0.0) HbMin = Math.Max(HbMin, ColumnCalcsObj.ld[n].pts[i].ratio);

                    // Check shape efficiency
                    if (locpass == 1 && locpass1 == 1)
                    {
                        // bending both ways, select shape with smaller max ratio
                        if (HbMin < HbMax) return;  // use section from minimum loop
                        // Reached when both trials pass and the b trial's largest ratio is not
                        // larger; the h trial, still current, has already returned above. h is
                        // restored, and the b trial is rebuilt and redesigned.
                        ColumnCalcsObj.c2in.h = dHb1;
                        ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc;
                        CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj);
                        CD2_DES.cd2_des(numcomb, act, ColumnCalcsObj);
                        return;
                    }
                    else if (locpass1 == 1)  // bending mostly about minor axis increase smaller dimension
                    {
                        // Only the h trial passes, and its section and bars are still current, so
                        // they are kept as they are.
                        return;
                    }
                    else if (locpass == 1)  // bending mostly about major axis increase larger dimension
                    {
                        // Only the b trial passes. The h trial is what the section and bars hold
                        // now, so h is restored and the b trial rebuilt.
                        ColumnCalcsObj.c2in.h = dHb1;
                        ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc;
                        CD2_INIT.cd2_init(ref numcomb, ref act, ColumnCalcsObj);
                        // Update Design
                        CD2_DES.cd2_des(numcomb, act, ColumnCalcsObj);
                        return;
                    }
                    else
                    {
                        // Neither trial passes: keep the larger b if the h trial's largest ratio
                        // was higher, otherwise keep the larger h; the next round grows from
                        // there, one dimension per round.
                        if (HbMin > HbMax) { ColumnCalcsObj.c2in.b += ColumnCalcsObj.c2in.inc; ColumnCalcsObj.c2in.h = dHb1; }
                    } // switches dimensions based on Hb (biaxial index)
                }
                while (locpass == -1 && locpass1 == -1);
            }
        }
    }
}
