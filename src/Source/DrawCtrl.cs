/*
 * Draws a column's axial-force versus moment interaction diagram and its cross-section with bars
 * onto a Graphics surface. The constructor pulls the plot points, per-point Phi factors, PnMax,
 * section and bar data from theApp once; DrawPlot then reads the units, material and control
 * structs, sizes the diagram from those points and draws both pictures. All drawing goes through
 * static state: show sets a pixel viewport, setmode picks the scaling rule, calc_sc derives
 * scales, centre and clip box, and pline, gtext and circle map data coordinates through that
 * state. For each region the order show, setmode, calc_sc must come before drawing, and because
 * the fields are static every instance shares them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

namespace CysaRio.ColumnDesign.Source
{
    //****************************************************************************************
    //*
    //* CLASS   DRAWCTRL
    //*
    //****************************************************************************************
    public class DrawCtrl
    {
        public const int X = 0;
        public const int Y = 1;
        /// <summary>
        /// Serves both as the length tolerance in pline and calc_sc and as the starting grid step
        /// that DrawPlot multiplies up by tens.
        /// </summary>
        public static double DTOL = 0.0001;
        /// <summary>
        /// Used only in clip, in pixel units, to decide that a segment is vertical.
        /// </summary>
        public static double TOL = 0.00000001;
        public static double PI = Math.PI;

        public ConcreteColumnApp theApp { get; set; }
        public int NumPoints; //No. of plot points
        /// <summary>
        /// Parallel to PlotPts: the design curve multiplies point i by Phi[i].
        /// </summary>
        public double[] Phi = new double[ColumnDefines.MAXPTS];
        public PM_STR[] PlotPts = new PM_STR[ColumnDefines.MAXPTS];
        public PM_STR UserPlotData = new PM_STR();
        //* Stores axial force and moments at user input conditions
        public PM_STR PnMax = new PM_STR();
        public SEC_STR Sec = new SEC_STR();
        public BAR_STR Bar = new BAR_STR();

        private static double xmid; //x-coordinate of window center
        private static double ymid; //y-coordinate of window center
        private static double aspect; //aspect ratio of current window (x/y)
        private static double xscale;
        private static double yscale;
        /// <summary>
        /// In calc_sc, zero makes both axes share one scale taken from the tighter axis, and any
        /// other value scales each axis to fill its own range.
        /// </summary>
        private static double plmode; //1 - axis scale, 0 - linear scale
        private static double clipxmax;
        private static double clipymax;
        /// <summary>
        /// Clip box in pixels, with y measured up from the bottom of the window.
        /// </summary>
        private static double clipxmin; //clip aperture coordinates
        private static double clipymin;
        private static int horiz;
        private static int vert; //Current window size
        /// <summary>
        /// Pixel offset of the current viewport from the left and bottom edges.
        /// </summary>
        private static int hoff;
        private static int voff; //Window offsets
        /// <summary>
        /// Viewport width and height in pixels as last set by show.
        /// </summary>
        private static int hrange;
        private static int vrange;
        private static int hor_in;
        private static int vert_in; //Text alignment flags

        /// <summary>
        /// GetPlotResults fills the freshly allocated structures and returns the point count, which
        /// bounds every loop over PlotPts and Phi.
        /// </summary>
        public DrawCtrl(ConcreteColumnApp theApp)
        {
            this.theApp = theApp;
            PlotPts = new PM_STR[ColumnDefines.MAXPTS];
            UserPlotData = new PM_STR();
            PnMax = new PM_STR();
            Sec = new SEC_STR();
            Bar = new BAR_STR();
            NumPoints = theApp.GetPlotResults(ref UserPlotData, PlotPts, ref PnMax, ref Sec, ref Bar, ref Phi);
        }


        /// <summary>
        /// The caller passes the surface size in pixels; every later position is a fraction of
        /// these two numbers.
        /// </summary>
        public void DrawPlot(Graphics DC, int _horiz, int _vert)
        {
            string sLabel = "";
            horiz = _horiz;
            vert = _vert;
            // Divided as doubles: 800 by 600 gives 1.33, and 600 by 800 gives 0.75.
            aspect = horiz / (double)vert;
            double maxX, maxAxialForce;
            double minAxialForce;
            double minMoment;
            double modX, modAxialForce;
            double minX, minY, maxY;
            double xloc;
            double yloc;
            double nPhases;

            int iStart, iEnd, jStart, jEnd;
            string strAxialForce, strAxialLength;
            UnitsStruct Uss = new UnitsStruct();
            theApp.GetUnitsStruct(ref Uss);
            MaterialStruct mss = new MaterialStruct();
            theApp.GetMaterialStruct(ref mss);
            ControlStruct css = new ControlStruct();
            theApp.GetControlStruct(ref css);

            // Section dimensions are converted to display units here, while bar positions are
            // drawn as stored.
            double Width = mss.SectionWidth * theApp.GetConvFactorDistance(Uss.DistanceLength);
            double Depth = mss.SectionDepth * theApp.GetConvFactorDistance(Uss.DistanceLength);
            double cForce = theApp.GetConvFactorForce(Uss.AxialForce);
            // The moment factor is the force factor times the length factor; plotted values are
            // stored values divided by these factors.
            double cLength = theApp.GetConvFactorForce(Uss.AxialForce) * theApp.GetConvFactorDistance(Uss.AxialLength);
            strAxialForce = theApp.GetUnitAbbreviationForce(Uss.AxialForce);
            strAxialLength = theApp.GetUnitAbbreviationLength(Uss.AxialLength);

            Pen withPen = new Pen(new SolidBrush(Color.Black), GlobalVariables.LinePenSize);
            Pen pAxial = new Pen(new SolidBrush(Color.Red), GlobalVariables.LinePenSize);
            //* Axial load vs. moment at zero rebar strain 
            Pen pAxial0 = new Pen(Color.Red, GlobalVariables.LinePenSize);
            pAxial0.DashStyle = DashStyle.DashDot;
            Pen pMoment = new Pen(new SolidBrush(Color.Blue), GlobalVariables.LinePenSize);
            Pen pMoment2 = new Pen(new SolidBrush(Color.Blue), GlobalVariables.LinePenSize);
            pMoment2.DashStyle = DashStyle.DashDotDot;

            //'* Determine plot ranges 
            maxX = 0;
            maxAxialForce = 0;
            minAxialForce = 0;
            minMoment = 0;
            int i = 0;
            // maxX follows m[0] or m[1], whichever UserPlotData holds larger (ties pick m[1]);
            // both axial bounds start at zero, so the axial range always includes zero.
            while (i < NumPoints)
            {
                if (UserPlotData.m[0] > UserPlotData.m[1])
                {
                    maxX = Math.Max(PlotPts[i].m[0], maxX);
                }
                else
                {
                    maxX = Math.Max(PlotPts[i].m[1], maxX);
                }
                maxAxialForce = Math.Max(PlotPts[i].p, maxAxialForce);
                minAxialForce = Math.Min(PlotPts[i].p, minAxialForce);
                ++i;
            }

            // Initial plot set for axis scaling
            plmode = 0;
            // Resets the viewport to the whole window before the first region is set up.
            hoff = voff = 0;
            clipxmax = horiz;
            clipymax = vert;
            clipxmin = clipymin = 0;
            hrange = horiz;
            vrange = vert;
            setmode(1);     // set axes mode


            // Axial load vs. Moment plot
            maxX /= cLength;
            maxAxialForce /= cForce;
            minAxialForce /= cForce;

            //*** Set scales and grids 
            modAxialForce = DTOL;
            while (maxAxialForce / modAxialForce >= 10.0) modAxialForce *= 10.0;
            nPhases = maxAxialForce / modAxialForce;
            if (nPhases >= 1 && nPhases < 1.5) modAxialForce /= 10.0;
            maxAxialForce = Math.Ceiling(maxAxialForce / modAxialForce) * modAxialForce;
            // Rounds the negative bound outward to a whole step, so -450 with a step of 1000
            // becomes -1000.
            minAxialForce = -Math.Ceiling(Math.Abs(minAxialForce) / modAxialForce) * modAxialForce;
            modX = DTOL;
            while (maxX / modX >= 10.0) modX *= 10.0;
            // The moment axis uses a threshold of 2: 1800 gives ratio 1.8, the step drops from
            // 1000 to 100 and the top stays 1800.
            nPhases = maxX / modX;
            if (nPhases >= 1 && nPhases < 2) modX /= 10.0;
            maxX = Math.Ceiling(maxX / modX) * modX;
            // minMoment is still zero here, so the moment axis starts at zero.
            minMoment = -Math.Ceiling(Math.Abs(minMoment) / modX) * modX;

            // On an 800 by 600 window the diagram covers pixels 176 to 624 across and 72 up to
            // 600, measured up from the bottom.
            iStart = (int)(0.22 * horiz);                                                       // Set range 
            iEnd = (int)(0.78 * horiz);
            jStart = (int)(0.12 * vert);
            jEnd = vert;
            show(iStart, jStart, iEnd, jEnd);                                                   // Set window mode
            // setmode(1) is still in force, so each axis is scaled independently to fill this
            // viewport.
            calc_sc(minMoment, minAxialForce, maxX, maxAxialForce);                                            // Define scale and units
            grid(DC, modX, modAxialForce, minMoment, minAxialForce, maxX, maxAxialForce, withPen);                             // Plot grid

            //        Captions 
            xloc = 0.85 * horiz;
            yloc = 0.55 * vert;
            sLabel = "AXIAL";
            gtext(DC, xloc, yloc, sLabel, 1);
            xloc = 0.80 * horiz;
            yloc = 0.51 * vert;
            // The e0 format shows the step as a power of ten with no decimals, right-aligned in
            // six characters.
            sLabel = string.Format("({0} x {1,6:e0})", strAxialForce, modAxialForce);
            gtext(DC, xloc, yloc, sLabel, 1);
            xloc = 0.37 * horiz;
            yloc = 0.11 * vert;
            sLabel = string.Format("{0} ({1}-{2} x {3,6:e0})", "MOMENT", strAxialForce, strAxialLength, modX);
            gtext(DC, xloc, yloc, sLabel, 1);

            //* Plot design curves
            if (Convert.ToBoolean(UserPlotData.m[0]))
            {
                //* Positive Moment 
                i = 1;
                while (i < NumPoints)
                {
                    pline(DC, PlotPts[i - 1].m[0] / cLength, PlotPts[i - 1].p / cForce, PlotPts[i].m[0] / cLength, PlotPts[i].p / cForce, pAxial);
                    pline(DC, Phi[i - 1] * PlotPts[i - 1].m[0] / cLength, Phi[i - 1] * PlotPts[i - 1].p / cForce, Phi[i] * PlotPts[i].m[0] / cLength, Phi[i] * PlotPts[i].p / cForce, pAxial);
                    ++i;
                }
                // Nominal and design axial load at zero moment
                pline(DC, 0, PnMax.p / cForce, PnMax.m[0] / cLength, PnMax.p / cForce, pAxial);
                pline(DC, 0, Sec.Phi * PnMax.p / cForce, Sec.Phi * PnMax.m[0] / cLength, Sec.Phi * PnMax.p / cForce, pAxial);
            }
            // The negative side reads m[1] and draws in blue; both sides may be drawn over the
            // same grid.
            if (Convert.ToBoolean(UserPlotData.m[1]))
            {
                //* Negative Moment 
                i = 1;
                while (i < NumPoints)
                {
                    pline(DC, PlotPts[i - 1].m[1] / cLength, PlotPts[i - 1].p / cForce, PlotPts[i].m[1] / cLength, PlotPts[i].p / cForce, pMoment);
                    pline(DC, Phi[i - 1] * PlotPts[i - 1].m[1] / cLength, Phi[i - 1] * PlotPts[i - 1].p / cForce, Phi[i] * PlotPts[i].m[1] / cLength, Phi[i] * PlotPts[i].p / cForce, pMoment);
                    ++i;
                }
                // Nominal and design axial load at zero moment
                pline(DC, 0, PnMax.p / cForce, PnMax.m[1] / cLength, PnMax.p / cForce, pMoment);
                pline(DC, 0, Sec.Phi * PnMax.p / cForce, Sec.Phi * PnMax.m[1] / cLength, Sec.Phi * PnMax.p / cForce, pMoment);
            }

            //        Plot the section 
            hrange = (int)(0.01 * horiz); maxX = horiz * 0.22;                              // Set range 
            vrange = (int)(0.22 * vert); maxY = vert * 0.9;
            show(hrange, vrange, (int)maxX, (int)maxY);                                             // Set window mode
            // Halving turns full sizes into half extents so the section is centred on the origin.
            Width /= 2.0; Depth /= 2.0;
            minX = -Width; minY = -Depth;
            // Shared-scale mode, so one factor chosen from the tighter axis applies to both width
            // and depth.
            setmode(0);      // Set axes mode
            calc_sc(minX, minY, Width, Depth);                                        // Define scale and units
            // A shape code starting with 'C' draws a circle whose radius is the half width; any
            // other code draws a rectangle.
            if (css.ColumnShape[0] == 'C')
            { //* Circular section 
                circle(DC, 0.0, 0.0, Width, withPen);
            }
            else
            { //* Rectangular section 
                pline(DC, minX, minY, Width, minY, withPen);
                pline(DC, minX, Depth, Width, Depth, withPen);
                pline(DC, minX, minY, minX, Depth, withPen);
                pline(DC, Width, minY, Width, Depth, withPen);
            }

            //*Plot reinforcing bars 
            int bar = 0;
            // Each bar is a circle at its stored x and y with radius d/2, in the section's
            // coordinates.
            while (bar < Bar.BarTotal)
            {
                circle(DC, Bar.x[bar], Bar.y[bar], Bar.d[bar] / 2.0, withPen);
                ++bar;
            }
            xloc = 0.03 * horiz;
            yloc = 0.21 * vert;
            sLabel = "CROSS SECTION";
            gtext(DC, xloc, yloc, sLabel, 1);
            // Dashed centre lines overrun the section by 20% of the half width at both ends, and
            // the vertical one also uses Width for its margin.
            pline(DC, minX - 0.2 * Width, 0, Width + 0.2 * Width, 0, pAxial0);
            pline(DC, 0, minY - 0.2 * Width, 0.0, Depth + 0.2 * Width, pMoment2);
        }


        /// <summary>
        /// Spans under DTOL count as zero and then set no scale; if both are zero the scales stay
        /// zero and every point maps to the viewport centre.
        /// </summary>
        private void calc_sc(double xmin, double ymin, double xmax, double ymax)
        {
            double xscl, yscl;
            double xlen = (xmax - xmin);
            double ylen = (ymax - ymin);
            if (Math.Abs(xlen) < DTOL) xlen = 0.0;
            if (Math.Abs(ylen) < DTOL) ylen = 0.0;

            yscl = xscl = xscale = yscale = 0;

            // Scaled by aspect because pline also multiplies x by aspect, keeping the comparison
            // against hrange in the same terms.
            xlen *= aspect;

            if (!Convert.ToBoolean(plmode))
            { //* User set axies to equal physcial scale. 

                if (Convert.ToBoolean(ylen))
                {
                    // Picks whichever axis would overflow first and scales both by it; the 0.85
                    // factor leaves the data in the central 85% of that axis.
                    if (xlen > ylen * hrange / vrange)
                    {
                        xscale = yscale = hrange / xlen * .85;
                        xscl = yscl = hrange / xlen;
                    }
                    else
                    {
                        xscale = yscale = vrange / ylen * .85;       /* strech in the x dir */
                        xscl = yscl = vrange / ylen;
                    }
                }
                else if (Convert.ToBoolean(xlen))
                {
                    xscale = yscale = hrange / xlen * 0.85;
                    xscl = yscl = hrange / xlen;
                }
            }
            else
            { //* user set axies to equal plot space. 
                // Independent mode: in a 448 pixel viewport the data span about 381 pixels,
                // centred, leaving roughly 33 on each side.
                if (Convert.ToBoolean(xlen))
                {
                    xscale = hrange / xlen * .85;
                    xscl = hrange / xlen;
                }

                if (Convert.ToBoolean(ylen))
                {
                    yscale = vrange / ylen * .85;
                    yscl = vrange / ylen;
                }
            }

            xmid = (xmax + xmin) / 2.0; ymid = (ymax + ymin) / 2.0;   // center of window 
            // Built with the unscaled factors, so in independent mode the clip box equals the
            // whole viewport while data sit inside the 85% band.
            clipxmin = (xmin - xmid) * xscl * aspect + hrange / 2.0 + hoff;
            clipymin = (ymin - ymid) * yscl + vrange / 2.0 + voff;
            clipxmax = (xmax - xmid) * xscl * aspect + hrange / 2.0 + hoff;
            clipymax = (ymax - ymid) * yscl + vrange / 2.0 + voff;

            // Keeps the clip box inside the window and at least two pixels wide and tall.
            if (clipxmin < 0.0) clipxmin = 0.0;    // aperture in window 
            if (clipxmin + 2 > clipxmax) clipxmax = clipxmin + 2;
            if (horiz < clipxmax) clipxmax = horiz;
            if (clipymin < 0.0) clipymin = 0.0;
            if (clipymin + 2 > clipymax) clipymax = clipymin + 2;
            if (vert < clipymax) clipymax = vert;
        }


        /// <summary>
        /// Vertical lines run from x_min to x_max plus a tenth of a step, so an accumulated sum
        /// landing just past x_max still gets its last line.
        /// </summary>
        private void grid(Graphics DC, double xorder, double yorder, double x_min, double y_min, double x_max, double y_max, Pen pen)
        {
            string buf;
            double orig, start, inc;
            int whole = 0;
            hor_in = 0;
            vert_in = 0;

            start = x_max + xorder / 10.0;
            // With more than 12 steps only every other line, starting at the first, is drawn and
            // labelled; 1800 with a step of 100 gets lines at 0, 200 and so on to 1800.
            if ((start / xorder) > 12)
            {
                for (orig = x_min; orig <= start; orig += xorder)
                {
                    if (whole == 0)
                    {
                        whole = 1;
                        pline(DC, orig, y_min, orig, y_max, pen);
                        // Labels are multiples of the step, printed without decimals and placed 6%
                        // of y_max below the frame in data coordinates.
                        buf = string.Format("{0,-3:F0}", orig / xorder);
                        gtext(DC, orig, y_min - 0.06 * y_max, buf, 0);
                    }
                    else
                    {
                        whole = 0;
                    }
                }
            }
            else
            {
                for (orig = x_min; orig <= start; orig += xorder)
                {
                    pline(DC, orig, y_min, orig, y_max, pen);
                    buf = string.Format("{0,-3:F0}", orig / xorder);
                    gtext(DC, orig, y_min - 0.06 * y_max, buf, 0);
                }
            }
            start = y_max + yorder / 10.0;
            for (orig = y_min; orig <= start; orig += yorder)
            {
                pline(DC, x_min, orig, x_max, orig, pen);
                // Axial labels are right-aligned in three characters just to the right of x_max.
                buf = string.Format("{0,3:F0}", orig / yorder);
                gtext(DC, x_max + 0.015 * x_max, orig, buf, 0);
            }

            pline(DC, x_min, y_min, x_max, y_min, pen);   //Horizontal bottom
            pline(DC, x_min, y_max, x_max, y_max, pen);   //Horizontal top
            pline(DC, x_min, y_min, x_min, y_max, pen);   //Vertical left
            pline(DC, x_max, y_min, x_max, y_max, pen);   //Vertical right
            // Marks zero axial force across the plot.
            pline(DC, x_min, 0.0, x_max, 0.0, pen);

            // Short ticks at half steps, 1.5% of the maximum long, pointing inward from both
            // edges.
            inc = xorder / 2.0;
            for (orig = x_min; orig < x_max; orig += xorder)
            {
                pline(DC, orig + inc, y_min, orig + inc, y_min + 0.015 * y_max, pen);
                pline(DC, orig + inc, y_max, orig + inc, y_max - 0.015 * y_max, pen);
            }
            inc = yorder / 2.0;
            for (orig = y_min; orig < y_max; orig += yorder)
            {
                pline(DC, x_max - 0.015 * x_max, orig + inc, x_max, orig + inc, pen);
                pline(DC, x_min + 0.015 * x_max, orig + inc, x_min, orig + inc, pen);
            }
        }


        // Draw a reinforcing bar 
        private void circle(Graphics DC, double x, double y, double r, Pen pen)
        {
            int i;
            //* 200 point bar, 20 point for small bars 
            int pts = r > 2 ? 200 : 20;
            double x1, y1, x2, y2, t, inc;
            inc = 2.0 * PI / pts;
            t = 0.0;
            x1 = x + r;
            y1 = y;

            for (i = 0; i < pts; i++)
            {
                t += inc;
                x2 = x + r * Math.Cos(t);
                y2 = y + r * Math.Sin(t);
                pline(DC, x1, y1, x2, y2, pen);
                x1 = x2;
                y1 = y2;
            }
        }


        /// <summary>
        /// Must precede calc_sc, which reads the range and offset set here; the clip box is reset
        /// to the whole viewport.
        /// </summary>
        private void show(int xmin, int ymin, int xmax, int ymax)
        {
            hrange = xmax - xmin;
            vrange = ymax - ymin;
            hoff = xmin;
            voff = ymin;
            clipxmin = xmin;
            clipxmax = xmax;
            clipymin = ymin;
            clipymax = ymax;
        }

        // Draws the text 
        private void gtext(Graphics DC, double x1, double y1, string buf, int mode)
        {
            int x_pos, y_pos;
            int len = buf.Length;

            if (!Convert.ToBoolean(mode))
            {
                x1 = (x1 - xmid) * xscale * aspect + hrange / 2.0 + hoff;
                y1 = (y1 - ymid) * yscale + vrange / 2.0 + voff;
                if (x1 < 0.0 || y1 < 0.0 || x1 > horiz || y1 > vert)
                    return;
            }

            x_pos = (int)x1;

            // With hor_in 1 or 2 the text moves left by half or all of its character count in
            // pixels; grid sets both flags to 0.
            if (hor_in == 1) x_pos -= len / 2;
            if (hor_in == 2) x_pos -= len;
            x_pos = Math.Max(x_pos, 1);

            // Flips y to screen coordinates; with vert_in 0 the text's top sits 14 pixels above
            // the anchor.
            y_pos = (vert - (int)y1) - 7;
            if (vert_in == 0) y_pos -= 7;

            DC.DrawString(buf, new Font(new FontFamily("Arial"), 10), new SolidBrush(Color.Black), x_pos, y_pos);
        }

        // Draws a line 
        private bool pline(Graphics DC, double x1, double y1, double x2, double y2, Pen Pen)
        {
            // Make sure line is not too short 
            if (Math.Abs(x1 - x2) < DTOL && Math.Abs(y1 - y2) < DTOL)
                return true;

            // Convert to pixels 
            x1 = (x1 - xmid) * xscale * aspect + hrange / 2.0 + hoff;
            // With a 448 pixel viewport at offset 176, x equal to xmid maps to pixel 400; y grows
            // upward until DrawLine flips it.
            y1 = (y1 - ymid) * yscale + vrange / 2.0 + voff;
            x2 = (x2 - xmid) * xscale * aspect + hrange / 2.0 + hoff;
            y2 = (y2 - ymid) * yscale + vrange / 2.0 + voff;

            // Clip line to clipping aperture 
            if (!clip(ref x1, ref y1, ref x2, ref y2, clipxmin, clipymin, clipxmax, clipymax))
                return false;

            // Draw line 
            DC.DrawLine(Pen, new PointF((float)x1, (float)(vert - y1)), new PointF((float)x2, (float)(vert - y2)));
            return true;
        }


        // Clip a line to rectangle
        private bool clip(ref double x1, ref double y1, ref double x2, ref double y2, double xmin, double ymin, double xmax, double ymax)
        {
            double m, dtol, tol;

            // Check for null line 
            if (x1 == x2 && y1 == y2) return false;

            tol = dtol = 0.1;

            // Check if line is outside window 
            if (x2 < xmin - tol && x1 < xmin - tol) return false;
            if (x2 > xmax + tol && x1 > xmax + tol) return false;

            if (y2 < ymin - dtol && y1 < ymin - dtol) return false;
            if (y2 > ymax + dtol && y1 > ymax + dtol) return false;

            if (Math.Abs(x2 - x1) > TOL)
            {
                // For example (-10,0) to (10,20) with xmin 0 has slope 1, so the first end moves
                // to (0,10).
                m = (y2 - y1) / (x2 - x1);  // Slope 
                if (x1 < xmin)              // Left edge 
                {
                    y1 = y1 + (xmin - x1) * m;
                    x1 = xmin;
                }
                if (x1 > xmax)              // Right edge 
                {
                    y1 = y1 - (x1 - xmax) * m;
                    x1 = xmax;
                }
                if (x2 < xmin)
                {
                    y2 = y2 + (xmin - x2) * m;
                    x2 = xmin;
                }
                if (x2 > xmax)
                {
                    y2 = y2 - (x2 - xmax) * m;
                    x2 = xmax;
                }

                // Nearly flat segments skip the top and bottom step, avoiding division by a tiny
                // slope.
                if (Math.Abs(m) > DTOL)
                {
                    if (y1 < ymin)          // Bottom 
                    {
                        x1 = x1 + (ymin - y1) / m;
                        y1 = ymin;
                    }
                    if (y1 > ymax)          // Top 
                    {
                        x1 = x1 - (y1 - ymax) / m;
                        y1 = ymax;
                    }
                    if (y2 < ymin)
                    {
                        x2 = x2 + (ymin - y2) / m;
                        y2 = ymin;
                    }
                    if (y2 > ymax)
                    {
                        x2 = x2 - (y2 - ymax) / m;
                        y2 = ymax;
                    }
                }
            }
            else // Vertical line 
            {
                // Vertical segments only need their y values clamped to the box.
                y2 = Math.Max(y2, ymin);
                y1 = Math.Max(y1, ymin);
                y2 = Math.Min(y2, ymax);
                y1 = Math.Min(y1, ymax);
            }


            // Clipping can shrink a segment to a single point, which is reported as nothing to
            // draw.
            if (x1 == x2 && y1 == y2) return false; // Null line 

            return true;
        }


        /// <summary>
        /// Must be called before calc_sc, which reads the mode to choose shared or independent
        /// scales.
        /// </summary>
        private void setmode(int mode)
        {
            plmode = mode;
        }
    }
}
