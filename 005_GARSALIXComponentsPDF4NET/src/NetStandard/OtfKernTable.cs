/*
 * Loads a kerning table as an array of subtables. Each subtable holds a dictionary from a packed
 * glyph pair to a kerning value scaled to a 1000-unit em. OtfKernTable.Read reads a version and a
 * subtable count, then calls RegistryScope.Read once per subtable. Each subtable read ends by
 * seeking to that subtable's own end, so the next one starts in the right place even after a
 * format that is not parsed. The scale divisor is passed down unchanged to every subtable.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region OtfKernTable 

    /// <summary>
    /// Represents the Kerning table.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class OtfKernTable
        : OtfTable
    {
        #region Members

        private ushort optionsCache;
        private RegistryScope[] sessionHandle;

        #endregion Members

        #region Constructor & Destructor

        internal OtfKernTable()
            : base()
        {
            tag = OtfTableTag.Kern;
        }

        #endregion Constructor

        #region Properties

        internal RegistryScope[] HideMethod
        {
            get { return sessionHandle; }
        }

        #endregion Properties

        #region Methods

        internal static OtfKernTable Read(Stream activeManager, uint parentSyncObject, ushort currentHandler)
        {
            long currentContainer = activeManager.Position;
            OtfKernTable table = new OtfKernTable();
            if (parentSyncObject > 0)
                table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
            table.optionsCache = OtfTable.QuoteComponent(activeManager, ref table.isValid);
            ushort number = OtfTable.QuoteComponent(activeManager, ref table.isValid);
            // The count comes straight from the stream; 0 gives an empty array. Each subtable is
            // read with length 0, so its own bounds check is skipped.
            table.sessionHandle = new RegistryScope[number];
            for (int i = 0; i < number; i++)
                table.sessionHandle[i] = RegistryScope.Read(activeManager, 0, currentHandler);

            return table;
        }
        #endregion Methods
    }

    #endregion OtfKernTable

    #region RegistryScope 

    internal class RegistryScope
        : OtfTable
    {
        #region Members

        private ushort optionsCache;
        private ushort childUrl;
        /// <summary>
        /// Read fills these from the coverage word: bits 0 to 3 become four flags, and the high
        /// byte goes to userDataHandle and serves as the subtable format.
        /// </summary>
        private bool wrapperToken;
        private bool containerHandle;
        private bool sessionEnabled;
        private bool handlerPosition;
        private byte userDataHandle;
        /// <summary>
        /// Kerning values keyed by (left &lt;&lt; 16) + right. The constructor creates it empty, so
        /// subtables of other formats expose an empty dictionary rather than null.
        /// </summary>
        private Dictionary<uint, short> handlerLength;

        #endregion Members

        #region Constructor & Destructor

        internal RegistryScope()
        {
            handlerLength = new Dictionary<uint, short>();
        }

        #endregion Constructor

        #region Properties

        internal Dictionary<uint, short> DeleteCommand
        {
            get { return handlerLength; }
            set { handlerLength = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reads one subtable header and, only for the pair format, its kerning pairs. Either way
        /// the stream is left at the end of the subtable.
        /// </summary>
        internal static RegistryScope Read(Stream activeManager, uint parentSyncObject, ushort currentHandler)
        {
            long currentContainer = activeManager.Position;
            RegistryScope table = new RegistryScope();
            if (parentSyncObject > 0)
                table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
            table.optionsCache = OtfTable.QuoteComponent(activeManager, ref table.isValid);
            table.childUrl = OtfTable.QuoteComponent(activeManager, ref table.isValid);
            ushort coverage = OtfTable.QuoteComponent(activeManager, ref table.isValid);
            table.wrapperToken = (coverage & 1) == 1;
            table.containerHandle = (coverage & 2) == 2;
            table.sessionEnabled = (coverage & 4) == 4;
            table.handlerPosition = (coverage & 8) == 8;
            table.userDataHandle = (byte)(coverage >> 8);
            if (table.userDataHandle == 0)
            {
                // The subtable length caps the pair count: 6 header bytes and 8 format bytes are
                // subtracted, then each pair takes 6. Example: length 62 gives (62 - 14) / 6 = 8,
                // so a declared count of 20 is cut to 8.
                UInt16 pairsMax = (UInt16)(((table.childUrl - 6) - 8) / 6);
                UInt16 pairs = OtfTable.QuoteComponent(activeManager, ref table.isValid);
                if (pairs > pairsMax) pairs = pairsMax;
                // Skips the three 16-bit fields between the pair count and the first pair; the
                // stream must support seeking.
                activeManager.Seek(6, SeekOrigin.Current);
                for (int j = 0; j < pairs; j++)
                {
                    ushort left = QuoteComponent(activeManager, ref table.isValid);
                    ushort right = QuoteComponent(activeManager, ref table.isValid);
                    short value = QuoteView(activeManager, ref table.isValid);
                    // Adding 0.5 and then truncating rounds positive values to the nearest unit,
                    // but for negative values it moves toward zero: -100 with divisor 2048 gives
                    // -48.83 + 0.5 = -48.33, stored as -48.
                    value = (short)((value * 1000.0 / currentHandler) + 0.5);
                    // Left glyph goes in the high 16 bits, right glyph in the low: left 36 and
                    // right 55 give 36 * 65536 + 55 = 2359351. A repeated pair overwrites the
                    // earlier value through the indexer.
                    table.DeleteCommand[((uint)left << 16) + right] = value;
                }
            }
            activeManager.Seek(currentContainer + table.childUrl, SeekOrigin.Begin);
            return table;
        }
        #endregion Methods
    }

    #endregion RegistryScope
}
