using System;
using System.Collections.Generic;
using System.IO;
using Compression.Modes;
using Fonts.Parsing;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfDocuments
{
	/// <summary>
	/// The parsed document behind a PDFFile: opens the COS file (Fonts.Parsing.PdfDocument), checks
	/// the password and collects the pages.
	/// </summary>
	internal class CosPdfDocument
	{
		private PdfDocument cosFile;

		internal event EventHandler<PasswordRequestEventArgs> PasswordRequired;

		internal PdfDocument CosFile
		{
			get { return this.cosFile; }
		}

		/// <summary>The page dictionaries, in page order.</summary>
		internal List<PDFDictionary> Pages
		{
			get { return this.cosFile.Pages; }
		}

		/// <summary>
		/// Parses the file. False when its structure is not readable or the password request was
		/// cancelled; a wrong password with no handler throws InvalidPasswordException.
		/// </summary>
		internal bool Load(Stream stream, byte[] password)
		{
			this.cosFile = new PdfDocument(stream);
			this.cosFile.PasswordRequired += this.OnPasswordRequired;
			try
			{
				if (!this.cosFile.ValidateStructure())
				{
					return false;
				}
				if (!this.cosFile.Authenticate(password))
				{
					return false;
				}
				this.cosFile.LoadCatalog();
				this.cosFile.LoadInformation();
				this.cosFile.LoadPageTree();
				this.cosFile.FlattenPageTree();
				return true;
			}
			finally
			{
				this.cosFile.PasswordRequired -= this.OnPasswordRequired;
			}
		}

		/// <summary>The dictionary of one page, copied or shared as the flags ask.</summary>
		internal PDFDictionary GetPageDictionary(int pageIndex, bool copyPage, bool shareXref)
		{
			return this.cosFile.GetPageDictionaries(new int[] { pageIndex }, copyPage, shareXref)[0];
		}

		private void OnPasswordRequired(object sender, PasswordRequestEventArgs e)
		{
			if (this.PasswordRequired != null)
			{
				this.PasswordRequired(this, e);
			}
		}
	}
}
