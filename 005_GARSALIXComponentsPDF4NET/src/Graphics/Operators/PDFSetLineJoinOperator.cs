using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the line join style in the graphics state.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetLineJoinOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Values not defined by the enum are not rejected and are written as their integer value.
        /// </summary>
        private PDFLineJoin lineJoin;

        /// <summary>
        /// Initializes a new instance of the PDFSetLineJoinOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineJoinOperator() : base(PDFContentStreamOperatorType.SetLineJoin) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetLineJoinOperator class.
        /// </summary>
        /// <param name="lineJoin">Line join.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineJoinOperator(PDFLineJoin lineJoin)
            : base(PDFContentStreamOperatorType.SetLineJoin)
        {
            this.lineJoin = lineJoin;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the line join value.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFLineJoin LineJoin
        {
            get
            {
                return this.lineJoin;
            }
            set
            {
                this.lineJoin = value;
            }
        }

        #endregion

        /// <summary>
        /// The join style is written as the underlying integer of the enum, so its numeric values
        /// must match the operand codes.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            // OpenIcon writes an integer; this operator does not use the double writer.
            AspectType.OpenIcon(stream, (int)this.lineJoin );
            base.WriteOperator(stream);
        }
    }
}
