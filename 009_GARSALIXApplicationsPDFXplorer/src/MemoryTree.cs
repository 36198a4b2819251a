/*
 * Reads one row segment of samples from the image's GenerateRegistry stream and turns each sample
 * into an 8-bit value. 1-bit samples become 0 or 255, 2-bit samples are multiplied by 85, 4-bit
 * samples by 17, 8-bit samples are copied, and 24-bit pixels become a weighted grey. The
 * constructor fixes the stored row length from ExitDevice and IncreaseForm. DeployEditor seeks to
 * row times that length plus the start column's byte and reads only the bytes it needs. When
 * uriSet is true it writes four-byte pixels, with the sample in the first byte and 255 in the
 * fourth, leaving the middle two untouched; otherwise it writes one byte per sample.
 */
namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Unlike BuilderHelper, no CheckDialog range is consulted, so every written opacity byte is
    /// 255.
    /// </summary>
    internal class MemoryTree : global::GARSALIX.Applications.PDFXplorer.ConfigContext
    {
        /// <summary>
        /// Bytes per stored row, set once in the constructor; e.g. width 10 at 1 bit gives (10 + 7)
        /// / 8 = 2. Any ExitDevice outside the five cases leaves it 0.
        /// </summary>
        private int lastHandler = 0;

        /// <summary>
        /// Stream position of the last read. Inside DeployEditor the parameter of the same name
        /// shadows it, so this.previousLock is the source offset and the bare name is the output
        /// offset.
        /// </summary>
        private int previousLock = 0;


        /// <summary>
        /// Constructor for the IndexTable class
        /// </summary>
        internal MemoryTree(
                global::GARSALIX.Applications.PDFXplorer.DriveLayout keywordsID, bool windowAvailable) : 
                base(keywordsID)
        {
            // Each case rounds up so a partly used final byte still counts toward the row; case 24
            // stores three bytes per pixel, so width 10 gives 30.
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

                case 24:
                    lastHandler = 3 * keywordsID.IncreaseForm;
                    break;
            }
            // Replaces the false set by the base constructor; OpenNetwork assigns uriSet again
            // after construction from the same flag.
            uriSet = windowAvailable;
        }


        /// <summary>
        /// Sorts bytes for Index Table
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">array of bytes in component buffer to be sorted</param> 
        /// <param name="lastHandler">index into line buffer for the current input line</param> 
        internal override void DeleteDomain(
                int keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            // Writes a single pixel at output offset lastHandler, which needs four bytes from that
            // offset when uriSet is true and one otherwise.
            DeployEditor(keywordsID, 
                    windowAvailable, 1, firstCategory, lastHandler);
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
                        byte[] lastHandler, int previousLock)
        {
            // Read length for the 1-bit branch only.
            int b = 0;

            if (urlCollection.ExitDevice == 1)
            {
                // One extra byte is read because the start column can sit mid-byte; e.g. column 5
                // with count 4 reads (4 + 7) / 8 + 1 = 2 bytes, covering columns 5 to 8 across the
                // byte boundary.
                b = (firstCategory + 7) / 8 + 1;
                byte[] e = new byte[b];
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID / 8;
                urlCollection.GenerateRegistry.Position = this.previousLock;

                // Buffer entries that Read does not fill stay zero and yield 0 samples.
                int cz = urlCollection.GenerateRegistry.Read(e, 0, b);

                if ((uriSet ? 1 : 0) == 1)
                {
                    // x indexes the read buffer while keywordsID is advanced as the running
                    // column. Starting at column 5, columns 5, 6 and 7 use shifts 2, 1 and 0 in
                    // e[0]; keywordsID then becomes 8, x moves to e[1], and column 8 uses shift 7.
                    int x = 0;
                    for (int y = 0; y < firstCategory; 
                            y += 1)
                    {
                        // The extracted bit, 0 or 1, times 255 gives a black or white sample.
                        lastHandler[previousLock + 4 * y] = (byte)(((e[x] >> (7 - keywordsID % 8 & 7)) & 
                                1) * 255);
                        lastHandler[previousLock + 4 * y + 3] = 255;
                        keywordsID += 1;
                        // x advances only when the new column lands on a multiple of 8; the
                        // unsigned greater-than-7 test rules out column 0.
                        if ((byte)(keywordsID % 8 != 0 ? 0 : (uint)keywordsID > (uint)7 ? 1 : 0) != 0)
                        {
                            x += 1;
                        }
                    }
                }
                else
                {
                    int bn = 0;
                    // The same bit walk as above, but one byte per pixel with no opacity byte.
                    for (int bo = 0; bo < firstCategory; bo += 1)
                    {
                        lastHandler[previousLock + bo] = (byte)(((e[bn] >> (7 - keywordsID % 8 & 7)) & 
                                1) * 255);
                        keywordsID += 1;
                        if ((byte)(keywordsID % 8 != 0 ? 0 : (uint)keywordsID > (uint)7 ? 1 : 0) != 0)
                        {
                            bn += 1;
                        }
                    }
                }
            }
            else if (urlCollection.ExitDevice == 2)
            {
                // The start column's position within its byte is counted into the length. For
                // column 6 with count 3, (2 + 3 + 3) / 4 = 2 bytes are read from byte 6 / 4 = 1,
                // and column 8 falls in the second byte at shift 6.
                int bs = (keywordsID % 4 + firstCategory + 3) / 4;
                byte[] bt = new byte[bs];
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID / 4;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                urlCollection.GenerateRegistry.Read(bt, 0, bs);

                if ((uriSet ? 1 : 0) == 1)
                {
                    for (int bv = 0; bv < firstCategory; bv += 1)
                    {
                        // 2-bit values 0 to 3 times 85 give 0, 85, 170 and 255. The byte index and
                        // the shift both follow the current column keywordsID + bv, so unaligned
                        // starts are exact too.
                        lastHandler[previousLock + 4 * bv] = (byte)(
                                (bt[(keywordsID % 4 + bv) / 4] >> (2 * (3 - (keywordsID + bv) %
                                        4) & 6) & 3) * 85);
                        lastHandler[previousLock + 4 * bv + 3] = 255;
                    }
                }
                else
                {
                    for (int bx = 0; bx < firstCategory; 
                            bx += 1)
                    {
                        lastHandler[previousLock + bx] = (byte)(
                                (bt[(keywordsID % 4 + bx) / 4] >> (2 * (3 - (keywordsID + bx) %
                                        4) & 6) & 3) * 85);
                    }
                }
            }

            else if (urlCollection.ExitDevice == 4)
            {
                // For column 3 with count 2, (1 + 2 + 1) / 2 = 2 bytes are read from byte 3 / 2 =
                // 1, because the odd start uses the low nibble of the first byte.
                int ca = (keywordsID % 2 + firstCategory + 1) / 2;
                byte[] cb = new byte[ca];
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID / 2;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                urlCollection.GenerateRegistry.Read(cb, 0, ca);
                if ((uriSet ? 1 : 0) == 1)
                {
                    for (int cd = 0; cd < firstCategory; 
                            cd += 1)
                    {
                        // The nibble is picked by the current column keywordsID + cd, so an odd
                        // start column reads the right half.
                        lastHandler[previousLock + 4 * cd] = (byte)(cb[(keywordsID % 2 + cd) / 2] >> (4 * (1 -
                                        (keywordsID + cd) % 2) & 12) & 15);
                        // n + (n << 4) equals n times 17, which stretches 0 to 15 over 0 to 255;
                        // e.g. nibble 10 becomes 170.
                        lastHandler[previousLock + 4 * cd] = (byte)(lastHandler[previousLock + 
                                4 * cd] + (lastHandler[previousLock + 4 * cd] << 4));
                        lastHandler[previousLock + 4 * cd + 3] = 255;
                    }
                }
                else
                {
                    for (int cf = 0; cf < firstCategory; 
                            cf += 1)
                    {
                        lastHandler[previousLock + cf] = (byte)(cb[(keywordsID % 2 + cf) / 2] >> (4 * (1 - (keywordsID + cf) % 2) & 12) & 
                                15);
                        // The same times-17 stretch, written to a one-byte slot.
                        lastHandler[previousLock + cf] = (byte)(lastHandler[previousLock +
                                cf] + (lastHandler[previousLock + cf] << 4));
                    }
                }
            }

            else if (urlCollection.ExitDevice == 8)
            {
                int ci = firstCategory;
                byte[] cj = new byte[ci];
                // With one byte per sample, the column is itself the byte offset within the row.
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                urlCollection.GenerateRegistry.Read(cj, 0, ci);
                if ((uriSet ? 1 : 0) == 1)
                {
                    for (int cl = 0; cl < firstCategory; 
                            cl += 1)
                    {
                        lastHandler[previousLock + 4 * cl] = cj[cl];
                        lastHandler[previousLock + 4 * cl + 3] = 255;
                    }
                }
                else
                {
                    for (int cn = 0; cn < firstCategory; 
                            cn += 1)
                    {
                        lastHandler[previousLock + cn] = cj[cn];
                    }
                }
            }
            else if (urlCollection.ExitDevice == 24)
            {
                int cq = 3 * firstCategory;
                byte[] cr = new byte[cq];
                // Three bytes per pixel, so the column is tripled; with width 10 (row length 30),
                // row 2, column 4 gives 2 * 30 + 12 = 72.
                this.previousLock = windowAvailable * this.lastHandler + 
                        keywordsID * 3;
                urlCollection.GenerateRegistry.Position = this.previousLock;
                int dj = urlCollection.GenerateRegistry.Read(cr, 0, cq);

                if ((uriSet ? 1 : 0) == 1)
                {
                    for (int ct = 0; ct < firstCategory; 
                            ct += 1)
                    {
                        // The grey value weights the three bytes by 299, 587 and 114, then divides
                        // by 1000; with bytes 200, 100 and 0 the result is
                        // (59800 + 58700) / 1000 = 118.
                        lastHandler[previousLock + 4 * ct] = (byte)((cr[3 * ct] * 
                                        299 + cr[3 * ct + 1] * 587 + cr[3 * ct + 2] * 114) / 1000);
                        lastHandler[previousLock + 4 * ct + 3] = 255;
                    }
                }
                else
                {
                    for (int cv = 0; cv < firstCategory; 
                            cv += 1)
                    {
                        // The largest weighted sum is 255 * 1000, so the quotient never exceeds
                        // 255 and the byte cast cannot wrap.
                        lastHandler[previousLock + cv] = (byte)((cr[3 * cv] * 
                                        299 + cr[3 * cv + 1] * 587 + cr[3 * cv + 2] * 114) / 1000);
                    }
                }
            }
        }
    }
}
