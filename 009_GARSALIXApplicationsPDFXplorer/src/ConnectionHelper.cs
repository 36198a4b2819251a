/*
 * A list of ConnectionContext nodes backed by a PdfArray. Each change runs on the base list first
 * and is followed by a same-index call on the array with the node's dictionary. While
 * DisableOutline holds an object, each inserted or replacing node gets it as its own
 * DisableOutline.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ConnectionHelper : System.Collections.ObjectModel.Collection<ConnectionContext>, PcitureDesigner
	{
		private PdfArray nextUrl;
		private PdfObject activePropStore;

		public ConnectionHelper()
		{
			nextUrl = new PdfArray();
		}

		internal ConnectionHelper(PdfArray keywordsID, ClientSerializer windowAvailable)
		{
			nextUrl = keywordsID;

			// Parsing goes through base.InsertItem, which bypasses this class's override, so no
			// array call is made for items the array already holds and parsed nodes keep their own
			// lockCollection entries.
			for (int index = 0; index < keywordsID.JoinTextFile; index += 1)
			{
				ConnectionContext context = new ConnectionContext(keywordsID[index] as PdfDictionary, windowAvailable);
				base.InsertItem(index, context);
			}
		}

		internal PdfObject DisableAddin
		{
			get { return nextUrl; }
		}

		internal PdfObject DisableOutline
		{
			get { return activePropStore; }
			set { activePropStore = value; }
		}

		public PdfObject UncheckDevice
		{
			get { return nextUrl; }
		}

		protected override void InsertItem(int index, ConnectionContext newItem)
		{
			base.InsertItem(index, newItem);

			// Setting DisableOutline later does not reach nodes already in the list;
			// TextFileService.ToggleBitmap loops over them itself.
			if (activePropStore != null)
			{
				newItem.DisableOutline = activePropStore;
			}

			nextUrl.TestCondition(index, newItem.JoinStub);
		}

		protected override void SetItem(int index, ConnectionContext newItem)
		{
			base.SetItem(index, newItem);

			if (activePropStore != null)
			{
				newItem.DisableOutline = activePropStore;
			}

			nextUrl[index] = newItem.JoinStub;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			nextUrl.DisposeDockingPane(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			nextUrl.SearchNode();
		}
	}
}
