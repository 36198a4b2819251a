/*
 * Holds pixel-like data whose element type is byte or int, either as jagged rows
 * (PluginCollection) or as one flat array reached through a backing object (ActivatorProvider),
 * and offers per-element fills, byte reordering, a weighted blend, cropping, single-channel
 * extraction and row-by-row export. Each method branches on typeof(T), and the byte and int
 * branches do the same job on different layouts. PluginCollection keeps its rows in
 * AllocateDockingPane and uses outputPosition as the row count and parentPath as the column count.
 * ActivatorProvider forwards storage and sizing to its backing object and keeps a cached reference
 * to that object's array, which must be refreshed after any reallocation.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Storage of type T[][] in AllocateDockingPane: one inner array per row, with elements grouped
    /// by a looked-up stride. T is expected to be byte or int; the other methods cast the storage
    /// to byte[][] or int[][] and would get null for any other T.
    /// </summary>
    public class PluginCollection<T> : SolutionDictionary<T> where T : struct
    {
        /// <summary>
        /// The overloads chain down to the five-argument constructor. The sizes that are not passed
        /// in come from AspectSettings.DisposeTreeNode lookups.
        /// </summary>
        public PluginCollection(int e, int keywordsToken) : this(AspectSettings.DisposeTreeNode(71390), AspectSettings.DisposeTreeNode(71394), e, keywordsToken)
        {
        }

        public PluginCollection() : this(AspectSettings.DisposeTreeNode(71398), AspectSettings.DisposeTreeNode(71402), AspectSettings.DisposeTreeNode(71406), AspectSettings.DisposeTreeNode(71410))
        {
        }

        /// <summary>
        /// Passes a null row array, so the main constructor allocates fresh storage through
        /// AllocateProject.
        /// </summary>
        internal PluginCollection(int e, int keywordsToken, int addressPosition, int outputCache) : this(null, e, keywordsToken, addressPosition, outputCache)
        {
        }

        /// <summary>
        /// The base constructor receives the supplied rows, or null. The per-type values
        /// lastHandler and line are then chosen, and storage is allocated only when no rows were
        /// given. Because of this order, AllocateProject runs after the base has stored the sizes.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal PluginCollection(T[][] e, int keywordsToken, int addressPosition, int outputCache, int parentValues) : base(e, keywordsToken, addressPosition, outputCache, parentValues)
        {
            // Both branches set the same fields. Only the looked-up values differ, and `line`
            // later scales the width check in ResolveStub.
            if (typeof(T) == typeof(byte))
            {
                lastHandler = (ReferenceEditor)AspectSettings.DisposeTreeNode(71414);
                line = AspectSettings.DisposeTreeNode(71418);
            }
            else
            {
                lastHandler = (ReferenceEditor)AspectSettings.DisposeTreeNode(71422);
                line = AspectSettings.DisposeTreeNode(71426);
            }

            if (e == null)
            {
                AllocateProject(keywordsToken, addressPosition, outputCache, parentValues);
            }

            rootAddress = AspectSettings.DisposeTreeNode(71430) != 0;
            variableLength = AspectSettings.DisposeTreeNode(71434);
        }

        /// <summary>
        /// Only forwards to the base allocation. It is kept as the override point that the
        /// constructor calls when e is null.
        /// </summary>
        internal override void AllocateProject(int e, int keywordsToken, int addressPosition, int outputCache)
        {
            base.AllocateProject(e, keywordsToken, addressPosition, outputCache);
        }

        /// <summary>
        /// Writes the same four component values into every element group of every row. In the byte
        /// branch each group of the looked-up stride receives e, keywordsToken, addressPosition and
        /// outputCache at four looked-up offsets. In the int branch each int element receives one
        /// packed value.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ConnectConnection(byte e, byte keywordsToken, byte addressPosition, byte outputCache)
        {
            if (typeof(T) == typeof(byte))
            {
                byte[][] byteBuffer = AllocateDockingPane as byte[][];
                for (int i = AspectSettings.DisposeTreeNode(70878); i < byteBuffer.Length; i += AspectSettings.DisposeTreeNode(70902))
                {
                    byte[] byteBufferi = byteBuffer[i];
                    for (int j = AspectSettings.DisposeTreeNode(70882); j < byteBufferi.Length; j += AspectSettings.DisposeTreeNode(70898))
                    {
                        byteBufferi[j] = e;
                        byteBufferi[j + AspectSettings.DisposeTreeNode(70886)] = keywordsToken;
                        byteBufferi[j + AspectSettings.DisposeTreeNode(70890)] = addressPosition;
                        byteBufferi[j + AspectSettings.DisposeTreeNode(70894)] = outputCache;
                    }
                }
            }
            else
            {
                // The components are combined by shifting each one by its own looked-up amount and
                // summing, with addressPosition added unshifted. The sum assumes the shifted
                // fields do not overlap, so no carry spreads between them.
                int intData = (outputCache << AspectSettings.DisposeTreeNode(70906)) + (e << AspectSettings.DisposeTreeNode(70910)) + (keywordsToken << AspectSettings.DisposeTreeNode(70914)) + addressPosition;
                int[][] intBuffer = AllocateDockingPane as int[][];
                for (int i = AspectSettings.DisposeTreeNode(70918); i < intBuffer.Length; i += AspectSettings.DisposeTreeNode(70930))
                {
                    int[] intBufferi = intBuffer[i];
                    for (int j = AspectSettings.DisposeTreeNode(70922); j < intBufferi.Length; j += AspectSettings.DisposeTreeNode(70926))
                    {
                        intBufferi[j] = intData;
                    }
                }
            }
        }

        /// <summary>
        /// Works in place on every row. In the byte branch each element group is first permuted.
        /// When ListConfig is set, elements whose leading component is below a threshold are then
        /// blended, and in the byte branch they are reset. The int branch does no permutation and
        /// only blends.
        /// </summary>
        internal override void BuildStub()
        {
            if (typeof(T) == typeof(byte))
            {
                byte temp;
                byte[][] byteBuffer = AllocateDockingPane as byte[][];
                for (int i = AspectSettings.DisposeTreeNode(70934); i < byteBuffer.Length; i += AspectSettings.DisposeTreeNode(70970))
                {
                    byte[] byteBufferi = byteBuffer[i];
                    for (int j = AspectSettings.DisposeTreeNode(70938); j < byteBufferi.Length; j += AspectSettings.DisposeTreeNode(70966))
                    {
                        // The four assignments rotate four positions of the group through `temp`.
                        // The read order matters: each slot is read before it is overwritten, and
                        // the saved value lands in slot j last.
                        temp = byteBufferi[j + AspectSettings.DisposeTreeNode(70942)];
                        byteBufferi[j + AspectSettings.DisposeTreeNode(70946)] = byteBufferi[j + AspectSettings.DisposeTreeNode(70950)];
                        byteBufferi[j + AspectSettings.DisposeTreeNode(70954)] = byteBufferi[j + AspectSettings.DisposeTreeNode(70958)];
                        byteBufferi[j + AspectSettings.DisposeTreeNode(70962)] = byteBufferi[j];
                        byteBufferi[j] = temp;
                    }
                }

                // The blend runs after the permutation, so `a` is read from position j of the
                // already reordered group. Elements with a at or above the threshold are left
                // unchanged.
                if (ListConfig)
                {
                    byte a, r, g;
                    int temp1;
                    int i = AspectSettings.DisposeTreeNode(70974);
                    for (; i < byteBuffer.Length; i += AspectSettings.DisposeTreeNode(71058))
                    {
                        byte[] byteBufferi = byteBuffer[i];
                        for (int j = AspectSettings.DisposeTreeNode(70978); j < byteBufferi.Length; j += AspectSettings.DisposeTreeNode(71054))
                        {
                            a = byteBufferi[j];
                            if (a < AspectSettings.DisposeTreeNode(70982))
                            {
                                // When `a` equals the special looked-up value, all four positions
                                // are overwritten with one constant and no weighted mix is
                                // computed.
                                if (a == AspectSettings.DisposeTreeNode(70986))
                                {
                                    byteBufferi[j] = byteBufferi[j + AspectSettings.DisposeTreeNode(70990)] = byteBufferi[j + AspectSettings.DisposeTreeNode(70994)] = byteBufferi[j + AspectSettings.DisposeTreeNode(70998)] = (byte)AspectSettings.DisposeTreeNode(71002);
                                }
                                else
                                {
                                    r = byteBufferi[j + AspectSettings.DisposeTreeNode(71006)];
                                    g = byteBufferi[j + AspectSettings.DisposeTreeNode(71010)];
                                    temp = byteBufferi[j + AspectSettings.DisposeTreeNode(71014)];
                                    // Each remaining component becomes (a*c + (K - a)*W) >> S.
                                    // With K, W and S as the looked-up values, a acts as the
                                    // weight between the stored component c and the fixed term W.
                                    // The cast back to byte keeps only the low 8 bits. Position j
                                    // is then set to a constant.
                                    temp1 = (AspectSettings.DisposeTreeNode(71018) - a) * AspectSettings.DisposeTreeNode(71022);
                                    r = (byte)((a * r + temp1) >> AspectSettings.DisposeTreeNode(71026));
                                    g = (byte)((a * g + temp1) >> AspectSettings.DisposeTreeNode(71030));
                                    temp = (byte)((a * temp + temp1) >> AspectSettings.DisposeTreeNode(71034));
                                    byteBufferi[j] = (byte)AspectSettings.DisposeTreeNode(71038);
                                    byteBufferi[j + AspectSettings.DisposeTreeNode(71042)] = r;
                                    byteBufferi[j + AspectSettings.DisposeTreeNode(71046)] = g;
                                    byteBufferi[j + AspectSettings.DisposeTreeNode(71050)] = temp;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Same threshold and weighted mix as the byte branch, but the components are
                // unpacked from one int by shifting and truncating to byte, then repacked by
                // shifted addition.
                if (ListConfig)
                {
                    byte a, r, g, b;
                    int temp1;
                    int[][] intBuffer = AllocateDockingPane as int[][];
                    for (int i = AspectSettings.DisposeTreeNode(71062); i < intBuffer.Length; i += AspectSettings.DisposeTreeNode(71134))
                    {
                        int[] intBufferi = intBuffer[i];
                        for (int j = AspectSettings.DisposeTreeNode(71066); j < intBufferi.Length; j += AspectSettings.DisposeTreeNode(71130))
                        {
                            a = (byte)(intBufferi[j] >> AspectSettings.DisposeTreeNode(71070));
                            if (a < AspectSettings.DisposeTreeNode(71074))
                            {
                                if (a == AspectSettings.DisposeTreeNode(71078))
                                {
                                    // Keeps the bits selected by a looked-up mask and adds a
                                    // constant in place of the rest of the element.
                                    intBufferi[j] = AspectSettings.DisposeTreeNode(71082) + (intBufferi[j] & AspectSettings.DisposeTreeNode(71086));
                                }
                                else
                                {
                                    r = (byte)(intBufferi[j] >> AspectSettings.DisposeTreeNode(71090));
                                    g = (byte)(intBufferi[j] >> AspectSettings.DisposeTreeNode(71094));
                                    b = (byte)intBufferi[j];
                                    temp1 = (AspectSettings.DisposeTreeNode(71098) - a) * AspectSettings.DisposeTreeNode(71102);
                                    r = (byte)((a * r + temp1) >> AspectSettings.DisposeTreeNode(71106));
                                    g = (byte)((a * g + temp1) >> AspectSettings.DisposeTreeNode(71110));
                                    b = (byte)((a * b + temp1) >> AspectSettings.DisposeTreeNode(71114));
                                    intBufferi[j] = AspectSettings.DisposeTreeNode(71118) + (r << AspectSettings.DisposeTreeNode(71122)) + (g << AspectSettings.DisposeTreeNode(71126)) + b;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the row count is below keywordsToken, returns the flag stored in a looked-up value.
        /// Otherwise it tests whether the length of the looked-up row is below e * line, and
        /// compares that 0/1 result with another looked-up value.
        /// </summary>
        internal override bool ResolveStub(int e, int keywordsToken)
        {
            T[][] distributorView = this.AllocateDockingPane;
            return (distributorView.Length < keywordsToken) ? AspectSettings.DisposeTreeNode(71146) != 0 : ((distributorView[AspectSettings.DisposeTreeNode(71138)].Length < (e * line)) ? 1 : 0) == AspectSettings.DisposeTreeNode(71142);
        }

        /// <summary>
        /// Builds a new collection sized from the arguments (addressPosition columns, outputCache
        /// rows). Only when parentValues is true does it copy the matching region from this one.
        /// Otherwise the new storage keeps whatever AllocateProject put in it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override TreeNodeAttribute TogglePciture(int e, int keywordsToken, int addressPosition, int outputCache, bool parentValues)
        {
            PluginCollection<T> newCollection = new PluginCollection<T>(e, keywordsToken, addressPosition, outputCache);
            if (parentValues)
            {
                if (typeof(T) == typeof(byte))
                {
                    byte[][] byteBufferCurrent = AllocateDockingPane as byte[][];
                    byte[][] byteBufferNew = newCollection.AllocateDockingPane as byte[][];
                    for (int i = AspectSettings.DisposeTreeNode(71150); i < outputCache; i += AspectSettings.DisposeTreeNode(71166))
                    {
                        // Positions are taken relative to urlCache. With urlCache.keywordsToken =
                        // 10 and keywordsToken = 12, row i of the new collection comes from source
                        // row i + 2. The column offset (e - urlCache.nextValues) and the count
                        // addressPosition are both scaled by the per-element byte stride.
                        Array.Copy(byteBufferCurrent[keywordsToken - urlCache.keywordsToken + i], (e - urlCache.nextValues) * AspectSettings.DisposeTreeNode(71154), byteBufferNew[i], AspectSettings.DisposeTreeNode(71158), addressPosition * AspectSettings.DisposeTreeNode(71162));
                    }
                }
                else
                {
                    int[][] intBufferCurrent = AllocateDockingPane as int[][];
                    int[][] intBufferNew = newCollection.AllocateDockingPane as int[][];
                    for (int i = AspectSettings.DisposeTreeNode(71170); i < outputCache; i += AspectSettings.DisposeTreeNode(71178))
                    {
                        Array.Copy(intBufferCurrent[keywordsToken - urlCache.keywordsToken + i], e - urlCache.nextValues, intBufferNew[i], AspectSettings.DisposeTreeNode(71174), addressPosition);
                    }
                }
            }

            return newCollection;
        }

        /// <summary>
        /// Only int storage is supported. It creates a ProjectLayout of the same dimensions and
        /// fills each byte element from the packed int at the same row and column.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override SolutionAttribute DisableDatabase(bool e)
        {
            if (typeof(T) == typeof(int))
            {
                ProjectLayout newMap = new ProjectLayout(ChangePciture, EditXmlFile, ViewSymbol, OrderFunction);
                byte[][] byteBuffer = newMap.AllocateDockingPane;
                int[][] intBuffer = AllocateDockingPane as int[][];
                if (e)
                {
                    for (int i = AspectSettings.DisposeTreeNode(71182); i < outputPosition; i += AspectSettings.DisposeTreeNode(71218))
                    {
                        for (int j = AspectSettings.DisposeTreeNode(71186); j < parentPath; j += AspectSettings.DisposeTreeNode(71214))
                        {
                            // When e is true, three masked fields of the packed int are added and
                            // divided by a looked-up divisor. Integer division truncates before
                            // the cast to byte.
                            byteBuffer[i][j] = (byte)(((intBuffer[i][j] >> AspectSettings.DisposeTreeNode(71190) & AspectSettings.DisposeTreeNode(71194)) + (intBuffer[i][j] >> AspectSettings.DisposeTreeNode(71198) & AspectSettings.DisposeTreeNode(71202)) + (intBuffer[i][j] & AspectSettings.DisposeTreeNode(71206))) / AspectSettings.DisposeTreeNode(71210));
                        }
                    }
                }
                else
                {
                    for (int i = AspectSettings.DisposeTreeNode(71222); i < outputPosition; i += AspectSettings.DisposeTreeNode(71242))
                    {
                        for (int j = AspectSettings.DisposeTreeNode(71226); j < parentPath; j += AspectSettings.DisposeTreeNode(71238))
                        {
                            // When e is false, only one field is kept: it is shifted down and
                            // masked.
                            byteBuffer[i][j] = (byte)((intBuffer[i][j] >> AspectSettings.DisposeTreeNode(71230)) & AspectSettings.DisposeTreeNode(71234));
                        }
                    }
                }

                return newMap;
            }
            else
            {
                // Any T other than int, including byte, ends here.
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Writes outputPosition rows to the stream, each parentPath times a stride bytes long. For
        /// every row it records the start position and the byte count written, so each row can be
        /// located later.
        /// </summary>
        internal override void OrderAssembly(System.IO.Stream e, int[] keywordsToken, int[] addressPosition)
        {
            int widthyDepth = parentPath * AspectSettings.DisposeTreeNode(71246);
            byte temp;
            byte[] byteRow = new byte[widthyDepth];
            if (typeof(T) == typeof(byte))
            {
                byte[][] byteBuffer = AllocateDockingPane as byte[][];
                for (int y = AspectSettings.DisposeTreeNode(71250); y < outputPosition; y += AspectSettings.DisposeTreeNode(71298))
                {
                    // The row is copied into one reusable buffer and reordered there, so the
                    // stored data is not changed by export. The byte branch rotates four positions
                    // per group, while the int branch below swaps two bytes.
                    Buffer.BlockCopy(byteBuffer[y], AspectSettings.DisposeTreeNode(71254), byteRow, AspectSettings.DisposeTreeNode(71258), widthyDepth);
                    for (int x = AspectSettings.DisposeTreeNode(71262); x < widthyDepth; x += AspectSettings.DisposeTreeNode(71290))
                    {
                        temp = byteRow[x];
                        byteRow[x] = byteRow[x + AspectSettings.DisposeTreeNode(71266)];
                        byteRow[x + AspectSettings.DisposeTreeNode(71270)] = byteRow[x + AspectSettings.DisposeTreeNode(71274)];
                        byteRow[x + AspectSettings.DisposeTreeNode(71278)] = byteRow[x + AspectSettings.DisposeTreeNode(71282)];
                        byteRow[x + AspectSettings.DisposeTreeNode(71286)] = temp;
                    }

                    // The position is taken before Write. If the stream is at 100 and widthyDepth
                    // is 40, this row is recorded as (100, 40), and the next row starts at 140 on
                    // a stream whose position advances with writes.
                    keywordsToken[y] = (int)e.Position;
                    e.Write(byteRow, AspectSettings.DisposeTreeNode(71294), widthyDepth);
                    addressPosition[y] = widthyDepth;
                }
            }
            else
            {
                int[][] intBuffer = AllocateDockingPane as int[][];
                for (int y = AspectSettings.DisposeTreeNode(71302); y < outputPosition; y += AspectSettings.DisposeTreeNode(71334))
                {
                    Buffer.BlockCopy(intBuffer[y], AspectSettings.DisposeTreeNode(71306), byteRow, AspectSettings.DisposeTreeNode(71310), widthyDepth);
                    for (int x = AspectSettings.DisposeTreeNode(71314); x < byteRow.Length; x += AspectSettings.DisposeTreeNode(71326))
                    {
                        temp = byteRow[x + AspectSettings.DisposeTreeNode(71318)];
                        byteRow[x + AspectSettings.DisposeTreeNode(71322)] = byteRow[x];
                        byteRow[x] = temp;
                    }

                    keywordsToken[y] = (int)e.Position;
                    e.Write(byteRow, AspectSettings.DisposeTreeNode(71330), widthyDepth);
                    addressPosition[y] = widthyDepth;
                }
            }
        }

        /// <summary>
        /// Copies row e into the caller's buffer at offset addressPosition, then reorders each
        /// group in place inside that buffer. The row byte size comes from urlCache.DetachView, not
        /// from this collection's own width, so the caller's buffer must hold rowSize bytes from
        /// that offset.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void IncreaseComponent(int e, byte[] keywordsToken, int addressPosition, int outputCache)
        {
            int rowSize = urlCache.DetachView * AspectSettings.DisposeTreeNode(71338);
            byte temp;
            if (typeof(T) == typeof(byte))
            {
                byte[][] byteBuffer = AllocateDockingPane as byte[][];
                Buffer.BlockCopy(byteBuffer[e], AspectSettings.DisposeTreeNode(71342), keywordsToken, addressPosition, rowSize);
                for (int x = addressPosition; x < rowSize + addressPosition; x += AspectSettings.DisposeTreeNode(71370))
                {
                    temp = keywordsToken[x];
                    keywordsToken[x] = keywordsToken[x + AspectSettings.DisposeTreeNode(71346)];
                    keywordsToken[x + AspectSettings.DisposeTreeNode(71350)] = keywordsToken[x + AspectSettings.DisposeTreeNode(71354)];
                    keywordsToken[x + AspectSettings.DisposeTreeNode(71358)] = keywordsToken[x + AspectSettings.DisposeTreeNode(71362)];
                    keywordsToken[x + AspectSettings.DisposeTreeNode(71366)] = temp;
                }
            }
            else
            {
                int[][] intBuffer = AllocateDockingPane as int[][];
                Buffer.BlockCopy(intBuffer[e], AspectSettings.DisposeTreeNode(71374), keywordsToken, addressPosition, rowSize);
                for (int x = addressPosition; x < rowSize + addressPosition; x += AspectSettings.DisposeTreeNode(71386))
                {
                    temp = keywordsToken[x + AspectSettings.DisposeTreeNode(71378)];
                    keywordsToken[x + AspectSettings.DisposeTreeNode(71382)] = keywordsToken[x];
                    keywordsToken[x] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Flat storage variant: it holds one T[] through a backing object in valuesDisposed, a
    /// ResourceScope for byte and a DomainDictionary for int. Storage, sizing, flags and stubs are
    /// delegated to that object, while the export methods below read the array directly.
    /// </summary>
    public class ActivatorProvider<T> : TreeNodeAttribute where T : struct
    {
        /// <summary>
        /// Cached reference to the backing object's array, typed as object so that
        /// AllocateDockingPane can return it as T[] for either element type.
        /// </summary>
        private object nextValues;

        public ActivatorProvider(int nextValues, int keywordsToken) : this(AspectSettings.DisposeTreeNode(71566), AspectSettings.DisposeTreeNode(71570), nextValues, keywordsToken)
        {
        }

        public ActivatorProvider() : this(AspectSettings.DisposeTreeNode(71574), AspectSettings.DisposeTreeNode(71578), AspectSettings.DisposeTreeNode(71582), AspectSettings.DisposeTreeNode(71586))
        {
        }

        internal ActivatorProvider(int nextValues, int keywordsToken, int addressPosition, int outputCache) : this(null, nextValues, keywordsToken, addressPosition, outputCache)
        {
        }

        /// <summary>
        /// Picks the backing type from T and passes the same arguments to it, then caches that
        /// object's array. lastHandler and variableLength are copied from the backing object, and
        /// parentPath and outputPosition are taken from the last two size arguments.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ActivatorProvider(T[] nextValues, int keywordsToken, int addressPosition, int outputCache, int parentValues)
        {
            rootAddress = AspectSettings.DisposeTreeNode(71590) != 0;
            if (typeof(T) == typeof(byte))
            {
                byte[] byteBuffer = nextValues as byte[];
                valuesDisposed = new ResourceScope(byteBuffer, keywordsToken, addressPosition, outputCache, parentValues);
                this.nextValues = (valuesDisposed as ResourceScope).AllocateDockingPane;
            }
            else if (typeof(T) == typeof(int))
            {
                int[] intBuffer = nextValues as int[];
                valuesDisposed = new DomainDictionary(intBuffer, keywordsToken, addressPosition, outputCache, parentValues);
                this.nextValues = (valuesDisposed as DomainDictionary).AllocateDockingPane;
            }
            else
            {
                // Element types other than byte and int are rejected before any backing object
                // exists.
                throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(347421));
            }

            lastHandler = valuesDisposed.CheckAssembly;
            variableLength = valuesDisposed.UncheckEditor;
            parentPath = outputCache;
            outputPosition = parentValues;
        }

        public T[] AllocateDockingPane
        {
            get { return nextValues as T[]; }
        }

        internal override bool ListConfig
        {
            get { return valuesDisposed.ListConfig; }
            set { valuesDisposed.ListConfig = value; }
        }

        /// <summary>
        /// Records the new sizes, lets the backing object reallocate, and then refreshes the cached
        /// array. Without the refresh, AllocateDockingPane would still return the old array after
        /// resizing.
        /// </summary>
        internal override void AllocateProject(int nextValues, int keywordsToken, int addressPosition, int outputCache)
        {
            parentPath = addressPosition;
            outputPosition = outputCache;
            valuesDisposed.AllocateProject(nextValues, keywordsToken, addressPosition, outputCache);
            if (typeof(T) == typeof(byte))
            {
                this.nextValues = (valuesDisposed as ResourceScope).AllocateDockingPane;
            }
            else if (typeof(T) == typeof(int))
            {
                this.nextValues = (valuesDisposed as DomainDictionary).AllocateDockingPane;
            }
        }

        /// <summary>
        /// Both this and ResolveStub answer entirely from the backing object, so they match the
        /// flat storage rather than any jagged layout.
        /// </summary>
        internal override VectorStream AddEditor()
        {
            return valuesDisposed.AddEditor();
        }

        internal override bool ResolveStub(int nextValues, int keywordsToken)
        {
            return valuesDisposed.ResolveStub(nextValues, keywordsToken);
        }

        /// <summary>
        /// Writes urlCache.AllocateQueue rows, each urlCache.DetachView times a stride bytes long,
        /// reusing one buffer. Unlike the jagged variant, it does not record row positions or
        /// lengths.
        /// </summary>
        internal override void OrderAssembly(System.IO.Stream nextValues, int[] keywordsToken, int[] addressPosition)
        {
            int height = urlCache.DetachView;
            int length = urlCache.AllocateQueue;
            int rowSize = height * AspectSettings.DisposeTreeNode(71438);
            byte temp;
            byte[] data = new byte[rowSize];
            if (typeof(T) == typeof(byte))
            {
                byte[] byteBuffer = AllocateDockingPane as byte[];
                for (int i = AspectSettings.DisposeTreeNode(71442); i < length; i += AspectSettings.DisposeTreeNode(71470))
                {
                    // BlockCopy offsets are in bytes, so i * rowSize selects row i whether the
                    // array holds bytes or ints. Here the byte branch swaps two bytes per group
                    // and the int branch rotates four.
                    System.Buffer.BlockCopy(byteBuffer, i * rowSize, data, AspectSettings.DisposeTreeNode(71446), rowSize);
                    for (int j = AspectSettings.DisposeTreeNode(71450); j < data.Length; j += AspectSettings.DisposeTreeNode(71462))
                    {
                        temp = data[j + AspectSettings.DisposeTreeNode(71454)];
                        data[j + AspectSettings.DisposeTreeNode(71458)] = data[j];
                        data[j] = temp;
                    }

                    nextValues.Write(data, AspectSettings.DisposeTreeNode(71466), rowSize);
                }
            }
            else
            {
                int[] intBuffer = AllocateDockingPane as int[];
                for (int i = AspectSettings.DisposeTreeNode(71474); i < length; i += AspectSettings.DisposeTreeNode(71518))
                {
                    System.Buffer.BlockCopy(intBuffer, i * rowSize, data, AspectSettings.DisposeTreeNode(71478), rowSize);
                    for (int j = AspectSettings.DisposeTreeNode(71482); j < data.Length; j += AspectSettings.DisposeTreeNode(71510))
                    {
                        temp = data[j];
                        data[j] = data[j + AspectSettings.DisposeTreeNode(71486)];
                        data[j + AspectSettings.DisposeTreeNode(71490)] = data[j + AspectSettings.DisposeTreeNode(71494)];
                        data[j + AspectSettings.DisposeTreeNode(71498)] = data[j + AspectSettings.DisposeTreeNode(71502)];
                        data[j + AspectSettings.DisposeTreeNode(71506)] = temp;
                    }

                    nextValues.Write(data, AspectSettings.DisposeTreeNode(71514), rowSize);
                }
            }
        }

        /// <summary>
        /// Copies row nextValues of the flat array into the caller's buffer at addressPosition and
        /// reorders it in place there, using the same row size rule and per-type permutation as
        /// OrderAssembly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void IncreaseComponent(int nextValues, byte[] keywordsToken, int addressPosition, int outputCache)
        {
            int rowSize = urlCache.DetachView * AspectSettings.DisposeTreeNode(71522);
            byte temp;
            if (typeof(T) == typeof(byte))
            {
                byte[] intBuffer = AllocateDockingPane as byte[];
                // The source offset nextValues * rowSize is in bytes, so the destination needs
                // rowSize free bytes from addressPosition onward, or BlockCopy throws.
                System.Buffer.BlockCopy(intBuffer, nextValues * rowSize, keywordsToken, addressPosition, rowSize);
                for (int i = addressPosition; i < rowSize + addressPosition; i += AspectSettings.DisposeTreeNode(71534))
                {
                    temp = keywordsToken[i + AspectSettings.DisposeTreeNode(71526)];
                    keywordsToken[i + AspectSettings.DisposeTreeNode(71530)] = keywordsToken[i];
                    keywordsToken[i] = temp;
                }
            }
            else
            {
                int[] intBuffer = AllocateDockingPane as int[];
                System.Buffer.BlockCopy(intBuffer, nextValues * rowSize, keywordsToken, addressPosition, rowSize);
                for (int i = addressPosition; i < rowSize + addressPosition; i += AspectSettings.DisposeTreeNode(71562))
                {
                    temp = keywordsToken[i];
                    keywordsToken[i] = keywordsToken[i + AspectSettings.DisposeTreeNode(71538)];
                    keywordsToken[i + AspectSettings.DisposeTreeNode(71542)] = keywordsToken[i + AspectSettings.DisposeTreeNode(71546)];
                    keywordsToken[i + AspectSettings.DisposeTreeNode(71550)] = keywordsToken[i + AspectSettings.DisposeTreeNode(71554)];
                    keywordsToken[i + AspectSettings.DisposeTreeNode(71558)] = temp;
                }
            }
        }
    }
}
