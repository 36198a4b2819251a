/*
 * Reads the common header of an OpenType layout lookup: its type, flag bits, subtable count, the
 * subtable offsets, and a mark filtering set that is present only when a flag bit says so. The
 * static ConnectActivity fills an instance the caller passes in, so the stream must sit at the
 * start of the lookup. The subtables are not parsed here, and their offsets stay as raw numbers.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BuilderService : OtfTable
    {
        protected ushort lookupType;
        protected MenuDesigner lookupFlag;
        protected ushort subTableCount;
        protected ushort[] subTableOffsets;
        protected ushort markFilteringSet;


        internal BuilderService()
        {
        }

        internal ushort QuoteAction
        {
            get
            {
                return lookupType;
            }
            set
            {
                lookupType = value;
            }
        }

        internal MenuDesigner ReduceResource
        {
            get
            {
                return lookupFlag;
            }
            set
            {
                lookupFlag = value;
            }
        }
        internal ushort CopyActivity
        {
            get
            {
                return subTableCount;
            }
            set
            {
                subTableCount = value;
            }
        }

        internal ushort[] PublishLine
        {
            get
            {
                return subTableOffsets;
            }
            set
            {
                subTableOffsets = value;
            }
        }

        internal ushort SortPackage
        {
            get
            {
                return markFilteringSet;
            }
            set
            {
                markFilteringSet = value;
            }
        }


        internal static void ConnectActivity(BuilderService table, Stream stream)
        {
            table.lookupType = OtfTable.ExtractView(stream, ref table.isValid);
            table.lookupFlag = (MenuDesigner)OtfTable.ExtractView(stream, ref table.isValid);
            table.subTableCount = OtfTable.ExtractView(stream, ref table.isValid);

            // The offset array is sized from the count just read, so a count of 0 gives an empty
            // array and nothing is read into it.
            table.subTableOffsets = new ushort[table.subTableCount];
            OtfTable.DeployDomain(stream, table.subTableOffsets, ref table.isValid);

            // One more value is read only when the handlerAvailable bit is set; otherwise
            // markFilteringSet keeps its default of 0.
            if ((table.ReduceResource & MenuDesigner.handlerAvailable) == MenuDesigner.handlerAvailable)
            {
                table.markFilteringSet = OtfTable.ExtractView(stream, ref table.isValid);
            }
        }

    }
}
