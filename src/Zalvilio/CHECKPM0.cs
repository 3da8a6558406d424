/*
 * Decides whether a trial point pm lies beyond a target point pm0 and returns 1 or -1. When pm0
 * has no moment it compares axial load; otherwise it compares moment magnitudes. DATAN returns
 * angle 0 for a zero vector.
 */
using System;

using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Zalvilio
{
    public class CHECKPM0
    {
        internal static int checkPM0(ref PM_STR pm0, ref PM_STR pm)
        {
            // Convert.ToBoolean on a double is true for any nonzero value, so this branch needs
            // both moments of pm0 to be exactly zero. For example, pm0.p = -100 and pm.p = -150
            // gives 1.
            if (!Convert.ToBoolean(pm0.m[0]) && !Convert.ToBoolean(pm0.m[1]))
            {
                if (pm0.p < 0)
                {
                    if (pm.p < pm0.p)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (pm.p > pm0.p)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }

            double angle = DATAN(pm0.m[1], pm0.m[0]);

            if (Math.Abs(angle) < ColumnDefines.TOL)
            {
                pm.m[1] = 0;
            }

            if (Math.Abs(angle - Math.PI / 2) < ColumnDefines.TOL)
            {
                pm.m[0] = 0;
            }

            // The result is -1 only when pm falls short by more than TOL, so a tie within TOL
            // counts as 1.
            if (CD2_INIT.hypot(pm.m[0], pm.m[1]) < CD2_INIT.hypot(pm0.m[0], pm0.m[1]) - ColumnDefines.TOL)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        internal static double DATAN(double p1, double p2)
        {
            if (p1 == 0 && p2 == 0)
            {
                return 0;
            }
            else
            {
                return Math.Atan2(p1, p2);
            }
        }
    }
}
