using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Character spacing is used by the Tc operator. Initial value: 0.
    /// </summary>
    /// <revisionHistory>
    /// <revision date="12/2017">initial version</revision>
    /// </revisionHistory>
    public class PDFSetCharacterSpacingOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Holds the Tc operand; it stays unclamped, so negative spacing and any other double pass
        /// through unchanged.
        /// </summary>
        private double characterSpacing;

        /// <summary>
        /// Initializes a new instance of the PDFSetCharacterSpacingOperator.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetCharacterSpacingOperator() : base(PDFContentStreamOperatorType.SetCharacterSpacing) { }

        /// <summary>
        /// Initializes a new instance of the PDFSetCharacterSpacingOperator.
        /// </summary>
        /// <param name="characterSpacing">Character spacing. Unscaled text space units.</param>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public PDFSetCharacterSpacingOperator(double characterSpacing) : base(PDFContentStreamOperatorType.SetCharacterSpacing)
        {
            this.characterSpacing = characterSpacing;
        }

        #region Properites

        /// <summary>
        /// Gets or sets the character spacing. Unscaled text space units.
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/2017">initial version</revision>
        /// </revisionHistory>
        public double CharacterSpacing
        {
            get
            {
                return this.characterSpacing;
            }
            set
            {
                this.characterSpacing = value;
            }
        }

        #endregion
        /// <summary>
        /// Operands come before the operator, so the value is written first and base then appends
        /// the operator itself.
        /// </summary>
        internal override void WriteOperator(Stream stream)
        {
            // ResolvePartition here takes a single double; other operators in this group pass
            // several doubles or an array to it.
            AspectType.ResolvePartition(stream, this.characterSpacing);
            base.WriteOperator(stream);
        }
    }
}
