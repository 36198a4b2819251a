/*
 * Holds two private static string arrays that every TemplateToken instance shares.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class TemplateToken
    {
        /// <summary>
        /// Left unassigned here, so it holds null until set.
        /// </summary>
        private static string[] keywordsID;
        private static string[] windowAvailable;
    }
}
