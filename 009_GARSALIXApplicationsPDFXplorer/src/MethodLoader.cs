namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// Chains the blocks of a block cipher with an initialization vector.
    /// </summary>
    internal class MethodLoader
    {
        /// <summary>
        /// The initialization vector.
        /// </summary>
        private byte[] keywordsID;

        /// <summary>
        /// The current chaining block.
        /// </summary>
        private byte[] windowAvailable;

        /// <summary>
        /// The spare chaining block.
        /// </summary>
        private byte[] firstCategory;

        /// <summary>
        /// The block size.
        /// </summary>
        private int lastHandler;

        /// <summary>
        /// The block cipher.
        /// </summary>
        private AesBlockCipher previousLock;

        /// <summary>
        /// Whether the chain encrypts.
        /// </summary>
        private bool uriSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodLoader"/> class.
        /// </summary>
        public MethodLoader()
        {
            // The chain and the cipher it wraps are one pair for the object's lifetime. BuildFile
            // hands out this same instance.
            this.previousLock = new AesBlockCipher();
            // Every buffer below is sized from the cipher's block size. The bounds checks and
            // loops in OpenNetwork and ListActivity rely on that size.
            this.lastHandler = this.previousLock.AllocateNode();

            // Keeps the initialization vector apart from the working block, so IncreaseXmlFile can
            // restart the chain at any time.
            this.keywordsID = new byte[this.lastHandler];
            this.windowAvailable = new byte[this.lastHandler];
            // Spare block that ListActivity uses to hold a ciphertext copy before the cipher
            // overwrites the output.
            this.firstCategory = new byte[this.lastHandler];
        }

        /// <summary>
        /// Gets the underlying block cipher.
        /// </summary>
        /// <returns>The block cipher.</returns>
        public AesBlockCipher BuildFile()
        {
            return this.previousLock;
        }

        /// <summary>
        /// Initializes the chain.
        /// </summary>
        /// <param name="keywordsID">Whether to encrypt.</param>
        /// <param name="windowAvailable">The initialization vector.</param>
        /// <param name="firstCategory">The key.</param>
        public void DeleteDomain(bool keywordsID, byte[] windowAvailable, byte[] firstCategory)
        {
            // The direction must be stored before reset and key setup, because ToggleBitmap
            // branches on it for every later block.
            this.uriSet = keywordsID;
            // Copies the vector in by value, so later changes to the caller's array do not affect
            // the chain. A vector longer than the block size makes Array.Copy throw.
            Array.Copy(windowAvailable, QueueHelper.SearchFile(1685254), this.keywordsID, QueueHelper.SearchFile(1685258), windowAvailable.Length);
            // Resets the chaining block from the new vector before keying, so the first block is
            // chained against this vector and not against a previous message.
            this.IncreaseXmlFile();
            this.previousLock.NavigateAssembly(this.uriSet, firstCategory);
        }

        /// <summary>
        /// Gets a constant flag value.
        /// </summary>
        public bool DeployEditor
        {
            get { return QueueHelper.SearchFile(1685262) != 0; }
        }

        /// <summary>
        /// Gets the block size.
        /// </summary>
        /// <returns>The size.</returns>
        public int LoadOutline()
        {
            return this.previousLock.AllocateNode();
        }

        /// <summary>
        /// Processes one block.
        /// </summary>
        /// <param name="keywordsID">The input buffer.</param>
        /// <param name="windowAvailable">The input offset.</param>
        /// <param name="firstCategory">The output buffer.</param>
        /// <param name="lastHandler">The output offset.</param>
        /// <returns>The result of the block cipher.</returns>
        public int ToggleBitmap(byte[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            // Chaining differs by direction: encryption mixes in before the cipher call,
            // decryption mixes in after it.
            return this.uriSet ? this.OpenNetwork(keywordsID, windowAvailable, firstCategory, lastHandler) : this.ListActivity(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        /// <summary>
        /// Resets the chain to the initialization vector.
        /// </summary>
        public void IncreaseXmlFile()
        {
            // Restores the chaining block and also resets the wrapped cipher, so both start the
            // next message from a clean state.
            Array.Copy(this.keywordsID, QueueHelper.SearchFile(1685266), this.windowAvailable, QueueHelper.SearchFile(1685270), this.keywordsID.Length);
            this.previousLock.SearchLine();
        }

        /// <summary>
        /// Encrypts one block.
        /// </summary>
        /// <param name="keywordsID">The input buffer.</param>
        /// <param name="windowAvailable">The input offset.</param>
        /// <param name="firstCategory">The output buffer.</param>
        /// <param name="lastHandler">The output offset.</param>
        /// <returns>The result of the block cipher.</returns>
        private int OpenNetwork(byte[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            int result;
            // Reads one full block from the input offset. A short tail is rejected instead of
            // being read past the array end.
            if (windowAvailable + this.lastHandler > keywordsID.Length)
            {
                throw new ArgumentException(LineManager.ExtractControl(507178));
            }

            int i;
            for (i = QueueHelper.SearchFile(1685274); i < this.lastHandler; i += QueueHelper.SearchFile(1685278))
            {
                // Mixes the plaintext into the chaining block in place. The chaining block itself
                // becomes the cipher input.
                this.windowAvailable[i] = (byte)(this.windowAvailable[i] ^ keywordsID[windowAvailable + i]);
            }

            // Encrypts the mixed block into the caller's output at the output offset.
            result = this.previousLock.EnableWindow(this.windowAvailable, QueueHelper.SearchFile(1685282), firstCategory, lastHandler);
            // The ciphertext just written becomes the chaining block for the next call. This copy
            // must follow the cipher call.
            Array.Copy(firstCategory, lastHandler, this.windowAvailable, QueueHelper.SearchFile(1685286), this.windowAvailable.Length);
            return result;
        }

        /// <summary>
        /// Decrypts one block.
        /// </summary>
        /// <param name="keywordsID">The input buffer.</param>
        /// <param name="windowAvailable">The input offset.</param>
        /// <param name="firstCategory">The output buffer.</param>
        /// <param name="lastHandler">The output offset.</param>
        /// <returns>The result of the block cipher.</returns>
        private int ListActivity(byte[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            // Same whole-block rule as encryption: the input must hold a full block past the
            // offset.
            if (windowAvailable + this.lastHandler > keywordsID.Length)
            {
                throw new ArgumentException(LineManager.ExtractControl(507178));
            }

            // Saves the ciphertext before decrypting. When input and output share a buffer, the
            // cipher call would overwrite it, and the next block needs it as its chaining value.
            Array.Copy(keywordsID, windowAvailable, this.firstCategory, QueueHelper.SearchFile(1685290), this.lastHandler);
            int result = this.previousLock.EnableWindow(keywordsID, windowAvailable, firstCategory, lastHandler);

            for (int i = QueueHelper.SearchFile(1685294); i < this.lastHandler; i += QueueHelper.SearchFile(1685298))
            {
                // Undoes the chaining by mixing the previous ciphertext block into the decrypted
                // output.
                firstCategory[lastHandler + i] = (byte)(firstCategory[lastHandler + i] ^ this.windowAvailable[i]);
            }

            // Swaps the blocks instead of copying: the saved ciphertext becomes the chaining
            // block, and the old one becomes the spare buffer for the next call.
            byte[] temp = this.windowAvailable;
            this.windowAvailable = this.firstCategory;
            this.firstCategory = temp;
            return result;
        }
    }
}
