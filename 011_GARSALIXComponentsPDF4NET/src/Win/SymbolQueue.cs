/*
 * Parses a table from the base stream during construction. A header holds a 16-bit row count
 * (RemoveStream) and a one-byte column count (ShowPage), followed by one descriptor byte per
 * column and then RemoveStream rows of ShowPage values. In each descriptor, the low 7 bits plus 1
 * give the bit width and bit 7 marks the column as signed. The width decides whether each value is
 * read as 1 or 2 bytes. ConnectRegistry returns a parsed value by column and row.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal sealed class SymbolQueue : BuilderManager
    {
        #region Constants and Fields

        private short[] path;

        private int[][] syncObjectMap;

        private int currentColor;

        private int parentFont;
        #endregion

        #region Properties

        internal int RemoveStream
        {
            get
            {
                return this.currentColor;
            }

            private set
            {
                this.currentColor = value;
            }
        }

        internal int ShowPage
        {
            get
            {
                return this.parentFont;
            }

            private set
            {
                this.parentFont = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        static SymbolQueue()
        {
            BuilderManager.handlerLength = 1885564018;
        }

        internal SymbolQueue(NodeDesigner userDataAvailable, int uriDisposed)
            : base(userDataAvailable, uriDisposed)
        {
            this.HideProject();
        }

        #endregion

        #region Methods

        internal void HideProject()
        {
            byte[] buffer = new byte[2 + 2];
            this.firstFilter.JoinForm(reasonHandle);
            // Only three header bytes are read: two for the row count and one for the column
            // count.
            this.firstFilter.LoadForm(buffer, 0, 2 + 1);
            this.RemoveStream = CommandSettings.RebuildMemory(buffer, 0) & 65535;
            // buffer[2] is a byte, so ShowPage ranges from 0 to 255.
            this.ShowPage = buffer[2] & 65535;
            this.path = new short[this.ShowPage];
            buffer = new byte[this.ShowPage];
            this.firstFilter.LoadForm(buffer, 0, this.ShowPage);
            int i = 0;
            for (; i < this.ShowPage; i++)
            {
                this.path[i] = (short)(buffer[i] & 4095);
            }

            this.syncObjectMap = new int[this.RemoveStream][];
            buffer = new byte[2];
            for (i = 0; i < this.RemoveStream; i++)
            {
                this.syncObjectMap[i] = new int[this.ShowPage];
                for (int j = 0; j < this.ShowPage; j++)
                {
                    int raw, mask;
                    // The width is from 1 to 128 bits, taken from the column's descriptor.
                    int bits = this.UncheckDrive(j);
                    bool isSigned = this.LoadForm(j);
                    // Values are 1 byte for widths up to 8 and 2 bytes for widths 9 to 16. Wider
                    // columns make RebuildCommand return 3 or more, which throws.
                    switch (this.RebuildCommand(j))
                    {
                        case 1:
                            this.firstFilter.LoadForm(buffer, 0, 1);
                            raw = buffer[0];
                            break;
                        case 2:
                            this.firstFilter.LoadForm(buffer, 0, 2);
                            raw = CommandSettings.RebuildMemory(buffer, 0);
                            break;
                        default:
                            {
                                throw new Exception();
                            }
                    }

                    if (isSigned)
                    {
                        // Bit (bits − 1) is the sign bit. If it is clear, the value keeps its low
                        // bits. If it is set, the value is sign-extended: width 4 and raw 10 give
                        // -16 | 10 = -6, while raw 5 stays 5.
                        if ((raw & 1 << bits - 1) == 0)
                        {
                            mask = (1 << bits) - 1;
                            this.syncObjectMap[i][j] = mask & raw;
                        }
                        else
                        {
                            mask = -1 << bits;
                            this.syncObjectMap[i][j] = mask | raw;
                        }
                    }
                    else
                    {
                        // Unsigned columns keep only the low bits of the width, so a width of 4
                        // turns raw 0x1F into 15.
                        mask = (1 << bits) - 1;
                        this.syncObjectMap[i][j] = mask & raw;
                    }
                }
            }
        }

        internal bool LoadForm(int userDataAvailable)
        {
            return (this.path[userDataAvailable] & 128) != 0;
        }

        /// <summary>
        /// True for unsigned columns, the opposite of LoadForm.
        /// </summary>
        internal bool SortMethod(int userDataAvailable)
        {
            return !this.LoadForm(userDataAvailable);
        }

        internal short UncheckDrive(int userDataAvailable)
        {
            return (short)((this.path[userDataAvailable] & 127) + 1);
        }

        internal int ConnectRegistry(int userDataAvailable, int uriDisposed)
        {
            // An out-of-range or missing row, or a column past that row's length, falls back to
            // row 0. The column index itself is used unchanged.
            if (uriDisposed < 0 || uriDisposed >= this.syncObjectMap.Length || this.syncObjectMap[uriDisposed] == null || userDataAvailable >= this.syncObjectMap[uriDisposed].Length)
            {
                uriDisposed = 0;
            }

            return this.syncObjectMap[uriDisposed][userDataAvailable];
        }

        private int RebuildCommand(int userDataAvailable)
        {
            int dw = this.UncheckDrive(userDataAvailable);
            // Rounds the bit width up to whole bytes: 8 gives 1, 9 gives 2, 16 gives 2 and 17
            // gives 3.
            return dw / 8 + (dw % 8 == 0 ? 0 : 1);
        }
        #endregion
    }
}
