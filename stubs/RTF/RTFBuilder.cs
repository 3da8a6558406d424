// Stand-in for the RTF report library (not served by any registry): writes a real RTF document
// with the members the report code calls and nothing more.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RTF
{
    /// <summary>
    /// The value is the font's \fN index in the font table.
    /// </summary>
    public enum RTFFont
    {
        Tahoma = 8
    }

    public enum RTFAlignment
    {
        AlignLeft,
        AlignCenter,
        AlignRight
    }

    /// <summary>
    /// Sides of a row or cell that get a border; bit 4 is the right side, set only by BoxAll.
    /// </summary>
    [Flags]
    public enum RTFBorderSide
    {
        BoxNone = 0,
        BoxLeft = 1,
        BoxTop = 2,
        BoxBottom = 8,
        BoxAll = 15,
        BoxLeftBottom = BoxLeft | BoxBottom,
        BoxTopLeft = BoxTop | BoxLeft,
        BoxTopBottom = BoxTop | BoxBottom
    }

    /// <summary>
    /// A cell: its width in percent of the row width, text alignment, borders and padding.
    /// </summary>
    public class RTFCellDefinition
    {
        public int Width;
        public RTFAlignment Alignment;
        public RTFBorderSide Borders;
        public int BorderWidth;
        public Color BorderColor;
        public Padding Padding;

        public RTFCellDefinition(int width, RTFAlignment alignment, RTFBorderSide borders, int borderWidth, Color borderColor, Padding padding)
        {
            Width = width;
            Alignment = alignment;
            Borders = borders;
            BorderWidth = borderWidth;
            BorderColor = borderColor;
            Padding = padding;
        }
    }

    /// <summary>
    /// A table row: the same settings as a cell, its width in percent of the text width, and the
    /// background colour of its cells.
    /// </summary>
    public class RTFRowDefinition : RTFCellDefinition
    {
        public Color BackColor;

        public RTFRowDefinition(int width, RTFAlignment alignment, RTFBorderSide borders, int borderWidth, Color borderColor, Padding padding, Color backColor)
            : base(width, alignment, borders, borderWidth, borderColor, padding)
        {
            BackColor = backColor;
        }
    }

    public abstract class RTFBuilderbase : IDisposable
    {
        public abstract RTFBuilderbase Append(string text);
        public abstract RTFBuilderbase AppendLine();
        public abstract RTFBuilderbase AppendLine(string text);
        public abstract RTFBuilderbase AppendPara();
        public abstract RTFBuilderbase Reset();
        public abstract RTFBuilderbase Font(RTFFont font);
        public abstract RTFBuilderbase FontSize(float size);
        public abstract RTFBuilderbase FontStyle(FontStyle style);
        public abstract IEnumerable<RTFBuilderbase> EnumerateCells(RTFRowDefinition row, RTFCellDefinition[] cells, bool fullRow, bool heading);
        public abstract void Dispose();
    }

    /// <summary>
    /// Text is written as RTF as it is, so callers may embed control words and groups; characters
    /// above 127 become \uN? and newlines \line. Formatting lasts until Reset.
    /// </summary>
    public class RTFBuilder : RTFBuilderbase
    {
        /// <summary>
        /// Text width of a letter page with the 0.75 in margins written in the document header.
        /// </summary>
        private const int TextWidth = 10080;
        private const int GreekFont = 30;

        private readonly StringBuilder body = new StringBuilder();
        private readonly List<Color> colors = new List<Color>();
        private readonly RTFFont defaultFont;
        private readonly float defaultSize;

        public RTFBuilder(RTFFont defaultFont, float defaultSize)
        {
            this.defaultFont = defaultFont;
            this.defaultSize = defaultSize;
            Reset();
        }

        public override RTFBuilderbase Append(string text)
        {
            foreach (char c in text)
            {
                if (c == '\n')
                    body.Append("\\line ");
                else if (c > 127)
                    body.AppendFormat("\\u{0}?", (short)c);
                else
                    body.Append(c);
            }
            return this;
        }

        public override RTFBuilderbase AppendLine()
        {
            body.Append("\\line ");
            return this;
        }

        public override RTFBuilderbase AppendLine(string text)
        {
            return Append(text).AppendLine();
        }

        public override RTFBuilderbase AppendPara()
        {
            body.Append("\\par ");
            return this;
        }

        public override RTFBuilderbase Reset()
        {
            body.AppendFormat("\\pard\\plain\\f{0}\\fs{1} ", (int)defaultFont, Math.Round(defaultSize));
            return this;
        }

        public override RTFBuilderbase Font(RTFFont font)
        {
            body.AppendFormat("\\f{0} ", (int)font);
            return this;
        }

        public override RTFBuilderbase FontSize(float size)
        {
            body.AppendFormat("\\fs{0} ", Math.Round(size));
            return this;
        }

        public override RTFBuilderbase FontStyle(FontStyle style)
        {
            if ((style & System.Drawing.FontStyle.Bold) != 0)
                body.Append("\\b ");
            return this;
        }

        /// <summary>
        /// Writes one table row and yields a builder for each cell in turn; what is written into
        /// it stays inside that cell. A full row stretches its last cell to the row's width and a
        /// heading row repeats at the top of each page.
        /// </summary>
        public override IEnumerable<RTFBuilderbase> EnumerateCells(RTFRowDefinition row, RTFCellDefinition[] cells, bool fullRow, bool heading)
        {
            int rowWidth = TextWidth * row.Width / 100;
            body.Append("\\trowd\\trgaph0");
            body.Append(row.Alignment == RTFAlignment.AlignCenter ? "\\trqc" : "\\trql");
            if (heading)
                body.Append("\\trhdr");
            AppendPadding("trpadd", row.Padding);
            AppendBorders("trbrdr", row.Borders, row.BorderWidth, row.BorderColor);

            int edge = 0;
            for (int i = 0; i < cells.Length; i++)
            {
                AppendBorders("clbrdr", cells[i].Borders, cells[i].BorderWidth, cells[i].BorderColor);
                AppendPadding("clpad", cells[i].Padding);
                body.AppendFormat("\\clcbpat{0}", ColorIndex(row.BackColor));
                edge = Math.Max(edge + 1, edge + rowWidth * cells[i].Width / 100);
                if (fullRow && i == cells.Length - 1)
                    edge = Math.Max(edge, rowWidth);
                body.AppendFormat("\\cellx{0}", edge);
            }

            foreach (var cell in cells)
            {
                body.Append("\\pard\\intbl");
                body.Append(cell.Alignment == RTFAlignment.AlignCenter ? "\\qc" : cell.Alignment == RTFAlignment.AlignRight ? "\\qr" : "\\ql");
                body.Append("{");
                yield return this;
                body.Append("}\\cell ");
            }
            body.Append("\\row\\pard ");
        }

        public override void Dispose()
        {
            body.Clear();
            colors.Clear();
        }

        /// <summary>
        /// The whole document: header, font table, colour table and the text written so far.
        /// </summary>
        public override string ToString()
        {
            var document = new StringBuilder();
            document.AppendFormat("{{\\rtf1\\ansi\\ansicpg1252\\deff{0}", (int)defaultFont);
            document.Append("{\\fonttbl");
            foreach (RTFFont font in Enum.GetValues(typeof(RTFFont)))
                document.AppendFormat("{{\\f{0}\\fswiss {1};}}", (int)font, font);
            document.AppendFormat("{{\\f{0}\\froman Times New Roman;}}}}", GreekFont);
            document.Append("{\\colortbl;");
            foreach (var color in colors)
                document.AppendFormat("\\red{0}\\green{1}\\blue{2};", color.R, color.G, color.B);
            document.Append("}\\paperw12240\\paperh15840\\margl1080\\margr1080\\uc1");
            document.Append(body);
            document.Append("}");
            return document.ToString();
        }

        private void AppendBorders(string prefix, RTFBorderSide sides, int width, Color color)
        {
            if (width <= 0)
                return;
            const string format = "\\{0}{1}\\brdrs\\brdrw{2}\\brdrcf{3}";
            int index = ColorIndex(color);
            if ((sides & RTFBorderSide.BoxTop) != 0)
                body.AppendFormat(format, prefix, "t", width, index);
            if ((sides & RTFBorderSide.BoxLeft) != 0)
                body.AppendFormat(format, prefix, "l", width, index);
            if ((sides & RTFBorderSide.BoxBottom) != 0)
                body.AppendFormat(format, prefix, "b", width, index);
            if (((int)sides & 4) != 0)
                body.AppendFormat(format, prefix, "r", width, index);
        }

        private void AppendPadding(string prefix, Padding padding)
        {
            body.AppendFormat("\\{0}l{1}\\{0}t{2}\\{0}r{3}\\{0}b{4}", prefix, padding.Left, padding.Top, padding.Right, padding.Bottom);
            body.AppendFormat("\\{0}fl3\\{0}ft3\\{0}fr3\\{0}fb3", prefix);
        }

        /// <summary>
        /// Index of the colour in the colour table, which is added to it on first use; 0 is the
        /// automatic colour.
        /// </summary>
        private int ColorIndex(Color color)
        {
            int index = colors.FindIndex(x => x.ToArgb() == color.ToArgb());
            if (index < 0)
            {
                colors.Add(color);
                index = colors.Count - 1;
            }
            return index + 1;
        }
    }
}
