/*
 * Sizes and places the longitudinal bars of a column section held in the shared ColumnCalcs
 * object. barLimit works out the bar-line dimensions from cover, tie and bar sizes, and the
 * allowed range of bar counts from the 1% and 8% steel limits and the spacing that fits.
 * barDistribute splits a chosen BarTotal between the two face pairs of a rectangle. secInitialize
 * then lays out bar coordinates and computes the steel ratio, Pb, stiffnesses and buckling loads
 * for both axes. barLimit must run first because barDistribute reads BarFaceMax, and barDistribute
 * must set BarFace before secInitialize lays out a rectangular section.
 */
using System;
using CysaRio.ColumnDesign.Source;
namespace CysaRio.ColumnDesign.Zalvilio
{
    public class BAR_INIT
    {
        /// <summary>
        /// Returns -1 with gMessageText set when the minimum bar count exceeds the maximum that
        /// fits. In design mode on a rectangle it returns 3 when the Y faces cannot take 4 bars and
        /// 2 when the X faces cannot, checked in that order. Otherwise it returns 1.
        /// </summary>
        internal static int barLimit(ColumnCalcs ColumnCalcsObj)
        {
            int BarTotalMax = 0;
            // Distance from the concrete face to the bar centre line: cover, plus tie diameter,
            // plus half the bar diameter.
            ColumnCalcsObj.sec.d_prime = ColumnCalcsObj.c2in.cover + ColumnCalcsObj.c2in.tie.diam + 0.5 * ColumnCalcsObj.c2in.bar.diam;
            // bs and hs are the centre-to-centre spreads of the outermost bars along b and along
            // h.
            ColumnCalcsObj.sec.bs = ColumnCalcsObj.sec.b - 2 * ColumnCalcsObj.sec.d_prime;
            ColumnCalcsObj.sec.hs = ColumnCalcsObj.sec.h - 2 * ColumnCalcsObj.sec.d_prime;
            if (ColumnCalcsObj.c2in.shape[0] == 'R') ColumnCalcsObj.sec.ds = CD2_INIT.hypot(ColumnCalcsObj.sec.b - ColumnCalcsObj.sec.d_prime, ColumnCalcsObj.sec.h - ColumnCalcsObj.sec.d_prime);
            else if (ColumnCalcsObj.c2in.shape[0] == 'C') ColumnCalcsObj.sec.ds = ColumnCalcsObj.sec.h - ColumnCalcsObj.sec.d_prime;
            else if (ColumnCalcsObj.c2in.shape[0] == 'S') ColumnCalcsObj.sec.ds = ColumnCalcsObj.sec.dc / 2.0 + (ColumnCalcsObj.sec.h - ColumnCalcsObj.sec.d_prime);
            // Minimum centre-to-centre bar spacing is the bar diameter plus a clear gap of the
            // larger of 1.5 and 1.5 diameters; a bar of diameter 1.0 gives 1.0 + 1.5 = 2.5.
            double MinSpace = ColumnCalcsObj.c2in.bar.diam + Math.Max(1.5, 1.5 * ColumnCalcsObj.c2in.bar.diam);
            // Rectangles get a limit per face pair. Any other shape falls to the circular limit:
            // the circumference of a bar circle of diameter hs divided by MinSpace, truncated.
            if (ColumnCalcsObj.c2in.shape[0] == 'R')
            {
                // The bars that fit along one face are the whole number of spacings plus one,
                // doubled for the opposite face; bs = 15 and MinSpace = 2.5 give (6 + 1) * 2 = 14.
                ColumnCalcsObj.bar.BarFaceMax[0] = (short)(((int)(ColumnCalcsObj.sec.bs / MinSpace) + 1) * 2);
                ColumnCalcsObj.bar.BarFaceMax[1] = (short)(((int)(ColumnCalcsObj.sec.hs / MinSpace) + 1) * 2);
                // When bars are spread on both face pairs, the four corner bars are counted in
                // both BarFaceMax values, hence the minus 4.
                if (ColumnCalcsObj.c2in.uniform == "X") BarTotalMax = ColumnCalcsObj.bar.BarFaceMax[0];
                else if (ColumnCalcsObj.c2in.uniform == "Y") BarTotalMax = ColumnCalcsObj.bar.BarFaceMax[1];
                else if (ColumnCalcsObj.c2in.uniform == "A") BarTotalMax = ColumnCalcsObj.bar.BarFaceMax[0] + ColumnCalcsObj.bar.BarFaceMax[1] - 4;
            }
            else BarTotalMax = (int)(ColumnCalcsObj.sec.hs * Math.PI / MinSpace);
            int k = (ColumnCalcsObj.c2in.type[0] == 'T') ? 4 : 6;// if tied min is 4, otherwise min is 6
            // Rounded up so the steel area reaches at least 1% of Ag; with Ag = 256 and bar area
            // 0.79, 2.56 / 0.79 = 3.24 gives 4 bars.
            ColumnCalcsObj.bar.BarTotalMin = (short)Math.Ceiling(0.01 * ColumnCalcsObj.sec.Ag / ColumnCalcsObj.c2in.bar.area);// 1% minimum steel
            // The 8% cap is rounded down instead, so 20.48 / 0.79 = 25.9 gives 25 bars.
            ColumnCalcsObj.bar.BarTotalMax = (short)Math.Floor(0.08 * ColumnCalcsObj.sec.Ag / ColumnCalcsObj.c2in.bar.area);
            // The final range is the 1% count raised to the 4 or 6 bar floor, and the 8% count
            // lowered to the geometric fit and then to MAX_BARS.
            ColumnCalcsObj.bar.BarTotalMin = (short)Math.Max(ColumnCalcsObj.bar.BarTotalMin, k);
            ColumnCalcsObj.bar.BarTotalMax = (short)Math.Min(ColumnCalcsObj.bar.BarTotalMax, BarTotalMax);
            ColumnCalcsObj.bar.BarTotalMax = (short)Math.Min(ColumnCalcsObj.bar.BarTotalMax, (short)ColumnDefines.MAX_BARS);

            if (ColumnCalcsObj.bar.BarTotalMin > ColumnCalcsObj.bar.BarTotalMax)
            {
                ColumnCalcsObj.gMessageText = String.Format("ERROR - Cannot Place Minimum Number ({0}) of Bars Into This Section", ColumnCalcsObj.bar.BarTotalMin);
                return -1;  // failed
            }
            // Only design mode on a rectangle reports a face pair limited to fewer than two bars
            // per face, so the caller knows which dimension to enlarge.
            if (ColumnCalcsObj.c2in.sol_opt[0] == 'D' && ColumnCalcsObj.c2in.shape[0] == 'R')
            {
                if (ColumnCalcsObj.bar.BarFaceMax[1] < 4) return 3;
                else if (ColumnCalcsObj.bar.BarFaceMax[0] < 4) return 2;
            }
            return 1;
        }
        /// <summary>
        /// Needs BarTotal to be set, and BarFace too for rectangles. Fills bar diameters, areas and
        /// coordinates about the section centre, then computes bar inertia, Pb, EI, EI2 and the
        /// buckling loads Pcb and Pcs for each axis.
        /// </summary>
        internal static void secInitialize(ColumnCalcs ColumnCalcsObj)
        {
            int k, n;
            double angle = 0.0;
            // Steel ratio: 8 bars of area 0.79 on Ag = 256 give 6.32 / 256, about 0.0247.
            ColumnCalcsObj.sec.Rho = ColumnCalcsObj.bar.BarTotal * ColumnCalcsObj.c2in.bar.area / ColumnCalcsObj.sec.Ag;
            for (k = 0; k < ColumnCalcsObj.bar.BarTotal; k++)
            {
                ColumnCalcsObj.bar.d[k] = ColumnCalcsObj.c2in.bar.diam;
                ColumnCalcsObj.bar.As[k] = ColumnCalcsObj.c2in.bar.area;
            }
            double angleInc, nextTie_y, yT;
            if (ColumnCalcsObj.c2in.shape[0] == 'S' || ColumnCalcsObj.c2in.shape[0] == 'C')
            {
                // Round sections put their bars evenly on a circle of radius hs / 2; nextTie_y
                // serves as that radius here.
                nextTie_y = ColumnCalcsObj.sec.hs / 2.0;
                angleInc = 2.0 * Math.PI / ColumnCalcsObj.bar.BarTotal;
                // The start angle turns the pattern: a bar on the X axis for X, on the Y axis for
                // Y, and half a step off axis for A; with 8 bars and A the first bar sits at 22.5
                // degrees.
                if (ColumnCalcsObj.c2in.uniform[0] == 'X') angle = 0.0;
                else if (ColumnCalcsObj.c2in.uniform[0] == 'Y') angle = Math.PI / 2.0;
                else if (ColumnCalcsObj.c2in.uniform[0] == 'A') angle = angleInc / 2.0;
                for (k = 0; k < ColumnCalcsObj.bar.BarTotal; k++)
                {
                    ColumnCalcsObj.bar.x[k] = nextTie_y * Math.Cos(angle);
                    ColumnCalcsObj.bar.y[k] = nextTie_y * Math.Sin(angle);
                    angle += angleInc;
                }
            }
            else if (ColumnCalcsObj.c2in.shape[0] == 'R')
            {
                angleInc = 0.0;
                // First pass: the BarFace[0] bars go half on the top row (y = +hs/2) and half on
                // the bottom row (y = -hs/2), from x = +bs/2 down to -bs/2 in equal steps, corners
                // included; BarFace[0] = 6 gives n = 3 and x = bs/2, 0, -bs/2.
                n = ColumnCalcsObj.bar.BarFace[0] / 2;
                if (n > 1) angleInc = ColumnCalcsObj.sec.bs / (n - 1);
                nextTie_y = ColumnCalcsObj.sec.bs / 2.0;
                // y[0] is set before the loop because every bar of both rows takes its height from
                // it.
                ColumnCalcsObj.bar.y[0] = ColumnCalcsObj.sec.hs / 2.0;
                for (k = 0; k < n; k++)
                {
                    ColumnCalcsObj.bar.x[k] = ColumnCalcsObj.bar.x[k + n] = nextTie_y;
                    ColumnCalcsObj.bar.y[k] = ColumnCalcsObj.bar.y[0];
                    ColumnCalcsObj.bar.y[k + n] = -ColumnCalcsObj.bar.y[0];
                    nextTie_y -= angleInc;
                }
                angleInc = 0.0;
                // Second pass: the side bars between the corners are stored from index BarFace[0]
                // on, half at x = x[0] = +bs/2 and half at -bs/2. The spacing uses BarFace[1]/2 -
                // 1 gaps and the first bar sits one step below the top, so BarFace[1] = 6 gives
                // one bar per side at y = 0, and BarFace[1] = 4 adds none.
                n = (ColumnCalcsObj.bar.BarFace[1] - 4) / 2;
                if (ColumnCalcsObj.bar.BarFace[1] > 2) angleInc = ColumnCalcsObj.sec.hs / (ColumnCalcsObj.bar.BarFace[1] / 2 - 1);
                nextTie_y = ColumnCalcsObj.sec.hs / 2.0;
                for (k = ColumnCalcsObj.bar.BarFace[0]; k < (ColumnCalcsObj.bar.BarFace[0] + n); k++)
                {
                    nextTie_y = nextTie_y - angleInc;
                    ColumnCalcsObj.bar.y[k] = ColumnCalcsObj.bar.y[k + n] = nextTie_y;
                    ColumnCalcsObj.bar.x[k] = ColumnCalcsObj.bar.x[0];
                    ColumnCalcsObj.bar.x[k + n] = -ColumnCalcsObj.bar.x[0];
                }
            }
            // Is must be computed before getEI reads it. Each n then treats one axis, passing
            // angle 0 for n = 0 and pi/2 for n = 1 to SectPM_Fs at stress Fy to get Pb[n].
            GETPROP.getIs(ColumnCalcsObj);
            for (n = 0; n <= 1; n++)
            {
                SECTPM.SectPM_Fs(ColumnCalcsObj.c2in.Fy, Math.PI / 2.0 * n, ref ColumnCalcsObj.sec.Pb[n], ColumnCalcsObj);
                ColumnCalcsObj.sec.EI[n] = GETPROP.getEI(ColumnCalcsObj.mat.Ec, ColumnCalcsObj.sec.Ig[n], ColumnCalcsObj.c2in.Es, ColumnCalcsObj.sec.Is[n]);
                ColumnCalcsObj.sec.EI2[n] = GETPROP.getEI2(ColumnCalcsObj.mat.Ec, ColumnCalcsObj.sec.Ig[n]);
                // Euler load (pi / (K Lu))^2 EI. When K Lu is below DTOL the load is set to 1e20,
                // so a zero length gives a huge load instead of a division by zero.
                if (ColumnCalcsObj.c2in.kl.Lu[n] * ColumnCalcsObj.c2in.kl.Kb[n] < ColumnDefines.DTOL) ColumnCalcsObj.sec.Pcb[n] = 100000000000000000000.0;
                else
                {
                    yT = Math.PI / (ColumnCalcsObj.c2in.kl.Kb[n] * ColumnCalcsObj.c2in.kl.Lu[n]);
                    ColumnCalcsObj.sec.Pcb[n] = yT * yT * ColumnCalcsObj.sec.EI[n];
                }
                if (ColumnCalcsObj.c2in.kl.Lu[n] * ColumnCalcsObj.c2in.kl.Ks[n] < ColumnDefines.DTOL) ColumnCalcsObj.sec.Pcs[n] = 100000000000000000000.0;
                else
                {
                    yT = Math.PI / (ColumnCalcsObj.c2in.kl.Ks[n] * ColumnCalcsObj.c2in.kl.Lu[n]);
                    ColumnCalcsObj.sec.Pcs[n] = yT * yT * ColumnCalcsObj.sec.EI[n];
                }
            }
        }
        /// <summary>
        /// Splits BarTotal between the face pairs of a rectangle; BarFace[0] + BarFace[1] - 4 bars
        /// are placed, because the corners count in both. X and Y put every bar on one pair and
        /// leave the 4 corner bars on the other.
        /// </summary>
        internal static void barDistribute(ColumnCalcs ColumnCalcsObj)
        {
            if (ColumnCalcsObj.c2in.uniform[0] == 'X')
            {
                ColumnCalcsObj.bar.BarFace[0] = ColumnCalcsObj.bar.BarTotal;
                ColumnCalcsObj.bar.BarFace[1] = 4;
            }
            else if (ColumnCalcsObj.c2in.uniform[0] == 'Y')
            {
                ColumnCalcsObj.bar.BarFace[0] = 4;
                ColumnCalcsObj.bar.BarFace[1] = ColumnCalcsObj.bar.BarTotal;
            }
            else if (ColumnCalcsObj.c2in.uniform[0] == 'A')
            {
                // For A, a total that is not a multiple of 4 gives the longer side two extra bars:
                // BarTotal = 10 gives 8 and 6, and 8 + 6 - 4 = 10. A multiple of 4 splits evenly,
                // so 12 gives 8 and 8.
                if (Convert.ToBoolean(ColumnCalcsObj.bar.BarTotal % 4))
                {
                    if (ColumnCalcsObj.sec.b > ColumnCalcsObj.sec.h)
                    {
                        ColumnCalcsObj.bar.BarFace[0] = (short)((ColumnCalcsObj.bar.BarTotal + 2) / 2 + 2);
                        ColumnCalcsObj.bar.BarFace[1] = (short)((ColumnCalcsObj.bar.BarTotal + 2) / 2);
                    }
                    else
                    {
                        ColumnCalcsObj.bar.BarFace[1] = (short)((ColumnCalcsObj.bar.BarTotal + 2) / 2 + 2);
                        ColumnCalcsObj.bar.BarFace[0] = (short)((ColumnCalcsObj.bar.BarTotal + 2) / 2);
                    }
                }
                else ColumnCalcsObj.bar.BarFace[0] = ColumnCalcsObj.bar.BarFace[1] = (short)(ColumnCalcsObj.bar.BarTotal / 2 + 2);
                // A pair over its BarFaceMax is cut to that limit and the rest moved to the other
                // pair, which is itself capped, so the placed total can then be less than
                // BarTotal.
                if (ColumnCalcsObj.bar.BarFace[0] > ColumnCalcsObj.bar.BarFaceMax[0])
                {
                    ColumnCalcsObj.bar.BarFace[0] = ColumnCalcsObj.bar.BarFaceMax[0];
                    ColumnCalcsObj.bar.BarFace[1] = (short)(ColumnCalcsObj.bar.BarTotal + 4 - ColumnCalcsObj.bar.BarFace[0]);
                    ColumnCalcsObj.bar.BarFace[1] = Math.Min(ColumnCalcsObj.bar.BarFace[1], ColumnCalcsObj.bar.BarFaceMax[1]);
                }
                else if (ColumnCalcsObj.bar.BarFace[1] > ColumnCalcsObj.bar.BarFaceMax[1])
                {
                    ColumnCalcsObj.bar.BarFace[1] = ColumnCalcsObj.bar.BarFaceMax[1];
                    ColumnCalcsObj.bar.BarFace[0] = (short)(ColumnCalcsObj.bar.BarTotal + 4 - ColumnCalcsObj.bar.BarFace[1]);
                    ColumnCalcsObj.bar.BarFace[0] = Math.Min(ColumnCalcsObj.bar.BarFace[0], ColumnCalcsObj.bar.BarFaceMax[0]);
                }
            }
        }
    }
}
