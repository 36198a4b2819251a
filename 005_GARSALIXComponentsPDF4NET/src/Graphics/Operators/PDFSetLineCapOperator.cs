using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the line cap style in the graphics state.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetLineCapOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Values not defined by the enum are not rejected and are written as their integer value.
        /// </summary>
        private PDFLineCap lineCap;

        /// <summary>
        /// Initializes a new instance of the PDFSetLineCapOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineCapOperator() : base(PDFContentStreamOperatorType.SetLineCap) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetLineCapOperator class.
        /// </summary>
        /// <param name="lineCap">Line cap value.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineCapOperator(PDFLineCap lineCap)
            : base(PDFContentStreamOperatorType.SetLineCap)
        {
            this.lineCap = lineCap;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the line cap value.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFLineCap LineCap
        {
            get
            {
                return this.lineCap;
            }
            set
            {
                this.lineCap = value;
            }
        }

        #endregion

        /// <summary>
        /// The cap style is written as the underlying integer of the enum, so its numeric values
        /// must match the operand codes.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            // OpenIcon writes an integer; this operator does not use the double writer.
            AspectType.OpenIcon(stream, (int)this.lineCap );
            base.WriteOperator(stream);
        }
    }
}
