using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Portfolios;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Provides core PDF document functions.
	/// </summary>
	public abstract class PDFDocument
	{
		#region Fields
		/// <summary>
		/// The session ID used at document save.
		/// </summary>
		protected int sessionID;
		/// <summary>
		/// The PDF file stream.
		/// </summary>
		protected PDFFile pdfFile;
		/// <summary>
		/// The document ID.
		/// </summary>
		protected byte[] id;
		/// <summary>
		/// Subject to the use of security handler at document save.
		/// </summary>
		protected PDFSecurityHandler securityHandler;

		protected PDFDocumentSecurityStore documentSecurityStore;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFDocument"/>
		/// </summary>
		protected PDFDocument()
		{
			// Zero means no session ID has been assigned yet; Save then draws a random one.
			sessionID = 0;
			pdfFile = new PDFFile();
		}
		#endregion

		#region Properties
		internal int RebuildSolution
		{
			set
			{
				sessionID = value;
			}
		}

		internal PDFFile FreeStream
		{
			get { return pdfFile; }
		}

		/// <summary>
		/// Gets the document catalog dictionary.
		/// </summary>
		public PDFCosDictionary CosDictionary
		{
			get
			{
				return pdfFile.DetachQueue;
			}
		}

		public byte[] ID
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// Gets the security handler information assigned to the document.
		/// </summary>
		public PDFSecurityHandler SecurityHandler
		{
			get { return securityHandler; }
		}

		public PDFDocumentSecurityStore DocumentSecurityStore
		{
			get { return documentSecurityStore;}
			set
			{
				documentSecurityStore = value;
				// Setting null removes the DSS entry from the catalog, so the property and the
				// dictionary stay in step.
				CosDictionary[PDFNames.DSS] = (documentSecurityStore == null) ? null : (PDFCosObject)documentSecurityStore.SaveConfig;
			}
		}

		/// <summary>
		/// Gets or sets a language identifier specifies the natural language used
        /// for the text in the document.
		/// </summary>
		public virtual string Language
		{
			get
			{
				return CosDictionary.GetKeyValueAsString(PDFNames.Lang, null);
			}
			set
			{
				// A null value removes the Lang entry rather than writing an empty string.
				CosDictionary[PDFNames.Lang] = (value == null) ? null : new PDFCosString(value);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Generates a new document ID.
		/// </summary>
		/// <param name="file"></param>
		protected virtual void InitDocument(PDFFile file)
		{
			// The ID is 16 random bytes from a time-seeded Random, so two documents created within
			// the same clock tick can get the same ID.
			Random rand = new Random();
			id = new byte[16];
			for (int i = 0; i < id.Length; i++)
			{
				id[i] = (byte)rand.Next(256);
			}
		}

		/// <summary>
		/// Updates the document file attachments.
		/// </summary>
		protected virtual void UpdateFileAttachments()
		{
		}

		/// <summary>
		/// Opens an existing PDF document.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>An object that represents the new instance of the PDFDocument class.</returns>
		public static PDFDocument Load(string fileName)
		{
			return Load(fileName, null);
		}

		/// <summary>
		/// Loads the specified password-protected PDF document.
		/// </summary>
		/// <param name="fileName">The file name of the document.</param>
		/// <param name="password">The document open password.</param>
		/// <returns>An object that represents the new instance of the PDFDocument class.</returns>
		/// <exception cref="PDFInvalidPasswordException">If the password entered is incorrect, this exception will be raised.</exception>
		public static PDFDocument Load(string fileName, string password)
		{
			// FileShare.Read lets other readers open the file while it is being parsed; the stream
			// is disposed once Load returns.
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return Load(stream, password);
			}
		}


		/// <summary>
		/// Saves the document to a file.
		/// </summary>
		/// <param name="fileName"></param>
		public void Save(string fileName)
		{
			Save(fileName, null, false);
		}

		/// <summary>
		/// Saves the password-protected document to a file.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="securityHandler"></param>
		public void Save(string fileName, PDFSecurityHandler securityHandler)
		{
			Save(fileName, securityHandler, false);
		}

		/// <summary>
		/// Saves the document to a file.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="enableObjectCompression"></param>
		public void Save(string fileName, bool enableObjectCompression)
		{
			Save(fileName, null, enableObjectCompression);
		}

		/// <summary>
		/// Saves the password-protected document to a file.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="securityHandler"></param>
		/// <param name="enableObjectCompression"></param>
		public virtual void Save(string fileName, PDFSecurityHandler securityHandler, bool enableObjectCompression)
		{
			// FileMode.Create truncates an existing file before writing, so a failed save leaves
			// the old content lost.
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
			{
				Save(stream, securityHandler, enableObjectCompression);
				stream.Flush();
				stream.Close();
			}
		}

		/// <summary>
		/// Opens an existing PDF document.
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		public static PDFDocument Load(Stream stream)
		{
			return Load(stream, null);
		}

        /// <summary>
        /// Loads the specified password-protected PDF document.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        /// <param name="password">The document open password.</param>
        /// <returns>An object that represents the new instance of the PDFFixedDocument class.</returns>
        /// <exception cref="PDFInvalidPasswordException">If the password entered is incorrect, this exception will be raised.</exception>
		public static PDFDocument Load(Stream stream, string password)
		{
			PDFDocument doc = null;
			// The presence of a Collection entry in the catalog decides the document type: with it
			// the file loads as a portfolio, otherwise as a fixed document.
			PDFFile file = new PDFFile(stream, password, null);

            if (file.DetachQueue[PDFNames.Collection] == null)
            {
                doc = new PDFFixedDocument(file);
            }
            else
            {
                doc = new PDFPortfolio(file);
            }
			return doc;
		}

        /// <summary>
        /// Saves the document to an output stream.
        /// </summary>
        /// <param name="stream">The destination stream.</param>
		public void Save(Stream stream)
		{
			Save(stream, null);
		}

        /// <summary>
        /// Saves the password-protected document to an output stream.
        /// </summary>
        /// <param name="stream">The destination stream.</param>
        /// <param name="securityHandler">A security handler.</param>
		public void Save(Stream stream, PDFSecurityHandler securityHandler)
		{
			Save(stream, securityHandler, false);
		}

        /// <summary>
        /// Saves the document to an output stream.
        /// </summary>
        /// <param name="stream">The destination stream.</param>
        /// <param name="enableObjectCompression">If the parameter is <c>true</c> then the document will be saved in compressed mode. If it is <c>false</c> the document will be saved in usual uncompressed mode.</param>
		public void Save(Stream stream, bool enableObjectCompression)
		{
			Save(stream, null, enableObjectCompression);
		}

        /// <summary>
        /// Saves the password-protected document to an output stream.
        /// </summary>
        /// <param name="stream">The destination stream.</param>
        /// <param name="securityHandler">A security handler.</param>
        /// <param name="enableObjectCompression">If the parameter is <c>true</c> then the document will be saved in compressed mode. If it is <c>false</c> the document will be saved in usual uncompressed mode.</param>
		public virtual void Save(Stream stream, PDFSecurityHandler securityHandler, bool enableObjectCompression)
		{
			Random rand = pdfFile.SplitWindow();
			// The session ID is drawn only once; later saves of the same instance reuse it unless
			// RebuildSolution sets a new value.
			if (sessionID == 0)
			{
				sessionID = rand.Next();
			}
			pdfFile.RebuildCommand(stream, id, securityHandler, enableObjectCompression, sessionID);
		}
		#endregion
	}
}
