/*
 * Extends the base signature so that a caller-supplied certificate chain can replace the chain the
 * base class would build or select. When CertificateChain holds certificates, ResolveDisk returns
 * the signing certificate followed by them, and it ignores CertificateIncludeOption and
 * includeRoot. Otherwise the base selection applies. Hashing goes to ActionSerializer, which is
 * given this object as its resource before it produces the result.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    public class PDFCmsDigitalSignature : PDFDigitalSignature
    {
        /// <summary>
        /// Public delegate field that callers assign directly. Nothing in this class reads it.
        /// </summary>
        public ComputeSignature OnComputeSignature;
        private X509Certificate2[] certificateArray;

        public PDFCmsDigitalSignature()
        {
        }

        /// <summary>
        /// Gets or sets the certificate chain.
        /// </summary>
        /// <value>
        /// The certificate chain.
        /// </value>
        public X509Certificate2[] CertificateChain
        {
            get
            {
                return this.certificateArray;
            }

            set
            {
                // A null element throws. An empty array is stored as null, so ResolveDisk falls
                // back to the base selection just as if no chain had been set.
                this.certificateArray = value;

                // Always perform a sanity check to ensure all elements in the certificate chain are not null.
                if (this.certificateArray != null)
                {
                    for (int i = 0; i < this.certificateArray.Length; i++)
                    {
                        if (this.certificateArray[i] == null)
                        {
                            throw new System.ArgumentNullException("CertificateChain cannot contain null elements.");
                        }
                    }
                }

                // ignore empty certificate array.
                if (this.certificateArray != null && this.certificateArray.Length == 0)
                {
                    this.certificateArray = null;
                }
            }
        }

        internal override List<X509Certificate2> ResolveDisk(bool includeRoot)
        {
            List<X509Certificate2> collection = new List<X509Certificate2>();

            if (this.certificateArray == null)
            {
                return base.ResolveDisk(includeRoot);
            }

            // The signing certificate always comes first, followed by the supplied chain in the
            // given order. For example, a two-certificate chain gives a three-entry result.
            collection.Add(this.certificate);

            for (int i = 0; i < this.certificateArray.Length; i++)
            {
                collection.Add(this.certificateArray[i]);
            }

            return collection;
        }

        internal override byte[] ComputeHash(ByteRangeReader pdfSigner)
        {
            ActionSerializer controller = new ActionSerializer(pdfSigner);
            controller.ConnectResource(this);
            return controller.ResolveContext();
        }
    }
}
