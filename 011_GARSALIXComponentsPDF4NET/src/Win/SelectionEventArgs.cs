/*
 * Reads a TrueType font's tables from a stream into metric, naming, character-map, glyph-name,
 * outline and kerning objects, and turns them into PDF font dictionaries, a glyph-to-character
 * text stream and an embedded font program. Table lookups go through the virtual ChangeSolution,
 * which returns null here, so a derived type must supply directory entries and the stream fields
 * before DeleteAssembly reads the tables in dependency order. Callers then register drawn
 * characters or glyph ids in usedGlyphs, compute widths with DisableXmlFile, and build output with
 * IncreasePackage, IncreaseView and ReduceToolbar. A static helper separately pulls a system
 * font's raw bytes through GDI.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Runtime.InteropServices;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds the parsed state of one font; every scaled metric it emits is in the PDF space of 1000
    /// units per em, computed as value * 1000 / UnitsPerEm from the head table.
    /// </summary>
    internal class SelectionEventArgs
    {
        /// <summary>
        /// Font file stream. Several readers seek this stream and then read through versionEnabled,
        /// so the reader must wrap this same stream for positions to line up.
        /// </summary>
        protected Stream messageLength;
        /// <summary>
        /// Reader that all table parsing goes through; the helpers at the end decode its bytes
        /// big-endian. Several readers dispose the stream and null both fields when they meet a
        /// directory entry whose Tag is 0.
        /// </summary>
        protected BinaryReader versionEnabled;
        /// <summary>
        /// Name from name record 6, falling back to the family name; it starts as the string from
        /// RemoveWindow(71809), which ReadNameTable treats as "not yet set".
        /// </summary>
        private string fontName;
        /// <summary>
        /// Family name from name record 1, starting at the same placeholder as fontName.
        /// </summary>
        private string familyName;
        protected OffsetTable parentCaption;
        /// <summary>
        /// Glyph id to the character it stands for, filled by ExtractSolution and read when the
        /// character stream and the font program are built.
        /// </summary>
        private Dictionary<int, char> usedGlyphs;
        /// <summary>
        /// Passed to DriveSite before building the font program and read back afterwards, so
        /// DriveSite can change it.
        /// </summary>
        private bool subsetFont;
        /// <summary>
        /// Table directory keyed by table tag; DeleteAssembly iterates it to load the raw bytes of
        /// each table.
        /// </summary>
        protected Dictionary<string, DirectoryEntry> rootData;
        protected MaxpTable addressCount;
        protected HeadTable rootId;
        protected OS2Table firstTimer;
        /// <summary>
        /// Byte offset of each glyph inside the glyph table, NumGlyphs + 1 entries so the end of
        /// the last glyph is known.
        /// </summary>
        protected int[] parentData;
        /// <summary>
        /// Parsed outline per glyph index; entries for zero-length glyphs stay null.
        /// </summary>
        protected GlyfTable[] dataLength;
        protected PostTable activeOptions;
        protected CmapTable lineID;
        protected HheaTable generatorEnabled;
        protected HmtxTable containerEnabled;
        protected ResourceLoader uriCache;
        /// <summary>
        /// Width for each code 0 to 255 in 1000-unit space, used as the Widths array of the simple
        /// TrueType font dictionary.
        /// </summary>
        private double[] charWidths;
        /// <summary>
        /// Font program stream that DriveSite exposes after ReduceToolbar runs.
        /// </summary>
        private PDFBlockStream fontProgram;
        /// <summary>
        /// Records whether the last IncreasePackage call put a subset prefix on the names.
        /// </summary>
        private bool hasSubsetTag;
        /// <summary>
        /// Win32 CreateDC: returns a device context handle, needed because GetFontData reads from
        /// the font currently selected into a DC.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateDC")]
        [SecurityCritical]
        public static extern IntPtr JoinControl([In] [MarshalAs(UnmanagedType.LPStr)] string cancelCache, [In] [MarshalAs(UnmanagedType.LPStr)] string messageLength, [In] [MarshalAs(UnmanagedType.LPStr)] string versionEnabled, [In] IntPtr optionsHeader);

        /// <summary>
        /// Win32 DeleteDC: frees a device context made by JoinControl.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
        [SecurityCritical]
        public static extern int ReplaceActivator([In] IntPtr cancelCache);

        /// <summary>
        /// Win32 DeleteObject: frees a GDI object such as the HFONT from Font.ToHfont.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        [SecurityCritical]
        public static extern int AllocateSymbol([In] IntPtr cancelCache);

        /// <summary>
        /// Win32 SelectObject: selects an object into a DC and returns the one previously selected,
        /// which has to be selected back before the new object is deleted.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        [SecurityCritical]
        public static extern IntPtr IncreaseXmlFile([In] IntPtr cancelCache, [In] IntPtr messageLength);

        /// <summary>
        /// Win32 GetFontData: copies font file bytes; table 0 means the whole file, and a null
        /// buffer with size 0 returns the number of bytes available.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetFontData")]
        [SecurityCritical]
        public static extern uint ReduceToolbar([In] IntPtr cancelCache, uint messageLength, uint versionEnabled, [In] [Out] byte[] optionsHeader, uint childName);

        /// <summary>
        /// Both names start at the same placeholder so ReadNameTable can tell which ones it has
        /// filled.
        /// </summary>
        internal SelectionEventArgs()
        {
            fontName = familyName = TextFileType.RemoveWindow(71809);
            usedGlyphs = new Dictionary<int, char>();
            // Glyph 0 is registered up front, mapped to the null character, and usedGlyphs is only
            // ever added to, so the used set is never empty.
            usedGlyphs[0] = '\0';
            // Subsetting is on by default until a caller or DriveSite changes it.
            subsetFont = true;
        }

        /// <summary>
        /// 258 glyph names addressed by post-table name indices 0 to 257; version 1 post tables
        /// take them in order, versions 2 and 2.5 pick them by index.
        /// </summary>
        internal static string[] cancelCache = new string[]
        {
            TextFileType.RemoveWindow(71923), TextFileType.RemoveWindow(71938), TextFileType.RemoveWindow(71949), TextFileType.RemoveWindow(71982), TextFileType.RemoveWindow(71993), TextFileType.RemoveWindow(72006),
            TextFileType.RemoveWindow(72023), TextFileType.RemoveWindow(72044), TextFileType.RemoveWindow(72057), TextFileType.RemoveWindow(72072), TextFileType.RemoveWindow(72091), TextFileType.RemoveWindow(72114),
            TextFileType.RemoveWindow(72133), TextFileType.RemoveWindow(72154), TextFileType.RemoveWindow(72171), TextFileType.RemoveWindow(72180), TextFileType.RemoveWindow(72191), TextFileType.RemoveWindow(72204),
            TextFileType.RemoveWindow(72217), TextFileType.RemoveWindow(72228), TextFileType.RemoveWindow(72237), TextFileType.RemoveWindow(72244), TextFileType.RemoveWindow(72251), TextFileType.RemoveWindow(72262),
            TextFileType.RemoveWindow(72271), TextFileType.RemoveWindow(72280), TextFileType.RemoveWindow(72287), TextFileType.RemoveWindow(72298), TextFileType.RemoveWindow(72309), TextFileType.RemoveWindow(72318),
            TextFileType.RemoveWindow(72329), TextFileType.RemoveWindow(72348), TextFileType.RemoveWindow(72357), TextFileType.RemoveWindow(72368), TextFileType.RemoveWindow(72383), TextFileType.RemoveWindow(72400),
            TextFileType.RemoveWindow(14108), TextFileType.RemoveWindow(12053), TextFileType.RemoveWindow(31750), TextFileType.RemoveWindow(72405), TextFileType.RemoveWindow(72408), TextFileType.RemoveWindow(72411),
            TextFileType.RemoveWindow(34475), TextFileType.RemoveWindow(30176), TextFileType.RemoveWindow(72414), TextFileType.RemoveWindow(72417), TextFileType.RemoveWindow(33836), TextFileType.RemoveWindow(30167),
            TextFileType.RemoveWindow(30170), TextFileType.RemoveWindow(33955), TextFileType.RemoveWindow(72420), TextFileType.RemoveWindow(72423), TextFileType.RemoveWindow(30173), TextFileType.RemoveWindow(72426),
            TextFileType.RemoveWindow(72429), TextFileType.RemoveWindow(72432), TextFileType.RemoveWindow(14111), TextFileType.RemoveWindow(72435), TextFileType.RemoveWindow(72438), TextFileType.RemoveWindow(22782),
            TextFileType.RemoveWindow(33833), TextFileType.RemoveWindow(72441), TextFileType.RemoveWindow(72444), TextFileType.RemoveWindow(72467), TextFileType.RemoveWindow(72486), TextFileType.RemoveWindow(72511),
            TextFileType.RemoveWindow(72534), TextFileType.RemoveWindow(72553), TextFileType.RemoveWindow(72564), TextFileType.RemoveWindow(72567), TextFileType.RemoveWindow(72570), TextFileType.RemoveWindow(72573),
            TextFileType.RemoveWindow(72576), TextFileType.RemoveWindow(72579), TextFileType.RemoveWindow(72582), TextFileType.RemoveWindow(72585), TextFileType.RemoveWindow(72588), TextFileType.RemoveWindow(72591),
            TextFileType.RemoveWindow(72594), TextFileType.RemoveWindow(72597), TextFileType.RemoveWindow(72600), TextFileType.RemoveWindow(72603), TextFileType.RemoveWindow(72606), TextFileType.RemoveWindow(72609),
            TextFileType.RemoveWindow(72612), TextFileType.RemoveWindow(72615), TextFileType.RemoveWindow(72618), TextFileType.RemoveWindow(72621), TextFileType.RemoveWindow(72624), TextFileType.RemoveWindow(72627),
            TextFileType.RemoveWindow(72630), TextFileType.RemoveWindow(72633), TextFileType.RemoveWindow(72636), TextFileType.RemoveWindow(72639), TextFileType.RemoveWindow(72642), TextFileType.RemoveWindow(72661),
            TextFileType.RemoveWindow(72668), TextFileType.RemoveWindow(72689), TextFileType.RemoveWindow(72710), TextFileType.RemoveWindow(72729), TextFileType.RemoveWindow(72740), TextFileType.RemoveWindow(72757),
            TextFileType.RemoveWindow(72770), TextFileType.RemoveWindow(72783), TextFileType.RemoveWindow(72802), TextFileType.RemoveWindow(72821), TextFileType.RemoveWindow(72834), TextFileType.RemoveWindow(72847),
            TextFileType.RemoveWindow(72870), TextFileType.RemoveWindow(72889), TextFileType.RemoveWindow(72902), TextFileType.RemoveWindow(72913), TextFileType.RemoveWindow(72930), TextFileType.RemoveWindow(72943),
            TextFileType.RemoveWindow(72956), TextFileType.RemoveWindow(72979), TextFileType.RemoveWindow(72998), TextFileType.RemoveWindow(73011), TextFileType.RemoveWindow(73024), TextFileType.RemoveWindow(73047),
            TextFileType.RemoveWindow(73066), TextFileType.RemoveWindow(73079), TextFileType.RemoveWindow(73092), TextFileType.RemoveWindow(73105), TextFileType.RemoveWindow(73128), TextFileType.RemoveWindow(73147),
            TextFileType.RemoveWindow(73160), TextFileType.RemoveWindow(73173), TextFileType.RemoveWindow(73186), TextFileType.RemoveWindow(73209), TextFileType.RemoveWindow(73228), TextFileType.RemoveWindow(73241),
            TextFileType.RemoveWindow(73254), TextFileType.RemoveWindow(73263), TextFileType.RemoveWindow(73280), TextFileType.RemoveWindow(73295), TextFileType.RemoveWindow(73308), TextFileType.RemoveWindow(73327),
            TextFileType.RemoveWindow(73348), TextFileType.RemoveWindow(73369), TextFileType.RemoveWindow(73388), TextFileType.RemoveWindow(73407), TextFileType.RemoveWindow(73418), TextFileType.RemoveWindow(73435),
            TextFileType.RemoveWindow(73452), TextFileType.RemoveWindow(73457), TextFileType.RemoveWindow(73470), TextFileType.RemoveWindow(73487), TextFileType.RemoveWindow(73506), TextFileType.RemoveWindow(73525),
            TextFileType.RemoveWindow(73550), TextFileType.RemoveWindow(73557), TextFileType.RemoveWindow(73562), TextFileType.RemoveWindow(73585), TextFileType.RemoveWindow(73604), TextFileType.RemoveWindow(73619),
            TextFileType.RemoveWindow(73624), TextFileType.RemoveWindow(73641), TextFileType.RemoveWindow(73664), TextFileType.RemoveWindow(73689), TextFileType.RemoveWindow(73700), TextFileType.RemoveWindow(73705),
            TextFileType.RemoveWindow(73718), TextFileType.RemoveWindow(73743), TextFileType.RemoveWindow(73764), TextFileType.RemoveWindow(73785), TextFileType.RemoveWindow(73800), TextFileType.RemoveWindow(73813),
            TextFileType.RemoveWindow(73836), TextFileType.RemoveWindow(73847), TextFileType.RemoveWindow(73874), TextFileType.RemoveWindow(73903), TextFileType.RemoveWindow(73920), TextFileType.RemoveWindow(73953),
            TextFileType.RemoveWindow(73966), TextFileType.RemoveWindow(73979), TextFileType.RemoveWindow(73992), TextFileType.RemoveWindow(73997), TextFileType.RemoveWindow(74002), TextFileType.RemoveWindow(74015),
            TextFileType.RemoveWindow(74028), TextFileType.RemoveWindow(74053), TextFileType.RemoveWindow(74080), TextFileType.RemoveWindow(74099), TextFileType.RemoveWindow(74120), TextFileType.RemoveWindow(74133),
            TextFileType.RemoveWindow(74148), TextFileType.RemoveWindow(74167), TextFileType.RemoveWindow(74186), TextFileType.RemoveWindow(74203), TextFileType.RemoveWindow(74220), TextFileType.RemoveWindow(74247),
            TextFileType.RemoveWindow(74276), TextFileType.RemoveWindow(74281), TextFileType.RemoveWindow(74286), TextFileType.RemoveWindow(74305), TextFileType.RemoveWindow(74334), TextFileType.RemoveWindow(74363),
            TextFileType.RemoveWindow(74388), TextFileType.RemoveWindow(74411), TextFileType.RemoveWindow(74434), TextFileType.RemoveWindow(74457), TextFileType.RemoveWindow(74470), TextFileType.RemoveWindow(74489),
            TextFileType.RemoveWindow(74502), TextFileType.RemoveWindow(74515), TextFileType.RemoveWindow(74538), TextFileType.RemoveWindow(74557), TextFileType.RemoveWindow(74570), TextFileType.RemoveWindow(74583),
            TextFileType.RemoveWindow(74606), TextFileType.RemoveWindow(74617), TextFileType.RemoveWindow(74630), TextFileType.RemoveWindow(74643), TextFileType.RemoveWindow(74666), TextFileType.RemoveWindow(74679),
            TextFileType.RemoveWindow(74696), TextFileType.RemoveWindow(74717), TextFileType.RemoveWindow(74728), TextFileType.RemoveWindow(74741), TextFileType.RemoveWindow(74752), TextFileType.RemoveWindow(74771),
            TextFileType.RemoveWindow(74780), TextFileType.RemoveWindow(74795), TextFileType.RemoveWindow(74820), TextFileType.RemoveWindow(74833), TextFileType.RemoveWindow(74844), TextFileType.RemoveWindow(74857),
            TextFileType.RemoveWindow(74870), TextFileType.RemoveWindow(74883), TextFileType.RemoveWindow(74896), TextFileType.RemoveWindow(74909), TextFileType.RemoveWindow(74922), TextFileType.RemoveWindow(74941),
            TextFileType.RemoveWindow(74948), TextFileType.RemoveWindow(74955), TextFileType.RemoveWindow(74968), TextFileType.RemoveWindow(74981), TextFileType.RemoveWindow(74992), TextFileType.RemoveWindow(75003),
            TextFileType.RemoveWindow(75014), TextFileType.RemoveWindow(75031), TextFileType.RemoveWindow(75054), TextFileType.RemoveWindow(75077), TextFileType.RemoveWindow(75104), TextFileType.RemoveWindow(75119),
            TextFileType.RemoveWindow(75140), TextFileType.RemoveWindow(75167), TextFileType.RemoveWindow(75178), TextFileType.RemoveWindow(75191), TextFileType.RemoveWindow(75204), TextFileType.RemoveWindow(75225),
            TextFileType.RemoveWindow(75242), TextFileType.RemoveWindow(75259), TextFileType.RemoveWindow(75272), TextFileType.RemoveWindow(75285), TextFileType.RemoveWindow(75298), TextFileType.RemoveWindow(75311)
        };

        /// <summary>
        /// Loads the raw bytes of an installed font chosen from a face name and flag bits and
        /// returns them in a stream positioned at 0. The name is normalized to learn a bold and
        /// italic style, then handed to GDI through a System.Drawing.Font whose whole file is read
        /// back with GetFontData.
        /// </summary>
        [SecuritySafeCritical]
        internal static PDFBlockStream SelectPciture(string faceName, int flags)
        {

            // index stays 0, so the block that picks a fixed face name below always runs.
            int index = 0;
            // Rewrites several alternate suffix spellings into one of the three suffixes the
            // EndsWith checks below recognize; the replacements run in order, so one name can be
            // rewritten more than once.
            if (faceName.IndexOf(TextFileType.RemoveWindow(70926)) != -1)
            {
                faceName = faceName.Replace(TextFileType.RemoveWindow(70926), TextFileType.RemoveWindow(70949));
            }
            if (faceName.IndexOf(TextFileType.RemoveWindow(70972)) != -1)
            {
                faceName = faceName.Replace(TextFileType.RemoveWindow(70972), TextFileType.RemoveWindow(70949));
            }
            if (faceName.IndexOf(TextFileType.RemoveWindow(70997)) != -1)
            {
                faceName = faceName.Replace(TextFileType.RemoveWindow(70997), TextFileType.RemoveWindow(71008));
            }
            if (faceName.IndexOf(TextFileType.RemoveWindow(71019)) != -1)
            {
                faceName = faceName.Replace(TextFileType.RemoveWindow(71019), TextFileType.RemoveWindow(71034));
            }
            if (faceName.IndexOf(TextFileType.RemoveWindow(71049)) != -1)
            {
                faceName = faceName.Replace(TextFileType.RemoveWindow(71049), TextFileType.RemoveWindow(70949));
            }

            // Style bits collected from the suffixes, later combined with the italic flag and
            // passed to the Font constructor.
            FontStyle macStyle = FontStyle.Regular;
            // The combined bold-italic suffix is tested first; a match sets both style bits.
            if (faceName.EndsWith(TextFileType.RemoveWindow(70949)))
            {
                macStyle |= FontStyle.Bold | FontStyle.Italic;

                // Removes a fixed 11 characters, the length this code takes for the bold-italic
                // suffix; the bold and italic branches below likewise remove 5 and 7 characters.
                faceName = faceName.Remove(faceName.Length - 11, 11);
            }
            if (faceName.EndsWith(TextFileType.RemoveWindow(71008)))
            {
                macStyle |= FontStyle.Bold;
                faceName = faceName.Remove(faceName.Length - 5, 5);
            }
            if (faceName.EndsWith(TextFileType.RemoveWindow(71034)))
            {
                macStyle |= FontStyle.Italic;
                faceName = faceName.Remove(faceName.Length - 7, 7);
            }
            // The face name is always replaced by one of three fixed names chosen from flags,
            // while the style gathered above still applies. Bit 1 selects one name, bit 2 another
            // and wins when both are set, and bit 64 adds italic; bits 1 and 64 mean the same as
            // in NavigatePath. Example: flags 66 picks the bit-2 name with italic.
            if (index == 0)
            {
                // Names ending in either of two further suffixes also turn on bold before the name
                // is replaced.
                if (faceName.EndsWith(TextFileType.RemoveWindow(71066)) || faceName.EndsWith(TextFileType.RemoveWindow(71079)))
                {
                    macStyle |= FontStyle.Bold;
                }
                faceName = TextFileType.RemoveWindow(24272);
                if ((flags & 1) == 1)
                {
                    faceName = TextFileType.RemoveWindow(24283);
                }
                if ((flags & 2) == 2)
                {
                    faceName = TextFileType.RemoveWindow(24306);
                }
                if ((flags & 64) == 64)
                {
                    macStyle |= FontStyle.Italic;
                }
            }


            PDFBlockStream result = new PDFBlockStream();
            byte[] fontData = null;
            Font font = new Font(faceName, 10f, macStyle);
            // Creates a DC with a driver name from RemoveWindow(71092) and null device, output and
            // mode arguments.
            IntPtr deviceContext = JoinControl(TextFileType.RemoveWindow(71092), null, null, IntPtr.Zero);
            // ToHfont returns a new GDI handle that this method has to free itself with
            // AllocateSymbol.
            IntPtr fontHandle = font.ToHfont();
            // Keeps the previously selected object so it can be restored before cleanup.
            IntPtr previousObject = IncreaseXmlFile(deviceContext, fontHandle);
            uint table = 0u;
            // First call with a null buffer returns the byte count of the whole font file, table 0
            // from offset 0.
            uint size = ReduceToolbar(deviceContext, table, 0u, null, 0u);
            fontData = new byte[(int)(size + 1u)];
            // Second call copies size bytes into the buffer.
            uint bytesRead = ReduceToolbar(deviceContext, table, 0u, fontData, size);
            // Restores the original object so the font handle is no longer selected into the DC
            // when it is deleted next; GDI objects are not to be deleted while selected.
            IncreaseXmlFile(deviceContext, previousObject);
            int deleteObjectResult = AllocateSymbol(fontHandle);
            // The DC is deleted after the font handle, and the managed Font is disposed after
            // that.
            int deleteDCResult = ReplaceActivator(deviceContext);
            font.Dispose();
            if (fontData != null)
            {
                result.Write(fontData, 0, fontData.Length);
            }
            // Rewinds so callers read the font bytes from the start.
            result.Position = 0L;
            return result;
        }

        /// <summary>
        /// Font name used for BaseFont and FontName; writable so callers can replace what
        /// ReadNameTable found.
        /// </summary>
        internal string DisposeBitmap
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }

        /// <summary>
        /// Family name read from name record 1.
        /// </summary>
        internal string GenerateView
        {
            get
            {
                return familyName;
            }
            set
            {
                familyName = value;
            }
        }

        /// <summary>
        /// Subset flag sent to DriveSite; ReduceToolbar overwrites it with DriveSite's final value.
        /// </summary>
        internal bool GenerateServer
        {
            get
            {
                return subsetFont;
            }
            set
            {
                subsetFont = value;
            }
        }

        /// <summary>
        /// Table directory; null until a derived type fills rootData.
        /// </summary>
        internal Dictionary<string, DirectoryEntry> ExtractMenuItem
        {
            get
            {
                return rootData;
            }
        }

        /// <summary>
        /// Parsed version and glyph count from ReadMaxpTable; null when ChangeSolution has no entry
        /// for it.
        /// </summary>
        internal MaxpTable UnregisterXmlFile
        {
            get
            {
                return addressCount;
            }
        }

        /// <summary>
        /// Parsed head data; ReadHeadTable always creates it, defaulting UnitsPerEm to 2048 when
        /// the table is missing.
        /// </summary>
        internal HeadTable ChangeDevice
        {
            get
            {
                return rootId;
            }
        }

        /// <summary>
        /// Parsed post data; null when the font has none, which NavigatePath and the dictionary
        /// builders check.
        /// </summary>
        internal PostTable JoinAspect
        {
            get
            {
                return activeOptions;
            }
        }

        /// <summary>
        /// Horizontal metrics kept both in 1000-unit space and in raw font units.
        /// </summary>
        internal HmtxTable ClearAssistant
        {
            get
            {
                return containerEnabled;
            }
        }

        /// <summary>
        /// Kerning subtables, filled only by ReadKernTable.
        /// </summary>
        internal ResourceLoader ExtractPane
        {
            get
            {
                return uriCache;
            }
        }

        /// <summary>
        /// Font program from the last ReduceToolbar call.
        /// </summary>
        internal PDFBlockStream Join
        {
            get
            {
                return fontProgram;
            }
        }

        /// <summary>
        /// Whether a subset prefix was put on the names of the last font dictionary.
        /// </summary>
        internal bool UpdateMemory
        {
            get
            {
                return hasSubsetTag;
            }
        }

        /// <summary>
        /// Builds the PDF FontDescriptor Flags value: bit 1 fixed pitch from the post table, bit 4
        /// symbolic or bit 32 nonsymbolic depending on whether the cmap has a (3,0) subtable, bit
        /// 64 italic and bit 262144 force-bold from the head macStyle bits. Example: a fixed-pitch
        /// italic font with a (3,0) subtable gives 1 | 4 | 64 = 69. Requires rootId, which
        /// ReadHeadTable always sets.
        /// </summary>
        internal int NavigatePath
        {
            get
            {
                int flags = 0;
                // A font without a post table is treated as proportional.
                if (activeOptions != null)
                {
                    if (activeOptions.IsFixedPitch != 0u)
                    {
                        flags |= 1;
                    }
                }
                bool symbolic = UncheckComponent(3, 0) != null;
                // Exactly one of the symbolic and nonsymbolic bits is set.
                flags |= (symbolic ? 4 : 32);
                if ((rootId.MacStyle & 2) != 0)
                {
                    flags |= 64;
                }
                if ((rootId.MacStyle & 1) != 0)
                {
                    flags |= 262144;
                }
                return flags;
            }
        }

        /// <summary>
        /// Returns the kerning adjustment for a glyph pair in 1000-unit space, searching subtables
        /// in order and returning the first value found, or 0 when no subtable has the pair.
        /// Requires uriCache to be set.
        /// </summary>
        internal short PublishAction(int leftGlyph, int rightGlyph)
        {
            short result = 0;
            // Same key layout as ReadKernSubtable: left glyph in the high 16 bits, right glyph in
            // the low 16. Example: left 36, right 55 gives 36 * 65536 + 55 = 2359351.
            uint key = (uint)((leftGlyph << 16) + rightGlyph);
            for (int i = 0; i < uriCache.messageLength.Count; i++)
            {
                if (uriCache.messageLength[i].categoryHandle.TryGetValue(key, out result))
                {
                    return result;
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds the embedded font program from the used glyph set through DriveSite, keeping the
        /// stream DriveSite exposes as fontProgram and returning the one from IncreaseXmlFile.
        /// Glyphs have to be registered with ExtractSolution before this call to be included.
        /// </summary>
        internal PDFBlockStream ReduceToolbar()
        {
            DriveSite driveSite = new DriveSite(this, usedGlyphs);
            driveSite.CloseDeployment = subsetFont;
            PDFBlockStream result = driveSite.IncreaseXmlFile();
            fontProgram = driveSite.NavigateNode;
            // DriveSite's subset flag is copied back, so the setting can change across a call.
            subsetFont = driveSite.CloseDeployment;
            return result;
        }

        /// <summary>
        /// Writes a text stream listing each used glyph id with the numeric code of its character,
        /// then wraps it in a PDFCosStream marked FlateDecode. Every string is encoded by
        /// NavigateTreeNode into one scratch buffer and the returned byte count is appended.
        /// </summary>
        internal PDFCosStream IncreaseView()
        {
            // Scratch buffer reused for every encoded string.
            byte[] buffer = new byte[1024];
            PDFBlockStream cmapStream = new PDFBlockStream();
            // Two fixed header strings are written before any entries.
            string text = TextFileType.RemoveWindow(71107);
            int length = EditorInvoker.SaveBitmap.NavigateTreeNode(text, buffer);
            cmapStream.Write(buffer, 0, length);
            text = TextFileType.RemoveWindow(71471);
            length = EditorInvoker.SaveBitmap.NavigateTreeNode(text, buffer);
            cmapStream.Write(buffer, 0, length);
            // usedGlyphs always holds at least glyph 0, so at least one group is written.
            int remaining = usedGlyphs.Count;
            if (remaining > 0)
            {
                // Entries go out in groups of at most 100, each opened by its count plus a fixed
                // suffix and closed by a fixed footer. Example: 250 glyphs give groups of 100, 100
                // and 50; after the third footer remaining is 0, so no new group is opened.
                int batchSize = Math.Min(remaining, 100);
                int batchLeft = batchSize;
                text = batchSize + TextFileType.RemoveWindow(71578);
                length = EditorInvoker.SaveBitmap.NavigateTreeNode(text, buffer);
                cmapStream.Write(buffer, 0, length);
                foreach (KeyValuePair<int, char> current in usedGlyphs)
                {
                    // Each entry gets the glyph id and the character's code in the format from
                    // RemoveWindow(71605); glyphs added by id alone carry the code of '*'.
                    text = string.Format(TextFileType.RemoveWindow(71605), current.Key, (int)current.Value);
                    length = EditorInvoker.SaveBitmap.NavigateTreeNode(text, buffer);
                    cmapStream.Write(buffer, 0, length);
                    batchLeft--;
                    if (batchLeft == 0)
                    {
                        length = EditorInvoker.SaveBitmap.NavigateTreeNode(TextFileType.RemoveWindow(71646), buffer);
                        cmapStream.Write(buffer, 0, length);
                        remaining -= batchSize;
                        if (remaining > 0)
                        {
                            batchSize = Math.Min(remaining, 100);
                            batchLeft = batchSize;
                            text = batchSize + TextFileType.RemoveWindow(71578);
                            length = EditorInvoker.SaveBitmap.NavigateTreeNode(text, buffer);
                            cmapStream.Write(buffer, 0, length);
                        }
                    }
                }
            }
            // Closing text written after all groups.
            text = TextFileType.RemoveWindow(71667);
            length = EditorInvoker.SaveBitmap.NavigateTreeNode(text, buffer);
            cmapStream.Write(buffer, 0, length);
            PDFCosStream toUnicodeStream = new PDFCosStream();
            // The Filter entry declares the content FlateDecode; the stored bytes are whatever
            // PathStream.TestIcon returns for the text stream.
            toUnicodeStream[PDFNames.Filter] = PDFNames.FlateDecode;
            toUnicodeStream.InternalStream = PathStream.TestIcon(cmapStream);
            return toUnicodeStream;
        }

        /// <summary>
        /// Builds the font dictionary: a simple TrueType font, or a Type0 font with one
        /// CIDFontType2 descendant when useCidFont is true. With addSubsetTag the names get a
        /// prefix made from six random uppercase letters, and hasSubsetTag records the choice. The
        /// simple form uses charWidths, which DisableXmlFile fills.
        /// </summary>
        internal PDFCosDictionaryContainer IncreasePackage(bool addSubsetTag, bool useCidFont)
        {
            // The seed mixes GUID bytes with the tick count so dictionaries built within the same
            // tick still get different letters.
            Guid guid = Guid.NewGuid();
            byte[] guidBytes = guid.ToByteArray();
            int seed = 0;
            for (int i = 0; i < guidBytes.Length; i++)
            {
                // Shift binds looser than subtraction, so byte i is weighted by 2^(15 - i): 32768
                // for the first byte down to 1 for the sixteenth. The sum is at most 255 * 65535 =
                // 16711425.
                seed += guidBytes[i] * (1 << 15 - i);
            }
            Random random = new Random(Environment.TickCount + seed);
            // Next(26) returns 0 to 25, so adding 65 yields the codes of 'A' to 'Z'.
            int letter1 = random.Next(26) + 65;
            int letter2 = random.Next(26) + 65;
            int letter3 = random.Next(26) + 65;
            int letter4 = random.Next(26) + 65;
            int letter5 = random.Next(26) + 65;
            int letter6 = random.Next(26) + 65;
            // Without the tag the prefix is the string from RemoveWindow(177); with it the six
            // letters are formatted through RemoveWindow(70334).
            string prefix = (!addSubsetTag) ? TextFileType.RemoveWindow(177) : string.Format(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(70334), new object[]
			{
				(char)letter1,
				(char)letter2,
				(char)letter3,
				(char)letter4,
				(char)letter5,
				(char)letter6
			});
            PDFCosDictionaryContainer fontDictionary = (!useCidFont) ? CreateTrueTypeFontDictionary(prefix) : CreateType0FontDictionary(prefix);
            hasSubsetTag = addSubsetTag;
            // Attaches an AspectEditor holding this object under the
            // SolutionFactory.versionEnabled key.
            fontDictionary[SolutionFactory.versionEnabled] = new AspectEditor(this);
            return fontDictionary;
        }

        /// <summary>
        /// Runs the virtual CloseBitmap hook, then fills charWidths; the hook comes first so
        /// whatever a derived type does there is in place before widths are read from the cmap and
        /// horizontal metrics.
        /// </summary>
        internal void DisableXmlFile()
        {
            CloseBitmap();
            ComputeCharWidths();
        }

        /// <summary>
        /// Marks glyph ids as used when the caller already has them; each is recorded with '*' as
        /// its character, replacing any character set earlier for the same glyph.
        /// </summary>
        internal void ExtractSolution(int[] glyphs)
        {
            for (int i = 0; i < glyphs.Length; i++)
            {
                usedGlyphs[glyphs[i]] = '*';
            }
        }

        /// <summary>
        /// Maps each character to its glyph with RebuildPage and records glyph to character;
        /// characters without a glyph are skipped, and a later character with the same glyph
        /// replaces the earlier one.
        /// </summary>
        internal void ExtractSolution(string text)
        {
            char[] chars = new char[1];
            int i = 0;
            while (i < text.Length)
            {
                int glyph = RebuildPage(text[i]);
                if (glyph >= 0)
                {
                    chars[0] = text[i];
                    // Codes 0x80 to 0x9F are passed through ExtractPciture, and the first
                    // character of its result is stored in place of the original.
                    if (chars[0] >= '\u0080' && chars[0] < '\u00a0')
                    {
                        chars = EditorInvoker.SaveBitmap.ExtractPciture(chars[0]);
                    }
                    usedGlyphs[glyph] = chars[0];
                }
                i++;
            }
        }

        /// <summary>
        /// Hook for derived types, run by DisableXmlFile before widths are computed; empty here.
        /// </summary>
        protected virtual void CloseBitmap()
        {
        }

        /// <summary>
        /// Returns the directory entry for a table tag. The base returns null, so every reader
        /// finds no table and only ReadHeadTable produces data, a default UnitsPerEm of 2048.
        /// </summary>
        protected virtual DirectoryEntry ChangeSolution(string tableName)
        {
            return null;
        }

        /// <summary>
        /// Converts a tag string into a uint with the first encoded byte lowest: bytes b0 b1 b2 b3
        /// become b3&lt;&lt;24 | b2&lt;&lt;16 | b1&lt;&lt;8 | b0. The encoded tag needs at least
        /// four bytes.
        /// </summary>
        protected uint EnableBitmap(string tag)
        {
            byte[] tagBytes = EditorInvoker.SaveBitmap.NavigateTreeNode(tag);
            return (uint)((uint)tagBytes[3] << 24 | (uint)tagBytes[2] << 16 | (uint)tagBytes[1] << 8 | (uint)tagBytes[0]);
        }

        /// <summary>
        /// Builds a simple TrueType font dictionary with WinAnsiEncoding and its FontDescriptor.
        /// Vertical metrics come from the OS/2 fields in firstTimer, so that table must have been
        /// read; values are scaled to 1000 units per em and truncated to integers.
        /// </summary>
        private PDFCosDictionaryContainer CreateTrueTypeFontDictionary(string prefix)
        {
            PDFCosDictionaryContainer fontDescriptor = new PDFCosDictionaryContainer();
            fontDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            fontDescriptor[PDFNames.FontName] = new PDFCosName(prefix + fontName);
            // Example: CapHeight 1434 with UnitsPerEm 2048 gives 1434000 / 2048 = 700.2, stored as
            // 700.
            fontDescriptor[PDFNames.CapHeight] = new PDFCosNumber((double)((int)((double)(firstTimer.CapHeight * 1000) / (double)rootId.UnitsPerEm)));
            int ascent = (int)((double)(firstTimer.TypoAscender * 1000) / (double)rootId.UnitsPerEm);
            // Falls back to the cap height when the typographic ascender scales to 0.
            if (ascent == 0)
            {
                ascent = (int)((double)(firstTimer.CapHeight * 1000) / (double)rootId.UnitsPerEm);
            }
            fontDescriptor[PDFNames.Ascent] = new PDFCosNumber((double)ascent);
            fontDescriptor[PDFNames.Descent] = new PDFCosNumber((double)((int)((double)(firstTimer.TypoDescender * 1000) / (double)rootId.UnitsPerEm)));
            // Leading uses the value ReadOS2Table derived as ascender minus descender plus line
            // gap.
            fontDescriptor[PDFNames.Leading] = new PDFCosNumber((double)((int)((double)(firstTimer.TypoLeading * 1000) / (double)rootId.UnitsPerEm)));
            // StemV is not read from the font; a fixed 80 is written.
            fontDescriptor[PDFNames.StemV] = new PDFCosNumber(80.0);
            if (activeOptions != null)
            {
                fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(activeOptions.ItalicAngle);
            }
            else
            {
                fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(0.0);
            }
            // The bounding box keeps fractions, unlike the truncated metrics above.
            double[] fontBBox ={rootId.Bounds[0]*1000d/rootId.UnitsPerEm, rootId.Bounds[1]*1000d/rootId.UnitsPerEm, rootId.Bounds[2]*1000d/rootId.UnitsPerEm, rootId.Bounds[3]*1000d/rootId.UnitsPerEm};
            fontDescriptor[PDFNames.FontBBox] = new PDFCosArray(fontBBox);
            fontDescriptor[PDFNames.Flags] = new PDFCosNumber((double)NavigatePath);
            PDFCosDictionaryContainer font = new PDFCosDictionaryContainer();
            font[PDFNames.Type] = PDFNames.Font;
            font[PDFNames.Subtype] = PDFNames.TrueType;
            font[PDFNames.BaseFont] = new PDFCosName(prefix + fontName);
            font[PDFNames.Name] = new PDFCosName(prefix + fontName);
            // FirstChar 0 and LastChar 255 match the 256 entries of charWidths built by
            // ComputeCharWidths.
            font[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
            font[PDFNames.FirstChar] = new PDFCosNumber(0.0);
            font[PDFNames.LastChar] = new PDFCosNumber(255.0);
            PDFCosArray widths = new PDFCosArray(charWidths);
            font[PDFNames.Widths] = widths;
            font[PDFNames.FontDescriptor] = fontDescriptor;
            return font;
        }

        /// <summary>
        /// Builds a Type0 font with Identity-H encoding and one CIDFontType2 descendant whose
        /// FontDescriptor is built as in the simple form. With Identity-H and an Identity
        /// CIDToGIDMap, the two-byte codes in page content are used directly as glyph ids.
        /// </summary>
        private PDFCosDictionaryContainer CreateType0FontDictionary(string prefix)
        {
            PDFCosDictionaryContainer fontDescriptor = new PDFCosDictionaryContainer();
            fontDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            fontDescriptor[PDFNames.FontName] = new PDFCosName(prefix + fontName);
            fontDescriptor[PDFNames.CapHeight] = new PDFCosNumber((double)((int)((double)(firstTimer.CapHeight * 1000) / (double)rootId.UnitsPerEm)));
            int ascent = (int)((double)(firstTimer.TypoAscender * 1000) / (double)rootId.UnitsPerEm);
            if (ascent == 0)
            {
                ascent = (int)((double)(firstTimer.CapHeight * 1000) / (double)rootId.UnitsPerEm);
            }
            fontDescriptor[PDFNames.Ascent] = new PDFCosNumber((double)ascent);
            fontDescriptor[PDFNames.Descent] = new PDFCosNumber((double)((int)((double)(firstTimer.TypoDescender * 1000) / (double)rootId.UnitsPerEm)));
            fontDescriptor[PDFNames.Leading] = new PDFCosNumber((double)((int)((double)(firstTimer.TypoLeading * 1000) / (double)rootId.UnitsPerEm)));
            fontDescriptor[PDFNames.StemV] = new PDFCosNumber(80.0);
            if (activeOptions != null)
            {
                fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(activeOptions.ItalicAngle);
            }
            else
            {
                fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(0.0);
            }
            double[] fontBBox ={rootId.Bounds[0]*1000d/rootId.UnitsPerEm, rootId.Bounds[1]*1000d/rootId.UnitsPerEm, rootId.Bounds[2]*1000d/rootId.UnitsPerEm, rootId.Bounds[3]*1000d/rootId.UnitsPerEm};
            fontDescriptor[PDFNames.FontBBox] = new PDFCosArray(fontBBox);
            fontDescriptor[PDFNames.Flags] = new PDFCosNumber((double)NavigatePath);
            // Registry and Ordering come from RemoveWindow strings; Supplement is 0.
            PDFCosDictionary cidSystemInfo = new PDFCosDictionary();
            cidSystemInfo[PDFNames.Registry] = new PDFCosString(TextFileType.RemoveWindow(69371));
            cidSystemInfo[PDFNames.Ordering] = new PDFCosString(TextFileType.RemoveWindow(71792));
            cidSystemInfo[PDFNames.Supplement] = new PDFCosNumber(0.0);
            PDFCosDictionaryContainer cidFont = new PDFCosDictionaryContainer();
            cidFont[PDFNames.Type] = PDFNames.Font;
            cidFont[PDFNames.Subtype] = PDFNames.CIDFontType2;
            cidFont[PDFNames.BaseFont] = new PDFCosName(prefix + fontName);
            cidFont[PDFNames.CIDToGIDMap] = PDFNames.Identity;
            cidFont[PDFNames.CIDSystemInfo] = cidSystemInfo;
            cidFont[PDFNames.FontDescriptor] = fontDescriptor;
            cidFont[PDFNames.W] = new PDFCosArray();
            PDFCosDictionaryContainer type0Font = new PDFCosDictionaryContainer();
            type0Font[PDFNames.Type] = PDFNames.Font;
            type0Font[PDFNames.Subtype] = PDFNames.Type0;
            type0Font[PDFNames.BaseFont] = new PDFCosName(prefix + fontName);
            type0Font[PDFNames.Encoding] = PDFNames.IdentityH;
            PDFCosArray descendantFonts = new PDFCosArray();
            descendantFonts.Add(cidFont);
            type0Font[PDFNames.DescendantFonts] = descendantFonts;
            return type0Font;
        }

        /// <summary>
        /// Parses tables in an order the later ones depend on: head gives UnitsPerEm for every
        /// scaled value and for the OS/2 cap-height fallback, hhea gives the metric count hmtx
        /// needs, and maxp gives the glyph count post needs. It then loads the raw bytes of every
        /// table in rootData, which must be non-null.
        /// </summary>
        protected void DeleteAssembly()
        {
            ReadNameTable();
            ReadHeadTable();
            ReadHheaTable();
            ReadOS2Table();
            ReadHmtxTable();
            ReadMaxpTable();
            ReadPostTable();
            ReadCmapTable();
            // Raw bytes are loaded after parsing; entries that already hold bytes are left as they
            // are.
            foreach (KeyValuePair<string, DirectoryEntry> current in rootData)
            {
                LoadTableData(current.Key);
            }
        }

        /// <summary>
        /// Copies a table's raw bytes into its directory entry once; a missing entry or one that
        /// already has TableData is skipped.
        /// </summary>
        private void LoadTableData(string tableName)
        {
            DirectoryEntry directoryEntry = ChangeSolution(tableName);
            if (directoryEntry != null && directoryEntry.TableData == null)
            {
                // Offset and Length are unsigned; the casts take them to fit in long and int.
                versionEnabled.BaseStream.Seek((long)((ulong)directoryEntry.Offset), SeekOrigin.Begin);
                directoryEntry.TableData = versionEnabled.ReadBytes((int)directoryEntry.Length);
            }
        }

        /// <summary>
        /// Fills familyName from name record 1 and fontName from name record 6, taking the first
        /// record read for each, then applies the family-name fallback and strips a fixed substring
        /// from fontName.
        /// </summary>
        private void ReadNameTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(25380));
            if (directoryEntry != null)
            {
                // Skips the 2-byte format field to reach the record count.
                long position = messageLength.Seek((long)(directoryEntry.Offset + 2u), SeekOrigin.Begin);
                int count = (int)IncreasePartition(versionEnabled);
                int stringOffset = (int)IncreasePartition(versionEnabled);
                // Records are read into a flat array, six values each, so their strings can be
                // fetched afterwards by seeking without losing the place in the record list.
                int[] records = new int[count * 6];
                for (int i = 0; i < count; i++)
                {
                    int platformId = (int)IncreasePartition(versionEnabled);
                    int encodingId = (int)IncreasePartition(versionEnabled);
                    int languageId = (int)IncreasePartition(versionEnabled);
                    int nameId = (int)IncreasePartition(versionEnabled);
                    int length = (int)IncreasePartition(versionEnabled);
                    int offset = (int)IncreasePartition(versionEnabled);
                    records[6 * i] = platformId;
                    records[6 * i + 1] = encodingId;
                    records[6 * i + 2] = languageId;
                    records[6 * i + 3] = nameId;
                    records[6 * i + 4] = length;
                    records[6 * i + 5] = offset;
                }
                for (int j = 0; j < count; j++)
                {
                    int platformId = records[6 * j];
                    int nameId = records[6 * j + 3];
                    int length = records[6 * j + 4];
                    int offset = records[6 * j + 5];
                    string text = "";
                    // Each string lies at table offset + string storage offset + record offset.
                    long stringPosition = messageLength.Seek((long)(directoryEntry.Offset + stringOffset + offset), SeekOrigin.Begin);
                    byte[] nameBytes = versionEnabled.ReadBytes(length);
                    // Platforms 0 and 3 store UTF-16 big-endian text; an odd length cannot be
                    // UTF-16, so it and every other platform's text go through TestIcon instead.
                    if (platformId == 0 || platformId == 3)
                    {
                        text = ((length % 2 == 0) ? Encoding.BigEndianUnicode.GetString(nameBytes, 0, nameBytes.Length) : EditorInvoker.SaveBitmap.TestIcon(nameBytes, 0, nameBytes.Length));
                    }
                    else
                    {
                        text = EditorInvoker.SaveBitmap.TestIcon(nameBytes, 0, nameBytes.Length);
                    }
                    if (nameId == 1)
                    {
                        // Only the first matching record takes effect, because later ones see the
                        // field already changed from the placeholder.
                        if (familyName == TextFileType.RemoveWindow(71809))
                        {
                            familyName = text;
                        }
                    }
                    if (nameId == 6)
                    {
                        if (fontName == TextFileType.RemoveWindow(71809))
                        {
                            fontName = text;
                        }
                    }
                    // Stops scanning as soon as both names are known.
                    if (familyName != TextFileType.RemoveWindow(71809) && fontName != TextFileType.RemoveWindow(71809))
                    {
                        break;
                    }
                }
            }
            // Without a name record 6, fontName takes the family name.
            if (fontName == TextFileType.RemoveWindow(71809))
            {
                fontName = familyName;
            }
            // Removes every occurrence of the string from RemoveWindow(17205) from the font name.
            fontName = fontName.Replace(TextFileType.RemoveWindow(17205), "");
        }

        /// <summary>
        /// Parses head fields in file order. rootId is always created, so later code can read
        /// UnitsPerEm even when the table is missing.
        /// </summary>
        private void ReadHeadTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71824));
            rootId = new HeadTable();
            if (directoryEntry != null)
            {
                long position = messageLength.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                // Version and revision are 16.16 fixed values.
                rootId.Version = ViewPage(versionEnabled);
                rootId.FontRevision = ViewPage(versionEnabled);
                // Checksum adjustment and magic number are read only to advance the stream.
                HideAction(versionEnabled);
                uint magicNumber = HideAction(versionEnabled);
                rootId.Flags = IncreasePartition(versionEnabled);
                rootId.UnitsPerEm = IncreasePartition(versionEnabled);
                // Created and modified dates are each stored as two 32-bit halves.
                rootId.Created1 = (int)HideAction(versionEnabled);
                rootId.Created2 = (int)HideAction(versionEnabled);
                rootId.Modified1 = (int)HideAction(versionEnabled);
                rootId.Modified2 = (int)HideAction(versionEnabled);
                // xMin, yMin, xMax, yMax in font units, later scaled for FontBBox.
                rootId.Bounds = new double[4];
                rootId.Bounds[0] = (double)IncreaseGroup(versionEnabled);
                rootId.Bounds[1] = (double)IncreaseGroup(versionEnabled);
                rootId.Bounds[2] = (double)IncreaseGroup(versionEnabled);
                rootId.Bounds[3] = (double)IncreaseGroup(versionEnabled);
                // Bit 0 of macStyle is bold and bit 1 italic, as NavigatePath reads them.
                rootId.MacStyle = IncreasePartition(versionEnabled);
                // Read and discarded to keep the stream in step.
                ushort lowestRecPPEM = IncreasePartition(versionEnabled);
                short fontDirectionHint = IncreaseGroup(versionEnabled);
                // 0 selects short glyph offsets and 1 long ones; see ReadLocaTable.
                rootId.IndexToLocFormat = IncreaseGroup(versionEnabled);
                rootId.GlyphDataFormat = IncreaseGroup(versionEnabled);
                // A Tag of 0 ends use of the stream: it is disposed, both fields are cleared, and
                // this method returns at once.
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                    return;
                }
            }
            else
            {
                // Default units per em so scaling divides by a nonzero value when the table is
                // absent.
                rootId.UnitsPerEm = 2048;
            }
        }

        /// <summary>
        /// Reads hhea metrics only when the version reads as 1.0 within 0.001; otherwise
        /// generatorEnabled exists with its fields untouched. Metric fields are scaled to 1000
        /// units by integer division, and caret fields are kept raw.
        /// </summary>
        private void ReadHheaTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71833));
            if (directoryEntry != null)
            {
                generatorEnabled = new HheaTable();
                long position = versionEnabled.BaseStream.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                if (Math.Abs(ViewPage(versionEnabled) - 1.0) < 0.001)
                {
                    // Example: Ascender 1854 at 2048 units per em gives 1854000 / 2048 = 905.
                    generatorEnabled.Ascender = (int)IncreaseGroup(versionEnabled) * 1000 / rootId.UnitsPerEm;
                    generatorEnabled.Descender = (int)IncreaseGroup(versionEnabled) * 1000 / rootId.UnitsPerEm;
                    generatorEnabled.LineGap = (int)IncreaseGroup(versionEnabled) * 1000 / rootId.UnitsPerEm;
                    generatorEnabled.AdvanceWidthMax = (int)IncreasePartition(versionEnabled) * 1000 / rootId.UnitsPerEm;
                    generatorEnabled.MinLeftSideBearing = (int)IncreaseGroup(versionEnabled) * 1000 / rootId.UnitsPerEm;
                    generatorEnabled.MinRightSideBearing = (int)IncreaseGroup(versionEnabled) * 1000 / rootId.UnitsPerEm;
                    generatorEnabled.XMaxExtent = (int)IncreaseGroup(versionEnabled) * 1000 / rootId.UnitsPerEm;
                    generatorEnabled.CaretSlopRise = IncreaseGroup(versionEnabled);
                    generatorEnabled.CaretSlopRun = IncreaseGroup(versionEnabled);
                    generatorEnabled.CaretOffset = IncreaseGroup(versionEnabled);
                    // Reserved words and metricDataFormat are read only to reach numberOfHMetrics.
                    short reserved1 = IncreaseGroup(versionEnabled);
                    short reserved2 = IncreaseGroup(versionEnabled);
                    short reserved3 = IncreaseGroup(versionEnabled);
                    short reserved4 = IncreaseGroup(versionEnabled);
                    short metricDataFormat = IncreaseGroup(versionEnabled);
                    // NumberOfHMetrics sizes the arrays in ReadHmtxTable, so this table must be
                    // read first.
                    generatorEnabled.NumberOfHMetrics = IncreasePartition(versionEnabled);
                }
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                }
            }
        }

        /// <summary>
        /// Reads one advance width and left side bearing per hMetric entry; requires
        /// generatorEnabled from ReadHheaTable. Glyphs beyond NumberOfHMetrics have no entry here,
        /// and DeleteNetwork and OrderPage give them the last width.
        /// </summary>
        private void ReadHmtxTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71842));
            if (directoryEntry != null)
            {
                containerEnabled = new HmtxTable();
                long position = versionEnabled.BaseStream.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                containerEnabled.Widths = new ushort[(int)generatorEnabled.NumberOfHMetrics];
                containerEnabled.AdvanceWidth = new ushort[(int)generatorEnabled.NumberOfHMetrics];
                for (int i = 0; i < containerEnabled.Widths.Length; i++)
                {
                    ushort advanceWidth = IncreasePartition(versionEnabled);
                    // Rounded to nearest: advance 1139 at 2048 gives 556.15 + 0.5, truncated to
                    // 556.
                    containerEnabled.Widths[i] = (ushort)((double)advanceWidth * 1000.0 / (double)rootId.UnitsPerEm + 0.5);
                    containerEnabled.AdvanceWidth[i] = advanceWidth;
                    // Left side bearing is read to reach the next entry and then dropped.
                    short leftSideBearing = IncreaseGroup(versionEnabled);
                }
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                }
            }
        }

        /// <summary>
        /// Reads OS/2 fields up to the version-dependent tail. Version 0 leaves the code page
        /// ranges at 0, and below version 2 the cap height is set to 70% of the em, e.g. 0.7 * 2048
        /// = 1433.6, stored as 1433.
        /// </summary>
        private void ReadOS2Table()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71851));
            if (directoryEntry != null)
            {
                firstTimer = new OS2Table();
                messageLength.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                ushort version = IncreasePartition(versionEnabled);
                firstTimer.AvgCharWidth = IncreaseGroup(versionEnabled);
                firstTimer.WeightClass = IncreasePartition(versionEnabled);
                firstTimer.WidthClass = IncreasePartition(versionEnabled);
                firstTimer.Type = IncreaseGroup(versionEnabled);
                firstTimer.SubscriptXSize = IncreaseGroup(versionEnabled);
                firstTimer.SubscriptYSize = IncreaseGroup(versionEnabled);
                firstTimer.SubscriptXOffset = IncreaseGroup(versionEnabled);
                firstTimer.SubscriptYOffset = IncreaseGroup(versionEnabled);
                firstTimer.SuperscriptXSize = IncreaseGroup(versionEnabled);
                firstTimer.SuperscriptYSize = IncreaseGroup(versionEnabled);
                firstTimer.SuperscriptXOffset = IncreaseGroup(versionEnabled);
                firstTimer.SuperscriptYOffset = IncreaseGroup(versionEnabled);
                firstTimer.StrikeoutSize = IncreaseGroup(versionEnabled);
                firstTimer.StrikeoutPosition = IncreaseGroup(versionEnabled);
                firstTimer.FamilyClass = IncreaseGroup(versionEnabled);
                firstTimer.Panose = versionEnabled.ReadBytes(10);
                // Skips the four 32-bit Unicode range fields between PANOSE and the vendor id.
                long position = messageLength.Seek(16L, SeekOrigin.Current);
                firstTimer.VendorID = versionEnabled.ReadBytes(4);
                firstTimer.Selection = IncreasePartition(versionEnabled);
                firstTimer.FirstCharIndex = IncreasePartition(versionEnabled);
                firstTimer.LastCharIndex = IncreasePartition(versionEnabled);
                firstTimer.TypoAscender = IncreaseGroup(versionEnabled);
                firstTimer.TypoDescender = IncreaseGroup(versionEnabled);
                firstTimer.TypoLineGap = IncreaseGroup(versionEnabled);
                // Descender is negative, so this adds its magnitude. Example: 1491 - (-431) + 307
                // = 2229.
                firstTimer.TypoLeading = (short)(firstTimer.TypoAscender - firstTimer.TypoDescender + firstTimer.TypoLineGap);
                firstTimer.WinAscent = IncreasePartition(versionEnabled);
                firstTimer.WinDescent = IncreasePartition(versionEnabled);
                firstTimer.CodePageRange1 = 0;
                firstTimer.CodePageRange2 = 0;
                if (version > 0)
                {
                    firstTimer.CodePageRange1 = (int)HideAction(versionEnabled);
                    firstTimer.CodePageRange2 = (int)HideAction(versionEnabled);
                }
                // Version 2 and later carry xHeight and capHeight, and the method returns before
                // the cap-height fallback.
                if (version > 1)
                {
                    firstTimer.XHeight = IncreaseGroup(versionEnabled);
                    firstTimer.CapHeight = IncreaseGroup(versionEnabled);
                    return;
                }
                firstTimer.CapHeight = (int)(0.7 * (double)rootId.UnitsPerEm);
            }
        }

        /// <summary>
        /// Reads the version and the glyph count that sizes post names, glyph offsets and glyph
        /// outlines.
        /// </summary>
        private void ReadMaxpTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71860));
            if (directoryEntry != null)
            {
                addressCount = new MaxpTable();
                long position = messageLength.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                addressCount.Version = ViewPage(versionEnabled);
                addressCount.NumGlyphs = IncreasePartition(versionEnabled);
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                }
            }
        }

        /// <summary>
        /// Reads NumGlyphs + 1 glyph offsets so each glyph's length is the next offset minus its
        /// own; requires addressCount and rootId.
        /// </summary>
        private void ReadLocaTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71869));
            if (directoryEntry != null)
            {
                parentData = new int[(int)(addressCount.NumGlyphs + 1u)];
                long position = messageLength.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                if (rootId.IndexToLocFormat == 0)
                {
                    for (int i = 0; i < parentData.Length; i++)
                    {
                        // Short format stores half the byte offset: a stored 256 becomes 512.
                        parentData[i] = (int)IncreasePartition(versionEnabled) * 2;
                    }
                }
                else if (rootId.IndexToLocFormat == 1)
                {
                    for (int j = 0; j < parentData.Length; j++)
                    {
                        // Long format stores byte offsets directly.
                        parentData[j] = (int)HideAction(versionEnabled);
                    }
                }
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                }
            }
        }

        /// <summary>
        /// Parses every glyph outline from parentData offsets, so ReadLocaTable must run first;
        /// zero-length glyphs stay null. A contour count of zero or less is parsed as a composite
        /// glyph, otherwise as a simple glyph with flags and delta-encoded coordinates.
        /// </summary>
        private void ReadGlyfTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71878));
            if (directoryEntry != null)
            {
                dataLength = new GlyfTable[(int)addressCount.NumGlyphs];
                for (int i = 0; i < dataLength.Length; i++)
                {
                    int glyphOffset = parentData[i];
                    // Reading i + 1 works because parentData has one more entry than there are
                    // glyphs.
                    if (parentData[i + 1] - glyphOffset > 0)
                    {
                        GlyfTable glyfTable = new GlyfTable();
                        dataLength[i] = glyfTable;
                        long position = messageLength.Seek(glyphOffset + directoryEntry.Offset, SeekOrigin.Begin);
                        short contourCount = IncreaseGroup(versionEnabled);
                        glyfTable.XMin = IncreaseGroup(versionEnabled);
                        glyfTable.YMin = IncreaseGroup(versionEnabled);
                        glyfTable.XMax = IncreaseGroup(versionEnabled);
                        glyfTable.YMax = IncreaseGroup(versionEnabled);
                        // Components are read until one lacks flag bit 32, the more-components
                        // bit.
                        if (contourCount <= 0)
                        {
                            int componentFlags = 0;
                            glyfTable.NumberOfContours = 0;
                            List<CompositeGlyph> list = new List<CompositeGlyph>();
                            CompositeGlyph compositeGlyph = null;
                            do
                            {
                                compositeGlyph = new CompositeGlyph();
                                list.Add(compositeGlyph);
                                componentFlags = (int)IncreasePartition(versionEnabled);
                                compositeGlyph.Flags = componentFlags;
                                compositeGlyph.GlyphIndex = IncreasePartition(versionEnabled);
                                compositeGlyph.XScale = 1.0;
                                compositeGlyph.YScale = 1.0;
                                // Flag bit 1 means the two arguments are signed 16-bit words;
                                // otherwise each is one byte.
                                if ((componentFlags & 1) == 1)
                                {
                                    compositeGlyph.Argument1 = (int)IncreaseGroup(versionEnabled);
                                    compositeGlyph.Argument2 = (int)IncreaseGroup(versionEnabled);
                                }
                                else
                                {
                                    compositeGlyph.Argument1 = (int)ListView(versionEnabled);
                                    compositeGlyph.Argument2 = (int)ListView(versionEnabled);
                                }
                                // Bit 8 gives one uniform scale, bit 64 separate x and y scales,
                                // bit 128 a full 2x2 matrix; each value is a 2.14 fixed number
                                // read by QuoteStream. Without any of them both scales stay 1.0.
                                if ((componentFlags & 8) == 8)
                                {
                                    compositeGlyph.XScale = QuoteStream(versionEnabled);
                                    compositeGlyph.YScale = compositeGlyph.XScale;
                                }
                                else if ((componentFlags & 64) == 64)
                                {
                                    compositeGlyph.XScale = QuoteStream(versionEnabled);
                                    compositeGlyph.YScale = QuoteStream(versionEnabled);
                                }
                                else if ((componentFlags & 128) == 128)
                                {
                                    compositeGlyph.XScale = QuoteStream(versionEnabled);
                                    compositeGlyph.Scale01 = QuoteStream(versionEnabled);
                                    compositeGlyph.Scale10 = QuoteStream(versionEnabled);
                                    compositeGlyph.YScale = QuoteStream(versionEnabled);
                                }
                            }
                            while ((componentFlags & 32) != 0);
                            // Components are stored in file order.
                            glyfTable.Composites = list.ToArray();
                        }
                        else
                        {
                            glyfTable.NumberOfContours = (int)contourCount;
                            glyfTable.EndPtsOfContours = new ushort[(int)contourCount];
                            for (int j = 0; j < (int)contourCount; j++)
                            {
                                glyfTable.EndPtsOfContours[j] = IncreasePartition(versionEnabled);
                            }
                            // Hinting instructions are skipped by seeking past their length.
                            ushort instructionLength = IncreasePartition(versionEnabled);
                            long instructionsEnd = messageLength.Seek((long)instructionLength, SeekOrigin.Current);
                            // The last contour's end index plus one is the point count; end points
                            // {3, 9} give 10 points.
                            int pointCount = (int)(glyfTable.EndPtsOfContours[(int)(contourCount - 1)] + 1);
                            glyfTable.Points = new PDFPoint[pointCount];
                            glyfTable.Flags = new byte[pointCount];
                            int k = 0;
                            // Flag bit 8 means the next byte is a repeat count; the flag is copied
                            // to that many following points, stopping at pointCount.
                            while (k < pointCount)
                            {
                                byte flag = ListView(versionEnabled);
                                glyfTable.Flags[k] = flag;
                                if ((flag & 8) == 8)
                                {
                                    byte repeatCount = ListView(versionEnabled);
                                    for (int l = 0; l < (int)repeatCount && k + 1 < pointCount; l++)
                                    {
                                        k++;
                                        glyfTable.Flags[k] = flag;
                                    }
                                }
                                k++;
                            }
                            // Coordinates are stored as deltas, so x and y accumulate from 0
                            // across points.
                            int x = 0;
                            int y = 0;
                            k = 0;
                            while (k < pointCount)
                            {
                                byte xFlag = glyfTable.Flags[k];
                                // Bit 2 means a one-byte x delta whose sign comes from bit 16:
                                // flag 0x12 with byte 5 adds 5, flag 0x02 with byte 5 subtracts 5.
                                // Without bit 2, bit 16 keeps the previous x, and otherwise a
                                // signed 16-bit delta follows.
                                if ((xFlag & 2) == 2)
                                {
                                    if ((xFlag & 16) == 16)
                                    {
                                        x += (int)ListView(versionEnabled);
                                    }
                                    else
                                    {
                                        x -= (int)ListView(versionEnabled);
                                    }
                                }
                                else if ((xFlag & 16) == 0)
                                {
                                    x += (int)IncreaseGroup(versionEnabled);
                                }
                                glyfTable.Points[k].X = (double)x;
                                k++;
                            }
                            k = 0;
                            while (k < pointCount)
                            {
                                byte yFlag = glyfTable.Flags[k];
                                // Same scheme for y, with bits 4 and 32.
                                if ((yFlag & 4) == 4)
                                {
                                    if ((yFlag & 32) == 32)
                                    {
                                        y += (int)ListView(versionEnabled);
                                    }
                                    else
                                    {
                                        y -= (int)ListView(versionEnabled);
                                    }
                                }
                                else if ((yFlag & 32) == 0)
                                {
                                    y += (int)IncreaseGroup(versionEnabled);
                                }
                                glyfTable.Points[k].Y = (double)y;
                                k++;
                            }
                        }
                    }
                }
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                }
            }
        }

        /// <summary>
        /// Reads the post header and glyph names. GlyphNames is sized from addressCount, so
        /// ReadMaxpTable must run first, and starts filled with empty strings so unnamed glyphs
        /// compare as "".
        /// </summary>
        private void ReadPostTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71887));
            if (directoryEntry != null)
            {
                activeOptions = new PostTable();
                activeOptions.GlyphNames = new string[(int)addressCount.NumGlyphs];
                for (int i = 0; i < activeOptions.GlyphNames.Length; i++)
                {
                    activeOptions.GlyphNames[i] = "";
                }
                messageLength.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                activeOptions.Version = ViewPage(versionEnabled);
                activeOptions.ItalicAngle = ViewPage(versionEnabled);
                activeOptions.UnderlinePosition = IncreaseGroup(versionEnabled);
                activeOptions.UnderlineThickness = IncreaseGroup(versionEnabled);
                // isFixedPitch is a 32-bit field; NavigatePath treats any nonzero value as fixed
                // pitch.
                activeOptions.IsFixedPitch = HideAction(versionEnabled);
                // Memory-use fields are read only to advance.
                uint minMemType42 = HideAction(versionEnabled);
                HideAction(versionEnabled);
                uint minMemType1 = HideAction(versionEnabled);
                uint maxMemType1 = HideAction(versionEnabled);
                if (activeOptions.Version == 1.0)
                {
                    // Version 1 names glyphs in order from the 258 built-in names, limited by the
                    // glyph count.
                    uint nameCount = (addressCount.NumGlyphs > 258u) ? 258u : addressCount.NumGlyphs;
                    for (int j = 0; j < (long)((ulong)nameCount); j++)
                    {
                        activeOptions.GlyphNames[j] = cancelCache[j];
                    }
                }
                else if (activeOptions.Version == 2.0)
                {
                    // The index count is capped to NumGlyphs so writes stay inside GlyphNames.
                    uint glyphCount = (uint)IncreasePartition(versionEnabled);
                    if (glyphCount > addressCount.NumGlyphs)
                    {
                        glyphCount = addressCount.NumGlyphs;
                    }
                    int customNameCount = 0;
                    for (int k = 0; k < (long)((ulong)glyphCount); k++)
                    {
                        // Indices 0 to 257 pick a built-in name; higher ones point into the
                        // strings after the index array. Those get a placeholder of
                        // RemoveWindow(71896) plus index - 258, and customNameCount tracks the
                        // highest such index minus 257; example: index 260 stores the prefix with
                        // "2" and raises the count to at least 3.
                        int nameIndex = (int)IncreasePartition(versionEnabled);
                        if (nameIndex >= 0 && nameIndex <= 257)
                        {
                            activeOptions.GlyphNames[k] = cancelCache[nameIndex];
                        }
                        if (nameIndex > 257)
                        {
                            activeOptions.GlyphNames[k] = TextFileType.RemoveWindow(71896) + (nameIndex - 258).ToString();
                            if (nameIndex - 257 > customNameCount)
                            {
                                customNameCount = nameIndex - 257;
                            }
                        }
                    }
                    string[] customNames = new string[customNameCount];
                    for (int l = 0; l < customNameCount; l++)
                    {
                        // Stops at the end of the table, so a short string area leaves the
                        // remaining slots null.
                        if (versionEnabled.BaseStream.Position >= (long)((ulong)(directoryEntry.Offset + directoryEntry.Length)))
                        {
                            break;
                        }
                        // Each custom name is a length byte followed by that many bytes.
                        int nameLength = (int)ListView(versionEnabled);
                        byte[] data = versionEnabled.ReadBytes(nameLength);
                        customNames[l] = EditorInvoker.SaveBitmap.TestIcon(data, 0, data.Length);
                    }
                    // Placeholders are resolved in a second pass because the custom names can only
                    // be read after all indices.
                    for (int m = 0; m < activeOptions.GlyphNames.Length; m++)
                    {
                        if (activeOptions.GlyphNames[m].StartsWith(TextFileType.RemoveWindow(71896)))
                        {
                            try
                            {
                                // Substring(4) takes the digits after the placeholder prefix; any
                                // parse or range failure falls back to the first custom name.
                                int customIndex = int.Parse(activeOptions.GlyphNames[m].Substring(4));
                                activeOptions.GlyphNames[m] = customNames[customIndex];
                                continue;
                            }
                            catch
                            {
                                activeOptions.GlyphNames[m] = customNames[0];
                                continue;
                            }
                        }
                    }
                }
                else if (activeOptions.Version == 2.5)
                {
                    uint glyphCount = (uint)IncreasePartition(versionEnabled);
                    if (glyphCount > addressCount.NumGlyphs)
                    {
                        glyphCount = addressCount.NumGlyphs;
                    }
                    for (int n = 0; n < (long)((ulong)glyphCount); n++)
                    {
                        // Version 2.5 stores a one-byte offset per glyph, added to the glyph index
                        // to pick a built-in name; results outside 1 to 257 leave the name empty.
                        int nameIndex = (int)ListView(versionEnabled) + n;
                        if (nameIndex > 0 && nameIndex <= 257)
                        {
                            activeOptions.GlyphNames[n] = cancelCache[nameIndex];
                        }
                    }
                }
                else if (activeOptions.Version == 3.0)
                {
                    // Version 3 carries no names, so RemoveDeployment finds nothing.
                    activeOptions.GlyphNames = new string[0];
                }
                // As in the other readers, a Tag of 0 disposes the stream and clears both fields.
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                }
            }
        }

        /// <summary>
        /// Reads the cmap encoding records, then each subtable's map from character code to glyph
        /// id. Formats 0, 4 and 6 are decoded into EncodingMap; other formats leave the record with
        /// only its format and language.
        /// </summary>
        private void ReadCmapTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71905));
            if (directoryEntry != null)
            {
                lineID = new CmapTable();
                long position = versionEnabled.BaseStream.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                lineID.Version = (int)IncreasePartition(versionEnabled);
                lineID.NumTables = IncreasePartition(versionEnabled);
                // Each record's offset is relative to the start of this table.
                lineID.EncodingRecords = new EncodingRecord[(int)lineID.NumTables];
                for (int r = 0; (long)r < (long)((ulong)lineID.NumTables); r++)
                {
                    lineID.EncodingRecords[r] = new EncodingRecord();
                    lineID.EncodingRecords[r].PlatformID = IncreasePartition(versionEnabled);
                    lineID.EncodingRecords[r].EncodingID = IncreasePartition(versionEnabled);
                    lineID.EncodingRecords[r].Offset = (int)HideAction(versionEnabled);
                }
                // All records are read first because each subtable lies elsewhere in the table and
                // reading it seeks away from the record list.
                for (int t = 0; (long)t < (long)((ulong)lineID.NumTables); t++)
                {
                    long subtablePosition = messageLength.Seek((long)directoryEntry.Offset + lineID.EncodingRecords[t].Offset, SeekOrigin.Begin);
                    lineID.EncodingRecords[t].Format = IncreasePartition(versionEnabled);
                    int length = (int)IncreasePartition(versionEnabled);
                    lineID.EncodingRecords[t].Language = IncreasePartition(versionEnabled);
                    ushort format = lineID.EncodingRecords[t].Format;
                    switch (format)
                    {
                        case 0:
                            {
                                // Format 0 is 256 one-byte glyph ids indexed by code.
                                for (ushort code = 0; (long)code < 256L; code += 1)
                                {
                                    lineID.EncodingRecords[t].EncodingMap[(int)code] = (int)ListView(versionEnabled);
                                }
                                continue;
                            }
                        case 4:
                            {
                                // The file stores the segment count times 2.
                                ushort segCount = (ushort)(IncreasePartition(versionEnabled) / 2);
                                ushort searchRange = IncreasePartition(versionEnabled);
                                // entrySelector is read and discarded.
                                IncreasePartition(versionEnabled);
                                ushort rangeShift = IncreasePartition(versionEnabled);
                                ushort[] startCodes = new ushort[(int)segCount];
                                ushort[] endCodes = new ushort[(int)segCount];
                                int[] idDeltas = new int[(int)segCount];
                                ushort[] idRangeOffsets = new ushort[(int)segCount];
                                for (int i = 0; i < (int)segCount; i++)
                                {
                                    endCodes[i] = IncreasePartition(versionEnabled);
                                }
                                // Reserved pad word between the end and start code arrays.
                                IncreasePartition(versionEnabled);
                                ushort mappedCount = 0;
                                for (int j = 0; j < (int)segCount; j++)
                                {
                                    startCodes[j] = IncreasePartition(versionEnabled);
                                    if (endCodes[j] != 65535)
                                    {
                                        mappedCount = (ushort)((int)mappedCount + (int)(endCodes[j] - startCodes[j] + 1));
                                    }
                                }
                                for (int k = 0; k < (int)segCount; k++)
                                {
                                    idDeltas[k] = (int)IncreaseGroup(versionEnabled);
                                }
                                for (int l = 0; l < (int)segCount; l++)
                                {
                                    idRangeOffsets[l] = IncreasePartition(versionEnabled);
                                }
                                // Subtable length minus the 16-byte header (seven words plus the
                                // pad) and the four segment arrays (8 bytes per segment) leaves
                                // the glyph-id array. Example: length 1000 with 20 segments gives
                                // 1000 - 176 = 824 bytes, 412 ids; negative results become 0.
                                length -= (int)(segCount * 8 + 16);
                                if (length < 0)
                                {
                                    length = 0;
                                }
                                ushort[] glyphIds = new ushort[length / 2];
                                for (int m = 0; m < glyphIds.Length; m++)
                                {
                                    glyphIds[m] = IncreasePartition(versionEnabled);
                                }
                                int mapped = 0;
                                for (int s = 0; s < (int)segCount; s++)
                                {
                                    // The segment ending at 65535 is skipped, so that final code
                                    // stays unmapped.
                                    if (endCodes[s] != 65535)
                                    {
                                        for (int code = (int)startCodes[s]; code <= (int)endCodes[s]; code++)
                                        {
                                            ushort glyph = 0;
                                            if (idRangeOffsets[s] > 0)
                                            {
                                                // For a nonzero idRangeOffset the slot is found
                                                // relative to the glyph-id array that follows the
                                                // four segment arrays: the offset is halved into
                                                // ushort units, segCount+1 is removed (the remaining
                                                // idRangeOffset entries plus the reserved pad word),
                                                // and the code's distance from startCode is added.
                                                // idDelta is added to the looked-up glyph id;
                                                // slots outside the array leave glyph 0.
                                                int glyphIndex = ((idRangeOffsets[s] + (s + 1) * 2) / 2 - ((int)segCount + 1) + (code - (int)startCodes[s])) % 65536;
                                                // A zero slot keeps glyph 0 instead of receiving the
                                                // delta.
                                                if (glyphIndex >= 0 && glyphIndex < glyphIds.Length && glyphIds[glyphIndex] != 0)
                                                {
                                                    glyph = (ushort)((glyphIds[glyphIndex] + idDeltas[s]) % 65536);
                                                }
                                            }
                                            else
                                            {
                                                // Example: code 65 with delta -29 gives 36; code 10
                                                // gives -19, which the ushort cast wraps to 65517.
                                                glyph = (ushort)((code + idDeltas[s]) % 65536);
                                            }
                                            lineID.EncodingRecords[t].EncodingMap[code] = (int)glyph;
                                            // Codes 0xF001 to 0xF8FF also get an alias under their
                                            // low byte when that key is free, so a symbol font
                                            // mapped at 0xF041 answers for code 0x41.
                                            if (code >= 61441 && code < 63744)
                                            {
                                                ushort key = (ushort)(code & 255);
                                                if (!lineID.EncodingRecords[t].EncodingMap.ContainsKey((int)key))
                                                {
                                                    lineID.EncodingRecords[t].EncodingMap[(int)key] = (int)glyph;
                                                }
                                            }
                                            mapped++;
                                        }
                                    }
                                }
                                continue;
                            }
                        // Format 6 breaks out of the switch to the trimmed-array read below; every
                        // other unhandled format skips to the next record.
                        case 6:
                            break;
                        default:
                            continue;
                    }
                    // Format 6 holds firstCode, entryCount, then one glyph id per consecutive
                    // code.
                    ushort firstCode = IncreasePartition(versionEnabled);
                    ushort entryCount = IncreasePartition(versionEnabled);
                    for (ushort entry = 0; entry < entryCount; entry += 1)
                    {
                        // The ushort cast wraps code keys past 65535 back to 0.
                        lineID.EncodingRecords[t].EncodingMap[(int)(ushort)(entry + firstCode)] = (int)IncreasePartition(versionEnabled);
                    }
                }
                if (directoryEntry.Tag == 0u)
                {
                    messageLength.Dispose();
                    messageLength = null;
                    versionEnabled = null;
                }
            }
        }

        /// <summary>
        /// Returns the first cmap record with the given platform and encoding, or null when none
        /// matches or no cmap was read.
        /// </summary>
        protected EncodingRecord UncheckComponent(ushort platformId, ushort encodingId)
        {
            if (lineID != null)
            {
                for (int i = 0; i < lineID.EncodingRecords.Length; i++)
                {
                    if (lineID.EncodingRecords[i].PlatformID == platformId && lineID.EncodingRecords[i].EncodingID == encodingId)
                    {
                        return lineID.EncodingRecords[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first cmap record whose platform and encoding are not in the list, which
        /// holds flat pairs as platform, encoding, platform, encoding; null if every record is
        /// excluded or no cmap was read.
        /// </summary>
        protected EncodingRecord ExitDirectory(ushort[] excludedPairs)
        {
            if (lineID != null)
            {
                for (int i = 0; i < lineID.EncodingRecords.Length; i++)
                {
                    bool excluded = false;
                    for (int j = 0; j < excludedPairs.Length; j += 2)
                    {
                        if (lineID.EncodingRecords[i].PlatformID == excludedPairs[j] && lineID.EncodingRecords[i].EncodingID == excludedPairs[j + 1])
                        {
                            excluded = true;
                        }
                    }
                    if (!excluded)
                    {
                        return lineID.EncodingRecords[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the kerning version and subtable count into a new ResourceLoader, adding one
        /// parsed subtable per count.
        /// </summary>
        private void ReadKernTable()
        {
            DirectoryEntry directoryEntry = ChangeSolution(TextFileType.RemoveWindow(71914));
            if (directoryEntry != null)
            {
                long position = versionEnabled.BaseStream.Seek((long)directoryEntry.Offset, SeekOrigin.Begin);
                uriCache = new ResourceLoader();
                uriCache.cancelCache = (int)IncreasePartition(versionEnabled);
                ushort subtableCount = IncreasePartition(versionEnabled);
                for (int i = 0; i < (int)subtableCount; i++)
                {
                    NodeTable item = ReadKernSubtable();
                    uriCache.messageLength.Add(item);
                }
            }
        }

        /// <summary>
        /// Reads one kerning subtable header and, for format 0, its pairs scaled to 1000 units per
        /// em.
        /// </summary>
        private NodeTable ReadKernSubtable()
        {
            NodeTable nodeTable = new NodeTable();
            nodeTable.cancelCache = IncreasePartition(versionEnabled);
            nodeTable.messageLength = IncreasePartition(versionEnabled);
            ushort coverage = IncreasePartition(versionEnabled);
            // Coverage bits 1, 2, 4 and 8 become four flags; the high byte is the subtable format.
            nodeTable.versionEnabled = ((coverage & 1) == 1);
            nodeTable.optionsHeader = ((coverage & 2) == 2);
            nodeTable.childName = ((coverage & 4) == 4);
            nodeTable.parentCaption = ((coverage & 8) == 8);
            nodeTable.pathList = (byte)(coverage >> 8);
            if (nodeTable.pathList == 0)
            {
                // The pair count is capped by what the declared length can hold: 6-byte subtable
                // header, 8-byte format 0 header, 6 bytes per pair. Example: length 614 allows
                // (614 - 14) / 6 = 100 pairs.
                ushort maxPairs = (ushort)(((int)nodeTable.messageLength - 6 - 8) / 6);
                ushort pairCount = versionEnabled.ReadUInt16();
                if (pairCount > maxPairs)
                {
                    pairCount = maxPairs;
                }
                // Skips searchRange, entrySelector and rangeShift.
                long position = versionEnabled.BaseStream.Seek(6L, SeekOrigin.Current);
                for (int i = 0; i < (int)pairCount; i++)
                {
                    ushort left = IncreasePartition(versionEnabled);
                    ushort right = IncreasePartition(versionEnabled);
                    short value = IncreaseGroup(versionEnabled);
                    // Example: -120 at 2048 units gives -120000 / 2048 = -58.6, truncated toward
                    // zero to -58.
                    value = (short)((int)value * 1000 / rootId.UnitsPerEm);
                    // Key packs the left glyph high and the right glyph low, matching
                    // PublishAction.
                    nodeTable.categoryHandle[(uint)((uint)left << 16) + (uint)right] = value;
                }
            }
            return nodeTable;
        }

        /// <summary>
        /// Returns a glyph's advance in 1000-unit space: -1 (no glyph) gives 750, glyphs past the
        /// metrics table reuse the last width, and an empty table gives 750. Requires
        /// containerEnabled.
        /// </summary>
        internal int DeleteNetwork(int glyph)
        {
            if (glyph == -1)
            {
                return 750;
            }
            if (glyph >= containerEnabled.Widths.Length)
            {
                if (containerEnabled.Widths.Length != 0)
                {
                    return (int)containerEnabled.Widths[containerEnabled.Widths.Length - 1];
                }
                return 750;
            }
            else
            {
                return (int)containerEnabled.Widths[glyph];
            }
        }

        /// <summary>
        /// Same lookup as DeleteNetwork in raw font units, with 1536 in place of 750. Example:
        /// glyph 1000 in a font with 900 metrics returns entry 899.
        /// </summary>
        internal ushort OrderPage(int glyph)
        {
            if (glyph == -1)
            {
                return 1536;
            }
            if (glyph >= containerEnabled.AdvanceWidth.Length)
            {
                if (containerEnabled.AdvanceWidth.Length != 0)
                {
                    return containerEnabled.AdvanceWidth[containerEnabled.AdvanceWidth.Length - 1];
                }
                return 1536;
            }
            else
            {
                return containerEnabled.AdvanceWidth[glyph];
            }
        }

        /// <summary>
        /// Finds a character's glyph id by trying cmap subtables in turn: (3,1), (3,0), (1,0),
        /// (0,3), then any other record. Returns -1 when none maps it.
        /// </summary>
        internal int RebuildPage(char c)
        {
            int glyph = -1;
            EncodingRecord unicodeRecord = UncheckComponent(3, 1);
            if (unicodeRecord != null)
            {
                if (unicodeRecord.EncodingMap.ContainsKey((int)c))
                {
                    glyph = unicodeRecord.EncodingMap[(int)c];
                }
                else if (c < 'Ā')
                {
                    // For a character below U+0100 missing from (3,1), ExtractPciture supplies a
                    // replacement whose first character is looked up instead.
                    char[] converted = EditorInvoker.SaveBitmap.ExtractPciture(c);
                    if (unicodeRecord.EncodingMap.ContainsKey((int)converted[0]))
                    {
                        glyph = unicodeRecord.EncodingMap[(int)converted[0]];
                    }
                }
            }
            if (glyph == -1)
            {
                // (3,0) is tried only when (3,1) gave nothing; the low-byte aliases made in
                // ReadCmapTable let plain codes find symbol glyphs here.
                EncodingRecord symbolRecord = UncheckComponent(3, 0);
                if (symbolRecord != null && symbolRecord.EncodingMap.ContainsKey((int)c))
                {
                    glyph = symbolRecord.EncodingMap[(int)c];
                }
            }
            if (glyph == -1)
            {
                EncodingRecord macRecord = UncheckComponent(1, 0);
                if (macRecord != null && macRecord.EncodingMap.ContainsKey((int)c))
                {
                    glyph = macRecord.EncodingMap[(int)c];
                }
            }
            if (glyph == -1)
            {
                EncodingRecord unicodePlatformRecord = UncheckComponent(0, 3);
                if (unicodePlatformRecord != null && unicodePlatformRecord.EncodingMap.ContainsKey((int)c))
                {
                    glyph = unicodePlatformRecord.EncodingMap[(int)c];
                }
            }
            if (glyph == -1)
            {
                // The list excludes the four pairs already tried above.
                EncodingRecord otherRecord = ExitDirectory(new ushort[]
				{
					3,
					1,
					3,
					0,
					1,
					0,
					0,
					3
				});
                if (otherRecord != null && otherRecord.EncodingMap.ContainsKey((int)c))
                {
                    glyph = otherRecord.EncodingMap[(int)c];
                }
            }
            return glyph;
        }

        /// <summary>
        /// Fills the 256 entries of the simple font's width array by looking each code up as a
        /// character; codes without a glyph take the space glyph's width, or 0 when space is
        /// unmapped too.
        /// </summary>
        private void ComputeCharWidths()
        {
            charWidths = new double[256];
            for (int i = 0; i < 256; i++)
            {
                int glyph = RebuildPage((char)i);
                if (glyph != -1)
                {
                    charWidths[i] = DeleteNetwork(glyph);
                }
                else
                {
                    glyph = RebuildPage(' ');
                    charWidths[i] = ((glyph != -1) ? DeleteNetwork(glyph) : 0);
                }
            }
        }

        /// <summary>
        /// Returns the first glyph index whose post name equals glyphName, or -1 when there is no
        /// post table or no match.
        /// </summary>
        protected int RemoveDeployment(string glyphName)
        {
            if (activeOptions != null)
            {
                for (int i = 0; i < activeOptions.GlyphNames.Length; i++)
                {
                    if (activeOptions.GlyphNames[i] == glyphName)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// One unsigned byte.
        /// </summary>
        protected byte ListView(BinaryReader reader)
        {
            return reader.ReadByte();
        }

        /// <summary>
        /// Reads a 2.14 signed fixed number: the top two bits are a signed integer part and the low
        /// 14 bits a fraction of 16384.
        /// </summary>
        protected double QuoteStream(BinaryReader reader)
        {
            ushort value = IncreasePartition(reader);
            ushort integerPart = (ushort)(value >> 14);
            // Sign-extends: when the top bit is set the high bits are filled, so the short cast
            // gives -2 or -1. Example: 0xC000 gives -1.0; 0x7000 gives 1 + 12288 / 16384 = 1.75.
            if ((integerPart & 2) == 2)
            {
                integerPart |= 65534;
            }
            return (double)(short)integerPart + (double)(value & 16383) / 16384.0;
        }

        /// <summary>
        /// Big-endian unsigned 32-bit value.
        /// </summary>
        protected uint HideAction(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(4);
            // ReadBytes returns fewer bytes at the end of the stream, and indexing the short array
            // then throws.
            return (uint)((uint)bytes[0] << 24) + (uint)((uint)bytes[1] << 16) + (uint)((uint)bytes[2] << 8) + (uint)bytes[3];
        }

        /// <summary>
        /// Big-endian unsigned 24-bit value.
        /// </summary>
        protected uint IncreaseDisk(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(3);
            return (uint)((uint)bytes[0] << 16) + (uint)((uint)bytes[1] << 8) + (uint)bytes[2];
        }

        /// <summary>
        /// 16.16 fixed: the signed 32-bit value divided by 65536. Example: 0xFFF40000 is -786432,
        /// giving -12.0.
        /// </summary>
        protected double ViewPage(BinaryReader reader)
        {
            int value = (int)HideAction(reader);
            // The division is done in float, so results carry float precision.
            return (float)value / 65536f;
        }

        /// <summary>
        /// Big-endian unsigned 16-bit value; bytes 0x01 0x02 give 258.
        /// </summary>
        protected ushort IncreasePartition(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(2);
            return (ushort)(((int)bytes[0] << 8) + (int)bytes[1]);
        }

        /// <summary>
        /// Signed 16-bit value made by reinterpreting the unsigned read; 0xFFFE gives -2.
        /// </summary>
        protected short IncreaseGroup(BinaryReader reader)
        {
            ushort value = IncreasePartition(reader);
            return (short)value;
        }
    }
}
