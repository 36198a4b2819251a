/*
 * Has the same signature as DeviceToken, but it is a distinct delegate type, so an instance of one
 * does not convert implicitly to the other.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal delegate void FormStack(PathBuilder path, ConditionFactory gs, TextFileInfo fillMode, bool isTextPath);
}
