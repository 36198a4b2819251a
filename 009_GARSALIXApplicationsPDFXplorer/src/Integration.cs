/*
 * Models text extracted from a page: DiskDesigner holds the page's lines (DialogInfo items in a
 * FunctionDictionary), their joined text, and two four-corner sets that ExitDevice derives from
 * the first and last lines. Assigning IncreaseForm rebuilds the page text, and ExitDevice must run
 * afterwards to refresh the corners that BatchBuildToolbar and BuildDevice reduce to bounding
 * boxes, as CheckDialog does when it cuts a line range into a new page. EnableWindow walks the
 * owner chain up to the root page and resolves a cached value through its PDF objects.
 * ToolbarEditor joins several pages' text, inserting a separator where consecutive pages lie far
 * apart, and lazily copies their outer corners.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Metadata of a Page
    /// </summary>
    public sealed class DiskDesigner {
        /// <summary>
        /// Owner passed to the constructor; EnableWindow starts its walk to the root here, and
        /// CheckDialog hands the same owner to every subrange page.
        /// </summary>
        private FileManager valid = null;
        /// <summary>
        /// Joined text of all lines, rebuilt whenever IncreaseForm is assigned; CheckBookmark and
        /// ToString both return it, and it stays null until then.
        /// </summary>
        private string windowAvailable = null;
        private string firstCategory = null;
        private double lastHandler = 0;
        private double previousLock = 0;
        /// <summary>
        /// Four corners filled by ExitDevice from the lines' ToggleBitmap arrays; BatchBuildToolbar
        /// reduces them to a bounding box.
        /// </summary>
        private PartitionCollection[] uriSet = {
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection()};
        /// <summary>
        /// Second four-corner set, filled by ExitDevice from the lines' IncreaseXmlFile arrays and
        /// reduced by BuildDevice.
        /// </summary>
        private PartitionCollection[] urlCollection = {
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection()};
        private FunctionDictionary urlLength = null;
        private MenuItemInfo firstPropStore = null;
        private PathLoader linePosition = null;
        private ConnectionLoader managerCache = null;
        /// <summary>
        /// Index used by EnableWindow when the resolved object is an array; only values from zero
        /// up to the array length minus one pick an element.
        /// </summary>
        private int activeWrapper = QueueHelper.SearchFile(2639185);
        /// <summary>
        /// Cache for EnableWindow; stays null until a lookup finds a value.
        /// </summary>
        private ConnectionContext nextUrl = null;
        private PdfDictionary activePropStore = null;
        /// <summary>
        /// Decides which line ExitDevice takes the first two corner slots from.
        /// </summary>
        private bool rootVariable = QueueHelper.SearchFile(2639181) != 0;
        /// <summary>
        /// Gap threshold set by DisableOutline and read back through GenerateRegistry; zero until
        /// DisableOutline runs or CheckDialog copies it.
        /// </summary>
        private double versionMap = 0;
        internal DiskDesigner(FileManager valid) {
            this.valid = valid;
        }
        public string CheckBookmark {
            get { return windowAvailable; }
            internal set { windowAvailable = value; }
        }
        /// <summary>
        /// Raw text that OpenOutline cleans; OpenOutline never changes this stored value.
        /// </summary>
        public string ResolvePane {
            get { return firstCategory; }
            internal set { firstCategory = value; }
        }
        /// <summary>
        /// Derives a cleaned copy of ResolvePane; a null ResolvePane gives null. The steps run in a
        /// fixed order: substitutions first, then suffix stripping, then removal of one inner
        /// match, then the recorded suffixes are appended again.
        /// </summary>
        public string OpenOutline {
            get {
                string str = null;
                if (firstCategory != null) {
                    str = firstCategory;
                    bool trailingTilde = false;
                    bool trailingExcl = false;
                    bool trailingUnderscore = false;
                    // replace special characters encoding
                    if (str.IndexOf(LineManager.ExtractControl(494274)) != QueueHelper.SearchFile(2638581)) {
                        // Replacement runs only when IndexOf differs from the looked-up value, and
                        // it rewrites every occurrence; its replacement text is the same lookup
                        // the first EndsWith check tests, so a substituted ending is then stripped
                        // as a suffix.
                        str = str.Replace(LineManager.ExtractControl(494274), LineManager.ExtractControl(494228));
                    }
                    if (str.IndexOf(LineManager.ExtractControl(494351)) != QueueHelper.SearchFile(2638589)) {
                        // The replacement text here is the same lookup that the fourth EndsWith
                        // check tests for, so it also feeds the suffix stripping below.
                        str = str.Replace(LineManager.ExtractControl(494351), LineManager.ExtractControl(494321));
                    }
                    // remove trailing ~,!,_ characters
                    if (str.EndsWith(LineManager.ExtractControl(494228))) {
                        // This single suffix sets two flags, so both matching endings are appended
                        // again at the end.
                        trailingTilde = true;
                        trailingExcl = true;
                        str = str.Remove(str.Length - QueueHelper.SearchFile(2638605), QueueHelper.SearchFile(2638609));
                    }
                    if (str.EndsWith(LineManager.ExtractControl(494299))) {
                        trailingTilde = true;
                        str = str.Remove(str.Length - QueueHelper.SearchFile(2638617), QueueHelper.SearchFile(2638621));
                    }
                    if (str.EndsWith(LineManager.ExtractControl(625342))) {
                        trailingUnderscore = true;
                        str = str.Remove(str.Length - QueueHelper.SearchFile(2638629), QueueHelper.SearchFile(2638633));
                    }
                    if (str.EndsWith(LineManager.ExtractControl(494321))) {
                        trailingExcl = true;
                        str = str.Remove(str.Length - QueueHelper.SearchFile(2638641), QueueHelper.SearchFile(2638645));
                    }
                    // These two endings are stripped without setting any flag, so they are not
                    // restored.
                    if (str.EndsWith(LineManager.ExtractControl(364806))) {
                        str = str.Remove(str.Length - QueueHelper.SearchFile(2638649), QueueHelper.SearchFile(2638653));
                    }
                    if (str.EndsWith(LineManager.ExtractControl(364811))) {
                        str = str.Remove(str.Length - QueueHelper.SearchFile(2638657), QueueHelper.SearchFile(2638661));
                    }
                    // remove invalid \r characters
                    int indexR = str.IndexOf(LineManager.ExtractControl(625361));
                    // Only the first match is removed; IndexOf returns -1 when there is none,
                    // hence the test against zero.
                    if (indexR >= 0) {
                        str = str.Remove(indexR, QueueHelper.SearchFile(2638673));
                    }
                    // Suffixes come back in a fixed order (tilde, then underscore, then
                    // exclamation, as flagged), whatever their order in the input.
                    if (trailingTilde) {
                        str += LineManager.ExtractControl(625368);
                    }
                    if (trailingUnderscore) {
                        str += LineManager.ExtractControl(625379);
                    }
                    if (trailingExcl) {
                        str += LineManager.ExtractControl(625398);
                    }
                }
                return str;
            }
        }
        /// <summary>
        /// Setting this also resets FormatTextFile to the same value, overwriting anything
        /// DisableOutline stored earlier; call DisableOutline after it when both are needed.
        /// </summary>
        public double JoinStub {
            get { return lastHandler; }
            internal set {
                lastHandler = value;
                previousLock = lastHandler;
            }
        }
        public double FormatTextFile {
            get { return previousLock; }
        }
        /// <summary>
        /// Overrides FormatTextFile with boxHeight and sets the gap threshold to boxHeight times
        /// version divided by a looked-up constant; ToolbarEditor.DeployEditor compares page gaps
        /// against it through GenerateRegistry.
        /// </summary>
        internal void DisableOutline(double boxHeight, double version) {
            previousLock = boxHeight;
            versionMap = boxHeight * version / QueueHelper.ToggleAssistant(2638677);
        }
        public PartitionCollection[] SortEmulator {
            get { return uriSet; }
            internal set { uriSet = value; }
        }
        public PartitionCollection[] PublishReference {
            get { return urlCollection; }
            internal set { urlCollection = value; }
        }
        /// <summary>
        /// Reduces the four corners to an axis-aligned box by taking the minimum and maximum of
        /// each coordinate, so corner order and any rotation do not matter; corners (10,20),
        /// (50,22), (52,40) and (8,38) give left 8, top 20 and extents 44 and 20. A null array
        /// gives null.
        /// </summary>
        public IconCollection BatchBuildToolbar {
            get {
                IconCollection rc = null;
                if (uriSet != null) {
                    PartitionCollection tl = uriSet[0];//topleft
                    PartitionCollection tr = uriSet[1];//topright
                    PartitionCollection br = uriSet[2];//bottomright
                    PartitionCollection bl = uriSet[3];//bottomleft
                    double left = Math.Min(Math.Min(tl.SearchFile, br.SearchFile), Math.Min(bl.SearchFile, tr.SearchFile));
                    double top = Math.Min(Math.Min(tl.RebuildToolbar, br.RebuildToolbar), Math.Min(bl.RebuildToolbar, tr.RebuildToolbar));
                    double right = Math.Max(Math.Max(tl.SearchFile, br.SearchFile), Math.Max(bl.SearchFile, tr.SearchFile));
                    double bottom = Math.Max(Math.Max(tl.RebuildToolbar, br.RebuildToolbar), Math.Max(bl.RebuildToolbar, tr.RebuildToolbar));
                    rc = new IconCollection(left, top, right - left, bottom - top);
                }
                return rc;
            }
        }
        /// <summary>
        /// Same min/max reduction over the second corner set; because all four corners are
        /// combined, the local names of the corners do not affect the result.
        /// </summary>
        public IconCollection BuildDevice {
            get {
                IconCollection rc = null;
                if (urlCollection != null) {
                    PartitionCollection ctl = urlCollection[0];
                    PartitionCollection ctr = urlCollection[1];
                    PartitionCollection cbl = urlCollection[2];
                    PartitionCollection cbr = urlCollection[3];
                    double left = Math.Min(Math.Min(ctl.SearchFile, cbl.SearchFile), Math.Min(cbr.SearchFile, ctr.SearchFile));
                    double top = Math.Min(Math.Min(ctl.RebuildToolbar, cbl.RebuildToolbar), Math.Min(cbr.RebuildToolbar, ctr.RebuildToolbar));
                    double right = Math.Max(Math.Max(ctl.SearchFile, cbl.SearchFile), Math.Max(cbr.SearchFile, ctr.SearchFile));
                    double bottom = Math.Max(Math.Max(ctl.RebuildToolbar, cbl.RebuildToolbar), Math.Max(cbr.RebuildToolbar, ctr.RebuildToolbar));
                    rc = new IconCollection(left, top, right - left, bottom - top);
                }
                return rc;
            }
        }
        /// <summary>
        /// Assigning the line list also rebuilds CheckBookmark by concatenating each line's
        /// LoadOutline with no separator, so "ab" and "cd" give "abcd"; a null value throws at
        /// Count. Corners are not refreshed here, so callers run ExitDevice afterwards.
        /// </summary>
        public FunctionDictionary IncreaseForm {
            get { return urlLength; }
            internal set {
                urlLength = value;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < urlLength.Count; i++) {
                    sb = sb.Append(urlLength[i].LoadOutline);
                }
                windowAvailable = sb.ToString();
            }
        }
        public MenuItemInfo SaveComponent {
            get { return firstPropStore; }
            internal set { firstPropStore = value; }
        }
        public PathLoader NavigateAssembly {
            get { return linePosition; }
            internal set { linePosition = value; }
        }

        public ConnectionLoader UncheckTextFile {
            get { return managerCache; }
            internal set { managerCache = value; }
        }

        public int AllocateNode {
            get { return activeWrapper; }
            internal set { activeWrapper = value; }
        }

        /// <summary>
        /// Resolved lazily: follows AllocateTemplate links until one is null, treats that object as
        /// a FileLayout, asks its service's ImageToken for the object registered under the owner's
        /// ReplaceFunction id, and looks the resulting dictionary up in NavigateTextFile. Only a
        /// found value is cached; a failed lookup leaves the cache null, so the whole search
        /// repeats on the next get.
        /// </summary>
        public ConnectionContext EnableWindow {
            get {
                if ((nextUrl == null) && (valid != null)) {
                    //get root page info
                    FileManager root = valid;
                    while ((root.AllocateTemplate != null)) {
                        root = root.AllocateTemplate;
                    }
                    FileLayout rootPage = root as FileLayout;
                    TextFileService rootPageService = rootPage.DeleteIcon.IncreaseDomain;
                    if ((rootPageService != null)) {
                        int componentID = valid.ReplaceFunction;
                        ImageToken imageToken = rootPageService.OpenNetwork;
                        // The id is skipped when it equals a looked-up sentinel value.
                        if ((imageToken != null) && (componentID != QueueHelper.SearchFile(2638729))) {
                            PdfObject origin = imageToken.ToggleDialog(componentID);
                            PdfDictionary streamObj = origin as PdfDictionary;
                            PdfArray array = origin as PdfArray;
                            // An array result is narrowed to the element at AllocateNode, but only
                            // when that index is in range; otherwise streamObj keeps the direct
                            // cast result.
                            if ((array != null) && (activeWrapper >= 0) && (activeWrapper < array.JoinTextFile)) {
                                streamObj = array[activeWrapper] as PdfDictionary;
                            }
                            if ((streamObj != null)) {
                                // When the key is absent, TryGetValue writes null into the cache,
                                // which keeps the retry behaviour described above.
                                rootPage.DeleteIcon.NavigateTextFile.TryGetValue(streamObj, out nextUrl);
                            }
                        }
                    }
                }
                return nextUrl;
            }
        }
        internal PdfDictionary SearchLine {
            get { return activePropStore; }
            set { activePropStore = value; }
        }
        internal bool SelectResource {
            get { return rootVariable; }
            set { rootVariable = value; }
        }
        /// <summary>
        /// Returns the gap threshold computed by DisableOutline or copied by CheckDialog.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double GenerateRegistry() {
            return versionMap;
        }
        /// <summary>
        /// String representation
        /// </summary>
        public override string ToString() {
            return windowAvailable;
        }
        /// <summary>
        /// Get Bitmap from Resources
        /// </summary>
        /// <returns></returns>
        public byte[] DisconnectBitmap() {
            // Starts from SearchLine, which must be set first; if its queryAvailable entry is an
            // array longer than a looked-up count, the element at a looked-up index replaces it,
            // and that element becomes null if it is not a dictionary. From the nested dictionary,
            // the first of three keys that holds a ViewEditor wins and its stream is read whole;
            // any missing step returns null.
            byte[] buffer = null;
            PdfDictionary parent = activePropStore;
            PdfArray parentArr = parent[AspectSettings.queryAvailable] as PdfArray;
            if ((parentArr != null) && (parentArr.JoinTextFile > QueueHelper.SearchFile(2638749))) {
                parent = parentArr[QueueHelper.SearchFile(2638757)] as PdfDictionary;
            }
            if (parent != null) {
                PdfDictionary grandPa = parent[AspectSettings.nextName] as PdfDictionary;
                if (grandPa != null) {
                    ViewEditor bitmap = grandPa[AspectSettings.firstNames] as ViewEditor;
                    if (bitmap == null) {
                        bitmap = grandPa[AspectSettings.lastCaption] as ViewEditor;
                    }
                    if (bitmap == null) {
                        bitmap = grandPa[AspectSettings.timerHeader] as ViewEditor;
                    }
                    if (bitmap != null) {
                        StreamBuffer data = bitmap.Enable;
                        // The buffer is sized to the full stream length and filled from the
                        // current position in one Read call.
                        buffer = new byte[data.Length];
                        int receivedSize = data.Read(buffer, 0, buffer.Length);
                        // Rewinds the shared stream so that later readers of the same ViewEditor
                        // start from the beginning.
                        data.Position = 0;
                    }
                }
            }
            return buffer;
        }
        public DiskDesigner CheckDialog(int viewIndex, int viewCount) {
            if (viewIndex < 0) {
                viewIndex = 0;
            }
            if ((viewIndex + viewCount) > urlLength.Count) {
                viewCount = urlLength.Count - viewIndex;
            }
            if (((viewIndex == 0) && (viewCount == urlLength.Count))) {
                // full page view
                return this;
            } else {
                // The subrange page shares the owner, outline and resource references, copies the
                // threshold, and rebuilds its text and corners from the selected lines; a start
                // past the end or a negative count gives an empty line list, which ExitDevice
                // handles with fixed corners.
                DiskDesigner newPage = new DiskDesigner(valid);
                newPage.ResolvePane = firstCategory;
                // Going through JoinStub also sets the new page's FormatTextFile to this value, so
                // a FormatTextFile that DisableOutline changed on this page is not carried over.
                newPage.JoinStub = lastHandler;
                newPage.versionMap = versionMap;
                newPage.SaveComponent = firstPropStore;
                newPage.NavigateAssembly = linePosition;
                List<DialogInfo> lines = new List<DialogInfo>();
                for (int i = viewIndex; i < (viewIndex + viewCount); i++) {
                    lines.Add(urlLength[i]);
                }
                newPage.IncreaseForm = new FunctionDictionary(lines);
                // IncreaseForm must be assigned before this call, which reads the new lines;
                // SelectResource is not copied, so the new page uses its initial value here.
                newPage.ExitDevice();
                return newPage;
            }
        }
        /// <summary>
        /// Calculate Box Hull
        /// </summary>
        internal void ExitDevice() {
            // With lines present, each corner slot is taken from the first or last line's own
            // corner arrays in reversed index order (slot 0 from element 3, slot 3 from element
            // 0); with no lines, all eight slots get fixed looked-up coordinates.
            if (urlLength.Count > 0) {
                if (rootVariable) {
                    // When SelectResource is set, the first and last lines swap roles: the last
                    // line supplies slots 0 and 1 and the first line slots 2 and 3.
                    uriSet[0] = urlLength[urlLength.Count - 1].ToggleBitmap[3];
                    uriSet[1] = urlLength[urlLength.Count - 1].ToggleBitmap[2];
                    uriSet[2] = urlLength[0].ToggleBitmap[1];
                    uriSet[3] = urlLength[0].ToggleBitmap[0];
                    urlCollection[0] = urlLength[urlLength.Count - 1].IncreaseXmlFile[3];
                    urlCollection[1] = urlLength[urlLength.Count - 1].IncreaseXmlFile[2];
                    urlCollection[2] = urlLength[0].IncreaseXmlFile[1];
                    urlCollection[3] = urlLength[0].IncreaseXmlFile[0];
                } else {
                    // Default order: the first line gives the top corners and the last line the
                    // bottom ones.
                    uriSet[0] = urlLength[0].ToggleBitmap[3];
                    uriSet[1] = urlLength[0].ToggleBitmap[2];
                    uriSet[2] = urlLength[urlLength.Count - 1].ToggleBitmap[1];
                    uriSet[3] = urlLength[urlLength.Count - 1].ToggleBitmap[0];
                    urlCollection[0] = urlLength[0].IncreaseXmlFile[3];
                    urlCollection[1] = urlLength[0].IncreaseXmlFile[2];
                    urlCollection[2] = urlLength[urlLength.Count - 1].IncreaseXmlFile[1];
                    urlCollection[3] = urlLength[urlLength.Count - 1].IncreaseXmlFile[0];
                }
            }
            else {
                uriSet[0] = new PartitionCollection(QueueHelper.ToggleAssistant(2638985), QueueHelper.ToggleAssistant(2638993));
                uriSet[1] = new PartitionCollection(QueueHelper.ToggleAssistant(2639005), QueueHelper.ToggleAssistant(2639013));
                uriSet[2] = new PartitionCollection(QueueHelper.ToggleAssistant(2639025), QueueHelper.ToggleAssistant(2639033));
                uriSet[3] = new PartitionCollection(QueueHelper.ToggleAssistant(2639045), QueueHelper.ToggleAssistant(2639053));
                urlCollection[0] = new PartitionCollection(QueueHelper.ToggleAssistant(2639065), QueueHelper.ToggleAssistant(2639073));
                urlCollection[1] = new PartitionCollection(QueueHelper.ToggleAssistant(2639085), QueueHelper.ToggleAssistant(2639093));
                urlCollection[2] = new PartitionCollection(QueueHelper.ToggleAssistant(2639105), QueueHelper.ToggleAssistant(2639113));
                urlCollection[3] = new PartitionCollection(QueueHelper.ToggleAssistant(2639125), QueueHelper.ToggleAssistant(2639133));
            }
        }
    }
    /// <summary>
    /// Read-only view over the passed list; it wraps the list rather than copying it, so changes
    /// made to that list show through.
    /// </summary>
    public sealed class XmlFileContext : System.Collections.ObjectModel.ReadOnlyCollection<DiskDesigner> {
        public XmlFileContext(System.Collections.Generic.IList<DiskDesigner> valid)
            : base(valid) {
        }
    }
    /// <summary>
    /// One line of text with two four-corner arrays; DiskDesigner.ExitDevice reads elements 0 to 3
    /// of both, so each must keep four entries.
    /// </summary>
    public sealed class DialogInfo {
        private int valid = 0;
        private bool windowAvailable = QueueHelper.SearchFile(2639329) != 0;
        private int firstCategory = QueueHelper.SearchFile(2639325);
        private string lastHandler = null;
        private PartitionCollection[] previousLock = {
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection()};
        private PartitionCollection[] uriSet = {
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection(),
			new PartitionCollection()};
        internal DialogInfo() {
        }
        public int BuildFile {
            get { return valid; }
            set { valid = value; }
        }
        internal bool DeleteDomain {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }
        internal int DeployEditor {
            get { return firstCategory; }
            set { firstCategory = value; }
        }
        public string LoadOutline {
            get { return lastHandler; }
            internal set { lastHandler = value; }
        }
        public PartitionCollection[] ToggleBitmap {
            get { return previousLock; }
            internal set { previousLock = value; }
        }
        public PartitionCollection[] IncreaseXmlFile {
            get { return uriSet; }
            internal set { uriSet = value; }
        }
        /// <summary>
        /// Square root of summed products of corner coordinate differences, with the corners picked
        /// by looked-up indices; when each product squares the difference between the same two
        /// corners, the result is their straight-line distance, so (0,0) and (3,4) give 5.
        /// </summary>
        public double OpenNetwork {
            get {
                return Math.Sqrt(
                (previousLock[QueueHelper.SearchFile(2639189)].SearchFile - previousLock[QueueHelper.SearchFile(2639193)].SearchFile) * (previousLock[QueueHelper.SearchFile(2639197)].SearchFile - previousLock[QueueHelper.SearchFile(2639201)].SearchFile) +
                (previousLock[QueueHelper.SearchFile(2639205)].RebuildToolbar - previousLock[QueueHelper.SearchFile(2639209)].RebuildToolbar) * (previousLock[QueueHelper.SearchFile(2639213)].RebuildToolbar - previousLock[QueueHelper.SearchFile(2639217)].RebuildToolbar));
            }
        }
        /// <summary>
        /// Same formula over another set of looked-up ToggleBitmap corner indices.
        /// </summary>
        public double ListActivity {
            get {
                return Math.Sqrt((previousLock[QueueHelper.SearchFile(2639221)].SearchFile - previousLock[QueueHelper.SearchFile(2639225)].SearchFile) * (previousLock[QueueHelper.SearchFile(2639229)].SearchFile - previousLock[QueueHelper.SearchFile(2639233)].SearchFile) +
                (previousLock[QueueHelper.SearchFile(2639237)].RebuildToolbar - previousLock[QueueHelper.SearchFile(2639241)].RebuildToolbar) * (previousLock[QueueHelper.SearchFile(2639245)].RebuildToolbar - previousLock[QueueHelper.SearchFile(2639249)].RebuildToolbar));
            }
        }
        /// <summary>
        /// Same formula applied to the IncreaseXmlFile corners.
        /// </summary>
        public double AttachView {
            get {
                return Math.Sqrt((uriSet[QueueHelper.SearchFile(2639253)].SearchFile - uriSet[QueueHelper.SearchFile(2639257)].SearchFile) * (uriSet[QueueHelper.SearchFile(2639261)].SearchFile - uriSet[QueueHelper.SearchFile(2639265)].SearchFile) +
                (uriSet[QueueHelper.SearchFile(2639269)].RebuildToolbar - uriSet[QueueHelper.SearchFile(2639273)].RebuildToolbar) * (uriSet[QueueHelper.SearchFile(2639277)].RebuildToolbar - uriSet[QueueHelper.SearchFile(2639281)].RebuildToolbar));
            }
        }
        /// <summary>
        /// String representation
        /// </summary>
        public override string ToString() {
            return lastHandler;
        }
    }
    /// <summary>
    /// Lines of Text on a Page
    /// </summary>
    public sealed class FunctionDictionary : System.Collections.ObjectModel.ReadOnlyCollection<DialogInfo> {
        /// <summary>
        /// Although read-only to outside callers, the two internal methods below insert and remove
        /// through Items, which edits the wrapped list itself; a fixed-size wrapped list such as an
        /// array throws NotSupportedException there.
        /// </summary>
        internal FunctionDictionary(System.Collections.Generic.IList<DialogInfo> valid) : base(valid) {
        }
        /// <summary>
        /// Inserts before index; valid indexes run from 0 to Count, and later lines shift up by
        /// one.
        /// </summary>
        internal void ExtractControl(int index, DialogInfo line) {
            Items.Insert(index, line);
        }
        /// <summary>
        /// Removes the line at index; later lines shift down by one.
        /// </summary>
        internal void SearchFile(int index) {
            Items.RemoveAt(index);
        }
    }
    /// <summary>
    /// Represents PDF Text. Contains information to show an area of a Page
    /// </summary>
    public class ToolbarEditor {
        /// <summary>
        /// Joined text, set by the text constructor or rebuilt by DeployEditor.
        /// </summary>
        private string valid = null;
        /// <summary>
        /// Pages whose texts are joined; BuildFile, DeleteDomain and DeployEditor all read it, so
        /// it must be set before they run.
        /// </summary>
        private XmlFileContext windowAvailable = null;
        /// <summary>
        /// Caches for BuildFile and DeleteDomain; each is built on first get and never cleared, so
        /// assigning ToggleAssistant later does not refresh them.
        /// </summary>
        private PartitionCollection[] firstCategory = null;
        private PartitionCollection[] lastHandler = null;
        internal ToolbarEditor() {
        }
        internal ToolbarEditor(string text) {
            valid = text;
        }
        /// <summary>
        /// Text of document between the pages pageIndex and pageIndex + pageCount - 1
        /// </summary>
        public string ToggleDialog {
            get { return valid; }
        }
        public XmlFileContext ToggleAssistant {
            get { return windowAvailable; }
            internal set { windowAvailable = value; }
        }
        /// <summary>
        /// Fills a new array with two corners from the page at a looked-up index and two from the
        /// last page, each wrapped in a new PartitionCollection built from the page's corner; a
        /// null or empty page list throws.
        /// </summary>
        public PartitionCollection[] BuildFile {
            get {
                if ((firstCategory == null)) {
                    firstCategory = new PartitionCollection[QueueHelper.SearchFile(2639333)];
                    firstCategory[QueueHelper.SearchFile(2639337)] = new PartitionCollection(windowAvailable[QueueHelper.SearchFile(2639341)].SortEmulator[QueueHelper.SearchFile(2639345)]);
                    firstCategory[QueueHelper.SearchFile(2639349)] = new PartitionCollection(windowAvailable[QueueHelper.SearchFile(2639353)].SortEmulator[QueueHelper.SearchFile(2639357)]);
                    firstCategory[QueueHelper.SearchFile(2639361)] = new PartitionCollection(windowAvailable[(windowAvailable.Count - 1)].SortEmulator[QueueHelper.SearchFile(2639369)]);
                    firstCategory[QueueHelper.SearchFile(2639373)] = new PartitionCollection(windowAvailable[(windowAvailable.Count - 1)].SortEmulator[QueueHelper.SearchFile(2639381)]);
                }
                return firstCategory;
            }
        }
        /// <summary>
        /// Same construction from the pages' PublishReference corners.
        /// </summary>
        public PartitionCollection[] DeleteDomain {
            get {
                if ((lastHandler == null)) {
                    lastHandler = new PartitionCollection[QueueHelper.SearchFile(2639385)];
                    lastHandler[QueueHelper.SearchFile(2639389)] = new PartitionCollection(windowAvailable[QueueHelper.SearchFile(2639393)].PublishReference[QueueHelper.SearchFile(2639397)]);
                    lastHandler[QueueHelper.SearchFile(2639401)] = new PartitionCollection(windowAvailable[QueueHelper.SearchFile(2639405)].PublishReference[QueueHelper.SearchFile(2639409)]);
                    lastHandler[QueueHelper.SearchFile(2639413)] = new PartitionCollection(windowAvailable[(windowAvailable.Count - 1)].PublishReference[QueueHelper.SearchFile(2639421)]);
                    lastHandler[QueueHelper.SearchFile(2639425)] = new PartitionCollection(windowAvailable[(windowAvailable.Count - 1)].PublishReference[QueueHelper.SearchFile(2639433)]);
                }
                return lastHandler;
            }
        }
        /// <summary>
        /// String representation
        /// </summary>
        public override string ToString() {
            return valid;
        }
        /// <summary>
        /// Rebuilds ToggleDialog by appending each page's CheckBookmark in order; before each page
        /// after the first, a looked-up separator goes in when the coordinate difference between
        /// corresponding corners of that page and the previous one exceeds the page's
        /// GenerateRegistry threshold.
        /// </summary>
        internal void DeployEditor() {
            // construct text 
            StringBuilder sb = new StringBuilder();
            // add floating text before first line
            if (windowAvailable.Count > 0) {
                sb.Append(windowAvailable[QueueHelper.SearchFile(2639441)].CheckBookmark);
            }
            for (int i = 1; i < windowAvailable.Count; i++) {
                // add leading \r between lines far away from each others;
                if (Math.Abs(windowAvailable[i].SortEmulator[QueueHelper.SearchFile(2639449)].SearchFile - windowAvailable[(i - 1)].SortEmulator[QueueHelper.SearchFile(2639457)].SearchFile) > windowAvailable[i].GenerateRegistry()) {
                    // avoid multiple leading \r
                    if (((windowAvailable[i].CheckBookmark.Length == 0) || (windowAvailable[i].CheckBookmark[QueueHelper.SearchFile(2639461)] != QueueHelper.SearchFile(2639465)))) {
                        sb.Append(LineManager.ExtractControl(1317));
                    }
                }
                sb.Append(windowAvailable[i].CheckBookmark);
            }
            valid = sb.ToString();
        }
    }
}
