namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    ///     Collection of pdf color spaces
    /// </summary>
    public class PDFColorSpaceCollection : ReadOnlyCollection<PDFColorSpace>
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFColorSpaceCollection" /> class.
        /// </summary>
        /// <param name="list">The list.</param>
        internal PDFColorSpaceCollection(IList<PDFColorSpace> list) : base(list)
        {
        }

        #endregion
    }
}
