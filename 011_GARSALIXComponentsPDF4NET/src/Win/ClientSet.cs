/*
 * Parses a table from a stream and later uses it to expand values. SortDevice reads a format word,
 * an offset to a StreamInfo lookup, and a count-prefixed list of offsets, each leading to its own
 * count-prefixed ushort list. PublishView replaces each value the lookup finds with the matching
 * list. Every offset is counted from the stream position at which SortDevice starts, so the stream
 * must sit at the table's first byte on entry.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ClientSet : ControlManager
    {
        ushort lastUrl;
        ushort activeVariable;
        StreamInfo sessionSet;
        ushort[][] generatorPosition;

        public ClientSet()
        {
        }

        internal ushort PublishDockingPane
        {
            get { return lastUrl; }
            set { lastUrl = value; }
        }

        internal ushort SelectAddin
        {
            get { return activeVariable; }
            set { activeVariable = value; }
        }

        internal StreamInfo CopyDisk
        {
            get { return sessionSet; }
            set { sessionSet = value; }
        }

        internal ushort[][] DeleteResource
        {
            get { return generatorPosition; }
            set { generatorPosition = value; }
        }
        #region Factory Methods

        internal static ClientSet SortDevice(System.IO.Stream lastHandler)
        {
            // Base for every offset below: a start of 200 and an offset of 12 seek to 212.
            long streamPosition = lastHandler.Position;
            ClientSet substituteTable = new ClientSet();

            substituteTable.lastUrl = OtfTable.LoadResource(lastHandler, ref substituteTable.isValid);
            substituteTable.activeVariable = OtfTable.LoadResource(lastHandler, ref substituteTable.isValid);
            ushort substitutionCount = OtfTable.LoadResource(lastHandler, ref substituteTable.isValid);
            ushort[] substitutionOffsets = new ushort[substitutionCount];
            // The whole offset array is read before any seek, because the seeks below move the
            // stream away from the table header.
            OtfTable.PrintComponent(lastHandler, substitutionOffsets, ref substituteTable.isValid);
            // An offset of zero leaves sessionSet null, which makes PublishView return its input
            // unchanged.
            if (substituteTable.activeVariable > 0)
            {
                long seekPos = lastHandler.Seek(streamPosition + substituteTable.activeVariable, System.IO.SeekOrigin.Begin);
                substituteTable.sessionSet = StreamInfo.SortDevice(lastHandler);
            }
            substituteTable.generatorPosition = new ushort[substitutionCount][];
            // A count of zero gives an empty outer array, so any index EditLine returns is out of
            // range and the value is kept.
            for (int i = 0; i < substitutionCount; i++)
            {
                long seekPos = lastHandler.Seek(streamPosition + substitutionOffsets[i], System.IO.SeekOrigin.Begin);
                ushort glyphIdCount = OtfTable.LoadResource(lastHandler, ref substituteTable.isValid);
                substituteTable.generatorPosition[i] = new ushort[glyphIdCount];
                OtfTable.PrintComponent(lastHandler, substituteTable.generatorPosition[i], ref substituteTable.isValid);
            }

            return substituteTable;
        }

        #endregion

        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            if (sessionSet != null)
            {
                List<ushort> output = new List<ushort>();
                for (int i = 0; i < lastHandler.Length; i++)
                {
                    int converageIndex = sessionSet.EditLine(lastHandler[i]);
                    // Example: for input {5, 9}, with EditLine(5) = 1, EditLine(9) = -1 and list 1
                    // = {20, 21}, the output is {20, 21, 9}; one value can become several, or none
                    // if its list is empty.
                    if (converageIndex >= 0 && converageIndex < generatorPosition.Length)
                    {
                        output.AddRange(generatorPosition[converageIndex]);
                    }
                    else
                    {
                        output.Add(lastHandler[i]);
                    }
                }
                lastHandler = output.ToArray();
            }
            return lastHandler;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91656);
        }
    }
}
