/*
 * Base class for chaining context subtables, and the dispatcher that picks a format-specific
 * parser from the subtable's first word. Read peeks at that word, moves the stream back to it, and
 * lets format 1, 2 or 3 parse the whole subtable from its start. The OtfGsubTable passed in is
 * attached to the result, so the subtype can reach the lookup list when applying rules.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class ChainingContextSubstitutionSubtable : LookupSubtable {

                protected ushort userDataHandle;
                private OtfGsubTable keywordsToken;

                public ChainingContextSubstitutionSubtable() {
                }

                internal ushort EditControl {
                        get {
                                return userDataHandle;
                        }
                        set {
                                userDataHandle = value;
                        }
                }

                internal OtfGsubTable RemoveStream {
                        get {
                                return keywordsToken;
                        }
                        set {
                                keywordsToken = value;
                        }
                }

                /// <summary>
                /// Returns null when the format word cannot be read or is not 1, 2 or 3; for an
                /// unknown format the stream is left at the subtable start.
                /// </summary>
                internal static ChainingContextSubstitutionSubtable Read(Stream activeManager, OtfGsubTable parentSyncObject) {

                        long position = activeManager.Position;

                        ChainingContextSubstitutionSubtable act = null;
                        bool isValid = true;
                        ushort format = QuoteComponent(activeManager, ref isValid);
                        
                        if (isValid) {
                                
                                // Steps back two bytes so that ReadFormat sees the format word at
                                // the subtable start, which its offsets are measured from.
                                long seekPos = activeManager.Seek(-2, SeekOrigin.Current);
                                switch (format) {

                                        case 1:
                                        act = ChainingContextSubstitutionFormat1.ReadFormat(activeManager);
                                        break;

                                        case 2:
                                        act = ChainingContextSubstitutionFormat2.ReadFormat(activeManager);
                                        break;

                                        case 3:
                                        act = ChainingContextSubstitutionFormat3.ReadFormat(activeManager);
                                        break;
                                }    
                        }

                        if (act != null) {
                                // Format 1 reaches its lookups through RemoveStream during
                                // ClearMenu, so the parent must be attached before any rules are
                                // applied.
                                act.keywordsToken = parentSyncObject;
                        }

                        return act;
                }

                /// <summary>
                /// The base class returns null rather than the input array.
                /// </summary>
                internal override ushort[] ClearMenu(params ushort[] activeManager) {
                        
                        return null;
                }

                public virtual string LookupName() {

                        return "Chaining context lookup";
                }
        }
}
