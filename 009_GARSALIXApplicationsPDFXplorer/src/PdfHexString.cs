/*
 * Wraps a byte array as a PdfObject. ToString renders each byte between fixed delimiters. WriteTo
 * first passes the bytes through the stream's ToggleBitmap.SearchLine, keyed by the position
 * argument, then writes each resulting byte as two characters from a lookup string, framed by an
 * opening byte and a closing byte.
 */
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PdfHexString : PdfObject
	{
		private byte[] lastHandler;

		public PdfHexString()
		{
			dataMap = (SymbolEditor)QueueHelper.SearchFile(1871126);
		}

		public PdfHexString(byte[] keywordsID)
		:this()
		{
			lastHandler = keywordsID;
		}

		public byte[] EditPage
		{
			get
			{
				return lastHandler;
			}
			set
			{
				lastHandler = value;
			}
		}

		public override string ToString()
		{
			StringBuilder htmlStringBuilder = new StringBuilder();
			if (lastHandler != null)
				for (int i = QueueHelper.SearchFile(1871078); i < lastHandler.Length; i += QueueHelper.SearchFile(1871082))
					htmlStringBuilder.AppendFormat(LineManager.ExtractControl(408143), lastHandler[i]);
			return LineManager.ExtractControl(24597) + htmlStringBuilder.ToString() + LineManager.ExtractControl(24600);
		}

		internal override void WriteTo(MethodStream keywordsID, long windowAvailable)
		{
			string OCR = LineManager.ExtractControl(497553);
			int k = QueueHelper.SearchFile(1871086);
			byte[] data = keywordsID.ToggleBitmap.SearchLine(lastHandler, (int)windowAvailable, QueueHelper.SearchFile(1871090));
			keywordsID.LoadOutline.WriteByte((byte)QueueHelper.SearchFile(1871094));
			if (data != null)
				for (int i = QueueHelper.SearchFile(1871098); i < data.Length; i += QueueHelper.SearchFile(1871114))
				{
					// Each byte is split into two indices into the lookup string, one from its
					// shifted and masked bits and one from its masked bits, so the output holds
					// two characters per byte.
					k = data[i] >> QueueHelper.SearchFile(1871102) & QueueHelper.SearchFile(1871106);
					keywordsID.LoadOutline.WriteByte((byte)OCR[k]);
					k = data[i] & QueueHelper.SearchFile(1871110);
					keywordsID.LoadOutline.WriteByte((byte)OCR[k]);
				}
			keywordsID.LoadOutline.WriteByte((byte)QueueHelper.SearchFile(1871118));
		}

		protected internal override bool IsEqualTo(PdfObject keywordsID)
		{
			// The result is a fixed QueueHelper value and does not depend on the argument.
			return QueueHelper.SearchFile(1871122) != 0;
		}
			
		internal override PdfObject DeepCopy()
		{
			// The copy is built on the same array reference that this object holds.
			return new PdfHexString(lastHandler);
		}
	}
}
