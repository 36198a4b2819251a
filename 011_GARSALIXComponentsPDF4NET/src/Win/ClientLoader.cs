/*
 * Stores a loader's starting state. The constructor copies six arguments into fields and derives
 * one byte count from them. The other fields and the byte constants 0 to 12 are only declared here
 * and are not set by the constructor.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// internal class ClientLoader
    /// </summary>
    internal partial class ClientLoader
    {
        private System.Int32 [] windowToken;
        private int lastUri;
        private int filterLength;
        private ClientLoader.EditorSet windowID;
        private int urlInstance;
        private int idInitialized;
        private int variableList;
        private int pathAvailable;
        private int colorHandle;
        private int optionsEnabled;
        private int cancelAvailable;
        private int handlerCollection;
        private int valuesSet;
        private PathScope outputAvailable;
        private int cancelToken;
        private int firstWrapper;
        private int containerSet;
        private List<byte []> reasonInstance;
        private int messageToken;
        private int activeSyncObject;
        private byte[] pathList;
        private byte[] uriCollection;
        private byte[] caption;
        private int nextMessage;
        private int previousMessage;
        
        private const int childData = 1;
        private const byte address = 0;
        private const byte activeData = 1;
        private const byte timerCache = 2;
        private const byte valuesLength = 3;
        private const byte currentVersion = 4;
        private const byte firstNode = 5;
        private const byte wrapperSet = 6;
        private const byte valuesCache = 7;
        private const byte dataHandle = 8;
        private const byte generatorEnabled = 9;
        private const byte timerInitialized = 10;
        private const byte windowHandle = 11;
        private const byte parentOptions = 12;

        /// <summary>
        /// Each argument lands in the field named after the next parameter: cancelToken goes to
        /// outputAvailable, firstWrapper to cancelToken, and so on. Callers must therefore pass
        /// arguments by position, not by matching names.
        /// </summary>
        internal ClientLoader(PathScope cancelToken, int firstWrapper, int containerSet, int reasonInstance, List<byte []> messageToken, int activeSyncObject)
        {
            this.outputAvailable = cancelToken;
            this.cancelToken = firstWrapper;
            this.firstWrapper = containerSet;
            this.containerSet = reasonInstance;
            // Only the list reference is stored, so later changes the caller makes to that list
            // show through reasonInstance.
            this.reasonInstance = messageToken;
            this.messageToken = activeSyncObject;
            // Ceiling division by 8 gives the bytes needed for firstWrapper bits. For example, 10
            // gives 17 / 8 = 2, 16 gives 23 / 8 = 2, and 0 gives 0.
            this.activeSyncObject = (firstWrapper + 7)/8;
        }
    }
}
