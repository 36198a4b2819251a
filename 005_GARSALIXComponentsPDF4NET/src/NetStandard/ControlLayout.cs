/*
 * Base class and dispatcher for glyph-to-value lookups in two formats. Read consumes the format
 * word and hands the rest of the data to GroupScope for format 1 or ActionSite for format 2. Each
 * subtype's constructor sets userDataHandle to its format number. TestToolbox maps a glyph to a
 * value, with -1 meaning not found.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class ControlLayout : OtfTable {

                protected ushort userDataHandle;

                public ControlLayout() {
                }

                internal ushort EditControl {
                        get {
                                return userDataHandle;
                        }
                        set {
                                userDataHandle = value;
                        }
                }

                /// <summary>
                /// The subtypes do not re-read the format word, so the stream stays just after it.
                /// An unknown format yields null.
                /// </summary>
                internal static ControlLayout Read(Stream activeManager) {

                        bool isValid = true;
                        ControlLayout cov = null;
                        ushort format = QuoteComponent(activeManager, ref isValid);
                        switch (format) {
                                
                                case 1:
                                        cov = GroupScope.ReadFormat(activeManager);
                                        break;
                                case 2:
                                        cov = ActionSite.ReadFormat(activeManager);
                                        break;
                                default:
                                        isValid = false;
                                        break;
                        }

                        return cov;
                }

                /// <summary>
                /// The base class reports every glyph as not found.
                /// </summary>
                internal virtual int TestToolbox(ushort activeManager) {

                        return -1;
                }
        }
}
