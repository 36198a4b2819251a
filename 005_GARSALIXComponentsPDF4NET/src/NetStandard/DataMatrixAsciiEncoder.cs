using System.IO;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Encodes data by means of the ASCII encodation scheme.
    /// </summary>
    internal class DataMatrixAsciiEncoder : DataMatrixEncoder
    {
        
        /// <summary>
        /// Creates a new instance of DataMatrixAsciiEncoder class.
        /// </summary>
        internal DataMatrixAsciiEncoder()
        {
        }

        /// <summary>
        /// Encodes the given data using the ASCII encodation scheme.
        /// </summary>
        /// <param name="image">The data to be encoded.</param>
        /// <returns>The encoded data.</returns>
        internal override byte[] Encode(byte[] image)
        {
            if (image == null)
                return null;

            MemoryStream mem = new MemoryStream();
            
            for (int i = 0; i < image.Length; i++)
            {
                if (image[i] < 127)
                {
                    bool written_2digits = false;
                    if (image[i] >= '0' && image[i] <= '9' && (i + 1) < image.Length && image[i + 1] >= '0' && image[i + 1] <= '9')
                    {
                        byte substr = (byte)(130 + (image[i] - 48) * 10 + (image[i + 1] - 48));
                        mem.WriteByte(substr);
                        i++;
                        written_2digits = true;
                    }

                    if (!written_2digits)
                        mem.WriteByte((byte)(image[i] + 1));
                }
                else
                {
                    mem.WriteByte(235);
                    mem.WriteByte((byte)(image[i] - 128 + 1));
                }
            }

            return mem.ToArray();
        }
    }
}
