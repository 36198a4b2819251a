/*
 * Encodes the pane's data into a grid of bytes and draws it. FreeConnection sizes a buffer of rows
 * times columns and fills it through a loop of encoding steps. It then pads the unused tail and
 * writes two weighted checksums into the last bytes. FormatControl and CloseAssistant run the same
 * encoding to report the pane's two extents, and return a default when it fails. SplitBookmark
 * encodes again, throws on failure, then draws a background, a frame per row and each row's
 * symbols from the static tables. FreeConnection resets firstReason, which CloseAssistant and
 * SplitBookmark read afterwards, so it must run before they use it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class StreamDictionary : Pane
    {
        /// <summary>
        /// Lookup tables filled once by the static constructor; SplitBookmark picks entries of
        /// colorHeader and idLength through indexes read from dataInitialized.
        /// </summary>
        private static byte[] colorHeader;

        private static byte[] idLength;

        private static byte[] dataInitialized;

        /// <summary>
        /// Indexed by each encoded byte value in SplitBookmark, so it needs an entry for every
        /// value the encoding steps can write.
        /// </summary>
        private static short[] propStoreInitialized;

        private static string dataMap;

        private static string activeLog;

        private static byte handlerEnabled;

        private static byte address;

        private static byte captionCache;

        private static byte nodeHeader;

        private static byte lineCache;

        private static byte nextCancel;

        private static byte childLog;

        private static byte keywordsDisposed;

        private static byte containerToken;

        private static byte lastOptions;

        private static byte queryDisposed;

        private static byte nameDisposed;

        private static byte lastUserData;

        /// <summary>
        /// Filler byte written into every unused slot after the encoded data in FreeConnection.
        /// </summary>
        private static byte messageLength;

        /// <summary>
        /// Row count of the latest encoding: copied from lineID, possibly replaced or reduced in
        /// FreeConnection, so it is only meaningful after that method has run.
        /// </summary>
        private int firstReason;

        /// <summary>
        /// Requested row count, set through ChangeConfig; FreeConnection compares it with fixed
        /// values to choose a starting row count and to decide whether unused rows are trimmed.
        /// </summary>
        private int lineID;

        /// <summary>
        /// Column count, that is, bytes per row of the encoded buffer; exposed read-only through
        /// FormatEditor.
        /// </summary>
        private int keywordsList;

        /// <summary>
        /// Besides the instance defaults, this assigns two static members of DeleteQueue, so
        /// creating any instance resets values shared by all code that reads them.
        /// </summary>
        public StreamDictionary()
        {
            this.lineID = QueueHelper.SearchFile(1298530);
            this.keywordsList = QueueHelper.SearchFile(1298534);
            DeleteQueue.ToggleDialog = QueueHelper.ToggleAssistant(1298538);
            DeleteQueue.ToggleAssistant = QueueHelper.ToggleAssistant(1298546);
        }

        /// <summary>
        /// Each array is allocated at a length returned by SearchFile and then filled in place by
        /// BuildFile, so length and contents both come from QueueHelper.
        /// </summary>
        static StreamDictionary()
        {
            byte[] initializer_0 = new byte[QueueHelper.SearchFile(1298554)];
            QueueHelper.BuildFile(initializer_0, 1298558);
            colorHeader = initializer_0;
            byte[] initializer_1 = new byte[QueueHelper.SearchFile(1298567)];
            QueueHelper.BuildFile(initializer_1, 1298571);
            idLength = initializer_1;
            byte[] initializer_2 = new byte[QueueHelper.SearchFile(1298580)];
            QueueHelper.BuildFile(initializer_2, 1298584);
            dataInitialized = initializer_2;
            short[] initializer_3 = new short[QueueHelper.SearchFile(1298617)];
            QueueHelper.BuildFile(initializer_3, 1298621);
            propStoreInitialized = initializer_3;
            dataMap = LineManager.ExtractControl(368077);
            activeLog = LineManager.ExtractControl(368271);
            handlerEnabled = (byte)QueueHelper.SearchFile(1298837);
            address = (byte)QueueHelper.SearchFile(1298841);
            captionCache = (byte)QueueHelper.SearchFile(1298845);
            nodeHeader = (byte)QueueHelper.SearchFile(1298849);
            lineCache = (byte)QueueHelper.SearchFile(1298853);
            nextCancel = (byte)QueueHelper.SearchFile(1298857);
            childLog = (byte)QueueHelper.SearchFile(1298861);
            keywordsDisposed = (byte)QueueHelper.SearchFile(1298865);
            containerToken = (byte)QueueHelper.SearchFile(1298869);
            lastOptions = (byte)QueueHelper.SearchFile(1298873);
            queryDisposed = (byte)QueueHelper.SearchFile(1298877);
            nameDisposed = (byte)QueueHelper.SearchFile(1298881);
            lastUserData = (byte)QueueHelper.SearchFile(1298885);
            messageLength = (byte)QueueHelper.SearchFile(1298889);
        }

        /// <summary>
        /// Passes straight through to previousLog; when that equals a fixed default, CloseAssistant
        /// and SplitBookmark substitute a multiple of lastCategory.
        /// </summary>
        public double DisableEmulator
        {
            get
            {
                return this.previousLog;
            }

            set
            {
                this.previousLog = value;
            }
        }

        public int ChangeConfig
        {
            get
            {
                return this.lineID;
            }

            set
            {
                // A value is stored only when this nested test yields nonzero; otherwise the
                // setter throws and lineID keeps its old value.
                if ((value == 0 ? QueueHelper.SearchFile(1296314) :
                    value < QueueHelper.SearchFile(1296298) ? QueueHelper.SearchFile(1296310) :
                    (value > QueueHelper.SearchFile(1296302) ? 1 : 0) == QueueHelper.SearchFile(1296306) ? 1 : 0) != 0)
                {
                    this.lineID = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(367394), LineManager.ExtractControl(368465));
                }
            }
        }

        public int FormatEditor
        {
            get
            {
                return this.keywordsList;
            }
        }

        protected override double FormatControl()
        {
            // Returned unchanged when the data cannot be encoded; on success the encoded buffer is
            // discarded and only the column count, margins and lastCategory scale shape the
            // result.
            double result = QueueHelper.ToggleAssistant(1296318);
            byte[] buffer = this.FreeConnection();
            if (buffer != null)
            {
                result = ((QueueHelper.SearchFile(1296326) * this.keywordsList) + QueueHelper.SearchFile(1296330) + QueueHelper.SearchFile(1296334) + SortBitmap + DisconnectPciture) * this.lastCategory;
            }

            return result;
        }

        protected override double CloseAssistant()
        {
            double result = QueueHelper.ToggleAssistant(1296338);
            byte[] buffer = this.FreeConnection();
            if (buffer != null)
            {
                // Uses the same fallback as SplitBookmark so the reported size matches the drawn
                // row spacing.
                double dotSpeed = this.previousLog;
                if (dotSpeed == QueueHelper.ToggleAssistant(1296346))
                {
                    dotSpeed = QueueHelper.ToggleAssistant(1296354) * this.lastCategory;
                }

                result = (this.firstReason * dotSpeed)
                    + ((this.firstReason + QueueHelper.SearchFile(1296362)) * this.lastCategory)
                    + ((CheckAction + ExitPackage) * this.lastCategory);
            }

            return result;
        }

        /// <summary>
        /// Inclusive range test on a byte; the next three methods repeat it with other bounds, and
        /// QuoteMenuItem accepts a byte that falls in either of two of these ranges.
        /// </summary>
        private bool DetachPlugin(byte keywordsID)
        {
            return keywordsID >= QueueHelper.SearchFile(1296366) && keywordsID <= QueueHelper.SearchFile(1296370);
        }

        private bool AttachDomain(byte keywordsID)
        {
            return keywordsID >= QueueHelper.SearchFile(1296382) && keywordsID <= QueueHelper.SearchFile(1296386);
        }

        private bool NavigateSolution(byte keywordsID)
        {
            return keywordsID >= QueueHelper.SearchFile(1296398) && keywordsID <= QueueHelper.SearchFile(1296402);
        }

        private bool ViewToolbox(byte keywordsID)
        {
            return keywordsID >= QueueHelper.SearchFile(1296414) && keywordsID <= QueueHelper.SearchFile(1296418);
        }

        private bool QuoteMenuItem(byte keywordsID)
        {
            return this.NavigateSolution(keywordsID) || this.DetachPlugin(keywordsID);
        }

        private byte[] FreeConnection()
        {
            // Reset on every call so that the trimming below never compounds across repeated
            // calls.
            this.firstReason = this.lineID;
            if (this.firstReason == QueueHelper.SearchFile(1296438))
            {
                this.firstReason = QueueHelper.SearchFile(1296442);
            }

            // Buffer length is rows times columns; it is empty if either is zero.
            byte[] result = new byte[this.firstReason * this.keywordsList];

            int resIndex = QueueHelper.SearchFile(1296446);
            int remainSize = result.Length;
            // Source bytes to encode; sysIdIndex counts how many have been consumed, while
            // resIndex and remainSize track the write position and the free space in result.
            byte[] sysIdDataBytes = this.AttachDirectory();

            int sysIdIndex = QueueHelper.SearchFile(1296450);
            TreeNodeInvoker state = this.CopyGroup(result, ref resIndex, ref remainSize, sysIdDataBytes, ref sysIdIndex);

            // Each encoding step writes into result, advances the counters through its ref
            // parameters and returns the next state; the loop ends when all source bytes are
            // consumed or a step fails.
            while (true)
            {
                switch (state)
                {
                    case TreeNodeInvoker.windowAvailable:
                        state = this.ChangeDomain(result, ref resIndex, ref remainSize, sysIdDataBytes, ref sysIdIndex);
                        break;
                    case TreeNodeInvoker.firstCategory:
                        state = this.FormatFile(result, ref resIndex, ref remainSize, sysIdDataBytes, ref sysIdIndex);
                        break;
                    case TreeNodeInvoker.lastHandler:
                        state = this.ChangeIcon(result, ref resIndex, ref remainSize, sysIdDataBytes, ref sysIdIndex);
                        break;
                }

                // invokerMode signals that a step could not encode its input, so the whole
                // encoding fails with null.
                if (state == TreeNodeInvoker.invokerMode)
                {
                    result = null;
                    break;
                }

                // If the buffer is full but source bytes remain, the data does not fit and the
                // result is null.
                if ((remainSize != 0 ? QueueHelper.SearchFile(1296458) : (sysIdIndex < sysIdDataBytes.Length ? 1 : 0)) != 0)
                {
                    result = null;
                    break;
                }

                if (sysIdIndex == sysIdDataBytes.Length)
                {
                    break;
                }
            }

            if (result != null)
            {
                int sysIdComplete = remainSize < QueueHelper.SearchFile(1296466) ? 1 : 0;
                if (sysIdComplete == QueueHelper.SearchFile(1296470))
                {
                    if (this.lineID == QueueHelper.SearchFile(1296474))
                    {
                        // After subtracting the reserved amount, whole spare rows are dropped:
                        // with 4 columns and 10 spare bytes, 10 / 4 = 2 rows go, and the partial
                        // row stays.
                        remainSize -= QueueHelper.SearchFile(1296478);

                        int removedBytes = remainSize / this.keywordsList;
                        this.firstReason -= removedBytes;
                    }

                    // The first byte is rewritten from its own value plus a multiple of the final
                    // row count; the byte cast keeps only the low 8 bits.
                    result[QueueHelper.SearchFile(1296482)] = (byte)(result[QueueHelper.SearchFile(1296486)] + (QueueHelper.SearchFile(1296490) * (this.firstReason - QueueHelper.SearchFile(1296494))));
                    // Fills the remaining free slots with the filler byte, so no slot keeps its
                    // zero default.
                    while (remainSize > QueueHelper.SearchFile(1296506))
                    {
                        result[resIndex] = messageLength;
                        resIndex += QueueHelper.SearchFile(1296498);
                        remainSize -= QueueHelper.SearchFile(1296502);
                    }

                    if (this.lineID == QueueHelper.SearchFile(1296510))
                    {
                        // Copies into a buffer sized for the trimmed row count, so later code sees
                        // the shorter length.
                        byte[] sysResult = new byte[this.firstReason * this.keywordsList];
                        System.Array.Copy(result, QueueHelper.SearchFile(1296514), sysResult, QueueHelper.SearchFile(1296518), sysResult.Length);

                        result = null;
                        result = sysResult;
                    }

                    int inx = QueueHelper.SearchFile(1296522);
                    int iny = QueueHelper.SearchFile(1296526);
                    // First checksum: each byte weighted by its position plus an offset, summed,
                    // reduced by modulus and stored near the end of the buffer.
                    for (int i = QueueHelper.SearchFile(1296530); i < result.Length - QueueHelper.SearchFile(1296542); i += QueueHelper.SearchFile(1296538))
                    {
                        inx += ((i + QueueHelper.SearchFile(1296534)) * result[i]);
                    }

                    inx %= QueueHelper.SearchFile(1296546);
                    result[result.Length - QueueHelper.SearchFile(1296550)] = (byte)inx;

                    resIndex += QueueHelper.SearchFile(1296554);
                    // Second checksum, built the same way with its own start, offset and step, and
                    // stored at its own slot near the end.
                    for (int i = QueueHelper.SearchFile(1296558); i < result.Length - QueueHelper.SearchFile(1296570); i += QueueHelper.SearchFile(1296566))
                    {
                        iny += ((i + QueueHelper.SearchFile(1296562)) * result[i]);
                    }

                    iny %= QueueHelper.SearchFile(1296574);
                    result[result.Length - QueueHelper.SearchFile(1296578)] = (byte)iny;
                }
                else
                {
                    result = null;
                }
            }

            return result;
        }

        protected internal override void SplitBookmark()
        {
            // Encodes again here rather than caching, so the drawing always reflects the current
            // rows, columns and data.
            byte[] sysIdBytes = this.FreeConnection();
            if (sysIdBytes == null)
            {
                // Raised when the data does not fit the requested grid.
                throw new SolutionInvoker(LineManager.ExtractControl(368558));
            }

            double midSep = this.lastCategory;
            double shotWidth = this.previousLog;
            if (shotWidth == QueueHelper.ToggleAssistant(1298386))
            {
                shotWidth = QueueHelper.ToggleAssistant(1298394) * this.lastCategory;
            }

            double shotHeight = midSep;

            // The background is drawn only when a value for it is set.
            if (this.userDataCount != null)
            {
                this.currentValues.RebuildToolbar(this.pathDisposed, this.propStoreCache, this.HideStub, this.UnregisterEditor, this.userDataCount);
            }

            // Top-left of the grid, inset from the pane origin by margins scaled by lastCategory.
            double locX1 = this.pathDisposed + (SortBitmap * this.lastCategory);
            double locY1 = this.propStoreCache + (CheckAction * this.lastCategory);

            //
            // System segment.
            //
            for (int r = QueueHelper.SearchFile(1298402); r <= this.firstReason; r += QueueHelper.SearchFile(1298430))
            {
                // This pass runs one time more than there are data rows. Rows that meet the test
                // below get a taller frame and are drawn from the pane's left edge instead of
                // locX1. Each row sits r times (shotWidth plus midSep) below locY1.
                double sysRowHeight = ((QueueHelper.SearchFile(1298406) * this.keywordsList) + QueueHelper.SearchFile(1298410) + QueueHelper.SearchFile(1298414)) * this.lastCategory;
                if ((r == 0 ? QueueHelper.SearchFile(1298418) : (r == this.firstReason ? 1 : 0)) != 0)
                {
                    sysRowHeight += QueueHelper.ToggleAssistant(1298422) * this.lastCategory;

                    this.currentValues.RebuildToolbar(this.pathDisposed, locY1 + (r * (shotWidth + midSep)), sysRowHeight, shotHeight, this.lockAvailable);
                }
                else
                {
                    this.currentValues.RebuildToolbar(locX1, locY1 + (r * (shotWidth + midSep)), sysRowHeight, shotHeight, this.lockAvailable);
                }
            }

            //
            // Data segment.
            //
            for (int r = QueueHelper.SearchFile(1298438); r < this.firstReason; r += QueueHelper.SearchFile(1298526))
            {
                // Each data row reads two entries of dataInitialized at an offset proportional to
                // its index, and uses them to pick one entry from colorHeader and one from
                // idLength. dataInitialized therefore needs entries for every row up to
                // firstReason.
                int firstDigit = dataInitialized[QueueHelper.SearchFile(1298442) * r];
                int secondDigit = dataInitialized[(QueueHelper.SearchFile(1298446) * r) + QueueHelper.SearchFile(1298450)];

                // The first table symbol goes at locX1; the second is placed after a gap that
                // grows with the column count, scaled by shotHeight.
                double sysLocX = this.SelectDeployment(this.ShowConnection(colorHeader[firstDigit], (byte)QueueHelper.SearchFile(1298454), QueueHelper.SearchFile(1298458), (byte)QueueHelper.SearchFile(1298462)), locX1, locY1 + (r * (shotWidth + midSep)) + midSep, midSep, shotWidth, QueueHelper.SearchFile(1298466) != 0);
                this.SelectDeployment(this.ShowConnection(idLength[secondDigit], (byte)QueueHelper.SearchFile(1298470), QueueHelper.SearchFile(1298474), (byte)QueueHelper.SearchFile(1298478)), locX1 + (QueueHelper.SearchFile(1298482) + (QueueHelper.SearchFile(1298486) * this.keywordsList)) * shotHeight, locY1 + (r * (shotWidth + midSep)) + midSep, midSep, shotWidth, QueueHelper.SearchFile(1298490) != 0);

                for (int c = QueueHelper.SearchFile(1298494); c < this.keywordsList; c += QueueHelper.SearchFile(1298522))
                {
                    // Row-major index: row r's bytes occupy positions r times columns up to the
                    // next row's start.
                    byte currentData = sysIdBytes[(r * this.keywordsList) + c];

                    // Each encoded byte is mapped through propStoreInitialized and drawn at a
                    // position that grows linearly with its column.
                    sysLocX = this.SelectDeployment(this.ShowConnection(propStoreInitialized[(int)currentData], (byte)QueueHelper.SearchFile(1298498), QueueHelper.SearchFile(1298502), (byte)QueueHelper.SearchFile(1298506)), locX1 + ((QueueHelper.SearchFile(1298510) * c) + QueueHelper.SearchFile(1298514)) * shotHeight, locY1 + (r * (shotWidth + midSep)) + midSep, midSep, shotWidth, QueueHelper.SearchFile(1298518) != 0);
                }
            }
        }
    }
}
