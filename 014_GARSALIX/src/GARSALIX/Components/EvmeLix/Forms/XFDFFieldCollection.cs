namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents a collection of XFDFField objects. 
    /// </summary>
    public sealed class XFDFFieldCollection : PDFCollection<XFDFField, XFDFFile>
    {
        /// <summary>
        /// The owner passed here may be null; the parser builds its collections without an owning
        /// file.
        /// </summary>
        internal XFDFFieldCollection(XFDFFile xfdfFile)
            : base(xfdfFile)
        {
        }
    }
}
