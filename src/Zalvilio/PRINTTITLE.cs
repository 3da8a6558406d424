/*
 * Writes the RTF title block. The page header carries the report name and a page-number field, and
 * the footer the file name and current time. A bold centred title with three rows of job details
 * sits between two horizontal rules.
 */
using System;
using RTF;
using CysaRio.BeamDesign;
using CysaRio.ColumnDesign.Source;
using System.Drawing;

namespace CysaRio.ColumnDesign.Zalvilio
{
	public class PRINTTITLE
	{
		internal static void PrintTitleInfo(RTFBuilderbase sb, ColumnCalcs ColumnCalcsObj, string strFileName)
		{
			// \titlepg gives the first page its own header and footer, so this header group prints
			// on the later pages.
			sb.Append("{\\titlepg\\headery80{\\header ");
			sb.AppendPara();
			sb.Reset();
			// \chpgn is the RTF field for the current page number.
			CustomRTFReport.AddPageHeaderFooter(sb, GlobalVariables.COLORWHITE, true, "\\ql Concrete Column Design Report", "\\qr Page \\chpgn");
			CustomRTFReport.AddPageHeaderFooter(sb, GlobalVariables.COLORWHITE, true, "", "");

			sb.Append("}}");
			sb.Reset();
			sb.AppendPara();
			sb.Reset();
			sb.Append("{\\footery80{\\footer");
			CustomRTFReport.AddPageHeaderFooter(sb, GlobalVariables.COLORWHITE, true, "", "");
			CustomRTFReport.AddPageHeaderFooter(sb, GlobalVariables.COLORWHITE, true, "\\ql " + strFileName, "\\qr " + DateTime.Now.ToString());
			CustomRTFReport.AddPageHeaderFooter(sb, GlobalVariables.COLORWHITE, true, "", "");
			sb.Append("}}");
			sb.Reset();
			// An RTF line drawing object anchored to the paragraph draws the rule; the same markup
			// closes the block.
			sb.Append("{\\pard{\\*\\do\\dobxcolumn\\dobypara\\dodhgt7200\\dpline\\dpptx0\\dppty0\\dpptx7200\\dppty0\\dpx0\\dpy0\\dpxsize10600\\dpysize0\\dplinew30\\dplinecor0\\dplinecog0\\dplinecob0 }\\par}");
			sb.FontSize(28.0F).FontStyle(FontStyle.Bold).AppendLine("\\qc Concrete Column Design");
			sb.AppendPara();
			sb.Reset();
			CustomRTFReport.AddTitle(sb, GlobalVariables.COLORWHITE, true, "Job:            " + ColumnCalcsObj.c2in.JobInfo.Job, "Designed By:  " + ColumnCalcsObj.c2in.JobInfo.DesignedBy);
			// The Checked By value is left empty.
			CustomRTFReport.AddTitle(sb, GlobalVariables.COLORWHITE, true, "Column ID:      " + ColumnCalcsObj.c2in.JobInfo.ColumnID, "Checked By:       ");
			// DateTime.Now uses the current culture's default format, as in the footer.
			CustomRTFReport.AddTitle(sb, GlobalVariables.COLORWHITE, true, "Date:          " + DateTime.Now.ToString(), "Program:      " + GlobalVariables.PrintVersion);

			sb.Reset();
			sb.Append("{\\par\\pard{\\*\\do\\dobxcolumn\\dobypara\\dodhgt7200\\dpline\\dpptx0\\dppty0\\dpptx7200\\dppty0\\dpx0\\dpy0\\dpxsize10600\\dpysize0\\dplinew30\\dplinecor0\\dplinecog0\\dplinecob0 }\\par}");
		}
	}

	//PRINTTITLE



}
