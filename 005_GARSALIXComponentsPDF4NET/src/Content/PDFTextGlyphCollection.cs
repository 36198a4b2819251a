/*
 * Wraps a glyph list as read-only for callers, while internal code still inserts and removes
 * through the base Items, which is the constructor's list itself, so every edit shows there too.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a read-only collection of PDF Text Glyphs.
    /// </summary>
    public sealed class PDFTextGlyphCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextGlyph>
    {
        internal PDFTextGlyphCollection(IList<PDFTextGlyph> list)
            : base(list)
        {
        }
        internal void GenerateContext(int index, PDFTextGlyph item) { InsertGlyph(index, item); }
        internal void CloneServer(int index) { RemoveGlyphAt(index); }
        internal void InsertGlyph(int index, PDFTextGlyph item)
        {
            // Throws NotSupportedException when the wrapped list is fixed-size, such as an array.
            this.Items.Insert(index, item);
        }
        internal void RemoveGlyphAt(int index)
        {
            this.Items.RemoveAt(index);
        }
    }
}
