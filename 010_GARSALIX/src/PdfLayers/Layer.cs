/*
 * Writes an optional-content group once as a PDF /OCG dictionary holding its name. The name is
 * encoded as UTF-16BE with a byte-order mark when it contains Unicode characters and as
 * Windows-1252 otherwise, then hex-written through the document's security manager.
 */
using System;
using System.IO;
using System.Text;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using PdfRenditions;

namespace PdfLayers
{
	internal class Layer : PDFObject
	{
		PDFLayer canvasLayer;
		string uniqueID;
		protected string groupName;
		protected bool isVisible = true;

		internal Layer (PDFLayer layer)
		{
			canvasLayer = layer;
			uniqueID = "OC_" + GetUniqueID ();
		}

		internal string UniqueID
		{
			get { return uniqueID; }
		}

		public bool Visible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}

		public string Name
		{
			get { return groupName; }
			set { groupName = value; }
		}

		internal override void Draw (Stream stream, ref int newObjectID)
		{
			if (isObjectSaved)
				return ;

			base.Draw (stream, ref newObjectID);
			StringBuilder strBuilder = new StringBuilder ();
			Encoding encodingW1252 = Encoding.GetEncoding (1252);

			byte[] textBytes;

			// Example: a name using only Windows-1252 characters gives one byte per character;
			// otherwise FE FF is followed by two bytes per character.
			if (StringFunctions.ContainsUnicodeChar (groupName))
				textBytes = Encoding.BigEndianUnicode.GetBytes ("\xFEFF" + groupName);
			else
				textBytes = encodingW1252.GetBytes (groupName);

			strBuilder.AppendFormat ("{0} 0 obj\n<<\n/Type /OCG\n", objectID);
			// The layer's canvas must be a PDFBasicCanvas with a page and document, or this cast
			// and lookup fail.
			strBuilder.AppendFormat ("/Name {0}\n", StringFunctions.ConvertBytesToHexString (((PDFBasicCanvas)canvasLayer.Canvas).Page.Document.SecurityManager, (int)objectID, 0, textBytes));
			strBuilder.Append (">>\nendobj\n");

			writeStringToStream (stream, strBuilder.ToString ());
		}
	}
}
