namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Reads whole pixels of firstCategory bytes each, scales every byte to the range 0 to 1 and
    /// hands them to DeleteEditor.SortEmulator, which fills the output pixel.
    /// </summary>
    internal class ContextService : global::GARSALIX.Applications.PDFXplorer.ConfigContext
    {
        private global::System.Collections.Generic.Dictionary<byte, int> keywordsID;
        private double[] windowAvailable;
        private int firstCategory;


        /// <summary>
        /// Constructor for the IndexTable3Phase class
        /// </summary>
        internal ContextService(global::GARSALIX.Applications.PDFXplorer.DriveLayout keywordsID) : 
                base(keywordsID)
        {
            this.keywordsID =
                    new global::System.Collections.Generic.Dictionary
                    <byte, int>();
            // The bytes per pixel come from DeleteEditor.FormatTextFile; the scratch array is
            // sized to match so one pixel fits without reallocating.
            firstCategory = keywordsID.DeleteEditor.FormatTextFile;
            windowAvailable = new double[firstCategory];
        }


        /// <summary>
        /// Sorts bytes for Index Table 3 Phase
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">array of bytes in component buffer to be sorted</param> 
        /// <param name="lastHandler">index into line buffer for the current input line</param> 
        internal override void DeleteDomain(
                int keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            byte[] a = new byte[this.firstCategory];
            // Pixel offset is (row * IncreaseForm + column) * bytes per pixel; with 3 bytes per
            // pixel and width 100, column 2 of row 1 starts at byte 306.
            int b = (windowAvailable * 
                    urlCollection.IncreaseForm + 
                    keywordsID) * this.firstCategory;

            urlCollection.GenerateRegistry.Position = b;

            int bn = urlCollection.GenerateRegistry.Read(
                    a, 0, a.Length);

            for (int e = 0; e < a.Length; e += 1)
            {
                // Dividing by 255.0 maps byte 0 to 0.0 and byte 255 to 1.0, the range SortEmulator
                // is given.
                this.windowAvailable[e] = a[e] /
                            255.0;
            }

            urlCollection.DeleteEditor.SortEmulator(this.windowAvailable, 
                    0, firstCategory, lastHandler);

            // Only the opacity byte at offset +3 is set here, so the output must have room for
            // four bytes per pixel.
            firstCategory[lastHandler + 3] = 255;
        }


        /// <summary>
        /// Place the specified line's data into a byte array for the MCU pipeline
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">the# of pixels to set in the component buffer</param> 
        /// <param name="lastHandler">array to which pixel data will be added</param> 
        /// <param name="previousLock">offset into component array where data will be stored </param> 
        internal override void DeployEditor(int keywordsID, 
                        int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock)
        {
            byte[] a =
                    new byte[firstCategory * this.firstCategory];

            urlCollection.GenerateRegistry.Position = 
                    (windowAvailable * urlCollection.IncreaseForm + 
                    keywordsID) * this.firstCategory;

            int bo = 
                    urlCollection.GenerateRegistry.Read(
                    a, 0, a.Length);

            int b = 0;

            for (int e = 0; e < firstCategory; 
                    e += 1)
            {
                b = 0;

                // Copies the pixel's bytes and leaves b pointing just past them, where the opacity
                // byte goes.
                for (; b < this.firstCategory; 
                        b += 1)
                {
                    // Each output pixel takes one byte more than the stored pixel; with 3 bytes
                    // per pixel, output pixel e starts at previousLock + 4 * e.
                    lastHandler[previousLock + e * 
                            (this.firstCategory + 1) + b] = a[e * this.firstCategory +
                                b];
                }
                // The opacity byte is always 255, so every pixel written here is fully opaque.
                lastHandler[previousLock + e * (this.firstCategory + 1) + 
                        b] = 255;
            }
        }
    }
}
