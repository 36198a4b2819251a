/*
 * Models a document security store dictionary holding certificates, OCSP responses and CRLs, each
 * as an array of streams. PDFDocumentSecurityStore keeps its three collections in step with the
 * dictionary. The parsing constructor wraps arrays already present, and each setter writes the
 * collection's array into the dictionary or sets the entry to null.
 * PDFDocumentSecurityStoreItemCollection mirrors each insert, replace, remove and clear into its
 * own array, so items and streams stay at matching indexes. Each item wraps one stream whose data
 * is stored Flate-compressed and read back decoded.
 */
using System;
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

using System.IO;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{

    /// <summary>
    /// Represents a PDFDocumentSecurityStore.
    /// </summary>
    public class PDFDocumentSecurityStore
    {
        #region Private Members

        private PDFCosDictionary cosDocumentSecurityStore;

        private PDFDocumentSecurityStoreItemCollection certificates;

        private PDFDocumentSecurityStoreItemCollection ocsps;

        private PDFDocumentSecurityStoreItemCollection certificateRevocationLists;

        #endregion
        #region Constructors

        /// <summary>
        /// Create a PDFDocumentSecurityStore.
        /// </summary> 
        public PDFDocumentSecurityStore()
        {
            // A new store starts with only its Type entry, and the three collections stay null
            // until assigned.
            cosDocumentSecurityStore = new PDFCosDictionaryContainer();
            cosDocumentSecurityStore[PDFNames.Type] = PDFNames.DSS;

        }

        /// <summary>
        /// Create a PDFDocumentSecurityStore.
        /// </summary>
        /// <param name="cosDocumentSecurityStore">The document security store cos dictinary.</param>
        public PDFDocumentSecurityStore(PDFCosDictionary cosDocumentSecurityStore)
        {
            this.cosDocumentSecurityStore = cosDocumentSecurityStore;
            // Only entries that are arrays are wrapped. A missing or non-array entry leaves that
            // collection null and the dictionary unchanged.
            PDFCosArray certs = cosDocumentSecurityStore[PDFNames.Certs] as PDFCosArray;
            if (certs != null)
            {
                certificates = new PDFDocumentSecurityStoreItemCollection(certs);
            }
            PDFCosArray ocspRevs = cosDocumentSecurityStore[PDFNames.OCSPs] as PDFCosArray;
            if (ocspRevs != null)
            {
                ocsps = new PDFDocumentSecurityStoreItemCollection(ocspRevs);
            }
            PDFCosArray crls = cosDocumentSecurityStore[PDFNames.CRLs] as PDFCosArray;
            if (crls != null)
            {
                certificateRevocationLists = new PDFDocumentSecurityStoreItemCollection(crls);
            }
        }

        #endregion
        #region Store properties

        internal PDFCosDictionary CosDictionary
        {
            get
            {
                return cosDocumentSecurityStore;
            }
        }

        /// <summary>
        /// Collection of certificates, composing the DocumentSecurityStore.
        /// </summary>
        public PDFDocumentSecurityStoreItemCollection Certificates
        {
            // The entry references the collection's own array, so later changes to the collection
            // appear in the dictionary without setting the property again. Assigning null sets the
            // Certs entry to null.
            set
            {
                certificates = value;
                if (certificates == null)
                {
                    cosDocumentSecurityStore[PDFNames.Certs] = null;
                }
                else
                {
                    cosDocumentSecurityStore[PDFNames.Certs] = certificates.CosArray;
                }
            }
            get
            {
                return certificates;
            }
        }

        /// <summary>
        /// Collection of ocsps, composing the DocumentSecurityStore.
        /// </summary>
        public PDFDocumentSecurityStoreItemCollection OCSPs
        {
            // Same linkage as Certificates, for the OCSPs entry.
            set
            {
                ocsps = value;
                if (ocsps == null)
                {
                    cosDocumentSecurityStore[PDFNames.OCSPs] = null;
                }
                else
                {
                    cosDocumentSecurityStore[PDFNames.OCSPs] = ocsps.CosArray;
                }
            }
            get
            {
                return ocsps;
            }
        }

        /// <summary>
        /// Collection of crls, composing the DocumentSecurityStore.
        /// </summary>
        public PDFDocumentSecurityStoreItemCollection CertificateRevocationLists
        {
            // Same linkage as Certificates, for the CRLs entry.
            set
            {
                certificateRevocationLists = value;
                if (certificateRevocationLists == null)
                {
                    cosDocumentSecurityStore[PDFNames.CRLs] = null;
                }
                else
                {
                    cosDocumentSecurityStore[PDFNames.CRLs] = certificateRevocationLists.CosArray;
                }
            }
            get
            {
                return certificateRevocationLists;
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a DocumentSecurityStore item.
    /// </summary>
    public class PDFDocumentSecurityStoreItem
    {
        #region Private members

        private PDFCosStream cosStream;

        #endregion
        #region Constructors

        /// <summary>
        /// Create a DocumentSecurityStoreItem.
        /// </summary>
        /// <param name="data">The buffer,in wich the item's data is.</param>
        public PDFDocumentSecurityStoreItem(byte[] data)
        {
            // Null input throws, while an empty array is accepted.
            if (data == null)
            {
                throw new ArgumentNullException("Document security store item data cannot be null.");
            }
            // The bytes go into a block stream, which is then replaced by its Flate-encoded form.
            // The stream is marked with FlateDecode to match.
            cosStream = new PDFCosStream();
            cosStream.InternalStream = new PDFBlockStream();
            cosStream.InternalStream.Write(data, 0, data.Length);
            cosStream.InternalStream = Filter.FlateEncode(cosStream.InternalStream);
            cosStream[PDFNames.Filter] = PDFNames.FlateDecode;
        }

        /// <summary>
        /// Create a DocumentSecurityStoreItem.
        /// </summary>
        /// <param name="cosStream">The doss item cos stream.</param>
        internal PDFDocumentSecurityStoreItem(PDFCosStream cosStream)
        {
            // Wraps a stream as it is, without encoding it again.
            this.cosStream = cosStream;
        }

        #endregion
        #region Item properties

        internal PDFCosStream CosStream
        {
            get
            {
                return cosStream;
            }
        }

        /// <summary>
        /// The data of the item.
        /// </summary>
        public Stream Data
        {
            get
            {
                // Returns the decoded form of the stream, so data given to the public constructor
                // comes back uncompressed.
                return cosStream.DecodedStream;
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a collection of PDFDocumentSecurityStore items.
    /// </summary>
    public class PDFDocumentSecurityStoreItemCollection :
        Collection<PDFDocumentSecurityStoreItem>
    {
        #region Private members

        private PDFCosArray cosItems;
        #endregion



        #region Construction

        /// <summary>
        /// Constructors.
        /// </summary>
        public PDFDocumentSecurityStoreItemCollection()
        {
            cosItems = new PDFCosArray();
        }

        /// <summary>
        /// Each entry is added through base.InsertItem, bypassing the override below, because the
        /// array already holds the streams and must not get them a second time.
        /// </summary>
        internal PDFDocumentSecurityStoreItemCollection(PDFCosArray cosArray)
        {
            this.cosItems = cosArray;
            for (int i = 0; i < cosArray.Length; i++)
            {
                base.InsertItem(i, new PDFDocumentSecurityStoreItem(cosArray[i] as PDFCosStream));
            }
        }

        #endregion

        #region Collection
        internal PDFCosArray CosArray
        {
            get
            {
                return cosItems;
            }
        }
        #endregion

        protected override void InsertItem(int index, PDFDocumentSecurityStoreItem newItem)
        {
            // An item already in the collection is ignored without error. The item type does not
            // override equality, so this is a reference check. Each item therefore has one stream
            // in the array, and indexes stay aligned.
            if (IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);
                cosItems.Insert(index, newItem.CosStream);
            }
        }

        protected override void SetItem(int index, PDFDocumentSecurityStoreItem newItem)
        {
            // Replacing has no duplicate check. The array slot at the same index is overwritten to
            // keep both in step.
            base.SetItem(index, newItem);

            cosItems[index] = newItem.CosStream;
        }

        protected override void RemoveItem(int index)
        {
            // The list entry is removed first, then the array entry at the same index.
            base.RemoveItem(index);

            cosItems.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            cosItems.Clear();
        }
    }

}
