/*
 * Fills the shared static table lastHandler so that each key produced by
 * TreeNodeStack.SortEmulator from a numeric argument maps to one static member of PDFNames. The
 * work is split between two private static methods, SortEmulator and FindProject, and neither
 * calls the other, so both must run before every entry written here is present. Each line stores
 * whatever the named member holds at the moment of the call, so those members must already be set
 * up by then. These methods only write to the table and never read from it.
 */
using GARSALIX.Components.PDF4NET.Win;

using System;

namespace GARSALIX.Components.PDF4NET.Core
{
    /// <summary>
    /// PDF Names.
    /// </summary>
    public partial class PDFNames
    {


        #region Static

        /// <summary>
        /// Writes the first batch of entries, one indexer assignment per member. Because the method
        /// is private and static, only code in PDFNames can invoke it. The arguments handed to
        /// TreeNodeStack.SortEmulator are not in ascending order: for example, 409789 for Cloud is
        /// followed by 22759 for LAT.
        /// </summary>
        private static void SortEmulator()
        {

            // The key is the value TreeNodeStack.SortEmulator returns for 409679, not the number
            // itself. Finding or changing this entry therefore means calling it with that same
            // argument. If two arguments ever produced the same key, the later line would be the
            // last assignment the indexer receives for it.
            lastHandler[TreeNodeStack.SortEmulator(409679)] = VerticesPerRow;

            lastHandler[TreeNodeStack.SortEmulator(409710)] = BitsPerFlag;

            lastHandler[TreeNodeStack.SortEmulator(409735)] = RO;

            lastHandler[TreeNodeStack.SortEmulator(409742)] = OverlayText;

            lastHandler[TreeNodeStack.SortEmulator(409767)] = Redact;

            lastHandler[TreeNodeStack.SortEmulator(409782)] = VP;

            lastHandler[TreeNodeStack.SortEmulator(409789)] = Cloud;

            // LAT, LON and ALT get their own arguments (22759, 22768, 22777), so they are separate
            // entries from the member Alt that FindProject registers with 410971.
            lastHandler[TreeNodeStack.SortEmulator(22759)] = LAT;

            lastHandler[TreeNodeStack.SortEmulator(22768)] = LON;

            lastHandler[TreeNodeStack.SortEmulator(22777)] = ALT;

            lastHandler[TreeNodeStack.SortEmulator(409802)] = XPTS;

            lastHandler[TreeNodeStack.SortEmulator(409813)] = GPTS;

            lastHandler[TreeNodeStack.SortEmulator(409824)] = LPTS;

            // Each member named here gets its own argument, so editing one line changes the key
            // for that member only. Adding a member means declaring it in PDFNames and adding a
            // matching line with a fresh argument.
            lastHandler[TreeNodeStack.SortEmulator(22347)] = KM;

            lastHandler[TreeNodeStack.SortEmulator(22361)] = USFT;

            lastHandler[TreeNodeStack.SortEmulator(22372)] = MI;

            lastHandler[TreeNodeStack.SortEmulator(22443)] = SQM;

            lastHandler[TreeNodeStack.SortEmulator(22452)] = HA;

            lastHandler[TreeNodeStack.SortEmulator(22459)] = SQKM;

            lastHandler[TreeNodeStack.SortEmulator(22470)] = SQFT;

            lastHandler[TreeNodeStack.SortEmulator(22481)] = SQMI;

            lastHandler[TreeNodeStack.SortEmulator(22541)] = DEG;

            lastHandler[TreeNodeStack.SortEmulator(22550)] = GRD;

            // The value stored is the member's current content, not a link to the member.
            // Reassigning the member after this runs would leave the table holding whatever it
            // held when this line executed.
            lastHandler[TreeNodeStack.SortEmulator(409835)] = CMapName;

            lastHandler[TreeNodeStack.SortEmulator(409854)] = OneByteIdentityH;

            lastHandler[TreeNodeStack.SortEmulator(34000)] = G;

            // Registration within this method follows no alphabetical or numeric order. Lines can
            // be moved without effect unless two of them produce the same key.
            lastHandler[TreeNodeStack.SortEmulator(409889)] = DigestMethod;

            lastHandler[TreeNodeStack.SortEmulator(409916)] = DocTimeStamp;

            lastHandler[TreeNodeStack.SortEmulator(409943)] = DSS;

            lastHandler[TreeNodeStack.SortEmulator(409952)] = Certs;

            lastHandler[TreeNodeStack.SortEmulator(409965)] = OCSPs;

            lastHandler[TreeNodeStack.SortEmulator(409978)] = CRLs;

            // PubSec and AdbePkcs7S5 are separate members with separate arguments, so each lands
            // under its own key.
            lastHandler[TreeNodeStack.SortEmulator(409989)] = PubSec;

            lastHandler[TreeNodeStack.SortEmulator(410004)] = AdbePkcs7S5;

            lastHandler[TreeNodeStack.SortEmulator(410033)] = Suspects;

            lastHandler[TreeNodeStack.SortEmulator(410052)] = Stm;

            lastHandler[TreeNodeStack.SortEmulator(410061)] = StmOwn;

            lastHandler[TreeNodeStack.SortEmulator(410076)] = PhoneticAlphabet;

            lastHandler[TreeNodeStack.SortEmulator(410111)] = Phoneme;

            // IDTree and ParentTreeNextKey follow the same pattern as every other line: one
            // argument, one member, one indexer write.
            lastHandler[TreeNodeStack.SortEmulator(410128)] = IDTree;

            lastHandler[TreeNodeStack.SortEmulator(410143)] = ParentTreeNextKey;

            lastHandler[TreeNodeStack.SortEmulator(410180)] = Layout;

            lastHandler[TreeNodeStack.SortEmulator(410195)] = List;

            lastHandler[TreeNodeStack.SortEmulator(410206)] = PrintField;

            // Artifact's argument, 73698, sits apart from its neighbours 410206 and 410229.
            // Entries still depend only on each call's own argument, not on where the line sits.
            lastHandler[TreeNodeStack.SortEmulator(73698)] = Artifact;

            lastHandler[TreeNodeStack.SortEmulator(410229)] = Header;

            lastHandler[TreeNodeStack.SortEmulator(410244)] = Footer;

            lastHandler[TreeNodeStack.SortEmulator(410259)] = BaseState;

            lastHandler[TreeNodeStack.SortEmulator(410280)] = Configs;

            lastHandler[TreeNodeStack.SortEmulator(410297)] = GCS;

            lastHandler[TreeNodeStack.SortEmulator(410306)] = DCS;

            lastHandler[TreeNodeStack.SortEmulator(410315)] = PDU;

            // GEOGCS, PROJCS, EPSG and WKT use arguments from the 22xxx group, while the lines
            // around them use 410xxx values.
            lastHandler[TreeNodeStack.SortEmulator(22279)] = GEOGCS;

            lastHandler[TreeNodeStack.SortEmulator(22294)] = PROJCS;

            lastHandler[TreeNodeStack.SortEmulator(22259)] = EPSG;

            lastHandler[TreeNodeStack.SortEmulator(22270)] = WKT;

            lastHandler[TreeNodeStack.SortEmulator(22886)] = CXY;

            // Y is registered like any other member. Its argument 410324 is unrelated to the
            // neighbouring 22752, 22745 and 22731 used for SS, RD and FD.
            lastHandler[TreeNodeStack.SortEmulator(410324)] = Y;

            lastHandler[TreeNodeStack.SortEmulator(22752)] = SS;

            lastHandler[TreeNodeStack.SortEmulator(22745)] = RD;

            lastHandler[TreeNodeStack.SortEmulator(22731)] = FD;

            // NumberFormat and RL come between FD and GEO. They take 410329 and 410356, while the
            // entries around them use 22xxx arguments.
            lastHandler[TreeNodeStack.SortEmulator(410329)] = NumberFormat;

            lastHandler[TreeNodeStack.SortEmulator(410356)] = RL;

            lastHandler[TreeNodeStack.SortEmulator(22647)] = GEO;

            lastHandler[TreeNodeStack.SortEmulator(410363)] = PtData;

            lastHandler[TreeNodeStack.SortEmulator(410378)] = Measure;

            lastHandler[TreeNodeStack.SortEmulator(410395)] = Viewport;

            // OS through NR are registered one per line with consecutive arguments seven apart,
            // each yielding its own key.
            lastHandler[TreeNodeStack.SortEmulator(410414)] = OS;

            lastHandler[TreeNodeStack.SortEmulator(410421)] = OB;

            lastHandler[TreeNodeStack.SortEmulator(410428)] = DIS;

            lastHandler[TreeNodeStack.SortEmulator(410437)] = TB;

            lastHandler[TreeNodeStack.SortEmulator(410444)] = CV;

            lastHandler[TreeNodeStack.SortEmulator(410451)] = IV;

            lastHandler[TreeNodeStack.SortEmulator(410458)] = NP;

            lastHandler[TreeNodeStack.SortEmulator(410465)] = NR;

            // SigFieldLock and Yes continue the same 410xxx sequence. Their entries are written in
            // the same order as the lines.
            lastHandler[TreeNodeStack.SortEmulator(410472)] = SigFieldLock;

            lastHandler[TreeNodeStack.SortEmulator(410499)] = Yes;

            lastHandler[TreeNodeStack.SortEmulator(410508)] = Child;

            lastHandler[TreeNodeStack.SortEmulator(410521)] = Folder;

            lastHandler[TreeNodeStack.SortEmulator(410536)] = Folders;

            lastHandler[TreeNodeStack.SortEmulator(410553)] = OnInstantiate;

            lastHandler[TreeNodeStack.SortEmulator(410582)] = GoTo3DView;

            // DeviceN and DefaultForPrinting use 21042 and 75664, which fall outside the 410xxx
            // run around them.
            lastHandler[TreeNodeStack.SortEmulator(21042)] = DeviceN;

            lastHandler[TreeNodeStack.SortEmulator(75664)] = DefaultForPrinting;

            lastHandler[TreeNodeStack.SortEmulator(410605)] = PickTrayByPDFSize;

            lastHandler[TreeNodeStack.SortEmulator(410642)] = Pagination;

            // BatesN is the last entry this method writes. Anything registered after it is done by
            // FindProject.
            lastHandler[TreeNodeStack.SortEmulator(410665)] = BatesN;
        }

