/*
 * Writes a DXF drawing of a column's axial-moment interaction diagram and its cross section to the
 * static DXFFile stream. The constructor fetches plot points, per-point Phi factors, the PnMax
 * point, section data and bar data from the app. DrawPlot rounds the data ranges to tidy axis
 * orders and sets a viewport with show. It then sets scales with calc_sc and draws the grid,
 * curves and labels, and repeats the viewport and scale steps for the section. All lines pass
 * through pline, which maps world to device coordinates using shared static transform state, clips
 * with clip and writes a LINE entity. DXFFile must be open before DrawPlot, which closes it.
 */
using System;
using System.Linq;
using CysaRio.ColumnDesign.Source;

namespace CysaRio.ColumnDesign.Column.ViewModels
{
	public class WriteDXF
	{
		/// <summary>
		/// DTOL treats spans and segment lengths below it as zero; TOL is the tighter test clip
		/// uses to decide whether a segment is vertical.
		/// </summary>
		public static double DTOL = 0.0001;
		public static double TOL = 1E-08;
		public static double PI = Math.PI;
		public const int X = 0;
		public const int Y = 1;
		/// <summary>
		/// Text height in device units, written as group 40 of every TEXT entity.
		/// </summary>
		private static double textsize = 300.0;
		/// <summary>
		/// Device extent in both directions; since horiz equals vert, aspect works out to 1.
		/// </summary>
		private static int horiz = 32767;
		private static int vert = 32767;

		/// <summary>
		/// Transform and clip state: show sets the viewport offsets and ranges, calc_sc sets the
		/// midpoints, scales and clip box, and pline and gtext read them.
		/// </summary>
		private static double xmid;
		private static double ymid;
		private static double aspect;
		private static double xscale;
		private static double yscale;
		private static double plmode;
		private static double clipxmax;
		private static double clipymax;
		private static double clipxmin;
		private static double clipymin;
		private static double angle;
		private static int hoff;
		private static int voff;
		private static int hrange;
		private static int vrange;
		private bool line_type;

		/// <summary>
		/// Shared by every instance; it is written to without any open step, so the caller must
		/// assign an open writer first.
		/// </summary>
		public static System.IO.StreamWriter DXFFile;
		private ConcreteColumnApp theApp { get; set; }
		public double[] Phi = new double[ColumnDefines.MAXPTS];
		public int NumPoints;
		public PM_STR[] PlotPts = new PM_STR[ColumnDefines.MAXPTS];
		public PM_STR UserPlotData = new PM_STR();
		public PM_STR PnMax = new PM_STR();
		public SEC_STR Sec = new SEC_STR();
		public BAR_STR Bar = new BAR_STR();

		public WriteDXF(ConcreteColumnApp theApp)
		{
			this.theApp = theApp;
			PlotPts = new PM_STR[ColumnDefines.MAXPTS];
			UserPlotData = new PM_STR();
			PnMax = new PM_STR();
			Sec = new SEC_STR();
			Bar = new BAR_STR();

			// GetPlotResults fills the arrays and structs passed to it and returns how many
			// PlotPts entries are valid.
			NumPoints = theApp.GetPlotResults(ref UserPlotData, PlotPts, ref PnMax, ref Sec, ref Bar, ref Phi);

		}

