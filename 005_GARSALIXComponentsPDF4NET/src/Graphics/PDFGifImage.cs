/*
 * Turns one frame of a GIF into a PDF image. ReadImage decodes the whole stream with GifDecoder up
 * front and keeps the decoder. Switching ActiveFrame later rebuilds the image dictionary from the
 * stored frames without reading the stream again. Each frame switch replaces ImageStream and
 * recomputes the color space from the new stream's ColorSpace entry. IsGifImage is the probe used
 * by PDFImage.Load.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFGifImage : PDFImage
    {
        private Imaging.Gif.GifDecoder gifDecoder;
        private int frameCount;
        private int activeFrame;

        public PDFGifImage(string fileName)
            : this(fileName, 0)
        {
        }

        public PDFGifImage(string fileName, int frameIndex)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                this.ReadImage(stream, frameIndex);
            }
        }

        public PDFGifImage(Stream stream)
            : this(stream, 0)
        {
        }

        public PDFGifImage(Stream stream, int frameIndex)
        {
            this.ReadImage(stream, frameIndex);
        }

        internal void ReadImage(Stream stream, int frameIndex)
        {
            gifDecoder = new Imaging.Gif.GifDecoder();
            gifDecoder.Decode(stream);
            frameCount = gifDecoder.Frames.Count;
            // -1 is a sentinel that makes the ActiveFrame setter see a change for any frameIndex
            // of 0 or more. A frameIndex of -1 equals the sentinel, so nothing is built and the
            // base constructor's empty stream remains.
            activeFrame = -1;
            ActiveFrame = frameIndex;
        }

        public int FrameCount
        {
            get
            {
                return this.frameCount;
            }
        }

        public int ActiveFrame
        {
            get
            {
                return activeFrame;
            }
            set
            {
                // The comparison is against the stored, already clamped index. With 3 frames,
                // after 7 was clamped to 2, assigning 7 again rebuilds the same frame.
                if (value != this.activeFrame)
                {
                    this.activeFrame = value;
                    // Out-of-range indices are clamped instead of rejected: with 3 frames, 7
                    // becomes 2 and -5 becomes 0.
                    if (this.activeFrame > (gifDecoder.Frames.Count - 1))
                    {
                        this.activeFrame = gifDecoder.Frames.Count - 1;
                    }
                    if (this.activeFrame < 0)
                    {
                        this.activeFrame = 0;
                    }
                    GifFrame frame = gifDecoder.Frames[activeFrame];
                    int width = frame.Width;
                    int height = frame.Height;
                    // A zero width or height in the chosen frame throws GifDecodeException before
                    // the current ImageStream is replaced. The stored index has already moved to
                    // the new frame at that point.
                    if (width * height == 0)
                    {
                        throw new Imaging.Gif.GifDecodeException("Invalid GIF image, width or height is zero.");
                    }
                    // Replaces the whole dictionary. Entries written earlier through setters such
                    // as Mask, Interpolate or Measure are therefore not on the new stream, while
                    // their backing fields keep their values.
                    ImageStream = frame.CreateImageStream(false);
                    colorSpace = PDFColorSpace.CreateFromCosColorSpace(ImageStream[Core.PDFNames.ColorSpace]);
                }
            }
        }

        public override int Width
        {
            get
            {
                return ImageStream.RegisterWindow("/Width", 0);
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Width", "Width cannot be less than or equal to zero.");
                }

                ImageStream[Core.PDFNames.Width] = new PDFCosNumber(value);
            }
        }

        public override int Height
        {
            get
            {
                return ImageStream.RegisterWindow("/Height", 0);
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Height", "Height cannot be less than or equal to zero.");
                }

                ImageStream[Core.PDFNames.Height] = new PDFCosNumber(value);
            }
        }

        internal static bool IsGifImage(Stream stream)
        {
            // Saves and restores Position so the probe does not consume the signature. This needs
            // a seekable stream.
            long position = stream.Position;
            bool isGif = Imaging.Gif.GifDecoder.IsGifSignature(stream);
            stream.Position = position;
            return isGif;
        }
    }
}
