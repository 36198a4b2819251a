/*
 * Writes a /Pages node of the PDF page tree. /Kids lists an indirect reference for each page in
 * Pages, and /Count gives the number of those pages. The pdf4net_symbol00003 path ends its lines
 * with \r, while SaveObject uses \n and reports the written size to the document.
 */
using GARSALIX.Components.PDF4NET;
using System;
using System.Globalization;
using System.IO;
using System.Text;
namespace pdf4net_symbol000031
{

	internal sealed class PDFPagesNode : PDFObject
	{
		private global::pdf4net_symbol00001.PDFPagesNodeCollection childNodes;
		private PDFPages pages;
		internal PDFPagesNode(PDFDocument owner)
		{
			pages = new PDFPages(owner);
			childNodes = new global::pdf4net_symbol00001.PDFPagesNodeCollection();
		}

		public PDFPages Pages
		{
			get
			{
				return pages;
			}
		}

		public void AddChildNode(PDFPagesNode node)
		{
			childNodes.Add(node);
		}

		public void InsertPage(int index, PDFPage page)
		{
			pages.pdf4net_symbol00001(index, page);
		}

		/// <summary>
		/// The object number comes from the base's pdf4net_symbol00001(), formatted with the
		/// invariant culture so digits never pick up locale formatting.
		/// </summary>
		internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
		{
			base.pdf4net_symbol00003(stream, ref objectNumber);
			string content;
			string[] parts = new string[6];
			parts[0] = base.pdf4net_symbol00001().ToString(CultureInfo.InvariantCulture);
			parts[1] = " 0 obj\r<<\r/Type /Pages\r/Kids [";
			parts[2] = GetKidsReferences();
			parts[3] = "]\r/Count ";
			parts[4] = this.Pages.Count.ToString(CultureInfo.InvariantCulture);
			parts[5] = "\r>>\rendobj\r";
			content = string.Concat(parts);
			writeStringToStream(stream, content);
		}

		private string GetKidsReferences()
		{
			StringBuilder sb = new StringBuilder(512);
			for (int i = 0; i < this.Pages.Count; i++)
			{
				sb.AppendFormat("{0} 0 R ", ((PDFBaseObject)this.Pages[i]).pdf4net_symbol00001());
				// Adds a line break after the references at indices 10, 20, 30 and so on. Index 0
				// is excluded, so the first line holds 11 references and later lines hold 10 each.
				if (i != 0 && i % 10 == 0)
				{
					sb.Append("\n");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns at once if already saved for the document's current session value. Otherwise it
		/// writes the node and reports its byte size under objectID.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			if (IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}
			base.SaveObject(doc, pdfStream);
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /Pages\n/Kids [{1}]\n/Count {2}\n>>\nendobj\n", objectID, GetKidsReferences(), this.Pages.Count);
			long start = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);
			long end = pdfStream.Position;
			doc.pdf4net_symbol00001(objectID, end - start);
		}
	}

}
