/*
 * Stores the arguments passed to a ContextSet: a DirectoryType, three integers, a list of byte
 * arrays and one more integer. The constructor also derives a byte count from the first integer
 * argument. Each argument lands in a field whose name differs from its parameter name.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal partial class ContextSet
    {
        /// <summary>
        /// Filled from the constructor's valuesDisposed argument, the same value that wrapperLength
        /// is derived from.
        /// </summary>
        private int currentSession;
        private int valuesDisposed;
        private int urlDisposed;
        /// <summary>
        /// Keeps the caller's list reference itself, so later changes the caller makes to the list
        /// show up here.
        /// </summary>
        private List<byte[]> messageInitialized;
        private int nextNames;
        private int wrapperLength;
        private byte[] urlCache;
        private bool variableHeader;
        private const int sessionID = 1;
        private const byte nameCount = 0;
        private const byte childQuery = 1;
        private const byte lastName = 2;
        private const byte lineID = 3;
        private const byte nameInstance = 4;
        private const byte currentData = 5;
        private const byte idToken = 6;
        private const byte cancelInstance = 7;
        private const byte versionLength = 8;
        private const byte lastOptions = 9;
        private const byte containerLength = 10;
        private const byte timer = 11;
        private const byte uriID = 12;
        private int pathCollection;
        private int idID;
        private int dataDisposed;
        private int[] nextId;
        private int childPropStore;
        private int firstFont;
        private int windowCollection;
        private int currentNode;
        private int colorEnabled;
        private int addressCache;
        private int queryCollection;
        private byte[] dataList;
        private int messageLength;
        private DirectoryType urlMap;
        private int generatorLength;
        private int keywordsDisposed;
        private byte[] lastVersion;

        /// <summary>
        /// The constructor ignores parameter names. The first argument fills urlMap, the second
        /// currentSession, the third valuesDisposed, and so on down the list.
        /// </summary>
        internal ContextSet(DirectoryType currentSession, int valuesDisposed, int urlDisposed, int messageInitialized, List<byte[]> nextNames, int wrapperLength)
        {
            this.urlMap = currentSession;
            this.currentSession = valuesDisposed;
            this.valuesDisposed = urlDisposed;
            this.urlDisposed = messageInitialized;
            this.messageInitialized = nextNames;
            this.nextNames = wrapperLength;
            this.variableHeader = false;
            // Ceiling division by 8 turns a bit count into whole bytes. For example, 9 gives
            // (9+7)/8 = 2, 8 gives 1 and 0 gives 0. A value within 7 of int.MaxValue wraps
            // negative when unchecked.
            this.wrapperLength = (valuesDisposed + 7) / 8;
        }
    }
}
