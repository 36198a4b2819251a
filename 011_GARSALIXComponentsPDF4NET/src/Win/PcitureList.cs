using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Reads the body of a feature record: a featureParams offset, a count, and that many lookup
    /// indices stored in order.
    /// </summary>
    internal class PcitureList : OtfTable
    {
        private ushort featureParams;
        private ushort lookupIndexCount;
        private ushort[] lookupListIndices;
        internal PcitureList()
        {
        }

        internal ushort ResolvePartition
        {
            get
            {
                return featureParams;
            }
            set
            {
                featureParams = value;
            }
        }

        internal ushort CopyAssembly
        {
            get
            {
                return lookupIndexCount;
            }
            set
            {
                lookupIndexCount = value;
            }
        }
        internal ushort[] TestFile
        {
            get
            {
                return lookupListIndices;
            }
            set
            {
                lookupListIndices = value;
            }
        }

        internal static PcitureList ExtractToolbox(Stream stream, int tableLength)
        {
            long startPosition;

            startPosition = stream.Position;
            PcitureList table = new PcitureList();
            // The bounds check runs only when tableLength is above 0, and compares the table's end
            // with the stream length.
            if (tableLength > 0)
            {
                table.IsValid = startPosition + tableLength <= stream.Length;
            }
            // featureParams is kept as a number, and nothing is read at that offset here.
            table.featureParams = OtfTable.ExtractView(stream, ref table.isValid);
            table.lookupIndexCount = OtfTable.ExtractView(stream, ref table.isValid);
            // The index array is sized by the count just read, so a count of 0 leaves an empty
            // array and the stream right after the count.
            table.lookupListIndices = new ushort[table.lookupIndexCount];
            OtfTable.DeployDomain(stream, table.lookupListIndices, ref table.isValid);


            return table;
        }
    }
}
