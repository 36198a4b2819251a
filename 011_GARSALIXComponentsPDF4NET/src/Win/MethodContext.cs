/*
 * Int enum numbering its members 0 through 30 in declaration order, plus one final member that
 * reuses an earlier value.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum MethodContext : int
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
        nameCount = 9,
        childQuery = 10,
        lastName = 11,
        lineID = 12,
        nameInstance = 13,
        currentData = 14,
        idToken = 15,
        cancelInstance = 16,
        versionLength = 17,
        lastOptions = 18,
        containerLength = 19,
        timer = 20,
        uriID = 21,
        pathCollection = 22,
        idID = 23,
        dataDisposed = 24,
        nextId = 25,
        childPropStore = 26,
        firstFont = 27,
        windowCollection = 28,
        currentNode = 29,
        colorEnabled = 30,
        /// <summary>
        /// addressCache equals uriID at 21, so the two compare equal and ToString on 21 may give
        /// either name.
        /// </summary>
        addressCache = 21,
    }
}
