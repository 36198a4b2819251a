using System.Security.Cryptography;

namespace PdfEncryption
{
	/// <summary>
	/// The MD5 digest the standard security handler uses to derive keys (PDF 1.7, 7.6.3.3).
	/// </summary>
	internal class HashTransform
	{
		private MD5 md5 = MD5.Create();

		internal byte[] ComputeHash(byte[] data)
		{
			return this.md5.ComputeHash(data);
		}

		/// <summary>Starts a fresh digest.</summary>
		internal virtual void Reset()
		{
			this.md5.Initialize();
		}
	}
}
