/*
 * Implements a password-based encryption handler on top of StandardSecurityHandler. EnableWindow
 * either defers to the base class or makes a random key; from that key, ToggleMenu, LoadConnection
 * and OpenStream derive previousLock, uriSet and urlCollection from the user password, the owner
 * password and Permissions, and DeleteEditor publishes them into the handler dictionary.
 * GenerateView rebuilds firstCategory from a password and stored values. The byte and stream
 * methods build a DeploymentHelper from a passphrase and a clock-and-memory value that passes
 * through cancelAvailable. GenerateRegistry must run before DisconnectBitmap and CheckDialog,
 * which both use the urlLength it creates.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Throughout the class, parameters named keywordsID, windowAvailable, firstCategory and
    /// lastHandler shadow the fields of the same names, so a bare name inside a method means the
    /// parameter and the field needs this. The one exception is DeleteEditor, which has no
    /// parameters, so keywordsID there is the bool field behind DisableAddin.
    /// </summary>
    public class ActivatorTree: StandardSecurityHandler
    {
        /// <summary>
        /// Flag in order to track the disable addin state.
        /// </summary>
        private bool keywordsID = false;

        /// <summary>
        /// Every ObjectKey versus firstCategory choice below compares this property against a
        /// constant, so changing it switches which passphrase the byte and stream methods use.
        /// </summary>
        public override int KeyLengthInBits 
        {
            get { return base.KeyLengthInBits; }
            set 
            {
                // The condition is a nested conditional. If value equals the first constant, it
                // throws when the second constant is nonzero. Otherwise it turns "value equals the
                // third constant" into 1 or 0 and throws when that number equals the fourth
                // constant.
                if (value == QueueHelper.SearchFile(1686578) ? QueueHelper.SearchFile(1686590) != 0 : (value == QueueHelper.SearchFile(1686582) ? 1 : 0) == QueueHelper.SearchFile(1686586)) 
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(507341), LineManager.ExtractControl(507356));
                }
                // Only values that pass the check reach the base property; a rejected value leaves
                // the previous key length in place.
                base.KeyLengthInBits = value;
            }
        }

        /// <summary>
        /// Flag in order to track the disable addin state.
        /// </summary>
        public bool DisableAddin
        {
            get {return keywordsID;}
            set {keywordsID = value;}
        }

        /// <summary>
        /// Created once in the constructor and shared by ToggleMenu and LoadConnection. Each of
        /// them calls DeleteDomain with its own hash result before running ToggleBitmap, so the
        /// second call does not reuse the first call's setup.
        /// </summary>
        private MethodLoader windowAvailable;

        /// <summary>
        /// Initializes a new instance with default values.
        /// </summary>
        public ActivatorTree()
        {
            // Fills a constant-sized buffer through QueueHelper.BuildFile. The lastHandler field
            // keeps it, and every ObjectKey call in this class gets it as the third argument.
            byte[] b = new byte[QueueHelper.SearchFile(1687882)];
            QueueHelper.BuildFile(b, 1687886);
            lastHandler = b;
            // Writes base.KeyLengthInBits directly, so this initial value skips the range check in
            // the overriding setter.
            base.KeyLengthInBits = QueueHelper.SearchFile(1687891);
            windowAvailable = new MethodLoader();
        }

        /// <summary>
        /// The passphrase used instead of ObjectKey when KeyLengthInBits does not match the tested
        /// constant. UncheckDevice, the generated-key branch of EnableWindow and GenerateView
        /// assign it.
        /// </summary>
        private byte[] firstCategory = null;

        internal void UncheckDevice(byte[] keywordsID)
        {
            // Stores the caller's array reference rather than a copy, so later changes the caller
            // makes to that array show up in the passphrase.
            firstCategory = keywordsID;
            // UncheckDevice and EnableWindow's generated-key branch are the only places in this
            // class that assign cancelAvailable. SearchLine, GenerateRegistry and ExitDevice all
            // call cancelAvailable.GenerateView.
            cancelAvailable = new Md5Digest();
        }

        private byte[] lastHandler = null;

        internal override void EnableWindow(byte[] keywordsID)
        {
            // At one key length the whole setup is left to the base handler, and previousLock,
            // uriSet and urlCollection keep their earlier values.
            if (KeyLengthInBits == QueueHelper.SearchFile(1686594))
            {                
                base.EnableWindow(keywordsID);
            }
            else
            {
                // A fresh Md5Digest goes into cancelAvailable, so later GenerateView calls start
                // from this new instance.
                cancelAvailable = new Md5Digest();               
                System.Security.Cryptography.RandomNumberGenerator rn = System.Security.Cryptography.RandomNumberGenerator.Create();
                firstCategory = new byte[QueueHelper.SearchFile(1686598)];
                // Each visited index gets a value in the range zero up to the bound, drawn through
                // NextSecure from the cryptographic generator made just above.
                for (int i = QueueHelper.SearchFile(1686602); i < firstCategory.Length; i += QueueHelper.SearchFile(1686610))
                {
                    firstCategory[i] = (byte)NextSecure(rn, QueueHelper.SearchFile(1686606));
                }
                // The order matters here. ToggleMenu assigns lineID, and LoadConnection reads
                // lineID.Length and copies it into its hash input, so swapping these two calls
                // would break LoadConnection.
                ToggleMenu(firstCategory);
                LoadConnection(firstCategory);
                OpenStream(firstCategory);  
            }
        }

        /// <summary>
        /// Draws a uniform value in the range zero to maxValue by rejection sampling. Four random
        /// bytes become a uint, and any value at or above limit is redrawn so that each remainder
        /// is equally likely. maxValue must be positive, because zero makes the modulo throw
        /// DivideByZeroException.
        /// </summary>
        private static int NextSecure(System.Security.Cryptography.RandomNumberGenerator rng, int maxValue)
        {
            byte[] b = new byte[4];
            // Worked example for maxValue 10: uint.MaxValue is 4294967295, and 4294967295 % 10 is
            // 5, so limit is 4294967290. The 4294967290 accepted values split evenly across the
            // ten remainders.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
            uint v;
            do
            {
                rng.GetBytes(b);
                v = BitConverter.ToUInt32(b, 0);
            }
            while (v >= limit);
            // The accepted value v is below limit, so v % maxValue lands on each remainder equally
            // often.
            return (int)(v % (uint)maxValue);
        }

        /// <summary>
        /// Filled by ToggleMenu from the user-password digest. When non-null, DeleteEditor
        /// publishes it.
        /// </summary>
        private byte[] previousLock = null;

        // First sub area
        private void ToggleMenu(byte[] keywordsID)
        {
            // A null UserPassword is treated as the empty string, so the digest below is still
            // computed from just the salt bytes.
            string jj = UserPassword;


            string m = (jj == null? "": jj);
            
            // The password passes through PluginEventArgs.ExtractControl before UTF-8 encoding, so
            // the bytes hashed are those of the converted string.
            string path = PluginEventArgs.ExtractControl(m);

            byte[] bytePath = System.Text.Encoding.UTF8.GetBytes(path);
            // Caps the byte count at a constant. Longer encodings are cut down to that many
            // leading bytes in the branch below, so later copies never read past the buffer.
            int length = bytePath.Length > QueueHelper.SearchFile(1686614)?QueueHelper.SearchFile(1686618):bytePath.Length;      
            
            if(length < bytePath.Length)
            {						
                byte[] bTmp = new byte[length];
                System.Buffer.BlockCopy(bytePath, QueueHelper.SearchFile(1686622), bTmp, QueueHelper.SearchFile(1686626), length);	
                bytePath = bTmp;
            }  

                           
            // The salt comes from System.Random seeded with the current clock ticks plus a
            // constant. The unchecked cast keeps the tick value from overflowing into an exception
            // when it is narrowed to int.
            System.Random rn = new System.Random(unchecked((int)System.DateTime.Now.Ticks + QueueHelper.SearchFile(1686630)));
            byte[] bRndV = new byte[QueueHelper.SearchFile(1686634)];
            for (int i = QueueHelper.SearchFile(1686638); i < bRndV.Length; i += QueueHelper.SearchFile(1686646))
            {
                bRndV[i] = (byte)rn.Next(QueueHelper.SearchFile(1686642));
            }
                        
            // The first hash input is the password bytes followed by the salt bytes, and it is
            // sized as the password length plus a constant.
            byte[] bInV = new byte[length + QueueHelper.SearchFile(1686650)];

            System.Array.Copy(bytePath, QueueHelper.SearchFile(1686654), bInV, QueueHelper.SearchFile(1686658), length);  
            System.Array.Copy(bRndV   , QueueHelper.SearchFile(1686662), bInV, length, QueueHelper.SearchFile(1686666));  

            System.Security.Cryptography.SHA256 cRijndael = System.Security.Cryptography.SHA256.Create();
            byte[] bCipher = cRijndael.ComputeHash(bInV);

            // When DisableAddin is true, AttachToolbox reworks the SHA-256 digest using the
            // password bytes. Both hash steps in this method do this, and so do the two in
            // LoadConnection.
            if(DisableAddin == true)
            {
                bCipher = AttachToolbox(bytePath, bCipher, null);
            }
            
            // lineID holds the digest followed by the salt. It must be at least bCipher.Length +
            // bRndV.Length long, or the second Array.Copy throws ArgumentException.
            lineID = new byte[QueueHelper.SearchFile(1686670)];
            System.Array.Copy(bCipher, QueueHelper.SearchFile(1686674), lineID, QueueHelper.SearchFile(1686678), bCipher.Length);
            System.Array.Copy(bRndV  , QueueHelper.SearchFile(1686682), lineID, bCipher.Length, bRndV.Length);


            // A second input is built from the password bytes and salt and hashed again with the
            // same SHA256 instance. This digest is not stored; it keys windowAvailable.
            bInV = new byte[length + QueueHelper.SearchFile(1686686)];
            System.Array.Copy(bytePath, QueueHelper.SearchFile(1686690), bInV, QueueHelper.SearchFile(1686694), length);  
            System.Array.Copy(bRndV   , QueueHelper.SearchFile(1686698), bInV, length, QueueHelper.SearchFile(1686702));  

            bCipher = cRijndael.ComputeHash(bInV);            


            if(DisableAddin == true)
            {
                bCipher = AttachToolbox(bytePath, bCipher, null);
            }
            byte[] byKey = new byte[QueueHelper.SearchFile(1686706)];           
            // DeleteDomain gets the byKey buffer together with the second digest, and this sets up
            // windowAvailable for the ToggleBitmap calls that follow.
            windowAvailable.DeleteDomain(QueueHelper.SearchFile(1686710) != 0, byKey, bCipher);

            // previousLock is allocated at a constant size and then written by two ToggleBitmap
            // passes over the generated key, each with its own pair of constant offsets.
            previousLock = new byte[QueueHelper.SearchFile(1686714)];
            int z = windowAvailable.ToggleBitmap(keywordsID, QueueHelper.SearchFile(1686718), previousLock, QueueHelper.SearchFile(1686722));
            int t = windowAvailable.ToggleBitmap(keywordsID, QueueHelper.SearchFile(1686726), previousLock, QueueHelper.SearchFile(1686730));
        }

        /// <summary>
        /// Filled by LoadConnection from the owner-password digest. When non-null, DeleteEditor
        /// publishes it.
        /// </summary>
        private byte[] uriSet = null;

        // Second area
        private void LoadConnection(byte[] keywordsID)
        {
            // Same steps as ToggleMenu but with OwnerPassword. Here each hash input also carries
            // lineID after the salt, so ToggleMenu must have run first.
            string nt = OwnerPassword;


            string m = (nt == null? "": nt);
            
            string path = PluginEventArgs.ExtractControl(m);            

            byte[] bytePath = System.Text.Encoding.UTF8.GetBytes(path);
            // Same length cap as in ToggleMenu. Owner-password bytes beyond the constant are
            // dropped below.
            int length = bytePath.Length > QueueHelper.SearchFile(1686734)?QueueHelper.SearchFile(1686738):bytePath.Length;      
            
            if(length < bytePath.Length)
            {						
                byte[] bTmp = new byte[length];
                System.Buffer.BlockCopy(bytePath, QueueHelper.SearchFile(1686742), bTmp, QueueHelper.SearchFile(1686746), length);	
                bytePath = bTmp;
            }  

                           
            System.Random rn = new System.Random(unchecked((int)System.DateTime.Now.Ticks + QueueHelper.SearchFile(1686750)));
            byte[] bRndV = new byte[QueueHelper.SearchFile(1686754)];
            for (int i = QueueHelper.SearchFile(1686758); i < bRndV.Length; i += QueueHelper.SearchFile(1686766))
            {
                bRndV[i] = (byte)rn.Next(QueueHelper.SearchFile(1686762));
            }
                        
            // The hash input is laid out as password bytes, then salt, then the whole of lineID.
            // Its size is the password length plus a constant plus lineID.Length.
            byte[] bInV = new byte[length + QueueHelper.SearchFile(1686770) + lineID.Length];

            System.Array.Copy(bytePath, QueueHelper.SearchFile(1686774), bInV, QueueHelper.SearchFile(1686778), length);  
            System.Array.Copy(bRndV   , QueueHelper.SearchFile(1686782), bInV, length, QueueHelper.SearchFile(1686786));  
            System.Array.Copy(lineID  , QueueHelper.SearchFile(1686790), bInV, length + QueueHelper.SearchFile(1686794), lineID.Length);  

            System.Security.Cryptography.SHA256 cRijndael = System.Security.Cryptography.SHA256.Create();
            byte[] bCipher = cRijndael.ComputeHash(bInV);

            if(DisableAddin == true)
            {
                // Unlike ToggleMenu, AttachToolbox gets lineID as its third argument here, tying
                // this digest to the user-password result.
                bCipher = AttachToolbox(bytePath, bCipher, lineID);
            }            
            
            // rootReason is the owner-side counterpart of lineID: the digest followed by the salt.
            rootReason = new byte[QueueHelper.SearchFile(1686798)];
            System.Array.Copy(bCipher, QueueHelper.SearchFile(1686802), rootReason, QueueHelper.SearchFile(1686806), bCipher.Length);
            System.Array.Copy(bRndV  , QueueHelper.SearchFile(1686810), rootReason, bCipher.Length, bRndV.Length);


            // The second input repeats the same three-part layout, and its digest keys
            // windowAvailable for uriSet.
            bInV = new byte[length + QueueHelper.SearchFile(1686814) + lineID.Length];
            System.Array.Copy(bytePath, QueueHelper.SearchFile(1686818), bInV, QueueHelper.SearchFile(1686822), length);  
            System.Array.Copy(bRndV   , QueueHelper.SearchFile(1686826), bInV, length, QueueHelper.SearchFile(1686830));  
            System.Array.Copy(lineID  , QueueHelper.SearchFile(1686834), bInV, length + QueueHelper.SearchFile(1686838), lineID.Length);  

            bCipher = cRijndael.ComputeHash(bInV);

            if(DisableAddin == true)
            {
                bCipher = AttachToolbox(bytePath, bCipher, lineID);
            }

            byte[] byKey = new byte[QueueHelper.SearchFile(1686842)];
            windowAvailable.DeleteDomain(QueueHelper.SearchFile(1686846) != 0, byKey, bCipher);

            // uriSet comes from two ToggleBitmap passes over the generated key. With the
            // owner-password digest as the key source, it differs from previousLock.
            uriSet = new byte[QueueHelper.SearchFile(1686850)];
            int x = windowAvailable.ToggleBitmap(keywordsID, QueueHelper.SearchFile(1686854), uriSet, QueueHelper.SearchFile(1686858));
            int y = windowAvailable.ToggleBitmap(keywordsID, QueueHelper.SearchFile(1686862), uriSet, QueueHelper.SearchFile(1686866));
        }

        //Third area
        private byte[] urlCollection = null;
        /// <summary>
        /// Builds a block from Permissions, the EncryptMetadata flag, fixed bytes and random
        /// filler. It then runs that block through AesBlockCipher keyed with the generated key and
        /// puts the result in urlCollection.
        /// </summary>
        private void OpenStream(byte[] keywordsID)
        {
            byte[] bInV = new byte[QueueHelper.SearchFile(1686870)];


            long lDate = Permissions;

            // For each index i, the byte of the permissions value chosen by a shift computed from
            // i and masked is stored at bInV[i].
            for (int i = QueueHelper.SearchFile(1686874); i < QueueHelper.SearchFile(1686894); i += QueueHelper.SearchFile(1686890)){bInV[i] = (byte) ((lDate >> (QueueHelper.SearchFile(1686878) * i & QueueHelper.SearchFile(1686882))) & QueueHelper.SearchFile(1686886)); }
            // One position records EncryptMetadata as one of two constant bytes, so the block
            // changes when metadata encryption is switched.
            bInV[QueueHelper.SearchFile(1686898)] = EncryptMetadata ? ((byte)QueueHelper.SearchFile(1686906)) : ((byte)QueueHelper.SearchFile(1686902));
            bInV[QueueHelper.SearchFile(1686910)] = (byte)QueueHelper.SearchFile(1686914);
            bInV[QueueHelper.SearchFile(1686918)] = (byte)QueueHelper.SearchFile(1686922);
            bInV[QueueHelper.SearchFile(1686926)] = (byte)QueueHelper.SearchFile(1686930);
            
            System.Random rn = new System.Random(unchecked((int)System.DateTime.Now.Ticks + QueueHelper.SearchFile(1686934)));
            // The remaining positions from a constant start index get System.Random bytes, seeded
            // from the clock like the salts above.
            for (int i = QueueHelper.SearchFile(1686938); i < bInV.Length; i += QueueHelper.SearchFile(1686946)){bInV[i] = (byte)rn.Next(QueueHelper.SearchFile(1686942));}
            
            urlCollection = new byte[QueueHelper.SearchFile(1686950)];
            AesBlockCipher k = new AesBlockCipher();            
            // The AesBlockCipher gets the generated key, and EnableWindow then writes its output
            // into the preallocated urlCollection.
            k.NavigateAssembly(QueueHelper.SearchFile(1686954) != 0, keywordsID);
            int y = k.EnableWindow(bInV, QueueHelper.SearchFile(1686958), urlCollection, QueueHelper.SearchFile(1686962));
        }

        /// <summary>
        /// Applies the encryption to the data.
        /// </summary>
        /// <param name="keywordsID">The data to encrypt, represented in bytes.</param>
        /// <returns>A byte array containing the encrypted data.</returns>
        internal override byte[] SearchLine(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            
            // The extra DeploymentHelper input is built from the GC memory total and the sum of
            // DateTime ticks and Environment.TickCount, so each call normally gets a different
            // value.
            long ms24 = System.GC.GetTotalMemory(QueueHelper.SearchFile(1686966) != 0);
            long ticks24 = System.DateTime.Now.Ticks + System.Environment.TickCount;

            byte[] tmpK24 = new byte[QueueHelper.SearchFile(1686970)];
            // Bytes of the memory total are spread over the first group of positions. Each one is
            // a shifted value masked down to a single byte, and the last byte is taken without a
            // shift.
            tmpK24[QueueHelper.SearchFile(1686974)] = (byte)((ms24 >> QueueHelper.SearchFile(1686978)) & QueueHelper.SearchFile(1686982));
            tmpK24[QueueHelper.SearchFile(1686986)] = (byte)((ms24 >> QueueHelper.SearchFile(1686990)) & QueueHelper.SearchFile(1686994));
            tmpK24[QueueHelper.SearchFile(1686998)] = (byte)((ms24 >> QueueHelper.SearchFile(1687002)) & QueueHelper.SearchFile(1687006));
            tmpK24[QueueHelper.SearchFile(1687010)] = (byte)((ms24 >> QueueHelper.SearchFile(1687014)) & QueueHelper.SearchFile(1687018));
            tmpK24[QueueHelper.SearchFile(1687022)] = (byte)((ms24 >> QueueHelper.SearchFile(1687026)) & QueueHelper.SearchFile(1687030));
            tmpK24[QueueHelper.SearchFile(1687034)] = (byte)((ms24 >> QueueHelper.SearchFile(1687038)) & QueueHelper.SearchFile(1687042));
            tmpK24[QueueHelper.SearchFile(1687046)] = (byte)((ms24 >> QueueHelper.SearchFile(1687050)) & QueueHelper.SearchFile(1687054));
            tmpK24[QueueHelper.SearchFile(1687058)] = (byte)((ms24) & QueueHelper.SearchFile(1687062));

            // Bytes of the time value fill the second group of positions the same way.
            tmpK24[QueueHelper.SearchFile(1687066)] = (byte)((ticks24 >> QueueHelper.SearchFile(1687070)) & QueueHelper.SearchFile(1687074));
            tmpK24[QueueHelper.SearchFile(1687078)] = (byte)((ticks24 >> QueueHelper.SearchFile(1687082)) & QueueHelper.SearchFile(1687086));
            tmpK24[QueueHelper.SearchFile(1687090)] = (byte)((ticks24 >> QueueHelper.SearchFile(1687094)) & QueueHelper.SearchFile(1687098));
            tmpK24[QueueHelper.SearchFile(1687102)] = (byte)((ticks24 >> QueueHelper.SearchFile(1687106)) & QueueHelper.SearchFile(1687110));
            tmpK24[QueueHelper.SearchFile(1687114)] = (byte)((ticks24 >> QueueHelper.SearchFile(1687118)) & QueueHelper.SearchFile(1687122));
            tmpK24[QueueHelper.SearchFile(1687126)] = (byte)((ticks24 >> QueueHelper.SearchFile(1687130)) & QueueHelper.SearchFile(1687134));
            tmpK24[QueueHelper.SearchFile(1687138)] = (byte)((ticks24 >> QueueHelper.SearchFile(1687142)) & QueueHelper.SearchFile(1687146));
            tmpK24[QueueHelper.SearchFile(1687150)] = (byte)((ticks24) & QueueHelper.SearchFile(1687154));     
			

            // The packed bytes are passed through cancelAvailable.GenerateView. That throws
            // NullReferenceException unless UncheckDevice or EnableWindow's generated branch has
            // set cancelAvailable.
            tmpK24 = cancelAvailable.GenerateView(tmpK24);

            // At the tested key length, the passphrase comes from ObjectKey with the two int
            // arguments and lastHandler. Otherwise it is the stored firstCategory.
            byte[] bPassphrase  = KeyLengthInBits == QueueHelper.SearchFile(1687158)?ObjectKey(windowAvailable, firstCategory, lastHandler):this.firstCategory;
            DeploymentHelper bLSupport = new DeploymentHelper(QueueHelper.SearchFile(1687162) != 0, bPassphrase, tmpK24);
            // The caller gets RebuildToolbar's output as is. SelectResource reads a leading block
            // of its input as the second DeploymentHelper argument, so both sides depend on that
            // layout.
            byte[] bXXX = bLSupport.RebuildToolbar(keywordsID);


            return bXXX;
        }

        /// <summary>
        /// Recovers encrypted data to its original state.
        /// </summary>
        /// <param name="keywordsID">The encrypted data to recover.</param>
        /// <returns>A byte array containing the decrypted data.</returns>
        internal override byte[] SelectResource(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            // The result stays null for input no longer than the constant, and also when
            // RebuildToolbar throws, because the empty catch swallows the exception.
            byte[] retval = null;
            if(keywordsID.Length > QueueHelper.SearchFile(1687166))
            {
                byte[] tmpK24 = new byte[QueueHelper.SearchFile(1687170)];
                // The first tmpK24.Length bytes are taken as the value fed to DeploymentHelper, in
                // the role tmpK24 plays in SearchLine.
                System.Array.Copy(keywordsID, QueueHelper.SearchFile(1687174), tmpK24, QueueHelper.SearchFile(1687178), tmpK24.Length);

                // Everything after that leading block is the payload passed to RebuildToolbar.
                byte[] bXXX = new byte[keywordsID.Length - tmpK24.Length];
                System.Array.Copy(keywordsID, tmpK24.Length, bXXX, QueueHelper.SearchFile(1687182), bXXX.Length);

                byte[] bPassphrase  = KeyLengthInBits == QueueHelper.SearchFile(1687186)?ObjectKey(windowAvailable, firstCategory, lastHandler):this.firstCategory;
                DeploymentHelper bLSupport = new DeploymentHelper(QueueHelper.SearchFile(1687190) != 0, bPassphrase, tmpK24);
                try
                {
                    retval = bLSupport.RebuildToolbar(bXXX);
                }
                catch
                {
                }
            }
            return retval;
        }

        /// <summary>
        /// Prepares a DeploymentHelper in urlLength for piece-by-piece use. It derives the same
        /// clock-and-memory value as SearchLine but keeps the helper instead of running it once.
        /// </summary>
        internal override void GenerateRegistry(int keywordsID, int windowAvailable)
        {
            long ms24 = System.GC.GetTotalMemory(QueueHelper.SearchFile(1687194) != 0);
            long ticks24 = System.DateTime.Now.Ticks + System.Environment.TickCount;

            byte[] tmpK24 = new byte[QueueHelper.SearchFile(1687198)];
            tmpK24[QueueHelper.SearchFile(1687202)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687206)) & QueueHelper.SearchFile(1687210));
            tmpK24[QueueHelper.SearchFile(1687214)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687218)) & QueueHelper.SearchFile(1687222));
            tmpK24[QueueHelper.SearchFile(1687226)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687230)) & QueueHelper.SearchFile(1687234));
            tmpK24[QueueHelper.SearchFile(1687238)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687242)) & QueueHelper.SearchFile(1687246));
            tmpK24[QueueHelper.SearchFile(1687250)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687254)) & QueueHelper.SearchFile(1687258));
            tmpK24[QueueHelper.SearchFile(1687262)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687266)) & QueueHelper.SearchFile(1687270));
            tmpK24[QueueHelper.SearchFile(1687274)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687278)) & QueueHelper.SearchFile(1687282));
            tmpK24[QueueHelper.SearchFile(1687286)] = (byte)((ms24) & QueueHelper.SearchFile(1687290));

            tmpK24[QueueHelper.SearchFile(1687294)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687298)) & QueueHelper.SearchFile(1687302));
            tmpK24[QueueHelper.SearchFile(1687306)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687310)) & QueueHelper.SearchFile(1687314));
            tmpK24[QueueHelper.SearchFile(1687318)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687322)) & QueueHelper.SearchFile(1687326));
            tmpK24[QueueHelper.SearchFile(1687330)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687334)) & QueueHelper.SearchFile(1687338));
            tmpK24[QueueHelper.SearchFile(1687342)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687346)) & QueueHelper.SearchFile(1687350));
            tmpK24[QueueHelper.SearchFile(1687354)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687358)) & QueueHelper.SearchFile(1687362));
            tmpK24[QueueHelper.SearchFile(1687366)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687370)) & QueueHelper.SearchFile(1687374));
            tmpK24[QueueHelper.SearchFile(1687378)] = (byte)((ticks24) & QueueHelper.SearchFile(1687382));     
			

            tmpK24 = cancelAvailable.GenerateView(tmpK24);

            // Here ObjectKey gets this method's two int parameters, because keywordsID and
            // windowAvailable are ints in this signature.
            byte[] bPassphrase  = KeyLengthInBits == QueueHelper.SearchFile(1687386)?ObjectKey(keywordsID, windowAvailable, lastHandler):firstCategory;
            urlLength = new DeploymentHelper(QueueHelper.SearchFile(1687390) != 0, bPassphrase, tmpK24);
        }
                
        /// <summary>
        /// Set only by GenerateRegistry. DisconnectBitmap and CheckDialog both dereference it, so
        /// calling either one first throws NullReferenceException.
        /// </summary>
        private DeploymentHelper urlLength;

        /// <summary>
        /// Applies the encryption to a block of bytes and writes the result to the stream.
        /// </summary>
        /// <param name="keywordsID">The bytes to encrypt.</param>
        /// <param name="lastHandler">The stream to write the encrypted bytes to.</param>
        internal override void DisconnectBitmap(byte[] keywordsID, int windowAvailable, int firstCategory, Stream lastHandler)
        {            
            // Each call sends one slice of the input through the same helper. A null result means
            // nothing is written for this slice.
            byte[] results = urlLength.ExtractControl(keywordsID, windowAvailable, firstCategory);
            if(results != null)
            {
                lastHandler.Write(results, QueueHelper.SearchFile(1687394), results.Length);
            }
        }

        /// <summary>
        /// Writes the remaining bytes of the running transformation to the stream.
        /// </summary>
        /// <param name="keywordsID">The stream to write the remaining bytes to.</param>
        internal override void CheckDialog(Stream keywordsID)
        {
            // SearchFile on the helper returns whatever output is still held after the last
            // DisconnectBitmap slice, and it is written only when non-null.
            byte[] results = urlLength.SearchFile();
            if(results != null)
            {
                keywordsID.Write(results, QueueHelper.SearchFile(1687398), results.Length);
            }
        }        

        /// <summary>
        /// Applies the encryption to the stream.
        /// </summary>
        /// <param name="keywordsID">The stream of bytes to encrypt.</param>
        /// <param name="windowAvailable">The stream to write the encrypted bytes to.</param>
        internal override void ExitDevice(Stream keywordsID, Stream windowAvailable, int firstCategory, int lastHandler)
        {
            // Derives the helper's extra input the same way as SearchLine, then streams the source
            // through the helper chunk by chunk.
            long ms24 = System.GC.GetTotalMemory(QueueHelper.SearchFile(1687402) != 0);
            long ticks24 = System.DateTime.Now.Ticks + System.Environment.TickCount;

            byte[] tmpK24 = new byte[QueueHelper.SearchFile(1687406)];
            tmpK24[QueueHelper.SearchFile(1687410)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687414)) & QueueHelper.SearchFile(1687418));
            tmpK24[QueueHelper.SearchFile(1687422)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687426)) & QueueHelper.SearchFile(1687430));
            tmpK24[QueueHelper.SearchFile(1687434)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687438)) & QueueHelper.SearchFile(1687442));
            tmpK24[QueueHelper.SearchFile(1687446)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687450)) & QueueHelper.SearchFile(1687454));
            tmpK24[QueueHelper.SearchFile(1687458)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687462)) & QueueHelper.SearchFile(1687466));
            tmpK24[QueueHelper.SearchFile(1687470)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687474)) & QueueHelper.SearchFile(1687478));
            tmpK24[QueueHelper.SearchFile(1687482)] = (byte)((ms24 >>  QueueHelper.SearchFile(1687486)) & QueueHelper.SearchFile(1687490));
            tmpK24[QueueHelper.SearchFile(1687494)] = (byte)((ms24) & QueueHelper.SearchFile(1687498));

            tmpK24[QueueHelper.SearchFile(1687502)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687506)) & QueueHelper.SearchFile(1687510));
            tmpK24[QueueHelper.SearchFile(1687514)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687518)) & QueueHelper.SearchFile(1687522));
            tmpK24[QueueHelper.SearchFile(1687526)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687530)) & QueueHelper.SearchFile(1687534));
            tmpK24[QueueHelper.SearchFile(1687538)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687542)) & QueueHelper.SearchFile(1687546));
            tmpK24[QueueHelper.SearchFile(1687550)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687554)) & QueueHelper.SearchFile(1687558));
            tmpK24[QueueHelper.SearchFile(1687562)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687566)) & QueueHelper.SearchFile(1687570));
            tmpK24[QueueHelper.SearchFile(1687574)] = (byte)((ticks24 >>  QueueHelper.SearchFile(1687578)) & QueueHelper.SearchFile(1687582));
            tmpK24[QueueHelper.SearchFile(1687586)] = (byte)((ticks24) & QueueHelper.SearchFile(1687590));

			tmpK24 = cancelAvailable.GenerateView(tmpK24);

            // Here firstCategory and lastHandler are the int parameters, and this.lastHandler is
            // the field buffer passed as ObjectKey's third argument.
            byte[] bPassphrase  = KeyLengthInBits == QueueHelper.SearchFile(1687594)?ObjectKey(firstCategory, lastHandler, this.lastHandler):this.firstCategory;  
            DeploymentHelper bLSupport = new DeploymentHelper(QueueHelper.SearchFile(1687598) != 0, bPassphrase, tmpK24);

            byte[] bInData = new byte[QueueHelper.SearchFile(1687602)];
            int readBytes;
            
            do
            {
                // The loop goes on only while a read fills the whole buffer. For a buffer of N
                // bytes and 2.5N bytes of input, the reads return N, N and 0.5N, and the short
                // third read ends the loop.
                readBytes = keywordsID.Read(bInData, QueueHelper.SearchFile(1687606), bInData.Length);
                if(readBytes > QueueHelper.SearchFile(1687610))
                {
                    byte[] bCipherText = bLSupport.ExtractControl(bInData, QueueHelper.SearchFile(1687614), readBytes);
                    if(bCipherText != null)
                    {
                        windowAvailable.Write(bCipherText, QueueHelper.SearchFile(1687618), bCipherText.Length);
                    }
                }
            }
            while(readBytes >= bInData.Length);

            // After the loop, SearchFile supplies any output the helper still holds, and it is
            // appended to the target stream.
            byte[] controlData = bLSupport.SearchFile();
            if(controlData != null)
            {
                windowAvailable.Write(controlData, QueueHelper.SearchFile(1687626), controlData.Length);
            }
        }

        /// <summary>
        /// Applies the encryption to the stream and returns it as a stream type <see cref="System.IO.Stream"/>.
        /// </summary>
        /// <param name="keywordsID">Stream of data to be encrypted.</param>
        /// <returns>The encrypted data, represented as a stream.</returns>
        internal override Stream SearchLine(Stream keywordsID, int windowAvailable, int firstCategory)
        {
            // BitmapEventArgs serves as the output stream. ExitDevice writes everything into it,
            // including the final SearchFile output.
            BitmapEventArgs bOut = new BitmapEventArgs();
            // The two int arguments go on in the same order, so ObjectKey sees them as in the
            // byte-array overload.
            ExitDevice(keywordsID, bOut, windowAvailable, firstCategory);
            return bOut;
        }
        
        /// <summary>
        /// Applies the decryption to the stream and returns it as a stream type <see cref="System.IO.Stream"/>.
        /// </summary>
        /// <param name="keywordsID">Stream of data to be decrypted.</param>
        /// <returns>The decrypted data, represented as a stream.</returns>
        internal override Stream SelectResource(Stream keywordsID, int windowAvailable, int firstCategory)
        {
            BitmapEventArgs bOut = new BitmapEventArgs();

            // A stream no longer than the constant gives back an empty BitmapEventArgs without
            // reading anything.
            if(keywordsID.Length > QueueHelper.SearchFile(1687630))
            {
                // The stream is moved to a constant position before reading, so the caller's
                // current Position is ignored.
                keywordsID.Position = (long)QueueHelper.SearchFile(1687634);

                byte[] tmpK24 = new byte[QueueHelper.SearchFile(1687638)];
                // The leading block is read as the helper's extra input, mirroring the array split
                // in the byte-array SelectResource.
                int bb = keywordsID.Read(tmpK24, QueueHelper.SearchFile(1687642), tmpK24.Length);

                byte[] bPassphrase  = KeyLengthInBits == QueueHelper.SearchFile(1687646)?ObjectKey(windowAvailable, firstCategory, lastHandler):this.firstCategory;
                DeploymentHelper bLSupport = new DeploymentHelper(QueueHelper.SearchFile(1687650) != 0, bPassphrase, tmpK24);

                byte[] bInData = new byte[QueueHelper.SearchFile(1687654)];

                int readBytes;
                do
                {
                    // Same chunked loop as ExitDevice: the first read that does not fill the
                    // buffer ends it, and SearchFile then adds the helper's remaining output.
                    readBytes = keywordsID.Read(bInData, QueueHelper.SearchFile(1687658), bInData.Length);
                    if(readBytes > QueueHelper.SearchFile(1687662))
                    {
                        byte[] bClear = bLSupport.ExtractControl(bInData, QueueHelper.SearchFile(1687666), readBytes);
                        if(bClear != null)
                        {
                            bOut.Write(bClear, QueueHelper.SearchFile(1687670), bClear.Length);
                        }
                    }
                }
                while(readBytes >= bInData.Length);

                byte[] controlData = bLSupport.SearchFile();
                if(controlData != null)
                {
                    bOut.Write(controlData, QueueHelper.SearchFile(1687678), controlData.Length);
                }
            }
            return bOut;
        }

        /// <summary>
        /// Rebuilds this.firstCategory from a password and stored values. The bool parameter
        /// selects UserPassword and the user layout when true, or OwnerPassword and the owner
        /// layout when false. firstCategory and lastHandler in this signature are parameters, not
        /// the fields.
        /// </summary>
        internal void GenerateView(bool keywordsID, byte[]windowAvailable, byte[] firstCategory, byte[] lastHandler, byte[] previousLock, byte[] uriSet)
        {
            
            byte[] byIV             = new byte[QueueHelper.SearchFile(1687682)];
            byte[] bResult          = new byte[QueueHelper.SearchFile(1687686)]; 
            byte[] KeyCounter       = null;
            byte[] KeyCounter2      = null;

            string jj = keywordsID?UserPassword: OwnerPassword;


            string m = (jj == null? "": jj);            
            string st = PluginEventArgs.ExtractControl(m);
            byte[] bPath = System.Text.Encoding.UTF8.GetBytes(st);
            int sLength = bPath.Length > QueueHelper.SearchFile(1687690)?QueueHelper.SearchFile(1687694):bPath.Length;

            // A windowAvailable longer than the constant is cut down to a constant-sized prefix
            // before either branch uses it.
            if(windowAvailable.Length > QueueHelper.SearchFile(1687698))
            {					
                byte[] bTmp = new byte[QueueHelper.SearchFile(1687702)];
                System.Buffer.BlockCopy(windowAvailable, QueueHelper.SearchFile(1687706), bTmp, QueueHelper.SearchFile(1687710), QueueHelper.SearchFile(1687714));	
                windowAvailable = bTmp;				
            }

            // Password bytes get the same length cap as in ToggleMenu and LoadConnection.
            if(sLength < bPath.Length)
            {						
                byte[] bTmp = new byte[sLength];
                System.Buffer.BlockCopy(bPath, QueueHelper.SearchFile(1687718), bTmp, QueueHelper.SearchFile(1687722), sLength);	
                bPath = bTmp;
            }                        

            // User branch: the bytes for ToggleBitmap come from the firstCategory parameter, and
            // the hash input is the password bytes followed by bytes copied from windowAvailable.
            if(keywordsID)
            {            
                KeyCounter2 = firstCategory;

                System.Array.Copy(windowAvailable, QueueHelper.SearchFile(1687726), byIV, QueueHelper.SearchFile(1687730), QueueHelper.SearchFile(1687734));
                KeyCounter = new byte[sLength + QueueHelper.SearchFile(1687738)];

                System.Array.Copy(bPath, QueueHelper.SearchFile(1687742), KeyCounter, QueueHelper.SearchFile(1687746), sLength);
                System.Array.Copy(byIV, QueueHelper.SearchFile(1687750), KeyCounter, sLength, QueueHelper.SearchFile(1687754));				                
            }
            else
            {
                // Owner branch: the bytes for ToggleBitmap come from the previousLock parameter,
                // and the hash input is the password bytes, then bytes from the lastHandler
                // parameter, then windowAvailable.
                KeyCounter2 = previousLock;

                System.Array.Copy(lastHandler, QueueHelper.SearchFile(1687758), byIV, QueueHelper.SearchFile(1687762), QueueHelper.SearchFile(1687766));
                KeyCounter = new byte[sLength + QueueHelper.SearchFile(1687770) + QueueHelper.SearchFile(1687774)];

                System.Array.Copy(bPath, QueueHelper.SearchFile(1687778), KeyCounter, QueueHelper.SearchFile(1687782), sLength);
                System.Array.Copy(byIV, QueueHelper.SearchFile(1687786), KeyCounter, sLength, QueueHelper.SearchFile(1687790));
                System.Array.Copy(windowAvailable, QueueHelper.SearchFile(1687794), KeyCounter, sLength + QueueHelper.SearchFile(1687798), QueueHelper.SearchFile(1687802));               
            }
			
			
            System.Security.Cryptography.SHA256 cRijndael = System.Security.Cryptography.SHA256.Create();
            byte[] bCipher = cRijndael.ComputeHash(KeyCounter);

            // AttachToolbox is applied only when Revision equals a constant. In the owner branch
            // it also gets windowAvailable, matching LoadConnection's use of lineID.
            if(Revision == QueueHelper.SearchFile(1687806))
            {
                if(keywordsID)
                {
                    bCipher = AttachToolbox(bPath, bCipher, null);
                }
                else
                {
                    bCipher = AttachToolbox(bPath, bCipher, windowAvailable);
                }
            }				
				
            byte[] byKey2 = new byte[QueueHelper.SearchFile(1687810)];
            // A fresh MethodLoader is used here, so the shared windowAvailable field loader is
            // left as it was.
            MethodLoader cTest = new MethodLoader();
            cTest.DeleteDomain(QueueHelper.SearchFile(1687814) != 0, byKey2, bCipher);

            // this.firstCategory is replaced with a new array from two ToggleBitmap passes. From
            // here on it is the passphrase for the non-ObjectKey path.
            this.firstCategory = new byte[QueueHelper.SearchFile(1687818)];
            cTest.ToggleBitmap(KeyCounter2, QueueHelper.SearchFile(1687822), this.firstCategory, QueueHelper.SearchFile(1687826));
            int z = cTest.ToggleBitmap(KeyCounter2, QueueHelper.SearchFile(1687830), this.firstCategory, QueueHelper.SearchFile(1687834));
            
            
            AesBlockCipher k = new AesBlockCipher();            
            // The rebuilt key sets up AesBlockCipher, which is then run over the uriSet parameter
            // into bResult.
            k.NavigateAssembly(QueueHelper.SearchFile(1687838) != 0, this.firstCategory);
            int y = k.EnableWindow(uriSet, QueueHelper.SearchFile(1687842), bResult, QueueHelper.SearchFile(1687846));
        }

        internal override ReferenceManager DeleteEditor()
        {
            int iconTypeKey;
            int iconValueKey;
            string groupPathString;
            // The branch on key length picks the two numeric entries and the group name string. In
            // the first branch iconValueKey also depends on the DisableAddin flag.
            if(base.KeyLengthInBits == QueueHelper.SearchFile(1687850))
            {
                iconTypeKey=QueueHelper.SearchFile(1687854);
                iconValueKey = keywordsID?QueueHelper.SearchFile(1687862):QueueHelper.SearchFile(1687858);
                groupPathString = LineManager.ExtractControl(499180);
            }
            else
            {
                iconTypeKey=QueueHelper.SearchFile(1687866);
                iconValueKey=QueueHelper.SearchFile(1687870);
                groupPathString = LineManager.ExtractControl(499167);
            }

			// The result starts from the base dictionary. The three derived arrays are added only
			// when EnableWindow's generated-key branch has filled them.
			ReferenceManager xc = base.DeleteEditor();
            if(uriSet != null)
            {
                xc[LineManager.ExtractControl(507457)]= new SolutionService(uriSet);
            }

            if(previousLock != null)
            {
                xc[LineManager.ExtractControl(507464)]= new SolutionService(previousLock);
            }

            if(urlCollection != null)
            {
                xc[LineManager.ExtractControl(503298)]= new SolutionService(urlCollection);
            }
            
            xc[LineManager.ExtractControl(24807)]  = new PdfNumber(iconTypeKey);
            xc[LineManager.ExtractControl(14985)]  = new PdfNumber(iconValueKey);
            xc[LineManager.ExtractControl(504691)] = new GroupEditor(LineManager.ExtractControl(504678));
            xc[LineManager.ExtractControl(504702)] = new GroupEditor(LineManager.ExtractControl(504678));

            // The inner dictionary records the group name string, a fixed name and
            // base.KeyLengthInBits. It is then nested in the outer dictionary under a fixed name.
            PdfDictionary bi = new PdfDictionary();
            bi[LineManager.ExtractControl(499931)]=new GroupEditor(groupPathString);
            bi[LineManager.ExtractControl(499399)]=new GroupEditor(LineManager.ExtractControl(500886));
            bi[LineManager.ExtractControl(496860)]=new PdfNumber(base.KeyLengthInBits);

            PdfDictionary bl = new PdfDictionary();
            bl[LineManager.ExtractControl(504678)]=bi;
            xc[LineManager.ExtractControl(499924)]=bl;

            // The boolean entry is written only when the 1/0 value of EncryptMetadata equals a
            // constant, so the other case adds no entry at all.
            if((this.EncryptMetadata ? 1 : 0) == QueueHelper.SearchFile(1687874))
            {
                xc[LineManager.ExtractControl(501135)]= new PdfBoolean(QueueHelper.SearchFile(1687878) != 0);
            }

            return xc;
        }
    }
}
