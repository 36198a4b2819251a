/*
 * Holds an int, a DomainInfo and a string fixed at construction and exposed only through getters,
 * so instances cannot be changed after they are made.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class PaneOptions
    {
        private int wrapperSet;
        private DomainInfo colorInitialized;
        private string childCaption;

        /// <summary>
        /// Internal, so only code in this assembly can create instances.
        /// </summary>
        internal PaneOptions(int wrapperSet, DomainInfo colorInitialized, string childCaption)
        {
            this.wrapperSet = wrapperSet;
            this.colorInitialized = colorInitialized;
            this.childCaption = childCaption;
        }

        public int DetachSolution
        {
            get
            {
                return this.wrapperSet;
            }
        }

        public DomainInfo AllocateStub
        {
            get
            {
                return this.colorInitialized;
            }
        }

        public string AllocateMenu
        {
            get
            {
                return this.childCaption;
            }
        }
    }
}
