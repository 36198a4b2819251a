/*
 * Writes a PDF function object: a dictionary of function keys, optionally followed by a stream
 * section of bytes. save first saves every sub-function in Functions, then builds the dictionary,
 * whose /Functions array refers to those sub-functions by ObjectID, so nested functions recurse
 * through the same save. WriteReferences walks the sub-functions in the same way. Strings equal to
 * "" and numbers equal to -1 mean unset, except FunctionType and Domain, which are always written.
 */
using System;
 
using System.IO;
 
using System.Collections;
 
using System.Text;
 
using GARSALIX.Components.PDF4NET;
 
using GARSALIX.Components.PDF4NET.PDFFile;

	/// <summary>
	/// Function
	/// </summary>
	internal class PdfFunction : PDFImportedObject
	{
		/*
		<<
		/FunctionType int
		/Domain string
		/Range string

		/Size array
		/BitsPerSample int
		/Order int
		/Encode string
		/Decode string
		/N float
		/C0 string
		/C1 string

		/Functions array
		/Bounds string
		/Filter string
		/Length int
		>>
		stream
		streamcontent
		endstream
		endobj
		*/
		private byte[] functionStream = null;
		private string filter = "";
		private int functiontype = -1;
		private string domain = "";
		private string range = "";

		private string size = "";
		private int bitspersample = -1;
		private int order = -1;
		private string encode = "";
		private string decode = "";
		private float n = -1;
		private string c0 = "";
		private string c1 = "";

		private ArrayList functions = null;
		private string bounds = "";

		public PdfFunction()
		{
		}



	#region Properties

		/// <summary>
		/// Raw bytes of the stream section. Null means the object has no stream section, and then
		/// no /Length is written.
		/// </summary>
		public byte[] Stream
		{
			get
			{
				return this.functionStream;
			}
			set
			{
				this.functionStream = value;

			}
		}


		public string Filter
		{
			get
			{
				return this.filter;
			}
			set
			{
				this.filter = value;
			}
		}


		public int FunctionType
		{
			get
			{
				return this.functiontype;
			}
			set
			{
				this.functiontype = value;
			}
		}

		public string Domain
		{
			get
			{
				return this.domain;
			}
			set
			{
				this.domain = value;
			}
		}

		public string Range
		{
			get
			{
				return this.range;
			}
			set
			{
				this.range = value;
			}
		}

		public string Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		public int BitsPerSample
		{
			get
			{
				return this.bitspersample;
			}
			set
			{
				this.bitspersample = value;
			}
		}


		public int Order
		{
			get
			{
				return this.order;
			}
			set
			{
				this.order = value;
			}
		}

		public string Encode
		{
			get
			{
				return this.encode;
			}
			set
			{
				this.encode = value;
			}
		}

		public string Decode
		{
			get
			{
				return this.decode;
			}
			set
			{
				this.decode = value;
			}
		}

		public string C0
		{
			get
			{
				return this.c0;
			}
			set
			{
				this.c0 = value;
			}
		}



		public string C1
		{
			get
			{
				return this.c1;
			}
			set
			{
				this.c1 = value;
			}
		}

		public float N
		{
			get
			{
				return this.n;
			}
			set
			{
				this.n = value;
			}
		}

		public ArrayList Functions
		{
			get
			{
				return this.functions;
			}

			set
			{
				this.functions = value;
			}
		}

		public string Bounds
		{
			get
			{
				return this.bounds;
			}
			set
			{
				this.bounds = value;
			}
		}

	#endregion



		internal override void save(Stream stream, ref int objectCount)
		{
			#region Skip if saved
			if (isObjectSaved == true && lastSaveObjectStream == stream)
				return;
			#endregion


			#region Functions
			if (this.functions != null)
				for (int i = 0; i < this.functions.Count; i++)
				{
					// Every element must be a PdfFunction, because the cast throws
					// InvalidCastException on anything else. Each sub-function takes this object's
					// Document before it saves.
					PdfFunction f = (PdfFunction)this.functions[i];
					f.Document = this.document;
					f.save(stream, ref objectCount);
				}
			#endregion



			base.save(stream, ref objectCount);
 
			StringBuilder objectFields = new StringBuilder();

            // FunctionType and Domain are written with no unset check, so a function left at its
            // defaults writes '/FunctionType -1' and an empty Domain value.
            objectFields.AppendFormat("{0} 0 obj\n<<\n/FunctionType {1}\n/Domain {2}\n", objectID, this.functiontype, this.domain);

            if (this.range != "")
                objectFields.AppendFormat("/Range {0}\n", this.range);

            if (this.size != "")
                objectFields.AppendFormat("/Size {0}\n", this.size);

            if (this.bitspersample != -1)
                objectFields.AppendFormat("/BitsPerSample {0}\n", this.bitspersample);

            if (this.order != -1)
                objectFields.AppendFormat("/Order {0}\n", this.order);

            if (this.encode != "")
                objectFields.AppendFormat("/Encode {0}\n", this.encode);

            if (this.decode != "")
                objectFields.AppendFormat("/Decode {0}\n", this.decode);

            if (this.n != -1)
                objectFields.AppendFormat("/N {0}\n", this.n);

            if (this.c0 != "")
                objectFields.AppendFormat("/C0 {0}\n", this.c0);

            if (this.c1 != "")
                objectFields.AppendFormat("/C1 {0}\n", this.c1);

            // A non-null empty list writes '/Functions []'. References use each sub-function's
            // ObjectID after the saves above; with sub-functions numbered 7 and 8 the line reads
            // '/Functions [7 0 R 8 0 R ]'.
            if (this.functions != null)
            {
                objectFields.Append("/Functions [");

                for (int i = 0; i < this.functions.Count; i++)
                {
                    PdfFunction f = (PdfFunction)this.functions[i];
                    objectFields.AppendFormat("{0} 0 R ", f.ObjectID);
                }
                objectFields.Append("]\n");
            }

            if (this.bounds != "")
                objectFields.AppendFormat("/Bounds {0}\n", this.bounds);

            #region Stream Specific
            if (this.filter != "")
                objectFields.AppendFormat("/Filter {0}\n", this.filter);

            if (this.functionStream != null)
                objectFields.AppendFormat("/Length {0}\n", this.functionStream.Length);
            #endregion
			objectFields.Append(">>\n");

            // The dictionary text is written first. The stream bytes then go to the output
            // directly and not through the string builder, so binary data is never turned into a
            // string.
            this.writeStringToStream(stream, objectFields.ToString());
            if (this.functionStream != null)
            {
                // The bytes are encrypted with the document's SecurityManager, this object's
                // number and generation 0, and placed between the stream and endstream keywords.
                // Without Stream, the object ends right after the dictionary.
                writeStringToStream(stream, "stream\n");
                // modify the content before write it
                byte[] handledData = ObjectEncryptor.Encrypt(document.SecurityManager, objectID, 0, functionStream);
                stream.Write(handledData, 0, handledData.Length);
                writeStringToStream(stream, "\nendstream\n");
            }
            writeStringToStream(stream, "endobj\n");
		}


		internal override void WriteReferences(Stream stream)
		{
			// Follows the same traversal as save: each sub-function first, then the base.
			if (this.functions != null && this.Functions.Count > 0)
				for (int i = 0; i < this.functions.Count; i++)
				{
					PdfFunction f = (PdfFunction)this.functions[i];
					f.WriteReferences(stream);
				}

			base.WriteReferences(stream);
		}

    }
