/*
 * Base type for images placed in a PDF. It owns the PDFCosStream that forms the image object and
 * maps typed properties onto entries of that stream's dictionary. Format subclasses fill or
 * replace the stream through ImageStream while decoding, and the setters here then keep each
 * property's backing field and dictionary entry in step. Load sniffs the input with each format's
 * probe in a fixed order and returns the first matching subclass, or null.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Spatial;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFImage
    {
        /// <summary>
        /// ImageDictionary, HideActivator, ImageStream and CosDictionary all return this one field.
        /// Subclasses may swap it, so a reference taken before decoding or a GIF frame change can
        /// point to a stream that is no longer used.
        /// </summary>
        private PDFCosStream imageStream;
        private PDFImageOrientation orientation;
        protected PDFColorSpace colorSpace;
        private PDFImageMask imageMask;
        private PDFAlternateImageCollection alternateImages;
        private PDFMeasure measure;
        private PDFPointData pointData;
        private PDFStructureElement structureElement;

        internal PDFImage()
        {
            // Every image starts with Subtype Image and TopLeft orientation. A subclass that
            // assigns a fresh stream, as PDFJpegImage does, has to set Subtype again itself.
            imageStream = new PDFCosStream();
            imageStream[PDFNames.Subtype] = PDFNames.Image;
            orientation = PDFImageOrientation.TopLeft;
        }

        internal PDFCosStream ImageDictionary { get { return imageStream; } }
        internal PDFCosStream HideActivator { get { return imageStream; } set { imageStream = value; } }
        internal PDFCosStream ImageStream
        {
            get
            {
                return imageStream;
            }
            set
            {
                imageStream = value;
            }
        }

        public PDFImageOrientation Orientation
        {
            get
            {
                return orientation;
            }
            internal set
            {
                orientation = value;
            }
        }

        public int LogicalWidth
        {
            get
            {
                // The four orientations whose names start with Left or Right report the stored
                // Height as the logical width. For example, a 640 by 480 image with LeftTop gives
                // LogicalWidth 480 and LogicalHeight 640.
                switch (orientation)
                {
                    case PDFImageOrientation.TopLeft:
                    case PDFImageOrientation.TopRight:
                    case PDFImageOrientation.BottomRight:
                    case PDFImageOrientation.BottomLeft:
                        return this.Width;
                    case PDFImageOrientation.LeftTop:
                    case PDFImageOrientation.RightTop:
                    case PDFImageOrientation.RightBottom:
                    case PDFImageOrientation.LeftBottom:
                        return this.Height;
                }

                // Values outside the eight listed orientations fall back to the stored Width, as
                // LogicalHeight falls back to Height.
                return this.Width;
            }
        }

        public int LogicalHeight
        {
            get
            {
                switch (orientation)
                {
                    case PDFImageOrientation.TopLeft:
                    case PDFImageOrientation.TopRight:
                    case PDFImageOrientation.BottomRight:
                    case PDFImageOrientation.BottomLeft:
                        return this.Height;
                    case PDFImageOrientation.LeftTop:
                    case PDFImageOrientation.RightTop:
                    case PDFImageOrientation.RightBottom:
                    case PDFImageOrientation.LeftBottom:
                        return this.Width;
                }

                return this.Height;
            }
        }

        public PDFCosDictionary CosDictionary
        {
            get
            {
                return imageStream;
            }
        }

        public virtual int Width
        {
            get
            {
                // Reads /Width through RegisterWindow, passing 0 as the second argument. Every
                // subclass shown overrides both the getter and the setter.
                return imageStream.RegisterWindow("/Width", 0);
            }
            set
            {

            }
        }

        public virtual int Height
        {
            get
            {
                return imageStream.RegisterWindow("/Height", 0);
            }
            set
            {

            }
        }

        public bool Interpolate
        {
            get
            {
                // Reads /Interpolate with false passed as the second argument. The setter always
                // writes an explicit boolean.
                return imageStream.DisposePartition("/Interpolate", false);
            }
            set
            {
                imageStream[PDFNames.Interpolate] = new PDFCosBoolean(value);
            }
        }

        public PDFColorSpace ColorSpace
        {
            get
            {
                return this.colorSpace;
            }
            set
            {
                this.colorSpace = value;
                // The field and the dictionary entry are updated together. Null writes null to the
                // ColorSpace entry instead of the object from SplitSymbol.
                if (this.colorSpace != null)
                {
                    ImageStream[PDFNames.ColorSpace] = colorSpace.SplitSymbol;
                }
                else
                {
                    ImageStream[PDFNames.ColorSpace] = null;
                }
            }
        }

        public int BitsPerComponent
        {
            get
            {
                return ImageStream.RegisterWindow("/BitsPerComponent", 0);
            }
            set
            {
                // Only 1, 2, 4, 8 and 16 are accepted. A value such as 12 throws without touching
                // the dictionary.
                switch (value)
                {
                    case 1:
                    case 2:
                    case 4:
                    case 8:
                    case 16:
                        ImageStream[PDFNames.BitsPerComponent] = new PDFCosNumber(value);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("BitsPerComponent", "BitsPerComponent must be 1, 2, 4, 8 or 16.");
                }
            }
        }

        public PDFImageMask Mask
        {
            get
            {
                return this.imageMask;
            }
            set
            {
                // Both entries are cleared first, so after any assignment, including null, at most
                // one of Mask and SMask is set.
                imageStream[PDFNames.Mask] = null;
                imageStream[PDFNames.SMask] = null;
                this.imageMask = value;
                if (this.imageMask != null)
                {
                    // If AddAddin returns null, the field still holds the new mask but neither
                    // entry is written.
                    PDFCosObject mask = imageMask.AddAddin();
                    if (mask != null)
                    {
                        if (this.imageMask is PDFSoftMask)
                        {
                            imageStream[PDFNames.SMask] = mask;
                        }
                        else
                        {
                            // A hard mask that is a stream is edited in place: ImageMask is set to
                            // true and its ColorSpace entry is nulled before it is linked under
                            // Mask. Any other object type is linked unchanged.
                            if (mask as PDFCosStream != null)
                            {
                                PDFCosStream cosStream = (PDFCosStream)mask;
                                cosStream[PDFNames.ImageMask] = new PDFCosBoolean(true);
                                cosStream[PDFNames.ColorSpace] = null;
                            }
                            imageStream[PDFNames.Mask] = mask;
                        }
                    }
                }
            }
        }

        public PDFAlternateImageCollection AlternateImages
        {
            get
            {
                return this.alternateImages;
            }
            set
            {
                // As with Measure and PointData below, the field and the dictionary entry are
                // updated in the same call, and null clears the entry.
                this.alternateImages = value;
                if (this.alternateImages == null)
                {
                    imageStream[PDFNames.Alternates] = null;
                }
                else
                {
                    imageStream[PDFNames.Alternates] = alternateImages.CloneServer;
                }
            }
        }

        public PDFMeasure Measure
        {
            get
            {
                return this.measure;
            }
            set
            {
                this.measure = value;
                if (this.measure != null)
                {
                    imageStream[PDFNames.Measure] = this.measure.AddProcess;
                }
                else
                {
                    imageStream[PDFNames.Measure] = null;
                }
            }
        }

        public PDFPointData PointData
        {
            get
            {
                return this.pointData;
            }
            set
            {
                this.pointData = value;
                if (this.pointData != null)
                {
                    imageStream[PDFNames.PtData] = this.pointData.CloneServer;
                }
                else
                {
                    imageStream[PDFNames.PtData] = null;
                }
            }
        }

        public PDFStructureElement StructureElement
        {
            get
            {
                return this.structureElement;
            }
            set
            {
                // Only stored in the field; nothing is written to the image dictionary.
                this.structureElement = value;
            }
        }

        public static PDFImage Load(Stream stream)
        {
            PDFImage result = null;

            // Probe order matters: GIF and JPEG are tried before the JPEG 2000 byte test, then
            // PNG, then TIFF, and finally BMP. IsGifImage, IsJpegImage, IsJpeg2000Image and
            // IsBmpImage each put the stream back where they found it, so the chosen constructor
            // starts at the same position as the probe.
            if (PDFGifImage.IsGifImage(stream))
            {
                result = new PDFGifImage(stream);
            }
            else if (PDFJpegImage.IsJpegImage(stream))
            {
                result = new PDFJpegImage(stream);
            }
            else if (PDFJpeg2000Image.IsJpeg2000Image(stream))
            {
                result = new PDFJpeg2000Image(stream);
            }
            else if (PDFPngImage.SaveEditor(stream))
            {
                result = new PDFPngImage(stream);
            }
            else if (PDFTiffImage.DisableLine(stream))
            {
                result = new PDFTiffImage(stream);
            }
            else if (PDFBmpImage.IsBmpImage(stream))
            {
                result = new PDFBmpImage(stream);
            }
            // Stays null when no probe matches, so callers must check the result.
            return result;
        }

        public static PDFImage Load(string fileName)
        {
            // The stream is disposed when Load returns. PDFJpegImage and PDFJpeg2000Image copy the
            // bytes into their own buffer during construction, so they do not read the file
            // afterwards.
            using (FileStream stream = File.OpenRead(fileName))
            {
                return PDFImage.Load(stream);
            }
        }
    }
}
