/*
 * Holds four integers with copy semantics in two forms: the copy constructor builds a new instance
 * from another, and ResolveControl overwrites an existing one in place. Both read the source's
 * private fields directly, so a null source throws NullReferenceException. The parameterless
 * constructor leaves all four values at zero.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class SelectionAttribute
    {
        private int wrapperSet;
        private int colorInitialized;
        private int childCaption;
        private int idInstance;
        internal SelectionAttribute()
        {
        }
        /// <summary>
        /// The parameter shadows the field wrapperSet, so that one assignment needs this. to target
        /// the field.
        /// </summary>
        internal SelectionAttribute(SelectionAttribute wrapperSet)
        {
            this.wrapperSet = wrapperSet.wrapperSet;
            colorInitialized = wrapperSet.colorInitialized;
            childCaption = wrapperSet.childCaption;
            idInstance = wrapperSet.idInstance;
        }
        internal int AllocateStub
        {
            get
            {
                return wrapperSet;
            }
            set
            {
                wrapperSet = value;
            }
        }
        internal int AllocateMenu
        {
            get
            {
                return colorInitialized;
            }
            set
            {
                colorInitialized = value;
            }
        }
        internal int GenerateLine
        {
            get
            {
                return childCaption;
            }
            set
            {
                childCaption = value;
            }
        }
        internal int ReplaceFunction
        {
            get
            {
                return idInstance;
            }
            set
            {
                idInstance = value;
            }
        }
        /// <summary>
        /// This changes the current instance rather than creating a new one. Passing the instance
        /// itself leaves every value unchanged.
        /// </summary>
        internal void ResolveControl(SelectionAttribute wrapperSet)
        {
            this.wrapperSet = wrapperSet.wrapperSet;
            colorInitialized = wrapperSet.colorInitialized;
            childCaption = wrapperSet.childCaption;
            idInstance = wrapperSet.idInstance;
        }
    }
}
