/*
 * Holds four unrelated values, an int, a ushort and two bytes, each read and written directly
 * through its own property with no checks. The constructor sets nothing, so a new instance starts
 * with all four values at zero. TextFile creates 8192 of these up front.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class EditorProvider
    {
        private int intValue;
        private ushort shortValue;
        private byte firstByte;
        private byte secondByte;

        internal EditorProvider()
        {

        }

        internal int PrintPlugin
        {
            get
            {
                return intValue;
            }

            set
            {
                intValue = value;
            }
        }

        internal ushort DetachDeployment
        {
            get
            {
                return shortValue;
            }

            set
            {
                shortValue = value;
            }
        }

        internal byte ViewSelection
        {
            get
            {
                return firstByte;
            }

            set
            {
                firstByte = value;
            }
        }

        internal byte QuoteDirectory
        {
            get
            {
                return secondByte;
            }

            set
            {
                secondByte = value;
            }
        }
    }
}
