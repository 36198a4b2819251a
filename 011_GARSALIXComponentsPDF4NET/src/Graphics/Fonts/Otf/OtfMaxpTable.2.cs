using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// This table contains the number of glyphs in the font--the most glyphs
    /// any one font can have is 65,536.
    /// <para>
    /// There are two versions of the 'maxp' table:
    ///     1) version 0.5
    ///     2) version 1.0
    /// </para>
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfMaxpTable : OtfTable
    {
        /// <summary>
        /// Tag is the four ASCII bytes of the table name packed big-endian into a 32-bit value.
        /// </summary>
        internal OtfMaxpTable()
        {
            tag = 0x6D617870;
        }
        #region private members
        private uint namesInstance;
        private ushort dataToken;
        #endregion

        #region internal members

        /// <summary>
        /// 0x00010000 for version 1.0. and 0x0000A000 for version 0.5
        /// </summary>
        internal uint ExtractPciture
        {
            get { return namesInstance; }
            set { namesInstance = value; }
        }
        #endregion

        #region properties
        /// <summary>
        /// Returns the number of glyphs in the font.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort NumGlyphs
        {
            get { return dataToken; }
            set { dataToken = value; }
        }
        #endregion

        #region private methods
        #endregion

        #region internal methods
        /// <summary>
        /// Reads only the 32-bit version and the 16-bit glyph count; the remaining version 1.0
        /// fields are left unread, so this works for both versions.
        /// </summary>
        internal static OtfMaxpTable SortDevice(Stream lastHandler, UInt32 managerMap)
        {
            long pos = lastHandler.Position;

            OtfMaxpTable ct = new OtfMaxpTable();

            if (managerMap > 0)
            {
                // A declared length past the end of the stream marks the table invalid.
                ct.IsValid = (pos + managerMap <= lastHandler.Length);
            }

            // The glyph count follows the version directly, so the version must be read first even
            // though it is not otherwise used here.
            ct.namesInstance = OtfTable.DeployPackage(lastHandler, out ct.isValid);
            ct.dataToken = OtfTable.LoadResource(lastHandler, out ct.isValid);

            return ct;
        }
        #endregion

        #region public methods
        #endregion

    }

}
