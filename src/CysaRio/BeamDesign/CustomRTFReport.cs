using RTF;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRio.BeamDesign
{
    /// <summary>
    /// Add Custom RTF Report Contents.
    /// </summary>
    public class CustomRTFReport
    {

        /// <summary>
        /// Add Page Header Footer Content.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddPageHeaderFooter(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(88, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Row and cells are sized against 88 rather than the 100 used by every other row here.
            // Two cells give 44 each; three give 29 each, 87 in all. Passing null explicitly for
            // the params array throws NullReferenceException when the array is sized. An empty
            // call creates no cell definitions and never reaches the division, so it never divides
            // by zero.
            for (int i = 0; i < cellContents.Length; ++i)
                cells[i] = new RTFCellDefinition(88 / cellContents.Length, RTFAlignment.AlignLeft,
                    RTFBorderSide.BoxAll, 15, Color.White, Padding.Empty);

            // The index advances once per cell builder returned, and the strings are taken in
            // array order. It stays in range only while EnumerateCells returns no more builders
            // than the cell definitions passed in, one per string.
            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                // This is the only row that sets a font face. The other rows set only size 16,
                // while this one uses Tahoma 17 on every cell.
                cellBuilderbase.Font(RTFFont.Tahoma).FontSize(17);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Header Content.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddTitle(RTFBuilderbase sb, Color bkColor, bool fullRow,
           params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignCenter, RTFBorderSide.BoxNone, 0,
                SystemColors.WindowText, rowPadding, bkColor);

            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // The first cell takes 110/n and the rest 90/n. Two cells give 55 + 45 = 100, while
            // three give 36 + 30 + 30 = 96 after truncation. The row and the cells use BoxNone
            // with border width 0, so the title has no frame.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignCenter,
                   RTFBorderSide.BoxNone, 0, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignCenter,
                   RTFBorderSide.BoxNone, 0, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Load Heading.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddLoadHeading(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignCenter, RTFBorderSide.BoxNone, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Indices 5, 9 and anything above 12 fall through to the default branch: 100/n wide,
            // left-aligned, with left and bottom borders. With 13 cells the truncated widths are
            // 6, 6, 7, 7, 11, 7, 9, 7, 9, 7, 7, 8, 9, which add up to exactly 100. Other counts
            // give other totals.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(80 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 1)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxBottom, 30, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxBottom, 30, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(150 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxBottom, 30, Color.Black, Padding.Empty);
                else if (i == 6)
                    cells[i] = new RTFCellDefinition(120 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(120 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxBottom, 30, Color.Black, Padding.Empty);
                else if (i == 10)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxBottom, 30, Color.Black, Padding.Empty);
                else if (i == 11)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 12)
                    cells[i] = new RTFCellDefinition(125 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                // Bold and size 16 apply to every cell of this heading, including those reached
                // through the default branch.
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Load Elements.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddLoadElements(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxNone, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Every branch here uses the same alignment and borders; only the width constant
            // differs. The constants are the same as in AddLoadRow index for index, so heading and
            // data rows of the same count line up in width; change both together. With 13 cells
            // they truncate to 3, 9, 8, 8, 10, 8, 7, 8, 8, 8, 8, 6, 9, which sum to 100.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(40 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 1)
                    cells[i] = new RTFCellDefinition(120 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(140 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 6)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 10)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 11)
                    cells[i] = new RTFCellDefinition(80 / cellContents.Length, RTFAlignment.AlignLeft,
                    RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 12)
                    cells[i] = new RTFCellDefinition(125 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                // Bold is used here while AddLoadRow uses regular text, so this heading stands
                // apart from the data rows below it.
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Load Row.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddLoadRow(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxNone, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Same width table as AddLoadElements, but the border width is 15 to match this row
            // definition instead of 30. The loop has no braces, so the whole if/else chain is its
            // single body statement; a statement added after the chain would fall outside the
            // loop.
            for (int i = 0; i < cellContents.Length; ++i)
                if (i == 0)
                    cells[i] = new RTFCellDefinition(40 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 1)
                    cells[i] = new RTFCellDefinition(120 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(140 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 6)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 10)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 11)
                    cells[i] = new RTFCellDefinition(80 / cellContents.Length, RTFAlignment.AlignLeft,
                    RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 12)
                    cells[i] = new RTFCellDefinition(125 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Row.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddRow(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Every cell is 100/n wide, so three cells give 33 each, 99 in all. This layout, with
            // left alignment, border width 15 and size 16 text, is the same as AddRowInput.
            for (int i = 0; i < cellContents.Length; ++i)
                cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Header.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddHeader(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Same uniform 100/n layout as AddRow, but with border width 30 on row and cells and
            // bold text. It also passes true as the last EnumerateCells argument.
            for (int i = 0; i < cellContents.Length; ++i)
                cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Row Input.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddRowInput(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Same layout and styling as AddRow, so a change to one does not carry over to the
            // other.
            for (int i = 0; i < cellContents.Length; ++i)
                cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Row Design Input.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddRowDesignInput(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Cells are centred even though the row definition stays left-aligned. Apart from that
            // this matches AddRowInput.
            for (int i = 0; i < cellContents.Length; ++i)
                cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                   RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Header LoadCase.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddHeaderLoadCase(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Unlike every other row here, these widths are fixed and do not shrink with the cell
            // count: the first cell is 10 wide and each later cell 15. The total grows with the
            // count, so seven cells give 10 + 6 × 15 = 100, the row width, while nine give 130 and
            // ten give 145.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(10, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(15, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);

            }

            // The content index is valid only while the builder count matches the string count.
            // Because the widths here do not depend on that count, adding cells widens the row
            // rather than narrowing each cell.
            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Column Data Header.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddColumnDataHeader(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignCenter, RTFBorderSide.BoxAll, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Each width is a constant divided by the cell count in integer arithmetic, so
            // fractions are dropped. With 11 cells, 110, 100 and 90 become 10, 9 and 8, and the
            // row sums to 100. The constants match AddColumnDataElements and AddRowColumnData
            // index for index, because indices 3 and 7 and the last cell use the same 100 as the
            // default. Rows from the three methods with the same count therefore get the same
            // column widths, so change them together.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                // The index tests run in order, so a fixed index always wins over the last-cell
                // test. With ten cells the last cell is index 9 and gets the right-aligned
                // BoxLeftBottom style. The BoxTopBottom last-cell style only applies when the last
                // index is not 0, 3, 4, 5, 7, 8 or 9, that is with 2, 3 or 7 cells, or 11 or more.
                if (i == 0)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxTopLeft, 30, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxTopBottom, 30, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxTopLeft, 30, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignRight,
                       RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                         RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxTopLeft, 30, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);
                else if (i == cellContents.Length - 1)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                         RTFBorderSide.BoxTopBottom, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);

            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Column Data Elements.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddColumnDataElements(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // All cells are left-aligned with all borders; only the widths vary. Indices 0, 4 and
            // 8 are widened to 110/n and 5 and 9 narrowed to 90/n, the same constants as
            // AddColumnDataHeader and AddRowColumnData.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Row Column Data.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddRowColumnData(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Same width constants as AddColumnDataElements, but with border width 15 and regular
            // text for the data rows. A change to one width table must be copied to the other two
            // column-data methods to keep equal counts at equal widths.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                   RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Reinforcement Heading.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddReinforcementHeading(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignCenter, RTFBorderSide.BoxNone, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Index 7 gets the narrowest width, 30/n. With 11 cells that is 2, and above 30 cells
            // it truncates to 0. Index 8 is the widest at 150/n, which is 13 with 11 cells.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                // The last-cell test comes after the tests for indices 0 to 9, so it only takes
                // effect with 2, 5, or 11 or more cells. With three cells, for example, the last
                // cell is index 2 and gets the BoxTopBottom style.
                if (i == 0)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxTopBottom, 30, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                       RTFBorderSide.BoxTopLeft, 30, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(130 / cellContents.Length, RTFAlignment.AlignCenter,
                       RTFBorderSide.BoxTopBottom, 30, Color.Black, Padding.Empty);
                else if (i == 6)
                    cells[i] = new RTFCellDefinition(130 / cellContents.Length, RTFAlignment.AlignCenter,
                      RTFBorderSide.BoxTopLeft, 30, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(30 / cellContents.Length, RTFAlignment.AlignCenter,
                      RTFBorderSide.BoxTopBottom, 30, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(150 / cellContents.Length, RTFAlignment.AlignRight,
                       RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);
                else if (i == cellContents.Length - 1)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                      RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Reinforcement Element.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddReinforcementElement(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxNone, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // The width constants are the same as in AddReinforcementData index for index. The
            // default branch, which covers indices 1, 4 and every index from 10 on except the
            // last, is the widest at 130/n, while the last cell gets 110/n. With ten cells the
            // last cell is index 9 and goes through its fixed branch instead, which also gives
            // 110/n, so its width does not change. With 11 cells the widths are 7, 11, 9, 9, 11,
            // 9, 5, 8, 10, 10, 10.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                // The row definition has no border, yet every cell has all four borders, so the
                // visible frame comes from the cells alone.
                if (i == 0)
                    cells[i] = new RTFCellDefinition(80 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 6)
                    cells[i] = new RTFCellDefinition(60 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == cellContents.Length - 1)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(130 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
            }
            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Reinforcement Data.
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddReinforcementData(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxNone, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Keep these constants in step with AddReinforcementElement so that heading and data
            // rows with the same cell count get equal widths. This row differs only in border
            // width 15 and in regular rather than bold text.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(80 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                        RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                       RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 6)
                    cells[i] = new RTFCellDefinition(60 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(90 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 8)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == 9)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else if (i == cellContents.Length - 1)
                    cells[i] = new RTFCellDefinition(110 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(130 / cellContents.Length, RTFAlignment.AlignLeft,
                      RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Capacity Heading,
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddCapacityHeading(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignCenter, RTFBorderSide.BoxNone, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Every cell is 100/n wide; only alignment and borders change by index. The default
            // branch covers indices 3, 6 and every index from 8 on except the last, and draws only
            // a bottom border. The last-cell test comes after index 7. With eight cells the last
            // cell gets the index 7 style, which is also centred with BoxLeft, so nothing changes.
            // With six cells the last index is 5, so it gets BoxTop instead of BoxLeft.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                         RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 1)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                         RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                       RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == cellContents.Length - 1)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                       RTFBorderSide.BoxBottom, 30, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Factor Heading,
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void AddFactorHeading(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignCenter, RTFBorderSide.BoxNone, 30,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Index 1 is widened to 130/n and index 2 narrowed to 80/n; all others are 100/n. With
            // 10 cells this gives 10 + 13 + 8 + 7 × 10 = 101. With eight cells the last index is
            // 7, so that cell is right-aligned with a top border, because the index 7 test comes
            // before the last-cell test.
            for (int i = 0; i < cellContents.Length; ++i)
            {
                if (i == 0)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignLeft,
                         RTFBorderSide.BoxAll, 30, Color.Black, Padding.Empty);
                else if (i == 1)
                    cells[i] = new RTFCellDefinition(130 / cellContents.Length, RTFAlignment.AlignCenter,
                         RTFBorderSide.BoxBottom, 30, Color.Black, Padding.Empty);
                else if (i == 2)
                    cells[i] = new RTFCellDefinition(80 / cellContents.Length, RTFAlignment.AlignCenter,
                       RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 3)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 4)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 5)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == 6)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else if (i == 7)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignRight,
                        RTFBorderSide.BoxTop, 30, Color.Black, Padding.Empty);
                else if (i == cellContents.Length - 1)
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                        RTFBorderSide.BoxLeft, 30, Color.Black, Padding.Empty);
                else
                    cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                       RTFBorderSide.BoxLeftBottom, 30, Color.Black, Padding.Empty);
            }

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, true))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }

        /// <summary>
        /// Add Description
        /// </summary>
        /// <param name="sb">Instance of RTFBuilderbase.</param>
        /// <param name="bkColor">Background Color for RTFRowDefinition.</param>
        /// <param name="fullRow">Full Row Value boolean.</param>
        /// <param name="cellContents">Content for RTFCell.</param>
        public static void Description(RTFBuilderbase sb, Color bkColor, bool fullRow,
            params string[] cellContents)
        {
            // Set the padding that you want for the whole row
            Padding rowPadding = new Padding { All = 50 };

            // Define the style attributes for the row that we want to insert
            RTFRowDefinition row = new RTFRowDefinition(100, RTFAlignment.AlignLeft, RTFBorderSide.BoxAll, 15,
                SystemColors.WindowText, rowPadding, bkColor);
            // Define the style attributes and content for each cell
            RTFCellDefinition[] cells = new RTFCellDefinition[cellContents.Length];
            // Same centred 100/n layout as AddRowDesignInput; the difference is that the text here
            // is bold.
            for (int i = 0; i < cellContents.Length; ++i)
                cells[i] = new RTFCellDefinition(100 / cellContents.Length, RTFAlignment.AlignCenter,
                   RTFBorderSide.BoxAll, 15, Color.Black, Padding.Empty);

            int content = 0;

            // For each RTFCellBuilderbase return, insert the content from the contents array
            foreach (var cellBuilderbase in sb.EnumerateCells(row, cells, fullRow, false))
            {
                cellBuilderbase.FontStyle(FontStyle.Bold).FontSize(16);
                cellBuilderbase.Append(cellContents[content++]);
            }
        }
    }
}
