/*
 * Computes the standard-security-handler entries and encrypts or decrypts object data with them.
 * Callers set passwords, permissions, key size and algorithm, then call GenerateKeys. For 40- and
 * 128-bit keys it pads the passwords and derives, in order, the owner key, the encryption key and
 * the user key. For 256-bit keys it instead wraps a random 32-byte file key under user and owner
 * password hashes and encrypts a permissions block. EncryptData and DecryptData take
 * ToggleOption.Enabled as the RC4 path and Disabled as the CipherTransform path, which the KeySize
 * checks treat as AES; CreateEncryptionDictionary writes the results out.
 */
using System;
using System.IO;
using System.Text;
using PdfUtilities;
using Lexing;
using System.Security.Cryptography;
using PdfEncryption;
using PdfCore;

namespace PdfEncryption
{
	// Standard password security handler: computes the encryption keys and the
	// encryption dictionary, and encrypts or decrypts object data with RC4 or AES.
	internal class StandardSecurityHandler
	{
		/// <summary>
		/// Starts false, but the constructor sets it to true.
		/// </summary>
		bool encryptMetadata = false; // encrypt metadata
		BufferSize keySize = BufferSize.Size128; // keysize
		ToggleOption encryptionAlgorithm = ToggleOption.Enabled; // encryptionalgorithm
		byte[] userPassword = null; // user password in bytes
		byte[] ownerPassword = null; // owner password in bytes

		string unicodeUserPassword; //user password
		string unicodeOwnerPassword; //owner password

		bool allowPrint = true; // perm print
		bool fullQualityPrint = true; // full quality print
		bool allowModifyDocument = true; // perm modify Doc
		bool allowInteractiveEdit = true; // perm interactive edit
		bool allowFormsFill = true; // perm form fill
		bool allowAssembleDocument = true; // perm assemble doc
		bool allowExtractContent = true; // perm extract contents
		bool allowAccessibilityExtractContent = true; // perm accessibility extract contents

		object syncRoot;

		/// <summary>
		/// 32-byte key set by the 256-bit branch of GenerateKeys or by DeriveKeyV5, and used
		/// directly for CipherTransform when KeySize is not 128.
		/// </summary>
		byte[] fileEncryptionKey;
		/// <summary>
		/// Hashed into the encryption key and the revision-3 user key when set; null is skipped.
		/// </summary>
		byte[] documentId;
		/// <summary>
		/// Fixed 32-byte filler that completes short passwords and stands in for a missing user
		/// password; it is also the plaintext of the user key.
		/// </summary>
		byte[] passwordPadding = new byte[]{0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56
									  , 0xFF, 0xFA, 0x01, 0x08, 0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80
									  , 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A};
		/// <summary>
		/// Appended to the object-key hash input only on the Disabled path.
		/// </summary>
		byte[] aesSalt = new byte[]{0x73, 0x41, 0x6C, 0x54};

		/// <summary>
		/// RC4 permutation shared by InitializeRC4 and ApplyRC4; every key schedule overwrites it.
		/// </summary>
		byte[] rc4State = new byte[256];
		/// <summary>
		/// keyLength bytes built by ComputeEncryptionKey; every per-object key starts from it.
		/// </summary>
		byte[] encryptionKey;
		/// <summary>
		/// Only the value 3 is tested; it turns on the same repeated hashing and 20-round RC4 steps
		/// as a 128-bit key.
		/// </summary>
		int revision;
		/// <summary>
		/// Kept as (int)KeySize / 8 by the KeySize setter, or set directly by SetKeyLengthBytes;
		/// the default of 16 goes with the Size128 default.
		/// </summary>
		int keyLength = 16;
		/// <summary>
		/// 32 bytes on the 40/128-bit path; the 256-bit path replaces it with 48 bytes (a hash plus
		/// a 16-byte salt).
		/// </summary>
		byte[] ownerKey = new byte[32];
		byte[] paddedOwnerPassword = new byte[32];
		/// <summary>
		/// Same sizes as ownerKey: 32 bytes, or 48 on the 256-bit path.
		/// </summary>
		byte[] userKey = new byte[32];
		byte[] paddedUserPassword = new byte[32];
		/// <summary>
		/// Zero means unset, and ComputePermissions then builds the flags from the Allow fields;
		/// any nonzero value is returned unchanged.
		/// </summary>
		long permissions;
		/// <summary>
		/// min(keyLength + 5, 16), set only by the non-256 branch of GenerateKeys; a 5-byte key
		/// gives 10 and a 16-byte key gives 16.
		/// </summary>
		int objectKeyLength;

		/// <summary>
		/// Recreated by GenerateKeys and CheckOwnerPassword; its method_1 output drives every
		/// non-256-bit derivation.
		/// </summary>
		BlockCipher digest;

		/// <summary>
		/// These three are filled only by the 256-bit branch, and the dictionary gets /UE, /OE and
		/// /Perms only when they are non-null.
		/// </summary>
		byte[] userEncryptedKey;
		byte[] ownerEncryptedKey;
		byte[] encryptedPermissions;

