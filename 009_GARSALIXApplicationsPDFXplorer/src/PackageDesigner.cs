/*
 * Parses a pair subtable holding a coverage and a list of pair sets, each set being a counted run
 * of pair records. The header and the set offsets are read first, then each set is read at start
 * plus its offset, and the coverage last. The two formats from the header are passed unchanged to
 * every StoreAttribute read, so all records in all sets share one layout.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Pair subtable with sets of pair records.
    /// </summary>
    internal class PackageDesigner : NodeManager
    {
        private StoreAttribute[][] pairSets;

        internal PackageDesigner()
        {
        }

        /// <summary>
        /// Gets the pair sets.
        /// </summary>
        internal StoreAttribute[][] ShowDevice
        {
            get
            {
                return pairSets;
            }
        }

        /// <summary>
        /// Reads the subtable from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <returns>The subtable.</returns>
        internal static PackageDesigner SortToolbox(Stream stream)
        {
            long start = stream.Position;
            PackageDesigner table = new PackageDesigner();
            table.lastWindow = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort coverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            // These shorts come through BatchBuildDomain into inherited fields; StoreAttribute
            // reads a value record only when the matching format, compared as unsigned, exceeds a
            // QueueHelper.SearchFile value.
            table.propStorePosition = ViewFactory.BatchBuildDomain(stream, ref table.logToken);
            table.sessionAvailable = ViewFactory.BatchBuildDomain(stream, ref table.logToken);
            ushort setCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort[] setOffsets = new ushort[setCount];
            ViewFactory.HideRegistry(stream, setOffsets, ref table.logToken);
            table.pairSets = new StoreAttribute[setCount][];
            for (int set = QueueHelper.SearchFile(1666503); set < setCount; set += QueueHelper.SearchFile(1666523))
            {
                // Set offsets go straight into the seek target without the check the coverage
                // offset gets.
                stream.Seek(start + setOffsets[set], (SeekOrigin)QueueHelper.SearchFile(1666507));
                ushort pairCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
                table.pairSets[set] = new StoreAttribute[pairCount];
                for (int pair = QueueHelper.SearchFile(1666511); pair < pairCount; pair += QueueHelper.SearchFile(1666519))
                {
                    // Records in one set are read back to back with no Seek between them.
                    table.pairSets[set][pair] = StoreAttribute.UpdateXmlFile(stream, QueueHelper.SearchFile(1666515) != 0, table.propStorePosition, table.sessionAvailable);
                }
            }
            if (coverageOffset > QueueHelper.SearchFile(1666527))
            {
                stream.Seek(start + coverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666531));
                table.filterAvailable = BuilderDesigner.UpdateXmlFile(stream);
            }
            return table;
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495449);
        }
    }
}
