/*
 * Reads a caller-given number of ushort values into an array and returns them by offset through
 * EnableCondition.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SymbolDesigner : MemoryEditor
    {
        private ushort[] fontCache;

        internal SymbolDesigner() { }

        internal static SymbolDesigner ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            SymbolDesigner instance = new SymbolDesigner();

            // The count is cut to the remaining bytes divided by two, and the object is marked
            // invalid when that happens.
            long available = (lastTimer.Length - lastTimer.Position) / 2;

            if (reasonCount > available)
            {
                instance.isValid = false;
                reasonCount = (uint)(available > 0 ? available : 0);
            }

            instance.fontCache = new ushort[reasonCount];

            Graphics.Fonts.Otf.OtfTable.DeployDomain(lastTimer, instance.fontCache, ref instance.isValid);

            return instance;
        }

        internal override uint EnableCondition(ushort lastTimer, ushort reasonCount)
        {
            // The second argument is a base subtracted from the first. Base 10 and value 13 return
            // element 3; a value below the base or past the end returns 0.
            if (lastTimer < reasonCount || (lastTimer - reasonCount) >= fontCache.Length)
                return 0;

            return fontCache[lastTimer - reasonCount];
        }
    }
}
