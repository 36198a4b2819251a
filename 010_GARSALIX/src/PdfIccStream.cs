/*
 * Writes an ICC profile stream object: a dictionary with /N, /Alternate, /Range, /Filter and
 * /Length, followed by the profile bytes. An Alternate whose Type is /DeviceGray, /DeviceRGB or
 * /DeviceCMYK is written inline as that name. Any other Alternate is a separate object, which
 * save, WriteReferences and countObjects handle as a child, so the three-name test must stay the
 * same in all four places it appears.
 */
using System;
 
using System.IO;
 
 
using System.Text;
 
using GARSALIX.Components.PDF4NET;
 
using GARSALIX.Components.PDF4NET.PDFFile;

	/// <summary>
	/// ICC profile stream
	/// </summary>

	internal class PdfIccStream : PDFImportedObject
	{
		/// <summary>
		/// Holds the profile bytes. Inside save, the parameter named stream is the output and
		/// this.stream is this field.
		/// </summary>
		private byte[] stream = null;
		private string filter = "";
		private int n = -1;
		private ColorSpaceAndParameter alternate = null;
		private string range = "";
 

		public PdfIccStream()
		{
		}


	#region Properties

		public byte[] Stream
		{
			get
			{
				return stream;
			}
			set
			{
				stream = value;
			}
		}


		public string Filter
		{
			get
			{
				return filter;
			}
			set
			{
				filter = value;
			}
		}

		public int N
		{
			get
			{
				return n;
			}
			set
			{
				n = value;
			}
		}


		public ColorSpaceAndParameter Alternate
		{
			get
			{
				return alternate;
			}
			set
			{
				alternate = value;
			}
		}

		public string Range
		{
			get
			{
				return range;
			}
			set
			{
				range = value;
			}
		}

	#endregion


		internal override void save(Stream stream, ref int objectCount)
		{
			#region Skip if saved
			if (isObjectSaved == true && lastSaveObjectStream == stream)
				return;
			#endregion 
			if (this.alternate != null && alternate.Type != "/DeviceGray" && alternate.Type != "/DeviceRGB" && alternate.Type != "/DeviceCMYK")
			{
				alternate.Document = this.document;
				alternate.save(stream, ref objectCount);
			}

			 

			#region Create Stream object
			base.save(stream, ref objectCount);
 
			StringBuilder objectFields = new StringBuilder();

			// /N is written even when it is still -1.
			objectFields.AppendFormat("{0} 0 obj\n<<\n/N {1}\n", objectID, this.n);
			if (this.alternate != null)
			{
				if (this.alternate.Type == "/DeviceGray" || alternate.Type == "/DeviceRGB" || alternate.Type == "/DeviceCMYK")
					objectFields.AppendFormat("/Alternate {0}\n", this.alternate.Type);
				else
					objectFields.AppendFormat("/Alternate {0} 0 R\n", this.alternate.ObjectID);
			}
			 
			if (this.range != "")
				objectFields.AppendFormat("/Range {0}\n", this.range);

			if (this.filter != "")
				objectFields.AppendFormat("/Filter {0}\n", this.filter);

			if (this.stream != null)
				objectFields.AppendFormat("/Length {0}\n", this.stream.Length);
             

			// The stream and endstream keywords are written even when Stream is null, which gives
			// an empty stream section and no /Length entry.
			objectFields.Append(">>\nstream\n");
			writeStringToStream(stream, objectFields.ToString());
			// The bytes are encrypted with the document's SecurityManager, this object's number
			// and generation 0, then written straight to the output.
			if (this.stream != null)
			{
				// modify the content before write it
				byte[] handledData = ObjectEncryptor.Encrypt(document.SecurityManager, objectID, 0, this.stream);
				stream.Write(handledData, 0, handledData.Length);				
			}
			writeStringToStream(stream, "\nendstream\nendobj\n");

    
			#endregion
		}


		internal override void WriteReferences(Stream stream)
		{
			if (this.alternate != null && alternate.Type != "/DeviceGray" && alternate.Type != "/DeviceRGB" && alternate.Type != "/DeviceCMYK")
				alternate.WriteReferences(stream);

			 

			base.WriteReferences(stream);

		}


		#region Object Count

		internal override int countObjects(Guid guid)
		{
			base.countObjects (guid);

			int total = 0;

			// A device-name Alternate is written inline, so it adds nothing. Any other Alternate
			// that is uncounted adds 1 plus its own count.
			if (this.alternate != null)
				if (alternate.Type != "/DeviceGray" && alternate.Type != "/DeviceRGB" && alternate.Type != "/DeviceCMYK")
				{
					if (alternate.isCounted(guid) == false)
					{
						total++;
						total += alternate.countObjects(guid);
					}
				}


			isObjectCounted = true;
			return total;
		}

		#endregion

	}
