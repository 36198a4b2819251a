/*
 * Holds one PDF417 symbol size as read-only byte values: row and column counts, the error
 * correction codeword count, three RAP start indices, a start cluster index and an ECC index. The
 * constructor sets every value once and the properties only read them; the data codeword count is
 * derived rather than stored.
 */
namespace Pdf4Net.Symbol
{
    internal class Pdf417SymbolSize
    {
        private byte rows;
        private byte columns;
        private byte errorCorrectionCodewords;
        private byte leftRAPStartIndex;
        private byte centerRAPStartIndex;
        private byte rightRAPStartIndex;
        private byte startClusterIndex;
        private byte eccIndex;

        /// <summary>
        /// Takes columns before rows, the reverse of the field order, so swapped arguments would
        /// silently transpose the symbol.
        /// </summary>
        public Pdf417SymbolSize(byte symbolColumns, byte symbolRows, byte errorCorrectionCodewords, byte leftRAPStartIndex, byte centerRAPStartIndex, byte rightRAPStartIndex, byte startClusterIndex, byte eccIndex)
        {
            rows = symbolRows;
            columns = symbolColumns;
            this.errorCorrectionCodewords = errorCorrectionCodewords;
            this.leftRAPStartIndex = leftRAPStartIndex;
            this.centerRAPStartIndex = centerRAPStartIndex;
            this.rightRAPStartIndex = rightRAPStartIndex;
            this.startClusterIndex = startClusterIndex;
            this.eccIndex = eccIndex;
        }

        public byte Rows
        {
            get { return rows; }
        }

        public byte Columns
        {
            get { return columns; }
        }

        public byte DataCodewords
        {
            // Computes in int and then casts, keeping only the low 8 bits: 4 columns, 10 rows and
            // 8 error codewords give 32, but results outside 0 to 255 wrap.
            get { return (byte) (rows*columns - errorCorrectionCodewords); }
        }

        public byte ErrorCorrectionCodewords
        {
            get { return errorCorrectionCodewords; }
        }

        public byte LeftRAPStartIndex
        {
            get { return leftRAPStartIndex; }
        }

        public byte CenterRAPStartIndex
        {
            get { return centerRAPStartIndex; }
        }

        public byte RightRAPStartIndex
        {
            get { return rightRAPStartIndex; }
        }

        public byte StartClusterIndex
        {
            get { return startClusterIndex; }
        }

        public byte EccIndex
        {
            get { return eccIndex; }
        }
    }
}
