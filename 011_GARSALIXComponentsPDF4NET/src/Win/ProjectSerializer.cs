/*
 * Base for two subtable formats that share a format value, two value-format fields passed on to
 * StoreStream, and a coverage. ExtractToolbox peeks at the format and returns a ResourceEventArgs
 * for format 1 and a PcitureEventArgs for format 2. It returns null for any other format or a
 * failed read.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class ProjectSerializer : LineType
    {
        protected ushort valuesInitialized;
        protected ushort rootOutput;
        protected ushort addressInitialized;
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

        internal static ProjectSerializer ExtractToolbox(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            ProjectSerializer serializer = null;
            bool isValid = true;
            ushort format = OtfTable.ExtractView(lastTimer, ref isValid);
            if (isValid)
            {
                // Rewinds over the format value so the chosen parser takes the subtable start as
                // the base for its offsets.
                lastTimer.Seek(-2L, System.IO.SeekOrigin.Current);
                switch (format)
                {
                    case 1:
                        serializer = ResourceEventArgs.ClearQueue(lastTimer);
                        break;

                    case 2:
                        serializer = PcitureEventArgs.FormatDeployment(lastTimer);
                        break;
                }
            }
            return serializer;
        }
    }
}
