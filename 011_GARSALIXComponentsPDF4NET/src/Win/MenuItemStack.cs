using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// MenuItemStack.
    /// </summary>
	internal class MenuItemStack : PDFEncoding
    {
        /// <summary>
        /// The chars
        /// </summary>
        protected string fontEnabled;

        /// <summary>
        /// The codes
        /// </summary>
        protected byte[] childWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuItemStack"/> class.
        /// </summary>
        internal MenuItemStack()
        {
            // Each character at position i of fontEnabled is paired with the byte at position i of
            // this 256-entry code table.
            childWrapper = new byte[256];
        }

        /// <summary>
        /// Changes the character.
        /// </summary>
        internal override void ChangeNetwork(int pathDisposed, string dataHeader)
        {
            // The (byte) cast keeps only the low 8 bits, so 0x141 is looked up as 0x41. A code
            // missing from the table leaves the characters unchanged.
            int idx = System.Array.IndexOf(childWrapper, (byte)pathDisposed);
            if (idx != -1)
            {
                string left = fontEnabled.Substring(0, idx);
                string right = fontEnabled.Substring(idx + 1);
                fontEnabled = left + dataHeader + right;
            }
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        internal override int DetachDeployment(char pathDisposed)
        {
            // The first occurrence of the character decides its code. A character that is not in
            // the table gives -1.
            int idx = fontEnabled.IndexOf(pathDisposed);
            return idx >= 0 ? childWrapper[idx] : -1;
        }

        /// <summary>
        /// Gets the char.
        /// </summary>
        internal override char[] ViewSelection(int pathDisposed)
        {
            int array = System.Array.IndexOf(childWrapper, (byte)pathDisposed);

            return new char[] { fontEnabled[array] };
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        internal override byte[] QuoteDirectory(string pathDisposed)
        {
            if (pathDisposed == null)
            {
                return null;
            }

            byte[] dataHeader = new byte[pathDisposed.Length];
            for (int i = 0; i < pathDisposed.Length; i++)
            {
                int idx = fontEnabled.IndexOf(pathDisposed[i]);
                // A character missing from the table falls back to its own value if that is at
                // most 0xFF, otherwise to 32. For example, absent 'é' (0xE9) gives 0xE9 and absent
                // '€' (0x20AC) gives 32.
                dataHeader[i] = (idx >= 0 ? childWrapper[idx] : (pathDisposed[i] > 0xff ? (byte)32 : (byte)pathDisposed[i]));
            }

            return dataHeader;
        }

        /// <summary>
        /// Converts Text to bytes.
        /// </summary>
        internal override int QuoteDirectory(string pathDisposed, byte[] dataHeader)
        {
            int reference;

            if (string.IsNullOrEmpty(pathDisposed))
            {
                return 0;
            }
            else
            {
                // At most the buffer length is written, and the count written is returned. A null
                // or empty text returns 0 and leaves the buffer untouched.
                reference = System.Math.Min(pathDisposed.Length, dataHeader.Length);

                for (int i = 0; i < reference; i++)
                {
                    int idx = fontEnabled.IndexOf(pathDisposed[i]);
                    dataHeader[i] = (idx >= 0 ? childWrapper[idx] : (pathDisposed[i] > 0xff ? (byte)32 : (byte)pathDisposed[i]));
                }

                return reference;
            }
        }

        /// <summary>
        /// Gets the Text.
        /// </summary>
        internal override string CheckOutline(byte[] pathDisposed, int dataHeader, int uriHeader)
        {
            if (pathDisposed == null)
            {
                return null;
            }

            // Reads uriHeader bytes starting at offset dataHeader. Each byte maps back through the
            // first table position holding it.
            char[] chars = new char[uriHeader];
            for (int i = dataHeader; i < (dataHeader + uriHeader); i++)
            {
                int idx = System.Array.IndexOf(childWrapper, pathDisposed[i]);
                chars[i - dataHeader] = fontEnabled[idx];
            }

            return new string(chars);
        }

        /// <summary>
        /// Determines whether every character of the specified text is in the encoding.
        /// </summary>
        /// <param name="pathDisposed">The text.</param>
        /// <returns>
        ///   <c>true</c> if every character is in the encoding; otherwise, <c>false</c>.
        /// </returns>
        internal override bool CloseWindow(string pathDisposed)
        {
            // A null or empty text counts as fully contained and returns true.
            if (pathDisposed != null)
            {
                for (int i = 0; i < pathDisposed.Length; i++)
                {
                    if (fontEnabled.IndexOf(pathDisposed[i]) == -1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