		#region Draw Plot
		public void DrawPlot()
		{
			UnitsStruct uStruct = new UnitsStruct();
			theApp.GetUnitsStruct(ref uStruct);
			MaterialStruct matStruct = new MaterialStruct();
			theApp.GetMaterialStruct(ref matStruct);
			ControlStruct ctlStruct = new ControlStruct();
			theApp.GetControlStruct(ref ctlStruct);
			double b = matStruct.SectionWidth * theApp.GetConvFactorDistance(uStruct.DistanceLength);
			double h = matStruct.SectionDepth * theApp.GetConvFactorDistance(uStruct.DistanceLength);
			double force_conversion_factor = theApp.GetConvFactorForce(uStruct.AxialForce);
			double moment_conversion_factor = theApp.GetConvFactorForce(uStruct.AxialForce) * theApp.GetConvFactorDistance(uStruct.AxialLength);
			string strForceUnit = theApp.GetUnitAbbreviationForce(uStruct.AxialForce);
			string strLengthUnit = theApp.GetUnitAbbreviationLength(uStruct.AxialLength);
			string displayBuffer = "";
			double max = 0, min = 0, amax = 0, amin = 0;

			aspect = horiz / (double)vert;

			// DXF is written as group-code/value line pairs; code 0 starts an entity and code 2
			// names the section.
			DXFFile.Write("0\nSECTION\n2\nENTITIES\n");
			angle = 0;

			// Calculate Range
			for (int n = 0; n < NumPoints; ++n)
			{
				// The larger of the two user flags picks which moment column sets the moment
				// range; max starts at 0, so the range never goes negative.
				if (UserPlotData.m[0] > UserPlotData.m[1])
				{
					max = Math.Max(PlotPts[n].m[0], max);
				}
				else
				{
					max = Math.Max(PlotPts[n].m[1], max);
				}
				amax = Math.Max(PlotPts[n].p, amax);
				amin = Math.Min(PlotPts[n].p, amin);
			}

			// Draw axes in upper half of screen
			plmode = 0;
			hoff = voff = 0;
			clipxmax = horiz;
			clipymax = vert;
			clipxmin = clipymin = 0;
			hrange = horiz;
			vrange = vert;
			setmode(1);            // Device coordinates

			// Draw first plot
			max /= moment_conversion_factor;
			amax /= force_conversion_factor;
			amin /= force_conversion_factor;
			// Axis order example: amax 2500 grows axorder by tens until 2500/axorder < 10, giving
			// 1000, and amax rounds up to 3000. For amax 1200, n1 is 1.2, so axorder drops to 100
			// for finer gridlines and amax stays 1200.
			double axorder = DTOL;
			while ((amax / axorder) >= 10.0) axorder *= 10;
			double n1 = amax / axorder;
			if ((n1 >= 1.0) && (n1 < 1.5))
				axorder /= 10;
			amax = Math.Ceiling(amax / axorder) * axorder;
			amin = -Math.Ceiling(Math.Abs(amin) / axorder) * axorder;
			double max_order = DTOL;
			while ((max / max_order) >= 10.0) max_order *= 10;
			n1 = max / max_order;
			if ((n1 >= 1.0) && (n1 < 2.0))
				max_order /= 10;
			max = Math.Ceiling(max / max_order) * max_order;
			// min is never updated in the range loop, so the moment axis starts at zero.
			min = -Math.Ceiling(Math.Abs(min) / max_order) * max_order;

			int x1 = (int)(0.22 * horiz);
			int x2 = (int)(0.78 * horiz);
			int y1 = (int)(0.12 * vert);
			int y2 = vert;
			show(x1, y1, x2, y2);

			// plmode is 1 here, so calc_sc scales the moment and axial axes independently to fill
			// the upper viewport.
			calc_sc(min, amin, max, amax);
			grid(max_order, axorder, min, amin, max, amax);
			double x = 0.85 * horiz;
			double y = 0.55 * vert;
			displayBuffer = "AXIAL";
			// Mode 1 places text directly in device coordinates, so it is neither transformed nor
			// dropped.
			gtext(x, y, displayBuffer, 1);
			x = 0.80 * horiz;
			y = 0.51 * vert;
			// Grid labels are multiples of the axis order, so the order is printed in exponent
			// form beside the unit.
			displayBuffer = string.Format("({0} x {1,6:e0})", strForceUnit, axorder);
			gtext(x, y, displayBuffer, 1);
			x = 0.37 * horiz;
			y = 0.11 * vert;
			displayBuffer = string.Format("{0} ({1}-{2} x {3,6:e0})", "MOMENT", strForceUnit, strLengthUnit, max_order);
			gtext(x, y, displayBuffer, 1);

			// A nonzero flag draws the nominal curve for the first moment column, then the
			// Phi-reduced curve and the matching PnMax cap lines.
			if (Convert.ToBoolean(UserPlotData.m[0]))
			{
				for (int n = 1; n < NumPoints; ++n)
				{
					pline(PlotPts[n - 1].m[0] / moment_conversion_factor, PlotPts[n - 1].p / force_conversion_factor, PlotPts[n].m[0] / moment_conversion_factor, PlotPts[n].p / force_conversion_factor);
					// Each point is reduced by its own Phi entry rather than one section-wide
					// factor.
					pline(Phi[n - 1] * PlotPts[n - 1].m[0] / moment_conversion_factor, ((Phi[n - 1] * PlotPts[n - 1].p) / force_conversion_factor), (Phi[n] * PlotPts[n].m[0] / moment_conversion_factor), (Phi[n] * PlotPts[n].p / force_conversion_factor));
				}

				// Horizontal cap from zero moment to the PnMax moment, drawn at PnMax axial load.
				pline(0, (PnMax.p / force_conversion_factor), PnMax.m[0] / moment_conversion_factor, PnMax.p / force_conversion_factor);
				pline(0, ((Sec.Phi * PnMax.p) / force_conversion_factor), (Sec.Phi * PnMax.m[0]) / moment_conversion_factor, (Sec.Phi * PnMax.p) / force_conversion_factor);
			}

			if (Convert.ToBoolean(UserPlotData.m[1]))
			{
				for (int n = 1; n < NumPoints; ++n)
				{
					pline(PlotPts[n - 1].m[1] / moment_conversion_factor, PlotPts[n - 1].p / force_conversion_factor, PlotPts[n].m[1] / moment_conversion_factor, PlotPts[n].p / force_conversion_factor);
					pline(Phi[n - 1] * PlotPts[n - 1].m[1] / moment_conversion_factor, (Phi[n - 1] * PlotPts[n - 1].p) / force_conversion_factor, Phi[n] * PlotPts[n].m[1] / moment_conversion_factor, Phi[n] * PlotPts[n].p / force_conversion_factor);
				}

				pline(0, PnMax.p / force_conversion_factor, PnMax.m[1] / moment_conversion_factor, PnMax.p / force_conversion_factor);
				pline(0, ((Sec.Phi * PnMax.p) / force_conversion_factor), (Sec.Phi * PnMax.m[1]) / moment_conversion_factor, (Sec.Phi * PnMax.p) / force_conversion_factor);
			}

			x1 = (int)(0.01 * horiz);
			x2 = (int)(0.22 * horiz);
			y1 = (int)(0.22 * vert);
			y2 = (int)(0.9 * vert);

			show(x1, y1, x2, y2);
			// The section's world window is centred on the origin, spanning half the width and
			// half the depth each way.
			max = b / 2;
			amax = h / 2;
			min = -max;
			amin = -amax;

			// Mode 0 makes calc_sc use one scale for both axes, so the section keeps its shape.
			setmode(0); // World coordinates
			calc_sc(min, amin, max, amax);
			// A ColumnShape starting with 'C' is drawn as a circle whose diameter is the section
			// width.
			if (ctlStruct.ColumnShape[0] == 'C')
			{
				circle(0, 0, b / 2);
			}
			else
			{
				pline(min, amin, max, amin);
				pline(min, amax, max, amax);
				pline(min, amin, min, amax);
				pline(max, amin, max, amax);
			}

			for (int n = 0; n < Bar.BarTotal; ++n)
			{
				circle(Bar.x[n], Bar.y[n], Bar.d[n] / 2);
			}
			x = 0.03 * horiz;
			y = 0.21 * vert;
			displayBuffer = "CROSS SECTION";
			gtext(x, y, displayBuffer, 1);
			// Both centre axes overhang by 20% of the half width, including the vertical one.
			pline(min - (0.2 * max), 0.0, max + (0.2 * max), 0.0);
			pline(0.0, amin - (0.2 * max), 0.0, amax + (0.2 * max));

			// Closes the ENTITIES section and ends the file; after Close the shared stream cannot
			// be written again.
			DXFFile.Write("0\nENDSEC\n0\nEOF\n");

			DXFFile.Close();
		}
		#endregion

