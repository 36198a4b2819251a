/*
 * Encodes text as a Code 128 barcode that can change character set partway through.
 * GetDataToEncode clears barcodeSymbols, picks a start set from the first one or two characters,
 * walks the data switching among sets A, B and C, and registers every emitted symbol under a key
 * that it returns in the encoded string. Symbols are copied from throwaway A, B and C instances.
 * GetFreeKey moves a key up by 256 when it is taken, so one code can stand for different symbols.
 * The same pass computes the weighted checksum and records checksumKeyOffset, which
 * GetCheckSumSymbols adds to its own recomputed checksum, after calling GetDataToEncode again, to
 * reach the key registered for the check symbol.
 */
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public class PDFCode128Barcode : PDFUnidimensionalBarcode
    {
        /// <summary>
        /// This is true for this class. When a subclass clears it, as the A set does,
        /// GetCheckSumSymbols finds the check character with GetSymbolByValue instead of
        /// checksumKeyOffset.
        /// </summary>
        protected bool isMixedBarcode;

        /// <summary>
        /// Holds the key registered for the checksum minus the checksum value. It is 0 when the
        /// value's own code was free, and 256 when that code was taken once: checksum 35 with key
        /// 35 used gives key 291.
        /// </summary>
        private int checksumKeyOffset;

        public PDFCode128Barcode()
        {
            // Subclass constructors run after this one and may clear isMixedBarcode again.
            leftQuietZone = rightQuietZone = 10;

            isMixedBarcode = true;
        }

        public PDFCode128Barcode(string data, double left, double top)
            : this()
        {
            Data = data;

            this.left = left;
            this.top = top;
        }

        public PDFCode128Barcode(string data)
            : this(data, 0, 0)
        {
        }

        /// <summary>
        /// Sets the stop key, an allowed set that adds lowercase, '`', '{' to '~' and DEL over the
        /// A set, a zero gap between symbols, and a checksum that is computed but not displayed. It
        /// registers no symbols, because in mixed mode GetDataToEncode fills the table on every
        /// call.
        /// </summary>
        protected override void Initialize()
        {
            stopSymbol = '\u00ff';

            allowedSymbols =
                "\0" + "\u0001" + "\u0002" + "\u0003" + "\u0004" + "\u0005" + "\u0006" + "\u0007" + "\b" + "\t" + "\n"
                + "\u000b" + "\f" + "\r" + "\u000e" + "\u000f" + "\u0010" + "\u0011" + "\u0012" + "\u0013" + "\u0014"
                + "\u0015" + "\u0016" + "\u0017" + "\u0018" + "\u0019" + "\u001a" + "\u001b" + "\u001c" + "\u001d"
                + "\u001e" + "\u001f" + " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~"
                + "\u007f" + "ð" + "ñ" + "ò" + "ó" + "ô";

            intercharacterGapSize = 0;

            enableCheckSum = true;
            displayCheckSum = false;
        }

        /// <summary>
        /// Returns null when the checksum is off, otherwise exactly one check character. The sum
        /// starts from the start symbol's value, adds each encoded symbol's value times its 1-based
        /// position, and is then taken modulo 103, which matches the weight counter in
        /// GetDataToEncode.
        /// </summary>
        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                // In mixed mode this call rebuilds barcodeSymbols, startSymbol and
                // checksumKeyOffset for the current data before the lookups below. The A set's
                // override only returns the data.
                string encodedData = GetDataToEncode(data);

                BarcodeSymbol symbol = ((BarcodeSymbol)barcodeSymbols[startSymbol]);
                int checksum = symbol.GetValue();

                int i;

                for (i = 0; i < encodedData.Length; i++)
                {
                    // Keys with no table entry add nothing. Position i gets weight i + 1: with
                    // start 104 and encoded values 10 and 20, the sum is 104 + 10 + 40 = 154, and
                    // 154 % 103 = 51.
                    symbol = ((BarcodeSymbol)barcodeSymbols[encodedData[i]]);
                    if (symbol != null)
                    {
                        checksum += symbol.GetValue() * (i + 1);
                    }
                }

                checksum %= 103;

                char checksumSymbol = '\0';

                // The recomputed checksum plus the stored offset gives the key GetDataToEncode
                // registered, for example 35 + 256 = 291 when key 35 was taken. This holds only
                // while both methods arrive at the same checksum.
                if (isMixedBarcode)
                {
                    checksumSymbol = (char)(checksum + checksumKeyOffset);
                }
                else
                {
                    // Fixed-table subclasses map the value straight to a character of their own
                    // table.
                    checksumSymbol = GetSymbolByValue(checksum);
                }

                char[] result = { checksumSymbol };

                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns a string of table keys, not the original characters. As side effects it resets
        /// barcodeSymbols, startSymbol and stopSymbol, and sets checksumKeyOffset in every case
        /// except empty data. Each emitted symbol, switch symbols included, takes the next weight,
        /// starting at 1.
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            int checksum = 0;

            BarcodeSymbol symbol = null;

            // Every GetSymbols and GetAllowedSymbols call below reads one of these three
            // instances, never this object.
            PDFCode128ABarcode codeA = new PDFCode128ABarcode();
            PDFCode128BBarcode codeB = new PDFCode128BBarcode();
            PDFCode128CBarcode codeC = new PDFCode128CBarcode();

            // Emptying the table keeps keys from the previous data string out of this one. Every
            // entry used below is added again.
            barcodeSymbols.Clear();

            // Empty data gets the A start and stop symbols only. '\0' is registered so that key 0
            // has an entry, and checksumKeyOffset keeps whatever value the previous call left.
            if (string.IsNullOrEmpty(originalData))
            {
                startSymbol = codeA.GetStartSymbol();
                barcodeSymbols[codeA.GetStartSymbol()] = codeA.GetSymbols()[codeA.GetStartSymbol()];

                stopSymbol = codeA.GetStopSymbol();
                barcodeSymbols[codeA.GetStopSymbol()] = codeA.GetSymbols()[codeA.GetStopSymbol()];

                barcodeSymbols['\0'] = codeA.GetSymbols()['\0'];

                return "";
            }

            // A single character uses its own code as its key without GetFreeKey, since only the
            // start and stop keys are in the table. A is tried first here, so a character both
            // sets accept starts in A, unlike in the multi-character path.
            if (originalData.Length == 1)
            {
                if (codeA.GetAllowedSymbols().IndexOf(originalData[0]) != -1)
                {
                    checksum = 103;

                    startSymbol = codeA.GetStartSymbol();
                    barcodeSymbols[codeA.GetStartSymbol()] = codeA.GetSymbols()[codeA.GetStartSymbol()];

                    stopSymbol = codeA.GetStopSymbol();
                    barcodeSymbols[codeA.GetStopSymbol()] = codeA.GetSymbols()[codeA.GetStopSymbol()];

                    barcodeSymbols[originalData[0]] = codeA.GetSymbols()[originalData[0]];

                    symbol = (BarcodeSymbol)codeA.GetSymbols()[originalData[0]];
                    // With one symbol of weight 1 the sum is 103 + v, so modulo 103 the checksum
                    // equals v, the character's own value.
                    checksum = (103 + symbol.GetValue()) % 103;

                    char checksumSymbolA = codeA.GetSymbolByValue(checksum);
                    // The offset turns the checksum value into the A-set key that GetSymbolByValue
                    // returned, which the next line registers.
                    checksumKeyOffset = checksumSymbolA - checksum;
                    barcodeSymbols[checksumSymbolA] = codeA.GetSymbols()[checksumSymbolA];

                    return originalData;
                }

                checksum = 104;

                startSymbol = codeB.GetStartSymbol();
                barcodeSymbols[codeB.GetStartSymbol()] = codeB.GetSymbols()[codeB.GetStartSymbol()];

                stopSymbol = codeB.GetStopSymbol();
                barcodeSymbols[codeB.GetStopSymbol()] = codeB.GetSymbols()[codeB.GetStopSymbol()];

                barcodeSymbols[originalData[0]] = codeB.GetSymbols()[originalData[0]];

                symbol = (BarcodeSymbol)codeB.GetSymbols()[originalData[0]];
                // Here the sum is 104 + v, so the checksum is v + 1 for values below 102 and 0 for
                // 102.
                checksum = (104 + symbol.GetValue()) % 103;

                char checksumSymbolB = codeB.GetSymbolByValue(checksum);
                checksumKeyOffset = checksumSymbolB - checksum;
                barcodeSymbols[checksumSymbolB] = codeB.GetSymbols()[checksumSymbolB];

                return originalData;
            }

            string codeSet = "";
            int position = 0;

            System.Text.StringBuilder encoded = new System.Text.StringBuilder();
            int weight = 1;

            // Two leading digits start in C even when no more digits follow. For example, "42AB"
            // packs '4' and '2' into code 4 × 10 + 2 = 42, and the loop then switches sets for the
            // letters.
            if (char.IsDigit(originalData[0]) && char.IsDigit(originalData[1]))
            {
                codeSet = "C";
                // Each hard-coded start value must equal the value of the start symbol registered
                // with it, because GetCheckSumSymbols seeds its own sum from that symbol.
                checksum = 105;

                startSymbol = codeC.GetStartSymbol();
                barcodeSymbols[codeC.GetStartSymbol()] = codeC.GetSymbols()[codeC.GetStartSymbol()];

                char digitPair = (char)(((originalData[0] - '0') * 10) + (originalData[1] - '0'));

                char key = GetFreeKey(digitPair);
                barcodeSymbols[key] = codeC.GetSymbols()[digitPair];

                encoded.Append(key);

                position += 2;

                symbol = (BarcodeSymbol)codeC.GetSymbols()[digitPair];

                checksum = 105 + (symbol.GetValue() * weight);

                weight++;
            }
            else if (codeB.GetAllowedSymbols().IndexOf(originalData[0]) != -1 && codeB.GetAllowedSymbols().IndexOf(originalData[1]) != -1)
            {
                // B is tested before A, so a leading pair that both sets accept starts in B.
                codeSet = "B";
                checksum = 104;

                startSymbol = codeB.GetStartSymbol();
                barcodeSymbols[codeB.GetStartSymbol()] = codeB.GetSymbols()[codeB.GetStartSymbol()];

                char key = GetFreeKey(originalData[0]);
                barcodeSymbols[key] = codeB.GetSymbols()[originalData[0]];

                encoded.Append(key);

                key = GetFreeKey(originalData[1]);
                barcodeSymbols[key] = codeB.GetSymbols()[originalData[1]];

                encoded.Append(key);

                position += 2;

                symbol = (BarcodeSymbol)codeB.GetSymbols()[originalData[0]];

                checksum = 104 + (symbol.GetValue() * weight);
                weight++;

                symbol = (BarcodeSymbol)codeB.GetSymbols()[originalData[1]];
                checksum += symbol.GetValue() * weight;
                weight++;
            }
            else if (codeA.GetAllowedSymbols().IndexOf(originalData[0]) != -1 && codeA.GetAllowedSymbols().IndexOf(originalData[1]) != -1)
            {
                // A is chosen only when the pair fails the B test but both characters are in A's
                // allowed set.
                codeSet = "A";
                checksum = 103;

                startSymbol = codeA.GetStartSymbol();
                barcodeSymbols[codeA.GetStartSymbol()] = codeA.GetSymbols()[codeA.GetStartSymbol()];

                char key = GetFreeKey(originalData[0]);
                barcodeSymbols[key] = codeA.GetSymbols()[originalData[0]];

                encoded.Append(key);

                key = GetFreeKey(originalData[1]);
                barcodeSymbols[key] = codeA.GetSymbols()[originalData[1]];

                encoded.Append(key);

                position += 2;

                symbol = (BarcodeSymbol)codeA.GetSymbols()[originalData[0]];

                checksum = 103 + (symbol.GetValue() * weight);
                weight++;

                symbol = (BarcodeSymbol)codeA.GetSymbols()[originalData[1]];
                checksum += symbol.GetValue() * weight;
                weight++;
            }
            else if (codeB.GetAllowedSymbols().IndexOf(originalData[0]) != -1)
            {
                // Only the first character is taken here: position advances by one and the loop
                // handles the second.
                codeSet = "B";
                checksum = 104;

                startSymbol = codeB.GetStartSymbol();
                barcodeSymbols[codeB.GetStartSymbol()] = codeB.GetSymbols()[codeB.GetStartSymbol()];

                char key = GetFreeKey(originalData[0]);
                barcodeSymbols[key] = codeB.GetSymbols()[originalData[0]];

                encoded.Append(key);

                position++;

                symbol = (BarcodeSymbol)codeB.GetSymbols()[originalData[0]];
                checksum = 104 + (symbol.GetValue() * weight);
                weight++;
            }
            else
            {
                // This is the remaining case, where B does not accept the first character. One
                // character is taken in A.
                codeSet = "A";
                checksum = 103;

                startSymbol = codeA.GetStartSymbol();
                barcodeSymbols[codeA.GetStartSymbol()] = codeA.GetSymbols()[codeA.GetStartSymbol()];

                char key = GetFreeKey(originalData[0]);
                barcodeSymbols[key] = codeA.GetSymbols()[originalData[0]];

                encoded.Append(key);

                position++;

                symbol = (BarcodeSymbol)codeA.GetSymbols()[originalData[0]];

                checksum = 103 + (symbol.GetValue() * weight);
                weight++;
            }

            // The three blocks are separate ifs checked in the order A, B, C. A switch from A to B
            // or C, or from B to C, is therefore handled in the same pass, while a switch back to
            // A waits for the next pass. Switch symbols consume no input, and position moves only
            // when data is encoded.
            while (position < originalData.Length)
            {
                int digitCount;

                if (codeSet == "A")
                {
                    // Counts consecutive digits starting at position. Four or more switch to C,
                    // where each symbol takes two digits.
                    for (digitCount = 0; (position + digitCount) < originalData.Length; digitCount++)
                    {
                        if (!char.IsDigit(originalData[position + digitCount]))
                        {
                            break;
                        }
                    }

                    if (digitCount >= 4)
                    {
                        codeSet = "C";
                        // Switch keys are set without GetFreeKey, so each use overwrites the same
                        // entry with that key's symbol from the set being left.
                        encoded.Append('\u00fc');
                        barcodeSymbols['\u00fc'] = codeA.GetSymbols()['\u00fc'];

                        symbol = (BarcodeSymbol)codeA.GetSymbols()['\u00fc'];

                        checksum += symbol.GetValue() * weight;
                        weight++;
                    }
                    else if (codeA.GetAllowedSymbols().IndexOf(originalData[position]) != -1)
                    {
                        // Characters that A accepts stay in A even when B would accept them too.
                        char key = GetFreeKey(originalData[position]);
                        encoded.Append(key);
                        barcodeSymbols[key] = codeA.GetSymbols()[originalData[position]];

                        symbol = (BarcodeSymbol)codeA.GetSymbols()[originalData[position]];
                        checksum += symbol.GetValue() * weight;

                        weight++;

                        position++;
                    }
                    else if (codeB.GetAllowedSymbols().IndexOf(originalData[position]) != -1)
                    {
                        // Two B characters in a row switch to B with 'û' from the A table. A
                        // single one is sent after the 'ô' shift key, and the set stays A.
                        if ((position + 1) < originalData.Length && codeB.GetAllowedSymbols().IndexOf(originalData[position + 1]) != -1)
                        {
                            codeSet = "B";
                            encoded.Append('\u00fb');
                            barcodeSymbols['\u00fb'] = codeA.GetSymbols()['\u00fb'];

                            symbol = (BarcodeSymbol)codeA.GetSymbols()['\u00fb'];

                            checksum += symbol.GetValue() * weight;
                            weight++;
                        }
                        else
                        {
                            // A shift followed by its character emits two symbols and uses two
                            // weights, but consumes only one input character.
                            encoded.Append('\u00f4');
                            barcodeSymbols['\u00f4'] = codeA.GetSymbols()['\u00f4'];

                            char key = GetFreeKey(originalData[position]);
                            encoded.Append(key);
                            barcodeSymbols[key] = codeB.GetSymbols()[originalData[position]];

                            symbol = (BarcodeSymbol)codeA.GetSymbols()['\u00f4'];
                            checksum += symbol.GetValue() * weight;
                            weight++;

                            symbol = (BarcodeSymbol)codeB.GetSymbols()[originalData[position]];
                            checksum += symbol.GetValue() * weight;
                            weight++;

                            position++;
                        }
                    }
                }

                if (codeSet == "B")
                {
                    for (digitCount = 0; (position + digitCount) < originalData.Length; digitCount++)
                    {
                        if (!char.IsDigit(originalData[position + digitCount]))
                        {
                            break;
                        }
                    }

                    // For "AB12345" in B at position 2, the run "12345" has five digits, so 'ü' is
                    // appended and C encodes 12 and 34. The lone 5 then fails the pair test and
                    // forces a switch.
                    if (digitCount >= 4)
                    {
                        codeSet = "C";
                        encoded.Append('\u00fc');
                        barcodeSymbols['\u00fc'] = codeB.GetSymbols()['\u00fc'];

                        symbol = (BarcodeSymbol)codeB.GetSymbols()['\u00fc'];

                        checksum += symbol.GetValue() * weight;
                        weight++;
                    }
                    else if (codeB.GetAllowedSymbols().IndexOf(originalData[position]) != -1)
                    {
                        char key = GetFreeKey(originalData[position]);
                        encoded.Append(key);
                        barcodeSymbols[key] = codeB.GetSymbols()[originalData[position]];

                        symbol = (BarcodeSymbol)codeB.GetSymbols()[originalData[position]];
                        checksum += symbol.GetValue() * weight;

                        weight++;

                        position++;
                    }
                    else if (codeA.GetAllowedSymbols().IndexOf(originalData[position]) != -1)
                    {
                        if ((position + 1) < originalData.Length && codeA.GetAllowedSymbols().IndexOf(originalData[position + 1]) != -1)
                        {
                            // This mirrors the A block: two A characters switch to A with 'ú', and
                            // a single one is shifted in with 'ô'.
                            codeSet = "A";
                            encoded.Append('\u00fa');
                            barcodeSymbols['\u00fa'] = codeB.GetSymbols()['\u00fa'];

                            symbol = (BarcodeSymbol)codeB.GetSymbols()['\u00fa'];

                            checksum += symbol.GetValue() * weight;
                            weight++;
                        }
                        else
                        {
                            encoded.Append('\u00f4');
                            barcodeSymbols['\u00f4'] = codeB.GetSymbols()['\u00f4'];

                            char key = GetFreeKey(originalData[position]);
                            encoded.Append(key);
                            barcodeSymbols[key] = codeA.GetSymbols()[originalData[position]];

                            symbol = (BarcodeSymbol)codeB.GetSymbols()['\u00f4'];
                            checksum += symbol.GetValue() * weight;
                            weight++;

                            symbol = (BarcodeSymbol)codeA.GetSymbols()[originalData[position]];
                            checksum += symbol.GetValue() * weight;
                            weight++;

                            position++;
                        }
                    }
                }

                if (codeSet == "C")
                {
                    // Only complete digit pairs are encoded in C. A trailing single digit, as in
                    // "12345", falls through to a switch.
                    if ((position + 1) < originalData.Length && char.IsDigit(originalData[position]) && char.IsDigit(originalData[position + 1]))
                    {
                        char digitPair = (char)(((originalData[position] - '0') * 10) + (originalData[position + 1] - '0'));
                        char key = GetFreeKey(digitPair);
                        barcodeSymbols[key] = codeC.GetSymbols()[digitPair];

                        encoded.Append(key);

                        position += 2;

                        symbol = (BarcodeSymbol)codeC.GetSymbols()[digitPair];

                        checksum += symbol.GetValue() * weight;
                        weight++;
                    }
                    else if ((position + 1) < originalData.Length && codeB.GetAllowedSymbols().IndexOf(originalData[position]) != -1 && codeB.GetAllowedSymbols().IndexOf(originalData[position + 1]) != -1)
                    {
                        // Leaving C prefers B when the next two characters both fit B.
                        codeSet = "B";
                        encoded.Append('\u00fb');
                        barcodeSymbols['\u00fb'] = codeC.GetSymbols()['\u00fb'];

                        symbol = (BarcodeSymbol)codeC.GetSymbols()['\u00fb'];

                        checksum += symbol.GetValue() * weight;
                        weight++;
                    }
                    else if ((position + 1) < originalData.Length && codeA.GetAllowedSymbols().IndexOf(originalData[position]) != -1 && codeA.GetAllowedSymbols().IndexOf(originalData[position]) != -1)
                    {
                        // Chosen when another character follows and the current one is in A's
                        // allowed set.
                        codeSet = "A";
                        encoded.Append('\u00fa');
                        barcodeSymbols['\u00fa'] = codeC.GetSymbols()['\u00fa'];

                        symbol = (BarcodeSymbol)codeC.GetSymbols()['\u00fa'];

                        checksum += symbol.GetValue() * weight;
                        weight++;
                    }
                    else if (codeB.GetAllowedSymbols().IndexOf(originalData[position]) != -1)
                    {
                        // With no pair to test, B is still chosen if it accepts the current
                        // character; otherwise the last branch picks A.
                        codeSet = "B";
                        encoded.Append('\u00fb');
                        barcodeSymbols['\u00fb'] = codeC.GetSymbols()['\u00fb'];

                        symbol = (BarcodeSymbol)codeC.GetSymbols()['\u00fb'];

                        checksum += symbol.GetValue() * weight;
                        weight++;
                    }
                    else
                    {
                        codeSet = "A";
                        encoded.Append('\u00fa');
                        barcodeSymbols['\u00fa'] = codeC.GetSymbols()['\u00fa'];

                        symbol = (BarcodeSymbol)codeC.GetSymbols()['\u00fa'];

                        checksum += symbol.GetValue() * weight;
                        weight++;
                    }
                }
            }

            // For example, a weighted sum of 310 gives 310 % 103 = 1. Key 1 is used if it is free,
            // otherwise 257, and checksumKeyOffset becomes 0 or 256.
            checksum %= 103;

            // In the multi-character path the check symbol always comes from the A table, found by
            // value, and is stored under a fresh key that starts from the checksum's own code.
            char checksumSymbol = codeA.GetSymbolByValue(checksum);

            char checksumKey = GetFreeKey((char)checksum);
            checksumKeyOffset = checksumKey - checksum;
            barcodeSymbols[checksumKey] = codeA.GetSymbols()[checksumSymbol];

            // The multi-character path always ends with the A set's stop symbol, whatever set the
            // data ended in.
            stopSymbol = codeA.GetStopSymbol();
            barcodeSymbols[codeA.GetStopSymbol()] = codeA.GetSymbols()[codeA.GetStopSymbol()];

            return encoded.ToString();
        }

        /// <summary>
        /// Steps the key by 256 until the table has no entry there. 'A' (65) gives 65 the first
        /// time, then 321 and 577 for later uses, so repeated characters and C pairs that share a
        /// code with a character each get their own entry. The loop relies on a missing key reading
        /// as null.
        /// </summary>
        private char GetFreeKey(char symbol)
        {
            while (barcodeSymbols[symbol] != null)
            {
                symbol += (char)256;
            }

            return symbol;
        }
    }
}
