/*
 * Reads a chunked image stream and turns it into PDF image objects. DeleteDomain checks the
 * leading signature with ToggleBitmap and then walks the chunks through a BigEndianNumberReader on
 * the same stream. It keeps the header values, palette, transparency and concatenated image data
 * in fields, then passes the data through TemplateResolver and writes the result back into
 * imageData. DeployEditor reads that shared state afterwards to build a ViewEditor image
 * dictionary, plus a separate mask record built from transparency or alpha data, so it has to run
 * after DeleteDomain.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class AddinSet
    {
        /// <summary>
        /// Header values filled in by DeleteDomain. They stay zero until a header chunk is read,
        /// and DeployEditor and LoadOutline size their output from them.
        /// </summary>
        private int width;
        private int height;
        private int bitDepth;
        private int colorType;
        /// <summary>
        /// Raw palette chunk bytes. They are read only for colour type 3, where they become the
        /// lookup stream of an indexed colour space. The field stays null if no such chunk appears.
        /// </summary>
        private BitmapEventArgs paletteData;
        /// <summary>
        /// Raw transparency chunk bytes. For colour type 3, each pixel's palette index selects one
        /// alpha byte from this table.
        /// </summary>
        private BitmapEventArgs transparencyData;
        /// <summary>
        /// Collects every image data chunk in arrival order. After DeleteDomain it holds the
        /// processed data, and DeployEditor may replace it with LoadOutline's output.
        /// </summary>
        private BitmapEventArgs imageData;

        internal AddinSet()
        {
            // Created up front so the first data chunk can be appended without a null check.
            imageData = new BitmapEventArgs();
        }

        /// <summary>
        /// Consumes the stream from its current position until the terminating chunk type. decode
        /// only changes the outcome in the first interlace branch, where it is combined with
        /// colorType.
        /// </summary>
        internal void DeleteDomain(Stream stream, bool decode)
        {
            // Scratch buffer shared by every chunk copy, so a chunk of any length is read in
            // buffer-sized slices.
            var buffer = new byte[QueueHelper.SearchFile(1115914)];

            // ToggleBitmap consumes the signature bytes, so a stream that passes is positioned at
            // the first chunk header.
            if ((ToggleBitmap(stream) ? 1 : 0) == QueueHelper.SearchFile(1115918))
            {
                throw new DriveCollection(LineManager.ExtractControl(365452));
            }

            // decodeParms is filled in gradually: width and bitDepth are added when the header
            // chunk is parsed.
            var decodeParms = new PdfDictionary();
            decodeParms[AspectSettings.previousCaption] = new PdfNumber(QueueHelper.ToggleAssistant(1115922));
            // colors is kept as a local reference after it is stored in the dictionary, so the
            // header case can set its EditPage later.
            PdfNumber colors = new PdfNumber(QueueHelper.ToggleAssistant(1115930));
            decodeParms[AspectSettings.fontToken] = colors;
            // The reader and the direct stream.Read and Seek calls share one stream position, so
            // their interleaving must follow the chunk layout exactly.
            var reader = new BigEndianNumberReader(stream);
            var count = buffer.Length;
            var bytesRead = QueueHelper.SearchFile(1115938);
            var interlaceMethod = QueueHelper.SearchFile(1115942);
            var reading = QueueHelper.SearchFile(1115946) != 0;
            // Each pass reads a chunk length and then a chunk type before deciding how to handle
            // the chunk body.
            while (reading)
            {
                var chunkLength = reader.ToggleDialog();
                var chunkType = reader.ToggleDialog();
                // A chunk with this type aborts decoding with a DriveCollection error.
                if (chunkType == QueueHelper.SearchFile(1115950))
                {
                    throw new DriveCollection(LineManager.ExtractControl(365535));
                }
                // The terminating type ends the loop without seeking past any bytes that follow
                // it.
                if (chunkType == QueueHelper.SearchFile(1115954))
                {
                    reading = QueueHelper.SearchFile(1115958) != 0;
                }
                else if ((byte)(!(chunkType != QueueHelper.SearchFile(1115962) && chunkType != QueueHelper.SearchFile(1115966) && chunkType != QueueHelper.SearchFile(1115970)) ? QueueHelper.SearchFile(1115978) : chunkType == QueueHelper.SearchFile(1115974) ? 1 : 0) != 0)
                {
                    // Only the types picked out by the condition above reach this block. The <=
                    // test splits them into two groups by numeric type code.
                    if (chunkType <= QueueHelper.SearchFile(1115982))
                    {
                        if (chunkType == QueueHelper.SearchFile(1115986))
                        {
                            // Copies the data chunk in buffer-sized slices. For example, with a
                            // 4096-byte buffer, a 10000-byte chunk is read as 4096, 4096 and 1808
                            // bytes. The code throws when bytesRead falls short of count, so a
                            // truncated stream fails here instead of producing partial data.
                            var chunkData = new BitmapEventArgs();
                            while (chunkLength > QueueHelper.SearchFile(1116054))
                            {
                                count = Math.Min(chunkLength, buffer.Length);
                                bytesRead = stream.Read(buffer, QueueHelper.SearchFile(1116042), count);
                                if ((bytesRead == count ? 1 : 0) == QueueHelper.SearchFile(1116046))
                                {
                                    throw new DriveCollection(LineManager.ExtractControl(365612));
                                }
                                chunkData.Write(buffer, QueueHelper.SearchFile(1116050), count);
                                chunkLength -= count;
                            }
                            // Appends the chunk to imageData, so several data chunks join into one
                            // continuous stream in file order.
                            chunkData.WriteTo(imageData);
                        }
                        else if (chunkType == QueueHelper.SearchFile(1115990))
                        {
                            // Header fields are read in fixed order and width. Width and bitDepth
                            // are also copied into decodeParms, but height is not.
                            width = reader.ToggleDialog();
                            decodeParms[AspectSettings.messageCache] = new PdfNumber((double)width);
                            height = reader.ToggleDialog();
                            bitDepth = reader.BuildFile();
                            decodeParms[AspectSettings.addressDisposed] = new PdfNumber((double)bitDepth);
                            colorType = reader.BuildFile();
                            // The colour type sets the component count in colors.EditPage. Any
                            // value not listed leaves the initial count unchanged.
                            switch (colorType)
                            {
                                case 0:
                                case 3:
                                    colors.EditPage = QueueHelper.ToggleAssistant(1116002);
                                    break;
                                case 2:
                                    colors.EditPage = QueueHelper.ToggleAssistant(1116010);
                                    break;
                                case 4:
                                    colors.EditPage = QueueHelper.ToggleAssistant(1116018);
                                    break;
                                case 6:
                                    colors.EditPage = QueueHelper.ToggleAssistant(1116026);
                                    break;
                                default:
                                    break;
                            }
                            // These reads advance the reader past the remaining header fields, and
                            // the last value is kept to choose the decoding branch after the loop.
                            int compressionMethod = reader.BuildFile();
                            int filterMethod = reader.BuildFile();
                            interlaceMethod = reader.BuildFile();
                        }
                    }
                    else if (chunkType == QueueHelper.SearchFile(1115994))
                    {
                        // A repeated palette chunk replaces the earlier one, so the last
                        // occurrence wins.
                        paletteData = ReadChunkData(stream, buffer, chunkLength);
                    }
                    else if (chunkType == QueueHelper.SearchFile(1115998))
                    {
                        // As with the palette, the last transparency chunk wins.
                        transparencyData = ReadChunkData(stream, buffer, chunkLength);
                    }

                    // After a handled chunk, the stream moves by a fixed offset, so each handler
                    // above must leave the position at the end of the chunk's data.
                    stream.Seek(QueueHelper.SearchFile(1116066), (SeekOrigin)QueueHelper.SearchFile(1116070));
                }
                else
                {
                    // Unhandled chunks are skipped by seeking past their data plus a fixed count
                    // of extra bytes.
                    stream.Seek(chunkLength + QueueHelper.SearchFile(1116074), (SeekOrigin)QueueHelper.SearchFile(1116078));
                }
            }
            // Rewinds the collected data so TemplateResolver reads it from the first byte.
            imageData.Position = QueueHelper.SearchFile(1116082);
            if (interlaceMethod == QueueHelper.SearchFile(1116086))
            {
                if ((byte)(colorType != QueueHelper.SearchFile(1116090) ? QueueHelper.SearchFile(1116098) : (decode ? 1 : 0) == QueueHelper.SearchFile(1116094) ? 1 : 0) != 0)
                {
                    // The result stream is taken from imageData before imageData is reset with
                    // UncheckDevice, and the output is then written back into imageData.
                    var inflated = TemplateResolver.DeployEditor((Stream)imageData);
                    imageData.UncheckDevice(QueueHelper.SearchFile(1116102), QueueHelper.SearchFile(1116106) != 0);
                    TemplateResolver.IncreaseXmlFile((Stream)inflated, decodeParms, (StreamBuffer)imageData);
                }
            }
            else
            {
                var inflated = TemplateResolver.DeployEditor((Stream)imageData);
                imageData.UncheckDevice(QueueHelper.SearchFile(1116110), QueueHelper.SearchFile(1116114) != 0);
                // pixelSize depends on bitDepth times the component count in colors.EditPage, so
                // the header switch must have run before this line for the value to reflect the
                // colour type.
                var pixelSize = (bitDepth * (int)colors.EditPage + QueueHelper.SearchFile(1116118)) / QueueHelper.SearchFile(1116122);
                TemplateResolver.AttachView(inflated, width, height, bitDepth, pixelSize, imageData);
            }
        }

        /// <summary>
        /// Builds the image dictionary from the state left by DeleteDomain. For colour types 4 and
        /// 6 it replaces imageData with LoadOutline's colour-only output, so a second call would
        /// process data that already lacks alpha.
        /// </summary>
        internal ViewEditor DeployEditor(bool passThrough)
        {
            var data = new ViewEditor();
            data[AspectSettings.logDisposed] = AspectSettings.propStoreMap;
            data[AspectSettings.rootFont] = new PdfNumber((double)width);
            data[AspectSettings.valuesHeader] = new PdfNumber((double)height);
            data[AspectSettings.addressDisposed] = new PdfNumber((double)bitDepth);
            // DeleteDomain leaves imageData positioned at its end, so it is rewound before it is
            // read or wrapped.
            imageData.Position = QueueHelper.SearchFile(1116126);

            BitmapEventArgs maskData = null;
            switch (colorType)
            {
                case 0:
                    data[AspectSettings.childPath] = AspectSettings.filterLength;
                    break;
                case 2:
                    data[AspectSettings.childPath] = AspectSettings.idToken;
                    break;
                // Builds an indexed colour space array of four entries: two names, a highest index
                // derived from the palette length, and a record whose stream is the palette.
                case 3:
                    {
                        var record = new ViewEditor();
                        record.UnregisterActivator = TemplateResolver.ToggleBitmap((Stream)paletteData);
                        record[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                        var list = new PdfArray();
                        list.CheckDeployment(AspectSettings.wrapperCount);
                        list.CheckDeployment(AspectSettings.idToken);
                        list.CheckDeployment(new PdfNumber((double)(paletteData.Length / QueueHelper.SearchFile(1116130) - QueueHelper.SearchFile(1116134))));
                        list.CheckDeployment(record);
                        data[AspectSettings.childPath] = list;
                        // Without a transparency chunk, no mask is built for indexed images.
                        if (transparencyData != null)
                        {
                            maskData = new BitmapEventArgs();

                            byte[] alphaValues = transparencyData.DisconnectBitmap();

                            // In this branch each image byte holds two palette indices, taken from
                            // the high and low parts of the byte. For example, a width of 5 reads
                            // two full bytes and one remainder byte per row and writes five alpha
                            // bytes.
                            if (bitDepth == QueueHelper.SearchFile(1116138))
                            {
                                var fullBytes = width / QueueHelper.SearchFile(1116166);
                                var hasRemainder = width % QueueHelper.SearchFile(1116170) == QueueHelper.SearchFile(1116174);
                                for (int row = QueueHelper.SearchFile(1116178); row < height; row += QueueHelper.SearchFile(1116246))
                                {
                                    for (int column = QueueHelper.SearchFile(1116182); column < fullBytes; column += QueueHelper.SearchFile(1116222))
                                    {
                                        int value = imageData.ReadByte();
                                        int index = (value >> QueueHelper.SearchFile(1116186)) & QueueHelper.SearchFile(1116190);
                                        // An index past the end of the transparency table gets a
                                        // fixed default alpha byte, because the table may be
                                        // shorter than the palette.
                                        if ((byte)(index < QueueHelper.SearchFile(1116194) ? QueueHelper.SearchFile(1116198) : index < alphaValues.Length ? 1 : 0) != 0)
                                        {
                                            maskData.WriteByte(alphaValues[index]);
                                        }
                                        else
                                        {
                                            maskData.WriteByte((byte)QueueHelper.SearchFile(1116202));
                                        }
                                        index = value & QueueHelper.SearchFile(1116206);
                                        if ((byte)(index < QueueHelper.SearchFile(1116210) ? QueueHelper.SearchFile(1116214) : index < alphaValues.Length ? 1 : 0) != 0)
                                        {
                                            maskData.WriteByte(alphaValues[index]);
                                        }
                                        else
                                        {
                                            maskData.WriteByte((byte)QueueHelper.SearchFile(1116218));
                                        }
                                    }
                                    // For an odd trailing pixel, only the high part of the extra
                                    // byte is used.
                                    if (hasRemainder)
                                    {
                                        int value = imageData.ReadByte();
                                        int index = (value >> QueueHelper.SearchFile(1116226)) & QueueHelper.SearchFile(1116230);
                                        if ((byte)(index < QueueHelper.SearchFile(1116234) ? QueueHelper.SearchFile(1116238) : index < alphaValues.Length ? 1 : 0) != 0)
                                        {
                                            maskData.WriteByte(alphaValues[index]);
                                        }
                                        else
                                        {
                                            maskData.WriteByte((byte)QueueHelper.SearchFile(1116242));
                                        }
                                    }
                                }
                            }
                            else if (bitDepth == QueueHelper.SearchFile(1116142))
                            {
                                // In this branch each pixel is one byte, so exactly width*height
                                // bytes are read.
                                for (int i = QueueHelper.SearchFile(1116146); i < width * height; i += QueueHelper.SearchFile(1116162))
                                {
                                    int index = imageData.ReadByte();
                                    if ((byte)(index < QueueHelper.SearchFile(1116150) ? QueueHelper.SearchFile(1116154) : index < alphaValues.Length ? 1 : 0) != 0)
                                    {
                                        maskData.WriteByte(alphaValues[index]);
                                    }
                                    else
                                    {
                                        maskData.WriteByte((byte)QueueHelper.SearchFile(1116158));
                                    }
                                }
                            }
                            // Both streams are rewound so the ToggleBitmap calls below read them
                            // from the start.
                            maskData.Position = QueueHelper.SearchFile(1116250);
                            imageData.Position = QueueHelper.SearchFile(1116254);
                        }
                        break;
                    }

                case 4:
                    {
                        // LoadOutline moves each pixel's alpha into maskData and returns
                        // colour-only data, which replaces imageData.
                        maskData = new BitmapEventArgs();
                        imageData = LoadOutline(imageData, maskData);
                        data[AspectSettings.childPath] = AspectSettings.filterLength;
                        break;
                    }

                case 6:
                    {
                        maskData = new BitmapEventArgs();
                        imageData = LoadOutline(imageData, maskData);
                        data[AspectSettings.childPath] = AspectSettings.idToken;
                        break;
                    }

            }
            data[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            // For the matching colour type with passThrough set, the data stored in imageData is
            // attached as the stream together with decode parameters. Otherwise the data goes
            // through TemplateResolver.ToggleBitmap.
            if (colorType == QueueHelper.SearchFile(1116258) & passThrough)
            {
                PdfDictionary decodeParms = new PdfDictionary();
                decodeParms[AspectSettings.previousCaption] = new PdfNumber(QueueHelper.ToggleAssistant(1116262));
                decodeParms[AspectSettings.fontToken] = new PdfNumber(QueueHelper.ToggleAssistant(1116270));
                decodeParms[AspectSettings.messageCache] = new PdfNumber((double)width);
                decodeParms[AspectSettings.addressDisposed] = new PdfNumber((double)bitDepth);
                data[AspectSettings.propStoreLength] = decodeParms;
                data.UnregisterActivator = imageData;
            }
            else
            {
                data.UnregisterActivator = TemplateResolver.ToggleBitmap((Stream)imageData);
            }
            // A mask is attached only if maskData exists and its length passes the threshold.
            // LoadOutline's truncation of an opaque mask can therefore suppress it.
            if ((byte)(maskData == null ? QueueHelper.SearchFile(1116282) : maskData.Length > QueueHelper.SearchFile(1116278) ? 1 : 0) != 0)
            {
                // The mask is a separate single-component image with the same width and height as
                // the main image.
                ViewEditor maskRecord = new ViewEditor();
                maskRecord[AspectSettings.rootFont] = new PdfNumber((double)width);
                maskRecord[AspectSettings.valuesHeader] = new PdfNumber((double)height);
                maskRecord[AspectSettings.addressDisposed] = new PdfNumber(QueueHelper.ToggleAssistant(1116286));
                maskRecord[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                maskRecord[AspectSettings.logDisposed] = AspectSettings.propStoreMap;
                maskRecord[AspectSettings.childPath] = AspectSettings.filterLength;
                maskRecord.UnregisterActivator = TemplateResolver.ToggleBitmap((Stream)maskData);
                data[AspectSettings.valuesList] = maskRecord;
            }
            return data;
        }

        /// <summary>
        /// Unlike the data chunk loop in DeleteDomain, this stops quietly on a zero-byte read and
        /// returns whatever was copied so far.
        /// </summary>
        private static BitmapEventArgs ReadChunkData(Stream stream, byte[] buffer, int chunkLength)
        {
            var chunkData = new BitmapEventArgs();
            while (chunkLength > 0)
            {
                var bytesRead = stream.Read(buffer, 0, Math.Min(chunkLength, buffer.Length));
                if (bytesRead <= 0)
                {
                    break;
                }
                chunkData.Write(buffer, 0, bytesRead);
                chunkLength -= bytesRead;
            }
            return chunkData;
        }

        /// <summary>
        /// Splits interleaved colour-plus-alpha rows into colour-only rows, which are returned
        /// rewound, and writes one alpha byte per pixel to alphaOutput. If every alpha equals the
        /// fixed value, alphaOutput is truncated.
        /// </summary>
        private BitmapEventArgs LoadOutline(Stream source, Stream alphaOutput)
        {
            var result = new BitmapEventArgs();
            var opaque = QueueHelper.SearchFile(1116294) != 0;
            // The channel count comes from colorType, and each input pixel carries extra channels
            // on top of it.
            var channels = colorType == QueueHelper.SearchFile(1116298) ? QueueHelper.SearchFile(1116306) : QueueHelper.SearchFile(1116302);
            // Input rows include the extra channel and output rows do not, so each output row is
            // shorter than its input row by that channel's width.
            var inputRowLength = (channels + QueueHelper.SearchFile(1116310)) * width * bitDepth / QueueHelper.SearchFile(1116314);
            var outputRowLength = channels * width * bitDepth / QueueHelper.SearchFile(1116318);
            var inputRow = new byte[inputRowLength];
            var outputRow = new byte[outputRowLength];
            byte first;
            byte second;
            byte alpha = (byte)QueueHelper.SearchFile(1116322);
            // Each row is fetched with a single Read call. The loop ends when a read returns no
            // more than the fixed threshold.
            while (source.Read(inputRow, QueueHelper.SearchFile(1116434), inputRow.Length) > QueueHelper.SearchFile(1116438))
            {
                for (int i = QueueHelper.SearchFile(1116326); i < width; i += QueueHelper.SearchFile(1116346))
                {
                    // For each pixel, only the leading colour channels are copied, and the
                    // trailing channel is dropped.
                    Array.Copy(inputRow, i * (channels + QueueHelper.SearchFile(1116330)) * bitDepth / QueueHelper.SearchFile(1116334), outputRow, i * channels * bitDepth / QueueHelper.SearchFile(1116338), channels * bitDepth / QueueHelper.SearchFile(1116342));
                }
                if (alphaOutput != null)
                {
                    for (int j = QueueHelper.SearchFile(1116350); j < width; j += QueueHelper.SearchFile(1116426))
                    {
                        // In the first bit-depth case the alpha is the byte that follows the
                        // colour channels.
                        if (bitDepth == QueueHelper.SearchFile(1116354))
                        {
                            alpha = inputRow[j * (channels + QueueHelper.SearchFile(1116358)) + channels];
                        }
                        // In the second bit-depth case, two alpha bytes are averaged into one mask
                        // byte.
                        if (bitDepth == QueueHelper.SearchFile(1116362))
                        {
                            first = inputRow[j * (channels + QueueHelper.SearchFile(1116366)) * QueueHelper.SearchFile(1116370) / QueueHelper.SearchFile(1116374) + channels * QueueHelper.SearchFile(1116378) / QueueHelper.SearchFile(1116382)];
                            second = inputRow[j * (channels + QueueHelper.SearchFile(1116386)) * QueueHelper.SearchFile(1116390) / QueueHelper.SearchFile(1116394) + channels * QueueHelper.SearchFile(1116398) / QueueHelper.SearchFile(1116402) + QueueHelper.SearchFile(1116406)];
                            alpha = (byte)((first + second) / QueueHelper.SearchFile(1116410));
                        }
                        alphaOutput.WriteByte(alpha);
                        // Any alpha byte that differs from the fixed value clears opaque.
                        if ((alpha == QueueHelper.SearchFile(1116414) ? 1 : 0) == QueueHelper.SearchFile(1116418))
                        {
                            opaque = QueueHelper.SearchFile(1116422) != 0;
                        }
                    }
                }
                result.Write(outputRow, QueueHelper.SearchFile(1116430), outputRow.Length);
            }
            // When opaque is still set, alphaOutput is truncated, so DeployEditor's length check
            // can drop the mask.
            if ((opaque ? 1 : 0) == QueueHelper.SearchFile(1116442))
            {
                alphaOutput.SetLength(QueueHelper.SearchFile(1116446));
            }
            result.Position = QueueHelper.SearchFile(1116450);
            return result;
        }

        /// <summary>
        /// Reads a fixed-length signature in one Read call and compares it byte by byte with
        /// expected values. The stream position moves past the signature whatever the result.
        /// </summary>
        internal static bool ToggleBitmap(Stream stream)
        {
            var signature = new byte[QueueHelper.SearchFile(1116454)];
            stream.Read(signature, QueueHelper.SearchFile(1116458), QueueHelper.SearchFile(1116462));
            var valid = (!(signature[QueueHelper.SearchFile(1116466)] == QueueHelper.SearchFile(1116470)
                && signature[QueueHelper.SearchFile(1116474)] == QueueHelper.SearchFile(1116478)
                && signature[QueueHelper.SearchFile(1116482)] == QueueHelper.SearchFile(1116486)
                && signature[QueueHelper.SearchFile(1116490)] == QueueHelper.SearchFile(1116494)
                && signature[QueueHelper.SearchFile(1116498)] == QueueHelper.SearchFile(1116502)
                && signature[QueueHelper.SearchFile(1116506)] == QueueHelper.SearchFile(1116510)
                && signature[QueueHelper.SearchFile(1116514)] == QueueHelper.SearchFile(1116518))
                ? QueueHelper.SearchFile(1116530)
                : signature[QueueHelper.SearchFile(1116522)] == QueueHelper.SearchFile(1116526) ? 1 : 0) != 0;
            return valid;
        }
    }
}
