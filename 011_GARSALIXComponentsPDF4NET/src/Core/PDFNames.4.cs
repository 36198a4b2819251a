/*
 * Fills the shared static lookup lastHandler, keyed by the exact text of a PDF name, with the
 * static members of PDFNames that carry that name. AddBuilder writes the keys from Metadata
 * through Reference, and CleanMemory writes those from Registry through TrueType. A string from
 * either range resolves to its member only after the method holding that range has run. Neither
 * method reads the map or returns anything. The two methods write disjoint sets of keys, so
 * running them in either order leaves the same contents.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Core
{
    ///<summary>
    /// All PDF Names
    ///</summary>
    ///<since>0.0.0.beta</since>
    public partial class PDFNames
    {
        /// <summary>
        /// Registers the block of names from Metadata to Reference. Each key is the name's literal
        /// text and each value is the member spelled the same way, so a lookup with "Names" returns
        /// Names. No key is written twice within this method, so reordering these lines would not
        /// change which member any key reaches.
        /// </summary>
        private static void AddBuilder()
        {
            lastHandler["Metadata"] = Metadata;
			// The lowercase "min" and the capitalised "Min" are two entries pointing at two
			// different members. They stay separate only if the map compares keys with case; under
			// a case-insensitive comparison the later write would replace the earlier one.
			lastHandler["min"] = min;
			lastHandler["Min"] = Min;
			lastHandler["MissingWidth"] = MissingWidth;
			lastHandler["MK"] = MK;
			lastHandler["MMType1"] = MMType1;
			lastHandler["ModDate"] = ModDate;
			lastHandler["MR"] = MR;
			lastHandler["MS"] = MS;
			lastHandler["Multiply"] = Multiply;
			lastHandler["N"] = N;
			// The lowercase n0 to n4 sit beside the single-letter N, and each digit suffix is its
			// own key, so "n5" or "N0" gets no entry here.
			lastHandler["n0"] = n0;
			lastHandler["n1"] = n1;
			lastHandler["n2"] = n2;
			lastHandler["n3"] = n3;
			lastHandler["n4"] = n4;
			lastHandler["NA"] = NA;
			lastHandler["Name"] = Name;
			lastHandler["Named"] = Named;
			lastHandler["Names"] = Names;
			lastHandler["Navigation"] = Navigation;
			lastHandler["NavigationPane"] = NavigationPane;
			lastHandler["Near"] = Near;
			lastHandler["NeedAppearances"] = NeedAppearances;
			lastHandler["NewWindow"] = NewWindow;
			lastHandler["Next"] = Next;
			lastHandler["NextPage"] = NextPage;
			lastHandler["NM"] = NM;
			lastHandler["None"] = None;
			lastHandler["NonFullScreenPageMode"] = NonFullScreenPageMode;
			lastHandler["NonStruct"] = NonStruct;
			lastHandler["Note"] = Note;
			lastHandler["NumCopies"] = NumCopies;
			lastHandler["Nums"] = Nums;
			lastHandler["O"] = O;
			lastHandler["Obj"] = Obj;
			lastHandler["OBJR"] = OBJR;
			lastHandler["ObjStm"] = ObjStm;
			lastHandler["OC"] = OC;
			lastHandler["OCG"] = OCG;
			lastHandler["OCGs"] = OCGs;
			lastHandler["OCMD"] = OCMD;
			lastHandler["OCProperties"] = OCProperties;
			// "Off" and "OFF" differ only in case and map to separate members. "ON" has no
			// mixed-case partner in this method, so only the uppercase spelling is registered.
			lastHandler["Off"] = Off;
			lastHandler["OFF"] = OFF;
			lastHandler["ON"] = ON;
			lastHandler["OneColumn"] = OneColumn;
			lastHandler["Open"] = Open;
			lastHandler["OpenAction"] = OpenAction;
			// "OP" and "op" form another case-only pair, written one after the other, and each
			// keeps its own member.
			lastHandler["OP"] = OP;
			lastHandler["op"] = op;
			lastHandler["OPM"] = OPM;
			lastHandler["Opt"] = Opt;
			lastHandler["Order"] = Order;
			lastHandler["Ordering"] = Ordering;
			lastHandler["Oscillating"] = Oscillating;
			lastHandler["Outlines"] = Outlines;
			lastHandler["OutputCondition"] = OutputCondition;
			lastHandler["OutputConditionIdentifier"] = OutputConditionIdentifier;
			lastHandler["OutputIntent"] = OutputIntent;
			lastHandler["OutputIntents"] = OutputIntents;
			lastHandler["P"] = P;
			lastHandler["Page"] = Page;
			lastHandler["PageLabels"] = PageLabels;
			lastHandler["PageLayout"] = PageLayout;
			lastHandler["PageMode"] = PageMode;
			lastHandler["Pages"] = Pages;
			lastHandler["PaintType"] = PaintType;
			lastHandler["Panose"] = Panose;
			lastHandler["Params"] = Params;
			lastHandler["Parent"] = Parent;
			lastHandler["ParentTree"] = ParentTree;
			lastHandler["PassContextClick"] = PassContextClick;
			lastHandler["Pattern"] = Pattern;
			lastHandler["PatternType"] = PatternType;
			lastHandler["PC"] = PC;
			lastHandler["PDF"] = PDF;
			lastHandler["PDFDocEncoding"] = PDFDocEncoding;
			lastHandler["Perceptual"] = Perceptual;
			lastHandler["Perms"] = Perms;
			lastHandler["Pg"] = Pg;
			lastHandler["PI"] = PI;
			lastHandler["PlayCount"] = PlayCount;
			lastHandler["PO"] = PO;
			lastHandler["Polygon"] = Polygon;
			lastHandler["PolyLine"] = PolyLine;
			lastHandler["Popup"] = Popup;
			lastHandler["Position"] = Position;
			lastHandler["Predictor"] = Predictor;
			lastHandler["Preferred"] = Preferred;
			lastHandler["Presentation"] = Presentation;
			lastHandler["PreserveRB"] = PreserveRB;
			lastHandler["Prev"] = Prev;
			lastHandler["PrevPage"] = PrevPage;
			lastHandler["Print"] = Print;
			lastHandler["PrintArea"] = PrintArea;
			lastHandler["PrintClip"] = PrintClip;
			lastHandler["PrintPageRange"] = PrintPageRange;
			lastHandler["PrintScaling"] = PrintScaling;
			lastHandler["PrintState"] = PrintState;
			lastHandler["Private"] = Private;
			lastHandler["ProcSet"] = ProcSet;
			lastHandler["Producer"] = Producer;
			lastHandler["Properties"] = Properties;
			lastHandler["PS"] = PS;
			lastHandler["PushPin"] = PushPin;
			lastHandler["PV"] = PV;
			lastHandler["Q"] = Q;
			lastHandler["QuadPoints"] = QuadPoints;
			lastHandler["Quote"] = Quote;
			lastHandler["R"] = R;
			lastHandler["R2L"] = R2L;
			lastHandler["Range"] = Range;
			// RC is written before RBGroups, out of alphabetical order, which has no effect on
			// lookups because each key is distinct.
			lastHandler["RC"] = RC;
			lastHandler["RBGroups"] = RBGroups;
			lastHandler["Reason"] = Reason;
			lastHandler["Recipients"] = Recipients;
			lastHandler["Rect"] = Rect;
			// Reference closes this method's range, and Registry, the next name, opens
			// CleanMemory's range.
			lastHandler["Reference"] = Reference;
        }
        
        /// <summary>
        /// Removes no entries. Like AddBuilder, it only writes them, here the names from Registry
        /// to TrueType, and it touches none of the keys AddBuilder sets.
        /// </summary>
        private static void CleanMemory()
        {
			lastHandler["Registry"] = Registry;
			lastHandler["RegistryName"] = RegistryName;
			lastHandler["RelativeColorimetric"] = RelativeColorimetric;
			lastHandler["Rendition"] = Rendition;
			lastHandler["ResetForm"] = ResetForm;
			lastHandler["Resources"] = Resources;
			lastHandler["RI"] = RI;
			// The run of fourteen RichMedia keys follows the same rule as every other entry: each
			// maps to the member with the identical spelling.
			lastHandler["RichMedia"] = RichMedia;
			lastHandler["RichMediaActivation"] = RichMediaActivation;
			lastHandler["RichMediaAnimation"] = RichMediaAnimation;
			lastHandler["RichMediaCommand"] = RichMediaCommand;
			lastHandler["RichMediaConfiguration"] = RichMediaConfiguration;
			lastHandler["RichMediaContent"] = RichMediaContent;
			lastHandler["RichMediaDeactivation"] = RichMediaDeactivation;
			lastHandler["RichMediaExecute"] = RichMediaExecute;
			lastHandler["RichMediaInstance"] = RichMediaInstance;
			lastHandler["RichMediaParams"] = RichMediaParams;
			lastHandler["RichMediaPosition"] = RichMediaPosition;
			lastHandler["RichMediaPresentation"] = RichMediaPresentation;
			lastHandler["RichMediaSettings"] = RichMediaSettings;
			lastHandler["RichMediaWindow"] = RichMediaWindow;
			lastHandler["RM"] = RM;
			lastHandler["RoleMap"] = RoleMap;
			lastHandler["Root"] = Root;
			lastHandler["Rotate"] = Rotate;
			lastHandler["Rows"] = Rows;
			lastHandler["RT"] = RT;
			lastHandler["RunLengthDecode"] = RunLengthDecode;
			lastHandler["RV"] = RV;
			lastHandler["S"] = S;
			lastHandler["Saturation"] = Saturation;
			// SA comes after Saturation here even though it sorts before it, and the order of
			// writes does not matter for distinct keys.
			lastHandler["SA"] = SA;
			lastHandler["SC"] = SC;
			lastHandler["Schema"] = Schema;
			lastHandler["Screen"] = Screen;
			lastHandler["Scripts"] = Scripts;
			lastHandler["Sect"] = Sect;
			lastHandler["Separation"] = Separation;
			lastHandler["SetOCGState"] = SetOCGState;
			lastHandler["Settings"] = Settings;
			lastHandler["Shading"] = Shading;
			lastHandler["ShadingType"] = ShadingType;
			lastHandler["ShiftJIS"] = ShiftJIS;
			lastHandler["Sig"] = Sig;
			lastHandler["SigFlags"] = SigFlags;
			lastHandler["SigRef"] = SigRef;
			lastHandler["Simplex"] = Simplex;
			lastHandler["SinglePage"] = SinglePage;
			lastHandler["Size"] = Size;
			lastHandler["SMask"] = SMask;
			lastHandler["Sort"] = Sort;
			lastHandler["Sound"] = Sound;
			lastHandler["Span"] = Span;
			lastHandler["Speed"] = Speed;
			lastHandler["Split"] = Split;
			lastHandler["Square"] = Square;
			lastHandler["Squiggly"] = Squiggly;
			lastHandler["St"] = St;
			lastHandler["Stamp"] = Stamp;
			lastHandler["Standard"] = Standard;
			lastHandler["State"] = State;
			lastHandler["StateModel"] = StateModel;
			lastHandler["StdCF"] = StdCF;
			lastHandler["StemH"] = StemH;
			lastHandler["StemV"] = StemV;
			lastHandler["StmF"] = StmF;
			lastHandler["StrF"] = StrF;
			lastHandler["StrikeOut"] = StrikeOut;
			lastHandler["StructElem"] = StructElem;
			lastHandler["StructParent"] = StructParent;
			lastHandler["StructParents"] = StructParents;
			lastHandler["StructTreeRoot"] = StructTreeRoot;
			lastHandler["Style"] = Style;
			lastHandler["SubFilter"] = SubFilter;
			lastHandler["Subj"] = Subj;
			lastHandler["Subject"] = Subject;
			lastHandler["SubmitForm"] = SubmitForm;
			lastHandler["Subtype"] = Subtype;
			lastHandler["Supplement"] = Supplement;
			lastHandler["SV"] = SV;
			lastHandler["SW"] = SW;
			lastHandler["Symbol"] = Symbol;
			lastHandler["T"] = T;
			lastHandler["TA"] = TA;
			lastHandler["Table"] = Table;
			lastHandler["Tabs"] = Tabs;
			lastHandler["TBody"] = TBody;
			lastHandler["TD"] = TD;
			lastHandler["Text"] = Text;
			lastHandler["TF"] = TF;
			lastHandler["TFoot"] = TFoot;
			lastHandler["TH"] = TH;
			lastHandler["THead"] = THead;
			lastHandler["Thumb"] = Thumb;
			lastHandler["Threads"] = Threads;
			lastHandler["TI"] = TI;
			lastHandler["Time"] = Time;
			lastHandler["TilingType"] = TilingType;
			// These four Times keys contain a hyphen, which a C# identifier cannot hold, so each
			// value is the member with the hyphen dropped. For example, "Times-Bold" resolves to
			// TimesBold. They are the only entries in either method whose key differs from the
			// member name.
			lastHandler["Times-Roman"] = TimesRoman;
			lastHandler["Times-Bold"] = TimesBold;
			lastHandler["Times-Italic"] = TimesItalic;
			lastHandler["Times-BoldItalic"] = TimesBoldItalic;
			lastHandler["Title"] = Title;
			lastHandler["TK"] = TK;
			lastHandler["TM"] = TM;
			lastHandler["TOC"] = TOC;
			lastHandler["TOCI"] = TOCI;
			lastHandler["Toggle"] = Toggle;
			lastHandler["Toolbar"] = Toolbar;
			lastHandler["ToUnicode"] = ToUnicode;
			lastHandler["TP"] = TP;
			lastHandler["TR"] = TR;
			lastHandler["TR2"] = TR2;
			lastHandler["Trans"] = Trans;
			// TransformParams is written before TransformMethod, out of alphabetical order, with
			// no effect since the keys differ.
			lastHandler["TransformParams"] = TransformParams;
			lastHandler["TransformMethod"] = TransformMethod;
			lastHandler["Transparency"] = Transparency;
			lastHandler["Transparent"] = Transparent;
			lastHandler["Trapped"] = Trapped;
			lastHandler["TrimBox"] = TrimBox;
			// TrueType is the last key written, so no name that sorts after it is set by either
			// method.
			lastHandler["TrueType"] = TrueType;
        }
    }
}
