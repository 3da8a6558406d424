/*
 * Loads a ColumnCalcs object with the caller's section, material and bar data plus strength, type
 * and shape, reads the analysis input file again, and then passes it to INTERACTION.Interaction
 * with the caller's pm array, pnmax, Phi and point count.
 */
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Zalvilio
{
    public class CD2_PLOT
    {
        internal static void PlotEntryPoint(ref SEC_STR SecData, ref BAR_STR BarData, ref MAT_STR MatData, ref PM_STR UserEnteredPm, double Strength, string Type, string Shape, int NumPoints, PM_STR[] pm, ref double[] Phi, string ProgramPath, ref PM_STR pnmax, ColumnCalcs ColumnCalcsObj)
        {
            ColumnCalcsObj.sec = new SEC_STR();
            ColumnCalcsObj.mat = new MAT_STR();
            ColumnCalcsObj.bar = new BAR_STR();
            ColumnCalcsObj.c2in= new INPUT_STR();
            PM_STR pm0aux = new PM_STR();
            ColumnCalcsObj.sec = SecData;
            ColumnCalcsObj.mat = MatData;
            ColumnCalcsObj.bar = BarData;
            pm0aux = new PM_STR(UserEnteredPm);
            ColumnCalcsObj.c2in.Fc = Strength;
            ColumnCalcsObj.c2in.type = Type;
            ColumnCalcsObj.c2in.shape = Shape;
            // This runs after Fc, type and shape are set, so any of those keys in the input file
            // replace the values passed in. The object's theApp must already be set, because the
            // reader needs it.
            ColumnCalcsObj.ReadInputFile(ProgramPath);
            INTERACTION.Interaction(ref pm0aux, pm, ref pnmax, ref Phi, NumPoints, ColumnCalcsObj);
        }
    }
}
