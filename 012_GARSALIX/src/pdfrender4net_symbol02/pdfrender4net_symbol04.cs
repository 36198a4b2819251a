namespace pdfrender4net_symbol02 {
    internal sealed class pdfrender4net_symbol04 : global::pdfrender4net_symbol05.pdfrender4net_symbol05 {
        /// <summary>
        /// Record count from the table header, kept as the low 16 bits of the decoded value.
        /// </summary>
        private int entryCount;

        internal int EntryCount {
            get {
                return entryCount;
            }
            private set {
                entryCount = value;
            }
        }

        /// <summary>
        /// Runs once before the type is first used, and overwrites a static that is shared through
        /// the base class.
        /// </summary>
        static pdfrender4net_symbol04() {
            global::pdfrender4net_symbol05.pdfrender4net_symbol05.afi = 1667523942;
        }

        /// <summary>
        /// Maps each record's object number to its three-field array. A later record with the same
        /// object number replaces the earlier one, so the map can hold fewer entries than
        /// EntryCount.
        /// </summary>
        private readonly System.Collections.Hashtable entries = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
        /// <summary>
        /// The table is read eagerly in the constructor, so a failed read fails construction.
        /// </summary>
        internal pdfrender4net_symbol04(global::pdfrender4net_symbol04.pdfrender4net_symbol011 input, int offset): base(input, offset) {
            ReadTable();
        }

        /// <summary>
        /// Reverse lookup by a linear scan of every record. If several records share a mapped id,
        /// Hashtable enumeration order decides which object number is returned. An id with no match
        /// comes back unchanged.
        /// </summary>
        internal int FindObjectNumber(int mappedId) {
            System.Collections.IEnumerator keys = entries.Keys.GetEnumerator();
            while (keys.MoveNext()) {
                int[] entry = (int[])entries[keys.Current];
                if (mappedId == MappedIdOf(entry)) {
                    return ObjectNumberOf(entry);
                }
            }
            return mappedId;
        }

        /// <summary>
        /// The object number must be a key in the table; otherwise the lookup yields null and
        /// indexing it throws.
        /// </summary>
        internal int GetValue(int objectNumber) {
             int[] entry = (int[])entries[objectNumber];
            return ValueOf(entry);
        }

        internal int GetMappedId(int objectNumber) {
             int[] entry = (int[])entries[objectNumber];
            return MappedIdOf(entry);
        }

        private void ReadTable() {
            byte[] buffer = new byte[8];
            // The two header bytes at the table offset hold the count, and the records are read
            // starting two bytes past that offset.
            afk.pdfrender4net_symbol012(this.pdfrender4net_symbol04);
            afk.pdfrender4net_symbol032(buffer, 0, 2);
            EntryCount = global::pdfrender4net_symbol051.au.cgo(buffer, 0) & 65535;
            int position = this.pdfrender4net_symbol04 + 2;
            afk.pdfrender4net_symbol012(position);
            for (int i = 0; i < EntryCount; i++) {
                // Each record uses the first six buffer bytes, split into three fields at byte
                // offsets 0, 2 and 4.
                afk.pdfrender4net_symbol032(buffer, 0, 6);
                int[] entry = new int[3];
                entry[0] = ReadObjectNumber(buffer);
                entry[1] = ReadValue(buffer);
                entry[2] = ReadMappedId(buffer);
                entries[entry[0]] = entry;
            }
        }

        private static int ReadObjectNumber(byte[] data) {
            return global::pdfrender4net_symbol051.au.cgo(data, 0);
        }

        private static int ReadValue(byte[] data) {
            return global::pdfrender4net_symbol051.au.cgo(data, 2);
        }

        private static int ReadMappedId(byte[] data) {
            return global::pdfrender4net_symbol051.au.cgo(data, 4);
        }

        /// <summary>
        /// These accessors fix the array layout built in ReadTable: index 0 is the object number, 1
        /// the value, and 2 the mapped id.
        /// </summary>
        private static int ObjectNumberOf(int[] entry) {
            return entry[0];
        }

        private static int ValueOf(int[] entry) {
            return entry[1];
        }

        private static int MappedIdOf(int[] entry) {
            return entry[2];
        }
    }
}
