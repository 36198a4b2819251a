using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a PDF glyph for Type 3 fonts.
    /// </summary>
    public class PDFType3Glyph : PDFContentStreamContainer
    {
        private byte character;
        private PDFCanvas glyphStream;
        private PDFSize size;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFType3Glyph"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        public PDFType3Glyph(byte code) : this(code, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFType3Glyph"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="size">The size.</param>
        public PDFType3Glyph(byte code, PDFSize size) : this(code, size, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFType3Glyph"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="size">The size.</param>
        /// <param name="bbox">The bbox.</param>
        public PDFType3Glyph(byte code, PDFSize size, PDFStandardRectangle bbox) : this(code, size, bbox, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFType3Glyph"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="size">The size.</param>
        /// <param name="bbox">The bbox.</param>
        /// <param name="coloredGlyph">if set to <c>true</c> [colored glyph].</param>
        public PDFType3Glyph(byte code, PDFSize size, PDFStandardRectangle bbox, bool coloredGlyph) : base(new PDFCosStream())
        {
            this.character = code;

            // A null size becomes 0 x 0, so the glyph is written with width 0.
            if (size == null)
            {
                size = new PDFSize(0, 0);
            }
            this.size = size;

            // The bbox only feeds the d1 operands. A null bbox falls back to a default rectangle.
            if (bbox == null)
            {
                bbox = new PDFStandardRectangle();
            }

            // The canvas writes into this glyph's own stream. The base was built with a
            // PDFCosStream, so the cast below does not yield null.
            this.glyphStream = new PDFCanvas(this);
            this.glyphStream.ClearEditor = this.contentStreamContainer as PDFCosStream;
            // A fresh block stream makes the glyph procedure start empty, so the d0/d1 operator
            // written next is its first operator, as Type 3 glyph procedures require.
            this.glyphStream.ClearEditor.InternalStream = new PDFBlockStream();
            // A colored glyph uses "wx 0 d0" and may set its own colors. An uncolored glyph uses
            // "wx 0 llx lly urx ury d1" and is painted in the current text color.
            if (coloredGlyph)
            {
                AspectType.ResolvePartition(this.glyphStream.ClearEditor.InternalStream, new double[] { size.Width });
                AspectType.CloneServer(this.glyphStream.ClearEditor.InternalStream, " 0 d0\n");
            }
            else
            {
                AspectType.ResolvePartition(this.glyphStream.ClearEditor.InternalStream, new double[] { size.Width, 0, bbox.LLX, bbox.LLY, bbox.URX, bbox.URY });
                AspectType.CloneServer(this.glyphStream.ClearEditor.InternalStream, " d1\n");
            }

            // This must follow the d0/d1 operator, which has to open the glyph procedure.
            SelectionLoader.ChangeMemory(this.glyphStream.ClearEditor.InternalStream, 0, 0, size.Width, size.Height, 0);
        }

        internal byte Code
        {
            get
            {
                return this.character;
            }
        }

        /// <summary>
        /// Gets the graph.
        /// </summary>
        public PDFCanvas Graphics
        {
            get
            {
                return this.glyphStream;
            }
        }

        /// <summary>
        /// Gets the glyph size.
        /// </summary>
        public PDFSize Size
        {
            get
            {
                return this.size;
            }
        }
    }

    /// <summary>
    /// Represents a collection of glyphs that belong to a PDF type 3 font.
    /// </summary>	
    /// <remarks>You should not use the members of this class explicitly. 
    /// They are called when you call the members of the <see cref="GARSALIX.Components.PDF4NET.Graphics.PDFType3Font"/> class.
    /// </remarks>
    public class PDFType3GlyphCollection : Collection<PDFType3Glyph>
    {
        private PDFType3Font type3Font;
        private PDFCosDictionary charProcs;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFType3GlyphCollection"/> class.
        /// </summary>
        /// <param name="type3Font">The type3 font.</param>
        internal PDFType3GlyphCollection(PDFType3Font type3Font) : base()
        {
            this.type3Font = type3Font;
            // The font creates its CharProcs dictionary before building this collection, so the
            // lookup finds it when called from the font constructor.
            this.charProcs = type3Font.PublishDatabase[PDFNames.CharProcs] as PDFCosDictionary;
        }

        /// <summary>
        /// Inserts an element into the <see cref="T:System.Collections.ObjectModel.Collection`1"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="newItem"/> should be inserted.</param>
        /// <param name="newItem">The object to insert.</param>
        protected override void InsertItem(int index, PDFType3Glyph newItem)
        {
            // The base call runs first, so an out-of-range index throws before CharProcs is
            // touched.
            base.InsertItem(index, newItem);
            // Two-digit lowercase hex, e.g. code 65 gives "/41" and code 10 gives "/0a". These are
            // the names the font's Differences array assigns to each code. A later glyph with the
            // same code replaces the earlier stream under that name.
            string glyphName = String.Format("/{0:x02}", newItem.Code);
            this.charProcs[glyphName] = newItem.ContentStreamContainer;
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new value for the element at the specified index. The value can be null for reference types.</param>
        protected override void SetItem(int index, PDFType3Glyph newItem)
        {
            base.SetItem(index, newItem);
            string glyphName = String.Format("/{0:x02}", newItem.Code);
            this.charProcs[glyphName] = newItem.ContentStreamContainer;
        }

        /// <summary>
        /// Removes the element at the specified index of the <see cref="T:System.Collections.ObjectModel.Collection`1"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            // The glyph is captured before removal, because afterwards the index refers to a
            // different item.
            PDFType3Glyph glyph = this[index];
            base.RemoveItem(index);
            string glyphName = String.Format("/{0:x02}", glyph.Code);
            this.charProcs.LoadNetwork(glyphName);
        }

        /// <summary>
        /// Removes all elements from the <see cref="T:System.Collections.ObjectModel.Collection`1"/>.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            // Clearing the list also empties CharProcs, so no glyph procedure is left behind.
            this.charProcs.DetachResource.Clear();
        }
    }
}
