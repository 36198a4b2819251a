/*
 * Reads a table made of an optional offset to one RegistryLoader, followed by a count and that
 * many AssemblyLayout records. Every offset, both the leading one and those inside the records, is
 * relative to where this table starts. That start is captured first and passed to each record.
 * Each nested read restores the stream position afterwards, which lets the fixed-size records be
 * read back to back.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class ActivitySettings : OtfTable {

                private ushort lastValues;
                private RegistryLoader captionCollection;
                private ushort generatorID;
                private AssemblyLayout[] reasonLength;

                internal ActivitySettings() {
                }

                internal ushort SelectIcon {
                        get {
                                return lastValues;
                        }
                        set {
                                lastValues = value;
                        }
                }

                internal RegistryLoader CloneActivity {
                        get {
                                return captionCollection;
                        }
                        set {
                                captionCollection = value;
                        }
                }

                internal ushort ShowDevice {
                        get {
                                return generatorID;
                        }
                        set {
                                generatorID = value;
                        }
                }

                internal AssemblyLayout[] UnregisterXmlFile {
                        get {
                                return reasonLength;
                        }
                        set {
                                reasonLength = value;
                        }
                }

                /// <summary>
                /// parentSyncObject is a byte length used only for the bounds check. The shown
                /// caller passes 0, which skips that check.
                /// </summary>
                internal static ActivitySettings Read(Stream activeManager, int parentSyncObject) {

                        long position = activeManager.Position;
                        ActivitySettings node = new ActivitySettings();

                        if (parentSyncObject > 0) {
                                if ((position + parentSyncObject) > activeManager.Length) {
                                        node.IsValid = false;
                                }
                        }

                        node.lastValues = QuoteComponent(activeManager, ref node.isValid);
                        
                        // A zero offset means there is no RegistryLoader, and captionCollection
                        // stays null.
                        if (node.lastValues != 0) {
                                // The stream must return to just after the offset word, because
                                // the record count follows it.
                                long tmp = activeManager.Position;
                                activeManager.Seek(position + node.lastValues, SeekOrigin.Begin);
                                node.captionCollection = RegistryLoader.Read(activeManager, 0);
                                activeManager.Position = tmp;
                        }

                        node.generatorID = QuoteComponent(activeManager, ref node.isValid);

                        // Each record is 6 bytes (a 4-byte value and a 2-byte offset). Each
                        // AssemblyLayout.Read leaves the stream at the next record, and position
                        // is passed so that their offsets resolve against this table's start.
                        node.reasonLength = new AssemblyLayout[node.generatorID];
                        for (int i = 0; i < node.generatorID; i++) {
                                node.reasonLength[i] = AssemblyLayout.Read(activeManager, 0, position);
                        }

                        return node;
                }
        }
}
