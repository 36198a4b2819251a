/*
 * Implements password-based PDF encryption. It derives the /O and /U entries and a document key
 * from the passwords, permissions and document ID using MD5 and RC4, checks a password against
 * entries read from a file, and builds the encryption dictionary to write. For 256-bit keys the
 * check uses SHA-256, and for revision 6 also an iterated SHA/AES-CBC hash. ReduceIcon validates
 * an encryption dictionary and picks an AES or RC4 subclass; UnregisterPlugin then tries the
 * password as user password, then as owner password. DisposeVector must run before
 * GetObjectEncryptionKey, since it fills encryptionKey, objectKeyLength and versionToken.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Security
{
	public abstract class PDFStandardSecurityHandler : PDFSecurityHandler
	{
		/// <summary>
		/// When false, ComputeEncryptionKey appends four 0xFF bytes to the key derivation input, so
		/// the same password yields a different key.
		/// </summary>
		private bool encryptMetadata;

		private string userPassword;

		private string ownerPassword;

		private int keySize;

		private int revision;

		private bool viewContext;

		private long permissions;

		private byte[] encryptionKey;

		/// <summary>
		/// Length in bytes of per-object keys, set by DisposeVector and used by
		/// GetObjectEncryptionKey.
		/// </summary>
		private int objectKeyLength;

		/// <summary>
		/// MD5 hasher created anew by DisposeVector and UpdateTemplate and shared by every key
		/// derivation step that follows.
		/// </summary>
		internal Md5Provider versionToken;

		private byte[] userPasswordBytes;

		/// <summary>
		/// Filler appended to passwords shorter than 32 bytes, used alone for a null password, and
		/// hashed or encrypted to form the /U value.
		/// </summary>
		private byte[] passwordPadding = new byte[32]
		{
			40,
			191,
			78,
			94,
			78,
			117,
			138,
			65,
			100,
			0,
			78,
			86,
			255,
			250,
			1,
			8,
			46,
			46,
			0,
			182,
			208,
			104,
			62,
			128,
			47,
			12,
			169,
			254,
			100,
			83,
			105,
			122
		};

		/// <summary>
		/// RC4 permutation shared by SetupRC4 and EncryptRC4; each SetupRC4 call rebuilds it, so a
		/// key must be set up right before the bytes it should encrypt.
		/// </summary>
		protected byte[] stateRC4 = new byte[256];

		/// <summary>
		/// The 32-byte /O value, either computed from the owner password or copied from an existing
		/// file.
		/// </summary>
		protected byte[] ownerKey = new byte[32];

		private byte[] paddedOwnerPassword = new byte[32];

		/// <summary>
		/// The /U value; CloneMethod compares only its first 16 bytes, except in the 40-bit
		/// non-revision-3 case, where it compares all 32.
		/// </summary>
		protected byte[] userKey = new byte[32];

		private byte[] paddedUserPassword = new byte[32];

		public bool EncryptMetadata
		{
			get
			{
				return encryptMetadata;
			}
			set
			{
				encryptMetadata = value;
				// Encrypting metadata raises the key to at least 128 bits; turning it off never
				// lowers the key size.
				if (encryptMetadata && keySize < 128)
				{
					keySize = 128;
				}
			}
		}

		public string UserPassword
		{
			get
			{
				return userPassword;
			}
			set
			{
				userPassword = value;
				// The encoded bytes, not the string, feed PadPasswords; UpdateTemplate later
				// replaces these bytes directly while the string stays as it was.
				userPasswordBytes = ((userPassword != null) ? NetStandard.CodePageEncoding.Shared.Encode(userPassword) : null);
			}
		}

		public string OwnerPassword
		{
			get
			{
				return ownerPassword;
			}
			set
			{
				ownerPassword = value;
			}
		}

		public virtual int KeySize
		{
			get
			{
				return keySize;
			}
			set
			{
				keySize = value;
			}
		}

		public bool EnablePrint
		{
			get
			{
				return (permissions & 4) == 4;
			}
			set
			{
				if (value)
				{
					permissions |= 4L;
				}
				else
				{
					// -5 is the complement of 4, so the AND clears only the print bit; every other
					// setter below uses the same pattern with its own mask.
					permissions &= -5L;
				}
			}
		}

		public bool HighQualityPrint
		{
			get
			{
				return (permissions & 2048) == 2048;
			}
			set
			{
				if (value)
				{
					permissions |= 2048L;
				}
				else
				{
					permissions &= -2049L;
				}
			}
		}

		public bool EnableDocumentChange
		{
			get
			{
				return (permissions & 8) == 8;
			}
			set
			{
				if (value)
				{
					permissions |= 8L;
				}
				else
				{
					permissions &= -9L;
				}
			}
		}

		public bool EnableAnnotationsAndFieldsEdit
		{
			get
			{
				return (permissions & 0x20) == 32;
			}
			set
			{
				if (value)
				{
					permissions |= 32L;
				}
				else
				{
					permissions &= -33L;
				}
			}
		}

		public bool EnableFormsFill
		{
			get
			{
				return (permissions & 0x100) == 256;
			}
			set
			{
				if (value)
				{
					permissions |= 256L;
				}
				else
				{
					permissions &= -257L;
				}
			}
		}

		public bool EnableDocumentAssembly
		{
			get
			{
				return (permissions & 0x400) == 1024;
			}
			set
			{
				if (value)
				{
					permissions |= 1024L;
				}
				else
				{
					permissions &= -1025L;
				}
			}
		}

		public bool EnableContentExtraction
		{
			get
			{
				return (permissions & 0x10) == 16;
			}
			set
			{
				if (value)
				{
					permissions |= 16L;
				}
				else
				{
					permissions &= -17L;
				}
			}
		}

		public bool EnableContentExtractionForAccessibility
		{
			get
			{
				return (permissions & 0x200) == 512;
			}
			set
			{
				if (value)
				{
					permissions |= 512L;
				}
				else
				{
					permissions &= -513L;
				}
			}
		}

		/// <summary>
		/// Holds the /R revision number, which selects the hashing branches below together with
		/// keySize.
		/// </summary>
		internal int EnablePciture
		{
			get
			{
				return revision;
			}
			set
			{
				revision = value;
			}
		}

		internal bool ViewContext
		{
			get
			{
				return viewContext;
			}
			set
			{
				viewContext = value;
			}
		}

		/// <summary>
		/// Raw /P permission flags; only the low 32 bits are hashed or written, via an int cast.
		/// </summary>
		internal long OpenAspect
		{
			get
			{
				return permissions;
			}
			set
			{
				permissions = value;
			}
		}

		public PDFStandardSecurityHandler()
		{
			// 0xFFFFFFFC sets every bit of the low 32 except the two lowest, so each permission
			// property starts true; cast to int it is -4.
			permissions = 4294967292L;
			userPassword = null;
			ownerPassword = null;
			keySize = 128;
			encryptMetadata = true;
		}

		internal override void CloseNode()
		{
			// A null /O entry means the owner key is computed from the owner password rather than
			// taken from a file.
			DisposeVector(null);
		}

		/// <summary>
		/// Computes the owner key, the encryption key and the user key.
		/// </summary>
		internal virtual void DisposeVector(byte[] ownerEntry)
		{
			versionToken = new Md5Provider();
			// The order matters: the owner key is an input to the encryption key, and the
			// encryption key in turn encrypts the user key.
			PadPasswords();
			ComputeOwnerKey(ownerEntry);
			ComputeEncryptionKey();
			ComputeUserKey();
			if (keySize == 128)
			{
				objectKeyLength = 16;
			}
			else
			{
				// For example, a 40-bit key gives 5 + 5 = 10 bytes, and an 88-bit key gives 16
				// after the cap.
				objectKeyLength = Math.Min(keySize / 8 + 5, 16);
			}
		}

		/// <summary>
		/// Pads the user and owner passwords to 32 bytes.
		/// </summary>
		private void PadPasswords()
		{
			if (userPasswordBytes == null)
			{
				Array.Copy(passwordPadding, 0, paddedUserPassword, 0, 32);
			}
			else
			{
				// Longer passwords are cut at 32 bytes; a 5-byte password is followed by the first
				// 27 padding bytes.
				Array.Copy(userPasswordBytes, 0, paddedUserPassword, 0, Math.Min(userPasswordBytes.Length, 32));
				if (userPasswordBytes.Length < 32)
				{
					Array.Copy(passwordPadding, 0, paddedUserPassword, userPassword.Length, 32 - userPasswordBytes.Length);
				}
			}
			byte[] ownerPasswordBytes = ((ownerPassword != null) ? NetStandard.CodePageEncoding.Shared.Encode(ownerPassword) : null);
			// An empty owner password is treated like a missing one, so the owner key then depends
			// only on the padding.
			if (ownerPasswordBytes == null || ownerPasswordBytes.Length == 0)
			{
				Array.Copy(passwordPadding, 0, paddedOwnerPassword, 0, 32);
				return;
			}
			Array.Copy(ownerPasswordBytes, 0, paddedOwnerPassword, 0, Math.Min(ownerPasswordBytes.Length, 32));
			if (ownerPassword.Length < 32)
			{
				Array.Copy(passwordPadding, 0, paddedOwnerPassword, ownerPassword.Length, 32 - ownerPassword.Length);
			}
		}

		/// <summary>
		/// Computes the encryption key from the padded user password.
		/// </summary>
		private void ComputeEncryptionKey()
		{
			// For example, 40 bits gives 5 bytes and 128 bits gives 16.
			int keyLength = keySize / 8;
			encryptionKey = new byte[keyLength];
			MemoryStream stream = new MemoryStream();
			stream.Write(paddedUserPassword, 0, paddedUserPassword.Length);
			stream.Write(ownerKey, 0, ownerKey.Length);
			// Only the low 32 bits are hashed, least significant byte first; the default -4
			// becomes FC FF FF FF.
			int permissionValue = (int)OpenAspect;
			byte[] permissionBytes = new byte[4]
			{
				(byte)permissionValue,
				(byte)(permissionValue >> 8),
				(byte)(permissionValue >> 16),
				(byte)(permissionValue >> 24)
			};
			stream.Write(permissionBytes, 0, 4);
			if (documentID != null)
			{
				stream.Write(documentID, 0, documentID.Length);
			}
			if (!encryptMetadata)
			{
				stream.WriteByte(byte.MaxValue);
				stream.WriteByte(byte.MaxValue);
				stream.WriteByte(byte.MaxValue);
				stream.WriteByte(byte.MaxValue);
			}
			byte[] hash = versionToken.ComputeHash(stream.ToArray());
			// Apart from 40-bit keys with a revision other than 3, the first keyLength digest
			// bytes are rehashed 50 times.
			if (keySize != 40 || revision == 3)
			{
				for (int i = 0; i < 50; i++)
				{
					hash = versionToken.ComputeHash(hash, 0, keyLength);
					versionToken.Initialize();
				}
			}
			// Only the first keyLength bytes of the final digest are kept as the document key.
			Array.Copy(hash, 0, encryptionKey, 0, encryptionKey.Length);
		}

		/// <summary>
		/// Computes the /O entry, or takes it as given when one is supplied.
		/// </summary>
		private void ComputeOwnerKey(byte[] ownerEntry)
		{
			// A null entry means a new document; otherwise the file's /O is kept so the key
			// derivation matches the one that produced the file.
			if (ownerEntry == null)
			{
				byte[] hash = versionToken.ComputeHash(paddedOwnerPassword);
				if (keySize != 40 || revision == 3)
				{
					for (int i = 0; i < 50; i++)
					{
						hash = versionToken.ComputeHash(hash);
					}
				}
				byte[] rc4Key = new byte[keySize / 8];
				Array.Copy(hash, 0, rc4Key, 0, rc4Key.Length);
				SetupRC4(rc4Key, 0, rc4Key.Length);
				// /O is the padded user password RC4-encrypted with a key derived from the padded
				// owner password.
				EncryptRC4(paddedUserPassword, 0, ownerKey.Length, ownerKey);
				if (keySize != 40 || revision == 3)
				{
					// Nineteen more passes, each keyed with the hash XORed with the pass number 1
					// to 19; UpdateTemplate undoes them in reverse order.
					for (int iteration = 1; iteration < 20; iteration++)
					{
						for (int index = 0; index < rc4Key.Length; index++)
						{
							rc4Key[index] = (byte)(hash[index] ^ iteration);
						}
						SetupRC4(rc4Key, 0, rc4Key.Length);
						EncryptRC4(ownerKey, 0, ownerKey.Length, ownerKey);
					}
				}
			}
			else
			{
				Array.Copy(ownerEntry, 0, ownerKey, 0, ownerKey.Length);
			}
		}

		/// <summary>
		/// Computes the /U entry.
		/// </summary>
		private void ComputeUserKey()
		{
			if (keySize != 40 || revision == 3)
			{
				// The MD5 of the padding and document ID is encrypted 20 times: first with the
				// document key, then with the key XORed with 1 to 19.
				MemoryStream stream = new MemoryStream();
				stream.Write(passwordPadding, 0, passwordPadding.Length);
				if (documentID != null)
				{
					stream.Write(documentID, 0, documentID.Length);
				}
				byte[] hash = versionToken.ComputeHash(stream.ToArray());
				Array.Copy(hash, 0, userKey, 0, 16);
				SetupRC4(encryptionKey, 0, encryptionKey.Length);
				EncryptRC4(userKey, 0, userKey.Length, userKey);
				for (int iteration = 1; iteration < 20; iteration++)
				{
					for (int index = 0; index < encryptionKey.Length; index++)
					{
						hash[index] = (byte)(encryptionKey[index] ^ iteration);
					}
					SetupRC4(hash, 0, encryptionKey.Length);
					EncryptRC4(userKey, 0, 16, userKey);
				}
				// Bytes 16 to 31 are random filler; CloneMethod compares only the first 16 bytes
				// in this branch, so the filler never affects validation.
				Random random = new Random();
				for (int position = 16; position < 32; position++)
				{
					userKey[position] = (byte)random.Next(256);
				}
			}
			else
			{
				// In the plain 40-bit case, /U is the padding RC4-encrypted once with the document
				// key, and all 32 bytes are compared later.
				SetupRC4(encryptionKey, 0, encryptionKey.Length);
				EncryptRC4(passwordPadding, 0, passwordPadding.Length, userKey);
			}
		}

		/// <summary>
		/// Computes the key to encrypt or decrypt an indirect object.
		/// </summary>
		/// <remarks>
		/// The key depends on the object number and the generation number.
		/// </remarks>
		protected byte[] GetObjectEncryptionKey(int objectID, int generationNumber, byte[] salt)
		{
			// These are the low three bytes of the object number and the low two of the
			// generation, little-endian; object 0x0102, generation 0 gives 02 01 00 00 00.
			byte[] objectBytes = new byte[5]
			{
				(byte)objectID,
				(byte)(objectID >> 8),
				(byte)(objectID >> 16),
				(byte)generationNumber,
				(byte)(generationNumber >> 8)
			};
			MemoryStream stream = new MemoryStream();
			stream.Write(encryptionKey, 0, encryptionKey.Length);
			stream.Write(objectBytes, 0, objectBytes.Length);
			// A non-null salt is appended after the object bytes, so the same object yields a
			// different key.
			if (salt != null)
			{
				stream.Write(salt, 0, salt.Length);
			}
			byte[] hash = versionToken.ComputeHash(stream.ToArray());
			// The MD5 digest is truncated to objectKeyLength, so short document keys give short
			// object keys.
			byte[] objectKey = new byte[objectKeyLength];
			Array.Copy(hash, 0, objectKey, 0, objectKeyLength);
			return objectKey;
		}

		/// <summary>
		/// Setup the RC4 encryption engine.
		/// </summary>
		protected void SetupRC4(byte[] key, int offset, int length)
		{
			int keyIndex = 0;
			int swapIndex = 0;
			// This is RC4 key scheduling; keyIndex cycles through length key bytes starting at
			// offset, so length must be positive.
			for (int i = 0; i < 256; i++)
			{
				stateRC4[i] = (byte)i;
			}
			for (int j = 0; j < 256; j++)
			{
				swapIndex = ((key[keyIndex + offset] & 0xFF) + stateRC4[j] + swapIndex) & 0xFF;
				byte temp = stateRC4[j];
				stateRC4[j] = stateRC4[swapIndex];
				stateRC4[swapIndex] = temp;
				keyIndex = (keyIndex + 1) % length;
			}
		}

		/// <summary>
		/// Encrypts the data into the specified buffer.
		/// </summary>
		protected void EncryptRC4(byte[] dataIn, int offset, int length, byte[] dataOut)
		{
			// Here length becomes the end index. Output starts at dataOut[0] whatever the offset
			// is. Each input byte is read before its output slot is written, so dataIn and dataOut
			// may be the same array when offset is 0.
			length += offset;
			int x = 0;
			int y = 0;
			for (int i = offset; i < length; i++)
			{
				x = (x + 1) & 0xFF;
				y = (stateRC4[x] + y) & 0xFF;
				byte temp = stateRC4[x];
				stateRC4[x] = stateRC4[y];
				stateRC4[y] = temp;
				dataOut[i - offset] = (byte)(dataIn[i] ^ stateRC4[(stateRC4[x] + stateRC4[y]) & 0xFF]);
			}
		}

		/// <summary>
		/// Tests whether userPassword is the user password. The 256-bit branch hashes the
		/// SASLprep-ed UTF-8 password, capped at 127 bytes, with the validation salt stored in /U
		/// bytes 32 to 39. It then compares the result with the first 32 bytes of /U.
		/// </summary>
		internal bool CloneMethod(byte[] userEntry, byte[] ownerEntry)
		{
			bool result = true;
			if (keySize == 256)
			{
				byte[] validationSalt = new byte[8];
				byte[] keySalt = new byte[8];
				Array.Copy(userEntry, 32, validationSalt, 0, 8);
				Array.Copy(userEntry, 40, keySalt, 0, 8);
				string passwordText = SaslPrep.Prepare(userPassword ?? "");
				byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(passwordText);
				int passwordLength = (passwordBytes.Length <= 127) ? passwordBytes.Length : 127;
				byte[] hashInput = new byte[passwordLength + 8];
				Array.Copy(passwordBytes, 0, hashInput, 0, passwordLength);
				Array.Copy(validationSalt, 0, hashInput, passwordLength, 8);
				byte[] hash = new Sha256Provider().ComputeHash(hashInput);
				if (revision == 6)
				{
					if (passwordLength < passwordBytes.Length)
					{
						byte[] truncated = new byte[passwordLength];
						Buffer.BlockCopy(passwordBytes, 0, truncated, 0, passwordLength);
						passwordBytes = truncated;
					}
					hash = ComputeStrongHash(passwordBytes, hash, null);
				}
				for (int j = 0; j < 32; j++)
				{
					if (userEntry[j] != hash[j])
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				// The older schemes recompute every key using the file's /O and compare the
				// derived /U prefix with the file's /U.
				DisposeVector(ownerEntry);
				int compareLength = ((keySize != 40 || revision == 3) ? 16 : 32);
				for (int k = 0; k < compareLength; k++)
				{
					if (userEntry[k] != userKey[k])
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Tests the password as owner password. The 256-bit branch also hashes the first 48 bytes
		/// of /U. The older schemes recover the padded user password from /O and validate it
		/// through CloneMethod.
		/// </summary>
		internal bool UpdateTemplate(byte[] userEntry, byte[] ownerEntry)
		{
			if (keySize == 256)
			{
				byte[] validationSalt = new byte[8];
				byte[] keySalt = new byte[8];
				Array.Copy(ownerEntry, 32, validationSalt, 0, 8);
				Array.Copy(ownerEntry, 40, keySalt, 0, 8);
				string passwordText = SaslPrep.Prepare(ownerPassword ?? "");
				byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(passwordText);
				int passwordLength = ((passwordBytes.Length > 127) ? 127 : passwordBytes.Length);
				byte[] hashInput = new byte[passwordLength + 8 + 48];
				Array.Copy(passwordBytes, 0, hashInput, 0, passwordLength);
				Array.Copy(validationSalt, 0, hashInput, passwordLength, 8);
				Array.Copy(userEntry, 0, hashInput, passwordLength + 8, 48);
				byte[] hash = new Sha256Provider().ComputeHash(hashInput);
				if (revision == 6)
				{
					if (userEntry.Length > 48)
					{
						byte[] truncatedUser = new byte[48];
						Buffer.BlockCopy(userEntry, 0, truncatedUser, 0, 48);
						userEntry = truncatedUser;
					}
					if (passwordLength < passwordBytes.Length)
					{
						byte[] truncatedPassword = new byte[passwordLength];
						Buffer.BlockCopy(passwordBytes, 0, truncatedPassword, 0, passwordLength);
						passwordBytes = truncatedPassword;
					}
					hash = ComputeStrongHash(passwordBytes, hash, userEntry);
				}
				bool result = true;
				for (int i = 0; i < 32; i++)
				{
					if (ownerEntry[i] != hash[i])
					{
						result = false;
						break;
					}
				}
				return result;
			}
			versionToken = new Md5Provider();
			PadPasswords();
			byte[] ownerHash = versionToken.ComputeHash(paddedOwnerPassword);
			if (keySize != 40 || revision == 3)
			{
				for (int j = 0; j < 50; j++)
				{
					ownerHash = versionToken.ComputeHash(ownerHash);
				}
			}
			byte[] rc4Key = new byte[keySize / 8];
			Array.Copy(ownerHash, 0, rc4Key, 0, rc4Key.Length);
			byte[] recoveredUserPassword = new byte[32];
			if (keySize == 40 && revision != 3)
			{
				SetupRC4(rc4Key, 0, rc4Key.Length);
				EncryptRC4(ownerEntry, 0, recoveredUserPassword.Length, recoveredUserPassword);
			}
			else
			{
				Array.Copy(ownerEntry, 0, recoveredUserPassword, 0, recoveredUserPassword.Length);
				// The passes run from 19 down to 0 to undo the owner-key encryption; pass 0 uses
				// the hash unchanged, since XOR with 0 leaves it intact.
				for (int iteration = 19; iteration >= 0; iteration--)
				{
					for (int k = 0; k < rc4Key.Length; k++)
					{
						rc4Key[k] = (byte)(ownerHash[k] ^ iteration);
					}
					SetupRC4(rc4Key, 0, rc4Key.Length);
					EncryptRC4(recoveredUserPassword, 0, recoveredUserPassword.Length, recoveredUserPassword);
				}
			}
			// The recovered 32 bytes need no padding, so PadPasswords, run again by CloneMethod,
			// uses them as the padded user password; the string property stays the owner password.
			userPasswordBytes = recoveredUserPassword;
			return CloneMethod(userEntry, ownerEntry);
		}

		/// <summary>
		/// Iterated hash. Each round repeats password, k and u 64 times and AES-CBC encrypts the
		/// result with key k[0..15] and IV k[16..31]. The first 16 encrypted bytes, summed mod 3,
		/// pick SHA-256, 384 or 512, and that hash becomes the next k.
		/// </summary>
		protected byte[] ComputeStrongHash(byte[] password, byte[] k, byte[] u)
		{
			HashProvider[] hashProviders = new HashProvider[3]
			{
				new Sha256Provider(),
				new Sha384Or512Provider(384),
				new Sha384Or512Provider(512)
			};
			// The worst case is 64 × (127 + 64 + 48) = 15296 bytes, which fits in the 64 KiB
			// buffer.
			byte[] buffer = new byte[65536];
			byte[] aesKey = new byte[16];
			byte[] aesIv = new byte[16];
			int position = 0;
			// Starting at 1 lets the loop condition read encrypted[0] safely; during the first 64
			// rounds the condition short-circuits anyway.
			int dataLength = 1;
			byte[] encrypted = new byte[65536];
			// After at least 64 rounds the loop stops once the last encrypted byte is no greater
			// than the round number minus 32.
			for (int i = 0; i < 64 || i - 32 < encrypted[dataLength - 1]; i++)
			{
				position = 0;
				for (int j = 0; j < 64; j++)
				{
					Buffer.BlockCopy(password, 0, buffer, position, password.Length);
					position += password.Length;
					Buffer.BlockCopy(k, 0, buffer, position, k.Length);
					position += k.Length;
					if (u != null)
					{
						Buffer.BlockCopy(u, 0, buffer, position, u.Length);
						position += u.Length;
					}
				}
				// Because the data is 64 copies of the same block, its length is a multiple of 16
				// and splits into whole AES blocks; a 5-byte password with a 32-byte k gives 2368.
				dataLength = position;
				Buffer.BlockCopy(k, 0, aesKey, 0, 16);
				Buffer.BlockCopy(k, 16, aesIv, 0, 16);
				AesCbcCipher cipher = new AesCbcCipher();
				cipher.Initialize(true, aesIv, aesKey);
				for (position = 0; position < dataLength; position += 16)
				{
					cipher.TransformBlock(buffer, position, encrypted, position);
				}
				int providerIndex = 0;
				// For example, first bytes summing to 100 give 100 mod 3 = 1, which selects
				// SHA-384.
				for (int byteIndex = 0; byteIndex < 16; byteIndex++)
				{
					providerIndex += encrypted[byteIndex];
					providerIndex %= 3;
				}
				HashProvider hashProvider = hashProviders[providerIndex];
				k = hashProvider.ComputeHash(encrypted, 0, dataLength);
			}
			// SHA-384 and SHA-512 results are cut to 32 bytes to match the stored hash length.
			if (k.Length > 32)
			{
				byte[] truncated = new byte[32];
				Buffer.BlockCopy(k, 0, truncated, 0, 32);
				k = truncated;
			}
			return k;
		}

		internal override byte[] TestTextFile(byte[] data, int objectNumber, int generationNumber)
		{
			// At this level the byte overloads return their input unchanged and the stream
			// overloads return null.
			return data;
		}

		internal override byte[] DisposeReference(byte[] data, int objectNumber, int generationNumber)
		{
			return data;
		}

		internal override Stream TestTextFile(Stream data, int objectNumber, int generationNumber)
		{
			return null;
		}

		internal override Stream DisposeReference(Stream data, int objectNumber, int generationNumber)
		{
			return null;
		}

		/// <summary>
		/// Builds the encryption dictionary to write; /P goes out as an int, so the default flags
		/// appear as -4.
		/// </summary>
		internal override PDFCosDictionaryContainer CleanConnection()
		{
			PDFCosDictionaryContainer dictionary = new PDFCosDictionaryContainer();
			dictionary[PDFNames.Filter] = PDFNames.Standard;
			dictionary[PDFNames.Length] = new PDFCosNumber(keySize);
			dictionary[PDFNames.O] = new PDFCosString(ownerKey);
			dictionary[PDFNames.U] = new PDFCosString(userKey);
			dictionary[PDFNames.P] = new PDFCosNumber((int)OpenAspect);
			return dictionary;
		}

		/// <summary>
		/// With no encryption dictionary, a NetworkConverter is returned. Otherwise the password is
		/// tried as user password and then as owner password, and an exception is thrown if both
		/// fail. For 256-bit keys, the matching role and the raw entries go to the AES handler.
		/// </summary>
		internal static PDFSecurityHandler UnregisterPlugin(PDFCosDictionary encryptDictionary, byte[] documentId, string password)
		{
			if (encryptDictionary == null)
			{
				return new NetworkConverter();
			}
			PDFStandardSecurityHandler handler = ReduceIcon(encryptDictionary, documentId, password, out var userEntry, out var ownerEntry, out var userEncryptedKey, out var ownerEncryptedKey, out var permsEntry);
			bool isUserPassword = handler.CloneMethod(userEntry, ownerEntry);
			if (!isUserPassword && !handler.UpdateTemplate(userEntry, ownerEntry))
			{
				throw new PDFInvalidPasswordException("Can not decrypt pdf file. Invalid password.");
			}
			if (handler.KeySize == 256)
			{
				(handler as PDFAesSecurityHandler).HideFile(isUserPassword, userEntry, userEncryptedKey, ownerEntry, ownerEncryptedKey, permsEntry);
			}
			return handler;
		}

		internal static PDFStandardSecurityHandler ReduceIcon(PDFCosDictionary encryptDictionary, byte[] documentId, string password, out byte[] userEntry, out byte[] ownerEntry, out byte[] userEncryptedKey, out byte[] ownerEncryptedKey, out byte[] permsEntry)
		{
			if (encryptDictionary.QuoteContext("/Filter", "") != "/Standard")
			{
				throw new PDFEncryptionException("Unknown encryption filter.");
			}
			int versionNumber = encryptDictionary.RegisterWindow("/V", -1);
			int revisionNumber = encryptDictionary.RegisterWindow("/R", -1);
			// The accepted /V and /R pairs are 1/2, 1/3, 2/2, 2/3, 4/4, 5/5 and 5/6; anything else
			// throws.
			switch (versionNumber)
			{
			default:
				throw new PDFEncryptionException("Unknown encryption algorithm.");
			case 1:
				if (revisionNumber != 2 && revisionNumber != 3)
				{
					throw new PDFEncryptionException("Unknown encryption algorithm.");
				}
				break;
			case 2:
				if (revisionNumber != 3 && revisionNumber != 2)
				{
					throw new PDFEncryptionException("Unknown encryption algorithm.");
				}
				break;
			case 5:
				if (revisionNumber != 5 && revisionNumber != 6)
				{
					throw new PDFEncryptionException("Unknown encryption algorithm.");
				}
				break;
			case 4:
				if (revisionNumber != 4)
				{
					throw new PDFEncryptionException("Unknown encryption algorithm.");
				}
				break;
			}
			// /P is read as a number and truncated to long; a missing /P gives -1, which sets
			// every permission bit.
			long permissionValue = (long)encryptDictionary.ProcessStub("/P", -1d);
			int keyLength = encryptDictionary.RegisterWindow("/Length", 40);
			userEntry = encryptDictionary.HideRegistry("/U", null);
			if (userEntry == null)
			{
				throw new PDFEncryptionException("/U key is mising.");
			}
			ownerEntry = encryptDictionary.HideRegistry("/O", null);
			userEncryptedKey = encryptDictionary.HideRegistry("/UE", null);
			ownerEncryptedKey = encryptDictionary.HideRegistry("/OE", null);
			permsEntry = encryptDictionary.HideRegistry("/Perms", null);
			PDFStandardSecurityHandler handler = null;
			// Here the crypt filter named by /StmF inside /CF decides the handler: /AESV2 or
			// /AESV3 gives AES, and any other method gives RC4. A missing filter throws.
			if (versionNumber == 4 && revisionNumber == 4 || (versionNumber == 5 && revisionNumber == 6) || (versionNumber == 5 && revisionNumber == 5))
			{
				string streamFilter = encryptDictionary.QuoteContext("/StmF", "");
				PDFCosDictionary cryptFilters = encryptDictionary[PDFNames.CF] as PDFCosDictionary;
				if (cryptFilters != null)
				{
					PDFCosDictionary cryptFilter = cryptFilters[streamFilter] as PDFCosDictionary;
					if (cryptFilter != null)
					{
						string cryptFilterMethod = cryptFilter.QuoteContext("/CFM", "");
						if (cryptFilterMethod == "/AESV2" || cryptFilterMethod == "/AESV3")
						{
							handler = new PDFAesSecurityHandler();
							if (revisionNumber == 6)
							{
								((PDFAesSecurityHandler)handler).UseEnhancedPasswordValidation = true;
							}
						}
						else
						{
							handler = new PDFRc4SecurityHandler();
						}
					}
				}
				if (handler == null)
				{
					throw new PDFEncryptionException("Unknown encryption algorithm.");
				}
				handler.EncryptMetadata = encryptDictionary.DisposePartition("/EncryptMetadata", true);
			}
			else
			{
				handler = new PDFRc4SecurityHandler();
			}
			handler.OpenAspect = permissionValue;
			handler.EnablePciture = revisionNumber;
			// The one supplied password is stored in both roles so that either check can run with
			// it.
			handler.UserPassword = password;
			handler.OwnerPassword = password;
			handler.InsertTreeNode = documentId;
			if (versionNumber == 1)
			{
				// Version 1 always uses 40-bit keys and ignores /Length.
				handler.KeySize = 40;
			}
			else
			{
				handler.KeySize = keyLength;
			}
			// 256-bit entries carry a 32-byte hash plus two 8-byte salts, 48 bytes in all; the
			// older /U and /O entries are 32 bytes.
			int entryLength = (handler.KeySize == 256) ? 48 : 32;
			if (userEntry.Length < entryLength)
			{
				throw new PDFEncryptionException("/U key is invalid.");
			}
			if (ownerEntry == null)
			{
				throw new PDFEncryptionException("/O key is mising.");
			}
			if (ownerEntry.Length < entryLength)
			{
				throw new PDFEncryptionException("/O key is invalid.");
			}
			return handler;
		}
	}
}
