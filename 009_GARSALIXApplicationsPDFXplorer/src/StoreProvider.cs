/*
 * Reads eight single-byte fields in a fixed order, four of them reinterpreted as sbyte, and
 * exposes them read-only. No seek takes place, so each field comes from the byte after the
 * previous one. DeploymentTable reads this record directly after its multiplier, so the record's
 * size sets where the code array starts.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class StoreProvider : PcitureCollection
    {
        private byte activeFilter;
        private byte containerAvailable;
        private sbyte queryInstance;
        private sbyte nextId;
        private byte nextName;
        private sbyte outputCache;
        private sbyte idDisposed;
        private byte namesID;

        internal StoreProvider()
        {
            containerCache = FileStream.ProcessOutline(1432719);
        }

        internal byte ProcessClient
        {
            get { return activeFilter; }
        }

        internal byte TogglePath
        {
            get { return containerAvailable; }
        }

        internal sbyte RemoveXmlFile
        {
            get { return queryInstance; }
        }

        internal sbyte InsertConfig
        {
            get { return nextId; }
        }

        internal byte ResolveDisk
        {
            get { return nextName; }
        }

        internal sbyte SplitPage
        {
            get { return outputCache; }
        }

        internal sbyte RebuildForm
        {
            get { return idDisposed; }
        }

        internal byte TestEmulator
        {
            get { return namesID; }
        }

        internal static StoreProvider ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized)
        {
            long e = wrapperSet.Position;
            StoreProvider m = new StoreProvider() ;
            if (colorInitialized > (uint)FileStream.ProcessOutline(1432711))
            {
                // The length is widened through ulong to long, so adding it to the position can't
                // wrap even for large uint values.
                m.HideImage = (e + (long)(ulong)colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1432715);
            }

            m.activeFilter = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.containerAvailable = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            // The sbyte cast reinterprets the byte without a range check, so 255 becomes -1 and
            // 128 becomes -128.
            m.queryInstance = (sbyte)PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.nextId = (sbyte)PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.nextName = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.outputCache = (sbyte)PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.idDisposed = (sbyte)PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            m.namesID = PcitureCollection.RegisterAction(wrapperSet, ref m.lockLength);
            return m;
        }
    }
}
