using System;
using System.Collections;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Fonts;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Represents the collection of items of a radio button list.
	/// </summary>
	public class PDFRadioButtonItemCollection : PDFObject, IEnumerator, IEnumerable
	{
		private PDFRadioButtonListField m_radioButtonListField;
		private int m_pos;
		private ArrayList m_items;

		internal PDFRadioButtonItemCollection( PDFRadioButtonListField  radioButtonListField )
		{
			m_pos = -1;
			m_items = new ArrayList();
			m_radioButtonListField = radioButtonListField;
		}

		
		/// <summary>
		/// Gets the number of radio button items in the radio button list.
		/// </summary>
		public int Count
		{
			get { return m_items.Count; }
		}

		/// <summary>
		/// Gets a radio button item at the specified index in the radio button list.
		/// </summary>
		/// <param name="index">The index of the radio button item.</param>
		/// <value>The radio button item at the specified index.</value>
		public PDFRadioButtonItem this[ int index ]
		{
			get
			{
				if ( index < 0 || index >= m_items.Count )
				{
					throw new ArgumentOutOfRangeException( "index", (object)index, "The index is out of range." );
				}

				return (PDFRadioButtonItem) m_items[ index ];
			}
		}

		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		public object Current
		{
			get { return m_items[ m_pos ]; }
		}
		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns><c>true</c> if the enumerator was successfully advanced to the next element; <c>false</c> if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext()
		{
			m_pos++;
			if ( m_pos >= m_items.Count )
			{
				Reset();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		public void Reset()
		{
			m_pos = -1;
		}
		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

	
		/// <summary>
		/// Adds a new radio button item to this collection.
		/// </summary>
		public void Add( PDFRadioButtonItem item )
		{
			Insert( m_items.Count, item );
		}
		/// <summary>
		/// Inserts a new radio button item to this collection, at the specified index.
		/// </summary>
		public void Insert( int index, PDFRadioButtonItem item )
		{
			if ( item == null )
			{
				throw new ArgumentNullException( "item", "The radio button item can not be null." );
			}

			m_items.Insert( index, item );
			// The index is used in both lists, so m_items and SubFields must stay in the same
			// order. A SubFields list that already holds other, non-item entries would get out of
			// step.
			if ( m_radioButtonListField.SubFields.IndexOf( item ) == -1 )
			{
				m_radioButtonListField.SubFields.Insert( index, item );
			}
			item.Parent = m_radioButtonListField;
			// A checked item becomes the selection. An unchecked item inserted at or before the
			// selected index moves that index up by one, so it still points at the same item.
			if ( item.Checked )
			{
				m_radioButtonListField.SelectedItem = item;
			}
			else
			{
				if ( index <= m_radioButtonListField.SelectedIndex )
				{
					m_radioButtonListField.SelectedIndex = m_radioButtonListField.SelectedIndex + 1;
				}
			}
		}
		/// <summary>
		/// Determines the index of a specified radio button item in the collection.
		/// </summary>
		public int IndexOf( PDFRadioButtonItem item )
		{
			return m_items.IndexOf( item );
		}
		/// <summary>
		/// Removes the radio button item from the collection.
		/// </summary>
		public void Remove( PDFRadioButtonItem item )
		{
			m_items.Remove( item );
			m_radioButtonListField.SubFields.Remove( item );
		}
		/// <summary>
		/// Removes the radio button item from the collection, at the specifed index.
		/// </summary>
		public void RemoveAt( int index )
		{
			// The same index is removed from both lists, which relies on their order being the
			// same.
			m_items.RemoveAt( index );
			m_radioButtonListField.SubFields.RemoveAt( index );
		}
		/// <summary>
		/// Removes all the items from the collection.
		/// </summary>
		public void Clear()
		{
			m_items.Clear();
			m_radioButtonListField.SubFields.Clear();
		}
	}
}
