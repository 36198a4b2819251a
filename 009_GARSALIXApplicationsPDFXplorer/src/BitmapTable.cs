/*
 * Parses a header record and then an array of AddinDesigner records that sit at a relative offset.
 * It reads an offset, two uint fields, another uint, two EmulatorSite sub-records, two ushort
 * bounds and four bytes, in that order. It then seeks to the caller's base plus the offset and
 * reads captionToken AddinDesigner entries. ProcessStack tests a code against ChangeResource and
 * RemoveBookmark before it scans AddAddin for an entry whose own range holds the code.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class BitmapTable : PcitureCollection
    {
        private uint outputHandle;
        private uint captionToken;
        private EmulatorSite messageMap;
        private EmulatorSite valuesCount;
        private ushort queryHeader;
        private ushort propStoreAvailable;
        private byte currentColor;
        private byte activeLog;
        private byte namesToken;
        private byte activeUserData;
        private AddinDesigner[] valuesCache;

        internal BitmapTable()
        {
        }

        internal ushort ChangeResource
        {
            get { return queryHeader; }
        }

        internal ushort RemoveBookmark
        {
            get { return propStoreAvailable; }
        }

        internal AddinDesigner[] AddAddin
        {
            get { return valuesCache; }
        }

        internal static BitmapTable ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized, uint childCaption)
        {
            long e = wrapperSet.Position;
            BitmapTable m = new BitmapTable() ;
            if (colorInitialized > (uint)FileStream.ProcessOutline(1432575))
            {
                m.HideImage = (e + (long)(ulong)colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1432579);
            }

            // x is an offset relative to childCaption, the base passed in. y is read only so that
            // the stream moves past that field.
            uint x = PcitureCollection.DisposeCondition(wrapperSet, ref m.lockLength);
            m.outputHandle = PcitureCollection.DisposeCondition(wrapperSet, ref m.lockLength);
            m.captionToken = PcitureCollection.DisposeCondition(wrapperSet, ref m.lockLength);
            uint y = PcitureCollection.DisposeCondition(wrapperSet, ref m.lockLength);
            m.messageMap = EmulatorSite.ToggleDirectory(wrapperSet, (uint)FileStream.ProcessOutline(1432583));
            m.valuesCount = EmulatorSite.ToggleDirectory(wrapperSet, (uint)FileStream.ProcessOutline(1432587));
            m.queryHeader = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.propStoreAvailable = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.currentColor = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.activeLog = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.namesToken = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.activeUserData = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            long be = wrapperSet.Seek((long)(childCaption + x), (System.IO.SeekOrigin)FileStream.ProcessOutline(1432591));
            // The count is clamped so that a corrupt header can't force an allocation larger than
            // the bytes left after the seek; e.g. a stored count of 1000 with 40 bytes left
            // becomes 40, and a negative remainder clamps to 0.
            m.captionToken = (uint)System.Math.Min(m.captionToken, System.Math.Max(0L, wrapperSet.Length - be));
            // captionToken is overwritten with the clamped count, so it no longer holds the stored
            // value after this point.
            m.valuesCache = new AddinDesigner[(int)m.captionToken];
            for (uint ai = (uint)FileStream.ProcessOutline(1432595); ai < m.captionToken; ai += (uint)FileStream.ProcessOutline(1432611))
            {
                // Each entry is found by an absolute seek to base + x + index * stride. Where the
                // previous entry's parse left the stream has no effect on where the next one
                // starts.
                long bf = wrapperSet.Seek((long)(uint)((int)(childCaption + x) + (int)ai * FileStream.ProcessOutline(1432599)), (System.IO.SeekOrigin)FileStream.ProcessOutline(1432603));
                // The entry gets childCaption + x as its base, so its own nested offset counts
                // from the start of this array rather than from the entry.
                m.valuesCache[(int)ai] = AddinDesigner.ToggleDirectory(wrapperSet, (uint)FileStream.ProcessOutline(1432607), childCaption + x);
            }

            return m;
        }
    }
}
