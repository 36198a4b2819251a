#region

using GARSALIX.Components.PDF4NET.Core.Encodings;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
    /// Represents no operation text encoding.
	/// </summary>
	internal class ReferenceType : PDFEncoding
	{
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceType"/> class.
        /// </summary>
        public ReferenceType()
        {
        }
        #endregion

        #region PDFEncoding members

        /// <summary>
        /// Maps a code to characters. Does nothing.
        /// </summary>
        /// <param name="code">
        ///		Code.
        /// </param>
        /// <param name="symbols">
        ///     Character symbols.
        /// </param>
        internal override void LoadBookmark(int code, string symbols)
        {
        }

        /// <summary>
        /// Gets the code of a character.
        /// </summary>
        /// <param name="symbol">
        /// Character symbol.
        /// </param>
        /// <returns>
        /// Always -1.
        /// </returns>
        internal override int ConnectForm(char symbol)
        {
            // A result of -1 means the character is not encoded.
            return -1;
        }

        /// <summary>
        /// Gets the characters of a code.
        /// </summary>
        /// <param name="code">
        ///     Code.
        /// </param>
        /// <returns>
        /// Always null.
        /// </returns>
        internal override char[] ExtractPackage(int code)
        {
            // Callers that use the result must handle null.
            return null;
        }

        /// <summary>
        /// Gets the codes of the characters.
        /// </summary>
        /// <param name="symbols">
        /// Symbols.
        /// </param>
        /// <returns>
        /// Always null.
        /// </returns>
        internal override byte[] ViewRegistry(string symbols)
        {
            return null;
        }

        /// <summary>
        /// No codes are written, and a result of 0 means no character was converted.
        /// </summary>
        internal override int ViewRegistry(string symbols, byte[] codes)
        {
            return 0;
        }

        /// <summary>
        /// Gets the text of the codes.
        /// </summary>
        /// <param name="codes">
        /// Codes.
        /// </param>
        /// <param name="offset">
        /// Offset.
        /// </param>
        /// <param name="length">
        /// Length.
        /// </param>
        /// <returns>
        /// Always null.
        /// </returns>
        internal override string ListPciture(byte[] codes, int offset, int length)
        {
            // Null is returned even for a non-null input.
            return null;
        }
        #endregion
	}
}
