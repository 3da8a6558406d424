/*
 * Shared constants and static tables for a column design program: unit codes, input group numbers,
 * label lists for each input section, one-letter option codes, result flags, a unit conversion
 * table and per-slot conversion factors and abbreviations. Static field initializers run once, in
 * textual order, when the class is first used. So unconv and com exist before the CONV and ABBR
 * fields read them. Those fields keep the values found in com.units at that moment, and later
 * changes to com.units do not update them.
 */
using System;
using System.Collections.Generic;
using CysaRio.ColumnDesign;

namespace CysaRio.ColumnDesign.Source
{
    internal class ColumnDefines
    {
        /// <summary>
        /// Codes C_UNITS_IN through C_UNITS_MT equal the positions of the matching entries in
        /// unconv (0 to 11). For example, unconv[C_UNITS_KN] is the Kilonewtons entry.
        /// </summary>
        public const int C_UNITS_IN = 0;
        public const int C_UNITS_FT = 1;
        public const int C_UNITS_MM = 2;
        public const int C_UNITS_CM = 3;
        public const int C_UNITS_M = 4;
        public const int C_UNITS_LB = 5;
        public const int C_UNITS_K = 6;
        public const int C_UNITS_T = 7;
        public const int C_UNITS_KGF = 8;
        public const int C_UNITS_N = 9;
        public const int C_UNITS_KN = 10;
        public const int C_UNITS_MT = 11;
        public const int C_UNITS_DEG = 12;
        public const int C_UNITS_RAD = 13;
        public const int MAX_NUM_EQUATIONS = 13;
        public const string SPACE = "\040";
        public const int ON_OK = 0;
        public const int ON_INIT = 1;

        /// <summary>
        /// Group numbers are 1-based, so group n's header text is InputHeaders[n - 1]. For example,
        /// STEEL_DATA_GROUP = 5 selects "*****STEEL DATA*****".
        /// </summary>
        public const int UNITS_GROUP = 1;
        public const int CONTROL_DATA_GROUP = 2;
        public const int MATERIAL_DATA_GROUP = 3;
        public const int SLENDERNESS_GROUP = 4;
        public const int STEEL_DATA_GROUP = 5;
        public const int COMBINATIONS_GROUP = 6;
        public const int JOB_INFO_GROUP = 7;
        public const int PLOT_OPTION_GROUP = 8;
        public const double EU = 0.003;
        /// <summary>
        /// Equals pi / 4 to ten decimal places.
        /// </summary>
        public const double CIR_SF = 0.7853981634;
        public const int MAX_BARS = 500;
        public const int MAXCOMBS = 20;
        public const int MAXCASES = 10;
        public const int MAXPTS = 100;
        /// <summary>
        /// Indices 0, 1 and 2 for picking an axis component out of arrays laid out in X, Y, Z
        /// order.
        /// </summary>
        public const int X = 0;
        public const int Y = 1;
        public const int Z = 2;
        public const int LOC_1 = 0;
        public const int LOC_2 = 1;
        /// <summary>
        /// Equals pi / 2.
        /// </summary>
        public const double PID2 = 1.5707963267948966;
        /// <summary>
        /// Two tolerances of different size: TOL is 1e-8 and DTOL is 1e-4.
        /// </summary>
        public const double TOL = 1e-08;
        public const double DTOL = 0.0001;
        public const int NONSWAY = 0;
        public const int SWAY = 1;
        /// <summary>
        /// Several codes share a letter: CHECK and CIRCLE are both 'C', SPIRAL and SQUARE are both
        /// 'S', and REFINED and RECT are both 'R'. A code only has meaning together with the field
        /// it was read from, so a test against CHECK also matches CIRCLE.
        /// </summary>
        public const char ULTIMATE = 'U';
        public const char WORKING = 'W';
        public const char REFINED = 'R';
        public const char PDELTA = 'P';
        public const char LINEAR = 'L';
        public const char CHECK = 'C';
        public const char DESIGN = 'D';
        public const char TIED = 'T';
        public const char SPIRAL = 'S';
        public const char CIRCLE = 'C';
        public const char SQUARE = 'S';
        public const char RECT = 'R';
        /// <summary>
        /// YES and OK are both 1, and NO and ERR are both -1, so a -1 alone cannot tell NO from
        /// ERR. INCWIDTH, INCHEIGHT and TOOSLENDER use values different from both.
        /// </summary>
        public const int YES = 1;
        public const int NO = -1;
        public const int ERR = -1;
        public const int OK = 1;
        public const int INCWIDTH = 2;
        public const int INCHEIGHT = 3;
        public const int TOOSLENDER = -2;

        /// <summary>
        /// Eight section headers, ordered to match the group constants 1 to 8. LOAD COMBINATIONS
        /// ends with six asterisks where the others end with five.
        /// </summary>
        public static string[] InputHeaders = new string[] 
		{
			"*****UNITS*****",            // 1
			"*****CONTROL DATA*****",     // 2
			"*****MATERIAL AND SECTION DATA*****",
			"*****SLENDERNESS*****",      // 4
			"*****STEEL DATA*****",       // 5
			"*****LOAD COMBINATIONS******",// 6
			"*****JOB INFORMATION*****",  // 7
			"*****PLOT OPTIONS*****"      // 8
		};

