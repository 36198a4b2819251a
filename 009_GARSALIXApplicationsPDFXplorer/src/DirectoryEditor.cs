/*
 * Stores a grid of byte or int elements as one array per row, inherited as DisableQueue, and picks
 * each operation's branch by comparing wrapperSet with byte, so every other type takes the int
 * branch. All constructors chain to the five-argument one. That constructor passes an optional
 * existing buffer to the base and allocates through DisconnectBitmap only when none is given, so
 * later calls assume DisableQueue is set. The remaining members fill, reorder and blend elements
 * in place, copy a sub-grid into a new instance, convert int data to a byte grid, and copy rows
 * out with their bytes reordered.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Provides a 2-D arrays of unsigned integers.
    /// </summary>
    /// <typeparam name="wrapperSet">The type of unsigned integers to use.</typeparam>
    public class DirectoryEditor<wrapperSet> : RegistrySite<wrapperSet> where wrapperSet : struct
    {
        /// <summary>
        /// Initializes a new instance of DirectoryEditor.
        /// </summary>
        public DirectoryEditor(int e, int colorInitialized) : this(FileStream.ProcessOutline(61949), FileStream.ProcessOutline(61953), e, colorInitialized) { }

        /// <summary>
        /// Initializes a new instance of DirectoryEditor.
        /// </summary>
        public DirectoryEditor() : this(FileStream.ProcessOutline(61957), FileStream.ProcessOutline(61961), FileStream.ProcessOutline(61965), FileStream.ProcessOutline(61969)) { }

        /// <summary>
        /// Initializes a new instance of DirectoryEditor.
        /// </summary>
        internal DirectoryEditor(int e, int colorInitialized, int childCaption, int idInstance)
            : this(null, e, colorInitialized, childCaption, idInstance)
        {
        }

        /// <summary>
        /// Initializes a new instance of DirectoryEditor and uses an existing buffer for the array elements.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal DirectoryEditor(wrapperSet[][] e, int colorInitialized, int childCaption, int idInstance, int currentCategory)
            : base(e, colorInitialized, childCaption, idInstance, currentCategory)
        {
            // outputInitialized and currentColor differ between byte and all other types;
            // DisableDisk multiplies a column count by currentColor when checking a row's length.
            if (typeof(wrapperSet) == typeof(byte)) { outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(61973); currentColor = FileStream.ProcessOutline(61977); }
            else { outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(61981); currentColor = FileStream.ProcessOutline(61985); }

            // A supplied buffer is kept as given; only the null case allocates fresh storage from
            // the four size arguments.
            if (e == null) DisconnectBitmap(colorInitialized, childCaption, idInstance, currentCategory);
            outputHandle = FileStream.ProcessOutline(61989) != 0;
            propStoreCount = FileStream.ProcessOutline(61993);
        }

        /// <summary>
        /// Adds nothing to the base allocation; the five-argument constructor reaches it only when
        /// no buffer was passed.
        /// </summary>
        internal override void DisconnectBitmap(int e, int colorInitialized, int childCaption, int idInstance)
        {
            base.DisconnectBitmap(e, colorInitialized, childCaption, idInstance);
        }

        /// <summary>
        /// Writes the same four values into every element. The byte branch stores e,
        /// colorInitialized, childCaption and idInstance at four offsets inside each group of
        /// bytes. The int branch packs them once into v and stores that int in every slot.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void UnregisterForm(byte e, byte colorInitialized, byte childCaption, byte idInstance)
        {
            if (typeof(wrapperSet) == typeof(byte))
            {
                byte[][] vAttr = DisableQueue as byte[][];
                // Each inner loop stops at its own row's Length, so rows are walked independently.
                for (int i = FileStream.ProcessOutline(61437); i < vAttr.Length; i += FileStream.ProcessOutline(61461))
                {
                    byte[] vAttr_i = vAttr[i];
                    for (int j = FileStream.ProcessOutline(61441); j < vAttr_i.Length; j += FileStream.ProcessOutline(61457))
                    {
                        vAttr_i[j] = e;
                        vAttr_i[j + FileStream.ProcessOutline(61445)] = colorInitialized;
                        vAttr_i[j + FileStream.ProcessOutline(61449)] = childCaption;
                        vAttr_i[j + FileStream.ProcessOutline(61453)] = idInstance;
                    }
                }

                return;
            }
            else
            {
                // childCaption sits unshifted in the low bits while the other three are shifted
                // up; the parts are joined with +, so each field has to fit below the next field's
                // shift to stay separate.
                int v = (idInstance << FileStream.ProcessOutline(61465)) + (e << FileStream.ProcessOutline(61469)) + (colorInitialized << FileStream.ProcessOutline(61473)) + childCaption;
                int[][] vAttr = DisableQueue as int[][];
                for (int i = FileStream.ProcessOutline(61477); i < vAttr.Length; i += FileStream.ProcessOutline(61489))
                {
                    int[] vAttr_i = vAttr[i];
                    for (int j = FileStream.ProcessOutline(61481); j < vAttr_i.Length; j += FileStream.ProcessOutline(61485))
                    {
                        vAttr_i[j] = v;
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Works in place. For byte data it first rotates the bytes within each group, then blends
        /// each group by its first byte when UnregisterLine is set. For int data nothing is
        /// reordered, and only the blend runs, reading a from the shifted high bits.
        /// </summary>
        internal override void ReplaceWindow()
        {
            if (typeof(wrapperSet) == typeof(byte))
            {
                byte temp;
                byte[][] vAttr = DisableQueue as byte[][];
                for (int i = FileStream.ProcessOutline(61493); i < vAttr.Length; i += FileStream.ProcessOutline(61529))
                {
                    byte[] vAttr_i = vAttr[i];
                    for (int j = FileStream.ProcessOutline(61497); j < vAttr_i.Length; j += FileStream.ProcessOutline(61525))
                    {
                        // Saves one byte in temp, shifts three others along, and puts the saved
                        // byte at position j. The blend loop below reads a from position j, so it
                        // relies on this rotation having run first.
                        temp = vAttr_i[j + FileStream.ProcessOutline(61501)]; vAttr_i[j + FileStream.ProcessOutline(61505)] = vAttr_i[j + FileStream.ProcessOutline(61509)]; vAttr_i[j + FileStream.ProcessOutline(61513)] = vAttr_i[j + FileStream.ProcessOutline(61517)]; vAttr_i[j + FileStream.ProcessOutline(61521)] = vAttr_i[j]; vAttr_i[j] = temp;
                    }
                }

                if (UnregisterLine)
                {
                    byte a;
                    byte b, g;
                    int aInv;
                    for (int i = FileStream.ProcessOutline(61533); i < vAttr.Length; i += FileStream.ProcessOutline(61617))
                    {
                        byte[] vAttr_i = vAttr[i];
                        for (int j = FileStream.ProcessOutline(61537); j < vAttr_i.Length; j += FileStream.ProcessOutline(61613))
                        {
                            a = vAttr_i[j]; if (a >= FileStream.ProcessOutline(61541)) continue;

                            // One chained assignment gives all four bytes of the group a fixed
                            // value and skips the arithmetic.
                            if (a == FileStream.ProcessOutline(61545)) { vAttr_i[j + FileStream.ProcessOutline(61557)] = vAttr_i[j + FileStream.ProcessOutline(61553)] = vAttr_i[j + FileStream.ProcessOutline(61549)] = vAttr_i[j] = (byte)FileStream.ProcessOutline(61561); continue; }
                            b = vAttr_i[j + FileStream.ProcessOutline(61565)];
                            g = vAttr_i[j + FileStream.ProcessOutline(61569)];
                            temp = vAttr_i[j + FileStream.ProcessOutline(61573)];
                            // aInv is computed once per element and shared by the three channels;
                            // its factor, a constant minus a, grows as a falls.
                            aInv = (FileStream.ProcessOutline(61577) - a) * FileStream.ProcessOutline(61581);
                            // Each channel becomes a times the channel plus aInv, shifted down;
                            // the byte cast keeps only the low eight bits.
                            b = (byte)((a * b + aInv) >> FileStream.ProcessOutline(61585));
                            g = (byte)((a * g + aInv) >> FileStream.ProcessOutline(61589));
                            temp = (byte)((a * temp + aInv) >> FileStream.ProcessOutline(61593));
                            // The first byte gets a fixed value, and the three blended results
                            // fill the other positions of the group.
                            vAttr_i[j] = (byte)FileStream.ProcessOutline(61597);
                            vAttr_i[j + FileStream.ProcessOutline(61601)] = b;
                            vAttr_i[j + FileStream.ProcessOutline(61605)] = g;
                            vAttr_i[j + FileStream.ProcessOutline(61609)] = temp;
                        }
                    }
                }
                return;
            }
            else
            {
                if (UnregisterLine)
                {
                    byte a, r, g, b;
                    int aInv;
                    int[][] vAttr = DisableQueue as int[][];
                    for (int i = FileStream.ProcessOutline(61621); i < vAttr.Length; i += FileStream.ProcessOutline(61693))
                    {
                        int[] vAttr_i = vAttr[i];
                        for (int j = FileStream.ProcessOutline(61625); j < vAttr_i.Length; j += FileStream.ProcessOutline(61689))
                        {
                            // The int is shifted right and the byte cast keeps the low eight bits
                            // of what remains as a.
                            a = (byte)(vAttr_i[j] >> FileStream.ProcessOutline(61629)); if (a >= FileStream.ProcessOutline(61633)) continue;

                            // Keeps the masked bits of the element and adds a fixed value in place
                            // of the rest.
                            if (a == FileStream.ProcessOutline(61637)) { vAttr_i[j] = FileStream.ProcessOutline(61641) + (vAttr_i[j] & FileStream.ProcessOutline(61645)); continue; }
                            r = (byte)(vAttr_i[j] >> FileStream.ProcessOutline(61649));
                            g = (byte)(vAttr_i[j] >> FileStream.ProcessOutline(61653));
                            b = (byte)(vAttr_i[j]);
                            aInv = (FileStream.ProcessOutline(61657) - a) * FileStream.ProcessOutline(61661);
                            r = (byte)((a * r + aInv) >> FileStream.ProcessOutline(61665));
                            g = (byte)((a * g + aInv) >> FileStream.ProcessOutline(61669));
                            b = (byte)((a * b + aInv) >> FileStream.ProcessOutline(61673));
                            // Rebuilds the element from a fixed value plus r and g shifted into
                            // place and b in the low bits, joined with +.
                            vAttr_i[j] = FileStream.ProcessOutline(61677) + (r << FileStream.ProcessOutline(61681)) + (g << FileStream.ProcessOutline(61685)) + b;
                        }
                    }
                }
                return;
            }
        }

        /// <summary>
        /// When the grid has fewer rows than colorInitialized, the answer is a fixed value.
        /// Otherwise it tests whether the row at a fixed index is shorter than e * currentColor and
        /// compares that 1 or 0 with a constant. Example: with 3 rows and colorInitialized 5, 3
        /// &lt; 5 picks the fixed value and no row is read.
        /// </summary>
        internal override bool DisableDisk(int e, int colorInitialized)
        {
            wrapperSet[][] vAttr = DisableQueue;
            return ((vAttr.Length) < colorInitialized) ? FileStream.ProcessOutline(61705) != 0 : (vAttr[FileStream.ProcessOutline(61697)].Length < e * currentColor ? 1 : 0) == FileStream.ProcessOutline(61701);
        }

        /// <summary>
        /// Builds a new instance sized by the four ints and fills it from this grid only when
        /// currentCategory is true. Source coordinates subtract syncObjectEnabled's fields: with
        /// colorInitialized 10 and syncObjectEnabled.colorInitialized 4, destination row i reads
        /// source row 6 + i, for idInstance rows.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int e, int colorInitialized, int childCaption, int idInstance, bool currentCategory)
        {
            DirectoryEditor<wrapperSet> vAttr = new DirectoryEditor<wrapperSet>(e, colorInitialized, childCaption, idInstance);

            if (currentCategory)
            {
                if (typeof(wrapperSet) == typeof(byte))
                {
                    byte[][] vAttr_data = DisableQueue as byte[][];
                    byte[][] vAttr_data_ret = vAttr.DisableQueue as byte[][];
                    // In the byte branch, the column offset and the copy length are multiplied by
                    // fixed factors; the int branch copies childCaption whole ints with no factor.
                    for (int i = FileStream.ProcessOutline(61709); i < idInstance; i += FileStream.ProcessOutline(61725))
                        Array.Copy(vAttr_data[colorInitialized - syncObjectEnabled.colorInitialized + i], (e - syncObjectEnabled.wrapperSet) * FileStream.ProcessOutline(61713), vAttr_data_ret[i], FileStream.ProcessOutline(61717), childCaption * FileStream.ProcessOutline(61721));
                }
                else
                {
                    int[][] vAttr_data = DisableQueue as int[][];
                    int[][] vAttr_data_ret = vAttr.DisableQueue as int[][];
                    for (int i = FileStream.ProcessOutline(61729); i < idInstance; i += FileStream.ProcessOutline(61737))
                        Array.Copy(vAttr_data[colorInitialized - syncObjectEnabled.colorInitialized + i], e - syncObjectEnabled.wrapperSet, vAttr_data_ret[i], FileStream.ProcessOutline(61733), childCaption);
                }
            }

            return vAttr;
        }

        /// <summary>
        /// Only int data is converted; every other type throws NotSupportedException. The new
        /// AspectType's byte grid is filled over managerID rows and rootName columns.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override DeviceProvider DisposeOptions(bool e)
        {
            if (typeof(wrapperSet) == typeof(int))
            {
                // Its sizes come from ClearOptions, OrderAssembly, DetachBookmark and DeployFile,
                // which must cover the managerID by rootName range indexed below.
                AspectType vAttr = new AspectType(ClearOptions, OrderAssembly, DetachBookmark, DeployFile);
                byte[][] vAttr_data = vAttr.DisableQueue;
                int[][] data = DisableQueue as int[][];

                // Shift binds tighter than & in C#, so each part is (data >> shift) & mask. When e
                // is true, three parts are summed and integer-divided by one constant, dropping
                // any remainder. When e is false, one part is kept alone.
                if (e)
                    for (int j = FileStream.ProcessOutline(61741); j < managerID; j += FileStream.ProcessOutline(61777))
                        for (int i = FileStream.ProcessOutline(61745); i < rootName; i += FileStream.ProcessOutline(61773))
                            vAttr_data[j][i] = (byte)(((data[j][i] >> FileStream.ProcessOutline(61749) & FileStream.ProcessOutline(61753)) + (data[j][i] >> FileStream.ProcessOutline(61757) & FileStream.ProcessOutline(61761)) + (data[j][i] & FileStream.ProcessOutline(61765))) / FileStream.ProcessOutline(61769));
                else
                    for (int j = FileStream.ProcessOutline(61781); j < managerID; j += FileStream.ProcessOutline(61801))
                        for (int i = FileStream.ProcessOutline(61785); i < rootName; i += FileStream.ProcessOutline(61797))
                            vAttr_data[j][i] = (byte)(data[j][i] >> FileStream.ProcessOutline(61789) & FileStream.ProcessOutline(61793));

                return vAttr;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes each of managerID rows to the stream as stride bytes through one reused buffer.
        /// For each row it records the position before the write in colorInitialized and the byte
        /// count in childCaption, so both arrays need managerID entries. With rootName 100 and a
        /// fixed factor k, every row writes 100k bytes.
        /// </summary>
        internal override void ReducePath(System.IO.Stream e, int[] colorInitialized, int[] childCaption)
        {
            int i, row;
            int stride = rootName * FileStream.ProcessOutline(61805);
            byte temp;
            byte[] buffer = new byte[stride];

            if (typeof(wrapperSet) == typeof(byte))
            {
                byte[][] vAttr = DisableQueue as byte[][];
                for (row = FileStream.ProcessOutline(61809); row < managerID; row += FileStream.ProcessOutline(61857))
                {
                    // BlockCopy counts bytes, so the same stride serves byte and int rows, and
                    // only the copy is reordered, leaving DisableQueue unchanged.
                    System.Buffer.BlockCopy(vAttr[row], FileStream.ProcessOutline(61813), buffer, FileStream.ProcessOutline(61817), stride);

                    for (i = FileStream.ProcessOutline(61821); i < stride; i += FileStream.ProcessOutline(61849))
                    {
                        temp = buffer[i]; buffer[i] = buffer[i + FileStream.ProcessOutline(61825)]; buffer[i + FileStream.ProcessOutline(61829)] = buffer[i + FileStream.ProcessOutline(61833)]; buffer[i + FileStream.ProcessOutline(61837)] = buffer[i + FileStream.ProcessOutline(61841)]; buffer[i + FileStream.ProcessOutline(61845)] = temp;
                    }

                    // Position is read before Write, so the recorded offset points at the row's
                    // first byte.
                    colorInitialized[row] = (int)e.Position; e.Write(buffer, FileStream.ProcessOutline(61853), stride); childCaption[row] = stride;
                }
            }
            else
            {
                int[][] vAttr = DisableQueue as int[][];
                for (row = FileStream.ProcessOutline(61861); row < managerID; row += FileStream.ProcessOutline(61893))
                {
                    System.Buffer.BlockCopy(vAttr[row], FileStream.ProcessOutline(61865), buffer, FileStream.ProcessOutline(61869), stride);

                    for (i = FileStream.ProcessOutline(61873); i < buffer.Length; i += FileStream.ProcessOutline(61885))
                    {
                        // Int rows get a two-byte swap per step instead of the rotation used for
                        // byte rows.
                        temp = buffer[i + FileStream.ProcessOutline(61877)]; buffer[i + FileStream.ProcessOutline(61881)] = buffer[i]; buffer[i] = temp;
                    }

                    colorInitialized[row] = (int)e.Position; e.Write(buffer, FileStream.ProcessOutline(61889), stride); childCaption[row] = stride;
                }
            }
        }

        /// <summary>
        /// Copies row e into colorInitialized from offset childCaption and reorders only that
        /// window, using the same kind of per-type byte moves as ReducePath. The length is
        /// syncObjectEnabled.AllocateStub times a fixed factor, not rootName.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void OpenPartition(int e, byte[] colorInitialized, int childCaption, int idInstance)
        {
            int vAttr_stride = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(61897);

            if (typeof(wrapperSet) == typeof(byte))
            {
                byte[][] vAttr_data = DisableQueue as byte[][];
                System.Buffer.BlockCopy(vAttr_data[e], FileStream.ProcessOutline(61901), colorInitialized, childCaption, vAttr_stride);
                byte temp;
                for (int i = childCaption; i < (vAttr_stride + childCaption); i += FileStream.ProcessOutline(61929))
                {
                    temp = colorInitialized[i]; colorInitialized[i] = colorInitialized[i + FileStream.ProcessOutline(61905)]; colorInitialized[i + FileStream.ProcessOutline(61909)] = colorInitialized[i + FileStream.ProcessOutline(61913)]; colorInitialized[i + FileStream.ProcessOutline(61917)] = colorInitialized[i + FileStream.ProcessOutline(61921)]; colorInitialized[i + FileStream.ProcessOutline(61925)] = temp;
                }
            }
            else
            {
                int[][] vAttr_data = DisableQueue as int[][];
                System.Buffer.BlockCopy(vAttr_data[e], FileStream.ProcessOutline(61933), colorInitialized, childCaption, vAttr_stride);
                byte temp;
                for (int i = childCaption; i < (vAttr_stride + childCaption); i += FileStream.ProcessOutline(61945))
                {
                    temp = colorInitialized[i + FileStream.ProcessOutline(61937)]; colorInitialized[i + FileStream.ProcessOutline(61941)] = colorInitialized[i]; colorInitialized[i] = temp;
                }
            }
        }
    }
}
