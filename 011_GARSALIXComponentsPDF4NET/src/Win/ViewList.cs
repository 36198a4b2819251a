/*
 * Converts one TIFF image, described by a dictionary of parsed tags and a reader over the source
 * stream, into a PDF image stream with Subtype Image. Callers fill the tag dictionary through
 * HideDevice, then load strip data, sample depths, extra samples and the palette with the loader
 * methods, and finally call ReduceToolbar, which stores photometric, compression and predictor in
 * fields and builds the dictionary and colour space. In immediate mode CreateImageStream decodes
 * the cached strips and stores the result in the stream at once. In deferred mode the returned
 * stream is a PackageFactory whose event later calls WriteImageData, and WriteAlphaData for the
 * mask, to re-read the strips from the source and push the data out in chunks. An extra sample is
 * split off as an 8-bit DeviceGray SMask image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Tiff Reader convertor
    /// </summary>
    internal class ViewList
    {
        /// <summary>
        /// When true, CreateImageStream leaves the pixel data out of the returned stream and hooks
        /// WriteImageData, and WriteAlphaData for the mask, to a PackageFactory event, so the
        /// strips are re-read from the source only when that event fires.
        /// </summary>
        private bool deferDecoding;

        /// <summary>
        /// Set by ReduceToolbar; WriteImageData and WriteAlphaData read this field rather than a
        /// parameter, so in deferred mode the value in force is the one from the last ReduceToolbar
        /// call.
        /// </summary>
        private StoreScope compression;

        /// <summary>
        /// Reset to cancelCache at the start of ReduceToolbar; it chooses the ColorSpace entry, the
        /// bytes per pixel used for prediction in WriteImageData and the flag handed to
        /// CcittEncoder.
        /// </summary>
        private ClientToken photometric;

        /// <summary>
        /// 1 unless the messageCache tag gives another value; only 2 changes decoding, and only for
        /// childName compression, where the horizontal differencing is undone.
        /// </summary>
        private int predictor;

        /// <summary>
        /// Source of the TIFF bytes; every loader here seeks its ExtractPciture stream before
        /// reading instead of relying on the position a previous call left behind.
        /// </summary>
        private DialogEditor reader;

        /// <summary>
        /// Parsed tags keyed by tag id. Nothing in this class adds entries; callers fill it through
        /// HideDevice before any loader or ReduceToolbar runs, and a missing key makes each
        /// accessor fall back to its default.
        /// </summary>
        private Dictionary<QueueConverter, ActivityHelper> tags;

        /// <summary>
        /// Filled by ReadStripInfo; set to null when either array fails the range check or the two
        /// lengths differ, and every reader of strip data tests it for null first.
        /// </summary>
        private uint[] stripOffsets;

        /// <summary>
        /// Parallel to stripOffsets: entry k is the byte length of the strip that starts at
        /// stripOffsets[k].
        /// </summary>
        private uint[] stripByteCounts;

        /// <summary>
        /// Bytes of each strip exactly as stored in the file, in index order, filled by ReadStrips;
        /// CreateImageStream decodes from this list in immediate mode.
        /// </summary>
        private List<byte[]> strips;

        /// <summary>
        /// Byte regions read by CloseBitmap from the lastName and variableInstance tags; only
        /// exposed through NavigatePartition, the stream builder does not read it.
        /// </summary>
        private List<byte[]> rawData;

        /// <summary>
        /// Palette as interleaved 8-bit triplets built by ReplaceActivator; while it is null, a
        /// palette image is written as DeviceGray.
        /// </summary>
        private byte[] colorMap;

        /// <summary>
        /// One entry per sample in a pixel, each the bit depth of that sample; entry 0 becomes
        /// BitsPerComponent and the length is the samples per pixel used by SplitAlpha and the
        /// predictor parameters.
        /// </summary>
        private uint[] bitsPerSample;

        /// <summary>
        /// Non-null means each pixel carries an extra sample that is handled as alpha: it turns on
        /// the mask, the colour-byte extraction and the SMask output. Only whether it is set
        /// matters here, its values are never read.
        /// </summary>
        private uint[] extraSamples;

        /// <summary>
        /// Set by SplitAlpha when any alpha byte differs from 255; cleared at the start of
        /// CreateImageStream and used afterwards to drop a fully opaque mask.
        /// </summary>
        private bool alphaHasTransparency;

        internal ViewList(DialogEditor reader, bool deferDecoding)
        {
            this.reader = reader;
            this.deferDecoding = deferDecoding;
            // The collections start empty rather than null, so the getters and
            // ReadStrips/CloseBitmap can use them without null checks.
            this.tags = new Dictionary<QueueConverter, ActivityHelper>();
            strips = new List<byte[]>();
            rawData = new List<byte[]>();
        }

        #region Properties

        /// <summary>
        /// Returns the live dictionary, not a copy, which is how callers load the tags every other
        /// member reads.
        /// </summary>
        internal Dictionary<QueueConverter, ActivityHelper> HideDevice
        {
            get
            {
                return this.tags;
            }
        }

        /// <summary>
        /// Strip bytes gathered by ReadStrips; empty until UpdateFunction has taken the strip path.
        /// </summary>
        internal List<byte[]> CleanToolbox
        {
            get
            {
                return this.strips;
            }
        }

        internal List<byte[]> NavigatePartition
        {
            get
            {
                return this.rawData;
            }
        }

        /// <summary>
        /// Settable so a caller can supply a palette in place of ReplaceActivator; ReduceToolbar
        /// only tests it for null and divides its length by 3.
        /// </summary>
        internal byte[] CloseDeployment
        {
            get
            {
                return this.colorMap;
            }
            set
            {
                this.colorMap = value;
            }
        }

        /// <summary>
        /// Replacing this changes both the BitsPerComponent written and the samples per pixel
        /// SplitAlpha assumes.
        /// </summary>
        internal uint[] NavigateNode
        {
            get
            {
                return this.bitsPerSample;
            }
            set
            {
                this.bitsPerSample = value;
            }
        }

        /// <summary>
        /// Only its nullness matters to the output code; setting it to null turns off alpha
        /// splitting and the SMask.
        /// </summary>
        internal uint[] CopyProject
        {
            get
            {
                return this.extraSamples;
            }
            set
            {
                this.extraSamples = value;
            }
        }

        #endregion

        #region bitmap

        internal int ReduceAspect
        {
            get
            {
                // Width in pixels, -1 when the versionEnabled tag is absent; that value is then
                // written as the PDF Width and used as the row length for splitting and
                // prediction.
                int width = -1;
                if (tags.ContainsKey(QueueConverter.versionEnabled))
                {
                    width = (int)tags[QueueConverter.versionEnabled].ExtractPciture;
                }
                return width;
            }
        }

        internal int PublishIcon
        {
            get
            {
                // Height in pixels, -1 when the optionsHeader tag is absent.
                int height = -1;
                if (tags.ContainsKey(QueueConverter.optionsHeader))
                {
                    height = (int)tags[QueueConverter.optionsHeader].ExtractPciture;
                }
                return height;
            }
        }

        #endregion

        internal double FormatXmlFile
        {
            get
            {
                // Returns 0 when the firstUri tag is missing; otherwise the value goes through an
                // int cast before widening to double, so a fractional value would lose its
                // fraction.
                double value = 0;
                if (tags.ContainsKey(QueueConverter.firstUri))
                {
                    value = (int)tags[QueueConverter.firstUri].NavigateTreeNode;
                }
                return value;
            }
        }

        internal double ClearMethod
        {
            get
            {
                // Same scheme as FormatXmlFile, for the managerCache tag.
                double value = 0;
                if (tags.ContainsKey(QueueConverter.managerCache))
                {
                    value = (int)tags[QueueConverter.managerCache].NavigateTreeNode;
                }
                return value;
            }
        }

        internal int ExtractAspect
        {
            get
            {
                // -1 signals that the windowInstance tag is absent.
                int value = -1;
                if (tags.ContainsKey(QueueConverter.windowInstance))
                {
                    value = (int)tags[QueueConverter.windowInstance].ExtractPciture;
                }
                return value;
            }
        }

        internal int FreeActivity
        {
            get
            {
                // -1 signals that the pathToken tag is absent.
                int value = -1;
                if (tags.ContainsKey(QueueConverter.pathToken))
                {
                    value = (int)tags[QueueConverter.pathToken].ExtractPciture;
                }
                return value;
            }
        }

        /// <summary>
        /// decode the Tiff file
        /// </summary>
        internal void UpdateFunction()
        {
            // The lastName/variableInstance pair is checked first and wins: when both are present
            // only CloseBitmap runs and the strip list stays empty, even if the strip tags exist
            // too.
            if (this.tags.ContainsKey(QueueConverter.lastName) && this.tags.ContainsKey(QueueConverter.variableInstance))
            {
                CloseBitmap();
                return;
            }
            // Strips are read only when both the offset and byte-count tags exist; with neither
            // pair present nothing is loaded and later decoding sees an empty strip list.
            if (this.tags.ContainsKey(QueueConverter.lineID) && this.tags.ContainsKey(QueueConverter.nameCollection))
            {
                ReadStrips();
            }
        }

        /// <summary>
        /// read the raw image data
        /// </summary>
        internal void CloseBitmap()
        {
            // Both tags must be present; each supplies a count and either an inline value or the
            // file position of an array of values.
            if (this.tags.ContainsKey(QueueConverter.lastName) && this.tags.ContainsKey(QueueConverter.variableInstance))
            {
                ActivityHelper i = this.tags[QueueConverter.lastName];
                // Rejects a count larger than the whole stream before allocating, so a corrupt
                // count cannot force a huge array; a count of 0 passes and yields an empty array.
                if (!IsWithinSource(0, i.TestIcon))
                {
                    return;
                }
                uint[] ss = new uint[i.TestIcon];
                // With exactly one value, ExtractPciture is taken as the value itself; with more,
                // it is the file position of the array, which is read element by element below.
                if (ss.Length == 1)
                {
                    ss[0] = i.ExtractPciture;
                }
                else
                {
                    this.reader.ExtractPciture.Seek(i.ExtractPciture, System.IO.SeekOrigin.Begin);
                    for (int idx = 0; idx < ss.Length; idx++)
                    {
                        // The field type decides which reader method fetches each element:
                        // versionEnabled uses GenerateStub, any other type ReduceGroup.
                        if (i.HideAssistant == QueueQueue.versionEnabled)
                        {
                            ss[idx] = this.reader.GenerateStub();
                        }
                        else
                        {
                            ss[idx] = this.reader.ReduceGroup();
                        }
                    }
                }

                ActivityHelper s = this.tags[QueueConverter.variableInstance];
                if (!IsWithinSource(0, s.TestIcon))
                {
                    return;
                }
                uint[] si = new uint[s.TestIcon];
                if (si.Length == 1)
                {
                    si[0] = s.ExtractPciture;
                }
                else
                {
                    this.reader.ExtractPciture.Seek(s.ExtractPciture, System.IO.SeekOrigin.Begin);
                    for (int idx = 0; idx < si.Length; idx++)
                    {
                        if (s.HideAssistant == QueueQueue.versionEnabled)
                        {
                            si[idx] = this.reader.GenerateStub();
                        }
                        else
                        {
                            si[idx] = this.reader.ReduceGroup();
                        }
                    }
                }

                // Offsets and sizes must pair up one to one; on a mismatch nothing is added to
                // rawData.
                if (si.Length != ss.Length)
                {
                    return;
                }

                // Each region is range-checked and must be read in full; the first failure ends
                // the loop, leaving earlier regions in rawData. Example: stream length 1000,
                // offset 900, size 200 fails because 200 > 1000 - 900.
                for (int k = 0; k < ss.Length; k++)
                {
                    if (!IsWithinSource(ss[k], si[k]))
                    {
                        return;
                    }
                    byte[] bitmap = new byte[si[k]];
                    this.reader.ExtractPciture.Seek(ss[k], System.IO.SeekOrigin.Begin);
                    if (this.reader.ExtractPciture.Read(bitmap, 0, bitmap.Length) != bitmap.Length)
                    {
                        return;
                    }
                    rawData.Add(bitmap);
                }
            }
        }

        /// <summary>
        /// read the strip offsets and byte counts
        /// </summary>
        private void ReadStripInfo()
        {
            // If either tag is missing the fields keep whatever a previous call left in them.
            if (this.tags.ContainsKey(QueueConverter.lineID) && this.tags.ContainsKey(QueueConverter.nameCollection))
            {
                ActivityHelper offsets = this.tags[QueueConverter.lineID];
                ActivityHelper counts = this.tags[QueueConverter.nameCollection];
                // A count beyond the stream length clears stripOffsets, so callers treat the image
                // as having no strip data.
                if (!IsWithinSource(0, offsets.TestIcon) || !IsWithinSource(0, counts.TestIcon))
                {
                    this.stripOffsets = null;
                    return;
                }
                this.stripOffsets = new uint[offsets.TestIcon];
                if (this.stripOffsets.Length == 1)
                {
                    this.stripOffsets[0] = offsets.ExtractPciture;
                }
                else
                {
                    this.reader.ExtractPciture.Seek(offsets.ExtractPciture, System.IO.SeekOrigin.Begin);
                    for (int idx = 0; idx < this.stripOffsets.Length; idx++)
                    {
                        if (offsets.HideAssistant == QueueQueue.versionEnabled)
                        {
                            this.stripOffsets[idx] = this.reader.GenerateStub();
                        }
                        else
                        {
                            this.stripOffsets[idx] = this.reader.ReduceGroup();
                        }
                    }
                }

                this.stripByteCounts = new uint[counts.TestIcon];
                if (this.stripByteCounts.Length == 1)
                {
                    this.stripByteCounts[0] = counts.ExtractPciture;
                }
                else
                {
                    this.reader.ExtractPciture.Seek(counts.ExtractPciture, System.IO.SeekOrigin.Begin);
                    for (int idx = 0; idx < this.stripByteCounts.Length; idx++)
                    {
                        if (counts.HideAssistant == QueueQueue.versionEnabled)
                        {
                            this.stripByteCounts[idx] = this.reader.GenerateStub();
                        }
                        else
                        {
                            this.stripByteCounts[idx] = this.reader.ReduceGroup();
                        }
                    }
                }

                // Unequal lengths would make the per-strip loops index past one array, so the
                // offsets are discarded; stripByteCounts stays filled but unused, since every
                // consumer tests stripOffsets.
                if (this.stripByteCounts.Length != this.stripOffsets.Length)
                {
                    this.stripOffsets = null;
                }
            }
        }

        /// <summary>
        /// read the strip data
        /// </summary>
        private void ReadStrips()
        {
            // ReadStripInfo reloads both arrays from the tags on each call, so the strip positions
            // follow the current tag dictionary.
            ReadStripInfo();
            if (this.stripOffsets != null)
            {
                // Strips are appended in index order; the first one out of range or cut short ends
                // the loop silently, so strips then holds only the leading part of the image.
                for (int k = 0; k < this.stripOffsets.Length; k++)
                {
                    if (!IsWithinSource(this.stripOffsets[k], this.stripByteCounts[k]))
                    {
                        return;
                    }
                    // The range check above bounds this allocation by the stream length.
                    byte[] strip = new byte[this.stripByteCounts[k]];
                    this.reader.ExtractPciture.Seek(this.stripOffsets[k], System.IO.SeekOrigin.Begin);
                    if (this.reader.ExtractPciture.Read(strip, 0, strip.Length) != strip.Length)
                    {
                        return;
                    }
                    strips.Add(strip);
                }
            }
        }

        /// <summary>
        /// check that a region lies inside the source stream
        /// </summary>
        private bool IsWithinSource(long offset, long count)
        {
            // Compares count with length - offset instead of testing offset + count > length, so
            // two large values cannot overflow the sum; offset <= length keeps the subtraction
            // non-negative. Example: length 100, offset 100, count 0 passes as an empty region at
            // the end; offset 101 fails.
            long length = this.reader.ExtractPciture.Length;
            return offset >= 0 && count >= 0 && offset <= length && count <= length - offset;
        }

        internal void ReplaceActivator()
        {
            // Only acts when the colorCollection tag exists; otherwise colorMap keeps its value,
            // null unless set through CloseDeployment.
            if (this.tags.ContainsKey(QueueConverter.colorCollection))
            {
                ActivityHelper rp = this.tags[QueueConverter.colorCollection];
                // The count is bounded by the stream length before the palette array is allocated.
                if (!IsWithinSource(0, rp.TestIcon))
                {
                    return;
                }
                // colorMap holds TestIcon bytes and indexc entries per component; with a count not
                // divisible by 3 the last one or two bytes stay 0. Example: count 768 gives 256
                // entries.
                colorMap = new byte[rp.TestIcon];
                int indexc = rp.TestIcon / 3;
                // The stored palette is three consecutive runs of 16-bit values: all first
                // components, then all second, then all third. The three loops walk those runs in
                // order and interleave them into triplets at 3i, 3i+1 and 3i+2, the layout of an
                // Indexed DeviceRGB lookup table.
                this.reader.ExtractPciture.Seek(rp.ExtractPciture, System.IO.SeekOrigin.Begin);
                byte[] buff = new byte[2];
                for (int i = 0; i < indexc; i++)
                {
                    this.reader.ExtractPciture.Read(buff, 0, buff.Length);
                    // Each entry is big-endian, high byte first: bytes 0x12 0x34 give 4660.
                    int index = 256 * buff[0] + buff[1];
                    // Values above 255 are scaled from 0..65535 to 0..255 and rounded by adding
                    // 0.5 before the byte cast truncates: 65535 gives 255, 32768 gives 128. Values
                    // up to 255 are copied unscaled, so 200 stays 200 instead of becoming 1.
                    colorMap[3 * i] = (index > 255) ? (byte)((255 * index / 65535.0) + 0.5) : ((byte)index);
                }

                for (int i = 0; i < indexc; i++)
                {
                    this.reader.ExtractPciture.Read(buff, 0, buff.Length);
                    int index = 256 * buff[0] + buff[1];
                    colorMap[3 * i + 1] = (index > 255) ? (byte)((255 * index / 65535.0) + 0.5) : ((byte)index);
                }

                for (int i = 0; i < indexc; i++)
                {
                    this.reader.ExtractPciture.Read(buff, 0, buff.Length);
                    int index = 256 * buff[0] + buff[1];
                    colorMap[3 * i + 2] = (index > 255) ? (byte)((255 * index / 65535.0) + 0.5) : ((byte)index);
                }
            }
        }

        internal void AllocateSymbol()
        {
            // Does nothing when the childName tag is absent, leaving bitsPerSample null;
            // CreateImageStream then accepts only the two compressions it writes as one bit per
            // component.
            if (this.tags.ContainsKey(QueueConverter.childName))
            {
                ActivityHelper strip = this.tags[QueueConverter.childName];
                // A single value is inline and is taken before the range check, since no stream
                // read is needed.
                if (strip.TestIcon == 1)
                {
                    bitsPerSample = new uint[1];
                    bitsPerSample[0] = strip.ExtractPciture;
                    return;
                }
                if (!IsWithinSource(0, strip.TestIcon))
                {
                    return;
                }

                this.reader.ExtractPciture.Seek(strip.ExtractPciture, System.IO.SeekOrigin.Begin);
                bitsPerSample = new uint[strip.TestIcon];
                for (int i = 0; i < strip.TestIcon; i++)
                {
                    // The test is reversed from the strip loaders: messageLength selects
                    // ReduceGroup and every other type GenerateStub.
                    if (strip.HideAssistant == QueueQueue.messageLength)
                    {
                        bitsPerSample[i] = this.reader.ReduceGroup();
                    }
                    else
                    {
                        bitsPerSample[i] = this.reader.GenerateStub();
                    }
                }
            }
        }

        internal void IncreaseXmlFile()
        {
            // Same loading scheme as AllocateSymbol for the keywordsCount tag; when the tag is
            // absent extraSamples stays null and the image is handled as having no alpha.
            if (this.tags.ContainsKey(QueueConverter.keywordsCount))
            {
                ActivityHelper strip = this.tags[QueueConverter.keywordsCount];
                if (strip.TestIcon == 1)
                {
                    extraSamples = new uint[1];
                    extraSamples[0] = strip.ExtractPciture;
                    return;
                }
                if (!IsWithinSource(0, strip.TestIcon))
                {
                    return;
                }

                this.reader.ExtractPciture.Seek(strip.ExtractPciture, System.IO.SeekOrigin.Begin);
                extraSamples = new uint[strip.TestIcon];
                for (int i = 0; i < strip.TestIcon; i++)
                {
                    if (strip.HideAssistant == QueueQueue.messageLength)
                    {
                        extraSamples[i] = this.reader.ReduceGroup();
                    }
                    else
                    {
                        extraSamples[i] = this.reader.GenerateStub();
                    }
                }
            }
        }

        /// <summary>
        /// output to PDFCosStream
        /// </summary>
        /// <returns>output to PDFCosStream</returns>
        internal PDFCosStream ReduceToolbar(bool streamOption)
        {
            ActivityHelper strip = null;
            // Reset before the required-tag check, so a throw leaves photometric at cancelCache
            // rather than at the previous image's value.
            this.photometric = ClientToken.cancelCache;
            // Without the pathList tag there is no photometric value, and the call throws
            // TiffDecodeException with the message from TextFileType.RemoveWindow.
            if (!this.tags.ContainsKey(QueueConverter.pathList))
            {
                throw new TiffDecodeException(TextFileType.RemoveWindow(26620));
            }

            //get photometric interpretation
            strip = this.tags[QueueConverter.pathList];
            // The tag value is cast to int and then to the enum; a value with no named member is
            // kept and gets no ColorSpace entry in the switch below.
            this.photometric = (ClientToken)(int)strip.ExtractPciture;

            //get compression type
            this.compression = StoreScope.cancelCache;
            // A missing compression tag means cancelCache, which is handled as uncompressed data.
            if (this.tags.ContainsKey(QueueConverter.parentCaption))
            {
                ActivityHelper strip1 = this.tags[QueueConverter.parentCaption];
                this.compression = (StoreScope)(int)strip1.ExtractPciture;
            }

            //get predictor
            this.predictor = 1;
            // A missing predictor tag means 1; only 2 triggers undoing the differencing.
            if (this.tags.ContainsKey(QueueConverter.messageCache))
            {
                ActivityHelper strip2 = this.tags[QueueConverter.messageCache];
                this.predictor = (int)strip2.ExtractPciture;
            }

            // The three fields above must be set before this call, because in deferred mode
            // WriteImageData reads the fields, not these arguments, when the data is written
            // later.
            PDFCosStream result = this.CreateImageStream(compression, predictor, photometric, streamOption);

            #region ColorSpace

            // The colour space is added after the stream is built, so in deferred mode it lands on
            // the PackageFactory as well.
            switch (this.photometric)
            {
                case ClientToken.cancelCache:
                case ClientToken.messageLength:
                    result[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    break;
                case ClientToken.versionEnabled:  //RGB
                    result[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;
                case ClientToken.optionsHeader:  //Palette
                    // Palette images need ReplaceActivator or CloseDeployment to have run first;
                    // without a colorMap they are written as DeviceGray.
                    if (colorMap != null)  //Valid ColorMap
                    {
                        // The lookup table goes into its own stream, passed through
                        // PathStream.TestIcon and marked FlateDecode, and the colour space becomes
                        // the array [Indexed DeviceRGB hival table].
                        PDFCosStream palette = new PDFCosStream();
                        palette[PDFNames.Filter] = PDFNames.FlateDecode;
                        palette.InternalStream = PathStream.TestIcon(new MemoryStream(colorMap));
                        PDFCosArray indexed = new PDFCosArray();
                        indexed.Add(PDFNames.Indexed);
                        indexed.Add(PDFNames.DeviceRGB);
                        // hival is the highest palette index: a 768-byte map holds 256 triplets,
                        // giving 255.
                        indexed.Add(new PDFCosNumber(this.colorMap.Length / 3 - 1));
                        indexed.Add(palette);
                        result[PDFNames.ColorSpace] = indexed;
                    }
                    else
                    {
                        result[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    }
                    break;
                case ClientToken.parentCaption:  //CMYK
                    result[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
                    break;
            }
            #endregion End ColorSpace
            return result;
        }

        private PDFCosStream CreateImageStream(StoreScope compression, int predictor, ClientToken photometric, bool streamOption)
        {
            PDFCosStream result_stream = null;
            // In immediate mode a plain stream is filled below; in deferred mode a PackageFactory
            // over the source stream is returned, and its addressCount event later calls
            // WriteImageData to write the data.
            if (!this.deferDecoding)
            {
                result_stream = new PDFCosStream();
            }
            else
            {
                // With extraSamples present the factory gets false instead of streamOption; the
                // mask factory further down still receives streamOption.
                PackageFactory bis = new PackageFactory(this.reader.ExtractPciture, this.extraSamples == null ? streamOption : false);
                bis.addressCount += new LineSite(this.WriteImageData);
                result_stream = bis;
            }

            // Width and Height come from the tag properties and are written even when they are -1.
            result_stream[PDFNames.Subtype] = PDFNames.Image;
            result_stream[PDFNames.Width] = new PDFCosNumber(this.ReduceAspect);
            result_stream[PDFNames.Height] = new PDFCosNumber(this.PublishIcon);
            // bitsPerSample is set only after AllocateSymbol; just the first depth is written, so
            // all samples are taken to share it.
            if (this.bitsPerSample != null)
            {
                result_stream[PDFNames.BitsPerComponent] = new PDFCosNumber(this.bitsPerSample[0]);
            }
            else if (compression == StoreScope.messageLength || compression == StoreScope.optionsHeader)
            {
                // Without bit depths only messageLength and optionsHeader compressions are
                // accepted, at 1 bit per component; any other compression reaches the throw below.
                result_stream[PDFNames.BitsPerComponent] = new PDFCosNumber(1);
            }
            else
            {
                throw new TiffDecodeException(TextFileType.RemoveWindow(26699));
            }

            // The mask gets one alpha byte per pixel from SplitAlpha; it exists only when
            // extraSamples is set and is filled only in immediate mode.
            PDFBlockStream mask = null;
            // Cleared here because SplitAlpha only ever raises it.
            this.alphaHasTransparency = false;

            if (this.extraSamples != null)
            {
                mask = new PDFBlockStream();
            }

            // Collects the copied or decoded samples of all strips in order before they are
            // wrapped as the stream's data.
            PDFBlockStream decoded = new PDFBlockStream();

            switch (compression)
            {
                case StoreScope.cancelCache:  //uncompressed
                    // In deferred mode only the Filter is set here; the bytes come later from
                    // WriteImageData.
                    if (!this.deferDecoding)
                    {
                        #region decode uncompressed tiff
                        // With an alpha sample each strip is split, so decoded gets colour bytes
                        // only and mask the alpha bytes.
                        if (this.extraSamples != null)
                        {
                            for (int i = 0; i < this.strips.Count; i++)
                            {
                                PDFBlockStream txtobj;
                                txtobj = SplitAlpha(new MemoryStream(this.strips[i]), photometric, mask);
                                txtobj.WriteTo(decoded);
                            }
                        }
                        else
                        {
                            // Without alpha the strips are concatenated unchanged.
                            for (int i = 0; i < this.strips.Count; i++)
                            {
                                decoded.Write(this.strips[i], 0, this.strips[i].Length);
                            }
                        }
                        // Rewound so PathStream.TestIcon starts from the first byte; the same
                        // reset follows every branch that fills decoded.
                        decoded.Position = 0;
                        result_stream.InternalStream = PathStream.TestIcon(decoded);
                        #endregion
                    }
                    // Set in both modes, so in deferred mode the bytes WriteImageData emits are
                    // declared with this filter too.
                    result_stream[PDFNames.Filter] = PDFNames.FlateDecode;
                    break;
                case StoreScope.categoryHandle:
                case StoreScope.rootData:

                    // Each strip is decoded on its own with PathStream.NavigateTreeNode before any
                    // alpha split, so the split sees decoded samples.
                    if (!this.deferDecoding)
                    {
                        for (int i = 0; i < this.strips.Count; i++)
                        {
                            MemoryStream ms1 = new MemoryStream(this.strips[i]);
                            PDFBlockStream p = PathStream.NavigateTreeNode(ms1);

                            if (this.extraSamples != null)
                            {
                                p = SplitAlpha(p, photometric, mask);
                            }
                            p.WriteTo(decoded);
                        }
                        decoded.Position = 0;
                        result_stream.InternalStream = PathStream.TestIcon(decoded);
                    }
                    result_stream[PDFNames.Filter] = PDFNames.FlateDecode;
                    break;
                // FlateDecode is set first and replaced by CCITTFaxDecode below when the image has
                // 1 bit per sample; in deferred mode it stays FlateDecode.
                case StoreScope.childName:
                    result_stream[PDFNames.Filter] = PDFNames.FlateDecode;
                    if (!this.deferDecoding)
                    {
                        // Parameters for PathStream.AttachSymbol when undoing prediction: Colors
                        // is the samples per pixel, Columns the width, and Predictor 2 is the PDF
                        // predictor value for TIFF horizontal differencing.
                        PDFCosDictionary ditParams = new PDFCosDictionary();
                        // bitsPerSample is non-null here: with it null, childName compression
                        // would already have thrown above.
                        ditParams[PDFNames.Colors] = new PDFCosNumber(this.bitsPerSample.Length);
                        ditParams[PDFNames.BitsPerComponent] = new PDFCosNumber(this.bitsPerSample[0]);
                        ditParams[PDFNames.Columns] = result_stream[PDFNames.Width];
                        ditParams[PDFNames.Predictor] = new PDFCosNumber(2);

                        SolutionInvoker stripDecoder = new SolutionInvoker(null);

                        for (int i = 0; i < this.strips.Count; i++)
                        {
                            // The decoder is reset before every strip, so each strip is decoded
                            // independently.
                            stripDecoder.TestIcon(null, false);
                            PDFBlockStream p = stripDecoder.SaveBitmap(new MemoryStream(this.strips[i]));

                            // With predictor 2 the decoded strip goes through
                            // PathStream.AttachSymbol before the alpha split, so alpha is taken
                            // from the restored sample values.
                            if (predictor == 2)
                            {
                                PDFBlockStream bitsReversed = new PDFBlockStream();
                                PathStream.AttachSymbol(p, ditParams, bitsReversed);
                                p = bitsReversed;
                            }
                            if (this.extraSamples != null)
                            {
                                p = SplitAlpha(p, photometric, mask);
                            }
                            p.WriteTo(decoded);
                        }
                        decoded.Position = 0;
                        // Multi-bit images keep the FlateDecode label; 1-bit images are re-encoded
                        // with CcittEncoder and relabelled CCITTFaxDecode with K -1, BlackIs1
                        // false and Columns set to the width.
                        if (!(this.bitsPerSample[0] == 1))
                        {
                            result_stream.InternalStream = PathStream.TestIcon(decoded);
                        }
                        else
                        {
                            CcittEncoder encoder = new CcittEncoder(this.ReduceAspect, this.PublishIcon, decoded, photometric == ClientToken.cancelCache);
                            result_stream.InternalStream = encoder.Encode();
                            PDFCosDictionary arm1 = new PDFCosDictionary();
                            arm1[PDFNames.Columns] = new PDFCosNumber(this.ReduceAspect);
                            arm1[PDFNames.K] = new PDFCosNumber(-1);
                            arm1[PDFNames.BlackIs1] = new PDFCosBoolean(false);

                            result_stream[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                            result_stream[PDFNames.DecodeParms] = arm1;
                        }
                    }
                    break;
                case StoreScope.messageLength:  //CCITT
                case StoreScope.versionEnabled:
                case StoreScope.optionsHeader:
                    // K first follows the compression (versionEnabled 0, messageLength 1,
                    // optionsHeader -1) and is what PaneEventArgs decodes with; before the
                    // dictionary is attached, K is forced to -1 for the CcittEncoder output.
                    PDFCosDictionary arm = new PDFCosDictionary();
                    arm[PDFNames.Columns] = new PDFCosNumber(this.ReduceAspect);
                    int k;
                    switch (compression)
                    {
                        case StoreScope.versionEnabled:
                            k = 0;
                            break;
                        case StoreScope.messageLength:
                            k = 1;
                            break;
                        default:
                            k = -1;
                            break;
                    }
                    arm[PDFNames.K] = new PDFCosNumber(k);

                    // BlackIs1 is true only for photometric cancelCache; the same dictionary feeds
                    // PaneEventArgs and becomes the output DecodeParms.
                    if (photometric == ClientToken.cancelCache)
                    {
                        arm[PDFNames.BlackIs1] = new PDFCosBoolean(true);
                    }
                    else
                    {
                        arm[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                    }
                    if (!this.deferDecoding)
                    {
                        // messageLength and optionsHeader strips are decoded together by
                        // EmulatorSite, with the row count from the uriCache tag (0 when absent)
                        // and the byte-alignment value from the rootId tag (1 when absent).
                        if (compression == StoreScope.optionsHeader || compression == StoreScope.messageLength)
                        {
                            int rows = 0, byteAlign = 1;
                            if (this.tags.ContainsKey(QueueConverter.uriCache))
                            {
                                rows = (int)this.tags[QueueConverter.uriCache].ExtractPciture;
                            }
                            if (this.tags.ContainsKey(QueueConverter.rootId))
                            {
                                byteAlign = (int)this.tags[QueueConverter.rootId].ExtractPciture;
                            }
                            EmulatorSite etr = new EmulatorSite(compression, this.ReduceAspect, this.PublishIcon, rows, this.strips, byteAlign);
                            decoded = etr.PublishAction();
                        }
                        else
                        {
                            // versionEnabled strips are decoded one at a time with a Rows entry
                            // from uriCache when present; JoinAspect runs after each strip, and
                            // Rows is set to null afterwards, before arm becomes the output
                            // DecodeParms.
                            if (this.tags.ContainsKey(QueueConverter.uriCache))
                            {
                                arm[PDFNames.Rows] = new PDFCosNumber(this.tags[QueueConverter.uriCache].ExtractPciture);
                            }
                            PaneEventArgs buffer = new PaneEventArgs(arm);

                            for (int i = 0; i < this.strips.Count; i++)
                            {
                                PDFBlockStream arm1 = new PDFBlockStream();
                                buffer.DisableXmlFile(new PDFMemoryStream(this.strips[i]), arm1);
                                arm1.WriteTo(decoded);
                                buffer.JoinAspect();
                            }

                            arm[PDFNames.Rows] = null;
                        }
                        decoded.Position = 0;
                        // All three paths re-encode the combined bits with CcittEncoder at the tag
                        // width and height.
                        CcittEncoder encoder = new CcittEncoder(this.ReduceAspect, this.PublishIcon, decoded, false);
                        result_stream.InternalStream = encoder.Encode();
                    }
                    result_stream[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                    arm[PDFNames.K] = new PDFCosNumber(-1);
                    result_stream[PDFNames.DecodeParms] = arm;
                    break;
                // No data and no Filter are set for parentCaption and pathList; the stream then
                // holds only the dictionary entries.
                case StoreScope.parentCaption:
                    break;
                case StoreScope.pathList:
                    break;
            }

            // A mask whose every byte is 255 is emptied, so fully opaque images get no SMask in
            // immediate mode.
            if (mask != null && !this.alphaHasTransparency)
            {
                mask.SetLength(0);
            }

            #region alpha channel
            // && binds tighter than ||: an SMask is added when the immediate mask has bytes, or
            // always in deferred mode when extraSamples is set, since there the mask is written
            // later by WriteAlphaData and its transparency is not known yet.
            if ((mask != null && mask.Length > 0) || this.deferDecoding && this.extraSamples != null)
            {
                PDFCosStream sMask = null;
                if (this.deferDecoding)
                {
                    // The mask factory's event calls WriteAlphaData, which re-reads the same
                    // strips and emits only the fourth byte of each pixel.
                    PackageFactory aqq = new PackageFactory(this.reader.ExtractPciture, streamOption);
                    aqq.addressCount += new LineSite(this.WriteAlphaData);
                    sMask = aqq;
                }
                else
                {
                    sMask = new PDFCosStream();
                }
                // The mask is an 8-bit DeviceGray image of the same size as the picture, one byte
                // per pixel.
                sMask[PDFNames.Width] = new PDFCosNumber(this.ReduceAspect);
                sMask[PDFNames.Height] = new PDFCosNumber(this.PublishIcon);
                sMask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                sMask[PDFNames.Subtype] = PDFNames.Image;
                sMask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                sMask[PDFNames.Filter] = PDFNames.FlateDecode;
                if (!this.deferDecoding)
                {
                    sMask.InternalStream = PathStream.TestIcon(mask);
                }

                result_stream[PDFNames.SMask] = sMask;
            }
            #endregion

            return result_stream;
        }

        /// <summary>
        /// Get the alpha information from the RGB
        /// </summary>
        /// <param name="source">The input stream of RGB</param>
        /// <param name="photometric">Photometric interpretation</param>
        /// <param name="alpha">The stream receiving the alpha channel</param>
        /// <returns>The RGB content without alpha channel</returns>
        private PDFBlockStream SplitAlpha(Stream source, ClientToken photometric, Stream alpha)
        {
            PDFBlockStream result = new PDFBlockStream();

            int buflen = 0, bytesLen = 0;
            // Works one row per read: each pixel holds bitsPerSample.Length bytes, so every sample
            // is handled as one byte.
            int width = this.ReduceAspect;
            bool hasTransparency = false;
            int colors = 3;
            // For RGB the first three bytes of each pixel are colour; for any other photometric
            // every sample but the last counts as colour. Example: 4 samples, width 2 gives buflen
            // 8 and bytesLen 6; 2 samples give one colour byte per pixel.
            if (photometric == ClientToken.versionEnabled) //RGB
            {
                buflen = this.bitsPerSample.Length * width;
                bytesLen = 3 * width;
            }
            else
            {
                colors = this.bitsPerSample.Length - 1;
                buflen = this.bitsPerSample.Length * width;
                bytesLen = colors * width;
            }

            byte[] buffer = new byte[buflen];
            byte[] buffer2 = new byte[bytesLen];

            // The loop ends when Read returns 0; each pass copies the colour bytes of every pixel
            // into buffer2 and writes all of buffer2 to the result.
            while (source.Read(buffer, 0, buffer.Length) > 0)
            {
                for (int i = 0; i < width; i++)
                {
                    Array.Copy(buffer, i * this.bitsPerSample.Length, buffer2, colors * i, colors);
                }

                if (alpha != null)
                {
                    for (int i = 0; i < width; i++)
                    {
                        // The byte right after the colour bytes is the alpha sample; with RGB and
                        // more than four samples, later samples are dropped. Any value other than
                        // 255 marks the image as transparent.
                        alpha.WriteByte(buffer[this.bitsPerSample.Length * i + colors]);
                        if (buffer[this.bitsPerSample.Length * i + colors] != 255)
                        {
                            hasTransparency = true;
                        }
                    }
                }
                result.Write(buffer2, 0, buffer2.Length);
            }
            // The field is only raised here, never lowered, so one transparent strip is enough to
            // keep the mask.
            if (hasTransparency)
            {
                this.alphaHasTransparency = true;
            }
            return result;
        }

        /// <summary>
        /// Write the image data in package
        /// </summary>
        private void WriteImageData(Stream source, PaneInfo package, long offset)
        {
            // Runs as the PackageFactory callback in deferred mode; strip positions are reloaded
            // from the tags, and if they are unusable nothing is written.
            this.ReadStripInfo();
            if (this.stripOffsets == null)
            {
                return;
            }
            // imageLine takes up to 1 MiB of stored strip bytes per read and pixels the colour
            // bytes picked from it; imagerow is the 5 MiB buffer behind tempPackage.
            byte[] imageLine = new byte[1048576];
            byte[] pixels = new byte[1048576];
            byte[] imagerow = new byte[5242880];
            MemoryStream tempPackage = new MemoryStream(imagerow);
            // packageBitsStream writes into tempPackage; each chunk below sets
            // tempPackage.Position to 0, writes through packageBitsStream, then forwards imagerow
            // from 0 up to Position to package.TestIcon with JoinControl, so every chunk reuses
            // the start of imagerow.
            ContextSite packageBitsStream = new ContextSite(tempPackage, PaneCollection.cancelCache, PackageConverter.rootData);
            int pixCnt = 0;
            int len = 0;
            byte[] decodedData = null;
            long decodeCount = 0;

            switch (this.compression)
            {
                case StoreScope.cancelCache: //Uncompressed

                    #region Uncompressed

                    package.AttachSymbol.ChangeSolution((int)offset, 0);
                    // ChangeSolution has been called with the offset before the first strip; each
                    // strip is then read through a NodeDictionary over source, given that strip's
                    // byte count.
                    for (int i = 0; i < this.stripOffsets.Length; i++)
                    {
                        source.Seek(this.stripOffsets[i], System.IO.SeekOrigin.Begin);
                        NodeDictionary cacheStrip = new NodeDictionary(source, this.stripByteCounts[i]);
                        len = cacheStrip.Read(imageLine, 0, imageLine.Length);

                        while (len > 0)
                        {
                            if (this.extraSamples != null)
                            {
                                //Get RGB raw data from TIFF
                                pixCnt = 0;
                                // With alpha, pixels are taken as 4 bytes and only the first three
                                // are kept: len 8 yields 6 bytes.
                                for (int j = 0; j < len; j += 4)
                                {
                                    pixels[pixCnt++] = imageLine[j];
                                    pixels[pixCnt++] = imageLine[j + 1];
                                    pixels[pixCnt++] = imageLine[j + 2];
                                }

                                tempPackage.Position = 0;
                                packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                                package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                            }
                            else
                            {
                                tempPackage.Position = 0;
                                packageBitsStream.SaveBitmap(imageLine, 0, len);
                                package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                            }

                            //continue to read the next block data
                            len = cacheStrip.Read(imageLine, 0, imageLine.Length);
                        }
                    }

                    //End with eof
                    tempPackage.Position = 0;
                    // After the last strip, HideDevice and CleanToolbox run on packageBitsStream
                    // with the position reset, whatever they leave in imagerow is forwarded, and
                    // ReplaceActivator is called on the package output; the same ending closes
                    // every chunked branch.
                    packageBitsStream.HideDevice();
                    packageBitsStream.CleanToolbox();
                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                    package.AttachSymbol.ReplaceActivator(package.TestIcon);

                    #endregion

                    break;
                case StoreScope.categoryHandle:
                case StoreScope.rootData:
                    {
                        // memoryStream is an 8 MiB buffer that decoderStream writes into; after
                        // each chunk its Buffer and Position give the decoded bytes, which are
                        // then passed on through packageBitsStream.
                        PDFMemoryStream memoryStream = new PDFMemoryStream((1 << 23));
                        ContextSite decoderStream = new ContextSite(memoryStream, PaneCollection.messageLength, PackageConverter.rootData);
                        package.AttachSymbol.ChangeSolution((int)offset, 0);
                        for (int k = 0; k < this.stripOffsets.Length; k++)
                        {
                            source.Seek(this.stripOffsets[k], System.IO.SeekOrigin.Begin);
                            NodeDictionary cacheStrip = new NodeDictionary(source, this.stripByteCounts[k]);
                            len = cacheStrip.Read(imageLine, 0, imageLine.Length);
                            while (len > 0)  //each strip
                            {
                                memoryStream.Position = 0;
                                decoderStream.SaveBitmap(imageLine, 0, len);
                                decodedData = memoryStream.Buffer;
                                decodeCount = memoryStream.Position;

                                if (this.extraSamples != null)
                                {
                                    //Get RGB raw data from TIFF
                                    pixCnt = 0;
                                    // The checks on j + 1 and j + 2 stop a chunk whose decoded
                                    // length is not a multiple of 4 from reading past decodeCount.
                                    for (int j = 0; j < decodeCount; j += 4)
                                    {
                                        pixels[pixCnt++] = decodedData[j];
                                        if (j + 1 < decodeCount)
                                        {
                                            pixels[pixCnt++] = decodedData[j + 1];
                                        }
                                        if (j + 2 < decodeCount)
                                        {
                                            pixels[pixCnt++] = decodedData[j + 2];
                                        }
                                    }

                                    tempPackage.Position = 0;
                                    packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                                }
                                else
                                {
                                    tempPackage.Position = 0;
                                    packageBitsStream.SaveBitmap(decodedData, 0, (int)decodeCount);
                                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                                }

                                //continue to read the next block data
                                len = cacheStrip.Read(imageLine, 0, imageLine.Length);
                            }

                            #region decode EOF

                            // At the end of each strip HideDevice and CleanToolbox run on
                            // decoderStream, and whatever they write into memoryStream is handled
                            // like any other chunk; decoderStream is reused for the next strip.
                            memoryStream.Position = 0;
                            decoderStream.HideDevice();
                            decoderStream.CleanToolbox();

                            decodedData = memoryStream.Buffer;
                            decodeCount = memoryStream.Position;

                            // Nothing is forwarded when those calls produce no bytes.
                            if (decodeCount > 0)
                            {
                                if (this.extraSamples != null)
                                {
                                    pixCnt = 0;
                                    for (int j = 0; j < decodeCount; j += 4)
                                    {
                                        pixels[pixCnt++] = decodedData[j];
                                        if (j + 1 < decodeCount)
                                        {
                                            pixels[pixCnt++] = decodedData[j + 1];
                                        }
                                        if (j + 2 < decodeCount)
                                        {
                                            pixels[pixCnt++] = decodedData[j + 2];
                                        }
                                    }

                                    tempPackage.Position = 0;
                                    packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                                }
                                else
                                {
                                    tempPackage.Position = 0;
                                    packageBitsStream.SaveBitmap(decodedData, 0, (int)decodeCount);
                                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                                }
                            }
                            #endregion
                        }

                        //End with eof
                        tempPackage.Position = 0;
                        packageBitsStream.HideDevice();
                        packageBitsStream.CleanToolbox();
                        package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                        package.AttachSymbol.ReplaceActivator(package.TestIcon);
                    }
                    break;
                case StoreScope.childName:
                    {
                        // encodedStream views imageLine, so each strip chunk read into imageLine
                        // is what the decoder reads.
                        MemoryStream encodedStream = new MemoryStream(imageLine);
                        PDFMemoryStream memoryStream = new PDFMemoryStream((1 << 23));
                        SolutionInvoker stripDecoder = new SolutionInvoker(null, true);
                        int[] colorChange = { 0, 0, 0, 0 };
                        int p = 0;  //index of colorChange
                        int pixelPos = 0;  //pixel position
                        int bitPixelsNum = 0;
                        // bitPixelsNum is the bytes per pixel for prediction: 3 for
                        // versionEnabled, 4 for parentCaption, 1 otherwise, plus one when there is
                        // an alpha sample.
                        switch (this.photometric)
                        {
                            case ClientToken.versionEnabled:
                                bitPixelsNum = 3;
                                break;
                            case ClientToken.parentCaption:
                                bitPixelsNum = 4;
                                break;
                            default:
                                bitPixelsNum = 1;
                                break;
                        }
                        if (this.extraSamples != null)
                        {
                            bitPixelsNum++;
                        }
                        int vw = this.ReduceAspect;

                        package.AttachSymbol.ChangeSolution((int)offset, 0);
                        for (int j = 0; j < this.stripOffsets.Length; j++)
                        {
                            // Prediction state and the decoder are reset before every strip.
                            colorChange[0] = colorChange[1] = colorChange[2] = colorChange[3] = 0;
                            pixelPos = 0;
                            p = 0;
                            stripDecoder.TestIcon(null, true);
                            stripDecoder.DisposeMemory();
                            source.Seek(this.stripOffsets[j], System.IO.SeekOrigin.Begin);
                            NodeDictionary stripCache = new NodeDictionary(source, this.stripByteCounts[j]);
                            len = stripCache.Read(imageLine, 0, imageLine.Length);
                            while (len > 0)
                            {
                                encodedStream.Position = 0;
                                memoryStream.Position = 0;
                                stripDecoder.AttachSymbol();
                                stripDecoder.SaveBitmap(encodedStream, memoryStream);
                                decodedData = memoryStream.Buffer;
                                decodeCount = memoryStream.Position;

                                // Undoes horizontal differencing in place: each byte adds the last
                                // restored byte of the same sample slot, mod 256, and the slots
                                // clear at every row end of vw * bitPixelsNum bytes. Example, RGB
                                // width 2: 10 20 30 5 5 5 becomes 10 20 30 15 25 35.
                                if (this.predictor == 2)
                                {
                                    for (int k = 0; k < decodeCount; k++)
                                    {
                                        p = k % bitPixelsNum;
                                        decodedData[k] = (byte)((decodedData[k] + colorChange[p]) % 256);
                                        colorChange[p] = decodedData[k];

                                        pixelPos++;
                                        // pixelPos keeps counting across chunks of the same strip,
                                        // so a row end is still found when a row spans two chunks.
                                        pixelPos %= vw * bitPixelsNum;
                                        if (pixelPos == 0)
                                        {
                                            colorChange[0] = colorChange[1] = colorChange[2] = colorChange[3] = 0;
                                            pixelPos = 0;
                                            p = 0;
                                        }
                                    }
                                }

                                if (this.extraSamples != null)
                                {
                                    //Get RGB raw data from TIFF
                                    pixCnt = 0;
                                    // pixels grows when a decoded chunk is larger than its current
                                    // size of 1 MiB.
                                    if (pixels.Length < decodeCount)
                                    {
                                        pixels = new byte[decodeCount];
                                    }
                                    for (int k = 0; k < decodeCount; k += 4)
                                    {
                                        pixels[pixCnt++] = decodedData[k];
                                        if (k + 1 < decodeCount)
                                        {
                                            pixels[pixCnt++] = decodedData[k + 1];
                                        }
                                        if (k + 2 < decodeCount)
                                        {
                                            pixels[pixCnt++] = decodedData[k + 2];
                                        }
                                    }

                                    tempPackage.Position = 0;
                                    packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                                }
                                else
                                {
                                    tempPackage.Position = 0;
                                    packageBitsStream.SaveBitmap(decodedData, 0, (int)decodeCount);
                                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                                }

                                //continue to read the next block data
                                len = stripCache.Read(imageLine, 0, imageLine.Length);
                            }
                        }
                        //End with eof
                        tempPackage.Position = 0;
                        packageBitsStream.HideDevice();
                        packageBitsStream.CleanToolbox();
                        package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                        package.AttachSymbol.ReplaceActivator(package.TestIcon);
                    }
                    break;
                case StoreScope.messageLength:  //CCITT
                case StoreScope.versionEnabled:
                case StoreScope.optionsHeader:
                    {
                        // This branch skips packageBitsStream: all strips are decoded into faxData
                        // with K 1, 0 or -1 by compression and BlackIs1 false, re-encoded with
                        // CcittEncoder, passed through package.AttachSymbol.UpdateFunction with
                        // the offset, and written to package.TestIcon in one piece.
                        PDFCosDictionary faxParams = new PDFCosDictionary();
                        faxParams[PDFNames.Columns] = new PDFCosNumber(this.ReduceAspect);
                        int k = this.compression == StoreScope.messageLength ? 1 : this.compression == StoreScope.versionEnabled ? 0 : -1;
                        faxParams[PDFNames.K] = new PDFCosNumber(k);
                        faxParams[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                        PDFBlockStream faxData = new PDFBlockStream();
                        PaneEventArgs faxDecoder = new PaneEventArgs(faxParams);
                        for (int i = 0; i < this.stripOffsets.Length; i++)
                        {
                            source.Seek(this.stripOffsets[i], System.IO.SeekOrigin.Begin);
                            NodeDictionary stripData = new NodeDictionary(source, this.stripByteCounts[i]);
                            // The one-argument DisableXmlFile returns a block for the strip, which
                            // is appended to faxData in strip order.
                            faxDecoder.DisableXmlFile(stripData).WriteTo(faxData);
                        }
                        faxData.Position = 0;
                        CcittEncoder encoder = new CcittEncoder(this.ReduceAspect, this.PublishIcon, faxData, this.photometric == ClientToken.cancelCache);
                        faxData = (PDFBlockStream)encoder.Encode();
                        faxData = (PDFBlockStream)package.AttachSymbol.UpdateFunction(faxData, (int)offset, 0);
                        faxData.WriteTo(package.TestIcon);
                    }
                    break;
            }
        }

        /// <summary>
        /// Write the alpha data in package
        /// </summary>
        private void WriteAlphaData(Stream source, PaneInfo package, long offset)
        {
            // Unlike WriteImageData, strip info is reloaded only while stripOffsets is still null,
            // so arrays loaded earlier are reused.
            if (this.stripOffsets == null)
            {
                this.ReadStripInfo();
            }
            if (this.stripOffsets == null)
            {
                return;
            }
            byte[] imageLine = new byte[1048576];
            byte[] pixels = new byte[1048576];
            int pixCnt = 0;
            // imagerow holds 90000 bytes here, against 5 MiB in WriteImageData; each chunk's alpha
            // output passes through it the same way.
            byte[] imagerow = new byte[90000];
            MemoryStream tempPackage = new MemoryStream(imagerow);
            ContextSite packageBitsStream = new ContextSite(tempPackage, PaneCollection.cancelCache, PackageConverter.rootData);
            int len = 0;
            byte[] decodedData = null;
            long decodeCount = 0;

            // Only uncompressed, categoryHandle/rootData and childName compressions produce alpha
            // data; for any other compression nothing is written to the package.
            switch (this.compression)
            {
                case StoreScope.cancelCache: //Uncompressed

                    #region Uncompressed

                    package.AttachSymbol.ChangeSolution((int)offset, 0);
                    for (int i = 0; i < this.stripOffsets.Length; i++)
                    {
                        source.Seek(this.stripOffsets[i], System.IO.SeekOrigin.Begin);
                        NodeDictionary cacheStrip = new NodeDictionary(source, this.stripByteCounts[i]);
                        len = cacheStrip.Read(imageLine, 0, imageLine.Length);
                        while (len > 0)
                        {
                            //Get Alpha raw data from TIFF
                            pixCnt = 0;
                            // Alpha is the fourth byte of each 4-byte pixel: len 8 yields two
                            // alpha bytes.
                            for (int j = 0; j < len; j += 4)
                            {
                                pixels[pixCnt++] = imageLine[j + 3];
                            }

                            tempPackage.Position = 0;

                            //Get the group data from Alpha raw data
                            packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                            package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);

                            //continue to read the next block data
                            len = cacheStrip.Read(imageLine, 0, imageLine.Length);
                        }
                    }

                    //End with eof
                    tempPackage.Position = 0;
                    packageBitsStream.HideDevice();
                    packageBitsStream.CleanToolbox();
                    package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                    package.AttachSymbol.ReplaceActivator(package.TestIcon);
                    #endregion

                    break;
                case StoreScope.categoryHandle:
                case StoreScope.rootData:
                    {
                        PDFMemoryStream memoryStream = new PDFMemoryStream((1 << 23));
                        ContextSite decoderStream = new ContextSite(memoryStream, PaneCollection.messageLength, PackageConverter.rootData);
                        package.AttachSymbol.ChangeSolution((int)offset, 0);
                        for (int k = 0; k < this.stripOffsets.Length; k++)
                        {
                            source.Seek(this.stripOffsets[k], System.IO.SeekOrigin.Begin);
                            NodeDictionary cacheStrip = new NodeDictionary(source, this.stripByteCounts[k]);

                            len = cacheStrip.Read(imageLine, 0, imageLine.Length);

                            while (len > 0)
                            {
                                memoryStream.Position = 0;
                                //Decompress to Alpha raw data
                                decoderStream.SaveBitmap(imageLine, 0, len);

                                decodedData = memoryStream.Buffer;
                                decodeCount = memoryStream.Position;

                                //Get Alpha raw data from TIFF
                                pixCnt = 0;
                                // j + 3 < decodeCount skips a trailing partial pixel instead of
                                // reading past the decoded bytes.
                                for (int j = 0; j < decodeCount; j += 4)
                                {
                                    if (j + 3 < decodeCount)
                                    {
                                        pixels[pixCnt++] = decodedData[j + 3];
                                    }
                                }

                                tempPackage.Position = 0;

                                //Get the group data from Alpha raw data
                                packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                                package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);

                                //continue to read the next block data
                                len = cacheStrip.Read(imageLine, 0, imageLine.Length);
                            }

                            #region Pining for EOF

                            memoryStream.Position = 0;
                            decoderStream.HideDevice();
                            decoderStream.CleanToolbox();
                            decodedData = memoryStream.Buffer;
                            decodeCount = memoryStream.Position;

                            if (decodeCount > 0)
                            {
                                //Get Alpha raw data from TIFF
                                pixCnt = 0;
                                for (int j = 0; j < decodeCount; j += 4)
                                {
                                    if (j + 3 < decodeCount)
                                    {
                                        pixels[pixCnt++] = decodedData[j + 3];
                                    }
                                }

                                tempPackage.Position = 0;

                                //Get the group data from Alpha raw data
                                packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                                package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                            }

                            #endregion
                        }

                        //End with eof
                        tempPackage.Position = 0;
                        packageBitsStream.HideDevice();
                        packageBitsStream.CleanToolbox();
                        package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                        package.AttachSymbol.ReplaceActivator(package.TestIcon);
                    }
                    break;
                case StoreScope.childName:
                    {
                        MemoryStream encodedStream = new MemoryStream(imageLine);
                        PDFMemoryStream memoryStream = new PDFMemoryStream((1 << 23));
                        SolutionInvoker stripDecoder = new SolutionInvoker(null, true);
                        int[] colorChange = { 0, 0, 0, 0 };
                        int p = 0;  //index of colorChange
                        int pixelPos = 0;  //pixel position
                        // Bytes per pixel for prediction are 3, or 4 with an alpha sample,
                        // whatever the photometric value, unlike WriteImageData.
                        int bitPixelsNum = 3;

                        if (this.extraSamples != null)
                        {
                            bitPixelsNum = 4;
                        }
                        int vw = this.ReduceAspect;

                        package.AttachSymbol.ChangeSolution((int)offset, 0);
                        for (int j = 0; j < this.stripOffsets.Length; j++)
                        {
                            colorChange[0] = colorChange[1] = colorChange[2] = colorChange[3] = 0;
                            pixelPos = 0;
                            p = 0;
                            stripDecoder.TestIcon(null, true);
                            stripDecoder.DisposeMemory();

                            source.Seek(this.stripOffsets[j], System.IO.SeekOrigin.Begin);
                            NodeDictionary stripCache = new NodeDictionary(source, this.stripByteCounts[j]);

                            len = stripCache.Read(imageLine, 0, imageLine.Length);

                            while (len > 0)
                            {
                                encodedStream.Position = 0;
                                memoryStream.Position = 0;
                                stripDecoder.SaveBitmap(encodedStream, memoryStream);

                                decodedData = memoryStream.Buffer;
                                decodeCount = memoryStream.Position;

                                if (this.predictor == 2)
                                {
                                    for (int k = 0; k < decodeCount; k++)
                                    {
                                        p = k % bitPixelsNum;
                                        decodedData[k] = (byte)((decodedData[k] + colorChange[p]) % 256);
                                        colorChange[p] = decodedData[k];

                                        pixelPos++;
                                        pixelPos %= vw * bitPixelsNum;
                                        if (pixelPos == 0)
                                        {
                                            colorChange[0] = colorChange[1] = colorChange[2] = colorChange[3] = 0;
                                            pixelPos = 0;
                                            p = 0;
                                        }
                                    }
                                }

                                // After prediction is undone, the fourth byte of each complete
                                // 4-byte pixel is kept as alpha.
                                pixCnt = 0;
                                for (int k = 0; k < decodeCount; k += 4)
                                {
                                    if (k + 3 < decodeCount)
                                    {
                                        pixels[pixCnt++] = decodedData[k + 3];
                                    }
                                }

                                tempPackage.Position = 0;

                                //Get the group data from Alpha raw data
                                packageBitsStream.SaveBitmap(pixels, 0, pixCnt);
                                package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);

                                //continue to read the next block data
                                len = stripCache.Read(imageLine, 0, imageLine.Length);
                            }
                        }
                        //End with eof
                        tempPackage.Position = 0;
                        packageBitsStream.HideDevice();
                        packageBitsStream.CleanToolbox();
                        package.AttachSymbol.JoinControl(imagerow, 0, (int)tempPackage.Position, package.TestIcon);
                        package.AttachSymbol.ReplaceActivator(package.TestIcon);
                    }
                    break;
            }
        }

    }
}
