using System.Collections;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET;
using pdf4net_symbol00006;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// This class represent page's annotation collection.
	/// </summary>
	public sealed class PDFAnnotations : PDFObject, IEnumerator, IEnumerable
	{

		#region  --  Fields --

		private PDFPage page;
		private int currentIndex = -1;
		private System.Collections.ArrayList annotations;
		#endregion

		#region  --  Constructor --

		internal PDFAnnotations(PDFPage page)
		{
			this.annotations = new System.Collections.ArrayList();
			this.page = page;
		}
		
		internal PDFPage PDFPage
		{
			get { return page; }
			set { page = value; }
		}

		internal System.Collections.ArrayList List
		{
            get { return annotations; }
		}

		#endregion

		#region	--	Properties	--

		/// <summary>
		/// Returns annotations count.
		/// </summary>
		public int Count
		{
			get { return annotations.Count; }
		}

		/// <summary>
		/// Returns annotation for specified index.
		/// </summary>
		public PDFAnnotation this[int index]
		{
			get 
			{
				if (index < 0 || index >= annotations.Count)
				{
					throw new System.ArgumentOutOfRangeException("index", index, "The annotation index is out of range.");
				}
				return (PDFAnnotation)annotations[index];
			}
		}

		#endregion

		#region	--	IEnumerator implementation	--

		/// <summary>
		/// Returns current annotation.
		/// </summary>
		public object Current
		{
			// Throws if read before MoveNext or after enumeration ended, because the index is then
			// -1.
			get { return annotations[currentIndex]; }
		}

		/// <summary>
		/// Moves current element to next annotation. If no annotations are left returns false.
		/// </summary>
		public bool MoveNext()
		{
			// Reaching the end resets the position, so a following MoveNext loop starts again from the
			// first annotation.
			currentIndex++;
			if (currentIndex >= annotations.Count)
			{
				this.Reset();
				return false ;
			}
			else
			{
				return true ;
			}
		}

		/// <summary>
		/// Resets enumeration.
		/// </summary>
		public void Reset()
		{
			currentIndex = -1;
		}

		#endregion

		#region	--	IEnumerable implementation	--

		/// <summary>
		/// Returns enumerator.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return annotations.GetEnumerator();
		}

		#endregion

		#region  --  User methods --

		/// <summary>
		/// Adds annotation to collection.
		/// </summary>
		/// <param name="annotation">Annotation to be added.</param>
		public void Add(PDFAnnotation annotation)
		{
			Insert(annotations.Count, annotation);
		}

		/// <summary>
		/// Inserts annotation into collection at specified position.
		/// </summary>
		/// <param name="index">Position in the collection to insert new annotation.</param>
		/// <param name="annotation">Annotation to be inserted.</param>
		public void Insert(int index, PDFAnnotation annotation)
		{
			// The annotation is tied to this collection's page before insertion; index follows
			// ArrayList.Insert rules, 0 to Count.
			annotation.PDFPage = page;
			annotations.Insert(index, annotation);

			// workaround for MovieAnnotation problem
			if (annotation is PDFMovieAnnotation && (annotation as PDFMovieAnnotation).Poster != null)
			{
				PDFImage appearancePoster = (annotation as PDFMovieAnnotation).Poster;
				PDFImageXObject poster = new PDFImageXObject(page.Document, appearancePoster.FileName, appearancePoster.Width, appearancePoster.Height, null, null, null, null);
				poster.FilterID = 0;
				poster.ColorSpaceID = 100;
				poster.Deleted = false;
				page.Document.List.Add(poster);
				appearancePoster.PDFImageXObject = poster;
			}
		}

		/// <summary>
		/// Removes specified annotation from collection.
		/// </summary>
		/// <param name="index">Position of annotation to be removed.</param>
		public void RemoveAt(int index)
		{
			// Removal does not clear the annotation's page, and does not remove a poster XObject
			// already added to the document.
			annotations.RemoveAt(index);
		}

		/// <summary>
		/// Removes specified annotation from collection.
		/// </summary>
		/// <param name="annotation">Annotation to be removed.</param>
		public void Remove(PDFAnnotation annotation)
		{
			annotations.Remove(annotation);
		}

		/// <summary>
		/// Clears all the annotations.
		/// </summary>
		public void Clear()
		{
			annotations.Clear();
		}
		#endregion
	}
}
