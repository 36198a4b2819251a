/*
 * Holds a flat array of byte or int elements, chosen by T0, and forwards most operations to an
 * inner object kept in pathCollection. That object is a PackageInfo when T0 is byte and a
 * ConditionLoader when T0 is int. All constructors chain into the five-argument one, which builds
 * the inner object and copies its urlCollection and linePosition. The inner object's JoinTextFile
 * array is cached in the keywordsID field, and CheckDialog re-reads it after forwarding.
 * JoinEmulator and ToggleMenu do their own work: they copy rows of the cached array, reorder bytes
 * within fixed-size groups, and write the result to a stream or to a caller's buffer.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ComponentInvoker<T0> : ActivatorFactory where T0 : struct
    {
        /// <summary>
        /// Untyped copy of the inner object's JoinTextFile array. JoinTextFile casts it back to
        /// T0[], so it must hold a byte[] or int[] that matches T0, or the getter returns null.
        /// </summary>
        private Object keywordsID;

        /// <summary>
        /// Two SearchFile values fill the first two integer arguments. The caller's pair goes last,
        /// so the main constructor stores keywordsID as urlLength and windowAvailable as
        /// firstPropStore.
        /// </summary>
        public ComponentInvoker(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(73525), QueueHelper.SearchFile(73529), keywordsID, windowAvailable)
        { }

        public ComponentInvoker()
            : this(QueueHelper.SearchFile(73533), QueueHelper.SearchFile(73537),
                   QueueHelper.SearchFile(73541), QueueHelper.SearchFile(73545))
        { }

        /// <summary>
        /// Passes a null array, so the inner object chosen by T0 gets null as its initial storage.
        /// </summary>
        internal ComponentInvoker(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
            : this(null, keywordsID, windowAvailable, firstCategory, lastHandler)
        { }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ComponentInvoker(T0[] keywordsID,
                       int windowAvailable,
                       int firstCategory,
                       int lastHandler,
                       int previousLock)
        {
            nextUrl = QueueHelper.SearchFile(73549) != 0;

            // The keywordsID array is passed on in both cases; without one the delegate allocates
            // its own storage.
            if (typeof(T0) == typeof(byte))
            {
                // The `as byte[]` cast cannot change the value here, because a T0[] with T0 = byte
                // is a byte[] or null.
                pathCollection = new PackageInfo(keywordsID as byte[], windowAvailable, firstCategory, lastHandler, previousLock);
                // Caches the inner object's array rather than the argument, since the argument may
                // be null on the internal constructor path.
                this.keywordsID = ((PackageInfo)pathCollection).JoinTextFile;
            }
            else if (typeof(T0) == typeof(int))
            {
                var argbData = keywordsID as int[];
                pathCollection = new ConditionLoader(argbData, windowAvailable, firstCategory, lastHandler, previousLock);
                this.keywordsID = ((ConditionLoader)pathCollection).JoinTextFile;
            }
            else
            {
                // Any T0 other than byte or int is rejected here, so the later typeof checks only
                // need to tell byte from int.
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(350674));
            }

            // These are read only once the inner object exists. The third and fourth integer
            // arguments are kept as urlLength and firstPropStore, the same positions CheckDialog
            // later stores.
            urlCollection = pathCollection.ConnectAction;
            linePosition = pathCollection.ExitTemplate;
            urlLength = lastHandler;
            firstPropStore = previousLock;
        }

        public T0[] JoinTextFile {
            get { return keywordsID as T0[]; }
        }

        /// <summary>
        /// Pure pass-through: the flag lives only in the inner object.
        /// </summary>
        internal override bool ReplaceFunction {
            get {
                return pathCollection.ReplaceFunction;
            }
            set {
                pathCollection.ReplaceFunction = value;
            }
        }

        /// <summary>
        /// Updates the local extents, forwards the call, then re-reads the array. Without the
        /// re-read, JoinTextFile would keep returning whatever array was cached before the call.
        /// </summary>
        internal override void CheckDialog(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler)
        {
            urlLength = firstCategory;
            firstPropStore = lastHandler;
            pathCollection.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
            
            if (typeof(T0) == typeof(byte))
            {
                this.keywordsID = ((PackageInfo)pathCollection).JoinTextFile;
            }
            else if (typeof(T0) == typeof(int))
            {
                this.keywordsID = ((ConditionLoader)pathCollection).JoinTextFile;
            }
        }

        internal override ReferenceStack AttachProcess()
        {
            return pathCollection.AttachProcess();
        }

        internal override bool DisableAddin(
            int keywordsID,
            int windowAvailable)
        {
            return pathCollection.DisableAddin(keywordsID, windowAvailable);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TextFileSite GenerateView(bool keywordsID)
        {
            return pathCollection.GenerateView(keywordsID);
        }

        /// <summary>
        /// Walks row indexes below managerCache.ToggleAssistant and writes one processed row per
        /// visited index to the stream. Each row is copied into a scratch buffer first, so the
        /// reordering never changes the stored array.
        /// </summary>
        internal override void JoinEmulator(
            Stream keywordsID,
            int[] windowAvailable,
            int[] firstCategory)
        {
            int byteWidth = managerCache.ToggleDialog;
            int height =  managerCache.ToggleAssistant;
            // Row length in bytes: ToggleDialog times a SearchFile factor.
            int width = byteWidth * QueueHelper.SearchFile(73397);
            byte temp;
            byte[] buffer = new byte[width];
            
            if (typeof (T0) == typeof (byte))
            {
                var argbData = JoinTextFile as byte[];
                for (int i = QueueHelper.SearchFile(73401); i < height; i += QueueHelper.SearchFile(73445))
                {
                    // Buffer.BlockCopy counts offsets in bytes, so for example row 3 starts at
                    // byte 3 * width.
                    Buffer.BlockCopy(argbData, i*width, buffer, QueueHelper.SearchFile(73405), width);
                    // Within each group starting at j, bytes move between SearchFile offsets and
                    // the original buffer[j] goes to the last one. Each read must happen before
                    // its position is overwritten, so the statement order matters.
                    for (int j = QueueHelper.SearchFile(73409); j < width; j += QueueHelper.SearchFile(73437))
                    {
                        temp = buffer[j];
                        buffer[j] = buffer[j + QueueHelper.SearchFile(73413)];
                        buffer[j + QueueHelper.SearchFile(73417)] = buffer[j + QueueHelper.SearchFile(73421)];
                        buffer[j + QueueHelper.SearchFile(73425)] = buffer[j + QueueHelper.SearchFile(73429)];
                        buffer[j + QueueHelper.SearchFile(73433)] = temp;
                    }
                    keywordsID.Write(buffer, QueueHelper.SearchFile(73441), width);
                }
            }
            else
            {
                var argbData = JoinTextFile as int[];
                for (int i = QueueHelper.SearchFile(73449); i < height; i += QueueHelper.SearchFile(73477))
                {
                    // Same row copy, taken from the int[] source; offsets stay in bytes.
                    Buffer.BlockCopy(argbData, i * width, buffer, QueueHelper.SearchFile(73453), width);
                    // In int data only two bytes per group trade places, unlike the byte branch's
                    // chain of moves.
                    for (int j = QueueHelper.SearchFile(73457); j < buffer.Length; j += QueueHelper.SearchFile(73469))
                    {
                        temp = buffer[j + QueueHelper.SearchFile(73461)];
                        buffer[j + QueueHelper.SearchFile(73465)] = buffer[j];
                        buffer[j] = temp;
                    }
                    keywordsID.Write(buffer, QueueHelper.SearchFile(73473), width);
                }
            }
        }

        /// <summary>
        /// Copies row keywordsID, t bytes long, into windowAvailable at offset firstCategory and
        /// reorders it there as JoinEmulator does. The buffer therefore needs firstCategory + t
        /// bytes. For example, with t = 40 and firstCategory = 8, bytes 40 * keywordsID onward land
        /// in positions 8 through 47.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(
            int keywordsID,
            byte[] windowAvailable,
            int firstCategory,
            int lastHandler)
        {
            int t = managerCache.ToggleDialog*QueueHelper.SearchFile(73481);
            byte temp;
            if (typeof (T0) == typeof (byte))
            {
                var argbData = JoinTextFile as byte[];

                Buffer.BlockCopy(argbData, keywordsID*t, windowAvailable, firstCategory, t);

                for (int i = firstCategory; i < (t + firstCategory); i += QueueHelper.SearchFile(73509))
                {
                    temp = windowAvailable[i];
                    windowAvailable[i] = windowAvailable[i + QueueHelper.SearchFile(73485)];
                    windowAvailable[i + QueueHelper.SearchFile(73489)] = windowAvailable[i + QueueHelper.SearchFile(73493)];
                    windowAvailable[i + QueueHelper.SearchFile(73497)] = windowAvailable[i + QueueHelper.SearchFile(73501)];
                    windowAvailable[i + QueueHelper.SearchFile(73505)] = temp;
                }
            }
            else
            {
                var argbData = JoinTextFile as int[];

                Buffer.BlockCopy(argbData, keywordsID * t, windowAvailable, firstCategory, t);


                for (int i = firstCategory; i < (t + firstCategory); i += QueueHelper.SearchFile(73521))
                {
                    temp = windowAvailable[i + QueueHelper.SearchFile(73513)];
                    windowAvailable[i + QueueHelper.SearchFile(73517)] = windowAvailable[i];
                    windowAvailable[i] = temp;
                }
            }
        }
    }
}
