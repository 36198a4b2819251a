/*
 * Serializes a PDF Encoding dictionary as object text, with optional /BaseEncoding and
 * /Differences keys, and skips writing when this object was already saved to the same stream.
 */
using System;
using System.Text;
using System.IO;

using GARSALIX.Components.PDF4NET.PDFFile;

namespace FontEncoding
{
	internal class ImportedEncoding : PDFImportedObject
	{
		private String baseEncoding;
		private String differences;
		public ImportedEncoding()
		{
			baseEncoding = "";
			differences = "";
		}
		public String BaseEncoding 
		{
			get 
			{
				return baseEncoding;
			}
			set 
			{
				baseEncoding = value;
			}
		}
		public String Differences 
		{
			get 
			{
				return differences;
			}
			set 
			{
				differences = value;
			}
		}
		internal override void @break(Stream stream, ref int position) 
		{
			if (isObjectSaved && lastSaveObjectStream == stream) 
			{
				return;
			}
			base.@break(stream, ref position);
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("{0} 0 obj\n<<\n/Type /Encoding\n",objectID);
			// An empty string leaves the key out; any other value is copied verbatim, so it must
			// already be PDF syntax.
			if (baseEncoding != "")
			{
				builder.AppendFormat("/BaseEncoding {0}\n",baseEncoding);
			}
			if (differences != "")
			{
				builder.AppendFormat("/Differences {0}\n",differences);
			}
			builder.Append(">>\nendobj\n");
			writeStringToStream(stream,builder.ToString());
		}
	}
}
