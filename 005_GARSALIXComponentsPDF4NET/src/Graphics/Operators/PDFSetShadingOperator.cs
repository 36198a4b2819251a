using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Paint area defined by a shading pattern. The operator shall also accept a name in place of a dictionary or stream. 
    /// The name shall represent an entry in the Pattern subdictionary of the current resource dictionary. 
    /// (Such a name shall be the only operand of the sh operator.) The effect is generally the same as painting a path 
    /// using a shading pattern as the current color, except that the sh operator shall not be subject to clipping by the path 
    /// and it shall apply also to any areas that need to be painted as a result of color mapping that has been specified as part of the shading dictionary. 
    /// No effect shall occur on other paths that have been constructed in the graphics state.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetShadingOperator : PDFContentStreamOperator
    {

        /// <summary>
        /// Source for the lazily built Shading; it is not written to the stream by this class.
        /// </summary>
        private PDFCosDictionaryContainer shadingDictionary;
        /// <summary>
        /// Only this name is written as the operand; the matching resource entry must be added
        /// elsewhere.
        /// </summary>
        private PDFCosName shadingID;
        /// <summary>
        /// Cache filled on first read of Shading.
        /// </summary>
        private PDFShading shading;

        /// <summary>
        /// Initializes a new instance of the PDFSetShadingOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetShadingOperator() : base(PDFContentStreamOperatorType.SetShading) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetShadingOperator class.
        /// </summary>
        /// <param name="shadingID">Shading ID. An entry for this shading must be added to the Shading subdictionary of the current resource dictionary.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetShadingOperator(PDFCosName shadingID)
            : this(shadingID, null)
        { }

        /// <summary>
        /// Initializes a new instance of the PDFSetShadingOperator class.
        /// </summary>
        /// <param name="shadingID">Shading ID. An entry for this shading must be added to the Shading subdictionary of the current resource dictionary.</param>
        /// <param name="shadingDictionary">Sshading dictionary</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        internal PDFSetShadingOperator(PDFCosName shadingID, PDFCosDictionaryContainer shadingDictionary) :
            base(PDFContentStreamOperatorType.SetShading)
        {
            // Null is accepted here, although the ShadingID setter throws on null.
            this.shadingID = shadingID;
            this.shadingDictionary = shadingDictionary;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the shading ID. An entry for this shading must be added to the Shading subdictionary of the current resource dictionary. 
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFCosName ShadingID
        {
            get
            {
                return this.shadingID;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("ShadingID");
                }
                this.shadingID = value;
            }
        }

        /// <summary>
        /// Gets the shading.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFShading Shading
        {
            get
            {
                // Built once and cached; later changes to the dictionary are not picked up if the
                // instance was already created.
                if (this.shading == null)
                {
                    // Without a dictionary, for example after the public or parameterless
                    // constructor, Shading stays null.
                    if (this.shadingDictionary != null)
                    {
                        this.shading = PDFShading.UncheckForm(this.shadingDictionary);
                    }
                }
                return this.shading;
            }
        }

        #endregion

        /// <summary>
        /// Only the shading name is written, followed by the operator; with no ID nothing is
        /// written at all.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            if (this.shadingID != null)
            {
                AspectType.CloneServer(stream, this.shadingID.Value);
                // Separates the name operand from the operator appended by base.
                stream.WriteByte((byte)' ');
                base.WriteOperator(stream);
            }
        }

    }
}
