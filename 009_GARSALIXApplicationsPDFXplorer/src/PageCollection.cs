/*
 * Lays out and draws a grid of bar patterns from an array of short values. A static table of
 * DeploymentScope entries gives the row count, column count, capacity and table offsets, and
 * jagged int tables map cell values to pattern codes. SaveAddin picks the entry either from the
 * mode held in GeneratePlugin or by scanning for the first entry that fits the input length. The
 * single-value overrides and the size calculations all go through SaveAddin. SplitBookmark
 * validates the values and then, for each row, draws side patterns and one pattern per cell
 * through ClearQueue.
 */
using System;
using System.Linq.Expressions;



namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Most behaviour comes from ActivityInfo overrides. State shared across instances is held in
    /// static tables, and per-instance state is the selected mode in windowMap.
    /// </summary>
    public class PageCollection : ActivityInfo
    {
        /// <summary>
        /// Short bit-pattern tables filled once by the static constructor. SplitBookmark indexes
        /// them modulo a looked-up length, so any row offset stays in range.
        /// </summary>
        private static short[] nodeInitialized;
        private static short[] firstValues;
        /// <summary>
        /// Layout table, one DeploymentScope per slot. Every slot must be filled, because
        /// SaveAddin's scan reads ToggleBitmap from each entry it reaches.
        /// </summary>
        private static DeploymentScope[] categoryCount;
        /// <summary>
        /// Jagged lookup tables chosen per entry through DeploymentScope.CheckBookmark. FreeBitmap
        /// hands out these shared arrays themselves, so writing into a returned array changes it
        /// for every instance.
        /// </summary>
        private static int[][] cancelAvailable;
        /// <summary>
        /// Mode that SaveAddin casts to int. One value selects categoryCount by index, and any
        /// other sends it to the length-based scan.
        /// </summary>
        private ToolbarResolver windowMap;

        public PageCollection()
        {
            // Sets the inherited flag that SplitBookmark later passes to HideClient.
            reasonList = QueueHelper.SearchFile(1286975) != 0;
        }

        /// <summary>
        /// Fills every static table once, before first use. Each array is sized by a lookup and
        /// then filled by BuildFile from a separate lookup, so a size and its fill must agree in
        /// length.
        /// </summary>
        static PageCollection()
        {
            short[] vs1 = new short[QueueHelper.SearchFile(1286979)];
            QueueHelper.BuildFile(vs1, 1286983);
            nodeInitialized = vs1;
            
            short[] vs2 = new short[QueueHelper.SearchFile(1287088)];
            QueueHelper.BuildFile(vs2, 1287092);
            firstValues = vs2;
            
            // Slot indices, like the byte arguments, come from lookups. Which entry lands in which
            // slot is therefore set by those values, not by the order of these lines.
            DeploymentScope[] deploymentScopeList1 = new DeploymentScope[QueueHelper.SearchFile(1287197)];
            // Each entry's eight bytes are narrowed from int lookups with an unchecked cast, so
            // only the low 8 bits of each value are kept.
            deploymentScopeList1[QueueHelper.SearchFile(1287201)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287205))), ((byte)(QueueHelper.SearchFile(1287209))), ((byte)(QueueHelper.SearchFile(1287213))), ((byte)(QueueHelper.SearchFile(1287217))), ((byte)(QueueHelper.SearchFile(1287221))), ((byte)(QueueHelper.SearchFile(1287225))), ((byte)(QueueHelper.SearchFile(1287229))), ((byte)(QueueHelper.SearchFile(1287233))));
            deploymentScopeList1[QueueHelper.SearchFile(1287237)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287241))), ((byte)(QueueHelper.SearchFile(1287245))), ((byte)(QueueHelper.SearchFile(1287249))), ((byte)(QueueHelper.SearchFile(1287253))), ((byte)(QueueHelper.SearchFile(1287257))), ((byte)(QueueHelper.SearchFile(1287261))), ((byte)(QueueHelper.SearchFile(1287265))), ((byte)(QueueHelper.SearchFile(1287269))));
            deploymentScopeList1[QueueHelper.SearchFile(1287273)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287277))), ((byte)(QueueHelper.SearchFile(1287281))), ((byte)(QueueHelper.SearchFile(1287285))), ((byte)(QueueHelper.SearchFile(1287289))), ((byte)(QueueHelper.SearchFile(1287293))), ((byte)(QueueHelper.SearchFile(1287297))), ((byte)(QueueHelper.SearchFile(1287301))), ((byte)(QueueHelper.SearchFile(1287305))));
            deploymentScopeList1[QueueHelper.SearchFile(1287309)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287313))), ((byte)(QueueHelper.SearchFile(1287317))), ((byte)(QueueHelper.SearchFile(1287321))), ((byte)(QueueHelper.SearchFile(1287325))), ((byte)(QueueHelper.SearchFile(1287329))), ((byte)(QueueHelper.SearchFile(1287333))), ((byte)(QueueHelper.SearchFile(1287337))), ((byte)(QueueHelper.SearchFile(1287341))));
            deploymentScopeList1[QueueHelper.SearchFile(1287345)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287349))), ((byte)(QueueHelper.SearchFile(1287353))), ((byte)(QueueHelper.SearchFile(1287357))), ((byte)(QueueHelper.SearchFile(1287361))), ((byte)(QueueHelper.SearchFile(1287365))), ((byte)(QueueHelper.SearchFile(1287369))), ((byte)(QueueHelper.SearchFile(1287373))), ((byte)(QueueHelper.SearchFile(1287377))));
            deploymentScopeList1[QueueHelper.SearchFile(1287381)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287385))), ((byte)(QueueHelper.SearchFile(1287389))), ((byte)(QueueHelper.SearchFile(1287393))), ((byte)(QueueHelper.SearchFile(1287397))), ((byte)(QueueHelper.SearchFile(1287401))), ((byte)(QueueHelper.SearchFile(1287405))), ((byte)(QueueHelper.SearchFile(1287409))), ((byte)(QueueHelper.SearchFile(1287413))));
            deploymentScopeList1[QueueHelper.SearchFile(1287417)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287421))), ((byte)(QueueHelper.SearchFile(1287425))), ((byte)(QueueHelper.SearchFile(1287429))), ((byte)(QueueHelper.SearchFile(1287433))), ((byte)(QueueHelper.SearchFile(1287437))), ((byte)(QueueHelper.SearchFile(1287441))), ((byte)(QueueHelper.SearchFile(1287445))), ((byte)(QueueHelper.SearchFile(1287449))));
            deploymentScopeList1[QueueHelper.SearchFile(1287453)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287457))), ((byte)(QueueHelper.SearchFile(1287461))), ((byte)(QueueHelper.SearchFile(1287465))), ((byte)(QueueHelper.SearchFile(1287469))), ((byte)(QueueHelper.SearchFile(1287473))), ((byte)(QueueHelper.SearchFile(1287477))), ((byte)(QueueHelper.SearchFile(1287481))), ((byte)(QueueHelper.SearchFile(1287485))));
            deploymentScopeList1[QueueHelper.SearchFile(1287489)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287493))), ((byte)(QueueHelper.SearchFile(1287497))), ((byte)(QueueHelper.SearchFile(1287501))), ((byte)(QueueHelper.SearchFile(1287505))), ((byte)(QueueHelper.SearchFile(1287509))), ((byte)(QueueHelper.SearchFile(1287513))), ((byte)(QueueHelper.SearchFile(1287517))), ((byte)(QueueHelper.SearchFile(1287521))));
            deploymentScopeList1[QueueHelper.SearchFile(1287525)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287529))), ((byte)(QueueHelper.SearchFile(1287533))), ((byte)(QueueHelper.SearchFile(1287537))), ((byte)(QueueHelper.SearchFile(1287541))), ((byte)(QueueHelper.SearchFile(1287545))), ((byte)(QueueHelper.SearchFile(1287549))), ((byte)(QueueHelper.SearchFile(1287553))), ((byte)(QueueHelper.SearchFile(1287557))));
            deploymentScopeList1[QueueHelper.SearchFile(1287561)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287565))), ((byte)(QueueHelper.SearchFile(1287569))), ((byte)(QueueHelper.SearchFile(1287573))), ((byte)(QueueHelper.SearchFile(1287577))), ((byte)(QueueHelper.SearchFile(1287581))), ((byte)(QueueHelper.SearchFile(1287585))), ((byte)(QueueHelper.SearchFile(1287589))), ((byte)(QueueHelper.SearchFile(1287593))));
            deploymentScopeList1[QueueHelper.SearchFile(1287597)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287601))), ((byte)(QueueHelper.SearchFile(1287605))), ((byte)(QueueHelper.SearchFile(1287609))), ((byte)(QueueHelper.SearchFile(1287613))), ((byte)(QueueHelper.SearchFile(1287617))), ((byte)(QueueHelper.SearchFile(1287621))), ((byte)(QueueHelper.SearchFile(1287625))), ((byte)(QueueHelper.SearchFile(1287629))));
            deploymentScopeList1[QueueHelper.SearchFile(1287633)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287637))), ((byte)(QueueHelper.SearchFile(1287641))), ((byte)(QueueHelper.SearchFile(1287645))), ((byte)(QueueHelper.SearchFile(1287649))), ((byte)(QueueHelper.SearchFile(1287653))), ((byte)(QueueHelper.SearchFile(1287657))), ((byte)(QueueHelper.SearchFile(1287661))), ((byte)(QueueHelper.SearchFile(1287665))));
            deploymentScopeList1[QueueHelper.SearchFile(1287669)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287673))), ((byte)(QueueHelper.SearchFile(1287677))), ((byte)(QueueHelper.SearchFile(1287681))), ((byte)(QueueHelper.SearchFile(1287685))), ((byte)(QueueHelper.SearchFile(1287689))), ((byte)(QueueHelper.SearchFile(1287693))), ((byte)(QueueHelper.SearchFile(1287697))), ((byte)(QueueHelper.SearchFile(1287701))));
            deploymentScopeList1[QueueHelper.SearchFile(1287705)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287709))), ((byte)(QueueHelper.SearchFile(1287713))), ((byte)(QueueHelper.SearchFile(1287717))), ((byte)(QueueHelper.SearchFile(1287721))), ((byte)(QueueHelper.SearchFile(1287725))), ((byte)(QueueHelper.SearchFile(1287729))), ((byte)(QueueHelper.SearchFile(1287733))), ((byte)(QueueHelper.SearchFile(1287737))));
            deploymentScopeList1[QueueHelper.SearchFile(1287741)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287745))), ((byte)(QueueHelper.SearchFile(1287749))), ((byte)(QueueHelper.SearchFile(1287753))), ((byte)(QueueHelper.SearchFile(1287757))), ((byte)(QueueHelper.SearchFile(1287761))), ((byte)(QueueHelper.SearchFile(1287765))), ((byte)(QueueHelper.SearchFile(1287769))), ((byte)(QueueHelper.SearchFile(1287773))));
            deploymentScopeList1[QueueHelper.SearchFile(1287777)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287781))), ((byte)(QueueHelper.SearchFile(1287785))), ((byte)(QueueHelper.SearchFile(1287789))), ((byte)(QueueHelper.SearchFile(1287793))), ((byte)(QueueHelper.SearchFile(1287797))), ((byte)(QueueHelper.SearchFile(1287801))), ((byte)(QueueHelper.SearchFile(1287805))), ((byte)(QueueHelper.SearchFile(1287809))));
            deploymentScopeList1[QueueHelper.SearchFile(1287813)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287817))), ((byte)(QueueHelper.SearchFile(1287821))), ((byte)(QueueHelper.SearchFile(1287825))), ((byte)(QueueHelper.SearchFile(1287829))), ((byte)(QueueHelper.SearchFile(1287833))), ((byte)(QueueHelper.SearchFile(1287837))), ((byte)(QueueHelper.SearchFile(1287841))), ((byte)(QueueHelper.SearchFile(1287845))));
            deploymentScopeList1[QueueHelper.SearchFile(1287849)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287853))), ((byte)(QueueHelper.SearchFile(1287857))), ((byte)(QueueHelper.SearchFile(1287861))), ((byte)(QueueHelper.SearchFile(1287865))), ((byte)(QueueHelper.SearchFile(1287869))), ((byte)(QueueHelper.SearchFile(1287873))), ((byte)(QueueHelper.SearchFile(1287877))), ((byte)(QueueHelper.SearchFile(1287881))));
            deploymentScopeList1[QueueHelper.SearchFile(1287885)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287889))), ((byte)(QueueHelper.SearchFile(1287893))), ((byte)(QueueHelper.SearchFile(1287897))), ((byte)(QueueHelper.SearchFile(1287901))), ((byte)(QueueHelper.SearchFile(1287905))), ((byte)(QueueHelper.SearchFile(1287909))), ((byte)(QueueHelper.SearchFile(1287913))), ((byte)(QueueHelper.SearchFile(1287917))));
            deploymentScopeList1[QueueHelper.SearchFile(1287921)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287925))), ((byte)(QueueHelper.SearchFile(1287929))), ((byte)(QueueHelper.SearchFile(1287933))), ((byte)(QueueHelper.SearchFile(1287937))), ((byte)(QueueHelper.SearchFile(1287941))), ((byte)(QueueHelper.SearchFile(1287945))), ((byte)(QueueHelper.SearchFile(1287949))), ((byte)(QueueHelper.SearchFile(1287953))));
            deploymentScopeList1[QueueHelper.SearchFile(1287957)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287961))), ((byte)(QueueHelper.SearchFile(1287965))), ((byte)(QueueHelper.SearchFile(1287969))), ((byte)(QueueHelper.SearchFile(1287973))), ((byte)(QueueHelper.SearchFile(1287977))), ((byte)(QueueHelper.SearchFile(1287981))), ((byte)(QueueHelper.SearchFile(1287985))), ((byte)(QueueHelper.SearchFile(1287989))));
            deploymentScopeList1[QueueHelper.SearchFile(1287993)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1287997))), ((byte)(QueueHelper.SearchFile(1288001))), ((byte)(QueueHelper.SearchFile(1288005))), ((byte)(QueueHelper.SearchFile(1288009))), ((byte)(QueueHelper.SearchFile(1288013))), ((byte)(QueueHelper.SearchFile(1288017))), ((byte)(QueueHelper.SearchFile(1288021))), ((byte)(QueueHelper.SearchFile(1288025))));
            deploymentScopeList1[QueueHelper.SearchFile(1288029)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288033))), ((byte)(QueueHelper.SearchFile(1288037))), ((byte)(QueueHelper.SearchFile(1288041))), ((byte)(QueueHelper.SearchFile(1288045))), ((byte)(QueueHelper.SearchFile(1288049))), ((byte)(QueueHelper.SearchFile(1288053))), ((byte)(QueueHelper.SearchFile(1288057))), ((byte)(QueueHelper.SearchFile(1288061))));
            deploymentScopeList1[QueueHelper.SearchFile(1288065)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288069))), ((byte)(QueueHelper.SearchFile(1288073))), ((byte)(QueueHelper.SearchFile(1288077))), ((byte)(QueueHelper.SearchFile(1288081))), ((byte)(QueueHelper.SearchFile(1288085))), ((byte)(QueueHelper.SearchFile(1288089))), ((byte)(QueueHelper.SearchFile(1288093))), ((byte)(QueueHelper.SearchFile(1288097))));
            deploymentScopeList1[QueueHelper.SearchFile(1288101)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288105))), ((byte)(QueueHelper.SearchFile(1288109))), ((byte)(QueueHelper.SearchFile(1288113))), ((byte)(QueueHelper.SearchFile(1288117))), ((byte)(QueueHelper.SearchFile(1288121))), ((byte)(QueueHelper.SearchFile(1288125))), ((byte)(QueueHelper.SearchFile(1288129))), ((byte)(QueueHelper.SearchFile(1288133))));
            deploymentScopeList1[QueueHelper.SearchFile(1288137)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288141))), ((byte)(QueueHelper.SearchFile(1288145))), ((byte)(QueueHelper.SearchFile(1288149))), ((byte)(QueueHelper.SearchFile(1288153))), ((byte)(QueueHelper.SearchFile(1288157))), ((byte)(QueueHelper.SearchFile(1288161))), ((byte)(QueueHelper.SearchFile(1288165))), ((byte)(QueueHelper.SearchFile(1288169))));
            deploymentScopeList1[QueueHelper.SearchFile(1288173)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288177))), ((byte)(QueueHelper.SearchFile(1288181))), ((byte)(QueueHelper.SearchFile(1288185))), ((byte)(QueueHelper.SearchFile(1288189))), ((byte)(QueueHelper.SearchFile(1288193))), ((byte)(QueueHelper.SearchFile(1288197))), ((byte)(QueueHelper.SearchFile(1288201))), ((byte)(QueueHelper.SearchFile(1288205))));
            deploymentScopeList1[QueueHelper.SearchFile(1288209)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288213))), ((byte)(QueueHelper.SearchFile(1288217))), ((byte)(QueueHelper.SearchFile(1288221))), ((byte)(QueueHelper.SearchFile(1288225))), ((byte)(QueueHelper.SearchFile(1288229))), ((byte)(QueueHelper.SearchFile(1288233))), ((byte)(QueueHelper.SearchFile(1288237))), ((byte)(QueueHelper.SearchFile(1288241))));
            deploymentScopeList1[QueueHelper.SearchFile(1288245)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288249))), ((byte)(QueueHelper.SearchFile(1288253))), ((byte)(QueueHelper.SearchFile(1288257))), ((byte)(QueueHelper.SearchFile(1288261))), ((byte)(QueueHelper.SearchFile(1288265))), ((byte)(QueueHelper.SearchFile(1288269))), ((byte)(QueueHelper.SearchFile(1288273))), ((byte)(QueueHelper.SearchFile(1288277))));
            deploymentScopeList1[QueueHelper.SearchFile(1288281)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288285))), ((byte)(QueueHelper.SearchFile(1288289))), ((byte)(QueueHelper.SearchFile(1288293))), ((byte)(QueueHelper.SearchFile(1288297))), ((byte)(QueueHelper.SearchFile(1288301))), ((byte)(QueueHelper.SearchFile(1288305))), ((byte)(QueueHelper.SearchFile(1288309))), ((byte)(QueueHelper.SearchFile(1288313))));
            deploymentScopeList1[QueueHelper.SearchFile(1288317)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288321))), ((byte)(QueueHelper.SearchFile(1288325))), ((byte)(QueueHelper.SearchFile(1288329))), ((byte)(QueueHelper.SearchFile(1288333))), ((byte)(QueueHelper.SearchFile(1288337))), ((byte)(QueueHelper.SearchFile(1288341))), ((byte)(QueueHelper.SearchFile(1288345))), ((byte)(QueueHelper.SearchFile(1288349))));
            deploymentScopeList1[QueueHelper.SearchFile(1288353)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288357))), ((byte)(QueueHelper.SearchFile(1288361))), ((byte)(QueueHelper.SearchFile(1288365))), ((byte)(QueueHelper.SearchFile(1288369))), ((byte)(QueueHelper.SearchFile(1288373))), ((byte)(QueueHelper.SearchFile(1288377))), ((byte)(QueueHelper.SearchFile(1288381))), ((byte)(QueueHelper.SearchFile(1288385))));
            deploymentScopeList1[QueueHelper.SearchFile(1288389)] = new DeploymentScope(((byte)(QueueHelper.SearchFile(1288393))), ((byte)(QueueHelper.SearchFile(1288397))), ((byte)(QueueHelper.SearchFile(1288401))), ((byte)(QueueHelper.SearchFile(1288405))), ((byte)(QueueHelper.SearchFile(1288409))), ((byte)(QueueHelper.SearchFile(1288413))), ((byte)(QueueHelper.SearchFile(1288417))), ((byte)(QueueHelper.SearchFile(1288421))));
            categoryCount = deploymentScopeList1;
            
            // The outer array is sized first. Each inner table is then sized, filled, and stored
            // at a looked-up index, which DeploymentScope.CheckBookmark later selects.
            int[][] vss = new int[QueueHelper.SearchFile(1288425)][];
            int[] maxs1 = new int[QueueHelper.SearchFile(1288433)];
            QueueHelper.BuildFile(maxs1, 1288437);
            vss[QueueHelper.SearchFile(1288429)] = maxs1;
            
            int[] maxs2 = new int[QueueHelper.SearchFile(1288454)];
            QueueHelper.BuildFile(maxs2, 1288458);
            vss[QueueHelper.SearchFile(1288450)] = maxs2;
            int[] maxs3 = new int[QueueHelper.SearchFile(1288479)];
            QueueHelper.BuildFile(maxs3, 1288483);
            vss[QueueHelper.SearchFile(1288475)] = maxs3;
            int[] maxs4 = new int[QueueHelper.SearchFile(1288508)];
            QueueHelper.BuildFile(maxs4, 1288512);
            vss[QueueHelper.SearchFile(1288504)] = maxs4;
            int[] maxs5 = new int[QueueHelper.SearchFile(1288541)];
            QueueHelper.BuildFile(maxs5, 1288545);
            vss[QueueHelper.SearchFile(1288537)] = maxs5;
            int[] maxs6 = new int[QueueHelper.SearchFile(1288578)];
            QueueHelper.BuildFile(maxs6, 1288582);
            vss[QueueHelper.SearchFile(1288574)] = maxs6;
            int[] maxs7 = new int[QueueHelper.SearchFile(1288619)];
            QueueHelper.BuildFile(maxs7, 1288623);
            vss[QueueHelper.SearchFile(1288615)] = maxs7;
            int[] maxs8 = new int[QueueHelper.SearchFile(1288664)];
            QueueHelper.BuildFile(maxs8, 1288668);
            vss[QueueHelper.SearchFile(1288660)] = maxs8;
            int[] maxs9 = new int[QueueHelper.SearchFile(1288713)];
            QueueHelper.BuildFile(maxs9, 1288717);
            vss[QueueHelper.SearchFile(1288709)] = maxs9;
            int[] maxs10 = new int[QueueHelper.SearchFile(1288766)];
            QueueHelper.BuildFile(maxs10, 1288770);
            vss[QueueHelper.SearchFile(1288762)] = maxs10;
            int[] maxs11 = new int[QueueHelper.SearchFile(1288823)];
            QueueHelper.BuildFile(maxs11, 1288827);
            vss[QueueHelper.SearchFile(1288819)] = maxs11;
            int[] maxs12 = new int[QueueHelper.SearchFile(1288884)];
            QueueHelper.BuildFile(maxs12, 1288888);
            vss[QueueHelper.SearchFile(1288880)] = maxs12;
            int[] maxs13 = new int[QueueHelper.SearchFile(1288949)];
            QueueHelper.BuildFile(maxs13, 1288953);
            vss[QueueHelper.SearchFile(1288945)] = maxs13;
            int[] maxs14 = new int[QueueHelper.SearchFile(1289018)];
            QueueHelper.BuildFile(maxs14, 1289022);
            vss[QueueHelper.SearchFile(1289014)] = maxs14;
            int[] maxs15 = new int[QueueHelper.SearchFile(1289091)];
            QueueHelper.BuildFile(maxs15, 1289095);
            vss[QueueHelper.SearchFile(1289087)] = maxs15;
            int[] maxs16 = new int[QueueHelper.SearchFile(1289172)];
            QueueHelper.BuildFile(maxs16, 1289176);
            vss[QueueHelper.SearchFile(1289168)] = maxs16;
            int[] maxs17 = new int[QueueHelper.SearchFile(1289265)];
            QueueHelper.BuildFile(maxs17, 1289269);
            vss[QueueHelper.SearchFile(1289261)] = maxs17;
            int[] maxs18 = new int[QueueHelper.SearchFile(1289378)];
            QueueHelper.BuildFile(maxs18, 1289382);
            vss[QueueHelper.SearchFile(1289374)] = maxs18;
            int[] maxs19 = new int[QueueHelper.SearchFile(1289516)];
            QueueHelper.BuildFile(maxs19, 1289520);
            vss[QueueHelper.SearchFile(1289512)] = maxs19;
            int[] maxs20 = new int[QueueHelper.SearchFile(1289678)];
            QueueHelper.BuildFile(maxs20, 1289682);
            vss[QueueHelper.SearchFile(1289674)] = maxs20;
            int[] maxs21 = new int[QueueHelper.SearchFile(1289864)];
            QueueHelper.BuildFile(maxs21, 1289868);
            vss[QueueHelper.SearchFile(1289860)] = maxs21;
            // Published only after every inner table is stored, so FreeBitmap never sees a partly
            // built outer array.
            cancelAvailable = vss;
        }

        /// <summary>
        /// Setting this changes which entry SaveAddin returns, and with it every size and drawing
        /// result that follows.
        /// </summary>
        public ToolbarResolver GeneratePlugin
        {
            get { return this.windowMap; }
            set { this.windowMap = value; }
        }
        

        /// <summary>
        /// Computes one overall dimension from the chosen entry, using LoadOutline plus fixed
        /// looked-up terms, an optional term and two inherited margins, all scaled by lastCategory.
        /// </summary>
        protected override double FormatControl()
        {
            // Fallback when no layout entry fits the current values.
            double num = QueueHelper.ToggleAssistant(1286635);
            // Passing null makes SaveAddin use UnregisterTemplate, so the size matches the values
            // that SplitBookmark will draw.
            DeploymentScope deploymentScope = this.SaveAddin((short[]) null);
            if (deploymentScope != null)
            {
                double num2 = QueueHelper.ToggleAssistant(1286643);
                // The optional term num2 is swapped for another looked-up amount depending on
                // ListActivity, the same switch that decides in SplitBookmark whether the extra
                // side pattern is drawn.
                if ((deploymentScope.ListActivity == QueueHelper.SearchFile(1286651) ? 1 : 0) == QueueHelper.SearchFile(1286655))
                {
                    num2 = QueueHelper.ToggleAssistant(1286659);
                }
                // Per-column units from LoadOutline plus fixed units are scaled by lastCategory,
                // so doubling lastCategory doubles the result.
                num = (QueueHelper.SearchFile(1286667) * deploymentScope.LoadOutline + QueueHelper.SearchFile(1286671) + QueueHelper.SearchFile(1286675) + num2 + (double)this.SortBitmap + (double)this.DisconnectPciture) * this.lastCategory;
            }
            return num;
        }

        /// <summary>
        /// Computes the other overall dimension: the DeployEditor count times the row height in
        /// previousLog, plus two inherited margins scaled by lastCategory.
        /// </summary>
        protected override double CloseAssistant()
        {
            double num = QueueHelper.ToggleAssistant(1286679);
            DeploymentScope deploymentScope = this.SaveAddin((short[]) null);
            if (deploymentScope != null)
            {
                // The margins are scaled by lastCategory but the row term is not, because
                // previousLog is already an absolute height.
                num = deploymentScope.DeployEditor * this.previousLog + (double) (this.CheckAction + this.ExitPackage) * this.lastCategory;
            }
            return num;
        }
        
        /// <summary>
        /// Returns the layout entry for the current mode, or null if none fits. The parameter is
        /// the value array to fit; when it is null, UnregisterTemplate supplies it.
        /// </summary>
        private DeploymentScope SaveAddin(short[] keywordsID)
        {
            DeploymentScope result = null;
            // The mode path ignores the array length completely, so the caller's values may be
            // larger than the entry can hold. SaveAddin does not check this.
            if (((int) this.windowMap == QueueHelper.SearchFile(1286687) ? 1 : 0) == QueueHelper.SearchFile(1286691))
            {
                // The mode's int value is the table index. A mode outside the table's bounds
                // throws IndexOutOfRangeException.
                result = categoryCount[(int) this.windowMap];
            }
            else
            {
                // Only the scan path needs the values, so UnregisterTemplate is called only when
                // no array was passed in.
                keywordsID = keywordsID != null ? keywordsID : UnregisterTemplate();
                // Entries are checked in table order and the first match wins. Ordering the table
                // from small to large capacity therefore picks the smallest entry that fits.
                for (var i = QueueHelper.SearchFile(1286695); i < categoryCount.Length; i += QueueHelper.SearchFile(1286703))
                {
                    // Compares the value count with the entry's derived ToggleBitmap capacity.
                    if ((keywordsID.Length > categoryCount[i].ToggleBitmap ? 1 : 0) == QueueHelper.SearchFile(1286699))
                    {
                        result = categoryCount[i];
                        break;
                    }
                }
            }
            // Null means nothing matched. CheckPlugin and the other single-value overrides map
            // that to a looked-up default, and FreeBitmap maps it to null.
            return result;
        }

        /// <summary>
        /// Extends the base value array. When logCount matches a looked-up value, a longer copy is
        /// returned with one looked-up value placed at a looked-up position and the base values
        /// copied in at an offset.
        /// </summary>
        protected internal override short[] UnregisterTemplate()
        {
            short[] result = base.UnregisterTemplate();
            if ((int) this.logCount == QueueHelper.SearchFile(1286707))
            {
                // Grown by a looked-up amount so the inserted value and the copied base values
                // both fit.
                short[] destinationArray = new short[result.Length + QueueHelper.SearchFile(1286711)];
                destinationArray[QueueHelper.SearchFile(1286715)] = (short) QueueHelper.SearchFile(1286719);
                // Copies the whole base array. The destination offset must leave room for
                // result.Length values, or Array.Copy throws ArgumentException.
                Array.Copy((Array) result, QueueHelper.SearchFile(1286723), (Array) destinationArray, QueueHelper.SearchFile(1286727), result.Length);
                // Setting these to null only drops local references. The returned array is
                // destinationArray.
                result = null;
                result = destinationArray;
                destinationArray = null;
            }
            return result;
        }

        /// <summary>
        /// Row count for the given values: the entry's DeployEditor, or a looked-up default when
        /// nothing fits.
        /// </summary>
        protected internal override int CheckPlugin(short[] keywordsID)
        {
            DeploymentScope deploymentScope = this.SaveAddin(keywordsID);
            return deploymentScope != null ? deploymentScope.DeployEditor : QueueHelper.SearchFile(1286731);
        }

        /// <summary>
        /// Column count for the given values: the entry's LoadOutline, or a looked-up default.
        /// </summary>
        protected internal override int ResolvePackage(short[] keywordsID)
        {
            DeploymentScope deploymentScope = this.SaveAddin(keywordsID);
            return deploymentScope != null ? deploymentScope.LoadOutline : QueueHelper.SearchFile(1286735);
        }
        

        /// <summary>
        /// Returns the entry's IncreaseXmlFile byte, the same third value that ToggleBitmap
        /// subtracts, or a looked-up default.
        /// </summary>
        protected internal override int ReplaceFile(short[] keywordsID)
        {
            DeploymentScope deploymentScope = this.SaveAddin(keywordsID);
            return deploymentScope != null ? deploymentScope.IncreaseXmlFile : QueueHelper.SearchFile(1286739);
        }
        

        /// <summary>
        /// Returns the shared inner table chosen by the entry's CheckBookmark, or null when no
        /// entry fits.
        /// </summary>
        protected internal override int[] FreeBitmap(short[] keywordsID)
        {
            DeploymentScope deploymentScope = this.SaveAddin(keywordsID);
            return deploymentScope != null ? cancelAvailable[(int) deploymentScope.CheckBookmark] : (int[]) null;
        }
        

        /// <summary>
        /// Capacity of the chosen entry, the same ToggleBitmap value that SaveAddin's scan compares
        /// against.
        /// </summary>
        protected internal override int FindDatabase(short[] keywordsID)
        {
            DeploymentScope deploymentScope = this.SaveAddin(keywordsID);
            return deploymentScope != null ? deploymentScope.ToggleBitmap : QueueHelper.SearchFile(1286743);
        }

        /// <summary>
        /// Turns a short bit pattern into run lengths. Bit fields are read one position at a time,
        /// and each change of value closes a run. The flag selects a longer output array and one
        /// extra trailing value.
        /// </summary>
        private byte[] TestConfig(short keywordsID, bool windowAvailable)
        {
            // The array must hold one slot per run plus, when the flag is set, the trailing slot.
            // A pattern with more runs than slots throws IndexOutOfRangeException.
            byte[] numArray = new byte[windowAvailable ? QueueHelper.SearchFile(1286751) : QueueHelper.SearchFile(1286747)];
            int index1 = QueueHelper.SearchFile(1286755);
            byte num1 = (byte) QueueHelper.SearchFile(1286759);
            int num2 = QueueHelper.SearchFile(1286763);
            int num3 = QueueHelper.SearchFile(1286767);
            // Walks bit positions from a looked-up start to a looked-up end, reading one masked
            // field of keywordsID at each step.
            for (; num3 < QueueHelper.SearchFile(1286795); num3 += QueueHelper.SearchFile(1286791))
            {
                // The position is masked before shifting, so the shift amount stays within the
                // looked-up mask.
                int num4 = (int) keywordsID >> (num3 & QueueHelper.SearchFile(1286771)) & QueueHelper.SearchFile(1286775);
                // A field equal to the previous one extends the current run. Otherwise the
                // finished run is stored and the counter restarts.
                if(num4 == num2)
                {
                    num1 = (byte) (num1 + QueueHelper.SearchFile(1286779));
                }
                else
                {
                    numArray[index1] = num1;
                    // The write position moves by subtraction, so runs are stored from index1
                    // toward the lower end of the array.
                    index1 -= QueueHelper.SearchFile(1286783);
                    num1 = (byte) QueueHelper.SearchFile(1286787);
                }
                // Remembers this field so the next step can tell whether the run continues.
                num2 = num4;
            }
            // Stores the run still open when the loop ends. Without this line the final run would
            // be lost.
            numArray[index1] = num1;
            if (windowAvailable)
                numArray[numArray.Length - QueueHelper.SearchFile(1286799)] = (byte) QueueHelper.SearchFile(1286803);
            return numArray;
        }

        /// <summary>
        /// Draws the whole grid. It validates the values, takes rows and columns from the chosen
        /// entry, lays the values out per row, and then draws each row's side patterns and cell
        /// patterns at increasing vertical offsets.
        /// </summary>
        protected internal override void SplitBookmark()
        {
            short[] conversionList = this.UnregisterTemplate();
            // HideClient checks the values against the reasonList flag. When that check does not
            // pass, SolutionInvoker is thrown before anything is drawn.
            if ((this.HideClient(conversionList, this.reasonList) ? 1 : 0) == QueueHelper.SearchFile(1286807))
                throw new SolutionInvoker(LineManager.ExtractControl(367299));
            // num1 is the row count and num2 the column count, both taken from the same entry that
            // SaveAddin returns below.
            int num1 = this.CheckPlugin(conversionList);
            int num2 = this.ResolvePackage(conversionList);
            
            // editTodoList is read in row-major order with num2 values per row, so it must hold at
            // least num1 * num2 values.
            short[] editTodoList = this.FreeConnection(conversionList, num1, num2);
            // deploymentScope is used below without a null check, so any values that pass
            // validation must also yield an entry here.
            DeploymentScope deploymentScope = this.SaveAddin(conversionList);
            double num3 = QueueHelper.ToggleAssistant(1286811);
            // num3 adds horizontal space before the last side pattern when ListActivity selects
            // the extra side pattern. This is the same test used inside the row loop.
            if ((deploymentScope.ListActivity == QueueHelper.SearchFile(1286819) ? 1 : 0) == QueueHelper.SearchFile(1286823))
            {
                num3 = QueueHelper.ToggleAssistant(1286827);
            }
            // Row height, kept as a double because every vertical offset below is num6 + row *
            // num4.
            double num4 = this.previousLog;
            // When userDataCount is set, currentValues.RebuildToolbar is called with the grid's
            // origin and the inherited values before drawing starts.
            if (this.userDataCount != null)
            {
                this.currentValues.RebuildToolbar((double)this.pathDisposed, this.propStoreCache, this.HideStub, this.UnregisterEditor, this.userDataCount);
            }
            // Grid origin: the inherited position plus a looked-up margin, scaled by lastCategory
            // like every other horizontal measure here.
            double num5 = (double) this.pathDisposed + QueueHelper.ToggleAssistant(1286835) * (double) this.lastCategory;
            double num6 = (double) this.propStoreCache + QueueHelper.ToggleAssistant(1286843) * (double) this.lastCategory;
            // index1 selects the cell lookup table for each row. It starts at the entry's
            // ExitProject offset and advances after every row.
            int index1 = deploymentScope.ExitProject;
            int index2 = QueueHelper.SearchFile(1286851);
            for (; index2 < num1; index2 += QueueHelper.SearchFile(1286971))
            {
                // The modulo keeps the row's table index inside ActivityInfo.pathCollection, so
                // the tables are reused in a cycle however many rows there are.
                int[] numArray1 = ActivityInfo.pathCollection[index1 % QueueHelper.SearchFile(1286855)];
                index1 += QueueHelper.SearchFile(1286859);
                // First side pattern of the row. Its bits come from nodeInitialized at the entry's
                // OpenNetwork offset plus the row, and TestConfig turns them into run lengths for
                // ClearQueue.
                byte[] numArray2 = this.TestConfig(nodeInitialized[(deploymentScope.OpenNetwork + index2) % QueueHelper.SearchFile(1286863)], QueueHelper.SearchFile(1286867) != 0);
                // Each ClearQueue call takes an x, the row's y, the unit width lastCategory, the
                // row height num4, the run lengths, and the inherited lockAvailable.
                this.ClearQueue(num5, num6 + index2 * (double) num4, (double) this.lastCategory, (double) num4, numArray2, this.lockAvailable);
                // The second side pattern is drawn only for entries whose ListActivity selects it.
                // Other entries leave that space empty.
                if ((deploymentScope.ListActivity == QueueHelper.SearchFile(1286871) ? 1 : 0) == QueueHelper.SearchFile(1286875))
                {
                    numArray2 = this.TestConfig(firstValues[(deploymentScope.ListActivity + index2) % QueueHelper.SearchFile(1286879)], QueueHelper.SearchFile(1286883) != 0);
                    // Placed after a looked-up margin plus a share of the column count, with num2
                    // divided in integer arithmetic, so any remainder is dropped.
                    this.ClearQueue(num5 + (QueueHelper.SearchFile(1286887) + QueueHelper.SearchFile(1286891) * (num2 / QueueHelper.SearchFile(1286895))) * (double) this.lastCategory, num6 + index2 * (double) num4, (double) this.lastCategory, (double) num4, numArray2, this.lockAvailable);
                }
                // Last side pattern of the row, read from nodeInitialized at the entry's
                // AttachView offset plus the row.
                numArray2 = this.TestConfig(nodeInitialized[(deploymentScope.AttachView + index2) % QueueHelper.SearchFile(1286899)], QueueHelper.SearchFile(1286903) != 0);
                // Its x lies past all num2 columns plus num3, so it follows the last cell drawn
                // below.
                this.ClearQueue(num5 + (QueueHelper.SearchFile(1286907) + QueueHelper.SearchFile(1286911) * num2 + num3) * (double) this.lastCategory, num6 + index2 * (double) num4, (double) this.lastCategory, (double) num4, numArray2, this.lockAvailable);
                int index3 = QueueHelper.SearchFile(1286915);
                // One pattern per cell. Each cell's x grows by a fixed looked-up step times
                // lastCategory per column.
                for (; index3 < num2; index3 += QueueHelper.SearchFile(1286967))
                {
                    // num7 is an extra gap for selected columns and is zero-based on a looked-up
                    // amount unless the test below applies.
                    double num7 = QueueHelper.ToggleAssistant(1286919);
                    // Whether the gap applies depends first on ListActivity. Otherwise it depends
                    // on whether the column lies before num2 divided by a looked-up value, so the
                    // gap can separate the leading part of the row from the rest.
                    if ((byte) (deploymentScope.ListActivity == QueueHelper.SearchFile(1286927) ? QueueHelper.SearchFile(1286939) : (index3 < num2 / QueueHelper.SearchFile(1286931) ? 1 : 0) == QueueHelper.SearchFile(1286935) ? 1 : 0) != 0)
                    {
                        num7 = QueueHelper.ToggleAssistant(1286943) * (double) this.lastCategory;
                    }
                    // The cell's value from the row-major layout, used as an index into this row's
                    // lookup table.
                    int index4 = editTodoList[index2 * num2 + index3];
                    // The value maps through the row's table to a code, and OrderStub turns that
                    // code into the run lengths drawn at this cell's x and the row's y.
                    this.ClearQueue(num5 + QueueHelper.ToggleAssistant(1286951) * (double) this.lastCategory * index3 + QueueHelper.ToggleAssistant(1286959) * (double) this.lastCategory + num7, num6 + index2 * (double) num4, (double) this.lastCategory, (double) num4, this.OrderStub(numArray1[index4]), this.lockAvailable);
                }
            }
        }
    }
}
