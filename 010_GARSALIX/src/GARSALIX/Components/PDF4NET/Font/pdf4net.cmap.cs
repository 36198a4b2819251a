using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Text;
#if !CF
#endif

namespace GARSALIX.Components.PDF4NET.Font
{
    internal class CMap
    {
        protected CMap()
        {
            CMapCodespace codespace = new CMapCodespace();
            codespace.CodeLength = 2;
            codespace.Start = new byte[2];
            codespace.End = new byte[] { 0xFF, 0xFF };
            codespace.SetValues();
            this.m_codespaceRanges = new CMapCodespace[1] { codespace };
        }

        CMapCodespace[] m_codespaceRanges;
        internal CMapCodespace[] CodespaceRanges
        {
            get { return m_codespaceRanges; }
            set { m_codespaceRanges = value; }
        }

        internal static CMap Parse(byte[] buffer)
        {
            CMap cmap = new CMap();
            bool isRange = false;
            bool isCodespace = false;
            bool isCIDRange = false;
            bool isCIDRangeEnd = false;
            bool isBFRange = false;
            bool isBFRangeEnd = false;
            bool isCIDChar = false;
            bool isCIDCharEnd = false;
            bool isBFChar = false;
            bool isBFCharEnd = false;

            ArrayList codespaceRanges = new ArrayList();
            ArrayList tok = new ArrayList();

            int offset = 0;
            byte[] sym = pdf4net_symbol001.pdf4net_symbol05(buffer, offset, out offset);
            while (sym != null)
            {
                if (sym[0] == 98 || sym[0] == 101)
                {
                    string symStr = Encoding.ASCII.GetString(sym);
                    isCodespace = symStr == "begincodespacerange";
                    isRange = symStr == "endcodespacerange";

                    isCIDRange = symStr == "begincidrange";
                    isCIDRangeEnd = symStr == "endcidrange";

                    isBFRange = symStr == "beginbfrange";
                    isBFRangeEnd = symStr == "endbfrange";

                    isCIDChar = symStr == "begincidchar";
                    isCIDCharEnd = symStr == "endcidchar";

                    isBFChar = symStr == "beginbfchar";
                    isBFCharEnd = symStr == "endbfchar";

                    if (isCodespace
                        || isCIDRange
                        || isBFRange
                        || isCIDChar
                        || isBFChar)
                    {
                        sym = pdf4net_symbol001.pdf4net_symbol05(buffer, offset, out offset);
                        continue;
                    }
                }
                if (isCodespace
                    || isCIDRange
                    || isBFRange
                    || isCIDChar
                    || isBFChar)
                {
                    tok.Clear();
                    isBFChar = isCIDChar = isBFRange = isCIDRange = isCodespace = false;
                }

                if (isRange)
                {
                    for (int i = 0; i + 1 < tok.Count; i += 2)
                    {
                        byte[] start = (byte[])tok[i];
                        byte[] end = (byte[])tok[i + 1];

                        CMapCodespace cs = new CMapCodespace();
                        cs.CodeLength = start.Length - 1;
                        cs.Start = new byte[cs.CodeLength];
                        cs.End = new byte[cs.CodeLength];
                        for (int j = 1; j < start.Length; j++)
                        {
                            cs.Start[j - 1] = start[j];
                            if (j < end.Length)
                            {
                                cs.End[j - 1] = end[j];
                            }
                        }
                        cs.SetValues();
                        codespaceRanges.Add(cs);
                    }
                    isRange = false;
                    cmap.CodespaceRanges = (CMapCodespace[])codespaceRanges.ToArray(typeof(CMapCodespace));
                }

                if (isCIDRangeEnd || isBFRangeEnd)
                {
                    isCIDRangeEnd = isBFRangeEnd = false;
                    for (int i = 0; i + 2 < tok.Count; i += 3)
                    {
                        byte[] start = (byte[])tok[i];
                        byte[] end = (byte[])tok[i + 1];
                        byte[] soc = (byte[])tok[i + 2];
                        CMapMapping map = CreateMapping(start, end, soc);

                        CMapCodespace cs = FindCodespace(cmap.CodespaceRanges, map);
                        if (cs != null)
                        {
                            cs.Entries.Add(map);
                        }
                    }
                }

                if (isCIDCharEnd || isBFCharEnd)
                {
                    isCIDCharEnd = isBFCharEnd = false;
                    for (int i = 0; i + 1 < tok.Count; i += 2)
                    {
                        byte[] start = (byte[])tok[i];
                        byte[] end = (byte[])tok[i + 1];
                        CMapMapping map = CreateMapping(start, start, end);

                        CMapCodespace cs = FindCodespace(cmap.CodespaceRanges, map);
                        if (cs != null)
                        {
                            cs.Entries.Add(map);
                        }
                    }
                }

                tok.Add(sym);
                sym = pdf4net_symbol001.pdf4net_symbol05(buffer, offset, out offset);
            }

            return cmap;
        }

