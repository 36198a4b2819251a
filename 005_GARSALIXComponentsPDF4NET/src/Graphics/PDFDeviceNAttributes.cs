namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    ///     A collection of device color space attribute fields.
    /// </summary>
    public class PDFDeviceNAttributes
    {
        #region Fields

        /// <summary>
        ///     The attribute dictionary.
        /// </summary>
        private PDFCosDictionary dictionary;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFDeviceNAttributes" /> class.
        /// </summary>
        /// <param name="dictionary">The attribute dictionary.</param>
        internal PDFDeviceNAttributes(PDFCosDictionary dictionary)
        {
            // Null is accepted; this class keeps only the reference.
            this.dictionary = dictionary;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFDeviceNAttributes" /> class.
        /// </summary>
        public PDFDeviceNAttributes()
            : this(new PDFCosDictionaryContainer())
        {
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the attribute dictionary.
        /// </summary>
        /// <value>The attribute dictionary.</value>
        internal PDFCosDictionary CloneServer
        {
            get
            {
                return this.dictionary;
            }

            set
            {
                this.dictionary = value;
            }
        }

        #endregion
    }
}
