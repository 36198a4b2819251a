/*
 * Wraps one portfolio entry as a file specification that holds an embedded file stream, which in
 * turn holds the embedded file with its data, subtype and dates. Getters follow that chain and
 * return null or DateTime.MinValue where a link is missing. Setters (except FileName, Description
 * and Attributes) create any missing link before writing. The file name is stored twice: in the
 * specification and in the _filename COS string, which the item collection uses as the item's
 * name-tree key. Attributes are mirrored into the specification's CI entry.
 */
using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
	/// <summary>
	/// Represents a file or other object stored in a portfolio or embedded in a document.
	/// </summary>
	public class PDFPortfolioItem
	{
		//the file spec, stored in the collection array
		FileStreamSpecification _fileStreamSpec;

		//the file name
		PDFCosString _filename;

		//collection item attributes, stored in the CI dict
		PDFPortfolioItemAttributes _collectionItem;

		//the portfolio folder containing this item
		PDFPortfolioFolder _folder;
		//---------------------------------------------------------------------
		public PDFPortfolioItem()
		{
			// Builds the full specification -> stream -> embedded file chain up front, so a new
			// item never reports missing data links.
			EmbeddedFile fsSpec = new EmbeddedFile();
			EmbeddedFileStreamSpecification efSpec = new EmbeddedFileStreamSpecification();

			efSpec.EmbeddedFile = fsSpec;
			_fileStreamSpec = new FileStreamSpecification();
			_fileStreamSpec.EmbeddedFileStream = efSpec;

			_filename = new PDFCosString();

			DateTime now = DateTime.Now;
			// Both dates come from the same moment, so a new item starts unmodified.
			this.CreationDate = now;
			this.ModifyDate = now;
		}
		//---------------------------------------------------------------------
		internal PDFPortfolioItem(PDFCosDictionary fileStreamSpec)
		{
			// The key string starts empty; the item collection fills it when the item is loaded or
			// added.
			_filename = new PDFCosString();

			_fileStreamSpec = new FileStreamSpecification(fileStreamSpec);

			// Attributes are wrapped only when a CI dictionary exists; otherwise Attributes stays
			// null.
			PDFCosDictionary collItemDict = fileStreamSpec[PDFNames.CI] as PDFCosDictionary;
			if (collItemDict != null)
				_collectionItem = new PDFPortfolioItemAttributes(collItemDict);

			DateTime now = DateTime.Now;
			// Dates are set only when the embedded file is missing; the date setters then create
			// the missing links, so existing dates are never overwritten.
			if (_fileStreamSpec.EmbeddedFileStream == null || _fileStreamSpec.EmbeddedFileStream.EmbeddedFile == null)
			{
				this.CreationDate = now;
				this.ModifyDate = now;
			}
		}
		//---------------------------------------------------------------------
		internal PDFPortfolioItem(byte[] stream)
			: this()
		{
			// Runs after the default constructor, so the chain already exists and only the data
			// and its dates are replaced.
			this.Payload = stream;
		}
		//---------------------------------------------------------------------
		//Only for internal use.
		internal FileStreamSpecification FileStreamSpec
		{
			get { return _fileStreamSpec; }
			set { _fileStreamSpec = value; }
		}
		//---------------------------------------------------------------------
		internal PDFCosString CosString
		{
			get { return _filename; }
			set { _filename = value; }
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the payload of this item
		/// </summary>
		public byte[] Payload
		{
			get
			{
				if (_fileStreamSpec != null)
					if (_fileStreamSpec.EmbeddedFileStream != null)
						if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile != null)
						{
							return _fileStreamSpec.EmbeddedFileStream.EmbeddedFile.FileData;
						}
				return null;
			}
			set
			{
				// Null is rejected; the getter, by contrast, returns null when the chain is
				// incomplete.
				if (value == null)
					throw new ArgumentNullException("Payload");

				if (_fileStreamSpec == null)
					_fileStreamSpec = new FileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream == null)
					_fileStreamSpec.EmbeddedFileStream = new EmbeddedFileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile == null)
					_fileStreamSpec.EmbeddedFileStream.EmbeddedFile = new EmbeddedFile();

				_fileStreamSpec.EmbeddedFileStream.EmbeddedFile.FileData = value;
				// Replacing the data resets both the creation and modification dates of the
				// embedded file.
				_fileStreamSpec.EmbeddedFileStream.EmbeddedFile.CreationDate = DateTime.Now;
				_fileStreamSpec.EmbeddedFileStream.EmbeddedFile.ModDate = DateTime.Now;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the file name of this item.
		/// </summary>
		public string FileName
		{
			get { return _fileStreamSpec.PlatformFileSpec; }
			set
			{
				// Writes only on a change, and then updates both the specification and the key
				// string together.
				if (value != this.FileName)
				{
					_fileStreamSpec.PlatformFileSpec = value;
					_filename.Value = value;
				}
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the MIME type of the embedded item.
		/// </summary>
		public string MimeType
		{
			get
			{
				string mimeType = null;
				if (_fileStreamSpec != null)
					if (_fileStreamSpec.EmbeddedFileStream != null)
						if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile != null)
							mimeType = _fileStreamSpec.EmbeddedFileStream.EmbeddedFile.Subtype;

				return mimeType;
			}
			set
			{
				if (_fileStreamSpec == null)
					_fileStreamSpec = new FileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream == null)
					_fileStreamSpec.EmbeddedFileStream = new EmbeddedFileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile == null)
					_fileStreamSpec.EmbeddedFileStream.EmbeddedFile = new EmbeddedFile();

				// Changing the MIME subtype also counts as a modification and moves ModDate.
				_fileStreamSpec.EmbeddedFileStream.EmbeddedFile.Subtype = value;
				_fileStreamSpec.EmbeddedFileStream.EmbeddedFile.ModDate = DateTime.Now;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets a description of this item.
		/// </summary>
		public string Description
		{
			get
			{
				return _fileStreamSpec.Description;
			}
			set
			{
				_fileStreamSpec.Description = value;
				// Goes through the ModifyDate setter, which builds any missing chain links before
				// stamping the time.
				this.ModifyDate = DateTime.Now;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the creation date of the embedded file.
		/// </summary>
		public DateTime CreationDate
		{
			get
			{
				// MinValue stands for "no embedded file" rather than a real date.
				DateTime creationDate = DateTime.MinValue;
				if (_fileStreamSpec != null)
					if (_fileStreamSpec.EmbeddedFileStream != null)
						if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile != null)
							creationDate = _fileStreamSpec.EmbeddedFileStream.EmbeddedFile.CreationDate;

				return creationDate;
			}

			set
			{
				if (_fileStreamSpec == null)
					_fileStreamSpec = new FileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream == null)
					_fileStreamSpec.EmbeddedFileStream = new EmbeddedFileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile == null)
					_fileStreamSpec.EmbeddedFileStream.EmbeddedFile = new EmbeddedFile();

				// Setting the creation date leaves ModDate unchanged.
				_fileStreamSpec.EmbeddedFileStream.EmbeddedFile.CreationDate = value;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the modification date of the embedded file.
		/// </summary>
		public DateTime ModifyDate
		{
			get
			{
				DateTime modDate = DateTime.MinValue;
				if (_fileStreamSpec != null)
					if (_fileStreamSpec.EmbeddedFileStream != null)
						if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile != null)
							modDate = _fileStreamSpec.EmbeddedFileStream.EmbeddedFile.ModDate;

				return modDate;
			}

			set
			{
				if (_fileStreamSpec == null)
					_fileStreamSpec = new FileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream == null)
					_fileStreamSpec.EmbeddedFileStream = new EmbeddedFileStreamSpecification();

				if (_fileStreamSpec.EmbeddedFileStream.EmbeddedFile == null)
					_fileStreamSpec.EmbeddedFileStream.EmbeddedFile = new EmbeddedFile();

				_fileStreamSpec.EmbeddedFileStream.EmbeddedFile.ModDate = value;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the attributes of this item.
		/// </summary>
		public PDFPortfolioItemAttributes Attributes
		{
			get { return _collectionItem; }
			set
			{
				// Compares by reference; assigning the same wrapper again does nothing.
				if (_collectionItem != value)
				{
					_collectionItem = value;
					// Stores the wrapper's dictionary under CI, or null to drop the entry, so the
					// written specification matches Attributes.
					if (_collectionItem != null)
						_fileStreamSpec.CosDictionary[PDFNames.CI] = _collectionItem.CosDictionary;
					else
						_fileStreamSpec.CosDictionary[PDFNames.CI] = null;
				}
			}
		}
		//---------------------------------------------------------------------
		// Gets or sets the portfolio folder this file belongs to.
		public PDFPortfolioFolder Folder
		{
			// Kept only in memory; nothing here writes it into the PDF structures.
			get { return _folder; }
			set { _folder = value; }
		}
	}
}
