using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the color to use for nonstroking operations in a device-independent RGB color space.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetRgbFillOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Each component is kept within 0 to 1 through the properties.
        /// </summary>
        private double r;
        private double g;
        private double b;

        /// <summary>
        /// Initializes a new instance of the PDFSetRgbFillOperator class.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetRgbFillOperator() : base(PDFContentStreamOperatorType.SetRgbFill) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetRgbFillOperator class.
        /// </summary>
        /// <param name="r">Red component. Range is 0.0-1.0.</param>
        /// <param name="g">Green component. Range is 0.0-1.0.</param>
        /// <param name="b">Blue component. Range is 0.0-1.0.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetRgbFillOperator(double r, double g, double b) : base(PDFContentStreamOperatorType.SetRgbFill)
        {
            // Goes through the properties so the values are clamped; for example (1.5, 0.5, -1) is
            // stored as (1, 0.5, 0).
            R = r;
            G = g;
            B = b;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the red component.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double R
        {
            get
            {
                return this.r;
            }
            set
            {
                // Clamps to 0..1; NaN fails both comparisons and is stored unchanged.
                this.r = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        /// <summary>
        /// Gets or sets the green component.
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
                this.g = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        /// <summary>
        /// Gets or sets the blue component.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double B
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        #endregion

        /// <summary>
        /// Writes R, G, B in that order, then the operator name via base.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            AspectType.ResolvePartition(stream, this.r, this.g, this.b);
            base.WriteOperator(stream);
        }

    }
}
