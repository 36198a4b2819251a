/*
 * Records a shading drawn directly in a content stream: the resource name it was referenced by and
 * the resolved shading object. Both are assigned through internal setters after construction; the
 * constructor sets only the owner and marks the type as Shading.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
    public class PDFShadingVisualObject : PDFVisualObject
    {
        string shadingId;
        PDFShading shading;

        internal PDFShadingVisualObject(PDFContentStreamContainer owner) : base(owner)
        {
            type = PDFVisualObjectType.Shading;
        }

        public string ShadingID
        {
            get
            {
                return shadingId;
            }
            internal set
            {
                shadingId = value;
            }
        }

        public PDFShading Shading
        {
            get
            {
                return shading;
            }
            internal set
            {
                shading = value;
            }
        }

    }
}
