/*
 * Keeps an image as one array per row, where TPixel decides the layout: byte rows hold interleaved
 * channel bytes and int rows hold one packed value per pixel. Each method branches on
 * typeof(TPixel) and casts JoinTextFile to byte[][] or int[][]; every TPixel other than byte is
 * handled as int rows. The constructor sets urlCollection and logCount by pixel type and allocates
 * rows through CheckDialog only when no data array is passed. The remaining overrides clear,
 * premultiply by alpha, crop, size-check and serialize rows; the two stream writers fill
 * caller-supplied offsets and lengths arrays per row and, for int rows, reorder bytes in a scratch
 * buffer before writing.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a planar color image.
    /// </summary>
    /// <typeparam name="TPixel">The pixel format</typeparam>
    public class StoreQueue<TPixel> : ProjectDictionary<TPixel>
        where TPixel : struct
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StoreQueue{TPixel}"/> class.
        /// </summary>
        /// <param name="width">The width of the image in pixels.</param>
        /// <param name="height">The height of the image in pixels.</param>
        public StoreQueue(int width, int height)
            : this(QueueHelper.SearchFile(77681), QueueHelper.SearchFile(77685), width, height)
        {
        }

        /// <summary>
        /// The default image takes its origin and size from looked-up values.
        /// </summary>
        public StoreQueue()
            : this(QueueHelper.SearchFile(77689), QueueHelper.SearchFile(77693), QueueHelper.SearchFile(77697), QueueHelper.SearchFile(77701))
        {
        }

        /// <summary>
        /// Passes a null data array so the main constructor allocates fresh rows.
        /// </summary>
        internal StoreQueue(int x, int y, int width, int height)
            : this(null, x, y, width, height)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal StoreQueue(
            TPixel[][] data,
            int x,
            int y,
            int width,
            int height)
            : base(data, x, y, width, height)
        {
            // logCount is used by DisableAddin as the number of row elements each pixel takes, so
            // it differs between byte rows and packed int rows.
            if (typeof(TPixel) == typeof(byte))
            {
                urlCollection = (ServerTable)QueueHelper.SearchFile(77705);
                logCount = QueueHelper.SearchFile(77709);
            }
            else
            {
                urlCollection = (ServerTable)QueueHelper.SearchFile(77713);
                logCount = QueueHelper.SearchFile(77717);
            }

            // With data supplied nothing is allocated here; the rows handed to the base
            // constructor are used as they are.
            if (data == null)
            {
                CheckDialog(x, y, width, height);
            }

            nextUrl = QueueHelper.SearchFile(77721) != 0;
            linePosition = QueueHelper.SearchFile(77725);
        }

        internal override void CheckDialog(int x, int y, int width, int height)
        {
            base.CheckDialog(x, y, width, height);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(byte red, byte green, byte blue, byte alpha)
        {
            if (typeof(TPixel) == typeof(byte))
            {
                // Byte rows get each of the four components written separately at every pixel
                // step, alpha included.
                byte[][] rows = (object)JoinTextFile as byte[][];

                // clear it
                for (int row = QueueHelper.SearchFile(77009); row < rows.Length; row += QueueHelper.SearchFile(77033))
                {
                    byte[] line = rows[row];
                    for (int i = QueueHelper.SearchFile(77013); i < line.Length; i += QueueHelper.SearchFile(77029))
                    {
                        line[i] = red; // R or Y
                        line[i + QueueHelper.SearchFile(77017)] = green; // G or Cb(U)
                        line[i + QueueHelper.SearchFile(77021)] = blue; // B or Cr(V)
                        line[i + QueueHelper.SearchFile(77025)] = alpha; // Transparency
                    }
                }
            }
            else
            {
                // The fill value is built by shifting alpha, red and green into their fields and
                // adding blue; using + instead of | gives the same value only while the shifted
                // fields do not overlap.
                int color = (alpha << QueueHelper.SearchFile(77037)) + (red << QueueHelper.SearchFile(77041)) + (green << QueueHelper.SearchFile(77045)) + blue;
                int[][] rows = (object)JoinTextFile as int[][];

                // clear it
                for (int row = QueueHelper.SearchFile(77049); row < rows.Length; row += QueueHelper.SearchFile(77061))
                {
                    int[] line = rows[row];
                    for (int i = QueueHelper.SearchFile(77053); i < line.Length; i += QueueHelper.SearchFile(77057))
                    {
                        line[i] = color;
                    }
                }
            }
        }

        internal override void SearchLine()
        {
            // For byte rows nothing happens unless ReplaceFunction is true; int rows are rewritten
            // in both cases, either premultiplied or just repacked.
            if (typeof(TPixel) == typeof(byte))
            {
                if (ReplaceFunction)
                {
                    byte red, green, blue, alpha;
                    int rounding;
                    byte[][] rows = (object)JoinTextFile as byte[][];
                    for (int row = QueueHelper.SearchFile(77065); row < rows.Length; row += QueueHelper.SearchFile(77149))
                    {
                        byte[] line = rows[row];
                        for (int i = QueueHelper.SearchFile(77069); i < line.Length; i += QueueHelper.SearchFile(77145))
                        {
                            alpha = line[i + QueueHelper.SearchFile(77073)];
                            // Only pixels whose alpha is below a looked-up threshold change; the
                            // rest keep their bytes.
                            if (alpha < QueueHelper.SearchFile(77077))
                            {
                                // At one specific alpha value all four bytes are set to the same
                                // constant instead of being scaled.
                                if (alpha == QueueHelper.SearchFile(77081))
                                {
                                    line[i] = line[i + QueueHelper.SearchFile(77085)] = line[i + QueueHelper.SearchFile(77089)] = line[i + QueueHelper.SearchFile(77093)] = (byte)QueueHelper.SearchFile(77097);
                                }
                                else
                                {
                                    // rescale rgb by tranparency
                                    red = line[i];
                                    green = line[i + QueueHelper.SearchFile(77101)];
                                    blue = line[i + QueueHelper.SearchFile(77105)];
                                    // Each colour becomes (alpha * channel + rounding) >> shift,
                                    // where rounding is (K - alpha) times a factor, all taken from
                                    // QueueHelper; the int product fits easily since both factors
                                    // are bytes.
                                    rounding = (QueueHelper.SearchFile(77109) - alpha) * QueueHelper.SearchFile(77113);
                                    red = (byte)((alpha * red + rounding) >> QueueHelper.SearchFile(77117));
                                    green = (byte)((alpha * green + rounding) >> QueueHelper.SearchFile(77121));
                                    blue = (byte)((alpha * blue + rounding) >> QueueHelper.SearchFile(77125));
                                    line[i] = red;
                                    line[i + QueueHelper.SearchFile(77129)] = green;
                                    line[i + QueueHelper.SearchFile(77133)] = blue;
                                    // Alpha is overwritten with a constant after scaling, so a
                                    // scaled pixel's original transparency is not kept.
                                    line[i + QueueHelper.SearchFile(77137)] = (byte)QueueHelper.SearchFile(77141);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                byte red, green, blue, alpha;
                int rounding;
                // The cast happens before the flag test so both int branches share rows.
                int[][] rows = (object)JoinTextFile as int[][];
                if (ReplaceFunction)
                {
                    for (int row = QueueHelper.SearchFile(77153); row < rows.Length; row += QueueHelper.SearchFile(77237))
                    {
                        int[] line = rows[row];
                        for (int i = QueueHelper.SearchFile(77157); i < line.Length; i += QueueHelper.SearchFile(77233))
                        {
                            // Red and green are unpacked by shift and mask, blue by mask alone and
                            // alpha by shift alone, so any sign bits of alpha are cut by the byte
                            // cast.
                            red = (byte)((line[i] >> QueueHelper.SearchFile(77161)) & QueueHelper.SearchFile(77165));
                            green = (byte)((line[i] >> QueueHelper.SearchFile(77169)) & QueueHelper.SearchFile(77173));
                            blue = (byte)(line[i] & QueueHelper.SearchFile(77177));
                            alpha = (byte)(line[i] >> QueueHelper.SearchFile(77181));
                            if (alpha < QueueHelper.SearchFile(77185))
                            {
                                if (alpha == QueueHelper.SearchFile(77189))
                                {
                                    // The transparent case zeroes all four locals; alpha is then
                                    // dropped anyway when repacking below.
                                    int zero = QueueHelper.SearchFile(77193);
                                    alpha = (byte)zero;
                                    blue = (byte)zero;
                                    green = (byte)zero;
                                    red = (byte)zero;
                                }
                                else
                                {
                                    // rescale rgb by tranparency
                                    rounding = (QueueHelper.SearchFile(77197) - alpha) * QueueHelper.SearchFile(77201);
                                    red = (byte)((alpha * red + rounding) >> QueueHelper.SearchFile(77205));
                                    green = (byte)((alpha * green + rounding) >> QueueHelper.SearchFile(77209));
                                    blue = (byte)((alpha * blue + rounding) >> QueueHelper.SearchFile(77213));
                                }
                            }

                            // Repacks red, green and blue at the output shifts and adds a constant
                            // in alpha's place, so the output layout is not the layout read above.
                            line[i] = (red << QueueHelper.SearchFile(77217)) + (green << QueueHelper.SearchFile(77221)) + (blue << QueueHelper.SearchFile(77225)) + QueueHelper.SearchFile(77229);
                        }
                    }
                }
                else
                {
                    // Without premultiplication every pixel is still rewritten: alpha moves from
                    // its shifted field to the unshifted low bits and the colour fields take the
                    // output shifts.
                    for (int row = QueueHelper.SearchFile(77241); row < rows.Length; row += QueueHelper.SearchFile(77293))
                    {
                        int[] line = rows[row];
                        for (int i = QueueHelper.SearchFile(77245); i < line.Length; i += QueueHelper.SearchFile(77289))
                        {
                            alpha = (byte)((line[i] >> QueueHelper.SearchFile(77249)) & QueueHelper.SearchFile(77253));
                            red = (byte)((line[i] >> QueueHelper.SearchFile(77257)) & QueueHelper.SearchFile(77261));
                            green = (byte)((line[i] >> QueueHelper.SearchFile(77265)) & QueueHelper.SearchFile(77269));
                            blue = (byte)(line[i] & QueueHelper.SearchFile(77273));
                            line[i] = (red << QueueHelper.SearchFile(77277)) + (green << QueueHelper.SearchFile(77281)) + (blue << QueueHelper.SearchFile(77285)) + alpha;
                        }
                    }
                }
            }
        }

        internal override bool DisableAddin(int width, int height)
        {
            TPixel[][] rows = JoinTextFile;
            // Too few rows gives a fixed looked-up answer; otherwise only the row at a looked-up
            // index is measured against width * logCount, and the 0/1 outcome is compared with a
            // constant.
            return rows.Length < height
                ? QueueHelper.SearchFile(77305) != 0
                : (rows[QueueHelper.SearchFile(77297)].Length < width * logCount ? 1 : 0) == QueueHelper.SearchFile(77301);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int x, int y, int width, int height, bool copyData)
        {
            // The new image's box starts at (x, y), so crops keep absolute coordinates.
            StoreQueue<TPixel> result = new StoreQueue<TPixel>(x, y, width, height);
            if (copyData)
            {
                if (typeof(TPixel) == typeof(byte))
                {
                    byte[][] source = (object)JoinTextFile as byte[][];
                    byte[][] target = (object)result.JoinTextFile as byte[][];
                    for (int row = QueueHelper.SearchFile(77309); row < height; row += QueueHelper.SearchFile(77325))
                    {
                        // Source row is y - windowAvailable + row, so the box origin is
                        // subtracted: with windowAvailable = 10 and y = 12, target row 0 comes
                        // from source row 2. Byte rows scale the column offset and width by the
                        // per-pixel factor; Array.Copy throws ArgumentException if the rectangle
                        // runs past the source row.
                        Array.Copy(source[y - managerCache.windowAvailable + row], (x - managerCache.keywordsID) * QueueHelper.SearchFile(77313), target[row], QueueHelper.SearchFile(77317), width * QueueHelper.SearchFile(77321));
                    }
                }
                else
                {
                    int[][] source = (object)JoinTextFile as int[][];
                    int[][] target = (object)result.JoinTextFile as int[][];
                    for (int row = QueueHelper.SearchFile(77329); row < height; row += QueueHelper.SearchFile(77337))
                    {
                        // Int rows copy whole packed pixels, so the column offset and width are
                        // used unscaled.
                        Array.Copy(source[y - managerCache.windowAvailable + row], x - managerCache.keywordsID, target[row], QueueHelper.SearchFile(77333), width);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// only component image is accepted
        /// </summary>
        /// <returns></returns>
        internal DeploymentEventArgs DisposeDockingPane()
        {
            // convert from component image data to component image
            DeploymentEventArgs result = new DeploymentEventArgs(managerCache.keywordsID, managerCache.windowAvailable, managerCache.ToggleDialog, managerCache.ToggleAssistant);
            // Requires byte rows: for int rows the as cast yields null and indexing it throws
            // NullReferenceException.
            byte[][] source = (object)JoinTextFile as byte[][];
            byte[][] target = result.JoinTextFile;
            // Loops over urlLength by firstPropStore rather than the box size. Each target pixel's
            // first byte is a weighted sum of three source bytes, with weights from
            // QueueHelper.ToggleAssistant, and a second target byte is copied straight from the
            // source.
            for (int row = QueueHelper.SearchFile(77341); row < firstPropStore; row += QueueHelper.SearchFile(77417))
            {
                for (int col = QueueHelper.SearchFile(77345); col < urlLength; col += QueueHelper.SearchFile(77413))
                {
                    target[row][QueueHelper.SearchFile(77349) * col] = (byte)(QueueHelper.ToggleAssistant(77353) * source[row][QueueHelper.SearchFile(77361) * col] + QueueHelper.ToggleAssistant(77365) * source[row][QueueHelper.SearchFile(77373) * col + QueueHelper.SearchFile(77377)] + QueueHelper.ToggleAssistant(77381) * source[row][QueueHelper.SearchFile(77389) * col + QueueHelper.SearchFile(77393)]);
                    target[row][QueueHelper.SearchFile(77397) * col + QueueHelper.SearchFile(77401)] = source[row][QueueHelper.SearchFile(77405) * col + QueueHelper.SearchFile(77409)];
                }
            }

            return result;
        }

        internal override void JoinEmulator(Stream stream, int[] offsets, int[] lengths)
        {
            // Each visited row's start position and byte count go into offsets and lengths, so
            // both arrays need an entry for every row index up to firstPropStore; positions past
            // int range would not fit the cast.
            if (typeof(TPixel) == typeof(byte))
            {
                byte[][] rows = (object)JoinTextFile as byte[][];
                for (int row = QueueHelper.SearchFile(77421); row < firstPropStore; row += QueueHelper.SearchFile(77437))
                {
                    offsets[row] = (int)stream.Position;
                    stream.Write(rows[row], QueueHelper.SearchFile(77425), urlLength * QueueHelper.SearchFile(77429));
                    lengths[row] = urlLength * QueueHelper.SearchFile(77433);
                }
            }
            else
            {
                // One byte buffer is reused for all rows. Buffer.BlockCopy copies the ints'
                // in-memory bytes, and two byte pairs inside each pixel group are then swapped to
                // reorder the channels before writing.
                byte swap;
                byte[] buffer = new byte[urlLength * QueueHelper.SearchFile(77441)];
                int[][] rows = (object)JoinTextFile as int[][];

                for (int row = QueueHelper.SearchFile(77445); row < firstPropStore; row += QueueHelper.SearchFile(77505))
                {
                    Buffer.BlockCopy(rows[row], QueueHelper.SearchFile(77449), buffer, QueueHelper.SearchFile(77453), urlLength * QueueHelper.SearchFile(77457));

                    for (int i = QueueHelper.SearchFile(77461); i < buffer.Length; i += QueueHelper.SearchFile(77489))
                    {
                        swap = buffer[i + QueueHelper.SearchFile(77465)];
                        buffer[i + QueueHelper.SearchFile(77469)] = buffer[i];
                        buffer[i] = swap;

                        swap = buffer[i + QueueHelper.SearchFile(77473)];
                        buffer[i + QueueHelper.SearchFile(77477)] = buffer[i + QueueHelper.SearchFile(77481)];
                        buffer[i + QueueHelper.SearchFile(77485)] = swap;
                    }

                    offsets[row] = (int)stream.Position;
                    stream.Write(buffer, QueueHelper.SearchFile(77493), urlLength * QueueHelper.SearchFile(77497));
                    lengths[row] = urlLength * QueueHelper.SearchFile(77501);
                }
            }
        }

        internal override void AllocateView(Stream stream, AspectStream format, int[] offsets, int[] lengths)
        {
            // Row size and count come from the bounding box here, whereas JoinEmulator uses
            // urlLength and firstPropStore.
            int rowSize = managerCache.ToggleDialog * QueueHelper.SearchFile(77509);
            int rowCount = managerCache.ToggleAssistant;
            if (typeof(TPixel) == typeof(byte))
            {
                byte[][] rows = (object)JoinTextFile as byte[][];
                // With the looked-up format code each row is encoded by
                // TemplateResolver.ToggleBitmap; the position is set to the row start plus the
                // returned count, so the next row's offset follows directly and lengths holds that
                // count.
                if ((int)format == QueueHelper.SearchFile(77513))
                {
                    long written;
                    for (int row = QueueHelper.SearchFile(77517); row < rowCount; row += QueueHelper.SearchFile(77525))
                    {
                        offsets[row] = (int)stream.Position;
                        MemoryStream input = new MemoryStream(rows[row], QueueHelper.SearchFile(77521), rowSize);
                        written = TemplateResolver.ToggleBitmap(input, stream);
                        stream.Position = offsets[row] + written;
                        lengths[row] = (int)written;
                    }
                }
                else
                {
                    // Otherwise each row gets a new AssistantHelper over a PdfDictionary, and its
                    // length is measured by how far the stream position moved.
                    for (int row = QueueHelper.SearchFile(77529); row < rowCount; row += QueueHelper.SearchFile(77537))
                    {
                        offsets[row] = (int)stream.Position;
                        MemoryStream input = new MemoryStream(rows[row], QueueHelper.SearchFile(77533), rowSize);
                        AssistantHelper writer = new AssistantHelper(new PdfDictionary());
                        writer.ListActivity(input, stream);
                        lengths[row] = (int)(stream.Position - offsets[row]);
                    }
                }
            }
            else
            {
                byte swap;
                // A single rowSize scratch buffer is reused for every row; each MemoryStream wraps
                // all of it, so every row feeds exactly rowSize bytes to the encoder.
                byte[] buffer = new byte[rowSize];
                int[][] rows = (object)JoinTextFile as int[][];
                if ((int)format == QueueHelper.SearchFile(77541))
                {
                    for (int row = QueueHelper.SearchFile(77545); row < rowCount; row += QueueHelper.SearchFile(77589))
                    {
                        offsets[row] = (int)stream.Position;
                        Buffer.BlockCopy(rows[row], QueueHelper.SearchFile(77549), buffer, QueueHelper.SearchFile(77553), rowSize);

                        // Same two in-pixel swaps as JoinEmulator, applied before encoding so the
                        // encoder sees the reordered bytes.
                        for (int i = QueueHelper.SearchFile(77557); i < buffer.Length; i += QueueHelper.SearchFile(77585))
                        {
                            swap = buffer[i + QueueHelper.SearchFile(77561)];
                            buffer[i + QueueHelper.SearchFile(77565)] = buffer[i];
                            buffer[i] = swap;

                            swap = buffer[i + QueueHelper.SearchFile(77569)];
                            buffer[i + QueueHelper.SearchFile(77573)] = buffer[i + QueueHelper.SearchFile(77577)];
                            buffer[i + QueueHelper.SearchFile(77581)] = swap;
                        }

                        MemoryStream input = new MemoryStream(buffer);
                        long written = TemplateResolver.ToggleBitmap(input, stream);
                        stream.Position = offsets[row] + written;
                        lengths[row] = (int)written;
                    }
                }
                else
                {
                    for (int row = QueueHelper.SearchFile(77593); row < rowCount; row += QueueHelper.SearchFile(77637))
                    {
                        offsets[row] = (int)stream.Position;
                        Buffer.BlockCopy(rows[row], QueueHelper.SearchFile(77597), buffer, QueueHelper.SearchFile(77601), rowSize);
                        // Same reordering as the ToggleBitmap path; only the encoder differs.
                        for (int i = QueueHelper.SearchFile(77605); i < buffer.Length; i += QueueHelper.SearchFile(77633))
                        {
                            swap = buffer[i + QueueHelper.SearchFile(77609)];
                            buffer[i + QueueHelper.SearchFile(77613)] = buffer[i];
                            buffer[i] = swap;

                            swap = buffer[i + QueueHelper.SearchFile(77617)];
                            buffer[i + QueueHelper.SearchFile(77621)] = buffer[i + QueueHelper.SearchFile(77625)];
                            buffer[i + QueueHelper.SearchFile(77629)] = swap;
                        }

                        MemoryStream input = new MemoryStream(buffer);
                        AssistantHelper writer = new AssistantHelper(new PdfDictionary());
                        writer.ListActivity(input, stream);
                        lengths[row] = (int)(stream.Position - offsets[row]);
                    }
                }
            }
        }

        /// <summary>
        /// Separates the specified channel.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="destination">The destination.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int channel, byte[] destination, int offset, int length)
        {
            // Copies row number channel, rowSize bytes, into destination at offset, so destination
            // needs room for offset + rowSize bytes.
            int rowSize = managerCache.ToggleDialog * QueueHelper.SearchFile(77641);
            if (typeof(TPixel) == typeof(byte))
            {
                byte[][] rows = (object)JoinTextFile as byte[][];
                Buffer.BlockCopy(rows[channel], QueueHelper.SearchFile(77645), destination, offset, rowSize);
            }
            else
            {
                byte swap;
                int[][] rows = (object)JoinTextFile as int[][];
                Buffer.BlockCopy(rows[channel], QueueHelper.SearchFile(77649), destination, offset, rowSize);
                // The swap loop starts at offset, so the swap indices inside each pixel group are
                // relative to the copied row and match the writers' reordering.
                for (int i = offset; i < rowSize + offset; i += QueueHelper.SearchFile(77677))
                {
                    swap = destination[i + QueueHelper.SearchFile(77653)];
                    destination[i + QueueHelper.SearchFile(77657)] = destination[i];
                    destination[i] = swap;

                    swap = destination[i + QueueHelper.SearchFile(77661)];
                    destination[i + QueueHelper.SearchFile(77665)] = destination[i + QueueHelper.SearchFile(77669)];
                    destination[i + QueueHelper.SearchFile(77673)] = swap;
                }
            }
        }
    }
}
#pragma warning restore
