/*
 * Public void callback that takes one ConditionFactory argument.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public delegate void EmulatorFactory(ConditionFactory gs);
}
