/*
 * Sets up the state for reading TIFF strip data. The constructor stores the compression kind,
 * image width and height, rows per strip, the list of strip byte arrays and the fill order. It
 * then derives how many bytes one row of width bits takes. All other fields keep their default
 * values here.
 */
using GARSALIX.Components.PDF4NET.Imaging.Tiff;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal partial class TiffCcittDecoder {
        private int activeManager;
        private int parentSyncObject;
        private int currentHandler;
        private List<byte[]> variableInstance;
        private int parentUri;
        private int filterMap;
        private byte[] valuesPosition;
        private bool lastCaption;

        private const int addressInitialized = 1;

        private const byte generatorHeader = 0;
        private const byte fontSet = 1;
        private const byte reason = 2;
        private const byte containerToken = 3;
        private const byte firstColor = 4;
        private const byte wrapperHeader = 5;
        private const byte keywordsAvailable = 6;
        private const byte colorPosition = 7;
        private const byte rootFilter = 8;
        private const byte nameSet = 9;
        private const byte userDataDisposed = 10;
        private const byte versionToken = 11;
        private const byte firstUri = 12;

        private int lastSession;
        private int namesLength;
        private int optionsHeader;
        private int[] optionsID;
        private int variableLength;
        private int logInstance;
        private int messageHandle;
        private int variableMap;
        private int pathHeader;
        private int filterID;
        private int activeVersion;
        private byte[] childNode;
        private int wrapperInitialized;
        private TiffCompression optionsToken;
        private int syncObjectToken;
        private int categoryPosition;
        private byte[] pathInstance;

        internal TiffCcittDecoder(
            TiffCompression compression,
            int width,
            int height,
            int rowsPerStrip,
            List<byte[]> strips,
            int fillOrder
            )
        {
            this.optionsToken = compression;
            this.activeManager = width;
            this.parentSyncObject = height;
            this.currentHandler = rowsPerStrip;
            // Only the list reference is stored, so later changes the caller makes to the list or
            // its arrays are seen through this field.
            this.variableInstance = strips;
            this.parentUri = fillOrder;
            this.lastCaption = false;
            // Number of bytes that hold width bits, rounded up to a whole byte. For example, width
            // 10 gives (10 + 7) / 8 = 2, and width 16 also gives 2.
            this.filterMap = (width + 7) / 8;
        }
    }
}
