using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the flatness tolerance in the graphics state. Initial value: 1
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetFlatnessToleranceOperator : PDFContentStreamOperator
    {
        private double tolerance;

        /// <summary>
        /// Initializes a new instance of the PDFSetFlatnessToleranceOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetFlatnessToleranceOperator() : base(PDFContentStreamOperatorType.SetFlatnessTolerance) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetFlatnessToleranceOperator class.
        /// </summary>
        /// <param name="i">A number in the range 0 to 100 specifying the precision of path flattening.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetFlatnessToleranceOperator(double i)
            : base(PDFContentStreamOperatorType.SetFlatnessTolerance)
        {
            // Written straight to the field, so a constructor value such as 150 stays 150, whereas
            // setting I = 150 stores 100.
            this.tolerance = i;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the a number in the range 0 to 100 specifying the precision of path flattening.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double I
        {
            get
            {
                return this.tolerance;
            }
            set
            {
                // Clamps to 0..100: -5 becomes 0 and 250 becomes 100.
                this.tolerance = value < 0 ? 0 : value > 100 ? 100 : value;
            }
        }

        #endregion
        /// <summary>
        /// Writes the tolerance, then the operator name via base.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            AspectType.ResolvePartition(stream, this.tolerance);
            base.WriteOperator(stream);
        }
    }
}
