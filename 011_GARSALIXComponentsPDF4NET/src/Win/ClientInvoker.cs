/*
 * Decodes a byte array into a list of text glyphs through one character map, which is built when
 * the decoder is created. FormatActivity creates that decoder on first use and returns the same
 * instance afterwards. InsertDisk reads one code at a time, looks up its Unicode value and records
 * both in a glyph.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Decodes character map encoded bytes into text glyphs.
    /// </summary>
    internal class ClientInvoker : EditorLoader
    {
        #region Constructors

        private PageEditor characterMap;

        internal ClientInvoker()
        {
            // The map is built from the string that TreeNodeStack.SortEmulator returns, once for
            // each instance.
            characterMap = PageEditor.ReplaceStub(TreeNodeStack.SortEmulator(562408));
        }

        #endregion

        #region Singleton

        private static ClientInvoker instance;

        /// <summary>
        /// Gets the shared decoder.
        /// </summary>
        /// <value></value>
        internal static ClientInvoker FormatActivity
        {
            get
            {
                if (instance == null)
                {
                    instance = new ClientInvoker();
                }
                return instance;
            }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Converts bytes into unicode string.
        /// </summary>
        /// <param name="data">Array of bytes.</param>
        /// <returns></returns>
        internal override List<PDFTextGlyph> InsertDisk(byte[] data)
        {
            List<PDFTextGlyph> glyphList = new List<PDFTextGlyph>();
            int offset = 0;
            while (offset < data.Length)
            {
                int uniCharInt;
                int charSize;
                // OrderNetwork reads one code starting at offset and returns its width in bytes
                // through charSize, so codes can vary in length.
                uniCharInt = this.characterMap.OrderNetwork(data, offset, out charSize);                
                // SearchAssembly returns -1 when the code has no Unicode value, and the glyph then
                // keeps its code with empty Text.
                int intRes = this.characterMap.SearchAssembly(uniCharInt);
                PDFTextGlyph curGlyph = new PDFTextGlyph() 
                { 
                    AddBuilder = uniCharInt, 
                    Text = intRes != -1 ? ((char)intRes).ToString() : "" 
                };                
                glyphList.Add(curGlyph);
                // Moving forward by charSize is what ends the loop, and empty data returns an
                // empty list.
                offset += charSize;
            }
            return glyphList;
        }
        #endregion
    }
}
