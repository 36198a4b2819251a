/*
 * Format 1 of ControlLayout: a first glyph followed by an array of values, one per consecutive
 * glyph from that start. TestToolbox indexes the array by the glyph minus the start.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class GroupScope : ControlLayout {

                private ushort outputToken;
                private ushort[] logList;

                internal GroupScope() {
                        userDataHandle = 1;
                }

                internal static GroupScope ReadFormat(Stream activeManager) {

                        GroupScope cov = new GroupScope();
                        cov.outputToken = QuoteComponent(activeManager, ref cov.isValid);
                        ushort glyphCount = QuoteComponent(activeManager, ref cov.isValid);
                        // The array is allocated only when both header words were read.
                        if (cov.isValid) {
                                cov.logList = new ushort[glyphCount];
                                CheckClient(activeManager, cov.logList, ref cov.isValid);
                        }

                        return cov;
                }

                /// <summary>
                /// With start 100 and three values, glyph 101 returns logList[1], while glyphs 99
                /// and 103 return -1.
                /// </summary>
                internal override int TestToolbox(ushort activeManager) {

                        int ndx = activeManager - outputToken;
                        if (ndx >= 0 && ndx < logList.Length) {
                                return logList[ndx];
                        }

                        return -1;
                }
        }
}
