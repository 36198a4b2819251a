/*
 * Plain holder for three integer fields with no behaviour.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class MethodSet
    {
        internal int nextValues;
        internal int keywordsToken;
        internal int addressPosition;
    }
}