		public StandardSecurityHandler()
		{
			allowPrint = fullQualityPrint = allowModifyDocument = allowInteractiveEdit = allowFormsFill = allowAssembleDocument = allowExtractContent = allowAccessibilityExtractContent = true;
			userPassword = ownerPassword = null;
			keySize = BufferSize.Size128;
			encryptionAlgorithm = ToggleOption.Enabled;
			keyLength = 16;
			// Unlike the field initialiser, metadata encryption is on by default.
			this.encryptMetadata = true;
			syncRoot = new object();
		}

		// gets or sets the flag for encrypt metadata
		public bool EncryptMetadata
		{
			get { return encryptMetadata; }
			set { encryptMetadata = value; }
		}

		/// <summary>
		/// Gets or sets the encryption algorithm.
		/// </summary>
		public ToggleOption EncryptionAlgorithm
		{
			get { return encryptionAlgorithm; }
			set
			{
				// The key size is adjusted so the KeySize setter, which checks against the new
				// algorithm, never throws here; e.g. switching to Disabled with a 40-bit key
				// yields 128.
				if (encryptionAlgorithm != value)
				{
					encryptionAlgorithm = value;
					if (encryptionAlgorithm == ToggleOption.Disabled)
						this.KeySize = BufferSize.Size128; // AES is at least 128 bits
					if (encryptionAlgorithm == ToggleOption.Enabled && keySize == BufferSize.Size256)
						this.KeySize = BufferSize.Size128; // RC4 is at most 128 bits
				}
			}
		}

		/// <summary>
		/// Gets or sets the user password.
		/// </summary>
		public byte[] UserPassword
		{
			get { return userPassword; }
			set { userPassword = value; }
		}

		/// <summary>
		/// Gets or sets the owner password.
		/// </summary>
		public byte[] OwnerPassword
		{
			get { return ownerPassword; }
			set { ownerPassword = value; }
		}

		/// <summary>
		/// Gets or sets the unicode user password.
		/// </summary>
		public String UnicodeUserPassword
		{
			get { return unicodeUserPassword; }
			set { unicodeUserPassword = value; }
		}

		/// <summary>
		/// Gets or sets the owner password.
		/// </summary>
		public String UnicodeOwnerPassword
		{
			get { return unicodeOwnerPassword; }
			set { unicodeOwnerPassword = value; }
		}

