/*
 * Shows a document's file attachments as rows in a details-mode ListView, with each row's Tag
 * holding its PDFFileAttachment. Setting Document unhooks the old document, clears the rows and
 * registers with the new document. LoadAttachments adds missing rows and subscribes to the
 * collection's CollectionChanged, whose handler adds, removes, refreshes or clears rows as the
 * collection changes. Cell text comes from each column's Tag key, so columns need their Tags
 * before attachments load. Selection changes are raised again as SelectedFileAttachmentChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// A list view control for displaying the files attached to a document.
	/// </summary>
	[ToolboxBitmap(typeof(PDFFileAttachmentsView), "PDFFileAttachmentsView.bmp")]
	public class PDFFileAttachmentsView : ListView
	{
		PDFDocument document;

		/// <summary>
		/// Occurs when the attachment for a file changes
		/// </summary>
		[Category("PDF")]
		[DefaultValue(null)]
		[Description("The event that is fired when the select file attachment changes")]
		public event EventHandler SelectedFileAttachmentChanged;

		/// <summary>
		/// Constructs a new PDFFileAttachmentsView instance.
		/// </summary>
		public PDFFileAttachmentsView()
		{
			this.InitializeComponent();

            // Details view with full-row selection makes each attachment a single selectable row
            // with one cell per column.
            View = View.Details;
            FullRowSelect = true;
		}

        /// <summary>
        /// Gets or sets the <see cref="PDFDocument">document</see> for which the attachments are displayed.
        /// </summary>
        [Category("PDF")]
        [DefaultValue(null)]
        [Description("The document for which the annotations are displayed")]
        public PDFDocument Document
		{
			get { return document; }
			set
			{
				// Assigning the same document does nothing, so its rows are not reloaded.
				if (document != value)
				{
                    if (document != null)
                    {
                        // The view leaves the old document's view list and drops its handler
                        // before the rows are cleared and the new document loads.
                        document.FileAttachmentViews.Remove(this);
                        document.FileAttachments.CollectionChanged -= attachments_CollectionChanged;
                    }

					Items.Clear();
                    document = value;
					
					if (document != null)
					{
                        document.FileAttachmentViews.Add(this);
                        // The collection handler is subscribed inside LoadAttachments, not here.
                        LoadAttachments(document.FileAttachments);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the selected attachment.
		/// </summary>
		[Browsable(false)]
		public PDFFileAttachment SelectedFileAttachment
		{
			get
			{
				// When several rows are selected, the first selected row gives the attachment.
				if (SelectedItems.Count > 0)
				{
					return SelectedItems[0].Tag as PDFFileAttachment;
				}

				return null;
			}
			
			set
			{
				// Matches by reference. A value not in the list, including null, leaves the
				// selection as it is. Earlier selections are kept, because the index is added
				// rather than replacing them.
				int index = -1;

                for (int i = 0; i < Items.Count; ++i)
                {
                    if (Items[i].Tag == value)
                    {
                        index = i;
                        break;
                    }
                }

				if (index != -1)
				{
					SelectedIndices.Add(index);
				}
			}
		}

		internal void LoadAttachments(PDFFileAttachmentCollection attachments)
		{
            attachments.CollectionChanged += attachments_CollectionChanged;

            for (int i = 0; i < attachments.Count; ++i)
			{
				ListViewItem item = null;
				
				// Rows already tagged with this attachment are reused, so calling this again adds
				// only the attachments not yet shown.
				for (int j = 0; j < this.Items.Count; ++j)
				{
                    if (Items[j].Tag == attachments[i])
                    {
                        item = Items[j];
                        break;
                    }
				}

				if (item == null)
				{
                    // Column 0 is the item text and columns 1 onward are subitems, so each row
                    // gets one cell for every column that exists at this moment.
                    string text = GetColumnText(0, attachments[i]);
					item = new ListViewItem(text);
					item.Tag = attachments[i];

					for (int j = 1; j < this.Columns.Count; ++j)
					{
                        text = GetColumnText(j, attachments[i]);
						item.SubItems.Add(text);
					}

					this.Items.Add(item);
				}
			}
		}

		string GetColumnText(int columnIndex, PDFFileAttachment attachment)
		{
			// Keys are compared in lowercase, so "FileName" and "filename" both match. A column
			// without a Tag, or with an unknown key, shows empty text. For example, Tag
			// "CreationDate" shows the attachment's CreationDate as text, which is
			// DateTime.MinValue when the date is unset.
			if (Columns[columnIndex].Tag != null)
			{
                string columnKey = Columns[columnIndex].Tag.ToString();

				if (columnKey.ToLower() == "filename")
				{
				    return attachment.FileName;
				}
				else if (columnKey.ToLower() == "creationdate")
				{
                    DateTime creationDate = attachment.CreationDate;
                    return creationDate.ToString();
				}
				else if (columnKey.ToLower() == "moddate")
				{
                    return attachment.ModDate.ToString();
				}
				else if (columnKey.ToLower() == "description")
				{
				    return attachment.Description;
				}
				else if (columnKey.ToLower() == "size")
				{
				    // Size decodes the full attachment data to count its bytes.
				    return attachment.Size.ToString();
				}
			}
			
			return "";
		}

        void attachments_CollectionChanged(object sender, PDFCollectionChangedEventArgs<PDFFileAttachment> e)
        {
            // Add and Insert both append the row at the end, so an inserted attachment does not
            // appear at its position in the collection.
            if (e.ChangeType == ChangeType.Add || e.ChangeType == ChangeType.Insert)
            {
                ListViewItem item = null;

                for (int j = 0; j < Items.Count; ++j)
                {
                    if (Items[j].Tag == e.NewItem)
                    {
                        item = Items[j];
                        break;
                    }
                }

                if (item == null)
                {
                    string text = GetColumnText(0, e.NewItem);
                    item = new ListViewItem(text);
                    item.Tag = e.NewItem;

                    for (int i = 1; i < Columns.Count; ++i)
                    {
                        text = GetColumnText(i, e.NewItem);
                        item.SubItems.Add(text);
                    }

                    Items.Add(item);
                }
            }

            if (e.ChangeType == ChangeType.Remove)
            {
                for (int j = 0; j < Items.Count; ++j)
                {
                    if (Items[j].Tag == e.OldItem)
                    {
                        // Only the first row tagged with the removed attachment is deleted.
                        Items.RemoveAt(j);
                        break;
                    }
                }
            }

            // Replace refreshes the row of the old item from the new item and re-tags the row;
            // ItemUpdate refreshes the row from the old item itself.
            if (e.ChangeType == ChangeType.Replace || e.ChangeType == ChangeType.ItemUpdate)
            {
                ListViewItem item = null;
                PDFFileAttachment shown = e.ChangeType == ChangeType.Replace ? e.NewItem : e.OldItem;

                for (int j = 0; j < Items.Count; ++j)
                {
                    if (Items[j].Tag == e.OldItem)
                    {
                        item = Items[j];
                        break;
                    }
                }
                
                if (item != null)
                {
                    item.Text = GetColumnText(0, shown);
                    item.Tag = shown;

                    for (int j = 1; j < Columns.Count; ++j)
                    {
                        string text = GetColumnText(j, shown);
                        // Writes into the existing subitems that were built when the row was
                        // added, one per column.
                        item.SubItems[j].Text = text;
                    }
                }
            }

            if (e.ChangeType == ChangeType.Clear)
            {
                Items.Clear();
            }
        }

		/// <summary>
		/// Raises the SelectedIndexChanged event.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// Raised before the base event with empty EventArgs. Handlers read
			// SelectedFileAttachment to get the attachment.
			if (SelectedFileAttachmentChanged != null)
			{
				SelectedFileAttachmentChanged(this, new EventArgs());
			}

			base.OnSelectedIndexChanged (e);
		}

        /// <summary>
        /// Unlike setting Document to null, this keeps the document reference and the entry in its
        /// FileAttachmentViews. It only unsubscribes the handler and clears the rows.
        /// </summary>
        internal void DetachDocument()
        {
            if (document != null)
            {
                document.FileAttachments.CollectionChanged -= attachments_CollectionChanged;
            }

            Items.Clear();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
            }

			base.Dispose(disposing);
        }

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.IContainer components;
		
	}
}
