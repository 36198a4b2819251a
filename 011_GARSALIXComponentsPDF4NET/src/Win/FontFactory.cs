namespace GARSALIX.Components.PDF4NET.Win
{
    #region using directives

    using System;
    
    #endregion

    /// <summary>
    /// Summary
    /// </summary>
    internal class DatabaseDesigner
    {
        #region Construtor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tableAssistant">Data list.</param>
        /// <param name="urlEditor">Name.</param>
        internal DatabaseDesigner(ToolbarList tableAssistant, string urlEditor)
        {
            this.dataList = tableAssistant;
        }
        #endregion

     
        #region Variáveis Locais

        /// <summary>
        /// Defines MAX_HTBLHEIGHT.
        /// </summary>
        private const int childQuery = 5119;

        /// <summary>
        /// Defines VALUES_DISPOSED.
        /// </summary>
        private const short valuesDisposed = 9;

        /// <summary>
        /// Defines URL_DISPOSED.
        /// </summary>
        private const short urlDisposed = 12;

        /// <summary>
        /// Defines MESSAGE_INITIALIZED.
        /// </summary>
        private const short messageInitialized = 0x0100;

        /// <summary>
        /// Defines NEXT_NAMES.
        /// </summary>
        private const short nextNames = 0x0100 + 1; // 257

        /// <summary>
        /// Defines WRAPPER_LENGTH.
        /// </summary>
        private const short wrapperLength = 0x0100 + 1 + 1; // 258;

        /// <summary>
        /// Defines URL_CACHE.
        /// </summary>
        private const short urlCache = 4095;
    
        /// <summary>
        /// Defines VARIABLE_HEADER.
        /// </summary>
        private const short variableHeader = 511; 

        /// <summary>
        /// Defines SESSION_I_D.
        /// </summary>
        private const int sessionID = 9001;

        /// <summary>
        /// Defines NAME_COUNT.
        /// </summary>
        private const int nameCount = 5;

        /// <summary>
        /// Defines LAST_NAME.
        /// </summary>
        private const int lastName = 10000;

        /// <summary>
        /// Defines CURRENT_SESSION.
        /// </summary>
        private bool currentSession = true;

        /// <summary>
        /// Defines LINE_I_D.
        /// </summary>
        private short lineID;

        /// <summary>
        /// Defines NAME_INSTANCE.
        /// </summary>
        private short nameInstance;

        /// <summary>
        /// Defines CURRENT_DATA.
        /// </summary>
        private short currentData;

        /// <summary>
        /// Defines ID_TOKEN.
        /// </summary>
        private int idToken;

        /// <summary>
        /// Defines CANCEL_INSTANCE.
        /// </summary>
        private int cancelInstance;

        /// <summary>
        /// Defines VERSION_LENGTH.
        /// </summary>
        private int versionLength;

        /// <summary>
        /// Defines LAST_OPTIONS.
        /// </summary>
        private int lastOptions;

        /// <summary>
        /// Defines CONTAINER_LENGTH.
        /// </summary>
        private long containerLength;

        /// <summary>
        /// Defines TIMER.
        /// </summary>
        private bool timer;

        /// <summary>
        /// Defines URI_I_D.
        /// </summary>
        private int uriID;

        /// <summary>
        /// Defines PATH_COLLECTION.
        /// </summary>
        private int pathCollection;

        /// <summary>
        /// Defines ID_I_D.
        /// </summary>
        private int idID;

        /// <summary>
        /// Defines DATA_DISPOSED.
        /// </summary>
        private int dataDisposed;

        /// <summary>
        /// Defines NEXT_ID.
        /// </summary>
        private FormSerializer[] nextId;

        /// <summary>
        /// Defines CHILD_PROP_STORE.
        /// </summary>
        private int childPropStore;

        /// <summary>
        /// Defines FIRST_FONT.
        /// </summary>
        private int firstFont;

        /// <summary>
        /// Defines WINDOW_COLLECTION.
        /// </summary>
        private int windowCollection;

        /// <summary>
        /// Defines CURRENT_NODE.
        /// </summary>
        private int currentNode;

        /// <summary>
        /// Defines COLOR_ENABLED.
        /// </summary>
        private int colorEnabled;

        /// <summary>
        /// Defines ADDRESS_CACHE.
        /// </summary>
        private int addressCache;

        /// <summary>
        /// Defines QUERY_COLLECTION.
        /// </summary>
        private QueueEditor[] queryCollection;

        /// <summary>
        /// Defines DATA_LIST.
        /// </summary>
        private ToolbarList dataList;

        /// <summary>
        /// Struct FormSerializer.
        /// </summary>
        private struct FormSerializer
        {
            #region Instance Fields

            /// <summary>
            /// Defines currentSession.
            /// </summary>
            internal int currentSession;

            /// <summary>
            /// Defines valuesDisposed.
            /// </summary>
            internal short valuesDisposed;

            /// <summary>
            /// Defines urlDisposed.
            /// </summary>
            internal byte urlDisposed;

            /// <summary>
            /// Defines messageInitialized.
            /// </summary>
            internal byte messageInitialized;
            #endregion
        }

        /// <summary>
        /// Struct QueueEditor.
        /// </summary>
        private struct QueueEditor
        {
            #region Instance Fields

            /// <summary>
            /// Defines currentSession.
            /// </summary>
            internal int currentSession;

            /// <summary>
            /// Defines valuesDisposed.
            /// </summary>
            internal short valuesDisposed;
            #endregion
        }
        #endregion
     
        #region Métodos Privados

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        /// <returns>true/false.</returns>
        internal bool RemoveConfig()
        {
            this.nextId = null;
            this.timer = false;
            this.queryCollection = null;

            return true;
        }

        /// <summary>
        /// Initialize the compressor.
        /// </summary>
        /// <param name="currentSession">Desired compression algorithm.</param>
        /// <returns>true where everything was ok, otherwise false.</returns>
        internal bool UpdateResource(short currentSession)
        {
            return this.PublishAssistant(currentSession);
        }

        /// <summary>
        /// Compress a block of data.
        /// </summary>
        /// <returns> true.</returns>
        internal bool CloneCondition()
        {
            return this.ViewEditor();
        }

        /// <summary>
        /// Terminate the compression.
        /// </summary>
        /// <returns>true.</returns>
        internal bool OrderAssistant()
        {
            return this.ToggleToolbox();
        }

        internal void ExtractOptions()
        {
            this.SelectLine();
        }

        /// <summary>
        /// Initialize the dictionary.
        /// </summary>
        /// <returns>true where everything was ok, otherwise false.</returns>
        private bool OpenSelection()
        {
            if (nextId == null)
            {
                this.nextId = new FormSerializer[childQuery];

                int i = 255;
                while (i >= 0)
                {
                    this.nextId[i].urlDisposed = (byte)i;
                    this.nextId[i].messageInitialized = (byte)i;
                    this.nextId[i].valuesDisposed = 1;
                    this.nextId[i].currentSession = -1;
                    i--;
                }

                Array.Clear(this.nextId, messageInitialized, 2);
            }

            return true;
        }

        /// <summary>
        /// Clear the dictionary.
        /// </summary>
        /// <param name="currentSession">Property.</param>
        /// <returns>true.</returns>
        private bool PublishAssistant(short currentSession)
        {
            if (this.nextId == null)
            {
                this.OpenSelection();
            }

            if (this.dataList.currentSession[0] == 0 && (this.dataList.currentSession[1] & 0x01) != 0)
            {
                if (!this.timer)
                {
                    this.OpenSelection();
                    this.timer = true;
                }

                this.nameInstance = variableHeader;
            }
            else
            {
                this.nameInstance = variableHeader - 1; // 510
                this.timer = false;
            }

            this.lineID = valuesDisposed;
            this.cancelInstance = 0;
            this.idToken = 0;
            this.lastOptions = 0;
            this.versionLength = variableHeader;
            this.containerLength = (long)this.dataList.messageInitialized * 8;

            this.idID = wrapperLength;        // The first free position above the alphabet
            Array.Clear(this.nextId, this.idID, (this.nextId.Length - wrapperLength)); // Clean completely the hash of previous compress
            this.pathCollection = -1;
            this.dataDisposed = this.versionLength - 1;

            return true;

        }

        /// <summary>
        /// Decompress a buffer on the SS stream.
        /// </summary>
        /// <param name="currentSession">Buffer that receives the data read from SS.</param>
        /// <param name="valuesDisposed">Buffer offset.</param>
        /// <param name="urlDisposed">Buffer len.</param>
        /// <returns>-1 error or the len read.</returns>
        private bool AllocateDirectory(byte[] currentSession, int valuesDisposed, int urlDisposed)
        {
            return this.AddAssembly(currentSession, valuesDisposed, urlDisposed, false, AddinList.ToggleFile(463083));
        }

        /// <summary>
        /// Decompress a buffer on the SS stream.
        /// </summary>
        /// <param name="currentSession">Buffer that receives the data read from SS.</param>
        /// <param name="valuesDisposed">Buffer offset.</param>
        /// <param name="urlDisposed">Buffer len.</param>
        /// <returns>-1 error or the len read.</returns>
        private bool FindStore(byte[] currentSession, int valuesDisposed, int urlDisposed)
        {
            return this.AddAssembly(currentSession, valuesDisposed, urlDisposed, true, AddinList.ToggleFile(463102));
        }

        private bool AddAssembly(byte[] currentSession, int valuesDisposed, int urlDisposed, bool messageInitialized, string nextNames)
        {
            int j, des_len;
            int ptr, len, idx;
            short code = 0;
            len = urlDisposed;

            ptr = valuesDisposed;

            // Decompress and copy data, instead of writing literally
            if (this.lastOptions != 0)
            {
                j = this.uriID;

                ptr = valuesDisposed;
                des_len = this.nextId[j].valuesDisposed - this.lastOptions;
                if (des_len > len)
                {
                    this.lastOptions += len;
                    for (; des_len > len && j != -1; des_len--)
                    {
                        j = this.nextId[j].currentSession;
                    }

                    if (messageInitialized || j != -1)
                    {
                        idx = len;
                        while (idx > 0 && (messageInitialized || j != -1))
                        {
                            idx--;
                            currentSession[ptr + idx] = this.nextId[j].urlDisposed;

                            j = this.nextId[j].currentSession;
                        }
                    }

                    return true;
                }

                ptr += des_len;
                len -= des_len;

                idx = 0;
                while (des_len > 0 && (messageInitialized || j != -1))
                {
                    des_len--;
                    idx--;
                    currentSession[ptr + idx] = this.nextId[j].urlDisposed;

                    j = this.nextId[j].currentSession;
                }

                this.lastOptions = 0;
            }

            while (len > 0)
            {
                this.JoinDatabase(out code, messageInitialized);
                if (code == DatabaseDesigner.nextNames)
                {
                    break;
                }

                if (code == DatabaseDesigner.messageInitialized)
                {
                    do
                    {
                        this.idID = wrapperLength; // The first free position above the alphabet

                        Array.Clear(this.nextId, this.idID, (this.nextId.Length - wrapperLength)); // Clean completely the hash of previous decompress

                        this.lineID = DatabaseDesigner.valuesDisposed;
                        this.versionLength = variableHeader;
                        this.dataDisposed = this.versionLength - (messageInitialized ? 0 : 1);

                        this.JoinDatabase(out code, messageInitialized);

                    } while (code == DatabaseDesigner.messageInitialized);

                    if (code == DatabaseDesigner.nextNames)
                    {
                        break;
                    }
                    else if (code > DatabaseDesigner.messageInitialized)
                    {
                        return false;
                    }
                    else
                    {
                        currentSession[ptr] = (byte)code;
                        ptr++;
                        len--;

                        this.pathCollection = code;
                    }
                }
                else
                {
                    int savedCode = code;
                    if (this.idID < 0 || this.idID >= childQuery)
                    {
                        return false;
                    }

                    this.nextId[this.idID].currentSession = this.pathCollection;
                    if (this.nextId[this.idID].currentSession < 0 || this.nextId[this.idID].currentSession >= childQuery)
                    {
                        return false;
                    }

                    this.nextId[this.idID].messageInitialized = this.nextId[this.nextId[this.idID].currentSession].messageInitialized;

                    this.nextId[this.idID].valuesDisposed = (short)(this.nextId[this.nextId[this.idID].currentSession].valuesDisposed + 1);

                    this.nextId[this.idID].urlDisposed = (byte)(savedCode < this.idID ? this.nextId[savedCode].messageInitialized : this.nextId[this.idID].messageInitialized);

                    if (++this.idID > this.dataDisposed)
                    {
                        this.lineID++;
                        if (this.lineID > DatabaseDesigner.urlDisposed) // 12
                        {
                            this.lineID = DatabaseDesigner.urlDisposed;
                        }

                        this.versionLength = UpdateTextFile(this.lineID);
                        this.dataDisposed = this.versionLength - (messageInitialized ? 0 : 1);

                    }

                    this.pathCollection = code;

                    // Write all
                    if (code >= wrapperLength)     // Repeated code
                    {

                        des_len = ptr;

                        // The below condition should never happen, because when initializing
                        // the hash, the alphabet gets values 0 - 255.
                        if (this.nextId[savedCode].valuesDisposed == 0)
                        {
                            return false;
                        }

                        if (messageInitialized)
                        {
                            // Get the pointed string

                            int k;
                            if (this.nextId[savedCode].valuesDisposed > len)
                            {
                                this.uriID = code;
                                while (this.nextId[savedCode].valuesDisposed > len)
                                {
                                    savedCode = this.nextId[savedCode].currentSession;
                                }

                                this.lastOptions = len;
                                k = len;
                                while (k > 0)
                                {
                                    k--;
                                    currentSession[ptr + k] = this.nextId[savedCode].urlDisposed;
                                    savedCode = this.nextId[savedCode].currentSession;
                                    len--;
                                }

                                break;
                            }

                            // Copy the pointed string
                            ptr += this.nextId[savedCode].valuesDisposed;
                            len -= this.nextId[savedCode].valuesDisposed;
                            idx = ptr;
                            while (idx > des_len)
                            {
                                idx--;
                                currentSession[idx] = this.nextId[savedCode].urlDisposed;

                                savedCode = this.nextId[savedCode].currentSession;
                                if (savedCode == -1)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Get the pointed string
                            int k;
                            if (this.nextId[savedCode].valuesDisposed > len)
                            {
                                /* Occur in invalid compress. This is here in order to avoid memcpy overlapping */
                                this.uriID = code;
                                while (savedCode != -1 && this.nextId[savedCode].valuesDisposed > len)
                                {
                                    savedCode = this.nextId[savedCode].currentSession;
                                }

                                if (savedCode == -1)
                                {
                                    break;
                                }

                                this.lastOptions = len;
                                k = len;
                                while (k > 0 && savedCode != -1)
                                {
                                    k--;
                                    currentSession[ptr + k] = this.nextId[savedCode].urlDisposed;
                                    savedCode = this.nextId[savedCode].currentSession;
                                    len--;
                                }

                                if (savedCode == -1)
                                {
                                    break;
                                }

                                this.BatchBuildGroup();

                                break;
                            }

                            int str_len = this.nextId[savedCode].valuesDisposed;

                            k = str_len;

                            do
                            {
                                k--;
                                int chr = this.nextId[savedCode].urlDisposed;
                                savedCode = this.nextId[savedCode].currentSession;
                                currentSession[ptr + k] = (byte)chr;

                            } while (savedCode != -1 && k > 0);

                            if (savedCode != -1)
                            {
                                this.BatchBuildGroup();
                                break;
                            }

                            /* Else write and copy into SRC */
                            ptr += str_len;
                            len -= str_len;

                        }
                    }
                    else
                    {
                        currentSession[ptr] = (byte)code;
                        ptr++;
                        len--;
                    }
                }
            }

            if (len > 0)
            {
                if (code == DatabaseDesigner.nextNames)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

     
        #region Métodos Públicos

        /// <summary>
        /// Allocates the hash table.
        /// </summary>
        /// <returns>true.</returns>
        internal bool ListConnection()
        {
            this.queryCollection = new QueueEditor[sessionID];
            return true;
        }

        /// <summary>
        /// Compress a buffer on the SS stream.
        /// </summary>
        /// <returns>true.</returns>
        private bool ViewEditor()
        {
            if (this.queryCollection == null)
            {
                bool ret = this.ListConnection();
            }

            this.lineID = (short)(valuesDisposed);           // Num of bits for iteration 1
            this.nameInstance = (short)(variableHeader);     // Max value for these bits
            this.currentData = wrapperLength;                // 257 = PRO_BIT, 258 is the first empty
            this.cancelInstance = 0;
            this.idToken = 0;                          // Indicates the num of all bits read
            this.firstFont = (int)(lastName);
            this.windowCollection = 0;                       // Statistic about compressing
            this.currentNode = 0;                          // Num of SS in
            this.colorEnabled = 0;                        // Num of SS out
            this.addressCache = this.dataList.valuesDisposed - 1 - 4;
            this.RebuildFile();
            this.childPropStore = -1;                           // Receives the fist read chars

            return true;
        }

        /// <summary>
        /// Normally, this method will do nothing. Compress mode writes in CC directly,
        /// that is rather quickly rather SS stream. In the case when CC is small,
        /// and less then 32 bits are sent to CC, this functions will do the write.
        /// This is done at the end of each block.
        /// Finish the compression.
        /// </summary>
        /// <returns>true.</returns>
        private bool ToggleToolbox()
        {
            if (this.dataList.urlDisposed > 0)
            {
                this.dataList.messageInitialized = this.dataList.urlDisposed;
                bool ret = this.dataList.ConnectAssistant();
                this.dataList.urlDisposed = 0;
            }

            if (this.childPropStore != -1)
            {
                this.LoadOptions(this.childPropStore);
                this.childPropStore = -1;
            }

            this.LoadOptions(nextNames); // 257
            if (this.cancelInstance > 0)
            {
                this.dataList.currentSession[this.dataList.urlDisposed] = (byte)(this.idToken << (8 - this.cancelInstance));
                this.dataList.urlDisposed++;
            }

            this.dataList.messageInitialized = this.dataList.urlDisposed;

            return true;
        }

        /// <summary>
        /// Compress a block of data.
        /// </summary>
        /// <param name="currentSession">ASCII data to possible compress.</param>
        /// <param name="valuesDisposed">Buffer offset.</param>
        /// <param name="urlDisposed">Buffer len.</param>
        /// <returns>true.</returns>
        internal bool SaveReference(byte[] currentSession, int valuesDisposed, int urlDisposed)
        {
            if (this.childPropStore == -1 && urlDisposed > 0)
            {
                this.LoadOptions(nextNames - 1); // 256
                this.childPropStore = currentSession[valuesDisposed];
                valuesDisposed++;
                urlDisposed--;
                this.currentNode++;
            }
            while (urlDisposed > 0)
            {
                int chr = currentSession[valuesDisposed];
                valuesDisposed++;
                urlDisposed--;
                this.currentNode++;

                int idx = (chr << 12) + this.childPropStore;
                int h = (chr << 5) ^ this.childPropStore;
                if (h >= sessionID) // 9001
                {
                    h -= sessionID;
                }

                if (this.queryCollection[h].currentSession == idx)
                {
                    this.childPropStore = this.queryCollection[h].valuesDisposed;
                }
                else
                {
                    bool found = false;
                    if (this.queryCollection[h].currentSession >= 0)
                    {
                        int inc = sessionID - h;
                        if (h == 0)
                            inc = 1;
                        do
                        {
                            h -= inc;
                            if (h < 0)
                            {
                                h += sessionID;
                            }

                            if (this.queryCollection[h].currentSession == idx)
                            {
                                this.childPropStore = this.queryCollection[h].valuesDisposed;
                                found = true;
                                break;
                            }

                        } while (this.queryCollection[h].currentSession >= 0);
                    }

                    if (!found)
                    {
                        if (this.dataList.urlDisposed > this.addressCache)
                        {
                            this.dataList.messageInitialized = this.dataList.urlDisposed;
                            bool ret = this.dataList.ConnectAssistant();
                            this.dataList.urlDisposed = 0;
                        }

                        this.LoadOptions(this.childPropStore);
                        this.childPropStore = chr;
                        this.queryCollection[h].valuesDisposed = this.currentData;
                        this.currentData++;
                        this.queryCollection[h].currentSession = idx;

                        if (this.currentData == 4094)
                        {
                            /* Maximum length for 12 bits */
                            this.RebuildFile();
                            this.windowCollection = 0;
                            this.currentNode = 0;
                            this.colorEnabled = 0;
                            this.currentData = wrapperLength;
                            this.LoadOptions(nextNames - 1); // 256
                            this.lineID = DatabaseDesigner.valuesDisposed;
                            this.nameInstance = variableHeader;
                        }
                        else if (this.currentData > this.nameInstance)
                        {
                            /* Increase code size */
                            this.lineID++;
                            this.nameInstance = (short)(UpdateTextFile(this.lineID));
                        }
                        else if (this.currentNode >= this.firstFont)
                        {
                            /* Shift */
                            this.firstFont = this.currentNode + lastName; // 10000
                            int compressionLevel;
                            if (this.currentNode > 0x7fffff)
                            {
                                /* prevents overflow */
                                compressionLevel = this.colorEnabled >> 8;
                                compressionLevel = compressionLevel == 0 ? int.MaxValue : this.currentNode / compressionLevel;
                            }
                            else
                            {
                                compressionLevel = (this.currentNode << 8) / this.colorEnabled;
                            }

                            if (compressionLevel <= this.windowCollection)
                            {
                                this.RebuildFile();
                                this.windowCollection = 0;
                                this.currentNode = 0;
                                this.colorEnabled = 0;
                                this.currentData = wrapperLength;
                                this.LoadOptions(nextNames - 1); // 256
                                this.lineID = DatabaseDesigner.valuesDisposed;
                                this.nameInstance = variableHeader;
                            }
                            else
                            {
                                this.windowCollection = compressionLevel;
                            }
                        }
                    }
                }
            }

            return true;
        }
        #endregion
        
        #region Métodos Privados

        /// <summary>
        /// Deallocate resources.
        /// </summary>
        private void SelectLine()
        {
            this.nextId = null;
            this.queryCollection = null;
        }

        /// <summary>
        /// Increase code size
        /// </summary>
        /// <param name="currentSession">Number of bits.</param>
        /// <returns>Mask bits.</returns>
        private static int UpdateTextFile(int currentSession)
        {
            return ((1 << currentSession) - 1);
        }

        /// <summary>
        /// Load the bits to output buffer.
        /// </summary>
        /// <param name="currentSession">Property.</param>
        private void LoadOptions(int currentSession)
        {
            // Store the code
            this.idToken = (int)((this.idToken << this.lineID) | currentSession);

            // Increase by lenght code
            this.cancelInstance += this.lineID;

            // If lenght of written bits  greater than 0 then write directly to
            // the output buffer
            this.dataList.currentSession[this.dataList.urlDisposed] = ((byte)(this.idToken >> (this.cancelInstance - 8)));
            this.dataList.urlDisposed++;
            this.cancelInstance -= 8;

            if (this.cancelInstance >= 8)
            {
                this.dataList.currentSession[this.dataList.urlDisposed] = ((byte)(this.idToken >> (this.cancelInstance - 8)));
                this.dataList.urlDisposed++;
                this.cancelInstance -= 8;
            }

            this.colorEnabled += this.lineID;
        }

        /// <summary>
        /// Clears the hash table.
        /// </summary>
        private void RebuildFile()
        {
            int i = sessionID - 1; // 9000
            int j = i - 7;
            while (j >= 0)
            {
                j -= 8;
                this.queryCollection[i - 7].currentSession = -1;
                this.queryCollection[i - 6].currentSession = -1;
                this.queryCollection[i - 5].currentSession = -1;
                this.queryCollection[i - 4].currentSession = -1;
                this.queryCollection[i - 3].currentSession = -1;
                this.queryCollection[i - 2].currentSession = -1;
                this.queryCollection[i - 1].currentSession = -1;
                this.queryCollection[i].currentSession = -1;
                i -= 8;
            }

            j += 8;
            while (j > 0)
            {
                this.queryCollection[i].currentSession = -1;
                j--;
                i--;
            }
        }

        /// <summary>
        /// Read bits from the input buffer.
        /// </summary>
        /// <param name="currentSession">Read bits.</param>
        /// <param name="valuesDisposed">Decompress mode.</param>
        private void JoinDatabase(out short currentSession, bool valuesDisposed)
        {
            if (this.currentSession)
            {
                if (this.containerLength < this.lineID)
                {
                    currentSession = nextNames; // IGNORE
                    return;
                }

                if (valuesDisposed)
                {
                    this.FreeClient(out currentSession); // Bits are from first to last
                }
                else
                {
                    this.EnableBookmark(out currentSession); // Bits are from last to first
                }

                this.containerLength -= this.lineID;
            }
            else
            {
                if (valuesDisposed)
                {
                    this.FreeClient(out currentSession);
                }
                else
                {
                    this.EnableBookmark(out currentSession);
                }
            }
        }

        /// <summary>
        /// Read bits from the input buffer (last first)
        /// Faster than the BF, since the bit order is the same with the encode process
        /// </summary>
        /// <param name="currentSession">Read bits.</param>
        private void EnableBookmark(out short currentSession)
        {
            this.idToken = (int)((this.idToken << 8) | this.dataList.currentSession[this.dataList.urlDisposed]);
            this.dataList.urlDisposed++;

            this.cancelInstance += 8;
            if (this.cancelInstance < this.lineID)
            {
                this.idToken = (int)((this.idToken << 8) | this.dataList.currentSession[this.dataList.urlDisposed]);
                this.dataList.urlDisposed++;

                this.cancelInstance += 8; // This prevents the possibility the same byte to be readed again if the first "if" does remove 2 times
            }

            currentSession = (short)((this.idToken >> (this.cancelInstance - this.lineID)) & this.versionLength);
            this.cancelInstance -= this.lineID;
        }

        /// <summary>
        /// Read bits from the input buffer (first last).
        /// </summary>
        /// <param name="currentSession">Read bits.</param>
        private void FreeClient(out short currentSession)
        {
            this.idToken |= this.dataList.currentSession[this.dataList.urlDisposed] << this.cancelInstance;
            this.dataList.urlDisposed++;
            this.cancelInstance += 8;
            if (this.cancelInstance < this.lineID)
            {
                this.idToken |= this.dataList.currentSession[this.dataList.urlDisposed] << this.cancelInstance;
                this.dataList.urlDisposed++;
                this.cancelInstance += 8; // This prevents the possibility the same byte to be readed again if the first "if" does remove 2 times
            }

            currentSession = (short)(this.idToken & this.versionLength);
            this.idToken >>= this.lineID;
            this.cancelInstance -= this.lineID;
        }

        private void BatchBuildGroup()
        {
        }
		#endregion
    }

    internal class BookmarkToken
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BookmarkToken()
            : base()
        {
        }

        /// <summary>
        /// Return the image size supposing that the stream is a JPEG image.
        /// </summary>
        /// <param name="stream">The sstream</param>
        /// <param name="width">The width</param>
        /// <param name="height">The height</param>
        /// <param name="componentsCount">Components count</param>
        internal void JoinConnection(System.IO.Stream currentSession, out int valuesDisposed, out int urlDisposed, out int messageInitialized)
        {
            #region License

            BitMiracle.Jpeg2k.LicenseManager.SetLicense(AddinList.ToggleFile(463133), AddinList.ToggleFile(463192));

            #endregion

            using (BitMiracle.Jpeg2k.J2kImage image = new BitMiracle.Jpeg2k.J2kImage(currentSession))
            {
                BitMiracle.Jpeg2k.J2kDecodingOptions opts = new BitMiracle.Jpeg2k.J2kDecodingOptions();
                opts.UpsampleComponents = true;

                valuesDisposed = image.Width;
                urlDisposed = image.Height;
                messageInitialized = image.ComponentsInfo.Count;
            }
        }

        /// <summary>
        /// Process a JPEG 2000 image inside a stream and converts it to a PDFImageStream
        /// </summary>
        /// <param name="image">The image to process.</param>
        /// <param name="isJpxFormat">Indicates if the image is in JPX format.</param>
        /// <returns></returns>
        internal GARSALIX.Components.PDF4NET.Core.PDFImageStream ToggleFile(System.IO.Stream currentSession, bool valuesDisposed, ref int urlDisposed, ref int messageInitialized)
        {
            GARSALIX.Components.PDF4NET.Core.PDFImageStream stream = new GARSALIX.Components.PDF4NET.Core.PDFImageStream(1, 1);

            this.ToggleFile(currentSession, stream, valuesDisposed, ref urlDisposed, ref messageInitialized);

            return stream;
        }

        /// <summary>
        /// Process a JPEG 2000 image inside a stream and converts it to a PDFImageStream
        /// </summary>
        /// <param name="image">The image to process.</param>
        /// <param name="stream">The output stream.</param>
        /// <param name="isJpxFormat">Indicates if the image is in JPX format.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="componentsCount">Components count.</param>
        internal void ToggleFile(System.IO.Stream currentSession, GARSALIX.Components.PDF4NET.Core.PDFImageStream valuesDisposed, bool urlDisposed, ref int messageInitialized, ref int nextNames)
        {
            #region License

            BitMiracle.Jpeg2k.LicenseManager.SetLicense(AddinList.ToggleFile(463235), AddinList.ToggleFile(463192));

            #endregion

            BitMiracle.Jpeg2k.J2kOpenOptions decoder_Params = new BitMiracle.Jpeg2k.J2kOpenOptions();
            decoder_Params.IgnoreColorInformation = true;

            using (BitMiracle.Jpeg2k.J2kImage image = new BitMiracle.Jpeg2k.J2kImage(currentSession, decoder_Params))
            {
                BitMiracle.Jpeg2k.J2kDecodingOptions opts = new BitMiracle.Jpeg2k.J2kDecodingOptions();
                opts.UpsampleComponents = true;

                int componentsCount = image.ComponentsInfo.Count;
                BitMiracle.Jpeg2k.J2kColorSpace colorSpace = image.ColorSpace;
                switch (colorSpace)
                {
                    case BitMiracle.Jpeg2k.J2kColorSpace.Srgb:
                        if (componentsCount == 4 & urlDisposed)
                        {
                            componentsCount = 3;
                        }
                        break;

                    case BitMiracle.Jpeg2k.J2kColorSpace.Cmyk:
                        if (componentsCount == 5 & urlDisposed)
                        {
                            componentsCount = 4;
                        }
                        break;

                    case BitMiracle.Jpeg2k.J2kColorSpace.Gray:
                        if (componentsCount == 2 & urlDisposed)
                        {
                            componentsCount = 1;
                        }
                        break;
                }

                if (messageInitialized != image.Width || nextNames != image.Height || valuesDisposed.Length == 0)
                {
                    messageInitialized = image.Width;
                    nextNames = image.Height;
                    GARSALIX.Components.PDF4NET.Core.PDFImageStream strm = new GARSALIX.Components.PDF4NET.Core.PDFImageStream(messageInitialized * componentsCount, image.Height);
                    valuesDisposed.SetStrips(messageInitialized * componentsCount, image.Height, strm.Strips);
                }

                try
                {
                    BitMiracle.Jpeg2k.J2kImageData data = image.Decode(opts);
                    BitMiracle.Jpeg2k.J2kPixels[] componentPixels = new BitMiracle.Jpeg2k.J2kPixels[componentsCount];
                    for (int comp = 0; comp < componentPixels.Length; ++comp)
                    {
                        componentPixels[comp] = data.Components[comp].GetPixels(); //get pixels from component
                    }

                    int count = componentPixels[0].Count;

                    int index = 0;
                    byte[] strip = valuesDisposed.Strips[0];
                    int i = 0;
                    for (int pixel = 0; pixel < count; ++pixel)
                    {
                        index = 0;
                        for (; index < componentPixels.Length; ++index)
                        {
                            strip[i++] = (byte)componentPixels[index][pixel];
                        }
                    }
                }
                catch
                {
                    throw;
                }

                if (valuesDisposed.Length < (messageInitialized * nextNames * image.ComponentsInfo.Count))
                {
                    valuesDisposed.SetLength(messageInitialized * nextNames * image.ComponentsInfo.Count);
                }

                valuesDisposed.Position = 0;
            }
        }
    }
}
