/*
 * Builds and draws EAN-style barcodes with an optional 2- or 5-digit add-on. GetBarcodeText joins
 * prefix, data and computed check digit; GetBarcodeSymbols wraps GetDataToEncode's output in start
 * and stop keys, and each key is looked up in categoryCollection, filled by Initialize, and
 * painted by DrawSymbol. Render passes non-embedded text positions to the base renderer, but for
 * TopEmbedded and BottomEmbedded draws the bars itself, giving guard bars full height and data
 * bars half a text height less. Both paths end with DrawSupplement, which encodes the add-on
 * through GetSupplementeEncodedDots at the right edge; GetActualWidth reserves that room through
 * GetSupplementWidth.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represent an object that provide functionality for working with 
    /// EAN barcodes.
    /// </summary>    
    public abstract class PDFEanBarcode : PDF1DBarcode
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PDFEanBarcode()
            : base()
        {
            this.barWidthCorrection = 0d;
            this.firstDigitOnSameBaseline = false;

        }

        /// <summary>
        /// Create new instance of PDFEanBarcode
        /// </summary>
        /// <param name="data">Data string to be encoded.</param>
        public PDFEanBarcode(string data)
            : base(data)
        {
            this.barWidthCorrection = 0d;
            this.firstDigitOnSameBaseline = false;

        }

        /// <summary>
        /// Read only by Render: when true the leading digit's box spans the full bar area from its
        /// top; when false it starts half a text height lower and is one text height shorter.
        /// </summary>
        private bool firstDigitOnSameBaseline;
        /// <summary>
        /// Gets/sets whether the first digit is aligned with the full height of the bars
        /// </summary>
        public bool FirstDigitOnSameBaseline
        {
            get { return firstDigitOnSameBaseline; }
            set { firstDigitOnSameBaseline = value; }
        }



        /// <summary>
        /// Null or empty means no add-on: DrawSupplement and GetSupplementWidth both skip it, and
        /// they are the only callers that lead to GetSupplementParityIndex, so that method sees
        /// only a non-empty value.
        /// </summary>
        protected string supplement;
        /// <summary>
        /// Gets/sets the supplement (2 or 5 digits) that appear on the right for UPC-A thru UPC-E and EAN8 - EAN13 barcodes
        /// </summary>
        /// <remarks>Supplement allows only 2 or 5 digits.
        /// </remarks>
        public string Supplement
        {
            get { return supplement; }
            set
            {
                // Null and empty pass unchecked and clear the add-on. Otherwise each character
                // must appear in allowedSymbols (digits, as Initialize sets it) before the length
                // must be 2 or 5; "1a" fails the character test, "123" the length test.
                if (value != null)
                {
                    if (value.Length > 0)
                    {
                        for (int i = 0; i < value.Length; i++)
                            if (allowedSymbols.IndexOf(value[i]) == -1)
                                throw new ArgumentOutOfRangeException("Supplement", "Invalid characters in data supplement");
                        if ((value.Length != 2) && (value.Length != 5))
                            throw new ArgumentOutOfRangeException("Supplement", "Supplement allows only 2 or 5 digits.");

                    }
                }
                supplement = value;
            }
        }

        protected PDFBarcodeTextPosition supplementTextPosition;
        /// <summary>
        /// Gets/sets the position of the text of the supplement
        /// </summary>
        public PDFBarcodeTextPosition SupplementTextPosition
        {
            get { return supplementTextPosition; }
            set { supplementTextPosition = value; }
        }

        protected double supplementYDimension;
        /// <summary>
        /// Gets/sets the Supplement yDimension on [user space unit]
        /// </summary>
        public double SupplementYDimension
        {
            get { return supplementYDimension; }
            set
            {
                // The value is the add-on's bar height in DrawSupplement, so zero or negative
                // heights are rejected.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("SupplementYDimension", "SupplementYDimension can not be less than or equal to zero.");
                supplementYDimension = value;
            }
        }

        /// <summary>
        /// DrawSymbol scales a width adjustment for a fixed set of keys by this; both constructors
        /// set it to 0, which makes the adjustment vanish.
        /// </summary>
        private double barWidthCorrection;
        /// <summary>
        /// groupEncodeCount sets how many seven-module digit widths each text block spans in
        /// Render; groupDisplayCount sets how many text characters go into the first block.
        /// </summary>
        protected int groupEncodeCount;
        protected int groupDisplayCount;
        private int modulesPerDigit;
        /// <summary>
        /// separateCheckDigit takes the check digit out of the digit text and draws it
        /// right-aligned after the bars; splitData makes Render draw two text blocks and give the
        /// middle key full bar height.
        /// </summary>
        protected bool separateCheckDigit;
        protected bool splitData;
        protected char middleSymbol;
        /// <summary>
        /// Parity rows hold 0 or 16, added to a digit to pick either the '\x0000'..'\x0009' or the
        /// '\x0010'..'\x0019' key; leftSymbolMatrix is indexed by the first text digit, the other
        /// two by GetSupplementParityIndex for 2- and 5-digit add-ons.
        /// </summary>
        private byte[][] leftSymbolMatrix;
        private byte[][] supplementSymbolMatrix;
        private byte[][] mixedSymbolMatrix;
        /// <summary>
        /// Space in modules between the main bars and the add-on; GetSupplementWidth adds it and
        /// DrawSupplement subtracts it again.
        /// </summary>
        private double xSupplementGap;

        protected override void Initialize()
        {
            this.modulesPerDigit = 7;
            this.xSupplementGap = 10d;

            // Embedded layouts take this size as the text height, so changing it also changes how
            // much the data bars are shortened and how tall GetActualHeight reports.
            font.Size = 8d;
            startSymbol = '\u00fd';
            middleSymbol = '\u00fe';
            stopSymbol = '\u00ff';
            allowedSymbols = "0123456789";
            this.intercharacterGapSize = 0d;
            enableCheckSum = true;
            this.showCheckSum = true;
            barcodeTextPosition = PDFBarcodeTextPosition.BottomEmbedded;
            supplementTextPosition = PDFBarcodeTextPosition.Top;

            leftSymbolMatrix = new byte[10][];
            leftSymbolMatrix[0] = new byte[] { 0, 0, 0, 0, 0, 0 };
            leftSymbolMatrix[1] = new byte[] { 0, 0, 16, 0, 16, 16 };
            leftSymbolMatrix[2] = new byte[] { 0, 0, 16, 16, 0, 16 };
            leftSymbolMatrix[3] = new byte[] { 0, 0, 16, 16, 16, 0 };
            leftSymbolMatrix[4] = new byte[] { 0, 16, 0, 0, 16, 16 };
            leftSymbolMatrix[5] = new byte[] { 0, 16, 16, 0, 0, 16 };
            leftSymbolMatrix[6] = new byte[] { 0, 16, 16, 16, 0, 0 };
            leftSymbolMatrix[7] = new byte[] { 0, 16, 0, 16, 0, 16 };
            leftSymbolMatrix[8] = new byte[] { 0, 16, 0, 16, 16, 0 };
            leftSymbolMatrix[9] = new byte[] { 0, 16, 16, 0, 16, 0 };

            supplementSymbolMatrix = new byte[4][];
            supplementSymbolMatrix[0] = new byte[] { 0, 0 };
            supplementSymbolMatrix[1] = new byte[] { 0, 16 };
            supplementSymbolMatrix[2] = new byte[] { 16, 0 };
            supplementSymbolMatrix[3] = new byte[] { 16, 16 };

            mixedSymbolMatrix = new byte[10][];
            mixedSymbolMatrix[0] = new byte[] { 16, 16, 0, 0, 0 };
            mixedSymbolMatrix[1] = new byte[] { 16, 0, 16, 0, 0 };
            mixedSymbolMatrix[2] = new byte[] { 16, 0, 0, 16, 0 };
            mixedSymbolMatrix[3] = new byte[] { 16, 0, 0, 0, 16 };
            mixedSymbolMatrix[4] = new byte[] { 0, 16, 16, 0, 0 };
            mixedSymbolMatrix[5] = new byte[] { 0, 0, 16, 16, 0 };
            mixedSymbolMatrix[6] = new byte[] { 0, 0, 0, 16, 16 };
            mixedSymbolMatrix[7] = new byte[] { 0, 16, 0, 16, 0 };
            mixedSymbolMatrix[8] = new byte[] { 0, 16, 0, 0, 16 };
            mixedSymbolMatrix[9] = new byte[] { 0, 0, 16, 0, 16 };
            //Fill Digit 
            categoryCollection['\x0000'] = new BarcodeSymbol('\x0000', 0, new byte[] { 0, 3, 2, 1, 1 });
            categoryCollection['\x0001'] = new BarcodeSymbol('\x0001', 1, new byte[] { 0, 2, 2, 2, 1 });
            categoryCollection['\x0002'] = new BarcodeSymbol('\x0002', 2, new byte[] { 0, 2, 1, 2, 2 });
            categoryCollection['\x0003'] = new BarcodeSymbol('\x0003', 3, new byte[] { 0, 1, 4, 1, 1 });
            categoryCollection['\x0004'] = new BarcodeSymbol('\x0004', 4, new byte[] { 0, 1, 1, 3, 2 });
            categoryCollection['\x0005'] = new BarcodeSymbol('\x0005', 5, new byte[] { 0, 1, 2, 3, 1 });
            categoryCollection['\x0006'] = new BarcodeSymbol('\x0006', 6, new byte[] { 0, 1, 1, 1, 4 });
            categoryCollection['\x0007'] = new BarcodeSymbol('\x0007', 7, new byte[] { 0, 1, 3, 1, 2 });
            categoryCollection['\x0008'] = new BarcodeSymbol('\x0008', 8, new byte[] { 0, 1, 2, 1, 3 });
            categoryCollection['\x0009'] = new BarcodeSymbol('\x0009', 9, new byte[] { 0, 3, 1, 1, 2 });



            // Keys '\x0010'..'\x0019' are reached by adding 16 to a digit value; like
            // '\x0000'..'\x0009', their patterns open with a 0 entry, which DrawSymbol treats as a
            // zero-width bar so the pattern starts with a space.
            categoryCollection['\x0010'] = new BarcodeSymbol('\x0010', 0, new byte[] { 0, 1, 1, 2, 3 });
            categoryCollection['\x0011'] = new BarcodeSymbol('\x0011', 1, new byte[] { 0, 1, 2, 2, 2 });
            categoryCollection['\x0012'] = new BarcodeSymbol('\x0012', 2, new byte[] { 0, 2, 2, 1, 2 });
            categoryCollection['\x0013'] = new BarcodeSymbol('\x0013', 3, new byte[] { 0, 1, 1, 4, 1 });
            categoryCollection['\x0014'] = new BarcodeSymbol('\x0014', 4, new byte[] { 0, 2, 3, 1, 1 });
            categoryCollection['\x0015'] = new BarcodeSymbol('\x0015', 5, new byte[] { 0, 1, 3, 2, 1 });
            categoryCollection['\x0016'] = new BarcodeSymbol('\x0016', 6, new byte[] { 0, 4, 1, 1, 1 });
            categoryCollection['\x0017'] = new BarcodeSymbol('\x0017', 7, new byte[] { 0, 2, 1, 3, 1 });
            categoryCollection['\x0018'] = new BarcodeSymbol('\x0018', 8, new byte[] { 0, 3, 1, 2, 1 });
            categoryCollection['\x0019'] = new BarcodeSymbol('\x0019', 9, new byte[] { 0, 2, 1, 1, 3 });

            // Plain digit characters key the right half, which GetDataToEncode copies unchanged;
            // their patterns have no leading 0, so they begin with a bar.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 3, 2, 1, 1 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 2, 2, 1 });
            categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 2, 1, 2, 2 });
            categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 4, 1, 1 });
            categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 3, 2 });
            categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 3, 1 });
            categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 1, 1, 4 });
            categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 3, 1, 2 });
            categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 1, 2, 1, 3 });
            categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 3, 1, 1, 2 });


            //Fill special symbols
            categoryCollection['\u00f0'] = new BarcodeSymbol('\u00f0', 0, new byte[] { 1, 1, 2 });
            categoryCollection['\u00f1'] = new BarcodeSymbol('\u00f1', 1, new byte[] { 0, 1, 1 });



            // Start, middle and stop keys; the middle pattern's leading 0 makes it open with a
            // space, and the start's three single modules match the 3 * xDim skip Render uses
            // before the first text block.
            categoryCollection['\u00fd'] = new BarcodeSymbol('\u00fd', 0, new byte[] { 1, 1, 1 });
            categoryCollection['\u00fe'] = new BarcodeSymbol('\u00fe', 0, new byte[] { 0, 1, 1, 1, 1, 1 });
            categoryCollection['\u00ff'] = new BarcodeSymbol('\u00ff', 0, new byte[] { 1, 1, 1 });
        }


        /// <summary>
        /// Two-digit add-on: its value mod 4, so "34" gives 2. Five digits: 3 times the digits at
        /// positions 0, 2, 4 plus 9 times those at 1 and 3, mod 10, so "52495" gives (14 * 3 + 11 *
        /// 9) % 10 = 1. The result stays within 0..3 or 0..9, the sizes of the matrix it indexes.
        /// </summary>
        private int GetSupplementParityIndex()
        {
            int lastAccount = 0;
            if (this.supplement.Length == 2)
                lastAccount = int.Parse(this.supplement) % 4;
            if (this.supplement.Length == 5)
            {
                // Subtracting 48, the code of '0', turns each character into its digit value; the
                // setter has already limited the add-on to allowed symbols.
                int digit0 = supplement[0] - 48;
                int digit1 = supplement[1] - 48;
                int digit2 = supplement[2] - 48;
                int digit3 = supplement[3] - 48;
                int digit4 = supplement[4] - 48;
                int oddSum = (digit0 + digit2 + digit4) * 3;
                int evenSum = (digit1 + digit3) * 9;              
                lastAccount = (oddSum + evenSum) % 10;
            }

            return lastAccount;
        }

        /// <summary>
        /// Text character drawn left of the bars in embedded layouts; an override returning ""
        /// draws none and drops its width from GetActualWidth.
        /// </summary>
        protected virtual string GetFirstDigit()
        {
            return GetBarcodeText().Substring(0, 1);
        }

        protected override double GetActualWidth()
        {
            double textWidth = base.GetActualWidth();
            //In embedded mode
            if ((barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded) ||
                (barcodeTextPosition == PDFBarcodeTextPosition.BottomEmbedded))
            {
                // In embedded layouts the text width comes on top of the bar width: the first
                // digit, then either the check digit's width (separateCheckDigit) or, failing
                // that, the first digit's width a second time.
                string firstDigit = GetFirstDigit();
                if (firstDigit.Length > 0)
                {
                    textWidth += font.GetStringWidth(firstDigit);
                }

                if (separateCheckDigit)
                {
                    char[] checkSumSymbol = GetCheckSumSymbols();
                    textWidth += font.GetStringWidth(new string(checkSumSymbol));
                }
                else if (firstDigit.Length > 0)
                {
                    textWidth += font.GetStringWidth(firstDigit);
                }

            }
            // The add-on width is counted for every text position and is 0 when there is no
            // add-on.
            textWidth += GetSupplementWidth();

            return textWidth;
        }


        protected override double GetActualHeight()
        {
            // Bars plus quiet zone and supplementGap in modules; Top or Bottom text adds a full
            // font size, embedded text half, None nothing. Example: yDimension 40, xDimension 1,
            // quietZoneSize 10, supplementGap 0, font 8, BottomEmbedded gives 40 + 10 + 4 = 54.
            double height = yDimension + (quietZoneSize + supplementGap) * xDimension;
            if (barcodeTextPosition != PDFBarcodeTextPosition.None)
            {
                double fontSize = font.Size;
                if ((barcodeTextPosition == PDFBarcodeTextPosition.Top) ||
                    (barcodeTextPosition == PDFBarcodeTextPosition.Bottom))
                    height += fontSize;
                if ((barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded) ||
                    (barcodeTextPosition == PDFBarcodeTextPosition.BottomEmbedded))
                    height += fontSize / 2;
            }
            return height;
        }

        /// <summary>
        /// Gets the CheckSum code
        /// </summary>
        /// <returns>CheckSum symbols</returns>
        protected internal override char[] GetCheckSumSymbols()
        {
            return this.GetCheckSumSymbols(this.data);
        }

        /// <summary>
        /// Gets the CheckSum code
        /// </summary>
        /// <returns>CheckSum symbols</returns>
        protected char[] GetCheckSumSymbols(string data)
        {

            char[] checkArray = new char[1];
            //Calculate the check digit
            int checkSum = 0;
            bool setNumber = true;
            string prefix = GetDataPrefix();
            string dataAndPrefix = prefix + data;
            // Weights run 3, 1, 3, ... starting from the rightmost character of prefix + data. For
            // "9638507": 7*3 + 0 + 5*3 + 8 + 3*3 + 6 + 9*3 = 86, so the check digit is 10 - 6 = 4.
            for (int i = dataAndPrefix.Length - 1; i >= 0; i--)
            {
                int weight = setNumber ? 3 : 1;
                int digit = dataAndPrefix[i] - 48;

                checkSum += digit * weight;
                setNumber = !setNumber;
            }


            // A sum already divisible by 10 gives '0' instead of 10 - 0, keeping the result a
            // single digit.
            if (checkSum % 10 == 0) checkArray[0] = '0';
            else checkArray[0] = (char)(48 + (10 - checkSum % 10));


            return checkArray;
        }

        /// <summary>
        /// Prefix + data + check digit, with the check part left out when enableCheckSum is off;
        /// this string feeds both the drawn text and GetDataToEncode, so "9638507" becomes
        /// "96385074".
        /// </summary>
        protected override string GetBarcodeText()
        {
            char[] cs = null;
            string checkPart = "";
            if (this.enableCheckSum)
            {
                cs = GetCheckSumSymbols();
                for (int i = 0; i < cs.Length; i++)
                {
                    checkPart += cs[i];
                }
            }
            return GetDataPrefix() + data + checkPart;
        }

        /// <summary>
        /// Empty here; whatever an override returns is counted in the checksum and shown in the
        /// text.
        /// </summary>
        protected virtual string GetDataPrefix()
        {
            return "";
        }

        protected override string GetBarcodeSymbols()
        {
            // rightpart holds the start key and goes first, leftpart the stop key and goes last;
            // each is left out when it is (char)0 or showStartStopCharacters is off.
            string rightpart = (this.startSymbol == (char)0 || !this.showStartStopCharacters) ? "" : new string(this.startSymbol, 1);
            string leftpart = (this.stopSymbol == (char)0 || !this.showStartStopCharacters) ? "" : new string(this.stopSymbol, 1);

            string barcodeText = this.GetBarcodeText();

            return rightpart + GetDataToEncode(barcodeText) + leftpart;
        }



        /// <summary>
        /// The first text digit is not turned into bars; it picks a parity row. Each of the next
        /// (length - 1) / 2 digits gets 0 or 16 added, the middle key follows, and the remaining
        /// digits stay as '0'..'9'. For "4006381333931" row 4 is {0, 16, 0, 0, 16, 16}, so the two
        /// zeros become '\x0000' and '\x0010'.
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            //13 characters
            StringBuilder encodedData = new StringBuilder();
            int digit = originalData[0] - 48;
            byte[] parity = leftSymbolMatrix[digit];

            int rug = (originalData.Length - 1) / 2;
            for (int i = 1; i <= rug; i++)
            {
                digit = originalData[i] - 48;
                digit = digit + parity[i - 1];

                encodedData.Append((char)digit);
            }

            encodedData.Append(this.middleSymbol);

            encodedData.Append(originalData.Substring(rug + 1));
            
            return encodedData.ToString();
        }



        protected internal override void Render()
        {

            double xDim = xDimension;
            double yDim = yDimension;
            double actualHeight = GetActualHeight();
            double actualWidth = Width;
            double textWidth = 0;
            double textHeight = 0;

            string barcodeText = GetBarcodeText();
            textWidth = font.GetStringWidth(barcodeText);
            textHeight = font.Size;

            // Only TopEmbedded and BottomEmbedded are laid out here; other positions go to the
            // base renderer, after which the add-on is centred in the bar area less quiet zone and
            // gap.
            if ((barcodeTextPosition != PDFBarcodeTextPosition.TopEmbedded)
                && (barcodeTextPosition != PDFBarcodeTextPosition.BottomEmbedded))
            {

                base.Render();
                //Draw the supplement barcode
                DrawSupplement(actualHeight - (quietZoneSize + supplementGap) * xDim, textHeight);

                return;
            }

            string barcodeSymbols = this.GetBarcodeSymbols();
            //Check if the barcode width is not bigger than the
            //container area
            if (GetBarcodeWidth() == 0)
                return;

            //
            //Left position
            //
            double left = this.left;
            //
            //Top position
            //
            double top = this.top + quietZoneSize * xDim;



            // The background covers the full height, before actualHeight is reduced below.
            if (this.backgroundColor != null)
            {
                graphics.DrawRectangle(left, this.top, actualWidth, actualHeight, backgroundColor);
            }
            //
            //Adjust the height
            actualHeight -= (quietZoneSize + supplementGap) * xDim;
            //

            double firstDigitWidth = font.GetStringWidth(GetFirstDigit());
            double checkSumWidth = 0;
            if (separateCheckDigit)
            {
                char[] checkSumSymbol = GetCheckSumSymbols();
                checkSumWidth = font.GetStringWidth(new string(checkSumSymbol));
            }

            // yy is an offset from this.left, since DrawSymbol adds this.left; it starts after the
            // first digit's width and the gap before the bars.
            double yy = firstDigitWidth + minimalGapBeforeBars * xDim;

            double wide = 0;
            double deltaY = 0;
            double ownerY = 0;

            for (int i = 0; i < barcodeSymbols.Length; i++)
            {
                // Index 0, the last index and, with splitData, the middle index keep the full
                // yDim. With start and stop shown EAN-13 yields 15 keys and EAN-8 11, and Length /
                // 2 is 7 and 5, the middle key's index; every other key loses half a text height.
                if ((i == 0) || (i == barcodeSymbols.Length - 1) || ((splitData) && (i == barcodeSymbols.Length / 2)))
                {
                    deltaY = 0;
                }
                else
                {
                    deltaY = textHeight / 2;
                }

                // BottomEmbedded leaves ownerY at 0, so shortened bars end above the guards.
                // TopEmbedded moves guards down half a text height and data bars a full one, so
                // all bottoms meet at top + textHeight / 2 + yDim.
                if (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded)
                {
                    ownerY = deltaY + textHeight / 2;
                }

                wide = DrawSymbol(barcodeSymbols[i],
                    yy,
                    top + ownerY,
                    yDim - deltaY, xDim);
                yy = yy + wide;

            }

            // Text hangs from the top for TopEmbedded and sits on its baseline otherwise.
            PDFStringVerticalAlign textBaseLine = (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded) ? PDFStringVerticalAlign.Top : PDFStringVerticalAlign.Baseline;


            if (firstDigitWidth > 0)
            {
                // With FirstDigitOnSameBaseline the digit's box covers the whole bar area;
                // otherwise it starts half a text height lower and is one text height shorter.
                double t = (this.firstDigitOnSameBaseline) ? top : top + textHeight / 2;
                double h = (this.firstDigitOnSameBaseline) ? actualHeight : actualHeight - textHeight;
                //draw first digit
                graphics.DrawString(GetFirstDigit(), font, this.left + minimalGapBeforeBars * xDim, t,
                    firstDigitWidth, h,
                    firstDigitWidth, PDFStringHorizontalAlign.Left, textBaseLine, textColor, null);
            }


            // Text starts 3 * xDim past the bar start, the width of the three-module start key.
            double xSkip = 3 * xDim;
            if (splitData)
            {
                // shift is 1 only when the first digit has width and is drawn on its own, so the
                // blocks skip it. Each block spans groupEncodeCount * 7 modules; for EAN-8,
                // "96385074" splits into "9638" and "5074".
                int shift = (firstDigitWidth > 0) ? 1 : 0;
                double width = modulesPerDigit * xDim * groupEncodeCount;
                string digitText = barcodeText.Substring(shift, groupDisplayCount);
                textWidth = font.GetStringWidth(digitText);

                graphics.DrawString(digitText, font, this.left + minimalGapBeforeBars * xDim + firstDigitWidth + xSkip,
                    top, width,
                    actualHeight, textWidth,
                    textBaseLine, textColor, null);
                digitText = barcodeText.Substring(groupDisplayCount + shift);
                // A separately drawn check digit is removed from the second block.
                if (separateCheckDigit)
                    digitText = digitText.Substring(0, digitText.Length - 1);
                textWidth = font.GetStringWidth(digitText);
                graphics.DrawString(digitText, font, this.left + minimalGapBeforeBars * xDim + firstDigitWidth + xSkip + width + xSkip + xDim,
                top, width,
                actualHeight, textWidth,
                textBaseLine, textColor, null);

            }
            else
            {
                // Without splitting, one block spans requiredLength[0] seven-module digits plus
                // the start skip, and its text drops the first digit and/or check digit when those
                // are drawn on their own.
                textWidth = modulesPerDigit * xDim * requiredLength[0] + xSkip;
                string digitText = barcodeText;
                if (firstDigitWidth > 0)
                    digitText = digitText.Substring(1);
                if (separateCheckDigit)
                    digitText = digitText.Substring(0, digitText.Length - 1);

                graphics.DrawString(digitText, font, this.left + minimalGapBeforeBars * xDim + firstDigitWidth + 1 + xSkip,
                    top, textWidth,
                    actualHeight, textWidth,
                    textBaseLine, textColor, null);
            }

            if (separateCheckDigit)
            {
                PDFStringVerticalAlign checkDigitBaseLine = (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded) ? PDFStringVerticalAlign.Top : PDFStringVerticalAlign.Baseline;
                // width is the base bar width without the outer gaps, so the check digit's box
                // starts that far past the bar start and the digit is right-aligned in it.
                double width = base.GetActualWidth() - (minimalGapBeforeBars + minimalGapAfterBars) * xDim;


                string checkDigit = barcodeText.Substring(barcodeText.Length - 1);
                graphics.DrawString(checkDigit, font, this.left + minimalGapBeforeBars * xDim + firstDigitWidth + width,
                    top + textHeight / 2 ,
                    checkSumWidth, actualHeight - textHeight,
                    checkSumWidth,
                    PDFStringHorizontalAlign.Right, checkDigitBaseLine, textColor, null);

            }

            // actualHeight already lacks the quiet zone and gap here, so the add-on is centred on
            // the bar area.
            DrawSupplement(actualHeight, textHeight);
        }

        internal override double DrawSymbol(char symbol, double left,
            double top, double height, double xDimension)
        {
            // For the listed keys bar widths shrink by dy = xDimension * ±barWidthCorrection and
            // the position is nudged alternately by +dy and -dy; with barWidthCorrection at 0, as
            // both constructors set it, dy is 0.
            int increment = 1;
            double muliplier = 0;
            switch (symbol)
            {
                case '\x0001':
                case '\x0002':
                case '\x0017':
                case '\x0018':
                case '7':
                case '8':
                    muliplier = barWidthCorrection;
                    increment = -1;
                    break;
                case '\x0007':
                case '\x0008':
                case '\x0011':
                case '\x0012':
                case '1':
                case '2':
                    muliplier = -barWidthCorrection;
                    increment = 1;
                    break;
            }


            BarcodeSymbol row = categoryCollection[symbol];
            //
            //Set the bar left position to start
            //
            double xx = left;
            // left becomes absolute while xx keeps the caller's offset, so the return value is
            // only this symbol's width.
            left = this.left + left;

            if (row != null)
            {
                double wide, dy;
                dy = xDimension * muliplier;
                for (int w = 0; w < row.data.Length; w++)
                {
                    // Even entries are bars, odd ones spaces. A bar is drawn barWidthReduction
                    // narrower and shifted by half of it, staying centred while spacing keeps full
                    // module widths; zero entries draw nothing and do not move the position.
                    double actualWidth = row.data[w] * xDimension - barWidthReduction;
                    if (w % 2 == 0)
                    {
                        if (actualWidth > 0)
                            graphics.DrawRectangle(left + barWidthReduction / 2, top,
                                actualWidth - dy,
                                height, barColor);
                    }

                    wide = row.data[w];
                    // increment flips only on nonzero entries, so a leading 0 entry does not
                    // change the sign pattern of the dy nudges.
                    if (wide > 0)
                    {
                        left = left + wide * xDimension + increment * dy;
                        increment = -increment;
                    }

                }
            }

            // The start key {1, 1, 1} with xDimension 1 and dy 0 draws bars at 0 and 2 and returns
            // 3; a null lookup draws nothing and returns 0.
            return left - this.left - xx;

        }

        private void DrawSupplement(double top, double textHeight)
        {
            if (supplement != null)
            {
                if (supplement.Length > 0)
                {
                    double xDim = xDimension;
                    // top is the height of the main bar area; the add-on, supplementYDimension
                    // tall plus textHeight when its text is shown, is centred in it vertically.
                    double yDim = supplementYDimension;
                    double actualHeight = yDim;
                    if (supplementTextPosition != PDFBarcodeTextPosition.None)
                    {
                        actualHeight += textHeight;
                    }
                    // This width leaves out the gap but keeps minimalGapAfterBars, so Width -
                    // actualWidth places the add-on at the right edge; barLeft is relative because
                    // DrawSymbol adds this.left.
                    double actualWidth = this.GetSupplementWidth() - xSupplementGap * xDim;
                    double barLeft = Width - actualWidth;
                    double textTop = this.top + quietZoneSize * xDim + (top - actualHeight) / 2;


                    double barTop = textTop;
                    if ((supplementTextPosition == PDFBarcodeTextPosition.Top) ||
                        (supplementTextPosition == PDFBarcodeTextPosition.TopEmbedded))
                    {
                        // Top and TopEmbedded text sits above the add-on, so its bars move down
                        // one text height.
                        barTop += textHeight;
                    }
                    string barcode = GetSupplementeEncodedDots();
                    for (int i = 0; i < barcode.Length; i++)
                    {
                        double barWidth = DrawSymbol(barcode[i], barLeft, barTop, yDim, xDim);
                        barLeft += barWidth;
                    }

                    if (supplementTextPosition != PDFBarcodeTextPosition.None)
                    {
                        PDFStringVerticalAlign textBaseLine = ((supplementTextPosition == PDFBarcodeTextPosition.TopEmbedded) || (supplementTextPosition == PDFBarcodeTextPosition.Top)) ? PDFStringVerticalAlign.Top : PDFStringVerticalAlign.Baseline;
                        double stringWidth = font.GetStringWidth(supplement);
                        graphics.DrawString(supplement, font, this.left + Width - actualWidth, textTop,
                            actualWidth, actualHeight,
                            stringWidth, textBaseLine, textColor, null);

                    }
                }
            }
        }

        private string GetSupplementeEncodedDots()
        {
            //Add the guard patern
            StringBuilder encodedData = new StringBuilder();
            encodedData.Append('\u00f0');

            //Select the parity pattern
            int lastAccountInfo = this.GetSupplementParityIndex();
            byte[] parity = this.supplement.Length == 2 ?
                this.supplementSymbolMatrix[lastAccountInfo] :
                this.mixedSymbolMatrix[lastAccountInfo];

            for (int i = 0; i < this.supplement.Length; i++)
            {
                int digit = this.supplement[i] - 48;
                digit = digit + parity[i];
                encodedData.Append((char)digit);

                if (i != this.supplement.Length - 1)
                    encodedData.Append('\u00f1');
            }

            return encodedData.ToString();
        }

        /// <summary>
        /// Sums each add-on key's GetWidth(1) times xDimension, then adds xSupplementGap and
        /// minimalGapAfterBars modules; the result is 0 with no add-on.
        /// </summary>
        private double GetSupplementWidth()
        {
            double actualWidth = 0;

            if (supplement != null)
            {
                if (supplement.Length > 0)
                {
                    string barcodeSymbolsPart = GetSupplementeEncodedDots();
                    for (int i = 0; i < barcodeSymbolsPart.Length; i++)
                    {
                        BarcodeSymbol digit = categoryCollection[barcodeSymbolsPart[i]];

                        actualWidth += digit.GetWidth(1) * xDimension;
                    }

                    actualWidth = actualWidth + xSupplementGap * xDimension + minimalGapAfterBars * xDimension;


                }
            }


            return actualWidth;
        }
    }
}
