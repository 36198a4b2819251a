/*
 * Represents one extracted word: its string, given at construction, and the text runs it spans.
 * The word's outline and typographic outline are derived from those runs on first use.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
    public class PDFTextWord
    {
        string text = null;
        PDFTextRunCollection words;
        PDFPoint[] wordCorners = null;
        PDFPoint[] typographicWordCorners = null;

        internal PDFTextWord(string text)
        {
            this.text = text;
        }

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
                return words;
            }
            internal set
            {
                words = value;
            }
        }


        public PDFPoint[] WordCorners
        {
            get
            {
                // Computed once and cached: corners 0 and 3 come from the first run and corners 1
                // and 2 from the last. TextRuns must be set with at least one run before this is
                // read, and a later change to TextRuns leaves the cached array as it was.
                if (wordCorners == null)
                {
                    wordCorners = new PDFPoint[4];

                    wordCorners[0] = new PDFPoint(words[0].Corners[0]);
                    wordCorners[3] = new PDFPoint(words[0].Corners[3]);
                    wordCorners[1] = new PDFPoint(words[words.Count - 1].Corners[1]);
                    wordCorners[2] = new PDFPoint(words[words.Count - 1].Corners[2]);
                }

                return wordCorners;
            }
        }

        public PDFPoint[] TypographicWordCorners
        {
            get
            {
                // Applies the same first-run and last-run rule as WordCorners to the runs'
                // typographic corners, cached separately.
                if (typographicWordCorners == null)
                {
                    typographicWordCorners = new PDFPoint[4];

                    typographicWordCorners[0] = new PDFPoint(words[0].TypographicCorners[0]);
                    typographicWordCorners[3] = new PDFPoint(words[0].TypographicCorners[3]);
                    typographicWordCorners[1] = new PDFPoint(words[words.Count - 1].TypographicCorners[1]);
                    typographicWordCorners[2] = new PDFPoint(words[words.Count - 1].TypographicCorners[2]);
                }

                return typographicWordCorners;
            }
        }

        public override string ToString()
        {
            return text;
        }

    }
}
