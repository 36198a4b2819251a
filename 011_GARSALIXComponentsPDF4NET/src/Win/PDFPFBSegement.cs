/*
 * Reads a binary font file through EditorDesigner into a ToolboxDesigner. DisablePackage first
 * reads a fixed header into VectorInvoker from the stream's current position. It then seeks to
 * three absolute offsets taken from that header: a block read into EditorStack, a zero-terminated
 * name, and a run of widths covering the header's first-to-last character range. The header must
 * be read first because every later seek depends on its offsets. The collected values are mapped
 * onto designer properties, and some bounding-box and stem values are derived from fixed margins
 * or constants.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using System.Drawing.Imaging;
using GARSALIX.Components.PDF4NET.Core;
using System.Resources;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Plain holder for the header that ConnectBuilder fills. DisablePackage reads nine of its
    /// fields: captionSet, containerLength, namesLength, line, keywordsSet, wrapperDisposed,
    /// valuesID, nextCategory and generatorInstance.
    /// </summary>
    class VectorInvoker
    {
        internal ushort lastTimer;
        internal ulong reasonCount;
        internal byte[] sessionList;

        internal ushort categoryList;
        internal ushort handlerAvailable;
        internal ushort currentData;
        internal ushort lastFilter;
        internal ushort captionSet;
        internal ushort urlInitialized;
        internal ushort keywordsToken;
        internal byte currentSyncObject;
        internal byte versionHandle;
        internal byte uriCache;
        internal ushort wrapperEnabled;
        internal byte timerCollection;
        internal ushort handlerEnabled;
        internal ushort messageSet;
        internal byte containerLength;
        internal ushort namesLength;
        internal ushort line;
        internal byte keywordsSet;
        internal byte wrapperDisposed;
        internal byte parentReason;
        internal byte cancelAvailable;
        internal ushort keywordsCollection;

        internal ulong windowInstance;
        internal ulong currentHandler;
        internal ulong activeUrl;
        internal ulong lineAvailable;

        internal ushort dataSet;
        internal ulong valuesID;
        internal ulong nextCategory;
        internal ulong parentSession;
        internal ulong nameInstance;
        internal ulong logSet;
        internal ulong generatorInstance;
    }
    class NodeFactory
    {
        protected string lastTimer;

        /// <summary>
        /// The file name is kept as the source of a fallback font name when the file's own name
        /// field is empty.
        /// </summary>
        internal NodeFactory(string fileName)
        {
            this.lastTimer = fileName;
        }

        internal ToolboxDesigner DisablePackage(Stream stream)
        {
            EditorDesigner xCReader = new EditorDesigner(stream);

            VectorInvoker xHeader = this.ConnectBuilder(xCReader);

            EditorStack xFontMatrix = this.FindConnection(xCReader, (long)xHeader.valuesID);

            string xFontName = this.ReduceStore(xCReader, (long)xHeader.generatorInstance);
            // An empty stored name is replaced by the part of the file name after the last
            // occurrence of one separator string and before the last occurrence of another. If a
            // separator is absent, the start or end of the name is used instead; an end that falls
            // before the start makes Substring throw.
            if (xFontName == "")
            {
                xFontName = this.lastTimer;
                int start = xFontName.LastIndexOf(FileAttribute.DisablePackage(70482));
                start = start == -1 ? 0 : start + 1;
                int end = xFontName.LastIndexOf(FileAttribute.DisablePackage(24372));
                end = end == -1 ? xFontName.Length : end;
                xFontName = xFontName.Substring(start, end - start);
            }
            
            int[] xCharWidth = this.ListBuilder(
                xCReader,
                (long)xHeader.nextCategory,
                xHeader.keywordsSet,
                xHeader.wrapperDisposed);


            ToolboxDesigner xFontMetrics = new ToolboxDesigner();

            //Fill FontMetrics
            xFontMetrics.OpenPage = xFontName;
            // Fixed pitch is true when bit 0 of containerLength is clear, or when namesLength
            // equals line.
            xFontMetrics.PrintContext = ((xHeader.containerLength & 1) == 0)
                || xHeader.namesLength == xHeader.line;
            xFontMetrics.BatchBuildNode = xHeader.captionSet;
            xFontMetrics.DeleteBitmap = xFontMatrix.sessionList;
            xFontMetrics.RemoveToolbox = xFontMatrix.currentData;
            xFontMetrics.JoinDrive = new double[] {
                xFontMetrics.PrintContext ? -20 : -100, //fixed minxx.
                -(xFontMatrix.currentData + 5), //fixed miny
                xHeader.line + 10,//fixed maxx
                xHeader.captionSet + 5//fixed maxy
            };
            // The stored value is divided by ten in float arithmetic, so 120 becomes 12.
            xFontMetrics.JoinPlugin = xFontMatrix.lastFilter / 10f;
            xFontMetrics.CleanResource = 80;
            xFontMetrics.CheckMenuItem = xFontMatrix.categoryList;
            xFontMetrics.UnregisterPartition = xHeader.keywordsSet;
            xFontMetrics.OrderDrive = xHeader.wrapperDisposed;

            double blankChar = 0;
            // Code i maps to array index i - keywordsSet. With a range of 32 to 255, 224 widths
            // are copied and index 0 holds code 32. The width at code 32 also becomes the space
            // width, which stays 0 when the range does not include 32.
            for (int i = xHeader.keywordsSet; i <= xHeader.wrapperDisposed; i++)
            {
                xFontMetrics.FreePage[i] = (double)xCharWidth[i - xHeader.keywordsSet];
                if (i == 32)
                {
                    blankChar = xCharWidth[i - xHeader.keywordsSet];
                }
            }
            xFontMetrics.PublishEditor = blankChar;

            return xFontMetrics;
        }

        /// <summary>
        /// The initializer's assignments run top to bottom, so their order is the order in which
        /// the fields are consumed from the stream; moving one shifts every field after it.
        /// </summary>
        VectorInvoker ConnectBuilder(EditorSite reader)
        {
            VectorInvoker vibx = new VectorInvoker
            {
                lastTimer = reader.FindConnection(),
                reasonCount = reader.ListBuilder(),
                sessionList = reader.ConnectTemplate(60),
                categoryList = reader.FindConnection(),
                handlerAvailable = reader.FindConnection(),
                currentData = reader.FindConnection(),
                lastFilter = reader.FindConnection(),
                captionSet = reader.FindConnection(),
                urlInitialized = reader.FindConnection(),
                keywordsToken = reader.FindConnection(),
                currentSyncObject = (byte)reader.QuoteAssistant(),
                versionHandle = (byte)reader.QuoteAssistant(),
                uriCache = (byte)reader.QuoteAssistant(),
                wrapperEnabled = reader.FindConnection(),
                timerCollection = (byte)reader.QuoteAssistant(),
                handlerEnabled = reader.FindConnection(),
                messageSet = reader.FindConnection(),
                containerLength = (byte)reader.QuoteAssistant(),
                namesLength = reader.FindConnection(),
                line = reader.FindConnection(),
                keywordsSet = (byte)reader.QuoteAssistant(),
                wrapperDisposed = (byte)reader.QuoteAssistant(),
                parentReason = (byte)reader.QuoteAssistant(),
                cancelAvailable = (byte)reader.QuoteAssistant(),
                keywordsCollection = reader.FindConnection(),
                windowInstance = reader.ListBuilder(),
                currentHandler = reader.ListBuilder(),
                activeUrl = reader.ListBuilder(),
                lineAvailable = reader.ListBuilder(),
                dataSet = reader.FindConnection(),
                valuesID = reader.ListBuilder(),
                nextCategory = reader.ListBuilder(),
                parentSession = reader.ListBuilder(),
                nameInstance = reader.ListBuilder(),
                logSet = reader.ListBuilder(),
                generatorInstance = reader.ListBuilder()
            };
            return vibx;
        }

        /// <summary>
        /// The seek offset is absolute from the start of the stream. Of the fields read here,
        /// DisablePackage uses sessionList, categoryList, currentData and lastFilter.
        /// </summary>
        EditorStack FindConnection(EditorSite reader, long offset)
        {
            reader.PrintQueue.Seek(
                     offset,
                     SeekOrigin.Begin);

            EditorStack ffbx = new EditorStack
            {
                lastTimer = reader.FindConnection(),
                reasonCount = reader.ConnectTemplate(12),
                sessionList = reader.FindConnection(),
                categoryList = reader.FindConnection(),
                handlerAvailable = reader.FindConnection(),
                currentData = reader.FindConnection(),
                lastFilter = reader.ConnectBuilder(),
                captionSet = reader.ConnectBuilder(),
                urlInitialized = reader.ConnectBuilder(),
                keywordsToken = reader.ConnectBuilder(),
                currentSyncObject = reader.ConnectBuilder(),
                versionHandle = reader.ConnectBuilder(),
                uriCache = reader.ConnectBuilder()
            };
            return ffbx;
        }

        /// <summary>
        /// Reads a fixed 256-byte field and decodes the bytes before the first zero, or all 256
        /// bytes when no zero is present. A zero first byte returns "", which triggers the
        /// file-name fallback in DisablePackage.
        /// </summary>
        string ReduceStore(EditorSite reader, long offset)
        {
            //read name.
            reader.PrintQueue.Seek(
                offset,
                SeekOrigin.Begin);

            byte[] nameByteArray = reader.ConnectTemplate(256);
            int i = 0;
            for (i = 0; i < 256; i++)
            {
                if (nameByteArray[i] == 0)
                {
                    break;
                }
            }
            string fontName = TreeNodeTable.ReduceAction.ListPciture(nameByteArray, 0, i);
            return fontName;
        }

        /// <summary>
        /// Returns one width per code from firstChar to lastChar inclusive, read in sequence after
        /// the seek, with index 0 holding firstChar. When lastChar is below firstChar - 1, the
        /// computed length is negative and the array allocation throws.
        /// </summary>
        int[] ListBuilder(EditorSite reader, long offset, byte firstChar, byte lastChar)
        {
            //read char width.
            int[] wxarray = new int[lastChar - firstChar + 1];
            long position = reader.PrintQueue.Seek(
                         offset,
                         SeekOrigin.Begin);


            for (int i = 0; i < wxarray.Length; i++)
            {
                wxarray[i] = reader.FindConnection();
            }

            return wxarray;
        }
    }
}
