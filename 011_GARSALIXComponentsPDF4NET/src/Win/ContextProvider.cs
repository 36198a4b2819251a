using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{

    /// <summary>
    /// Reads a count followed by that many records, each parsed in turn by
    /// ConditionStack.ExtractToolbox from the current stream position and given the table's start
    /// position and the shared editorManager.
    /// </summary>
    internal class ContextProvider : OtfTable
    {
        private ushort recordCount;
        private List<ConditionStack> records;
        internal ContextProvider()
        {
        }


        internal ushort ResolveComponent
        {
            get
            {
                return recordCount;
            }
            set
            {
                recordCount = value;
            }
        }

        internal List<ConditionStack> AddPlugin
        {
            get
            {
                return records;
            }
            set
            {
                records = value;
            }
        }

        internal static ContextProvider ExtractToolbox(Stream stream, int tableLength, EditorManager editorManager)
        {
            long startPosition;

            startPosition = stream.Position;
            ContextProvider table = new ContextProvider();
            // A tableLength of 0 or less skips the bounds check; otherwise the table is valid only
            // if its end falls within the stream length.
            if (tableLength > 0)
            {
                table.IsValid = startPosition + tableLength <= stream.Length;
            }
            table.recordCount = OtfTable.ExtractView(stream, ref table.isValid);
            table.records = new List<ConditionStack>();
            for (int i = 0; i < table.recordCount; i++)
            {
                ConditionStack idRecord;
                idRecord = ConditionStack.ExtractToolbox(stream, 0, startPosition, editorManager);
                // Null records are dropped, so records.Count can be smaller than recordCount, and
                // callers should count the list rather than trust recordCount.
                if (idRecord != null)
                {
                    table.records.Add(idRecord);
                }
            }

            return table;
        }
    }
}
