using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Set the current color space to use for nonstroking operations.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetFillColorSpaceOperator : PDFContentStreamOperator
    {

        /// <summary>
        /// Name under which the colour space is looked up in the ColorSpace subdictionary; when
        /// null nothing at all is written.
        /// </summary>
        private PDFCosName colorSpaceID;
        /// <summary>
        /// Set only by the ColorSpace setter; the internal constructor assigns the field directly,
        /// so a colour space passed there alone is not registered in resources.
        /// </summary>
        private bool colorSpaceChanged;
        private PDFColorSpace colorSpace;

        /// <summary>
        /// Initializes a new instance of the PDFSetFillColorSpaceOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetFillColorSpaceOperator() : base(PDFContentStreamOperatorType.SetFillColorSpace) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetFillColorSpaceOperator class.
        /// </summary>
        /// <param name="colorSpaceID">Color space pattern ID. The color space ID must be added to the resource dictionary of the page in the ColorSpace subdictionary.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetFillColorSpaceOperator(PDFCosName colorSpaceID) : base(PDFContentStreamOperatorType.SetFillColorSpace)
        {
            this.colorSpaceID = colorSpaceID;
        }

        /// <summary>
        /// Initializes a new instance of the PDFSetFillColorSpaceOperator class.
        /// </summary>
        /// <param name="colorSpaceID">Color space ID. The color space ID must be added to the resource dictionary of the page in the ColorSpace subdictionary.</param>
        /// <param name="colorSpace">Color space. Optional parameter</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        internal PDFSetFillColorSpaceOperator(PDFCosName colorSpaceID, PDFColorSpace colorSpace) 
            : this(colorSpaceID)
        {
            // Bypasses the property, so colorSpaceChanged stays false for this value.
            this.colorSpace = colorSpace;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the color space ID. The color space ID must be added to the resource dictionary of the page in the ColorSpace subdictionary.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFCosName ColorSpaceID
        {
            get
            {
                return this.colorSpaceID;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("ColorSpaceID");
                }
                this.colorSpaceID = value;
                
            }
        }

        /// <summary>
        /// Gets or sets the color space.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFColorSpace ColorSpace
        {
            get
            {
                return this.colorSpace;
            }
            set
            {
                // Compares by reference as written; assigning the same instance again clears the
                // flag, so registration happens only after a real change.
                this.colorSpaceChanged = value != this.colorSpace;
                this.colorSpace = value;
            }
        }

        #endregion
        /// <summary>
        /// Writes the name and the operator first, then optionally registers the colour space
        /// object in the container's resources.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            // A null ID writes nothing, not even the operator.
            if (this.colorSpaceID != null)
            {
                AspectType.CloneServer(stream, this.colorSpaceID.Value);
                stream.WriteByte((byte)' ');

                // The operator is emitted before the resource bookkeeping; registration does not
                // affect the bytes written to this stream.
                base.WriteOperator(stream);

                // Registration needs both a changed colour space and a non-null one; clearing it
                // to null removes no existing entry.
                if (this.colorSpaceChanged
                    && this.colorSpace != null)
                {
                    // Without a Context there is no container to register into, so the entry is
                    // silently skipped.
                    if (Context != null)
                    {
                        PDFCosDictionary resources = this.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                        // Creates the Resources dictionary when missing or not a dictionary; a
                        // non-dictionary value already there is replaced.
                        if (resources == null)
                        {
                            resources = new PDFCosDictionary();
                            this.Context.ContentStreamContainer[PDFNames.Resources] = resources;
                        }
                        PDFCosDictionary colorSpaces = resources[PDFNames.ColorSpace] as PDFCosDictionary;
                        // Likewise creates the ColorSpace subdictionary on demand.
                        if (colorSpaces == null)
                        {
                            colorSpaces = new PDFCosDictionary();
                            resources[PDFNames.ColorSpace] = colorSpaces;
                        }
                        // Overwrites any existing entry with the same ID.
                        colorSpaces[this.colorSpaceID] = this.colorSpace.SplitSymbol;
                    }
                }
            }
        }

    }
}
