/*
 * Holds the entries of a file specification taken from an imported PDF and writes them back as a
 * /Type /Filespec dictionary. The dictionary can link to the embedded object that
 * embeddedFile.pdf4net_symbol00001() returns. Two write paths produce the same dictionary:
 * pdf4net_symbol00003 writes to a bare stream using the inherited document, and SaveObject uses
 * the given PDFDocument and reports the written length to it. The counting, numbering, first-page
 * and writing passes all carry the embedded object along, and the writing and numbering passes
 * handle it first, so its number exists when /EF refers to it.
 */
using System;
using System.Text;
using System.IO;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using pdf4net_symbol00003;
using pdf4net_symbol00010;

namespace pdf4net_symbol000021
{
	/// <summary>
	/// Summary description for PDFImportedFileSpec.
	/// </summary>
	internal class pdf4net_symbol00006 : PDFImportedObject
	{
		#region Constructor
		public pdf4net_symbol00006() : base() 
		{
		}

		#endregion Constructor
		#region ImportedFileSpec: FileSelect
		private string fileSelect = "";

		public string FileSelect
		{
			get 
			{
				return fileSelect;
			}
			set 
			{
				fileSelect = value;
			}
		}
		#endregion FileSelect

		#region ImportedFileSpec: Desc
		/// <summary>
		/// For this field and the name fields below, an empty string means the matching key is left
		/// out of the dictionary.
		/// </summary>
		private string description = "";

		public string Description
		{
			get 
			{
				return description;
			}
			set 
			{
				description = value;
			}
		}
		#endregion Desc

		#region ImportedFileSpec: FS
		/// <summary>
		/// Written after /FS as-is, with no encoding step.
		/// </summary>
		private string fileSystem = "";

		public string FileSystem
		{
			get 
			{
				return fileSystem;
			}
			set 
			{
				fileSystem = value;
			}
		}
		#endregion FS

		#region ImportedFileSpec: F
		/// <summary>
		/// File names are converted with Encoding.ASCII, which turns every character outside 7-bit
		/// ASCII into '?', before fbl is applied.
		/// </summary>
		private string fileName = "";

		public string FileName
		{
			get 
			{
				return fileName;
			}
			set 
			{
				fileName = value;
			}
		}
		#endregion F

		#region ImportedFileSpec: DOS
		private string dosFileName = "";

		public string DosFileName
		{
			get 
			{
				return dosFileName;
			}
			set 
			{
				dosFileName = value;
			}
		}
		#endregion DOS

		#region ImportedFileSpec: Mac
		private string macFileName = "";

		public string MacFileName
		{
			get 
			{
				return macFileName;
			}
			set 
			{
				macFileName = value;
			}
		}
		#endregion Mac

		#region ImportedFileSpec: Unix
		private string unixFileName = "";

		public string UnixFileName
		{
			get 
			{
				return unixFileName;
			}
			set 
			{
				unixFileName = value;
			}
		}
		#endregion Unix

		#region ImportedFileSpec: EF
		/// <summary>
		/// Only the object that pdf4net_symbol00001() returns is written. When either embeddedFile
		/// or that object is null, the /EF entry and all embedded handling are skipped.
		/// </summary>
		private global::pdf4net_symbol00010.q embeddedFile = null;

		public global::pdf4net_symbol00010.q EmbeddedFile
		{
			get 
			{
				return embeddedFile;
			}
			set 
			{
				embeddedFile = value;
			}
		}
		#endregion EF
		#region Internals

		internal override void pdf4net_symbol00003 (Stream stream, ref int objectCount)
		{
			// Returns at once if this object was already written to the same stream, so a shared
			// file spec appears once per stream.
			if (isObjectSaved && lastSaveObjectStream == stream)
			{
				return;
			}

			// First parse the EF Object
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null))
			{
				// The embedded object receives this object's document only for the length of its
				// own write, and is detached afterwards by passing null.
				embeddedFile.pdf4net_symbol00001 ().pdf4net_symbol00006 (document);
				embeddedFile.pdf4net_symbol00001 ().pdf4net_symbol00003 (stream, ref objectCount);
				embeddedFile.pdf4net_symbol00001 ().pdf4net_symbol00006 ((PDFDocument) null);
			}

			// base runs after the embedded write and before this dictionary is built.
			base.pdf4net_symbol00003 (stream, ref objectCount);

