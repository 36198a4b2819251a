using System;
using System.Windows.Forms;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// BookmarkSerializer for packed color values.
    /// </summary>
    public class VectorService: BookmarkSerializer
    {
        #region Packed Color Values

        private byte red;
        private byte green;
        private byte blue;

        /// <summary>
        /// With no arguments, all channels stay at the byte default of 0, which is black.
        /// </summary>
        public VectorService() : base(new PathProvider()) { }

        public VectorService(byte red, byte green, byte blue) : this()
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        /// <summary>
        /// The channel properties are settable, so a colour is mutable after construction. Changing
        /// a channel changes its Equals and GetHashCode results, so do not mutate a colour while it
        /// is a key in a hash-based collection.
        /// </summary>
        public byte FindQueue { get { return red; } set { red = value; } }
        public byte AttachWindow { get { return green; } set { green = value; } }
        public byte RegisterSymbol { get { return blue; } set { blue = value; } }

        #endregion

        #region Public Members

        public override bool Equals(object obj)
        {
            // "as" yields null both for a null argument and for any object that is not a
            // VectorService, so both cases return false. Instances of derived types still compare
            // by channels only.
            VectorService rgb = obj as VectorService;
            if (rgb == null) return false;
            else
                return (rgb.FindQueue == red && rgb.AttachWindow == green && rgb.RegisterSymbol == blue) ? true : false;
        }

        /// <summary>
        /// Packs the channels into the low 24 bits, so equal colours always hash equally,
        /// consistent with Equals. For example, (255, 0, 0) gives 0xFF0000 = 16711680, and (0, 0,
        /// 255) gives 255.
        /// </summary>
        public override int GetHashCode()
        {
            return (red << 16 | green << 8 | blue).GetHashCode();
        }

        /// <summary>
        /// Returns a separate instance with the same channels, so changing the copy's channels
        /// through the setters leaves this colour untouched.
        /// </summary>
        public override BookmarkSerializer LoadDrive()
        {
            VectorService c = new VectorService(red, green, blue);
            return c;
        }

        /// <summary>
        /// Returns this same instance, not a copy, so channel changes made through the result also
        /// change this colour.
        /// </summary>
        public override VectorService UpdateAction()
        {
            return this;
        }

        #endregion

        #region Internal Members

        /// <summary>
        /// Produces decimal channel values in a fixed bracketed form. For example, (255, 0, 0)
        /// gives "[r:255,g:0,b:0]".
        /// </summary>
        internal string IncreaseClient()
        {
            string s = string.Format("[r:{0},g:{1},b:{2}]", red, green, blue);
            return s;
        }

        /// <summary>
        /// Parses "RRGGBB" with an optional leading '#'. Returns null for a null or empty string.
        /// Any pair that is not valid hex leaves that channel at 0 rather than failing, and
        /// characters after the sixth are ignored.
        /// </summary>
        internal static VectorService DeployCommand(string str)
        {
            // A null or empty string yields null rather than a black colour, so callers must check
            // the result.
            if (string.IsNullOrEmpty(str)) return null;

            if (str.StartsWith("#"))
            {
                str = str.Substring(1);
            }

            // Pads short input so that the three Substring calls below cannot run past the end.
            // Missing digits read as zeros: "#FFF" becomes "FFF000000", which parses as r=0xFF,
            // g=0xF0, b=0x00, not as the three-digit shorthand for white.
            if (str.Length < 6)
            {
                str = str + "000000";
            }

            byte r = 0x00;
            // TryParse sets r to 0 when it fails, so the initial value only documents the default.
            byte.TryParse(str.Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out r);
            byte g = 0x00;
            byte.TryParse(str.Substring(2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out g);
            byte b = 0x00;
            byte.TryParse(str.Substring(4, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b);

            return new VectorService(r, g, b);
        }

        /// <summary>
        /// Writes this colour as three fractions in 0..1 at colorValues[index], [index + 1] and
        /// [index + 2]. The array must hold at least index + 3 elements; otherwise the write throws
        /// before all channels are stored.
        /// </summary>
        internal override int OrderClient(double[] colorValues, int index)
        {
            // The cast to double must come before the division; byte / int would divide as
            // integers and give 0 for every channel except 255. For example, 128 / 255.0 is about
            // 0.502.
            colorValues[index] = (double)red / 255;
            colorValues[index + 1] = (double)green / 255;
            colorValues[index + 2] = (double)blue / 255;

            // Returns the number of slots used, so the caller can advance its index past this
            // colour.
            return 3;
        }
        #endregion



        #region Defaults

        /// <summary>
        /// Red color: 0xFFFF0000
        /// </summary>
        public static VectorService RegisterBitmap
        {
            // Each preset getter builds a new instance on every call, so a caller may change the
            // returned colour without altering the preset. Compare presets with Equals, since two
            // calls never return the same reference.
            get { return new VectorService(255, 0, 0); }
        }

        /// <summary>
        /// Blue color: 0xFF0000FF
        /// </summary>
        public static VectorService DisconnectCommand
        {
            get { return new VectorService(0, 0, 255); }
        }

        /// <summary>
        /// Black color: 0xFF000000
        /// </summary>
        public static VectorService AttachImage
        {
            get { return new VectorService(0, 0, 0); }
        }

        /// <summary>
        /// Gray color: 0x808080
        /// </summary>
        public static VectorService ChangeClient
        {
            // 128 on each channel writes as about 0.502 in OrderClient.
            get { return new VectorService(128, 128, 128); }
        }

        /// <summary>
        /// Yellow color: 0x00FFFF00
        /// </summary>
        public static VectorService DisposePlugin
        {
            get { return new VectorService(255, 255, 0); }
        }

        /// <summary>
        /// White color: 0x00FFFFFF
        /// </summary>
        public static VectorService SearchImage
        {
            get { return new VectorService(255, 255, 255); }
        }

        /// <summary>
        /// LightGray color: 0xd3d3d3
        /// </summary>
        public static VectorService JoinToolbar
        {
            get { return new VectorService(211, 211, 211); }
        }

        /// <summary>
        /// Cyan color: 0x00FFFF
        /// </summary>
        public static VectorService ReplaceGroup
        {
            get { return new VectorService(0, 255, 255); }
        }

        /// <summary>
        /// Magenta color: 0xFFFF00FF
        /// </summary>
        public static VectorService DisposeOutline
        {
            get { return new VectorService(255, 0, 255); }
        }

        /// <summary>
        /// #86C67C Dummy Green: 0x86C67C
        /// </summary>
        public static VectorService EnableCommand
        {
            get { return new VectorService(134, 198, 124); }
        }

        /// <summary>
        /// #00A86B Jade : 0x00A86B (ArgbValue = unchecked((int) 0xFF00A86B)
        /// </summary>
        public static VectorService PublishAssistant
        {
            get { return new VectorService(0, 168, 107); }
        }

        /// <summary>
        /// #855EE6 Dummy Purple - for new entreis: 0x855EE6
        /// </summary>
        public static VectorService DeleteConnection
        {
            get { return new VectorService(133, 94, 230); }
        }

        /// <summary>
        /// #FFC400 Amber : 0xFFC400
        /// </summary>
        public static VectorService ListPartition
        {
            get { return new VectorService(255, 196, 0); }
        }

        /// <summary>
        /// #9370DB MediumPurple - for old entries: 0x9370DB
        /// </summary>
        public static VectorService BatchBuildAssistant
        {
            get { return new VectorService(147, 112, 219); }
        }

        /// <summary>
        /// #D9B99B New Tan - for Type 1 font: 0xD9B99B
        /// </summary>
        public static VectorService ClearImage
        {
            get { return new VectorService(217, 185, 155); }
        }

        /// <summary>
        /// #FFE363 Mustard - for CMMap: 0xFFE363
        /// </summary>
        public static VectorService ExitDisk
        {
            get { return new VectorService(255, 227, 99); }
        }

        /// <summary>
        /// #0D98BA Pacific Blue - for CMMap: 0x0D98BA
        /// </summary>
        public static VectorService DeleteForm
        {
            get { return new VectorService(13, 152, 186); }
        }

        /// <summary>
        /// #FF0000 Red - for Embedded fileAttachment: 0xFF0000
        /// </summary>
        public static VectorService DeleteAddin
        {
            // Has the same channels as RegisterBitmap, so the two compare equal and hash alike.
            get { return new VectorService(255, 0, 0); }
        }

        /// <summary>
        /// Dark Slate Gray: 0x2b546e
        /// </summary>
        public static VectorService ToggleDevice
        {
            get { return new VectorService(43, 84, 110); }
        }

        /// <summary>
        /// Royal Blue: 0x00a2ff
        /// </summary>
        public static VectorService UpdateDevice
        {
            get { return new VectorService(0, 162, 255); }
        }

        /// <summary>
        /// #00F5FF cyan: 0x00F5FF
        /// </summary>
        public static VectorService CheckQueue
        {
            get { return new VectorService(0, 245, 255); }
        }

        /// <summary>
        /// Lighter Azure Blue: 0x0092ff
        /// </summary>
        public static VectorService FormatServer
        {
            get { return new VectorService(0, 146, 255); }
        }

        /// <summary>
        /// Lighter Magenta: 0x9c00ff
        /// </summary>
        public static VectorService ShowMenu
        {
            get { return new VectorService(156, 0, 255); }
        }

        /// <summary>
        /// Sky blue: 0x00b0ff
        /// </summary>
        public static VectorService SelectTextFile
        {
            get { return new VectorService(0, 176, 255); }
        }

        /// <summary>
        /// Azure Radiance: 0x0061ff
        /// </summary>
        public static VectorService HideNode
        {
            get { return new VectorService(0, 97, 255); }
        }

        /// <summary>
        /// Light Cyan: 0xe5ffff
        /// </summary>
        public static VectorService ExtractReference
        {
            get { return new VectorService(229, 255, 255); }
        }

        /// <summary>
        /// Java: 0x18CDB4
        /// </summary>
        public static VectorService LoadPciture
        {
            get { return new VectorService(24, 205, 180); }
        }

        /// <summary>
        /// Torquoise: 0x00e5ff
        /// </summary>
        public static VectorService SearchStore
        {
            get { return new VectorService(0, 229, 255); }
        }

        /// <summary>
        /// Deep Blue: 0x0026ff
        /// </summary>
        public static VectorService QuoteFunction
        {
            get { return new VectorService(0, 38, 255); }
        }

        /// <summary>
        /// White Smoke: 0x f1f1f1
        /// </summary>
        public static VectorService ListForm
        {
            get { return new VectorService(241, 241, 241); }
        }

        /// <summary>
        /// Linen: 0xfae6d3
        /// </summary>
        public static VectorService DeployTreeNode
        {
            get { return new VectorService(250, 230, 211); }
        }

        /// <summary>
        /// #72B063 Asparagus: 0x72B063
        /// </summary>
        public static VectorService ProcessControl
        {
            get { return new VectorService(114, 176, 99); }
        }

        /// <summary>
        /// #8B806B Khaki: 0x8B806B
        /// </summary>
        public static VectorService ShowXmlFile
        {
            get { return new VectorService(139, 128, 107); }
        }

        /// <summary>
        /// #00B2FF Carolina Blue: 0x00B2FF
        /// </summary>
        public static VectorService PublishDatabase
        {
            get { return new VectorService(0, 178, 255); }
        }

        /// <summary>
        /// #BEB6D8 Jordy: 0xBEB6D8
        /// </summary>
        public static VectorService CloseResource
        {
            get { return new VectorService(190, 182, 216); }
        }

        /// <summary>
        /// Pale Turquoise: 0xaff5fe
        /// </summary>
        public static VectorService DisconnectAddin
        {
            get { return new VectorService(175, 245, 254); }
        }

        /// <summary>
        /// #9D9FB0 Santas Grey: 0x9D9FB0
        /// </summary>
        public static VectorService ChangePage
        {
            get { return new VectorService(157, 159, 176); }
        }

        /// <summary>
        /// Flax: 0xefe9c0
        /// </summary>
        public static VectorService AllocateSolution
        {
            get { return new VectorService(239, 233, 192); }
        }

        /// <summary>
        /// #00E5FF Neon Blue: 0x00E5FF
        /// </summary>
        public static VectorService SearchSelection
        {
            // Has the same channels as SearchStore, so the two compare equal.
            get { return new VectorService(0, 229, 255); }
        }

        /// <summary>
        /// Tang: 0xfb5214
        /// </summary>
        public static VectorService OrderAction
        {
            get { return new VectorService(251, 82, 20); }
        }

        /// <summary>
        /// #AA00FF Dark Purple: 0xAA00FF
        /// </summary>
        public static VectorService SaveOutline
        {
            get { return new VectorService(170, 0, 255); }
        }

        /// <summary>
        /// #F2F3AE Dust: 0xF2F3AE
        /// </summary>
        public static VectorService ResolvePackage
        {
            get { return new VectorService(242, 243, 174); }
        }

        /// <summary>
        /// #8CD867 Fern: 0x8CD867
        /// </summary>
        public static VectorService UpdateVector
        {
            get { return new VectorService(140, 216, 103); }
        }

        /// <summary>
        /// Dark Azure Purple: 0x8B00FF
        /// </summary>
        public static VectorService JoinControl
        {
            get { return new VectorService(139, 0, 255); }
        }

        /// <summary>
        /// #00FFFF Summer Sky: 0x00FFFF
        /// </summary>
        public static VectorService ReduceConfig
        {
            // Has the same channels as ReplaceGroup, so the two compare equal.
            get { return new VectorService(0, 255, 255); }
        }

        /// <summary>
        /// Chestnut: 0xbf4f51
        /// </summary>
        public static VectorService ReducePackage
        {
            get { return new VectorService(191, 79, 81); }
        }

        /// <summary>
        /// Charlotte: 0xb3eef5
        /// </summary>
        public static VectorService SortSelection
        {
            get { return new VectorService(179, 238, 245); }
        }

        /// <summary>
        /// #75F0C1 : 0x75F0C1
        /// </summary>
        public static VectorService AttachCommand
        {
            get { return new VectorService(117, 240, 193); }
        }

        /// <summary>
        /// #005EFF Spanish Blue: 0x005EFF
        /// </summary>
        public static VectorService CheckAspect
        {
            get { return new VectorService(0, 94, 255); }
        }

        /// <summary>
        /// #80D1E9 Spinuhlu: 0x80D1E9
        /// </summary>
        public static VectorService ExtractDrive
        {
            get { return new VectorService(128, 209, 233); }
        }

        /// <summary>
        /// Azure Mist: 0xf1f8ff
        /// </summary>
        public static VectorService FormatConfig
        {
            get { return new VectorService(241, 248, 255); }
        }

        /// <summary>
        /// Azure Radiance: 0x009cff
        /// </summary>
        public static VectorService SaveClient
        {
            get { return new VectorService(0, 156, 255); }
        }

        /// <summary>
        /// Blue: 0x0000ff
        /// </summary>
        public static VectorService PrintPage
        {
            // Has the same channels as DisconnectCommand, so the two compare equal.
            get { return new VectorService(0, 0, 255); }
        }

        /// <summary>
        /// Deep Blue Cilantro: 0x3C6F5F
        /// </summary>
        public static VectorService SelectOutline
        {
            get { return new VectorService(60, 111, 95); }
        }

        /// <summary>
        /// Lavender Magenta - Crayola: 0xFD7BC6
        /// </summary>
        public static VectorService HideMenuItem
        {
            get { return new VectorService(253, 123, 198); }
        }

        /// <summary>
        /// Peridot - Crayola: 0x98CF44
        /// </summary>
        public static VectorService ShowNode
        {
            get { return new VectorService(152, 207, 68); }
        }

        /// <summary>
        /// Goldenrod #ffd700
        /// </summary>
        public static VectorService RebuildCondition
        {
            get { return new VectorService(255, 215, 0); }
        }

        /// <summary>
        /// Dark Chocolate #3B2424
        /// </summary>
        public static VectorService FormatAssembly
        {
            get { return new VectorService(59, 36, 36); }
        }

        /// <summary>
        /// French Wine #9f3141
        /// </summary>
        public static VectorService BatchBuildMenuItem
        {
            get { return new VectorService(159, 49, 65); }
        }

        /// <summary>
        /// Savage #6C6960
        /// </summary>
        public static VectorService SelectImage
        {
            get { return new VectorService(108, 105, 96); }
        }

        /// <summary>
        /// Amazon: #307A59
        /// </summary>
        public static VectorService JoinFile
        {
            get { return new VectorService(48, 122, 89); }
        }

        /// <summary>
        /// Persimmon: #ef5411
        /// </summary>
        public static VectorService ChangeMethod
        {
            get { return new VectorService(239, 84, 17); }
        }

        /// <summary>
        /// Aluminium: #CCCCCC
        /// </summary>
        public static VectorService EnableToolbar
        {
            // Channels are given in hex here. 0xcc is 204 for each channel.
            get { return new VectorService(0xcc, 0xcc, 0xcc); }
        }

        /// <summary>
        /// Magpie: #F2f2f2
        /// </summary>
        public static VectorService AddIcon
        {
            get { return new VectorService(0xf2, 0xf2, 0xf2); }
        }

        /// <summary>
        /// Azure Blue:  #0072b1
        /// </summary>
        public static VectorService QuoteMethod
        {
            get { return new VectorService(0x00, 0x72, 0xb1); }
        }

        /// <summary>
        /// Chesepayke #72380E
        /// </summary>
        public static VectorService UpdateProcess
        {
            get { return new VectorService(0x72, 0x38, 0x0E); }
        }

        /// <summary>
        /// Japanese Lavender - Crayola: #CC99BB
        /// </summary>
        public static VectorService DeployConnection
        {
            get { return new VectorService(204, 153, 187); }
        }

        /// <summary>
        /// French Azure - Crayola: #0077CC
        /// </summary>
        public static VectorService PrintSelection
        {
            get { return new VectorService(0, 119, 204); }
        }

        /// <summary>
        /// honKONG - Crayola: #31BFC4
        /// </summary>
        public static VectorService SaveDrive
        {
            get { return new VectorService(49, 191, 196); }
        }

        /// <summary>
        /// citron Carpet #C3B031
        /// </summary>
        public static VectorService RegisterMemory
        {
            get { return new VectorService(195, 176, 49); }
        }

        /// <summary>
        /// #FF92F4
        /// </summary>
        public static VectorService TestStub
        {
            get { return new VectorService(255, 146, 244); }
        }

        /// <summary>
        /// Mezicrola #C30D0E
        /// </summary>
        public static VectorService ExtractFile
        {
            get { return new VectorService(195, 13, 14); }
        }

        /// <summary>
        /// #AFE8A6
        /// </summary>
        public static VectorService DeployClient
        {
            get { return new VectorService(175, 232, 166); }
        }

        /// <summary>
        /// Mentine VI Teal #4C928D
        /// </summary>
        public static VectorService DisposeView
        {
            get { return new VectorService(76, 146, 141); }
        }

        /// <summary>
        /// jelly bella #FFE9FF
        /// </summary>
        public static VectorService RebuildMemory
        {
            get { return new VectorService(255, 233, 255); }
        }

        /// <summary>
        /// florescent green #6DCA23
        /// </summary>
        public static VectorService UpdateServer
        {
            get { return new VectorService(109, 202, 35); }
        }

        /// <summary>
        /// #E70070
        /// </summary>
        public static VectorService CloneSolution
        {
            get { return new VectorService(231, 0, 112); }
        }

        /// <summary>
        /// metalic sessung #C2C3B9
        /// </summary>
        public static VectorService ClearDockingPane
        {
            get { return new VectorService(194, 195, 185); }
        }

        /// <summary>
        /// angry hulk #00FF0C
        /// </summary>
        public static VectorService JoinSolution
        {
            get { return new VectorService(0, 255, 12); }
        }

        /// <summary>
        /// blue fairy #0091DA
        /// </summary>
        public static VectorService ListDockingPane
        {
            get { return new VectorService(0, 145, 218); }
        }

        /// <summary>
        /// mighty thor #3E7A7C
        /// </summary>
        public static VectorService UpdateXmlFile
        {
            get { return new VectorService(62, 122, 124); }
        }

        /// <summary>
        /// iron man red #9B1E1A
        /// </summary>
        public static VectorService LoadCondition
        {
            get { return new VectorService(155, 30, 26); }
        }

        /// <summary>
        /// NavajoWhite #FFDEAD
        /// </summary>
        public static VectorService ConnectFile
        {
            get { return new VectorService(255, 222, 173); }
        }

        /// <summary>
        /// Fire Coral #264653
        /// </summary>
        public static VectorService ShowDialog
        {
            get { return new VectorService(38, 70, 83); }
        }

        /// <summary>
        /// Forest Green #548C2F
        /// </summary>
        public static VectorService PrintSolution
        {
            get { return new VectorService(84, 140, 47); }
        }

        /// <summary>
        /// Iceberg #D0F1BF
        /// </summary>
        public static VectorService RemoveVector
        {
            get { return new VectorService(208, 241, 191); }
        }

        /// <summary>
        /// Neon Carrot #FF9B2F
        /// </summary>
        public static VectorService LoadVector
        {
            get { return new VectorService(255, 155, 47); }
        }

        /// <summary>
        /// PuertoRico #42BFDD
        /// </summary>
        public static VectorService RemovePane
        {
            get { return new VectorService(66, 191, 221); }
        }

        /// <summary>
        /// DeepCerise #E76BF3
        /// </summary>
        public static VectorService SplitQueue
        {
            get { return new VectorService(231, 107, 243); }
        }

        /// <summary>
        /// MossGreen #97B498
        /// </summary>
        public static VectorService UncheckMenuItem
        {
            get { return new VectorService(151, 180, 152); }
        }

        /// <summary>
        /// RoyalBlue #3772FF
        /// </summary>
        public static VectorService BuildClient
        {
            get { return new VectorService(55, 114, 255); }
        }

        /// <summary>
        /// TurkishRose #B5838D
        /// </summary>
        public static VectorService UncheckView
        {
            get { return new VectorService(181, 131, 141); }
        }

        /// <summary>
        /// Sangria #7B2D26
        /// </summary>
        public static VectorService ExtractClient
        {
            get { return new VectorService(123, 45, 38); }
        }

        /// <summary>
        /// DisoaintedGray #667B6B
        /// </summary>
        public static VectorService LoadMemory
        {
            get { return new VectorService(102, 123, 107); }
        }

        /// <summary>
        /// #756048
        /// </summary>
        public static VectorService FormatConnection
        {
            get { return new VectorService(117, 96, 72); }
        }

        /// <summary>
        /// Lemon Lime #C9FF8F
        /// </summary>
        public static VectorService SortDialog
        {
            get { return new VectorService(201, 255, 143); }
        }

        /// <summary>
        /// Barbie Pink #DE1C8D
        /// </summary>
        public static VectorService GenerateWindow
        {
            get { return new VectorService(222, 28, 141); }
        }

        /// <summary>
        /// Cherry Red #F94144
        /// </summary>
        public static VectorService GenerateAssembly
        {
            get { return new VectorService(249, 65, 68); }
        }

        /// <summary>
        /// Gainsboro #D4DCCB
        /// </summary>
        public static VectorService TestXmlFile
        {
            get { return new VectorService(212, 220, 203); }
        }

        /// <summary>
        /// Mantis #62B06A
        /// </summary>
        public static VectorService TestTextFile
        {
            get { return new VectorService(98, 176, 106); }
        }

        /// <summary>
        /// BattleshipGray #798275
        /// </summary>
        public static VectorService ToggleProcess
        {
            get { return new VectorService(121, 130, 117); }
        }

        /// <summary>
        /// BallBlue #25CED1
        /// </summary>
        public static VectorService AttachPath
        {
            get { return new VectorService(37, 206, 209); }
        }

        /// <summary>
        /// BittersweetShimmer #BF616A
        /// </summary>
        public static VectorService FreeReference
        {
            get { return new VectorService(191, 97, 106); }
        }

        /// <summary>
        /// Regal Blue #041E42
        /// </summary>
        public static VectorService CheckPlugin
        {
            get { return new VectorService(4, 30, 66); }
        }

        /// <summary>
        /// MariGold #E9C46A
        /// </summary>
        public static VectorService SaveToolbar
        {
            get { return new VectorService(233, 196, 106); }
        }

        /// <summary>
        /// CalPoly #24564C
        /// </summary>
        public static VectorService ReducePlugin
        {
            get { return new VectorService(36, 86, 76); }
        }

        /// <summary>
        /// Catawba #734153
        /// </summary>
        public static VectorService IncreaseRegistry
        {
            get { return new VectorService(115, 65, 83); }
        }

        /// <summary>
        /// Arrowtown #777A61
        /// </summary>
        public static VectorService DeletePage
        {
            get { return new VectorService(119, 122, 97); }
        }

        /// <summary>
        /// BrickRed #BC0065
        /// </summary>
        public static VectorService AttachPackage
        {
            get { return new VectorService(188, 0, 101); }
        }

        /// <summary>
        /// BondiBlue #00A1B3
        /// </summary>
        public static VectorService CloneBuilder
        {
            get { return new VectorService(0, 161, 179); }
        }

        /// <summary>
        /// Mauve #DC9AB8
        /// </summary>
        public static VectorService ReplaceProject
        {
            get { return new VectorService(220, 154, 184); }
        }

        /// <summary>
        /// Neptune #81ABAF
        /// </summary>
        public static VectorService AllocateEditor
        {
            get { return new VectorService(129, 171, 175); }
        }

        /// <summary>
        /// Turquoise #72D6BD
        /// </summary>
        public static VectorService SortOutline
        {
            get { return new VectorService(114, 214, 189); }
        }

        /// <summary>
        /// Perfume #D29BDE
        /// </summary>
        public static VectorService GenerateDialog
        {
            get { return new VectorService(210, 155, 222); }
        }

        /// <summary>
        /// RobinsEggBlue #08FBE7
        /// </summary>
        public static VectorService DeployCondition
        {
            get { return new VectorService(8, 251, 231); }
        }

        /// <summary>
        /// Mindaro #C9E184
        /// </summary>
        public static VectorService CopyNode
        {
            get { return new VectorService(201, 225, 132); }
        }

        /// <summary>
        /// Indigo #5F4B8B
        /// </summary>
        public static VectorService DetachFunction
        {
            get { return new VectorService(95, 75, 139); }
        }

        /// <summary>
        /// ScreaminGreen #68F972
        /// </summary>
        public static VectorService CloseBookmark
        {
            get { return new VectorService(104, 249, 114); }
        }

        /// <summary>
        /// Halloween #E36414
        /// </summary>
        public static VectorService FindConnection
        {
            get { return new VectorService(227, 100, 20); }
        }

        /// <summary>
        /// WildBlueYonder #7776B3
        /// </summary>
        public static VectorService DetachDatabase
        {
            get { return new VectorService(119, 118, 179); }
        }

        /// <summary>
        /// Fluorescent Orange #F9C80E
        /// </summary>
        public static VectorService ViewStub
        {
            get { return new VectorService(249, 200, 14); }
        }

        /// <summary>
        /// Barbeau #A26769
        /// </summary>
        public static VectorService ReplaceSelection
        {
            get { return new VectorService(162, 103, 105); }
        }

        /// <summary>
        /// Broken Perano Grey
        /// </summary>
        public static VectorService SplitReference
        {
            get { return new VectorService(124, 138, 148); }
        }

        /// <summary>
        /// Blue Magic
        /// </summary>
        public static VectorService DeleteToolbox
        {
            get { return new VectorService(92, 80, 239); }
        }

        /// <summary>
        /// Hemlock
        /// </summary>
        public static VectorService CopyXmlFile
        {
            get { return new VectorService(82, 93, 85); }
        }

        /// <summary>
        /// Bud Green
        /// </summary>
        public static VectorService ExitView
        {
            get { return new VectorService(102, 195, 114); }
        }

        /// <summary>
        /// Bright Orange
        /// </summary>
        public static VectorService UncheckStub
        {
            get { return new VectorService(250, 100, 31); }
        }

        /// <summary>
        /// Lucky Cream
        /// </summary>
        public static VectorService FreePackage
        {
            get { return new VectorService(248, 237, 235); }
        }

        /// <summary>
        /// Barren Brown
        /// </summary>
        public static VectorService ListTextFile
        {
            get { return new VectorService(106, 64, 19); }
        }

        /// <summary>
        /// Ultramarine
        /// </summary>
        public static VectorService UncheckPage
        {
            get { return new VectorService(65, 5, 237); }
        }

        /// <summary>
        /// Bali Hiai
        /// </summary>
        public static VectorService EditDatabase
        {
            get { return new VectorService(138, 157, 177); }
        }

        /// <summary>
        /// Cazco Green
        /// </summary>
        public static VectorService AddAssistant
        {
            get { return new VectorService(103, 125, 99); }
        }

        /// <summary>
        /// Blue Tahiti
        /// </summary>
        public static VectorService ResolvePane
        {
            get { return new VectorService(84, 192, 212); }
        }

        /// <summary>
        /// Boysenberry
        /// </summary>
        public static VectorService CloseBitmap
        {
            get { return new VectorService(137, 42, 63); }
        }

        /// <summary>
        /// Algae Green
        /// </summary>
        public static VectorService BatchBuild
        {
            get { return new VectorService(167, 216, 184); }
        }

        /// <summary>
        /// Acapulco
        /// </summary>
        public static VectorService ResolveDomain
        {
            get { return new VectorService(157, 182, 192); }
        }

        /// <summary>
        /// Aquamarine
        /// </summary>
        public static VectorService BuildDomain
        {
            get { return new VectorService(92, 227, 185); }
        }

        /// <summary>
        /// Bloodtone
        /// </summary>
        public static VectorService EditDeployment
        {
            get { return new VectorService(144, 69, 78); }
        }

        /// <summary>
        /// Blue Presidential
        /// </summary>
        public static VectorService DisconnectBitmap
        {
            get { return new VectorService(21, 74, 135); }
        }

        /// <summary>
        /// DodgeeBlue
        /// </summary>
        public static VectorService EditOutline
        {
            get { return new VectorService(14, 139, 203); }
        }
        #endregion

    }
}
