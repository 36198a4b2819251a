/*
 * Internal contract of two bool-returning methods, one taking a DiskSite and the other a
 * MemorySerializer.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal interface GroupCollection
    {
        bool ToggleDialog(DiskSite keywordsID);
        bool ToggleAssistant(MemorySerializer keywordsID);
    }
}
