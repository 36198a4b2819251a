/*
 * Concrete packed-int image that sets up size, origin and buffer, then offers region copies,
 * fills, grayscale or red-channel extraction, a flatten of partial transparency onto white and
 * export as R, G, B, A bytes. Every constructor ends in SearchNode, which fixes urlLength as the
 * row stride and firstPropStore as the row count that the loops rely on. SearchNode also builds
 * managerCache from an origin and that extent. Region copies and row exports read managerCache to
 * locate data.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents 32-bit quantel in format.
    /// </summary>
    internal class ConditionLoader : ComponentInfo
    {
        /// <summary>
        /// The two values become urlLength and firstPropStore, with the origin at 0,0.
        /// </summary>
        public ConditionLoader(int keywordsID, int windowAvailable) : this(0, 0, keywordsID, windowAvailable) { }

        public ConditionLoader()
        {
            CheckDialog(0, 0, 0, 0);
        }

        internal ConditionLoader(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ConditionLoader(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            // A null array makes SearchNode allocate lastHandler * previousLock elements; a
            // non-null one is kept as given, with no check against that size.
            SearchNode(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock);
        }

        internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // Shifts the arguments: the new array has firstCategory * lastHandler elements, and
            // the first two values become the origin passed to SearchNode.
            SearchNode(new int[firstCategory * lastHandler], keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        internal void SearchNode(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            nextUrl = true;
            urlLength = lastHandler;
            firstPropStore = previousLock;
            this.keywordsID = keywordsID;
            if (keywordsID == null)
            {
                this.keywordsID = new int[lastHandler * previousLock];
            }
            linePosition = 8;
            urlCollection = ServerTable.ChangeTheme;
            // Extent is origin plus size: origin (2, 3) with urlLength 10 and firstPropStore 4
            // gives ReferenceInfo(2, 3, 12, 7).
            managerCache = new ReferenceInfo(windowAvailable, firstCategory, windowAvailable + urlLength, firstCategory + firstPropStore);
        }

        public override void LoadConnection(int keywordsID)
        {
            for (int i = 0; i < urlLength * firstPropStore; i += 1)
            {
                if ((uint)(this.keywordsID[i] & 0xFF000000) > 0x00)
                {
                    this.keywordsID[i] = (int)((this.keywordsID[i] & 0xFF000000) +
                      (keywordsID & 0x00FFFFFF));
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void EnableWindow(byte keywordsID)
        {
            byte h = (byte)0x00;

            for (int i = 0; i < this.keywordsID.Length; i++)
            {
                h = (byte)(this.keywordsID[i] >> 24);
                // Evaluates as (255 + alpha * factor) >> 8, so factor 255 keeps alpha 255 and
                // factor 0 turns any alpha into 0.
                h = (byte)(255 + (h * keywordsID) >> 8);
                this.keywordsID[i] = (h << 24) + (this.keywordsID[i] & 0x00FFFFFF);
            }
        }

        public override void OpenStream()
        {
            GenerateRegistry();
        }

        internal override void GenerateRegistry()
        {
            // Nothing happens unless ReplaceFunction is set; opaque quantels with alpha 255 are
            // skipped by the check below.
            if (ReplaceFunction == false) return;

            byte newR, newG, newB;
            int a;

            for (int i = 0; i < keywordsID.Length; i++)
            {
                a = (byte)(keywordsID[i] >> 24);

                if (a < 255)
                {
                    //Optimization for quantels without alpha
                    if (a == 0)
                    {
                        // Here alpha 0 becomes opaque white, as the blend below would give, unlike
                        // the byte buffer which zeroes the quantel.
                        keywordsID[i] = unchecked((int)0xFFFFFFFF);
                    }
                    else
                    {
                        newR = (byte)(keywordsID[i] >> 16);
                        newG = (byte)(keywordsID[i] >> 8);
                        newB = (byte)(keywordsID[i]);

                        // Each channel becomes (a * c + (255 - a) * 255) >> 8, a blend toward
                        // white: a = 128 and c = 0 give 32385 >> 8 = 126.
                        int aa = (255 - a) * 255;

                        newR = (byte)((a * (int)newR + aa) >> 8);
                        newG = (byte)((a * (int)newG + aa) >> 8);
                        newB = (byte)((a * (int)newB + aa) >> 8);

                        keywordsID[i] = unchecked((int)0xFF000000) + (newR << 16) + (newG << 8) + newB;
                    }
                }
            }

        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
        {
            // The first two arguments are the region's origin and the next two its width and
            // height; the new image starts with a zeroed buffer of that size.
            ConditionLoader newImage = new ConditionLoader(keywordsID, windowAvailable, firstCategory, lastHandler);

            // Data is copied only when previousLock is set and this buffer is at least as large as
            // the new one; otherwise the blank image is returned.
            if (previousLock == true &&
                  this.keywordsID.Length >= newImage.JoinTextFile.Length)
            {
                //Determines rows-by-rows
                for (int i = 0; i < lastHandler; i++)
                {
                    // Row i starts at row (windowAvailable - managerCache.windowAvailable + i) and
                    // column (keywordsID - managerCache.keywordsID) of this image, with urlLength
                    // as stride: origin (2, 3) in a 10-wide image whose managerCache fields are 0
                    // starts at 3 * 10 + 2 = 32.
                    Array.Copy(
                        this.keywordsID,	//Original
                        (windowAvailable - managerCache.windowAvailable + i) * urlLength + (keywordsID - managerCache.keywordsID),
                        newImage.keywordsID,//Target
                        i * firstCategory,
                        firstCategory);		//Length
                }
            }

            return newImage;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(Byte keywordsID, Byte windowAvailable, Byte firstCategory, Byte lastHandler)
        {
            // The fourth byte lands in the alpha position: arguments 1, 2, 3, 4 pack to
            // 0x04010203, which is then written to every quantel.
            int quantel = (lastHandler << 24) + (keywordsID << 16) + (windowAvailable << 8)
                + firstCategory;
            for (int i = 0; i < this.keywordsID.Length; i++)
            {
                this.keywordsID[i] = quantel;
            }
        }

        internal override void DisconnectBitmap(System.IO.Stream keywordsID)
        {
            //Calculates buffer size
            int block = Math.Min(1024, this.keywordsID.Length);
            // Counts remaining quantels, not bytes; 2500 quantels are written in chunks of 1024,
            // 1024 and 452, and an empty buffer writes nothing.
            int fullBytes = this.keywordsID.Length;
            int ofs = 0;
            int row = 0;

            byte[] arrPixels = new byte[block * 4];

            //Loops over all the quantels (RGBA)
            while (fullBytes > 0)
            {
                //Process only part of the array
                row = 0;
                for (int i = 0; i < block; i++)
                {
                    // Bytes go out as R, G, B, A, taken from bits 16, 8, 0 and 24.
                    arrPixels[4 * row + 0] = (byte)(this.keywordsID[ofs] >> 16 & 0xFF);
                    arrPixels[4 * row + 1] = (byte)(this.keywordsID[ofs] >> 8 & 0xFF);
                    arrPixels[4 * row + 2] = (byte)(this.keywordsID[ofs] & 0xFF);
                    arrPixels[4 * row + 3] = (byte)(this.keywordsID[ofs] >> 24 & 0xFF);
                    ofs++;
                    row++;
                }

                //Writes the data
                keywordsID.Write(arrPixels, 0, (int)row * 4);

                fullBytes -= block;
                block = Math.Min(1024, fullBytes);
            }

        }

        internal override Boolean DisableAddin(int keywordsID, int windowAvailable)
        {
            // True when the given width times height needs more quantels than the buffer holds.
            return (keywordsID * windowAvailable > this.keywordsID.Length);
        }

        internal override void UncheckDevice(Object keywordsID)
        {
            // Replaces the buffer; an object that is not an int array makes the cast throw, and
            // the size fields are left unchanged.
            this.keywordsID = (int[])keywordsID;
        }

        #region Public methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TextFileSite GenerateView(bool keywordsID)
        {
            ReferenceQueue result = new ReferenceQueue(OrderTreeNode, SplitActivator, SaveConfig, AttachToolbox);

            //Converts all the quantels to grayscale
            if (keywordsID == true)
            {
                for (int i = 0; i < result.JoinTextFile.Length; i++)
                {
                    // Grayscale is the plain average of R, G and B: 30, 60 and 90 give 60.
                    result.JoinTextFile[i] = (byte)(((this.keywordsID[i] >> 16 & 0xFF)
                            + (this.keywordsID[i] >> 8 & 0xFF) + (this.keywordsID[i] & 0xFF)) / 3);
                }
            }
            else
            {
                //Copies the red
                for (int i = 0; i < result.JoinTextFile.Length; i++)
                {
                    result.JoinTextFile[i] = (byte)(this.keywordsID[i] >> 16 & 0xFF);
                }
            }
            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int keywordsID, Byte[] windowAvailable, int firstCategory, int lastHandler)
        {
            // One row is managerCache.ToggleDialog quantels, copied as that many times four bytes
            // starting at row keywordsID.
            int dataSize = managerCache.ToggleDialog * 4;
            Buffer.BlockCopy(JoinTextFile, keywordsID * dataSize, windowAvailable,
                firstCategory, dataSize);
            byte tmp;
            // Buffer.BlockCopy copies memory order, which on little-endian platforms is B, G, R, A
            // for each int; swapping bytes 0 and 2 turns it into R, G, B, A in the target.
            for (int i = firstCategory; i < dataSize + firstCategory; i += 4)
            {
                tmp = windowAvailable[i + 2];
                windowAvailable[i + 2] = windowAvailable[i];
                windowAvailable[i] = tmp;
            }
        }
        #endregion
    }
}
