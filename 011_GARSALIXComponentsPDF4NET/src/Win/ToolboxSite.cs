/*
 * Holds eight byte parameters exposed through read-only properties, plus one value derived from
 * three of them.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ToolboxSite
    {
        private byte first;
        private byte second;
        private byte third;
        private byte fourth;
        private byte fifth;
        private byte sixth;
        private byte seventh;
        private byte eighth;

        public ToolboxSite(byte first, byte second, byte third, byte fourth, byte fifth, byte sixth, byte seventh, byte eighth)
        {
            // The first two arguments are stored swapped, so EditPath returns the second argument
            // and UncheckAspect the first.
            this.first = second;
            this.second = first;
            this.third = third;
            this.fourth = fourth;
            this.fifth = fifth;
            this.sixth = sixth;
            this.seventh = seventh;
            this.eighth = eighth;
        }

        public byte EditPath
        {
            get { return first; }
        }

        public byte UncheckAspect
        {
            get { return second; }
        }

        public byte CleanProcess
        {
            // Computed in int and then cast, so it wraps modulo 256: 20 * 20 - 6 = 394 becomes
            // 138. The swap above does not change it, since the product is symmetric.
            get { return (byte)(first * second - third); }
        }

        public byte InsertDisk
        {
            get { return third; }
        }

        public byte TestPartition
        {
            get { return fourth; }
        }

        public byte HideReference
        {
            get { return fifth; }
        }

        public byte DetachQueue
        {
            get { return sixth; }
        }

        public byte DeleteToolbar
        {
            get { return seventh; }
        }

        public byte OrderNetwork
        {
            get { return eighth; }
        }
    }
}
