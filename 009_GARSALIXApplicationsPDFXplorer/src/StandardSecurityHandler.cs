using System;
using System.Security.Cryptography;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The standard security handler of a PDF: the passwords, the O and U entries, the file key and
	/// the per-object keys, checked and made by the algorithms of the PDF format. Rc4SecurityHandler adds the
	/// RC4 cipher, ActivatorTree the AES cipher and the keys of revisions 5 and 6.
	/// </summary>
	public abstract class StandardSecurityHandler : CipherBase
	{
		/// <summary>The padding string of the format, added to passwords shorter than 32 bytes.</summary>
		private static readonly byte[] padding =
		{
			0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
			0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A
		};

		/// <summary>RC4 state.</summary>
		protected byte[] nodeInitialized = new byte[256];

		/// <summary>The U entry (user password check).</summary>
		protected byte[] lineID;

		/// <summary>The O entry (owner password check).</summary>
		protected byte[] rootReason;

		/// <summary>Hash that ActivatorTree draws its random bytes through.</summary>
		internal Md5Digest cancelAvailable;

		/// <summary>Name of the crypt filter, and of its cipher.</summary>
		protected string priorityMark = "StdCF";
		protected string detailNode = "V2";

		private int keyBits = 40;
		private byte[] fileKey;
		private byte[] documentId;
		private byte[] ownerKey, userKey, permissions;

		/// <summary>Key length in bits.</summary>
		public virtual int KeyLengthInBits
		{
			get { return keyBits; }
			set { keyBits = value; }
		}

		/// <summary>Whether the metadata stream is encrypted too.</summary>
		public bool EncryptMetadata { get; set; } = true;

		/// <summary>The permission flags (P).</summary>
		internal int Permissions { get; set; } = -4;

		/// <summary>The revision of the handler (R).</summary>
		internal int Revision { get; set; } = 2;

		/// <summary>The user password.</summary>
		public string UserPassword { get; set; }

		/// <summary>The owner password.</summary>
		public string OwnerPassword { get; set; }

		/// <summary>
		/// The handler for an encryption dictionary, opened with the given password as user or
		/// else as owner password; the file key stays unset when neither fits.
		/// </summary>
		internal static CipherBase QuoteRegistry(PdfDictionary encryption, byte[] documentId, string password)
		{
			byte[] o, u, oe, ue, perms;
			StandardSecurityHandler handler = TestNetwork(encryption, documentId, password, out o, out u, out oe, out ue, out perms);
			if (!handler.CheckUserPassword(o, u))
			{
				handler.CheckOwnerPassword(o, u);
			}
			return handler;
		}

		/// <summary>
		/// The handler for an encryption dictionary, holding its entries and the password; the
		/// password is checked by CheckUserPassword (as user) or CheckOwnerPassword (as owner).
		/// </summary>
		internal static StandardSecurityHandler TestNetwork(PdfDictionary encryption, byte[] documentId, string password, out byte[] ownerEntry, out byte[] userEntry, out byte[] ownerKeyEntry, out byte[] userKeyEntry, out byte[] permsEntry)
		{
			int version = encryption.ToggleMemory("V", 0);
			PdfDictionary filters = encryption["CF"] as PdfDictionary;
			PdfDictionary filter = filters == null ? null : filters[encryption.BuildEmulator("StmF", "StdCF")] as PdfDictionary;
			string cipher = filter == null ? "" : filter.BuildEmulator("CFM", "");
			bool aes = version >= 5 || (version == 4 && cipher == "AESV2");

			StandardSecurityHandler handler = aes ? (StandardSecurityHandler)new ActivatorTree() : new Rc4SecurityHandler();
			handler.keyBits = version >= 5 ? 256 : version == 4 ? 128 : encryption.ToggleMemory("Length", 40);
			handler.Revision = encryption.ToggleMemory("R", 2);
			handler.Permissions = encryption.ToggleMemory("P", 0);
			handler.EncryptMetadata = encryption.SelectFile("EncryptMetadata", true);
			handler.documentId = documentId ?? new byte[0];
			handler.UserPassword = handler.OwnerPassword = password ?? "";

			ownerEntry = handler.rootReason = Bytes(encryption["O"]);
			userEntry = handler.lineID = Bytes(encryption["U"]);
			ownerKeyEntry = handler.ownerKey = Bytes(encryption["OE"]);
			userKeyEntry = handler.userKey = Bytes(encryption["UE"]);
			permsEntry = handler.permissions = Bytes(encryption["Perms"]);
			return handler;
		}

		private static byte[] Bytes(PdfObject value)
		{
			SolutionService text = value as SolutionService;
			return text == null ? new byte[0] : text.AttachDirectory ?? Encoding.GetEncoding(28591).GetBytes(text.EditPage ?? "");
		}

		/// <summary>Checks the password as user password; on success the file key is set.</summary>
		internal bool CheckUserPassword(byte[] ownerEntry, byte[] userEntry)
		{
			byte[] password = Password(UserPassword);
			if (Revision >= 5)
			{
				if (userEntry.Length < 48 || !Same(Hash(password, Part(userEntry, 32, 8), null), userEntry, 32))
				{
					return false;
				}
				(this as ActivatorTree)?.GenerateView(true, userEntry, userKey, ownerEntry, ownerKey, permissions);
				return true;
			}
			byte[] key = FileKey(password, ownerEntry);
			if (!Same(UserEntry(key), userEntry, Revision >= 3 ? 16 : 32))
			{
				return false;
			}
			fileKey = key;
			return true;
		}

		/// <summary>Checks the password as owner password; on success the file key is set.</summary>
		internal bool CheckOwnerPassword(byte[] ownerEntry, byte[] userEntry)
		{
			byte[] password = Password(OwnerPassword);
			if (Revision >= 5)
			{
				if (ownerEntry.Length < 48 || userEntry.Length < 48 || !Same(Hash(password, Part(ownerEntry, 32, 8), Part(userEntry, 0, 48)), ownerEntry, 32))
				{
					return false;
				}
				(this as ActivatorTree)?.GenerateView(false, userEntry, userKey, ownerEntry, ownerKey, permissions);
				return true;
			}
			// The owner key decrypts O back to the padded user password.
			byte[] user = (byte[])ownerEntry.Clone();
			byte[] key = OwnerKey(password);
			for (int round = Revision >= 3 ? 19 : 0; round >= 0; round--)
			{
				user = Rc4(Xor(key, round), user);
			}
			byte[] fileKeyCandidate = FileKey(user, ownerEntry);
			if (!Same(UserEntry(fileKeyCandidate), userEntry, Revision >= 3 ? 16 : 32))
			{
				return false;
			}
			fileKey = fileKeyCandidate;
			return true;
		}

		/// <summary>Makes O, U and the file key from the passwords, for a document being encrypted.</summary>
		internal virtual void EnableWindow(byte[] documentId)
		{
			this.documentId = documentId ?? new byte[0];
			Revision = KeyLengthInBits > 40 ? 3 : 2;
			byte[] user = Password(UserPassword);
			byte[] owner = string.IsNullOrEmpty(OwnerPassword) ? user : Password(OwnerPassword);
			byte[] key = OwnerKey(owner);
			rootReason = user;
			for (int round = 0; round <= (Revision >= 3 ? 19 : 0); round++)
			{
				rootReason = Rc4(Xor(key, round), rootReason);
			}
			fileKey = FileKey(user, rootReason);
			lineID = UserEntry(fileKey);
		}

		/// <summary>The standard handler's entries of the encryption dictionary.</summary>
		internal override ReferenceManager DeleteEditor()
		{
			ReferenceManager dictionary = new ReferenceManager();
			dictionary["Filter"] = new GroupEditor("Standard");
			dictionary["R"] = new PdfNumber(Revision);
			dictionary["O"] = new SolutionService(rootReason);
			dictionary["U"] = new SolutionService(lineID);
			dictionary["P"] = new PdfNumber(Permissions);
			return dictionary;
		}

		/// <summary>
		/// The key of one object: the file key with the object's number and generation (and the
		/// extra bytes the cipher asks for) hashed and cut to the key length plus 5, at most 16.
		/// </summary>
		internal byte[] ObjectKey(int number, int generation, byte[] extra)
		{
			byte[] key = fileKey ?? new byte[0];
			byte[] data = new byte[key.Length + 5 + (extra == null ? 0 : extra.Length)];
			Array.Copy(key, data, key.Length);
			data[key.Length] = (byte)number;
			data[key.Length + 1] = (byte)(number >> 8);
			data[key.Length + 2] = (byte)(number >> 16);
			data[key.Length + 3] = (byte)generation;
			data[key.Length + 4] = (byte)(generation >> 8);
			if (extra != null)
			{
				Array.Copy(extra, 0, data, key.Length + 5, extra.Length);
			}
			return Part(Md5(data), 0, Math.Min(key.Length + 5, 16));
		}

		/// <summary>Sets up the RC4 state from a key.</summary>
		internal void OrderTreeNode(byte[] key, int offset, int length)
		{
			for (int i = 0; i < 256; i++)
			{
				nodeInitialized[i] = (byte)i;
			}
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + nodeInitialized[i] + key[offset + i % length]) & 0xff;
				byte temp = nodeInitialized[i];
				nodeInitialized[i] = nodeInitialized[j];
				nodeInitialized[j] = temp;
			}
		}

		/// <summary>Runs the RC4 state over a range of bytes into output.</summary>
		internal void AllocateTemplate(byte[] input, int offset, int length, byte[] output)
		{
			for (int n = 0, i = 0, j = 0; n < length; n++)
			{
				i = (i + 1) & 0xff;
				j = (j + nodeInitialized[i]) & 0xff;
				byte temp = nodeInitialized[i];
				nodeInitialized[i] = nodeInitialized[j];
				nodeInitialized[j] = temp;
				output[n] = (byte)(input[offset + n] ^ nodeInitialized[(nodeInitialized[i] + nodeInitialized[j]) & 0xff]);
			}
		}

		/// <summary>
		/// The hash of revision 6, from its first round (hash) on: AES-128 over 64 copies of
		/// password, hash and the user entry (when given), then SHA-256, -384 or -512 by the
		/// result, for at least 64 rounds.
		/// </summary>
		internal byte[] AttachToolbox(byte[] password, byte[] hash, byte[] userEntry)
		{
			byte[] u = userEntry ?? new byte[0];
			byte[] k = hash;
			byte[] e = new byte[0];
			for (int round = 0; round < 64 || e[e.Length - 1] > round - 32; round++)
			{
				int size = password.Length + k.Length + u.Length;
				byte[] k1 = new byte[size * 64];
				for (int copy = 0; copy < 64; copy++)
				{
					Array.Copy(password, 0, k1, copy * size, password.Length);
					Array.Copy(k, 0, k1, copy * size + password.Length, k.Length);
					Array.Copy(u, 0, k1, copy * size + password.Length + k.Length, u.Length);
				}
				using (Aes aes = Aes.Create())
				{
					aes.Mode = CipherMode.CBC;
					aes.Padding = PaddingMode.None;
					aes.Key = Part(k, 0, 16);
					aes.IV = Part(k, 16, 16);
					e = aes.CreateEncryptor().TransformFinalBlock(k1, 0, k1.Length);
				}
				int sum = 0;
				for (int i = 0; i < 16; i++)
				{
					sum += e[i];
				}
				using (HashAlgorithm next = sum % 3 == 0 ? (HashAlgorithm)SHA256.Create() : sum % 3 == 1 ? (HashAlgorithm)SHA384.Create() : SHA512.Create())
				{
					k = next.ComputeHash(e);
				}
			}
			return Part(k, 0, 32);
		}

		private byte[] Hash(byte[] password, byte[] salt, byte[] userEntry)
		{
			byte[] data = Join(Join(password, salt), userEntry ?? new byte[0]);
			byte[] hash;
			using (SHA256 sha = SHA256.Create())
			{
				hash = sha.ComputeHash(data);
			}
			return Revision >= 6 ? AttachToolbox(password, hash, userEntry) : hash;
		}

		private byte[] Password(string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
			if (Revision >= 5)
			{
				return bytes.Length > 127 ? Part(bytes, 0, 127) : bytes;
			}
			byte[] padded = new byte[32];
			int count = Math.Min(bytes.Length, 32);
			Array.Copy(bytes, padded, count);
			Array.Copy(padding, 0, padded, count, 32 - count);
			return padded;
		}

		private int KeyLength
		{
			get { return Revision == 2 ? 5 : Math.Max(5, Math.Min(16, keyBits / 8)); }
		}

		private byte[] FileKey(byte[] paddedUser, byte[] ownerEntry)
		{
			byte[] p = BitConverter.GetBytes(Permissions);
			byte[] data = Join(Join(Join(paddedUser, Part(ownerEntry, 0, Math.Min(32, ownerEntry.Length))), p), documentId);
			if (Revision >= 4 && !EncryptMetadata)
			{
				data = Join(data, new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
			}
			byte[] key = Md5(data);
			for (int round = 0; Revision >= 3 && round < 50; round++)
			{
				key = Md5(Part(key, 0, KeyLength));
			}
			return Part(key, 0, KeyLength);
		}

		private byte[] OwnerKey(byte[] paddedOwner)
		{
			byte[] key = Md5(paddedOwner);
			for (int round = 0; Revision >= 3 && round < 50; round++)
			{
				key = Md5(key);
			}
			return Part(key, 0, KeyLength);
		}

		private byte[] UserEntry(byte[] key)
		{
			if (Revision == 2)
			{
				return Rc4(key, padding);
			}
			byte[] value = Md5(Join(padding, documentId));
			for (int round = 0; round <= 19; round++)
			{
				value = Rc4(Xor(key, round), value);
			}
			return Join(value, new byte[16]);
		}

		private byte[] Rc4(byte[] key, byte[] data)
		{
			byte[] output = new byte[data.Length];
			OrderTreeNode(key, 0, key.Length);
			AllocateTemplate(data, 0, data.Length, output);
			return output;
		}

		private static byte[] Xor(byte[] key, int value)
		{
			byte[] result = new byte[key.Length];
			for (int i = 0; i < key.Length; i++)
			{
				result[i] = (byte)(key[i] ^ value);
			}
			return result;
		}

		private static byte[] Md5(byte[] data)
		{
			using (MD5 md5 = MD5.Create())
			{
				return md5.ComputeHash(data);
			}
		}

		private static byte[] Join(byte[] first, byte[] second)
		{
			byte[] result = new byte[first.Length + second.Length];
			Array.Copy(first, result, first.Length);
			Array.Copy(second, 0, result, first.Length, second.Length);
			return result;
		}

		private static byte[] Part(byte[] data, int offset, int count)
		{
			byte[] result = new byte[Math.Max(0, Math.Min(count, data.Length - offset))];
			Array.Copy(data, offset, result, 0, result.Length);
			return result;
		}

		private static bool Same(byte[] first, byte[] second, int count)
		{
			if (first.Length < count || second.Length < count)
			{
				return false;
			}
			for (int i = 0; i < count; i++)
			{
				if (first[i] != second[i])
				{
					return false;
				}
			}
			return true;
		}
	}
}
