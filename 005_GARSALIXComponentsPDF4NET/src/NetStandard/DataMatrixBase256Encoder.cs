using System;


using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Encodes data by means of the Base 256 encodation scheme.
    /// </summary>
    internal class DataMatrixBase256Encoder : DataMatrixEncoder
    {
        
        /// <summary>
        /// Creates a new instance of DataMatrixBase256Encoder class.
        /// </summary>
        internal DataMatrixBase256Encoder()
        {
        }
        
        private byte RandomizeByte(int channel, int t)
        {
            int random = (149 * (t + 1)) % 255 + 1;
            int encoded = channel + random;
            if (encoded <= 255)
                return (byte)encoded;
            else
                return (byte)(encoded - 256);
        }

        /// <summary>
        /// Encodes the given data using the Base 256 encodation scheme.
        /// </summary>
        /// <param name="image">The data to be encoded.</param>
        /// <returns>The encoded data.</returns>
        internal override byte[] Encode(byte[] image)
        {
            if (image == null)
                return null;

            int w = 1;
            if(image.Length > 249)
                w++;

            byte[] scanline = new byte[1 + w + image.Length];
            scanline[0] = 231;
            
            if(image.Length <= 249)
                scanline[1] = (byte)image.Length;
            else
            {
                scanline[1] = (byte)((image.Length / 250) + 249);
                scanline[2] = (byte)(image.Length % 250);
            }

            System.Array.Copy(image, 0, scanline, 1 + w, image.Length);
            
            for (int t = 1; t < scanline.Length; t++)
            {
                    scanline[t] = this.RandomizeByte(scanline[t], t);
            }
            
            return scanline;
        }
    }
}
