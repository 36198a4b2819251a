#region Using directives

using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET;

#endregion

namespace GARSALIX.Components.PDF4NET.Core.Security
{
	/// <summary>
	/// Security handler that encrypts and decrypts data with the RC4 algorithm.
	/// </summary>
	public class PDFRc4SecurityHandler : PDFStandardSecurityHandler
	{
		//an internal variable that keeps the current i index of the rc4 state that is used in encryption
		private int rc4IndexI;
		//an internal variable that keeps the current j index of the rc4 state that is used in encryption
		private int rc4IndexJ;

		public PDFRc4SecurityHandler()
		{
			//set the default key size, which is 128
			base.KeySize = 128;
		}
		/// <summary>
		/// Gets or sets the encryption key size, in bits.
		/// </summary>
		public override int KeySize
		{
			get
			{
				return base.KeySize;
			}
			set
			{
				// Accepts only whole-byte sizes from 40 to 128 bits, so 40, 48 and so on up to 128
				// pass, and 44 or 136 throw.
				if((value<40)||(value>128)||((value%8)!=0))
					throw new ArgumentOutOfRangeException("KeySize","Only 0x40 to 0x80 bits are supported");

				// With EncryptMetadata false a 40-bit key is rejected, because that case is
				// written with the V 4 crypt filter form.
				if((!EncryptMetadata) && ((value==40)))
					throw new ArgumentOutOfRangeException("KeySize","when EncryptedMeatadata is false keysize must be 128");

				base.KeySize = value;
			}
		}
		#region Implemented abstract members of PDFSecurityHandler

		//This function reads all the bytes from the given Stream and writes the result to the given output Stream.
		//The method passes all the input bytes to rc4 and uses the returned result as the encrypted/decrypted data.
		private void TransformRC4(Stream input, Stream output)
		{
			// Local indexes start at 0 for each call, so each stream is processed with the
			// keystream from its start right after SetupRC4.
			int i = 0;
			int j = 0;
			//read the next byte from the stream
			int data = -1;
			// ReadByte returns -1 only at end of stream, so every real byte, including 0xFF, goes
			// through the cipher.
			while((data = input.ReadByte()) != -1)
			{
				//update the indexes
				i = (i + 1) & 0xff;

				// Index arithmetic is masked with 0xff so i and j stay within the 256-entry state;
				// for example, 255 + 3 gives 2.
				j = (stateRC4[i] + j) & 0xff;

				// substitute
				byte temp;
				temp = stateRC4[i];
				stateRC4[i] = stateRC4[j];
				stateRC4[j] = temp;

				// It is essential to take only the last byte here because smth as 
				// encrypted[stepId++] = (byte) ((data[count] & 0xFF) ^ state[...]); gives wrong result for i>255 due to overflow
				data = data ^ (stateRC4[(stateRC4[i] + stateRC4[j]) & 0xff]);
					
				output.WriteByte((byte)data);
			}
		}

		/// <summary>
		/// Returns a new in-memory stream holding the transformed bytes; the input stream is read
		/// to its end.
		/// </summary>
		private PDFStream TransformRC4(Stream input)
		{
			//it uses the rc4 state to encrypt the stream:
			PDFBlockStream result=new PDFBlockStream();
			TransformRC4(input, result);
			return result;
		}

		/// <summary>
		/// The state is re-keyed for every call, so each object starts its keystream fresh from its
		/// own object and generation numbers.
		/// </summary>
		internal override byte[] Encrypt(byte[] data, int objectNumber, int generationNumber)
		{
			//get the encryption key for the object
			byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber,null);
			//setup the rc4 key
			SetupRC4(key, 0, key.Length);
			byte[] result=new byte[data.Length];
			//encrypt the data in the buffer
			EncryptRC4(data, 0, data.Length, result);
		    return result;
		}