		#region Method Functions
		/// <summary>
		/// Mode 0 maps world coordinates the same way pline does and drops text outside the device
		/// extent; any other mode takes device coordinates. The text goes to layer 1, and angle is
		/// reset after each call.
		/// </summary>
		private void gtext(double x1, double y1, string buf, int mode)
		{
			// perform coordinate conversion, if needed
			if (!Convert.ToBoolean(mode))
			{
				x1 = (x1 - xmid) * xscale * aspect + (hrange / 2.0) + hoff;
				y1 = (y1 - ymid) * yscale + (vrange / 2.0) + voff;

				if ((x1 < 0.0) || (y1 < 0.0) || (x1 > horiz) || (y1 > vert))
					return;
			}

			DXFFile.Write(string.Format("0\nTEXT\n8\n1\n10\n{0:F6}\n20\n{1:F6}\n40\n{2:F6}\n1\n{3:F6}\n50\n{4:F6}\n",
				x1, y1, textsize, buf, angle));
			angle = 0;
		}

		/// <summary>
		/// Must run before calc_sc, which reads hrange, vrange, hoff and voff to place the data
		/// inside this rectangle.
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

		private void setmode(int mode)
		{
			plmode = mode;
		}

		private void calc_sc(double xmin, double ymin, double xmax, double ymax)
		{
			double a, b;

			double w = xmax - xmin;
			double h = ymax - ymin;

			// A span below DTOL leaves that axis's scale at zero, which collapses every point onto
			// the viewport centre line.
			if (Math.Abs(w) < DTOL)
				w = 0;
			if (Math.Abs(h) < DTOL)
				h = 0;

			a = b = yscale = xscale = 0.0;

			w *= aspect;

			if (Convert.ToBoolean(plmode))
			{ // Plotter mode:
				if (Convert.ToBoolean(w))
				{
					// The 0.85 factor leaves a 15% margin; a and b keep the full scale and are
					// used only to size the clip box.
					xscale = (hrange / w) * .85;
					a = (hrange / w);
				}
				if (Convert.ToBoolean(h))
				{
					yscale = (vrange / h) * .85;
					b = vrange / h;
				}
			}
			else
			{   // Device mode: Preserve aspect ratio
				if (Convert.ToBoolean(h))
				{
					// Example for the section viewport, where hrange is 6881 and vrange is 22282:
					// a 400 by 600 section gives 400 > 600 * 0.309, so width governs and the scale
					// is 6881 / 400 * 0.85, about 14.6.
					if (w > (h * (((double)hrange) / vrange)))
					{
						yscale = xscale = (hrange / w) * .85;
						b = a = (hrange / w);
					}
					else
					{
						yscale = xscale = (vrange / h) * .85;
						b = a = (vrange / h);
					}
				}
				else if (Convert.ToBoolean(w))
				{
					yscale = xscale = (hrange / w) * .85;
					a = b = (hrange / w);
				}
			}

			// Calculate linear scale factors.
			xmid = (xmax + xmin) / 2;
			ymid = (ymax + ymin) / 2;

			// The clip box uses the unmargined scale, so it lies beyond the drawn data. It is then
			// clamped to the device extent and kept at least 2 units wide and tall.
			clipxmin = ((xmin - xmid) * a) * aspect + (hrange / 2.0) + hoff;
			clipymin = ((ymin - ymid) * b) + (vrange / 2.0) + voff;
			clipxmax = ((xmax - xmid) * a) * aspect + (hrange / 2.0) + hoff;
			clipymax = ((ymax - ymid) * b) + (vrange / 2.0) + voff;

			if (clipxmin < 0.0)
				clipxmin = 0.0;

			if ((clipxmin + 2.0) > (clipxmax))
				clipxmax = (clipxmin + 2.0);

			if (horiz < clipxmax)
				clipxmax = horiz;

			if (clipymin < 0.0)
				clipymin = 0.0;

			if ((clipymin + 2.0) > (clipymax))
				clipymax = (clipymin + 2.0);

			if (vert < clipymax)
				clipymax = vert;
		}

