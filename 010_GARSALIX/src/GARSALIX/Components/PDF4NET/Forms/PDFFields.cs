using System;
using System.Collections;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Fonts;


namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Represents the collection of form fields in a document or on a page.
	/// </summary>
	public sealed class PDFFields : PDFObject, IEnumerator, IEnumerable
	{
		private ArrayList m_subFields;
		private PDFDocument m_pdf;
		private PDFPage m_page;
		private int m_pos;
		private ArrayList m_items = null;


		internal PDFFields( PDFDocument document )
		{
			m_pos = -1;
			m_subFields = new ArrayList();
			m_pdf = document;
		}
		internal PDFFields( PDFDocument document, PDFPage page )
			: this( document )
		{
			m_page = page;
		}

		internal PDFDocument Document
		{
			get { return m_pdf; }
			set { m_pdf = value; }
		}
		internal PDFPage Page
		{
			get { return m_page; }
			set { m_page = value; }
		}
		internal System.Collections.ArrayList SubFields
		{
			get { return m_subFields; }
		}


		/// <summary>
		/// Gets the number of fields in the document or on a page.
		/// </summary>
		public int Count
		{
			get
			{
				// The item list is built lazily on first use and rebuilt whenever it is empty, so
				// an empty collection asks for the fields again on each access.
				if ( m_items == null || m_items.Count == 0 )
				{
					if ( m_pdf != null )
					{
						// With a document, FillFields receives m_page, which is null for the
						// document-level collection.
						m_items = m_pdf.FillFields( m_page );
					}
					else
					{
						m_items = m_page.CreateFields();
					}
				}
				return m_items.Count;
			}
		}

		/// <summary>
		/// Gets a field at the specified index in the document or on a page.
		/// </summary>
		/// <param name="index">The index of the field.</param>
		/// <value>The field at the specified index.</value>
		public PDFField this[ int index ]
		{
			get
			{
				if ( m_items == null || m_items.Count == 0 )
				{
					if ( m_pdf != null )
					{
						m_items = m_pdf.FillFields( m_page );
					}
					else
					{
						m_items = m_page.CreateFields();
					}
				} 

				if ( index < 0 || index >= m_items.Count )
				{
					throw new ArgumentOutOfRangeException( "index", (object)index, "The index is out of range." );
				}

				PDFField f = (PDFField)m_items[ index ];
				// A field can be shared by several pages, so it is rebound to this collection's
				// page and its first widget on that page is made active before it is handed out.
				if ( f.Page != m_page )
				{
					f.Page = m_page;
					f.ActivateFirstWidget();
				}
				return f;
			}
		}
		/// <summary>
		/// Gets a field with the specified name from the document or from a page.
		/// </summary>
		/// <param name="name">The field name.</param>
		public PDFField this[ string name ]
		{
			get 
			{
				PDFField f = null;
				if ( m_pdf != null )
				{
					f = m_pdf.GetField( name );
				}
				else
				{
					f = m_page.GetField( name );
				}

				if ( f != null )
				{
					// Page lookup goes through the whole document, so a field with no widget on
					// this page must be turned back into a miss.
					if ( m_page != null )
					{
						if ( f.Page != m_page )
						{
							PDFPage oldPage = f.Page;
							f.Page = m_page;
							f.ActivateFirstWidget();						
							// An index of -1 means the field has no widget on this page; its old
							// page is restored so the lookup leaves the field as it found it.
							if ( f.ActiveWidgetIndex == -1 )
							{
								// We have a field that does not have a widget on this page.
								f.Page = oldPage;
								f = null;
							}
						}
					}
					else
					{
						// For the document-level collection, the field is unbound from any page so
						// that its first widget overall becomes active.
						if ( f.Page != null )
						{
							f.Page = null;
							f.ActivateFirstWidget();						
						}
					}
				}
				return f; 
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
			if ( m_items == null || m_items.Count == 0 )
			{
				if ( m_pdf != null )
				{
					m_items = m_pdf.FillFields( m_page );
				}
				else
				{
					m_items = m_page.CreateFields();
				}
			}

			// MoveNext resets after passing the end, so the same object can be enumerated again,
			// but two enumerations can't run at once because GetEnumerator returns this.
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
			if ( m_items != null )
			{
				// The cached list is dropped so that the next access rebuilds it from the document
				// or page.
				m_items.Clear();
				m_items = null;
			}
			m_pos = -1;
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			Reset();
			return this;
		}

		internal void ClearFieldList()
		{
			m_subFields.Clear();
			if ( m_items != null )
			{
				m_items.Clear();
			}
		}

		/// <summary>
		/// This merges newField into fieldsList by name. If the name is not there, newField is
		/// added under parentField. If it is, newField's widgets move into the existing field and
		/// its child fields are merged into it recursively.
		/// </summary>
		internal static void UnifyField( ArrayList fieldsList, PDFField parentField, PDFField newField )
		{
			PDFField field = null;
			for ( int i = 0; i < fieldsList.Count; i++ )
			{
				if ( fieldsList[i] is PDFField )
				{
					PDFField current = (PDFField) fieldsList[ i ];
					if ( current.Name == newField.Name )
					{
						field = current;
						break;
					}
				}
			}
			
			if ( field == null )
			{
				newField.Parent = parentField;
				fieldsList.Add( newField );
			}
			else
			{
				if ( field is PDFRadioButtonListField && newField is PDFRadioButtonListField )
				{
					PDFRadioButtonListField radios1 = (PDFRadioButtonListField) field;
					PDFRadioButtonListField radios2 = (PDFRadioButtonListField) newField;
					for ( int i = 0; i < radios2.Items.Count; i++ )
					{
						// Each radio item is inserted at index 0, so the merged items come first
						// and in reverse order. For example, existing [a] plus new [b, c] gives
						// [c, b, a].
						radios1.Items.Insert( 0, radios2.Items[ i ] );
					}
					// newField's item list is emptied after the items move.
					radios2.Items.Clear();
				}
				else
				{
					for ( int i = 0; i < newField.SubFields.Count; i++ )
					{
						if ( newField.SubFields[ i ] is PDFWidgetAnnotation )
						{
							PDFWidgetAnnotation w = (PDFWidgetAnnotation) newField.SubFields[ i ];
							field.SubFields.Add( w );
							w.Parent = field;
						}
						else
						{
							PDFField f = (PDFField) newField.SubFields[ i ];
							UnifyField( field.SubFields, field, f );
						}
					}
				}
			}
		}


		internal void InternalInsert( PDFField field, bool overring )
		{
			// The cache is invalidated first, so a later Count or indexer sees the new field.
			if ( m_items != null )
			{
				m_items.Clear();
				m_items = null;
			}

			if ( m_page == null )
			{
				throw new PDFException( "A new field can be added only to the Fields collection of a page. Use page.Fields.Add(field) to add a field to a page." );
			}

			for ( int i = 0; i < field.SubFields.Count; i++ )
			{
				PDFWidgetAnnotation w = (PDFWidgetAnnotation) field.SubFields[ i ];
				w.Page = m_page;

				PDF4NET.PDFFile.PDFImportedPage page = m_page as PDF4NET.PDFFile.PDFImportedPage;
				// An imported page supplies its page number only to widgets that don't have one
				// yet. The overring flag turns this off.
				if ( page != null &&  w.PageNumber == 0 && !overring )
				{
					w.PageNumber = page.PageNumber;
				}
			}

			// A priority of -1 means not set. The field takes the page's current priority, and the
			// page's priority then moves on by 100, so later fields sort after it.
			if ( field.Priority == -1 )
			{
				field.Priority = m_page.Priority;
				m_page.Priority = m_page.Priority + 100;
			}
			else
			{
				if ( field.Priority > m_page.Priority )
				{
					m_page.Priority = field.Priority;
				}
			}

			field.Document = m_page.Document;

			// The field is merged at its root, from ToParent, into the document tree, or into the
			// page tree when the page has no document.
			PDFField parent = field.ToParent();
			if ( m_page.Document != null )
			{
				UnifyField( m_page.Document.Fields.SubFields, null, parent );
			}
			else
			{
				UnifyField( m_page.Fields.SubFields, null, parent );
			}

		}

		/// <summary>
		/// Adds the specified field to the document or to a page.
		/// </summary>
		public void Add( PDFField field )
		{
			InternalInsert( field, false );
		}
		/// <summary>
		/// Removes a field from the document or from a page.
		/// </summary>
		public void Remove( string fieldName )
		{
			Remove( fieldName, FieldRemoveOptions.RemoveAllWidgets );
		}
		/// <summary>
		/// Removes a field from the document or from a page.
		/// </summary>
		public void Remove( string fieldName, FieldRemoveOptions removeOptions )
		{
			PDFField field = this[ fieldName ];
			if ( field != null )
			{
				if ( m_page != null && removeOptions == FieldRemoveOptions.RemoveOnlyWidgetsFromThisPage )
				{
					// This removes only the widget made active by the name lookup, which is the
					// first widget on this page.
					field.SubFields.RemoveAt( field.ActiveWidgetIndex );
				}
				else
				{
					// The loop goes backward so that RemoveAt doesn't shift the indexes still to
					// be visited.
					for ( int i = field.SubFields.Count - 1; i >= 0; i-- )
					{
						PDFWidgetAnnotation w = field.SubFields[ i ] as PDFWidgetAnnotation;
						if ( w != null )
						{
							if ( m_page == null || w.Page == m_page )
							{
								field.SubFields.RemoveAt( i );
							}
						}
					}
				}
				
				field.Page = null;
				field.ActivateFirstWidget();

				// A field left with no widgets, or a radio list, is cut loose from its ancestors up
				// to the first one that still has other child fields; a fully emptied chain drops
				// its root from the top-level list.
				if ( field.ActiveWidgetIndex == -1 || field is PDFRadioButtonListField )
				{
					bool foundSubFields = false;
					while ( field.Parent != null )
					{	// Remove the reference to each emptied parent, because they tell the code that the field has no kids.
						field.Parent.SubFields.Remove( field );
						PDFField temp = field;
						field = field.Parent;
						temp.Parent = null;
						if ( field.ChildFieldCount > 0 )
						{
							foundSubFields = true;
							break;
						}
					}

					ArrayList fields;
					if ( m_pdf == null )
					{
						fields = m_subFields;
					}
					else
					{
						fields = m_pdf.Fields.SubFields;
					}
					if ( !foundSubFields )
					{
						fields.Remove( field );
					}
					return;
				}
				
				// The field survives with widgets elsewhere, so it is rebound to this page, or to
				// no page when it has no widget here.
				field.Page = m_page;
				field.ActivateFirstWidget();

				if ( field.ActiveWidgetIndex == -1 )
				{	// The field was not on the same page as the page of this collection.
					field.Page = null;
					field.ActivateFirstWidget();
				}
			}
			else
			{
				if ( fieldName == null )
				{
					fieldName = "";
				}
				throw new ArgumentException( "The field \"" + fieldName + "\" does not exist.", "fieldName" );
			}
		}

		/// <summary>
		/// Rename the field from the document or from the page.
		/// </summary>
		/// <param name="oldName">The old name of the field.</param>
		/// <param name="newName">The new name of the field.</param>
		/// <param name="renameOptions">Specifies a value indicating which of the field's widget shoud be renamed.</param>
		public void RenameField( string oldName, string newName, FieldRenameOptions renameOptions )
		{
			PDFField field = this[ oldName ];
			if ( field == null )
			{
				if ( oldName == null )
				{
					oldName = "";
				}
				throw new ArgumentException( "The field \"" + oldName + "\" does not exist.", "oldName" );
			}

			if ( string.IsNullOrEmpty( newName ) )
			{
				throw new ArgumentException( "Parameter newName can not be null or empty.", "newName" );
			}

			// A field with one widget is renamed in place. Otherwise the options choose between
			// splitting off the active widget and moving every widget.
			if ( field.TotalWidgetCount == 1 )
			{
				UnifyFieldName( field, newName );
			}
			else
			{
				if ( renameOptions == FieldRenameOptions.RenameOnlyThisWidget )
				{
					SplitField( field, newName );
				}
				else
				{
					SplitAndUnifyFields( field, newName );
				}
			}
		}
		/// <summary>
		/// Child fields are moved into a new unnamed holder that takes the field's place under the
		/// old parent, so they keep their position while the renamed field is reattached under its
		/// new name.
		/// </summary>
		private void UnifyFieldName( PDFField field, string newName )
		{ // change the name of the field and move it in its new position
			PDFField lowestParent = null;
			ArrayList parentCollection = null;
			if ( field.ChildFieldCount > 0 )
			{
				lowestParent = new PDFField( field.Document );
				for ( int i = field.SubFields.Count - 1; i >= 0; i-- )
				{
					PDFField f = field.SubFields[ i ] as PDFField;
					if ( f != null )
					{
						lowestParent.SubFields.Add( f );
						f.Parent = lowestParent;
						field.SubFields.RemoveAt( i );
					}
				}
				if ( field.Parent != null )
				{
					parentCollection = field.Parent.SubFields;
				}
				else if ( m_pdf != null )
				{
					parentCollection = m_pdf.Fields.SubFields;
				}
				else
				{
					parentCollection = m_page.Fields.SubFields;
				}
			}

			PDFField temp = field;
			bool foundSubFields = false;
			while ( temp.Parent != null )
			{	// Remove the reference to all parents.
				temp.Parent.SubFields.Remove( temp );
				PDFField dead = temp;
				temp = temp.Parent;
				dead.Parent = null;
				dead = null;
				// Unlinking stops at the first ancestor that still has other child fields; only a
				// fully emptied chain drops its root from the top-level list.
				if ( temp.ChildFieldCount > 0 )
				{
					foundSubFields = true;
					break;
				}
			}

			if ( !foundSubFields )
			{
				ArrayList fields = null;
				if ( m_pdf == null )
				{
					fields = m_subFields;
				}
				else
				{
					fields = m_pdf.Fields.SubFields;
				}
				fields.Remove( temp );
				fields = null;
			}

			if ( lowestParent != null )
			{
				parentCollection.Add( lowestParent );
			}

			field.Name = newName;
			PDFField newParent = field.ToParent();
			if ( m_pdf != null )
			{
				UnifyField( m_pdf.Fields.SubFields, null, newParent );
			}
			else
			{
				UnifyField( m_page.Fields.SubFields, null, newParent );
			}
		}

		private void SplitField( PDFField field, string newName )
		{ // change the name of the current widget
			// The active widget moves into the new field from field.Session. That field is renamed
			// and merged, and the old field then activates another widget or unbinds from the
			// page.
			PDFField newParent = field.Session;
			PDFWidgetAnnotation w = (PDFWidgetAnnotation) field.SubFields[ field.ActiveWidgetIndex ];
			newParent.SubFields.Add( w );
			w.Parent = newParent;

			field.SubFields.Remove( w );

			newParent.Name = newName;
			PDFField check = newParent.ToParent();
			if ( m_pdf != null )
			{
				UnifyField( m_pdf.Fields.SubFields, null, check );
			}
			else
			{
				UnifyField( m_page.Fields.SubFields, null, check );
			}

			field.ActivateFirstWidget();
			if ( field.ActiveWidgetIndex == -1 )
			{
				field.Page = null;
				field.ActivateFirstWidget();
			}
		}
		private void SplitAndUnifyFields( PDFField field, string newName )
		{ // change all the widgets of the field one by one until they are all moved
			field.ActivateFirstWidget();

			// Every widget but one is split off first. The last one is split too if the field
			// still has widgets on other pages, since WidgetCount seems to count only this page.
			// Otherwise the field itself is renamed.
			while ( field.WidgetCount > 1 )
			{
				SplitField( field, newName );
			}

			if ( field.TotalWidgetCount != field.WidgetCount )
			{
				SplitField( field, newName );
			}
			else
			{
				UnifyFieldName( field, newName );
			}
		}
	}
}
