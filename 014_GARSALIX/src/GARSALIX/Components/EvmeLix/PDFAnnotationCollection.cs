using System;
using GARSALIX.Components.EvmeLix.Annotations;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// The annotations of a page. Each change is reported through CollectionChanged unless
	/// notifications are held back (SuppressNotifications(true)) while the page loads.
	/// </summary>
	public class PDFAnnotationCollection : PDFCollection<PDFAnnotation, PDFPage>
	{
		private bool suppressNotifications;

		public event EventHandler<PDFCollectionChangedEventArgs<PDFAnnotation>> CollectionChanged;

		internal PDFAnnotationCollection(PDFPage page) : base(page)
		{
		}

		internal void SuppressNotifications(bool suppress)
		{
			this.suppressNotifications = suppress;
		}

		/// <summary>
		/// Moves the annotation by offset places (negative towards the start).
		/// </summary>
		public void MoveItem(PDFAnnotation annotation, int offset)
		{
			int index = this.IndexOf(annotation);
			if (index < 0 || offset == 0)
			{
				return;
			}
			base.RemoveItem(index);
			base.InsertItem(index + offset, annotation);
			this.Notify(ChangeType.Move, annotation, annotation, index + offset);
		}

		protected override void InsertItem(int index, PDFAnnotation newItem)
		{
			base.InsertItem(index, newItem);
			newItem.page = this.parent;
			newItem.PropertyChanged += this.OnItemPropertyChanged;
			// The page's /Annots array holds the annotation's object (it is made when the page has
			// none); an annotation loaded from it is already there.
			PDFEngine.PDFObjects.PDFDictionary pageDictionary = this.parent.GetPageDictionary();
			PDFEngine.PDFObjects.PDFArray annots = pageDictionary["/Annots"] as PDFEngine.PDFObjects.PDFArray;
			if (annots == null)
			{
				annots = new PDFEngine.PDFObjects.PDFArray();
				pageDictionary["/Annots"] = annots;
			}
			if (annots.IndexOf(newItem.GetAnnotationCosObject()) == -1)
			{
				annots.Insert(Math.Min(index, annots.Length), newItem.GetAnnotationCosObject());
			}
			this.Notify(ChangeType.Insert, default(PDFAnnotation), newItem, index);
		}

		protected override void SetItem(int index, PDFAnnotation newItem)
		{
			PDFAnnotation oldItem = this.Items[index];
			base.SetItem(index, newItem);
			newItem.page = this.parent;
			oldItem.PropertyChanged -= this.OnItemPropertyChanged;
			newItem.PropertyChanged += this.OnItemPropertyChanged;
			this.Notify(ChangeType.Replace, oldItem, newItem, index);
		}

		protected override void RemoveItem(int index)
		{
			PDFAnnotation oldItem = this.Items[index];
			oldItem.PropertyChanged -= this.OnItemPropertyChanged;
			base.RemoveItem(index);
			PDFEngine.PDFObjects.PDFArray annots = this.parent.GetPageDictionary()["/Annots"] as PDFEngine.PDFObjects.PDFArray;
			if (annots != null)
			{
				annots.Remove(oldItem.GetAnnotationCosObject());
			}
			this.Notify(ChangeType.Remove, oldItem, null, index);
		}

		protected override void ClearItems()
		{
			foreach (PDFAnnotation item in this.Items)
			{
				item.PropertyChanged -= this.OnItemPropertyChanged;
			}
			base.ClearItems();
			this.Notify(ChangeType.Clear, null, null, 0);
		}

		/// <summary>
		/// A property change of a held annotation is reported as an ItemUpdate naming the property,
		/// so the page views redraw an annotation whose appearance changed.
		/// </summary>
		private void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (!this.suppressNotifications && this.CollectionChanged != null)
			{
				this.CollectionChanged(this, new PDFCollectionChangedEventArgs<PDFAnnotation>(ChangeType.ItemUpdate, (PDFAnnotation)sender, null, e.PropertyName, this.IndexOf((PDFAnnotation)sender)));
			}
		}

		private void Notify(ChangeType type, PDFAnnotation oldItem, PDFAnnotation newItem, int position)
		{
			if (!this.suppressNotifications && this.CollectionChanged != null)
			{
				this.CollectionChanged(this, new PDFCollectionChangedEventArgs<PDFAnnotation>(type, oldItem, newItem, position));
			}
		}
	}
}
