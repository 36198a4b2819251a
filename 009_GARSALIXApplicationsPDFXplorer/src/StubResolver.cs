/*
 * Reads two consecutive ushort values from the stream's current position, after the usual
 * HideImage length check, and exposes them through read-only properties. No seek takes place, so
 * the caller positions the stream first; the stream ends just after the second value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class StubResolver : PcitureCollection
    {
        private ushort reasonHeader;
        private ushort pathAvailable;

        internal StubResolver()
        {
        }

        internal ushort OrderStub
        {
            get { return reasonHeader; }
        }

        internal ushort EnableBuilder
        {
            get { return pathAvailable; }
        }

        internal static StubResolver ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized)
        {
            StubResolver e = new StubResolver() ;
            // The check is skipped when the declared length is at or below the threshold.
            // Otherwise HideImage depends on whether that many bytes from the current position
            // would pass the end of the stream.
            if (colorInitialized > (uint)FileStream.ProcessOutline(1433387))
            {
                e.HideImage = (wrapperSet.Position + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1433391);
            }

            e.reasonHeader = PcitureCollection.ExitNetwork(wrapperSet, ref e.lockLength);
            e.pathAvailable = PcitureCollection.ExitNetwork(wrapperSet, ref e.lockLength);
            return e;
        }
    }
}
