/*
 * Turns the factored loads of load case lc into up to two axial-moment points, stored in
 * ColumnCalcsObj.ld[lc].pts. getMag runs first with prop passed by reference. The Slender codes,
 * braced flags, Magb, Mags and Mmin then decide, for each axis, how braced and sway end moments
 * are combined and magnified. Which points become active depends on which axes carry moment, and a
 * moment is raised to the magnified minimum Magb*Mmin where an axis qualifies. Returns -1 if
 * getMag fails, otherwise 1.
 */
using System;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Zalvilio
{
	public class GETPM0
	{
		internal static int getpm0(int lc, int ck_axis, ref PM_STR pm, ref PROP_STR prop, ColumnCalcs ColumnCalcsObj)
		{
			int axis, pointIndex;
			int[] hasMoment = new int[2];
			double[] momentTop = new double[2];
			double[] momentBot = new double[2];

			pm = new PM_STR();

			// A -1 from getMag leaves before the points are allocated, so ld[lc].pts keeps
			// whatever it held before.
			if(GETMAG.getMag(lc, ref prop, ColumnCalcsObj) ==  - 1)
				return - 1;

			// allocate space for pm0

			ColumnCalcsObj.ld[lc].pts = new PTS_STR[2];

			for(pointIndex = 0;pointIndex < ColumnCalcsObj.ld[lc].pts.Length;pointIndex++)
			{
				ColumnCalcsObj.ld[lc].pts[pointIndex] = new PTS_STR();
			}

			PTS_STR[] pts = ColumnCalcsObj.ld[lc].pts;
			double topBraced, topSway, botBraced, botSway;

			// Both points carry the same axial force, the negated sum of the two axial entries:
			// entries 100 and 50 give p = -150.
			pts[0].pm0.p = pts[1].pm0.p =  - (ColumnCalcsObj.c2in.load[lc].axial[0] + ColumnCalcsObj.c2in.load[lc].axial[1]);

			hasMoment[0] = 0;
			hasMoment[1] = 0;

			for(axis = 0;axis <= 1;axis++)
			{

				// An axis counts as loaded if any of its four end moments is nonzero.
				if(Convert.ToBoolean(ColumnCalcsObj.c2in.load[lc].mtopb[axis]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[lc].mbotb[axis]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[lc].mtops[axis]) || Convert.ToBoolean(ColumnCalcsObj.c2in.load[lc].mbots[axis]))
				{
					hasMoment[axis] = 1;

				}

				topBraced = ColumnCalcsObj.c2in.load[lc].mtopb[axis];
				botBraced = ColumnCalcsObj.c2in.load[lc].mbotb[axis];
				topSway = ColumnCalcsObj.c2in.load[lc].mtops[axis];
				botSway = ColumnCalcsObj.c2in.load[lc].mbots[axis];

				// When the flag equals 82, only the braced moments are used, unmagnified, whatever
				// the slenderness code.
				if(ColumnCalcsObj.RefinedAnalysisFlag == 82)
				{
					momentTop[axis] = Math.Abs(topBraced);
					momentBot[axis] = Math.Abs(botBraced);

				}
				else if(ColumnCalcsObj.c2in.kl.braced[axis] == "Y")
				{

					// On a braced axis only slenderness code 1 applies Magb.
					if(prop.Slender[axis] == 1)
					{
						momentTop[axis] = Math.Abs(prop.Magb[axis] * topBraced);
						momentBot[axis] = Math.Abs(prop.Magb[axis] * botBraced);

					}
					else
					{
						momentTop[axis] = Math.Abs(topBraced);
						momentBot[axis] = Math.Abs(botBraced);

					}

				}
				else
				{
					// On an unbraced axis, codes 1 and 3 scale the sway moment by Mags unless the
					// flag is 80, and codes 1 to 3 then multiply by Magb. For example, braced 10,
					// sway 5, Mags 1.2, Magb 1.1 and code 1 give |10 + 6| = 16, then 17.6.
					switch(prop.Slender[axis])
					{
						case (1) :
						case (3) :

							if(ColumnCalcsObj.RefinedAnalysisFlag == 80)
							{
								momentTop[axis] = Math.Abs(topBraced + topSway);
								momentBot[axis] = Math.Abs(botBraced + botSway);

							}
							else
							{
								momentTop[axis] = Math.Abs(topBraced + prop.Mags[axis] * topSway);
								momentBot[axis] = Math.Abs(botBraced + prop.Mags[axis] * botSway);

							}
							break;
						case (0) :
						case (2) :

							momentTop[axis] = Math.Abs(topBraced + topSway);
							momentBot[axis] = Math.Abs(botBraced + botSway);
							break;

					}

					switch(prop.Slender[axis])
					{
						case (1) :
						case (2) :
						case (3) :

							momentTop[axis] = Math.Abs(prop.Magb[axis] * momentTop[axis]);
							momentBot[axis] = Math.Abs(prop.Magb[axis] * momentBot[axis]);
							break;

					}

				}
			}

			// The repeated test below (code 1 on a braced axis, or any code above 1) marks an axis
			// whose minimum applies; && binds tighter than ||, so codes 2 and 3 qualify braced or
			// not.
			if(!Convert.ToBoolean(hasMoment[0]) && !Convert.ToBoolean(hasMoment[1]))
			{

				// Here point 0 takes axis 0's minimum, and axis 1's minimum goes on a separate
				// point 1, so the two minima are not combined in one point.
				if(prop.Slender[0] == 1 && ColumnCalcsObj.c2in.kl.braced[0] == "Y" || prop.Slender[0] > 1)
				{
					pts[0].active = 1;
					pts[0].pm0.m[0] = Math.Abs(prop.Magb[0] * prop.Mmin[0]);

					if(prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1)
					{
						pts[1].active = 1;
						pts[1].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);

					}
				}

				else
				{
					pts[0].active = 1;
					pts[0].pm0.m[0] = 0.0;

					if(prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1)
					{
						pts[0].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
					}
				}
			}

			// Only axis 0 is loaded: the larger end moment is used, raised to the minimum if the
			// axis qualifies.
			if(Convert.ToBoolean(hasMoment[0]) && !Convert.ToBoolean(hasMoment[1]))
			{
				pts[0].active = 1;

				if(momentTop[0] >= momentBot[0])
				{
					pts[0].pm0.m[0] = momentTop[0];

				}
				else
				{
					pts[0].pm0.m[0] = momentBot[0];

				}

				if(prop.Slender[0] == 1 && ColumnCalcsObj.c2in.kl.braced[0] == "Y" || prop.Slender[0] > 1)
				{
					if(pts[0].pm0.m[0] < Math.Abs(prop.Magb[0] * prop.Mmin[0]))
					{
						pts[0].pm0.m[0] = Math.Abs(prop.Magb[0] * prop.Mmin[0]);
					}
				}

				if(prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1)
				{
					pts[1].active = 1;
					pts[1].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
				}
			}

			// Mirror of the previous case with the axes swapped.
			if(!Convert.ToBoolean(hasMoment[0]) && Convert.ToBoolean(hasMoment[1]))
			{
				pts[0].active = 1;

				if(momentTop[1] >= momentBot[1])
				{
					pts[0].pm0.m[1] = momentTop[1];

				}
				else
				{
					pts[0].pm0.m[1] = momentBot[1];
				}

				if(prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1)
				{
					if(pts[0].pm0.m[1] < Math.Abs(prop.Magb[1] * prop.Mmin[1]))
					{
						pts[0].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
					}
				}

				if(prop.Slender[0] == 1 && ColumnCalcsObj.c2in.kl.braced[0] == "Y" || prop.Slender[0] > 1)
				{
					pts[1].active = 1;
					pts[1].pm0.m[0] = Math.Abs(prop.Magb[0] * prop.Mmin[0]);

				}
			}

			if(Convert.ToBoolean(hasMoment[0]) && Convert.ToBoolean(hasMoment[1]))
			{
				// One end governs both axes, so a single point is built from that end's moments.
				if(momentTop[0] >= momentBot[0] && momentTop[1] >= momentBot[1])
				{
					pts[0].active = 1;
					pts[0].pm0.m[0] = momentTop[0];
					pts[0].pm0.m[1] = momentTop[1];

					if(prop.Slender[0] == 1 && ColumnCalcsObj.c2in.kl.braced[0] == "Y" || prop.Slender[0] > 1)
					{
						if(pts[0].pm0.m[0] < Math.Abs(prop.Magb[0] * prop.Mmin[0]))
						{
							// If axis 1 is also below its minimum, a second point takes the actual
							// axis 0 moment with axis 1's minimum. Each point then raises only one
							// axis, and the return skips the raise below.
							pts[0].pm0.m[0] = Math.Abs(prop.Magb[0] * prop.Mmin[0]);

							if((prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1) && pts[0].pm0.m[1] < Math.Abs(prop.Magb[1] * prop.Mmin[1]))
							{
								pts[1].active = 1;
								pts[1].pm0.m[0] = momentTop[0];
								pts[1].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
							}
							return 1;
						}
					}

					if((prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1) && pts[0].pm0.m[1] < Math.Abs(prop.Magb[1] * prop.Mmin[1]))
					{
						pts[0].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
					}
				}
				else if(momentBot[0] >= momentTop[0] && momentBot[1] >= momentTop[1])
				{
					pts[0].active = 1;
					pts[0].pm0.m[0] = momentBot[0];
					pts[0].pm0.m[1] = momentBot[1];

					if(prop.Slender[0] == 1 && ColumnCalcsObj.c2in.kl.braced[0] == "Y" || prop.Slender[0] > 1)
					{

						if(pts[0].pm0.m[0] < Math.Abs(prop.Magb[0] * prop.Mmin[0]))
						{
							pts[0].pm0.m[0] = Math.Abs(prop.Magb[0] * prop.Mmin[0]);

							if((prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1) && pts[0].pm0.m[1] < Math.Abs(prop.Magb[1] * prop.Mmin[1]))
							{
								pts[1].active = 1;
								pts[1].pm0.m[0] = momentBot[0];
								pts[1].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
							}
							return 1;
						}
					}

					if((prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1) && pts[0].pm0.m[1] < Math.Abs(prop.Magb[1] * prop.Mmin[1]))
					{
						pts[0].pm0.m[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);

					}
				}
				else
				{
					// The ends govern different axes, so each end's weaker moment is raised to its
					// axis minimum where the axis qualifies.
					if(momentTop[0] > momentBot[0])
					{
						if(momentTop[1] < Math.Abs(prop.Magb[1] * prop.Mmin[1]))
						{
							if(prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1)
							{
								momentTop[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
							}
						}

						if(momentBot[0] < Math.Abs(prop.Magb[0] * prop.Mmin[0]))
						{
							if(prop.Slender[0] == 1 && ColumnCalcsObj.c2in.kl.braced[0] == "Y" || prop.Slender[0] > 1)
							{
								momentBot[0] = Math.Abs(prop.Magb[0] * prop.Mmin[0]);
							}
						}
					}
					else
					{
						if(momentTop[0] < Math.Abs(prop.Magb[0] * prop.Mmin[0]))
						{
							if(prop.Slender[0] == 1 && ColumnCalcsObj.c2in.kl.braced[0] == "Y" || prop.Slender[0] > 1)
							{
								momentTop[0] = Math.Abs(prop.Magb[0] * prop.Mmin[0]);
							}
						}

						if(momentBot[1] < Math.Abs(prop.Magb[1] * prop.Mmin[1]))
						{
							if(prop.Slender[1] == 1 && ColumnCalcsObj.c2in.kl.braced[1] == "Y" || prop.Slender[1] > 1)
							{
								momentBot[1] = Math.Abs(prop.Magb[1] * prop.Mmin[1]);
							}
						}
					}

					// For example, top (50, 5) and bottom (20, 30) with an axis 1 minimum of 40
					// become (50, 40) against (20, 30), leaving one point; otherwise both ends
					// become points.
					if(momentTop[0] >= momentBot[0] && momentTop[1] >= momentBot[1])
					{
						pts[0].active = 1;
						pts[0].pm0.m[0] = momentTop[0];
						pts[0].pm0.m[1] = momentTop[1];
					}
					else if(momentBot[0] >= momentTop[0] && momentBot[1] >= momentTop[1])
					{
						pts[0].active = 1;
						pts[0].pm0.m[0] = momentBot[0];
						pts[0].pm0.m[1] = momentBot[1];
					}
					else
					{
						pts[0].active = 1;
						pts[0].pm0.m[0] = momentTop[0];
						pts[0].pm0.m[1] = momentTop[1];

						pts[1].active = 1;
						pts[1].pm0.m[0] = momentBot[0];
						pts[1].pm0.m[1] = momentBot[1];
					}
				}
			}

			return 1;
		}
	}
}
