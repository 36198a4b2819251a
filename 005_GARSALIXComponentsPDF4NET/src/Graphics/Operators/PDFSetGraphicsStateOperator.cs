using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the specified parameters in the graphics state. 
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetGraphicsStateOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Refers to an ExtGState resource entry; this class does not add that entry.
        /// </summary>
        private PDFCosName graphicsStateID;

        /// <summary>
        /// Initializes a new instance of the PDFSetGraphicsStateOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetGraphicsStateOperator() : base(PDFContentStreamOperatorType.SetGraphicsState) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetGraphicsStateOperator class.
        /// </summary>
        /// <param name="graphicsStateID">Graphics State ID. An entry for this graphics state must be added to the ExtGState subdictionary of the current resource dictionary.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetGraphicsStateOperator(PDFCosName graphicsStateID) : base(PDFContentStreamOperatorType.SetGraphicsState)
        {
            // The constructor accepts null, unlike the property setter.
            this.graphicsStateID = graphicsStateID;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the graphics state ID.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFCosName GraphicsStateID
        {
            get
            {
                return this.graphicsStateID;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("GraphicsStateID");
                }
                this.graphicsStateID = value;
            }
        }

        #endregion

        /// <summary>
        /// With a null ID the method writes nothing, not even the operator, so no operator without
        /// an operand is emitted.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            if (this.graphicsStateID != null)
            {
                AspectType.CloneServer(stream, this.graphicsStateID.Value);
                // Separates the name operand from the operator appended by base.
                stream.WriteByte((byte)' ');                
                base.WriteOperator(stream);
            }
        }

    }
}