		/// <summary>
		/// Returns false for zero-length segments and for ones lying more than 0.1 beyond the same
		/// edge. Otherwise it slides each endpoint along the segment onto the box edges in place.
		/// </summary>
		private bool clip(ref double x1, ref double y1, ref double x2, ref double y2, double xmin, double ymin, double xmax, double ymax)
		{
			if (x1 == x2 && y1 == y2)
				return false;  // Quick test for 0-length lines

			// Clip to bottom-left axis of window. CW rotation of coordinates.
			double a, b, d;
			b = d = 0.1;
			if (x2 < (xmin - b) && x1 < (xmin - b))
				return false;
			if (x2 > (xmax + b) && x1 > (xmax + b))
				return false;

			if (y2 < (ymin - d))
				if (y1 < (ymin - d))
					return false;
			if (y2 > (ymax + d))
				if (y1 > (ymax + d))
					return false;

			// Non-vertical segments are projected onto the side edges first, then onto the bottom
			// and top edges when the slope is not near zero.
			if (Math.Abs(x2 - x1) > TOL)
			{
				a = (y2 - y1) / (x2 - x1);
				if (x1 < (xmin))
				{
					// Project to LH axis
					y1 += (xmin - x1) * a;
					x1 = xmin;
				}
				if (x1 > (xmax))
				{
					// Project to RH axis
					y1 -= (x1 - xmax) * a;
					x1 = xmax;
				}
				if (x2 < (xmin))
				{
					// Project to LH axis
					y2 += (xmin - x2) * a;
					x2 = xmin;
				}
				if (x2 > (xmax))
				{
					// Project to RH axis
					y2 -= (x2 - xmax) * a;
					x2 = xmax;
				}
				if (Math.Abs(a) > DTOL)
				{
					if (y1 < ymin)
					{
						// Project to Bottom axis
						x1 += (ymin - y1) / a;
						y1 = ymin;
					}

					if (y1 > ymax)
					{
						// Project to Top axis
						x1 -= (y1 - ymax) / a;
						y1 = ymax;
					}

					if (y2 < ymin)
					{
						// Project to Bottom axis
						x2 += (ymin - y2) / a;
						y2 = ymin;
					}

					if (y2 > ymax)
					{
						// Project to Top axis
						x2 -= (y2 - ymax) / a;
						y2 = ymax;
					}
				}
			}
			else
			{   
				// if x2 == x1
				y2 = Math.Max(y2, (ymin));
				// A vertical segment only needs its y values clamped to the box.
				y1 = Math.Max(y1, (ymin));
				y2 = Math.Min(y2, (ymax));
				y1 = Math.Min(y1, (ymax));
			}

			// Clipping can collapse a segment to one point; that case is rejected too.
			if (x1 == x2 && y1 == y2)
				return false; //Null line length
			return true;
		}

