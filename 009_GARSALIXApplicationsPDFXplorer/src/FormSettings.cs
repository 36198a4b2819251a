/*
 * Generic image-like object whose T0 may only be byte or int. It wraps an inner ActivatorFactory
 * (AddinLayout for byte, DockingPaneLoader for int) in pathCollection and keeps that object's
 * JoinTextFile array in a field. ReplaceFunction, AttachProcess, DisableAddin and CheckDialog are
 * forwarded to the inner object, and CheckDialog then refreshes the cached array. JoinEmulator
 * writes every row to a stream, and ToggleMenu copies one row into a caller's byte buffer. Int
 * data has its bytes rearranged within each fixed-size group, while byte data is copied unchanged.
 */
#region Using directives
using System;
using System.ComponentModel;
#endregion

namespace GARSALIX.Applications.PDFXplorer
{
    public class FormSettings<T0> : ActivatorFactory
      where T0 : struct
    {

        /// <summary>
        /// Cached reference to the inner object's array, typed as object so one field serves both
        /// byte[] and int[].
        /// </summary>
        private Object keywordsID;

        public FormSettings(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(76981), QueueHelper.SearchFile(76985), keywordsID, windowAvailable)
        {
        }

        public FormSettings()
            : this(QueueHelper.SearchFile(76989), QueueHelper.SearchFile(76993), QueueHelper.SearchFile(76997), QueueHelper.SearchFile(77001))
        {
        }

        /// <summary>
        /// Passes a null array, so the inner object receives null as its source.
        /// </summary>
        internal FormSettings(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
            : this((T0[])null, keywordsID, windowAvailable, firstCategory, lastHandler)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public FormSettings(T0[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            this.nextUrl = QueueHelper.SearchFile(77005) != 0;
            if (typeof(T0) == typeof(byte))
            {
                byte[] source = keywordsID as byte[];
                pathCollection = new AddinLayout(source, windowAvailable, firstCategory, lastHandler, previousLock);
                this.keywordsID = ((AddinLayout)pathCollection).JoinTextFile;
            }
            else if (typeof(T0) == typeof(int))
            {
                int[] source = keywordsID as int[];
                pathCollection = new DockingPaneLoader(source, windowAvailable, firstCategory, lastHandler, previousLock);
                this.keywordsID = ((DockingPaneLoader)pathCollection).JoinTextFile;
            }
            else
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(350674));
            }
            this.urlCollection = pathCollection.ConnectAction;
            this.linePosition = pathCollection.ExitTemplate;
            // urlLength and firstPropStore take the fourth and fifth arguments. ConnectAction and
            // ExitTemplate are copied from the inner object.
            this.urlLength = lastHandler;
            this.firstPropStore = previousLock;
        }

        public T0[] JoinTextFile
        {
            get { return keywordsID as T0[]; }
        }


        internal override bool ReplaceFunction
        {
            get { return pathCollection.ReplaceFunction; }
            set { pathCollection.ReplaceFunction = value; }
        }

        internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // The third and fourth arguments become urlLength and firstPropStore before
            // forwarding. The array is re-read afterwards because the inner object may have
            // replaced it.
            this.urlLength = firstCategory;
            this.firstPropStore = lastHandler;
            pathCollection.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);

            if (typeof(T0) == typeof(byte))
            {
                this.keywordsID = ((AddinLayout)pathCollection).JoinTextFile;
            }
            else if (typeof(T0) == typeof(int))
            {
                this.keywordsID = ((DockingPaneLoader)pathCollection).JoinTextFile;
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

        internal override void JoinEmulator(System.IO.Stream keywordsID, int[] windowAvailable, int[] firstCategory)
        {
            int bpp = managerCache.ToggleDialog;
            int num2 = managerCache.ToggleAssistant;
            // length is one row in bytes, a looked-up multiple of managerCache.ToggleDialog, and
            // the row count comes from ToggleAssistant.
            int length = bpp * QueueHelper.SearchFile(76893);

            if (typeof(T0) == typeof(byte))
            {
                byte[] data = JoinTextFile as byte[];
                // For byte data, all rows are written in one call: length × num2 bytes from a
                // looked-up offset.
                keywordsID.Write(data, QueueHelper.SearchFile(76897), length * num2);
            }
            else
            {
                byte tmp;
                // One scanline buffer is reused for every row, so each row is written before the
                // next copy overwrites it.
                byte[] scanline = new byte[length];
                int[] data = JoinTextFile as int[];
                for (int i = QueueHelper.SearchFile(76901); i < num2; i += QueueHelper.SearchFile(76945))
                {
                    // Buffer.BlockCopy counts bytes, so i × length is a byte offset into the int
                    // array. With length 40, row 3 starts at byte 120, which is int element 30.
                    Buffer.BlockCopy(data, i * length, scanline, QueueHelper.SearchFile(76905), length);
                    for (int j = QueueHelper.SearchFile(76909); j < scanline.Length; j += QueueHelper.SearchFile(76937))
                    {
                        // Two swaps per group, at looked-up positions relative to j, reorder the
                        // bytes of each group before the row is written.
                        tmp = scanline[j + QueueHelper.SearchFile(76913)];
                        scanline[j + QueueHelper.SearchFile(76917)] = scanline[j];
                        scanline[j] = tmp;
                        tmp = scanline[j + QueueHelper.SearchFile(76921)];
                        scanline[j + QueueHelper.SearchFile(76925)] = scanline[j + QueueHelper.SearchFile(76929)];
                        scanline[j + QueueHelper.SearchFile(76933)] = tmp;
                    }
                    keywordsID.Write(scanline, QueueHelper.SearchFile(76941), length);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler)
        {
            // Same row length as JoinEmulator, so the row index keywordsID × length gives the
            // source byte offset.
            int length = managerCache.ToggleDialog * QueueHelper.SearchFile(76949);

            if (typeof(T0) == typeof(byte))
            {
                byte[] source = JoinTextFile as byte[];
                // Buffer.BlockCopy throws ArgumentException if the row does not fit in the source
                // or in the destination at firstCategory.
                Buffer.BlockCopy(source, keywordsID * length, windowAvailable, firstCategory, length);
            }
            else
            {
                byte tmp;
                int[] source = JoinTextFile as int[];
                Buffer.BlockCopy(source, keywordsID * length, windowAvailable, firstCategory, length);
                // The swaps run only over the just-copied range, from firstCategory to
                // firstCategory + length, so bytes elsewhere in the buffer are left as they were.
                for (int i = firstCategory; i < length + firstCategory; i += QueueHelper.SearchFile(76977))
                {
                    tmp = windowAvailable[i + QueueHelper.SearchFile(76953)];
                    windowAvailable[i + QueueHelper.SearchFile(76957)] = windowAvailable[i];
                    windowAvailable[i] = tmp;
                    tmp = windowAvailable[i + QueueHelper.SearchFile(76961)];
                    windowAvailable[i + QueueHelper.SearchFile(76965)] = windowAvailable[i + QueueHelper.SearchFile(76969)];
                    windowAvailable[i + QueueHelper.SearchFile(76973)] = tmp;
                }
            }
        }
    }
}
