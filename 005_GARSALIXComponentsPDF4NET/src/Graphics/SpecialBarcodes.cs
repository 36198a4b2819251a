/*
 * Defines barcode symbologies as thin subclasses of the generic 1D, EAN, Code 2 of 5, Code 39,
 * Code 128C and postal barcode classes. Each subclass overrides Initialize to set its allowed
 * characters, the data lengths it accepts, its start and stop symbols and the bar pattern for each
 * character in categoryCollection. Most call base.Initialize first and then override fields.
 * PDFMatrix25Barcode, PDFMsiPlesseyBarcode and PDFPharmacodeBarcode do not, and set every field
 * themselves. GetCheckSumSymbols computes the check characters from the data field. Some classes
 * also override GetBarcodeText, GetBarcodeSymbols or GetDataToEncode to shape what is printed and
 * encoded.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// An 11-digit Interleaved 2 of 5 barcode with one weighted check digit, which is shown in the
    /// text. The text is grouped with dots and spaces.
    /// </summary>
    public class PDFIdentcodeBarcode : PDFCode25InterleavedBarcode
    {
        public PDFIdentcodeBarcode() : base()
        {
        }

        public PDFIdentcodeBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The only accepted data length is 11, so adding the check digit gives 12 digits.
            requiredLength = new int[] { 11 };
            showCheckSum = true;
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            char[] sym = new char[1];
            int sum = 0;
            int[] multInd = new int[] { 4, 9 };
            for (int i = 0; i < data.Length; i++)
            {
                // Weights alternate 4, 9, 4 starting from the leftmost digit. The check digit is
                // 10 minus the last digit of the weighted sum, or 0 when that digit is 0.
                sum += (data[i] - 48) * multInd[i % 2];
            }
            // Example for data 12345678901: the weighted sum is 4+18+12+36+20+54+28+72+36+0+4 =
            // 284, which gives 284 % 10 = 4 and (10 - 4) % 10 = 6, so the check digit is '6'.
            sum = sum % 10;
            // The outer % 10 maps a remainder of 0 to check digit 0 rather than 10.
            sum = (10 - sum) % 10;
            sym[0] = (char)(48 + sum);
            return sym;
        }

        protected override string GetBarcodeText()
        {
            // The base text must hold at least 12 characters (11 data digits plus the shown check
            // digit), or Substring throws. The 12 characters become "NN.NNN NNN.NNN C", for
            // example "12.345 678.901 6".
            string res = base.GetBarcodeText();
            res = res.Substring(0, 2) + "." + res.Substring(2, 3) + " " +
                  res.Substring(5, 3) + "." + res.Substring(8, 3) + " " +
                  res.Substring(11, 1);
            return res;
        }
    }

    /// <summary>
    /// An EAN barcode whose data gets the prefix 978 from GetDataPrefix. The 9 required digits plus
    /// the 3-digit prefix make 12 digits.
    /// </summary>
    public class PDFIsbnBarcode : PDFEanBarcode
    {
        public PDFIsbnBarcode() : base()
        {
        }

        public PDFIsbnBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            separateCheckDigit = false;
            splitData = true;
            requiredLength = new int[] { 9 };
            groupEncodeCount = 6;
            groupDisplayCount = 6;
        }

        protected override string GetDataPrefix()
        {
            return "978";
        }
    }

    /// <summary>
    /// Same setup as PDFIsbnBarcode, but GetDataPrefix returns 979. The 9 required digits plus the
    /// prefix make 12 digits.
    /// </summary>
    public class PDFIsmnBarcode : PDFEanBarcode
    {
        public PDFIsmnBarcode() : base()
        {
        }

        public PDFIsmnBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            separateCheckDigit = false;
            splitData = true;
            requiredLength = new int[] { 9 };
            groupEncodeCount = 6;
            groupDisplayCount = 6;
        }

        protected override string GetDataPrefix()
        {
            return "979";
        }
    }

    /// <summary>
    /// Same setup as PDFIsbnBarcode, but GetDataPrefix returns 977. The 9 required digits plus the
    /// prefix make 12 digits.
    /// </summary>
    public class PDFIssnBarcode : PDFEanBarcode
    {
        public PDFIssnBarcode() : base()
        {
        }

        public PDFIssnBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            separateCheckDigit = false;
            splitData = true;
            requiredLength = new int[] { 9 };
            groupEncodeCount = 6;
            groupDisplayCount = 6;
        }

        protected override string GetDataPrefix()
        {
            return "977";
        }
    }

    /// <summary>
    /// EAN variant with the 2-digit prefix 49. It requires 10 data digits, so the prefix and data
    /// together also make 12 digits.
    /// </summary>
    public class PDFJan13Barcode : PDFEanBarcode
    {
        public PDFJan13Barcode() : base()
        {
        }

        public PDFJan13Barcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            separateCheckDigit = false;
            splitData = true;
            requiredLength = new int[] { 10 };
            groupEncodeCount = 6;
            groupDisplayCount = 6;
        }

        protected override string GetDataPrefix()
        {
            return "49";
        }
    }

    /// <summary>
    /// Reuses the PDFRm4sccBarcode character set and patterns, but clears the start and stop
    /// symbols and never adds a check character.
    /// </summary>
    public class PDFKixBarcode : PDFRm4sccBarcode
    {
        public PDFKixBarcode() : base()
        {
        }

        public PDFKixBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            // '\0' is the value that PDFScc14Barcode.GetBarcodeSymbols treats as "no start or stop
            // character".
            startSymbol = '\0';
            stopSymbol = '\0';
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            // Returning null means no check character, even though base.Initialize set
            // enableCheckSum to true.
            return null;
        }
    }

    /// <summary>
    /// A 13-digit Interleaved 2 of 5 barcode with the same 4/9 weighted check digit as
    /// PDFIdentcodeBarcode. Only the length and the text grouping differ.
    /// </summary>
    public class PDFLeitcodeBarcode : PDFCode25InterleavedBarcode
    {
        public PDFLeitcodeBarcode() : base()
        {
        }

        public PDFLeitcodeBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            requiredLength = new int[] { 13 };
            showCheckSum = true;
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            char[] sym = new char[1];
            int sum = 0;
            int[] multInd = new int[] { 4, 9 };
            for (int i = 0; i < data.Length; i++)
            {
                // Weights alternate 4, 9, 4 starting from the leftmost digit. The check digit is
                // 10 minus the last digit of the weighted sum, or 0 when that digit is 0.
                sum += (data[i] - 48) * multInd[i % 2];
            }
            // Example for data 1234567890123: the weighted sum is
            // 4+18+12+36+20+54+28+72+36+0+4+18+12 = 314, so 314 % 10 = 4 and the check digit is
            // (10 - 4) % 10 = 6.
            sum = sum % 10;
            sum = (10 - sum) % 10;
            sym[0] = (char)(48 + sum);
            return sym;
        }

        protected override string GetBarcodeText()
        {
            string res = base.GetBarcodeText();
            // Needs at least 14 characters (13 digits plus the check digit) and formats them as
            // "NNNNN.NNN NNN.NN C".
            res = res.Substring(0, 5) + "." + res.Substring(5, 3) + " " +
                  res.Substring(8, 3) + "." + res.Substring(11, 2) + " " +
                  res.Substring(13, 1);
            return res;
        }
    }

    /// <summary>
    /// A 2 of 5 variant that shares one symbol for start and stop and has its own pattern table.
    /// </summary>
    public class PDFMatrix25Barcode : PDFCode25Barcode
    {
        public PDFMatrix25Barcode() : base()
        {
        }

        public PDFMatrix25Barcode(string data) : base(data)
        {
        }

        /// <summary>
        /// base.Initialize is not called, so every field this barcode relies on must be set here.
        /// </summary>
        protected override void Initialize()
        {
            startSymbol = (char)255;
            stopSymbol = (char)255;
            allowedSymbols = "0123456789";
            wideToNarrowRatio = 2;
            // Each digit pattern has five elements: two with value 2 and three with value 1.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 2, 2, 1 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 1, 1, 1, 2 });
            categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 2, 1, 1, 2 });
            categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 2, 2, 1, 1, 1 });
            categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 2, 1, 2 });
            categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 2, 1, 2, 1, 1 });
            categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 2, 1, 1 });
            categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 2, 2 });
            categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 2, 1 });
            categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 2, 1, 2, 1 });

            // stop symbol
            categoryCollection['\u00ff'] = new BarcodeSymbol('\u00ff', 0, new byte[] { 2, 1, 1, 1, 1 });
        }
    }

    /// <summary>
    /// MSI Plessey: digits only, with a start bar pair, a stop triple and a mod-11 check value that
    /// can be one or two characters.
    /// </summary>
    public class PDFMsiPlesseyBarcode : PDF1DBarcode
    {
        public PDFMsiPlesseyBarcode() : base()
        {
        }

        public PDFMsiPlesseyBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            startSymbol = '\u00fe';
            stopSymbol = '\u00ff';
            // base.Initialize is not called here, so every field used is set directly.
            enableCheckSum = true;
            allowedSymbols = "0123456789";
            // A gap of 0 places each character's pattern directly after the previous one.
            intercharacterGapSize = 0;
            // Each digit's eight entries form four pairs, most significant bit first: (2,1) for a
            // binary 1 and (1,2) for a 0. For example, 5 (binary 0101) is 12 21 12 21.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 2, 1, 2, 1, 2, 1, 2 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 1, 2, 1, 2, 1, 2, 2, 1 });
            categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 2, 1, 2, 2, 1, 1, 2 });
            categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 2, 1, 2, 2, 1, 2, 1 });
            categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 2, 2, 1, 1, 2, 1, 2 });
            categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 2, 1, 1, 2, 2, 1 });
            categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 2, 1, 2, 1, 1, 2 });
            categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 2, 2, 1, 2, 1, 2, 1 });
            categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 2, 1, 2, 1, 2 });
            categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 2, 1, 1, 2, 1, 2, 2, 1 });

            // start symbol
            categoryCollection['\u00fe'] = new BarcodeSymbol('\u00fe', 0, new byte[] { 2, 1 });

            // stop symbol
            categoryCollection['\u00ff'] = new BarcodeSymbol('\u00ff', 0, new byte[] { 1, 2, 1 });
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] temp = new char[1];
                int sum = 0;
                int multIndex = 2;
                // Weights run 2, 3, 4, 5, 6, 7 starting from the rightmost digit and then wrap
                // back to 2.
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    int value = data[i] - 48;
                    sum += value * multIndex;

                    multIndex++;
                    if (multIndex > 7)
                        multIndex = 2;
                }
                // Example for data 1234: the sum is 4*2 + 3*3 + 2*4 + 1*5 = 30, and 30 % 11 = 8,
                // so the check digit is 11 - 8 = 3. A remainder of 0 gives '0'.
                if (sum % 11 == 0)
                {
                    temp[0] = '0';
                }
                else if (sum % 11 == 1)
                {
                    // A remainder of 1 gives the check value 10, written as the two digits '1' and '0'.
                    temp = new char[] { '1', '0' };
                }
                else
                {
                    temp[0] = (char)(48 + (11 - (sum % 11)));
                }
                return temp;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// Pharmacode: an integer from 3 to 131070 is turned into a run of bars that are either narrow
    /// or wide, with no start, stop or check symbols.
    /// </summary>
    public class PDFPharmacodeBarcode : PDF1DBarcode
    {
        /// <summary>
        /// Wide bars are drawn this many times the narrow width in DrawSymbol. The default set in
        /// Initialize is 3.
        /// </summary>
        protected double wideToNarrowRatio;

        public PDFPharmacodeBarcode() : base()
        {
        }

        public PDFPharmacodeBarcode(string data) : base(data)
        {
        }

        public double WideToNarrowRatio
        {
            get { return wideToNarrowRatio; }
            set { wideToNarrowRatio = value; }
        }

        /// <summary>
        /// Public name for the inherited intercharacterGapSize, which is the space between bars
        /// here.
        /// </summary>
        public double IntercharacterSpaceSize
        {
            get { return intercharacterGapSize; }
            set { intercharacterGapSize = value; }
        }

        /// <summary>
        /// base.Initialize is not called, so the defaults for x dimension, ratio and gap all come
        /// from this method.
        /// </summary>
        protected override void Initialize()
        {
            startSymbol = '\0';
            stopSymbol = '\0';
            xDimension = 1.44f;
            wideToNarrowRatio = 3;
            intercharacterGapSize = 2.8f;
            allowedSymbols = "0123456789";

            // The only pattern entry for '0' is 3 and the only entry for '1' is 1. DrawSymbol
            // compares the first entry with 1, so '0' is drawn wide and '1' narrow.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 3 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 1 });
        }

        /// <summary>
        /// Draws one bar for a single '0' or '1' and returns the horizontal advance, which is w or
        /// w * wideToNarrowRatio. The offset left is added to x for drawing and subtracted again
        /// from the result.
        /// </summary>
        internal override double DrawSymbol(char data, double x, double y, double h, double w)
        {
            BarcodeSymbol c = categoryCollection[data];
            double initX = x;
            x += left;

            if (c.ClearEditor[0] > 1)
            {
                // barWidthReduction is taken from the drawn width, and half of it shifts the
                // start, so the bar stays centred in its unreduced slot.
                syncObjectToken.ResolvePartition(x + (barWidthReduction / 2), y, w * wideToNarrowRatio - barWidthReduction, h, barColor);
                x += w * wideToNarrowRatio;
            }
            else
            {
                syncObjectToken.ResolvePartition(x + (barWidthReduction / 2), y, w - barWidthReduction, h, barColor);
                x += w;
            }

            return x - left - initX;
        }

        /// <summary>
        /// Data to encode is in reverse order - starting from end to beginning
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            // Each step takes the lowest choice: an even value adds '0' and becomes (val - 2) / 2,
            // and an odd value adds '1' and becomes (val - 1) / 2. Digits are inserted at the
            // front, so the last one found is drawn first. For 3 the result is "11", for 4 it is
            // "10", and 131070 gives sixteen '0' symbols. A value of 0 yields an empty string.
            StringBuilder sb = new StringBuilder();
            int val = Int32.Parse(originalData);
            while (val != 0)
            {
                if (val % 2 == 0)
                {
                    sb.Insert(0, '0');
                    val = (val - 2) / 2;
                }
                else
                {
                    sb.Insert(0, '1');
                    val = (val - 1) / 2;
                }
            }

            return sb.ToString();
        }

        protected internal override bool ValidateData(string rawData)
        {
            bool result = base.ValidateData(rawData);
            if (result)
            {
                // Int32.Parse throws OverflowException for digit strings above Int32.MaxValue, so
                // the range test runs only on values that fit in an int.
                int val = Int32.Parse(rawData);
                result = val >= 3 && val <= 131070;
            }
            return result;
        }
    }

    /// <summary>
    /// Postal barcode with 12 or 14 digits, '*' frames at both ends and a mod-10 check digit.
    /// </summary>
    public class PDFPlanetBarcode : PDFPostalBarcode
    {
        public PDFPlanetBarcode() : base()
        {
        }

        public PDFPlanetBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            startSymbol = '*';
            stopSymbol = '*';
            enableCheckSum = true;
            allowedSymbols = "0123456789";
            requiredLength = new int[] { 12, 14 };

            // Each Planet pattern is the PostNet pattern for the same digit with 1 and 2 swapped.
            // For example, 0 is 11222 here and 22211 in PDFPostNetBarcode.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 2, 2, 2 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 2, 2, 1, 1 });
            categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 2, 2, 1, 2, 1 });
            categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 2, 2, 1, 1, 2 });
            categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 2, 1, 2, 2, 1 });
            categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 2, 1, 2, 1, 2 });
            categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 2, 1, 1, 2, 2 });
            categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 2, 2, 2, 1 });
            categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 1, 2, 2, 1, 2 });
            categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 2, 1, 2, 2 });

            // The framing symbol is a single element with value 2.
            categoryCollection['*'] = new BarcodeSymbol('*', 0, new byte[] { 2 });
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] temp = new char[1];
                int sum = 0;
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    int value = data[i] - 48;
                    sum += value;
                }
                // The check digit brings the plain digit sum up to a multiple of 10. For example,
                // a sum of 47 gives 10 - 7 = 3, and a sum of 40 gives '0'.
                if (sum % 10 == 0)
                {
                    temp[0] = '0';
                }
                else
                {
                    temp[0] = (char)(48 + (10 - (sum % 10)));
                }
                return temp;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// Postal barcode with 5, 9 or 11 digits, '*' frames at both ends and a mod-10 check digit over
    /// the unweighted digit sum.
    /// </summary>
    public class PDFPostNetBarcode : PDFPostalBarcode
    {
        public PDFPostNetBarcode() : base()
        {
        }

        public PDFPostNetBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            startSymbol = '*';
            stopSymbol = '*';
            enableCheckSum = true;
            allowedSymbols = "0123456789";
            requiredLength = new int[] { 5, 9, 11 };

            // Each digit pattern has five elements: two with value 2 and three with value 1.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 2, 2, 1, 1, 1 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 1, 1, 1, 2, 2 });
            categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 2, 1, 2 });
            categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 1, 2, 2, 1 });
            categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 2, 1, 1, 2 });
            categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 1, 2, 1 });
            categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 2, 1, 1 });
            categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 2, 1, 1, 1, 2 });
            categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 2, 1 });
            categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 2, 1, 2, 1, 1 });

            categoryCollection['*'] = new BarcodeSymbol('*', 0, new byte[] { 2 });
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] temp = new char[1];
                int sum = 0;
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    int value = data[i] - 48;
                    sum += value;
                }
                // Example for data 12345: the sum is 15, and 15 % 10 = 5, so the check digit is 10
                // - 5 = 5.
                if (sum % 10 == 0)
                {
                    temp[0] = '0';
                }
                else
                {
                    temp[0] = (char)(48 + (10 - (sum % 10)));
                }
                return temp;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// A six-digit Code 39 barcode with a mod-11 check character. It prints as "PZN-" followed by
    /// the digits and check character, and a '-' is inserted into the encoded symbols.
    /// </summary>
    public class PDFPznBarcode : PDFCode39Barcode
    {
        public PDFPznBarcode() : base()
        {
        }

        /// <summary>
        /// No base(data) here. The parameterless base constructor runs implicitly, and then the
        /// data goes through the Data property.
        /// </summary>
        public PDFPznBarcode(string data)
        {
            Data = data;
        }

        protected override void Initialize()
        {
            base.Initialize();
            allowedSymbols = "0123456789";
            requiredLength = new int[] { 6 };
            showCheckSum = true;
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            int sum = 0;
            int multIndex = 2;
            // The weights use the symbol values of the expanded data from GetDataToEncode, not the
            // raw digit characters, starting at weight 2 and rising by 1 per symbol.
            string expandedData = GetDataToEncode(data);
            for (int i = 0; i < expandedData.Length; i++)
            {
                BarcodeSymbol c = categoryCollection[expandedData[i]];
                sum += c.ResolveDisk * multIndex;
                multIndex++;
            }
            sum = sum % 11;
            // A remainder of 10 yields no check character (null). So does a remainder for which
            // GetSymbolByValue returns '\0'.
            if (sum != 10)
            {
                char symByVal = GetSymbolByValue(sum);
                if (symByVal != '\0')
                    return new char[] { symByVal };
            }
            return null;
        }

        protected override string GetBarcodeSymbols()
        {
            // The '-' goes at index 1, after the first character of the base symbol string.
            return base.GetBarcodeSymbols().Insert(1, "-");
        }
        protected override string GetBarcodeText()
        {
            // '\0' marks "no check character", so the text has no suffix when showCheckSum is off
            // or the checksum is null.
            char cs = '\0';
            char[] csList;
            if (showCheckSum)
            {
                csList = GetCheckSumSymbols();
                if (csList != null)
                {
                    cs = csList[0];
                }
            }
            string result = "PZN-" + data;
            if (cs != '\0')
                result += cs.ToString();
            return result;
        }
    }

    /// <summary>
    /// Four-state postal barcode over digits and capital letters. The check character is found from
    /// two running sums packed into each symbol's value.
    /// </summary>
    public class PDFRm4sccBarcode : PDFPostalBarcode
    {
        /// <summary>
        /// A 6x6 table that maps (row sum % 6, column sum % 6) to the check character. It is filled
        /// only in Initialize, which must run before GetCheckSumSymbols.
        /// </summary>
        private char[][] lockList;

        public PDFRm4sccBarcode() : base()
        {
        }

        public PDFRm4sccBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            startSymbol = '(';
            stopSymbol = ')';
            enableCheckSum = true;
            allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            lockList = new char[6][];
            lockList[0] = new char[] { 'Z', 'U', 'V', 'W', 'X', 'Y' };
            lockList[1] = new char[] { '5', '0', '1', '2', '3', '4' };
            lockList[2] = new char[] { 'B', '6', '7', '8', '9', 'A' };
            lockList[3] = new char[] { 'H', 'C', 'D', 'E', 'F', 'G' };
            lockList[4] = new char[] { 'N', 'I', 'J', 'K', 'L', 'M' };
            lockList[5] = new char[] { 'T', 'O', 'P', 'Q', 'R', 'S' };

            // Each value packs a row in its high byte and a column in its low byte, both 0 to 5.
            // For every letter and digit, lockList[row][column] is that same character; for
            // example, M = 0x405 and lockList[4][5] = 'M'.
            categoryCollection['0'] = new BarcodeSymbol('0', 0x101, new byte[] { 0, 0, 2, 2 });
            categoryCollection['1'] = new BarcodeSymbol('1', 0x102, new byte[] { 0, 6, 3, 2 });
            categoryCollection['2'] = new BarcodeSymbol('2', 0x103, new byte[] { 0, 6, 2, 3 });
            categoryCollection['3'] = new BarcodeSymbol('3', 0x104, new byte[] { 6, 0, 3, 2 });
            categoryCollection['4'] = new BarcodeSymbol('4', 0x105, new byte[] { 6, 0, 2, 3 });
            categoryCollection['5'] = new BarcodeSymbol('5', 0x100, new byte[] { 6, 6, 3, 3 });
            categoryCollection['6'] = new BarcodeSymbol('6', 0x201, new byte[] { 0, 3, 6, 2 });
            categoryCollection['7'] = new BarcodeSymbol('7', 0x202, new byte[] { 0, 2, 0, 2 });
            categoryCollection['8'] = new BarcodeSymbol('8', 0x203, new byte[] { 0, 2, 6, 3 });
            categoryCollection['9'] = new BarcodeSymbol('9', 0x204, new byte[] { 6, 3, 0, 2 });
            categoryCollection['A'] = new BarcodeSymbol('A', 0x205, new byte[] { 6, 3, 6, 3 });
            categoryCollection['B'] = new BarcodeSymbol('B', 0x200, new byte[] { 6, 2, 0, 3 });
            categoryCollection['C'] = new BarcodeSymbol('C', 0x301, new byte[] { 0, 3, 2, 6 });
            categoryCollection['D'] = new BarcodeSymbol('D', 0x302, new byte[] { 0, 2, 3, 6 });
            categoryCollection['E'] = new BarcodeSymbol('E', 0x303, new byte[] { 0, 2, 2, 0 });
            categoryCollection['F'] = new BarcodeSymbol('F', 0x304, new byte[] { 6, 3, 3, 6 });
            categoryCollection['G'] = new BarcodeSymbol('G', 0x305, new byte[] { 6, 3, 2, 0 });
            categoryCollection['H'] = new BarcodeSymbol('H', 0x300, new byte[] { 6, 2, 3, 0 });
            categoryCollection['I'] = new BarcodeSymbol('I', 0x401, new byte[] { 3, 0, 6, 2 });
            categoryCollection['J'] = new BarcodeSymbol('J', 0x402, new byte[] { 3, 6, 0, 2 });
            categoryCollection['K'] = new BarcodeSymbol('K', 0x403, new byte[] { 3, 6, 6, 3 });
            categoryCollection['L'] = new BarcodeSymbol('L', 0x404, new byte[] { 2, 0, 0, 2 });
            categoryCollection['M'] = new BarcodeSymbol('M', 0x405, new byte[] { 2, 0, 6, 3 });
            categoryCollection['N'] = new BarcodeSymbol('N', 0x400, new byte[] { 2, 6, 0, 3 });
            categoryCollection['O'] = new BarcodeSymbol('O', 0x501, new byte[] { 3, 0, 2, 6 });
            categoryCollection['P'] = new BarcodeSymbol('P', 0x502, new byte[] { 3, 6, 3, 6 });
            categoryCollection['Q'] = new BarcodeSymbol('Q', 0x503, new byte[] { 3, 6, 2, 0 });
            categoryCollection['R'] = new BarcodeSymbol('R', 0x504, new byte[] { 2, 0, 3, 6 });
            categoryCollection['S'] = new BarcodeSymbol('S', 0x505, new byte[] { 2, 0, 2, 0 });
            categoryCollection['T'] = new BarcodeSymbol('T', 0x500, new byte[] { 2, 6, 3, 0 });
            categoryCollection['U'] = new BarcodeSymbol('U', 0x001, new byte[] { 3, 3, 6, 6 });
            categoryCollection['V'] = new BarcodeSymbol('V', 0x002, new byte[] { 3, 2, 0, 6 });
            categoryCollection['W'] = new BarcodeSymbol('W', 0x003, new byte[] { 3, 2, 6, 0 });
            categoryCollection['X'] = new BarcodeSymbol('X', 0x004, new byte[] { 2, 3, 0, 6 });
            categoryCollection['Y'] = new BarcodeSymbol('Y', 0x005, new byte[] { 2, 3, 6, 0 });
            categoryCollection['Z'] = new BarcodeSymbol('Z', 0x000, new byte[] { 2, 2, 0, 0 });            
            // The start and stop symbols have value 0, and each has a single-element pattern.
            categoryCollection['('] = new BarcodeSymbol('(', 0x000, new byte[] { 3 });
            categoryCollection[')'] = new BarcodeSymbol(')', 0x000, new byte[] { 2 });
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] temp = new char[1];
                int sum1 = 0;
                int sum2 = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    BarcodeSymbol c = categoryCollection[data[i]];
                    // The high byte of each value is added to the row sum, and the low byte to the
                    // column sum.
                    sum1 += c.ResolveDisk >> 8;
                    sum2 += c.ResolveDisk & 0xff;
                }

                sum1 = sum1 % 6;
                sum2 = sum2 % 6;
                // Example for data AB: A = 0x205 and B = 0x200 give a row sum of 4 and a column
                // sum of 5, so the check character is lockList[4][5] = 'M'.
                temp[0] = lockList[sum1][sum2];
                return temp;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// A 13-digit Code 128C barcode that is shown with the "(01)" prefix and a mod-10 check digit.
    /// The check digit is weighted 3 and 1 from the right.
    /// </summary>
    public class PDFScc14Barcode : PDFCode128CBarcode
    {
        public PDFScc14Barcode() : base()
        {
        }

        public PDFScc14Barcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            allowedSymbols = "0123456789";
            requiredLength = new int[] { 13 };
            showCheckSum = true;
            enableCheckSum = true;
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] temp = new char[1];
                int sum = 0;
                // multInd starts true, so the rightmost digit gets weight 3, the next gets 1, and
                // so on alternately.
                bool multInd = true;
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    int multValue = multInd ? 3 : 1;
                    int value = data[i] - 48;
                    sum += value * multValue;
                    multInd = !multInd;
                }
                // Example for data 1234567890123: the weighted sum from the right is 109, and 109
                // % 10 = 9, so the check digit is 10 - 9 = 1.
                if (sum % 10 == 0)
                {
                    temp[0] = '0';
                }
                else
                {
                    temp[0] = (char)(48 + (10 - (sum % 10)));
                }
                return temp;
            }
            else
                return null;
        }

        protected override string GetBarcodeText()
        {
            string csString = "";
            if (showCheckSum)
            {
                char[] csList = GetCheckSumSymbols();
                if (csList != null)
                {
                    csString = new string(csList[0], 1);
                }
            }
            // The text is "(01)", the 13 data digits and the check digit if one was computed.
            return "(01)" + data + csString;
        }

        protected override string GetBarcodeSymbols()
        {
            // A start or stop character is left out when it is '\0' or when
            // showStartStopCharacters is false.
            string startChar = startSymbol == '\0' || !showStartStopCharacters ? "" : new string(startSymbol, 1);
            string stopChar = stopSymbol == '\0' || !showStartStopCharacters ? "" : new string(stopSymbol, 1);
            string ai = new string('\u00f0', 1);
            // GetCheckSumSymbols is indexed directly, so this relies on enableCheckSum being true.
            // Otherwise it returns null.
            string sumChar = new string(GetCheckSumSymbols()[0], 1);
            return startChar + ai + "01" + data + sumChar + stopChar;
        }
    }

    /// <summary>
    /// Adds nothing to PDFRm4sccBarcode: same characters, patterns, framing and check character.
    /// </summary>
    public class PDFSingaporePostBarcode : PDFRm4sccBarcode
    {
        public PDFSingaporePostBarcode() : base()
        {
        }

        public PDFSingaporePostBarcode(string data) : base(data)
        {
        }
    }
}
