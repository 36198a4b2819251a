/*
 * Parses an AssemblyFactory record: a uint and two ushort header fields, then an array of
 * PackageTree entries whose count is the first ushort. Each entry is given this record's start
 * position, so its internal offset resolves against this record and not against the entry's own
 * position.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class AssemblyFactory : ViewFactory
    {
        #region Init generated values
        internal AssemblyFactory()
            : base()
        {
            keywordsCount = QueueHelper.SearchFile(1661774);
        }
        #endregion

        internal uint ToggleFunction { get { return lockAvailable; } set { lockAvailable = value; } }

        internal ushort ReplaceActivator { get { return messageInstance; } set { messageInstance = value; } }

        internal ushort SplitDatabase { get { return categoryCount; } set { categoryCount = value; } }

        internal PackageTree[] OrderMethod { get { return childTimer; } set { childTimer = value; } }

        uint lockAvailable;
        ushort messageInstance;
        ushort categoryCount;
        PackageTree[] childTimer;

        internal static AssemblyFactory UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            AssemblyFactory memberFactory = new AssemblyFactory();

            // Same truncation flag as the other parsers, computed here before any header field has
            // been read.
            if (windowAvailable > (uint)QueueHelper.SearchFile(1661754))
                memberFactory.ConnectNode = (keywordsID.Position + (long)windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661758);

            // Nothing moves the stream between the ConnectNode check and this line, so this is
            // still the record's start.
            long firstCategory = keywordsID.Position;
            memberFactory.lockAvailable = UnregisterAction(keywordsID, ref memberFactory.logToken);
            memberFactory.messageInstance = AllocateOptions(keywordsID, ref memberFactory.logToken);
            memberFactory.categoryCount = AllocateOptions(keywordsID, ref memberFactory.logToken);
            // The count is a ushort, so 0 to 65535 entries; a zero count gives an empty array and
            // the loop body never runs.
            memberFactory.childTimer = new PackageTree[memberFactory.messageInstance];
            for (int i = QueueHelper.SearchFile(1661762); i < memberFactory.messageInstance; i += QueueHelper.SearchFile(1661770))
            {
                // PackageTree seeks to its own sub-record before it returns, so the next iteration
                // reads from where that nested parse stopped, not from directly after this entry's
                // three uints.
                memberFactory.childTimer[i] = PackageTree.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1661766), firstCategory);
            }

            return memberFactory;
        }
    }
}
