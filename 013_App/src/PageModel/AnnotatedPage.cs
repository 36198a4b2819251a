/*
 * Wraps a PDF page dictionary so callers can read its page boxes, rotation and user unit, attach a
 * graphic content stream and a metafile, and fill in missing annotation appearances. The box
 * readers go through PageTransforms and scale the results by UserUnit. EnsureAnnotationAppearances
 * walks /Annots and hands each dictionary to EnsureAppearance, which passes the caller's cache on
 * to AnnotationAppearance. Dispose clears the wrapped dictionary and releases the metafile, only
 * on its first call.
 */
using System;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using App.Streams;
using App.Pdf.PageMerging;
using PdfAppearance;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PageModel
{
    internal class AnnotatedPage : IDisposable
    {
		private ContentStream contentStream;

		private bool disposed;

		private ContentStreamContainer pageDictionary;

		private Metafile metafile;

		internal AnnotatedPage(PDFDictionary dictionary)
		{
			this.pageDictionary = new ContentStreamContainer(dictionary);
		}

		internal AnnotatedPage(PDFDictionary dictionary, ContentStream graphicContentStream)
		{
			this.pageDictionary = new ContentStreamContainer(dictionary);
			this.contentStream = graphicContentStream;
		}

		internal ContentStream GraphicContentStream
		{
			get
			{
				return this.contentStream;
			}
			set
			{
				this.contentStream = value;
			}
		}
		internal ContentStreamContainer PageDictionary
		{
			get
			{
				return this.pageDictionary;
			}
		}
		/// <summary>
		/// Prefers the crop box and falls back to the media box; returns null when the page has
		/// neither.
		/// </summary>
		internal PageBox VisualBox
		{
			get
			{
				PageBox box = this.CropBoxRect;
				if (box == null)
				{
					box = this.MediaBoxRect;
				}
				return box;
			}
		}
		public PageBox MediaBoxRect
		{
			get
			{
				PageBox box = null;
				// Each coordinate is multiplied by UserUnit, so [0, 0, 612, 792] with a unit of 2
				// becomes [0, 0, 1224, 1584].
				double[] coordinates = PageTransforms.GetPageMediaBox(this.pageDictionary);
				if (coordinates != null)
				{
					double userUnit = this.UserUnit;
					for (int i = 0; i < coordinates.Length; i++)
					{
						coordinates[i] *= userUnit;
					}
					box = new PageBox(coordinates);
				}
				return box;
			}
		}
		public PageBox CropBoxRect
		{
			get
			{
				PageBox box = null;
				double[] coordinates = PageTransforms.GetPageCropBox(this.pageDictionary);
				if (coordinates != null)
				{
					double userUnit = this.UserUnit;
					for (int i = 0; i < coordinates.Length; i++)
					{
						coordinates[i] *= userUnit;
					}
					box = new PageBox(coordinates);
				}
				return box;
			}
		}
		/// <summary>
		/// Unlike CropBoxRect this never returns null: a page without a crop box yields a fixed 0,
		/// 0, 612, 792 rectangle, which is not scaled by UserUnit.
		/// </summary>
		public double[] CropBox
		{
			get
			{
				double[] coordinates = PageTransforms.GetPageCropBox(this.pageDictionary);
				if (coordinates == null)
				{
					coordinates = new double[]
					{
						0.0,
						0.0,
						612.0,
						792.0
					};
				}
				else
				{
					double userUnit = this.UserUnit;
					for (int i = 0; i < coordinates.Length; i++)
					{
						coordinates[i] *= userUnit;
					}
				}
				return coordinates;
			}
		}
		public int Rotate
		{
			get
			{
				// Negative rotations are shifted by whole turns, so -90 becomes 270; values of 360
				// or more are returned as read.
				int rotation = PageTransforms.GetPageRotation(this.pageDictionary);
				while (rotation < 0)
				{
					rotation += 360;
				}
				return rotation;
			}
			set
			{
				// Stores the value exactly as given, with no normalization into the 0 to 359
				// range.
				this.pageDictionary.SetInt("/Rotate", value);
			}
		}
		internal double UserUnit
		{
			get
			{
				// A zero or negative unit falls back to 1.0, so box scaling never collapses
				// coordinates to zero or flips their sign.
				double unit = PageTransforms.GetUserUnit(this.pageDictionary);
				while (unit <= 0.0)
				{
					unit = 1.0;
				}
				return unit;
			}
		}
		public Metafile Metafile
		{
			get
			{
				return this.metafile;
			}
			set
			{
				this.metafile = value;
			}
		}

		internal void EnsureAnnotationAppearances(Hashtable cache)
		{
			PDFArray annots = this.pageDictionary["/Annots"] as PDFArray;
			if (annots != null)
			{
				for (int i = 0; i < annots.Length; i++)
				{
					PDFDictionary annotation = null;
					// Entries that are neither indirect objects nor dictionaries leave annotation
					// null and are skipped.
					if (annots[i] is PDFCosObject)
					{
						annotation = ((PDFCosObject)annots[i]).Dictionary;
					}
					else
					{
						if (annots[i] is PDFDictionary)
						{
							annotation = (PDFDictionary)annots[i];
						}
					}
					if (annotation != null)
					{
						this.EnsureAppearance(annotation, cache);
					}
				}
			}
		}
		internal void EnsureAppearance(PDFDictionary annotation, Hashtable cache)
		{
			// Only annotations with no /AP entry at all are changed; an existing appearance
			// dictionary is kept as it is.
			PDFDictionary appearance = annotation.GetDictionary("/AP", null);
			if (appearance == null)
			{
				PDFCosObject normalAppearance = AnnotationAppearance.BuildAnnotationAppearance(annotation, null, cache);
				// When the builder returns null, the annotation is left without /AP.
				if (normalAppearance != null)
				{
					appearance = new PDFDictionary(new Dictionary<string, PDFObject>
					{
						{
							"/N",
							normalAppearance
						}
					});
					annotation["/AP"] = appearance;
				}
			}
		}
		[Obfuscation(Exclude = true)]
		void IDisposable.Dispose()
		{
			// The flag makes any later Dispose call do nothing.
			if (!this.disposed)
			{
				this.pageDictionary.Clear();
				if (this.metafile != null)
				{
					this.metafile.Dispose();
					this.metafile = null;
				}
				this.disposed = true;
			}
		}
	}
}
