using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Provide sthe Bates number dynamically based on current page.
    /// </summary>
    /// <remarks>
    /// For internal use only.
    /// </remarks>
    public class PDFBatesNumberProvider
    {
        /// <summary>
        /// The number shown on page 0 is startNumber. Each later page adds its page number to it.
        /// </summary>
        private int startNumber;
        private int numberOfDigits;
        private string prefix;
        private string suffix;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFBatesNumberProvider"/> class.
        /// </summary>
        /// 
        public PDFBatesNumberProvider()
        {
            startNumber = 1;
            // Shorter numbers are padded with zeros on the left up to this width. Longer numbers
            // are never cut.
            numberOfDigits = 6;
            prefix = "";
            suffix = "";
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets Start Number.
        /// </summary>
        public int StartNumber
        {
            get { return startNumber; }
            set { startNumber = value; }
        }

        /// <summary>
        /// Gets or sets Number Of Digits.
        /// </summary>
        /// <remarks>
        /// Number of total digits, padded with 0s.
        /// </remarks>
        public int NumberOfDigits
        {
            get { return numberOfDigits; }
            set { numberOfDigits = value; }
        }

        /// <summary>
        /// Gets or sets Prefix.
        /// </summary>
        public string Prefix
        {
            get
            {
                return prefix;
            }
            set
            {
                // Null is stored as empty text so that the concatenation in ResolveDisk never sees
                // null.
                prefix = value == null ? "" : value;
            }
        }

        /// <summary>
        /// Gets or sets Suffix.
        /// </summary>
        public string Suffix
        {
            get
            {
                return suffix;
            }
            set
            {
                suffix = value == null ? "" : value;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the string representation of PDFBatesNumberProvider object
        /// suitable for storage in the content stream of the page.
        /// </summary>
        internal string OpenIcon()
        {
            // Invariant culture keeps the digits free of culture-specific formatting, so the
            // stored text reads the same on every machine. Prefix and suffix are inserted as they
            // are, with no escaping of quotes.
            return string.Format(
                CultureInfo.InvariantCulture,
                "<Bates start=\"{0}\" ndigits=\"{1}\" prefix=\"{2}\" suffix=\"{3}\"/>",
                startNumber, numberOfDigits, prefix, suffix);
        }

        /// <summary>
        /// Returns the Bates number as formatted text for a particular page number.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>Bates number as formatted text.</returns>
        internal string ResolveDisk(int pageNumber)
        {
            // For example, start 1, 6 digits, page 4, prefix "A" and suffix "" give "A000005".
            // With start 1 and page 999999 the result is "1000000", seven digits, because PadLeft
            // never shortens. A large sum can overflow int and go negative.
            string bnum = string.Format(CultureInfo.InvariantCulture,
                "{0}", (this.startNumber + pageNumber)).PadLeft(numberOfDigits, '0');
            return prefix + bnum + suffix;
        }

        #endregion
    }
}
