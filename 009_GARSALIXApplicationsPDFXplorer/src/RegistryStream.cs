/*
 * Parses a pair subtable whose records form a matrix indexed by two class values, along with a
 * coverage and two class definitions. NavigateView reads the eight-field header, then the whole
 * record matrix in place, and only afterwards seeks to the coverage and class definitions at start
 * plus their offsets. The two value formats from the header are passed to every StoreAttribute
 * read, fixing the layout of each matrix cell.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Pair subtable with two class definitions and a record matrix.
    /// </summary>
    internal class RegistryStream : NodeManager
    {
        #region Fields

        /// <summary>
        /// Stay null when their offsets fail the QueueHelper.SearchFile check, and FindMethod and
        /// DeployActivity then return null.
        /// </summary>
        private CommandInvoker firstClassDefinition;
        private CommandInvoker secondClassDefinition;
        private StoreAttribute[][] classRecords;

        #endregion

        internal RegistryStream()
        {
        }

        #region Properties

        internal CommandInvoker FindMethod
        {
            get
            {
                return firstClassDefinition;
            }
        }

        internal CommandInvoker DeployActivity
        {
            get
            {
                return secondClassDefinition;
            }
        }

        internal StoreAttribute[][] ResolveDialog
        {
            get
            {
                return classRecords;
            }
        }

        #endregion

        /// <summary>
        /// Reads the subtable from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <returns>The subtable.</returns>
        internal static RegistryStream NavigateView(Stream stream)
        {
            long start = stream.Position;
            RegistryStream table = new RegistryStream();
            table.lastWindow = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort coverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            table.propStorePosition = ViewFactory.BatchBuildDomain(stream, ref table.logToken);
            // Formats for the two value records in every cell, read as shorts through
            // BatchBuildDomain into fields inherited from NodeManager.
            table.sessionAvailable = ViewFactory.BatchBuildDomain(stream, ref table.logToken);
            ushort firstClassOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort secondClassOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort firstClassCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort secondClassCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
            // The matrix follows the header directly, so it is read before any Seek; cells come in
            // row-major order, so with 2 rows of 3 the fourth record read becomes
            // classRecords[1][0].
            table.classRecords = new StoreAttribute[firstClassCount][];
            for (int row = QueueHelper.SearchFile(1666535); row < firstClassCount; row += QueueHelper.SearchFile(1666551))
            {
                table.classRecords[row] = new StoreAttribute[secondClassCount];
                for (int column = QueueHelper.SearchFile(1666539); column < secondClassCount; column += QueueHelper.SearchFile(1666547))
                {
                    // Every cell gets the same glyph flag and the same two formats, so all cells
                    // are read with one layout.
                    table.classRecords[row][column] = StoreAttribute.UpdateXmlFile(stream, QueueHelper.SearchFile(1666543) != 0, table.propStorePosition, table.sessionAvailable);
                }
            }
            if (coverageOffset > QueueHelper.SearchFile(1666555))
            {
                stream.Seek(start + coverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666559));
                table.filterAvailable = BuilderDesigner.UpdateXmlFile(stream);
            }
            if (firstClassOffset > QueueHelper.SearchFile(1666563))
            {
                stream.Seek(start + firstClassOffset, (SeekOrigin)QueueHelper.SearchFile(1666567));
                table.firstClassDefinition = CommandInvoker.UpdateXmlFile(stream);
            }
            if (secondClassOffset > QueueHelper.SearchFile(1666571))
            {
                stream.Seek(start + secondClassOffset, (SeekOrigin)QueueHelper.SearchFile(1666575));
                table.secondClassDefinition = CommandInvoker.UpdateXmlFile(stream);
            }
            return table;
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495516);
        }
    }
}
