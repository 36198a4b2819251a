/*
 * Holds one constant: a dotted resource name that ends in loading.gif.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ActivityProvider
    {
        internal const string keywordsID = "GARSALIX.Applications.PDFXplorer.GARSALIX.Components.PDF4NET.Viewers.WinForms.Resources.loading.gif";
    }
}
