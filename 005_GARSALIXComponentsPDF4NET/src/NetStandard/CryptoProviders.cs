using System.Security.Cryptography;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    // The hash and AES helpers of the security handlers (written from their calls); the work is
    // handed to System.Security.Cryptography.

    /// <summary>A hash function used by the AES-256 key derivation.</summary>
    internal abstract class HashProvider
    {
        protected abstract HashAlgorithm Create();

        internal byte[] ComputeHash(byte[] data)
        {
            return ComputeHash(data, 0, data.Length);
        }

        internal byte[] ComputeHash(byte[] data, int offset, int count)
        {
            using (HashAlgorithm hash = Create()) return hash.ComputeHash(data, offset, count);
        }
    }

    /// <summary>SHA-256.</summary>
    internal class Sha256Provider : HashProvider
    {
        protected override HashAlgorithm Create() { return SHA256.Create(); }
    }

    /// <summary>SHA-384 or SHA-512.</summary>
    internal class Sha384Or512Provider : HashProvider
    {
        private readonly int bits;

        internal Sha384Or512Provider(int bits) { this.bits = bits; }

        protected override HashAlgorithm Create() { return bits == 384 ? SHA384.Create() : SHA512.Create(); }
    }

    /// <summary>MD5 of the standard security handler.</summary>
    internal class Md5Provider
    {
        internal byte[] ComputeHash(byte[] data) { return ComputeHash(data, 0, data.Length); }

        internal byte[] ComputeHash(byte[] data, int offset, int count)
        {
            using (MD5 md5 = MD5.Create()) return md5.ComputeHash(data, offset, count);
        }

        /// <summary>Starts a new hash; each ComputeHash call already hashes on its own.</summary>
        internal void Initialize() { }
    }

    /// <summary>AES in CBC mode without padding, one 16-byte block per call.</summary>
    internal class AesCbcCipher
    {
        private ICryptoTransform transform;

        internal void Initialize(bool encrypt, byte[] iv, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                transform = encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv);
            }
        }

        internal void TransformBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
        {
            transform.TransformBlock(input, inputOffset, 16, output, outputOffset);
        }
    }

    /// <summary>AES in ECB mode without padding, one 16-byte block per call (the /Perms value).</summary>
    internal class AesEcbCipher
    {
        private ICryptoTransform transform;

        internal void Initialize(bool encrypt, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                transform = encrypt ? aes.CreateEncryptor(key, new byte[16]) : aes.CreateDecryptor(key, new byte[16]);
            }
        }

        internal void TransformBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
        {
            transform.TransformBlock(input, inputOffset, 16, output, outputOffset);
        }
    }
}
