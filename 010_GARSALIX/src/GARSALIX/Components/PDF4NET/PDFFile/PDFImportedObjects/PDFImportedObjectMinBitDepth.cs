using System;
using GARSALIX.Components.PDF4NET.Graphics.Common;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.PDFFile.PDFFunctions;
using System.Text;
namespace GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObjects
{
	/// <summary>
	/// Summary description for PDFImportedObjectMinBitDepth.
	/// </summary>
	internal class PDFImportedObjectMinBitDepth:PDFImportedObject
	{
		#region Private members
		/// <summary>
		/// -1 means the key is unset and is left out of the dictionary. Any other value, 0
		/// included, is written.
		/// </summary>
		int v = -1;
		int m = -1;
		#endregion

		#region Constructor
		public PDFImportedObjectMinBitDepth():base()
		{ }
		#endregion

		#region Public methods

		public int V
		{
			set 
			{
				v = value;
			}
			get 
			{
				return v;
			}
		}
		
		public int M
		{
			set 
			{
				m = value;
			}
			get 
			{
				return m;
			}
		}

		internal override void saveObject(System.IO.Stream stream,  ref int b)
		{
			// Writes nothing on a second call for the same stream.
			if ( isObjectSaved && lastSaveObjectStream == stream )
				return;

			base.saveObject(stream, ref b);
			StringBuilder buffer = new StringBuilder();

			buffer.AppendFormat("{0} 0 obj\n<<\n/Type /MinBitDepth\n", objectID);
			
			// the required bit depth
			if(v != -1)
				buffer.AppendFormat("/V {0}\n", v);
			//the bit depth that shold be used instead of V
			if(m != -1)
				buffer.AppendFormat("/M {0}\n", m);
			
			buffer.Append(">>\nendobj\n");
			// write to stream creator
			writeStringToStream(stream, buffer.ToString());
		}
		#endregion Public methods

		#region Internal methods
		/// <summary>
		/// Saves the PDFImportedObjectMinBitDepth object to a specified stream.
		/// </summary>
		/// <param name="doc">PDFDocument to which the object belongs.</param>
		/// <param name="pdfStream">Stream where the PDFImportedObjectMinBitDepth object will be written.</param>
		protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc,System.IO.Stream pdfStream)
		{
			//check if the object was saved before
			if (IsSaved(doc.getSaveSessionID())) 
				return;
			base.SaveObject(doc,pdfStream);
			StringBuilder buffer = new StringBuilder();

			buffer.AppendFormat("{0} 0 obj\n<<\n/Type /MinBitDepth\n", objectID);
			
			// the required bit depth
			if(v != -1)
				buffer.AppendFormat("/V {0}\n", v);
			//the bit depth that shold be used instead of V
			if(m != -1)
				buffer.AppendFormat("/M {0}\n", m);
			
			buffer.Append(">>\nendobj\n");
			// write to stream creator
			long pos = pdfStream.Position;
			WriteObjectToStream(pdfStream, buffer);
			long length = pdfStream.Position;
			doc.setObjectLength(objectID, length - pos);
		}
		#endregion Internal methods
	}
}
