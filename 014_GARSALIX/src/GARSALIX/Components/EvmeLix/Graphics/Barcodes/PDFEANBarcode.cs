/*
 * Lays out and draws EAN barcodes with an optional 2- or 5-digit supplement. Initialize fills the
 * symbol and parity tables. GetBarcodeText appends the weighted check digit to the data,
 * GetDataToEncode maps that text to barcodeSymbols keys through the first digit's parity row, and
 * GetBarcodeSymbols wraps the result in start and stop keys. Render either defers to the base
 * renderer or, for embedded text, draws each key with DrawSymbol, shortens the data bars and
 * places the digit groups beneath them; both paths end in RenderSupplement. GetActualWidth,
 * GetActualHeight and GetSuppWidth derive the size from the same settings.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix.Graphics;
using Rendering.Encoding;
using Annotations.Handles;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents the common base implementation for EAN barcodes.
	/// </summary>
    public abstract class PDFEANBarcode : PDFUnidimensionalBarcode
	{
        /// <summary>
        /// Null or empty means no supplement; a non-empty value is kept by the setter to 2 or 5
        /// characters from allowedSymbols.
        /// </summary>
        protected string supplement;
        protected BarcodeTextLocation supplementDisplayLocation;
        protected double supplementYDimension;
        /// <summary>
        /// Per-module adjustment that DrawSymbol applies, with alternating signs, to the bars and
        /// spaces of the digit keys listed in its switch; other keys ignore it.
        /// </summary>
        private double barReductionFactor;
        /// <summary>
        /// Modules per data digit; Render multiplies it by groupEncodeCount or requiredLength[0] to
        /// size the text boxes under the bars.
        /// </summary>
        private int symbolModuleCount;
        /// <summary>
        /// When true, the check digit is printed as its own label right of the bars and dropped
        /// from the digit groups, and GetActualWidth reserves room for it.
        /// </summary>
        protected bool separateCheckDigit;
        /// <summary>
        /// When true, Render keeps the middle key at full height and prints the text in two groups
        /// instead of one run.
        /// </summary>
        protected bool splitData;
        protected char middleSymbol;
        /// <summary>
        /// Indexed by the leading digit; each row gives the offsets GetDataToEncode adds to the
        /// following digits.
        /// </summary>
        private byte[][] parityPatterns;
        /// <summary>
        /// Indexed by GetSuppCheckSum's result: the 2-digit table covers results 0–3 and the
        /// 5-digit table results 0–9.
        /// </summary>
        private byte[][] supplement2Parity;
        private byte[][] supplement5Parity;
        /// <summary>
        /// Space, in modules, between the main symbol and the supplement.
        /// </summary>
        private double supplementGap;
        /// <summary>
        /// groupEncodeCount sets how many digit widths each text box spans; groupDisplayCount sets
        /// how many characters go into the first text group.
        /// </summary>
        protected int groupEncodeCount;
        protected int groupDisplayCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFEANBarcode"/> class.
        /// </summary>
        public PDFEANBarcode()
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFEANBarcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		/// <param name="left">The left margin.</param>
		/// <param name="top">The top margin.</param>
		public PDFEANBarcode(string data,
           double left,
           double top) : base(data, left, top) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFEANBarcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		public PDFEANBarcode(string data) : this(data, 0, 0)
		{
		}

		/// <summary>
		/// Gets or sets the supplement.
		/// </summary>
		/// <remarks>
		/// The length of supplement should be 2 or 5 digits.
		/// </remarks>
		/// <value>The supplement.</value>
		public string Supplement {
			get {
				return supplement;
			}
			set {
				// Null or empty skips validation and clears the supplement; characters are checked
				// before length, so a bad character is reported even when the length is also
				// wrong.
				if(value != null && value.Length > 0)
				{
					for (int i = 0; i < value.Length; i++) {
						if (allowedSymbols.IndexOf(value[i]) < 0)
							throw new System.ArgumentOutOfRangeException("Supplement",
                                "Supplement contains characters that are not accepted by the barcode specification");
					}

					// Only these two lengths have a parity table and a branch in GetSuppCheckSum.
					if (value.Length != 2 && value.Length != 5)
						throw new ArgumentOutOfRangeException("Supplement",
                            "Supplement length must be 2 or 5 digits.");
				}

				supplement = value;
			}
		}

		/// <summary>
		/// Gets or sets the supplement text location.
		/// </summary>
		/// <value>The supplement text location.</value>
		public BarcodeTextLocation SupplementDisplayLocation {
			get {
				return supplementDisplayLocation;
			}
			set {
				supplementDisplayLocation = value;
			}
		}

		/// <summary>
		/// Gets or sets the height, in millimeters, of supplemental barcode.
		/// </summary>
		/// <value>The height, in millimeters, of supplemental barcode.</value>
		public double SupplementYDimension {
			get {
				return supplementYDimension;
			}
			set {
				// This is the bar height RenderSupplement passes to DrawSymbol, so it must be
				// positive.
				if(value <= 0)
					throw new System.ArgumentOutOfRangeException("SupplementYDimension",
                        "SupplementYDimension can not be less than or equal to zero.");
				supplementYDimension = value;
			}
		}

		/// <summary>
		/// Gets or sets the bar reduction factor. You can use this factor to reduce the width of bars.
		/// </summary>
		/// <remarks>
		/// You can use this factor to reduce the width of bars which is useful for
		/// UPC and EAN barcodes when printed with a high-resolution printing device
		/// in order to compensate for ink spread.
		/// </remarks>
		/// <value>The bar reduction factor.</value>
		public double BarReductionFactor {
			get {
				return barReductionFactor;
			}
			set {
				// No range check; DrawSymbol multiplies it by the module width, so 0 leaves the
				// bars unchanged.
				barReductionFactor = value;
			}
		}

		/// <summary>
		/// Initializes inherited fields.
		/// </summary>
		protected override void Initialize()
		{
            this.symbolModuleCount = 7;
            this.supplementGap = 10;
			font.Size = 8;
            // Start, middle and stop use keys 0xFD–0xFF, outside every range a digit can map to
            // (0x00–0x09, 0x10–0x19, '0'–'9'), so they never clash with data keys.
            this.startSymbol = '\x00FD';
            this.middleSymbol = '\x00FE';
            this.stopSymbol = '\x00FF';
            this.allowedSymbols = "0123456789";
            this.intercharacterGapSize = 0;
            // Checksum is appended and shown, and the default embedded text position selects the
            // custom branch of Render.
            this.enableCheckSum = true;
            this.displayCheckSum = true;
            this.dataDisplayLocation = BarcodeTextLocation.BelowEmbedded;
            this.supplementDisplayLocation = BarcodeTextLocation.Above;
            // Each row here and in the supplement tables holds only 0 or 16; adding it to a digit
            // value moves the digit from key 0x00–0x09 to key 0x10–0x19.
            this.parityPatterns = new byte[10][];

            this.parityPatterns[0] = new byte[] { 0, 0, 0, 0, 0, 0 };

            this.parityPatterns[1] = new byte[] { 0, 0, 16, 0, 16, 16 };

            this.parityPatterns[2] = new byte[] { 0, 0, 16, 16, 0, 16 };

            this.parityPatterns[3] = new byte[] { 0, 0, 16, 16, 16, 0 };

            this.parityPatterns[4] = new byte[] { 0, 16, 0, 0, 16, 16 };

            this.parityPatterns[5] = new byte[] { 0, 16, 16, 0, 0, 16 };

            this.parityPatterns[6] = new byte[] { 0, 16, 16, 16, 0, 0 };

            this.parityPatterns[7] = new byte[] { 0, 16, 0, 16, 0, 16 };

            this.parityPatterns[8] = new byte[] { 0, 16, 0, 16, 16, 0 };

            this.parityPatterns[9] = new byte[] { 0, 16, 16, 0, 16, 0 };

            this.supplement2Parity = new byte[4][];
            this.supplement2Parity[0] = new byte[] { 0, 0 };

            this.supplement2Parity[1] = new byte[] { 0, 16 };

            this.supplement2Parity[2] = new byte[] { 16, 0 };

            this.supplement2Parity[3] = new byte[] { 16, 16 };

            this.supplement5Parity = new byte[10][];
            this.supplement5Parity[0] = new byte[] { 16, 16, 0, 0, 0 };

            this.supplement5Parity[1] = new byte[] { 16, 0, 16, 0, 0 };

            this.supplement5Parity[2] = new byte[] { 16, 0, 0, 16, 0 };

            this.supplement5Parity[3] = new byte[] { 16, 0, 0, 0, 16 };

            this.supplement5Parity[4] = new byte[] { 0, 16, 16, 0, 0 };

            this.supplement5Parity[5] = new byte[] { 0, 0, 16, 16, 0 };

            this.supplement5Parity[6] = new byte[] { 0, 0, 0, 16, 16 };

            this.supplement5Parity[7] = new byte[] { 0, 16, 0, 16, 0 };

            this.supplement5Parity[8] = new byte[] { 0, 16, 0, 0, 16 };

            this.supplement5Parity[9] = new byte[] { 0, 0, 16, 0, 16 };

            // Keys 0x00–0x09 ('\b' and '\t' are chars 8 and 9) and 0x10–0x19 are digit values plus
            // an offset; their patterns begin with a zero-width bar, so DrawSymbol starts them
            // with a space.
            barcodeSymbols['\x0000'] = new BarcodeSymbol('\x0000', 0, new byte[] { 0, 3, 2, 1, 1 });

            barcodeSymbols['\x0001'] = new BarcodeSymbol('\x0001', 1, new byte[] { 0, 2, 2, 2, 1 });

            barcodeSymbols['\x0002'] = new BarcodeSymbol('\x0002', 2, new byte[] { 0, 2, 1, 2, 2 });

            barcodeSymbols['\x0003'] = new BarcodeSymbol('\x0003', 3, new byte[] { 0, 1, 4, 1, 1 });

            barcodeSymbols['\x0004'] = new BarcodeSymbol('\x0004', 4, new byte[] { 0, 1, 1, 3, 2 });

            barcodeSymbols['\x0005'] = new BarcodeSymbol('\x0005', 5, new byte[] { 0, 1, 2, 3, 1 });

            barcodeSymbols['\x0006'] = new BarcodeSymbol('\x0006', 6, new byte[] { 0, 1, 1, 1, 4 });

            barcodeSymbols['\x0007'] = new BarcodeSymbol('\x0007', 7, new byte[] { 0, 1, 3, 1, 2 });

            barcodeSymbols['\b'] = new BarcodeSymbol('\b', 8, new byte[] { 0, 1, 2, 1, 3 });

            barcodeSymbols['\t'] = new BarcodeSymbol('\t', 9, new byte[] { 0, 3, 1, 1, 2 });

            barcodeSymbols['\x0010'] = new BarcodeSymbol('\x0010', 0, new byte[] { 0, 1, 1, 2, 3 });

            barcodeSymbols['\x0011'] = new BarcodeSymbol('\x0011', 1, new byte[] { 0, 1, 2, 2, 2 });

            barcodeSymbols['\x0012'] = new BarcodeSymbol('\x0012', 2, new byte[] { 0, 2, 2, 1, 2 });

            barcodeSymbols['\x0013'] = new BarcodeSymbol('\x0013', 3, new byte[] { 0, 1, 1, 4, 1 });

            barcodeSymbols['\x0014'] = new BarcodeSymbol('\x0014', 4, new byte[] { 0, 2, 3, 1, 1 });

            barcodeSymbols['\x0015'] = new BarcodeSymbol('\x0015', 5, new byte[] { 0, 1, 3, 2, 1 });

            barcodeSymbols['\x0016'] = new BarcodeSymbol('\x0016', 6, new byte[] { 0, 4, 1, 1, 1 });

            barcodeSymbols['\x0017'] = new BarcodeSymbol('\x0017', 7, new byte[] { 0, 2, 1, 3, 1 });

            barcodeSymbols['\x0018'] = new BarcodeSymbol('\x0018', 8, new byte[] { 0, 3, 1, 2, 1 });

            barcodeSymbols['\x0019'] = new BarcodeSymbol('\x0019', 9, new byte[] { 0, 2, 1, 1, 3 });

            // Keys '0'–'9' are the unchanged characters from the tail of GetDataToEncode; their
            // four entries start with a bar.
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 3, 2, 1, 1 });

            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 2, 2, 1 });

            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 2, 1, 2, 2 });

            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 4, 1, 1 });

            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 3, 2 });

            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 3, 1 });

            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 1, 1, 4 });

            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 3, 1, 2 });

            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 1, 2, 1, 3 });

            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 3, 1, 1, 2 });

            // GetEncodedSupp opens the supplement with 0xF0 and puts 0xF1 between its digits; 0xF1
            // starts with a space because of its leading 0.
            barcodeSymbols['\x00F0'] = new BarcodeSymbol('\x00F0', 0, new byte[] { 1, 1, 2 }); //'add on' start

            barcodeSymbols['\x00F1'] = new BarcodeSymbol('\x00F1', 1, new byte[] { 0, 1, 1 }); //'add on' delimiter

            barcodeSymbols['\x00FD'] = new BarcodeSymbol('\x00FD', 0, new byte[] { 1, 1, 1 }); //start

            barcodeSymbols['\x00FE'] = new BarcodeSymbol('\x00FE', 0, new byte[] { 0, 1, 1, 1, 1, 1 }); //centre symbol

            barcodeSymbols['\x00FF'] = new BarcodeSymbol('\x00FF', 0, new byte[] { 1, 1, 1 }); //stop

		}

		/// <summary>
		/// Gets the first digit.
		/// </summary>
		/// <returns>The first digit.</returns>
		protected virtual string GetFirstDigit()
		{
			// Leading character of the full text, check digit included; the EAN-8 override returns
			// an empty string, which removes the first-digit column from the width and the layout.
			string text = GetBarcodeText();
			return text.Substring(0, 1);
		}

		/// <summary>
		/// Gets the actual width of barcode.
		/// </summary>
		/// <returns>The actual width.</returns>
		protected override double GetActualWidth()
		{
			double result = base.GetActualWidth();

            // The embedded layout prints the first digit outside the bars, so its text width is
            // added.
            if (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded ||
                dataDisplayLocation == BarcodeTextLocation.BelowEmbedded)
			{
				string s = GetFirstDigit();
				if (s.Length > 0)
					result += font.MeasureString(s);

				// A separate check digit adds its own text width; otherwise the first digit's
				// width is added a second time.
				if(separateCheckDigit)
				{
					char[] check = GetCheckSumSymbols();
					result += font.MeasureString(new string(check));
				}
				else if(s.Length > 0)
					result += font.MeasureString(s);
			}
			// The supplement, its gap and the right quiet zone count in every text position.
			result += GetSuppWidth();
			return result;
		}

		/// <summary>
		/// Gets the height, in inches, of barcode.
		/// </summary>
		/// <returns>The height value.</returns>
		protected override double GetActualHeight()
		{
			double result = 0;
            // Bar height plus the top and bottom quiet zones, which are given in modules.
            result = yDimension + (topQuietZone + bottomQuietZone) * xDimension;

            if (dataDisplayLocation != BarcodeTextLocation.None) {
				double fSize = font.Size;
				// Text outside the bars adds a full font size; embedded text overlaps the bars and
				// adds only half.
				if(dataDisplayLocation == BarcodeTextLocation.Above ||
                    dataDisplayLocation == BarcodeTextLocation.Below)
				{
					result += fSize ;
				}
                if (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded ||
                    dataDisplayLocation == BarcodeTextLocation.BelowEmbedded) {
					result += fSize / 2;
				}

			}

			return result;
		}

		/// <summary>
		/// Gets the check symbols.
		/// </summary>
		/// <returns>The corresponding check symbol.</returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			return GetCheckSumSymbols(data);
		}

		/// <summary>
		/// Gets the check symbols.
		/// </summary>
		/// <returns>The corresponding check symbol.</returns>
        protected char[] GetCheckSumSymbols(string data)
		{
			char[] symbols = new Char[1];
			int checkSum = 0;
			bool multiply = true;
            // A subclass prefix from GetDataPrefix is included in the checksum input, so it
            // changes the check digit.
            string dataForCheckSum = GetDataPrefix() + data;

            int weight;
			int val;

            // Weights run 3, 1, 3, … from the rightmost digit. For "12": 2×3 + 1×1 = 7, so the
            // check is 10 − 7 = 3. For "1234567" the sum is 60, a multiple of ten, which gives
            // '0'.
            for (int i = dataForCheckSum.Length - 1; i >= 0; i--)
			{
				weight = multiply ? 3 : 1;
                val = dataForCheckSum[i] - '0';
				checkSum += val * weight;
				multiply = !multiply;
			}

			if (checkSum % 10 == 0)
				symbols[0] = '0';
			else
                symbols[0] = (char)('0' + (10 - (checkSum % 10)));

			return symbols;
		}

		/// <summary>
		/// Gets the barcode text.
		/// </summary>
		/// <returns>The barcode text.</returns>
		protected override string GetBarcodeText()
		{
			char[] check = null;
			string checksum = "";

            // With the checksum disabled, the text is just the prefix and the data.
            if (enableCheckSum) {
				check = GetCheckSumSymbols();
				foreach (char c in check) {
					checksum += c;
				}
			}

			return GetDataPrefix() + data + checksum;
		}

        protected virtual string GetDataPrefix() {
            return "";
        }

		/// <summary>
		/// Gets the barcode symbols.
		/// </summary>
		/// <returns>The barcode symbols.</returns>
		protected override string GetBarcodeSymbols()
		{
            // Start and stop keys are added only when they are set and displayStartStopSymbols is
            // on; Render's embedded branch keeps indices 0 and last at full height.
            string pfx = (startSymbol == 0 || !displayStartStopSymbols)
				? ""
                : new String(startSymbol, 1);
            string sfx = (stopSymbol == 0 || !displayStartStopSymbols)
				? ""
                : new String(stopSymbol, 1);

            string toEncode = pfx + GetDataToEncode(GetBarcodeText()) + sfx;
			return toEncode;
		}

		/// <summary>
		/// Gets the data that goes to barcodeSymbols hashtable.
		/// </summary>
		/// <param name="originalData">The original data.</param>
		/// <returns>The 'original+index' data.</returns>
		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder res = new StringBuilder();
			// The leading digit is not drawn as bars; it only selects the parity row. For
			// "1234567890128", row 1 {0,0,16,0,16,16} gives keys 2, 3, 0x14, 5, 0x16, 0x17, then
			// the middle key, then "890128".
			int factor = originalData[0] - '0';

            byte[] arr = parityPatterns[factor];
			
			// For 13 characters this is 6: indices 1–6 form the left half, and the characters from
			// index 7 form the right. A parity row has six entries, so this path handles at most
			// 13 characters.
			int halfDataLength = (originalData.Length - 1) / 2;

            for (int i = 1; i <= halfDataLength; i++)
			{
                int tmp = originalData[i] - '0';
				tmp += arr[i - 1];
				res.Append((char)tmp);
            }

            res.Append(middleSymbol);

            // Right-half characters stay as '0'–'9' keys, which draw starting with a bar.
            res.Append(originalData.Substring(halfDataLength + 1));

			return res.ToString();
		}
		/// <summary>
		/// EAN-5 check digit calculation.
		/// </summary>
		/// <returns>Check digit.</returns>
		private int GetSuppCheckSum()
		{
			int res = 0;
			// A 2-digit supplement yields its value mod 4; for example, "34" gives 2 and selects
			// supplement2Parity[2].
			if(supplement.Length == 2)
			{
				int s = Int32.Parse(supplement);
				res = s % 4;
			}
			if(supplement.Length == 5)
			{
				int d0 = supplement[0] - '0';
				int d1 = supplement[1] - '0';
				int d2 = supplement[2] - '0';
				int d3 = supplement[3] - '0';
				int d4 = supplement[4] - '0';

				// Digits at even positions weigh 3 and those at odd positions weigh 9. For
				// "52495": (5+4+5)×3 = 42, (2+9)×9 = 99, and 141 mod 10 = 1.
				int a = (d0 + d2 + d4) * 3;
				int b = (d1 + d3) * 9;
				res = (a + b) % 10;				
			}
			return res;
		}
		/// <summary>
		/// Returns encoded supplement for rendering.
		/// </summary>
		/// <returns>Encoded supplement</returns>
		private string GetEncodedSupp()
		{
			// Output is 0xF0, then each digit plus its offset, with 0xF1 between digits but not
			// after the last: 4 keys for 2 digits and 10 for 5.
			StringBuilder toEncode = new StringBuilder();
            toEncode.Append('\x00F0');
			int checksum = GetSuppCheckSum();
			byte[] arr = supplement.Length == 2 ? supplement2Parity[checksum] : supplement5Parity[checksum];

			for (int i = 0; i < supplement.Length; i++)
			{
				int tmp = supplement[i] - '0';
				tmp += arr[i];
				toEncode.Append((char)tmp);
                if (i != supplement.Length - 1) {
                    toEncode.Append('\x00F1');
                }
			}
			
			return toEncode.ToString();
		}
        /// <summary>
        /// Sums each encoded key's module width times xDimension, then adds the gap and the right
        /// quiet zone; returns 0 without a supplement.
        /// </summary>
        private double GetSuppWidth() {
            double result = 0;
			if(supplement != null && supplement.Length > 0)
			{
				string es = GetEncodedSupp();

				for(int i = 0; i < es.Length; i++)
				{
					BarcodeSymbol sym = (BarcodeSymbol)barcodeSymbols[es[i]];
					result += sym.GetModuleWidth(1) * xDimension;
				}
				result = result + supplementGap * xDimension + rightQuietZone * xDimension;
			}
			
			return result;
		}
		/// <summary>
		/// Rendering of barcode.
		/// </summary>
        protected internal override void Render() {
            double x = xDimension;
            double yd = yDimension;

            double actualHeight = this.GetActualHeight();

            // Width is the full drawing width, including any supplement.
            double actualWidth = Width;

            double dataTextWidth = 0;
            double dataTextHeight = 0;

            string bcText = GetBarcodeText();

            dataTextWidth = font.MeasureString(bcText);
            dataTextHeight = font.Size;

            // When the text sits outside the bars, the base renderer draws the main symbol and
            // only the supplement is drawn here, centred against the bar area without the quiet
            // zones.
            if ((dataDisplayLocation != BarcodeTextLocation.AboveEmbedded && dataDisplayLocation != BarcodeTextLocation.BelowEmbedded)) {
                base.Render();
                RenderSupplement((actualHeight - (topQuietZone + bottomQuietZone) * x), dataTextHeight);
                return;
            }

			string symbols = GetBarcodeSymbols();

			double bcWidth = GetBarcodeWidth();

			// With a zero encoded width nothing is drawn, not even the background.
			if(bcWidth == 0)
				return;

            double yStart = top + topQuietZone * x;

            if (backColor != null) {
                barcodeRenderer.FillRectangle(left, top, actualWidth, actualHeight, backColor);
            }

			// From here on, actualHeight is the bar area only; the text and the supplement are
			// aligned within it.
			actualHeight -= (topQuietZone + bottomQuietZone) * x;

			double firstDigitWidth = font.MeasureString(GetFirstDigit());

			double checkDigitWidth = 0;

			if(separateCheckDigit)
			{
				char[] check = GetCheckSumSymbols();
				checkDigitWidth = font.MeasureString(new string(check));
			}

            // Bars start after the left quiet zone and the first-digit column; DrawSymbol adds
            // left itself.
            double startX = firstDigitWidth + leftQuietZone * x;
			double delta = 0;

			double correction = 0;
			double textYCorrection = 0;

			for(int i = 0; i < symbols.Length; i++)
			{
				// Every key except the first, the last and, with splitData, the middle one is
				// shortened by half the text height, so the guard bars stay longer. With start and
				// stop keys, an EAN-13 string has 15 keys, and 15/2 = 7 is the middle key.
				if(i != 0 && i != symbols.Length - 1 && !(splitData && i == symbols.Length / 2))
					correction = (dataTextHeight/2);
				else
					correction = 0;

                // With text above, guard bars move down by half the text height and data bars by a
                // full text height, so all bar bottoms line up.
                if (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded)
					textYCorrection = correction + (dataTextHeight / 2);

                delta = DrawSymbol(symbols[i], startX, yStart + textYCorrection,
                    yd - correction, x);
				
				startX += delta;
			}

			TextAlignment sa;
            double sX;

            // The first digit is drawn in its own column at the left quiet zone.
            if (firstDigitWidth > 0) {
                sa = dataDisplayLocation == BarcodeTextLocation.AboveEmbedded
                    ? TextAlignment.TopLeft : TextAlignment.BottomLeft;

                sX = left + leftQuietZone * x;

                barcodeRenderer.DrawAlignedText(GetFirstDigit(), font, sX, yStart,
                    firstDigitWidth, actualHeight, firstDigitWidth, sa, textColor, null);
			}

			sa = dataDisplayLocation == BarcodeTextLocation.AboveEmbedded ? TextAlignment.TopCenter : TextAlignment.BottomCenter;

			// Three modules, the width of the start key's 1,1,1 pattern, so the text groups begin
			// after it.
			double delta2 = 3 * x;

			if(splitData)
			{
				// Skips the first character when it has its own column. For "1234567890128" with
				// six-digit groups, the first group is "234567" and the rest is "890128".
				int firstK = firstDigitWidth > 0 ? 1 : 0;
                // Each group's box spans 7 modules per encoded digit, e.g. 42 modules for six
                // digits.
                double bcTextNewWidth = symbolModuleCount * x * groupEncodeCount;
				string newBCTEXT = bcText.Substring(firstK, groupDisplayCount);
				dataTextWidth = font.MeasureString(newBCTEXT);

                barcodeRenderer.DrawAlignedText(newBCTEXT, font, left + leftQuietZone * x + firstDigitWidth + delta2,
                    yStart, bcTextNewWidth, actualHeight, dataTextWidth, sa, textColor, null);


				// The second group is everything after the first, placed past the first box plus
				// delta2 + x.
				newBCTEXT = bcText.Substring(groupDisplayCount + firstK);

				// A separate check digit is removed here because it is printed on its own further
				// down.
				if(separateCheckDigit)
					newBCTEXT = newBCTEXT.Substring(0, newBCTEXT.Length - 1);

				dataTextWidth = font.MeasureString(newBCTEXT);

                barcodeRenderer.DrawAlignedText(newBCTEXT, font,
                    left + leftQuietZone * x + firstDigitWidth + delta2 + bcTextNewWidth
                    + delta2 + x, yStart, bcTextNewWidth, actualHeight,
                    dataTextWidth, sa, textColor, null);
			}
			else
			{
				// Without splitting, one box covers requiredLength[0] digits plus the start key's
				// three modules.
				dataTextWidth = symbolModuleCount * x * requiredLength[0] + delta2;

				string newBCTEXT = bcText;

                if (firstDigitWidth > 0) {
                    newBCTEXT = newBCTEXT.Substring(1);
                }

                if (separateCheckDigit) {
                    newBCTEXT = newBCTEXT.Substring(0, newBCTEXT.Length - 1);
                }

                barcodeRenderer.DrawAlignedText(newBCTEXT, font,
                    left + leftQuietZone * x + firstDigitWidth + 1 + delta2, yStart,
                    dataTextWidth, actualHeight, dataTextWidth, sa, textColor, null);

			}
			
			if(separateCheckDigit)
			{
                // The base width without the quiet zones marks where the bars end, so the check
                // digit goes just to their right.
                double w = base.GetActualWidth() - (leftQuietZone + rightQuietZone) * x;
				string last = bcText.Substring(bcText.Length - 1);
                barcodeRenderer.DrawAlignedText(last, font, left + leftQuietZone * x + firstDigitWidth + w,
                    yStart, checkDigitWidth, actualHeight, checkDigitWidth,
                    sa, textColor, null);
			}

            // actualHeight is now the bar area, the same value the non-embedded branch passes.
            RenderSupplement(actualHeight, dataTextHeight);
		}

		internal override double DrawSymbol(char symbol, double startX, double startY, double height, double x)
		{
			int MULTIPLIER = 1;

			double correction = 0; 

            // Only the listed digit keys get ±barReductionFactor; the first group begins with
            // MULTIPLIER 1 and the second with −1. Every other key, including the guard and
            // supplement keys, draws unadjusted.
            switch (symbol)
            {
			case '\x07':
			case '\x08':
			case '\x11':
			case '\x12':
			case '1':
			case '2':
                correction = -barReductionFactor;
                MULTIPLIER = 1;
                break;
			case '\x17':
			case '\x18':
			case '7':
			case '8':
			case '\x01':
			case '\x02':
                correction = barReductionFactor;
                MULTIPLIER = -1;
                break;
			}

            // A key not found in the table gives null, draws nothing and returns 0.
            BarcodeSymbol barSymbol = (BarcodeSymbol)barcodeSymbols[symbol];

            double startX0 = startX;

			startX = left + startX;

			if(barSymbol != null)
			{
				double cWidth = x * correction;

				// Even indices are bars and odd ones are spaces. Each nonzero entry moves the pen
				// by its modules times x plus ±cWidth with alternating sign, so for the listed
				// keys, which all have four nonzero entries, the shifts cancel and the total width
				// is unchanged.
				for(int i = 0; i < barSymbol.GetSymbols().Length; i++)
				{
					// A bar whose width after barWidthReduction is not positive is skipped but
					// still advances the pen; a 0 at index 0 draws nothing and does not flip
					// MULTIPLIER, so the next entry is a space.
					if(i % 2 == 0)
						if(barSymbol.GetSymbols()[i] * x - barWidthReduction > 0)
                            barcodeRenderer.FillRectangle(startX + barWidthReduction / 2, startY
                                , barSymbol.GetSymbols()[i] * x - barWidthReduction - cWidth, height, barColor);

					if(barSymbol.GetSymbols()[i] > 0)
					{
						startX += barSymbol.GetSymbols()[i] * x;
						startX += MULTIPLIER * cWidth;
						MULTIPLIER = -MULTIPLIER;
					}
				}
			}
			
			// Advance relative to the caller's startX, with left removed again.
			return startX - left - startX0;
		}

        /// <summary>
        /// cHD is the bar-area height and h the text height; the supplement block is centred
        /// vertically within cHD.
        /// </summary>
        private void RenderSupplement(double cHD, double h) {

            if (supplement != null && supplement.Length > 0) {

                double x = xDimension;
                double chYD = supplementYDimension;

                double YDimension = chYD;

                // Shown text adds h to the block height used for centring and for the text box.
                if (supplementDisplayLocation != BarcodeTextLocation.None)
                    YDimension += h;

                // w covers the encoded keys and the right quiet zone, so the supplement bars end
                // one quiet zone short of Width.
                double w = GetSuppWidth() - supplementGap * x;

                double suppStartX = Width - w;

                double delta = 0;

                double suppStartY = top + topQuietZone * x + (cHD - YDimension) / 2;

                double suppTextY = suppStartY;

                // Text above pushes the bars down by h; text below is drawn under the bars.
                if (supplementDisplayLocation == BarcodeTextLocation.Above || supplementDisplayLocation == BarcodeTextLocation.AboveEmbedded) {
                    suppTextY += h;
                }

                string ecs = GetEncodedSupp();

                for (int i = 0; i < ecs.Length; i++) {
                    delta = DrawSymbol(ecs[i], suppStartX, suppTextY, chYD, x);
                    suppStartX += delta;
                }

                if (supplementDisplayLocation != BarcodeTextLocation.None) {

                    TextAlignment sa = supplementDisplayLocation == BarcodeTextLocation.AboveEmbedded || supplementDisplayLocation == BarcodeTextLocation.Above
                        ? TextAlignment.TopCenter : TextAlignment.BottomCenter;

                    double supswWidth = font.MeasureString(supplement);

                    // The text box spans the same w as the bars, starting at the supplement's x
                    // position.
                    barcodeRenderer.DrawAlignedText(supplement, font, left + Width - w,
                        suppStartY, w, YDimension, supswWidth, sa, textColor, null);
                }
            }

        }
	}
}
