/*
 * Holds a second sample reader built on the StubHelper pattern, plus a plain data record.
 * TextFileToken reads from lastHandler.SplitImage at keywordsToken times a row length plus a
 * column offset. PublishPciture fetches one byte, stores it as a double in a work array and hands
 * that array to lastHandler.BuildStub.UncheckLine to fill the output. UnregisterPage decodes a run
 * of samples into byte pairs for two ListPartition values. PathAttribute only holds fields, some
 * of which its constructor sets to constants.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class TextFileToken : StubHelper
    {
        Dictionary<byte, int> nextValues;
        /// <summary>
        /// Work array passed to UncheckLine. Its length is fixed by a constant at construction, and
        /// PublishPciture overwrites one fixed slot on each call.
        /// </summary>
        double[] keywordsToken;

        internal TextFileToken(ImageContext nextValues)
            : base(nextValues)
        {
            this.nextValues = new Dictionary<byte, int>();
            keywordsToken = new double[AspectSettings.DisposeTreeNode(107376)];
        }

        internal override void PublishPciture(int nextValues, int keywordsToken, byte[] addressPosition, int outputCache)
        {
            // This seek uses RebuildDrive directly as the row length and treats nextValues as a
            // byte offset, one source byte per sample.
            int position = keywordsToken * lastHandler.RebuildDrive + nextValues;
            lastHandler.SplitImage.Position = position;
            // ReadByte returns -1 at end of stream, and the byte cast turns that into 255 rather
            // than throwing.
            byte sample = (byte)lastHandler.SplitImage.ReadByte();
            // The raw byte is divided by the value from AllocateQueue before being stored in the
            // work array.
            this.keywordsToken[AspectSettings.DisposeTreeNode(107252)] = sample / AspectSettings.AllocateQueue(107256);
            lastHandler.BuildStub.UncheckLine(this.keywordsToken, AspectSettings.DisposeTreeNode(107264), addressPosition, outputCache);
            // Whatever UncheckLine left at this position is replaced with a constant after the
            // call returns.
            addressPosition[outputCache + AspectSettings.DisposeTreeNode(107268)] = (byte)AspectSettings.DisposeTreeNode(107272);
        }

        internal override void UnregisterPage(int nextValues, int keywordsToken, int addressPosition, byte[] outputCache, int parentValues)
        {
            // buffer stays null and nothing is written when ListPartition matches neither
            // constant.
            byte[] buffer = null;
            int rowLength = 0;
            int partition = lastHandler.ListPartition;
            if (partition == AspectSettings.DisposeTreeNode(107276))
            {
                buffer = new byte[(addressPosition + AspectSettings.DisposeTreeNode(107284)) / AspectSettings.DisposeTreeNode(107288)];
                // For packed samples, the row length in bytes is computed from RebuildDrive rather
                // than used as is. The column offset in the seek is reduced by integer division.
                rowLength = (lastHandler.RebuildDrive + AspectSettings.DisposeTreeNode(107292)) / AspectSettings.DisposeTreeNode(107296);
                lastHandler.SplitImage.Position = keywordsToken * rowLength + nextValues / AspectSettings.DisposeTreeNode(107300);
                lastHandler.SplitImage.Read(buffer, AspectSettings.DisposeTreeNode(107304), buffer.Length);
                for (int i = AspectSettings.DisposeTreeNode(107308); i < addressPosition; i += AspectSettings.DisposeTreeNode(107348))
                {
                    // The source byte and shift come from the loop index i alone, so nextValues
                    // only positions the seek. Each sample is masked, scaled and followed by a
                    // constant byte.
                    outputCache[parentValues] = (byte)((buffer[i / AspectSettings.DisposeTreeNode(107312)] >> (AspectSettings.DisposeTreeNode(107316) - i % AspectSettings.DisposeTreeNode(107320) & AspectSettings.DisposeTreeNode(107324)) & AspectSettings.DisposeTreeNode(107328)) * AspectSettings.DisposeTreeNode(107332));
                    outputCache[parentValues + AspectSettings.DisposeTreeNode(107336)] = (byte)AspectSettings.DisposeTreeNode(107340);
                    // parentValues is a by-value parameter, so advancing it moves the write cursor
                    // only within this call.
                    parentValues += AspectSettings.DisposeTreeNode(107344);
                }
            }
            else if (partition == AspectSettings.DisposeTreeNode(107280))
            {
                buffer = new byte[addressPosition];
                // With one byte per sample, the row length is RebuildDrive and nextValues is used
                // unchanged as the byte offset.
                lastHandler.SplitImage.Position = keywordsToken * lastHandler.RebuildDrive + nextValues;
                lastHandler.SplitImage.Read(buffer, AspectSettings.DisposeTreeNode(107352), buffer.Length);
                for (int i = AspectSettings.DisposeTreeNode(107356); i < addressPosition; i += AspectSettings.DisposeTreeNode(107372))
                {
                    outputCache[parentValues] = buffer[i];
                    outputCache[parentValues + AspectSettings.DisposeTreeNode(107360)] = (byte)AspectSettings.DisposeTreeNode(107364);
                    parentValues += AspectSettings.DisposeTreeNode(107368);
                }
            }
        }
    }
    /// <summary>
    /// Plain record of numeric, flag and reference fields, with no behaviour beyond its
    /// constructor.
    /// </summary>
    internal class PathAttribute
    {
        internal uint nextValues;
        internal uint keywordsToken;
        internal uint addressPosition;
        internal uint outputCache;
        internal uint parentValues;
        internal uint childLock;
        internal bool lastHandler;
        internal double parentPath;
        internal double outputPosition;
        internal double variableLength;
        internal int urlCache;
        internal int namesEnabled;
        internal AspectOptions rootAddress;
        internal bool lockInstance;
        internal uint windowDisposed;
        internal ToolboxConverter captionList;
        internal uint valuesDisposed;
        internal double[] rootUserData;
        internal double line;
        internal uint filterID;
        internal uint userDataToken;
        internal uint sessionHandle;
        internal uint firstValues;
        internal uint fontHeader;
        internal int addressLength;
        internal uint rootUrl;
        internal uint uriSet;
        internal uint nameToken;
        internal int previousWindow;
        internal int queryHandle;
        internal int keywordsAvailable;
        internal int userDataID;
        internal uint messageCollection;
        internal uint timerEnabled;
        internal uint rootGenerator;
        internal uint fontCache;
        internal uint activeUri;
        internal PathAttribute()
        {
            // Only the fields assigned here start with non-default values; the rest stay zero,
            // false or null. lockInstance becomes true exactly when its constant is nonzero.
            lockInstance = AspectSettings.DisposeTreeNode(110974) != 0;
            windowDisposed = (uint)AspectSettings.DisposeTreeNode(110978);
            captionList = null;
            timerEnabled = (uint)AspectSettings.DisposeTreeNode(110982);
            rootAddress = null;
            namesEnabled = AspectSettings.DisposeTreeNode(110986);
            messageCollection = (uint)AspectSettings.DisposeTreeNode(110990);
            nextValues = (uint)AspectSettings.DisposeTreeNode(110994);
            keywordsToken = (uint)AspectSettings.DisposeTreeNode(110998);
            addressPosition = (uint)AspectSettings.DisposeTreeNode(111002);
            outputCache = (uint)AspectSettings.DisposeTreeNode(111006);
            parentValues = (uint)AspectSettings.DisposeTreeNode(111010);
            childLock = (uint)AspectSettings.DisposeTreeNode(111014);
            rootUrl = (uint)AspectSettings.DisposeTreeNode(111018);
            uriSet = (uint)AspectSettings.DisposeTreeNode(111022);
            nameToken = (uint)AspectSettings.DisposeTreeNode(111026);
            activeUri = (uint)AspectSettings.DisposeTreeNode(111030);
        }
    }
}