        /// <summary>
        /// Nine unit labels; the trailing comments give each label's 1-based and 0-based position.
        /// </summary>
        public static string[] InputUnits = new string[] 
		{
			"Span & Loads Force",                // 1 0
			"Loads Length",                      // 2 1
			"Yield Stress Force",                // 3 2
			"Yield Stress Length",               // 4 3
			"Weight Density Length",             // 5 4
			"Weight Density Force",              // 6 5
			"Area / Distance Length",            // 7 6
			"Axial & Moment Force",              // 8 7
			"Axial & Moment Length",             // 9 8
		};

        /// <summary>
        /// Six control labels. The letters shown in the column type label match the TIED and SPIRAL
        /// codes.
        /// </summary>
        public static string[] InputControl = new string[] 
		{
			"Method",                            // 1 0
			"Column Type, (T)ied, (S)piral",     // 2 1
			"Loads from Analysis",               // 3 2
			"Sol Option",                        // 4 3
			"Column Shape",                      // 5 4
			"Output, Detailed, Summary",         // 6 5
		};

        /// <summary>
        /// Eight material labels; "Increment Length" is at 0-based position 7.
        /// </summary>
        public static string[] InputMat = new string[] 
		{
			"Bar Yield Stress",                  // 1 0
			"Steel Modulus",                     // 2 1
			"Section Width",                     // 3 2
			"Concrete Strength",                 // 4 3
			"Concrete Weight",                   // 5 4
			"Clear Cover",                       // 6 5
			"Section Depth",                     // 7 6
			"Increment Length",
		};

        /// <summary>
        /// Eight slenderness labels, each an X and Y pair for the same quantity.
        /// </summary>
        public static string[] InputSlender = new string[] 
		{
			"Braced Against X",                  // 1  0
			"Braced Against Y",                  // 2  1
			"Unbraced Length (Lu) X",            // 3  2
			"Unbraced Length (Lu) Y",            // 4  3
			"Braced Length Factor X",            // 5  4
			"Braced Length Factor Y",            // 6  5
			"Unbraced Length Factor X",          // 7  6
			"Unbraced Length Factor Y",          // 8  7
		};

        /// <summary>
        /// Twelve steel labels, positions 0 to 11.
        /// </summary>
        public static string[] InputSteel = new string[] 
		{
			"Tie Or Spiral Designation",         // 1 0
			"Tie or Spiral Diameter",            // 2 1
			"Tie or Spiral Area",                // 3 2
			"Bar Placement",                     // 4 3
			"Bars Along X Faces",                // 5 4
			"Solve For Given Tension",           // 6 5
			"Bar Designation",                   // 7 6
			"Bar Diameter",                      // 8 7
			"Bar Area",                          // 9 8
			"Number of Bars",                    // 10 9
			"Bars along Y Faces",                // 11 10
			"Extreme Bar Tension",               // 12 11
		};

        /// <summary>
        /// Twenty-three labels per load combination. Positions 9 to 13 hold the non-sway axial load
        /// and end moments, 14 to 18 the sway ("S") ones, and 19 to 22 the transverse loads.
        /// </summary>
        public static string[] InputLoads = new string[] 
		{
			"Combination ID",                    // 1  0
			"Description",                       // 2  1
			"Active Flag",                       // 3  2
			"Ratio, Bdb X Axis",                 // 4  3
			"Ratio, Bdb Y Axis",                 // 5  4
			"Ratio, Bds X Axis",                 // 6  5
			"Ratio, Bds Y Axis",                 // 7  6
			"Ratio Pu / PC X Axis",              // 8  7
			"Ratio Pu / PC Y Axis",              // 9  8
			"NonSway Axial Load",                // 10 9
			"Moment At Top X",                   // 11 10
			"Moment At Top Y",                   // 12 11
			"Moment at Bottom X",                // 13 12
			"Moment at Bottom Y",                // 14 13
			"Sway Axial Load",                   // 15 14
			"S Moment At Top X",                 // 16 15
			"S Moment At Top Y",                 // 17 16
			"S Moment AT Bottom X",              // 18 17
			"S Moment AT Bottom Y",              // 19 18
			"Transverse Loads X",                // 20 19
			"Transverse Loads Y",                // 21 20
			"S Transverse Loads X",              // 22 21
			"S Transverse Loads Y",              // 23 22
		};

        /// <summary>
        /// Seven job information labels.
        /// </summary>
        public static string[] ProjectInfo = new string[] 
		{
			"Job",                               // 1 0
			"Column ID",                         // 2 1
			"Column Description",                // 3 2
			"Designed By",                       // 4 3
			"File Name",                         // 5 4
			"File Path",                         // 6 5
			"Program Path",                      // 7 6
		};

        /// <summary>
        /// Three plot option labels.
        /// </summary>
        public static string[] PlotOptions = new string[] 
		{
			"My Component",                      // 1 0
			"Mx Component",                      // 2 1
			"Number of Points"                   // 3 2
		};

