using System;
using System.IO;
using System.Runtime.InteropServices;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFile;

using System.Text;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// This class represents the PDF File Specification Object.
	/// </summary>
	/// <seealso cref="PDFFileAttachmentAnnotation"/>
	/// <seealso cref="PDFEmbeddedFile"/>
	internal class PDFFileSpecification : PDFImportedObject 
	{
		PDFImportedObject f=null;
		PDFImportedObject dos=null;
		PDFImportedObject mac=null;
		PDFImportedObject unix=null;
		
		/// <summary>
		/// Gets or sets the F key. A file specification referring to the only file that is embedded 
		/// in this file specification.
		/// </summary>
		internal PDFImportedObject F
		{
			get
			{
				return f;
			}
			set
			{
				f=value;
			}
		}

		/// <summary>
		/// Gets or sets the DOS key that represents an embedded file or a reference string 
		/// for DOS platforms.
		/// </summary>
		/// <seealso cref="F"/>
		internal PDFImportedObject DOS
		{
			get
			{
				return dos;
			}
			set
			{
				dos=value;
			}
		}

		/// <summary>
		/// Gets or sets the Mac key that represents an embedded file or a reference string 
		/// for Macintosh platform.
		/// </summary>
		/// <seealso cref="F"/>
		internal PDFImportedObject Mac
		{
			get
			{
				return mac;
			}
			set
			{
				mac=value;
			}
		}

		/// <summary>
		/// Gets or sets the Unix key that represents an embedded file or a reference string 
		/// for UNIX platform.
		/// </summary>
		/// <seealso cref="F"/>
		internal PDFImportedObject Unix
		{
			get
			{
				return unix;
			}
			set
			{
				unix=value;
			}
		}

		internal override void pdf4net_symbol00003(Stream _FileSelect,ref int b)
		{
			if (isObjectSaved && lastSaveObjectStream==_FileSelect)
			{
				return;
			}
			// The platform entries are written before this dictionary, which refers to each of
			// them by object ID. Each entry is given this document only for the duration of its
			// own write, and is then set back to null.
			if (f!=null)
			{
				f.pdf4net_symbol00006(document);
				f.pdf4net_symbol00003(_FileSelect,ref b);
				f.pdf4net_symbol00006((PDFDocument)null);
			}
				
			if (dos!=null)
			{
				dos.pdf4net_symbol00006(document);
				dos.pdf4net_symbol00003(_FileSelect,ref b);
				dos.pdf4net_symbol00006((PDFDocument)null);
			}

			if (mac!=null)
			{
				mac.pdf4net_symbol00006(document);
				mac.pdf4net_symbol00003(_FileSelect,ref b);
				mac.pdf4net_symbol00006((PDFDocument)null);
			}
			if (unix!=null)
			{
				unix.pdf4net_symbol00006(document);
				unix.pdf4net_symbol00003(_FileSelect,ref b);
				unix.pdf4net_symbol00006((PDFDocument)null);
			}


			// The base write runs only after the child entries have been written, so this
			// dictionary follows them in the output.
			base.pdf4net_symbol00003 (_FileSelect,ref b);
			StringBuilder sl=new StringBuilder();

			sl.AppendFormat("{0} 0 obj\n<<\n",objectID);
			
			// Only the entries that are set are written, each as an indirect reference, so a file
			// specification with no entries produces an empty dictionary.
			if (f!=null)
				sl.AppendFormat("/F {0} 0 R\n",((PDFBaseObject)f).pdf4net_symbol00001());
			if (dos!=null)
				sl.AppendFormat("/DOS {0} 0 R\n",((PDFBaseObject)dos).pdf4net_symbol00001());
			if (mac!=null)
				sl.AppendFormat("/Mac {0} 0 R\n",((PDFBaseObject)mac).pdf4net_symbol00001());
			if (unix!=null)
				sl.AppendFormat("/Unix {0} 0 R\n",((PDFBaseObject)unix).pdf4net_symbol00001());

			sl.Append(">>\nendobj\n");			

			writeStringToStream(_FileSelect,sl.ToString());
		}

		internal override void pdf4net_symbol00004(Stream _FileSelect)
		{
			if (f!=null)
			{
				f.pdf4net_symbol00004(_FileSelect);
			}

			if (dos!=null)
			{
				dos.pdf4net_symbol00004(_FileSelect);
			}
			if (mac!=null)
			{
				mac.pdf4net_symbol00004(_FileSelect);
			}
			if (unix!=null)
			{
				unix.pdf4net_symbol00004(_FileSelect);
			}
			base.pdf4net_symbol00004 (_FileSelect);
		}

		/// <summary>
		/// This method returns how many new objects this specification adds. An entry is counted
		/// only if eph reports false for the given Guid, and in that case its own nested count is
		/// added on top.
		/// </summary>
		internal override int pdf4net_symbol00005(Guid _FileSelect)
		{
			base.pdf4net_symbol00005 (_FileSelect);
			int newObjCount=0;

			if (f!=null && !f.eph(_FileSelect))
			{
				newObjCount++;
				newObjCount+=((PDFImportedObject)f).pdf4net_symbol00005(_FileSelect);
			}
			if (dos!=null && !dos.eph(_FileSelect))
			{
				newObjCount++;
				newObjCount+=((PDFImportedObject)dos).pdf4net_symbol00005(_FileSelect);
			}
			if (mac!=null && !mac.eph(_FileSelect))
			{
				newObjCount++;
				newObjCount+=((PDFImportedObject)mac).pdf4net_symbol00005(_FileSelect);
			}
			if (unix!=null && !unix.eph(_FileSelect))
			{
				newObjCount++;
				newObjCount+=((PDFImportedObject)unix).pdf4net_symbol00005(_FileSelect);
			}
			// The object is marked as counted even when none of its entries contributed to the
			// count.
			isObjectCounted=true;
			return newObjCount;
		}

		protected override internal void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage (firstPageID);
			if (f!=null)
			{
				f.AssignObjectToFirstPage(firstPageID);
			}

			if (dos!=null)
			{
				dos.AssignObjectToFirstPage(firstPageID);
			}
			if (mac!=null)
			{
				mac.AssignObjectToFirstPage(firstPageID);
			}
			if (unix!=null)
			{
				unix.AssignObjectToFirstPage(firstPageID);
			}
		}

		/// <summary>
		/// The children receive IDs first, from the shared counter, and this object receives its ID
		/// after them.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID,ref long pdfObjectID,int assignMode)
		{			
			if (f!=null)
			{
				f.AssignObjectID(saveSessionID,ref pdfObjectID,assignMode);
			}
			if (dos!=null)
			{
				dos.AssignObjectID(saveSessionID,ref pdfObjectID,assignMode);
			}
			if (mac!=null)
			{
				mac.AssignObjectID(saveSessionID,ref pdfObjectID,assignMode);
			}
			if (unix!=null)
			{
				unix.AssignObjectID(saveSessionID,ref pdfObjectID,assignMode);
			}
			base.AssignObjectID (saveSessionID,ref pdfObjectID,assignMode);
		}

		/// <summary>
		/// This method is called when this object and all its attached objects should be saved into a PDF stream
		/// using the <see cref="PDFDocument.Save(string)"/> method.
		/// This method shall not be called by the programmer directly.
		/// </summary>
		/// <param name="doc">The instance of <see cref="PDFDocument"/> which 
		/// indicates the source document for saving objects to the destination.</param>
		/// <param name="pdfStream">The destination document.</param>
		protected override internal void SaveObject(PDFDocument doc,Stream pdfStream)
		{
			// Each entry saves itself before this object does, so that its ID and offset already
			// exist when this dictionary refers to it.
			if (IsSaved(doc.pdf4net_symbol00001())) 
				return;

			if (f!=null)
			{
				f.SaveObject(doc,pdfStream);
			}
			if (dos!=null)
			{
				dos.SaveObject(doc,pdfStream);
			}
			if (mac!=null)
			{
				mac.SaveObject(doc,pdfStream);
			}
			if (unix!=null)
			{
				unix.SaveObject(doc,pdfStream);
			}
			base.SaveObject(doc,pdfStream);     

			StringBuilder sl=new StringBuilder();

			sl.AppendFormat("{0} 0 obj\n<<\n",objectID);
			
			if (f!=null)
				sl.AppendFormat("/F {0} 0 R\n",((PDFBaseObject)f).pdf4net_symbol00001());
			if (dos!=null)
				sl.AppendFormat("/DOS {0} 0 R\n",((PDFBaseObject)dos).pdf4net_symbol00001());
			if (mac!=null)
				sl.AppendFormat("/Mac {0} 0 R\n",((PDFBaseObject)mac).pdf4net_symbol00001());
			if (unix!=null)
				sl.AppendFormat("/Unix {0} 0 R\n",((PDFBaseObject)unix).pdf4net_symbol00001());

			sl.Append(">>\nendobj\n");			


			// The bytes written between these two positions are recorded as the length of this
			// object for the document.
			long pdfStreamPosition1=pdfStream.Position;

			WriteObjectToStream(pdfStream,sl);

			long pdfStreamPosition2=pdfStream.Position;

			doc.pdf4net_symbol00001(objectID,pdfStreamPosition2-pdfStreamPosition1);			
		}
	}
}
