/*
 * A range-based glyph lookup, read as format 2 of ControlLayout after the format word has been
 * consumed. It reads a range count and then three 16-bit values per range (start, end, base) into
 * one flat array, which TestToolbox scans.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class ActionSite : ControlLayout {

                private ushort[] lockHeader;

                internal ActionSite() {
                        // Records the format number, which EditControl exposes.
                        userDataHandle = 2;
                }

                internal static ActionSite ReadFormat(Stream activeManager) {

                        ActionSite cov = new ActionSite();
                        ushort rangeCount = QuoteComponent(activeManager, ref cov.isValid);
                        if (cov.isValid) {
                                // The array is allocated only when the count was read; it holds
                                // three words per range.
                                cov.lockHeader = new ushort[rangeCount * 3];
                                CheckClient(activeManager, cov.lockHeader, ref cov.isValid);
                        }

                        return cov;
                }

                /// <summary>
                /// Returns base + (glyph - start) for the first range that holds the glyph, or -1
                /// if no range does. With range (10, 20, 5), glyph 13 gives 8.
                /// </summary>
                internal override int TestToolbox(ushort activeManager) {

                        for (int i = 0; i < lockHeader.Length; i += 3) {
                                
                                if (lockHeader[i] <= activeManager && activeManager <= lockHeader[i + 1]) {
                                        
                                        return lockHeader[i + 2] + (activeManager - lockHeader[i]);
                                }
                        }

                        return -1;
                }
        }
}
