/*
 * Encodes text as a Code 93 barcode by filling a symbol table that maps each character to a
 * check-sum value and bar/space widths, then deriving two modulo 47 check characters from that
 * same table. GetCheckSumSymbols calls GetCheckSymbol twice, and the second pass runs over the
 * data plus the first check character, so the two must run in that order.
 */
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
   /// <summary>
   /// Code 93 barcode with two modulo 47 check characters.
   /// </summary>
   public class PDFCode93Barcode : PDFUnidimensionalBarcode
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      public PDFCode93Barcode()
      {
      }

      /// <summary>
      /// Creates a barcode with the given data at the given position.
      /// </summary>
      public PDFCode93Barcode(string data, double left, double top)
         : this()
      {
         Data = data;
         this.left = left;
         this.top = top;
      }

      /// <summary>
      /// Creates a barcode with the given data.
      /// </summary>
      public PDFCode93Barcode(string data)
         : this(data, 0d, 0d)
      {
      }

      /// <summary>
      /// Sets up the symbol table of the Code 93 symbology.
      /// </summary>
      protected override void Initialize()
      {
         startSymbol = '*';
         // The stop key is registered below with seven widths, one more than every other symbol.
         stopSymbol = 'ÿ';
         allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
         enableCheckSum = true;
         // No gap is added between characters because each six-width pattern already fills its own
         // modules, nine in all, for example '0' is 1+3+1+1+1+2.
         intercharacterGapSize = 0d;

         // The second argument is the value used by the check sum; data characters take 0 to 42 in
         // table order.
         AddSymbol('0', 0, 1, 3, 1, 1, 1, 2);
         AddSymbol('1', 1, 1, 1, 1, 2, 1, 3);
         AddSymbol('2', 2, 1, 1, 1, 3, 1, 2);
         AddSymbol('3', 3, 1, 1, 1, 4, 1, 1);
         AddSymbol('4', 4, 1, 2, 1, 1, 1, 3);
         AddSymbol('5', 5, 1, 2, 1, 2, 1, 2);
         AddSymbol('6', 6, 1, 2, 1, 3, 1, 1);
         AddSymbol('7', 7, 1, 1, 1, 1, 1, 4);
         AddSymbol('8', 8, 1, 3, 1, 2, 1, 1);
         AddSymbol('9', 9, 1, 4, 1, 1, 1, 1);
         AddSymbol('A', 10, 2, 1, 1, 1, 1, 3);
         AddSymbol('B', 11, 2, 1, 1, 2, 1, 2);
         AddSymbol('C', 12, 2, 1, 1, 3, 1, 1);
         AddSymbol('D', 13, 2, 2, 1, 1, 1, 2);
         AddSymbol('E', 14, 2, 2, 1, 2, 1, 1);
         AddSymbol('F', 15, 2, 3, 1, 1, 1, 1);
         AddSymbol('G', 16, 1, 1, 2, 1, 1, 3);
         AddSymbol('H', 17, 1, 1, 2, 2, 1, 2);
         AddSymbol('I', 18, 1, 1, 2, 3, 1, 1);
         AddSymbol('J', 19, 1, 2, 2, 1, 1, 2);
         AddSymbol('K', 20, 1, 3, 2, 1, 1, 1);
         AddSymbol('L', 21, 1, 1, 1, 1, 2, 3);
         AddSymbol('M', 22, 1, 1, 1, 2, 2, 2);
         AddSymbol('N', 23, 1, 1, 1, 3, 2, 1);
         AddSymbol('O', 24, 1, 2, 1, 1, 2, 2);
         AddSymbol('P', 25, 1, 3, 1, 1, 2, 1);
         AddSymbol('Q', 26, 2, 1, 2, 1, 1, 2);
         AddSymbol('R', 27, 2, 1, 2, 2, 1, 1);
         AddSymbol('S', 28, 2, 1, 1, 1, 2, 2);
         AddSymbol('T', 29, 2, 1, 1, 2, 2, 1);
         AddSymbol('U', 30, 2, 2, 1, 1, 2, 1);
         AddSymbol('V', 31, 2, 2, 2, 1, 1, 1);
         AddSymbol('W', 32, 1, 1, 2, 1, 2, 2);
         AddSymbol('X', 33, 1, 1, 2, 2, 2, 1);
         AddSymbol('Y', 34, 1, 2, 2, 1, 2, 1);
         AddSymbol('Z', 35, 1, 2, 3, 1, 1, 1);
         AddSymbol('-', 36, 1, 2, 1, 1, 3, 1);
         AddSymbol('.', 37, 3, 1, 1, 1, 1, 2);
         AddSymbol(' ', 38, 3, 1, 1, 2, 1, 1);
         AddSymbol('$', 39, 3, 2, 1, 1, 1, 1);
         AddSymbol('/', 40, 1, 1, 2, 1, 3, 1);
         AddSymbol('+', 41, 1, 1, 3, 1, 2, 1);
         AddSymbol('%', 42, 2, 1, 1, 1, 3, 1);
         //Start and stop symbols
         AddSymbol('*', 0, 1, 1, 1, 1, 4, 1);
         // Start and stop share value 0 and differ only in the extra trailing width.
         AddSymbol('ÿ', 0, 1, 1, 1, 1, 4, 1, 1);
         //Shift symbols
         AddSymbol('û', 43, 1, 2, 1, 2, 2, 1);
         AddSymbol('ü', 44, 3, 1, 2, 1, 1, 1);
         AddSymbol('ý', 45, 3, 1, 1, 1, 2, 1);
         AddSymbol('þ', 46, 1, 2, 2, 2, 1, 1);
      }

      /// <summary>
      /// Registers a symbol with its value and bar widths.
      /// </summary>
      private void AddSymbol(char symbol, int value, params byte[] widths)
      {
         // Assigning through the indexer replaces any earlier entry for the same character.
         barcodeSymbols[symbol] = new BarcodeSymbol(symbol, value, widths);
      }

      /// <summary>
      /// Returns the two check symbols, or null when the check sum is disabled.
      /// </summary>
      protected internal override char[] GetCheckSumSymbols()
      {
         if (!enableCheckSum)
            return null;

         char[] checkSymbols = new char[2];
         string text = GetDataToEncode(data);

         // A zero character means no symbol was found; it is then not appended, and its slot in
         // the result stays '\0'.
         char firstCheckSymbol = GetCheckSymbol(text, 20);
         if (firstCheckSymbol != 0)
         {
            checkSymbols[0] = firstCheckSymbol;
            text += firstCheckSymbol;
         }

         char secondCheckSymbol = GetCheckSymbol(text, 15);
         if (secondCheckSymbol != 0)
            checkSymbols[1] = secondCheckSymbol;

         return checkSymbols;
      }

      /// <summary>
      /// Computes a modulo 47 check symbol with weights cycling up to maxWeight.
      /// </summary>
      private char GetCheckSymbol(string text, int maxWeight)
      {
         int sum = 0;
         int length = text.Length;
         for (int i = 0; i < length; i++)
         {
            // Weights count from the right starting at 1 and wrap after maxWeight: with maxWeight
            // 20, the 20th character from the right gets 20 and the 21st gets 1.
            int weight = (length - i) % maxWeight;
            if (weight == 0)
               weight = maxWeight;
            // Characters with no table entry add nothing to the sum.
            BarcodeSymbol symbol = (BarcodeSymbol)barcodeSymbols[text[i]];
            if (symbol != null)
               sum += symbol.GetValue() * weight;
         }
         // For "AB": 10*2 + 11*1 = 31, giving 'V'; then "ABV" gives 10*3 + 11*2 + 31*1 = 83, and
         // 83 % 47 = 36 gives '-'.
         return GetSymbolByValue(sum % 47);
      }
   }
}
