/*
 * Computes nominal axial force and biaxial moments for a neutral axis of depth ku at angle ang. A
 * concrete block of depth k1*ku, rectangular or circular, is added to the bar forces, and the sum
 * is scaled by Fc, with compression positive. SectPM_Fs first derives the ku at which the deepest
 * selected bar reaches stress Fs, then evaluates SectPM there.
 */
using System;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Zalvilio
{
	public class SECTPM
	{
		internal static double SectPM_Fs(double Fs, double ang, ref PM_STR pm, ColumnCalcs ColumnCalcsObj)
		{
			int barIndex;
			double cosAng, sinAng, barDepth, maxDepth;
			double halfDepth = 0.0;
			cosAng = Math.Cos(ang);
			sinAng = Math.Sin(ang);
			if(ColumnCalcsObj.c2in.shape[0] == 'R' || ColumnCalcsObj.c2in.shape[0] == 'S')
			{
				// halfDepth is the distance from the centroid to the extreme compression corner,
				// measured along the direction set by ang.
				halfDepth = ColumnCalcsObj.sec.b / 2.0 * sinAng + ColumnCalcsObj.sec.h / 2.0 * cosAng;
			}
			else if(ColumnCalcsObj.c2in.shape[0] == 'C')
			{
				halfDepth = ColumnCalcsObj.sec.h / 2.0;
			}

			maxDepth = halfDepth;
			for(barIndex = 0;barIndex < ColumnCalcsObj.bar.BarTotal;barIndex++)
			{
				// Only bars with both coordinates at or below TOL are measured; maxDepth starts at
				// halfDepth, so it is never below it.
				if(!((ColumnCalcsObj.bar.x[barIndex] > ColumnDefines.TOL) || (ColumnCalcsObj.bar.y[barIndex] > ColumnDefines.TOL)))
				{
					barDepth = halfDepth - (ColumnCalcsObj.bar.x[barIndex] * sinAng + ColumnCalcsObj.bar.y[barIndex] * cosAng);
					if(maxDepth < barDepth)
						maxDepth = barDepth;
				}
			}
			// Strain compatibility gives ku = d*EU/(EU + Fs/Es): when Fs/Es equals EU, ku is half
			// the bar depth.
			double ku = maxDepth / (1.0 + Fs / ColumnCalcsObj.c2in.Es / ColumnDefines.EU);
			SectPM(ku, ang, ref pm, ColumnCalcsObj);
			return ku;
		}

		public static void SectPM(double ku, double ang, ref PM_STR pm, ColumnCalcs ColumnCalcsObj)
		{
			double cosAng, sinAng, blockDepth;
			PM_STR concretePm = new PM_STR();
			PM_STR barsPm = new PM_STR();


			cosAng = Math.Cos(ang);
			sinAng = Math.Sin(ang);
			blockDepth = ColumnCalcsObj.mat.k1 * ku;

			// Any shape code other than 'C' takes the rectangular concrete path.
			if(ColumnCalcsObj.c2in.shape[0] == 'C')
			{
				CirConcPM(blockDepth, cosAng, sinAng, ref concretePm, ColumnCalcsObj);
			}
			else
			{
				RectConcPM(blockDepth, cosAng, sinAng, ref concretePm, ColumnCalcsObj);
			}

			BarsPM(blockDepth, ku, cosAng, sinAng, ref barsPm, ColumnCalcsObj);

			pm.p = concretePm.p + barsPm.p;
			pm.m[0] = concretePm.m[0] + barsPm.m[0];
			pm.m[1] = concretePm.m[1] + barsPm.m[1];

			// Concrete and bar terms are in units of Fc, so one multiplication scales the whole
			// point.
			pm.p *= ColumnCalcsObj.c2in.Fc;
			pm.m[0] *= ColumnCalcsObj.c2in.Fc;
			pm.m[1] *= ColumnCalcsObj.c2in.Fc;
		}

		private static void RectConcPM(double blockDepth, double cs, double sn, ref PM_STR pm, ColumnCalcs ColumnCalcsObj)
		{
			double twoSinCos = 2.0 * sn * cs;
			double tanAng, cotAng;
			double minDepth = 0.0;
			double widthProj = ColumnCalcsObj.sec.b * sn;
			double totalProj;
			double heightProj = ColumnCalcsObj.sec.h * cs;
			totalProj = widthProj + heightProj;

			double firstArea, secondArea;

			// The cases compare the block depth with widthProj = b*sin and heightProj = h*cos:
			// none, corner triangle, trapezoid cut across b, trapezoid cut across h, full section
			// minus a triangle, and full section.
			if(blockDepth <= minDepth)
			{
				pm.p = pm.m[0] = pm.m[1] = 0;
			}
			else if(minDepth < blockDepth && blockDepth <= Math.Min(widthProj, heightProj))
			{
				// Triangle with legs a/sin and a/cos: at 45° with a = 2, the area is 4/1 = 4, its
				// centroid a third of each leg in from the corner.
				pm.p = blockDepth * blockDepth / twoSinCos;
				pm.m[0] = pm.p * (ColumnCalcsObj.sec.h / 2.0 - blockDepth / (3.0 * cs));
				pm.m[1] = pm.p * (ColumnCalcsObj.sec.b / 2.0 - blockDepth / (3.0 * sn));
			}
			else if(widthProj < blockDepth && blockDepth < heightProj)
			{
				// At ang = 0, tanAng is 0, so the area is a*b and m[0] = a*b*(h - a)/2.
				tanAng = sn / cs;
				firstArea = 0.5 * ColumnCalcsObj.sec.b * ColumnCalcsObj.sec.b * tanAng;
				pm.m[0] = firstArea * (ColumnCalcsObj.sec.h / 2.0 - ColumnCalcsObj.sec.b * tanAng / 3.0);
				pm.m[1] = firstArea * (ColumnCalcsObj.sec.b / 6.0);
				secondArea = (blockDepth / cs - ColumnCalcsObj.sec.b * tanAng) * ColumnCalcsObj.sec.b;
				pm.m[0] += secondArea * (ColumnCalcsObj.sec.h - blockDepth / cs) / 2.0;
				pm.p = firstArea + secondArea;
			}
			else if(heightProj < blockDepth && blockDepth < widthProj)
			{
				cotAng = cs / sn;
				firstArea = 0.5 * ColumnCalcsObj.sec.h * ColumnCalcsObj.sec.h * cotAng;
				pm.m[0] = firstArea * (ColumnCalcsObj.sec.h / 6.0);
				pm.m[1] = firstArea * (ColumnCalcsObj.sec.b / 2.0 - ColumnCalcsObj.sec.h * cotAng / 3.0);
				secondArea = (blockDepth / sn - ColumnCalcsObj.sec.h * cotAng) * ColumnCalcsObj.sec.h;
				pm.m[1] += secondArea * (ColumnCalcsObj.sec.b - blockDepth / sn) / 2.0;
				pm.p = firstArea + secondArea;
			}
			else if(Math.Max(widthProj, heightProj) <= blockDepth && blockDepth < totalProj)
			{
				tanAng = sn / cs;
				firstArea = ColumnCalcsObj.sec.b * ColumnCalcsObj.sec.h;
				// The uncompressed opposite corner is subtracted as a negative triangle, so the
				// moments come only from that triangle.
				secondArea =  - (totalProj - blockDepth) * (totalProj - blockDepth) / twoSinCos;
				pm.p = firstArea + secondArea;
				pm.m[0] = secondArea * (ColumnCalcsObj.sec.b * tanAng / 3.0 - ColumnCalcsObj.sec.h / 6.0 - blockDepth / cs / 3.0);
				pm.m[1] = secondArea * (ColumnCalcsObj.sec.h / tanAng / 3.0 - ColumnCalcsObj.sec.b / 6.0 - blockDepth / sn / 3.0);
			}
			else if(blockDepth >= totalProj)
			{
				pm.p = ColumnCalcsObj.sec.b * ColumnCalcsObj.sec.h;
				pm.m[0] = pm.m[1] = 0;
			}
			// The 0.85 stress block factor applies to every case.
			pm.p *= 0.85;
			pm.m[0] *= 0.85;
			pm.m[1] *= 0.85;
		}

		private static void CirConcPM(double blockDepth, double cs, double sn, ref PM_STR pm, ColumnCalcs ColumnCalcsObj)
		{
			// The depth is normalised by the diameter h; theta is the half-angle of the compressed
			// segment, so a = h/2 gives theta = π/2.
			blockDepth = blockDepth / ColumnCalcsObj.sec.h;
			double theta = getacos(1.0 - 2.0 * blockDepth);
			double sinTheta = Math.Sin(theta);
			double areaFactor = 0.2705634 * (theta - sinTheta * Math.Cos(theta));
			double momentFactor = 0.0901878 * sinTheta * sinTheta * sinTheta;
			double moment = ColumnCalcsObj.sec.Ag * ColumnCalcsObj.sec.h * momentFactor;
			pm.p = ColumnCalcsObj.sec.Ag * areaFactor;
			pm.m[0] = moment * cs;
			pm.m[1] = moment * sn;
		}

		/// <summary>
		/// Clamping makes a negative depth give theta 0 and a depth beyond the diameter give π, the
		/// full circle.
		/// </summary>
		private static double getacos(double f)
		{
			if(f > 1.0)
			{
				return 0;
			}
			if(f < - 1.0)
			{
				return Math.PI;
			}
			return Math.Acos(f);
		}

		private static void BarsPM(double blockDepth, double ku, double cs, double sn, ref PM_STR pm, ColumnCalcs ColumnCalcsObj)
		{
			double halfDepth = 0.0;
			double barDepth, strainDepth, stressRatio;
			double force = 0.0;
			double yieldDepth;
			double[] barMoment = new double[2];

			pm = new PM_STR();

			yieldDepth = ColumnCalcsObj.mat.Ey_Eu * ku;

			// Pure compression - Pnmax
			if(ku <= 0.0)
			{
				// ku <= 0 returns the all-bars-yielded force with negative sign, the sign
				// INTERACTION uses for its tension end.
				pm.p = - ColumnCalcsObj.mat.m * ColumnCalcsObj.sec.Rho * ColumnCalcsObj.sec.Ag;
				pm.p *= 0.85;
				return;
			}

			if(ColumnCalcsObj.c2in.shape[0] == 'R' || ColumnCalcsObj.c2in.shape[0] == 'S')
			{
				halfDepth = ColumnCalcsObj.sec.b / 2.0 * sn + ColumnCalcsObj.sec.h / 2.0 * cs;
			}
			else if(ColumnCalcsObj.c2in.shape[0] == 'C')
			{
				halfDepth = ColumnCalcsObj.sec.h / 2.0;
			}

			for(int barIndex = 0;barIndex < ColumnCalcsObj.bar.BarTotal;barIndex++)
			{
				barDepth = halfDepth - (ColumnCalcsObj.bar.x[barIndex] * sn + ColumnCalcsObj.bar.y[barIndex] * cs);
				strainDepth = ku - barDepth;
				// Stress follows strain linearly and is capped at yield: ku 10 and Ey_Eu 0.69 give
				// yieldDepth 6.9, so a bar at depth 20 gives -1.45, clipped to -1.
				stressRatio = strainDepth / yieldDepth;
				stressRatio = Math.Sign(stressRatio) * Math.Min(Math.Abs(stressRatio), 1.0);
				// Bars inside the block use m - 1, which removes the concrete already counted in
				// the block at that bar.
				if(barDepth > blockDepth)
				{
					force = ColumnCalcsObj.bar.As[barIndex] * stressRatio * ColumnCalcsObj.mat.m;
				}
				else if(barDepth <= blockDepth)
				{
					force = ColumnCalcsObj.bar.As[barIndex] * stressRatio * (ColumnCalcsObj.mat.m - 1.0);
				}

				barMoment[0] = force * ColumnCalcsObj.bar.y[barIndex];
				barMoment[1] = force * ColumnCalcsObj.bar.x[barIndex];
				pm.p += force;
				pm.m[0] += barMoment[0];
				pm.m[1] += barMoment[1];
			}
			pm.p *= 0.85;
			pm.m[0] *= 0.85;
			pm.m[1] *= 0.85;
		}

	}

}
