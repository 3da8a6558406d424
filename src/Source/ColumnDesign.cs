/*
 * Defines plain data records for a column design program: unit descriptors, input groups for
 * units, control options, materials, slenderness, steel, load combinations, job details and plot
 * options, plus the records in the PPM region. None of these types holds logic beyond
 * constructors, and those constructors only allocate nested arrays and objects so callers can
 * index into them at once. Many values come in two-entry arrays. INPUT_STR keeps two arrays of
 * ColumnDefines.MAXCOMBS entries side by side, and BAR_STR sizes its per-bar arrays with
 * ColumnDefines.MAX_BARS. String defaults differ between types: some start empty and others start
 * null, which matters to any code that reads them before assigning them.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using Caliburn.Micro;


namespace CysaRio.ColumnDesign.Source
{
    /// <summary>
    /// Holds a name, an abbreviation and a conversion factor, all set by the constructor without
    /// checks; the fields stay public and writable afterwards.
    /// </summary>
    public class Unit
    {
        public string name;
        public string abbr;
        public double conv;

        public Unit(string name, string abbr, double conv)
        {
            this.name = name;
            this.abbr = abbr;
            this.conv = conv;
        }
    }

    public class Data
    {
        public short rerun { get; set; }

        public short numcase { get; set; }

        public short comb { get; set; }

        public short page_num { get; set; }

        public short lines { get; set; }

        /// <summary>
        /// Allocated with 21 entries, all zero until set, so any index used on it must stay within
        /// 0 to 20.
        /// </summary>
        public short[] units = new short[21];
    }


    /// <summary>
    /// Unit choices are stored as ints, and each is 0 until assigned.
    /// </summary>
    public class UnitsStruct
    {
        public  int LoadsForce;
        public int LoadsLength;
        public int YieldStressForce;
        public int YieldStressLength;
        public int WeightForce;
        public int WeightLength;
        public int DistanceLength;
        public int AxialForce;
        public int AxialLength;
    }


    /// <summary>
    /// Every option string starts as an empty string rather than null, so reading an untouched
    /// instance yields empty text.
    /// </summary>
    public class ControlStruct
    {
        public string Method = "";
        public string ColumnType = "";
        public string LoadsFromAnalysis = "";
        public string SolOption = "";
        public string ColumnShape = "";
        public string Output = "";
    }


    /// <summary>
    /// Every value here is a double that starts at 0 until assigned.
    /// </summary>
    public class MaterialStruct
    {
        public  double BarStress;
        public double SteelModulus;
        public double SectionWidth;
        public double ConcreteStrength;
        public double ConcreteWeight;
        public double ClearCover;
        public double SectionDepth;
        public double IncrementLength;
    }


    public class SlendernessStruct
    {
        public  double LuX;
        public  double LuY;
        public  double BracedFactX;
        public  double BracedFactY;
        public  double UnBracedFactX;
        public  double UnBracedFactY;
        /// <summary>
        /// Only the two string fields have initializers; the six doubles start at 0.
        /// </summary>
        public string BracedX = "";
        public  string BracedY = "";

    }


    /// <summary>
    /// The four string fields start empty, and the numeric fields start at 0.
    /// </summary>
    public class SteelStruct
    {
        public string TieDesignation = "";
        public  double TieDiameter;
        public double TieArea;
        public string BarPlacement = "";
        public  double BarsAlongX;
        public string SolveForTension = "";
        public string BarDesignation = "";
        public double BarDiameter;
        public double BarArea;
        public double NumBars;
        public double BarsAlongY;
        public  double BarTension;
    }


    /// <summary>
    /// Unlike the neighbouring records, this one exposes its values as auto-properties. Description
    /// has no initializer and is null until set, and Active starts as the null character.
    /// </summary>
    public class LoadsStruct
    {
        public int ComboID { get; set; }
        public string Description { get; set; }
        public char Active { get; set; }
        public double BdbRatioX { get; set; }
        public double BdbRatioY { get; set; }
        public double BdsRatioX { get; set; }
        public double BdsRatioY { get; set; }
        public double PuPcRatioX { get; set; }
        public double PuPcRatioY { get; set; }
        public double NonSwayAxial { get; set; }
        public double TopMomX { get; set; }
        public double TopMomY { get; set; }
        public double BottomMomX { get; set; }
        public double BottomMomY { get; set; }
        public double SwayAxial { get; set; }
        public double STopMomX { get; set; }
        public double STopMomY { get; set; }
        public double SBottomMomX { get; set; }
        public double SBottomMomY { get; set; }
        public int TransX { get; set; }
        public int TransY { get; set; }
        public int STransX { get; set; }
        public int STransY { get; set; }
    }

    /// <summary>
    /// Each text field starts as an empty string, so none is null on a fresh instance.
    /// </summary>
    public class JobStruct
    {
        public string Job = "";
        public string ColumnID = "";
        public string DesignedBy = "";
        public string FileName = "";
        public string FilePath = "";
        public string ProgramPath = "";
        public string Description = "";
    }

    public class PlotOptionsStruct
    {
        public double My;
        public  double Mx;
        public int NumPoints;
    }


    #region PPM

    public class RecInfo
    {
        const int MAXCOLS = 5;
        
        string[] aCols = new string[MAXCOLS];

        /// <summary>
        /// The constructor is private, so only code inside this class can create an instance. It
        /// sets each of the five slots to the string "0".
        /// </summary>
        private RecInfo()
        {
            for (int r = 0; r < MAXCOLS; r++)
            {
                aCols[r] = "0";
            }
        }
    }


    public class PM_STR
    {
        public double p;
        public double[] m = new double[2];

        public PM_STR(){}

        /// <summary>
        /// Copies p and both m entries into this instance's own array, so the copy does not share m
        /// with the source. For example, a source with p = 10 and m = {3, 4} yields p = 10 and a
        /// new m = {3, 4}, and later writes to the source's m leave the copy unchanged. A null
        /// source leaves p at 0 and m at zeros, the same as the default constructor.
        /// </summary>
        public PM_STR(PM_STR obj)
        {
            if (obj == null)
            {
                return;
            }
            p = obj.p;
            m[0] = obj.m[0];
            m[1] = obj.m[1];
        }
    }


    public class REBAR_STR
    {
        public double diam;
        public double area;
        public string desig = "";
    }


    public class SEC_STR
    {
        public double b;
        public double h;
        public double bs;
        public double hs;
        public double dc;
        public double ds;
        public double Ag;
        public double Rho;	/* Concrete & steel data	*/
        public double d_prime;
        public double[] Ig = new double[2];
        public double[] Emin = new double[2];
        public double[] r = new double[2];
        public double[] Is = new double[2];
        public double[] Pcb = new double[2];
        public double[] Pcs = new double[2];
        public PM_STR[] Pb;
        public PM_STR[] Pt;
        public double P01;
        public double Phi, Pnmax;
        public double[] Phit = new double[2];
        public double[] EI = new double[2];
        public double[] EI2 = new double[2];

        /// <summary>
        /// Fills both entries of Pb and Pt with separate PM_STR instances, so index 0 or 1 can be
        /// read without a null check. The other two-entry arrays start at zeros.
        /// </summary>
        public SEC_STR()
        {
            Pb = new PM_STR[2];
            Pt = new PM_STR[2];
            for (int r = 0; r < Pb.Length; r++)
            {
                Pb[r] = new PM_STR();
                Pt[r] = new PM_STR();
            }
        }
    }


    public class MAT_STR
    {
        public double Ec;
        public double Ey_Eu;
        public double k1;
        public double m;
    }


    public class BAR_STR
    {
        public short BarTotal;
        public short BarTotalMax;
        public short BarTotalMin;
        public short[] BarFace = new short[2];
        public short[] BarFaceMax = new short[2];
        /// <summary>
        /// All four arrays are sized by ColumnDefines.MAX_BARS, so any index valid in one is valid
        /// in the others.
        /// </summary>
        public double[] x = new double[ColumnDefines.MAX_BARS];
        public double[] y = new double[ColumnDefines.MAX_BARS];
        public double[] d = new double[ColumnDefines.MAX_BARS];
        public double[] As = new double[ColumnDefines.MAX_BARS];
    }


    public class LONG_STR
    {
        /// <summary>
        /// The entries of braced start as null, unlike the empty-string defaults used elsewhere in
        /// this file.
        /// </summary>
        public string[] braced = new string[2];
        public double[] Lu = new double[2];
        public double[] Kb = new double[2];
        public double[] Ks = new double[2];
        public short[] Cm = new short[2];
    }


    public class COMB_STR
    {
        public int LoadId;
        /// <summary>
        /// active and descr start as empty strings, and the three double arrays start with two
        /// zeros each.
        /// </summary>
        public string active ="";
        public string descr = "";
        public double[] Bdb = new double[2];
        public double[] Bds = new double[2];
        public double[] pratio = new double[2];
    }


    public class LOAD_STR
    {
        public double[] axial = new double[2];
        public double[] mtopb = new double[2];
        public double[] mbotb = new double[2];
        public double[] mtops = new double[2];
        public double[] mbots = new double[2];
        public double[] mxmaxb = new double[2];
        public double[] mymaxb = new double[2];
        /// <summary>
        /// Built through Helper.JaggedArrayHelper.CreateJaggedArray with dimensions 2 and 2, unlike
        /// the flat two-entry arrays above it.
        /// </summary>
        public int[][] Transverse = Helper.JaggedArrayHelper.CreateJaggedArray<int[][]>(2, 2);
    }


    public class INPUT_STR
    {
        public short number;
        public short active;
        public string descr = "";
        public string method = "";
        public string sol_opt = "";
        public string type = "";
        public string shape = "";
        public string pdelta = "";
        public string output = "";
        public string el_list = "";
        public double Fy, Es;	    /* Inputs */
        public double Fsy, Fc, Wc;
        public double cover;
        public double b;
        public double h;
        public double inc;
        /// <summary>
        /// Nested records such as kl, tie, bar and JobInfo are created inline, so none of them is
        /// null on a fresh instance.
        /// </summary>
        public LONG_STR kl = new LONG_STR();  /* Long Data */
        public COMB_STR[] cmb;
        public LOAD_STR[] load;

        public string barfile = ""; /* Bar filename */
        public string uniform = "";
        public short[] BarFace = new short[2];
        /// <summary>
        /// Both chars start as the null character until set.
        /// </summary>
        public char[] bar_ten = new char[2];	/* Uniform bar # & tension status */
        public REBAR_STR tie = new REBAR_STR();
        public REBAR_STR bar = new REBAR_STR();			/* Tie & bar data */	
        public short BarTotal;
        public double Fs;
        public JobStruct JobInfo = new JobStruct();
        public INPUT_STR()
        {
            // Allocates cmb and load with ColumnDefines.MAXCOMBS entries each, then fills both
            // arrays in one loop bounded by cmb.Length. The two arrays must therefore keep the
            // same length, and cmb[r] is created together with load[r].
            cmb = new COMB_STR[ColumnDefines.MAXCOMBS];
            load = new LOAD_STR[ColumnDefines.MAXCOMBS];
            for (int r = 0; r < cmb.Length; r++)
            {
                cmb[r] = new COMB_STR();
                load[r] = new LOAD_STR();
            }
        }
    }


    public class DEFAULT_STR
    {
        /// <summary>
        /// Only tie_desig and bar_desig get empty-string defaults; the other strings here start as
        /// null, and the doubles start at 0.
        /// </summary>
        public string method;	   /* Program defaults */
        public string sol_opt;
        public string type;
        public string shape;
        public string output; 
        public string uniform;
        public string barfile;
        public string tie_desig ="";
        public string bar_desig="";

        public double Fy;
		public double Fc;
		public double Es;
		public double Wc;
		public double cover;
    }


    public class PTS_STR
    {
        public int active;
        public char status;
        public double ratio;
        /// <summary>
        /// pm0 and pm are separate instances, so writing to one does not change the other.
        /// </summary>
        public PM_STR pm0 = new PM_STR();
        public PM_STR pm = new PM_STR();
    }


    public class PROP_STR
    {
        /// <summary>
        /// Each array holds two entries, all zero until set.
        /// </summary>
        public short[] Slender = new short[2];
        public double[] Cm = new double[2];
        public double[] Phi = new double[2];
        public double NeuAng, NeuDist;
        public double[] Magb = new double[2];
        public double[] Mags = new double[2];
        public double[] Mmin = new double[2];
    }


    public class CK_STR
    {
        public PTS_STR[] pts = new PTS_STR[2];
        public PROP_STR prop = new PROP_STR();
        /// <summary>
        /// Fills both pts entries with new PTS_STR objects. Because prop is also created inline, a
        /// fresh CK_STR needs no further allocation before use.
        /// </summary>
        public CK_STR()
        {
            for (int r = 0; r < pts.Length; r++)
            {
                pts[r] = new PTS_STR();
            }
        }
    }


    #endregion PPM

}
