/*
 * Works out how a PDF font maps character codes to Unicode text, then splits shown strings into
 * glyphs. The constructor runs ExtractEncodingInt once, which picks an encoding from the font's
 * Encoding entry: a name, a predefined collection entry, or a dictionary with Differences. When a
 * ToUnicode stream applies, it wraps that encoding in a Server and fills it through
 * FillCMapEncoding, AddCharMapping and AddRangeMapping. All these steps read and write the single
 * encoding field, so the wrap must come before the CMap fill. GetGlyphs later reads the field's
 * runtime type to decide how many bytes form one code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Represents a PDFContentExtractor class.
    /// </summary>
    internal class PDFContentExtractor
    {
        /// <summary>
        /// Holds the font's encoding; it is written during construction and only read afterwards by
        /// GetGlyphs and the PDFEncoding property. It stays null when no rule matches, and
        /// GetGlyphs then falls to its byte-as-char branch.
        /// </summary>
        private PDFEncoding encoding;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFContentExtractor"/> class.
        /// </summary>
        /// <param name="fontDictionary">The font dictionary.</param>
        /// <param name="predefinedEncodings">The predefined encodings.</param>
        internal PDFContentExtractor(PDFCosDictionary fontDictionary, PDFEncodingCollection predefinedEncodings)
        {
            // ExtractEncodingInt already writes the field as it works; assigning its return value
            // stores the same final object.
            encoding = ExtractEncodingInt(fontDictionary, predefinedEncodings);
        }
        /// <summary>
        /// Gets the PDF encoding.
        /// </summary>
        /// <value>
        /// The PDF encoding.
        /// </value>
        internal PDFEncoding PDFEncoding
        {
            get
            {
                return encoding;
            }
        }
        /// <summary>
        /// Gets the text glyphs for the given character codes.
        /// </summary>
        /// <param name="charCodes">The char codes.</param>
        /// <returns>List of PDFTextGlyph.</returns>
        internal List<PDFTextGlyph> GetGlyphs(byte[] charCodes)
        {
            // charCodes must not be null, since its Length is read in every branch; an empty array
            // yields an empty list.
            List<PDFTextGlyph> glyphs = new List<PDFTextGlyph>();
            // Each byte is one code, and its text is whatever SearchPage returns for that code.
            if (encoding is TreeNodeDictionary)
            {
                for (int i = 0; i < charCodes.Length; i++)
                {
                    PDFTextGlyph tg = new PDFTextGlyph();
                    tg.ShowPage = charCodes[i];
                    tg.Text = new string(encoding.SearchPage(charCodes[i]));
                    glyphs.Add(tg);
                }
            }
            else if (encoding is FunctionSet)
            {
                // Mixed widths: a byte below 0x80, or a last byte with nothing after it, is a
                // one-byte code, and any other byte joins the next one. For bytes 0x81 0x40 the
                // code is 0x100 * 0x81 + 0x40 = 0x8140 (33088), RebuildSymbol is 2, and the i++
                // below skips the second byte.
                for (int i = 0; i < charCodes.Length; i += 1)
                {
                    PDFTextGlyph tg = new PDFTextGlyph();
                    if (charCodes[i] < 0x80 || i + 1 >= charCodes.Length)
                    {
                        tg.ShowPage = charCodes[i];
                        tg.Text = new string(encoding.SearchPage(charCodes[i]));
                    }
                    else
                    {
                        tg.ShowPage = 0x100 * charCodes[i] + charCodes[i+1];
                        tg.RebuildSymbol = 2;
                        tg.Text = new string(encoding.SearchPage(tg.ShowPage));
                        i++;
                    }
                    glyphs.Add(tg);
                }
            }
            else if (encoding is Server)
            {
                // enc cannot be null here because the is-test above passed.
                Server enc = encoding as Server;

                for (int i = 0; i < charCodes.Length; i++)
                {
                    PDFTextGlyph tg = new PDFTextGlyph();
                    // The one-byte code is kept only if ChangeForm accepts it; otherwise ShowPage
                    // keeps whatever PDFTextGlyph sets by default.
                    if (enc.ChangeForm(charCodes[i]))
                    {
                        tg.ShowPage = charCodes[i];
                    }
                    int value = 0;
                    // A two-byte match is tried whenever a next byte exists, and it overrides the
                    // one-byte result. For bytes 0x00 0x41, value is 256 * 0 + 65 = 65; if
                    // DisconnectNode(65) is true, one glyph with code 65 and RebuildSymbol 2 takes
                    // both bytes.
                    if (i + 1 < charCodes.Length)
                    {
                        value = 256 * charCodes[i] + charCodes[i + 1];
                        if (enc.DisconnectNode(value))
                        {
                            i++;
                            tg.ShowPage = value;
                            tg.RebuildSymbol = 2;
                        }
                    }
                    // Text is set only when SearchPage returns an array, so an unmapped code
                    // leaves Text unset instead of building a string from null.
                    char[] chs = encoding.SearchPage(tg.ShowPage);
                    if (chs != null) tg.Text = new string(chs);
                    glyphs.Add(tg);
                }
            }
            else if (encoding is DialogConverter || encoding is ClientResolver)
            {
                // Every code is two bytes, high byte first. Length / 2 rounds down, so a trailing
                // odd byte is ignored: five bytes give two glyphs.
                for (int i = 0; i < charCodes.Length / 2; i++)
                {
                    PDFTextGlyph tg = new PDFTextGlyph();
                    tg.RebuildSymbol = 2;
                    tg.ShowPage = 256 * charCodes[2 * i] + charCodes[2 * i + 1];
                    tg.Text = new string(encoding.SearchPage(tg.ShowPage));
                    glyphs.Add(tg);
                }
            }
            else
            {
                // No known encoding type, including a null encoding: each byte is cast straight to
                // a char, so byte 0xE9 becomes U+00E9.
                for (int i = 0; i < charCodes.Length; i++)
                {
                    PDFTextGlyph tg = new PDFTextGlyph();
                    tg.ShowPage = charCodes[i];
                    tg.Text = ((char)charCodes[i]).ToString();
                    glyphs.Add(tg);
                }
            }
            return glyphs;
        }
        /// <summary>
        /// Extracts the encoding of a font.
        /// </summary>
        /// <param name="fontDictionary">The font dictionary.</param>
        /// <param name="predefinedEncodings">The predefined encodings.</param>
        /// <returns>PDFEncoding.</returns>
        private PDFEncoding ExtractEncodingInt(PDFCosDictionary
            fontDictionary, PDFEncodingCollection predefinedEncodings)
        {
            // The field is cleared first because the InitEncoding overloads assign into it, and
            // the null check before the predefined lookup depends on it starting empty.
            encoding = null;
            // When true, the ToUnicode stream is skipped at the end. It is true only when the
            // Encoding name is WinAnsiEncoding and no FontFile, FontFile2 or FontFile3 stream is
            // found in a font descriptor.
            bool winAnsiFlag = false;

            #region determine base font encoding
            // With no Encoding entry, the else branch below initialises from WinAnsiEncoding. An
            // entry that is neither a name nor a dictionary leaves the field null.
            if (fontDictionary[PDFNames.Encoding] != null)
            {
                PDFCosName encodingName = fontDictionary[PDFNames.Encoding] as PDFCosName;
                if (encodingName != null)
                {
                    winAnsiFlag = (encodingName.Value == PDFNames.WinAnsiEncoding.Value);
                    if (winAnsiFlag)
                    {
                        //an embedded font file clears the flag
                        PDFCosDictionary fontDescriptor =
                            fontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;
                        if (fontDescriptor != null)
                        {
                            // Type 1
                            PDFCosStream fontFile = fontDescriptor[PDFNames.FontFile] as PDFCosStream;
                            //Truetype
                            PDFCosStream fontFile2 = fontDescriptor[PDFNames.FontFile2] as PDFCosStream;
                            //Type 1C / CFF
                            PDFCosStream fontFile3 = fontDescriptor[PDFNames.FontFile3] as PDFCosStream;
                            if ((fontFile != null) || (fontFile2 != null) || (fontFile3 != null))
                                winAnsiFlag = false;
                        }
                    }

                    // This may leave the field null when the name matches none of InitEncoding's
                    // rules. The loop below then looks the name up by FreeTextFile among the
                    // predefined encodings and takes the first match.
                    InitEncoding(encodingName, false);

                    if (encoding == null && predefinedEncodings != null)
                    {
                        for (int i = 0; i < predefinedEncodings.Count; i++)
                        {
                            if (encodingName.Value == predefinedEncodings[i].FreeTextFile)
                            {
                                encoding = predefinedEncodings[i];
                                break;
                            }
                        }
                    }

                }
                else
                {
                    //Determine encoding in current font dictionary
                    PDFCosDictionary encodingDictionary =
                        fontDictionary[PDFNames.Encoding] as PDFCosDictionary;
                    if (encodingDictionary != null)
                    {
                        // Builds a new base encoding object and applies the Differences array to
                        // it.
                        InitEncoding(encodingDictionary);
                    }
                }
            }
            else
            {
                //WinAnsiEncoding is the text encoding by default
                InitEncoding(PDFNames.WinAnsiEncoding, false);
            }

            // Only a stream object counts as a ToUnicode entry; a value of any other type here is
            // treated as absent.
            PDFCosStream toUnicode = fontDictionary[PDFNames.ToUnicode] as PDFCosStream;
            if (!winAnsiFlag && toUnicode != null)
            {
                // The base encoding is wrapped in a Server before filling, because AddCharMapping
                // and AddRangeMapping cast the field to Server. The 'as' cast hands null to the
                // Server constructor when the base is not a TreeNodeDictionary.
                encoding = new Server(encoding as TreeNodeDictionary);
                FillCMapEncoding(toUnicode);
            }
            #endregion
            return encoding;
        }

        /// <summary>
        /// Sets the field from an encoding name compared with strings from
        /// BookmarkSet.UnregisterPartition; a name matching none leaves the field unchanged.
        /// predefined true asks for a new object, which the dictionary overload then edits through
        /// JoinPartition; false takes the static NavigateFunction value.
        /// </summary>
        private void InitEncoding(PDFCosName encodingName, bool predefined)
        {
            if (encodingName.Value == BookmarkSet.UnregisterPartition(564359) ||
                encodingName.Value == BookmarkSet.UnregisterPartition(564394) ||
                encodingName.Value == BookmarkSet.UnregisterPartition(415216))
            {
                encoding = predefined ? new StreamToken() : FileManager.NavigateFunction;
            }
            else if (encodingName.Value == BookmarkSet.UnregisterPartition(412818))
            {
                encoding = predefined ? new DeviceResolver() : DeviceResolver.NavigateFunction;
            }
            else if (encodingName.Value == BookmarkSet.UnregisterPartition(411960))
            {
                encoding = predefined ? new StoreConverter() : StoreConverter.NavigateFunction;
            }
            else if (encodingName.Value == BookmarkSet.UnregisterPartition(69448) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564439) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(560391) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564466) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(69419) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564495) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(560360) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564524) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(69332) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564555) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564584) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564619) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(69361) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564654) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(69392) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564685) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(560331) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(564712) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(24941) ||
               encodingName.Value == BookmarkSet.UnregisterPartition(416399)
               )
            {
                // This group ignores predefined and always takes ClientResolver.NavigateFunction,
                // which GetGlyphs reads as two bytes per code unless it is wrapped later.
                encoding = ClientResolver.NavigateFunction;
            }
        }

        /// <summary>
        /// The parameter shadows the field, so the field is reached as this.encoding throughout.
        /// </summary>
        private void InitEncoding(PDFCosDictionary encoding)
        {
            //find the base encoding
            PDFCosName baseEncodingName = encoding[PDFNames.BaseEncoding] as PDFCosName;
            // A missing or non-name BaseEncoding falls back to WinAnsiEncoding.
            if (baseEncodingName == null)
            {
                baseEncodingName = PDFNames.WinAnsiEncoding;
            }
            InitEncoding(baseEncodingName, true);

            //apply the differences
            PDFCosArray differenceTable =
                encoding[PDFNames.Differences] as PDFCosArray;
            if (differenceTable != null)
            {
                // key is the code that the next glyph name is assigned to: a number sets it, and
                // each name takes the current key and moves it up by one. For [32 /a /b], code 32
                // gets glyph a and code 33 gets b.
                int key = 0;
                for (int i = 0; i < differenceTable.Length; i++)
                {
                    PDFCosName name = differenceTable[i] as PDFCosName;
                    if (name != null)
                    {
                        string glyphName = name.Value.Substring(1);
                        // A name with this suffix is looked up without its last three characters.
                        if (glyphName.EndsWith(BookmarkSet.UnregisterPartition(564741)))
                        {
                            glyphName = glyphName.Remove(glyphName.Length - 3);
                        }

                        char unicodeChar;
                        // Names in the Adobe Glyph List map straight to their character; names
                        // outside it may still carry their code point in hex.
                        if (PDFAdobeGlyphList.UnregisterPartition.TryGetValue(glyphName, out unicodeChar))
                        {
                            this.encoding.JoinPartition(key, unicodeChar.ToString());
                        }
                        else
                        {
                            // In this prefixed form, after three characters are removed, exactly
                            // four hex digits give one UTF-16 unit: 0041 gives 65, the letter A.
                            // Any other length or a failed parse maps nothing.
                            if (glyphName.StartsWith(BookmarkSet.UnregisterPartition(461508)))
                            {
                                glyphName = glyphName.Substring(3);
                                if (glyphName.Length == 4)
                                {
                                    int unicode = 0;
                                    if (Int32.TryParse(glyphName, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out unicode))
                                    {
                                        this.encoding.JoinPartition(key, ((char)unicode).ToString());
                                    }
                                }
                            }
                            else if (glyphName.StartsWith(BookmarkSet.UnregisterPartition(72479)))
                            {
                                // This one-character-prefix form takes any number of hex digits.
                                // Values up to 0xFFFF outside the surrogate range 0xD800–0xDFFF
                                // become one char, and 0x10000 to 0x10FFFF become a surrogate pair
                                // through Char.ConvertFromUtf32, so 1F600 gives two chars.
                                // Surrogate values, larger values and digits that overflow Int32
                                // map nothing.
                                glyphName = glyphName.Substring(1);
                                if (glyphName.Length > 0)
                                {
                                    int unicode = 0;
                                    if (Int32.TryParse(glyphName, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out unicode))
                                    {
                                        if (unicode <= 0xFFFF)
                                        {
                                            if (unicode < 0xD800 || unicode > 0xDFFF)
                                            {
                                                this.encoding.JoinPartition(key, ((char)unicode).ToString());
                                            }
                                        }
                                        else if (unicode <= 0x10FFFF)
                                        {
                                            this.encoding.JoinPartition(key, Char.ConvertFromUtf32(unicode));
                                        }
                                    }
                                }
                            }
                        }
                        // key advances even when the name produced no mapping, so later names keep
                        // their positions.
                        key++;
                    }
                    else
                    {
                        // A number restarts the count at its value, truncated to int; entries of
                        // any other type are skipped without moving key.
                        PDFCosNumber number = differenceTable[i] as PDFCosNumber;
                        if (number != null)
                            key = (int)number.Value;
                    }
                }

            }
        }

        /// <summary>
        /// Tokenises the decoded CMap stream and rebuilds each mapping entry as ASCII text in cMap,
        /// with hex strings written as '&lt;' digits '&gt;'. Each complete entry goes to
        /// AddCharMapping or AddRangeMapping. find2 and find1 mark that the scan is inside a block
        /// of the first or second kind, as keyword tokens switch them on and off; count holds how
        /// many hex strings the current entry has gathered.
        /// </summary>
        private void FillCMapEncoding(PDFCosStream toUnicodeCMapStream)
        {
            Byte[] keys = new byte[16384];
            Byte[] cMap = new Byte[16384];
            int asciiLength = 0;
            // These are the digits used to re-encode a byte in hex: byte 0x4F becomes hexArray[4]
            // and hexArray[15], the ASCII text 4F.
            Byte[] hexArray = new Byte[]{48, 49, 
                50, 51, 52, 53, 54, 55, 56, 57, 65, 66, 67, 68, 69, 70};//[0..F]
            bool find1 = false;
            bool find2 = false;
            // The 'as' cast gives null when the decoded stream is not a PDFBlockStream, and
            // EditorLoader receives that value unchanged.
            PDFBlockStream cMapStream = toUnicodeCMapStream.DecodedStream as PDFBlockStream;
            bool done = false;
            int length = 0;
            int count = 0;
            EditorLoader parser = new EditorLoader(cMapStream);
            while (!done)
            {
                ResourceScope tokenType;
                // keys receives the token's bytes, and the return value is used as the token's
                // byte count.
                length = parser.ShowPage.ChangeEmulator(keys, out tokenType);
                // A negative count ends the scan at once, leaving any partly gathered entry
                // unused.
                if (length < 0)
                {
                    done = true;
                    return;
                }
                switch (tokenType)
                {
                    // Either of these token types stops the scan.
                    case ResourceScope.userDataCount:
                    case ResourceScope.variableLength:
                        done = true;
                        continue;
                    // Gathers a value made of several tokens: literal tokens are copied raw and
                    // hex strings are encoded as '<' digits '>', until a firstWindow token arrives
                    // or an end token stops everything.
                    case ResourceScope.lastUserData:
                        while (tokenType != ResourceScope.firstWindow &&
                            tokenType != ResourceScope.userDataCount &&
                            tokenType != ResourceScope.variableLength)
                        {
                            if (tokenType == ResourceScope.lastUserData)
                            {
                                // EnsureCapacity may return a larger array, so cMap must be
                                // reassigned before copying.
                                cMap = EnsureCapacity(cMap, asciiLength + length);
                                Array.Copy(keys, 0, cMap, asciiLength, length);
                                asciiLength += length;
                            }
                            else if (tokenType == ResourceScope.filterCollection)
                            {
                                cMap = EnsureCapacity(cMap, asciiLength + 2 * length + 2);
                                cMap[asciiLength++] = 60;
                                for (int r = 0; r < length; r++)
                                {
                                    cMap[asciiLength++] = hexArray[keys[r] / 16];
                                    cMap[asciiLength++] = hexArray[keys[r] % 16];
                                }

                                cMap[asciiLength++] = 62;
                            }

                            length = parser.ShowPage.ChangeEmulator(keys, out tokenType);
                        }

                        // The firstWindow token's bytes are appended and, inside a find1 block,
                        // the whole entry goes to AddRangeMapping; the entry is then reset either
                        // way.
                        if (tokenType == ResourceScope.firstWindow)
                        {
                            cMap = EnsureCapacity(cMap, asciiLength + length);
                            Array.Copy(keys, 0, cMap, asciiLength, length);
                            asciiLength += length;
                            if (find1)
                            {
                                AddRangeMapping(cMap, asciiLength);
                            }

                            count = 0;
                            asciiLength = 0;
                            continue;
                        }

                        // An end token met inside the value also stops the scan.
                        done = true;
                        continue;
                    case ResourceScope.filterCollection:
                        // A hex string adds 2 * length + 2 bytes: two digits per byte plus the two
                        // brackets.
                        cMap = EnsureCapacity(cMap, asciiLength + 2 * length + 2);
                        cMap[asciiLength++] = 60;
                        for (int l = 0; l < length; l++)
                        {
                            cMap[asciiLength++] = hexArray[keys[l] / 16];
                            cMap[asciiLength++] = hexArray[keys[l] % 16];
                        }

                        cMap[asciiLength++] = 62;
                        count++;
                        // Two hex strings (source and destination) complete a find2 entry, which
                        // goes to AddCharMapping. Outside both kinds of block the pair is
                        // discarded; inside a find1 block it waits for a third string.
                        if (count == 2)
                        {
                            if (find2)
                            {
                                AddCharMapping(cMap, asciiLength);
                                count = 0;
                                asciiLength = 0;
                            }
                            else if (!find1)
                            {
                                count = 0;
                                asciiLength = 0;
                            }
                        }

                        // A find1 entry is complete at three hex strings (low code, high code,
                        // destination), for example <0020><0022><0041>.
                        if (count != 3)
                        {
                            continue;
                        }

                        if (find1)
                        {
                            AddRangeMapping(cMap, asciiLength);
                        }

                        count = 0;
                        asciiLength = 0;
                        continue;
                    case ResourceScope.outputCollection:
                        // Keyword tokens are turned into a string through
                        // FileManager.NavigateFunction.OpenDialog and compared with four strings
                        // from BookmarkSet.UnregisterPartition.
                        string s = FileManager.NavigateFunction.OpenDialog(keys, 0, length);
                        // Starting a block also discards any half-gathered entry.
                        if (s == BookmarkSet.UnregisterPartition(564748))
                        {
                            find2 = true;
                            count = 0;
                            asciiLength = 0;
                        }

                        if (s == BookmarkSet.UnregisterPartition(564771))
                        {
                            find1 = true;
                            count = 0;
                            asciiLength = 0;
                        }

                        // The ending keywords only clear their flag; count and the buffer are left
                        // as they are.
                        if (s == BookmarkSet.UnregisterPartition(564796))
                        {
                            find2 = false;
                        }

                        if (s == BookmarkSet.UnregisterPartition(564815))
                        {
                            find1 = false;
                        }
                        continue;
                    // All other token types are skipped.
                    case ResourceScope.previousQuery:
                        continue;
                    case ResourceScope.namesInstance:
                        continue;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// The buffer at least doubles when it grows, so repeated appends stay cheap: a 16384-byte
        /// buffer that needs 16400 becomes 32768 bytes. The same array comes back when it is
        /// already large enough, so the caller must always use the returned reference.
        /// </summary>
        private static Byte[] EnsureCapacity(Byte[] buffer, int required)
        {
            if (required > buffer.Length)
            {
                Array.Resize(ref buffer, Math.Max(required, buffer.Length * 2));
            }
            return buffer;
        }

        /// <summary>
        /// Parses one range entry, &lt;low&gt;&lt;high&gt;&lt;destination&gt; or
        /// &lt;low&gt;&lt;high&gt;[&lt;d1&gt;&lt;d2&gt;...], and maps every code from low to high.
        /// Each hex digit between '&lt;' and '&gt;' shifts the running value left four bits and
        /// adds XmlFileFactory.CleanServer of the digit byte. The first two groups give the codes
        /// and their byte lengths, and later groups give destination text.
        /// </summary>
        private void AddRangeMapping(Byte[] cMap, int length)
        {
            int[] codes = new int[2];
            int[] keyLength = new int[2];
            int mode = 0;
            List<List<char>> dstStrings = new List<List<char>>();
            List<char> chars = new List<char>();
            int myKey1 = 0;
            int myKey2 = 0;
            bool recordStartPotential = false;
            bool nextMode = false;
            for (int i = 0; i < length; i++)
            {
                if (cMap[i] == 60)
                {
                    recordStartPotential = true;
                }
                else if (cMap[i] == 62)
                {
                    recordStartPotential = false;
                    if (nextMode)
                    {
                        // Fewer than four leftover digits still become one char, so <41> yields
                        // 0x41.
                        if (myKey2 > 0)
                        {
                            chars.Add((char)myKey1);
                            myKey1 = 0; myKey2 = 0;
                        }

                        dstStrings.Add(chars);
                        chars = new List<char>();
                    }
                    else
                    {
                        // The source byte length is half the digit count: <0020> has four digits,
                        // so two bytes.
                        keyLength[mode] = myKey2 / 2;
                        codes[mode++] = myKey1;
                        // After low and high, every further group is destination text.
                        if (mode >= 2)
                        {
                            nextMode = true;
                        }
                    }

                    myKey1 = 0;
                    myKey2 = 0;
                }
                else if (cMap[i] == 91)
                {
                    // Square brackets switch destination mode on and off explicitly for the array
                    // form.
                    nextMode = true;
                }
                else if (cMap[i] == 93)
                {
                    nextMode = false;
                }
                else if (recordStartPotential)
                {
                    myKey1 = (myKey1 << 4) + XmlFileFactory.CleanServer(cMap[i]);
                    myKey2++;
                    // In destination text each group of four digits completes one UTF-16 unit, so
                    // <00410042> gives A then B.
                    if (myKey2 == 4 & nextMode)
                    {
                        chars.Add((char)myKey1);
                        myKey1 = 0; myKey2 = 0;
                    }
                }
            }

            // With a single destination, each next code gets the same text with its last char
            // raised by one. Codes 0x20 to 0x22 with <0041> give A, B and C; with <00410042> they
            // give AB, AC and AD.
            if (dstStrings.Count == 1)
            {
                List<char> destination = dstStrings[0];
                if (destination.Count > 0)
                {
                    int lastValue = destination[destination.Count - 1];
                    for (int j = codes[0]; j <= codes[1]; j++)
                    {
                        string s = new string(destination.ToArray());
                        // The line after this also records the code's source byte length in the
                        // Server, which is why the field must already be a Server.
                        this.encoding.JoinPartition(j, s);
                        (this.encoding as Server).SortMethod(j, keyLength[0]);

                        lastValue++;
                        destination[destination.Count - 1] = (char)lastValue;
                    }

                    return;
                }
            }
            else
            {
                // In the array form, the destination at index j - low belongs to code j, so with
                // low 0x20 the third string goes to 0x22.
                for (int j = codes[0]; j <= codes[1]; j++)
                {
                    string s = new string(dstStrings[j - codes[0]].ToArray());
                    this.encoding.JoinPartition(j, s);
                    (this.encoding as Server).SortMethod(j, keyLength[0]);
                }
            }
        }

        /// <summary>
        /// Parses one single-code entry, &lt;source&gt;&lt;destination&gt;. The first hex group
        /// gives the code and its byte length, and the second is read in four-digit groups as
        /// UTF-16 text. The mapping is stored only when exactly one destination was read.
        /// </summary>
        private void AddCharMapping(Byte[] cMap, int length)
        {
            int[] codes = new int[1];
            int[] keyLength = new int[1];
            int mode = 0;
            List<List<char>> dstStrings = new List<List<char>>();
            List<char> chars = new List<char>();
            int myKey1 = 0;
            int myKey2 = 0;
            bool recordStartPotential = false;
            bool nextMode = false;
            for (int i = 0; i < length; i++)
            {
                if (cMap[i] == 60)
                {
                    recordStartPotential = true;
                }
                else if (cMap[i] == 62)
                {
                    recordStartPotential = false;
                    if (nextMode)
                    {
                        dstStrings.Add(chars);
                        chars = new List<char>();
                    }
                    else
                    {
                        keyLength[mode] = myKey2 / 2;
                        codes[mode++] = myKey1;
                        if (mode >= 1)
                        {
                            nextMode = true;
                        }
                    }

                    myKey1 = 0;
                    myKey2 = 0;
                }
                else if (recordStartPotential)
                {
                    myKey1 = (myKey1 << 4) + XmlFileFactory.CleanServer(cMap[i]);
                    myKey2++;
                    if (myKey2 == 4 & nextMode)
                    {
                        chars.Add((char)myKey1);
                        myKey1 = 0; myKey2 = 0;
                    }
                }
            }

            if (dstStrings.Count == 1)
            {
                // For <03><0041>, code 3 maps to A and its byte length of 1 is recorded.
                string s = new string(dstStrings[0].ToArray());
                this.encoding.JoinPartition(codes[0], s);
                (this.encoding as Server).SortMethod(codes[0], keyLength[0]);
            }
        }
    }
}
