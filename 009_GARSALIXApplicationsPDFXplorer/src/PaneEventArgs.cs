namespace GARSALIX.Applications.PDFXplorer
{
    internal class PaneEventArgs : AssemblySite
    {
        private uint[] wrapperInstance;

        internal PaneEventArgs()
        {
        }

        internal static PaneEventArgs ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized)
        {
            PaneEventArgs e = new PaneEventArgs() ;
            // The count is capped at the whole uints remaining; 10 bytes left allows 2 entries.
            colorInitialized = (uint)System.Math.Min(colorInitialized, System.Math.Max(0L, (wrapperSet.Length - wrapperSet.Position) / sizeof(uint)));
            e.wrapperInstance = new uint[(int)colorInitialized];
            PcitureCollection.AttachToolbox(wrapperSet, e.wrapperInstance, ref e.lockLength);
            return e;
        }

        /// <summary>
        /// The index is the code minus the start value; an index that is negative or at or past the
        /// end of the array returns the fallback instead of throwing.
        /// </summary>
        internal override uint LoadActivity(ushort wrapperSet, ushort colorInitialized)
        {
            return (uint)((uint)(wrapperSet - colorInitialized) < (uint)wrapperInstance.Length ? (int)wrapperInstance[wrapperSet - colorInitialized] : FileStream.ProcessOutline(1432663));
        }
    }
}
