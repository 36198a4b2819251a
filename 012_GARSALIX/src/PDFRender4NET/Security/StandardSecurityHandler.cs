/*
 * Derives and checks the keys of password-based document encryption and encrypts or decrypts
 * object data with them. Initialize runs a fixed chain: it pads both passwords to 32 bytes, builds
 * the owner key or copies it from the file, and derives the encryption key with MD5 over the
 * padded user password, owner key, permissions and document ID. The user key is then derived from
 * that encryption key. Both password checks run this chain and compare user keys, and GetObjectKey
 * mixes the encryption key with an object and generation number for RC4 or AESV2. The rc4State and
 * md5 fields are shared scratch state, which Decrypt guards with syncRoot.
 */
using System;
using System.IO;
using System.Security.Cryptography;
namespace PDFRender4NET.Security
{
	internal class StandardSecurityHandler
	{
		private bool encryptMetadata;
		private global::pdfrender4net_symbol01.pdfrender4net_symbol011 encryptionAlgorithm;
		private byte[] userPassword;
		private byte[] ownerPassword;
		private global::pdfrender4net_symbol01.pdfrender4net_symbol09 keySize;
		private bool allowPrint;
		private bool allowHighQualityPrint;
		private bool allowModify;
		private bool allowAnnotations;
		private bool allowFillForms;
		private bool allowAssembly;
		private bool allowCopy;
		private bool allowAccessibility;
		/// <summary>
		/// Locked by Decrypt while it uses the shared rc4State and md5.
		/// </summary>
		private object syncRoot;
		/// <summary>
		/// When nonzero, Permissions returns this value unchanged instead of building one from the
		/// allow flags.
		/// </summary>
		private long rawPermissions;
		private int revision;
		private byte[] documentId;
		private byte[] passwordPadding;
		private byte[] aesSalt;
		/// <summary>
		/// RC4 permutation reused by every Rc4Init and Rc4Process pair, so those pairs must not
		/// interleave across threads.
		/// </summary>
		private byte[] rc4State;
		/// <summary>
		/// 32 bytes. userKey is also 32 bytes, but in the 128-bit or revision 3 path only its first
		/// 16 come from the key and are checked.
		/// </summary>
		private byte[] ownerKey;
		private byte[] paddedOwnerPassword;
		private byte[] userKey;
		private byte[] paddedUserPassword;
		/// <summary>
		/// 5 bytes for 40-bit keys and 16 for 128-bit keys, filled by ComputeEncryptionKey.
		/// </summary>
		private byte[] encryptionKey;
		private int objectKeyLength;
		private MD5CryptoServiceProvider md5;
		public StandardSecurityHandler()
		{
			// -1 means no revision is set. A value of 3 selects the 50-rehash and 20-round paths
			// even with 40-bit keys.
			this.revision = -1;
			this.passwordPadding = new byte[]
			{

			};
			// Appended to the object key hash input only under AESV2.
			this.aesSalt = new byte[]
			{
				115,
				65,
				108,
				84
			};
			this.rc4State = new byte[256];
			this.ownerKey = new byte[32];
			this.paddedOwnerPassword = new byte[32];
			this.userKey = new byte[32];
			this.paddedUserPassword = new byte[32];
			this.allowPrint = true;
			this.allowHighQualityPrint = true;
			this.allowModify = true;
			this.allowAnnotations = true;
			this.allowFillForms = true;
			this.allowAssembly = true;
			this.allowCopy = true;
			this.allowAccessibility = true;
			this.userPassword = null;
			this.ownerPassword = null;
			this.keySize = global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey;
			this.encryptionAlgorithm = global::pdfrender4net_symbol01.pdfrender4net_symbol011.RC4;
			this.encryptMetadata = true;
			this.syncRoot = new object();
		}
		public bool EncryptMetadata
		{
			get
			{
				return this.encryptMetadata;
			}
			set
			{
				this.encryptMetadata = value;
			}
		}
		public global::pdfrender4net_symbol01.pdfrender4net_symbol011 EncryptionAlgorithm
		{
			get
			{
				return this.encryptionAlgorithm;
			}
			set
			{
				// Choosing AESV2 forces a 128-bit key, and the KeySize setter ignores changes
				// while AESV2 is set, so the two settings cannot disagree.
				this.encryptionAlgorithm = value;
				if (this.encryptionAlgorithm == global::pdfrender4net_symbol01.pdfrender4net_symbol011.AESV2)
				{
					this.keySize = global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey;
				}
			}
		}
		public byte[] UserPassword
		{
			get
			{
				return this.userPassword;
			}
			set
			{
				this.userPassword = value;
			}
		}
		public byte[] OwnerPassword
		{
			get
			{
				return this.ownerPassword;
			}
			set
			{
				this.ownerPassword = value;
			}
		}
		public global::pdfrender4net_symbol01.pdfrender4net_symbol09 KeySize
		{
			get
			{
				return this.keySize;
			}
			set
			{
				if (this.encryptionAlgorithm != global::pdfrender4net_symbol01.pdfrender4net_symbol011.AESV2)
				{
					this.keySize = value;
				}
			}
		}
		public bool AllowPrint
		{
			get
			{
				return this.allowPrint;
			}
			set
			{
				this.allowPrint = value;
			}
		}
		public bool AllowHighQualityPrint
		{
			get
			{
				return this.allowHighQualityPrint;
			}
			set
			{
				this.allowHighQualityPrint = value;
			}
		}
		public bool AllowModify
		{
			get
			{
				return this.allowModify;
			}
			set
			{
				this.allowModify = value;
			}
		}
		public bool AllowAnnotations
		{
			get
			{
				return this.allowAnnotations;
			}
			set
			{
				this.allowAnnotations = value;
			}
		}
		public bool AllowFillForms
		{
			get
			{
				return this.allowFillForms;
			}
			set
			{
				this.allowFillForms = value;
			}
		}
		public bool AllowAssembly
		{
			get
			{
				return this.allowAssembly;
			}
			set
			{
				this.allowAssembly = value;
			}
		}
		public bool AllowCopy
		{
			get
			{
				return this.allowCopy;
			}
			set
			{
				this.allowCopy = value;
			}
		}
		public bool AllowAccessibility
		{
			get
			{
				return this.allowAccessibility;
			}
			set
			{
				this.allowAccessibility = value;
			}
		}
		internal long RawPermissions
		{
			get
			{
				return this.rawPermissions;
			}
			set
			{
				this.rawPermissions = value;
			}
		}
		internal int Revision
		{
			get
			{
				return this.revision;
			}
			set
			{
				this.revision = value;
			}
		}
		internal long Permissions
		{
			get
			{
				if (this.rawPermissions == 0L)
				{
					long permissions = 4294963392L;
					// With all eight flags allowed the additions sum to 3900 on top of the base.
					// High-quality printing counts only when printing is allowed.
					if (this.allowPrint)
					{
						permissions += 4L;
						if (this.allowHighQualityPrint)
						{
							permissions += 2048L;
						}
					}
					if (this.allowModify)
					{
						permissions += 8L;
					}
					if (this.allowCopy)
					{
						permissions += 16L;
					}
					if (this.allowAnnotations)
					{
						permissions += 32L;
					}
					if (this.allowFillForms)
					{
						permissions += 256L;
					}
					if (this.allowAccessibility)
					{
						permissions += 512L;
					}
					if (this.allowAssembly)
					{
						permissions += 1024L;
					}
					return permissions;
				}
				return this.rawPermissions;
			}
		}
		internal byte[] DocumentId
		{
			get
			{
				return this.documentId;
			}
			set
			{
				this.documentId = value;
			}
		}
		internal byte[] UserKey
		{
			get
			{
				return this.userKey;
			}
		}
		internal void Initialize(byte[] ownerValue)
		{
			// The order matters: ComputeOwnerKey reads the padded passwords, ComputeEncryptionKey
			// hashes the owner key, and ComputeUserKey encrypts with the encryption key.
			this.md5 = new MD5CryptoServiceProvider();
			this.PadPasswords();
			this.ComputeOwnerKey(ownerValue);
			this.ComputeEncryptionKey();
			this.ComputeUserKey();
			// Object keys take the encryption key length plus the 5 object ID bytes, capped at 16.
			// So 16 + 5 is capped to 16, and 5 + 5 gives 10.
			if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey)
			{
				this.objectKeyLength = 16;
				return;
			}
			this.objectKeyLength = 10;
		}
		private void PadPasswords()
		{
			// Each padded password is the password's first 32 bytes, with the rest taken from
			// passwordPadding. A null or empty owner password reuses the padded user password.
			if (this.userPassword == null)
			{
				System.Array.Copy(this.passwordPadding, 0, this.paddedUserPassword, 0, 32);
			}
			else
			{
				System.Array.Copy(this.userPassword, 0, this.paddedUserPassword, 0, System.Math.Min(this.userPassword.Length, 32));
				if (this.userPassword.Length < 32)
				{
					System.Array.Copy(this.passwordPadding, 0, this.paddedUserPassword, this.userPassword.Length, 32 - this.userPassword.Length);
				}
			}
			if (this.ownerPassword == null || this.ownerPassword.Length == 0)
			{
				System.Array.Copy(this.paddedUserPassword, 0, this.paddedOwnerPassword, 0, 32);
				return;
			}
			System.Array.Copy(this.ownerPassword, 0, this.paddedOwnerPassword, 0, System.Math.Min(this.ownerPassword.Length, 32));
			if (this.ownerPassword.Length < 32)
			{
				System.Array.Copy(this.passwordPadding, 0, this.paddedOwnerPassword, this.ownerPassword.Length, 32 - this.ownerPassword.Length);
			}
		}
		private void ComputeEncryptionKey()
		{
			this.encryptionKey = new byte[(this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey) ? 16 : 5];
			MemoryStream stream = new MemoryStream();
			stream.Write(this.paddedUserPassword, 0, this.paddedUserPassword.Length);
			stream.Write(this.ownerKey, 0, this.ownerKey.Length);
			long permissions = this.Permissions;
			// Permissions are written as four bytes, low byte first, so only their low 32 bits
			// count. The four 0xFF bytes are added only when metadata is left unencrypted.
			byte[] permissionBytes = new byte[4];
			permissionBytes[0] = (byte)permissions;
			permissionBytes[1] = (byte)(permissions >> 8);
			permissionBytes[2] = (byte)(permissions >> 16);
			permissionBytes[3] = (byte)(permissions >> 24);
			stream.Write(permissionBytes, 0, 4);
			if (this.documentId != null)
			{
				stream.Write(this.documentId, 0, this.documentId.Length);
			}
			if (!this.encryptMetadata)
			{
				stream.WriteByte(255);
				stream.WriteByte(255);
				stream.WriteByte(255);
				stream.WriteByte(255);
			}
			byte[] hash = this.md5.ComputeHash(stream.ToArray());
			System.Array.Copy(hash, 0, this.encryptionKey, 0, this.encryptionKey.Length);
			// For 128-bit keys or revision 3 the key is rehashed 50 times, each time over only its
			// own 16 or 5 bytes.
			if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey || this.revision == 3)
			{
				for (int i = 0; i < 50; i++)
				{
					hash = this.md5.ComputeHash(this.encryptionKey);
					System.Array.Copy(hash, 0, this.encryptionKey, 0, this.encryptionKey.Length);
				}
				return;
			}
			System.Array.Copy(hash, 0, this.encryptionKey, 0, this.encryptionKey.Length);
		}
		private void ComputeOwnerKey(byte[] ownerValue)
		{
			if (ownerValue == null)
			{
				// With no stored owner value the owner key is computed. The MD5 of the padded
				// owner password, rehashed 50 times in the strong mode and truncated to the key
				// length, becomes the RC4 key over the padded user password.
				byte[] hash = this.md5.ComputeHash(this.paddedOwnerPassword);
				if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey || this.revision == 3)
				{
					for (int i = 0; i < 50; i++)
					{
						hash = this.md5.ComputeHash(hash);
					}
				}
				byte[] key = new byte[(this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey) ? 16 : 5];
				System.Array.Copy(hash, 0, key, 0, key.Length);
				this.Rc4Init(key, 0, key.Length);
				this.Rc4Process(this.paddedUserPassword, 0, this.ownerKey.Length, this.ownerKey);
				if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey || this.revision == 3)
				{
					// Nineteen more RC4 passes each use the hash bytes XORed with the round
					// number, 1 to 19. CheckOwnerPassword undoes them by running the rounds in
					// reverse.
					for (int round = 1; round < 20; round++)
					{
						for (int k = 0; k < key.Length; k++)
						{
							key[k] = (byte)(hash[k] ^ round);
						}
						this.Rc4Init(key, 0, key.Length);
						this.Rc4Process(this.ownerKey, 0, this.ownerKey.Length, this.ownerKey);
					}
				}
			}
			else
			{
				// When reading a file, the first 32 bytes of the stored owner value become
				// ownerKey.
				System.Array.Copy(ownerValue, 0, this.ownerKey, 0, this.ownerKey.Length);
			}
		}
		private void ComputeUserKey()
		{
			if (this.keySize != global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey && this.revision != 3)
			{
				// In 40-bit mode outside revision 3, the user key is passwordPadding encrypted
				// with RC4 under the encryption key.
				this.Rc4Init(this.encryptionKey, 0, this.encryptionKey.Length);
				this.Rc4Process(this.passwordPadding, 0, this.passwordPadding.Length, this.userKey);
				return;
			}
			// In the strong mode, the MD5 of passwordPadding and the document ID gives 16 bytes.
			// These are RC4-encrypted with the encryption key, then 19 more times with its bytes
			// XORed with the round number.
			MemoryStream stream = new MemoryStream();
			stream.Write(this.passwordPadding, 0, this.passwordPadding.Length);
			if (this.documentId != null)
			{
				stream.Write(this.documentId, 0, this.documentId.Length);
			}
			byte[] hash = this.md5.ComputeHash(stream.ToArray());
			System.Array.Copy(hash, 0, this.userKey, 0, 16);
			this.Rc4Init(this.encryptionKey, 0, this.encryptionKey.Length);
			this.Rc4Process(this.userKey, 0, this.userKey.Length, this.userKey);
			for (int round = 1; round < 20; round++)
			{
				for (int k = 0; k < this.encryptionKey.Length; k++)
				{
					// The hash array is reused as the per-round key buffer, and only its first
					// encryptionKey.Length bytes are used.
					hash[k] = (byte)(this.encryptionKey[k] ^ round);
				}
				this.Rc4Init(hash, 0, this.encryptionKey.Length);
				this.Rc4Process(this.userKey, 0, 16, this.userKey);
			}
			// Bytes 16 to 31 are random filler, and CheckUserPassword compares only the first 16
			// in this mode.
			System.Random random = new System.Random();
			for (int i = 16; i < 32; i++)
			{
				this.userKey[i] = (byte)random.Next(256);
			}
		}
		private byte[] GetObjectKey(int objectNumber, int generation)
		{
			// Example: object 300 with generation 0 gives 2C 01 00 00 00, low byte first, taking
			// three bytes of the object number and two of the generation.
			byte[] objectId = new byte[5];
			objectId[0] = (byte)objectNumber;
			objectId[1] = (byte)(objectNumber >> 8);
			objectId[2] = (byte)(objectNumber >> 16);
			objectId[3] = (byte)generation;
			objectId[4] = (byte)(generation >> 8);
			MemoryStream stream = new MemoryStream();
			stream.Write(this.encryptionKey, 0, this.encryptionKey.Length);
			stream.Write(objectId, 0, objectId.Length);
			if (this.encryptionAlgorithm == global::pdfrender4net_symbol01.pdfrender4net_symbol011.AESV2)
			{
				stream.Write(this.aesSalt, 0, this.aesSalt.Length);
			}
			byte[] hash = this.md5.ComputeHash(stream.ToArray());
			byte[] objectKey = new byte[this.objectKeyLength];
			System.Array.Copy(hash, 0, objectKey, 0, this.objectKeyLength);
			return objectKey;
		}
		private void Rc4Init(byte[] key, int offset, int length)
		{
			int keyIndex = 0;
			int j = 0;
			// RC4 key schedule over key[offset .. offset+length), cycling through the key bytes.
			for (int i = 0; i < 256; i++)
			{
				this.rc4State[i] = (byte)i;
			}
			for (int i = 0; i < 256; i++)
			{
				j = (key[keyIndex + offset] + this.rc4State[i] + j) & 255;
				byte swap = this.rc4State[i];
				this.rc4State[i] = this.rc4State[j];
				this.rc4State[j] = swap;
				keyIndex++;
				if (keyIndex >= length)
				{
					keyIndex = 0;
				}
			}
		}
		private void Rc4Process(byte[] input, int offset, int length, byte[] output)
		{
			// x and y restart at zero on each call, so every Rc4Process must follow its own
			// Rc4Init. Output is written from index 0. When input and output are the same array
			// and offset is 0, each byte is read before it is overwritten, so in-place use works.
			length += offset;
			int x = 0;
			int y = 0;
			for (int i = offset; i < length; i++)
			{
				x = (x + 1) & 255;
				y = (this.rc4State[x] + y) & 255;
				byte swap = this.rc4State[x];
				this.rc4State[x] = this.rc4State[y];
				this.rc4State[y] = swap;
				output[i - offset] = (byte)(input[i] ^ this.rc4State[(this.rc4State[x] + this.rc4State[y]) & 255]);
			}
		}
		internal bool CheckUserPassword(byte[] userValue, byte[] ownerValue)
		{
			// An owner value shorter than 32 bytes is rejected before Initialize copies it.
			if (ownerValue != null && ownerValue.Length < this.ownerKey.Length)
			{
				return false;
			}
			this.Initialize(ownerValue);
			bool matches = true;
			int length;
			// In the strong mode only 16 bytes are compared because the rest of userKey is random.
			// Otherwise all 32 are compared.
			if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey || this.revision == 3)
			{
				length = 16;
			}
			else
			{
				length = 32;
			}
			if (userValue == null || userValue.Length < length)
			{
				return false;
			}
			for (int i = 0; i < length; i++)
			{
				if (userValue[i] != this.userKey[i])
				{
					matches = false;
					break;
				}
			}
			return matches;
		}
		internal bool CheckOwnerPassword(byte[] userValue, byte[] ownerValue)
		{
			if (ownerValue == null || ownerValue.Length < this.ownerKey.Length)
			{
				return false;
			}
			// Recovers the padded user password from the stored owner value with an RC4 key built
			// from the candidate owner password. It then checks that result as the user password,
			// which leaves userPassword replaced whatever the outcome.
			this.md5 = new MD5CryptoServiceProvider();
			this.PadPasswords();
			byte[] hash = this.md5.ComputeHash(this.paddedOwnerPassword);
			if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey || this.revision == 3)
			{
				for (int i = 0; i < 50; i++)
				{
					hash = this.md5.ComputeHash(hash);
				}
			}
			byte[] key = new byte[(this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey) ? 16 : 5];
			System.Array.Copy(hash, 0, key, 0, key.Length);
			byte[] recoveredPassword = new byte[32];
			if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey || this.revision == 3)
			{
				System.Array.Copy(ownerValue, 0, recoveredPassword, 0, recoveredPassword.Length);
				// Rounds run from 19 down to 0 to reverse the 20 passes of ComputeOwnerKey. In
				// round 0 the XOR leaves the key unchanged.
				for (int round = 19; round >= 0; round--)
				{
					for (int k = 0; k < key.Length; k++)
					{
						key[k] = (byte)(hash[k] ^ round);
					}
					this.Rc4Init(key, 0, key.Length);
					this.Rc4Process(recoveredPassword, 0, recoveredPassword.Length, recoveredPassword);
				}
			}
			else
			{
				this.Rc4Init(key, 0, key.Length);
				this.Rc4Process(ownerValue, 0, recoveredPassword.Length, recoveredPassword);
			}
			this.userPassword = recoveredPassword;
			return this.CheckUserPassword(userValue, ownerValue);
		}
		internal byte[] Encrypt(byte[] data, int objectNumber, int generation)
		{
			byte[] result = null;
			if (this.encryptionAlgorithm == global::pdfrender4net_symbol01.pdfrender4net_symbol011.RC4)
			{
				// RC4 output has the same length as data.
				byte[] objectKey = this.GetObjectKey(objectNumber, generation);
				this.Rc4Init(objectKey, 0, objectKey.Length);
				result = new byte[data.Length];
				this.Rc4Process(data, 0, data.Length, result);
			}
			else
			{
				if (this.encryptionAlgorithm == global::pdfrender4net_symbol01.pdfrender4net_symbol011.AESV2)
				{
					// AESV2 uses a fresh random 16-byte IV on each call. Algorithms other than RC4
					// and AESV2 return null.
					byte[] iv = new byte[16];
					using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
					{
						generator.GetBytes(iv);
					}
					byte[] objectKey = this.GetObjectKey(objectNumber, generation);
					global::pdfrender4net_symbol041.pdfrender4net_symbol01 aes = new global::pdfrender4net_symbol041.pdfrender4net_symbol01(true, objectKey, iv);
					result = aes.pdfrender4net_symbol00(data);
				}
			}
			return result;
		}
		internal byte[] Decrypt(byte[] data, int objectNumber, int generation)
		{
			byte[] result = null;
			object lockObject;
			// Locked because the key derivation and RC4 paths change shared fields.
			System.Threading.Monitor.Enter(lockObject = this.syncRoot);
			try
			{
				if (this.encryptionAlgorithm == global::pdfrender4net_symbol01.pdfrender4net_symbol011.RC4)
				{
					byte[] objectKey = this.GetObjectKey(objectNumber, generation);
					this.Rc4Init(objectKey, 0, objectKey.Length);
					result = new byte[data.Length];
					this.Rc4Process(data, 0, data.Length, result);
				}
				else
				{
					// AESV2 data is a 16-byte IV followed by ciphertext. Data of 16 bytes or
					// fewer, a decryption exception, or any other algorithm leaves the result
					// null.
					if (this.encryptionAlgorithm == global::pdfrender4net_symbol01.pdfrender4net_symbol011.AESV2 && data.Length > 16)
					{
						byte[] iv = new byte[16];
						System.Array.Copy(data, 0, iv, 0, iv.Length);
						byte[] cipherText = new byte[data.Length - iv.Length];
						System.Array.Copy(data, iv.Length, cipherText, 0, cipherText.Length);
						byte[] objectKey = this.GetObjectKey(objectNumber, generation);
						global::pdfrender4net_symbol041.pdfrender4net_symbol01 aes = new global::pdfrender4net_symbol041.pdfrender4net_symbol01(false, objectKey, iv);
						try
						{
							result = aes.pdfrender4net_symbol00(cipherText);
						}
						catch
						{
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
			return result;
		}
		internal global::pdfrender4net_symbol02.pdfrender4net_symbol021 CreateEncryptDictionary()
		{
			int keyLength;
			int version;
			int revisionNumber;
			string cryptFilterMethod;
			// Version, revision and key length are chosen here. AESV2 gives 4/4/128, and RC4
			// without metadata encryption also gives 4/4/128 with the /V2 method. 128-bit RC4
			// gives 2/3/128, and 40-bit RC4 gives 1/2/40.
			if (this.encryptionAlgorithm == global::pdfrender4net_symbol01.pdfrender4net_symbol011.AESV2)
			{
				keyLength = 128;
				version = 4;
				revisionNumber = 4;
				cryptFilterMethod = "/AESV2";
			}
			else
			{
				cryptFilterMethod = "/V2";
				if (!this.encryptMetadata)
				{
					keyLength = 128;
					version = 4;
					revisionNumber = 4;
				}
				else
				{
					if (this.keySize == global::pdfrender4net_symbol01.pdfrender4net_symbol09.Use128BitKey)
					{
						keyLength = 128;
						version = 2;
						revisionNumber = 3;
					}
					else
					{
						keyLength = 40;
						version = 1;
						revisionNumber = 2;
					}
				}
			}
			System.Collections.Hashtable entries = new System.Collections.Hashtable();
			entries["/Filter"] = new global::pdfrender4net_symbol041.ah("/Standard");
			entries["/Length"] = new global::pdfrender4net_symbol09.ai((double)keyLength);
			entries["/O"] = new global::pdfrender4net_symbol021.aj(this.ownerKey);
			entries["/U"] = new global::pdfrender4net_symbol021.aj(this.userKey);
			// Permissions is cast to int, which keeps its low 32 bits. With every flag allowed,
			// the long value 4294967292 is written as -4.
			entries["/P"] = new global::pdfrender4net_symbol09.ai((double)((int)this.Permissions));
			entries["/V"] = new global::pdfrender4net_symbol09.ai((double)version);
			entries["/R"] = new global::pdfrender4net_symbol09.ai((double)revisionNumber);
			// Only version 4, revision 4 dictionaries get a /StdCF entry carrying the method,
			// /DocOpen and the key length. Only these can carry /EncryptMetadata false.
			if (version == 4 && revisionNumber == 4)
			{
				entries["/StmF"] = new global::pdfrender4net_symbol041.ah("");
				entries["/StrF"] = new global::pdfrender4net_symbol041.ah("");
				System.Collections.Hashtable filterEntries = new System.Collections.Hashtable();
				filterEntries["/CFM"] = new global::pdfrender4net_symbol041.ah(cryptFilterMethod);
				filterEntries["/AuthEvent"] = new global::pdfrender4net_symbol041.ah("/DocOpen");
				filterEntries["/Length"] = new global::pdfrender4net_symbol09.ai((double)keyLength);
				global::pdfrender4net_symbol041.ag standardFilter = new global::pdfrender4net_symbol041.ag(filterEntries);
				System.Collections.Hashtable filtersEntries = new System.Collections.Hashtable();
				filtersEntries["/StdCF"] = standardFilter;
				global::pdfrender4net_symbol041.ag filters = new global::pdfrender4net_symbol041.ag(filtersEntries);
				entries["/CF"] = filters;
				if (!this.encryptMetadata)
				{
					entries["/EncryptMetadata"] = new global::pdfrender4net_symbol031.pdfrender4net_symbol001(false);
				}
			}
			global::pdfrender4net_symbol041.ag dictionary = new global::pdfrender4net_symbol041.ag(entries);
			return new global::pdfrender4net_symbol02.pdfrender4net_symbol021(dictionary);
		}
	}
}
