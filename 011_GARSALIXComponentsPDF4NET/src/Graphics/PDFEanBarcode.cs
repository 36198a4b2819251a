/*
 * Lays out and draws EAN-style barcodes on a PDF page, with an optional 2- or 5-digit supplement
 * to the right. Initialize fills the shared encodingTable and the parity tables. GetBarcodeText
 * builds prefix + data + check digit. GetDataToEncode turns that text into symbol characters: the
 * left digits are shifted by a parity offset, then come a middle guard and the right digits
 * unchanged. GetBarcodeSymbols wraps the result in start and stop guards. Render feeds each symbol
 * to ExtractDrive, which looks it up in encodingTable and fills its bars, then places the readable
 * digits and calls RenderSupplement last. GetActualWidth and GetActualHeight size the area Render
 * fills, and all of these need Initialize to have filled the tables first.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics 
{
    /// <summary>
    /// PDFEanBarcode is to be used as a base class for all barcodes on the EAN standard.
    /// </summary>
    /// <seealso cref="PDF1DBarcode"/><seealso cref="PDFDataMatrix"/>
    /// <seealso cref="PDFPdf417"/><seealso cref="PDFPostalBarcode"/><seealso cref="PDFQrCode"/>
    public abstract class PDFEanBarcode : PDF1DBarcode
    {
        /// <summary>
        /// Symbol keys outside the digit codes, cast to byte when used as encodingTable indexes: a
        /// delimiter that opens the supplement, a separator placed between supplement digits, and
        /// the begin, middle and finish guards.
        /// </summary>
        private const char EAN_DELIMITER = '\u00F0';
        private const char EAN_SHIFT_CODE = '\u00F1';
        private const char EAN_BEGIN = '\u00FD';
        private const char EAN_MIDDLE = '\u00FE';
        private const char EAN_FINISH = '\u00FF';

        /// <summary>
        /// When true, Render draws the leading digit over the full bar-area height instead of
        /// raising it by half the font size and shortening its box.
        /// </summary>
        private bool firstDigitOnSameBaseline = false;
        /// <summary>
        /// Null or empty means no supplement; otherwise the Supplement setter only lets through 2
        /// or 5 characters found in allowedSymbols.
        /// </summary>
        protected string supplement = null;
        protected PDFBarcodeTextPosition supplementTextPosition = 0;
        /// <summary>
        /// Bar height of the supplement; it stays 0 until SupplementYDimension is set, and
        /// RenderSupplement uses it directly as the bar height.
        /// </summary>
        protected double supplementYDimension = 0;
        /// <summary>
        /// Assigned only 0 in this class; ExtractDrive multiplies it by the module width to narrow
        /// bars and shift edges for a few symbol codes.
        /// </summary>
        private double separationFactor = 0;
        /// <summary>
        /// Read only when splitData is set: groupEncodeCount digits of 7 modules give each text
        /// group's box width, and groupDisplayCount is how many text characters go into the first
        /// group. This class reads both but doesn't assign them.
        /// </summary>
        protected int groupEncodeCount;
        protected int groupDisplayCount;
        /// <summary>
        /// Modules per digit symbol: each digit pattern in encodingTable sums to 7, e.g.
        /// {0,3,2,1,1} or {3,2,1,1}.
        /// </summary>
        private int caretNormalWidth;
        /// <summary>
        /// When true, the check digit is drawn to the right of the bars instead of in the digit
        /// text, and GetActualWidth reserves its width there.
        /// </summary>
        protected bool separateCheckDigit = false;
        /// <summary>
        /// When true, Render keeps the symbol at index Length/2 at full height and writes the text
        /// in two groups.
        /// </summary>
        protected bool splitData = false;
        /// <summary>
        /// Inserted by GetDataToEncode between the left and right halves; Initialize sets it to
        /// EAN_MIDDLE.
        /// </summary>
        protected char middleSymbol;
        /// <summary>
        /// Row chosen by the leading digit; entry j-1 is added to the code of the j-th digit, so 16
        /// moves that digit to the table key 16 higher and 0 leaves it.
        /// </summary>
        private byte[][] firstMap;
        /// <summary>
        /// Row chosen by the 2-digit supplement value modulo 4; one offset per supplement digit.
        /// </summary>
        private byte[][] twoDigitSupplementParity;
        /// <summary>
        /// Row chosen by the 5-digit supplement's weighted check value (0–9); one offset per
        /// supplement digit.
        /// </summary>
        private byte[][] fiveDigitSupplementParity;
        /// <summary>
        /// Gap in modules between the main code and the supplement, counted into GetSupplementWidth
        /// but left out of the text box in RenderSupplement.
        /// </summary>
        private double caretExtraWidth;

        /// <summary>
        /// Creates a new instance of the PDFEanBarcode class.
        /// </summary>
	    public PDFEanBarcode()
        {
            this.separationFactor = 0;
            this.firstDigitOnSameBaseline = false;
        }

        /// <summary>
        /// Creates a new instance of the PDFEanBarcode class with the specified data.
        /// </summary>
        /// <param name="data">The data to encode.</param>
	    public PDFEanBarcode(string data) : base(data)
	    {
            this.separationFactor = 0;
            this.firstDigitOnSameBaseline = false;
    	}

        /// <summary>
        /// You can use this property to draw first digit at the same baseline as miun barcode,
        /// but will use smaller font by default as usual.
        /// </summary>
        public bool FirstDigitOnSameBaseline
        {
            get
            {
                return firstDigitOnSameBaseline;
            }
            set
            {
                firstDigitOnSameBaseline = value;
            }
        }

        /// <summary>
        /// Gets and set the supplemental data of this barcode.
        /// </summary>
        public string Supplement
        {
            get
            {
                return supplement;
            }
            set
            {
                // Null and empty strings are stored without checks, and both turn the supplement
                // off in GetSupplementWidth and RenderSupplement.
                if (value != null)
                {
                    if (value.Length > 0) 
                    {
                        for (int i = 0; i < value.Length; i++)
                        {
                            // Checks characters against allowedSymbols, which Initialize assigns,
                            // so it relies on Initialize having run. The character test runs
                            // before the length test, so "12a" fails on the character.
                            if (allowedSymbols.IndexOf(value[i]) == -1)
                            {
                                throw new System.ArgumentOutOfRangeException("Supplement", "Supplement may contains only digits.");
                            }
                        }
                        if (value.Length != 2 && value.Length != 5)
                        {
                            throw new System.ArgumentOutOfRangeException("Supplement", "Only 2 or 5 chars supplements are supported.");
                        }
                    }
                }
                supplement = value;

            }
        }

        /// <summary>
        /// Gets and sets the supplement text position.
        /// </summary>
        public PDFBarcodeTextPosition SupplementTextPosition
        {
            get
            {
                return supplementTextPosition;
            }
            set
            {
                supplementTextPosition = value;
            }
        }

        /// <summary>
        /// Gets and sets the Y dimension for supplemental barcode.
        /// </summary>
        public double SupplementYDimension
        {
            get
            {
                return supplementYDimension;
            }
            set
            {
                // Zero is rejected too, so once set the height can't go back to its 0 default.
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException("supplementYDimension", "supplementYDimension must be > 0.");
                }
                supplementYDimension = value;
            }
        }

        protected override void Initialize()
        {
            this.caretNormalWidth = 7;
            this.caretExtraWidth = 10;
            // Font size 8 also drives the half-font-size bar shortening and offsets in Render and
            // GetActualHeight.
            this.font.Size = 8;
            this.startSymbol = EAN_BEGIN;
            this.middleSymbol = EAN_MIDDLE;
            this.stopSymbol = EAN_FINISH;
            this.allowedSymbols = Symbols;
            this.intercharacterGapSize = 0;
            this.enableCheckSum = true;
            this.showCheckSum = true;
            this.barcodeTextPosition = PDFBarcodeTextPosition.BottomEmbedded;
            this.supplementTextPosition = PDFBarcodeTextPosition.Top;
            // Row 0 is all zeros, so a leading 0 leaves every left-half digit on its unshifted
            // key.
            this.firstMap = new byte[10][];
            firstMap[0] = new byte[]{0,0,0,0,0,0};
            firstMap[1] = new byte[]{0,0,16,0,16,16};
            firstMap[2] = new byte[]{0,0,16,16,0,16};
            firstMap[3] = new byte[]{0,0,16,16,16,0};
            firstMap[4] = new byte[]{0,16,0,0,16,16};
            firstMap[5] = new byte[]{0,16,16,0,0,16};
            firstMap[6] = new byte[]{0,16,16,16,0,0};
            firstMap[7] = new byte[]{0,16,0,16,0,16};
            firstMap[8] = new byte[]{0,16,0,16,16,0};
            firstMap[9] = new byte[]{0,16,16,0,16,0};
            
            twoDigitSupplementParity = new byte[4][];
            twoDigitSupplementParity[0] = new byte[]{0, 0};
            twoDigitSupplementParity[1] = new byte[]{0, 16};
            twoDigitSupplementParity[2] = new byte[]{16, 0};
            twoDigitSupplementParity[3] = new byte[]{16, 16};

            fiveDigitSupplementParity = new byte[10][];
            fiveDigitSupplementParity[0] = new byte[]{16, 16, 0, 0, 0};
            fiveDigitSupplementParity[1] = new byte[]{16, 0, 16, 0, 0};
            fiveDigitSupplementParity[2] = new byte[]{16, 0, 0, 16, 0};
            fiveDigitSupplementParity[3] = new byte[]{16, 0, 0, 0, 16};
            fiveDigitSupplementParity[4] = new byte[]{0, 16, 16, 0, 0};
            fiveDigitSupplementParity[5] = new byte[]{0, 0, 16, 16, 0};
            fiveDigitSupplementParity[6] = new byte[]{0, 0, 0, 16, 16};
            fiveDigitSupplementParity[7] = new byte[]{0, 16, 0, 16, 0};
            fiveDigitSupplementParity[8] = new byte[]{0, 16, 0, 0, 16};
            fiveDigitSupplementParity[9] = new byte[]{0, 0, 16, 0, 16};
            

            // Keys 0–9 are reached by left-half digits with offset 0; each pattern starts with a
            // 0-width bar, which ExtractDrive skips, so drawing begins with a space.
            this.encodingTable[(byte)'\0'] = new VectorResolver('\0',0,new byte[]    { 0, 3, 2, 1, 1 });
            this.encodingTable[(byte)'\x01'] = new VectorResolver('\x01',1,new byte[]    { 0, 2, 2, 2, 1 });
            this.encodingTable[(byte)'\x02'] = new VectorResolver('\x02',2,new byte[]    { 0, 2, 1, 2, 2 });
            this.encodingTable[(byte)'\x03'] = new VectorResolver('\x03',3,new byte[]    { 0, 1, 4, 1, 1 });
            this.encodingTable[(byte)'\x04'] = new VectorResolver('\x04',4,new byte[]    { 0, 1, 1, 3, 2 });
            this.encodingTable[(byte)'\x05'] = new VectorResolver('\x05',5,new byte[]    { 0, 1, 2, 3, 1 });
            this.encodingTable[(byte)'\x06'] = new VectorResolver('\x06',6,new byte[]    { 0, 1, 1, 1, 4 });
            this.encodingTable[(byte)'\x07'] = new VectorResolver('\x07',7,new byte[]    { 0, 1, 3, 1, 2 });
            this.encodingTable[(byte)'\x08'] = new VectorResolver('\x08',8,new byte[]    { 0, 1, 2, 1, 3 });
            this.encodingTable[(byte)'\x09'] = new VectorResolver('\x09',9,new byte[]    { 0, 3, 1, 1, 2 });
            // '\x10'–'\x19' are keys 16–25, reached by left-half digits with offset 16; these
            // patterns also begin with a 0-width bar.
            this.encodingTable[(byte)'\x10'] = new VectorResolver('\x10',0,new byte[]    { 0, 1, 1, 2, 3 });
            this.encodingTable[(byte)'\x11'] = new VectorResolver('\x11',1,new byte[]    { 0, 1, 2, 2, 2 });
            this.encodingTable[(byte)'\x12'] = new VectorResolver('\x12',2,new byte[]    { 0, 2, 2, 1, 2 });
            this.encodingTable[(byte)'\x13'] = new VectorResolver('\x13',3,new byte[]    { 0, 1, 1, 4, 1 });
            this.encodingTable[(byte)'\x14'] = new VectorResolver('\x14',4,new byte[]    { 0, 2, 3, 1, 1 });
            this.encodingTable[(byte)'\x15'] = new VectorResolver('\x15',5,new byte[]    { 0, 1, 3, 2, 1 });
            this.encodingTable[(byte)'\x16'] = new VectorResolver('\x16',6,new byte[]    { 0, 4, 1, 1, 1 });
            this.encodingTable[(byte)'\x17'] = new VectorResolver('\x17',7,new byte[]    { 0, 2, 1, 3, 1 });
            this.encodingTable[(byte)'\x18'] = new VectorResolver('\x18',8,new byte[]    { 0, 3, 1, 2, 1 });
            this.encodingTable[(byte)'\x19'] = new VectorResolver('\x19',9,new byte[]    { 0, 2, 1, 1, 3 });
            // '\x30'–'\x39' are the characters '0'–'9', which GetDataToEncode copies unchanged for
            // the right half; these patterns begin with a bar.
            this.encodingTable[(byte)'\x30'] = new VectorResolver('\x30',0,new byte[]    { 3, 2, 1, 1 });
            this.encodingTable[(byte)'\x31'] = new VectorResolver('\x31',1,new byte[]    { 2, 2, 2, 1 });
            this.encodingTable[(byte)'\x32'] = new VectorResolver('\x32',2,new byte[]    { 2, 1, 2, 2 });
            this.encodingTable[(byte)'\x33'] = new VectorResolver('\x33',3,new byte[]    { 1, 4, 1, 1 });
            this.encodingTable[(byte)'\x34'] = new VectorResolver('\x34',4,new byte[]    { 1, 1, 3, 2 });
            this.encodingTable[(byte)'\x35'] = new VectorResolver('\x35',5,new byte[]    { 1, 2, 3, 1 });
            this.encodingTable[(byte)'\x36'] = new VectorResolver('\x36',6,new byte[]    { 1, 1, 1, 4 });
            this.encodingTable[(byte)'\x37'] = new VectorResolver('\x37',7,new byte[]    { 1, 3, 1, 2 });
            this.encodingTable[(byte)'\x38'] = new VectorResolver('\x38',8,new byte[]    { 1, 2, 1, 3 });
            this.encodingTable[(byte)'\x39'] = new VectorResolver('\x39',9,new byte[]    { 3, 1, 1, 2 });

            // Supplement delimiter and separator; the separator's leading 0 makes it begin with a
            // space.
            this.encodingTable[(byte)EAN_DELIMITER] = new VectorResolver(EAN_DELIMITER, 0, new byte[] { 1, 1, 2 });
            this.encodingTable[(byte)EAN_SHIFT_CODE] = new VectorResolver(EAN_SHIFT_CODE,1,new byte[]    { 0, 1, 1 });

            // Begin and finish guards span 3 modules; the middle guard starts with a 0-width bar
            // and spans 5.
            this.encodingTable[(byte)EAN_BEGIN] = new VectorResolver(EAN_BEGIN, 0, new byte[] { 1, 1, 1 });
            this.encodingTable[(byte)EAN_MIDDLE] = new VectorResolver(EAN_MIDDLE, 0, new byte[] { 0, 1, 1, 1, 1, 1 });
            this.encodingTable[(byte)EAN_FINISH] = new VectorResolver(EAN_FINISH, 0, new byte[] { 1, 1, 1 });
        }

        /// <summary>
        /// Calculates the first digit of the barcode data.
        /// </summary>
        /// <returns>The first digit character.</returns>
        protected virtual string GetFirstDigit()
        {
            // Takes the first character of the full text, prefix included; an empty text makes
            // Substring throw ArgumentOutOfRangeException.
            return GetBarcodeText().Substring(0, 1);
        }
        
        protected override double GetActualWidth()
        {
            double width = base.GetActualWidth();
            
            // Only embedded text modes widen the area for digits outside the bars: the first digit
            // on the left, and on the right either the check digit or another first-digit width.
            if (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded 
                || barcodeTextPosition == PDFBarcodeTextPosition.BottomEmbedded)
            {
                string firstDigit = GetFirstDigit();
                
                if (firstDigit.Length > 0)
                {
                    width += font.GetStringWidth(firstDigit);
                }
                
                if (separateCheckDigit)
                {
                    char[] checksum = GetCheckSumSymbols();
                    width += font.GetStringWidth(new string(checksum));
                }
                else if (firstDigit.Length > 0)
                {
                    width += font.GetStringWidth(firstDigit);
                }
            }
            
            // Added in every text mode; it is 0 when there's no supplement.
            width += GetSupplementWidth();
            return width;
        }

        protected override double GetActualHeight()
        {
            // Bar height plus both quiet zones in modules. Example: yDimension 50, quiet zones 0,
            // font 8 gives 58 for Bottom, 54 for BottomEmbedded and 50 for None.
            double result = yDimension + 
                (quietZoneBottom + quietZoneTop) * xDimension;
            
            if (barcodeTextPosition != PDFBarcodeTextPosition.None)
            {
                double fontSize = font.Size;
                if (barcodeTextPosition == PDFBarcodeTextPosition.Top 
                    || barcodeTextPosition == PDFBarcodeTextPosition.Bottom)
                {
                    result += fontSize;
                }
                
                if ((barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded
                    || barcodeTextPosition == PDFBarcodeTextPosition.BottomEmbedded))
                {
                    result += fontSize / 2;
                }
            }
            return result;
        }

        protected override internal char[] GetCheckSumSymbols()
        {
            // Uses the raw data field; the prefix is added inside the overload.
            return GetCheckSumSymbols(data);
        }

        /// <summary>
        /// Generates the check sum symbols.
        /// </summary>
        /// <param name="data">The data for check sum calculation.</param>
        /// <returns>The generated check sum symbols.</returns>
        protected char[] GetCheckSumSymbols(string data)
        {
            char[] result = new char[1];
            int code = 0;
            bool flag = true;
            // The prefix counts toward the weighted sum.
            string localData = GetDataPrefix() + data;

            // Weights alternate 3,1,3,… starting from the rightmost character. For "123": 3·3 +
            // 2·1 + 1·3 = 14, 14 % 10 = 4, so the result is '6'.
            for (int i = localData.Length - 1; i >= 0; i--)
            {
                int mult = flag ? 3 : 1;
                // Subtracting 48 maps '0'–'9' to 0–9.
                int c = localData[i] - 48;
                code += c * mult;
                flag = !flag;
            }

            // A sum divisible by 10 yields '0' instead of the out-of-range value 10.
            if (code % 10 == 0)
            {
                result[0] = '0';
            }
            else
            {
                result[0] = (char)(48 + (10 - code % 10));
            }
            return result;
        }
        /// <summary>
        /// Returns a string data to encode.
        /// </summary>
        /// <returns>The string to be encoded.</returns>
        protected override string GetBarcodeText()
        {
            char[] option = null;
            string line = "";
            // With enableCheckSum false, the text is just prefix + data, one character shorter,
            // which changes the half split in GetDataToEncode.
            if (this.enableCheckSum)
            {
                option = GetCheckSumSymbols();
                for (int i = 0; i < option.Length; i++)
                {
                    line += option[i];
                }
            }
            return GetDataPrefix() + this.data + line;
        }

        /// <summary>
        /// Gets the prefix of the barcode data based on type of barcode.
        /// </summary>
        /// <returns>A string representing the appropriate prefix.</returns>
        protected virtual string GetDataPrefix()
        {
            return "";
	    }

        /// <summary>
        /// Returns a symbols string to encode.
        /// </summary>
        /// <returns>The string to be encoded.</returns>
        protected override string GetBarcodeSymbols()
        {
            // Start and stop guards appear only when showStartStopCharacters is set. Render's
            // full-height test on the first, last and middle indexes assumes they are there.
            string s1 = startSymbol != 0 && showStartStopCharacters ? new string(startSymbol, 1) : "";
            string s2 = stopSymbol != 0 && showStartStopCharacters ? new string(stopSymbol, 1) : "";
            string result = s1 + GetDataToEncode(GetBarcodeText()) + s2;
            return result;
        }

        /// <summary>
        /// Gets a string of symbols to be encoded.
        /// </summary>
        /// <param name="originalData">The data to encode.</param>
        /// <returns>The symbols to be encoded.</returns>
        protected override string GetDataToEncode(string originalData)
        {
            StringBuilder result = new StringBuilder();
            // The leading digit becomes no symbol; it only picks the firstMap row, and it must be
            // a digit to stay within the 10 rows.
            int ind1 = (int)originalData[0] - 48;
            byte[] first = this.firstMap[ind1];
            // The left half is (length-1)/2 digits after the leading one. For "4006381333931" that
            // is 6 digits with row {0,16,0,0,16,16}, so 0,0,6,3,8,1 become codes 0,16,6,3,24,17.
            int count = (originalData.Length - 1) / 2;
            
            for (int j = 1; j <= count; j++)
            {
                int code = (int)originalData[j] - 48;
                code = code + (int)first[j - 1];
                result.Append((char)code);
            }
            result.Append(middleSymbol);
            // The rest, here "333931", is appended as ASCII digits and so uses the '0'–'9' keys.
            result.Append(originalData.Substring(count + 1));

            return result.ToString();
        }

        /// <summary>
        /// Requires a non-null 2- or 5-digit supplement; other lengths fall through and return 0.
        /// </summary>
        private int GetSupplementCheckValue()
        {
            int result = 0;
            if (supplement.Length == 2)
            {
                // Example: "34" gives 34 % 4 = 2, selecting row {16,0}.
                result = int.Parse(supplement) % 4;
            }
            
            if (supplement.Length == 5)
            {
                
                int c1 = (int)supplement[0] - 48;
                int c2 = (int)supplement[1] - 48;
                int c3 = (int)supplement[2] - 48;
                int c4 = (int)supplement[3] - 48;
                int c5 = (int)supplement[4] - 48;
                // Odd positions weigh 3 and even positions 9. For "52495": (5+4+5)·3 = 42, (2+9)·9
                // = 99, and 141 % 10 = 1.
                int s1 = (c1 + c3 + c5) * 3;
                int s2 = (c2 + c4) * 9;
                result = (s1 + s2) % 10;
            }
            return result;
        }

        private string GetSupplementSymbols()
        {
            // The output is the delimiter, then each digit plus its parity offset, with a
            // separator between digits but not after the last. "52495" with row {16,0,16,0,0}
            // gives codes 21,2,20,9,5.
            StringBuilder result = new StringBuilder();
            result.Append(EAN_DELIMITER);
            int ind1 = GetSupplementCheckValue();
            byte[] first = supplement.Length == 2 ? this.twoDigitSupplementParity[ind1] : this.fiveDigitSupplementParity[ind1];
            
            for (int j = 0; j < supplement.Length; j++)
            {
                int code = (int)supplement[j] - 48;
                code = code + (int)first[j];
                result.Append((char)code);
                if (j != supplement.Length - 1)
                {
                    result.Append(EAN_SHIFT_CODE);
                }
            }

            return result.ToString();
        }

        private double GetSupplementWidth()
        {
            double result = 0;
            // Null or empty supplement adds no width.
            if (supplement != null && supplement.Length > 0)
            {
                string s = GetSupplementSymbols();
                for (int i = 0; i < s.Length; i++)
                {
                    // Sums the ToggleFunction(1) value of each supplement symbol's entry times
                    // xDimension, then adds the caretExtraWidth gap and the right quiet zone.
                    VectorResolver sc = encodingTable[(int)s[i]];
                    result += sc.ToggleFunction(1) * xDimension;
                }
                result += caretExtraWidth * xDimension + quietZoneRight * xDimension;
            }
            return result;
        }

        /// <summary>
        /// Renders this barcode.
	    /// </summary>
        protected override internal void Render()
        {
            double localXDimension = xDimension;
            double localYDimension = yDimension;
            double localHeight = GetActualHeight();
            double localWidth = Width;
            double textWidth = 0;
            double textFontSize = 0;
            
            // Full text with prefix and check digit; embedded mode later cuts it into first digit,
            // groups and check digit.
            string barcodeText = GetBarcodeText();
            
            textWidth = font.GetStringWidth(barcodeText);
            textFontSize = font.Size;

            // Only the embedded modes are drawn here; other positions use base.Render and then add
            // the supplement.
            if (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded || barcodeTextPosition == PDFBarcodeTextPosition.BottomEmbedded)
            {
                string symb = GetBarcodeSymbols();

                // A zero bar width stops before any background or text is drawn.
                if (GetBarcodeWidth() == 0)
                {
                    return;
                }

                double y = top + quietZoneBottom * localXDimension;

                if (backgroundColor != null)
                {
                    pdfPage.FillRectangle(left, top, localWidth, localHeight, backgroundColor);
                }

                // From here on, localHeight excludes both quiet zones.
                localHeight -= (quietZoneTop + quietZoneBottom) * localXDimension;
                double firstSymbolWidth = font.GetStringWidth(GetFirstDigit());


                double checksumWidth = 0;
                char[] c;
                if (separateCheckDigit)
                {
                    c = GetCheckSumSymbols();
                    checksumWidth = font.GetStringWidth(new string(c));
                }


                // X is relative to left (ExtractDrive adds left): the first digit's text width,
                // then the left quiet zone.
                double currentX = firstSymbolWidth + quietZoneLeft * localXDimension;

                double actualYDimension = 0;
                double val = 0;
                double yd = 0;
                
                for (int i = 0; i < symb.Length; i++)
                {
                    // Full-height symbols are the start guard, the stop guard, and with splitData
                    // the one at Length/2. With 15 symbols (start, 6, middle, 6, stop) that is
                    // index 7, the middle guard.
                    if (i == 0 || i == symb.Length - 1 || (splitData && i == symb.Length / 2))
                    {
                        actualYDimension = 0;
                    }
                    else
                    {
                        // Every other symbol loses half the font size of height to make room for
                        // the embedded digits.
                        actualYDimension = textFontSize / 2;
                    }
                    
                    if (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded)
                    {
                        // For TopEmbedded, the bars are offset by their shortening plus half the
                        // font size; in other modes yd stays 0.
                        yd = actualYDimension + textFontSize / 2;
                    }

                    val = ExtractDrive(symb[i], currentX, y + yd, localYDimension - actualYDimension, localXDimension);
                    // ExtractDrive returns the width it advanced, so the symbols are laid end to
                    // end.
                    currentX += val;
                }

                //Draw first symbol
                PDFStringVerticalAlign vv = barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded
                                                ? PDFStringVerticalAlign.Top
                                                : PDFStringVerticalAlign.Bottom;
                if (firstSymbolWidth > 0)
                {
                    // Unless firstDigitOnSameBaseline is set, the first digit is raised by half
                    // the font size and its box shrinks by a full font size.
                    double yVal = firstDigitOnSameBaseline ? y : y + textFontSize / 2;
                    double hVal = firstDigitOnSameBaseline ? localHeight : localHeight - textFontSize;
                    pdfPage.ShowText(GetFirstDigit(), font, left + quietZoneLeft * localXDimension, yVal, firstSymbolWidth, hVal, firstSymbolWidth, PDFStringHorizontalAlign.Left, vv, textColor, null);
                }

                // Three modules, the width of the begin guard pattern {1,1,1}, so the text starts
                // where the digit bars do.
                double gap2 = 3 * localXDimension;

                if (splitData)
                {
                    // Skips the first text character when the first digit is drawn on its own.
                    int ff = firstSymbolWidth > 0 ? 1 : 0;
                    double w1 = groupEncodeCount * localXDimension * caretNormalWidth;
                    string text1 = barcodeText.Substring(ff, groupDisplayCount);
                    textWidth = font.GetStringWidth(text1);
                    
                    pdfPage.ShowText(text1, font, left + quietZoneLeft * localXDimension + firstSymbolWidth + gap2, y, w1, localHeight, textWidth, vv, textColor, null);

                    // The second group is everything after the first group; the last character is
                    // dropped when the check digit is drawn separately.
                    string text2 = barcodeText.Substring(groupDisplayCount + ff);

                    if (separateCheckDigit)
                    {
                        text2 = text2.Substring(0, text2.Length - 1);
                    }

                    textWidth = font.GetStringWidth(text2);
                    
                    // The second group starts after the first group's box, another gap2 and one
                    // more module.
                    pdfPage.ShowText(text2, font, left + quietZoneLeft * localXDimension + firstSymbolWidth + gap2 + w1 + gap2 + localXDimension, y, w1, localHeight, textWidth, vv, textColor, null);
                }
                else
                {
                    // The box spans requiredLength[0] digits of 7 modules plus gap2.
                    textWidth = caretNormalWidth * localXDimension * requiredLength[0] + gap2;
                    string text = barcodeText;
                    
                    if (firstSymbolWidth > 0)
                    {
                        text = text.Substring(1);
                    }
                    
                    if (separateCheckDigit)
                    {
                        text = text.Substring(0, text.Length - 1);
                    }

                    pdfPage.ShowText(text, font, left + quietZoneLeft * localXDimension + firstSymbolWidth + 1 + gap2, y, textWidth, localHeight, textWidth, vv, textColor, null);
                }

                if (separateCheckDigit)
                {
                    PDFStringVerticalAlign valign = barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded
                                                        ? PDFStringVerticalAlign.Top
                                                        : PDFStringVerticalAlign.Bottom;
                    
                    // The check digit goes just past the bars: the base width without quiet zones,
                    // measured from the end of the first digit.
                    double w1 = base.GetActualWidth() - (quietZoneLeft + quietZoneRight) * localXDimension;
                    string text = barcodeText.Substring(barcodeText.Length - 1);
                    
                    pdfPage.ShowText(text, font, left + quietZoneLeft * localXDimension + firstSymbolWidth + w1, y + textFontSize / 2, checksumWidth, localHeight - textFontSize, checksumWidth, PDFStringHorizontalAlign.Right, valign, textColor, null);

                }

                //Draw supplement here
                RenderSupplement(localHeight - (quietZoneTop + quietZoneBottom) * localXDimension, textFontSize);
                return;
            }

            // Non-embedded modes let the base class draw the bars and text.
            base.Render();
            
            //Draw supplement here
            RenderSupplement(localHeight - (quietZoneTop + quietZoneBottom) * localXDimension, textFontSize);
        }

        /// <summary>
        /// Draws one symbol at localx, relative to left, and returns how far it advanced.
        /// </summary>
        internal override double ExtractDrive(char incomingData0, double localx, double localy, double localYDimension, double localxDimension)
        {
            int localdirection = 1;
            double gap = 0;

            // For these symbol codes, bars are narrowed and edges shifted by separationFactor
            // modules, starting in opposite directions; all other codes get a gap of 0.
            switch (incomingData0)
            {
                case (char)1:
                case (char)2:
                {
                    gap = separationFactor;
                    localdirection = -1;
                    break;
                }
                case (char)7:
                case (char)8:
                case (char)17:
                case (char)18:
                {
                    gap = -separationFactor;
                    localdirection = 1;
                    break;
                }
                case (char)23:
                case (char)24:
                {
                    gap = separationFactor;
                    localdirection = -1;
                    break;
                }
                case (char)55:
                case (char)56:
                {
                    gap = separationFactor;
                    localdirection = -1;
                    break;
                }
                case (char)49:
                case (char)50:
                {
                    gap = -separationFactor;
                    localdirection = 1;
                    break;
                }
            }

            // A symbol with no table entry draws nothing and returns 0.
            VectorResolver code = encodingTable[(int)incomingData0];

            double currentx = localx;
            localx = left + localx;

            if (code != null)
            {
                double localgap = localxDimension * gap;
                for (int i = 0; i < code.CleanMemory.Length; i++)
                {
                    // Even entries are bars and odd entries are spaces; bars are narrowed by
                    // barWidthReduction and kept centred by shifting half of it.
                    if (i % 2 == 0)
                    {
                        // A bar too thin to survive the reduction, such as the leading 0 of
                        // left-half patterns, is not drawn.
                        if (code.CleanMemory[i] * localxDimension - barWidthReduction > 0)
                        {
                            pdfPage.FillRectangle(localx + barWidthReduction / 2, localy, 
                                code.CleanMemory[i] * localxDimension - barWidthReduction - localgap, localYDimension, barColor);
                        }
                    }

                    // Zero entries neither advance nor flip the gap direction, so the sign pattern
                    // starts at the first non-zero element.
                    if (code.CleanMemory[i] > 0)
                    {
                        localx += code.CleanMemory[i] * localxDimension + localdirection * localgap;
                        localdirection = -localdirection;
                    }
                }
            }

            // Undoes the left offset and the starting position, leaving only the advance.
            return localx - left - currentx;
        }
        
        /// <summary>
        /// localy is the available bar-area height and localWidthReduction the text font size, both
        /// passed from Render.
        /// </summary>
        private void RenderSupplement(double localy, double localWidthReduction)
        {
            // Null or empty supplement draws nothing.
            if (supplement != null && supplement.Length > 0)
            {
                double localXDimension = xDimension;
                double s = supplementYDimension;
                double localHeight = s;

                if (supplementTextPosition != PDFBarcodeTextPosition.None)
                {
                    // Text on any side adds one font size to the height that gets centred.
                    localHeight += localWidthReduction;
                }

                // Drops the caretExtraWidth gap, so width covers the supplement symbols plus the
                // right quiet zone.
                double width = GetSupplementWidth() - caretExtraWidth * localXDimension;

                // The supplement's start x, relative to left, counted back from the right edge.
                double localWidth = Width - width;

                double size = 0;
                // Centres the supplement vertically within the available height, above the bottom
                // quiet zone.
                double localy1 = top + quietZoneBottom * localXDimension + (localy - localHeight) / 2;

                double localy2 = localy1;

                if (supplementTextPosition == PDFBarcodeTextPosition.Top || supplementTextPosition == PDFBarcodeTextPosition.TopEmbedded)
                {
                    // With text on top, the bars are shifted by one font size so the text fits on
                    // that side.
                    localy2 += localWidthReduction;
                }

                string data1 = GetSupplementSymbols();

                for (int i = 0; i < data1.Length; i++)
                {
                    // Each symbol's advance moves the next one along, as in Render.
                    size = ExtractDrive(data1[i], localWidth, localy2, s, localXDimension);
                    localWidth += size;
                }
                
                if (supplementTextPosition != PDFBarcodeTextPosition.None)
                {
                    PDFStringVerticalAlign v = supplementTextPosition == PDFBarcodeTextPosition.TopEmbedded || supplementTextPosition == PDFBarcodeTextPosition.Top
                                ? PDFStringVerticalAlign.Top
                                : PDFStringVerticalAlign.Bottom;

                    double supplementWidth = font.GetStringWidth(supplement);
                    // The text box spans the same width as the bars plus the right quiet zone.
                    pdfPage.ShowText(supplement, font, left + Width - width,
                                     localy1, width,
                                     localHeight, supplementWidth,
                                     v,
                                     textColor, null);

                }
            }
        }

    }
}
