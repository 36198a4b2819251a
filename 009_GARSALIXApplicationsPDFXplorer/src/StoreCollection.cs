/*
 * Copies up to windowAvailable bytes from the stream's current position into the inherited
 * sessionCollection buffer, clamped to the bytes left in the stream. It also sets ConnectNode when
 * the declared length would pass the stream's end.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
using System.ComponentModel;
namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StoreCollection : ViewFactory
    {
        #region Init generated values
        internal StoreCollection()
            : base()
        {
            keywordsCount = QueueHelper.SearchFile(1661974);
        }
        #endregion

        internal uint ToggleFunction { get { return lockAvailable; } set { lockAvailable = value; } }

        internal ushort OrderImage { get { return activeNode; } set { activeNode = value; } }

        uint lockAvailable;
        ushort activeNode;

        internal static StoreCollection UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            long firstCategory = keywordsID.Position;
            StoreCollection methodTarget = new StoreCollection();

            // The flag compares Position + windowAvailable with Length, using a long so the sum
            // cannot wrap.
            if (windowAvailable > (uint)QueueHelper.SearchFile(1661962))
                methodTarget.ConnectNode = (keywordsID.Position + (long)windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661966);

            // Create temp buffer and read content into it
            long remainingBytes = keywordsID.Length - keywordsID.Position;
            if (remainingBytes < 0)
                remainingBytes = 0;
            // For example, windowAvailable 64 with 40 bytes left gives a 40-byte buffer; with the
            // position at or past the end it gives 0.
            int bufferLength = (int)(windowAvailable <= remainingBytes ? windowAvailable : remainingBytes);
            methodTarget.sessionCollection = new byte[bufferLength];
            // Reads into the buffer starting at an index given by SearchFile, for bufferLength
            // bytes.
            keywordsID.Read(methodTarget.sessionCollection, QueueHelper.SearchFile(1661970), bufferLength);
            return methodTarget;
        }
    }
}
