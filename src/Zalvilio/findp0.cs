using CysaRio.ColumnDesign.Source;
using System;

namespace CysaRio.ColumnDesign.Zalvilio
{
    //....................  revised 07/14/99
    //  This function is a modification of findp0.cpp
    //       INPUT ARGUMENTS:  p0 - load
    //                         xa - enclosed interval initial guess for the neutral axis
    //                         xb - enclosed interval initial guess for the neutral axis
    //                         ang - angle between load and neutral axis
    //                         pma0 - interaction point for the guess xa
    //                                pma should be updated as a structure of type PM_STR
    //                                before comming here.
    //                         pmb0 - interaction point for the guess xb
    //                                pmb should be updated as a structure of type PM_STR
    //                                before comming here.
    //                         pm - structure for final interaction curve
    //                         tol - convergence tolereance
    //                         ColumnCalcsObj - column Data Structure (input file)
    //      RETURN: xb - convergent value of p0
    //		 OUTPUT ARGUMENTS: pm (interaction curve)
    //
    //  Current Update:  -- 09/19/97
    public class FINDP0
    {
        /// <summary>
        /// Finds the neutral axis depth at a fixed angle at which the section axial capacity equals
        /// p0. It uses the same bracketed search as find_a0. xa and xb must give pma0.p - p0 and
        /// pmb0.p - p0 of opposite sign.
        /// </summary>
        internal static double find_p0(double p0, double xa, ref PM_STR pma0, double xb, ref PM_STR pmb0, double ang, ref PM_STR pm, double tol, ColumnCalcs ColumnCalcsObj)
        {
            double step, prevStep, fa, fb, fc, tol1, xm;
            double num = 0;
            double den = 0;
            double ratioAC, ratioBC, ratioBA, xc;
            fa = pma0.p - p0;
            PM_STR pmx = new PM_STR(pma0);
            fb = pmb0.p - p0;
            PM_STR pmy = new PM_STR(pmb0);

            xc = xa;  // first value of initial guess
            fc = fa;
            PM_STR pmz = new PM_STR(pmx);

            step = xb - xa;
            prevStep = step;

            bool converged = false;
            int iter = 0;
            while (converged == false)
            {
                // Swapping the points together with the depths keeps each PM point matched to its
                // depth.
                if (Math.Abs(fc) < Math.Abs(fb))
                {
                    xa = xb;
                    xb = xc;
                    xc = xa;
                    fa = fb;
                    fb = fc;
                    fc = fa;

                    pmx = new PM_STR(pmy);
                    pmy = new PM_STR(pmz);
                    pmz = new PM_STR(pmx);

                }

                tol1 = 2.0 * ColumnCalcsObj.eps * Math.Abs(xb) + 0.5 * tol;
                xm = 0.5 * (xc - xb);
                iter++;

                if (Math.Abs(xm) <= tol1 || fb == 0.0)
                    converged = true;
                else
                {

                    // Bisects when the previous step was already tiny or the last step did not
                    // reduce the residual.
                    if (Math.Abs(prevStep) < tol1 || Math.Abs(fa) <= Math.Abs(fb))
                    {
                        step = xm;
                        prevStep = step;
                        // No step is interpolated on this pass, so the test below keeps the
                        // bisection rather than an earlier pass's num and den.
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

                    if (num > 0.0)
                        den = -den;
                    num = Math.Abs(num);

                    // The interpolated step is accepted only if it stays within three quarters of
                    // the interval and is under half of the previous step.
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
                    pmx = new PM_STR(pmy);
                    if (Math.Abs(step) > tol1)
                        xb = xb + step;

                    if (Math.Abs(step) <= tol1)
                        xb = xb + SIGN(tol1, xm);


                    // The section is solved only here. pm returns the last point evaluated,
                    // matching xb.
                    SECTPM.SectPM(xb, ang, ref pmy, ColumnCalcsObj);
                    fb = pmy.p - p0;
                    // A sign change against fc means the bracket is rebuilt on the last pair of
                    // points.
                    if (fb * (fc / Math.Abs(fc)) > 0.0)
                    {
                        xc = xa;
                        fc = fa;
                        pmz = new PM_STR(pmx);
                        step = xb - xa;
                        prevStep = step;
                    }

                }

            }
            pm = new PM_STR(pmy);
            return xb;
        }

        //  This function does the comparable function of the Fortran version:
        //  the magnitude of A with the sign of B.
        internal static double SIGN(double A, double B)
        {
            if (B < 0.0)
                return -Math.Abs(A);
            else
                return Math.Abs(A);
        }
    }
}