		/// <summary>
		/// RC4 XORs the data with a keystream, so decryption runs the same transform as encryption
		/// with the same object key.
		/// </summary>
		internal override byte[] Decrypt(byte[] data, int objectNumber, int generationNumber)
		{
			//get the encryption key for the object
			byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber,null);
			//setup the rc4 key
			SetupRC4(key, 0, key.Length);
			byte[] result=new byte[data.Length];
			//decrypt the data in the buffer
			EncryptRC4(data, 0, data.Length, result);
			return result;
		}

		/// <summary>
		/// Must be called before EncryptBlock; it keys the state and resets the indexes that
		/// EncryptBlock continues from.
		/// </summary>
		internal override void InitializeEncryption(int objectNumber, int generationNumber)
		{
			//get the ecnryption key
			byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber,null);
			//setup the rc4 key
			SetupRC4(key,0,key.Length);
			//clear the variables used for encryption
			rc4IndexI=0;
			rc4IndexJ=0;

		}

		/// <summary>
		/// Continues the keystream across calls by keeping the indexes in fields, so splitting data
		/// into several blocks gives the same output as encrypting it in one pass.
		/// </summary>
		internal override void EncryptBlock(byte[] data, int offset, int count, Stream output)
		{
			byte[] outP=new byte[count];

			for (int i=0;i<count; i++)
			{
				rc4IndexI = (rc4IndexI + 1) & 0xff;

				rc4IndexJ = (stateRC4[rc4IndexI] + rc4IndexJ) & 0xff;

				// substitute
				byte sbox;
				sbox = stateRC4[rc4IndexI];
				
				stateRC4[rc4IndexI] = stateRC4[rc4IndexJ];
				stateRC4[rc4IndexJ] = sbox;

				outP[i] = (byte)((data[offset+i]) ^ (stateRC4[(stateRC4[rc4IndexI] + stateRC4[rc4IndexJ]) & 0xff]));
			}
			//write the result to the stream
			output.Write(outP, 0, count);

		}

		/// <summary>
		/// RC4 has no padding or buffered tail, so there is nothing to flush.
		/// </summary>
		internal override void FinishEncryption(Stream output)
		{
		}

		internal override void EncryptStream(Stream input, Stream output, int objectNumber, int generationNumber)
		{
			//get the encryption key for the object
			byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber,null);
			//setup the rc4 algorithm ket
			SetupRC4(key, 0, key.Length);
			TransformRC4(input, output);
		}

		internal override Stream Encrypt(Stream data, int objectNumber, int generationNumber)
		{
			//encrypt a stream
			//set the rc4 key, get the object encryption key
			byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber,null);
			SetupRC4(key,0, key.Length);
			return TransformRC4(data);
		}

		internal override Stream Decrypt(Stream data, int objectNumber, int generationNumber)
		{
			//decrypt a stream
			//set the rc4 key, get the object encryption key
			byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber, null);
			SetupRC4(key, 0, key.Length);
			return TransformRC4(data);
		}

		internal override PDFCosDictionaryContainer GetEncryptionDictionary()
		{
			int length = base.KeySize;

			int cfmV;
			int cfmR;

			// EncryptMetadata false selects V 4 and R 4; otherwise a 40-bit key gives V 1 and R 2,
			// and larger keys give V 2 and R 3.
			if(!EncryptMetadata)
			{
				cfmV=4;
				cfmR=4;
			}
			else if(base.KeySize==40)
			{
				cfmV=1;
				cfmR=2;
			}
			else
			{
				cfmV=2;
				cfmR=3;
			}

			PDFCosDictionaryContainer dictionary=base.GetEncryptionDictionary();

			dictionary["O"]=new PDFCosString(ownerKey);
			dictionary["U"]=new PDFCosString(userKey);
			dictionary["P"]=new PDFCosNumber((int)SortPartition);
			dictionary["V"]=new PDFCosNumber((int)cfmV);
			dictionary["R"]=new PDFCosNumber((int)cfmR);

			//for version 4 the crypt filter dictionaries are used
			//  <</CF<</StdCF<</AuthEvent/DocOpen/CFM/V2/Length n>>>>  /StmF/StdCF  /StrF/StdCF  >>
			if (cfmV==4 && cfmR==4)
			{
				dictionary["StmF"]=new PDFCosName("StdCF");
				dictionary["StrF"]=new PDFCosName("StdCF");

				PDFCosDictionary scf=new PDFCosDictionary();
				scf["AuthEvent"] = new PDFCosName("DocOpen");
				scf["CFM"] = new PDFCosName("V2");
				// Length here is the key size in bits taken from KeySize, for example 128.
				scf["Length"] = new PDFCosNumber(length);

				PDFCosDictionary cryptFilters=new PDFCosDictionary();
				cryptFilters["StdCF"]=scf;

				dictionary["CF"]=cryptFilters;

				if(!EncryptMetadata)
				{
					// The entry is written only when false, since leaving it out means metadata is
					// encrypted.
					dictionary["EncryptMetadata"]=new PDFCosBoolean(false);
				}

			}

			return dictionary;
		}
		#endregion
	}
}
