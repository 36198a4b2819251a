/*
 * Reads small fields out of one static int table that the static constructor fills through
 * QueueHelper.BuildFile. ExtractControl and SearchFile each pick a table word by base plus a
 * shifted index, then shift and mask it. RebuildToolbar chains such reads so that each read's
 * result feeds the next read's index. ToggleDialog tests the final result against a bound.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
  class MenuSet
  {
    static private int[] keywordsID;

    static MenuSet()
    {
      // The static constructor runs before any member is used, so every lookup sees a filled
      // table.
      int[] a = new int[QueueHelper.SearchFile(1440614)];
      QueueHelper.BuildFile(a, 1440618);
      keywordsID = a;
    }

    static internal int ExtractControl(int keywordsID, int windowAvailable)
    {
      return MenuSet.keywordsID[keywordsID + (windowAvailable >> QueueHelper.SearchFile(1440502))] >> ((windowAvailable & QueueHelper.SearchFile(1440506)) << QueueHelper.SearchFile(1440510) & QueueHelper.SearchFile(1440514)) & QueueHelper.SearchFile(1440518);
    }

    static internal int SearchFile(int keywordsID, int windowAvailable)
    {
      return MenuSet.keywordsID[keywordsID + (windowAvailable >> QueueHelper.SearchFile(1440522))] >> (windowAvailable & QueueHelper.SearchFile(1440526) & QueueHelper.SearchFile(1440530)) & QueueHelper.SearchFile(1440534);
    }

    static internal int RebuildToolbar(int keywordsID)
    {
      // Keys at or above the bound skip the table walk and return a looked-up fallback.
      return (long)keywordsID < (long)QueueHelper.SearchFile(1440538)
        ? SearchFile(
            QueueHelper.SearchFile(1440546),
            (MenuSet.keywordsID[QueueHelper.SearchFile(1440550)
              + ((MenuSet.keywordsID[QueueHelper.SearchFile(1440554)
                  + ((ExtractControl(QueueHelper.SearchFile(1440558), keywordsID >> QueueHelper.SearchFile(1440562) >> QueueHelper.SearchFile(1440566) >> QueueHelper.SearchFile(1440570)) << QueueHelper.SearchFile(1440574))
                  + (keywordsID >> QueueHelper.SearchFile(1440578) >> QueueHelper.SearchFile(1440582) & QueueHelper.SearchFile(1440586)))] << QueueHelper.SearchFile(1440590))
                + ((long)(keywordsID >> QueueHelper.SearchFile(1440594)) & (long)QueueHelper.SearchFile(1440598)))] << QueueHelper.SearchFile(1440602))
            + (keywordsID & QueueHelper.SearchFile(1440606)))
        : QueueHelper.SearchFile(1440542);
    }

    static internal bool ToggleDialog(int keywordsID)
    {
      // The unsigned compare makes any negative result count as greater than the bound.
      return (uint)RebuildToolbar(keywordsID) > (uint)QueueHelper.SearchFile(1440610);
    }
  }
}
