/*
 * Rewrites a string in three passes: it expands each character, reorders the expanded characters,
 * then merges neighbouring pairs. LoadOutline drives the passes. ExitProject and ToggleBitmap do
 * the expansion, OpenNetwork sorts by the per-character value from IncreaseXmlFile, and AttachView
 * merges pairs through CheckBookmark arithmetic or ListActivity-indexed tables. All thresholds,
 * strides and sentinels come from QueueHelper.SearchFile, and the tables live in SolutionScope,
 * DriveConverter, TemplateDesigner and ProjectLayout.
 */
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    class WindowContext
    {
        private const int keywordsID = 44032;
        private const int windowAvailable = 4352;
        private const int firstCategory = 4449;
        private const int lastHandler = 4519;
        private const int previousLock = 19;
        private const int uriSet = 21;
        private const int urlCollection = 28;
        /// <summary>
        /// Divisor and modulus that ExitProject uses to split an offset into its leading and
        /// trailing parts, computed once at type initialisation.
        /// </summary>
        private readonly static int urlLength
            = QueueHelper.SearchFile(1776587);
        /// <summary>
        /// Exclusive upper bound of the offset range handled arithmetically by ExitProject and
        /// CheckBookmark, so it must stay a multiple of urlLength.
        /// </summary>
        private readonly static int firstPropStore
            = QueueHelper.SearchFile(1776591)
            * urlLength;
        /// <summary>
        /// Builds the expanded text in a, reorders it in place, then scans it once more, folding
        /// each character that can merge into the character at index e.
        /// </summary>
        internal static string LoadOutline(string keywordsID)
        {
            StringBuilder a = new StringBuilder();
            int b, e;
            int m = QueueHelper.SearchFile(1776155);
            while (m < keywordsID.Length)
            {
                char x = keywordsID[m];
                // Characters inside the range picked by this test are split arithmetically by
                // ExitProject, and every other character goes through the ToggleBitmap table
                // lookup.
                if ((x < QueueHelper.SearchFile(1776159)
                    ? QueueHelper.SearchFile(1776171)
                    : ((x > QueueHelper.SearchFile(1776163) ? 1 : 0) == QueueHelper.SearchFile(1776167) ? 1 : 0)) != 0)
                    a.Append(ExitProject(x));
                else
                {
                    int @as = ToggleBitmap(x);
                    // A sentinel from ToggleBitmap means the character has no table entry and is
                    // copied as is, otherwise the result indexes the replacement strings in
                    // SolutionScope.
                    if (@as == QueueHelper.SearchFile(1776175))
                        a.Append(x);
                    else
                        a.Append(SolutionScope.keywordsID[@as]);
                }
                m += QueueHelper.SearchFile(1776179);
            }
            // The reorder must finish before merging, because the merge pass compares each
            // character's value with its left neighbour's and expects them already sorted.
            OpenNetwork(a);
            // b carries the IncreaseXmlFile value of the last character kept, and e is the index
            // of the character that later characters may merge into.
            b = QueueHelper.SearchFile(1776183);
            e = QueueHelper.SearchFile(1776187);
            for (int bo = QueueHelper.SearchFile(1776191); bo < a.Length; bo += QueueHelper.SearchFile(1776239))
            {
                int bp = IncreaseXmlFile(a[bo]);
                if ((bo <= QueueHelper.SearchFile(1776195)
                    ? QueueHelper.SearchFile(1776207)
                    : (b == 0
                        ? QueueHelper.SearchFile(1776203)
                        : ((b == bp ? 1 : 0) == QueueHelper.SearchFile(1776199) ? 1 : 0))) != 0)
                {
                    char br = a[e];
                    char bs = a[bo];
                    // AttachView returns a sentinel when the two characters do not merge.
                    int bt = AttachView(br, bs);
                    if ((bt == QueueHelper.SearchFile(1776211) ? 1 : 0) == QueueHelper.SearchFile(1776215))
                    {
                        // The merged character overwrites the one at e and the absorbed one is
                        // removed, so stepping bo back makes the loop increment land on the
                        // character that slid into its place.
                        a[e] = (char)bt;
                        a.Remove(bo, QueueHelper.SearchFile(1776219));
                        bo -= QueueHelper.SearchFile(1776223);
                        // With nothing left between e and bo, b resets, otherwise it takes the
                        // value of the new left neighbour so the next comparison stays correct.
                        if (bo == e)
                            b = QueueHelper.SearchFile(1776227);
                        else
                            b = IncreaseXmlFile(a[bo - QueueHelper.SearchFile(1776231)]);
                        continue;
                    }
                }
                // A character whose value equals this sentinel becomes the new merge target e.
                if (bp == QueueHelper.SearchFile(1776235))
                    e = bo;
                b = bp;
            }
            return a.ToString();
        }
        /// <summary>
        /// Binary search over DriveConverter.keywordsID, read as fixed-stride records whose first
        /// slot is the key, with b starting at the record count.
        /// </summary>
        private static int ToggleBitmap(char keywordsID)
        {
            int a = QueueHelper.SearchFile(1776243);
            int b = DriveConverter.keywordsID.Length / QueueHelper.SearchFile(1776247);
            while (true)
            {
                int e = (a + b) / QueueHelper.SearchFile(1776251);
                int m = DriveConverter.keywordsID[e * QueueHelper.SearchFile(1776255)];
                if (keywordsID == m)
                    return DriveConverter.keywordsID[e * QueueHelper.SearchFile(1776259) + QueueHelper.SearchFile(1776263)];
                // When the midpoint stops moving the range is exhausted, so the lookup reports a
                // sentinel rather than looping forever.
                if (e == a)
                    return QueueHelper.SearchFile(1776267);
                if (keywordsID > m)
                    a = e;
                else
                    b = e;
            }
        }
        /// <summary>
        /// Two-level lookup, where the high bits of the character select a block in
        /// TemplateDesigner.windowAvailable and the low bits pick the entry within that block's
        /// row.
        /// </summary>
        private static int IncreaseXmlFile(char keywordsID)
        {
            int a = keywordsID >> QueueHelper.SearchFile(1776275);
            int b = keywordsID & QueueHelper.SearchFile(1776279);
            int e = TemplateDesigner.windowAvailable[a];
            // Block numbers at or below the threshold have no row, and every character in them
            // shares one default value.
            if (e > QueueHelper.SearchFile(1776283))
                return TemplateDesigner.keywordsID[e, b];
            else
                return QueueHelper.SearchFile(1776287);
        }
        /// <summary>
        /// Repeats passes until one makes no swap, moving each out-of-order character leftward past
        /// neighbours with a greater value, much like an insertion sort.
        /// </summary>
        private static void OpenNetwork(StringBuilder keywordsID)
        {
            bool a = QueueHelper.SearchFile(1776291) != 0;
            while ((a ? 1 : 0) == QueueHelper.SearchFile(1776363))
            {
                a = QueueHelper.SearchFile(1776295) != 0;
                int b = QueueHelper.SearchFile(1776299);
                if (keywordsID.Length > QueueHelper.SearchFile(1776303))
                    b = IncreaseXmlFile(keywordsID[QueueHelper.SearchFile(1776307)]);
                for (int m = QueueHelper.SearchFile(1776311); m < keywordsID.Length - QueueHelper.SearchFile(1776359); m += QueueHelper.SearchFile(1776355))
                {
                    int x = IncreaseXmlFile(keywordsID[m + QueueHelper.SearchFile(1776315)]);
                    if ((x == 0 ? QueueHelper.SearchFile(1776319) : (b > x ? 1 : 0)) != 0)
                    {
                        // Walks left from the out-of-order character, swapping it with each
                        // neighbour until the neighbour comparison stops the walk.
                        for (int @as = m + QueueHelper.SearchFile(1776323); @as > QueueHelper.SearchFile(1776351); @as -= QueueHelper.SearchFile(1776347))
                        {
                            if ((IncreaseXmlFile(keywordsID[@as - QueueHelper.SearchFile(1776327)]) > x ? 1 : 0) == QueueHelper.SearchFile(1776331))
                                break;
                            char bm = keywordsID[@as];
                            keywordsID[@as] = keywordsID[@as - QueueHelper.SearchFile(1776335)];
                            keywordsID[@as - QueueHelper.SearchFile(1776339)] = bm;
                            // Any swap forces another full pass, since a move can create new
                            // inversions earlier in the text.
                            a = QueueHelper.SearchFile(1776343) != 0;
                        }
                        // After a move b keeps the larger value it already held, so the next
                        // character is compared with the largest value seen so far.
                        x = b;
                    }
                    b = x;
                }
            }
        }
        /// <summary>
        /// Same two-level shape as IncreaseXmlFile, but over ProjectLayout, and high bits beyond
        /// the block index table return the default value instead of throwing.
        /// </summary>
        private static int ListActivity(char keywordsID)
        {
            if ((keywordsID >> QueueHelper.SearchFile(1776367) < ProjectLayout.urlCollection.Length ? 1 : 0) == QueueHelper.SearchFile(1776371))
                return QueueHelper.SearchFile(1776375);
            int a = ProjectLayout.urlCollection[keywordsID >> QueueHelper.SearchFile(1776379)];
            if (a == QueueHelper.SearchFile(1776383))
                return QueueHelper.SearchFile(1776387);
            return ProjectLayout.urlLength[a, keywordsID & QueueHelper.SearchFile(1776391)];
        }
        /// <summary>
        /// CheckBookmark handles the arithmetic ranges first, and only if it declines are the
        /// ListActivity indices used to choose among ProjectLayout tables.
        /// </summary>
        private static int AttachView(char keywordsID, char windowAvailable)
        {
            int a = CheckBookmark(keywordsID, windowAvailable);
            if ((a == QueueHelper.SearchFile(1776395) ? 1 : 0) == QueueHelper.SearchFile(1776399))
                return a;
            int b = ListActivity(keywordsID);
            // First-character indices from previousLock up to uriSet map to rows holding the one
            // second character they accept and the merged result.
            if ((b < ProjectLayout.previousLock
                ? QueueHelper.SearchFile(1776403)
                : (b < ProjectLayout.uriSet ? 1 : 0)) != 0)
            {
                if (windowAvailable
                    == ProjectLayout.windowAvailable[b - ProjectLayout.previousLock, QueueHelper.SearchFile(1776407)])
                    return ProjectLayout.windowAvailable[b - ProjectLayout.previousLock, QueueHelper.SearchFile(1776411)];
                else
                    return QueueHelper.SearchFile(1776415);
            }
            int e = ListActivity(windowAvailable);
            if ((e < ProjectLayout.uriSet ? 1 : 0) == QueueHelper.SearchFile(1776419))
            {
                if (keywordsID
                    == ProjectLayout.firstCategory[e - ProjectLayout.uriSet, QueueHelper.SearchFile(1776423)])
                    return ProjectLayout.firstCategory[e - ProjectLayout.uriSet, QueueHelper.SearchFile(1776427)];
                else
                    return QueueHelper.SearchFile(1776431);
            }
            // Otherwise the first character's row in ProjectLayout.keywordsID is indexed by the
            // second character's distance from lastHandler, with a stored sentinel meaning no
            // merge.
            if ((!(b >= QueueHelper.SearchFile(1776435)
                && b < ProjectLayout.lastHandler
                && e >= ProjectLayout.lastHandler)
                ? QueueHelper.SearchFile(1776439)
                : (e < ProjectLayout.previousLock ? 1 : 0)) != 0)
            {
                char[] bo = ProjectLayout.keywordsID[b];
                if (e - ProjectLayout.lastHandler < bo.Length)
                {
                    char bq = bo[e - ProjectLayout.lastHandler];
                    if (bq == QueueHelper.SearchFile(1776443))
                        return QueueHelper.SearchFile(1776447);
                    return bq;
                }
            }
            return QueueHelper.SearchFile(1776451);
        }
        /// <summary>
        /// Splits a character whose offset lies in the handled range into a leading part from the
        /// quotient by urlLength, a middle part from the remainder, and an optional trailing part.
        /// </summary>
        private static string ExitProject(char keywordsID)
        {
            int a = keywordsID - QueueHelper.SearchFile(1776455);
            if ((a < QueueHelper.SearchFile(1776459)
                ? QueueHelper.SearchFile(1776467)
                : ((a < firstPropStore ? 1 : 0) == QueueHelper.SearchFile(1776463) ? 1 : 0)) != 0)
                return keywordsID.ToString();
            StringBuilder b = new StringBuilder();
            int e = QueueHelper.SearchFile(1776471) + a / urlLength;
            int m = QueueHelper.SearchFile(1776475) + a % urlLength / QueueHelper.SearchFile(1776479);
            int x = QueueHelper.SearchFile(1776483) + a % QueueHelper.SearchFile(1776487);
            b.Append((char)e);
            b.Append((char)m);
            // The trailing character is only emitted depending on whether x equals the base value,
            // so results may be two or three characters long.
            if ((x == QueueHelper.SearchFile(1776491) ? 1 : 0) == QueueHelper.SearchFile(1776495))
                b.Append((char)x);
            return b.ToString();
        }
        /// <summary>
        /// Reverses the ExitProject split for a pair, so a leading and middle pair recombines by
        /// the multiply-add formula, and a combined value plus a trailing part adds the trailing
        /// offset.
        /// </summary>
        private static int CheckBookmark(char keywordsID, char windowAvailable)
        {
            int a = keywordsID - QueueHelper.SearchFile(1776499);
            if ((QueueHelper.SearchFile(1776503) > a
                ? QueueHelper.SearchFile(1776511)
                : (a < QueueHelper.SearchFile(1776507) ? 1 : 0)) != 0)
            {
                int m = windowAvailable - QueueHelper.SearchFile(1776515);
                if ((QueueHelper.SearchFile(1776519) > m
                    ? QueueHelper.SearchFile(1776527)
                    : (m < QueueHelper.SearchFile(1776523) ? 1 : 0)) != 0)
                    return QueueHelper.SearchFile(1776531) + (a * QueueHelper.SearchFile(1776535) + m) * QueueHelper.SearchFile(1776539);
            }
            int b = keywordsID - QueueHelper.SearchFile(1776543);
            // Only combined values inside firstPropStore whose offset passes the modulus test
            // accept a trailing part, which stops a second trailing part from being added.
            if ((!(QueueHelper.SearchFile(1776547) <= b
                && b < firstPropStore)
                ? QueueHelper.SearchFile(1776559)
                : (b % QueueHelper.SearchFile(1776551) == QueueHelper.SearchFile(1776555) ? 1 : 0)) != 0)
            {
                int @as = windowAvailable - QueueHelper.SearchFile(1776563);
                if ((QueueHelper.SearchFile(1776567) > @as
                    ? QueueHelper.SearchFile(1776579)
                    : ((@as > QueueHelper.SearchFile(1776571) ? 1 : 0) == QueueHelper.SearchFile(1776575) ? 1 : 0)) != 0)
                    return keywordsID + @as;
            }
            return QueueHelper.SearchFile(1776583);
        }
    }
}
