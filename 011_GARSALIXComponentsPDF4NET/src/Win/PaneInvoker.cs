/*
 * Int enum of 24 members numbered 0 through 23 in declaration order, with no gaps or repeated
 * values.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum PaneInvoker : int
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
        /// <summary>
        /// idID at 23 is the highest value; casting a larger int still succeeds but yields no named
        /// member.
        /// </summary>
        idID = 23,
    }
}
