/*
 * Finds the smallest bar count that passes cd2check. The minimum is tried first, then the maximum,
 * whose failure returns -1 so the caller enlarges the section. Then the counts in between are
 * tried in steps of 2 for rectangles, which keep an even total over two face pairs, and 1 for
 * other shapes.
 */
using System;
using CysaRio.ColumnDesign.Source;
namespace CysaRio.ColumnDesign.Zalvilio
{
    public class CD2_DES
    {
        internal static int cd2_des(int numcomb, int[] act, ColumnCalcs ColumnCalcsObj)
        {
            int barsave, deltabar;
            ColumnCalcsObj.bar.BarTotal = ColumnCalcsObj.bar.BarTotalMin;
            if (ColumnCalcsObj.c2in.shape[0] == 'R')
            {
                // Rectangles need an even total, so the minimum rounds up and, below, the maximum
                // rounds down; 9 becomes 10 and 25 becomes 24.
                if (Convert.ToBoolean(ColumnCalcsObj.bar.BarTotal % 2)) ColumnCalcsObj.bar.BarTotal++;
                BAR_INIT.barDistribute(ColumnCalcsObj);
            }
            BAR_INIT.secInitialize(ColumnCalcsObj);
            if (CD2CHECK.cd2check(numcomb, act, ColumnCalcsObj) == 1) return 1;
            barsave = ColumnCalcsObj.bar.BarTotal;
            ColumnCalcsObj.bar.BarTotal = ColumnCalcsObj.bar.BarTotalMax;
            if (ColumnCalcsObj.c2in.shape[0] == 'R')
            {
                if (Convert.ToBoolean(ColumnCalcsObj.bar.BarTotal % 2)) ColumnCalcsObj.bar.BarTotal--;
                BAR_INIT.barDistribute(ColumnCalcsObj);
            }
            BAR_INIT.secInitialize(ColumnCalcsObj);
            if (CD2CHECK.cd2check(numcomb, act, ColumnCalcsObj) != 1) return -1;
            int locmax = ColumnCalcsObj.bar.BarTotal;
            deltabar = (ColumnCalcsObj.c2in.shape[0] == 'R') ? 2 : 1;
            ColumnCalcsObj.bar.BarTotal = (short)(barsave + deltabar);
            // The search reaches locmax at the latest, and that count has already passed.
            while (ColumnCalcsObj.bar.BarTotal <= locmax)
            {
                if (ColumnCalcsObj.c2in.shape[0] == 'R') BAR_INIT.barDistribute(ColumnCalcsObj);
                BAR_INIT.secInitialize(ColumnCalcsObj);
                if (CD2CHECK.cd2check(numcomb, act, ColumnCalcsObj) == 1) return 1;
                ColumnCalcsObj.bar.BarTotal += (short)deltabar;
            }
            return 1;
        }
    }
}
