using CysaRio.ColumnDesign.Source;
using System;
using System.Linq;

namespace CysaRio.ColumnDesign.Zalvilio
{
    //....................  revised 07/14/99
    //  This function is a modification of findang0.cpp
    //       INPUT ARGUMENTS:  xa - enclosed interval initial guess for ang0 (radians)
    //                         xb - enclosed interval initial guess for ang0 (radians)
    //                         pm0 - LOADS  moments should have the appropriate moment
    //                                       arms!
    //                         ka - initial guess of the total neutral axis for pma0
    //                         kb - initial guess of the total neutral axis for pmb0
    //                         apma - resulting interaction curve from iterating xa
    //                         apmb - resulting interaction curve from iterating xb
    //                         tol - convergence tolerance
    //                         ColumnCalcsObj - column Data Structure (input file)
    //      RETURN: xb - convergent ang0 (radians)
    //		 OUTPUT ARGUMENTS: ku - total neutral axis
    //                         pm (interaction capacity)
    // ***  updated*** 09/19/97




    /// <summary>
    /// Find Angle
    /// </summary>
    public class FINDA0
    {
        /// <summary>
        /// Finds, with a bracketed root search, the neutral axis angle at which the capacity moment
        /// direction matches the load moment direction. Each trial angle needs a full find_p0 solve
        /// for axial equilibrium. The angles xa and xb must bracket a sign change of the angle
        /// difference.
        /// </summary>
        internal static double find_a0(ref double ku, double xa, ref PM_STR apma, double xb, ref PM_STR apmb, PM_STR pm0, double ka, ref PM_STR pma0, double kb, ref PM_STR pmb0, ref PM_STR pm, double tol, ColumnCalcs ColumnCalcsObj)
        {
            double step, prevStep, fa, fb, fc, tol1, xm;
            double num = 0;
            double den = 0;
            double ratioAC, ratioBC, ratioBA, xc, loadAng, kua, kub, kuc;
            //  because the pma are referenced on the pm0-axis we can evaluate the angle between pm0 and pma
            //  to choose the reference between pma and pmb
            loadAng = CHECKPM0.DATAN(pm0.m[1], pm0.m[0]);
            PM_STR pma = new PM_STR(apma);
            // The f values are capacity angle minus load angle, and the root is where the
            // directions coincide.
            fa = CHECKPM0.DATAN(pma.m[1], pma.m[0]) - loadAng;
            PM_STR pmb = new PM_STR(apmb);
            fb = CHECKPM0.DATAN(pmb.m[1], pmb.m[0]) - loadAng;
            kua = ka;
            kub = kb;
            // had the same structure of find_p0 but to evaluate the solution angle xb*(1+/-tol)
            xc = xa;
            fc = fa;
            kuc = kua;
            PM_STR pmc = new PM_STR(pma);
            step = xb - xa;
            prevStep = step;

            bool converged = false;
            int iter = 0;
            while (converged == false)
            {
                // Keeps xb as the best estimate, the one with the smaller residual. The PM points
                // and neutral axis depths are swapped along with the angles so they stay paired.
                if (Math.Abs(fc) < Math.Abs(fb))
                {
                    xa = xb;
                    xb = xc;
                    xc = xa;
                    fa = fb;
                    fb = fc;
                    fc = fa;

                    pma = new PM_STR(pmb);
                    pmb = new PM_STR(pmc);
                    pmc = new PM_STR(pma);

                    kua = kub;
                    kub = kuc;
                    kuc = kua;
                }

                // The tolerance mixes a relative term, based on machine eps, with half of the
                // absolute tol.
                tol1 = 2.0 * ColumnCalcsObj.eps * Math.Abs(xb) + 0.5 * tol;
                xm = 0.5 * (xc - xb);
                iter++;

                // Convergence only sets the flag. The current pass still takes a step and
                // re-solves before the loop exits.
                if (Math.Abs(xm) <= tol1 || fb == 0.0)
                    converged = true;

                if (Math.Abs(prevStep) < tol1 || Math.Abs(fa) <= Math.Abs(fb))
                {
                    step = xm;
                    prevStep = step;
                    // No step is interpolated on this pass, so the test below keeps the bisection
                    // rather than an earlier pass's num and den.
                    num = den = 0.0;
                }
                else if (xa != xc)
                {
                    ratioAC = fa / fc;
                    ratioBC = fb / fc;
                    ratioBA = fb / fa;

                    num = ratioBA * (2.0 * xm * ratioAC * (ratioAC - ratioBC) - (xb - xa) * (ratioBC - 1.0));
                    den = (ratioAC - 1.0) * (ratioBC - 1.0) * (ratioBA - 1.0);
                }
                else
                {
                    ratioBA = fb / fa;
                    num = 2.0 * xm * ratioBA;
                    den = 1.0 - ratioBA;
                }

                // num and den are arranged so that the step direction sits in den, leaving num
                // non-negative for the acceptance test.
                if (num > 0.0)
                    den = -den;
                num = Math.Abs(num);

                // Falls back to bisection when the interpolated point would leave the bracket or
                // the step is not shrinking fast enough.
                if (2.0 * num >= 3.0 * xm * den - Math.Abs(tol1 * den) || num >= Math.Abs(0.5 * prevStep * den))
                {
                    step = xm;
                    prevStep = step;
                }
                else
                {
                    prevStep = step;
                    step = num / den;
                }

                xa = xb;
                fa = fb;

                pma = new PM_STR(pmb);
                kua = kub;
                if (Math.Abs(step) > tol1)
                    xb = xb + step;

                // Steps smaller than the tolerance are replaced by a step of exactly tol1 toward
                // xc, so xb always moves.
                if (Math.Abs(step) <= tol1)
                    xb = xb + FINDP0.SIGN(tol1, xm);

                // The bracket guesses ka and kb and their points are reused unchanged for every
                // trial angle.
                kub = FINDP0.find_p0(pm0.p, ka, ref pma0, kb, ref pmb0, xb, ref pmb, tol, ColumnCalcsObj);

                fb = CHECKPM0.DATAN(pmb.m[1], pmb.m[0]) - loadAng;
                // Dividing fc by its absolute value keeps only its sign. When fb takes the same
                // sign as fc, the root is between xa and xb, so xa becomes the new far end.
                if (fb * (fc / Math.Abs(fc)) > 0.0)
                {
                    xc = xa;
                    fc = fa;
                    pmc = new PM_STR(pma);
                    kuc = kua;
                    step = xb - xa;
                    prevStep = step;
                }
            }

            pm = new PM_STR(pmb);
            ku = kub;
            return xb;
        }
    }
}
