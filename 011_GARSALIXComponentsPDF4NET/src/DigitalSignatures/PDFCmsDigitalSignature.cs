/*
 * Produces a CMS signature whose certificate list can be given explicitly instead of being built
 * from the system chain. When CertificateChain is set, BuildCertificateList returns the signer
 * certificate followed by that chain. When it is null, the inherited include-option logic applies.
 * CreateSignatureContents creates a PDFCmsSignatureBuilder for the context, passes this object to
 * its Initialize, and returns what BuildSignature produces.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Win;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Represents a cms pdf digital signature.
    /// </summary>
    public class PDFCmsDigitalSignature : PDFDigitalSignature
    {
        #region Private members

        /// <summary>
        ///  The ComputeSignature event.
        /// </summary>
        public ComputeSignature OnComputeSignature;

        /// <summary>
        /// The certificate chain. 
        /// </summary>
        private X509Certificate2[] certificateChain;
        #endregion

        #region Constructors

        /// <summary>
        /// Create a new cms pdf digital signature.
        /// </summary>
        public PDFCmsDigitalSignature()
        {
        }

        #endregion

        #region Certificates

        /// <summary>
        /// The certificate chain.
        /// </summary>
        public X509Certificate2[] CertificateChain
        {
            set
            {
                // The array is stored before validation. An array containing a null entry throws
                // ArgumentNullException. An empty array is stored as null, so an empty chain
                // behaves like no chain and falls back to the base certificate list.
                certificateChain = value;
                if (certificateChain != null)
                {
                    for (int i = 0; i < certificateChain.Length; i++)
                    {
                        if (certificateChain[i] == null)
                        {
                            throw new ArgumentNullException("Certificate cannot be null.");
                        }
                    }
                }
                if (certificateChain != null && certificateChain.Length == 0)
                {
                    certificateChain = null;
                }
            }
            get
            {
                return certificateChain;
            }
        }
        #endregion

        /// <summary>
        /// With a chain set, includeRoot and the include option are ignored. The result is the
        /// signer followed by every chain entry in the given order, so signer, intermediate, root
        /// gives three entries.
        /// </summary>
        internal override List<X509Certificate2> BuildCertificateList(bool includeRoot)
        {
            //build our certificate chains
            List<X509Certificate2> x509Certs = new List<X509Certificate2>();
            {
                if (certificateChain == null)
                {
                    return base.BuildCertificateList(includeRoot);
                }
                //add signer certificate 
                x509Certs.Add(certificate);
                //add certificate chain
                for (int i = 0; i < certificateChain.Length; i++)
                {
                    x509Certs.Add(certificateChain[i]);
                }
            }
            return x509Certs;
        }

        internal override byte[] CreateSignatureContents(PDFSignatureContext context)
        {
            // Initialize receives this signature before BuildSignature runs, so the builder is set
            // up from its settings before any bytes are produced.
            PDFCmsSignatureBuilder signatureBuilder = new PDFCmsSignatureBuilder(context);
            signatureBuilder.Initialize(this);
            return signatureBuilder.BuildSignature();
        }
    }
}