		private void circle(double x, double y, double r)
		{
			int n;
			// Radius is in world units: more than 2 gives 200 chords, otherwise 20. Each chord
			// goes through pline, so it is scaled and clipped.
			int nseg = r > 2.0 ? 200 : 20; // number of segments
			double x1, y1, x2, y2, theta;
			double delt = 2.0 * PI / nseg; // angle of each segment

			theta = 0.0;
			x1 = x + r;
			y1 = y;
			for (n = 0; n < nseg; n++)
			{
				theta += delt;
				x2 = x + r * Math.Cos(theta);
				y2 = y + r * Math.Sin(theta);
				pline(x1, y1, x2, y2);
				x1 = x2;
				y1 = y2;
			}
		}

		bool pline(double x1, double y1, double x2, double y2)
		{

			// Segments shorter than DTOL on both axes in world units are skipped but reported as
			// drawn.
			if (((Math.Abs(x1 - x2) < DTOL) && (Math.Abs(y1 - y2) < DTOL)))
				return true;


			// World to screen coordinate transformation:
			// Translate x1 and y1 to 0 plus window margins
			// Expand x1 and y1 by scaling factors
			// Translate x1 and y1 to display range
			x1 = (x1 - xmid) * xscale * aspect + (hrange / 2.0) + hoff;
			y1 = (y1 - ymid) * yscale + (vrange / 2.0) + voff;
			x2 = (x2 - xmid) * xscale * aspect + (hrange / 2.0) + hoff;
			y2 = (y2 - ymid) * yscale + (vrange / 2.0) + voff;

			if (!clip(ref x1, ref y1, ref x2, ref y2, (clipxmin), (clipymin), (clipxmax), (clipymax)))
				return false;

			// line_type selects layer 2 for grid lines and layer 0 for everything else.
			if (line_type == true)
				DXFFile.Write(string.Format("0\nLINE\n8\n2\n5\n0\n10\n{0:F6}\n20\n{1:F6}\n11\n{2:F6}\n21\n{3:F6}\n", x1, y1, x2, y2));
			else
				DXFFile.Write(string.Format("0\nLINE\n8\n0\n5\n0\n10\n{0:F6}\n20\n{1:F6}\n11\n{2:F6}\n21\n{3:F6}\n", x1, y1, x2, y2));

			return true;
		}

