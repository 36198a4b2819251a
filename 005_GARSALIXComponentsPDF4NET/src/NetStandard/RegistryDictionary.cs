/*
 * Turns one image frame into a PDF image stream with Subtype, Width, Height, BitsPerComponent,
 * Filter, ColorSpace and, when there is an extra channel, an SMask; the frame is described by
 * entries in filterMap keyed by NetworkService. Callers fill filterMap through ChangeMemory and
 * then run the loaders (TestTextFile, EnableFunction, CleanConnection, DeployAction), which read
 * offset tables, sample sizes, the extra-channel marker and the palette from the EndianReader's
 * stream into fields. CloseNode then reads those fields, so the loaders must run before it. In
 * eager mode the strips are decoded, split and re-encoded in memory. In deferred mode
 * DatabaseQueue objects are returned, and their addressInitialized event runs AddConnection or
 * CopyCondition to stream the same conversion into a supplied output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;


namespace GARSALIX.Components.PDF4NET.NetStandard
{
  
    /// <summary>
    /// Holds the state for a single frame. The lists only grow and CloseNode overwrites the scalar
    /// fields, so running a loader twice on one instance appends its strips a second time.
    /// </summary>
    internal class RegistryDictionary
    {
        /// <summary>
        /// True selects deferred mode. RemoveMenu then builds DatabaseQueue objects and leaves the
        /// stream contents to AddConnection and CopyCondition instead of filling InternalStream.
        /// </summary>
        private bool activeManager;
        /// <summary>
        /// Compression recorded by CloseNode, Uncompressed when the entry is absent. AddConnection
        /// and CopyCondition switch on this field rather than on a parameter.
        /// </summary>
        private TiffCompression parentSyncObject;
        /// <summary>
        /// Colour model from the required entry. It chooses the ColorSpace in CloseNode, the
        /// channel count in SortCommand and the LZW branch of AddConnection, and the fax polarity
        /// flag.
        /// </summary>
        private ImageConverter currentHandler;
        /// <summary>
        /// Predictor value recorded by CloseNode, 1 when absent; only the value 2 matters, turning
        /// on the differencing undo in the deferred LZW paths.
        /// </summary>
        private int variableInstance;
        /// <summary>
        /// Reader over the frame's stream. Every loader and handler moves its BaseStream position
        /// with Seek, so two of them must not run interleaved.
        /// </summary>
        private EndianReader parentUri;
        /// <summary>
        /// Entries read through PackageStack. UncheckForm is used as the value itself when
        /// ConnectQueue is 1 and as a stream offset to ConnectQueue elements otherwise; ClearEditor
        /// chooses the element width.
        /// </summary>
        private Dictionary<NetworkService, PackageStack> filterMap;
        /// <summary>
        /// Strip offsets filled by BuildWindow. Null means there is no usable table; when it is
        /// non-null, lastCaption has the same length.
        /// </summary>
        private uint[] valuesPosition;
        /// <summary>
        /// Strip byte counts paired index by index with valuesPosition.
        /// </summary>
        private uint[] lastCaption;
        /// <summary>
        /// Raw strip bytes loaded by CloseComponent in table order; eager RemoveMenu reads only
        /// this list.
        /// </summary>
        private List<byte[]> addressInitialized;
        /// <summary>
        /// Chunks loaded by DisposeReference; exposed through CleanProject and not read by
        /// RemoveMenu.
        /// </summary>
        private List<byte[]> generatorHeader;
        /// <summary>
        /// Palette as interleaved 8-bit RGB triples from DeployAction; a non-null value makes
        /// CloseNode emit an Indexed colour space for the palette colour model.
        /// </summary>
        private byte[] fontSet;
        /// <summary>
        /// Per-sample sizes from EnableFunction. RemoveMenu uses reason[0] as BitsPerComponent and
        /// reason.Length as the Colors count for the LZW predictor parameters.
        /// </summary>
        private uint[] reason;
        /// <summary>
        /// Set by CleanConnection; only its non-null state is tested. Non-null means every pixel
        /// carries one extra trailing sample, which is split off into the SMask.
        /// </summary>
        private uint[] containerToken;
        /// <summary>
        /// Set by SortCommand when any extra-channel byte is not 255; RemoveMenu resets it before
        /// splitting and drops the mask when it stays false.
        /// </summary>
        private bool maskTransparent;

        /// <summary>
        /// The parameter names do not match the fields they fill: the parameter activeManager is
        /// the reader, stored in parentUri, and the bool parentSyncObject becomes the deferred-mode
        /// flag activeManager. The map and both lists start empty.
        /// </summary>
        internal RegistryDictionary(EndianReader activeManager, bool parentSyncObject)
        {
            this.parentUri = activeManager;
            this.activeManager = parentSyncObject;
            filterMap = new Dictionary<NetworkService, PackageStack>();
            addressInitialized = new List<byte[]>();
            generatorHeader = new List<byte[]>();
        }

        /// <summary>
        /// The only route by which entries reach filterMap; nothing in this class adds to it, so
        /// every lookup below sees what the caller stored here.
        /// </summary>
        internal Dictionary<NetworkService, PackageStack> ChangeMemory
        {
            get { return filterMap; }
        }

        /// <summary>
        /// Strips from CloseComponent. After a failed bounds check or a short read, it holds only
        /// the strips that came before.
        /// </summary>
        internal List<byte[]> UnregisterDisk
        {
            get { return addressInitialized; }
        }

        internal List<byte[]> CleanProject
        {
            get { return generatorHeader; }
        }

        /// <summary>
        /// Palette storage. A caller can set it directly instead of calling DeployAction; CloseNode
        /// takes fontSet.Length / 3 - 1 as the highest index.
        /// </summary>
        internal byte[] FindTreeNode
        {
            get { return fontSet; }
            set { fontSet = value; }
        }

        /// <summary>
        /// Lets a caller supply or replace the per-sample sizes. RemoveMenu throws for non-fax
        /// compression when this is still null.
        /// </summary>
        internal uint[] IncreaseDirectory
        {
            get { return reason; }
            set { reason = value; }
        }

        /// <summary>
        /// Lets a caller set the extra-channel marker. Only whether it is null affects RemoveMenu,
        /// AddConnection and CopyCondition.
        /// </summary>
        internal uint[] InsertQueue
        {
            get { return containerToken; }
            set { containerToken = value; }
        }

        /// <summary>
        /// Width from the entry's UncheckForm, or -1 when the entry is absent. RemoveMenu writes it
        /// into Width and Columns, and SortCommand and the LZW predictor use it as the number of
        /// pixels in a row.
        /// </summary>
        internal int SaveEditor
        {
            get
            {
                int result = -1;
                if (filterMap.ContainsKey(NetworkService.currentHandler))
                {
                    result = (int)filterMap[NetworkService.currentHandler].UncheckForm;
                }
                return result;
            }
        }

        /// <summary>
        /// Height, read the same way and -1 when absent; RemoveMenu and the CcittEncoder calls use
        /// it.
        /// </summary>
        internal int DisableLine
        {
            get
            {
                int result = -1;
                if (filterMap.ContainsKey(NetworkService.variableInstance))
                {
                    result = (int)filterMap[NetworkService.variableInstance].UncheckForm;
                }
                return result;
            }
        }

        /// <summary>
        /// Unlike the integer properties, this defaults to 0 rather than -1, and it reads
        /// AddProcess through an Int32 cast instead of UncheckForm.
        /// </summary>
        internal double RemoveCondition
        {
            get
            {
                double result = 0;
                if (filterMap.ContainsKey(NetworkService.lastSession))
                {
                    result = (Int32)filterMap[NetworkService.lastSession].AddProcess;
                }
                return result;
            }
        }

        /// <summary>
        /// Same pattern as RemoveCondition, for the namesLength entry.
        /// </summary>
        internal double SplitSymbol
        {
            get
            {
                double result = 0;
                if (filterMap.ContainsKey(NetworkService.namesLength))
                {
                    result = (Int32)filterMap[NetworkService.namesLength].AddProcess;
                }
                return result;
            }
        }

        /// <summary>
        /// UncheckForm of the nameCount entry, or -1 when absent.
        /// </summary>
        internal int RegisterMethod
        {
            get
            {
                int result = -1;
                if (filterMap.ContainsKey(NetworkService.nameCount))
                {
                    result = (int)filterMap[NetworkService.nameCount].UncheckForm;
                }
                return result;
            }
        }

        /// <summary>
        /// UncheckForm of the rootContainer entry, or -1 when absent.
        /// </summary>
        internal int DisposeVector
        {
            get
            {
                int result = -1;
                if (filterMap.ContainsKey(NetworkService.rootContainer))
                {
                    result = (int)filterMap[NetworkService.rootContainer].UncheckForm;
                }
                return result;
            }
        }

        /// <summary>
        /// The colorDisposed/dataLength pair wins. When both are present only DisposeReference
        /// runs, filling generatorHeader, and it returns early. Only when that pair is incomplete
        /// is the keywordsAvailable/userDataDisposed pair tried, which fills addressInitialized. So
        /// a frame with both pairs leaves addressInitialized empty, and eager RemoveMenu then finds
        /// no strips.
        /// </summary>
        internal void TestTextFile()
        {
            if (filterMap.ContainsKey(NetworkService.colorDisposed))
            {
                if (filterMap.ContainsKey(NetworkService.dataLength))
                {
                    DisposeReference();
                    return;
                }
            }
            if (filterMap.ContainsKey(NetworkService.keywordsAvailable))
            {
                if (filterMap.ContainsKey(NetworkService.userDataDisposed))
                {
                    CloseComponent();
                }
            }
        }

        /// <summary>
        /// Reads an offset array and a matching length array, then copies each addressed chunk from
        /// the stream into generatorHeader. Every failure returns quietly without throwing.
        /// </summary>
        internal void DisposeReference()
        {
            if (filterMap.ContainsKey(NetworkService.colorDisposed))
            {
                if (filterMap.ContainsKey(NetworkService.dataLength))
                {
                    PackageStack texts1 = filterMap[NetworkService.colorDisposed];
                    // A count of 1 means the single offset is inline and no table is read.
                    // Otherwise the ConnectQueue bytes starting at UncheckForm must lie inside the
                    // stream.
                    if (texts1.ConnectQueue != 1 && !IsWithinStream(texts1.UncheckForm, texts1.ConnectQueue))
                    {
                        return;
                    }
                    uint[] barcodeImages = new uint[texts1.ConnectQueue];
                    if (barcodeImages.Length == 1)
                    {
                        barcodeImages[0] = texts1.UncheckForm;
                    }
                    else
                    {
                        parentUri.BaseStream.Seek(texts1.UncheckForm, SeekOrigin.Begin);
                        for (int i = 0; i < barcodeImages.Length; i++)
                        {
                            // Elements are 32-bit when ClearEditor is ServerService.currentHandler
                            // and 16-bit otherwise. For example, a count of 3 with 16-bit elements
                            // reads 6 bytes starting at UncheckForm.
                            if (texts1.ClearEditor == ServerService.currentHandler)
                            {
                                barcodeImages[i] = parentUri.ReadUInt32();
                            }
                            else
                            {
                                barcodeImages[i] = parentUri.ReadUInt16();
                            }
                        }
                    }
                    // The length table follows the same inline-or-table rule as the offset table.
                    PackageStack texts2 = filterMap[NetworkService.dataLength];
                    if (texts2.ConnectQueue != 1 && !IsWithinStream(texts2.UncheckForm, texts2.ConnectQueue))
                    {
                        return;
                    }
                    uint[] stairsHeights = new uint[texts2.ConnectQueue];
                    if (stairsHeights.Length == 1)
                    {
                        stairsHeights[0] = texts2.UncheckForm;
                    }
                    else
                    {
                        parentUri.BaseStream.Seek(texts2.UncheckForm, SeekOrigin.Begin);
                        for (int i = 0; i < stairsHeights.Length; i++)
                        {
                            if (texts2.ClearEditor == ServerService.currentHandler)
                            {
                                stairsHeights[i] = parentUri.ReadUInt32();
                            }
                            else
                            {
                                stairsHeights[i] = parentUri.ReadUInt16();
                            }
                        }
                    }
                    // When the counts differ, the whole load is abandoned before any chunk is
                    // added.
                    if (stairsHeights.Length != barcodeImages.Length)
                    {
                        return;
                    }
                    for (int j = 0; j < barcodeImages.Length; j++)
                    {
                        // The first chunk that fails the bounds check or reads short ends the
                        // loop; chunks already added stay in generatorHeader.
                        if (!IsWithinStream(barcodeImages[j], stairsHeights[j]))
                        {
                            return;
                        }
                        // The cast to int fits because IsWithinStream rejects lengths above
                        // int.MaxValue.
                        byte[] Button = new byte[(int)stairsHeights[j]];
                        parentUri.BaseStream.Seek(barcodeImages[j], SeekOrigin.Begin);
                        if (parentUri.BaseStream.Read(Button, 0, Button.Length) != Button.Length)
                        {
                            return;
                        }
                        generatorHeader.Add(Button);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the strip offset and length tables into valuesPosition and lastCaption, using the
        /// same inline-or-table rule and element widths as DisposeReference. Any failure leaves
        /// valuesPosition null. CloseComponent and AddConnection rebuild the tables on every call;
        /// CopyCondition rebuilds them only while valuesPosition is null.
        /// </summary>
        private void BuildWindow()
        {
            if (filterMap.ContainsKey(NetworkService.keywordsAvailable))
            {
                if (filterMap.ContainsKey(NetworkService.userDataDisposed))
                {
                    PackageStack texts1 = filterMap[NetworkService.keywordsAvailable];
                    if (texts1.ConnectQueue != 1 && !IsWithinStream(texts1.UncheckForm, texts1.ConnectQueue))
                    {
                        valuesPosition = null;
                        return;
                    }
                    valuesPosition = new uint[texts1.ConnectQueue];
                    if (valuesPosition.Length == 1)
                    {
                        valuesPosition[0] = texts1.UncheckForm;
                    }
                    else
                    {
                        parentUri.BaseStream.Seek(texts1.UncheckForm, SeekOrigin.Begin);
                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            if (texts1.ClearEditor == ServerService.currentHandler)
                            {
                                valuesPosition[i] = parentUri.ReadUInt32();
                            }
                            else
                            {
                                valuesPosition[i] = parentUri.ReadUInt16();
                            }
                        }
                    }
                    PackageStack texts2 = filterMap[NetworkService.userDataDisposed];
                    if (texts2.ConnectQueue != 1 && !IsWithinStream(texts2.UncheckForm, texts2.ConnectQueue))
                    {
                        // valuesPosition is what every caller tests, so it is nulled even though
                        // it was the lastCaption table that failed here.
                        valuesPosition = null;
                        return;
                    }
                    lastCaption = new uint[texts2.ConnectQueue];
                    if (lastCaption.Length == 1)
                    {
                        lastCaption[0] = texts2.UncheckForm;
                    }
                    else
                    {
                        parentUri.BaseStream.Seek(texts2.UncheckForm, SeekOrigin.Begin);
                        for (int i = 0; i < lastCaption.Length; i++)
                        {
                            if (texts2.ClearEditor == ServerService.currentHandler)
                            {
                                lastCaption[i] = parentUri.ReadUInt32();
                            }
                            else
                            {
                                lastCaption[i] = parentUri.ReadUInt16();
                            }
                        }
                    }
                    // Offset and length counts must match; otherwise the pair is treated as
                    // missing.
                    if (lastCaption.Length != valuesPosition.Length)
                    {
                        valuesPosition = null;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the strips into addressInitialized through BuildWindow. It stops at the first
        /// strip that is out of bounds or reads short, keeping the strips already loaded.
        /// </summary>
        private void CloseComponent()
        {
            BuildWindow();
            if (valuesPosition != null)
            {
                for (int i = 0; i < valuesPosition.Length; i++)
                {
                    if (!IsWithinStream(valuesPosition[i], lastCaption[i]))
                    {
                        return;
                    }
                    // The cast to int fits for the same reason as in DisposeReference:
                    // IsWithinStream has already capped the length at int.MaxValue.
                    byte[] Button = new byte[(int)lastCaption[i]];
                    parentUri.BaseStream.Seek(valuesPosition[i], SeekOrigin.Begin);
                    if (parentUri.BaseStream.Read(Button, 0, Button.Length) != Button.Length)
                    {
                        return;
                    }
                    addressInitialized.Add(Button);
                }
            }
        }

        /// <summary>
        /// Tests whether length bytes starting at offset lie inside the stream. Example: for a
        /// stream of 1000 bytes, offset 900 with length 100 passes, length 101 fails, and offset
        /// 1000 with length 0 passes. Comparing against size - offset keeps offset + length from
        /// overflowing, and the int.MaxValue cap keeps the callers' (int) casts valid.
        /// </summary>
        private bool IsWithinStream(long offset, long length)
        {
            long size = parentUri.BaseStream.Length;
            return offset >= 0 && length >= 0 && length <= int.MaxValue &&
                offset <= size && length <= size - offset;
        }

        /// <summary>
        /// Reads the palette as three consecutive planes, each holding ConnectQueue / 3 sixteen-bit
        /// values with the high byte first. It interleaves them into fontSet so that triple j is
        /// (plane0[j], plane1[j], plane2[j]).
        /// </summary>
        internal void DeployAction()
        {
            if (filterMap.ContainsKey(NetworkService.valuesToken))
            {
                PackageStack texts1 = filterMap[NetworkService.valuesToken];
                if (!IsWithinStream(texts1.UncheckForm, texts1.ConnectQueue))
                {
                    return;
                }
                fontSet = new byte[texts1.ConnectQueue];
                // Example: ConnectQueue 768 gives 256 entries per plane. fontSet has length
                // ConnectQueue itself, so any remainder after dividing by 3 stays zero.
                int stairsHeights = texts1.ConnectQueue / 3;
                parentUri.BaseStream.Seek(texts1.UncheckForm, SeekOrigin.Begin);
                byte[] MenuServer = new byte[2];
                for (int j = 0; j < stairsHeights; j++)
                {
                    parentUri.BaseStream.Read(MenuServer, 0, MenuServer.Length);
                    // Values above 255 are scaled from 0–65535 to 0–255 with rounding; values up
                    // to 255 are kept unchanged. Examples: 65535 gives 255; 32768 gives 255 ×
                    // 32768 / 65535 + 0.5 ≈ 128.002, which becomes 128; 200 stays 200.
                    int temp = 256 * MenuServer[0] + MenuServer[1];
                    fontSet[3 * j] = (temp > 255 ? (byte)((255.0 * temp / 65535.0) + 0.5) : (byte)temp);
                }
                // The second plane continues from where the first loop left the stream position
                // and fills offset 3j + 1.
                for (int j = 0; j < stairsHeights; j++)
                {
                    int num = parentUri.BaseStream.Read(MenuServer, 0, MenuServer.Length);
                    int temp = 256 * MenuServer[0] + MenuServer[1];
                    fontSet[(3 * j) + 1] = (temp > 255 ? (byte)((255.0 * temp / 65535.0) + 0.5) : (byte)temp);
                }
                // The third plane follows directly and fills offset 3j + 2.
                for (int j = 0; j < stairsHeights; j++)
                {
                    int num = parentUri.BaseStream.Read(MenuServer, 0, MenuServer.Length);
                    int temp = 256 * MenuServer[0] + MenuServer[1];
                    fontSet[(3 * j) + 2] = (temp > 255 ? (byte)((255.0 * temp / 65535.0) + 0.5) : (byte)temp);
                }
            }
        }

        /// <summary>
        /// Loads the per-sample sizes into reason, with a single value taken inline. The width test
        /// is not the one used for the offset tables: elements are 16-bit when ClearEditor is
        /// ServerService.parentSyncObject and 32-bit otherwise. Example: an entry holding {8, 8, 8}
        /// gives BitsPerComponent 8 and Colors 3 in RemoveMenu.
        /// </summary>
        internal void EnableFunction()
        {
            if (filterMap.ContainsKey(NetworkService.parentUri))
            {
                PackageStack texts1 = filterMap[NetworkService.parentUri];
                if (texts1.ConnectQueue == 1)
                {
                    reason = new uint[1];
                    reason[0] = texts1.UncheckForm;
                    return;
                }
                parentUri.BaseStream.Seek(texts1.UncheckForm, SeekOrigin.Begin);
                // When the check fails, reason keeps whatever value it had before.
                if (!IsWithinStream(texts1.UncheckForm, texts1.ConnectQueue))
                {
                    return;
                }
                reason = new uint[texts1.ConnectQueue];
                for (int i = 0; i < texts1.ConnectQueue; i++)
                {
                    if (texts1.ClearEditor == ServerService.parentSyncObject)
                    {
                        reason[i] = parentUri.ReadUInt16();
                    }
                    else
                    {
                        reason[i] = parentUri.ReadUInt32();
                    }
                }
            }
        }

        /// <summary>
        /// Loads containerToken with the same shape and width rules as EnableFunction. Only the
        /// non-null state of containerToken is used afterward.
        /// </summary>
        internal void CleanConnection()
        {
            if (filterMap.ContainsKey(NetworkService.childOutput))
            {
                PackageStack texts1 = filterMap[NetworkService.childOutput];
                if (texts1.ConnectQueue == 1)
                {
                    containerToken = new uint[1];
                    containerToken[0] = texts1.UncheckForm;
                    return;
                }
                parentUri.BaseStream.Seek(texts1.UncheckForm, SeekOrigin.Begin);
                if (!IsWithinStream(texts1.UncheckForm, texts1.ConnectQueue))
                {
                    return;
                }
                containerToken = new uint[texts1.ConnectQueue];
                for (int i = 0; i < texts1.ConnectQueue; i++)
                {
                    if (texts1.ClearEditor == ServerService.parentSyncObject)
                    {
                        containerToken[i] = parentUri.ReadUInt16();
                    }
                    else
                    {
                        containerToken[i] = parentUri.ReadUInt32();
                    }
                }
            }
        }

        /// <summary>
        /// The colour-model entry is required and its absence throws TiffDecodeException.
        /// Compression defaults to Uncompressed and the predictor to 1. All three are stored in
        /// fields before RemoveMenu runs, because AddConnection and CopyCondition read the fields
        /// later. The bool reaches a DatabaseQueue only in deferred mode.
        /// </summary>
        internal PDFCosStream CloseNode(bool activeManager)
        {
            PackageStack texts1 = null;
            currentHandler = ImageConverter.activeManager;
            if (!filterMap.ContainsKey(NetworkService.valuesPosition))
            {
                throw new TiffDecodeException("Invalid TIFF frame, unknown colorspace.");
            }
            else
            {
                texts1 = filterMap[NetworkService.valuesPosition];
                currentHandler = (ImageConverter)texts1.UncheckForm;
            }
            parentSyncObject = TiffCompression.Uncompressed;
            if (filterMap.ContainsKey(NetworkService.filterMap))
            {
                texts1 = filterMap[NetworkService.filterMap];
                parentSyncObject = (TiffCompression)texts1.UncheckForm;
            }
            variableInstance = 1;
            if (filterMap.ContainsKey(NetworkService.sessionCount))
            {
                texts1 = filterMap[NetworkService.sessionCount];
                variableInstance = (int)texts1.UncheckForm;
            }
            PDFCosStream resources = RemoveMenu(parentSyncObject, variableInstance, currentHandler, activeManager);
            // ColorSpace is set after RemoveMenu and applies only to the main stream; the SMask
            // carries its own DeviceGray. A colour model not listed below gets no ColorSpace
            // entry.
            switch (currentHandler)
            {
                case ImageConverter.activeManager:
                case ImageConverter.parentSyncObject:
                    {
                        resources[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    }
                    break;
                case ImageConverter.currentHandler:
                    {
                        resources[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    }
                    break;
                case ImageConverter.variableInstance:
                    {
                        // Builds the array [Indexed DeviceRGB hival palette], where the palette is
                        // a FlateDecode stream of fontSet. Example: a 768-byte palette gives hival
                        // 768 / 3 - 1 = 255. Without a palette the image falls back to DeviceGray.
                        if (fontSet != null)
                        {
                            var palette = new PDFCosStream();
                            palette[PDFNames.Filter] = PDFNames.FlateDecode;
                            palette.InternalStream = Filter.ConnectQueue(new MemoryStream(fontSet));
                            var indexedSpace = new PDFCosArray();
                            indexedSpace.Add(PDFNames.Indexed);
                            indexedSpace.Add(PDFNames.DeviceRGB);
                            indexedSpace.Add(new PDFCosNumber((fontSet.Length / 3) - 1));
                            indexedSpace.Add(palette);
                            resources[PDFNames.ColorSpace] = indexedSpace;
                        }
                        else
                        {
                            resources[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                        }
                    }
                    break;
                case ImageConverter.filterMap:
                    {
                        resources[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
                    }
                    break;
            }
            return resources;
        }

        /// <summary>
        /// The parameters shadow the fields: activeManager is the compression, parentSyncObject the
        /// predictor value, currentHandler the colour model and variableInstance the caller's bool.
        /// The this.-qualified names refer to the fields. Eager mode fills InternalStream from
        /// addressInitialized; deferred mode only writes dictionary entries.
        /// </summary>
        private PDFCosStream RemoveMenu(TiffCompression activeManager, int parentSyncObject, ImageConverter currentHandler, bool variableInstance)
        {
            PDFCosStream resources = null;
            if (!this.activeManager)
            {
                resources = new PDFCosStream();
            }
            else
            {
                // When there is an extra channel, the main stream always gets false here, and the
                // caller's flag goes only to the mask stream built further down.
                var au = new DatabaseQueue(this.parentUri.BaseStream, this.containerToken != null ? false : variableInstance);
                au.addressInitialized += new ClientFactory(AddConnection);
                resources = au;
            }
            resources[PDFNames.Subtype] = PDFNames.Image;
            resources[PDFNames.Width] = new PDFCosNumber(SaveEditor);
            resources[PDFNames.Height] = new PDFCosNumber(DisableLine);
            // Without reason, only the two fax compressions can proceed, at 1 bit. Any other
            // compression needs EnableFunction to have run first, or it throws.
            if (reason != null)
            {
                resources[PDFNames.BitsPerComponent] = new PDFCosNumber(reason[0]);
            }
            else if ((activeManager == TiffCompression.Group3Fax) ||
                (activeManager == TiffCompression.Group4Fax))
            {
                resources[PDFNames.BitsPerComponent] = new PDFCosNumber(1);
            }
            else
            {
                throw new TiffDecodeException("BitsPerComponent cannot be determined for TIFF image.");
            }
            PDFBlockStream Label1 = null;
            // The mask buffer exists only when containerToken is set. maskTransparent is reset
            // here so that SortCommand calls can raise it across all strips.
            if (containerToken != null)
            {
                Label1 = new PDFBlockStream();
                maskTransparent = false;
            }
            PDFBlockStream Label2 = new PDFBlockStream();
            switch (activeManager)
            {
                case TiffCompression.Uncompressed:
                    {
                        if (!this.activeManager)
                        {
                            if (containerToken != null)
                            {
                                for (int k = 0; k < addressInitialized.Count; k++)
                                {
                                    // SortCommand sends each strip's colour bytes to Label2 and
                                    // its extra-channel bytes to Label1.
                                    SortCommand(new MemoryStream(addressInitialized[k]), currentHandler, Label1).WriteTo(Label2);
                                }
                            }
                            else
                            {
                                for (int k = 0; k < addressInitialized.Count; k++)
                                {
                                    Label2.Write(addressInitialized[k], 0, addressInitialized[k].Length);
                                }
                            }
                            // Rewinding is needed because the writes leave Position at the end,
                            // and Filter.ConnectQueue reads from the current position.
                            Label2.Position = 0;
                            resources.InternalStream = Filter.ConnectQueue(Label2);
                        }
                        // The Filter entry is written in both modes. In deferred mode,
                        // AddConnection produces the matching Flate data.
                        resources[PDFNames.Filter] = PDFNames.FlateDecode;
                    }
                    break;
                case TiffCompression.AdobeDeflate:
                case TiffCompression.Zip:
                    {
                        if (!this.activeManager)
                        {
                            for (int k = 0; k < addressInitialized.Count; k++)
                            {
                                // Each strip goes through Filter.AddProcess on its own before the
                                // optional split and the append.
                                PDFBlockStream auv = Filter.AddProcess(new MemoryStream(addressInitialized[k]));
                                if (containerToken != null)
                                {
                                    auv = SortCommand(auv, currentHandler, Label1);
                                }
                                auv.WriteTo(Label2);
                            }
                            Label2.Position = 0;
                            resources.InternalStream = Filter.ConnectQueue(Label2);
                        }
                        resources[PDFNames.Filter] = PDFNames.FlateDecode;
                    }
                    break;
                case TiffCompression.LZW:
                    {
                        // FlateDecode is the default here; the 1-bit branch below replaces it with
                        // CCITTFaxDecode.
                        resources[PDFNames.Filter] = PDFNames.FlateDecode;
                        if (!this.activeManager)
                        {
                            // These predictor parameters (Colors = reason.Length, BitsPerComponent
                            // = reason[0], Columns = Width, Predictor 2) are used only when the
                            // predictor value is 2, to undo differencing after LZW decoding.
                            var iy = new PDFCosDictionary();
                            iy[PDFNames.Colors] = new PDFCosNumber(reason.Length);
                            iy[PDFNames.BitsPerComponent] = new PDFCosNumber(reason[0]);
                            iy[PDFNames.Columns] = resources[PDFNames.Width];
                            iy[PDFNames.Predictor] = new PDFCosNumber(2);
                            var filter = new LzwFilter(null);
                            for (int k = 0; k < addressInitialized.Count; k++)
                            {
                                // The filter is reset before each strip so that decoding state
                                // does not carry over from the previous strip.
                                filter.ConnectQueue(null, false);
                                PDFBlockStream jd = filter.ConnectResource(new MemoryStream(addressInitialized[k]));
                                if (parentSyncObject == 2)
                                {
                                    var baa = new PDFBlockStream();
                                    Filter.BuildTextFile(jd, iy, baa);
                                    jd = baa;
                                }
                                if (containerToken != null)
                                {
                                    jd = SortCommand(jd, currentHandler, Label1);
                                }
                                jd.WriteTo(Label2);
                            }
                            Label2.Position = 0;
                            // Single-bit data is re-encoded with CcittEncoder instead of Flate,
                            // and the DecodeParms are written with K -1 and BlackIs1 false. The
                            // encoder flag is true only for ImageConverter.activeManager.
                            if (reason[0] == 1)
                            {
                                var bac = new CcittEncoder(SaveEditor, DisableLine, Label2, (currentHandler == ImageConverter.activeManager));
                                resources.InternalStream = bac.Encode();
                                var bah = new PDFCosDictionary();
                                bah[PDFNames.Columns] = new PDFCosNumber(SaveEditor);
                                bah[PDFNames.K] = new PDFCosNumber(-1);
                                bah[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                                resources[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                                resources[PDFNames.DecodeParms] = bah;
                            }
                            else
                            {
                                resources.InternalStream = Filter.ConnectQueue(Label2);
                            }
                        }
                    }
                    break;
                case TiffCompression.CCITT1D:
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                    {
                        PDFCosDictionary bk = new PDFCosDictionary();
                        bk[PDFNames.Columns] = new PDFCosNumber(SaveEditor);
                        // Group3Fax maps to K 0, CCITT1D to 1 and Group4Fax to -1. This value only
                        // reaches CcittFaxDecodeFilter on the Group3Fax path, because it is
                        // overwritten at the end.
                        int K = 0;
                        switch (activeManager)
                        {
                            case TiffCompression.Group3Fax:
                                K = 0;
                                break;
                            case TiffCompression.CCITT1D:
                                K = 1;
                                break;
                            default:
                                K = -1;
                                break;
                        }
                        bk[PDFNames.K] = new PDFCosNumber(K);
                        // BlackIs1 is true only for ImageConverter.activeManager, and this flag
                        // stays in the emitted DecodeParms.
                        if (currentHandler == ImageConverter.activeManager)
                        {
                            bk[PDFNames.BlackIs1] = new PDFCosBoolean(true);
                        }
                        else
                        {
                            bk[PDFNames.BlackIs1] = new PDFCosBoolean(false);
                        }
                        if (!this.activeManager)
                        {
                            if ((activeManager == TiffCompression.Group4Fax) ||
                                (activeManager == TiffCompression.CCITT1D))
                            {
                                // These locals are ints read from the nameSet and fontSet entries,
                                // defaulting to 0 and 1. Here fontSet shadows the palette field.
                                var nameSet = 0;
                                var fontSet = 1;
                                if (filterMap.ContainsKey(NetworkService.nameSet))
                                {
                                    nameSet = (int)filterMap[NetworkService.nameSet].UncheckForm;
                                }
                                if (filterMap.ContainsKey(NetworkService.fontSet))
                                {
                                    fontSet = (int)filterMap[NetworkService.fontSet].UncheckForm;
                                }
                                var bad = new TiffCcittDecoder(activeManager, SaveEditor, DisableLine,
                                                                     nameSet, addressInitialized, fontSet);
                                // The decoder's output replaces Label2 entirely rather than being
                                // appended to it.
                                Label2 = bad.DisconnectConfig();
                            }
                            else
                            {
                                // Rows is taken from the nameSet entry only for decoding, and is
                                // cleared before the dictionary is emitted.
                                if (filterMap.ContainsKey(NetworkService.nameSet))
                                {
                                    bk[PDFNames.Rows] = new PDFCosNumber(filterMap[NetworkService.nameSet].UncheckForm);
                                }
                                var bj = new CcittFaxDecodeFilter(bk);
                                for (int k = 0; k < addressInitialized.Count; k++)
                                {
                                    var bag = new PDFBlockStream();
                                    bj.UpdateTemplate(new PDFMemoryStream(addressInitialized[k]), bag);
                                    bag.WriteTo(Label2);
                                    bj.InsertTreeNode();
                                }
                                bk[PDFNames.Rows] = null;
                            }
                            Label2.Position = 0;
                            // All fax data decoded in eager mode is re-encoded by CcittEncoder
                            // with its flag set to false.
                            var bab = new CcittEncoder(SaveEditor, DisableLine, Label2, false);
                            resources.InternalStream = bab.Encode();
                        }
                        resources[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                        // K ends at -1 in both modes to describe the CcittEncoder output; deferred
                        // mode also re-encodes with CcittEncoder in AddConnection.
                        bk[PDFNames.K] = new PDFCosNumber(-1);
                        resources[PDFNames.DecodeParms] = bk;
                    }
                    break;
                case TiffCompression.JPEG:
                    {
                    }
                    break;
                case TiffCompression.JPEG2:
                    {
                    }
                    break;
            }
            // Truncating the mask to zero length makes the Length test below fail, so fully opaque
            // masks produce no SMask.
            if (Label1 != null && !maskTransparent)
            {
                Label1.SetLength(0);
            }
            // Deferred mode cannot know yet whether any pixel is transparent, so it adds the SMask
            // whenever containerToken is set. Eager mode adds it only when mask bytes survived.
            if (((Label1 != null) && (Label1.Length > 0)) ||
                (this.activeManager && (this.containerToken != null)))
            {
                PDFCosStream resources1 = null;
                if (this.activeManager)
                {
                    // The mask DatabaseQueue receives the caller's bool and produces its bytes
                    // through CopyCondition.
                    var j = new DatabaseQueue(this.parentUri.BaseStream, variableInstance);
                    j.addressInitialized += new ClientFactory(CopyCondition);
                    resources1 = j;
                }
                else
                {
                    resources1 = new PDFCosStream();
                }
                resources1[PDFNames.Width] = new PDFCosNumber(SaveEditor);
                resources1[PDFNames.Height] = new PDFCosNumber(DisableLine);
                // The mask is always 8-bit DeviceGray with FlateDecode, at the same Width and
                // Height as the image.
                resources1[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                resources1[PDFNames.Subtype] = PDFNames.Image;
                resources1[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                resources1[PDFNames.Filter] = PDFNames.FlateDecode;
                if (!this.activeManager)
                {
                    resources1.InternalStream = Filter.ConnectQueue(Label1);
                }
                resources[PDFNames.SMask] = resources1;
            }
            return resources;
        }

        /// <summary>
        /// Splits interleaved pixels, each holding colour samples plus one trailing extra sample,
        /// into a colour-only stream (returned) and the extra bytes (written to currentHandler when
        /// it is not null). The parameter names shadow the fields: activeManager is the input,
        /// parentSyncObject the colour model and currentHandler the mask output.
        /// </summary>
        private PDFBlockStream SortCommand(Stream activeManager, ImageConverter parentSyncObject, Stream currentHandler)
        {
            var Label1 = new PDFBlockStream();

            int Label2 = 0;
            int Label3 = 0;

            int Label4 = this.SaveEditor;

            bool Label5 = false;

            // Three colour samples for ImageConverter.currentHandler, one for the other models.
            int colors = parentSyncObject == ImageConverter.currentHandler ? 3 : 1;
            if (parentSyncObject == ImageConverter.currentHandler || parentSyncObject == ImageConverter.activeManager ||
                parentSyncObject == ImageConverter.parentSyncObject)
            {
                // Example: a three-sample model with width 100 gives 400 input bytes and 300
                // output bytes per row.
                Label2 = (colors + 1) * Label4;
                Label3 = colors * Label4;
            }

            // For any other colour model both sizes stay 0. Read then returns 0 and the result is
            // empty.
            byte[] Label6 = new byte[Label2];
            byte[] Label7 = new byte[Label3];

            // Each Read call is taken as exactly one row of (colors + 1) × width bytes.
            while (activeManager.Read(Label6, 0, Label6.Length) > 0)
            {
                for (int i = 0; i < Label4; i++)
                {
                    // Example with three samples and width 2: [R0 G0 B0 X0 R1 G1 B1 X1] becomes
                    // [R0 G0 B0 R1 G1 B1], and X0 and X1 go to the mask.
                    Array.Copy(Label6, (colors + 1) * i, Label7, colors * i, colors);
                }
                if (currentHandler != null)
                {
                    for (int i = 0; i < Label4; i++)
                    {
                        currentHandler.WriteByte(Label6[(colors + 1) * i + colors]);
                        if (Label6[(colors + 1) * i + colors] != 255)
                        {
                            Label5 = true;
                        }
                    }
                }
                Label1.Write(Label7, 0, Label7.Length);
            }

            // The mask is dropped only when no strip has transparency, after all strips are read.
            if (Label5)
            {
                maskTransparent = true;
            }

            return Label1;
        }

        /// <summary>
        /// Deferred handler for the colour stream. It rebuilds the strip tables, decodes according
        /// to the stored compression, drops the fourth byte of each group when there is an extra
        /// channel, recompresses with zlib and forwards the output through
        /// parentSyncObject.BuildTextFile into parentSyncObject.ConnectQueue. Returns without
        /// output when the tables cannot be read.
        /// </summary>
        private void AddConnection(Stream activeManager, QueueOptions parentSyncObject, long currentHandler)
        {
            BuildWindow();

            if (valuesPosition == null)
            {
                return;
            }

            // 1 MiB buffers for reading and splitting, and a 5 MiB buffer behind Label4 that
            // receives compressed bytes.
            byte[] Label1 = new byte[0x100000];
            byte[] Label2 = new byte[0x100000];

            byte[] Label3 = new byte[5242880];

            MemoryStream Label4 = new MemoryStream(Label3);

            // After each Push, bytes 0 to Label4.Position are the new compressed output. That is
            // why Position is reset to 0 before every Push and read back right after.
            ZlibCodec Label5 = new ZlibCodec(Label4, ZlibDirection.Compress, ZlibLevel.Default);

            int Label6 = 0;
            int temp = 0;

            TiffCompression Label7 = this.parentSyncObject;
            switch (Label7)
            {
                case TiffCompression.Uncompressed:
                    {
                        // BuildTextFile.BuildWindow is called with the handler's long argument
                        // cast to int before any data; DeployAction follows the final flush.
                        parentSyncObject.BuildTextFile.BuildWindow((int)currentHandler, 0);
                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            activeManager.Seek(valuesPosition[i], SeekOrigin.Begin);
                            var auk = new StreamSlice(activeManager, lastCaption[i]);
                            Label6 = auk.Read(Label1, 0, Label1.Length);
                            while (Label6 > 0)
                            {
                                // Keeps bytes 0–2 of each 4-byte group. Example: an 8-byte chunk
                                // [R G B X R G B X] becomes 6 bytes.
                                if (containerToken != null)
                                {
                                    temp = 0;
                                    for (int j = 0; j < Label6; j += 4)
                                    {
                                        Label2[temp++] = Label1[j];
                                        Label2[temp++] = Label1[j + 1];
                                        Label2[temp++] = Label1[j + 2];
                                    }
                                    Label4.Position = 0;
                                    var aul = Label5.Push(Label2, 0, temp);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                                else
                                {
                                    Label4.Position = 0;
                                    var auq = Label5.Push(Label1, 0, Label6);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                                Label6 = auk.Read(Label1, 0, Label1.Length);
                            }
                        }
                        // Finish and End flush the compressor's tail, which is forwarded the same
                        // way as the per-chunk output.
                        Label4.Position = 0;
                        Label5.Finish();
                        Label5.End();
                        parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                        parentSyncObject.BuildTextFile.DeployAction(parentSyncObject.ConnectQueue);
                    }
                    break;

                case TiffCompression.AdobeDeflate:
                case TiffCompression.Zip:
                    {
                        // The inflater writes into the 8 MiB bdc. Resetting its Position before
                        // each Push makes bytes 0 to Position exactly the newly inflated data.
                        byte[] bda = null;
                        long bdb = 0;
                        var bdc = new PDFMemoryStream(8388608);
                        var bdd = new ZlibCodec(bdc, ZlibDirection.Decompress, ZlibLevel.Default);
                        parentSyncObject.BuildTextFile.BuildWindow((int)currentHandler, 0);
                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            activeManager.Seek(valuesPosition[i], SeekOrigin.Begin);
                            var bde = new StreamSlice(activeManager, lastCaption[i]);
                            Label6 = bde.Read(Label1, 0, Label1.Length);
                            while (Label6 > 0)
                            {
                                bdc.Position = 0;
                                var aun = bdd.Push(Label1, 0, Label6);
                                bda = bdc.Buffer;
                                bdb = bdc.Position;
                                if (containerToken != null)
                                {
                                    temp = 0;
                                    // A partial last group is kept as far as it goes. Example: bdb
                                    // 6 copies bytes 0–2 at j = 0 and bytes 4–5 at j = 4, so temp
                                    // is 5.
                                    for (int j = 0; j < bdb; j += 4)
                                    {
                                        Label2[temp++] = bda[j];
                                        if ((j + 1) < bdb)
                                        {
                                            Label2[temp++] = bda[j + 1];
                                        }
                                        if ((j + 2) < bdb)
                                        {
                                            Label2[temp++] = bda[j + 2];
                                        }
                                    }
                                    Label4.Position = 0;
                                    var aui = Label5.Push(Label2, 0, temp);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                                else
                                {
                                    Label4.Position = 0;
                                    var aus = Label5.Push(bda, 0, (int)bdb);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                                Label6 = bde.Read(Label1, 0, Label1.Length);
                            }
                            // After each strip the inflater is finished and ended, and its
                            // remaining output goes through the same split-and-compress step.
                            bdc.Position = 0;
                            bdd.Finish();
                            bdd.End();
                            bda = bdc.Buffer;
                            bdb = bdc.Position;
                            if (bdb > 0)
                            {
                                if (containerToken != null)
                                {
                                    temp = 0;
                                    for (int j = 0; j < bdb; j += 4)
                                    {
                                        Label2[temp++] = bda[j];
                                        if ((j + 1) < bdb)
                                        {
                                            Label2[temp++] = bda[j + 1];
                                        }
                                        if ((j + 2) < bdb)
                                        {
                                            Label2[temp++] = bda[j + 2];
                                        }
                                    }
                                    Label4.Position = 0;
                                    var ivp = Label5.Push(Label2, 0, temp);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                                else
                                {
                                    Label4.Position = 0;
                                    var iuw = Label5.Push(bda, 0, (int)bdb);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                            }
                        }
                        Label4.Position = 0;
                        Label5.Finish();
                        Label5.End();
                        parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                        parentSyncObject.BuildTextFile.DeployAction(parentSyncObject.ConnectQueue);
                    }
                    break;

                case TiffCompression.LZW:
                    {
                        // bfg wraps Label1, so the chunk each Read places in Label1 is what the
                        // decoder sees once bfg is rewound.
                        var bfg = new MemoryStream(Label1);
                        var buffer1 = new PDFMemoryStream(8388608);
                        var bfi = new LzwFilter(null, true);
                        int[] bfj = new int[4];
                        int bfk = 0;
                        int bfl = 0;
                        // Samples per pixel: 1 by default, 3 for ImageConverter.currentHandler, 4
                        // for ImageConverter.filterMap, plus one with an extra channel.
                        int bfm = 1;
                        switch (this.currentHandler)
                        {
                            case ImageConverter.currentHandler:
                                bfm = 3;
                                break;
                            case ImageConverter.filterMap:
                                bfm = 4;
                                break;
                        }
                        if (containerToken != null)
                        {
                            bfm++;
                        }
                        int bfo = this.SaveEditor;
                        parentSyncObject.BuildTextFile.BuildWindow((int)currentHandler, 0);
                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            // Predictor history and counters restart for each strip.
                            bfj[0] =
                            bfj[1] =
                            bfj[2] =
                            bfj[3] = 0;
                            bfk = 0;
                            bfl = 0;
                            bfi.ConnectQueue(null, true);
                            bfi.BeginDecode();

                            activeManager.Seek(valuesPosition[i], SeekOrigin.Begin);
                            var bfp = new StreamSlice(activeManager, lastCaption[i]);
                            Label6 = bfp.Read(Label1, 0, Label1.Length);
                            while (Label6 > 0)
                            {
                                bfg.Position = 0;
                                buffer1.Position = 0;
                                bfi.BuildTextFile();
                                bfi.Decode(bfg, buffer1);
                                byte[] bda = buffer1.Buffer;
                                long bdb = buffer1.Position;
                                // Undoes horizontal differencing: each byte adds the previous byte
                                // of the same channel, modulo 256, and the history clears after
                                // width × samples bytes. Example with 3 samples and width 2: [10
                                // 20 30 5 5 5] becomes [10 20 30 15 25 35], then bfk returns to 0.
                                if (this.variableInstance == 2)
                                {
                                    for (int j = 0; j < bdb; j++)
                                    {
                                        bfl = j % bfm;
                                        bda[j] = (byte)((bda[j] + bfj[bfl]) % 256);
                                        bfj[bfl] = bda[j];
                                        bfk++;
                                        bfk %= (bfo * bfm);
                                        if (bfk == 0)
                                        {
                                            bfj[0] =
                                            bfj[1] =
                                            bfj[2] =
                                            bfj[3] = 0;
                                            bfk = 0;
                                            bfl = 0;
                                        }
                                    }
                                }
                                if (containerToken != null)
                                {
                                    temp = 0;
                                    // Grows Label2 when a decoded chunk is larger than the 1 MiB
                                    // split buffer.
                                    if (Label2.Length < bdb)
                                    {
                                        Label2 = new byte[bdb];
                                    }
                                    for (int j = 0; j < bdb; j += 4)
                                    {
                                        Label2[temp++] = bda[j];
                                        if ((j + 1) < bdb)
                                        {
                                            Label2[temp++] = bda[j + 1];
                                        }
                                        if ((j + 2) < bdb)
                                        {
                                            Label2[temp++] = bda[j + 2];
                                        }
                                    }
                                    Label4.Position = 0;
                                    var iwg = Label5.Push(Label2, 0, temp);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                                else
                                {
                                    Label4.Position = 0;
                                    var iwj = Label5.Push(bda, 0, (int)bdb);
                                    parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                                }
                                Label6 = bfp.Read(Label1, 0, Label1.Length);
                            }
                        }
                        Label4.Position = 0;
                        Label5.Finish();
                        Label5.End();
                        parentSyncObject.BuildTextFile.CloseComponent(Label3, 0, (int)Label4.Position, parentSyncObject.ConnectQueue);
                        parentSyncObject.BuildTextFile.DeployAction(parentSyncObject.ConnectQueue);
                    }
                    break;

                case TiffCompression.CCITT1D:
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                    {
                        // Fax data is decoded from all strips into bv, re-encoded by CcittEncoder,
                        // then passed through BuildTextFile.TestTextFile and written to
                        // ConnectQueue. The zlib compressor is not used in this branch.
                        var bu = new PDFCosDictionary() { [PDFNames.Columns] = new PDFCosNumber(this.SaveEditor) };
                        // Same K mapping as RemoveMenu: CCITT1D gives 1, Group3Fax 0, otherwise
                        // -1. BlackIs1 is false for decoding.
                        int K = this.parentSyncObject == TiffCompression.CCITT1D ? 1 : (this.parentSyncObject == TiffCompression.Group3Fax ? 0 : -1);
                        bu[PDFNames.K] = new PDFCosNumber(K);
                        bu[PDFNames.BlackIs1] = new PDFCosBoolean(false);

                        var bv = new PDFBlockStream();
                        var ddz = new PDFBlockStream();
                        var aae = new CcittFaxDecodeFilter(bu);

                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            activeManager.Seek(valuesPosition[i], SeekOrigin.Begin);
                            var bw = new StreamSlice(activeManager, lastCaption[i]);
                            aae.UpdateTemplate(bw).WriteTo(bv);
                        }
                        bv.Position = 0;
                        var bx = new CcittEncoder(this.SaveEditor, this.DisableLine, bv, this.currentHandler == ImageConverter.activeManager);
                        bv = (PDFBlockStream)bx.Encode();
                        bv = (PDFBlockStream)parentSyncObject.BuildTextFile.TestTextFile(bv, (int)currentHandler, 0);
                        bv.WriteTo(parentSyncObject.ConnectQueue);
                    }
                    break;

                case TiffCompression.JPEG:
                    {
                    }
                    break;

                case TiffCompression.JPEG2:
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Deferred handler for the SMask stream. It keeps only the fourth byte of each 4-byte
        /// group, which is the byte AddConnection drops, and recompresses it. Unlike AddConnection,
        /// it reuses tables that were already built.
        /// </summary>
        private void CopyCondition(Stream activeManager, QueueOptions parentSyncObject, long currentHandler)
        {
            if (valuesPosition == null)
            {
                BuildWindow();
            }
            if (valuesPosition == null)
            {
                return;
            }

            byte[] Label1 = new byte[0x100000];
            byte[] Label2 = new byte[0x100000];

            int Label3 = 0;
            // Label4 only sets the initial capacity of Label5. The compressed bytes are read back
            // with GetBuffer, which stays valid if the MemoryStream grows.
            byte[] Label4 = new byte[90000];

            MemoryStream Label5 = new MemoryStream(Label4.Length);

            ZlibCodec Label6 = new ZlibCodec(Label5, ZlibDirection.Compress, ZlibLevel.Default);

            int Label7 = 0;

            TiffCompression Label8 = this.parentSyncObject;

            switch (Label8)
            {
                case TiffCompression.Uncompressed:
                    {
                        parentSyncObject.BuildTextFile.BuildWindow((int)currentHandler, 0);
                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            var bib = activeManager.Seek(valuesPosition[i], SeekOrigin.Begin);
                            var ik = new StreamSlice(activeManager, lastCaption[i]);
                            Label7 = ik.Read(Label1, 0, Label1.Length);
                            while (Label7 > 0)
                            {
                                Label3 = 0;
                                // Example: [R G B X R G B X] gives [X X].
                                for (int j = 0; j < Label7; j += 4)
                                {
                                    Label2[Label3++] = Label1[j + 3];
                                }
                                Label5.Position = 0;
                                var imi = Label6.Push(Label2, 0, Label3);
                                parentSyncObject.BuildTextFile.CloseComponent(Label5.GetBuffer(), 0, (int)Label5.Position, parentSyncObject.ConnectQueue);
                                Label7 = ik.Read(Label1, 0, Label1.Length);
                            }
                        }
                        Label5.Position = 0;
                        Label6.Finish();
                        Label6.End();
                        parentSyncObject.BuildTextFile.CloseComponent(Label5.GetBuffer(), 0, (int)Label5.Position, parentSyncObject.ConnectQueue);
                        parentSyncObject.BuildTextFile.DeployAction(parentSyncObject.ConnectQueue);
                    }
                    break;

                case TiffCompression.AdobeDeflate:
                case TiffCompression.Zip:
                    {
                        byte[] dmg = null;
                        long dmh = 0;
                        var dmi = new PDFMemoryStream(8388608);
                        var dmj = new ZlibCodec(dmi, ZlibDirection.Decompress, ZlibLevel.Default);
                        parentSyncObject.BuildTextFile.BuildWindow((int)currentHandler, 0);
                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            var dmk = activeManager.Seek(valuesPosition[i], SeekOrigin.Begin);
                            var ik = new StreamSlice(activeManager, lastCaption[i]);
                            Label7 = ik.Read(Label1, 0, Label1.Length);
                            while (Label7 > 0)
                            {
                                dmi.Position = 0;
                                var ivv = dmj.Push(Label1, 0, Label7);
                                dmg = dmi.Buffer;
                                dmh = dmi.Position;
                                Label3 = 0;
                                // Only complete groups contribute. Example: dmh 6 yields one byte,
                                // from index 3.
                                for (int j = 0; j < dmh; j += 4)
                                {
                                    if ((j + 3) < dmh)
                                    {
                                        Label2[Label3++] = dmg[j + 3];
                                    }
                                }
                                Label5.Position = 0;
                                var ivw = Label6.Push(Label2, 0, Label3);
                                parentSyncObject.BuildTextFile.CloseComponent(Label5.GetBuffer(), 0, (int)Label5.Position, parentSyncObject.ConnectQueue);
                                Label7 = ik.Read(Label1, 0, Label1.Length);
                            }
                            dmi.Position = 0;
                            dmj.Finish();
                            dmj.End();
                            dmg = dmi.Buffer;
                            dmh = dmi.Position;
                            if (dmh > 0)
                            {
                                Label3 = 0;
                                for (int j = 0; j < dmh; j += 4)
                                {
                                    if ((j + 3) < dmh)
                                    {
                                        Label2[Label3++] = dmg[j + 3];
                                    }
                                }
                                Label5.Position = 0;
                                var ivx = Label6.Push(Label2, 0, Label3);
                                parentSyncObject.BuildTextFile.CloseComponent(Label5.GetBuffer(), 0, (int)Label5.Position, parentSyncObject.ConnectQueue);
                            }
                        }
                        Label5.Position = 0;
                        Label6.Finish();
                        Label6.End();
                        parentSyncObject.BuildTextFile.CloseComponent(Label5.GetBuffer(), 0, (int)Label5.Position, parentSyncObject.ConnectQueue);
                        parentSyncObject.BuildTextFile.DeployAction(parentSyncObject.ConnectQueue);
                    }
                    break;

                case TiffCompression.LZW:
                    {
                        var bgi = new MemoryStream(Label1);
                        var buffer1 = new PDFMemoryStream(8388608);
                        var bgk = new LzwFilter(null, true);
                        int[] bgl = new int[4];
                        int bgm = 0;
                        int bgn = 0;

                        int bgo = this.SaveEditor;
                        // The group size is 3 plus one for the extra channel, independent of the
                        // colour model.
                        int bgp = 3;
                        if (containerToken != null)
                        {
                            bgp = 4;
                        }
                        parentSyncObject.BuildTextFile.BuildWindow((int)currentHandler, 0);
                        for (int i = 0; i < valuesPosition.Length; i++)
                        {
                            bgl[0] =
                            bgl[1] =
                            bgl[2] =
                            bgl[3] = 0;
                            bgm = 0;
                            bgn = 0;
                            bgk.ConnectQueue(null, true);
                            bgk.BeginDecode();

                            var bgq = activeManager.Seek(valuesPosition[i], SeekOrigin.Begin);
                            var ik = new StreamSlice(activeManager, lastCaption[i]);
                            Label7 = ik.Read(Label1, 0, Label1.Length);
                            while (Label7 > 0)
                            {
                                bgi.Position = 0;
                                buffer1.Position = 0;
                                bgk.Decode(bgi, buffer1);
                                byte[] dmg = buffer1.Buffer;
                                long dmh = buffer1.Position;
                                if (this.variableInstance == 2)
                                {
                                    for (int j = 0; j < dmh; j++)
                                    {
                                        bgn = j % bgp;
                                        dmg[j] = (byte)((dmg[j] + bgl[bgn]) % 256);
                                        bgl[bgn] = dmg[j];
                                        bgm++;
                                        bgm %= (bgo * bgp);
                                        if (bgm == 0)
                                        {
                                            bgl[0] =
                                            bgl[1] =
                                            bgl[2] =
                                            bgl[3] = 0;
                                            bgm = 0;
                                            bgn = 0;
                                        }
                                    }
                                }
                                Label3 = 0;
                                for (int j = 0; j < dmh; j += 4)
                                {
                                    if ((j + 3) < dmh)
                                    {
                                        Label2[Label3++] = dmg[j + 3];
                                    }
                                }
                                Label5.Position = 0;
                                var iwd = Label6.Push(Label2, 0, Label3);
                                parentSyncObject.BuildTextFile.CloseComponent(Label5.GetBuffer(), 0, (int)Label5.Position, parentSyncObject.ConnectQueue);
                                Label7 = ik.Read(Label1, 0, Label1.Length);
                            }
                        }
                        Label5.Position = 0;
                        Label6.Finish();
                        Label6.End();
                        parentSyncObject.BuildTextFile.CloseComponent(Label5.GetBuffer(), 0, (int)Label5.Position, parentSyncObject.ConnectQueue);
                        parentSyncObject.BuildTextFile.DeployAction(parentSyncObject.ConnectQueue);
                    }
                    break;

                // These compressions produce no mask output.
                case TiffCompression.CCITT1D:
                case TiffCompression.Group3Fax:
                case TiffCompression.Group4Fax:
                case TiffCompression.JPEG:
                case TiffCompression.JPEG2:
                default:
                    {
                    }
                    break;
            }
        }
    }
}
