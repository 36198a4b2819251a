/*
 * Decodes compressed data for PDF processing. A variable-width LZW decoder expands 9 to 12 bit
 * codes into output bytes, a JPEG 2000 reader fills an image stream with interleaved component
 * samples, and two helpers decode integers from bits returned by ClientInfo.ShowPage.
 * PluginOptions keeps its dictionary and shared decoder state in a StoreLayout. OpenDialog resets
 * that table, ToggleReference copies the table's starting state into the working fields, and
 * NavigateFunction then reads codes until end-of-data, a rejected code or exhausted input.
 * EmulatorFactory calls LicenseManager.SetLicense before each use of the JPEG 2000 library.
 */
using System;
using System.IO;
using BitMiracle.Jpeg2k;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PluginOptions
    {
        /// <summary>
        /// Holds the dictionary entries, the buffer for one expanded string, and the decoder state
        /// that survives between calls: the finished flag, early change, starting code width, and
        /// the next free code.
        /// </summary>
        StoreLayout  table;
        GARSALIX.Components.PDF4NET.Core.BitStreamReader  reader;
        /// <summary>
        /// Code width to return to after each clear code (256); it is 9 unless ChangeEmulator sets
        /// it.
        /// </summary>
        int  initialCodeLength;
        int  codeLength;
        int  code;
        int  previousCode;
        /// <summary>
        /// Next dictionary slot to fill; it starts at 258 because codes 256 and 257 are reserved
        /// for clear and end-of-data.
        /// </summary>
        int  nextCode;
        /// <summary>
        /// Length of the string for the code being expanded, taken from the entry's RebuildSymbol.
        /// </summary>
        int  entryLength;
        
        internal PluginOptions(GARSALIX.Components.PDF4NET.Core.Cos. PDFCosDictionary  parameters) : 
                this(parameters, false)
        {
        }
        
        /// <summary>
        /// alternateReader selects ActivityDesigner in place of the base BitStreamReader for
        /// reading codes.
        /// </summary>
        internal PluginOptions(GARSALIX.Components.PDF4NET.Core.Cos. PDFCosDictionary  parameters, bool  alternateReader)
        {
            initialCodeLength = 9;
            OpenDialog(parameters, alternateReader);
        }
        
        internal int  ChangeEmulator
        {
            get
            {
                return initialCodeLength;
            }

            // Also stores the width in the table, so the next ToggleReference starts with it. A
            // decode already under way keeps its current codeLength until the next clear code.
            set
            {
                initialCodeLength = value;
                table.NavigateFunction = initialCodeLength;
            }
        }
        
        /// <summary>
        /// Resets the dictionary. Entries 0 to 255 become one-byte strings, with that byte as both
        /// first and last byte, length 1 and no predecessor (-1). Every higher entry is zeroed. The
        /// reader is recreated each time this runs.
        /// </summary>
        internal void  OpenDialog(GARSALIX.Components.PDF4NET.Core.Cos. PDFCosDictionary  parameters, bool  alternateReader)
        {
            if (table == null)
            {
                table = new StoreLayout();
            }
            
            table.JoinPartition = false;
            // The early-change value is read from the parameters dictionary when one is given,
            // with a default of 1. A value of 1 makes the code width grow one code sooner.
            table.ToggleReference = parameters != null?parameters.DisconnectView(BookmarkSet.UnregisterPartition(410287), 1):1;
            int  i;
            for (i = 0; i < 256; i++)
            {
                table.SortMethod[i].EnablePartition = (byte) i;
                table.SortMethod[i].TestTreeNode = (byte) i;
                table.SortMethod[i].RebuildSymbol = 1;
                table.SortMethod[i].ShowPage = -1;
            }
            
            for (int  j = 256; j < table.SortMethod.Length; j++)
            {
                table.SortMethod[j].EnablePartition = 0;
                table.SortMethod[j].TestTreeNode = 0;
                table.SortMethod[j].RebuildSymbol = 0;
                table.SortMethod[j].ShowPage = -1;
            }
            
            table.NavigateFunction = initialCodeLength;
            table.OpenDirectory = -1;
            table.DisconnectNode = 258;
            table.ChangeForm = -1;
            if (alternateReader)
                reader = new ActivityDesigner();
            else
                reader = new GARSALIX.Components.PDF4NET.Core.BitStreamReader();
        }
        
        /// <summary>
        /// Clears only the finished flag, so NavigateFunction can run again. The dictionary and
        /// working state are left as they are.
        /// </summary>
        internal void  JoinPartition()
        {
            table.JoinPartition = false;
        }
        
        /// <summary>
        /// Loads the working fields from the table. The two-argument NavigateFunction does not call
        /// this, so it must run first or decoding starts from stale values.
        /// </summary>
        internal void  ToggleReference()
        {
            codeLength = table.NavigateFunction;
            code = table.OpenDirectory;
            previousCode = table.ChangeForm;
            nextCode = table.DisconnectNode;
            entryLength = 0;
        }
        
        /// <summary>
        /// Resets the working state, decodes all of input into a new block stream, and rewinds the
        /// result to position 0 for the caller.
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Core.PDFBlockStream  NavigateFunction(Stream  input)
        {
            ToggleReference();
            GARSALIX.Components.PDF4NET.Core.PDFBlockStream  result = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
            NavigateFunction(input, result);
            result.Position = 0;
            return result;
        }
        
        /// <summary>
        /// Main loop. Code 256 restores the starting width and next code. Code 257 marks the
        /// decoder finished. Any other code adds the previous string plus one byte to the
        /// dictionary, then writes its own string to output.
        /// </summary>
        internal void  NavigateFunction(Stream  input, GARSALIX.Components.PDF4NET.Core.PDFStream  output)
        {
            reader.ExtractDevice(input);
            while (true)
            {
                // Once the finished flag is set, later calls return at once without reading, until
                // JoinPartition clears the flag.
                if (table.JoinPartition)
                    break;
                
                code = reader.ReadBits(codeLength);
                if (code == - 1)
                    break;
                
                // This test runs after a code has been read. When the input is fully consumed and
                // the reader reports no more data, the decoder is marked finished and that code is
                // not written.
                if (input.Length == input.Position && reader.NoMoreData)
                {
                    table.JoinPartition = true;
                    return ;
                }
                
                if (code == 257)
                {
                    table.JoinPartition = true;
                    return ;
                }
                
                if (code == 256)
                {
                    codeLength = initialCodeLength;
                    nextCode = 258;
                    previousCode = - 1;
                }
                else
                {
                    // Rejects a code above the next free slot, or a code above 255 right after a
                    // clear. The loop then exits without setting the finished flag.
                    if (code > nextCode || (previousCode == - 1 && code > 255))
                        break;
                    
                    // The first code after a clear adds no entry; it is only written out.
                    if (previousCode == - 1)
                    {
                        previousCode = code;
                    }
                    else if (nextCode < table.SortMethod.Length)
                    {
                        // The new entry links back to previousCode and copies its first byte. It
                        // is one byte longer than that string. Its last byte (EnablePartition) is
                        // the first byte of the current code's string.
                        table.SortMethod[nextCode].ShowPage = previousCode;
                        table.SortMethod[nextCode].TestTreeNode = table.SortMethod[previousCode].TestTreeNode;
                        table.SortMethod[nextCode].RebuildSymbol = (ushort) (table.SortMethod[previousCode].RebuildSymbol + 1);
                        if (code < nextCode)
                            table.SortMethod[nextCode].EnablePartition = table.SortMethod[code].TestTreeNode;
                        else if (code == nextCode)
                            table.SortMethod[nextCode].EnablePartition = table.SortMethod[nextCode].TestTreeNode;

                        nextCode++;
                        // The width grows when nextCode passes 2^codeLength - earlyChange - 1.
                        // With 9 bits and early change 1 the limit is 512 - 1 - 1 = 510, so the
                        // width becomes 10 when nextCode reaches 511. With early change 0 it
                        // switches at 512.
                        if (nextCode > (1 << codeLength) - table.ToggleReference - 1)
                        {
                            codeLength++;
                            // Widths are capped at 12 bits. Entries keep being added while
                            // nextCode stays below the table length (8192).
                            if (codeLength > 12)
                                codeLength = 12;
                        }
                        
                        previousCode = code;
                    }
                    else
                    {
                        break;
                    }
                    
                    int  i;
                    // A dictionary string is rebuilt backwards. The buffer is filled from index
                    // length-1 down to 0, and the code follows ShowPage links until it reaches a
                    // literal (-1). A 3-byte entry fills indices 2, 1 and 0.
                    if (code > 255)
                    {
                        entryLength = table.SortMethod[code].RebuildSymbol;
                        table.SortAssistant = 0;
                        table.FreeTextFile = entryLength;
                        i = table.FreeTextFile;
                        do
                        {
                            table.GenerateDatabase[--i] = table.SortMethod[code].EnablePartition;
                            code = table.SortMethod[code].ShowPage;
                            if (code < 0)
                                break;
                        }
                        while (i > 0);
                    }
                    else
                    {
                        // A literal code writes its own byte as a one-byte string.
                        table.GenerateDatabase[0] = (byte) code;
                        table.SortAssistant = 0;
                        table.FreeTextFile = 1;
                    }
                    
                    // Writes the buffer from SortAssistant up to FreeTextFile.
                    while (table.SortAssistant < table.FreeTextFile)
                    {
                        output.WriteByte(table.GenerateDatabase[table.SortAssistant]);
                        table.SortAssistant++;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps destination in a TreeNodeFactory and a DriveContext, then calls SaveDeployment and
        /// SplitTreeNode. It passes source to CloneAction in chunks of up to 1 MiB until Read
        /// returns 0, and calls AllocateSymbol last.
        /// </summary>
        internal void  OpenDirectory(GARSALIX.Components.PDF4NET.Core.PDFStream  source, Stream  destination)
        {
            byte[] buffer = new byte[1 << 20];
            DriveContext  controller = new DriveContext(new TreeNodeFactory(destination), "");
            controller.SaveDeployment();
            bool  started = controller.SplitTreeNode();
            {
                for (int  numUncompressedBytes = source.Read(buffer, 0, buffer.Length); numUncompressedBytes > 0; numUncompressedBytes = source.Read(buffer, 0, buffer.Length))
                    controller.CloneAction(buffer, 0, numUncompressedBytes);
            }
            bool  finished = controller.AllocateSymbol();
        }
    }

    /// <summary>
    /// Storage for PluginOptions: 8192 dictionary entries built in the constructor, a 4097-byte
    /// buffer for one expanded string, and properties over the shared decoder state.
    /// </summary>
    internal class StoreLayout
    {
        bool  finished;
        int  earlyChange;
        int  codeLength;
        int  code;
        int  previousCode;
        int  nextCode;
        SymbolSettings[] entries;
        byte[] buffer;
        int  position;
        int  count;
        
        internal StoreLayout()
        {
            entries = new SymbolSettings[1 << 13];
            for (int  i = 0; i < entries.Length; i++)
            {
                entries[i] = new SymbolSettings();
            }
            
            buffer = new byte[4096 + 1];
        }
        
        internal bool  JoinPartition
        {
            get
            {
                return finished;
            }

            set
            {
                finished = value;
            }
        }
        
        internal int  ToggleReference
        {
            get
            {
                return earlyChange;
            }

            set
            {
                earlyChange = value;
            }
        }
        
        internal int  NavigateFunction
        {
            get
            {
                return codeLength;
            }

            set
            {
                codeLength = value;
            }
        }
        
        internal int  OpenDirectory
        {
            get
            {
                return code;
            }

            set
            {
                code = value;
            }
        }
        
        internal int  ChangeForm
        {
            get
            {
                return previousCode;
            }

            set
            {
                previousCode = value;
            }
        }
        
        internal int  DisconnectNode
        {
            get
            {
                return nextCode;
            }

            set
            {
                nextCode = value;
            }
        }
        
        internal SymbolSettings[] SortMethod
        {
            get
            {
                return entries;
            }
        }
        
        internal byte[] GenerateDatabase
        {
            get
            {
                return buffer;
            }
        }
        
        internal int  SortAssistant
        {
            get
            {
                return position;
            }

            set
            {
                position = value;
            }
        }
        
        internal int  FreeTextFile
        {
            get
            {
                return count;
            }

            set
            {
                count = value;
            }
        }
    }
    
    internal class EmulatorFactory
    {
        
        public EmulatorFactory()
        {
        }
        
        /// <summary>
        /// Opens the image only to report its width, height and number of components. No pixels are
        /// decoded here.
        /// </summary>
        internal void SaveBookmark(Stream  stream, out int  width, out int  height, out int  componentCount)
        {
            LicenseManager.SetLicense(BookmarkSet.UnregisterPartition(461111), BookmarkSet.UnregisterPartition(461170));
            using (J2kImage image = new J2kImage(stream))
            {
                J2kDecodingOptions  decodingOptions = new J2kDecodingOptions();
                decodingOptions.UpsampleComponents = true;
                width = image.Width;
                height = image.Height;
                componentCount = image.ComponentsInfo.Count;
            }
        }
        
        /// <summary>
        /// Decodes into a new 1x1 image stream that the two-argument call resizes to the real image
        /// size.
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Core.PDFImageStream  UnregisterPartition(Stream  stream, bool  dropAlpha, ref int  width, ref int  height)
        {
            GARSALIX.Components.PDF4NET.Core.PDFImageStream  result = new GARSALIX.Components.PDF4NET.Core.PDFImageStream(1, 1);
            UnregisterPartition(stream, result, dropAlpha, ref width, ref height);
            return result;
        }
        
        /// <summary>
        /// Decodes a JPEG 2000 image into imageStream with color information ignored, one byte per
        /// component per pixel. width and height are updated to the image's size.
        /// </summary>
        internal void  UnregisterPartition(Stream  stream, GARSALIX.Components.PDF4NET.Core.PDFImageStream  imageStream, bool  dropAlpha, ref int  width, ref int  height)
        {
            LicenseManager.SetLicense(BookmarkSet.UnregisterPartition(461213), BookmarkSet.UnregisterPartition(461170));
            J2kOpenOptions  openOptions = new J2kOpenOptions();
            openOptions.IgnoreColorInformation = true;
            using (J2kImage image = new J2kImage(stream, openOptions))
            {
                J2kDecodingOptions  decodingOptions = new J2kDecodingOptions();
                decodingOptions.UpsampleComponents = true;
                int  dc = image.ComponentsInfo.Count;
                switch (image.ColorSpace)
                {
                    default: 
                        break;                    
                    
                    case J2kColorSpace.Srgb: 
                        // dropAlpha removes the last component when there is one more than the
                        // color space needs. For example, sRGB with 4 components keeps 3, so each
                        // pixel takes 3 bytes.
                        if ((dc == 4) && dropAlpha)
                        {
                            dc = 3;
                        }
                        break;                    
                    
                    case J2kColorSpace.Cmyk: 
                        if ((dc == 5) && dropAlpha)
                        {
                            dc = 4;
                        }
                        break;                    
                    
                    case J2kColorSpace.Gray: 
                        if ((dc == 2) && dropAlpha)
                        {
                            dc = 1;
                        }
                        break;                    
                }
                // Strips are resized when the size differs from the caller's width and height, or
                // when the stream is empty. Each row is width * dc bytes.
                if ((width != image.Width) || (height != image.Height) || imageStream.Length == 0)
                {
                    width = image.Width;
                    height = image.Height;
                    GARSALIX.Components.PDF4NET.Core.PDFImageStream  sized = new GARSALIX.Components.PDF4NET.Core.PDFImageStream(width * dc, height);
                    imageStream.SetStrips(width * dc, height, sized.Strips);
                }
                
                try
                {
                    J2kImageData decodedImageData = image.Decode(decodingOptions);
                    J2kPixels[] pixelData = new J2kPixels[dc];
                    for (int  j = 0; j < pixelData.Length; j++)
                    {
                        pixelData[j] = decodedImageData.Components[j].GetPixels();
                    }
                    
                    // Interleaves samples pixel by pixel in component order into Strips[0]. Each
                    // sample is cast to byte, so bits above the low 8 are lost. For 3 components,
                    // pixel i goes to bytes 3i, 3i+1 and 3i+2.
                    int  pixelCount = pixelData[0].Count;
                    int  c = 0;
                    byte[] strip = imageStream.Strips[0];
                    int  outIndex = 0;
                    for (int  i = 0; i < pixelCount; i++)
                    {
                        c = 0;
                        for (; c < pixelData.Length; c++)
                            strip[outIndex++] = (byte) pixelData[c][i];
                    }
                }
                catch
                {
                    throw;
                }
                
                // The length is checked against the full component count, not dc. For a 10x10 sRGB
                // image with alpha dropped, 300 bytes are written and the length is raised to at
                // least 400.
                if (imageStream.Length < width * height * image.ComponentsInfo.Count)
                {
                    imageStream.SetLength(width * height * image.ComponentsInfo.Count);
                }
                
                imageStream.Position = 0;
            }
        }
    }

    /// <summary>
    /// State object passed to ClientInfo.ShowPage by the integer decoders below. Only its fields
    /// are declared here.
    /// </summary>
    internal class LineConverter
    {
        internal uint reasonLength;
        internal int lineDisposed;
        internal int variableDisposed;
        internal uint queryAvailable;
        internal int filterMap;
        internal byte[] namesAvailable;
        internal int activeVariable;
        
        public LineConverter()
        {
        }
    }

    internal class StubService
    {

        public StubService()
        {
        }

        /// <summary>
        /// Creates a model with 2^bitCount context bytes, all zero. A bitCount of 3 gives 8 bytes.
        /// </summary>
        internal static ControlAttribute SaveBookmark(int bitCount)
        {
            ControlAttribute model = new ControlAttribute();
            int size = 1 << bitCount;
            model.reasonLength = bitCount;
            model.lineDisposed = new byte[size];
            return model;
        }

        /// <summary>
        /// Reads nBits bits, most significant first. The context index starts at 1 and each bit is
        /// appended, so only indices 1 to 2^nBits - 1 are used. Subtracting 2^nBits removes the
        /// leading 1. For bits 1,0,1 with nBits 3, i goes 1, 3, 6, 13, and the result is 13 - 8 =
        /// 5. It always returns 0.
        /// </summary>
        internal static int UnregisterPartition(ControlAttribute model, LineConverter decoder, ref int result)
        {
            byte[] cumFreq = model.lineDisposed;
            int nBits = model.reasonLength;
            int i = 1;
            for (int j = 0; j < nBits; j++)
            {
                int bit = ClientInfo.ShowPage(decoder, ref cumFreq[i]);
                i = (i << 1) | bit;
            }

            i -= (1 << nBits);
            result = i;
            return 0;
        }
    }

    internal class LineScope
    {

        public LineScope()
        {
        }

        /// <summary>
        /// Reads a sign bit, then a prefix of up to five bits that picks the magnitude width and
        /// offset. 0 gives 2 bits and offset 0; 10 gives 4 and 4; 110 gives 6 and 20; 1110 gives 8
        /// and 84; 11110 gives 12 and 340; 11111 gives 32 and 4436. Each bit read is appended to
        /// the context index c.
        /// </summary>
        internal static int SaveBookmark(DeploymentContext context, LineConverter decoder, ref int result)
        {
            byte[] pCumFreq = context.reasonLength;
            int c = 1;
            int sign = ClientInfo.ShowPage(decoder, ref pCumFreq[c]);
            c = (c << 1) | sign;
            int bit = ClientInfo.ShowPage(decoder, ref pCumFreq[c]);
            c = (c << 1) | bit;
            int nBits, offset;
            if (bit != 0)
            {
                bit = ClientInfo.ShowPage(decoder, ref pCumFreq[c]);
                c = (c << 1) | bit;
                if (bit != 0)
                {
                    bit = ClientInfo.ShowPage(decoder, ref pCumFreq[c]);
                    c = (c << 1) | bit;
                    if (bit != 0)
                    {
                        bit = ClientInfo.ShowPage(decoder, ref pCumFreq[c]);
                        c = (c << 1) | bit;
                        if (bit != 0)
                        {
                            bit = ClientInfo.ShowPage(decoder, ref pCumFreq[c]);
                            c = (c << 1) | bit;
                            if (bit != 0)
                            {
                                nBits = 32;
                                offset = 4436;
                            }
                            else
                            {
                                nBits = 12;
                                offset = 340;
                            }
                        }
                        else
                        {
                            nBits = 8;
                            offset = 84;
                        }
                    }
                    else
                    {
                        nBits = 6;
                        offset = 20;
                    }
                }
                else
                {
                    nBits = 4;
                    offset = 4;
                }
            }
            else
            {
                nBits = 2;
                offset = 0;
            }

            int i = 0;
            for (int j = 0; j < nBits; j++)
            {
                bit = ClientInfo.ShowPage(decoder, ref pCumFreq[c]);
                // The context index stays below 512. Bit 8 stays set once c reaches 256, and the
                // lower bits shift in each new bit.
                c = ((c << 1) & 511) | ((c & 256) | bit);
                i = (i << 1) | bit;
            }

            // Example: sign 0, prefix 10, magnitude bits 0011 give 3 + 4 = 7. A sign of 1 negates
            // the result.
            i += offset;
            i = (sign == 0) ? i : -i;
            result = i;
            // Returns 1 only for a set sign with a zero result (negative zero). Any other result
            // returns 0.
            return (sign == 0 || i != 0) ? 0 : 1;
        }
    }

    internal class AssistantService
    {
        /// <summary>
        /// The values 1, 2 and 4 are distinct single bits, so they can be combined with OR.
        /// </summary>
        internal const int namesAvailable = 1;
        internal const int activeVariable = 2;
        internal const int nodeMap = 4;
        internal uint reasonLength;
        internal uint lineDisposed;
        internal int variableDisposed;
        internal int queryAvailable;
        internal byte[] filterMap;
        
        public AssistantService()
        {
        }
    }
}
