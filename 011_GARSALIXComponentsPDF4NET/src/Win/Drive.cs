/*
 * Reads the format value at the stream's current position and hands parsing to the matching
 * subtype: StoreConverter for format 1, Server for format 2. Any other format, or a failed read,
 * gives null. The shared fields hold the format, the value read right after the coverage offset,
 * and the coverage.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class Drive : LineType
    {
        protected ushort valuesInitialized;
        protected ushort queryMap;
        protected ControlQueue containerHandle;

        internal ushort SortTextFile
        {
            get
            {
                return this.valuesInitialized;
            }
            set
            {
                this.valuesInitialized = value;
            }
        }

        internal static Drive ExtractToolbox(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            Drive drive = null;
            bool isValid = true;
            ushort format = OtfTable.ExtractView(lastTimer, ref isValid);
            if (isValid)
            {
                // Steps back over the format value so the chosen parser reads the header from its
                // start and measures its offsets from there.
                lastTimer.Seek(-2L, System.IO.SeekOrigin.Current);
                switch (format)
                {
                    case 1:
                        drive = StoreConverter.ClearQueue(lastTimer);
                        break;

                    case 2:
                        drive = Server.FormatDeployment(lastTimer);
                        break;
                }
            }
            return drive;
        }
    }
}
