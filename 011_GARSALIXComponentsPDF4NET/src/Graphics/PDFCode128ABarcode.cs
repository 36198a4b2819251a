/*
 * Sets up the Code 128 A character set on the barcode engine it inherits from PDFCode128Barcode.
 * Both constructors set isMixedBarcode to false. Initialize runs the base setup first and then
 * overwrites three inherited fields: startSymbol, allowedSymbols and the lastContainer table. The
 * table gets one VectorResolver per character, built from the key character, a number and a byte
 * pattern. Together the entries give the numbers 0 to 103 one character each, plus one extra
 * entry. GetDataToEncode hands the caller's text on unchanged.
 */
using System.Drawing;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents the Code 128 A barcode image that contains numbers, uppercase English characters and control characters. 
	/// </summary>
	/// <seealso cref="PDFCode128ABarcode"/>
	/// <seealso cref="PDFCode128Barcode"/>
	/// <seealso cref="PDFBarcode"/>
	public class PDFCode128ABarcode : PDFCode128Barcode
	{
		#region Symbols

		/// <summary>
		/// Three marker characters are named as constants here. In Initialize, 'ô' is given number
		/// 98, 'ü' number 99 and 'û' number 100. Those table entries are written with the same
		/// character literals, not with these constants, so changing a constant alone would leave
		/// it pointing at a character with no entry.
		/// </summary>
		internal const char dataHeader = 'ô';
		internal const char filterAvailable = 'ü';
		internal const char outputHandle = 'û';

		#endregion Symbols

		#region Initializers

		
		/// <summary>
		/// Creates an instance of PDFCode128ABarcode class.
		/// </summary>
		public PDFCode128ABarcode()
		{
			// Both constructors set this flag, so it is false whichever one is used.
			this.isMixedBarcode = false;
		}

		/// <summary>
		/// Creates an instance of PDFCode128ABarcode class with the specified data.
		/// </summary>
		/// <param name="data"> The barcode data.</param>
		/// <seealso cref="PDFBarcode.Data"/>
		public PDFCode128ABarcode(string data)
			:
			base(data)
		{
			// This assignment runs after base(data) has finished, so it overrides any value the
			// base constructor gave the flag.
			this.isMixedBarcode = false;
		}
		#endregion Initializers

		#region Methods

		/// <summary>
		/// Initializes symbols for the Code128 barcode engine.
		/// </summary>
		/// <seealso cref="PDFCode128Barcode.Initialize"/>
		protected override void Initialize()
		{
			// The base setup must run first. Every assignment below writes to an inherited field
			// or table key, so each one replaces whatever the base call stored under the same name
			// or key. Calling base afterwards could put those values back.
			base.Initialize();

			// 'ù' is the start symbol. Its own table entry further down gives it number 103, the
			// highest number in this set.
			this.startSymbol = 'ù';

            // allowedSymbols comes from a static call with a fixed argument, not from the entries
            // below. Adding or removing a table entry does not change what this call returns.
            this.allowedSymbols = TreeNodeStack.SortEmulator(31419);

			// Each entry is keyed by the same character that is passed as VectorResolver's first
			// argument. The second argument is a number and the third is a six-byte pattern. For
			// the control characters 0 to 31 the number is the character code plus 64. For
			// example, (char)0 gives 64, (char)13 gives 77 and (char)31 gives 95.
			this.lastContainer[(char)0] = new VectorResolver((char)0, 64, new byte[6] { 1, 1, 1, 4, 2, 2 });
			this.lastContainer[(char)1] = new VectorResolver((char)1, 65, new byte[6] { 1, 2, 1, 1, 2, 4 });
			this.lastContainer[(char)2] = new VectorResolver((char)2, 66, new byte[6] { 1, 2, 1, 4, 2, 1 });
			this.lastContainer[(char)3] = new VectorResolver((char)3, 67, new byte[6] { 1, 4, 1, 1, 2, 2 });
			this.lastContainer[(char)4] = new VectorResolver((char)4, 68, new byte[6] { 1, 4, 1, 2, 2, 1 });
			this.lastContainer[(char)5] = new VectorResolver((char)5, 69, new byte[6] { 1, 1, 2, 2, 1, 4 });
			this.lastContainer[(char)6] = new VectorResolver((char)6, 70, new byte[6] { 1, 1, 2, 4, 1, 2 });
			this.lastContainer[(char)7] = new VectorResolver((char)7, 71, new byte[6] { 1, 2, 2, 1, 1, 4 });
			this.lastContainer[(char)8] = new VectorResolver((char)8, 72, new byte[6] { 1, 2, 2, 4, 1, 1 });

			this.lastContainer[(char)9] = new VectorResolver((char)9, 73, new byte[6] { 1, 4, 2, 1, 1, 2 });
			this.lastContainer[(char)10] = new VectorResolver((char)10, 74, new byte[6] { 1, 4, 2, 2, 1, 1 });
			this.lastContainer[(char)11] = new VectorResolver((char)11, 75, new byte[6] { 2, 4, 1, 2, 1, 1 });

			this.lastContainer[(char)12] = new VectorResolver((char)12, 76, new byte[6] { 2, 2, 1, 1, 1, 4 });
			this.lastContainer[(char)13] = new VectorResolver((char)13, 77, new byte[6] { 4, 1, 3, 1, 1, 1 });
			this.lastContainer[(char)14] = new VectorResolver((char)14, 78, new byte[6] { 2, 4, 1, 1, 1, 2 });
			this.lastContainer[(char)15] = new VectorResolver((char)15, 79, new byte[6] { 1, 3, 4, 1, 1, 1 });


			// The run of control characters continues without a break. (char)16 gets 80, and the
			// run ends at (char)31 with 95, the top of the 64 to 95 block.
			this.lastContainer[(char)16] = new VectorResolver((char)16, 80, new byte[6] { 1, 1, 1, 2, 4, 2 });
			this.lastContainer[(char)17] = new VectorResolver((char)17, 81, new byte[6] { 1, 2, 1, 1, 4, 2 });
			this.lastContainer[(char)18] = new VectorResolver((char)18, 82, new byte[6] { 1, 2, 1, 2, 4, 1 });

			this.lastContainer[(char)19] = new VectorResolver((char)19, 83, new byte[6] { 1, 1, 4, 2, 1, 2 });
			this.lastContainer[(char)20] = new VectorResolver((char)20, 84, new byte[6] { 1, 2, 4, 1, 1, 2 });

			this.lastContainer[(char)21] = new VectorResolver((char)21, 85, new byte[6] { 1, 2, 4, 2, 1, 1 });
			this.lastContainer[(char)22] = new VectorResolver((char)22, 86, new byte[6] { 4, 1, 1, 2, 1, 2 });
			this.lastContainer[(char)23] = new VectorResolver((char)23, 87, new byte[6] { 4, 2, 1, 1, 1, 2 });

			this.lastContainer[(char)24] = new VectorResolver((char)24, 88, new byte[6] { 4, 2, 1, 2, 1, 1 });

			this.lastContainer[(char)25] = new VectorResolver((char)25, 89, new byte[6] { 2, 1, 2, 1, 4, 1 });

			this.lastContainer[(char)26] = new VectorResolver((char)26, 90, new byte[6] { 2, 1, 4, 1, 2, 1 });
			this.lastContainer[(char)27] = new VectorResolver((char)27, 91, new byte[6] { 4, 1, 2, 1, 2, 1 });
			this.lastContainer[(char)28] = new VectorResolver((char)28, 92, new byte[6] { 1, 1, 1, 1, 4, 3 });
			this.lastContainer[(char)29] = new VectorResolver((char)29, 93, new byte[6] { 1, 1, 1, 3, 4, 1 });
			this.lastContainer[(char)30] = new VectorResolver((char)30, 94, new byte[6] { 1, 3, 1, 1, 4, 1 });
			this.lastContainer[(char)31] = new VectorResolver((char)31, 95, new byte[6] { 1, 1, 4, 1, 1, 3 });
			// From character 32 upward the number is the character code minus 32. For example,
			// (char)32 gives 0, (char)65 gives 33 and (char)90 gives 58. Together with the entries
			// above, codes 0 to 95 cover the numbers 0 to 95 exactly once each.
			this.lastContainer[(char)32] = new VectorResolver((char)32, 0, new byte[6] { 2, 1, 2, 2, 2, 2 });

			this.lastContainer[(char)33] = new VectorResolver((char)33, 1, new byte[6] { 2, 2, 2, 1, 2, 2 });

			this.lastContainer[(char)34] = new VectorResolver((char)34, 2, new byte[6] { 2, 2, 2, 2, 2, 1 });
			this.lastContainer[(char)35] = new VectorResolver((char)35, 3, new byte[6] { 1, 2, 1, 2, 2, 3 });
			this.lastContainer[(char)36] = new VectorResolver((char)36, 4, new byte[6] { 1, 2, 1, 3, 2, 2 });
			this.lastContainer[(char)37] = new VectorResolver((char)37, 5, new byte[6] { 1, 3, 1, 2, 2, 2 });
			this.lastContainer[(char)38] = new VectorResolver((char)38, 6, new byte[6] { 1, 2, 2, 2, 1, 3 });
			this.lastContainer[(char)39] = new VectorResolver((char)39, 7, new byte[6] { 1, 2, 2, 3, 1, 2 });
			this.lastContainer[(char)40] = new VectorResolver((char)40, 8, new byte[6] { 1, 3, 2, 2, 1, 2 });

			this.lastContainer[(char)41] = new VectorResolver((char)41, 9, new byte[6] { 2, 2, 1, 2, 1, 3 });

			this.lastContainer[(char)42] = new VectorResolver((char)42, 10, new byte[6] { 2, 2, 1, 3, 1, 2 });
			this.lastContainer[(char)43] = new VectorResolver((char)43, 11, new byte[6] { 2, 3, 1, 2, 1, 2 });
			this.lastContainer[(char)44] = new VectorResolver((char)44, 12, new byte[6] { 1, 1, 2, 2, 3, 2 });
			this.lastContainer[(char)45] = new VectorResolver((char)45, 13, new byte[6] { 1, 2, 2, 1, 3, 2 });
			this.lastContainer[(char)46] = new VectorResolver((char)46, 14, new byte[6] { 1, 2, 2, 2, 3, 1 });
			this.lastContainer[(char)47] = new VectorResolver((char)47, 15, new byte[6] { 1, 1, 3, 2, 2, 2 });
			this.lastContainer[(char)48] = new VectorResolver((char)48, 16, new byte[6] { 1, 2, 3, 1, 2, 2 });
			this.lastContainer[(char)49] = new VectorResolver((char)49, 17, new byte[6] { 1, 2, 3, 2, 2, 1 });
			this.lastContainer[(char)50] = new VectorResolver((char)50, 18, new byte[6] { 2, 2, 3, 2, 1, 1 });
			this.lastContainer[(char)51] = new VectorResolver((char)51, 19, new byte[6] { 2, 2, 1, 1, 3, 2 });
			this.lastContainer[(char)52] = new VectorResolver((char)52, 20, new byte[6] { 2, 2, 1, 2, 3, 1 });
			this.lastContainer[(char)53] = new VectorResolver((char)53, 21, new byte[6] { 2, 1, 3, 2, 1, 2 });

			this.lastContainer[(char)54] = new VectorResolver((char)54, 22, new byte[6] { 2, 2, 3, 1, 1, 2 });

			this.lastContainer[(char)55] = new VectorResolver((char)55, 23, new byte[6] { 3, 1, 2, 1, 3, 1 });
			this.lastContainer[(char)56] = new VectorResolver((char)56, 24, new byte[6] { 3, 1, 1, 2, 2, 2 });
			this.lastContainer[(char)57] = new VectorResolver((char)57, 25, new byte[6] { 3, 2, 1, 1, 2, 2 });
			this.lastContainer[(char)58] = new VectorResolver((char)58, 26, new byte[6] { 3, 2, 1, 2, 2, 1 });
			this.lastContainer[(char)59] = new VectorResolver((char)59, 27, new byte[6] { 3, 1, 2, 2, 1, 2 });
			this.lastContainer[(char)60] = new VectorResolver((char)60, 28, new byte[6] { 3, 2, 2, 1, 1, 2 });
			this.lastContainer[(char)61] = new VectorResolver((char)61, 29, new byte[6] { 3, 2, 2, 2, 1, 1 });
			this.lastContainer[(char)62] = new VectorResolver((char)62, 30, new byte[6] { 2, 1, 2, 1, 2, 3 });
			this.lastContainer[(char)63] = new VectorResolver((char)63, 31, new byte[6] { 2, 1, 2, 3, 2, 1 });

            // The uppercase letters start here: (char)65 maps to 33 and (char)90 maps to 58. No
            // entry is added for lowercase codes 97 to 122, so those characters have no key in
            // this table.
            this.lastContainer[(char)64] = new VectorResolver((char)64, 32, new byte[6] { 2, 3, 2, 1, 2, 1 });
            this.lastContainer[(char)65] = new VectorResolver((char)65, 33, new byte[6] { 1, 1, 1, 3, 2, 3 });
            this.lastContainer[(char)66] = new VectorResolver((char)66, 34, new byte[6] { 1, 3, 1, 1, 2, 3 });
            this.lastContainer[(char)67] = new VectorResolver((char)67, 35, new byte[6] { 1, 3, 1, 3, 2, 1 });
            this.lastContainer[(char)68] = new VectorResolver((char)68, 36, new byte[6] { 1, 1, 2, 3, 1, 3 });
            this.lastContainer[(char)69] = new VectorResolver((char)69, 37, new byte[6] { 1, 3, 2, 1, 1, 3 });
            this.lastContainer[(char)70] = new VectorResolver((char)70, 38, new byte[6] { 1, 3, 2, 3, 1, 1 });
            this.lastContainer[(char)71] = new VectorResolver((char)71, 39, new byte[6] { 2, 1, 1, 3, 1, 3 });
            this.lastContainer[(char)72] = new VectorResolver((char)72, 40, new byte[6] { 2, 3, 1, 1, 1, 3 });
            this.lastContainer[(char)73] = new VectorResolver((char)73, 41, new byte[6] { 2, 3, 1, 3, 1, 1 });
            this.lastContainer[(char)74] = new VectorResolver((char)74, 42, new byte[6] { 1, 1, 2, 1, 3, 3 });
            this.lastContainer[(char)75] = new VectorResolver((char)75, 43, new byte[6] { 1, 1, 2, 3, 3, 1 });
            this.lastContainer[(char)76] = new VectorResolver((char)76, 44, new byte[6] { 1, 3, 2, 1, 3, 1 });
            this.lastContainer[(char)77] = new VectorResolver((char)77, 45, new byte[6] { 1, 1, 3, 1, 2, 3 });
            this.lastContainer[(char)78] = new VectorResolver((char)78, 46, new byte[6] { 1, 1, 3, 3, 2, 1 });
            this.lastContainer[(char)79] = new VectorResolver((char)79, 47, new byte[6] { 1, 3, 3, 1, 2, 1 });
            this.lastContainer[(char)80] = new VectorResolver((char)80, 48, new byte[6] { 3, 1, 3, 1, 2, 1 });
            this.lastContainer[(char)81] = new VectorResolver((char)81, 49, new byte[6] { 2, 1, 1, 3, 3, 1 });
            this.lastContainer[(char)82] = new VectorResolver((char)82, 50, new byte[6] { 2, 3, 1, 1, 3, 1 });
            this.lastContainer[(char)83] = new VectorResolver((char)83, 51, new byte[6] { 2, 1, 3, 1, 1, 3 });
            this.lastContainer[(char)84] = new VectorResolver((char)84, 52, new byte[6] { 2, 1, 3, 3, 1, 1 });
            this.lastContainer[(char)85] = new VectorResolver((char)85, 53, new byte[6] { 2, 1, 3, 1, 3, 1 });
            this.lastContainer[(char)86] = new VectorResolver((char)86, 54, new byte[6] { 3, 1, 1, 1, 2, 3 });
            this.lastContainer[(char)87] = new VectorResolver((char)87, 55, new byte[6] { 3, 1, 1, 3, 2, 1 });
            this.lastContainer[(char)88] = new VectorResolver((char)88, 56, new byte[6] { 3, 3, 1, 1, 2, 1 });
            this.lastContainer[(char)89] = new VectorResolver((char)89, 57, new byte[6] { 3, 1, 2, 1, 1, 3 });
            this.lastContainer[(char)90] = new VectorResolver((char)90, 58, new byte[6] { 3, 1, 2, 3, 1, 1 });
            this.lastContainer[(char)91] = new VectorResolver((char)91, 59, new byte[6] { 3, 3, 2, 1, 1, 1 });
            this.lastContainer[(char)92] = new VectorResolver((char)92, 60, new byte[6] { 3, 1, 4, 1, 1, 1 });
            this.lastContainer[(char)93] = new VectorResolver((char)93, 61, new byte[6] { 2, 2, 1, 4, 1, 1 });
            this.lastContainer[(char)94] = new VectorResolver((char)94, 62, new byte[6] { 4, 3, 1, 1, 1, 1 });
            // This is the last plain character, (char)95, which maps to 63. After it the keys jump
            // to characters above code 127.
            this.lastContainer[(char)95] = new VectorResolver((char)95, 63, new byte[6] { 1, 1, 1, 2, 2, 4 });


            // The remaining numbers, 96 to 103, use characters outside the 0 to 95 range as keys,
            // so they cannot collide with ordinary data characters. The full mapping is 'ò' to 96,
            // 'ñ' to 97, 'ô' to 98, 'ü' to 99, 'û' to 100, 'ó' to 101, 'ð' to 102 and 'ù' to 103.
            // The entries are written in a different order from their numbers.
            this.lastContainer['ð'] = new VectorResolver('ð', 102, new byte[6] { 4, 1, 1, 1, 3, 1 });
            this.lastContainer['ñ'] = new VectorResolver('ñ', 97, new byte[6] { 4, 1, 1, 1, 1, 3 });
			
            this.lastContainer['ò'] = new VectorResolver('ò', 96, new byte[6] { 1, 1, 4, 3, 1, 1 });
			

			
			this.lastContainer['ó'] = new VectorResolver('ó', 101, new byte[6] { 3, 1, 1, 1, 4, 1 });
			


            // These three keys are the same characters as the constants dataHeader,
            // filterAvailable and outputHandle, written out as literals. If one of those constants
            // changes, the matching key here must change with it.
            this.lastContainer['ô'] = new VectorResolver('ô', 98, new byte[6] { 4, 1, 1, 3, 1, 1 });
            this.lastContainer['ü'] = new VectorResolver('ü', 99, new byte[6] { 1, 1, 3, 1, 4, 1 });
            this.lastContainer['û'] = new VectorResolver('û', 100, new byte[6] { 1, 1, 4, 1, 3, 1});
            // This entry belongs to the character stored in startSymbol. If startSymbol is
            // changed, it needs a key in this table too.
            this.lastContainer['ù'] = new VectorResolver('ù', 103, new byte[6] { 2, 1, 1, 4, 1, 2 });



            // This is the only entry whose number is -1 and whose pattern has seven bytes instead
            // of six. Any code that reads a pattern from this table cannot assume a fixed length
            // of six.
            this.lastContainer['ÿ'] = new VectorResolver('ÿ', -1, new byte[7] { 2, 3, 3, 1, 1, 1, 2 });


		}

		/// <summary>
		/// This override returns its input unchanged. The base class therefore receives exactly the
		/// text it was given: nothing is mapped or removed here, and a null input comes back as
		/// null.
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			// Characters in originalData that have no key in lastContainer are not handled in this
			// method.
			return originalData;
		}

		#endregion Methods

	}
}
