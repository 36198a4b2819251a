/*
 * Defines Codabar symbols for the one-dimensional barcode base. Initialize sets 'A' and 'B' as the
 * start and stop characters and loads the allowed character set. It then fills the symbol table
 * with the ten digits, six punctuation marks and the A and B frames. Every entry has value 0 and
 * seven bar widths of 1 or 2.
 */
using System;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a Codabar barcode, also known as Code 2 of 7.
    /// </summary>
    public class PDFCodabarBarcode : PDF1DBarcode
    {
        /// <summary>
        /// Creates an instance of the <see cref="PDFCodabarBarcode"/> class.
        /// </summary>
        public PDFCodabarBarcode() { }

        /// <summary>
        /// Creates an instance of the <see cref="PDFCodabarBarcode"/> class.
        /// </summary>
        /// <param name="data">Raw data to encode.</param>
        /// <exception cref="System.ArgumentException">
        /// Thrown when data contains not allowed symbols.
        /// </exception> 
        /// <seealso cref="PDFBarcode.Data"/>
        public PDFCodabarBarcode(string data)
        {
            // Setting Data through its property runs ValidateData, so disallowed characters raise
            // ArgumentOutOfRangeException and the field is left unchanged.
            this.Data = data;
        }

        protected override void Initialize()
        {
            // Data is framed by 'A' at the start and 'B' at the end, and both also get their own
            // table entries below.
            this.startSymbol = 'A';
            this.stopSymbol = 'B';
            this.allowedSymbols = TreeNodeStack.SortEmulator(31363);

            // Widths are in narrow units, where 1 is narrow and 2 is wide.
            // VectorResolver.ToggleFunction(1) sums them, so '0' {1,1,1,1,1,2,2} measures 9. With
            // a larger ratio such as 3 it counts five narrow and two wide elements instead: 5 +
            // 2*3 = 11.
            this.lastContainer['0'] = new VectorResolver('0', 0, new byte[] { 1, 1, 1, 1, 1, 2, 2 });
            this.lastContainer['1'] = new VectorResolver('1', 0, new byte[] { 1, 1, 1, 1, 2, 2, 1 });
            this.lastContainer['2'] = new VectorResolver('2', 0, new byte[] { 1, 1, 1, 2, 1, 1, 2 });
            this.lastContainer['3'] = new VectorResolver('3', 0, new byte[] { 2, 2, 1, 1, 1, 1, 1 });
            this.lastContainer['4'] = new VectorResolver('4', 0, new byte[] { 1, 1, 2, 1, 1, 2, 1 });
            this.lastContainer['5'] = new VectorResolver('5', 0, new byte[] { 2, 1, 1, 1, 1, 2, 1 });
            this.lastContainer['6'] = new VectorResolver('6', 0, new byte[] { 1, 2, 1, 1, 1, 1, 2 });
            this.lastContainer['7'] = new VectorResolver('7', 0, new byte[] { 1, 2, 1, 1, 2, 1, 1 });
            this.lastContainer['8'] = new VectorResolver('8', 0, new byte[] { 1, 2, 2, 1, 1, 1, 1 });
            this.lastContainer['9'] = new VectorResolver('9', 0, new byte[] { 2, 1, 1, 2, 1, 1, 1 });
            this.lastContainer['-'] = new VectorResolver('-', 0, new byte[] { 1, 1, 1, 2, 2, 1, 1 });
            this.lastContainer['$'] = new VectorResolver('$', 0, new byte[] { 1, 1, 2, 2, 1, 1, 1 });
            this.lastContainer[':'] = new VectorResolver(':', 0, new byte[] { 2, 1, 1, 1, 2, 1, 2 });
            this.lastContainer['/'] = new VectorResolver('/', 0, new byte[] { 2, 1, 2, 1, 1, 1, 2 });
            this.lastContainer['.'] = new VectorResolver('.', 0, new byte[] { 2, 1, 2, 1, 2, 1, 1 });
            this.lastContainer['+'] = new VectorResolver('+', 0, new byte[] { 1, 1, 2, 1, 2, 1, 2 });
            this.lastContainer['A'] = new VectorResolver('A', 0, new byte[] { 1, 1, 2, 2, 1, 2, 1 });
            this.lastContainer['B'] = new VectorResolver('B', 0, new byte[] { 1, 2, 1, 2, 1, 1, 2 });
        }
    }
}
