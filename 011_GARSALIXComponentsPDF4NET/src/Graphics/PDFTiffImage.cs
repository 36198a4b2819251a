/*
 * Loads a TIFF image from a file path or a stream and exposes one of its frames as a PDF image.
 * LoadTiff parses the stream through tiffFile, records how many entries its SortEmulator holds and
 * then selects a frame through ActiveFrame. Each frame change clamps the index, rejects some
 * compression types and zero-sized frames, rebuilds OrderNetwork from that frame and derives
 * colorSpace from its ColorSpace entry. Width and Height read and write OrderNetwork, so they
 * always describe the frame selected last.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <exclude />
    public class PDFTiffImage : PDFImage
    {
        /// <summary>
        /// Parsed TIFF data; every frame lookup goes through its SortEmulator list.
        /// </summary>
        private GARSALIX.Components.PDF4NET.Win.FileOptions tiffFile;
        private int frameCount;
        /// <summary>
        /// Index into tiffFile.SortEmulator for the frame that OrderNetwork and the resolution
        /// getters currently reflect.
        /// </summary>
        private int activeFrame;

        public PDFTiffImage(string fileName) : this(fileName, 0)
        {
        }

        public PDFTiffImage(string fileName, int frameIndex)
        {
            // The file is only held open while it is parsed, and FileShare.Read lets other readers
            // open it at the same time.
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                this.LoadTiff(stream, frameIndex);
            }
        }

        public PDFTiffImage(Stream stream) : this(stream, 0)
        {
        }

        public PDFTiffImage(Stream stream, int frameIndex)
        {
            this.LoadTiff(stream, frameIndex);
        }

        private void LoadTiff(Stream stream, int frameIndex)
        {
            this.tiffFile = new GARSALIX.Components.PDF4NET.Win.FileOptions();
            this.tiffFile.FindProject(stream);
            this.frameCount = this.tiffFile.SortEmulator.Count;
            // Starting at -1 means any non-negative requested index differs from the stored one,
            // so the setter below builds OrderNetwork on the first assignment.
            this.activeFrame = -1;
            ActiveFrame = frameIndex;
        }

        public int FrameCount
        {
            get { return this.frameCount; }
        }

        public int ActiveFrame
        {
            get { return this.activeFrame; }
            set
            {
                // The comparison uses the unclamped value, so asking again for an out-of-range
                // index repeats the whole rebuild.
                if (value != this.activeFrame)
                {
                    this.activeFrame = value;
                    // Out-of-range indexes are clamped rather than rejected: with 3 frames, 5
                    // becomes 2 and -3 becomes 0.
                    if (this.activeFrame > this.tiffFile.SortEmulator.Count - 1)
                    {
                        this.activeFrame = this.tiffFile.SortEmulator.Count - 1;
                    }
                    if (this.activeFrame < 0)
                    {
                        this.activeFrame = 0;
                    }
                    FormTree frame = this.tiffFile.SortEmulator[this.activeFrame];
                    TiffCompression compression;
                    // The compression entry is optional; without it the frame is not checked here
                    // and is decoded as it is.
                    if (frame.HideReference.ContainsKey(EmulatorContext.urlDisposed))
                    {
                        compression = (TiffCompression)(int)frame.HideReference[EmulatorContext.urlDisposed].ReduceFunction;
                        if (compression == TiffCompression.JPEG || compression == TiffCompression.JPEG2 ||
                            compression == TiffCompression.PackBits)
                        {
                            throw new TiffDecodeException(TreeNodeStack.SortEmulator(72298));
                        }
                    }
                    int frameWidth = frame.FormatActivity;
                    int frameHeight = frame.SplitWindow;
                    // The product is zero when either dimension is zero, so a frame with no width
                    // or no height is rejected.
                    if (frameWidth*frameHeight == 0)
                    {
                        throw new TiffDecodeException(TreeNodeStack.SortEmulator(72385));
                    }
                    // The frame's data replaces OrderNetwork, so any earlier Width or Height
                    // assignment is lost when the frame changes.
                    OrderNetwork = frame.GenerateWindow(false);
                    colorSpace =
                        PDFColorSpace.CreateFromCosColorSpace(OrderNetwork[PDFNames.ColorSpace]);
                }
            }
        }

        public override int Width
        {
            get { return OrderNetwork.PrintSolution(TreeNodeStack.SortEmulator(25149), 0); }

            set
            {
                // Zero and negative sizes are refused; an accepted value is stored as a number in
                // the OrderNetwork dictionary.
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13053), TreeNodeStack.SortEmulator(72035));
                }
                OrderNetwork[PDFNames.Width] = new PDFCosNumber((double)value);
            }
        }

        public override int Height
        {
            get { return OrderNetwork.PrintSolution(TreeNodeStack.SortEmulator(25162), 0); }

            set
            {
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13064), TreeNodeStack.SortEmulator(72122));
                }
                OrderNetwork[PDFNames.Height] = new PDFCosNumber((double)value);
            }
        }

        public double SourceXResolution
        {
            // Reads the horizontal resolution stored for the active frame, not for the first
            // frame.
            get { return this.tiffFile.SortEmulator[this.activeFrame].PrintAssistant; }
        }

        public double SourceYResolution
        {
            get { return this.tiffFile.SortEmulator[this.activeFrame].ReplaceBuilder; }
        }

        internal static bool SplitWindow(Stream stream)
        {
            var header = new byte[4];
            stream.Read(header, 0, 4);
            // Seeking back leaves the stream where it was, so the caller can still read from the
            // header; the stream must support seeking.
            stream.Seek(-4, SeekOrigin.Current);
            // Accepts an "II" or "MM" byte order mark followed by the value 42 in either byte
            // order.
            return ((header[0] == 'I' && header[1] == 'I') || (header[0] == 'M' && header[1] == 'M')) && ((header[2] == 42 && header[3] == 0) || (header[2] == 0 && header[3] == 42));
        }
    }
}
