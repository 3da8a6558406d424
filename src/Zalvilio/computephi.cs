/*
 * Finds the strength-reduction factor phi for a column section under a factored load and returns
 * the matching interaction capacity in pm. computePhi divides the load by the current phi, solves
 * for the neutral-axis depth whose capacity meets that axial load, and turns that depth into a new
 * phi through Get_Dmax and getPhi. It then multiplies the load back by the old phi and repeats
 * until phi settles. Loads with both moments nonzero, or with an odd bar count, also need an angle
 * search through FINDA0.find_a0, which calls FINDP0.find_p0 at each trial angle.
 */
using CysaRio.ColumnDesign.Source;
using System;
using System.Linq;

namespace CysaRio.ColumnDesign.Zalvilio
{
    //  05/26/99
    //  This function is a modification of core.cpp
    //       INPUT ARGUMENTS:  pm0 - LOADS  moments should have the appropriate moment
    //                                       arms!
    //                          ColumnCalcsObj - Column Data Structure (input file)
    //                          Omitted Arguments (but globally accessible):
    //                          c2in - Column Code Data Structure (type of analysis, ... )
    //
    //		 OUTPUT ARGUMENTS: pm0(changed in the subroutine as the yield
    //                         unfactored LOAD at ultimate) (moments have design arms)
    //                       pm (interaction capacity of the section)
    //      RETURN: phi (reduction factor for the member)
    // ***  updated*** 09/19/97


    public class ComputePHI
    {
        internal static double computePhi(ref PM_STR pm0, ref PM_STR pm, ColumnCalcs ColumnCalcsObj)
        {
            double concreteLoad = 0;
            double axialLoad = 0;
            double ku, dmax, af;
            double phi = 0;

            PM_STR pma = new PM_STR();
            PM_STR pmb = new PM_STR();
            // yielding allowable load;
            concreteLoad = 0.85 * ColumnCalcsObj.c2in.Fc * ColumnCalcsObj.sec.Ag;

            // PHIo starts apart from phi so the loop runs at least once, unless a pure compressive
            // load set phi within 0.001 of 0.64.
            double PHIo = 0.64;
            phi = 0.9;

            if (pm0.m[0] == 0.0 && pm0.m[1] == 0.0)
            {
                if (pm0.p > 0)
                    phi = ColumnCalcsObj.sec.Phi;
                else
                    phi = 0.9;
            }

            // Each pass feeds back the phi found by the pass before; the loop stops once two
            // successive values differ by no more than 0.001.
            while (Math.Abs(phi - PHIo) > 0.001)
            {
                PHIo = phi;
                // Here phi equals PHIo, so the multiplications at the end of the pass return pm0
                // to its factored scale.
                pm0.p /= phi;
                pm0.m[0] /= phi;
                pm0.m[1] /= phi;

                ku = 0;

                // pm0x copies pm with this negative axial value and is paired with the lower
                // neutral-axis guess ku = 0.
                pm.p = -concreteLoad * ColumnCalcsObj.mat.m * ColumnCalcsObj.sec.Rho;
                PM_STR pm0x = new PM_STR(pm);

                // The upper neutral-axis guess dmax is the larger of ds/(1 - Ey_Eu) and dc/k1;
                // pmbx, with p = axialLoad, is its paired point.
                if (ColumnCalcsObj.sec.ds / (1.0 - ColumnCalcsObj.mat.Ey_Eu) < ColumnCalcsObj.sec.dc / ColumnCalcsObj.mat.k1)
                    dmax = ColumnCalcsObj.sec.dc / ColumnCalcsObj.mat.k1;
                else
                    dmax = ColumnCalcsObj.sec.ds / (1.0 - ColumnCalcsObj.mat.Ey_Eu);

                axialLoad = concreteLoad * (1.0 + (ColumnCalcsObj.mat.m - 1.0) * ColumnCalcsObj.sec.Rho);
                pm.p = ColumnCalcsObj.sec.Pnmax * axialLoad;
                PM_STR pmbx = new PM_STR();
                pmbx.p = axialLoad;

                af = CHECKPM0.DATAN(pm0.m[1], pm0.m[0]);

                // Convert.ToBoolean of a double is false only for zero, so this branch takes loads
                // with at least one zero moment and an even bar count and solves at the load angle
                // af alone.
                if (!Convert.ToBoolean(pm0.m[0]) || !Convert.ToBoolean(pm0.m[1]))
                {
                    if (ColumnCalcsObj.bar.BarTotal % 2 == 0)
                    {
                        ku = FINDP0.find_p0(pm0.p, ku, ref pm0x, dmax, ref pmbx, af, ref pm, ColumnDefines.DTOL, ColumnCalcsObj);
                        dmax = Get_Dmax(af, ColumnCalcsObj);
                        phi = getPhi(dmax, ku, ColumnCalcsObj);
                        pm0.p = pm0.p * PHIo;
                        pm0.m[0] = pm0.m[0] * PHIo;
                        pm0.m[1] = pm0.m[1] * PHIo;
                        continue;
                    }
                }

                // The angle brackets are 0 and π/2; a zero moment moves the matching bracket
                // outward by π/20.
                double xa = 0;
                if (!Convert.ToBoolean(pm0.m[1]))
                    xa = -Math.PI / 20.0;

                FINDP0.find_p0(pm0.p, ku, ref pm0x, dmax, ref pmbx, xa, ref pma, ColumnDefines.DTOL, ColumnCalcsObj);

                double xb = Math.PI / 2.0;
                if (!Convert.ToBoolean(pm0.m[0]))
                    xb = xb + Math.PI / 20.0;

                FINDP0.find_p0(pm0.p, ku, ref pm0x, dmax, ref pmbx, xb, ref pmb, ColumnDefines.DTOL, ColumnCalcsObj);

                // find_a0 returns the angle whose capacity moment direction matches the load, and
                // sets ku and pm for it; phi then follows from the depth at that angle.
                double ang = FINDA0.find_a0(ref ku, xa, ref pma, xb, ref pmb, pm0, ku, ref pm0x, dmax, ref pmbx, ref pm, ColumnDefines.DTOL, ColumnCalcsObj);
                dmax = Get_Dmax(ang, ColumnCalcsObj);
                phi = getPhi(dmax, ku, ColumnCalcsObj);

                pm0.p = pm0.p * PHIo;
                pm0.m[0] = pm0.m[0] * PHIo;
                pm0.m[1] = pm0.m[1] * PHIo;
            }

            // With both moments zero the loop result is replaced: compression takes sec.Phi and
            // the Pnmax cap, tension takes -0.85 Fc Ag m Rho, and moments are cleared.
            if (!Convert.ToBoolean(pm0.m[1]) && !Convert.ToBoolean(pm0.m[0]))
            {
                if (pm0.p > 0)
                {
                    phi = ColumnCalcsObj.sec.Phi;
                    pm.p = ColumnCalcsObj.sec.Pnmax * axialLoad;
                }
                else
                {
                    PHIo = 0.9;
                    pm.p = -concreteLoad * ColumnCalcsObj.mat.m * ColumnCalcsObj.sec.Rho;
                }
                pm.m[0] = pm.m[1] = 0;
            }

            // Any capacity above Pnmax times axialLoad is cut to that cap with sec.Phi and zero
            // moments.
            if (pm.p > ColumnCalcsObj.sec.Pnmax * axialLoad)
            {
                phi = ColumnCalcsObj.sec.Phi;
                pm.p = ColumnCalcsObj.sec.Pnmax * axialLoad;
                pm.m[0] = pm.m[1] = 0;
            }

            return phi;
        }

