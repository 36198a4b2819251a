/*
 * Int enum without the Flags attribute, with non-sequential values; zero, its default, names no
 * member.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum EmulatorDesigner : int
    {
        currentSession = 9,
        valuesDisposed = 12,
        urlDisposed = 4096,
        messageInitialized = 256,
        nextNames = 257,
        wrapperLength = 258,
        urlCache = 4097,
    }
}
