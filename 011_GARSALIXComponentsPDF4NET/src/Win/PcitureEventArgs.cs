/*
 * Parses the second format handled by ProjectSerializer: a header, then a grid of records indexed
 * by two class values, plus a coverage and two class tables reached by offset. The grid is read
 * row by row straight after the header, with firstClassCount rows of secondClassCount records
 * each. For each record, StoreStream reads up to two optional value blocks, as rootOutput and
 * addressInitialized direct.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class PcitureEventArgs : ProjectSerializer
    {
        private PartitionSerializer wrapperToken;
        private PartitionSerializer addressHeader;
        private StoreStream[][] parentColor;

        internal PcitureEventArgs()
        {
        }

        internal static PcitureEventArgs FormatDeployment(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            PcitureEventArgs args = new PcitureEventArgs();
            args.valuesInitialized = OtfTable.ExtractView(lastTimer, ref args.isValid);
            ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref args.isValid);
            args.rootOutput = OtfTable.ExtractView(lastTimer, ref args.isValid);
            args.addressInitialized = OtfTable.ExtractView(lastTimer, ref args.isValid);
            ushort firstClassOffset = OtfTable.ExtractView(lastTimer, ref args.isValid);
            ushort secondClassOffset = OtfTable.ExtractView(lastTimer, ref args.isValid);
            ushort firstClassCount = OtfTable.ExtractView(lastTimer, ref args.isValid);
            ushort secondClassCount = OtfTable.ExtractView(lastTimer, ref args.isValid);
            // The grid is read in sequence before any seek, because it lies right after the header
            // and a seek would move the stream away from it. Example: counts of 2 and 3 give six
            // records read one after another.
            args.parentColor = new StoreStream[firstClassCount][];
            for (int i = 0; i < firstClassCount; i++)
            {
                args.parentColor[i] = new StoreStream[secondClassCount];
                for (int j = 0; j < secondClassCount; j++)
                {
                    // Passing false tells StoreStream that these records carry no leading value of
                    // their own.
                    args.parentColor[i][j] = StoreStream.ExtractToolbox(lastTimer, false, args.rootOutput, args.addressInitialized);
                }
            }
            // The coverage and both class tables are optional; a zero offset leaves the field
            // null.
            if (coverageOffset > 0)
            {
                lastTimer.Seek(position + coverageOffset, System.IO.SeekOrigin.Begin);
                args.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
            }
            if (firstClassOffset > 0)
            {
                lastTimer.Seek(position + firstClassOffset, System.IO.SeekOrigin.Begin);
                args.wrapperToken = PartitionSerializer.ExtractToolbox(lastTimer);
            }
            if (secondClassOffset > 0)
            {
                lastTimer.Seek(position + secondClassOffset, System.IO.SeekOrigin.Begin);
                args.addressHeader = PartitionSerializer.ExtractToolbox(lastTimer);
            }
            return args;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x161b9);
        }
    }
}
