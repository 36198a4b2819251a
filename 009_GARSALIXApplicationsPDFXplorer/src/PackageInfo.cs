/*
 * Byte-based image with four bytes per quantel. Each constructor reaches CheckDialog, which takes
 * origin and size, sets urlLength and firstPropStore, allocates width times height times 4 bytes
 * and builds managerCache. ExitDevice, reached through DeviceSerializer.SearchLine, moves each
 * group's last byte to the front and then treats byte 0 as alpha when flattening onto white.
 * DisconnectBitmap and ToggleMenu move that byte back to the end.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    using Byte = System.Byte;

    /// <summary>
    /// Represents a unsafe byte-based quantelov.
    /// </summary>
    public class PackageInfo : DeviceSerializer
    {
        /// <summary>
        /// Origin defaults to 0,0; the two values become width and height.
        /// </summary>
        internal PackageInfo(int keywordsID, int windowAvailable) : this(0, 0, keywordsID, windowAvailable) { }

        internal PackageInfo()
        {
            CheckDialog(0, 0, 0, 0);
        }

        internal PackageInfo(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        /// <summary>
        /// The 4-argument constructor allocates a buffer first; a non-null array then replaces it
        /// without a size check, and a null one leaves the zeroed buffer.
        /// </summary>
        internal PackageInfo(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : this(windowAvailable, firstCategory, lastHandler, previousLock)
        {
            if (keywordsID != null)
                this.keywordsID = keywordsID;
        }

        /// <summary>
        /// The arguments arrive as origin then size: (2, 3, 10, 4) gives a 160-byte buffer and
        /// ReferenceInfo(2, 3, 12, 7).
        /// </summary>
        internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            nextUrl = true;
            urlLength = firstCategory;
            firstPropStore = lastHandler;
            this.keywordsID = new byte[firstCategory * lastHandler * 4];
            linePosition = 8;
            urlCollection = ServerTable.ChangeTheme;
            managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + urlLength, windowAvailable + firstPropStore);
        }

        internal override void SelectResource(int keywordsID)
        {
            uriSet = new OptionsCollection[keywordsID];
            for (int i = 0; i < keywordsID; i++)
            {
                uriSet[i] = new OptionsCollection(this);
            }
        }

        public override void ExitDevice()
        {
            byte tmp;

            //Makes inversion
            for (int i = 0; i < keywordsID.Length; i += 4)
            {
                // Rotates each group right by one byte, so b0 b1 b2 b3 becomes b3 b0 b1 b2 and the
                // former last byte is read as alpha below.
                tmp = keywordsID[i + 3];
                keywordsID[i + 3] = keywordsID[i + 2];
                keywordsID[i + 2] = keywordsID[i + 1];
                keywordsID[i + 1] = keywordsID[i];
                keywordsID[i] = tmp;
            }

            //Blends-in,makes tooling
            if (ReplaceFunction == true)
            {
                byte newA, newR, newG, newB;
                int aa;

                for (int i = 0; i < keywordsID.Length; i += 4)
                {
                    newA = keywordsID[i];
                    if (newA < 255)
                    {
                        //Optimization for quantels without alpha
                        if (newA == 0)
                        {
                            // Alpha 0 clears all four bytes to transparent black, whereas the
                            // packed-int class makes such quantels opaque white.
                            keywordsID[i + 3] = keywordsID[i + 2] =
                                keywordsID[i + 1] = keywordsID[i] = (byte)0;
                        }
                        else
                        {
                            newR = keywordsID[i + 1];
                            newG = keywordsID[i + 2];
                            newB = keywordsID[i + 3];

                            // Same blend toward white as the packed-int class: alpha 64 and
                            // channel 200 give (12800 + 48705) >> 8 = 240.
                            aa = (255 - newA) * 255;

                            newR = (byte)((newA * (int)newR + aa) >> 8);
                            newG = (byte)((newA * (int)newG + aa) >> 8);
                            newB = (byte)((newA * (int)newB + aa) >> 8);

                            keywordsID[i] = (byte)255;
                            keywordsID[i + 1] = newR;
                            keywordsID[i + 2] = newG;
                            keywordsID[i + 3] = newB;
                        }
                    }
                }
            }

        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
        {
            PackageInfo newImage = new PackageInfo(keywordsID, windowAvailable, firstCategory, lastHandler);

            // No size check precedes the copy; the source offset uses the same row and column
            // arithmetic as the packed-int class, multiplied by 4 bytes.
            if (previousLock == true)
            {
                //Determines rows-by-rows
                for (int i = 0; i < lastHandler; i++)
                {
                    Array.Copy(
                        this.keywordsID,	//Original
                        ((windowAvailable - managerCache.windowAvailable + i) * urlLength + (keywordsID - managerCache.keywordsID)) * 4,
                        newImage.keywordsID,//Target
                        i * firstCategory * 4,
                        firstCategory * 4);//Length
                }

            }

            return newImage;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(Byte keywordsID, Byte windowAvailable, Byte firstCategory, Byte lastHandler)
        {
            for (int i = 0; i < this.keywordsID.Length; i += 4)
            {
                // Bytes are stored in argument order, so the caller decides which one sits in the
                // alpha slot.
                this.keywordsID[i] = keywordsID;
                this.keywordsID[i + 1] = windowAvailable;
                this.keywordsID[i + 2] = firstCategory;
                this.keywordsID[i + 3] = lastHandler;
            }
        }

        internal override void DisconnectBitmap(System.IO.Stream keywordsID)
        {
            int ofs = 0;//Separated R+G+B+A offset
            // One row buffer of urlLength quantels is reused for every row.
            byte[] arrPix = new byte[4 * urlLength];

            for (int row = 0; row < firstPropStore; row++)
            {
                ofs = 4 * (row * urlLength);
                for (int col = 0; col < urlLength; col++)
                {
                    // Writes bytes 1, 2, 3, 0, undoing the rotation in ExitDevice so the former
                    // last byte is last again.
                    arrPix[4 * col + 0] = this.keywordsID[ofs + 1];
                    arrPix[4 * col + 1] = this.keywordsID[ofs + 2];
                    arrPix[4 * col + 2] = this.keywordsID[ofs + 3];
                    arrPix[4 * col + 3] = this.keywordsID[ofs];
                    ofs += 4;
                }
                keywordsID.Write(arrPix, 0, arrPix.Length);
            }
        }

        internal override Boolean DisableAddin(int keywordsID, int windowAvailable)
        {
            // Compares the needed byte count, width times height times 4, with the buffer length.
            return (keywordsID * windowAvailable * 4 > this.keywordsID.Length);
        }

        internal override void UncheckDevice(Object keywordsID)
        {
            // Replaces the buffer; an object that is not a byte array makes the cast throw, and
            // the size fields are not updated.
            this.keywordsID = (Byte[])keywordsID;
        }

        #region Public methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int keywordsID, Byte[] windowAvailable, int firstCategory, int lastHandler)
        {
            // A row is managerCache.ToggleDialog quantels of four bytes each, read from row
            // keywordsID.
            int dataSize = managerCache.ToggleDialog * 4;
            //Copies over the entire row
            Buffer.BlockCopy(JoinTextFile, keywordsID * dataSize, windowAvailable,
                firstCategory, dataSize);
            byte tmp;
            for (int i = firstCategory; i < dataSize + firstCategory; i += 4)
            {
                // Rotates each group left by one byte, the inverse of the rotation in ExitDevice.
                tmp = windowAvailable[i];
                windowAvailable[i] = windowAvailable[i + 1];
                windowAvailable[i + 1] = windowAvailable[i + 2];
                windowAvailable[i + 2] = windowAvailable[i + 3];
                windowAvailable[i + 3] = tmp;
            }
        }
        #endregion
    }
}
