using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Reads a list of lookups: a count, an array of offsets from the list start, and then each
    /// lookup parsed at its offset. Which parser runs depends on the helper passed in. Each lookup
    /// the parser returns is stored as a BuilderService in offset order.
    /// </summary>
    internal class LineResolver : OtfTable
    {
        private ushort lookupCount;
        private ushort[] lookupOffsets;
        private BuilderService[] lookups;
        internal LineResolver()
        {
        }

        internal ushort EditStream
        {
            get
            {
                return lookupCount;
            }
            set
            {
                lookupCount = value;
            }
        }

        internal ushort[] PrintView
        {
            get
            {
                return lookupOffsets;
            }
            set
            {
                lookupOffsets = value;
            }
        }

        internal BuilderService[] RegisterBuilder
        {
            get
            {
                return lookups;
            }
            set
            {
                lookups = value;
            }
        }

        internal static LineResolver ExtractToolbox(Stream stream, int tableLength, PluginHelper pluginHelper, QueueEditor queueEditor)
        {
            long startPosition;

            startPosition = stream.Position;
            LineResolver table = new LineResolver();
            // With a tableLength above 0 the table is valid only if it fits in the stream; a
            // tableLength of 0 skips the check.
            if (tableLength > 0)
            {
                table.IsValid = startPosition + tableLength <= stream.Length;
            }
            table.lookupCount = OtfTable.ExtractView(stream, ref table.isValid);


            table.lookupOffsets = new ushort[table.lookupCount];
            OtfTable.DeployDomain(stream, table.lookupOffsets, ref table.isValid);


            // The lookups array has one slot per offset; if both pluginHelper and queueEditor are
            // null, every slot stays null, although the offsets are still read.
            table.lookups = new BuilderService[table.lookupCount];
            // pluginHelper takes precedence when both helpers are given, so queueEditor is then
            // ignored.
            if (pluginHelper != null)
            {
                for (int i = 0; i < table.lookupCount; i++)
                {
                    // Each offset is added to the list's start position, and the stream is left
                    // wherever the last lookup parser stopped.
                    stream.Seek(startPosition + table.lookupOffsets[i], SeekOrigin.Begin);
                    table.lookups[i] = DeviceList.ExtractToolbox(stream, 0, pluginHelper);
                }
            }
            else if (queueEditor != null)
            {
                for (int i = 0; i < table.lookupCount; i++)
                {
                    stream.Seek(startPosition + table.lookupOffsets[i], SeekOrigin.Begin);
                    table.lookups[i] = ProjectList.ExtractToolbox(stream, 0, queueEditor);
                }
            }
            return table;
        }
    }
}
