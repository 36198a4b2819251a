/*
 * Base type for a PDF document, built around one PDFFile whose root dictionary backs the public
 * properties. Load reads a PDFFile from a path or stream and picks the concrete type: a root
 * /Collection entry yields a PDFPortfolio, otherwise a PDFFixedDocument. Every Save overload ends
 * in the virtual stream overload. That overload hands the stream, the id, the optional security
 * handler and the compression flag to the PDFFile.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Portfolios;

namespace GARSALIX.Components.PDF4NET
{ 
    public abstract class PDFDocument
    {
        /// <summary>
        /// Interpreter, BuildEmulator and InternalFile all return this same object.
        /// </summary>
        protected PDFFile pdfFile;
        internal PDFFile Interpreter { get { return this.pdfFile; } }
        internal PDFFile BuildEmulator { get { return this.pdfFile; } }
        /// <summary>
        /// In the code shown, only InitDocument fills this; Save passes it on unchanged.
        /// </summary>
        protected byte[] id;
        protected PDFSecurityHandler securityHandler;
        protected PDFDocumentSecurityStore documentSecurityStore;

        protected PDFDocument()
        {
            this.pdfFile = new PDFFile();
        }

        internal PDFFile InternalFile
        {
            get{ return this.pdfFile; }
        }

        public PDFCosDictionary CosDictionary
        {
            get{ return this.pdfFile.RootDictionary; }
        }

        public byte[] ID
        {
            get{ return this.id; }
        }

        public PDFSecurityHandler SecurityHandler
        {
            get{ return this.securityHandler; }
        }

        public PDFDocumentSecurityStore DocumentSecurityStore
        {
            get{ return this.documentSecurityStore; }

            // Keeps the field and the root /DSS entry in step. Null stores null under /DSS;
            // otherwise the store's PDFCovers object is stored there.
            set
            {
                this.documentSecurityStore = value;
                if (this.documentSecurityStore == null)
                    this.pdfFile.RootDictionary[PDF4NET.Core.PDFNames.DSS] = null;
                else
                    this.pdfFile.RootDictionary[PDF4NET.Core.PDFNames.DSS] = this.documentSecurityStore.PDFCovers;

            }
        }

        public virtual string Language
        {
            // Reads /Lang from the root dictionary and returns null when it is absent. Setting
            // null stores null under /Lang.
            get{ return this.pdfFile.RootDictionary.GetKeyValueAsString(PDF4NET.Core.PDFNames.Lang, null); }
            
            set{ this.pdfFile.RootDictionary[PDF4NET.Core.PDFNames.Lang] = (value == null) ? null : new PDFCosString(value); }
        }

        /// <summary>
        /// Makes a new 16-byte id from System.Random. Each byte falls in 0..255 because Next(256)
        /// excludes 256.
        /// </summary>
        protected virtual void InitDocument(PDFFile file)
        {
            System.Random random = new Random();

            id = new byte[16];
            for (int i = 0; i < id.Length; i++)
            {
                id[i] = (byte)random.Next(256);
            }
        }

        protected virtual void UpdateFileAttachments()
        {

        }

        public static PDFDocument Load(string fileName)
        {
            return Load(fileName, null);
        }

        public  static PDFDocument Load(string fileName, string password)
        {
            // Opens the file read-only while letting others read it, and closes it once
            // Load(Stream) returns.
            using (FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                return Load(fs, password);
        }
 

        public void Save(string fileName)
        {
            Save(fileName, null, false);
        }

        public void Save(string fileName, PDFSecurityHandler securityHandler)
        {
            Save(fileName, securityHandler, false);
        }

        public void Save(string fileName, bool enableObjectCompression)
        {
            Save(fileName, null, enableObjectCompression);
        }

        public virtual void Save(string fileName, PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
            // FileMode.Create replaces any existing file of that name. The stream is flushed and
            // closed after the stream overload has written to it.
            using (FileStream fs = new FileStream(fileName, 
                System.IO.FileMode.Create, 
                System.IO.FileAccess.ReadWrite, 
                System.IO.FileShare.Read))
            {
                Save(fs, securityHandler, enableObjectCompression);
                fs.Flush();
                fs.Close();
            }
        }

        public static PDFDocument Load(Stream stream)
        {
            return Load(stream, null);
        }

        /// <summary>
        /// Passes the password to PDFFile; the overloads without a password pass null.
        /// </summary>
        public static PDFDocument Load(Stream stream, string password)
        {
            PDFDocument document = null;
            PDFFile file = new PDFFile(stream, password);

            if (file.RootDictionary[PDF4NET.Core.PDFNames.Collection] == null)
                document = new PDFFixedDocument(file);
            else
                document = new PDFPortfolio(file);

            return document;
        }

        #region "save operations"

        public void Save(Stream stream)
        {
            Save(stream, null);
        }

        public void Save(Stream stream, PDFSecurityHandler securityHandler)
        {
            Save(stream, securityHandler, false);
        }

        public void Save(Stream stream, bool enableObjectCompression)
        {
            Save(stream, null, enableObjectCompression);
        }

        /// <summary>
        /// All writing happens here; derived types can override it. The other Save overloads route
        /// here, with a null handler and false compression as their defaults.
        /// </summary>
        public virtual void Save(Stream stream, PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
            this.pdfFile.DisposeVector(stream,this.id, securityHandler, enableObjectCompression);
        }
        #endregion
    }
}
