using PdfEncryption;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// Encryption settings applied when the document is saved: passwords, algorithm, key size and
	/// permissions, held in the engine's standard security handler.
	/// </summary>
	public class PDFSecurityManager
	{
		private StandardSecurityHandler securityHandler;

		public PDFSecurityManager()
			: this(new StandardSecurityHandler())
		{
		}

		internal PDFSecurityManager(StandardSecurityHandler securityHandler)
		{
			this.securityHandler = securityHandler ?? new StandardSecurityHandler();
		}

		internal StandardSecurityHandler GetSecurityHandler()
		{
			return this.securityHandler;
		}

		public string UserPassword
		{
			get { return this.securityHandler.UnicodeUserPassword; }
			set
			{
				this.securityHandler.UnicodeUserPassword = value;
				this.securityHandler.UserPassword = value == null ? null : System.Text.Encoding.UTF8.GetBytes(value);
			}
		}

		public string OwnerPassword
		{
			get { return this.securityHandler.UnicodeOwnerPassword; }
			set
			{
				this.securityHandler.UnicodeOwnerPassword = value;
				this.securityHandler.OwnerPassword = value == null ? null : System.Text.Encoding.UTF8.GetBytes(value);
			}
		}

		/// <summary>
		/// AES is the engine's Literal table kind, RC4 its Code kind.
		/// </summary>
		public EncryptionAlgorithm EncryptionAlgorithm
		{
			get { return this.securityHandler.EncryptionAlgorithm == PdfEncryption.CipherKind.Rc4 ? EncryptionAlgorithm.RC4 : EncryptionAlgorithm.Aes; }
			set { this.securityHandler.EncryptionAlgorithm = value == EncryptionAlgorithm.RC4 ? PdfEncryption.CipherKind.Rc4 : PdfEncryption.CipherKind.Aes; }
		}

		/// <summary>
		/// The engine keeps the key size in bits (40, 128, 256).
		/// </summary>
		public EncryptionKeySize KeySize
		{
			get
			{
				int bits = (int)this.securityHandler.KeySize;
				return bits <= 40 ? EncryptionKeySize.Use40BitKey : (bits <= 128 ? EncryptionKeySize.Use128BitKey : EncryptionKeySize.Use256BitKey);
			}
			set { this.securityHandler.KeySize = (CMapCodespace.EncryptionKeyBits)(value == EncryptionKeySize.Use40BitKey ? 40 : (value == EncryptionKeySize.Use128BitKey ? 128 : 256)); }
		}

		public bool EncryptMetadata
		{
			get { return this.securityHandler.EncryptMetadata; }
			set { this.securityHandler.EncryptMetadata = value; }
		}

		public bool AllowPrint
		{
			get { return this.securityHandler.AllowPrint; }
			set { this.securityHandler.AllowPrint = value; }
		}

		public bool FullQualityPrint
		{
			get { return this.securityHandler.FullQualityPrint; }
			set { this.securityHandler.FullQualityPrint = value; }
		}

		public bool AllowModifyDocument
		{
			get { return this.securityHandler.AllowModifyDocument; }
			set { this.securityHandler.AllowModifyDocument = value; }
		}

		public bool AllowInteractiveEdit
		{
			get { return this.securityHandler.AllowInteractiveEdit; }
			set { this.securityHandler.AllowInteractiveEdit = value; }
		}

		public bool AllowFormsFill
		{
			get { return this.securityHandler.AllowFormsFill; }
			set { this.securityHandler.AllowFormsFill = value; }
		}

		public bool AllowAssembleDocument
		{
			get { return this.securityHandler.AllowAssembleDocument; }
			set { this.securityHandler.AllowAssembleDocument = value; }
		}

		public bool AllowExtractContent
		{
			get { return this.securityHandler.AllowExtractContent; }
			set { this.securityHandler.AllowExtractContent = value; }
		}

		public bool AllowAccessibilityExtractContent
		{
			get { return this.securityHandler.AllowAccessibilityExtractContent; }
			set { this.securityHandler.AllowAccessibilityExtractContent = value; }
		}
	}
}
