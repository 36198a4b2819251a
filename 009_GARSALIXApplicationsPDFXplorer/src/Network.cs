/*
 * Network is a FormLoader that turns packed integer values into byte rows and hands them to
 * uriSet.RebuildToolbar. The DeploymentEventArgs given to the constructor supplies the destination
 * rows (JoinTextFile). Its managerCache offsets turn row and column positions into indices into
 * those rows. DeleteDomain first unpacks values into the windowAvailable buffer and then writes
 * that buffer. DeployEditor copies row by row from a source ActivatorFactory, with an optional
 * extra row source.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class Network : FormLoader
    {
        /// <summary>
        /// Every write rebases the row index by managerCache.windowAvailable and the column by
        /// managerCache.keywordsID of this object before indexing JoinTextFile.
        /// </summary>
        private DeploymentEventArgs keywordsID;
        /// <summary>
        /// Scratch buffer reused by every DeleteDomain call; each loop step there writes two
        /// entries at positions scaled from the element index.
        /// </summary>
        private byte[] windowAvailable;
        private const int firstCategory = 65536;
        internal Network
            (
            DeploymentEventArgs keywordsID
            )
        {
            this.keywordsID = keywordsID;
            // Allocated once here, so its length is fixed for the object's lifetime.
            windowAvailable = new byte[QueueHelper.SearchFile(83433)];
        }
        internal override int LoadOutline(int keywordsID)
        {
            // Four fields are cut out of the packed int by shift-and-mask. The last three are
            // averaged into y, and y is OR-ed with the first field shifted back up.
            byte r = (byte)((keywordsID >> QueueHelper.SearchFile(83265)) & QueueHelper.SearchFile(83269));
            byte g = (byte)((keywordsID >> QueueHelper.SearchFile(83273)) & QueueHelper.SearchFile(83277));
            byte b = (byte)((keywordsID >> QueueHelper.SearchFile(83281)) & QueueHelper.SearchFile(83285));
            byte a = (byte)(keywordsID & QueueHelper.SearchFile(83289));
            // Integer division truncates the average toward zero.
            byte y = (byte)((g + b + a) / QueueHelper.SearchFile(83293));
            return (r << QueueHelper.SearchFile(83297) | y);
        }
        internal override void BuildFile(ControlSettings keywordsID)
        {
            int r = keywordsID.ResolvePane;
            int g = keywordsID.OpenOutline();
            int b = QueueHelper.SearchFile(83301);
            ProcessSerializer a;
            byte[][] y = this.keywordsID.JoinTextFile;
            // b walks from its start value toward g, and each pass sends one managerCache entry to
            // RebuildToolbar.
            while ((b > g ? 1 : 0) == QueueHelper.SearchFile(83313))
            {
                a = keywordsID.managerCache[b];
                // The row comes from the argument's ResolvePane, rebased, while the column, length
                // and flags come from the cache entry.
                uriSet.RebuildToolbar(y[r - this.keywordsID.managerCache.windowAvailable], (a.keywordsID - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(83305), a.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition, a.firstCategory);
                b = b + QueueHelper.SearchFile(83309);
            }
        }
        internal override void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte a, b, d, s;
            byte[][] q;
            // Reads firstCategory packed values of lastHandler starting at offset previousLock.
            for (int w = QueueHelper.SearchFile(83317); w < firstCategory; w += QueueHelper.SearchFile(83365))
            {
                s = (byte)((lastHandler[previousLock + w] >> QueueHelper.SearchFile(83321)) & QueueHelper.SearchFile(83325));
                a = (byte)((lastHandler[previousLock + w] >> QueueHelper.SearchFile(83329)) & QueueHelper.SearchFile(83333));
                b = (byte)((lastHandler[previousLock + w] >> QueueHelper.SearchFile(83337)) & QueueHelper.SearchFile(83341));
                d = (byte)(lastHandler[previousLock + w] & QueueHelper.SearchFile(83345));
                // Three of the four unpacked fields are averaged, with truncation, into the first
                // slot of the pair. The field s goes into the second slot.
                this.windowAvailable[QueueHelper.SearchFile(83349) * w] = (byte)((a + b + d) / QueueHelper.SearchFile(83353));
                this.windowAvailable[QueueHelper.SearchFile(83357) * w + QueueHelper.SearchFile(83361)] = s;
            }
            // The buffer must be filled before this write, or RebuildToolbar would receive values
            // left from an earlier call.
            q = this.keywordsID.JoinTextFile;
            this.uriSet.RebuildToolbar
                (
                q[windowAvailable - this.keywordsID.managerCache.windowAvailable],
                (keywordsID - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(83369),
                firstCategory,
                this.windowAvailable,
                previousLock * QueueHelper.SearchFile(83373),
                uriSet,
                urlCollection
                );
        }
        internal override void DeployEditor
            (
            ActivatorFactory keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            int previousLock,
            int uriSet,
            int urlCollection,
            TextFileSite urlLength,
            int firstPropStore
            )
        {
            byte[][] r = (keywordsID as DeploymentEventArgs).JoinTextFile;
            int g = firstPropStore;
            int b = QueueHelper.SearchFile(83377);
            byte[][] a;
            byte[][] y;
            // With no urlLength source, a single row of keywordsID.urlLength bytes is built and
            // filled with one constant value. This gives the loop below a sixth argument to pass.
            if (urlLength == null)
            {
                firstPropStore = QueueHelper.SearchFile(83381);
                g = QueueHelper.SearchFile(83385);
                a = new byte[QueueHelper.SearchFile(83389)][];
                a[QueueHelper.SearchFile(83393)] = new byte[keywordsID.urlLength];
                int x = QueueHelper.SearchFile(83397);
                while (x < keywordsID.urlLength)
                {
                    a[QueueHelper.SearchFile(83401)][x] = (byte)QueueHelper.SearchFile(83405);
                    x += QueueHelper.SearchFile(83409);
                }
            }
            else
            {
                b = QueueHelper.SearchFile(83413);
                // Otherwise the extra rows come from urlLength read as XmlFileOptions.
                a = (urlLength as XmlFileOptions).JoinTextFile;
            }
            y = this.keywordsID.JoinTextFile;
            // For each of previousLock rows, the destination and source row indices are each
            // offset by their own start and rebased by their own managerCache.
            for (int xy = QueueHelper.SearchFile(83417); xy < previousLock; xy += QueueHelper.SearchFile(83429))
            {
                this.uriSet.RebuildToolbar
                    (
                    y[xy + urlCollection - this.keywordsID.managerCache.windowAvailable],
                    (uriSet - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(83421),
                    lastHandler,
                    r[xy + firstCategory - keywordsID.managerCache.windowAvailable],
                    windowAvailable * QueueHelper.SearchFile(83425),
                    a[xy * b],
                    g
                    );
            }
        }
    }
}
