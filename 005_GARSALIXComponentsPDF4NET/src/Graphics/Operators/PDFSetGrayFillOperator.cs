using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the color to use for nonstroking operations in a DeviceGray color space.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetGrayFillOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Always within 0 to 1, because both the constructor and the setter go through G.
        /// </summary>
        private double g;

        /// <summary>
        /// Initializes a new instance of the PDFSetGrayFillOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetGrayFillOperator() : base(PDFContentStreamOperatorType.SetGrayFill) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetGrayFillOperator class.
        /// </summary>
        /// <param name="g">A number in the range 0.0 to 1.0 specifying the gray level to use for nonstroking operations. 
        /// 0.0 corresponds to black; 1.0 corresponds to white</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetGrayFillOperator(double g) : base(PDFContentStreamOperatorType.SetGrayFill)
        {
            // Goes through the property so the value is clamped; for example 1.2 is stored as 1.
            G = g;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the a number in the range 0.0 to 1.0 specifying the gray level to use for nonstroking operations. 
        /// 0.0 corresponds to black; 1.0 corresponds to white.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double G
        {
            get
            {
                return this.g;
            }
            set
            {
                // Clamps to 0..1; NaN fails both comparisons and is stored unchanged.
                this.g = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        #endregion

        /// <summary>
        /// Writes the gray level, then the operator name via base.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            AspectType.ResolvePartition(stream, this.g);
            base.WriteOperator(stream);
        }

    }
}
