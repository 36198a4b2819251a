/*
 * Int enum running 1 through 8, then two much larger members; zero has no name, so
 * default(DirectoryType) matches no member.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum DirectoryType : int
    {
        currentSession = 1,
        valuesDisposed = 2,
        urlDisposed = 3,
        messageInitialized = 4,
        nextNames = 5,
        wrapperLength = 6,
        urlCache = 7,
        variableHeader = 8,
        sessionID = 32946,
        nameCount = 32773,
    }
}