        /// <summary>
        /// Starts from the projection of the section's extreme point along ang: b/2 sin + h/2 cos
        /// for R or S, h/2 for C, otherwise 0. With b = h = 20 and ang = 0 that is 10, and a bar at
        /// (-8, -8) gives 10 + 8 = 18.
        /// </summary>
        public static double Get_Dmax(double ang, ColumnCalcs ColumnCalcsObj)
        {
            int i;
            double cosang, sinang, bar_dist;
            double dmax = 0;

            cosang = Math.Cos(ang);
            sinang = Math.Sin(ang);
            if (ColumnCalcsObj.c2in.shape[0] == 'R' || ColumnCalcsObj.c2in.shape[0] == 'S')
                dmax = ColumnCalcsObj.sec.b / 2.0 * sinang + ColumnCalcsObj.sec.h / 2.0 * cosang;
            else if (ColumnCalcsObj.c2in.shape[0] == 'C')
                dmax = ColumnCalcsObj.sec.h / 2.0;

            double ret = dmax;
            for (i = 0; i < ColumnCalcsObj.bar.BarTotal; i++)
            {
                // Only bars with both coordinates at or below 1e-8 are measured, and the result
                // never falls below the starting projection.
                if (!(ColumnCalcsObj.bar.x[i] > 1.0e-8) && !(ColumnCalcsObj.bar.y[i] > 1.0e-8))
                {
                    bar_dist = dmax - (ColumnCalcsObj.bar.x[i] * sinang + ColumnCalcsObj.bar.y[i] * cosang);
                    if (ret < bar_dist)
                        ret = bar_dist;
                }
            }
            return ret;
        }
        public static double getPhi(double d, double ku, ColumnCalcs ColumnCalcsObj)
        {
            // ku ≤ 0 gives eps_t = 1.0 and so phi 0.9; ku > d gives -1.0 and so sec.Phi, assuming
            // Fy/Es is positive.
            double eps_t, phi;
            //  check eps_t
            if (ku <= 0.0)
                eps_t = 1.0;
            else if (ku > d)
                eps_t = -1.0;
            else
                eps_t = ColumnDefines.EU * (d - ku) / ku;

            if (eps_t >= 0.005)
            {
                phi = 0.9;
            }
            else if (eps_t <= ColumnCalcsObj.c2in.Fy / ColumnCalcsObj.c2in.Es)
            {
                phi = ColumnCalcsObj.sec.Phi;
            }
            else
            {
                // Straight line from sec.Phi at Fy/Es to 0.9 at 0.005: with Fy/Es = 0.002, sec.Phi
                // = 0.65 and eps_t = 0.0035, the slope is 0.25/0.003 ≈ 83.33 and phi = 0.2917 +
                // 0.9 - 0.4167 = 0.775.
                phi = (0.9 - ColumnCalcsObj.sec.Phi) / (0.005 - ColumnCalcsObj.c2in.Fy / ColumnCalcsObj.c2in.Es) * eps_t
                    + 0.9 - 0.005 * ((0.9 - ColumnCalcsObj.sec.Phi) / (0.005 - ColumnCalcsObj.c2in.Fy / ColumnCalcsObj.c2in.Es));
            }

            phi = Math.Max(phi, ColumnCalcsObj.sec.Phi);
            phi = Math.Min(phi, 0.9);

            return phi;

        }
    }
}
