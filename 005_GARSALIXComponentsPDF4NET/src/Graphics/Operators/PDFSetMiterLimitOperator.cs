using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the miter limit in the graphics state. 
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetMiterLimitOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// The documented lower bound of 1 is not enforced by the constructor or the setter.
        /// </summary>
        private double m;

        /// <summary>
        /// Initializes a new instance of the PDFSetMiterLimitOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetMiterLimitOperator() : base(PDFContentStreamOperatorType.SetMiterLimit) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetMiterLimitOperator class.
        /// </summary>
        /// <param name="m">Miter limit.                 
        /// This value shall be greater than or equal to 1. This is the ratio between the miter length and the line width.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetMiterLimitOperator(double m) : base(PDFContentStreamOperatorType.SetMiterLimit)
        {
            this.m = m;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the miter limit value.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double M
        {
            get
            {
                return this.m;
            }
            set
            {
                this.m = value;
            }
        }

        #endregion
        /// <summary>
        /// Writes the limit unchanged, then the operator name via base.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            AspectType.ResolvePartition(stream, this.m);
            base.WriteOperator(stream);
        }

    }
}
