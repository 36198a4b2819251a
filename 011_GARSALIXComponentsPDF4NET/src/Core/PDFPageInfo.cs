/*
 * Reads a page's boundary boxes and rotation from its page dictionary once, at construction, and
 * exposes them read-only. Each box is looked up through ClientManager.CleanMemory and stays null
 * when the entry is missing or is not an array. Width and Height give the displayed size from the
 * crop box, or from the media box when there is no crop box. They swap the two sides for any
 * rotation whose absolute value is not 0 or 180.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using System;

namespace GARSALIX.Components.PDF4NET.Core
{
    public class PDFPageInfo
    {
        private PDFStandardRectangle mediaBox;
        private PDFStandardRectangle cropBox;
        private PDFStandardRectangle artBox;
        private PDFStandardRectangle trimBox;
        private PDFStandardRectangle bleedBox;
        private int rotation;
        private PDFSeparationInfo separationInfo;
        internal PDFPageInfo(PDFCosDictionary pageDictionary)
        {
            PDFCosArray mediaBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.MediaBox) as PDFCosArray;
            if (mediaBoxArray != null)
            {
                this.mediaBox = new PDFStandardRectangle(mediaBoxArray);
            }
            PDFCosArray cropBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.CropBox) as PDFCosArray;
            if (cropBoxArray != null)
            {
                this.cropBox = new PDFStandardRectangle(cropBoxArray);
            }
            PDFCosArray artBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.ArtBox) as PDFCosArray;
            if (artBoxArray != null)
            {
                this.artBox = new PDFStandardRectangle(artBoxArray);
            }
            PDFCosArray trimBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.TrimBox) as PDFCosArray;
            if (trimBoxArray != null)
            {
                this.trimBox = new PDFStandardRectangle(trimBoxArray);
            }
            PDFCosArray bleedBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.BleedBox) as PDFCosArray;
            if (bleedBoxArray != null)
            {
                this.bleedBox = new PDFStandardRectangle(bleedBoxArray);
            }
            // The Rotate value is stored as read, without the 0..359 normalization that the
            // Rotation setter applies; a missing entry leaves it at 0.
            PDFCosNumber rotateNumber = ClientManager.CleanMemory(pageDictionary, PDFNames.Rotate) as PDFCosNumber;
            if (rotateNumber != null)
            {
                this.rotation = (int)rotateNumber.Value;
            }
        }
        public PDFStandardRectangle MediaBox
        {
            get
            {
                return this.mediaBox;
            }
        }
        public PDFStandardRectangle CropBox
        {
            get
            {
                return this.cropBox;
            }
        }
        public PDFStandardRectangle ArtBox
        {
            get
            {
                return this.artBox;
            }
        }
        public PDFStandardRectangle TrimBox
        {
            get
            {
                return this.trimBox;
            }
        }
        public PDFStandardRectangle BleedBox
        {
            get
            {
                return this.bleedBox;
            }
        }
        public double Width
        {
            get
            {
                // Abs makes -180 count like 180, so the sides are not swapped. With a 612 by 792
                // crop box and rotation 90, Width is 792. Any other angle, such as 45 or 270, also
                // swaps the sides.
                int angle = Math.Abs(this.Rotation);
                PDFStandardRectangle box = this.CropBox;
                if (box == null)
                {
                    box = this.MediaBox;
                }
                if (box != null)
                {
                    switch (angle)
                    {
                        case 0:
                        case 180:
                        {
                            return box.Width;
                        }
                    }
                    return box.Height;
                }
                // Zero when neither a crop box nor a media box exists.
                return 0;
            }
        }
        public double Height
        {
            get
            {
                // Mirrors Width: rotation 90 on a 612 by 792 box gives a Height of 612.
                int angle = Math.Abs(this.Rotation);
                PDFStandardRectangle box = this.CropBox;
                if (box == null)
                {
                    box = this.MediaBox;
                }
                if (box != null)
                {
                    switch (angle)
                    {
                        case 0:
                        case 180:
                        {
                            return box.Height;
                        }
                    }
                    return box.Width;
                }
                return 0;
            }
        }
        public int Rotation
        {
            get
            {
                return this.rotation;
            }
            // Brings any value into 0..359, for example -90 becomes 270 and 720 becomes 0.
            internal set
            {
                this.rotation = value;
                while (this.rotation < 0)
                {
                    this.rotation += 360;
                }
                while (this.rotation >= 360)
                {
                    this.rotation -= 360;
                }
            }
        }
        public PDFSeparationInfo SeparationInfo
        {
            // Not read from the page dictionary; it stays null until assigned through the internal
            // setter.
            get
            {
                return this.separationInfo;
            }
            internal set
            {
                this.separationInfo = value;
            }
        }
    }
}
