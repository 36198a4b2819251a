/*
 * Chains blocks around a FunctionSerializer in cipher block chaining style. On encryption, each
 * plaintext block is XORed into the running chain value before the cipher step. On decryption, the
 * cipher output is XORed with the previous ciphertext block. Init must run before ProcessBlock: it
 * stores the bytes passed as key, resets the chain through Initialize, and then hands the bytes
 * passed as IV to the cipher. Every buffer is sized by the cipher's HidePackage value, and the
 * chain value carries over from one call to the next.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{	
	internal class AssistantStack
	{
		private byte[] _initialKey;
		private byte[] _oldIV;
		private byte[] _newIV;
		private int _blockSize;
		private FunctionSerializer _cipher;
		private bool _forEncryption;

		public  AssistantStack()
		{
			_cipher = new FunctionSerializer();
			_blockSize = _cipher.HidePackage();
			_initialKey = new byte[_blockSize];
			_oldIV = new byte[_blockSize];
			_newIV = new byte[_blockSize];	
		}

		public FunctionSerializer GetCipher()
		{
			return _cipher;
		}

		public void Init(bool forEncryption, byte[] key, byte[] IV)
		{
			this._forEncryption = forEncryption;
			// A key longer than the block size makes Array.Copy throw. A shorter key leaves the
			// rest of _initialKey as it was, which is zero on the first Init.
			Array.Copy(key, 0, _initialKey, 0, key.Length);
			Initialize();
			_cipher.UncheckBuilder(this._forEncryption, IV);
		}

		public bool CanReuseTransformer
		{
			get{return false;}
		}		

		public int GetBlockSize()
		{
			return _cipher.HidePackage();
		}
		
		public int ProcessBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
		{
			if (!(_forEncryption))
			{
				return DecryptBlock(input, inputOffset, output, outputOffset);
			}
			else
			{
				return EncryptBlock(input, inputOffset, output, outputOffset);
			}
		}

		public void Initialize()
		{
			// Restarts the chain from the stored key bytes, so the next block chains from the
			// start again.
			Array.Copy(_initialKey, 0, _oldIV, 0, _oldIV.Length);
			_cipher.SortActivator();
		}

		private int EncryptBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
		{
			if (inputOffset+_blockSize > input.Length)
				throw new ArgumentException("Input buffer too small");            

            for (int i = 0; i < _blockSize; i++)
            {
                _oldIV[i] ^= input[inputOffset+i];
            }

			int length = _cipher.HideVector(_oldIV, 0, output, outputOffset);

			// The ciphertext just written becomes the chain value for the next block.
			Array.Copy(output, outputOffset, _oldIV, 0, _oldIV.Length);
			return length;
		}

		private int DecryptBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
		{
			if (inputOffset+_blockSize > input.Length)
				throw new ArgumentException("Input buffer too small");
            
			// The ciphertext is saved before the cipher writes output, so it is still available as
			// the next chain value even when output overwrites input.
			Array.Copy(input, inputOffset, _newIV, 0, _blockSize);
			int length = _cipher.HideVector(input, inputOffset, output, outputOffset);

            for (int i = 0; i < _blockSize; i++)
            {
                output[outputOffset+i] ^= _oldIV[i];
            }
            // Swapping the arrays makes the saved ciphertext the chain value without allocating.
            // The old chain array becomes scratch space for the next call.
            byte[] tmp = _newIV; 
            _newIV = _oldIV; 
            _oldIV = tmp;

            return length;
		}
	}
}
