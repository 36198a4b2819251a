/*
 * Wraps an image in a dictionary of image entries (lastHandler) and keeps typed properties and
 * that dictionary in step, so each setter also writes or clears the matching dictionary entry.
 * QueueService builds the dictionary from a Bitmap, from an empty start, or through a subclass
 * that reads raw stream data. SelectResource tries each format probe on a stream in a fixed order
 * and constructs the first subclass that accepts it. Those probes read ahead and then seek back,
 * so later probes see the same bytes. AttachView later re-encodes the stored data and records the
 * chosen filter in the same dictionary.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base for every image source in this file; subclasses use the internal parameterless
    /// constructor and then fill FormatTextFile themselves.
    /// </summary>
    public class QueueService
    {
        /// <summary>
        /// The backing dictionary, exposed as FormatTextFile and BatchBuildToolbar; every property
        /// below except SearchLine reads or writes entries here.
        /// </summary>
        private ViewEditor lastHandler;

        /// <summary>
        /// Orientation code read by SortEmulator and PublishReference to choose which dimension to
        /// report.
        /// </summary>
        private OrientationKind previousLock;

        /// <summary>
        /// Protected so PageEditor can assign it directly without going through the IncreaseForm
        /// setter, which would rewrite the dictionary entry.
        /// </summary>
        protected BitmapInvoker uriSet;

        private BuilderScope urlCollection;

        private LineHelper urlLength;

        private TextFileOptions firstPropStore;

        private SelectionProvider linePosition;

        private ConnectionContext managerCache;

        /// <summary>
        /// Used through base() by the subclasses; it starts the dictionary with the logDisposed
        /// entry before the subclass adds the rest.
        /// </summary>
        internal QueueService()
        {
            lastHandler = new ViewEditor();
            lastHandler[AspectSettings.logDisposed] = AspectSettings.propStoreMap;
            previousLock = (OrientationKind)QueueHelper.SearchFile(1428550);
        }

        public QueueService(string keywordsID) : this(keywordsID, QueueHelper.SearchFile(1428554))
        {
        }

        /// <summary>
        /// The Bitmap is only a temporary source: ActionToken.SearchFile turns it into the
        /// dictionary, and the Bitmap is disposed straight afterwards, so nothing here holds on to
        /// it.
        /// </summary>
        public QueueService(string keywordsID, int windowAvailable)
        {
            System.Drawing.Bitmap bitmap = new Bitmap(keywordsID);
            lastHandler = ActionToken.SearchFile(bitmap, windowAvailable);
            // Not inside a using block, so if ActionToken.SearchFile throws, the Bitmap is left
            // for the finalizer rather than disposed here.
            bitmap.Dispose();
            previousLock = (OrientationKind)QueueHelper.SearchFile(1428558);
        }

        public QueueService(System.IO.Stream keywordsID) : this(keywordsID, QueueHelper.SearchFile(1428562))
        {
        }

        public QueueService(System.IO.Stream keywordsID, int windowAvailable)
        {
            System.Drawing.Bitmap bitmap = new Bitmap(keywordsID);
            lastHandler = ActionToken.SearchFile(bitmap, windowAvailable);
            bitmap.Dispose();
            previousLock = (OrientationKind)QueueHelper.SearchFile(1428566);
        }

        public QueueService(System.Drawing.Bitmap keywordsID) : this(keywordsID, QueueHelper.SearchFile(1428570))
        {
        }

        /// <summary>
        /// The caller keeps ownership of the Bitmap here; unlike the path and stream overloads,
        /// this one does not dispose it.
        /// </summary>
        public QueueService(System.Drawing.Bitmap keywordsID, int windowAvailable)
        {
            lastHandler = ActionToken.SearchFile(keywordsID, windowAvailable);
            previousLock = (OrientationKind)QueueHelper.SearchFile(1428574);
        }

        internal ViewEditor FormatTextFile
        {
            get => lastHandler;
            set => lastHandler = value;
        }

        public OrientationKind DisableOutline
        {
            get => previousLock;
            internal set => previousLock = value;
        }

        /// <summary>
        /// Uses the unsigned range idiom: (uint)(x - a) &lt;= (uint)b holds only for a &lt;= x
        /// &lt;= a + b, since values below a wrap to huge numbers. For example, with a = 5 and b =
        /// 3, x = 8 gives 3 and passes, while x = 4 gives 4294967295 and fails. ListActivity is
        /// returned only when the orientation is outside the first range and inside the second.
        /// </summary>
        public int SortEmulator
        {
            get
            {
                int outline = (int)previousLock;
                if ((uint)(outline - QueueHelper.SearchFile(1428454)) > (uint)QueueHelper.SearchFile(1428458) &&
                    (uint)(outline - QueueHelper.SearchFile(1428462)) <= (uint)QueueHelper.SearchFile(1428466))
                    return ListActivity;
                return OpenNetwork;
            }
        }

        /// <summary>
        /// Same two range tests as SortEmulator, built from separate constants, with the two
        /// results swapped; when both read the same constants, one property always returns the
        /// dimension the other does not.
        /// </summary>
        public int PublishReference
        {
            get
            {
                int outline = (int)previousLock;
                if ((uint)(outline - QueueHelper.SearchFile(1428470)) > (uint)QueueHelper.SearchFile(1428474) &&
                    (uint)(outline - QueueHelper.SearchFile(1428478)) <= (uint)QueueHelper.SearchFile(1428482))
                    return OpenNetwork;
                return ListActivity;
            }
        }

        /// <summary>
        /// Returns the same ViewEditor, converted to PdfDictionary, so changes made through the
        /// other properties show up here.
        /// </summary>
        public PdfDictionary BatchBuildToolbar => lastHandler;

        /// <summary>
        /// Reads the dictionary entry with a fallback default. The base setter does nothing, so
        /// only subclass overrides actually store a value.
        /// </summary>
        public virtual int OpenNetwork
        {
            get => lastHandler.ToggleMemory(LineManager.ExtractControl(347902),
                QueueHelper.SearchFile(1428486));
            // Empty on purpose at this level: assignments on a plain QueueService are silently
            // dropped.
            set { }
        }

        public virtual int ListActivity
        {
            get => lastHandler.ToggleMemory(LineManager.ExtractControl(347915), QueueHelper.SearchFile(1428490));
            set { }
        }

        public bool BuildDevice
        {
            get => lastHandler.SelectFile(LineManager.ExtractControl(19770), QueueHelper.SearchFile(1428494) != 0);
            // Stored wrapped in a PdfBoolean, and read back through SelectFile with a default
            // when the entry is missing.
            set => lastHandler[AspectSettings.handlerInstance] = new PdfBoolean(value);
        }

        /// <summary>
        /// Setting null removes the childPath entry, and setting a value stores its
        /// DisconnectBitmap, so the dictionary always matches uriSet after assignment.
        /// </summary>
        public BitmapInvoker IncreaseForm
        {
            get => uriSet;
            set
            {
                uriSet = value;
                if (uriSet != null)
                    FormatTextFile[AspectSettings.childPath] = uriSet.DisconnectBitmap;
                else
                    FormatTextFile[AspectSettings.childPath] = null;
            }
        }

        /// <summary>
        /// The getter falls back to a fixed default when the entry is missing, and the setter
        /// checks the value before it writes a PdfNumber.
        /// </summary>
        public int SaveComponent
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(411518), 
                QueueHelper.SearchFile(1428498));
            set
            {
                // First stage of the check: whether the value is one of four accepted constants.
                bool listed = value == QueueHelper.SearchFile(1428502) ||
                              value == QueueHelper.SearchFile(1428506) ||
                              value == QueueHelper.SearchFile(1428510) ||
                              value == QueueHelper.SearchFile(1428514);
                // For those four values, one constant alone decides whether the value is rejected.
                // Any other value is judged by whether it equals one further constant, and the
                // result is compared with another.
                int invalid = listed
                    ? QueueHelper.SearchFile(1428526)
                    : (value == QueueHelper.SearchFile(1428518) ? 1 : 0) == QueueHelper.SearchFile(1428522) ? 1 : 0;
                // Throws before the write, so a rejected value leaves the stored entry unchanged.
                if (invalid != 0)
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(411553), 
                        LineManager.ExtractControl(411586));
                FormatTextFile[AspectSettings.addressDisposed] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Both possible entries are cleared first, so switching between a ProcessManager and
        /// another scope kind never leaves a stale entry under the other key. Setting null, or a
        /// scope whose RebuildToolbar returns null, leaves both entries cleared.
        /// </summary>
        public BuilderScope NavigateAssembly
        {
            get => urlCollection;
            set
            {
                lastHandler[AspectSettings.activeValues] = null;
                lastHandler[AspectSettings.valuesList] = null;
                urlCollection = value;
                if (urlCollection != null)
                {
                    var component = urlCollection.RebuildToolbar();
                    if (component != null)
                    {
                        // A ProcessManager's component is stored as-is under valuesList, and every
                        // other scope's component goes under activeValues.
                        if (urlCollection is ProcessManager)
                            lastHandler[AspectSettings.valuesList] = component;
                        else
                        {
                            // A ViewEditor component gets the pathCache flag set and its own
                            // childPath entry removed before it is attached, and other component
                            // types are stored untouched.
                            var editor = component as ViewEditor;
                            if (editor != null)
                            {
                                editor[AspectSettings.pathCache] = new PdfBoolean(QueueHelper.SearchFile(1428530) != 0);
                                editor[AspectSettings.childPath] = null;
                            }

                            lastHandler[AspectSettings.activeValues] = component;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same mirror pattern as EnableWindow and AllocateNode: the field and its dictionary entry
        /// (lockID here) are always updated together.
        /// </summary>
        public LineHelper UncheckTextFile
        {
            get => urlLength;
            set
            {
                urlLength = value;
                if (urlLength == null)
                    lastHandler[AspectSettings.lockID] = null;
                else
                    lastHandler[AspectSettings.lockID] = urlLength.ExtractControl;
            }
        }

        public TextFileOptions AllocateNode
        {
            get => firstPropStore;
            set
            {
                firstPropStore = value;
                if (firstPropStore != null)
                {
                    lastHandler[AspectSettings.activeOutput] =
                        firstPropStore.ResolvePane;
                }
                else
                    lastHandler[AspectSettings.activeOutput] = null;
            }
        }

        public SelectionProvider EnableWindow
        {
            get => linePosition;
            set
            {
                linePosition = value;
                if (linePosition != null)
                    lastHandler[AspectSettings.currentPropStore] = linePosition.ExtractControl;
                else
                    lastHandler[AspectSettings.currentPropStore] = null;
            }
        }

        /// <summary>
        /// Plain field only; unlike its neighbours, it writes nothing into the dictionary.
        /// </summary>
        public ConnectionContext SearchLine
        {
            get => managerCache;
            set => managerCache = value;
        }

        /// <summary>
        /// Returns null when no probe matches. Order matters because the first probe that accepts
        /// wins, and each probe must leave the stream where the next one expects to start.
        /// ControlInfo is never chosen here.
        /// </summary>
        public static QueueService SelectResource(System.IO.Stream keywordsID)
        {
            QueueService result = null;
            // StreamLayout is the only candidate constructed with an extra fixed argument.
            if (StreamLayout.JoinStub(keywordsID))
                result = new StreamLayout(keywordsID, QueueHelper.SearchFile(1428534));
            else if (RegistrySettings.DisconnectBitmap(keywordsID))
                result = new RegistrySettings(keywordsID);
            else if (FileAttribute.GenerateRegistry(keywordsID))
                result = new FileAttribute(keywordsID);
            else if (PageEditor.CheckDialog(keywordsID))
                result = new PageEditor(keywordsID);
            else if (DiskLayout.CopyProcess(keywordsID))
                result = new DiskLayout(keywordsID);
            else if (SymbolSettings.CheckBookmark(keywordsID))
                result = new SymbolSettings(keywordsID);
            return result;
        }

        /// <summary>
        /// The stream is disposed as soon as the call returns, so the chosen type has to finish
        /// reading everything it needs inside its constructor.
        /// </summary>
        public static QueueService SelectResource(string keywordsID)
        {
            using (var stream = System.IO.File.OpenRead(keywordsID)) return SelectResource(stream);
        }

        /// <summary>
        /// Re-encodes the stored data and records the filter used for it. If keywordsID matches
        /// neither branch, the data is left as is, and format stays null when it is passed on at
        /// the end.
        /// </summary>
        public virtual void AttachView(IconType keywordsID)
        {
            GroupEditor format = null;
            // Rewinds the stored data before re-encoding so the encoder reads it from the start.
            lastHandler.UnregisterActivator.Position = QueueHelper.SearchFile(1428538);
            // Re-encodes with TemplateResolver.ToggleBitmap, the same step that ControlInfo uses
            // when it records fontMap.
            if (keywordsID == IconType.TaskbarIconEnabled)
            {
                format = AspectSettings.fontMap;
                lastHandler.UnregisterActivator = TemplateResolver.ToggleBitmap(lastHandler.UnregisterActivator);
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1428542))
            {
                format = AspectSettings.idSet;
                var assistant = new AssistantHelper(new PdfDictionary());
                var output = new BitmapEventArgs();
                assistant.ListActivity(lastHandler.UnregisterActivator, output);
                lastHandler.UnregisterActivator = output;
            }

            // The filter entry may be missing, a single GroupEditor, or already a PdfArray, and it
            // is normalised to an array here.
            var filters = lastHandler[AspectSettings.outputInitialized] as PdfArray;
            if (filters == null)
            {
                filters = new PdfArray();
                // An existing single filter is carried into the new array, so the earlier encoding
                // stays listed alongside the new one.
                var existing = lastHandler[AspectSettings.outputInitialized] as GroupEditor;
                if (existing != null)
                    filters.CheckDeployment(existing);
                lastHandler[AspectSettings.outputInitialized] = filters;
            }

            // Records the chosen filter in the array through TestCondition, using a fixed first
            // argument.
            filters.TestCondition(QueueHelper.SearchFile(1428546), format);
        }
    }

    /// <summary>
    /// Built through the parameterless base constructor, so the dictionary already holds the
    /// logDisposed entry when ExitProject runs.
    /// </summary>
    public class FileAttribute : QueueService
    {
        /// <summary>
        /// The FileStream is disposed after ExitProject; this is safe because ExitProject copies
        /// all the bytes into a new buffer first.
        /// </summary>
        public FileAttribute(string keywordsID)
        {
            using (var stream = new System.IO.FileStream(keywordsID, 
                (System.IO.FileMode)QueueHelper.SearchFile(1428726),
                (System.IO.FileAccess)QueueHelper.SearchFile(1428730), 
                (System.IO.FileShare)QueueHelper.SearchFile(1428734))) ExitProject(stream);
        }

        public FileAttribute(System.IO.Stream keywordsID)
        {
            ExitProject(keywordsID);
        }

        /// <summary>
        /// Copies the whole stream into a new BitmapEventArgs, reads the header dimensions and
        /// component count from it, and fills the dictionary entries for size, filter and colour
        /// space.
        /// </summary>
        private void ExitProject(System.IO.Stream keywordsID)
        {
            byte[] buffer = new byte[QueueHelper.SearchFile(1428578)];
            FormatTextFile.UnregisterActivator = new BitmapEventArgs();
            // Read loop: each chunk of up to buffer.Length bytes is appended until Read returns no
            // more than the loop bound.
            int read = keywordsID.Read(buffer, QueueHelper.SearchFile(1428582),
                buffer.Length);
            while (read > QueueHelper.SearchFile(1428594))
            {
                FormatTextFile.UnregisterActivator.Write(buffer, QueueHelper.SearchFile(1428586),
                    read);
                read = keywordsID.Read(buffer, QueueHelper.SearchFile(1428590),
                    buffer.Length);
            }

            // Rewinds the copy so DatabaseInvoker parses it from the first byte.
            FormatTextFile.UnregisterActivator.Position = QueueHelper.SearchFile(1428598);
            var reader = new DatabaseInvoker();
            int horizontal = QueueHelper.SearchFile(1428602);
            int vertical = QueueHelper.SearchFile(1428606);
            int components = QueueHelper.SearchFile(1428610);
            // Any parse failure is ignored. Because out arguments are written through directly,
            // values assigned before the exception survive; the others keep the preset defaults
            // above.
            try
            {
                reader.ExtractControl(FormatTextFile.UnregisterActivator, out horizontal, 
                    out vertical, out components);
            }
            catch
            {
            }

            FormatTextFile.UnregisterActivator.Position = QueueHelper.SearchFile(1428614);
            FormatTextFile[AspectSettings.outputInitialized] = AspectSettings.logInstance;
            FormatTextFile[AspectSettings.rootFont] = new PdfNumber(horizontal);
            FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber(vertical);
            FormatTextFile[AspectSettings.addressDisposed] = new PdfNumber(QueueHelper.ToggleAssistant(1428618));
            // The component count, offset by a constant, picks the colour-space entry. For
            // example, a count two above that constant selects idToken. An offset other than 0, 2
            // or 3 leaves childPath unset.
            switch (components - QueueHelper.SearchFile(1428626))
            {
                case 0:
                {
                    FormatTextFile[AspectSettings.childPath] = AspectSettings.filterLength;
                    break;
                }
                case 2:
                {
                    FormatTextFile[AspectSettings.childPath] = AspectSettings.idToken;
                    break;
                }
                case 3:
                {
                    FormatTextFile[AspectSettings.childPath] =
                        AspectSettings.optionsCollection;
                    break;
                }
            }
        }

        /// <summary>
        /// Setter rejects values depending on whether they exceed a bound, then writes rootFont;
        /// the same pattern appears in every subclass below.
        /// </summary>
        public override int OpenNetwork
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347902),
                QueueHelper.SearchFile(1428630));
            set
            {
                // Compares the bound check, as 1 or 0, with a constant, and throws
                // ArgumentOutOfRangeException before anything is stored.
                if ((value > QueueHelper.SearchFile(1428634) ? 1 : 0) == QueueHelper.SearchFile(1428638))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927),
                        LineManager.ExtractControl(411255));
                FormatTextFile[AspectSettings.rootFont] = new PdfNumber(value);
            }
        }

        public override int ListActivity
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347915), 
                QueueHelper.SearchFile(1428642));
            set
            {
                if ((value > QueueHelper.SearchFile(1428646) ? 1 : 0) == QueueHelper.SearchFile(1428650))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938),
                        LineManager.ExtractControl(411342));
                FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Probe used by SelectResource. Streams no longer than a fixed length are not inspected at
        /// all and get a fixed default result.
        /// </summary>
        internal static bool GenerateRegistry(System.IO.Stream keywordsID)
        {
            bool result = QueueHelper.SearchFile(1428654) != 0;
            // Length has to be supported, so the probe needs a seekable stream.
            if (keywordsID.Length > QueueHelper.SearchFile(1428658))
            {
                byte[] header = new byte[QueueHelper.SearchFile(1428662)];
                keywordsID.Read(header, QueueHelper.SearchFile(1428666),
                    QueueHelper.SearchFile(1428670));
                // Seeks to a fixed offset and origin after reading, rather than by the number of
                // bytes read, so the next probe's position depends on those constants.
                keywordsID.Seek(QueueHelper.SearchFile(1428674),
                    (System.IO.SeekOrigin)QueueHelper.SearchFile(1428678));
                // The first two checked bytes must match exactly, and the third may take either of
                // two values.
                bool leadMatches = header[QueueHelper.SearchFile(1428682)] == QueueHelper.SearchFile(1428686) &&
                                   header[QueueHelper.SearchFile(1428690)] == QueueHelper.SearchFile(1428694) &&
                                   (header[QueueHelper.SearchFile(1428698)] == QueueHelper.SearchFile(1428702) || 
                                    header[QueueHelper.SearchFile(1428706)] == QueueHelper.SearchFile(1428710));
                // Without the lead match the result is a fixed constant; with it, one more header
                // byte decides.
                result = (!leadMatches
                    ? QueueHelper.SearchFile(1428722)
                    : header[QueueHelper.SearchFile(1428714)] == QueueHelper.SearchFile(1428718) ? 1 : 0) != 0;
            }

            return result;
        }
    }

    /// <summary>
    /// Parses header data through JpegReader, derives size, orientation, decode ranges and colour
    /// space from it, and throws ProcessLoader when the header check fails.
    /// </summary>
    public class RegistrySettings : QueueService
    {
        public RegistrySettings(string keywordsID)
        {
            using (var stream = new System.IO.FileStream(keywordsID, 
                (System.IO.FileMode)QueueHelper.SearchFile(1428926), 
                (System.IO.FileAccess)QueueHelper.SearchFile(1428930), 
                (System.IO.FileShare)QueueHelper.SearchFile(1428934))) ExitProject(stream);
        }

        public RegistrySettings(System.IO.Stream keywordsID)
        {
            ExitProject(keywordsID);
        }

        /// <summary>
        /// Replaces the dictionary with a fresh one, so entries left by the base constructor do not
        /// carry over.
        /// </summary>
        private void ExitProject(System.IO.Stream keywordsID)
        {
            FormatTextFile = new ViewEditor();
            FormatTextFile[AspectSettings.logDisposed] = AspectSettings.propStoreMap;
            // A stream that is already a BitmapEventArgs is used directly instead of copied, and
            // its position is left as the caller set it.
            BitmapEventArgs existing = keywordsID as BitmapEventArgs;
            if (existing != null)
            {
                FormatTextFile.UnregisterActivator = existing;
            }
            else
            {
                byte[] buffer = new byte[QueueHelper.SearchFile(1428738)];
                FormatTextFile.UnregisterActivator = new BitmapEventArgs();
                int read = keywordsID.Read(buffer, QueueHelper.SearchFile(1428742),
                    buffer.Length);
                while (read > QueueHelper.SearchFile(1428754))
                {
                    FormatTextFile.UnregisterActivator.Write(buffer, QueueHelper.SearchFile(1428746),
                        read);
                    read = keywordsID.Read(buffer, QueueHelper.SearchFile(1428750),
                        buffer.Length);
                }

                FormatTextFile.UnregisterActivator.Position = QueueHelper.SearchFile(1428758);
            }

            FormatTextFile[AspectSettings.outputInitialized] = AspectSettings.reasonAvailable;
            JpegReader header;
            header = new JpegReader(FormatTextFile.UnregisterActivator);
            // Header validation: when EditPage's result matches the constant, construction stops
            // with ProcessLoader before any entry below is written.
            if ((header.EditPage() ? 1 : 0) == QueueHelper.SearchFile(1428762))
                throw new ProcessLoader(LineManager.ExtractControl(411671));
            int low, high;
            low = QueueHelper.SearchFile(1428766);
            high = QueueHelper.SearchFile(1428770);
            // Alternative decode bounds are used when JoinTextFile is false and the first constant
            // is nonzero, or when it is true and the component count equals a constant.
            if ((!header.JoinTextFile
                    ? QueueHelper.SearchFile(1428778)
                    : header.NavigateStub == QueueHelper.SearchFile(1428774) ? 1 : 0) != 0)
            {
                low = QueueHelper.SearchFile(1428782);
                high = QueueHelper.SearchFile(1428786);
            }

            PdfArray ranges;
            ranges = new PdfArray();
            // Adds one low/high pair per loop step up to the component count; if the start and
            // step let the loop run three times, the array holds six numbers: low, high, low,
            // high, low, high.
            for (int index = QueueHelper.SearchFile(1428790); index < header.NavigateStub; index += QueueHelper.SearchFile(1428794)) {
                ranges.CheckDeployment(new PdfNumber(low));
                ranges.CheckDeployment(new PdfNumber(high));
            }

            FormatTextFile[AspectSettings.categoryLength] = ranges;
            // Orientation comes straight from the header's SaveSymbol value, which SortEmulator
            // and PublishReference later read.
            DisableOutline = (OrientationKind)header.SaveSymbol;
            // These go through the validating setters, so a header dimension out of range throws
            // ArgumentOutOfRangeException during construction.
            OpenNetwork = header.ExitTemplate;
            ListActivity = header.EditMenu;
            FormatTextFile[AspectSettings.addressDisposed] = new PdfNumber(QueueHelper.ToggleAssistant(1428798));
            // Same offset scheme as FileAttribute. Assigning IncreaseForm also writes childPath,
            // and any other offset leaves both unset.
            switch (header.NavigateStub - QueueHelper.SearchFile(1428806))
            {
                case 0:
                {
                    IncreaseForm = new GrayColorSpace();
                    break;
                }
                case 2:
                {
                    IncreaseForm = new PaneContext();
                    break;
                }
                case 3:
                {
                    IncreaseForm = new BookmarkFactory();
                    break;
                }
            }
        }

        public override int OpenNetwork
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347902),
                QueueHelper.SearchFile(1428810));
            set
            {
                if ((value > QueueHelper.SearchFile(1428814) ? 1 : 0) == QueueHelper.SearchFile(1428818))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927),
                        LineManager.ExtractControl(411255));
                FormatTextFile[AspectSettings.rootFont] = new PdfNumber(value);
            }
        }

        public override int ListActivity
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347915),
                QueueHelper.SearchFile(1428822));
            set
            {
                if ((value > QueueHelper.SearchFile(1428826) ? 1 : 0) == QueueHelper.SearchFile(1428830))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938),
                        LineManager.ExtractControl(411342));
                FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Needs enough bytes for the whole header, and returns false on a short read after
        /// restoring the position.
        /// </summary>
        internal static bool DisconnectBitmap(System.IO.Stream keywordsID)
        {
            byte[] header = new byte[QueueHelper.SearchFile(1428834)];
            int read = keywordsID.Read(header, QueueHelper.SearchFile(1428838),
                header.Length);
            // Seeks back by the number of bytes Read returned, so later probes see the same bytes.
            keywordsID.Seek(read * (-(long)1), (System.IO.SeekOrigin)QueueHelper.SearchFile(1428842));
            if (read < header.Length)
                return false;
            // Nine fixed positions must match, one of them a zero byte, before the final byte is
            // even checked.
            bool signatureMatches = header[QueueHelper.SearchFile(1428846)] == QueueHelper.SearchFile(1428850) &&
                                    header[QueueHelper.SearchFile(1428854)] == QueueHelper.SearchFile(1428858) &&
                                    header[QueueHelper.SearchFile(1428862)] == QueueHelper.SearchFile(1428866) &&
                                    header[QueueHelper.SearchFile(1428870)] == QueueHelper.SearchFile(1428874) &&
                                    header[QueueHelper.SearchFile(1428878)] == 0 &&
                                    header[QueueHelper.SearchFile(1428882)] == QueueHelper.SearchFile(1428886) &&
                                    header[QueueHelper.SearchFile(1428890)] == QueueHelper.SearchFile(1428894) &&
                                    header[QueueHelper.SearchFile(1428898)] == QueueHelper.SearchFile(1428902) &&
                                    header[QueueHelper.SearchFile(1428906)] == QueueHelper.SearchFile(1428910);
            // When the signature matches, one further byte decides the result; otherwise a
            // constant does.
            bool result = (!signatureMatches
                ? QueueHelper.SearchFile(1428922)
                : header[QueueHelper.SearchFile(1428914)] == QueueHelper.SearchFile(1428918) ? 1 : 0) != 0;
            return result;
        }
    }

    /// <summary>
    /// Hands all parsing to AddinSet, whose DeployEditor builds the dictionary.
    /// </summary>
    public class PageEditor : QueueService
    {
        public PageEditor(string keywordsID) : this(keywordsID, QueueHelper.SearchFile(1428962) != 0)
        {
        }

        public PageEditor(string keywordsID, bool windowAvailable)
        {
            using (var stream = new System.IO.FileStream(keywordsID, 
                (System.IO.FileMode)QueueHelper.SearchFile(1428966), 
                (System.IO.FileAccess)QueueHelper.SearchFile(1428970), 
                (System.IO.FileShare)QueueHelper.SearchFile(1428974))) ExitProject(stream, windowAvailable);
        }

        public PageEditor(System.IO.Stream keywordsID) : 
            this(keywordsID, QueueHelper.SearchFile(1428978) != 0)
        {
        }

        public PageEditor(System.IO.Stream keywordsID, bool windowAvailable)
        {
            ExitProject(keywordsID, windowAvailable);
        }

        /// <summary>
        /// The flag is passed both to the parse step and to DeployEditor, so both use the same
        /// mode.
        /// </summary>
        private void ExitProject(System.IO.Stream keywordsID, bool windowAvailable)
        {
            AddinSet reader = new AddinSet();
            reader.DeleteDomain(keywordsID, windowAvailable);
            FormatTextFile = reader.DeployEditor(windowAvailable);
            // Sets the field directly from the parsed colour-space entry, rebuilding the typed
            // object without writing the entry back through IncreaseForm.
            uriSet = BitmapInvoker.DeleteEditor(FormatTextFile[AspectSettings.childPath]);
        }

        public override int OpenNetwork
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347902),
                QueueHelper.SearchFile(1428938));
            set
            {
                if ((value > QueueHelper.SearchFile(1428942) ? 1 : 0) == QueueHelper.SearchFile(1428946))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927),
                        LineManager.ExtractControl(411255));
                FormatTextFile[AspectSettings.rootFont] = new PdfNumber(value);
            }
        }

        public override int ListActivity
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347915), 
                QueueHelper.SearchFile(1428950));
            set
            {
                if ((value > QueueHelper.SearchFile(1428954) ? 1 : 0) == QueueHelper.SearchFile(1428958))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938),
                        LineManager.ExtractControl(411342));
                FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Saves and restores Position around the AddinSet probe, so whatever it reads, the next
        /// probe in SelectResource starts at the same place.
        /// </summary>
        internal static bool CheckDialog(System.IO.Stream keywordsID)
        {
            long position = keywordsID.Position;
            bool result = AddinSet.ToggleBitmap(keywordsID);
            keywordsID.Position = position;
            return result;
        }
    }

    /// <summary>
    /// Not reached from SelectResource, so it is only used when constructed explicitly.
    /// </summary>
    public class ControlInfo : QueueService
    {
        public ControlInfo(string keywordsID) : 
            this(keywordsID, QueueHelper.SearchFile(1429006) != 0)
        {
        }

        public ControlInfo(string keywordsID, bool windowAvailable)
        {
            using (var stream = new System.IO.FileStream(keywordsID, 
                (System.IO.FileMode)QueueHelper.SearchFile(1429010), 
                (System.IO.FileAccess)QueueHelper.SearchFile(1429014), 
                (System.IO.FileShare)QueueHelper.SearchFile(1429018))) ExitProject(stream, windowAvailable);
        }

        public ControlInfo(System.IO.Stream keywordsID) : 
            this(keywordsID, QueueHelper.SearchFile(1429022) != 0)
        {
        }

        public ControlInfo(System.IO.Stream keywordsID, bool windowAvailable)
        {
            ExitProject(keywordsID, windowAvailable);
        }

        /// <summary>
        /// With the flag set, the stream is encoded through TemplateResolver.ToggleBitmap and
        /// fontMap is recorded as the filter, matching AttachView's TaskbarIconEnabled branch.
        /// Otherwise the stream is wrapped in a BitmapEventArgs and no filter entry is written.
        /// </summary>
        private void ExitProject(System.IO.Stream keywordsID, bool windowAvailable)
        {
            BitmapEventArgs data = null;
            if (windowAvailable)
            {
                data = TemplateResolver.ToggleBitmap(keywordsID);
                FormatTextFile[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            }
            else
                data = new BitmapEventArgs(keywordsID);
            FormatTextFile.UnregisterActivator = data;
        }

        /// <summary>
        /// Same bound-checked setters as the other subclasses; ExitProject never sets the size
        /// entries, so the getters return their defaults until these are assigned.
        /// </summary>
        public override int OpenNetwork
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347902),
                QueueHelper.SearchFile(1428982));
            set
            {
                if ((value > QueueHelper.SearchFile(1428986) ? 1 : 0) == QueueHelper.SearchFile(1428990))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927),
                        LineManager.ExtractControl(411255));
                FormatTextFile[AspectSettings.rootFont] = new PdfNumber(value);
            }
        }

        public override int ListActivity
        {
            get => FormatTextFile.ToggleMemory(LineManager.ExtractControl(347915),
                QueueHelper.SearchFile(1428994));
            set
            {
                if ((value > QueueHelper.SearchFile(1428998) ? 1 : 0) == QueueHelper.SearchFile(1429002))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938),
                        LineManager.ExtractControl(411342));
                FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber(value);
            }
        }
    }
}
