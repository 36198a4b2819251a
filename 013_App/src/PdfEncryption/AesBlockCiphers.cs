using System.Security.Cryptography;

namespace PdfEncryption
{
	/// <summary>
	/// AES in CBC mode without padding, one 16-byte block a call (AESV3 key and hash computation,
	/// PDF 2.0, 7.6.4.3). The chain carries on from block to block. Hands on to System AES.
	/// </summary>
	internal class AesCbcCipher
	{
		private ICryptoTransform transform;

		internal void Init(bool forEncryption, byte[] iv, byte[] key)
		{
			Aes aes = Aes.Create();
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.None;
			aes.Key = key;
			aes.IV = iv;
			this.transform = forEncryption ? aes.CreateEncryptor() : aes.CreateDecryptor();
		}

		internal int ProcessBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
		{
			return this.transform.TransformBlock(input, inputOffset, 16, output, outputOffset);
		}
	}

	/// <summary>
	/// AES in ECB mode without padding, one 16-byte block a call (the /Perms entry).
	/// </summary>
	internal class AesEcbCipher
	{
		private ICryptoTransform transform;

		internal void Init(bool forEncryption, byte[] key)
		{
			Aes aes = Aes.Create();
			aes.Mode = CipherMode.ECB;
			aes.Padding = PaddingMode.None;
			aes.Key = key;
			this.transform = forEncryption ? aes.CreateEncryptor() : aes.CreateDecryptor();
		}

		internal int ProcessBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
		{
			return this.transform.TransformBlock(input, inputOffset, 16, output, outputOffset);
		}
	}
}
