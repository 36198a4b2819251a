/*
 * Reads three consecutive ushort values from the stream's current position and exposes them
 * through read-only properties. No seek takes place, so the caller must position the stream first;
 * the stream is left just after the third value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class BookmarkCollection : PcitureCollection
    {
        private ushort reasonHeader;
        private ushort generatorAvailable;
        private ushort lineAvailable;

        internal BookmarkCollection()
        {
        }

        internal ushort OrderStub
        {
            get { return reasonHeader; }
        }

        internal ushort CloneEmulator
        {
            get { return generatorAvailable; }
        }

        internal ushort CloneControl
        {
            get { return lineAvailable; }
        }

        internal static BookmarkCollection ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized)
        {
            BookmarkCollection e = new BookmarkCollection() ;
            // The check is skipped when the declared length is at or below the threshold.
            // Otherwise HideImage depends on whether that many bytes from the current position
            // would pass the end of the stream.
            if (colorInitialized > (uint)FileStream.ProcessOutline(1433379))
            {
                e.HideImage = (wrapperSet.Position + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1433383);
            }

            e.reasonHeader = PcitureCollection.ExitNetwork(wrapperSet, ref e.lockLength);
            e.generatorAvailable = PcitureCollection.ExitNetwork(wrapperSet, ref e.lockLength);
            e.lineAvailable = PcitureCollection.ExitNetwork(wrapperSet, ref e.lockLength);
            return e;
        }
    }
}