        static CMapMapping CreateMapping(byte[] start, byte[] end, byte[] soc)
        {
            CMapMapping map = new CMapMapping();

            List<int> cid = new List<int>();
            List<int> charIndex = new List<int>();
            charIndex.Add(0x00);

            if (soc[0] == '#')
            {
                int code = 0;
                int multiplier = 1;
                if (soc.Length == 2)
                {
                    cid.Add(soc[1]);
                }
                else
                {
                    multiplier = 0x100;	// 0x100 = 16^2
                    code = 0x00;

                    for (int i = 1; i < soc.Length; i++)
                    {
                        code += soc[i] * multiplier;
                        multiplier = multiplier / 256;

                        if (i % 2 == 0)
                        {
                            cid.Add(code);
                            multiplier = 0x100;
                            code = 0x00;
                            charIndex.Add(cid.Count);
                        }
                    }
                }
            }
            else if (soc[0] == '[') //hex: 5B --> '['
            {
                ArrayList glyphs = pdf4net_symbol001.ejq(soc);
                for (int i = 0; i < glyphs.Count; i++)
                {
                    byte[] glyph = (byte[])glyphs[i];
                    int code = 0;
                    int multiplier = 1;
                    int uplusCount = 1;
                    int glyphStart = cid.Count;
                    for (int j = glyph.Length - 1; j >= 1; j--)
                    {
                        code += glyph[j] * multiplier;
                        multiplier = multiplier * 0x100;	//0x100 = 16^2

                        if (uplusCount % 2 == 0)
                        {
                            cid.Insert(glyphStart, code);
                            code = 0x00;
                            multiplier = 1;
                        }
                        uplusCount++;
                    }
                    charIndex.Add(cid.Count);
                }
            }
            else // just a number
            {
                int code = 0;
                int multiplier = 1;
                for (int i = soc.Length - 1; i >= 0; i--)
                {
                    code += (soc[i] - 48) * multiplier;
                    multiplier *= 10;
                }
                cid.Add(code);
                charIndex.Add(cid.Count);
            }

            map.Cid = cid.ToArray();
            map.CharIndex = charIndex.ToArray();
            map.StartCode = new byte[start.Length - 1];
            map.EndCode = new byte[end.Length - 1];
            for (int j = 1; j < start.Length; j++)
            {
                map.StartCode[j - 1] = start[j];
                if (j < end.Length)
                {
                    map.EndCode[j - 1] = end[j];
                }
            }

            map.SetValues();

            return map;
        }

        static CMapCodespace FindCodespace(CMapCodespace[] codespaces, CMapMapping map)
        {
            for (int i = 0; i < codespaces.Length; i++)
            {
                if (codespaces[i].CodeLength == map.StartCode.Length)
                {
                    bool valid = true;
                    for (int j = 0; j < codespaces[i].CodeLength; j++)
                    {
                        if (map.StartCode[j] < codespaces[i].Start[j]
                            || map.StartCode[j] > codespaces[i].End[j])
                        {
                            valid = false;
                            break;
                        }
                    }
                    if (valid == false)
                    {
                        if (map.StartCodeValue >= codespaces[i].StartValue
                            && map.StartCodeValue <= codespaces[i].EndValue)
                        {
                            valid = true;
                        }
                        
                    }
                    if (valid)
                    {
                        return codespaces[i];
                    }
                }
            }

            if (codespaces.Length == 1)
            {
                return codespaces[0];
            }
            return null;
        }

        internal string[] GetCharNames()
        {
            return null;
        }

