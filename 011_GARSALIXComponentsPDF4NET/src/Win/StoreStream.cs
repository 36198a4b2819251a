/*
 * Reads one record at the current position, with a layout that depends on the arguments: an
 * optional leading value, then zero, one or two ConnectionSet blocks. It reads in place and never
 * seeks, so callers can read records back to back.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class StoreStream : OtfTable
    {
        private ushort pathLength;
        private ConnectionSet dataPosition;
        private ConnectionSet childSyncObject;

        internal static StoreStream ExtractToolbox(System.IO.Stream lastTimer, bool reasonCount, ushort sessionList, ushort categoryList)
        {
            StoreStream stream = new StoreStream();
            // PcitureEventArgs passes false here, so its records have no leading value.
            if (reasonCount)
            {
                stream.pathLength = OtfTable.ExtractView(lastTimer, ref stream.isValid);
            }
            if (sessionList != 0)
            {
                stream.dataPosition = ConnectionSet.ExtractToolbox(lastTimer);
            }
            if (categoryList != 0)
            {
                stream.childSyncObject = ConnectionSet.ExtractToolbox(lastTimer);
            }
            return stream;
        }
    }
}
