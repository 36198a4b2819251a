/*
 * Base class and dispatcher for glyph-to-index maps. Read consumes the format and count words and
 * creates a LineService for format 1 or a StubScope for format 2. It then reads the glyph array,
 * count entries or count * 3 for ranges, and hands it over through DisableTemplate. The base class
 * maps nothing: SplitEmulator returns -1.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class ToolboxStack : OtfTable {

                /// <summary>
                /// The format number, set by the subclass constructors and exposed as
                /// RegisterGroup.
                /// </summary>
                protected ushort containerInstance;

                public ToolboxStack() {
                }

                internal ushort RegisterGroup {
                        get {
                                return containerInstance;
                        }
                        set {
                                containerInstance = value;
                        }
                }

                internal virtual void DisableTemplate(ushort[] activeManager) {
                        // no op for superclass
                }

                internal virtual int SplitEmulator(int activeManager) {

                        return -1;
                }

                /// <summary>
                /// The count is read even for an unknown format, which then returns null without
                /// reading an array. A count of zero returns an empty map that gives -1 for every
                /// glyph.
                /// </summary>
                internal static ToolboxStack Read(Stream activeManager) {

                        bool isValid = true;
                        ToolboxStack cov = null;
                        ushort format = QuoteComponent(activeManager, ref isValid);
                        ushort count = QuoteComponent(activeManager, ref isValid);

                        int arrLen = 0;
                        switch (format) {

                                case 1:

                                        arrLen = count;
                                        cov = new LineService();
                                        break;

                                case 2:

                                        arrLen = count * 3;
                                        cov = new StubScope();
                                        break;

                                default:
                                        
                                        isValid = false;
                                        break;
                        }

                        // read glyphID array if there is one
                        if (arrLen != 0) {
                                // arrLen stays 0 for an unknown format, which also keeps the null
                                // cov from being used here. Format 2 with a count of 2 reads 6
                                // values, or 12 bytes.
                                ushort[] glyphIDArray = new ushort[arrLen];
                                CheckClient(activeManager, glyphIDArray, ref isValid);
                                cov.DisableTemplate(glyphIDArray);
                        }

                        return cov;
                }
        }
}
