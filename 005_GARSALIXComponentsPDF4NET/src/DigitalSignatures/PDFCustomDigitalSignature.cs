using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
	/// <summary>
	/// Customized digital signature that has no signature property except the byte range of the signed document,
	/// the signature container size
	/// </summary>
	public class PDFCustomDigitalSignature : PDFBaseDigitalSignature
	{
		/// <summary>
		/// Constructor that creates a custom signature using only the desired size of the signature container
		/// </summary>
		/// <param name="signatureSize">Desired size of the Contents entry of the signature</param>
		protected PDFCustomDigitalSignature(int signatureSize)
		{
			// The size is kept so the base class can reserve a Contents gap large enough for the
			// signature that CreateSignature returns later.
			this.contentsLength = signatureSize;

			ClearEditor = new AspectSettings(this);

			// The blank-filled array holds space for the real ByteRange values, which are written
			// once the offsets are known.
			ClearEditor[PDFNames.ByteRange] = new RawCosString("[                                ]");
			ClearEditor[PDFNames.Type] = PDFNames.Sig;
			ClearEditor[PDFNames.Filter] = new PDFCosName("/Adobe.PPKLite");
			ClearEditor[PDFNames.SubFilter] = new PDFCosName("/adbe.pkcs7.detached");

			ClearEditor[PDFNames.M] = new PDFCosString(DomainFactory.ResolveDisk(DateTime.Now));

			// hold some data there up to the requested capacity
			string contentS = DomainFactory.AddAddin(new byte[signatureSize]);
			ClearEditor[PDFNames.Contents] = new RawCosString(contentS);
		}

		/// <summary>
		/// Intercept the computation of the signature
		/// </summary>
		/// <param name="reader">The content to be signed</param>
		internal override byte[] ComputeHash(ByteRangeReader reader)
		{
			return CreateSignature(new System.IO.MemoryStream(reader.ReadAll()));
		}

		/// <summary>
		/// Returns the size of the signature container.
		/// </summary>
		internal override int GetEstimatedPKCS1SignatureLength()
		{
			return this.contentsLength;
		}

		/// <summary>
		/// This method is overriden in order for the user to provide a certificate
		/// for the signature or compute the signature itself.
		/// Derived classes are asked to return a complete binary PKCS#7 digital signature.
		/// </summary>
		/// <param name="contentToBeSigned">The content to be signed</param>
		public virtual byte[] CreateSignature(Stream contentToBeSigned)
		{
			// The base returns an empty array, so a derived class must override this to produce a
			// real PKCS#7 signature.
			return new byte[] { };
		}
	}
}
