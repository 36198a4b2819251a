/*
 * Internal callback that receives a PathBuilder, a ConditionFactory, a TextFileInfo and a bool
 * text-path flag.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal delegate void DeviceToken(PathBuilder path, ConditionFactory gs, TextFileInfo fillMode, bool isTextPath);
}
