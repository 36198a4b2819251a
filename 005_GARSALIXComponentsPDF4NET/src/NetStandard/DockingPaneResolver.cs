/*
 * Adds redaction-region data to an ImageDesigner built over a COS dictionary. It keeps three
 * parallel lists: the region rectangles, the content types each region applies to, and a
 * per-region flag that TreeNodeManager uses to choose between two glyph-overlap tests. Entry j of
 * every list describes the same region, so callers must append to all three together and in the
 * same order.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Redaction;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class DockingPaneResolver : ImageDesigner
    {
        private List<PDFStandardRectangle> rectangles;
        internal List<PDFStandardRectangle> ConnectResource
        {
            get { return rectangles; }
        }

        private List<PDFContentRedactType> redactTypes;
        internal List<PDFContentRedactType> HideActivator
        {
            get { return redactTypes; }
        }

        private List<bool> partialFlags;
        internal List<bool> ResolveContext
        {
            get { return partialFlags; }
        }

        internal DockingPaneResolver(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            this.rectangles =  new List<PDFStandardRectangle>();
            this.FindTreeNode = new PDFEncodingCollection();
            this.redactTypes = new List<PDFContentRedactType>();
            this.partialFlags = new List<bool>();
        }
    }
}
