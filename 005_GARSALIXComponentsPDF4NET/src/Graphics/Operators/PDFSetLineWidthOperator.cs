using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Set Line width operator
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetLineWidthOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// No range check anywhere, so negative widths are written as given.
        /// </summary>
        private double w;

        /// <summary>
        /// Initializes a new instance of the PDFSetLineWidthOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineWidthOperator() : base(PDFContentStreamOperatorType.SetLineWidth) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetLineWidthOperator class.
        /// </summary>
        /// <param name="w">Line width.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineWidthOperator(double w)
            : base(PDFContentStreamOperatorType.SetLineWidth)
        {
            this.w = w;
        }


        /// <summary>
        /// Gets or sets the line with value.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double W
        {
            get
            {
                return this.w;
            }
            set
            {
                this.w = value;
            }
        }

        /// <summary>
        /// Writes the width, then the operator name via base.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            AspectType.ResolvePartition(stream, this.w);
            base.WriteOperator(stream);
        }
    }
}
