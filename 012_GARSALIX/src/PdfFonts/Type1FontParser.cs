/*
 * Reads a Type 1 font program from a stream and extracts the font scale, a 256-entry encoding
 * vector, and the decrypted Subrs and CharStrings. Parse reads the cleartext up to and including
 * the eexec keyword and takes the rest of the stream as the encrypted portion. It decrypts that
 * portion with the eexec key, scans the cleartext for /FontMatrix, /FontBBox and /Encoding, then
 * scans the decrypted bytes for /lenIV, /Subrs and /CharStrings. /lenIV must be read first because
 * it sets how many leading bytes each charstring decryption drops. Results are read back through
 * FontScale, EncodingVector, GetCharString and GetSubroutine after Parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Rendering;
using System.IO;

namespace PdfFonts
{
    /// <summary>
    /// Call Parse once per instance: ParseClearText adds keys with Dictionary.Add, so a second run
    /// over a font with /FontMatrix throws on the duplicate key.
    /// </summary>
    class Type1FontParser
    {
        /// <summary>
        /// Must be seekable, because ReadEncryptedPortion moves Position back a byte and reads
        /// Length.
        /// </summary>
        Stream fontStream;

        // The 3 lengths below are described in the Adobe Type 1 font format spec
        int clearTextLength; // bytes outside encrypted portion (cleartext)
        int encryptedLength; // bytes in encrypted portion
        int fixedLength; // fixed portion

        /// <summary>
        /// Holds the raw /FontMatrix text and the /FontBBox text with braces turned into brackets.
        /// </summary>
        Dictionary<string, object> fontDictionary = new Dictionary<string, object>();
        /// <summary>
        /// Keyed by the index written after each dup; values are decrypted with the first lenIV
        /// bytes removed.
        /// </summary>
        Dictionary<int, byte[]> subroutines = new Dictionary<int, byte[]>(); // Private/Subrs
        /// <summary>
        /// Keyed by glyph name without its leading slash.
        /// </summary>
        Dictionary<string, byte[]> charStrings = new Dictionary<string, byte[]>(); // CharStrings

        /// <summary>
        /// 1000 times the first /FontMatrix entry, or 1 when the font has no /FontMatrix.
        /// </summary>
        double fontScale = 1;
        string[] encoding;
        /// <summary>
        /// Defaults to 4 unless ReadLenIV finds a /lenIV entry.
        /// </summary>
        int lenIV = 4;

        public Type1FontParser(System.IO.Stream fontStream)
            : this(fontStream, 0, 0, 0)
        {
        }

        public Type1FontParser(System.IO.Stream fontStream, int clearTextLength, int encryptedLength, int fixedLength)
        {
            this.fontStream = fontStream;
            this.clearTextLength = clearTextLength;
            this.encryptedLength = encryptedLength;
            this.fixedLength = fixedLength;

            fontScale = 1.0;
            fontDictionary = new Dictionary<string, object>();
            subroutines = new Dictionary<int, byte[]>();
            charStrings = new Dictionary<string, byte[]>();
            lenIV = 4;

            // Every code starts as .notdef, so codes the table below leaves out keep that name.
            encoding = new string[256];
            for (int i = 0; i < encoding.Length; i++)
            {
                encoding[i] = ".notdef";
            }

            // Each non-empty entry is a name and a code joined by '*'; a non-numeric code makes
            // int.Parse throw, and a code outside 0–255 throws on the array store.
            string[] entries = App.PdfUtilities.Type1GlyphSource.GlyphNameTable.Split('|');
            for (int i = 0; i < entries.Length; i++)
            {
                if (entries[i].Length > 0)
                {
                    string[] parts = entries[i].Split('*');
                    int code = int.Parse(parts[1]);
                    encoding[code] = parts[0];
                }
            }
        }

        public double FontScale{get{ return fontScale;}}

        public string[] EncodingVector
        {
            get { return encoding; }
        }

        /// <summary>
        /// Horspool-style search that compares from the pattern's end backwards and returns the
        /// offset where the match begins, or -1.
        /// </summary>
        private int FindBytes(byte[] data, byte[] pattern) //BM algorithm
        {
            int i, j, k, l;
            int[] skip = new int[256];

            for (j = 0; j < 256; j++)
            {
                skip[j] = pattern.Length;
            }

            // Each byte's shift is its distance from the pattern's end, using its last occurrence;
            // the last byte gets 0, but the k - j + 1 branch below still forces a shift of at
            // least 1.
            for (j = 1; j <= pattern.Length; j++)
            {
                skip[pattern[j - 1]] = pattern.Length - j;
            }

            k = pattern.Length;
            l = data.Length;
            i = k;
            j = k;
            do
            {
                if (data[i - 1] == pattern[j - 1])
                {
                    i--;
                    j--;
                }
                else
                {
                    if (k - j + 1 > skip[data[i - 1]])
                    {
                        i = i + (k - j + 1);
                    }
                    else
                    {
                        i = i + skip[data[i - 1]];
                    }

                    j = k;
                }

            } while (j >= 1 && i <= l);

            // On a match j has counted down to 0 and i has walked back to the match start, so
            // "/lenIV" found at offset 10 returns 10, and callers add the pattern length to step
            // past the name.
            if (i >= l)
            {
                return -1;
            }

            return i;
        }

        private byte[] Decrypt(byte[] data, int key, int skip)
        {
            return this.Decrypt(data, 0, data.Length, key, skip);
        }

        /// <summary>
        /// Type 1 decryption: each output byte is the cipher byte XOR the high byte of r, and r
        /// then advances from the cipher byte, not the plain byte.
        /// </summary>
        private byte[] Decrypt(byte[] data, int offset, int length, int key, int skip)
        {
            if (offset < 0 || offset > data.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (length < 0 || length > data.Length - offset)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            // The first skip plain bytes are dropped but still advance r, so length must be at
            // least skip.
            byte[] decrypted = new byte[length - skip];
            int c1 = 52845;
            int c2 = 22719;
            long r = key;

            for (int k = offset; k < offset + length; k++)
            {
                if (k - offset >= skip)
                {
                    // The byte cast keeps only bits 8–15 of r.
                    decrypted[k - offset - skip] = (byte)(data[k] ^ (r >> 8));
                }
                // r is a long and is never masked; the low 16 bits still evolve exactly as a
                // 16-bit register would, because higher bits never feed lower ones in addition or
                // multiplication.
                r = (data[k] + r) * c1 + c2;
            }

            return decrypted;
        }

        /// <summary>
        /// Reads byte by byte until the bytes read so far end in "eexec"; a stream with no eexec
        /// ends in EndOfStreamException from ReadByte.
        /// </summary>
        private byte[] ReadClearText(BinaryReader b)
        {
            List<byte> a = new List<byte>(256);
            while (true) {
                byte newbyte = b.ReadByte();
                a.Add(newbyte);
                // The suffix is only checked when the newest byte is 'c', the keyword's last
                // letter.
                if (newbyte == (byte)'c') {
                    string eexec = "eexec";
                    int eexecPos = 4;
                    int aPos = a.Count - 1;
                    bool match = true;

                    while (aPos >= 0 && eexecPos >= 0) {
                        if (a[aPos] != eexec[eexecPos]) {
                            match = false;
                            break;
                        }
                        aPos--;
                        eexecPos--;
                    }

                    // If the buffer ran out before all five letters were compared, the suffix is
                    // not a match.
                    if (eexecPos > 0) {
                        match = false;
                    }

                    if (match) {
                        break;
                    }
                }
            }
            // The returned bytes include the eexec keyword itself.
            return a.ToArray();
        }


        /// <summary>
        /// Skips spaces, LF and CR after eexec, then returns everything from the first other byte
        /// to the end of the stream.
        /// </summary>
        private byte[] ReadEncryptedPortion(BinaryReader b)
        {
            //"An encoded Type 1 font program consists of an ASCII portion, followed by a binary portion, followed by another ASCII portion."
            byte the_byte;
            while (true)
            {
                the_byte = b.ReadByte();
                //ignore space, eol bytes at the start of the binary data, if any
                if (the_byte != 0x20 && the_byte != 0x0A && the_byte != 0x0D)
                {
                    break;
                }
            }
            // Steps back so the first non-whitespace byte, already consumed, is part of the
            // result.
            b.BaseStream.Position = b.BaseStream.Position - 1;
            // Reads to the stream end, so any trailing ASCII after the binary data is included and
            // decrypted along with it.
            return b.ReadBytes((int)(b.BaseStream.Length - b.BaseStream.Position));
        }

        private void ParseClearText(byte[] a)
        {
            // windows-1252 maps one byte to one char, so string indexes equal byte offsets in a,
            // which lets ix be passed straight to ParseNameAt(a, ...).
            string data = Encoding.GetEncoding("windows-1252").GetString(a);
            int ix = data.IndexOf("/FontMatrix");
            if (ix != -1)
            {
                int end = ix + "/FontMatrix".Length;
                int end2 = data.IndexOf("]", end);
                if (end2 != -1)
                {
                    // Takes the text through the closing bracket, e.g. "[0.001 0 0 0.001 0 0]",
                    // which gives fontScale 0.001 * 1000 = 1.
                    string font_matrix_value = data.Substring(end, (end2 - end) + 1).Trim();
                    fontDictionary.Add("/FontMatrix", font_matrix_value);
                    double[] platform_font_matrix = PdfLexer.ParseDoubleArray(Encoding.ASCII.GetBytes(font_matrix_value));
                    fontScale = platform_font_matrix[0] * 1000;
                }
            }



            ix = data.IndexOf("/FontBBox");
            if (ix != -1)
            {
                int end = ix + "/FontBBox".Length;
                int end2 = data.IndexOf("}", end);
                if (end2 != -1)
                {
                    // "{-50 -250 1000 900}" is stored as "[-50 -250 1000 900]", including the
                    // leading space before the brace.
                    string fontBBox_value = data.Substring(end, (end2 - end) + 1).Replace("{", "[");
                    fontDictionary.Add("/FontBBox", fontBBox_value.Replace("}", "]"));
                }
            }

            ix = data.IndexOf("/Encoding");
            if (ix != -1)
            {
                ix = ix + "/Encoding".Length;
                string next_token = PdfLexer.ParseNameAt(a, ix, out ix);
                // StandardEncoding leaves the table built by the constructor in place.
                if (next_token != "StandardEncoding")
                {
                    int n = 0;
                    // An integer here, the array size, marks a custom encoding; any other token
                    // leaves the encoding unchanged.
                    bool isCustom = int.TryParse(next_token, out n);
                    if (isCustom)
                    {
                        int tk = -1;
                        int entry = 0;
                        string entry_name;
                        string tmp = PdfLexer.ParseNameAt(a, ix, out ix);
                        // State machine over "dup code /name put" groups until readonly or def: tk
                        // is 1 after dup, 2 after a code in 0–255, and back to -1 once the name is
                        // stored or the code is invalid. "dup 65 /A put" sets encoding[65] to "A".
                        while (tmp != "readonly" && tmp != "def")
                        {
                            tmp = PdfLexer.ParseNameAt(a, ix, out ix);
                            if (tmp == "dup")
                            {
                                tk = 1;
                            }
                            else
                                if (tk == 1)
                                {
                                    bool b = int.TryParse(tmp, out entry);
                                    if (b && entry >= 0 && entry < encoding.Length)
                                    {
                                        tk = 2;
                                    }
                                    else
                                    {
                                        tk = -1;
                                    }
                                }
                                else
                                    if (tk == 2)
                                    {
                                        entry_name = tmp;
                                        encoding[entry] = entry_name.Substring(1);
                                        tk = -1;
                                    }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Parses one "dup index length RD &lt;binary&gt; NP" entry; a first token other than dup
        /// is consumed and nothing is stored.
        /// </summary>
        private void ParseSubroutine(byte[] b, ref int c)
        {
            string tok = PdfLexer.ParseNameAt(b, c, out c);
            if (tok != "dup")
            {
                return;
            }
            int charIndex = PdfLexer.ParseIntAt(b, c, out c);
            int charBytesLen = PdfLexer.ParseIntAt(b, c, out c);
            tok = PdfLexer.ParseNameAt(b, c, out c);

            // Skips whitespace separators between the RD token and the binary data, stopping at a
            // zero byte.
            while (PdfLexer.IsWhiteSpace(b[c]) && b[c] != 0) //Skip ASCII padding
            {
                c = c + 1;
            }

            // Charstring data is decrypted with key 4330, dropping the first lenIV bytes.
            byte[] charBytes = this.Decrypt(b, c, charBytesLen, 4330, lenIV);

            // A repeated index overwrites the earlier entry.
            subroutines[charIndex] = charBytes;

            c = c + charBytesLen;

            // Leaves c on the line end after NP so the next call starts its token scan from there.
            while (b[c] != 0x0A && b[c] != 0x0D)
            {
                c = c + 1;
            }
        }

        /// <summary>
        /// Reads the /Subrs count, then tries that many entries starting at the first dup token.
        /// </summary>
        private void ParseSubroutines(byte[] b)
        {
            int subrsIndex = FindBytes(b, Encoding.ASCII.GetBytes(@"/Subrs"));
            if (subrsIndex == -1)
            {
                return;
            }

            subrsIndex += @"/Subrs".Length;
            int numSubrs = PdfLexer.ParseIntAt(b, subrsIndex, out subrsIndex);
            string token = PdfLexer.ParseNameAt(b, subrsIndex, out subrsIndex);

            // An empty token means the data ran out before any dup was found.
            while (token != "dup")
            {
                token = PdfLexer.ParseNameAt(b, subrsIndex, out subrsIndex);
                if (token.Length == 0)
                {
                    break;
                }
            }

            if (token == "dup")
            {
                // Steps back over dup so ParseSubroutine reads it again as its first token.
                subrsIndex -= @"dup".Length;
                for (int i = 0; i < numSubrs; i++)
                {
                    // An entry that throws is skipped, but c keeps whatever position the failed
                    // call reached.
                    try
                    {
                        ParseSubroutine(b, ref subrsIndex);
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Parses one "/name length RD &lt;binary&gt; ND" entry and leaves i on the next entry's
        /// slash.
        /// </summary>
        private void ParseCharString(byte[] b, ref int i)
        {
            // Once i stops on anything but a slash, this and every later call return without
            // moving, so the remaining entries are skipped.
            if (i >= b.Length || b[i] != '/')
            {
                return;
            }

            string glyphName = PdfLexer.ParseNameAt(b, i, out i);
            glyphName = glyphName.Substring(1);
            int length;
            length = PdfLexer.ParseIntAt(b, i, out i);
            PdfLexer.ParseNameAt(b, i, out i);
            // Exactly one separator byte is assumed between the RD token and the binary data.
            i = i + 1;

            byte[] charBytes = this.Decrypt(b, i, length, 4330, lenIV);
            charStrings[glyphName] = charBytes;

            i = i + length;

            // Consumes the ND token that ends the entry.
            PdfLexer.ParseNameAt(b, i, out i);
            while (PdfLexer.IsWhiteSpace(b[i]))
            {
                i = i + 1;
            }
        }

        /// <summary>
        /// Reads the declared count after /CharStrings, e.g. "190 dict dup begin", then skips to
        /// the first slash and parses that many entries.
        /// </summary>
        private void ParseCharStrings(byte[] b)
        {
            int charstring_index = FindBytes(b, Encoding.ASCII.GetBytes(@"/CharStrings"));
            if (charstring_index == -1)
            {
                return;
            }

            charstring_index += @"/CharStrings".Length;
            int numCharStrings = PdfLexer.ParseIntAt(b, charstring_index, out charstring_index);
            while (b[charstring_index] != '/')
            {
                charstring_index++;
            }

            for (int i = 0; i < numCharStrings; i++)
            {
                ParseCharString(b, ref charstring_index);
            }
        }

        /// <summary>
        /// Replaces the default lenIV of 4 with the integer after /lenIV, when present.
        /// </summary>
        private void ReadLenIV(byte[] b)
        {
            int subrsIndex = FindBytes(b, Encoding.ASCII.GetBytes(@"/lenIV"));
            if (subrsIndex == -1)
            {
                return;
            }

            subrsIndex += @"/lenIV".Length;
            int next;

            lenIV = PdfLexer.ParseIntAt(b, subrsIndex, out next);

        }

        /// <summary>
        /// Returns the decrypted charstring without its lenIV lead bytes, or null when the name is
        /// absent or Parse has not run.
        /// </summary>
        public byte[] GetCharString(string name)
        {
            byte[] glyphBytes = null;

            if (charStrings.ContainsKey(name))
            {
                glyphBytes = charStrings[name];
            }

            return glyphBytes;
        }

        /// <summary>
        /// Returns null for an index that was never stored or whose entry failed to parse.
        /// </summary>
        public byte[] GetSubroutine(int index)
        {
            byte[] glyphBytes = null;

            if (subroutines.ContainsKey(index))
            {
                glyphBytes = subroutines[index];
            }

            return glyphBytes;
        }


        public void Parse()
        {
            BinaryReader br = new BinaryReader(fontStream);
            byte[] clearText = this.ReadClearText(br);
            byte[] buf = this.ReadEncryptedPortion(br);
            br = null;

            // Decrypts the whole binary portion with the eexec key 55665, dropping its 4 random
            // lead bytes.
            byte[] decrypted = this.Decrypt(buf, 55665, 4);

            this.ParseClearText(clearText);
            // Must come before the Subrs and CharStrings passes because both use lenIV as the
            // decrypt skip.
            this.ReadLenIV(decrypted);
            this.ParseSubroutines(decrypted);
            this.ParseCharStrings(decrypted);
        }

    }
}
