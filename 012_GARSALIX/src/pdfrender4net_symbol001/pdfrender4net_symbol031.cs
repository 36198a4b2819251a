/*
 * Loads a PDF or FDF document from a stream into an in-memory object graph and writes that graph
 * back out as a new file. OpenDocument checks the header and builds a table of object offsets in
 * _pdfObjects from classic xref tables, xref streams, or a scan of the whole file. If the trailer
 * names an encryption dictionary, it sets up a security handler, asking for passwords through
 * PasswordDialog, and then flattens the page tree into _pdfPageList. GetPdfObject parses objects
 * on demand from their bytes and caches them by object number, and the Resolve* and LoadObjectTree
 * methods replace references with loaded objects. Saving runs PrepareForSave, then Save, which
 * numbers and writes the encryption dictionary, the Info dictionary and the catalog tree, followed
 * by the xref table and trailer. The table also holds two shared entries: "objectStreams" for
 * decoded object streams and "fileOffsets", the sorted offsets that bound each object's read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using PdfObject = global::pdfrender4net_symbol00.pdfrender4net_symbol051;
using PdfIndirectObject = global::pdfrender4net_symbol02.pdfrender4net_symbol021;
using PdfArray = global::pdfrender4net_symbol031.pdfrender4net_symbol021;
using PdfBoolean = global::pdfrender4net_symbol031.pdfrender4net_symbol001;
using PdfReference = global::pdfrender4net_symbol07.pdfrender4net_symbol001;
using PdfNull = global::pdfrender4net_symbol041.pdfrender4net_symbol06;
using PdfDictionary = global::pdfrender4net_symbol041.PdfDictionary;
using PdfName = global::pdfrender4net_symbol041.PdfName;
using PdfNumber = global::pdfrender4net_symbol09.PdfNumber;
using PdfString = global::pdfrender4net_symbol021.PdfString;
using PdfEncoding = global::pdfrender4net_symbol041.pdfrender4net_symbol001;
using PasswordEventArgs = global::pdfrender4net_symbol021.pdfrender4net_symbol041;
using PdfSecurityHandler = global::pdfrender4net_symbol06.pdfrender4net_symbol06;
using TokenType = global::pdfrender4net_symbol06.pdfrender4net_symbol05;
using PdfLexer = global::pdfrender4net_symbol08.pdfrender4net_symbol061;
using ObjectStream = global::pdfrender4net_symbol09.pdfrender4net_symbol02;
using ByteSearch = global::pdfrender4net_symbol09.pdfrender4net_symbol06;
using StreamDecoder = global::pdfrender4net_symbol00.pdfrender4net_symbol031;
using PdfException = global::pdfrender4net_symbol05.pdfrender4net_symbol08;
using InvalidPasswordException = global::pdfrender4net_symbol05.pdfrender4net_symbol001;
using EncryptionAlgorithm = global::pdfrender4net_symbol01.pdfrender4net_symbol011;
using KeySize = global::pdfrender4net_symbol01.pdfrender4net_symbol09;


namespace pdfrender4net_symbol001
{
    /// <summary>
    /// Holds the parse state of one document. Dispose only drops cached objects and page links: it
    /// leaves _reader and the source stream alone, so the caller keeps ownership of the stream.
    /// </summary>
    internal class pdfrender4net_symbol031 : IDisposable
    {
        #region Private fields

        /// <summary>
        /// Set to a fresh Guid in the constructor, so two instances opened on the same file still
        /// get different ids; nothing read from the file changes it.
        /// </summary>
        Guid _documentGuid = default(Guid);

        #region Reader

        /// <summary>
        /// Created by OpenDocument over the caller's stream. Every seek and read goes through this
        /// one reader, so methods such as ReadObjectAt and FindPositionOfStartXRef move the shared
        /// position and each one seeks before it reads.
        /// </summary>
        BinaryReader _reader = null;

        /// <summary>
        /// True only while PrepareForSave copies the catalog's /Names entry. When
        /// _includeEmbeddedFiles is false it makes GetPdfObject and ResolveDictionary leave /EF
        /// values shallow.
        /// </summary>
        bool _processingNames = false;

        /// <summary>
        /// Set from PrepareForSave's argument and read together with _processingNames at every /EF
        /// key.
        /// </summary>
        bool _includeEmbeddedFiles = false;

        /// <summary>
        /// Set only by ReadXrefTableFromStart once a full-file scan has produced the object table
        /// and at least one trailer.
        /// </summary>
        bool _hasBeenRebuilt = false;

        /// <summary>
        /// Bytes handed to the security handler in CreateCryptoFilter; the open-time retry loop
        /// replaces them with whatever the PasswordDialog handler supplies.
        /// </summary>
        byte[] _password = null;
        /// <summary>
        /// Holds the first /ID string of an encrypted file's trailer for key checks. On save it
        /// holds the file id that SaveEnding writes twice in /ID.
        /// </summary>
        byte[] _pdfId = null;

        /// <summary>
        /// Only the first /Info reference met while reading trailers is kept, because
        /// ParseSectionTrailer fills it only while it is still null.
        /// </summary>
        PdfReference _infoRef = null;
        PdfIndirectObject _info = null;
        /// <summary>
        /// Holds either a PdfReference or an inline PdfDictionary. Each trailer that has /Encrypt
        /// overwrites it, so the last such trailer processed decides it.
        /// </summary>
        PdfObject _encrypt = null;
        /// <summary>
        /// Assigned in SaveBody from the handler passed to Save, and cleared there first, so
        /// SaveXRef writes an encryption entry only for the current save.
        /// </summary>
        PdfIndirectObject _encryptObject = null;
        /// <summary>
        /// Stays null until the xref data has been read and CreateCryptoFilter succeeds. Everything
        /// parsed before that point, including the trailers and the encryption dictionary itself,
        /// goes through GetPdfObject with no handler.
        /// </summary>
        PdfSecurityHandler _cryptoFilter = null;

        /// <summary>
        /// During opening, this is the offset of the xref section being read; ParseSectionTrailer
        /// moves it to each /Prev value. After SaveXRef it is the offset of the new table in the
        /// output stream.
        /// </summary>
        int _xrefTableOffset = 0;

        /// <summary>
        /// Sum of the entry counts of all classic xref subsections read; entries from xref streams
        /// and the full-file scan are not added.
        /// </summary>
        int _xRefCount = 0;

        /// <summary>
        /// First /Root reference found among the trailers; later trailers cannot replace it.
        /// </summary>
        PdfReference _root = null;
        /// <summary>
        /// Catalog object, loaded from _root in OpenDocument or built by CreateEmptyDocument;
        /// PrepareForSave can replace its dictionary.
        /// </summary>
        PdfIndirectObject _pdfRoot = null;

        // keyed on object number, each entry is an object[4] holding
        // the file offset (negative for objects in an object stream), the generation number,
        // the cached object and the index inside the object stream
        Hashtable _pdfObjects = new Hashtable();

        // the pages of the document in page order
        List<PdfIndirectObject> _pdfPageList = new List<PdfIndirectObject>();
        #endregion

        #endregion


        #region Constructor Methods

        /// <summary>
        /// Constructor method
        /// </summary>        
        internal pdfrender4net_symbol031()
        {
            _xRefCount = 0;
            _hasBeenRebuilt = false;

            // A new id per instance, independent of the /ID stored in the file.
            _documentGuid = Guid.NewGuid();
        }

        #endregion

        #region Input Stream and Document Properties

        /// <summary>
        /// Gets the pdf document unique reference number
        /// </summary>
        internal Guid DocumentId
        {
            get { return _documentGuid; }
        }

        /// <summary>
        /// Gets whether the cross reference table had to be rebuilt by scanning the file
        /// </summary>
        public bool HasBeenRebuilt
        {
            get { return _hasBeenRebuilt; }
        }

        internal PdfIndirectObject Info
        {
            get { return _info; }
            set { _info = value; }
        }

        internal PdfIndirectObject EncryptObject
        {
            get { return _encryptObject; }
            set { _encryptObject = value; }
        }

        public PdfSecurityHandler CryptoFilter
        {
            get { return _cryptoFilter; }
        }

        internal int XrefTableOffset
        {
            get { return _xrefTableOffset; }
        }

        internal int XrefCount
        {
            get { return _xRefCount; }
        }

        internal PdfIndirectObject Root
        {
            get { return _pdfRoot; }
            set { _pdfRoot = value; }
        }

        internal Hashtable PdfObjects
        {
            get { return _pdfObjects; }
        }

        internal List<PdfIndirectObject> PageList
        {
            get { return _pdfPageList; }
        }

        public int PageCount
        {
            // Counts the list that OpenDocument fills from the page tree; a document from
            // CreateEmptyDocument, or one whose /Pages was not a reference, reports zero.
            get { return _pdfPageList.Count; }
        }

        #endregion

        #region Password Dialog Event

        /// <summary>
        /// Raised when a password is needed to decrypt the document
        /// </summary>
        public event EventHandler<PasswordEventArgs> PasswordDialog;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// There is no finalizer, so only an explicit call releases the cached graph.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each object[] entry is emptied slot by slot before the table is cleared, so a
                // holder of an entry array no longer keeps cached objects alive. The
                // "objectStreams" Hashtable and the "fileOffsets" int[] fail the object[] test and
                // are skipped.
                foreach (DictionaryEntry de in _pdfObjects)
                {
                    if (de.Value is object[])
                    {
                        object[] hx = (object[])de.Value;
                        for (int x = 0; x < hx.Length; x++)
                            hx[x] = null;
                    }
                }
                _pdfObjects.Clear();
                // After this point _pdfObjects, _pdfRoot and _pdfPageList are null, so the
                // instance cannot be opened, resolved or saved again.
                _pdfObjects = null;

                _info = null;

                // The call on _pdfRoot runs before the reference is dropped and needs the root to
                // be set.
                _pdfRoot.pdfrender4net_symbol02();
                _pdfRoot = null;

                _pdfPageList.Clear();
                _pdfPageList = null;
            }
        }

        #endregion

        #region Save methods

        /// <summary>
        /// Prepends a " q " stream to each page's /Contents and appends a text stream that starts
        /// with " Q". The page's own content therefore runs inside a saved graphics state, and the
        /// text is drawn after that state is restored. One Courier font object is registered under
        /// the resource name /HelveticaEval on every page.
        /// </summary>
        public void AddEvaluationWatermark()
        {
            PdfIndirectObject font = new PdfIndirectObject();

            font.pdfrender4net_symbol06().cav("/Type", "/Font");
            font.pdfrender4net_symbol06().cav("/Subtype", "/Type1");
            font.pdfrender4net_symbol06().cav("/BaseFont", "/Courier");
            font.pdfrender4net_symbol06().cav("/Encoding", "/WinAnsiEncoding");

            for (int i = 0; i < _pdfPageList.Count; i++)
            {
                PdfDictionary d = _pdfPageList[i].pdfrender4net_symbol06();
                // When /Contents is already an array, the new streams go straight into it.
                // Otherwise a new array replaces the entry and carries over the old value when it
                // is a PdfIndirectObject.
                PdfArray content = d.pdfrender4net_symbol01("/Contents") as PdfArray;
                if (content == null)
                {
                    content = new PdfArray();

                    PdfIndirectObject cont = d.pdfrender4net_symbol01("/Contents") as PdfIndirectObject;
                    if (cont != null)
                        content.pdfrender4net_symbol01((PdfObject)cont);
                    d.pdfrender4net_symbol01("/Contents", (PdfObject)content);
                }

                //Create a new stream and add to page
                PdfIndirectObject stm = new PdfIndirectObject();
                stm.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(" q "));
                // Inserting at index 0 makes the " q " save run before any of the page's original
                // content.
                content.pdfrender4net_symbol06(0, (PdfObject)stm);


                PdfIndirectObject wm = new PdfIndirectObject();
                // Operator by operator: Q restores the state, "1 0 0 rg" sets an RGB fill of pure
                // red, "0 Tr" selects fill rendering, "/HelveticaEval 12 Tf" picks the font at
                // size 12, and two Tm/Tj pairs place the same text at x 15, y 10 and at x 15, y
                // 700.
                wm.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(" Q 1 0 0 rg BT 0 Tr /HelveticaEval 12 Tf 1 0 0 1 15 10 Tm (Created with EvmeLix evaluation version) Tj 1 0 0 1 15 700 Tm (Created with EvmeLix evaluation version) Tj ET "));

                content.pdfrender4net_symbol01((PdfObject)wm);

                // Only the page's own /Resources and /Font dictionaries are looked up; each is
                // created and stored on the page when it is missing.
                PdfDictionary resources = d.pdfrender4net_symbol01("/Resources", (PdfDictionary)null);
                if (resources == null)
                {
                    resources = new PdfDictionary();
                    d.pdfrender4net_symbol01("/Resources", (PdfObject)resources);
                }

                PdfDictionary fonts = resources.pdfrender4net_symbol01("/Font", (PdfDictionary)null);
                if (fonts == null)
                {
                    fonts = new PdfDictionary();
                    resources.pdfrender4net_symbol01("/Font", (PdfObject)fonts);
                }

                // Any font the page already had under /HelveticaEval is overwritten by the shared
                // font object.
                fonts.pdfrender4net_symbol01("/HelveticaEval", (PdfObject)font);
            }

        }

        /// <summary>
        /// Order matters here. The id is set up first, then the handler is prepared, field /Parent
        /// links are adjusted, and the header, body, xref table and trailer are written. SaveXRef
        /// needs the object numbers that SaveBody assigns, and SaveEnding needs the table offset
        /// that SaveXRef records.
        /// </summary>
        public void Save(Stream stream, PdfSecurityHandler cryptoFilter, byte[] fileId)
        {
            //Random generator
            Random rand = new Random();
            // Next(1000000) yields 0 to 999999, so trailerId ranges from 1 to 1000000. The same
            // value is passed to every write call of this save.
            int trailerId = 1 + rand.Next(1000000);

            int hasEncrypt = 0;
            int hasMetadata = 0;
            // A null fileId gets 16 random bytes from GenerateId. Either way the value becomes
            // _pdfId, which SaveEnding writes as both halves of /ID.
            if (fileId == null)
            {
                fileId = GenerateId();
            }
            _pdfId = fileId;

            // The handler receives the file id, and a null for pdfrender4net_symbol03, before
            // SaveBody writes anything through it.
            if (cryptoFilter != null)
            {
                cryptoFilter.pdfrender4net_symbol02(fileId);
                cryptoFilter.pdfrender4net_symbol03((byte[])null);

                // hasEncrypt and hasMetadata are object numbers, not flags, matching SaveBody's
                // numbering. With encryption and Info, /Encrypt is 1 and /Info is 2. Without
                // encryption but with Info, /Info is 1. Without Info, hasMetadata is reset to 0
                // and no /Info line is written.
                hasEncrypt = 1;
                hasMetadata++;
            }

            if (_info != null)
            {
                hasMetadata++;
            }
            else
            {
                hasMetadata = 0;
            }

            // UpdateFieldParents(false) runs before anything is written. UpdateFieldParents(true),
            // which stores the AcroForm dictionary as each field's /Parent, runs only after the
            // trailer. There is no try/finally, so an exception while writing skips the second
            // call.
            UpdateFieldParents(false);

            // The header line is fixed at version 1.5 whatever version the source file declared,
            // and it is written with ASCII encoding.
            byte[] header = Encoding.ASCII.GetBytes("%PDF-1.5\n%€€€€\n");

            stream.Write(header, 0, header.Length);

            // SaveBody's return value is used as the entry count of the xref table and as /Size in
            // the trailer.
            long size = SaveBody(trailerId, stream, cryptoFilter);
            SaveXRef(trailerId, stream, size);

            SaveEnding(stream, size, hasEncrypt, hasMetadata);

            UpdateFieldParents(true);
        }


        /// <summary>
        /// Numbers objects upward from 1 in a fixed order: the encryption dictionary first, then
        /// Info, then the catalog tree, whose numbering call returns the index it reached. The
        /// encryption dictionary is written with a null handler, while Info and the catalog tree go
        /// through cryptoFilter. The value returned becomes /Size.
        /// </summary>
        public long SaveBody(int trailerID, Stream stream, PdfSecurityHandler cryptoFilter)
        {
            long index = 1;
            // Cleared first so that a save without encryption leaves no encryption object from an
            // earlier save for SaveXRef to list.
            _encryptObject = null;
            if (cryptoFilter != null)
            {
                _encryptObject = cryptoFilter.ccq();
                _encryptObject.pdfrender4net_symbol08(index);
                _encryptObject.pdfrender4net_symbol00(trailerID, null, stream, index);
                index++;
            }

            if (_info != null)
            {
                _info.pdfrender4net_symbol08(index);
                _info.pdfrender4net_symbol00(trailerID, cryptoFilter, stream, index);
                index++;
            }

            index = _pdfRoot.pdfrender4net_symbol06(trailerID, index);
            _pdfRoot.pdfrender4net_symbol00(trailerID, cryptoFilter, stream, index);
            return index;
        }

        /// <summary>
        /// Writes one xref subsection that starts at object 0 and has size entries, beginning with
        /// the free-list head entry. The per-object lines are then written by the objects in the
        /// same order SaveBody numbered them, so the entry order follows the numbering.
        /// </summary>
        public void SaveXRef(int trailerID, Stream stream, long size)
        {
            CultureInfo numberFormat = CultureInfo.InvariantCulture;
            string xref = String.Format(numberFormat, "xref\n0 {0}\n0000000000 65535 f \n", size);

            // Recorded before the table bytes are written, so the offset points at the "xref"
            // keyword; SaveEnding writes it after "startxref".
            _xrefTableOffset = (int)stream.Position;
            byte[] bytes = Encoding.ASCII.GetBytes(xref);
            stream.Write(bytes, 0, bytes.Length);

            if (_encryptObject != null)
            {
                _encryptObject.pdfrender4net_symbol01(trailerID, stream);
            }

            if (_info != null)
            {
                _info.pdfrender4net_symbol01(trailerID, stream);
            }

            _pdfRoot.pdfrender4net_symbol01(trailerID, stream);
        }

        /// <summary>
        /// Builds the trailer text from the saved object numbers. For example, size 40, catalog 3,
        /// table at 51234, with encryption and Info, gives "/Size 40", "/Root 3 0 R", "/Encrypt 1 0
        /// R", "/Info 2 0 R" and "startxref 51234".
        /// </summary>
        public void SaveEnding(Stream stream, long size, int hasEncrypt, int hasMetadata)
        {
            string encrypt = "";
            string metadata = "";

            // An argument of 0 leaves the line out; a positive value is written as the object
            // number of that entry.
            if (hasEncrypt > 0)
            {
                encrypt = String.Format("/Encrypt {0} 0 R\n", hasEncrypt);
            }
            if (hasMetadata > 0)
            {
                metadata = String.Format("/Info {0} 0 R\n", hasMetadata);
            }
            // _pdfId is only null here when SaveEnding runs without Save having set it; in that
            // case a fresh random id is used.
            if (_pdfId == null)
            {
                _pdfId = GenerateId();
            }

            string binPdfId = PdfEncoding.pdfrender4net_symbol01(_pdfId);

            CultureInfo numberFormat = CultureInfo.InvariantCulture;
            // Placeholders: {0} is the size, {1} the catalog's object number, {2} the table
            // offset, {3} the encoded id written twice inside /ID, and {4} and {5} the optional
            // /Encrypt and /Info lines.
            string trailer = "trailer\n<<\n/Size {0}\n/Root {1} 0 R\n{4}{5}/ID [{3}{3}]\n>>\nstartxref\n{2}\n%%EOF";

            // The catalog's number comes from _pdfRoot.pdfrender4net_symbol08(), which is read
            // after SaveBody has numbered the tree.
            string file = String.Format(numberFormat, trailer, size, _pdfRoot.pdfrender4net_symbol08(), _xrefTableOffset, binPdfId, encrypt, metadata);
            byte[] bytes = Encoding.ASCII.GetBytes(file);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// With resolveAll, the whole catalog is resolved in place and every key is kept. Otherwise
        /// a new catalog dictionary is built key by key: /Names is dropped unless hasNameObjects,
        /// and /Outlines unless hasOutlineElement. Reference values are loaded with deep
        /// resolution, and nested dictionaries and arrays are resolved in place. Afterwards the
        /// field parents are linked and a /GoTo open action whose target page is missing from /Kids
        /// is cleared.
        /// </summary>
        public void PrepareForSave(bool resolveAll, bool hasNameObjects, bool hasOutlineElement, bool includeEmbeddedFiles)
        {
            // Stored on the instance because the /EF checks happen deep inside ResolveDictionary
            // and GetPdfObject.
            _includeEmbeddedFiles = includeEmbeddedFiles;

            if (resolveAll)
            {
                // This branch ignores hasNameObjects and hasOutlineElement. It also leaves
                // _processingNames false, so /EF entries are resolved whatever
                // includeEmbeddedFiles says.
                ResolveDictionary(_pdfRoot.pdfrender4net_symbol06());
            }
            else
            {
                PdfDictionary newRoot = new PdfDictionary();

                string[] rootKeys = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01();

                foreach (string key in rootKeys)
                {
                    // Example: with hasNameObjects false, /Names is skipped entirely; with it
                    // true, _processingNames stays raised only while this key is copied.
                    if (key == "/Names")
                    {
                        if (hasNameObjects == false)
                        {
                            continue;
                        }
                        else
                        {
                            _processingNames = true;
                        }
                    }

                    // With hasOutlineElement false, the /Outlines key never reaches the new
                    // catalog.
                    if (key == "/Outlines")
                    {
                        if (hasOutlineElement == false)
                        {
                            continue;
                        }
                    }

                    PdfReference dicRef = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01(key) as PdfReference;
                    if (dicRef != null)
                    {
                        // A reference that loads to null is left out of the new catalog, so that
                        // key disappears from it.
                        PdfObject pdfDic = LoadObjectTree(dicRef, true);
                        if (pdfDic != null)
                        {
                            newRoot.pdfrender4net_symbol01(key, pdfDic);
                        }
                    }
                    else
                    {
                        PdfDictionary dic = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01(key) as PdfDictionary;
                        if (dic != null)
                        {
                            ResolveDictionary(dic);
                            newRoot.pdfrender4net_symbol01(key, (PdfObject)dic);
                        }
                        else
                        {
                            PdfArray array = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01(key) as PdfArray;
                            if (array != null)
                            {
                                ResolveArray(array);
                                newRoot.pdfrender4net_symbol01(key, (PdfObject)array);
                            }
                            else
                            {
                                // Names, numbers, strings and other direct values are copied
                                // unchanged.
                                newRoot.pdfrender4net_symbol01(key, _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01(key));
                            }
                        }
                    }
                    if (_processingNames == true)
                    {
                        _processingNames = false;
                    }
                }
                // The rebuilt dictionary replaces the catalog's dictionary, so any key skipped
                // above is gone from the document that will be saved.
                _pdfRoot.pdfrender4net_symbol06(newRoot);
            }

            // Links each top-level AcroForm field that is already a loaded object back to the
            // AcroForm dictionary.
            UpdateFieldParents(true);

            //Extract the open action dictionary
            PdfDictionary openActionDic = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01("/OpenAction", (PdfDictionary)null);

            //See if dictionary contains OpenAction
            if (openActionDic != null)
            {
                // Only a dictionary /OpenAction is checked. Because OpenDocument flattened the
                // page tree, every loaded page is a direct kid of the catalog's /Pages, so one
                // IndexOf over /Kids covers all pages.
                String s = openActionDic.pdfrender4net_symbol01("/S", "");

                //If it is a GoTo Action check if the page exists in the list of pages. If not, replace it with null
                if (s == "/GoTo")
                {
                    PdfArray destArray = openActionDic.pdfrender4net_symbol01("/D") as PdfArray;

                    // Example: a destination [page /Fit] whose page is no longer among the kids
                    // becomes [null /Fit]. An empty array, or a first element that is not a loaded
                    // object, is left alone.
                    if (destArray != null && destArray.pdfrender4net_symbol01() > 0)
                    {
                        PdfIndirectObject pageRef = destArray.pdfrender4net_symbol01(0) as PdfIndirectObject;

                        if (pageRef != null)
                        {
                            PdfDictionary pageNodes = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01("/Pages", (PdfDictionary)null);

                            PdfArray pageNodeKidsArray = pageNodes.pdfrender4net_symbol01("/Kids") as PdfArray;
                            // A result of -1 from cao is treated as not found, and only then is
                            // the page slot replaced with a PdfNull.
                            if (pageNodeKidsArray.cao((PdfObject)pageRef) == -1)
                            {
                                destArray.pdfrender4net_symbol01(0, (PdfObject)new PdfNull());
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only /Fields entries that are already PdfIndirectObject instances are touched; entries
        /// still held as references are skipped. The true branch stores the AcroForm dictionary
        /// under /Parent with cay, and the false branch calls cap on /Parent.
        /// </summary>
        private void UpdateFieldParents(bool setParent)
        {
            PdfDictionary acroform = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01("/AcroForm", (PdfDictionary)null);
            if (acroform != null)
            {
                PdfArray fields = acroform.pdfrender4net_symbol01("/Fields") as PdfArray;
                if (fields != null)
                {
                    for (int i = 0; i < fields.pdfrender4net_symbol01(); i++)
                    {
                        PdfIndirectObject field = fields.pdfrender4net_symbol01(i) as PdfIndirectObject;
                        if (field != null)
                        {
                            if (setParent)
                            {
                                field.pdfrender4net_symbol06().cay("/Parent", acroform);
                            }
                            else
                            {
                                field.pdfrender4net_symbol06().cap("/Parent");
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Initialization Methods
        /// <summary>
        /// Builds the smallest document this class can save: a catalog whose /Pages node has /Count
        /// 0 and an empty /Kids. No reader exists and _pdfObjects has neither "fileOffsets" nor
        /// "objectStreams", so only methods that work on loaded objects apply.
        /// </summary>
        internal static pdfrender4net_symbol031 CreateEmptyDocument()
        {
            // create root node
            PdfIndirectObject pages = new PdfIndirectObject();
            pages.pdfrender4net_symbol06().cav("/Type", "/Pages");
            pages.pdfrender4net_symbol06().cat("/Count", 0);
            pages.pdfrender4net_symbol06().caq("/Kids", new PdfArray());

            PdfIndirectObject catalog = new PdfIndirectObject();
            catalog.pdfrender4net_symbol06().cav("/Type", "/Catalog");
            catalog.pdfrender4net_symbol06().caz("/Pages", pages);

            // insert into a new pdf file structure
            pdfrender4net_symbol031 newDoc = new pdfrender4net_symbol031();
            // The page list stays empty here; pages added under /Kids are not reflected in
            // PageCount.
            newDoc.Root = catalog;
            return newDoc;
        }
        #endregion

        #region Open Document Methods
        // A pdf file consists of:-
        // 1. %PDF-1.5 header in the following format -
        //    %PDF-<Major version>.<Minor Version>
        // 2. xref table, made up of a key word 'xref' followed by pairs of lines
        //    which couples the generation number with the offset of an object
        // 3. Document body, composed of lines of the format:
        //    <obj no> <generation no> obj
        //    <dictionary><regular stream>
        //    <object data>
        //    endobj
        // 4. 'trailer' containing things like document start dictionary, no of xref entries
        //     the text 'startxref' followed by the offest of the starting xref table
        //     and the text %%EOF
        //
        // for the types of objects possible in a pdf file, see pdf reference page 50
        //

        public bool OpenDocument(Stream src, byte[] password)
        {
            // Kept on the instance because CreateCryptoFilter reads it, and the password retry
            // loop replaces it.
            _password = password;

            // With ASCII decoding, each PeekChar and ReadChar call covers exactly one byte, which
            // the byte-oriented token readers below depend on.
            _reader = new BinaryReader(src, System.Text.Encoding.ASCII);
            _reader.BaseStream.Seek(0, SeekOrigin.Begin);

            //Read first line to check whether the file is a valid PDF format
            string header1 = ReadLine(_reader);

            // isFdfFile later makes OpenDocument resolve the catalog's /FDF entry; validFile must
            // be set by the header search or the open fails.
            bool isFdfFile = false;
            bool validFile = false;

            //skipping blank lines in begining of the file if any
            while (header1 == "")
            {
                // Only lines read inside this loop are trimmed of characters 0 to 32, that is
                // control characters and spaces; the first line is compared untrimmed.
                header1 = this.ReadLine(_reader);

                header1 = header1.Trim(new char[] { (char)0, (char)1, (char)2, (char)3, (char)4, (char)5,
                    (char)6, (char)7, (char)8, (char)9, (char)10, (char)11, (char)12, (char)13, (char)14, (char)15,
                    (char)16, (char)17, (char)18, (char)19, (char)20, (char)21, (char)22, (char)23, (char)24, (char)25,
                    (char)26, (char)27, (char)28, (char)29, (char)30, (char)31, (char)32});
            }

            //composite file may have extra comment lines before the header - let us look that up
            while (header1 != null && (header1.StartsWith("%") || header1.StartsWith("ï»¿%") || header1.IndexOf("%PDF-") != -1 || header1.IndexOf("%FDF-") != -1))
            {
                // The markers may appear anywhere in a line, so a line such as "junk%PDF-1.4" is
                // accepted. A line that neither starts with '%' nor holds a marker ends the search
                // and the file is rejected.
                int idxPdfHeader = header1.IndexOf("%PDF-");
                if (idxPdfHeader != -1 || header1.IndexOf("%FDF-") != -1)
                {
                    validFile = true;
                    isFdfFile = header1.IndexOf("%FDF-") != -1;
                    break;
                }

                header1 = this.ReadLine(_reader);
            }

            if (!validFile)
            {
                throw new PdfException("The source is not a valid PDF file because it does not start with\"%PDF-\"");
            }

            // The cache of decoded object streams is keyed by container object number and must
            // exist before any xref stream entry makes GetObjectFromStream run.
            _pdfObjects["objectStreams"] = new Hashtable();

            //We have two options here - either try to read the xref table or read the file from start to end
            //counting offsets
            if (!ReadXrefTable() && !ReadXrefTableFromStart())
            {
                // ReadXrefTable runs first. The slower scan in ReadXrefTableFromStart runs only
                // when it returns false, which includes section offsets closer than 16 bytes. If
                // both fail, loading stops here.
                throw new PdfException("PDF stream is damaged and it could not be loaded.");
            }

            //check if the file is encrypted
            if (_encrypt != null)
            {
                // Retry loop. CreateCryptoFilter throws InvalidPasswordException on a wrong
                // password. If a PasswordDialog handler is attached, it is raised and its answer
                // is tried next; without a handler, the exception propagates. Any other exception
                // leaves the loop at once.
                while (true)
                {
                    try
                    {
                        _cryptoFilter = CreateCryptoFilter(_encrypt, _pdfId);
                    }
                    catch (InvalidPasswordException)
                    {
                        if (PasswordDialog != null)
                        {
                            PasswordEventArgs eventArgs = new PasswordEventArgs();
                            PasswordDialog(this, eventArgs);

                            // A true result from eventArgs.pdfrender4net_symbol00() makes
                            // OpenDocument return false with no root or pages loaded.
                            if (eventArgs.pdfrender4net_symbol00())
                            {
                                return false;
                            }

                            // The byte[] result replaces _password, and the loop builds a new
                            // handler with it.
                            _password = eventArgs.pdfrender4net_symbol00();
                            continue;
                        }

                        //No password dialog and decryption failed, throw exception
                        throw;
                    }
                    break;
                }
            }

            if (_root != null)
            {
                // The catalog is loaded shallow, so its values stay references until they are
                // resolved on demand; without a /Root in any trailer, _pdfRoot is not set here.
                _pdfRoot = GetPdfObject(_root, false, _pdfObjects) as PdfIndirectObject;
            }

            //Extract the pages from the page tree
            //This is done by locating the '/Pages' object reference number in the
            //catalog object. By recursively searching through child objects, we locate
            //each page
            PdfReference pageRef = _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01("/Pages") as PdfReference;
            // The page tree is walked only when the catalog's /Pages is an indirect reference.
            if (pageRef != null)
            {
                // GetPageNode loads every node below /Pages, replaces kid references with loaded
                // nodes and sets each child's /Parent. FindPages then collects the leaf pages
                // depth first, which gives document page order.
                PdfIndirectObject pgkid = GetPageNode(pageRef, null);
                FindPages(pgkid);

                // The catalog now holds the loaded root node instead of a reference to it.
                _pdfRoot.pdfrender4net_symbol06().pdfrender4net_symbol01("/Pages", (PdfObject)pgkid);

                // flatten the page tree: all pages become kids of the root page node
                pgkid.pdfrender4net_symbol06().cat("/Count", _pdfPageList.Count);
                pgkid.pdfrender4net_symbol06().cav("/Type", "/Pages");

                // Flattening example: Pages -> [A -> [p1, p2], p3] becomes Pages -> [p1, p2, p3]
                // with /Count 3, and each page's /Parent set to the root node. The /MediaBox,
                // /CropBox and /Rotate values FindPages copied from each page's direct parent stay
                // on the page.
                PdfArray pgs = new PdfArray();
                for (int i = 0; i < _pdfPageList.Count; i++)
                {
                    // cap is called with /ID on each page before the page is added to the new kids
                    // array.
                    _pdfPageList[i].pdfrender4net_symbol06().cap("/ID");
                    pgs.pdfrender4net_symbol01((PdfObject)_pdfPageList[i]);
                    _pdfPageList[i].pdfrender4net_symbol06().pdfrender4net_symbol01("/Parent", (PdfObject)pgkid);
                }
                pgkid.pdfrender4net_symbol06().pdfrender4net_symbol01("/Kids", (PdfObject)pgs);
            }

            // For FDF input, the catalog's /FDF entry is loaded deeply through ResolveEntry.
            if (isFdfFile)
            {
                //Load FDF
                ResolveEntry(_pdfRoot.pdfrender4net_symbol06(), "/FDF");
            }

            //Load document information
            if (_infoRef != null)
            {
                // Info is loaded only after the security handler exists, so its strings pass
                // through DecryptString with _cryptoFilter set.
                _info = GetPdfObject(_infoRef, true, _pdfObjects) as PdfIndirectObject;
            }
            return true;
        }
        #endregion

        #region Object Loading Section

        /// <summary>
        /// Turns the reference back into its text with ToString so that the byte-based overload can
        /// look it up by number and generation.
        /// </summary>
        private PdfObject LoadObjectTree(PdfReference objRef, bool deepLevel)
        {
            byte[] data = Encoding.ASCII.GetBytes(objRef.ToString());

            return LoadObjectTree(data, (long)objRef.pdfrender4net_symbol01(), (long)objRef.pdfrender4net_symbol02(), deepLevel);
        }

        private PdfObject LoadObjectTree(byte[] data, long objectNumber, long generationNumber, bool deepLevel)
        {
            // The object itself is loaded shallow; ResolveReferences then walks below it, and
            // deepLevel decides whether references met there are replaced.
            PdfObject obj = GetPdfObject(data, objectNumber, generationNumber, false);

            if (obj is PdfDictionary || obj is PdfIndirectObject)
            {
                PdfDictionary pdfDic = obj as PdfDictionary;
                if (pdfDic == null)
                {
                    pdfDic = (obj as PdfIndirectObject).pdfrender4net_symbol06();
                }
                ResolveReferences(pdfDic, deepLevel);
            }

            // For an array, each reference element is replaced by its loaded object when that is
            // non-null. Each element that is then a plain PdfDictionary is walked; a loaded
            // PdfIndirectObject element is not walked here.
            if (obj is PdfArray)
            {
                PdfArray pdfArray = obj as PdfArray;
                for (int i = 0; i < pdfArray.pdfrender4net_symbol01(); i++)
                {
                    PdfReference objref = pdfArray.pdfrender4net_symbol06(i) as PdfReference;
                    if (objref != null)
                    {
                        PdfObject o = GetPdfObject(objref, deepLevel);
                        if (o != null)
                        {
                            pdfArray.pdfrender4net_symbol01(i, o);
                        }
                    }

                    PdfDictionary dic = pdfArray.pdfrender4net_symbol06(i) as PdfDictionary;
                    if (dic != null)
                    {
                        ResolveReferences(dic, deepLevel);
                    }
                }
            }

            return obj;
        }


        /// <summary>
        /// Walks nested dictionaries and arrays with an explicit stack instead of recursion, so
        /// deep trees do not grow the call stack. With bDeepLevel false, containers are visited but
        /// no reference is replaced. With true, each reference is replaced by its object, which is
        /// loaded shallow, and the loaded dictionary is pushed. Each reference is replaced at most
        /// once, so reference cycles end.
        /// </summary>
        private void ResolveReferences(PdfDictionary dic, bool bDeepLevel)
        {
            Stack<PdfObject> objStack = new Stack<PdfObject>();
            objStack.Push(dic);

            while (objStack.Count > 0)
            {
                PdfObject obj = objStack.Pop();
                PdfDictionary pdfDic = obj as PdfDictionary;

                if (pdfDic != null)
                {
                    string[] keys = pdfDic.pdfrender4net_symbol01();
                    foreach (string key in keys)
                    {
                        PdfReference objref = pdfDic.pdfrender4net_symbol01(key) as PdfReference;
                        if (objref != null)
                        {
                            //Replace the references with the objects they point to
                            if (bDeepLevel == true)
                            {
                                // Loaded shallow on purpose: its own references are handled when
                                // its dictionary is popped from the stack, not inside this call.
                                PdfObject node = GetPdfObject(objref, false);
                                if (node is PdfDictionary || node is PdfIndirectObject)
                                {
                                    PdfDictionary dicNode = node as PdfDictionary;
                                    if (dicNode == null)
                                    {
                                        dicNode = (node as PdfIndirectObject).pdfrender4net_symbol06();
                                    }

                                    objStack.Push(dicNode);
                                }
                                pdfDic.pdfrender4net_symbol01(key, node);
                            }
                        }

                        // Inline dictionaries and arrays are pushed so that nested references are
                        // reached too; values that are PdfIndirectObject instances are not pushed
                        // through this path.
                        PdfDictionary internaldic = pdfDic.pdfrender4net_symbol01(key) as PdfDictionary;
                        if (internaldic != null)
                        {
                            objStack.Push(internaldic);
                        }

                        PdfArray arr = pdfDic.pdfrender4net_symbol01(key) as PdfArray;
                        if (arr != null)
                        {
                            objStack.Push(arr);
                        }

                    }
                }
                else
                {
                    // Only dictionaries and arrays are ever pushed, so anything that is not a
                    // dictionary here is treated as an array.
                    PdfArray pArray = obj as PdfArray;
                    for (int i = 0; i < pArray.pdfrender4net_symbol01(); i++)
                    {
                        PdfReference objref = pArray.pdfrender4net_symbol06(i) as PdfReference;
                        if (objref != null)
                        {
                            if (bDeepLevel == true)
                            {
                                PdfObject o = GetPdfObject(objref, false);
                                if (o is PdfDictionary || o is PdfIndirectObject)
                                {
                                    PdfDictionary pdfo = o as PdfDictionary;
                                    if (pdfo == null)
                                    {
                                        pdfo = (o as PdfIndirectObject).pdfrender4net_symbol06();
                                    }
                                    objStack.Push(pdfo);
                                }
                                if (o != null)
                                {
                                    pArray.pdfrender4net_symbol01(i, o);
                                }
                            }

                        }

                        PdfDictionary internaldic = pArray.pdfrender4net_symbol06(i) as PdfDictionary;
                        if (internaldic != null)
                        {
                            objStack.Push(internaldic);
                        }

                        PdfArray arr = pArray.pdfrender4net_symbol06(i) as PdfArray;
                        if (arr != null)
                        {
                            objStack.Push(arr);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Uses the document-wide cache; the overload that takes a Hashtable lets GetPageForEdit
        /// load into a separate cache.
        /// </summary>
        internal PdfObject GetPdfObject(PdfReference objref, bool bDeepLevel)
        {
            return GetPdfObject(objref, bDeepLevel, _pdfObjects);
        }

        /// <summary>
        /// Get a pdf file object by its object reference
        /// </summary>
        /// <param name="objref">the object reference</param>
        internal PdfObject GetPdfObject(PdfReference objref, bool bDeepLevel, Hashtable cachedObjects)
        {
            // The reference's ToString text is used as the lookup key material, as in
            // LoadObjectTree.
            byte[] data = Encoding.ASCII.GetBytes(objref.ToString());

            return GetPdfObject(data, (long)objref.pdfrender4net_symbol01(), (long)objref.pdfrender4net_symbol02(), bDeepLevel, cachedObjects);
        }

        internal PdfObject GetPdfObject(byte[] data, long objectNumber, long generationNumber, bool bDeepLevel)
        {
            return GetPdfObject(data, objectNumber, generationNumber, bDeepLevel, _pdfObjects);
        }

        /// <summary>
        /// Get an object either from its data or from the object reference given in the data
        /// </summary>
        internal PdfObject GetPdfObject(byte[] data, long objectNumber, long generationNumber, bool bDeepLevel, Hashtable cachedObjects)
        {
            //Referenced object information
            int refObjNo = -1;
            int refGenNo = -1;

            PdfObject pdfObject = null;

            // data is either reference text such as "n g R" or the raw bytes of an object or
            // value. objectNumber and generationNumber name the object that owns any strings
            // inside, for decryption.
            byte[] objBuffer = data;

            #region Extract Object
            // Reference text is looked up in the cache first, so repeated and cyclic references
            // return the same instance. On a miss, the number and generation are parsed and the
            // raw bytes are fetched from the file or an object stream. For inline data, refObjNo
            // stays -1.
            if (PdfLexer.pdfrender4net_symbol00(objBuffer))
            {

                pdfObject = FindPdfObjectInCache(objBuffer, cachedObjects);
                if (pdfObject != null)
                {
                    return pdfObject;
                }

                PdfLexer.pdfrender4net_symbol00(data, out refObjNo, out refGenNo);
                objBuffer = ReadObjectData(data);
            }

            // The first token decides how the buffer is parsed: an object header, an array, a
            // boolean, a dictionary, a name, null, a number or a string.
            TokenType tok = PdfLexer.cbp(objBuffer);
            #endregion

            #region Object is a Dictionary and it has a stream
            // bRef holds the bytes pdfrender4net_symbol07 takes from the object. When they start
            // with a dictionary, the object is built as a PdfIndirectObject with optional stream
            // data; any other body is parsed as a plain value.
            if (tok == TokenType.ObjectStart)
            {
                byte[] bRef = PdfLexer.pdfrender4net_symbol07(objBuffer);
                
                tok = PdfLexer.cbp(bRef);
                if (tok == TokenType.Dictionary)
                {
                    int start = 0;

                    PdfIndirectObject stream = new PdfIndirectObject();
                    // Cached before its dictionary is parsed, so a reference back to this object
                    // during deep loading finds this instance instead of loading it again and
                    // recursing.
                    CacheObject(objBuffer, stream, cachedObjects);
                    // The object and generation numbers are read from the header; start carries
                    // the read position from the first number to the second.
                    stream.pdfrender4net_symbol06((long)PdfLexer.pdfrender4net_symbol00(objBuffer, out start));

                    stream.pdfrender4net_symbol07((long)PdfLexer.pdfrender4net_symbol00(objBuffer, start, out start));

                    // The dictionary is parsed under this object's own numbers, so strings inside
                    // it are decrypted with this object's key.
                    stream.pdfrender4net_symbol06(GetPdfObject(bRef, stream.pdfrender4net_symbol06(), stream.pdfrender4net_symbol07(), bDeepLevel, cachedObjects) as PdfDictionary);

                    // /Length may be a number or a reference. A reference is loaded deep, which
                    // can read another object from the file. A missing, unreadable or non-positive
                    // length leaves the stream without data.
                    if (stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Length") != null)
                    {
                        PdfNumber len = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Length") as PdfNumber;
                        if (len == null)
                        {
                            PdfReference ltr = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Length") as PdfReference;
                            if (ltr != null)
                            {
                                len = GetPdfObject(ltr, true) as PdfNumber;
                            }
                        }

                        if (len != null && len.pdfrender4net_symbol01() > 0)
                        {
                            stream.pdfrender4net_symbol06(PdfLexer.cbu(objBuffer, (int)len.pdfrender4net_symbol01()));

                            PdfSecurityHandler encryptData = _cryptoFilter;
                            if (encryptData != null)
                            {
                                string type = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Type", "");
                                // Streams whose /Type is /Metadata are decoded with no handler
                                // when the handler's pdfrender4net_symbol00() returns false; all
                                // other streams use the document handler.
                                if (type == "/Metadata" && !encryptData.pdfrender4net_symbol00())
                                {
                                    encryptData = null;
                                }
                            }

                            // The stream bytes read at the given length are decoded together with
                            // the object and generation numbers, the handler and the dictionary.
                            stream.pdfrender4net_symbol06(StreamDecoder.pdfrender4net_symbol02(encryptData, (int)stream.pdfrender4net_symbol06(), (int)stream.pdfrender4net_symbol07(), stream.pdfrender4net_symbol06()));
                        }
                    }

                    pdfObject = stream;
                }
                else
                {
                    // A non-dictionary body is parsed as a plain value, keeping the caller's
                    // object and generation numbers.
                    pdfObject = GetPdfObject(bRef, objectNumber, generationNumber, bDeepLevel, cachedObjects);
                }
            }
            #endregion

            #region Object is an [Array] or <<Dictionary>> or name, number or string
            else
            {
                switch (tok)
                {
                    #region Array
                    case TokenType.Array:
                        {
                            // cbm splits the array text into one byte chunk per element.
                            ArrayList al = PdfLexer.cbm(objBuffer);
                            List<PdfObject> array = new List<PdfObject>();

                            for (int n = 0; n < al.Count; n++)
                            {
                                byte[] b = (byte[])al[n];

                                // With deep loading, a reference element is replaced by its
                                // object, and a null result is dropped, which shifts later
                                // elements down by one. Shallow loading keeps a new PdfReference
                                // with the same numbers.
                                if (PdfLexer.pdfrender4net_symbol00(b))
                                {

                                    int objNo = 0;
                                    int genNo = 0;
                                    PdfLexer.pdfrender4net_symbol00(b, out objNo, out genNo);

                                    if (bDeepLevel)
                                    {
                                        PdfObject o = GetPdfObject(b, objNo, genNo, bDeepLevel, cachedObjects);
                                        if (o != null)
                                        {
                                            array.Add(o);
                                        }
                                    }
                                    else
                                    {
                                        array.Add(new PdfReference(objNo, genNo));
                                    }
                                }
                                else
                                {
                                    // Inline elements are parsed with the enclosing object's
                                    // numbers, so strings inside the array decrypt with the
                                    // owner's key.
                                    PdfObject pdfo = GetPdfObject(b, objectNumber, generationNumber, bDeepLevel, cachedObjects);
                                    if (pdfo != null)
                                    {
                                        array.Add(pdfo);
                                    }
                                }
                            }

                            pdfObject = new PdfArray(array);
                            break;
                        }
                    #endregion

                    #region Boolean
                    case TokenType.Boolean:
                        {
                            // Only the exact text "true" gives true; any other boolean token gives
                            // false.
                            bool val = System.Text.Encoding.ASCII.GetString(objBuffer) == "true";
                            pdfObject = new PdfBoolean(val);
                            break;
                        }
                    #endregion

                    #region Dictionary
                    case TokenType.Dictionary:
                        {
                            // When data was reference text, the new dictionary is wrapped in a
                            // PdfIndirectObject and cached before its values are parsed. Reference
                            // text for object 0 has refObjNo 0 and is never wrapped or cached
                            // here.
                            PdfIndirectObject objref = null;
                            Hashtable dict = new Hashtable();
                            pdfObject = new PdfDictionary(dict);


                            if (refObjNo > 0)
                            {
                                objref = new PdfIndirectObject(pdfObject as PdfDictionary);

                                objref.pdfrender4net_symbol06((long)refObjNo);
                                objref.pdfrender4net_symbol07((long)refGenNo);

                                CacheObject(data, objref, cachedObjects);
                            }

                            //Extract dictionary
                            pdfrender4net_symbol04 alist = PdfLexer.pdfrender4net_symbol00(objBuffer, (Hashtable)null);

                            // hasNext keeps the caller's depth because bDeepLevel is overwritten
                            // for each key. An /EF key met while names are processed and embedded
                            // files are excluded is loaded shallow, and the next key gets the
                            // caller's depth back.
                            bool hasNext = bDeepLevel;
                            foreach (DictionaryEntry de in alist.pdfrender4net_symbol00())
                            {
                                string tokenName = (string)de.Key;

                                if ((tokenName == "/EF") && (_processingNames == true) && (_includeEmbeddedFiles == false))
                                {
                                    bDeepLevel = false;
                                }
                                else
                                {
                                    bDeepLevel = hasNext;
                                }

                                byte[] val = (byte[])de.Value;
                                PdfObject obj = null;
                                if (PdfLexer.pdfrender4net_symbol00(val))
                                {
                                    int iObjNo = 0;
                                    int igenNo = 0;
                                    PdfLexer.pdfrender4net_symbol00(val, out iObjNo, out igenNo);

                                    if (bDeepLevel)
                                    {
                                        obj = GetPdfObject(val, iObjNo, igenNo, bDeepLevel, cachedObjects);
                                    }
                                    else
                                    {
                                        obj = new PdfReference(iObjNo, igenNo);
                                    }
                                }
                                else
                                {
                                    // Inline values are parsed with the owning object's numbers.
                                    obj = GetPdfObject(val, objectNumber, generationNumber, bDeepLevel, cachedObjects);
                                }
                                // Values that parse to null are left out of the dictionary rather
                                // than stored as null.
                                if (obj != null)
                                {
                                    dict[tokenName] = obj;
                                }
                            }

                            // When the dictionary came from a reference, the cached wrapper is
                            // returned so that callers and the cache share one instance.
                            if (objref != null)
                            {
                                pdfObject = objref;
                            }
                            break;
                        }
                    #endregion

                    #region Name
                    case TokenType.Name:
                        {
                            // The token text is stored as is, including the leading slash, which
                            // is why keys elsewhere are compared as "/Type" or "/Kids".
                            string name = System.Text.Encoding.ASCII.GetString(objBuffer);
                            pdfObject = new PdfName(name);
                            break;
                        }
                    #endregion

                    #region NULL
                    case TokenType.Null:
                        {
                            pdfObject = new PdfNull();
                            break;
                        }
                    #endregion

                    #region Number
                    case TokenType.Number:
                        {
                            string number = System.Text.Encoding.ASCII.GetString(objBuffer);
                            // Parsed with the invariant culture, so "12.5" gives 12.5 and "-3"
                            // gives -3 whatever the thread's culture.
                            pdfObject = new PdfNumber(Double.Parse(number, NumberStyles.Number, CultureInfo.InvariantCulture));
                            break;
                        }
                    #endregion

                    #region String
                    case TokenType.String:
                        {

                            // The string's first byte is dropped and the rest is decrypted under
                            // the owning object's numbers. The raw decrypted bytes are kept on the
                            // PdfString next to its converted text.
                            byte[] contents = DecryptString(objBuffer, "", (int)objectNumber, (int)generationNumber);

                            pdfObject = new PdfString(PdfEncoding.pdfrender4net_symbol02(contents));
                            (pdfObject as PdfString).pdfrender4net_symbol01(contents);

                            break;
                        }
                    #endregion
                }
            }
            #endregion

            return pdfObject;
        }


        /// <summary>
        /// Returns 16 bytes from the system's cryptographic random generator; Save and SaveEnding
        /// use the result as the file id.
        /// </summary>
        private byte[] GenerateId()
        {
            byte[] id = new byte[16];

            //Cryptographic random generator
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(id);
            }

            return id;
        }


        /// <summary>
        /// Resolves one entry in place. A reference is replaced by its deep-loaded object, or left
        /// as it was when that load yields null. In an array, each reference element is replaced
        /// when its load succeeds. An inline dictionary is resolved through ResolveDictionary.
        /// </summary>
        internal void ResolveEntry(PdfDictionary dictionary, string key)
        {
            PdfObject d = dictionary.pdfrender4net_symbol01(key);

            if (d != null)
            {
                PdfReference dicRef = d as PdfReference;
                if (dicRef != null)
                {
                    PdfObject pdfDic = GetPdfObject(dicRef, true, _pdfObjects);
                    if (pdfDic != null)
                    {
                        dictionary.pdfrender4net_symbol01(key, pdfDic);
                        return;
                    }

                }
                else
                {
                    // The array or dictionary is changed in place, and the same object is stored
                    // back under key afterwards.
                    PdfArray array = d as PdfArray;
                    if (array != null)
                    {
                        for (int a = 0; a < array.pdfrender4net_symbol01(); a++)
                        {
                            PdfReference ar = array.pdfrender4net_symbol01(a) as PdfReference;
                            if (ar != null)
                            {
                                PdfObject pdfDic = GetPdfObject(ar, true, _pdfObjects);
                                if (pdfDic != null)
                                {
                                    array.pdfrender4net_symbol01(a, pdfDic);
                                }
                            }
                        }
                    }
                    else
                    {
                        PdfDictionary dic = d as PdfDictionary;
                        if (dic != null)
                        {
                            ResolveDictionary(dic);
                        }
                    }
                    dictionary.pdfrender4net_symbol01(key, d);
                }
            }
        }

        /// <summary>
        /// For each key, a reference is replaced by the tree LoadObjectTree builds, while arrays
        /// and inline dictionaries are resolved recursively in place. Values that are already
        /// PdfIndirectObject instances are not walked.
        /// </summary>
        private void ResolveDictionary(PdfDictionary dictionary)
        {
            bool hasNext = true;

            string[] keys = dictionary.pdfrender4net_symbol01();

            foreach (string key in keys)
            {
                // Example: with _processingNames true and _includeEmbeddedFiles false, the /EF
                // value is loaded through LoadObjectTree with deepLevel false. The object itself
                // is loaded, but the references inside it stay unresolved.
                if ((key == "/EF") && (_processingNames == true) && (_includeEmbeddedFiles == false))
                {
                    hasNext = false;
                }
                else
                {
                    hasNext = true;
                }
                PdfReference d = dictionary.pdfrender4net_symbol01(key) as PdfReference;
                if (d != null)
                {
                    // A reference whose load yields null stays in the dictionary unchanged.
                    PdfObject node = LoadObjectTree(d, hasNext);
                    if (node != null)
                    {
                        dictionary.pdfrender4net_symbol01(key, node);
                    }
                }
                else
                {
                    PdfArray arr = dictionary.pdfrender4net_symbol01(key) as PdfArray;
                    if (arr != null)
                    {
                        ResolveArray(arr);
                    }
                    else
                    {
                        PdfDictionary dic = dictionary.pdfrender4net_symbol01(key) as PdfDictionary;
                        if (dic != null)
                        {
                            ResolveDictionary(dic);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs from the last index down to 0. cag(i) is called on entries whose reference loads to
        /// null, and any change at index i leaves the lower indices still to be visited where they
        /// were. Example: [r1, r2, r3] with r2 unreadable visits r3, then r2, then r1.
        /// </summary>
        private void ResolveArray(PdfArray arr)
        {
            for (int i = arr.pdfrender4net_symbol01() - 1; i >= 0; i--)
            {
                PdfReference d = arr.pdfrender4net_symbol01(i) as PdfReference;
                if (d != null)
                {
                    // Loaded deep through GetPdfObject directly, not through LoadObjectTree.
                    PdfObject node = GetPdfObject(d, true, _pdfObjects);
                    if (node != null)
                    {
                        arr.pdfrender4net_symbol01(i, node);
                    }
                    else
                    {
                        arr.cag(i);
                    }
                }
                else
                {
                    PdfDictionary d2 = arr.pdfrender4net_symbol01(i) as PdfDictionary;
                    if (d2 != null)
                    {
                        ResolveDictionary(d2);
                    }
                    else
                    {
                        PdfArray arr2 = arr.pdfrender4net_symbol01(i) as PdfArray;
                        if (arr2 != null)
                        {
                            ResolveArray(arr2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as ResolveDictionary but through the given cache. GetPageForEdit passes a new
        /// table, so referenced objects are read again from the file and come back as new
        /// instances, not the ones held in _pdfObjects.
        /// </summary>
        private void ResolveDictionary(PdfDictionary dictionary, Hashtable cachedObjects)
        {
            bool hasNext = true;

            string[] keys = dictionary.pdfrender4net_symbol01();

            foreach (string key in keys)
            {
                if ((key == "/EF") && (_processingNames == true) && (_includeEmbeddedFiles == false))
                {
                    hasNext = false;
                }
                else
                {
                    hasNext = true;
                }
                PdfReference d = dictionary.pdfrender4net_symbol01(key) as PdfReference;
                if (d != null)
                {
                    // Deep loading here goes through the supplied cache for every nested reference
                    // as well.
                    PdfObject node = GetPdfObject(d, hasNext, cachedObjects);
                    if (node != null)
                    {
                        dictionary.pdfrender4net_symbol01(key, node);
                    }
                }
                else
                {
                    PdfArray arr = dictionary.pdfrender4net_symbol01(key) as PdfArray;
                    if (arr != null)
                    {
                        for (int j = 0; j < arr.pdfrender4net_symbol01(); j++)
                        {
                            ResolveArray(arr, cachedObjects);
                        }
                    }
                    else
                    {
                        PdfDictionary dic = dictionary.pdfrender4net_symbol01(key) as PdfDictionary;
                        if (dic != null)
                        {
                            ResolveDictionary(dic, cachedObjects);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs forward; a reference that loads to null stays in place, and nested containers are
        /// walked with the same cache.
        /// </summary>
        private void ResolveArray(PdfArray array, Hashtable cachedObjects)
        {
            for (int i = 0; i < array.pdfrender4net_symbol01(); i++)
            {
                PdfReference d = array.pdfrender4net_symbol01(i) as PdfReference;
                if (d != null)
                {
                    PdfObject node = GetPdfObject(d, true, cachedObjects);
                    if (node != null)
                    {
                        array.pdfrender4net_symbol01(i, node);
                    }
                }
                else
                {
                    PdfDictionary dic = array.pdfrender4net_symbol01(i) as PdfDictionary;
                    if (dic != null)
                    {
                        ResolveDictionary(dic, cachedObjects);
                    }
                    else
                    {
                        PdfArray arr = array.pdfrender4net_symbol01(i) as PdfArray;
                        if (arr != null)
                        {
                            ResolveArray(arr, cachedObjects);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cache key is the object number as an invariant string, read from the data by cbq;
        /// the generation is not part of the key, so every generation of a number shares one slot.
        /// </summary>
        private PdfObject FindPdfObjectInCache(byte[] data, Hashtable cachedObjects)
        {
            int iobjid = PdfLexer.cbq(data);

            String sobjid = iobjid.ToString(CultureInfo.InvariantCulture);

            // Slot 2 of the entry holds the parsed object; slots 0, 1 and 3 hold the offset, the
            // generation and the index inside an object stream.
            object[] hx = (object[])cachedObjects[sobjid];

            PdfObject o = null;

            if (hx != null)
            {
                o = hx[2] as PdfObject;
            }

            if (o == null)
            {
                return null;
            }

            return o;
        }

        /// <summary>
        /// Cache a pdf Object
        /// </summary>
        /// <param name="data"></param>
        /// <param name="o"></param>
        /// <param name="cachedObjects"></param>
        private void CacheObject(byte[] data, PdfObject o, Hashtable cachedObjects)
        {
            // When no entry exists for the number, a new object[4] is created with only slot 2
            // filled, so it has no offset or generation.
            int iobjId = PdfLexer.cbq(data);

            string sobjId = iobjId.ToString(CultureInfo.InvariantCulture);

            object[] hx = (object[])cachedObjects[sobjId];
            if (hx == null)
            {
                hx = new Object[4];
                cachedObjects[sobjId] = hx;
            }

            hx[2] = o;
        }

        /// <summary>
        /// Extracts the string bytes from the object's buffer and decrypts them when needed
        /// </summary>
        private byte[] DecryptString(byte[] objData, string defaultValue, int objectNumber, int generationNumber)
        {
            // With no data, the default value is encoded through ccv and returned without
            // decryption.
            if (objData == null)
            {
                return PdfEncoding.ccv(defaultValue);
            }

            bool decrypt = true;
            // A negative offset in slot 0 marks an object stored inside an object stream, and its
            // strings are not decrypted again here. Example: slot 0 = -15 skips decryption, and
            // slot 0 = 4200 decrypts. A missing entry, or one with an empty slot 0, also decrypts.
            object[] hx = (object[])_pdfObjects[objectNumber.ToString(CultureInfo.InvariantCulture)];
            if (hx != null)
            {
                if (hx[0] != null)
                {
                    int pos = (int)hx[0];
                    decrypt = pos > 0;
                }
            }

            // The copy starts at index 1, leaving out the first byte of the token, so n input
            // bytes give n - 1 bytes.
            byte[] bytess = new byte[objData.Length - 1];
            Array.Copy(objData, 1, bytess, 0, bytess.Length);

            if (decrypt)
            {
                // Decrypted under the given object and generation numbers with the document
                // handler, which is null before CreateCryptoFilter succeeds.
                bytess = StreamDecoder.pdfrender4net_symbol02(_cryptoFilter, objectNumber, generationNumber, bytess);
            }

            return bytess;
        }



        /// <summary>
        /// Get the data of an object stored inside an object stream
        /// </summary>
        public byte[] GetObjectFromStream(int objNo, int fpos)
        {
            // objNo is the object stream's own number, and fpos is slot 3 of the wanted object's
            // entry. The first request for a stream loads and decodes it, then caches the
            // resulting ObjectStream under its number; later requests reuse it.
            ObjectStream baseStream = null;

            Hashtable streamData = (Hashtable)_pdfObjects["objectStreams"];
            if (streamData[objNo.ToString(CultureInfo.InvariantCulture)] == null)
            {
                // The container is looked up as generation 0 and loaded deep, so its stream data
                // has been read and decoded before /Filter, /N and /First are taken.
                string arrayData = objNo + " 0 R";
                PdfIndirectObject stream = GetPdfObject(Encoding.ASCII.GetBytes(arrayData), (long)objNo, 0, true, _pdfObjects) as PdfIndirectObject;
                byte[] data = ReadObjectData(Encoding.ASCII.GetBytes(arrayData));
                byte[] buf = PdfLexer.pdfrender4net_symbol07(data);
                PdfLexer.pdfrender4net_symbol00(buf, (Hashtable)null);

                baseStream = new ObjectStream();

                stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Length", 0);

                baseStream.pdfrender4net_symbol00(stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                // /N and /First default to -1 when missing.
                baseStream.pdfrender4net_symbol00(stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/N", -1));
                baseStream.pdfrender4net_symbol01(stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/First", -1));
                // The decoded bytes come from StreamDecoder using the stream's dictionary and the
                // /Filter value stored just before; cba is called only after all four values are
                // set.
                baseStream.pdfrender4net_symbol00(StreamDecoder.pdfrender4net_symbol00(stream.pdfrender4net_symbol06(), baseStream.pdfrender4net_symbol00()));
                baseStream.cba();

                streamData[objNo.ToString(CultureInfo.InvariantCulture)] = baseStream;
            }

            baseStream = (ObjectStream)streamData[objNo.ToString(CultureInfo.InvariantCulture)];

            // cbb receives fpos as stored in slot 3 of the wanted object's entry.
            return baseStream.cbb(fpos);
        }

        /// <summary>
        /// Reference text is turned into raw object bytes; any other data is returned unchanged.
        /// </summary>
        private byte[] ReadObjectData(byte[] objData)
        {
            return ReadObjectData(objData, true);
        }

        private byte[] ReadObjectData(byte[] objData, bool inCache)
        {
            // Only reference text is looked up; other bytes skip straight to the final return.
            if (PdfLexer.pdfrender4net_symbol00(objData))
            {
                int refObjNo = PdfLexer.cbq(objData);
                String sobjId = refObjNo.ToString(CultureInfo.InvariantCulture);
                object[] hx = (object[])_pdfObjects[sobjId];
                if (hx == null)
                {
                    return null;
                }
                // Slot 0 decides the source. 0 means nothing to read. A positive value is a file
                // offset. A negative value is the negated number of the containing object stream,
                // with the index in slot 3. Example: slot 0 = -27 and slot 3 = 4 calls
                // GetObjectFromStream(27, 4).
                int pos = (int)hx[0];

                if (pos == 0)
                {
                    return null;
                }
                if (pos > 0)
                {
                    return ReadObjectAt(pos, inCache);
                }
                else
                {
                    int fpos = (int)hx[3];
                    return GetObjectFromStream(-pos, fpos);
                }

            }
            return objData;
        }

        /// <summary>
        /// With inCache, the read length comes from the sorted "fileOffsets" table. Without it, or
        /// when the offset is not listed or is the last one, bytes are read one at a time until the
        /// text "endobj" is found.
        /// </summary>
        private byte[] ReadObjectAt(int offset, bool inCache)
        {
            if (inCache)
            {
                int[] list = (int[])_pdfObjects["fileOffsets"];
                // Example with offsets [9, 120, 480, 900]: offset 120 is found at index 1, the
                // next offset is 480, and 360 bytes are read. A missing offset gives a negative
                // search result, and a value that is still at most 0 after the increment falls
                // back to scanning.
                int indexer = Array.BinarySearch(list, offset);
                indexer++;

                if (indexer > 0 && indexer < list.Length)
                {

                    int nexto = list[indexer];
                    indexer++;
                    // Duplicate offsets equal to the current one are skipped, so the read ends at
                    // the next larger offset.
                    while (indexer < list.Length && nexto == offset)
                    {
                        nexto = list[indexer];
                        indexer++;
                    }

                    _reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                    return _reader.ReadBytes(nexto - offset);
                }
            }

            // Fallback scan from the offset, keeping the last seven bytes in prev as a sliding
            // window.
            _reader.BaseStream.Seek(offset, SeekOrigin.Begin);

            byte b = 255;
            byte[] prev = new byte[7];

            int p = 0;

            System.IO.MemoryStream objBuffer = new System.IO.MemoryStream();
            try
            {
                while (true)
                {
                    // At the end of the stream ReadByte throws; the catch below turns that into a
                    // null result.
                    b = _reader.ReadByte();
                    objBuffer.WriteByte(b);
                    if (p == prev.Length)
                    {
                        p--;
                        for (int i = 1; i < prev.Length; i++)
                        {
                            prev[i - 1] = prev[i];
                        }
                    }

                    prev[p] = b;
                    p++;

                    String test = Encoding.ASCII.GetString(prev).Trim();

                    // Stops when the trimmed window ends with "endobj", in any letter case, and
                    // its first byte passes either of the two PdfLexer byte tests.
                    if ((test.ToLower().EndsWith("endobj")) && (PdfLexer.pdfrender4net_symbol01(prev[0]) || PdfLexer.pdfrender4net_symbol02(prev[0])))
                        break;
                }
                // The returned bytes include everything from the offset up to and including
                // "endobj".
                return objBuffer.ToArray();
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Find the offset written after the 'startxref' keyword near the end of the file
        /// </summary>
        private int FindPositionOfStartXRef()
        {
            // Searches only the last 320 bytes, or the whole file when it is shorter, for
            // "startxref".
            int findStartXRefValueLength = (int)Math.Min(320L, _reader.BaseStream.Length);

            //Buffer holding the digits of the offset
            byte[] tmp = new byte[10];

            _reader.BaseStream.Seek(_reader.BaseStream.Length - findStartXRefValueLength, SeekOrigin.Begin);

            byte[] bytes = _reader.ReadBytes(findStartXRefValueLength);

            // An index of -1 means the keyword is not in that tail, and the method returns -1.
            int index = ByteSearch.pdfrender4net_symbol00(Encoding.ASCII.GetBytes("startxref"), bytes);

            if (index != -1)
            {
                // Scans forward from just after the nine-letter keyword to the first digit, then
                // collects at most ten digits. Example: "startxref\n4821\n%%EOF" gives 4821.
                for (int i = index + 9; i < findStartXRefValueLength; i++)
                {
                    if (bytes[i] >= '0' && bytes[i] <= '9')
                    {
                        int p = 0;
                        tmp[p++] = bytes[i++];

                        while (p < tmp.Length && i < findStartXRefValueLength && bytes[i] >= '0' && bytes[i] <= '9')
                        {
                            tmp[p++] = bytes[i++];
                        }

                        // Digits that run to the very end of the tail are rejected with -1, so a
                        // terminator such as the final "%%EOF" line must follow the number.
                        if (i >= findStartXRefValueLength)
                        {
                            return -1;
                        }
                        string s = Encoding.ASCII.GetString(tmp, 0, p);
                        return int.Parse(s);
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns one whitespace-separated token, not a whole line. Example: "  xref\r\n0 6" gives
        /// "xref", then "0", then "6". A '&lt;' ends the token without being consumed, so
        /// "trailer&lt;&lt;" gives "trailer" and leaves "&lt;&lt;" for GetFileTrailer.
        /// </summary>
        private string ExtractLineWithoutLFCF(BinaryReader pdfBuffer)
        {
            byte[] tempBuffer = new byte[2048];
            int p = 0;

            while (true)
            {
                //Read one character without moving the file pointer
                int c = pdfBuffer.PeekChar();

                //If no more characters, just return what we've got
                if (c == -1)
                {
                    // Returns null at end of stream when nothing has been collected.
                    break;
                }

                //If space or line feed or carriage return or start of dictionary
                if (c <= 32 || c == 60)
                {
                    //Skip spaces and end of line characters; '<' stays in the stream
                    if (c <=32)
                        pdfBuffer.ReadByte();

                    //If the end of line or space character and data in buffer, return string
                    if (p > 0)
                        break;


                    // When the byte is '<' and nothing has been collected yet, the loop ends with
                    // an empty buffer and the method returns null without consuming the '<'.
                    if (c != 60)
                        continue;
                        
                    if (p != 0)
                        continue;
                
                    //If the first character is the dictionary symbol, return
                   
                    break;
                }
                
                //Continue filling the buffer
                c = pdfBuffer.ReadByte();

                // The token is collected in a fixed 2048-byte buffer.
                tempBuffer[p] = (byte)c;

                p++;
            }

            //Return nothing if there is nothing to return
            if (p <= 0)
            {
                // Returning null instead of an empty string lets callers tell an empty read apart
                // from a token.
                return null;
            }

            //Retrieve line from line buffer
            return System.Text.Encoding.ASCII.GetString(tempBuffer, 0, p);
        }

        /// <summary>
        /// Reads bytes up to CR or LF and decodes them as windows-1252. A CR followed by LF
        /// consumes both bytes. A line longer than 1024 bytes is cut at 1024, and the rest is read
        /// as the next line.
        /// </summary>
        private string ReadLine(BinaryReader src)
        {
            byte[] bStream = new byte[1024];
            int iRead = 0;

            try
            {
                // At end of stream ReadByte throws, and the catch returns null; this also happens
                // for a final line that has no terminator.
                bStream[iRead] = src.ReadByte();

                while (bStream[iRead] != 10 && bStream[iRead] != 13)
                {
                    iRead++;

                    if (iRead >= bStream.Length)
                        break;

                    bStream[iRead] = src.ReadByte();
                }

                // Example: "%PDF-1.4\r\n" returns "%PDF-1.4", and the reader ends up after the LF.
                if( iRead < bStream.Length && bStream[iRead] == 13 && src.PeekChar() == 10)
                {
                    src.ReadByte();
                }

                return System.Text.Encoding.GetEncoding("windows-1252").GetString(bStream, 0, iRead);
            }
            catch{ }
        
            return null;
        }
        #endregion

        #region XRef Table Section

        /// <summary>
        /// Read the xref table entries and then add any from the tables
        /// pointed to by the Prev entry of the trailer dictionary
        /// </summary>
        private bool ReadXrefTable()
        {
            // Follows the chain of xref sections from startxref through each /Prev. Then it checks
            // the merged offsets: two different offsets fewer than 16 bytes apart make it return
            // false, which sends OpenDocument to the full scan. Any exception also gives false.
            bool success = false;

            //Find the starting xref position
            _xrefTableOffset = this.FindPositionOfStartXRef();

            // With no startxref offset, the xref table cannot be found and the scan has to be used
            // instead.
            if (_xrefTableOffset == -1)
            {
                return success;
            }

            try
            {
                // ReadXrefSection returns true while the trailer it just read has /Prev, having
                // already moved _xrefTableOffset to the previous section.
                while (true)
                {
                    if (!ReadXrefSection())
                        break;
                }

                success = true;

                int[] list = (int[])_pdfObjects["fileOffsets"];

                Array.Sort(list);

                // Example: sorted offsets 100 and 110 are only 10 bytes apart, so the table is
                // rejected; equal offsets, with a gap of 0, are allowed.
                for (int i = 0; i < list.Length - 1; i++)
                {
                    int gap = list[i + 1] - list[i];
                    if ((gap > 0) && (gap < 16))
                    {
                        success = false;
                        break;
                    }
                }
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// If the document xref table and trailer dictionary is broken, then
        /// we have no way of obtaining entries in the xref table or the file trailer.
        /// Therefore, we have to start at the top of the file and search for 'obj' tokens, getting
        /// their byte offsets as we go along. Then when we find a 'trailer' token, we get the
        /// dictionary and use as the trailer dictionary for the document. This method is
        /// much slower than using the document xref table and the trailer section but it works
        /// nearly all the time.
        /// </summary>
        /// <returns>True if a document dictionary is found</returns>
        private bool ReadXrefTableFromStart()
        {
            // Reads the whole file into memory and looks only at the start of each line. An "n g
            // obj" header records the object's offset, overwriting any earlier entry with that
            // number, so the last definition in the file wins. Each "trailer" followed by a
            // dictionary is kept for parsing after the scan.
            bool found = false;

            _reader.BaseStream.Seek(0, SeekOrigin.Begin);
            // The whole file is held in one byte array, whose length is the stream length cast to
            // int.
            byte[] data = _reader.ReadBytes((int)_reader.BaseStream.Length);

            ArrayList objectList = new ArrayList();
            ArrayList refList = new ArrayList();

            int start = 0;
            int i = 0;

            int objNum = 0;
            int objGen = 0;
            while (i < data.Length)
            {
                //Move past any line breaks looking for first character of interest
                while ((i < data.Length) && (data[i] == 10 || data[i] == 13))
                    i++;

                // start records the line start, which becomes the object's offset in the table.
                if (i < data.Length)
                {
                    //Record start of this token
                    start = i;

                    //Get the token starting at this pos
                    TokenType tok = PdfLexer.pdfrender4net_symbol00(data, i, 0);


                    if (tok == TokenType.ObjectStart)
                    {
                        //Found an object so update the table for it i.e. insert
                        //object number, generation number and offset into the cross reference table
                        objNum = PdfLexer.pdfrender4net_symbol00(data, i, out i);
                        objGen = PdfLexer.pdfrender4net_symbol00(data, i, out i);
                        object[] ct = new object[4];
                        // The new entry has an empty object slot and an empty stream index;
                        // offsets found this way are always positive.
                        _pdfObjects[objNum.ToString(CultureInfo.InvariantCulture)] = ct;
                        ct[0] = start;
                        ct[1] = objGen;
                        ct[2] = null;
                        ct[3] = null;

                        // Trailer positions are added to the offset list as well, so reading the
                        // last object before a trailer stops at that trailer.
                        objectList.Add(start);
                    }

                    //Check for the file trailer
                    if (tok == TokenType.Trailer)
                    {
                        //Move past the trailer keyword
                        PdfLexer.cca(data, i, out i);

                        //Get next token does not move pointer
                        tok = PdfLexer.pdfrender4net_symbol00(data, i, 0);
                        if (tok == TokenType.Dictionary)
                        {
                            byte[] d = PdfLexer.pdfrender4net_symbol08(data, i, out i);
                            // The trailer's dictionary bytes are kept and parsed only after every
                            // object offset is known.
                            refList.Add(d);
                            objectList.Add(start);
                        }
                    }

                    // Skips the rest of the line, so a header that does not start a line is never
                    // indexed.
                    while ((i < data.Length) && (data[i] != 10 && data[i] != 13))
                    {
                        i++;
                    }
                }
            }

            // The sorted list replaces any earlier "fileOffsets", so ReadObjectAt can bound each
            // object's read by the next offset.
            int[] pdfObjList = (int[])objectList.ToArray(typeof(int));
            Array.Sort(pdfObjList);
            _pdfObjects["fileOffsets"] = pdfObjList;

            // Without any trailer the scan reports failure even if objects were found, which makes
            // OpenDocument throw.
            if (refList.Count <= 0)
            {
                return found;
            }

            for (i = 0; i < refList.Count; i++)
            {
                byte[] d = (byte[])refList[i];

                // Trailers are parsed in file order. /Root and /Info stay as found in the first
                // trailer that has them, while /Encrypt is taken from the last one that has it.
                PdfDictionary trailerDic = GetPdfObject(d, 0, 0, false) as PdfDictionary;
                ParseSectionTrailer(trailerDic);
            }

            _hasBeenRebuilt = true;

            return true;
        }


        /// <summary>
        /// Read xref section 
        /// </summary>
        /// <returns>True value indicates that a previous section should be read</returns>
        private bool ReadXrefSection()
        {
            // Adds the current xref offset to "fileOffsets" before reading, so the last object
            // before the table stops at the table. Example: an object at 900 with the xref at 1500
            // is read as 600 bytes. The list is sorted again after the entries have been added.
            bool hasPrevious = false;

            int[] fileOffsetList = (int[])_pdfObjects["fileOffsets"];

            if (fileOffsetList != null)
            {
                int[] target = new int[fileOffsetList.Length + 1];
                target[0] = _xrefTableOffset;

                Array.Copy(fileOffsetList, 0, target, 1, fileOffsetList.Length);

                fileOffsetList = target;
                target = null;
            }
            else
            {
                fileOffsetList = new int[] { _xrefTableOffset };
            }
            _pdfObjects["fileOffsets"] = fileOffsetList;


            _reader.BaseStream.Seek(_xrefTableOffset, SeekOrigin.Begin);
            string line = ExtractLineWithoutLFCF(_reader).Trim();

            // Empty tokens before the keyword are skipped.
            while (line == "")
            {
                line = ExtractLineWithoutLFCF(_reader).Trim();
            }

            //Read the 'xref' line
            if (!line.StartsWith("xref"))
            {
                //Xref keyword missing. The offset may point to a cross reference stream,
                //so check if an object definition is available.

                string line1 = ExtractLineWithoutLFCF(_reader);
                // The next two tokens are appended to test for an object header. Example: "12",
                // "0" and "obj" give "12 0 obj", which matches and hands the offset to
                // ReadXrefStream.
                string line2 = ExtractLineWithoutLFCF(_reader);

                string newLine = line + " " + line1 + " " + line2;

                RegexOptions options = RegexOptions.None;

                Regex regex = new Regex(@"\d+\s+\d+\s+obj", options);

                //Check if we have a object definition.
                if (regex.IsMatch(newLine))
                {
                    // ReadXrefStream seeks to the offset itself, so the tokens read above do not
                    // disturb it; its result tells the caller whether /Prev exists.
                    return ReadXrefStream();
                }

                throw new PdfException("Damaged pdf file. \"xref\" tag not found.");
            }

            int xrefCount = 0;
            int objCount = 0;

            // Reads pairs of start-number and count tokens, each followed by its block of entries,
            // until the "trailer" token.
            while (true)
            {
                //Read the next pair of lines in the table section -
                //they should be the start object number and the count
                //of subsequent lines with are 'offset' 'gen-no' , 'n|f' of 20 characters
                //in length

                string line1 = ExtractLineWithoutLFCF(_reader);

                if (line1.StartsWith("trailer"))
                {
                    //if we've reached the trailer section then
                    //get the data following 'trailer' and send to be processed

                    //In some PDFs the file trailer is in the same line as xref. We must
                    //test for this posibility.
                    string iLine = "";

                    // line still holds the first token read at the xref offset. A "<<" at its end,
                    // or a complete "<<...>>" slice inside it, becomes the start of the trailer
                    // text handed to GetFileTrailer.
                    if (line.EndsWith("<<"))
                    {
                        iLine = "<<";
                    }

                    if (line.IndexOf(">>") != -1)
                    {
                        int dicStart = line.IndexOf("<<");
                        int dicEnd = line.IndexOf(">>");

                        iLine = line.Substring(dicStart, dicEnd - dicStart + 2);
                    }

                    PdfDictionary trailerDic = GetFileTrailer(iLine);

                    // The trailer decides whether an older section must be read next.
                    hasPrevious = ParseSectionTrailer(trailerDic);
                    break;
                }
                else
                {
                    //This should be the start object number and the count
                    try
                    {
                        // objCount is the first object number of the subsection and xrefCount is
                        // its number of entries. Example: "0 6" describes objects 0 to 5.
                        objCount = int.Parse(line1);

                        line1 = ExtractLineWithoutLFCF(_reader);
                        xrefCount = int.Parse(line1);

                    }
                    catch (Exception e)
                    {
                        // Any parse failure becomes a PdfException quoting the first token of the
                        // section.
                        throw new PdfException("Invalid xref counter line. Error: " + e.Message + "; Line value: " + line);
                    }

                    //Pass in the starting object number and the count of the
                    //subsequent lines containing generation and offset data
                    ReadSubxrefSection(objCount, xrefCount);

                    _xRefCount += xrefCount;
                }
            }
            return hasPrevious;
        }

        /// <summary>
        /// Read the subsections of the xref section
        /// </summary>
        /// <param name="startObjectNumber">Object number</param>
        /// <param name="count">Number of entries in this subsection </param>
        private void ReadSubxrefSection(int startObjectNumber, int count)
        {
            // Skips whitespace, then reads count fixed entries of 20 bytes each. Example:
            // "0000000017 00000 n \r\n" at object 1 records offset 17, generation 0.
            while (_reader.PeekChar() <= 32)
            {
                _reader.ReadByte();
            }

            //Length of a line. Each line contains one xref entry
            int start = 20;

            byte[] tempBuffer = _reader.ReadBytes(count * start);

            int pos = 0;

            int offset = 0;
            int orderOffset = 0;

            ArrayList xrefOffsetList = new ArrayList();

            for (int i = startObjectNumber; i < startObjectNumber + count; i++)
            {
                string line = Encoding.ASCII.GetString(tempBuffer, pos, start).Trim();

                //Workaround. Some PDFs have an entry in the begin of xref table with object number
                //zero and a null pointer.
                //I suppose that the best is to ignore the table entry because object zero cannot be in use. See page 58 of the reference 1.7
                if (line == "0000000000 65535 f" && i != 0 && i == startObjectNumber)
                {
                    orderOffset = 1;
                }

                // If a subsection that starts at a number above 0 begins with the free-list head
                // entry, every entry in it shifts down by one. Example: subsection "1 4" then maps
                // its four entries to objects 0 to 3.
                offset = i - orderOffset;

                int idx = pos;

                object[] hx = (object[])_pdfObjects[offset.ToString(CultureInfo.InvariantCulture)];
                // Entries that already exist are kept. Sections are read newest first, from
                // startxref back through /Prev, so the latest definition of an object wins.
                if (hx == null)
                {
                    try
                    {
                        double wobj_offset = PdfLexer.pdfrender4net_symbol01(tempBuffer, idx, out idx);

                        int gen_num = PdfLexer.pdfrender4net_symbol00(tempBuffer, idx, out idx);

                        for (; PdfLexer.pdfrender4net_symbol01(tempBuffer[idx]); idx++)
                        {
                        }

                        // Only in-use entries ('n') with a nonzero offset are recorded. An offset
                        // past the end of the file throws, and the catch below turns that into a
                        // PdfException.
                        if (tempBuffer[idx] == 'n' && wobj_offset != 0)
                        {
                            if (wobj_offset > _reader.BaseStream.Length)
                            {
                                throw new Exception("Invalid object offset.");
                            }
                            hx = new Object[4];
                            _pdfObjects[offset.ToString(CultureInfo.InvariantCulture)] = hx;

                            hx[0] = (int)wobj_offset;
                            hx[1] = gen_num;
                            hx[2] = null;
                            hx[3] = null;

                            xrefOffsetList.Add((int)wobj_offset);
                        }

                    }
                    catch (Exception e)
                    {
                        throw new PdfException("Invalid xref offset line. Error: " + e.Message);
                    }
                }

                pos += start;
            }

            // New offsets are merged with those already known and sorted, so ReadObjectAt can
            // always search the whole list.
            int[] savedPdfObjList = new int[] { };

            if (_pdfObjects["fileOffsets"] != null)
            {
                savedPdfObjList = (int[])_pdfObjects["fileOffsets"];
            }

            int[] pdfObjList = (int[])xrefOffsetList.ToArray(typeof(int));

            int[] copente = new int[savedPdfObjList.Length + pdfObjList.Length];
            Array.Copy(savedPdfObjList, 0, copente, 0, savedPdfObjList.Length);
            Array.Copy(pdfObjList, 0, copente, savedPdfObjList.Length, pdfObjList.Length);
            Array.Sort(copente);
            _pdfObjects["fileOffsets"] = copente;
        }

        /// <summary>
        /// Extract the trailer dictionary
        /// </summary>
        private PdfDictionary GetFileTrailer(string line)
        {
            // line is trailer text already taken from the reader; the remaining bytes are read
            // until the "<<" and ">>" count returns to zero. Example: "<</Size 8/Root 1 0 R>>"
            // counts up to 1 and back to 0, then stops.
            System.IO.MemoryStream baos = new System.IO.MemoryStream();
            byte[] data;
            if (line != "")
            {
                data = Encoding.ASCII.GetBytes(line);
                baos.Write(data, 0, data.Length);
            }

            int c = 0;
            // When line already ends with ">>", the dictionary is complete and the loop does not
            // run; otherwise only the break below ends it.
            while (!line.EndsWith(">>"))
            {
                try
                {
                    byte b = _reader.ReadByte();
                    baos.WriteByte(b);
                    // A single '<' starting a hex string does not change the count; only a doubled
                    // "<<" does.
                    if (b == '<')
                    {
                        b = _reader.ReadByte();
                        baos.WriteByte(b);
                        
                        if (b == '<')
                            c++;
                    }

                    if (b == '>')
                    {
                        b = _reader.ReadByte();
                        baos.WriteByte(b);

                        if (b == '>')
                        {
                            c--;
                            if (c == 0)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Hitting the end of the stream first produces an exception that includes the
                    // bytes collected so far.
                    throw new PdfException("Can not read file trailer. Exception: " + e.Message + "\r\nTrailer data: " + Encoding.ASCII.GetString(baos.ToArray()));
                }
            }

            // The trailer is parsed shallow under object 0, so its references stay PdfReference
            // values for ParseSectionTrailer to read.
            return GetPdfObject(baos.ToArray(), 0, 0, false) as PdfDictionary;

        }

        /// <summary>
        /// Parse section trailer
        /// </summary>
        /// <param name="trailerDic"></param>
        private bool ParseSectionTrailer(PdfDictionary trailerDic)
        {
            // Takes /Encrypt, /ID, /Root, /Prev and /Info from one trailer dictionary. It returns
            // true when /Prev exists, after moving _xrefTableOffset to that value.
            bool hasPrevious = false;

            if (trailerDic.pdfrender4net_symbol01("/Encrypt") != null)
            {
                _encrypt = trailerDic.pdfrender4net_symbol01("/Encrypt") as PdfReference;
                if (_encrypt == null)
                {
                    _encrypt = trailerDic.pdfrender4net_symbol01("/Encrypt") as PdfDictionary;
                }

                if (_encrypt != null)
                {
                    PdfArray id = trailerDic.pdfrender4net_symbol01("/ID") as PdfArray;
                    if (id != null)
                    {
                        // Only the first /ID element is kept, and only when an encryption entry
                        // was found.
                        _pdfId = (id.pdfrender4net_symbol01(0) as PdfString).pdfrender4net_symbol01();
                    }
                }
            }

            // Only the first /Root seen is kept; with newest-first reading, that is the latest
            // update's catalog.
            if (_root == null)
            {
                _root = trailerDic.pdfrender4net_symbol01("/Root") as PdfReference;
            }

            if (trailerDic.pdfrender4net_symbol01("/Prev") != null)
            {
                _xrefTableOffset = trailerDic.pdfrender4net_symbol01("/Prev", 0);
                hasPrevious = true;
            }

            if (_infoRef == null)
            {
                _infoRef = trailerDic.pdfrender4net_symbol01("/Info") as PdfReference;
            }
            return hasPrevious;
        }
        /// <summary>
        /// Get the next page node in the tree
        /// </summary>
        /// <param name="objRef">Page node reference</param>
        /// <param name="parent">parent object</param>
        /// <returns>The new page node</returns>
        private PdfIndirectObject GetPageNode(PdfReference objRef, PdfIndirectObject parent)
        {
            // Loads one page-tree node shallow, sets its /Parent to the loaded parent node, and
            // recurses into /Kids for /Pages nodes. Each kid reference is replaced by the node
            // loaded for it.
            PdfObject pageObject = GetPdfObject(objRef, false);
            if (pageObject == null)
            {
                throw new PdfException("/Pages object cannot be found");
            }

            PdfIndirectObject newPageObject = pageObject as PdfIndirectObject;

            PdfDictionary currentDic = null;

            // A node that loads as a plain dictionary is wrapped in a new PdfIndirectObject, so
            // every tree node ends up as an indirect object.
            if (newPageObject == null)
            {
                currentDic = pageObject as PdfDictionary;
                newPageObject = new PdfIndirectObject(currentDic);
            }
            else
            {
                currentDic = newPageObject.pdfrender4net_symbol06();
            }

            if (parent != null)
            {
                currentDic.pdfrender4net_symbol01("/Parent", (PdfObject)parent);
            }

            // A missing /Type is filled in: a node with /Kids becomes /Pages, and any other node
            // becomes /Page.
            string typeobj = currentDic.pdfrender4net_symbol01("/Type", "");
            if (typeobj.Length == 0)
            {
                if (currentDic.pdfrender4net_symbol01("/Kids") != null)
                {
                    typeobj = "/Pages";
                    currentDic.cav("/Type", "/Pages");
                }
                else
                {
                    typeobj = "/Page";
                    currentDic.cav("/Type", "/Page");
                }
            }

            // "/Page" does not start with "/Pages", so leaves go to the else branch.
            if (typeobj.StartsWith("/Pages"))
            {
                //Get the kids array
                PdfObject kids = currentDic.pdfrender4net_symbol01("/Kids");

                if (kids == null)
                {
                    throw new PdfException("Invalid pdf object. The key \"Kids\" does not exist in \"Pages\" object.");
                }
                // /Kids given as a reference is loaded shallow; its element references are handled
                // in the loop below.
                if (kids is PdfReference)
                {
                    kids = GetPdfObject(kids as PdfReference, false);
                }


                // Intermediate nodes get their /Resources, /MediaBox, /CropBox and /Rotate
                // references loaded, so FindPages can copy the box and rotation values down to the
                // pages.
                if (currentDic.pdfrender4net_symbol01("/Resources") != null)
                {
                    PdfReference resourceRef = currentDic.pdfrender4net_symbol01("/Resources") as PdfReference;

                    if (resourceRef != null)
                    {
                        currentDic.pdfrender4net_symbol01("/Resources", GetPdfObject(resourceRef, true));
                    }
                    else
                    {
                        PdfDictionary resource = currentDic.pdfrender4net_symbol01("/Resources") as PdfDictionary;

                        if (resource != null)
                        {
                            ResolveDictionary(resource);
                        }
                    }
                }
                if (currentDic.pdfrender4net_symbol01("/MediaBox") != null)
                {
                    PdfReference matrixRef = currentDic.pdfrender4net_symbol01("/MediaBox") as PdfReference;

                    if (matrixRef != null)
                    {
                        currentDic.pdfrender4net_symbol01("/MediaBox", GetPdfObject(matrixRef, true));
                    }
                    else
                    {
                        PdfArray matrixArray = currentDic.pdfrender4net_symbol01("/MediaBox") as PdfArray;

                        if (matrixArray != null)
                        {
                            currentDic.pdfrender4net_symbol01("/MediaBox", (PdfObject)matrixArray);
                        }
                    }
                }

                if (currentDic.pdfrender4net_symbol01("/CropBox") != null)
                {
                    PdfReference matrixRef = currentDic.pdfrender4net_symbol01("/CropBox") as PdfReference;

                    if (matrixRef != null)
                    {
                        currentDic.pdfrender4net_symbol01("/CropBox", GetPdfObject(matrixRef, true));
                    }
                    else
                    {
                        PdfArray matrixArray = currentDic.pdfrender4net_symbol01("/CropBox") as PdfArray;

                        if (matrixArray != null)
                        {
                            currentDic.pdfrender4net_symbol01("/CropBox", (PdfObject)matrixArray);
                        }
                    }
                }

                if (currentDic.pdfrender4net_symbol01("/Rotate") != null)
                {
                    PdfReference rotateRef = currentDic.pdfrender4net_symbol01("/Rotate") as PdfReference;

                    if (rotateRef != null)
                    {
                        currentDic.pdfrender4net_symbol01("/Rotate", GetPdfObject(rotateRef, true));
                    }
                    else
                    {
                        PdfNumber value = currentDic.pdfrender4net_symbol01("/Rotate") as PdfNumber;

                        if (value != null)
                        {
                            currentDic.pdfrender4net_symbol01("/Rotate", (PdfObject)value);
                        }
                    }
                }

                // Only kids that are references are replaced; a kid that is already an object is
                // left unchanged.
                PdfArray kidsArray = kids as PdfArray;

                for (int k = 0; k < kidsArray.pdfrender4net_symbol01(); k++)
                {
                    PdfReference idRef = kidsArray.pdfrender4net_symbol01(k) as PdfReference;

                    if (idRef != null)
                    {
                        kidsArray.pdfrender4net_symbol01(k, (PdfObject)GetPageNode(idRef, newPageObject));
                    }
                }
            }
            else
            {
                // On a leaf page only a /Rotate reference is loaded here; its other entries stay
                // as references.
                if (typeobj.StartsWith("/Page"))
                {
                    PdfReference rotateRef = currentDic.pdfrender4net_symbol01("/Rotate") as PdfReference;

                    if (rotateRef != null)
                    {
                        currentDic.pdfrender4net_symbol01("/Rotate", GetPdfObject(rotateRef, true));
                    }
                }
            }
            return newPageObject;
        }
        /// <summary>
        /// Recursively walk the page tree and add each page to the page list,
        /// inheriting MediaBox, CropBox and Rotate from the parent node
        /// </summary>
        /// <param name="obj">The page tree node to be searched</param>
        private void FindPages(PdfIndirectObject obj)
        {
            // Walks /Kids depth first in array order and adds each /Page to the list, so list
            // order is document page order. A page lacking /MediaBox, /CropBox or /Rotate takes
            // the value of its direct /Parent only.
            String stype = obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/Type", "");
            if (stype == "/Pages")
            {
                PdfArray arr = obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/Kids") as PdfArray;
                if (arr == null)
                {
                    PdfReference arrRef = obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/Kids") as PdfReference;
                    if (arrRef != null)
                    {
                        arr = GetPdfObject(arrRef, false) as PdfArray;
                    }
                }

                // Kids may be loaded objects or references; references are loaded shallow before
                // recursing.
                for (int j = 0; j < arr.pdfrender4net_symbol01(); j++)
                {
                    obj = arr.pdfrender4net_symbol01(j) as PdfIndirectObject;
                    if (obj == null)
                    {
                        PdfReference r = arr.pdfrender4net_symbol01(j) as PdfReference;
                        if (r != null)
                        {
                            obj = GetPdfObject(r, false) as PdfIndirectObject;
                        }
                    }
                    FindPages(obj);
                }
            }
            else
            {
                if (stype == "/Page")
                {
                    // /Parent is the loaded node that GetPageNode stored, which is why the cast to
                    // PdfIndirectObject is expected to succeed.
                    PdfIndirectObject parent = obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/Parent") as PdfIndirectObject;
                    if (obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/MediaBox") == null)
                    {
                        if (parent.pdfrender4net_symbol06().pdfrender4net_symbol01("/MediaBox") != null)
                        {
                            obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/MediaBox", parent.pdfrender4net_symbol06().pdfrender4net_symbol01("/MediaBox"));
                        }
                    }
                    if (obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/CropBox") == null)
                    {
                        if (parent.pdfrender4net_symbol06().pdfrender4net_symbol01("/CropBox") != null)
                        {
                            obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/CropBox", parent.pdfrender4net_symbol06().pdfrender4net_symbol01("/CropBox"));
                        }
                    }
                    if (obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/Rotate") == null)
                    {
                        if (parent.pdfrender4net_symbol06().pdfrender4net_symbol01("/Rotate") != null)
                        {
                            obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/Rotate", parent.pdfrender4net_symbol06().pdfrender4net_symbol01("/Rotate"));
                        }
                    }

                    // Pages are appended in the order they are visited, which is the order
                    // PageCount and GetPageResolved index.
                    _pdfPageList.Add(obj);
                }
            }
        }

        /// <summary>
        /// Read a cross reference stream found at the current xref offset
        /// </summary>
        private bool ReadXrefStream()
        {
            // Read without the offset table because it is not complete yet; the scan stops at
            // "endobj".
            byte[] objData = ReadObjectAt(_xrefTableOffset, false);
            PdfIndirectObject doc = GetPdfObject(objData, 0, 0, false) as PdfIndirectObject;

            doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/Length", 0);

            string filter = doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", "");

            // The raw stream bytes are decoded with the /Filter value from the stream's
            // dictionary.
            byte[] data = StreamDecoder.pdfrender4net_symbol00(doc.pdfrender4net_symbol06(), filter);

            if (doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/DecodeParms") != null)
            {
                PdfDictionary decodeDic = null;
                // When /DecodeParms is an indirect object, /Predictor and /Columns are looked up
                // in the stream's own dictionary.
                PdfIndirectObject dicRef = doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/DecodeParms") as PdfIndirectObject;
                if (dicRef != null)
                {
                    decodeDic = doc.pdfrender4net_symbol06();
                }
                else
                {
                    decodeDic = doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/DecodeParms") as PdfDictionary;
                }

                int predictor = decodeDic.pdfrender4net_symbol01("/Predictor", 0);
                int colors = decodeDic.pdfrender4net_symbol01("/Columns", 0);

                if (predictor > 1)
                {
                    // Example: /Predictor 12, /Columns 5 and 120 decoded bytes give 120 / 6 = 20;
                    // with a predictor below 10 the divisor is /Columns alone.
                    int bpp = predictor >= 10 ? data.Length / (colors + 1) : data.Length / colors;
                    data = StreamDecoder.pdfrender4net_symbol00(data, predictor, 8, bpp, colors, 1);
                }
            }

            // /W gives the byte width of each entry field. /Index gives start and count pairs and
            // defaults to "[0 Size]". Example: /Size 10 covers objects 0 to 9.
            PdfArray xrefFormat = doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/W") as PdfArray;
            
            if (xrefFormat != null)
            {
                int[] w = xrefFormat.cad();


                int[] indx = null;
                PdfArray index = doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/Index") as PdfArray;
                if (index != null)
                {
                    indx = index.cad();
                }
                else
                {
                    string sizeDefinition = doc.pdfrender4net_symbol06().pdfrender4net_symbol01("/Size", "");
                    string s = "[0 " + sizeDefinition + "]";
                    indx = PdfLexer.cbo(Encoding.ASCII.GetBytes(s));
                }

                ParseXrefStream(data, w, indx);
            }

            // The stream's dictionary also serves as the trailer, so /Root, /Info, /Encrypt and
            // /Prev come from it.
            return ParseSectionTrailer(doc.pdfrender4net_symbol06());
        }

        private void ParseXrefStream(byte[] data, int[] w, int[] indx)
        {
            // Each entry occupies the sum of the /W widths, and pos moves forward by that sum per
            // entry.
            int wBytes = 0;

            for (int i = 0; i < w.Length; i++)
            {
                wBytes += w[i];
            }

            int pos = 0;

            ArrayList xrefOffsetList = new ArrayList();

            for (int i = 0; i < indx.Length; i += 2)
            {
                int id = indx[i];
                int cnt = indx[i + 1];

                for (int j = id; j < id + cnt; j++)
                {
                    // Each entry is read as three integers of the widths w[0], w[1] and w[2].
                    int type = StreamDecoder.pdfrender4net_symbol00(data, pos, w[0]);
                    int offset = StreamDecoder.pdfrender4net_symbol00(data, pos + w[0], w[1]);
                    int gen = StreamDecoder.pdfrender4net_symbol00(data, pos + w[0] + w[1], w[2]);

                    // Existing entries are kept, so newer sections, which are read first, win.
                    object[] tok = (object[])_pdfObjects[j.ToString(CultureInfo.InvariantCulture)];

                    if (tok == null)
                    {
                        tok = new Object[4];
                        _pdfObjects[j.ToString(CultureInfo.InvariantCulture)] = tok;

                        // Type 2 entries store the containing stream number negated, with the
                        // index in slot 3. Example: fields 2, 27 and 3 give slot 0 = -27 and slot
                        // 3 = 3, which ReadObjectData turns into GetObjectFromStream(27, 3).
                        tok[0] = (type == 2 ? -offset : offset);
                        tok[1] = (type == 2 ? 0 : gen);
                        tok[2] = null;
                        tok[3] = gen;

                        // Only type 1 file offsets join "fileOffsets"; positions inside object
                        // streams do not bound file reads.
                        if (type == 1)
                        {

                            xrefOffsetList.Add(offset);
                        }
                    }
                    pos += wBytes;
                }
            }

            int[] savedPdfObjList = new int[] { };

            if (_pdfObjects["fileOffsets"] != null)
            {
                savedPdfObjList = (int[])_pdfObjects["fileOffsets"];
            }

            int[] pdfObjList = (int[])xrefOffsetList.ToArray(typeof(int));

            int[] copente = new int[savedPdfObjList.Length + pdfObjList.Length];
            Array.Copy(savedPdfObjList, 0, copente, 0, savedPdfObjList.Length);
            Array.Copy(pdfObjList, 0, copente, savedPdfObjList.Length, pdfObjList.Length);
            Array.Sort(copente);
            _pdfObjects["fileOffsets"] = copente;
        }

        #endregion

        #region Encryption Related Methods
        /// <summary>
        /// Create the security handler for the encryption dictionary and check the password
        /// </summary>
        private PdfSecurityHandler CreateCryptoFilter(PdfObject encrypt, byte[] documentId)
        {
            // Builds the security handler for the standard filter and accepts only the V/R pairs
            // 1/2, 1/3, 2/2, 2/3 and 4/4. The handler is given the password, file id, revision, /P
            // permissions, key size and, for V4, the stream cipher. A failure of both password
            // checks throws InvalidPasswordException, which OpenDocument's retry loop catches.
            if (encrypt == null)
            {
                return null;
            }

            PdfSecurityHandler cryptoFilter = new PdfSecurityHandler();
            // The same password bytes go to two setters; the two checks at the end use them.
            cryptoFilter.pdfrender4net_symbol00(_password);
            cryptoFilter.pdfrender4net_symbol01(_password);
            cryptoFilter.pdfrender4net_symbol02(documentId);

            PdfDictionary encryptDic = null;
            PdfReference encryptRef = encrypt as PdfReference;
            if (encryptRef != null)
            {
                // Loaded while _cryptoFilter is still null, so DecryptString passes a null handler
                // for the strings of this dictionary.
                PdfIndirectObject encryptObj = GetPdfObject(encryptRef, true) as PdfIndirectObject;
                encryptDic = encryptObj.pdfrender4net_symbol06();
            }
            else
            {
                encryptDic = encrypt as PdfDictionary;
            }

            // Any filter other than /Standard is refused before the version is read.
            string filter = encryptDic.pdfrender4net_symbol01("/Filter", "");
            if (filter != "/Standard")
            {
                throw new pdfrender4net_symbol03.pdfrender4net_symbol01("Can not decrypt pdf file. Unknown encryption filter used.");
            }

            int version = encryptDic.pdfrender4net_symbol01("/V", -1);
            int revision = encryptDic.pdfrender4net_symbol01("/R", -1);

            bool supported = (version == 1 && revision == 2)
                || (version == 1 && revision == 3)
                || (version == 2 && revision == 2)
                || (version == 2 && revision == 3)
                || (version == 4 && revision == 4);
            if (!supported)
            {
                throw new pdfrender4net_symbol03.pdfrender4net_symbol01("Can not decrypt pdf file. Unknown encryption algorithm used.");
            }

            // /P defaults to -1 when missing and is read as a long.
            cryptoFilter.pdfrender4net_symbol00(revision);
            cryptoFilter.pdfrender4net_symbol00(encryptDic.pdfrender4net_symbol01("/P", -1L));

            // /Length defaults to -1 when missing and only matters for the key size below.
            int keyLength = encryptDic.pdfrender4net_symbol01("/Length", -1);

            byte[] userKey = encryptDic.pdfrender4net_symbol01("/U", (byte[])null);
            if (userKey == null)
            {
                throw new PdfException("Can not decrypt pdf file. /U key does not exist.");
            }
            byte[] ownerKey = encryptDic.pdfrender4net_symbol01("/O", (byte[])null);

            // For V4 R4, the /CFM of the crypt filter named by /StmF selects AES for /AESV2 and
            // RC4 for anything else. Without /CF, or without that filter in it, no algorithm is
            // set here.
            if (version == 4 && revision == 4)
            {
                encryptDic.pdfrender4net_symbol01("/StrF", "");
                string streamFilter = encryptDic.pdfrender4net_symbol01("/StmF", "");

                PdfDictionary cryptFilters = encryptDic.pdfrender4net_symbol01("/CF") as PdfDictionary;
                if (cryptFilters != null)
                {
                    PdfDictionary streamFilterDic = cryptFilters.pdfrender4net_symbol01(streamFilter) as PdfDictionary;
                    if (streamFilterDic != null)
                    {
                        string method = streamFilterDic.pdfrender4net_symbol01("/CFM", "");
                        if (method == "/AESV2")
                        {
                            cryptoFilter.pdfrender4net_symbol00(EncryptionAlgorithm.Aes);
                        }
                        else
                        {
                            cryptoFilter.pdfrender4net_symbol00(EncryptionAlgorithm.RC4);
                        }
                    }
                }

                // /EncryptMetadata defaults to true; GetPdfObject consults the handler for
                // /Metadata streams.
                cryptoFilter.pdfrender4net_symbol00(encryptDic.pdfrender4net_symbol01("/EncryptMetadata", true));
            }

            //Permission flags
            cryptoFilter.pdfrender4net_symbol01((cryptoFilter.pdfrender4net_symbol00() & 4L) == 4L);
            // Each flag tests one /P bit: 4, 2048, 8, 16, 32, 256, 512 and 1024. Example: /P -4
            // sets all eight flags, and /P -3904 clears them all.
            cryptoFilter.pdfrender4net_symbol02((cryptoFilter.pdfrender4net_symbol00() & 2048L) == 2048L);
            cryptoFilter.pdfrender4net_symbol03((cryptoFilter.pdfrender4net_symbol00() & 8L) == 8L);
            cryptoFilter.pdfrender4net_symbol07((cryptoFilter.pdfrender4net_symbol00() & 16L) == 16L);
            cryptoFilter.pdfrender4net_symbol04((cryptoFilter.pdfrender4net_symbol00() & 32L) == 32L);
            cryptoFilter.pdfrender4net_symbol05((cryptoFilter.pdfrender4net_symbol00() & 256L) == 256L);
            cryptoFilter.pdfrender4net_symbol08((cryptoFilter.pdfrender4net_symbol00() & 512L) == 512L);
            cryptoFilter.ot((cryptoFilter.pdfrender4net_symbol00() & 1024L) == 1024L);

            // V1 always uses a 40-bit key. Other versions use 40 bits only for /Length 40 and 128
            // bits otherwise, including a missing /Length.
            if (version == 1 && (revision == 2 || revision == 3))
            {
                cryptoFilter.pdfrender4net_symbol00(KeySize.Use40BitKey);
            }
            else
            {
                cryptoFilter.pdfrender4net_symbol00(keyLength == 40 ? KeySize.Use40BitKey : KeySize.Use128BitKey);
            }

            // The handler runs two checks with the /U and /O values; the password is rejected only
            // when both fail.
            if (!cryptoFilter.pdfrender4net_symbol00(userKey, ownerKey) && !cryptoFilter.pdfrender4net_symbol01(userKey, ownerKey))
            {
                throw new InvalidPasswordException("Can not decrypt pdf file. Invalid password.");
            }

            return cryptoFilter;
        }
        #endregion

        #region Page Methods

        /// <summary>
        /// Gets the page for the specified page index with its references resolved
        /// </summary>
        /// <param name="pageNumber">The zero based page index</param>
        internal PdfIndirectObject GetPageResolved(int pageNumber)
        {
            // Resolves the listed page's dictionary in place through the shared cache and returns
            // that same list entry, so later callers see the resolved entries.
            if (pageNumber < 0 || pageNumber >= _pdfPageList.Count)
                throw new ArgumentOutOfRangeException("pageNumber", pageNumber, "Page number is out of range");

            PdfIndirectObject pageReferenceNumber = _pdfPageList[pageNumber];
            // Values that are already PdfIndirectObject instances, such as /Parent, are not walked
            // by ResolveDictionary.
            ResolveDictionary(pageReferenceNumber.pdfrender4net_symbol06());

            return pageReferenceNumber;
        }
        /// <summary>
        /// Gets a copy of the page for the specified page index
        /// with the entire page structure tree loaded
        /// </summary>
        /// <param name="pageNumber">The zero based page index</param>
        internal PdfIndirectObject GetPageForEdit(int pageNumber)
        {
            // Builds a new PdfIndirectObject around the dictionary that
            // pdfrender4net_symbol04(true) returns, and resolves it through a new cache. The list
            // entry itself is not replaced.
            if (pageNumber < 0 || pageNumber >= _pdfPageList.Count)
                throw new ArgumentOutOfRangeException("pageNumber", pageNumber, "Page number is out of range");

            PdfIndirectObject pageReferenceNumber = _pdfPageList[pageNumber];

            PdfDictionary pageDic = pageReferenceNumber.pdfrender4net_symbol06().pdfrender4net_symbol04(true) as PdfDictionary;

            pageReferenceNumber = new PdfIndirectObject(pageDic);

            // A fresh cache makes every reference found in this walk load from the file again, as
            // instances not shared with _pdfObjects.
            Hashtable cachedObjects = new Hashtable();
            ResolveDictionary(pageReferenceNumber.pdfrender4net_symbol06(), cachedObjects);
            // Clearing the cache drops only its own bookkeeping; the loaded objects stay reachable
            // from the returned page.
            cachedObjects.Clear();

            return pageReferenceNumber;
        }
        #endregion
    }
}
