/*
 * Represents one line of extracted text built from a sequence of text runs. SaveConfig builds the
 * line's string by joining the runs' text and inserting spaces across gaps. The outline and the
 * typographic outline are built lazily from the corners of the first and last runs. Text stays
 * null until SaveConfig has run.
 */
using System;
using System.Text;

using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
    public class PDFTextLine
    {
        string text = null;
        PDFTextRunCollection lines;

        PDFPoint[] lineCorners = null;
        PDFPoint[] typographicLineCorners = null;

        internal PDFTextLine() { }

        /// <summary>
        /// Gets the text contained in the text line.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
        }

        public PDFTextRunCollection TextRuns
        {
            get
            {
                return lines;
            }
            internal set
            {
                lines = value;
            }
        }

        public PDFPoint[] LineCorners
        {
            get
            {
                if (lineCorners == null)
                {
                    // Built once and cached: the left edge (corners 0 and 3) comes from the first
                    // run and the right edge (corners 1 and 2) from the last. TextRuns must hold
                    // at least one run, and replacing TextRuns later does not refresh this array.
                    lineCorners = new PDFPoint[4];

                    lineCorners[0] = new PDFPoint(lines[0].Corners[0]);
                    lineCorners[3] = new PDFPoint(lines[0].Corners[3]);
                    lineCorners[1] = new PDFPoint(lines[lines.Count - 1].Corners[1]);
                    lineCorners[2] = new PDFPoint(lines[lines.Count - 1].Corners[2]);
                }

                return lineCorners;
            }
        }

        public PDFPoint[] TypographicLineCorners
        {
            get
            {
                if (typographicLineCorners == null)
                {
                    typographicLineCorners = new PDFPoint[4];

                    typographicLineCorners[0] = new PDFPoint(lines[0].TypographicCorners[0]);
                    typographicLineCorners[3] = new PDFPoint(lines[0].TypographicCorners[3]);
                    typographicLineCorners[1] = new PDFPoint(lines[lines.Count - 1].TypographicCorners[1]);
                    typographicLineCorners[2] = new PDFPoint(lines[lines.Count - 1].TypographicCorners[2]);
                }

                return typographicLineCorners;
            }
        }

        public override string ToString()
        {
            return text;
        }

        internal void SaveConfig()
        {
            StringBuilder builder = new StringBuilder();

            if (lines.Count > 0)
            {
                builder.Append(lines[0].Text);
            }

            for (int i = 1; i < lines.Count; i++)
            {
                // A space is inserted only when the horizontal gap between this run's corner 0 and
                // the previous run's corner 2 exceeds this run's SplitWindow value and the run
                // does not already start with a space. For example, a gap from 100 to 106 against
                // a value of 3 joins "Hello" and "World" as "Hello World".
                if (Math.Abs(lines[i].Corners[0].X - lines[i - 1].Corners[2].X) > lines[i].SplitWindow())
                {
                    if (lines[i].Text.Length == 0 || lines[i].Text[0] != ' ')
                        builder.Append(" ");
                }
                builder.Append(lines[i].Text);
            }
            text = builder.ToString();
        }
    }
}
