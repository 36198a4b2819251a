/*
 * Turns one TIFF image file directory, held as a tag table keyed by EmulatorContext, into a PDF
 * image stream, with an optional soft mask built from a fourth, alpha, byte per pixel.
 * GenerateWindow depends on CheckAssembly, NavigateDomain and DisposeMemory having filled
 * bitsPerSample, resMatch and colorMap, and, when parseImageData is false, on RebuildCommand
 * having loaded the strips. With parseImageData false, strip data is re-encoded while the stream
 * is built; when it is true (deferred mode), the image and any mask are FileManager streams whose
 * currentManager event later calls SavePath or ExitTreeNode to read and re-encode strips straight
 * from the source.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
using System.Collections.Generic;
    using System.IO;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Fonts;
    using GARSALIX.Components.PDF4NET.Core.Filters;
    using GARSALIX.Components.PDF4NET.Imaging.Tiff;

    /// <summary>
    /// Represents the image file directory (IFD) structure of TIFF image.
    /// </summary>
    internal class FormTree
    {
        /// <summary>
        /// Reader over the TIFF data. Its ReduceFunction stream is seeked and read directly, and
        /// AddBuilder and ToggleFunction read the next value at the current position, so every
        /// array read depends on the seek just before it.
        /// </summary>
        private DiskSerializer source;
        /// <summary>
        /// Tag table for this directory, filled from outside through HideReference. Every getter
        /// and loader here checks ContainsKey first, so a missing tag gives a default value or a
        /// skipped step rather than an exception.
        /// </summary>
        private Dictionary<EmulatorContext, DatabaseInvoker> dict;
        /// <summary>
        /// Filled by ShowTextFile. Null means the offset or count table was out of range, or the
        /// two tables had unequal lengths; every reader of the strips tests only this field for
        /// null.
        /// </summary>
        private uint[] stripOffsets;
        /// <summary>
        /// Byte length of each strip, paired by index with stripOffsets.
        /// </summary>
        private uint[] stripByteCounts;
        /// <summary>
        /// Set by GenerateWindow and read again by the SavePath and ExitTreeNode callbacks, so
        /// those callbacks depend on GenerateWindow having run on this instance.
        /// </summary>
        private TiffCompression compression;
        /// <summary>
        /// False loads and re-encodes strip data while the stream is built; true defers that work
        /// to the FileManager callbacks.
        /// </summary>
        private bool parseImageData;
        /// <summary>
        /// Set in GenerateWindow from the required propStoreDisposed tag. It chooses the PDF color
        /// space, the CCITT BlackIs1 flag and, in the LZW callbacks, how many bytes make up a
        /// pixel.
        /// </summary>
        private SelectionHelper photoInterpretation;
        /// <summary>
        /// Defaults to 1 in GenerateWindow. Only the value 2 changes the work done: it turns on the
        /// undo of horizontal differencing in the LZW paths.
        /// </summary>
        private int samplesPerPixel;
        /// <summary>
        /// Filled by CheckAssembly. AllocateStore takes element 0 as BitsPerComponent and, for LZW,
        /// the array length as the predictor's Colors.
        /// </summary>
        private uint[] bitsPerSample;
        /// <summary>
        /// Raw, still-encoded strip bytes loaded by FindControl, in offset-table order.
        /// </summary>
        private List<byte[]> imageStrips;
        /// <summary>
        /// Palette as interleaved red, green, blue bytes, one triple per entry. It is built by
        /// DisposeMemory or set through OrderNetwork.
        /// </summary>
        private byte[] colorMap;
        /// <summary>
        /// Strip bytes loaded by DisconnectCondition from the logSet and firstTimer tables.
        /// </summary>
        private List<byte[]> maskImageStrips;
        /// <summary>
        /// Filled by NavigateDomain. Being non-null is what makes the uncompressed, deflate and LZW
        /// paths treat pixels as four bytes and send the fourth byte to a soft mask.
        /// </summary>
        private uint[] resMatch;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormTree"/> class.
        /// </summary>
        /// <param name="source">The source BinaryReader supplied to the IFD.</param>
        /// <param name="parseImageData">Value indicating whether the data of the tiff should be parsed.</param>
        internal FormTree(DiskSerializer source, bool parseImageData)
        {
            this.source = source;
            this.parseImageData = parseImageData;
            this.dict = new Dictionary<EmulatorContext, DatabaseInvoker>();
            this.imageStrips = new List<byte[]>();
            this.maskImageStrips = new List<byte[]>();
        }

        /// <summary>
        /// Gets the tag table of this IFD.
        /// </summary>
        internal Dictionary<EmulatorContext, DatabaseInvoker> HideReference
        {
            get
            {
                // Returns the field itself, not a copy, so the tags a caller adds are the ones
                // every getter and loader here sees.
                return this.dict;
            }
        }

        /// <summary>
        /// Empty until RebuildCommand loads the image strips. The list object itself is created
        /// once in the constructor and never replaced.
        /// </summary>
        internal List<byte[]> DetachQueue { get { return this.imageStrips; } }

        /// <summary>
        /// Empty until DisconnectCondition runs, directly or through RebuildCommand, and finds both
        /// mask tables.
        /// </summary>
        internal List<byte[]> DeleteToolbar { get { return this.maskImageStrips; } }

        /// <summary>
        /// GenerateWindow builds an Indexed color space from this when photoInterpretation is
        /// managerPosition. Assigning null makes that case fall back to DeviceGray.
        /// </summary>
        internal byte[] OrderNetwork { get { return this.colorMap; } set { this.colorMap = value; } }

        /// <summary>
        /// Only element 0 and the length are read when the image is built. Setting null makes
        /// AllocateStore throw unless the compression is Group3Fax or Group4Fax.
        /// </summary>
        internal uint[] SearchAssembly { get { return this.bitsPerSample; } set { this.bitsPerSample = value; } }

        /// <summary>
        /// Assigning any non-null array turns on four-byte pixel handling and soft-mask output. The
        /// array's contents are never read here.
        /// </summary>
        internal uint[] BuildForm { get { return this.resMatch; } set { this.resMatch = value; } }

        /// <summary>
        /// Image width. It is used as the PDF Width, as the row length in CreateImageData, and as
        /// Columns for the CCITT and predictor work. It is -1 when the messageCount tag is absent.
        /// The uint value is cast to int, so anything above int.MaxValue comes out negative.
        /// </summary>
        internal int FormatActivity
        {
            get
            {
                int width = -1;
                if (this.dict.ContainsKey(EmulatorContext.messageCount))
                {
                    width = (int)this.dict[EmulatorContext.messageCount].ReduceFunction;
                }

                return width;
            }
        }

        /// <summary>
        /// Image height. It is used as the PDF Height and as the row count handed to CcittEncoder
        /// and SelectionProvider. It is -1 when the managerPosition tag is absent.
        /// </summary>
        internal int SplitWindow
        {
            get
            {
                int height = -1;
                if (this.dict.ContainsKey(EmulatorContext.managerPosition))
                {
                    height = (int)this.dict[EmulatorContext.managerPosition].ReduceFunction;
                }

                return height;
            }
        }

        /// <summary>
        /// Reads EditPath from the childOptions tag through an int cast, so the result is always a
        /// whole number. It is 0 when the tag is absent.
        /// </summary>
        internal double PrintAssistant
        {
            get
            {
                double xResolution = 0d;
                if (this.dict.ContainsKey(EmulatorContext.childOptions))
                {
                    xResolution = (int)this.dict[EmulatorContext.childOptions].EditPath;
                }

                return xResolution;
            }
        }

        /// <summary>
        /// Same as PrintAssistant, but for the rootUserData tag.
        /// </summary>
        internal double ReplaceBuilder
        {
            get
            {
                double yResolution = 0d;
                if (this.dict.ContainsKey(EmulatorContext.rootUserData))
                {
                    yResolution = (int)this.dict[EmulatorContext.rootUserData].EditPath;
                }

                return yResolution;
            }
        }

        /// <summary>
        /// Returns the sessionToken tag's value, or -1 when that tag is absent.
        /// </summary>
        internal int DisableQueue
        {
            get
            {
                int resolutionUnit = -1;
                if (this.dict.ContainsKey(EmulatorContext.sessionToken))
                {
                    resolutionUnit = (int)this.dict[EmulatorContext.sessionToken].ReduceFunction;
                }

                return resolutionUnit;
            }
        }

        /// <summary>
        /// Returns the managerHandle tag's value, or -1 when that tag is absent.
        /// </summary>
        internal int ReplaceStub
        {
            get
            {
                int planarConfiguration = -1;
                if (this.dict.ContainsKey(EmulatorContext.managerHandle))
                {
                    planarConfiguration = (int)this.dict[EmulatorContext.managerHandle].ReduceFunction;
                }

                return planarConfiguration;
            }
        }

        /// <summary>
        /// Loads strip data. When both logSet and firstTimer exist, only the mask strips are loaded
        /// and the method returns. The image strips from managerHeader and rootVersion are
        /// therefore loaded only when that first pair is incomplete. With neither pair present,
        /// nothing is read and both lists stay empty.
        /// </summary>
        internal void RebuildCommand()
        {
            if (this.dict.ContainsKey(EmulatorContext.logSet))
            {
                if (this.dict.ContainsKey(EmulatorContext.firstTimer))
                {
                    this.DisconnectCondition();
                    return;
                }
            }

            if (this.dict.ContainsKey(EmulatorContext.managerHeader))
            {
                if (this.dict.ContainsKey(EmulatorContext.rootVersion))
                {
                    this.FindControl();
                }
            }
        }

        /// <summary>
        /// Reads two parallel tables and copies each strip they describe into maskImageStrips.
        /// Whatever the local names say, the values from the logSet entry are the positions seeked
        /// to, and those from firstTimer are the lengths read. Any failed check returns quietly,
        /// leaving the list with the strips already added.
        /// </summary>
        internal void DisconnectCondition()
        {
            if (this.dict.ContainsKey(EmulatorContext.logSet))
            {
                if (this.dict.ContainsKey(EmulatorContext.firstTimer))
                {
                    DatabaseInvoker byteCountsEntry = this.dict[EmulatorContext.logSet];
                    // With more than one value, the entry holds the stream position of an array.
                    // The check asks for at least two bytes per value, computed in long so a large
                    // count cannot overflow. For example, 10 values at position 100 need a stream
                    // of at least 120 bytes.
                    if (byteCountsEntry.UncheckAspect > 1 && !this.IsWithinSource(byteCountsEntry.ReduceFunction, (long)byteCountsEntry.UncheckAspect * 2))
                    {
                        return;
                    }

                    uint[] off = new uint[byteCountsEntry.UncheckAspect];
                    // A single value is stored in the entry itself, so no seek is needed. A count
                    // of 0 gives an empty table and no strips.
                    if (off.Length == 1)
                    {
                        off[0] = byteCountsEntry.ReduceFunction;
                    }
                    else
                    {
                        // Values are read one after another from this position, so nothing may
                        // move the stream between this seek and the end of the loop.
                        long pos = this.source.ReduceFunction.Seek(byteCountsEntry.ReduceFunction, SeekOrigin.Begin);
                        for (int i = 0; i < off.Length; i++)
                        {
                            // The entry's type decides the reader: AddBuilder for messageCount,
                            // ToggleFunction for anything else.
                            if (byteCountsEntry.CleanMemory == TreeNodeCollection.messageCount)
                            {
                                off[i] = this.source.AddBuilder();
                            }
                            else
                            {
                                off[i] = (uint)this.source.ToggleFunction();
                            }
                        }
                    }

                    DatabaseInvoker offsetsEntry = this.dict[EmulatorContext.firstTimer];
                    if (offsetsEntry.UncheckAspect > 1 && !this.IsWithinSource(offsetsEntry.ReduceFunction, (long)offsetsEntry.UncheckAspect * 2))
                    {
                        return;
                    }

                    uint[] counts = new uint[offsetsEntry.UncheckAspect];
                    if (counts.Length == 1)
                    {
                        counts[0] = offsetsEntry.ReduceFunction;
                    }
                    else
                    {
                        long pos = this.source.ReduceFunction.Seek(offsetsEntry.ReduceFunction, SeekOrigin.Begin);

                        for (int i = 0; i < counts.Length; i++)
                        {
                            if (offsetsEntry.CleanMemory == TreeNodeCollection.messageCount)
                            {
                                counts[i] = this.source.AddBuilder();
                            }
                            else
                            {
                                counts[i] = (uint)this.source.ToggleFunction();
                            }
                        }
                    }

                    // Positions and lengths are paired by index, so tables of unequal length load
                    // nothing.
                    if (counts.Length != off.Length)
                    {
                        return;
                    }

                    for (int i = 0; i < off.Length; i++)
                    {
                        // A length above int.MaxValue cannot size a byte array, and IsWithinSource
                        // rejects a strip that runs past the end of the stream. The first bad
                        // strip stops the loop, and earlier strips stay in the list.
                        if (counts[i] > int.MaxValue || !this.IsWithinSource(off[i], counts[i]))
                        {
                            return;
                        }

                        byte[] strip = new byte[(int)counts[i]];
                        long position = this.source.ReduceFunction.Seek(off[i], SeekOrigin.Begin);
                        // A short read also stops loading, rather than keeping a partly filled
                        // strip.
                        if (this.source.ReduceFunction.Read(strip, 0, strip.Length) != strip.Length)
                        {
                            return;
                        }

                        this.maskImageStrips.Add(strip);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the managerHeader table into stripOffsets and the rootVersion table into
        /// stripByteCounts. It uses the same inline-or-array rule and range check as
        /// DisconnectCondition. Failure is signalled only by setting stripOffsets to null, and
        /// stripByteCounts may still hold values. A table stored as an array moves the stream,
        /// which is why callers seek before reading strip data.
        /// </summary>
        private void ShowTextFile()
        {
            if (this.dict.ContainsKey(EmulatorContext.managerHeader))
            {
                if (this.dict.ContainsKey(EmulatorContext.rootVersion))
                {
                    DatabaseInvoker offsetsEntry = this.dict[EmulatorContext.managerHeader];
                    // The offset table must fit in the stream, at two bytes per value, before
                    // anything is read from it.
                    if (offsetsEntry.UncheckAspect > 1 && !this.IsWithinSource(offsetsEntry.ReduceFunction, (long)offsetsEntry.UncheckAspect * 2))
                    {
                        this.stripOffsets = null;
                        return;
                    }

                    // Allocated before the count table is checked, so a later failure has to null
                    // it again.
                    this.stripOffsets = new uint[offsetsEntry.UncheckAspect];
                    if (this.stripOffsets.Length == 1)
                    {
                        this.stripOffsets[0] = offsetsEntry.ReduceFunction;
                    }
                    else
                    {
                        this.source.ReduceFunction.Seek(offsetsEntry.ReduceFunction, SeekOrigin.Begin);
                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            if (offsetsEntry.CleanMemory == TreeNodeCollection.messageCount)
                            {
                                this.stripOffsets[i] = this.source.AddBuilder();
                            }
                            else
                            {
                                this.stripOffsets[i] = (uint)this.source.ToggleFunction();
                            }
                        }
                    }

                    DatabaseInvoker byteCountsEntry = this.dict[EmulatorContext.rootVersion];
                    if (byteCountsEntry.UncheckAspect > 1 && !this.IsWithinSource(byteCountsEntry.ReduceFunction, (long)byteCountsEntry.UncheckAspect * 2))
                    {
                        this.stripOffsets = null;
                        return;
                    }

                    this.stripByteCounts = new uint[byteCountsEntry.UncheckAspect];
                    if (this.stripByteCounts.Length == 1)
                    {
                        this.stripByteCounts[0] = byteCountsEntry.ReduceFunction;
                    }
                    else
                    {
                        long pos = this.source.ReduceFunction.Seek(byteCountsEntry.ReduceFunction, SeekOrigin.Begin);
                        for (int i = 0; i < this.stripByteCounts.Length; i++)
                        {
                            if (byteCountsEntry.CleanMemory == TreeNodeCollection.messageCount)
                            {
                                this.stripByteCounts[i] = this.source.AddBuilder();
                            }
                            else
                            {
                                this.stripByteCounts[i] = (uint)this.source.ToggleFunction();
                            }
                        }
                    }

                    // Offsets and counts are paired by index, so unequal lengths make both tables
                    // unusable.
                    if (this.stripByteCounts.Length != this.stripOffsets.Length)
                    {
                        this.stripOffsets = null;
                    }
                }
            }
        }

        /// <summary>
        /// Reads each strip named by the tables into imageStrips, in table order. Reading stops at
        /// the first strip that is too long for an array, lies outside the stream or is short-read;
        /// earlier strips stay in the list. If the tables are unusable, nothing is added. The list
        /// is never cleared, so a second call appends the strips again.
        /// </summary>
        private void FindControl()
        {
            this.ShowTextFile();
            if (this.stripOffsets != null)
            {
                for (int i = 0; i < this.stripOffsets.Length; i++)
                {
                    if (this.stripByteCounts[i] > int.MaxValue || !this.IsWithinSource(this.stripOffsets[i], this.stripByteCounts[i]))
                    {
                        return;
                    }

                    byte[] strip = new byte[(int)this.stripByteCounts[i]];
                    this.source.ReduceFunction.Seek(this.stripOffsets[i], SeekOrigin.Begin);
                    if (this.source.ReduceFunction.Read(strip, 0, strip.Length) != strip.Length)
                    {
                        return;
                    }

                    this.imageStrips.Add(strip);
                }
            }
        }

        /// <summary>
        /// Checks that length bytes starting at offset lie inside the source stream. The test
        /// subtracts rather than adds, so offset + length cannot overflow. For a 1000-byte stream,
        /// offset 900 allows lengths up to 100, and an offset equal to the stream length allows
        /// only 0.
        /// </summary>
        private bool IsWithinSource(long offset, long length)
        {
            long sourceLength = this.source.ReduceFunction.Length;
            return offset >= 0 && length >= 0 && offset <= sourceLength && length <= sourceLength - offset;
        }

        /// <summary>
        /// Builds colorMap from the dataEnabled entry, whose count is the total number of 16-bit
        /// values: all reds, then all greens, then all blues. Each value is read as two bytes with
        /// the first as the high byte. The three passes interleave the values into red, green, blue
        /// triples. A count that is not a multiple of three leaves the last one or two bytes of
        /// colorMap at 0.
        /// </summary>
        internal void DisposeMemory()
        {
            if (this.dict.ContainsKey(EmulatorContext.dataEnabled))
            {
                DatabaseInvoker colorEntry = this.dict[EmulatorContext.dataEnabled];
                this.colorMap = new byte[colorEntry.UncheckAspect];
                // colorCount is the number of entries per channel: a count of 768 gives 256
                // entries and a 768-byte map.
                int colorCount = colorEntry.UncheckAspect / 3;
                // The three loops read consecutively from here, so their order (red, green, blue)
                // must match the table layout.
                long pos = this.source.ReduceFunction.Seek(colorEntry.ReduceFunction, SeekOrigin.Begin);

                byte[] buf = new byte[2];
                for (int i = 0; i < colorCount; i++)
                {
                    int r = this.source.ReduceFunction.Read(buf, 0, buf.Length);
                    // High byte first: bytes 0x12 and 0x34 give 4660.
                    int color = 256 * buf[0] + buf[1];
                    // Values above 255 are scaled from 0..65535 down to 0..255 with rounding, so
                    // 65535 gives 255 and 32768 gives 128. Values up to 255 are kept as they are,
                    // so a table already in the 8-bit range is not shrunk towards 0.
                    this.colorMap[3 * i] = color > 255 ? (byte)(((255 * color / 65535d) + 0.5)) : (byte)color;
                }

                for (int i = 0; i < colorCount; i++)
                {
                    int r = this.source.ReduceFunction.Read(buf, 0, buf.Length);
                    int color = 256 * buf[0] + buf[1];
                    this.colorMap[(3 * i) + 1] = color > 255 ? (byte)(((255 * color / 65535d) + 0.5)) : (byte)color;
                }

                for (int i = 0; i < colorCount; i++)
                {
                    int r = this.source.ReduceFunction.Read(buf, 0, buf.Length);
                    int color = 256 * buf[0] + buf[1];
                    this.colorMap[(3 * i) + 2] = color > 255 ? (byte)(((255 * color / 65535d) + 0.5)) : (byte)color;
                }
            }
        }

        /// <summary>
        /// Fills bitsPerSample from the activeWindow entry: one value is stored inline, otherwise
        /// an array is read from the entry's position. When the tag is absent, bitsPerSample is
        /// left unchanged.
        /// </summary>
        internal void CheckAssembly()
        {
            if (this.dict.ContainsKey(EmulatorContext.activeWindow))
            {
                DatabaseInvoker bpsEntry = this.dict[EmulatorContext.activeWindow];
                if (bpsEntry.UncheckAspect == 1)
                {
                    this.bitsPerSample = new uint[1];
                    this.bitsPerSample[0] = bpsEntry.ReduceFunction;
                    return;
                }

                long pos = this.source.ReduceFunction.Seek(bpsEntry.ReduceFunction, SeekOrigin.Begin);
                this.bitsPerSample = new uint[bpsEntry.UncheckAspect];
                for (int i = 0; i < bpsEntry.UncheckAspect; i++)
                {
                    // Here managerMap selects ToggleFunction and any other type selects
                    // AddBuilder, the reverse of the test used by the strip-table readers.
                    if (bpsEntry.CleanMemory == TreeNodeCollection.managerMap)
                    {
                        this.bitsPerSample[i] = (uint)this.source.ToggleFunction();
                    }
                    else
                    {
                        this.bitsPerSample[i] = this.source.AddBuilder();
                    }
                }
            }
        }

        /// <summary>
        /// Fills resMatch from the categoryInitialized entry, with the same rules as CheckAssembly.
        /// AllocateStore and the callbacks test only whether resMatch is null, so the presence of
        /// this tag alone turns on alpha splitting.
        /// </summary>
        internal void NavigateDomain()
        {
            if (this.dict.ContainsKey(EmulatorContext.categoryInitialized))
            {
                DatabaseInvoker fillOrderEntry = this.dict[EmulatorContext.categoryInitialized];
                if (fillOrderEntry.UncheckAspect == 1)
                {
                    this.resMatch = new uint[1];
                    this.resMatch[0] = fillOrderEntry.ReduceFunction;
                    return;
                }

                long pos = this.source.ReduceFunction.Seek(fillOrderEntry.ReduceFunction, SeekOrigin.Begin);
                this.resMatch = new uint[fillOrderEntry.UncheckAspect];
                for (int i = 0; i < fillOrderEntry.UncheckAspect; i++)
                {
                    if (fillOrderEntry.CleanMemory == TreeNodeCollection.managerMap)
                    {
                        this.resMatch[i] = (uint)this.source.ToggleFunction();
                    }
                    else
                    {
                        this.resMatch[i] = this.source.AddBuilder();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new PDF image from the data of the tiff.
        /// </summary>
        /// <param name="alpha">True, if the alpha channel in the RGBA tiff should be preserved.</param>
        internal PDFCosStream GenerateWindow(bool alpha)
        {
            // propStoreDisposed is required: without it the method throws before any stream is
            // built. Its value, cast to SelectionHelper, picks the color space below.
            DatabaseInvoker photoInterpretationEntry = null;
            this.photoInterpretation = SelectionHelper.lastHandler;
            if (!this.dict.ContainsKey(EmulatorContext.propStoreDisposed))
            {
                throw new TiffDecodeException(TreeNodeStack.SortEmulator(26761));
            }
            else
            {
                photoInterpretationEntry = this.dict[EmulatorContext.propStoreDisposed];
                this.photoInterpretation = (SelectionHelper)(int)photoInterpretationEntry.ReduceFunction;
            }

            // Compression and samples per pixel default to Uncompressed and 1 when their tags are
            // missing. They are stored in fields because the deferred callbacks read them later.
            this.compression = TiffCompression.Uncompressed;
            if (this.dict.ContainsKey(EmulatorContext.urlDisposed))
            {
                DatabaseInvoker compressionEntry = this.dict[EmulatorContext.urlDisposed];
                this.compression = (TiffCompression)(int)compressionEntry.ReduceFunction;
            }

            this.samplesPerPixel = 1;
            if (this.dict.ContainsKey(EmulatorContext.namesInitialized))
            {
                DatabaseInvoker samplesEntry = this.dict[EmulatorContext.namesInitialized];
                this.samplesPerPixel = (int)samplesEntry.ReduceFunction;
            }


            // AllocateStore creates the stream object, so ColorSpace can only be set after it
            // returns.
            PDFCosStream image = this.AllocateStore(this.compression, this.samplesPerPixel, this.photoInterpretation, alpha);

            // Photometric values not listed here leave the image without a ColorSpace entry.
            switch (this.photoInterpretation)
            {
                case SelectionHelper.lastHandler:
                case SelectionHelper.managerMap:
                    {
                        image[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                        break;
                    }

                case SelectionHelper.messageCount:
                    {
                        image[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                        break;
                    }

                // Palette images become [/Indexed /DeviceRGB hival lookup], where hival is the
                // last palette index: a 768-byte map gives 255. Without a palette, the image is
                // shown as DeviceGray.
                case SelectionHelper.managerPosition:
                    {
                        if (this.colorMap != null)
                        {
                            PDFCosStream colorStream = new PDFCosStream();
                            // The lookup stream is declared FlateDecode for the bytes
                            // Filter.UncheckAspect produces from the palette, the same pairing
                            // used for the image data.
                            colorStream[PDFNames.Filter] = PDFNames.FlateDecode;
                            colorStream.InternalStream = Filter.UncheckAspect(new MemoryStream(this.colorMap));

                            PDFCosArray colorSpace = new PDFCosArray();
                            colorSpace.Add(PDFNames.Indexed);
                            colorSpace.Add(PDFNames.DeviceRGB);
                            colorSpace.Add(new PDFCosNumber((double)((this.colorMap.Length / 3) - 1)));
                            colorSpace.Add(colorStream);
                            image[PDFNames.ColorSpace] = colorSpace;
                        }
                        else
                        {
                            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                        }

                        break;
                    }

                case SelectionHelper.urlDisposed:
                    {
                        image[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
                        break;
                    }
            }

            return image;
        }

        private PDFCosStream AllocateStore(TiffCompression compression, int samplesPerPixel, SelectionHelper photoInterpretation, bool alpha)
        {
            // Creates the image stream and sets its dictionary, and when parseImageData is false
            // it also fills the data for each compression kind. In deferred mode only the
            // dictionary is set here; the bytes come from SavePath when FileManager raises
            // currentManager. A separate soft mask is attached when alpha bytes were found or, in
            // deferred mode, whenever resMatch is non-null.
            PDFCosStream image = null;
            if (!this.parseImageData)
            {
                image = new PDFCosStream();
            }
            else
            {
                // The deferred image stream reads from the source through FileManager. It gets
                // false for its flag when resMatch is set and the caller's alpha otherwise; the
                // mask stream below always gets the caller's alpha.
                FileManager imageManager = new FileManager(this.source.ReduceFunction, this.resMatch != null ? false : alpha);
                // SavePath does the strip reading when the event fires. It relies on compression,
                // photoInterpretation and samplesPerPixel already set by GenerateWindow.
                imageManager.currentManager += new SolutionLayout(this.SavePath);
                image = imageManager;
            }

            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.Width] = new PDFCosNumber((double)this.FormatActivity);
            image[PDFNames.Height] = new PDFCosNumber((double)this.SplitWindow);
            // Only the first sample size is used. Fax data without that tag is taken as 1 bit, and
            // any other case throws.
            if (this.bitsPerSample != null)
            {
                image[PDFNames.BitsPerComponent] = new PDFCosNumber((double)this.bitsPerSample[0]);
            }
            else if (compression == TiffCompression.Group3Fax || compression == TiffCompression.Group4Fax)
            {
                image[PDFNames.BitsPerComponent] = new PDFCosNumber(1);
            }
            else
            {
                throw new TiffDecodeException(TreeNodeStack.SortEmulator(26840));
            }

            // Collects alpha bytes when parseImageData is false; it exists only when resMatch is
            // set.
            PDFBlockStream smaskStream = null;
            if (this.resMatch != null)
            {
                smaskStream = new PDFBlockStream();
            }

            PDFBlockStream imageStream = new PDFBlockStream();
            switch (compression)
            {

                #region Uncompressed
                case TiffCompression.Uncompressed:
                    {
                        #region Strips
                        // The strips are joined, with alpha split off through CreateImageData when
                        // resMatch is set, and the whole image is then re-encoded once. In
                        // deferred mode only the filter name is set.
                        if (!this.parseImageData)
                        {
                            if (this.resMatch != null)
                            {
                                for (int i = 0; i < this.imageStrips.Count; i++)
                                {
                                    this.CreateImageData(new MemoryStream(this.imageStrips[i]), photoInterpretation, smaskStream).WriteTo(imageStream);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < this.imageStrips.Count; i++)
                                {
                                    imageStream.Write(this.imageStrips[i], 0, this.imageStrips[i].Length);
                                }
                            }

                            // Rewound before handing the stream on, so the encoder reads from the
                            // first byte.
                            imageStream.Position = 0;
                            image.InternalStream = Filter.UncheckAspect(imageStream);
                        }

                        // Set in both modes, so the bytes SavePath produces through
                        // tiffNetworkType are declared FlateDecode as well.
                        image[PDFNames.Filter] = PDFNames.FlateDecode;
                        break;
                        #endregion
                    }
                #endregion

                #region AdobeDeflate, Zip
                case TiffCompression.AdobeDeflate:
                case TiffCompression.Zip:
                    {
                        #region Strips
                        // Each strip goes through Filter.EditPath before alpha splitting, and the
                        // joined result is passed to Filter.UncheckAspect once for the whole
                        // image.
                        if (!this.parseImageData)
                        {
                            for (int i = 0; i < this.imageStrips.Count; i++)
                            {

                                PDFBlockStream strip = Filter.EditPath(new MemoryStream(this.imageStrips[i]));
                                if (this.resMatch != null)
                                {
                                    strip = this.CreateImageData(strip, photoInterpretation, smaskStream);
                                }

                                strip.WriteTo(imageStream);
                            }

                            imageStream.Position = 0;
                            image.InternalStream = Filter.UncheckAspect(imageStream);
                        }

                        image[PDFNames.Filter] = PDFNames.FlateDecode;
                        break;
                        #endregion
                    }
                #endregion

                #region LZW
                case TiffCompression.LZW:
                    {
                        // LZW strips are decoded, then re-encoded either as Flate or, for 1-bit
                        // images, as CCITT fax data.
                        image[PDFNames.Filter] = PDFNames.FlateDecode;

                        #region Strips
                        if (!this.parseImageData)
                        {
                            // Parameters for undoing TIFF horizontal differencing (Predictor 2),
                            // used only when samplesPerPixel is 2. Colors is the number of sample
                            // sizes listed.
                            PDFCosDictionary parms = new PDFCosDictionary();
                            parms[PDFNames.Colors] = new PDFCosNumber(this.bitsPerSample.Length);
                            parms[PDFNames.BitsPerComponent] = new PDFCosNumber(this.bitsPerSample[0]);
                            parms[PDFNames.Columns] = image[PDFNames.Width];
                            parms[PDFNames.Predictor] = new PDFCosNumber(2);

                            LzwFilter lzwFilter = new LzwFilter(null);
                            for (int i = 0; i < this.imageStrips.Count; i++)
                            {
                                // The decoder is reset for every strip, since each TIFF strip
                                // starts its own LZW code stream.
                                lzwFilter.UncheckAspect(null, false);
                                PDFBlockStream strip = lzwFilter.InsertDisk(new MemoryStream(this.imageStrips[i]));


                                // Only samplesPerPixel 2 runs the predictor step; any other count
                                // passes the decoded bytes on unchanged.
                                if (this.samplesPerPixel == 2)
                                {
                                    PDFBlockStream strip2 = new PDFBlockStream();
                                    Filter.CleanProcess(strip, parms, strip2);
                                    strip = strip2;
                                }

                                if (this.resMatch != null)
                                {
                                    strip = this.CreateImageData(strip, photoInterpretation, smaskStream);
                                }

                                strip.WriteTo(imageStream);
                            }

                            imageStream.Position = 0;

                            // Any sample size other than 1 becomes Flate. 1-bit images are
                            // re-encoded by CcittEncoder and described with K -1 and BlackIs1
                            // false.
                            if (this.bitsPerSample[0] != 1)
                            {
                                image.InternalStream = Filter.UncheckAspect(imageStream);
                            }
                            else
                            {
                                CcittEncoder encoder = new CcittEncoder(this.FormatActivity, this.SplitWindow, imageStream, this.photoInterpretation == SelectionHelper.lastHandler);
                                image.InternalStream = encoder.Encode();
                                PDFCosDictionary decodeParms = new PDFCosDictionary();
                                decodeParms[PDFNames.Columns] = new PDFCosNumber(this.FormatActivity);
                                decodeParms[PDFNames.K] = new PDFCosNumber(-1);
                                decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                                image[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                                image[PDFNames.DecodeParms] = decodeParms;
                            }
                        }
                        #endregion
                        break;
                    }
                #endregion

                #region CCITT
                case TiffCompression.CCITT1D:
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                    {
                        // K starts as 0 for Group3Fax, -1 for Group4Fax and 1 for CCITT1D; this is
                        // the value the strip decoder uses. BlackIs1 is true only for the
                        // lastHandler photometric case.
                        PDFCosDictionary decodeParms = new PDFCosDictionary();
                        decodeParms[PDFNames.Columns] = new PDFCosNumber(this.FormatActivity);
                        decodeParms[PDFNames.K] = new PDFCosNumber(compression == TiffCompression.Group3Fax ? 0 : (compression == TiffCompression.Group4Fax ? -1 : 1));
                        if (this.photoInterpretation == SelectionHelper.lastHandler)
                        {
                            decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(true);
                        }
                        else
                        {
                            decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                        }

                        #region Strips
                        if (!this.parseImageData)
                        {
                            // Group4Fax and CCITT1D strips go to a single SelectionProvider as one
                            // list. columns comes from colorAvailable (0 when absent) and rows
                            // from dataList (1 when absent).
                            if (compression == TiffCompression.Group4Fax || compression == TiffCompression.CCITT1D)
                            {
                                int columns = 0;
                                int rows = 1;
                                if (this.dict.ContainsKey(EmulatorContext.colorAvailable))
                                {
                                    columns = (int)this.dict[EmulatorContext.colorAvailable].ReduceFunction;
                                }

                                if (this.dict.ContainsKey(EmulatorContext.dataList))
                                {
                                    rows = (int)this.dict[EmulatorContext.dataList].ReduceFunction;
                                }

                                SelectionProvider faxEncoder = new SelectionProvider(compression, this.FormatActivity, this.SplitWindow, columns, this.imageStrips, rows);
                                imageStream = faxEncoder.FreeEditor();
                            }
                            else
                            {
                                // Group3Fax strips are decoded one by one with DomainSettings.
                                // Rows from colorAvailable is present only for this decoding and
                                // is removed afterwards, so it does not reach the final
                                // dictionary.
                                if (this.dict.ContainsKey(EmulatorContext.colorAvailable))
                                {
                                    decodeParms[PDFNames.Rows] = new PDFCosNumber((int)this.dict[EmulatorContext.colorAvailable].ReduceFunction);
                                }

                                DomainSettings cds = new DomainSettings(decodeParms);
                                for (int i = 0; i < this.imageStrips.Count; i++)
                                {
                                    PDFBlockStream decodedData = new PDFBlockStream();
                                    cds.EnableDockingPane(new PDFMemoryStream(this.imageStrips[i]), decodedData);
                                    decodedData.WriteTo(imageStream);
                                    cds.RemoveWindow();
                                }

                                decodeParms[PDFNames.Rows] = null;
                            }

                            imageStream.Position = 0;
                            // Whatever the input kind, the decoded bits are re-encoded by
                            // CcittEncoder as one stream for the whole image.
                            CcittEncoder encoder = new CcittEncoder(this.FormatActivity, this.SplitWindow, imageStream, false);
                            image.InternalStream = encoder.Encode();
                        }
                        #endregion

                        image[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                        // K is overwritten with -1 after decoding, because the stored data is
                        // always CcittEncoder output: here when parseImageData is false, and in
                        // SavePath in deferred mode. This matches the K -1 the LZW branch writes
                        // for its CcittEncoder data.
                        decodeParms[PDFNames.K] = new PDFCosNumber(-1);
                        image[PDFNames.DecodeParms] = decodeParms;
                        break;
                    }
                #endregion

                #region TIFF Technical Note 2 - 22nd March 2002

                // JPEG kinds set no filter and no data here.
                case TiffCompression.JPEG:
                    {
                        break;
                    }

                case TiffCompression.JPEG2:
                    {
                        break;
                    }
                #endregion

            }

            // A mask is attached in two cases. When parseImageData is false, it is attached if
            // splitting found at least one alpha byte other than 255, since CreateImageData
            // empties smaskStream otherwise. In deferred mode, it is attached whenever resMatch is
            // set, without looking at the alpha values.
            if ((smaskStream != null && smaskStream.Length > 0) || (this.parseImageData && this.imageStrips != null && this.resMatch != null))
            {
                PDFCosStream smask = null;
                if (this.parseImageData)
                {
                    // The deferred mask stream gets the caller's alpha flag and ExitTreeNode as
                    // its data callback.
                    FileManager smaskImage = new FileManager(this.source.ReduceFunction, alpha);
                    smaskImage.currentManager += new SolutionLayout(this.ExitTreeNode);
                    smask = smaskImage;
                }
                else
                {
                    smask = new PDFCosStream();
                }

                smask[PDFNames.Width] = new PDFCosNumber(this.FormatActivity);
                smask[PDFNames.Height] = new PDFCosNumber(this.SplitWindow);
                // The mask is always 8-bit gray with one byte per pixel, taken from the fourth
                // byte of each pixel.
                smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smask[PDFNames.Subtype] = PDFNames.Image;
                smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smask[PDFNames.Filter] = PDFNames.FlateDecode;
                if (!this.parseImageData)
                {
                    // Mask bytes are re-encoded the same way as the image data.
                    smask.InternalStream = Filter.UncheckAspect(smaskStream);
                }

                image[PDFNames.SMask] = smask;
            }

            return image;
        }

        private PDFBlockStream CreateImageData(Stream strip, SelectionHelper photoInterpretation, Stream smaskStream)
        {
            // Splits RGB rows with four bytes per pixel into three color bytes for the image and
            // one alpha byte for smaskStream. Rows are read width * 4 bytes at a time. For a width
            // of 2, the bytes R G B A R G B A become R G B R G B, and the two alpha bytes go to
            // the mask. If every alpha byte read in this call is 255, the mask stream is truncated
            // to zero length.
            PDFBlockStream imageData = new PDFBlockStream();
            int length = 0;
            int buffLength = 0;
            int count = this.FormatActivity;
            bool empty = false;
            // Only the messageCount photometric case gets buffers sized to a row.
            if (photoInterpretation == SelectionHelper.messageCount)
            {
                length = 4 * count;
                buffLength = 3 * count;
            }

            byte[] chunkBytes = new byte[length];
            byte[] dataBytes = new byte[buffLength];
            while (strip.Read(chunkBytes, 0, chunkBytes.Length) > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // Copies bytes 0..2 of each 4-byte pixel to positions 3*i..3*i+2, dropping the
                    // alpha byte.
                    Array.Copy(chunkBytes, 4 * i, dataBytes, 3 * i, 3);
                }

                if (smaskStream != null)
                {
                    for (int i = 0; i < count; i++)
                    {
                        smaskStream.WriteByte(chunkBytes[(4 * i) + 3]);
                        // Any alpha byte below 255 marks the mask as needed.
                        if (chunkBytes[(4 * i) + 3] != 255)
                        {
                            empty = true;
                        }
                    }
                }

                imageData.Write(dataBytes, 0, dataBytes.Length);
            }

            if (!empty)
            {
                smaskStream.SetLength(0);
            }

            return imageData;
        }

        private void SavePath(Stream strip, MethodSite data, long pos)
        {
            // Writes the image's data when the deferred FileManager stream asks for it. Each strip
            // is read from the given stream and decoded by compression kind; alpha bytes are
            // dropped when resMatch is set, and the rest is pushed through tiffNetworkType into
            // hd. The strip tables are reread on every call, and unusable tables mean nothing is
            // written.
            this.ShowTextFile();
            if (this.stripOffsets == null)
            {
                return;
            }

            // buf holds up to 1 MB of raw strip bytes per read, and decodedBuf holds the bytes
            // kept after alpha is dropped. hd is a 5 MB output area reused for every chunk, so
            // each chunk's output is passed on before hdr is rewound.
            byte[] buf = new byte[1024 * 1024];
            byte[] decodedBuf = new byte[1024 * 1024];
            byte[] hd = new byte[1024 * 1024 * 5];
            MemoryStream hdr = new MemoryStream(hd);
            // tiffNetworkType writes into hdr, so its output for one chunk spans hd[0 ..
            // hdr.Position), the range handed to DisposeMemory.
            NetworkType tiffNetworkType = new NetworkType(hdr, DiskSite.lastHandler, DockingPaneContext.variableID);
            int decLength = 0;
            int r = 0;
            TiffCompression compression = this.compression;
            switch (compression)
            {
                #region no-compression
                case TiffCompression.Uncompressed:
                    {
                        #region strips
                        // Called with pos before any chunk is handed to DisposeMemory;
                        // CheckAssembly closes the sequence after the last chunk.
                        data.CleanProcess.FindControl((int)pos, 0);

                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);

                            // PackageInfo is built with this strip's byte count, and reading
                            // continues until it returns 0.
                            PackageInfo dataStrip = new PackageInfo(strip, this.stripByteCounts[i]);
                            r = dataStrip.Read(buf, 0, buf.Length);
                            while (r > 0)
                            {
                                if (this.resMatch != null)
                                {
                                    decLength = 0;
                                    // Keeps bytes 0..2 of every four. A full 1 MB read of 262,144
                                    // pixels gives 786,432 bytes.
                                    for (int j = 0; j < r; j += 4)
                                    {
                                        decodedBuf[decLength++] = buf[j];
                                        decodedBuf[decLength++] = buf[j + 1];
                                        decodedBuf[decLength++] = buf[j + 2];
                                    }

                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }
                                else
                                {
                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(buf, 0, r);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }

                                r = dataStrip.Read(buf, 0, buf.Length);
                            }
                        }

                        // HideReference and DetachQueue run after the last chunk with hdr rewound,
                        // so whatever the encoder still holds lands in hd and is written before
                        // CheckAssembly.
                        hdr.Position = 0L;
                        tiffNetworkType.HideReference();
                        tiffNetworkType.DetachQueue();

                        data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                        data.CleanProcess.CheckAssembly(data.UncheckAspect);
                        #endregion
                        break;
                    }
                #endregion

                #region Adobe Deflate & ZIP
                case TiffCompression.AdobeDeflate:
                case TiffCompression.Zip:
                    {
                        #region strips
                        byte[] rec = null;
                        long size = 0;

                        // zipdec writes its decoded bytes into mem, an 8 MB buffer that is read
                        // back through mem.Buffer up to mem.Position after each chunk.
                        PDFMemoryStream mem = new PDFMemoryStream(1024 * 1024 * 8);
                        NetworkType zipdec = new NetworkType(mem, DiskSite.managerMap, DockingPaneContext.variableID);

                        data.CleanProcess.FindControl((int)pos, 0);

                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);

                            PackageInfo dataStrip = new PackageInfo(strip, this.stripByteCounts[i]);
                            r = dataStrip.Read(buf, 0, buf.Length);
                            while (r > 0)
                            {
                                // mem is rewound before each chunk, so only this chunk's decoded
                                // bytes are processed.
                                mem.Position = 0;
                                zipdec.TestPartition(buf, 0, r);
                                rec = mem.Buffer;
                                size = mem.Position;
                                if (this.resMatch != null)
                                {
                                    decLength = 0;
                                    // The checks on j + 1 and j + 2 keep a decoded run that ends
                                    // mid-pixel from reading past size. The fourth byte of each
                                    // pixel is skipped.
                                    for (int j = 0; j < size; j += 4)
                                    {
                                        decodedBuf[decLength++] = rec[j];
                                        if ((j + 1) < size)
                                        {
                                            decodedBuf[decLength++] = rec[j + 1];
                                        }

                                        if ((j + 2) < size)
                                        {
                                            decodedBuf[decLength++] = rec[j + 2];
                                        }
                                    }

                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }
                                else
                                {
                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(rec, 0, (int)size);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }

                                r = dataStrip.Read(buf, 0, buf.Length);
                            }

                            // After the strip's last chunk, zipdec is flushed with mem rewound.
                            // Any remaining decoded bytes go through the same alpha dropping and
                            // encoding.
                            mem.Position = 0L;
                            zipdec.HideReference();
                            zipdec.DetachQueue();
                            rec = mem.Buffer;
                            size = mem.Position;

                            if (size > 0)
                            {
                                if (this.resMatch != null)
                                {
                                    decLength = 0;
                                    for (int j = 0; j < size; j += 4)
                                    {
                                        decodedBuf[decLength++] = rec[j];
                                        if ((j + 1) < size)
                                        {
                                            decodedBuf[decLength++] = rec[j + 1];
                                        }

                                        if ((j + 2) < size)
                                        {
                                            decodedBuf[decLength++] = rec[j + 2];
                                        }
                                    }

                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }
                                else
                                {
                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(rec, 0, (int)size);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }
                            }
                        }

                        hdr.Position = 0L;
                        tiffNetworkType.HideReference();
                        tiffNetworkType.DetachQueue();

                        data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                        data.CleanProcess.CheckAssembly(data.UncheckAspect);
                        #endregion
                        break;
                    }
                #endregion

                #region LZW
                case TiffCompression.LZW:
                    {
                        #region strips
                        byte[] rec = null;
                        long size = 0;
                        MemoryStream stripStream = new MemoryStream(buf);
                        PDFMemoryStream memDec = new PDFMemoryStream(1024 * 1024 * 8);
                        LzwFilter lzwDec = new LzwFilter(null, true);

                        // preds keeps the last value of each component in the current row, for
                        // undoing horizontal differencing.
                        byte[] preds = new byte[4];
                        int p = 0;
                        int pred = 0;
                        int total = 0;
                        // total is the number of bytes per pixel: 3 for messageCount, 4 for
                        // urlDisposed and 0 for other cases, plus one when resMatch adds alpha.
                        SelectionHelper ph = this.photoInterpretation;
                        switch (ph)
                        {
                            case SelectionHelper.messageCount:
                                {
                                    total = 3;
                                    break;
                                }

                            case SelectionHelper.urlDisposed:
                                {
                                    total = 4;
                                    break;
                                }
                        }

                        if (this.resMatch != null)
                        {
                            total++;
                        }

                        // Row length in pixels. A row is Columns * total bytes, after which the
                        // running values reset.
                        int Columns = this.FormatActivity;

                        #region Strips
                        data.CleanProcess.FindControl((int)pos, 0);

                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            // The predictor state and the LZW decoder restart at every strip,
                            // since each strip is coded on its own.
                            preds[3] = preds[2] = preds[1] = preds[0] = 0;
                            p = 0;
                            pred = 0;
                            lzwDec.UncheckAspect(null, true);
                            lzwDec.BeginDecode();

                            long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);

                            PackageInfo dataStrip = new PackageInfo(strip, this.stripByteCounts[i]);
                            r = dataStrip.Read(buf, 0, buf.Length);
                            while (r > 0)
                            {

                                // stripStream wraps buf, so rewinding it lets Decode read the
                                // bytes dataStrip just put there.
                                stripStream.Position = 0;

                                memDec.Position = 0;
                                lzwDec.CleanProcess();
                                lzwDec.Decode(stripStream, memDec);
                                rec = memDec.Buffer;
                                size = memDec.Position;
                                if (this.samplesPerPixel == 2)
                                {
                                    for (int j = 0; j < size; j++)
                                    {
                                        // Each byte gets the previous byte of the same component
                                        // added, modulo 256. With total 3 and decoded bytes 10 20
                                        // 30 5 5 5, the fourth to sixth bytes become 15 25 35.
                                        pred = j % total;
                                        rec[j] = (byte)((rec[j] + preds[pred]) % 256);
                                        preds[pred] = rec[j];
                                        p++;
                                        // p counts bytes into the current row. At Columns * total
                                        // bytes the row ends and every component restarts from 0;
                                        // for 2 pixels of 3 bytes, that happens every 6 bytes.
                                        p %= Columns * total;
                                        if (p == 0)
                                        {
                                            preds[0] = preds[1] = preds[2] = preds[3] = 0;
                                            p = 0;
                                            pred = 0;
                                        }
                                    }
                                }

                                if (this.resMatch != null)
                                {
                                    decLength = 0;
                                    for (int j = 0; j < size; j += 4)
                                    {
                                        decodedBuf[decLength++] = rec[j];
                                        if ((j + 1) < size)
                                        {
                                            decodedBuf[decLength++] = rec[j + 1];
                                        }

                                        if ((j + 2) < size)
                                        {
                                            decodedBuf[decLength++] = rec[j + 2];
                                        }
                                    }

                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }
                                else
                                {
                                    hdr.Position = 0L;
                                    tiffNetworkType.TestPartition(rec, 0, (int)size);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }

                                r = dataStrip.Read(buf, 0, buf.Length);
                            }
                        }
                        #endregion

                        hdr.Position = 0L;
                        tiffNetworkType.HideReference();
                        tiffNetworkType.DetachQueue();

                        data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                        data.CleanProcess.CheckAssembly(data.UncheckAspect);
                        #endregion
                        break;
                    }
                #endregion

                #region CCITT
                case TiffCompression.CCITT1D:
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                    {
                        #region strips
                        // Fax strips are decoded to raw bits and re-encoded by CcittEncoder. The
                        // result is passed through DisconnectCondition and written straight to
                        // data.UncheckAspect, instead of using the FindControl and CheckAssembly
                        // steps of the other branches.
                        PDFCosDictionary decodeParms = new PDFCosDictionary();
                        decodeParms[PDFNames.Columns] = new PDFCosNumber(this.FormatActivity);
                        // Same K values as AllocateStore: 1 for CCITT1D, 0 for Group3Fax, -1 for
                        // Group4Fax.
                        decodeParms[PDFNames.K] = new PDFCosNumber(this.compression == TiffCompression.CCITT1D ? 1 : (this.compression == TiffCompression.Group3Fax ? 0 : (-1)));
                        if (this.photoInterpretation == SelectionHelper.lastHandler)
                        {
                            decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(true);
                        }
                        else
                        {
                            decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                        }

                        int columns = 0;
                        int rows = 1;
                        if (this.dict.ContainsKey(EmulatorContext.colorAvailable))
                        {
                            columns = (int)this.dict[EmulatorContext.colorAvailable].ReduceFunction;
                        }

                        if (this.dict.ContainsKey(EmulatorContext.dataList))
                        {
                            rows = (int)this.dict[EmulatorContext.dataList].ReduceFunction;
                        }

                        PDFBlockStream imageStream = new PDFBlockStream();

                        #region Strips
                        // Group4Fax and CCITT1D are decoded strip by strip, each with its own
                        // SelectionProvider and a one-strip list that is reused across iterations.
                        if (this.compression == TiffCompression.Group4Fax || this.compression == TiffCompression.CCITT1D)
                        {
                            List<byte[]> s = new List<byte[]>();
                            int remainingRows = this.SplitWindow;
                            int ImageLength = this.SplitWindow;
                            for (int i = 0; i < this.stripOffsets.Length; i++)
                            {
                                long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);
                                // The read size is clipped to what remains after the offset. A
                                // byte count running past the end gives a shorter buffer, and an
                                // offset past the end gives an empty one.
                                long available = Math.Max(0L, strip.Length - this.stripOffsets[i]);
                                byte[] buf2 = new byte[Math.Min((long)this.stripByteCounts[i], available)];
                                strip.Read(buf2, 0, buf2.Length);
                                s.Clear();
                                s.Add(buf2);
                                if (columns != 0)
                                {
                                    // With columns non-zero, each strip is given at most columns
                                    // rows, and remainingRows shrinks by columns per strip: a
                                    // height of 100 with 32 gives strips of 32, 32, 32 and 4 rows.
                                    // With columns 0, every strip is given the full height.
                                    ImageLength = Math.Min(remainingRows, columns);
                                }

                                SelectionProvider faxEncoder = new SelectionProvider(this.compression, this.FormatActivity, ImageLength, columns, s, rows);
                                PDFBlockStream decodedData = faxEncoder.FreeEditor();

                                decodedData.WriteTo(imageStream);
                                remainingRows -= columns;
                            }
                        }
                        else
                        {
                            // Group3Fax uses DomainSettings with Rows from colorAvailable during
                            // decoding; Rows is removed again afterwards.
                            if (columns != 0)
                            {
                                decodeParms[PDFNames.Rows] = new PDFCosNumber(columns);
                            }

                            DomainSettings cds = new DomainSettings(decodeParms);
                            for (int i = 0; i < this.imageStrips.Count; i++)
                            {
                                long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);
                                PackageInfo dataStrip = new PackageInfo(strip, this.stripByteCounts[i]);
                                PDFBlockStream decodedData = new PDFBlockStream();
                                cds.EnableDockingPane(dataStrip, decodedData);
                                decodedData.WriteTo(imageStream);
                                cds.RemoveWindow();
                            }

                            decodeParms[PDFNames.Rows] = null;
                        }

                        imageStream.Position = 0;
                        CcittEncoder encoder = new CcittEncoder(this.FormatActivity, this.SplitWindow, imageStream, false);
                        imageStream = (PDFBlockStream)encoder.Encode();
                        // The encoded bytes pass through data.CleanProcess.DisconnectCondition
                        // with pos before being written to data.UncheckAspect.
                        imageStream = (PDFBlockStream)data.CleanProcess.DisconnectCondition(imageStream, (int)pos, 0);
                        imageStream.WriteTo(data.UncheckAspect);
                        break;
                        #endregion
                        #endregion
                    }
                #endregion

                #region TIFF Technical Note 2 - 22nd March 2002

                // JPEG kinds write nothing.
                case TiffCompression.JPEG:
                    {
                        break;
                    }

                case TiffCompression.JPEG2:
                    {
                        break;
                    }
                #endregion
            }
        }

        private void ExitTreeNode(Stream strip, MethodSite data, long pos)
        {
            // Writes the soft mask's data when the deferred mask stream asks for it. The fourth
            // byte of each pixel is taken from every strip and pushed through tiffNetworkType,
            // using the same FindControl, per-chunk DisposeMemory and CheckAssembly order as
            // SavePath. Strip tables already read on this instance, for example by SavePath, are
            // reused; otherwise they are read here.
            if (this.stripOffsets == null)
            {
                this.ShowTextFile();
            }

            if (this.stripOffsets == null)
            {
                return;
            }

            byte[] buf = new byte[1024 * 1024];
            byte[] decodedBuf = new byte[1024 * 1024];
            int decLength = 0;
            byte[] hd = new byte[1024 * 1024 * 5];
            MemoryStream hdr = new MemoryStream(hd);
            NetworkType tiffNetworkType = new NetworkType(hdr, DiskSite.lastHandler, DockingPaneContext.variableID);
            int r = 0;
            TiffCompression compression = this.compression;
            switch (compression)
            {
                #region no-compression
                case TiffCompression.Uncompressed:
                    {
                        #region strips
                        data.CleanProcess.FindControl((int)pos, 0);

                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);

                            PackageInfo dataStrip = new PackageInfo(strip, this.stripByteCounts[i]);
                            r = dataStrip.Read(buf, 0, buf.Length);
                            while (r > 0)
                            {
                                decLength = 0;
                                // Takes byte 3 of each 4-byte pixel, so a full 1 MB read yields
                                // 262,144 mask bytes.
                                for (int j = 0; j < r; j += 4)
                                {
                                    decodedBuf[decLength++] = buf[j + 3];
                                }

                                hdr.Position = 0L;
                                r = tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);

                                r = dataStrip.Read(buf, 0, buf.Length);
                            }
                        }

                        hdr.Position = 0L;
                        tiffNetworkType.HideReference();
                        tiffNetworkType.DetachQueue();

                        data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                        data.CleanProcess.CheckAssembly(data.UncheckAspect);
                        #endregion
                        break;
                    }
                #endregion

                #region Adobe Deflate & ZIP
                case TiffCompression.AdobeDeflate:
                case TiffCompression.Zip:
                    {
                        #region strips
                        byte[] rec = null;
                        long size = 0;

                        PDFMemoryStream mem = new PDFMemoryStream(1024 * 1024 * 8);
                        NetworkType zipdec = new NetworkType(mem, DiskSite.managerMap, DockingPaneContext.variableID);

                        data.CleanProcess.FindControl((int)pos, 0);

                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);

                            PackageInfo dataStrip = new PackageInfo(strip, this.stripByteCounts[i]);
                            r = dataStrip.Read(buf, 0, buf.Length);
                            while (r > 0)
                            {
                                mem.Position = 0;
                                r = zipdec.TestPartition(buf, 0, r);
                                rec = mem.Buffer;
                                size = mem.Position;
                                {
                                    decLength = 0;
                                    // Only complete pixels contribute, since byte j + 3 must lie
                                    // inside the decoded run.
                                    for (int j = 0; j < size; j += 4)
                                    {
                                        if ((j + 3) < size)
                                        {
                                            decodedBuf[decLength++] = rec[j + 3];
                                        }
                                    }

                                    hdr.Position = 0L;
                                    r = tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                    data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                                }

                                r = dataStrip.Read(buf, 0, buf.Length);
                            }

                            // Flushes zipdec at the end of each strip and takes alpha from
                            // whatever it still held.
                            mem.Position = 0L;
                            zipdec.HideReference();
                            zipdec.DetachQueue();
                            rec = mem.Buffer;
                            size = mem.Position;

                            if (size > 0)
                            {
                                decLength = 0;
                                for (int j = 0; j < size; j += 4)
                                {
                                    if ((j + 3) < size)
                                    {
                                        decodedBuf[decLength++] = rec[j + 3];
                                    }
                                }

                                hdr.Position = 0L;
                                r = tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                            }
                        }

                        hdr.Position = 0L;
                        tiffNetworkType.HideReference();
                        tiffNetworkType.DetachQueue();

                        data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                        data.CleanProcess.CheckAssembly(data.UncheckAspect);
                        #endregion
                        break;
                    }
                #endregion

                #region LZW
                case TiffCompression.LZW:
                    {
                        #region strips
                        byte[] rec = null;
                        long size = 0;
                        MemoryStream stripStream = new MemoryStream(buf);
                        PDFMemoryStream memDec = new PDFMemoryStream(1024 * 1024 * 8);
                        LzwFilter lzwDec = new LzwFilter(null, true);

                        byte[] preds = new byte[4];
                        int p = 0;
                        int pred = 0;

                        // The predictor step uses 3 bytes per pixel, or 4 when resMatch is set,
                        // whatever the photometric case. The alpha byte is still taken at offset 3
                        // of every 4 bytes below.
                        int total = 3;
                        if (this.resMatch != null)
                        {
                            total = 4;
                        }

                        int Columns = this.FormatActivity;

                        #region Strips
                        data.CleanProcess.FindControl((int)pos, 0);

                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            // State resets per strip, as in SavePath.
                            preds[0] = preds[1] = preds[2] = preds[3] = 0;
                            p = 0;
                            pred = 0;
                            lzwDec.UncheckAspect(null, true);
                            lzwDec.BeginDecode();

                            long ptr = strip.Seek(this.stripOffsets[i], SeekOrigin.Begin);

                            PackageInfo dataStrip = new PackageInfo(strip, this.stripByteCounts[i]);
                            r = dataStrip.Read(buf, 0, buf.Length);
                            while (r > 0)
                            {

                                stripStream.Position = 0;

                                memDec.Position = 0;
                                lzwDec.Decode(stripStream, memDec);
                                rec = memDec.Buffer;
                                size = memDec.Position;
                                // Same differencing undo as SavePath, so the alpha bytes are
                                // restored before being picked out.
                                if (this.samplesPerPixel == 2)
                                {
                                    for (int j = 0; j < size; j++)
                                    {
                                        pred = j % total;
                                        rec[j] = (byte)((rec[j] + preds[pred]) % 256);
                                        preds[pred] = rec[j];
                                        p++;
                                        p %= Columns * total;
                                        if (p == 0)
                                        {
                                            preds[0] = preds[1] = preds[2] = preds[3] = 0;
                                            p = 0;
                                            pred = 0;
                                        }
                                    }
                                }

                                decLength = 0;
                                for (int j = 0; j < size; j += 4)
                                {
                                    if ((j + 3) < size)
                                    {
                                        decodedBuf[decLength++] = rec[j + 3];
                                    }
                                }

                                hdr.Position = 0L;
                                r = tiffNetworkType.TestPartition(decodedBuf, 0, decLength);

                                data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);

                                r = dataStrip.Read(buf, 0, buf.Length);
                            }
                        }
                        #endregion

                        hdr.Position = 0L;
                        tiffNetworkType.HideReference();
                        tiffNetworkType.DetachQueue();

                        data.CleanProcess.DisposeMemory(hd, 0, (int)hdr.Position, data.UncheckAspect);
                        data.CleanProcess.CheckAssembly(data.UncheckAspect);
                        #endregion
                        break;
                    }
                #endregion

                #region CCITT
                // Fax and JPEG kinds, and any other value, produce no mask data.
                case TiffCompression.CCITT1D:
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                case TiffCompression.JPEG:
                case TiffCompression.JPEG2:
                default:
                    break;
                #endregion

            }
        }
    }
}
