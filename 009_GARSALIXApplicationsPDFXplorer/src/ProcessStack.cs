/*
 * Parses a header of two ushort values and a uint count, followed by that many BitmapTable
 * records, each given the header start as the base for its offsets. DisconnectOptions then
 * searches the whole tree for a code. It checks each BitmapTable's range, then each
 * AddinDesigner's range within a table that passed, and builds its outputs from the first
 * AddinDesigner that holds the code. If nothing matches, both outputs keep their default values.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ProcessStack : PcitureCollection
    {
        private ushort wrapperSet;
        private ushort colorInitialized;
        private BitmapTable[] activeCancel;

        internal ProcessStack()
        {
            containerCache = FileStream.ProcessOutline(1432571);
        }

        internal static ProcessStack ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized)
        {
            long e = wrapperSet.Position;
            ProcessStack m = new ProcessStack() ;
            if (colorInitialized > (uint)FileStream.ProcessOutline(1432511))
            {
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1432515);
            }

            m.wrapperSet = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.colorInitialized = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            uint x = PcitureCollection.DisposeCondition(wrapperSet, ref m.lockLength);
            // The count is clamped against the bytes remaining, e.g. a count of 1,000,000 with
            // 2,000 bytes left becomes 2,000.
            x = (uint)System.Math.Min(x, System.Math.Max(0L, wrapperSet.Length - wrapperSet.Position));
            m.activeCancel = new BitmapTable[(int)x];
            // There is no seek between iterations, so each BitmapTable starts wherever the
            // previous call left the stream.
            for (int ah = FileStream.ProcessOutline(1432519); ah < (long)(ulong)x; ah += FileStream.ProcessOutline(1432527))
            {
                // Passes the header start e as the base that each BitmapTable adds its array
                // offset to.
                m.activeCancel[ah] = BitmapTable.ToggleDirectory(wrapperSet, (uint)FileStream.ProcessOutline(1432523), (uint)e);
            }

            return m;
        }

        /// <summary>
        /// Both outputs are set to defaults first, so callers always get defined values. The method
        /// returns as soon as an inner match is found, which means the earliest table and entry win
        /// when ranges overlap.
        /// </summary>
        internal void DisconnectOptions(ushort wrapperSet, out uint colorInitialized, out ushort childCaption)
        {
            colorInitialized = (uint)FileStream.ProcessOutline(1432531);
            childCaption = (ushort)FileStream.ProcessOutline(1432535);
            for (int e = FileStream.ProcessOutline(1432539); e < activeCancel.Length; e += FileStream.ProcessOutline(1432567))
            {
                // When the lower bound is above the code, a constant decides the byte; otherwise
                // the result of comparing the code with the upper bound does. Only whether the
                // byte is nonzero matters.
                if ((byte)(activeCancel[e].ChangeResource > wrapperSet ? FileStream.ProcessOutline(1432547) : (wrapperSet > activeCancel[e].RemoveBookmark ? 1 : 0) == FileStream.ProcessOutline(1432543) ? 1 : 0) != 0)
                {
                    AddinDesigner[] x = activeCancel[e].AddAddin;
                    for (int y = FileStream.ProcessOutline(1432551); y < x.Length; y += FileStream.ProcessOutline(1432563))
                    {
                        if ((byte)(x[y].UncheckStream > wrapperSet ? FileStream.ProcessOutline(1432559) : (wrapperSet > x[y].SaveConnection ? 1 : 0) == FileStream.ProcessOutline(1432555) ? 1 : 0) != 0)
                        {
                            // The result is the base value from CheckReference plus whatever
                            // LoadActivity returns for the code relative to the range start
                            // UncheckStream. E.g. with a base of 100 and a range starting at 40,
                            // code 42 adds the value LoadActivity gives for offset 2.
                            colorInitialized = x[y].FormatVector.CheckReference.InsertStub + x[y].FormatVector.LoadActivity(wrapperSet, x[y].UncheckStream);
                            childCaption = x[y].FormatVector.CheckReference.CloneContext;
                            return;
                        }
                    }
                }
            }
        }
    }
}
