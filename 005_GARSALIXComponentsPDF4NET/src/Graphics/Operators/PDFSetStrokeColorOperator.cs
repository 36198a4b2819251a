using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// The component values shall be numbers specifying a color in the PDFPage’s current color space.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetStrokeColorOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Must be set before writing; the setter rejects null, but the parameterless constructor
        /// leaves it null.
        /// </summary>
        private double[] colorComponents;

        /// <summary>
        /// Initializes a new instance of the PDFSetStrokeColorOperator.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetStrokeColorOperator() : base(PDFContentStreamOperatorType.SetStrokeColor) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetStrokeColorOperator.
        /// </summary>
        /// <param name="colorComponents">The component values for the color.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetStrokeColorOperator(double[] colorComponents) : base(PDFContentStreamOperatorType.SetStrokeColor)
        {
            // The constructor stores the reference without the null check the property setter
            // applies.
            this.colorComponents = colorComponents;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the color component values.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double[] ColorComponents
        {
            get
            {
                return this.colorComponents;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("ColorComponents");
                }
                this.colorComponents = value;
            }
        }

        #endregion
        /// <summary>
        /// Writes the components, then the operator name via base.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            // Unlike the N variant there is no null guard, so a null array reaches
            // ResolvePartition unchecked.
            AspectType.ResolvePartition(stream, this.colorComponents);
            base.WriteOperator(stream);
        }
    }
}
