/*
 * Collects the entries of one TIFF directory in a dictionary keyed by StreamInfo. It reads the
 * strip tables, palette and per-sample vectors those entries point to, then builds a PDF image
 * stream with a matching color space and, when extra samples exist, a gray SMask built from their
 * alpha bytes. Callers fill Fields, call ReadBitsPerSample, ReadExtraSamples, ReadColorMap and
 * ReadImageData, and then CreateImage. CreateImage also sets the compression, photometric and
 * predictor state that the later loaders read. With hasMask set, CreateImageStream returns
 * DeploymentLoader streams whose timerInitialized events run LoadImageData and LoadMaskData, which
 * stream strips from the source through WindowSet coders instead of holding them in _strips. Every
 * Read method stops without error when a block would run past the end of the source stream.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Manage tiff info structure.
    /// </summary>
    class VectorInfo
    {
        /// <summary>
        /// Source of all image data; its QuoteDirectory member is the Stream that every offset in
        /// the directory entries refers to, and each Read method seeks it, so reading here moves
        /// its position.
        /// </summary>
        private SymbolStream stream;
        /// <summary>
        /// Directory entries keyed by StreamInfo; each NodeConverter carries a count in
        /// QuoteDirectory, a value or array position in ViewSelection, and a DetachDeployment
        /// member that decides how multi-valued arrays are read.
        /// </summary>
        private Dictionary<StreamInfo, NodeConverter> _tiffFields = null;
        /// <summary>
        /// Main image strips in file order, filled by ReadStrips and consumed by CreateImageStream
        /// when the data is built in memory.
        /// </summary>
        private List<byte[]> _strips;
        /// <summary>
        /// Strips read by ReadMaskStrips from the nodeSet and idPosition entries, exposed through
        /// StripsMask.
        /// </summary>
        private List<byte[]> _stripsSamplesPerSegment;
        /// <summary>
        /// Set by CreateImage, pathDisposed when the variableHeader entry is missing; LoadImageData
        /// and LoadMaskData read it later to pick their decode path.
        /// </summary>
        private FormManager _compression;
        /// <summary>
        /// Set by CreateImage from the firstColor entry; LoadImageData uses it to work out the
        /// number of samples per pixel for predictor 2.
        /// </summary>
        private SelectionTable _photometric;
        /// <summary>
        /// Palette as interleaved RGB bytes, three per color, from ReadColorMap or the ColorMap
        /// setter; when null, CreateImage falls back to DeviceGray for the fontEnabled photometric
        /// value.
        /// </summary>
        private byte[] _rgbTable;
        /// <summary>
        /// Per-strip byte counts, paired index by index with _offsets; both come from
        /// ReadStripOffsets.
        /// </summary>
        private uint[] _byteCounts = null;
        /// <summary>
        /// Per-strip start positions; null means the strip tables were missing, ran past the
        /// stream, or had different lengths, and every reader then skips the image data.
        /// </summary>
        private uint[] _offsets = null;
        /// <summary>
        /// One entry per sample. Only element 0 becomes BitsPerComponent, while the array length
        /// serves as the sample count in SplitAlpha and as Colors in the predictor dictionary.
        /// </summary>
        private uint[] _bitsPerSample = null;
        /// <summary>
        /// Non-null after the extra samples entry has been read; this alone switches on alpha
        /// splitting, RGB reduction in the loaders and SMask output.
        /// </summary>
        private uint[] _extraSamples = null;
        /// <summary>
        /// Predictor from the keywordsID entry, set in CreateImage and 1 when absent; only the
        /// value 2 changes decoding, in the childWrapper paths.
        /// </summary>
        private int _predictor;

        /// <summary>
        /// VectorInfo constructor
        /// </summary>
        /// <param name="tiffStream">TiffStream object</param>
        /// <param name="hasMask">Image data is loaded when the stream is written.</param>
        internal VectorInfo(SymbolStream tiffStream, bool hasMask)
        {
            // The dictionary and both lists are created here and never reassigned, so the
            // properties below always hand out the same live collections that callers fill.
            stream = tiffStream;
            this.hasMask = hasMask;
            _tiffFields = new Dictionary<StreamInfo, NodeConverter>();
            _strips = new List<byte[]>();
            _stripsSamplesPerSegment = new List<byte[]>();
        }

        /// <summary>
        /// Tiff fields dictionary.
        /// </summary>
        internal Dictionary<StreamInfo, NodeConverter> Fields
        {
            get { return _tiffFields; }
        }

        /// <summary>
        /// Tiff image strips dictionary.
        /// </summary>
        internal List<byte[]> Strips
        {
            get { return _strips; }
        }
        /// <summary>
        /// Tiff image mask strips dictionary.
        /// </summary>
        internal List<byte[]> StripsMask
        {
            get { return _stripsSamplesPerSegment; }
        }

        /// <summary>
        /// Color map.
        /// </summary>
        internal byte[] ColorMap
        {
            get { return _rgbTable; }
            // Lets a caller supply a palette directly instead of calling ReadColorMap; CreateImage
            // derives the highest color index as length / 3 - 1, so it needs three bytes per
            // color.
            set { _rgbTable = value; }
        }

        /// <summary>
        /// Get and set the bits per sample vector.
        /// </summary>
        internal uint[] BitsPerSample
        {
            get { return _bitsPerSample; }
            set { _bitsPerSample = value; }
        }

        /// <summary>
        /// Get and set the extra samples vector.
        /// </summary>
        internal uint[] ExtraSamples
        {
            get { return _extraSamples; }
            set { _extraSamples = value; }
        }

        #region Fields from dictionary !!!

        /// <summary>
        /// Image width.
        /// </summary>
        internal int imageWidth
        {
            get
            {
                // A missing entry yields -1, and CreateImageStream writes whatever this returns
                // into Width without checking it.
                int width = -1;
                if (_tiffFields.ContainsKey(StreamInfo.uriHeader))
                {
                    width = (int)_tiffFields[StreamInfo.uriHeader].ViewSelection;
                }
                return width;
            }
        }

        /// <summary>
        /// Image height.
        /// </summary>
        internal int imageHeight
        {
            get
            {
                // Besides Height, this value also reaches CcittEncoder and DeviceFactory in the
                // CCITT path; -1 when the fontEnabled entry is missing.
                int height = -1;
                if (_tiffFields.ContainsKey(StreamInfo.fontEnabled))
                {
                    height = (int)_tiffFields[StreamInfo.fontEnabled].ViewSelection;
                }
                return height;
            }
        }

        /// <summary>
        /// Image samples per pixel.
        /// </summary>
        internal int samplesPerPixel
        {
            get
            {
                int samples = -1;
                if (_tiffFields.ContainsKey(StreamInfo.previousId))
                {
                    samples = (int)_tiffFields[StreamInfo.previousId].ViewSelection;
                }
                return samples;
            }
        }

        /// <summary>
        /// Image sample depth, or -1 when the field is missing.
        /// </summary>
        internal int sampleDepth
        {
            get
            {
                int bits = -1;
                if (_tiffFields.ContainsKey(StreamInfo.rootLine))
                {
                    bits = (int)_tiffFields[StreamInfo.rootLine].ViewSelection;
                }
                return bits;
            }
        }
        #endregion

        /// <summary>
        /// Read the image data segments.
        /// </summary>
        internal void ReadImageData()
        {
            // If both mask-strip entries exist, only the mask strips are read and the method
            // returns, so _strips stays empty even when the main strip entries are also present.
            if (_tiffFields.ContainsKey(StreamInfo.nodeSet))
            {
                if (_tiffFields.ContainsKey(StreamInfo.idPosition))
                {
                    ReadMaskStrips();
                    return;
                }
            }
            // Both the offsets and byte-count entries must exist; with only one of them nothing is
            // read and _offsets keeps its earlier value.
            if (_tiffFields.ContainsKey(StreamInfo.currentHandler))
            {
                if (_tiffFields.ContainsKey(StreamInfo.handlerInitialized))
                {
                    ReadStrips();
                }
            }
        }

        /// <summary>
        /// Read image stripsMask.
        /// </summary>
        internal void ReadMaskStrips()
        {

            // The presence checks are repeated because this internal method can also be called
            // directly rather than through ReadImageData.
            if (_tiffFields.ContainsKey(StreamInfo.nodeSet))
            {
                if (_tiffFields.ContainsKey(StreamInfo.idPosition))
                {
                    NodeConverter offsets = _tiffFields[StreamInfo.nodeSet];
                    // With a count above 1, ViewSelection is the position of an array of at least
                    // two bytes per element. For example, count 4 at position 1000 needs bytes
                    // 1000 to 1007 inside the stream. With count 1 the value itself is the only
                    // offset and nothing is read.
                    if (offsets.QuoteDirectory > 1 && !FitsInStream(offsets.ViewSelection, (long)offsets.QuoteDirectory * 2))
                    {
                        return;
                    }
                    // A count of 0 takes the else branch, seeks, reads nothing and leaves an empty
                    // array, so no strips are added.
                    uint[] uiOffsets = new uint[offsets.QuoteDirectory];
                    if (uiOffsets.Length == 1)
                    {
                        uiOffsets[0] = offsets.ViewSelection; ;
                    }
                    else
                    {
                        stream.QuoteDirectory.Seek(offsets.ViewSelection, SeekOrigin.Begin);
                        for (int i = 0; i < uiOffsets.Length; i++)
                        {
                            // The element reader depends on the entry, not the index:
                            // DetachDeployment() when the entry's DetachDeployment equals
                            // ComponentLayout.uriHeader, CloneFile() otherwise, with both results
                            // stored as uint.
                            if (offsets.DetachDeployment == ComponentLayout.uriHeader)
                            {
                                uiOffsets[i] = stream.DetachDeployment();
                            }
                            else
                            {
                                uiOffsets[i] = stream.CloneFile();
                            }
                        }
                    }
                    NodeConverter byteCounts = _tiffFields[StreamInfo.idPosition];
                    // The byte counts use the same single-value and array layout and the same
                    // bound check as the offsets.
                    if (byteCounts.QuoteDirectory > 1 && !FitsInStream(byteCounts.ViewSelection, (long)byteCounts.QuoteDirectory * 2))
                    {
                        return;
                    }
                    uint[] uiByteCounts = new uint[byteCounts.QuoteDirectory];
                    if (uiByteCounts.Length == 1)
                    {
                        uiByteCounts[0] = byteCounts.ViewSelection; ;
                    }
                    else
                    {
                        stream.QuoteDirectory.Seek(byteCounts.ViewSelection, SeekOrigin.Begin);
                        for (int i = 0; i < uiByteCounts.Length; i++)
                        {
                            if (byteCounts.DetachDeployment == ComponentLayout.uriHeader)
                            {
                                uiByteCounts[i] = stream.DetachDeployment();
                            }
                            else
                            {
                                uiByteCounts[i] = stream.CloneFile();
                            }
                        }
                    }
                    // Offsets and counts are matched by index, so differing lengths stop before
                    // any strip is added.
                    if (uiByteCounts.Length != uiOffsets.Length)
                    {
                        return;
                    }
                    // Each strip is checked and read in turn. The first one that lies outside the
                    // stream or reads short ends the loop, and the strips already added stay in
                    // the list.
                    for (int i = 0; i < uiOffsets.Length; i++)
                    {
                        if (!FitsInStream(uiOffsets[i], uiByteCounts[i]))
                        {
                            return;
                        }
                        // The buffer is sized by the strip's byte count; a count of 0 produces and
                        // adds an empty strip.
                        byte[] strip = new byte[uiByteCounts[i]];
                        long offset = stream.QuoteDirectory.Seek(uiOffsets[i], SeekOrigin.Begin);
                        if (stream.QuoteDirectory.Read(strip, 0, strip.Length) != strip.Length)
                        {
                            return;
                        }
                        _stripsSamplesPerSegment.Add(strip);
                    }
                }
            }
        }

        /// <summary>
        /// Read strip offsets and strip byte counts.
        /// </summary>
        private void ReadStripOffsets()
        {
            // Fills _offsets and _byteCounts. Every failure sets _offsets to null, the only signal
            // callers test; _byteCounts is not cleared, so a caller must check _offsets alone.
            if (_tiffFields.ContainsKey(StreamInfo.currentHandler))
            {
                if (_tiffFields.ContainsKey(StreamInfo.handlerInitialized))
                {
                    NodeConverter offsets = _tiffFields[StreamInfo.currentHandler];
                    // Same layout rule as in ReadMaskStrips: count 1 stores the value itself, a
                    // larger count points to an array that must fit at two bytes per element.
                    if (offsets.QuoteDirectory > 1 && !FitsInStream(offsets.ViewSelection, (long)offsets.QuoteDirectory * 2))
                    {
                        _offsets = null;
                        return;
                    }
                    _offsets = new uint[offsets.QuoteDirectory];
                    if (_offsets.Length == 1)
                    {
                        _offsets[0] = offsets.ViewSelection; ;
                    }
                    else
                    {
                        stream.QuoteDirectory.Seek(offsets.ViewSelection, SeekOrigin.Begin);
                        for (int i = 0; i < _offsets.Length; i++)
                        {
                            if (offsets.DetachDeployment == ComponentLayout.uriHeader)
                            {
                                _offsets[i] = stream.DetachDeployment();
                            }
                            else
                            {
                                _offsets[i] = stream.CloneFile();
                            }
                        }
                    }
                    NodeConverter byteCounts = _tiffFields[StreamInfo.handlerInitialized];
                    // A byte-count table that does not fit also nulls _offsets, so callers never
                    // pair fresh offsets with stale counts.
                    if (byteCounts.QuoteDirectory > 1 && !FitsInStream(byteCounts.ViewSelection, (long)byteCounts.QuoteDirectory * 2))
                    {
                        _offsets = null;
                        return;
                    }
                    _byteCounts = new uint[byteCounts.QuoteDirectory];
                    if (_byteCounts.Length == 1)
                    {
                        _byteCounts[0] = byteCounts.ViewSelection; ;
                    }
                    else
                    {
                        stream.QuoteDirectory.Seek(byteCounts.ViewSelection, SeekOrigin.Begin);
                        for (int i = 0; i < _byteCounts.Length; i++)
                        {
                            if (byteCounts.DetachDeployment == ComponentLayout.uriHeader)
                            {
                                _byteCounts[i] = stream.DetachDeployment();
                            }
                            else
                            {
                                _byteCounts[i] = stream.CloneFile();
                            }
                        }
                    }
                    // Nulling _offsets on a length mismatch keeps ReadStrips, LoadImageData and
                    // LoadMaskData from indexing _byteCounts past its end.
                    if (_byteCounts.Length != _offsets.Length)
                    {
                        _offsets = null;
                    }
                }
            }
        }

        /// <summary>
        /// Read tiff strips.
        /// </summary>
        private void ReadStrips()
        {
            // The tables are rebuilt on every call and _strips is not cleared first, so a second
            // call appends the same strips again.
            ReadStripOffsets();
            if (_offsets != null)
            {
                for (int i = 0; i < _offsets.Length; i++)
                {
                    // As in ReadMaskStrips, a strip outside the stream or a short read stops the
                    // loop and keeps the strips read before it.
                    if (!FitsInStream(_offsets[i], _byteCounts[i]))
                    {
                        return;
                    }
                    byte[] strip = new byte[_byteCounts[i]];
                    long offset = stream.QuoteDirectory.Seek(_offsets[i], SeekOrigin.Begin);
                    if (stream.QuoteDirectory.Read(strip, 0, strip.Length) != strip.Length)
                    {
                        return;
                    }
                    _strips.Add(strip);
                }
            }
        }

        /// <summary>
        /// Read palette color map as RGB triplets.
        /// </summary>
        internal void ReadColorMap()
        {
            // The entry count is the total number of 16-bit values, split into three planes of
            // count / 3 values, and the table gets one byte per value.
            if (_tiffFields.ContainsKey(StreamInfo.firstLog))
            {
                NodeConverter entry = _tiffFields[StreamInfo.firstLog];
                // The bound check allows two bytes per value from the entry's position.
                if (!FitsInStream(entry.ViewSelection, (long)entry.QuoteDirectory * 2))
                {
                    return;
                }
                _rgbTable = new byte[entry.QuoteDirectory];
                // For example, count 768 gives 256 colors and a 768-byte table. A count not
                // divisible by 3, such as 769, still gives 256 colors, and the trailing table byte
                // stays 0.
                int colors = entry.QuoteDirectory / 3;
                // The values are stored plane by plane, all reds, then all greens, then all blues.
                // The three loops read them in that order and interleave them into R, G, B
                // triplets.
                stream.QuoteDirectory.Seek(entry.ViewSelection, SeekOrigin.Begin);
                for (int i = 0; i < colors; i++)
                {
                    ushort red = (ushort)stream.DetachIcon();
                    // Scales 0 to 65535 down to 0 to 255 with rounding: 65535 gives 255.5,
                    // truncated to 255; 32768 gives about 127.50 + 0.5 = 128.00, truncated to 128;
                    // 0 stays 0.
                    _rgbTable[3 * i] = (byte)(255 * red / 65535d + 0.5);
                }
                for (int i = 0; i < colors; i++)
                {
                    ushort green = (ushort)stream.DetachIcon();
                    _rgbTable[3 * i + 1] = (byte)(255 * green / 65535d + 0.5);
                }
                for (int i = 0; i < colors; i++)
                {
                    ushort blue = (ushort)stream.DetachIcon();
                    _rgbTable[3 * i + 2] = (byte)(255 * blue / 65535d + 0.5);
                }
            }
        }

        /// <summary>
        /// Read bits per sample.
        /// </summary>
        internal void ReadBitsPerSample()
        {
            if (_tiffFields.ContainsKey(StreamInfo.childWrapper))
            {
                // With count 1 the value is the sample size itself and is stored without any read,
                // so a one-element array results.
                NodeConverter entry = _tiffFields[StreamInfo.childWrapper];
                if (entry.QuoteDirectory == 1)
                {
                    _bitsPerSample = new uint[1];
                    _bitsPerSample[0] = entry.ViewSelection;
                    return;
                }
                // When the array would run past the stream, the field keeps its earlier value,
                // which is null if it was never set.
                if (!FitsInStream(entry.ViewSelection, (long)entry.QuoteDirectory * 2))
                {
                    return;
                }
                long offset = stream.QuoteDirectory.Seek(entry.ViewSelection, SeekOrigin.Begin);
                _bitsPerSample = new uint[entry.QuoteDirectory];
                for (int i = 0; i < entry.QuoteDirectory; i++)
                {
                    // The element reader here is CloneFile() when the kind equals
                    // ComponentLayout.dataHeader and DetachDeployment() otherwise, a different
                    // test from the strip-table readers, which compare with
                    // ComponentLayout.uriHeader.
                    if (entry.DetachDeployment == ComponentLayout.dataHeader)
                    {
                        _bitsPerSample[i] = stream.CloneFile();
                    }
                    else
                    {
                        _bitsPerSample[i] = stream.DetachDeployment();
                    }
                }
            }
        }

        /// <summary>
        /// Read extra samples.
        /// </summary>
        internal void ReadExtraSamples()
        {
            // Same layout as ReadBitsPerSample. A non-null result is what turns on every alpha
            // path in CreateImageStream and the loaders.
            if (_tiffFields.ContainsKey(StreamInfo.childFont))
            {
                NodeConverter entry = _tiffFields[StreamInfo.childFont];
                if (entry.QuoteDirectory == 1)
                {
                    _extraSamples = new uint[1];
                    _extraSamples[0] = entry.ViewSelection;
                    return;
                }
                if (!FitsInStream(entry.ViewSelection, (long)entry.QuoteDirectory * 2))
                {
                    return;
                }
                long offset = stream.QuoteDirectory.Seek(entry.ViewSelection, SeekOrigin.Begin);
                _extraSamples = new uint[entry.QuoteDirectory];
                for (int i = 0; i < entry.QuoteDirectory; i++)
                {
                    if (entry.DetachDeployment == ComponentLayout.dataHeader)
                    {
                        _extraSamples[i] = stream.CloneFile();
                    }
                    else
                    {
                        _extraSamples[i] = stream.DetachDeployment();
                    }
                }
            }
        }
        /// <summary>
        /// Check that a block of the given length at the given offset lies inside the source stream.
        /// </summary>
        private bool FitsInStream(long offset, long length)
        {
            // Compares length with the bytes left after offset instead of adding the two, and
            // rejects negative values. Example with a 120-byte stream: offset 100 and length 30
            // gives 30 <= 20, false; length 20 passes and the block ends exactly at the end.
            return offset >= 0 && length >= 0 && length <= stream.QuoteDirectory.Length - offset;
        }

        /// <summary>
        /// Set only by the constructor; true makes CreateImageStream return deferred
        /// DeploymentLoader streams and skip building the data in memory.
        /// </summary>
        bool hasMask;
        /// <summary>
        /// Reset by CreateImageStream and set by SplitAlpha when any alpha byte differs from 255;
        /// it decides whether in-memory alpha data becomes an SMask.
        /// </summary>
        bool alphaHasTransparency;
        /// <summary>
        /// Build an image for a tiff file.
        /// </summary>
        /// <returns>A PDF stream with image</returns>
        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream CreateImage(bool hasMask)
        {
            NodeConverter photometric = null;
            _photometric = SelectionTable.pathDisposed;
            // Without the firstColor entry the color space cannot be chosen, so a
            // TiffDecodeException is thrown before anything is built.
            if (!_tiffFields.ContainsKey(StreamInfo.firstColor))
            {
                throw new TiffDecodeException(NetworkStream.PrintReference(26374));
            }

            photometric = _tiffFields[StreamInfo.firstColor];
            _photometric = (SelectionTable)photometric.ViewSelection;

            // A missing variableHeader entry means pathDisposed, whose branch copies strip bytes
            // unchanged before ProjectSerializer.QuoteDirectory.
            _compression = FormManager.pathDisposed;
            if (_tiffFields.ContainsKey(StreamInfo.variableHeader))
            {
                NodeConverter compression = _tiffFields[StreamInfo.variableHeader];
                _compression = (FormManager)compression.ViewSelection;
            }

            // Stored in the field because LoadImageData and LoadMaskData read _predictor later,
            // while CreateImageStream receives the same value as predict.
            _predictor = 1;
            if (_tiffFields.ContainsKey(StreamInfo.keywordsID))
            {
                NodeConverter predict = _tiffFields[StreamInfo.keywordsID];
                _predictor = (int)predict.ViewSelection;
            }
            // The color space is added after the stream is built, because CreateImageStream sets
            // only size, depth, filter and mask. Photometric values not listed below leave
            // ColorSpace unset.
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream stm = CreateImageStream(_compression, _predictor, _photometric, hasMask);

            switch (_photometric)
            {
                case SelectionTable.pathDisposed:
                // pathDisposed and dataHeader both map to DeviceGray. In the CCITT path only
                // pathDisposed also sets BlackIs1 for decoding the source.
                case SelectionTable.dataHeader: stm[PDFNames.ColorSpace] = PDFNames.DeviceGray; break;
                case SelectionTable.uriHeader: stm[PDFNames.ColorSpace] = PDFNames.DeviceRGB; break;
                case SelectionTable.fontEnabled:
                    if (_rgbTable != null)
                    {
                        // The palette is stored as its own stream marked FlateDecode and passed
                        // through ProjectSerializer.QuoteDirectory, the same call used for every
                        // stream marked FlateDecode here.
                        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream lookupStream = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
                        lookupStream[PDFNames.Filter] = PDFNames.FlateDecode;
                        lookupStream.InternalStream = ProjectSerializer.QuoteDirectory(new MemoryStream(_rgbTable));

                        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray arr = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
                        arr.Add(PDFNames.Indexed);
                        arr.Add(PDFNames.DeviceRGB);
                        // The highest index is the color count minus one; a 768-byte table gives
                        // 256 colors and an entry of 255.
                        arr.Add(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(_rgbTable.Length / 3 - 1));
                        arr.Add(lookupStream);
                        stm[PDFNames.ColorSpace] = arr;
                    }
                    else
                    {
                        // A palette photometric value without a color map falls back to gray
                        // instead of producing an Indexed space with no lookup data.
                        stm[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    }
                    break;
                case SelectionTable.variableHeader: stm[PDFNames.ColorSpace] = PDFNames.DeviceCMYK; break;
            }
            return stm;
        }

        /// <summary>
        /// Build the image stream from the strips read before.
        /// </summary>
        /// <param name="compression">Tiff compression.</param>
        /// <param name="predict">Tiff predictor.</param>
        /// <param name="photometric">Tiff photometric interpretation.</param>
        /// <param name="hasMask">Flag passed to the deferred image stream.</param>
        /// <returns>A PDF image stream </returns>
        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream CreateImageStream(FormManager compression, int predict, SelectionTable photometric, bool hasMask)
        {
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream stm = null;
            // The field, not the parameter, chooses between an in-memory stream and a deferred
            // one. The parameter only reaches the DeploymentLoader constructors, and for the image
            // it becomes false when extra samples exist.
            if (!this.hasMask)
            {
                stm = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
            }
            else
            {
                DeploymentLoader decodeParmsStream = new DeploymentLoader(stream.QuoteDirectory, _extraSamples != null ? false : hasMask);
                // The handler runs later, when the deferred stream fires timerInitialized; by then
                // it relies on _compression, _photometric and _predictor having been set by
                // CreateImage.
                decodeParmsStream.timerInitialized += new PaneLoader(LoadImageData);
                stm = decodeParmsStream;
            }
            stm[PDFNames.Subtype] = PDFNames.Image;
            stm[PDFNames.Width] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(imageWidth);
            stm[PDFNames.Height] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(imageHeight);
            // Only the first sample size is used. Without any sizes, the dataHeader and
            // fontEnabled compressions default to 1 bit, and every other compression throws.
            if (_bitsPerSample != null)
            {
                stm[PDFNames.BitsPerComponent] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(_bitsPerSample[0]);
            }
            else if (compression == FormManager.dataHeader || compression == FormManager.fontEnabled)
            {
                stm[PDFNames.BitsPerComponent] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(1);
            }
            else
            {
                throw new TiffDecodeException(NetworkStream.PrintReference(26453));
            }

            // Collects one alpha byte per pixel from SplitAlpha; it exists only when extra samples
            // were read.
            PDFBlockStream compressedSegment = null;
            if (_extraSamples != null)
            {
                compressedSegment = new PDFBlockStream();
            }
            this.alphaHasTransparency = false;

            // Concatenates the processed strips in order. Each branch rewinds it before
            // ProjectSerializer.QuoteDirectory so the whole buffer is read from the start.
            PDFBlockStream actualImageStrips = new PDFBlockStream();
            switch (compression)
            {
                case FormManager.pathDisposed:
                    // In deferred mode each branch sets only dictionary entries, and LoadImageData
                    // supplies the data later.
                    if (!this.hasMask)
                    {
                        if (_extraSamples != null)
                        {
                            for (int s = 0; s < _strips.Count; s++)
                            {
                                // SplitAlpha keeps three bytes per pixel for the image and sends
                                // the alpha bytes to compressedSegment.
                                SplitAlpha(new MemoryStream(_strips[s]), photometric, compressedSegment).WriteTo(actualImageStrips);
                            }
                        }
                        else
                        {
                            for (int s = 0; s < _strips.Count; s++)
                            {
                                actualImageStrips.Write(_strips[s], 0, _strips[s].Length);
                            }
                        }
                        actualImageStrips.Position = 0;
                        stm.InternalStream = ProjectSerializer.QuoteDirectory(actualImageStrips);
                    }
                    // Set outside the hasMask test so deferred streams carry the same Filter entry
                    // as in-memory ones.
                    stm[PDFNames.Filter] = PDFNames.FlateDecode;
                    break;
                case FormManager.syncObjectEnabled:
                case FormManager.nextTimer:
                    if (!this.hasMask)
                    {
                        for (int s = 0; s < _strips.Count; s++)
                        {
                            // Each strip passes through ProjectSerializer.ViewSelection on its
                            // own, so alpha splitting sees one strip's output at a time.
                            PDFBlockStream strip = ProjectSerializer.ViewSelection(new MemoryStream(_strips[s]));
                            if (_extraSamples != null)
                            {
                                strip = SplitAlpha(strip, photometric, compressedSegment);
                            }
                            strip.WriteTo(actualImageStrips);
                        }
                        actualImageStrips.Position = 0;
                        stm.InternalStream = ProjectSerializer.QuoteDirectory(actualImageStrips);
                    }
                    stm[PDFNames.Filter] = PDFNames.FlateDecode;
                    break;
                case FormManager.childWrapper:
                    if (!this.hasMask)
                    {
                        // The predictor dictionary is used only to undo predictor 2 through
                        // CheckOutline. For 8-bit RGBA 100 pixels wide, it holds Colors 4,
                        // BitsPerComponent 8 and Columns 100.
                        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary fd = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
                        fd[PDFNames.Colors] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(_bitsPerSample.Length);
                        fd[PDFNames.BitsPerComponent] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(_bitsPerSample[0]);
                        fd[PDFNames.Columns] = stm[PDFNames.Width];
                        fd[PDFNames.Predictor] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(2);

                        PaneTree ctd = new PaneTree(null);
                        for (int s = 0; s < _strips.Count; s++)
                        {
                            // The decoder is reset before each strip so every strip decodes from a
                            // fresh state.
                            ctd.ChangeNetwork(null, false);
                            PDFBlockStream strip = ctd.ViewBookmark(new MemoryStream(_strips[s]));
                            if (predict == 2)
                            {
                                PDFBlockStream tempStrip = new PDFBlockStream();
                                // CheckOutline writes the reversed differences into tempStrip,
                                // which then replaces the decoded strip.
                                ProjectSerializer.CheckOutline(strip, fd, tempStrip);
                                strip = tempStrip;
                            }
                            if (_extraSamples != null)
                            {
                                strip = SplitAlpha(strip, photometric, compressedSegment);
                            }
                            strip.WriteTo(actualImageStrips);
                        }
                        actualImageStrips.Position = 0;
                        stm.InternalStream = ProjectSerializer.QuoteDirectory(actualImageStrips);
                    }
                    stm[PDFNames.Filter] = PDFNames.FlateDecode;
                    break;
                case FormManager.dataHeader:
                case FormManager.uriHeader:
                case FormManager.fontEnabled:
                    // decodeParms first describes the source strips for ConnectionSerializer:
                    // Columns is the width, and K is 0 for uriHeader, 1 for dataHeader and -1 for
                    // fontEnabled.
                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary decodeParms = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
                    decodeParms[PDFNames.Columns] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(imageWidth);
                    decodeParms[PDFNames.K] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(compression == FormManager.uriHeader ? 0 : (compression == FormManager.dataHeader ? 1 : -1));

                    if (photometric == SelectionTable.pathDisposed)
                    {
                        decodeParms[PDFNames.BlackIs1] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(true);
                    }

                    if (!this.hasMask)
                    {

                        if (compression == FormManager.fontEnabled)
                        {
                            // fontEnabled strips go to DeviceFactory with the rows per strip, 0
                            // when the outputAvailable entry is missing, and the fill order, 1
                            // when wrapperCache is missing. AllocateContext's result replaces
                            // actualImageStrips.
                            int rowsPerStrip = 0;
                            int fillOrder = 1;
                            if (_tiffFields.ContainsKey(StreamInfo.outputAvailable))
                            {
                                rowsPerStrip = (int)_tiffFields[StreamInfo.outputAvailable].ViewSelection;
                            }

                            if(_tiffFields.ContainsKey(StreamInfo.wrapperCache))
                            {
                                fillOrder = (int)_tiffFields[StreamInfo.wrapperCache].ViewSelection;
                            }

                            DeviceFactory deviceStream = new DeviceFactory(compression, imageWidth, imageHeight, rowsPerStrip, _strips, fillOrder);
                            actualImageStrips = deviceStream.AllocateContext();
                        }
                        else
                        {
                            // Rows is added only when outputAvailable exists, and
                            // ConnectionSerializer receives the dictionary with it.
                            if (_tiffFields.ContainsKey(StreamInfo.outputAvailable))
                            {
                                decodeParms[PDFNames.Rows] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(_tiffFields[StreamInfo.outputAvailable].ViewSelection);
                            }
                            ConnectionSerializer hps = new ConnectionSerializer(decodeParms);
                            for (int s = 0; s < _strips.Count; s++)
                            {
                                PDFBlockStream strip = new PDFBlockStream();
                                // Each strip is decoded into its own buffer and appended.
                                // CloseAssistant runs after every strip, before the next one is
                                // decoded.
                                hps.SplitSolution(new MemoryStream(_strips[s]), strip);
                                strip.WriteTo(actualImageStrips);

                                hps.CloseAssistant();
                            }
                            // Rows is reset to null once decoding is done, because it described
                            // the source strips and not the re-encoded result.
                            decodeParms[PDFNames.Rows] = null;
                        }

                        actualImageStrips.Position = 0;
                        // All decoded rows are rewound and re-encoded as one image of width by
                        // height, and the result becomes the stream data.
                        CcittEncoder encoder = new CcittEncoder(imageWidth, imageHeight, actualImageStrips);
                        stm.InternalStream = encoder.Encode();

                    }
                    stm[PDFNames.Filter] = PDFNames.CCITTFaxDecode;

                    // K and BlackIs1 are overwritten after encoding, so the DecodeParms entry
                    // always carries K -1 and BlackIs1 false whatever the source type, in deferred
                    // mode too.
                    decodeParms[PDFNames.K] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(-1);
                    decodeParms[PDFNames.BlackIs1] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(false);
                    stm[PDFNames.DecodeParms] = decodeParms;
                    break;
            }

            // When every alpha byte was 255, the alpha data is emptied so no SMask is added. For
            // example, an image with all pixels fully opaque ends with length 0 here.
            if (compressedSegment != null && !this.alphaHasTransparency)
            {
                compressedSegment.SetLength(0);
            }
            // In deferred mode no transparency test is possible before the data loads, so an SMask
            // is added whenever extra samples exist.
            if ((compressedSegment != null && compressedSegment.Length > 0) || (this.hasMask && _extraSamples != null))
            {
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream sMask = null;
                if (this.hasMask)
                {
                    DeploymentLoader deploymentStream = new DeploymentLoader(stream.QuoteDirectory, hasMask);
                    // LoadMaskData supplies the mask bytes when this deferred stream fires its
                    // event.
                    deploymentStream.timerInitialized += new PaneLoader(LoadMaskData);
                    sMask = deploymentStream;
                }
                else
                {
                    sMask = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
                }
                // The SMask always uses the image size and 8-bit DeviceGray with FlateDecode, one
                // byte per pixel.
                sMask[PDFNames.Width] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(this.imageWidth);
                sMask[PDFNames.Height] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(this.imageHeight);
                sMask[PDFNames.BitsPerComponent] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(8);
                sMask[PDFNames.Subtype] = PDFNames.Image;
                sMask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                sMask[PDFNames.Filter] = PDFNames.FlateDecode;

                if (!this.hasMask)
                {
                    // In memory, the collected alpha bytes pass through
                    // ProjectSerializer.QuoteDirectory, the same call used for the image data.
                    sMask.InternalStream = ProjectSerializer.QuoteDirectory(compressedSegment);
                }

                stm[PDFNames.SMask] = sMask;
            }
            return stm;
        }

        /// <summary>
        /// Split RGB samples and alpha samples of the image rows.
        /// </summary>
        /// <param name="buffer">Source image rows.</param>
        /// <param name="photometric">Tiff photometric interpretation.</param>
        /// <param name="compressedData">Stream that receives the alpha samples.</param>
        /// <returns>The RGB samples.</returns>
        private PDFBlockStream SplitAlpha(Stream buffer, SelectionTable photometric, Stream compressedData)
        {
            // Only the uriHeader photometric value sizes the row buffers; any other value leaves
            // both buffers zero length.
            PDFBlockStream outData = new PDFBlockStream();
            int totalWritten = 0;
            int bytes = 0;
            int samples = this.imageWidth;
            bool hasMask = false;
            if (photometric == SelectionTable.uriHeader)
            {
                // Example with width 2 and four sample sizes: an 8-byte row R0 G0 B0 A0 R1 G1 B1
                // A1 becomes the RGB row R0 G0 B0 R1 G1 B1, and A0 A1 go to compressedData.
                bytes = this._bitsPerSample.Length * samples;
                totalWritten = 3 * samples;
            }
            byte[] inRow = new byte[bytes];
            byte[] inRGB = new byte[totalWritten];
            // Works one full row at a time, and stops when Read returns 0.
            while (buffer.Read(inRow, 0, inRow.Length) > 0)
            {
                for (int s = 0; s < samples; s++)
                {
                    // Copies the first three bytes of each pixel, stepping by the number of
                    // sample-size entries.
                    System.Array.Copy(inRow, s * this._bitsPerSample.Length, inRGB, 3 * s, 3);
                }
                if (compressedData != null)
                {
                    for (int s = 0; s < samples; s++)
                    {
                        // The alpha byte is taken at a fixed four-byte pixel stride, position 4 *
                        // s + 3.
                        compressedData.WriteByte(inRow[4 * s + 3]);
                        if (inRow[4 * s + 3] != 255)
                        {
                            hasMask = true;
                        }
                    }
                }
                outData.Write(inRGB, 0, inRGB.Length);
            }
            // The local flag reaches the field only when true, so transparency found in one strip
            // stays set for later strips of the same build.
            if (hasMask)
            {
                this.alphaHasTransparency = true;
            }
            return outData;
        }

        /// <summary>
        /// Load the image data from the source stream and write it encoded to the target.
        /// </summary>
        /// <param name="inData">Source input stream.</param>
        /// <param name="target">Target that receives the encoded data.</param>
        /// <param name="position">Value passed to the target when writing starts.</param>
        private void LoadImageData(System.IO.Stream inData, SolutionDesigner target, long position)
        {
            // Rebuilds the strip tables on each call. When they are unusable it returns before
            // RegisterServer, and nothing is written to the target.
            ReadStripOffsets();
            if (_offsets == null)
            {
                return;
            }

            // The read and RGB buffers are 1 MiB each. outBuffer backs ptr, and a MemoryStream
            // over a fixed array cannot grow, so each coder call's output must fit in its 5 MiB.
            byte[] topImageStripBufferPtr = new byte[1048576];
            byte[] rgbBuffer = new byte[1048576];
            byte[] outBuffer = new byte[5242880];
            System.IO.MemoryStream ptr = new System.IO.MemoryStream(outBuffer);
            // tiffCoder writes into ptr. After every call, bytes 0 to ptr.Position go to
            // FormatStore, and ptr.Position is reset before each call so outBuffer is reused.
            WindowSet tiffCoder = new WindowSet(ptr, EmulatorStack.pathDisposed, BookmarkLoader.nextTimer);

            int pos = 0;
            int bytesRead = 0;
            byte[] data = null;
            long written = 0;
            switch (_compression)
            {
                case FormManager.pathDisposed:
                    // RegisterServer gets the starting position before any data; SelectEditor
                    // follows the last flush.
                    target.CloseWindow.RegisterServer((int)position, 0);
                    for (int s = 0; s < _offsets.Length; s++)
                    {
                        long seekPos = inData.Seek(_offsets[s], System.IO.SeekOrigin.Begin);
                        // inStrip is built over inData with the strip's byte count, and the loop
                        // reads it in chunks of at most 1 MiB until Read returns 0.
                        StubManager inStrip = new StubManager(inData, _byteCounts[s]);

                        bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);

                        while (bytesRead > 0)
                        {
                            if (_extraSamples != null)
                            {
                                pos = 0;
                                // With extra samples, every fourth byte is dropped before
                                // encoding; an 8-byte chunk R G B A R G B A becomes 6 bytes R G B
                                // R G B.
                                for (int i = 0; i < bytesRead; i += 4)
                                {
                                    rgbBuffer[pos++] = topImageStripBufferPtr[i];
                                    rgbBuffer[pos++] = topImageStripBufferPtr[i + 1];
                                    rgbBuffer[pos++] = topImageStripBufferPtr[i + 2];
                                }
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(rgbBuffer, 0, pos);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }
                            else
                            {
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(topImageStripBufferPtr, 0, bytesRead);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }
                            bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        }
                    }
                    // After all strips, ptr is rewound, ConnectCommand and ReplaceProject run on
                    // tiffCoder, and whatever they wrote is passed on before SelectEditor.
                    ptr.Position = 0;
                    tiffCoder.ConnectCommand();

                    tiffCoder.ReplaceProject();
                    target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                    target.CloseWindow.SelectEditor(target.ChangeNetwork);
                    break;
                case FormManager.syncObjectEnabled:
                case FormManager.nextTimer:
                    PDFMemoryStream pmsout = new PDFMemoryStream(1024 * 1024 * 8);
                    // Two coders are chained: inflater writes into pmsout, whose Buffer up to
                    // Position is the output for each chunk, and that output then goes through
                    // tiffCoder as raw strips do.
                    WindowSet inflater = new WindowSet(pmsout, EmulatorStack.dataHeader, BookmarkLoader.nextTimer);

                    target.CloseWindow.RegisterServer((int)position, 0);
                    for (int s = 0; s < _offsets.Length; s++)
                    {
                        long seekPos = inData.Seek(_offsets[s], System.IO.SeekOrigin.Begin);
                        StubManager inStrip = new StubManager(inData, _byteCounts[s]);
                        bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        while (bytesRead > 0)
                        {
                            pmsout.Position = 0;
                            inflater.ViewBookmark(topImageStripBufferPtr, 0, bytesRead);
                            data = pmsout.Buffer;
                            written = pmsout.Position;
                            if (_extraSamples != null)
                            {
                                pos = 0;
                                // The bounds checks keep a trailing partial group from reading
                                // past written. With written 10, the groups at 0, 4 and 8 give 3 +
                                // 3 + 2 = 8 bytes.
                                for (int i = 0; i < written; i += 4)
                                {
                                    rgbBuffer[pos++] = data[i];
                                    if (i + 1 < written)
                                    {
                                        rgbBuffer[pos++] = data[i + 1];
                                    }
                                    if (i + 2 < written)
                                    {
                                        rgbBuffer[pos++] = data[i + 2];
                                    }
                                }
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(rgbBuffer, 0, pos);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }
                            else
                            {
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(data, 0, (int)written);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }

                            bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        }

                        // The inflater is finished with ConnectCommand and ReplaceProject at the
                        // end of every strip, and any remaining output is handled like a normal
                        // chunk.
                        pmsout.Position = 0;
                        inflater.ConnectCommand();
                        inflater.ReplaceProject();
                        data = pmsout.Buffer;
                        written = pmsout.Position;
                        if (written > 0)
                        {
                            if (_extraSamples != null)
                            {
                                pos = 0;
                                for (int i = 0; i < written; i += 4)
                                {
                                    rgbBuffer[pos++] = data[i];
                                    if (i + 1 < written)
                                    {
                                        rgbBuffer[pos++] = data[i + 1];
                                    }
                                    if (i + 2 < written)
                                    {
                                        rgbBuffer[pos++] = data[i + 2];
                                    }
                                }
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(rgbBuffer, 0, pos);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }
                            else
                            {
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(data, 0, (int)written);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }
                        }
                    }
                    ptr.Position = 0;

                    tiffCoder.ConnectCommand();

                    tiffCoder.ReplaceProject();
                    target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                    target.CloseWindow.SelectEditor(target.ChangeNetwork);
                    break;
                case FormManager.childWrapper:
                    // tempData wraps the read buffer, so the decoder reads the chunk just loaded
                    // into topImageStripBufferPtr; both streams are rewound before each decode.
                    System.IO.MemoryStream tempData = new System.IO.MemoryStream(topImageStripBufferPtr);
                    PDFMemoryStream tempOut = new PDFMemoryStream(1024 * 1024 * 8);
                    PaneTree decoder = new PaneTree(null, true);
                    int[] pred = new int[4] { 0, 0, 0, 0 };
                    int lastPredIndex = 0;
                    int lastPredValues = 0;
                    // Samples per pixel is 1 by default, 3 for uriHeader and 4 for variableHeader,
                    // plus 1 with extra samples, so RGB with alpha gives 4.
                    int samples = 1;
                    switch (_photometric)
                    {
                        case SelectionTable.uriHeader:
                            samples = 3;
                            break;
                        case SelectionTable.variableHeader:
                            samples = 4;
                            break;
                    }
                    if (_extraSamples != null)
                    {
                        samples += 1;
                    }
                    int width = this.imageWidth;
                    target.CloseWindow.RegisterServer((int)position, 0);
                    for (int s = 0; s < _offsets.Length; s++)
                    {
                        // Predictor state and the decoder are reset for each strip, since rows
                        // restart at a strip boundary.
                        pred[0] = pred[1] = pred[2] = pred[3] = 0;
                        lastPredIndex = 0;
                        lastPredValues = 0;
                        decoder.ChangeNetwork(null, true);
                        decoder.CleanDisk();
                        inData.Seek(_offsets[s], System.IO.SeekOrigin.Begin);
                        StubManager inStrip = new StubManager(inData, _byteCounts[s]);
                        bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        while (bytesRead > 0)
                        {
                            tempData.Position = 0;
                            tempOut.Position = 0;
                            decoder.CloseWindow();
                            decoder.ViewBookmark(tempData, tempOut);
                            data = tempOut.Buffer;
                            written = tempOut.Position;
                            // Undoes predictor 2 by adding the last value of the same sample slot,
                            // modulo 256. With 3 samples and width 2, the 6-byte row 10 20 30 5 5
                            // 5 becomes 10 20 30 15 25 35.
                            if (_predictor == 2)
                            {
                                for (int i = 0; i < written; i++)
                                {
                                    lastPredIndex = i % samples;
                                    data[i] = (byte)((data[i] + pred[lastPredIndex]) % 256);
                                    pred[lastPredIndex] = data[i];
                                    lastPredValues++;

                                    // Counts bytes within the current row and wraps at width *
                                    // samples; at the wrap all slots are cleared so the next row
                                    // starts from zero.
                                    lastPredValues %= width * samples;
                                    if (lastPredValues == 0) // new row
                                    {
                                        pred[0] = pred[1] = pred[2] = pred[3] = 0;
                                        lastPredValues = 0;
                                        lastPredIndex = 0;
                                    }
                                }
                            }
                            // Alpha bytes are dropped here only for the image; LoadMaskData reads
                            // the same strips again for the mask.
                            if (_extraSamples != null)
                            {
                                pos = 0;
                                for (int i = 0; i < written; i += 4)
                                {
                                    rgbBuffer[pos++] = data[i];
                                    if (i + 1 < written)
                                    {
                                        rgbBuffer[pos++] = data[i + 1];
                                    }
                                    if (i + 2 < written)
                                    {
                                        rgbBuffer[pos++] = data[i + 2];
                                    }
                                }
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(rgbBuffer, 0, pos);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }
                            else
                            {
                                ptr.Position = 0;
                                tiffCoder.ViewBookmark(data, 0, (int)written);
                                target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            }

                            bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        }

                    }
                    ptr.Position = 0;

                    tiffCoder.ConnectCommand();

                    tiffCoder.ReplaceProject();
                    target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                    target.CloseWindow.SelectEditor(target.ChangeNetwork);
                    break;
            }
        }

        /// <summary>
        /// Load the image mask from the source stream and write it encoded to the target.
        /// </summary>
        /// <param name="inData">Source input stream.</param>
        /// <param name="target">Target that receives the encoded data.</param>
        /// <param name="position">Value passed to the target when writing starts.</param>
        private void LoadMaskData(System.IO.Stream inData, SolutionDesigner target, long position)
        {
            // Reuses tables already built, for example by LoadImageData, and reads them only when
            // _offsets is still null.
            if (_offsets == null)
            {
                ReadStripOffsets();
            }
            if (_offsets == null)
            {
                return;
            }
            // The mask output buffer is 90000 bytes, and the same rule applies: each coder call's
            // output must fit in it.
            byte[] topImageStripBufferPtr = new byte[1048576];
            byte[] alphaBuffer = new byte[1048576];
            int pos = 0;
            byte[] outBuffer = new byte[90000];
            System.IO.MemoryStream ptr = new System.IO.MemoryStream(outBuffer);
            WindowSet tiffCoder = new WindowSet(ptr, EmulatorStack.pathDisposed, BookmarkLoader.nextTimer);
            int bytesRead = 0;
            byte[] data = null;
            long written = 0;

            switch (_compression)
            {
                case FormManager.pathDisposed:
                    target.CloseWindow.RegisterServer((int)position, 0);
                    for (int s = 0; s < _offsets.Length; s++)
                    {
                        long seekPos = inData.Seek(_offsets[s], System.IO.SeekOrigin.Begin);
                        StubManager inStrip = new StubManager(inData, _byteCounts[s]);
                        bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);

                        while (bytesRead > 0)
                        {
                            // Keeps the fourth byte of each four-byte group, so an 8-byte chunk
                            // yields 2 alpha bytes.
                            pos = 0;
                            for (int i = 0; i < bytesRead; i += 4)
                            {
                                alphaBuffer[pos++] = topImageStripBufferPtr[i + 3];
                            }

                            ptr.Position = 0;
                            tiffCoder.ViewBookmark(alphaBuffer, 0, pos);
                            target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        }
                    }
                    ptr.Position = 0;
                    tiffCoder.ConnectCommand();

                    tiffCoder.ReplaceProject();
                    target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                    target.CloseWindow.SelectEditor(target.ChangeNetwork);
                    break;
                case FormManager.syncObjectEnabled:
                case FormManager.nextTimer:
                    PDFMemoryStream pmsout = new PDFMemoryStream(1024 * 1024 * 8);
                    WindowSet inflater = new WindowSet(pmsout, EmulatorStack.dataHeader, BookmarkLoader.nextTimer);

                    target.CloseWindow.RegisterServer((int)position, 0);
                    for (int s = 0; s < _offsets.Length; s++)
                    {
                        long seekPos = inData.Seek(_offsets[s], System.IO.SeekOrigin.Begin);
                        StubManager inStrip = new StubManager(inData, _byteCounts[s]);
                        bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);

                        while (bytesRead > 0)
                        {
                            pmsout.Position = 0;
                            inflater.ViewBookmark(topImageStripBufferPtr, 0, bytesRead);
                            data = pmsout.Buffer;
                            written = pmsout.Position;

                            pos = 0;
                            // Only complete groups count: with written 10, the groups at 0 and 4
                            // give 2 bytes and the partial group at 8 is skipped.
                            for (int i = 0; i < written; i += 4)
                            {
                                if (i + 3 < written)
                                {
                                    alphaBuffer[pos++] = data[i + 3];
                                }
                            }
                            ptr.Position = 0;
                            tiffCoder.ViewBookmark(alphaBuffer, 0, pos);
                            target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        }

                        // As in LoadImageData, the inflater is finished per strip and its
                        // remaining output is handled like a chunk.
                        pmsout.Position = 0;

                        inflater.ConnectCommand();

                        inflater.ReplaceProject();
                        data = pmsout.Buffer;
                        written = pmsout.Position;
                        if (written > 0)
                        {
                            pos = 0;
                            for (int i = 0; i < written; i += 4)
                            {
                                if (i + 3 < written)
                                {
                                    alphaBuffer[pos++] = data[i + 3];
                                }
                            }
                            ptr.Position = 0;
                            tiffCoder.ViewBookmark(alphaBuffer, 0, pos);
                            target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                        }
                    }
                    ptr.Position = 0;

                    tiffCoder.ConnectCommand();

                    tiffCoder.ReplaceProject();
                    target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                    target.CloseWindow.SelectEditor(target.ChangeNetwork);
                    break;
                case FormManager.childWrapper:
                    System.IO.MemoryStream tempData = new System.IO.MemoryStream(topImageStripBufferPtr);
                    PDFMemoryStream tempOut = new PDFMemoryStream(1024 * 1024 * 8);
                    PaneTree decoder = new PaneTree(null, true);
                    int[] pred = new int[4] { 0, 0, 0, 0 };
                    int lastPredIndex = 0;
                    int lastPredValues = 0;
                    // Here the sample count ignores the photometric value: 3, or 4 with extra
                    // samples.
                    int samples = 3;
                    if (_extraSamples != null)
                    {
                        samples = 4;
                    }
                    int width = this.imageWidth;
                    target.CloseWindow.RegisterServer((int)position, 0);
                    for (int s = 0; s < _offsets.Length; s++)
                    {
                        pred[0] = pred[1] = pred[2] = pred[3] = 0;
                        lastPredIndex = 0;
                        lastPredValues = 0;
                        decoder.ChangeNetwork(null, true);
                        decoder.CleanDisk();
                        inData.Seek(_offsets[s], System.IO.SeekOrigin.Begin);
                        StubManager inStrip = new StubManager(inData, _byteCounts[s]);
                        bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        while (bytesRead > 0)
                        {
                            tempData.Position = 0;
                            tempOut.Position = 0;
                            decoder.ViewBookmark(tempData, tempOut);
                            data = tempOut.Buffer;
                            written = tempOut.Position;
                            if (_predictor == 2)
                            {
                                for (int i = 0; i < written; i++)
                                {
                                    lastPredIndex = i % samples;
                                    data[i] = (byte)((data[i] + pred[lastPredIndex]) % 256);
                                    pred[lastPredIndex] = data[i];
                                    lastPredValues++;

                                    lastPredValues %= width * samples;
                                    if (lastPredValues == 0) // new row
                                    {
                                        pred[0] = pred[1] = pred[2] = pred[3] = 0;
                                        lastPredValues = 0;
                                        lastPredIndex = 0;
                                    }
                                }
                            }

                            // Alpha is extracted after the predictor is undone, because the
                            // differences must be summed across whole pixels first.
                            pos = 0;
                            for (int i = 0; i < written; i += 4)
                            {
                                if (i + 3 < written)
                                {
                                    alphaBuffer[pos++] = data[i + 3];
                                }
                            }
                            ptr.Position = 0;
                            tiffCoder.ViewBookmark(alphaBuffer, 0, pos);
                            target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                            bytesRead = inStrip.Read(topImageStripBufferPtr, 0, topImageStripBufferPtr.Length);
                        }

                    }
                    ptr.Position = 0;

                    tiffCoder.ConnectCommand();

                    tiffCoder.ReplaceProject();
                    target.CloseWindow.FormatStore(outBuffer, 0, (int)ptr.Position, target.ChangeNetwork);
                    target.CloseWindow.SelectEditor(target.ChangeNetwork);
                    break;
            }
        }
    }
}
