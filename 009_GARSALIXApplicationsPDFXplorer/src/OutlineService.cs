/*
 * Internal callback that takes a ServerEditor context and returns an int.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal delegate int OutlineService(ServerEditor context);
}
