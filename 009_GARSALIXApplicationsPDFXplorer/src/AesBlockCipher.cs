using System.Security.Cryptography;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The AES block cipher, one block at a time (MethodLoader chains the blocks).
    /// </summary>
    internal class AesBlockCipher
    {
        private ICryptoTransform transform;
        private bool encrypting;
        private byte[] key;

        /// <summary>The block size in bytes.</summary>
        internal int AllocateNode()
        {
            return 16;
        }

        /// <summary>Sets the direction and the key.</summary>
        internal void NavigateAssembly(bool encrypt, byte[] key)
        {
            this.encrypting = encrypt;
            this.key = key;
            SearchLine();
        }

        /// <summary>Starts again with the current key.</summary>
        internal void SearchLine()
        {
            if (key == null)
            {
                return;
            }
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = key;
                transform = encrypting ? aes.CreateEncryptor() : aes.CreateDecryptor();
            }
        }

        /// <summary>Transforms one block of input into output; gives the block size.</summary>
        internal int EnableWindow(byte[] input, int inputOffset, byte[] output, int outputOffset)
        {
            return transform.TransformBlock(input, inputOffset, 16, output, outputOffset);
        }
    }
}
