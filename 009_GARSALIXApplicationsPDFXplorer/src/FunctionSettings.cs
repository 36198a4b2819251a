/*
 * Splits the code-point arrays carried by a list of AddinSettings into runs that share a
 * classification, and wraps each run as a ToolbarList. ExtractControl walks each setting's
 * lastHandler array and asks the private SearchFile classifier for each code point's
 * DatabaseHelper kind. It closes a run whenever the kind changes and again at the end of each
 * setting. SearchFile relies on TestRange for most of its bound checks. The bounds, kinds, flags
 * and loop limits are all fetched through QueueHelper.SearchFile rather than written inline.
 */
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
    class FunctionSettings
    {
        public FunctionSettings()
        {

        }

        /// <summary>
        /// Returns runs in input order. Each setting contributes at least one entry, because the
        /// trailing run is flushed after the inner loop even when it holds no code points. A
        /// setting with an empty lastHandler array therefore yields an empty ToolbarList.
        /// </summary>
        internal static List<ToolbarList> ExtractControl(List<AddinSettings> settings)
        {
            XmlFileHelper helper;
            SymbolToken token;
            ToolbarList list;
            List<ToolbarList> result = new List<ToolbarList>();

            // currentKind starts at a looked-up kind and is reset to a looked-up kind after every
            // setting, so a run never continues from one setting into the next.
            DatabaseHelper currentKind = (DatabaseHelper)QueueHelper.SearchFile(1437742);
            // group is reused for every run; ToArray copies its contents before each Clear, so the
            // emitted ToolbarLists do not share storage with it or with each other.
            List<int> group = new List<int>();
            for (int i = QueueHelper.SearchFile(1437746); i < settings.Count; i += QueueHelper.SearchFile(1437806))
            {
                int[] codePoints = settings[i].lastHandler;
                for (int j = QueueHelper.SearchFile(1437750); j < codePoints.Length; j += QueueHelper.SearchFile(1437786))
                {
                    // The kind depends on both the code point and the setting's firstCategory,
                    // because the classifier's first range picks between two kinds by category.
                    DatabaseHelper kind = SearchFile(codePoints[j], settings[i].firstCategory);
                    // When kind equals one looked-up kind, or currentKind equals another, the
                    // looked-up flag alone decides whether the code point joins the run. Otherwise
                    // it joins only if its kind matches the run's kind.
                    bool sameGroup = !(kind != (DatabaseHelper)QueueHelper.SearchFile(1437754) && currentKind != (DatabaseHelper)QueueHelper.SearchFile(1437758))
                        ? QueueHelper.SearchFile(1437762) != 0
                        : kind == currentKind;
                    if (sameGroup)
                    {
                        group.Add(codePoints[j]);
                    }
                    else
                    {
                        // A mismatch closes the current run. The token's XmlFileHelper is one of
                        // two looked-up values, chosen by whether firstCategory matches a
                        // looked-up NodeQueue. The token carries currentKind, the kind of the run
                        // being closed, not the new code point's kind. The new code point then
                        // starts the next run.
                        helper = settings[i].firstCategory == (NodeQueue)QueueHelper.SearchFile(1437766) ? (XmlFileHelper)QueueHelper.SearchFile(1437774) : (XmlFileHelper)QueueHelper.SearchFile(1437770);
                        token = new SymbolToken(helper, currentKind, "");
                        list = new ToolbarList(group.ToArray(), token);
                        result.Add(list);
                        group.Clear();
                        group.Add(codePoints[j]);
                    }
                    // currentKind follows the new kind only when the 1-or-0 result of comparing
                    // kind with a looked-up kind equals the looked-up expected value. Otherwise
                    // the run keeps its earlier kind, so such code points pass through without
                    // changing it.
                    if ((kind == (DatabaseHelper)QueueHelper.SearchFile(1437778) ? 1 : 0) == QueueHelper.SearchFile(1437782))
                    {
                        currentKind = kind;
                    }
                }
                // Flushes the setting's last run, using the same helper choice as the mid-loop
                // flush, then clears group and resets currentKind for the next setting.
                helper = settings[i].firstCategory == (NodeQueue)QueueHelper.SearchFile(1437790) ? (XmlFileHelper)QueueHelper.SearchFile(1437798) : (XmlFileHelper)QueueHelper.SearchFile(1437794);
                token = new SymbolToken(helper, currentKind, "");
                list = new ToolbarList(group.ToArray(), token);
                result.Add(list);
                group.Clear();
                currentKind = (DatabaseHelper)QueueHelper.SearchFile(1437802);
            }
            return result;
        }

        /// <summary>
        /// Tests one range using four lookup keys. Below the low bound, it returns the flag stored
        /// under lowResultKey. Otherwise it returns whether "above the high bound", as 1 or 0,
        /// equals the value under expectedKey. For example, if the keys gave low 10, high 20 and
        /// expected 0, then 15 returns true, 25 returns false and 5 returns the low-result flag.
        /// </summary>
        static bool TestRange(int codePoint, int lowKey, int lowResultKey, int highKey, int expectedKey)
        {
            if (codePoint < QueueHelper.SearchFile(lowKey))
            {
                return QueueHelper.SearchFile(lowResultKey) != 0;
            }
            return (codePoint > QueueHelper.SearchFile(highKey) ? 1 : 0) == QueueHelper.SearchFile(expectedKey);
        }

        /// <summary>
        /// Maps a code point to a kind by testing looked-up ranges in a fixed order. The first
        /// branch that matches sets the kind, so earlier branches take precedence where ranges
        /// overlap.
        /// </summary>
        static DatabaseHelper SearchFile(int codePoint, NodeQueue queue)
        {
            DatabaseHelper kind = (DatabaseHelper)QueueHelper.SearchFile(1437810);
            // This first range yields one of two kinds depending on whether queue matches a
            // looked-up NodeQueue; no later branch consults queue.
            if (TestRange(codePoint, 1437814, 1437826, 1437818, 1437822))
            {
                if (queue == (NodeQueue)QueueHelper.SearchFile(1437830))
                {
                    kind = (DatabaseHelper)QueueHelper.SearchFile(1437834);
                }
                else
                {
                    kind = (DatabaseHelper)QueueHelper.SearchFile(1437838);
                }
            }
            else if (!(codePoint < QueueHelper.SearchFile(1437842) || codePoint > QueueHelper.SearchFile(1437846))
                ? QueueHelper.SearchFile(1437866) != 0
                : TestRange(codePoint, 1437850, 1437862, 1437854, 1437858))
            {
                // Reached when the code point lies inside the looked-up inclusive range and the
                // looked-up flag is nonzero, or lies outside that range and TestRange passes.
                kind = (DatabaseHelper)QueueHelper.SearchFile(1437870);
            }
            else if ((codePoint < QueueHelper.SearchFile(1437874) || codePoint > QueueHelper.SearchFile(1437878))
                && (codePoint < QueueHelper.SearchFile(1437882) || codePoint > QueueHelper.SearchFile(1437886))
                && (codePoint < QueueHelper.SearchFile(1437890) || codePoint > QueueHelper.SearchFile(1437894))
                && (codePoint < QueueHelper.SearchFile(1437898) || codePoint > QueueHelper.SearchFile(1437902))
                && (codePoint < QueueHelper.SearchFile(1437906) || codePoint > QueueHelper.SearchFile(1437910))
                ? TestRange(codePoint, 1437914, 1437926, 1437918, 1437922)
                : QueueHelper.SearchFile(1437930) != 0)
            {
                // Reached when the code point lies outside all five looked-up inclusive ranges and
                // TestRange passes, or lies inside any of them and the looked-up flag is nonzero.
                kind = (DatabaseHelper)QueueHelper.SearchFile(1437934);
            }
            else if ((codePoint < QueueHelper.SearchFile(1437938) || codePoint > QueueHelper.SearchFile(1437942))
                && (codePoint < QueueHelper.SearchFile(1437946) || codePoint > QueueHelper.SearchFile(1437950))
                ? TestRange(codePoint, 1437954, 1437966, 1437958, 1437962)
                : QueueHelper.SearchFile(1437970) != 0)
            {
                // Same pattern with two excluded inclusive ranges: outside both, TestRange
                // decides; inside either, the looked-up flag decides.
                kind = (DatabaseHelper)QueueHelper.SearchFile(1437974);
            }
            else if (TestRange(codePoint, 1437978, 1437990, 1437982, 1437986))
            {
                // Each plain TestRange branch from here on assigns its own looked-up kind.
                kind = (DatabaseHelper)QueueHelper.SearchFile(1437994);
            }
            else if (TestRange(codePoint, 1437998, 1438010, 1438002, 1438006))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438014);
            }
            else if (TestRange(codePoint, 1438018, 1438030, 1438022, 1438026))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438034);
            }
            else if (TestRange(codePoint, 1438038, 1438050, 1438042, 1438046))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438054);
            }
            else if (TestRange(codePoint, 1438058, 1438070, 1438062, 1438066))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438074);
            }
            else if (TestRange(codePoint, 1438078, 1438090, 1438082, 1438086))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438094);
            }
            else if (TestRange(codePoint, 1438098, 1438110, 1438102, 1438106))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438114);
            }
            else if (TestRange(codePoint, 1438118, 1438130, 1438122, 1438126))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438134);
            }
            else if (TestRange(codePoint, 1438138, 1438150, 1438142, 1438146))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438154);
            }
            else if (TestRange(codePoint, 1438158, 1438170, 1438162, 1438166))
            {
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438174);
            }
            else if ((codePoint < QueueHelper.SearchFile(1438178) || codePoint > QueueHelper.SearchFile(1438182))
                && (codePoint < QueueHelper.SearchFile(1438186) || codePoint > QueueHelper.SearchFile(1438190))
                ? TestRange(codePoint, 1438194, 1438206, 1438198, 1438202)
                : QueueHelper.SearchFile(1438210) != 0)
            {
                // Outside both looked-up ranges, TestRange decides; inside either, the looked-up
                // flag decides.
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438214);
            }
            else if (!(codePoint < QueueHelper.SearchFile(1438218) || codePoint > QueueHelper.SearchFile(1438222))
                ? QueueHelper.SearchFile(1438242) != 0
                : TestRange(codePoint, 1438226, 1438238, 1438230, 1438234))
            {
                // Inside the looked-up range, the flag decides; outside it, TestRange decides.
                kind = (DatabaseHelper)QueueHelper.SearchFile(1438246);
            }
            // A code point that matched no branch keeps the default kind assigned on entry.
            return kind;
        }
    }
}
