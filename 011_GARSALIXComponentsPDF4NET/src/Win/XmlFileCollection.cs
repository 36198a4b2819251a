/*
 * Reads a count and an array of offsets, then parses one QueueLayout-typed subtable per offset,
 * each found by adding the offset to the position where this table starts. The context object
 * supplied picks the parser: TextFileLayout when messageCount is given, otherwise MethodStack when
 * managerPosition is given.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class XmlFileCollection : OtfTable
    {
        ushort previousWrapper;
        ushort[] rootQuery;
        QueueLayout[] nextName;

        internal XmlFileCollection()
        {
        }

        internal ushort ReplaceSolution
        {
            get { return previousWrapper; }
            set { previousWrapper = value; }
        }

        internal ushort[] ReduceNetwork
        {
            get { return rootQuery; }
            set { rootQuery = value; }
        }

        internal QueueLayout[] AllocateSolution
        {
            get { return nextName; }
            set { nextName = value; }
        }
        #region Factory Methods

        internal static XmlFileCollection SortDevice(System.IO.Stream lastHandler, int managerMap, AssistantScope messageCount, ContextOptions managerPosition)
        {
            long streamPosition = lastHandler.Position;
            XmlFileCollection subFileTable = new XmlFileCollection();
            // A positive managerMap marks the table valid only if start plus that length fits in
            // the stream.
            if (managerMap > 0)
                subFileTable.IsValid = streamPosition + managerMap <= lastHandler.Length;

            subFileTable.previousWrapper = OtfTable.LoadResource(lastHandler, ref subFileTable.isValid);
            subFileTable.rootQuery = new ushort[subFileTable.previousWrapper];
            OtfTable.PrintComponent(lastHandler, subFileTable.rootQuery, ref subFileTable.isValid);
            // The array is sized before the branches, so when both context arguments are null it
            // stays full of nulls while the offsets are still read.
            subFileTable.nextName = new QueueLayout[subFileTable.previousWrapper];
            if (messageCount != null)
            {
                for (int i = 0; i < subFileTable.previousWrapper; i++)
                {
                    // Example: a table starting at 500 with an offset of 24 seeks to 524. The
                    // stream is left at the end of the last subtable read.
                    long seekPos = lastHandler.Seek(streamPosition + subFileTable.rootQuery[i], System.IO.SeekOrigin.Begin);
                    subFileTable.nextName[i] = TextFileLayout.SortDevice(lastHandler, 0, messageCount);
                }
            }
            else if (managerPosition != null)
            {
                for (int i = 0; i < subFileTable.previousWrapper; i++)
                {
                    long seekPos = lastHandler.Seek(streamPosition + subFileTable.rootQuery[i], System.IO.SeekOrigin.Begin);
                    subFileTable.nextName[i] = MethodStack.SortDevice(lastHandler, 0, managerPosition);
                }
            }
            return subFileTable;
        }

        #endregion
    }
}
