using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Win
{    
    /// <summary>
    /// Text encoder for 16-bit string encoding.
    /// </summary>
    internal class EditorStack : PageOptions
    {
        #region Constructors

        internal EditorStack(bool vertical)
        {
            isVertical = vertical;
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Both shared instances are created when the type is first used. They differ only in the
        /// vertical flag.
        /// </summary>
        private static EditorStack horizontalEncoder = new EditorStack(false);
        private static EditorStack verticalEncoder = new EditorStack(true);

        /// <summary>
        /// Gets the code of a character.
        /// </summary>
        /// <param name="character">The character.</param>
        /// <returns></returns>
        internal override int TestPartition(char character)
        {
            // No single-character code table exists for this encoder, so -1 is returned for every
            // character.
            return -1;      // The TextEncoder class only handle Unicode encodings.
        }

        internal override char[] HideReference(int code)
        {
            // The code is cast straight to a char, so values above 0xFFFF are truncated to their
            // low 16 bits.
            return new char[] { (char)code };
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="text">The string.</param>
        /// <returns></returns>
        internal override byte[] DetachQueue(string text)
        {
            byte[] retVal = null;
            if (text != null)
            {
                // A null text returns null rather than an empty array. An empty string gives a
                // zero-length array.
                retVal = new byte[text.Length * 2];
                int dummy = DetachQueue(text, retVal, 0);
            }
            return retVal;
        }
        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="text">The string.</param>
        /// <param name="buffer">The byte array.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>Number of emitted bytes.</returns>
        internal override int DetachQueue(string text, byte[] buffer, int offset)
        {
            int numBytes = 0;
            if (text != null)
            {
                for (int c = 0; c < text.Length; c++)
                {
                    int cValue = (int)text[c];
                    // Each UTF-16 code unit is written high byte first, so 'A' (0x0041) becomes
                    // 0x00 0x41. Surrogate pairs pass through as two separate units.
                    buffer[offset + (2 * c)] = (byte)((cValue >> 8) & 0xff);
                    buffer[offset + (2 * c) + 1] = (byte)(cValue & 0xff);
                }
                // The count is always twice the string length. The buffer must hold offset plus
                // that many bytes, or indexing throws.
                numBytes = text.Length * 2;                
            }
            return numBytes;
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <param name="start">Block start offset.</param>
        /// <param name="length">Block length.</param>
        /// <returns>String representation.</returns>
        internal override string DeleteToolbar(byte[] data, int start, int length)
        {
            // Decoding is not supported by this encoder and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the horizontal text encoder.
        /// </summary>
        /// <value>The text encoder.</value>
        internal static EditorStack SplitWindow
        {
            get { return horizontalEncoder; }
        }

        /// <summary>
        /// Gets the vertical text encoder.
        /// </summary>
        /// <value>The text encoder.</value>
        internal static EditorStack PrintAssistant
        {
            get { return verticalEncoder; }
        }
        #endregion
    }
}
