/*
 * Holds the working state of a partial class whose fields are filled in elsewhere, plus a
 * constructor that only captures its arguments and derives one count. The constructor stores a
 * StoreScope, four integers and a list of byte arrays, clears the categoryHandle flag, and rounds
 * one integer up to a multiple of eight.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    partial class EmulatorSite
    {
        int cancelCache;
        int messageLength;
        int versionEnabled;
        List<byte[]> optionsHeader;
        int childName;
        int parentCaption;
        byte[] pathList;
        const int rootData = 1;
        const byte addressCount = 0;
        const byte rootId = 1;
        const byte firstTimer = 2;
        const byte parentData = 3;
        const byte dataLength = 4;
        const byte activeOptions = 5;
        const byte lineID = 6;
        const byte generatorEnabled = 7;
        const byte containerEnabled = 8;
        const byte uriCache = 9;
        const byte nameCollection = 10;
        const byte previousQuery = 11;
        const byte messageInitialized = 12;
        int firstUri;
        int managerCache;
        int variableMap;
        int[] generatorAvailable;
        int outputPosition;
        int lastUri;
        int uriID;
        int addressLength;
        int containerList;
        int firstLog;
        int wrapperMap;

        byte[] childCategory;

        int logCache;
        StoreScope filterInitialized;

        int captionPosition;
        bool categoryHandle;
        byte[] windowHeader;
        int categoryCache;

        internal EmulatorSite(StoreScope cancelCache, int messageLength, int versionEnabled, int optionsHeader, List<byte[]> childName, int parentCaption)
        {
            // Arguments are stored by position, not by matching name: the parameter called
            // messageLength goes into cancelCache, and parentCaption goes into childName.
            this.filterInitialized = cancelCache;
            this.cancelCache = messageLength;
            this.messageLength = versionEnabled;
            this.versionEnabled = optionsHeader;
            this.optionsHeader = childName;
            this.childName = parentCaption;
            this.categoryHandle = false;
            // Ceiling division by eight on the messageLength parameter, not the field of that
            // name: 9 gives 2, 8 gives 1, 0 gives 0.
            this.parentCaption = (messageLength + 7) / 8;
        }
    }
}
