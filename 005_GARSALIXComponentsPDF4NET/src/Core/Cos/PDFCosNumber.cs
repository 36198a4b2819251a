using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// A PDF COS Number.
    /// </summary>
    public class PDFCosNumber : PDFCosObject
    {
        #region Private fields
        double _value;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the PDFCosNumber class.
        /// </summary>
        public PDFCosNumber() : base()
        {
            _type = PDFCosObjectType.Number;
        }

        /// <summary>
        /// Initializes a new instance of the PDFCosNumber class with the specified value.
        /// </summary>
        /// <param name="value">The number value.</param>
        public PDFCosNumber(double value) : this()
        {
            _value = value;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets the numeric value.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns the string representation of the value.
        /// </summary>
        /// <returns>A PDF string representation of the value.</returns>
        public override string ToString()
        {
            // At most nine fractional digits and no exponent, so 0.1234567891 is written as
            // 0.123456789 and 2.0 as 2.
            return _value.ToString("0.#########", CultureInfo.InvariantCulture);
        }

        internal override void InsertTreeNode(GARSALIX.Components.PDF4NET.NetStandard.QueueOptions executionContext, long parentSyncObject)
        {
            // The file writer formats the number itself, so ToString and the written output may
            // differ.
            GARSALIX.Components.PDF4NET.NetStandard.AspectType.ResolvePartition(executionContext.ConnectQueue, new double[] { _value });
        }

        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            var obj = objectToMatch as PDFCosNumber;

            if (obj == null)
                return false;

            // Exact double comparison: values that differ only by rounding do not match, and NaN
            // never matches even itself.
            return (obj.Value == Value);
        }

        internal override PDFCosObject ViewContext()
        {
            return new PDFCosNumber(_value);
        }

        public override bool Equals(object obj)
        {
            PDFCosNumber tmp = obj as PDFCosNumber;

            if (tmp == null)
                return false;

            return _value == tmp.Value;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
        #endregion
    }
}
