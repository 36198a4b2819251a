using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The rich-text view of the stream viewer (DomainService): shows the text of its source as RTF
	/// when it is RTF, as plain text otherwise. The layout switches that the viewer sets are kept and
	/// change nothing here.
	/// </summary>
	public class RichTextView : RichTextBox
	{
		private BookmarkInvoker source;

		public RichTextView()
		{
			ReadOnly = true;
		}

		public BookmarkInvoker PublishResource
		{
			get { return source; }
			set
			{
				source = value;
				string text = value == null ? "" : value.Text;
				if (text.StartsWith(@"{\rtf"))
					Rtf = text;
				else
					Text = text;
			}
		}

		/// <summary>The background colour.</summary>
		public Color RemovePage
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		public Color CopyCommand { get; set; }
		public bool ListPage { get; set; }
		public bool UnregisterSymbol { get; set; }
		public bool SortBitmap { get; set; }
		public bool ReplaceGroup { get; set; }
		public bool RemoveToolbar { get; set; }
	}

	/// <summary>The text held in the viewer's buffer (UTF-16, as the viewer keeps it).</summary>
	public class BookmarkInvoker
	{
		internal BookmarkInvoker(StreamBuffer data)
		{
			Text = data == null ? "" : Encoding.Unicode.GetString(data.DisconnectBitmap());
		}

		public string Text { get; private set; }
	}
}
