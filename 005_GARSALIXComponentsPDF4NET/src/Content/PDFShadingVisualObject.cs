using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Content {
	/// <summary>
	/// The PDF shading visual object class.
	/// </summary>
	public class PDFShadingVisualObject : PDFVisualObject {
        // Shading identificator.
        private string shadingID;
        // Shading.
        private PDFShading shading;

        /// <summary>
        /// Only the type is set here. The ID and the shading are filled in afterwards through the
        /// internal setters.
        /// </summary>
        internal PDFShadingVisualObject(PDFContentStreamContainer visualObjectOwner) : base(visualObjectOwner) {
            this.type = PDFVisualObjectType.Shading;
        }

        /// <summary>
        /// Gets the shading identificator.
        /// </summary>
        public string ShadingID {
            // This is the name under which the shading was referenced in the content stream, kept
            // apart from the resolved shading object.
            get { return this.shadingID; }
            internal set { this.shadingID = value; }
        }

        /// <summary>
        /// Gets the shading.
        /// </summary>
        public PDFShading Shading {
            get { return this.shading; }
            internal set { this.shading = value; }
        }
    }
}
