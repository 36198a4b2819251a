using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;


namespace GARSALIX.Components.PDF4NET.Graphics.Images
{
    /// <summary>
    /// Imagefilter used to create .NET-images from pdf image filter output
    /// </summary>
    internal class BitmapFilter
    {
        private byte[] bitmapData;
        private int bitmapWidth;
        private int bitmapHeight;
        /// <summary>
        /// Defaults to CCITTG32 when the type is not set.
        /// </summary>
        private global::pdf4net_symbol000051.pdf4net_symbol00010 bitmapType = global::pdf4net_symbol000051.pdf4net_symbol00010.CCITTG32;
        private bool blackIsZero;
        private bool bitmapMSBFirst;
        /// <summary>
        /// Both resolutions default to 96 and are written as the TIFF X/Y resolution numerators.
        /// </summary>
        private int bitmapXRes = 96;
        private int bitmapYRes = 96;

        /// <summary>
        /// Encoded image data
        /// </summary>
        public byte[] Data
        {
            get
            {
                return bitmapData;
            }
            set
            {
                bitmapData = value;
            }
        }
        /// <summary>
        /// W
        /// </summary>
        public int Width
        {
            get
            {
                return bitmapWidth;
            }
            set
            {
                bitmapWidth = value;
            }
        }
        /// <summary>
        /// H
        /// </summary>
        public int Height
        {
            get
            {
                return bitmapHeight;
            }
            set
            {
                bitmapHeight = value;
            }
        }
        /// <summary>
        /// Type
        /// </summary>
        public global::pdf4net_symbol000051.pdf4net_symbol00010 BitmapType
        {
            get
            {
                return bitmapType;
            }
            set
            {
                bitmapType = value;
            }
        }
        /// <summary>
        /// Photometric interpretation written to the TIFF header
        /// </summary>
        public bool BlackIsZero
        {
            get
            {
                return blackIsZero;
            }
            set
            {
                blackIsZero = value;
            }
        }
        /// <summary>
        /// Passed to the G4 decoder
        /// </summary>
        public bool MSBFirst
        {
            get
            {
                return bitmapMSBFirst;
            }
            set
            {
                bitmapMSBFirst = value;
            }
        }
        /// <summary>
        /// X-Res
        /// </summary>
        public int XResolution
        {
            get
            {
                return bitmapXRes;
            }
            set
            {
                bitmapXRes = value;
            }
        }
        /// <summary>
        /// Y-Res
        /// </summary>
        public int YResolution
        {
            get
            {
                return bitmapYRes;
            }
            set
            {
                bitmapYRes = value;
            }
        }