		private void grid(double xorder, double yorder, double x_min, double y_min, double x_max, double y_max)
		{
			string buf = "";
			// Grid lines go to layer 2 until line_type is reset below, before the frame and all
			// later curves.
			line_type = true;
			double dt;
			// The limit is padded by a tenth of an order, so accumulated float error in the loop
			// cannot skip the last gridline.
			double x_limit = x_max + (xorder / 10.0);
			for (double x = x_min; x <= x_limit; x += xorder)
			{
				pline(x, y_min, x, y_max);
				// Labels are gridline counts, so 3000 with order 1000 prints 3.
				buf = string.Format("{0,-3:F0}", (x / xorder));
				// Placed 6% of y_max below the bottom edge in world mode, so it is dropped if that
				// falls off the device.
				gtext(x, y_min - .06 * y_max, buf, 0);
			}

			double y_limit = y_max + (yorder / 10.0);
			for (double y = y_min; y <= y_limit; y += yorder)
			{
				pline(x_min, y, x_max, y);
				buf = string.Format("{0,3:F0}", (y / yorder));
				gtext(x_max + (.015 * x_max), y, buf, 0);
			}

			line_type = false;
			pline(x_min, y_min, x_max, y_min);
			pline(x_min, y_max, x_max, y_max);
			pline(x_min, y_min, x_min, y_max);
			pline(x_max, y_min, x_max, y_max);
			// Zero axial line separating compression from tension.
			pline(x_min, 0.0, x_max, 0.0);
			// Tick marks sit halfway between gridlines, 1.5% of the maximum long, on opposite
			// edges.
			dt = xorder / 2.0;
			for (double x = x_min; x < x_max; x += xorder)
			{
				pline(x + dt, y_min, x + dt, y_min + (.015 * y_max));
				pline(x + dt, y_max, x + dt, y_max - (.015 * y_max));
			}
			dt = yorder / 2.0;

			for (double y = y_min; y < y_max; y += yorder)
			{
				pline(x_max - (.015 * x_max), y + dt, x_max, y + dt);
				pline(x_min + (.015 * x_max), y + dt, x_min, y + dt);
			}
		}
		#endregion
	}
}
