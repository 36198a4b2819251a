/*
 * Parses a subtable made of two coverages, an array read by TextFileEditor, and a table of
 * ActionTree records laid out in rows and columns. Offsets in the header are relative to the
 * subtable start, while the table's entries are relative to the table itself. Any part whose
 * offset is zero stays null.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class QueueInvoker : LineType
    {
        protected ushort valuesInitialized;
        /// <summary>
        /// logID and valuesLength come from the first and second coverage offsets in the header.
        /// </summary>
        private ControlQueue logID;
        private ControlQueue valuesLength;
        private DiskManager[] rootOptions;
        /// <summary>
        /// Indexed as urlLength[row][column], with null wherever the table entry is zero.
        /// </summary>
        private ActionTree[][] urlLength;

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

        internal static QueueInvoker ExtractToolbox(System.IO.Stream lastTimer)
        {
            long start = lastTimer.Position;
            QueueInvoker invoker = new QueueInvoker();
            invoker.valuesInitialized = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            ushort logOffset = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            ushort valuesOffset = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            // columnCount comes from the header, but the row count is stored at the table's own
            // offset, so the table can only be sized once both are read.
            ushort columnCount = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            ushort optionsOffset = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            ushort tableOffset = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            if (logOffset > 0)
            {
                lastTimer.Seek(start + logOffset, System.IO.SeekOrigin.Begin);
                invoker.logID = ControlQueue.ExtractToolbox(lastTimer);
            }
            if (valuesOffset > 0)
            {
                lastTimer.Seek(start + valuesOffset, System.IO.SeekOrigin.Begin);
                invoker.valuesLength = ControlQueue.ExtractToolbox(lastTimer);
            }
            if (optionsOffset > 0)
            {
                lastTimer.Seek(start + optionsOffset, System.IO.SeekOrigin.Begin);
                invoker.rootOptions = TextFileEditor.ExtractToolbox(lastTimer);
            }
            if (tableOffset > 0)
            {
                lastTimer.Seek(start + tableOffset, System.IO.SeekOrigin.Begin);
                ushort rowCount = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
                // Entries are stored row-major. For 2 rows and 3 columns, six offsets are read,
                // and row 1, column 2 is at index 1 * 3 + 2 = 5.
                ushort[] destinationArray = new ushort[rowCount * columnCount];
                OtfTable.DeployDomain(lastTimer, destinationArray, ref invoker.isValid);
                invoker.urlLength = new ActionTree[rowCount][];
                for (int i = 0; i < rowCount; i++)
                {
                    invoker.urlLength[i] = new ActionTree[columnCount];
                    for (int j = 0; j < columnCount; j++)
                    {
                        if (destinationArray[(i * columnCount) + j] != 0)
                        {
                            // Entry offsets are added to the table's position, not to the subtable
                            // start.
                            lastTimer.Seek(start + tableOffset + destinationArray[(i * columnCount) + j], System.IO.SeekOrigin.Begin);
                            invoker.urlLength[i][j] = ActionTree.ExtractToolbox(lastTimer);
                        }
                    }
                }
            }
            return invoker;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x16123);
        }
    }
}
