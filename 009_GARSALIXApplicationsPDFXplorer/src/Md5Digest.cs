/*
 * Computes a digest of a byte range with a block-based compression scheme whose four mixing
 * functions have the shape of MD5's F, G, H and I. GenerateView resets the state through
 * EnableWindow, streams the range through SearchLine, and then calls SelectResource, which pads
 * the input, appends the saved counter and turns the state words into bytes. SearchLine holds
 * partial blocks in nodeInitialized and keeps a two-word counter in logCount. It hands each full
 * block to GenerateRegistry, which decodes the block with CheckDialog and updates the four state
 * words in reasonList. Sizes, indices, shift amounts and round constants all come from
 * QueueHelper.SearchFile. Every call changes the instance's fields without any locking, so one
 * object must not be used by two threads at once.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Message digest algorithm.
    /// </summary>
    internal class Md5Digest
    {
        /// <summary>
        /// The s1.
        /// </summary>
        private const byte keywordsID = 7;

        /// <summary>
        /// The s2.
        /// </summary>
        private const byte windowAvailable = 12;

        /// <summary>
        /// The s3.
        /// </summary>
        private const byte firstCategory = 17;

        /// <summary>
        /// The s4.
        /// </summary>
        private const byte lastHandler = 22;

        /// <summary>
        /// The s11.
        /// </summary>
        private const byte previousLock = 5;

        /// <summary>
        /// The s12.
        /// </summary>
        private const byte uriSet = 9;

        /// <summary>
        /// The s13.
        /// </summary>
        private const byte urlCollection = 14;

        /// <summary>
        /// The s14.
        /// </summary>
        private const byte urlLength = 20;

        /// <summary>
        /// The s21.
        /// </summary>
        private const byte firstPropStore = 4;

        /// <summary>
        /// The s22.
        /// </summary>
        private const byte linePosition = 11;

        /// <summary>
        /// The s23.
        /// </summary>
        private const byte managerCache = 16;

        /// <summary>
        /// The s24.
        /// </summary>
        private const byte activeWrapper = 23;

        /// <summary>
        /// The s31.
        /// </summary>
        private const byte nextUrl = 6;

        /// <summary>
        /// The s32.
        /// </summary>
        private const byte activePropStore = 10;

        /// <summary>
        /// The s33.
        /// </summary>
        private const byte rootVariable = 15;

        /// <summary>
        /// The s34.
        /// </summary>
        private const byte versionMap = 21;

        /// <summary>
        /// The padding bytes.
        /// </summary>
        private static byte[] pathCollection;

        /// <summary>
        /// The last computed digest.
        /// </summary>
        private byte[] firstValues;

        /// <summary>
        /// The digest state.
        /// </summary>
        private uint[] reasonList = new uint[QueueHelper.SearchFile(1686474)];

        /// <summary>
        /// The bit count.
        /// </summary>
        private uint[] logCount = new uint[QueueHelper.SearchFile(1686478)];

        /// <summary>
        /// The input buffer.
        /// </summary>
        private byte[] nodeInitialized = new byte[QueueHelper.SearchFile(1686482)];

        /// <summary>
        /// Initializes a new instance of the <see cref="Md5Digest"/> class.
        /// </summary>
        internal Md5Digest()
        {
            // Sets the counter and state words to their starting values so a new instance can take
            // input at once; SearchLine and GenerateRegistry read these arrays and never set them
            // up themselves.
            this.EnableWindow();
        }

        /// <summary>
        /// Initializes static members of the <see cref="Md5Digest"/> class.
        /// </summary>
        static Md5Digest()
        {
            // Runs once, when the type is first used: every element stays zero by default except
            // the one set below, and the shown code only reads pathCollection after this, so all
            // instances share one padding source.
            byte[] padding = new byte[QueueHelper.SearchFile(1686486)];
            padding[QueueHelper.SearchFile(1686490)] = (byte)QueueHelper.SearchFile(1686494);
            pathCollection = padding;
        }

        /// <summary>
        /// Gets a constant flag value.
        /// </summary>
        internal bool DeleteEditor
        {
            // True whenever the value from QueueHelper.SearchFile is nonzero; no field or instance
            // state affects the result.
            get { return QueueHelper.SearchFile(1686450) != 0; }
        }

        /// <summary>
        /// Gets a constant flag value.
        /// </summary>
        internal bool CopyProcess
        {
            // Same pattern as DeleteEditor with a different lookup; the result does not depend on
            // the instance.
            get { return QueueHelper.SearchFile(1686454) != 0; }
        }

        /// <summary>
        /// Gets the last computed digest.
        /// </summary>
        /// <value>The digest.</value>
        internal byte[] DisableAddin
        {
            // Returns the array stored by the last GenerateView call, not a copy, so a caller that
            // writes into it changes what later reads see; before the first GenerateView call it
            // is null.
            get { return this.firstValues; }
        }

        /// <summary>
        /// Gets a constant size.
        /// </summary>
        /// <value>The size.</value>
        internal int UncheckDevice
        {
            // Read straight from QueueHelper.SearchFile on every access; no field backs this or
            // the next two size properties.
            get { return QueueHelper.SearchFile(1686458); }
        }

        /// <summary>
        /// Gets a constant size.
        /// </summary>
        /// <value>The size.</value>
        internal int ToggleMenu
        {
            get { return QueueHelper.SearchFile(1686462); }
        }

        /// <summary>
        /// Gets a constant size.
        /// </summary>
        /// <value>The size.</value>
        internal int LoadConnection
        {
            get { return QueueHelper.SearchFile(1686466); }
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        internal void OpenStream()
        {
            // Only the counter and state words are restored; the bytes already in nodeInitialized
            // are not cleared, and SearchLine finds its write position from logCount alone.
            this.EnableWindow();
        }

        /// <summary>
        /// Computes the digest of a whole byte array.
        /// </summary>
        /// <param name="keywordsID">The input data.</param>
        /// <returns>The digest.</returns>
        internal byte[] GenerateView(byte[] keywordsID)
        {
            // Digests the whole array by passing Length as the end of the range; a null array
            // throws NullReferenceException here, before any state is touched.
            return this.GenerateView(keywordsID, QueueHelper.SearchFile(1686470), keywordsID.Length);
        }

        /// <summary>
        /// Computes the digest of a range of a byte array.
        /// </summary>
        /// <param name="keywordsID">The input data.</param>
        /// <param name="windowAvailable">The start of the range.</param>
        /// <param name="firstCategory">The end of the range.</param>
        /// <returns>The digest.</returns>
        internal byte[] GenerateView(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            // Resetting first makes the result depend only on this range; without it, the counter
            // and state left by an earlier call would flow into this digest.
            this.EnableWindow();
            this.SearchLine(keywordsID, windowAvailable, firstCategory);
            // SelectResource produces the digest and also restores the starting values; the result
            // is kept so that DisableAddin can return it later.
            this.firstValues = this.SelectResource();
            return this.firstValues;
        }

        /// <summary>
        /// Resets the bit count and the state.
        /// </summary>
        internal void EnableWindow()
        {
            // Both counter words get the same initial value, and the four state words get their
            // own values; every index and value here comes from QueueHelper.SearchFile.
            int lowIndex = QueueHelper.SearchFile(1685314);
            int highIndex = QueueHelper.SearchFile(1685318);
            uint initialCount = (uint)QueueHelper.SearchFile(1685322);
            this.logCount[highIndex] = initialCount;
            this.logCount[lowIndex] = initialCount;
            this.reasonList[QueueHelper.SearchFile(1685326)] = (uint)QueueHelper.SearchFile(1685330);
            this.reasonList[QueueHelper.SearchFile(1685334)] = (uint)QueueHelper.SearchFile(1685338);
            this.reasonList[QueueHelper.SearchFile(1685342)] = (uint)QueueHelper.SearchFile(1685346);
            this.reasonList[QueueHelper.SearchFile(1685350)] = (uint)QueueHelper.SearchFile(1685354);
        }

        /// <summary>
        /// First auxiliary function.
        /// </summary>
        private static uint SortEmulator(uint keywordsID, uint windowAvailable, uint firstCategory)
        {
            // Bitwise select: each result bit comes from the second argument where the first has a
            // 1 and from the third where it has a 0. Example: x=1100, y=1010, z=0110 gives 1000 |
            // 0010 = 1010.
            return (keywordsID & windowAvailable) | (~keywordsID & firstCategory);
        }

        /// <summary>
        /// Second auxiliary function.
        /// </summary>
        private static uint PublishReference(uint keywordsID, uint windowAvailable, uint firstCategory)
        {
            // The same select, but the third argument chooses: where z has a 1 the bit of x is
            // taken, elsewhere the bit of y. Example: x=1100, y=1010, z=0110 gives 0100 | 1000 =
            // 1100.
            return (keywordsID & firstCategory) | (windowAvailable & ~firstCategory);
        }

        /// <summary>
        /// Third auxiliary function.
        /// </summary>
        private static uint BatchBuildToolbar(uint keywordsID, uint windowAvailable, uint firstCategory)
        {
            // Bitwise parity of the three words: a bit is set when an odd number of the inputs
            // have it set. Example: 1100 ^ 1010 ^ 0110 = 0000.
            return keywordsID ^ windowAvailable ^ firstCategory;
        }

        /// <summary>
        /// Fourth auxiliary function.
        /// </summary>
        private static uint BuildDevice(uint keywordsID, uint windowAvailable, uint firstCategory)
        {
            // x OR the complement of z, then XOR with y. Example in four bits: x=1100, y=1010,
            // z=0110 gives 1100 | 1001 = 1101, and 1101 ^ 1010 = 0111.
            return windowAvailable ^ (keywordsID | ~firstCategory);
        }

        /// <summary>
        /// Rotates a value to the left.
        /// </summary>
        /// <param name="keywordsID">The value.</param>
        /// <param name="windowAvailable">The number of bits.</param>
        /// <returns>The rotated value.</returns>
        private static uint IncreaseForm(uint keywordsID, byte windowAvailable)
        {
            // A left rotation built from a left shift and a right shift by the complementary
            // amount, ORed together so bits that leave the top come back in at the bottom;
            // QueueHelper masks bound both shift counts, and for uint C# also uses only the low
            // five bits of a shift count.
            return (keywordsID << (windowAvailable & QueueHelper.SearchFile(1685302))) | (keywordsID >> ((QueueHelper.SearchFile(1685306) - windowAvailable) & QueueHelper.SearchFile(1685310)));
        }

        /// <summary>
        /// Operation of the first round.
        /// </summary>
        private static void SaveComponent(ref uint keywordsID, uint windowAvailable, uint firstCategory, uint lastHandler, uint previousLock, byte uriSet, uint urlCollection)
        {
            // One step adds the mixing function of the other three words, the message word and the
            // step constant to the target, rotates the sum, then adds the second argument; every
            // addition wraps in the default unchecked context, but a checked context would throw
            // OverflowException.
            keywordsID = keywordsID + (SortEmulator(windowAvailable, firstCategory, lastHandler) + previousLock + urlCollection);
            keywordsID = IncreaseForm(keywordsID, uriSet);
            keywordsID = keywordsID + windowAvailable;
        }

        /// <summary>
        /// Operation of the second round.
        /// </summary>
        private static void NavigateAssembly(ref uint keywordsID, uint windowAvailable, uint firstCategory, uint lastHandler, uint previousLock, byte uriSet, uint urlCollection)
        {
            // Same as SaveComponent except that the second mixing function is called; the four
            // step methods differ only in that call.
            keywordsID = keywordsID + (PublishReference(windowAvailable, firstCategory, lastHandler) + previousLock + urlCollection);
            keywordsID = IncreaseForm(keywordsID, uriSet);
            keywordsID = keywordsID + windowAvailable;
        }

        /// <summary>
        /// Operation of the third round.
        /// </summary>
        private static void UncheckTextFile(ref uint keywordsID, uint windowAvailable, uint firstCategory, uint lastHandler, uint previousLock, byte uriSet, uint urlCollection)
        {
            // Third-round step, using the parity function.
            keywordsID = keywordsID + (BatchBuildToolbar(windowAvailable, firstCategory, lastHandler) + previousLock + urlCollection);
            keywordsID = IncreaseForm(keywordsID, uriSet);
            keywordsID = keywordsID + windowAvailable;
        }

        /// <summary>
        /// Operation of the fourth round.
        /// </summary>
        private static void AllocateNode(ref uint keywordsID, uint windowAvailable, uint firstCategory, uint lastHandler, uint previousLock, byte uriSet, uint urlCollection)
        {
            // Fourth-round step, using the complement-and-OR function.
            keywordsID = keywordsID + (BuildDevice(windowAvailable, firstCategory, lastHandler) + previousLock + urlCollection);
            keywordsID = IncreaseForm(keywordsID, uriSet);
            keywordsID = keywordsID + windowAvailable;
        }

        /// <summary>
        /// Feeds a range of data into the digest.
        /// </summary>
        /// <param name="keywordsID">The input data.</param>
        /// <param name="windowAvailable">The start of the range.</param>
        /// <param name="firstCategory">The end of the range.</param>
        private void SearchLine(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            // Next free byte in nodeInitialized, taken from the low counter word before it is
            // advanced, so it reflects only the data fed in earlier.
            int bufferIndex = (int)(this.logCount[QueueHelper.SearchFile(1685358)] >> QueueHelper.SearchFile(1685362)) & QueueHelper.SearchFile(1685366);
            // A ref local, so the assignment below writes straight into logCount and not into a
            // copy.
            ref uint lowCount = ref this.logCount[QueueHelper.SearchFile(1685370)];
            // The range length is end minus start; it is shifted, added to the low word in int
            // arithmetic and stored back as uint.
            int newCount = (int)lowCount + ((firstCategory - windowAvailable) << QueueHelper.SearchFile(1685374));
            lowCount = (uint)newCount;
            // Unsigned carry test: if the sum wrapped past the top of the word, it ends up smaller
            // than the amount added, so the high word takes a carry. Example with 8-bit words: 250
            // + 10 wraps to 4, and 4 < 10.
            if ((uint)newCount < (uint)((firstCategory - windowAvailable) << QueueHelper.SearchFile(1685378)))
            {
                this.logCount[QueueHelper.SearchFile(1685382)] += (uint)QueueHelper.SearchFile(1685386);
            }

            // The high word also gets a right-shifted copy of the length, so it tracks the amount
            // as well as the carry.
            this.logCount[QueueHelper.SearchFile(1685390)] += (uint)(firstCategory - windowAvailable) >> QueueHelper.SearchFile(1685394);
            // Room left in the buffer before it holds a full block.
            int partLength = QueueHelper.SearchFile(1685398) - bufferIndex;
            int offset;
            // The branch is chosen by comparing the flag "range shorter than the free room" with a
            // value from QueueHelper.SearchFile. The first arm fills and compresses the buffer,
            // and the second only appends to it.
            if (((firstCategory - windowAvailable) < partLength ? 1 : 0) == QueueHelper.SearchFile(1685402))
            {
                // Fills the rest of the buffer from the start of the range, then compresses the
                // now-full buffer.
                Md5Digest.ExitDevice(this.nodeInitialized, bufferIndex, keywordsID, windowAvailable, partLength);
                this.GenerateRegistry(this.nodeInitialized, QueueHelper.SearchFile(1685406));
                offset = partLength;
                // Further blocks are compressed straight from the caller's array at start plus
                // offset, with no copy into nodeInitialized, for as long as the loop bound allows.
                while (offset + QueueHelper.SearchFile(1685414) < firstCategory - windowAvailable)
                {
                    this.GenerateRegistry(keywordsID, windowAvailable + offset);
                    offset += QueueHelper.SearchFile(1685410);
                }

                // After the flush, the tail that is left is written to the buffer from the index
                // set here.
                bufferIndex = QueueHelper.SearchFile(1685418);
            }
            else
            {
                // Nothing has been consumed yet, so the whole range goes to the buffer below.
                offset = QueueHelper.SearchFile(1685422);
            }

            // Copies the unprocessed tail (length minus offset) into the buffer at bufferIndex; a
            // zero or negative count copies nothing, because ExitDevice loops only while its
            // source index is below its end.
            Md5Digest.ExitDevice(this.nodeInitialized, bufferIndex, keywordsID, windowAvailable + offset, firstCategory - windowAvailable - offset);
        }

        /// <summary>
        /// Pads the data, produces the digest and resets the state.
        /// </summary>
        /// <returns>The digest.</returns>
        private byte[] SelectResource()
        {
            // Output array sized by QueueHelper; DisconnectBitmap fills it from the state words
            // further down.
            byte[] digest = new byte[QueueHelper.SearchFile(1685426)];
            byte[] lengthBytes = new byte[QueueHelper.SearchFile(1685430)];
            // The counter is turned into bytes before padding because the two SearchLine calls
            // below advance logCount; saving it afterwards would record the padded length instead.
            Md5Digest.DisconnectBitmap(lengthBytes, QueueHelper.SearchFile(1685434), this.logCount, QueueHelper.SearchFile(1685438), QueueHelper.SearchFile(1685442));
            // Recomputes the buffer position with the same formula as SearchLine. padLength then
            // takes one of two target values, depending on whether that position is below a
            // threshold.
            int bufferIndex = (int)(this.logCount[QueueHelper.SearchFile(1685446)] >> QueueHelper.SearchFile(1685450)) & QueueHelper.SearchFile(1685454);
            int padLength = bufferIndex < QueueHelper.SearchFile(1685458) ? QueueHelper.SearchFile(1685466) - bufferIndex : QueueHelper.SearchFile(1685462) - bufferIndex;
            // Padding is read from the shared pathCollection array, over the range that ends at
            // padLength.
            this.SearchLine(pathCollection, QueueHelper.SearchFile(1685470), padLength);
            // The saved counter bytes go through the same SearchLine path after the padding, so
            // any block they complete is compressed there.
            this.SearchLine(lengthBytes, QueueHelper.SearchFile(1685474), QueueHelper.SearchFile(1685478));
            // Writes the four state words into digest; this must come after both SearchLine calls
            // so that the padding and the count are included.
            Md5Digest.DisconnectBitmap(digest, QueueHelper.SearchFile(1685482), this.reasonList, QueueHelper.SearchFile(1685486), QueueHelper.SearchFile(1685490));
            // Restores the counter and state words in the same pattern as EnableWindow, so the
            // instance is ready for new input once the digest is taken.
            int lowIndex = QueueHelper.SearchFile(1685494);
            int highIndex = QueueHelper.SearchFile(1685498);
            uint initialCount = (uint)QueueHelper.SearchFile(1685502);
            this.logCount[highIndex] = initialCount;
            this.logCount[lowIndex] = initialCount;
            this.reasonList[QueueHelper.SearchFile(1685506)] = (uint)QueueHelper.SearchFile(1685510);
            this.reasonList[QueueHelper.SearchFile(1685514)] = (uint)QueueHelper.SearchFile(1685518);
            this.reasonList[QueueHelper.SearchFile(1685522)] = (uint)QueueHelper.SearchFile(1685526);
            this.reasonList[QueueHelper.SearchFile(1685530)] = (uint)QueueHelper.SearchFile(1685534);
            return digest;
        }

        /// <summary>
        /// Transforms the state with one block.
        /// </summary>
        /// <param name="keywordsID">The input data.</param>
        /// <param name="windowAvailable">The offset of the block.</param>
        private void GenerateRegistry(byte[] keywordsID, int windowAvailable)
        {
            // The block works on local copies; reasonList changes only at the end, where each
            // local is added back to its starting word.
            uint stateA = this.reasonList[QueueHelper.SearchFile(1685538)];
            uint stateB = this.reasonList[QueueHelper.SearchFile(1685542)];
            uint stateC = this.reasonList[QueueHelper.SearchFile(1685546)];
            uint stateD = this.reasonList[QueueHelper.SearchFile(1685550)];
            // Message words are decoded from the block bytes starting at the given offset; the
            // whole block must lie inside the array, or CheckDialog throws
            // IndexOutOfRangeException.
            uint[] block = new uint[QueueHelper.SearchFile(1685554)];
            Md5Digest.CheckDialog(block, QueueHelper.SearchFile(1685558), keywordsID, windowAvailable, QueueHelper.SearchFile(1685562));
            // Four rounds of sixteen steps, each round with its own mixing function. The target
            // cycles A, D, C, B and the other three words are passed in rotated order, so every
            // word is updated four times per round. Each step takes its message word, rotation and
            // constant from QueueHelper, and reordering any line changes the result.
            Md5Digest.SaveComponent(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685566)], (byte)QueueHelper.SearchFile(1685570), (uint)QueueHelper.SearchFile(1685574));
            Md5Digest.SaveComponent(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685578)], (byte)QueueHelper.SearchFile(1685582), (uint)QueueHelper.SearchFile(1685586));
            Md5Digest.SaveComponent(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685590)], (byte)QueueHelper.SearchFile(1685594), (uint)QueueHelper.SearchFile(1685598));
            Md5Digest.SaveComponent(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685602)], (byte)QueueHelper.SearchFile(1685606), (uint)QueueHelper.SearchFile(1685610));
            Md5Digest.SaveComponent(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685614)], (byte)QueueHelper.SearchFile(1685618), (uint)QueueHelper.SearchFile(1685622));
            Md5Digest.SaveComponent(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685626)], (byte)QueueHelper.SearchFile(1685630), (uint)QueueHelper.SearchFile(1685634));
            Md5Digest.SaveComponent(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685638)], (byte)QueueHelper.SearchFile(1685642), (uint)QueueHelper.SearchFile(1685646));
            Md5Digest.SaveComponent(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685650)], (byte)QueueHelper.SearchFile(1685654), (uint)QueueHelper.SearchFile(1685658));
            Md5Digest.SaveComponent(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685662)], (byte)QueueHelper.SearchFile(1685666), (uint)QueueHelper.SearchFile(1685670));
            Md5Digest.SaveComponent(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685674)], (byte)QueueHelper.SearchFile(1685678), (uint)QueueHelper.SearchFile(1685682));
            Md5Digest.SaveComponent(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685686)], (byte)QueueHelper.SearchFile(1685690), (uint)QueueHelper.SearchFile(1685694));
            Md5Digest.SaveComponent(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685698)], (byte)QueueHelper.SearchFile(1685702), (uint)QueueHelper.SearchFile(1685706));
            Md5Digest.SaveComponent(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685710)], (byte)QueueHelper.SearchFile(1685714), (uint)QueueHelper.SearchFile(1685718));
            Md5Digest.SaveComponent(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685722)], (byte)QueueHelper.SearchFile(1685726), (uint)QueueHelper.SearchFile(1685730));
            Md5Digest.SaveComponent(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685734)], (byte)QueueHelper.SearchFile(1685738), (uint)QueueHelper.SearchFile(1685742));
            Md5Digest.SaveComponent(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685746)], (byte)QueueHelper.SearchFile(1685750), (uint)QueueHelper.SearchFile(1685754));
            // Second round: the same register rotation, stepping with NavigateAssembly.
            Md5Digest.NavigateAssembly(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685758)], (byte)QueueHelper.SearchFile(1685762), (uint)QueueHelper.SearchFile(1685766));
            Md5Digest.NavigateAssembly(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685770)], (byte)QueueHelper.SearchFile(1685774), (uint)QueueHelper.SearchFile(1685778));
            Md5Digest.NavigateAssembly(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685782)], (byte)QueueHelper.SearchFile(1685786), (uint)QueueHelper.SearchFile(1685790));
            Md5Digest.NavigateAssembly(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685794)], (byte)QueueHelper.SearchFile(1685798), (uint)QueueHelper.SearchFile(1685802));
            Md5Digest.NavigateAssembly(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685806)], (byte)QueueHelper.SearchFile(1685810), (uint)QueueHelper.SearchFile(1685814));
            Md5Digest.NavigateAssembly(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685818)], (byte)QueueHelper.SearchFile(1685822), (uint)QueueHelper.SearchFile(1685826));
            Md5Digest.NavigateAssembly(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685830)], (byte)QueueHelper.SearchFile(1685834), (uint)QueueHelper.SearchFile(1685838));
            Md5Digest.NavigateAssembly(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685842)], (byte)QueueHelper.SearchFile(1685846), (uint)QueueHelper.SearchFile(1685850));
            Md5Digest.NavigateAssembly(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685854)], (byte)QueueHelper.SearchFile(1685858), (uint)QueueHelper.SearchFile(1685862));
            Md5Digest.NavigateAssembly(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685866)], (byte)QueueHelper.SearchFile(1685870), (uint)QueueHelper.SearchFile(1685874));
            Md5Digest.NavigateAssembly(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685878)], (byte)QueueHelper.SearchFile(1685882), (uint)QueueHelper.SearchFile(1685886));
            Md5Digest.NavigateAssembly(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685890)], (byte)QueueHelper.SearchFile(1685894), (uint)QueueHelper.SearchFile(1685898));
            Md5Digest.NavigateAssembly(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685902)], (byte)QueueHelper.SearchFile(1685906), (uint)QueueHelper.SearchFile(1685910));
            Md5Digest.NavigateAssembly(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685914)], (byte)QueueHelper.SearchFile(1685918), (uint)QueueHelper.SearchFile(1685922));
            Md5Digest.NavigateAssembly(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685926)], (byte)QueueHelper.SearchFile(1685930), (uint)QueueHelper.SearchFile(1685934));
            Md5Digest.NavigateAssembly(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685938)], (byte)QueueHelper.SearchFile(1685942), (uint)QueueHelper.SearchFile(1685946));
            // Third round: the same rotation, stepping with UncheckTextFile.
            Md5Digest.UncheckTextFile(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685950)], (byte)QueueHelper.SearchFile(1685954), (uint)QueueHelper.SearchFile(1685958));
            Md5Digest.UncheckTextFile(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1685962)], (byte)QueueHelper.SearchFile(1685966), (uint)QueueHelper.SearchFile(1685970));
            Md5Digest.UncheckTextFile(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1685974)], (byte)QueueHelper.SearchFile(1685978), (uint)QueueHelper.SearchFile(1685982));
            Md5Digest.UncheckTextFile(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1685986)], (byte)QueueHelper.SearchFile(1685990), (uint)QueueHelper.SearchFile(1685994));
            Md5Digest.UncheckTextFile(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1685998)], (byte)QueueHelper.SearchFile(1686002), (uint)QueueHelper.SearchFile(1686006));
            Md5Digest.UncheckTextFile(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1686010)], (byte)QueueHelper.SearchFile(1686014), (uint)QueueHelper.SearchFile(1686018));
            Md5Digest.UncheckTextFile(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1686022)], (byte)QueueHelper.SearchFile(1686026), (uint)QueueHelper.SearchFile(1686030));
            Md5Digest.UncheckTextFile(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1686034)], (byte)QueueHelper.SearchFile(1686038), (uint)QueueHelper.SearchFile(1686042));
            Md5Digest.UncheckTextFile(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1686046)], (byte)QueueHelper.SearchFile(1686050), (uint)QueueHelper.SearchFile(1686054));
            Md5Digest.UncheckTextFile(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1686058)], (byte)QueueHelper.SearchFile(1686062), (uint)QueueHelper.SearchFile(1686066));
            Md5Digest.UncheckTextFile(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1686070)], (byte)QueueHelper.SearchFile(1686074), (uint)QueueHelper.SearchFile(1686078));
            Md5Digest.UncheckTextFile(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1686082)], (byte)QueueHelper.SearchFile(1686086), (uint)QueueHelper.SearchFile(1686090));
            Md5Digest.UncheckTextFile(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1686094)], (byte)QueueHelper.SearchFile(1686098), (uint)QueueHelper.SearchFile(1686102));
            Md5Digest.UncheckTextFile(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1686106)], (byte)QueueHelper.SearchFile(1686110), (uint)QueueHelper.SearchFile(1686114));
            Md5Digest.UncheckTextFile(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1686118)], (byte)QueueHelper.SearchFile(1686122), (uint)QueueHelper.SearchFile(1686126));
            Md5Digest.UncheckTextFile(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1686130)], (byte)QueueHelper.SearchFile(1686134), (uint)QueueHelper.SearchFile(1686138));
            // Fourth round: the same rotation, stepping with AllocateNode.
            Md5Digest.AllocateNode(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1686142)], (byte)QueueHelper.SearchFile(1686146), (uint)QueueHelper.SearchFile(1686150));
            Md5Digest.AllocateNode(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1686154)], (byte)QueueHelper.SearchFile(1686158), (uint)QueueHelper.SearchFile(1686162));
            Md5Digest.AllocateNode(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1686166)], (byte)QueueHelper.SearchFile(1686170), (uint)QueueHelper.SearchFile(1686174));
            Md5Digest.AllocateNode(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1686178)], (byte)QueueHelper.SearchFile(1686182), (uint)QueueHelper.SearchFile(1686186));
            Md5Digest.AllocateNode(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1686190)], (byte)QueueHelper.SearchFile(1686194), (uint)QueueHelper.SearchFile(1686198));
            Md5Digest.AllocateNode(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1686202)], (byte)QueueHelper.SearchFile(1686206), (uint)QueueHelper.SearchFile(1686210));
            Md5Digest.AllocateNode(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1686214)], (byte)QueueHelper.SearchFile(1686218), (uint)QueueHelper.SearchFile(1686222));
            Md5Digest.AllocateNode(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1686226)], (byte)QueueHelper.SearchFile(1686230), (uint)QueueHelper.SearchFile(1686234));
            Md5Digest.AllocateNode(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1686238)], (byte)QueueHelper.SearchFile(1686242), (uint)QueueHelper.SearchFile(1686246));
            Md5Digest.AllocateNode(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1686250)], (byte)QueueHelper.SearchFile(1686254), (uint)QueueHelper.SearchFile(1686258));
            Md5Digest.AllocateNode(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1686262)], (byte)QueueHelper.SearchFile(1686266), (uint)QueueHelper.SearchFile(1686270));
            Md5Digest.AllocateNode(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1686274)], (byte)QueueHelper.SearchFile(1686278), (uint)QueueHelper.SearchFile(1686282));
            Md5Digest.AllocateNode(ref stateA, stateB, stateC, stateD, block[QueueHelper.SearchFile(1686286)], (byte)QueueHelper.SearchFile(1686290), (uint)QueueHelper.SearchFile(1686294));
            Md5Digest.AllocateNode(ref stateD, stateA, stateB, stateC, block[QueueHelper.SearchFile(1686298)], (byte)QueueHelper.SearchFile(1686302), (uint)QueueHelper.SearchFile(1686306));
            Md5Digest.AllocateNode(ref stateC, stateD, stateA, stateB, block[QueueHelper.SearchFile(1686310)], (byte)QueueHelper.SearchFile(1686314), (uint)QueueHelper.SearchFile(1686318));
            Md5Digest.AllocateNode(ref stateB, stateC, stateD, stateA, block[QueueHelper.SearchFile(1686322)], (byte)QueueHelper.SearchFile(1686326), (uint)QueueHelper.SearchFile(1686330));
            // Feed-forward: each round output is added to the state word held before this block,
            // wrapping in unchecked arithmetic.
            this.reasonList[QueueHelper.SearchFile(1686334)] += stateA;
            this.reasonList[QueueHelper.SearchFile(1686338)] += stateB;
            this.reasonList[QueueHelper.SearchFile(1686342)] += stateC;
            this.reasonList[QueueHelper.SearchFile(1686346)] += stateD;
            for (int i = QueueHelper.SearchFile(1686350); i < block.Length; i += QueueHelper.SearchFile(1686358))
            {
                block[i] = (uint)QueueHelper.SearchFile(1686354);
            }
        }

        /// <summary>
        /// Writes words as little-endian bytes.
        /// </summary>
        /// <param name="keywordsID">The output bytes.</param>
        /// <param name="windowAvailable">The output offset.</param>
        /// <param name="firstCategory">The input words.</param>
        /// <param name="lastHandler">The input offset.</param>
        /// <param name="previousLock">The number of bytes.</param>
        private static void DisconnectBitmap(byte[] keywordsID, int windowAvailable, uint[] firstCategory, int lastHandler, int previousLock)
        {
            // end is exclusive. Each pass writes four bytes, at byteIndex and at three further
            // offsets from QueueHelper, so the output array must reach those offsets on the last
            // pass or an IndexOutOfRangeException is thrown.
            int end = windowAvailable + previousLock;
            int wordIndex = lastHandler;
            for (int byteIndex = windowAvailable; byteIndex < end; wordIndex += QueueHelper.SearchFile(1686402), byteIndex += QueueHelper.SearchFile(1686406))
            {
                // Each byte is the word shifted right and masked; the first byte takes the
                // unshifted low bits.
                keywordsID[byteIndex] = (byte)((int)firstCategory[wordIndex] & QueueHelper.SearchFile(1686362));
                keywordsID[byteIndex + QueueHelper.SearchFile(1686366)] = (byte)((int)(firstCategory[wordIndex] >> QueueHelper.SearchFile(1686370)) & QueueHelper.SearchFile(1686374));
                keywordsID[byteIndex + QueueHelper.SearchFile(1686378)] = (byte)((int)(firstCategory[wordIndex] >> QueueHelper.SearchFile(1686382)) & QueueHelper.SearchFile(1686386));
                keywordsID[byteIndex + QueueHelper.SearchFile(1686390)] = (byte)((int)(firstCategory[wordIndex] >> QueueHelper.SearchFile(1686394)) & QueueHelper.SearchFile(1686398));
            }
        }

        /// <summary>
        /// Reads little-endian bytes into words.
        /// </summary>
        /// <param name="keywordsID">The output words.</param>
        /// <param name="windowAvailable">The output offset.</param>
        /// <param name="firstCategory">The input bytes.</param>
        /// <param name="lastHandler">The input offset.</param>
        /// <param name="previousLock">The number of bytes.</param>
        private static void CheckDialog(uint[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {
            // Reverses DisconnectBitmap: each pass ORs four input bytes into one word.
            int end = lastHandler + previousLock;
            int wordIndex = windowAvailable;
            for (int byteIndex = lastHandler; byteIndex < end; wordIndex += QueueHelper.SearchFile(1686434), byteIndex += QueueHelper.SearchFile(1686438))
            {
                // The byte at byteIndex goes in unshifted and the other three are shifted left
                // before the OR; an input offset past the array end throws
                // IndexOutOfRangeException.
                keywordsID[wordIndex] = (uint)firstCategory[byteIndex] | ((uint)firstCategory[byteIndex + QueueHelper.SearchFile(1686410)] << QueueHelper.SearchFile(1686414)) | ((uint)firstCategory[byteIndex + QueueHelper.SearchFile(1686418)] << QueueHelper.SearchFile(1686422)) | ((uint)firstCategory[byteIndex + QueueHelper.SearchFile(1686426)] << QueueHelper.SearchFile(1686430));
            }
        }

        /// <summary>
        /// Copies bytes between buffers.
        /// </summary>
        /// <param name="keywordsID">The output bytes.</param>
        /// <param name="windowAvailable">The output offset.</param>
        /// <param name="firstCategory">The input bytes.</param>
        /// <param name="lastHandler">The input offset.</param>
        /// <param name="previousLock">The number of bytes.</param>
        private static void ExitDevice(byte[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {
            // Copies previousLock bytes one at a time; only the source end bounds the loop, so the
            // target array must have room for the same number of bytes from windowAvailable on.
            int end = lastHandler + previousLock;
            int sourceIndex = lastHandler;
            for (int targetIndex = windowAvailable; sourceIndex < end; sourceIndex += QueueHelper.SearchFile(1686442), targetIndex += QueueHelper.SearchFile(1686446))
            {
                keywordsID[targetIndex] = firstCategory[sourceIndex];
            }
        }
    }
}
