/*
 * Builds a load-moment curve of numpts points in pm0's moment direction: pm[0] is pure tension,
 * pm[numpts-1] pure compression, and the points between lie at evenly spaced axial loads. If
 * either pm0 moment is zero, find_p0 solves each point at pm0's angle. If both are positive,
 * uniaxial points at 0 and π/2 are found and find_a0 searches for the neutral-axis angle. Phi gets
 * a factor per point, and pnmax gets the point at sec.Pnmax times pure compression.
 */
using System;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Zalvilio
{
	public class INTERACTION
	{
		internal static int Interaction(ref PM_STR pm0, PM_STR[] pm, ref PM_STR pnmax, ref double[] Phi, int numpts, ColumnCalcs ColumnCalcsObj)
		{
			double concreteForce, targetP, pStep, kuMin, kuMax, angle, targetAngle, angleX, angleY;
			double ku = 0.0;
			PM_STR pureTension, pureCompression;
			PM_STR pmX = new PM_STR();
			PM_STR pmY = new PM_STR();
			int pointIndex;
			int result = 1;

			concreteForce = 0.85 * ColumnCalcsObj.c2in.Fc * ColumnCalcsObj.sec.Ag;
			kuMin = 0.0;
			pureTension = new PM_STR();
			pureTension.p =  - concreteForce * ColumnCalcsObj.mat.m * ColumnCalcsObj.sec.Rho;
			// kuMax, the larger of the ds- and dc-based depths, is the upper bound handed to every
			// search.
			kuMax = Math.Max(ColumnCalcsObj.sec.ds / (1.0 - ColumnCalcsObj.mat.Ey_Eu), ColumnCalcsObj.sec.dc / ColumnCalcsObj.mat.k1);
			pureCompression = new PM_STR();
			pureCompression.p = concreteForce * (1.0 + (ColumnCalcsObj.mat.m - 1.0) * ColumnCalcsObj.sec.Rho);
			targetAngle = CHECKPM0.DATAN(pm0.m[1], pm0.m[0]);
			angleX = 0.0;
			angleY = Math.PI / 2.0;
			targetP = pureTension.p;
			// numpts must exceed 1. With numpts 5, tension -100 and compression 300, the step is
			// 100 and pm[1] to pm[3] target 0, 100 and 200.
			pStep = (pureCompression.p - pureTension.p) / (double)(numpts - 1);

			pm[0] = new PM_STR(pureTension);

			pm[numpts - 1] = new PM_STR(pureCompression);

			Phi[0] = 0.9; // Default to Compression Controlled
			Phi[numpts - 1] = ColumnCalcsObj.sec.Phi; // Default to Tension Condition

			// Calculate a point in each of the 2 compression failure
			// modes after each rotation of the neutral axis

			for(pointIndex = 2;pointIndex < numpts;pointIndex++)
			{

				angle = 0.0;
				ku = 0.0;
				targetP += pStep;
				// Point in Linear Compression Failure
				if(!Convert.ToBoolean(pm0.m[0]) || !Convert.ToBoolean(pm0.m[1]))
				{
					// find_p0 writes this point into pm[pointIndex - 1] through the ref argument
					// and returns the ku used for Phi.
					ku = FINDP0.find_p0(targetP, kuMin, ref pureTension, kuMax, ref pureCompression, targetAngle, ref pm[pointIndex - 1], ColumnDefines.DTOL, ColumnCalcsObj);
					angle = CHECKPM0.DATAN(pm0.m[1], pm0.m[0]);
				}
				else if(pm0.m[0] > 0.0 && pm0.m[1] > 0.0)
				{
					FINDP0.find_p0(targetP, kuMin, ref pureTension, kuMax, ref pureCompression, angleX, ref pmX, ColumnDefines.DTOL, ColumnCalcsObj);
					FINDP0.find_p0(targetP, kuMin, ref pureTension, kuMax, ref pureCompression, angleY, ref pmY, ColumnDefines.DTOL, ColumnCalcsObj);

					// find_a0 reads pm0, so its axial load is set first; pm0 is by ref, so the
					// caller's pm0.p keeps the last target.
					pm0.p = targetP;
					angle = FINDA0.find_a0(ref ku, angleX, ref pmX, angleY, ref pmY, pm0, kuMin, ref pureTension, kuMax, ref pureCompression, ref pm[pointIndex - 1], ColumnDefines.DTOL, ColumnCalcsObj);
					// Refine this point

				}

				// Tension Controlled-Like and Tension Controlled
				pm0.p = targetP;
				// If neither branch ran, angle and ku stay 0 for this Phi.
				Phi[pointIndex - 1] = ComputePHI.getPhi(ComputePHI.Get_Dmax(angle, ColumnCalcsObj), ku, ColumnCalcsObj);
			}

			// Pure Tension Point
			targetP = ColumnCalcsObj.sec.Pnmax * pureCompression.p;
			if(!Convert.ToBoolean(pm0.m[0]) || !Convert.ToBoolean(pm0.m[1]))
			{
				// Point in Linear Compression Failure
				ku = FINDP0.find_p0(targetP, kuMin, ref pureTension, kuMax, ref pureCompression, targetAngle, ref pnmax, ColumnDefines.DTOL, ColumnCalcsObj);
			}
			else if(pm0.m[0] > 0.0 && pm0.m[1] > 0.0)
			{
				// Point along Bi-axial Compression Failure
				FINDP0.find_p0(targetP, kuMin, ref pureTension, kuMax, ref pureCompression, angleX, ref pmX, ColumnDefines.DTOL, ColumnCalcsObj);
				FINDP0.find_p0(targetP, kuMin, ref pureTension, kuMax, ref pureCompression, angleY, ref pmY, ColumnDefines.DTOL, ColumnCalcsObj);

				pm0.p = targetP;
				// Target PM0 is in Bi-axial Failure
				angle = FINDA0.find_a0(ref ku, angleX, ref pmX, angleY, ref pmY, pm0, kuMin, ref pureTension, kuMax, ref pureCompression, ref pnmax, ColumnDefines.DTOL, ColumnCalcsObj);

			}

			// result is never changed, so this is always 1.
			return result;
		}

		//INTERACTION



	}

}
