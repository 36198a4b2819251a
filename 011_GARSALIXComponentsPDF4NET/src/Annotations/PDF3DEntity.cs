/*
 * Abstract base that holds one dictionary: the public constructor creates an empty one, the
 * internal one adopts an existing dictionary, and SortEmulator exposes or replaces it within the
 * assembly.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public abstract class PDF3DEntity
    {
        private PDFCosDictionary dictionary;

        public PDF3DEntity()
        {
            dictionary = new PDFCosDictionaryContainer();
        }

        internal PDF3DEntity(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary SortEmulator
        {
            get
            {
                return dictionary;
            }
            set
            {
                dictionary = value;
            }
        }
    }
}
