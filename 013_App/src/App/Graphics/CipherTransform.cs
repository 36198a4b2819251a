/*
 * Runs a byte array through a CipherEngine in one call: Transform passes the data through
 * ProcessBlock, then flushes the engine with Finish and joins both outputs in order. The engine is
 * set up once in the constructor and kept for later calls.
 */
using System;
using System.IO;
using App.Forms;

namespace App.Graphics
{
	internal class CipherTransform
	{
		private CipherEngine engine;

		private byte[] buffer = new byte[16];

		public CipherTransform(bool forEncryption, byte[] key, byte[] iv)
		{
			this.engine = new CipherEngine();
			this.engine.Init(forEncryption, iv, key);
			if (forEncryption)
			{
				// When encrypting, the IV is fed through the engine before any data; the bytes
				// this yields are thrown away.
				this.ProcessBlock(iv, 0, iv.Length);
			}
		}

		private byte[] ProcessBlock(byte[] input, int offset, int length)
		{
			int outputLength = this.engine.GetUpdateOutputSize(length);
			byte[] output = null;
			// With no pending output, the buffer stays null and ProcessBytes is handed null.
			if (outputLength > 0)
			{
				output = new byte[outputLength];
			}
			this.engine.ProcessBytes(input, offset, length, output, 0);
			return output;
		}

		private byte[] Finish()
		{
			byte[] output = new byte[this.engine.GetOutputSize(0)];
			int written = this.engine.DoFinal(output, 0);
			byte[] result;
			// DoFinal can write fewer bytes than GetOutputSize(0) reserved; only the written count
			// is kept.
			if (written != output.Length)
			{
				byte[] trimmed = new byte[written];
				Array.Copy(output, 0, trimmed, 0, written);
				result = trimmed;
			}
			else
			{
				result = output;
			}
			return result;
		}

		public byte[] Transform(byte[] data)
		{
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				byte[] processed = this.ProcessBlock(data, 0, data.Length);
				if (processed != null && processed.Length > 0)
				{
					memoryStream.Write(processed, 0, processed.Length);
				}
				byte[] final = this.Finish();
				if (final != null && final.Length > 0)
				{
					memoryStream.Write(final, 0, final.Length);
				}
				result = memoryStream.ToArray();
			}
			return result;
		}
	}
}
