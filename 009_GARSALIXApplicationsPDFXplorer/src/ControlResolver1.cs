/*
 * Reads one packed value for a given column and row out of a shared byte array. NetworkResolver
 * and AssemblyOptions carry identical logic over different base classes. The constructor takes a
 * bit width from the ContextSet and derives columns per byte, a value mask and a byte stride per
 * row. ListDatabase then picks the byte, shifts the wanted field to the bottom and masks it off.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class NetworkResolver : FunctionToken
    {
        /// <summary>
        /// wrapperSet is the field mask, colorInitialized the columns held in each byte,
        /// childCaption the bytes per row and namesToken the field width in bits, as ListDatabase
        /// uses them.
        /// </summary>
        private int wrapperSet;
        private int colorInitialized;
        private int childCaption;
        private int namesToken;

        internal NetworkResolver(ContextSet wrapperSet, PageHelper colorInitialized, byte[] childCaption, byte idInstance) : base(wrapperSet, colorInitialized, childCaption, idInstance)
        {
            currentColor = FileStream.ProcessOutline(71773);
            // Bit width per value; the next line divides by it, so a zero DisconnectBitmap throws
            // DivideByZeroException.
            namesToken = wrapperSet.DisconnectBitmap;
            // Columns per byte; ListDatabase divides and takes remainders by it, so this result
            // must not be zero either.
            this.colorInitialized = FileStream.ProcessOutline(71777) / namesToken;
            // The width, offset by a tabled value, picks the mask and row stride: each named case
            // sets both, while the default sets only the mask and leaves childCaption at its
            // current value.
            switch (namesToken - FileStream.ProcessOutline(71781))
            {
                case 0:
                    this.wrapperSet = FileStream.ProcessOutline(71785);
                    // Row stride in bytes, from EditDockingPane adjusted and divided by tabled
                    // values; ListDatabase multiplies the row number by it.
                    this.childCaption = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(71789)) / FileStream.ProcessOutline(71793);
                    break;


                case 1:
                    this.wrapperSet = FileStream.ProcessOutline(71797);
                    this.childCaption = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(71801)) / FileStream.ProcessOutline(71805);
                    break;

                case 3:
                    this.wrapperSet = FileStream.ProcessOutline(71809);
                    this.childCaption = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(71813)) / FileStream.ProcessOutline(71817);
                    break;

               default:
                    this.wrapperSet = FileStream.ProcessOutline(71821);
                    break;
            }
        }

        internal override int ListDatabase(int wrapperSet, int colorInitialized)
        {
            // The bytes come from the ContextSet's InsertGroup read as an XmlFileManager; any
            // other type makes the as-cast null and this line throws NullReferenceException.
            byte[] data = ((object)this.captionToken.InsertGroup as XmlFileManager).SortOutline[FileStream.ProcessOutline(71761)];
            // Whole rows of childCaption bytes, then the column divided by columns per byte: with
            // colorInitialized 4 and childCaption 10, column 5 of row 2 reads byte 2*10 + 5/4 =
            // 21, at position 5 % 4 = 1 within it.
            int index = colorInitialized * childCaption + wrapperSet / this.colorInitialized;

            int column = wrapperSet % this.colorInitialized;
            // The shift drops by one width for each later position in the byte, so earlier columns
            // sit in higher bits.
            int shift = (this.colorInitialized - FileStream.ProcessOutline(71765) - column) * namesToken;

            // After shifting, the AND with the constructor's mask removes neighbouring fields
            // above the wanted one.
            return data[index] >> (shift & FileStream.ProcessOutline(71769)) & this.wrapperSet;
        }
    }

    /// <summary>
    /// Same fields and reading rule as NetworkResolver, built on BitmapSettings with its own tabled
    /// constants; change both together to keep them in step.
    /// </summary>
    internal class AssemblyOptions : BitmapSettings
    {
        private int wrapperSet;
        private int colorInitialized;
        private int childCaption;
        private int namesToken;

        internal AssemblyOptions(ContextSet wrapperSet, PageHelper colorInitialized, byte[] childCaption, byte idInstance) : base(wrapperSet, colorInitialized, childCaption, idInstance)
        {
            currentColor = FileStream.ProcessOutline(71837);

            namesToken = wrapperSet.DisconnectBitmap; 

            this.colorInitialized = FileStream.ProcessOutline(71841) / namesToken; 

            switch (namesToken - FileStream.ProcessOutline(71845))
            {
                case 0:
                    this.wrapperSet = FileStream.ProcessOutline(71849);
                    this.childCaption = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(71853)) / FileStream.ProcessOutline(71857); 
                    break;

                case 1:
                    this.wrapperSet = FileStream.ProcessOutline(71861);
                    this.childCaption = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(71865)) / FileStream.ProcessOutline(71869);
                    break;

                case 3:
                    this.wrapperSet = FileStream.ProcessOutline(71873);
                    this.childCaption = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(71877)) / FileStream.ProcessOutline(71881);
                    break;

                default:
                    this.wrapperSet = FileStream.ProcessOutline(71885);
                    break;

            }
        }

        internal override int ListDatabase(int wrapperSet, int colorInitialized)
        {
            byte[] data = ((object)captionToken.InsertGroup as XmlFileManager).SortOutline[FileStream.ProcessOutline(71825)];
            int index = colorInitialized * childCaption + wrapperSet / this.colorInitialized;
            int column = wrapperSet % this.colorInitialized;
            int shift = (this.colorInitialized - FileStream.ProcessOutline(71829) - column) * namesToken;

            return data[index] >> (shift & FileStream.ProcessOutline(71833)) & this.wrapperSet;
        }
    }
}
