/*
 * Wraps the document security store dictionary and keeps three optional collections, for
 * certificates, OCSP responses and CRLs, in step with its Certs, OCSPs and CRLs arrays. Each
 * collection owns a COS array and mirrors every insert, replace, remove and clear into it. Each
 * item wraps one COS stream and flate-compresses any raw bytes it is given. Assigning a collection
 * to the store puts its array into the dictionary, and assigning null clears the entry. Loading
 * from an existing dictionary wraps the arrays and streams already there.
 */
using System.IO;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    public class PDFDocumentSecurityStore
    {
        private PDFCosDictionary pdfCovers;
        private PDFDocumentSecurityStoreItemCollection certificates;
        private PDFDocumentSecurityStoreItemCollection oCSPs;
        private PDFDocumentSecurityStoreItemCollection certificateRevocationLists;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFDocumentSecurityStore"/> class.
        /// </summary>
        public PDFDocumentSecurityStore()
        {
           // A new store has no collections, so the properties return null and no Certs, OCSPs or
           // CRLs entries exist until a collection is assigned.
           this.pdfCovers = new PDFCosDictionaryContainer();
           this.pdfCovers[PDFNames.Type] = PDFNames.DSS;
        }

        public PDFDocumentSecurityStore(PDFCosDictionary cosDocumentSecurityStore)
        {
            // Adopts the given dictionary itself, so edits made through the collections change it
            // directly. An entry that is missing or is not an array leaves the matching property
            // null.
            this.pdfCovers = cosDocumentSecurityStore;

            // read Certificates if any exist 
            PDFCosArray cosCertArray = cosDocumentSecurityStore[PDFNames.Certs] as PDFCosArray;
            if (cosCertArray != null)
            {
                this.certificates = new PDFDocumentSecurityStoreItemCollection(cosCertArray);
            }

            // read OCSPs if any exist 
            PDFCosArray cosOCSPArray = cosDocumentSecurityStore[PDFNames.OCSPs] as PDFCosArray;
            if (cosOCSPArray != null)
            {
                this.oCSPs = new PDFDocumentSecurityStoreItemCollection(cosOCSPArray);
            }

            // read CRLs if any exist 
            PDFCosArray cosCRLArray = cosDocumentSecurityStore[PDFNames.CRLs] as PDFCosArray;
            if (cosCRLArray != null)
            {
                this.certificateRevocationLists = new PDFDocumentSecurityStoreItemCollection(cosCRLArray);
            }
        }

        internal PDFCosDictionary PDFCovers
        {
            get
            {
                return this.pdfCovers;
            }
        }

        /// <summary>
        /// Gets the certificate collection.
        /// </summary>
        /// <value>
        /// The certificate collection.
        /// </value>
        public PDFDocumentSecurityStoreItemCollection Certificates
        {
            get
            {
                return this.certificates;
            }

            set
            {
                this.certificates = value;

                // The dictionary holds the collection's own array, so later edits to an assigned
                // collection still appear in the store.
                if (this.certificates == null)
                {
                    this.pdfCovers[PDFNames.Certs] = null;
                }
                else
                {
                    this.pdfCovers[PDFNames.Certs] = this.certificates.PDFCovers;
                }
            }
        }

        /// <summary>
        /// Gets the OCSP collection..
        /// </summary>
        /// <value>
        /// The OCSP collection.
        /// </value>
        public PDFDocumentSecurityStoreItemCollection OCSPs
        {
            get
            {
                return this.oCSPs;
            }

            set
            {
                this.oCSPs = value;

                if (this.oCSPs == null)
                {
                    this.pdfCovers[PDFNames.OCSPs] = null;
                }
                else
                {
                    this.pdfCovers[PDFNames.OCSPs] = this.oCSPs.PDFCovers;
                }
            }
        }

        /// <summary>
        /// Gets the Certificate revocation list collection.
        /// </summary>
        /// <value>
        /// The Certificate revocation list collection.
        /// </value>
        public PDFDocumentSecurityStoreItemCollection CertificateRevocationLists
        {
            get
            {
                return this.certificateRevocationLists;
            }

            set
            {
                this.certificateRevocationLists = value;

                if (this.certificateRevocationLists == null)
                {
                    this.pdfCovers[PDFNames.CRLs] = null;
                }
                else
                {
                    this.pdfCovers[PDFNames.CRLs] = this.certificateRevocationLists.PDFCovers;
                }
            }
        }
    }

    public class PDFDocumentSecurityStoreItem
    {
        private PDFCosStream pdfCovers;

        public PDFDocumentSecurityStoreItem(byte[] data)
        {
            // Null data throws before any stream is made.
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }

            // Create and compress the stream.
            this.pdfCovers = new PDFCosStream();
            // The bytes are written uncompressed, then replaced by the compressed stream from
            // Filter.ConnectQueue. FlateDecode is set so that readers decode it.
            this.pdfCovers.InternalStream = new PDFBlockStream();
            this.pdfCovers.InternalStream.Write(data, 0, data.Length);
            this.pdfCovers.InternalStream = Filter.ConnectQueue(this.pdfCovers.InternalStream);
            this.pdfCovers[PDFNames.Filter] = PDFNames.FlateDecode;
        }

        internal PDFDocumentSecurityStoreItem(PDFCosStream pdfCovers)
        {
            this.pdfCovers = pdfCovers;
        }

        internal PDFCosStream PDFCovers
        {
            get
            {
                return this.pdfCovers;
            }
        }

        public Stream Data
        {
            get
            {
                // Returns the decoded stream, so callers read the original bytes rather than the
                // compressed ones.
                return this.pdfCovers.DecodedStream;
            }
        }
    }

    public class PDFDocumentSecurityStoreItemCollection : Collection<PDFDocumentSecurityStoreItem>
    {
        private PDFCosArray pdfCovers;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFDocumentSecurityStoreItemCollection"/> class.
        /// </summary>
        public PDFDocumentSecurityStoreItemCollection()
        {
            this.pdfCovers = new PDFCosArray();
        }

        internal PDFDocumentSecurityStoreItemCollection(PDFCosArray pdfCovers)
        {
            this.pdfCovers = pdfCovers;
            // Calls base.InsertItem so the overridden InsertItem does not insert each stream into
            // this same array a second time.
            for (int i = 0; i < pdfCovers.Length; i++)
            {
                base.InsertItem(i, new PDFDocumentSecurityStoreItem(pdfCovers[i] as PDFCosStream));
            }
        }

        internal PDFCosArray PDFCovers
        {
            get
            {
                return this.pdfCovers;
            }
        }

        protected override void InsertItem(int index, PDFDocumentSecurityStoreItem newItem)
        {
            // Skips an item already present. The item type does not override equality, so two
            // items built from the same bytes are both kept. Both lists receive the item at the
            // same index, which keeps their positions aligned.
            if (this.IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);
                this.pdfCovers.Insert(index, newItem.PDFCovers);
            }
        }

        protected override void SetItem(int index, PDFDocumentSecurityStoreItem newItem)
        {
            // No duplicate check here, so the same item can end up at two indexes.
            base.SetItem(index, newItem);
            this.pdfCovers[index] = newItem.PDFCovers;
        }

        protected override void RemoveItem(int index)
        {
            // The array entry at the same index is removed, which keeps both lists aligned.
            base.RemoveItem(index);
            this.pdfCovers.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.pdfCovers.Clear();
        }
    }
}
