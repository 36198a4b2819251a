/*
 * Stores an image as a jagged array of rows exposed by DisableQueue. When TPixel is byte it is a
 * byte[][] with each pixel spread over several bytes; otherwise it is an int[][] with one packed
 * int per pixel. Many methods branch on typeof(TPixel) and repeat their work for both layouts. The
 * constructor sets format fields and, when no rows are passed in, allocates them through the base
 * DisconnectBitmap. The other methods fill, blend or repack pixels in place, copy regions into new
 * instances, derive a PartitionFactory, and write rows to a stream, recording each row's start
 * position and byte length in the caller's arrays.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// TPixel is only ever compared with byte, so every other struct type takes the int[][]
    /// branches and their casts.
    /// </summary>
    public class EditorTree<TPixel> : RegistrySite<TPixel> where TPixel : struct
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditorTree{TPixel}"/> class
        /// with the specified width and height.
        /// </summary>
        /// <param name="width">Width in pixels.</param>
        /// <param name="height">Height in pixels.</param>
        public EditorTree(int width, int height)
            : this(FileStream.ProcessOutline(65565), FileStream.ProcessOutline(65569), width, height)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorTree{TPixel}"/> class with
        /// the default size.
        /// </summary>
        public EditorTree()
            : this(FileStream.ProcessOutline(65573), FileStream.ProcessOutline(65577), FileStream.ProcessOutline(65581), FileStream.ProcessOutline(65585))
        {
        }

        /// <summary>
        /// Passing null rows makes the main constructor allocate fresh storage; ToggleCommand
        /// relies on this to get a target of the requested size.
        /// </summary>
        internal EditorTree(int x, int y, int width, int height)
            : this(null, x, y, width, height)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EditorTree(TPixel[][] rows, int x, int y, int width, int height)
            : base(rows, x, y, width, height)
        {
            // Format fields differ by layout; currentColor is the factor DisableDisk multiplies
            // width by when checking a row's length.
            if (typeof(TPixel) == typeof(byte))
            {
                outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(65589);
                currentColor = FileStream.ProcessOutline(65593);
            }
            else
            {
                outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(65597);
                currentColor = FileStream.ProcessOutline(65601);
            }
            // Only a null rows argument leads to allocation here, and it happens after the format
            // fields above are set; supplied rows go to the base constructor.
            if (rows == null)
            {
                DisconnectBitmap(x, y, width, height);
            }
            // Set last, for both layouts and whether or not rows were supplied.
            outputHandle = (FileStream.ProcessOutline(65605) != 0);
            propStoreCount = FileStream.ProcessOutline(65609);
        }

        internal override void DisconnectBitmap(int x, int y, int width, int height)
        {
            base.DisconnectBitmap(x, y, width, height);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void UnregisterForm(byte red, byte green, byte blue, byte alpha)
        {
            // In the byte layout all four channels, alpha included, are written at offsets inside
            // each pixel step of every row.
            if (typeof(TPixel) == typeof(byte))
            {
                byte[][] rows = this.DisableQueue as byte[][];
                for (int row = FileStream.ProcessOutline(64893); row < rows.Length; row += FileStream.ProcessOutline(64917))
                {
                    byte[] pixels = rows[row];
                    for (int i = FileStream.ProcessOutline(64897); i < pixels.Length; i += FileStream.ProcessOutline(64913))
                    {
                        pixels[i] = red;
                        pixels[i + FileStream.ProcessOutline(64901)] = green;
                        pixels[i + FileStream.ProcessOutline(64905)] = blue;
                        pixels[i + FileStream.ProcessOutline(64909)] = alpha;
                    }
                }
                return;
            }
            // In the int layout the four channels are packed once by shifting and adding, then
            // every element of every row is set to that single value.
            int value = (alpha << FileStream.ProcessOutline(64921)) + (red << FileStream.ProcessOutline(64925)) + (green << FileStream.ProcessOutline(64929)) + blue;
            int[][] intRows = this.DisableQueue as int[][];
            for (int row = FileStream.ProcessOutline(64933); row < intRows.Length; row += FileStream.ProcessOutline(64945))
            {
                int[] pixels = intRows[row];
                for (int i = FileStream.ProcessOutline(64937); i < pixels.Length; i += FileStream.ProcessOutline(64941))
                {
                    pixels[i] = value;
                }
            }
        }

        /// <summary>
        /// Byte rows change only when UnregisterLine is set; int rows are always rewritten, either
        /// blended and repacked or only repacked.
        /// </summary>
        internal override void ReplaceWindow()
        {
            if (typeof(TPixel) == typeof(byte))
            {
                if (UnregisterLine)
                {
                    byte red;
                    byte green;
                    byte blue;
                    byte alpha;
                    int background;
                    var rows = this.DisableQueue as byte[][];
                    for (int row = FileStream.ProcessOutline(64949); row < rows.Length; row += FileStream.ProcessOutline(65033))
                    {
                        var pixels = rows[row];
                        for (int i = FileStream.ProcessOutline(64953); i < pixels.Length; i += FileStream.ProcessOutline(65029))
                        {
                            alpha = pixels[i + FileStream.ProcessOutline(64957)];
                            // Pixels whose alpha is not below the threshold keep their bytes;
                            // lower ones are either filled with one fixed value in all four bytes
                            // or blended.
                            if (alpha < FileStream.ProcessOutline(64961))
                            {
                                if (alpha == FileStream.ProcessOutline(64965))
                                {
                                    byte value = (byte)FileStream.ProcessOutline(64981);
                                    pixels[i + FileStream.ProcessOutline(64977)] = value;
                                    pixels[i + FileStream.ProcessOutline(64973)] = value;
                                    pixels[i + FileStream.ProcessOutline(64969)] = value;
                                    pixels[i] = value;
                                }
                                else
                                {
                                    red = pixels[i];
                                    green = pixels[i + FileStream.ProcessOutline(64985)];
                                    blue = pixels[i + FileStream.ProcessOutline(64989)];
                                    // Each channel becomes (alpha × channel + background) shifted
                                    // right, where background is computed from alpha alone; the
                                    // alpha byte is then overwritten with a fixed value.
                                    background = (FileStream.ProcessOutline(64993) - alpha) * FileStream.ProcessOutline(64997);
                                    red = (byte)((alpha * red + background) >> FileStream.ProcessOutline(65001));
                                    green = (byte)((alpha * green + background) >> FileStream.ProcessOutline(65005));
                                    blue = (byte)((alpha * blue + background) >> FileStream.ProcessOutline(65009));
                                    pixels[i] = red;
                                    pixels[i + FileStream.ProcessOutline(65013)] = green;
                                    pixels[i + FileStream.ProcessOutline(65017)] = blue;
                                    pixels[i + FileStream.ProcessOutline(65021)] = (byte)FileStream.ProcessOutline(65025);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                byte red;
                byte green;
                byte blue;
                byte alpha;
                int background;
                // Unlike the byte branch, both int paths visit and rewrite every pixel, whatever
                // its alpha.
                var rows = this.DisableQueue as int[][];
                if (UnregisterLine)
                {
                    for (int row = FileStream.ProcessOutline(65037); row < rows.Length; row += FileStream.ProcessOutline(65121))
                    {
                        var pixels = rows[row];
                        for (int i = FileStream.ProcessOutline(65041); i < pixels.Length; i += FileStream.ProcessOutline(65117))
                        {
                            // Channels are unpacked with shift and mask; blue needs only the mask,
                            // and alpha only a shift.
                            red = (byte)(pixels[i] >> FileStream.ProcessOutline(65045) & FileStream.ProcessOutline(65049));
                            green = (byte)(pixels[i] >> FileStream.ProcessOutline(65053) & FileStream.ProcessOutline(65057));
                            blue = (byte)(pixels[i] & FileStream.ProcessOutline(65061));
                            alpha = (byte)(pixels[i] >> FileStream.ProcessOutline(65065));
                            if (alpha < FileStream.ProcessOutline(65069))
                            {
                                // At this one alpha value all four channels take a single value
                                // from ProcessOutline before repacking.
                                if (alpha == FileStream.ProcessOutline(65073))
                                {
                                    int value = FileStream.ProcessOutline(65077);
                                    alpha = (byte)value;
                                    blue = (byte)value;
                                    green = (byte)value;
                                    red = (byte)value;
                                }
                                else
                                {
                                    // Same blend formula as the byte branch, applied to the
                                    // unpacked channels.
                                    background = (FileStream.ProcessOutline(65081) - alpha) * FileStream.ProcessOutline(65085);
                                    red = (byte)((alpha * red + background) >> FileStream.ProcessOutline(65089));
                                    green = (byte)((alpha * green + background) >> FileStream.ProcessOutline(65093));
                                    blue = (byte)((alpha * blue + background) >> FileStream.ProcessOutline(65097));
                                }
                            }
                            // The repacked value adds a fixed value from ProcessOutline in place
                            // of alpha, so the original alpha is not carried over, blended or not.
                            pixels[i] = (red << FileStream.ProcessOutline(65101)) + (green << FileStream.ProcessOutline(65105)) + (blue << FileStream.ProcessOutline(65109)) + FileStream.ProcessOutline(65113);
                        }
                    }
                    return;
                }
                // Without UnregisterLine the int pixels are only reordered: red, green and blue
                // are shifted into place and alpha is added unshifted, so it ends up in the low
                // bits.
                for (int row = FileStream.ProcessOutline(65125); row < rows.Length; row += FileStream.ProcessOutline(65177))
                {
                    var pixels = rows[row];
                    for (int i = FileStream.ProcessOutline(65129); i < pixels.Length; i += FileStream.ProcessOutline(65173))
                    {
                        alpha = (byte)(pixels[i] >> FileStream.ProcessOutline(65133) & FileStream.ProcessOutline(65137));
                        red = (byte)(pixels[i] >> FileStream.ProcessOutline(65141) & FileStream.ProcessOutline(65145));
                        green = (byte)(pixels[i] >> FileStream.ProcessOutline(65149) & FileStream.ProcessOutline(65153));
                        blue = (byte)(pixels[i] & FileStream.ProcessOutline(65157));
                        pixels[i] = (red << FileStream.ProcessOutline(65161)) + (green << FileStream.ProcessOutline(65165)) + (blue << FileStream.ProcessOutline(65169)) + alpha;
                    }
                }
            }
        }

        internal override bool DisableDisk(int width, int height)
        {
            // Too few rows returns early; otherwise only the length of one row, chosen by an index
            // from ProcessOutline, is compared with width × currentColor.
            var rows = DisableQueue;
            if (rows.Length < height)
            {
                return FileStream.ProcessOutline(65189) != 0;
            }
            return (rows[FileStream.ProcessOutline(65181)].Length < width * currentColor ? 1 : 0) == FileStream.ProcessOutline(65185);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int x, int y, int width, int height, bool copyPixels)
        {
            // The new instance gets freshly allocated rows at the requested position and size, so
            // with copyPixels false its content is whatever that allocation holds.
            var result = new EditorTree<TPixel>(x, y, width, height);
            if (copyPixels)
            {
                if (typeof(TPixel) == typeof(byte))
                {
                    var sourceRows = this.DisableQueue as byte[][];
                    var targetRows = result.DisableQueue as byte[][];
                    for (int row = FileStream.ProcessOutline(65193); row < height; row += FileStream.ProcessOutline(65209))
                    {
                        // Absolute coordinates become local by subtracting this image's origin
                        // from syncObjectEnabled: with origin (10, 20), x = 15 and y = 30, target
                        // row 0 reads source row 10 from pixel 5; the byte layout scales that
                        // offset and the width by a per-pixel factor.
                        Array.Copy(sourceRows[y - this.syncObjectEnabled.colorInitialized + row], (x - this.syncObjectEnabled.wrapperSet) * FileStream.ProcessOutline(65197), targetRows[row], FileStream.ProcessOutline(65201), width * FileStream.ProcessOutline(65205));
                    }
                }
                else
                {
                    var sourceRows = this.DisableQueue as int[][];
                    var targetRows = result.DisableQueue as int[][];
                    for (int row = FileStream.ProcessOutline(65213); row < height; row += FileStream.ProcessOutline(65221))
                    {
                        // Int rows hold one element per pixel, so the column offset and width are
                        // used unscaled.
                        Array.Copy(sourceRows[y - this.syncObjectEnabled.colorInitialized + row], x - this.syncObjectEnabled.wrapperSet, targetRows[row], FileStream.ProcessOutline(65217), width);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a PartitionFactory with the same origin and size. In each of its pixels, one byte
        /// is a weighted sum of three source bytes, with weights from FileStream.AllocateMenu, and
        /// one more byte is copied straight across.
        /// </summary>
        internal PartitionFactory JoinDialog()
        {
            var result = new PartitionFactory(this.syncObjectEnabled.wrapperSet, this.syncObjectEnabled.colorInitialized, this.syncObjectEnabled.AllocateStub, this.syncObjectEnabled.AllocateMenu);
            // The as-cast yields null when TPixel is not byte, so this method needs the byte
            // layout.
            var sourceRows = this.DisableQueue as byte[][];
            var targetRows = result.DisableQueue;
            // Loops are bounded by managerID and rootName, the stored height and width, so every
            // target row must be long enough for rootName pixels at its own stride.
            for (int row = FileStream.ProcessOutline(65225); row < managerID; row += FileStream.ProcessOutline(65301))
            {
                for (int col = FileStream.ProcessOutline(65229); col < rootName; col += FileStream.ProcessOutline(65297))
                {
                    targetRows[row][FileStream.ProcessOutline(65233) * col] = (byte)(FileStream.AllocateMenu(65237) * sourceRows[row][FileStream.ProcessOutline(65245) * col] + FileStream.AllocateMenu(65249) * sourceRows[row][FileStream.ProcessOutline(65257) * col + FileStream.ProcessOutline(65261)] + FileStream.AllocateMenu(65265) * sourceRows[row][FileStream.ProcessOutline(65273) * col + FileStream.ProcessOutline(65277)]);
                    targetRows[row][FileStream.ProcessOutline(65281) * col + FileStream.ProcessOutline(65285)] = sourceRows[row][FileStream.ProcessOutline(65289) * col + FileStream.ProcessOutline(65293)];
                }
            }
            return result;
        }

        internal override void ReducePath(Stream stream, int[] offsets, int[] lengths)
        {
            // Writes rows uncompressed one after another, storing each row's starting position in
            // offsets[row] and its byte count in lengths[row]; both arrays need at least managerID
            // entries.
            if (typeof(TPixel) == typeof(byte))
            {
                var rows = this.DisableQueue as byte[][];
                for (int row = FileStream.ProcessOutline(65305); row < managerID; row += FileStream.ProcessOutline(65321))
                {
                    offsets[row] = (int)stream.Position;
                    stream.Write(rows[row], FileStream.ProcessOutline(65309), rootName * FileStream.ProcessOutline(65313));
                    lengths[row] = rootName * FileStream.ProcessOutline(65317);
                }
                return;
            }
            byte swap;
            // One buffer, sized for one row, is reused for every row.
            var buffer = new byte[rootName * FileStream.ProcessOutline(65325)];
            var intRows = this.DisableQueue as int[][];
            for (int row = FileStream.ProcessOutline(65329); row < managerID; row += FileStream.ProcessOutline(65389))
            {
                // Buffer.BlockCopy copies the ints' raw memory, so the byte order within each
                // pixel follows the machine's endianness before the swaps below rearrange it.
                Buffer.BlockCopy(intRows[row], FileStream.ProcessOutline(65333), buffer, FileStream.ProcessOutline(65337), rootName * FileStream.ProcessOutline(65341));
                // Two swaps per pixel step rearrange bytes inside each pixel before the row is
                // written; the same sequence appears in ResolveGroup and OpenPartition.
                for (int i = FileStream.ProcessOutline(65345); i < buffer.Length; i += FileStream.ProcessOutline(65373))
                {
                    swap = buffer[i + FileStream.ProcessOutline(65349)];
                    buffer[i + FileStream.ProcessOutline(65353)] = buffer[i];
                    buffer[i] = swap;
                    swap = buffer[i + FileStream.ProcessOutline(65357)];
                    buffer[i + FileStream.ProcessOutline(65361)] = buffer[i + FileStream.ProcessOutline(65365)];
                    buffer[i + FileStream.ProcessOutline(65369)] = swap;
                }
                offsets[row] = (int)stream.Position;
                stream.Write(buffer, FileStream.ProcessOutline(65377), rootName * FileStream.ProcessOutline(65381));
                lengths[row] = rootName * FileStream.ProcessOutline(65385);
            }
        }

        /// <summary>
        /// Like ReducePath, but each row goes through PathEditor.AddPage for one compression value
        /// and through a new StubList encoder otherwise; lengths then receives the encoded size,
        /// not the raw row size.
        /// </summary>
        internal override void ResolveGroup(Stream stream, ContextList compression, int[] offsets, int[] lengths)
        {
            int rowSize = this.syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65393);
            int rowCount = this.syncObjectEnabled.AllocateMenu;
            if (typeof(TPixel) == typeof(byte))
            {
                byte[][] rows = this.DisableQueue as byte[][];
                if ((int)compression == FileStream.ProcessOutline(65397))
                {
                    for (int i = FileStream.ProcessOutline(65401); i < rowCount; i += FileStream.ProcessOutline(65409))
                    {
                        offsets[i] = (int)stream.Position;
                        // The MemoryStream covers only rowSize bytes of this row, starting at an
                        // index from ProcessOutline.
                        MemoryStream memoryStream = new MemoryStream(rows[i], FileStream.ProcessOutline(65405), rowSize);
                        long written = this.PathEditor.AddPage(memoryStream, stream);
                        // The stream is repositioned from AddPage's reported count, so the next
                        // row begins right after what AddPage says it wrote.
                        stream.Position = offsets[i] + written;
                        lengths[i] = (int)written;
                    }
                    return;
                }
                for (int j = FileStream.ProcessOutline(65413); j < rowCount; j += FileStream.ProcessOutline(65421))
                {
                    offsets[j] = (int)stream.Position;
                    MemoryStream memoryStream2 = new MemoryStream(rows[j], FileStream.ProcessOutline(65417), rowSize);
                    StubList encoder = new StubList(new MethodStack());
                    encoder.AttachControl(memoryStream2, stream);
                    // For the encoder, the length is how far the stream position moved while
                    // encoding this row.
                    lengths[j] = (int)(stream.Position - offsets[j]);
                }
                return;
            }
            else
            {
                byte swap;
                // rowSize is in bytes, so each BlockCopy below copies that many bytes out of an
                // int row.
                byte[] buffer = new byte[rowSize];
                int[][] intRows = this.DisableQueue as int[][];
                if ((int)compression == FileStream.ProcessOutline(65425))
                {
                    for (int k = FileStream.ProcessOutline(65429); k < rowCount; k += FileStream.ProcessOutline(65473))
                    {
                        offsets[k] = (int)stream.Position;
                        Buffer.BlockCopy(intRows[k], FileStream.ProcessOutline(65433), buffer, FileStream.ProcessOutline(65437), rowSize);
                        for (int l = FileStream.ProcessOutline(65441); l < buffer.Length; l += FileStream.ProcessOutline(65469))
                        {
                            swap = buffer[l + FileStream.ProcessOutline(65445)];
                            buffer[l + FileStream.ProcessOutline(65449)] = buffer[l];
                            buffer[l] = swap;
                            swap = buffer[l + FileStream.ProcessOutline(65453)];
                            buffer[l + FileStream.ProcessOutline(65457)] = buffer[l + FileStream.ProcessOutline(65461)];
                            buffer[l + FileStream.ProcessOutline(65465)] = swap;
                        }
                        // MemoryStream wraps buffer without copying it, and the next iteration
                        // overwrites buffer, so each row is passed to AddPage before the refill.
                        MemoryStream memoryStream3 = new MemoryStream(buffer);
                        long written = this.PathEditor.AddPage(memoryStream3, stream);
                        stream.Position = offsets[k] + written;
                        lengths[k] = (int)written;
                    }
                    return;
                }
                // Encoder path for int rows: the same copy and swaps, with a new StubList per row.
                for (int m = FileStream.ProcessOutline(65477); m < rowCount; m += FileStream.ProcessOutline(65521))
                {
                    offsets[m] = (int)stream.Position;
                    Buffer.BlockCopy(intRows[m], FileStream.ProcessOutline(65481), buffer, FileStream.ProcessOutline(65485), rowSize);
                    for (int n = FileStream.ProcessOutline(65489); n < buffer.Length; n += FileStream.ProcessOutline(65517))
                    {
                        swap = buffer[n + FileStream.ProcessOutline(65493)];
                        buffer[n + FileStream.ProcessOutline(65497)] = buffer[n];
                        buffer[n] = swap;
                        swap = buffer[n + FileStream.ProcessOutline(65501)];
                        buffer[n + FileStream.ProcessOutline(65505)] = buffer[n + FileStream.ProcessOutline(65509)];
                        buffer[n + FileStream.ProcessOutline(65513)] = swap;
                    }
                    MemoryStream memoryStream4 = new MemoryStream(buffer);
                    StubList encoder = new StubList(new MethodStack());
                    encoder.AttachControl(memoryStream4, stream);
                    lengths[m] = (int)(stream.Position - offsets[m]);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenPartition(int row, byte[] buffer, int offset, int length)
        {
            // count is a byte count: AllocateStub times a per-pixel factor.
            int count = this.syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65525);
            if (typeof(TPixel) == typeof(byte))
            {
                byte[][] rows = this.DisableQueue as byte[][];
                // Byte rows are copied as stored, with no reordering.
                Buffer.BlockCopy(rows[row], FileStream.ProcessOutline(65529), buffer, offset, count);
                return;
            }
            byte swap;
            int[][] intRows = this.DisableQueue as int[][];
            Buffer.BlockCopy(intRows[row], FileStream.ProcessOutline(65533), buffer, offset, count);
            // The swaps run from offset, so only the slice just copied into buffer is reordered.
            for (int i = offset; i < count + offset; i += FileStream.ProcessOutline(65561))
            {
                swap = buffer[i + FileStream.ProcessOutline(65537)];
                buffer[i + FileStream.ProcessOutline(65541)] = buffer[i];
                buffer[i] = swap;
                swap = buffer[i + FileStream.ProcessOutline(65545)];
                buffer[i + FileStream.ProcessOutline(65549)] = buffer[i + FileStream.ProcessOutline(65553)];
                buffer[i + FileStream.ProcessOutline(65557)] = swap;
            }
        }
    }
}
