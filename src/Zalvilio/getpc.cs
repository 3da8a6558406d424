using CysaRio.ColumnDesign.Source;
using System;
using System.Linq;

namespace CysaRio.ColumnDesign.Zalvilio
{
    public class GETPC
    {
        //  This function is a modification of getpc.cpp
        //  02/19/97
        //       INPUT ARGUMENTS: numcomb  - number of load cases
        //                          act[]  - indicates whether a load case applies
        //                                      for BUCKLING and COMBINES
        //                          ColumnCalcsObj - column input argument struct

        //		 OUTPUT ARGUMENTS: sec.Pcb - critical buckling load if braced
        //                         sec.Pcs - critical buckling load if unbraced

        internal static void getPc(int numcomb, int[] act, ColumnCalcs ColumnCalcsObj)
        {
            int i;

            for (int j = 0; j <= 1; j++)
            {
                double pcb = 1.0e+50;
                double pcs = 1.0e+50;
                for (i = 0; i < numcomb; i++)
                {
                    if (Convert.ToBoolean(act[i]))
                    {
                        //  neg combo AXIAL
                        double Pu = -(ColumnCalcsObj.c2in.load[i].axial[0] + ColumnCalcsObj.c2in.load[i].axial[1]);

                        if (Pu > 0)
                        {
                            PROP_STR pr = ColumnCalcsObj.ld[i].prop;
                            if (Convert.ToBoolean(pr.Slender[j]))
                            {

                                double denom = 1.0 + ColumnCalcsObj.c2in.cmb[i].Bdb[j];
                                pcb = Math.Min(pcb, ColumnCalcsObj.sec.Pcb[j] / denom);

                                // Only unbraced axes, with braced set to "N", update the sway
                                // critical load.
                                if (ColumnCalcsObj.c2in.kl.braced[j] == "N")
                                {
                                    denom = 1.0 + ColumnCalcsObj.c2in.cmb[i].Bds[j];
                                    pcs = Math.Min(pcs, ColumnCalcsObj.sec.Pcs[j] / denom);
                                }
                            }
                        }
                    }
                }

                // The 1e50 sentinel means no case qualified, so the existing value is kept.
                if (pcb < 1.0e+50)
                    ColumnCalcsObj.sec.Pcb[j] = pcb;

                if (pcs < 1.0e+50)
                    ColumnCalcsObj.sec.Pcs[j] = pcs;

            }  //  next j
        }
    }
}
