/*
 * Format 1 of ToolboxStack: maps a glyph to its position in a list of glyph IDs, kept as a
 * dictionary from glyph to index.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class LineService : ToolboxStack {

                private Dictionary<int, int> previousFont;

                internal LineService() {
                        containerInstance = 1;
                        previousFont = new Dictionary<int, int>();
                }

                /// <summary>
                /// A glyph listed twice maps to its last position; the list [5, 9, 12] makes glyph
                /// 9 map to 1. Entries from an earlier call remain unless overwritten.
                /// </summary>
                internal override void DisableTemplate(ushort[] activeManager) {
                        for (int i = 0; i < activeManager.Length; i++) {
                                previousFont[activeManager[i]] = i;
                        }
                }

                /// <summary>
                /// A glyph that is not in the list gives -1.
                /// </summary>
                internal override int SplitEmulator(int activeManager) {
                        
                        if (previousFont.ContainsKey(activeManager)) {
                                
                                return previousFont[activeManager];
                        }

                        return -1;
                }
        }
}
