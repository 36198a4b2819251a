using System;
using System.IO;
using System.Drawing;
using System.Text;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace GARSALIX.Components.PDF4NET.Graphics.Barcode.Symbologies
{
	/// <summary>
	/// Paper metadata object describing a barcode symbol.
	/// </summary>
	internal class PDFBarcode_PDF417:PDFImportedObject
	{
		#region Fields
        // Metadata fields as defined in ISO 15930-4.
		private string caption = "";
		/// <summary>
		/// Minus one marks a numeric field as unset, but the value is still written as is whenever
		/// it is emitted.
		/// </summary>
		private int ecc = -1;
		private float width = -1;
		private float height = -1;
		private float resolution = -1;
		private string symbology = "";
		private int xSymWidth = -1;
		private int xSymHeight = -1;
		private int nPixCol = -1;
		private int nCodeWordCol = -1;
		private int nCodeWordRow = -1;
		#endregion

		#region Constructors
		public PDFBarcode_PDF417()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// The caption of the barcode.
		/// </summary>
		public string Caption
		{
			get{return caption;}
			set{caption = value;}
		}

		/// <summary>
		/// The level of error correction demanded.
		/// This value can be from 1 to 8.
		/// </summary>
		public int ECC
		{
			get{return ecc;}
			set{ecc = value;}
		} 

		/// <summary>
		/// The width of the bounding box, in default user space,
		/// associated with this metadata object.
		/// </summary>
		public float BoundingBoxWidth
		{
			get{return width;}
			set{width = value;}
		} 

		/// <summary>
		/// The height of the bounding box, in default user space,
		/// associated with this metadata object.
		/// </summary>
		public float BoundingBoxHeight
		{
			get{return height;}
			set{height = value;}
		} 

		/// <summary>
		/// The resolution of the barcode.
		/// </summary>
		public float Resolution
		{
			get{return resolution;}
			set{resolution = value;}
		}

		/// <summary>
		/// The barcode symbology name.
		/// </summary>
		public string Symbology
		{
			get{return symbology;}
			set{symbology = value;}
		}

		/// <summary>
		/// The width, in module widths, of a single pdf417 symbol.
		/// When the barcode consists of multiple pdf417 symbols,
		/// this is the width of the first pdf417 symbol.
		/// </summary>
		public int NumModulesSymbolWidth
		{
			get{return xSymWidth;}
			set{xSymWidth = value;}
		} 

		/// <summary>
		/// The height, in module widths, of a single pdf417 symbol.
		/// When the barcode consists of multiple pdf417 symbols,
		/// this is the height of the first pdf417 symbol.
		/// </summary>
		public int NumModulesSymbolHeight
		{
			get{return xSymHeight;}
			set{xSymHeight = value;}
		} 

		/// <summary>
		/// Number of pixel columns.
		/// </summary>
		public int NumPixelColumns
		{
			get{return nPixCol;}
			set{nPixCol = value;}
		}

		/// <summary>
		/// Num columns in PDF417 code word matrix. This value can be from 1 to 30.
		/// </summary>
		public int NumColCodeWords
		{
			get{return nCodeWordCol;}
			set{nCodeWordCol = value;}
		} 

		/// <summary>
		/// Num rows in PDF417 code word matrix. This value can be from 3 to 90.
		/// </summary>
		public int NumRowCodeWords
		{
			get{return nCodeWordRow;}
			set{nCodeWordRow = value;}
		} 
		#endregion

		#region Methods
		internal override void WriteObjectToStream(Stream objectOut, ref int linePosition)
		{
			// A second save into the same stream would write this object twice, so it returns
			// early.
			if(isObjectSaved && lastSaveObjectStream == objectOut)
				return;

			base.WriteObjectToStream (objectOut, ref linePosition);

			StringBuilder objRep = new StringBuilder();
			// The resolution written is always 300, whatever the Resolution property holds.
			objRep.AppendFormat("{0} 0 obj\n<<\n/Type /PaperMetaData\n/Version 1\n/Resolution 300\n", objectID);
            
            // Symbology.
			if(symbology != "")
				objRep.AppendFormat("/Symbology {0}\n", symbology);
            
            // Caption.
			if(!EncryptorDecryptor.IsNullOrEmpty(caption))
			{
				// The caption is encrypted under this object's number and generation 0, so it must
				// be written after objectID is known.
				string capt = EncryptorDecryptor.EncryptStringToPDF(document.SecurityManager, (int)objectID, 0, 
					Encoding.ASCII.GetBytes(caption));
				objRep.AppendFormat("/Caption {0}\n", capt);
			}

            // Width and Hegiht.
			objRep.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/Width {0:0.#####}\n", width);
			objRep.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/Height {0:0.#####}\n", height);

            // XSymWidth.
			objRep.AppendFormat("/XSymWidth {0}\n", xSymWidth);

            // Extended properties (ISO 15930-4 chapter 5.3.2.2.2).
            if (symbology == "/PDF417")
            {
                // These keys are written only when the symbology string is exactly "/PDF417",
                // including the leading slash.
                objRep.AppendFormat("/XSymHeight {0}\n", xSymHeight);
                objRep.AppendFormat("/nCodeWordCol {0}\n", nCodeWordCol);
                objRep.AppendFormat("/nCodeWordRow {0}\n", nCodeWordRow);
                objRep.AppendFormat("/ECC {0}\n", ecc);
            }

			objRep.Append(">>\nendobj\n");

			writeStringToStream(objectOut, objRep.ToString());
		}

        protected internal override void SaveObject(PDFDocument doc, System.IO.Stream pdfStream)
        {
            if (IsSaved(doc.SaveSessionID)) return;
        }
		#endregion
	}
}
