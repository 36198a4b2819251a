/*
 * Base type for the context substitution formats. Read peeks at the format value, rewinds and
 * hands the stream to the matching ReadFormat. It then links the result to its parent
 * OtfGsubTable, so that ClearMenu in each format can reach the lookup list.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ContextSubstitutionSubtable : LookupSubtable
    {
        // Principal member variables
        protected ushort userDataHandle;
        /// <summary>
        /// Parent table, set only by Read; each format's ClearMenu reaches the lookup list through
        /// it.
        /// </summary>
        private OtfGsubTable keywordsToken;

        public ContextSubstitutionSubtable()
        {
        }

        internal ushort EditControl
        {
            get { return userDataHandle; }
            set { userDataHandle = value; }
        }

        internal OtfGsubTable RemoveStream
        {
            get { return keywordsToken; }
            set { keywordsToken = value; }
        }

        /// <summary>
        /// The stream must stand at the start of the subtable. Rewinding matters because each
        /// ReadFormat takes the current position as the base for its offsets and reads the format
        /// value itself into userDataHandle. A failed read or a format other than 1, 2 or 3 returns
        /// null.
        /// </summary>
        internal static ContextSubstitutionSubtable Read(System.IO.Stream activeManager, OtfGsubTable parentSyncObject)
        {
            long startPos = activeManager.Position;
            ContextSubstitutionSubtable chain = null;
            bool isValid = true;

            ushort lookupType = OtfTable.QuoteComponent(activeManager, ref isValid);

            if (isValid)
            {
                // Return back 2 bytes
                long pos = activeManager.Seek(-2, System.IO.SeekOrigin.Current);
                switch (lookupType)
                {
                    case 1:
                        chain = ContextSubstitutionFormat1.ReadFormat(activeManager);
                        break;
                    case 2:
                        chain = ContextSubstitutionFormat2.ReadFormat(activeManager);
                        break;
                    case 3:
                        chain = ContextSubstitutionFormat3.ReadFormat(activeManager);
                        break;
                }
            }

            if (chain != null)
            {
                chain.keywordsToken = parentSyncObject;
            }

            return chain;
        }

        /// <summary>
        /// The base type matches nothing and returns null; each format class overrides this.
        /// </summary>
        internal override ushort[] ClearMenu(params ushort[] activeManager)
        {
            return null;
        }

        public virtual string LookupName()
        {
            return "Context lookup";
        }
    }
}
