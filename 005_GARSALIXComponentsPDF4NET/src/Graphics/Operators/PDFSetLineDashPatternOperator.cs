using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the line dash pattern in the graphics state.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetLineDashPatternOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Lengths are stored and written as given; the nonnegative and not-all-zero rules in the
        /// docs are not checked.
        /// </summary>
        private double[] dashArray;
        private double dashPhase;

        /// <summary>
        /// Initializes a new instance of the PDFSetLineDashPatternOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineDashPatternOperator() : base(PDFContentStreamOperatorType.SetLineDashPattern) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetLineDashPatternOperator class.
        /// </summary>
        /// <param name="dashArray">An array of numbers specifying the lengths of the alternating dashes and gaps. 
        ///     The numbers shall be nonnegative and not all zero.</param>
        /// <param name="dashPhase">The start point in the dash array where the dash pattern shall start.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetLineDashPatternOperator(double[] dashArray, double dashPhase)
            : base(PDFContentStreamOperatorType.SetLineDashPattern)
        {
            // The array reference is kept, not copied.
            this.dashArray = dashArray;
            this.dashPhase = dashPhase;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the dash array. An array of numbers specifying the lengths of the alternating dashes and gaps. 
        /// The numbers shall be nonnegative and not all zero.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double[] DashArray
        {
            get
            {
                return this.dashArray;
            }
            set
            {
                this.dashArray = value;
            }
        }

        /// <summary>
        /// Gets or sets the dash phase.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double DashPhase
        {
            get
            {
                return this.dashPhase;
            }
            set
            {
                this.dashPhase = value;
            }
        }

        #endregion
        /// <summary>
        /// Output has the form "[lengths] phase" followed by the operator; for example {3, 2} with
        /// phase 0 gives "[3 2 ] 0 " plus the operator, assuming the number writer appends a space
        /// after each value.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            stream.WriteByte((byte)'[');
            // A null array yields "[]", an empty dash array, which means a solid line.
            if (this.dashArray != null)
            {
                AspectType.ResolvePartition(stream, this.dashArray);
            }
            stream.WriteByte((byte)']');
            // Separates the closing bracket from the phase.
            stream.WriteByte((byte)' ');
            AspectType.ResolvePartition(stream, this.dashPhase);
            base.WriteOperator(stream);
        }

    }
}
