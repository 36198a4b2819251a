using System.IO;
using System.Security.Cryptography;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// AES in CBC mode with PKCS#7 padding for AesCipher (written from its calls): data is
    /// collected and transformed when the final block is asked for, so the update calls give no
    /// output. The work is handed to System.Security.Cryptography.
    /// </summary>
    internal class AesCbcPkcs7Cipher
    {
        private bool encrypt;
        private byte[] key, iv;
        private MemoryStream input = new MemoryStream();

        /// <summary>Starts encryption or decryption with the IV and key.</summary>
        internal void Init(bool encrypt, byte[] iv, byte[] key)
        {
            this.encrypt = encrypt;
            this.iv = iv;
            this.key = key;
            input = new MemoryStream();
        }

        /// <summary>Output size of an update call: always 0, the output comes with the final block.</summary>
        internal int GetUpdateOutputSize(int count) { return 0; }

        /// <summary>Collects data.</summary>
        internal int ProcessBytes(byte[] data, int offset, int count, byte[] output, int outputOffset)
        {
            input.Write(data, offset, count);
            return 0;
        }

        /// <summary>Largest output size of the final block.</summary>
        internal int GetOutputSize(int count) { return (int)input.Length + count + 16; }

        /// <summary>Transforms the collected data; returns the count of bytes written.</summary>
        internal int DoFinal(byte[] output, int outputOffset)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv))
                {
                    byte[] data = input.ToArray();
                    byte[] result = transform.TransformFinalBlock(data, 0, data.Length);
                    System.Array.Copy(result, 0, output, outputOffset, result.Length);
                    input = new MemoryStream();
                    return result.Length;
                }
            }
        }
    }
}
