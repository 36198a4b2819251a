/*
 * Builds and checks the standard password-security values for a PDF file, and encrypts or decrypts
 * object data with RC4 or AES under per-object keys. The public properties collect the passwords,
 * the algorithm, the key size and the permission flags. Initialize then pads the passwords and
 * derives, in that order, the /O value, the file key in m_UserKey and the /U value, and finally
 * sets KeyLength. CheckUserPassword and CheckOwnerPassword rerun that derivation against imported
 * /U and /O entries. encryptData and decryptData derive each object's key through ComputeRIV, and
 * GetEncryptionDictionary writes the entries that describe the encryption. All RC4 work shares the
 * m_ARCFour state, so each keystream call must follow its own key schedule.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using EvmeLix.Objects;
using EvmeLix.Security.Cryptography;

namespace EvmeLix.Security {
    internal class EncryptionDictionary
    {
        private bool m_EncryptMetadata;
        private PdfEncryptionAlgorithm m_Algorithm;
        private byte[] m_UserPassword;
        private byte[] m_OwnerPassword;
        private PdfEncryptionKeySize m_KeySize;
        private bool m_AllowPrint;
        private bool m_FullQualityPrint;
        private bool m_AllowModifyDocument;
        private bool m_AllowInteractiveEdit;
        private bool m_AllowFormsFill;
        private bool m_AllowAssembleDocument;
        private bool m_AllowExtractContent;
        private bool m_AllowAccessibilityExtractContent;

        /// <summary>
        /// Serializes decryptData, because each call rewrites the shared m_ARCFour and m_MD5 state.
        /// </summary>
        private object lockReadDecryption = new object();

        /// <summary>
        /// File key derived from the user password: 16 bytes for 128-bit keys and 5 for 40-bit
        /// keys; ComputeRIV hashes it with object numbers.
        /// </summary>
        private byte[] m_UserKey;
        /// <summary>
        /// Length of each per-object key. It is the file key plus five object bytes, capped at 16,
        /// so a 5-byte key gives 10.
        /// </summary>
        private int KeyLength;
        private MD5CryptoServiceProvider m_MD5;

        /// <summary>
        /// The defaults grant every permission and select 128-bit RC4 with metadata encrypted. Both
        /// passwords stay null, so each pads to the m_CPE table alone.
        /// </summary>
        public EncryptionDictionary(){
            m_AllowPrint=true;
            m_FullQualityPrint=true;
            m_AllowModifyDocument=true;
            m_AllowInteractiveEdit=true;
            m_AllowFormsFill=true;
            m_AllowAssembleDocument=true;
            m_AllowExtractContent=true;
            m_AllowAccessibilityExtractContent=true;
            m_UserPassword=null;
            m_OwnerPassword=null;
            m_KeySize= PdfEncryptionKeySize.Use128BitKey;
            m_Algorithm= PdfEncryptionAlgorithm.RC4;
            m_EncryptMetadata=true;
        }

        public bool EncryptMetadata{
            get{
                return m_EncryptMetadata;
            }
            set{
                m_EncryptMetadata=value;
            }
        }

        public PdfEncryptionAlgorithm EncryptionAlgorithm{
            get{
                return m_Algorithm;
            }
            // Choosing AES forces a 128-bit key, and KeySize ignores changes while AES stays
            // selected. A size set before switching to AES is therefore overwritten.
            set{
                m_Algorithm=value;
                if(m_Algorithm== PdfEncryptionAlgorithm.AES){
                    m_KeySize= PdfEncryptionKeySize.Use128BitKey;
                }
            }
        }

        public byte[] UserPassword{
            get{
                return m_UserPassword;
            }
            set{
                m_UserPassword=value;
            }
        }

        public byte[] OwnerPassword{
            get{
                return m_OwnerPassword;
            }
            set{
                m_OwnerPassword=value;
            }
        }

        public PdfEncryptionKeySize KeySize{
            get{
                return m_KeySize;
            }
            set{
                if(m_Algorithm!= PdfEncryptionAlgorithm.AES){
                    m_KeySize=value;
                }
            }
        }

        public bool AllowPrint{
            get{
                return m_AllowPrint;
            }
            set{
                m_AllowPrint=value;
            }
        }

        public bool FullQualityPrint{
            get{
                return m_FullQualityPrint;
            }
            set{
                m_FullQualityPrint=value;
            }
        }

        public bool AllowModifyDocument{
            get{
                return m_AllowModifyDocument;
            }
            set{
                m_AllowModifyDocument=value;
            }
        }

        public bool AllowInteractiveEdit{
            get{
                return m_AllowInteractiveEdit;
            }
            set{
                m_AllowInteractiveEdit=value;
            }
        }

        public bool AllowFormsFill{
            get{
                return m_AllowFormsFill;
            }
            set{
                m_AllowFormsFill=value;
            }
        }

        public bool AllowAssembleDocument{
            get{
                return m_AllowAssembleDocument;
            }
            set{
                m_AllowAssembleDocument=value;
            }
        }

        public bool AllowExtractContent{
            get{
                return m_AllowExtractContent;
            }
            set{
                m_AllowExtractContent=value;
            }
        }

        public bool AllowAccessibilityExtractContent{
            get{
                return m_AllowAccessibilityExtractContent;
            }
            set{
                m_AllowAccessibilityExtractContent=value;
            }
        }

        /// <summary>
        /// Zero means no permissions were imported, and Permissions then builds the value from the
        /// Allow flags; an imported value of zero is treated the same way.
        /// </summary>
        private long m_ImportedPermissions=0;
        internal long ImportedPermissions{
            get{
                return m_ImportedPermissions;
            }
            set{
                m_ImportedPermissions=value;
            }
        }

        /// <summary>
        /// -1 means no revision was imported. Only the value 3 changes key derivation: it makes a
        /// 40-bit key take the 50-round hashing and 20-pass RC4 paths of 128-bit keys.
        /// </summary>
        private int m_ImportedRevision=-1;
        internal int ImportedRevision{
            get{
                return m_ImportedRevision;
            }
            set{
                m_ImportedRevision=value;
            }
        }

        /// <summary>
        /// Starts from a base holding the bits that no flag sets and adds one bit per allowed
        /// operation; high-quality printing counts only when printing is allowed. With every flag
        /// true the sum is 0xfffff0c0 + 0xf3c = 0xfffffffc; with none it stays 0xfffff0c0.
        /// </summary>
        internal long Permissions{
            get{
                if(m_ImportedPermissions==0){
                    long perms=unchecked((long)0xfffff0c0);
                    if(m_AllowPrint){
                        perms+=(long)0x00000004;
                        if(m_FullQualityPrint){
                            perms+=(long)0x00000800;
                        }
                    }
                    if(m_AllowModifyDocument){
                        perms+=(long)0x00000008;
                    }
                    if(m_AllowExtractContent){
                        perms+=(long)0x00000010;
                    }
                    if(m_AllowInteractiveEdit){
                        perms+=(long)0x00000020;
                    }
                    if(m_AllowFormsFill){
                        perms+=(long)0x00000100;
                    }
                    if(m_AllowAccessibilityExtractContent){
                        perms+=(long)0x00000200;
                    }
                    if(m_AllowAssembleDocument){
                        perms+=(long)0x00000400;
                    }
                    return perms;
                }
                else{
                    return m_ImportedPermissions;
                }
            }
        }

        private byte[] m_DocumentID;
        internal byte[] DocumentID{
            get{
                return m_DocumentID;
            }
            set{
                m_DocumentID=value;
            }
        }

        /// <summary>
        /// Returns the 32-byte /U value m_UserValue, not the file key in m_UserKey.
        /// </summary>
        internal byte[] UserKey{
            get{
                return m_UserValue;
            }
        }

        internal void Initialize(byte[] ownerEntry){
            m_MD5 = new MD5CryptoServiceProvider();
            // RC4 with metadata left clear is written as V4/R4 with a 128-bit key.
            if(m_Algorithm== PdfEncryptionAlgorithm.RC4 && !m_EncryptMetadata){
                m_KeySize= PdfEncryptionKeySize.Use128BitKey;
            }
            // Each step reads what the previous one wrote: the /O value in m_OwnerKey is hashed
            // into the file key, and the file key encrypts the /U value, so this order must stay.
            Setup_User_Password_Encryption();
            this.SetupOwnerPasswordEncryptionKey(ownerEntry);
            //This function create the User Key.
            Setup_UserKey_Encryption();
            Setup_UserKey_Based_On_Permissions();
            // KeyLength must be set before any encryptData or decryptData call, since ComputeRIV
            // copies that many digest bytes.
            if(m_KeySize== PdfEncryptionKeySize.Use128BitKey){
                KeyLength=16;
            }
            else{
                KeyLength=10;
            }
        }

        /// <summary>
        /// Both passwords, padded or cut to exactly 32 bytes.
        /// </summary>
        private byte[] m_UPE=new byte[32];
        private byte[] m_OPE=new byte[32];
        /// <summary>
        /// The /O value, 32 bytes.
        /// </summary>
        private byte[] m_OwnerKey=new byte[32];
        private byte[] m_UserValue=new byte[32];
        /// <summary>
        /// RC4 permutation shared by every EncryptARC4 call.
        /// </summary>
        private byte[] m_ARCFour=new byte[256];
        private byte[] sAIDStr=new byte[]{115, 65, 108, 84};
        /// <summary>
        /// 32-byte fill appended to short passwords and used alone when no user password is set.
        /// </summary>
        private byte[] m_CPE=new byte[]{
                                                                     40, 191, 78, 94, 78, 117, 138, 65, 100, 0, 78, 86, 255, 250, 1, 8, 46, 46, 0, 182, 208, 104, 62,
                                                                     128, 47, 12, 169, 254, 100, 83, 105, 122
                                                                 };

        /// <summary>
        /// A 3-byte password keeps those bytes and takes the first 29 bytes of m_CPE, while a
        /// password over 32 bytes is cut to 32. A null or empty owner password reuses the padded
        /// user password.
        /// </summary>
        private void Setup_User_Password_Encryption(){
            if(m_UserPassword==null){
                Array.Copy(m_CPE,0,m_UPE,0,32);
            }
            else{
                Array.Copy(m_UserPassword,0,m_UPE,0,Math.Min(m_UserPassword.Length,32));
                if(m_UserPassword.Length<32){
                    Array.Copy(m_CPE,0,m_UPE,m_UserPassword.Length,32-m_UserPassword.Length);
                }
            }
            if(m_OwnerPassword==null || m_OwnerPassword.Length==0){
                Array.Copy(m_UPE,0,m_OPE,0,32);
            }
            else{
                Array.Copy(m_OwnerPassword,0,m_OPE,0,Math.Min(m_OwnerPassword.Length,32));
                if(m_OwnerPassword.Length<32){
                    Array.Copy(m_CPE,0,m_OPE,m_OwnerPassword.Length,32-m_OwnerPassword.Length);
                }
            }
        }

        /// <summary>
        /// The file key is the MD5 of the padded user password, the /O value, the four permission
        /// bytes low byte first, the document ID when present, and four 0xFF bytes when metadata
        /// stays clear. For permissions 0xfffffffc the permission bytes are FC FF FF FF.
        /// </summary>
        private void Setup_UserKey_Encryption(){
            m_UserKey=new byte[ m_KeySize== PdfEncryptionKeySize.Use128BitKey?16:5];
            MemoryStream hashtemp=new MemoryStream();
            hashtemp.Write(m_UPE,0,m_UPE.Length);
            hashtemp.Write(m_OwnerKey,0,m_OwnerKey.Length);
            long perms=this.Permissions;
            byte[] permArray=new byte[]{
                                                       (byte)perms,
                                                       (byte)(perms>>8),
                                                       (byte)(perms>>16),
                                                       (byte)(perms>>24)
                                                   };
            hashtemp.Write(permArray,0,permArray.Length);
            if(m_DocumentID!=null){
                hashtemp.Write(m_DocumentID,0,m_DocumentID.Length);
            }
            if(!m_EncryptMetadata){
                hashtemp.WriteByte(255);
                hashtemp.WriteByte(255);
                hashtemp.WriteByte(255);
                hashtemp.WriteByte(255);
            }
            byte[] digest = m_MD5.ComputeHash(hashtemp.ToArray());
            Array.Copy(digest,0,m_UserKey,0,m_UserKey.Length);
            // 128-bit keys, or imported revision 3, rehash the key 50 more times, each time over
            // only the kept 16 or 5 bytes.
            if(m_KeySize== PdfEncryptionKeySize.Use128BitKey || ImportedRevision==3){
                for(int i=0;i<50;i++){
                    digest = m_MD5.ComputeHash(m_UserKey);
                    Array.Copy(digest,0,m_UserKey,0,m_UserKey.Length);
                }
            }
            else{
                Array.Copy(digest,0,m_UserKey,0,m_UserKey.Length);
            }
        }

        /// <summary>
        /// With no imported entry, the owner-password hash (rehashed 50 times on the 128-bit path)
        /// keys RC4 over the padded user password. The 128-bit path then runs 19 more passes, each
        /// keyed by the hash bytes XOR the pass number 1 to 19. An imported entry is copied as is
        /// and must hold at least 32 bytes.
        /// </summary>
        private void SetupOwnerPasswordEncryptionKey(byte[] ownerEntry) {
            if (ownerEntry == null) {
                byte[] temp = this.m_MD5.ComputeHash(this.m_OPE);
                if (this.m_KeySize== PdfEncryptionKeySize.Use128BitKey || this.ImportedRevision==3) {
                    for (int i = 0; i < 50; i++) {
                        temp = m_MD5.ComputeHash(temp);
                    }
                }
                byte[] key = new byte[this.m_KeySize == PdfEncryptionKeySize.Use128BitKey ? 16 : 5];
                Array.Copy(temp, 0, key, 0, key.Length);
                // The key schedule must come before each keystream call, since the four-argument
                // EncryptARC4 restarts its indices at zero.
                this.EncryptARC4(key, 0, key.Length);
                this.EncryptARC4(this.m_UPE,0,this.m_OwnerKey.Length,this.m_OwnerKey);
                if (this.m_KeySize== PdfEncryptionKeySize.Use128BitKey || this.ImportedRevision==3) {
                    for (int i = 1; i < 20; i++) {
                        for (int j = 0; j < key.Length; j++) {
                            key[j] = (byte)(temp[j] ^ i);
                        }
                        this.EncryptARC4(key, 0, key.Length);
                        this.EncryptARC4(this.m_OwnerKey, 0, this.m_OwnerKey.Length, this.m_OwnerKey);
                    }
                }
            }
            else {
                Array.Copy(ownerEntry,0,this.m_OwnerKey,0,this.m_OwnerKey.Length);
            }
        }

        /// <summary>
        /// Builds the /U value. The 128-bit path hashes m_CPE with the document ID, encrypts the
        /// 16-byte digest under the file key, then runs 19 more passes keyed by the file key XOR 1
        /// to 19. Bytes 16 to 31 get random filler, which CheckUserPassword does not compare.
        /// Otherwise /U is RC4 of the 32-byte m_CPE under the file key.
        /// </summary>
        private void Setup_UserKey_Based_On_Permissions(){
            if(m_KeySize== PdfEncryptionKeySize.Use128BitKey || ImportedRevision==3){
                MemoryStream final = new MemoryStream();
                final.Write(m_CPE,0,m_CPE.Length);
                if(m_DocumentID!=null){
                    final.Write(m_DocumentID,0,m_DocumentID.Length);
                }
                byte[] digest=m_MD5.ComputeHash(final.ToArray());
                Array.Copy(digest,0,m_UserValue,0,16);
                this.EncryptARC4(this.m_UserKey,0,this.m_UserKey.Length);
                this.EncryptARC4(this.m_UserValue, 0, this.m_UserValue.Length, this.m_UserValue);
                for(int i=1;i<20;i++){
                    for(int j=0;j<this.m_UserKey.Length;j++){
                        // digest is reused as the key buffer; only its first m_UserKey.Length
                        // bytes are written and used.
                        digest[j]=(byte)(this.m_UserKey[j]^i);
                    }
                    this.EncryptARC4(digest,0,this.m_UserKey.Length);
                    this.EncryptARC4(this.m_UserValue, 0, 16, this.m_UserValue);
                }
                Random rnd=new Random();
                for(int i=16;i<32;i++){
                    this.m_UserValue[i]=(byte)(rnd.Next(256));
                }
            }
            else{
                this.EncryptARC4(this.m_UserKey,0,this.m_UserKey.Length);
                this.EncryptARC4(m_CPE,0,m_CPE.Length,m_UserValue);
            }
        }

        /// <summary>
        /// Per-object key: the MD5 of the file key, the low three bytes of the object number and
        /// the low two bytes of the generation, plus the four sAIDStr bytes for AES. Object 12,
        /// generation 0 adds bytes 0C 00 00 00 00; with a 5-byte file key the result is the first
        /// 10 digest bytes.
        /// </summary>
        private byte[] ComputeRIV(int objectNumber,int generation){
            byte[] ext=new byte[]{
                                              (byte)objectNumber,
                                              (byte)(objectNumber>>8),
                                              (byte)(objectNumber>>16),
                                              (byte)generation,
                                              (byte)(generation>>8)
                                          };
            MemoryStream hashtemp=new MemoryStream();
            hashtemp.Write(this.m_UserKey, 0, this.m_UserKey.Length);
            hashtemp.Write(ext,0,ext.Length);
            if(this.m_Algorithm== PdfEncryptionAlgorithm.AES){
                hashtemp.Write(sAIDStr,0,sAIDStr.Length);
            }
            byte[] digest=this.m_MD5.ComputeHash(hashtemp.ToArray());
            byte[] finalKey=new byte[KeyLength];
            Array.Copy(digest,0,finalKey,0,KeyLength);
            return finalKey;
        }

        /// <summary>
        /// RC4 key schedule: resets m_ARCFour to the identity and mixes in key bytes starting at
        /// off, cycling through length of them. length must be positive.
        /// </summary>
        private void EncryptARC4(byte[] data,int off,int length){
            int index1=0;
            int index2=0;
            for(int k=0;k<256;k++){
                this.m_ARCFour[k]=(byte)k;
            }
            byte temp;
            for(int k=0;k<256;k++){
                index2=(data[index1+off]&0xff)+this.m_ARCFour[k]+index2&0xff;
                temp=this.m_ARCFour[k];
                this.m_ARCFour[k]=this.m_ARCFour[index2];
                this.m_ARCFour[index2]=temp;
                index1=(index1+1)%length;
            }
        }

        /// <summary>
        /// RC4 keystream: XORs length bytes of data from off into buf starting at index 0, using
        /// and advancing m_ARCFour. Each byte is read before its slot is written, so buf may be
        /// data for in-place work.
        /// </summary>
        private void EncryptARC4(byte[] data,int off,int length,byte[] buf){
            length+=off;
            int x=0;
            int y=0;
            byte t;
            for (int k = off; k < length; k++) {
                x = (x + 1) & 0xff;
                y = (this.m_ARCFour[x] + y) & 0xff;
                t = this.m_ARCFour[x];
                this.m_ARCFour[x] = this.m_ARCFour[y];
                this.m_ARCFour[y] = t;
                buf[k - off] = (byte)(data[k] ^ this.m_ARCFour[(this.m_ARCFour[x] + this.m_ARCFour[y]) & 0xff]);
            }
        }

        /// <summary>
        /// Reruns Initialize with the imported /O and compares /U: 16 bytes on the 128-bit or
        /// revision-3 path, whose tail is random, otherwise all 32. userEntry must hold that many
        /// bytes. DocumentID, ImportedPermissions and UserPassword must be set first.
        /// </summary>
        internal bool CheckUserPassword(byte[] userEntry, byte[] ownerEntry) {
            this.Initialize(ownerEntry);
            bool authorized = true;
            for (int j = m_KeySize== PdfEncryptionKeySize.Use128BitKey || ImportedRevision==3?16:32, i = 0; i < j; ++i) {
                if (userEntry[i] != this.m_UserValue[i]) {
                    authorized = false;
                    break;
                }
            }
            return authorized;
        }

        /// <summary>
        /// Derives the RC4 key from the owner password as creation does, then undoes the /O
        /// encryption. Passes run from 19 down to 0 because RC4 is its own inverse and the last
        /// pass applied must be removed first. The result is the padded user password; it is stored
        /// in UserPassword and checked as a user password, so it stays there afterward.
        /// </summary>
        internal bool CheckOwnerPassword(byte[] userEntry, byte[] ownerEntry) {
            /*Reinitialize*/
            this.m_MD5 = new MD5CryptoServiceProvider();
            Setup_User_Password_Encryption();
            byte[] tempKey = m_MD5.ComputeHash(this.m_OPE);
            int j;
            if (this.m_KeySize==PdfEncryptionKeySize.Use128BitKey || this.ImportedRevision==3) {
                for (j = 0; j < 50; ++j)
                {
                    tempKey = this.m_MD5.ComputeHash(tempKey);
                }
            }
            byte[] tempKey2=new byte[this.m_KeySize== PdfEncryptionKeySize.Use128BitKey?16:5];
            Array.Copy(tempKey,0,tempKey2,0,tempKey2.Length);
            byte[] ovc=new byte[32];
            if(m_KeySize== PdfEncryptionKeySize.Use128BitKey || ImportedRevision==3){
                Array.Copy(ownerEntry,0,ovc,0,ovc.Length);
                for(int i=19;i>=0;i--){
                    for(j=0;j<tempKey2.Length;j++){
                        tempKey2[j]=(byte)(tempKey[j]^i);
                    }
                    this.EncryptARC4(tempKey2,0,tempKey2.Length);
                    this.EncryptARC4(ovc,0,ovc.Length,ovc);
                }
            }
            else{
                this.EncryptARC4(tempKey2,0,tempKey2.Length);
                // ownerEntry must hold at most 32 bytes here, since it is written into the 32-byte
                // ovc.
                this.EncryptARC4(ownerEntry,0,ownerEntry.Length,ovc);
            }
            this.m_UserPassword=ovc;
            return this.CheckUserPassword(userEntry, ownerEntry);
        }
        /// <summary>
        /// RC4 output has the same length as the input. AES draws a new random 16-byte IV on every
        /// call. Any other algorithm returns null.
        /// </summary>
        internal byte[] encryptData(byte[] objKey, int objNumber, int objGen)
        {
            byte[] newData = null;
            if( this.m_Algorithm==  PdfEncryptionAlgorithm.RC4){
                byte[] finalKey=this.ComputeRIV(objNumber,objGen);
                this.EncryptARC4(finalKey,0,finalKey.Length);
                newData=new byte[objKey.Length];
                this.EncryptARC4(objKey,0,objKey.Length,newData);
            }
            else if(m_Algorithm== PdfEncryptionAlgorithm.AES){
                byte[] iv=new byte[16];
                using(RandomNumberGenerator rng=RandomNumberGenerator.Create()){
                    rng.GetBytes(iv);
                }
                byte[] finalKey=this.ComputeRIV(objNumber,objGen);
                AesCipher aes=new AesCipher(true,finalKey,iv);
                newData=aes.Process(objKey);
            }
            return newData;
        }

        /// <summary>
        /// AES input must be longer than 16 bytes: the first 16 are the IV and the rest is
        /// ciphertext. Shorter input, or any exception from Process, yields null.
        /// </summary>
        internal byte[] decryptData(byte[] objKey, int objNumber, int objGen)
        {
            byte[] newData = null;
            lock(lockReadDecryption) {
                if( this.m_Algorithm==  PdfEncryptionAlgorithm.RC4){
                    byte[] finalKey=this.ComputeRIV(objNumber,objGen);
                    this.EncryptARC4(finalKey,0,finalKey.Length);
                    newData=new byte[objKey.Length];
                    this.EncryptARC4(objKey,0,objKey.Length,newData);
                }
                else if(m_Algorithm== PdfEncryptionAlgorithm.AES && objKey.Length>16){
                    byte[] iv=new byte[16];
                    Array.Copy(objKey,0,iv,0,iv.Length);
                    byte[] newByte=new byte[objKey.Length-iv.Length];
                    Array.Copy(objKey,iv.Length,newByte,0,newByte.Length);
                    byte[] finalKey=this.ComputeRIV(objNumber,objGen);
                    AesCipher aes=new AesCipher(false,finalKey,iv);
                    try{
                        newData=aes.Process(newByte);
                    } catch{}
                }
            }
            return newData;
        }
        /// <summary>
        /// AES gives V4/R4 with /AESV2. RC4 with clear metadata gives V4/R4 with /V2, matching the
        /// 128-bit key that Initialize forces. Other RC4 gives V2/R3 for 128-bit keys, or V1/R2
        /// with length 40. Only V4/R4 adds the /StdCF crypt filter for streams and strings.
        /// </summary>
        internal PdfEncryption GetEncryptionDictionary(){
            int length; int V; int R; string aesName;
            if(this.m_Algorithm== PdfEncryptionAlgorithm.AES){
                length=128;
                V=4;
                R=4;
                aesName="/AESV2";
            }
            else{
                aesName="/V2";
                if(!this.m_EncryptMetadata){
                    length=128;
                    V=4;
                    R=4;
                }
                else if(this.m_KeySize== PdfEncryptionKeySize.Use128BitKey){
                    length=128;
                    V=2;
                    R=3;
                }
                else{
                    length=40;
                    V=1;
                    R=2;
                }
            }
            Hashtable encriptionDictionary=new Hashtable();
            encriptionDictionary["/Filter"]=new PdfName("/Standard");
            encriptionDictionary["/Length"]=new PdfNumber(length);
            encriptionDictionary["/O"]=new PdfString(m_OwnerKey);
            encriptionDictionary["/U"]=new PdfString(m_UserValue);
            // The long permission value is cast to int, keeping its low 32 bits.
            encriptionDictionary["/P"]=new PdfNumber((int)this.Permissions);
            encriptionDictionary["/V"]=new PdfNumber(V);
            encriptionDictionary["/R"]=new PdfNumber(R);
            if(V==4 && R==4) {
                encriptionDictionary["/StmF"]=new PdfName("/StdCF");
                encriptionDictionary["/StrF"]=new PdfName("/StdCF");
                Hashtable stdcf=new Hashtable();
                stdcf["/CFM"]=new PdfName(aesName);
                stdcf["/AuthEvent"]=new PdfName("/DocOpen");
                stdcf["/Length"]=new PdfNumber(length);
                PdfDictionary cf=new PdfDictionary(stdcf);
                Hashtable encV2=new Hashtable();
                encV2["/StdCF"]=cf;
                PdfDictionary enc=new PdfDictionary(encV2);
                encriptionDictionary["/CF"]=enc;
                // Written only when metadata stays clear.
                if(!this.m_EncryptMetadata){
                    encriptionDictionary["/EncryptMetadata"]=new PdfBoolean(false);
                }
            }
            PdfDictionary encDictionary=new PdfDictionary(encriptionDictionary);
            PdfEncryption pdfEnc=new PdfEncryption(encDictionary);
            return pdfEnc;
        }
    }
}
