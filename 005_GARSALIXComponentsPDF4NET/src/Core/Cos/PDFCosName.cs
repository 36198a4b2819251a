using System;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// A PDF COS Name.
    /// </summary>
    public class PDFCosName : PDFCosObject
    {
        #region Protected fields
        protected string value;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the PDFCosName class.
        /// </summary>
        public PDFCosName() : base()
        {
            _type = PDFCosObjectType.Name;
        }

        /// <summary>
        /// Initializes a new instance of the PDFCosName class with the specified value.
        /// </summary>
        /// <param name="value">The name value.</param>
        public PDFCosName(string value) : this()
        {
            Value = value;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets the value of the PDF name.
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                // Null and empty input both raise ArgumentNullException, with the message passed
                // as the parameter name.
                if (value == null || value.Length == 0)
                    throw new System.ArgumentNullException("Value cannot be null or empty.");

                // The leading slash is required and is stored as part of the value, so comparisons
                // and output include it.
                if (!value.StartsWith("/"))
                    throw new System.ArgumentException("PDF names must start with /.");
                this.value = value;
            }
        }
        #endregion

        /// <summary>
        /// The name text (with its leading slash), where the code reads a name as a string key.
        /// </summary>
        public static implicit operator string(PDFCosName name)
        {
            return name == null ? null : name.value;
        }

        #region Overrides
        /// <summary>
        /// Returns the string representation of the PDF name.
        /// </summary>
        public override string ToString()
        {
            return value;
        }

        internal override void InsertTreeNode(GARSALIX.Components.PDF4NET.NetStandard.QueueOptions executionContext, long parentSyncObject)
        {

            // The value is passed through DirectoryLoader.ResolveDisk before it is written, rather
            // than written as stored.
            GARSALIX.Components.PDF4NET.NetStandard.AspectType.CloneServer(executionContext.ConnectQueue, GARSALIX.Components.PDF4NET.NetStandard.DirectoryLoader.ResolveDisk(value, true));
        }
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {

            var obj = objectToMatch as PDFCosName;

            if (obj == null)
                return false;

            return (obj.Value == Value);
        }

        internal override PDFCosObject ViewContext()
        {
            return new PDFCosName(value);
        }

        public override bool Equals(object obj)
        {
            PDFCosName tmp = obj as PDFCosName;

            if (tmp == null)
                return false;

            // An ordinal-free CompareTo is used here, while IsLogicalMatch uses ==; the two can
            // differ only where culture-sensitive comparison treats distinct strings as equal.
            return value.CompareTo(tmp.Value) == 0;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
        #endregion
    }
}
