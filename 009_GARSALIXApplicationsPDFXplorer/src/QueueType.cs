/*
 * Reads two ushorts and a uint length into a QueueType, then reads a byte payload of that length,
 * clamped to the bytes left in the stream. Because of the clamp, a declared length larger than the
 * stream can never allocate more than what remains.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    public class QueueType : ViewFactory
    {
        #region Init generated values
        internal QueueType()
            : base()
        {
        }
        #endregion

        internal ushort EnableNetwork { get { return firstCaption; } set { firstCaption = value; } }

        internal ushort SavePartition { get { return filterPosition; } set { filterPosition = value; } }

        internal uint SearchDisk { get { return optionsToken; } set { optionsToken = value; } }

        internal byte[] BuildDialog { get { return colorCount; } set { colorCount = value; } }

        ushort firstCaption;
        ushort filterPosition;
        uint optionsToken;
        byte[] colorCount;

        internal static QueueType UpdateXmlFile(Stream keywordsID, int windowAvailable)
        {
            QueueType dictionaryTree = new QueueType();

            // Sets the truncation flag from the declared length before any field is read.
            if (windowAvailable > QueueHelper.SearchFile(1661794))
                dictionaryTree.ConnectNode = (keywordsID.Position + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661798);

            dictionaryTree.firstCaption = AllocateOptions(keywordsID, ref dictionaryTree.logToken);
            dictionaryTree.filterPosition = AllocateOptions(keywordsID, ref dictionaryTree.logToken);
            dictionaryTree.optionsToken = UnregisterAction(keywordsID, ref dictionaryTree.logToken);
            // For example, Length 1000 and Position 700 leave 300 bytes, so a declared
            // optionsToken of 500 yields a 300-byte array.
            long remainingBytes = keywordsID.Length - keywordsID.Position;
            if (remainingBytes < 0)
                remainingBytes = 0;
            dictionaryTree.colorCount = new byte[dictionaryTree.optionsToken <= remainingBytes ? dictionaryTree.optionsToken : remainingBytes];
            // GenerateNode fills the array from the current position, directly after the uint
            // length.
            GenerateNode(keywordsID, dictionaryTree.colorCount, ref dictionaryTree.logToken);
            return dictionaryTree;
        }
    }
}
