/*
 * Decodes bilevel image rows stored as variable-length bit codes for alternating runs of 0 and 1
 * bits, and writes them as packed rows of handlerSet bytes. AllocateDatabase drives the work. For
 * each block it points the bit reader at that block's bytes, calls AttachAspect to size the run
 * buffer and SaveIcon to reset state, then asks TestDomain for one row at a time. TestDomain picks
 * a row decoder by lineHeader: CleanConnection reads runs only, FreeMethod always codes each row
 * against the previous row's runs, and DisposeResource chooses between the two for each row with a
 * one-bit flag. Decoders append run lengths to handlerEnabled through OrderQueue, ExtractTreeNode
 * makes them add up to the row width, and LoadAspect turns them into bits.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This type is a utility for loading compressed data.
    /// </summary>
    internal partial class BookmarkList
    {
        /// <summary>
        /// AttachAspect sets path to uriDisposed when lineHeader equals
        /// AssistantEventArgs.currentNode.
        /// </summary>
        private enum StubDesigner
        {
            userDataAvailable,
            uriDisposed,
            currentNode,
            dataHandle
        }

        /// <summary>
        /// Flat code tables of (kind, bit length, value) triples that EditorResolver.DeployMenu
        /// indexes by a peeked bit pattern. filterDisposed serves the 7-bit mode reads in
        /// SortConnection, activeCategory the 12-bit reads and childCategory the 13-bit reads in
        /// DeleteControl.
        /// </summary>
        private static readonly int[] filterDisposed;
        private static readonly int[] activeCategory;
        private static readonly int[] childCategory;
        /// <summary>
        /// Mask table indexed by a run length shorter than a byte, used by LoadAspect for runs that
        /// fit inside one byte.
        /// </summary>
        private static readonly byte[] logDisposed;
        /// <summary>
        /// Byte translation tables; SaveIcon picks one by categoryEnabled and every input byte is
        /// passed through it before entering the bit buffer.
        /// </summary>
        private static readonly byte[] urlInstance;
        private static readonly byte[] managerEnabled;

        /// <summary>
        /// Decodes every row into a new PDFBlockStream, one handlerSet-byte row after another in
        /// row order.
        /// </summary>
        internal PDF4NET.Core.PDFBlockStream AllocateDatabase()
        {
            PDF4NET.Core.PDFBlockStream stream = new PDF4NET.Core.PDFBlockStream();
            byte[] data = new byte[handlerSet];
            // -1 never equals a block index, so the first row always loads block 0.
            int prevRowsInBlock = -1;
            for (int row = 0; row < uriDisposed; row++)
            {
                // Rows are grouped into blocks of currentNode rows, each decoded from its own byte
                // array in dataHandle. With currentNode 32, rows 0 to 31 use block 0 and row 32
                // starts block 1. A zero currentNode keeps every row in block 0 instead of
                // dividing by zero.
                int rowsInBlock = currentNode != 0 ? row / currentNode : 0;
                // Switching blocks restarts the reader at the block's first byte and rebuilds the
                // run buffer and the reference row, so no decoding state carries from one block to
                // the next.
                if (rowsInBlock != prevRowsInBlock)
                {
                    cancelSet = dataHandle[rowsInBlock];
                    nextKeywords = 0;
                    nextSession = cancelSet.Length;
                    AttachAspect();
                    SaveIcon(0);
                    prevRowsInBlock = rowsInBlock;
                }
                // Decodes exactly one row, because each decoder loops while its byte count is
                // positive and subtracts handlerSet per row. The same data buffer is reused for
                // every row.
                TestDomain(data, 0, handlerSet, 0);

                stream.Write(data, 0, handlerSet);
            }

            return stream;
        }

        /// <summary>
        /// Reallocates the run buffer without touching the bit reader or the input position.
        /// </summary>
        internal bool ProcessFunction()
        {
            return this.AttachAspect();
        }

        /// <summary>
        /// Set compression context.
        /// </summary>
        /// <returns>Returns bool if success.</returns>
        internal bool SaveIcon(short userDataAvailable)
        {
            // Empties the bit buffer and clears the end-code flag, so the next UpdateTemplate
            // searches for a full marker again.
            this.currentColor = 0;
            this.syncObjectMap = 0;
            this.parentFont = 0;
            // categoryEnabled 1 selects urlInstance; any other value selects managerEnabled.
            this.syncObjectDisposed = (categoryEnabled == 1) ? urlInstance : managerEnabled;
            // In the reference-row modes the reference row becomes a single run of the whole width
            // followed by a zero run, so the first coded row is read against a row entirely of the
            // first color, which LoadAspect writes as 0 bits. This writes into handlerEnabled, so
            // AttachAspect must run first.
            if (this.urlHeader >= 0)
            {
                this.handlerEnabled[this.urlHeader] = this.userDataAvailable;
                this.handlerEnabled[this.urlHeader + 1] = 0;
            }

            // colorInstance counts decoded rows and each decoder increments it once per finished
            // row.
            this.colorInstance = 0;
            return true;
        }

        /// <summary>
        /// Dispatches on lineHeader to one of three row decoders; any other mode decodes nothing
        /// and returns false. The fourth argument is not passed on.
        /// </summary>
        internal bool TestDomain(byte[] userDataAvailable, int uriDisposed, int currentNode, short dataHandle)
        {
            if (this.lineHeader == AssistantEventArgs.uriDisposed)
            {
                return this.CleanConnection(userDataAvailable, uriDisposed, currentNode);
            }
            else if (this.lineHeader == AssistantEventArgs.currentNode)
            {
                return this.DisposeResource(userDataAvailable, uriDisposed, currentNode);
            }
            else if (this.lineHeader == AssistantEventArgs.dataHandle)
            {
                return this.FreeMethod(userDataAvailable, uriDisposed, currentNode);
            }
            return false;
        }
        /// <summary>
        /// Forwards unchanged to TestDomain, as ShowProject does.
        /// </summary>
        internal bool HidePartition(byte[] userDataAvailable, int uriDisposed, int currentNode, short dataHandle)
        {
            return this.TestDomain(userDataAvailable, uriDisposed, currentNode, dataHandle);
        }
        internal bool ShowProject(byte[] userDataAvailable, int uriDisposed, int currentNode, short dataHandle)
        {
            return this.TestDomain(userDataAvailable, uriDisposed, currentNode, dataHandle);
        }
        /// <summary>
        /// Moves the reference position past the current coding position. While it is at or before
        /// childManager and still inside the row, it advances over two reference runs at a time,
        /// which keeps it on the same color. Nothing moves before the row's first run has been
        /// stored.
        /// </summary>
        private void ProcessStream(ref int userDataAvailable)
        {
            if (this.lastGenerator != this.rootKeywords)
            {
                while ((userDataAvailable <= this.childManager) && (userDataAvailable < this.userDataAvailable))
                {
                    // Example: reference position 40, next reference runs 15 and 20, childManager
                    // 50: the position becomes 75 and queryInitialized moves on by two.
                    userDataAvailable += this.handlerEnabled[this.queryInitialized]
                           + this.handlerEnabled[this.queryInitialized + 1];
                    this.queryInitialized += 2;
                }
            }
        }
        /// <summary>
        /// Swaps the two values; DisposeResource and FreeMethod use it to exchange the current-row
        /// and reference-row areas.
        /// </summary>
        private static void EditSelection(ref int userDataAvailable, ref int currentNode)
        {
            int swap = userDataAvailable;
            userDataAvailable = currentNode;
            currentNode = swap;
        }
        /// <summary>
        /// True for multiples of 4; LoadAspect uses it to align bulk byte fills.
        /// </summary>
        private static bool NavigateNetwork(int userDataAvailable)
        {
            return (userDataAvailable % 4) == 0;
        }
        private static bool ProcessPciture(int userDataAvailable)
        {
            return (userDataAvailable % 2) == 0;
        }
        /// <summary>
        /// Writes the fill value into the given count of bytes starting at the position and
        /// advances the position. Counts outside 1 to 7 write nothing and leave the position
        /// unchanged, so LoadAspect hands it only a remainder below eight bytes.
        /// </summary>
        private static void RebuildMemory(int userDataAvailable, byte[] currentNode, ref int dataHandle, byte categoryEnabled)
        {
            if (userDataAvailable <= 7)
            {
                if (userDataAvailable > 0)
                {
                    for (int i = userDataAvailable; i > 0; i--)
                    {
                        currentNode[dataHandle + i - 1] = (byte)categoryEnabled;
                    }

                    dataHandle += userDataAvailable;
                }
            }
        }
        /// <summary>
        /// Renders the runs from index dataHandle up to categoryEnabled into row bytes starting at
        /// uriDisposed, most significant bit first within each byte. The first run of every pair
        /// clears bits and the second sets them. Runs are clamped so the total never passes the
        /// width handlerSet, and clamped values are written back into the array.
        /// </summary>
        private static void LoadAspect(byte[] userDataAvailable, int uriDisposed, int[] currentNode, int dataHandle, int categoryEnabled, int handlerSet)
        {
            // An odd run count gets a zero-length run appended, so the runs always come in
            // complete pairs.
            if ((categoryEnabled - dataHandle & 1) != 0)
            {
                currentNode[categoryEnabled] = 0;
                categoryEnabled++;
            }
            int index = 0;
            for (; dataHandle < categoryEnabled; dataHandle += 2)
            {
                int planes = currentNode[dataHandle];
                // The unsigned comparisons also catch a negative run, which becomes a huge value.
                // Example: width 100, index 90, run 25 gives a stored run of 10.
                if (((uint)(index + planes) > (uint)handlerSet) || ((uint)planes > (uint)handlerSet))
                {
                    currentNode[dataHandle] = handlerSet - index;
                    planes = currentNode[dataHandle];
                }
                if (planes != 0)
                {
                    // index counts bits from the start of the row. output is the byte holding that
                    // bit, and mod is the bit's offset from that byte's most significant bit.
                    int output = uriDisposed + (index >> 3);
                    int mod = index & 0x07;
                    // Example for a run crossing bytes, index 5 and run 20: three low bits of byte
                    // 0 are cleared, bytes 1 and 2 are cleared whole, then the top bit of byte 3,
                    // 3 + 16 + 1 = 20 bits in all.
                    if (planes > 8 - mod)
                    {
                        if (mod != 0)
                        {
                            // Clears the low 8 - mod bits of the first byte and keeps the mod bits
                            // that belong to earlier runs.
                            userDataAvailable[output] &= (byte)(0xFF << (8 - mod));
                            output++;
                            planes -= 8 - mod;
                        }
                        int div = planes >> 3;
                        if (div != 0)
                        {
                            // With eight or more whole bytes, bytes are cleared one at a time
                            // until output is a multiple of 4, then in whole groups of four. The
                            // remainder of fewer than four bytes falls to RebuildMemory.
                            if (div / 4 > 1)
                            {
                                while ((div != 0) && (!NavigateNetwork(output)))
                                {
                                    userDataAvailable[output] = 0;
                                    output++;
                                    div--;
                                }
                                int count = div - div % 4;
                                div -= count;
                                for (int end = count + output; output < end; output++)
                                {
                                    userDataAvailable[output] = 0;
                                }
                            }
                            // Writes the remaining whole bytes; div is below eight here on both
                            // paths.
                            RebuildMemory(div, userDataAvailable, ref output, 0);
                            planes &= 0x07;
                        }
                        if (planes != 0)
                        {
                            // Clears the top bits of the last byte for the leftover run length
                            // below eight.
                            userDataAvailable[output] &= (byte)(0xFF >> planes);
                        }
                    }
                    else
                    {
                        // A run that fits in the current byte clears the logDisposed mask for its
                        // length, shifted right by mod to start at the run's first bit.
                        userDataAvailable[output] &= (byte)(~(logDisposed[planes] >> mod));
                    }
                    // index advances by the stored, possibly clamped, run and not by the working
                    // copy that was reduced while filling.
                    index += currentNode[dataHandle];
                }

                // The second run of the pair follows the same steps but sets bits to 1.
                planes = currentNode[dataHandle + 1];

                if (((uint)(index + planes) > (uint)handlerSet) || ((uint)planes > (uint)handlerSet))
                {
                    currentNode[dataHandle + 1] = handlerSet - index;
                    planes = currentNode[dataHandle + 1];
                }

                if (planes != 0)
                {
                    int output = uriDisposed + (index >> 3);
                    int mod = index & 0x07;
                    if (planes > 8 - mod)
                    {
                        if (mod != 0)
                        {
                            // Sets the low 8 - mod bits of the first byte.
                            userDataAvailable[output] |= (byte)(0xFF >> mod);
                            output++;
                            planes -= 8 - mod;
                        }
                        int div = planes >> 3;
                        if (div != 0)
                        {
                            if (div / 4 > 1)
                            {
                                while ((div != 0) && (!NavigateNetwork(output)))
                                {
                                    userDataAvailable[output] = 0xFF;
                                    output++;
                                    div--;
                                }
                                int count = div - div % 4;
                                div -= count;
                                for (int end = count + output; output < end; output++)
                                {
                                    userDataAvailable[output] = 0xFF;
                                }
                            }
                            RebuildMemory(div, userDataAvailable, ref output, 0xFF);
                            planes &= 0x07;
                        }
                        if (planes != 0)
                        {
                            // 0xFF00 >> planes leaves the top planes bits set in the low byte;
                            // planes 3 gives 0xE0.
                            userDataAvailable[output] |= (byte)(0xFF00 >> planes);
                        }
                    }
                    else
                    {
                        userDataAvailable[output] |= (byte)(logDisposed[planes] >> mod);
                    }
                    index += currentNode[dataHandle + 1];
                }
            }
        }

        /// <summary>
        /// Are all input bytes consumed?
        /// </summary>
        private bool AttachPartition()
        {
            return this.nextKeywords >= this.nextSession;
        }

        /// <summary>
        /// Get n-bits from input.
        /// </summary>
        /// <returns>
        /// Returns bits in low order.
        /// </returns>
        private int ViewConnection(int userDataAvailable)
        {
            // Peeks without consuming. Bytes are stacked least significant first, so the earliest
            // buffered bit is bit 0; n = 3 masks with 7.
            return this.syncObjectMap & ((1 << userDataAvailable) - 1);
        }
        /// <summary>
        /// Remove n-bits from input
        /// </summary>
        private void ShowForm(int userDataAvailable)
        {
            this.currentColor -= userDataAvailable;
            this.syncObjectMap >>= userDataAvailable;
        }

        /// <summary>
        /// Load n-bits into input 
        /// </summary>
        /// <returns>Returns false if no bits are left.</returns>
        private bool ExtractStub(int userDataAvailable)
        {
            // Loads at most one byte, so it can guarantee n bits only for n up to 8. Its callers
            // ask for 1, 4, 7 or 8.
            if (this.currentColor < userDataAvailable)
            {
                if (this.AttachPartition())
                {
                    if (this.currentColor == 0)
                        return false;
                    // At end of input with some bits left, the count is raised to n. The buffer
                    // holds nothing above those bits, so the missing bits read as zeros.
                    this.currentColor = userDataAvailable;
                }
                else
                {
                    // The byte is translated through the table chosen in SaveIcon and placed above
                    // the bits already buffered.
                    this.syncObjectMap |= this.syncObjectDisposed
                           [this.cancelSet[this.nextKeywords]] << this.currentColor;
                    this.nextKeywords++;
                    this.currentColor += 8;
                }
            }
            return true;
        }
        /// <summary>
        /// Works like ExtractStub but may load two bytes, enough for the 11-, 12- and 13-bit peeks.
        /// If input runs out after some bits are buffered, the count is padded to n with zero bits.
        /// Only a fully empty buffer at end of input returns false.
        /// </summary>
        private bool TestMenu(int userDataAvailable)
        {
            if (this.currentColor < userDataAvailable)
            {
                if (this.AttachPartition())
                {
                    if (this.currentColor == 0)
                        return false;

                    this.currentColor = userDataAvailable;
                }
                else
                {
                    this.syncObjectMap |= this.syncObjectDisposed
                           [this.cancelSet[this.nextKeywords]] << this.currentColor;
                    this.nextKeywords++;
                    this.currentColor += 8;
                    if (this.currentColor < userDataAvailable)
                    {
                        if (this.AttachPartition())
                        {
                            this.currentColor = userDataAvailable;
                        }
                        else
                        {
                            this.syncObjectMap |= this.syncObjectDisposed
                                   [this.cancelSet[this.nextKeywords]] << this.currentColor;
                            this.nextKeywords++;
                            this.currentColor += 8;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Peeks uriDisposed bits, looks up the filterDisposed entry for that pattern, and consumes
        /// only as many bits as the entry's length field, so a shorter code leaves the rest
        /// buffered.
        /// </summary>
        private bool SortConnection(out EditorResolver userDataAvailable, int uriDisposed)
        {
            if (!ExtractStub(uriDisposed))
            {
                userDataAvailable = default(EditorResolver);
                return false;
            }
            userDataAvailable = EditorResolver.DeployMenu(filterDisposed, ViewConnection(uriDisposed));
            this.ShowForm(userDataAvailable.uriDisposed);
            return true;
        }
        /// <summary>
        /// Peeks with TestMenu and looks up childCategory when currentNode is true, activeCategory
        /// otherwise. The callers pair the 13-bit reads with childCategory and the 12-bit reads
        /// with activeCategory.
        /// </summary>
        private bool DeleteControl(out EditorResolver userDataAvailable, int uriDisposed, bool currentNode)
        {
            if (!this.TestMenu(uriDisposed))
            {
                userDataAvailable = default(EditorResolver);
                return false;
            }
            userDataAvailable = EditorResolver.DeployMenu((currentNode == true) ? childCategory : activeCategory, ViewConnection(uriDisposed));
            ShowForm(userDataAvailable.uriDisposed);
            return true;
        }
        /// <summary>
        /// Finds a marker of at least eleven 0 bits followed by a 1 and leaves the reader just
        /// after the 1. When parentFont is set, an end code has already taken the zero run, so the
        /// eleven-bit search is skipped.
        /// </summary>
        private bool UpdateTemplate()
        {
            if (this.parentFont == 0)
            {
                while (true)
                {
                    // Slides one bit at a time until eleven buffered bits are all zero; running
                    // out of input fails the row.
                    if (!TestMenu(11))
                        return false;

                    if (ViewConnection(11) == 0)
                        break;

                    ShowForm(1);
                }
            }
            // Drops whole zero bytes, then single zero bits, so zero padding of any length before
            // the 1 is skipped.
            while (true)
            {
                if (!ExtractStub(8))
                    return false;
                if (ViewConnection(8) != 0)
                    break;
                ShowForm(8);
            }
            // The byte loop has just seen a 1 within the next eight buffered bits, so this bit
            // loop needs no further loading.
            while (ViewConnection(1) == 0)
            {
                ShowForm(1);
            }
            // Consumes the 1 that ends the marker and clears the end-code flag.
            ShowForm(1);
            parentFont = 0;
            return true;
        }

        /// <summary>
        /// Allocates handlerEnabled for run lengths. The width is rounded up to a multiple of 32
        /// and doubled for the reference-row modes, and the array holds twice that. Example: width
        /// 1728 in a reference-row mode gives numBits 3456 and 6912 slots, with the current row at
        /// 0 and the reference row at 3456. Returns false, leaving handlerEnabled null, when the
        /// width is zero or the size would pass int.MaxValue.
        /// </summary>
        private bool AttachAspect()
        {
            // skip is true for the two modes that code rows against a reference row, handled by
            // DisposeResource and FreeMethod.
            bool skip = ((this.lineHeader == AssistantEventArgs.currentNode) || (this.lineHeader == AssistantEventArgs.dataHandle));
            this.handlerEnabled = null;
            int numBits = (this.userDataAvailable + 31) / 32 * 32;
            if (skip)
            {
                // Doubling is done in long, so a huge width returns false instead of wrapping
                // around.
                long number = numBits * 2L;
                if (number > int.MaxValue)
                {
                    return false;
                }
                numBits = (int)number;
            }
            // The final array of 2 * numBits slots is checked against int.MaxValue in the same
            // way.
            if ((numBits == 0) || ((numBits * 2L) > int.MaxValue))
            {
                return false;
            }
            this.handlerEnabled = new int[2 * numBits];
            this.namesList = 0;
            if (skip)
            {
                // urlHeader marks where the reference row starts. -1 means there is none, which
                // also stops SaveIcon from writing one.
                this.urlHeader = numBits;
            }
            else
            {
                this.urlHeader = -1;
            }
            if (this.lineHeader == AssistantEventArgs.currentNode)
            {
                this.path = StubDesigner.uriDisposed;
            }
            if (skip)
            {
                this.previousHandler = new byte[handlerSet + 1];
            }
            else
            {
                this.previousHandler = null;
            }
            return true;
        }
        /// <summary>
        /// Decodes rows that each begin with a marker and hold runs only. uriDisposed is the output
        /// offset and currentNode the bytes still to fill.
        /// </summary>
        private bool CleanConnection(byte[] userDataAvailable, int uriDisposed, int currentNode)
        {
            // Runs always start at namesList, because this mode never swaps the two halves.
            this.rootKeywords = this.namesList;

            while (0 < currentNode)
            {
                // Each row starts with no position, no pending makeup total and an empty run list.
                this.childManager = 0;
                this.messageHandle = 0;
                this.lastGenerator = this.rootKeywords;

                // If no marker is found, the runs read so far are padded to the width and the
                // partial row is still written before returning false.
                if (!UpdateTemplate())
                {
                    ExtractTreeNode(ConditionType.CloneToolbox(26208));
                    LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);

                    return false;
                }

                if (!OpenStream(ConditionType.CloneToolbox(26208)))
                {
                    LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);
                    return false;
                }

                // Writes the row and advances the output by one row of bytes.
                LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);
                uriDisposed += this.handlerSet;
                currentNode -= this.handlerSet;
                this.colorInstance++;
            }

            return true;
        }
        /// <summary>
        /// Decodes rows that each begin with a marker and a one-bit flag choosing direct runs or
        /// coding against the reference row.
        /// </summary>
        private bool DisposeResource(byte[] userDataAvailable, int uriDisposed, int currentNode)
        {
            while (0 < currentNode)
            {
                this.childManager = 0;
                this.messageHandle = 0;
                this.lastGenerator = this.namesList;
                this.rootKeywords = this.namesList;
                bool scanDone = false;
                if (!UpdateTemplate())
                {
                    scanDone = true;
                }
                if (!scanDone)
                {
                    // 1 decodes runs directly with OpenStream; 0 codes against the reference row
                    // with CopyBitmap.
                    if (!ExtractStub(1))
                    {
                        scanDone = true;
                    }
                }
                if (!scanDone)
                {
                    int bit = ViewConnection(1);
                    ShowForm(1);

                    // The first reference run gives CopyBitmap its starting reference position,
                    // and queryInitialized then points at the next run.
                    this.queryInitialized = this.urlHeader;
                    int numColors = this.handlerEnabled[this.queryInitialized];
                    this.queryInitialized++;

                    bool decoded;
                    if (bit != 0)
                    {
                        decoded = OpenStream(ConditionType.CloneToolbox(26233));
                    }
                    else
                    {
                        decoded = CopyBitmap(ConditionType.CloneToolbox(26233), numColors);
                    }
                    if (!decoded)
                    {
                        LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);
                        return false;
                    }

                    LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);

                    // Appends a zero-length run after the row, then swaps namesList and urlHeader.
                    // This row's runs become the reference for the next row, and the old reference
                    // area takes the new runs.
                    this.OrderQueue(0);
                    EditSelection(ref this.namesList, ref this.urlHeader);
                    uriDisposed += this.handlerSet;
                    currentNode -= this.handlerSet;
                    this.colorInstance++;
                }
                else
                {
                    // A missing marker or flag bit pads the runs to the width, writes the partial
                    // row and returns false.
                    ExtractTreeNode(ConditionType.CloneToolbox(26233));
                    LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the current run. Its length is the pending makeup total in messageHandle plus the
        /// given amount, and childManager advances only by that amount because makeup codes already
        /// advanced it. OrderQueue(0) therefore stores a pending total or an empty run.
        /// </summary>
        private void OrderQueue(int userDataAvailable)
        {
            this.handlerEnabled[this.lastGenerator] = this.messageHandle + userDataAvailable;
            this.lastGenerator++;
            this.childManager += userDataAvailable;
            this.messageHandle = 0;
        }
        /// <summary>
        /// Makes the stored runs add up exactly to the row width, this.userDataAvailable. A pending
        /// total is flushed first and excess runs are dropped from the end. A short row gets a
        /// filler run, preceded by an empty run when the count is odd, so the filler starts a pair
        /// and becomes 0 bits. Example: width 100, runs [30] become [30, 0, 70] and [30, 50] become
        /// [30, 50, 20].
        /// </summary>
        private void ExtractTreeNode(string userDataAvailable)
        {
            if (this.messageHandle != 0)
                this.OrderQueue(0);

            if (this.childManager != this.userDataAvailable)
            {
                while ((this.childManager > this.userDataAvailable) && (this.lastGenerator > this.rootKeywords))
                {
                    this.lastGenerator--;
                    this.childManager -= this.handlerEnabled[this.lastGenerator];
                }

                if (this.childManager < this.userDataAvailable)
                {
                    if (this.childManager < 0)
                        this.childManager = 0;

                    if ((this.lastGenerator - this.rootKeywords & 1) != 0)
                        this.OrderQueue(0);

                    this.OrderQueue(this.userDataAvailable - this.childManager);
                    return;
                }
                else if (this.childManager > this.userDataAvailable)
                {
                    this.OrderQueue(this.userDataAvailable);
                    this.OrderQueue(0);
                }
            }
        }

        private void ViewTextFile(string userDataAvailable)
        {
            ExtractTreeNode(userDataAvailable);
        }

        /// <summary>
        /// Decodes one row as runs read straight from the code tables, a 12-bit activeCategory
        /// lookup for the first run of each pair and a 13-bit childCategory lookup for the second.
        /// Returns false only when input runs out. An end code (12) sets parentFont, and an unknown
        /// code ends the row early. Every exit goes through ExtractTreeNode, so the runs always add
        /// up to the width.
        /// </summary>
        private bool OpenStream(string userDataAvailable)
        {
            while (true)
            {
                EditorResolver trees;
                if (!DeleteControl(out trees, 12, false))
                {
                    ExtractTreeNode(userDataAvailable);
                    return false;
                }
                bool end = false;
                switch (trees.userDataAvailable)
                {
                    case 12:
                        this.parentFont = 1;
                        ExtractTreeNode(userDataAvailable);
                        return true;
                    // Code 7 closes the first run with the entry's value added to any makeup
                    // total; codes 9 and 11 are makeup lengths that only accumulate.
                    case 7:
                        this.OrderQueue(trees.currentNode);
                        end = true;
                        break;
                    case 9:
                    case 11:
                        this.childManager += trees.currentNode;
                        this.messageHandle += trees.currentNode;
                        break;
                    default:
                        ExtractTreeNode(userDataAvailable);
                        return true;
                }
                if (end)
                {
                    // A row filled by the first run of a pair ends without reading the second.
                    if (this.childManager >= this.userDataAvailable)
                    {
                        ExtractTreeNode(userDataAvailable);
                        return true;
                    }
                    bool trunc;
                    // Second run of the pair: makeup codes 10 and 11 accumulate until terminating
                    // code 8 closes it.
                    do
                    {
                        if (!DeleteControl(out trees, 13, true))
                        {
                            ExtractTreeNode(userDataAvailable);
                            return false;
                        }
                        trunc = false;
                        switch (trees.userDataAvailable)
                        {
                            case 12:
                                this.parentFont = 1;
                                ExtractTreeNode(userDataAvailable);
                                return true;
                            case 8:
                                this.OrderQueue(trees.currentNode);
                                trunc = true;
                                break;
                            case 10:
                            case 11:
                                this.childManager += trees.currentNode;
                                this.messageHandle += trees.currentNode;
                                break;
                            default:
                                ExtractTreeNode(userDataAvailable);
                                return true;
                        }
                    } while (!trunc);

                    if (this.childManager >= this.userDataAvailable)
                    {
                        ExtractTreeNode(userDataAvailable);
                        return true;
                    }

                    // Two empty runs in a row add nothing, so they are removed to keep the run
                    // list from growing.
                    if ((this.handlerEnabled[this.lastGenerator - 1] == 0)
                        && (this.handlerEnabled[this.lastGenerator - 2] == 0))
                    {
                        this.lastGenerator -= 2;
                    }
                }
            }
        }

        /// <summary>
        /// Decodes one row against the reference runs. uriDisposed is the reference position,
        /// starting at the end of the first reference run, and queryInitialized walks the reference
        /// runs. Each 7-bit mode code either closes a run relative to that position, moves past
        /// reference runs, or reads two runs directly. The loop runs until childManager reaches the
        /// width, and complete only changes the handling after it.
        /// </summary>
        private bool CopyBitmap(string userDataAvailable, int uriDisposed)
        {
            EditorResolver trees;
            bool complete = false;
            while (this.childManager < this.userDataAvailable)
            {
                if (!SortConnection(out trees, 7))
                {
                    ViewTextFile(userDataAvailable);
                    return false;
                }
                switch (trees.userDataAvailable)
                {
                    // Code 1 jumps to the end of the next reference run without closing a run. The
                    // gap goes into the pending total and childManager, and the reference position
                    // moves one more run on.
                    case 1:
                        ProcessStream(ref uriDisposed);
                        uriDisposed += this.handlerEnabled[this.queryInitialized];
                        this.queryInitialized++;
                        this.messageHandle += uriDisposed - this.childManager;
                        this.childManager = uriDisposed;
                        uriDisposed += this.handlerEnabled[this.queryInitialized];
                        this.queryInitialized++;
                        break;
                    case 2:
                        // Code 2 reads two runs directly. An odd stored count means the next run
                        // is the second of a pair, so the 13-bit table is read first, otherwise
                        // the 12-bit one.
                        if ((this.lastGenerator - this.rootKeywords & 1) != 0)
                        {
                            bool echo;
                            do
                            {
                                if (!this.DeleteControl(out trees, 13, true))
                                {
                                    ViewTextFile(userDataAvailable);
                                    return false;
                                }
                                echo = false;
                                switch (trees.userDataAvailable)
                                {
                                    case 8:
                                        this.OrderQueue(trees.currentNode);
                                        echo = true;
                                        break;
                                    case 10:
                                    case 11:
                                        this.childManager += trees.currentNode;
                                        this.messageHandle += trees.currentNode;
                                        break;
                                    default:
                                        complete = true;
                                        break;
                                }
                            } while (!(echo || complete));
                            if (complete)
                                break;

                            bool debug;
                            do
                            {
                                if (!this.DeleteControl(out trees, 12, false))
                                {
                                    ViewTextFile(userDataAvailable);
                                    return false;
                                }
                                debug = false;
                                switch (trees.userDataAvailable)
                                {
                                    case 7:
                                        this.OrderQueue(trees.currentNode);
                                        debug = true;
                                        break;
                                    case 9:
                                    case 11:
                                        this.childManager += trees.currentNode;
                                        this.messageHandle += trees.currentNode;
                                        break;
                                    default:
                                        complete = true;
                                        break;
                                }
                            } while (!(debug || complete));
                            if (complete)
                                break;
                        }
                        else
                        {
                            bool eof;
                            do
                            {
                                if (!this.DeleteControl(out trees, 12, false))
                                {
                                    ViewTextFile(userDataAvailable);
                                    return false;
                                }
                                eof = false;
                                switch (trees.userDataAvailable)
                                {
                                    case 7:
                                        this.OrderQueue(trees.currentNode);
                                        eof = true;
                                        break;
                                    case 9:
                                    case 11:
                                        this.childManager += trees.currentNode;
                                        this.messageHandle += trees.currentNode;
                                        break;
                                    default:
                                        complete = true;
                                        break;
                                }
                            } while (!(eof || complete));
                            if (complete)
                                break;
                            bool description;
                            do
                            {
                                if (!this.DeleteControl(out trees, 13, true))
                                {
                                    ViewTextFile(userDataAvailable);
                                    return false;
                                }
                                description = false;
                                switch (trees.userDataAvailable)
                                {
                                    case 8:
                                        this.OrderQueue(trees.currentNode);
                                        description = true;
                                        break;
                                    case 10:
                                    case 11:
                                        this.childManager += trees.currentNode;
                                        this.messageHandle += trees.currentNode;
                                        break;
                                    default:
                                        complete = true;
                                        break;
                                }
                            } while (!(description || complete));
                        }
                        if (!complete)
                            ProcessStream(ref uriDisposed);
                        break;
                    // Code 3 ends the run exactly at the reference position, then moves that
                    // position past the next reference run. Example: childManager 10 and reference
                    // position 40 give a run of 30.
                    case 3:
                        ProcessStream(ref uriDisposed);
                        this.OrderQueue(uriDisposed - this.childManager);
                        uriDisposed += this.handlerEnabled[this.queryInitialized];
                        this.queryInitialized++;
                        break;
                    // Code 4 ends the run the entry's value past the reference position: position
                    // 10, reference 40 and value 2 give a run of 32.
                    case 4:
                        ProcessStream(ref uriDisposed);
                        this.OrderQueue(uriDisposed - this.childManager + trees.currentNode);
                        uriDisposed += this.handlerEnabled[this.queryInitialized];
                        this.queryInitialized++;
                        break;
                    // Code 5 ends the run the entry's value before the reference position, then
                    // steps queryInitialized back one run, moving the reference position left by
                    // that run.
                    case 5:
                        ProcessStream(ref uriDisposed);
                        this.OrderQueue(uriDisposed - this.childManager - trees.currentNode);
                        this.queryInitialized--;
                        uriDisposed -= this.handlerEnabled[this.queryInitialized];
                        break;
                    // Codes 6 and 12 store the rest of the width as one run without advancing
                    // childManager. Code 12 also drops four more bits and sets parentFont for the
                    // callers.
                    case 6:
                        this.handlerEnabled[this.lastGenerator] = this.userDataAvailable - this.childManager;
                        this.lastGenerator++;
                        complete = true;
                        break;
                    case 12:
                        this.handlerEnabled[this.lastGenerator] = this.userDataAvailable - this.childManager;
                        this.lastGenerator++;
                        if (!this.ExtractStub(4))
                        {
                            ViewTextFile(userDataAvailable);
                            return false;
                        }
                        int num = ViewConnection(4);
                        this.ShowForm(4);
                        this.parentFont = 1;
                        complete = true;
                        break;
                    default:
                        complete = true;
                        break;
                }
            }
            // For a row left with an unfinished run and still room in the row, one bit is peeked:
            // a 0 marks the row complete and a 1 is consumed. Unless the row is complete, the
            // pending total is stored as a run.
            if (!complete && (this.messageHandle != 0))
            {
                if ((this.messageHandle + this.childManager) < this.userDataAvailable)
                {
                    if (!this.ExtractStub(1))
                    {
                        ViewTextFile(userDataAvailable);
                        return false;
                    }
                    if (ViewConnection(1) == 0)
                        complete = true;
                    if (!complete)
                        this.ShowForm(1);
                }
                if (!complete)
                {
                    this.OrderQueue(0);
                }
            }
            this.ExtractTreeNode(userDataAvailable);
            return true;
        }
        /// <summary>
        /// Decodes rows that are all coded against the reference row, with no marker search between
        /// rows. A row that ends with the end-code flag set, or whose input ran out, stops
        /// decoding: the row is written and false is returned.
        /// </summary>
        private bool FreeMethod(byte[] userDataAvailable, int uriDisposed, int currentNode)
        {

            while (currentNode > 0)
            {
                this.childManager = 0;
                this.messageHandle = 0;
                this.rootKeywords = this.namesList;
                this.lastGenerator = this.namesList;
                this.queryInitialized = this.urlHeader;
                int numColors;

                numColors = this.handlerEnabled[this.queryInitialized];
                this.queryInitialized++;

                bool resume = CopyBitmap(ConditionType.CloneToolbox(26258), numColors);
                if (resume && this.parentFont != 0)
                    resume = false;

                if (resume)
                {
                    LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);
                    this.OrderQueue(0);
                    EditSelection(ref this.namesList, ref this.urlHeader);
                    uriDisposed += this.handlerSet;
                    currentNode -= this.handlerSet;
                    this.colorInstance++;
                }
                else
                {
                    // Thirteen bits are peeked and dropped before the partial row is written.
                    bool resume1 = this.TestMenu(13);
                    this.ShowForm(13);
                    LoadAspect(userDataAvailable, uriDisposed, this.handlerEnabled, this.rootKeywords, this.lastGenerator, this.userDataAvailable);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// One code table entry: userDataAvailable is the code kind the decoders switch on,
        /// uriDisposed the number of bits the code takes, and currentNode its run value.
        /// </summary>
        private struct EditorResolver
        {
            internal byte userDataAvailable;
            internal byte uriDisposed;
            internal int currentNode;

            internal EditorResolver(byte userDataAvailable, byte uriDisposed, int currentNode)
            {
                this.userDataAvailable = userDataAvailable;
                this.uriDisposed = uriDisposed;
                this.currentNode = currentNode;
            }

            /// <summary>
            /// Tables store entries as flat triples, so the entry for peeked pattern p starts at
            /// index 3p; pattern 5 reads slots 15, 16 and 17.
            /// </summary>
            internal static EditorResolver DeployMenu(int[] userDataAvailable, int uriDisposed)
            {
                int index = uriDisposed * 3;
                return new EditorResolver((byte)userDataAvailable[index], (byte)userDataAvailable[index + 1], userDataAvailable[index + 2]);
            }
        }
    }
}
