/*
 * Represents one standard font and produces its font dictionary and metrics from fixed tables in
 * PluginService. The constructors and the DisableAddin setter store the font number and size,
 * build the dictionary with ToggleMenu, and then call LoadConnection. LoadConnection walks that
 * dictionary back down to its descriptor and builds a ConnectionLoader from the entries it finds
 * there. The text methods use UncheckDevice widths scaled by the font size. UncheckTextFile finds
 * where a line must break. AllocateNode and EnableWindow encode each character code into a
 * formatted string and convert it to bytes; EnableWindow also inserts spacing at each gap
 * character so the text fills a given width.
 */
using System;
using System.Globalization;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// SymbolList class to manage a standard font.
    /// </summary>
    public class SymbolList : OptionsTree
    {
        #region Declarations

        /// <summary>
        /// Font number used to pick entries from the PluginService tables in ToggleMenu and
        /// IncreaseForm.
        /// </summary>
        private BuiltInFontNumber keywordsID;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolList" /> class.
        /// </summary>
        /// <param name="keywordsID">The font.</param>
        /// <param name="windowAvailable">The font size.</param>
        internal SymbolList(IconSite keywordsID, double windowAvailable)
        {
            int value = (int)keywordsID;
            // An IconSite value is mapped to an BuiltInFontNumber by subtracting a fixed offset. The two
            // enumerations must keep their members in matching order for this to hold.
            this.keywordsID = (BuiltInFontNumber)(value - QueueHelper.SearchFile(1382865));

            // The size is stored before ToggleMenu and LoadConnection run; width scaling and
            // IncreaseForm read it later.
            SaveConnection = windowAvailable;
            // The dictionary has to exist before LoadConnection, because LoadConnection reads
            // descriptor entries back out of it.
            activePropStore = ToggleMenu();
            LoadConnection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolList" /> class.
        /// </summary>
        /// <param name="keywordsID">The font.</param>
        /// <param name="windowAvailable">The font size.</param>
        internal SymbolList(BuiltInFontNumber keywordsID, double windowAvailable)
        {
            // Same order as the other constructor, just without the offset mapping.
            this.keywordsID = keywordsID;
            SaveConnection = windowAvailable;
            activePropStore = ToggleMenu();
            LoadConnection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolList" /> class.
        /// </summary>
        /// <param name="keywordsID">The font dictionary.</param>
        internal SymbolList(PdfDictionary keywordsID)
        {
            // The caller's dictionary is used as is, so keywordsID stays at its default value and
            // no size is assigned here; LoadConnection still reads the metrics from the
            // dictionary.
            activePropStore = keywordsID;
            LoadConnection();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        internal BuiltInFontNumber DisableAddin
        {
            get { return keywordsID; }
            set
            {
                // Compares whether the new value equals the current one with a fixed flag value
                // from the table, and returns without rebuilding on one of the two outcomes.
                if ((value == keywordsID ? 1 : 0) != QueueHelper.SearchFile(1382387))
                    return;

                // The font number is updated first, then the dictionary is rebuilt and the metrics
                // reloaded, in the same order as the constructors.
                keywordsID = value;
                activePropStore = ToggleMenu();
                LoadConnection();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the width of the specified character.
        /// </summary>
        /// <param name="keywordsID">The character.</param>
        /// <returns>
        /// The width.
        /// </returns>
        public override double BuildDevice(char keywordsID)
        {
            // The overridable width query goes through UncheckDevice, so every width in this class
            // comes from there.
            return UncheckDevice(keywordsID);
        }

        /// <summary>
        /// Returns the width of the specified character.
        /// </summary>
        /// <param name="keywordsID">The character.</param>
        /// <returns>
        /// The width.
        /// </returns>
        internal double UncheckDevice(char keywordsID)
        {
            // Widths do not vary per glyph: codes below a fixed threshold get one width and all
            // other codes get a second width.
            if (keywordsID < QueueHelper.SearchFile(1382391))
            {
                return QueueHelper.ToggleAssistant(1382395);
            }
            return QueueHelper.ToggleAssistant(1382403);
        }

        /// <summary>
        /// Creates the font dictionary.
        /// </summary>
        /// <returns>
        /// The font dictionary.
        /// </returns>
        private ReferenceManager ToggleMenu()
        {
            // The integer division groups consecutive font numbers into rows: with divisor d,
            // numbers k*d through k*d+d-1 all read row k of each table, while the base name still
            // uses the full number.
            int value = (int)keywordsID;
            int index = value / QueueHelper.SearchFile(1382411);
            PdfDictionary editMap = new PdfDictionary();
            // This sub-dictionary is nested into the descriptor below under currentSyncObject.
            editMap[AspectSettings.namePosition] = new SolutionService(PluginService.windowAvailable[index][QueueHelper.SearchFile(1382415)]);
            // Descriptor entries are filled from row index of the PluginService tables, with the
            // metrics taken from fixed columns of urlCollection.
            ReferenceManager obsoleteMemento = new ReferenceManager();
            obsoleteMemento[AspectSettings.dataCount] = AspectSettings.nextName;
            obsoleteMemento[AspectSettings.lockList] = new GroupEditor(PluginService.keywordsID[value]);
            obsoleteMemento[AspectSettings.namesEnabled] = new PdfNumber((double)PluginService.previousLock[index]);
            // nextId is written as a PdfString, so LoadConnection reaches this dictionary through
            // its string-splitting branch.
            obsoleteMemento[AspectSettings.nextId] = new PdfString(PluginService.uriSet[index]);
            obsoleteMemento[AspectSettings.pathAvailable] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382419)]);
            obsoleteMemento[AspectSettings.parentWindow] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382423)]);
            obsoleteMemento[AspectSettings.versionToken] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382427)]);
            obsoleteMemento[AspectSettings.activeUrl] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382431)]);
            obsoleteMemento[AspectSettings.fontPosition] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382435)]);
            obsoleteMemento[AspectSettings.wrapperInstance] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382439)]);
            obsoleteMemento[AspectSettings.valuesInstance] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382443)]);
            obsoleteMemento[AspectSettings.namesDisposed] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382447)]);
            obsoleteMemento[AspectSettings.syncObject] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382451)]);
            obsoleteMemento[AspectSettings.activeFont] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382455)]);
            obsoleteMemento[AspectSettings.firstQuery] = new PdfNumber(PluginService.urlCollection[index][QueueHelper.SearchFile(1382459)]);
            obsoleteMemento[AspectSettings.currentSyncObject] = editMap;
            // Second sub-dictionary, nested into the descendant dictionary below under
            // currentData.
            PdfDictionary groupTable = new PdfDictionary();
            groupTable[AspectSettings.fontSet] = new SolutionService(PluginService.windowAvailable[index][QueueHelper.SearchFile(1382463)]);
            groupTable[AspectSettings.nextLine] = new SolutionService(PluginService.windowAvailable[index][QueueHelper.SearchFile(1382467)]);
            groupTable[AspectSettings.lastQuery] = new PdfString(PluginService.windowAvailable[index][QueueHelper.SearchFile(1382471)]);
            // The descendant dictionary links groupTable and, under nextName, the descriptor built
            // above.
            ReferenceManager returnValue = new ReferenceManager();
            ((ReferenceManager)returnValue)[AspectSettings.dataCount] = AspectSettings.addressInstance;
            ((ReferenceManager)returnValue)[AspectSettings.logDisposed] = AspectSettings.categoryInitialized;
            ((ReferenceManager)returnValue)[AspectSettings.rootOptions] = new GroupEditor(PluginService.keywordsID[value]);
            ((ReferenceManager)returnValue)[AspectSettings.currentData] = groupTable;
            ((ReferenceManager)returnValue)[AspectSettings.nextName] = obsoleteMemento;
            ((ReferenceManager)returnValue)[AspectSettings.firstSyncObject] = new PdfString(PluginService.lastHandler[index]);
            ((ReferenceManager)returnValue)[AspectSettings.syncObjectCount] = new PdfNumber(QueueHelper.ToggleAssistant(1382475));
            // The top-level dictionary returned here holds the descendant dictionary as the only
            // element of its queryAvailable array; LoadConnection follows exactly this path:
            // queryAvailable, then the element at a fixed index, then nextName.
            ReferenceManager snapshotDescriptor = new ReferenceManager();
            snapshotDescriptor[AspectSettings.dataCount] = AspectSettings.addressInstance;
            snapshotDescriptor[AspectSettings.logDisposed] = AspectSettings.namesHeader;
            snapshotDescriptor[AspectSettings.currentNode] = new GroupEditor(PluginService.firstCategory[index]);
            snapshotDescriptor[AspectSettings.rootOptions] = new GroupEditor(PluginService.keywordsID[value]);
            PdfArray snapshotCondition = new PdfArray();
            snapshotCondition.CheckDeployment(returnValue);
            snapshotDescriptor[AspectSettings.queryAvailable] = snapshotCondition;

            return snapshotDescriptor;
        }

        /// <summary>
        /// Loads the font metrics from the font dictionary.
        /// </summary>
        private void LoadConnection()
        {
            // The lookups are chained casts with no null checks, so the dictionary must have this
            // shape before the method is called.
            PdfArray symbolDescriptor = TestNetwork[AspectSettings.queryAvailable] as PdfArray;
            PdfDictionary symbolCondition = symbolDescriptor[QueueHelper.SearchFile(1382483)] as PdfDictionary;
            PdfDictionary descriptor = symbolCondition[AspectSettings.nextName] as PdfDictionary;
            // The name entry defaults to the ExtractControl(2002) text when it is absent; leading
            // characters are dropped, and the rest goes through ToolboxSettings.BuildFile.
            string value = ToolboxSettings.BuildFile(descriptor.BuildEmulator(LineManager.ExtractControl(405681), LineManager.ExtractControl(2002)).Substring(QueueHelper.SearchFile(1382487)));
            PdfArray collection = descriptor[AspectSettings.nextId] as PdfArray;
            // The entry may already be an array; otherwise a string of separated numbers is parsed
            // into one.
            if (collection == null)
            {
                PdfString stringCollection = descriptor[AspectSettings.nextId] as PdfString;
                if (stringCollection != null)
                {
                    char[] separators = new char[QueueHelper.SearchFile(1382491)];
                    QueueHelper.BuildFile(separators, 1382495);
                    // Separators come from the QueueHelper table, and the split options are cast
                    // from a table value.
                    string[] tokens = stringCollection.EditPage.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(1382502));
                    // A string with a different token count is ignored, so collection stays null
                    // and the defaults below are used.
                    if (tokens.Length == QueueHelper.SearchFile(1382506))
                    {
                        collection = new PdfArray();
                        double node = QueueHelper.ToggleAssistant(1382510);
                        for (int i = QueueHelper.SearchFile(1382518); i < tokens.Length; i += QueueHelper.SearchFile(1382526))
                        {
                            // The return value is ignored; on a failed parse TryParse sets node to
                            // 0, so a bad token becomes 0 in the array.
                            double.TryParse(tokens[i], (NumberStyles)QueueHelper.SearchFile(1382522), CultureInfo.InvariantCulture, out node);
                            collection.CheckDeployment(new PdfNumber(node));
                        }
                    }
                }
            }
            if (collection == null)
            {
                // Fallback used when the entry is missing or could not be parsed: an array of
                // fixed length with two positions set from the table.
                double[] defaults = new double[QueueHelper.SearchFile(1382530)];
                defaults[QueueHelper.SearchFile(1382534)] = QueueHelper.ToggleAssistant(1382538);
                defaults[QueueHelper.SearchFile(1382546)] = QueueHelper.ToggleAssistant(1382550);
                collection = new PdfArray(defaults);
            }
            // Each metric is read with its own fallback value, so a descriptor lacking any of
            // these nine entries still loads.
            double red = descriptor.EnableSelection(LineManager.ExtractControl(405700), QueueHelper.ToggleAssistant(1382558));
            double green = descriptor.EnableSelection(LineManager.ExtractControl(405715), QueueHelper.ToggleAssistant(1382566));
            double blue = descriptor.EnableSelection(LineManager.ExtractControl(405732), QueueHelper.ToggleAssistant(1382574));
            double dark = descriptor.EnableSelection(LineManager.ExtractControl(405749), QueueHelper.ToggleAssistant(1382582));
            double light = descriptor.EnableSelection(LineManager.ExtractControl(405770), QueueHelper.ToggleAssistant(1382590));
            double x = descriptor.EnableSelection(LineManager.ExtractControl(405787), QueueHelper.ToggleAssistant(1382598));
            double y = descriptor.EnableSelection(LineManager.ExtractControl(405800), QueueHelper.ToggleAssistant(1382606));
            double fontDim = descriptor.EnableSelection(LineManager.ExtractControl(405813), QueueHelper.ToggleAssistant(1382614));
            double fontDark = descriptor.EnableSelection(LineManager.ExtractControl(405832), QueueHelper.ToggleAssistant(1382622));
            // The ConnectionLoader replaces any earlier one, so after a font change the metrics
            // reflect the rebuilt dictionary.
            nextUrl = new ConnectionLoader(value, red, green, blue, dark, light, x, y, fontDim, fontDark, collection.IncreaseDomain());
        }

        /// <summary>
        /// Gets the scaled metric of the font.
        /// </summary>
        internal override double IncreaseForm
        {
            get
            {
                int value = (int)keywordsID;
                int index = value / QueueHelper.SearchFile(1382630);
                // A table value in font units is scaled to the current size: for a size of 12 it
                // returns 12 times the urlCollection entry for this font's row, divided by the
                // fixed divisor.
                return SaveConnection * PluginService.urlCollection[index][QueueHelper.SearchFile(1382634)] / QueueHelper.ToggleAssistant(1382638);

            }
        }

        /// <summary>
        /// Gets the font size.
        /// </summary>
        internal override double SaveComponent
        {
            get { return SaveConnection; }
        }

        internal override bool NavigateAssembly
        {
            // Constant answer from the table; it does not depend on the font.
            get { return QueueHelper.SearchFile(1382646) != 0; }
        }

        /// <summary>
        /// Measures the specified text to find where it has to be broken.
        /// </summary>
        /// <param name="keywordsID">The text to measure.</param>
        /// <param name="windowAvailable">The available width.</param>
        /// <param name="firstCategory">The drawing state.</param>
        /// <returns>
        /// The index of the character where the text is broken.
        /// </returns>
        protected internal override int UncheckTextFile(string keywordsID, double windowAvailable, DriveTable firstCategory)
        {
            int value = keywordsID.Length;
            // The counters start at fixed table values: index walks the text, indicator remembers
            // the last break-candidate character, extended marks a hard stop, and position2 adds
            // up the width used so far.
            int index = QueueHelper.SearchFile(1382650);
            int position = QueueHelper.SearchFile(1382654);
            int indicator = QueueHelper.SearchFile(1382658);
            int extended = QueueHelper.SearchFile(1382662);
            double charWidth;
            double position2 = QueueHelper.ToggleAssistant(1382666);
            int result = QueueHelper.SearchFile(1382674);
            // Characters searched for at the fallback below when no earlier break candidate was
            // found.
            char[] left = new char[QueueHelper.SearchFile(1382678)];
            QueueHelper.BuildFile(left, 1382682);

            //Walk through the text.
            while (true)
            {
                //Stop at the end of the text.
                if ((index < value ? 1 : 0) == QueueHelper.SearchFile(1382689))
                {
                    break;
                }
                position = index;
                // Remembers the latest occurrence of this character as a place where the line may
                // be broken.
                if (keywordsID[index] == QueueHelper.SearchFile(1382693))
                {
                    indicator = index;
                }
                // Either of these two characters ends the line here, whatever width is left.
                if (keywordsID[index] == QueueHelper.SearchFile(1382697) || keywordsID[index] == QueueHelper.SearchFile(1382701))
                {
                    extended = index;
                    break;
                }
                //Stop if the next width is greater than the available width.
                charWidth = BuildDevice(keywordsID[index]) * SaveConnection / QueueHelper.ToggleAssistant(1382709);
                // The loop stops before the character that would overflow, so position2 never
                // exceeds windowAvailable.
                if (position2 + charWidth > windowAvailable)
                {
                    break;
                }
                position2 += charWidth;
                index += QueueHelper.SearchFile(1382717);
            }
            //Compute the break position.
            if (extended == index)
            {
                // After a hard stop the break is placed past that character, so the stop character
                // belongs to the current line.
                result = extended + QueueHelper.SearchFile(1382725);
            }
            else
            {
                // When the walk reached the end of the text, index equals value and the whole
                // remainder fits.
                if (position == index || index == value)
                {
                    result = index;
                }
                else
                {
                    if (position == QueueHelper.SearchFile(1382733))
                    {
                        if (indicator == QueueHelper.SearchFile(1382737))
                        {
                            // Searches forward from indicator for any of the left characters; if
                            // none is found, the whole text is returned.
                            int ready = keywordsID.IndexOfAny(left, indicator);
                            //Return all of the text.
                            if (ready == QueueHelper.SearchFile(1382741))
                            {
                                result = keywordsID.Length;
                            }
                            else
                            {
                                result = ready + QueueHelper.SearchFile(1382745);
                            }
                        }
                        else
                        {
                            // Breaks just after the last remembered break-candidate character.
                            result = indicator + QueueHelper.SearchFile(1382749);
                        }
                    }
                    else
                    {
                        // Breaks relative to the last position that was examined.
                        result = position + QueueHelper.SearchFile(1382753);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Encodes the specified text for drawing.
        /// </summary>
        /// <param name="keywordsID">The text to draw.</param>
        /// <param name="windowAvailable">The flag passed by the caller.</param>
        /// <returns>
        /// The encoded text.
        /// </returns>
        internal override byte[] AllocateNode(string keywordsID, bool windowAvailable)
        {
            // The output is wrapped in the ExtractControl(24597) and ExtractControl(24600) texts,
            // and each character is written in between.
            StringBuilder versionWrapper = new StringBuilder(LineManager.ExtractControl(24597));
            byte[] returnValue;
            for (int i = QueueHelper.SearchFile(1382757); i < keywordsID.Length; i += QueueHelper.SearchFile(1382785))
            {
                int value = keywordsID[i];
                // The character code is split into a shifted-and-masked high part and a masked low
                // part, and both parts are given to the format pattern.
                versionWrapper.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (value >> QueueHelper.SearchFile(1382769)) & QueueHelper.SearchFile(1382773), value & QueueHelper.SearchFile(1382781));
            }
            versionWrapper.Append(LineManager.ExtractControl(24600));
            // The assembled string becomes the returned bytes through
            // StreamInfo.SortEmulator.ResolvePane.
            returnValue = StreamInfo.SortEmulator.ResolvePane(versionWrapper.ToString());
            return returnValue;
        }

        /// <summary>
        /// Encodes the specified text for drawing, spreading the remaining width over the word gaps.
        /// </summary>
        /// <param name="keywordsID">The text to draw.</param>
        /// <param name="windowAvailable">The available width.</param>
        /// <param name="firstCategory">The flag passed by the caller.</param>
        /// <returns>
        /// The encoded text.
        /// </returns>
        internal override byte[] EnableWindow(string keywordsID, double windowAvailable, bool firstCategory)
        {
            byte[] returnValue = null;
            //Count the word gaps.
            int count = QueueHelper.SearchFile(1382789);
            // Counts the gap characters; their number divides the leftover width below.
            for (int i = QueueHelper.SearchFile(1382793); i < keywordsID.Length; i += QueueHelper.SearchFile(1382805))
            {
                if (keywordsID[i] == QueueHelper.SearchFile(1382797))
                {
                    count += QueueHelper.SearchFile(1382801);
                }
            }
            string keyword = string.Empty;
            //Compute the extra space per gap.
            if (count > QueueHelper.SearchFile(1382809))
            {
                // The leftover width is shared evenly over the gaps and divided by the font size:
                // with a width of 100, a DisconnectBitmap result of 80, 4 gaps and a size of 10,
                // it gives the fixed factor times 0.5.
                double editNode = QueueHelper.ToggleAssistant(1382813) * (windowAvailable - DisconnectBitmap(keywordsID)) / count / SaveConnection;
                // With no gaps, keyword stays empty, so appending it below adds nothing and the
                // text is encoded as in AllocateNode.
                keyword = string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(405880), editNode);
            }
            StringBuilder versionWrapper = new StringBuilder(LineManager.ExtractControl(24597));
            for (int i = QueueHelper.SearchFile(1382829); i < keywordsID.Length; i += QueueHelper.SearchFile(1382861))
            {
                if (keywordsID[i] == QueueHelper.SearchFile(1382833))
                {
                    // The spacing text goes in before each gap character, and then the character
                    // itself is encoded as usual.
                    versionWrapper.Append(keyword);
                }
                int is32BitValue = keywordsID[i];
                versionWrapper.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (is32BitValue >> QueueHelper.SearchFile(1382845)) & QueueHelper.SearchFile(1382849), is32BitValue & QueueHelper.SearchFile(1382857));
            }
            versionWrapper.Append(LineManager.ExtractControl(24600));
            returnValue = StreamInfo.SortEmulator.ResolvePane(versionWrapper.ToString());
            return returnValue;
        }

        #endregion
    }
}
