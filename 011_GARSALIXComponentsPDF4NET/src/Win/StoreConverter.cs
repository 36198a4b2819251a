/*
 * Parses format 1 of Drive: a header, then one ConnectionSet record read in place right after it,
 * then the coverage by offset from the subtable start.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class StoreConverter : Drive
    {
        private ConnectionSet firstOutput;

        internal StoreConverter()
        {
        }

        internal static StoreConverter ClearQueue(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            StoreConverter converter = new StoreConverter();
            converter.valuesInitialized = OtfTable.ExtractView(lastTimer, ref converter.isValid);
            ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref converter.isValid);
            converter.queryMap = OtfTable.ExtractView(lastTimer, ref converter.isValid);
            // The single record is read before the seek, since it sits directly after the header.
            converter.firstOutput = ConnectionSet.ExtractToolbox(lastTimer);
            // A zero coverage offset leaves containerHandle null.
            if (coverageOffset > 0)
            {
                lastTimer.Seek(position + coverageOffset, System.IO.SeekOrigin.Begin);
                converter.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
            }
            return converter;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x161fc);
        }
    }
}
