using System.Security.Cryptography;
using System.IO;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Core.Security
{
	/// <summary>
	/// This is a security handler to decode encrypted pdf
	/// documents.
	/// </summary>
	public abstract class PDFSecurityHandler
	{
		protected byte[] documentID;

		#region Constructor

		public PDFSecurityHandler()
		{
		}

		#endregion


		internal byte[] DocumentID
		{
			get { return documentID; }
			set { documentID = value; }
		}

		/// <summary>
		/// Hook for subclasses; the base class does nothing.
		/// </summary>
		internal virtual void Initialize(){}
		
		/// <summary>
		/// Encrypts the data of an object.
		/// </summary>
		
		internal virtual byte[] Encrypt(byte[] data, int objectNumber, int generationNumber)
		{
			// The base handler returns null, meaning no transform is available; subclasses
			// override this.
			return null;
		}
		
		/// <summary>
		/// Decrypts the data of an object.
		/// </summary>

		internal virtual byte[] Decrypt(byte[] data, int objectNumber, int generationNumber)
		{
			return null;
		}

		/// <summary>
		/// Initializes the encryption state for the given object.
		/// </summary>
		internal virtual void InitializeEncryption(int objectNumber, int generationNumber)
		{
		}

		/// <summary>
		/// The default passes data through unchanged, so a handler without a cipher writes
		/// plaintext.
		/// </summary>
		internal virtual void EncryptBlock(byte[] data, int offset, int count, Stream output)
		{
			output.Write(data, offset, count);
		}

		internal virtual void FinishEncryption(Stream output)
		{
		}

		#region PDF4Net Functions

		internal virtual void EncryptStream(Stream input, Stream output, int objectNumber, int generationNumber)
		{
		}

		internal virtual Stream Encrypt(Stream data, int objectNumber, int generationNumber)
		{
			return null;
		}


		internal virtual Stream Decrypt(Stream data, int objectNumber, int generationNumber)
		{
			return null;
		}
		#endregion

		/// <summary>
		/// Null from the base class means there is no encryption dictionary to write.
		/// </summary>
		internal virtual PDFCosDictionaryContainer GetEncryptionDictionary()
		{
			return null;
		}

	}
}
