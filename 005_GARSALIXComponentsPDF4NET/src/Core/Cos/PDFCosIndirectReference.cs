using System;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// PDF COS Indirect Reference
    /// </summary>
    public class PDFCosIndirectReference : PDFCosObject
    {
        #region Private fields
        /// <summary>
        /// Held as a long although the two-argument constructor only accepts an int.
        /// </summary>
        long _objectNumber;
        int _generationNumber;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PDFCosIndirectReference.
        /// </summary>
        public PDFCosIndirectReference() : base()
        {
            _type = PDFCosObjectType.IndirectReference;
        }

        /// <summary>
        /// Initializes a new instance of the PDFCosIndirectReference class with the specified values.
        /// </summary>
        /// <param name="objectNumber"></param>
        /// <param name="generationNumber"></param>
        public PDFCosIndirectReference(int objectNumber, int generationNumber) : this()
        {
            _objectNumber = objectNumber;
            _generationNumber = generationNumber;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the PDF object number.
        /// </summary>
        public long ObjectNumber
        {
            get { return _objectNumber; }
            set { _objectNumber = value; }
        }

        /// <summary>
        /// Gets or sets the PDF generation number.
        /// </summary>
        public int GenerationNumber
        {
            get { return _generationNumber; }
            set { _generationNumber = value; }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns the current reference in the pdf formatted string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The invariant culture keeps the numbers free of group separators whatever the
            // current locale.
            return String.Format(CultureInfo.InvariantCulture, "{0} {1} R", _objectNumber, _generationNumber);
        }

        internal override void InsertTreeNode(GARSALIX.Components.PDF4NET.NetStandard.QueueOptions executionContext, long parentSyncObject)
        {
            // Writes the object and generation numbers through the same writer used for object
            // headers, followed by R.
            GARSALIX.Components.PDF4NET.NetStandard.AspectType.OpenIcon(executionContext.ConnectQueue, new long[] { _objectNumber, _generationNumber });
            GARSALIX.Components.PDF4NET.NetStandard.AspectType.CloneServer(executionContext.ConnectQueue, "R");

        }

        /// <summary>
        /// Returns whether the argument is logically equivalent to the current value.
        /// </summary>
        /// <param name="objectToMatch">The value to compare to.</param>
        /// <returns>True if the objects are equivalent, otherwise false.</returns>
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            var obj = objectToMatch as PDFCosIndirectReference;

            if (obj == null)
                return false;

            // Two references match only when both the object number and the generation number are
            // equal.
            if (obj.ObjectNumber == ObjectNumber)
                return obj.GenerationNumber == GenerationNumber;

            return false;
        }
        #endregion
    }
}
