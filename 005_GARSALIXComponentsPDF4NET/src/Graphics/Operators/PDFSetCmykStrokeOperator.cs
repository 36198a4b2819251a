using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the color to use for stroking operations in a device-independent CMYK color space.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetCmykStrokeOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Each component is kept within 0 to 1 by its property setter, so these fields never hold
        /// values outside that range.
        /// </summary>
        private double c;
        private double m;
        private double y;
        private double k;

        /// <summary>
        /// Initializes a new instance of the PDFSetCmykStrokeOperator.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetCmykStrokeOperator() : base(PDFContentStreamOperatorType.SetCmykStroke) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetCmykStrokeOperator.
        /// </summary>
        /// <param name="c">Cyan component. Range is 0.0-1.0</param>
        /// <param name="m">Magenta component. Range is 0.0-1.0.</param>
        /// <param name="y">Yellow component. Range is 0.0-1.0.</param>
        /// <param name="k">Black component. Range is 0.0-1.0.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetCmykStrokeOperator(double c, double m, double y, double k) : base(PDFContentStreamOperatorType.SetCmykStroke)
        {
            // Assigning through the properties rather than the fields makes constructor input
            // clamped too; for example k = 2 is stored as 1.
            C = c;
            M = m;
            Y = y;
            K = k;
        }

        #region Properities

        /// <summary>
        /// Gets or sets the cyan component of the CMYK color value.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double C
        {
            get
            {
                return this.c;
            }
            set
            {
                // Clamps to 0..1: values below 0 become 0, above 1 become 1. NaN fails both
                // comparisons and is stored unchanged.
                this.c = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        /// <summary>
        /// Gets or sets the magenta component of the CMYK color value.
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
                this.m = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        /// <summary>
        /// Gets or sets the yellow component of the CMYK color value.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        /// <summary>
        /// Gets or sets the black component of the CMYK color value.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double K
        {
            get
            {
                return this.k;
            }
            set
            {
                this.k = value < 0 ? 0 : value > 1 ? 1 : value;
            }
        }

        #endregion
        /// <summary>
        /// Writes the four components in C, M, Y, K order, as the operator expects, and then the
        /// operator name via base.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            // The fields are read directly; they were already clamped when set, so no further
            // range check is needed here.
            AspectType.ResolvePartition(stream,
                this.c,
                this.m,
                this.y,
                this.k);
            base.WriteOperator(stream);
        }

    }
}
