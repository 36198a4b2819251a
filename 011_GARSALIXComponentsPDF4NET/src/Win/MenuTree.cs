/*
 * Extends StoreOptions with three lists that start empty: rectangles, redaction types and
 * booleans. The getters hand out the lists themselves, so callers fill them in place. The
 * constructor also gives the base class a new, empty PDFEncodingCollection.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Content;
    using GARSALIX.Components.PDF4NET.Graphics;
    using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET.Core.Encodings;
    using GARSALIX.Components.PDF4NET.Redaction;

    internal class MenuTree : StoreOptions
    {
        private List<PDFStandardRectangle> rectangles;
        private List<PDFContentRedactType> redactTypes;
        private List<bool> flags;

        internal MenuTree(PDFCosDictionary dictionary) : base(dictionary)
        {
            this.rectangles = new List<PDFStandardRectangle>();
            base.ExtractComponent = new PDFEncodingCollection();
            this.redactTypes = new List<PDFContentRedactType>();
            this.flags = new List<bool>();
        }

        internal List<PDFStandardRectangle> CloseWindow
        {
            get
            {
                return this.rectangles;
            }
        }

        internal List<PDFContentRedactType> CleanDisk
        {
            get
            {
                return this.redactTypes;
            }
        }

        internal List<bool> ViewBookmark
        {
            get
            {
                return this.flags;
            }
        }
    }
}
