/*
 * Derives the owner entry, user entry and file key of a PDF password security handler from the
 * passwords, permission bits and document ID, using RC4 and digest passes, and checks a supplied
 * password against entries read from a document. RebuildCommand is the central step and must run
 * before GetObjectEncryptionKey, because it sets fontCache, colorAvailable and rootVersion. To
 * open a document, PublishDomain calls HideNetwork, which reads the encryption dictionary and
 * picks an RC4 or AES subclass. PublishDomain then tries the password as the user password and,
 * failing that, as the owner password. For 256-bit keys the checks compare salted digests instead,
 * optionally strengthened by ComputeStrongHash.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Win;
using System;
using System.IO;
using System.Runtime.CompilerServices;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
namespace GARSALIX.Components.PDF4NET.Core.Security
{
	/// <summary>
	/// Instances come from derived types; HideNetwork only ever creates PDFAesSecurityHandler or
	/// PDFRc4SecurityHandler.
	/// </summary>
	public abstract class PDFStandardSecurityHandler : PDFSecurityHandler
	{
		private bool dataList;
		private string dataHeader;
		private string filterAvailable;
		/// <summary>
		/// Key length in bits; the key byte count is this value divided by 8, e.g. 128 gives 16
		/// bytes.
		/// </summary>
		private int outputHandle;
		/// <summary>
		/// Second integer read by HideNetwork. The value 3 selects the multi-pass path even for
		/// 40-bit keys, and 6 enables ComputeStrongHash on the 256-bit path.
		/// </summary>
		private int handlerCollection;
		private bool managerHeader;
		/// <summary>
		/// Permission bit set exposed through the Enable* properties and SortPartition; its low 32
		/// bits go into the file key digest.
		/// </summary>
		private long lastId;
		/// <summary>
		/// File key of KeySize/8 bytes, produced by FreeStream and mixed into every per-object key.
		/// </summary>
		private byte[] colorAvailable;
		/// <summary>
		/// Per-object key length: 16 for 128-bit keys, otherwise KeySize/8 + 5, capped at 16.
		/// </summary>
		private int rootVersion;
		internal PackageManager fontCache;
		/// <summary>
		/// User password as bytes; EnableDockingPane replaces it with the 32 bytes recovered from
		/// the owner entry.
		/// </summary>
		private byte[] query;
		/// <summary>
		/// Fixed 32-byte table used to fill out short passwords, and used by ConnectStub as the
		/// data the user entry is built from.
		/// </summary>
		private byte[] idLength = new byte[]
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
		/// RC4 permutation shared by SetupRC4 and EncryptRC4; every key schedule rebuilds it from
		/// scratch.
		/// </summary>
		protected byte[] stateRC4 = new byte[256];
		/// <summary>
		/// O entry (32 bytes), either computed by FreeEditor or copied from the document.
		/// </summary>
		protected byte[] ownerKey = new byte[32];
		/// <summary>
		/// Owner password padded to 32 bytes.
		/// </summary>
		private byte[] childOptions = new byte[32];
		/// <summary>
		/// U entry (32 bytes); on the multi-pass path only the first 16 bytes are derived and the
		/// rest is random.
		/// </summary>
		protected byte[] userKey = new byte[32];
		/// <summary>
		/// User password padded to 32 bytes.
		/// </summary>
		private byte[] rootUserData = new byte[32];
		public bool EncryptMetadata
		{
			get
			{
				return this.dataList;
			}
			set
			{
				this.dataList = value;
				// Enabling metadata encryption raises a smaller key size to 128, e.g. KeySize 40
				// becomes 128; disabling it leaves KeySize unchanged.
				if (this.dataList && this.outputHandle < 128)
				{
					this.outputHandle = 128;
				}
			}
		}
		public string UserPassword
		{
			get
			{
				return this.dataHeader;
			}
			set
			{
				this.dataHeader = value;
				// The byte form is kept in query for RebuildSolution; null clears it, so the
				// padding table is then used alone.
				this.query = ((this.dataHeader != null) ? ViewManager.FormatActivity.DetachQueue(this.dataHeader) : null);
			}
		}
		public string OwnerPassword
		{
			get
			{
				return this.filterAvailable;
			}
			set
			{
				this.filterAvailable = value;
			}
		}
		public virtual int KeySize
		{
			get
			{
				return this.outputHandle;
			}
			set
			{
				this.outputHandle = value;
			}
		}
		public bool EnablePrint
		{
			get
			{
				return (this.lastId & 4L) == 4L;
			}
			set
			{
				// Each permission setter ORs in its bit or ANDs with the complement (-5 is ~4), so
				// every other permission bit is left untouched.
				if (value)
				{
					this.lastId |= 4L;
					return;
				}
				this.lastId &= -5L;
			}
		}
		public bool HighQualityPrint
		{
			get
			{
				return (this.lastId & 2048L) == 2048L;
			}
			set
			{
				if (value)
				{
					this.lastId |= 2048L;
					return;
				}
				this.lastId &= -2049L;
			}
		}
		public bool EnableDocumentChange
		{
			get
			{
				return (this.lastId & 8L) == 8L;
			}
			set
			{
				if (value)
				{
					this.lastId |= 8L;
					return;
				}
				this.lastId &= -9L;
			}
		}
		public bool EnableAnnotationsAndFieldsEdit
		{
			get
			{
				return (this.lastId & 32L) == 32L;
			}
			set
			{
				if (value)
				{
					this.lastId |= 32L;
					return;
				}
				this.lastId &= -33L;
			}
		}
		public bool EnableFormsFill
		{
			get
			{
				return (this.lastId & 256L) == 256L;
			}
			set
			{
				if (value)
				{
					this.lastId |= 256L;
					return;
				}
				this.lastId &= -257L;
			}
		}
		public bool EnableDocumentAssembly
		{
			get
			{
				return (this.lastId & 1024L) == 1024L;
			}
			set
			{
				if (value)
				{
					this.lastId |= 1024L;
					return;
				}
				this.lastId &= -1025L;
			}
		}
		public bool EnableContentExtraction
		{
			get
			{
				return (this.lastId & 16L) == 16L;
			}
			set
			{
				if (value)
				{
					this.lastId |= 16L;
					return;
				}
				this.lastId &= -17L;
			}
		}
		public bool EnableContentExtractionForAccessibility
		{
			get
			{
				return (this.lastId & 512L) == 512L;
			}
			set
			{
				if (value)
				{
					this.lastId |= 512L;
					return;
				}
				this.lastId &= -513L;
			}
		}
		internal int SaveDirectory
		{
			get
			{
				return this.handlerCollection;
			}
			set
			{
				this.handlerCollection = value;
			}
		}
		internal bool TestBookmark
		{
			get
			{
				return this.managerHeader;
			}
			set
			{
				this.managerHeader = value;
			}
		}
		internal long SortPartition
		{
			get
			{
				return this.lastId;
			}
			set
			{
				this.lastId = value;
			}
		}
		public PDFStandardSecurityHandler()
		{
			// 4294967292 is 0xFFFFFFFC, with bits 2 through 31 set, so every Enable* property
			// starts true; when written as P this value becomes -4.
			this.lastId = 4294967292L;
			this.dataHeader = null;
			this.filterAvailable = null;
			this.outputHandle = 128;
			this.dataList = true;
		}
		internal override void AllocateStore()
		{
			// Builds the keys for writing. Passing null makes FreeEditor compute the owner entry
			// from the passwords instead of taking one from a document.
			this.RebuildCommand(null);
		}
		/// <summary>
		/// Rebuilds the key value.
		/// </summary>
		/// <param name="lastHandler">	The owner key entry, or null to compute it.</param>
		internal virtual void RebuildCommand(byte[] lastHandler)
		{
			this.fontCache = new PackageManager();
			// Order matters: FreeEditor needs the padded passwords, FreeStream mixes in ownerKey,
			// and ConnectStub encrypts with the colorAvailable that FreeStream produced.
			this.RebuildSolution();
			this.FreeEditor(lastHandler);
			this.FreeStream();
			this.ConnectStub();
			// Worked values: 128 gives 16; 40 gives 5 + 5 = 10; 64 gives 8 + 5 = 13.
			if (this.outputHandle == 128)
			{
				this.rootVersion = 16;
				return;
			}
			this.rootVersion = Math.Min(this.outputHandle / 8 + 5, 16);
		}
		/// <summary>
		/// Pads the user and owner passwords.
		/// </summary>
		private void RebuildSolution()
		{
			// Without a user password the padded value is the whole table. Otherwise the password
			// bytes come first, up to 32 of them, and the table fills the rest.
			if (this.query == null)
			{
				System.Array.Copy(this.idLength, 0, this.rootUserData, 0, 32);
			}
			else
			{
				System.Array.Copy(this.query, 0, this.rootUserData, 0, Math.Min(this.query.Length, 32));
				if (this.query.Length < 32)
				{
					// E.g. a five-character password that encodes to five bytes is followed by the
					// first 27 table bytes.
					System.Array.Copy(this.idLength, 0, this.rootUserData, this.dataHeader.Length, 32 - this.query.Length);
				}
			}
			byte[] hashToToken = (this.filterAvailable == null) ? null : ViewManager.FormatActivity.DetachQueue(this.filterAvailable);
			// An absent or empty owner password pads to the table alone; it does not fall back to
			// the user password.
			if (hashToToken == null || hashToToken.Length == 0)
			{
				System.Array.Copy(this.idLength, 0, this.childOptions, 0, 32);
				return;
			}
			System.Array.Copy(hashToToken, 0, this.childOptions, 0, Math.Min(hashToToken.Length, 32));
			if (this.filterAvailable.Length < 32)
			{
				System.Array.Copy(this.idLength, 0, this.childOptions, this.filterAvailable.Length, 32 - this.filterAvailable.Length);
			}
		}
		/// <summary>
		/// Calculates the key.
		/// </summary>
		private void FreeStream()
		{
			int num = this.outputHandle / 8;
			this.colorAvailable = new byte[num];
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			// Digest input order: padded user password, 32-byte owner entry, low four permission
			// bytes little-endian, the document ID if set, then four 0xFF bytes only when metadata
			// is left unencrypted.
			memoryStream.Write(this.rootUserData, 0, this.rootUserData.Length);
			memoryStream.Write(this.ownerKey, 0, this.ownerKey.Length);
			long sortPartition = this.SortPartition;
			// E.g. the default permissions 0xFFFFFFFC give the bytes FC FF FF FF.
			byte[] value = new byte[]
			{
				(byte)sortPartition,
				(byte)(sortPartition >> 8),
				(byte)(sortPartition >> 16),
				(byte)(sortPartition >> 24)
			};
			memoryStream.Write(value, 0, 4);
			if (this.documentID != null)
			{
				memoryStream.Write(this.documentID, 0, this.documentID.Length);
			}
			if (!this.dataList)
			{
				memoryStream.WriteByte(255);
				memoryStream.WriteByte(255);
				memoryStream.WriteByte(255);
				memoryStream.WriteByte(255);
			}
			byte[] array = this.fontCache.FreeStream(memoryStream.ToArray());
			// Multi-pass path (any key size other than 40, or handlerCollection 3): 50 more
			// digests, each over only the first num bytes of the previous result.
			if (this.outputHandle != 40 || this.handlerCollection == 3)
			{
				for (int i = 0; i < 50; i++)
				{
					array = this.fontCache.FreeStream(array, 0, num);
					this.fontCache.NavigateDomain();
				}
			}
			// Only the first KeySize/8 bytes become the file key.
			System.Array.Copy(array, 0, this.colorAvailable, 0, this.colorAvailable.Length);
		}
		/// <summary>
		/// Calculates the o.
		/// </summary>
		/// <param name="lastHandler">	The owner key entry, or null to compute it.</param>
		private void FreeEditor(byte[] lastHandler)
		{
			// A supplied owner entry is copied as is; otherwise the entry is computed from the
			// padded passwords.
			if (lastHandler == null)
			{
				// The RC4 key is the digest of the padded owner password, digested 50 more times
				// on the multi-pass path and then cut to KeySize/8 bytes.
				byte[] array = this.fontCache.FreeStream(this.childOptions);
				if (this.outputHandle != 40 || this.handlerCollection == 3)
				{
					for (int i = 0; i < 50; i++)
					{
						array = this.fontCache.FreeStream(array);
					}
				}
				byte[] array2 = new byte[this.outputHandle / 8];
				System.Array.Copy(array, 0, array2, 0, array2.Length);
				this.SetupRC4(array2, 0, array2.Length);
				// First pass: RC4-encrypt the padded user password into ownerKey.
				this.EncryptRC4(this.rootUserData, 0, this.ownerKey.Length, this.ownerKey);
				if (this.outputHandle != 40 || this.handlerCollection == 3)
				{
					// Passes 1 to 19 re-encrypt ownerKey in place, with every key byte XORed by
					// the pass number; EnableDockingPane undoes them in reverse order.
					for (int j = 1; j < 20; j++)
					{
						for (int k = 0; k < array2.Length; k++)
						{
							array2[k] = (byte)(array[k] ^ j);
						}
						this.SetupRC4(array2, 0, array2.Length);
						this.EncryptRC4(this.ownerKey, 0, this.ownerKey.Length, this.ownerKey);
					}
					return;
				}
			}
			else
			{
				// lastHandler must hold at least 32 bytes; PublishProcess checks this before it
				// calls RebuildCommand.
				System.Array.Copy(lastHandler, 0, this.ownerKey, 0, this.ownerKey.Length);
			}
		}
		/// <summary>
		/// Calculates the u.
		/// </summary>
		private void ConnectStub()
		{
			if (this.outputHandle != 40 || this.handlerCollection == 3)
			{
				// Multi-pass path: digest the table plus the document ID, keep 16 bytes, encrypt
				// them with the file key, then run 19 more passes with the key XORed by the pass
				// number.
				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
				memoryStream.Write(this.idLength, 0, this.idLength.Length);
				if (this.documentID != null)
				{
					memoryStream.Write(this.documentID, 0, this.documentID.Length);
				}
				byte[] array = this.fontCache.FreeStream(memoryStream.ToArray());
				System.Array.Copy(array, 0, this.userKey, 0, 16);
				this.SetupRC4(this.colorAvailable, 0, this.colorAvailable.Length);
				this.EncryptRC4(this.userKey, 0, this.userKey.Length, this.userKey);
				for (int i = 1; i < 20; i++)
				{
					for (int j = 0; j < this.colorAvailable.Length; j++)
					{
						// The digest buffer doubles as scratch space for the XORed key; only its
						// first colorAvailable.Length bytes are used.
						array[j] = (byte)(this.colorAvailable[j] ^ i);
					}
					this.SetupRC4(array, 0, this.colorAvailable.Length);
					this.EncryptRC4(this.userKey, 0, 16, this.userKey);
				}
				System.Random random = new System.Random();
				// Bytes 16 to 31 are random, which is why PublishProcess compares only 16 bytes on
				// this path.
				for (int k = 16; k < 32; k++)
				{
					this.userKey[k] = (byte)random.Next(256);
				}
				return;
			}
			// 40-bit path: U is the table RC4-encrypted with the file key.
			this.SetupRC4(this.colorAvailable, 0, this.colorAvailable.Length);
			this.EncryptRC4(this.idLength, 0, this.idLength.Length, this.userKey);
		}
		/// <summary>
		/// Gets the object encryption key.
		/// </summary>
		/// <param name="objectID">			The object number.</param>
		/// <param name="generationNumber"> The generation number.</param>
		/// <param name="salt">		The optional salt.</param>
		/// <returns>
		/// The calculated key.
		/// </returns>
		protected byte[] GetObjectEncryptionKey(int objectID, int generationNumber, byte[] salt)
		{
			// The object number contributes its low 3 bytes and the generation number its low 2,
			// both little-endian; e.g. object 0x012345, generation 0 gives 45 23 01 00 00.
			byte[] array = new byte[5];
			array[0] = (byte)objectID;
			array[1] = (byte)(objectID >> 8);
			array[2] = (byte)(objectID >> 16);
			array[3] = (byte)generationNumber;
			array[4] = (byte)(generationNumber >> 8);
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			// Needs a prior RebuildCommand, which sets colorAvailable, fontCache and rootVersion.
			memoryStream.Write(this.colorAvailable, 0, this.colorAvailable.Length);
			memoryStream.Write(array, 0, array.Length);
			if (salt != null)
			{
				memoryStream.Write(salt, 0, salt.Length);
			}
			byte[] buffer = this.fontCache.FreeStream(memoryStream.ToArray());
			byte[] array2 = new byte[this.rootVersion];
			// The result is cut to rootVersion bytes, e.g. 10 for a 40-bit file key.
			System.Array.Copy(buffer, 0, array2, 0, this.rootVersion);
			return array2;
		}
		/// <summary>
		/// Sets up the RC4 state.
		/// </summary>
		/// <param name="key">		The key.</param>
		/// <param name="offset">	The offset.</param>
		/// <param name="length">	The length.</param>
		protected void SetupRC4(byte[] key, int offset, int length)
		{
			int num = 0;
			int num2 = 0;
			// Key scheduling starts from the identity permutation, then swaps each entry with one
			// chosen by a running sum of key bytes, cycling through key[offset..offset+length).
			// length must be above zero.
			for (int i = 0; i < 256; i++)
			{
				this.stateRC4[i] = (byte)i;
			}
			for (int j = 0; j < 256; j++)
			{
				num2 = (key[num + offset] + this.stateRC4[j] + num2 & 255);
				byte b = this.stateRC4[j];
				this.stateRC4[j] = this.stateRC4[num2];
				this.stateRC4[num2] = b;
				num = (num + 1) % length;
			}
		}
		/// <summary>
		/// Encrypts data with RC4.
		/// </summary>
		/// <param name="dataIn">	 The input data.</param>
		/// <param name="offset">	 The offset.</param>
		/// <param name="length">   The length.</param>
		/// <param name="dataOut"> [out] The buffer.</param>
		protected void EncryptRC4(byte[] dataIn, int offset, int length, byte[] dataOut)
		{
			// Indices restart at zero on each call, while stateRC4 carries on from its last use,
			// so callers run SetupRC4 before each independent encryption.
			length += offset;
			int num = 0;
			int num2 = 0;
			for (int i = offset; i < length; i++)
			{
				num = (num + 1 & 255);
				num2 = (this.stateRC4[num] + num2 & 255);
				byte b = this.stateRC4[num];
				this.stateRC4[num] = this.stateRC4[num2];
				this.stateRC4[num2] = b;
				// Output starts at dataOut index 0. With offset 0 and dataOut the same array as
				// dataIn, each byte is read before it is overwritten, so in-place encryption
				// works.
				dataOut[i - offset] = (byte)(dataIn[i] ^ this.stateRC4[(int)(this.stateRC4[num] + this.stateRC4[num2] & 255)]);
			}
		}
		/// <summary>
		/// Authenticates the user.
		/// </summary>
		/// <param name="lastHandler">	  The user key entry.</param>
		/// <param name="managerMap"> The owner key entry.</param>
		/// <returns>
		/// True if it succeeds, false if it fails.
		/// </returns>
		internal bool PublishProcess(byte[] lastHandler, byte[] managerMap)
		{
			bool result = true;
			if (lastHandler == null)
			{
				return false;
			}
			// 256-bit path: bytes 32-39 of the user entry are the salt. The password is passed
			// through AssistantLayout.ShowPane, UTF-8 encoded and cut to 127 bytes before the salt
			// is appended.
			if (this.outputHandle == 256)
			{
				if (lastHandler.Length < 48)
				{
					return false;
				}
				byte[] array = new byte[8];
				byte[] array2 = new byte[8];
				System.Array.Copy(lastHandler, 32, array, 0, 8);
				System.Array.Copy(lastHandler, 40, array2, 0, 8);
				string @string = AssistantLayout.ShowPane(this.dataHeader ?? string.Empty);
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(@string);
				int num = (bytes.Length > 127) ? 127 : bytes.Length;
				byte[] array3 = new byte[num + 8];
				System.Array.Copy(bytes, 0, array3, 0, num);
				System.Array.Copy(array, 0, array3, num, 8);
				DialogService dialogService = new DialogService();
				byte[] array4 = dialogService.DisableQueue(array3);
				// handlerCollection 6 feeds the first digest into ComputeStrongHash, with the
				// truncated password and no U entry.
				if (this.handlerCollection == 6)
				{
					if (num < bytes.Length)
					{
						byte[] array5 = new byte[num];
						System.Buffer.BlockCopy(bytes, 0, array5, 0, num);
						bytes = array5;
					}
					array4 = this.ComputeStrongHash(bytes, array4, null);
				}
				// Only the first 32 bytes of the entry are compared.
				for (int i = 0; i < 32; i++)
				{
					if (lastHandler[i] != array4[i])
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				if (managerMap != null && managerMap.Length < this.ownerKey.Length)
				{
					return false;
				}
				// 16 bytes are compared on the multi-pass path, since ConnectStub randomises the
				// rest, and all 32 on the 40-bit path.
				int num2 = (this.outputHandle != 40 || this.handlerCollection == 3) ? 16 : 32;
				if (lastHandler.Length < num2)
				{
					return false;
				}
				// Rebuilding with the document's O entry leaves colorAvailable, ownerKey and
				// userKey derived from this password; GetObjectEncryptionKey uses them afterwards.
				this.RebuildCommand(managerMap);
				for (int j = 0; j < num2; j++)
				{
					if (lastHandler[j] != this.userKey[j])
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Authenticates the owner.
		/// </summary>
		/// <param name="lastHandler">	  The user key entry.</param>
		/// <param name="managerMap"> The owner key entry.</param>
		/// <returns>
		/// True if it succeeds, false if it fails.
		/// </returns>
		internal bool EnableDockingPane(byte[] lastHandler, byte[] managerMap)
		{
			if (lastHandler == null || managerMap == null)
			{
				return false;
			}
			// On the 256-bit path each entry must hold at least 48 bytes.
			if (this.outputHandle == 256)
			{
				if (lastHandler.Length < 48 || managerMap.Length < 48)
				{
					return false;
				}
				byte[] array = new byte[8];
				byte[] array2 = new byte[8];
				// The owner salt is bytes 32-39 of the owner entry. The digest input is the
				// password, then the salt, then the first 48 bytes of the user entry.
				System.Array.Copy(managerMap, 32, array, 0, 8);
				System.Array.Copy(managerMap, 40, array2, 0, 8);
				string @string = AssistantLayout.ShowPane(this.filterAvailable ?? string.Empty);
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(@string);
				int num = (bytes.Length > 127) ? 127 : bytes.Length;
				byte[] array3 = new byte[num + 8 + 48];
				System.Array.Copy(bytes, 0, array3, 0, num);
				System.Array.Copy(array, 0, array3, num, 8);
				System.Array.Copy(lastHandler, 0, array3, num + 8, 48);
				DialogService dialogService = new DialogService();
				byte[] array4 = dialogService.DisableQueue(array3);
				if (this.handlerCollection == 6)
				{
					// ComputeStrongHash receives at most 48 bytes of the user entry.
					if (lastHandler.Length > 48)
					{
						byte[] array5 = new byte[48];
						System.Buffer.BlockCopy(lastHandler, 0, array5, 0, 48);
						lastHandler = array5;
					}
					if (num < bytes.Length)
					{
						byte[] array6 = new byte[num];
						System.Buffer.BlockCopy(bytes, 0, array6, 0, num);
						bytes = array6;
					}
					array4 = this.ComputeStrongHash(bytes, array4, lastHandler);
				}
				bool flag = true;
				for (int i = 0; i < 32; i++)
				{
					if (managerMap[i] != array4[i])
					{
						flag = false;
						break;
					}
				}
				// This path returns directly and does not call PublishProcess.
				return flag;
			}
			if (managerMap.Length < 32)
			{
				return false;
			}
			// Other key sizes: recompute the owner RC4 key from the padded owner password exactly
			// as FreeEditor does, then decrypt the O entry to recover the padded user password.
			this.fontCache = new PackageManager();
			this.RebuildSolution();
			byte[] array7 = this.fontCache.FreeStream(this.childOptions);
			if (this.outputHandle != 40 || this.handlerCollection == 3)
			{
				for (int j = 0; j < 50; j++)
				{
					array7 = this.fontCache.FreeStream(array7);
				}
			}
			byte[] array8 = new byte[this.outputHandle / 8];
			System.Array.Copy(array7, 0, array8, 0, array8.Length);
			byte[] array9 = new byte[32];
			if (this.outputHandle == 40 && this.handlerCollection != 3)
			{
				this.SetupRC4(array8, 0, array8.Length);
				this.EncryptRC4(managerMap, 0, array9.Length, array9);
			}
			else
			{
				System.Array.Copy(managerMap, 0, array9, 0, array9.Length);
				// Undoes FreeEditor's passes from 19 down to 0; RC4 is symmetric, so encrypting
				// again decrypts.
				for (int k = 19; k >= 0; k--)
				{
					for (int l = 0; l < array8.Length; l++)
					{
						array8[l] = (byte)(array7[l] ^ k);
					}
					this.SetupRC4(array8, 0, array8.Length);
					this.EncryptRC4(array9, 0, array9.Length, array9);
				}
			}
			// query now holds 32 bytes, so RebuildSolution copies it whole and adds no padding;
			// PublishProcess then checks it as a user password.
			this.query = array9;
			return this.PublishProcess(lastHandler, managerMap);
		}
		/// <summary>
		/// Computes the hash.
		/// </summary>
		/// <param name="password">Password to hash.</param>
		/// <param name="k">Initial hash.</param>
		/// <param name="u">The u key if the owner password.</param>
		/// <returns>Compound hash value.</returns>
		protected byte[] ComputeStrongHash(byte[] password, byte[] k, byte[] u)
		{
			// Three digest objects; the sum of 16 output bytes mod 3 picks which one closes each
			// round.
			ToolbarTable[] array = new ToolbarTable[]
			{
				new DialogService(),
				new ResourceAttribute(384),
				new ResourceAttribute(512)
			};
			// The round buffer holds 64 copies of the password, k and the optional u. With a
			// 127-byte password, 64-byte k and 48-byte u this is 239 * 64 = 15296 bytes, within
			// 65536.
			byte[] array2 = new byte[65536];
			byte[] array3 = new byte[16];
			byte[] array4 = new byte[16];
			int num = 0;
			int num2 = 1;
			byte[] array5 = new byte[65536];
			// At least 64 rounds run. After that the loop continues while the last output byte
			// exceeds i - 32; since a byte is at most 255, no more than 287 rounds run.
			for (int i = 0; i < 64 || 
                (i - 32 < array5[num2 - 1]); i++)
			{
				num = 0;
				for (int j = 0; j < 64; j++)
				{
					System.Buffer.BlockCopy(password, 0, array2, num, password.Length);
					num += password.Length;
					System.Buffer.BlockCopy(k, 0, array2, num, k.Length);
					num += k.Length;
					if (u != null)
					{
						System.Buffer.BlockCopy(u, 0, array2, num, u.Length);
						num += u.Length;
					}
				}
				num2 = num;
				// k must have at least 32 bytes. Its first and second 16 bytes go to
				// ResourceTree.ReduceFunction, and the buffer, always a multiple of 16 bytes long,
				// is then processed block by block into array5.
				System.Buffer.BlockCopy(k, 0, array3, 0, 16);
				System.Buffer.BlockCopy(k, 16, array4, 0, 16);
				ResourceTree searchAgent = new ResourceTree();
				searchAgent.ReduceFunction(true, array4, array3);
				for (num = 0; num < num2; num += 16)
				{
					int pnOutLen = searchAgent.CleanProcess(array2, num, array5, num);
				}
				int num3 = 0;
				// Reducing after each addition keeps num3 in the range 0..2, and the result equals
				// the sum of the first 16 bytes mod 3. E.g. sixteen bytes of 1 give 16 mod 3 = 1.
				for (int k2 = 0; k2 < 16; k2++)
				{
					num3 %= 3;
					num3 += (int)(array5[k2] % 3);
					num3 %= 3;
				}
				k = array[num3].DisableQueue(array5, 0, num2);
			}
			// Only the first 32 bytes are returned when the chosen digest is longer.
			if (k.Length > 32)
			{
				byte[] array6 = new byte[32];
				System.Buffer.BlockCopy(k, 0, array6, 0, 32);
				k = array6;
			}
			return k;
		}
		/// <summary>
		/// At this level the byte-array overloads pass data back unchanged and the stream overloads
		/// return null, so any actual transformation depends on a derived type overriding them.
		/// </summary>
		internal override byte[] DisconnectCondition(byte[] lastHandler, int managerMap, int messageCount)
		{
			return lastHandler;
		}
		internal override byte[] ShowTextFile(byte[] lastHandler, int managerMap, int messageCount)
		{
			return lastHandler;
		}
		internal override System.IO.Stream DisconnectCondition(System.IO.Stream lastHandler, int managerMap, int messageCount)
		{
			return null;
		}
		internal override System.IO.Stream ShowTextFile(System.IO.Stream lastHandler, int managerMap, int messageCount)
		{
			return null;
        }
        internal override PDFCosDictionaryContainer GenerateWindow()
        {
            // Writes the entries built by RebuildCommand, with Length in bits. P is the low 32
            // bits as a signed int, so the default permissions appear as -4.
            return new PDFCosDictionaryContainer
             {
                 [PDFNames.Filter] = PDFNames.Standard,
                 [PDFNames.Length] = new PDFCosNumber((double)this.outputHandle),
                 [PDFNames.O] = new PDFCosString(this.ownerKey),
                 [PDFNames.U] = new PDFCosString(this.userKey),
                 [PDFNames.P] = new PDFCosNumber((double)((int)this.SortPartition))
             };
        }
		internal static PDFSecurityHandler PublishDomain(PDFCosDictionary lastHandler, byte[] managerMap, string messageCount)
		{
			// A null dictionary yields a BookmarkQueue rather than a standard handler.
			if (lastHandler == null)
			{
				return new BookmarkQueue();
			}
			byte[] managerPosition;
			byte[] activeWindow;
			byte[] urlDisposed;
			byte[] propStoreDisposed;
			byte[] previousAddress;
			PDFStandardSecurityHandler pDFStandardSecurityHandler = PDFStandardSecurityHandler.HideNetwork(lastHandler, managerMap, messageCount, out managerPosition, out activeWindow, out urlDisposed, out propStoreDisposed, out previousAddress);
			// The same password is tried first as the user password, then as the owner password;
			// the exception is thrown only if both checks fail.
			bool flag = pDFStandardSecurityHandler.PublishProcess(managerPosition, activeWindow);
			if (!flag && !pDFStandardSecurityHandler.EnableDockingPane(managerPosition, activeWindow))
			{
				throw new PDFInvalidPasswordException(TreeNodeStack.SortEmulator(444582));
			}
			// flag tells CloseMethod whether the user check succeeded.
			if (pDFStandardSecurityHandler.KeySize == 256)
			{
				(pDFStandardSecurityHandler as PDFAesSecurityHandler).CloseMethod(flag, managerPosition, urlDisposed, activeWindow, propStoreDisposed, previousAddress);
			}
			return pDFStandardSecurityHandler;
		}
		internal static PDFStandardSecurityHandler HideNetwork(PDFCosDictionary lastHandler, byte[] managerMap, string messageCount, out byte[] managerPosition, out byte[] activeWindow, out byte[] urlDisposed, out byte[] propStoreDisposed, out byte[] previousAddress)
		{
			// Throws unless the dictionary's name entry matches the expected constant.
			if (lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(22938), "") != TreeNodeStack.SortEmulator(416763))
			{
				throw new PDFEncryptionException(TreeNodeStack.SortEmulator(444669));
			}
			int num = lastHandler.PrintSolution(TreeNodeStack.SortEmulator(23946), -1);
			int num2 = lastHandler.PrintSolution(TreeNodeStack.SortEmulator(937), -1);
			// num and num2, each -1 when absent, must form one of seven pairs: (1,2), (1,3),
			// (2,2), (2,3), (4,4), (5,5) or (5,6).
			if (!(num == 1 && num2 == 2) && !(num == 1 && num2 == 3) && !(num == 2 && num2 == 3) && !(num == 2 && num2 == 2) && !(num == 5 && num2 == 5) && !(num == 5 && num2 == 6) && (num != 4 || num2 != 4))
			{
				throw new PDFEncryptionException(TreeNodeStack.SortEmulator(444722));
			}
			// A missing permission entry gives -1, which has every bit set.
			long num3 = (long)lastHandler.DeleteDomain(TreeNodeStack.SortEmulator(927), -1.0);
			// The key size defaults to 40 when absent, and it is ignored when num is 1.
			int num4 = lastHandler.PrintSolution(TreeNodeStack.SortEmulator(408491), 40);
			// Only this first byte array is required; the other four may be null.
			managerPosition = lastHandler.RegisterView(TreeNodeStack.SortEmulator(22656), null);
			if (managerPosition == null)
			{
				throw new PDFEncryptionException(TreeNodeStack.SortEmulator(444781));
			}
			activeWindow = lastHandler.RegisterView(TreeNodeStack.SortEmulator(12896), null);
			urlDisposed = lastHandler.RegisterView(TreeNodeStack.SortEmulator(444229), null);
			propStoreDisposed = lastHandler.RegisterView(TreeNodeStack.SortEmulator(444222), null);
			previousAddress = lastHandler.RegisterView(TreeNodeStack.SortEmulator(415370), null);
			PDFStandardSecurityHandler pDFStandardSecurityHandler = null;
			// For the pairs (4,4), (5,5) and (5,6), the handler type comes from a named entry in
			// the CF dictionary; a missing dictionary or entry throws.
			if ((num == 4 && num2 == 4) || (num == 5 && num2 == 6) || (num == 5 && num2 == 5))
			{
				string text = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(416831), "");
				PDFCosDictionary pDFCosDictionary = lastHandler[PDFNames.CF] as PDFCosDictionary;
				if (pDFCosDictionary != null)
				{
					PDFCosDictionary pDFCosDictionary2 = pDFCosDictionary[text] as PDFCosDictionary;
					if (pDFCosDictionary2 != null)
					{
						string text2 = pDFCosDictionary2.UpdateDevice(TreeNodeStack.SortEmulator(411681), "");
						if (text2 == TreeNodeStack.SortEmulator(410917) || text2 == TreeNodeStack.SortEmulator(410930))
						{
							pDFStandardSecurityHandler = new PDFAesSecurityHandler();
							if (num2 == 6)
							{
								(pDFStandardSecurityHandler as PDFAesSecurityHandler).UseEnhancedPasswordValidation = true;
							}
						}
						else
						{
							pDFStandardSecurityHandler = new PDFRc4SecurityHandler();
						}
					}
				}
				if (pDFStandardSecurityHandler == null)
				{
					throw new PDFEncryptionException(TreeNodeStack.SortEmulator(444722));
				}
				// This can raise KeySize to 128, but the KeySize assignment at the end runs later
				// and wins.
				pDFStandardSecurityHandler.EncryptMetadata = lastHandler.RebuildPartition(TreeNodeStack.SortEmulator(412885), true);
			}
			else
			{
				pDFStandardSecurityHandler = new PDFRc4SecurityHandler();
			}
			pDFStandardSecurityHandler.SortPartition = num3;
			pDFStandardSecurityHandler.SaveDirectory = num2;
			// Both passwords receive the supplied string, so PublishDomain can try it in either
			// role.
			pDFStandardSecurityHandler.UserPassword = messageCount;
			pDFStandardSecurityHandler.OwnerPassword = messageCount;
			pDFStandardSecurityHandler.RemoveWindow = managerMap;
			// num 1 forces a 40-bit key.
			if (num == 1)
			{
				pDFStandardSecurityHandler.KeySize = 40;
			}
			else
			{
				pDFStandardSecurityHandler.KeySize = num4;
			}
			return pDFStandardSecurityHandler;
		}
	}
}
