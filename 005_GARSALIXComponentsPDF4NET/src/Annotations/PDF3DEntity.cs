namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    using System;

    /// <summary>
    /// This object's type is indicated by the Type value. If the value
    /// is not supplied, it shall be 3DView.
    /// </summary>
    public abstract class PDF3DEntity
    {
        /// <summary>
        /// Subclasses read and write their entries through CloneServer, which exposes this
        /// dictionary.
        /// </summary>
        private PDFCosDictionary dictionary;

        /// <summary>
        /// Constructor of PDF3DEntity class.
        /// </summary>
        public PDF3DEntity()
        {
            this.dictionary = new PDFCosDictionaryContainer();
        }

        internal PDF3DEntity(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary CloneServer
        {
            get { return this.dictionary; }
            // Replacing the dictionary detaches this object from whatever annotation held the old
            // one.
            set { this.dictionary = value; }
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
