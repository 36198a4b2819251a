/*
 * Builds PathOperations.FontDefinition objects from PDF font dictionaries for simple, Type0
 * (composite) and Type3 fonts, each through its own internal entry point. Simple and CID fonts
 * first read the font descriptor, which picks a font program by a fixed priority: forced
 * substitution mappings, the embedded stream, plain mappings, a standard font, then a system font.
 * A simple font then gets its code-to-glyph table from LoadEncoding and its width table from
 * LoadWidths, in that order, because the width fallback reads the glyph names LoadEncoding stores
 * on the face. CID fonts instead read their CMap, CIDToGIDMap and /W and /W2 arrays in
 * BuildCidFont. Substitution results are cached in the shared FontSubstitutions object, so later
 * fonts with the same mapping key reuse the first loaded font file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace Compression.Constants
{
    /// <summary>
    /// Holds no state of its own. Every member is static, and all state lives in the FontDefinition
    /// being filled or in the FontSubstitutions cache passed in.
    /// </summary>
    internal class FontLoader
    {
        /// <summary>
        /// Returns null when no font face could be loaded. Otherwise the result carries the chosen
        /// font file, a 256-entry code-to-glyph table and widths. substitutions may be null, which
        /// turns off every mapping lookup in LoadFontDescriptor.
        /// </summary>
        internal static PathOperations.FontDefinition BuildSimpleFont(PDFDictionary fontDictionary, Compression.Trees.FontSubstitutions substitutions)
        {
            #region Check parameters

            // Get font parameters
            string baseFont = fontDictionary.GetText("/BaseFont", "");
            // Unescaped here so that the comparisons and substitution keys below use the unescaped
            // form of the name.
            baseFont = App.Pdf.PageMerging.FilterHelpers.UnescapeName(baseFont);

            string subtype = fontDictionary.GetText("/Subtype", "");
            // True both when /Encoding is absent and when it is a name; only an encoding
            // dictionary makes it false. It is passed as the isSymbolic argument of
            // LoadStandardFont.
            bool encodingIsNull = !(fontDictionary["/Encoding"] is PDFDictionary);

            #endregion // Check parameters

            PathOperations.FontDefinition metrics = null;

            // Simple font
            // Start parsing the font file
            PDFDictionary fontDescriptor = fontDictionary["/FontDescriptor"] as PDFDictionary;
            // With a descriptor, the descriptor rules pick the program. Without one, the font is
            // loaded as a standard font by its base name.
            if (fontDescriptor != null)
            {
                metrics = new PathOperations.FontDefinition();
                LoadFontDescriptor(metrics, fontDescriptor, null, baseFont, subtype, false, substitutions);
            }
            else
            {
                // ZapfDingbats is always loaded as symbolic, whatever its /Encoding entry holds.
                if (baseFont == "/ZapfDingbats")
                {
                    encodingIsNull = true;
                }

                metrics = new PathOperations.FontDefinition();

                LoadStandardFont(metrics, baseFont, false, encodingIsNull);
            }

            // A result with no face is reported as null, because LoadEncoding below reads the face
            // unconditionally.
            if (metrics.FontFile.FontFace == null)
            {
                return null;
            }

            // Finish filling out the metrics table
            LoadEncoding(metrics, fontDictionary);

            // Must run after LoadEncoding: when /Widths is absent, LoadScaledWidths looks up
            // standard widths by the glyph names that LoadEncoding stored in FontFace.CharNames.
            LoadWidths(metrics, fontDictionary);
            return metrics;
        }

        /// <summary>
        /// Only the first entry of /DescendantFonts is used, and only if it is a CIDFontType0 or
        /// CIDFontType2 dictionary. Any other shape returns null, as does a missing or empty array.
        /// </summary>
        internal static PathOperations.FontDefinition BuildType0Font(PDFDictionary fontDictionary, Compression.Trees.FontSubstitutions substitutions)
        {
            PathOperations.FontDefinition metrics = null;

            PDFArray arr = fontDictionary["/DescendantFonts"] as PDFArray;
            if (arr != null && arr.Length > 0)
            {
                PDFDictionary descendantFont = arr[0] as PDFDictionary;
                if (descendantFont == null)
                {
                    return null;
                }

                string subtype = descendantFont.GetText("/Subtype", "");
                if (subtype != "/CIDFontType0" && subtype != "/CIDFontType2")
                {
                    return null;
                }

                #region Check parameters
                // Kept as a raw object because BuildCidFont accepts either a CMap name or an
                // embedded CMap stream here.
                PDFObject encoding = fontDictionary["/Encoding"];
                PDFCosObject toUnicode = fontDictionary["/ToUnicode"] as PDFCosObject;

                // Get font parameters
                string positionFontName = fontDictionary.GetText("/BaseFont", "");
                string fileFontName = descendantFont.GetText("/BaseFont", "");

                // When the Type0 and descendant base names differ, the descendant dictionary
                // object itself gets the Type0 name, so the descriptor rules and substitution keys
                // in BuildCidFont use that name.
                if (positionFontName != fileFontName)
                {
                    descendantFont["/BaseFont"] = new PDFName(positionFontName);
                }
                #endregion // Check parameters

                metrics = BuildCidFont(descendantFont, encoding, toUnicode, substitutions);
            }

            return metrics;
        }

        /// <summary>
        /// Fills the descriptor metrics, then picks the font program by the first matching rule: a
        /// "/Default;forcesubstitution" mapping, a mapping for baseFont plus ";forcesubstitution",
        /// the embedded stream, a mapping for baseFont, a "/Default" mapping, a standard font
        /// (simple fonts whose subtype is not /TrueType), and finally a system font.
        /// </summary>
        private static void LoadFontDescriptor(PathOperations.FontDefinition metrics, PDFDictionary fontDescriptor, string reserved, string baseFont, string subtype, bool isCidFont, Compression.Trees.FontSubstitutions substitutions)
        {
            string fontName = baseFont;
            // An empty baseFont falls back to the descriptor's /FontName for loading, but the
            // mapping keys below still use baseFont.
            if (fontName == "")
            {
                fontName = fontDescriptor.GetText("/FontName", "");
                fontName = App.Pdf.PageMerging.FilterHelpers.UnescapeName(fontName);
            }

            // Missing entries default to 0. /Flags is truncated to int so that LoadEncoding can
            // test the Symbolic bit (value 4).
            metrics.Flags = (int)fontDescriptor.GetNumber("/Flags", 0.0);
            metrics.ItalicAngle = fontDescriptor.GetNumber("/ItalicAngle", 0.0);
            metrics.Ascent = fontDescriptor.GetNumber("/Ascent", 0.0);
            metrics.Descent = fontDescriptor.GetNumber("/Descent", 0.0);
            metrics.CapHeight = fontDescriptor.GetNumber("/CapHeight", 0.0);
            metrics.XHeight = fontDescriptor.GetNumber("/XHeight", 0.0);
            metrics.MissingWidth = fontDescriptor.GetNumber("/MissingWidth", 0.0);
            PDFCosObject fontFile = fontDescriptor["/FontFile"] as PDFCosObject;
            PDFCosObject fontFile2 = fontDescriptor["/FontFile2"] as PDFCosObject;
            PDFCosObject fontFile3 = fontDescriptor["/FontFile3"] as PDFCosObject;
            // The first stream present wins, in the order /FontFile, /FontFile2, /FontFile3.
            PDFCosObject embeddedFile = (fontFile != null) ? fontFile : ((fontFile2 != null) ? fontFile2 : fontFile3);

            metrics.IsEmbedded = (embeddedFile != null);

            // A forced default mapping overrides every font, including embedded ones. The first
            // font to use a key loads the mapped stream into its own metrics and is stored in
            // ParsedFontMappings. Later fonts copy only its FontFile and keep their own descriptor
            // metrics.
            if (substitutions != null && substitutions.Mappings.ContainsKey("/Default;forcesubstitution"))
            {
                if (!substitutions.ParsedFontMappings.ContainsKey("/Default;forcesubstitution"))
                {
                    LoadFontStream(metrics, fontName, subtype, substitutions.Mappings["/Default;forcesubstitution"], false, isCidFont);
                    substitutions.ParsedFontMappings["/Default;forcesubstitution"] = metrics;
                }

                metrics.FontFile = substitutions.ParsedFontMappings["/Default;forcesubstitution"].FontFile;
                // Set to not embedded even when the PDF embeds a program, since the glyphs now
                // come from the mapped file. LoadEncoding uses this flag to choose default
                // encodings.
                metrics.IsEmbedded = false;
            }
            else if (substitutions != null && substitutions.Mappings.ContainsKey(baseFont + ";forcesubstitution"))
            {
                // Use explicit font file mapping
                if (!substitutions.ParsedFontMappings.ContainsKey(baseFont + ";forcesubstitution"))
                {
                    LoadFontStream(metrics, fontName, subtype, substitutions.Mappings[baseFont + ";forcesubstitution"], false, isCidFont);
                    substitutions.ParsedFontMappings[baseFont + ";forcesubstitution"] = metrics;
                }

                metrics.FontFile = substitutions.ParsedFontMappings[baseFont + ";forcesubstitution"].FontFile;
                metrics.IsEmbedded = false;

            }
            else if (embeddedFile != null)
            {
                // Reached only when neither the forced default mapping nor a forced mapping for
                // this base name exists.
                LoadEmbeddedFont(metrics, fontName, subtype, embeddedFile, isCidFont);
            }
            else if (substitutions != null && substitutions.Mappings.ContainsKey(baseFont))
            {
                // Use explicit font file mapping
                if (!substitutions.ParsedFontMappings.ContainsKey(baseFont))
                {
                    LoadFontStream(metrics, fontName, subtype, substitutions.Mappings[baseFont], false, isCidFont);
                    substitutions.ParsedFontMappings[baseFont] = metrics;
                }
                metrics.FontFile = substitutions.ParsedFontMappings[baseFont].FontFile;
                metrics.IsEmbedded = false;
            }
            else if (substitutions != null && substitutions.Mappings.ContainsKey("/Default"))
            {
                // Use explicit font file mapping
                if (!substitutions.ParsedFontMappings.ContainsKey("/Default"))
                {
                    // Tried before the standard-font rule, so when a /Default mapping exists, even
                    // the standard font names load from the mapped file.
                    LoadFontStream(metrics, fontName, subtype, substitutions.Mappings["/Default"], false, isCidFont);
                    substitutions.ParsedFontMappings["/Default"] = metrics;
                }

                metrics.FontFile = substitutions.ParsedFontMappings["/Default"].FontFile;
                metrics.IsEmbedded = false;
            }
            else if (!isCidFont && PdfAppearance.TrueTypeFace.IsStandardFontName(fontName) && subtype != "/TrueType")
            {
                // Subtype /TrueType is excluded here, so a TrueType font that shares a standard
                // name falls through to the system font lookup.
                LoadStandardFont(metrics, baseFont, true, false);
            }
            else
            {
                LoadSystemFont(metrics, subtype, baseFont, true, isCidFont);
            }

            // If no rule produced a face, simple fonts fall back to /CourierNew. CID fonts are
            // left as they are and checked by BuildCidFont.
            if (metrics.FontFile == null || metrics.FontFile.FontFace == null)
            {
                if (!isCidFont)
                {
                    LoadStandardFont(metrics, "/CourierNew", false, false);
                }
            }
        }

        /// <summary>
        /// Loads a built-in face by name with no stream. The font is marked as not embedded.
        /// </summary>
        private static void LoadStandardFont(PathOperations.FontDefinition metrics, string fontName, bool isSubstitute, bool isSymbolic)
        {
            metrics.IsEmbedded = false;

            metrics.FontFile = CMapMapping.FontFaceFactory.LoadFontFile(null,
                "",
                fontName,
                0,
                true,
                false,
                isSymbolic);

            // Replaces the descriptor /Flags, so the Symbolic bit that LoadEncoding tests comes
            // from the loaded face.
            metrics.Flags = metrics.FontFile.FontFace.FaceFlags;
        }

        /// <summary>
        /// Unlike LoadStandardFont, passes the subtype and the CID flag to the factory and leaves
        /// the descriptor flags in metrics.Flags untouched.
        /// </summary>
        private static void LoadSystemFont(PathOperations.FontDefinition metrics, string subtype, string fontName, bool useDefault, bool isCidFont)
        {
            metrics.IsEmbedded = false;

            metrics.FontFile = CMapMapping.FontFaceFactory.LoadFontFile(null, subtype, fontName, 0,
                true,
                isCidFont,
                false);
        }

        private static bool LoadEmbeddedFont(PathOperations.FontDefinition metrics, string fontName, string subtype, PDFCosObject fontStream,
            bool isCidFont)
        {
            // A /Subtype on the font stream itself, as /FontFile3 streams carry, replaces the
            // subtype from the font dictionary. Otherwise the passed subtype is kept.
            subtype = fontStream.GetText("/Subtype", subtype);

            // The decoded stream bytes are wrapped in a MemoryStream so the factory reads the font
            // program as a seekable stream.
            Stream inputStream = new MemoryStream(fontStream.DecodedStream);

            return LoadFontStream(metrics, fontName, subtype, inputStream,
                true,
                isCidFont);
        }

        /// <summary>
        /// Shared by embedded and mapped loads. Returns whether a font file object was produced,
        /// which does not by itself mean it has a face.
        /// </summary>
        private static bool LoadFontStream(PathOperations.FontDefinition metrics, string fontName, string subtype, Stream fontData,
            bool isEmbedded,
            bool isCidFont)
        {
            // The position is restored after loading, so the same mapped stream starts from the
            // same offset on any later read.
            long position = fontData.Position;

            metrics.IsEmbedded = isEmbedded;

            metrics.FontFile = CMapMapping.FontFaceFactory.LoadFontFile(fontData, subtype, fontName,
                0,
                true,
                isCidFont,
                false);

            fontData.Position = position;

            return metrics.FontFile != null;
        }

        /// <summary>
        /// Builds the 256-entry code-to-glyph table for single-byte fonts in four steps. It chooses
        /// the face's charmap, builds a glyph name for each code from /Encoding, picks a lookup
        /// mode from /Subtype and the face class, then resolves each code by name, Unicode, Mac
        /// Roman code or raw code. Results go to metrics.CidToGid, fontFace.CharNames and
        /// fontFace.DefaultEncoding.
        /// </summary>
        private static void LoadEncoding(PathOperations.FontDefinition metrics, PDFDictionary fontDictionary)
        {
            Fonts.Parsing.FontProgram fontFace = metrics.FontFile.FontFace;
            #region Get charmap table
            int i = 0;
            // Bit 3 (value 4) of the font flags, the PDF Symbolic flag.
            bool isSymbolic = (metrics.Flags & 4) == 4;
            PageModel.CharMap charMap = null;
            if (fontFace.CharMaps != null && fontFace.CharMaps.Length > 0)
            {
                // The first charmap is the fallback when no preferred one is found below.
                charMap = fontFace.CharMaps[0];
            }
            Compression.Filters.FilterKind type = fontFace.Type;

            if (fontFace.CharMaps != null)
            {
                // Later matches overwrite earlier ones, so the last matching charmap in the face's
                // list wins. For Horizontal faces, platform 7 or Windows Unicode (3,1) qualify.
                // For None faces, Mac Roman (1,0) and Windows Unicode (3,1) qualify, plus Windows
                // Symbol (3,0) when the font is symbolic.
                for (i = 0; i < fontFace.CharMaps.Length; i++)
                {
                    PageModel.CharMap candidate = fontFace.CharMaps[i];
                    if (type == Compression.Filters.FilterKind.Horizontal)
                    {
                        if (candidate.platformId == 7)
                        {
                            charMap = candidate;
                        }
                        else if (candidate.platformId == 3 && candidate.encodingId == 1)
                        {
                            charMap = candidate;
                        }
                    }
                    else if (type == Compression.Filters.FilterKind.None)
                    {
                        if (candidate.platformId == 1 && candidate.encodingId == 0)
                        {
                            charMap = candidate;
                        }
                        else if (candidate.platformId == 3 && candidate.encodingId == 1)
                        {
                            charMap = candidate;
                        }
                        else if (isSymbolic && candidate.platformId == 3 && candidate.encodingId == 0)
                        {
                            charMap = candidate;
                        }
                    }
                }
            }
            if (charMap != null)
            {
                fontFace.DefaultEncoding = charMap;
            }
            #endregion // Get charmap table

            int code = 0;
            ushort[] glyphIds = new ushort[256];
            string[] glyphNames = new string[256];
            // A name selects a predefined table outright. A dictionary starts from /BaseEncoding,
            // or from Standard encoding for non-embedded nonsymbolic fonts, and then applies
            // /Differences.
            PDFName encodingName = fontDictionary["/Encoding"] as PDFName;
            if (encodingName != null)
            {
                glyphNames = App.Pdf.PageMerging.EncodingTables.GetGlyphNames(encodingName.Value);
            }
            else
            {
                PDFDictionary encodingDictionary = fontDictionary["/Encoding"] as PDFDictionary;
                if (encodingDictionary != null)
                {
                    PDFName baseEncoding = encodingDictionary["/BaseEncoding"] as PDFName;
                    if (baseEncoding != null)
                    {
                        glyphNames = App.Pdf.PageMerging.EncodingTables.GetGlyphNames(baseEncoding.Value);
                    }
                    else
                    {
                        if (!metrics.IsEmbedded && !isSymbolic)
                        {
                            glyphNames = App.Pdf.PageMerging.EncodingTables.GetGlyphNames("/StandardEncoding");
                        }
                    }

                    PDFArray differences = encodingDictionary["/Differences"] as PDFArray;
                    if (differences != null)
                    {
                        // /Differences is a flat list: a number sets the current code, and each
                        // following name is assigned to that code and advances it. For example,
                        // [32 /space /exclam 65 /A] gives 32=space, 33=exclam, 65=A. Names are
                        // stored unescaped without the leading slash. Names at a code outside the
                        // table are skipped without advancing, and so is a bare "/".
                        for (i = 0; i < differences.Length; i++)
                        {
                            PDFNumber codeNumber = differences[i] as PDFNumber;
                            if (codeNumber != null)
                            {
                                code = (int)codeNumber.Value;
                            }

                            var glyphName = differences[i] as PDFName;
                            if (glyphName != null)
                            {
                                if (code >= 0 && code < glyphNames.Length)
                                {
                                    if (glyphName.Value.Length > 1)
                                    {
                                        glyphNames[code++] = App.Pdf.PageMerging.FilterHelpers.UnescapeName(glyphName.Value).Substring(1);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (metrics.IsEmbedded && metrics.FontFile.FontFace.Type == Compression.Filters.FilterKind.Horizontal)
                {
                    // With no /Encoding, an embedded Horizontal face supplies its own built-in
                    // names. Otherwise nonsymbolic non-embedded fonts get Standard encoding, and
                    // the Symbol and ZapfDingbats families get their own tables. Any other font
                    // keeps an array of nulls.
                    glyphNames = metrics.FontFile.FontFace.CharNames;
                }
                else if (!metrics.IsEmbedded && !isSymbolic)
                {
                    glyphNames = App.Pdf.PageMerging.EncodingTables.GetGlyphNames("/StandardEncoding");
                }
                else if (metrics.FontFile.FontFace.FamilyName == "Symbol")
                {
                    glyphNames = App.Pdf.PageMerging.EncodingTables.GetGlyphNames("/Symbol");
                }
                else if (metrics.FontFile.FontFace.FamilyName == "ZapfDingbats")
                {
                    glyphNames = App.Pdf.PageMerging.EncodingTables.GetGlyphNames("/ZapfDingbats");
                }
            }
            fontFace.CharNames = glyphNames;

            // Default mapping: each code goes through the face by its numeric value. The
            // mode-specific loops below overwrite the entries of codes that have a glyph name.
            for (i = 0; i < 256; i++)
            {
                glyphIds[i] = (ushort)fontFace.GetCharacterGlyph(i);
            }

            // The lookup mode is recomputed from the dictionary's /Subtype. /Type1 and /MMType1
            // use Horizontal, unless the face is a SubstituteFont (its FaceType) or a TrueTypeFont
            // (None). /TrueType uses Horizontal only for TrueTypeFace or CffFont faces, otherwise
            // None. /CIDFontType0 uses Horizontal and /CIDFontType2 uses None. Any other subtype,
            // such as /Type3, keeps the face's own Type.
            string subtype = fontDictionary.GetText("/Subtype", "");
            if (subtype != "/Type1")
            {
                if (subtype != "/MMType1")
                {
                    if (subtype != "/TrueType")
                    {
                        if (subtype != "/CIDFontType0")
                        {
                            if (subtype == "/CIDFontType2")
                            {
                                type = Compression.Filters.FilterKind.None;
                            }
                        }
                        else
                        {
                            type = Compression.Filters.FilterKind.Horizontal;
                        }
                    }
                    else if (!(fontFace is PdfAppearance.TrueTypeFace) && !(fontFace is Fonts.Parsing.CffFont))
                    {
                        type = Compression.Filters.FilterKind.None;
                    }
                    else
                    {
                        type = Compression.Filters.FilterKind.Horizontal;
                    }
                }
                else
                {
                    type = Compression.Filters.FilterKind.Horizontal;
                    if (fontFace is App.Rendering.SubstituteFont)
                    {
                        type = (fontFace as App.Rendering.SubstituteFont).FaceType;
                    }
                    if (fontFace is PdfAppearance.TrueTypeFont)
                    {
                        type = Compression.Filters.FilterKind.None;
                    }
                }
            }
            else
            {
                type = Compression.Filters.FilterKind.Horizontal;
                if (fontFace is App.Rendering.SubstituteFont)
                {
                    type = (fontFace as App.Rendering.SubstituteFont).FaceType;
                }
                if (fontFace is PdfAppearance.TrueTypeFont)
                {
                    type = Compression.Filters.FilterKind.None;
                }
            }

            // Horizontal mode resolves every named code by glyph name alone. Codes without a name
            // keep their default.
            if (type == Compression.Filters.FilterKind.Horizontal)
            {
                for (i = 0; i < 256; i++)
                {
                    if (glyphNames[i] != null)
                    {
                        glyphIds[i] = (ushort)fontFace.GetGlyphIdByName(glyphNames[i] as string);
                    }
                }
            }
            else if (type == Compression.Filters.FilterKind.None)
            {
                // With a Windows charmap, the name is converted to Unicode through the Adobe glyph
                // list (for example "A" gives 0x41) and then mapped through the charmap. A lookup
                // result of 0 sets glyph 0.
                if (!isSymbolic && fontFace.DefaultEncoding != null && fontFace.DefaultEncoding.platformId == 3)
                {
                    for (i = 0; i < 256; i++)
                    {
                        if (glyphNames[i] != null)
                        {
                            int unicode = Mivoza.Pdf.Core.Encodings.PdfAdobeGlyphList.LookupGlyphCode(glyphNames[i] as string);
                            if (unicode == 0)
                            {
                                glyphIds[i] = 0;
                            }
                            else
                            {
                                glyphIds[i] = (ushort)fontFace.GetCharacterGlyph(unicode);
                            }
                        }
                    }
                }
                else if (!isSymbolic && fontFace.DefaultEncoding != null && fontFace.DefaultEncoding.platformId == 1)
                {
                    for (i = 0; i < 256; i++)
                    {
                        if (glyphNames[i] != null)
                        {
                            // With a Mac charmap, the name's position in MacRomanNames is used as
                            // the character code. A name not found (-1) or found at position 0
                            // falls back to a lookup by name.
                            code = Array.IndexOf(App.Pdf.PageMerging.EncodingTables.MacRomanNames, glyphNames[i] as string);
                            if (code <= 0)
                            {
                                glyphIds[i] = (ushort)fontFace.GetGlyphIdByName(glyphNames[i] as string);
                            }
                            else
                            {
                                glyphIds[i] = (ushort)fontFace.GetCharacterGlyph(code);
                            }
                        }
                    }
                }
                else if (fontFace.DefaultEncoding == null || fontFace.DefaultEncoding.encoding != Mivoza.Pdf.Core.Encodings.PdfFontEncoding.MicrosoftSymbol)
                {
                    // All remaining cases try the name first and fall back to the raw code when it
                    // gives glyph 0. The exception is a charmap whose encoding is MicrosoftSymbol,
                    // where the defaults from the first loop stay.
                    for (i = 0; i < 256; i++)
                    {
                        if (glyphNames[i] != null)
                        {
                            glyphIds[i] = (ushort)fontFace.GetGlyphIdByName(glyphNames[i] as string);
                            if (glyphIds[i] == 0)
                            {
                                glyphIds[i] = (ushort)fontFace.GetCharacterGlyph(i);
                            }
                        }
                    }
                }
            }

            // Codes that resolved to a glyph but have no name get one from the face's CharNames
            // or, failing that, from the WinAnsi table. This gives GetStandardFontWidths in
            // LoadScaledWidths a name for every mapped code.
            for (i = 0; i < 256; i++)
            {
                if (glyphIds[i] != 0 && glyphNames[i] == null)
                {
                    if (fontFace.CharNames != null && fontFace.CharNames[i] != null)
                    {
                        glyphNames[i] = fontFace.CharNames[i];
                    }
                    else
                    {
                        glyphNames[i] = App.Pdf.PageMerging.EncodingTables.WinAnsiNames[i];
                    }
                }
            }

            fontFace.CharNames = glyphNames;

            // For a simple font, CidToGid is indexed by the one-byte character code.
            metrics.CidToGid = glyphIds;

            // Same first argument as /Identity-H in BuildCidFont, but 1 where that call passes 2.
            // The /Encoding name, when present, is kept on the CMap.
            metrics.Encoding = PdfCMaps.CMap.CreateIdentity(true, 1);
            if (encodingName != null)
            {
                metrics.Encoding.Name = encodingName.Value;
            }
        }

        /// <summary>
        /// Unscaled widths for simple fonts. Type3 fonts call LoadScaledWidths directly with their
        /// matrix scale.
        /// </summary>
        private static void LoadWidths(PathOperations.FontDefinition metrics, PDFDictionary fontDictionary)
        {
            LoadScaledWidths(metrics, fontDictionary, 1.0);
        }

        /// <summary>
        /// HMetrics is a flat int array of [firstCode, lastCode, width] triples, one per code from
        /// /FirstChar. Each width is multiplied by scale and truncated to ushort, so a Type3 width
        /// of 50 with an M11 of 0.01 becomes 50 × 10 = 500.
        /// </summary>
        private static void LoadScaledWidths(PathOperations.FontDefinition metrics, PDFDictionary fontDictionary, double scale)
        {
            // Puts the missing width into the width slot of the default triple. The no-/Widths
            // path below replaces the whole default triple with width 1000.
            metrics.DefaultHMetrics[2] = (ushort)metrics.MissingWidth;

            PDFArray arr = fontDictionary["/Widths"] as PDFArray;
            if (arr != null)
            {
                int firstChar = (int)fontDictionary.GetNumber("/FirstChar", 0.0);
                int lastChar = (int)fontDictionary.GetNumber("/LastChar", 0.0);

                // A range below 0, above 255 or reversed collapses to the single code 0, so only
                // the first /Widths entry is used.
                if (firstChar < 0 || lastChar > 255 || firstChar > lastChar)
                {
                    int start = 0;
                    lastChar = 0;
                    firstChar = start;
                }
                ushort width = 0;
                metrics.HMetrics = new int[3 * (lastChar - firstChar + 1)];
                // Only as many widths as both the code range and the array allow are written.
                // Triples beyond a short array stay all zero: FirstChar 32, LastChar 34 and two
                // widths leave the third triple as 0,0,0.
                int count = Math.Min(lastChar - firstChar + 1, arr.Length);
                for (int i = 0; i < count; i++)
                {
                    width = (ushort)(arr.GetDouble(i) * scale);
                    metrics.HMetrics[3 * i] = (ushort)(i + firstChar);
                    metrics.HMetrics[3 * i + 1] = (ushort)(i + firstChar);
                    metrics.HMetrics[3 * i + 2] = width;
                }
                return;
            }
            // Without /Widths, the default covers codes 0 to 65535 at width 1000, and per-code
            // widths come from the standard font tables by the names in CharNames.
            metrics.DefaultHMetrics = new int[3] { 0, 65535, 1000 };
            string baseName = fontDictionary.GetText("/BaseFont", "");
            metrics.HMetrics = PdfAppearance.TrueTypeFace.GetStandardFontWidths(baseName, metrics.FontFile.FontFace.CharNames);
        }

        #region Composite fonts - CID support

        /// <summary>
        /// Returns null when the CID font has no descriptor or no face loads. The encoding CMap is
        /// read first because fm.Horizontal is copied from it. The descriptor must load the face
        /// before the CIDToGIDMap handling, which reads IsEmbedded and the face type.
        /// </summary>
        private static PathOperations.FontDefinition BuildCidFont(PDFDictionary cidFont, PDFObject encoding, PDFCosObject toUnicode, Compression.Trees.FontSubstitutions substitutions)
        {
            PathOperations.FontDefinition fm = new PathOperations.FontDefinition();

            PDFDictionary fontDescriptor = cidFont["/FontDescriptor"] as PDFDictionary;
            if (fontDescriptor == null)
            {
                return null;
            }

            // Joined as "Registry-Ordering", so Adobe and Japan1 give "Adobe-Japan1", which
            // selects a UCS2 CMap below. The string stays empty when /CIDSystemInfo is absent.
            string registry = "";

            // Get CID registry
            PDFDictionary cidInfo = cidFont["/CIDSystemInfo"] as PDFDictionary;
            if (cidInfo != null)
            {
                string registry1 = cidInfo.GetText("/Registry", "");
                string ordering = cidInfo.GetText("/Ordering", "");
                registry = registry1 + "-" + ordering;
            }

            // Get CMap encoding
            // First get from declaration
            PDFName encName = encoding as PDFName;
            if (encName != null)
            {
                string encName1 = App.Pdf.PageMerging.FilterHelpers.UnescapeName(encName.Value);
                // Identity CMaps are created in code with 2 as the second argument; the first is
                // true for -H and false for -V. Other names go to the predefined CMap lookup.
                if (encName1 == "/Identity-H")
                {
                    fm.Encoding = PdfCMaps.CMap.CreateIdentity(true, 2);
                }
                else if (encName1 == "/Identity-V")
                {
                    fm.Encoding = PdfCMaps.CMap.CreateIdentity(false, 2);
                }
                else
                {
                    fm.Encoding = PdfCMaps.CMap.GetPredefinedCMap(encName1);
                }
            }
            else if (encoding is PDFCosObject)
            {
                PDFName cmapName = (encoding as PDFCosObject)["/CMapName"] as PDFName;

                if (cmapName != null)
                {
                    // An embedded CMap stream named /GB-EUC-H is replaced by the predefined
                    // /GBK-EUC-H, and one named /DLIdent-H by a horizontal identity. Any other
                    // stream, including one without /CMapName, is parsed from its contents.
                    if (cmapName.Value == "/GB-EUC-H")
                    {
                        fm.Encoding = PdfCMaps.CMap.GetPredefinedCMap("/GBK-EUC-H");
                    }
                    else if (cmapName.Value == "/DLIdent-H")
                    {
                        fm.Encoding = PdfCMaps.CMap.CreateIdentity(true, 2);
                    }
                }
                if (fm.Encoding == null)
                {
                    fm.Encoding = PdfCMaps.CMap.ParseCMap(encoding as PDFCosObject);
                }
            }

            // The descriptor is loaded with isCidFont true, so the Courier fallback does not apply
            // and a failed load is caught by the face check below.
            string subtype = cidFont.GetText("/Subtype", "");

            // Get font  metrics
            LoadFontDescriptor(fm, fontDescriptor, "", cidFont.GetText("/BaseFont", ""), subtype, true, substitutions);

            Fonts.Parsing.FontProgram fontFace = fm.FontFile.FontFace;
            if (fontFace == null)
            {
                return null;
            }

            Compression.Filters.FilterKind fontFaceType = fontFace.Type;

            // Embedded font: Type1 and TrueType

            // Get CIDToGID table
            PDFCosObject cidToGidMap = cidFont["/CIDToGIDMap"] as PDFCosObject;
            // As a stream, /CIDToGIDMap holds one big-endian 16-bit glyph id per CID: bytes 00 05
            // at offset 0 map CID 0 to glyph 5. A trailing odd byte is ignored. The name /Identity
            // is not a stream, so it takes the else path.
            if (cidToGidMap != null)
            {
                Stream inputStream = new MemoryStream(cidToGidMap.DecodedStream);
                fm.CidToGid = new ushort[inputStream.Length / 2L];
                for (int i = 0; i < fm.CidToGid.Length; i++)
                {
                    fm.CidToGid[i] = (ushort)((inputStream.ReadByte() << 8) + inputStream.ReadByte());
                }
            }
            else
            {
                // Without a map, a non-embedded face gets its best charmap selected. For the five
                // listed Adobe registries it also gets a predefined UCS2 CMap in ToTtfCmap; other
                // registries leave ToTtfCmap unset.
                if (!fm.IsEmbedded)
                {
                    #region Map to Unicode
                    fontFace.SelectBestCharMap();

                    // Use Adobe-CNS1-UCS2, Adobe-Japan1-UCS2 or Adobe-Korea1-UCS2 for ToUnicode cmap

                    if (registry == "Adobe-CNS1")
                    {
                        fm.ToTtfCmap = PdfCMaps.CMap.GetPredefinedCMap("/Adobe-CNS1-UCS2");
                    }
                    else if (registry == "Adobe-GB1")
                    {
                        fm.ToTtfCmap = PdfCMaps.CMap.GetPredefinedCMap("/Adobe-GB1-UCS2");
                    }
                    else if (registry == "Adobe-Japan1")
                    {
                        fm.ToTtfCmap = PdfCMaps.CMap.GetPredefinedCMap("/Adobe-Japan1-UCS2");
                    }
                    else if (registry == "Adobe-Japan2")
                    {
                        fm.ToTtfCmap = PdfCMaps.CMap.GetPredefinedCMap("/Adobe-Japan2-UCS2");
                    }
                    else if (registry == "Adobe-Korea1")
                    {
                        fm.ToTtfCmap = PdfCMaps.CMap.GetPredefinedCMap("/Adobe-Korea1-UCS2");
                    }

                    #endregion
                }
            }

            // Writing direction follows the encoding CMap.
            fm.Horizontal = fm.Encoding.Horizontal;

            // For faces of type None or Vertical, the map stream is read again through
            // CidGidReader, and that table replaces the one built above.
            if (fontFaceType == Compression.Filters.FilterKind.None || fontFaceType == Compression.Filters.FilterKind.Vertical)
            {
                #region Nonsymbolic encodings

                PDFCosObject cidToGidMap2 = cidFont["/CIDToGIDMap"] as PDFCosObject;
                if (cidToGidMap2 != null)
                {
                    byte[] temp = new byte[64];
                    Stream inputStream = new MemoryStream(cidToGidMap2.DecodedStream);
                    fm.CidToGid = new ushort[inputStream.Length / 2L];
                    for (int i = 0; i < fm.CidToGid.Length; i++)
                    {
                        fm.CidToGid[i] = App.Pdf.PageMerging.CidGidReader.ReadUInt16(inputStream, temp);
                    }
                }

                #endregion
            }

            // Widths
            ushort width = (ushort)cidFont.GetNumber("/DW", 1000.0);
            // /DW defaults to 1000 and applies to CIDs 0 to 65535 as one triple.
            fm.DefaultHMetrics = new int[3] { 0, 65535, width };
            PDFArray arr = cidFont["/W"] as PDFArray;
            if (arr != null)
            {
                PDFArray widthRange = null;
                ushort cid;
                ushort lastCid;
                ushort cidWidth;

                List<int> widths = new List<int>();
                int index = 0;
                // /W holds either "c [w1 w2 ...]", giving consecutive CIDs from c, or "cFirst
                // cLast w" for a range. Each becomes [first, last, width] triples in HMetrics.
                // Parsing stops at a range form with fewer than two numbers left after c.
                for (int i = 0; i + 1 < arr.Length; i++)
                {
                    cid = (ushort)arr.GetDouble(i);
                    widthRange = arr[i + 1] as PDFArray;
                    if (widthRange == null && i + 2 >= arr.Length)
                    {
                        break;
                    }
                    // Finds the insertion point that keeps triples sorted by first CID. Scanning
                    // back from the end, index moves before each triple whose start exceeds cid.
                    // With triples starting at 10 and 20, cid 15 is inserted at index 3, between
                    // them.
                    index = widths.Count;
                    for (int j = widths.Count - 3; j >= 0; j -= 3)
                    {
                        if (cid >= widths[j])
                        {
                            break;
                        }
                        index = j;
                    }
                    if (widthRange != null)
                    {
                        int count = widthRange.Length;
                        for (ushort j = 0; j < count; j++)
                        {
                            cidWidth = (ushort)widthRange.GetDouble(j);
                            widths.Insert(index++, (ushort)(cid + j));
                            widths.Insert(index++, (ushort)(cid + j));
                            widths.Insert(index++, cidWidth);
                        }
                        // i now points at the array, and the loop increment moves past it.
                        i++;
                    }
                    else
                    {
                        lastCid = (ushort)arr.GetDouble(i + 1);
                        cidWidth = (ushort)arr.GetDouble(i + 2);
                        widths.Insert(index++, cid);
                        widths.Insert(index++, lastCid);
                        widths.Insert(index++, cidWidth);
                        // Skips cLast and w.
                        i += 2;
                    }
                }

                // A zero triple [0,0,0] is prepended when the first triple does not start at CID
                // 0.
                if (widths.Count > 0 && widths[0] != 0)
                {
                    widths.InsertRange(0, new int[3]);
                }

                fm.HMetrics = widths.ToArray();

            }

            // /W2 gives vertical metrics as "c [w1y v1x v1y ...]" or "cFirst cLast w1y v1x v1y".
            // They are stored as five-int groups [first, last, w1y, vx, vy] in VMetrics, sorted
            // and padded the same way as /W. A range form needs four numbers after c, and array
            // entries beyond a multiple of three are ignored.
            PDFArray arr2 = cidFont["/W2"] as PDFArray;
            if (arr2 != null)
            {
                PDFArray metricsRange = null;
                ushort cid;
                int lastCid, verticalWidth, positionX, positionY;
                List<int> verticalMetrics = new List<int>();
                int index2 = 0;
                for (int i = 0; i + 1 < arr2.Length; i++)
                {
                    cid = (ushort)arr2.GetDouble(i);
                    metricsRange = arr2[i + 1] as PDFArray;
                    if (metricsRange == null && i + 4 >= arr2.Length)
                    {
                        break;
                    }
                    index2 = verticalMetrics.Count;
                    for (int j = verticalMetrics.Count - 5; j >= 0; j -= 5)
                    {
                        if (cid >= verticalMetrics[j])
                        {
                            break;
                        }
                        index2 = j;
                    }
                    if (metricsRange != null)
                    {
                        int count = metricsRange.Length / 3;
                        for (int k = 0; k < count; k++)
                        {
                            verticalWidth = (int)metricsRange.GetDouble(3 * k);
                            positionX = (int)metricsRange.GetDouble(3 * k + 1);
                            positionY = (int)metricsRange.GetDouble(3 * k + 2);
                            verticalMetrics.Insert(index2++, (ushort)(cid + k));
                            verticalMetrics.Insert(index2++, (ushort)(cid + k));
                            verticalMetrics.Insert(index2++, verticalWidth);
                            verticalMetrics.Insert(index2++, positionX);
                            verticalMetrics.Insert(index2++, positionY);
                        }
                        i++;
                    }
                    else
                    {
                        lastCid = (int)arr2.GetDouble(i + 1);
                        verticalWidth = (int)arr2.GetDouble(i + 2);
                        positionX = (int)arr2.GetDouble(i + 3);
                        positionY = (int)arr2.GetDouble(i + 4);
                        verticalMetrics.Insert(index2++, cid);
                        verticalMetrics.Insert(index2++, lastCid);
                        verticalMetrics.Insert(index2++, verticalWidth);
                        verticalMetrics.Insert(index2++, positionX);
                        verticalMetrics.Insert(index2++, positionY);
                        i += 4;
                    }
                }

                if (verticalMetrics.Count > 0 && verticalMetrics[0] != 0)
                {
                    verticalMetrics.InsertRange(0, new int[5]);
                }

                fm.VMetrics = verticalMetrics.ToArray();

            }

            return fm;
        }

        #endregion

        #region Font Type3

        /// <summary>
        /// The face comes from the factory with subtype /Type3 and no stream. FontMatrix is taken
        /// only when it has six numbers, and FontBBox only when it has four.
        /// </summary>
        internal static PathOperations.FontDefinition BuildType3Font(PDFDictionary dictionary)
        {
            PathOperations.FontDefinition m = new PathOperations.FontDefinition();

            m.FontFile = CMapMapping.FontFaceFactory.LoadFontFile(null,
                "/Type3",
                "",
                0,
                false,
                false,
                false);

            PdfGrayColors.Type3Font type3 = m.FontFile.FontFace as PdfGrayColors.Type3Font;

            // Get various parameters (FontMatrix, FontBBox, Resources,CharProcs)
            PDFArray fontMatrix = dictionary["/FontMatrix"] as PDFArray;

            if (fontMatrix != null && fontMatrix.Length == 6)
            {
                double[] matrix = fontMatrix.ToDoubleArray();
                type3.FontMatrix = new App.Primitives.AffineMatrix(matrix[0], matrix[1], matrix[2], matrix[3], matrix[4], matrix[5]);
            }
            PDFArray fontBBox = dictionary["/FontBBox"] as PDFArray;
            if (fontBBox != null && fontBBox.Length == 4)
            {
                type3.Type3BBox = fontBBox.ToDoubleArray();
            }

            // The box is replaced by FontMatrix.GetBoundingBox of its four values, so it is held
            // in the space the matrix maps to.
            type3.Type3BBox = type3.FontMatrix.GetBoundingBox(type3.Type3BBox[0], type3.Type3BBox[1], type3.Type3BBox[2], type3.Type3BBox[3]);

            // /Type3 matches none of the subtype cases in LoadEncoding, so the lookup mode there
            // stays the face's own type.
            LoadEncoding(m, dictionary);
            // Widths are scaled by M11 × 1000: an M11 of 0.001 gives scale 1 and leaves the widths
            // unchanged.
            LoadScaledWidths(m, dictionary, type3.FontMatrix.M11 * 1000.0);

            PDFDictionary pdfCharacterProceduresDict = dictionary["/CharProcs"] as PDFDictionary;
            if (pdfCharacterProceduresDict != null)
            {
                // Glyph procedure streams are handed to the Type3 face after encoding and widths
                // are set.
                type3.LoadCharProcStreams(pdfCharacterProceduresDict);
            }

            return m;
        }

        #endregion

    }
}
