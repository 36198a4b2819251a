namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// While <see cref="FDFFile"/> allows a finite set of FDF fields to be specified, the <b>FDFFieldCollection</b> 
    /// is used to manage the FDF fields contained in an <see cref="FDFFile"/> object.
    /// </summary>
    public class FDFFieldCollection : PDFCollection<FDFField, FDFFile>
    {
        /// <summary>
        /// Items are owned by the given FDF file.
        /// </summary>
        internal FDFFieldCollection(FDFFile file): base(file)
        {
        }
    }
}
