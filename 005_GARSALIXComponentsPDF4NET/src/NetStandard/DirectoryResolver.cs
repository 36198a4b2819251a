/*
 * Scores a QR module matrix against the four mask penalty rules and computes the mask condition
 * for each of the eight mask patterns. Every scoring method reads the matrix through UncheckForm,
 * takes OpenIcon as the row count and ResolveDisk as the column count, and indexes the array as
 * [row][column]. Each score grows with the number of long runs, uniform 2x2 blocks, finder-like
 * sequences or the imbalance between cell values. The class holds no state, and all its members
 * are static.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using System;

    /// <summary>Set of methods for evaluating the mask penalty rules of QR barcodes.</summary>
    internal sealed class DirectoryResolver
    {
        // cannot be instantiated
        private DirectoryResolver()
        {
        }

        /// <summary>Applies mask penalty rule 1 on the whole matrix (rows and columns) and returns the result.</summary>
        internal static int GenerateContext(SolutionInfo activeManager)
        {
            // Rows and columns are scored separately and then added, so each run counts once in
            // its own direction.
            return ResolveDisk(activeManager, true) + ResolveDisk(activeManager, false);
        }

        /// <summary>Applies mask penalty rule 2 (2x2 blocks of the same color) on the whole matrix and returns the result.</summary>
        internal static int CloneServer(SolutionInfo activeManager)
        {
            var num = 0;
            var numArray = activeManager.UncheckForm();
            var num2 = activeManager.ResolveDisk();
            var num3 = activeManager.OpenIcon();
            // Both loops stop one short of the last row and column so that i + 1 and j + 1 stay in
            // range; a matrix with a single row or column scores 0.
            for (var i = 0; i < (num3 - 1); i++)
            {
                for (var j = 0; j < (num2 - 1); j++)
                {
                    var num5 = numArray[i][j];
                    // Each 2x2 window whose four cells are equal adds 3; windows overlap, so a 3x3
                    // block of one value contains 4 windows and scores 12.
                    if (((num5 == numArray[i][j + 1]) && (num5 == numArray[i + 1][j])) && (num5 == numArray[i + 1][j + 1]))
                    {
                        num += 3;
                    }
                }
            }
            return num;
        }

        /// <summary>Applies mask penalty rule 3 (finder-like patterns) on the whole matrix and returns the result.</summary>
        internal static int AddAddin(SolutionInfo activeManager)
        {
            var num = 0;
            var numArray = activeManager.UncheckForm();
            var num2 = activeManager.ResolveDisk();
            var num3 = activeManager.OpenIcon();
            for (var i = 0; i < num3; i++)
            {
                for (var j = 0; j < num2; j++)
                {
                    // Horizontal check for a 1-0-1-1-1-0-1 sequence starting at column j; the
                    // bound is tested before any index is read.
                    if (((j + 6) < num2) && (numArray[i][j] == 1) && (numArray[i][j + 1] == 0) && (numArray[i][j + 2] == 1) && (numArray[i][j + 3] == 1) && (numArray[i][j + 4] == 1) && (numArray[i][j + 5] == 0) && (numArray[i][j + 6] == 1))
                    {
                        // The sequence scores 40 only if four 0 cells follow or precede it; when
                        // both hold it still adds 40 only once for this direction.
                        if ((((j + 10) < num2) && (numArray[i][j + 7] == 0) && (numArray[i][j + 8] == 0) && (numArray[i][j + 9] == 0) && (numArray[i][j + 10] == 0)) ||
                            (((j - 4) >= 0) && (numArray[i][j - 1] == 0) && (numArray[i][j - 2] == 0) && (numArray[i][j - 3] == 0) && (numArray[i][j - 4] == 0)))
                        {
                            num += 40;
                        }
                    }
                    // The same sequence is checked vertically from row i, so one starting cell can
                    // add up to 80.
                    if (((i + 6) < num3) && (numArray[i][j] == 1) && (numArray[i + 1][j] == 0) && (numArray[i + 2][j] == 1) && (numArray[i + 3][j] == 1) && (numArray[i + 4][j] == 1) && (numArray[i + 5][j] == 0) && (numArray[i + 6][j] == 1))
                    {
                        if ((((i + 10) < num3) && (numArray[i + 7][j] == 0) && (numArray[i + 8][j] == 0) && (numArray[i + 9][j] == 0) && (numArray[i + 10][j] == 0)) ||
                            (((i - 4) >= 0) && (numArray[i - 1][j] == 0) && (numArray[i - 2][j] == 0) && (numArray[i - 3][j] == 0) && (numArray[i - 4][j] == 0)))
                        {
                            num += 40;
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>Applies mask penalty rule 4 (balance of dark and light modules) on the whole matrix and returns the result.</summary>
        internal static int ResolvePartition(SolutionInfo activeManager)
        {
            var num = 0;
            var numArray = activeManager.UncheckForm();
            var num2 = activeManager.ResolveDisk();
            var num3 = activeManager.OpenIcon();
            for (var i = 0; i < num3; i++)
            {
                for (var j = 0; j < num2; j++)
                {
                    if (numArray[i][j] == 1)
                    {
                        num++;
                    }
                }
            }
            var num6 = activeManager.OpenIcon() * activeManager.ResolveDisk();
            // The share of 1 cells as a percentage, minus 50 and truncated, costs 10 for each full
            // step of 5: with 441 cells and 300 ones, 68.03 - 50 gives 18, 18 / 5 = 3, score 30;
            // with 230 ones the deviation is 2 and scores 0.
            return Math.Abs((int)(((double)num / (double)num6) * 100.0 - 50.0)) / 5 * 10;
        }

        /// <summary>Returns the mask bit for the given mask pattern at the given position.</summary>
        internal static bool OpenIcon(int activeManager, int parentSyncObject, int currentHandler)
        {
            // Any pattern that PageScope.SortCommand rejects yields false.
            if (!PageScope.SortCommand(activeManager))
            {
                return false;
            }
            switch (activeManager)
            {
                case 0:
                    // Example: pattern 0 at currentHandler 2, parentSyncObject 3 gives 5 & 1 = 1,
                    // so the bit is false.
                    return ((currentHandler + parentSyncObject) & 1) == 0;

                case 1:
                    return (currentHandler & 1) == 0;

                case 2:
                    return (parentSyncObject % 3) == 0;

                case 3:
                    return ((currentHandler + parentSyncObject) % 3) == 0;

                case 4:
                    // Integer division: currentHandler 5 and parentSyncObject 7 give 2 + 2 = 4,
                    // which is even, so the bit is true.
                    return (((currentHandler >> 1) + (parentSyncObject / 3)) & 1) == 0;

                case 5:
                    {
                        int num = currentHandler * parentSyncObject;
                        // For non-negative positions both terms are non-negative, so this holds
                        // only when the product is divisible by 6.
                        return ((num & 1) + (num % 3)) == 0;
                    }
                case 6:
                    {
                        int num2 = currentHandler * parentSyncObject;
                        return (((num2 & 1) + (num2 % 3)) & 1) == 0;
                    }
                case 7:
                    {
                        int num3 = currentHandler * parentSyncObject;
                        return (((num3 % 3) + ((currentHandler + parentSyncObject) & 1)) & 1) == 0;
                    }
            }
            // Values accepted by SortCommand but outside 0 to 7 end here and return false.
            return false;
        }

        /// <summary>Applies mask penalty rule 1 on the given dimension (rows or columns of the matrix) and returns the result.</summary>
        private static int ResolveDisk(SolutionInfo activeManager, bool parentSyncObject)
        {
            // x accumulates the score, num2 is the current run length and num3 the value of that
            // run; num3 starts at -1, so the first cell always opens a new run.
            var x = 0;
            var num2 = 0;
            var num3 = -1;
            // With parentSyncObject true the outer loop walks rows and reads along each row; with
            // false it walks columns and reads numArray[j][i].
            var num4 = parentSyncObject ? activeManager.OpenIcon() : activeManager.ResolveDisk();
            var num5 = parentSyncObject ? activeManager.ResolveDisk() : activeManager.OpenIcon();
            var numArray = activeManager.UncheckForm();
            for (var i = 0; i < num4; i++)
            {
                for (var j = 0; j < num5; j++)
                {
                    var num8 = parentSyncObject ? numArray[i][j] : numArray[j][i];
                    if (num8 == num3)
                    {
                        num2++;
                        // A run of 5 adds 3 and each further cell adds 1, so a run of 7 scores 3 +
                        // 1 + 1 = 5.
                        if (num2 == 5)
                        {
                            x += 3;
                        }
                        else if (num2 > 5)
                        {
                            x++;
                        }
                    }
                    else
                    {
                        num2 = 1;
                        num3 = num8;
                    }
                }
                // The length is reset to 0 but num3 is kept, so a line whose first cell matches
                // the previous line's last value starts at length 1 after the increment; runs
                // never span lines.
                num2 = 0;
            }
            return x;
        }
    }
}
