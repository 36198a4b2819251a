/*
 * Collects coverage bytes for one row of pixels and records which pixels were touched as runs in
 * managerCache. The bytes go either into the class's own buffer or straight into a TextFileSite
 * row. A caller sets the x range with OpenNetwork, starts each row with CheckBookmark, and adds
 * single cells with ListActivity or runs with AttachView. It then calls ExitProject, which, when
 * firstPropStore is set, combines each recorded run with mask bytes that DatabaseService supplies.
 * OpenOutline exposes the current span index, which QueueAttribute.UncheckTextFile reads to decide
 * whether a row produced output.
 */
namespace GARSALIX.Applications.PDFXplorer
{

  internal class ControlSettings {
    private int minX;

    private int maxLength;

    private int lastX;

    private int currentY;

    private int currentSpan;

    private int coverOffset;

    /// <summary>
    /// When set, coverage is written into this site's rows and linePosition is not touched; when
    /// null, linePosition holds the row.
    /// </summary>
    private TextFileSite targetSite;

    internal bool urlLength;

    internal DatabaseService firstPropStore;

    /// <summary>
    /// Private row buffer indexed at coverOffset plus an x relative to minX; written only when
    /// targetSite is null.
    /// </summary>
    internal byte[] linePosition;

    /// <summary>
    /// Span records for the current row, filled at index currentSpan; entries below maxLength are
    /// allocated objects that are reused row after row.
    /// </summary>
    internal ProcessSerializer[] managerCache;

    internal int activeWrapper;

    internal ControlSettings() {
      minX = QueueHelper.SearchFile(88553);
      maxLength = QueueHelper.SearchFile(88557);
      lastX = QueueHelper.SearchFile(88561);
      linePosition = null;
      managerCache = null;
      currentSpan = QueueHelper.SearchFile(88565);
      coverOffset = QueueHelper.SearchFile(88569);
    }

    /// <summary>
    /// Must run before any row is built, since it resets lastX, minX and currentSpan at the end.
    /// count is maxX - minX plus a QueueHelper value. When count exceeds maxLength, the span array
    /// is replaced by a larger one with the old entries copied, and only the new tail gets fresh
    /// objects.
    /// </summary>
    internal void OpenNetwork(int minX, int maxX, TextFileSite site) {
      this.targetSite = site;
      coverOffset = QueueHelper.SearchFile(88429);

      int count = maxX - minX + QueueHelper.SearchFile(88433);
      if (count > this.maxLength) {
        // A private buffer is made only when no site is given; with a site, every write goes to
        // the site's rows instead.
        this.linePosition = site == null ? new byte[count] : null;
        ProcessSerializer[] newSegments = new ProcessSerializer[count];
        if (this.managerCache == null) {
          this.managerCache = newSegments;
        } else {
          System.Array.Copy((System.Array)this.managerCache, (System.Array)newSegments, this.managerCache.Length);
          this.managerCache = newSegments;
        }
        for (int i = this.maxLength; i < count; i += QueueHelper.SearchFile(88437)) {
          this.managerCache[i] = new ProcessSerializer();
        }
        this.maxLength = count;
      } else if ((byte)(this.linePosition != null && this.linePosition.Length >= count ? QueueHelper.SearchFile(88441) : site == null ? 1 : 0) != 0) {
        this.linePosition = new byte[count];
      }
      this.lastX = QueueHelper.SearchFile(88445);
      this.minX = minX;
      this.currentSpan = QueueHelper.SearchFile(88449);
    }

    /// <summary>
    /// Records one cell at absolute x: it shifts x to be relative to minX and stores the cover
    /// byte. A cell right after lastX lengthens the current span; any other cell opens a new span.
    /// Example: with minX 100, x 105 is stored at relative 5, and a new span gets keywordsID 105
    /// and firstCategory 5.
    /// </summary>
    internal void ListActivity(int x, int cover) {
      // When urlLength is set, the caller's cover is replaced by one fixed value for every cell.
      if (this.urlLength) {
        cover = QueueHelper.SearchFile(88453);
      }
      x -= this.minX;
      if (this.targetSite != null) {
        // The site offset uses the relative x and the site's own origin shifted by minX, so both
        // addressing modes refer to the same pixel.
        int offset = this.targetSite.BuildDevice(x, currentY, this.targetSite.FormatTextFile.keywordsID - this.minX, this.targetSite.FormatTextFile.windowAvailable, this.targetSite.FormatTextFile.ToggleDialog);
        byte[] row = this.targetSite.IncreaseForm(x, currentY);
        row[offset] = (byte)cover;
      } else {
        this.linePosition[coverOffset + x] = (byte)cover;
      }
      if (x == lastX + QueueHelper.SearchFile(88457)) {
        this.managerCache[currentSpan].windowAvailable += QueueHelper.SearchFile(88461);
      } else {
        currentSpan += QueueHelper.SearchFile(88465);
        this.managerCache[currentSpan].keywordsID = x + this.minX;
        this.managerCache[currentSpan].windowAvailable = QueueHelper.SearchFile(88469);
        this.managerCache[currentSpan].firstCategory = x;
      }
      lastX = x;
    }