			string p = "";
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat ("{0} 0 obj\n<</Type /Filespec\n", objectID);
			if (fileSystem != "")
			{
				builder.AppendFormat ("/FS {0}\n", fileSystem);
			}
			if (fileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(fileName));
				builder.AppendFormat ("/F {0}\n", p);
			}
			if (description != "")
			{
                // The description is converted by pdf4net_symbol00002 instead of ASCII, unlike the
                // file name keys.
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(description));
				builder.AppendFormat ("/Desc {0}\n", p);
			}
			if (dosFileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(dosFileName));
				builder.AppendFormat ("/DOS {0}\n", p);
			}
			if (macFileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(macFileName));
				builder.AppendFormat ("/Mac {0}\n", p);
			}
			if (unixFileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(unixFileName));
				builder.AppendFormat ("/UNIX {0}\n", p);
			}
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null))
			{
				// /EF refers to the embedded object through the number that its
				// pdf4net_symbol00001() returns.
				builder.AppendFormat ("/EF <</F {0} 0 R>>\n", ((PDFBaseObject) embeddedFile.pdf4net_symbol00001 ()).pdf4net_symbol00001 ());
			}
			builder.Append (">>\nendobj\n");
			writeStringToStream (stream, builder.ToString ());
		}
		internal override void pdf4net_symbol00004 (Stream stream)
		{
			// The embedded object's entry is handled first, then this object's through base.
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null))
			{
				embeddedFile.pdf4net_symbol00001 ().pdf4net_symbol00004 (stream);
			}
			base.pdf4net_symbol00004 (stream);
		}
		internal override int pdf4net_symbol00005 (Guid sessionID)
		{
			// First see base object
			base.pdf4net_symbol00005 (sessionID);
			int count = 0;

			// The embedded object counts only when it exists and eph(sessionID) is false. Its
			// contribution is 1 plus its own nested count, so an embedded object reporting 2 makes
			// this method return 3, and otherwise it returns 0.
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null) && !embeddedFile.eph (sessionID))
			{
				count++;
				count += ((PDFImportedObject) embeddedFile.pdf4net_symbol00001 ()).pdf4net_symbol00005 (sessionID);
			}

			// Set whether or not anything was added to count.
			isObjectCounted = true;
			return count;
		}
		protected internal override void AssignObjectToFirstPage (int firstPageID)
		{
			base.AssignObjectToFirstPage (firstPageID);
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null))
			{
				embeddedFile.pdf4net_symbol00001 ().AssignObjectToFirstPage (firstPageID);
			}
		}

		protected internal override void AssignObjectID (int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			// The embedded object receives its number before this one.
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null))
			{
				embeddedFile.pdf4net_symbol00001 ().AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
			}
			base.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
		}
		protected internal override void SaveObject (PDFDocument doc, Stream pdfStream)
		{
			// Builds the same dictionary as pdf4net_symbol00003, but encodes through
			// doc.SecurityManager and records the written byte length in doc.
			if (this.IsSaved (doc.pdf4net_symbol00001 ()))
			{
				return;
			}

			// First save the EF object
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null))
			{
				embeddedFile.pdf4net_symbol00001 ().SaveObject (doc, pdfStream);
			}

			base.SaveObject (doc, pdfStream);

			string p = "";
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat ("{0} 0 obj\n<</Type /Filespec\n", objectID);
			if (fileSystem != "")
			{
				builder.AppendFormat ("/FS {0}\n", fileSystem);
			}
			if (fileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(fileName));
				builder.AppendFormat ("/F {0}\n", p);
			}
			if (description != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(description));
				builder.AppendFormat ("/Desc {0}\n", p);
			}
			if (dosFileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(dosFileName));
				builder.AppendFormat ("/DOS {0}\n", p);
			}
			if (macFileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(macFileName));
				builder.AppendFormat ("/Mac {0}\n", p);
			}
			if (unixFileName != "")
			{
                p = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, Encoding.ASCII.GetBytes(unixFileName));
				builder.AppendFormat ("/UNIX {0}\n", p);
			}
			if ((embeddedFile != null) && (embeddedFile.pdf4net_symbol00001 () != null))
			{
				builder.AppendFormat ("/EF <</F {0} 0 R>>\n", ((PDFBaseObject) embeddedFile.pdf4net_symbol00001 ()).pdf4net_symbol00001 ());
			}
			builder.Append (">>\nendobj\n");

			// The length written, pos2 - pos1, is passed to doc with objectID.
			long pos1 = pdfStream.Position;
			WriteObjectToStream (pdfStream, builder);
			long pos2 = pdfStream.Position;
			doc.pdf4net_symbol00001 (objectID, (pos2 - pos1));
		}
		#endregion Internals
	}

}
