/*
 * Builds a Code 128 barcode that can mix code sets A, B and C in one symbol. GetDataToEncode picks
 * a start set from the first one or two characters, then walks the input. It emits switch or shift
 * entries when the next characters fit another set, and packs digit pairs while in set C. Each
 * emitted character is a key into categoryCollection, mapped to the BarcodeSymbol to draw. The
 * same walk builds the position-weighted sum modulo 103, stores the check symbol under a fresh key
 * and records in activeAddress the offset from that sum to the key. GetCheckSumSymbols reruns
 * GetDataToEncode, recomputes the sum from categoryCollection and adds activeAddress to reach that
 * key, so both methods must weight positions the same way.
 */
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// This class represents a Code 128 barcode drawer.
    /// </summary>
    public class PDFCode128Barcode : PDF1DBarcode
    {
        /// <summary>
        /// Indicates whether mixed barcode is used or not.
        /// </summary>
        protected bool isMixedBarcode;
        /// <summary>
        /// Key of the stored check symbol minus the check value. A sum of 33 stored under key 289
        /// gives 256. GetCheckSumSymbols adds it back to its own sum in mixed mode.
        /// </summary>
        private int activeAddress;

        /// <summary>
        /// Initializes the default values for properties.
        /// </summary>
        public PDFCode128Barcode()
        {
            // Both side quiet zones are set to 10 before any data is assigned.
            QuietZones.Left = QuietZones.Right = 10;
            // Mixed mode is on by default, so GetCheckSumSymbols finds the check symbol through
            // activeAddress rather than GetSymbolByValue.
            isMixedBarcode = true;
        }

        /// <summary>
        /// Initializes the default values and data to encode.
        /// </summary>
        /// <param name="data">The data to encode</param>
        public PDFCode128Barcode(string data)
            : this()
        {
            // Runs after the parameterless constructor, so quiet zones and mixed mode are already
            // set when the data is assigned.
            Data = data;
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        protected override void Initialize()
        {
            // GetDataToEncode overwrites this with the table A stop entry on every path it takes.
            stopSymbol = '\xFF';
            // GetDataToEncode does not read this list; it tests characters against each table's
            // CloneFile instead.
            allowedSymbols = "\x00\x01\x02\x03\x04\x05\x06\x07\x08\x09\x0A\x0B\x0C\x0D\x0E\x0F\x10\x11\x12\x13" + 
                                 "\x14\x15\x16\x17\x18\x19\x1A\x1B\x1C\x1D\x1E\x1F\x20\x21\x22\x23\x24\x25\x26\x27" + 
                                 "\x28\x29\x2A\x2B\x2C\x2D\x2E\x2F\x30\x31\x32\x33\x34\x35\x36\x37\x38\x39\x3A\x3B" + 
                                 "\x3C\x3D\x3E\x3F\x40\x41\x42\x43\x44\x45\x46\x47\x48\x49\x4A\x4B\x4C\x4D\x4E\x4F" + 
                                 "\x50\x51\x52\x53\x54\x55\x56\x57\x58\x59\x5A\x5B\x5C\x5D\x5E\x5F\x60\x61\x62\x63" + 
                                 "\x64\x65\x66\x67\x68\x69\x6A\x6B\x6C\x6D\x6E\x6F\x70\x71\x72\x73\x74\x75\x76\x77" + 
                                 "\x78\x79\x7A\x7B\x7C\x7D\x7E\x7F\xF0\xF1\xF2\xF3\xF4";
            // Code 128 symbols are drawn with no gap between characters.
            intercharacterGapSize = 0;
            // The mod 103 check symbol is computed by default; with enableCheckSum false,
            // GetCheckSumSymbols returns null.
            enableCheckSum = true;
            showCheckSum = false;
        }

        /// <summary>
        /// Returns the check sum symbols.
        /// </summary>
        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                // Called for its side effects as well. It clears and rebuilds categoryCollection,
                // sets startSymbol and refreshes activeAddress, and the lines below read all
                // three.
                string dataToEncode = GetDataToEncode(data);
                // Include the start symbol
                int sum = categoryCollection[startSymbol].ResolveDisk;
                // Include the weighted values of each character
                for (int i = 0; i < dataToEncode.Length; i++)
                {
                    // Every key GetDataToEncode appends is also added to categoryCollection, so
                    // this test only skips characters without an entry. The weight i+1 matches
                    // i_EncodingPosition there, which starts at 1 and advances once per appended
                    // character.
                    if (categoryCollection.ContainsKey(dataToEncode[i]))
                    {
                        sum += categoryCollection[dataToEncode[i]].ResolveDisk * (i + 1);
                    }
                }
                // Apply modulus to the calculated weight sum
                sum = sum % 103;
                // sum now lies in 0..102.
                char sumSymbol = '\0';
                if (isMixedBarcode)
                {
                    // Turns the value back into the unique key that GetDataToEncode stored the
                    // check symbol under. With sum 33 and activeAddress 256 the key is 289. This
                    // only works if both methods reach the same sum.
                    sumSymbol = (char)(sum + activeAddress);
                }
                else
                {
                    // Outside mixed mode, the value is mapped through this instance's
                    // GetSymbolByValue instead of the stored key.
                    sumSymbol = GetSymbolByValue(sum);
                }
                return new char[] { sumSymbol };
            }
            // Disabled checksums yield null, not an empty array.
            return null;
        }

        /// <summary>
        /// Converts the original data to the data to encode.
        /// </summary>
        /// <param name="originalData">The original data</param>
        protected override string GetDataToEncode(string originalData)
        {
            
            // Running weighted sum. It starts at the start-code value (103, 104 or 105 for sets A,
            // B, C) and gains each appended character's ResolveDisk times its 1-based position.
            int sum = 0;
            BarcodeSymbol currentTable = null;
            // New table instances are built on each call and serve only as per-set lookup sources
            // for symbols.
            PDFCode128ABarcode codeATable = new PDFCode128ABarcode();
            PDFCode128BBarcode codeBTable = new PDFCode128BBarcode();
            PDFCode128CBarcode codeCTable = new PDFCode128CBarcode();
            // Cleared first, so keys from an earlier call neither linger nor push SortIcon to
            // higher offsets.
            categoryCollection.Clear();
            // Empty input yields only the set A start and stop entries plus an entry under '\0',
            // and an empty string.
            if (string.IsNullOrEmpty(originalData))
            {
                startSymbol = codeATable.filterMap;
                categoryCollection[codeATable.filterMap] = codeATable.AllocateSelection[codeATable.filterMap];
                stopSymbol = codeATable.valuesPosition;
                categoryCollection[codeATable.valuesPosition] = codeATable.AllocateSelection[codeATable.valuesPosition];
                categoryCollection['\0'] = codeATable.AllocateSelection['\0'];
                return "";
            }
            if (originalData.Length == 1)
            {
                // A single character is returned unchanged, not passed through SortIcon, because
                // no key can collide with it yet. Set A is used when its CloneFile holds the
                // character; otherwise set B.
                if (codeATable.CloneFile.IndexOf(originalData[0]) != -1)
                {
                    sum = 103;
                    startSymbol = codeATable.filterMap;
                    categoryCollection[codeATable.filterMap] = codeATable.AllocateSelection[codeATable.filterMap];
                    stopSymbol = codeATable.valuesPosition;
                    categoryCollection[codeATable.valuesPosition] = codeATable.AllocateSelection[codeATable.valuesPosition];
                    categoryCollection[originalData[0]] = codeATable.AllocateSelection[originalData[0]];
                    currentTable = codeATable.AllocateSelection[originalData[0]];
                    // With one character at weight 1, the sum is the start value plus its
                    // ResolveDisk, mod 103; for example 103 plus 33 gives 33.
                    sum = (sum + currentTable.ResolveDisk) % 103;
                    char c = codeATable.GetSymbolByValue(sum);
                    // SortIcon moves the check key past existing keys in steps of 256, and
                    // activeAddress keeps the total step.
                    char sortS = SortIcon((char)sum);
                    activeAddress = sortS - sum;
                    categoryCollection[sortS] = codeATable.AllocateSelection[c];
                    return originalData;
                }
                else
                {
                    sum = 104;
                    startSymbol = codeBTable.filterMap;
                    categoryCollection[codeBTable.filterMap] = codeBTable.AllocateSelection[codeBTable.filterMap];
                    stopSymbol = codeBTable.valuesPosition;
                    categoryCollection[codeBTable.valuesPosition] = codeBTable.AllocateSelection[codeBTable.valuesPosition];
                    categoryCollection[originalData[0]] = codeBTable.AllocateSelection[originalData[0]];
                    currentTable = codeBTable.AllocateSelection[originalData[0]];
                    sum = (sum + currentTable.ResolveDisk) % 103;
                    char c = codeBTable.GetSymbolByValue(sum);
                    char sortS = SortIcon((char)sum);
                    activeAddress = sortS - sum;
                    categoryCollection[sortS] = codeBTable.AllocateSelection[c];
                    return originalData;
                }
            }

            // currentType holds "A", "B" or "C"; encodedRegion indexes the next unconsumed input
            // character; i_EncodingPosition is the weight of the next appended character.
            string currentType = "";
            int encodedRegion = 0;
            StringBuilder sb = new StringBuilder();
            int i_EncodingPosition = 1;

            // Start Code
            if (char.IsDigit(originalData[0]) && char.IsDigit(originalData[1]))
            {
                currentType = "C";
                sum = 105;
                startSymbol = codeCTable.filterMap;
                categoryCollection[codeCTable.filterMap] = codeCTable.AllocateSelection[codeCTable.filterMap];
                // Pair value from two digits: "42" gives (52-48)*10 + (50-48) = 42, used both as a
                // key seed and as the table C lookup.
                char startGroup = (char)((originalData[0] - 48) * 10 + (originalData[1] - 48));
                // SortIcon gives each occurrence its own key. A repeated code comes back raised by
                // 256, so categoryCollection holds one symbol per position even when different
                // sets share a code.
                char c = SortIcon(startGroup);
                categoryCollection[c] = codeCTable.AllocateSelection[startGroup];
                sb.Append(c);
                encodedRegion += 2;
                currentTable = codeCTable.AllocateSelection[startGroup];
                // One symbol covers two input characters, so encodedRegion moves by 2 but the
                // weight moves by 1.
                sum += currentTable.ResolveDisk * i_EncodingPosition;
                i_EncodingPosition++;    
            }
            else if (codeBTable.CloneFile.IndexOf(originalData[0]) != -1 && codeBTable.CloneFile.IndexOf(originalData[1]) != -1)
            {
                // Both leading characters are encoded in B here, leaving encodedRegion at 2 and
                // the next weight at 3.
                currentType = "B";
                sum = 104;
                startSymbol = codeBTable.filterMap;
                categoryCollection[codeBTable.filterMap] = codeBTable.AllocateSelection[codeBTable.filterMap];
                char c = SortIcon(originalData[0]);
                categoryCollection[c] = codeBTable.AllocateSelection[originalData[0]];
                sb.Append(c);
                c = SortIcon(originalData[1]);
                categoryCollection[c] = codeBTable.AllocateSelection[originalData[1]];
                sb.Append(c);
                encodedRegion += 2;
                currentTable = codeBTable.AllocateSelection[originalData[0]];
                sum += currentTable.ResolveDisk * i_EncodingPosition;
                i_EncodingPosition++;
                currentTable = codeBTable.AllocateSelection[originalData[1]];
                sum += currentTable.ResolveDisk * i_EncodingPosition;
                i_EncodingPosition++;
            }
            else if (codeATable.CloneFile.IndexOf(originalData[0]) != -1 && codeATable.CloneFile.IndexOf(originalData[1]) != -1)
            {
                currentType = "A";
                sum = 103;
                startSymbol = codeATable.filterMap;
                categoryCollection[codeATable.filterMap] = codeATable.AllocateSelection[codeATable.filterMap];
                char c = SortIcon(originalData[0]);
                categoryCollection[c] = codeATable.AllocateSelection[originalData[0]];
                sb.Append(c);
                c = SortIcon(originalData[1]);
                categoryCollection[c] = codeATable.AllocateSelection[originalData[1]];
                sb.Append(c);
                encodedRegion += 2;
                currentTable = codeATable.AllocateSelection[originalData[0]];
                sum += currentTable.ResolveDisk * i_EncodingPosition;
                i_EncodingPosition++;
                currentTable = codeATable.AllocateSelection[originalData[1]];
                sum += currentTable.ResolveDisk * i_EncodingPosition;
                i_EncodingPosition++;
            }
            else if (codeBTable.CloneFile.IndexOf(originalData[0]) != -1)
            {
                // Only the first character is taken; the loop decides how to continue from the
                // second.
                currentType = "B";
                sum = 104;
                startSymbol = codeBTable.filterMap;
                categoryCollection[codeBTable.filterMap] = codeBTable.AllocateSelection[codeBTable.filterMap];
                char c = SortIcon(originalData[0]);
                categoryCollection[c] = codeBTable.AllocateSelection[originalData[0]];
                sb.Append(c);
                encodedRegion++;
                currentTable = codeBTable.AllocateSelection[originalData[0]];
                sum += currentTable.ResolveDisk * i_EncodingPosition;
                i_EncodingPosition++;
            }
            else
            {
                currentType = "A";
                sum = 103;
                startSymbol = codeATable.filterMap;
                categoryCollection[codeATable.filterMap] = codeATable.AllocateSelection[codeATable.filterMap];
                char c = SortIcon(originalData[0]);
                categoryCollection[c] = codeATable.AllocateSelection[originalData[0]];
                sb.Append(c);
                encodedRegion++;
                currentTable = codeATable.AllocateSelection[originalData[0]];
                sum += currentTable.ResolveDisk * i_EncodingPosition;
                i_EncodingPosition++;
            }

            // Each pass either encodes input in the current set or appends a set change without
            // advancing encodedRegion. In the second case the next pass encodes under the new set.
            while (encodedRegion < originalData.Length)
            {
                if (currentType == "A")
                {
                    int i;
                    // Counts consecutive digits from encodedRegion; a run of four or more switches
                    // to C, where pairs take one symbol each.
                    for (i = 0; encodedRegion + i < originalData.Length; i++)
                    {
                        if (!char.IsDigit(originalData[encodedRegion + i]))
                        {
                            break;
                        }
                    }
                    if (i >= 4)
                    {
                        currentType = "C";
                        // 'ü' is appended when the mode changes to C; it takes a weight position
                        // but consumes no input.
                        sb.Append('ü');
                        categoryCollection['ü'] = codeATable.AllocateSelection['ü'];
                        currentTable = codeATable.AllocateSelection['ü'];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        continue;
                    }
                    if (codeATable.CloneFile.IndexOf(originalData[encodedRegion]) != -1)
                    {
                        char c = SortIcon(originalData[encodedRegion]);
                        sb.Append(c);
                        categoryCollection[c] = codeATable.AllocateSelection[(originalData[encodedRegion])];
                        currentTable = codeATable.AllocateSelection[originalData[encodedRegion]];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        encodedRegion++;
                    }
                    else if (codeBTable.CloneFile.IndexOf(originalData[encodedRegion]) != -1)
                    {
                        if (encodedRegion + 1 < originalData.Length)
                        {
                            if (codeBTable.CloneFile.IndexOf(originalData[encodedRegion + 1]) != -1)
                            {
                                currentType = "B";
                                sb.Append('û');
                                categoryCollection['û'] = codeATable.AllocateSelection['û'];
                                currentTable = codeATable.AllocateSelection['û'];
                                sum += currentTable.ResolveDisk * i_EncodingPosition;
                                i_EncodingPosition++;
                                continue;
                            }
                        }
                        // The shift entry and the shifted character each take a weight position,
                        // two in total.
                        sb.Append('ô');
                        categoryCollection['ô'] = codeATable.AllocateSelection['ô'];
                        char c1 = SortIcon(originalData[encodedRegion]);
                        sb.Append(c1);
                        // The symbol comes from table B even though the mode stays A.
                        categoryCollection[c1] = codeBTable.AllocateSelection[originalData[encodedRegion]];
                        currentTable = codeATable.AllocateSelection['ô'];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        currentTable = codeBTable.AllocateSelection[originalData[encodedRegion]];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        encodedRegion++;
                    }
                }
                else if (currentType == "B")
                {
                    // Same digit-run test as in set A: four or more digits switch to C.
                    int i;
                    for (i = 0; encodedRegion + i < originalData.Length; i++)
                    {
                        if (!char.IsDigit(originalData[encodedRegion + i]))
                        {
                            break;
                        }
                    }
                    if (i >= 4)
                    {
                        currentType = "C";
                        sb.Append('ü');
                        categoryCollection['ü'] = codeBTable.AllocateSelection['ü'];
                        currentTable = codeBTable.AllocateSelection['ü'];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        continue;
                    }
                    // Characters that table B holds are encoded directly, one symbol and one
                    // weight each.
                    if (codeBTable.CloneFile.IndexOf(originalData[encodedRegion]) != -1)
                    {
                        char c = SortIcon(originalData[encodedRegion]);
                        sb.Append(c);
                        categoryCollection[c] = codeBTable.AllocateSelection[(originalData[encodedRegion])];
                        currentTable = codeBTable.AllocateSelection[originalData[encodedRegion]];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        encodedRegion++;
                    }
                    else if (codeATable.CloneFile.IndexOf(originalData[encodedRegion]) != -1)
                    {
                        if (encodedRegion + 1 < originalData.Length)
                        {
                            if (codeATable.CloneFile.IndexOf(originalData[encodedRegion + 1]) != -1)
                            {
                                currentType = "A";
                                sb.Append('ú');
                                categoryCollection['ú'] = codeBTable.AllocateSelection['ú'];
                                currentTable = codeBTable.AllocateSelection['ú'];
                                sum += currentTable.ResolveDisk * i_EncodingPosition;
                                i_EncodingPosition++;
                                continue;
                            }
                        }
                        sb.Append('ô');
                        categoryCollection['ô'] = codeBTable.AllocateSelection['ô'];
                        char c1 = SortIcon(originalData[encodedRegion]);
                        sb.Append(c1);
                        categoryCollection[c1] = codeATable.AllocateSelection[originalData[encodedRegion]];
                        currentTable = codeBTable.AllocateSelection['ô'];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        currentTable = codeATable.AllocateSelection[originalData[encodedRegion]];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                        encodedRegion++;
                    }

                }
                else if (currentType == "C")
                {
                    // Digit pairs are consumed while two digits remain. For "12345", start C
                    // encodes 12, this branch encodes 34, and '5' is left for the checks below.
                    if (encodedRegion + 1 < originalData.Length)
                    {
                        if (char.IsDigit(originalData[encodedRegion]))
                        {
                            if (char.IsDigit(originalData[encodedRegion + 1]))
                            {
                                char group = (char)((originalData[encodedRegion] - 48) * 10 + (originalData[encodedRegion + 1] - 48));
                                char c = SortIcon(group);
                                categoryCollection[c] = codeCTable.AllocateSelection[group];
                                sb.Append(c);
                                encodedRegion += 2;
                                currentTable = codeCTable.AllocateSelection[group];
                                sum += currentTable.ResolveDisk * i_EncodingPosition;
                                i_EncodingPosition++;
                                continue;
                            }
                        }
                    }
                    // With at least two characters left and both in B, the mode changes to B.
                    if (encodedRegion + 1 < originalData.Length)
                    {
                        if (codeBTable.CloneFile.IndexOf(originalData[encodedRegion]) != -1)
                        {
                            if (codeBTable.CloneFile.IndexOf(originalData[encodedRegion + 1]) != -1)
                            {
                                currentType = "B";
                                sb.Append('û');
                                categoryCollection['û'] = codeCTable.AllocateSelection['û'];
                                currentTable = codeCTable.AllocateSelection['û'];
                                sum += currentTable.ResolveDisk * i_EncodingPosition;
                                i_EncodingPosition++;
                                continue;
                            }
                        }
                    }
                    // With at least two characters left and the current one in A, the mode changes
                    // to A.
                    if (encodedRegion + 1 < originalData.Length)
                    {
                        if (codeATable.CloneFile.IndexOf(originalData[encodedRegion]) != -1)
                        {
                            if (codeATable.CloneFile.IndexOf(originalData[encodedRegion]) != -1)
                            {
                                currentType = "A";
                                sb.Append('ú');
                                categoryCollection['ú'] = codeCTable.AllocateSelection['ú'];
                                currentTable = codeCTable.AllocateSelection['ú'];
                                sum += currentTable.ResolveDisk * i_EncodingPosition;
                                i_EncodingPosition++;
                                continue;
                            }
                        }
                    }
                    // Reached for a last single character or a pair not handled above: B is chosen
                    // if it holds the character, else A. For "12345", the trailing '5' switches
                    // the mode here and is encoded on the next pass.
                    if( codeBTable.CloneFile.IndexOf( originalData[ encodedRegion] ) != -1) {
                        currentType = "B";
                        sb.Append('û');
                        categoryCollection['û'] = codeCTable.AllocateSelection['û'];
                        currentTable = codeCTable.AllocateSelection['û'];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                    }
                    else
                    {
                        currentType = "A";
                        sb.Append('ú');
                        categoryCollection['ú'] = codeCTable.AllocateSelection['ú'];
                        currentTable = codeCTable.AllocateSelection['ú'];
                        sum += currentTable.ResolveDisk * i_EncodingPosition;
                        i_EncodingPosition++;
                    }
                }
            }
            // Final check value, built from the same weights that GetCheckSumSymbols recomputes.
            sum = sum % 103;
            // The check symbol is taken from table A by value, whatever set is active at the end.
            char checkSum = codeATable.GetSymbolByValue(sum);
            // The check entry is not appended to the output. It is stored under a unique key, and
            // activeAddress keeps key minus sum so GetCheckSumSymbols can find it.
            char sortIc = SortIcon((char)sum);
            activeAddress = sortIc - sum;
            categoryCollection[sortIc] = codeATable.AllocateSelection[checkSum];
           
            // Stop entry from table A, as on the short-input paths.
            stopSymbol = codeATable.valuesPosition;
            categoryCollection[codeATable.valuesPosition] = codeATable.AllocateSelection[codeATable.valuesPosition];
            return sb.ToString();
        }

        /// <summary>
        /// Returns activeManager raised by 256 until it is no key of categoryCollection. With keys
        /// 'A' and 'A'+256 present, 'A' (65) comes back as 577. It only reads the dictionary, so
        /// each caller adds the returned key before its next call.
        /// </summary>
        private char SortIcon(char activeManager)
        {
            while (categoryCollection.ContainsKey(activeManager))
                activeManager += (char)256;
            return activeManager;
        }
    }
}
