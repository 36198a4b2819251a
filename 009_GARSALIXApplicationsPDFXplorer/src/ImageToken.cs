/*
 * Maintains a tree of PDF dictionaries that maps integer keys to PDF objects. Each node either
 * holds a pair array, in which a key entry has its value at a fixed offset, or holds an array of
 * child nodes, where each child carries a two-number range array. SearchFile inserts a pair,
 * RebuildToolbar removes one and ToggleDialog looks one up. When the root has no pair array of its
 * own, each of these first walks down the children by comparing the key with the ranges. Insertion
 * walks with DeployEditor and then widens the ranges along that path with LoadOutline. Removal and
 * lookup walk with ToggleBitmap, which can end the path with a null marker.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class ImageToken
    {
        /// <summary>
        /// Root dictionary of the tree, either built by the parameterless constructor or supplied
        /// by the caller, and handed out unchanged through ExtractControl.
        /// </summary>
        PdfDictionary keywordsID;

        internal ImageToken()
        {
            // Builds one child node with an empty pair array and a two-number range array, then
            // makes it the only entry of the root's child array, so a fresh tree starts with a
            // single leaf.
            ReferenceManager atom = new ReferenceManager();

            atom[AspectSettings.messageEnabled] = new PdfArray();

            PdfArray keywordsHeader = new PdfArray();
            keywordsHeader.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(1872838)));
            keywordsHeader.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(1872846)));

            atom[AspectSettings.keywordsHeader] = keywordsHeader;

            PdfArray filterToken = new PdfArray();
            filterToken.CheckDeployment(atom);

            keywordsID = new ReferenceManager();
            keywordsID[AspectSettings.filterToken] = filterToken;
        }

        /// <summary>
        /// Wraps an existing dictionary without copying or checking it; the methods below expect it
        /// to hold either a pair array or a child array whose nodes carry range arrays.
        /// </summary>
        internal ImageToken(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        internal PdfDictionary ExtractControl
        {
            get { return keywordsID; }
        }

        /// <summary>
        /// With a pair array on the root the pair goes straight in; otherwise the insertion path is
        /// computed, every range on it is stretched to include the key, and the chosen node gets a
        /// pair array created on demand before the insert.
        /// </summary>
        internal void SearchFile(int keywordsID, PdfObject windowAvailable)
        {
            if (this.keywordsID[AspectSettings.messageEnabled] != null)
            {
                ToggleAssistant(this.keywordsID[AspectSettings.messageEnabled] as PdfArray, keywordsID, windowAvailable);
            }
            else
            {
                PdfArray rowCount = this.keywordsID[AspectSettings.filterToken] as PdfArray;
                List<PdfDictionary> stack = DeployEditor(rowCount, keywordsID);
                LoadOutline(stack, keywordsID);

                // Picks a node by counting back from the end of the path, which is built one node
                // per level from the top down.
                PdfDictionary current = stack[stack.Count - QueueHelper.SearchFile(1872690)];

                PdfArray data = current[AspectSettings.messageEnabled]
                    as PdfArray;

                if (data == null)
                {
                    data = new PdfArray();
                    current[AspectSettings.messageEnabled] = data;
                }

                ToggleAssistant(data, keywordsID, windowAvailable);
            }
        }

        /// <summary>
        /// Removes the pair stored under the key; when the chosen path entry is null, nothing is
        /// removed.
        /// </summary>
        internal void RebuildToolbar(int keywordsID)
        {
            if (this.keywordsID[AspectSettings.messageEnabled] != null)
            {
                BuildFile(this.keywordsID[AspectSettings.messageEnabled] as PdfArray, keywordsID);
            }
            else
            {
                PdfArray nextPane = this.keywordsID[AspectSettings.filterToken] as PdfArray;

                List<PdfDictionary> range = ToggleBitmap(nextPane, keywordsID);
                PdfDictionary target = range[range.Count - QueueHelper.SearchFile(1872694)];

                // A null entry here comes from ToggleBitmap when no child range matched the key at
                // some level.
                if (target != null)
                {
                    PdfArray pane = target[AspectSettings.messageEnabled]
                        as PdfArray;

                    BuildFile(pane, keywordsID);
                }
            }
        }

        /// <summary>
        /// Returns the value stored under the key, or null when the key is absent or the walk ends
        /// in the null marker.
        /// </summary>
        internal PdfObject ToggleDialog(int keywordsID)
        {
            PdfObject eventData = null;

            if (this.keywordsID[AspectSettings.messageEnabled] != null)
            {
                eventData = DeleteDomain(this.keywordsID[AspectSettings.messageEnabled]
                    as PdfArray, keywordsID);
            }
            else
            {
                PdfArray windowAvailable = this.keywordsID[AspectSettings.filterToken]
                    as PdfArray;

                List<PdfDictionary> firstCategory = ToggleBitmap(windowAvailable, keywordsID);
                PdfDictionary end = firstCategory[firstCategory.Count - QueueHelper.SearchFile(1872698)];

                if (end != null)
                {
                    PdfArray name = end[AspectSettings.messageEnabled] as PdfArray;

                    eventData = DeleteDomain(name, keywordsID);
                }
            }

            return eventData;
        }

        /// <summary>
        /// Scans key entries from a fixed start in fixed steps and stops at the first key greater
        /// than the new one, so equal keys already present stay ahead of it and any existing key
        /// order is kept. The key is inserted at the stop position and the value at a fixed offset
        /// from it. Example: with keys 1, 5, 9 and a new key 5, the scan passes 1 and 5 and stops
        /// at 9, so the new pair lands between the old 5 and 9. Every visited entry must be a
        /// PdfNumber.
        /// </summary>
        private void ToggleAssistant(PdfArray keywordsID, int windowAvailable,
            PdfObject firstCategory)
        {
            int index = QueueHelper.SearchFile(1872702);
            index = QueueHelper.SearchFile(1872706);

            while (index < keywordsID.JoinTextFile)
            {
                PdfNumber data = keywordsID[index]
                    as PdfNumber;

                if (data.EditPage > windowAvailable) { break; }

                index += QueueHelper.SearchFile(1872710);
            }

            keywordsID.TestCondition(index, new PdfNumber(windowAvailable));

            keywordsID.TestCondition(index + QueueHelper.SearchFile(1872714), firstCategory);
        }

        /// <summary>
        /// Removes only the first pair whose key equals the given one, deleting the value entry and
        /// then the key entry; if no key matches, the array is left as it is.
        /// </summary>
        private void BuildFile(PdfArray keywordsID, int windowAvailable)
        {
            int index = QueueHelper.SearchFile(1872718);
            index = QueueHelper.SearchFile(1872722);

            while (index < keywordsID.JoinTextFile)
            {
                PdfNumber data = keywordsID[index]
                    as PdfNumber;

                if (data.EditPage == windowAvailable)
                {
                    keywordsID.DisposeDockingPane(index + QueueHelper.SearchFile(1872726));

                    keywordsID.DisposeDockingPane(index);

                    return;
                }

                index += QueueHelper.SearchFile(1872730);
            }
        }

        /// <summary>
        /// Linear scan over key entries that returns the entry at a fixed offset from the first
        /// matching key, or null if none matches; with duplicate keys, only the first one's value
        /// is ever returned.
        /// </summary>
        private PdfObject DeleteDomain(PdfArray keywordsID, int windowAvailable)
        {
            PdfObject value = null;

            for (int index = QueueHelper.SearchFile(1872734); index < keywordsID.JoinTextFile; index += QueueHelper.SearchFile(1872742))
            {
                PdfNumber wrapEnabled = keywordsID[index]
                    as PdfNumber;

                if (wrapEnabled.EditPage == windowAvailable)
                {
                    value = keywordsID[index + QueueHelper.SearchFile(1872738)];

                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// Collects the insertion path into a new list, top node first.
        /// </summary>
        private List<PdfDictionary> DeployEditor(PdfArray keywordsID,
            int windowAvailable)
        {
            List<PdfDictionary> state =
                new List<PdfDictionary>();

            DeployEditor(keywordsID, windowAvailable, state);

            return state;
        }

        /// <summary>
        /// At each level, takes the first child whose comparison of the key with its second range
        /// number matches a fixed constant; failing that, it takes the child at a fixed position
        /// counted from the array's end. The chosen child is appended and its own children, if any,
        /// are searched next. The method returns right after a child is chosen, so each level adds
        /// at most one node and later siblings are not visited.
        /// </summary>
        private void DeployEditor(PdfArray keywordsID, int windowAvailable,
          List<PdfDictionary> firstCategory)
        {
            PdfDictionary aR = null;

            for (int index = QueueHelper.SearchFile(1872746); index < keywordsID.JoinTextFile; index += QueueHelper.SearchFile(1872766))
            {
                aR = null;

                PdfDictionary range = keywordsID[index]
                    as PdfDictionary;

                PdfArray number = range[AspectSettings.keywordsHeader]
                    as PdfArray;

                int rangeArgs = (int)(number[QueueHelper.SearchFile(1872750)] as PdfNumber).EditPage;
                int que = (int)(number[QueueHelper.SearchFile(1872754)] as PdfNumber).EditPage;

                if ((windowAvailable > que ? 1 : 0) == QueueHelper.SearchFile(1872758))
                { aR = range; }
                else
                {
                    if (index == keywordsID.JoinTextFile - QueueHelper.SearchFile(1872762))
                    { aR = range; }
                }

                if (aR != null)
                {
                    firstCategory.Add(aR);

                    PdfArray bd = aR[AspectSettings.filterToken] as PdfArray;

                    if (bd != null) { DeployEditor(bd, windowAvailable, firstCategory); }

                    return;
                }
            }
        }

        /// <summary>
        /// Widens each range on the path to cover the key. A key below the lower value, or above
        /// the upper value, is written into the range array, and the array's NavigateStub flag is
        /// set to a fixed value. A key lying between both values leaves the range untouched.
        /// </summary>
        private void LoadOutline(List<PdfDictionary> keywordsID, int windowAvailable)
        {
            for (int index = QueueHelper.SearchFile(1872770); index < keywordsID.Count; index += QueueHelper.SearchFile(1872798))
            {
                PdfArray citation = keywordsID[index][AspectSettings.keywordsHeader]
                    as PdfArray;

                int eventData = (int)(citation[QueueHelper.SearchFile(1872774)] as PdfNumber).EditPage;
                int wrapEnabled = (int)(citation[QueueHelper.SearchFile(1872778)] as PdfNumber).EditPage;

                if (windowAvailable < eventData)
                {
                    (citation[QueueHelper.SearchFile(1872782)] as PdfNumber).EditPage = windowAvailable;
                    citation.NavigateStub = QueueHelper.SearchFile(1872786) != 0;
                }

                if (windowAvailable > wrapEnabled)
                {
                    (citation[QueueHelper.SearchFile(1872790)] as PdfNumber).EditPage = windowAvailable;
                    citation.NavigateStub = QueueHelper.SearchFile(1872794) != 0;
                }
            }
        }

        /// <summary>
        /// Collects the lookup path into a new list, which may end with a null marker.
        /// </summary>
        private List<PdfDictionary> ToggleBitmap(PdfArray keywordsID,
            int windowAvailable)
        {
            List<PdfDictionary> data =
                new List<PdfDictionary>();

            ToggleBitmap(keywordsID, windowAvailable, data);

            return data;
        }

        /// <summary>
        /// Unlike DeployEditor, this has no fallback child, so a child is taken only when the key
        /// passes the range test. For a key below the lower value the test result is a fixed
        /// constant; otherwise it depends on whether the key exceeds the upper value. The first
        /// passing child is appended and searched recursively. The flag, set only when a child is
        /// chosen, decides after the loop whether a null is appended.
        /// </summary>
        private void ToggleBitmap(PdfArray keywordsID, int windowAvailable,
           List<PdfDictionary> firstCategory)
        {
            bool next = QueueHelper.SearchFile(1872802) != 0;
            for (int index = QueueHelper.SearchFile(1872806); index < keywordsID.JoinTextFile; index += QueueHelper.SearchFile(1872830))
            {
                PdfDictionary archetype = keywordsID[index]
                    as PdfDictionary;

                PdfArray bF = archetype[AspectSettings.keywordsHeader]
                    as PdfArray;

                int wizardInfo = (int)(bF[QueueHelper.SearchFile(1872810)] as PdfNumber).EditPage;
                int eventData = (int)(bF[QueueHelper.SearchFile(1872814)] as PdfNumber).EditPage;

                if ((windowAvailable < wizardInfo ? QueueHelper.SearchFile(1872822) : ((windowAvailable > eventData ? 1 : 0) == QueueHelper.SearchFile(1872818) ? 1 : 0)) != 0)
                {
                    firstCategory.Add(archetype);

                    PdfArray pane = archetype[AspectSettings.filterToken]
                        as PdfArray;

                    if (pane != null)
                    {
                        ToggleBitmap(pane, windowAvailable, firstCategory);
                    }

                    next = QueueHelper.SearchFile(1872826) != 0;

                    break;
                }
            }

            if ((next ? 1 : 0) == QueueHelper.SearchFile(1872834)) { firstCategory.Add(null); }
        }
    }
}
