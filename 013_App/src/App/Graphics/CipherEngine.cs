using System;
using System.IO;
using System.Security.Cryptography;

namespace App.Graphics
{
	/// <summary>
	/// The AES-CBC block cipher with PKCS#7 padding that CipherTransform drives (PDF AESV2/AESV3
	/// streams). Input is gathered by ProcessBytes and run through System.Security.Cryptography.Aes by
	/// DoFinal, so GetUpdateOutputSize reports no output before the final call.
	/// </summary>
	internal class CipherEngine
	{
		private bool forEncryption;

		private byte[] iv;

		private byte[] key;

		private readonly MemoryStream pending = new MemoryStream();

		internal void Init(bool forEncryption, byte[] iv, byte[] key)
		{
			this.forEncryption = forEncryption;
			this.iv = iv;
			this.key = key;
			this.pending.SetLength(0);
		}

		/// <summary>Upper bound of the bytes the final call writes after length more input bytes.</summary>
		internal int GetOutputSize(int length)
		{
			return (int)this.pending.Length + length + 16;
		}

		/// <summary>Bytes written by ProcessBytes for length input bytes: none, the output comes at the end.</summary>
		internal int GetUpdateOutputSize(int length)
		{
			return 0;
		}

		internal int ProcessBytes(byte[] input, int offset, int length, byte[] output, int outputOffset)
		{
			this.pending.Write(input, offset, length);
			return 0;
		}

		internal int DoFinal(byte[] output, int outputOffset)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;
				aes.Key = this.key;
				aes.IV = this.iv;
				byte[] data = this.pending.ToArray();
				this.pending.SetLength(0);
				using (ICryptoTransform transform = this.forEncryption ? aes.CreateEncryptor() : aes.CreateDecryptor())
				{
					byte[] result = transform.TransformFinalBlock(data, 0, data.Length);
					Array.Copy(result, 0, output, outputOffset, result.Length);
					return result.Length;
				}
			}
		}
	}
}
