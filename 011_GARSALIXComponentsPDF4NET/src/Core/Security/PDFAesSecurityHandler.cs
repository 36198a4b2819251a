/*
 * Encrypts and decrypts object data with a block converter, keyed either per object (128-bit) or
 * by one random 32-byte file key (256-bit), and writes the matching encryption dictionary. For
 * 256-bit keys, RebuildCommand creates the file key and then derives user keys, owner keys and the
 * permissions block, in that order, because the owner step hashes the user key. CloseMethod
 * reverses this when opening, recovering fileKey from a password and the stored entries. Every
 * encrypt path builds a 16-byte IV, passes it through fontCache and gives key and IV to a
 * DeploymentConverter; the decrypt paths take the IV from the first 16 bytes of their input.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;
using System.IO;
using System.Security.Cryptography;
namespace GARSALIX.Components.PDF4NET.Core.Security
{
    public class PDFAesSecurityHandler : PDFStandardSecurityHandler
    {
        /// <summary>
        /// Extra input to GetObjectEncryptionKey when the 128-bit path derives each object's key;
        /// the 256-bit path ignores it.
        /// </summary>
        private byte[] aesSalt = new byte[] { 115, 65, 108, 84 };
        /// <summary>
        /// When set, each password hash in ComputeUserKeys and ComputeOwnerKeys also goes through
        /// ComputeStrongHash, and GenerateWindow writes 6 instead of 5 as its second number.
        /// </summary>
        private bool useEnhancedPasswordValidation;
        private ResourceTree resourceTree;
        /// <summary>
        /// The 32-byte key used directly for every object when KeySize is 256; assigned by
        /// RebuildCommand, ViewTextFile or CloseMethod.
        /// </summary>
        private byte[] fileKey;
        /// <summary>
        /// fileKey encrypted under a hash of the user password; 32 bytes, and written to the
        /// dictionary only when set.
        /// </summary>
        private byte[] userEncryptedFileKey;
        /// <summary>
        /// Like userEncryptedFileKey, but under an owner-password hash that also covers the user
        /// key.
        /// </summary>
        private byte[] ownerEncryptedFileKey;
        /// <summary>
        /// 16-byte permissions block that ComputePermsEntry encrypts with fileKey.
        /// </summary>
        private byte[] permsEntryData;
        /// <summary>
        /// Converter created by FindControl and reused by DisposeMemory and CheckAssembly, so
        /// FindControl must run first for each object.
        /// </summary>
        private DeploymentConverter provider;
        public PDFAesSecurityHandler()
        {
            // Set through the base property, which skips this class's range check; 128 is an
            // accepted value anyway.
            base.KeySize = 128;
            this.resourceTree = new ResourceTree();
        }
        public override int KeySize
        {
            get
            {
                return base.KeySize;
            }
            set
            {
                // Only 128 and 256 pass; any other value, such as 192, throws
                // ArgumentOutOfRangeException and leaves the size unchanged.
                switch (value)
                {
                    default:
                        throw new System.ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(444106), TreeNodeStack.SortEmulator(444121));
                    case 128:
                    case 256:
                        base.KeySize = value;
                        return;
                }
            }
        }
        public bool UseEnhancedPasswordValidation
        {
            get
            {
                return this.useEnhancedPasswordValidation;
            }
            set
            {
                this.useEnhancedPasswordValidation = value;
            }
        }
        /// <summary>
        /// Installs a given file key and creates a new fontCache, so that later IVs have a
        /// transform instance.
        /// </summary>
        internal void ViewTextFile(byte[] key)
        {
            this.fileKey = key;
            this.fontCache = new PackageManager();
        }
        /// <summary>
        /// For 128 bits, all key setup is left to the base class. For 256 bits, a random 32-byte
        /// file key is drawn and then the user, owner and permissions entries are computed. The
        /// order matters: ComputeOwnerKeys reads userKey, which ComputeUserKeys sets, so calling it
        /// first fails on a null userKey.
        /// </summary>
        internal override void RebuildCommand(byte[] key)
        {
            if (base.KeySize == 128)
            {
                base.RebuildCommand(key);
                return;
            }
            this.fontCache = new PackageManager();
            this.fileKey = new byte[32];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(this.fileKey);
            }
            this.ComputeUserKeys(this.fileKey);
            this.ComputeOwnerKeys(this.fileKey);
            this.ComputePermsEntry(this.fileKey);
        }
        /// <summary>
        /// Builds the 48-byte userKey (password hash, then 16 salt bytes) and encrypts the file key
        /// under a second hash. The password is passed through AssistantLayout.ShowPane, encoded as
        /// UTF-8 and cut to at most 127 bytes; a null password counts as empty.
        /// </summary>
        private void ComputeUserKeys(byte[] key)
        {
            string text = this.UserPassword;
            if (text == null)
            {
                text = "";
            }
            string sUserPassword = AssistantLayout.ShowPane(text);
            byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(sUserPassword);
            // Example: a 200-byte UTF-8 password gives length 127 and is truncated; a 10-byte one
            // keeps length 10, so hashInput holds 18 bytes.
            int length = (passwordBytes.Length <= 127) ? passwordBytes.Length : 127;
            if (length < passwordBytes.Length)
            {
                byte[] truncated = new byte[length];
                System.Buffer.BlockCopy(passwordBytes, 0, truncated, 0, length);
                passwordBytes = truncated;
            }
            // The first 8 bytes salt the stored hash and the last 8 salt the hash that encrypts
            // the file key. Both halves go into userKey, so CloseMethod can read the second half
            // back at offset 40.
            byte[] salts = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salts);
            }
            byte[] hashInput = new byte[length + 8];
            System.Array.Copy(passwordBytes, 0, hashInput, 0, length);
            // With an empty password, hashInput is only the 8 salt bytes.
            System.Array.Copy(salts, 0, hashInput, length, 8);
            DialogService dialogService = new DialogService();
            byte[] hash = dialogService.DisableQueue(hashInput);
            if (this.useEnhancedPasswordValidation)
            {
                hash = base.ComputeStrongHash(passwordBytes, hash, null);
            }
            // 48 bytes hold the hash plus 16 salt bytes, so the layout fits only when the hash is
            // 32 bytes: hash at 0-31, salts at 32-47.
            this.userKey = new byte[48];
            System.Array.Copy(hash, 0, this.userKey, 0, hash.Length);
            System.Array.Copy(salts, 0, this.userKey, hash.Length, salts.Length);
            hashInput = new byte[length + 8];
            System.Array.Copy(passwordBytes, 0, hashInput, 0, length);
            System.Array.Copy(salts, 8, hashInput, length, 8);
            hash = dialogService.DisableQueue(hashInput);
            if (this.useEnhancedPasswordValidation)
            {
                hash = base.ComputeStrongHash(passwordBytes, hash, null);
            }
            // resourceTree is set up for encryption with this fresh 16-byte buffer and the
            // key-salt hash. The 32-byte file key is then processed as two 16-byte blocks, at
            // offsets 0 and 16.
            byte[] buffer = new byte[16];
            this.resourceTree.ReduceFunction(true, buffer, hash);
            this.userEncryptedFileKey = new byte[32];
            this.resourceTree.CleanProcess(key, 0, this.userEncryptedFileKey, 0);
            this.resourceTree.CleanProcess(key, 16, this.userEncryptedFileKey, 16);
        }
        /// <summary>
        /// Mirrors ComputeUserKeys for the owner password, except that both hash inputs append the
        /// full 48-byte userKey, and ComputeStrongHash receives it too. It needs ComputeUserKeys to
        /// have run, since userKey.Length is read at once.
        /// </summary>
        private void ComputeOwnerKeys(byte[] key)
        {
            string text = this.OwnerPassword;
            if (text == null)
            {
                text = "";
            }
            string sOwnerPassword = AssistantLayout.ShowPane(text);
            byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(sOwnerPassword);
            int length = (passwordBytes.Length <= 127) ? passwordBytes.Length : 127;
            if (length < passwordBytes.Length)
            {
                byte[] truncated = new byte[length];
                System.Buffer.BlockCopy(passwordBytes, 0, truncated, 0, length);
                passwordBytes = truncated;
            }
            byte[] salts = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salts);
            }
            // Example: a 10-byte owner password gives 10 + 8 + 48 = 66 input bytes.
            byte[] hashInput = new byte[length + 8 + this.userKey.Length];
            System.Array.Copy(passwordBytes, 0, hashInput, 0, length);
            System.Array.Copy(salts, 0, hashInput, length, 8);
            System.Array.Copy(this.userKey, 0, hashInput, length + 8, this.userKey.Length);
            DialogService dialogService = new DialogService();
            byte[] hash = dialogService.DisableQueue(hashInput);
            if (this.useEnhancedPasswordValidation)
            {
                hash = base.ComputeStrongHash(passwordBytes, hash, this.userKey);
            }
            // Same layout as userKey: hash first, then the first salt half at 32 and the key-salt
            // half at 40, assuming a 32-byte hash.
            this.ownerKey = new byte[48];
            System.Array.Copy(hash, 0, this.ownerKey, 0, hash.Length);
            System.Array.Copy(salts, 0, this.ownerKey, hash.Length, salts.Length);
            byte[] keyHashInput = new byte[length + 8 + this.userKey.Length];
            System.Array.Copy(passwordBytes, 0, keyHashInput, 0, length);
            System.Array.Copy(salts, 8, keyHashInput, length, 8);
            System.Array.Copy(this.userKey, 0, keyHashInput, length + 8, this.userKey.Length);
            hash = dialogService.DisableQueue(keyHashInput);
            if (this.useEnhancedPasswordValidation)
            {
                hash = base.ComputeStrongHash(passwordBytes, hash, this.userKey);
            }
            byte[] buffer = new byte[16];
            this.resourceTree.ReduceFunction(true, buffer, hash);
            this.ownerEncryptedFileKey = new byte[32];
            this.resourceTree.CleanProcess(key, 0, this.ownerEncryptedFileKey, 0);
            this.resourceTree.CleanProcess(key, 16, this.ownerEncryptedFileKey, 16);
        }
        /// <summary>
        /// Fills a 16-byte block and encrypts it in one step with a StoreService keyed by the file
        /// key; GenerateWindow later writes the result.
        /// </summary>
        private void ComputePermsEntry(byte[] key)
        {
            byte[] perms = new byte[16];
            long permissions = this.SortPartition;
            // Stores the permission value low byte first across bytes 0-7. For example, -3904
            // (0x...F0C0) gives 0xC0, 0xF0, then six 0xFF bytes, because the long is
            // sign-extended.
            for (int i = 0; i < 8; i++)
            {
                perms[i] = (byte)(permissions >> 8 * i & 255L);
            }
            // Byte 8 records EncryptMetadata as one of two fixed values; bytes 9-11 are constant
            // and bytes 12-15 are random.
            perms[8] = this.EncryptMetadata ? (byte)84 : (byte)70;
            perms[9] = 97;
            perms[10] = 100;
            perms[11] = 98;
            byte[] randomBytes = new byte[perms.Length - 12];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(randomBytes);
            }
            System.Array.Copy(randomBytes, 0, perms, 12, randomBytes.Length);
            this.permsEntryData = new byte[16];
            StoreService storeService = new StoreService();
            storeService.FindControl(true, key);
            storeService.NavigateDomain(perms, 0, this.permsEntryData, 0);
        }
        /// <summary>
        /// Encrypts a whole object buffer at once. For 128 bits, the key comes from
        /// GetObjectEncryptionKey with the object and generation numbers and aesSalt; for 256 bits,
        /// fileKey is used as is.
        /// </summary>
        internal override byte[] DisconnectCondition(byte[] objBuffer, int objNumber, int genNumber)
        {
            // Each IV byte takes a value shifted right by 7 down to 0 bits, first from total GC
            // memory, then from clock ticks plus TickCount.
            long totalMemory = System.GC.GetTotalMemory(false);
            System.DateTime now = System.DateTime.Now;
            long num = now.Ticks + (long)System.Environment.TickCount;
            byte[] iv = new byte[]
            {
                (byte)(totalMemory >> 7 & 255L),
                (byte)(totalMemory >> 6 & 255L),
                (byte)(totalMemory >> 5 & 255L),
                (byte)(totalMemory >> 4 & 255L),
                (byte)(totalMemory >> 3 & 255L),
                (byte)(totalMemory >> 2 & 255L),
                (byte)(totalMemory >> 1 & 255L),
                (byte)(totalMemory & 255L),
                (byte)(num >> 7 & 255L),
                (byte)(num >> 6 & 255L),
                (byte)(num >> 5 & 255L),
                (byte)(num >> 4 & 255L),
                (byte)(num >> 3 & 255L),
                (byte)(num >> 2 & 255L),
                (byte)(num >> 1 & 255L),
                (byte)(num & 255L)
            };
            // The raw IV is replaced by what fontCache.FreeStream returns, so fontCache must
            // already exist (ViewTextFile and the 256-bit branch of RebuildCommand create it).
            iv = this.fontCache.FreeStream(iv);
            // The same key choice appears in every encrypt and decrypt method; changing it in one
            // place alone breaks round trips.
            byte[] encryptionKey = (base.KeySize == 128) ? base.GetObjectEncryptionKey(objNumber, genNumber, this.aesSalt) : this.fileKey;
            DeploymentConverter deploymentConverter = new DeploymentConverter(true, encryptionKey, iv);
            return deploymentConverter.ToggleFunction(objBuffer);
        }
        /// <summary>
        /// Decrypts a buffer whose first 16 bytes are the IV. For example, 48 bytes give a 16-byte
        /// IV and 32 data bytes; buffers of 16 bytes or fewer return null.
        /// </summary>
        internal override byte[] ShowTextFile(byte[] objBuffer, int objNumber, int genNumber)
        {
            byte[] result = null;
            if (objBuffer.Length > 16)
            {
                byte[] iv = new byte[16];
                System.Array.Copy(objBuffer, 0, iv, 0, iv.Length);
                byte[] data = new byte[objBuffer.Length - iv.Length];
                System.Array.Copy(objBuffer, iv.Length, data, 0, data.Length);
                byte[] decryptionKey = (base.KeySize == 128) ? base.GetObjectEncryptionKey(objNumber, genNumber, this.aesSalt) : this.fileKey;
                DeploymentConverter deploymentConverter = new DeploymentConverter(false, decryptionKey, iv);
                // Any exception from the converter is swallowed, so the caller gets null both for
                // short input and for data that fails to decrypt.
                try
                {
                    result = deploymentConverter.ToggleFunction(data);
                }
                catch
                {
                }
            }
            return result;
        }
        /// <summary>
        /// Starts chunked encryption for one object, building the IV and key exactly as
        /// DisconnectCondition does but keeping the converter in provider. Callers then pass chunks
        /// to DisposeMemory and finish with one CheckAssembly call.
        /// </summary>
        internal override void FindControl(int objNumber, int genNumber)
        {
            long totalMemory = System.GC.GetTotalMemory(false);
            System.DateTime now = System.DateTime.Now;
            long num = now.Ticks + (long)System.Environment.TickCount;
            byte[] iv = new byte[]
            {
                (byte)(totalMemory >> 7 & 255L),
                (byte)(totalMemory >> 6 & 255L),
                (byte)(totalMemory >> 5 & 255L),
                (byte)(totalMemory >> 4 & 255L),
                (byte)(totalMemory >> 3 & 255L),
                (byte)(totalMemory >> 2 & 255L),
                (byte)(totalMemory >> 1 & 255L),
                (byte)(totalMemory & 255L),
                (byte)(num >> 7 & 255L),
                (byte)(num >> 6 & 255L),
                (byte)(num >> 5 & 255L),
                (byte)(num >> 4 & 255L),
                (byte)(num >> 3 & 255L),
                (byte)(num >> 2 & 255L),
                (byte)(num >> 1 & 255L),
                (byte)(num & 255L)
            };
            iv = this.fontCache.FreeStream(iv);
            byte[] encryptionKey = (base.KeySize == 128) ? base.GetObjectEncryptionKey(objNumber, genNumber, this.aesSalt) : this.fileKey;
            this.provider = new DeploymentConverter(true, encryptionKey, iv);
        }
        /// <summary>
        /// Feeds one chunk to provider and writes whatever it returns; a null result writes
        /// nothing.
        /// </summary>
        internal override void DisposeMemory(byte[] objBuffer, int objNumber, int genNumber, Stream outputStream)
        {
            byte[] array = this.provider.SortEmulator(objBuffer, objNumber, genNumber);
            if (array != null)
            {
                outputStream.Write(array, 0, array.Length);
            }
        }
        /// <summary>
        /// Writes provider's final output; must follow the last DisposeMemory call for the object.
        /// </summary>
        internal override void CheckAssembly(Stream outputStream)
        {
            byte[] array = this.provider.FindProject();
            if (array != null)
            {
                outputStream.Write(array, 0, array.Length);
            }
        }
        /// <summary>
        /// Stream form of encryption with the same IV and key rules: the input is read in 1024-byte
        /// chunks until Read returns 0, then the converter's final output is appended. Example:
        /// 2500 bytes are read as 1024, 1024 and 452, and a fourth Read returning 0 ends the loop.
        /// </summary>
        internal override void NavigateDomain(Stream inputStream, Stream outputStream, int objNumber, int genNumber)
        {
            long totalMemory = System.GC.GetTotalMemory(false);
            System.DateTime now = System.DateTime.Now;
            long num = now.Ticks + (long)System.Environment.TickCount;
            byte[] iv = new byte[]
            {
                (byte)(totalMemory >> 7 & 255L),
                (byte)(totalMemory >> 6 & 255L),
                (byte)(totalMemory >> 5 & 255L),
                (byte)(totalMemory >> 4 & 255L),
                (byte)(totalMemory >> 3 & 255L),
                (byte)(totalMemory >> 2 & 255L),
                (byte)(totalMemory >> 1 & 255L),
                (byte)(totalMemory & 255L),
                (byte)(num >> 7 & 255L),
                (byte)(num >> 6 & 255L),
                (byte)(num >> 5 & 255L),
                (byte)(num >> 4 & 255L),
                (byte)(num >> 3 & 255L),
                (byte)(num >> 2 & 255L),
                (byte)(num >> 1 & 255L),
                (byte)(num & 255L)
            };
            iv = this.fontCache.FreeStream(iv);
            byte[] encryptionKey = (base.KeySize == 128) ? base.GetObjectEncryptionKey(objNumber, genNumber, this.aesSalt) : this.fileKey;
            DeploymentConverter deploymentConverter = new DeploymentConverter(true, encryptionKey, iv);
            byte[] buffer = new byte[1024];
            int count;
            do
            {
                count = inputStream.Read(buffer, 0, buffer.Length);
                if (count > 0)
                {
                    byte[] encrypted = deploymentConverter.SortEmulator(buffer, 0, count);
                    if (encrypted != null)
                    {
                        outputStream.Write(encrypted, 0, encrypted.Length);
                    }
                }
            }
            while (count > 0);
            byte[] finalBlock = deploymentConverter.FindProject();
            if (finalBlock != null)
            {
                outputStream.Write(finalBlock, 0, finalBlock.Length);
            }
        }
        /// <summary>
        /// Encrypts into a new PDFBlockStream through NavigateDomain and returns that stream.
        /// </summary>
        internal override Stream DisconnectCondition(Stream inputStream, int objNumber, int genNumber)
        {
            PDFBlockStream pDFBlockStream = new PDFBlockStream();
            this.NavigateDomain(inputStream, pDFBlockStream, objNumber, genNumber);
            return pDFBlockStream;
        }
        /// <summary>
        /// Needs a stream that supports Length and Position. Streams of 16 bytes or fewer yield an
        /// empty PDFBlockStream. Otherwise the position is reset to 0, the first 16 bytes become
        /// the IV, and the rest is decrypted in 1024-byte chunks plus a final block.
        /// </summary>
        internal override Stream ShowTextFile(Stream inputStream, int objNumber, int genNumber)
        {
            PDFBlockStream pDFBlockStream = new PDFBlockStream();
            if (inputStream.Length > 16L)
            {
                inputStream.Position = 0L;
                byte[] iv = new byte[16];
                inputStream.Read(iv, 0, iv.Length);
                byte[] decryptionKey = (base.KeySize == 128) ? base.GetObjectEncryptionKey(objNumber, genNumber, this.aesSalt) : this.fileKey;
                DeploymentConverter deploymentConverter = new DeploymentConverter(false, decryptionKey, iv);
                byte[] buffer = new byte[1024];
                int count;
                do
                {
                    count = inputStream.Read(buffer, 0, buffer.Length);
                    if (count > 0)
                    {
                        byte[] decrypted = deploymentConverter.SortEmulator(buffer, 0, count);
                        if (decrypted != null)
                        {
                            pDFBlockStream.Write(decrypted, 0, decrypted.Length);
                        }
                    }
                }
                while (count > 0);
                byte[] finalBlock = deploymentConverter.FindProject();
                if (finalBlock != null)
                {
                    pDFBlockStream.Write(finalBlock, 0, finalBlock.Length);
                }
            }
            return pDFBlockStream;
        }
        /// <summary>
        /// Recovers fileKey from a password and the stored entries. When aUserOrOwnerKey is true,
        /// it uses the user password and aUserEncryptedFileKey. When false, it uses the owner
        /// password and aOwnerEncryptedFileKey, with the user key as extra hash input.
        /// </summary>
        internal void CloseMethod(bool aUserOrOwnerKey, byte[] aUserKey, byte[] aUserEncryptedFileKey, byte[] aOwnerKey, byte[] aOwnerEncryptedFileKey, byte[] aPermsEntry)
        {
            byte[] salt = new byte[8];
            byte[] perms = new byte[16];
            byte[] hashInput = null;
            byte[] encryptedFileKey = null;
            string text = aUserOrOwnerKey ? this.UserPassword : this.OwnerPassword;
            if (text == null)
            {
                text = "";
            }
            string sPassword = AssistantLayout.ShowPane(text);
            byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(sPassword);
            int length = (passwordBytes.Length <= 127) ? passwordBytes.Length : 127;
            // Keys longer than 48 bytes are cut to 48 so the owner hash input matches what
            // ComputeOwnerKeys hashed.
            if (aUserKey.Length > 48)
            {
                byte[] trimmedUserKey = new byte[48];
                System.Buffer.BlockCopy(aUserKey, 0, trimmedUserKey, 0, 48);
                aUserKey = trimmedUserKey;
            }
            if (length < passwordBytes.Length)
            {
                byte[] truncated = new byte[length];
                System.Buffer.BlockCopy(passwordBytes, 0, truncated, 0, length);
                passwordBytes = truncated;
            }
            if (aUserOrOwnerKey)
            {
                encryptedFileKey = aUserEncryptedFileKey;
                // Offset 40 is the key salt: the second 8 salt bytes that ComputeUserKeys placed
                // after a 32-byte hash.
                System.Array.Copy(aUserKey, 40, salt, 0, 8);
                hashInput = new byte[length + 8];
                System.Array.Copy(passwordBytes, 0, hashInput, 0, length);
                System.Array.Copy(salt, 0, hashInput, length, 8);
            }
            else
            {
                encryptedFileKey = aOwnerEncryptedFileKey;
                System.Array.Copy(aOwnerKey, 40, salt, 0, 8);
                hashInput = new byte[length + 8 + 48];
                System.Array.Copy(passwordBytes, 0, hashInput, 0, length);
                System.Array.Copy(salt, 0, hashInput, length, 8);
                System.Array.Copy(aUserKey, 0, hashInput, length + 8, 48);
            }
            DialogService dialogService = new DialogService();
            byte[] hash = dialogService.DisableQueue(hashInput);
            // The value 6 matches the second number GenerateWindow writes when
            // useEnhancedPasswordValidation is on. ComputeStrongHash receives the user key only on
            // the owner path, as in ComputeOwnerKeys.
            if (base.SaveDirectory == 6)
            {
                if (aUserOrOwnerKey)
                {
                    hash = base.ComputeStrongHash(passwordBytes, hash, null);
                }
                else
                {
                    hash = base.ComputeStrongHash(passwordBytes, hash, aUserKey);
                }
            }
            byte[] buffer = new byte[16];
            ResourceTree resourceTree = new ResourceTree();
            // A new ResourceTree in decrypt mode with a fresh 16-byte buffer mirrors the encrypt
            // step of ComputeUserKeys and ComputeOwnerKeys. It turns the 32-byte encrypted key
            // back into fileKey as two 16-byte blocks.
            resourceTree.ReduceFunction(false, buffer, hash);
            this.fileKey = new byte[32];
            resourceTree.CleanProcess(encryptedFileKey, 0, this.fileKey, 0);
            resourceTree.CleanProcess(encryptedFileKey, 16, this.fileKey, 16);
            StoreService storeService = new StoreService();
            storeService.FindControl(false, this.fileKey);
            storeService.NavigateDomain(aPermsEntry, 0, perms, 0);
        }
        /// <summary>
        /// Writes the encryption dictionary on top of the base entries. 256 bits gives the numbers
        /// 5 and 5, or 5 and 6 with enhanced validation; 128 bits gives 4 and 4. Each size has its
        /// own name for the nested entry.
        /// </summary>
        internal override PDFCosDictionaryContainer GenerateWindow()
        {
            int num;
            int num2;
            string name;
            if (base.KeySize == 256)
            {
                num = 5;
                num2 = (this.useEnhancedPasswordValidation ? 6 : 5);
                name = TreeNodeStack.SortEmulator(410930);
            }
            else
            {
                num = 4;
                num2 = 4;
                name = TreeNodeStack.SortEmulator(410917);
            }
            PDFCosDictionaryContainer dic = base.GenerateWindow();
            // The encrypted keys and the permissions block are set only by the 256-bit branch of
            // RebuildCommand, so with 128 bits these entries are left out.
            if (this.ownerEncryptedFileKey != null)
            {
                dic[TreeNodeStack.SortEmulator(444222)] = new PDFCosString(this.ownerEncryptedFileKey);
            }
            if (this.userEncryptedFileKey != null)
            {
                dic[TreeNodeStack.SortEmulator(444229)] = new PDFCosString(this.userEncryptedFileKey);
            }
            if (this.permsEntryData != null)
            {
                dic[TreeNodeStack.SortEmulator(415370)] = new PDFCosString(this.permsEntryData);
            }
            dic[TreeNodeStack.SortEmulator(23946)] = new PDFCosNumber((double)num);
            dic[TreeNodeStack.SortEmulator(937)] = new PDFCosNumber((double)num2);
            dic[TreeNodeStack.SortEmulator(416831)] = new PDFCosName(TreeNodeStack.SortEmulator(416818));
            dic[TreeNodeStack.SortEmulator(416842)] = new PDFCosName(TreeNodeStack.SortEmulator(416818));
            // The nested dictionary holds the chosen name, a fixed name value and KeySize in bits
            // (128 or 256). It sits under the same fixed name that the two entries above use as
            // their value.
            PDFCosDictionary pDFCosDictionary = new PDFCosDictionary();
            pDFCosDictionary[TreeNodeStack.SortEmulator(411681)] = new PDFCosName(name);
            pDFCosDictionary[TreeNodeStack.SortEmulator(411149)] = new PDFCosName(TreeNodeStack.SortEmulator(412636));
            pDFCosDictionary[TreeNodeStack.SortEmulator(408491)] = new PDFCosNumber((double)base.KeySize);
            PDFCosDictionary pDFCosDictionary2 = new PDFCosDictionary();
            pDFCosDictionary2[TreeNodeStack.SortEmulator(416818)] = pDFCosDictionary;
            dic[TreeNodeStack.SortEmulator(411674)] = pDFCosDictionary2;
            // The boolean entry is written only when EncryptMetadata is false; otherwise it is
            // left out.
            if (!this.EncryptMetadata)
            {
                dic[TreeNodeStack.SortEmulator(412885)] = new PDFCosBoolean(false);
            }
            return dic;
        }
    }
}