    /// <summary>
    /// Same as ListActivity but for a run of length pixels sharing one cover value, written by
    /// VectorTree.ExtractControl. lastX is derived from the run's end so the next call can be
    /// tested for adjacency.
    /// </summary>
    internal void AttachView(int x, int length, int cover) {
      if (this.urlLength) {
        cover = QueueHelper.SearchFile(88473);
      }
      x -= this.minX;
      if (this.targetSite != null) {
        int offset = this.targetSite.BuildDevice(x, currentY, this.targetSite.FormatTextFile.keywordsID - this.minX, this.targetSite.FormatTextFile.windowAvailable, this.targetSite.FormatTextFile.ToggleDialog);
        byte[] row = this.targetSite.IncreaseForm(x, currentY);
        VectorTree.ExtractControl(row, offset, (byte)cover, length);
      } else {
        VectorTree.ExtractControl(this.linePosition, coverOffset + x, (byte)cover, length);
      }
      if (x == lastX + QueueHelper.SearchFile(88477)) {
        this.managerCache[currentSpan].windowAvailable += length;
      } else {
        currentSpan += QueueHelper.SearchFile(88481);
        this.managerCache[currentSpan].keywordsID = x + this.minX;
        this.managerCache[currentSpan].windowAvailable = length;
        this.managerCache[currentSpan].firstCategory = x;
      }
      lastX = x + length - QueueHelper.SearchFile(88485);
    }

    /// <summary>
    /// Finishes row y when firstPropStore is set. Each span indexed up to OpenOutline() has its
    /// bytes replaced by a QueueHelper constant plus pixel times mask, shifted right. Site rows are
    /// addressed by the span's absolute keywordsID, and the private buffer by coverOffset plus
    /// firstCategory.
    /// </summary>
    internal void ExitProject(int y) {
      currentY = y;
      if (this.firstPropStore != null) {
        if (this.targetSite != null) {
          for (int i = QueueHelper.SearchFile(88489); (i > OpenOutline() ? 1 : 0) == QueueHelper.SearchFile(88513); i += QueueHelper.SearchFile(88509)) {
            int pixelOffset = this.targetSite.BuildDevice(this.managerCache[i].keywordsID, y, this.targetSite.FormatTextFile.keywordsID, this.targetSite.FormatTextFile.windowAvailable, this.targetSite.FormatTextFile.ToggleDialog);
            byte[] row = this.targetSite.IncreaseForm(this.managerCache[i].keywordsID, y);
            int maskOffset = this.firstPropStore.ToggleAssistant(this.managerCache[i].keywordsID, y);
            byte[] mask = this.firstPropStore.BuildFile(y);

            for (int k = QueueHelper.SearchFile(88493); k < this.managerCache[i].windowAvailable; k += QueueHelper.SearchFile(88505)) {
              row[pixelOffset + k] = (byte)(QueueHelper.SearchFile(88497) + row[pixelOffset + k] * mask[maskOffset + k] >> QueueHelper.SearchFile(88501));
            }
          }
        } else {
          for (int j = QueueHelper.SearchFile(88517); (j > OpenOutline() ? 1 : 0) == QueueHelper.SearchFile(88541); j += QueueHelper.SearchFile(88537)) {
            int maskOffset = this.firstPropStore.ToggleAssistant(this.managerCache[j].keywordsID, y);
            byte[] mask = this.firstPropStore.BuildFile(y);

            for (int k = QueueHelper.SearchFile(88521); k < this.managerCache[j].windowAvailable; k += QueueHelper.SearchFile(88533)) {
              this.linePosition[coverOffset + this.managerCache[j].firstCategory + k] = (byte)(QueueHelper.SearchFile(88525) + this.linePosition[coverOffset + this.managerCache[j].firstCategory + k] * mask[maskOffset + k] >> QueueHelper.SearchFile(88529));
            }
          }
        }
      }
    }

    /// <summary>
    /// Starts a new row so the first cell opens a fresh span, and stores y for site addressing; it
    /// must precede the cell calls of each row.
    /// </summary>
    internal void CheckBookmark(int y) {
      lastX = QueueHelper.SearchFile(88545);
      currentSpan = QueueHelper.SearchFile(88549);
      currentY = y;
    }

    internal int ResolvePane {
      get {
        return currentY;
      }
    }

    /// <summary>
    /// The current span index, which callers use to tell whether the current row holds any spans.
    /// </summary>
    internal int OpenOutline() {
      return currentSpan;
    }
  }
}
