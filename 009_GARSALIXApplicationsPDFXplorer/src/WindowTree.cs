/*
 * Reads tagged entries from a table keyed by QueueScope, then uses them with a QueueStream reader
 * to find, read and re-encode image data stored as a series of byte ranges. Callers fill the table
 * through AttachControl. Getters such as UpdateAction and FormatConfig return one field of an
 * entry, or a fixed default when the key is absent. ReplaceWindow copies three table values into
 * childCaption, colorInitialized and idInstance and builds a BookmarkStack describing the output.
 * RegisterSymbol and DisconnectBitmap later branch on those fields, so ReplaceWindow must run
 * first. Those two methods seek to each offset in outputInitialized, read rootName[strip] bytes,
 * optionally decode or reshape them, and stream the result through a PartitionQueue encoder into
 * target.DisableVector.
 */
using System;
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class WindowTree
    {
        /// <summary>
        /// Holds the flag passed to the constructor.
        /// </summary>
        private bool wrapperSet;
        /// <summary>
        /// Set by ReplaceWindow from the pipelineIn entry, or ContextList.compress when that entry
        /// is absent. RegisterSymbol and DisconnectBitmap switch on its integer value to choose how
        /// strip bytes are decoded.
        /// </summary>
        private ContextList colorInitialized;
        /// <summary>
        /// Set by ReplaceWindow from the transfer entry. It chooses the uriDisposed value in the
        /// output dictionary, the lockLength option, and the samples-per-pixel count in the decode
        /// branch.
        /// </summary>
        private MenuFactory childCaption;
        /// <summary>
        /// Set by ReplaceWindow from the rateCaption entry and 0 by default. When it equals 1, the
        /// decode branches add each decoded byte to the previous byte of the same sample slot.
        /// </summary>
        private int idInstance;
        /// <summary>
        /// Source reader. Its ReplaceFunction member is used as a seekable stream, and
        /// DetachSolution and AllocateMenu each return one uint value from it.
        /// </summary>
        private QueueStream currentCategory;
        /// <summary>
        /// Entries keyed by QueueScope. The code reads ReplaceFunction as an inline value or a
        /// stream offset, AddPage as a count, GenerateLine as a selector between the two read
        /// methods, and ResolveControl as a numeric value.
        /// </summary>
        private System.Collections.Generic.Dictionary<QueueScope, FunctionDictionary> containerHandle;
        /// <summary>
        /// Per-strip byte offsets into the source stream, indexed in parallel with rootName.
        /// </summary>
        private uint[] outputInitialized;
        /// <summary>
        /// Per-strip byte counts paired with outputInitialized. Readers require at least as many
        /// counts as offsets, and IsStripInRange checks each one against the stream length.
        /// </summary>
        private uint[] rootName;
        /// <summary>
        /// Raw strip byte arrays appended in order by CheckMenuItem. Its Count also limits the
        /// strip loop in RegisterSymbol's filter branch.
        /// </summary>
        private System.Collections.Generic.List<byte[]> managerID;
        private System.Collections.Generic.List<byte[]> propStoreCount;
        /// <summary>
        /// Byte table filled by QuoteServer. When it is non-null and childCaption is
        /// MenuFactory.idInstance, ReplaceWindow embeds it in the output dictionary.
        /// </summary>
        private byte[] syncObjectEnabled;
        /// <summary>
        /// uint values loaded by ListDatabase, either a single inline value or AddPage values read
        /// from the stream.
        /// </summary>
        private uint[] activeCancel;
        /// <summary>
        /// uint values loaded by AttachWindow. When non-null, the write paths pack bytes through a
        /// staging buffer, and the decode branch adds one to samples per pixel.
        /// </summary>
        private uint[] outputHandle;

        /// <summary>
        /// Only the table and the two lists are created here. The offset, count and value arrays
        /// and the byte table stay null until the loader methods or setters assign them.
        /// </summary>
        internal WindowTree(QueueStream reader, bool flag)
        {
            this.currentCategory = reader;
            this.wrapperSet = flag;
            this.containerHandle = new System.Collections.Generic.Dictionary<QueueScope, FunctionDictionary>();
            this.managerID = new System.Collections.Generic.List<byte[]>();
            this.propStoreCount = new System.Collections.Generic.List<byte[]>();
        }

        /// <summary>
        /// Returns the live table, not a copy, so entries the caller adds are seen by every getter
        /// and loader in this class.
        /// </summary>
        internal System.Collections.Generic.Dictionary<QueueScope, FunctionDictionary> AttachControl
        {
            get
            {
                return this.containerHandle;
            }
        }

        /// <summary>
        /// The list CheckMenuItem appends strip bytes to; the caller gets the same instance.
        /// </summary>
        internal System.Collections.Generic.List<byte[]> DisposeControl
        {
            get
            {
                return this.managerID;
            }
        }

        /// <summary>
        /// List created empty in the constructor and returned as the same instance.
        /// </summary>
        internal System.Collections.Generic.List<byte[]> ResolveToolbar
        {
            get
            {
                return this.propStoreCount;
            }
        }

        /// <summary>
        /// Same array QuoteServer allocates and ReplaceWindow embeds; assigning it here changes
        /// what ReplaceWindow uses.
        /// </summary>
        internal byte[] BuildLine
        {
            get
            {
                return this.syncObjectEnabled;
            }
            set
            {
                this.syncObjectEnabled = value;
            }
        }

        internal uint[] LoadDrive
        {
            get
            {
                return this.activeCancel;
            }
            set
            {
                this.activeCancel = value;
            }
        }

        internal uint[] OrderClient
        {
            get
            {
                return this.outputHandle;
            }
            set
            {
                this.outputHandle = value;
            }
        }

        /// <summary>
        /// Returns the logError entry's ReplaceFunction cast to int, or 2 when the key is missing.
        /// The result is the per-row sample count stored in local width in IncreaseStub and the
        /// decode loops, and it is also passed to SelectionService, SymbolScope and DirectoryScope.
        /// </summary>
        internal int UpdateAction
        {
            get
            {
                int value = 2;
                if (this.containerHandle.ContainsKey(QueueScope.logError))
                {
                    FunctionDictionary entry = this.containerHandle[QueueScope.logError];
                    value = (int)entry.ReplaceFunction;
                }
                return value;
            }
        }

        /// <summary>
        /// Returns the capacityHeader entry's ReplaceFunction as int, or 223 when missing. The
        /// fax-style branch uses it as the total row count to split across strips, and
        /// DirectoryScope receives it along with UpdateAction.
        /// </summary>
        internal int FormatConfig
        {
            get
            {
                int value = 223;
                if (this.containerHandle.ContainsKey(QueueScope.capacityHeader))
                {
                    FunctionDictionary entry = this.containerHandle[QueueScope.capacityHeader];
                    value = (int)entry.ReplaceFunction;
                }
                return value;
            }
        }

        /// <summary>
        /// The (int) cast drops any fractional part of ResolveControl before the value is widened
        /// back to double. The result is 365000.0 when batchQueue is absent.
        /// </summary>
        internal double GenerateDialog
        {
            get
            {
                double value = 365000.0;
                if (this.containerHandle.ContainsKey(QueueScope.batchQueue))
                {
                    FunctionDictionary entry = this.containerHandle[QueueScope.batchQueue];
                    value = (int)entry.ResolveControl;
                }
                return value;
            }
        }

        /// <summary>
        /// Same pattern as GenerateDialog, but reads the bagDelayMs entry and defaults to 65000.0.
        /// </summary>
        internal double SaveClient
        {
            get
            {
                double value = 65000.0;
                if (this.containerHandle.ContainsKey(QueueScope.bagDelayMs))
                {
                    FunctionDictionary entry = this.containerHandle[QueueScope.bagDelayMs];
                    value = (int)entry.ResolveControl;
                }
                return value;
            }
        }

        /// <summary>
        /// Returns the versionError entry's ReplaceFunction as int, or 0 when absent.
        /// </summary>
        internal int EnableCommand
        {
            get
            {
                int value = 0;
                if (this.containerHandle.ContainsKey(QueueScope.versionError))
                {
                    FunctionDictionary entry = this.containerHandle[QueueScope.versionError];
                    value = (int)entry.ReplaceFunction;
                }
                return value;
            }
        }

        /// <summary>
        /// Returns the comparerSet entry's ReplaceFunction as int, or 0 when absent.
        /// </summary>
        internal int NavigateOptions
        {
            get
            {
                int value = 0;
                if (this.containerHandle.ContainsKey(QueueScope.comparerSet))
                {
                    FunctionDictionary entry = this.containerHandle[QueueScope.comparerSet];
                    value = (int)entry.ReplaceFunction;
                }
                return value;
            }
        }

        /// <summary>
        /// Appends each strip's bytes to managerID in order. It stops at the first strip that fails
        /// the range check or reads short, and strips already added stay in the list. Example:
        /// offsets {100, 500} with counts {50, 40} on a 520-byte stream add the 50 bytes at 100,
        /// then stop because 500 + 40 &gt; 520.
        /// </summary>
        private void CheckMenuItem()
        {
            // SortToolbar runs before the arrays are read. If outputInitialized is still null
            // afterwards, nothing is collected.
            this.SortToolbar();
            if (this.outputInitialized != null)
            {
                for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
                {
                    // Checked before the allocation, so a count larger than int or a range past
                    // the end of the stream never allocates or seeks.
                    if (!this.IsStripInRange(strip, this.currentCategory.ReplaceFunction.Length))
                    {
                        return;
                    }
                    byte[] data = new byte[(int)this.rootName[strip]];
                    this.currentCategory.ReplaceFunction.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                    int bytesRead = this.currentCategory.ReplaceFunction.Read(data, 0, data.Length);
                    // A short read ends collection, so managerID never holds a partly filled
                    // strip.
                    if ((bytesRead == data.Length) == false)
                    {
                        return;
                    }
                    this.managerID.Add(data);
                }
            }
        }

        /// <summary>
        /// True only when rootName has an entry for strip, the count fits in int for the buffer
        /// allocation, and offset plus count does not pass streamLength. The sum is taken in long
        /// so two large uint values cannot wrap. Callers loop over outputInitialized, so that index
        /// is within its bounds.
        /// </summary>
        private bool IsStripInRange(int strip, long streamLength)
        {
            if (this.rootName == null || strip >= this.rootName.Length || this.rootName[strip] > int.MaxValue)
            {
                return false;
            }
            return (long)this.outputInitialized[strip] + (long)this.rootName[strip] <= streamLength;
        }

        /// <summary>
        /// Fills syncObjectEnabled from the dataSelection entry: AddPage gives the table length and
        /// ReplaceFunction the stream offset. Each Read consumes 4 bytes, but only the first two
        /// form a big-endian level. Levels up to 255 are stored unchanged; larger ones are scaled
        /// by 255 * level / 240 + 10 before the byte cast. Example: bytes 0x00, 0x80 give level
        /// 128, stored as 128.
        /// </summary>
        internal void QuoteServer()
        {
            if (this.containerHandle.ContainsKey(QueueScope.dataSelection))
            {
                FunctionDictionary entry = this.containerHandle[QueueScope.dataSelection];
                this.syncObjectEnabled = new byte[entry.AddPage];
                int half = entry.AddPage / 2;
                // The three passes read the stream one after another from this single seek, so
                // their order decides which stream bytes land in which slot.
                this.currentCategory.ReplaceFunction.Seek((long)entry.ReplaceFunction, System.IO.SeekOrigin.Begin);
                byte[] buffer = new byte[4];
                // With AddPage 16, half is 8. This pass uses index 0 and 4 and writes slots 0 and
                // 8. The next pass uses 2 and 6 and writes slots 5 and 13. The last uses 1 and 5
                // and writes slots 3 and 11. Slots no pass writes stay 0.
                for (int index = 0; index < half; index = index + 4)
                {
                    this.currentCategory.ReplaceFunction.Read(buffer, 0, buffer.Length);
                    int level = 256 * buffer[0] + buffer[1];
                    this.syncObjectEnabled[2 * index] = level > 255 ? (byte)((double)byte.MaxValue * ((double)level / 240.0) + 10.0) : (byte)level;
                }
                for (int index = 2; index < half; index = index + 4)
                {
                    this.currentCategory.ReplaceFunction.Read(buffer, 0, buffer.Length);
                    int level = 256 * buffer[0] + buffer[1];
                    this.syncObjectEnabled[2 * index + 1] = level > 255 ? (byte)((double)byte.MaxValue * ((double)level / 240.0) + 10.0) : (byte)level;
                }
                for (int index = 1; index < half; index = index + 4)
                {
                    this.currentCategory.ReplaceFunction.Read(buffer, 0, buffer.Length);
                    int level = 256 * buffer[0] + buffer[1];
                    this.syncObjectEnabled[2 * index + 1] = level > 255 ? (byte)((double)byte.MaxValue * ((double)level / 240.0) + 10.0) : (byte)level;
                }
            }
        }

        /// <summary>
        /// Loads activeCancel from the allocationSender entry. A count of exactly 1 means the
        /// single value sits inline in ReplaceFunction. Any other count, including 0, seeks to
        /// ReplaceFunction as an offset and reads AddPage values. A count of 0 yields an empty
        /// array.
        /// </summary>
        internal void ListDatabase()
        {
            if (this.containerHandle.ContainsKey(QueueScope.allocationSender))
            {
                FunctionDictionary entry = this.containerHandle[QueueScope.allocationSender];
                if (entry.AddPage == 1)
                {
                    this.activeCancel = new uint[1];
                    this.activeCancel[0] = entry.ReplaceFunction;
                }
                else
                {
                    this.currentCategory.ReplaceFunction.Seek((long)entry.ReplaceFunction, System.IO.SeekOrigin.Begin);
                    this.activeCancel = new uint[entry.AddPage];
                    for (int index = 0; index < entry.AddPage; index = index + 1)
                    {
                        // A GenerateLine value of 2 selects DetachSolution for each value; any
                        // other value selects AllocateMenu.
                        if ((int)entry.GenerateLine == 2)
                        {
                            this.activeCancel[index] = this.currentCategory.DetachSolution();
                        }
                        else
                        {
                            this.activeCancel[index] = this.currentCategory.AllocateMenu();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same inline-or-offset scheme as ListDatabase, applied to the queueNames entry and stored
        /// in outputHandle.
        /// </summary>
        internal void AttachWindow()
        {
            if (this.containerHandle.ContainsKey(QueueScope.queueNames))
            {
                FunctionDictionary entry = this.containerHandle[QueueScope.queueNames];
                if (entry.AddPage == 1)
                {
                    this.outputHandle = new uint[1];
                    this.outputHandle[0] = entry.ReplaceFunction;
                }
                else
                {
                    this.currentCategory.ReplaceFunction.Seek((long)entry.ReplaceFunction, System.IO.SeekOrigin.Begin);
                    this.outputHandle = new uint[entry.AddPage];
                    for (int index = 0; index < entry.AddPage; index = index + 1)
                    {
                        // Unlike ListDatabase, the selector value here is 1, not 2, for choosing
                        // DetachSolution.
                        if ((int)entry.GenerateLine == 1)
                        {
                            this.outputHandle[index] = this.currentCategory.DetachSolution();
                        }
                        else
                        {
                            this.outputHandle[index] = this.currentCategory.AllocateMenu();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the output description and leaves childCaption, colorInitialized and idInstance
        /// set for the write methods. A missing transfer entry throws DeviceInfo. Missing
        /// pipelineIn and rateCaption entries fall back to ContextList.compress and 0. InsertGroup
        /// builds the base dictionary, and the switch then sets or replaces the uriDisposed key for
        /// the listed childCaption values. Any other value leaves that key as InsertGroup produced
        /// it.
        /// </summary>
        internal BookmarkStack ReplaceWindow(bool flag)
        {
            FunctionDictionary entry = null;
            // If the transfer entry is missing, the field keeps this value while the exception
            // propagates.
            this.childCaption = MenuFactory.altCSV_fmt;
            if (this.containerHandle.ContainsKey(QueueScope.transfer) == false)
            {
                throw new DeviceInfo(DeploymentProvider.FindCondition(360612));
            }
            entry = this.containerHandle[QueueScope.transfer];
            this.childCaption = (MenuFactory)entry.ReplaceFunction;
            this.colorInitialized = ContextList.compress;
            if (this.containerHandle.ContainsKey(QueueScope.pipelineIn))
            {
                FunctionDictionary compressionEntry = this.containerHandle[QueueScope.pipelineIn];
                this.colorInitialized = (ContextList)compressionEntry.ReplaceFunction;
            }
            this.idInstance = 0;
            if (this.containerHandle.ContainsKey(QueueScope.rateCaption))
            {
                FunctionDictionary predictorEntry = this.containerHandle[QueueScope.rateCaption];
                this.idInstance = (int)predictorEntry.ReplaceFunction;
            }
            // InsertGroup receives the three fields exactly as resolved above, together with the
            // caller's flag.
            BookmarkStack dictionary = this.InsertGroup(this.colorInitialized, this.idInstance, this.childCaption, flag);

            switch (this.childCaption)
            {
                case MenuFactory.wrapperSet:
                case MenuFactory.colorInitialized:
                    dictionary[ActivitySite.uriDisposed] = ActivitySite.rootOutput;
                    break;
                case MenuFactory.childCaption:
                    dictionary[ActivitySite.uriDisposed] = ActivitySite.captionHeader;
                    break;
                case MenuFactory.idInstance:
                    // With a byte table present, uriDisposed becomes a four-item AspectFactory.
                    // The items are managerList, captionHeader, a SelectionService count, and a
                    // BookmarkStack whose DisposeProcess wraps the table bytes.
                    if (this.syncObjectEnabled != null)
                    {
                        BookmarkStack lookup = new BookmarkStack();
                        lookup[ActivitySite.lineID] = ActivitySite.activeUri;
                        lookup.DisposeProcess = PathEditor.AddPage(new System.IO.MemoryStream(this.syncObjectEnabled));
                        AspectFactory indexed = new AspectFactory();
                        indexed.DisableQueue(ActivitySite.managerList);
                        indexed.DisableQueue(ActivitySite.captionHeader);
                        // The count is Length / 2 - 1 with integer division. Example: a 512-byte
                        // table gives 255, and a 513-byte table also gives 255.
                        indexed.DisableQueue(new SelectionService((double)(this.syncObjectEnabled.Length / 2 - 1)));
                        indexed.DisableQueue(lookup);
                        dictionary[ActivitySite.uriDisposed] = indexed;
                    }
                    else
                    {
                        dictionary[ActivitySite.uriDisposed] = ActivitySite.rootOutput;
                    }
                    break;
                case MenuFactory.containerHandle:
                    dictionary[ActivitySite.uriDisposed] = ActivitySite.userDataHandle;
                    break;
            }
            return dictionary;
        }

        /// <summary>
        /// Splits interleaved three-byte groups into two streams. The first two bytes of each group
        /// go to the returned DiskContext, and the third goes to alphaOutput when it is given.
        /// Example with width 2: row [a,b,c,d,e,f] writes [a,b,d,e] to output and [c,f] to
        /// alphaOutput. Row buffers are 3*width and 2*width only when (int)format is 3; otherwise
        /// the fixed defaults apply. The full outputRow is written on every pass, whatever Read
        /// returned.
        /// </summary>
        private DiskContext IncreaseStub(System.IO.Stream input, MenuFactory format, System.IO.Stream alphaOutput)
        {
            DiskContext output = new DiskContext();
            int inputSize = 365000;
            int outputSize = 65000;
            int width = this.UpdateAction;
            bool found = false;
            if ((int)format == 3)
            {
                inputSize = 3 * width;
                outputSize = 2 * width;
            }
            byte[] inputRow = new byte[inputSize];
            byte[] outputRow = new byte[outputSize];
            while (input.Read(inputRow, 0, inputRow.Length) > 0)
            {
                for (int pixel = 0; pixel < width; pixel = pixel + 1)
                {
                    System.Array.Copy(inputRow, 3 * pixel + 0, outputRow, 2 * pixel, 2);
                }
                if (alphaOutput != null)
                {
                    for (int pixel = 0; pixel < width; pixel = pixel + 1)
                    {
                        alphaOutput.WriteByte(inputRow[3 * pixel + 2]);
                        // found can only become true inside the alphaOutput != null branch, so the
                        // SetLength call below is reached only with a real stream.
                        if ((inputRow[3 * pixel + 2] == 1) == true)
                        {
                            found = true;
                        }
                    }
                }
                output.Write(outputRow, 0, outputRow.Length);
            }
            if (found == true)
            {
                alphaOutput.SetLength(370002L);
            }
            return output;
        }

        /// <summary>
        /// Writes the object's main sample data into target.DisableVector, choosing the decode path
        /// by the integer value of colorInitialized. Value 0 streams raw strip bytes, and 4 runs
        /// StubList with optional accumulation. Values 1 to 3 use SymbolScope or WindowStream
        /// followed by DirectoryScope. Values 5 and 6 write nothing. Value 7, and one other value
        /// checked in the default case, inflate through a PartitionQueue. ReplaceWindow must run
        /// first so colorInitialized, childCaption and idInstance are set.
        /// </summary>
        private void RegisterSymbol(System.IO.Stream source, EmulatorStack target, long objectNumber)
        {
            this.SortToolbar();
            // Stops when the offsets are missing, or when there are fewer counts than offsets, so
            // rootName[strip] is valid for every strip the loops visit.
            if (this.outputInitialized == null || this.rootName == null || this.rootName.Length < this.outputInitialized.Length)
            {
                return;
            }
            // encoded backs a MemoryStream over a fixed array, which cannot grow, so each encoder
            // call's output must fit in it. Position is reset to 0 before every encoder call and
            // read afterwards as the byte count passed to InsertGroup.
            byte[] chunk = new byte[10];
            byte[] packed = new byte[216];
            byte[] encoded = new byte[50258];
            System.IO.MemoryStream encodedStream = new System.IO.MemoryStream(encoded);
            PartitionQueue encoder = new PartitionQueue(encodedStream, MethodDesigner.replacementMatrix, AssemblyHelper.SetField);
            int count = 176;
            int read = 10;
            switch ((int)this.colorInitialized)
            {
                case 0:
                    // This path, like the decode and inflate paths, opens the object with mode 3
                    // before any chunk is inserted. DisconnectBitmap's raw path uses mode 0
                    // instead.
                    target.DisableVector.ReplaceWindow((int)objectNumber, 3);
                    for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
                    {
                        source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                        TreeNodeQueue stripStream = new TreeNodeQueue(source, this.rootName[strip]);
                        read = stripStream.Read(chunk, 0, chunk.Length);
                        while (read > 0)
                        {
                            // When outputHandle is set, the chunk is copied into packed in
                            // three-byte steps before encoding. Otherwise the chunk goes to the
                            // encoder directly.
                            if (this.outputHandle != null)
                            {
                                count = 0;
                                for (int index = 0; index < read; index = index + 3)
                                {
                                    packed[count++] = chunk[index];
                                    packed[count++] = chunk[index + 1];
                                    packed[count++] = chunk[index + 2];
                                }
                                encodedStream.Position = 0L;
                                encoder.DetachEmulator(packed, 0, count);
                                target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                            }
                            else
                            {
                                encodedStream.Position = 0L;
                                encoder.DetachEmulator(chunk, 0, read);
                                target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                            }
                            read = stripStream.Read(chunk, 0, chunk.Length);
                        }
                    }
                    // After the last strip, AttachControl and DisposeControl flush the encoder
                    // into encodedStream. That tail is inserted, and IncreaseStub closes the
                    // object on target.AddPage. Skipping the flush would drop any bytes the
                    // encoder still holds.
                    encodedStream.Position = 0L;
                    encoder.AttachControl();
                    encoder.DisposeControl();
                    target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                    target.DisableVector.IncreaseStub(target.AddPage);
                    return;
                case 4:
                    {
                        // chunkStream wraps the same 10-byte chunk array that stripStream.Read
                        // refills. Rewinding it each pass makes the decoder see the latest chunk.
                        System.IO.MemoryStream chunkStream = new System.IO.MemoryStream(chunk);
                        IconStream decoded = new IconStream(10);
                        StubList decoder = new StubList(null, false);
                        int[] history = new int[255];
                        int position = 0;
                        int sample = 255;
                        int samplesPerPixel = 3;
                        // Samples per pixel are 3 for altCSV_fmt, 2 for compress and 3 for any
                        // other childCaption, plus one when outputHandle is set.
                        switch (this.childCaption)
                        {
                            case MenuFactory.altCSV_fmt:
                                samplesPerPixel = 3;
                                break;
                            case MenuFactory.compress:
                                samplesPerPixel = 2;
                                break;
                        }
                        if (this.outputHandle != null)
                        {
                            samplesPerPixel = samplesPerPixel + 1;
                        }
                        int width = UpdateAction;
                        target.DisableVector.ReplaceWindow((int)objectNumber, 3);
                        for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
                        {
                            // History, position and decoder state are reset at the start of every
                            // strip, so accumulation never carries from one strip into the next.
                            history[0] = history[1] = history[2] = 0;
                            position = 0;
                            sample = 256;
                            decoder.AddPage(null, false);
                            decoder.FindStore();
                            source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                            TreeNodeQueue stripStream = new TreeNodeQueue(source, this.rootName[strip]);
                            read = stripStream.Read(chunk, 0, chunk.Length);
                            while (read > 0)
                            {
                                chunkStream.Position = 0L;
                                decoded.Position = 0L;
                                decoder.DisableVector();
                                decoder.DetachEmulator(chunkStream, decoded);
                                byte[] decodedBytes = decoded.RebuildMethod;
                                long decodedLength = decoded.Position;
                                // Each byte is added to the last byte of the same sample slot,
                                // modulo 255. Example with 3 samples and zero history:
                                // [10,20,30,5,5,5] becomes [10,20,30,15,25,35]. position grows by
                                // 256 per byte, modulo width * samplesPerPixel, and history clears
                                // whenever it returns to 0. With a product of 512, it clears after
                                // every second byte.
                                if (this.idInstance == 1)
                                {
                                    for (int index = 0; index < decodedLength; index = index + 1)
                                    {
                                        sample = index % samplesPerPixel;
                                        decodedBytes[index] = (byte)(((int)decodedBytes[index] + history[sample]) % 255);
                                        history[sample] = decodedBytes[index];
                                        position += 256;
                                        position %= width * samplesPerPixel;
                                        if (position == 0)
                                        {
                                            history[0] = history[1] = history[2] = 0;
                                            position = 0;
                                            sample = 255;
                                        }
                                    }
                                }
                                // index advances by 2 but up to three bytes are copied, so
                                // consecutive groups share a byte. Example with decodedLength 4:
                                // index 0 copies d0, d1, d2 and index 2 copies d2, d3, giving
                                // [d0,d1,d2,d2,d3] with count 5.
                                if (this.outputHandle != null)
                                {
                                    count = 0;
                                    for (int index = 0; index < decodedLength; index = index + 2)
                                    {
                                        packed[count++] = decodedBytes[index];
                                        if (index + 1 < decodedLength)
                                        {
                                            packed[count++] = decodedBytes[index + 1];
                                        }
                                        if (index + 2 < decodedLength)
                                        {
                                            packed[count++] = decodedBytes[index + 2];
                                        }
                                    }
                                    encodedStream.Position = 0L;
                                    encoder.DetachEmulator(packed, 0, count);
                                    target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                                }
                                else
                                {
                                    encodedStream.Position = 0L;
                                    encoder.DetachEmulator(decodedBytes, 0, (int)decodedLength);
                                    target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                                }
                                read = stripStream.Read(chunk, 0, chunk.Length);
                            }
                        }
                        encodedStream.Position = 0L;
                        encoder.AttachControl();
                        encoder.DisposeControl();
                        target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                        target.DisableVector.IncreaseStub(target.AddPage);
                        return;
                    }
                case 1:
                case 2:
                case 3:
                    {
                        // Decoder parameters are set here. namesCollection holds UpdateAction.
                        // parentId is 74 for prefix, 84 for postfix and 80 otherwise. lockLength
                        // is true only for altCSV_fmt.
                        MethodStack parameters = new MethodStack();
                        parameters[ActivitySite.namesCollection] = new SelectionService((double)this.UpdateAction);
                        int mode = this.colorInitialized == ContextList.prefix ? 74 : this.colorInitialized == ContextList.postfix ? 84 : 80;
                        parameters[ActivitySite.parentId] = new SelectionService((double)mode);
                        if (this.childCaption == MenuFactory.altCSV_fmt)
                        {
                            parameters[ActivitySite.lockLength] = new ActivityOptions(true);
                        }
                        else
                        {
                            parameters[ActivitySite.lockLength] = new ActivityOptions(false);
                        }
                        // rowsPerStrip defaults to 4096 and option to 2. They are replaced by the
                        // reportIssue and fileSelection entries when those keys are present.
                        int rowsPerStrip = 4096;
                        int option = 2;
                        if (this.containerHandle.ContainsKey(QueueScope.reportIssue))
                        {
                            rowsPerStrip = (int)this.containerHandle[QueueScope.reportIssue].ReplaceFunction;
                        }
                        if (this.containerHandle.ContainsKey(QueueScope.fileSelection))
                        {
                            option = (int)this.containerHandle[QueueScope.fileSelection].ReplaceFunction;
                        }
                        DiskContext output = new DiskContext();
                        // Decodes each strip separately with SymbolScope and appends each part to
                        // output. rows is min(remainingRows, rowsPerStrip) when rowsPerStrip is
                        // nonzero. Example: FormatConfig 223 and rowsPerStrip 100 give rows 100,
                        // 100, 23. With rowsPerStrip 0, every strip is given the full FormatConfig
                        // row count.
                        if (this.colorInitialized == ContextList.prefix || this.colorInitialized == ContextList.name)
                        {
                            System.Collections.Generic.List<byte[]> strips = new System.Collections.Generic.List<byte[]>();
                            int remainingRows = this.FormatConfig;
                            int rows = this.FormatConfig;
                            for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
                            {
                                // Stops at the first strip whose range fails, keeping only the
                                // parts already decoded.
                                if (!this.IsStripInRange(strip, source.Length))
                                {
                                    break;
                                }
                                source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                                byte[] data = new byte[(int)this.rootName[strip]];
                                source.Read(data, 0, data.Length);
                                strips.Clear();
                                strips.Add(data);
                                if ((uint)rowsPerStrip > 0U)
                                {
                                    rows = System.Math.Min(remainingRows, rowsPerStrip);
                                }
                                SymbolScope faxDecoder = new SymbolScope(this.colorInitialized, this.UpdateAction, rows, rowsPerStrip, strips, option);
                                DiskContext part = faxDecoder.DisposeOptions();
                                part.WriteTo(output);
                                remainingRows -= rowsPerStrip;
                            }
                        }
                        else
                        {
                            // colorCollection is added only for a nonzero rowsPerStrip. It is
                            // cleared after the loop so the shared parameters object does not
                            // carry it into later use.
                            if ((uint)rowsPerStrip > 0U)
                            {
                                parameters[ActivitySite.colorCollection] = new SelectionService((double)rowsPerStrip);
                            }
                            WindowStream filter = new WindowStream(parameters);
                            // This loop runs managerID.Count times, so only as many strips are
                            // processed as CheckMenuItem collected. If nothing filled managerID,
                            // no strip is decoded. The bytes themselves are read again from
                            // source, not taken from the list.
                            for (int strip = 0; strip < this.managerID.Count; strip = strip + 1)
                            {
                                source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                                TreeNodeQueue stripStream = new TreeNodeQueue(source, this.rootName[strip]);
                                DiskContext part = new DiskContext();
                                filter.ResolveGroup(stripStream, part);
                                part.WriteTo(output);
                                // DisposeOptions runs after each strip, between uses of the same
                                // filter instance.
                                filter.DisposeOptions();
                            }
                            parameters[ActivitySite.colorCollection] = null;
                        }
                        // Rewound so DirectoryScope reads the decoded data from the start. Its
                        // result then passes through target.DisableVector.ListDatabase and is
                        // written to target.AddPage, bypassing the PartitionQueue encoder used by
                        // the other branches.
                        output.Position = 0L;
                        DirectoryScope scope = new DirectoryScope(this.UpdateAction, this.FormatConfig, output, false);
                        output = (DiskContext)(object)scope.ClearPage();
                        output = (DiskContext)(object)target.DisableVector.ListDatabase(output, (int)objectNumber, 0);
                        output.WriteTo(target.AddPage);
                        return;
                    }
                case 5:
                case 6:
                    return;
                case 7:
                    break;
                // Besides 7, only the value returned by FileStream.ProcessOutline falls through to
                // the inflate path; any other value writes nothing.
                default:
                    if ((int)this.colorInitialized != FileStream.ProcessOutline(1255721))
                    {
                        return;
                    }
                    break;
            }
            // Inflate path: each 10-byte chunk goes through inflater into inflatedStream. The
            // bytes produced, RebuildMethod up to Position, are then re-encoded exactly as in the
            // decode branch, packed when outputHandle is set and direct otherwise.
            byte[] inflated = null;
            long inflatedLength = 176L;
            IconStream inflatedStream = new IconStream(10);
            PartitionQueue inflater = new PartitionQueue(inflatedStream, MethodDesigner.replacementMatrix, AssemblyHelper.SetField);
            target.DisableVector.ReplaceWindow((int)objectNumber, 3);
            for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
            {
                source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                TreeNodeQueue stripStream = new TreeNodeQueue(source, this.rootName[strip]);
                read = stripStream.Read(chunk, 0, chunk.Length);
                while (read > 0)
                {
                    inflatedStream.Position = 0L;
                    inflater.DetachEmulator(chunk, 0, read);
                    inflated = inflatedStream.RebuildMethod;
                    inflatedLength = inflatedStream.Position;
                    if (this.outputHandle != null)
                    {
                        count = 0;
                        for (int index = 0; index < inflatedLength; index = index + 2)
                        {
                            packed[count++] = inflated[index];
                            if (index + 1 < inflatedLength)
                            {
                                packed[count++] = inflated[index + 1];
                            }
                            if (index + 2 < inflatedLength)
                            {
                                packed[count++] = inflated[index + 2];
                            }
                        }
                        encodedStream.Position = 0L;
                        encoder.DetachEmulator(packed, 0, count);
                        target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                    }
                    else
                    {
                        encodedStream.Position = 0L;
                        encoder.DetachEmulator(inflated, 0, (int)inflatedLength);
                        target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                    }
                    read = stripStream.Read(chunk, 0, chunk.Length);
                }
                // After each strip the inflater is flushed, and any remaining output is encoded
                // before the next strip is read.
                inflatedStream.Position = 0L;
                inflater.AttachControl();
                inflater.DisposeControl();
                inflated = inflatedStream.RebuildMethod;
                inflatedLength = inflatedStream.Position;
                if (inflatedLength > 0)
                {
                    if (this.outputHandle != null)
                    {
                        count = 0;
                        for (int index = 0; index < inflatedLength; index = index + 2)
                        {
                            packed[count++] = inflated[index];
                            if (index + 1 < inflatedLength)
                            {
                                packed[count++] = inflated[index + 1];
                            }
                            if (index + 2 < inflatedLength)
                            {
                                packed[count++] = inflated[index + 2];
                            }
                        }
                        encodedStream.Position = 0L;
                        encoder.DetachEmulator(packed, 0, count);
                        target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                    }
                    else
                    {
                        encodedStream.Position = 0L;
                        encoder.DetachEmulator(inflated, 0, (int)inflatedLength);
                        target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
                    }
                }
            }
            // Final encoder flush and close, matching the other encoder-based paths.
            encodedStream.Position = 0L;
            encoder.AttachControl();
            encoder.DisposeControl();
            target.DisableVector.InsertGroup(encoded, 1, (int)encodedStream.Position, target.AddPage);
            target.DisableVector.IncreaseStub(target.AddPage);
        }

        /// <summary>
        /// Companion to RegisterSymbol that writes a second stream for the same object, passing 0
        /// instead of 1 as InsertGroup's second argument. SortToolbar is called only while
        /// outputInitialized is still null, whereas RegisterSymbol calls it every time. Values 1,
        /// 2, 3, 5 and 6 write nothing. Value 0 takes the third byte of each three-byte group, and
        /// the decode and inflate paths take bytes shifted by two.
        /// </summary>
        private void DisconnectBitmap(System.IO.Stream source, EmulatorStack target, long objectNumber)
        {
            if (this.outputInitialized == null)
            {
                this.SortToolbar();
            }
            if (this.outputInitialized == null || this.rootName == null || this.rootName.Length < this.outputInitialized.Length)
            {
                return;
            }
            byte[] chunk = new byte[10];
            byte[] alpha = new byte[216];
            int count = 0;
            byte[] encoded = new byte[49800];
            System.IO.MemoryStream encodedStream = new System.IO.MemoryStream(encoded);
            PartitionQueue encoder = new PartitionQueue(encodedStream, MethodDesigner.replacementMatrix, AssemblyHelper.SetField);
            int read = 176;
            switch ((int)this.colorInitialized)
            {
                case 0:
                    target.DisableVector.ReplaceWindow((int)objectNumber, 0);
                    for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
                    {
                        source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                        TreeNodeQueue stripStream = new TreeNodeQueue(source, this.rootName[strip]);
                        read = stripStream.Read(chunk, 0, chunk.Length);
                        while (read > 0)
                        {
                            count = 0;
                            // Takes chunk[index + 2] from each three-byte step. Example: a 9-byte
                            // read yields bytes 2, 5 and 8.
                            for (int index = 0; index < read; index = index + 3)
                            {
                                alpha[count++] = chunk[index + 2];
                            }
                            encodedStream.Position = 0L;
                            encoder.DetachEmulator(alpha, 0, count);
                            target.DisableVector.InsertGroup(encoded, 0, (int)encodedStream.Position, target.AddPage);
                            read = stripStream.Read(chunk, 0, chunk.Length);
                        }
                    }
                    encodedStream.Position = 0L;
                    encoder.AttachControl();
                    encoder.DisposeControl();
                    target.DisableVector.InsertGroup(encoded, 0, (int)encodedStream.Position, target.AddPage);
                    target.DisableVector.IncreaseStub(target.AddPage);
                    return;
                case 4:
                    {
                        System.IO.MemoryStream chunkStream = new System.IO.MemoryStream(chunk);
                        IconStream decoded = new IconStream(10);
                        StubList decoder = new StubList(null, false);
                        int[] history = new int[255];
                        int position = 0;
                        int sample = 255;
                        // One sample per pixel, or two when outputHandle is set. This count sets
                        // the history slot and the row length used for accumulation below.
                        int samplesPerPixel = 1;
                        if (this.outputHandle != null)
                        {
                            samplesPerPixel = 2;
                        }
                        int width = UpdateAction;
                        target.DisableVector.ReplaceWindow((int)objectNumber, 3);
                        for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
                        {
                            history[0] = history[1] = history[2] = 0;
                            position = 0;
                            sample = 256;
                            decoder.AddPage(null, false);
                            decoder.FindStore();
                            source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                            TreeNodeQueue stripStream = new TreeNodeQueue(source, this.rootName[strip]);
                            read = stripStream.Read(chunk, 0, chunk.Length);
                            while (read > 0)
                            {
                                chunkStream.Position = 0L;
                                decoded.Position = 0L;
                                decoder.DetachEmulator(chunkStream, decoded);
                                byte[] decodedBytes = decoded.RebuildMethod;
                                long decodedLength = decoded.Position;
                                if (this.idInstance == 1)
                                {
                                    for (int index = 0; index < decodedLength; index = index + 1)
                                    {
                                        sample = index % samplesPerPixel;
                                        decodedBytes[index] = (byte)(((int)decodedBytes[index] + history[sample]) % 255);
                                        history[sample] = decodedBytes[index];
                                        position += 256;
                                        position %= width * samplesPerPixel;
                                        if (position == 0)
                                        {
                                            history[0] = history[1] = history[2] = 0;
                                            position = 0;
                                            sample = 255;
                                        }
                                    }
                                }
                                count = 0;
                                // Copies decodedBytes[index + 2] for every index where it exists,
                                // so count ends up decodedLength - 2. Example: length 6 copies
                                // bytes 2, 3, 4 and 5.
                                for (int index = 0; index < decodedLength; index = index + 1)
                                {
                                    if (index + 2 < decodedLength)
                                    {
                                        alpha[count++] = decodedBytes[index + 2];
                                    }
                                }
                                encodedStream.Position = 0L;
                                encoder.DetachEmulator(alpha, 0, count);
                                target.DisableVector.InsertGroup(encoded, 0, (int)encodedStream.Position, target.AddPage);
                                read = stripStream.Read(chunk, 0, chunk.Length);
                            }
                        }
                        encodedStream.Position = 0L;
                        encoder.AttachControl();
                        encoder.DisposeControl();
                        target.DisableVector.InsertGroup(encoded, 0, (int)encodedStream.Position, target.AddPage);
                        target.DisableVector.IncreaseStub(target.AddPage);
                        return;
                    }
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                    return;
                case 7:
                    break;
                default:
                    // As in RegisterSymbol, only 7 and the ProcessOutline value reach the inflate
                    // path.
                    if ((int)this.colorInitialized != FileStream.ProcessOutline(1256397))
                    {
                        return;
                    }
                    break;
            }
            // Same per-strip inflate-and-flush sequence as RegisterSymbol, but it keeps only the
            // bytes from index 2 onward and inserts them with 0 as the second argument.
            byte[] inflated = null;
            long inflatedLength = 176L;
            IconStream inflatedStream = new IconStream(10);
            PartitionQueue inflater = new PartitionQueue(inflatedStream, MethodDesigner.replacementMatrix, AssemblyHelper.SetField);
            target.DisableVector.ReplaceWindow((int)objectNumber, 3);
            for (int strip = 0; strip < this.outputInitialized.Length; strip = strip + 1)
            {
                source.Seek((long)this.outputInitialized[strip], System.IO.SeekOrigin.Begin);
                TreeNodeQueue stripStream = new TreeNodeQueue(source, this.rootName[strip]);
                read = stripStream.Read(chunk, 0, chunk.Length);
                while (read > 0)
                {
                    inflatedStream.Position = 0L;
                    inflater.DetachEmulator(chunk, 0, read);
                    inflated = inflatedStream.RebuildMethod;
                    inflatedLength = inflatedStream.Position;
                    count = 0;
                    for (int index = 0; index < inflatedLength; index = index + 1)
                    {
                        if (index + 2 < inflatedLength)
                        {
                            alpha[count++] = inflated[index + 2];
                        }
                    }
                    encodedStream.Position = 0L;
                    encoder.DetachEmulator(alpha, 0, count);
                    target.DisableVector.InsertGroup(encoded, 0, (int)encodedStream.Position, target.AddPage);
                    read = stripStream.Read(chunk, 0, chunk.Length);
                }
                inflatedStream.Position = 0L;
                inflater.AttachControl();
                inflater.DisposeControl();
                inflated = inflatedStream.RebuildMethod;
                inflatedLength = inflatedStream.Position;
                if (inflatedLength > 0)
                {
                    count = 0;
                    for (int index = 0; index < inflatedLength; index = index + 1)
                    {
                        if (index + 2 < inflatedLength)
                        {
                            alpha[count++] = inflated[index + 2];
                        }
                    }
                    encodedStream.Position = 0L;
                    encoder.DetachEmulator(alpha, 0, count);
                    target.DisableVector.InsertGroup(encoded, 0, (int)encodedStream.Position, target.AddPage);
                }
            }
            // The encoder is flushed once more after all strips, and IncreaseStub closes the
            // object.
            encodedStream.Position = 0L;
            encoder.AttachControl();
            encoder.DisposeControl();
            target.DisableVector.InsertGroup(encoded, 0, (int)encodedStream.Position, target.AddPage);
            target.DisableVector.IncreaseStub(target.AddPage);
        }
    }
}
