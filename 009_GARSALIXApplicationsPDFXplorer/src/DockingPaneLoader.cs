/*
 * Keeps an int array sized from two extents, plus a region record in managerCache. It offers
 * in-place rewriting of each element's bytes, filling with one packed value, cutting a
 * sub-rectangle into a new instance, and streaming the elements as bytes. Every constructor ends
 * in SearchNode, either directly or through CheckDialog, which first allocates a zeroed array.
 * SearchNode stores urlLength and firstPropStore, which DeleteEditor's row arithmetic relies on.
 * UncheckDevice replaces the array without touching them, so a caller swapping arrays must keep
 * sizes consistent.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    class DockingPaneLoader : ComponentInfo
    {
        /// <summary>
        /// Two SearchFile values become the first two arguments, which SearchNode treats as the
        /// region origin. The caller's pair becomes the extents.
        /// </summary>
        public DockingPaneLoader(
            int keywordsID,
            int windowAvailable)
            : this(
                
                QueueHelper.SearchFile(73373),
                QueueHelper.SearchFile(73377),
                keywordsID,
                windowAvailable)
        {
        }

        public DockingPaneLoader()
        {
            CheckDialog(
                QueueHelper.SearchFile(73381),
                QueueHelper.SearchFile(73385),
                QueueHelper.SearchFile(73389),
                QueueHelper.SearchFile(73393));
        }

        /// <summary>
        /// Adopts the caller's array by reference without copying, so later in-place changes are
        /// visible to the caller. A null array is replaced inside SearchNode.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DockingPaneLoader(
            int[] keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            int previousLock)
        {            
            SearchNode(
                keywordsID,
                windowAvailable,
                firstCategory,
                lastHandler,
                previousLock);
        }

        internal DockingPaneLoader(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler)
        {
            CheckDialog(
                keywordsID,
                windowAvailable,
                firstCategory,
                lastHandler);
        }

        /// <summary>
        /// Allocates firstCategory * lastHandler elements, the same product SearchNode uses for a
        /// null array, so instances built this way start with zeroed storage.
        /// </summary>
        internal override void CheckDialog(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler)
        {
            SearchNode(
                new int[firstCategory*lastHandler],
                keywordsID,
                windowAvailable,
                firstCategory,
                lastHandler);
        }

        /// <summary>
        /// The first two integers are the origin and the last two are the extents. For example,
        /// origin (5, 7) with extents 10 by 4 gives managerCache corners (5, 7) and (15, 11).
        /// urlLength and firstPropStore must be assigned before managerCache is built, because the
        /// corner sums read them.
        /// </summary>
        internal void SearchNode(
            int[] keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            int previousLock)
        {
            nextUrl = QueueHelper.SearchFile(73065) != 0;
            urlLength = lastHandler;
            firstPropStore = previousLock;
            this.keywordsID = keywordsID;

            if (keywordsID == null)
            {
                // Without an array, a zeroed one of lastHandler * previousLock elements is created
                // to match the stored extents.
                this.keywordsID = new int[lastHandler*previousLock];
            }
            linePosition = QueueHelper.SearchFile(73069);
            urlCollection = (ServerTable) QueueHelper.SearchFile(73073);

            managerCache = new ReferenceInfo(
                windowAvailable,
                firstCategory,
                windowAvailable + urlLength,
                firstCategory + firstPropStore);
        }

        /// <summary>
        /// Rewrites the visited elements in place. With ReplaceFunction set, each element splits
        /// into bytes named A, R, G and B, and changes only when B is below a threshold. One exact
        /// B value sets all four bytes to a constant. Any other value replaces A, R and G with (B *
        /// component + t) shifted right, where t = (constant - B) * constant, so the component
        /// counts B times against a fixed term. Without the flag, bytes are read from different
        /// positions and repacked, reordering them within each int.
        /// </summary>
        internal override void GenerateRegistry()
        {
            byte A, R, G, B;
            if (ReplaceFunction)
            {
                int t;
                for(int i = QueueHelper.SearchFile(73077); i < keywordsID.Length; i += QueueHelper.SearchFile(73149))
                {
                    A = (byte)((keywordsID[i] >> QueueHelper.SearchFile(73081)) & QueueHelper.SearchFile(73085));
                    R = (byte)((keywordsID[i] >> QueueHelper.SearchFile(73089)) & QueueHelper.SearchFile(73093));
                    G = (byte)(keywordsID[i] & QueueHelper.SearchFile(73097));
                    // No mask here: the byte cast keeps only the low eight bits of the shifted
                    // value.
                    B = (byte)(keywordsID[i] >> QueueHelper.SearchFile(73101));

                    if (B < QueueHelper.SearchFile(73105))
                    {
                        if (B == QueueHelper.SearchFile(73109))
                        {
                            A = R = G = B = (byte)QueueHelper.SearchFile(73113);
                        }
                        else
                        {
                            t = (QueueHelper.SearchFile(73117) - B) * QueueHelper.SearchFile(73121);
                            A = (byte)((B * A + t) >> QueueHelper.SearchFile(73125));
                            R = (byte)((B * R + t) >> QueueHelper.SearchFile(73129));
                            G = (byte)((B * G + t) >> QueueHelper.SearchFile(73133));
                        }
                    }

                    // The four shifted bytes are summed back into one int, fully replacing the
                    // element's old content.
                    keywordsID[i] =
                        (A << QueueHelper.SearchFile(73137)) +
                        (R << QueueHelper.SearchFile(73141)) +
                        (G << QueueHelper.SearchFile(73145)) +
                        B;
                }
            }
            else
            {
                for (int i = QueueHelper.SearchFile(73153); i < keywordsID.Length; i += QueueHelper.SearchFile(73197))
                {
                    B = (byte)((keywordsID[i] >> QueueHelper.SearchFile(73157)) & QueueHelper.SearchFile(73161));
                    A = (byte)((keywordsID[i] >> QueueHelper.SearchFile(73165)) & QueueHelper.SearchFile(73169));
                    R = (byte)((keywordsID[i] >> QueueHelper.SearchFile(73173)) & QueueHelper.SearchFile(73177));
                    G = (byte)(keywordsID[i] & QueueHelper.SearchFile(73181));

                    keywordsID[i] =
                        (A << QueueHelper.SearchFile(73185)) +
                        (R << QueueHelper.SearchFile(73189)) +
                        (G << QueueHelper.SearchFile(73193)) +
                        B;
                }
            }
        }

        /// <summary>
        /// Builds a new instance with origin (keywordsID, windowAvailable) and extents
        /// firstCategory by lastHandler. When previousLock is true, it copies rows of this array
        /// into the new one. For example, with managerCache.keywordsID and
        /// managerCache.windowAvailable both 0, urlLength 100 and arguments (10, 20, 5, 3), row i =
        /// 1 reads from offset 21 * 100 + 10 = 2110 and writes five elements at 1 * 5 = 5.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            bool previousLock)
        {
            DockingPaneLoader dot = new DockingPaneLoader(keywordsID, windowAvailable,
                                               firstCategory, lastHandler);
            if (previousLock)
            {
                for (int i = QueueHelper.SearchFile(73201); i < lastHandler; i += QueueHelper.SearchFile(73205))
                {
                    Array.Copy(this.keywordsID,
                               (windowAvailable - managerCache.windowAvailable + i)*urlLength + (keywordsID - managerCache.keywordsID), 
                               dot.keywordsID, i*firstCategory, firstCategory);
                }
            }
            
            return dot;
        }

        /// <summary>
        /// Packs the four bytes into one int: lastHandler, keywordsID and windowAvailable are
        /// shifted by SearchFile amounts and firstCategory is left unshifted. That single value is
        /// then stored in each element the loop visits.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(
            byte keywordsID,
            byte windowAvailable,
            byte firstCategory,
            byte lastHandler)
        {
            int d = (lastHandler << QueueHelper.SearchFile(73209)) +
                    (keywordsID << QueueHelper.SearchFile(73213)) +
                    (windowAvailable << QueueHelper.SearchFile(73217)) +
                    firstCategory;
            for(int i = QueueHelper.SearchFile(73221); i < this.keywordsID.Length; i += QueueHelper.SearchFile(73225))
            {
                this.keywordsID[i] = d; 
            }
        }

        /// <summary>
        /// Streams the array as bytes in chunks through one scratch buffer t. c is the size of the
        /// current chunk, k the source index (never reset between chunks), and j the element count
        /// within the chunk. Each element's bytes are unpacked by shift and mask into t at
        /// positions derived from j. Then j times a constant bytes are written, rest drops by c,
        /// and c is recomputed from what remains, so the final chunk can be shorter.
        /// </summary>
        internal override void DisconnectBitmap(
            Stream keywordsID)
        {
            int c = Math.Min(QueueHelper.SearchFile(73229), this.keywordsID.Length);
            int rest = this.keywordsID.Length;
            int k = QueueHelper.SearchFile(73233);
            int j = QueueHelper.SearchFile(73237);
            byte[] t = new byte[QueueHelper.SearchFile(73241)];
            while (rest > QueueHelper.SearchFile(73333))
            {
                j = QueueHelper.SearchFile(73245);
                for (int i = QueueHelper.SearchFile(73249); i < c; i += QueueHelper.SearchFile(73317))
                {
                    t[QueueHelper.SearchFile(73253) * j] = (byte) (this.keywordsID[k] &
                                                         QueueHelper.SearchFile(73257));
                    t[QueueHelper.SearchFile(73261) * j + QueueHelper.SearchFile(73265)] = (byte) ((this.keywordsID[k] >> QueueHelper.SearchFile(73269)) &
                                                         QueueHelper.SearchFile(73273));
                    t[QueueHelper.SearchFile(73277) * j + QueueHelper.SearchFile(73281)] = (byte) ((this.keywordsID[k] >> QueueHelper.SearchFile(73285)) &
                                                         QueueHelper.SearchFile(73289));
                    t[QueueHelper.SearchFile(73293) * j + QueueHelper.SearchFile(73297)] = (byte) ((this.keywordsID[k] >> QueueHelper.SearchFile(73301)) &
                                                         QueueHelper.SearchFile(73305));
                    k += QueueHelper.SearchFile(73309);
                    j += QueueHelper.SearchFile(73313);
                }
                keywordsID.Write(t, QueueHelper.SearchFile(73321), j*QueueHelper.SearchFile(73325));
                rest -= c;
                c = Math.Min(QueueHelper.SearchFile(73329), rest);
            }
        }

        /// <summary>
        /// Tests whether keywordsID * windowAvailable exceeds the array length and compares that
        /// 0-or-1 result with a SearchFile constant. Whether true means fits or overflows depends
        /// on that constant.
        /// </summary>
        internal override bool DisableAddin(
            int keywordsID,
            int windowAvailable)
        {
            return (keywordsID*windowAvailable > this.keywordsID.Length ? 1 : 0) ==
                   QueueHelper.SearchFile(73337);
        }

        /// <summary>
        /// Replaces the array by reference; the cast throws InvalidCastException for anything but
        /// an int[] or null. The extents and managerCache stay as they were.
        /// </summary>
        internal override void UncheckDevice(
            object keywordsID)
        {   
            this.keywordsID = (int[])keywordsID;
        }

        /// <summary>
        /// Copies row keywordsID, t bytes long, into windowAvailable at firstCategory. It then does
        /// two independent byte swaps per group, where ComponentInvoker does one swap for int data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(
            int keywordsID,
            byte[] windowAvailable,
            int firstCategory,
            int lastHandler)
        {
            int t = managerCache.ToggleDialog*QueueHelper.SearchFile(73341);
            Buffer.BlockCopy(JoinTextFile, keywordsID*t, windowAvailable, firstCategory, t);            

            byte temp;
            for (int i = firstCategory; i < (t + firstCategory); i += QueueHelper.SearchFile(73369))
            {
                temp = windowAvailable[i + QueueHelper.SearchFile(73345)];
                windowAvailable[i + QueueHelper.SearchFile(73349)] = windowAvailable[i];
                windowAvailable[i] = temp;

                temp = windowAvailable[i + QueueHelper.SearchFile(73353)];
                windowAvailable[i + QueueHelper.SearchFile(73357)] = windowAvailable[i + QueueHelper.SearchFile(73361)];
                windowAvailable[i + QueueHelper.SearchFile(73365)] = temp;
            }
        }
    }
}
