/*
 * Keeps ColorDevice entries in an append-only list and serves as its own enumerator, so every
 * GetEnumerator call resets and hands back the same shared cursor.
 */
using System;
using System.Collections;

using PdfColorSpaces;

namespace PdfGraphicStates
{
	internal class ColorSpaces : IEnumerable, IEnumerator
	{
		private int index;
		ArrayList list;

		internal ColorSpaces ()
		{
			index = -1;
			list = new ArrayList ();
		}

		public int Count
		{
			get
			{
				return list.Count;
			}
		}

		public ColorDevice this [int index1]
		{
			get
			{
				if (index1 < 0 || index1 >= list.Count)
					throw new ArgumentOutOfRangeException ("index", index1, "The index is out of range.");
				
				return (ColorDevice)list[index1];
			}
		}
		
		public object Current
		{
			get
			{
				// Valid only after MoveNext has returned true; before that, or past the end, the
				// list indexer throws.
				return list[index];
			}
		}

		public bool MoveNext ()
		{
			index++;
			return (index < list.Count);
		}

		public void Reset ()
		{
			index = -1;
		}

		public IEnumerator GetEnumerator ()
		{
			Reset ();
			return this;
		}

		internal void Add (ColorDevice colorSpace)
		{
			list.Add (colorSpace);
		}
	}
}
