/*
 * Represents a separation color space read from an existing PDF, keeping its name, an identifier
 * derived from the source ID and an optional tint-transform object. TintTransformation unwraps
 * that object into a PDFFunction, and page assignment is passed on to it.
 */
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Functions;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
    /// <summary>
    /// The PDFImportedSeparationColorSpace class is inherited from PDFSeparationColorSpace.
    /// </summary>
    public class PDFImportedSeparationColorSpace : PDFSeparationColorSpace
    {
        private string name;

        /// <summary>
        /// May be null; both TintTransformation and AssignObjectToFirstPage check for that.
        /// </summary>
        private pdf4net_symbol000061.a _tintTransform;

        #region Constructors

        internal PDFImportedSeparationColorSpace(string name, string colorSpaceID, pdf4net_symbol000061.a baseColorSpace)
        {
            this.name = name;
            // The first character of colorSpaceID is dropped, so the ID needs at least one
            // character; a null or empty ID throws here.
            this.uniqueID = colorSpaceID.Substring(1);
            this._tintTransform = baseColorSpace;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets the name of this PDFImportedSeparationColorSpace.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal pdf4net_symbol000061.a pdf4net_symbol00001()
        {
            return _tintTransform;
        }

        /// <summary>
        /// Gets the PDFFunction object that transforms a tint values in this PDFImportedSeparationColorSpace 
        /// to color components in the alternate color space.
        /// </summary>
        public PDFFunction TintTransformation
        {
            get
            {
                if (_tintTransform == null)
                {
                    return null;
                }
                // Returns the function held by the stored object, or null above when none was
                // given.
                return _tintTransform.pdf4net_symbol00001();
            }
        }

        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);
            // The tint transform is assigned to the same first page as this color space, after the
            // base class has made its own assignment.
            if (_tintTransform != null)
            {
                _tintTransform.AssignObjectToFirstPage(firstPageID);
            }
        }

        #endregion
    }
}
