/*
 * Decodes PDF stream data through its chain of filters and compresses data with Flate.
 * GenerateContext turns a stream's /Filter and /DecodeParms entries into two index-aligned arrays,
 * and splits Flate parameters into a separate "/Prediction" step. CloneServer then runs the
 * filters in array order, feeding each stage's output stream into the next. AddAddin runs every
 * filter but the last that way and decodes the last one straight into a PDFImageStream. Most
 * decoders come in pairs: one writes into a given PDFStream, and a wrapper returns a new
 * PDFBlockStream. The run-length, hex, base-85, predictor and Flate decoders leave their output
 * rewound to position 0.
 */
using System;
using System.ComponentModel;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Filters
{
    /// <summary>
    /// A collective factor to compress/decompress stream objects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Filter
    {
        /// <summary>
        /// Fills the caller's filters and filterParms arrays, appending to whatever they already
        /// hold, so that filterParms[i] is the parameter object for filters[i]. Both arrays must be
        /// passed together to CloneServer or AddAddin afterwards.
        /// </summary>
        internal static void GenerateContext(PDFCosStream cosStream, PDFCosArray filters, PDFCosArray filterParms)
        {
            // /Filter may be an array of names or a single name. Anything else, or a missing
            // entry, adds no filters.
            var copyElements = cosStream[PDFNames.Filter] as PDFCosArray;
            if (copyElements == null)
            {
                var filter = cosStream[PDFNames.Filter] as PDFCosName;
                if (filter != null)
                {
                    filters.Add(filter);
                }
            }
            else
            {
                filters.AddRange(copyElements);
            }

            // /DecodeParms follows the same pattern: an array is copied whole, a single dictionary
            // is added as one entry, and any other value adds nothing.
            var tableHeaders = cosStream[PDFNames.DecodeParms] as PDFCosArray;
            if (tableHeaders == null)
            {
                var decodeParams = cosStream[PDFNames.DecodeParms] as PDFCosDictionary;
                if (decodeParams != null)
                {
                    filterParms.Add(decodeParams);
                }
            }
            else
            {
                filterParms.AddRange(tableHeaders);
            }

            int activeIndex;

            // Appends one null per filter, so filterParms always has at least as many entries as
            // filters when a stream gives fewer parameters than filters or none at all. For
            // example, two filters and no /DecodeParms give [null, null].
            for (activeIndex = 0; activeIndex < filters.Length; activeIndex++)
            {
                filterParms.Add(PDFCosNull.AttachPane);
            }

            var processParams = 0;
            while (processParams < filters.Length)
            {
                // Each filter entry is cast to a name, and its slash-prefixed value selects the
                // adjustment for that stage.
                var cachedValues = (filters[processParams] as PDFCosName).Value;
                switch (cachedValues)
                {
                    case "/DCTDecode":
                    case "/DCT":
                        // The DCT stage gets the stream dictionary itself in place of its
                        // parameters, so the later JPEG decoder can read image entries from it.
                        filterParms[processParams] = cosStream;
                        break;
                    case "/CCITTFaxDecode":
                    case "/CCF":
                        var ccittDecodeParms = filterParms[processParams] as PDFCosDictionary;
                        if (ccittDecodeParms != null)
                        {
                            // The CCITT parameters get the stream's /Height copied in, because the
                            // fax decoder is built from this dictionary alone.
                            ccittDecodeParms[PDFNames.Height] = cosStream[PDFNames.Height];
                        }

                        break;
                    case "/FlateDecode":
                    case "/Fl":
                        var flateDecodeParms = filterParms[processParams] as PDFCosDictionary;
                        if (flateDecodeParms != null)
                        {
                            // A Flate stage with parameters is split in two. Flate itself gets
                            // null, and a "/Prediction" pseudo-filter carrying the original
                            // dictionary is inserted right after it. Both arrays get an insert at
                            // the same index, so they stay aligned. The loop then visits
                            // "/Prediction" next, which matches no case here.
                            filterParms[processParams] = PDFCosNull.AttachPane;
                            filters.Insert(processParams + 1, new PDFCosName("/Prediction"));
                            filterParms.Insert(processParams + 1, flateDecodeParms);
                        }

                        break;
                }

                processParams++;
            }
        }

        /// <summary>
        /// Runs each filter in order. Each case replaces workStream with the decoded result, so
        /// stage i+1 reads stage i's output. Names that match no case leave the data untouched.
        /// lenientDecode picks the tolerant Flate path and is also handed to the JPEG decoder. The
        /// result may be the input object itself when no stage replaces it.
        /// </summary>
        internal static PDFStream CloneServer(PDFStream input, PDFCosArray filters, PDFCosArray filterParms, bool lenientDecode)
        {
            var workStream = input;

            var loadArgs = 0;
            while (loadArgs < filters.Length)
            {
                // The filter's string form is compared with slash-prefixed names, both full and
                // abbreviated.
                var isOn = filters[loadArgs].ToString();
                switch (isOn)
                {
                    case "/ASCIIHexDecode":
                    case "/AHx":
                        workStream = OpenIcon(workStream);
                        break;
                    case "/ASCII85Decode":
                    case "/A85":
                        workStream = ResolveDisk(workStream);
                        break;
                    case "/RunLengthDecode":
                    case "/RL":
                        workStream = ResolvePartition(workStream);
                        break;
                    case "/FlateDecode":
                    case "/Fl":
                        // The lenient path goes through InflateAndRewind, which stops reading as
                        // soon as the codec reports leftover bytes. The strict path uses RunFlate,
                        // which swallows codec exceptions and keeps whatever was written before
                        // the failure.
                        if (lenientDecode)
                        {
                            workStream = UncheckForm(workStream);
                        }
                        else
                        {
                            workStream = AddProcess(workStream);
                        }

                        break;
                    case "/Prediction":
                        // Runs only when GenerateContext inserted a "/Prediction" step with a
                        // dictionary after a Flate stage. Without a dictionary, the stage passes
                        // the data through.
                        var decodeParms = filterParms[loadArgs] as PDFCosDictionary;
                        if (decodeParms != null)
                        {
                            workStream = BuildTextFile(workStream, decodeParms);
                        }

                        break;
                    case "/CCITTFaxDecode":
                    case "/CCF":
                        var decompressor = new CcittFaxDecodeFilter(filterParms[loadArgs] as PDFCosDictionary);
                        workStream = decompressor.UpdateTemplate(workStream);
                        break;
                    case "/JBIG2Decode":
                    case "/JBIG2":
                        try
                        {
                            var decodeJb2 = new Jbig2DecodeFilter(filterParms[loadArgs] as PDFCosDictionary);
                            workStream = decodeJb2.CloneServer(workStream);
                        }
                        catch
                        {
                            // A JBIG2 failure truncates the current stream to zero length, so the
                            // result is empty instead of still-encoded data.
                            workStream.SetLength(0);
                        }

                        break;
                    case "/DCTDecode":
                    case "/DCT":
                        // The JPEG decoder receives the parameters GenerateContext set for this
                        // stage, which is the stream dictionary itself.
                        var externalDecode = new ActivatorScope(filterParms[loadArgs] as PDFCosDictionary)
                        {
                            OpenIcon = lenientDecode,
                        };

                        var decompressed = externalDecode.ClearEditor(workStream, false, true);
                        workStream = decompressed;
                        break;
                    case "/JPXDecode":
                    case "/JPX":
                        try
                        {
                            var colEnc = 0;
                            var rowEnc = 0;
                            var jpxDecode = new ServerSettings();
                            // The column and row counts filled in by the JPEG 2000 decoder are
                            // discarded here. On failure, workStream keeps the undecoded input of
                            // this stage.
                            workStream = jpxDecode.CloneServer(workStream, false, ref colEnc, ref rowEnc);
                        }
                        catch
                        {
                        }

                        break;
                    case "/LZWDecode":
                    case "/LZW":
                        var lzwDecodeParms = new LzwFilter(filterParms[loadArgs] as PDFCosDictionary);
                        // BeginDecode is called before decoding starts. If decoding throws, the
                        // stage's input stream is kept unchanged.
                        lzwDecodeParms.BeginDecode();
                        try
                        {
                            workStream = lzwDecodeParms.ConnectResource(workStream);
                        }
                        catch
                        {
                        }

                        break;
                }

                loadArgs++;
            }

            // The rewind is skipped when there are no filters, so an untouched input keeps its
            // position.
            if (workStream != null)
            {
                if (filters.Length > 0)
                {
                    workStream.Position = 0;
                }
            }

            return workStream;
        }

        /// <summary>
        /// Decodes image data. The last filter is removed from the caller's filters array, and all
        /// filters before it run through CloneServer. The last one then writes directly into a new
        /// PDFImageStream built from decodedLength and layout. With decodeImage false and a JPEG or
        /// JPEG 2000 last filter, the still-compressed bytes are returned instead. jpxValue and
        /// layout are passed by reference to the JPEG 2000 decoder, which may update them.
        /// </summary>
        internal static PDFImageStream AddAddin(PDFStream input, PDFCosArray filters, PDFCosArray filterParms, bool decodeImage, bool lenientDecode, bool jpxFlag, int decodedLength, ref int jpxValue, ref int layout)
        {
            var lastValue = filters.Length - 1;

            var bitmapMode = new PDFCosName("/None");
            PDFCosDictionary decodeParams = null;
            // With no filters, lastValue is -1 and bitmapMode stays "/None", so the data is copied
            // as it is. filterParms is not trimmed. Its entries before lastValue still line up
            // with the remaining filters.
            if (lastValue >= 0)
            {
                bitmapMode = filters[lastValue] as PDFCosName;
                decodeParams = filterParms[lastValue] as PDFCosDictionary;
                filters.RemoveAt(lastValue);
            }

            var localStream = CloneServer(input, filters, filterParms, lenientDecode);
            switch (bitmapMode.ToString())
            {
                case "/DCTDecode":
                case "/DCT":
                case "/JPXDecode":
                case "/JPX":
                    if (!decodeImage)
                    {
                        // The raw copy is sized from the pre-decoded length and built with 1 as
                        // its second argument. The copy ignores decodedLength and layout.
                        var rawStream = new PDFImageStream((int)localStream.Length, 1);
                        var stripIndex = 0;
                        while (stripIndex < rawStream.Strips.Length)
                        {
                            // Each strip is filled by one Read call, so how many bytes land in a
                            // strip depends on what that Read returns.
                            localStream.Read(rawStream.Strips[stripIndex], 0, rawStream.Strips[stripIndex].Length);
                            stripIndex++;
                        }

                        rawStream.Position = 0;

                        return rawStream;
                    }

                    break;
            }

            // The final decoded image is built from the caller's decodedLength and layout. Every
            // branch below writes into this one object.
            var imageStream = new PDFImageStream(decodedLength, layout);
            switch (bitmapMode.ToString())
            {
                // No filters at all: the bytes are copied into the image strips without any
                // decoding.
                case "/None":
                    {
                        var stripIndex = 0;
                        while (stripIndex < imageStream.Strips.Length)
                        {
                            localStream.Read(imageStream.Strips[stripIndex], 0, imageStream.Strips[stripIndex].Length);
                            stripIndex++;
                        }
                    }

                    break;
                case "/ASCIIHexDecode":
                case "/AHx":
                    OpenIcon(localStream, imageStream);
                    break;
                case "/ASCII85Decode":
                case "/A85":
                    ResolveDisk(localStream, imageStream);
                    break;
                case "/RunLengthDecode":
                case "/RL":
                    ResolvePartition(localStream, imageStream);
                    break;
                case "/FlateDecode":
                case "/Fl":
                    // Same lenient and strict split as in CloneServer, but writing straight into
                    // the image stream.
                    if (lenientDecode)
                    {
                        InflateAndRewind(localStream, imageStream);
                    }
                    else
                    {
                        AddProcess(localStream, imageStream);
                    }

                    break;
                case "/Prediction":
                    // Reached when the last entry in filters is the "/Prediction" step that
                    // GenerateContext inserted after a Flate filter with parameters.
                    if (decodeParams != null)
                    {
                        BuildTextFile(localStream, decodeParams, imageStream);
                    }

                    break;
                case "/CCITTFaxDecode":
                case "/CCF":
                    var decompressor = new CcittFaxDecodeFilter(decodeParams);
                    decompressor.UpdateTemplate(localStream, imageStream);
                    break;
                case "/JBIG2Decode":
                case "/JBIG2":
                    try
                    {
                        var decodeJb2 = new Jbig2DecodeFilter(decodeParams);
                        decodeJb2.CloneServer(localStream, imageStream);
                    }
                    catch
                    {
                        // A failed JBIG2 decode leaves an empty image stream.
                        imageStream.SetLength(0);
                    }

                    break;
                case "/DCTDecode":
                case "/DCT":
                    var externalDecode = new ActivatorScope(decodeParams)
                    {
                        OpenIcon = lenientDecode,
                    };

                    externalDecode.ClearEditor(localStream, imageStream, false, true);
                    break;
                case "/JPXDecode":
                case "/JPX":
                    try
                    {
                        var jpxDecode = new ServerSettings();
                        jpxDecode.CloneServer(localStream, imageStream, jpxFlag, ref jpxValue, ref layout);
                    }
                    catch
                    {
                    }

                    break;
                case "/LZWDecode":
                case "/LZW":
                    var lzwDecodeParms = new LzwFilter(decodeParams);
                    lzwDecodeParms.BeginDecode();
                    try
                    {
                        lzwDecodeParms.Decode(localStream, imageStream);
                    }
                    catch
                    {
                    }

                    break;
            }

            // The image stream is rewound for every decoded case, so callers read it from the
            // start.
            imageStream.Position = 0;

            return imageStream;
        }

        /// <summary>
        /// Decodes run-length data into a new block stream.
        /// </summary>
        internal static PDFBlockStream ResolvePartition(Stream input)
        {
            var outputStream = new PDFBlockStream();
            ResolvePartition(input, outputStream);

            return outputStream;
        }

        /// <summary>
        /// Decodes run-length data. Each length byte L is followed by its data. For L from 0 to
        /// 127, the next L+1 bytes are copied literally. For L from 129 to 255, the single next
        /// byte is repeated 257-L times. L = 128 is the end-of-data marker.
        /// </summary>
        internal static void ResolvePartition(Stream input, PDFStream output)
        {
            var store = new byte[128];

            var index = 0;
            var dataCount = 0;
            while (true)
            {
                index = input.ReadByte();
                // Byte 128 or the end of input stops decoding. Nothing after the marker is read.
                if (index == 128 || index == -1)
                {
                    break;
                }

                if (index < 128)
                {
                    // A literal run is at most 128 bytes, which is exactly the size of the
                    // 128-byte store.
                    dataCount = input.Read(store, 0, index + 1);
                    output.Write(store, 0, dataCount);
                    // A short literal run still writes the bytes that were read, then stops
                    // decoding.
                    if (dataCount == index + 1)
                    {
                        continue;
                    }

                    break;
                }

                dataCount = input.ReadByte();
                if (dataCount == -1)
                {
                    break;
                }

                // Worked example: length byte 254 followed by 0x41 writes 257-254 = 3 copies of
                // 0x41. Length byte 129 writes 128 copies, the maximum.
                for (var i = 0; i < 257 - index; i++)
                {
                    output.WriteByte((byte)dataCount);
                }
            }

            output.Position = 0;
        }

        internal static PDFBlockStream OpenIcon(Stream input)
        {
            var outputStream = new PDFBlockStream();
            OpenIcon(input, outputStream);

            return outputStream;
        }

        /// <summary>
        /// Decodes hex-digit text, pairing two digits into one byte. eod is true while a first
        /// digit waits for its partner, and lastValue holds that digit's value.
        /// </summary>
        internal static void OpenIcon(Stream input, PDFStream output)
        {
            var lastValue = 0;
            int index;
            var eod = false;
            while (true)
            {
                index = input.ReadByte();
                if (index < 0)
                {
                    break;
                }

                // ToolboxEditor.CloneServer decides whether the byte counts as a digit, and
                // ToolboxEditor.AddAddin gives its value.
                if (ToolboxEditor.CloneServer(index))
                {
                    if (!eod)
                    {
                        lastValue = ToolboxEditor.AddAddin(index);
                        eod = true;
                    }
                    else
                    {
                        index = ToolboxEditor.AddAddin(index);
                        // The first digit becomes the high nibble. For example, digit values 0xA
                        // then 0x3 give the byte 0xA3.
                        index = (lastValue << 4) | index;
                        output.WriteByte((byte)index);
                        eod = false;
                    }
                }
                else if (index == '>')
                {
                    if (!eod)
                    {
                        break;
                    }

                    // A '>' that arrives after an unpaired digit writes that digit with a zero low
                    // nibble. For example, a lone 7 becomes 0x70. Decoding then ends.
                    index = lastValue << 4;
                    output.WriteByte((byte)index);
                    break;
                }
                else if (!DirectoryLoader.ResolvePartition(index))
                {
                    // Any byte that is neither a digit nor '>' is skipped only when
                    // DirectoryLoader.ResolvePartition accepts it. Otherwise decoding stops there.
                    break;
                }
            }

            output.Position = 0;
        }

        internal static PDFBlockStream ResolveDisk(Stream input)
        {
            var outputStream = new PDFBlockStream();
            ResolveDisk(input, outputStream);

            return outputStream;
        }

        /// <summary>
        /// Decodes base-85 text. Each run of five characters from '!' (33) to 'u' (117) is read as
        /// base-85 digits, and the combined value is written as four big-endian bytes. index counts
        /// the digits collected so far, and processingData accumulates their value.
        /// </summary>
        internal static void ResolveDisk(Stream input, PDFStream output)
        {
            var index = 0;
            var processingData = 0;
            while (true)
            {
                var firstValue = input.ReadByte();
                if (firstValue < 0)
                {
                    break;
                }

                if (firstValue >= 33 && firstValue <= 117)
                {
                    if (index == 4)
                    {
                        // The fifth digit completes the group. For example, "!!!!\"" gives the
                        // digit values 0,0,0,0,1, so processingData is 1 and the bytes written are
                        // 00 00 00 01.
                        processingData = (processingData * 85) + (firstValue - 33);
                        output.WriteByte((byte)((processingData >> 24) & 0xff));
                        output.WriteByte((byte)((processingData >> 16) & 0xff));
                        output.WriteByte((byte)((processingData >> 8) & 0xff));
                        output.WriteByte((byte)(processingData & 0xff));
                        processingData = 0;
                        index = 0;
                    }
                    else
                    {
                        processingData = (processingData * 85) + (firstValue - 33);
                        index++;
                    }
                }
                else if (firstValue == 'z' && index == 0)
                {
                    // 'z' is shorthand for four zero bytes, but only at the start of a group.
                    // Inside a group it falls through to the DirectoryLoader check below.
                    output.WriteByte(0);
                    output.WriteByte(0);
                    output.WriteByte(0);
                    output.WriteByte(0);
                }
                else if (firstValue == '~')
                {
                    // The character after '~' is read and discarded before the partial group is
                    // flushed. Decoding then ends.
                    firstValue = input.ReadByte();

                    // A partial group of n digits yields n-1 bytes. It is scaled by 85 for each
                    // missing digit, with 0xff filling the low bytes, and only the top n-1 bytes
                    // are written. A single leftover digit writes nothing.
                    switch (index)
                    {
                        case 0:
                            break;
                        case 1:
                            break;
                        case 2:
                            // For example, two leftover digits are scaled by 85 cubed and only the
                            // top byte is written.
                            processingData = (processingData * 85 * 85 * 85) + 0xffffff;
                            output.WriteByte((byte)((processingData >> 24) & 0xff));
                            break;
                        case 3:
                            processingData = (processingData * 85 * 85) + 0xffff;
                            output.WriteByte((byte)((processingData >> 24) & 0xff));
                            output.WriteByte((byte)((processingData >> 16) & 0xff));
                            break;
                        case 4:
                            processingData = (processingData * 85) + 0xff;
                            output.WriteByte((byte)((processingData >> 24) & 0xff));
                            output.WriteByte((byte)((processingData >> 16) & 0xff));
                            output.WriteByte((byte)((processingData >> 8) & 0xff));
                            break;
                    }

                    break;
                }
                else if (!DirectoryLoader.ResolvePartition(firstValue))
                {
                    // Other characters are skipped only when DirectoryLoader.ResolvePartition
                    // accepts them. Otherwise decoding stops without flushing a partial group.
                    break;
                }
            }

            output.Position = 0;
        }

        /// <summary>
        /// Encode input stream to output stream using FlateEncode method.
        /// </summary>
        /// <param name="input">Input stream.</param>
        /// <param name="output">Output stream.</param>
        /// <returns>Count of compressed bytes.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static long FlateEncode(Stream input, Stream output)
        {
            // Encoding always starts from the beginning of input, whatever its current position.
            input.Position = 0;

            return RunFlate(input, output, ZlibDirection.Compress);
        }

        /// <summary>
        /// Inflates through InflateAndRewind into a new block stream.
        /// </summary>
        internal static PDFBlockStream UncheckForm(Stream input)
        {
            var outputStream = new PDFBlockStream();
            InflateAndRewind(input, outputStream);

            return outputStream;
        }

        internal static PDFStream BuildTextFile(Stream input, PDFCosDictionary decodeParms)
        {
            var outputStream = new PDFBlockStream();
            BuildTextFile(input, decodeParms, outputStream);

            return outputStream;
        }

        /// <summary>
        /// Undoes the predictor named in decodeParms, writing the restored rows to output.
        /// Predictor 0 copies a PDFBlockStream as it is, 1 copies unchanged, 2 is the TIFF
        /// predictor, and 10 to 15 are PNG row filters. Any other predictor value writes nothing.
        /// </summary>
        internal static void BuildTextFile(Stream input, PDFCosDictionary decodeParms, PDFStream output)
        {
            // Missing entries fall back to the given defaults: predictor 0, 8 bits per component,
            // 1 colour and 1 column.
            var predictor = decodeParms.RegisterWindow("/Predictor", 0);
            var bitsPerComponent = decodeParms.RegisterWindow("/BitsPerComponent", 8);
            var colors = decodeParms.RegisterWindow("/Colors", 1);
            var columns = decodeParms.RegisterWindow("/Columns", 1);

            if (predictor != 0 && predictor != 1)
            {
                // For a real predictor, non-positive sizes produce an empty, rewound output.
                if (bitsPerComponent < 1 || colors < 1 || columns < 1)
                {
                    output.Position = 0;
                    return;
                }

                var bitsPerPixel = (long)bitsPerComponent * colors;
                // The checks are done in long so that a huge BitsPerComponent × Colors × Columns
                // product is caught before the int casts below.
                if (bitsPerPixel > int.MaxValue || ((bitsPerPixel * columns) + 7) / 8 > int.MaxValue)
                {
                    output.Position = 0;
                    return;
                }
            }

            // Bytes per row and bytes per pixel are both rounded up to whole bytes. For example, 8
            // bits × 3 colours × 100 columns gives bpl 300 and bpp 3, while 1 bit × 1 colour × 10
            // columns gives bpl 2 and bpp 1.
            var bpl = (int)((((long)bitsPerComponent * colors * columns) + 7) / 8);
            var bpp = (int)((((long)bitsPerComponent * colors) + 7) / 8);

            switch (predictor)
            {
                // This case relies on input being a PDFBlockStream, because the cast is used
                // directly.
                case 0:
                    (input as PDFBlockStream).WriteTo(output);
                    break;
                case 1:
                    // Predictor 1 copies the rest of input to output in 64 KB chunks.
                    var workStore = new byte[65536];
                    while (true)
                    {
                        var dataCount = input.Read(workStore, 0, workStore.Length);
                        if (dataCount <= 0)
                        {
                            break;
                        }

                        output.Write(workStore, 0, dataCount);
                    }

                    break;
                case 2:
                    // The colour count goes into ApplyTiffPredictor's bpp parameter and the bit
                    // depth into its bpc parameter.
                    ApplyTiffPredictor(input, bpl, columns, colors, bitsPerComponent, output);
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    ApplyPngPredictor(input, bpl, bpp, output);
                    break;
            }

            output.Position = 0;
        }

        /// <summary>
        /// Undoes TIFF horizontal differencing. Each sample is stored as its difference from the
        /// previous sample of the same component in the row. bpp is the number of components per
        /// pixel and bpc the bits per component.
        /// </summary>
        private static void ApplyTiffPredictor(Stream input, int totalBytes, int columns, int bpp, int bpc, PDFStream output)
        {
            var leftRow = new byte[totalBytes];
            var buffer = new byte[totalBytes];
            var differ = new int[bpp];
            int i;
            for (i = 0; i < bpp; i++)
            {
                differ[i] = 0;
            }

            while (true)
            {
                // Only full rows are decoded. A short final read ends the loop, and its partial
                // row is not written.
                if (input.Read(leftRow, 0, leftRow.Length) < leftRow.Length)
                {
                    break;
                }

                Array.Clear(buffer, 0, buffer.Length);

                for (var j = 0; j < columns; j++)
                {
                    for (i = 0; i < bpp; i++)
                    {
                        int sample = 0;
                        // bitIndex is the sample's position in the row, counted in samples. The
                        // byte offset and shift are derived from it for each packed depth.
                        var bitIndex = (j * bpp) + i;
                        switch (bpc)
                        {
                            case 1:
                                sample = (leftRow[bitIndex >> 3] >> (7 - (bitIndex & 7))) & 1;
                                break;
                            case 2:
                                sample = (leftRow[bitIndex >> 2] >> ((3 - (bitIndex & 3)) << 1)) & 0x3;
                                break;
                            case 4:
                                sample = (leftRow[bitIndex >> 1] >> ((1 - (bitIndex & 1)) << 2)) & 0xf;
                                break;
                            case 8:
                                sample = leftRow[bitIndex];
                                break;
                        }

                        // Adds the running value for this component modulo 2^bpc. For example,
                        // with 8-bit samples 10, 5 and 250, the outputs are 10, 15 and (15+250)
                        // mod 256 = 9.
                        var value = (sample + differ[i]) % (1 << bpc);
                        switch (bpc)
                        {
                            case 1:
                                buffer[bitIndex >> 3] = (byte)(buffer[bitIndex >> 3] | (value << (7 - (bitIndex & 7))));
                                break;
                            case 2:
                                buffer[bitIndex >> 2] = (byte)(buffer[bitIndex >> 2] | (value << ((3 - (bitIndex & 3)) << 1)));
                                break;
                            case 4:
                                buffer[bitIndex >> 1] = (byte)(buffer[bitIndex >> 1] | (value << ((1 - (bitIndex & 1)) << 2)));
                                break;
                            case 8:
                                buffer[bitIndex] = (byte)value;
                                break;
                        }

                        differ[i] = value;
                    }
                }

                output.Write(buffer, 0, buffer.Length);
                // Differences restart at zero on each row, so the first pixel of a row is stored
                // as it is.
                Array.Clear(differ, 0, differ.Length);
            }
        }

        /// <summary>
        /// Undoes PNG row filters. Each row is a filter-type byte followed by totalBytes bytes.
        /// lastRow holds the previous decoded row and starts as zeros. bpp is the distance to the
        /// left neighbour in bytes.
        /// </summary>
        private static void ApplyPngPredictor(Stream input, int totalBytes, int bpp, PDFStream output)
        {
            var topRow = new byte[totalBytes];
            var rowData = new byte[totalBytes];
            var lastRow = new byte[totalBytes];

            // Decoding always restarts from the beginning of input.
            input.Position = 0;
            var rowPath = 0;
            var rowValue = true;
            while (rowValue)
            {
                rowPath = input.ReadByte();
                var readResult = input.Read(topRow, 0, totalBytes);

                switch (rowPath)
                {
                    // Type 0 (None) keeps the row as read. The cases below are Sub, Up, Average
                    // and Paeth, each adding a predictor to the raw byte with wraparound at 256.
                    case 0:
                        Buffer.BlockCopy(topRow, 0, rowData, 0, totalBytes);
                        Buffer.BlockCopy(rowData, 0, lastRow, 0, totalBytes);
                        break;
                    case 1:
                        for (var i = 0; i < bpp; i++)
                        {
                            rowData[i] = topRow[i];
                        }

                        for (var i = bpp; i < totalBytes; i++)
                        {
                            rowData[i] = (byte)(topRow[i] + rowData[i - bpp]);
                        }

                        Array.Copy(rowData, lastRow, totalBytes);
                        break;
                    case 2:
                        for (var i = 0; i < totalBytes; i++)
                        {
                            rowData[i] = (byte)(topRow[i] + lastRow[i]);
                        }

                        Array.Copy(rowData, lastRow, totalBytes);
                        break;
                    case 3:
                        for (var i = 0; i < bpp; i++)
                        {
                            // In the first pixel there is no left neighbour, so Average uses only
                            // half the byte above.
                            rowData[i] = (byte)(topRow[i] + lastRow[i] / 2);
                        }

                        for (var i = bpp; i < totalBytes; i++)
                        {
                            // For example, left 100, above 50 and raw 3 give 3 + (100+50)/2 = 78.
                            rowData[i] = (byte)(topRow[i] + ((rowData[i - bpp] + lastRow[i]) / 2));
                        }

                        Array.Copy(rowData, lastRow, totalBytes);
                        break;
                    case 4:
                        for (var i = 0; i < bpp; i++)
                        {
                            // For the first pixel, Paeth gets 0 for both left and upper-left.
                            rowData[i] = (byte)(topRow[i] + Calculation(0, lastRow[i], 0));
                        }

                        for (var i = bpp; i < totalBytes; i++)
                        {
                            rowData[i] = (byte)(topRow[i] + Calculation(rowData[i - bpp], lastRow[i], lastRow[i - bpp]));
                        }

                        Array.Copy(rowData, lastRow, totalBytes);
                        break;
                    default:
                        // An unknown filter type, or -1 at the end of input, stops decoding
                        // without writing that row.
                        rowValue = false;
                        continue;
                }

                output.Write(rowData, 0, totalBytes);

                // A row with fewer than totalBytes bytes read is still decoded and written, and
                // then decoding ends.
                if (readResult < totalBytes)
                {
                    rowValue = false;
                }
            }
        }

        /// <summary>
        /// Undoes PNG-style Adam7 interlacing. In the first phase, each of the 7 passes is read as
        /// its own small image with its own per-row filter bytes, and its pixels are unfiltered
        /// into one temporary stream. In the second phase, each pixel is written to its place in
        /// output, which is sized to width × height × bytesPerPixel. Whole bytes per pixel are
        /// assumed.
        /// </summary>
        internal static PDFBlockStream ResolveContext(Stream input, int width, int height, int bytesPerPixel, PDFBlockStream output)
        {
            // Pixels per row and rows for each pass. For example, width 10 gives column counts 2,
            // 1, 3, 2, 5, 5 and 10. Pass 1 takes x = 0 and 8, and pass 2 takes x = 4.
            int[] subsColCnt =
            {
                ((width - 1) / 8) + 1, (width + 3) / 8, ((width - 1) / 4) + 1, (width + 1) / 4,
                ((width - 1) / 2) + 1, width / 2, width
            };
            int[] subsRowCnt =
            {
                ((height - 1) / 8) + 1, ((height - 1) / 8) + 1, (height + 3) / 8, ((height - 1) / 4) + 1,
                (height + 1) / 4, ((height - 1) / 2) + 1, height / 2
            };

            var interleaved = new PDFBlockStream();
            int dataSize;

            for (var subs = 0; subs < 7; subs++)
            {
                dataSize = subsColCnt[subs] * bytesPerPixel;
                // Fresh zeroed buffers for each pass, so the first row of a pass filters against
                // zeros rather than the previous pass. Here rightRow is the previous row and
                // leftRow the decoded one.
                var topRow = new byte[dataSize];
                var leftRow = new byte[dataSize];
                var rightRow = new byte[dataSize];

                var column = 0;
                var hint = 0;

                // A pass with no columns has no rows in the data and is skipped entirely. column
                // counts the rows read in this pass.
                while (dataSize > 0 && column < subsRowCnt[subs])
                {
                    hint = input.ReadByte();
                    input.Read(topRow, 0, dataSize);
                    column++;

                    switch (hint)
                    {
                        case 0:
                            Buffer.BlockCopy(topRow, 0, leftRow, 0, dataSize);
                            Buffer.BlockCopy(leftRow, 0, rightRow, 0, dataSize);
                            break;
                        case 1:
                            for (var i = 0; i < bytesPerPixel; i++)
                            {
                                leftRow[i] = topRow[i];
                            }

                            for (var i = bytesPerPixel; i < dataSize; i++)
                            {
                                leftRow[i] = (byte)(topRow[i] + leftRow[i - bytesPerPixel]);
                            }

                            Array.Copy(leftRow, rightRow, dataSize);
                            break;
                        case 2:
                            for (var i = 0; i < dataSize; i++)
                            {
                                leftRow[i] = (byte)(topRow[i] + rightRow[i]);
                            }

                            Array.Copy(leftRow, rightRow, dataSize);
                            break;
                        case 3:
                            for (var i = 0; i < bytesPerPixel; i++)
                            {
                                // Same Average filter as in ApplyPngPredictor, with the halving
                                // done by a right shift.
                                leftRow[i] = (byte)(topRow[i] + (rightRow[i] >> 1));
                            }

                            for (var i = bytesPerPixel; i < dataSize; i++)
                            {
                                leftRow[i] = (byte)(topRow[i] + ((leftRow[i - bytesPerPixel] + rightRow[i]) >> 1));
                            }

                            Array.Copy(leftRow, rightRow, dataSize);
                            break;
                        case 4:
                            for (var i = 0; i < bytesPerPixel; i++)
                            {
                                leftRow[i] = (byte)(topRow[i] + Calculation(0, rightRow[i], 0));
                            }

                            for (var i = bytesPerPixel; i < dataSize; i++)
                            {
                                leftRow[i] = (byte)(topRow[i] + Calculation(leftRow[i - bytesPerPixel], rightRow[i], rightRow[i - bytesPerPixel]));
                            }

                            Array.Copy(leftRow, rightRow, dataSize);
                            break;
                    }

                    interleaved.Write(leftRow, 0, dataSize);
                }
            }

            // The temporary stream now holds the decoded passes back to back, in the order the
            // placing loop reads them.
            interleaved.Position = 0;
            output.SetLength(width * height * bytesPerPixel);

            var pixelBuffer = new byte[bytesPerPixel];
            var yPos = 0;
            var xPos = 0;

            for (var currentSubs = 0; currentSubs < 7; currentSubs++)
            {
                for (var nRow = 0; nRow < subsRowCnt[currentSubs]; nRow++)
                {
                    for (var nCol = 0; nCol < subsColCnt[currentSubs]; nCol++)
                    {
                        interleaved.Read(pixelBuffer, 0, pixelBuffer.Length);

                        // Each pass starts at a fixed offset within the 8 × 8 Adam7 grid and steps
                        // by its own spacing. For example, pass 4 puts pixel (nCol, nRow) at x =
                        // 4·nCol+2, y = 4·nRow.
                        switch (currentSubs)
                        {
                            case 0:
                                xPos = 8 * nCol;
                                yPos = 8 * nRow;
                                break;
                            case 1:
                                xPos = 8 * nCol + 4;
                                yPos = 8 * nRow;
                                break;
                            case 2:
                                xPos = 4 * nCol;
                                yPos = 8 * nRow + 4;
                                break;
                            case 3:
                                xPos = 4 * nCol + 2;
                                yPos = 4 * nRow;
                                break;
                            case 4:
                                xPos = 2 * nCol;
                                yPos = 4 * nRow + 2;
                                break;
                            case 5:
                                xPos = 2 * nCol + 1;
                                yPos = 2 * nRow;
                                break;
                            case 6:
                                xPos = nCol;
                                yPos = 2 * nRow + 1;
                                break;
                        }

                        // Writes one pixel at its row-major position. For example, in a
                        // 10-pixel-wide image with 3 bytes per pixel, (x=4, y=1) lands at byte 42.
                        output.Position = ((yPos * width) + xPos) * bytesPerPixel;
                        output.Write(pixelBuffer, 0, pixelBuffer.Length);
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Paeth predictor: of left, above and upper-left, it picks the one closest to left + above
        /// - upperLeft. absOffset, absPartial and absOverall are the distances to left, above and
        /// upperLeft respectively.
        /// </summary>
        private static int Calculation(int left, int above, int upperLeft)
        {
            var offset = above - upperLeft;
            var partial = left - upperLeft;
            var overall = offset + partial;
            var absOffset = offset < 0 ? -offset : offset;
            var absPartial = partial < 0 ? -partial : partial;
            var absOverall = overall < 0 ? -overall : overall;

            // Ties go to left, then above. For example, left 10, above 20 and upper-left 15 give
            // distances 5, 5 and 0, so upper-left (15) is returned.
            if (absOffset <= absPartial && absOffset <= absOverall)
            {
                return left;
            }

            if (absPartial <= absOverall)
            {
                return above;
            }

            return upperLeft;
        }

        /// <summary>
        /// Pushes input through the zlib codec in 4 KB chunks and returns how many bytes were added
        /// to output. Input is read from its current position. Output is rewound to 0, not to its
        /// starting position.
        /// </summary>
        private static long RunFlate(Stream input, Stream output, ZlibDirection mode)
        {
            var positionBefore = output.Position;
            var bufferSize = 4096;
            var checkBuffer = new byte[bufferSize];
            var consoles = new ZlibCodec(output, mode, ZlibLevel.Default);

            // Any exception from reading or from the codec is swallowed, and the bytes already
            // written are kept, so a corrupt stream yields a partial result instead of an error.
            try
            {
                var fortReadResult = input.Read(checkBuffer, 0, bufferSize);
                while (fortReadResult > 0)
                {
                    consoles.Push(checkBuffer, 0, fortReadResult);
                    fortReadResult = input.Read(checkBuffer, 0, bufferSize);
                }

                consoles.Finish();
                consoles.End();
            }
            catch
            {
            }

            // The count is measured from output's own position before and after, so it only covers
            // bytes written by this call.
            var positionAfter = output.Position;
            output.Position = 0;

            return positionAfter - positionBefore;
        }

        /// <summary>
        /// Inflates input for the lenient Flate path. Unlike RunFlate, exceptions from the codec
        /// are not caught here.
        /// </summary>
        private static void InflateAndRewind(Stream input, PDFStream output)
        {
            var bufferSize = 4096;
            var count = 0;
            var buffer = new byte[bufferSize];
            var consoles = new ZlibCodec(output, ZlibDirection.Decompress, ZlibLevel.Default);
            var total = input.Read(buffer, 0, bufferSize);
            while (total > 0)
            {
                // A positive return from Push moves input back by that many bytes, and then
                // reading stops.
                count = consoles.Push(buffer, 0, total);
                if (count > 0)
                {
                    input.Position -= count;
                    break;
                }

                total = input.Read(buffer, 0, bufferSize);
            }

            consoles.Finish();
            consoles.End();

            output.Position = 0;
        }

        /// <summary>
        /// Inflates through RunFlate into a new block stream, which RunFlate leaves at position 0.
        /// </summary>
        internal static PDFBlockStream AddProcess(Stream input)
        {
            var outputStream = new PDFBlockStream();

            RunFlate(input, outputStream, ZlibDirection.Decompress);
            return outputStream;
        }

        internal static void AddProcess(Stream input, PDFStream output)
        {
            RunFlate(input, output, ZlibDirection.Decompress);
        }

        /// <summary>
        /// These three methods are aliases for ConnectQueue.
        /// </summary>
        internal static PDFBlockStream FlateEncode(Stream input) { return ConnectQueue(input); }
        internal static PDFBlockStream Compress(Stream input) { return ConnectQueue(input); }
        internal static PDFBlockStream CreateStream(Stream input) { return ConnectQueue(input); }
        /// <summary>
        /// Compresses the whole input, rewound first, into a new block stream left at position 0.
        /// </summary>
        internal static PDFBlockStream ConnectQueue(Stream input)
        {
            input.Position = 0;
            var outputStream = new PDFBlockStream();

            RunFlate(input, outputStream, ZlibDirection.Compress);
            return outputStream;
        }
    }
}
