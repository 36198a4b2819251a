/*
 * Converts between bytes and strings at one character per byte. Byte values 0x80 to 0x9F go
 * through a lookup table; every other value maps to the character with the same code.
 */
using System;
using System.Text;

namespace App.Rendering
{
    internal static class PdfBytesConverter
    {
        #region Fields (1)

        /// <summary>
        /// Indexed by byte value minus 0x80; EncodeString skips its spaces, so a space always
        /// encodes as 0x20.
        /// </summary>
        private static string extendedChars = "€ ‚ƒ„…†‡ˆ‰Š‹Œ Ž  ‘’“”•–—˜™š›œ žŸ";

        #endregion

        #region Methods (2)

        public static string DecodeBytes(byte[] bytes, int offset, int count)
        {
            StringBuilder builder = new StringBuilder();
            // Stops at the end of the array when offset + count runs past it.
            for (int i = Math.Min(offset + count, bytes.Length), j = offset; j < i; j++)
            {
                if ((bytes[j] >= 0x80) && (bytes[j] < 160))
                {
                    builder.Append(extendedChars[bytes[j] - 0x80]);
                }
                else
                {
                    builder.Append(Convert.ToChar(bytes[j]));
                }
            }
            return builder.ToString();
        }

        public static byte[] EncodeString(string text)
        {
            byte[] buffer = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                if ((text[i] != ' ') && extendedChars.Contains(Convert.ToString(text[i])))
                {
                    // Contains and IndexOf both find the first occurrence in the table.
                    buffer[i] = (byte)(0x80 + extendedChars.IndexOf(text[i]));
                }
                else
                {
                    // A character above 0xFF cannot fit in one byte and becomes '?'.
                    buffer[i] = text[i] <= 0xFF ? Convert.ToByte(text[i]) : (byte)'?';
                }
            }
            return buffer;
        }

        #endregion
    }
}
