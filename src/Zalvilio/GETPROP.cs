/*
 * Slenderness helpers: effective stiffness in two forms, the bars' second moment of area per axis
 * into sec.Is, braced and sway slenderness tests, and the end-moment ratio used by the braced test
 * and by Cm.
 */
using System;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Zalvilio
{
	public class GETPROP
	{
		internal static double getEI(double Ec, double Ig, double Es, double Is)
		{
			double withSteel = 0.2 * Ec * Ig+Es*Is;
			double concreteOnly = 0.4 * Ec * Ig;
			return Math.Max(withSteel, concreteOnly);

		}

		internal static double getEI2(double Ec, double Ig)
		{
			return 0.7 * Ec * Ig;
		}

		internal static void getIs(ColumnCalcs ColumnCalcsObj)
		{
			int barIndex;
			ColumnCalcsObj.sec.Is[0] = ColumnCalcsObj.sec.Is[1] = 0;

			for(barIndex = 0;barIndex < ColumnCalcsObj.bar.BarTotal;barIndex++)
			{
				// Index 0 pairs with y and index 1 with x, matching the moment arms in BarsPM.
				ColumnCalcsObj.sec.Is[0] += ColumnCalcsObj.bar.As[barIndex] * ColumnCalcsObj.bar.y[barIndex] * ColumnCalcsObj.bar.y[barIndex];
				ColumnCalcsObj.sec.Is[1] += ColumnCalcsObj.bar.As[barIndex] * ColumnCalcsObj.bar.x[barIndex] * ColumnCalcsObj.bar.x[barIndex];
			}
		}

		internal static int IsSlenderB(double mtop, double mbot, double Pu, double Lu, double EI, double Kb, double r)
		{
			double momentRatio = getM12(mtop, mbot);

			// Returns -1 (not slender) within min(40, 34 - 12*ratio): a ratio of 1 gives 22, a
			// ratio of -0.5 gives 40.
			if((Kb * Lu / r <= Math.Min(40.0, 34.0 - 12.0 * momentRatio)))
			{
				return - 1;

			}
			return 1;

		}

		private static double getM12(double mtop, double mbot)
		{
			double smaller, larger;

			if(Math.Abs(mtop) > Math.Abs(mbot))
			{
				smaller = mbot;
				larger = mtop;

			}
			else
			{
				smaller = mtop;
				larger = mbot;
			}

			double ratio;

			// The ratio keeps the moments' sign and falls back to 1 when both are zero.
			if(Convert.ToBoolean(larger))
			{
				ratio = smaller / larger;

			}
			else
			{
				ratio = 1.0;
			}
			return ratio;

		}

		internal static int IsSlenderS(double Ks, double Lu, double r)
		{
			if(Ks * Lu / r >= 22.0)
			{
				return  1;

			}
			return - 1;

		}

		internal static double getCm(double mtop, double mbot)
		{
			double cm;
			double ratio = getM12(mtop, mbot);
			cm = 0.6 + 0.4 * ratio;
			// A ratio of -1 gives 0.2, which is floored to 0.4.
			cm = Math.Max(cm, 0.4);
			return cm;

		}

	}

}
