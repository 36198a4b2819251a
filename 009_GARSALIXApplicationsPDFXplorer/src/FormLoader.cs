/*
 * Six FormLoader subclasses copy data into one backing store each, given to their constructors, at
 * row and column positions rebased against that store's managerCache origin. BuildFile walks the
 * entries of a ControlSettings and copies each one's span. DeleteDomain unpacks a run of packed
 * ints into a per-instance scratch array, then copies that scratch in one call. DeployEditor
 * copies row by row from another store, using target rows from a TextFileSite or, when none is
 * given, one filled row it builds itself. Three classes index jagged row arrays and three index
 * flat arrays with urlLength as the row width; the four-byte variants keep every byte of a packed
 * int, while the gray variants reduce it to two bytes.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    #region BitmapDesigner
    /// <summary>
    /// Writes into a jagged byte store, one array per row, so a row is picked by index and only the
    /// column needs to be scaled into a byte offset.
    /// </summary>
    class BitmapDesigner : FormLoader
    {
        /// <summary>
        /// The destination store. The constructor parameter and several method parameters share
        /// this name and hide it, so the methods reach the field through this.keywordsID.
        /// </summary>
        ProjectDictionary<byte> keywordsID;
        /// <summary>
        /// Scratch buffer that DeleteDomain overwrites on every call, so two overlapping
        /// DeleteDomain calls on one instance would corrupt each other's data.
        /// </summary>
        byte[] windowAvailable;

        /// <summary>
        /// Inside DeleteDomain the parameter of the same name hides this constant, so the loop
        /// there is bounded by the caller's count and not by this value.
        /// </summary>
        private const int firstCategory = 65536;

        internal BitmapDesigner(ProjectDictionary<byte> keywordsID)
        {
            this.keywordsID = keywordsID;
            // The scratch size comes from a lookup and is fixed here, so DeleteDomain must never
            // be asked to convert more entries than this buffer can hold.
            this.windowAvailable = new byte[QueueHelper.SearchFile(83129)];
        }

        /// <summary>
        /// For each entry of the ControlSettings, copies that entry's span from its activeWrapper
        /// and linePosition into the store row named by ResolvePane.
        /// </summary>
        internal override void BuildFile(ControlSettings keywordsID)
        {
            // ResolvePane is an absolute row; below it is rebased by the store's origin, for
            // example row 13 with an origin row of 10 selects row array 3.
            int row = keywordsID.ResolvePane;
            // OpenOutline is called once before the loop, so entries added during the copy do not
            // change where the walk stops.
            int last = keywordsID.OpenOutline();
            int index = QueueHelper.SearchFile(82985);
            // The loop runs while the result of comparing index with last equals the looked-up
            // value, so the start, the step and this value together set which entries are visited.
            while ((index > last ? 1 : 0) == QueueHelper.SearchFile(82997))
            {
                ProcessSerializer component = keywordsID.managerCache[index];
                // The column is rebased the same way as the row and then scaled by a looked-up
                // multiplier; with an origin column of 5, column 8 becomes 3 times that
                // multiplier. Each entry supplies its own start column, count and extra argument.
                uriSet.ExtractControl(this.keywordsID.JoinTextFile[row - this.keywordsID.managerCache.windowAvailable], (component.keywordsID - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(82989), component.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition, component.firstCategory);
                index = index + QueueHelper.SearchFile(82993);
            }
        }

        /// <summary>
        /// Parameters are: destination column, destination row, entry count, packed source ints,
        /// start index in those ints, an extra byte array and a trailing int. The byte-array
        /// parameter hides the inherited uriSet member, so the final call names it as this.uriSet.
        /// </summary>
        internal override void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // One pass per packed int, reading lastHandler from previousLock onward; previousLock
            // plus the count must stay within lastHandler or indexing throws.
            for (int offset = QueueHelper.SearchFile(83001); offset < firstCategory; offset = offset + QueueHelper.SearchFile(83061))
            {
                // Each int is split into four bytes by shift and mask, and each byte goes to its
                // own slot in scratch, at a position that depends on offset and a looked-up base.
                this.windowAvailable[QueueHelper.SearchFile(83005) * offset + QueueHelper.SearchFile(83009)] = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83013) & QueueHelper.SearchFile(83017));
                this.windowAvailable[QueueHelper.SearchFile(83021) * offset] = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83025) & QueueHelper.SearchFile(83029));
                this.windowAvailable[QueueHelper.SearchFile(83033) * offset + QueueHelper.SearchFile(83037)] = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83041) & QueueHelper.SearchFile(83045));
                this.windowAvailable[QueueHelper.SearchFile(83049) * offset + QueueHelper.SearchFile(83053)] = (byte)(lastHandler[previousLock + offset] & QueueHelper.SearchFile(83057));
            }
            // The written row and column are rebased to the buffer origin like BuildFile. The
            // source offset is zero, because scratch holds the converted pixels from its start.
            this.uriSet.ExtractControl(this.keywordsID.JoinTextFile[windowAvailable - this.keywordsID.managerCache.windowAvailable], (keywordsID - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(83065), firstCategory, this.windowAvailable, 0, uriSet, urlCollection);
        }

        /// <summary>
        /// Copies previousLock rows from the store passed as keywordsID into this one, starting at
        /// source row firstCategory and destination row urlCollection. The source must be a
        /// ProjectDictionary&lt;byte&gt;; otherwise the as cast gives null and reading JoinTextFile
        /// throws.
        /// </summary>
        internal override void DeployEditor(ActivatorFactory keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            byte[][] sourceRows = (keywordsID as ProjectDictionary<byte>).JoinTextFile;
            int offset = firstPropStore;
            int step = QueueHelper.SearchFile(83073);
            byte[][] targetRows;
            // With no TextFileSite, one target row filled with a single looked-up byte value is
            // built, and the looked-up step and offset apply to it. That keeps row * step inside
            // the one-row array only when the loop's values allow it.
            if (urlLength == null)
            {
                firstPropStore = QueueHelper.SearchFile(83077);
                offset = QueueHelper.SearchFile(83081);
                targetRows = new byte[QueueHelper.SearchFile(83085)][];
                targetRows[QueueHelper.SearchFile(83089)] = new byte[keywordsID.urlLength];
                // The filled row is as long as the source store's urlLength, so it covers any
                // column range that store can supply.
                for (int i = QueueHelper.SearchFile(83093); i < keywordsID.urlLength; i = i + QueueHelper.SearchFile(83105))
                {
                    targetRows[QueueHelper.SearchFile(83097)][i] = (byte)QueueHelper.SearchFile(83101);
                }
            }
            else
            {
                // With a supplied target the step is looked up again and the rows come from an
                // XmlFileOptions; any other TextFileSite type makes the as cast null and the
                // indexing throws.
                step = QueueHelper.SearchFile(83109);
                targetRows = (urlLength as XmlFileOptions).JoinTextFile;
            }
            // row is relative; both stores add their own start row and subtract their own origin,
            // so source and destination may sit at different absolute positions.
            for (int row = QueueHelper.SearchFile(83113); row < previousLock; row = row + QueueHelper.SearchFile(83125))
            {
                // Source and destination columns are each scaled by a looked-up multiplier; the
                // target row for this pass is targetRows[row * step], read from the caller-given
                // offset.
                this.uriSet.ExtractControl(this.keywordsID.JoinTextFile[row + urlCollection - this.keywordsID.managerCache.windowAvailable], (uriSet - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(83117), lastHandler, sourceRows[row + firstCategory - keywordsID.managerCache.windowAvailable], windowAvailable * QueueHelper.SearchFile(83121), targetRows[row * step], offset);
            }
        }
    }

    #endregion

    #region OptionsCollectionStuff

    #region OptionsCollection
    /// <summary>
    /// The flat-array counterpart of BitmapDesigner: rows are laid end to end in one byte array,
    /// urlLength entries wide, and a position is (row * width + column) times a multiplier.
    /// </summary>
    public class OptionsCollection : FormLoader
    {
        /// <summary>
        /// The flat destination store. Its urlLength serves as the row width in every offset
        /// calculation, so it must match how JoinTextFile is laid out.
        /// </summary>
        DeviceSerializer keywordsID;
        byte[] windowAvailable;

        /// <summary>
        /// Hidden inside DeleteDomain by the parameter with the same name.
        /// </summary>
        private const int firstCategory = 32768;

        internal OptionsCollection(DeviceSerializer keywordsID)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = new byte[QueueHelper.SearchFile(83261)];
        }

        /// <summary>
        /// Same walk as in the other classes, but every entry copies into the single flat array at
        /// a computed offset and not into a selected row.
        /// </summary>
        internal override void BuildFile(ControlSettings keywordsID)
        {
            int row = keywordsID.ResolvePane;
            int last = keywordsID.OpenOutline();
            int index = QueueHelper.SearchFile(83133);
            while ((index > last ? 1 : 0) == QueueHelper.SearchFile(83145))
            {
                ProcessSerializer component = keywordsID.managerCache[index];
                // Offset example: origin (row 2, column 5), urlLength 100, row 4, column 7 gives
                // (2 * 100 + 2) = 202, then scaled by the looked-up multiplier.
                uriSet.ExtractControl(this.keywordsID.JoinTextFile, ((row - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (component.keywordsID - this.keywordsID.managerCache.keywordsID)) * QueueHelper.SearchFile(83137), component.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition, component.firstCategory);
                index = index + QueueHelper.SearchFile(83141);
            }
        }

        /// <summary>
        /// Uses the same packing as BitmapDesigner's DeleteDomain; only the destination offset
        /// differs, being flattened from row and column.
        /// </summary>
        internal override void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // Count and source start work as in BitmapDesigner; scratch must be large enough for
            // the packed bytes of firstCategory entries.
            for (int offset = QueueHelper.SearchFile(83149); offset < firstCategory; offset = offset + QueueHelper.SearchFile(83209))
            {
                this.windowAvailable[QueueHelper.SearchFile(83153) * offset + QueueHelper.SearchFile(83157)] = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83161) & QueueHelper.SearchFile(83165));
                this.windowAvailable[QueueHelper.SearchFile(83169) * offset] = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83173) & QueueHelper.SearchFile(83177));
                this.windowAvailable[QueueHelper.SearchFile(83181) * offset + QueueHelper.SearchFile(83185)] = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83189) & QueueHelper.SearchFile(83193));
                this.windowAvailable[QueueHelper.SearchFile(83197) * offset + QueueHelper.SearchFile(83201)] = (byte)(lastHandler[previousLock + offset] & QueueHelper.SearchFile(83205));
            }
            // The source offset is zero, because scratch holds the converted pixels from its start.
            this.uriSet.ExtractControl(this.keywordsID.JoinTextFile, ((windowAvailable - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (keywordsID - this.keywordsID.managerCache.keywordsID)) * QueueHelper.SearchFile(83213), firstCategory, this.windowAvailable, 0, uriSet, urlCollection);
        }

        /// <summary>
        /// Copies previousLock rows between flat stores. The source must be a DeviceSerializer, and
        /// a supplied target must be a ReferenceQueue; a wrong type gives null from the as cast and
        /// a throw when JoinTextFile is read.
        /// </summary>
        internal override void DeployEditor(ActivatorFactory keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            byte[] source = (keywordsID as DeviceSerializer).JoinTextFile;
            int offset = firstPropStore;
            // By default the target advances by the source's row width per row, so row * step +
            // offset walks a flat target laid out like the source.
            int step = keywordsID.urlLength;
            byte[] target;
            // With no target, one row of urlLength bytes holding a looked-up fill value is built,
            // and step and offset are replaced by looked-up values; row * step + offset then has
            // to fit inside that single row.
            if (urlLength == null)
            {
                firstPropStore = QueueHelper.SearchFile(83221);
                offset = QueueHelper.SearchFile(83225);
                step = QueueHelper.SearchFile(83229);
                target = new byte[keywordsID.urlLength];
                for (int i = QueueHelper.SearchFile(83233); i < keywordsID.urlLength; i = i + QueueHelper.SearchFile(83241))
                {
                    target[i] = (byte)QueueHelper.SearchFile(83237);
                }
            }
            else
            {
                // Unlike the jagged variants, a supplied target keeps step as the source's
                // urlLength.
                target = (urlLength as ReferenceQueue).JoinTextFile;
            }
            for (int row = QueueHelper.SearchFile(83245); row < previousLock; row = row + QueueHelper.SearchFile(83257))
            {
                // The destination offset uses this store's width and origin, while the source
                // offset uses the source store's width and origin plus the start column
                // windowAvailable, both scaled by the same looked-up multiplier.
                this.uriSet.ExtractControl(this.keywordsID.JoinTextFile, ((row + urlCollection - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (uriSet - this.keywordsID.managerCache.keywordsID)) * QueueHelper.SearchFile(83249), lastHandler, source, ((row + firstCategory - keywordsID.managerCache.windowAvailable) * keywordsID.urlLength + windowAvailable) * QueueHelper.SearchFile(83253), target, row * step + offset);
            }
        }
    }

    #endregion

    #endregion

    #region TitleLayoutStuff

    #region ToolbarLayout
    /// <summary>
    /// Jagged-row variant that stores two bytes per packed int: an average of three channels and
    /// the alpha byte. It also supplies LoadOutline to perform that same reduction on one value.
    /// </summary>
    class ToolbarLayout : FormLoader
    {
        XmlFileOptions keywordsID;
        byte[] windowAvailable;

        private const int firstCategory = 65536;

        internal ToolbarLayout(XmlFileOptions keywordsID)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = new byte[QueueHelper.SearchFile(83593)];
        }

        /// <summary>
        /// Splits the packed int into alpha, red, green and blue by shift and mask, divides the sum
        /// of the three colour bytes by a looked-up divisor, and repacks alpha shifted above that
        /// result.
        /// </summary>
        internal override int LoadOutline(int keywordsID)
        {
            byte alpha = (byte)(keywordsID >> QueueHelper.SearchFile(83437) & QueueHelper.SearchFile(83441));
            byte red = (byte)(keywordsID >> QueueHelper.SearchFile(83445) & QueueHelper.SearchFile(83449));
            byte green = (byte)(keywordsID >> QueueHelper.SearchFile(83453) & QueueHelper.SearchFile(83457));
            byte blue = (byte)(keywordsID & QueueHelper.SearchFile(83461));
            // The sum is computed as int, so it cannot overflow before the division; only the
            // quotient is cast down to a byte.
            byte gray = (byte)((red + green + blue) / QueueHelper.SearchFile(83465));
            // gray is a byte and cannot carry into the shifted alpha bits, so the two parts of the
            // result never overlap.
            return alpha << QueueHelper.SearchFile(83469) | gray;
        }

        internal override void BuildFile(ControlSettings keywordsID)
        {
            int row = keywordsID.ResolvePane;
            int last = keywordsID.OpenOutline();
            int index = QueueHelper.SearchFile(83473);
            ProcessSerializer component;
            // The row table is read once, so a row replaced during the walk is not seen until the
            // next call.
            byte[][] rows = this.keywordsID.JoinTextFile;
            while ((index > last ? 1 : 0) == QueueHelper.SearchFile(83481))
            {
                component = keywordsID.managerCache[index];
                // Unlike BitmapDesigner, the column is passed without any multiplier, and the call
                // goes to the helper's SearchFile and not to ExtractControl.
                uriSet.SearchFile(rows[row - this.keywordsID.managerCache.windowAvailable], component.keywordsID - this.keywordsID.managerCache.keywordsID, component.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition, component.firstCategory);
                index = index + QueueHelper.SearchFile(83477);
            }
        }

        /// <summary>
        /// Same contract as the four-byte DeleteDomain, but each entry writes only two scratch
        /// bytes, so about half as much scratch is used per entry.
        /// </summary>
        internal override void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte red, green, blue, alpha;
            byte[][] rows;
            for (int offset = QueueHelper.SearchFile(83485); offset < firstCategory; offset = offset + QueueHelper.SearchFile(83533))
            {
                alpha = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83489) & QueueHelper.SearchFile(83493));
                red = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83497) & QueueHelper.SearchFile(83501));
                green = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83505) & QueueHelper.SearchFile(83509));
                blue = (byte)(lastHandler[previousLock + offset] & QueueHelper.SearchFile(83513));
                // The average is cast after the integer division, which truncates; for example red
                // 10, green 20 and blue 31 sum to 61, and the fraction is dropped.
                this.windowAvailable[QueueHelper.SearchFile(83517) * offset] = (byte)((red + green + blue) / QueueHelper.SearchFile(83521));
                this.windowAvailable[QueueHelper.SearchFile(83525) * offset + QueueHelper.SearchFile(83529)] = alpha;
            }
            // The row table is fetched only after the conversion, so the conversion loop itself
            // never touches the destination store.
            rows = this.keywordsID.JoinTextFile;
            // The destination column stays in pixels, matching BuildFile. The source offset is
            // zero, because scratch holds the converted pixels from its start.
            this.uriSet.SearchFile((rows[windowAvailable - this.keywordsID.managerCache.windowAvailable]), keywordsID - this.keywordsID.managerCache.keywordsID, firstCategory, this.windowAvailable, 0, uriSet, urlCollection);
        }

        /// <summary>
        /// Row-by-row copy for jagged stores. The source must be a DeploymentEventArgs and a
        /// supplied target an XmlFileOptions, or the as cast gives null and indexing throws.
        /// </summary>
        internal override void DeployEditor(ActivatorFactory keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            byte[][] sourceRows = (keywordsID as DeploymentEventArgs).JoinTextFile;
            int offset = firstPropStore;
            int step = QueueHelper.SearchFile(83541);
            // targetRows holds the target or the synthesized fill row; outputRows is this store's
            // own row table, which receives the copy.
            byte[][] targetRows, outputRows;
            if (urlLength == null)
            {
                firstPropStore = QueueHelper.SearchFile(83545);
                offset = QueueHelper.SearchFile(83549);
                targetRows = new byte[QueueHelper.SearchFile(83553)][];
                targetRows[QueueHelper.SearchFile(83557)] = new byte[keywordsID.urlLength];
                for (int i = QueueHelper.SearchFile(83561); i < keywordsID.urlLength; i = i + QueueHelper.SearchFile(83573))
                {
                    targetRows[QueueHelper.SearchFile(83565)][i] = (byte)QueueHelper.SearchFile(83569);
                }
            }
            else
            {
                step = QueueHelper.SearchFile(83577);
                targetRows = (urlLength as XmlFileOptions).JoinTextFile;
            }
            outputRows = this.keywordsID.JoinTextFile;
            for (int row = QueueHelper.SearchFile(83581); row < previousLock; row = row + QueueHelper.SearchFile(83589))
            {
                // Only the source column is scaled by a looked-up multiplier; the destination
                // column stays unscaled, as in BuildFile, while the target row is again
                // targetRows[row * step].
                this.uriSet.SearchFile(outputRows[row + urlCollection - this.keywordsID.managerCache.windowAvailable], uriSet - this.keywordsID.managerCache.keywordsID, lastHandler, sourceRows[row + firstCategory - keywordsID.managerCache.windowAvailable], windowAvailable * QueueHelper.SearchFile(83585), targetRows[row * step], offset);
            }
        }
    }

    #endregion

    #endregion

    #region ViewLayoutStuff

    #region EditorStack
    /// <summary>
    /// Flat-array gray variant that routes every copy through the helper's RebuildToolbar, scaling
    /// each flat offset by a looked-up multiplier.
    /// </summary>
    class EditorStack : FormLoader
    {
        DeviceSerializer keywordsID;
        byte[] windowAvailable;

        /// <summary>
        /// Hidden inside DeleteDomain by the parameter of the same name.
        /// </summary>
        private const int firstCategory = 16384;

        internal EditorStack(DeviceSerializer keywordsID)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = new byte[QueueHelper.SearchFile(83749)];
        }

        /// <summary>
        /// Identical reduction to ToolbarLayout.LoadOutline, built from its own looked-up shifts,
        /// masks and divisor.
        /// </summary>
        internal override int LoadOutline(int keywordsID)
        {
            byte alpha = (byte)(keywordsID >> QueueHelper.SearchFile(83597) & QueueHelper.SearchFile(83601));
            byte red = (byte)(keywordsID >> QueueHelper.SearchFile(83605) & QueueHelper.SearchFile(83609));
            byte green = (byte)(keywordsID >> QueueHelper.SearchFile(83613) & QueueHelper.SearchFile(83617));
            byte blue = (byte)(keywordsID & QueueHelper.SearchFile(83621));
            byte gray = (byte)((red + green + blue) / QueueHelper.SearchFile(83625));
            return alpha << QueueHelper.SearchFile(83629) | gray;
        }

        internal override void BuildFile(ControlSettings keywordsID)
        {
            int row = keywordsID.ResolvePane;
            int last = keywordsID.OpenOutline();
            int index = QueueHelper.SearchFile(83633);
            while ((index > last ? 1 : 0) == QueueHelper.SearchFile(83645))
            {
                ProcessSerializer component = keywordsID.managerCache[index];
                // The offset is flattened as in OptionsCollection: the rebased row times urlLength
                // plus the rebased column, then scaled.
                uriSet.RebuildToolbar(this.keywordsID.JoinTextFile, ((row - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (component.keywordsID - this.keywordsID.managerCache.keywordsID)) * QueueHelper.SearchFile(83637), component.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition, component.firstCategory);
                index = index + QueueHelper.SearchFile(83641);
            }
        }

        /// <summary>
        /// Converts each packed int to an average and an alpha byte in scratch, then copies the
        /// scratch from index zero into the flat store in one call.
        /// </summary>
        internal override void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte red, green, blue, alpha;
            int offset = QueueHelper.SearchFile(83649);
            for (; offset < firstCategory; offset = offset + QueueHelper.SearchFile(83697))
            {
                alpha = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83653) & QueueHelper.SearchFile(83657));
                red = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83661) & QueueHelper.SearchFile(83665));
                green = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83669) & QueueHelper.SearchFile(83673));
                blue = (byte)(lastHandler[previousLock + offset] & QueueHelper.SearchFile(83677));
                // Integer division truncates, and the int sum is cast to a byte only after
                // dividing.
                this.windowAvailable[QueueHelper.SearchFile(83681) * offset] = (byte)((red + green + blue) / QueueHelper.SearchFile(83685));
                this.windowAvailable[QueueHelper.SearchFile(83689) * offset + QueueHelper.SearchFile(83693)] = alpha;
            }
            // The destination offset uses the same flattening as BuildFile, so a value written
            // here lands where BuildFile would put the same row and column.
            this.uriSet.RebuildToolbar(this.keywordsID.JoinTextFile, ((windowAvailable - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (keywordsID - this.keywordsID.managerCache.keywordsID)) * QueueHelper.SearchFile(83701), firstCategory, this.windowAvailable, 0, uriSet, urlCollection);
        }

        /// <summary>
        /// Same flow as OptionsCollection.DeployEditor, including the DeviceSerializer source,
        /// ReferenceQueue target and synthesized fill row, but copying through RebuildToolbar.
        /// </summary>
        internal override void DeployEditor(ActivatorFactory keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            byte[] source = (keywordsID as DeviceSerializer).JoinTextFile;
            int offset = firstPropStore;
            int step = keywordsID.urlLength;
            byte[] target;
            if (urlLength == null)
            {
                firstPropStore = QueueHelper.SearchFile(83709);
                offset = QueueHelper.SearchFile(83713);
                step = QueueHelper.SearchFile(83717);
                target = new byte[keywordsID.urlLength];
                for (int i = QueueHelper.SearchFile(83721); i < keywordsID.urlLength; i = i + QueueHelper.SearchFile(83729))
                {
                    target[i] = (byte)QueueHelper.SearchFile(83725);
                }
            }
            else
            {
                target = (urlLength as ReferenceQueue).JoinTextFile;
            }
            for (int row = QueueHelper.SearchFile(83733); row < previousLock; row = row + QueueHelper.SearchFile(83745))
            {
                // Destination and source offsets are each flattened with their own store's width
                // and origin and scaled by separate looked-up multipliers.
                this.uriSet.RebuildToolbar(this.keywordsID.JoinTextFile, ((row + urlCollection - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (uriSet - this.keywordsID.managerCache.keywordsID)) * QueueHelper.SearchFile(83737), lastHandler, source, ((row + firstCategory - keywordsID.managerCache.windowAvailable) * keywordsID.urlLength + windowAvailable) * QueueHelper.SearchFile(83741), target, row * step + offset);
            }
        }
    }

    #endregion

    #endregion

    #region PDFLayoutStuff

    #region ComponentService
    /// <summary>
    /// Flat-array gray variant whose destination offsets are plain element indices, with no
    /// multiplier, copied through the helper's SearchFile.
    /// </summary>
    class ComponentService : FormLoader
    {
        DeviceSerializer keywordsID;
        byte[] windowAvailable;

        private const int firstCategory = 16384;

        internal ComponentService(DeviceSerializer keywordsID)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = new byte[QueueHelper.SearchFile(83893)];
        }

        /// <summary>
        /// Same alpha and averaged-channel reduction as the other two LoadOutline overrides.
        /// </summary>
        internal override int LoadOutline(int keywordsID)
        {
            byte alpha = (byte)(keywordsID >> QueueHelper.SearchFile(83753) & QueueHelper.SearchFile(83757));
            byte red = (byte)(keywordsID >> QueueHelper.SearchFile(83761) & QueueHelper.SearchFile(83765));
            byte green = (byte)(keywordsID >> QueueHelper.SearchFile(83769) & QueueHelper.SearchFile(83773));
            byte blue = (byte)(keywordsID & QueueHelper.SearchFile(83777));
            byte gray = (byte)((red + green + blue) / QueueHelper.SearchFile(83781));
            return alpha << QueueHelper.SearchFile(83785) | gray;
        }

        internal override void BuildFile(ControlSettings keywordsID)
        {
            int row = keywordsID.ResolvePane;
            int last = keywordsID.OpenOutline();
            int index = QueueHelper.SearchFile(83789);
            while ((index > last ? 1 : 0) == QueueHelper.SearchFile(83797))
            {
                ProcessSerializer component = keywordsID.managerCache[index];
                // The flat offset is not scaled: with origin (2, 5), width 100, row 4 and column 7
                // it is exactly 202.
                uriSet.SearchFile(this.keywordsID.JoinTextFile, (row - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (component.keywordsID - this.keywordsID.managerCache.keywordsID), component.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition, component.firstCategory);
                index = index + QueueHelper.SearchFile(83793);
            }
        }

        /// <summary>
        /// Converts into scratch like EditorStack, but passes an unscaled flat destination offset
        /// to the copy.
        /// </summary>
        internal override void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            byte red, green, blue, alpha;
            int offset = QueueHelper.SearchFile(83801);
            for (; offset < firstCategory; offset = offset + QueueHelper.SearchFile(83849))
            {
                alpha = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83805) & QueueHelper.SearchFile(83809));
                red = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83813) & QueueHelper.SearchFile(83817));
                green = (byte)(lastHandler[previousLock + offset] >> QueueHelper.SearchFile(83821) & QueueHelper.SearchFile(83825));
                blue = (byte)(lastHandler[previousLock + offset] & QueueHelper.SearchFile(83829));
                this.windowAvailable[QueueHelper.SearchFile(83833) * offset] = (byte)((red + green + blue) / QueueHelper.SearchFile(83837));
                this.windowAvailable[QueueHelper.SearchFile(83841) * offset + QueueHelper.SearchFile(83845)] = alpha;
            }
            // The destination offset is in pixels, while the source offset is zero, because
            // scratch holds the converted pixels from its start.
            this.uriSet.SearchFile(this.keywordsID.JoinTextFile, (windowAvailable - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (keywordsID - this.keywordsID.managerCache.keywordsID), firstCategory, this.windowAvailable, 0, uriSet, urlCollection);
        }

        /// <summary>
        /// Uses the same source, target and fill-row rules as EditorStack.DeployEditor.
        /// </summary>
        internal override void DeployEditor(ActivatorFactory keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            byte[] source = (keywordsID as DeviceSerializer).JoinTextFile;
            int offset = firstPropStore;
            int step = keywordsID.urlLength;
            byte[] target;
            if (urlLength == null)
            {
                firstPropStore = QueueHelper.SearchFile(83857);
                offset = QueueHelper.SearchFile(83861);
                step = QueueHelper.SearchFile(83865);
                target = new byte[keywordsID.urlLength];
                for (int i = QueueHelper.SearchFile(83869); i < keywordsID.urlLength; i = i + QueueHelper.SearchFile(83877))
                {
                    target[i] = (byte)QueueHelper.SearchFile(83873);
                }
            }
            else
            {
                target = (urlLength as ReferenceQueue).JoinTextFile;
            }
            for (int row = QueueHelper.SearchFile(83881); row < previousLock; row = row + QueueHelper.SearchFile(83889))
            {
                // Only the source offset is scaled here; the destination offset stays an unscaled
                // index into this store's flat array.
                this.uriSet.SearchFile(this.keywordsID.JoinTextFile, (row + urlCollection - this.keywordsID.managerCache.windowAvailable) * this.keywordsID.urlLength + (uriSet - this.keywordsID.managerCache.keywordsID), lastHandler, source, ((row + firstCategory - keywordsID.managerCache.windowAvailable) * keywordsID.urlLength + windowAvailable) * QueueHelper.SearchFile(83885), target, row * step + offset);
            }
        }
    }

    #endregion

    #endregion

    #region HistoryStuff

    #region RegistryContext
    /// <summary>
    /// Int variant with no scratch buffer: packed ints are copied into a jagged int store without
    /// being unpacked.
    /// </summary>
    class RegistryContext : FormLoader
    {
        /// <summary>
        /// The destination store of int rows, reached through this field because several parameters
        /// reuse the constructor's parameter name.
        /// </summary>
        ProjectDictionary<int> lastHandler;

        internal RegistryContext(ProjectDictionary<int> keywordsID)
        {
            this.lastHandler = keywordsID;
        }

        /// <summary>
        /// Same walk as the other classes; columns are rebased but never scaled, since each int
        /// slot holds one whole value.
        /// </summary>
        internal override void BuildFile(ControlSettings keywordsID)
        {
            int row = keywordsID.ResolvePane;
            int last = keywordsID.OpenOutline();
            int index = QueueHelper.SearchFile(83897);
            while ((index > last ? 1 : 0) == QueueHelper.SearchFile(83905))
            {
                ProcessSerializer component = keywordsID.managerCache[index];
                // Row example: ResolvePane 13 with an origin row of 10 selects row array 3, and
                // the column is offset by the origin column alone.
                uriSet.ExtractControl(lastHandler.JoinTextFile[row - lastHandler.managerCache.windowAvailable], component.keywordsID - lastHandler.managerCache.keywordsID, component.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition, component.firstCategory);
                index = index + QueueHelper.SearchFile(83901);
            }
        }

        /// <summary>
        /// Passes the caller's int array and start index straight to the copy; with no conversion
        /// step, the copy reads lastHandler directly.
        /// </summary>
        internal override void DeleteDomain(int keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            this.uriSet.ExtractControl(this.lastHandler.JoinTextFile[windowAvailable - this.lastHandler.managerCache.windowAvailable], keywordsID - this.lastHandler.managerCache.keywordsID, firstCategory, lastHandler, previousLock, uriSet, urlCollection);
        }

        /// <summary>
        /// Copies previousLock rows from another ProjectDictionary&lt;int&gt;; the target rows
        /// follow the same null or XmlFileOptions rule as BitmapDesigner.
        /// </summary>
        internal override void DeployEditor(ActivatorFactory keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            // The source rows are int arrays, while targetRows below stay byte arrays, so the copy
            // call takes both element types.
            int[][] sourceRows = (keywordsID as ProjectDictionary<int>).JoinTextFile;
            int offset = firstPropStore;
            int step = QueueHelper.SearchFile(83909);
            byte[][] targetRows;
            if (urlLength == null)
            {
                firstPropStore = QueueHelper.SearchFile(83913);
                offset = QueueHelper.SearchFile(83917);
                targetRows = new byte[QueueHelper.SearchFile(83921)][];
                targetRows[QueueHelper.SearchFile(83925)] = new byte[keywordsID.urlLength];
                for (int i = QueueHelper.SearchFile(83929); i < keywordsID.urlLength; i = i + QueueHelper.SearchFile(83941))
                {
                    targetRows[QueueHelper.SearchFile(83933)][i] = (byte)QueueHelper.SearchFile(83937);
                }
            }
            else
            {
                step = QueueHelper.SearchFile(83945);
                targetRows = (urlLength as XmlFileOptions).JoinTextFile;
            }
            for (int row = QueueHelper.SearchFile(83949); row < previousLock; row = row + QueueHelper.SearchFile(83953))
            {
                // The source column windowAvailable is passed unscaled, matching the int layout in
                // which one index is one value.
                this.uriSet.ExtractControl(this.lastHandler.JoinTextFile[row + urlCollection - this.lastHandler.managerCache.windowAvailable], uriSet - this.lastHandler.managerCache.keywordsID, lastHandler, sourceRows[row + firstCategory - keywordsID.managerCache.windowAvailable], windowAvailable, targetRows[row * step], offset);
            }
        }
    }

    #endregion

    #endregion
}
