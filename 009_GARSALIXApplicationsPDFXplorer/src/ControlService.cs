/*
 * Three public enum members with implicit values 0, 1 and 2.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum ControlService
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
