using System;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Used as a base class for encodings that map arbitrary text to single bytes and save memory
    /// </summary> 
    internal class ConditionType : PDFEncoding
    {

        /// <summary>
        /// ConditionType.variableID shows codes which are mapped to certain characters
        /// </summary> 
        protected string variableID = null;
        /// <summary>
        /// ConditionType.currentManager contains actual byte values of character codes
        /// </summary> 
        protected byte[] currentManager = null;

        internal ConditionType()
            : base()
        {
            currentManager = new byte[256];
        }

        /// <summary>
        /// Adds encoding for additional character to the encoding
        /// </summary> 
        internal override void OrderNetwork(int code, string character)
        {
            // The code is truncated to a byte, so code 321 lands on 65. Codes that are not in the
            // table are ignored.
            int mapPos = Array.IndexOf<byte>(currentManager, (byte)code);
            if (mapPos != -1)
            {
                // Replaces exactly one position. A multi-character value lengthens the string and
                // shifts every later position, which is why CommandStack stores those separately.
                string leftPart = variableID.Substring(0, mapPos);
                string rightPart = variableID.Substring(mapPos + 1);

                variableID = leftPart + character + rightPart;
            }
        }

        /// <summary>
        /// Gets offset of this character in encoding's table.
        /// </summary> 
        internal override int TestPartition(char ch)
        {
            return variableID.IndexOf(ch);
        }

        /// <summary>
        /// Gets unicode value for the character.
        /// </summary> 
        internal override char[] HideReference(int codePosition)
        {
            // Throws when the code is not in the table, because an index of -1 is used directly.
            int unicharPosition = Array.IndexOf<byte>(currentManager, (byte)codePosition);
            return new char[] { variableID[unicharPosition] };
        }

        /// <summary>
        /// Gets code(s) for character(s).
        /// </summary> 
        internal override byte[] DetachQueue(string text)
        {
            if (text == null)
                return null;

            byte[] codes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                // Characters not in the table fall back to their own value when 255 or below, and
                // otherwise to a space.
                int ch = variableID.IndexOf(text[i]);
                codes[i] = ch >= 0 ? currentManager[ch] : (text[i] <= 255 ? (byte)text[i] : (byte)' ');
            }
            return codes;
        }

        /// <summary>
        /// Converts the string into bytes written into the buffer at the given offset, using the 
        /// encoding one-to-one correspondence for every character, and returns the number of 
        /// characters converted.
        /// </summary> 
        internal override int DetachQueue(string text, byte[] buffer, int offset)
        {
            if (string.IsNullOrEmpty(text))
                return 0;

            // Writes only as much as fits after offset, so the return value can be less than
            // text.Length.
            int charactersRead = Math.Min(text.Length, buffer.Length - offset);

            for (int i = 0; i < charactersRead; i++)
            {
                int ch = variableID.IndexOf(text[i]);
                buffer[offset + i] = ch >= 0 ? this.currentManager[ch] : (text[i] <= 255 ? (byte)text[i] : (byte)' ');
            }
            return charactersRead;
        }

        /// <summary>
        /// Gets Unicode equivalent of a string encoded in buffer
        /// </summary> 
        internal override string DeleteToolbar(byte[] buffer, int offset, int length)
        {
            if (buffer == null)
                return null;

            // Every byte must be present in currentManager, otherwise indexing with -1 throws.
            char[] chars = new char[length];
            for (int i = offset; i < offset + length; i++)
            {
                int pos = Array.IndexOf<byte>(currentManager, buffer[i]);
                chars[i - offset] = variableID[pos];
            }
            return new string(chars);
        }

        /// <summary>
        /// Checks if string can be encoded in this font.
        /// </summary>
        internal override bool BuildForm(string text)
        {
            // Null text counts as encodable.
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (variableID.IndexOf(text[i]) == -1)
                        return false;
                }
            }

            return true;
        }


    }
}
