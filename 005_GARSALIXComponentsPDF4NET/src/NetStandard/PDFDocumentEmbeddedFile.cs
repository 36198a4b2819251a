/*
 * Wraps the PDF COS objects behind one embedded file. EmbeddedFilesDictionary holds a dictionary
 * whose /F entry points to a stream, and EmbeddedFileStream wraps that stream. Setting
 * EmbeddedFile keeps the wrapper and the /F entry in step. EmbeddedFileStream stores the file
 * bytes in the stream body. It keeps size and dates in a /Params sub-dictionary, which each setter
 * creates on first use.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class EmbeddedFilesDictionary
    {
        private PDFCosDictionary cosDictionary;

        private EmbeddedFileStream cosStream;

        internal EmbeddedFilesDictionary()
        {
            this.cosDictionary = new PDFCosDictionary();
        }

        /// <summary>
        /// Wraps an existing dictionary. When /F is missing or is not a stream, EmbeddedFile stays
        /// null and no stream is created.
        /// </summary>
        internal EmbeddedFilesDictionary(PDFCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;

            PDFCosStream stream = this.cosDictionary[PDF4NET.Core.PDFNames.F] as PDFCosStream;
            if (stream != null)
            {
                this.cosStream = new EmbeddedFileStream(stream);
            }
        }

        internal PDFCosDictionary GetCosDictionary
        {
            get{ return this.cosDictionary; }
        }

        internal EmbeddedFileStream EmbeddedFile
        {
            get{ return this.cosStream; }
            // Assigning replaces the wrapper and rewrites /F, so the dictionary always matches
            // what EmbeddedFile returns. Null stores null under /F.
            set
            {
                this.cosStream = value; 
                if (this.cosStream != null)
                {
                    this.cosDictionary[PDF4NET.Core.PDFNames.F] = this.cosStream.GetCosStream;
                }
                else
                {
                    this.cosDictionary[PDF4NET.Core.PDFNames.F] = null;
                }
            }
        }
    }

    internal class EmbeddedFileStream
    {
        private PDFCosStream cosStream;

        internal EmbeddedFileStream()
        {
            this.cosStream = new PDFCosStream();
        }

        /// <summary>
        /// Keeps a reference to the given stream, so the setters below change that stream directly.
        /// </summary>
        internal EmbeddedFileStream(PDFCosStream cosStream)
        {
            this.cosStream = cosStream;
        }

        internal PDFCosStream GetCosStream
        {
            get{ return this.cosStream; }
        }

        internal byte[] Data
        {
            get
            {
                PDFBlockStream rawStream = this.cosStream.DecodedStream as PDFBlockStream;
                return rawStream.ToArray();
            }
            // Null is rejected before anything changes. The new body replaces the old one, /Filter
            // is set to FlateDecode, and the input length goes into both /DL and /Params /Size;
            // for example, a 1,024-byte array gives DL 1024 and Size 1024. ModifyDate is then set
            // to now.
            set
            {
                if (value == null) throw new ArgumentNullException("fileData", "fileData cannot be null.");
                this.cosStream.InternalStream = PDF4NET.Core.Filters.Filter.ConnectQueue(new System.IO.MemoryStream(value));
                this.cosStream[PDF4NET.Core.PDFNames.Filter] = PDF4NET.Core.PDFNames.FlateDecode;
                this.cosStream[PDF4NET.Core.PDFNames.DL] = new PDFCosNumber(value.Length);
                // /Params may be absent on a new or loaded stream, so it is created and attached
                // before Size is written.
                PDFCosDictionary parameters = this.cosStream[PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;
                if (parameters == null)
                {
                    parameters = new PDFCosDictionary();
                    cosStream[PDF4NET.Core.PDFNames.Params] = parameters;
                }
                parameters[PDF4NET.Core.PDFNames.Size] = new PDFCosNumber(value.Length);
                ModifyDate = DateTime.Now;
            }
        }

        internal string Subtype
        {
            // Reads /Subtype with an empty default. A non-empty value has its first character, the
            // leading slash that the setter adds, removed before it is passed through
            // DirectoryLoader.ClearEditor.
            get
            {
                string rawStream = this.cosStream.QuoteContext("/Subtype", "");
                if (rawStream.Length > 0)
                    rawStream = DirectoryLoader.ClearEditor(rawStream.Substring(1));
                return rawStream;
            }
            // The value goes through DirectoryLoader.ResolveDisk and then gets a leading slash,
            // which the getter strips again.
            set
            {
                string name = DirectoryLoader.ResolveDisk(value);
                this.cosStream[PDF4NET.Core.PDFNames.Subtype] = new PDFCosName("/" + name);
            }
        }

        internal DateTime CreationDate
        {
            // Returns DateTime.MinValue when /Params or its /CreationDate entry is absent or
            // empty. Otherwise DomainFactory.ClearEditor converts the stored string.
            get
            {
                DateTime creationDate = DateTime.MinValue;
                PDFCosDictionary parameters = this.cosStream[PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;
                if (parameters != null)
                {
                    string creationDateString = parameters.QuoteContext("/CreationDate", "");
                    if (creationDateString != "")
                    {
                        creationDate = DomainFactory.ClearEditor(creationDateString);
                    }
                }
                return creationDate;
            }

            // Creates /Params when missing, then stores the date as a string from
            // DomainFactory.ResolveDisk, the counterpart of the method the getter reads with.
            set
            {
                PDFCosDictionary parameters = this.cosStream[PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;
                if (parameters == null)
                {
                    parameters = new PDFCosDictionary();
                    cosStream[PDF4NET.Core.PDFNames.Params] = parameters;
                }

                parameters[PDF4NET.Core.PDFNames.CreationDate] = new PDFCosString(DomainFactory.ResolveDisk(value));
            }
        }

        public DateTime ModifyDate
        {
            // Same lookup as CreationDate but on /ModDate, again falling back to
            // DateTime.MinValue.
            get
            {
                DateTime modifyDate = DateTime.MinValue;
                PDFCosDictionary parameters = this.cosStream[PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;
                if (parameters != null)
                {
                    string modifyDateString = parameters.QuoteContext("/ModDate", "");
                    if (modifyDateString != "")
                    {
                        modifyDate = DomainFactory.ClearEditor(modifyDateString);
                    }
                }
                return modifyDate;
            }

            // The Data setter also calls this, so replacing the content updates this entry.
            set
            {
                PDFCosDictionary parameters = this.cosStream[PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;
                if (parameters == null)
                {
                    parameters = new PDFCosDictionary();
                    cosStream[PDF4NET.Core.PDFNames.Params] = parameters;
                }

                parameters[PDF4NET.Core.PDFNames.ModDate] = new PDFCosString(DomainFactory.ResolveDisk(value));
            }
        }
    }
}
