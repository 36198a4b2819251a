using System;
using System.Security.Cryptography.X509Certificates;

using GARSALIX.Components.PDFEngine.PDFObjects;
using Signing;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// Represents a digital signature stored in a PDFSignature annotation.
	/// </summary>
	public class PDFDigitalSignature 
	{
		PDFCosObject cosObject;
		X509Certificate2 certificate;
		/// <summary>
		/// The /Contents placeholder holds this many zero bytes, written in hex, so it reserves
		/// room for the signature data that is added later.
		/// </summary>
		int contentsSize = 0x800;

		/// <summary>
		/// Constructs a new PDFDigitalSignature instance.
		/// </summary>
		public PDFDigitalSignature()
		{
            SignatureDictionary dictionary = new SignatureDictionary();
			this.cosObject = dictionary;
			// The blank-filled value reserves room in /ByteRange so the real offsets can be
			// written in later without moving any bytes.
			this.cosObject.Dictionary["/ByteRange"] = new RawValue("[                                ]");
            this.cosObject.Dictionary.SetNameEntry("/Type", "/Sig");
            this.cosObject.Dictionary.SetNameEntry("/Filter", "/Adobe.PPKMS");
            this.cosObject.Dictionary.SetNameEntry("/SubFilter", "/adbe.pkcs7.sha1");
            this.cosObject.Dictionary.SetDate("/M", DateTime.Now);
			string value = PdfStringUtilities.ToHexLiteral(new byte[this.contentsSize]);
            this.cosObject.Dictionary["/Contents"] = new RawValue(value);
		}

		/// <summary>
		/// A value written as its text, so that the /ByteRange and /Contents placeholders keep the
		/// room the byte range and the signature are written into after saving.
		/// </summary>
		private sealed class RawValue : App.Fonts.PDFValueBase
		{
			private readonly string text;

			internal RawValue(string text)
			{
				this.text = text;
			}

			public override void Write(int objectNumber, PdfEncryption.StandardSecurityHandler securityHandler, System.IO.Stream stream, long position)
			{
				byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.text);
				stream.Write(bytes, 0, bytes.Length);
			}

			public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
			{
				return new RawValue(this.text);
			}

			public override PDFObject CloneWithOptions(bool option)
			{
				return new RawValue(this.text);
			}
		}

		internal PDFDigitalSignature(PDFCosObject cosObject)
		{
            // The existing entries are copied into a SignatureDictionary that stands in for the
            // loaded object, so the range and contents offset helpers below can cast to it.
			this.cosObject = new SignatureDictionary(cosObject.Dictionary);
		}

		internal PDFCosObject GetCosObject()
		{
			return this.cosObject;
		}

		internal int GetContentsSize() 
		{ 
			return contentsSize; 
		}

		internal long GetRangeStart()
		{
            // These casts rely on both constructors having installed a SignatureDictionary.
            SignatureDictionary dictionary = this.cosObject as SignatureDictionary;
            return dictionary.ContentsStartOffset;
		}

		internal long GetRangeEnd()
		{
            SignatureDictionary dictionary = this.cosObject as SignatureDictionary;
            return dictionary.ContentsEndOffset;
		}
		
		internal long GetContentsOffset()
		{
            SignatureDictionary dictionary = this.cosObject as SignatureDictionary;
            return dictionary.ByteRangeOffset;
		}

		/// <summary>
		/// Gets or sets the <see cref="PDFDocument">document</see> location.
		/// </summary>
		public string Location
		{
			get{ return this.cosObject.Dictionary.GetText("/Location", ""); }
            set
            {
                // Null removes the entry, while the getter returns an empty string in that case,
                // so an empty string and null read back the same.
                if (value == null)
                {
                    this.cosObject.Dictionary.RemoveEntry("/Location");
                }
                else
                {
                    this.cosObject.Dictionary.SetString("/Location", value);
                }
            }
		}

		/// <summary>
		/// Gets or sets the <see cref="PDFDocument">document</see> reason.
		/// </summary>
		public string Reason
		{
            get { return this.cosObject.Dictionary.GetText("/Reason", ""); }
            set
            {
                if (value == null)
                {
                    this.cosObject.Dictionary.RemoveEntry("/Reason");
                }
                else
                {
                    this.cosObject.Dictionary.SetString("/Reason", value);
                }
            }
		}

		/// <summary>
		/// Gets or sets the name of the signer.
		/// </summary>
		public string Name
		{
            get { return this.cosObject.Dictionary.GetText("/Name", ""); }
            set
            {
                if (value == null)
                {
                    this.cosObject.Dictionary.RemoveEntry("/Name");
                }
                else
                {
                    this.cosObject.Dictionary.SetString("/Name", value);
                }
            }
		}

		/// <summary>
		/// Gets or sets the <see cref="PDFDocument">document</see> contact info.
		/// </summary>
		public string ContactInfo
		{
            get { return this.cosObject.Dictionary.GetText("/ContactInfo", ""); }
            set
            {
                if (value == null)
                {
                    this.cosObject.Dictionary.RemoveEntry("/ContactInfo");
                }
                else
                {
                    this.cosObject.Dictionary.SetString("/ContactInfo", value);
                }
            }
		}

		/// <summary>
        /// Gets the X509 certificate used to create the signature.
		/// </summary>
		public X509Certificate2 Certificate
		{
            get { return certificate; }

            set
            {
                certificate = value;

                if (certificate != null)
                {
                    // Overwrites Name with the certificate's subject name; a null certificate
                    // leaves Name unchanged.
                    Name = certificate.GetNameInfo(X509NameType.SimpleName, false);
                }
            }
		}
	}
}
