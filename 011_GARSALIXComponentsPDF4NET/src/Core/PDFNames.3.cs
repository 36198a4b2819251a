/*
 * Fills the static lastHandler table of PDFNames with the class's name members. Each one is stored
 * under the key that TreeNodeStack.SortEmulator returns for a fixed integer. The work is split
 * between two private static methods, ToggleFunction and SaveConfig. Both are flat runs of indexer
 * assignments with no branches, no return value, and nothing read apart from the name members and
 * the SortEmulator results. The entries run roughly alphabetically from Contents to MCR, and
 * SaveConfig picks up at FormType, right after ToggleFunction stops at Form. Both methods write
 * into the same table, so after both have run it holds the entries from both blocks together.
 */
using System;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core
{
	/// <summary>
	/// All names (keys) available in the PDF specification.
	/// </summary>
	public partial class PDFNames
	{
		/// <summary>
		/// Registers the names from Contents through Form, taken by the code rather than the method
		/// name: it toggles nothing, only stores entries. Each statement first computes its key by
		/// calling SortEmulator with a literal and then writes the field on the right into
		/// lastHandler. Each line depends only on its own literal and field, so lines can be moved
		/// within the block without changing any single entry. Whether a repeated key replaces an
		/// entry or fails depends on lastHandler's indexer.
		/// </summary>
		private static void ToggleFunction()
		{
			// The integer literals are not in ascending order and do not follow the alphabetical
			// order of the names. Contents uses 408229 while Count, two lines later, uses 19. A
			// literal cannot be derived from its neighbours, so each one must be kept exactly as
			// written, because changing it changes the key the name is stored under.
			lastHandler[TreeNodeStack.SortEmulator(408229)] = Contents;
			lastHandler[TreeNodeStack.SortEmulator(412159)] = Coords;
			// A small literal such as 19 works the same way as the six-digit ones: the key is
			// SortEmulator(19), and the entry's value is the Count member.
			lastHandler[TreeNodeStack.SortEmulator(19)] = Count;
			lastHandler[TreeNodeStack.SortEmulator(24311)] = Courier;
			lastHandler[TreeNodeStack.SortEmulator(71614)] = CourierBold;
			lastHandler[TreeNodeStack.SortEmulator(71641)] = CourierOblique;
			lastHandler[TreeNodeStack.SortEmulator(71674)] = CourierBoldOblique;
			lastHandler[TreeNodeStack.SortEmulator(283)] = CreationDate;
			lastHandler[TreeNodeStack.SortEmulator(247)] = Creator;
			lastHandler[TreeNodeStack.SortEmulator(412174)] = CreatorInfo;
			lastHandler[TreeNodeStack.SortEmulator(12985)] = CropBox;
			lastHandler[TreeNodeStack.SortEmulator(412199)] = Crypt;
			// Two-letter names such as CS and CT get their own key, just like full words. Nothing
			// here ties the length or spelling of a name to its literal.
			lastHandler[TreeNodeStack.SortEmulator(412212)] = CS;
			lastHandler[TreeNodeStack.SortEmulator(24077)] = CT;
			lastHandler[TreeNodeStack.SortEmulator(412219)] = CuePoint;
			lastHandler[TreeNodeStack.SortEmulator(412238)] = CuePoints;
			// A single-letter name like D is registered like any other member. The same pattern
			// later covers E, F, H, I, K, L and M.
			lastHandler[TreeNodeStack.SortEmulator(932)] = D;
			lastHandler[TreeNodeStack.SortEmulator(24231)] = DA;
			lastHandler[TreeNodeStack.SortEmulator(118)] = Data;
			lastHandler[TreeNodeStack.SortEmulator(412259)] = DC;
			lastHandler[TreeNodeStack.SortEmulator(26184)] = DCTDecode;
			lastHandler[TreeNodeStack.SortEmulator(412266)] = Deactivation;
			lastHandler[TreeNodeStack.SortEmulator(412293)] = Decode;
			lastHandler[TreeNodeStack.SortEmulator(412308)] = DecodeParms;
			lastHandler[TreeNodeStack.SortEmulator(19718)] = Default;
			lastHandler[TreeNodeStack.SortEmulator(412333)] = DefaultCryptFilter;
			lastHandler[TreeNodeStack.SortEmulator(412372)] = DefaultCMYK;
			lastHandler[TreeNodeStack.SortEmulator(412397)] = DefaultGray;
			lastHandler[TreeNodeStack.SortEmulator(412422)] = DefaultRGB;
			lastHandler[TreeNodeStack.SortEmulator(525)] = Desc;
			lastHandler[TreeNodeStack.SortEmulator(70503)] = DescendantFonts;
			lastHandler[TreeNodeStack.SortEmulator(67956)] = Descent;
			lastHandler[TreeNodeStack.SortEmulator(412445)] = Dest;
			lastHandler[TreeNodeStack.SortEmulator(412456)] = DestOutputProfile;
			lastHandler[TreeNodeStack.SortEmulator(408818)] = Dests;
			lastHandler[TreeNodeStack.SortEmulator(14006)] = DeviceGray;
			lastHandler[TreeNodeStack.SortEmulator(14029)] = DeviceRGB;
			lastHandler[TreeNodeStack.SortEmulator(14050)] = DeviceCMYK;
			lastHandler[TreeNodeStack.SortEmulator(412493)] = Di;
			lastHandler[TreeNodeStack.SortEmulator(412500)] = Differences;
			lastHandler[TreeNodeStack.SortEmulator(412525)] = Dissolve;
			lastHandler[TreeNodeStack.SortEmulator(412544)] = Direction;
			lastHandler[TreeNodeStack.SortEmulator(412565)] = DisplayDocTitle;
			lastHandler[TreeNodeStack.SortEmulator(412598)] = Div;
			lastHandler[TreeNodeStack.SortEmulator(412607)] = DL;
			lastHandler[TreeNodeStack.SortEmulator(412614)] = Dm;
			lastHandler[TreeNodeStack.SortEmulator(412621)] = DocMDP;
			lastHandler[TreeNodeStack.SortEmulator(412636)] = DocOpen;
			lastHandler[TreeNodeStack.SortEmulator(412653)] = Domain;
			lastHandler[TreeNodeStack.SortEmulator(412668)] = DP;
			lastHandler[TreeNodeStack.SortEmulator(412675)] = Draft;
			lastHandler[TreeNodeStack.SortEmulator(412688)] = DR;
			lastHandler[TreeNodeStack.SortEmulator(412695)] = DS;
			lastHandler[TreeNodeStack.SortEmulator(412702)] = Dur;
			lastHandler[TreeNodeStack.SortEmulator(412711)] = Duplex;
			// DuplexFlipShortEdge is written before DuplexFlipLongEdge even though its literal is
			// larger (1674 against 1635). This shows again that statement order and key order are
			// independent.
			lastHandler[TreeNodeStack.SortEmulator(1674)] = DuplexFlipShortEdge;
			lastHandler[TreeNodeStack.SortEmulator(1635)] = DuplexFlipLongEdge;
			lastHandler[TreeNodeStack.SortEmulator(94334)] = DV;
			lastHandler[TreeNodeStack.SortEmulator(71907)] = DW;
			// E follows DW directly, but its literal, 23951, falls between far larger neighbours.
			// That is another case where nothing can be inferred from the surrounding lines.
			lastHandler[TreeNodeStack.SortEmulator(23951)] = E;
			lastHandler[TreeNodeStack.SortEmulator(412726)] = EA;
			lastHandler[TreeNodeStack.SortEmulator(412733)] = EarlyChange;
			lastHandler[TreeNodeStack.SortEmulator(412758)] = EF;
			lastHandler[TreeNodeStack.SortEmulator(412765)] = EFF;
			lastHandler[TreeNodeStack.SortEmulator(412774)] = EFOpen;
			lastHandler[TreeNodeStack.SortEmulator(412789)] = Embedded;
			lastHandler[TreeNodeStack.SortEmulator(412808)] = EmbeddedFile;
			lastHandler[TreeNodeStack.SortEmulator(408789)] = EmbeddedFiles;
			lastHandler[TreeNodeStack.SortEmulator(412835)] = Encode;
			lastHandler[TreeNodeStack.SortEmulator(412850)] = EncodedByteAlign;
			lastHandler[TreeNodeStack.SortEmulator(25188)] = Encoding;
			lastHandler[TreeNodeStack.SortEmulator(407866)] = Encrypt;
			lastHandler[TreeNodeStack.SortEmulator(412885)] = EncryptMetadata;
			lastHandler[TreeNodeStack.SortEmulator(412918)] = EndOfBlock;
			lastHandler[TreeNodeStack.SortEmulator(412941)] = EndOfLine;
			lastHandler[TreeNodeStack.SortEmulator(79827)] = Extend;
			lastHandler[TreeNodeStack.SortEmulator(412962)] = Extensions;
			lastHandler[TreeNodeStack.SortEmulator(1221)] = ExtensionLevel;
			lastHandler[TreeNodeStack.SortEmulator(25301)] = ExtGState;
			lastHandler[TreeNodeStack.SortEmulator(412985)] = Export;
			lastHandler[TreeNodeStack.SortEmulator(85784)] = ExportState;
			lastHandler[TreeNodeStack.SortEmulator(413000)] = Event;
			// F is one of several closely related members that follow it (SetF, ClrF, Ff, SetFf,
			// ClrFf), and each has a distinct literal. These are separate fields and separate
			// entries, not variants of a single entry.
			lastHandler[TreeNodeStack.SortEmulator(14)] = F;
			// SetF and ClrF sit between F and Far and use consecutive literals 413013 and 413024.
			// Like every other line, they store the field named on the right under the key
			// returned for that literal.
			lastHandler[TreeNodeStack.SortEmulator(413013)] = SetF;
			lastHandler[TreeNodeStack.SortEmulator(413024)] = ClrF;
			lastHandler[TreeNodeStack.SortEmulator(413035)] = Far;
			lastHandler[TreeNodeStack.SortEmulator(413044)] = FB;
			lastHandler[TreeNodeStack.SortEmulator(413051)] = FC;
			lastHandler[TreeNodeStack.SortEmulator(413058)] = FDecodeParms;
			lastHandler[TreeNodeStack.SortEmulator(413085)] = FDF;
			// Ff takes the much smaller literal 24357, while the SetFf and ClrFf lines after it
			// return to the 413000 range.
			lastHandler[TreeNodeStack.SortEmulator(24357)] = Ff;
			lastHandler[TreeNodeStack.SortEmulator(413094)] = SetFf;
			lastHandler[TreeNodeStack.SortEmulator(413107)] = ClrFf;
			lastHandler[TreeNodeStack.SortEmulator(413120)] = FFilter;
			lastHandler[TreeNodeStack.SortEmulator(413137)] = Fields;
			lastHandler[TreeNodeStack.SortEmulator(413152)] = FileAttachment;
			lastHandler[TreeNodeStack.SortEmulator(413183)] = Filespec;
			lastHandler[TreeNodeStack.SortEmulator(22938)] = Filter;
			lastHandler[TreeNodeStack.SortEmulator(408323)] = First;
			lastHandler[TreeNodeStack.SortEmulator(70335)] = FirstChar;
			lastHandler[TreeNodeStack.SortEmulator(413202)] = FirstPage;
			// The Fit family is stored as seven separate entries. FitR is written before FitB
			// although FitB's literal, 407637, is lower than FitR's, 407648. The entry each name
			// gets does not depend on which line runs first.
			lastHandler[TreeNodeStack.SortEmulator(407606)] = Fit;
			lastHandler[TreeNodeStack.SortEmulator(407615)] = FitH;
			lastHandler[TreeNodeStack.SortEmulator(407626)] = FitV;
			lastHandler[TreeNodeStack.SortEmulator(407648)] = FitR;
			lastHandler[TreeNodeStack.SortEmulator(407637)] = FitB;
			lastHandler[TreeNodeStack.SortEmulator(407659)] = FitBH;
			lastHandler[TreeNodeStack.SortEmulator(407672)] = FitBV;
			lastHandler[TreeNodeStack.SortEmulator(413223)] = FitWindow;
			lastHandler[TreeNodeStack.SortEmulator(413244)] = Flags;
			lastHandler[TreeNodeStack.SortEmulator(413257)] = Flash;
			lastHandler[TreeNodeStack.SortEmulator(413270)] = FlashVars;
			lastHandler[TreeNodeStack.SortEmulator(413291)] = FlateDecode;
			// Fo is placed before the Font block with a literal of 94720. It is a separate member
			// from Font, Form and FontName, and each gets its own key.
			lastHandler[TreeNodeStack.SortEmulator(94720)] = Fo;
			lastHandler[TreeNodeStack.SortEmulator(25273)] = Font;
			lastHandler[TreeNodeStack.SortEmulator(413316)] = FontBBox;
			lastHandler[TreeNodeStack.SortEmulator(413335)] = FontDescriptor;
			lastHandler[TreeNodeStack.SortEmulator(413366)] = FontFile;
			lastHandler[TreeNodeStack.SortEmulator(413385)] = FontFile2;
			lastHandler[TreeNodeStack.SortEmulator(413406)] = FontFile3;
			lastHandler[TreeNodeStack.SortEmulator(413427)] = FontMatrix;
			lastHandler[TreeNodeStack.SortEmulator(67922)] = FontName;
			lastHandler[TreeNodeStack.SortEmulator(413450)] = Foreground;
			// Form is the last entry of this method. The same sequence continues with FormType at
			// the start of SaveConfig, so adding a name between them means choosing which of the
			// two blocks it belongs in.
			lastHandler[TreeNodeStack.SortEmulator(13969)] = Form;
		}

		/// <summary>
		/// Registers the names from FormType through MCR into the same lastHandler table that
		/// ToggleFunction fills, taken by the code rather than the method name: it saves nothing
		/// elsewhere. It uses the same one-statement-per-name pattern, and a name placed here is
		/// stored only if this method runs.
		/// </summary>
		private static void SaveConfig()
		{
			// FormType starts this block with literal 413473, continuing the roughly ascending run
			// in the 413000 range where ToggleFunction left off, although smaller literals such as
			// 15204 for FreeText are mixed in.
			lastHandler[TreeNodeStack.SortEmulator(413473)] = FormType;
			lastHandler[TreeNodeStack.SortEmulator(413492)] = FOV;
			lastHandler[TreeNodeStack.SortEmulator(15204)] = FreeText;
			lastHandler[TreeNodeStack.SortEmulator(413501)] = FRM;
			lastHandler[TreeNodeStack.SortEmulator(413510)] = FS;
			lastHandler[TreeNodeStack.SortEmulator(22354)] = FT;
			lastHandler[TreeNodeStack.SortEmulator(1517)] = FullScreen;
			lastHandler[TreeNodeStack.SortEmulator(413517)] = Function;
			lastHandler[TreeNodeStack.SortEmulator(413536)] = Functions;
			lastHandler[TreeNodeStack.SortEmulator(91714)] = FunctionType;
			lastHandler[TreeNodeStack.SortEmulator(33448)] = Gamma;
			lastHandler[TreeNodeStack.SortEmulator(413557)] = GBK;
			lastHandler[TreeNodeStack.SortEmulator(413566)] = Glitter;
			lastHandler[TreeNodeStack.SortEmulator(413583)] = GoTo;
			lastHandler[TreeNodeStack.SortEmulator(413594)] = GoToE;
			lastHandler[TreeNodeStack.SortEmulator(413607)] = GoToR;
			lastHandler[TreeNodeStack.SortEmulator(413620)] = Group;
			// The GTS_PDFA1 and GTS_PDFX members keep their underscores as written, and their
			// small literals 627 and 608 appear in the opposite order to the lines.
			lastHandler[TreeNodeStack.SortEmulator(627)] = GTS_PDFA1;
			lastHandler[TreeNodeStack.SortEmulator(608)] = GTS_PDFX;
			lastHandler[TreeNodeStack.SortEmulator(413633)] = GTS_PDFXVersion;
			// H starts a run of heading-like members H2 to H6 whose literals rise by 7 per line,
			// from 413666 to 413694. The plain H uses the unrelated value 23688, so the run does
			// not extend back to it.
			lastHandler[TreeNodeStack.SortEmulator(23688)] = H;
			lastHandler[TreeNodeStack.SortEmulator(413666)] = H2;
			lastHandler[TreeNodeStack.SortEmulator(413673)] = H3;
			lastHandler[TreeNodeStack.SortEmulator(413680)] = H4;
			lastHandler[TreeNodeStack.SortEmulator(413687)] = H5;
			lastHandler[TreeNodeStack.SortEmulator(413694)] = H6;
			lastHandler[TreeNodeStack.SortEmulator(413701)] = HAlign;
			lastHandler[TreeNodeStack.SortEmulator(25162)] = Height;
			lastHandler[TreeNodeStack.SortEmulator(24238)] = Helv;
			lastHandler[TreeNodeStack.SortEmulator(24249)] = Helvetica;
			lastHandler[TreeNodeStack.SortEmulator(71391)] = HelveticaBold;
			lastHandler[TreeNodeStack.SortEmulator(71422)] = HelveticaOblique;
			lastHandler[TreeNodeStack.SortEmulator(71459)] = HelveticaBoldOblique;
			lastHandler[TreeNodeStack.SortEmulator(413716)] = Hid;
			lastHandler[TreeNodeStack.SortEmulator(413725)] = Hide;
			lastHandler[TreeNodeStack.SortEmulator(413736)] = HideMenubar;
			lastHandler[TreeNodeStack.SortEmulator(413761)] = HideToolbar;
			lastHandler[TreeNodeStack.SortEmulator(413786)] = HideWindowUI;
			lastHandler[TreeNodeStack.SortEmulator(15264)] = Highlight;
			lastHandler[TreeNodeStack.SortEmulator(413813)] = HOffset;
			// I, IC and ICCBased are three separate fields with three separate literals.
			// ICCBased's literal, 34005, is smaller than I's, 34041, although it comes later in
			// the block.
			lastHandler[TreeNodeStack.SortEmulator(34041)] = I;
			lastHandler[TreeNodeStack.SortEmulator(413830)] = IC;
			lastHandler[TreeNodeStack.SortEmulator(34005)] = ICCBased;
			lastHandler[TreeNodeStack.SortEmulator(23657)] = ID;
			lastHandler[TreeNodeStack.SortEmulator(413837)] = Identity;
			lastHandler[TreeNodeStack.SortEmulator(413856)] = IdentityH;
			lastHandler[TreeNodeStack.SortEmulator(413877)] = IdentityV;
			lastHandler[TreeNodeStack.SortEmulator(413898)] = IF;
			lastHandler[TreeNodeStack.SortEmulator(12906)] = Image;
			lastHandler[TreeNodeStack.SortEmulator(25371)] = ImageB;
			lastHandler[TreeNodeStack.SortEmulator(25386)] = ImageC;
			lastHandler[TreeNodeStack.SortEmulator(413905)] = ImageI;
			lastHandler[TreeNodeStack.SortEmulator(413920)] = ImageMask;
			lastHandler[TreeNodeStack.SortEmulator(413941)] = IN;
			lastHandler[TreeNodeStack.SortEmulator(408297)] = Index;
			lastHandler[TreeNodeStack.SortEmulator(34024)] = Indexed;
			// Info uses the small literal 896. Like Count and Keywords, it shows that low numbers
			// appear among the six-digit ones without any shared pattern.
			lastHandler[TreeNodeStack.SortEmulator(896)] = Info;
			lastHandler[TreeNodeStack.SortEmulator(15359)] = Ink;
			lastHandler[TreeNodeStack.SortEmulator(413948)] = InkList;
			lastHandler[TreeNodeStack.SortEmulator(413965)] = Instances;
			lastHandler[TreeNodeStack.SortEmulator(22157)] = ImportData;
			lastHandler[TreeNodeStack.SortEmulator(18160)] = Intent;
			lastHandler[TreeNodeStack.SortEmulator(17987)] = Interpolate;
			lastHandler[TreeNodeStack.SortEmulator(413986)] = IsMap;
			lastHandler[TreeNodeStack.SortEmulator(413999)] = IRT;
			lastHandler[TreeNodeStack.SortEmulator(414008)] = ItalicAngle;
			lastHandler[TreeNodeStack.SortEmulator(414033)] = IT;
			lastHandler[TreeNodeStack.SortEmulator(414040)] = IX;
			lastHandler[TreeNodeStack.SortEmulator(22180)] = JavaScript;
			lastHandler[TreeNodeStack.SortEmulator(414047)] = JBIG2Decode;
			lastHandler[TreeNodeStack.SortEmulator(414072)] = JBIG2Globals;
			lastHandler[TreeNodeStack.SortEmulator(414099)] = JPXDecode;
			lastHandler[TreeNodeStack.SortEmulator(414120)] = JS;
			lastHandler[TreeNodeStack.SortEmulator(94329)] = K;
			lastHandler[TreeNodeStack.SortEmulator(228)] = Keywords;
			lastHandler[TreeNodeStack.SortEmulator(24331)] = Kids;
			// L is registered with 414127, while the very next name, L2R, uses 414132. Most
			// entries near here advance by a few units each line, but nothing in the code depends
			// on that spacing.
			lastHandler[TreeNodeStack.SortEmulator(414127)] = L;
			lastHandler[TreeNodeStack.SortEmulator(414132)] = L2R;
			lastHandler[TreeNodeStack.SortEmulator(34046)] = Lab;
			lastHandler[TreeNodeStack.SortEmulator(414141)] = Lang;
			lastHandler[TreeNodeStack.SortEmulator(414152)] = Language;
			lastHandler[TreeNodeStack.SortEmulator(414171)] = Last;
			lastHandler[TreeNodeStack.SortEmulator(71770)] = LastChar;
			lastHandler[TreeNodeStack.SortEmulator(414182)] = LastPage;
			lastHandler[TreeNodeStack.SortEmulator(22095)] = Launch;
			lastHandler[TreeNodeStack.SortEmulator(67973)] = Leading;
			lastHandler[TreeNodeStack.SortEmulator(414201)] = Lbl;
			lastHandler[TreeNodeStack.SortEmulator(414210)] = LBody;
			lastHandler[TreeNodeStack.SortEmulator(414223)] = LE;
			// Length and Length1 to Length3 are four separate entries. The numbered ones have
			// evenly spaced literals 414230, 414247 and 414264, while Length itself uses 408491.
			lastHandler[TreeNodeStack.SortEmulator(408491)] = Length;
			lastHandler[TreeNodeStack.SortEmulator(414230)] = Length1;
			lastHandler[TreeNodeStack.SortEmulator(414247)] = Length2;
			lastHandler[TreeNodeStack.SortEmulator(414264)] = Length3;
			lastHandler[TreeNodeStack.SortEmulator(414281)] = LI;
			lastHandler[TreeNodeStack.SortEmulator(414288)] = Limits;
			lastHandler[TreeNodeStack.SortEmulator(15223)] = Line;
			lastHandler[TreeNodeStack.SortEmulator(414303)] = Linear;
			lastHandler[TreeNodeStack.SortEmulator(15193)] = Link;
			lastHandler[TreeNodeStack.SortEmulator(414318)] = ListMode;
			lastHandler[TreeNodeStack.SortEmulator(414337)] = Location;
			lastHandler[TreeNodeStack.SortEmulator(414356)] = Lock;
			lastHandler[TreeNodeStack.SortEmulator(414367)] = Locked;
			lastHandler[TreeNodeStack.SortEmulator(414382)] = LS;
			lastHandler[TreeNodeStack.SortEmulator(414389)] = LZWDecode;
			// M begins the last alphabetical group of this method with literal 22342, followed by
			// a return to the 414000 range for Material and Matrix.
			lastHandler[TreeNodeStack.SortEmulator(22342)] = M;
			lastHandler[TreeNodeStack.SortEmulator(414410)] = Material;
			lastHandler[TreeNodeStack.SortEmulator(414429)] = Matrix;
			lastHandler[TreeNodeStack.SortEmulator(414444)] = MacExpertEncoding;
			lastHandler[TreeNodeStack.SortEmulator(414481)] = MacRomanEncoding;
			lastHandler[TreeNodeStack.SortEmulator(414516)] = Marked;
			lastHandler[TreeNodeStack.SortEmulator(414531)] = MarkInfo;
			lastHandler[TreeNodeStack.SortEmulator(414550)] = Mask;
			// The lowercase max and the capitalised Max are distinct members in case-sensitive C#,
			// so they are stored as two entries under the keys for 414561 and 414570.
			lastHandler[TreeNodeStack.SortEmulator(414561)] = max;
			lastHandler[TreeNodeStack.SortEmulator(414570)] = Max;
			lastHandler[TreeNodeStack.SortEmulator(97668)] = MaxLen;
			lastHandler[TreeNodeStack.SortEmulator(68073)] = MaxWidth;
			lastHandler[TreeNodeStack.SortEmulator(414579)] = MediaBox;
			lastHandler[TreeNodeStack.SortEmulator(414598)] = MCD;
			lastHandler[TreeNodeStack.SortEmulator(414607)] = MCID;
			// MCR is the final entry written by either method. It uses literal 25837 and follows
			// MCD and MCID, whose literals are in the 414000 range.
			lastHandler[TreeNodeStack.SortEmulator(25837)] = MCR;
		}
	}
}
