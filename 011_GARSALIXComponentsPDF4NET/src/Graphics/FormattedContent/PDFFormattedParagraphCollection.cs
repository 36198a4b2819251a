/*
 * A paragraph list that only this assembly can create, with Add helpers that wrap text or blocks
 * in a new paragraph and return it for further setup.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
    using System;
    using System.Collections.ObjectModel;

    public class PDFFormattedParagraphCollection : Collection<PDFFormattedParagraph>
    {
        internal PDFFormattedParagraphCollection()
        {
        }

        public PDFFormattedParagraph Add(string content)
        {
            // A null string throws ArgumentNullException rather than creating an empty paragraph.
            if (content == null)
            {
                throw new ArgumentNullException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80995));
            }
            GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph item = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph(content);
            base.Add(item);
            return item;
        }

        public PDFFormattedParagraph Add(params GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlock[] blocks)
        {
            // A null array throws, and null entries in it are dropped by the paragraph
            // constructor.
            if (blocks == null)
            {
                throw new ArgumentNullException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80982));
            }
            GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph item = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph(blocks);
            base.Add(item);
            return item;
        }
    }
}
