/*
 * Parses a substitution subtable that maps glyphs to lists of alternate glyphs, and applies it by
 * swapping each covered glyph for the first alternate in its list. Read takes the header words and
 * an offset array, then follows those offsets, all relative to the subtable start, to a
 * ToolboxStack and to each alternate list. The ToolboxStack turns a glyph into a list index, which
 * ClearMenu uses to pick the list. Glyphs without a usable list pass through unchanged.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class AlternateSubstitutionSubtable : LookupSubtable {

                private ushort userDataHandle;
                private ushort propStoreInstance;
                private ToolboxStack propStorePosition;
                private ushort[][] keywordsCount;

                public AlternateSubstitutionSubtable() {
                }

                internal ushort EditControl {
                        get {
                                return userDataHandle;
                        }
                        set {
                                userDataHandle = value;
                        }
                }

                internal ushort SaveDomain {
                        get {
                                return propStoreInstance;
                        }
                        set {
                                propStoreInstance = value;
                        }
                }

                internal ToolboxStack ChangeOutline {
                        get {
                                return propStorePosition;
                        }
                        set {
                                propStorePosition = value;
                        }
                }

                internal ushort[][] InsertActivity {
                        get {
                                return keywordsCount;
                        }
                        set {
                                keywordsCount = value;
                        }
                }

                internal static AlternateSubstitutionSubtable Read(Stream activeManager) {

                        // Captured before any read, as the base for every offset in the subtable.
                        long position = activeManager.Position;

                        AlternateSubstitutionSubtable lookup = new AlternateSubstitutionSubtable();
                        // The first word goes into EditControl, the second is the offset to the
                        // ToolboxStack, and the third is the number of alternate lists.
                        lookup.userDataHandle = QuoteComponent(activeManager, ref lookup.isValid);
                        lookup.propStoreInstance = QuoteComponent(activeManager, ref lookup.isValid);
                        ushort luCount = QuoteComponent(activeManager, ref lookup.isValid);

                        ushort[] offArr = new ushort[luCount];
                        CheckClient(activeManager, offArr, ref lookup.isValid);

                        // With a zero offset no ToolboxStack is read and ChangeOutline stays null,
                        // which makes ClearMenu return its input untouched.
                        if (lookup.propStoreInstance > 0) {
                                activeManager.Seek(position + lookup.propStoreInstance, SeekOrigin.Begin);
                                lookup.propStorePosition = ToolboxStack.Read(activeManager);
                        }

                        lookup.keywordsCount = new ushort[luCount][];
                        for (int i = 0; i < luCount; i++) {

                                // Each list is a count followed by that many glyph IDs. The stream
                                // is left after the last list rather than restored.
                                long fp = activeManager.Seek(position + offArr[i], SeekOrigin.Begin);

                                ushort swCount = QuoteComponent(activeManager, ref lookup.isValid);
                                lookup.keywordsCount[i] = new ushort[swCount];
                                CheckClient(activeManager, lookup.keywordsCount[i], ref lookup.isValid);
                        }

                        return lookup;
                }

                /// <summary>
                /// The output keeps the input's length and order. If a glyph maps to index 2 and
                /// list 2 is {77, 78}, the glyph becomes 77. Without a ToolboxStack the caller's
                /// own array comes back, not a copy.
                /// </summary>
                internal override ushort[] ClearMenu(params ushort[] activeManager) {
                        
                        List<ushort> list = new List<ushort>(activeManager.Length);
                        if (propStorePosition != null) {
                                for (int i = 0; i < activeManager.Length; i++) {
                                        int altLuIdx = propStorePosition.SplitEmulator(activeManager[i]);
                                        // A negative index, an index past the last list, or an
                                        // empty list all keep the original glyph.
                                        if (altLuIdx >= 0 && altLuIdx < keywordsCount.Length && keywordsCount[altLuIdx].Length > 0) {
                                                list.Add(keywordsCount[altLuIdx][0]);
                                        } else {
                                                list.Add(activeManager[i]);
                                        }

                                }
                                activeManager = list.ToArray();
                        }

                        return activeManager;
                }

                public virtual string LookupName() {

                        return "Alternate lookup";
                }
        }
}
