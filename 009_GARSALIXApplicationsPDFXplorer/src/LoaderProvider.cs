namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Class for domain.
    /// </summary>
    internal class PcitureSettings : DomainContext
    {
        /// <summary>
        /// Информация о сети, которую описывает данный домен.
        /// </summary>
        private PluginProvider timerID = null;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        internal PcitureSettings()
        {

        }

        /// <summary>
        /// Информация о сети, которую описывает данный домен.
        /// </summary>
        internal PluginProvider DisposeNetwork
        {
            get { return this.timerID; }
        }

        /// <summary>
        /// Статический конструктор класса.
        /// Десериализация объекта.
        /// </summary>
        /// <param name="requestorID">Входной поток.</param>
        /// <returns>Объект домена.</returns>
        internal static PcitureSettings SortToolbox(Stream requestorID)
        {
            // The start position is kept because the network description offset read below is
            // relative to it.
            long l = requestorID.Position;

            //// Header

            PcitureSettings result = new PcitureSettings();  // Объект описания домена.
            result.lastWindow = ViewFactory.BatchBuildDomain(requestorID, ref result.logToken);  // Длина заголовка + размер самого большого элемента в описании домена.

            //// Network description

            ushort optionsUri = ViewFactory.AllocateOptions(requestorID, ref result.logToken);  // Смещение\размер описания цепей (если есть).
            result.containerList = ViewFactory.BatchBuildDomain(requestorID, ref result.logToken);  // Tiers + флаги, резерв.

            // The flags just read decide which optional fields UpdateToolbar consumes, so this
            // call must come directly after them.
            result.timerID = PluginProvider.UpdateToolbar(requestorID, result.containerList);

            if (optionsUri > SharedMap.AllocateProcess)
            {
                // An offset not above SharedMap.AllocateProcess means there is no network
                // description.
                requestorID.Seek(l + optionsUri, SeekOrigin.Begin);
                result.filterAvailable = BuilderDesigner.UpdateXmlFile(requestorID);
            }

            return result;
        }

        /// <summary>
        /// Информация о домене в текстовом формате.
        /// </summary>
        /// <returns>Информация о домене в текстовом формате.</returns>
        public override string ToString()
        {
            return LineManager.ExtractControl(495583);
        }
    }

    /// <summary>
    /// Class for header specification.
    /// </summary>
    internal class PluginProvider : ViewFactory
    {
        /// <summary>
        /// Info about header.
        /// </summary>
        private short lastWindow;

        internal const short reasonAvailable = 1;  // 0x0001,

        /// <summary>
        /// Network has container.
        /// </summary>
        internal const short childSyncObject = 2;  // 0x0002

        /// <summary>
        /// Number of contained tiers.
        /// </summary>
        internal const short categoryLength = 4;  // 0x0004

        /// <summary>
        /// Length of one tier's size\offset record.
        /// </summary>
        internal const short propStoreLength = 8;  // 0x0008

        /// <summary>
        /// Network has default level (may be inside).
        /// </summary>
        internal const short cancelID = 16;  // 0x0010

        /// <summary>
        /// Network has units container.
        /// </summary>
        internal const short nextColor = 32;  // 0x0020

        /// <summary>
        /// Network has cells-of-words container.
        /// </summary>
        internal const short previousSession = 64;  // 0x0040

        /// <summary>
        /// Network has values container.
        /// </summary>
        internal const short previousValues = 128;  // 0x0080

        /// <summary>
        /// Info about container.
        /// </summary>
        private short containerInstance;

        /// <summary>
        /// Info about level.
        /// </summary>
        private short nameAvailable;

        /// <summary>
        /// Info about units container.
        /// </summary>
        private short queryAvailable;

        /// <summary>
        /// Info about cells-of-words container.
        /// </summary>
        private short versionToken;

        /// <summary>
        /// Size\offset of units.
        /// </summary>
        private ushort fontCache;

        /// <summary>
        /// Info about values container.
        /// </summary>
        private ushort generatorDisposed;

        /// <summary>
        /// Size\offset of values.
        /// </summary>
        private ushort valuesToken;

        /// <summary>
        /// Size\offset of attributes.
        /// </summary>
        private ushort filterLength;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public PluginProvider()
        {
        }

        /// <summary>
        /// Описание оболочки.
        /// </summary>
        internal short OrderControl
        { get { return this.lastWindow; } }

        /// <summary>
        /// Описание контейнера цепей.
        /// </summary>
        internal short RemoveXmlFile
        { get { return this.containerInstance; } }

        /// <summary>
        /// Описание уровня цепи по умолчанию.
        /// </summary>
        internal short DisposePage
        { get { return this.nameAvailable; } }

        /// <summary>
        /// Описание контейнера юнитов.
        /// </summary>
        internal short ReplaceMethod
        { get { return this.queryAvailable; } }

        /// <summary>
        /// Описание контейнера для слов.
        /// </summary>
        internal short AllocateEmulator
        { get { return this.versionToken; } }

        /// <summary>
        /// Deserialize header from stream.
        /// </summary>
        /// <param name="requestorID">Stream where layer instance stored.</param>
        /// <param name="windowAvailable">Header's flags.</param>
        /// <returns>Deserialized header object instance.</returns>
        internal static PluginProvider UpdateToolbar(Stream requestorID, short windowAvailable)
        {
            PluginProvider result = new PluginProvider();

            // The flags word was read by the caller and is kept here unchanged.
            result.lastWindow = windowAvailable;

            // Optional fields follow in fixed bit order, each present only when its bit is set.
            // These checks must stay in this order to stay aligned with the stream. Bit 1 adds no
            // field.
            if ((windowAvailable & 2) == 2)
            {
                result.containerInstance = ViewFactory.BatchBuildDomain(requestorID, ref result.logToken);
            }

            if ((windowAvailable & 4) == 4)
            {
                result.nameAvailable = ViewFactory.BatchBuildDomain(requestorID, ref result.logToken);
            }

            if ((windowAvailable & 8) == 8)
            {
                result.queryAvailable = ViewFactory.BatchBuildDomain(requestorID, ref result.logToken);
            }

            if ((windowAvailable & 16) == 16)
            {
                result.versionToken = ViewFactory.BatchBuildDomain(requestorID, ref result.logToken);
            }

            // Fields for bits 32 and up are read as unsigned values, and those for bits 2 to 16 as
            // signed ones.
            if ((windowAvailable & 32) == 32)
            {
                result.fontCache = ViewFactory.AllocateOptions(requestorID, ref result.logToken);
            }

            if ((windowAvailable & 64) == 64)
            {
                result.generatorDisposed = ViewFactory.AllocateOptions(requestorID, ref result.logToken);
            }

            if ((windowAvailable & 128) == 128)
            {
                result.valuesToken = ViewFactory.AllocateOptions(requestorID, ref result.logToken);
            }

            if ((windowAvailable & 128) == 128)
            {
                result.filterLength = ViewFactory.AllocateOptions(requestorID, ref result.logToken);
            }

            return result;
        }
    }

    /// <summary>
    /// Class for "Condition" rule specification.
    /// </summary>
    internal class ConditionProvider : ImageDesigner
    {
        /// <summary>
        /// Info about rule.
        /// </summary>
        private ushort lastWindow;

        /// <summary>
        /// Длина правила *включая* заголовок.
        /// </summary>
        private ushort idToken;

        /// <summary>
        /// Включенная структура расширенного правила.
        /// </summary>
        private BuilderDesigner filterAvailable = null;

        /// <summary>
        /// Args.
        /// </summary>
        private ushort[][] optionsCollection;

        /// <summary>
        /// Конструктор для структуры расширенного правила.
        /// </summary>
        public ConditionProvider()
        {
        }

        /// <summary>
        /// Info about layer.
        /// </summary>
        internal ushort OrderControl
        {
            get { return this.lastWindow; }
            set { this.lastWindow = value; }
        }

        /// <summary>
        /// Length of rule including header.
        /// </summary>
        internal ushort IncreaseConfig
        {
            get { return this.idToken; }
            set { this.idToken = value; }
        }

        /// <summary>
        /// The structure inside for description an extended rule.
        /// </summary>
        internal BuilderDesigner EnableEditor
        {
            get { return this.filterAvailable; }
            set { this.filterAvailable = value; }
        }

        internal ushort[][] UnregisterWindow
        {
            get { return this.optionsCollection; }
            set { this.optionsCollection = value; }
        }

        /// <summary>
        /// Запросить (извлечь) ExternalsCollection.
        /// </summary>
        /// <param name="requestorID">Левая скобка открывающейся группы.</param>
        /// <returns>Информация об извлечении ExternalsCollection.</returns>
        internal override bool AttachMenuItem(int requestorID)
        {
            // Returns false when there is no extension or when its lookup gives -1.
            return ((this.filterAvailable == null || this.filterAvailable.SearchTreeNode(requestorID) == -1) ? false : true);
        }

        /// <summary>
        /// Десериализация приложения.
        /// </summary>
        /// <param name="requestorID">Stream stored application's instance.</param>
        /// <returns>Deserialized application instance.</returns>
        internal static ConditionProvider UpdateXmlFile(Stream requestorID)
        {
            // The start position is captured first because the extension and every argument offset
            // are relative to it.
            long windowAvailable = requestorID.Position;
            ConditionProvider lastHandler = new ConditionProvider();

            lastHandler.lastWindow = ViewFactory.AllocateOptions(requestorID, ref lastHandler.logToken);
            lastHandler.idToken = ViewFactory.AllocateOptions(requestorID, ref lastHandler.logToken);

            // The argument table is a ushort count followed by that many ushort offsets. A zero
            // count yields empty arrays and no seeks.
            ushort options = ViewFactory.AllocateOptions(requestorID, ref lastHandler.logToken);
            ushort[] firstInstance = new ushort[options];
            ViewFactory.HideRegistry(requestorID, firstInstance, ref lastHandler.logToken);

            // Extension

            if (lastHandler.idToken > SharedMap.AllocateProcess)
            {
                // The rule length doubles as the extension offset, so the extension follows the
                // rule body.
                long category = requestorID.Seek(windowAvailable + lastHandler.idToken, SeekOrigin.Begin);
                lastHandler.filterAvailable = BuilderDesigner.UpdateXmlFile(requestorID);
            }

            // Args

            lastHandler.optionsCollection = new ushort[options][];

            for (int lastSession = 0; lastSession < options; ++lastSession)
            {
                // Each argument is reached by an absolute seek, so reading the extension first
                // does not disturb them. The stream ends after the last argument read, not at the
                // rule end.
                long optionsUri = requestorID.Seek(windowAvailable + firstInstance[lastSession], SeekOrigin.Begin);

                ushort hidePlugin = ViewFactory.AllocateOptions(requestorID, ref lastHandler.logToken);
                lastHandler.optionsCollection[lastSession] = new ushort[hidePlugin];

                ViewFactory.HideRegistry(requestorID, lastHandler.optionsCollection[lastSession], ref lastHandler.logToken);
            }

            return lastHandler;
        }

        /// <summary>
        /// Info about rule in text form.
        /// </summary>
        /// <param name="searchActivity">Заменяющие символы.</param>
        /// <returns>Info about rule in text form.</returns>
        internal override ushort[] ResolveActivity(params ushort[] searchActivity)
        {
            var q = new List<ushort>(searchActivity.Length);

            // Without an extension the input array itself is returned unchanged.
            if (this.filterAvailable != null)
            {
                for (int lastSession = 0; lastSession < searchActivity.Length; lastSession += 1)
                {
                    int reduceRegistry = this.filterAvailable.SearchTreeNode(searchActivity[lastSession]);

                    // Indices outside the argument table, including negative not-found results,
                    // leave the symbol as it is.
                    if ((reduceRegistry < 0) || (reduceRegistry >= this.optionsCollection.Length))  // Не MapEventArgs.
                    {
                        q.Add(searchActivity[lastSession]);
                    }
                    else
                    {
                        // A found symbol is replaced by its whole argument sequence, which may be
                        // longer, shorter or empty. Example: [a, b] with b found at index 1 and
                        // argument [x, y] gives [a, x, y].
                        q.AddRange(this.optionsCollection[reduceRegistry]);
                    }
                }

                searchActivity = q.ToArray();
            }

            return searchActivity;
        }

        /// <summary>
        /// Описание правила в текстовом формате.
        /// </summary>
        /// <returns>Описание правила в текстовом формате.</returns>
        public override string ToString()
        {
            return LineManager.ExtractControl(495725);
        }
    }

    /// <summary>
    /// Wraps a rule of another kind behind an offset. Its parser returns the inner rule or null and
    /// never constructs a DeviceInvoker.
    /// </summary>
    internal class DeviceInvoker : ImageDesigner
    {
        public DeviceInvoker()
        {

        }

        /// <summary>
        /// Reads a wrapper record made of a ushort, the inner rule's type code (also handed back
        /// through firstCategory) and a uint offset from the wrapper start to the inner rule.
        /// enableLoader and unknown codes yield null, so a wrapper never yields another wrapper.
        /// </summary>
        internal static ImageDesigner UpdateXmlFile(Stream requestorID, CommandSet windowAvailable, out ushort firstCategory)
        {
            long offsetToken = requestorID.Position;

            bool updateConfig = false;
            // These three reads report into a local flag that is then dropped, so a failed read
            // here leaves no mark on the returned rule.
            ushort currentSession = ViewFactory.AllocateOptions(requestorID, ref updateConfig);
            firstCategory = ViewFactory.AllocateOptions(requestorID, ref updateConfig);
            uint updateRegistry = ViewFactory.UnregisterAction(requestorID, ref updateConfig);

            // The inner rule is parsed at wrapper start plus a 32-bit offset, which may exceed
            // 65535, unlike the ushort offsets used by the rules themselves.
            long availableAction = requestorID.Seek(offsetToken + updateRegistry, SeekOrigin.Begin);

            switch (firstCategory)
            {
                case PoolMonitor.hasInstance:  // PageScope
                    return PageScope.UpdateXmlFile(requestorID);

                case PoolMonitor.disabledPath:  // ConnectionTree
                    return ConnectionTree.UpdateXmlFile(requestorID);

                case PoolMonitor.viewReference:  // ConditionProvider
                    return ConditionProvider.UpdateXmlFile(requestorID);

                case PoolMonitor.containerCondition:  // CommandResolver
                    return CommandResolver.UpdateXmlFile(requestorID);

                case PoolMonitor.searchSyncObject:  // GroupSite
                    return GroupSite.UpdateXmlFile(requestorID, windowAvailable);

                case PoolMonitor.searchIcon:  // ViewDictionary
                    return ViewDictionary.UpdateXmlFile(requestorID, windowAvailable);

                case PoolMonitor.enableLoader:  // LastResult
                    return null;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Описание правила в текстовом формате.
        /// </summary>
        /// <returns>Описание правила в текстовом формате.</returns>
        public override string ToString()
        {
            return LineManager.ExtractControl(495758);
        }
    }

    /// <summary>
    /// Class for "Action" rule specification.
    /// </summary>
    internal class CommandResolver : ImageDesigner
    {
        /// <summary>
        /// Condition for the rule.
        /// </summary>
        private BuilderDesigner filterAvailable = null;

        /// <summary>
        /// Args.
        /// </summary>
        private EmulatorEditor[][] timerCache;

        public CommandResolver()
        {

        }

        /// <summary>
        /// Condition for the rule.
        /// </summary>
        internal BuilderDesigner EnableEditor
        {
            get { return this.filterAvailable; }
            set { this.filterAvailable = value; }
        }

        /// <summary>
        /// Args.
        /// </summary>
        internal EmulatorEditor[][] DisposeDrive
        {
            get { return this.timerCache; }
            set { this.timerCache = value; }
        }

        /// <summary>
        /// Десериализация правила действия ExternalsCollection.
        /// </summary>
        /// <param name="requestorID">Stream stored rule's instance.</param>
        /// <returns>Deserialized action transformation rule instance.</returns>
        internal static CommandResolver UpdateXmlFile(Stream requestorID)
        {
            // The rule start is kept because the condition and group offsets are relative to it.
            long offsetToken = requestorID.Position;
            CommandResolver lastResult = new CommandResolver();

            int idReference = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);  // Внешний размер правила, *включая* этот и следующий элементы.
            int offsetSession = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);  // Смещение условия, не 0
            // Reads a ushort group count followed by that many ushort group offsets.
            ushort lastDisplay = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);
            ushort[] lastHandler = new ushort[lastDisplay];
            ViewFactory.HideRegistry(requestorID, lastHandler, ref lastResult.logToken);

            // Extension

            if (offsetSession > SharedMap.AllocateProcess)
            {
                // The condition lives at rule start plus offsetSession. Offsets not above
                // SharedMap.AllocateProcess mean the rule has no condition.
                long sizeOfEmulator = requestorID.Seek(offsetToken + offsetSession, SeekOrigin.Begin);
                lastResult.filterAvailable = BuilderDesigner.UpdateXmlFile(requestorID);
            }

            // Args

            lastResult.timerCache = new EmulatorEditor[lastDisplay][];

            for (int lastSession = 0; lastSession < lastDisplay; lastSession += 1)
            {
                // Group offsets are relative to the rule start captured before the header was
                // read.
                long optionsUri = requestorID.Seek(offsetToken + lastHandler[lastSession], SeekOrigin.Begin);

                ushort optionsDisposed = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);
                ushort[] hidePlugin = new ushort[optionsDisposed];

                ViewFactory.HideRegistry(requestorID, hidePlugin, ref lastResult.logToken);
                lastResult.timerCache[lastSession] = new EmulatorEditor[optionsDisposed];

                for (int settingsLength = 0; settingsLength < optionsDisposed; settingsLength += 1)
                {
                    // Entry offsets are relative to their group's offset, not to the rule start,
                    // so the target is rule start + group offset + entry offset. Example: a rule
                    // at 1000, group offset 40 and entry offset 6 seeks to 1046.
                    long lastWindow = requestorID.Seek(offsetToken + lastHandler[lastSession] + hidePlugin[settingsLength], SeekOrigin.Begin);

                    lastResult.timerCache[lastSession][settingsLength] = EmulatorEditor.UpdateXmlFile(requestorID);
                }
            }

            return lastResult;
        }

        /// <summary>
        /// Запросить (извлечь) ExternalsCollection.
        /// </summary>
        /// <param name="requestorID">Код левой скобки.</param>
        /// <returns>Информация об извлечении ExternalsCollection.</returns>
        internal override bool AttachMenuItem(int requestorID)
        {
            return this.filterAvailable != null && this.filterAvailable.AttachMenuItem(requestorID);
        }

        /// <summary>
        /// Info about rule in text form.
        /// </summary>
        /// <param name="searchActivity">Заменяющие символы.</param>
        /// <returns>Info about rule in text form.</returns>
        internal override ushort[] ResolveActivity(params ushort[] searchActivity)
        {
            var result = new List<ushort>();

            // Without a condition the input array is returned as it is.
            if (this.filterAvailable != null)
            {
                for (int lastSession = 0; lastSession < searchActivity.Length; lastSession += 1)
                {
                    int reduceRegistry = this.filterAvailable.SearchTreeNode(searchActivity[lastSession]);

                    // An index inside the table selects candidates but does not guarantee a
                    // replacement.
                    if ((reduceRegistry < 0) || (reduceRegistry >= this.timerCache.Length))  // Не MapEventArgs.
                    {
                        result.Add(searchActivity[lastSession]);
                    }
                    else
                    {
                        EmulatorEditor[] at = this.timerCache[reduceRegistry];

                        bool doSomething = false;

                        // Candidates are tried in stored order and the first full match wins, so
                        // reordering them changes the output.
                        for (int timerProgress = 0; timerProgress < at.Length; timerProgress += 1)
                        {
                            int filterProgress = 0;

                            // Each candidate's UpdateNetwork lists the symbols that must follow
                            // the current one. Matching stops at the first mismatch or at the end
                            // of the input, so a candidate longer than the remaining input never
                            // matches.
                            for (int engineAvailable = lastSession + 1; engineAvailable < searchActivity.Length && filterProgress < at[timerProgress].UpdateNetwork.Length; engineAvailable += 1, filterProgress += 1)
                            {
                                if (searchActivity[engineAvailable] != at[timerProgress].UpdateNetwork[filterProgress])
                                {
                                    break;
                                }
                            }

                            // A full match emits the candidate's ReduceProcess in place of the
                            // current symbol and all matched followers. An empty UpdateNetwork
                            // matches at once and replaces only the current symbol. Example: input
                            // [A, B, C], A found at index 0, candidate UpdateNetwork [B] and
                            // ReduceProcess Z gives [Z, C].
                            if (filterProgress == at[timerProgress].UpdateNetwork.Length)
                            {
                                doSomething = true;

                                // ReduceProcess is an int, and the cast keeps only its low 16
                                // bits.
                                result.Add((ushort)at[timerProgress].ReduceProcess);

                                // This skips the matched followers. Together with the loop
                                // increment, the scan resumes after the last consumed symbol.
                                lastSession += filterProgress;

                                break;
                            }
                        }

                        // No candidate matched. The current symbol passes through, and the
                        // following symbols are examined on their own.
                        if (!doSomething)
                        {
                            result.Add(searchActivity[lastSession]);
                        }
                    }
                }

                searchActivity = result.ToArray();
            }

            return searchActivity;
        }

        /// <summary>
        /// Описание правила в текстовом формате.
        /// </summary>
        /// <returns>Описание правила в текстовом формате.</returns>
        public override string ToString()
        {
            return LineManager.ExtractControl(495817);
        }
    }

    /// <summary>
    /// Класс для регулярного выражения.
    /// </summary>
    internal class EmulatorEditor : ViewFactory
    {
        /// <summary>
        /// Длина уменьшения.
        /// </summary>
        private int firstData;

        /// <summary>
        /// Строка процесса.
        /// </summary>
        private int[] childOutput;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public EmulatorEditor()
        {

        }

        /// <summary>
        /// Длина уменьшения.
        /// </summary>
        internal int ReduceProcess
        {
            get { return this.firstData; }
            set { this.firstData = value; }
        }

        /// <summary>
        /// Строка процесса.
        /// </summary>
        internal int[] UpdateNetwork
        {
            get { return this.childOutput; }
            set { this.childOutput = value; }
        }

        /// <summary>
        /// Статический конструктор класса RuleRegEx.
        /// Десериализация объекта.
        /// </summary>
        /// <param name="requestorID">Входной поток.</param>
        /// <returns>Объект регулярного выражения.</returns>
        internal static EmulatorEditor UpdateXmlFile(Stream requestorID)
        {
            // firstData is read before the count, and it is the value ResolveActivity emits on a
            // full match.
            EmulatorEditor result = new EmulatorEditor();

            result.firstData = ViewFactory.AllocateOptions(requestorID, ref result.logToken);
            ushort optionsVector = ViewFactory.AllocateOptions(requestorID, ref result.logToken);

            // A zero count cannot even hold the leading symbol. logToken is cleared, and
            // UpdateNetwork is set to an empty array rather than left null.
            if (optionsVector == 0)
            {
                result.logToken = false;
                result.childOutput = new int[0];
                return result;
            }

            // The stored count includes the symbol that selected this entry, so only count - 1
            // followers are read. ResolveActivity compares these against the symbols after the
            // current one. Example: a stored count of 3 reads two values.
            result.childOutput = new int[optionsVector - 1];
            ViewFactory.HideRegistry(requestorID, result.childOutput, ref result.logToken);

            return result;
        }
    }

    /// <summary>
    /// A group of sub-rules sharing one type code, applied one after another.
    /// </summary>
    internal class StreamProvider : WindowResolver
    {
        private ImageDesigner[] optionsDisposed;

        internal StreamProvider()
        {
        }

        internal ImageDesigner[] ReplaceOptions
        {
            get { return this.optionsDisposed; }
            set { this.optionsDisposed = value; }
        }

        /// <summary>
        /// Reads a group of sub-rules of one type from the current stream position. On return the
        /// stream is wherever the last sub-rule parser stopped, not at the end of the group.
        /// </summary>
        internal new static StreamProvider UpdateXmlFile(Stream requestorID, int windowAvailable, CommandSet firstCategory)
        {
            long offsetToken = requestorID.Position;

            StreamProvider lastResult = new StreamProvider();

            if (windowAvailable > SharedMap.AllocateProcess)
            {
                // The declared length is only checked against the stream end. ConnectNode records
                // an overrun and parsing continues regardless. A windowAvailable not above
                // SharedMap.AllocateProcess skips the check entirely.
                lastResult.ConnectNode = (offsetToken + windowAvailable > requestorID.Length);
                //// ignores length;
            }

            // ExtractFile must run before the loop, because it supplies both firstColor and
            // lastSession.
            WindowResolver.ExtractFile(lastResult, requestorID);

            #region Parse Metarule

            ushort headerLength = SharedMap.AllocateProcess;
            lastResult.optionsDisposed = new ImageDesigner[lastResult.firstColor.Length];

            for (int lastSession = 0; lastSession < lastResult.firstColor.Length; lastSession += 1)
            {
                // Offsets in firstColor are relative to the position captured on entry, before
                // ExtractFile consumed the header.
                long lastWindow = requestorID.Seek(offsetToken + lastResult.firstColor[lastSession], SeekOrigin.Begin);

                // All offsets in firstColor share one type code, lastSession, filled in by
                // ExtractFile. The parser is chosen from that shared code, not from anything at
                // the element's own position.
                switch (lastResult.lastSession)
                {
                    case PoolMonitor.hasInstance:  // 1
                    {
                        lastResult.optionsDisposed[lastSession] = PageScope.UpdateXmlFile(requestorID);
                        break;
                    }
                    case PoolMonitor.disabledPath:  // 2
                    {
                        lastResult.optionsDisposed[lastSession] = ConnectionTree.UpdateXmlFile(requestorID);
                        break;
                    }
                    case PoolMonitor.viewReference:  // 3
                    {
                        lastResult.optionsDisposed[lastSession] = ConditionProvider.UpdateXmlFile(requestorID);
                        break;
                    }
                    case PoolMonitor.containerCondition:  // 4
                    {
                        lastResult.optionsDisposed[lastSession] = CommandResolver.UpdateXmlFile(requestorID);
                        break;
                    }
                    case PoolMonitor.searchSyncObject:  // 5
                    {
                        lastResult.optionsDisposed[lastSession] = GroupSite.UpdateXmlFile(requestorID, firstCategory);
                        break;
                    }
                    case PoolMonitor.searchIcon:  // 6
                    {
                        lastResult.optionsDisposed[lastSession] = ViewDictionary.UpdateXmlFile(requestorID, firstCategory);
                        break;
                    }
                    case PoolMonitor.enableLoader:  // 7
                    {
                        lastResult.optionsDisposed[lastSession] = DeviceInvoker.UpdateXmlFile(requestorID, firstCategory, out headerLength);
                        break;
                    }
                }

                // Every sub-rule is stamped with the shared type code. The exception is a code
                // equal to PoolMonitor.taskDisposed, which uses headerLength instead. headerLength
                // starts as SharedMap.AllocateProcess, and only the enableLoader branch replaces
                // it with the type code read from the wrapped record.
                lastResult.optionsDisposed[lastSession].IncreaseDevice = (ushort)((lastResult.lastSession != (ushort)PoolMonitor.taskDisposed) ? lastResult.lastSession : headerLength);
            }

            #endregion

            return lastResult;
        }

        /// <summary>
        /// Запросить (извлечь) ExternalsCollection.
        /// </summary>
        /// <returns>Информация об извлечении ExternalsCollection.</returns>
        internal override bool PublishStub()
        {
            // For type 1 this holds when there are no sub-rules or when the first one carries
            // Schema.headerLength. For every other type it depends only on the type matching
            // Schema.engineSignal.
            return (this.lastSession == 1 ? ((this.optionsDisposed.Length == 0) || (this.optionsDisposed[0].IncreaseDevice == Schema.headerLength)) : (this.lastSession == Schema.engineSignal));
        }

        /// <summary>
        /// Запросить (извлечь) ExternalsCollection.
        /// </summary>
        /// <param name="requestorID">Левая скобка открывающейся группы.</param>
        /// <returns>Информация об извлечении ExternalsCollection.</returns>
        internal override bool AttachMenuItem(int requestorID)
        {
            // Returns true as soon as one sub-rule reports true. With no sub-rules it stays false.
            bool result = false;

            for (int lastSession = 0; lastSession < this.optionsDisposed.Length; ++lastSession)
            {
                result = this.optionsDisposed[lastSession].AttachMenuItem(requestorID);

                if (result)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Запросить (указать) ресурс без указанного сегмента.
        /// </summary>
        /// <param name="requestorID">Код символа.</param>
        /// <returns>Код левой скобки.</returns>
        internal int EditView(int requestorID)
        {
            // Sub-rules are applied as a chain, each receiving the previous result, so their order
            // matters.
            int result = requestorID;

            for (int lastSession = 0; lastSession < this.optionsDisposed.Length; ++lastSession)
            {
                result = this.optionsDisposed[lastSession].EditView(result);
            }

            return result;
        }

        /// <summary>
        /// Info about rule at readable text form (with replaced symbols).
        /// </summary>
        /// <param name="searchActivity">Replacement symbols codes.</param>
        /// <returns>Info about rule at readable text form.</returns>
        internal ushort[] ResolveActivity(ushort[] searchActivity)
        {
            // Sub-rules are chained as in EditView. PageScope sub-rules rewrite the array they
            // receive in place, so the caller's array can change as well as the returned one.
            ushort[] result = searchActivity;

            for (int lastSession = 0; lastSession < this.optionsDisposed.Length; ++lastSession)
            {
                result = this.optionsDisposed[lastSession].ResolveActivity(result);
            }

            return result;
        }

        /// <summary>
        /// Описание классификатора в текстовом формате.
        /// </summary>
        /// <returns>Описание классификатора в текстовом формате.</returns>
        public override string ToString()
        {
            string msg = LineManager.ExtractControl(495153);
            // Type codes 1 to 8 each select their own text. Any other code keeps the default text
            // fetched first.
            switch (this.lastSession)
            {
                case 0x0001:
                {
                    msg = LineManager.ExtractControl(495848);
                    break;
                }
                case 0x0002:
                {
                    msg = LineManager.ExtractControl(495861);
                    break;
                }
                case 0x0003:
                {
                    msg = LineManager.ExtractControl(495878);
                    break;
                }
                case 0x0004:
                {
                    msg = LineManager.ExtractControl(495897);
                    break;
                }
                case 0x0005:
                {
                    msg = LineManager.ExtractControl(495914);
                    break;
                }
                case 0x0006:
                {
                    msg = LineManager.ExtractControl(495929);
                    break;
                }
                case 0x0007:
                {
                    msg = LineManager.ExtractControl(495960);
                    break;
                }
                case 0x0008:
                {
                    msg = LineManager.ExtractControl(496003);
                    break;
                }
            }
            
            return msg;
        }
    }

    internal class BuilderStream
    {
        /// <summary>
        /// hasInstance.
        /// </summary>
        internal const ushort keywordsID = 1;
        
        /// <summary>
        /// disabledPath.
        /// </summary>
        internal const ushort windowAvailable = 2;

        /// <summary>
        /// viewReference.
        /// </summary>
        internal const ushort firstCategory = 3;

        /// <summary>
        /// containerCondition.
        /// </summary>
        internal const ushort lastHandler = 4;

        /// <summary>
        /// searchSyncObject.
        /// </summary>
        internal const ushort previousLock = 5;

        /// <summary>
        /// searchIcon.
        /// </summary>
        internal const ushort uriSet = 6;

        /// <summary>
        /// enableLoader.
        /// </summary>
        internal const ushort urlCollection = 7;

        /// <summary>
        /// updateEnvironment (Indexed).
        /// </summary>
        internal const ushort urlLength = 8;

        public BuilderStream()
        {

        }
    }

    /// <summary>
    /// Class for multiple termination rule specification.
    /// </summary>
    public class ConnectionTree : ImageDesigner
    {
        /// <summary>
        /// Info about rule.
        /// </summary>
        private ushort lastWindow;

        /// <summary>
        /// Length of rule including header.
        /// </summary>
        private ushort idToken;

        /// <summary>
        /// Extended rule structure.
        /// </summary>
        private BuilderDesigner filterAvailable = null;

        /// <summary>
        /// Args.
        /// </summary>
        private int[][] keywordsLength;

        public ConnectionTree()
        {
        }

        /// <summary>
        /// Info about layer.
        /// </summary>
        internal ushort OrderControl
        {
            get { return this.lastWindow; }
            set { this.lastWindow = value; }
        }

        /// <summary>
        /// Length of rule including header.
        /// </summary>
        internal ushort IncreaseConfig
        {
            get { return this.idToken; }
            set { this.idToken = value; }
        }

        /// <summary>
        /// Extended rule structure.
        /// </summary>
        internal BuilderDesigner EnableEditor
        {
            get { return this.filterAvailable; }
            set { this.filterAvailable = value; }
        }

        /// <summary>
        /// Args.
        /// </summary>
        internal int[][] TestDatabase
        {
            get { return this.keywordsLength; }
            set { this.keywordsLength = value; }
        }

        /// <summary>
        /// Deserialize rule from stream.
        /// </summary>
        /// <param name="requestorID">Stream stored rule's instance.</param>
        /// <returns>Deserialized multiple termination rule instance.</returns>
        internal static ConnectionTree UpdateXmlFile(Stream requestorID)
        {
            // The start position is kept because the extension and the argument offsets are
            // relative to it.
            long offsetToken = requestorID.Position;

            ConnectionTree lastResult = new ConnectionTree();

            lastResult.lastWindow = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);
            lastResult.idToken = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);
            ushort options = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);
            ushort[] firstInstance = new ushort[options];
            ViewFactory.HideRegistry(requestorID, firstInstance, ref lastResult.logToken);

            // Extension

            if (lastResult.idToken > SharedMap.AllocateProcess)
            {
                long seekActivity = requestorID.Seek(offsetToken + lastResult.idToken, SeekOrigin.Begin);
                lastResult.filterAvailable = BuilderDesigner.UpdateXmlFile(requestorID);
            }

            // Args

            lastResult.keywordsLength = new int[options][];

            for (int lastSession = 0; lastSession < options; ++lastSession)
            {
                // Each argument offset is relative to the rule start. A zero count performs no
                // seeks.
                long lastDisplay = requestorID.Seek(offsetToken + firstInstance[lastSession], SeekOrigin.Begin);

                ushort hidePlugin = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);
                lastResult.keywordsLength[lastSession] = new int[hidePlugin];

                ViewFactory.HideRegistry(requestorID, lastResult.keywordsLength[lastSession], ref lastResult.logToken);
            }

            return lastResult;
        }

        /// <summary>
        /// Запросить (извлечь) ExternalsCollection.
        /// </summary>
        /// <param name="requestorID">Левая скобка открывающейся группы.</param>
        /// <returns>Информация об извлечении ExternalsCollection.</returns>
        internal override bool AttachMenuItem(int requestorID)
        {
            return this.filterAvailable != null && this.filterAvailable.AttachMenuItem(requestorID);
        }

        /// <summary>
        /// Info about layer at readable text form (with replaced symbols).
        /// </summary>
        /// <param name="searchActivity">Replacement symbols codes.</param>
        /// <returns>Info about layer at readable text form.</returns>
        internal override ushort[] ResolveActivity(params ushort[] searchActivity)
        {
            // Without an extension the input array is returned unchanged.
            if (this.filterAvailable != null)
            {
                var lastResult = new List<ushort>();

                for (int lastSession = 0; lastSession < searchActivity.Length; lastSession += 1)
                {
                    int reduceRegistry = this.filterAvailable.SearchTreeNode(searchActivity[lastSession]);

                    if ((reduceRegistry < 0) || (reduceRegistry >= this.keywordsLength.Length))  // Не MapEventArgs.
                    {
                        lastResult.Add(searchActivity[lastSession]);
                    }
                    else
                    {
                        for (int hidePlugin = 0; hidePlugin < this.keywordsLength[reduceRegistry].Length; ++hidePlugin)
                        {
                            // Arguments are stored as int and cast to ushort, so values above
                            // 65535 keep only their low 16 bits.
                            lastResult.Add((ushort)this.keywordsLength[reduceRegistry][hidePlugin]);
                        }
                    }
                }

                searchActivity = lastResult.ToArray();
            }

            return searchActivity;
        }

        /// <summary>
        /// Info about rule at readable text form.
        /// </summary>
        /// <returns>Info about rule at readable text form.</returns>
        public override string ToString()
        {
            return LineManager.ExtractControl(496060);
        }
    }

    /// <summary>
    /// Description of mapping rule for one symbol.
    /// </summary>
    internal class PageScope : ImageDesigner
    {
        /// <summary>
        /// Info about rule.
        /// </summary>
        private ushort lastWindow;

        /// <summary>
        /// Length of rule including header.
        /// </summary>
        private ushort idToken;

        /// <summary>
        /// Extended rule structure.
        /// </summary>
        private BuilderDesigner filterAvailable = null;

        /// <summary>
        /// Regular (inline) arg.
        /// </summary>
        private short generatorMap;

        /// <summary>
        /// Size (in elements) of vector (in bytes) contained offsets to implicit args.
        /// </summary>
        private ushort currentData;

        /// <summary>
        /// Check whether the argument should be encoded as an integer or not.
        /// Example:  arg 1 at specification type 10 (rel.offset,rel.offset).
        /// </summary>
        private int[] nodeID;

        public PageScope()
        {
        }

        /// <summary>
        /// Info about layer.
        /// </summary>
        internal ushort OrderControl
        {
            get { return this.lastWindow; }
            set { this.lastWindow = value; }
        }

        /// <summary>
        /// Length of rule including header.
        /// </summary>
        internal ushort IncreaseConfig
        {
            get { return this.idToken; }
            set { this.idToken = value; }
        }

        /// <summary>
        /// Extended rule structure.
        /// </summary>
        internal BuilderDesigner EnableEditor
        {
            get { return this.filterAvailable; }
            set { this.filterAvailable = value; }
        }

        /// <summary>
        /// Regular (inline) arg.
        /// </summary>
        internal short IncreaseRegistry
        {
            get { return this.generatorMap; }
            set { this.generatorMap = value; }
        }

        /// <summary>
        /// Size (in elements) of vector (in bytes) contained offsets to implicit args.
        /// </summary>
        internal ushort UncheckVector
        {
            get { return this.currentData; }
            set { this.currentData = value; }
        }

        /// <summary>
        /// Check whether the argument should be encoded as an integer or not.
        /// Example:  arg 1 at specification type 10 (rel.offset,rel.offset).
        /// </summary>
        internal int[] FreeConfig
        {
            get { return this.nodeID; }
            set { this.nodeID = value; }
        }

        /// <summary>
        /// Deserialize rule from stream.
        /// </summary>
        /// <param name="requestorID">Stream stored rule's instance.</param>
        /// <returns>Deserialized mapping rule for one symbol instance.</returns>
        internal static PageScope UpdateXmlFile(Stream requestorID)
        {
            // The start position is kept because the extension offset is relative to it.
            long offsetToken = requestorID.Position;
            PageScope lastHandler = new PageScope();

            lastHandler.lastWindow = ViewFactory.AllocateOptions(requestorID, ref lastHandler.logToken);
            lastHandler.idToken = ViewFactory.AllocateOptions(requestorID, ref lastHandler.logToken);

            #region Args

            // The header type decides the argument layout. Type 0 holds one signed delta, type 1
            // holds a counted int table, and any other type reads no argument and clears logToken.
            switch (lastHandler.lastWindow)
            {
                case 0x0000:  // Reg. arg.
                {
                    lastHandler.generatorMap = ViewFactory.BatchBuildDomain(requestorID, ref lastHandler.logToken);
                    break;
                }
                case 0x0001:  // Impl. args
                {
                    lastHandler.currentData = ViewFactory.AllocateOptions(requestorID, ref lastHandler.logToken);
                    lastHandler.nodeID = new int[lastHandler.currentData];
                    ViewFactory.HideRegistry(requestorID, lastHandler.nodeID, ref lastHandler.logToken);
                    break;
                }
                default:
                {
                    lastHandler.logToken = false;
                    break;
                }
            }

            #endregion

            // Extension

            if (lastHandler.idToken > SharedMap.AllocateProcess)
            {
                // The extension sits at rule start plus the rule length. A length not above
                // SharedMap.AllocateProcess means there is none.
                long discardAction = requestorID.Seek(offsetToken + lastHandler.idToken, SeekOrigin.Begin);
                lastHandler.filterAvailable = BuilderDesigner.UpdateXmlFile(requestorID);
            }

            return lastHandler;
        }

        /// <summary>
        /// Запросить (извлечь) ExternalsCollection.
        /// </summary>
        /// <param name="requestorID">Левая скобка открывающейся группы.</param>
        /// <returns>Информация об извлечении ExternalsCollection.</returns>
        internal override bool AttachMenuItem(int requestorID)
        {
            return this.filterAvailable != null && this.filterAvailable.AttachMenuItem(requestorID);
        }

        /// <summary>
        /// Запросить (указать) ресурс без указанного сегмента.
        /// </summary>
        /// <param name="requestorID">Код символа.</param>
        /// <returns>Код левой скобки.</returns>
        internal override int EditView(int requestorID)
        {
            int lastResult = requestorID;

            switch (this.lastWindow)
            {
                case 0x0000:  // Reg. arg.
                {
                    // Type 0 shifts the code by the signed delta. Example: symbol 100 with delta
                    // -3 gives 97.
                    lastResult = requestorID + this.generatorMap;
                    break;
                }
                case 0x0001:  // Impl. args
                {
                    // Type 1 maps only through the extension lookup. Without an extension every
                    // symbol is returned unchanged.
                    if (this.filterAvailable != null)
                    {
                        int reduceRegistry = this.filterAvailable.SearchTreeNode(requestorID);

                        if ((reduceRegistry < 0) || (reduceRegistry >= this.nodeID.Length))  // Не MapEventArgs.
                        {
                            //// Symbol will not be mapped, no changes.
                        }
                        else
                        {
                            // The lookup index selects the replacement from the table, and the
                            // table entry is the new code itself.
                            lastResult = this.nodeID[reduceRegistry];
                        }
                    }

                    break;
                }
            }

            return lastResult;
        }

        /// <summary>
        /// Info about layer at readable text form (with replaced symbols).
        /// </summary>
        /// <param name="searchActivity">Replacement symbols codes.</param>
        /// <returns>Info about layer at readable text form.</returns>
        internal override ushort[] ResolveActivity(params ushort[] searchActivity)
        {
            for (int lastSession = 0; lastSession < searchActivity.Length; ++lastSession)
            {
                // The array is updated in place and returned, and the int result is cast to
                // ushort, so a negative result wraps. Example: 100 with delta -200 gives -100,
                // stored as 65436.
                searchActivity[lastSession] = (ushort)(this.EditView(searchActivity[lastSession]));
            }

            return searchActivity;
        }

        /// <summary>
        /// Info about rule at readable text form.
        /// </summary>
        /// <returns>Info about rule at readable text form.</returns>
        public override string ToString()
        {
            return LineManager.ExtractControl(496091);
        }
    }

    /// <summary>
    /// Class for multiple terminations encapsulator.
    /// </summary>
    internal class PluginLoader : ViewFactory
    {
        private ushort activeSyncObject;

        private ushort[] nextReason;

        private WindowResolver[] filterID;

        internal PluginLoader()
        {
        }

        /// <summary>
        /// Количество вложенных элементов.
        /// </summary>
        internal ushort TogglePackage
        {
            get { return this.activeSyncObject; }
            set { this.activeSyncObject = value; }
        }

        internal ushort[] AttachServer
        {
            get { return this.nextReason; }
            set { this.nextReason = value; }
        }

        internal WindowResolver[] RemoveSelection
        {
            get { return this.filterID; }
            set { this.filterID = value; }
        }

        /// <summary>
        /// Reads a ushort count and that many ushort offsets, each relative to the position on
        /// entry, then parses one child per offset. Children are StreamProvider objects when
        /// firstCategory is given, otherwise NetworkQueue objects when lastHandler is given. With
        /// both null, the array is allocated but holds only nulls.
        /// </summary>
        internal static PluginLoader UpdateXmlFile(Stream requestorID, int windowAvailable, CommandSet firstCategory, StoreSettings lastHandler)
        {
            long offsetToken = requestorID.Position;

            PluginLoader lastResult = new PluginLoader();

            if (windowAvailable > SharedMap.AllocateProcess)
            {
                // The declared length only sets the overrun flag and does not limit the reads
                // below.
                lastResult.ConnectNode = (offsetToken + windowAvailable > requestorID.Length);
                //// ignores length;
            }

            lastResult.activeSyncObject = ViewFactory.AllocateOptions(requestorID, ref lastResult.logToken);
            lastResult.nextReason = new ushort[lastResult.activeSyncObject];
            ViewFactory.HideRegistry(requestorID, lastResult.nextReason, ref lastResult.logToken);
            lastResult.filterID = new WindowResolver[lastResult.activeSyncObject];

            if (firstCategory != null)
            {
                for (int lastSession = 0; lastSession < lastResult.activeSyncObject; lastSession += 1)
                {
                    long lastWindow = requestorID.Seek(offsetToken + lastResult.nextReason[lastSession], SeekOrigin.Begin);

                    // Passing SharedMap.AllocateProcess as the length skips the nested overrun
                    // check, which runs only for larger values.
                    lastResult.filterID[lastSession] = StreamProvider.UpdateXmlFile(requestorID, SharedMap.AllocateProcess, firstCategory);
                }
            }
            else if (lastHandler != null)
            {
                for (int lastSession = 0; lastSession < lastResult.activeSyncObject; lastSession += 1)
                {
                    long lastDisplay = requestorID.Seek(offsetToken + lastResult.nextReason[lastSession], SeekOrigin.Begin);

                    lastResult.filterID[lastSession] = NetworkQueue.UpdateXmlFile(requestorID, SharedMap.AllocateProcess, lastHandler);
                }
            }

            return lastResult;
        }
    }
}
