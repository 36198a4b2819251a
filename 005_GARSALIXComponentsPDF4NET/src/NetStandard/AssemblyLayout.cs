/*
 * Reads a fixed six-byte record: a four-byte value, converted by explicit cast to
 * PartitionDictionary, then a two-byte offset to a RegistryLoader. The offset is resolved against
 * a base position supplied by the caller, not against the record itself.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class AssemblyLayout : OtfTable {

                private PartitionDictionary nameToken;
                private ushort cancelToken;
                private RegistryLoader categoryList;

                internal AssemblyLayout() {
                }

                internal PartitionDictionary AddFile {
                        get {
                                return nameToken;
                        }
                        set {
                                nameToken = value;
                        }
                }

                internal ushort DisconnectTreeNode {
                        get {
                                return cancelToken;
                        }
                        set {
                                cancelToken = value;
                        }
                }

                internal RegistryLoader FreeOptions {
                        get {
                                return categoryList;
                        }
                        set {
                                categoryList = value;
                        }
                }

                /// <summary>
                /// A positive parentSyncObject enables a bounds check from the current position.
                /// currentHandler is the base for the offset: with base 1000 and offset 0x20, the
                /// RegistryLoader is read at 1032.
                /// </summary>
                internal static AssemblyLayout Read(Stream activeManager, int parentSyncObject, long currentHandler) {

                        AssemblyLayout node = new AssemblyLayout();

                        if (parentSyncObject > 0) {
                                if ((activeManager.Position + parentSyncObject) > activeManager.Length) {
                                        node.IsValid = false;
                                }
                        }

                        node.nameToken = (PartitionDictionary) SaveFunction(activeManager, ref node.isValid);
                        node.cancelToken = QuoteComponent(activeManager, ref node.isValid);

                        // Saved after the six record bytes, so the restore leaves the stream at
                        // the next record for the caller's loop.
                        long position = activeManager.Position;
                        activeManager.Seek(currentHandler + node.cancelToken, SeekOrigin.Begin);
                        node.categoryList = RegistryLoader.Read(activeManager, 0);
                        activeManager.Position = position;

                        return node;
                }
        }
}
