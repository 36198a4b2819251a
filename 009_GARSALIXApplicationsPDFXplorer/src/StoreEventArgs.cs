/*
 * Writes an image to the caller's stream as a binary directory of entries, followed by a fixed
 * block of values, an optional palette, a strip table and the pixel data, all through a
 * BinaryWriter. InsertGroup works out every offset first (header, directory, fixed block,
 * palette), so entries can point forward to bytes not yet written. It then hands over to
 * LoadDrive, which writes the pixels raw, through a DeflateStream with two running sums, or
 * through other encoders. Encoded sizes are only known after writing, so LoadDrive seeks back to
 * patch the strip entry and the next-offset slot, then returns to the end of the data. Pixel rows
 * come from the base currentCategory source when it is set, otherwise from the base idInstance
 * buffer. The palette, the activeCancel flag and the mode in outputHandle must be set before
 * AttachControl or InsertGroup runs, because they decide the entry count and the bit depth.
 */
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StoreEventArgs : PluginStack
    {
        /// <summary>
        /// Byte count that ResolveToolbar reports when rows come from currentCategory. Only the
        /// second constructor sets it, so after the first constructor it stays 0.
        /// </summary>
        private long containerHandle;
        /// <summary>
        /// Written as the first value of the fixed block after the directory.
        /// </summary>
        private int propStoreCount;

        /// <summary>
        /// Written as the third value of the fixed block, after a value from
        /// FileStream.ProcessOutline.
        /// </summary>
        private int syncObjectEnabled;
        /// <summary>
        /// Palette source bytes. When null, no palette entry or palette bytes are written and
        /// paletteSize takes a value from FileStream.ProcessOutline.
        /// </summary>
        private byte[] outputInitialized;
        /// <summary>
        /// When true, the directory gets one more entry, and RegisterSymbol may raise the bit count
        /// in one mode.
        /// </summary>
        private bool activeCancel;
        /// <summary>
        /// Mode value. It picks the compression entry, is written as its own entry, and selects the
        /// bit count in RegisterSymbol.
        /// </summary>
        private short outputHandle;

        /// <summary>
        /// Sets the three mode fields from FileStream.ProcessOutline and leaves containerHandle at
        /// 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StoreEventArgs(int wrapperSet, int colorInitialized, DockingPaneLayout childCaption)
            : base(wrapperSet, colorInitialized, childCaption)
        {
            propStoreCount = FileStream.ProcessOutline(1254681);
            syncObjectEnabled = FileStream.ProcessOutline(1254685);
            outputHandle = (short)FileStream.ProcessOutline(1254689);
        }

        /// <summary>
        /// Same as the first constructor, and also stores idInstance in containerHandle so
        /// ResolveToolbar can report it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StoreEventArgs(int wrapperSet, int colorInitialized, ConnectionTree childCaption, long idInstance)
            : base(wrapperSet, colorInitialized, childCaption)
        {
            propStoreCount = FileStream.ProcessOutline(1254693);
            syncObjectEnabled = FileStream.ProcessOutline(1254697);
            outputHandle = (short)FileStream.ProcessOutline(1254701);
            containerHandle = idInstance;
        }

        /// <summary>
        /// Exposes propStoreCount, which InsertGroup writes into the fixed block.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int QuoteServer
        {
            get { return propStoreCount; }
            set { propStoreCount = value; }
        }

        /// <summary>
        /// Exposes syncObjectEnabled, which InsertGroup writes into the fixed block.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ListDatabase
        {
            get { return syncObjectEnabled; }
            set { syncObjectEnabled = value; }
        }

        /// <summary>
        /// Set before writing to get a palette. Its length decides both paletteSize and the count
        /// of the palette entry.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] SaveClient
        {
            get { return outputInitialized; }
            set { outputInitialized = value; }
        }

        /// <summary>
        /// Changing this alters tagCount, adds an entry and can change the bits per pixel, so set
        /// it before writing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool AttachWindow
        {
            get { return activeCancel; }
            set { activeCancel = value; }
        }

        /// <summary>
        /// Exposes the mode in outputHandle, which selects the compression entry and the bit count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short ReplaceWindow
        {
            get { return outputHandle; }
            set { outputHandle = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void AttachControl(Stream wrapperSet)
        {
            // Default write: passes InsertGroup flag, compression selector and error values from
            // FileStream.ProcessOutline.
            InsertGroup(wrapperSet, FileStream.ProcessOutline(1253857), FileStream.ProcessOutline(1253861), FileStream.ProcessOutline(1253865));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertGroup(Stream wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            // A childCaption of 0 picks one compression kind, a match with a value from
            // FileStream.ProcessOutline picks another, and anything else picks a third. The result
            // decides both the compression entry and which LoadDrive path runs.
            ContextList compression = (ContextList)(childCaption == 0 ? FileStream.ProcessOutline(1253881) : childCaption == FileStream.ProcessOutline(1253869) ? FileStream.ProcessOutline(1253877) : FileStream.ProcessOutline(1253873));

            // The writer is never disposed here, so the caller's stream stays open unless the
            // overflow path closes it.
            BinaryWriter writer = new BinaryWriter(wrapperSet);

            // The leading two shorts and an int are written only when the masked flag bits match.
            // The same flag test later decides how the next-offset slot is filled.
            if ((colorInitialized & FileStream.ProcessOutline(1253885)) == FileStream.ProcessOutline(1253889))
            {
                writer.Write((short)FileStream.ProcessOutline(1253893));
                writer.Write((short)FileStream.ProcessOutline(1253897));
                writer.Write(FileStream.ProcessOutline(1253901));
            }

            // All data offsets are measured from here, so anything written to the stream before
            // this call shifts them.
            long directoryStart = wrapperSet.Position;

            // The entry count must match the number of IncreaseStub calls below, including the
            // conditional palette entry and the activeCancel entry. Otherwise a reader would
            // misplace everything after the directory.
            short tagCount = (short)(outputInitialized != null ? FileStream.ProcessOutline(1253909) : FileStream.ProcessOutline(1253905));

            if (activeCancel)
            {
                tagCount = (short)(tagCount + (short)FileStream.ProcessOutline(1253913));
            }

            // By default DisposeControl returns the row count, which puts all rows in one strip
            // unless a subclass overrides it.
            int rowsPerStrip = DisposeControl();
            // Adds rowsPerStrip minus a value from FileStream.ProcessOutline to the row count
            // before dividing, so a partial final strip can count as a strip. With the default
            // override the numerator is about twice the row count.
            int stripCount = (this.colorInitialized + rowsPerStrip - FileStream.ProcessOutline(1253917)) / rowsPerStrip;

            // Each entry below is two shorts, an int count and a 4-byte value, so each takes 12
            // bytes.
            writer.Write(tagCount);
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1253921), (short)FileStream.ProcessOutline(1253925), this.wrapperSet);
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1253929), (short)FileStream.ProcessOutline(1253933), this.colorInitialized);
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1253937), (short)FileStream.ProcessOutline(1253941), this.childCaption);

            // When outputHandle is 0 the branch depends on a value from FileStream.ProcessOutline;
            // otherwise it depends on outputHandle matching another one. Within the first branch,
            // childCaption can replace the compression value with a fixed one.
            if (outputHandle == 0 ? FileStream.ProcessOutline(1253949) != 0 : outputHandle == FileStream.ProcessOutline(1253945))
            {
                if (this.childCaption == FileStream.ProcessOutline(1253953))
                {
                    IncreaseStub(writer, (short)FileStream.ProcessOutline(1253957), (short)FileStream.ProcessOutline(1253961), (int)FileStream.ProcessOutline(1253965));
                }
                else
                {
                    IncreaseStub(writer, (short)FileStream.ProcessOutline(1253969), (short)FileStream.ProcessOutline(1253973), (int)compression);
                }
            }
            else
            {
                IncreaseStub(writer, (short)FileStream.ProcessOutline(1253977), (short)FileStream.ProcessOutline(1253981), (int)compression);
            }

            IncreaseStub(writer, (short)FileStream.ProcessOutline(1253985), (short)FileStream.ProcessOutline(1253989), (int)outputHandle);
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1253993), (short)FileStream.ProcessOutline(1253997), (int)FileStream.ProcessOutline(1254001));

            // The palette size is computed before any entry that needs dataOffset, because the
            // palette sits between the fixed block and the data.
            int paletteSize = (outputInitialized != null) ? (outputInitialized.Length * (int)FileStream.ProcessOutline(1254009)) : (int)FileStream.ProcessOutline(1254005);

            // The pixel data starts after the optional header, tagCount entries of fixed size, the
            // fixed trailing values and the palette. This sum must stay in step with what is
            // actually written below.
            long dataOffset = directoryStart + FileStream.ProcessOutline(1254013) + tagCount * FileStream.ProcessOutline(1254017)
                + FileStream.ProcessOutline(1254021) + FileStream.ProcessOutline(1254025) + FileStream.ProcessOutline(1254029) + paletteSize;
            // The count comes from stripCount and the value is dataOffset, written through the
            // uint overload so offsets above int range are kept.
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254033), (short)FileStream.ProcessOutline(1254037), (uint)dataOffset, stripCount);

            // The bit count is also used by LoadDrive to size each row buffer, so both must use
            // the same mode and flags.
            int bitsPerPixel = RegisterSymbol();

            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254041), (short)FileStream.ProcessOutline(1254045), (int)bitsPerPixel);

            // This is the extra entry that tagCount already counted when activeCancel is true.
            if (activeCancel)
            {
                IncreaseStub(writer, (short)FileStream.ProcessOutline(1254049), (short)FileStream.ProcessOutline(1254053), (int)FileStream.ProcessOutline(1254057));
            }

            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254061), (short)FileStream.ProcessOutline(1254065), rowsPerStrip);
            writer.Flush();

            // Marks where the strip entry starts. LoadDrive seeks back here to overwrite it with
            // the real encoded length.
            long stripOffsetsPosition = writer.BaseStream.Position;

            // When the strip count matches a value from FileStream.ProcessOutline, the entry holds
            // the whole byte count from ResolveToolbar. Otherwise it points past the data to a
            // table of stripCount items.
            if (stripCount == FileStream.ProcessOutline(1254069))
            {
                IncreaseStub(writer, (short)FileStream.ProcessOutline(1254073), (short)FileStream.ProcessOutline(1254077), ResolveToolbar(), (int)FileStream.ProcessOutline(1254081));
            }
            else
            {
                IncreaseStub(writer, (short)FileStream.ProcessOutline(1254085), (short)FileStream.ProcessOutline(1254089), (int)(dataOffset + stripCount * FileStream.ProcessOutline(1254093)), stripCount);
            }

            // These offsets are computed back from the palette start (dataOffset - paletteSize),
            // so they depend on the layout of the values written after the directory.
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254097), (short)FileStream.ProcessOutline(1254101), (int)dataOffset - paletteSize - FileStream.ProcessOutline(1254105));
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254109), (short)FileStream.ProcessOutline(1254113), (int)dataOffset - paletteSize - FileStream.ProcessOutline(1254117));
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254121), (short)FileStream.ProcessOutline(1254125), (int)FileStream.ProcessOutline(1254129));
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254133), (short)FileStream.ProcessOutline(1254137), (int)FileStream.ProcessOutline(1254141));
            IncreaseStub(writer, (short)FileStream.ProcessOutline(1254145), (short)FileStream.ProcessOutline(1254149), (int)FileStream.ProcessOutline(1254153));

            // The palette entry's count is the raw source length, and its value is the palette
            // start.
            if (outputInitialized != null)
            {
                IncreaseStub(writer, (short)FileStream.ProcessOutline(1254157), (short)FileStream.ProcessOutline(1254161), (int)(dataOffset - paletteSize), outputInitialized.Length);
            }

            writer.Flush();

            // Stays at the value from FileStream.ProcessOutline when the header flag path is
            // taken, and LoadDrive then skips patching.
            long nextOffsetPosition = FileStream.ProcessOutline(1254165);
            bool overflow = FileStream.ProcessOutline(1254169) != 0;

            // With the matching flag bits a fixed value is written into the slot. Otherwise the
            // slot's position is saved so LoadDrive can rewrite it once the real data length is
            // known.
            if ((colorInitialized & FileStream.ProcessOutline(1254173)) == FileStream.ProcessOutline(1254177))
            {
                writer.Write(FileStream.ProcessOutline(1254181));
            }
            else
            {
                nextOffsetPosition = writer.BaseStream.Position;
                // The end is estimated from the unencoded size; LoadDrive recomputes it from the
                // encoded length.
                long dataEnd = dataOffset + ResolveToolbar();

                // If the estimated end is below a limit the result is fixed; otherwise it depends
                // on the compression kind. The true case writes a fixed value and arms the
                // overflow error, which is only thrown after the data is written.
                if (dataEnd < (long)(uint)FileStream.ProcessOutline(1254185) ? FileStream.ProcessOutline(1254193) != 0 : (int)compression == FileStream.ProcessOutline(1254189))
                {
                    writer.Write(FileStream.ProcessOutline(1254197));
                    overflow = FileStream.ProcessOutline(1254201) != 0;
                }
                else
                {
                    writer.Write((uint)dataOffset + ResolveToolbar());
                }
            }

            // Fixed block: propStoreCount, a value from FileStream.ProcessOutline,
            // syncObjectEnabled, and another. It is written straight after the slot, before the
            // palette.
            writer.Write(propStoreCount);
            writer.Write(FileStream.ProcessOutline(1254205));
            writer.Write(syncObjectEnabled);
            writer.Write(FileStream.ProcessOutline(1254209));

            writer.Flush();

            // Reorders the source bytes so the palette is written as three runs. The second and
            // third runs start colorCount and a multiple of colorCount entries later.
            if (outputInitialized != null)
            {
                byte[] palette = new byte[paletteSize];
                // colorCount is the source length divided by a value from
                // FileStream.ProcessOutline, so any leftover source bytes past the last full group
                // are ignored.
                for (int colorCount = outputInitialized.Length / FileStream.ProcessOutline(1254213), index = (int)FileStream.ProcessOutline(1254217); index < colorCount; index += FileStream.ProcessOutline(1254305))
                {
                    palette[(int)FileStream.ProcessOutline(1254221) * index] = outputInitialized[(int)FileStream.ProcessOutline(1254225) * index];
                    palette[(int)FileStream.ProcessOutline(1254229) * index + (int)FileStream.ProcessOutline(1254233)] = outputInitialized[(int)FileStream.ProcessOutline(1254237) * index];
                    palette[(int)FileStream.ProcessOutline(1254241) * (index + colorCount)] = outputInitialized[(int)FileStream.ProcessOutline(1254245) * index + (int)FileStream.ProcessOutline(1254249)];
                    palette[(int)FileStream.ProcessOutline(1254253) * (index + colorCount) + (int)FileStream.ProcessOutline(1254257)] = outputInitialized[(int)FileStream.ProcessOutline(1254261) * index + (int)FileStream.ProcessOutline(1254265)];
                    palette[(int)FileStream.ProcessOutline(1254269) * (index + (int)FileStream.ProcessOutline(1254273) * colorCount)] = outputInitialized[(int)FileStream.ProcessOutline(1254277) * index + (int)FileStream.ProcessOutline(1254281)];
                    palette[(int)FileStream.ProcessOutline(1254285) * (index + (int)FileStream.ProcessOutline(1254289) * colorCount) + (int)FileStream.ProcessOutline(1254293)] = outputInitialized[(int)FileStream.ProcessOutline(1254297) * index + (int)FileStream.ProcessOutline(1254301)];
                }

                // Written straight to the base stream, which is safe because the writer was
                // flushed just before.
                wrapperSet.Write(palette, (int)FileStream.ProcessOutline(1254309), paletteSize);
            }

            // The strip table is reserved as zeros here. Nothing in this class fills it later, and
            // it is written only when stripCount passes a threshold.
            byte[] stripTable = new byte[stripCount * FileStream.ProcessOutline(1254313) * FileStream.ProcessOutline(1254317)];

            if (stripCount > FileStream.ProcessOutline(1254321))
            {
                writer.Write(stripTable);
            }

            writer.Flush();

            // LoadDrive receives dataOffset, the strip entry position and the next-offset slot
            // position, so it can patch them after writing.
            LoadDrive(writer, compression, (uint)dataOffset, (uint)stripOffsetsPosition, (uint)nextOffsetPosition, stripCount, idInstance);

            // The error is thrown after all data is written and the writer is closed, so the
            // caller's stream is closed when MemoryTree propagates.
            if (overflow)
            {
                writer.Close();
                throw new MemoryTree(DeploymentProvider.FindCondition(360551), idInstance + FileStream.ProcessOutline(1254325));
            }
        }

        /// <summary>
        /// Writes one directory entry, using a count from FileStream.ProcessOutline.
        /// </summary>
        protected void IncreaseStub(BinaryWriter wrapperSet, short colorInitialized, short childCaption, int idInstance)
        {
            IncreaseStub(wrapperSet, colorInitialized, childCaption, idInstance, (int)FileStream.ProcessOutline(1254329));
        }

        /// <summary>
        /// Writes tag, type, count, then value, in that order. For example tag 5, type 2, value 7,
        /// count c gives 5, 2, c, 7, in the writer's little-endian form.
        /// </summary>
        protected void IncreaseStub(BinaryWriter wrapperSet, short colorInitialized, short childCaption, int idInstance, int currentCategory)
        {
            wrapperSet.Write(colorInitialized);
            wrapperSet.Write(childCaption);
            wrapperSet.Write(currentCategory);
            wrapperSet.Write(idInstance);
        }

        /// <summary>
        /// Same layout as the int overload but keeps a full unsigned value, which dataOffset and
        /// ResolveToolbar results need.
        /// </summary>
        protected void IncreaseStub(BinaryWriter wrapperSet, short colorInitialized, short childCaption, uint idInstance, int currentCategory)
        {
            wrapperSet.Write(colorInitialized);
            wrapperSet.Write(childCaption);
            wrapperSet.Write(currentCategory);
            wrapperSet.Write(idInstance);
        }

        /// <summary>
        /// Rows per strip. The default returns the base row count, so everything goes into one
        /// strip.
        /// </summary>
        protected virtual int DisposeControl()
        {
            return colorInitialized;
        }

        /// <summary>
        /// Unencoded data size: containerHandle when rows come from currentCategory, otherwise the
        /// length of the base idInstance buffer.
        /// </summary>
        protected virtual uint ResolveToolbar()
        {
            if (currentCategory != null)
            {
                return (uint)containerHandle;
            }
            else
            {
                return (uint)idInstance.Length;
            }
        }

        /// <summary>
        /// Picks the bits per pixel from outputHandle, starting from a default from
        /// FileStream.ProcessOutline. Only one mode adds more bits when activeCancel is set.
        /// </summary>
        private int RegisterSymbol()
        {
            int bits = (int)FileStream.ProcessOutline(1254333);
            // The ternary binds after the OR: outputHandle being 0 or matching the first value
            // selects a flag from FileStream.ProcessOutline; otherwise the test is equality with a
            // second value.
            if (outputHandle == 0 || outputHandle == FileStream.ProcessOutline(1254337) ? FileStream.ProcessOutline(1254345) != 0 : outputHandle == FileStream.ProcessOutline(1254341))
            {
                bits = (int)FileStream.ProcessOutline(1254349);
            }
            else if (outputHandle == (short)FileStream.ProcessOutline(1254353))
            {
                bits = (int)FileStream.ProcessOutline(1254357);

                if (activeCancel)
                {
                    bits += (int)FileStream.ProcessOutline(1254361);
                }
            }
            else if (outputHandle == (short)FileStream.ProcessOutline(1254365))
            {
                bits = (int)FileStream.ProcessOutline(1254369);
            }

            return bits;
        }

        /// <summary>
        /// Writes the base idInstance buffer either encoded, then patching the entry at idInstance
        /// and the value at currentCategory, or copied as-is.
        /// </summary>
        protected virtual void BuildLine(BinaryWriter wrapperSet, ContextList colorInitialized, int childCaption, int idInstance, int currentCategory, int containerHandle)
        {
            if (((int)colorInitialized == FileStream.ProcessOutline(1254373) ? 1 : 0) == FileStream.ProcessOutline(1254377))
            {
                // The start is saved so the writer can return to the end of the encoded data after
                // patching.
                long position = wrapperSet.BaseStream.Position;
                long length = FileStream.ProcessOutline(1254381);

                if ((int)colorInitialized == FileStream.ProcessOutline(1254385))
                {
                    // PathEditor.AddPage reports the length itself. The other encoder's length is
                    // measured from the stream position instead.
                    length = PathEditor.AddPage(this.idInstance, wrapperSet.BaseStream);
                }
                else
                {
                    StubList encoder = new StubList(new MethodStack());
                    encoder.AttachControl(this.idInstance, wrapperSet.BaseStream);
                    length = (wrapperSet.BaseStream.Position - position);
                }

                wrapperSet.Flush();
                // For example, 500 encoded bytes from position P rewrite the entry at idInstance
                // with 500, set the word at currentCategory to childCaption + 500, and leave the
                // stream at P + 500.
                position += length;

                // BinaryWriter.Seek takes an int offset, so patch positions must fit in int range.
                wrapperSet.Seek(idInstance, SeekOrigin.Begin);
                IncreaseStub(wrapperSet, (short)FileStream.ProcessOutline(1254393), (short)FileStream.ProcessOutline(1254397), (int)length);

                // A slot position at or below the threshold means there is no slot to patch.
                if (currentCategory > FileStream.ProcessOutline(1254401))
                {
                    wrapperSet.Seek(currentCategory, SeekOrigin.Begin);
                    wrapperSet.Write(childCaption + (int)length);
                }

                wrapperSet.BaseStream.Seek((int)position, SeekOrigin.Begin);
            }
            else
            {
                // Raw path: the buffer is copied whole with no patching.
                this.idInstance.WriteTo(wrapperSet.BaseStream);
            }
        }

        /// <summary>
        /// Called by InsertGroup with compression, dataOffset, the strip entry position, the
        /// next-offset slot position, stripCount and the error value. Encoded paths patch the strip
        /// entry with the real length; the raw path writes bytes only.
        /// </summary>
        protected virtual void LoadDrive(BinaryWriter wrapperSet, ContextList colorInitialized, uint childCaption, uint idInstance, uint currentCategory, int containerHandle, int outputInitialized)
        {
            // Compression kinds that compare equal here skip encoding and patching entirely (the
            // raw branch below).
            if (((int)colorInitialized == FileStream.ProcessOutline(1254413) ? 1 : 0) == FileStream.ProcessOutline(1254417))
            {
                long position = wrapperSet.BaseStream.Position;

                // Row size in bytes comes from this.wrapperSet, the bit count and
                // this.childCaption, rounded by a value from FileStream.ProcessOutline and then
                // divided.
                int rowLength = (this.wrapperSet * RegisterSymbol() * this.childCaption + FileStream.ProcessOutline(1254421)) / FileStream.ProcessOutline(1254425);
                byte[] row = new byte[rowLength];

                long length = FileStream.ProcessOutline(1254429);

                // The Deflate path: a two-byte-marked header, the compressed rows, then four
                // trailer bytes from the two running sums.
                if ((int)colorInitialized == FileStream.ProcessOutline(1254433))
                {
                    byte[] block = new byte[FileStream.ProcessOutline(1254437)];
                    byte[] buffer = new byte[block.Length * FileStream.ProcessOutline(1254441)];
                    // A MemoryStream over a fixed array cannot grow, so each row's compressed
                    // output must fit in buffer.
                    MemoryStream bufferStream = new MemoryStream(buffer);

                    Stream output = wrapperSet.BaseStream;
                    // Only two header bytes are set; the rest stay zero.
                    byte[] header = new byte[FileStream.ProcessOutline(1254445)];

                    header[FileStream.ProcessOutline(1254449)] = (byte)FileStream.ProcessOutline(1254453);
                    header[FileStream.ProcessOutline(1254457)] = (byte)FileStream.ProcessOutline(1254461);

                    output.Write(header, FileStream.ProcessOutline(1254465), (int)FileStream.ProcessOutline(1254469));

                    // The two sums start from values from FileStream.ProcessOutline and are
                    // updated row by row by reference.
                    uint checksumLow = (uint)FileStream.ProcessOutline(1254473);
                    uint checksumHigh = (uint)FileStream.ProcessOutline(1254477);

                    // Rows come from currentCategory when it is set, otherwise they are read in
                    // order from the base idInstance buffer.
                    if (this.currentCategory != null)
                    {
                        length = RebuildMethod(wrapperSet.BaseStream, row, buffer, bufferStream, ref checksumLow, ref checksumHigh);
                    }
                    else
                    {
                        length = DisconnectBitmap(wrapperSet.BaseStream, row, buffer, bufferStream, ref checksumLow, ref checksumHigh);
                    }

                    // The length is counted by hand here, since the header and trailer bypass the
                    // position difference used by the other paths.
                    length += FileStream.ProcessOutline(1254481);

                    // Writes what disposing the DeflateStream added to bufferStream after the last
                    // row.
                    wrapperSet.BaseStream.Write(buffer, (int)FileStream.ProcessOutline(1254485), (int)bufferStream.Position);
                    length += bufferStream.Position;
                    // Each sum is written as the value shifted right by a value from
                    // FileStream.ProcessOutline, then its low byte, with checksumHigh first.
                    wrapperSet.BaseStream.WriteByte((byte)(checksumHigh >> (int)FileStream.ProcessOutline(1254489)));
                    wrapperSet.BaseStream.WriteByte((byte)checksumHigh);
                    wrapperSet.BaseStream.WriteByte((byte)(checksumLow >> FileStream.ProcessOutline(1254493)));
                    wrapperSet.BaseStream.WriteByte((byte)checksumLow);
                    length += (int)FileStream.ProcessOutline(1254497);
                }
                else
                {
                    // The other encoders: ActionCollection over a StubCollection for row sources,
                    // StubList for the buffer.
                    if (this.currentCategory != null)
                    {
                        StubCollection target = new StubCollection(wrapperSet.BaseStream);
                        ActionCollection encoder = new ActionCollection(target, "");
                        bool started = encoder.BatchBuild();
                        bool prepared = encoder.DisconnectBitmap();

                        // Each row is filled from currentCategory and handed to the encoder;
                        // RebuildMethod then finishes it.
                        for (int rowIndex = FileStream.ProcessOutline(1254501); rowIndex < this.colorInitialized; rowIndex += FileStream.ProcessOutline(1254513))
                        {
                            this.currentCategory.OpenPartition(rowIndex, row, (int)FileStream.ProcessOutline(1254505), row.Length);
                            bool written = encoder.UnregisterLine(row, (int)FileStream.ProcessOutline(1254509), row.Length);
                        }

                        encoder.RebuildMethod();
                    }
                    else
                    {
                        StubList encoder = new StubList(new MethodStack());
                        encoder.AttachControl(this.idInstance, wrapperSet.BaseStream);
                    }

                    // Length is the number of bytes the encoder added to the stream.
                    length = (wrapperSet.BaseStream.Position - position);
                }

                wrapperSet.Flush();
                // position now marks the end of the data, where the stream returns after patching.
                position += length;

                // Overwrites the strip entry that InsertGroup wrote, replacing its value with the
                // encoded length.
                wrapperSet.BaseStream.Seek(idInstance, SeekOrigin.Begin);
                IncreaseStub(wrapperSet, (short)FileStream.ProcessOutline(1254521), (short)FileStream.ProcessOutline(1254525), (int)length);

                // The slot is only patched when InsertGroup recorded a position for it.
                if (currentCategory > (uint)FileStream.ProcessOutline(1254529))
                {
                    wrapperSet.Flush();
                    wrapperSet.BaseStream.Seek(currentCategory, SeekOrigin.Begin);
                    long end = childCaption + length;

                    // When the end passes the limit, a fixed value is written into the slot, then
                    // the writer is closed and MemoryTree is thrown. The caller's stream is closed
                    // as well.
                    if ((end < (long)(uint)FileStream.ProcessOutline(1254537) ? 1 : 0) == FileStream.ProcessOutline(1254541))
                    {
                        wrapperSet.Write(FileStream.ProcessOutline(1254545));
                        wrapperSet.Flush();
                        wrapperSet.Close();
                        throw new MemoryTree(DeploymentProvider.FindCondition(360551), outputInitialized + FileStream.ProcessOutline(1254549));
                    }
                    else
                    {
                        wrapperSet.Write(childCaption + (uint)length);
                    }
                }

                // Returning to the data end lets InsertGroup's caller keep appending.
                wrapperSet.BaseStream.Seek(position, SeekOrigin.Begin);
            }
            else
            {
                // Raw path: rows are copied unencoded and no entry is patched.
                if (this.currentCategory != null)
                {
                    int bitsPerPixel = RegisterSymbol();
                    // Uses the same row size formula as the encoded path, so both agree on bytes
                    // per row.
                    byte[] rowBuffer = new byte[(this.wrapperSet * bitsPerPixel * this.childCaption + FileStream.ProcessOutline(1254421)) / FileStream.ProcessOutline(1254425)];

                    for (int rowIndex = FileStream.ProcessOutline(1254557); rowIndex < this.colorInitialized; rowIndex += FileStream.ProcessOutline(1254569))
                    {
                        this.currentCategory.OpenPartition(rowIndex, rowBuffer, (int)FileStream.ProcessOutline(1254561), rowBuffer.Length);
                        wrapperSet.BaseStream.Write(rowBuffer, (int)FileStream.ProcessOutline(1254565), rowBuffer.Length);
                    }
                }
                else
                {
                    // Without a row source, the whole base idInstance buffer is copied.
                    this.idInstance.WriteTo(wrapperSet.BaseStream);
                }
            }
        }

        /// <summary>
        /// Compresses rows read in order from the base idInstance buffer into idInstance (the
        /// MemoryStream). It moves the compressed bytes to the output after each row and returns
        /// how many bytes it moved.
        /// </summary>
        private long DisconnectBitmap(Stream wrapperSet, byte[] colorInitialized, byte[] childCaption, MemoryStream idInstance, ref uint currentCategory, ref uint containerHandle)
        {
            long length = FileStream.ProcessOutline(1254573);
            // Disposing the DeflateStream at the end flushes its last bytes into idInstance.
            // LoadDrive writes them out after this returns.
            using (System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(idInstance, System.IO.Compression.CompressionMode.Compress, FileStream.ProcessOutline(1254581) != 0))
            {
                for (int rowIndex = (int)FileStream.ProcessOutline(1254585); rowIndex < this.colorInitialized; rowIndex += FileStream.ProcessOutline(1254625))
                {
                    // The full row length is always compressed, so the buffer's current position
                    // decides which bytes each row gets.
                    int read = this.idInstance.Read(colorInitialized, 0, colorInitialized.Length);
                    deflate.Write(colorInitialized, (int)FileStream.ProcessOutline(1254597), colorInitialized.Length);
                    // Copies only the compressed bytes produced so far, then rewinds so the fixed
                    // buffer is reused for the next row.
                    wrapperSet.Write(childCaption, (int)FileStream.ProcessOutline(1254601), (int)idInstance.Position);
                    length += idInstance.Position;
                    idInstance.Position = (int)FileStream.ProcessOutline(1254605);

                    // The sums use the uncompressed row bytes: the first adds each byte, the
                    // second adds the first. Each is reduced modulo a value from
                    // FileStream.ProcessOutline.
                    for (int index = (int)FileStream.ProcessOutline(1254609); index < colorInitialized.Length; index += FileStream.ProcessOutline(1254621))
                    {
                        currentCategory = (currentCategory + (uint)colorInitialized[index]) % (uint)FileStream.ProcessOutline(1254613);
                        containerHandle = (containerHandle + currentCategory) % (uint)FileStream.ProcessOutline(1254617);
                    }
                }
            }

            return length;
        }

        /// <summary>
        /// Same as DisconnectBitmap, but each row is fetched from currentCategory by row index
        /// instead of read from the buffer.
        /// </summary>
        private long RebuildMethod(Stream wrapperSet, byte[] colorInitialized, byte[] childCaption, MemoryStream idInstance, ref uint currentCategory, ref uint containerHandle)
        {
            long length = FileStream.ProcessOutline(1254629);
            using (System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(idInstance, System.IO.Compression.CompressionMode.Compress, FileStream.ProcessOutline(1254637) != 0))
            {
                for (int rowIndex = (int)FileStream.ProcessOutline(1254641); rowIndex < this.colorInitialized; rowIndex += FileStream.ProcessOutline(1254677))
                {
                    // OpenPartition fills the whole row buffer for this row index before it is
                    // compressed and summed.
                    this.currentCategory.OpenPartition(rowIndex, colorInitialized, (int)FileStream.ProcessOutline(1254645), colorInitialized.Length);
                    deflate.Write(colorInitialized, (int)FileStream.ProcessOutline(1254649), colorInitialized.Length);
                    wrapperSet.Write(childCaption, (int)FileStream.ProcessOutline(1254653), (int)idInstance.Position);
                    length += idInstance.Position;
                    idInstance.Position = (int)FileStream.ProcessOutline(1254657);

                    for (int index = (int)FileStream.ProcessOutline(1254661); index < colorInitialized.Length; index += FileStream.ProcessOutline(1254673))
                    {
                        currentCategory = (currentCategory + (uint)colorInitialized[index]) % (uint)FileStream.ProcessOutline(1254665);
                        containerHandle = (containerHandle + currentCategory) % (uint)FileStream.ProcessOutline(1254669);
                    }
                }
            }

            return length;
        }
    }
}
