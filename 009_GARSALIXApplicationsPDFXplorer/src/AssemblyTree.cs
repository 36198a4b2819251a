/*
 * Wraps a list of text parts, each from a string or copied from another tree, and lays them out at
 * a given width into an item list that is cached until the width changes. ListActivity lays out,
 * moves a leading run of items into a new tree flagged as a continuation, and leaves the rest in
 * place. DeleteDomain and LoadOutline read the laid-out items, so layout must happen before they
 * are called. AddinSite is a FileToken that carries one extra char through copies and substrings.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    #region Platform Code

    public partial class AssemblyTree
    {
        /// <summary>
        /// parts is the source content, items the layout built from it, and currentWidth the width
        /// that items was built for. isContinuation is set only on trees returned by ListActivity.
        /// </summary>
        private PackageHelper parts; private ConnectionContext context; private ImageType items;
        private double currentWidth; private bool isContinuation;
        /// <summary>
        /// The initial width is compared by the getters below, which throw until a layout width has
        /// been set.
        /// </summary>
        public AssemblyTree() { parts = new PackageHelper(); currentWidth = QueueHelper.ToggleAssistant(1655718); }
        public AssemblyTree(string text) : this(text, null) { }
        public AssemblyTree(string text, OptionsTree options) : this() { if (text == null) throw new ArgumentNullException(LineManager.ExtractControl(366947)); parts.Add(new ConfigDesigner(text)); if (options != null) ((object)parts[QueueHelper.SearchFile(1655726)].ExitProject[QueueHelper.SearchFile(1655730)] as FileToken).GenerateRegistry = options; }
        /// <summary>
        /// Only the parts are copied, each into a new ConfigDesigner. Items and context are not
        /// copied, so the copy has to be laid out again.
        /// </summary>
        public AssemblyTree(AssemblyTree source) { parts = new PackageHelper(); for (int i = QueueHelper.SearchFile(1655734); i < source.parts.Count; i += QueueHelper.SearchFile(1655738)) parts.Add(new ConfigDesigner(source.parts[i])); currentWidth = QueueHelper.ToggleAssistant(1655742); }
        public PackageHelper ToggleAssistant { get { return parts; } }
        public ConnectionContext BuildFile { get { return context; } set { context = value; } }

        public double DeleteDomain
        {
            get { if (currentWidth < QueueHelper.ToggleAssistant(1655378)) throw new InvalidOperationException(LineManager.ExtractControl(423937));
                // Each item offers one candidate, and the result is the largest. One flag value
                // uses the current width; otherwise the item's value plus both side amounts is
                // used. For example, 10+2+3 and 8+0+0 give 15.
                double result = QueueHelper.ToggleAssistant(1655386); double before, after; for (int i = QueueHelper.SearchFile(1655394); i < items.Count; i += QueueHelper.SearchFile(1655402)) { before = items[i].FormatTextFile.SortEmulator; after = items[i].FormatTextFile.PublishReference; if ((int)items[i].FormatTextFile.CheckBookmark == QueueHelper.SearchFile(1655398)) result = Math.Max(currentWidth, result); else result = Math.Max(items[i].CheckBookmark + before + after, result); }
                return result; } }

        public double[] LoadOutline
        {
            get { if (currentWidth < QueueHelper.ToggleAssistant(1655434)) throw new InvalidOperationException(LineManager.ExtractControl(424307));
                // The line index advances when an item starts a new line, and that item's leading
                // amount is added. The item's own amount is then added directly or by its
                // ResolvePane mode. Because totals has one slot per part, more lines than parts
                // throws IndexOutOfRangeException.
                double[] totals = new double[parts.Count]; int line = QueueHelper.SearchFile(1655442); for (int i = QueueHelper.SearchFile(1655446); i < items.Count; i += QueueHelper.SearchFile(1655470)) { if ((byte)(items[i].OpenOutline ? QueueHelper.SearchFile(1655454) : i == QueueHelper.SearchFile(1655450) ? 1 : 0) != 0) { line += QueueHelper.SearchFile(1655458); totals[line] += items[i].FormatTextFile.JoinStub; } if ((byte)(items[i].OpenOutline ? QueueHelper.SearchFile(1655466) : i == QueueHelper.SearchFile(1655462) ? 1 : 0) != 0) { totals[line] += items[i].AttachView; } else { switch (items[i].FormatTextFile.ResolvePane) { case DriveLoader.keywordsID: totals[line] += items[i].AttachView; break; case DriveLoader.windowAvailable: totals[line] += items[i].FormatTextFile.OpenOutline; break; case DriveLoader.firstCategory: totals[line] += items[i].AttachView * items[i].FormatTextFile.OpenOutline; break; } } if (items[i].JoinStub) totals[line] += items[i].FormatTextFile.FormatTextFile; }
                return totals; } }

        internal ImageType ToggleBitmap { get { return items; } }

        internal double IncreaseXmlFile { get { return currentWidth; } }

        internal bool OpenNetwork { get { return isContinuation; } }

        public AssemblyTree ListActivity(double width, double available) { return ListActivity(width, available, QueueHelper.SearchFile(1655474) != 0); }

        public AssemblyTree ListActivity(double width, double available, bool reset)
        {
            // Nothing to lay out returns null rather than an empty tree.
            items = OpenOutline(width); if (items.Count == QueueHelper.SearchFile(1655478)) return null;
            ImageType taken = new ImageType();
            int count = JoinStub(available);
            // The item at a fixed index is removed on each pass and appended to taken. This keeps
            // the items' order in the new tree.
            AssemblyTree result; for (int i = QueueHelper.SearchFile(1655482); i < count; i += QueueHelper.SearchFile(1655494)) { taken.Add(items[QueueHelper.SearchFile(1655486)]); items.RemoveAt(QueueHelper.SearchFile(1655490)); }

            // Reset runs only after the taken items have left this tree.
            if (reset) { ResolvePane(); }
            // CheckBookmark installs the items and width directly, so the new tree does not lay
            // itself out again.
            result = new AssemblyTree(); result.CheckBookmark(taken, width); result.isContinuation = QueueHelper.SearchFile(1655498) != 0; return result;
        }
        public void AttachView(double width) { if (currentWidth == width) return; items = OpenOutline(width); }
        /// <summary>
        /// Resetting the width and clearing items forces the next OpenOutline call to rebuild.
        /// </summary>
        public void ExitProject() { currentWidth = QueueHelper.ToggleAssistant(1655502); if (items != null) items.Clear(); }
        internal void CheckBookmark(ImageType newItems, double width) { items = newItems; currentWidth = width; }
        internal ImageType OpenOutline(double width)
        {
            // A special width value means reuse the current width when one is set, otherwise a
            // fallback width.
            if (width == QueueHelper.ToggleAssistant(1655606)) { if (currentWidth > QueueHelper.ToggleAssistant(1655614)) width = currentWidth; else width = QueueHelper.ToggleAssistant(1655622); }
            if (currentWidth == width) return items;
            currentWidth = width;
            // Each part appends its pieces for this width to one fresh list.
            items = new ImageType(); for (int i = QueueHelper.SearchFile(1655634); i < parts.Count; i += QueueHelper.SearchFile(1655638)) parts[i].EnableWindow(width, items); return items;
        }

        internal int JoinStub(double available) { double remainder; int count = JoinStub(available, out remainder); return count; }

        public override string ToString()
        {
            // The separator goes only between parts, never before the first.
            string result = ""; for (int i = QueueHelper.SearchFile(1655706); i < parts.Count; i += QueueHelper.SearchFile(1655714)) { if (i > QueueHelper.SearchFile(1655710)) result += LineManager.ExtractControl(345188); result += parts[i].ToString(); } return result;
        }
    }

    internal class AddinSite : FileToken
    {
        private char marker;
        internal AddinSite() : base("") { }
        internal AddinSite(string text) : base(text) { }
        internal AddinSite(string text, OptionsTree options) : base(text, options) { }
        internal AddinSite(AddinSite source) : base(source) { marker = source.marker; }
        internal char SaveComponent { get { return marker; } set { marker = value; } }

        internal override FileToken SortEmulator(int start, int length)
        {
            // The copy keeps the marker. Substring throws ArgumentOutOfRangeException if start or
            // length fall outside the text.
            AddinSite copy = new AddinSite(this); copy.SelectResource = SelectResource.Substring(start, length); return copy;
        }
    }
    #endregion Platform Code
}
