/*
 * Reads two ushort fields, a uint byte count, then that many raw bytes into filterPosition. The
 * count is clamped to the bytes left before the array is allocated. ListAssembly therefore holds
 * the clamped length, which can be smaller than the stored one.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class PackageList : PcitureCollection
    {
        private ushort colorMap;
        private ushort firstVariable;
        private uint nextLog;
        private byte[] filterPosition;

        internal PackageList()
        {
        }

        internal ushort ProcessConfig
        {
            get { return colorMap; }
            set { colorMap = value; }
        }

        internal ushort OpenAssembly
        {
            get { return firstVariable; }
            set { firstVariable = value; }
        }

        internal uint ListAssembly
        {
            get { return nextLog; }
            set { nextLog = value; }
        }

        internal byte[] InsertStream
        {
            get { return filterPosition; }
            set { filterPosition = value; }
        }

        internal static PackageList ToggleDirectory(System.IO.Stream wrapperSet, int colorInitialized)
        {
            PackageList e = new PackageList() ;
            if (colorInitialized > FileStream.ProcessOutline(1433451))
            {
                e.HideImage = (wrapperSet.Position + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1433455);
            }

            e.colorMap = PcitureCollection.ExitNetwork(wrapperSet, ref e.lockLength);
            e.firstVariable = PcitureCollection.ExitNetwork(wrapperSet, ref e.lockLength);
            e.nextLog = PcitureCollection.DisposeCondition(wrapperSet, ref e.lockLength);
            // e.g. a stored count of 500 with 120 bytes left becomes 120. The array passed to
            // HideForm then has exactly that many bytes, and a negative remainder gives an empty
            // array.
            e.nextLog = (uint)System.Math.Min(e.nextLog, System.Math.Max(0L, wrapperSet.Length - wrapperSet.Position));
            e.filterPosition = new byte[(int)e.nextLog];
            PcitureCollection.HideForm(wrapperSet, e.filterPosition, ref e.lockLength);
            return e;
        }
    }
}
