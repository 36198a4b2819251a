/*
 * Draws a set of PartitionCollection points as small red boxes on a Graphics, and hit-tests a
 * point against those same boxes, returning formatted text for the match. Both methods scale each
 * point's SearchFile and RebuildToolbar values by the inherited ToggleDialog factor divided by a
 * constant and then add the origin Point, so drawing and hit-testing agree only when both get the
 * same factor and origin.
 */
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
  public class DockingPaneLayout : ProjectManager
  {
    /// <summary>
    /// Points to mark; when null, drawing paints nothing and hit-testing returns null.
    /// </summary>
    private PartitionCollection[] windowAvailable;

    /// <summary>
    /// Wraps a single point in a new array, storing it at the slot QueueHelper gives.
    /// </summary>
    internal DockingPaneLayout(PartitionCollection keywordsID)
    {
      PartitionCollection[] items = new PartitionCollection[QueueHelper.SearchFile(2662431)];
      items[QueueHelper.SearchFile(2662435)] = keywordsID;
      this.windowAvailable = items;
    }

    internal DockingPaneLayout(PartitionCollection[] keywordsID) => this.windowAvailable = keywordsID;

    /// <summary>
    /// Each box is placed at the origin plus the scaled offset, then moved up and left by a fixed
    /// amount so it covers the point instead of starting at it.
    /// </summary>
    internal override void SearchFile(Graphics keywordsID, Point windowAvailable)
    {
      if (this.windowAvailable == null)
        return;
      for (int index = QueueHelper.SearchFile(2662315); index < this.windowAvailable.Length; index += QueueHelper.SearchFile(2662351))
      {
        float offsetX = (float) ((double) this.windowAvailable[index].SearchFile * this.ToggleDialog / QueueHelper.ToggleAssistant(2662319));
        float offsetY = (float) ((double) this.windowAvailable[index].RebuildToolbar * this.ToggleDialog / QueueHelper.ToggleAssistant(2662327));
        keywordsID.FillRectangle(Brushes.Red, windowAvailable.X + offsetX - QueueHelper.ToggleDialog(2662335), windowAvailable.Y + offsetY - QueueHelper.ToggleDialog(2662339), QueueHelper.ToggleDialog(2662343), QueueHelper.ToggleDialog(2662347));
      }
    }

    internal override string RebuildToolbar(Point keywordsID, Point windowAvailable, FileLayout firstCategory)
    {
      string str = (string) null;
      if (this.windowAvailable != null)
      {
        // Steps downward through the array, opposite to the drawing loop, and stops at the first
        // point hit.
        for (int index = this.windowAvailable.Length - QueueHelper.SearchFile(2662355); (index < QueueHelper.SearchFile(2662423) ? 1 : 0) == QueueHelper.SearchFile(2662427); index -= QueueHelper.SearchFile(2662419))
        {
          float offsetX = (float) ((double) this.windowAvailable[index].SearchFile * this.ToggleDialog / QueueHelper.ToggleAssistant(2662359));
          float offsetY = (float) ((double) this.windowAvailable[index].RebuildToolbar * this.ToggleDialog / QueueHelper.ToggleAssistant(2662367));
          int hit;
          if (keywordsID.X >= windowAvailable.X + offsetX - QueueHelper.ToggleDialog(2662375) && keywordsID.X <= windowAvailable.X + offsetX + QueueHelper.ToggleDialog(2662379) && keywordsID.Y >= windowAvailable.Y + offsetY - QueueHelper.ToggleDialog(2662383))
            hit = (!(keywordsID.Y <= windowAvailable.Y + offsetY + QueueHelper.ToggleDialog(2662387)) ? 1 : 0) == QueueHelper.SearchFile(2662391) ? 1 : 0;
          else
            hit = QueueHelper.SearchFile(2662395);
          if (hit != 0)
          {
            // The matched point is mapped through firstCategory; the mapped values fill the first
            // format slots and the stored values fill the later ones, and with no match the result
            // stays null.
            PartitionCollection mapped = firstCategory.FormatControl(this.windowAvailable[index]);
            string format = LineManager.ExtractControl(662393);
            object[] objArray = new object[QueueHelper.SearchFile(2662399)];
            objArray[QueueHelper.SearchFile(2662403)] = (object) mapped.SearchFile;
            objArray[QueueHelper.SearchFile(2662407)] = (object) mapped.RebuildToolbar;
            objArray[QueueHelper.SearchFile(2662411)] = (object) this.windowAvailable[index].SearchFile;
            objArray[QueueHelper.SearchFile(2662415)] = (object) this.windowAvailable[index].RebuildToolbar;
            str = string.Format(format, objArray);
            break;
          }
        }
      }
      return str;
    }
  }
}
