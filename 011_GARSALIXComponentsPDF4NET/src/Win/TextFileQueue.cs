/*
 * Runs cipher-block chaining around the SymbolEditor block engine. The constructor sizes three
 * buffers to the engine's block size. Init must run before ProcessBlock: it stores the direction,
 * loads the IV, resets the chain and keys the engine. When encrypting, each plaintext block is
 * XORed into the chain value and run through the engine, and the result becomes the next chain
 * value. When decrypting, the ciphertext is saved, run through the engine and XORed with the chain
 * value, and the saved ciphertext then becomes the next chain value.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TextFileQueue
    {
        /// <summary>
        /// Keeps the IV after Init so Reset can restart the chain from it.
        /// </summary>
        private byte[] inBuffer;    // holds one block
        private byte[] xorBuffer;   // XOR mask
        private byte[] outBuffer;   // holds one block

        private int blockSize;
		private SymbolEditor symbol_editor;
        bool encryption = false;

        public TextFileQueue()
        {
			symbol_editor = new SymbolEditor();
			blockSize = symbol_editor.ConnectDomain();
            inBuffer = new byte[blockSize];
            xorBuffer = new byte[blockSize];
            outBuffer = new byte[blockSize];
        }
		public SymbolEditor GetEngine()
        {
            return symbol_editor;
        }
		public void Init(bool encryption, byte[] iv, byte[] key)
        {
            this.encryption = encryption;

            // An IV longer than the block size throws. A shorter one leaves the rest of inBuffer
            // unchanged.
            Array.Copy(iv, 0, inBuffer, 0, iv.Length);
            
            Reset();
            
            symbol_editor.TestCommand(encryption, key);
        }

        public bool IsEncrypt
        {
            get
            {
                return false;
            }
        }
        //Returns the block size the key is to be of.
        public int GetBlockSize()
        {
			return symbol_editor.ConnectDomain();
        }

        public int ProcessBlock(byte[] inputArray, int inputOffset, byte[] outputArray,int outputOffset)
        {

			if (encryption)
				return EncryptBlock(inputArray, inputOffset, outputArray, outputOffset);
			else
				return DecryptBlock(inputArray, inputOffset, outputArray, outputOffset);

            
        }

        public void Reset()
        {
			Array.Copy(inBuffer, 0, xorBuffer, 0, inBuffer.Length);
			symbol_editor.CleanStream();
        }

		private int EncryptBlock(byte[] inputArray, int inputOffset, byte[] outBytes, int outOffset)
		{
			// Only complete blocks are accepted. For example, with a 16-byte block, offset 20 in a
			// 32-byte array throws.
			if (inputOffset + blockSize > inputArray.Length)
			{
                throw new ArgumentException(BookmarkSet.UnregisterPartition(441330));
			}

			for (int i = 0; i < blockSize; i++)
			{
				xorBuffer[i] ^= inputArray[inputOffset + i];
			}

			int nBytesOut = symbol_editor.FindCommand(xorBuffer, 0, outBytes, outOffset);

			/* copy encrypted data to xorBuffer for next round */
			Array.Copy(outBytes, outOffset, xorBuffer, 0, xorBuffer.Length);
			
			return nBytesOut;
		}

		private int DecryptBlock(byte[] inputArray, int inputOffset, byte[] outBytes, int outOffset)
		{
			if (inputOffset + blockSize > inputArray.Length)
			{
                throw new ArgumentException(BookmarkSet.UnregisterPartition(441330));
			}

			// The ciphertext is saved before the engine runs, because output written into the same
			// array could overwrite it, and it is needed as the next chain value.
			Array.Copy(inputArray, inputOffset, outBuffer, 0, blockSize);

			int nBytesOut = symbol_editor.FindCommand(inputArray, inputOffset, outBytes, outOffset);

			for (int i=0; i < blockSize; i++) {
				outBytes[outOffset+i] ^= xorBuffer[i];
			}

			// Swapping the buffers makes the saved ciphertext the chain value, and outBuffer is
			// reused for the next block without a copy.
			byte[] temp = xorBuffer;
			xorBuffer = outBuffer;
			outBuffer = temp;

			return nBytesOut;
		}

    }
}
