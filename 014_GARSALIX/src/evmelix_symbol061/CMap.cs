/*
 * Reads a CMap stream into codespace ranges and mapping entries, then uses them to turn byte
 * strings into text. Parse walks the tokens once. A begin keyword empties the token buffer, and
 * the matching end keyword turns the buffered tokens into CodespaceRange or CMapEntry objects;
 * each entry is attached to a fitting codespace range or dropped. DecodeString then picks a range
 * by a code's first byte, finds the entry whose byte bounds hold the code, and maps the code's
 * offset to one or more chars, falling back to the font encoding when nothing matches. Codespace
 * sections must come before the mappings that depend on them, because entries are attached to
 * whatever ranges the CMap holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace evmelix_symbol061
{
    #region CMap reading and parsing

    /// <summary>
    /// CMap is used by Type 0 fonts. CMap defines how strings of one or multiple bytes are mapped to characters in the font file.
    /// </summary>
    /// <remarks>
    /// CMap is defined in the Adobe documents "Adobe CMap and CIDFont Files Specification" and "PDF Reference Third Edition"
    /// (and of course in ISO 32000)
    /// </remarks>
    internal class CMap
    {
        /// <summary>
        /// Replaced as a whole at every endcodespacerange; until then it holds the single default
        /// range built by the constructor, so it is empty only if a codespace section yields no
        /// valid pair.
        /// </summary>
        evmelix_symbol081.CodespaceRange[] codespaceRanges; // specified in codespacerange section of the cmap file

        /// <summary>
        /// Initializes a new instance of the <see cref="CMap"/> class.
        /// </summary>
        protected CMap()
        {
            // Default codespace: two-byte codes from 0000 to FFFF, giving StartValue 0 and
            // EndValue 65535 after ComputeValues; while it is the only range it catches every
            // first byte in GetCodespaceRange and every entry in FindCodespaceRange.
            evmelix_symbol081.CodespaceRange defaultCodespace = new evmelix_symbol081.CodespaceRange();
            defaultCodespace.CodeLength = 2;
            defaultCodespace.Start = new byte[2];
            defaultCodespace.End = new byte[2] { 255, 255 };
            defaultCodespace.ComputeValues();
            codespaceRanges = new evmelix_symbol081.CodespaceRange[]{defaultCodespace};
        }

        /// <summary>
        /// Setting this replaces the ranges, and any entries attached to the old range objects are
        /// no longer reachable from the CMap; Parse sets it once per codespace section.
        /// </summary>
        internal evmelix_symbol081.CodespaceRange[] CodespaceRanges
        {
            get
            {
                return codespaceRanges;
            }
            set
            {
                codespaceRanges = value;
            }
        }

        /// <summary>
        /// The loop reads tokens until evmelix_symbol05 returns null, with startIndex carried
        /// forward through its out parameter.
        /// </summary>
        internal static CMap Parse(byte[] data)
        {
            CMap cmap = new CMap();

            // Each flag describes only the token just read: every token starting with 'b' or 'e'
            // reassigns all ten, so an unrelated keyword clears them too.
            bool beginCodespaceRangeFound = false;
            bool endCodespaceRangeFound = false;
            bool beginCidRangeFound = false;
            bool endCidRangeFound = false;
            bool beginBfrangeFound = false;
            bool endBfrangeFound = false;
            bool beginCidCharFound = false;
            bool endCidCharFound = false;
            bool beginBfcharFound = false;
            bool endBfcharFound = false;
            // Collects ranges across all codespace sections of the stream, so a second section
            // adds to the first rather than replacing it.
            ArrayList codespaceRanges = new ArrayList();
            // Holds the tokens read since the last begin keyword; it is cleared on the first token
            // after each begin keyword, so counts or other values read before that keyword are
            // never paired up.
            ArrayList tokens = new ArrayList();
            int startIndex = 0;
            byte[] simpleToken = evmelix_symbol091.evmelix_symbol07.evmelix_symbol05(data, startIndex, out startIndex);
            while (simpleToken != null)
            {
                if (simpleToken.Length > 0)
                {
                    // Only tokens starting with 'b' or 'e' can be section keywords, so the ASCII
                    // conversion and comparisons are skipped for all others.
                    if (simpleToken[0] == 'b' || simpleToken[0] == 'e')
                    {
                        string tokenValue = System.Text.Encoding.ASCII.GetString(simpleToken);

                        beginCodespaceRangeFound = (tokenValue == "begincodespacerange");
                        endCodespaceRangeFound = (tokenValue == "endcodespacerange");

                        beginCidRangeFound = (tokenValue == "begincidrange");
                        endCidRangeFound = (tokenValue == "endcidrange");

                        beginBfrangeFound = (tokenValue == "beginbfrange");
                        endBfrangeFound = (tokenValue == "endbfrange");

                        beginCidCharFound = (tokenValue == "begincidchar");
                        endCidCharFound = (tokenValue == "endcidchar");

                        beginBfcharFound = (tokenValue == "beginbfchar");
                        endBfcharFound = (tokenValue == "endbfchar");

                        // The begin keyword itself is not buffered: the next token is read
                        // straight away, and the still-set begin flag makes the block below clear
                        // the buffer before that token is added.
                        if (beginCodespaceRangeFound || beginCidRangeFound || beginBfrangeFound || beginCidCharFound || beginBfcharFound)
                        {
                            simpleToken = evmelix_symbol091.evmelix_symbol07.evmelix_symbol05(data, startIndex, out startIndex);
                            continue;
                        }
                    }
                }

                else
                {
                    // For an empty token the index is stepped one byte forward before the next
                    // read; the empty token is still buffered and is later skipped by the length
                    // checks.
                    startIndex++;
                }

                // Runs on the first token after a begin keyword: it empties the buffer and resets
                // the flags, so later tokens are only collected.
                if (beginCodespaceRangeFound || beginCidRangeFound || beginBfrangeFound || beginCidCharFound ||
                    beginBfcharFound)
                {
                    tokens.Clear();
                    beginCodespaceRangeFound = false;
                    beginCidRangeFound = false;
                    beginBfrangeFound = false;
                    beginCidCharFound = false;
                    beginBfcharFound = false;
                }

                // Tokens come in start/end pairs. Each token's first byte is a marker and the rest
                // are code bytes, so a valid start needs at least two bytes, and the code length
                // is one less than the token length. Example: byte parts 81 40 and 9F FC give a
                // two-byte range with StartValue 33088 and EndValue 40956.
                if (endCodespaceRangeFound)
                {
                    for (int i = 0; i + 1 < tokens.Count; i += 2)
                    {
                        byte[] start = (byte[])tokens[i];
                        byte[] end = (byte[])tokens[i + 1];
                        // An unpaired trailing token is ignored by the loop bound, and pairs with
                        // a too-short start or an end shorter than the start are skipped.
                        if (start.Length < 2 || end.Length < start.Length)
                        {
                            continue;
                        }

                        evmelix_symbol081.CodespaceRange codespaceRange = new evmelix_symbol081.CodespaceRange();
                        codespaceRange.CodeLength = start.Length - 1;
                        codespaceRange.Start = new byte[codespaceRange.CodeLength];
                        codespaceRange.End = new byte[codespaceRange.CodeLength];
                        // Only as many bytes of end as start holds are copied, so any extra
                        // trailing bytes of a longer end are ignored.
                        for (int j = 1; j < start.Length; j++)
                        {
                            codespaceRange.Start[j - 1] = start[j];
                            codespaceRange.End[j - 1] = end[j];
                        }
                        codespaceRange.ComputeValues();

                        codespaceRanges.Add(codespaceRange);
                    }
                    endCodespaceRangeFound = false;

                    // Replaces the current ranges with every range collected so far; entries
                    // attached before this point stay with the replaced range objects.
                    cmap.CodespaceRanges = (evmelix_symbol081.CodespaceRange[])codespaceRanges.ToArray(typeof(evmelix_symbol081.CodespaceRange));
                }

                // The cidrange and bfrange sections share one layout of start, end and value
                // triples; a leftover pair or single token at the end is ignored.
                if (endCidRangeFound || endBfrangeFound)
                {
                    endCidRangeFound = endBfrangeFound = false;
                    for (int i = 0; i + 2 < tokens.Count; i += 3)
                    {
                        byte[] start = (byte[])tokens[i];
                        byte[] end = (byte[])tokens[i + 1];
                        byte[] mapData = (byte[])tokens[i + 2];
                        if (start.Length < 2 || end.Length < start.Length || mapData.Length == 0)
                        {
                            continue;
                        }
                        CMapEntry map = CreateEntry(start, end, mapData);

                        // An entry that fits no codespace range is dropped; when only one range
                        // exists, the entry is always attached, whatever its length.
                        evmelix_symbol081.CodespaceRange codespaceRange = FindCodespaceRange(cmap.CodespaceRanges, map);
                        if (codespaceRange != null)
                        {
                            codespaceRange.Entries.Add(map);
                        }
                    }
                }

                // The cidchar and bfchar sections hold code/value pairs; each pair becomes a
                // one-code entry whose start and end are the same token.
                if (endCidCharFound || endBfcharFound)
                {
                    endCidCharFound = endBfcharFound = false;
                    for (int i = 0; i + 1 < tokens.Count; i += 2)
                    {
                        byte[] start = (byte[])tokens[i];
                        byte[] mapData = (byte[])tokens[i + 1];
                        if (start.Length < 2 || mapData.Length == 0)
                        {
                            continue;
                        }
                        CMapEntry map = CreateEntry(start, start, mapData);

                        evmelix_symbol081.CodespaceRange codespaceRange = FindCodespaceRange(cmap.CodespaceRanges, map);
                        if (codespaceRange != null)
                        {
                            codespaceRange.Entries.Add(map);
                        }
                    }
                }
                // Every token not consumed above, end keywords included, goes into the buffer; the
                // next begin keyword clears them.
                tokens.Add(simpleToken);

                simpleToken = evmelix_symbol091.evmelix_symbol07.evmelix_symbol05(data, startIndex, out startIndex);
            }
            
            return cmap;
        }

        #region for CMapReader

        /// <summary>
        /// Turns one mapping into a CMapEntry. The value token is read as a hex string when it
        /// begins with '#', as an array of hex tokens when it begins with '[', and otherwise as
        /// decimal digits; the code tokens lose their marker byte.
        /// </summary>
        private static CMapEntry CreateEntry(byte[] start, byte[] end, byte[] cidData)
        {
            CMapEntry map = new CMapEntry();

            List<int> cid = new List<int>();

            //parsing hex string '#FEFF': 254, 255 or '#2666', 38, 102
            if (cidData[0] == '#')
            {
                int result = 0;
                int multiplayer = 1;
                // A single byte after the marker is taken as the value itself. Longer strings are
                // read two bytes at a time, big-endian: multiplayer goes 256 then 1, and the pair
                // is stored at every even index. Example: bytes 00 41 00 42 give 65 and 66; a
                // trailing odd byte is multiplied by 256 but never stored.
                if (cidData.Length == 2)
                {
                    cid.Add(cidData[1]);
                }
                else
                {
                    multiplayer = 256;
                    result = 0;
                    for (int i = 1; i < cidData.Length; i++)
                    {
                        result += cidData[i] * multiplayer;
                        multiplayer /= 256;

                        if (i % 2 == 0)
                        {
                            cid.Add(result);
                            multiplayer = 256;
                            result = 0;
                        }
                    }
                }
            }

            //parsing Unicode char array: [45 567 789]
            else if (cidData[0] == '[')
            {
                // Each array element is read big-endian after its own marker byte, whatever its
                // length; an element with bytes 26 66 gives 9830.
                ArrayList tokens = evmelix_symbol091.evmelix_symbol07.czi(cidData); //tokenise the data
                for (int i = 0; i < tokens.Count; i++)
                {
                    byte[] token = (byte[])tokens[i];

                    int result = 0;
                    int multiplayer = 1;
                    for (int j = token.Length - 1; j >= 1; j--)
                    {
                        result += token[j] * multiplayer;
                        multiplayer *= 256;
                    }
                    cid.Add(result);
                }
            }

            //parsing decimal string '23'
            else
            {
                // Digits are summed from the right with powers of ten, e.g. '23' gives 3 + 2*10 =
                // 23; the whole token is used, with no marker byte skipped, and every byte is
                // treated as a digit.
                int result = 0;
                int multiplayer = 1;
                for (int i = cidData.Length - 1; i >= 0; i--)
                {
                    result += (cidData[i] - '0') * multiplayer;
                    multiplayer *= 10;
                }
                cid.Add(result);
            }

            map.Cid = cid.ToArray();
            // EndCode takes its size from end but is filled only up to start's length, which Parse
            // keeps no longer than end.
            map.StartCode = new byte[start.Length - 1];
            map.EndCode = new byte[end.Length - 1];
            for (int i = 1; i < start.Length; i++)
            {
                map.StartCode[i - 1] = start[i];
                map.EndCode[i - 1] = end[i];
            }

            map.ComputeValues();

            return map;
        }

        /// <summary>
        /// Picks the first range with the same code length that contains the entry's start code.
        /// The code is tested byte by byte against the range bounds, then, if that fails, as a
        /// whole number against StartValue..EndValue. Example: for range 8140..9FFC, start code 82
        /// 30 fails the byte test (30 is below 40), but 0x8230 = 33328 lies between 33088 and
        /// 40956, so it matches.
        /// </summary>
        private static evmelix_symbol081.CodespaceRange FindCodespaceRange(evmelix_symbol081.CodespaceRange[] codespaceRanges, CMapEntry map)
        {
            //get codespaceRange based on the first byte of the map
            for (int i = 0; i < codespaceRanges.Length; i++)
            {
                if (codespaceRanges[i].CodeLength == map.StartCode.Length)
                {
                    bool match = true;
                    for (int j = 0; j < codespaceRanges[i].CodeLength; j++)
                    {
                        if (map.StartCode[j] < codespaceRanges[i].Start[j] || map.StartCode[j] > codespaceRanges[i].End[j])
                        {
                            match = false;
                            break;
                        }
                    }

                    if (!match)
                    {
                        if (map.StartCodeValue >= codespaceRanges[i].StartValue && map.StartCodeValue <= codespaceRanges[i].EndValue)
                        {
                            match = true;
                        }
                    }

                    if (match)
                    {
                        return codespaceRanges[i];
                    }
                }
            }

            // With one range only, it is returned even when neither length nor bounds match, so in
            // that case no entry is dropped.
            if (codespaceRanges.Length == 1)
            {
                return codespaceRanges[0];
            }

            return null;
        }

        #endregion

        internal string[] GetEncodingMap()
        {
            return null;
        }

        /// <summary>
        /// This method is used for Type0 (CID) fonts. In a Type0 font, even when subtype is TrueType, the char code is not a direct mapping to glyph index. 
        /// So we should get the char code and use the font's CMap to get the CID. After getting this value, it
        /// can be used to look up the GID from the font's CIDToGIDMap table.
        /// </summary>
        /// <param name="encoding">PDF encoding</param>
        /// <param name="diffEncodingMap">used for CIDFontType2 nonsymbolic TrueType fonts</param>
        internal string DecodeString(byte[] data, evmelix_symbol001 encoding, string[] diffEncodingMap)
        {
            // Decodes one code at a time, starting at index 1 so the first byte of data is never
            // read; i advances by the length of the code just consumed.
            StringBuilder result = new StringBuilder();
            int codeLength = 1;
            for (int i = 1; i < data.Length; i += codeLength)
            {
                // The range is chosen by the first byte alone. Its entries are then scanned in
                // insertion order, and the first entry whose bounds hold every byte of the code
                // wins.
                evmelix_symbol081.CodespaceRange codespace = GetCodespaceRange(data[i]);
                if (codespace != null)
                {
                    bool found = false;
                    for (int j = 0; j < codespace.Entries.Count; j++)
                    {
                        found = true;
                        CMapEntry map = (CMapEntry)codespace.Entries[j];
                        for (int k = 0; k < map.StartCode.Length; k++)
                        {
                            // Each byte must lie within the per-byte bounds of StartCode and
                            // EndCode, and the whole code must fit in the remaining data.
                            if (i + k >= data.Length || data[i + k] < map.StartCode[k] || data[i + k] > map.EndCode[k])
                            {
                                found = false;
                                break;
                            }
                        }

                        if (found)
                        {
                            codeLength = map.StartCode.Length;

                            // Code bytes are read big-endian, and offset is the distance from the
                            // entry's start. Example: entry 0020..007E with the single value 32
                            // and code 00 41 gives value 65, offset 33 and result 32 + 33 = 65,
                            // 'A'.
                            int value = 0;
                            int multiplayer = 1;
                            for (int p = i + map.StartCode.Length - 1; p >= i; p--)
                            {
                                value += data[p] * multiplayer;
                                multiplayer *= 256;
                            }

                            int offset = value - map.StartCodeValue;
                            if (map.Cid.Length == 1)
                            {
                                value = offset + map.Cid[0];
                            }
                            else if (map.Cid.Length > 1 && map.StartCodeValue == map.EndCodeValue)
                            {
                                // A single code mapped to several values emits all of them, then
                                // ends the entry scan with found still true.
                                for (int u = 0; u < map.Cid.Length; u++)
                                {
                                    result.Append((char)map.Cid[u]);
                                }
                                break;
                            }
                            else if (offset >= 0 && offset < map.Cid.Length)
                            {
                                // With one value per code in the array, the offset indexes it
                                // directly.
                                value = map.Cid[offset];
                            }
                            else
                            {
                                // An offset outside the array makes the entry count as not
                                // matching, and the scan goes on; codeLength keeps this entry's
                                // length until a later match or the fallback resets it.
                                found = false;
                                continue;
                            }

                            // The six listed values are the Unicode ligature code points U+FB00 to
                            // U+FB04 and U+FB06, expanded into plain letters; any other value is
                            // appended as a single char.
                            switch (value)
                            {
                                case 64256: result.Append("ff"); break;
                                case 64257: result.Append("fi"); break;
                                case 64258: result.Append("fl"); break;
                                case 64259: result.Append("ffi"); break;
                                case 64260: result.Append("ffl"); break;
                                case 64262: result.Append("st"); break;
                                default: result.Append((char)value); break;
                            }
                            break;
                        }
                    }

                    // A match has already set codeLength, so the encoding fallback below is
                    // skipped.
                    if (found)
                    {
                        continue;
                    }
                }

                // Fallback when no range or entry matches: one byte is consumed unless the
                // two-byte branch below says otherwise; for encodings not listed here, the byte
                // produces no text.
                codeLength = 1;
                if (encoding == evmelix_symbol001.StandardEncoding || encoding == evmelix_symbol001.PDFDocEncoding || encoding == evmelix_symbol001.WinAnsiEncoding ||
                    encoding == evmelix_symbol001.MacExpertEncoding || encoding == evmelix_symbol001.MacRomanEncoding)
                {
                    // The byte indexes diffEncodingMap to get a glyph name, and that name's
                    // position in sl picks the value from sm. diffEncodingMap must be non-null for
                    // these encodings; names not found add nothing.
                    if (data[i] < diffEncodingMap.Length)
                    {
                        string glyphName = diffEncodingMap[data[i]];
                        int index = Array.IndexOf<string>(evmelix_symbol081.evmelix_symbol07.sl, glyphName);
                        if (index != -1 && index < evmelix_symbol081.evmelix_symbol07.sm.Length)
                        {
                            ushort unicode = (ushort)evmelix_symbol081.evmelix_symbol07.sm[index];
                            result.Append((char)unicode);
                        }
                    }
                }
                else if (encoding == evmelix_symbol001.IdentityHEncoding || encoding == evmelix_symbol001.UniCNSUCS2HEncoding || encoding == evmelix_symbol001.UniGBUCS2HEncoding ||
                    encoding == evmelix_symbol001.UniJISUCS2HEncoding || encoding == evmelix_symbol001.UniKSUCS2HEncoding)
                {
                    // Two bytes are read big-endian as one char; a final lone byte adds nothing,
                    // and codeLength 2 then moves i past the end.
                    if (i + 1 < data.Length)
                    {
                        int num = data[i] * 256 + data[i + 1]; //assume that there's only one range i.e. 2 bytes long
                        result.Append((char)num);
                    }
                    codeLength = 2;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns the first range whose first-byte bounds contain the byte. A single range is
        /// returned even when the byte lies outside it; with several non-matching ranges, null
        /// sends DecodeString to its fallback.
        /// </summary>
        private evmelix_symbol081.CodespaceRange GetCodespaceRange(byte data) //character code
        {
            for (int i = 0; i < codespaceRanges.Length; i++)
            {
                if (codespaceRanges[i].Start[0] <= data && codespaceRanges[i].End[0] >= data)
                {
                    return codespaceRanges[i];
                }
            }
            if (codespaceRanges.Length == 1)
            {
                return codespaceRanges[0];
            }
            return null;
        }
    }

    #endregion
}