        /// <summary>
        /// Returns the bitmap
        /// </summary>
        /// <returns></returns>
        public Bitmap CreateBitmap(MemoryStream finalImageStream)
        {
            Bitmap thisBitmap = null;

            // G4 data with MSBFirst false skips the managed decoder and goes straight to the TIFF
            // path. If decoding throws, thisBitmap stays null and the TIFF path is also used.
            if(bitmapMSBFirst || bitmapType != global::pdf4net_symbol000051.pdf4net_symbol00010.CCITTG4)
            {
                try
                {
                    //decode image
                    byte[] image = new byte[((bitmapWidth+7)/8)*bitmapHeight];
                    // The buffer holds one bit per pixel, with each row rounded up to whole bytes.
                    global::pdf4net_symbol00004.pdf4net_symbol000031 f = new global::pdf4net_symbol00004.pdf4net_symbol000031(1, bitmapWidth, bitmapHeight);
                    if(bitmapType == global::pdf4net_symbol000051.pdf4net_symbol00010.CCITTG4)
                        f.pdf4net_symbol00001(image, bitmapData, 0, bitmapHeight, 0, bitmapMSBFirst);
                    else if(bitmapType == global::pdf4net_symbol000051.pdf4net_symbol00010.CCITTG31)
                        f.pdf4net_symbol00001(image, bitmapData, 0, bitmapHeight);
                    else
                        f.pdf4net_symbol00001(image, bitmapData, 0, bitmapHeight, 5);
                    
                    //since there is sometime an 4-byte alignment problem with GDI we 
                    // need to convert to next 4-byte aligned offset
                    int imglen = (bitmapWidth+7)/8; //bytes per line
                    // GDI+ 1bpp rows start on 4-byte boundaries, so each row is padded. Example:
                    // width 100 gives imglen 13 and md 16, so 50 rows take 800 bytes instead of
                    // 650.
                    int md=(imglen+3)/4*4;
                    if(md != imglen/4)
                    {
                        // Padding bytes stay zero because a new array is zero-filled.
                        byte[] aImage = new byte[md*bitmapHeight];
                        int sy;
                        for(sy = 0; sy < bitmapHeight; sy++)
                        {
                            Array.Copy(image, sy*imglen, aImage, sy*md, imglen);
                        }
                        image = aImage;
                    }

                    thisBitmap = new Bitmap(bitmapWidth, bitmapHeight, PixelFormat.Format1bppIndexed);

                    BitmapData bdest = thisBitmap.LockBits(new Rectangle(0,0,bitmapWidth,bitmapHeight),
                        ImageLockMode.WriteOnly, thisBitmap.PixelFormat);
                    
                    // The copy assumes bdest.Stride equals md.
                    System.Runtime.InteropServices.Marshal.Copy(image, 0, bdest.Scan0, image.Length);
                    
                    thisBitmap.UnlockBits(bdest);

                    //we have a wrong palette because of different defaults in .NET -> swap entries
                    ColorPalette p = thisBitmap.Palette;
                    // The default 1bpp palette has black at 0 and white at 1. Swapping makes a 0
                    // bit white and a 1 bit black.
                    Color tmp = p.Entries[0];
                    p.Entries[0] = p.Entries[1];
                    p.Entries[1] = tmp;
                    thisBitmap.Palette = p;
                }
                catch(global::pdf4net_symbol00002.pdf4net_symbol00004)
                {}
            }

            //This is the default if there is no thisBitmap yet
            if(thisBitmap == null)
            {
                //create a TIFF-Stream in memory			
                CreateTiffHeader(finalImageStream);
                finalImageStream.Position = 0;

                //load this bitmap to .NET image
                thisBitmap = new Bitmap(finalImageStream);
                
                // The palette comes from the TIFF decode, which reflects BlackIsZero.
                ColorPalette p = thisBitmap.Palette;
                
                // A Bitmap loaded from a stream needs that stream for its whole lifetime. Copying
                // the pixels into a fresh bitmap frees the result from finalImageStream.
                BitmapData bdest = thisBitmap.LockBits(new Rectangle(0,0,bitmapWidth,bitmapHeight),
                    ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
                
                // The new bitmap has the same width and format, so its stride matches
                // bdest.Stride.
                byte[] image = new byte [bdest.Stride * bitmapHeight];
                System.Runtime.InteropServices.Marshal.Copy(bdest.Scan0, image, 0, image.Length);
                thisBitmap.UnlockBits(bdest);

                thisBitmap.Dispose();
                
                thisBitmap = new Bitmap(bitmapWidth,bitmapHeight, PixelFormat.Format1bppIndexed);
                bdest = thisBitmap.LockBits(new Rectangle(0,0,bitmapWidth,bitmapHeight),
                    ImageLockMode.WriteOnly, thisBitmap.PixelFormat);

                System.Runtime.InteropServices.Marshal.Copy(image, 0, bdest.Scan0, image.Length);
                thisBitmap.UnlockBits(bdest);

                thisBitmap.Palette = p;
            }
            return thisBitmap;
        }

        /// <summary>
        /// Creates a TIFF-header - the input stream is used as a base-data buffer for the image - 
        /// the image data follows the header and the resolution values
        /// </summary>
        /// <param name="m"></param>
        public void CreateTiffHeader(MemoryStream m)
        {
            // Offsets in the tags are absolute, so the header must start at position 0 of m.
            BinaryWriter w = new BinaryWriter(m);
            int tiffType=0; //Group 3 options
            // dataOffset is the TIFF Compression value: 4 (Group 4) by default, 3 (Group 3) for
            // CCITTG31/CCITTG32.
            int dataOffset = 4;

            if(bitmapType == global::pdf4net_symbol000051.pdf4net_symbol00010.CCITTG31 || bitmapType == global::pdf4net_symbol000051.pdf4net_symbol00010.CCITTG32)
            {
                dataOffset = 3;
                // T4Options bit 2 marks fill bits before EOL. CCITTG32 adds bit 0 for 2-D coding,
                // giving 5.
                tiffType = 4; //G31 and G32 are the same
                if(bitmapType == global::pdf4net_symbol000051.pdf4net_symbol00010.CCITTG32)
                    tiffType++;
            }
            
            //swithc to little endian 
            w.Write((short)18761);
            w.Write((short)42);
            w.Write(8);

            // This count must equal the number of WriteTiffTag calls below. The tags are kept in
            // ascending order.
            w.Write((short)15); //AnzTiffTags

            WriteTiffTag(w, (short)256, 4, bitmapWidth); //Bildweite
            WriteTiffTag(w, (short)257, 4, bitmapHeight); //Bildhoehe
            WriteTiffTag(w, (short)258, 3, 1); //Pix_Bit
            WriteTiffTag(w, (short)259, 3, dataOffset); //Code-Typ
            // PhotometricInterpretation: 0 means white is zero, 1 means black is zero.
            WriteTiffTag(w, (short)262, 3, blackIsZero?1:0); //Farb-Info
            WriteTiffTag(w, (short)266, 3, 1); //fild order
            // 8 header + 2 count + 15×12 entries = 190. Add 4 for the next-IFD offset and two
            // 8-byte rationals, and the data starts at 210.
            WriteTiffTag(w, (short)273, 4, 210); //Data_Offset
            WriteTiffTag(w, (short)277, 3, 1); //Samples per Pix
            // A single strip holds the whole image, with all encoded bytes.
            WriteTiffTag(w, (short)278, 4, bitmapHeight); //Rows per Strip
			WriteTiffTag(w, (short)279, 4, (int)bitmapData.Length); //Bytes per Strip
            // RATIONAL values do not fit in an entry, so the value is the offset of a
            // numerator/denominator pair: 194 for X, 202 for Y.
            WriteTiffTag(w, (short)282, 5, 194); //X Resolution
            WriteTiffTag(w, (short)283, 5, 202); //Y Resolution
	        WriteTiffTag(w, (short)292, 4, tiffType); //Group 3 Options 
            WriteTiffTag(w, (short)293, 4, 0); //Parameter G31
            // Resolution unit 2 means inches.
            WriteTiffTag(w, (short)296, 3, 2); //Einheit Res	

            // The leading 0 ends the IFD chain. Each resolution is then written as value/1.
            w.Write(0);w.Write(bitmapXRes);
            w.Write(1);w.Write(bitmapYRes);
            w.Write(1);

            //write data
            w.Write(bitmapData);
        }

        /// <summary>
        /// Each IFD entry is 12 bytes with a count of 1. A SHORT value written as a little-endian
        /// int lands in the entry's first two bytes, as TIFF expects.
        /// </summary>
        private void WriteTiffTag(BinaryWriter w, short tag, short fieldType, int value)
        {
            w.Write(tag);
            w.Write(fieldType);
            w.Write(1);
            w.Write(value);
        }
    }
}
