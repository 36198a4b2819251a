/*
 * Builds a fixed set of shared PDFCosName values, each made once from its own name text, plus one
 * empty dictionary keyed by string, and runs seven setup calls when the type is first touched.
 * Callers read these static fields instead of building the same name objects again. Every field is
 * public, static and not readonly, so an assignment anywhere replaces the value that all later
 * readers see. The runtime runs the field initializers in the order written, so every name and the
 * dictionary already exist when the static constructor body starts. The seven calls then run once,
 * in the order listed.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Core
{
	public partial class PDFNames
	{
		/// <summary>
		/// Each field pairs a C# identifier with the name text passed to the PDFCosName
		/// constructor. The text, not the identifier, is the name itself. Where the text is a legal
		/// identifier the two match letter for letter, as Configs does here; the exceptions are
		/// noted where they occur. Changing a string changes the name that every user of that field
		/// gets, while renaming a field only changes how code refers to it.
		/// </summary>
		public static PDFCosName Configs = new PDFCosName("Configs");
		/// <summary>
		/// This opening block is not sorted by letter, unlike most of the list after it. Search the
		/// whole class before adding a name here, so that the same text is not declared twice under
		/// two identifiers.
		/// </summary>
		public static PDFCosName BaseState = new PDFCosName("BaseState");
		public static PDFCosName ClassMap = new PDFCosName("ClassMap");
		/// <summary>
		/// Scope, Headers, Short, RowSpan and ColSpan use the table attribute names of the PDF
		/// standard's structure tree, with the same capitals the standard uses. PDF names are
		/// case-sensitive, so a text such as rowspan would be a different name from RowSpan.
		/// </summary>
		public static PDFCosName Scope = new PDFCosName("Scope");
		public static PDFCosName Headers = new PDFCosName("Headers");
		public static PDFCosName Short = new PDFCosName("Short");
		public static PDFCosName RowSpan = new PDFCosName("RowSpan");
		public static PDFCosName ColSpan = new PDFCosName("ColSpan");
		public static PDFCosName Checked = new PDFCosName("Checked");
		public static PDFCosName Role = new PDFCosName("Role");
		/// <summary>
		/// ContinuedFrom, ContinuedList and ListNumbering share prefixes with other fields but are
		/// separate texts. ContinuedFrom and ContinuedList differ only in their last word, so pick
		/// the field by its full text.
		/// </summary>
		public static PDFCosName ContinuedFrom = new PDFCosName("ContinuedFrom");
		public static PDFCosName ContinuedList = new PDFCosName("ContinuedList");
		public static PDFCosName ListNumbering = new PDFCosName("ListNumbering");
		/// <summary>
		/// From Placement through RubyPosition the texts are the standard's layout attribute names,
		/// each in mixed case with no separators. Each field name therefore equals its text
		/// exactly, and building a text from the identifier's spelling gives the right name.
		/// </summary>
		public static PDFCosName Placement = new PDFCosName("Placement");
		public static PDFCosName TextPosition = new PDFCosName("TextPosition");
		public static PDFCosName WritingMode = new PDFCosName("WritingMode");
		public static PDFCosName BackgroundColor = new PDFCosName("BackgroundColor");
		public static PDFCosName BorderColor = new PDFCosName("BorderColor");
		public static PDFCosName BorderStyle = new PDFCosName("BorderStyle");
		public static PDFCosName BorderThickness = new PDFCosName("BorderThickness");
		public static PDFCosName Color = new PDFCosName("Color");
		public static PDFCosName Padding = new PDFCosName("Padding");
		public static PDFCosName SpaceBefore = new PDFCosName("SpaceBefore");
		public static PDFCosName SpaceAfter = new PDFCosName("SpaceAfter");
		public static PDFCosName StartIndent = new PDFCosName("StartIndent");
		public static PDFCosName EndIndent = new PDFCosName("EndIndent");
		public static PDFCosName TextIndent = new PDFCosName("TextIndent");
		public static PDFCosName TextAlign = new PDFCosName("TextAlign");
		public static PDFCosName BlockAlign = new PDFCosName("BlockAlign");
		public static PDFCosName InlineAlign = new PDFCosName("InlineAlign");
		/// <summary>
		/// TBorderStyle and TPadding keep the leading capital T in both identifier and text. They
		/// are separate names from BorderStyle and Padding above, not aliases, because each field
		/// builds its own PDFCosName from a different string.
		/// </summary>
		public static PDFCosName TBorderStyle = new PDFCosName("TBorderStyle");
		public static PDFCosName TPadding = new PDFCosName("TPadding");
		public static PDFCosName BaselineShift = new PDFCosName("BaselineShift");
		public static PDFCosName LineHeight = new PDFCosName("LineHeight");
		public static PDFCosName TextDecorationType = new PDFCosName("TextDecorationType");
		public static PDFCosName TextDecorationColor = new PDFCosName("TextDecorationColor");
		public static PDFCosName TextDecorationThickness = new PDFCosName("TextDecorationThickness");
		public static PDFCosName ColumnCount = new PDFCosName("ColumnCount");
		public static PDFCosName ColumnWidths = new PDFCosName("ColumnWidths");
		public static PDFCosName ColumnGap = new PDFCosName("ColumnGap");
		public static PDFCosName GlyphOrientationVertical = new PDFCosName("GlyphOrientationVertical");
		public static PDFCosName RubyAlign = new PDFCosName("RubyAlign");
		public static PDFCosName RubyPosition = new PDFCosName("RubyPosition");
		public static PDFCosName Layout = new PDFCosName("Layout");
		public static PDFCosName List = new PDFCosName("List");
		public static PDFCosName PrintField = new PDFCosName("PrintField");
		public static PDFCosName Artifact = new PDFCosName("Artifact");
		/// <summary>
		/// ParentTreeNextKey and IDTree keep their internal capitals exactly as in their texts.
		/// ParentTreeNextKey is a different text from ParentTree, declared further down, even
		/// though one begins with the other.
		/// </summary>
		public static PDFCosName ParentTreeNextKey = new PDFCosName("ParentTreeNextKey");
		public static PDFCosName IDTree = new PDFCosName("IDTree");
		public static PDFCosName PhoneticAlphabet = new PDFCosName("PhoneticAlphabet");
		public static PDFCosName Phoneme = new PDFCosName("Phoneme");
		/// <summary>
		/// Stm and StmOwn differ only by the Own suffix, so their texts are distinct names.
		/// Choosing the shorter field when the longer text is meant gives a different name.
		/// </summary>
		public static PDFCosName Stm = new PDFCosName("Stm");
		public static PDFCosName StmOwn = new PDFCosName("StmOwn");
		public static PDFCosName Suspects = new PDFCosName("Suspects");
		public static PDFCosName Header = new PDFCosName("Header");
		public static PDFCosName Footer = new PDFCosName("Footer");
		/// <summary>
		/// Here identifier and text part ways. The text is lower case and contains dots, which a C#
		/// identifier cannot hold, so the field is spelled AdbePkcs7S5 while the string keeps the
		/// dotted form. A search of this class by the name text will not find the identifier, and
		/// the reverse also holds.
		/// </summary>
		public static PDFCosName AdbePkcs7S5 = new PDFCosName("adbe.pkcs7.s5");
		/// <summary>
		/// PubSec keeps only the part of its text after the dot, so the identifier is shorter than
		/// the name it wraps. The object holds the full text, including the dot and the prefix.
		/// </summary>
		public static PDFCosName PubSec = new PDFCosName("Adobe.PubSec");
		/// <summary>
		/// Certs, OCSPs, CRLs, DSS and DocTimeStamp are texts from the standard's document security
		/// store and document timestamp structures. The plural spellings are part of each text, so
		/// for example Certs and Cert, declared further down, are two different names.
		/// </summary>
		public static PDFCosName Certs = new PDFCosName("Certs");
		public static PDFCosName OCSPs = new PDFCosName("OCSPs");
		public static PDFCosName CRLs = new PDFCosName("CRLs");
		public static PDFCosName DSS = new PDFCosName("DSS");
		public static PDFCosName DocTimeStamp = new PDFCosName("DocTimeStamp");
		public static PDFCosName DigestMethod = new PDFCosName("DigestMethod");
		public static PDFCosName G = new PDFCosName("G");
		public static PDFCosName CMapName = new PDFCosName("CMapName");
		/// <summary>
		/// The text of OneByteIdentityH has no hyphen, unlike IdentityH further down, whose text is
		/// Identity-H. The two are separate names whose tails are spelled differently.
		/// </summary>
		public static PDFCosName OneByteIdentityH = new PDFCosName("OneByteIdentityH");
		public static PDFCosName VerticesPerRow = new PDFCosName("VerticesPerRow");
		public static PDFCosName BitsPerFlag = new PDFCosName("BitsPerFlag");
		public static PDFCosName RO = new PDFCosName("RO");
		public static PDFCosName OverlayText = new PDFCosName("OverlayText");
		public static PDFCosName Redact = new PDFCosName("Redact");
		public static PDFCosName VP = new PDFCosName("VP");
		public static PDFCosName Cloud = new PDFCosName("Cloud");
		/// <summary>
		/// From LAT to GEO the texts are short upper-case names used in the standard's geospatial
		/// measure and viewport dictionaries, covering point arrays, units and coordinate-system
		/// keys. Several of them are easy to confuse with other fields. For example, ALT here wraps
		/// upper-case ALT while Alt further down wraps mixed-case Alt, and the two are distinct
		/// names.
		/// </summary>
		public static PDFCosName LAT = new PDFCosName("LAT");
		public static PDFCosName LON = new PDFCosName("LON");
		public static PDFCosName ALT = new PDFCosName("ALT");
		public static PDFCosName XPTS = new PDFCosName("XPTS");
		public static PDFCosName GPTS = new PDFCosName("GPTS");
		public static PDFCosName LPTS = new PDFCosName("LPTS");
		public static PDFCosName KM = new PDFCosName("KM");
		public static PDFCosName USFT = new PDFCosName("USFT");
		public static PDFCosName MI = new PDFCosName("MI");
		public static PDFCosName SQM = new PDFCosName("SQM");
		public static PDFCosName HA = new PDFCosName("HA");
		public static PDFCosName SQKM = new PDFCosName("SQKM");
		public static PDFCosName SQFT = new PDFCosName("SQFT");
		public static PDFCosName SQMI = new PDFCosName("SQMI");
		public static PDFCosName DEG = new PDFCosName("DEG");
		public static PDFCosName GRD = new PDFCosName("GRD");
		public static PDFCosName GCS = new PDFCosName("GCS");
		public static PDFCosName DCS = new PDFCosName("DCS");
		public static PDFCosName PDU = new PDFCosName("PDU");
		public static PDFCosName GEOGCS = new PDFCosName("GEOGCS");
		public static PDFCosName PROJCS = new PDFCosName("PROJCS");
		/// <summary>
		/// EPSG and WKT are the keys under which a coordinate-system dictionary gives either a
		/// numeric registry code or a well-known-text description. Each field supplies only the
		/// key's text.
		/// </summary>
		public static PDFCosName EPSG = new PDFCosName("EPSG");
		public static PDFCosName WKT = new PDFCosName("WKT");
		public static PDFCosName CXY = new PDFCosName("CXY");
		public static PDFCosName Y = new PDFCosName("Y");
		public static PDFCosName SS = new PDFCosName("SS");
		public static PDFCosName RD = new PDFCosName("RD");
		public static PDFCosName FD = new PDFCosName("FD");
		public static PDFCosName NumberFormat = new PDFCosName("NumberFormat");
		public static PDFCosName RL = new PDFCosName("RL");
		public static PDFCosName GEO = new PDFCosName("GEO");
		public static PDFCosName PtData = new PDFCosName("PtData");
		public static PDFCosName Measure = new PDFCosName("Measure");
		public static PDFCosName Viewport = new PDFCosName("Viewport");
		public static PDFCosName Matte = new PDFCosName("Matte");
		public static PDFCosName OPI = new PDFCosName("OPI");
		/// <summary>
		/// Subtype2 is a separate name from Subtype further down. The digit is part of the text, so
		/// the two never compare as the same name text.
		/// </summary>
		public static PDFCosName Subtype2 = new PDFCosName("Subtype2");
		public static PDFCosName Ref = new PDFCosName("Ref");
		public static PDFCosName Pagination = new PDFCosName("Pagination");
		public static PDFCosName BatesN = new PDFCosName("BatesN");
		public static PDFCosName PieceInfo = new PDFCosName("PieceInfo");
		public static PDFCosName PickTrayByPDFSize = new PDFCosName("PickTrayByPDFSize");
		public static PDFCosName DefaultForPrinting = new PDFCosName("DefaultForPrinting");
		/// <summary>
		/// GoTo3DView has its digit in the middle, so the identifier needs no underscore. The
		/// fields whose text starts with 3D, just below, do need one.
		/// </summary>
		public static PDFCosName GoTo3DView = new PDFCosName("GoTo3DView");
		public static PDFCosName OB = new PDFCosName("OB");
		public static PDFCosName OS = new PDFCosName("OS");
		public static PDFCosName DIS = new PDFCosName("DIS");
		public static PDFCosName TB = new PDFCosName("TB");
		public static PDFCosName NP = new PDFCosName("NP");
		public static PDFCosName NR = new PDFCosName("NR");
		public static PDFCosName CV = new PDFCosName("CV");
		public static PDFCosName IV = new PDFCosName("IV");
		public static PDFCosName SigFieldLock = new PDFCosName("SigFieldLock");
		/// <summary>
		/// Yes is a PDFCosName holding the text Yes with a capital Y, not a C# bool. It compares as
		/// a name, not as a truth value.
		/// </summary>
		public static PDFCosName Yes = new PDFCosName("Yes");
		public static PDFCosName Child = new PDFCosName("Child");
		public static PDFCosName Folder = new PDFCosName("Folder");
		public static PDFCosName Folders = new PDFCosName("Folders");
		public static PDFCosName OnInstantiate = new PDFCosName("OnInstantiate");
		/// <summary>
		/// DeviceN sits here, in the unsorted opening block, rather than beside DeviceGray,
		/// DeviceRGB and DeviceCMYK further down. Looking only near its alphabetical neighbours
		/// will miss it.
		/// </summary>
		public static PDFCosName DeviceN = new PDFCosName("DeviceN");
		/// <summary>
		/// C# identifiers cannot begin with a digit, so every name whose text starts with 3D gets a
		/// leading underscore in its identifier only. For example, _3DView wraps the six-character
		/// text 3DView, not the seven characters of the identifier. The underscore never reaches
		/// the name text.
		/// </summary>
		public static PDFCosName _3D = new PDFCosName("3D");
		public static PDFCosName _3DA = new PDFCosName("3DA");
		public static PDFCosName _3DAnimationStyle = new PDFCosName("3DAnimationStyle");
		public static PDFCosName _3DBG = new PDFCosName("3DBG");
		public static PDFCosName _3DD = new PDFCosName("3DD");
		public static PDFCosName _3DRenderMode = new PDFCosName("3DRenderMode");
		public static PDFCosName _3DView = new PDFCosName("3DView");
		/// <summary>
		/// From A to Zoom the fields run broadly in alphabetical order of their text, ignoring
		/// case, but not strictly: ADBE comes before ActualText, BlockQuote before BleedBox, and
		/// Dissolve before Direction. Before adding a field, search the whole class. A second field
		/// with the same identifier fails to compile, but a second identifier with the same text
		/// compiles and gives two separate objects for one name.
		/// </summary>
		public static PDFCosName A = new PDFCosName("A");
		public static PDFCosName AA = new PDFCosName("AA");
		public static PDFCosName AbsoluteColorimetric = new PDFCosName("AbsoluteColorimetric");
		public static PDFCosName AC = new PDFCosName("AC");
		public static PDFCosName AcroForm = new PDFCosName("AcroForm");
		public static PDFCosName Action = new PDFCosName("Action");
		public static PDFCosName Activation = new PDFCosName("Activation");
		public static PDFCosName ADBE = new PDFCosName("ADBE");
		public static PDFCosName ActualText = new PDFCosName("ActualText");
		/// <summary>
		/// AESV2 and AESV3 differ only in their final digit. The digit is part of each text, so
		/// they are two separate names, not one name carrying a version.
		/// </summary>
		public static PDFCosName AESV2 = new PDFCosName("AESV2");
		public static PDFCosName AESV3 = new PDFCosName("AESV3");
		public static PDFCosName AIS = new PDFCosName("AIS");
		public static PDFCosName All = new PDFCosName("All");
		public static PDFCosName AllPages = new PDFCosName("AllPages");
		public static PDFCosName Alt = new PDFCosName("Alt");
		public static PDFCosName Alternate = new PDFCosName("Alternate");
		public static PDFCosName Alternates = new PDFCosName("Alternates");
		public static PDFCosName AN = new PDFCosName("AN");
		public static PDFCosName Animation = new PDFCosName("Animation");
		public static PDFCosName Annot = new PDFCosName("Annot");
		public static PDFCosName Annots = new PDFCosName("Annots");
		public static PDFCosName AntiAlias = new PDFCosName("AntiAlias");
		public static PDFCosName AP = new PDFCosName("AP");
		public static PDFCosName AppDefault = new PDFCosName("AppDefault");
		public static PDFCosName Art = new PDFCosName("Art");
		public static PDFCosName ArtBox = new PDFCosName("ArtBox");
		public static PDFCosName Ascent = new PDFCosName("Ascent");
		public static PDFCosName AS = new PDFCosName("AS");
		public static PDFCosName ASCII85Decode = new PDFCosName("ASCII85Decode");
		public static PDFCosName ASCIIHexDecode = new PDFCosName("ASCIIHexDecode");
		public static PDFCosName Asset = new PDFCosName("Asset");
		public static PDFCosName Assets = new PDFCosName("Assets");
		public static PDFCosName AuthEvent = new PDFCosName("AuthEvent");
		public static PDFCosName Author = new PDFCosName("Author");
		public static PDFCosName AvgWidth = new PDFCosName("AvgWidth");
		public static PDFCosName B = new PDFCosName("B");
		public static PDFCosName Background = new PDFCosName("Background");
		public static PDFCosName BaseEncoding = new PDFCosName("BaseEncoding");
		public static PDFCosName BaseFont = new PDFCosName("BaseFont");
		public static PDFCosName BaseVersion = new PDFCosName("BaseVersion");
		public static PDFCosName BBox = new PDFCosName("BBox");
		public static PDFCosName BC = new PDFCosName("BC");
		public static PDFCosName BE = new PDFCosName("BE");
		public static PDFCosName BG = new PDFCosName("BG");
		public static PDFCosName BibEntry = new PDFCosName("BibEntry");
		public static PDFCosName BigFive = new PDFCosName("BigFive");
		public static PDFCosName Binding = new PDFCosName("Binding");
		public static PDFCosName BindingMaterialName = new PDFCosName("BindingMaterialName");
		/// <summary>
		/// BitsPerComponent, BitsPerCoordinate and BitsPerSample share a prefix and differ only in
		/// the tail, and BitsPerFlag sits in the opening block instead of here. Choosing the wrong
		/// tail still gives a valid but different name, so pick by the full text.
		/// </summary>
		public static PDFCosName BitsPerComponent = new PDFCosName("BitsPerComponent");
		public static PDFCosName BitsPerCoordinate = new PDFCosName("BitsPerCoordinate");
		public static PDFCosName BitsPerSample = new PDFCosName("BitsPerSample");
		public static PDFCosName Bl = new PDFCosName("Bl");
		public static PDFCosName BlackIs1 = new PDFCosName("BlackIs1");
		public static PDFCosName BlackPoint = new PDFCosName("BlackPoint");
		public static PDFCosName BlockQuote = new PDFCosName("BlockQuote");
		public static PDFCosName BleedBox = new PDFCosName("BleedBox");
		public static PDFCosName Blinds = new PDFCosName("Blinds");
		public static PDFCosName BM = new PDFCosName("BM");
		public static PDFCosName Border = new PDFCosName("Border");
		public static PDFCosName Bounds = new PDFCosName("Bounds");
		public static PDFCosName Box = new PDFCosName("Box");
		public static PDFCosName BS = new PDFCosName("BS");
		public static PDFCosName Btn = new PDFCosName("Btn");
		public static PDFCosName ByteRange = new PDFCosName("ByteRange");
		public static PDFCosName C = new PDFCosName("C");
		public static PDFCosName C2W = new PDFCosName("C2W");
		public static PDFCosName C0 = new PDFCosName("C0");
		public static PDFCosName C1 = new PDFCosName("C1");
		/// <summary>
		/// CA and ca wrap texts that differ only in case. C# identifiers are case-sensitive, which
		/// lets both fields exist side by side. PDF names are case-sensitive too, so these are
		/// distinct names, and swapping one field for the other changes which name is used.
		/// </summary>
		public static PDFCosName CA = new PDFCosName("CA");
		public static PDFCosName ca = new PDFCosName("ca");
		public static PDFCosName CalGray = new PDFCosName("CalGray");
		public static PDFCosName CalRGB = new PDFCosName("CalRGB");
		public static PDFCosName CapHeight = new PDFCosName("CapHeight");
		public static PDFCosName Caption = new PDFCosName("Caption");
		public static PDFCosName Catalog = new PDFCosName("Catalog");
		public static PDFCosName Category = new PDFCosName("Category");
		public static PDFCosName CCITTFaxDecode = new PDFCosName("CCITTFaxDecode");
		public static PDFCosName Center = new PDFCosName("Center");
		public static PDFCosName CenterWindow = new PDFCosName("CenterWindow");
		public static PDFCosName Cert = new PDFCosName("Cert");
		public static PDFCosName CF = new PDFCosName("CF");
		public static PDFCosName CFM = new PDFCosName("CFM");
		public static PDFCosName Ch = new PDFCosName("Ch");
		public static PDFCosName CharProcs = new PDFCosName("CharProcs");
		public static PDFCosName CI = new PDFCosName("CI");
		public static PDFCosName CIDFontType0 = new PDFCosName("CIDFontType0");
		public static PDFCosName CIDFontType2 = new PDFCosName("CIDFontType2");
		public static PDFCosName CIDSet = new PDFCosName("CIDSet");
		public static PDFCosName CIDSystemInfo = new PDFCosName("CIDSystemInfo");
		public static PDFCosName CIDToGIDMap = new PDFCosName("CIDToGIDMap");
		public static PDFCosName Circle = new PDFCosName("Circle");
		public static PDFCosName CMD = new PDFCosName("CMD");
		public static PDFCosName CO = new PDFCosName("CO");
		public static PDFCosName Code = new PDFCosName("Code");
		public static PDFCosName Colors = new PDFCosName("Colors");
		public static PDFCosName ColorSpace = new PDFCosName("ColorSpace");
		public static PDFCosName Collection = new PDFCosName("Collection");
		public static PDFCosName CollectionField = new PDFCosName("CollectionField");
		public static PDFCosName CollectionItem = new PDFCosName("CollectionItem");
		public static PDFCosName CollectionSchema = new PDFCosName("CollectionSchema");
		public static PDFCosName CollectionSort = new PDFCosName("CollectionSort");
		public static PDFCosName CollectionSubitem = new PDFCosName("CollectionSubitem");
		public static PDFCosName Columns = new PDFCosName("Columns");
		public static PDFCosName Condition = new PDFCosName("Condition");
		public static PDFCosName Configuration = new PDFCosName("Configuration");
		public static PDFCosName Configurations = new PDFCosName("Configurations");
		public static PDFCosName ContactInfo = new PDFCosName("ContactInfo");
		public static PDFCosName Content = new PDFCosName("Content");
		public static PDFCosName Contents = new PDFCosName("Contents");
		public static PDFCosName Coords = new PDFCosName("Coords");
		public static PDFCosName Count = new PDFCosName("Count");
		/// <summary>
		/// Courier keeps its plain text, but the three variants after it drop the hyphen from the
		/// identifier only: CourierBold wraps Courier-Bold, because a hyphen is not allowed in a C#
		/// identifier. HelveticaBold, TimesRoman and the other standard-font variants follow the
		/// same rule, so a search by the text Times-Roman will not find the identifier TimesRoman.
		/// </summary>
		public static PDFCosName Courier = new PDFCosName("Courier");
		public static PDFCosName CourierBold = new PDFCosName("Courier-Bold");
		public static PDFCosName CourierOblique = new PDFCosName("Courier-Oblique");
		public static PDFCosName CourierBoldOblique = new PDFCosName("Courier-BoldOblique");
		public static PDFCosName CreationDate = new PDFCosName("CreationDate");
		public static PDFCosName Creator = new PDFCosName("Creator");
		public static PDFCosName CreatorInfo = new PDFCosName("CreatorInfo");
		public static PDFCosName CropBox = new PDFCosName("CropBox");
		public static PDFCosName Crypt = new PDFCosName("Crypt");
		public static PDFCosName CS = new PDFCosName("CS");
		public static PDFCosName CT = new PDFCosName("CT");
		public static PDFCosName CuePoint = new PDFCosName("CuePoint");
		public static PDFCosName CuePoints = new PDFCosName("CuePoints");
		public static PDFCosName D = new PDFCosName("D");
		public static PDFCosName DA = new PDFCosName("DA");
		public static PDFCosName Data = new PDFCosName("Data");
		public static PDFCosName DC = new PDFCosName("DC");
		public static PDFCosName DCTDecode = new PDFCosName("DCTDecode");
		public static PDFCosName Deactivation = new PDFCosName("Deactivation");
		public static PDFCosName Decode = new PDFCosName("Decode");
		public static PDFCosName DecodeParms = new PDFCosName("DecodeParms");
		public static PDFCosName Default = new PDFCosName("Default");
		public static PDFCosName DefaultCryptFilter = new PDFCosName("DefaultCryptFilter");
		public static PDFCosName DefaultCMYK = new PDFCosName("DefaultCMYK");
		public static PDFCosName DefaultGray = new PDFCosName("DefaultGray");
		public static PDFCosName DefaultRGB = new PDFCosName("DefaultRGB");
		public static PDFCosName Desc = new PDFCosName("Desc");
		public static PDFCosName DescendantFonts = new PDFCosName("DescendantFonts");
		public static PDFCosName Descent = new PDFCosName("Descent");
		public static PDFCosName Dest = new PDFCosName("Dest");
		public static PDFCosName DestOutputProfile = new PDFCosName("DestOutputProfile");
		public static PDFCosName Dests = new PDFCosName("Dests");
		/// <summary>
		/// DeviceGray, DeviceRGB and DeviceCMYK are grouped here by letter, while the related
		/// DeviceN is declared in the opening block. All four are separate objects built from their
		/// own strings.
		/// </summary>
		public static PDFCosName DeviceGray = new PDFCosName("DeviceGray");
		public static PDFCosName DeviceRGB = new PDFCosName("DeviceRGB");
		public static PDFCosName DeviceCMYK = new PDFCosName("DeviceCMYK");
		public static PDFCosName Di = new PDFCosName("Di");
		public static PDFCosName Differences = new PDFCosName("Differences");
		public static PDFCosName Dissolve = new PDFCosName("Dissolve");
		public static PDFCosName Direction = new PDFCosName("Direction");
		public static PDFCosName DisplayDocTitle = new PDFCosName("DisplayDocTitle");
		public static PDFCosName Div = new PDFCosName("Div");
		public static PDFCosName DL = new PDFCosName("DL");
		public static PDFCosName Dm = new PDFCosName("Dm");
		public static PDFCosName DocMDP = new PDFCosName("DocMDP");
		public static PDFCosName DocOpen = new PDFCosName("DocOpen");
		public static PDFCosName Domain = new PDFCosName("Domain");
		public static PDFCosName DP = new PDFCosName("DP");
		public static PDFCosName Draft = new PDFCosName("Draft");
		public static PDFCosName DR = new PDFCosName("DR");
		public static PDFCosName DS = new PDFCosName("DS");
		public static PDFCosName Dur = new PDFCosName("Dur");
		public static PDFCosName Duplex = new PDFCosName("Duplex");
		public static PDFCosName DuplexFlipShortEdge = new PDFCosName("DuplexFlipShortEdge");
		public static PDFCosName DuplexFlipLongEdge = new PDFCosName("DuplexFlipLongEdge");
		public static PDFCosName DV = new PDFCosName("DV");
		public static PDFCosName DW = new PDFCosName("DW");
		public static PDFCosName E = new PDFCosName("E");
		public static PDFCosName EA = new PDFCosName("EA");
		public static PDFCosName EarlyChange = new PDFCosName("EarlyChange");
		public static PDFCosName EF = new PDFCosName("EF");
		public static PDFCosName EFF = new PDFCosName("EFF");
		public static PDFCosName EFOpen = new PDFCosName("EFOpen");
		public static PDFCosName Embedded = new PDFCosName("Embedded");
		public static PDFCosName EmbeddedFile = new PDFCosName("EmbeddedFile");
		public static PDFCosName EmbeddedFiles = new PDFCosName("EmbeddedFiles");
		public static PDFCosName Encode = new PDFCosName("Encode");
		public static PDFCosName EncodedByteAlign = new PDFCosName("EncodedByteAlign");
		public static PDFCosName Encoding = new PDFCosName("Encoding");
		public static PDFCosName Encrypt = new PDFCosName("Encrypt");
		public static PDFCosName EncryptMetadata = new PDFCosName("EncryptMetadata");
		public static PDFCosName EndOfBlock = new PDFCosName("EndOfBlock");
		public static PDFCosName EndOfLine = new PDFCosName("EndOfLine");
		public static PDFCosName Extend = new PDFCosName("Extend");
		public static PDFCosName Extensions = new PDFCosName("Extensions");
		public static PDFCosName ExtensionLevel = new PDFCosName("ExtensionLevel");
		public static PDFCosName ExtGState = new PDFCosName("ExtGState");
		public static PDFCosName Export = new PDFCosName("Export");
		public static PDFCosName ExportState = new PDFCosName("ExportState");
		public static PDFCosName Event = new PDFCosName("Event");
		public static PDFCosName F = new PDFCosName("F");
		/// <summary>
		/// SetF and ClrF follow F, and SetFf and ClrFf follow Ff, each with the same Set and Clr
		/// prefixes in identifier and text. Ff and F differ by one lower-case letter, so every
		/// member of these pairs must be chosen by its exact text.
		/// </summary>
		public static PDFCosName SetF = new PDFCosName("SetF");
		public static PDFCosName ClrF = new PDFCosName("ClrF");
		public static PDFCosName Far = new PDFCosName("Far");
		public static PDFCosName FB = new PDFCosName("FB");
		public static PDFCosName FC = new PDFCosName("FC");
		public static PDFCosName FDecodeParms = new PDFCosName("FDecodeParms");
		public static PDFCosName FDF = new PDFCosName("FDF");
		public static PDFCosName Ff = new PDFCosName("Ff");
		public static PDFCosName SetFf = new PDFCosName("SetFf");
		public static PDFCosName ClrFf = new PDFCosName("ClrFf");
		public static PDFCosName FFilter = new PDFCosName("FFilter");
		public static PDFCosName Fields = new PDFCosName("Fields");
		public static PDFCosName FileAttachment = new PDFCosName("FileAttachment");
		public static PDFCosName Filespec = new PDFCosName("Filespec");
		public static PDFCosName Filter = new PDFCosName("Filter");
		public static PDFCosName First = new PDFCosName("First");
		public static PDFCosName FirstChar = new PDFCosName("FirstChar");
		public static PDFCosName FirstPage = new PDFCosName("FirstPage");
		/// <summary>
		/// The Fit family differs only by trailing capitals: Fit, FitH, FitV, FitR, FitB, FitBH and
		/// FitBV. FitWindow shares the prefix but is a viewer-preference key, not one of the
		/// destination types above it.
		/// </summary>
		public static PDFCosName Fit = new PDFCosName("Fit");
		public static PDFCosName FitH = new PDFCosName("FitH");
		public static PDFCosName FitV = new PDFCosName("FitV");
		public static PDFCosName FitR = new PDFCosName("FitR");
		public static PDFCosName FitB = new PDFCosName("FitB");
		public static PDFCosName FitBH = new PDFCosName("FitBH");
		public static PDFCosName FitBV = new PDFCosName("FitBV");
		public static PDFCosName FitWindow = new PDFCosName("FitWindow");
		public static PDFCosName Flags = new PDFCosName("Flags");
		public static PDFCosName Flash = new PDFCosName("Flash");
		public static PDFCosName FlashVars = new PDFCosName("FlashVars");
		public static PDFCosName FlateDecode = new PDFCosName("FlateDecode");
		public static PDFCosName Fo = new PDFCosName("Fo");
		public static PDFCosName Font = new PDFCosName("Font");
		public static PDFCosName FontBBox = new PDFCosName("FontBBox");
		public static PDFCosName FontDescriptor = new PDFCosName("FontDescriptor");
		public static PDFCosName FontFile = new PDFCosName("FontFile");
		public static PDFCosName FontFile2 = new PDFCosName("FontFile2");
		public static PDFCosName FontFile3 = new PDFCosName("FontFile3");
		public static PDFCosName FontMatrix = new PDFCosName("FontMatrix");
		public static PDFCosName FontName = new PDFCosName("FontName");
		public static PDFCosName Foreground = new PDFCosName("Foreground");
		public static PDFCosName Form = new PDFCosName("Form");
		public static PDFCosName FormType = new PDFCosName("FormType");
		public static PDFCosName FOV = new PDFCosName("FOV");
		public static PDFCosName FreeText = new PDFCosName("FreeText");
		public static PDFCosName FRM = new PDFCosName("FRM");
		public static PDFCosName FS = new PDFCosName("FS");
		public static PDFCosName FT = new PDFCosName("FT");
		public static PDFCosName FullScreen = new PDFCosName("FullScreen");
		public static PDFCosName Function = new PDFCosName("Function");
		public static PDFCosName Functions = new PDFCosName("Functions");
		public static PDFCosName FunctionType = new PDFCosName("FunctionType");
		public static PDFCosName Gamma = new PDFCosName("Gamma");
		public static PDFCosName GBK = new PDFCosName("GBK");
		public static PDFCosName Glitter = new PDFCosName("Glitter");
		public static PDFCosName GoTo = new PDFCosName("GoTo");
		public static PDFCosName GoToE = new PDFCosName("GoToE");
		public static PDFCosName GoToR = new PDFCosName("GoToR");
		public static PDFCosName Group = new PDFCosName("Group");
		/// <summary>
		/// Underscores are legal in C# identifiers, so GTS_PDFA1, GTS_PDFX and GTS_PDFXVersion keep
		/// them and match their texts exactly. Hyphenated texts are different: they lose the hyphen
		/// in the identifier.
		/// </summary>
		public static PDFCosName GTS_PDFA1 = new PDFCosName("GTS_PDFA1");
		public static PDFCosName GTS_PDFX = new PDFCosName("GTS_PDFX");
		public static PDFCosName GTS_PDFXVersion = new PDFCosName("GTS_PDFXVersion");
		public static PDFCosName H = new PDFCosName("H");
		public static PDFCosName H2 = new PDFCosName("H2");
		public static PDFCosName H3 = new PDFCosName("H3");
		public static PDFCosName H4 = new PDFCosName("H4");
		public static PDFCosName H5 = new PDFCosName("H5");
		public static PDFCosName H6 = new PDFCosName("H6");
		public static PDFCosName HAlign = new PDFCosName("HAlign");
		public static PDFCosName Height = new PDFCosName("Height");
		/// <summary>
		/// Helv is its own four-letter text, not an abbreviation that this class maps to Helvetica.
		/// Each field builds its own object from its own string, even though one text is a prefix
		/// of the other.
		/// </summary>
		public static PDFCosName Helv = new PDFCosName("Helv");
		public static PDFCosName Helvetica = new PDFCosName("Helvetica");
		public static PDFCosName HelveticaBold = new PDFCosName("Helvetica-Bold");
		public static PDFCosName HelveticaOblique = new PDFCosName("Helvetica-Oblique");
		public static PDFCosName HelveticaBoldOblique = new PDFCosName("Helvetica-BoldOblique");
		/// <summary>
		/// Hid and Hide, like Helv and Helvetica, differ only by letters added at the end. They are
		/// separate names, so a lookup by one text never yields the other.
		/// </summary>
		public static PDFCosName Hid = new PDFCosName("Hid");
		public static PDFCosName Hide = new PDFCosName("Hide");
		public static PDFCosName HideMenubar = new PDFCosName("HideMenubar");
		public static PDFCosName HideToolbar = new PDFCosName("HideToolbar");
		public static PDFCosName HideWindowUI = new PDFCosName("HideWindowUI");
		public static PDFCosName Highlight = new PDFCosName("Highlight");
		public static PDFCosName HOffset = new PDFCosName("HOffset");
		public static PDFCosName I = new PDFCosName("I");
		public static PDFCosName IC = new PDFCosName("IC");
		public static PDFCosName ICCBased = new PDFCosName("ICCBased");
		public static PDFCosName ID = new PDFCosName("ID");
		public static PDFCosName Identity = new PDFCosName("Identity");
		/// <summary>
		/// IdentityH and IdentityV wrap Identity-H and Identity-V, again dropping the hyphen from
		/// the identifier only. OneByteIdentityH, in the opening block, has no hyphen in its text
		/// at all.
		/// </summary>
		public static PDFCosName IdentityH = new PDFCosName("Identity-H");
		public static PDFCosName IdentityV = new PDFCosName("Identity-V");
		public static PDFCosName IF = new PDFCosName("IF");
		public static PDFCosName Image = new PDFCosName("Image");
		public static PDFCosName ImageB = new PDFCosName("ImageB");
		public static PDFCosName ImageC = new PDFCosName("ImageC");
		public static PDFCosName ImageI = new PDFCosName("ImageI");
		public static PDFCosName ImageMask = new PDFCosName("ImageMask");
		public static PDFCosName IN = new PDFCosName("IN");
		public static PDFCosName Index = new PDFCosName("Index");
		public static PDFCosName Indexed = new PDFCosName("Indexed");
		public static PDFCosName Info = new PDFCosName("Info");
		public static PDFCosName Ink = new PDFCosName("Ink");
		public static PDFCosName InkList = new PDFCosName("InkList");
		public static PDFCosName Instances = new PDFCosName("Instances");
		public static PDFCosName ImportData = new PDFCosName("ImportData");
		public static PDFCosName Intent = new PDFCosName("Intent");
		public static PDFCosName Interpolate = new PDFCosName("Interpolate");
		public static PDFCosName IsMap = new PDFCosName("IsMap");
		public static PDFCosName IRT = new PDFCosName("IRT");
		public static PDFCosName ItalicAngle = new PDFCosName("ItalicAngle");
		public static PDFCosName IT = new PDFCosName("IT");
		public static PDFCosName IX = new PDFCosName("IX");
		public static PDFCosName JavaScript = new PDFCosName("JavaScript");
		public static PDFCosName JBIG2Decode = new PDFCosName("JBIG2Decode");
		public static PDFCosName JBIG2Globals = new PDFCosName("JBIG2Globals");
		public static PDFCosName JPXDecode = new PDFCosName("JPXDecode");
		public static PDFCosName JS = new PDFCosName("JS");
		public static PDFCosName K = new PDFCosName("K");
		public static PDFCosName Keywords = new PDFCosName("Keywords");
		public static PDFCosName Kids = new PDFCosName("Kids");
		public static PDFCosName L = new PDFCosName("L");
		public static PDFCosName L2R = new PDFCosName("L2R");
		public static PDFCosName Lab = new PDFCosName("Lab");
		public static PDFCosName Lang = new PDFCosName("Lang");
		public static PDFCosName Language = new PDFCosName("Language");
		public static PDFCosName Last = new PDFCosName("Last");
		public static PDFCosName LastChar = new PDFCosName("LastChar");
		public static PDFCosName LastPage = new PDFCosName("LastPage");
		public static PDFCosName Launch = new PDFCosName("Launch");
		public static PDFCosName Lbl = new PDFCosName("Lbl");
		public static PDFCosName LBody = new PDFCosName("LBody");
		public static PDFCosName LE = new PDFCosName("LE");
		public static PDFCosName Leading = new PDFCosName("Leading");
		/// <summary>
		/// Length, Length1, Length2 and Length3 are four separate names. The digit belongs to each
		/// text, so no text of one equals another's.
		/// </summary>
		public static PDFCosName Length = new PDFCosName("Length");
		public static PDFCosName Length1 = new PDFCosName("Length1");
		public static PDFCosName Length2 = new PDFCosName("Length2");
		public static PDFCosName Length3 = new PDFCosName("Length3");
		public static PDFCosName LI = new PDFCosName("LI");
		public static PDFCosName Limits = new PDFCosName("Limits");
		public static PDFCosName Line = new PDFCosName("Line");
		public static PDFCosName Linear = new PDFCosName("Linear");
		public static PDFCosName Link = new PDFCosName("Link");
		public static PDFCosName ListMode = new PDFCosName("ListMode");
		public static PDFCosName Location = new PDFCosName("Location");
		public static PDFCosName Lock = new PDFCosName("Lock");
		public static PDFCosName Locked = new PDFCosName("Locked");
		public static PDFCosName LS = new PDFCosName("LS");
		public static PDFCosName LZWDecode = new PDFCosName("LZWDecode");
		public static PDFCosName M = new PDFCosName("M");
		public static PDFCosName Material = new PDFCosName("Material");
		public static PDFCosName Matrix = new PDFCosName("Matrix");
		public static PDFCosName MacExpertEncoding = new PDFCosName("MacExpertEncoding");
		public static PDFCosName MacRomanEncoding = new PDFCosName("MacRomanEncoding");
		public static PDFCosName Marked = new PDFCosName("Marked");
		public static PDFCosName MarkInfo = new PDFCosName("MarkInfo");
		public static PDFCosName Mask = new PDFCosName("Mask");
		/// <summary>
		/// max and Max, and min and Min further on, are case pairs like CA and ca. Both spellings
		/// exist as separate fields because their texts differ in the case of the first letter, and
		/// the lower-case ones are not shortcuts for the capitalised ones.
		/// </summary>
		public static PDFCosName max = new PDFCosName("max");
		public static PDFCosName Max = new PDFCosName("Max");
		public static PDFCosName MaxLen = new PDFCosName("MaxLen");
		public static PDFCosName MaxWidth = new PDFCosName("MaxWidth");
		public static PDFCosName MediaBox = new PDFCosName("MediaBox");
		public static PDFCosName MCD = new PDFCosName("MCD");
		public static PDFCosName MCID = new PDFCosName("MCID");
		public static PDFCosName MCR = new PDFCosName("MCR");
		public static PDFCosName Metadata = new PDFCosName("Metadata");
		public static PDFCosName min = new PDFCosName("min");
		public static PDFCosName Min = new PDFCosName("Min");
		public static PDFCosName MissingWidth = new PDFCosName("MissingWidth");
		public static PDFCosName MK = new PDFCosName("MK");
		public static PDFCosName MMType1 = new PDFCosName("MMType1");
		public static PDFCosName ModDate = new PDFCosName("ModDate");
		public static PDFCosName MR = new PDFCosName("MR");
		public static PDFCosName MS = new PDFCosName("MS");
		public static PDFCosName Multiply = new PDFCosName("Multiply");
		public static PDFCosName N = new PDFCosName("N");
		/// <summary>
		/// n0 to n4 are lower-case texts ending in a digit. Each identifier copies its text
		/// exactly, because a digit is allowed after the first character.
		/// </summary>
		public static PDFCosName n0 = new PDFCosName("n0");
		public static PDFCosName n1 = new PDFCosName("n1");
		public static PDFCosName n2 = new PDFCosName("n2");
		public static PDFCosName n3 = new PDFCosName("n3");
		public static PDFCosName n4 = new PDFCosName("n4");
		public static PDFCosName NA = new PDFCosName("NA");
		public static PDFCosName Name = new PDFCosName("Name");
		public static PDFCosName Named = new PDFCosName("Named");
		public static PDFCosName Names = new PDFCosName("Names");
		public static PDFCosName Navigation = new PDFCosName("Navigation");
		public static PDFCosName NavigationPane = new PDFCosName("NavigationPane");
		public static PDFCosName Near = new PDFCosName("Near");
		public static PDFCosName NeedAppearances = new PDFCosName("NeedAppearances");
		public static PDFCosName NewWindow = new PDFCosName("NewWindow");
		public static PDFCosName Next = new PDFCosName("Next");
		public static PDFCosName NextPage = new PDFCosName("NextPage");
		public static PDFCosName NM = new PDFCosName("NM");
		public static PDFCosName None = new PDFCosName("None");
		public static PDFCosName NonFullScreenPageMode = new PDFCosName("NonFullScreenPageMode");
		public static PDFCosName NonStruct = new PDFCosName("NonStruct");
		public static PDFCosName Note = new PDFCosName("Note");
		public static PDFCosName NumCopies = new PDFCosName("NumCopies");
		public static PDFCosName Nums = new PDFCosName("Nums");
		public static PDFCosName O = new PDFCosName("O");
		public static PDFCosName Obj = new PDFCosName("Obj");
		public static PDFCosName OBJR = new PDFCosName("OBJR");
		public static PDFCosName ObjStm = new PDFCosName("ObjStm");
		public static PDFCosName OC = new PDFCosName("OC");
		public static PDFCosName OCG = new PDFCosName("OCG");
		public static PDFCosName OCGs = new PDFCosName("OCGs");
		public static PDFCosName OCMD = new PDFCosName("OCMD");
		public static PDFCosName OCProperties = new PDFCosName("OCProperties");
		/// <summary>
		/// Off and OFF are another case pair, next to ON, which has only an upper-case field.
		/// Matching a name text against Off will not match OFF.
		/// </summary>
		public static PDFCosName Off = new PDFCosName("Off");
		public static PDFCosName OFF = new PDFCosName("OFF");
		public static PDFCosName ON = new PDFCosName("ON");
		public static PDFCosName OneColumn = new PDFCosName("OneColumn");
		public static PDFCosName Open = new PDFCosName("Open");
		public static PDFCosName OpenAction = new PDFCosName("OpenAction");
		public static PDFCosName OP = new PDFCosName("OP");
		public static PDFCosName op = new PDFCosName("op");
		public static PDFCosName OPM = new PDFCosName("OPM");
		public static PDFCosName Opt = new PDFCosName("Opt");
		public static PDFCosName Order = new PDFCosName("Order");
		public static PDFCosName Ordering = new PDFCosName("Ordering");
		public static PDFCosName Oscillating = new PDFCosName("Oscillating");
		public static PDFCosName Outlines = new PDFCosName("Outlines");
		public static PDFCosName OutputCondition = new PDFCosName("OutputCondition");
		public static PDFCosName OutputConditionIdentifier = new PDFCosName("OutputConditionIdentifier");
		public static PDFCosName OutputIntent = new PDFCosName("OutputIntent");
		public static PDFCosName OutputIntents = new PDFCosName("OutputIntents");
		public static PDFCosName P = new PDFCosName("P");
		public static PDFCosName Page = new PDFCosName("Page");
		public static PDFCosName PageLabels = new PDFCosName("PageLabels");
		public static PDFCosName PageLayout = new PDFCosName("PageLayout");
		public static PDFCosName PageMode = new PDFCosName("PageMode");
		public static PDFCosName Pages = new PDFCosName("Pages");
		public static PDFCosName PaintType = new PDFCosName("PaintType");
		public static PDFCosName Panose = new PDFCosName("Panose");
		public static PDFCosName Params = new PDFCosName("Params");
		public static PDFCosName Parent = new PDFCosName("Parent");
		public static PDFCosName ParentTree = new PDFCosName("ParentTree");
		public static PDFCosName PassContextClick = new PDFCosName("PassContextClick");
		public static PDFCosName Pattern = new PDFCosName("Pattern");
		public static PDFCosName PatternType = new PDFCosName("PatternType");
		public static PDFCosName PC = new PDFCosName("PC");
		public static PDFCosName PDF = new PDFCosName("PDF");
		public static PDFCosName PDFDocEncoding = new PDFCosName("PDFDocEncoding");
		public static PDFCosName Perceptual = new PDFCosName("Perceptual");
		public static PDFCosName Perms = new PDFCosName("Perms");
		public static PDFCosName Pg = new PDFCosName("Pg");
		public static PDFCosName PI = new PDFCosName("PI");
		public static PDFCosName PlayCount = new PDFCosName("PlayCount");
		public static PDFCosName PO = new PDFCosName("PO");
		public static PDFCosName Polygon = new PDFCosName("Polygon");
		public static PDFCosName PolyLine = new PDFCosName("PolyLine");
		public static PDFCosName Popup = new PDFCosName("Popup");
		public static PDFCosName Position = new PDFCosName("Position");
		public static PDFCosName Predictor = new PDFCosName("Predictor");
		public static PDFCosName Preferred = new PDFCosName("Preferred");
		public static PDFCosName Presentation = new PDFCosName("Presentation");
		public static PDFCosName PreserveRB = new PDFCosName("PreserveRB");
		public static PDFCosName Prev = new PDFCosName("Prev");
		public static PDFCosName PrevPage = new PDFCosName("PrevPage");
		public static PDFCosName Print = new PDFCosName("Print");
		public static PDFCosName PrintArea = new PDFCosName("PrintArea");
		public static PDFCosName PrintClip = new PDFCosName("PrintClip");
		public static PDFCosName PrintPageRange = new PDFCosName("PrintPageRange");
		public static PDFCosName PrintScaling = new PDFCosName("PrintScaling");
		public static PDFCosName PrintState = new PDFCosName("PrintState");
		public static PDFCosName Private = new PDFCosName("Private");
		public static PDFCosName ProcSet = new PDFCosName("ProcSet");
		public static PDFCosName Producer = new PDFCosName("Producer");
		public static PDFCosName Properties = new PDFCosName("Properties");
		public static PDFCosName PS = new PDFCosName("PS");
		public static PDFCosName PushPin = new PDFCosName("PushPin");
		public static PDFCosName PV = new PDFCosName("PV");
		public static PDFCosName Q = new PDFCosName("Q");
		public static PDFCosName QuadPoints = new PDFCosName("QuadPoints");
		public static PDFCosName Quote = new PDFCosName("Quote");
		public static PDFCosName R = new PDFCosName("R");
		public static PDFCosName R2L = new PDFCosName("R2L");
		public static PDFCosName Range = new PDFCosName("Range");
		public static PDFCosName RC = new PDFCosName("RC");
		public static PDFCosName RBGroups = new PDFCosName("RBGroups");
		public static PDFCosName Reason = new PDFCosName("Reason");
		public static PDFCosName Recipients = new PDFCosName("Recipients");
		public static PDFCosName Rect = new PDFCosName("Rect");
		public static PDFCosName Reference = new PDFCosName("Reference");
		public static PDFCosName Registry = new PDFCosName("Registry");
		public static PDFCosName RegistryName = new PDFCosName("RegistryName");
		public static PDFCosName RelativeColorimetric = new PDFCosName("RelativeColorimetric");
		public static PDFCosName Rendition = new PDFCosName("Rendition");
		public static PDFCosName ResetForm = new PDFCosName("ResetForm");
		public static PDFCosName Resources = new PDFCosName("Resources");
		public static PDFCosName RI = new PDFCosName("RI");
		/// <summary>
		/// Several of the RichMedia-prefixed texts from here to RichMediaWindow have an unprefixed
		/// counterpart elsewhere in the class, such as Activation, Configuration, Params and
		/// Window. The two spellings are separate names, so the prefix cannot be added or dropped
		/// freely.
		/// </summary>
		public static PDFCosName RichMedia = new PDFCosName("RichMedia");
		public static PDFCosName RichMediaActivation = new PDFCosName("RichMediaActivation");
		public static PDFCosName RichMediaAnimation = new PDFCosName("RichMediaAnimation");
		public static PDFCosName RichMediaCommand = new PDFCosName("RichMediaCommand");
		public static PDFCosName RichMediaConfiguration = new PDFCosName("RichMediaConfiguration");
		public static PDFCosName RichMediaContent = new PDFCosName("RichMediaContent");
		public static PDFCosName RichMediaDeactivation = new PDFCosName("RichMediaDeactivation");
		public static PDFCosName RichMediaExecute = new PDFCosName("RichMediaExecute");
		public static PDFCosName RichMediaInstance = new PDFCosName("RichMediaInstance");
		public static PDFCosName RichMediaParams = new PDFCosName("RichMediaParams");
		public static PDFCosName RichMediaPosition = new PDFCosName("RichMediaPosition");
		public static PDFCosName RichMediaPresentation = new PDFCosName("RichMediaPresentation");
		public static PDFCosName RichMediaSettings = new PDFCosName("RichMediaSettings");
		public static PDFCosName RichMediaWindow = new PDFCosName("RichMediaWindow");
		public static PDFCosName RM = new PDFCosName("RM");
		public static PDFCosName RoleMap = new PDFCosName("RoleMap");
		public static PDFCosName Root = new PDFCosName("Root");
		public static PDFCosName Rotate = new PDFCosName("Rotate");
		public static PDFCosName Rows = new PDFCosName("Rows");
		public static PDFCosName RT = new PDFCosName("RT");
		public static PDFCosName RunLengthDecode = new PDFCosName("RunLengthDecode");
		public static PDFCosName RV = new PDFCosName("RV");
		public static PDFCosName S = new PDFCosName("S");
		public static PDFCosName Saturation = new PDFCosName("Saturation");
		public static PDFCosName SA = new PDFCosName("SA");
		public static PDFCosName SC = new PDFCosName("SC");
		public static PDFCosName Schema = new PDFCosName("Schema");
		public static PDFCosName Screen = new PDFCosName("Screen");
		public static PDFCosName Scripts = new PDFCosName("Scripts");
		public static PDFCosName Sect = new PDFCosName("Sect");
		public static PDFCosName Separation = new PDFCosName("Separation");
		public static PDFCosName SetOCGState = new PDFCosName("SetOCGState");
		public static PDFCosName Settings = new PDFCosName("Settings");
		public static PDFCosName Shading = new PDFCosName("Shading");
		public static PDFCosName ShadingType = new PDFCosName("ShadingType");
		/// <summary>
		/// ShiftJIS wraps Shift-JIS, again dropping the hyphen only from the identifier. BigFive
		/// and GBK, earlier in the list, keep identifier and text identical.
		/// </summary>
		public static PDFCosName ShiftJIS = new PDFCosName("Shift-JIS");
		public static PDFCosName Sig = new PDFCosName("Sig");
		public static PDFCosName SigFlags = new PDFCosName("SigFlags");
		public static PDFCosName SigRef = new PDFCosName("SigRef");
		public static PDFCosName Simplex = new PDFCosName("Simplex");
		public static PDFCosName SinglePage = new PDFCosName("SinglePage");
		public static PDFCosName Size = new PDFCosName("Size");
		public static PDFCosName SMask = new PDFCosName("SMask");
		public static PDFCosName Sort = new PDFCosName("Sort");
		public static PDFCosName Sound = new PDFCosName("Sound");
		public static PDFCosName Span = new PDFCosName("Span");
		public static PDFCosName Speed = new PDFCosName("Speed");
		public static PDFCosName Split = new PDFCosName("Split");
		public static PDFCosName Square = new PDFCosName("Square");
		public static PDFCosName Squiggly = new PDFCosName("Squiggly");
		public static PDFCosName St = new PDFCosName("St");
		public static PDFCosName Stamp = new PDFCosName("Stamp");
		public static PDFCosName Standard = new PDFCosName("Standard");
		public static PDFCosName State = new PDFCosName("State");
		public static PDFCosName StateModel = new PDFCosName("StateModel");
		public static PDFCosName StdCF = new PDFCosName("StdCF");
		public static PDFCosName StemH = new PDFCosName("StemH");
		public static PDFCosName StemV = new PDFCosName("StemV");
		public static PDFCosName StmF = new PDFCosName("StmF");
		public static PDFCosName StrF = new PDFCosName("StrF");
		public static PDFCosName StrikeOut = new PDFCosName("StrikeOut");
		public static PDFCosName StructElem = new PDFCosName("StructElem");
		/// <summary>
		/// StructParent and StructParents differ only by a final s and are separate names. That
		/// one-character difference is easy to miss when picking a field.
		/// </summary>
		public static PDFCosName StructParent = new PDFCosName("StructParent");
		public static PDFCosName StructParents = new PDFCosName("StructParents");
		public static PDFCosName StructTreeRoot = new PDFCosName("StructTreeRoot");
		public static PDFCosName Style = new PDFCosName("Style");
		public static PDFCosName SubFilter = new PDFCosName("SubFilter");
		public static PDFCosName Subj = new PDFCosName("Subj");
		public static PDFCosName Subject = new PDFCosName("Subject");
		public static PDFCosName SubmitForm = new PDFCosName("SubmitForm");
		public static PDFCosName Subtype = new PDFCosName("Subtype");
		public static PDFCosName Supplement = new PDFCosName("Supplement");
		public static PDFCosName SV = new PDFCosName("SV");
		public static PDFCosName SW = new PDFCosName("SW");
		public static PDFCosName Symbol = new PDFCosName("Symbol");
		public static PDFCosName T = new PDFCosName("T");
		public static PDFCosName TA = new PDFCosName("TA");
		public static PDFCosName Table = new PDFCosName("Table");
		public static PDFCosName Tabs = new PDFCosName("Tabs");
		public static PDFCosName TBody = new PDFCosName("TBody");
		public static PDFCosName TD = new PDFCosName("TD");
		public static PDFCosName Text = new PDFCosName("Text");
		public static PDFCosName TF = new PDFCosName("TF");
		public static PDFCosName TFoot = new PDFCosName("TFoot");
		public static PDFCosName TH = new PDFCosName("TH");
		public static PDFCosName THead = new PDFCosName("THead");
		public static PDFCosName Thumb = new PDFCosName("Thumb");
		public static PDFCosName Threads = new PDFCosName("Threads");
		public static PDFCosName TI = new PDFCosName("TI");
		public static PDFCosName Time = new PDFCosName("Time");
		public static PDFCosName TilingType = new PDFCosName("TilingType");
		/// <summary>
		/// The four Times variants follow the Courier and Helvetica pattern. The hyphen appears in
		/// each text, such as Times-Roman, and is absent from each identifier, such as TimesRoman.
		/// </summary>
		public static PDFCosName TimesRoman = new PDFCosName("Times-Roman");
		public static PDFCosName TimesBold = new PDFCosName("Times-Bold");
		public static PDFCosName TimesItalic = new PDFCosName("Times-Italic");
		public static PDFCosName TimesBoldItalic = new PDFCosName("Times-BoldItalic");
		public static PDFCosName Title = new PDFCosName("Title");
		public static PDFCosName TK = new PDFCosName("TK");
		public static PDFCosName TM = new PDFCosName("TM");
		public static PDFCosName TOC = new PDFCosName("TOC");
		public static PDFCosName TOCI = new PDFCosName("TOCI");
		public static PDFCosName Toggle = new PDFCosName("Toggle");
		public static PDFCosName Toolbar = new PDFCosName("Toolbar");
		public static PDFCosName ToUnicode = new PDFCosName("ToUnicode");
		public static PDFCosName TP = new PDFCosName("TP");
		public static PDFCosName TR = new PDFCosName("TR");
		public static PDFCosName TR2 = new PDFCosName("TR2");
		public static PDFCosName Trans = new PDFCosName("Trans");
		public static PDFCosName TransformParams = new PDFCosName("TransformParams");
		public static PDFCosName TransformMethod = new PDFCosName("TransformMethod");
		public static PDFCosName Transparency = new PDFCosName("Transparency");
		public static PDFCosName Transparent = new PDFCosName("Transparent");
		public static PDFCosName Trapped = new PDFCosName("Trapped");
		public static PDFCosName TrimBox = new PDFCosName("TrimBox");
		public static PDFCosName TrueType = new PDFCosName("TrueType");
		public static PDFCosName TU = new PDFCosName("TU");
		public static PDFCosName TwoColumnLeft = new PDFCosName("TwoColumnLeft");
		public static PDFCosName TwoColumnRight = new PDFCosName("TwoColumnRight");
		public static PDFCosName TwoPageLeft = new PDFCosName("TwoPageLeft");
		public static PDFCosName TwoPageRight = new PDFCosName("TwoPageRight");
		public static PDFCosName Tx = new PDFCosName("Tx");
		/// <summary>
		/// Type, Type0, Type1 and Type3 are four distinct texts. The digits are part of each name,
		/// so no one of them can stand in for another.
		/// </summary>
		public static PDFCosName Type = new PDFCosName("Type");
		public static PDFCosName Type0 = new PDFCosName("Type0");
		public static PDFCosName Type1 = new PDFCosName("Type1");
		public static PDFCosName Type3 = new PDFCosName("Type3");
		public static PDFCosName U = new PDFCosName("U");
		public static PDFCosName U3D = new PDFCosName("U3D");
		public static PDFCosName U3DPath = new PDFCosName("U3DPath");
		public static PDFCosName UF = new PDFCosName("UF");
		public static PDFCosName UHC = new PDFCosName("UHC");
		public static PDFCosName Underline = new PDFCosName("Underline");
		public static PDFCosName UR = new PDFCosName("UR");
		public static PDFCosName UR3 = new PDFCosName("UR3");
		public static PDFCosName URI = new PDFCosName("URI");
		public static PDFCosName URL = new PDFCosName("URL");
		public static PDFCosName Usage = new PDFCosName("Usage");
		public static PDFCosName UseAttachments = new PDFCosName("UseAttachments");
		public static PDFCosName UseNone = new PDFCosName("UseNone");
		public static PDFCosName UseOC = new PDFCosName("UseOC");
		public static PDFCosName UseOutlines = new PDFCosName("UseOutlines");
		public static PDFCosName User = new PDFCosName("User");
		public static PDFCosName UserProperties = new PDFCosName("UserProperties");
		public static PDFCosName UserUnit = new PDFCosName("UserUnit");
		public static PDFCosName UseThumbs = new PDFCosName("UseThumbs");
		public static PDFCosName V = new PDFCosName("V");
		public static PDFCosName V2 = new PDFCosName("V2");
		public static PDFCosName VA = new PDFCosName("VA");
		public static PDFCosName VAlign = new PDFCosName("VAlign");
		public static PDFCosName Version = new PDFCosName("Version");
		public static PDFCosName Vertices = new PDFCosName("Vertices");
		public static PDFCosName Video = new PDFCosName("Video");
		public static PDFCosName View = new PDFCosName("View");
		public static PDFCosName Views = new PDFCosName("Views");
		public static PDFCosName ViewArea = new PDFCosName("ViewArea");
		public static PDFCosName ViewClip = new PDFCosName("ViewClip");
		public static PDFCosName ViewerPreferences = new PDFCosName("ViewerPreferences");
		public static PDFCosName ViewState = new PDFCosName("ViewState");
		public static PDFCosName VisiblePages = new PDFCosName("VisiblePages");
		public static PDFCosName VOffset = new PDFCosName("VOffset");
		public static PDFCosName W = new PDFCosName("W");
		public static PDFCosName W2 = new PDFCosName("W2");
		public static PDFCosName Warichu = new PDFCosName("Warichu");
		public static PDFCosName WC = new PDFCosName("WC");
		public static PDFCosName Widget = new PDFCosName("Widget");
		public static PDFCosName Width = new PDFCosName("Width");
		public static PDFCosName Widths = new PDFCosName("Widths");
		public static PDFCosName Win = new PDFCosName("Win");
		public static PDFCosName WinAnsiEncoding = new PDFCosName("WinAnsiEncoding");
		public static PDFCosName Window = new PDFCosName("Window");
		public static PDFCosName Windowed = new PDFCosName("Windowed");
		public static PDFCosName Wipe = new PDFCosName("Wipe");
		public static PDFCosName WhitePoint = new PDFCosName("WhitePoint");
		public static PDFCosName WP = new PDFCosName("WP");
		public static PDFCosName WS = new PDFCosName("WS");
		public static PDFCosName X = new PDFCosName("X");
		public static PDFCosName XA = new PDFCosName("XA");
		public static PDFCosName XD = new PDFCosName("XD");
		public static PDFCosName XFA = new PDFCosName("XFA");
		public static PDFCosName XHeight = new PDFCosName("XHeight");
		public static PDFCosName XML = new PDFCosName("XML");
		public static PDFCosName XN = new PDFCosName("XN");
		public static PDFCosName XObject = new PDFCosName("XObject");
		public static PDFCosName XStep = new PDFCosName("XStep");
		public static PDFCosName XRef = new PDFCosName("XRef");
		public static PDFCosName XRefStm = new PDFCosName("XRefStm");
		public static PDFCosName XYZ = new PDFCosName("XYZ");
		public static PDFCosName YStep = new PDFCosName("YStep");
		/// <summary>
		/// ZaDb and ZapfDingbats follow the same pattern as Helv and Helvetica: a short text and a
		/// long one, each built into its own PDFCosName, with no link between them in this class.
		/// </summary>
		public static PDFCosName ZaDb = new PDFCosName("ZaDb");
		public static PDFCosName ZapfDingbats = new PDFCosName("ZapfDingbats");
		public static PDFCosName Zoom = new PDFCosName("Zoom");

		/// <summary>
		/// Created empty by its field initializer, and that initializer runs before the static
		/// constructor body, so the dictionary already exists when the seven calls below run. A
		/// Dictionary built without a comparer compares string keys ordinally and case-sensitively,
		/// so keys differing only in case, such as CA and ca, are separate entries. Add throws on
		/// an existing key, while the indexer replaces that key's value.
		/// </summary>
		public static Dictionary<string, PDFCosName> lastHandler = new Dictionary<string, PDFCosName>();

		/// <summary>
		/// Runs once, before the first access to any member of the class, and after every field
		/// initializer above has run in written order. The runtime makes other threads that touch
		/// the class wait until it finishes. If it throws, the type stays unusable: every later
		/// access to any member of PDFNames throws TypeInitializationException wrapping that first
		/// failure.
		/// </summary>
		static PDFNames()
		{
			// The seven calls run strictly one after another in the order written; each starts
			// only after the one before it returns. If any call throws, the calls after it never
			// run.
			SortEmulator();
			FindProject();
			ToggleFunction();
			SaveConfig();
			AddBuilder();
			CleanMemory();
			// ReduceFunction runs last, so it sees the effects of all six calls before it. Moving
			// any call after it changes that order.
			ReduceFunction();
		}
	}
}