        internal List<PDFGlyph> GetGlyphs(byte[] codeBytes, pdf4net_symbol07.pdf4net_symbol051 encodingType, string[] charNames)
        {
            List<PDFGlyph> glyphs = new List<PDFGlyph>();
            int codeLength = 1;
            for (int i = 1; i < codeBytes.Length; i += codeLength)
            {
                CMapCodespace cs = this.GetCodespace(codeBytes[i]);
                if (cs != null)
                {
                    bool codeFound = false;
                    for (int j = 0; j < cs.Entries.Count; j++)
                    {
                        codeFound = true;
                        CMapMapping map = (CMapMapping)cs.Entries[j];
                        if (i + map.StartCode.Length > codeBytes.Length)
                        {
                            codeFound = false;
                            continue;
                        }
                        for (int k = 0; k < map.StartCode.Length; k++)
                        {
                            if (k >= map.EndCode.Length
                                || codeBytes[i + k] < map.StartCode[k]
                                || codeBytes[i + k] > map.EndCode[k])
                            {
                                codeFound = false;
                                break;
                            }
                        }
                        if (codeFound)
                        {
                            codeLength = map.StartCode.Length;
                            int[] code = new int[1];
                            int multiplier = 1;
                            for (int k = i + map.StartCode.Length - 1; k >= i; k--)
                            {
                                code[0] = code[0] + codeBytes[k] * multiplier;
                                multiplier *= 0x100; // 0x100 == 16 ^ 2
                            }

                            int codeValue = code[0] - map.StartCodeValue;
                            if (map.Cid.Length == 1)
                            {
                                code[0] = codeValue + map.Cid[0];
                            }
                            else
                            {
                                code = map.GetCids(codeValue);
                            }
                            if (code.Length == 1)
                            {
                                switch (code[0])
                                {
                                    case 0xFB00:
                                        glyphs.Add(new PDFGlyph("ff"));
                                        break;
                                    case 0xFB01:
                                        glyphs.Add(new PDFGlyph("fi"));
                                        break;
                                    case 0xFB02:
                                        glyphs.Add(new PDFGlyph("fl"));
                                        break;
                                    case 0xFB03:
                                        glyphs.Add(new PDFGlyph("ffi"));
                                        break;
                                    case 0xFB04:
                                        glyphs.Add(new PDFGlyph("ffl"));
                                        break;
                                    case 0xFB06:
                                        glyphs.Add(new PDFGlyph("st"));
                                        break;
                                    default:
                                        glyphs.Add(new PDFGlyph(((char)code[0]).ToString()));
                                        break;
                                }
                            }
                            else
                            {
                                StringBuilder sb = new StringBuilder();
                                for (int l = 0; l < code.Length; l++)
                                {
                                    sb.Append((char)code[l]);
                                }

                                glyphs.Add(new PDFGlyph(sb.ToString()));
                            }
                            break;
                        }
                    }
                    if (codeFound)
                    {
                        continue;
                    }

                }


                // if codeLength not determined through CMAP then we're using 1-byte charcode
                // e.g.: MacRomanEncoding, WinAnsiEncoding, StandardEncoding etc.
                codeLength = 1;

                if (encodingType == pdf4net_symbol07.pdf4net_symbol051.StandardEncoding
                    || encodingType == pdf4net_symbol07.pdf4net_symbol051.PDFDocEncoding
                    || encodingType == pdf4net_symbol07.pdf4net_symbol051.WinAnsiEncoding
                    || encodingType == pdf4net_symbol07.pdf4net_symbol051.MacExpertEncoding
                    || encodingType == pdf4net_symbol07.pdf4net_symbol051.MacRomanEncoding)
                {
                    if (codeBytes[i] < charNames.Length)
                    {
                        string charName = charNames[(int)codeBytes[i]];
                        int index = Array.IndexOf<string>(pdf4net_symbol07.pdf4net_symbol021.cbb, charName);
                        if (index != -1 && index < pdf4net_symbol07.pdf4net_symbol021.cbc.Length)
                        {
                            ushort unicode = pdf4net_symbol07.pdf4net_symbol021.cbc[index];

                            glyphs.Add(new PDFGlyph(((char)unicode).ToString()));
                        }
                    }
                }
                else
                {
                    switch (encodingType)
                    {
                        case pdf4net_symbol07.pdf4net_symbol051.IdentityHEncoding:
                        case pdf4net_symbol07.pdf4net_symbol051.UniCNSUCS2HEncoding:
                        case pdf4net_symbol07.pdf4net_symbol051.UniGBUCS2HEncoding:
                        case pdf4net_symbol07.pdf4net_symbol051.UniJISUCS2HEncoding:
                        case pdf4net_symbol07.pdf4net_symbol051.UniKSUCS2HEncoding:
                            {
                                if (i + 1 >= codeBytes.Length)
                                {
                                    break;
                                }
                                int code = (int)(codeBytes[i] * 256 + codeBytes[i + 1]);
                                glyphs.Add(new PDFGlyph(((char)code).ToString()));
                                codeLength = 2;
                                break;
                            }
                    }
                }
            }
            return glyphs;
        }

        CMapCodespace GetCodespace(byte code)
        {
            for (int i = 0; i < m_codespaceRanges.Length; i++)
            {
                if (m_codespaceRanges[i].Start[0] <= code
                    && m_codespaceRanges[i].End[0] >= code)
                {
                    return m_codespaceRanges[i];
                }
            }
            if (m_codespaceRanges.Length == 1)
            {
                return m_codespaceRanges[0];
            }
            return null;
        }
    }
}
