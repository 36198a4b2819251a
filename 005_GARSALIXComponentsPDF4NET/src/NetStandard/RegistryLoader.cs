/*
 * Reads a small table of three 16-bit words followed by an array of 16-bit values, whose length is
 * the third word. Reading is purely sequential and leaves the stream right after the array; the
 * callers restore their own position.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class RegistryLoader : OtfTable {

                private ushort lockLength;
                private ushort firstLock;
                private ushort childGenerator;
                private ushort[] syncObjectLength;

                internal RegistryLoader() {
                }

                internal ushort SearchDeployment {
                        get {
                                return lockLength;
                        }
                        set {
                                lockLength = value;
                        }
                }

                internal ushort AddActivator {
                        get {
                                return firstLock;
                        }
                        set {
                                firstLock = value;
                        }
                }

                internal ushort ListDeployment {
                        get {
                                return childGenerator;
                        }
                        set {
                                childGenerator = value;
                        }
                }

                internal ushort[] SplitCommand {
                        get {
                                return syncObjectLength;
                        }
                        set {
                                syncObjectLength = value;
                        }
                }

                /// <summary>
                /// A positive parentSyncObject marks the table invalid if it would run past the end
                /// of the stream. The shown callers pass 0, which skips the check.
                /// </summary>
                internal static RegistryLoader Read(Stream activeManager, int parentSyncObject) {

                        long position = activeManager.Position;

                        RegistryLoader node = new RegistryLoader();

                        if (parentSyncObject > 0) {
                                if ((position + parentSyncObject) > activeManager.Length) {
                                        node.IsValid = false;
                                }
                        }

                        // The first two words are stored as read; only the third one drives
                        // further reading.
                        node.lockLength = QuoteComponent(activeManager, ref node.isValid);
                        node.firstLock = QuoteComponent(activeManager, ref node.isValid);
                        node.childGenerator = QuoteComponent(activeManager, ref node.isValid);

                        // A third word of 3 makes the table 6 + 6 = 12 bytes. Zero gives an empty
                        // array and reads no more bytes.
                        node.syncObjectLength = new ushort[node.childGenerator];
                        CheckClient(activeManager, node.syncObjectLength, ref node.isValid);

                        return node;
                }
        }
}
