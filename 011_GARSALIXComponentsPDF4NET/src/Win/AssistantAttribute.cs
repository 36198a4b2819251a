/*
 * Groups integer constants on a struct with no instance members, so code reads them through the
 * type name and the compiler substitutes their values into the calling code.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    struct AssistantAttribute
    {
        internal const int userDataAvailable = 1651532643;
        internal const int uriDisposed = 1919251299;
        internal const int currentNode = 1667523942;
        internal const int dataHandle = 1668246642;
        internal const int categoryEnabled = 1668112752;
        internal const int handlerSet = 1785737827;
        /// <summary>
        /// syncObjectDisposed, categoryInstance and reasonAvailable all equal 0, and optionsCount
        /// and urlInitialized both equal 1, so a compared value alone cannot tell these names
        /// apart.
        /// </summary>
        internal const int syncObjectDisposed = 0;
        internal const int lastTimer = 0x11;
        internal const int handlerPosition = 0x10;
        internal const int optionsCount = 0x1;        
        internal const int categoryInstance = 0x0;        
        internal const int variableID = 1919251300;
        internal const int lockAvailable = 1718909296;
        internal const int valuesInitialized = 1785737760;
        internal const int querySet = 1768449138;
        internal const int handlerLength = 7;
        internal const int reasonAvailable = 0;
        internal const int urlInitialized = 0x1;
        internal const int firstLog = 0x00000100;
        internal const int reasonHandle = 1685074537;
        internal const int firstFilter = 1785737832;
        internal const int path = 1783636000;
        internal const int syncObjectMap = 1885564018;
        internal const int currentColor = 1920099697;  
        internal const int parentFont = 1919251232; 
        internal const int handlerEnabled = 1970433056;
        internal const int urlHeader = 1970628964;
        internal const int namesList = 1969843814;
        internal const int childManager = 1969451892;
        internal const int messageHandle = 2020437024;
    }
}
