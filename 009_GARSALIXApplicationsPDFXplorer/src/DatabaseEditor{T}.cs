/*
 * Wraps a flat pixel buffer of either bytes or ints behind one generic type. The constructor picks
 * a byte-backed or an int-backed inner object by T and keeps that object's array. The other
 * members either forward to the inner object or walk the array row by row. Rows are copied into a
 * scratch buffer or a caller buffer and have their bytes reordered within each group there, then
 * go to a stream or stay with the caller. Resizing goes through CheckDialog, which refreshes the
 * cached array after the inner object is reinitialized.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DatabaseEditor<T> : ActivatorFactory where T : struct
    {
        /// <summary>
        /// Holds the inner object's array as object so that one field serves both element types;
        /// JoinTextFile casts it back to T[].
        /// </summary>
        private object keywordsID;

        public DatabaseEditor(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(74241), QueueHelper.SearchFile(74245), keywordsID, windowAvailable)
        { }

        public DatabaseEditor()
            : this(QueueHelper.SearchFile(74249), QueueHelper.SearchFile(74253), QueueHelper.SearchFile(74257), QueueHelper.SearchFile(74261))
        { }

        /// <summary>
        /// Passes a null array, so the inner object is built without caller pixels.
        /// </summary>
        internal DatabaseEditor(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler)
            : this(null, keywordsID, windowAvailable, firstCategory, lastHandler)
        { }

        /// <summary>
        /// Only byte and int are accepted for T. Any other struct throws
        /// ArgumentOutOfRangeException after nextUrl is set but before the inner object or the size
        /// fields are set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DatabaseEditor(T[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock )
        {
            nextUrl = QueueHelper.SearchFile(74265) != 0;
            if (typeof(T) == typeof(byte))
            {
                // A byte array passed in is wrapped, as the int branch wraps the caller's pixels.
                pathCollection = new PathEventArgs((object)keywordsID as byte[], windowAvailable, firstCategory, lastHandler, previousLock);
                this.keywordsID = (pathCollection as PathEventArgs).JoinTextFile;
            }
            else if (typeof(T) == typeof(int))
            {
                // The cast goes through object because C# does not allow converting a generic T[]
                // straight to int[]. When T is int it yields the caller's array, or null when a
                // chained constructor passed null.
                int[] pixels = (object)keywordsID as int[];
                pathCollection = new DatabaseResolver(pixels, windowAvailable, firstCategory, lastHandler, previousLock);
                this.keywordsID = (pathCollection as DatabaseResolver).JoinTextFile;
            }
            else throw new ArgumentOutOfRangeException(LineManager.ExtractControl(350674));
            // Format and line position are read from the inner object after it is built, so they
            // follow its choices for the chosen element type.
            urlCollection = pathCollection.ConnectAction;
            linePosition = pathCollection.ExitTemplate;
            urlLength = lastHandler;
            firstPropStore = previousLock;
        }

        public T[] JoinTextFile
            => keywordsID as T[];

        /// <summary>
        /// Forwards both ways to the inner object, so the wrapper and the inner object share one
        /// flag.
        /// </summary>
        internal override bool ReplaceFunction
        {
            get => pathCollection.ReplaceFunction;
            set => pathCollection.ReplaceFunction = value;
        }

        /// <summary>
        /// Updates the size fields first, then reinitializes the inner object and re-reads its
        /// array. Without the re-read, JoinTextFile could still return the array held before the
        /// call.
        /// </summary>
        internal override void CheckDialog( int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            urlLength = firstCategory;
            firstPropStore = lastHandler;
            pathCollection.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
            if (typeof(T) == typeof(byte))
            {
                this.keywordsID = (pathCollection as PathEventArgs).JoinTextFile;
            }
            else if (typeof(T) == typeof(int))
            {
                this.keywordsID = (pathCollection as DatabaseResolver).JoinTextFile;
            }
        }

        internal override ReferenceStack AttachProcess()
        {
            return pathCollection.AttachProcess();
        }

        internal override bool DisableAddin(int keywordsID, int windowAvailable)
        {
            return pathCollection.DisableAddin(keywordsID, windowAvailable);
        }

        internal override void JoinEmulator(Stream keywordsID, int [] windowAvailable, int [] firstCategory)
        {
            // Row length is width times a looked-up per-pixel factor. The same scratch row is
            // reused for every line, so each write sends only that line's bytes.
            int width = managerCache.ToggleDialog;
            int height = managerCache.ToggleAssistant;
            int rowLength = width * QueueHelper.SearchFile(74113);
            byte swap;
            byte [] row = new byte [rowLength];
            if (typeof(T) == typeof(byte))
            {
                byte[] pixels = (object)JoinTextFile as byte[];
                for (int line = QueueHelper.SearchFile(74117); line < height; line += QueueHelper.SearchFile(74145))
                {
                    Buffer.BlockCopy(pixels, line * rowLength, row, QueueHelper.SearchFile(74121), rowLength);
                    for (int index = QueueHelper.SearchFile(74125); index < row.Length; index += QueueHelper.SearchFile(74137))
                    {
                        swap = row[index + QueueHelper.SearchFile(74129)];
                        row[index + QueueHelper.SearchFile(74133)] = row[index];
                        row[index] = swap;
                    }
                    keywordsID.Write(row, QueueHelper.SearchFile(74141), rowLength);
                }
            }
            else
            {
                int [] pixels = (object)JoinTextFile as int [];
                for (int line = QueueHelper.SearchFile(74149); line < height; line += QueueHelper.SearchFile(74193))
                {
                    // Buffer.BlockCopy counts bytes even for an int array, so line * rowLength is
                    // a byte offset and each pass copies exactly one row's bytes out of the int
                    // pixels.
                    Buffer.BlockCopy(pixels, line * rowLength, row, QueueHelper.SearchFile(74153), rowLength);
                    for (int index = QueueHelper.SearchFile(74157); index < row.Length; index += QueueHelper.SearchFile(74185))
                    {
                        // Bytes within each group are moved through one temporary in a cycle set
                        // by the looked-up offsets; the pixel array itself is not changed, only
                        // the scratch row.
                        swap = row[index];
                        row[index] = row[index + QueueHelper.SearchFile(74161)];
                        row[index + QueueHelper.SearchFile(74165)] = row[index + QueueHelper.SearchFile(74169)];
                        row[index + QueueHelper.SearchFile(74173)] = row[index + QueueHelper.SearchFile(74177)];
                        row[index + QueueHelper.SearchFile(74181)] = swap;
                    }
                    keywordsID.Write(row, QueueHelper.SearchFile(74189), rowLength);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler)
        {
            // Copies row keywordsID of the pixels into the caller's buffer at offset
            // firstCategory, then reorders bytes only inside that copied span, so the stored
            // pixels keep their layout.
            int rowLength = managerCache.ToggleDialog * QueueHelper.SearchFile(74197);
            byte swap;
            if (typeof(T) == typeof(byte))
            {
                byte [] byteBitmap = (object)JoinTextFile as byte [];
                
                Buffer.BlockCopy(byteBitmap, keywordsID * rowLength, windowAvailable, firstCategory, rowLength);
                for (int y = firstCategory; y < rowLength + firstCategory; y += QueueHelper.SearchFile(74209))
                {
                    swap = windowAvailable[y + QueueHelper.SearchFile(74201)];
                    windowAvailable[y + QueueHelper.SearchFile(74205)] = windowAvailable[y];
                    windowAvailable[y] = swap;
                }
            }
            else
            {
                int[] intBitmap = (object)JoinTextFile as int[];
                Buffer.BlockCopy(intBitmap, keywordsID * rowLength, windowAvailable, firstCategory, rowLength);
                for (int index = firstCategory; index < rowLength + firstCategory; index += QueueHelper.SearchFile(74237))
                {
                    swap = windowAvailable[index];
                    windowAvailable[index] = windowAvailable[index + QueueHelper.SearchFile(74213)];
                    windowAvailable[index + QueueHelper.SearchFile(74217)] = windowAvailable[index + QueueHelper.SearchFile(74221)];
                    windowAvailable[index + QueueHelper.SearchFile(74225)] = windowAvailable[index + QueueHelper.SearchFile(74229)];
                    windowAvailable[index + QueueHelper.SearchFile(74233)] = swap;
                }
            }
        }
    }
}
