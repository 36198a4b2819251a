namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a collection of <see cref="PDFContentStreamOperator"/> objects.
    /// </summary>
    public class PDFContentStreamOperatorCollection : Collection<PDFContentStreamOperator>
    {
        /// <summary>
        /// Initialize an empty instance of the class.
        /// </summary>
        public PDFContentStreamOperatorCollection()
            : base()
        {
        }
    }
}
