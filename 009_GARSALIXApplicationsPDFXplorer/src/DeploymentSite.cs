/*
 * Internal enum numbered explicitly 0 to 6 and then 8, so that no member has the value 7.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum DeploymentSite
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 5,
        urlCollection = 6,
        /// <summary>
        /// Here the numbering skips 7. Casting 7 to DeploymentSite yields an unnamed value, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        urlLength = 8
    }
}
