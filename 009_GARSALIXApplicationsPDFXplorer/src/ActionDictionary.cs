/*
 * Lays out a list of nodes in a grid and writes each node's position back into it. The constructor
 * sets the number of columns per row (2 by default, raised to 1 if lower). BuildFile reads the
 * list twice: first it collects the widest node of each column into musicList and the tallest node
 * of each row into musicColumn, then it centres every node in its cell and returns the total size
 * including spacing. ToggleAssistant works out a percentage from the row that holds a given index.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ActionDictionary: PackageScope
    {
        public ActionDictionary(): this(2)
        {
        }
        public ActionDictionary(int musicConnection)
        {
            // Raising the value to at least 1 keeps the column count, used as a divisor in both
            // methods, from being zero when the list has items.
            if (musicConnection < 1)
            {
                musicConnection = 1;
            }
            this.musicConnection = musicConnection;
        }
        /// <summary>
        /// Columns per row; both methods cap it at the list length.
        /// </summary>
        int musicConnection;
        /// <summary>
        /// Widest TestCondition per column and tallest SearchNode per row, rebuilt on every
        /// BuildFile call.
        /// </summary>
        int[] musicList;
        int[] musicColumn;
        /// <summary>
        /// Finds the row that holds lineDepth. For each node in that row, it adds the span
        /// bounds[3] - bounds[0] from DriveService.IncreaseXmlFile to d1 (which starts at beta0)
        /// and adds beta0 + 1 to beta5.
        /// </summary>
        internal override int ToggleAssistant(List<MenuItemEventArgs> timeArray, int lineDepth, int keyList, double logicalAttribute)
        {
            int beta0 = timeArray[lineDepth].LoadDeployment.ReduceResource;
            int beta1 = Math.Min(musicConnection, timeArray.Count);
            // With 2 columns and lineDepth 5, beta2 is 2 and beta3 is 4, so the loop covers
            // indices 4 and 5, or fewer if the list ends sooner.
            int beta2 = lineDepth / beta1;
            int beta3 = beta2 * beta1;
            int beta4 = Math.Min(timeArray.Count, beta3 + beta1);
            double d1 = beta0;
            int beta5 = beta0;
            for (int i = beta3; i < beta4; ++i)
            {
                FileLayout layout = timeArray[i].FindDialog.DeployEditor;
                int[] bounds = DriveService.IncreaseXmlFile(layout.EnableSelection, layout.OpenStream, layout.ClearDisk * logicalAttribute, layout.ClearDisk * logicalAttribute);
                d1 += bounds[3] - bounds[0];
                beta5 += beta0 + 1;
            }
            // The division is done in double because d1 is a double, and the cast truncates the
            // result toward zero.
            return (int)(100 * (keyList - beta5) / d1);
        }

        internal override MenuTree BuildFile(List<MenuItemEventArgs> timeArray, int lineDepth, int keyList, int logicalAttribute)
        {
            // Calculate the numbers of blocks per row and column, ceiling division
            int beta1 = Math.Max(1, Math.Min(musicConnection, timeArray.Count));
            // Ceiling division, e.g. 7 nodes at 3 per row give 3 rows. beta1 is at least 1, so an
            // empty list gives zero rows.
            int beta2 = (timeArray.Count + beta1 - 1) / beta1;

            musicList = new int[beta1];
            musicColumn = new int[beta2];
            for (int i = 0; i < timeArray.Count; ++i)
            {
                int row = i / beta1;
                int col = i % beta1;
                // The strict comparison means a node only raises a cell's size if it is larger.
                // Cells start at 0, so negative sizes never count.
                if (musicList[col] < timeArray[i].TestCondition)
                {
                    // Width of line
                    musicList[col] = timeArray[i].TestCondition;
                }
                if (musicColumn[row] < timeArray[i].SearchNode)
                {
                    // Height of line
                    musicColumn[row] = timeArray[i].SearchNode;
                }
            }

            // In the second pass, x sums the heights of finished rows and jCol sums the widths of
            // earlier columns in the current row.
            int iRow = 0;
            int jCol = 0;
            int x = 0;
            for (int k = 0; k < timeArray.Count; ++k)
            {
                int w = k / beta1;   // Block number of this line
                int h = k % beta1;   // Position inside this block

                // Because k rises in order, the row changes exactly at each multiple of beta1, and
                // the finished row's height is added before switching.
                if (iRow != w)
                {
                    // We moved on to another block; increment y accordingly
                    x += musicColumn[iRow];
                    iRow = w;
                    jCol = 0;
                }

                // The left edge is one keyList margin, plus earlier column widths, plus one
                // keyList gap per earlier column, plus half the slack. For example, keyList 10,
                // widths 40 and 60, and a node 20 wide in column 1 give 10 + 40 + 10 + 20 = 80.
                timeArray[k].CheckDeployment = keyList + jCol + h * keyList
                    + (musicList[h] - timeArray[k].TestCondition) / 2;

                timeArray[k].ChangeResource = logicalAttribute + x + w * logicalAttribute
                    + (musicColumn[w] - timeArray[k].SearchNode) / 2;

                jCol += musicList[h];
            }
            // Use the row and column sums plus separation for total size
            int totalWidth = 0;
            for (int i=0; i < musicList.Length; ++i)
            {
                totalWidth += musicList[i];
            }
            // Using beta1 + 1 gaps puts one gap before each column and one after the last. Widths
            // 40 and 60 with keyList 10 give 130.
            totalWidth += (beta1 + 1) * keyList;

            int totalHeight = 0;
            for (int j = 0; j < musicColumn.Length; ++j)
            {
                totalHeight += musicColumn[j];
            }
            // An empty list gives zero rows, so the height is just logicalAttribute.
            totalHeight += (beta2 + 1) * logicalAttribute;

            return new MenuTree(totalWidth, totalHeight);
        }

        public override string ToString()
        {
            // The label depends only on whether exactly one column per row was configured.
            if (musicConnection == 1)
            {
                return "Strongly Horizontal Ligands";
            }
            return "Weakly Horizontal Ligands";
        }
    }
}
