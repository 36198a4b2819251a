/*
 * Holds the size and codeword parameters of one symbol layout and derives per-region and total
 * interior sizes from them; the other properties return a constructor argument unchanged.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssistantList
    {
        private int symbolRows;
        private int symbolColumns;
        private int horizontalRegions;
        private int verticalRegions;
        private int dataCodewords;
        private int errorCodewords;
        private int dataBlockSize;
        private int errorBlockSize;

        internal AssistantList(int symbolRows, int symbolColumns, int horizontalRegions, int verticalRegions, int dataCodewords, int errorCodewords, int dataBlockSize, int errorBlockSize)
        {
            this.symbolRows = symbolRows;
            this.symbolColumns = symbolColumns;
            this.horizontalRegions = horizontalRegions;
            this.verticalRegions = verticalRegions;
            this.dataCodewords = dataCodewords;
            this.errorCodewords = errorCodewords;
            this.dataBlockSize = dataBlockSize;
            this.errorBlockSize = errorBlockSize;
        }

        internal int EditPath
        {
            get { return symbolRows; }
        }

        internal int UncheckAspect
        {
            get { return symbolColumns; }
        }

        internal int CleanProcess
        {
            // Rows inside one region after removing two border rows per region, by integer
            // division: 32 rows and 2 vertical regions give (32 - 4) / 2 = 14; zero regions throws
            // DivideByZeroException.
            get { return (symbolRows - 2 * verticalRegions) / verticalRegions; }
        }

        internal int InsertDisk
        {
            // Same for columns, divided by horizontalRegions: 10 columns and 1 region give 8.
            get { return (symbolColumns - 2 * horizontalRegions) / horizontalRegions; }
        }

        internal int TestPartition
        {
            get { return horizontalRegions; }
        }

        internal int HideReference
        {
            get { return verticalRegions; }
        }

        internal int DetachQueue
        {
            // Total interior rows over all regions, 14 * 2 = 28 in the example above; it falls
            // short of symbolRows - 2 * verticalRegions when the division truncates.
            get { return CleanProcess * verticalRegions; }
        }

        internal int DeleteToolbar
        {
            get { return InsertDisk * horizontalRegions; }
        }

        internal int OrderNetwork
        {
            get { return dataCodewords; }
        }

        internal int SearchAssembly
        {
            get { return errorCodewords; }
        }

        internal int BuildForm
        {
            get { return dataBlockSize; }
        }

        internal int FormatActivity
        {
            get { return errorBlockSize; }
        }
    }
}
