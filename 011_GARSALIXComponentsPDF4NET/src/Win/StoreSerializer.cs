/*
 * Keeps an offset, a generation number and a one-character type, all fixed at construction, plus a
 * PDFCosObject that QuoteDirectory can set later. The copy constructor takes all four from another
 * instance, including whatever its QuoteDirectory holds at that moment.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StoreSerializer
    {
        private long offset;

        private int generation;

        private char entryType;

        private PDFCosObject cosObject;

        internal StoreSerializer(long offset, int generation, char entryType)
        {
            this.offset = offset;
            this.generation = generation;
            this.entryType = entryType;
        }

        internal StoreSerializer(StoreSerializer other)
        {
            this.offset = other.offset;
            generation = other.generation;
            entryType = other.entryType;
            // This is read once, so setting a new object on other afterwards does not change this
            // instance.
            cosObject = other.QuoteDirectory;
        }

        internal long PrintPlugin
        {
            get
            {
                return offset;
            }
        }

        internal int DetachDeployment
        {
            get
            {
                return generation;
            }
        }

        internal char ViewSelection
        {
            get
            {
                return entryType;
            }
        }

        internal PDFCosObject QuoteDirectory
        {
            get
            {
                return cosObject;
            }
            // The setter accepts null and replaces any earlier object.
            set
            {
                cosObject = value;
            }
        }
    }
}
