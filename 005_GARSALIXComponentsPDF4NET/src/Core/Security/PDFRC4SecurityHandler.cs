/*
 * Encrypts and decrypts PDF objects with RC4 using per-object keys from GetObjectEncryptionKey,
 * and writes the matching encryption dictionary. RC4 XORs a keystream, so encryption and
 * decryption run the same code. Every call rekeys stateRC4 with SetupRC4, so each object's
 * keystream starts fresh. Piecewise stream encryption keeps its keystream position in x and y
 * across BuildWindow and CloseComponent calls.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Core.Security
{
    /// <summary>
    /// A Rivest Cipher 4 implementation for encryption and decryption of documents.
    /// </summary>
    public class PDFRc4SecurityHandler : PDFStandardSecurityHandler
    {
        /// <summary>
        /// Keystream indices carried between CloseComponent calls; BuildWindow resets both to 0.
        /// </summary>
        private int x;
        private int y;

        /// <summary>
        /// Create a new PDFRc4SecurityHandler instance.
        /// </summary>
        public PDFRc4SecurityHandler()
            : base()
        {
            KeySize = 128;
        }

        public override int KeySize
        {
            get
            {
                return base.KeySize;
            }
            set
            {
                // Accepts whole bytes from 40 to 128 bits; for example 44 (not a multiple of 8)
                // and 136 (too large) are rejected.
                if (value < 40 || value > 128 || value % 8 != 0)
                    throw new ArgumentOutOfRangeException("KeySize", 
						"Valid values for KeySize property are 40, 48, 56, 64, 72, 80, 88, 96, 104, 112, 120 and 128.");

                // Uses EncryptMetadata as it stands when KeySize is set; with metadata left
                // unencrypted, 40 is refused.
                if (!EncryptMetadata && value == 40)
                    throw new ArgumentOutOfRangeException("KeySize", 
						"When EncryptMetadata is false the only valid value for KeySize property is 128.");

                base.KeySize = value;
            }
        }

        /// <summary>
        /// Runs the RC4 keystream byte by byte over the input until ReadByte returns -1. Local x
        /// and y start at 0, so the fields used by CloseComponent are untouched. The key must
        /// already be loaded into stateRC4.
        /// </summary>
        private void EnableOutline(System.IO.Stream input, System.IO.Stream output)
        {
            int x = 0;
            int y = 0;

            int t = input.ReadByte();

            while (t != -1)
            {
                x = (x + 1) & 255;
                y = (stateRC4[x] + y) & 255;

                byte temp = stateRC4[x];

                stateRC4[x] = stateRC4[y];
                stateRC4[y] = temp;

                // The entry at the sum of the two swapped entries, mod 256, is the keystream byte.
                t ^= stateRC4[(stateRC4[x] + stateRC4[y]) & 255];

                output.WriteByte((byte)t);

                t = input.ReadByte();
            }
        }

        private PDFStream EnableOutline(System.IO.Stream input)
        {
            PDFBlockStream output = new PDFBlockStream();
            EnableOutline(input, output);
            return output;
        }

        /// <summary>
        /// Decryption is the same XOR, so this method and the next have identical bodies.
        /// </summary>
        internal override byte[] TestTextFile(byte[] buf, int objectNumber, int generationNumber)
        {
            byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber, null);

            SetupRC4(key, 0, key.Length);

            byte[] res = new byte[buf.Length]; 
            EncryptRC4(buf, 0, buf.Length, res);
            return res;
        }

        internal override byte[] DisposeReference(byte[] buf, int objectNumber, int generationNumber)
        {
            byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber, null);

            SetupRC4(key, 0, key.Length);

            byte[] res = new byte[buf.Length];
            EncryptRC4(buf, 0, buf.Length, res);
            return res;    
        }
        
        /// <summary>
        /// Rekeys and resets x and y, and CloseComponent then continues the keystream across
        /// chunks. No other call that rekeys stateRC4 may come between BuildWindow and the last
        /// chunk.
        /// </summary>
        internal override void BuildWindow(int objectNumber, int generationNumber)
        {
            byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber, null);

            SetupRC4(key, 0, key.Length);

            x = 0;
            y = 0;
        }

        internal override void CloseComponent(byte[] buf, int offset, int count, System.IO.Stream output)
        {
            byte[] temp = new byte[count];
            for (int i = 0; i < count; i++)
            {
                this.x = (this.x + 1) & 255;
                this.y = (stateRC4[this.x] + this.y) & 255;

                byte tmp = stateRC4[this.x];
                stateRC4[this.x] = stateRC4[this.y];
                stateRC4[this.y] = tmp;
                temp[i] = (byte)(buf[offset + i] ^ (stateRC4[(stateRC4[this.x] + stateRC4[this.y]) & 255]));
            }

            output.Write(temp, 0, count);
        }

        internal override void DeployAction(System.IO.Stream output)
        {
            //nothing remaining
        }

        internal override void EnableFunction(System.IO.Stream input, System.IO.Stream output, int objectNumber, int generationNumber)
        {
            byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber, null);

            SetupRC4(key, 0, key.Length);
            EnableOutline(input, output);
        }

        internal override Stream TestTextFile(System.IO.Stream input, int objectNumber, int generationNumber)
        {
            byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber, null);

            SetupRC4(key, 0, key.Length);
            return EnableOutline(input);  
        }

        internal override Stream DisposeReference(Stream input, int objectNumber, int generationNumber)
        {
            byte[] key = GetObjectEncryptionKey(objectNumber, generationNumber, null);

            SetupRC4(key, 0, key.Length);
            return EnableOutline(input);
        }

        /// <summary>
        /// Picks /V and /R. EncryptMetadata false gives 4/4 with a /StdCF crypt filter using /V2;
        /// otherwise 40 bits give 1/2 and 48-128 bits give 2/3. KeySize 40 with metadata encrypted
        /// yields /V 1 /R 2 and no /CF entry.
        /// </summary>
        internal override PDFCosDictionaryContainer CleanConnection()
        {
            int keyLength = KeySize;

            int version, revision;

            if (!EncryptMetadata)
            {
                version = 4;
                revision = 4;
            }
            else if (KeySize == 40)
            {
                version = 1;
                revision = 2;
            }
            else
            {
                version = 2;
                revision = 3;
            }

            PDFCosDictionaryContainer dic = base.CleanConnection();
            dic["/O"] = new PDFCosString(ownerKey);
            dic["/U"] = new PDFCosString(userKey);
            // /P is written as a signed 32-bit number.
            dic["/P"] = new PDFCosNumber((int)OpenAspect);
            dic["/V"] = new PDFCosNumber(version);
            dic["/R"] = new PDFCosNumber(revision);
            if (version == 4 && revision == 4)
            {
                dic["/StmF"] = new PDFCosName("/StdCF");
                dic["/StrF"] = new PDFCosName("/StdCF");

                PDFCosDictionary stdCF = new PDFCosDictionary();
                stdCF["/CFM"] = new PDFCosName("/V2");
                stdCF["/AuthEvent"] = new PDFCosName("/DocOpen");
                stdCF["/Length"] = new PDFCosNumber(keyLength);

                PDFCosDictionary cf = new PDFCosDictionary();
                cf["/StdCF"] = stdCF;

                dic["/CF"] = cf;
                if (!EncryptMetadata)
                    dic["/EncryptMetadata"] = new PDFCosBoolean(false);
            }
            return dic;
        }
    }
}
