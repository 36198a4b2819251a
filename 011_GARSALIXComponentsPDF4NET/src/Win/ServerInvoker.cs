/*
 * Int enum numbering its members 0 through 8, then one member set to -2, below all the others.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum ServerInvoker : int
    {
        currentSession = 0,
        valuesDisposed = 1,
        urlDisposed = 2,
        messageInitialized = 3,
        nextNames = 4,
        wrapperLength = 5,
        urlCache = 6,
        variableHeader = 7,
        sessionID = 8,
        /// <summary>
        /// Being negative, -2 stays clear of the 0 to 8 run above it.
        /// </summary>
        nameCount = -2,
    }
}
