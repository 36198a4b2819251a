/*
 * Decodes a multi-component image from a stream through a fixed chain of stages. CloneFile only
 * reports the image size; PrintPlugin writes its pixels as interleaved bytes into a
 * PDFBlockStream. Both wrap the input, read an optional header, then build embedded headers,
 * segment headers, text regions, a pattern dictionary, tables and a data builder in order, each
 * stage using earlier results. Parameters come from the defaults in DetachDeployment. PrintPlugin
 * then walks stripes and bars, level-shifting, clamping and scaling each sample into a
 * preallocated buffer, and stamps start and end times for DetachIcon.
 */
using GARSALIX.Components.PDF4NET.Core;
using System;
using System.IO;
using System.Linq;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SymbolInfo
    {
        /// <summary>
        /// Both times start equal, so DetachIcon is zero until a run records them. endTime is set
        /// only at the end of PrintPlugin, while CloneFile updates startTime alone.
        /// </summary>
        private DateTime startTime = new DateTime(100);
        private DateTime endTime = new DateTime(100);

        public SymbolInfo()
        {

        }

        internal System.TimeSpan DetachIcon
        {
            get
            {
                return this.endTime - this.startTime;
            }
        }

        /// <summary>
        /// Runs the chain up to building the image and returns its width, height and component
        /// count without decoding pixels. Caught end-of-stream, IO and argument errors are rethrown
        /// as System.Exception with a message and the original as inner exception.
        /// </summary>
        internal void CloneFile(Stream input, out int width, out int height, out int components)
        {
            this.startTime = DateTime.Now;

            // store data stream into memory 
            ConnectionOptions decoderStream = new OptionsHelper(input);
            // parms starts from the defaults in DetachDeployment; the random-access check further
            // down reads one of those keys.
            IconSite parms = new IconSite(this.DetachDeployment());

            // process header if exist
            DialogInfo fileHeader = new DialogInfo(decoderStream);
            fileHeader.QuoteDirectory();

            // The header payload is passed to the wrapped stream only when the header reports
            // pathDisposed; the same flag later gates the smoothing branch.
            if (fileHeader.pathDisposed)
            {
                decoderStream.PublishAspect(fileHeader.DetachDeployment);
            }

            // create embedded stream reader
            DiskService embreader = new DiskService();

            // decode embedded segment headers
            EditorInfo ereader;

            // decode embedded segment headers
            int nEbeds;

            // store embedded id's in a list
            GroupFactory ebeds;
            int[] id;
            try
            {
                // Building EditorInfo reads from decoderStream, so it must come after the header
                // step. An EndOfStreamException here means the stream ended before the embedded
                // headers.
                ereader = new EditorInfo(decoderStream, parms, embreader);
            }
            catch (System.IO.EndOfStreamException eof)
            {
                // no embedded stream
                throw new System.Exception(NetworkStream.PrintReference(153115), eof);
            }

            // decode embedded segment headers
            nEbeds = ereader.AllocateContext;
            ebeds = ereader.SplitSolution;
            id = new int[nEbeds];
            // id gets one value per embedded entry, AllocateContext in all; with zero entries it
            // is empty and the later stages receive an empty array.
            for (int i = 0; i < nEbeds; i++)
            {
                id[i] = ereader.TestFile(i);
            }

            // read segments headers before the decoding
            QueueDictionary segmentHeader;
            try
            {
                // Segment headers are read after the embedded headers and before any region work.
                // IOException and ArgumentException get different wrapped messages, so the cause
                // stays distinguishable.
                segmentHeader = QueueDictionary.RebuildTreeNode(decoderStream, ereader, parms, ebeds, false, embreader);
            }
            catch (System.IO.IOException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153222), eof);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153337), eof);
            }

            // check if there are any text regions
            DriveTree textRegions;
            try
            {
                // From here each stage consumes the previous result: text regions feed the pattern
                // dictionary, which with id feeds the tables, which feed the data builder.
                textRegions = ereader.DisconnectDrive(segmentHeader, parms);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153412), eof);
            }

            // check if there are any pattern dictionary
            PcitureSet dictionary;
            try
            {
                dictionary = ereader.SaveComponent(textRegions, parms, ebeds);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153483), eof);
            }

            // find huffman tables for all segments
            MenuHelper table;
            try
            {
                table = ereader.FreePciture(dictionary, id, ebeds);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153550), eof);
            }

            // set huffman tables
            DirectoryDesigner databuilder;
            try
            {
                databuilder = DirectoryDesigner.TestWindow(table, ebeds);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153613), eof);
            }

            // set no of pages for this embedded data
            int nPages = segmentHeader.UnregisterNetwork;
            // The page count from the segment headers is stored on databuilder before the image is
            // built from it below.
            databuilder.FormatDrive = nPages;

            // create the image
            SelectionResolver image = new SelectionResolver(new ResourceTable(databuilder, 0), ebeds, id, parms);

            TextFileInvoker outImage = image;
            // The four-step chain runs only when the header flag is set and the parameter read
            // through parms.CloneFile equals the value DetachDeployment stores for it; otherwise
            // outImage stays the plain image.
            if (fileHeader.pathDisposed)
            {
                // if it is random access encoding
                if (parms.CloneFile(NetworkStream.PrintReference(153704)).Equals(NetworkStream.PrintReference(94639)))
                {
                    try
                    {
                        // make smoothing
                        FileService smoothingImage = new FileService(decoderStream, ereader, parms);
                        // Each step takes the previous image plus smoothingImage, so
                        // PublishContext, DisconnectForm, ExtractImage and ChangeFile must run in
                        // this order. Any exception in the block becomes a new Exception with no
                        // message or inner exception.
                        TextFileInvoker pImage = ereader.PublishContext(image, smoothingImage);
                        TextFileInvoker ipImage = ereader.DisconnectForm(pImage, smoothingImage);
                        TextFileInvoker cmImage = ereader.ExtractImage(ipImage, smoothingImage);
                        outImage = ereader.ChangeFile(cmImage, smoothingImage);

                    }
                    catch (Exception)
                    {
                        throw new Exception();
                    }
                }
            }

            // fall back to the decoded image
            if (outImage == null)
            {
                // image is never null here, so after this line the dimension reads below always
                // have an object.
                outImage = image;
            }

            // set image dimensions
            width = outImage.Replace;
            height = outImage.CloseTemplate;
            // Replace, CloseTemplate and OpenRegistry give width, height and component count, the
            // same values PrintPlugin uses to size its output.
            components = outImage.OpenRegistry;

            return;
        }

        /// <summary>
        /// Decodes the whole image into output, components bytes per pixel, row after row. width
        /// and height are written only after the size checks pass, so on InvalidDataException or
        /// OverflowException the caller's values stay unchanged.
        /// </summary>
        internal void PrintPlugin(Stream input, PDFBlockStream output, ref int width, ref int height)
        {
            this.startTime = DateTime.Now;

            // store data stream into memory 
            ConnectionOptions decoderStream = new OptionsHelper(input);
            // The steps up to building the image repeat CloneFile line for line, with the same
            // wrapped errors.
            IconSite parms = new IconSite(this.DetachDeployment());

            // process header if exist
            DialogInfo fileHeader = new DialogInfo(decoderStream);
            fileHeader.QuoteDirectory();

            if (fileHeader.pathDisposed)
            {
                decoderStream.PublishAspect(fileHeader.DetachDeployment);
            }

            // create embedded stream reader
            DiskService embreader = new DiskService();

            // decode embedded segment headers
            EditorInfo ereader;

            // decode embedded segment headers
            int nEbeds;

            // store embedded id's in a list
            GroupFactory ebeds;
            int[] id;
            try
            {
                ereader = new EditorInfo(decoderStream, parms, embreader);
            }
            catch (System.IO.EndOfStreamException eof)
            {
                // no embedded stream
                throw new System.Exception(NetworkStream.PrintReference(153115), eof);
            }

            // decode embedded segment headers
            nEbeds = ereader.AllocateContext;
            ebeds = ereader.SplitSolution;
            id = new int[nEbeds];
            for (int i = 0; i < nEbeds; i++)
            {
                id[i] = ereader.TestFile(i);
            }

            // read segments headers before the decoding
            QueueDictionary segmentHeader;
            try
            {
                segmentHeader = QueueDictionary.RebuildTreeNode(decoderStream, ereader, parms, ebeds, false, embreader);
            }
            catch (System.IO.IOException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153222), eof);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153337), eof);
            }

            // check if there are any text regions
            DriveTree textRegions;
            try
            {
                textRegions = ereader.DisconnectDrive(segmentHeader, parms);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153412), eof);
            }

            // check if there are any pattern dictionary
            PcitureSet dictionary;
            try
            {
                dictionary = ereader.SaveComponent(textRegions, parms, ebeds);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153483), eof);
            }

            // find huffman tables for all segments
            MenuHelper table;
            try
            {
                table = ereader.FreePciture(dictionary, id, ebeds);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153550), eof);
            }

            // set huffman tables
            DirectoryDesigner databuilder;
            try
            {
                databuilder = DirectoryDesigner.TestWindow(table, ebeds);
            }
            catch (System.ArgumentException eof)
            {
                throw new System.Exception(NetworkStream.PrintReference(153613), eof);
            }

            // set no of pages for this embedded data
            int nPages = segmentHeader.UnregisterNetwork;
            databuilder.FormatDrive = nPages;

            // create the image
            SelectionResolver image = new SelectionResolver(new ResourceTable(databuilder, 0), ebeds, id, parms);

            TextFileInvoker outImage = image;
            if (fileHeader.pathDisposed)
            {
                // if it is random access encoding
                if (parms.CloneFile(NetworkStream.PrintReference(153704)).Equals(NetworkStream.PrintReference(94639)))
                {
                    try
                    {
                        FileService smoothingImage = new FileService(decoderStream, ereader, parms);
                        TextFileInvoker pImage = ereader.PublishContext(image, smoothingImage);
                        TextFileInvoker ipImage = ereader.DisconnectForm(pImage, smoothingImage);
                        TextFileInvoker cmImage = ereader.ExtractImage(ipImage, smoothingImage);
                        outImage = ereader.ChangeFile(cmImage, smoothingImage);

                    }
                    catch (Exception)
                    {
                        throw new Exception();
                    }
                }
            }

            // fall back to the decoded image
            if (outImage == null)
            {
                outImage = image;
            }

            // stride is width times components bytes, and output is sized to stride times height,
            // both in checked arithmetic so overflow throws OverflowException instead of wrapping.
            // Example: width 100, 3 components and height 50 give stride 300 and 15000 bytes.
            int components = outImage.OpenRegistry;

            // A negative width, height or component count throws before any allocation.
            if (outImage.Replace < 0 || outImage.CloseTemplate < 0 || components < 0)
            {
                throw new InvalidDataException();
            }

            // stride
            int stride = checked(outImage.Replace * components);

            // Allocate output array.
            output.SetLength(checked((long)stride * outImage.CloseTemplate));

            // Store image width and height
            width = outImage.Replace;
            height = outImage.CloseTemplate;

            // get stripe information for progressive decoding
            ActivityEventArgs sInfo = outImage.UnregisterToolbox(null);
            // barNo counts bars across all stripes, so 2 stripes of 3 bars give 0 to 5; it indexes
            // the per-bar sizes below.
            int barNo = 0;
            for (int curStripeNo = 0; curStripeNo < sInfo.dataHeader; curStripeNo++)
            {
                for (int curBarNo = 0; curBarNo < sInfo.pathDisposed; curBarNo++)
                {
                    // decode the rest of data in the current stripe and bar
                    outImage.ExitFile(curBarNo, curStripeNo);

                    // emit now the stripe data
                    // get stripe dimensions in the current bar and stripe
                    int w = outImage.FormatStream(barNo, 0);
                    // w bounds the row loop and sh is the number of samples per row for this bar,
                    // both read for component 0.
                    int sh = outImage.FormatIcon(barNo, 0);
                    // sx and sy place the bar in the output as a position minus a rounded-up
                    // quotient. Example: ConnectPath(0) 10, BuildSolution 5, UpdateQueue(0) 2 give
                    // 10 - ceil(2.5) = 7.
                    int sx = outImage.ConnectPath(0) - (int)System.Math.Ceiling((float)outImage.BuildSolution / (float)outImage.UpdateQueue(0));
                    int sy = outImage.DisconnectProject(0) - (int)System.Math.Ceiling((float)outImage.SplitNode / (float)outImage.SplitForm(0));

                    // One descriptor per component, reused for every row of this bar.
                    DeploymentType[] d = new DeploymentType[components];
                    for (int i = 0; i < components; i++)
                    {
                        d[i] = new DeploymentType();
                    }

                    int[] shift = new int[components];
                    int[] mupl = new int[components];
                    int[] mask = new int[components];

                    for (int b = 0; b < components; b++)
                    {
                        // All three arrays take component 0's values for every b, with
                        // DisposeWindow(0) as the bit count. shift is half the range and mupl the
                        // largest value, so 8 bits give 128 and 255.
                        shift[b] = 1 << (outImage.DisposeWindow(0) - 1);
                        mupl[b] = (1 << outImage.DisposeWindow(0)) - 1;
                        // mask is used below as a right-shift count on each sample.
                        mask[b] = outImage.DetachMenuItem(0);
                    }

                    // lineData holds one line of sh pixels at components bytes each. For a
                    // component count other than 1, 3 or 4 the switch writes nothing and the line
                    // stays zero.
                    byte[] lineData = new byte[sh * components];

                    // copy data
                    for (int rowNo = 0; rowNo < w; rowNo++)
                    {
                        // build line
                        for (int j = components - 1; j >= 0; j--)
                        {
                            // pass the row
                            d[j].nameHeader = 0;
                            // Each descriptor is refilled per row with rowNo and width sh before
                            // ViewAction, whose firstColor and childAddress are read below.
                            // Components are requested from last to first.
                            d[j].wrapperCache = rowNo;
                            d[j].variableHeader = sh;
                            d[j].childWrapper = 1;

                            NetworkSet result = outImage.ViewAction(d[j], j);
                        }

                        int[] columnPoint = new int[components];
                        for (int j = components - 1; j >= 0; j--)
                        {
                            // columnPoint starts at the row's last sample, firstColor + sh - 1,
                            // and steps down together with columnNo, so sample k lands in column
                            // k.
                            columnPoint[j] = d[j].firstColor + sh - 1;
                        }

                        for (int columnNo = sh - 1; columnNo >= 0; columnNo--)
                        {
                            // convert data type to bytes
                            int[] band = new int[components];
                            for (int j = components - 1; j >= 0; j--)
                            {
                                // Example at 8 bits with mask 0: -128 becomes 0 and 127 becomes
                                // 255, 200 + 128 = 328 is clamped to 255, and anything below -128
                                // clamps to 0.
                                band[j] = ((d[j].childAddress[columnPoint[j]--] >> mask[j]) + shift[j]);
                                band[j] = band[j] < 0 ? 0 : band[j] > mupl[j] ? mupl[j] : band[j];
                                // This check uses component j's bit count, while the clamp above
                                // used component 0's. Other counts scale by value / 2^bits * 255,
                                // rounded, so at 4 bits 8 becomes round(127.5) = 128.
                                if (outImage.DisposeWindow(j) != 8)
                                {
                                    // Scale from w-bit component to byte.
                                    band[j] = (int)Math.Round(band[j] / Math.Pow(2, outImage.DisposeWindow(j)) * 255);
                                }
                            }

                            // pix is the column's byte offset in lineData; for example, column 5
                            // of an RGB line starts at 15.
                            int pix = columnNo * components;
                            switch (components)
                            {
                                case 1:
                                    // gray image
                                    lineData[pix] = (byte)band[0];
                                    break;
                                case 3:
                                    // rgb image
                                    lineData[pix] = (byte)band[0];
                                    lineData[pix + 1] = (byte)band[1];
                                    lineData[pix + 2] = (byte)band[2];
                                    break;
                                case 4:
                                    // cmyk image
                                    lineData[pix] = (byte)band[0];
                                    lineData[pix + 1] = (byte)band[1];
                                    lineData[pix + 2] = (byte)band[2];
                                    lineData[pix + 3] = (byte)band[3];
                                    break;
                            }
                        }

                        // get current location in the image
                        long imgLoc = ((long)sy + rowNo) * stride + (long)sx * components;

                        // copy the line into output image
                        if (imgLoc >= 0 && imgLoc + lineData.Length <= output.Length)
                        {
                            // The offset is (sy + rowNo) * stride + sx * components in long
                            // arithmetic, so stride 300, sy 2, rowNo 1, sx 7 and 3 components give
                            // 921. A line that would start before 0 or run past output's end is
                            // skipped whole, not clipped.
                            output.Position = imgLoc;
                            output.Write(lineData, 0, lineData.Length);
                        }
                    }

                    // Advancing once per bar makes the next pass read that bar's sizes.
                    barNo++;
                }
            }

            // Reached only after a complete run; an exception leaves endTime at its previous
            // value.
            this.endTime = DateTime.Now;
        }

        /// <summary>
        /// Builds a fresh IconSite of 17 key/value pairs, two with null values, each key and value
        /// taken from NetworkStream.PrintReference. Both decode methods pass it to the IconSite
        /// constructor, and their random-access check compares the second-to-last key against the
        /// value stored for it here.
        /// </summary>
        internal IconSite DetachDeployment()
        {
            // set parameters
            IconSite parms;

            // get parameters
            parms = new IconSite();
            parms.Add(NetworkStream.PrintReference(153729), NetworkStream.PrintReference(153744));
            parms.Add(NetworkStream.PrintReference(153749), NetworkStream.PrintReference(153744));
            parms.Add(NetworkStream.PrintReference(153756), null);
            parms.Add(NetworkStream.PrintReference(153771), null);
            parms.Add(NetworkStream.PrintReference(153804), NetworkStream.PrintReference(69158));
            parms.Add(NetworkStream.PrintReference(153811), NetworkStream.PrintReference(153820));
            parms.Add(NetworkStream.PrintReference(153825), NetworkStream.PrintReference(153820));
            parms.Add(NetworkStream.PrintReference(153838), NetworkStream.PrintReference(153744));
            parms.Add(NetworkStream.PrintReference(153853), NetworkStream.PrintReference(153820));
            parms.Add(NetworkStream.PrintReference(153870), NetworkStream.PrintReference(153820));
            parms.Add(NetworkStream.PrintReference(153883), NetworkStream.PrintReference(94639));
            parms.Add(NetworkStream.PrintReference(153900), NetworkStream.PrintReference(153820));
            parms.Add(NetworkStream.PrintReference(153913), NetworkStream.PrintReference(94639));
            parms.Add(NetworkStream.PrintReference(153926), NetworkStream.PrintReference(153744));
            parms.Add(NetworkStream.PrintReference(153949), NetworkStream.PrintReference(94639));
            parms.Add(NetworkStream.PrintReference(153704), NetworkStream.PrintReference(94639));
            parms.Add(NetworkStream.PrintReference(153970), NetworkStream.PrintReference(94639));

            return parms;
        }
    }
}
