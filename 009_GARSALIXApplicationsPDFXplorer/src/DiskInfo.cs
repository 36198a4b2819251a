/*
 * Internal callback that receives a ViewEditor, a ConditionFactory and a bool Type3-glyph flag.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal delegate void DiskInfo(ViewEditor formXObject, ConditionFactory gs, bool isType3Glyph);
}
