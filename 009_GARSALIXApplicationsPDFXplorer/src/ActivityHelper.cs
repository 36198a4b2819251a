/*
 * Lays out a list of MenuItemEventArgs entries as a grid whose column count is stored in
 * lastHandler, as a PackageScope strategy. BuildFile scans the entries twice. The first pass
 * records each row's largest TestCondition and each column's largest SearchNode in the array
 * fields. The second pass writes every entry's CheckDeployment and ChangeResource offsets from
 * those maxima, and the method then returns the total extents as a MenuTree. ToggleAssistant
 * computes an integer from one entry's FindDialog measurements and a scale factor.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {

    public class ActivityHelper : PackageScope {

        /// <summary>
        /// Column count for the grid, set once by the constructor; BuildFile caps it by the entry
        /// count.
        /// </summary>
        private int lastHandler;
        /// <summary>
        /// Largest TestCondition per row, reallocated by every BuildFile call.
        /// </summary>
        private int[] windowAvailable;
        /// <summary>
        /// Largest SearchNode per column, reallocated by every BuildFile call.
        /// </summary>
        private int[] firstCategory;

        /// <summary>
        /// 初始化 ActivityHelper 類的新實例。
        /// </summary>
        public ActivityHelper()
            : this(QueueHelper.SearchFile(59617)) {
        }

        /// <summary>
        /// 初始化 ActivityHelper 類的新實例。
        /// </summary>        
        public ActivityHelper(int keywordsID) {

            // A value below a threshold from QueueHelper is replaced by a default from QueueHelper
            // before it is stored.
            if (keywordsID < QueueHelper.SearchFile(59621)) {
                keywordsID = QueueHelper.SearchFile(59625);
            }

            this.lastHandler = keywordsID;
        }

        internal override int ToggleAssistant(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory, double lastHandler) {
            // The entry at index windowAvailable supplies the base size, and its FindDialog layout
            // is measured with ClearDisk scaled by lastHandler.
            int num = keywordsID[windowAvailable].LoadDeployment.ReduceResource;
            FileLayout t = keywordsID[windowAvailable].FindDialog.DeployEditor;
            int[] array = DriveService.IncreaseXmlFile(t.EnableSelection, t.OpenStream,
                t.ClearDisk * lastHandler, t.ClearDisk * lastHandler);
            int num2 = array[QueueHelper.SearchFile(59501)] - array[QueueHelper.SearchFile(59505)];
            // The product is divided by the span num2 taken from the measured array, and the cast
            // to int truncates toward zero.
            return (int)(QueueHelper.ToggleAssistant(59509) * (firstCategory - QueueHelper.SearchFile(59517) * num - QueueHelper.SearchFile(59521)) / num2);
        }

        internal override MenuTree BuildFile(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory, int lastHandler) {
            // Math.Max keeps at least one column, so an empty list does not lead to division by
            // zero; with lastHandler 3 and 7 entries, num is 3.
            int num = Math.Max(1, Math.Min(this.lastHandler, keywordsID.Count));
            int num2 = (keywordsID.Count + num - QueueHelper.SearchFile(59525)) / num;
            this.windowAvailable = new int[num2];
            this.firstCategory = new int[num];
            for (int i = QueueHelper.SearchFile(59529); i < keywordsID.Count; i += QueueHelper.SearchFile(59533)) {
                // An entry's column is its index modulo num and its row is its index divided by
                // num, so entry 5 of the example sits in column 2, row 1.
                int num3 = i % num;
                int num4 = i / num;
                if (this.windowAvailable[num4] < keywordsID[i].TestCondition) {
                    this.windowAvailable[num4] = keywordsID[i].TestCondition;
                }
                if (this.firstCategory[num3] < keywordsID[i].SearchNode) {
                    this.firstCategory[num3] = keywordsID[i].SearchNode;
                }
            }
            int num5 = QueueHelper.SearchFile(59537);
            int num6 = QueueHelper.SearchFile(59541);
            int num7 = QueueHelper.SearchFile(59545);
            // The second pass turns the maxima into offsets: num6 holds the summed heights of
            // earlier rows and num7 the running position within the current row.
            for (int i = QueueHelper.SearchFile(59549); i < keywordsID.Count; i += QueueHelper.SearchFile(59577)) {
                int num3 = i % num;
                int num4 = i / num;
                // When this branch runs, the height of the row held in num5 is added to num6, num5
                // moves to the current row and num7 restarts.
                if ((num5 == num4) == (QueueHelper.SearchFile(59553) != 0)) {
                    num6 += this.windowAvailable[num5];
                    num5 = num4;
                    num7 = QueueHelper.SearchFile(59557);
                }
                // Besides the running totals and the per-row increment firstCategory, each entry
                // is shifted by part of the gap between its row's maximum and its own
                // TestCondition; ChangeResource does the same per column with lastHandler and
                // SearchNode.
                keywordsID[i].CheckDeployment = firstCategory + num6 + (num4 * firstCategory + QueueHelper.SearchFile(59561)) + (this.windowAvailable[num4] - keywordsID[i].TestCondition) / QueueHelper.SearchFile(59565);
                keywordsID[i].ChangeResource = lastHandler + num7 + (num3 * lastHandler + QueueHelper.SearchFile(59569)) + (this.firstCategory[num3] - keywordsID[i].SearchNode) / QueueHelper.SearchFile(59573);
                num7 += this.firstCategory[num3];
            }
            // The returned extents are the summed row heights plus an increment term per row, and
            // the summed column widths plus an increment term per column.
            int num8 = QueueHelper.SearchFile(59581);
            for (int i = QueueHelper.SearchFile(59585); i < this.windowAvailable.Length; i += QueueHelper.SearchFile(59589)) {
                num8 += this.windowAvailable[i];
            }
            num8 += (num2 + QueueHelper.SearchFile(59593)) * firstCategory;
            int num9 = QueueHelper.SearchFile(59597);
            for (int i = QueueHelper.SearchFile(59601); i < this.firstCategory.Length; i += QueueHelper.SearchFile(59605)) {
                num9 += this.firstCategory[i];
            }
            num9 += (num + QueueHelper.SearchFile(59609)) * lastHandler;
            return new MenuTree(num8, num9);
        }

        /// <summary>
        /// 返回表示目前對象的字符串。
        /// </summary>
        public override string ToString() {
            // The text chosen depends only on whether the column count equals a value from
            // QueueHelper.
            if (this.lastHandler == QueueHelper.SearchFile(59613)) {
                return LineManager.ExtractControl(346794);
            } else {
                return LineManager.ExtractControl(346815);
            }
        }
    }
}
