/*
 * Static text and layout helpers. One scans a string's characters into a numeric category, and
 * another picks one of four QueueQueue values from which of two members are present. Others
 * compute offsets from horizontal and vertical choices and hand the shifted position to
 * ClientHelper.ExtractControl, break text into width-bound lines through
 * OptionsTree.UncheckTextFile, and choose which ClientConverter items fit an available width in
 * three placement modes. The methods share no state: each works only on its arguments, and the
 * layout ones depend on measured values (IncreaseForm, SaveComponent, ResolvePane, ExitProject)
 * that callers supply.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    class BuilderContext
    {
        /// <summary>
        /// Gets the name category for the string.
        /// </summary>
        /// <param name="keywordsID">The input.</param>
        /// <returns></returns>
        internal static int ExtractControl(string keywordsID)
        {
            // outputStyle starts at a fixed category and is rewritten as characters are tested.
            // The value held when the loop ends or breaks is returned, so a string too short to
            // enter the loop returns this starting value.
            int outputStyle = QueueHelper.SearchFile(65385);
            // The scan's start index and step both come from QueueHelper. keywordsID must not be
            // null, since its Length is read before any check.
            for (int letterId = QueueHelper.SearchFile(65389); letterId < keywordsID.Length; letterId += QueueHelper.SearchFile(65489))
            {
                // For characters at or below the first bound, a constant decides this test. Above
                // it, the category is replaced only when outputStyle still equals one particular
                // value, so the outcome depends on what earlier characters already set.
                if (keywordsID[letterId] <= QueueHelper.SearchFile(65393)
                    ? QueueHelper.SearchFile(65401) != 0
                    : outputStyle == QueueHelper.SearchFile(65397))
                    outputStyle = QueueHelper.SearchFile(65405);

                bool outOfRange;
                // A character inside either bounded code range takes the constant in the else
                // branch. Outside both ranges, the result depends on a lower bound whose
                // below-side is fixed by a constant and on an upper-bound comparison against a
                // constant flag.
                if ((keywordsID[letterId] < QueueHelper.SearchFile(65409) || keywordsID[letterId] > QueueHelper.SearchFile(65413))
                    && (keywordsID[letterId] < QueueHelper.SearchFile(65417) || keywordsID[letterId] > QueueHelper.SearchFile(65421)))
                    outOfRange = keywordsID[letterId] < QueueHelper.SearchFile(65425)
                        ? QueueHelper.SearchFile(65437) != 0
                        : (keywordsID[letterId] > QueueHelper.SearchFile(65429) ? 1 : 0) == QueueHelper.SearchFile(65433);
                else
                    outOfRange = QueueHelper.SearchFile(65441) != 0;

                // An out-of-range character ends the scan at once with its own category, so later
                // characters cannot override it.
                if (outOfRange)
                {
                    outputStyle = QueueHelper.SearchFile(65445);
                    break;
                }
                // This test can replace the category but lets the scan continue, so a later
                // character may still change it.
                if (keywordsID[letterId] < QueueHelper.SearchFile(65449)
                    ? QueueHelper.SearchFile(65461) != 0
                    : (keywordsID[letterId] > QueueHelper.SearchFile(65453) ? 1 : 0) == QueueHelper.SearchFile(65457))
                    outputStyle = QueueHelper.SearchFile(65465);
                // A match here also sets a category but, like the out-of-range case, stops the
                // scan immediately.
                if (keywordsID[letterId] < QueueHelper.SearchFile(65469)
                    ? QueueHelper.SearchFile(65481) != 0
                    : (keywordsID[letterId] > QueueHelper.SearchFile(65473) ? 1 : 0) == QueueHelper.SearchFile(65477))
                {
                    outputStyle = QueueHelper.SearchFile(65485);
                    break;
                }
            }
            return outputStyle;
        }

        internal static QueueQueue SearchFile(MenuItemInfo keywordsID, PathLoader windowAvailable)
        {
            // szResult keeps this default when no branch below is taken.
            QueueQueue szResult = (QueueQueue)QueueHelper.SearchFile(65493);

            bool useAll;
            // useAll depends on windowAvailable.SearchFile only when keywordsID.DeleteDomain is
            // present. A null windowAvailable, or a missing DeleteDomain, hands the decision to a
            // constant.
            if (keywordsID != null && keywordsID.DeleteDomain != null)
                useAll = windowAvailable == null ? QueueHelper.SearchFile(65497) != 0 : windowAvailable.SearchFile != null;
            else
                useAll = QueueHelper.SearchFile(65501) != 0;

            // Branch order matters: the combined case is tested first, then DeleteDomain alone,
            // then SearchFile alone, so a later branch runs only when every earlier one failed.
            if (useAll)
            {
                szResult = (QueueQueue)QueueHelper.SearchFile(65505);
            }
            else if (keywordsID == null ? QueueHelper.SearchFile(65509) != 0 : keywordsID.DeleteDomain != null)
            {
                szResult = (QueueQueue)QueueHelper.SearchFile(65513);
            }
            else if (windowAvailable == null ? QueueHelper.SearchFile(65517) != 0 : windowAvailable.SearchFile != null)
            {
                szResult = (QueueQueue)QueueHelper.SearchFile(65521);
            }

            return szResult;
        }

        internal static void RebuildToolbar(NodeSettings keywordsID, OptionsTree windowAvailable, ActivityEventArgs firstCategory, TemplateContext lastHandler, ref double previousLock, ref double uriSet, double urlCollection)
        {
            // keywordsID is measured through LoadOutline, and that number is used as the width for
            // the overload below, so both overloads place content the same way once the width is
            // known.
            double width = keywordsID.LoadOutline();
            RebuildToolbar(width, windowAvailable, firstCategory, lastHandler, ref previousLock, ref uriSet, urlCollection);
        }

        #region methods
        internal static void RebuildToolbar(double keywordsID, OptionsTree windowAvailable, ActivityEventArgs firstCategory, TemplateContext lastHandler, ref double previousLock, ref double uriSet, double urlCollection)
        {
            // x and y start from constants and are replaced by the matching horizontal
            // (firstCategory) and vertical (lastHandler) choice. Each if is independent, so a
            // choice matching none keeps the starting value.
            double x = QueueHelper.ToggleAssistant(65525);
            double y = QueueHelper.ToggleAssistant(65533);
            if ((int)lastHandler == QueueHelper.SearchFile(65541))
                y = windowAvailable.IncreaseForm;
            // The vertical offset is the full IncreaseForm, IncreaseForm divided by a constant, or
            // a fixed value, depending on lastHandler.
            if ((int)lastHandler == QueueHelper.SearchFile(65545))
                y = windowAvailable.IncreaseForm / QueueHelper.ToggleAssistant(65549);
            if ((int)lastHandler == QueueHelper.SearchFile(65557))
                y = QueueHelper.ToggleAssistant(65561);
            if ((int)firstCategory == QueueHelper.SearchFile(65569))
                x = QueueHelper.ToggleAssistant(65573);
            // The horizontal offset scales with the width keywordsID: it is a constant, the width
            // divided by a constant, or the full width.
            if ((int)firstCategory == QueueHelper.SearchFile(65581))
                x = keywordsID / QueueHelper.ToggleAssistant(65585);
            if ((int)firstCategory == QueueHelper.SearchFile(65593))
                x = keywordsID;
            // The offsets are applied to previousLock and uriSet by reference, so the caller's
            // variables change.
            ToggleDialog(ref previousLock, ref uriSet, x, y, urlCollection);
        }
        internal static void ToggleDialog(ref double keywordsID, ref double windowAvailable, double firstCategory, double lastHandler, double previousLock)
        {
            // The horizontal offset is subtracted and the vertical one added. For example, 100 and
            // 50 with offsets 30 and 10 give 70 and 60.
            double x = keywordsID - firstCategory;
            double y = windowAvailable + lastHandler;
            // Both the original and the shifted values go to ClientHelper.ExtractControl, whose
            // out arguments write the final result back into the same ref variables.
            ClientHelper.ExtractControl(keywordsID, windowAvailable, x, y, previousLock, out keywordsID, out windowAvailable);
            return;
        }
        #endregion

        #region methods
        internal static List<string> ToggleAssistant(string keywordsID, OptionsTree windowAvailable, DriveTable firstCategory)
        {
            List<string> szLines = new List<string>(); //output
            int szStartIndex = QueueHelper.SearchFile(65597);
            double szMaxLineWidth;
            // The text is copied into a StringBuilder so one fixed substring can be swapped for
            // another before measuring; keywordsID itself is untouched.
            StringBuilder szBufferBuilder = new StringBuilder(keywordsID);
            szBufferBuilder.Replace(LineManager.ExtractControl(348152), LineManager.ExtractControl(1317));
            string szBuffer = szBufferBuilder.ToString();
            while (true)
            {
                // The available width is re-read from firstCategory.AttachView on every pass and
                // widened by a constant before measuring.
                szMaxLineWidth = firstCategory.AttachView;
                // UncheckTextFile returns where the current buffer should be cut; the sign of that
                // index is not part of the length.
                szStartIndex = windowAvailable.UncheckTextFile(szBuffer, szMaxLineWidth + QueueHelper.ToggleAssistant(65601), firstCategory);
                // When the sentinel index comes back the loop ends, and whatever is still in
                // szBuffer is not added to the result.
                if (szStartIndex == QueueHelper.SearchFile(65609))
                    break;

                // A negative index is turned into its magnitude, so a return of -4 cuts at the
                // same place as 4.
                if (szStartIndex < QueueHelper.SearchFile(65613))
                    szStartIndex = -szStartIndex;
                string szTemp = szBuffer.Substring(QueueHelper.SearchFile(65617), szStartIndex);
                szLines.Add(szTemp);

                // A cut at the buffer's full length means the last piece has been taken, so the
                // loop stops instead of measuring an empty remainder.
                if (szStartIndex == szBuffer.Length)
                    break;

                // The text after the cut becomes the next buffer, so each pass handles only what
                // earlier lines did not take.
                szBuffer = szBuffer.Substring(szStartIndex);
            }

            return szLines;
        }
        #endregion

        #region methods
        internal static ClientConverter BuildFile(ClientConverter keywordsID, EditorScope windowAvailable, DriveTable firstCategory, out double lastHandler)
        {
            // The out width starts at a constant and is overwritten only by branches that set it.
            // A mode matching none of the three blocks returns it unchanged, together with an
            // empty ClientConverter.
            lastHandler = QueueHelper.ToggleAssistant(65633); // extraWidth
            double rebuildPadding = windowAvailable.RebuildToolbar.SaveComponent;
            // equalPages comes from comparing ExitProject with a constant. When it holds, every
            // item is kept and the width checks below are skipped.
            bool equalPages = (firstCategory.ExitProject <= QueueHelper.ToggleAssistant(65641) ? 0 : 1) == QueueHelper.SearchFile(65649);
            List<ActivatorSet> szPages = new List<ActivatorSet>(); //output

            // The three mode blocks are separate ifs keyed on firstCategory.IncreaseXmlFile. This
            // first one lays items out forwards from a starting offset.
            if ((int)firstCategory.IncreaseXmlFile == QueueHelper.SearchFile(65653))
            {
                lastHandler = windowAvailable.RebuildToolbar.IncreaseForm;
                double x = QueueHelper.ToggleAssistant(65657);

                for (int i = QueueHelper.SearchFile(65665); i < keywordsID.Count; i += QueueHelper.SearchFile(65681))
                {
                    if (equalPages)
                    {
                        szPages.Add(keywordsID[i]);
                    }
                    else
                    {
                        // Once the next item would pass the available width ExitProject by more
                        // than a constant, i is set to Count, so the loop ends and later items are
                        // dropped.
                        if (x + rebuildPadding - firstCategory.ExitProject > QueueHelper.ToggleAssistant(65669))
                        {
                            i = keywordsID.Count;
                            continue;
                        }
                        else
                        {
                            szPages.Add(keywordsID[i]);
                            x += rebuildPadding;
                            // Once the index passes a constant, the step grows by the spacing
                            // ResolvePane. For example, with item width 50 and spacing 5, x
                            // advances by 50 and then by 55 per item.
                            if (i > QueueHelper.SearchFile(65677))
                                rebuildPadding = windowAvailable.RebuildToolbar.SaveComponent + firstCategory.ResolvePane;
                        }
                    }
                }
            }

            if ((int)firstCategory.IncreaseXmlFile == QueueHelper.SearchFile(65685))
            {
                // padding is IncreaseForm plus (Count minus a constant) times item width plus
                // spacing. x starts at the ExitProject space left over after padding, divided by a
                // constant.
                double padding = windowAvailable.RebuildToolbar.IncreaseForm + (keywordsID.Count - QueueHelper.SearchFile(65689)) * (rebuildPadding + firstCategory.ResolvePane);
                double x = (firstCategory.ExitProject - padding) / QueueHelper.ToggleAssistant(65693);
                double borderPadding = rebuildPadding;
                for (int i = QueueHelper.SearchFile(65701); i < keywordsID.Count; i += QueueHelper.SearchFile(65709))
                {
                    // The first item advances by IncreaseForm and later ones by the current step,
                    // matching the terms of the padding sum above.
                    borderPadding = (i == 0 ? windowAvailable.RebuildToolbar.IncreaseForm : rebuildPadding);

                    if (equalPages)
                    {
                        // lastHandler is set only while it is NaN, so the first item to reach this
                        // point fixes it.
                        if (Double.IsNaN(lastHandler))
                            lastHandler = x + windowAvailable.RebuildToolbar.IncreaseForm;
                        szPages.Add(keywordsID[i]);
                    }
                    else
                    {
                        // Items whose end would not pass IncreaseForm are not added, yet x still
                        // advances past them, so leading items that fall before that position are
                        // dropped.
                        if (x + rebuildPadding > windowAvailable.RebuildToolbar.IncreaseForm)
                        {
                            if (Double.IsNaN(lastHandler))
                                lastHandler = x + windowAvailable.RebuildToolbar.IncreaseForm;

                            // The scan stops at the first item whose step would run past
                            // ExitProject.
                            if (x + borderPadding > firstCategory.ExitProject)
                            {
                                i = keywordsID.Count;
                                continue;
                            }

                            szPages.Add(keywordsID[i]);
                        }
                        x += borderPadding;
                        if (i > QueueHelper.SearchFile(65705))
                            rebuildPadding = windowAvailable.RebuildToolbar.SaveComponent + firstCategory.ResolvePane;
                    }
                }
            }

            if ((int)firstCategory.IncreaseXmlFile == QueueHelper.SearchFile(65713))
            {
                // The third mode works backwards from ExitProject, starting near the end of the
                // list. Items are inserted at index 0, so the result keeps the input order.
                double x = firstCategory.ExitProject;
                for (int i = keywordsID.Count - QueueHelper.SearchFile(65717); (i < QueueHelper.SearchFile(65757) ? 1 : 0) == QueueHelper.SearchFile(65761); i -= QueueHelper.SearchFile(65753))
                {
                    if (equalPages)
                    {
                        if (i == QueueHelper.SearchFile(65721))
                            lastHandler = x;
                        szPages.Insert(QueueHelper.SearchFile(65725), keywordsID[i]); //append in front of resulting list
                        x -= rebuildPadding;
                    }
                    else
                    {
                        // An item is kept while the position minus IncreaseForm is still above a
                        // constant. Otherwise lastHandler records the last kept edge, and i is
                        // reset to a constant before the loop test runs again.
                        if (x - windowAvailable.RebuildToolbar.IncreaseForm > QueueHelper.ToggleAssistant(65729))
                        {
                            szPages.Insert(QueueHelper.SearchFile(65737), keywordsID[i]);
                            x -= rebuildPadding;
                            if (i == QueueHelper.SearchFile(65741))
                                lastHandler = x + rebuildPadding;
                        }
                        else
                        {
                            lastHandler = x + rebuildPadding;
                            i = QueueHelper.SearchFile(65745);
                            continue;
                        }
                        if (i > QueueHelper.SearchFile(65749))
                            rebuildPadding = windowAvailable.RebuildToolbar.SaveComponent + firstCategory.ResolvePane;
                    }
                }
            }

            // The chosen items are wrapped in a new ClientConverter; the input keywordsID is only
            // read.
            ClientConverter szActual = new ClientConverter(szPages);

            return szActual;
        }
        #endregion

        #region helpers
        /// <summary>
        /// Returns the number of occurences of a char in a string.
        /// </summary>
        /// <param name="keywordsID">The string.</param>
        /// <param name="windowAvailable">The character to lookup.</param>
        /// <returns></returns>
        internal static int DeleteDomain(string keywordsID, char windowAvailable)
        {
            // A null string skips the scan and returns the starting count. Otherwise each visited
            // position equal to windowAvailable adds a constant step to the count.
            int occurences = QueueHelper.SearchFile(65765);
            if (keywordsID != null)
                for (int letterId = QueueHelper.SearchFile(65769); letterId < keywordsID.Length; letterId += QueueHelper.SearchFile(65777))
                {
                    if (keywordsID[letterId] == windowAvailable) occurences += QueueHelper.SearchFile(65773);
                }

            return occurences;
        }

        #endregion
    }
}
