/*
 * Keeps a list of page-tree nodes and is its own enumerator, so every enumeration shares one
 * position field. That field starts at -1 and only goes back to -1 through Reset.
 */
using System.Collections;
namespace pdf4net_symbol00001
{
	internal sealed class PDFPagesNodeCollection : IEnumerator, IEnumerable
	{
		private int position;
		private ArrayList items;
		public PDFPagesNodeCollection()
		{
			position = -1;
			items = new ArrayList();
		}

		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		public object Current
		{
			get
			{
				return items[position];
			}
		}

		public bool MoveNext()
		{
			// Stops at the last item and on an empty list, so Current is read only after MoveNext
			// has returned true.
			if (position >= items.Count - 1 || items.Count == 0)
			{
				return false;
			}
			position++;
			return true;
		}

		public void Reset()
		{
			position = -1;
		}

		public IEnumerator GetEnumerator()
		{
			return this;
		}

		internal void Add(global::pdf4net_symbol000031.PDFPagesNode node)
		{
			items.Add(node);
		}
	}

}
