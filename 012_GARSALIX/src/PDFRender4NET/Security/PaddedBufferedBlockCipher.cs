/*
 * Lets callers feed a block cipher data of any length. ProcessBytes buffers input and passes whole
 * blocks to the cipher but keeps the last full block back. DoFinal flushes that block, adding
 * PKCS#7-style padding when encrypting and stripping it when decrypting. Init sets the direction,
 * key and IV, and every DoFinal ends in Reset, which clears buffer and bufferOffset and calls the
 * cipher's ccn().
 */
using System;
namespace PDFRender4NET.Security
{
	internal class PaddedBufferedBlockCipher
	{
		private byte[] buffer;
		private int bufferOffset;
		private bool forEncryption;
		private Pkcs7Padding padding;
		private global::pdfrender4net_symbol00.pdfrender4net_symbol021 cipher;
		public PaddedBufferedBlockCipher()
		{
			this.cipher = new global::pdfrender4net_symbol00.pdfrender4net_symbol021();
			this.padding = new Pkcs7Padding();
			// The buffer holds one block, sized by cipher.ccm(), the same value GetBlockSize
			// returns.
			this.buffer = new byte[this.cipher.ccm()];
			this.bufferOffset = 0;
		}
		public void Init(bool encrypting, byte[] key, byte[] iv)
		{
			this.forEncryption = encrypting;
			this.Reset();
			this.cipher.pdfrender4net_symbol00(encrypting, key, iv);
		}
		public int GetOutputSize(int length)
		{
			// Example with 16-byte blocks: a total of 32 while encrypting gives 48, because a
			// whole padding block is added. A total of 20 rounds up to 32 in either direction.
			int total = length + this.bufferOffset;
			int leftOver = total % this.buffer.Length;
			if (leftOver == 0)
			{
				if (this.forEncryption)
				{
					return total + this.buffer.Length;
				}
				return total;
			}
			else
			{
				return total - leftOver + this.buffer.Length;
			}
		}
		public int GetUpdateOutputSize(int length)
		{
			int total = length + this.bufferOffset;
			int leftOver = total % this.buffer.Length;
			if (leftOver == 0)
			{
				// A full final block is held back for DoFinal, so a total of 32 yields 16 here and
				// a total of 40 yields 32.
				return total - this.buffer.Length;
			}
			return total - leftOver;
		}
		public int GetBlockSize()
		{
			return this.cipher.ccm();
		}
		public int ProcessBytes(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
		{
			if (length < 0)
			{
				throw new System.ArgumentException("Can't have a negative input length!");
			}
			int blockSize = this.GetBlockSize();
			int outputLength = this.GetUpdateOutputSize(length);
			if (outputLength > 0 && outputOffset + outputLength > output.Length)
			{
				throw new System.ArgumentException("output buffer too short");
			}
			int resultLength = 0;
			// Example with 16-byte blocks: bufferOffset 10 and length 30 fill the buffer with 6
			// bytes and emit it. One more block goes straight from input, and 8 bytes stay
			// buffered, so 32 is returned. The strict > tests leave an exactly full buffer
			// unprocessed until more input arrives or DoFinal runs.
			int gapLength = this.buffer.Length - this.bufferOffset;
			if (length > gapLength)
			{
				System.Array.Copy(input, inputOffset, this.buffer, this.bufferOffset, gapLength);
				resultLength += this.cipher.pdfrender4net_symbol00(this.buffer, 0, output, outputOffset);
				this.bufferOffset = 0;
				length -= gapLength;
				inputOffset += gapLength;
				while (length > this.buffer.Length)
				{
					resultLength += this.cipher.pdfrender4net_symbol00(input, inputOffset, output, outputOffset + resultLength);
					length -= blockSize;
					inputOffset += blockSize;
				}
			}
			System.Array.Copy(input, inputOffset, this.buffer, this.bufferOffset, length);
			this.bufferOffset += length;
			return resultLength;
		}
		public int DoFinal(byte[] output, int outputOffset)
		{
			int blockSize = this.cipher.ccm();
			int result = 0;
			if (this.forEncryption)
			{
				// A held-back full block is emitted first so that the padding fills a fresh block.
				// This is why room for two blocks of output is required.
				if (this.bufferOffset == blockSize)
				{
					if (outputOffset + 2 * blockSize > output.Length)
					{
						this.Reset();
						throw new System.ArgumentException("output buffer too short");
					}
					result = this.cipher.pdfrender4net_symbol00(this.buffer, 0, output, outputOffset);
					this.bufferOffset = 0;
				}
				this.padding.AddPadding(this.buffer, this.bufferOffset);
				result += this.cipher.pdfrender4net_symbol00(this.buffer, 0, output, outputOffset + result);
				this.Reset();
			}
			else
			{
				// The block is decrypted in place in buffer so PadCount can inspect it before the
				// unpadded bytes are copied out.
				if (this.bufferOffset == blockSize)
				{
					result = this.cipher.pdfrender4net_symbol00(this.buffer, 0, this.buffer, 0);
					this.bufferOffset = 0;
				}
				else
				{
					this.Reset();
				}
				try
				{
					result -= this.padding.PadCount(this.buffer);
					System.Array.Copy(this.buffer, 0, output, outputOffset, result);
				}
				finally
				{
					this.Reset();
				}
			}
			return result;
		}
		public void Reset()
		{
			System.Array.Clear(this.buffer, 0, this.buffer.Length);
			this.bufferOffset = 0;
			this.cipher.ccn();
		}
	}
}
