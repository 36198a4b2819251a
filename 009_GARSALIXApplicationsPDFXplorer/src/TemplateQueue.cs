namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Reads samples as grey, converting 24-bit colour to one byte, and writes four-byte pixels
    /// with the grey value repeated in the first three bytes and an opacity byte from the
    /// CheckDialog range.
    /// </summary>
    internal class TemplateQueue : global::GARSALIX.Applications.PDFXplorer.ConfigContext
    {
        /// <summary>
        /// Constructor for the IndexTable class
        /// </summary>
        internal TemplateQueue(
                global::GARSALIX.Applications.PDFXplorer.DriveLayout keywordsID) : 
                base(keywordsID)
        {
        }


        /// <summary>
        /// Writes the sample at the given position
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">array of bytes in component buffer to be sorted</param> 
        /// <param name="lastHandler">index into line buffer for the current input line</param> 
        internal override void DeleteDomain(
                int keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            // The output offset passed on is always 0, so the lastHandler argument is not used.
            DeployEditor(keywordsID, 
                    windowAvailable, 1, firstCategory, 0);
        }


            /// <summary>
            /// Copies the specified line's data into a byte array 
            /// </summary>
            /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
            /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
            /// <param name="firstCategory">the# of pixels to set in the component buffer</param> 
            /// <param name="lastHandler">pointer to array to which pixel data will be added</param> 
            /// <param name="previousLock">offset into component array where data will be stored </param> 
        internal override void DeployEditor(int keywordsID, 
                        int windowAvailable, 
                        int firstCategory, 
                        byte[] lastHandler, 
                        int previousLock)
        {

            byte[] a = new byte[1 * firstCategory];

            if (urlCollection.ExitDevice == 24)
            {
                byte[] x = new byte[3 * firstCategory];
                // Reads three bytes per pixel from the row offset; the grey value uses the same
                // 299/587/114 weighting as MemoryTree.
                int y = (windowAvailable * urlCollection.IncreaseForm + 
                        keywordsID) * 3;
                urlCollection.GenerateRegistry.Position = y;
                urlCollection.GenerateRegistry.Read(x, 0, 3 * 
                        firstCategory);
                for (int @as = 0; @as < a.Length; @as += 1)
                {
                    a[@as] = (byte)((x[3 * @as] * 299 + x[3 * @as + 1] * 587 + x[3 * @as + 2] * 114) / 1000);
                }
            }
            else if (urlCollection.ExitDevice == 8)
            {
                int bo = (windowAvailable * urlCollection.IncreaseForm + 
                        keywordsID) * 1;
                urlCollection.GenerateRegistry.Position = bo;
                int cm = urlCollection.GenerateRegistry.Read(a, 0, 1 * 
                        firstCategory);
            }


            else if (urlCollection.ExitDevice == 1)
            {
                // The row length here is rounded up to whole bytes, as used by the other readers.
                int bq = (urlCollection.IncreaseForm * 1 * urlCollection.ExitDevice + 7) / 8;

                int br = keywordsID * 1 / 8;
                urlCollection.GenerateRegistry.Position = (windowAvailable * 
                        bq + br);
                bool bs = keywordsID % 8 == 0;
                int bt = 7 - keywordsID % 8;
                int bu = bs ? 0 : urlCollection.GenerateRegistry.ReadByte();
                int bv = 0;
                if (keywordsID % 8 == 0)
                {
                    bv = 0;
                }
                // bs is set when the next byte must be read; bt is the current bit within bu.
                for (; bv < a.Length; bv += 1)
                {
                    if (bs)
                    {
                        bu = urlCollection.GenerateRegistry.ReadByte();
                        bt = 7;
                    }
                    if ((bv < firstCategory ? 1 : 0) == 1)
                    {
                        a[bv] = (byte)(1 * (bu >> (bt & 7) & 1) / 1);
                    }
                    bs = bt == 0;
                    bt = bt - 1;
                }
            }
            byte b = (byte)0;
            int[] e = urlCollection.CheckDialog;
            for (int ca = 0; ca < firstCategory; 
                    ca += 1)
            {
                b = (byte)255;
                // The mask needs at least six range values; with fewer, or with none, the opacity
                // stays 255. Because all six checks use the same sample, a pixel gets opacity 0
                // only when it passes every range test.
                if ((byte)(!(e != null && e.Length >= 6 && a[1 * ca] >=
                        e[0] && a[1 * ca] <= e[1] && a[1 * ca + 0] >= e[2] && a[1 * ca +
                                0] <= e[3] && a[1 * ca + 0] >= e[4]) ? 0 : ((a[1 * ca + 0] >
                            e[5]
                            ? 1
                            : 0) == (
                        int)0
                        ? 1
                        : 0)) != 0)
                {
                    b = (byte)0;
                }
                // All three colour bytes are given the same grey sample.
                lastHandler[previousLock + 4 * 
                        ca] = a[1 * ca];
                lastHandler[previousLock + 4 * 
                        ca + 1] = a[1 * ca + 0];
                lastHandler[previousLock + 4 * 
                        ca + 2] = a[1 * ca + 0];
                lastHandler[previousLock + 4 * ca +
                        3] = b;
            }
        }
    }
}
