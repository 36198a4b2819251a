namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Applies a colour-key mask: each raw sample is kept unscaled, and the opacity byte is 0 when
    /// the sample lies outside the range a[0] to a[1], else 255. The output is always four bytes
    /// per pixel.
    /// </summary>
    internal class BuilderHelper : global::GARSALIX.Applications.PDFXplorer.ConfigContext
    {
        private int lastHandler = 0;

        private int previousLock = 0;


        /// <summary>
        /// Constructor for the IndexTable class
        /// </summary>
        internal BuilderHelper(
                global::GARSALIX.Applications.PDFXplorer.DriveLayout keywordsID) : 
                base(keywordsID)
        {
            // Row length in bytes per bit depth; 24 bits is not handled here and leaves the row
            // length at 0.
            switch (keywordsID.ExitDevice)
            {
                case 1:
                    lastHandler = (keywordsID.IncreaseForm + 7) / 8;
                    break;

                case 2:
                    lastHandler = (keywordsID.IncreaseForm + 3) / 4;
                    break;

                case 4:
                    lastHandler = (keywordsID.IncreaseForm + 1) / 2;
                    break;

                case 8:
                    lastHandler = keywordsID.IncreaseForm;
                    break;
            }
        }


        /// <summary>
        /// Sorts bytes for Index Table double
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">array of bytes in component buffer to be sorted</param> 
        /// <param name="lastHandler">index into line buffer for the current input line</param> 
        internal override void DeleteDomain(
                int keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            DeployEditor(keywordsID, 
                    windowAvailable, 1, firstCategory, lastHandler);
        }


        /// <summary>
        /// Place the specified line's data into a byte array 
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">the# of pixels to set in the component buffer</param> 
        /// <param name="lastHandler">array to which pixel data will be added</param> 
        /// <param name="previousLock">offset into component array where data will be stored </param> 
        internal override void DeployEditor(int keywordsID, 
                        int windowAvailable, 
                        int firstCategory, 
                        byte[] lastHandler, int previousLock)
        {
            // With no CheckDialog range, the default bounds cover every possible sample, so no
            // sample lies outside them and every pixel is opaque.
            int[] a = urlCollection.CheckDialog ?? new int[] { int.MinValue, int.MaxValue };

            if (urlCollection.ExitDevice == 1)
            {
                int m = (keywordsID % 8 + firstCategory + 7) / 8;
                byte[] x = new byte[m];
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID / 8;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                urlCollection.GenerateRegistry.Read(x, 0, m);

                for (int y = 0; y < firstCategory; 
                        y += 1)
                {
                    // The bit index adds the start column's bit offset within the byte to y.
                    lastHandler[previousLock + 4 * y] = (byte)((x[(y + keywordsID % 8) / 8] >> (7 - (y + keywordsID % 8) %
                                    8) & 1));
                    // The range check compares the raw value 0 or 1 against the bounds, not a
                    // scaled grey level.
                    lastHandler[previousLock + 4 * y + 3] = (byte)((lastHandler[previousLock + 
                                            4 * y] < a[0] || lastHandler[previousLock + 4 * y] > a[1]
                                    ? 0
                                    : 255));
                }
            }
            else if (urlCollection.ExitDevice == 2)
            {
                int bn = (keywordsID % 4 + firstCategory + 3) / 4;
                byte[] bo = new byte[bn];
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID / 4;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                int cl = urlCollection.GenerateRegistry.Read(bo, 0, bn);
                for (int bp = 0; bp < firstCategory; bp += 1)
                {
                    // Here the start column's offset is added into both the shift and the byte
                    // index.
                    lastHandler[previousLock + 4 * bp] = (byte)(
                            (bo[(bp + keywordsID % 4) / 4] >> (2 * (3 - (bp + keywordsID) % 4) & 6) & 3));
                    lastHandler[previousLock + 4 * bp + 3] = (byte)(
                            (lastHandler[previousLock + 4 * bp] < a[0] ||
                                    lastHandler[previousLock + 4 * bp] > a[1]) ? 0 : 255);
                }
            }
            else if (urlCollection.ExitDevice == 4)
            {
                int bs = (firstCategory + 1) / 2;
                byte[] bt = new byte[bs];
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID / 2;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                urlCollection.GenerateRegistry.Read(bt, 0, bs);
                for (int bu = 0; bu < firstCategory; 
                        bu += 1)
                {
                    // The nibble is left unscaled (0 to 15) so it can be compared with the key
                    // range.
                    lastHandler[previousLock + 4 * bu] = (byte)((bt[bu / 2] >> (4 *
                                        (1 - bu % 2) & 12)) & 15);
                    lastHandler[previousLock + 4 * bu + 3] = (byte)((lastHandler[previousLock + 
                                            4 * bu] < a[0] || lastHandler[previousLock + 4 * bu] >
                            a[1]
                                    ? 0
                                    : 255));
                }
            }
            else if (urlCollection.ExitDevice == 8)
            {
                int bx = firstCategory;
                byte[] by = new byte[bx];
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                int cx = urlCollection.GenerateRegistry.Read(by, 0, bx);
                for (int bz = 0; bz < firstCategory; 
                        bz += 1)
                {
                    lastHandler[previousLock + 4 * bz] = by[bz];
                    lastHandler[previousLock + 4 * bz + 3] = (byte)((lastHandler[previousLock + 
                                            4 * bz] < a[0] || lastHandler[previousLock + 4 * bz] > a[1]
                                    ? 0
                                    : 255));
                }
            }
        }
    }
}
