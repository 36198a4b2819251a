/*
 * Mutable data holder with no behavior: four-slot flag, code and length arrays plus scalar
 * counters, all assembly-visible.
 */
namespace Compression.Strategies
{
    internal class ChannelState
    {
        internal bool[] active = new bool[4];
        internal int mode = 0;
        internal int[] codes = new int[4];
        internal int[] lengths = new int[4];
        internal int phase;
        internal int pending = 0;
        internal int level;
        internal int total;
    }
}
