/*
 * Reads a uint multiplier, a StoreProvider record, then a count-prefixed array of ushort codes.
 * LoadActivity returns a code's index in that array times the multiplier, or a fallback when the
 * code isn't in the array.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class DeploymentTable : AssemblySite
    {
        private uint uriInitialized;
        private StoreProvider logPosition;
        private ushort[] activeContainer;

        internal DeploymentTable()
        {
        }

        internal static DeploymentTable ToggleDirectory(System.IO.Stream wrapperSet)
        {
            DeploymentTable e = new DeploymentTable() ;
            e.uriInitialized = PcitureCollection.DisposeCondition(wrapperSet, ref e.lockLength);
            e.logPosition = StoreProvider.ToggleDirectory(wrapperSet, (uint)FileStream.ProcessOutline(1432699));
            uint m = PcitureCollection.DisposeCondition(wrapperSet, ref e.lockLength);
            // The count is clamped to the whole ushorts that remain, so a corrupt count can't
            // force a huge allocation; e.g. 10 bytes left caps the count at 5.
            m = (uint)System.Math.Min(m, System.Math.Max(0L, (wrapperSet.Length - wrapperSet.Position) / sizeof(ushort)));
            e.activeContainer = new ushort[(int)m];
            PcitureCollection.FormatStore(wrapperSet, e.activeContainer, ref e.lockLength);
            return e;
        }

        internal override uint LoadActivity(ushort wrapperSet, ushort colorInitialized)
        {
            int e = System.Array.IndexOf<ushort>(activeContainer, wrapperSet);
            // Array.IndexOf returns -1 when the code isn't present; otherwise, e.g., index 3 with
            // a multiplier of 8 gives 24. The second parameter is ignored.
            return (uint)(e != FileStream.ProcessOutline(1432703) ? e * uriInitialized : FileStream.ProcessOutline(1432707));
        }
    }
}
