/*
 * Builds a PDF /FontDescriptor dictionary and, when fontFileType is above zero, writes a font file
 * stream object alongside it. There are two save paths. On the first, pdf4net_symbol00003 numbers
 * the descriptor from a running counter and writes its text and then the font file;
 * pdf4net_symbol00004 then emits their xref lines in the same order. On the second, AssignObjectID
 * hands out numbers first, and SaveObject writes the font file before the descriptor and records
 * each object's byte length with the document. Characters passed to AddUsedChars collect in
 * usedChars, which the font turns into glyph sets and a subset name; an importedFontFile, when
 * set, replaces the generated stream.
 */
namespace FontDescriptors
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Graphics.Fonts;
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Text;

    internal sealed class FontDescriptorObject : PDFObject
    {
        private string fontName;
        /// <summary>
        /// Written verbatim as the integer after /Flags.
        /// </summary>
        private int flags;
        /// <summary>
        /// Inserted as-is after /FontBBox, so it must already be in PDF array syntax.
        /// </summary>
        private string fontBBox;
        /// <summary>
        /// From italicAngle through missingWidth, a value of exactly -1 keeps the key out of the
        /// dictionary; ascent and descent have no such check and are always written.
        /// </summary>
        private float italicAngle;
        private float ascent;
        private float descent;
        private float leading;
        private float capHeight;
        private float xHeight;
        private float stemV;
        private float stemH;
        private float avgWidth;
        private float maxWidth;
        private float missingWidth;
        /// <summary>
        /// 0 writes no font file; 1 references it as /FontFile and adds /Length2 and /Length3; 2
        /// uses /FontFile2; 3 uses /FontFile3 with /Subtype /Type1C. Any value above 0 triggers the
        /// font file write.
        /// </summary>
        private int fontFileType;
        /// <summary>
        /// Set from the running counter in WriteFontFile or from pdfObjectID in AssignObjectID,
        /// depending on which save path runs.
        /// </summary>
        private int fontFileObjectID;
        /// <summary>
        /// Stream position where the font file object starts, later written as its xref offset; it
        /// is cast to int.
        /// </summary>
        private int fontFileOffset;
        /// <summary>
        /// Keys are UTF-16 code units cast to int; values are 1 or 2, depending on the flag given
        /// to AddUsedChars.
        /// </summary>
        private Hashtable usedChars;
        private TrueTypeFont font;
        /// <summary>
        /// Stays null until a save runs with font set.
        /// </summary>
        private string subsetName;
        private PDFDocument document;
        /// <summary>
        /// An empty fontFamily or fontStretch leaves its key out, and fontWeight is written only
        /// when above zero.
        /// </summary>
        private string fontFamily;
        private string fontStretch;
        private float fontWeight;
        /// <summary>
        /// Filled by the generator for types 2 and 3; for type 1 nothing here fills it, so it must
        /// be supplied through FontFileStream before saving. WriteFontFile closes and clears it;
        /// SaveFontFile leaves it in place.
        /// </summary>
        private MemoryStream fontFileStream;
        /// <summary>
        /// Index 0 becomes /Length1; type 1 also reads indexes 1 and 2 for /Length2 and /Length3,
        /// so it needs at least three entries.
        /// </summary>
        private int[] fontFileLengths;
        private pdf4net_symbol000031.pdf4net_symbol000041 cjkStyle;
        /// <summary>
        /// Checked with fbv; the generator reads from this path only when the font's data is null
        /// and fbv returns false.
        /// </summary>
        private string fontFilePath;
        private pdf4net_symbol00003.pdf4net_symbol00001 importedFontFile;

        /// <summary>
        /// Leaves font, cjkStyle and importedFontFile unset and fontFileType at 0, so no font file
        /// is written until a caller sets one up.
        /// </summary>
        internal FontDescriptorObject(string name, int flags, string bBox, float italicAngle, float ascent,
            float descent, float leading, float capHeight, float xHeight, float stemV, float stemH,
            float avgWidth, float maxWidth, float missingWidth)
        {
            this.importedFontFile = null;
            this.fontFamily = "";
            this.fontStretch = "";
            this.fontWeight = 0f;
            this.usedChars = new Hashtable();
            this.fontName = name;
            this.flags = flags;
            this.fontBBox = bBox;
            this.italicAngle = italicAngle;
            this.ascent = ascent;
            this.descent = descent;
            this.leading = leading;
            this.capHeight = capHeight;
            this.xHeight = xHeight;
            this.stemV = stemV;
            this.stemH = stemH;
            this.avgWidth = avgWidth;
            this.maxWidth = maxWidth;
            this.missingWidth = missingWidth;
            this.fontFileType = 0;
            this.fontFilePath = "";
            // ToString and WriteFontFile read document.SecurityManager, so Document must be set
            // before the pdf4net_symbol00003 path runs. ToString needs it only when fontFamily is
            // non-empty.
            this.document = null;
        }

        /// <summary>
        /// Same as the first constructor, but also stores the value that ToString and SaveObject
        /// emit as the /Style dictionary.
        /// </summary>
        internal FontDescriptorObject(string name, int flags, string bBox, float italicAngle, float ascent,
            float descent, float leading, float capHeight, float xHeight, float stemV, float stemH,
            float avgWidth, float maxWidth, float missingWidth, pdf4net_symbol000031.pdf4net_symbol000041 cjkSuplemental) :
            this(name, flags, bBox, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth,
                 maxWidth, missingWidth)
        {
            this.cjkStyle = cjkSuplemental;
        }

        /// <summary>
        /// Read only by the pdf4net_symbol00003 path; SaveObject and SaveFontFile take the security
        /// manager from their doc argument instead.
        /// </summary>
        internal PDFDocument Document
        {
            get { return this.document; }
            set { this.document = value; }
        }

        /// <summary>
        /// Must be set before a save with fontFileType 2 or 3 and no imported file. Both save paths
        /// call into it to build the font data, and GetUsedGlyphs needs it as well.
        /// </summary>
        internal TrueTypeFont Font
        {
            get { return this.font; }
            set { this.font = value; }
        }

        /// <summary>
        /// Computed from usedChars by the font's fdu after each save, so it reflects the characters
        /// added up to that save.
        /// </summary>
        internal string SubsetName
        {
            get { return this.subsetName; }
        }

        internal Hashtable UsedChars
        {
            get { return this.usedChars; }
        }

        internal string FontFilePath
        {
            get { return this.fontFilePath; }
            set { this.fontFilePath = value; }
        }

        public float Ascent
        {
            get { return this.ascent; }
            set { this.ascent = value; }
        }

        public float Leading
        {
            get { return this.leading; }
        }

        public string FontBBox
        {
            get { return this.fontBBox; }
            set { this.fontBBox = value; }
        }

        public float Descent
        {
            get { return this.descent; }
            set { this.descent = value; }
        }

        public string FontName
        {
            get { return this.fontName; }
            set { this.fontName = value; }
        }

        public int FontFileType
        {
            get { return this.fontFileType; }
            set { this.fontFileType = value; }
        }

        public float AvgWidth
        {
            get { return this.avgWidth; }
        }

        public float MaxWidth
        {
            get { return this.maxWidth; }
        }

        public float CapHeight
        {
            get { return this.capHeight; }
        }

        public float XHeight
        {
            get { return this.xHeight; }
        }

        public float StemV
        {
            get { return this.stemV; }
        }

        public float StemH
        {
            get { return this.stemH; }
        }

        public string FontFamily
        {
            get { return this.fontFamily; }
            set { this.fontFamily = value; }
        }

        public string FontStretch
        {
            get { return this.fontStretch; }
            set { this.fontStretch = value; }
        }

        public float FontWeight
        {
            get { return this.fontWeight; }
            set { this.fontWeight = value; }
        }

        /// <summary>
        /// For fontFileType 1 this is the only source of the font bytes, since neither save path
        /// generates them for that type.
        /// </summary>
        public MemoryStream FontFileStream
        {
            get { return this.fontFileStream; }
            set { this.fontFileStream = value; }
        }

        public int[] FontFileLengths
        {
            get { return this.fontFileLengths; }
            set { this.fontFileLengths = value; }
        }

        /// <summary>
        /// Each code unit of text is stored as an int key, with value 2 when flag is true and 1
        /// otherwise. A later call overwrites the value for a repeated character: "ab" with true
        /// then "b" with false leaves a→2 and b→1. Null text is ignored, and a surrogate pair
        /// becomes two separate keys.
        /// </summary>
        internal void AddUsedChars(string text, bool flag)
        {
            if (text != null)
            {
                if (this.usedChars == null)
                {
                    this.usedChars = new Hashtable();
                }

                for (int k = 0; k < text.Length; k++)
                {
                    if (flag)
                    {
                        this.usedChars[(int)text[k]] = 2;
                    }
                    else
                    {
                        this.usedChars[(int)text[k]] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the whole usedChars table to the font's pdf4net_symbol00001; with no font set
        /// this throws NullReferenceException.
        /// </summary>
        internal Hashtable GetUsedGlyphs()
        {
            return this.font.pdf4net_symbol00001(this.usedChars);
        }

        public pdf4net_symbol000031.pdf4net_symbol000041 CjkStyle
        {
            get { return this.cjkStyle; }
            set { this.cjkStyle = value; }
        }

        internal pdf4net_symbol00003.pdf4net_symbol00001 ImportedFontFile
        {
            get { return this.importedFontFile; }
            set { this.importedFontFile = value; }
        }

        /// <summary>
        /// Produces the descriptor text for the pdf4net_symbol00003 path, using the number already
        /// given by base.pdf4net_symbol00001(). A generated font file is referenced as that number
        /// plus one, which matches WriteFontFile taking the next counter value right after the
        /// descriptor. For example, descriptor 12 gives "/FontFile2 13 0 R".
        /// </summary>
        public override string ToString()
        {
            string str = "";
            switch (this.fontFileType)
            {
                case 1:
                    // Type 1 always uses the number-plus-one reference, even when importedFontFile
                    // is set.
                    str = "/FontFile " + ((base.pdf4net_symbol00001() + 1L).ToString(CultureInfo.InvariantCulture) + " 0 R\n");
                    break;

                case 2:
                    // An imported file that already holds a positive object number is referenced
                    // directly; otherwise the reference falls back to the number right after the
                    // descriptor.
                    if ((this.importedFontFile != null) && (this.importedFontFile.pdf4net_symbol00001() > 0L))
                    {
                        str = "/FontFile2 " + (this.importedFontFile.pdf4net_symbol00001().ToString(CultureInfo.InvariantCulture) + " 0 R\n");
                    }
                    else
                    {
                        str = "/FontFile2 " + ((base.pdf4net_symbol00001() + 1L).ToString(CultureInfo.InvariantCulture) + " 0 R\n");
                    }
                    break;

                case 3:
                    if ((this.importedFontFile != null) && (this.importedFontFile.pdf4net_symbol00001() > 0L))
                    {
                        str = "/FontFile3 " + (this.importedFontFile.pdf4net_symbol00001().ToString(CultureInfo.InvariantCulture) + " 0 R\n");
                    }
                    else
                    {
                        str = "/FontFile3 " + ((base.pdf4net_symbol00001() + 1L).ToString(CultureInfo.InvariantCulture) + " 0 R\n");
                    }
                    break;
            }
            string str2 = "";
            if (this.cjkStyle != null)
            {
                str2 = "/Style << " + this.cjkStyle.pdf4net_symbol00002() + " >>\n";
            }
            StringBuilder builder = new StringBuilder(0x80);
            // "0.####" under the invariant culture writes up to four decimals with a dot and drops
            // trailing zeros: 750 gives "750" and 0.123456 gives "0.1235".
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0} 0 obj\n<<\n/Type /FontDescriptor\n/FontName /{1}\n/Flags {2}\n/FontBBox {3}\n/Ascent {4:0.####}\n/Descent {5:0.####}\n", new object[] { base.pdf4net_symbol00001(), this.fontName, this.flags, this.fontBBox, this.ascent, this.descent });
            if (this.italicAngle != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/ItalicAngle {0:0.####}\n", this.italicAngle);
            }
            if (this.leading != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/Leading {0:0.####}\n", this.leading);
            }
            if (this.capHeight != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/CapHeight {0:0.####}\n", this.capHeight);
            }
            if (this.xHeight != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/XHeight {0:0.####}\n", this.xHeight);
            }
            if (this.stemV != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/StemV {0:0.####}\n", this.stemV);
            }
            if (this.stemH != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/StemH {0:0.####}\n", this.stemH);
            }
            if (this.avgWidth != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/AvgWidth {0:0.####}\n", this.avgWidth);
            }
            if (this.maxWidth != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/MaxWidth {0:0.####}\n", this.maxWidth);
            }
            if (this.missingWidth != -1f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/MissingWidth {0:0.####}\n", this.missingWidth);
            }
            if (this.fontFamily != "")
            {
                // The family name is turned into bytes with Encoding.ASCII, so non-ASCII
                // characters become '?'. fbl then receives it with this object's number and
                // generation 0, and its result is inserted unchanged.
                string str3 = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager, (int)base.objectID, 0, Encoding.ASCII.GetBytes(this.fontFamily));
                builder.AppendFormat("/FontFamily {0}\n", str3);
            }
            if (this.fontStretch != "")
            {
                // Inserted raw with no quoting, so the stored value must already be valid PDF
                // syntax.
                builder.AppendFormat("/FontStretch {0}\n", this.fontStretch);
            }
            if (this.fontWeight > 0f)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "/FontWeight {0:0.####}\n", this.fontWeight);
            }
            // The font file reference and the style dictionary come last, just before the
            // dictionary closes.
            builder.AppendFormat("{0}{1}>>\nendobj\n", str, str2);
            return builder.ToString();
        }

        /// <summary>
        /// Writes at most once per target stream: a repeat call with the same stream does nothing,
        /// while a different stream writes everything again. The number must be assigned before
        /// ToString runs, because the text embeds it. The font file is written straight after, so
        /// it takes the next counter value, the one ToString already referenced.
        /// </summary>
        internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
        {
            if (!base.isObjectSaved || (base.lastSaveObjectStream != stream))
            {
                base.lastSaveObjectStream = stream;
                base.isObjectSaved = true;
                base.pdf4net_symbol00001((long)objectNumber);
                objectNumber++;
                base.pdf4net_symbol00005(stream.Position);
                writeStringToStream(stream, this.ToString());
                if (this.fontFileType > 0)
                {
                    this.WriteFontFile(stream, ref objectNumber);
                }
                // The subset name is derived after writing, from every character added so far.
                if (this.font != null)
                {
                    this.subsetName = this.font.fdu(this.usedChars);
                }
            }
        }

        /// <summary>
        /// With no imported file, this takes the next object number and records the starting
        /// offset. For types 2 and 3 it regenerates the font data; type 1 uses whatever
        /// fontFileStream already holds. The bytes then go through pdf4net_symbol00001 with the
        /// document's security manager, this object number and generation 0.
        /// </summary>
        internal void WriteFontFile(Stream stream, ref int objectNumber)
        {
            if (this.importedFontFile == null)
            {
                this.fontFileObjectID = objectNumber;
                objectNumber++;
                this.fontFileOffset = (int)stream.Position;
                StringBuilder builder = new StringBuilder(0x100);
                if (this.fontFileType >= 2)
                {
                    // The generator receives true only for type 3, the same type that later gets
                    // /Subtype /Type1C.
                    bool flag = this.fontFileType == 3;
                    Hashtable defCids = null;
                    // defCids stays null unless the font's pdf4net_symbol00002 returns true;
                    // otherwise it is built from usedChars.
                    if (this.font.pdf4net_symbol00002())
                    {
                        defCids = this.font.pdf4net_symbol00001(this.usedChars);
                    }
                    if (this.font.pdf4net_symbol00001().pdf4net_symbol00001() == null)
                    {
                        if (global::pdf4net_symbol00003.pdf4net_symbol00004.fbv(this.fontFilePath))
                        {
                            this.fontFileStream = pdf4net_symbol00008.pdf4net_symbol000051.pdf4net_symbol00001(this.font.pdf4net_symbol00001().pdf4net_symbol00001(), defCids, flag, out this.fontFileLengths);
                        }
                        else
                        {
                            this.fontFileStream = pdf4net_symbol00008.pdf4net_symbol000051.pdf4net_symbol00001(this.fontFilePath, defCids, flag, out this.fontFileLengths);
                        }
                    }
                    else
                    {
                        this.fontFileStream = pdf4net_symbol00008.pdf4net_symbol000051.pdf4net_symbol00001(this.font.pdf4net_symbol00001().pdf4net_symbol00001(), defCids, flag, out this.fontFileLengths);
                    }
                }
                byte[] buffer = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.document.SecurityManager, this.fontFileObjectID, 0, this.fontFileStream.ToArray());
                // /Length is the size of the transformed bytes actually written, while /Length1
                // comes from fontFileLengths[0] as reported by the generator or the caller.
                builder.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n/Filter /FlateDecode\n/Length1 {2}\n", this.fontFileObjectID, buffer.Length, this.fontFileLengths[0]);
                if (this.fontFileType == 1)
                {
                    // No newline follows the /Length3 value; the ">>" appended next is a PDF
                    // delimiter, so the dictionary still parses.
                    builder.AppendFormat("/Length2 {0}\n/Length3 {1}", this.fontFileLengths[1], this.fontFileLengths[2]);
                }
                if (this.fontFileType == 3)
                {
                    builder.Append("/Subtype /Type1C\n");
                }
                builder.Append(">>\nstream\n");
                writeStringToStream(stream, builder.ToString());
                stream.Write(buffer, 0, buffer.Length);
                writeStringToStream(stream, "\nendstream\nendobj\n");
                // After this, a second write of a type 1 font needs FontFileStream set again,
                // since nothing here refills it.
                this.fontFileStream.Close();
                this.fontFileStream = null;
            }
            else
            {
                // The imported file gets the document only for the length of its own write, and it
                // draws its object numbers from the same counter.
                this.importedFontFile.pdf4net_symbol00006(this.document);
                this.importedFontFile.pdf4net_symbol00003(stream, ref objectNumber);
                this.importedFontFile.pdf4net_symbol00006(null);
            }
        }

        /// <summary>
        /// Each xref line is exactly 20 bytes: a ten-digit offset, generation 00000, "n", a space
        /// and a newline. The descriptor's entry comes first and the font file's second, matching
        /// the consecutive numbers from pdf4net_symbol00003. Like that method, it writes once per
        /// stream.
        /// </summary>
        internal override void pdf4net_symbol00004(Stream stream)
        {
            if (!base.isXrefSaved || (base.lastSaveXrefStream != stream))
            {
                base.lastSaveXrefStream = stream;
                base.isXrefSaved = true;
                StringBuilder builder = new StringBuilder(20);
                builder.AppendFormat("{0:0000000000} 00000 n \n", base.pdf4net_symbol00005());
                if (this.importedFontFile != null)
                {
                    builder.AppendFormat("{0:0000000000} 00000 n \n", this.importedFontFile.pdf4net_symbol00006());
                    this.importedFontFile.pdf4net_symbol00007(true);
                    this.importedFontFile.pdf4net_symbol00007(stream);
                }
                else if (this.fontFileType > 0)
                {
                    // Offset 4521, for example, becomes "0000004521 00000 n \n".
                    builder.AppendFormat("{0:0000000000} 00000 n \n", this.fontFileOffset);
                }
                writeStringToStream(stream, builder.ToString());
            }
        }

        /// <summary>
        /// Only an imported file is a separate object that needs the first-page assignment passed
        /// on. A generated font file is numbered directly in AssignObjectID.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            if ((this.fontFileType > 0) && (this.importedFontFile != null))
            {
                this.importedFontFile.AssignObjectToFirstPage(firstPageID);
            }
            base.AssignObjectToFirstPage(firstPageID);
        }

        /// <summary>
        /// The generated font file's number is taken from pdfObjectID before base.AssignObjectID
        /// runs. For example, with pdfObjectID 40 and mode 0 in a new session, fontFileObjectID
        /// becomes 40 and 41 goes on to the base call.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (this.fontFileType > 0)
            {
                if (this.importedFontFile == null)
                {
                    // Mode 0 numbers every object, mode 1 only first-page objects, and mode 2 only
                    // the others. The check against assignSessionID stops a second call in the
                    // same session from taking another number.
                    bool flag = ((assignMode == 0) || ((assignMode == 1) && base.IsFirstPageObject(saveSessionID))) || ((assignMode == 2) && !base.IsFirstPageObject(saveSessionID));
                    if (flag && (base.assignSessionID != saveSessionID))
                    {
                        this.fontFileObjectID = (int)pdfObjectID;
                        pdfObjectID += 1L;
                    }
                }
                else
                {
                    this.importedFontFile.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        /// <summary>
        /// Skips a descriptor already saved for the session that doc.pdf4net_symbol00001() reports.
        /// The font file is written first, so the reference below can use fontFileObjectID or the
        /// imported file's number rather than number-plus-one arithmetic.
        /// </summary>
        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            if (!this.IsSaved(doc.pdf4net_symbol00001()))
            {
                if (this.fontFileType > 0)
                {
                    this.SaveFontFile(doc, pdfStream);
                }
                if (this.font != null)
                {
                    this.subsetName = this.font.fdu(this.usedChars);
                }
                base.SaveObject(doc, pdfStream);
                string str = "";
                switch (this.fontFileType)
                {
                    case 1:
                        str = "/FontFile " + this.fontFileObjectID.ToString(CultureInfo.InvariantCulture) + " 0 R\n";
                        break;

                    case 2:
                        if (this.importedFontFile != null)
                        {
                            str = "/FontFile2 " + this.importedFontFile.pdf4net_symbol00001().ToString(CultureInfo.InvariantCulture) + " 0 R\n";
                        }
                        else
                        {
                            str = "/FontFile2 " + this.fontFileObjectID.ToString(CultureInfo.InvariantCulture) + " 0 R\n";
                        }
                        break;

                    case 3:
                        if (this.importedFontFile != null)
                        {
                            str = "/FontFile3 " + this.importedFontFile.pdf4net_symbol00001().ToString(CultureInfo.InvariantCulture) + " 0 R\n";
                        }
                        else
                        {
                            str = "/FontFile3 " + this.fontFileObjectID.ToString(CultureInfo.InvariantCulture) + " 0 R\n";
                        }
                        break;
                }
                string s = "";
                if (this.cjkStyle != null)
                {
                    s = "/Style << " + this.cjkStyle.pdf4net_symbol00002() + " >>\n";
                }
                StringBuilder builder = new StringBuilder(0x80);
                // objectID here is the number given by AssignObjectID, so AssignObjectID must run
                // before SaveObject.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} 0 obj\n<<\n/Type /FontDescriptor\n/FontName /{1}\n/Flags {2}\n/FontBBox {3}\n/Ascent {4:0.####}\n/Descent {5:0.####}\n", new object[] { this.objectID, this.fontName, this.flags, this.fontBBox, this.ascent, this.descent });
                if (this.italicAngle != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/ItalicAngle {0:0.####}\n", this.italicAngle);
                }
                if (this.leading != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/Leading {0:0.####}\n", this.leading);
                }
                if (this.capHeight != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/CapHeight {0:0.####}\n", this.capHeight);
                }
                if (this.xHeight != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/XHeight {0:0.####}\n", this.xHeight);
                }
                if (this.stemV != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/StemV {0:0.####}\n", this.stemV);
                }
                if (this.stemH != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/StemH {0:0.####}\n", this.stemH);
                }
                if (this.avgWidth != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/AvgWidth {0:0.####}\n", this.avgWidth);
                }
                if (this.maxWidth != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/MaxWidth {0:0.####}\n", this.maxWidth);
                }
                if (this.missingWidth != -1f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/MissingWidth {0:0.####}\n", this.missingWidth);
                }
                if (this.fontFamily != "")
                {
                    // Uses doc.SecurityManager, so this path does not need the Document property
                    // set.
                    string str3 = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(this.fontFamily));
                    builder.AppendFormat("/FontFamily {0}\n", str3);
                }
                if (this.fontStretch != "")
                {
                    builder.AppendFormat("/FontStretch {0}\n", this.fontStretch);
                }
                if (this.fontWeight > 0f)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "/FontWeight {0:0.####}\n", this.fontWeight);
                }
                builder.AppendFormat("{0}{1}>>\nendobj\n", str, s);
                // The positions before and after the write give the descriptor's byte length,
                // which is recorded with the document under objectID.
                long position = pdfStream.Position;
                base.WriteObjectToStream(pdfStream, builder);
                long num2 = pdfStream.Position;
                doc.pdf4net_symbol00001(this.objectID, num2 - position);
            }
        }

        /// <summary>
        /// Builds the font data the same way WriteFontFile does, but writes it with
        /// WriteObjectToStream and records its byte length instead of an xref offset. It does not
        /// close fontFileStream. An imported file is saved through its own SaveObject instead.
        /// </summary>
        private void SaveFontFile(PDFDocument doc, Stream stream)
        {
            if (this.importedFontFile == null)
            {
                StringBuilder builder = new StringBuilder(0x100);
                if (this.fontFileType >= 2)
                {
                    bool flag = this.fontFileType == 3;
                    Hashtable defCids = null;
                    if (this.font.pdf4net_symbol00002())
                    {
                        defCids = this.font.pdf4net_symbol00001(this.usedChars);
                    }
                    if (this.font.pdf4net_symbol00001().pdf4net_symbol00001() == null)
                    {
                        if (global::pdf4net_symbol00003.pdf4net_symbol00004.fbv(this.fontFilePath))
                        {
                            this.fontFileStream = pdf4net_symbol00008.pdf4net_symbol000051.pdf4net_symbol00001(this.font.pdf4net_symbol00001().pdf4net_symbol00001(), defCids, flag, out this.fontFileLengths);
                        }
                        else
                        {
                            this.fontFileStream = pdf4net_symbol00008.pdf4net_symbol000051.pdf4net_symbol00001(this.fontFilePath, defCids, flag, out this.fontFileLengths);
                        }
                    }
                    else
                    {
                        this.fontFileStream = pdf4net_symbol00008.pdf4net_symbol000051.pdf4net_symbol00001(this.font.pdf4net_symbol00001().pdf4net_symbol00001(), defCids, flag, out this.fontFileLengths);
                    }
                }
                // The raw bytes are copied out of fontFileStream, then replaced by the result of
                // pdf4net_symbol00001 for this object number and generation 0.
                byte[] buffer = this.fontFileStream.ToArray();
                buffer = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, this.fontFileObjectID, 0, buffer);
                builder.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n/Filter /FlateDecode\n/Length1 {2}\n", this.fontFileObjectID, buffer.Length, this.fontFileLengths[0]);
                if (this.fontFileType == 1)
                {
                    builder.AppendFormat("/Length2 {0}\n/Length3 {1}", this.fontFileLengths[1], this.fontFileLengths[2]);
                }
                if (this.fontFileType == 3)
                {
                    builder.Append("/Subtype /Type1C\n");
                }
                builder.Append(">>\nstream\n");
                // Taken before the header is written, so the recorded length covers the header,
                // the data and the closing lines together.
                long position = stream.Position;
                base.WriteObjectToStream(stream, builder);
                stream.Write(buffer, 0, buffer.Length);
                base.WriteObjectToStream(stream, "\nendstream\nendobj\n");
                long num2 = stream.Position;
                doc.pdf4net_symbol00001((long)this.fontFileObjectID, num2 - position);
            }
            else
            {
                this.importedFontFile.SaveObject(doc, stream);
            }
        }
    }
}
