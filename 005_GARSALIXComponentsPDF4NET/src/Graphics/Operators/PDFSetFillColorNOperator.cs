using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// In addition to the component values, the scn operator shall accept a name object identifying a pattern in the Pattern subdictionary of the current resource dictionary. 
    /// The names of all such patterns can be added to the ColorSpace subdictionary, 
    /// although this shall not be required unless the pattern is to be used with a color space other than the special PDFPattern space.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetFillColorNOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Either member may be null; a null one is skipped when writing, so this operator can emit
        /// components only, a pattern name only, or both.
        /// </summary>
        private double[] colorComponents;
        /// <summary>
        /// The name must also exist in the Pattern subdictionary of the resources; nothing here
        /// adds it.
        /// </summary>
        private PDFCosName patternID;

        /// <summary>
        /// Initializes a new instance of the PDFSetFillColorNOperator.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetFillColorNOperator() : base(PDFContentStreamOperatorType.SetFillColorN) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetFillColorNOperator.
        /// </summary>
        /// <param name="colorComponents">The component values for the color.</param>
        /// <param name="patternID">Pattern ID. The pattern ID must be added to the resource dictionary of the page in the Pattern subdictionary.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetFillColorNOperator(double[] colorComponents, PDFCosName patternID) : base(PDFContentStreamOperatorType.SetFillColorN)
        {
            // The array reference is kept as given, so later changes to the caller's array show up
            // in the written output.
            this.colorComponents = colorComponents;
            this.patternID = patternID;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the color value of the color.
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
                this.colorComponents = value;
            }
        }

        /// <summary>
        /// Gets or sets the pattern ID of the pattern that should be used to color the interior of path. 
        /// The pattern ID must be added to the resource dictionary of the page in the Pattern subdictionary.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFCosName PatternID
        {
            get
            {
                return this.patternID;
            }
            set
            {                
                this.patternID = value;
            }
        }

        #endregion
        /// <summary>
        /// Order matters: component values first, then the pattern name, then the operator,
        /// matching the operand layout of scn.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            // A null array writes no components at all rather than failing.
            if (this.colorComponents != null)
            {
                AspectType.ResolvePartition(stream, this.colorComponents);
            }
            if (this.patternID != null)
            {
                // A separating space is written after the name because, unlike the numeric writer,
                // the name writer is followed by no separator of its own here.
                AspectType.CloneServer(stream, this.patternID.Value);
                stream.WriteByte((byte)' ');                
            }
            // The operator is written even when both members are null, which leaves it with no
            // operands.
            base.WriteOperator(stream);
        }
    }
}
