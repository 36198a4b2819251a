/*
 * Reads a stream of consecutive segments, each with a marker byte, a type byte and a four-byte
 * length. It checks each segment's header and copies the bodies one after another into a
 * BitmapEventArgs through its Write method. The lengths from the headers are returned through an
 * out array. The expected type for each segment index comes from a table filled by BuildFile, and
 * the two other classes only declare fields.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class PfbSegmentSplitter
    {
        /// <summary>
        /// Segments are read in index order from the stream's current position. stream.Length is
        /// read once and narrowed to int, so the stream must support Length.
        /// </summary>
        internal static BitmapEventArgs ExtractControl(Stream stream, out int[] segmentLengths)
        {
            int streamLength = (int)stream.Length;
            int segmentLength = QueueHelper.SearchFile(1427786);
            BitmapEventArgs output = new BitmapEventArgs();
            segmentLengths = new int[QueueHelper.SearchFile(1427790)];
            byte[] segmentTypes = new byte[QueueHelper.SearchFile(1427794)];
            QueueHelper.BuildFile(segmentTypes, 1427798);

            for (int segment = QueueHelper.SearchFile(1427802); segment < QueueHelper.SearchFile(1427858); segment += QueueHelper.SearchFile(1427854))
            {
                // Each ReadByte result is compared with an expected byte; the comparison becomes 0
                // or 1 and is checked against a looked-up number, and a match throws with a
                // message naming the segment index.
                if ((stream.ReadByte() == QueueHelper.SearchFile(1427806) ? 1 : 0) == QueueHelper.SearchFile(1427810))
                {
                    throw new Exception(LineManager.ExtractControl(410678) + segment.ToString() + LineManager.ExtractControl(410695));
                }
                if ((stream.ReadByte() == segmentTypes[segment] ? 1 : 0) == QueueHelper.SearchFile(1427814))
                {
                    throw new Exception(LineManager.ExtractControl(410678) + segment.ToString() + LineManager.ExtractControl(410768));
                }

                // The length is built from four ReadByte calls: the first is taken as is, and each
                // later byte is shifted left by a looked-up amount before being added. The value
                // is stored as read, even for the segment whose body size is computed below.
                segmentLength = stream.ReadByte();
                segmentLength += stream.ReadByte() << QueueHelper.SearchFile(1427818);
                segmentLength += stream.ReadByte() << QueueHelper.SearchFile(1427822);
                segmentLength += stream.ReadByte() << QueueHelper.SearchFile(1427826);
                segmentLengths[segment] = segmentLength;

                int bytesToRead = segmentLength;
                // For one looked-up segment index, the body size is not its stated length. It is
                // the stream length minus a looked-up amount and minus the stated lengths of two
                // segments at looked-up indexes. Example: 1000 − 10 − 200 − 500 = 290 bytes.
                if (segment == QueueHelper.SearchFile(1427830))
                {
                    bytesToRead = streamLength - QueueHelper.SearchFile(1427834) - segmentLengths[QueueHelper.SearchFile(1427838)] - segmentLengths[QueueHelper.SearchFile(1427842)];
                }

                // A negative size or one larger than the bytes left after the current position
                // throws before allocation, so the buffer is never larger than the remaining
                // stream.
                if (bytesToRead < 0 || bytesToRead > stream.Length - stream.Position)
                {
                    throw new Exception("Invalid length for segment " + segment.ToString() + ".");
                }

                byte[] buffer = new byte[bytesToRead];
                // Read may return fewer bytes than asked, so it is called until the segment is full.
                int read = QueueHelper.SearchFile(1427846);
                while (read < buffer.Length)
                {
                    int count = stream.Read(buffer, read, buffer.Length - read);
                    // Read returning zero means the stream ended before the segment was complete,
                    // which throws the same message as a bad length.
                    if (count <= 0)
                    {
                        throw new Exception("Invalid length for segment " + segment.ToString() + ".");
                    }
                    read += count;
                }
                // Each body is passed to Write in one call, so output receives the bodies back to
                // back without their headers.
                output.Write(buffer, QueueHelper.SearchFile(1427850), bytesToRead);
            }

            return output;
        }
    }

    internal class SelectionSerializer
    {
#pragma warning disable 1591
        internal UInt16 keywordsID;
        internal UInt64 windowAvailable;
        internal byte[] firstCategory;
        internal UInt16 lastHandler;
        internal UInt16 previousLock;
        internal UInt16 uriSet;
        internal UInt16 urlCollection;
        internal UInt16 urlLength;
        internal UInt16 firstPropStore;
        internal UInt16 linePosition;
        internal byte managerCache;
        internal byte activeWrapper;
        internal byte nextUrl;
        internal UInt16 activePropStore;
        internal byte rootVariable;
        internal UInt16 versionMap;
        internal UInt16 pathCollection;
        internal byte reasonList;
        internal UInt16 logCount;
        internal UInt16 nodeInitialized;
        internal byte firstValues;
        internal byte categoryCount;
        internal byte cancelAvailable;
        internal byte windowMap;
        internal UInt16 rootReason;
        internal UInt64 wrapperInitialized;
        internal UInt64 lineID;
        internal UInt64 keywordsList;
        internal UInt64 captionPosition;
        internal UInt16 propStoreInitialized;
        internal UInt64 dataMap;
        internal UInt64 activeLog;
        internal UInt64 handlerEnabled;
        internal UInt64 address;
        internal UInt64 captionCache;
        internal UInt64 nodeHeader;
#pragma warning restore
    }

    internal class TreeNodeSerializer
    {
#pragma warning disable 1591
        internal UInt16 keywordsID;
        internal byte[] windowAvailable;
        internal UInt16 firstCategory;
        internal UInt16 lastHandler;
        internal UInt16 previousLock;
        internal UInt16 uriSet;
        internal Int16 urlCollection;
        internal Int16 urlLength;
        internal Int16 firstPropStore;
        internal Int16 linePosition;
        internal Int16 managerCache;
        internal Int16 activeWrapper;
        internal Int16 nextUrl;
#pragma warning restore
    }
}
