/*
 * Builds a two-byte DriveStack from the tag byte of QueueQueue.variableHeader and a 0 byte, and
 * PrintPlugin reports that fixed size of 2.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ToolbarDictionary : DriveStack
    {
        internal ToolbarDictionary()
        {
            dataHeader = QueueQueue.variableHeader;
            uriHeader = new byte[] { (byte)dataHeader, 0 };
            pathDisposed = true;
        }

        internal override int PrintPlugin()
        {
            return 2;
        }
    }
}
