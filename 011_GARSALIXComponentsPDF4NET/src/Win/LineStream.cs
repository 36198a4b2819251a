/*
 * Converts one TIFF image, described by a tag dictionary and the stream held by the handle, into a
 * PDF image stream. TestDevice, JoinDrive, InsertProcess and DisableComponent look up tags in the
 * dictionary exposed by LoadBookmark and fill the strip, colour-table, bits-per-sample and
 * extra-channel fields. HideFunction then stores the photometric, compression and predictor values
 * in fields and calls DeleteBitmap to build the stream and its optional SMask. When the instance
 * is not deferred, DeleteBitmap converts the strips already held in the CleanDrive list at once.
 * When it is deferred, DeleteBitmap returns ActivityType streams whose keywordsToken event is
 * wired to BatchBuildNode and RemoveToolbox; those handlers read the fields HideFunction set, so
 * HideFunction must run before either event fires. The class only reads the dictionary and never
 * adds entries to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// for Tiff File Information
    /// </summary>
    internal class LineStream
    {
        /// <summary>
        /// deferred stream
        /// </summary>
        private bool lastTimer;

        /// <summary>
        /// compress way
        /// </summary>
        private TiffCompression reasonCount;

        /// <summary>
        /// color space
        /// </summary>
        private ControlAttribute sessionList;

        /// <summary>
        /// gray scale
        /// </summary>
        private int categoryList;

        /// <summary>
        /// tiff handle
        /// </summary>
        private EditorSite handlerAvailable;

        /// <summary>
        /// low level description
        /// </summary>
        private Dictionary<ToolbarEditor, ImageDesigner> currentData;

        /// <summary>
        /// strip offset
        /// </summary>
        private uint[] lastFilter;

        /// <summary>
        /// strip byte counts
        /// </summary>
        private uint[] captionSet;

        /// <summary>
        /// strips
        /// </summary>
        private List<byte[]> urlInitialized;

        /// <summary>
        /// images
        /// </summary>
        private List<byte[]> keywordsToken;

        /// <summary>
        /// color table
        /// </summary>
        private byte[] currentSyncObject;

        /// <summary>
        /// bits per sample
        /// </summary>
        private uint[] versionHandle;

        /// <summary>
        /// soft mask
        /// </summary>
        private uint[] uriCache;

        /// <summary>
        /// Create from tiff handle
        /// </summary>
        /// <param name="tiffHandle"></param>
        /// <param name="directStream"></param>
        internal LineStream(EditorSite tiffHandle, bool directStream)
        {
            // Keeps the handle whose PrintQueue stream is the source for every seek and read
            // below. directStream becomes the deferred flag lastTimer, which DeleteBitmap checks
            // to choose between converting strips now and handing back event-driven ActivityType
            // streams.
            this.handlerAvailable = tiffHandle;
            this.lastTimer = directStream;
            // The tag dictionary starts empty and this class never adds to it, so every reader
            // below returns early or falls back to a default until entries are put in through the
            // reference LoadBookmark returns.
            this.currentData = new Dictionary<ToolbarEditor, ImageDesigner>();
            // These are two separate byte-array lists. urlInitialized (CleanDrive) is filled by
            // EnableReference and is the only one DeleteBitmap consumes. keywordsToken (AddAspect)
            // is filled by JoinPlugin.
            this.urlInitialized = new List<byte[]>();
            this.keywordsToken = new List<byte[]>();
        }

        /// <summary>
        /// low level description
        /// </summary>
        internal Dictionary<ToolbarEditor, ImageDesigner> LoadBookmark => this.currentData;

        /// <summary>
        /// strips
        /// </summary>
        internal List<byte[]> CleanDrive => this.urlInitialized;

        /// <summary>
        /// images
        /// </summary>
        internal List<byte[]> AddAspect => this.keywordsToken;

        /// <summary>
        /// color table
        /// </summary>
        internal byte[] ReduceAction
        {
            // Colour table built by JoinDrive as interleaved R,G,B bytes. When it is non-null and
            // the photometric value is ControlAttribute.categoryList, HideFunction turns it into
            // an Indexed colour space.
            get => this.currentSyncObject;
            set => this.currentSyncObject = value;
        }

        /// <summary>
        /// bits per sample
        /// </summary>
        internal uint[] QuoteSymbol
        {
            // Bits-per-sample values from InsertProcess. DeleteBitmap uses only element 0 as
            // BitsPerComponent, and its LZW path also uses the array length as the Colors count.
            get => this.versionHandle;
            set => this.versionHandle = value;
        }

        /// <summary>
        /// soft mask  
        /// </summary>
        internal uint[] FreeComponent
        {
            // Extra-channel values from DisableComponent. Only null versus non-null matters here:
            // a non-null array makes every path treat each pixel as carrying one extra sample,
            // which is routed to the SMask.
            get => this.uriCache;
            set => this.uriCache = value;
        }

        /// <summary>
        /// width
        /// </summary>
        internal int BatchBuildVector
        {
            get
            {
                // -1 marks a missing width tag; otherwise the entry's inline value is cast to int.
                // DeleteBitmap, CheckMenuItem and both deferred handlers read the width through
                // this property.
                var value = -1;
                if (this.currentData.ContainsKey(ToolbarEditor.sessionList))
                    value = (int)this.currentData[ToolbarEditor.sessionList].PrintQueue;
                return value;
            }
        }

        /// <summary>
        /// height
        /// </summary>
        internal int IncreaseMenu
        {
            get
            {
                // Same pattern as the width: -1 when the height tag is missing, else the entry's
                // inline value cast to int.
                var value = -1;
                if (this.currentData.ContainsKey(ToolbarEditor.categoryList))
                    value = (int)this.currentData[ToolbarEditor.categoryList].PrintQueue;
                return value;
            }
        }

        /// <summary>
        /// x resolution
        /// </summary>
        internal double UnregisterFile
        {
            get
            {
                // 0 stands for a missing tag. The stored value goes through an int cast before
                // widening to double, so any fraction is dropped: 299.7 yields 299.0.
                double value = 0;
                if (this.currentData.ContainsKey(ToolbarEditor.parentReason))
                    value = (int)this.currentData[ToolbarEditor.parentReason].ConnectTemplate;
                return value;
            }
        }

        /// <summary>
        /// y resolution
        /// </summary>
        internal double OpenPage
        {
            get
            {
                // Same as the x resolution: 0 when missing, and the int cast truncates, so 72.9
                // becomes 72.0.
                double value = 0;
                if (this.currentData.ContainsKey(ToolbarEditor.cancelAvailable))
                    value = (int)this.currentData[ToolbarEditor.cancelAvailable].ConnectTemplate;
                return value;
            }
        }

        /// <summary>
        /// resolution unit
        /// </summary>
        internal int GenerateActivity
        {
            get
            {
                // -1 when the resolution-unit tag is missing; otherwise the stored value is
                // returned as int with no range check.
                var value = -1;
                if (this.currentData.ContainsKey(ToolbarEditor.childPropStore))
                    value = (int)this.currentData[ToolbarEditor.childPropStore].PrintQueue;
                return value;
            }
        }

        /// <summary>
        /// photometric interpretation
        /// </summary>
        internal int ReplaceEmulator
        {
            get
            {
                // -1 when the tag is absent, else the entry's inline value as int.
                var value = -1;
                if (this.currentData.ContainsKey(ToolbarEditor.parentMessage))
                    value = (int)this.currentData[ToolbarEditor.parentMessage].PrintQueue;
                return value;
            }
        }

        /// <summary>
        /// read image
        /// </summary>
        internal void TestDevice()
        {
            // The captionID/currentPropStore pair takes priority when both pairs exist, and its
            // data lands in AddAspect. Only the handlerEnabled/line pair fills CleanDrive, the
            // list DeleteBitmap converts. With neither pair present, nothing is read.
            if (this.currentData.ContainsKey(ToolbarEditor.captionID) &&
                this.currentData.ContainsKey(ToolbarEditor.currentPropStore))
                this.JoinPlugin();
            else if (this.currentData.ContainsKey(ToolbarEditor.handlerEnabled) &&
                     this.currentData.ContainsKey(ToolbarEditor.line)) this.EnableReference();
        }

        /// <summary>
        /// read strips
        /// </summary>
        internal void JoinPlugin()
        {
            // Both the offset entry and the byte-count entry are needed. With either one missing,
            // nothing is read and AddAspect stays as it was.
            if (!this.currentData.ContainsKey(ToolbarEditor.captionID) ||
                !this.currentData.ContainsKey(ToolbarEditor.currentPropStore)) return;

            #region get strip offsets

            var imageDescriptor = this.currentData[ToolbarEditor.captionID];
            // A count that is negative or larger than the whole source stream is rejected before
            // the array is allocated, so a corrupt count cannot request a huge array; the method
            // just returns.
            if (!this.FitsStream(imageDescriptor.ConnectForm)) return;
            var offsets = new uint[imageDescriptor.ConnectForm];
            // With a single value, the entry holds the offset inline in its value field, so no
            // read is needed. With more values, that field is the position of the value list: a
            // count of 3 means seeking there and reading three values.
            if (offsets.Length == 1)
            {
                offsets[0] = imageDescriptor.PrintQueue;
            }
            else
            {
                var position = this.handlerAvailable.PrintQueue.Seek(imageDescriptor.PrintQueue, SeekOrigin.Begin);
                for (var index = 0; index < offsets.Length; ++index)
                {
                    // The entry's field type picks which handle reader is used. Each call consumes
                    // one value and advances the stream, so nothing may seek between iterations.
                    if (imageDescriptor.QuoteAssistant == BookmarkService.sessionList)
                        offsets[index] = this.handlerAvailable.ListBuilder();
                    else
                        offsets[index] = this.handlerAvailable.FindConnection();
                }
            }

            #endregion

            #region get byte counts

            // Byte counts are gathered exactly like the offsets, from their own entry and with the
            // same inline-versus-list rule.
            var imageDescriptor2 = this.currentData[ToolbarEditor.currentPropStore];
            if (!this.FitsStream(imageDescriptor2.ConnectForm)) return;
            var byteCounts = new uint[imageDescriptor2.ConnectForm];
            if (byteCounts.Length == 1)
            {
                byteCounts[0] = imageDescriptor2.PrintQueue;
            }
            else
            {
                var position = this.handlerAvailable.PrintQueue.Seek(imageDescriptor2.PrintQueue, SeekOrigin.Begin);
                for (var index = 0; index < byteCounts.Length; ++index)
                {
                    if (imageDescriptor2.QuoteAssistant == BookmarkService.sessionList)
                        byteCounts[index] = this.handlerAvailable.ListBuilder();
                    else
                        byteCounts[index] = this.handlerAvailable.FindConnection();
                }
            }

            #endregion

            // Offsets and byte counts pair up by index. If the two arrays differ in length, no
            // strip is read.
            if (byteCounts.Length != offsets.Length)
                return;
            for (var index = 0; index < offsets.Length; ++index)
            {
                // Offset and length are checked against the stream size before allocating. For
                // example, offset 900 with length 200 in a 1000-byte stream fails, because only
                // 100 bytes remain. A failed check or a short read ends the loop, and strips
                // already added stay in the list.
                if (!this.FitsStream(offsets[index], byteCounts[index])) return;
                var buffer = new byte[byteCounts[index]];
                this.handlerAvailable.PrintQueue.Seek(offsets[index], SeekOrigin.Begin);
                if (this.handlerAvailable.PrintQueue.Read(buffer, 0, buffer.Length) != buffer.Length) return;
                this.keywordsToken.Add(buffer);
            }
        }

        /// <summary>
        /// Loads the offset and byte-count arrays into lastFilter and captionSet for
        /// EnableReference, BatchBuildNode and RemoveToolbox. Any failure leaves lastFilter null,
        /// which is the signal those callers test. Each call rereads both arrays from the source.
        /// </summary>
        private void PrintContext()
        {
            if (!this.currentData.ContainsKey(ToolbarEditor.handlerEnabled) ||
                !this.currentData.ContainsKey(ToolbarEditor.line)) return;

            #region get strip offsets

            var imageDescriptor = this.currentData[ToolbarEditor.handlerEnabled];
            // An out-of-range count clears lastFilter, so callers see null rather than arrays left
            // over from an earlier call.
            if (!this.FitsStream(imageDescriptor.ConnectForm))
            {
                this.lastFilter = null;
                return;
            }

            this.lastFilter = new uint[imageDescriptor.ConnectForm];
            // A count of one means the value itself is the offset; otherwise the value is where
            // the offset list starts in the stream.
            if (this.lastFilter.Length == 1)
            {
                this.lastFilter[0] = imageDescriptor.PrintQueue;
            }
            else
            {
                var position = this.handlerAvailable.PrintQueue.Seek(imageDescriptor.PrintQueue, SeekOrigin.Begin);
                for (var index = 0; index < this.lastFilter.Length; ++index)
                {
                    if (imageDescriptor.QuoteAssistant == BookmarkService.sessionList)
                        this.lastFilter[index] = this.handlerAvailable.ListBuilder();
                    else
                        this.lastFilter[index] = this.handlerAvailable.FindConnection();
                }
            }

            #endregion

            #region get byte counts

            var imageDescriptor2 = this.currentData[ToolbarEditor.line];
            // A bad byte-count count also clears lastFilter rather than captionSet, because
            // lastFilter is the only field callers test.
            if (!this.FitsStream(imageDescriptor2.ConnectForm))
            {
                this.lastFilter = null;
                return;
            }

            this.captionSet = new uint[imageDescriptor2.ConnectForm];
            if (this.captionSet.Length == 1)
            {
                this.captionSet[0] = imageDescriptor2.PrintQueue;
            }
            else
            {
                var position = this.handlerAvailable.PrintQueue.Seek(imageDescriptor2.PrintQueue, SeekOrigin.Begin);
                for (var index = 0; index < this.captionSet.Length; ++index)
                {
                    if (imageDescriptor2.QuoteAssistant == BookmarkService.sessionList)
                        this.captionSet[index] = this.handlerAvailable.ListBuilder();
                    else
                        this.captionSet[index] = this.handlerAvailable.FindConnection();
                }
            }

            #endregion

            // Matching lengths keep both arrays. A mismatch clears lastFilter, so no strip is read
            // without a paired byte count.
            if (this.captionSet.Length == this.lastFilter.Length) return;
            this.lastFilter = null;
        }

        /// <summary>
        /// Reads each strip in full into CleanDrive after PrintContext loads the arrays. It stops
        /// at the first strip that is out of range or reads short, keeping earlier strips, so the
        /// list can end up shorter than the offset array.
        /// </summary>
        private void EnableReference()
        {
            this.PrintContext();
            if (this.lastFilter == null) return;
            for (var index = 0; index < this.lastFilter.Length; ++index)
            {
                if (!this.FitsStream(this.lastFilter[index], this.captionSet[index])) return;
                var buffer = new byte[this.captionSet[index]];
                var position = this.handlerAvailable.PrintQueue.Seek(this.lastFilter[index], SeekOrigin.Begin);
                if (this.handlerAvailable.PrintQueue.Read(buffer, 0, buffer.Length) != buffer.Length) return;
                this.urlInitialized.Add(buffer);
            }
        }

        /// <summary>
        /// read colormap
        /// </summary>
        internal void JoinDrive()
        {
            // Without the colour-table tag, the table stays null and HideFunction falls back to
            // DeviceGray for indexed images.
            if (!this.currentData.ContainsKey(ToolbarEditor.previousWrapper))
                return;
            var imageDescriptor = this.currentData[ToolbarEditor.previousWrapper];
            if (!this.FitsStream(imageDescriptor.ConnectForm))
                return;
            // The array gets one byte per table value, while entryCount is count / 3. For 768
            // values that gives 256 entries and a 768-byte table. A count not divisible by 3
            // leaves the trailing bytes at zero.
            this.currentSyncObject = new byte[imageDescriptor.ConnectForm];
            var entryCount = imageDescriptor.ConnectForm / 3;
            // The values are stored as three planes in order: all reds, then all greens, then all
            // blues. The three loops read them in that order and write them interleaved at 3*i,
            // 3*i+1 and 3*i+2.
            var offset = this.handlerAvailable.PrintQueue.Seek(imageDescriptor.PrintQueue, SeekOrigin.Begin);
            var buffer = new byte[2];
            int index;
            for (index = 0; index < entryCount; ++index)
            {
                this.handlerAvailable.PrintQueue.Read(buffer, 0, buffer.Length);
                // Each value is two bytes, with the first as the high byte. Values above 255 are
                // scaled to 0–255 with rounding: 65535 becomes 255 and 32768 becomes 128. Values
                // up to 255 are kept unchanged, so 200 stays 200.
                var data = 256 * buffer[0] + buffer[1];
                this.currentSyncObject[3 * index] = data > (int)byte.MaxValue
                    ? (byte)(255.0 * data / ushort.MaxValue + 0.5)
                    : (byte)data;
            }

            for (index = 0; index < entryCount; ++index)
            {
                // Green plane, read with the same two-byte rule and scaling.
                this.handlerAvailable.PrintQueue.Read(buffer, 0, buffer.Length);
                var data = 256 * buffer[0] + buffer[1];
                this.currentSyncObject[3 * index + 1] = data > (int)byte.MaxValue
                    ? (byte)(255.0 * data / ushort.MaxValue + 0.5)
                    : (byte)data;
            }

            for (index = 0; index < entryCount; ++index)
            {
                // Blue plane, same scaling, completing each R,G,B triple.
                this.handlerAvailable.PrintQueue.Read(buffer, 0, buffer.Length);
                var data = 256 * buffer[0] + buffer[1];
                this.currentSyncObject[3 * index + 2] = data > (int)byte.MaxValue
                    ? (byte)(255.0 * data / ushort.MaxValue + 0.5)
                    : (byte)data;
            }
        }

        /// <summary>
        /// read bitspersample
        /// </summary>
        internal void InsertProcess()
        {
            // Without the bits-per-sample tag, versionHandle stays null. DeleteBitmap then accepts
            // only Group3Fax or Group4Fax, using 1 bit per component.
            if (!this.currentData.ContainsKey(ToolbarEditor.handlerAvailable))
                return;
            var imageDescriptor = this.currentData[ToolbarEditor.handlerAvailable];
            // A single value is stored inline in the entry, so no stream access is needed.
            if (imageDescriptor.ConnectForm == 1)
            {
                this.versionHandle = new uint[1];
                this.versionHandle[0] = imageDescriptor.PrintQueue;
            }
            else
            {
                // For several values, the stream is positioned at the list before the count check.
                // The reader choice tests BookmarkService.reasonCount, whereas the strip-offset
                // readers test BookmarkService.sessionList.
                this.handlerAvailable.PrintQueue.Seek(imageDescriptor.PrintQueue, SeekOrigin.Begin);
                if (!this.FitsStream(imageDescriptor.ConnectForm))
                    return;
                this.versionHandle = new uint[imageDescriptor.ConnectForm];
                for (var index = 0; index < imageDescriptor.ConnectForm; ++index)
                    if (imageDescriptor.QuoteAssistant == BookmarkService.reasonCount)
                        this.versionHandle[index] = this.handlerAvailable.FindConnection();
                    else
                        this.versionHandle[index] = this.handlerAvailable.ListBuilder();
            }
        }

        /// <summary>
        /// read extra channel
        /// </summary>
        internal void DisableComponent()
        {
            // Without the extra-channel tag, uriCache stays null and no alpha splitting or SMask
            // happens later.
            if (!this.currentData.ContainsKey(ToolbarEditor.outputPosition)) return;
            #region softmask
            var imageDescriptor = this.currentData[ToolbarEditor.outputPosition];
            // Same inline-versus-list rule as bits per sample. The rest of the class only uses
            // whether uriCache ends up non-null.
            if (imageDescriptor.ConnectForm == 1)
            {
                this.uriCache = new uint[1];
                this.uriCache[0] = imageDescriptor.PrintQueue;
            }
            else
            {
                var position = this.handlerAvailable.PrintQueue.Seek(imageDescriptor.PrintQueue, SeekOrigin.Begin);
                if (!this.FitsStream(imageDescriptor.ConnectForm))
                    return;
                this.uriCache = new uint[imageDescriptor.ConnectForm];
                for (var index = 0; index < imageDescriptor.ConnectForm; ++index)
                    if (imageDescriptor.QuoteAssistant == BookmarkService.reasonCount)
                        this.uriCache[index] = this.handlerAvailable.FindConnection();
                    else
                        this.uriCache[index] = this.handlerAvailable.ListBuilder();
            }
            #endregion
        }

        /// <summary>
        /// create image stream
        /// </summary>
        /// <param name="directStream"></param>
        /// <returns></returns>
        internal PDFCosStream HideFunction(bool directStream)
        {
            ImageDesigner imageDescriptor = null;
            // Photometric, compression and predictor are kept in fields rather than locals because
            // BatchBuildNode and RemoveToolbox read them when the deferred streams fire.
            this.sessionList = ControlAttribute.lastTimer;

            // A missing photometric tag is fatal: a TiffDecodeException is thrown before any
            // stream is built.
            if (!this.currentData.ContainsKey(ToolbarEditor.lastFilter))
                throw new TiffDecodeException(FileAttribute.DisablePackage(26805));
            imageDescriptor = this.currentData[ToolbarEditor.lastFilter];
            this.sessionList = (ControlAttribute)imageDescriptor.PrintQueue;
            // Compression defaults to Uncompressed and the predictor to 1 when their tags are
            // absent. Only a predictor of exactly 2 changes decoding later.
            this.reasonCount = TiffCompression.Uncompressed;
            if (this.currentData.ContainsKey(ToolbarEditor.currentData))
            {
                var imageDescriptor2 = this.currentData[ToolbarEditor.currentData];
                this.reasonCount = (TiffCompression)imageDescriptor2.PrintQueue;
            }

            this.categoryList = 1;
            if (this.currentData.ContainsKey(ToolbarEditor.namesDisposed))
            {
                var imageDescriptor3 = this.currentData[ToolbarEditor.namesDisposed];
                this.categoryList = (int)imageDescriptor3.PrintQueue;
            }

            // The photometric value chooses the colour space after the image stream exists.
            // lastTimer and reasonCount map to DeviceGray, sessionList to DeviceRGB and
            // currentData to DeviceCMYK; any other value leaves ColorSpace unset.
            var pdfcosImage = this.DeleteBitmap(this.reasonCount, this.categoryList, this.sessionList, directStream);
            switch (this.sessionList)
            {
                case ControlAttribute.lastTimer:
                case ControlAttribute.reasonCount:
                    pdfcosImage[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    break;
                case ControlAttribute.sessionList:
                    pdfcosImage[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;
                case ControlAttribute.categoryList:
                    // Indexed images use the colour table when JoinDrive loaded one, and fall back
                    // to DeviceGray otherwise.
                    if (this.currentSyncObject != null)
                    {
                        var pdfcosStream = new PDFCosStream();
                        pdfcosStream[PDFNames.Filter] = PDFNames.FlateDecode;
                        // The lookup bytes pass through Filter.ConnectForm and the stream is
                        // tagged FlateDecode, so the lookup is kept as its own stream object
                        // inside the colour-space array.
                        pdfcosStream.InternalStream =
                            Filter.ConnectForm(new MemoryStream(this.currentSyncObject));
                        var pdfcosArray = new PDFCosArray();
                        pdfcosArray.Add(PDFNames.Indexed);
                        pdfcosArray.Add(PDFNames.DeviceRGB);
                        // The Indexed high value is the last entry index: a 768-byte table gives
                        // 768 / 3 - 1 = 255.
                        pdfcosArray.Add(new PDFCosNumber(this.currentSyncObject.Length / 3 - 1));
                        pdfcosArray.Add(pdfcosStream);
                        pdfcosImage[PDFNames.ColorSpace] = pdfcosArray;
                    }
                    else
                    {
                        pdfcosImage[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    }

                    break;
                case ControlAttribute.currentData:
                    pdfcosImage[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
                    break;
            }

            return pdfcosImage;
        }

        /// <summary>
        /// Builds the image stream. The parameters shadow fields: lastTimer here is the
        /// compression, reasonCount the predictor, sessionList the photometric value and
        /// categoryList the directStream flag. this.lastTimer is still the deferred flag fixed in
        /// the constructor.
        /// </summary>
        private PDFCosStream DeleteBitmap(TiffCompression lastTimer, int reasonCount, ControlAttribute sessionList,
            bool categoryList)
        {
            PDFCosStream pdfcosStream = null;
            // Not deferred: a plain stream whose data is filled below from the strips in
            // CleanDrive. Deferred: an ActivityType over the source stream whose keywordsToken
            // event runs BatchBuildNode. Its second argument is true only when there is no extra
            // channel and directStream was requested.
            if (!this.lastTimer)
            {
                pdfcosStream = new PDFCosStream();
            }
            else
            {
                var imageStream = new ActivityType(this.handlerAvailable.PrintQueue,
                    this.uriCache == null && categoryList);
                imageStream.keywordsToken += this.BatchBuildNode;
                pdfcosStream = imageStream;
            }

            pdfcosStream[PDFNames.Subtype] = PDFNames.Image;
            pdfcosStream[PDFNames.Width] = new PDFCosNumber(this.BatchBuildVector);
            pdfcosStream[PDFNames.Height] = new PDFCosNumber(this.IncreaseMenu);
            // BitsPerComponent comes from the first bits-per-sample value. Without one, only
            // Group3Fax and Group4Fax are allowed, with 1 bit, and every other compression throws
            // TiffDecodeException.
            if (this.versionHandle != null)
            {
                pdfcosStream[PDFNames.BitsPerComponent] = new PDFCosNumber(this.versionHandle[0]);
            }
            else if (lastTimer == TiffCompression.Group3Fax || lastTimer == TiffCompression.Group4Fax)
            {
                pdfcosStream[PDFNames.BitsPerComponent] = new PDFCosNumber(1.0);
            }
            else
            {
                throw new TiffDecodeException(FileAttribute.DisablePackage(26884));
            }


            // alphaStream collects extra-channel bytes and exists only when an extra channel was
            // read. alphaStream2 collects the colour bytes of all strips before they are handed
            // on.
            PDFBlockStream alphaStream = null;
            if (this.uriCache != null) alphaStream = new PDFBlockStream();
            var alphaStream2 = new PDFBlockStream();
            switch (lastTimer)
            {
                case TiffCompression.Uncompressed:
                    // Uncompressed and not deferred: strips are concatenated in order, split
                    // through CheckMenuItem when an extra channel exists, then passed through
                    // Filter.ConnectForm. The FlateDecode filter is set in both modes, so deferred
                    // output is declared the same way.
                    if (!this.lastTimer)
                    {
                        if (this.uriCache != null)
                        {
                            var index = 0;
                            while (index < this.urlInitialized.Count)
                            {
                                this.CheckMenuItem(new MemoryStream(this.urlInitialized[index]), sessionList, alphaStream)
                                    .WriteTo(alphaStream2);
                                ++index;
                            }
                        }
                        else
                        {
                            var index = 0;
                            while (index < this.urlInitialized.Count)
                            {
                                alphaStream2.Write(this.urlInitialized[index], 0, this.urlInitialized[index].Length);
                                ++index;
                            }
                        }

                        // Rewinds before handing the stream on, since the writes left the position
                        // at its end.
                        alphaStream2.Position = 0L;
                        pdfcosStream.InternalStream =
                            Filter.ConnectForm(alphaStream2);
                    }

                    pdfcosStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    break;
                case TiffCompression.Zip:
                case TiffCompression.AdobeDeflate:
                    // Zip and AdobeDeflate strips go through Filter.ConnectTemplate one at a time,
                    // a step the Uncompressed case skips. They then take the same alpha split,
                    // concatenation and ConnectForm path.
                    if (!this.lastTimer)
                    {
                        var index = 0;
                        while (index < this.urlInitialized.Count)
                        {
                            var stream =
                                Filter.ConnectTemplate(new MemoryStream(this.urlInitialized[index]));
                            if (this.uriCache != null)
                                stream = this.CheckMenuItem(stream, sessionList, alphaStream);
                            stream.WriteTo(alphaStream2);
                            ++index;
                        }

                        alphaStream2.Position = 0L;
                        pdfcosStream.InternalStream =
                            Filter.ConnectForm(alphaStream2);
                    }

                    pdfcosStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    break;
                case TiffCompression.LZW:
                    // FlateDecode is set first and stays for deferred output and for multi-bit
                    // samples. The 1-bit branch below replaces it.
                    pdfcosStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    if (!this.lastTimer)
                    {
                        // These parameters drive Filter.ExtractPackage. Colors is the number of
                        // bits-per-sample values, Columns copies the width already set, and
                        // Predictor 2 matches the only predictor value that triggers this step.
                        var pdfcosDictionary = new PDFCosDictionary();
                        pdfcosDictionary[PDFNames.Colors] = new PDFCosNumber(this.versionHandle.Length);
                        pdfcosDictionary[PDFNames.BitsPerComponent] = new PDFCosNumber(this.versionHandle[0]);
                        pdfcosDictionary[PDFNames.Columns] = pdfcosStream[PDFNames.Width];
                        pdfcosDictionary[PDFNames.Predictor] = new PDFCosNumber(2.0);
                        var lzwFilter = new LzwFilter(null);
                        var index = 0;
                        while (index < this.urlInitialized.Count)
                        {
                            // ConnectForm(null, false) runs once per strip, before that strip is
                            // decoded by ViewRegistry from its own MemoryStream.
                            lzwFilter.ConnectForm(null, false);
                            var stream = lzwFilter.ViewRegistry(
                                new MemoryStream(this.urlInitialized[index]));
                            // With predictor 2, the decoded strip is run through
                            // Filter.ExtractPackage with the dictionary above into a fresh stream.
                            // The alpha split then works on that result.
                            if (reasonCount == 2)
                            {
                                var alphaStream3 = new PDFBlockStream();
                                Filter.ExtractPackage(stream, pdfcosDictionary, alphaStream3);
                                stream = alphaStream3;
                            }

                            if (this.uriCache != null)
                                stream = this.CheckMenuItem(stream, sessionList, alphaStream);
                            stream.WriteTo(alphaStream2);
                            ++index;
                        }

                        alphaStream2.Position = 0L;
                        // For 1-bit data, the concatenated bits are encoded with CcittEncoder,
                        // passing true as the last argument only when the photometric value is
                        // lastTimer. The filter becomes CCITTFaxDecode with K = -1 and BlackIs1
                        // false. Other depths go through Filter.ConnectForm under FlateDecode.
                        if (this.versionHandle[0] == 1U)
                        {
                            var ccittEncoder = new CcittEncoder(this.BatchBuildVector, this.IncreaseMenu,
                                alphaStream2, sessionList == ControlAttribute.lastTimer);
                            pdfcosStream.InternalStream = ccittEncoder.Encode();
                            var pdfcosDictionary2 = new PDFCosDictionary();
                            pdfcosDictionary2[PDFNames.Columns] = new PDFCosNumber(this.BatchBuildVector);
                            pdfcosDictionary2[PDFNames.K] = new PDFCosNumber(-1.0);
                            pdfcosDictionary2[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                            pdfcosStream[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                            pdfcosStream[PDFNames.DecodeParms] = pdfcosDictionary2;
                        }
                        else
                        {
                            pdfcosStream.InternalStream =
                                Filter.ConnectForm(alphaStream2);
                        }
                    }

                    break;
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                case TiffCompression.CCITT1D:
                {
                    var pdfcosDictionary2 = new PDFCosDictionary();
                    pdfcosDictionary2[PDFNames.Columns] = new PDFCosNumber(this.BatchBuildVector);
                    // K comes from the compression: Group3Fax gives 0, CCITT1D gives 1 and
                    // Group4Fax gives -1.
                    var kValue = lastTimer != TiffCompression.Group3Fax
                        ? lastTimer == TiffCompression.CCITT1D ? 1 : -1
                        : 0;
                    /*
                     K < 0: Pure two-dimensional encoding (Group 4) 
                     K = 0: Pure one-dimensional encoding (Group 3, 1-D)
                     K > 0: Mixed one- and two-dimensional encoding (Group 3 2-D)
                     */
                    pdfcosDictionary2[PDFNames.K] = new PDFCosNumber(kValue);
                    // BlackIs1 is true only for photometric lastTimer.
                    if (sessionList == ControlAttribute.lastTimer)
                        pdfcosDictionary2[PDFNames.BlackIs1] = new PDFCosBoolean(true);
                    else
                        pdfcosDictionary2[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                    if (!this.lastTimer)
                    {
                        // Group4Fax and CCITT1D strips go to VectorHelper as a whole list. Rows
                        // per strip defaults to 0, and the options value to 1, when their tags are
                        // missing.
                        if (lastTimer == TiffCompression.Group4Fax || lastTimer == TiffCompression.CCITT1D)
                        {
                            var rowsPerStrip = 0;
                            var encodingOption = 1;
                            if (this.currentData.ContainsKey(ToolbarEditor.namesLength))
                                rowsPerStrip = (int)this.currentData[ToolbarEditor.namesLength].PrintQueue;
                            if (this.currentData.ContainsKey(ToolbarEditor.currentSyncObject))
                                encodingOption = (int)this.currentData[ToolbarEditor.currentSyncObject].PrintQueue;
                            var vectorHelper = new VectorHelper(lastTimer, this.BatchBuildVector, this.IncreaseMenu,
                                rowsPerStrip, this.urlInitialized, encodingOption);
                            alphaStream2 = vectorHelper.FreeDisk();
                        }
                        else
                        {
                            // Group3Fax strips are decoded one by one by XmlFileScope under the
                            // same parameter dictionary, with SelectActivity called after each
                            // strip. Rows is added only for this step and removed afterwards by
                            // setting it to null, so it does not reach the output dictionary.
                            if (this.currentData.ContainsKey(ToolbarEditor.namesLength))
                                pdfcosDictionary2[PDFNames.Rows] =
                                    new PDFCosNumber(this.currentData[ToolbarEditor.namesLength].PrintQueue);
                            var xmlFileScope = new XmlFileScope(pdfcosDictionary2);
                            var index = 0;
                            while (index < this.urlInitialized.Count)
                            {
                                var alphaStream3 = new PDFBlockStream();
                                xmlFileScope.SaveProject(new PDFMemoryStream(this.urlInitialized[index]), alphaStream3);
                                alphaStream3.WriteTo(alphaStream2);
                                xmlFileScope.SelectActivity();
                                ++index;
                            }

                            pdfcosDictionary2[PDFNames.Rows] = null;
                        }

                        // Both branches leave the decoded bits in alphaStream2. That stream is
                        // rewound and re-encoded with CcittEncoder, passing false as the last
                        // argument whatever the photometric value.
                        alphaStream2.Position = 0L;
                        var ccittEncoder =
                            new CcittEncoder(this.BatchBuildVector, this.IncreaseMenu, alphaStream2, false);
                        pdfcosStream.InternalStream = ccittEncoder.Encode();
                    }

                    pdfcosStream[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                    // K is overwritten with -1 after the source strips were handled, so the output
                    // dictionary carries -1 whatever K was set above. For example, a Group3Fax
                    // file read with K = 0 ends with K = -1. In deferred mode the same dictionary
                    // is attached with no data set here.
                    pdfcosDictionary2[PDFNames.K] = new PDFCosNumber(-1.0);
                    pdfcosStream[PDFNames.DecodeParms] = pdfcosDictionary2;
                    break;
                }
                // JPEG compressions add nothing here: no Filter, no DecodeParms and, when not
                // deferred, no data.
                case TiffCompression.JPEG:
                case TiffCompression.JPEG2:
                    break;
            }

            // An SMask is attached when the split produced alpha bytes; CheckMenuItem empties the
            // alpha stream when every alpha value is 255. It is also attached when the stream is
            // deferred and an extra channel exists, since the alpha is then produced later by
            // RemoveToolbox.
            if (alphaStream != null && alphaStream.Length > 0L || this.lastTimer && this.uriCache != null)
            {
                PDFCosStream pdfcosStream2;
                if (this.lastTimer)
                {
                    // The deferred mask reads the same source stream through its own ActivityType,
                    // whose keywordsToken event runs RemoveToolbox.
                    var alphaStream4 = new ActivityType(this.handlerAvailable.PrintQueue, categoryList);
                    alphaStream4.keywordsToken += this.RemoveToolbox;
                    pdfcosStream2 = alphaStream4;
                }
                else
                {
                    pdfcosStream2 = new PDFCosStream();
                }

                pdfcosStream2[PDFNames.Width] = new PDFCosNumber(this.BatchBuildVector);
                pdfcosStream2[PDFNames.Height] = new PDFCosNumber(this.IncreaseMenu);
                // The mask is 8-bit DeviceGray with FlateDecode, one byte per pixel. That matches
                // the single extra byte per pixel that CheckMenuItem and RemoveToolbox pick out.
                pdfcosStream2[PDFNames.BitsPerComponent] = new PDFCosNumber(8.0);
                pdfcosStream2[PDFNames.Subtype] = PDFNames.Image;
                pdfcosStream2[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                pdfcosStream2[PDFNames.Filter] = PDFNames.FlateDecode;
                if (!this.lastTimer)
                    pdfcosStream2.InternalStream =
                        Filter.ConnectForm(alphaStream);
                pdfcosStream[PDFNames.SMask] = pdfcosStream2;
            }

            return pdfcosStream;
        }

        /// <summary>
        /// True when count lies between 0 and the source stream length. It rejects array sizes
        /// before allocation, so a count of 5,000,000 in a 10,000-byte file fails.
        /// </summary>
        private bool FitsStream(long count)
        {
            return count >= 0 && count <= this.handlerAvailable.PrintQueue.Length;
        }

        /// <summary>
        /// Checks that offset and length lie inside the stream. Once offset &lt;= size is known,
        /// comparing length with size - offset avoids adding offset and length. For example, offset
        /// 900 with length 200 in a 1000-byte stream fails.
        /// </summary>
        private bool FitsStream(long offset, long length)
        {
            var size = this.handlerAvailable.PrintQueue.Length;
            return offset >= 0 && length >= 0 && offset <= size && length <= size - offset;
        }

        /// <summary>
        /// Splits rows of interleaved samples, with one extra sample per pixel, into colour bytes
        /// (returned) and the extra byte (appended to the sessionList stream). The parameters
        /// shadow fields: lastTimer is the input and reasonCount the photometric value.
        /// </summary>
        private PDFBlockStream CheckMenuItem(Stream lastTimer, ControlAttribute reasonCount,
            Stream sessionList)
        {
            var pdfblockStream = new PDFBlockStream();
            var sourceLength = 0;
            var targetLength = 0;
            var batchBuildVector = this.BatchBuildVector;
            var hasAlpha = false;
            var colors = 0;
            // RGB has 3 colour samples, CMYK has 4 and the two gray values have 1. Any other
            // photometric value leaves colors at 0, giving empty buffers.
            if (reasonCount == ControlAttribute.sessionList)
                colors = 3;
            else if (reasonCount == ControlAttribute.currentData)
                colors = 4;
            else if (reasonCount == ControlAttribute.lastTimer || reasonCount == ControlAttribute.reasonCount)
                colors = 1;
            if (colors > 0)
            {
                // Works one row at a time. For width 100 and RGB, the source row is (3+1)*100 =
                // 400 bytes and the output row is 3*100 = 300 bytes.
                sourceLength = (colors + 1) * batchBuildVector;
                targetLength = colors * batchBuildVector;
            }

            var sourceArray = new byte[sourceLength];
            var destinationArray = new byte[targetLength];
            while (lastTimer.Read(sourceArray, 0, sourceArray.Length) > 0)
            {
                for (var index = 0; index < batchBuildVector; ++index)
                    Array.Copy(sourceArray, (colors + 1) * index, destinationArray, colors * index, colors);
                if (sessionList != null)
                    for (var index = 0; index < batchBuildVector; ++index)
                    {
                        sessionList.WriteByte(sourceArray[(colors + 1) * index + colors]);
                        // Any alpha byte other than 255 marks the mask as needed.
                        if (sourceArray[(colors + 1) * index + colors] != byte.MaxValue)
                            hasAlpha = true;
                    }

                pdfblockStream.Write(destinationArray, 0, destinationArray.Length);
            }

            // If every alpha byte was 255, the alpha stream is truncated to zero length, so
            // DeleteBitmap's length test leaves out the SMask for a fully opaque image.
            if (!hasAlpha)
                sessionList.SetLength(0L);
            return pdfblockStream;
        }

        /// <summary>
        /// Deferred writer for the main image, run from the keywordsToken event of the ActivityType
        /// built in DeleteBitmap. It reloads the strip arrays, reads each strip from the given
        /// source and pushes output to reasonCount.ExtractPackage; the long argument goes to its
        /// PrintContext at the start. Compression, photometric and predictor come from fields set
        /// by HideFunction.
        /// </summary>
        private void BatchBuildNode(Stream lastTimer, ResourceInfo reasonCount, long sessionList)
        {
            this.PrintContext();
            if (this.lastFilter == null)
                return;
            // Work buffers: 1 MB for raw reads, 1 MB for colour bytes with the alpha dropped, and
            // 5 MB in buffer3. A MemoryStream over a fixed array cannot grow, so each chunk's
            // output from imageRepository must fit in buffer3.
            var buffer = new byte[1048576];
            var buffer2 = new byte[1048576];
            var buffer3 = new byte[5242880];
            var memoryStream = new MemoryStream(buffer3);
            var imageRepository = new FunctionInfo(memoryStream, FunctionSerializer.lastTimer,
                ToolbarSite.urlInitialized);
            var count = 0;
            var bytesRead = 0;
            var compression = this.reasonCount;
            switch (compression)
            {
                case TiffCompression.Uncompressed:
                    // This pattern is shared by all non-fax cases: start the output, then for
                    // every chunk reset memoryStream to 0, feed the bytes to imageRepository, and
                    // pass the first memoryStream.Position bytes of buffer3 to EnableReference.
                    // The reset lets buffer3 be reused for every chunk.
                    reasonCount.ExtractPackage.PrintContext((int)sessionList, 0);
                    for (var index = 0; index < this.lastFilter.Length; ++index)
                    {
                        var position = lastTimer.Seek(this.lastFilter[index], SeekOrigin.Begin);
                        // StreamQueue limits reading to the strip's byte count, starting at the
                        // position just sought.
                        var memoryStream2 = new StreamQueue(lastTimer, this.captionSet[index]);
                        bytesRead = memoryStream2.Read(buffer, 0, buffer.Length);
                        while (bytesRead > 0)
                        {
                            if (this.uriCache != null)
                            {
                                count = 0;
                                // With an extra channel, each 4-byte group keeps its first three
                                // bytes, so R G B A R G B A becomes R G B R G B. The step of 4
                                // fixes this at three colour samples plus one extra.
                                for (var i = 0; i < bytesRead; i += 4)
                                {
                                    buffer2[count++] = buffer[i];
                                    buffer2[count++] = buffer[i + 1];
                                    buffer2[count++] = buffer[i + 2];
                                }

                                memoryStream.Position = 0L;
                                var written = imageRepository.ListPciture(buffer2, 0, count);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }
                            else
                            {
                                memoryStream.Position = 0L;
                                var written =
                                    imageRepository.ListPciture(buffer, 0, bytesRead);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }

                            bytesRead = memoryStream2.Read(buffer, 0, buffer.Length);
                        }
                    }

                    // After the last strip, LoadBookmark and CleanDrive flush what imageRepository
                    // still holds. The remaining bytes are written, and JoinDrive closes the
                    // output.
                    memoryStream.Position = 0L;
                    imageRepository.LoadBookmark();
                    imageRepository.CleanDrive();
                    reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                        reasonCount.ConnectForm);
                    reasonCount.ExtractPackage.JoinDrive(reasonCount.ConnectForm);
                    break;
                case TiffCompression.Zip:
                case TiffCompression.AdobeDeflate:
                {
                    byte[] decoded = null;
                    long decodedLength = 0;
                    // A second FunctionInfo, in FunctionSerializer.reasonCount mode, writes into
                    // the 8 MB ms. Its output is treated as the decoded pixel bytes, read straight
                    // from ms.Buffer up to ms.Position.
                    var ms = new PDFMemoryStream(8388608);
                    var imageRepository2 =
                        new FunctionInfo(ms, FunctionSerializer.reasonCount, ToolbarSite.urlInitialized);
                    reasonCount.ExtractPackage.PrintContext((int)sessionList, 0);
                    for (var index = 0; index < this.lastFilter.Length; ++index)
                    {
                        var position = lastTimer.Seek(this.lastFilter[index], SeekOrigin.Begin);
                        var memoryStream3 = new StreamQueue(lastTimer, this.captionSet[index]);
                        bytesRead = memoryStream3.Read(buffer, 0, buffer.Length);
                        while (bytesRead > 0)
                        {
                            ms.Position = 0L;
                            var decodedCount = imageRepository2.ListPciture(buffer, 0, bytesRead);
                            decoded = ms.Buffer;
                            decodedLength = ms.Position;
                            if (this.uriCache != null)
                            {
                                count = 0;
                                // Same 3-of-4 selection as the uncompressed case, but each extra
                                // byte is checked against decodedLength, since a decoded chunk
                                // need not end on a 4-byte boundary. For example, 10 bytes give 3
                                // + 3 + 2 = 8.
                                for (var j = 0; j < decodedLength; j += 4)
                                {
                                    buffer2[count++] = decoded[j];
                                    if (j + 1 < decodedLength)
                                        buffer2[count++] = decoded[j + 1];
                                    if (j + 2 < decodedLength)
                                        buffer2[count++] = decoded[j + 2];
                                }

                                memoryStream.Position = 0L;
                                var written = imageRepository.ListPciture(buffer2, 0, count);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }
                            else
                            {
                                memoryStream.Position = 0L;
                                var written =
                                    imageRepository.ListPciture(decoded, 0, (int)decodedLength);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }

                            bytesRead = memoryStream3.Read(buffer, 0, buffer.Length);
                        }

                        // At the end of each strip, imageRepository2 is flushed, and any bytes it
                        // then releases take the same selection and output path as a normal chunk.
                        ms.Position = 0L;
                        imageRepository2.LoadBookmark();
                        imageRepository2.CleanDrive();
                        decoded = ms.Buffer;
                        decodedLength = ms.Position;
                        if (decodedLength > 0L)
                        {
                            if (this.uriCache != null)
                            {
                                count = 0;
                                for (var j = 0; j < decodedLength; j += 4)
                                {
                                    buffer2[count++] = decoded[j];
                                    if (j + 1 < decodedLength)
                                        buffer2[count++] = decoded[j + 1];
                                    if (j + 2 < decodedLength)
                                        buffer2[count++] = decoded[j + 2];
                                }

                                memoryStream.Position = 0L;
                                imageRepository.ListPciture(buffer2, 0, count);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }
                            else
                            {
                                memoryStream.Position = 0L;
                                var written =
                                    imageRepository.ListPciture(decoded, 0, (int)decodedLength);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }
                        }
                    }

                    // Final flush of imageRepository and closing of the output, as in the
                    // uncompressed case.
                    memoryStream.Position = 0L;
                    imageRepository.LoadBookmark();
                    imageRepository.CleanDrive();
                    reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                        reasonCount.ConnectForm);
                    reasonCount.ExtractPackage.JoinDrive(reasonCount.ConnectForm);
                    break;
                }
                case TiffCompression.LZW:
                {
                    byte[] decoded = null;
                    long decodedLength = 0;
                    // ms2 wraps the raw read buffer, so each Decode reads the chunk just loaded
                    // into buffer. ms3 (8 MB) receives the decoded bytes.
                    var ms2 = new MemoryStream(buffer);
                    var ms3 = new PDFMemoryStream(8388608);
                    var lzwFilter = new LzwFilter(null, true);
                    var previous = new int[4];
                    var pixelIndex = 0;
                    var sampleIndex = 0;
                    var samplesPerPixel = 0;
                    var photometric = this.sessionList;
                    // Samples per pixel follow the photometric value: 1 for lastTimer, reasonCount
                    // and categoryList, 3 for sessionList and 4 for currentData, plus one when an
                    // extra channel exists.
                    switch (photometric)
                    {
                        case ControlAttribute.lastTimer:
                        case ControlAttribute.reasonCount:
                        case ControlAttribute.categoryList:
                            samplesPerPixel = 1;
                            break;
                        case ControlAttribute.sessionList:
                            samplesPerPixel = 3;
                            break;
                        case ControlAttribute.currentData:
                            samplesPerPixel = 4;
                            break;
                    }

                    if (this.uriCache != null)
                        ++samplesPerPixel;
                    var batchBuildVector = this.BatchBuildVector;
                    reasonCount.ExtractPackage.PrintContext((int)sessionList, 0);
                    for (var index = 0; index < this.lastFilter.Length; ++index)
                    {
                        // Predictor state, row position and the LZW decoder are reset at the start
                        // of every strip, since each strip begins on a new row.
                        previous[0] = (previous[1] = (previous[2] = (previous[3] = 0)));
                        pixelIndex = 0;
                        sampleIndex = 0;
                        lzwFilter.ConnectForm(null, true);
                        lzwFilter.BeginDecode();
                        var position = lastTimer.Seek(this.lastFilter[index], SeekOrigin.Begin);
                        var memoryStream4 = new StreamQueue(lastTimer, this.captionSet[index]);
                        bytesRead = memoryStream4.Read(buffer, 0, buffer.Length);
                        while (bytesRead > 0)
                        {
                            ms2.Position = 0L;
                            ms3.Position = 0L;
                            lzwFilter.ExtractPackage();
                            lzwFilter.Decode(ms2, ms3);
                            decoded = ms3.Buffer;
                            decodedLength = ms3.Position;
                            // Predictor 2 undoes horizontal differencing: each byte adds the last
                            // value of the same sample slot, modulo 256. For RGB, bytes 10 5 0 2 1
                            // 1 become 10 5 0 12 6 1. After width * samplesPerPixel bytes (one
                            // row), the running values reset to zero. pixelIndex carries over
                            // between chunks, so a row split across reads still resets at the
                            // right byte.
                            if (this.categoryList == 2)
                                for (var k = 0; k < decodedLength; ++k)
                                {
                                    sampleIndex = k % samplesPerPixel;
                                    decoded[k] = (byte)((decoded[k] + previous[sampleIndex]) % 256);
                                    previous[sampleIndex] = decoded[k];
                                    ++pixelIndex;
                                    pixelIndex %= batchBuildVector * samplesPerPixel;
                                    if (pixelIndex == 0)
                                    {
                                        previous[0] = (previous[1] = (previous[2] = (previous[3] = 0)));
                                        pixelIndex = 0;
                                        sampleIndex = 0;
                                    }
                                }

                            // Extra-channel selection and output then follow the Zip case.
                            if (this.uriCache != null)
                            {
                                count = 0;
                                for (var l = 0; l < decodedLength; l += 4)
                                {
                                    buffer2[count++] = decoded[l];
                                    if (l + 1 < decodedLength)
                                        buffer2[count++] = decoded[l + 1];
                                    if (l + 2 < decodedLength)
                                        buffer2[count++] = decoded[l + 2];
                                }

                                memoryStream.Position = 0L;
                                var written = imageRepository.ListPciture(buffer2, 0, count);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }
                            else
                            {
                                memoryStream.Position = 0L;
                                var written = imageRepository.ListPciture(decoded, 0, (int)decodedLength);
                                reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                    reasonCount.ConnectForm);
                            }

                            bytesRead = memoryStream4.Read(buffer, 0, buffer.Length);
                        }
                    }

                    memoryStream.Position = 0L;
                    imageRepository.LoadBookmark();
                    imageRepository.CleanDrive();
                    reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                        reasonCount.ConnectForm);
                    reasonCount.ExtractPackage.JoinDrive(reasonCount.ConnectForm);
                    break;
                }
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                case TiffCompression.CCITT1D:
                {
                    // Fax strips are not streamed chunk by chunk. Each whole strip is decoded by
                    // XmlFileScope, with K chosen as in DeleteBitmap (CCITT1D 1, Group3Fax 0,
                    // otherwise -1) and BlackIs1 false, and all decoded bits are gathered in
                    // alphaStream2.
                    var pdfcosDictionary = new PDFCosDictionary();
                    pdfcosDictionary[PDFNames.Columns] = new PDFCosNumber(this.BatchBuildVector);
                    var kValue = this.reasonCount != TiffCompression.CCITT1D ? this.reasonCount == TiffCompression.Group3Fax ? 0 : -1 : 1;
                    /*
                    K < 0: Pure two-dimensional encoding (Group 4) 
                    K = 0: Pure one-dimensional encoding (Group 3, 1-D)
                    K > 0: Mixed one- and two-dimensional encoding (Group 3 2-D)
                    */
                    pdfcosDictionary[PDFNames.K] = new PDFCosNumber(kValue);
                    pdfcosDictionary[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                    var alphaStream2 = new PDFBlockStream();
                    var alphaStream3 = new PDFBlockStream();
                    var imageByte = new XmlFileScope(pdfcosDictionary);
                    for (var index = 0; index < this.lastFilter.Length; ++index)
                    {
                        var position = lastTimer.Seek(this.lastFilter[index], SeekOrigin.Begin);
                        var memoryStream3 = new StreamQueue(lastTimer, this.captionSet[index]);
                        imageByte.SaveProject(memoryStream3).WriteTo(alphaStream2);
                    }

                    alphaStream2.Position = 0L;
                    // The gathered bits are re-encoded with CcittEncoder, passing true only for
                    // photometric lastTimer. They then pass through ExtractPackage.TestDevice with
                    // the long argument and are written to reasonCount.ConnectForm in one go; this
                    // case calls neither ExtractPackage.PrintContext nor JoinDrive.
                    var ccittEncoder = new CcittEncoder(this.BatchBuildVector, this.IncreaseMenu,
                        alphaStream2, this.sessionList == ControlAttribute.lastTimer);
                    alphaStream2 = (PDFBlockStream)ccittEncoder.Encode();
                    alphaStream2 =
                        (PDFBlockStream)reasonCount.ExtractPackage.TestDevice(alphaStream2,
                            (int)sessionList, 0);
                    alphaStream2.WriteTo(reasonCount.ConnectForm);
                    break;
                }
                // JPEG sources write nothing to the output here.
                case TiffCompression.JPEG:
                case TiffCompression.JPEG2:
                    break;
            }
        }

        /// <summary>
        /// Deferred writer for the SMask, run from the mask ActivityType's keywordsToken event. It
        /// reuses strip arrays already loaded by BatchBuildNode and loads them only when lastFilter
        /// is null. It then writes one byte per pixel, the fourth byte of each 4-byte group,
        /// through the same output steps.
        /// </summary>
        private void RemoveToolbox(Stream lastTimer, ResourceInfo reasonCount, long sessionList)
        {
            if (this.lastFilter == null)
                this.PrintContext();
            if (this.lastFilter == null)
                return;
            var buffer = new byte[1048576];
            var buffer2 = new byte[1048576];
            var count = 0;
            // buffer3 holds only 90,000 bytes, and a MemoryStream over a fixed array cannot grow,
            // so each chunk's output from imageRepository must fit in that space.
            var buffer3 = new byte[90000];
            var memoryStream = new MemoryStream(buffer3);
            var imageRepository = new FunctionInfo(memoryStream, FunctionSerializer.lastTimer,
                ToolbarSite.urlInitialized);
            var bytesRead = 0;
            var compression = this.reasonCount;
            switch (compression)
            {
                case TiffCompression.Uncompressed:
                    reasonCount.ExtractPackage.PrintContext((int)sessionList, 0);
                    for (var index = 0; index < this.lastFilter.Length; ++index)
                    {
                        var position = lastTimer.Seek(this.lastFilter[index], SeekOrigin.Begin);
                        var memoryStream2 = new StreamQueue(lastTimer, this.captionSet[index]);
                        bytesRead = memoryStream2.Read(buffer, 0, buffer.Length);
                        while (bytesRead > 0)
                        {
                            count = 0;
                            // Keeps only the byte at i + 3 of each group, so from R G B A R G B A
                            // only the two A bytes remain.
                            for (var i = 0; i < bytesRead; i += 4)
                                buffer2[count++] = buffer[i + 3];
                            memoryStream.Position = 0L;
                            var written = imageRepository.ListPciture(buffer2, 0, count);
                            reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                reasonCount.ConnectForm);
                            bytesRead = memoryStream2.Read(buffer, 0, buffer.Length);
                        }
                    }

                    memoryStream.Position = 0L;
                    imageRepository.LoadBookmark();
                    imageRepository.CleanDrive();
                    reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                        reasonCount.ConnectForm);
                    reasonCount.ExtractPackage.JoinDrive(reasonCount.ConnectForm);
                    break;
                case TiffCompression.Zip:
                case TiffCompression.AdobeDeflate:
                {
                    byte[] decoded = null;
                    long decodedLength = 0;
                    var ms = new PDFMemoryStream(8388608);
                    var imageRepository2 =
                        new FunctionInfo(ms, FunctionSerializer.reasonCount, ToolbarSite.urlInitialized);
                    reasonCount.ExtractPackage.PrintContext((int)sessionList, 0);
                    for (var index = 0; index < this.lastFilter.Length; ++index)
                    {
                        var position = lastTimer.Seek(this.lastFilter[index], SeekOrigin.Begin);
                        var memoryStream3 = new StreamQueue(lastTimer, this.captionSet[index]);
                        bytesRead = memoryStream3.Read(buffer, 0, buffer.Length);
                        while (bytesRead > 0)
                        {
                            ms.Position = 0L;
                            var decodedCount = imageRepository2.ListPciture(buffer, 0, bytesRead);
                            decoded = ms.Buffer;
                            decodedLength = ms.Position;
                            count = 0;
                            // The j + 3 check drops a trailing group with fewer than four bytes.
                            // For example, 10 decoded bytes give two alpha bytes, from positions 3
                            // and 7.
                            for (var j = 0; j < decodedLength; j += 4)
                                if (j + 3 < decodedLength)
                                    buffer2[count++] = decoded[j + 3];
                            memoryStream.Position = 0L;
                            var written = imageRepository.ListPciture(buffer2, 0, count);
                            reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                reasonCount.ConnectForm);
                            bytesRead = memoryStream3.Read(buffer, 0, buffer.Length);
                        }

                        // Per-strip flush of the decoder, with its tail bytes taking the same
                        // alpha selection.
                        ms.Position = 0L;
                        imageRepository2.LoadBookmark();
                        imageRepository2.CleanDrive();
                        decoded = ms.Buffer;
                        decodedLength = ms.Position;
                        if (decodedLength > 0L)
                        {
                            count = 0;
                            for (var j = 0; j < decodedLength; j += 4)
                                if (j + 3 < decodedLength)
                                    buffer2[count++] = decoded[j + 3];
                            memoryStream.Position = 0L;
                            imageRepository.ListPciture(buffer2, 0, count);
                            reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                reasonCount.ConnectForm);
                        }
                    }

                    memoryStream.Position = 0L;
                    imageRepository.LoadBookmark();
                    imageRepository.CleanDrive();
                    reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                        reasonCount.ConnectForm);
                    reasonCount.ExtractPackage.JoinDrive(reasonCount.ConnectForm);
                    break;
                }
                case TiffCompression.LZW:
                {
                    byte[] decoded = null;
                    long decodedLength = 0;
                    var ms2 = new MemoryStream(buffer);
                    var ms3 = new PDFMemoryStream(8388608);
                    var lzwFilter = new LzwFilter(null, true);
                    var previous = new int[4];
                    var pixelIndex = 0;
                    var sampleIndex = 0;
                    // Samples per pixel are fixed at 3, plus one with an extra channel, whatever
                    // the photometric value.
                    var samplesPerPixel = 3;
                    if (this.uriCache != null)
                        ++samplesPerPixel;
                    var batchBuildVector = this.BatchBuildVector;
                    reasonCount.ExtractPackage.PrintContext((int)sessionList, 0);
                    for (var index = 0; index < this.lastFilter.Length; ++index)
                    {
                        previous[0] = (previous[1] = (previous[2] = (previous[3] = 0)));
                        pixelIndex = 0;
                        sampleIndex = 0;
                        lzwFilter.ConnectForm(null, true);
                        lzwFilter.BeginDecode();
                        var position = lastTimer.Seek(this.lastFilter[index], SeekOrigin.Begin);
                        var memoryStream3 = new StreamQueue(lastTimer, this.captionSet[index]);
                        bytesRead = memoryStream3.Read(buffer, 0, buffer.Length);
                        while (bytesRead > 0)
                        {
                            ms2.Position = 0L;
                            ms3.Position = 0L;
                            lzwFilter.Decode(ms2, ms3);
                            decoded = ms3.Buffer;
                            decodedLength = ms3.Position;
                            // Same predictor-2 reversal as in BatchBuildNode. It runs before the
                            // alpha bytes are picked because the differencing spans every sample
                            // slot, alpha included.
                            if (this.categoryList == 2)
                                for (var k = 0; k < decodedLength; ++k)
                                {
                                    sampleIndex = k % samplesPerPixel;
                                    decoded[k] = (byte)((decoded[k] + previous[sampleIndex]) % 256);
                                    previous[sampleIndex] = decoded[k];
                                    ++pixelIndex;
                                    pixelIndex %= batchBuildVector * samplesPerPixel;
                                    if (pixelIndex == 0)
                                    {
                                        previous[0] = (previous[1] = (previous[2] = (previous[3] = 0)));
                                        pixelIndex = 0;
                                        sampleIndex = 0;
                                    }
                                }

                            count = 0;
                            for (var l = 0; l < decodedLength; l += 4)
                                if (l + 3 < decodedLength)
                                    buffer2[count++] = decoded[l + 3];
                            memoryStream.Position = 0L;
                            var written = imageRepository.ListPciture(buffer2, 0, count);
                            reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                                reasonCount.ConnectForm);
                            bytesRead = memoryStream3.Read(buffer, 0, buffer.Length);
                        }
                    }

                    // Final flush and close, as in BatchBuildNode. Fax and JPEG compressions have
                    // no case in this switch, so nothing is written to the mask output for them.
                    memoryStream.Position = 0L;
                    imageRepository.LoadBookmark();
                    imageRepository.CleanDrive();
                    reasonCount.ExtractPackage.EnableReference(buffer3, 0, (int)memoryStream.Position,
                        reasonCount.ConnectForm);
                    reasonCount.ExtractPackage.JoinDrive(reasonCount.ConnectForm);
                    break;
                }
            }
        }
    }
}
