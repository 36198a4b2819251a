/*
 * Reads one fixed-layout record of eight values in place, starting at the stream's current
 * position. Four values go through CheckActivity into short fields and four through ExtractView.
 * The stream is left just past the record, so callers such as Server and StoreStream can read
 * records back to back.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class ConnectionSet : OtfTable
    {
        private short lastAddress;
        private short rootLog;
        private short propStoreEnabled;
        private short timerHandle;

        internal static ConnectionSet ExtractToolbox(System.IO.Stream lastTimer)
        {
            ConnectionSet set = new ConnectionSet();
            set.lastAddress = CheckActivity(lastTimer, ref set.isValid);
            set.rootLog = CheckActivity(lastTimer, ref set.isValid);
            set.propStoreEnabled = CheckActivity(lastTimer, ref set.isValid);
            set.timerHandle = CheckActivity(lastTimer, ref set.isValid);
            // These four reads move the stream to the end of the record, which callers reading
            // records in sequence depend on.
            ushort firstOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort secondOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort thirdOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort fourthOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            return set;
        }
    }
}
