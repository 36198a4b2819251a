/*
 * Wraps a PDF form XObject and gives it a ContentWriter that draws into its stream. New forms get
 * /Type and /Subtype, a unique /Name built from a GUID, a 1x1 /BBox, a /ProcSet resource list, a
 * /Src entry and an empty memory stream. Wrapping an existing object renames it as well, puts its
 * /BBox Y values in order or adds a default box. Width and Height are read from /BBox; their
 * setters move the upper corner and pass the new box to the content writer.
 */
using System;
using Annotations.Handles;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;

namespace PdfForms
{
	/// <summary>
	/// Represents a form XObject.
	/// </summary>
	internal class FormXObject : PDFGraphicsContainer
	{		
		#region Local Constructor
		private ContentWriter contentWriter;

		public FormXObject() : 
			base( new PDFCosObject()) 
		{			
			
			Guid f = System.Guid.NewGuid();
			// The GUID in "N" format is 32 hex digits with no hyphens, upper-cased here, so each
			// form gets a different /Name.
			string formId = f.ToString("N").ToUpper();

			GetCosObject().Dictionary.SetNameEntry("/Type", "/XObject");
			GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Form");
			GetCosObject().Dictionary.SetNameEntry("/Name", "/Form_" + formId);
			PDFArray bbox = new PDFArray(new double[] { 0, 0, 1, 1 });
			GetCosObject().Dictionary.SetArray("/BBox", bbox);
			PDFArray array = new PDFArray();
			array.Add(new PDFName("/PDF"));
			array.Add(new PDFName("/Text"));
			array.Add(new PDFName("/ImageB"));
			array.Add(new PDFName("/ImageC"));
			PDFDictionary dictionary = new PDFDictionary();
			dictionary["/ProcSet"] = array;
			GetCosObject().Dictionary["/Resources"] = dictionary;
			// SetSource must run after /Name is written, because Name reads it back; the source
			// becomes "XO:" plus the name.
			SetSource("XO:" + Name);
			contentWriter = new ContentWriter(this);
			contentWriter.SetContentObject( GetCosObject() );
			// Gives the writer an empty memory stream to draw into; the wrapping constructor keeps
			// the object's existing stream.
			contentWriter.GetContentObject().InternalStream = new System.IO.MemoryStream();
		}

		internal FormXObject(PDFCosObject cosObject ) : 
			base( cosObject ) 
		{
			Guid f = System.Guid.NewGuid();
			string formId = f.ToString("N").ToUpper();
			GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Form");
			// An existing /Name is overwritten, so a wrapped form is renamed as well.
			GetCosObject().Dictionary.SetNameEntry("/Name", "/Form_" + formId);
			SetSource("XO:" + Name);
			PDFArray array = GetCosObject().Dictionary.GetEntry("/BBox") as PDFArray;
			if (array != null)
			{
				double num = array.GetDouble(1);
				double num2 = array.GetDouble(3);
				// Only the Y values are put in order: a /BBox of [0 50 100 10] has a height of -40
				// and becomes [0 10 100 50]. X values are left as they are.
				double num3 = num2 - num;
				if (num3 < 0)
				{
					array[1] = new PDFNumber(num2);
					array[3] = new PDFNumber(num);
				}
			}
			else
			{
				// Without a /BBox the form gets the same 1x1 box as a new form, so the Width and
				// Height getters always find an array.
				GetCosObject().Dictionary["/BBox"] = new PDFArray(new double[]{0, 0, 1, 1});
			}

			contentWriter = new ContentWriter(this);
			contentWriter.SetContentObject( GetCosObject() );
		}
		#endregion

		#region Global Properties
		internal void SetSource(string source)
		{
			GetCosObject().Dictionary.SetString("/Src", source);
		}

		internal string Name
		{
			get
			{
				 return GetCosObject().Dictionary.GetText("/Name", "");
			}
		}

		public double Width
		{
			get
			{
				PDFArray bbox = GetCosObject().Dictionary.GetEntry("/BBox") as PDFArray;
				double num = bbox.GetDouble(0);
				double num2 = bbox.GetDouble(2);				
				return (num2 - num);
			}
			set
			{
				// Zero is rejected as well as negative values.
				if (value <= 0.0)
				{
					throw new ArgumentOutOfRangeException("Width", "Width cannt be less than zero.");
				}
				PDFArray bbox = GetCosObject().Dictionary.GetEntry("/BBox") as PDFArray;
				double num = bbox.GetDouble(0);
				// The lower-left X stays fixed and the right edge moves: with /BBox starting at 5,
				// Width 20 sets the right edge to 25.
				bbox[2] = new PDFNumber(num + value);

				// The updated box is passed to the content writer as well.
				contentWriter.SetBoundingBox(bbox.ToDoubleArray());
			}
		}

		public double Height
		{
			get
			{
				PDFArray bbox = GetCosObject().Dictionary.GetEntry("/BBox") as PDFArray;
				double num = bbox.GetDouble(1);
				double num2 = bbox.GetDouble(3);
				return (num2 - num);
			}
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("Height", "Height cannot be less than zero.");
				}
				PDFArray bbox = GetCosObject().Dictionary.GetEntry("/BBox") as PDFArray;
				double num = bbox.GetDouble(1);
				bbox[3] = new PDFNumber(num + value);

				contentWriter.SetBoundingBox(bbox.ToDoubleArray());
			}
		}

		public ContentWriter GetContentWriter()
		{
			return contentWriter;
		}

		/// <summary>
		/// Empties the content stream so that an appearance is drawn again from nothing, as a new
		/// form starts.
		/// </summary>
		internal void Reset()
		{
			// Replaces the stream with an empty one; /BBox and /Resources are kept.
			GetCosObject().InternalStream = new System.IO.MemoryStream();
		}

		#endregion
	}
}
