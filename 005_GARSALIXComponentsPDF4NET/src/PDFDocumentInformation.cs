/*
 * Exposes the document information dictionary as typed properties over one
 * PDFCosDictionaryContainer. Text getters return an empty string when a key is absent. Setters go
 * through SetKey, so null stores null under the key. Dates are stored as strings converted by
 * DomainFactory, and DateTime.MinValue stands for no entry in both directions.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET 
{ 
    public class PDFDocumentInformation
    {
        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer dictionary;

        /// <summary>
        /// A new dictionary gets Creator and Producer set to a fixed library string and both dates
        /// set to now. The two dates come from separate clock readings, so they may differ
        /// slightly.
        /// </summary>
        public PDFDocumentInformation()
            : this(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer())
        {
            this.Creator = "GARSALIX.Components.PDF4NET (http://www.pdf-library.example)";
            this.Producer = "GARSALIX.Components.PDF4NET (http://www.pdf-library.example)";
            this.CreationDate = DateTime.Now;
            this.ModifyDate = DateTime.Now;
        }

        /// <summary>
        /// Wraps an existing dictionary as it is, without writing defaults.
        /// </summary>
        internal PDFDocumentInformation(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer dictionary)
        {
            this.dictionary = dictionary;
        }
        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer CloneServer { get { return GetDictionary; } }
        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer GetDictionary
        {
            get{ return this.dictionary; }
        }

        public PDFCosDictionary CosDictionary
        {
            get{ return this.dictionary; }
        }

        public string Title
        {
            get{ return this.dictionary.QuoteContext("/Title", ""); }

            set{ this.SetKey(PDFNames.Title, value); }
        }

        public string Author
        {
            get{ return this.dictionary.QuoteContext("/Author", ""); }

            set{ this.SetKey(PDFNames.Author, value); }
        }

        public string Subject
        {
            get{ return this.dictionary.QuoteContext("/Subject", ""); }

            set{ this.SetKey(PDFNames.Subject, value); }
        }

        public string Keywords
        {
            get{ return this.dictionary.QuoteContext("/Keywords", ""); }

            set{ this.SetKey(PDFNames.Keywords, value); }
        }

        public string Creator
        {
            get{ return this.dictionary.QuoteContext("/Creator", ""); }

            set{ this.SetKey(PDFNames.Creator, value); }
        }

        public string Producer
        {
            get{ return this.dictionary.QuoteContext("/Producer", ""); }

            set{ this.SetKey(PDFNames.Producer, value); }
        }

        public DateTime CreationDate
        {
            // An empty or missing /CreationDate gives MinValue. Otherwise
            // DomainFactory.ClearEditor converts the string.
            get
            {
                string creationDate = this.dictionary.QuoteContext("/CreationDate", "");
                if (creationDate.Length == 0)
                    return DateTime.MinValue;

                return DomainFactory.ClearEditor(creationDate);
            }

            // MinValue becomes null, so SetKey stores null instead of a date string, and reading
            // back gives MinValue again.
            set
            {
                string creationDate = value == DateTime.MinValue 
                    ? null 
                    : DomainFactory.ResolveDisk(value);
                this.SetKey(PDFNames.CreationDate, creationDate);
            }
        }

        public DateTime ModifyDate
        {
            get
            {
                string modifyDate = this.dictionary.QuoteContext("/ModDate", "");
                if (modifyDate.Length == 0)
                    return DateTime.MinValue;

                return DomainFactory.ClearEditor(modifyDate);
            }

            // Same rules as CreationDate, applied to /ModDate.
            set
            {
                string modifyDate = value == DateTime.MinValue 
                    ? null 
                    : DomainFactory.ResolveDisk(value);
                this.SetKey(PDFNames.ModDate, modifyDate);
            }
        }

        /// <summary>
        /// Null stores null under the key. Any other value, including an empty string, is wrapped
        /// in a PDFCosString.
        /// </summary>
        private void SetKey(PDFCosName name, string p)
        {
            if (p == null)
                this.dictionary[name] = null;
            else
                this.dictionary[name] = new PDFCosString(p);
        }

    }
} 
