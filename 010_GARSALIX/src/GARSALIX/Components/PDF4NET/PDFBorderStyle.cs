using System;
using System.IO;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// This class represents the Border style dictionary in PDF.
	/// </summary>
	internal class PDFBorderStyle : PDFImportedObject
	{
		float width=-1f;
		string border="";
		string dash="";

		/// <summary>
		/// Gets or sets the width of the border in points.
		/// </summary>
		/// <value>A float value.</value>
		public float Width
		{
			get
			{
				return width;
			}
			set
			{
				width=value;
			}
		}

		/// <summary>
		/// Gets or sets the border style name.
		/// </summary>
		/// <value>A string value</value>
		public string Border
		{
			get
			{
				return border;
			}
			set
			{
				border=value;
			}
		}

		/// <summary>
		/// Gets or sets the Dash array defining a pattern of dashes and gaps that 
		/// shall be used in drawing a dashed border.
		/// </summary>
		/// <value>A string which describes a pattern of dashes and gaps
		/// according to PDF content stream standards.</value>
		public string Dash
		{
			get
			{
				return dash;
			}
			set
			{
				dash=value;
			}
		}

		internal override void pdf4net_symbol00003(Stream _FileSelect,ref int b)
		{
			// If the object has already been written to this same stream, it is skipped, so it
			// appears only once in the output.
			if (isObjectSaved && lastSaveObjectStream==_FileSelect)
			{
				return;
			}			
			base.pdf4net_symbol00003(_FileSelect,ref b);

			StringBuilder sl=new StringBuilder();

			sl.AppendFormat("{0} 0 obj\n<</Type /Border\n",objectID);

			// A width of -1 marks the width as unset, so the /W key is omitted and the viewer
			// falls back to its default width.
			if (width!=-1f)
				sl.AppendFormat(CultureInfo.InvariantCulture,"/W {0:0.000}\n",width);			
			// An empty style name or dash string means the key is left out of the dictionary, so
			// only values that were set are written.
			if (border!="")
				sl.AppendFormat("/S {0}\n",border);
			if (dash != "")
				sl.AppendFormat("/D {0}\n",dash );

			sl.Append(">>\nendobj\n");	
			
			writeStringToStream(_FileSelect,sl.ToString());
		}
		/// <summary>
		/// This method is called when this object and all its attached objects should be saved into a PDF stream
		/// using the <see cref="PDFDocument.Save(string)"/> method.
		/// This method shall not be called by the programmer directly.
		/// </summary>
		/// <param name="doc">The instance of <see cref="PDFDocument"/> which 
		/// indicates the source document for saving objects to the destination.</param>
		/// <param name="pdfStream">The destination document.</param>
		protected override internal void SaveObject(PDFDocument doc,Stream pdfStream)
		{
			if (IsSaved(doc.pdf4net_symbol00001())) 
			return;

			base.SaveObject (doc,pdfStream);
			StringBuilder sl=new StringBuilder();

			sl.AppendFormat("{0} 0 obj\n<</Type /Border\n",objectID);


			if (width!=-1f)
				sl.AppendFormat(CultureInfo.InvariantCulture,"/W {0:0.####}\n",width);			
			if (border!="")
				sl.AppendFormat("/S {0}\n",border);
			if (dash != "")
				sl.AppendFormat("/D {0}\n",dash );

			sl.Append(">>\nendobj\n");			


			// The byte length of the written object is measured from the stream positions and
			// passed to the document together with the object ID.
			long pdfStreamPosition1=pdfStream.Position;

			WriteObjectToStream(pdfStream,sl);

			long pdfStreamPosition2=pdfStream.Position;

			doc.pdf4net_symbol00001(objectID,pdfStreamPosition2-pdfStreamPosition1);			
		}
	}
}
