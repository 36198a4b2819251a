namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Specifies where to put generated graphics on a page.
    /// </summary>
    public enum PDFPageGraphicsPosition
    {
        /// <summary>
        /// The graphics content will be put under the existing graphics content of the page 
        /// </summary>
        UnderExistingPageContent,

        /// <summary>
        /// The graphics content will be put over the existing graphics content of the page
        /// </summary>
        OverExistingPageContent
    }
}
