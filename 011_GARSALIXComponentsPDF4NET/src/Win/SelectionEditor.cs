/*
 * Holds a zero-filled 512-byte state table that ImageType.EditActivator indexes by context.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SelectionEditor
    {
        internal byte[] userDataAvailable = new byte[512];
    }
}
