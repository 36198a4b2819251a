/*
 * Parses a subtable made of a coverage offset and a list of set offsets, where each set holds
 * PluginSite entries, and uses them to collapse glyph runs. SortDevice keeps its start position
 * and seeks to every stored offset relative to it, so no offset read from the stream is used as an
 * absolute position. PublishView asks sessionSet for the index of each glyph and tries that
 * index's entries in stored order. It replaces the first glyph plus its matched followers with one
 * PublishResource value. PluginSite.SortDevice reads one such entry at the current stream
 * position.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics.LineStyles;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ConnectionScope : ControlManager
    {
        private ushort lastUrl;

        private ushort activeVariable;

        /// <summary>
        /// Looked up by PublishView. It stays null when the coverage offset is 0, and PublishView
        /// then returns its input unchanged.
        /// </summary>
        private StreamInfo sessionSet;

        /// <summary>
        /// One array per coverage index; the entries are tried in stored order.
        /// </summary>
        private PluginSite[][] previousGenerator;

        public ConnectionScope()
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

        internal PluginSite[][] OrderTextFile
        {
            get { return previousGenerator; }
            set { previousGenerator = value; }
        }

        /// <summary>
        /// Expects the stream at the subtable start. On return the position is wherever the last
        /// nested read ended.
        /// </summary>
        internal static ConnectionScope SortDevice(Stream lastHandler)
        {
            long stubPosition = lastHandler.Position;
            ConnectionScope OIFont = new ConnectionScope();
            
            OIFont.lastUrl = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.activeVariable = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort symbolCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);

            // All set offsets are read before any seek, because the seeks move the stream away
            // from this header.
            ushort[] msHeader = new ushort[symbolCount];
            OtfTable.PrintComponent(lastHandler, msHeader, ref OIFont.isValid);

            if (OIFont.activeVariable > 0)
            {
                long position = lastHandler.Seek(stubPosition + OIFont.activeVariable, SeekOrigin.Begin);
                OIFont.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            OIFont.previousGenerator = new PluginSite[symbolCount][];

            for (int idx = 0; idx < symbolCount; idx++)
            {
                lastHandler.Seek(stubPosition + msHeader[idx], SeekOrigin.Begin);
                ushort sequenceCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
                ushort[] sequenceHeader = new ushort[sequenceCount];
                OtfTable.PrintComponent(lastHandler, sequenceHeader, ref OIFont.isValid);

                OIFont.previousGenerator[idx] = new PluginSite[sequenceCount];
                for (int innerIdx = 0; innerIdx < sequenceCount; innerIdx++)
                {
                    // Entry offsets are relative to their set's start, so both offsets are added
                    // to the subtable start.
                    long position = lastHandler.Seek(stubPosition + msHeader[idx] + sequenceHeader[innerIdx], SeekOrigin.Begin);
                    OIFont.previousGenerator[idx][innerIdx] = PluginSite.SortDevice(lastHandler);
                }
            }

            return OIFont;
        }

        /// <summary>
        /// Example: input 5, 7, 9, where 5 is covered and an entry has RemoveDisk 7, 9 and
        /// PublishResource 20, gives output 20.
        /// </summary>
        internal override ushort[] PublishView(params ushort[] lastHandler)
        {


            List<ushort> result = new List<ushort>();

            if (sessionSet != null)
            {

                for (int index = 0; index < lastHandler.Length; index++)
                {
                    int seqIdx = sessionSet.EditLine(lastHandler[index]);
                    if (seqIdx >= 0 && seqIdx < previousGenerator.Length)
                    {
                        PluginSite[] seqCollection = previousGenerator[seqIdx];
                        bool foundIt = false;
                        // The first entry whose remaining glyphs all match wins, so earlier
                        // entries take priority. An empty RemoveDisk matches at once and replaces
                        // the single glyph.
                        for (int idx = 0; idx < seqCollection.Length; idx++)
                        {
                            int innerIdx = 0;
                            int itemIdx = index + 1;
                            // Stops at the end of the input, so a rule longer than the remaining
                            // glyphs cannot match.
                            while (itemIdx < lastHandler.Length && innerIdx < seqCollection[idx].RemoveDisk.Length)
                            {
                                if (lastHandler[itemIdx] != seqCollection[idx].RemoveDisk[innerIdx])
                                {
                                    break;
                                }
                                itemIdx++; innerIdx++;
                            }

                            if (innerIdx == seqCollection[idx].RemoveDisk.Length)
                            {
                                foundIt = true;
                                result.Add(seqCollection[idx].PublishResource);
                                // Skips the consumed followers; the for loop's increment then
                                // moves to the next unprocessed glyph.
                                index += innerIdx;
                                break;
                            }
                        }

                        // A covered glyph with no matching entry is copied through.
                        if (!foundIt)
                        {
                            result.Add(lastHandler[index]);
                        }
                    }
                    else
                    {
                        result.Add(lastHandler[index]);
                    }
                }

                lastHandler = result.ToArray();
            }
            return lastHandler;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91413);
        }
    }

    internal class PluginSite : OtfTable
    {
        private ushort addressPosition;

        private ushort[] reasonID;

        public PluginSite()
        { 
        
        }

        internal ushort PublishResource
        {
            get { return addressPosition; }
            set { addressPosition = value; }
        }

        internal ushort[] RemoveDisk
        {
            get { return reasonID; }
            set { reasonID = value; }
        }

        internal static PluginSite SortDevice(Stream lastHandler)
        {
            PluginSite OIFont = new PluginSite();

            OIFont.addressPosition = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort symbolCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            // The stored count includes the first glyph, so count minus one values follow; a count
            // of 0 gives an empty array.
            OIFont.reasonID = new ushort[symbolCount > 0 ? symbolCount - 1 : 0];
            OtfTable.PrintComponent(lastHandler, OIFont.reasonID, ref OIFont.isValid);

            return OIFont;
        }
    }
}
