/*
 * Lays out a list of MenuItemEventArgs entries as a grid split into pages, as a PackageScope
 * strategy. The column count is held in keywordsID and the rows per page in lastHandler, and their
 * product is the page size. previousLock holds the current page, which BuildFile derives from the
 * index it is given. DeleteDomain, DeployEditor and LoadOutline then use it to limit their work to
 * that page. BuildFile measures the page's columns and rows and writes each entry's offsets, while
 * ToggleAssistant works on the row holding a given entry.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {

    public class ProcessStream : PackageScope {

        /// <summary>
        /// Rows per page.
        /// </summary>
        private int lastHandler;
        /// <summary>
        /// Columns per row.
        /// </summary>
        private int keywordsID;
        /// <summary>
        /// Largest TestCondition per column, reallocated by each BuildFile call.
        /// </summary>
        private int[] windowAvailable;
        /// <summary>
        /// Largest SearchNode per row; it is sized for the whole list but filled only for rows on
        /// the current page.
        /// </summary>
        private int[] firstCategory;
        /// <summary>
        /// Current page number, set from QueueHelper at construction and replaced by each BuildFile
        /// call.
        /// </summary>
        private int previousLock;

        /// <summary>
        /// 初始化 ProcessStream 類的新實例。
        /// </summary>
        public ProcessStream()
            : this(QueueHelper.SearchFile(59453), QueueHelper.SearchFile(59457)) {
        }

        /// <summary>
        /// 初始化 ProcessStream 類的新實例。
        /// </summary>        
        public ProcessStream(int keywordsID, int windowAvailable) {

            // Both sizes fall back to defaults from QueueHelper when they are below thresholds
            // from QueueHelper.
            if (keywordsID < QueueHelper.SearchFile(59461)) {
                keywordsID = QueueHelper.SearchFile(59465);
            }
            if (windowAvailable < QueueHelper.SearchFile(59469)) {
                windowAvailable = QueueHelper.SearchFile(59473);
            }
            this.lastHandler = keywordsID;
            this.keywordsID = windowAvailable;
            this.previousLock = QueueHelper.SearchFile(59477);
        }

        internal override int ToggleAssistant(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory, double lastHandler) {
            int num = keywordsID[windowAvailable].LoadDeployment.ReduceResource;
            // The row holding the entry is found by dividing its index by the column count; with 4
            // columns, index 9 gives row 2 and the range 8 to 11, clipped to Count.
            int num2 = Math.Min(this.keywordsID, keywordsID.Count);
            int num3 = windowAvailable / num2;
            int num4 = num3 * num2;
            int num5 = Math.Min(keywordsID.Count, num4 + num2);
            double num6 = (double)num;
            int num7 = num;
            for (int i = num4; i < num5; i += QueueHelper.SearchFile(59345)) {
                FileLayout t = keywordsID[i].FindDialog.DeployEditor;
                int[] array = DriveService.IncreaseXmlFile(t.EnableSelection, t.OpenStream,
                    t.ClearDisk * lastHandler, t.ClearDisk * lastHandler);
                // Each entry of that row adds its measured span to num6, and adds its base size
                // plus an amount from QueueHelper to num7.
                num6 += (double)(array[QueueHelper.SearchFile(59333)] - array[QueueHelper.SearchFile(59337)]);
                num7 += num + QueueHelper.SearchFile(59341);
            }
            // The result is divided by the summed span num6 and truncated to int.
            return (int)(QueueHelper.SearchFile(59349) * (firstCategory - num7) / num6);
        }

        internal override void DeleteDomain(List<MenuItemEventArgs> keywordsID, out int windowAvailable, out int firstCategory) {
            // With 4 columns and 3 rows per page the page size is 12; on page 2 of a 30-entry list
            // the range is 24 to 30.
            int num = this.lastHandler * this.keywordsID;
            windowAvailable = this.previousLock * num;
            firstCategory = Math.Min(keywordsID.Count, windowAvailable + num);
        }

        internal override void DeployEditor(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory) {
            int num = this.lastHandler * this.keywordsID;
            int num2 = this.previousLock * num;
            // Only entries on the current page get absolute positions, over the same range
            // DeleteDomain reports.
            for (int num3 = Math.Min(keywordsID.Count, num2 + num), i = num2; i < num3; i += QueueHelper.SearchFile(59353)) {
                keywordsID[i].BuildEmulator = windowAvailable + keywordsID[i].CheckDeployment;
                keywordsID[i].SelectFile = firstCategory + keywordsID[i].ChangeResource;
            }
        }

        internal override MenuTree BuildFile(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory, int lastHandler) {
            // At least one column is kept, so an empty list does not divide by zero.
            int num = Math.Max(1, Math.Min(this.keywordsID, keywordsID.Count));
            int num2 = (keywordsID.Count + num - QueueHelper.SearchFile(59357)) / num;
            this.windowAvailable = new int[num];
            this.firstCategory = new int[num2];
            int num3 = this.lastHandler * this.keywordsID;
            // Converts the zero-based index into a page number by floor division, so it must run
            // before num4 and num5 are derived.
            this.previousLock = windowAvailable / num3;
            int num4 = this.previousLock * num3;
            int num5 = Math.Min(keywordsID.Count, num4 + num3);
            for (int i = num4; i < num5; i += QueueHelper.SearchFile(59365)) {
                // The row index counts from the start of the whole list, so with 4 columns, index
                // 29 is row 7, column 1.
                int num6 = i / num;
                int num7 = i % num;
                if (this.windowAvailable[num7] < keywordsID[i].TestCondition) {
                    this.windowAvailable[num7] = keywordsID[i].TestCondition;
                }
                if (this.firstCategory[num6] < keywordsID[i].SearchNode) {
                    this.firstCategory[num6] = keywordsID[i].SearchNode;
                }
            }
            int num8 = QueueHelper.SearchFile(59369);
            int num9 = QueueHelper.SearchFile(59373);
            int num10 = QueueHelper.SearchFile(59377);
            // num10 sums the heights of rows already passed and num9 the position within the
            // current row; the branch below moves to a new row and restarts num9.
            for (int i = num4; i < num5; i += QueueHelper.SearchFile(59405)) {
                int num6 = i / num;
                int num7 = i % num;
                if ((num8 == num6) == (QueueHelper.SearchFile(59381) != 0)) {
                    num10 += this.firstCategory[num8];
                    num8 = num6;
                    num9 = QueueHelper.SearchFile(59385);
                }
                // Each entry is also shifted by part of the gap between its column's maximum and
                // its own TestCondition, and ChangeResource does the same with its row's maximum
                // and SearchNode.
                keywordsID[i].CheckDeployment = firstCategory + num9 + (num7 * firstCategory + QueueHelper.SearchFile(59389)) + (this.windowAvailable[num7] - keywordsID[i].TestCondition) / QueueHelper.SearchFile(59393);
                keywordsID[i].ChangeResource = lastHandler + num10 + (num6 * lastHandler + QueueHelper.SearchFile(59397)) + (this.firstCategory[num6] - keywordsID[i].SearchNode) / QueueHelper.SearchFile(59401);
                num9 += this.windowAvailable[num7];
            }
            int num11 = QueueHelper.SearchFile(59409);
            for (int i = QueueHelper.SearchFile(59413); i < this.windowAvailable.Length; i += QueueHelper.SearchFile(59417)) {
                num11 += this.windowAvailable[i];
            }
            // Column maxima come only from entries on the page, and the increment term uses the
            // column count.
            num11 += (num + QueueHelper.SearchFile(59421)) * firstCategory;
            int num12 = QueueHelper.SearchFile(59425);
            for (int i = QueueHelper.SearchFile(59429); i < this.firstCategory.Length; i += QueueHelper.SearchFile(59433)) {
                num12 += this.firstCategory[i];
            }
            // Rows off the page keep zero maxima, yet num2 still counts every row of the list in
            // the increment term.
            num12 += (num2 + QueueHelper.SearchFile(59437)) * lastHandler;
            return new MenuTree(num11, num12);
        }

        internal override bool LoadOutline(int keywordsID) {
            // True when the given index falls on the page recorded by the last BuildFile call;
            // with page size 12, index 29 matches page 2.
            return this.previousLock == keywordsID / (this.lastHandler * this.keywordsID);
        }

        /// <summary>
        /// 返回表示目前對象的字符串。
        /// </summary>
        public override string ToString() {
            // The text chosen depends on the two sizes compared with values from QueueHelper.
            if (this.lastHandler != QueueHelper.SearchFile(59441) ? QueueHelper.SearchFile(59449) != 0 : this.keywordsID == QueueHelper.SearchFile(59445)) {
                return LineManager.ExtractControl(346750);
            } else {
                return LineManager.ExtractControl(346773);
            }
        }
    }
}
