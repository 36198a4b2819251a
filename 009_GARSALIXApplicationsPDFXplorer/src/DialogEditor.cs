/*
 * Configures and runs several encoders and a value holder by overriding hooks of their base types.
 * The four ToggleXmlFile overrides fill inherited state (flags, versionSet, childNode, categoryID
 * and ControlAttribute entries in variableMap) from values returned by QueueHelper.SearchFile,
 * QueueHelper.ToggleAssistant, QueueHelper.BuildFile and LineManager.ExtractControl, and the other
 * overrides read that state. DialogEditor and NodeProvider turn sessionCount into output text:
 * AllocateCondition and OpenVector assemble strings, ExtractOptions maps characters, and
 * UnregisterActivator appends one computed character. ToolbarContext turns configured sizes into
 * positions for the currentValues drawing calls in SplitBookmark. PcitureStack holds one
 * range-checked double and compares, clones and exports it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class DialogEditor : ComponentCollection
    {
        /// <summary>
        /// Jagged byte table built row by row in ToggleXmlFile; ExtractOptions picks one row from
        /// sessionCount and adds that row's bytes to the input characters position by position.
        /// </summary>
        private byte[][] activeNode;
        
        public DialogEditor()
        {
        }

        /// <summary>
        /// Passes keywordsID through to the ComponentCollection constructor unchanged.
        /// </summary>
        public DialogEditor(string keywordsID) :
                base(keywordsID)
        {
        }

        /// <summary>
        /// Runs the base setup and then overwrites or extends it, so any field assigned here
        /// replaces what base.ToggleXmlFile wrote. The number of activeNode rows and each row's
        /// length come from SearchFile, so ExtractOptions can only select rows that were allocated
        /// here.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            // Must stay first; moving it after the assignments below would let the base setup
            // overwrite them.
            base.ToggleXmlFile();
            propStoreSet = QueueHelper.SearchFile(1331813) != 0;
            addressList = QueueHelper.SearchFile(1331817) != 0;
            // Replaces any versionSet inherited from the base with a fresh array in which one slot
            // is set.
            versionSet = new int[QueueHelper.SearchFile(1331821)];
            versionSet[QueueHelper.SearchFile(1331825)] = QueueHelper.SearchFile(1331829);
            // The outer array is created before any row. Each following pair allocates a row and
            // then passes that row object to BuildFile, which takes the array rather than an
            // index, so the allocation has to come first.
            activeNode = new byte[QueueHelper.SearchFile(1331833)][];
            activeNode[QueueHelper.SearchFile(1331837)] = new byte[QueueHelper.SearchFile(1331841)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331837)], 1331845);
            activeNode[QueueHelper.SearchFile(1331852)] = new byte[QueueHelper.SearchFile(1331856)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331852)], 1331860);
            activeNode[QueueHelper.SearchFile(1331867)] = new byte[QueueHelper.SearchFile(1331871)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331867)], 1331875);
            activeNode[QueueHelper.SearchFile(1331882)] = new byte[QueueHelper.SearchFile(1331886)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331882)], 1331890);
            activeNode[QueueHelper.SearchFile(1331897)] = new byte[QueueHelper.SearchFile(1331901)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331897)], 1331905);
            activeNode[QueueHelper.SearchFile(1331912)] = new byte[QueueHelper.SearchFile(1331916)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331912)], 1331920);
            activeNode[QueueHelper.SearchFile(1331927)] = new byte[QueueHelper.SearchFile(1331931)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331927)], 1331935);
            activeNode[QueueHelper.SearchFile(1331942)] = new byte[QueueHelper.SearchFile(1331946)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331942)], 1331950);
            activeNode[QueueHelper.SearchFile(1331957)] = new byte[QueueHelper.SearchFile(1331961)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331957)], 1331965);
            activeNode[QueueHelper.SearchFile(1331972)] = new byte[QueueHelper.SearchFile(1331976)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331972)], 1331980);
            activeNode[QueueHelper.SearchFile(1331987)] = new byte[QueueHelper.SearchFile(1331991)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1331987)], 1331995);
            activeNode[QueueHelper.SearchFile(1332002)] = new byte[QueueHelper.SearchFile(1332006)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332002)], 1332010);
            activeNode[QueueHelper.SearchFile(1332017)] = new byte[QueueHelper.SearchFile(1332021)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332017)], 1332025);
            activeNode[QueueHelper.SearchFile(1332032)] = new byte[QueueHelper.SearchFile(1332036)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332032)], 1332040);
            activeNode[QueueHelper.SearchFile(1332047)] = new byte[QueueHelper.SearchFile(1332051)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332047)], 1332055);
            activeNode[QueueHelper.SearchFile(1332062)] = new byte[QueueHelper.SearchFile(1332066)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332062)], 1332070);
            activeNode[QueueHelper.SearchFile(1332077)] = new byte[QueueHelper.SearchFile(1332081)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332077)], 1332085);
            activeNode[QueueHelper.SearchFile(1332092)] = new byte[QueueHelper.SearchFile(1332096)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332092)], 1332100);
            activeNode[QueueHelper.SearchFile(1332107)] = new byte[QueueHelper.SearchFile(1332111)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332107)], 1332115);
            activeNode[QueueHelper.SearchFile(1332122)] = new byte[QueueHelper.SearchFile(1332126)];
            QueueHelper.BuildFile(activeNode[QueueHelper.SearchFile(1332122)], 1332130);
            // flags is filled before it goes into the ControlAttribute, which is stored in
            // variableMap under a character key.
            byte[] flags = new byte[QueueHelper.SearchFile(1332149)];
            QueueHelper.BuildFile(flags, 1332153);
            variableMap[((char)(QueueHelper.SearchFile(1332137)))] = new ControlAttribute(((char)(QueueHelper.SearchFile(1332141))), QueueHelper.SearchFile(1332145), flags);
        }

        /// <summary>
        /// Rebuilds sessionCount with RebuildAspect and converts the result with DeleteProject. The
        /// returned string is the untouched sessionCount followed by those converted characters, so
        /// it always starts with sessionCount.
        /// </summary>
        protected override string AllocateCondition()
        {
            string text = RebuildAspect(sessionCount);
            char[] buffer = DeleteProject(text);
            string other = new string(buffer);
            return sessionCount + other;
        }

        /// <summary>
        /// The guard strings appear only when syncObjectCache is set and the guard character is
        /// non-zero; otherwise they are empty. The middle part is ExtractOptions applied to a tail
        /// of sessionCount.
        /// </summary>
        protected override string OpenVector()
        {
            string left = syncObjectCache && previousQuery != 0 ? new string(previousQuery, QueueHelper.SearchFile(1332161)) : "";
            string right = syncObjectCache && timerInstance != 0 ? new string(timerInstance, QueueHelper.SearchFile(1332165)) : "";
            // Substring throws ArgumentOutOfRangeException when sessionCount is shorter than the
            // start index SearchFile returns.
            string text = left + ExtractOptions(sessionCount.Substring(QueueHelper.SearchFile(1332169))) + right;
            return text;
        }

        /// <summary>
        /// The table row depends only on sessionCount, not on the argument. The argument supplies
        /// the characters that row is applied to, so the chosen row needs an entry for every index
        /// the loop visits, or activeNode[num][i] throws.
        /// </summary>
        protected override string ExtractOptions(string keywordsID)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            string s = RebuildAspect(sessionCount);
            char[] array = DeleteProject(s);
            // Row index equals one character of the rebuilt and converted sessionCount minus a
            // base. If that difference is 3 and the sessionCount test on the next line fails, the
            // row is 3 plus the added amount.
            int num = array[QueueHelper.SearchFile(1332173)] - QueueHelper.SearchFile(1332177);
            num = (sessionCount[QueueHelper.SearchFile(1332181)] == QueueHelper.SearchFile(1332185)) ? num : (num + QueueHelper.SearchFile(1332189));
            byte[] array2 = activeNode[num];
            int length = keywordsID.Length;
            for (int i = QueueHelper.SearchFile(1332193); i < length; i += QueueHelper.SearchFile(1332201))
            {
                // Each output character is the input character's offset from a base plus the row
                // byte at the same position. The char cast keeps only the low 16 bits of the sum.
                int num2 = keywordsID[i] - QueueHelper.SearchFile(1332197);
                stringBuilder.Append((char)(num2 + array2[i]));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Tests characters at fixed positions of keywordsID. Each branch whose test passes
        /// replaces str with slices of keywordsID joined around a LineManager.ExtractControl
        /// string. Tests run in order, so the last passing branch decides str. If none passes, str
        /// stays empty and only the leading slice is returned.
        /// </summary>
        private string RebuildAspect(string keywordsID)
        {
            string str = "";
            // If either of the first two positions matches its value, the SearchFile result
            // decides the branch on its own (non-zero means taken). Only when neither matches does
            // the third position's test decide.
            if ((!(keywordsID[QueueHelper.SearchFile(1332205)] != QueueHelper.SearchFile(1332209) && keywordsID[QueueHelper.SearchFile(1332213)] != QueueHelper.SearchFile(1332217)) ? QueueHelper.SearchFile(1332229) : ((keywordsID[QueueHelper.SearchFile(1332221)] == QueueHelper.SearchFile(1332225)) ? 1 : 0)) != 0)
            {
                str = keywordsID.Substring(QueueHelper.SearchFile(1332233), QueueHelper.SearchFile(1332237)) + keywordsID.Substring(QueueHelper.SearchFile(1332241), QueueHelper.SearchFile(1332245)) + LineManager.ExtractControl(370789) + keywordsID.Substring(QueueHelper.SearchFile(1332249), QueueHelper.SearchFile(1332253));
            }
            // A separate if, not else-if, so it can overwrite the text set by the branch above.
            if (keywordsID[QueueHelper.SearchFile(1332257)] == QueueHelper.SearchFile(1332261))
            {
                str = keywordsID.Substring(QueueHelper.SearchFile(1332265), QueueHelper.SearchFile(1332269)) + LineManager.ExtractControl(370798) + keywordsID.Substring(QueueHelper.SearchFile(1332273), QueueHelper.SearchFile(1332277));
            }
            if (keywordsID[QueueHelper.SearchFile(1332281)] == QueueHelper.SearchFile(1332285))
            {
                str = keywordsID.Substring(QueueHelper.SearchFile(1332289), QueueHelper.SearchFile(1332293)) + LineManager.ExtractControl(370798) + keywordsID.Substring(QueueHelper.SearchFile(1332297), QueueHelper.SearchFile(1332301));
            }
            // Same shape as the first test. A match at any of the four positions hands the
            // decision to a SearchFile value; otherwise the fifth position decides.
            if (((keywordsID[QueueHelper.SearchFile(1332305)] != QueueHelper.SearchFile(1332309) && keywordsID[QueueHelper.SearchFile(1332313)] != QueueHelper.SearchFile(1332317) && keywordsID[QueueHelper.SearchFile(1332321)] != QueueHelper.SearchFile(1332325) && keywordsID[QueueHelper.SearchFile(1332329)] != QueueHelper.SearchFile(1332333)) ? ((keywordsID[QueueHelper.SearchFile(1332337)] == QueueHelper.SearchFile(1332341)) ? 1 : 0) : QueueHelper.SearchFile(1332345)) != 0)
            {
                str = keywordsID.Substring(QueueHelper.SearchFile(1332349), QueueHelper.SearchFile(1332353)) + LineManager.ExtractControl(370789) + keywordsID.Substring(QueueHelper.SearchFile(1332357), QueueHelper.SearchFile(1332361));
            }
            // The leading slice is prepended in every case, so keywordsID must be at least as long
            // as that slice.
            return keywordsID.Substring(QueueHelper.SearchFile(1332365), QueueHelper.SearchFile(1332369)) + str;
        }

        /// <summary>
        /// Calls the base check first and can only narrow its answer. When the base returns false
        /// the condition short-circuits and false is returned, so the character test below never
        /// overturns a base rejection.
        /// </summary>
        protected internal override bool ProcessActivity(string keywordsID)
        {
            bool flag = base.ProcessActivity(keywordsID);
            // When the first position matches, a SearchFile value decides. Otherwise the second
            // position's match (as 0 or 1) is compared with another SearchFile value.
            if (flag && ((keywordsID[QueueHelper.SearchFile(1332373)] == QueueHelper.SearchFile(1332377)) ? QueueHelper.SearchFile(1332393) : ((((keywordsID[QueueHelper.SearchFile(1332381)] == QueueHelper.SearchFile(1332385)) ? 1 : 0) == QueueHelper.SearchFile(1332389)) ? 1 : 0)) != 0)
            {
                flag = QueueHelper.SearchFile(1332397) != 0;
            }
            return flag;
        }
    }
    
    public class NodeContext : SelectionStack
    {
        public NodeContext()
        {
        }

        public NodeContext(string keywordsID) :
                base(keywordsID)
        {
        }

        /// <summary>
        /// Unlike DialogEditor and NodeProvider, this override does not call base.ToggleXmlFile, so
        /// only the fields assigned here are set by it.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            previousQuery = ((char)(QueueHelper.SearchFile(1332401)));
            timerInstance = ((char)(QueueHelper.SearchFile(1332405)));
            captionDisposed = QueueHelper.SearchFile(1332409) != 0;
            timerMap = QueueHelper.SearchFile(1332413) != 0;
            childNode = LineManager.ExtractControl(370809);
            parentNames = QueueHelper.ToggleAssistant(1332417);
            versionSet = new int[QueueHelper.SearchFile(1332425)];
            versionSet[QueueHelper.SearchFile(1332429)] = QueueHelper.SearchFile(1332433);
            // Casts an integer to ResourceSite. A number without a named member is still stored
            // and later compared as an int.
            categoryID = ((ResourceSite)(QueueHelper.SearchFile(1332437)));
            // Four ControlAttribute entries follow the same pattern: size the flags array, fill it
            // with BuildFile, then store the entry under a character key in variableMap.
            byte[] flags = new byte[QueueHelper.SearchFile(1332453)];
            QueueHelper.BuildFile(flags, 1332457);
            variableMap[((char)(QueueHelper.SearchFile(1332441)))] = new ControlAttribute(((char)(QueueHelper.SearchFile(1332445))), QueueHelper.SearchFile(1332449), flags);
            byte[] flags2 = new byte[QueueHelper.SearchFile(1332479)];
            QueueHelper.BuildFile(flags2, 1332483);
            variableMap[((char)(QueueHelper.SearchFile(1332467)))] = new ControlAttribute(((char)(QueueHelper.SearchFile(1332471))), QueueHelper.SearchFile(1332475), flags2);
            byte[] flags3 = new byte[QueueHelper.SearchFile(1332507)];
            QueueHelper.BuildFile(flags3, 1332511);
            variableMap[((char)(QueueHelper.SearchFile(1332495)))] = new ControlAttribute(((char)(QueueHelper.SearchFile(1332499))), QueueHelper.SearchFile(1332503), flags3);
            byte[] flags4 = new byte[QueueHelper.SearchFile(1332535)];
            QueueHelper.BuildFile(flags4, 1332539);
            variableMap[((char)(QueueHelper.SearchFile(1332523)))] = new ControlAttribute(((char)(QueueHelper.SearchFile(1332527))), QueueHelper.SearchFile(1332531), flags4);
        }
    }
    
    public class ToolbarContext : SelectionStack
    {
        public ToolbarContext()
        {
        }

        public ToolbarContext(string keywordsID) :
                base(keywordsID)
        {
        }

        /// <summary>
        /// Also skips base.ToggleXmlFile. Later methods read these fields directly.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            // A chained assignment evaluates ToggleAssistant once and stores the same value into
            // four DeleteQueue members.
            DeleteQueue.ToggleDialog = DeleteQueue.ToggleAssistant = DeleteQueue.BuildFile = DeleteQueue.DeleteDomain = QueueHelper.ToggleAssistant(1332553);
            timerInstance = ((char)(QueueHelper.SearchFile(1332561)));
            categoryID = ((ResourceSite)(QueueHelper.SearchFile(1332565)));
            childNode = LineManager.ExtractControl(13896);
            lastCategory = QueueHelper.ToggleAssistant(1332569);
            previousLog = QueueHelper.ToggleAssistant(1332577);
            parentNames = QueueHelper.ToggleAssistant(1332585);
            // These flags are set one element at a time instead of through BuildFile. Unassigned
            // elements stay 0.
            byte[] flags = new byte[QueueHelper.SearchFile(1332605)];
            flags[QueueHelper.SearchFile(1332609)] = ((byte)(QueueHelper.SearchFile(1332613)));
            flags[QueueHelper.SearchFile(1332617)] = ((byte)(QueueHelper.SearchFile(1332621)));
            variableMap[((char)(QueueHelper.SearchFile(1332593)))] = new ControlAttribute(((char)(QueueHelper.SearchFile(1332597))), QueueHelper.SearchFile(1332601), flags);
            byte[] flags2 = new byte[QueueHelper.SearchFile(1332637)];
            flags2[QueueHelper.SearchFile(1332641)] = ((byte)(QueueHelper.SearchFile(1332645)));
            variableMap[((char)(QueueHelper.SearchFile(1332625)))] = new ControlAttribute(((char)(QueueHelper.SearchFile(1332629))), QueueHelper.SearchFile(1332633), flags2);
        }

        /// <summary>
        /// Base value is previousLog plus (CheckAction + ExitPackage) scaled by lastCategory. With
        /// previousLog 10, CheckAction 1, ExitPackage 2 and lastCategory 0.5 the result is 10 + 3 ×
        /// 0.5 = 11.5, before fontCount.SaveConnection may be added.
        /// </summary>
        protected override double FormatControl()
        {
            double num = previousLog + (CheckAction + ExitPackage) * lastCategory;
            // For the two listed categoryID values, the addition needs a non-null fontCount. For
            // any other category, a SearchFile value decides alone.
            if ((!((int)categoryID == QueueHelper.SearchFile(1332649) || (int)categoryID == QueueHelper.SearchFile(1332653)) ? QueueHelper.SearchFile(1332657) : (fontCount != null ? 1 : 0)) != 0) {
                num = num + fontCount.SaveConnection;
            }
            return num;
        }

        protected override double CloseAssistant()
        {
            // Scales the ConnectMethod result by lastCategory, the same factor FormatControl
            // applies.
            return ConnectMethod() * lastCategory;
        }

        /// <summary>
        /// Builds the text with OpenVector and the height with FormatControl, and returns before
        /// drawing anything if the height equals a ToggleAssistant value. It then computes start
        /// positions, optionally draws the userDataCount item, draws one element per visited
        /// character of the text, and finally hands the AllocateCondition text to
        /// currentValues.ToggleDialog for categories above a threshold.
        /// </summary>
        protected internal override void SplitBookmark()
        {
            string ident = OpenVector();
            double num = FormatControl();
            // Exact equality on doubles: a height that differs from this value only by rounding
            // does not trigger the early return.
            if (num == QueueHelper.ToggleAssistant(1332661)) {
                return ;
            }
            // Defaults used by the final ToggleDialog call unless the categoryID test below
            // replaces them with measured values.
            double num2 = QueueHelper.ToggleAssistant(1332669);
            double num3 = QueueHelper.ToggleAssistant(1332677);
            double y = UnregisterEditor;
            double x = HideStub;
            double num4 = propStoreCache + CheckAction * lastCategory;
            string ident2 = AllocateCondition();
            if ((int)categoryID > (int)QueueHelper.SearchFile(1332685)) {
                // Replaces the defaults with fontCount's measurement of ident2 and its
                // SaveConnection value.
                num2 = fontCount.DisconnectBitmap(ident2);
                num3 = fontCount.SaveConnection;
            }
            if (userDataCount != null) {
                currentValues.RebuildToolbar(pathDisposed, propStoreCache, x, y, userDataCount);
            }
            // Moves y by the same scaled amount FormatControl adds to previousLog, so both use one
            // offset.
            y = y - (CheckAction + ExitPackage) * lastCategory;
            if ((int)categoryID > (int)QueueHelper.SearchFile(1332689)) {
                // The outer test picks one of two categories (or a SearchFile value). The inner
                // test then adds num3 and a fixed gap to the x position only for one exact
                // category.
                if (((int)categoryID == QueueHelper.SearchFile(1332693) ? QueueHelper.SearchFile(1332701) : ((int)categoryID == QueueHelper.SearchFile(1332697) ? 1 : 0)) != 0) {
                    if ((int)categoryID == QueueHelper.SearchFile(1332705)) {
                        num4 = num4 + num3 + QueueHelper.ToggleAssistant(1332709);
                    }
                }
            }
            double num5 = pathDisposed + SortBitmap * lastCategory;
            // Each pass draws one element at num4 and then advances num4 by a ToggleAssistant step
            // scaled by lastCategory. With a step of 1 and an 8-character ident there are eight
            // calls.
            for (int i = QueueHelper.SearchFile(1332717); i < ident.Length; i += QueueHelper.SearchFile(1332729)) {
                currentValues.RebuildToolbar(num5, num4, previousLog, lastCategory, lockAvailable);
                num4 += QueueHelper.ToggleAssistant(1332721) * lastCategory;
            }
            if ((int)categoryID > (int)QueueHelper.SearchFile(1332733)) {
                // Chooses one of two TemplateContext values from categoryID.
                TemplateContext templateContext = ((TemplateContext)(((int)categoryID == QueueHelper.SearchFile(1332737) || (int)categoryID == QueueHelper.SearchFile(1332741)) ? QueueHelper.SearchFile(1332749) : QueueHelper.SearchFile(1332745)));
                // Recomputes the start x instead of passing num4, because the loop has already
                // advanced num4 past the drawn elements.
                currentValues.ToggleDialog(ident2, fontCount, pathDisposed, propStoreCache + CheckAction * lastCategory, num, y, num2, templateContext, messageHandle, userDataCount);
            }
        }

        /// <summary>
        /// Returns one repeated character whose length is the input length minus a SearchFile
        /// amount. For a 12-character input and an amount k the length is 12 − k. PadLeft throws
        /// ArgumentOutOfRangeException if the difference is negative.
        /// </summary>
        protected override string ExtractOptions(string keywordsID)
        {
            return "".PadLeft(keywordsID.Length - QueueHelper.SearchFile(1332753), ((char)(QueueHelper.SearchFile(1332757))));
        }
    }
    
    public class NodeProvider : OutlineConverter
    {
        public NodeProvider()
        {
        }

        public NodeProvider(string keywordsID) :
                base(keywordsID)
        {
        }

        /// <summary>
        /// Runs the OutlineConverter setup first, then sets childNode, a two-slot versionSet and
        /// two flags.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();
            childNode = LineManager.ExtractControl(369883);
            versionSet = new int[QueueHelper.SearchFile(1332761)];
            versionSet[QueueHelper.SearchFile(1332765)] = QueueHelper.SearchFile(1332769);
            versionSet[QueueHelper.SearchFile(1332773)] = QueueHelper.SearchFile(1332777);
            timerMap = QueueHelper.SearchFile(1332781) != 0;
            captionDisposed = QueueHelper.SearchFile(1332785) != 0;
        }

        /// <summary>
        /// Splits the text from UnregisterActivator into slices with the same ExtractControl
        /// separator between them. Text starting with a given prefix gets six slices and other text
        /// gets eight. The last slice takes the remainder. Each Substring throws if the text is
        /// shorter than its start and length need.
        /// </summary>
        protected override string AllocateCondition()
        {
            string text = UnregisterActivator();
            if (text.StartsWith(LineManager.ExtractControl(370818))) {
                string[] parts = new string[QueueHelper.SearchFile(1332789)];
                parts[QueueHelper.SearchFile(1332793)] = text.Substring(QueueHelper.SearchFile(1332797), QueueHelper.SearchFile(1332801));
                parts[QueueHelper.SearchFile(1332805)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332809)] = text.Substring(QueueHelper.SearchFile(1332813), QueueHelper.SearchFile(1332817));
                parts[QueueHelper.SearchFile(1332821)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332825)] = text.Substring(QueueHelper.SearchFile(1332829), QueueHelper.SearchFile(1332833));
                parts[QueueHelper.SearchFile(1332837)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332841)] = text.Substring(QueueHelper.SearchFile(1332845), QueueHelper.SearchFile(1332849));
                parts[QueueHelper.SearchFile(1332853)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332857)] = text.Substring(QueueHelper.SearchFile(1332861), QueueHelper.SearchFile(1332865));
                parts[QueueHelper.SearchFile(1332869)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332873)] = text.Substring(QueueHelper.SearchFile(1332877));
                return string.Concat(parts);
            } else {
                string[] parts = new string[QueueHelper.SearchFile(1332881)];
                parts[QueueHelper.SearchFile(1332885)] = text.Substring(QueueHelper.SearchFile(1332889), QueueHelper.SearchFile(1332893));
                parts[QueueHelper.SearchFile(1332897)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332901)] = text.Substring(QueueHelper.SearchFile(1332905), QueueHelper.SearchFile(1332909));
                parts[QueueHelper.SearchFile(1332913)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332917)] = text.Substring(QueueHelper.SearchFile(1332921), QueueHelper.SearchFile(1332925));
                parts[QueueHelper.SearchFile(1332929)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332933)] = text.Substring(QueueHelper.SearchFile(1332937), QueueHelper.SearchFile(1332941));
                parts[QueueHelper.SearchFile(1332945)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332949)] = text.Substring(QueueHelper.SearchFile(1332953), QueueHelper.SearchFile(1332957));
                parts[QueueHelper.SearchFile(1332961)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332965)] = text.Substring(QueueHelper.SearchFile(1332969), QueueHelper.SearchFile(1332973));
                parts[QueueHelper.SearchFile(1332977)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332981)] = text.Substring(QueueHelper.SearchFile(1332985), QueueHelper.SearchFile(1332989));
                parts[QueueHelper.SearchFile(1332993)] = LineManager.ExtractControl(1317);
                parts[QueueHelper.SearchFile(1332997)] = text.Substring(QueueHelper.SearchFile(1333001));
                return string.Concat(parts);
            }
        }

        /// <summary>
        /// Strips an optional prefix from a copy of sessionCount. It sums character offsets into
        /// num, but positions that meet the index test are multiplied by a weight into num2
        /// instead. The complement of (num + num2) modulo a divisor becomes one character appended
        /// to the original sessionCount, so the prefix is kept in the returned string.
        /// </summary>
        protected internal override string UnregisterActivator()
        {
            string text = sessionCount;
            if (text.StartsWith(LineManager.ExtractControl(370823))) {
                text = text.Substring(QueueHelper.SearchFile(1333005));
            }
            int num = QueueHelper.SearchFile(1333009);
            int num2 = QueueHelper.SearchFile(1333013);
            int length = text.Length;
            for (int i = QueueHelper.SearchFile(1333017); i < length; i += QueueHelper.SearchFile(1333041)) {
                if (i % QueueHelper.SearchFile(1333021) == QueueHelper.SearchFile(1333025)) {
                    // Weighted positions go into num2 and all others into num, so the result
                    // depends on where each character sits, not only on which characters appear.
                    num2 += QueueHelper.SearchFile(1333029) * (text[i] - QueueHelper.SearchFile(1333033));
                } else {
                    num += text[i] - QueueHelper.SearchFile(1333037);
                }
            }
            int num3 = (num + num2) % QueueHelper.SearchFile(1333045);
            // The second modulo keeps a non-negative difference below the divisor. It matters when
            // the first remainder is 0 and the subtraction would otherwise reach the divisor
            // itself.
            num3 = (QueueHelper.SearchFile(1333049) - num3) % QueueHelper.SearchFile(1333045);
            return sessionCount + ((char)(num3 + QueueHelper.SearchFile(1333053))).ToString();
        }

        /// <summary>
        /// Joins five parts in the order their indices give: an optional leading guard, a fixed run
        /// of one character, ExtractOptions applied to the text with its appended character, one
        /// character from DeleteProject (or nothing when it returns null), and an optional trailing
        /// guard.
        /// </summary>
        protected override string OpenVector()
        {
            string text = syncObjectCache && previousQuery != 0 ? new string(previousQuery, QueueHelper.SearchFile(1333057)) : "";
            string text2 = syncObjectCache && timerInstance != 0 ? new string(timerInstance, QueueHelper.SearchFile(1333061)) : "";
            string text3 = new string(((char)(QueueHelper.SearchFile(1333065))), QueueHelper.SearchFile(1333069));
            char[] array = DeleteProject();
            string ident = UnregisterActivator();
            string[] parts = new string[QueueHelper.SearchFile(1333073)];
            parts[QueueHelper.SearchFile(1333077)] = text;
            parts[QueueHelper.SearchFile(1333081)] = text3;
            parts[QueueHelper.SearchFile(1333085)] = ExtractOptions(ident);
            // The null check lets DeleteProject return null, in which case this part is empty.
            parts[QueueHelper.SearchFile(1333089)] = array == null ? "" : array[QueueHelper.SearchFile(1333093)].ToString();
            parts[QueueHelper.SearchFile(1333097)] = text2;
            string text4 = string.Concat(parts);
            return text4;
        }
    }
    
    public class PcitureStack : MethodSerializer
    {
        /// <summary>
        /// Backing value for FormatTextFile. It starts at 0.0 because the constructor does not set
        /// it.
        /// </summary>
        private double keywordsID;
        
        public PcitureStack(ActionType keywordsID) :
                base(keywordsID)
        {
        }
        
        public double FormatTextFile
        {
            get
            {
                return keywordsID;
            }
            set
            {
                // Values above the upper bound always throw. Values below the lower bound throw
                // only when a SearchFile value is non-zero. NaN fails both comparisons and is
                // accepted.
                if ((value < QueueHelper.ToggleAssistant(1333101) ? QueueHelper.SearchFile(1333117) : (value > QueueHelper.ToggleAssistant(1333109) ? 1 : 0)) != 0) {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(345228), LineManager.ExtractControl(370830));
                }
                keywordsID = value;
            }
        }
        
        /// <summary>
        /// A null argument or one of another type returns a SearchFile value. A NavigateAssembly
        /// mismatch is detected by comparing its 0 or 1 result with a SearchFile value. Otherwise
        /// instances are equal when their doubles compare equal, so two instances holding NaN
        /// compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            PcitureStack selectionStack = obj as PcitureStack;
            if (selectionStack == null) {
                return QueueHelper.SearchFile(1333121) != 0;
            }
            if ((NavigateAssembly.Equals(selectionStack.NavigateAssembly) ? 1 : 0) == QueueHelper.SearchFile(1333125)) {
                return QueueHelper.SearchFile(1333129) != 0;
            }
            return (selectionStack.FormatTextFile == FormatTextFile);
        }
        
        /// <summary>
        /// Hashes only the stored double. Instances that Equals accepts hold equal values and so
        /// share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return keywordsID.GetHashCode();
        }
        
        /// <summary>
        /// Copies through the FormatTextFile setter, so the range check runs again on the copy.
        /// </summary>
        public override MethodSerializer ResolvePane()
        {
            // The as cast passes null to the constructor when NavigateAssembly is not an
            // ActionType.
            PcitureStack selectionStack = new PcitureStack(NavigateAssembly as ActionType);
            selectionStack.FormatTextFile = FormatTextFile;
            return selectionStack;
        }
        
        /// <summary>
        /// Writes the stored value into the caller's array at windowAvailable, which must be a
        /// valid index or the assignment throws, and returns a SearchFile value.
        /// </summary>
        internal override int OpenOutline(double[] keywordsID, int windowAvailable)
        {
            keywordsID[windowAvailable] = this.keywordsID;
            return QueueHelper.SearchFile(1333133);
        }
    }
}
