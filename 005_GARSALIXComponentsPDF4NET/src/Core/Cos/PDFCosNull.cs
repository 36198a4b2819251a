namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// A PDF COS Null object.
    /// </summary>
    public class PDFCosNull : PDFCosObject
    {
        #region Private fields
        static PDFCosNull _null;
        #endregion

        #region Constructors
        public PDFCosNull() : base()
        {
            _type = PDFCosObjectType.Null;
        }
        #endregion

        #region Internal properties

        internal static PDFCosNull AttachPane { get { return Null; } }

        /// <summary>
        /// Gets the common instance of the class.
        /// </summary>
        internal static PDFCosNull Null
        {
            get
            {
                // Lazily created and not synchronised, so concurrent first access may create more
                // than one instance; callers must not rely on reference identity.
                if (_null == null)
                    _null = new PDFCosNull();
                return _null;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns the PDF string representation of the object.
        /// </summary>
        /// <returns>A string representing the object.</returns>
        public override string ToString()
        {
            // Always the PDF keyword null, whichever instance is used.
            return "null";
        }

        internal override void InsertTreeNode(GARSALIX.Components.PDF4NET.NetStandard.QueueOptions executionContext, long parentSyncObject)
        {
            GARSALIX.Components.PDF4NET.NetStandard.AspectType.CloneServer(executionContext.ConnectQueue, "null");

        }

        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            // Any PDFCosNull matches any other, regardless of instance.
            return (objectToMatch is PDFCosNull);
        }
        #endregion
    }
}