        /// <summary>
        /// One static list shared by every user of this class; it starts empty.
        /// </summary>
        public static List<LoadsStruct> CLoadsArray = new List<LoadsStruct>();
        /// <summary>
        /// This single Data instance must be declared above the CONV and ABBR fields. If it were
        /// moved below them, it would still be null when those initializers read com.units, and
        /// class initialization would fail.
        /// </summary>
        public static Data com = new Data();

        /// <summary>
        /// Twenty-two entries, positions 0 to 21. Length factors give inches per unit, for example
        /// Feet 12.0 and Millimeters 1/25.4 ≈ 0.03937. Force factors give pounds per unit, for
        /// example Kips 1000 and Tons 2000. Pounds and Kilograms appear twice, at 5/16 and 8/17.
        /// </summary>
        public static List<Unit> unconv = new List<Unit>
		//initialize unit conversion array
		{
			new Unit("Inches", "In", 1.0),                     //0
			new Unit("Feet", "Ft", 12.0 ),                     //1
			new Unit("Millimeters", "mm", 1.0/25.4),           //2
			new Unit("Centimeters", "cm", 1.0/2.54),           //3
			new Unit("Meters","M", 1000.0/25.4),               //4
			new Unit("Pounds", "Lb", 1.0),                     //5
			new Unit("Kips", "K", 1000.0),                     //6
			new Unit("Tons","T",2000.0),                       //7
			new Unit("Kilograms", "kgf", 2.204622),            //8
			new Unit("Newtons", "N", 0.224809),                //9
			new Unit("Kilonewtons", "KN", 224.809),            //10
			new Unit("Metric Tons","MT", 2204.622),            //11
			new Unit("Radians", "Rad", 1.0),                   //12
			new Unit("Degress", "Deg", 0.01745329252),         //13
			new Unit("Fahrenheit", "F", 1),                    //14
			new Unit("Celsius","C",5.0/9.0),                   //15
			new Unit("Pounds", "Lb",1.0),                      //16
			new Unit("Kilograms", "kgf", 2.204622),            //17
			new Unit("Miles per Hour", "mph", 5280.0 * 12.0), //18
			new Unit("Kilometers per Hour", "kph", 1000.0*1000.0/25.4), //19
            new Unit("Yards", "Yds", 36.0), //20
            new Unit("MegaNewtons", "MN", 224809)	//21
		};

        /// <summary>
        /// Each CONVn is the factor of the unit whose index is stored in com.units[n]. For example,
        /// if com.units[0] is 1, CONV0 = unconv[1].conv = 12.0. com.units needs at least 18
        /// entries, each between 0 and 21, or the index throws during class initialization.
        /// </summary>
        public static double CONV0 = unconv[com.units[0]].conv;
        public static double CONV1 = unconv[com.units[1]].conv;
        public static double CONV2 = unconv[com.units[2]].conv;
        public static double CONV3 = unconv[com.units[3]].conv;
        public static double CONV4 = unconv[com.units[4]].conv;
        public static double CONV5 = unconv[com.units[5]].conv;
        public static double CONV6 = unconv[com.units[6]].conv;
        public static double CONV7 = unconv[com.units[7]].conv;
        public static double CONV8 = unconv[com.units[8]].conv;
        public static double CONV9 = unconv[com.units[9]].conv;
        public static double CONV10 = unconv[com.units[10]].conv;
        public static double CONV11 = unconv[com.units[11]].conv;
        public static double CONV12 = unconv[com.units[12]].conv;
        public static double CONV13 = unconv[com.units[13]].conv;
        public static double CONV14 = unconv[com.units[14]].conv;
        public static double CONV15 = unconv[com.units[15]].conv;
        public static double CONV16 = unconv[com.units[16]].conv;
        public static double CONV17 = unconv[com.units[17]].conv;
        /// <summary>
        /// Each ABBRn is the abbreviation for the same unit as CONVn. In the example above, ABBR0
        /// is "Ft".
        /// </summary>
        public static string ABBR0 = unconv[com.units[0]].abbr;
        public static string ABBR1 = unconv[com.units[1]].abbr;
        public static string ABBR2 = unconv[com.units[2]].abbr;
        public static string ABBR3 = unconv[com.units[3]].abbr;
        public static string ABBR4 = unconv[com.units[4]].abbr;
        public static string ABBR5 = unconv[com.units[5]].abbr;
        public static string ABBR6 = unconv[com.units[6]].abbr;
        public static string ABBR7 = unconv[com.units[7]].abbr;
        public static string ABBR8 = unconv[com.units[8]].abbr;
        public static string ABBR9 = unconv[com.units[9]].abbr;
        public static string ABBR10 = unconv[com.units[10]].abbr;
        public static string ABBR11 = unconv[com.units[11]].abbr;
        public static string ABBR12 = unconv[com.units[12]].abbr;
        public static string ABBR13 = unconv[com.units[13]].abbr;
        public static string ABBR14 = unconv[com.units[14]].abbr;
        public static string ABBR15 = unconv[com.units[15]].abbr;
        public static string ABBR16 = unconv[com.units[16]].abbr;
        public static string ABBR17 = unconv[com.units[17]].abbr;
    }
}