		/// <summary>
		/// Gets or sets the encryption key size.
		/// </summary>
		public BufferSize KeySize
		{
			get { return keySize; }
			set
			{
				if (encryptionAlgorithm == ToggleOption.Disabled && value == BufferSize.Size40)
					throw new ArgumentOutOfRangeException("KeySize", "AES encryption supports only 128bit and 256bit keys.");
				if (encryptionAlgorithm == ToggleOption.Enabled && value == BufferSize.Size256)
					throw new ArgumentOutOfRangeException("KeySize", "RC4 encryption supports only 40bit and 128bit keys.");
				keySize = value;
				// E.g. a KeySize whose integer value is 128 gives a keyLength of 16.
				keyLength = (int)keySize / 8;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document can be printed.
		/// </summary>
		public bool AllowPrint
		{
			get { return allowPrint; }
			set { allowPrint = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document can be printed in full quality if 
		/// AllowPrint was set to true.
		/// </summary>
		public bool FullQualityPrint
		{
			get { return fullQualityPrint; }
			set { fullQualityPrint = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document can be modified.
		/// </summary>
		public bool AllowModifyDocument
		{
			get { return allowModifyDocument; }
			set { allowModifyDocument = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document can be modified by annotations 
		/// or form field entries.
		/// </summary>
		public bool AllowInteractiveEdit
		{
			get { return allowInteractiveEdit; }
			set { allowInteractiveEdit = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document can be modified by entering data
		/// into existing form fields.
		/// </summary>
		public bool AllowFormsFill
		{
			get { return allowFormsFill; }
			set { allowFormsFill = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document can be modified by page organization, 
		/// like inserting, rotating, or deleteing pages and creating bookmarks or thumbnail images.
		/// </summary>
		public bool AllowAssembleDocument
		{
			get { return allowAssembleDocument; }
			set { allowAssembleDocument = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text and graphics can be copied from the 
		/// document.
		/// </summary>
		public bool AllowExtractContent
		{
			get { return allowExtractContent; }
			set { allowExtractContent = value; }
		}

		/// <summary>
		/// Extracting text and graphics to accessibility devices if 
		/// AllowExtractContent is set to false.
		/// </summary>
		public bool AllowAccessibilityExtractContent
		{
			get { return allowAccessibilityExtractContent; }
			set { allowAccessibilityExtractContent = value; }
		}

		/// <summary>
		/// Sets the revision of the security handler.
		/// </summary>
		internal void SetRevision(int value)
		{
			revision = value;
		}

		/// <summary>
		/// Gets the permission flags.
		/// </summary>
		internal long GetPermissionFlags()
		{
			return this.permissions;
		}

		internal void SetPermissionFlags(long value)
		{
			permissions = value;
		}

		internal void SetKeyLengthBytes(int value)
		{
			keyLength = value;
		}

		/// <summary>
		/// Gets the permission bit mask for this instance.
		/// </summary>
		internal long ComputePermissions()
		{
			// Use the low level if it was touched.
			if (permissions == 0)
			{
				// All reserved bits must be set.
				long flags = 0xFFFFF0C0; // = 1111 1111 1111 1111 1111 0000 1100 0000
				// Bit 11 is only added when printing is allowed. With everything allowed the
				// result is 0xFFFFFFFC; with nothing allowed it stays 0xFFFFF0C0.
				if (allowPrint)
				{
					flags |= 1 << 2; // = 0000 0000 0000 0000 0000 0000 0000 0100
					if (fullQualityPrint)
						flags |= 1 << 11; // = 0000 0000 0000 0000 0000 1000 0000 0000
				}
				if (allowModifyDocument)
					flags |= 1 << 3; // = 0000 0000 0000 0000 0000 0000 0000 1000

				if (allowExtractContent)
					flags |= 1 << 4; // = 0000 0000 0000 0000 0000 0000 0001 0000
				if (allowInteractiveEdit)
					flags |= 1 << 5; // = 0000 0000 0000 0000 0000 0000 0010 0000
				if (allowFormsFill)
					flags |= 1 << 8; // = 0000 0000 0000 0000 0000 0001 0000 0000
				if (allowAccessibilityExtractContent)
					flags |= 1 << 9; // = 0000 0000 0000 0000 0000 0010 0000 0000
				if (allowAssembleDocument)
					flags |= 1 << 10; // = 0000 0000 0000 0000 0000 0100 0000 0000
				return flags;
			}
			return permissions;
		}

		/// <summary>
		/// Sets the document identifier.
		/// </summary>
		internal void SetFileId(byte[] id)
		{
			documentId = id;
		}

		/// <summary>
		/// Do everything neccessary to encrypt the document.
		/// </summary>
		internal void GenerateKeys(byte[] existingOwnerKey)
		{
			digest = new BlockCipher();
			// Order matters: the owner key feeds the encryption key, and the encryption key feeds
			// the user key.
			if (keySize != BufferSize.Size256)
			{
				PadPasswords();
				ComputeOwnerKey(existingOwnerKey);
				ComputeEncryptionKey();
				ComputeUserKey();

				objectKeyLength = Math.Min(keyLength + 5, 16);
			}
			else
			{
				// The user entries must come before the owner entries, because the owner hashes
				// include the 48-byte userKey.
				fileEncryptionKey = new byte[32];
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
					random.GetBytes(fileEncryptionKey);

				ComputeUserEncryptedKey(fileEncryptionKey);
				ComputeOwnerEncryptedKey(fileEncryptionKey);
				ComputeEncryptedPermissions(fileEncryptionKey);
			}
		}

		/// <summary>
		/// AESV3
		/// </summary>
		private void ComputeUserEncryptedKey(byte[] fileKey)
		{
			// smethod_0 prepares the password before UTF-8 encoding, and at most 127 bytes of the
			// result are used.
			string password = Lexing.PasswordPreparer.smethod_0(unicodeUserPassword);
			byte[] userByte = Encoding.UTF8.GetBytes(password);

			int length = userByte.Length > 127 ? 127 : userByte.Length;
			// Of the 16 random bytes, the first 8 are the validation salt hashed into userKey and
			// the last 8 are the key salt for the wrapping key.
			byte[] Validationsalt = new byte[16];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
				random.GetBytes(Validationsalt);
			byte[] MemberByteArray = new byte[length + 8];

			Array.Copy(userByte, 0, MemberByteArray, 0, length);
			Array.Copy(Validationsalt, 0, MemberByteArray, length, 8);

			SHA256Managed sha = new SHA256Managed();
			byte[] hashValue = sha.ComputeHash(MemberByteArray);

			// The 32-byte hash plus all 16 salt bytes gives the 48-byte userKey.
			userKey = new byte[48];
			Array.Copy(hashValue, 0, userKey, 0, hashValue.Length);
			Array.Copy(Validationsalt, 0, userKey, hashValue.Length, Validationsalt.Length);

			MemberByteArray = new byte[length + 8];

			Array.Copy(userByte, 0, MemberByteArray, 0, length);
			byte[] KeySalt = new byte[8];
			Array.Copy(Validationsalt, 8, KeySalt, 0, 8);
			Array.Copy(KeySalt, 0, MemberByteArray, length, KeySalt.Length);

			hashValue = sha.ComputeHash(MemberByteArray);
			byte[] iv = new byte[16];
			AesCipher aes = new AesCipher();
			// The key-salt hash keys AesCipher with a zero IV, and method_2 then handles the
			// 32-byte file key as two 16-byte blocks.
			aes.method_0(true, iv, hashValue);

			userEncryptedKey = new byte[32];
			int blockSize = 16;

			aes.method_2(fileKey, 0, userEncryptedKey, 0);
			aes.method_2(fileKey, blockSize, userEncryptedKey, blockSize);
		}

		/// <summary>
		/// AESV3
		/// </summary>
		private void ComputeOwnerEncryptedKey(byte[] fileKey)
		{
			string password = Lexing.PasswordPreparer.smethod_0(unicodeOwnerPassword);
			byte[] userByte = Encoding.UTF8.GetBytes(password);

			int length = userByte.Length > 127 ? 127 : userByte.Length;
			byte[] Validationsalt = new byte[16];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
				random.GetBytes(Validationsalt);
			// Same layout as the user side, but each hash input also appends the 48-byte userKey;
			// e.g. a 5-byte password gives 5 + 8 + 48 = 61 bytes.
			byte[] MemberByteArray = new byte[length + 8 + userKey.Length];
			Array.Copy(userByte, 0, MemberByteArray, 0, length);
			Array.Copy(Validationsalt, 0, MemberByteArray, length, 8);
			Array.Copy(userKey, 0, MemberByteArray, length + 8, userKey.Length);

			SHA256Managed sha = new SHA256Managed();
			byte[] hashValue = sha.ComputeHash(MemberByteArray);
			ownerKey = new byte[48];
			Array.Copy(hashValue, 0, ownerKey, 0, hashValue.Length);
			Array.Copy(Validationsalt, 0, ownerKey, hashValue.Length, Validationsalt.Length);

			MemberByteArray = new byte[length + 8 + userKey.Length];
			Array.Copy(userByte, 0, MemberByteArray, 0, length);
			byte[] KeySalt = new byte[8];
			Array.Copy(Validationsalt, 8, KeySalt, 0, 8);
			Array.Copy(KeySalt, 0, MemberByteArray, length, KeySalt.Length);
			Array.Copy(userKey, 0, MemberByteArray, length + 8, userKey.Length);

			hashValue = sha.ComputeHash(MemberByteArray);
			// This zero-filled 16-byte array goes in the IV position of method_0.
			byte[] Key = new byte[16];
			AesCipher aes = new AesCipher();
			aes.method_0(true, Key, hashValue);

			ownerEncryptedKey = new byte[32];

			int blockSize = 16;

			aes.method_2(fileKey, 0, ownerEncryptedKey, 0);
			aes.method_2(fileKey, blockSize, ownerEncryptedKey, blockSize);
		}

		/// <summary>
		/// AESV3
		/// </summary>
		private void ComputeEncryptedPermissions(byte[] fileKey)
		{
			byte[] tobeEncryption = new byte[16];
			long llPermissions = ComputePermissions();
			// The flags are stored little-endian in bytes 0-7; e.g. 0xFFFFFFFC gives FC FF FF FF
			// 00 00 00 00.
			for (int i = 0; i < 8; i++)
			{
				tobeEncryption[i] = (byte)((llPermissions >> (8 * i)) & 0xFF);
			}

			// Byte 8 records EncryptMetadata as 'T' or 'F', bytes 9-11 are the fixed letters
			// "adb", and bytes 12-15 are random.
			if (encryptMetadata)
				tobeEncryption[8] = (byte)'T';
			else
				tobeEncryption[8] = (byte)'F';
			tobeEncryption[9] = (byte)'a';
			tobeEncryption[10] = (byte)'d';
			tobeEncryption[11] = (byte)'b';
			byte[] randomTail = new byte[tobeEncryption.Length - 12];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
				random.GetBytes(randomTail);
			Array.Copy(randomTail, 0, tobeEncryption, 12, randomTail.Length);

			encryptedPermissions = new byte[16];
			AesBlockCipher aes = new AesBlockCipher();
			// One 16-byte block is processed under the file key.
			aes.method_5(true, fileKey);
			aes.method_7(tobeEncryption, 0, encryptedPermissions, 0);
		}

		/// <summary>
		/// Pads or truncates the user and owner passwords to 32 bytes.
		/// </summary>
		private void PadPasswords()
		{ // Pad or truncate user password
			// A null user password becomes the whole padding. A 5-byte password keeps its bytes,
			// and padding bytes 0-26 fill positions 5-31; anything past 32 bytes is dropped.
			if (userPassword == null)
				Array.Copy(passwordPadding, 0, paddedUserPassword, 0, 32);
			else
			{
				Array.Copy(userPassword, 0, paddedUserPassword, 0, Math.Min(userPassword.Length, 32));
				if (userPassword.Length < 32)
					Array.Copy(passwordPadding, 0, paddedUserPassword, userPassword.Length, 32 - userPassword.Length);
			}
			// Pad or truncate owner password
			if (ownerPassword != null && ownerPassword.Length != 0)
			{
				// A null or empty owner password takes a copy of the padded user password instead.
				Array.Copy(ownerPassword, 0, paddedOwnerPassword, 0, Math.Min(ownerPassword.Length, 32));
				if (ownerPassword.Length < 32)
					Array.Copy(passwordPadding, 0, paddedOwnerPassword, ownerPassword.Length, 32 - ownerPassword.Length);
			}
			else
				Array.Copy(paddedUserPassword, 0, paddedOwnerPassword, 0, 32);
		}

		/// <summary>
		/// Algorithm 3.2 of the PDF Reference: computes the encryption key.
		/// </summary>
		private void ComputeEncryptionKey()
		{
			// The first keyLength bytes of the digest over the concatenated inputs form the key.
			encryptionKey = new byte[keyLength];
			MemoryStream memoryStream = new MemoryStream();
			// 3.A
			memoryStream.Write(paddedUserPassword, 0, paddedUserPassword.Length);
			// 3.B
			memoryStream.Write(ownerKey, 0, ownerKey.Length);
			// 3.C
			long allowedOperations = ComputePermissions();
			// Only the low 32 bits go in, little-endian; e.g. 0xFFFFFFFC gives FC FF FF FF.
			byte[] bytePermissions = new byte[4];
			bytePermissions[0] = (byte)allowedOperations;
			bytePermissions[1] = (byte)(allowedOperations >> 8);
			bytePermissions[2] = (byte)(allowedOperations >> 16);
			bytePermissions[3] = (byte)(allowedOperations >> 24);
			memoryStream.Write(bytePermissions, 0, 4);
			// 3.D
			if (documentId != null)
				memoryStream.Write(documentId, 0, documentId.Length);
			// 3.E
			if (!encryptMetadata)
			{
				memoryStream.WriteByte((byte)0xFF);
				memoryStream.WriteByte((byte)0xFF);
				memoryStream.WriteByte((byte)0xFF);
				memoryStream.WriteByte((byte)0xFF);
			}
			byte[] hash = digest.method_1(memoryStream.ToArray());
			Array.Copy(hash, 0, encryptionKey, 0, encryptionKey.Length);

			// 128-bit keys or revision 3 rehash 50 times, each time over just the keyLength key
			// bytes.
			if (keySize == BufferSize.Size128 || revision == 3)
			{
				// 50 times more for Revision 3 or greater
				for (int idx = 0; idx < 50; idx++)
				{
					Array.Copy(digest.method_1(encryptionKey), 0, encryptionKey, 0, encryptionKey.Length);
					digest.Initialize();
				}
			}
		}


		/// <summary>
		/// Algorithm 3.3 of the PDF Reference: computes the owner key.
		/// </summary>
		private void ComputeOwnerKey(byte[] existingOwnerKey)
		{
			// A supplied /O value is copied as is, so the later keys derive from it rather than
			// from a freshly computed one.
			if (existingOwnerKey == null)
			{
				// 5.A Create an MD5 object and pass the padded (owner) password (see Algorithm 3.3, step d) to it
				byte[] bhash = digest.method_1(paddedOwnerPassword);

				// This is step 8
				if (keySize == BufferSize.Size128 || revision == 3)
				{
					for (int idx = 0; idx < 50; idx++)
						bhash = digest.method_1(bhash);
				}

				// The RC4 key is the first keyLength hash bytes, and the padded user password
				// encrypted under it becomes the owner key.
				byte[] bUserKey = new byte[keyLength];

				// take just the first n bytes
				Array.Copy(bhash, 0, bUserKey, 0, bUserKey.Length);

				InitializeRC4(bUserKey, 0, bUserKey.Length);
				ApplyRC4(paddedUserPassword, 0, ownerKey.Length, ownerKey);

				if (keySize == BufferSize.Size128 || revision == 3)
				{
					// This is step 9
					for (int idx = 1; idx < 20; idx++)
					{
						// Rounds 1-19 XOR every key byte with the round number (round 3 flips bits
						// 0 and 1) and re-encrypt ownerKey in place.
						for (int idy = 0; idy < bUserKey.Length; idy++)
						{
							bUserKey[idy] = (byte)(bhash[idy] ^ idx);
						}
						InitializeRC4(bUserKey, 0, bUserKey.Length);
						ApplyRC4(ownerKey, 0, ownerKey.Length, ownerKey);
					}
				}
			}
			else Array.Copy(existingOwnerKey, 0, ownerKey, 0, ownerKey.Length);
		}

		/// <summary>
		/// Algorithms 3.4 and 3.5 of the PDF Reference: computes the user key.
		/// </summary>
		private void ComputeUserKey()
		{
			// Revision-2 path (not 128-bit and revision not 3): all 32 bytes are the padding
			// encrypted under the encryption key.
			if (keySize != BufferSize.Size128 && revision != 3)
			{
				// Revision 2
				InitializeRC4(encryptionKey, 0, encryptionKey.Length);
				ApplyRC4(passwordPadding, 0, passwordPadding.Length, this.userKey);
			}
			else
			{
				// Otherwise the hash of the padding plus the document ID is cut to 16 bytes and
				// encrypted under the encryption key, then under 19 XOR-varied keys.
				MemoryStream memStream = new MemoryStream();
				memStream.Write(passwordPadding, 0, passwordPadding.Length);
				if (documentId != null)
					memStream.Write(documentId, 0, documentId.Length);
				byte[] hash = digest.method_1(memStream.ToArray());
				Array.Copy(hash, 0, userKey, 0, 16);

				InitializeRC4(encryptionKey, 0, encryptionKey.Length);
				ApplyRC4(userKey, 0, userKey.Length, userKey);

				// Do more Processing
				for (int i = 1; i < 20; i++)
				{
					// hash is reused as the round key; only its first encryptionKey.Length bytes
					// are rewritten.
					for (int j = 0; j < encryptionKey.Length; j++)
						hash[j] = (byte)(encryptionKey[j] ^ i);

					// Encoding the Plain Text passw.
					InitializeRC4(hash, 0, encryptionKey.Length);
					ApplyRC4(userKey, 0, 16, userKey);
				}

				// Bytes 16-31 are random; CheckUserPassword compares only the first 16 bytes on
				// this path.
				byte[] randomTail = new byte[16];
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
					random.GetBytes(randomTail);
				Array.Copy(randomTail, 0, userKey, 16, 16);

			}
		}

		private byte[] ComputeObjectKey(int objectNumber, int generationNumber)
		{
			// Takes the low 3 bytes of the object number and low 2 of the generation,
			// little-endian; object 300, generation 0 gives 2C 01 00 00 00.
			byte[] bytes = new byte[5];
			bytes[0] = (byte)objectNumber;
			bytes[1] = (byte)(objectNumber >> 8);
			bytes[2] = (byte)(objectNumber >> 16);
			bytes[3] = (byte)generationNumber;
			bytes[4] = (byte)(generationNumber >> 8);

			MemoryStream memoryStream = new MemoryStream();
			memoryStream.Write(encryptionKey, 0, encryptionKey.Length);
			memoryStream.Write(bytes, 0, bytes.Length);
			if (encryptionAlgorithm == ToggleOption.Disabled)
				memoryStream.Write(aesSalt, 0, this.aesSalt.Length);
			byte[] hash = digest.method_1(memoryStream.ToArray());
			// Truncated to objectKeyLength, e.g. 10 bytes for a 5-byte file key.
			byte[] key = new byte[objectKeyLength];

			Array.Copy(hash, 0, key, 0, objectKeyLength);
			return key;
		}

		private void InitializeRC4(byte[] key, int offset, int length)
		{
			// A null or empty key returns early and leaves the previous permutation in rc4State.
			if (key == null || key.Length == 0)
			{
				return;
			}

			int k = 0;
			int x = 0;

			for (int i = 0; i < 256; i++)
			{
				this.rc4State[i] = (byte)i;
			}

			byte temp;

			for (int i = 0; i < 256; ++i)
			{
				// & binds looser than +, so this is (key byte + S[i] + x) mod 256; k cycles
				// through length key bytes starting at offset.
				x = key[k + offset] + this.rc4State[i] + x & 255;
				temp = this.rc4State[i];
				this.rc4State[i] = this.rc4State[x];
				this.rc4State[x] = temp;
				k = (k + 1) % length;
			}
		}

		private void ApplyRC4(byte[] input, int offset, int length, byte[] output)
		{
			// length becomes the end index, and output is filled from index 0. Input and output
			// may be the same array because each byte is read before it is written.
			length += offset;

			byte temp;
			// The counters restart at zero on every call, so each call continues straight from the
			// schedule set by the last InitializeRC4.
			int j = 0, i = 0;

			for (int k = offset; k < length; k++)
			{
				j = j + 1 & 255;
				i = this.rc4State[j] + i & 255;
				temp = this.rc4State[j];
				this.rc4State[j] = this.rc4State[i];
				this.rc4State[i] = temp;
				output[k - offset] = (byte)(input[k] ^ this.rc4State[this.rc4State[j] + this.rc4State[i] & 255]);
			}
		}

		/// <summary>
		/// Algorithm 3.6 of the PDF Reference: checks the user password.
		/// </summary>
		internal bool CheckUserPassword(byte[] userValue, byte[] ownerValue)
		{
			bool ret = true;

			if (keySize == BufferSize.Size256)
			{
				// userValue needs at least 48 bytes: hash in 0-31, validation salt in 32-39 and
				// key salt in 40-47. The password is valid when the hash of the prepared password
				// plus the validation salt matches bytes 0-31.
				byte[] userValidationsalt = new byte[8];
				byte[] userKeySalt = new byte[8];
				Array.Copy(userValue, 32, userValidationsalt, 0, 8);
				Array.Copy(userValue, 40, userKeySalt, 0, 8);

				string password = Lexing.PasswordPreparer.smethod_0(this.unicodeUserPassword);
				byte[] userByte = System.Text.Encoding.UTF8.GetBytes(password);

				int length = userByte.Length > 127 ? 127 : userByte.Length;
				byte[] MemberByteArray = new byte[length + 8];

				Array.Copy(userByte, 0, MemberByteArray, 0, length);
				Array.Copy(userValidationsalt, 0, MemberByteArray, length, 8);

				SHA256Managed sha = new SHA256Managed();
				byte[] hashValue = sha.ComputeHash(MemberByteArray);

				// get the first 32 bytes from the file
				for (int i = 0; i < 32; i++)
				{
					if (userValue[i] != hashValue[i])
					{
						ret = false;
						break;
					}
				}
			}
			else
			{
				// With no byte password set, the UTF-8 form of the Unicode one is stored in the
				// field and kept.
				if (userPassword == null && unicodeUserPassword != null)
				{
					userPassword = Encoding.UTF8.GetBytes(unicodeUserPassword);
				}
				// Keys are rebuilt from the stored /O value before the comparison, which
				// overwrites the key fields. It checks 16 bytes for 128-bit or revision 3,
				// otherwise 32.
				GenerateKeys(ownerValue);
				int len = keySize == BufferSize.Size128 || this.revision == 3 ? 16 : 32;
				for (int i = 0; i < len; i++)
				{
					if (userValue[i] != userKey[i])
					{
						ret = false;
						break;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Algorithm 3.7 of the PDF Reference: checks the owner password.
		/// </summary>
		internal bool CheckOwnerPassword(byte[] userValue, byte[] ownerValue)
		{
			bool ret = true;

			if (keySize == BufferSize.Size256)
			{
				byte[] oValidationsalt = new byte[8];
				byte[] oKeySalt = new byte[8];
				Array.Copy(ownerValue, 32, oValidationsalt, 0, 8);
				Array.Copy(ownerValue, 40, oKeySalt, 0, 8);

				string password = Lexing.PasswordPreparer.smethod_0(this.unicodeOwnerPassword);
				byte[] ownerByte = System.Text.Encoding.UTF8.GetBytes(password);

				int length = ownerByte.Length > 127 ? 127 : ownerByte.Length;
				// The hash input is the prepared owner password (up to 127 bytes), the owner
				// validation salt and all 48 bytes of userValue.
				byte[] MemberByteArray = new byte[length + 8 + 48];

				Array.Copy(ownerByte, 0, MemberByteArray, 0, length);
				Array.Copy(oValidationsalt, 0, MemberByteArray, length, 8);
				Array.Copy(userValue, 0, MemberByteArray, length + 8, 48);

				SHA256Managed sha = new SHA256Managed();
				byte[] hashValue = sha.ComputeHash(MemberByteArray);

				// get the first 32 bytes from the file
				for (int i = 0; i < 32; i++)
				{
					if (ownerValue[i] != hashValue[i])
					{
						ret = false;
						break;
					}
				}
			}
			else
			{
				if (ownerPassword == null && unicodeOwnerPassword != null)
				{
					ownerPassword = System.Text.Encoding.UTF8.GetBytes(unicodeOwnerPassword);
				}

				this.digest = new BlockCipher();
				// Step 5.A - 5.C
				this.PadPasswords();
				// Step 5.D and optional E
				byte[] hashValue = digest.method_1(paddedOwnerPassword);
				if (keySize == BufferSize.Size128 || this.revision == 3)
				{
					for (int i = 0; i < 50; i++)
					{
						hashValue = this.digest.method_1(hashValue);
					}
				}
				// The RC4 key is 16 bytes for 128-bit and 5 bytes otherwise.
				byte[] key = new byte[keySize == BufferSize.Size128 ? 16 : 5];
				Array.Copy(hashValue, 0, key, 0, key.Length);
				// This local array shadows the userKey field.
				byte[] userKey = new byte[32];

				// Step 5.F
				if (keySize == BufferSize.Size40 && this.revision != 3)
				{
					this.InitializeRC4(key, 0, key.Length);
					this.ApplyRC4(ownerValue, 0, ownerValue.Length, userKey);
				}
				else
				{
					Array.Copy(ownerValue, 0, userKey, 0, userKey.Length);
					// Runs ComputeOwnerKey's rounds in reverse, from 19 down to 0; round 0 uses
					// the hash bytes unchanged.
					for (int j = 19; j >= 0; --j)
					{
						for (int i = 0; i < key.Length; ++i)
						{
							key[i] = (byte)(hashValue[i] ^ j);
						}
						this.InitializeRC4(key, 0, key.Length);
						this.ApplyRC4(userKey, 0, userKey.Length, userKey);
					}
				}

				// The recovered padded user password replaces userPassword, so the user check
				// rebuilds the keys from it.
				this.userPassword = userKey;
				// compare with the user key
				ret = CheckUserPassword(userValue, ownerValue);
			}

			return ret;
		}

		internal byte[] EncryptData(byte[] data, int objectNumber, int generationNumber)
		{
			byte[] ret = null;

			// Enabled: RC4 under the per-object key; the output has the same length as the input.
			if (encryptionAlgorithm == ToggleOption.Enabled)
			{
				byte[] key = ComputeObjectKey(objectNumber, generationNumber);

				InitializeRC4(key, 0, key.Length);
				ret = new byte[data.Length];
				ApplyRC4(data, 0, data.Length, ret);
			}
			else if (encryptionAlgorithm == ToggleOption.Disabled)
			{
				// Disabled: a new random 16-byte IV each call, with the per-object key for 128-bit
				// and the file key otherwise. ret stays null when neither branch matches.
				byte[] iv = new byte[16];
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
					random.GetBytes(iv);

				byte[] key = keySize == BufferSize.Size128 ? ComputeObjectKey(objectNumber, generationNumber) : this.fileEncryptionKey;
				CipherTransform rc2 = new CipherTransform(true, key, iv);
				ret = rc2.method_2(data);
			}

			return ret;
		}

		internal byte[] DecryptData(byte[] data, int objectNumber, int generationNumber)
		{
			byte[] ret = null;

			if (encryptionAlgorithm == ToggleOption.Enabled)
			{
				byte[] key = ComputeObjectKey(objectNumber, generationNumber);

				InitializeRC4(key, 0, key.Length);
				ret = new byte[data.Length];
				ApplyRC4(data, 0, data.Length, ret);
			}
			else if (encryptionAlgorithm == ToggleOption.Disabled && data.Length > 16)
			{
				byte[] iv = new byte[16];
				Array.Copy(data, 0, iv, 0, iv.Length);

				byte[] encrypted = new byte[data.Length - iv.Length];
				Array.Copy(data, iv.Length, encrypted, 0, encrypted.Length);

				byte[] key = keySize == BufferSize.Size128 ? ComputeObjectKey(objectNumber, generationNumber) : this.fileEncryptionKey;
				CipherTransform rc2 = new CipherTransform(false, key, iv);
				try
				{
					ret = rc2.method_2(encrypted);
				}
				catch
				{
				}
			}

			return ret;

		}

		/// <summary>
		/// Derives the file encryption key for AESV3 from the owner password and the
		/// stored key entries.
		/// </summary>
		internal void DeriveKeyV5(bool IsUserPasswordEncryptionKey, byte[] userPassword,
			byte[] ownerPassword, byte[] tempbUserKey, byte[] tempbOwnerKey, byte[] userEncryptionKey)
		{
			byte[] keySalt = new byte[8];
			byte[] encryptedKey = new byte[16];
			byte[] MemberByteArray = null;
			byte[] kData = null;
			// The owner password is used in both branches. True takes the key salt from bytes
			// 40-47 of userPassword and unwraps ownerPassword. False takes it from bytes 40-47 of
			// tempbUserKey, appends 48 bytes of userPassword and unwraps tempbOwnerKey.
			string password = Lexing.PasswordPreparer.smethod_0(this.unicodeOwnerPassword);
			byte[] byteOwner = System.Text.Encoding.UTF8.GetBytes(password);
			int length = byteOwner.Length > 127 ? 127 : byteOwner.Length;
			if (IsUserPasswordEncryptionKey)
			{
				kData = ownerPassword;
				Array.Copy(userPassword, 40, keySalt, 0, 8);
				MemberByteArray = new byte[length + 8];

				Array.Copy(byteOwner, 0, MemberByteArray, 0, length);
				Array.Copy(keySalt, 0, MemberByteArray, length, 8);
			}
			else
			{
				kData = tempbOwnerKey;
				Array.Copy(tempbUserKey, 40, keySalt, 0, 8);
				MemberByteArray = new byte[length + 8 + 48];
				Array.Copy(byteOwner, 0, MemberByteArray, 0, length);
				Array.Copy(keySalt, 0, MemberByteArray, length, 8);
				Array.Copy(userPassword, 0, MemberByteArray, length + 8, 48);
			}
			SHA256Managed sha = new SHA256Managed();
			byte[] hashValue = sha.ComputeHash(MemberByteArray);
			byte[] iv = new byte[16];
			AesCipher aes = new AesCipher();
			// method_0 gets false where the wrapping code passes true, and two 16-byte method_2
			// calls fill the 32-byte fileEncryptionKey.
			aes.method_0(false, iv, hashValue);
			this.fileEncryptionKey = new byte[32];
			aes.method_2(kData, 0, fileEncryptionKey, 0);
			aes.method_2(kData, 16, fileEncryptionKey, 16);
			AesBlockCipher aes3 = new AesBlockCipher();
			aes3.method_5(false, fileEncryptionKey);
			aes3.method_7(userEncryptionKey, 0, encryptedKey, 0);
		}

		/// <summary>
		/// Gets the encryption object.
		/// </summary>
		internal GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject CreateEncryptionDictionary()
		{
			int cryptFilterKeyLength;
			int v, r;
			string cfm = null;
			// Disabled gives V5/R5 with AESV3 for 256-bit, else V4/R4 with AESV2. Enabled uses
			// /V2: V4/R4 when metadata stays unencrypted, V2/R3 for 128-bit, otherwise V1/R2.
			if (encryptionAlgorithm == ToggleOption.Disabled)
			{
				if (keySize == BufferSize.Size256)
				{
					cryptFilterKeyLength = 256;
					v = 5; r = 5;
					cfm = "/AESV3";
				}
				else
				{
					cryptFilterKeyLength = 128;
					v = 4; r = 4;
					cfm = "/AESV2";
				}
			}
			else
			{
				cfm = "/V2";
				if (!encryptMetadata)
				{
					cryptFilterKeyLength = 128;
					v = 4;
					r = 4;
				}
				else if (keySize == BufferSize.Size128)
				{
					cryptFilterKeyLength = 128;
					v = 2;
					r = 3;
				}
				else
				{
					cryptFilterKeyLength = 40;
					v = 1;
					r = 2;
				}
			}


			GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary dictionary = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
			dictionary["/Filter"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/Standard");
			dictionary["/Length"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFNumber(cryptFilterKeyLength);
			// The keys go in as PDFString raw bytes, which PDFString.WriteBody writes in place of
			// text.
			dictionary["/O"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(ownerKey);
			dictionary["/U"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(userKey);
			if (ownerEncryptedKey != null)
				dictionary["/OE"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(ownerEncryptedKey);
			if (userEncryptedKey != null)
				dictionary["/UE"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(userEncryptedKey);
			if (encryptedPermissions != null)
				dictionary["/Perms"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(encryptedPermissions);
			// The cast keeps the low 32 bits as a signed int; e.g. 0xFFFFFFFC becomes -4.
			dictionary["/P"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFNumber((int)ComputePermissions());
			dictionary["/V"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFNumber(v);
			dictionary["/R"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFNumber(r);

			// Only V4/R4 and V5/R5 get crypt filters: one /StdCF entry serves both streams and
			// strings.
			if ((v == 4 && r == 4) || (v == 5 && r == 5))
			{
				dictionary["/StmF"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/StdCF");
				dictionary["/StrF"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/StdCF");

				GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary dictionary2 = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();

				dictionary2["/CFM"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName(cfm);
				dictionary2["/AuthEvent"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/DocOpen");
				dictionary2["/Length"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFNumber(cryptFilterKeyLength);

				GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary dictionary3 = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
				dictionary3["/StdCF"] = dictionary2;
				dictionary["/CF"] = dictionary3;
				if (!encryptMetadata)
				{
					dictionary["/EncryptMetadata"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFBoolean(false);
				}
			}

			GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject obj2 = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject(dictionary);
			return obj2;

		}
	}

}
