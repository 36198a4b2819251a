/*
 * Holds named short and int constants in a struct with no fields or methods. The short members are
 * mostly negative, from -177 (colorHandle) up to -39 (messageToken), with three small positives:
 * 1, 2 and 6. The int members are small non-negative values, except for three that equal 65535.
 * Every member is a const, so its value is copied into each use site when that site is compiled.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal struct AssemblyDictionary
    {
        internal const short cancelToken = -173;

        /// <summary>
        /// Several members share a value, such as the int members equal to 0, 1 or 2. A comparison
        /// against one of those names also matches the others.
        /// </summary>
        internal const short firstWrapper = -174;

        internal const short containerSet = -156;

        internal const short reasonInstance = -157;

        internal const short messageToken = -39;

        internal const short activeSyncObject = -110;

        internal const short pathList = 2;

        internal const int childData = 2;

        internal const int address = 1;

        internal const int activeData = 38;

        /// <summary>
        /// timerCache, valuesLength and generatorEnabled all hold 65535 (0xFFFF). That is above
        /// short.MaxValue (32767), so these three could not be short like the negative codes.
        /// </summary>
        internal const int timerCache = 65535;

        internal const int valuesLength = 65535;

        internal const short currentVersion = -169;

        internal const short firstNode = -168;

        internal const short wrapperSet = -161;

        internal const short valuesCache = -160;

        internal const short dataHandle = -159;

        internal const int generatorEnabled = 65535;

        internal const short timerInitialized = -163;

        internal const short windowHandle = -164;

        internal const short parentOptions = 1;

        internal const short windowID = -162;

        internal const int lastUri = 0;

        internal const int filterLength = 1;

        internal const int nextMessage = 2;

        internal const int windowToken = 8;

        internal const int previousMessage = 1;

        internal const int urlInstance = 4;

        internal const int idInitialized = 2;

        internal const int variableList = 16;

        internal const short pathAvailable = -175;

        internal const short colorHandle = -177;

        internal const short optionsEnabled = -109;

        internal const short uriCollection = -111;

        internal const short cancelAvailable = 6;

        internal const short outputAvailable = -112;

        internal const int handlerCollection = 31;

        internal const int valuesSet = 3;

        internal const int caption = 7;

        internal const int addressCollection = 5;

        internal const int previousPropStore = 0;

        internal const int containerAvailable = 1;

        internal const int nextSyncObject = 2;

        internal const int keywords = 0;

        internal const int messageCache = 7;

        internal const short queryToken = -171;
    }
}
