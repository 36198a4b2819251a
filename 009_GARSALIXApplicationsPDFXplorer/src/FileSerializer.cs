/*
 * Internal void callback that takes a single ConditionFactory argument.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal delegate void FileSerializer(ConditionFactory gs);
}
