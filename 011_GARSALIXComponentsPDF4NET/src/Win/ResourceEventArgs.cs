namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class ResourceEventArgs : ProjectSerializer
    {
        private StoreStream[][] variableSet;

        internal ResourceEventArgs()
        {
        }

        /// <summary>
        /// The header and the set offsets are read first. It then seeks to each set and, after
        /// that, to the coverage.
        /// </summary>
        internal static ResourceEventArgs ClearQueue(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            ResourceEventArgs args = new ResourceEventArgs();
            args.valuesInitialized = OtfTable.ExtractView(lastTimer, ref args.isValid);
            ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref args.isValid);
            args.rootOutput = OtfTable.ExtractView(lastTimer, ref args.isValid);
            args.addressInitialized = OtfTable.ExtractView(lastTimer, ref args.isValid);
            // Each set is read at its offset and starts with its own count. An empty set gives a
            // zero-length array, not null.
            ushort setCount = OtfTable.ExtractView(lastTimer, ref args.isValid);
            ushort[] setOffsets = new ushort[setCount];
            for (int i = 0; i < setCount; i++)
            {
                setOffsets[i] = OtfTable.ExtractView(lastTimer, ref args.isValid);
            }
            args.variableSet = new StoreStream[setCount][];
            for (int i = 0; i < setCount; i++)
            {
                lastTimer.Seek(position + setOffsets[i], System.IO.SeekOrigin.Begin);
                ushort valueCount = OtfTable.ExtractView(lastTimer, ref args.isValid);
                args.variableSet[i] = new StoreStream[valueCount];
                for (int j = 0; j < valueCount; j++)
                {
                    // True makes each record first read a leading 16-bit field. The two header
                    // masks decide whether each of its two parts is present.
                    args.variableSet[i][j] = StoreStream.ExtractToolbox(lastTimer, true, args.rootOutput, args.addressInitialized);
                }
            }
            // The coverage is read last, after the sets above.
            if (coverageOffset > 0)
            {
                lastTimer.Seek(position + coverageOffset, System.IO.SeekOrigin.Begin);
                args.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
            }
            return args;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x16176);
        }
    }
}
