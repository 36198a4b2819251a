/*
 * Writes a halftone dictionary, with an optional stream section, and saves the functions and
 * halftones it refers to. A halftone can point to a spot function, a transfer function, a Default
 * halftone and one halftone per colorant. Default and colorant halftones are PdfHalftone objects
 * themselves, so save, WriteReferences and countObjects recurse through the same tree in the same
 * order. An integer or float field uses -1 for unset, a string field uses "", and unset fields are
 * left out of the dictionary.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

	/// <summary>
	/// HalfTone
	/// </summary>
	internal class PdfHalftone : PDFImportedObject
	{

		/*
		<<
		/Type/Halftone
        /HalftoneType int        
		/HalftoneName string
		/Frequency float
		/Angle float
		/SpotFunction name/dictionary
		/TransferFunction name/dictionary
		/AccurateScreens string
		/Width int
		/Height int
		/Width2 int
		/Height2 int
		/Xsquare int
		/Ysquare int
		/Default dictionary
		Colorant dictionary
		>>
		*/
 
		private byte[] streamContent = null;

		private int halftoneType = -1;
		private string halftoneName = "";
		/// <summary>
		/// -1 marks Frequency and Angle as unset, so a value of exactly -1 can't be written for
		/// either.
		/// </summary>
		private float frequency = -1;
		private float angle = -1;
		private string spotFunctionName = "";
		private PdfFunction spotFunction = null;
		private string accurateScreens = "";
		private string transferFunctionName = "";
		private PdfFunction transferFunction = null;
		private int width = -1;
		private int height = -1;
		private int width2 = -1;
		private int height2 = -1;
		private int xsquare = -1;
		private int ysquare = -1;
		private PdfHalftone deflt = null;
		/// <summary>
		/// This list starts empty, which is why the loops in save, WriteReferences and countObjects
		/// test only Count. Each element must be a Colorant whose IndirectReference is a
		/// PdfHalftone.
		/// </summary>
		private ArrayList colorants = new ArrayList();





			public PdfHalftone()
		{
			this.streamContent = null;
		}

	#region Properties


		public byte[] Stream
		{
			get
			{
				return this.streamContent;
			}
			set
			{
				this.streamContent = value;
			}
		}


		public int HalftoneType
		{
			get
			{
				return this.halftoneType;
			}
			set
			{
				this.halftoneType = value;
			}
		}


		public string HalftoneName
		{
			get
			{
				return this.halftoneName;
			}
			set
			{
				this.halftoneName = value;
			}
		}


		public float Frequency
		{
			get
			{
				return this.frequency;
			}
			set
			{
				this.frequency = value;
			}
		}


		public float Angle
		{
			get
			{
				return this.angle;
			}
			set
			{
				this.angle = value;
			}
		}


		public string SpotFunctionName
		{
			get
			{
				return this.spotFunctionName;
			}
			set
			{
				this.spotFunctionName = value;
			}
		}


		public PdfFunction SpotFunction
		{
			get
			{
				return this.spotFunction;
			}
			set
			{
				this.spotFunction = value;
			}
		}


		public string AccurateScreens
		{
			get
			{
				return this.accurateScreens;
			}
			set
			{
				this.accurateScreens = value;
			}
		}


		public string TransferFunctionName
		{
			get
			{
				return this.transferFunctionName;
			}
			set
			{
				this.transferFunctionName = value;
			}
		}


		public PdfFunction TransferFunction
		{
			get
			{
				return this.transferFunction;
			}
			set
			{
				this.transferFunction = value;
			}
		}


		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}


		public int Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}


		public int Width2
		{
			get
			{
				return this.width2;
			}
			set
			{
				this.width2 = value;
			}
		}


		public int Height2
		{
			get
			{
				return this.height2;
			}
			set
			{
				this.height2 = value;
			}
		}


		public int Xsquare
		{
			get
			{
				return this.xsquare;
			}
			set
			{
				this.xsquare = value;
			}
		}


		public int Ysquare
		{
			get
			{
				return this.ysquare;
			}
			set
			{
				this.ysquare = value;
			}
		}


		public PdfHalftone Default
		{
			get
			{
				return this.deflt;
			}
			set
			{
				this.deflt = value;
			}
		}


		public ArrayList Colorants
		{
			get
			{
				return this.colorants;
			}
			set
			{
				this.colorants = value;
			}
		}

	#endregion


		/// <summary>
		/// Saves the spot function, the transfer function, the Default halftone and each colorant's
		/// halftone before this dictionary, so they come earlier in the output. Every referenced
		/// object gets this object's Document first.
		/// </summary>
		internal override void save(Stream stream, ref int objectCount)
		{
			#region Skip if saved
			// Returns only on a repeat save to the same stream; a save to another stream writes
			// the whole tree again.
			if (isObjectSaved == true && lastSaveObjectStream == stream)
				return;
			#endregion


			if (this.spotFunction != null)
			{
				this.spotFunction.Document = this.document;
				this.spotFunction.save(stream, ref objectCount);
			}
			
			if (this.TransferFunction != null)
			{
				this.TransferFunction.Document = this.document;
				this.TransferFunction.save(stream, ref objectCount);
			}

			if (this.deflt != null)
			{
				this.deflt.Document = this.document;
				this.deflt.save(stream, ref objectCount);
			}

			if (this.colorants.Count != 0)
				for (int i = 0; i < this.colorants.Count; i++)
				{
					// The colorant's IndirectReference is cast to PdfHalftone, and any other kind
					// of object makes the cast throw.
					PdfHalftone colorant = (PdfHalftone)((Colorant)this.colorants[i]).IndirectReference;
					colorant.Document = this.Document;
					colorant.save(stream, ref objectCount);
				}

			base.save(stream, ref objectCount);


			#region Construct halftone
			StringBuilder halftone = new StringBuilder();

			halftone.AppendFormat("{0} 0 obj\n<<\n/Type /Halftone\n", objectID);
			if (this.halftoneType != -1)
				halftone.AppendFormat("/HalftoneType {0}\n", this.halftoneType);

			if (this.halftoneName != "")
				halftone.AppendFormat("/HalftoneName {0}\n", this.halftoneName);

			// Frequency keeps four decimals and Angle three: a frequency of 60 prints as 60.0000
			// and an angle of 45 as 45.000.
			if (this.frequency != -1)
				halftone.AppendFormat("/Frequency {0:0.0000}\n", this.frequency);

			if (this.angle != -1)
				halftone.AppendFormat("/Angle {0:0.000}\n", this.angle);

			// The name form and the object form of SpotFunction are tested separately, and each is
			// written when set. The same holds for TransferFunction.
			if (this.spotFunctionName != "")
				halftone.AppendFormat("/SpotFunction {0}\n", this.spotFunctionName);

			if (this.spotFunction != null)
				halftone.AppendFormat("/SpotFunction {0} 0 R\n", this.spotFunction.ObjectID);
			 
			if (this.transferFunctionName != "")
				halftone.AppendFormat("/TransferFunction {0}\n", this.transferFunctionName);

			if (this.transferFunction != null)
				halftone.AppendFormat("/TransferFunction {0} 0 R\n", this.transferFunction.ObjectID);

			if (this.accurateScreens != "")
				halftone.AppendFormat("/AccurateScreens {0}\n", this.accurateScreens);

			if (this.width != -1)
				halftone.AppendFormat("/Width {0}\n", this.width);

			if (this.height != -1)
				halftone.AppendFormat("/Height {0}\n", this.height);

			if (this.width2 != -1)
				halftone.AppendFormat("/Width2 {0}\n", this.width2);

			if (this.height2 != -1)
				halftone.AppendFormat("/Height2 {0}\n", this.height2);

			if (this.xsquare != -1)
				halftone.AppendFormat("/Xsquare {0}\n", this.xsquare);

			if (this.ysquare != -1)
				halftone.AppendFormat("/Ysquare {0}\n", this.ysquare);

			// Only the object number is written here. The Default halftone is saved earlier.
			if (this.deflt != null)
				halftone.AppendFormat("/Default {0} 0 R\n", this.deflt.ObjectID);

			if (this.colorants.Count != 0)
				for (int i = 0; i < this.colorants.Count; i++)
				{
					PdfHalftone colorant = (PdfHalftone)((Colorant)this.colorants[i]).IndirectReference;
					// Each colorant becomes a key-value line, with the Colorant's Name as the key
					// and its halftone as an indirect reference. A colorant named N whose halftone
					// has object number 12 writes 'N 12 0 R'.
					halftone.AppendFormat("{0} {1} 0 R\n", ((Colorant)this.colorants[i]).Name, colorant.ObjectID);
				}

			// When Stream is set, its bytes follow the dictionary as the stream section, encrypted
			// with this object number and generation 0 as in PdfFunction and PdfIccStream.
			if (this.streamContent != null)
			{
				// Encryption runs before the dictionary is closed because /Length is the byte
				// count of the encrypted data, not of Stream as set.
				byte[] handledData = ObjectEncryptor.Encrypt(document.SecurityManager, objectID, 0, this.streamContent);
				halftone.AppendFormat("/Length {0}\n>>\nstream\n", handledData.Length);
				writeStringToStream(stream, halftone.ToString());
				// The bytes go straight to the output after the dictionary text, which keeps
				// binary data out of the string builder.
				stream.Write(handledData, 0, handledData.Length);
				writeStringToStream(stream, "\nendstream\nendobj\n");
			}
			else
			{
				// Without Stream, the dictionary closes and the object ends, with no /Length.
				halftone.Append(">>\nendobj\n");
				writeStringToStream(stream, halftone.ToString());
			}
			#endregion

 

		}


		/// <summary>
		/// Visits the spot function, the transfer function, Default and each colorant halftone in
		/// the order save writes them, then calls the base.
		/// </summary>
		internal override void WriteReferences(Stream stream)
		{
			if (this.spotFunction != null)
				this.spotFunction.WriteReferences(stream);


			if (this.transferFunction != null)
				this.transferFunction.WriteReferences(stream);

			if (this.deflt != null)
				this.deflt.WriteReferences(stream);


			if (this.colorants.Count != 0)
				for (int i = 0; i < this.colorants.Count; i++)
				{
					PdfHalftone colorant = (PdfHalftone)((Colorant)this.colorants[i]).IndirectReference;
					colorant.WriteReferences(stream);
				}
			base.WriteReferences(stream);
		}



		#region Object Count
		internal override int countObjects(Guid guid)
		{
			// The base result is dropped, so total covers only the referenced objects and not this
			// halftone.
			base.countObjects (guid);
			int total = 0;


			// Each referenced object not yet counted for this guid adds 1 plus its own
			// countObjects result, and an object already counted adds 0. For example, an uncounted
			// spot function whose count is 0 and an uncounted Default halftone whose count is 2
			// give a total of 4.
			if (this.spotFunction != null)
				if (this.spotFunction.isCounted(guid) == false)
				{
					total++;
					total += spotFunction.countObjects(guid);
				}
			
			if (this.transferFunction != null)
				if (this.transferFunction.isCounted(guid) == false)
				{
					total++;
					total += transferFunction.countObjects(guid);
				}

			if (this.deflt != null)
				if (this.deflt.isCounted(guid) == false)
				{
					total++;
					total += deflt.countObjects(guid);
				}

			if (this.colorants.Count != 0)
				for (int i = 0; i < this.colorants.Count; i++)
				{
					// Colorant halftones recurse too, so a colorant halftone that has its own
					// Default also adds that Default's count.
					PdfHalftone colorant = (PdfHalftone)((Colorant)this.colorants[i]).IndirectReference;

					if (colorant.isCounted(guid) == false)
					{
						total++;
						total += colorant.countObjects(guid);
					}
				}
			isObjectCounted = true;
			return total;
		}
		#endregion

	}
