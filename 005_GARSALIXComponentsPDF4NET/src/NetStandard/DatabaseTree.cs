/*
 * Reads a table made of a 16-bit count followed by that many DatabaseEventArgs records. The table
 * start is captured before the count and passed to each record as the base for its offset. Each
 * record restores the stream after following its offset, so the loop reads the records in
 * sequence.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class DatabaseTree : OtfTable {

                private ushort cancelHandle;
                private DatabaseEventArgs[] lineCollection;

                internal DatabaseTree() {
                }

                internal ushort ExitMenu {
                        get {
                                return cancelHandle;
                        }
                        set {
                                cancelHandle = value;
                        }
                }

                internal DatabaseEventArgs[] CopyPackage {
                        get {
                                return lineCollection;
                        }
                        set {
                                lineCollection = value;
                        }
                }

                /// <summary>
                /// A positive parentSyncObject marks the table invalid if it would run past the end
                /// of the stream. A count of zero yields an empty array.
                /// </summary>
                internal static DatabaseTree Read(Stream activeManager, int parentSyncObject) {

                        long position = activeManager.Position;
                        DatabaseTree node = new DatabaseTree();

                        if (parentSyncObject > 0) {
                                if ((position + parentSyncObject) > activeManager.Length) {
                                        node.IsValid = false;
                                }
                        }

                        node.cancelHandle = QuoteComponent(activeManager, ref node.isValid);

                        node.lineCollection = new DatabaseEventArgs[node.cancelHandle];
                        for (int i = 0; i < node.cancelHandle; i++) {
                                node.lineCollection[i] = DatabaseEventArgs.Read(activeManager, 0, position);
                        }

                        return node;
                }
        }
}
