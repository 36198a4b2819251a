/*
 * Encrypts and decrypts PDF strings and streams with AES, and builds the matching encryption
 * dictionary. With a 128-bit key each object gets its own key from GetObjectEncryptionKey. With a
 * 256-bit key, DisposeVector draws one random 32-byte file key, wraps it under the user and owner
 * passwords into U/UE and O/OE, and seals the permissions into Perms; every object is then
 * encrypted with that file key directly. HideFile goes the other way, recovering the file key from
 * a password and the stored values. Streams are encrypted in one call, or piecewise through
 * BuildWindow, then CloseComponent, then DeployAction, which share the aes field.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Security
{
	/// <summary>
	/// Aes encription for pdf objects streams and strings
	/// </summary>
	public class PDFAesSecurityHandler : PDFStandardSecurityHandler
	{
		/// <summary>
		/// Read by ComputeUserKey, ComputeOwnerKey and CleanConnection, so set it before
		/// DisposeVector. Changing it afterwards makes the /R written disagree with how U and O
		/// were hashed.
		/// </summary>
		private bool useEnhancedPasswordValidation;
		/// <summary>
		/// Passed to GetObjectEncryptionKey when deriving per-object keys in 128-bit mode; the
		/// 256-bit paths never use it.
		/// </summary>
		private byte[] keySalt = { 0x73, 0x41, 0x6C, 0x54 };
		/// <summary>
		/// CBC cipher shared by ComputeUserKey and ComputeOwnerKey; each reinitializes it before
		/// wrapping the file key.
		/// </summary>
		private AesCbcCipher aesTransform;
		/// <summary>
		/// 32-byte key used directly for every object in 256-bit mode, set by DisposeVector,
		/// RemoveMenu or HideFile.
		/// </summary>
		private byte[] fileEncryptionKey;
		/// <summary>
		/// OE, UE and Perms values (32, 32 and 16 bytes). They stay null unless the 256-bit branch
		/// of DisposeVector ran, and CleanConnection writes only the non-null ones.
		/// </summary>
		private byte[] oe;
		private byte[] ue;
		private byte[] perms;
		/// <summary>
		/// Streaming cipher created by BuildWindow and consumed by CloseComponent and DeployAction,
		/// so those two must not run before BuildWindow.
		/// </summary>
		private AesCipher aes;

		/// <summary>
		/// Creates an instance of PDFAesSecurityHandler
		/// </summary>
		public PDFAesSecurityHandler()
		{
			// Goes through the overriding setter below, so the default is checked like any other
			// value.
			KeySize = 128;

			aesTransform = new AesCbcCipher();
		}

		/// <summary>
		/// Allowed key size in bits, valid values are 128 and 256. Default value is 128 bits.
		/// </summary>
		public override int KeySize
		{
			get
			{
				return base.KeySize;
			}
			set
			{
				// Only the two AES key lengths pass; CleanConnection maps 256 to /V 5 and 128 to
				// /V 4.
				if (value != 128 && value != 256)
					throw new ArgumentOutOfRangeException("KeySize", 
						"Valid values for KeySize property are 128 and 256.");

				base.KeySize = value;
			}
		}

		/// <summary>
		/// Specifies whether the password hashes of 256-bit keys are strengthened with the
		/// enhanced hashing (revision 6) instead of a single hash (revision 5).
		/// </summary>
		public bool UseEnhancedPasswordValidation
		{
			get { return useEnhancedPasswordValidation; }
			set { useEnhancedPasswordValidation = value; }
		}

		/// <summary>
		/// Installs an already known file key for 256-bit encryption and creates the versionToken
		/// hasher that the encrypting methods use to derive IVs.
		/// </summary>
		internal void RemoveMenu(byte[] value)
		{
            fileEncryptionKey = value; 
            versionToken = new Md5Provider();
		}

        /// <summary>
        /// With 128-bit keys the work is left to the base class. With 256-bit keys the order below
        /// is fixed: ComputeOwnerKey hashes the userKey that ComputeUserKey produces, and
        /// ComputePerms encrypts with the new file key.
        /// </summary>
        internal override void DisposeVector(byte[] uniqueID)
        {
            if (KeySize == 128)
                base.DisposeVector(uniqueID);
            else
            {
                this.versionToken = new Md5Provider();

                fileEncryptionKey = new byte[32];
                FillRandom(fileEncryptionKey);

                ComputeUserKey(fileEncryptionKey);
                ComputeOwnerKey(fileEncryptionKey);
                ComputePerms(fileEncryptionKey);
            }
        }

        private static void FillRandom(byte[] buffer)
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(buffer);
        }

        /// <summary>
        /// Builds the 48-byte U entry and the 32-byte UE entry from the user password, treating a
        /// null password as empty.
        /// </summary>
        private void ComputeUserKey(byte[] fileEncryptionKey)
        {
            string u = UserPassword;
            if(u == null)
                u = "";

            string prepUser = SaslPrep.Prepare(u);

            byte[] up = System.Text.Encoding.UTF8.GetBytes(prepUser);

            // The password is SASLprep-normalized, UTF-8 encoded and cut to at most 127 bytes, so
            // a 200-byte password keeps its first 127.
            int upSize = up.Length > 127 ? 127 : up.Length;

            if (upSize < up.Length)
            {
                byte[] temp = new byte[upSize];
                Buffer.BlockCopy(up, 0, temp, 0, upSize);
                up = temp;
            }

            byte[] valPass = new byte[16]; // validation + keySalt
            // Bytes 0-7 are hashed with the password to form U's hash, and bytes 8-15 are hashed
            // to form the key that wraps the file key. All 16 bytes are stored in U after the
            // 32-byte hash.
            FillRandom(valPass);

            byte[] input = new byte[upSize + 8];

            Array.Copy(up, 0, input, 0, upSize);
            Array.Copy(valPass, 0, input, upSize, 8);

            Sha256Provider sha = new Sha256Provider();
            
            byte[] hash = sha.ComputeHash(input);

            // With enhanced validation the single SHA-256 result is replaced by ComputeStrongHash
            // over the password and that result, with no extra data for the user password.
            if(useEnhancedPasswordValidation)
                hash = ComputeStrongHash(up, hash, null);

            // U layout: hash at 0-31, first salt at 32-39, second salt at 40-47. This relies on
            // the hash being 32 bytes, and HideFile reads the second salt back from offset 40.
            userKey = new byte[48];

            Array.Copy(hash, 0, userKey, 0, hash.Length);
            Array.Copy(valPass, 0, userKey, hash.Length, valPass.Length);

            input = new byte[upSize + 8];

            Array.Copy(up, 0, input, 0, upSize);
            Array.Copy(valPass, 8, input, upSize, 8);

            // The second hash, over the password plus bytes 8-15 of valPass, becomes the key that
            // wraps the file key.
            hash = sha.ComputeHash(input);

            if (useEnhancedPasswordValidation)
                hash = ComputeStrongHash(up, hash, null);

            byte[] fkey = new byte[16];
            aesTransform.Initialize(true, fkey, hash);

            // The 32-byte file key is encrypted as two 16-byte AES blocks, called in order so
            // aesTransform's CBC chaining runs from the first block to the second.
            ue = new byte[32];
            aesTransform.TransformBlock(fileEncryptionKey, 0, ue, 0);
            aesTransform.TransformBlock(fileEncryptionKey, 16, ue, 16);
        }

		/// <summary>
		/// Same scheme as ComputeUserKey for the owner password, producing O and OE, except each
		/// hash input also ends with the full 48-byte userKey, so userKey must already be computed.
		/// </summary>
		private void ComputeOwnerKey(byte[] fileEncryptionKey)
        {
            string u = OwnerPassword;
            if(u == null)
                u = "";

            string prepOwner = SaslPrep.Prepare(u);

            byte[] up = System.Text.Encoding.UTF8.GetBytes(prepOwner);

            int upSize = up.Length > 127 ? 127 : up.Length;

            if (upSize < up.Length)
            {
                byte[] temp = new byte[upSize];
                Buffer.BlockCopy(up, 0, temp, 0, upSize);
                up = temp;
            }

            byte[] valPass = new byte[16]; // validation + keySalt
            FillRandom(valPass);

            // Input is password, 8 salt bytes and U; for a 10-byte password that is 10 + 8 + 48 =
            // 66 bytes.
            byte[] input = new byte[upSize + 8 + userKey.Length];

            Array.Copy(up, 0, input, 0, upSize);
            Array.Copy(valPass, 0, input, upSize, 8);
            Array.Copy(userKey, 0, input, upSize + 8, userKey.Length);

            Sha256Provider sha = new Sha256Provider();
            
            byte[] hash = sha.ComputeHash(input);

            if (useEnhancedPasswordValidation)
                hash = ComputeStrongHash(up, hash, userKey);

            ownerKey = new byte[48];

            Array.Copy(hash, 0, ownerKey, 0, hash.Length);
            Array.Copy(valPass, 0, ownerKey, hash.Length, valPass.Length);

            input = new byte[upSize + 8 + userKey.Length];

            Array.Copy(up, 0, input, 0, upSize);
            Array.Copy(valPass, 8, input, upSize, 8);
            Array.Copy(userKey, 0, input, upSize + 8, userKey.Length);

            hash = sha.ComputeHash(input);

            if (useEnhancedPasswordValidation)
                hash = ComputeStrongHash(up, hash, userKey);

            byte[] fkey = new byte[16];
            aesTransform.Initialize(true, fkey, hash);

            oe = new byte[32];
            aesTransform.TransformBlock(fileEncryptionKey, 0, oe, 0);
            aesTransform.TransformBlock(fileEncryptionKey, 16, oe, 16);
        }

        /// <summary>
        /// Builds the 16-byte Perms block from P and the EncryptMetadata flag and encrypts it as
        /// one AES block in ECB mode under the file key.
        /// </summary>
        private void ComputePerms(byte[] fileEncryptionKey)
        {
            byte[] permsb = new byte[16]; // last a random value
            // P is a 32-bit signed value (held unsigned), so bytes 4 to 7 come out 0xFF as the spec asks.
            long p = (int)OpenAspect;
            // Little-endian: if (int)OpenAspect is -3904 (0xFFFFF0C0), bytes 0-7 are C0 F0 FF FF
            // FF FF FF FF.
            for (int i = 0; i < 8; ++i)
                permsb[i] = (byte)((p >> (8 * i)) & 0xFF);

            // Byte 8 records EncryptMetadata as 'T' or 'F'; bytes 9-11 are fixed letters.
            permsb[8] = EncryptMetadata ? (byte)'T' : (byte)'F';
            permsb[9] = (byte)'a';
            permsb[10] = (byte)'d';
            permsb[11] = (byte)'b';

            DateTime dt = DateTime.Now;
            Random random = new Random((int)dt.Ticks + 2);
            // Bytes 12-15 are filled from a Random seeded with the current time.
            for (int i = 12; i < permsb.Length; ++i)
                permsb[i] = (byte)random.Next(256);

            perms = new byte[16];
            AesEcbCipher cipher = new AesEcbCipher();
            cipher.Initialize(true, fileEncryptionKey);
            cipher.TransformBlock(permsb, 0, perms, 0);
        }

		/// <summary>
		/// Encrypts a whole buffer in one call: builds a 16-byte seed from the GC heap size and the
		/// clock, hashes it with versionToken to get the IV, picks the key by KeySize and runs a
		/// fresh AesCipher to completion.
		/// </summary>
		internal override byte[] TestTextFile(byte[] buf, int objectNumber, int generationNumber)
        {
            // The abstract spec contains an implementation note saying that seeds for IVs must be random

            long freeMemory = System.GC.GetTotalMemory(false);
            DateTime timeNow = DateTime.Now;
            long tickNow = timeNow.Ticks + System.Environment.TickCount;
            byte[] seedSalt = new byte[16];

            // Bytes 0-7 take freeMemory shifted right by 7 down to 0 bits; for freeMemory 0x1234,
            // byte 7 is 0x34 and byte 6 is 0x1A.
            seedSalt[0] = (byte)((freeMemory >> 7) & 0xFF);
            seedSalt[1] = (byte)((freeMemory >> 6) & 0xFF);
            seedSalt[2] = (byte)((freeMemory >> 5) & 0xFF);
            seedSalt[3] = (byte)((freeMemory >> 4) & 0xFF);
            seedSalt[4] = (byte)((freeMemory >> 3) & 0xFF);
            seedSalt[5] = (byte)((freeMemory >> 2) & 0xFF);
            seedSalt[6] = (byte)((freeMemory >> 1) & 0xFF);
            seedSalt[7] = (byte)(freeMemory & 0xFF);

            // Bytes 8-15 do the same with the clock ticks plus Environment.TickCount.
            seedSalt[8] = (byte)((tickNow >> 7) & 0xFF);
            seedSalt[9] = (byte)((tickNow >> 6) & 0xFF);
            seedSalt[10] = (byte)((tickNow >> 5) & 0xFF);
            seedSalt[11] = (byte)((tickNow >> 4) & 0xFF);
            seedSalt[12] = (byte)((tickNow >> 3) & 0xFF);
            seedSalt[13] = (byte)((tickNow >> 2) & 0xFF);
            seedSalt[14] = (byte)((tickNow >> 1) & 0xFF);
            seedSalt[15] = (byte)(tickNow & 0xFF);

            // versionToken must already exist, created by DisposeVector or RemoveMenu for 256-bit
            // keys, or this call throws.
            seedSalt = versionToken.ComputeHash(seedSalt);

            // 128-bit: a per-object key from the object and generation numbers plus keySalt.
            // 256-bit: the single file key for every object.
            byte[] encryptionKey =
                (KeySize == 128) ?
                GetObjectEncryptionKey(objectNumber, generationNumber, this.keySalt) :
                 fileEncryptionKey;

            AesCipher encryptCipher =
                new AesCipher(true, encryptionKey, seedSalt);

            return encryptCipher.DoFinal(buf);
        }

        /// <summary>
        /// Decrypts a buffer whose first 16 bytes are the IV and whose rest is the ciphertext.
        /// Buffers of 16 bytes or fewer, and any failure in DoFinal, give null instead of an
        /// exception, so callers must check for null.
        /// </summary>
        internal override byte[] DisposeReference(byte[] buf, int objectNumber, int generationNumber)
        {
            byte[] decodedData = null;
            if (buf.Length > 16)
            {
                byte[] seedSalt = new byte[16];
                Array.Copy(buf, 0, seedSalt, 0, seedSalt.Length);
                byte[] input = new byte[buf.Length - seedSalt.Length];
                Array.Copy(buf, seedSalt.Length, input, 0, input.Length);

                byte[] encryptionKey =
                    (KeySize == 128) ?
                    GetObjectEncryptionKey(objectNumber, generationNumber, this.keySalt) :
                    this.fileEncryptionKey;

                AesCipher decryptCipher = new AesCipher(false, encryptionKey, seedSalt);

                try
                {
                    decodedData = decryptCipher.DoFinal(input);
                }
                catch
                {
                }
            }
            return decodedData;
        }

        /// <summary>
        /// Starts piecewise stream encryption: derives the IV and key as TestTextFile does and
        /// keeps the cipher in aes for CloseComponent and DeployAction.
        /// </summary>
        internal override void BuildWindow(int objectNumber, int generationNumber)
        {
            // The abstract spec contains an implementation note saying that seeds for IVs must be random

            long freeMemory = System.GC.GetTotalMemory(false);
            DateTime timeNow = DateTime.Now;
            long tickNow = timeNow.Ticks + System.Environment.TickCount;
            byte[] seedSalt = new byte[16];

            seedSalt[0] = (byte)((freeMemory >> 7) & 0xFF);
            seedSalt[1] = (byte)((freeMemory >> 6) & 0xFF);
            seedSalt[2] = (byte)((freeMemory >> 5) & 0xFF);
            seedSalt[3] = (byte)((freeMemory >> 4) & 0xFF);
            seedSalt[4] = (byte)((freeMemory >> 3) & 0xFF);
            seedSalt[5] = (byte)((freeMemory >> 2) & 0xFF);
            seedSalt[6] = (byte)((freeMemory >> 1) & 0xFF);
            seedSalt[7] = (byte)(freeMemory & 0xFF);

            seedSalt[8] = (byte)((tickNow >> 7) & 0xFF);
            seedSalt[9] = (byte)((tickNow >> 6) & 0xFF);
            seedSalt[10] = (byte)((tickNow >> 5) & 0xFF);
            seedSalt[11] = (byte)((tickNow >> 4) & 0xFF);
            seedSalt[12] = (byte)((tickNow >> 3) & 0xFF);
            seedSalt[13] = (byte)((tickNow >> 2) & 0xFF);
            seedSalt[14] = (byte)((tickNow >> 1) & 0xFF);
            seedSalt[15] = (byte)(tickNow & 0xFF);

            seedSalt = versionToken.ComputeHash(seedSalt);

            byte[] encryptionKey =
                (KeySize == 128) ?
                GetObjectEncryptionKey(objectNumber, generationNumber, this.keySalt) :
                fileEncryptionKey;

            aes = new AesCipher(true, encryptionKey, seedSalt);
        }

        /// <summary>
        /// Feeds one chunk through the cipher opened by BuildWindow; a null result from Update
        /// writes nothing.
        /// </summary>
        internal override void CloseComponent(byte[] buf, int offset, int count, System.IO.Stream output)
        {
            byte[] encodedData = aes.Update(buf, offset, count);

            if (encodedData != null)
            {
                output.Write(encodedData, 0, encodedData.Length);
            }
        }

        internal override void DeployAction(System.IO.Stream output)
        {
            // Writes whatever the cipher still yields at the end; call once after the last
            // CloseComponent.
            byte[] encodedData = aes.DoFinal();

            if (encodedData != null)
            {
                output.Write(encodedData, 0, encodedData.Length);
            }
        }

        /// <summary>
        /// Encrypts a whole input stream to output with a local cipher, so the aes field used by
        /// BuildWindow is left alone.
        /// </summary>
        internal override void EnableFunction(System.IO.Stream input, System.IO.Stream output, int objectNumber, int generationNumber)
        {
            // The abstract spec contains an implementation note saying that seeds for IVs must be random

            long freeMemory = System.GC.GetTotalMemory(false);
            DateTime timeNow = DateTime.Now;
            long tickNow = timeNow.Ticks + System.Environment.TickCount;
            byte[] seedSalt = new byte[16];

            seedSalt[0] = (byte)((freeMemory >> 7) & 0xFF);
            seedSalt[1] = (byte)((freeMemory >> 6) & 0xFF);
            seedSalt[2] = (byte)((freeMemory >> 5) & 0xFF);
            seedSalt[3] = (byte)((freeMemory >> 4) & 0xFF);
            seedSalt[4] = (byte)((freeMemory >> 3) & 0xFF);
            seedSalt[5] = (byte)((freeMemory >> 2) & 0xFF);
            seedSalt[6] = (byte)((freeMemory >> 1) & 0xFF);
            seedSalt[7] = (byte)(freeMemory & 0xFF);

            seedSalt[8] = (byte)((tickNow >> 7) & 0xFF);
            seedSalt[9] = (byte)((tickNow >> 6) & 0xFF);
            seedSalt[10] = (byte)((tickNow >> 5) & 0xFF);
            seedSalt[11] = (byte)((tickNow >> 4) & 0xFF);
            seedSalt[12] = (byte)((tickNow >> 3) & 0xFF);
            seedSalt[13] = (byte)((tickNow >> 2) & 0xFF);
            seedSalt[14] = (byte)((tickNow >> 1) & 0xFF);
            seedSalt[15] = (byte)(tickNow & 0xFF);

            seedSalt = versionToken.ComputeHash(seedSalt);

            byte[] encryptionKey =
                (KeySize == 128) ?
                GetObjectEncryptionKey(objectNumber, generationNumber, keySalt) :
                fileEncryptionKey;

            AesCipher aes = new AesCipher(true, encryptionKey, seedSalt);
            byte[] chunk = new byte[1024];

            int count;

            // The loop repeats while each read fills the 1024-byte chunk; the first read returning
            // fewer bytes, including 0, ends it.
            do
            {
                count = input.Read(chunk, 0, chunk.Length);

                if (count > 0)
                {
                    byte[] streamData = aes.Update(chunk, 0, count);

                    if (streamData != null)
                    {
                        output.Write(streamData, 0, streamData.Length);
                    }
                }
            }
            while (count >= chunk.Length);

            // DoFinal emits what the cipher still holds after the last Update.
            byte[] data = aes.DoFinal();

            if (data != null)
            {
                output.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Encrypts the stream into a new PDFBlockStream through EnableFunction.
        /// </summary>
        internal override Stream TestTextFile(System.IO.Stream input, int objectNumber, int generationNumber)
        {
            PDFBlockStream pdfOutput = new PDFBlockStream();
            EnableFunction(input, pdfOutput, objectNumber, generationNumber);
            return pdfOutput;
        }

        /// <summary>
        /// Reads from position 0, so the input must support Length and Position. The first 16 bytes
        /// are the IV and the rest is decrypted in 1024-byte chunks; inputs of 16 bytes or fewer
        /// give an empty stream.
        /// </summary>
        internal override Stream DisposeReference(Stream input, int objectNumber, int generationNumber)
        {
            PDFBlockStream pdfOutput = new PDFBlockStream();

            if (input.Length > 16)
            {
                input.Position = 0;

                byte[] seedSalt = new byte[16];
                int numRead = input.Read(seedSalt, 0, seedSalt.Length);

                byte[] encryptionKey =
                    (KeySize == 128) ?
                    GetObjectEncryptionKey(objectNumber, generationNumber, this.keySalt) :
                    this.fileEncryptionKey;

                AesCipher decryptCipher = new AesCipher(false, encryptionKey, seedSalt);
                byte[] chunk = new byte[1024];
                int count;

                do
                {
                    count = input.Read(chunk, 0, chunk.Length);

                    if (count > 0)
                    {
                        byte[] decodedData = decryptCipher.Update(chunk, 0, count);

                        if (decodedData != null)
                        {
                            pdfOutput.Write(decodedData, 0, decodedData.Length);
                        }
                    }
                }
                while (count >= chunk.Length);

                byte[] temp = decryptCipher.DoFinal();

                if (temp != null)
                {
                    pdfOutput.Write(temp, 0, temp.Length);
                }
            }
            return pdfOutput;
        }

        /// <summary>
        /// Recovers the file key from a password. It rebuilds the wrapping key from the password
        /// and the salt stored at offset 40 of U (user) or O (owner), then decrypts UE or OE;
        /// isUserPassword picks the password and which values are used.
        /// </summary>
        internal void HideFile(bool isUserPassword, byte[] key, byte[] userEncryptedKey, byte[] ownerValue, byte[] ownerEncryptedKey, byte[] perms)
        {
            byte[] tempSalt = new byte[8];
            byte[] tempPerms = new byte[16];

            byte[] temp = null;
            byte[] encryptedKey = null;

            string pass = isUserPassword ? UserPassword : OwnerPassword;
            if(pass == null)
                pass = "";

            string prepPass = SaslPrep.Prepare(pass);

            byte[] passwd = System.Text.Encoding.UTF8.GetBytes(prepPass);
            
            int passLength = passwd.Length > 127 ? 127 : passwd.Length;

            // U values longer than 48 bytes are cut to 48, so the owner hash input always carries
            // exactly 48 bytes of U. key and ownerValue must hold at least 48 bytes.
            if (key.Length > 48)
            {
                byte[] temp2 = new byte[48];
                Buffer.BlockCopy(key, 0, temp2, 0, 48);
                key = temp2;
            }

            if (passLength < passwd.Length)
            {
                byte[] temp2 = new byte[passLength];
                Buffer.BlockCopy(passwd, 0, temp2, 0, passLength);
                passwd = temp2;
            }

            if (isUserPassword)
            {
                encryptedKey = userEncryptedKey;

                // Offset 40 is where ComputeUserKey stored the salt for the wrapping key; the salt
                // at 32-39 is not read here.
                Array.Copy(key, 40, tempSalt, 0, 8);

                temp = new byte[passLength + 8];

                Array.Copy(passwd, 0, temp, 0, passLength);
                Array.Copy(tempSalt, 0, temp, passLength, 8);
            }
            else
            {
                encryptedKey = ownerEncryptedKey;

                Array.Copy(ownerValue, 40, tempSalt, 0, 8);

                // Owner input is password, salt from O, then U, as in ComputeOwnerKey.
                temp = new byte[passLength + 8 + 48];

                Array.Copy(passwd, 0, temp, 0, passLength);
                Array.Copy(tempSalt, 0, temp, passLength, 8);
                Array.Copy(key, 0, temp, passLength + 8, 48);
            }

            Sha256Provider sha = new Sha256Provider();
            
            temp = sha.ComputeHash(temp);

            // ComputeStrongHash runs only for revision 6, matching CleanConnection writing /R 6
            // when enhanced validation is on.
            if (EnablePciture == 6)
			{ 
				if (isUserPassword) 
				{ 
					temp = ComputeStrongHash(passwd, temp, null); 
				} 
				else 
				{ 
					temp = ComputeStrongHash(passwd, temp, key); 
				} 
			} 


            byte[] tempHash = new byte[16];
            AesCbcCipher aes = new AesCbcCipher();
            aes.Initialize(false, tempHash, temp);
            fileEncryptionKey = new byte[32];
            // UE or OE holds two 16-byte blocks, which decrypt back to the 32-byte file key.
            aes.TransformBlock(encryptedKey, 0, fileEncryptionKey, 0);
            aes.TransformBlock(encryptedKey, 16, fileEncryptionKey, 16);

            // Perms is decrypted as one ECB block with the recovered file key.
            AesEcbCipher decryptCipher = new AesEcbCipher();
            decryptCipher.Initialize(false, fileEncryptionKey);
            decryptCipher.TransformBlock(perms, 0, tempPerms, 0);
        }

		/// <summary>
		/// Builds the encryption dictionary: the base entries, then OE/UE/Perms if present, then /V
		/// and /R. 256 bits give /V 5, /R 5 or 6 and /AESV3; 128 bits give /V 4, /R 4 and /AESV2. A
		/// single /StdCF crypt filter serves both streams and strings.
		/// </summary>
		internal override PDFCosDictionaryContainer CleanConnection()
        {
            int revision, version;
            string cfm;

            if (KeySize == 256)
            {
                version = 5;
                revision = useEnhancedPasswordValidation ? 6 : 5;
                cfm = "/AESV3";
            }
            else
            {
                version = 4;
                revision = 4;
                cfm = "/AESV2";
            }

            PDFCosDictionaryContainer encryption = base.CleanConnection();

            if (oe != null)
                encryption["/OE"] = new PDFCosString(oe);

            if (ue != null)
                encryption["/UE"] = new PDFCosString(ue);

            if (perms != null)
                encryption["/Perms"] = new PDFCosString(perms);

            encryption["/V"] = new PDFCosNumber(version);
            encryption["/R"] = new PDFCosNumber(revision);

            encryption["/StmF"] = new PDFCosName("/StdCF");
            encryption["/StrF"] = new PDFCosName("/StdCF");

            PDFCosDictionary stdCF = new PDFCosDictionary();

            stdCF["/CFM"] = new PDFCosName(cfm);
            stdCF["/AuthEvent"] = new PDFCosName("/DocOpen");
            // /Length is KeySize in bits, 128 or 256.
            stdCF["/Length"] = new PDFCosNumber(KeySize);

            PDFCosDictionary cf = new PDFCosDictionary();

            cf["/StdCF"] = stdCF;

            encryption["/CF"] = cf;

            // The entry is written only when metadata stays unencrypted.
            if (!EncryptMetadata)
                encryption["/EncryptMetadata"] = new PDFCosBoolean(false);

            return encryption;
        }
	}
}
