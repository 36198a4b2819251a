/*
 * Reads a six-byte record: a four-byte value cast to QueueCollection and a two-byte offset to an
 * ActivitySettings table. The offset is resolved against a base position supplied by the caller.
 * Read follows the offset and then restores the stream, so the caller can read the next record.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class DatabaseEventArgs : OtfTable {

                private QueueCollection previousNames;
                private ushort reasonMap;
                private ActivitySettings rootSession;

                internal DatabaseEventArgs() {
                }

                internal QueueCollection IncreaseRegistry {
                        get {
                                return previousNames;
                        }
                        set {
                                previousNames = value;
                        }
                }

                internal ushort AttachDatabase {
                        get {
                                return reasonMap;
                        }
                        set {
                                reasonMap = value;
                        }
                }

                internal ActivitySettings ExtractResource {
                        get {
                                return rootSession;
                        }
                        set {
                                rootSession = value;
                        }
                }

                /// <summary>
                /// currentHandler is the base for the offset: with base 500 and offset 0x1A, the
                /// ActivitySettings table is read at 526. A positive parentSyncObject enables a
                /// bounds check from the current position.
                /// </summary>
                internal static DatabaseEventArgs Read(Stream activeManager, int parentSyncObject, long currentHandler) {

                        DatabaseEventArgs record = new DatabaseEventArgs();

                        if (parentSyncObject > 0) {
                                if ((activeManager.Position + parentSyncObject) > activeManager.Length) {
                                        record.IsValid = false;
                                }
                        }

                        record.previousNames = (QueueCollection) SaveFunction(activeManager, ref record.isValid);
                        record.reasonMap = QuoteComponent(activeManager, ref record.isValid);

                        // Saved after the six record bytes; restoring it after the nested read is
                        // what lets records be read one after another.
                        long position = activeManager.Position;

                        activeManager.Seek(currentHandler + record.reasonMap, SeekOrigin.Begin);
                        record.rootSession = ActivitySettings.Read(activeManager, 0);

                        activeManager.Position = position;

                        return record;
                }

                /// <summary>
                /// The name is the ToString text of the four-byte value read first.
                /// </summary>
                public virtual string LookupName() {

                        return previousNames.ToString();
                }
        }
}
