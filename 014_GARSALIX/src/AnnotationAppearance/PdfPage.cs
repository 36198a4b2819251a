/*
 * Wraps one page's PDF dictionary and an optional metafile, reading geometry and content through
 * PageGeometry. Text extraction passes the page's content bytes and inherited resources to a
 * TextExtractor, which is disposed before its runs are returned. AddAnnotationAppearances walks
 * /Annots and gives each annotation that lacks /AP a generated normal appearance. Dispose empties
 * the wrapped dictionary in place, so callers holding it from GetPageDictionary see it cleared.
 */
namespace AnnotationAppearance
{
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using PdfTextExtraction;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing.Imaging;

	internal class PdfPage : IDisposable
	{
		internal PdfPage(PDFDictionary pageDictionary)
		{
			this.pageDictionary = pageDictionary;
		}

		internal PDFDictionary GetPageDictionary()
		{
			return pageDictionary;
		}

		public double[] GetMediaBox()
		{
			// Uses the crop box from PageGeometry, and falls back to a box from (0,0) to (612,792)
			// when none is found.
			double[] array = PageGeometry.GetCropBox(this.pageDictionary);
			if (array == null)
			{
				double[] defaultBox = new double[4];
				defaultBox[2] = 612.0;
				defaultBox[3] = 792.0;
				array = defaultBox;
			}
			return array;
		}

		public int GetRotation()
		{
			int rotation = PageGeometry.GetRotation(this.pageDictionary);
			// Adds whole turns until the value is non-negative, e.g. -90 becomes 270; values of
			// 360 or more are returned unchanged.
			while (rotation < 0)
			{
				rotation += 360;
			}
			return rotation;
		}

		public Metafile GetMetafile()
		{
			return this.metafile;
		}

		public void SetMetafile(Metafile metafile)
		{
			this.metafile = metafile;
		}

		internal List<TextRun> ExtractTextRuns(Hashtable cache)
		{
			byte[] content = PageGeometry.GetPageContentBytes(this.GetPageDictionary());
			TextExtractor textExtractor = new TextExtractor(content, PageGeometry.GetInheritedResources(this.pageDictionary), new Hashtable());
			List<TextRun> result = textExtractor.ExtractTextRuns();
			textExtractor.Dispose();
			return result;
		}

		internal void AddAnnotationAppearances(Hashtable cache)
		{
			PDFArray pdfarray = this.pageDictionary["/Annots"] as PDFArray;
			if (pdfarray != null)
			{
				for (int i = 0; i < pdfarray.Length; i++)
				{
					PDFDictionary pdfdictionary = null;
					// Entries may be indirect objects, resolved through their Dictionary, or
					// direct dictionaries; anything else is skipped.
					PDFCosObject pdfcosObject = pdfarray[i] as PDFCosObject;
					if (pdfcosObject != null)
					{
						pdfdictionary = pdfcosObject.Dictionary;
					}
					else
					{
						pdfdictionary = (pdfarray[i] as PDFDictionary);
					}
					if (pdfdictionary != null)
					{
						this.EnsureAppearance(pdfdictionary, cache);
					}
				}
			}
		}

		internal void EnsureAppearance(PDFDictionary annotation, Hashtable cache)
		{
			PDFDictionary appearance = annotation.GetDictionary("/AP", null);
			// An existing /AP is left as it is, and if the builder returns null the annotation
			// stays without one.
			if (appearance == null)
			{
				PDFCosObject pdfcosObject = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(annotation, null, cache);
				if (pdfcosObject != null)
				{
					System.Collections.Generic.Dictionary<string, PDFObject> entries = new System.Collections.Generic.Dictionary<string, PDFObject>();
					// The built object becomes the /N (normal appearance) entry of a new /AP
					// dictionary stored on the annotation.
					entries["/N"] = pdfcosObject;
					appearance = new PDFDictionary(entries);
					annotation["/AP"] = appearance;
				}
			}
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				this.pageDictionary.Clear();
				if (this.metafile != null)
				{
					this.metafile.Dispose();
					this.metafile = null;
				}
				this.disposed = false;
			}
		}

		private bool disposed;

		private PDFDictionary pageDictionary;

		private Metafile metafile;
	}
}
