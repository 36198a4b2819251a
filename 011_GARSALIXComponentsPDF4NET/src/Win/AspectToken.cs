/*
 * Resolves a font dictionary's encoding into a PDFEncoding and uses it to split string bytes into
 * PDFTextGlyph codes with their text. The constructor runs CreateEncoding, which picks a named
 * encoding, an Encoding dictionary with its Differences, or an entry from the passed collection.
 * When a ToUnicode stream applies, CreateEncoding then wraps that result in a FormInfo filled by
 * HandleStream. HandleStream tokenizes the stream, rebuilds hex strings as digit text in a growing
 * buffer, and hands each completed entry to HandleRangeOrChar or HandleMultipleRange. Those two
 * attach text to codes through AttachSymbol and CloseDeployment. GetGlyphs later reads the single
 * encoding field and chooses from the encoding's runtime type how many bytes form each code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Win
{
    #region Class AspectToken

    internal class AspectToken
    {
        #region Fields

        /// <summary>
        /// Set by the constructor and read by GetGlyphs; HandleEncodingName,
        /// HandleEncodingDictionary and the ToUnicode step also write it while CreateEncoding runs.
        /// It stays null when no name, dictionary or collection entry matched and no ToUnicode
        /// stream applies.
        /// </summary>
        private PDFEncoding encoding;

        #endregion

        #region Constructors

        internal AspectToken(PDFCosDictionary dictionary, PDFEncodingCollection encodings)
        {
            // CreateEncoding already writes the field as it works, so assigning its return value
            // stores the same final result.
            encoding = CreateEncoding(dictionary, encodings);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the encoding.
        /// </summary>
        /// <value>Encoding.</value>
        internal PDFEncoding Encoding
        {
            get { return encoding; }
        }

        /// <summary>
        /// Gets the glyphs.
        /// </summary>
        internal List<PDFTextGlyph> GetGlyphs(byte[] content)
        {
            List<PDFTextGlyph> ret = new List<PDFTextGlyph>();

            // The type tests run in this order, so the first test the encoding matches decides the
            // branch. A null encoding matches none of them and falls through to the raw-byte
            // branch at the end.
            if (encoding is MethodToken)
            {
                // One byte per code: FindMenu is the byte and Text comes from ExtractPciture of
                // that byte.
                for (int i = 0; i < content.Length; i++)
                {
                    PDFTextGlyph glyph = new PDFTextGlyph();
                    glyph.FindMenu = content[i];
                    glyph.Text = new string(encoding.ExtractPciture(content[i]));
                    ret.Add(glyph);
                }
            }
            else if (encoding is QueueType)
            {
                for (int i = 0; i < content.Length; i++)
                {
                    PDFTextGlyph glyph = new PDFTextGlyph();

                    // Bytes below 128, and a final byte with nothing after it, are one-byte codes;
                    // any other byte is joined with the next into a big-endian two-byte code. For
                    // content 0x41 0x81 0x40 the glyphs are 0x41 and 0x81*256+0x40 = 0x8140.
                    if (content[i] < 128 || i + 1 >= content.Length)
                    {
                        glyph.FindMenu = content[i];
                        glyph.Text = new string(encoding.ExtractPciture(content[i]));
                    }
                    else
                    {
                        glyph.FindMenu = content[i] * 256 + content[i+1];
                        // GenerateStub marks that this glyph used two bytes; the one-byte path
                        // here does not set it.
                        glyph.GenerateStub = 2;
                        glyph.Text = new string(encoding.ExtractPciture(glyph.FindMenu));
                        // Skips the second byte, already folded into this code.
                        i++;
                    }
                    ret.Add(glyph);
                }
            }
            else if (encoding is FormInfo)
            {
                FormInfo differencesEncoding = this.encoding as FormInfo;

                for (int i = 0; i < content.Length; i++)
                {
                    int code;
                    PDFTextGlyph glyph = new PDFTextGlyph();

                    // A one-byte code is recorded only when CleanToolbox accepts it; otherwise
                    // FindMenu keeps whatever value PDFTextGlyph starts with.
                    if (differencesEncoding.CleanToolbox(content[i]))
                    {
                        glyph.FindMenu = content[i];
                    }

                    // When another byte follows, the two-byte code is tried as well. If
                    // NavigatePartition accepts it, it replaces the one-byte result and both bytes
                    // are consumed, so two-byte matches take precedence.
                    if ( i + 1 < content.Length )
                    {
                        code = content[i] * 256 + content[i+1];
                        if ( differencesEncoding.NavigatePartition(code))
                        {
                            i++;
                            glyph.FindMenu = code;
                            glyph.GenerateStub = 2;
                        }
                    }

                    char[] text = this.encoding.ExtractPciture( glyph.FindMenu );
                    // Text stays unset when ExtractPciture returns null for the code.
                    if (text != null)
                    {
                        glyph.Text = new string(text);
                    }
                    ret.Add(glyph);
                }
            }
            else if (encoding is DriveScope || encoding is ActivityList)
            {
                // Every code is exactly two bytes, big-endian, and content.Length / 2 rounds down,
                // so an odd final byte is dropped. For 0x00 0x41 0x07 only code 0x0041 is
                // produced.
                for (int i = 0; i < content.Length / 2; i++)
                {
                    PDFTextGlyph glyph = new PDFTextGlyph();
                    glyph.GenerateStub = 2;
                    glyph.FindMenu = content[2 * i] * 256 + content[2 * i + 1];
                    glyph.Text = new string(encoding.ExtractPciture(glyph.FindMenu));
                    ret.Add(glyph);
                }
            }
            else
            {
                // Without a recognised encoding type, each byte becomes its own code and its text
                // is the char with the same numeric value; no encoding lookup is made.
                for (int i = 0; i < content.Length; i++)
                {
                    PDFTextGlyph glyph = new PDFTextGlyph();
                    glyph.FindMenu = content[i];
                    glyph.Text = ((char)content[i]).ToString();
                    ret.Add(glyph);
                }
            }

            return ret;
        }

        #endregion

        #region Private Methods

        private PDFEncoding CreateEncoding(PDFCosDictionary dictionary, PDFEncodingCollection encodings)
        {
            // Cleared first because the helpers below write the field directly and the step after
            // HandleEncodingName tests it for null.
            encoding = null;

            bool isStandard = false;

            if (dictionary[PDFNames.Encoding] != null)
            {
                PDFCosName encodingName = dictionary[PDFNames.Encoding] as PDFCosName;
                if (encodingName != null)
                {
                    // isStandard decides whether a ToUnicode stream is ignored. It ends true only
                    // for a WinAnsiEncoding name whose font has either no FontDescriptor or a
                    // descriptor with none of the three font file streams.
                    isStandard = encodingName.Value == PDFNames.WinAnsiEncoding.Value;

                    if (isStandard)
                    {
                        PDFCosDictionary fontDescriptor = dictionary[PDFNames.FontDescriptor] as PDFCosDictionary;

                        if (fontDescriptor != null)
                        {
                            PDFCosStream fontFile = fontDescriptor[PDFNames.FontFile] as PDFCosStream;
                            PDFCosStream fontFile2 = fontDescriptor[PDFNames.FontFile2] as PDFCosStream;
                            PDFCosStream fontFile3 = fontDescriptor[PDFNames.FontFile3] as PDFCosStream;

                            // Any one of FontFile, FontFile2 or FontFile3 being a stream clears
                            // isStandard.
                            isStandard = (fontFile ?? fontFile2 ?? fontFile3) == null;
                        }
                    }

                    // differenceBase is false, so a matching name selects the SaveBitmap member of
                    // the matching type rather than a new instance.
                    HandleEncodingName(encodingName, false);

                    // Names that HandleEncodingName does not know are looked up in the caller's
                    // collection by ReduceAspect, and the first equal entry wins. With no match,
                    // or a null collection, encoding stays null.
                    if (encoding == null && encodings != null)
                    {
                        int encodingCounter = 0;
                        while (encodingCounter < encodings.Count)
                        {
                            if (encodingName.Value == encodings[encodingCounter].ReduceAspect)
                            {
                                encoding = (encodings[encodingCounter]);
                                break;
                            }
                            encodingCounter++;
                        }
                    }
                }
                else
                {
                    // An Encoding entry that is neither a name nor a dictionary leaves encoding
                    // null.
                    PDFCosDictionary encodingDictionary = dictionary[PDFNames.Encoding] as PDFCosDictionary;
                    if (encodingDictionary != null)
                    {
                        HandleEncodingDictionary(encodingDictionary);
                    }
                }
            }
            else
            {
                // With no Encoding entry, the WinAnsiEncoding name is used as the default.
                // isStandard stays false in this case, so a ToUnicode stream still applies.
                HandleEncodingName(PDFNames.WinAnsiEncoding, false);
            }

            PDFCosStream toUnicodeStream = dictionary[PDFNames.ToUnicode] as PDFCosStream;
            // A ToUnicode stream replaces the encoding found above unless isStandard is true. The
            // previous encoding reaches FormInfo only when it is a MethodToken, otherwise null is
            // passed, and HandleStream then fills the new FormInfo.
            if (!isStandard && toUnicodeStream != null)
            {
                encoding = new FormInfo(encoding as MethodToken);
                HandleStream(toUnicodeStream);
            }

            return encoding;
        }

        /// <summary>
        /// Maps known encoding names by comparing Value with strings from
        /// TextFileType.RemoveWindow; an unknown name leaves the field untouched. With
        /// differenceBase true, as HandleEncodingDictionary passes, a fresh ClientSet,
        /// ResourceCollection or ViewFactory is created so Differences land on an object of its
        /// own. With false, the SaveBitmap members are used.
        /// </summary>
        private void HandleEncodingName(PDFCosName encodingName, bool differenceBase)
        {
            if (encodingName.Value == TextFileType.RemoveWindow(564740)
                || encodingName.Value == TextFileType.RemoveWindow(564775)
                || encodingName.Value == TextFileType.RemoveWindow(415597))
            {
                encoding = differenceBase ? new ClientSet() as PDFEncoding : EditorInvoker.SaveBitmap;
            }
            else if (encodingName.Value == TextFileType.RemoveWindow(413199))
            {
                encoding = differenceBase ? new ResourceCollection() as PDFEncoding : ResourceCollection.SaveBitmap;
            }
            else if (encodingName.Value == TextFileType.RemoveWindow(412341))
            {
                encoding = differenceBase ? new ViewFactory() as PDFEncoding : ViewFactory.SaveBitmap;
            }
            else if (encodingName.Value == TextFileType.RemoveWindow(69593)
                || encodingName.Value == TextFileType.RemoveWindow(564820)
                || encodingName.Value == TextFileType.RemoveWindow(560772)
                || encodingName.Value == TextFileType.RemoveWindow(564847)
                || encodingName.Value == TextFileType.RemoveWindow(69564)
                || encodingName.Value == TextFileType.RemoveWindow(564876)
                || encodingName.Value == TextFileType.RemoveWindow(560741)
                || encodingName.Value == TextFileType.RemoveWindow(564905)
                || encodingName.Value == TextFileType.RemoveWindow(69477)
                || encodingName.Value == TextFileType.RemoveWindow(564936)
                || encodingName.Value == TextFileType.RemoveWindow(564965)
                || encodingName.Value == TextFileType.RemoveWindow(565000)
                || encodingName.Value == TextFileType.RemoveWindow(69506)
                || encodingName.Value == TextFileType.RemoveWindow(565035)
                || encodingName.Value == TextFileType.RemoveWindow(69537)
                || encodingName.Value == TextFileType.RemoveWindow(565066)
                || encodingName.Value == TextFileType.RemoveWindow(560712)
                || encodingName.Value == TextFileType.RemoveWindow(565093)
                || encodingName.Value == TextFileType.RemoveWindow(25075)
                || encodingName.Value == TextFileType.RemoveWindow(416780) )
            {
                // Every name in this group selects ActivityList.SaveBitmap, whatever
                // differenceBase is, and GetGlyphs reads ActivityList text as two-byte codes.
                encoding = ActivityList.SaveBitmap;
            }
        }

        /// <summary>
        /// Reads an Encoding dictionary. BaseEncoding, or WinAnsiEncoding when absent, picks the
        /// starting encoding through HandleEncodingName with differenceBase true. Differences then
        /// overrides single codes on it with AttachSymbol.
        /// </summary>
        private void HandleEncodingDictionary(PDFCosDictionary encodingDictionary)
        {
            PDFCosName baseEncodingName = encodingDictionary[PDFNames.BaseEncoding] as PDFCosName;
            if (baseEncodingName == null)
            {
                baseEncodingName = PDFNames.WinAnsiEncoding; // Default.
            }

            HandleEncodingName(baseEncodingName, true);

            // Differences mixes numbers and names: a number sets the code for the next name, and
            // each name uses that code and advances it. For [10 /a /b 20 /c] the names land on
            // codes 10, 11 and 20.
            PDFCosArray differences = encodingDictionary[PDFNames.Differences] as PDFCosArray;

            if (differences != null)
            {
                int code = 0;

                for (int i = 0; i < differences.Length; i++)
                {
                    PDFCosName name = differences[i] as PDFCosName;
                    if (name != null)
                    {
                        // Substring(1) drops the first character of the name's Value before any
                        // lookup.
                        string temp = name.Value.Substring(1);
                        // A name ending in that marker string loses its last three characters
                        // before lookup.
                        if (temp.EndsWith(TextFileType.RemoveWindow(565122)))
                        {
                            temp = temp.Remove(temp.Length - 3);
                        }

                        char c;
                        // Resolution order is the PDFAdobeGlyphList table first, then the two
                        // prefixed hexadecimal forms below. A name that none of them resolve still
                        // consumes its code.
                        if (PDFAdobeGlyphList.RemoveWindow.TryGetValue(temp, out c))
                        {
                            encoding.AttachSymbol(code, c.ToString());
                        }
                        else if (temp.StartsWith(TextFileType.RemoveWindow(461889)))
                        {
                            // After three characters are removed, exactly four hexadecimal digits
                            // are required and become one UTF-16 char; other lengths or bad digits
                            // map nothing.
                            temp = temp.Substring(3);
                            if (temp.Length == 4)
                            {
                                int value = 0;
                                if (Int32.TryParse(temp, System.Globalization.NumberStyles.HexNumber,
                                    System.Globalization.CultureInfo.InvariantCulture, out value))
                                {
                                    encoding.AttachSymbol(code, ((char)value).ToString());
                                }
                            }
                        }
                        else if (temp.StartsWith(TextFileType.RemoveWindow(72624)))
                        {
                            // After one character is dropped, any number of hexadecimal digits is
                            // accepted, parsed with the invariant culture.
                            temp = temp.Substring(1);
                            if (temp.Length > 0)
                            {
                                int value = 0;
                                if (Int32.TryParse(temp, System.Globalization.NumberStyles.HexNumber,
                                    System.Globalization.CultureInfo.InvariantCulture, out value))
                                {
                                    // Values up to 0xFFFF outside 0xD800–0xDFFF become one char,
                                    // and 0x10000 to 0x10FFFF become a surrogate pair via
                                    // Char.ConvertFromUtf32, so 1F600 gives two chars. Surrogate
                                    // values and anything above 0x10FFFF map nothing.
                                    if (value <= 0xFFFF) // Do not accept codes out of the Unicode BMP.
                                    {
                                        if (value < 0xD800 || value > 0xDFFF) // Higher and low surrogates not supported.
                                        {
                                            encoding.AttachSymbol(code, ((char)value).ToString());
                                        }
                                    }
                                    else if (value <= 0x10FFFF)
                                    {
                                        encoding.AttachSymbol(code, Char.ConvertFromUtf32(value));
                                    }
                                }
                            }
                        }

                        // The code advances after every name, mapped or not, so an unresolved name
                        // still keeps later names on their intended codes.
                        code += 1;
                    }
                    else
                    {
                        PDFCosNumber number = differences[i] as PDFCosNumber;
                        if (number != null)
                        {
                            // The number is truncated to int and becomes the code for the next
                            // name.
                            code = (int)number.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the ToUnicode stream token by token through TextFileCollection. It keeps two
        /// section flags, set and cleared by four keywords, and a mode that counts hex strings in
        /// the current entry. Hex strings are rewritten into buffer2 as byte 60, two hexdigits
        /// entries per byte (high nibble, then low nibble), and byte 62; array open and close
        /// tokens are copied as scanned. Completed entries go to HandleMultipleRange or
        /// HandleRangeOrChar, which require encoding to be the FormInfo that CreateEncoding has
        /// just created.
        /// </summary>
        private void HandleStream(PDFCosStream stream)
        {
            // buffer receives each token's bytes from the scanner. buffer2 accumulates the text of
            // the current entry, with count as its used length, and EnsureCapacity grows it before
            // every write.
            byte[] buffer = new byte[16384];
            byte[] buffer2 = new byte[16384];

            int count = 0;

            byte[] hexdigits = new byte[]
			{
				48,
				49,
				50,
				51,
				52,
				53,
				54,
				55,
				56,
				57,
				65,
				66,
				67,
				68,
				69,
				70
			};

            bool isBeginbfrange = false;

            bool isBeginbfchar = false;

            PDFBlockStream decodedStream = stream.DecodedStream as PDFBlockStream;

            bool stop = false;

            int c = 0;
            int mode = 0;

            TextFileCollection scanner = new TextFileCollection(decodedStream);

            while (!stop)
            {
                Menu base2;

                // AttachSymbol returns the token's byte count in buffer and its kind in base2; a
                // negative count ends parsing at once.
                c = scanner.FindMenu.AttachSymbol(buffer, out base2);
                if (c < 0)
                {
                    stop = true;

                    return;
                }
                switch (base2)
                {
                    // EOF and ERROR end the loop, and any entry still pending in buffer2 is
                    // discarded.
                    case Menu.EOF:
                    case Menu.ERROR:

                        stop = true;
                        continue;
                    case Menu.ARRAY_OPEN:

                        // Collects the whole array until a close, EOF or ERROR token. The opening
                        // token is copied, hex strings inside are rewritten as hex text, and other
                        // tokens inside are dropped.
                        while ((base2 != Menu.ARRAY_CLOSE) && (base2 != Menu.EOF) && (base2 != Menu.ERROR))
                        {
                            if (base2 == Menu.ARRAY_OPEN)
                            {
                                // The first pass sees the ARRAY_OPEN token itself, so its bytes
                                // start the array text.
                                buffer2 = EnsureCapacity(buffer2, count + c);
                                Array.Copy(buffer, 0, buffer2, count, c);
                                count += c;
                            }
                            else if (base2 == Menu.HEXSTRING)
                            {
                                buffer2 = EnsureCapacity(buffer2, count + 2 * c + 2);
                                buffer2[count++] = 60;

                                for (int i = 0; i < c; i++)
                                {
                                    buffer2[count++] = hexdigits[buffer[i] / 16];
                                    buffer2[count++] = hexdigits[buffer[i] % 16];
                                }

                                buffer2[count++] = 62;
                            }

                            c = scanner.FindMenu.AttachSymbol(buffer, out base2);
                        }

                        // After the closing token the array completes the entry in buffer2.
                        // HandleRangeOrChar runs only while isBeginbfchar is set, and mode and
                        // count reset either way. An array cut off by EOF or ERROR stops parsing.
                        if (base2 == Menu.ARRAY_CLOSE)
                        {
                            buffer2 = EnsureCapacity(buffer2, count + c);
                            Array.Copy(buffer, 0, buffer2, count, c);
                            count += c;

                            if (isBeginbfchar)
                            {
                                HandleRangeOrChar(buffer2, count);
                            }

                            mode = 0;
                            count = 0;
                        }
                        else
                        {
                            stop = true;
                        }
                        continue;
                    case Menu.HEXSTRING:

                        // A hex string of c bytes needs 2c+2 bytes here: one marker, two digits
                        // per byte and another marker. For bytes 0x00 0x41 it appends 60, the
                        // hexdigits entries for 0, 0, 4 and 1, then 62.
                        buffer2 = EnsureCapacity(buffer2, count + 2 * c + 2);
                        buffer2[count++] = 60;

                        for (int j = 0; j < c; j++)
                        {
                            buffer2[count++] = hexdigits[buffer[j] / 16];
                            buffer2[count++] = hexdigits[buffer[j] % 16];
                        }

                        buffer2[count++] = 62;
                        mode++;

                        // Two hex strings complete an isBeginbfrange entry, which goes to
                        // HandleMultipleRange. Under isBeginbfchar the pair is kept while waiting
                        // for a third hex string or an array. Outside both sections the pair is
                        // discarded.
                        if (mode == 2)
                        {
                            if (isBeginbfrange)
                            {
                                HandleMultipleRange(buffer2, count);

                                mode = 0;
                                count = 0;
                            }
                            else if (isBeginbfchar)
                            {
                            }
                            else
                            {
                                mode = 0;
                                count = 0;
                            }
                        }
                        // mode reaches 3 only after a pair was kept under isBeginbfchar. The entry
                        // is handled if the flag is still set and is cleared either way.
                        if (mode == 3)
                        {
                            if (isBeginbfchar)
                            {
                                HandleRangeOrChar(buffer2, count);
                            }

                            mode = 0;
                            count = 0;
                        }

                        continue;
                    case Menu.KEYWORD:

                        // Keyword bytes become a string through EditorInvoker.SaveBitmap.TestIcon
                        // and are compared with four strings from TextFileType.RemoveWindow. Two
                        // of them set a flag and drop any partial entry; the other two clear a
                        // flag without touching pending data.
                        string s = EditorInvoker.SaveBitmap.TestIcon(buffer, 0, c);

                        if (s == TextFileType.RemoveWindow(565129))
                        {
                            isBeginbfrange = true;
                            mode = 0;
                            count = 0;
                        }
                        if (s == TextFileType.RemoveWindow(565152))
                        {
                            isBeginbfchar = true;
                            mode = 0;
                            count = 0;
                        }
                        if (s == TextFileType.RemoveWindow(565177))
                        {
                            isBeginbfrange = false;
                        }
                        if (s == TextFileType.RemoveWindow(565196))
                        {
                            isBeginbfchar = false;
                        }

                        continue;
                    // Comments and whitespace break out of the switch and, like the ignored token
                    // kinds under default, leave mode and buffer2 unchanged.
                    case Menu.COMMENT:
                        break;
                    case Menu.WHITESPACE:
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Handles a range.
        /// </summary>
        private void HandleRangeOrChar(byte[] buffer, int count)
        {
            // Parses one entry from buffer2. The first two hex strings outside brackets give the
            // start and end codes, with lengths holding their byte counts. Every later hex string,
            // or each one between bytes 91 and 93, becomes a content list of chars at four digits
            // per char.
            int[] startValues = new int[2];
            int[] lengths = new int[2];

            int index = 0;

            List<List<char>> contents = new List<List<char>>();
            List<char> current = new List<char>();

            int value = 0;
            int length = 0;

            bool isValue = false;
            bool isArray = false;

            for (int i = 0; i < count; i++)
            {
                // Bytes 60 and 62 delimit a hex string; digits are read only between them.
                if (buffer[i] == 60)
                {
                    isValue = true;
                }
                else if (buffer[i] == 62)
                {
                    isValue = false;

                    // In content mode, a group of fewer than four digits left at the closing
                    // marker is still kept as one char, so a two-digit content 41 yields char
                    // 0x41.
                    if (isArray)
                    {
                        if (length > 0)
                        {
                            current.Add((char)value);
                            value = 0;
                            length = 0;
                        }

                        contents.Add(current);

                        current = new List<char>();
                    }
                    else if (index < lengths.Length)
                    {
                        // The digit count divided by two is the code's byte length: 0010 gives 2.
                        lengths[index] = length / 2;
                        startValues[index++] = value;

                        // After the end code, every following hex string is content, even without
                        // brackets.
                        if (index >= 2)
                        {
                            isArray = true;
                        }
                    }

                    value = 0;
                    length = 0;
                }
                else if (buffer[i] == 91)
                {
                    isArray = true;
                }
                else if (buffer[i] == 93)
                {
                    // A closing bracket returns to code mode, but index is already 2, so later hex
                    // strings outside brackets are dropped.
                    isArray = false;
                }
                else if (isValue)
                {
                    // Each digit shifts the value four bits left and adds
                    // TreeNodeInfo.UnregisterSolution of the byte. In content mode, every fourth
                    // digit closes one UTF-16 char.
                    value = (value << 4) + TreeNodeInfo.UnregisterSolution(buffer[i]);
                    length++;

                    if (length == 4 & isArray)
                    {
                        current.Add((char)value);
                        value = 0;
                        length = 0;
                    }
                }
            }

            // A single content works as a pattern: each code from start to end inclusive gets the
            // content, and then its last char is increased by one for the next code. For 0010,
            // 0012 and content 0041, codes 0x10, 0x11 and 0x12 receive 0x41, 0x42 and 0x43.
            if (contents.Count == 1)
            {
                List<char> chars = contents[0];
                if (chars.Count > 0)
                {
                    int last = chars[chars.Count - 1];

                    for (int i = startValues[0]; i <= startValues[1]; i++)
                    {
                        string content = new string(chars.ToArray());

                        // CloseDeployment records the start code's byte length for every mapped
                        // code.
                        encoding.AttachSymbol(i, content);
                        (encoding as FormInfo).CloseDeployment(i, lengths[0]);

                        last += 1;

                        chars[chars.Count - 1] = (char)last;
                    }
                }
            }
            else
            {
                // Otherwise code i gets contents[i minus start], stopping at the end code or when
                // the contents run out; with no contents, nothing is mapped.
                for (int i = startValues[0]; i <= startValues[1] && i - startValues[0] < contents.Count; i++)
                {
                    string content = new string(contents[i - startValues[0]].ToArray());

                    encoding.AttachSymbol(i, content);
                    (encoding as FormInfo).CloseDeployment(i, lengths[0]);
                }
            }
        }

        /// <summary>
        /// Parses a two-hex-string entry. The first hex string sets the single code and its byte
        /// length, and every later one is content read at four digits per char; a trailing group of
        /// fewer than four digits is dropped. Only exactly one content produces a mapping, so 0003
        /// with 0020 maps code 3 to char 0x20 with byte length 2, while a two-digit content maps an
        /// empty string.
        /// </summary>
        private void HandleMultipleRange(byte[] buffer, int count)
        {
            int[] startValues = new int[1];
            int[] lengths = new int[1];

            int index = 0;

            List<List<char>> contents = new List<List<char>>();
            List<char> current = new List<char>();

            int value = 0;
            int length = 0;

            bool isValue = false;
            bool isArray = false;

            for (int i = 0; i < count; i++)
            {
                if (buffer[i] == 60)
                {
                    isValue = true;
                }
                else if (buffer[i] == 62)
                {
                    isValue = false;

                    if (isArray)
                    {
                        contents.Add(current);

                        current = new List<char>();
                    }
                    else
                    {
                        lengths[index] = length / 2;
                        startValues[index++] = value;

                        if (index >= 1)
                        {
                            isArray = true;
                        }
                    }

                    value = 0;
                    length = 0;
                }
                else if (isValue)
                {
                    value = (value << 4) + TreeNodeInfo.UnregisterSolution(buffer[i]);
                    length++;

                    if (length == 4 & isArray)
                    {
                        current.Add((char)value);
                        value = 0;
                        length = 0;
                    }
                }
            }

            if (contents.Count == 1)
            {
                string content = new string(contents[0].ToArray());

                encoding.AttachSymbol(startValues[0], content);
                (encoding as FormInfo).CloseDeployment(startValues[0], lengths[0]);
            }
        }

        /// <summary>
        /// Returns the same array when it is already large enough, otherwise a resized copy of at
        /// least double the old length: a 16384-byte buffer that needs 16390 grows to 32768.
        /// Callers must keep the returned array.
        /// </summary>
        private static byte[] EnsureCapacity(byte[] buffer, int required)
        {
            if (required > buffer.Length)
            {
                Array.Resize(ref buffer, Math.Max(required, buffer.Length * 2));
            }
            return buffer;
        }

        #endregion
    }

    #endregion
}
