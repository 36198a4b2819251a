/*
 * Implements the PDF standard security handler: it turns passwords into file keys, builds the /O,
 * /U, /OE, /UE and /Perms entries, checks passwords, and encrypts or decrypts object data with RC4
 * or AES. Writing runs PrepareKeys, then CreateEncryptDictionary, then Encrypt for each object.
 * Reading starts in FromDictionary, which parses /Encrypt and validates the password first as user
 * and then as owner. For 256-bit files it then recovers the file key, after which Decrypt works
 * per object. For RC4 and 128-bit AES the file key is derived as a side effect of validation
 * through PrepareKeys, so validation must come before Decrypt. The RC4 state, the hash object and
 * the key fields are shared instance state that each derivation overwrites.
 */
using System;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using App.Forms;
using App.Errors;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using App.Graphics;
using App.Pdf.PageMerging;
using App.Streams;
using CMapCodespace;
using CMapMapping;
using Compression.Constants;
using Compression.Symbols;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfEncryption
{
	/// <summary>
	/// Key material lives in instance fields, so each call that derives keys overwrites what
	/// Encrypt and Decrypt later read.
	/// </summary>
	internal class StandardSecurityHandler
	{
		private bool encryptMetadata;

		private CipherKind encryptionAlgorithm;

		private byte[] userPassword;

		private byte[] ownerPassword;

		private string unicodeUserPassword;

		private string unicodeOwnerPassword;

		private EncryptionKeyBits keySize;

		/// <summary>
		/// 256-bit file key. It is random when writing and recovered from /UE or /OE by
		/// RecoverFileKey when reading, and it is used directly as the AES key for 256-bit data.
		/// </summary>
		private byte[] fileKey;

		private bool allowPrint;

		private bool fullQualityPrint;

		private bool allowModifyDocument;

		private bool allowInteractiveEdit;

		private bool allowFormsFill;

		private bool allowAssembleDocument;

		private bool allowExtractContent;

		private bool allowAccessibilityExtractContent;

		/// <summary>
		/// Revision number taken from an imported /R entry. It stays 0 for a handler built by the
		/// constructor, so the tests for revision 3 and revision 6 only affect imported documents.
		/// </summary>
		private int sourceRevision;

		private bool isImported;

		/// <summary>
		/// Raw /P value from an imported dictionary. A value of 0 means none, which makes
		/// Permissions compute the value from the allow flags.
		/// </summary>
		private long importedPermissions;

		private byte[] documentId;

		/// <summary>
		/// Length in bytes of the RC4 or 128-bit AES file key. The KeySize setter keeps it tied to
		/// the bit size, but FromDictionary overwrites it afterwards.
		/// </summary>
		private int keyLength;

		private object syncRoot;

		/// <summary>
		/// Per-object key length, set only on the non-256-bit path of PrepareKeys as keyLength + 5
		/// capped at 16: a 5-byte key gives 10 and a 16-byte key gives 16.
		/// </summary>
		private int objectKeyLength;

		/// <summary>
		/// Fixed 32-byte pad. It is appended to short passwords in PadPasswords, used whole for an
		/// absent user password, and hashed or RC4-encrypted to form the /U value.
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
		/// Four bytes appended to the object-key hash input, only when the algorithm is Aes.
		/// </summary>
		private byte[] aesSalt = new byte[4]
		{
			115,
			65,
			108,
			84
		};

		/// <summary>
		/// RC4 permutation shared by every RC4 pass. InitializeRc4 rebuilds it and ApplyRc4
		/// advances it, so every pass must be preceded by InitializeRc4.
		/// </summary>
		private byte[] rc4State = new byte[256];

		private HashTransform hashTransform;

		/// <summary>
		/// File key for RC4 and 128-bit AES, produced by ComputeEncryptionKey and read by
		/// ComputeUserValue and ComputeObjectKey.
		/// </summary>
		private byte[] encryptionKey;

		/// <summary>
		/// /O value: 32 bytes for RC4 and 128-bit AES, replaced by a 48-byte hash-plus-salts array
		/// on the 256-bit path.
		/// </summary>
		private byte[] ownerValue = new byte[32];

		private byte[] paddedOwnerPassword = new byte[32];

		private byte[] userValue = new byte[32];

		private byte[] paddedUserPassword = new byte[32];

		/// <summary>
		/// /UE and /OE hold the 32-byte file key AES-encrypted under a password hash. They are set
		/// only on the 256-bit path, so CreateEncryptDictionary writes them only then.
		/// </summary>
		private byte[] userEncryptedKey;

		private byte[] ownerEncryptedKey;

		private byte[] permsValue;

		public bool EncryptMetadata
		{
			get
			{
				return encryptMetadata;
			}
			set
			{
				encryptMetadata = value;
			}
		}

		public CipherKind EncryptionAlgorithm
		{
			get
			{
				return encryptionAlgorithm;
			}
			set
			{
				if (encryptionAlgorithm != value)
				{
					encryptionAlgorithm = value;
					// Aes always resets the size to 128 bits, even from 256, while AesRevision6
					// keeps the current size. Because encryptionAlgorithm is already updated, the
					// KeySize setter checks the size against the new algorithm.
					if (encryptionAlgorithm == CipherKind.Aes)
					{
						KeySize = EncryptionKeyBits.Bits128;
					}
					if (encryptionAlgorithm == CipherKind.Rc4 && keySize == EncryptionKeyBits.Bits256)
					{
						KeySize = EncryptionKeyBits.Bits128;
					}
				}
			}
		}

		public byte[] UserPassword
		{
			get
			{
				return userPassword;
			}
			set
			{
				userPassword = value;
			}
		}

		public byte[] OwnerPassword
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

		public string UnicodeUserPassword
		{
			get
			{
				return unicodeUserPassword;
			}
			set
			{
				unicodeUserPassword = value;
			}
		}

		public string UnicodeOwnerPassword
		{
			get
			{
				return unicodeOwnerPassword;
			}
			set
			{
				unicodeOwnerPassword = value;
			}
		}

		public EncryptionKeyBits KeySize
		{
			get
			{
				return keySize;
			}
			set
			{
				// Rejects size and algorithm pairs that cannot work together; AesRevision6 is not
				// checked here.
				if (encryptionAlgorithm == CipherKind.Aes && value == EncryptionKeyBits.Bits40)
				{
					throw new ArgumentOutOfRangeException("KeySize", "AES encryption supports only 128bit and 256bit keys.");
				}
				if (encryptionAlgorithm == CipherKind.Rc4 && value == EncryptionKeyBits.Bits256)
				{
					throw new ArgumentOutOfRangeException("KeySize", "RC4 encryption supports only 40bit and 128bit keys.");
				}
				keySize = value;
				// Treats the enum's numeric value as the bit count; the constructor pairs Bits128
				// with keyLength 16.
				keyLength = (int)keySize / 8;
			}
		}

		public bool AllowPrint
		{
			get
			{
				return allowPrint;
			}
			set
			{
				allowPrint = value;
			}
		}

		public bool FullQualityPrint
		{
			get
			{
				return fullQualityPrint;
			}
			set
			{
				fullQualityPrint = value;
			}
		}

		public bool AllowModifyDocument
		{
			get
			{
				return allowModifyDocument;
			}
			set
			{
				allowModifyDocument = value;
			}
		}

		public bool AllowInteractiveEdit
		{
			get
			{
				return allowInteractiveEdit;
			}
			set
			{
				allowInteractiveEdit = value;
			}
		}

		public bool AllowFormsFill
		{
			get
			{
				return allowFormsFill;
			}
			set
			{
				allowFormsFill = value;
			}
		}

		public bool AllowAssembleDocument
		{
			get
			{
				return allowAssembleDocument;
			}
			set
			{
				allowAssembleDocument = value;
			}
		}

		public bool AllowExtractContent
		{
			get
			{
				return allowExtractContent;
			}
			set
			{
				allowExtractContent = value;
			}
		}

		public bool AllowAccessibilityExtractContent
		{
			get
			{
				return allowAccessibilityExtractContent;
			}
			set
			{
				allowAccessibilityExtractContent = value;
			}
		}

		internal int SourceRevision
		{
			get
			{
				return sourceRevision;
			}
			set
			{
				sourceRevision = value;
			}
		}

		internal bool IsImported
		{
			get
			{
				return isImported;
			}
			set
			{
				isImported = value;
			}
		}

		internal long ImportedPermissions
		{
			get
			{
				return importedPermissions;
			}
			set
			{
				importedPermissions = value;
			}
		}

		internal int KeyLength
		{
			get
			{
				return keyLength;
			}
			set
			{
				keyLength = value;
			}
		}

		internal long Permissions
		{
			get
			{
				// A non-zero imported /P takes precedence; otherwise the value is built from the
				// allow flags.
				if (importedPermissions == 0L)
				{
					// Starts from a fixed base and adds one bit per granted right. For example,
					// with only printing (not full quality) and content extraction allowed, the
					// result is base + 4 + 16.
					long permissions = 4294963392L;
					if (allowPrint)
					{
						permissions += 4L;
						// The full-quality bit is added only when printing itself is allowed.
						if (fullQualityPrint)
						{
							permissions += 2048L;
						}
					}
					if (allowModifyDocument)
					{
						permissions += 8L;
					}
					if (allowExtractContent)
					{
						permissions += 16L;
					}
					if (allowInteractiveEdit)
					{
						permissions += 32L;
					}
					if (allowFormsFill)
					{
						permissions += 256L;
					}
					if (allowAccessibilityExtractContent)
					{
						permissions += 512L;
					}
					if (allowAssembleDocument)
					{
						permissions += 1024L;
					}
					return permissions;
				}
				return importedPermissions;
			}
		}

		internal byte[] DocumentID
		{
			get
			{
				return documentId;
			}
			set
			{
				documentId = value;
			}
		}

		/// <summary>
		/// Exposes the computed /U value.
		/// </summary>
		internal byte[] UserKey => userValue;

		/// <summary>
		/// Starts with every right granted, no passwords, 128-bit RC4 and encrypted metadata.
		/// </summary>
		public StandardSecurityHandler()
		{
			allowPrint = true;
			fullQualityPrint = true;
			allowModifyDocument = true;
			allowInteractiveEdit = true;
			allowFormsFill = true;
			allowAssembleDocument = true;
			allowExtractContent = true;
			allowAccessibilityExtractContent = true;
			userPassword = null;
			ownerPassword = null;
			keySize = EncryptionKeyBits.Bits128;
			encryptionAlgorithm = CipherKind.Rc4;
			keyLength = 16;
			encryptMetadata = true;
			syncRoot = new object();
		}

		/// <summary>
		/// Fills the whole buffer from a new cryptographic generator. It supplies salts, IVs, the
		/// 256-bit file key and the random tails of /U and /Perms.
		/// </summary>
		private static void FillRandom(byte[] buffer)
		{
			using (RandomNumberGenerator generator = new RNGCryptoServiceProvider())
			{
				generator.GetBytes(buffer);
			}
		}

		/// <summary>
		/// Derives every value needed to write or read. A null ownerEntry computes /O from the
		/// owner password, and a non-null one takes /O from the file. On the RC4 and 128-bit path
		/// the order matters: pad, /O, then the file key (which hashes /O), then /U (which uses the
		/// file key). The 256-bit path makes a random file key, then /U and /UE, then /O and /OE
		/// (which hash /U), then /Perms.
		/// </summary>
		internal void PrepareKeys(byte[] ownerEntry)
		{
			hashTransform = new HashTransform();
			// RC4 with metadata left clear is written as V4/R4 with a 128-bit key.
			if (encryptionAlgorithm == CipherKind.Rc4 && !encryptMetadata)
			{
				KeySize = EncryptionKeyBits.Bits128;
			}
			if (keySize != EncryptionKeyBits.Bits256)
			{
				PadPasswords();
				ComputeOwnerValue(ownerEntry);
				ComputeEncryptionKey();
				ComputeUserValue();
				objectKeyLength = Math.Min(keyLength + 5, 16);
			}
			else
			{
				fileKey = new byte[32];
				FillRandom(fileKey);
				ComputeAesUserValues(fileKey);
				ComputeAesOwnerValues(fileKey);
				ComputeAesPerms(fileKey);
			}
		}

		private void ComputeAesUserValues(byte[] key)
		{
			// Builds the 48-byte /U as SHA-256(password ‖ validation salt) followed by all 16 salt
			// bytes. /UE is the file key encrypted with AES-CBC and a zero IV under
			// SHA-256(password ‖ key salt). Revision 6 passes each hash through
			// ComputeHardenedHash.
			string prepared = PasswordPreparer.Prepare(unicodeUserPassword);
			byte[] passwordBytes = Encoding.UTF8.GetBytes(prepared);
			// The UTF-8 password is capped at 127 bytes.
			int length = ((passwordBytes.Length <= 127) ? passwordBytes.Length : 127);
			byte[] salts = new byte[16];
			FillRandom(salts);
			byte[] input = new byte[length + 8];
			Array.Copy(passwordBytes, 0, input, 0, length);
			// Salt bytes 0-7 validate the password and bytes 8-15 derive the key. They land at /U
			// offsets 32-39 and 40-47, where ValidateUserPassword and RecoverFileKey read them.
			Array.Copy(salts, 0, input, length, 8);
			SHA256Managed sha256 = new SHA256Managed();
			byte[] hash = sha256.ComputeHash(input);
			if (encryptionAlgorithm == CipherKind.AesRevision6)
			{
				hash = ComputeHardenedHash(passwordBytes, hash, null);
			}
			userValue = new byte[hash.Length + salts.Length];
			Array.Copy(hash, 0, userValue, 0, hash.Length);
			Array.Copy(salts, 0, userValue, hash.Length, salts.Length);
			input = new byte[length + 8];
			Array.Copy(passwordBytes, 0, input, 0, length);
			Array.Copy(salts, 8, input, length, 8);
			hash = sha256.ComputeHash(input);
			if (encryptionAlgorithm == CipherKind.AesRevision6)
			{
				hash = ComputeHardenedHash(passwordBytes, hash, null);
			}
			byte[] iv = new byte[16];
			AesCbcCipher cipher = new AesCbcCipher();
			cipher.Init(true, iv, hash);
			userEncryptedKey = new byte[32];
			// The 32-byte key is encrypted as two 16-byte blocks through the same cipher instance.
			cipher.ProcessBlock(key, 0, userEncryptedKey, 0);
			cipher.ProcessBlock(key, 16, userEncryptedKey, 16);
		}

		private void ComputeAesOwnerValues(byte[] key)
		{
			// Same steps as the user values, but each hash also covers the full 48-byte /U, so
			// this must run after ComputeAesUserValues.
			string prepared = PasswordPreparer.Prepare(unicodeOwnerPassword);
			byte[] passwordBytes = Encoding.UTF8.GetBytes(prepared);
			int length = ((passwordBytes.Length <= 127) ? passwordBytes.Length : 127);
			byte[] salts = new byte[16];
			FillRandom(salts);
			byte[] input = new byte[length + 8 + userValue.Length];
			Array.Copy(passwordBytes, 0, input, 0, length);
			Array.Copy(salts, 0, input, length, 8);
			Array.Copy(userValue, 0, input, length + 8, userValue.Length);
			SHA256Managed sha256 = new SHA256Managed();
			byte[] hash = sha256.ComputeHash(input);
			if (encryptionAlgorithm == CipherKind.AesRevision6)
			{
				hash = ComputeHardenedHash(passwordBytes, hash, userValue);
			}
			ownerValue = new byte[hash.Length + salts.Length];
			Array.Copy(hash, 0, ownerValue, 0, hash.Length);
			Array.Copy(salts, 0, ownerValue, hash.Length, salts.Length);
			input = new byte[length + 8 + userValue.Length];
			Array.Copy(passwordBytes, 0, input, 0, length);
			Array.Copy(salts, 8, input, length, 8);
			Array.Copy(userValue, 0, input, length + 8, userValue.Length);
			hash = sha256.ComputeHash(input);
			if (encryptionAlgorithm == CipherKind.AesRevision6)
			{
				hash = ComputeHardenedHash(passwordBytes, hash, userValue);
			}
			byte[] iv = new byte[16];
			AesCbcCipher cipher = new AesCbcCipher();
			cipher.Init(true, iv, hash);
			ownerEncryptedKey = new byte[32];
			cipher.ProcessBlock(key, 0, ownerEncryptedKey, 0);
			cipher.ProcessBlock(key, 16, ownerEncryptedKey, 16);
		}

		private void ComputeAesPerms(byte[] key)
		{
			// Builds a 16-byte block and AES-ECB encrypts it under the file key. Bytes 0-7 hold
			// Permissions little-endian (an imported -1 gives eight 0xFF bytes), byte 8 records
			// whether metadata is encrypted, bytes 9-11 are fixed and bytes 12-15 are random.
			byte[] block = new byte[16];
			long permissions = Permissions;
			for (int i = 0; i < 8; i++)
			{
				block[i] = (byte)((permissions >> 8 * i) & 0xFF);
			}
			block[8] = (encryptMetadata ? ((byte)84) : ((byte)70));
			block[9] = 97;
			block[10] = 100;
			block[11] = 98;
			byte[] randomBytes = new byte[16];
			FillRandom(randomBytes);
			// Only entries 12-15 of the 16 random bytes are used.
			for (int j = 12; j < block.Length; j++)
			{
				block[j] = randomBytes[j];
			}
			permsValue = new byte[16];
			AesEcbCipher cipher = new AesEcbCipher();
			cipher.Init(true, key);
			cipher.ProcessBlock(block, 0, permsValue, 0);
		}

		private void PadPasswords()
		{
			// Produces 32-byte padded passwords: the password bytes up to 32, then the start of
			// the pad. For example, a 5-byte password keeps its 5 bytes followed by pad bytes
			// 0-26. A null or empty user password becomes the whole pad.
			if (userPassword == null)
			{
				Array.Copy(passwordPadding, 0, paddedUserPassword, 0, 32);
			}
			else
			{
				Array.Copy(userPassword, 0, paddedUserPassword, 0, Math.Min(userPassword.Length, 32));
				if (userPassword.Length < 32)
				{
					Array.Copy(passwordPadding, 0, paddedUserPassword, userPassword.Length, 32 - userPassword.Length);
				}
			}
			if (ownerPassword != null && ownerPassword.Length != 0)
			{
				Array.Copy(ownerPassword, 0, paddedOwnerPassword, 0, Math.Min(ownerPassword.Length, 32));
				if (ownerPassword.Length < 32)
				{
					Array.Copy(passwordPadding, 0, paddedOwnerPassword, ownerPassword.Length, 32 - ownerPassword.Length);
				}
			}
			else
			{
				// An absent or empty owner password copies the padded user password, so the user
				// password must be padded first.
				Array.Copy(paddedUserPassword, 0, paddedOwnerPassword, 0, 32);
			}
		}

		private void ComputeEncryptionKey()
		{
			// Hashes padded user password (32 bytes) ‖ /O (32) ‖ the low four bytes of Permissions
			// little-endian ‖ the document ID if any ‖ four 0xFF bytes when metadata is not
			// encrypted, and keeps the first keyLength bytes.
			encryptionKey = new byte[keyLength];
			MemoryStream memoryStream = new MemoryStream();
			memoryStream.Write(paddedUserPassword, 0, paddedUserPassword.Length);
			memoryStream.Write(ownerValue, 0, ownerValue.Length);
			long permissions = Permissions;
			byte[] permissionBytes = new byte[4]
			{
				(byte)permissions,
				(byte)(permissions >> 8),
				(byte)(permissions >> 16),
				(byte)(permissions >> 24)
			};
			memoryStream.Write(permissionBytes, 0, 4);
			if (documentId != null)
			{
				memoryStream.Write(documentId, 0, documentId.Length);
			}
			if (!encryptMetadata)
			{
				memoryStream.WriteByte(byte.MaxValue);
				memoryStream.WriteByte(byte.MaxValue);
				memoryStream.WriteByte(byte.MaxValue);
				memoryStream.WriteByte(byte.MaxValue);
			}
			byte[] hash = hashTransform.ComputeHash(memoryStream.ToArray());
			Array.Copy(hash, 0, encryptionKey, 0, encryptionKey.Length);
			// 128-bit keys and revision-3 files rehash the truncated key 50 times; 40-bit
			// revision-2 keys skip this.
			if (keySize == EncryptionKeyBits.Bits128 || sourceRevision == 3)
			{
				for (int i = 0; i < 50; i++)
				{
					Array.Copy(hashTransform.ComputeHash(encryptionKey), 0, encryptionKey, 0, encryptionKey.Length);
					hashTransform.Reset();
				}
			}
		}

		private void ComputeOwnerValue(byte[] ownerEntry)
		{
			// With no /O supplied, hashes the padded owner password (50 extra times for 128-bit or
			// revision 3). It takes keyLength bytes as the RC4 key and encrypts the padded user
			// password to get /O.
			if (ownerEntry == null)
			{
				byte[] hash = hashTransform.ComputeHash(paddedOwnerPassword);
				if (keySize == EncryptionKeyBits.Bits128 || sourceRevision == 3)
				{
					for (int i = 0; i < 50; i++)
					{
						hash = hashTransform.ComputeHash(hash);
					}
				}
				byte[] key = new byte[keyLength];
				Array.Copy(hash, 0, key, 0, key.Length);
				InitializeRc4(key, 0, key.Length);
				ApplyRc4(paddedUserPassword, 0, ownerValue.Length, ownerValue);
				// Then come 19 more RC4 passes, where pass j uses each key byte XOR j.
				// ValidateOwnerPassword undoes them from 19 down to 0.
				if (keySize == EncryptionKeyBits.Bits128 || sourceRevision == 3)
				{
					for (int j = 1; j < 20; j++)
					{
						for (int k = 0; k < key.Length; k++)
						{
							key[k] = (byte)(hash[k] ^ j);
						}
						InitializeRc4(key, 0, key.Length);
						ApplyRc4(ownerValue, 0, ownerValue.Length, ownerValue);
					}
				}
			}
			else
			{
				// Reading path: keeps the first 32 bytes of the file's /O so the derived file key
				// matches the one the file was written with.
				Array.Copy(ownerEntry, 0, ownerValue, 0, ownerValue.Length);
			}
		}

		private void ComputeUserValue()
		{
			// For 128-bit or revision 3: hash the pad ‖ ID, RC4 it with the file key, then make 19
			// passes over bytes 0-15 with key bytes XOR i. Bytes 16-31 are random, which is why
			// validation compares only 16 bytes.
			if (keySize == EncryptionKeyBits.Bits128 || sourceRevision == 3)
			{
				MemoryStream memoryStream = new MemoryStream();
				memoryStream.Write(passwordPadding, 0, passwordPadding.Length);
				if (documentId != null)
				{
					memoryStream.Write(documentId, 0, documentId.Length);
				}
				byte[] hash = hashTransform.ComputeHash(memoryStream.ToArray());
				Array.Copy(hash, 0, userValue, 0, 16);
				InitializeRc4(encryptionKey, 0, encryptionKey.Length);
				// This first pass covers all 32 bytes, but only bytes 0-15 survive; bytes 16-31
				// are overwritten below.
				ApplyRc4(userValue, 0, userValue.Length, userValue);
				for (int i = 1; i < 20; i++)
				{
					for (int j = 0; j < encryptionKey.Length; j++)
					{
						// The hash array is reused as the key buffer for each pass.
						hash[j] = (byte)(encryptionKey[j] ^ i);
					}
					InitializeRc4(hash, 0, encryptionKey.Length);
					ApplyRc4(userValue, 0, 16, userValue);
				}
				byte[] randomBytes = new byte[16];
				FillRandom(randomBytes);
				for (int k = 16; k < 32; k++)
				{
					userValue[k] = randomBytes[k - 16];
				}
			}
			else
			{
				// For 40-bit revision 2, /U is the 32-byte pad RC4-encrypted with the file key.
				InitializeRc4(encryptionKey, 0, encryptionKey.Length);
				ApplyRc4(passwordPadding, 0, passwordPadding.Length, userValue);
			}
		}

		private byte[] ComputeObjectKey(int objectNumber, int generation)
		{
			// The hash input is the file key ‖ the low three bytes of the object number ‖ the low
			// two bytes of the generation, little-endian, plus aesSalt for Aes. For example,
			// object 5 generation 0 adds 05 00 00 00 00.
			byte[] objectId = new byte[5]
			{
				(byte)objectNumber,
				(byte)(objectNumber >> 8),
				(byte)(objectNumber >> 16),
				(byte)generation,
				(byte)(generation >> 8)
			};
			MemoryStream memoryStream = new MemoryStream();
			memoryStream.Write(encryptionKey, 0, encryptionKey.Length);
			memoryStream.Write(objectId, 0, objectId.Length);
			if (encryptionAlgorithm == CipherKind.Aes)
			{
				memoryStream.Write(aesSalt, 0, aesSalt.Length);
			}
			byte[] hash = hashTransform.ComputeHash(memoryStream.ToArray());
			// Keeps objectKeyLength bytes, so PrepareKeys must already have set that field.
			byte[] key = new byte[objectKeyLength];
			Array.Copy(hash, 0, key, 0, objectKeyLength);
			return key;
		}

		/// <summary>
		/// RC4 key schedule over rc4State, using length key bytes from offset cyclically. A null or
		/// empty key leaves the previous state untouched.
		/// </summary>
		private void InitializeRc4(byte[] key, int offset, int length)
		{
			if (key != null && key.Length != 0)
			{
				int keyIndex = 0;
				int swapIndex = 0;
				for (int i = 0; i < 256; i++)
				{
					rc4State[i] = (byte)i;
				}
				for (int j = 0; j < 256; j++)
				{
					swapIndex = ((key[keyIndex + offset] + rc4State[j] + swapIndex) & 0xFF);
					byte temp = rc4State[j];
					rc4State[j] = rc4State[swapIndex];
					rc4State[swapIndex] = temp;
					keyIndex = (keyIndex + 1) % length;
				}
			}
		}

		/// <summary>
		/// Generates keystream from rc4State and XORs input[offset..offset+length) into output
		/// starting at index 0. Because x and y restart at 0, the state must come fresh from
		/// InitializeRc4. Input and output may be the same array when offset is 0, since each byte
		/// is read before it is written.
		/// </summary>
		private void ApplyRc4(byte[] input, int offset, int length, byte[] output)
		{
			length += offset;
			int x = 0;
			int y = 0;
			for (int i = offset; i < length; i++)
			{
				x = (x + 1) & 0xFF;
				y = ((rc4State[x] + y) & 0xFF);
				byte temp = rc4State[x];
				rc4State[x] = rc4State[y];
				rc4State[y] = temp;
				output[i - offset] = (byte)(input[i] ^ rc4State[(rc4State[x] + rc4State[y]) & 0xFF]);
			}
		}

		internal bool ValidateUserPassword(byte[] userEntry, byte[] ownerEntry)
		{
			bool result = true;
			// 256-bit: recomputes SHA-256(password ‖ /U bytes 32-39), hardened for revision 6, and
			// compares it with /U bytes 0-31.
			if (keySize == EncryptionKeyBits.Bits256)
			{
				byte[] validationSalt = new byte[8];
				byte[] keySalt = new byte[8];
				Array.Copy(userEntry, 32, validationSalt, 0, 8);
				Array.Copy(userEntry, 40, keySalt, 0, 8);
				string prepared = PasswordPreparer.Prepare(unicodeUserPassword);
				byte[] passwordBytes = Encoding.UTF8.GetBytes(prepared);
				int length = ((passwordBytes.Length <= 127) ? passwordBytes.Length : 127);
				byte[] input = new byte[length + 8];
				Array.Copy(passwordBytes, 0, input, 0, length);
				Array.Copy(validationSalt, 0, input, length, 8);
				SHA256Managed sha256 = new SHA256Managed();
				byte[] hash = sha256.ComputeHash(input);
				if (sourceRevision == 6)
				{
					if (length < passwordBytes.Length)
					{
						byte[] truncated = new byte[length];
						Buffer.BlockCopy(passwordBytes, 0, truncated, 0, length);
						passwordBytes = truncated;
					}
					hash = ComputeHardenedHash(passwordBytes, hash, null);
				}
				for (int i = 0; i < 32; i++)
				{
					if (userEntry[i] != hash[i])
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				// RC4 or 128-bit AES: rebuilds the keys with this password and compares /U. This
				// also leaves encryptionKey set for later Decrypt calls.
				if (userPassword == null && unicodeUserPassword != null)
				{
					userPassword = Encoding.UTF8.GetBytes(unicodeUserPassword);
				}
				PrepareKeys(ownerEntry);
				// Revision 3 and 128-bit /U values have random trailing bytes, so only 16 bytes
				// are compared; 40-bit revision 2 compares all 32.
				int compareLength = ((keySize == EncryptionKeyBits.Bits128 || sourceRevision == 3) ? 16 : 32);
				for (int j = 0; j < compareLength; j++)
				{
					if (userEntry[j] != userValue[j])
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		internal bool ValidateOwnerPassword(byte[] userEntry, byte[] ownerEntry)
		{
			// 256-bit: compares /O bytes 0-31 with SHA-256(password ‖ /O bytes 32-39 ‖ the first
			// 48 bytes of /U), hardened for revision 6.
			if (keySize == EncryptionKeyBits.Bits256)
			{
				byte[] validationSalt = new byte[8];
				byte[] keySalt = new byte[8];
				Array.Copy(ownerEntry, 32, validationSalt, 0, 8);
				Array.Copy(ownerEntry, 40, keySalt, 0, 8);
				string prepared = PasswordPreparer.Prepare(unicodeOwnerPassword);
				byte[] passwordBytes = Encoding.UTF8.GetBytes(prepared);
				int length = ((passwordBytes.Length <= 127) ? passwordBytes.Length : 127);
				byte[] input = new byte[length + 8 + 48];
				Array.Copy(passwordBytes, 0, input, 0, length);
				Array.Copy(validationSalt, 0, input, length, 8);
				Array.Copy(userEntry, 0, input, length + 8, 48);
				SHA256Managed sha256 = new SHA256Managed();
				byte[] hash = sha256.ComputeHash(input);
				if (sourceRevision == 6)
				{
					if (userEntry.Length > 48)
					{
						byte[] truncatedEntry = new byte[48];
						Buffer.BlockCopy(userEntry, 0, truncatedEntry, 0, 48);
						userEntry = truncatedEntry;
					}
					if (length < passwordBytes.Length)
					{
						byte[] truncatedPassword = new byte[length];
						Buffer.BlockCopy(passwordBytes, 0, truncatedPassword, 0, length);
						passwordBytes = truncatedPassword;
					}
					hash = ComputeHardenedHash(passwordBytes, hash, userEntry);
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
			// Otherwise recovers the padded user password by undoing the /O encryption with the
			// owner-password key, then validates it as a user password.
			if (ownerPassword == null && unicodeOwnerPassword != null)
			{
				ownerPassword = Encoding.UTF8.GetBytes(unicodeOwnerPassword);
			}
			hashTransform = new HashTransform();
			PadPasswords();
			byte[] ownerHash = hashTransform.ComputeHash(paddedOwnerPassword);
			if (keySize == EncryptionKeyBits.Bits128 || sourceRevision == 3)
			{
				for (int j = 0; j < 50; j++)
				{
					ownerHash = hashTransform.ComputeHash(ownerHash);
				}
			}
			// The key is 16 bytes for 128-bit and 5 bytes otherwise, taken from the owner hash.
			byte[] key = new byte[(keySize == EncryptionKeyBits.Bits128) ? 16 : 5];
			Array.Copy(ownerHash, 0, key, 0, key.Length);
			byte[] decrypted = new byte[32];
			if (keySize == EncryptionKeyBits.Bits40 && sourceRevision != 3)
			{
				InitializeRc4(key, 0, key.Length);
				ApplyRc4(ownerEntry, 0, ownerEntry.Length, decrypted);
			}
			else
			{
				Array.Copy(ownerEntry, 0, decrypted, 0, decrypted.Length);
				// Reverses the 20 creation passes: pass 19 first, ending with the unmodified key
				// (XOR 0).
				for (int round = 19; round >= 0; round--)
				{
					for (int k = 0; k < key.Length; k++)
					{
						key[k] = (byte)(ownerHash[k] ^ round);
					}
					InitializeRc4(key, 0, key.Length);
					ApplyRc4(decrypted, 0, decrypted.Length, decrypted);
				}
			}
			// decrypted is already 32 bytes, so PadPasswords copies it without adding pad bytes,
			// and ValidateUserPassword then derives the keys from it.
			userPassword = decrypted;
			return ValidateUserPassword(userEntry, ownerEntry);
		}

		internal byte[] Encrypt(byte[] data, int objectNumber, int generation)
		{
			// RC4 output is the same size as the input, under the object key. AES uses a random
			// 16-byte IV with the object key for 128-bit or fileKey for 256-bit. An algorithm
			// matching neither branch returns null.
			byte[] result = null;
			if (encryptionAlgorithm == CipherKind.Rc4)
			{
				byte[] objectKey = ComputeObjectKey(objectNumber, generation);
				InitializeRc4(objectKey, 0, objectKey.Length);
				result = new byte[data.Length];
				ApplyRc4(data, 0, data.Length, result);
			}
			else if (encryptionAlgorithm == CipherKind.Aes || encryptionAlgorithm == CipherKind.AesRevision6)
			{
				byte[] iv = new byte[16];
				FillRandom(iv);
				byte[] key = ((keySize == EncryptionKeyBits.Bits128) ? ComputeObjectKey(objectNumber, generation) : fileKey);
				CipherTransform transform = new CipherTransform(true, key, iv);
				result = transform.Transform(data);
			}
			return result;
		}

		internal byte[] Decrypt(byte[] data, int objectNumber, int generation)
		{
			// RC4 is symmetric with Encrypt. AES takes the first 16 bytes as the IV and decrypts
			// the rest. Data of 16 bytes or less, or a transform that throws, yields null.
			byte[] result = null;
			if (encryptionAlgorithm == CipherKind.Rc4)
			{
				byte[] objectKey = ComputeObjectKey(objectNumber, generation);
				InitializeRc4(objectKey, 0, objectKey.Length);
				result = new byte[data.Length];
				ApplyRc4(data, 0, data.Length, result);
			}
			else if (encryptionAlgorithm == CipherKind.Aes || encryptionAlgorithm == CipherKind.AesRevision6)
			{
				if (data.Length > 16)
				{
					byte[] iv = new byte[16];
					Array.Copy(data, 0, iv, 0, iv.Length);
					byte[] cipherText = new byte[data.Length - iv.Length];
					Array.Copy(data, iv.Length, cipherText, 0, cipherText.Length);
					byte[] key = ((keySize == EncryptionKeyBits.Bits128) ? ComputeObjectKey(objectNumber, generation) : fileKey);
					CipherTransform transform = new CipherTransform(false, key, iv);
					try
					{
						result = transform.Transform(cipherText);
					}
					catch
					{
					}
				}
			}
			return result;
		}

		internal void RecoverFileKey(bool isUserPassword, byte[] userEntry, byte[] userKeyEntry, byte[] ownerEntry, byte[] ownerKeyEntry, byte[] permsEntry)
		{
			// For 256-bit files, hashes the matched password with the key salt at offset 40: of /U
			// for the user, or of /O plus the 48-byte /U for the owner, hardened for revision 6.
			// It then AES-CBC decrypts /UE or /OE with a zero IV into fileKey, so it must follow a
			// successful validation.
			byte[] keySalt = new byte[8];
			byte[] decryptedPerms = new byte[16];
			byte[] input = null;
			byte[] encryptedKey = null;
			string password = (isUserPassword ? UnicodeUserPassword : UnicodeOwnerPassword);
			// A null password is treated as empty.
			if (password == null)
			{
				password = "";
			}
			string prepared = PasswordPreparer.Prepare(password);
			byte[] passwordBytes = Encoding.UTF8.GetBytes(prepared);
			int length = ((passwordBytes.Length <= 127) ? passwordBytes.Length : 127);
			// The hash covers exactly 48 bytes of /U, so longer entries are cut and
			// ComputeHardenedHash receives the same 48 bytes.
			if (userEntry.Length > 48)
			{
				byte[] truncatedEntry = new byte[48];
				Buffer.BlockCopy(userEntry, 0, truncatedEntry, 0, 48);
				userEntry = truncatedEntry;
			}
			if (length < passwordBytes.Length)
			{
				byte[] truncatedPassword = new byte[length];
				Buffer.BlockCopy(passwordBytes, 0, truncatedPassword, 0, length);
				passwordBytes = truncatedPassword;
			}
			if (isUserPassword)
			{
				encryptedKey = userKeyEntry;
				Array.Copy(userEntry, 40, keySalt, 0, 8);
				input = new byte[length + 8];
				Array.Copy(passwordBytes, 0, input, 0, length);
				Array.Copy(keySalt, 0, input, length, 8);
			}
			else
			{
				encryptedKey = ownerKeyEntry;
				Array.Copy(ownerEntry, 40, keySalt, 0, 8);
				input = new byte[length + 8 + 48];
				Array.Copy(passwordBytes, 0, input, 0, length);
				Array.Copy(keySalt, 0, input, length, 8);
				Array.Copy(userEntry, 0, input, length + 8, 48);
			}
			SHA256Managed sha256 = new SHA256Managed();
			byte[] hash = sha256.ComputeHash(input);
			if (SourceRevision == 6)
			{
				if (isUserPassword)
				{
					hash = ComputeHardenedHash(passwordBytes, hash, null);
				}
				else
				{
					hash = ComputeHardenedHash(passwordBytes, hash, userEntry);
				}
			}
			byte[] iv = new byte[16];
			AesCbcCipher cbcCipher = new AesCbcCipher();
			cbcCipher.Init(false, iv, hash);
			fileKey = new byte[32];
			cbcCipher.ProcessBlock(encryptedKey, 0, fileKey, 0);
			cbcCipher.ProcessBlock(encryptedKey, 16, fileKey, 16);
			// Decrypts /Perms with the recovered key.
			AesEcbCipher ecbCipher = new AesEcbCipher();
			ecbCipher.Init(false, fileKey);
			ecbCipher.ProcessBlock(permsEntry, 0, decryptedPerms, 0);
		}

		protected byte[] ComputeHardenedHash(byte[] password, byte[] hash, byte[] userEntry)
		{
			HashAlgorithm[] hashes = new HashAlgorithm[3]
			{
				new SHA256Managed(),
				new SHA384Managed(),
				new SHA512Managed()
			};
			// Each round builds a block of 64 copies of password ‖ hash ‖ the optional 48-byte /U.
			// For example, a 5-byte password with a 32-byte hash and no /U gives 64 × 37 = 2368
			// bytes, always a multiple of 16, so whole AES blocks cover it. The 65536-byte buffer
			// fits a 127-byte password with a 64-byte hash and 48-byte /U.
			byte[] block = new byte[65536];
			byte[] key = new byte[16];
			byte[] iv = new byte[16];
			int position = 0;
			int blockLength = 1;
			byte[] encrypted = new byte[65536];
			// Runs at least 64 rounds, then stops once the last encrypted byte is no greater than
			// round - 32. Since that byte is at most 255, round 288 always ends the loop.
			int round = 0;
			do
			{
				position = 0;
				for (int i = 0; i < 64; i++)
				{
					Buffer.BlockCopy(password, 0, block, position, password.Length);
					position += password.Length;
					Buffer.BlockCopy(hash, 0, block, position, hash.Length);
					position += hash.Length;
					if (userEntry != null)
					{
						Buffer.BlockCopy(userEntry, 0, block, position, userEntry.Length);
						position += userEntry.Length;
					}
				}
				blockLength = position;
				// The key and IV are the first 32 bytes of the current hash, which may be 32, 48
				// or 64 bytes long after a SHA-384 or SHA-512 round.
				Buffer.BlockCopy(hash, 0, key, 0, 16);
				Buffer.BlockCopy(hash, 16, iv, 0, 16);
				AesCbcCipher cipher = new AesCbcCipher();
				cipher.Init(true, iv, key);
				for (position = 0; position < blockLength; position += 16)
				{
					cipher.ProcessBlock(block, position, encrypted, position);
				}
				int selector = 0;
				// The running remainder equals the sum of the first 16 encrypted bytes mod 3,
				// which selects SHA-256, SHA-384 or SHA-512.
				for (int j = 0; j < 16; j++)
				{
					selector %= 3;
					selector += encrypted[j] % 3;
					selector %= 3;
				}
				hash = hashes[selector].ComputeHash(encrypted, 0, blockLength);
				round++;
			}
			while (round < 64 || round - 32 < encrypted[blockLength - 1]);
			// SHA-384 and SHA-512 output is cut to 32 bytes.
			if (hash.Length > 32)
			{
				byte[] truncated = new byte[32];
				Buffer.BlockCopy(hash, 0, truncated, 0, 32);
				hash = truncated;
			}
			return hash;
		}

		internal PDFCosObject CreateEncryptDictionary()
		{
			// Maps the algorithm and size to /V, /R, /Length and the crypt method. RC4 without
			// metadata encryption gives V4 R4 with 128 bits, RC4 128 gives V2 R3, and other RC4
			// gives V1 R2 with 40 bits. 256-bit AES gives V5 with /AESV3, R6 for AesRevision6 and
			// R5 otherwise; other AES gives V4 R4 /AESV2. Reads what PrepareKeys computed, so it
			// must run after PrepareKeys.
			int length;
			int version;
			int revision;
			string method;
			if (encryptionAlgorithm == CipherKind.Rc4)
			{
				method = "/V2";
				if (!encryptMetadata)
				{
					length = 128;
					version = 4;
					revision = 4;
				}
				else if (keySize == EncryptionKeyBits.Bits128)
				{
					length = 128;
					version = 2;
					revision = 3;
				}
				else
				{
					length = 40;
					version = 1;
					revision = 2;
				}
			}
			else if (keySize == EncryptionKeyBits.Bits256)
			{
				length = 256;
				version = 5;
				if (encryptionAlgorithm == CipherKind.AesRevision6)
				{
					revision = 6;
				}
				else
				{
					revision = 5;
				}
				method = "/AESV3";
			}
			else
			{
				length = 128;
				version = 4;
				revision = 4;
				method = "/AESV2";
			}
			PDFDictionary encrypt = new PDFDictionary();
			encrypt["/Filter"] = new PDFName("/Standard");
			encrypt["/Length"] = new PDFNumber(length);
			encrypt["/O"] = new PDFString(ownerValue);
			encrypt["/U"] = new PDFString(userValue);
			if (ownerEncryptedKey != null)
			{
				encrypt["/OE"] = new PDFString(ownerEncryptedKey);
			}
			if (userEncryptedKey != null)
			{
				encrypt["/UE"] = new PDFString(userEncryptedKey);
			}
			if (permsValue != null)
			{
				encrypt["/Perms"] = new PDFString(permsValue);
			}
			// The int cast keeps the low 32 bits. A computed value has bit 31 set, so it is
			// written as a negative number.
			encrypt["/P"] = new PDFNumber((int)Permissions);
			encrypt["/V"] = new PDFNumber(version);
			encrypt["/R"] = new PDFNumber(revision);
			// Only V4 and V5 get the /StdCF crypt filter for both strings and streams, and only
			// these carry /EncryptMetadata false.
			if ((version == 4 && revision == 4) || (version == 5 && revision == 5) || (version == 5 && revision == 6))
			{
				encrypt["/StmF"] = new PDFName("/StdCF");
				encrypt["/StrF"] = new PDFName("/StdCF");
				PDFDictionary cryptFilter = new PDFDictionary();
				cryptFilter["/CFM"] = new PDFName(method);
				cryptFilter["/AuthEvent"] = new PDFName("/DocOpen");
				cryptFilter["/Length"] = new PDFNumber(length);
				PDFDictionary cryptFilters = new PDFDictionary();
				cryptFilters["/StdCF"] = cryptFilter;
				encrypt["/CF"] = cryptFilters;
				if (!encryptMetadata)
				{
					encrypt["/EncryptMetadata"] = new PDFBoolean(false);
				}
			}
			return new PDFCosObject(encrypt);
		}

		internal static StandardSecurityHandler FromDictionary(PDFDictionary dictionary, byte[] documentId, byte[] password)
		{
			// Builds a reading handler from an /Encrypt dictionary, using the one supplied
			// password as both user and owner password. A null dictionary returns null. It throws
			// for a non-Standard filter, an unsupported V/R pair, a missing /U or a wrong
			// password.
			if (dictionary == null)
			{
				return null;
			}
			StandardSecurityHandler handler = new StandardSecurityHandler();
			handler.UserPassword = password;
			handler.OwnerPassword = password;
			handler.DocumentID = documentId;
			if (dictionary.GetText("/Filter", "") != "/Standard")
			{
				throw new UnsupportedEncryptionException("Can not decrypt pdf file. Unknown encryption filter used.");
			}
			int version = dictionary.GetInt("/V", -1);
			int revision = dictionary.GetInt("/R", -1);
			// Only these V/R pairs are accepted; any other pair throws.
			bool supported = (version == 1 && revision == 2) || (version == 1 && revision == 3) || (version == 2 && revision == 2) || (version == 2 && revision == 3) || (version == 4 && revision == 4) || (version == 5 && revision == 5) || (version == 5 && revision == 6);
			if (!supported)
			{
				throw new UnsupportedEncryptionException("Can not decrypt pdf file. Unknown encryption algorithm used.");
			}
			handler.SourceRevision = revision;
			// A missing /P gives -1, which has every bit set, so all the allow flags below become
			// true.
			handler.ImportedPermissions = dictionary.GetLong("/P", -1L);
			int keyBits = 0;
			byte[] userEntry = dictionary.GetBytes("/U", null);
			if (userEntry == null)
			{
				throw new FilterException("Can not decrypt pdf file. /U key does not exist.");
			}
			byte[] ownerEntry = dictionary.GetBytes("/O", null);
			byte[] userKeyEntry = dictionary.GetBytes("/UE", null);
			byte[] ownerKeyEntry = dictionary.GetBytes("/OE", null);
			byte[] permsEntry = dictionary.GetBytes("/Perms", null);
			// For V4 and V5 the algorithm comes from the crypt filter named by /StmF. Both /CF and
			// that filter may be a direct dictionary or a wrapped PDFCosObject.
			if ((version == 4 && revision == 4) || (version == 5 && revision == 5) || (version == 5 && revision == 6))
			{
				dictionary.GetText("/StrF", "");
				string streamFilter = dictionary.GetText("/StmF", "");
				PDFDictionary cryptFilters = dictionary.GetEntry("/CF") as PDFDictionary;
				if (cryptFilters == null)
				{
					PDFCosObject cryptFiltersObject = dictionary.GetEntry("/CF") as PDFCosObject;
					if (cryptFiltersObject != null)
					{
						cryptFilters = cryptFiltersObject.Dictionary;
					}
				}
				if (cryptFilters != null)
				{
					PDFDictionary cryptFilter = cryptFilters.GetEntry(streamFilter) as PDFDictionary;
					if (cryptFilter == null)
					{
						PDFCosObject cryptFilterObject = cryptFilters.GetEntry(streamFilter) as PDFCosObject;
						if (cryptFilterObject != null)
						{
							cryptFilter = cryptFilterObject.Dictionary;
						}
					}
					if (cryptFilter != null)
					{
						string method = cryptFilter.GetText("/CFM", "");
						if (method == "/AESV2" || method == "/AESV3")
						{
							if (version == 5 && revision == 6)
							{
								// The algorithm is set before KeySize so the setter accepts 256
								// bits.
								handler.EncryptionAlgorithm = CipherKind.AesRevision6;
							}
							else
							{
								handler.EncryptionAlgorithm = CipherKind.Aes;
							}
							// The AES paths read the password as UTF-8 text for the SHA-256
							// derivation.
							if (password != null)
							{
								handler.UnicodeUserPassword = Encoding.UTF8.GetString(password, 0, password.Length);
								handler.UnicodeOwnerPassword = Encoding.UTF8.GetString(password, 0, password.Length);
							}
							keyBits = cryptFilter.GetInt("/Length", 0);
							// Values below 128 are taken as bytes: 16 becomes 128 and 32 becomes
							// 256.
							if (keyBits < 128)
							{
								keyBits *= 8;
							}
						}
						else
						{
							// Any other method, including /V2, selects RC4.
							handler.EncryptionAlgorithm = CipherKind.Rc4;
						}
					}
				}
				handler.EncryptMetadata = dictionary.GetBool("/EncryptMetadata", true);
			}
			// Falls back to the top-level /Length when no crypt filter supplied one.
			if (keyBits == 0)
			{
				keyBits = dictionary.GetInt("/Length", 0);
			}
			handler.AllowPrint = (handler.ImportedPermissions & 4) == 4;
			handler.FullQualityPrint = (handler.ImportedPermissions & 2048) == 2048;
			handler.AllowModifyDocument = (handler.ImportedPermissions & 8) == 8;
			handler.AllowExtractContent = (handler.ImportedPermissions & 0x10) == 16;
			handler.AllowInteractiveEdit = (handler.ImportedPermissions & 0x20) == 32;
			handler.AllowFormsFill = (handler.ImportedPermissions & 0x100) == 256;
			handler.AllowAccessibilityExtractContent = (handler.ImportedPermissions & 0x200) == 512;
			handler.AllowAssembleDocument = (handler.ImportedPermissions & 0x400) == 1024;
			// Version 1 is always 40-bit, whatever /Length says.
			if (version == 1)
			{
				handler.KeySize = EncryptionKeyBits.Bits40;
				keyBits = 40;
			}
			else if (keyBits == 256)
			{
				handler.KeySize = EncryptionKeyBits.Bits256;
			}
			else if (keyBits == 128)
			{
				handler.KeySize = EncryptionKeyBits.Bits128;
			}
			else if (keyBits == 40)
			{
				handler.KeySize = EncryptionKeyBits.Bits40;
			}
			// KeyLength is overwritten from keyBits even when no KeySize branch matched.
			handler.KeyLength = keyBits / 8;
			// Tries the password as the user password first, then as the owner password; either
			// success derives the keys Decrypt uses.
			bool isUserPassword = handler.ValidateUserPassword(userEntry, ownerEntry);
			if (!isUserPassword && !handler.ValidateOwnerPassword(userEntry, ownerEntry))
			{
				throw new InvalidPasswordException("Can not decrypt pdf file. Invalid password.");
			}
			// 256-bit files also need fileKey unwrapped from /UE or /OE, according to which
			// password matched.
			if (handler.KeySize == EncryptionKeyBits.Bits256)
			{
				handler.RecoverFileKey(isUserPassword, userEntry, userKeyEntry, ownerEntry, ownerKeyEntry, permsEntry);
			}
			return handler;
		}
	}
}
