using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// PDF String object
    /// </summary>
    internal class RawCosString : PDFCosObject
    {
        #region Private members

        string _value;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the RawCosString class.
        /// </summary>
        internal RawCosString() : base()
        {
            _type = PDFCosObjectType.String;
        }
        /// <summary>
        /// Initializes a new instance of the RawCosString class with the specified value.
        /// </summary>
        /// <param name="value">The string value.</param>
        internal RawCosString(string value) : this()
        {
            this.Value = value;
        }
        #endregion
        #region Public properties

        /// <summary>
        /// Gets or sets the string value.
        /// </summary>
        internal string Value
        {
            get { return _value; }
            set
            {
                // Empty text is rejected, so an empty string value cannot be represented by this
                // type.
                if (value == null || value.Length == 0)
                    throw new System.ArgumentNullException("Value property cannot be null or empty.");
                _value = value;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns the string value.
        /// </summary>
        /// <returns>A string representing the COS object.</returns>
        public override string ToString()
        {
            return _value;
        }

        internal override void InsertTreeNode(GARSALIX.Components.PDF4NET.NetStandard.QueueOptions executionContext, long parentSyncObject)
        {
            // The stored text is written verbatim, with no delimiters or escaping added, so the
            // value must already be in its final written form.
            AspectType.CloneServer(executionContext.ConnectQueue, this.ToString());

        }

        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            RawCosString obj = objectToMatch as RawCosString;
            if (obj == null)
                return false;

            return (obj.Value == Value);

        }
        #endregion
    }
}
