/*
 * Format 2 of ToolboxStack: ranges stored as flat triples of (first glyph, last glyph, starting
 * index). A glyph's index is the starting index plus its offset within the range.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class StubScope : ToolboxStack {

                private ushort[] firstSession = new ushort[0];

                internal StubScope() {
                        containerInstance = 2;
                }

                /// <summary>
                /// Keeps the caller's array itself, not a copy.
                /// </summary>
                internal override void DisableTemplate(ushort[] activeManager) {
                        firstSession = activeManager;
                }

                /// <summary>
                /// All ranges are scanned and the last one that holds the glyph wins. With ranges
                /// (10, 15, 0) and (20, 22, 6), glyph 21 gives 6 + 1 = 7; a glyph in no range gives
                /// -1.
                /// </summary>
                internal override int SplitEmulator(int activeManager) {
                        
                        int index = -1;
                        for (int i = 0; i < firstSession.Length; i += 3) {
                                if (activeManager >= firstSession[i] && activeManager <= firstSession[i+1]) {
                                        index = firstSession[i+2] + activeManager - firstSession[i];
                                }
                        }

                        return index;
                }
        }
}
