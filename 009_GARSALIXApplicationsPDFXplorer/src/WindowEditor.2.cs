/*
 * Keeps a picture as a jagged array, one array per row, of either bytes or packed ints, on top of
 * SolutionDictionary, which handles storage and allocation. The constructor picks a handler value
 * and a per-pixel element count `line` by element type, and allocates only when no rows are passed
 * in. The other members walk every row to fill it with a colour, reorder channels and optionally
 * blend by alpha, test whether the storage covers a size, copy a sub-rectangle into a new picture,
 * and write rows out while recording where each row lands in the stream. Byte and int storage each
 * follow their own code path in every method.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// `T` must in practice be byte or int: each method casts `AllocateDockingPane` to one of the
    /// two and treats every other type as int.
    /// </summary>
    public class WindowEditor<T> : SolutionDictionary<T> where T : struct
    {
        /// <summary>
        /// Fixes the position from two table constants and takes only the size from the caller.
        /// </summary>
        public WindowEditor(int width, int height) : this(AspectSettings.DisposeTreeNode(72102), AspectSettings.DisposeTreeNode(72106), width, height)
        {
        }

        public WindowEditor() : this(AspectSettings.DisposeTreeNode(72110), AspectSettings.DisposeTreeNode(72114), AspectSettings.DisposeTreeNode(72118), AspectSettings.DisposeTreeNode(72122))
        {
        }

        /// <summary>
        /// Null rows make the main constructor allocate fresh storage through `AllocateProject`.
        /// </summary>
        internal WindowEditor(int x, int y, int width, int height) : this((T[][])null, x, y, width, height)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal WindowEditor(T[][] data, int x, int y, int width, int height) : base(data, x, y, width, height)
        {
            // `line` differs by element type, and ResolveStub multiplies width by it to get the
            // needed row length.
            if (typeof(T) == typeof(byte))
            {
                lastHandler = (ReferenceEditor)AspectSettings.DisposeTreeNode(72126);
                line = AspectSettings.DisposeTreeNode(72130);
            }
            else
            {
                lastHandler = (ReferenceEditor)AspectSettings.DisposeTreeNode(72134);
                line = AspectSettings.DisposeTreeNode(72138);
            }

            // Rows that are supplied are used as they are; only a null argument leads to
            // allocation.
            if (data == null)
            {
                AllocateProject(x, y, width, height);
            }

            // These are set after any allocation, so the allocation path does not see them yet.
            rootAddress = AspectSettings.DisposeTreeNode(72142) != 0;
            variableLength = AspectSettings.DisposeTreeNode(72146);
        }

        /// <summary>
        /// Adds nothing to the base, but keeps the call on this type's override chain.
        /// </summary>
        internal override void AllocateProject(int x, int y, int width, int height)
        {
            base.AllocateProject(x, y, width, height);
        }

        /// <summary>
        /// Fills every pixel of every row with one colour; rows of differing length are each filled
        /// to their own length.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ConnectConnection(byte red, byte green, byte blue, byte alpha)
        {
            if (typeof(T) == typeof(byte))
            {
                byte[][] rows = (object)AllocateDockingPane as byte[][];
                // Each pixel group in a byte row receives red, green, blue and alpha at fixed
                // offsets from `i`.
                for (int rowIndex = AspectSettings.DisposeTreeNode(71594); rowIndex < rows.Length; rowIndex += AspectSettings.DisposeTreeNode(71618))
                {
                    byte[] row = rows[rowIndex];
                    for (int i = AspectSettings.DisposeTreeNode(71598); i < row.Length; i += AspectSettings.DisposeTreeNode(71614))
                    {
                        row[i] = red;
                        row[i + AspectSettings.DisposeTreeNode(71602)] = green;
                        row[i + AspectSettings.DisposeTreeNode(71606)] = blue;
                        row[i + AspectSettings.DisposeTreeNode(71610)] = alpha;
                    }
                }
            }
            else
            {
                // Packs the four channels into one int; the shifted parts are added rather than
                // OR-ed, so the result is only correct if their bit ranges do not overlap.
                int color = (alpha << AspectSettings.DisposeTreeNode(71622)) + (red << AspectSettings.DisposeTreeNode(71626)) + (green << AspectSettings.DisposeTreeNode(71630)) + blue;
                int[][] rows = (object)AllocateDockingPane as int[][];
                for (int rowIndex = AspectSettings.DisposeTreeNode(71634); rowIndex < rows.Length; rowIndex += AspectSettings.DisposeTreeNode(71646))
                {
                    int[] row = rows[rowIndex];
                    for (int i = AspectSettings.DisposeTreeNode(71638); i < row.Length; i += AspectSettings.DisposeTreeNode(71642))
                    {
                        row[i] = color;
                    }
                }
            }
        }

        /// <summary>
        /// Reorders the channels of every pixel in place and, when `ListConfig` is set, also blends
        /// each pixel by its alpha before reordering.
        /// </summary>
        internal override void BuildStub()
        {
            if (typeof(T) == typeof(byte))
            {
                byte value;
                byte[][] rows = (object)AllocateDockingPane as byte[][];
                // In the blending mode the pixel's alpha decides which of three paths it takes.
                if (ListConfig)
                {
                    byte first, second, alpha;
                    int bias;
                    for (int rowIndex = AspectSettings.DisposeTreeNode(71650); rowIndex < rows.Length; rowIndex += AspectSettings.DisposeTreeNode(71742))
                    {
                        byte[] row = rows[rowIndex];
                        for (int i = AspectSettings.DisposeTreeNode(71654); i < row.Length; i += AspectSettings.DisposeTreeNode(71738))
                        {
                            alpha = row[i + AspectSettings.DisposeTreeNode(71658)];
                            // Pixels whose alpha is at or above the threshold skip blending and
                            // get only the channel swap in the else branch.
                            if (alpha < AspectSettings.DisposeTreeNode(71662))
                            {
                                // One exact alpha value sets the whole pixel, alpha included, to a
                                // single fill byte.
                                if (alpha == AspectSettings.DisposeTreeNode(71666))
                                {
                                    byte fill = (byte)AspectSettings.DisposeTreeNode(71682);
                                    row[i] = row[i + AspectSettings.DisposeTreeNode(71670)] = row[i + AspectSettings.DisposeTreeNode(71674)] = row[i + AspectSettings.DisposeTreeNode(71678)] = fill;
                                }
                                else
                                {
                                    first = row[i];
                                    second = row[i + AspectSettings.DisposeTreeNode(71686)];
                                    value = row[i + AspectSettings.DisposeTreeNode(71690)];
                                    // The bias weights a fixed value by the part of the scale that
                                    // alpha does not cover, so `alpha * c + bias` mixes each
                                    // channel toward that value before the shift scales it back
                                    // into byte range.
                                    bias = (AspectSettings.DisposeTreeNode(71694) - alpha) * AspectSettings.DisposeTreeNode(71698);
                                    first = (byte)(alpha * first + bias >> AspectSettings.DisposeTreeNode(71702));
                                    second = (byte)(alpha * second + bias >> AspectSettings.DisposeTreeNode(71706));
                                    value = (byte)(alpha * value + bias >> AspectSettings.DisposeTreeNode(71710));
                                    // Blended results are written back with the first and third
                                    // channels swapped, the same reorder the unblended paths
                                    // apply.
                                    row[i] = value;
                                    row[i + AspectSettings.DisposeTreeNode(71714)] = second;
                                    row[i + AspectSettings.DisposeTreeNode(71718)] = first;
                                    // After blending, alpha is overwritten with a constant, so
                                    // blending the same pixel a second time takes a different
                                    // path.
                                    row[i + AspectSettings.DisposeTreeNode(71722)] = (byte)AspectSettings.DisposeTreeNode(71726);
                                }
                            }
                            else
                            {
                                // Only two channels trade places; the remaining bytes keep their
                                // values.
                                value = row[i + AspectSettings.DisposeTreeNode(71730)];
                                row[i + AspectSettings.DisposeTreeNode(71734)] = row[i];
                                row[i] = value;
                            }
                        }
                    }
                }
                else
                {
                    // Without the flag, byte pixels get only the swap of two channels.
                    for (int rowIndex = AspectSettings.DisposeTreeNode(71746); rowIndex < rows.Length; rowIndex += AspectSettings.DisposeTreeNode(71766))
                    {
                        byte[] row = rows[rowIndex];
                        for (int i = AspectSettings.DisposeTreeNode(71750); i < row.Length; i += AspectSettings.DisposeTreeNode(71762))
                        {
                            value = row[i + AspectSettings.DisposeTreeNode(71754)];
                            row[i + AspectSettings.DisposeTreeNode(71758)] = row[i];
                            row[i] = value;
                        }
                    }
                }
            }
            else
            {
                byte channel1, channel2, channel3, alpha;
                int bias;
                int[][] rows = (object)AllocateDockingPane as int[][];
                if (ListConfig)
                {
                    for (int rowIndex = AspectSettings.DisposeTreeNode(71770); rowIndex < rows.Length; rowIndex += AspectSettings.DisposeTreeNode(71854))
                    {
                        int[] row = rows[rowIndex];
                        for (int i = AspectSettings.DisposeTreeNode(71774); i < row.Length; i += AspectSettings.DisposeTreeNode(71850))
                        {
                            // Pulls three colour channels and alpha out of the packed int; alpha
                            // is shifted with no mask, so the cast to byte is what keeps its low
                            // bits.
                            channel1 = (byte)(row[i] >> AspectSettings.DisposeTreeNode(71778) & AspectSettings.DisposeTreeNode(71782));
                            channel2 = (byte)(row[i] >> AspectSettings.DisposeTreeNode(71786) & AspectSettings.DisposeTreeNode(71790));
                            channel3 = (byte)(row[i] & AspectSettings.DisposeTreeNode(71794));
                            alpha = (byte)(row[i] >> AspectSettings.DisposeTreeNode(71798));
                            // Same three-way split as the byte path, but on values unpacked from
                            // the int.
                            if (alpha < AspectSettings.DisposeTreeNode(71802))
                            {
                                if (alpha == AspectSettings.DisposeTreeNode(71806))
                                {
                                    int fill = AspectSettings.DisposeTreeNode(71810);
                                    channel3 = (byte)fill;
                                    channel2 = (byte)fill;
                                    channel1 = (byte)fill;
                                }
                                else
                                {
                                    bias = (AspectSettings.DisposeTreeNode(71814) - alpha) * AspectSettings.DisposeTreeNode(71818);
                                    channel1 = (byte)(alpha * channel1 + bias >> AspectSettings.DisposeTreeNode(71822));
                                    channel2 = (byte)(alpha * channel2 + bias >> AspectSettings.DisposeTreeNode(71826));
                                    channel3 = (byte)(alpha * channel3 + bias >> AspectSettings.DisposeTreeNode(71830));
                                }
                            }
                            // Repacks the channels at new shifts and adds a constant in place of
                            // alpha, so every pixel in this mode gets the same alpha.
                            row[i] = (channel3 << AspectSettings.DisposeTreeNode(71834)) + (channel2 << AspectSettings.DisposeTreeNode(71838)) + (channel1 << AspectSettings.DisposeTreeNode(71842)) + AspectSettings.DisposeTreeNode(71846);
                        }
                    }
                }
                else
                {
                    for (int rowIndex = AspectSettings.DisposeTreeNode(71858); rowIndex < rows.Length; rowIndex += AspectSettings.DisposeTreeNode(71910))
                    {
                        int[] row = rows[rowIndex];
                        for (int i = AspectSettings.DisposeTreeNode(71862); i < row.Length; i += AspectSettings.DisposeTreeNode(71906))
                        {
                            // Unlike the blending branch, alpha is masked here and is kept.
                            alpha = (byte)(row[i] >> AspectSettings.DisposeTreeNode(71866) & AspectSettings.DisposeTreeNode(71870));
                            channel1 = (byte)(row[i] >> AspectSettings.DisposeTreeNode(71874) & AspectSettings.DisposeTreeNode(71878));
                            channel2 = (byte)(row[i] >> AspectSettings.DisposeTreeNode(71882) & AspectSettings.DisposeTreeNode(71886));
                            channel3 = (byte)(row[i] & AspectSettings.DisposeTreeNode(71890));
                            // Alpha is added without a shift, while the three colour channels are
                            // repacked at the shifts given.
                            row[i] = (channel3 << AspectSettings.DisposeTreeNode(71894)) + (channel2 << AspectSettings.DisposeTreeNode(71898)) + (channel1 << AspectSettings.DisposeTreeNode(71902)) + alpha;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests whether the existing rows can hold the given size: fewer rows than `height` gives
        /// a fixed result, and otherwise the length of the first row is compared with `width *
        /// line`.
        /// </summary>
        internal override bool ResolveStub(int width, int height)
        {
            T[][] rows = AllocateDockingPane;
            // Only row 0 is measured, so this assumes all rows share one length; with no rows at
            // all and a height of zero or less, indexing row 0 throws.
            return rows.Length < height
                ? AspectSettings.DisposeTreeNode(71922) != 0
                : (rows[AspectSettings.DisposeTreeNode(71914)].Length < width * line ? 1 : 0) == AspectSettings.DisposeTreeNode(71918);
        }

        /// <summary>
        /// Creates a new picture of the given rectangle with its own storage and, only when
        /// `copyData` is set, fills it from the matching area of this picture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TreeNodeAttribute TogglePciture(int x, int y, int width, int height, bool copyData)
        {
            WindowEditor<T> result = new WindowEditor<T>(x, y, width, height);
            if (copyData)
            {
                if (typeof(T) == typeof(byte))
                {
                    byte[][] source = (object)AllocateDockingPane as byte[][];
                    byte[][] target = (object)result.AllocateDockingPane as byte[][];
                    for (int row = AspectSettings.DisposeTreeNode(71926); row < height; row += AspectSettings.DisposeTreeNode(71942))
                    {
                        // The source row and column are the rectangle's position minus this
                        // picture's origin held in `urlCache`, and for bytes the column and length
                        // are scaled to elements per pixel; a rectangle outside this picture makes
                        // the copy throw.
                        Array.Copy(source[y - urlCache.keywordsToken + row], (x - urlCache.nextValues) * AspectSettings.DisposeTreeNode(71930), target[row], AspectSettings.DisposeTreeNode(71934), width * AspectSettings.DisposeTreeNode(71938));
                    }
                }
                else
                {
                    int[][] source = (object)AllocateDockingPane as int[][];
                    int[][] target = (object)result.AllocateDockingPane as int[][];
                    for (int row = AspectSettings.DisposeTreeNode(71946); row < height; row += AspectSettings.DisposeTreeNode(71954))
                    {
                        // Int rows hold one element per pixel, so offset and count are passed
                        // without scaling.
                        Array.Copy(source[y - urlCache.keywordsToken + row], x - urlCache.nextValues, target[row], AspectSettings.DisposeTreeNode(71950), width);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes `outputPosition` rows one after another and records each row's start position and
        /// byte length; `offsets` and `lengths` must have at least that many entries, and the
        /// stream must report Position.
        /// </summary>
        internal override void OrderAssembly(Stream stream, int[] offsets, int[] lengths)
        {
            // Row length in bytes is based on the stored width `parentPath`, and one buffer is
            // reused for every row so the stored pixels are never changed.
            int rowLength = parentPath * AspectSettings.DisposeTreeNode(71958);
            byte swap;
            byte[] buffer = new byte[rowLength];
            if (typeof(T) == typeof(byte))
            {
                byte[][] rows = (object)AllocateDockingPane as byte[][];
                for (int row = AspectSettings.DisposeTreeNode(71962); row < outputPosition; row += AspectSettings.DisposeTreeNode(71994))
                {
                    Buffer.BlockCopy(rows[row], AspectSettings.DisposeTreeNode(71966), buffer, AspectSettings.DisposeTreeNode(71970), rowLength);
                    // Swaps two bytes in each pixel group on the copied row only.
                    for (int i = AspectSettings.DisposeTreeNode(71974); i < buffer.Length; i += AspectSettings.DisposeTreeNode(71986))
                    {
                        swap = buffer[i + AspectSettings.DisposeTreeNode(71978)];
                        buffer[i + AspectSettings.DisposeTreeNode(71982)] = buffer[i];
                        buffer[i] = swap;
                    }
                    // The position is taken before the write, so it marks where this row begins;
                    // the cast to int would overflow past int range.
                    offsets[row] = (int)stream.Position;
                    stream.Write(buffer, AspectSettings.DisposeTreeNode(71990), rowLength);
                    lengths[row] = rowLength;
                }
            }
            else
            {
                int[][] rows = (object)AllocateDockingPane as int[][];
                for (int row = AspectSettings.DisposeTreeNode(71998); row < outputPosition; row += AspectSettings.DisposeTreeNode(72046))
                {
                    Buffer.BlockCopy(rows[row], AspectSettings.DisposeTreeNode(72002), buffer, AspectSettings.DisposeTreeNode(72006), rowLength);
                    // Rotates bytes within each pixel group: the first byte moves to the last slot
                    // written and the others shift down by one step.
                    for (int i = AspectSettings.DisposeTreeNode(72010); i < buffer.Length; i += AspectSettings.DisposeTreeNode(72038))
                    {
                        swap = buffer[i];
                        buffer[i] = buffer[i + AspectSettings.DisposeTreeNode(72014)];
                        buffer[i + AspectSettings.DisposeTreeNode(72018)] = buffer[i + AspectSettings.DisposeTreeNode(72022)];
                        buffer[i + AspectSettings.DisposeTreeNode(72026)] = buffer[i + AspectSettings.DisposeTreeNode(72030)];
                        buffer[i + AspectSettings.DisposeTreeNode(72034)] = swap;
                    }
                    offsets[row] = (int)stream.Position;
                    stream.Write(buffer, AspectSettings.DisposeTreeNode(72042), rowLength);
                    lengths[row] = rowLength;
                }
            }
        }

        /// <summary>
        /// Fills the caller's buffer from `offset` with one row, reordered the same way as
        /// `OrderAssembly`, and so must stay in step with it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void IncreaseComponent(int row, byte[] buffer, int offset, int length)
        {
            // This length comes from `urlCache`, unlike `OrderAssembly`, which uses `parentPath`.
            int rowLength = urlCache.DetachView * AspectSettings.DisposeTreeNode(72050);
            byte swap;
            if (typeof(T) == typeof(byte))
            {
                byte[][] rows = (object)AllocateDockingPane as byte[][];
                Buffer.BlockCopy(rows[row], AspectSettings.DisposeTreeNode(72054), buffer, offset, rowLength);
                // The loop runs from `offset` over one row, so only that slot of the buffer is
                // reordered.
                for (int i = offset; i < rowLength + offset; i += AspectSettings.DisposeTreeNode(72066))
                {
                    swap = buffer[i + AspectSettings.DisposeTreeNode(72058)];
                    buffer[i + AspectSettings.DisposeTreeNode(72062)] = buffer[i];
                    buffer[i] = swap;
                }
            }
            else
            {
                int[][] rows = (object)AllocateDockingPane as int[][];
                Buffer.BlockCopy(rows[row], AspectSettings.DisposeTreeNode(72070), buffer, offset, rowLength);
                for (int i = offset; i < rowLength + offset; i += AspectSettings.DisposeTreeNode(72098))
                {
                    swap = buffer[i];
                    buffer[i] = buffer[i + AspectSettings.DisposeTreeNode(72074)];
                    buffer[i + AspectSettings.DisposeTreeNode(72078)] = buffer[i + AspectSettings.DisposeTreeNode(72082)];
                    buffer[i + AspectSettings.DisposeTreeNode(72086)] = buffer[i + AspectSettings.DisposeTreeNode(72090)];
                    buffer[i + AspectSettings.DisposeTreeNode(72094)] = swap;
                }
            }
        }
    }
}
