/*
 * Represents one file attached to a PDF document, backed by a chain of COS objects. The chain runs
 * from a file specification dictionary to an embedded files dictionary under it, and on to an
 * embedded file stream under that. Getters walk the chain and return null or DateTime.MinValue
 * when a link is missing. Setters for payload, MIME type and dates create any missing links first.
 * The name string is kept apart from the dictionaries because the owning collection uses it as the
 * key in its flat name array.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET
{
    public class PDFDocumentFileAttachment
    {
        /// <summary>
        /// PDFDocumentFileAttachmentCollection uses this as the key in its flat name array and in
        /// its lookup by name; FileName updates it too.
        /// </summary>
        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString nameCosString;

        private GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary cosDictionary;

        /// <summary>
        /// Builds the full chain empty, then sets defaults. cosDictionary must be assigned before
        /// RelationshipToOwner is set, because that setter writes into it. Both dates receive one
        /// captured time, so they start out equal.
        /// </summary>
        public PDFDocumentFileAttachment()
        {
            GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFileStream cacheParams = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFileStream();
            GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFilesDictionary dso = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFilesDictionary();
            
            dso.EmbeddedFile = cacheParams;
            this.cosDictionary = new GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary();
            cosDictionary.ResolveDisk = dso;

            this.RelationshipToOwner = PDFDocumentFileAttachmentRelationship.Unspecified;
            this.nameCosString = new PDFCosString();

            var now = DateTime.Now;
            this.CreationDate = now;
            this.ModifyDate = now;

        }

        /// <summary>
        /// Wraps a dictionary read from a file without writing any defaults. The collection then
        /// replaces the empty name with the key found in the name tree.
        /// </summary>
        internal PDFDocumentFileAttachment(PDFCosDictionary cosDictionary)
        {
            this.nameCosString = new PDFCosString();
            this.cosDictionary = new GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary(cosDictionary);
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the chain already exists and Payload only
        /// fills it. Null data throws ArgumentNullException.
        /// </summary>
        public PDFDocumentFileAttachment(byte[] fileData) : this()
        {
            Payload = fileData;
        }

        internal GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary GetCosDictionary 
        { 
            get {return this.cosDictionary;} 
            set{this.cosDictionary = value;}
        }

        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString ResolvePartition { get { return NameCosString; } }
        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString NameCosString
        {
            get {return this.nameCosString;} 
            set {this.nameCosString = value; }
        }

        public PDFDocumentFileAttachmentRelationship RelationshipToOwner
        {
            // Reads /AFRelationship with /Unspecified as the default. Any name other than the four
            // listed also maps to Unspecified.
            get
            {
                PDFDocumentFileAttachmentRelationship relationship = PDFDocumentFileAttachmentRelationship.Unspecified;
                string cosName = this.cosDictionary.AddAddin.QuoteContext("/AFRelationship", "/Unspecified");
                if (cosName == "/Source")
                    relationship = (PDFDocumentFileAttachmentRelationship.Source);
                else if (cosName == "/Data")
                    relationship = (PDFDocumentFileAttachmentRelationship.Data);
                else if (cosName == "/Alternative")
                    relationship = (PDFDocumentFileAttachmentRelationship.Alternative);
                else if (cosName == "/Supplement")
                    relationship = (PDFDocumentFileAttachmentRelationship.Supplement);

                return relationship;
            }

            // Writes the enum member name behind a slash, so Data becomes /Data, which the getter
            // maps back.
            set
            {
                this.cosDictionary.AddAddin["/AFRelationship"] = new PDFCosName("/" + value.ToString());
            }
        }

        public byte[] Payload
        {
            // Returns null if the file specification, its embedded files dictionary or the stream
            // is missing.
            get
            {
                byte[] data = null;

                if (this.cosDictionary != null)
                {
                    if (this.cosDictionary.ResolveDisk != null)
                    {
                        if (this.cosDictionary.ResolveDisk.EmbeddedFile != null)
                        {
                            data = this.cosDictionary.ResolveDisk.EmbeddedFile.Data;
                        }
                    }
                }
                return data;
            }
            // Creates any missing link, stores the bytes, then sets both dates to now. The
            // stream's own Data setter already sets ModifyDate, and the last line overwrites it
            // with a later reading of the clock.
            set
            {
                if (value == null) throw new ArgumentNullException("Data");
                if (this.cosDictionary == null) this.cosDictionary = new GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary();
                if (this.cosDictionary.ResolveDisk == null) this.cosDictionary.ResolveDisk = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFilesDictionary();
                if (this.cosDictionary.ResolveDisk.EmbeddedFile == null) this.cosDictionary.ResolveDisk.EmbeddedFile = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFileStream();
                this.cosDictionary.ResolveDisk.EmbeddedFile.Data = value;
                this.cosDictionary.ResolveDisk.EmbeddedFile.CreationDate = DateTime.Now;
                this.cosDictionary.ResolveDisk.EmbeddedFile.ModifyDate = DateTime.Now;
            }
        }

        public string FileName
        {
            get{ return this.cosDictionary.ResolvePartition; }
            // Writes only when the value differs. It then updates both the file specification and
            // the name key, so the two stay equal.
            set { if (value != this.FileName ) { this.cosDictionary.ResolvePartition = value; this.nameCosString.Value = value; } }
        }

        public string MimeType
        {
            // Null when any link of the chain is missing; otherwise the stream's Subtype.
            get
            {
                string subtype = null;
                if (this.cosDictionary != null)
                {
                    if ((this.cosDictionary.ResolveDisk != null) && 
                        (this.cosDictionary.ResolveDisk.EmbeddedFile != null))
                        subtype = this.cosDictionary.ResolveDisk.EmbeddedFile.Subtype;
                }
                return subtype;
            }

            // Builds missing links the same way as Payload, and also updates the modification
            // date.
            set
            {
                if (this.cosDictionary == null) this.cosDictionary = new GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary();
                if (this.cosDictionary.ResolveDisk == null) this.cosDictionary.ResolveDisk = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFilesDictionary();
                if (this.cosDictionary.ResolveDisk.EmbeddedFile == null) this.cosDictionary.ResolveDisk.EmbeddedFile = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFileStream();
                this.cosDictionary.ResolveDisk.EmbeddedFile.Subtype = value;
                this.cosDictionary.ResolveDisk.EmbeddedFile.ModifyDate = DateTime.Now;
            }
        }

        public string Description
        {
            get{ return this.cosDictionary.OpenIcon; }
            // Changing the description also updates ModifyDate, whose setter creates the chain if
            // needed.
            set{ this.cosDictionary.OpenIcon = value; this.ModifyDate = DateTime.Now; }
        }

        public DateTime CreationDate
        {
            // DateTime.MinValue when a link is missing. The stream itself also returns MinValue
            // when no date is stored.
            get
            {
                DateTime creationDate = DateTime.MinValue;
                if (this.cosDictionary != null)
                {
                    if (this.cosDictionary.ResolveDisk != null)
                    {
                        if (this.cosDictionary.ResolveDisk.EmbeddedFile != null)
                        {
                            creationDate = this.cosDictionary.ResolveDisk.EmbeddedFile.CreationDate;
                        }
                    }
                }

                return creationDate;
            }

            // Unlike Payload, this setter leaves ModifyDate as it is.
            set
            {
                if (this.cosDictionary == null) this.cosDictionary = new GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary();
                if (this.cosDictionary.ResolveDisk == null) this.cosDictionary.ResolveDisk = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFilesDictionary();
                if (this.cosDictionary.ResolveDisk.EmbeddedFile == null) this.cosDictionary.ResolveDisk.EmbeddedFile = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFileStream();
                this.cosDictionary.ResolveDisk.EmbeddedFile.CreationDate = value;
            }
        }

        public DateTime ModifyDate
        {
            // Mirrors CreationDate but reads the stream's ModifyDate.
            get
            {
                DateTime creationDate = DateTime.MinValue;
                if (this.cosDictionary != null)
                {
                    if (this.cosDictionary.ResolveDisk != null)
                    {
                        if (this.cosDictionary.ResolveDisk.EmbeddedFile != null)
                        {
                            creationDate = this.cosDictionary.ResolveDisk.EmbeddedFile.ModifyDate;
                        }
                    }
                }

                return creationDate;
            }

            set
            {
                if (this.cosDictionary == null) this.cosDictionary = new GARSALIX.Components.PDF4NET.NetStandard.FileSpecificationDictionary();
                if (this.cosDictionary.ResolveDisk == null) this.cosDictionary.ResolveDisk = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFilesDictionary();
                if (this.cosDictionary.ResolveDisk.EmbeddedFile == null) this.cosDictionary.ResolveDisk.EmbeddedFile = new GARSALIX.Components.PDF4NET.NetStandard.EmbeddedFileStream();
                this.cosDictionary.ResolveDisk.EmbeddedFile.ModifyDate = value;
            }
        }
    }
}
