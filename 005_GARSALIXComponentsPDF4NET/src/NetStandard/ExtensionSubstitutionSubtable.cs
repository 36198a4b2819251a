/*
 * Reads an extension subtable, which wraps another substitution subtable at a uint offset, and
 * returns the wrapped subtable as read by that type's own reader.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ExtensionSubstitutionSubtable : LookupSubtable
    {
        public ExtensionSubstitutionSubtable()
        {
        }

        /// <summary>
        /// currentHandler returns the wrapped type to the caller even when the result is null. The
        /// wrapped subtable lies at startPos plus the offset, counted from the start of the
        /// extension subtable.
        /// </summary>
        internal static LookupSubtable Read(System.IO.Stream activeManager, OtfGsubTable parentSyncObject, out ushort currentHandler)
        {
            long startPos = activeManager.Position;
            bool isValid = true;
            ushort svnVersion = OtfTable.QuoteComponent(activeManager, ref isValid);
            currentHandler = OtfTable.QuoteComponent(activeManager, ref isValid);

            uint lookupType = OtfTable.SaveFunction(activeManager, ref isValid);
            long pos = activeManager.Seek(startPos + lookupType, System.IO.SeekOrigin.Begin);

            // Only types 5 and 6 receive the parent table, which their rules need to reach the
            // lookup list; types 7 and 8 and any other value yield null.
            switch (currentHandler)
            {
                case 1:
                    // Single substitution
                    return SingleSubstitutionSubtable.Read(activeManager);

                case 2:
                    // Multiple substitution
                    return MultipleSubstitutionSubtable.Read(activeManager);

                case 3:
                    // Alternate substitution
                    return AlternateSubstitutionSubtable.Read(activeManager);

                case 4:
                    // Ligature substitution
                    return LigatureSubstitutionSubtable.Read(activeManager);

                case 5:
                    // Context substitution
                    return ContextSubstitutionSubtable.Read(activeManager, parentSyncObject);

                case 6:
                    // Chaining context substitution
                    return ChainingContextSubstitutionSubtable.Read(activeManager, parentSyncObject);

                case 7:
                    return null;

                case 8:
                    // Reverse chaining context single substitution
                    return null;
            }

            return null;
        }

        public virtual string LookupName()
        {
            return "Extension substitution lookup";
        }
    }
}
