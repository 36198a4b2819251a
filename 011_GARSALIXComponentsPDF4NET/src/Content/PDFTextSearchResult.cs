/*
 * Holds one text search match: the matched string and the text runs it spans, with DisplayBounds
 * giving the box around them.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
    public class PDFTextSearchResult
    {
        string text = null;
        PDFTextRunCollection textRuns;

        internal PDFTextSearchResult(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
        }

        public PDFTextRunCollection TextRuns
        {
            get { return textRuns; }
            internal set { textRuns = value; }
        }

        public PDFDisplayRectangle DisplayBounds
        {
            get
            {
                // Only the first run's left corners (0, 3) and the last run's right corners (1, 2)
                // are used, and their extreme X and Y values form an axis-aligned box. TextRuns
                // must be set and must hold at least one run.
                PDFPoint p1 = textRuns[0].Corners[0];
                PDFPoint p2 = textRuns[0].Corners[3];
                PDFPoint p3 = textRuns[textRuns.Count - 1].Corners[1];
                PDFPoint p4 = textRuns[textRuns.Count - 1].Corners[2];

                double minX = Math.Min(Math.Min(p1.X, p3.X), Math.Min(p4.X, p2.X));
                double minY = Math.Min(Math.Min(p1.Y, p3.Y), Math.Min(p4.Y, p2.Y));
                double maxX = Math.Max(Math.Max(p1.X, p3.X), Math.Max(p4.X, p2.X));
                double maxY = Math.Max(Math.Max(p1.Y, p3.Y), Math.Max(p4.Y, p2.Y));

                return new PDFDisplayRectangle(minX, minY, maxX - minX, maxY - minY);
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