        /// <summary>
        /// Writes the second batch of entries into the same lastHandler table. Like SortEmulator,
        /// it must be invoked separately for these members to become reachable through their keys.
        /// Because both methods write to one table, a key produced here that matched one from
        /// SortEmulator would hold whichever method ran last.
        /// </summary>
        private static void FindProject()
        {

            // PieceInfo, OPI and the following lines extend the 410xxx sequence where SortEmulator
            // left off at 410665.
            lastHandler[TreeNodeStack.SortEmulator(410680)] = PieceInfo;

            lastHandler[TreeNodeStack.SortEmulator(410701)] = OPI;

            // The member Subtype2 is registered under its own argument. Its name being distinct
            // from any plain Subtype member means the two cannot share an entry here.
            lastHandler[TreeNodeStack.SortEmulator(410710)] = Subtype2;

            lastHandler[TreeNodeStack.SortEmulator(410729)] = Ref;

            lastHandler[TreeNodeStack.SortEmulator(410738)] = Matte;

            // C# identifiers cannot start with a digit, so these members carry a leading
            // underscore. That underscore is part of the member name only and plays no part in the
            // key, which comes solely from the argument.
            lastHandler[TreeNodeStack.SortEmulator(410751)] = _3D;

            lastHandler[TreeNodeStack.SortEmulator(410758)] = _3DA;

            lastHandler[TreeNodeStack.SortEmulator(410767)] = _3DAnimationStyle;

            lastHandler[TreeNodeStack.SortEmulator(410802)] = _3DBG;

            lastHandler[TreeNodeStack.SortEmulator(410813)] = _3DD;

            lastHandler[TreeNodeStack.SortEmulator(410822)] = _3DRenderMode;

            lastHandler[TreeNodeStack.SortEmulator(410849)] = _3DView;

            // The arguments in this method range from small values such as 947 and 196 up to
            // 412142. The table treats them all alike, since only the returned key matters.
            lastHandler[TreeNodeStack.SortEmulator(947)] = A;

            lastHandler[TreeNodeStack.SortEmulator(24203)] = AA;

            lastHandler[TreeNodeStack.SortEmulator(18218)] = AbsoluteColorimetric;

            lastHandler[TreeNodeStack.SortEmulator(410864)] = AC;

            lastHandler[TreeNodeStack.SortEmulator(408726)] = AcroForm;

            lastHandler[TreeNodeStack.SortEmulator(97510)] = Action;

            lastHandler[TreeNodeStack.SortEmulator(410871)] = Activation;

            lastHandler[TreeNodeStack.SortEmulator(1443)] = ADBE;

            lastHandler[TreeNodeStack.SortEmulator(410894)] = ActualText;

            // AESV2 and AESV3 have arguments 13 apart and are distinct entries.
            lastHandler[TreeNodeStack.SortEmulator(410917)] = AESV2;

            lastHandler[TreeNodeStack.SortEmulator(410930)] = AESV3;

            lastHandler[TreeNodeStack.SortEmulator(410943)] = AIS;

            lastHandler[TreeNodeStack.SortEmulator(97525)] = All;

            lastHandler[TreeNodeStack.SortEmulator(410952)] = AllPages;

            lastHandler[TreeNodeStack.SortEmulator(410971)] = Alt;

            lastHandler[TreeNodeStack.SortEmulator(410980)] = Alternate;

            lastHandler[TreeNodeStack.SortEmulator(411001)] = Alternates;

            lastHandler[TreeNodeStack.SortEmulator(411024)] = AN;

            lastHandler[TreeNodeStack.SortEmulator(411031)] = Animation;

            lastHandler[TreeNodeStack.SortEmulator(12868)] = Annot;

            lastHandler[TreeNodeStack.SortEmulator(15167)] = Annots;

            lastHandler[TreeNodeStack.SortEmulator(80184)] = AntiAlias;

            lastHandler[TreeNodeStack.SortEmulator(24196)] = AP;

            lastHandler[TreeNodeStack.SortEmulator(1584)] = AppDefault;

            lastHandler[TreeNodeStack.SortEmulator(411052)] = Art;

            lastHandler[TreeNodeStack.SortEmulator(13002)] = ArtBox;

            lastHandler[TreeNodeStack.SortEmulator(67941)] = Ascent;

            // AS is written after Ascent and before ASCII85Decode, but its argument 24210 is far
            // below both neighbours. As in the first method, line order and argument order are
            // independent.
            lastHandler[TreeNodeStack.SortEmulator(24210)] = AS;

            lastHandler[TreeNodeStack.SortEmulator(411061)] = ASCII85Decode;

            lastHandler[TreeNodeStack.SortEmulator(411090)] = ASCIIHexDecode;

            lastHandler[TreeNodeStack.SortEmulator(411121)] = Asset;

            lastHandler[TreeNodeStack.SortEmulator(411134)] = Assets;

            lastHandler[TreeNodeStack.SortEmulator(411149)] = AuthEvent;

            lastHandler[TreeNodeStack.SortEmulator(196)] = Author;

            lastHandler[TreeNodeStack.SortEmulator(68054)] = AvgWidth;

            lastHandler[TreeNodeStack.SortEmulator(411170)] = B;

            lastHandler[TreeNodeStack.SortEmulator(411175)] = Background;

            lastHandler[TreeNodeStack.SortEmulator(411198)] = BaseEncoding;

            lastHandler[TreeNodeStack.SortEmulator(25251)] = BaseFont;

            lastHandler[TreeNodeStack.SortEmulator(1252)] = BaseVersion;

            lastHandler[TreeNodeStack.SortEmulator(411225)] = BBox;

            lastHandler[TreeNodeStack.SortEmulator(94734)] = BC;

            lastHandler[TreeNodeStack.SortEmulator(411236)] = BE;

            lastHandler[TreeNodeStack.SortEmulator(94864)] = BG;

            lastHandler[TreeNodeStack.SortEmulator(411243)] = BibEntry;

            lastHandler[TreeNodeStack.SortEmulator(411262)] = BigFive;

            lastHandler[TreeNodeStack.SortEmulator(411279)] = Binding;

            lastHandler[TreeNodeStack.SortEmulator(411296)] = BindingMaterialName;

            // BitsPerComponent, BitsPerCoordinate and BitsPerSample each get their own argument,
            // so none of them overwrites another.
            lastHandler[TreeNodeStack.SortEmulator(75703)] = BitsPerComponent;

            lastHandler[TreeNodeStack.SortEmulator(411337)] = BitsPerCoordinate;

            lastHandler[TreeNodeStack.SortEmulator(91765)] = BitsPerSample;

            lastHandler[TreeNodeStack.SortEmulator(94727)] = Bl;

            lastHandler[TreeNodeStack.SortEmulator(411374)] = BlackIs1;

            lastHandler[TreeNodeStack.SortEmulator(411393)] = BlackPoint;

            lastHandler[TreeNodeStack.SortEmulator(411416)] = BlockQuote;

            lastHandler[TreeNodeStack.SortEmulator(13034)] = BleedBox;

            lastHandler[TreeNodeStack.SortEmulator(411439)] = Blinds;

            lastHandler[TreeNodeStack.SortEmulator(20390)] = BM;

            lastHandler[TreeNodeStack.SortEmulator(411454)] = Border;

            lastHandler[TreeNodeStack.SortEmulator(411469)] = Bounds;

            lastHandler[TreeNodeStack.SortEmulator(411484)] = Box;

            lastHandler[TreeNodeStack.SortEmulator(24224)] = BS;

            lastHandler[TreeNodeStack.SortEmulator(24371)] = Btn;

            lastHandler[TreeNodeStack.SortEmulator(411493)] = ByteRange;

            lastHandler[TreeNodeStack.SortEmulator(12901)] = C;

            lastHandler[TreeNodeStack.SortEmulator(411514)] = C2W;

            lastHandler[TreeNodeStack.SortEmulator(411523)] = C0;

            lastHandler[TreeNodeStack.SortEmulator(411530)] = C1;

            // CA and ca differ only in letter case and are separate members with separate
            // arguments (15585 and 20772). As a result the table holds two entries for them.
            lastHandler[TreeNodeStack.SortEmulator(15585)] = CA;

            lastHandler[TreeNodeStack.SortEmulator(20772)] = ca;

            lastHandler[TreeNodeStack.SortEmulator(34055)] = CalGray;

            lastHandler[TreeNodeStack.SortEmulator(34072)] = CalRGB;

            lastHandler[TreeNodeStack.SortEmulator(67990)] = CapHeight;

            lastHandler[TreeNodeStack.SortEmulator(411537)] = Caption;

            lastHandler[TreeNodeStack.SortEmulator(411554)] = Catalog;

            lastHandler[TreeNodeStack.SortEmulator(411571)] = Category;

            lastHandler[TreeNodeStack.SortEmulator(411590)] = CCITTFaxDecode;

            lastHandler[TreeNodeStack.SortEmulator(411621)] = Center;

            lastHandler[TreeNodeStack.SortEmulator(411636)] = CenterWindow;

            lastHandler[TreeNodeStack.SortEmulator(411663)] = Cert;

            lastHandler[TreeNodeStack.SortEmulator(411674)] = CF;

            lastHandler[TreeNodeStack.SortEmulator(411681)] = CFM;

            lastHandler[TreeNodeStack.SortEmulator(24380)] = Ch;

            lastHandler[TreeNodeStack.SortEmulator(411690)] = CharProcs;

            lastHandler[TreeNodeStack.SortEmulator(411711)] = CI;

            // CIDFontType0 uses 19399 and CIDFontType2 uses 19267. Their arguments run opposite to
            // the line order, which has no effect on the result.
            lastHandler[TreeNodeStack.SortEmulator(19399)] = CIDFontType0;

            lastHandler[TreeNodeStack.SortEmulator(19267)] = CIDFontType2;

            lastHandler[TreeNodeStack.SortEmulator(411718)] = CIDSet;

            lastHandler[TreeNodeStack.SortEmulator(411733)] = CIDSystemInfo;

            lastHandler[TreeNodeStack.SortEmulator(411762)] = CIDToGIDMap;

            lastHandler[TreeNodeStack.SortEmulator(15249)] = Circle;

            lastHandler[TreeNodeStack.SortEmulator(411787)] = CMD;

            lastHandler[TreeNodeStack.SortEmulator(411796)] = CO;

            lastHandler[TreeNodeStack.SortEmulator(411803)] = Code;

            lastHandler[TreeNodeStack.SortEmulator(411814)] = Colors;

            lastHandler[TreeNodeStack.SortEmulator(1185)] = ColorSpace;

            // Collection and the CollectionField through CollectionSort and CollectionSubitem
            // lines follow one another with increasing arguments. Each line writes one independent
            // entry.
            lastHandler[TreeNodeStack.SortEmulator(411829)] = Collection;

            lastHandler[TreeNodeStack.SortEmulator(411852)] = CollectionField;

            lastHandler[TreeNodeStack.SortEmulator(411885)] = CollectionItem;

            lastHandler[TreeNodeStack.SortEmulator(411916)] = CollectionSchema;

            lastHandler[TreeNodeStack.SortEmulator(411951)] = CollectionSort;

            lastHandler[TreeNodeStack.SortEmulator(411982)] = CollectionSubitem;

            lastHandler[TreeNodeStack.SortEmulator(412019)] = Columns;

            lastHandler[TreeNodeStack.SortEmulator(412036)] = Condition;

            lastHandler[TreeNodeStack.SortEmulator(412057)] = Configuration;

            lastHandler[TreeNodeStack.SortEmulator(412086)] = Configurations;

            lastHandler[TreeNodeStack.SortEmulator(412117)] = ContactInfo;

            // Content is the last entry this method writes. After both methods have run, every
            // member listed in either of them is present in lastHandler under its own key.
            lastHandler[TreeNodeStack.SortEmulator(412142)] = Content;
        }

        #endregion
    }
}
