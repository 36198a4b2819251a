/*
 * Stores data as a jagged array, one T0[] per row, through its ProjectDictionary<T0> base. It
 * converts that data in place or out to streams, caller buffers and new instances. The
 * five-argument constructor hands the rows to the base, picks urlCollection and logCount by
 * whether T0 is byte, and calls CheckDialog to allocate when no rows were given. Each method reads
 * JoinTextFile and casts it to byte[][] or int[][], treating every non-byte T0 as int. urlLength
 * and firstPropStore, read here but never assigned, act as column and row bounds, and managerCache
 * supplies the region origin for DeleteEditor.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class GroupConverter<T0> : ProjectDictionary<T0> where T0 : struct
    {
        /// <summary>
        /// Same argument layout as the other buffers: two SearchFile values first, the caller's
        /// pair last.
        /// </summary>
        public GroupConverter(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(74065), QueueHelper.SearchFile(74069), keywordsID, windowAvailable)
        { }

        public GroupConverter()
            : this(QueueHelper.SearchFile(74073), QueueHelper.SearchFile(74077),
                   QueueHelper.SearchFile(74081), QueueHelper.SearchFile(74085))
        { }

        /// <summary>
        /// The null row array makes the five-argument constructor call CheckDialog to build the
        /// rows.
        /// </summary>
        internal GroupConverter(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
            : this(null, keywordsID, windowAvailable, firstCategory, lastHandler)
        { }

        /// <summary>
        /// The base constructor runs before urlCollection and logCount are chosen. DisableAddin
        /// later multiplies logCount by a column count to get a required row length.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal GroupConverter(T0[][] keywordsID,
                      int windowAvailable,
                      int firstCategory,
                      int lastHandler,
                      int previousLock):
            base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock)
        {
            if (typeof(T0) == typeof(byte))
            {
                urlCollection = (ServerTable)QueueHelper.SearchFile(74089);
                logCount = QueueHelper.SearchFile(74093);
            }
            else
            {
                urlCollection = (ServerTable)QueueHelper.SearchFile(74097);
                logCount = QueueHelper.SearchFile(74101);
            }
            // Allocation waits until urlCollection and logCount are set, and the integer arguments
            // are passed on without the array.
            if (keywordsID == null)
            {
                CheckDialog(windowAvailable, firstCategory, lastHandler, previousLock);
            }

            // Assigned after any CheckDialog call, so these values win over anything set during
            // allocation.
            nextUrl = QueueHelper.SearchFile(74105) != 0;

            linePosition = QueueHelper.SearchFile(74109);
        }

        internal override void CheckDialog(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler)
        {
            // Only forwards to the base.
            base.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        /// <summary>
        /// For byte data, the four bytes are written directly at each group start k and three
        /// SearchFile offsets from it. For int data, one value is packed the same way as in
        /// DockingPaneLoader.CopyProcess. Either way every visited position gets the same content,
        /// filling the buffer with one constant.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(
            byte keywordsID,
            byte windowAvailable,
            byte firstCategory,
            byte lastHandler)
        {
            if (typeof(T0) == typeof(byte))
            {
                byte[][] d = JoinTextFile as byte[][];
                for (int i = QueueHelper.SearchFile(73553); i < d.Length; i += QueueHelper.SearchFile(73577))
                {
                    byte[] b = d[i];
                    for (int k = QueueHelper.SearchFile(73557); k < b.Length; k += QueueHelper.SearchFile(73573))
                    {
                        b[k] = keywordsID;
                        b[k + QueueHelper.SearchFile(73561)] = windowAvailable;
                        b[k + QueueHelper.SearchFile(73565)] = firstCategory;
                        b[k + QueueHelper.SearchFile(73569)] = lastHandler;
                    }
                }
            }
            else
            {
                int d = (lastHandler << QueueHelper.SearchFile(73581)) +
                    (keywordsID << QueueHelper.SearchFile(73585)) +
                    (windowAvailable << QueueHelper.SearchFile(73589)) +
                    firstCategory;
                int[][] b = JoinTextFile as int[][];
                for (int i = QueueHelper.SearchFile(73593); i < b.Length; i += QueueHelper.SearchFile(73605))
                {
                    int[] k = b[i];
                    for (int m = QueueHelper.SearchFile(73597); m < k.Length; m += QueueHelper.SearchFile(73601))
                    {
                        k[m] = d;
                    }
                }
            }
        }

        /// <summary>
        /// For byte rows, it first reorders the bytes inside each group. Then, if ReplaceFunction
        /// is set, it treats b[k] as B and rewrites groups whose B is below a threshold. One exact
        /// value sets the whole group to a constant. Others get A, R and G mixed with a fixed term
        /// as (B * component + t) shifted right, and b[k] itself becomes a constant. The blend
        /// reads the reordered layout, so the two passes must stay in this order. Int rows skip the
        /// reorder and change only when ReplaceFunction is set.
        /// </summary>
        internal override void SearchLine()
        {
            if (typeof(T0) == typeof(byte))
            {
                byte temp;
                byte[][] d = JoinTextFile as byte[][];
                for (int i = QueueHelper.SearchFile(73609); i < d.Length; i += QueueHelper.SearchFile(73645))
                {
                    byte[] b = d[i];
                    for (int k = QueueHelper.SearchFile(73613); k < b.Length; k += QueueHelper.SearchFile(73641))
                    {
                        // A chain of moves: temp takes one byte, two assignments shift others, and
                        // the original b[k] reaches the last offset before temp lands in b[k].
                        temp = b[k + QueueHelper.SearchFile(73617)];
                        b[k + QueueHelper.SearchFile(73621)] = b[k + QueueHelper.SearchFile(73625)];
                        b[k + QueueHelper.SearchFile(73629)] = b[k + QueueHelper.SearchFile(73633)];
                        b[k + QueueHelper.SearchFile(73637)] = b[k];
                        b[k] = temp;
                    }
                }                
                if (ReplaceFunction)
                {
                    byte A, R, G, B;                    
                    int t;
                    for(int i = QueueHelper.SearchFile(73649); i < d.Length; i += QueueHelper.SearchFile(73733))
                    {
                        byte[] b = d[i];
                        for (int k = QueueHelper.SearchFile(73653); k < b.Length; k += QueueHelper.SearchFile(73729))
                        {
                            B = b[k];
                            if (B < QueueHelper.SearchFile(73657))
                            {
                                if (B == QueueHelper.SearchFile(73661))
                                {
                                    b[k] = b[k + QueueHelper.SearchFile(73665)] =
                                    b[k + QueueHelper.SearchFile(73669)] = b[k + QueueHelper.SearchFile(73673)] =
                                    (byte)QueueHelper.SearchFile(73677);
                                }
                                else
                                {
                                    A = b[k + QueueHelper.SearchFile(73681)];
                                    R = b[k + QueueHelper.SearchFile(73685)];
                                    G = b[k + QueueHelper.SearchFile(73689)];

                                    // t depends only on B, so it is computed once per group and
                                    // shared by the three components.
                                    t = (QueueHelper.SearchFile(73693) - B) * QueueHelper.SearchFile(73697);
                                    A = (byte)((B * A + t) >> QueueHelper.SearchFile(73701));
                                    R = (byte)((B * R + t) >> QueueHelper.SearchFile(73705));
                                    G = (byte)((B * G + t) >> QueueHelper.SearchFile(73709));

                                    b[k] = (byte) QueueHelper.SearchFile(73713);
                                    b[k + QueueHelper.SearchFile(73717)] = A;
                                    b[k + QueueHelper.SearchFile(73721)] = R;
                                    b[k + QueueHelper.SearchFile(73725)] = G;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                byte B;
                int[][] b = JoinTextFile as int[][];
                if (ReplaceFunction)
                {
                    byte A, R, G;
                    int t;
                    for (int i = QueueHelper.SearchFile(73737); i < b.Length; i += QueueHelper.SearchFile(73809))
                    {
                        int[] d = b[i];
                        for (int k = QueueHelper.SearchFile(73741); k < d.Length; k += QueueHelper.SearchFile(73805))
                        {
                            // The byte cast keeps the low eight bits of the shifted value as B.
                            B = (byte) (d[k] >> QueueHelper.SearchFile(73745));
                            if (B < QueueHelper.SearchFile(73749))
                            {
                                if (B == QueueHelper.SearchFile(73753))
                                {
                                    // The exact-match case keeps the masked bits and adds a
                                    // constant for the rest.
                                    d[k] = QueueHelper.SearchFile(73757) + (d[k] & QueueHelper.SearchFile(73761));
                                }
                                else
                                {
                                    A = (byte) (d[k] >> QueueHelper.SearchFile(73765));
                                    R = (byte) (d[k] >> QueueHelper.SearchFile(73769));
                                    G = (byte) d[k];

                                    t = (QueueHelper.SearchFile(73773) - B) * QueueHelper.SearchFile(73777);
                                    A = (byte) ((B*A + t) >> QueueHelper.SearchFile(73781));
                                    R = (byte) ((B*R + t) >> QueueHelper.SearchFile(73785));
                                    G = (byte) ((B*G + t) >> QueueHelper.SearchFile(73789));

                                    // A constant term is added in place of B rather than writing B
                                    // back.
                                    d[k] = QueueHelper.SearchFile(73793) +
                                        (A << QueueHelper.SearchFile(73797)) +
                                        (R << QueueHelper.SearchFile(73801)) + G;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If there are fewer rows than windowAvailable, the result is a fixed SearchFile
        /// comparison and no row is examined. Otherwise one row's length is compared with
        /// keywordsID * logCount, and that 0-or-1 result is matched against another constant. For
        /// example, if logCount were 2 and keywordsID 10, a 15-element row gives 15 &lt; 20, so the
        /// inner test is 1.
        /// </summary>
        internal override bool DisableAddin(
            int keywordsID,
            int windowAvailable)
        {
            T0[][] d = JoinTextFile;
            return ((d.Length < windowAvailable) ?
                    QueueHelper.SearchFile(73821) != 0 :
                    ((d[QueueHelper.SearchFile(73813)].Length < (keywordsID*logCount)) ? 1 : 0) == QueueHelper.SearchFile(73817));
        }

        /// <summary>
        /// Creates an instance with origin (keywordsID, windowAvailable) and extents firstCategory
        /// by lastHandler. When previousLock is true, it fills each new row k from source row
        /// windowAvailable - managerCache.windowAvailable + k, starting at column keywordsID -
        /// managerCache.keywordsID. For example, with both managerCache values 0 and arguments (3,
        /// 5, 4, 2, true), new row 1 comes from source row 6 at column 3. Byte rows scale the
        /// column offset and the length by a SearchFile factor, while int rows use them unscaled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            bool previousLock)
        {
            GroupConverter<T0> d = new GroupConverter<T0>(keywordsID, windowAvailable, firstCategory, lastHandler);
            if (previousLock)
            {
                if (typeof(T0) == typeof(byte))
                {
                    byte[][] i = JoinTextFile as byte[][];
                    byte[][] b = d.JoinTextFile as byte[][];
                    for (int k = QueueHelper.SearchFile(73825); k < lastHandler; k += QueueHelper.SearchFile(73841))
                    {
                        Array.Copy(i[windowAvailable - managerCache.windowAvailable + k],
                            (keywordsID - managerCache.keywordsID) * QueueHelper.SearchFile(73829),
                                   b[k], QueueHelper.SearchFile(73833), firstCategory * QueueHelper.SearchFile(73837));
                    }
                }
                else
                {
                    int[][] i = JoinTextFile as int[][];                    
                    int[][] b = d.JoinTextFile as int[][];
                    for (int k = QueueHelper.SearchFile(73845); k < lastHandler; k += QueueHelper.SearchFile(73853))
                    {
                        Array.Copy(i[windowAvailable - managerCache.windowAvailable + k],
                            keywordsID - managerCache.keywordsID,
                                   b[k], QueueHelper.SearchFile(73849), firstCategory);
                    }
                }
            }
            return d;
        }

        /// <summary>
        /// Any T0 other than int throws NotSupportedException. It builds an XmlFileOptions from
        /// four of this instance's properties and fills its byte rows over firstPropStore rows and
        /// urlLength columns. With keywordsID true, each output byte is the sum of three masked
        /// fields of the source int divided by a constant. Otherwise it is one shifted and masked
        /// field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TextFileSite GenerateView(bool keywordsID)
        {
            if (typeof(T0) == typeof(int))
            {
                var result = new XmlFileOptions(OrderTreeNode, SplitActivator,SaveConfig, AttachToolbox);
                byte[][] copyProcess = result.JoinTextFile;
                int[][] argb = JoinTextFile as int[][];
                if (keywordsID)
                {
                    for (int i = QueueHelper.SearchFile(73857); i < firstPropStore; i+=QueueHelper.SearchFile(73893))
                    {
                        for (int j = QueueHelper.SearchFile(73861); j < urlLength; j+=QueueHelper.SearchFile(73889))
                        {
                            // The three fields are added and divided as ints before the byte cast,
                            // so the intermediate sum is not truncated.
                            copyProcess[i][j] = (byte)
                                ((((argb[i][j] >> QueueHelper.SearchFile(73865))
                                & QueueHelper.SearchFile(73869)) +
                                ((argb[i][j] >> QueueHelper.SearchFile(73873))
                                & QueueHelper.SearchFile(73877)) +
                                (argb[i][j] & QueueHelper.SearchFile(73881))) /
                                (QueueHelper.SearchFile(73885)));
                        }
                    }
                }
                else
                {
                    for (int i = QueueHelper.SearchFile(73897); i < firstPropStore; i+=QueueHelper.SearchFile(73917))
                    {
                        for (int j = QueueHelper.SearchFile(73901); j < urlLength; j+=QueueHelper.SearchFile(73913))
                        {
                            copyProcess[i][j] = (byte)
                                                ((argb[i][j] >> QueueHelper.SearchFile(73905))
                                                 & QueueHelper.SearchFile(73909));
                        }
                    }
                }
                return result;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Writes a row of bytesPerLine bytes for each visited row index below firstPropStore,
        /// reordering a scratch copy rather than the stored row. Before each write it records the
        /// stream Position in windowAvailable[i], and afterwards the length in firstCategory[i].
        /// Both arrays become an offset and length table and need an entry for each visited index.
        /// For example, a stream at position 100 with bytesPerLine 64 gives row 0 offset 100 and
        /// length 64, and the next written row offset 164.
        /// </summary>
        internal override void JoinEmulator(
            Stream keywordsID,
            int[] windowAvailable,
            int[] firstCategory)
        {
            int bytesPerLine = urlLength*QueueHelper.SearchFile(73921);
            byte temp;
            byte[] buffer = new byte[bytesPerLine];

            if (typeof(T0) == typeof(byte))
            {
                byte[][] argb = JoinTextFile as byte[][];
                for (int i = QueueHelper.SearchFile(73925); i < firstPropStore; i += QueueHelper.SearchFile(73973))
                {
                    // The stored row is copied into the shared buffer first, so reordering never
                    // alters the data itself.
                    Buffer.BlockCopy(argb[i], QueueHelper.SearchFile(73929), buffer, QueueHelper.SearchFile(73933), bytesPerLine);

                    for (int k = QueueHelper.SearchFile(73937); k < bytesPerLine; k += QueueHelper.SearchFile(73965))
                    {
                        temp = buffer[k];
                        buffer[k] = buffer[k + QueueHelper.SearchFile(73941)];
                        buffer[k + QueueHelper.SearchFile(73945)] = buffer[k + QueueHelper.SearchFile(73949)];
                        buffer[k + QueueHelper.SearchFile(73953)] = buffer[k + QueueHelper.SearchFile(73957)];
                        buffer[k + QueueHelper.SearchFile(73961)] = temp;
                    }

                    // Reading Position needs a stream that supports it, so a non-seekable stream
                    // fails here.
                    windowAvailable[i] = (int)keywordsID.Position;
                    keywordsID.Write(buffer, QueueHelper.SearchFile(73969), bytesPerLine);
                    firstCategory[i] = bytesPerLine;
                }
            }
            else
            {
                var argb = JoinTextFile as int[][];
                for (int i = QueueHelper.SearchFile(73977); i < firstPropStore; i += QueueHelper.SearchFile(74009))
                {
                    Buffer.BlockCopy(argb[i], QueueHelper.SearchFile(73981), buffer, QueueHelper.SearchFile(73985), bytesPerLine);
                    // For int rows, only two bytes per group trade places.
                    for (int k = QueueHelper.SearchFile(73989); k < buffer.Length; k += QueueHelper.SearchFile(74001))
                    {
                        temp = buffer[k + QueueHelper.SearchFile(73993)];
                        buffer[k + QueueHelper.SearchFile(73997)] = buffer[k];
                        buffer[k] = temp;
                    }

                    windowAvailable[i] = (int)keywordsID.Position;
                    keywordsID.Write(buffer, QueueHelper.SearchFile(74005), bytesPerLine);
                    firstCategory[i] = bytesPerLine;
                }
            }
        }

        /// <summary>
        /// Takes the whole row keywordsID rather than an offset into a flat array. It copies t
        /// bytes from a SearchFile start offset into windowAvailable at firstCategory, then
        /// reorders them there as JoinEmulator does.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(
            int keywordsID,
            byte[] windowAvailable,
            int firstCategory,
            int lastHandler)
        {            
            int t = managerCache.ToggleDialog*QueueHelper.SearchFile(74013);
            byte temp;
            if (typeof(T0) == typeof(byte))
            {
                byte[][] argb = JoinTextFile as byte[][];

                Buffer.BlockCopy(argb[keywordsID], QueueHelper.SearchFile(74017), windowAvailable, firstCategory, t);

                for (int i = firstCategory; i < (t + firstCategory); i += QueueHelper.SearchFile(74045))
                {
                    temp = windowAvailable[i];
                    windowAvailable[i] = windowAvailable[i + QueueHelper.SearchFile(74021)];
                    windowAvailable[i + QueueHelper.SearchFile(74025)] = windowAvailable[i + QueueHelper.SearchFile(74029)];
                    windowAvailable[i + QueueHelper.SearchFile(74033)] = windowAvailable[i + QueueHelper.SearchFile(74037)];
                    windowAvailable[i + QueueHelper.SearchFile(74041)] = temp;
                }
            }
            else
            {
                var argb = JoinTextFile as int[][];
                Buffer.BlockCopy(argb[keywordsID], QueueHelper.SearchFile(74049), windowAvailable, firstCategory, t);

                for (int i = firstCategory; i < (t + firstCategory); i += QueueHelper.SearchFile(74061))
                {
                    temp = windowAvailable[i + QueueHelper.SearchFile(74053)];
                    windowAvailable[i + QueueHelper.SearchFile(74057)] = windowAvailable[i];
                    windowAvailable[i] = temp;
                }
            }
        }
    }
}
