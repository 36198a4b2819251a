/*
 * Writes a PDF dictionary object tagged /S /MCD, with an optional name, contact string, a fixed /P
 * entry and a file specification that embeds a separate popup stream. Each string value is
 * encrypted for the owning object ID through the document's security manager. There are two save
 * paths: SaveContent, which reads the stored MainDocument, and SaveObject, which takes the
 * document as an argument and records the object's size. On both paths, and in ID assignment, the
 * popup stream is processed before this dictionary, so its object ID is ready when /EF refers to
 * it.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Security;

namespace GARSALIX.Components.PDF4NET.MarkedContent
{
	internal class PDFMarkedContentDictionary : PDFObject
	{
		protected string name = "";
		protected string contactInfo = "";
		protected PDFDocument mainDocument = null;
		protected PDFStream popupTextFile = null;

		public PDFMarkedContentDictionary()
		{
			// Because a stream is created by default, the /D file specification is written unless
			// a caller sets PopupTextFile to null.
			popupTextFile = new PDFStream();
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string ContactInfo
		{
			get
			{
				return contactInfo;
			}
			set
			{
				contactInfo = value;
			}
		}

		/// <summary>
		/// SaveContent reads SecurityManager from this value, so it must be set before that call.
		/// SaveObject ignores it and uses its doc argument instead.
		/// </summary>
		public PDFDocument MainDocument
		{
			get
			{
				return mainDocument;
			}
			set
			{
				mainDocument = value;
			}
		}

		public PDFStream PopupTextFile
		{
			get
			{
				return popupTextFile;
			}
			set
			{
				popupTextFile = value;
			}
		}

		// -------------------- Methods --------------------

		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage(firstPageID);
			//assign the popup text file to the first page as well
			if (popupTextFile != null)
				popupTextFile.AssignObjectToFirstPage(firstPageID);
		}

		internal override void CountReferencePortion(ref int prevPageInfo)
		{
			if(popupTextFile != null)
			{
				popupTextFile.CountReferencePortion(ref prevPageInfo);
			}
			base.CountReferencePortion(ref prevPageInfo);
		}

		internal override void SaveContent(Stream pdfStream, ref int currentSavedPage)
		{
			if(popupTextFile != null)
			{
				//assign the main document property for supporting encryption
				popupTextFile.MainDocument = mainDocument;
				popupTextFile.SaveContent(pdfStream, ref currentSavedPage);
			}
			base.SaveContent(pdfStream, ref currentSavedPage);

			StringBuilder sb = new StringBuilder();
			// This is a generation-0 object using the ID from AssignObjectID. /N is encoded as
			// UTF-16 big-endian with a leading U+FEFF mark, so "Ab" becomes bytes FE FF 00 41 00
			// 62 before encryption.
			sb.AppendFormat("{0} 0 obj\n<<\n/S /MCD\n", objectID);
			// strings are encrypted with the document's security handler
			if (name != "")
				sb.AppendFormat("/N {0}\n", PDFSecurityHelper.EncryptToString(mainDocument.SecurityManager, (int)objectID, 0, 
					System.Text.Encoding.BigEndianUnicode.GetBytes("\uFEFF" + name)));

			// Contact info is encoded as ASCII, so Encoding.ASCII replaces any character outside
			// that range with '?'.
			if (contactInfo != "")
				sb.AppendFormat("/CT {0}\n", PDFSecurityHelper.EncryptToString(mainDocument.SecurityManager, (int)objectID, 0, 
					System.Text.Encoding.ASCII.GetBytes(contactInfo)));
			
			sb.AppendFormat("/P <</TF {0} >>\n", PDFSecurityHelper.EncryptToString(mainDocument.SecurityManager, (int)objectID, 0, 
				System.Text.Encoding.ASCII.GetBytes("TEMPACCESS")));
			
			// The file name reuses the name field, so an empty name yields a /F string holding
			// only the byte-order mark.
			if (popupTextFile != null)
				sb.AppendFormat("/D <</Type /Filespec /F {0} /EF <</F {1} 0 R>> >>\n", 
					PDFSecurityHelper.EncryptToString(mainDocument.SecurityManager, (int)objectID, 0, 
						System.Text.Encoding.BigEndianUnicode.GetBytes("\uFEFF" + name)), 
					popupTextFile.ObjectID);

			sb.Append(">>\nendobj\n");
	
			writeStringToStream(pdfStream, sb.ToString());
		}

		internal override void PostSaveContent(Stream pdfStream)
		{
			if(popupTextFile != null)
			{
				popupTextFile.PostSaveContent(pdfStream);
			}
			base.PostSaveContent(pdfStream);
		}
	
		/// <summary>
		/// The popup stream takes its ID first, which gives it a lower number than this dictionary.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			//assign an object id to the popup text file
			if (popupTextFile != null)
				popupTextFile.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);

			base.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
		}

		protected internal override void SaveObject (PDFDocument doc, Stream pdfStream)
		{
			// Returns early when this object was already written in the current save session, so
			// an instance reached more than once is written only once.
			if (IsSaved(doc.SaveSessionID))
				return;
			
			//save the popup text file first
			if (popupTextFile != null)
				popupTextFile.SaveObject (doc, pdfStream);

			base.SaveObject (doc, pdfStream);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n/S /MCD\n", objectID);
			// strings are encrypted with the document's security handler
			if (name != "")
				sb.AppendFormat("/N {0}\n", PDFSecurityHelper.EncryptToString(doc.SecurityManager, (int)objectID, 0, 
					System.Text.Encoding.BigEndianUnicode.GetBytes("\uFEFF" + name)));

			if (contactInfo != "")
				sb.AppendFormat("/CT {0}\n", PDFSecurityHelper.EncryptToString(doc.SecurityManager, (int)objectID, 0, 
					System.Text.Encoding.ASCII.GetBytes(contactInfo)));
			
			sb.AppendFormat("/P <</TF {0} >>\n", PDFSecurityHelper.EncryptToString(doc.SecurityManager, (int)objectID, 0, 
				System.Text.Encoding.ASCII.GetBytes("TEMPACCESS")));
			
			if (popupTextFile != null)
				sb.AppendFormat("/D <</Type /Filespec /F {0} /EF <</F {1} 0 R>> >>\n", 
					PDFSecurityHelper.EncryptToString(doc.SecurityManager, (int)objectID, 0, 
						System.Text.Encoding.BigEndianUnicode.GetBytes("\uFEFF" + name)), 
					popupTextFile.ObjectID);

			sb.Append(">>\nendobj\n");

			long posStream = pdfStream.Position;

			WriteObjectToStream(pdfStream, sb);

			long posEndStream = pdfStream.Position;
			// The value passed is the byte count written by WriteObjectToStream, measured from the
			// stream positions before and after the write.
			doc.AddObjectOffset(objectID, posEndStream - posStream);
		}
	}
}
