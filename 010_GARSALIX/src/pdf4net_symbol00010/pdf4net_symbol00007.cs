/*
 * Holds the dictionary entries and data bytes of an imported PDF XObject and writes them out as
 * one stream object. Each pass over the object (reference walk, text write, pdf4net_symbol00004,
 * counting, first-page assignment, ID assignment, SaveObject) visits the same dependents: a
 * non-device colour space, each decode-parameter entry, SMask, Mask, resources and group.
 * Dependents are visited before the base call in most passes; counting and first-page assignment
 * call the base first. pdf4net_symbol00003 and SaveObject emit the same dictionary text, and
 * SaveObject also reports the written byte count to the document. ety builds an object-model copy
 * of the same entries instead of text.
 */
using System;
using System.Text;
using System.Collections;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol00010
{
	internal class pdf4net_symbol00007:
		PDFImportedObject
	{
		public pdf4net_symbol00007():
			base()
		{
			// With no data the writers still emit a stream, with /Length 0 and nothing between
			// stream and endstream.
			m_arrFileData=null;
		}

		#region Fields
		/// <summary>
		/// Raw stream bytes. The writers pass a copy reference through the security routine into a
		/// local, so this field itself is never reassigned by a write.
		/// </summary>
		private byte[] m_arrFileData;

		/// <summary>
		/// -1 means the entry is absent; the writers then omit /Width. Height and BitsPerComponent
		/// use the same -1 sentinel.
		/// </summary>
		private int m_nWidth=-1;

		private int m_nHeight=-1;

		/// <summary>
		/// When this object's name (pdf4net_symbol00001()) is /DeviceGray, /DeviceRGB or
		/// /DeviceCMYK it is written inline by name. Otherwise it is a separate object: it is
		/// referenced as "n 0 R" and visited by every pass.
		/// </summary>
		private global::pdf4net_symbol000061.a imageColorSpace=null;

		private string fileObjectType="";

		/// <summary>
		/// For the string fields, "" means absent and the entry is left out. Non-empty text is
		/// copied verbatim into the dictionary.
		/// </summary>
		private string fileSubType="";

		/// <summary>
		/// Holds array text such as "[1 0]". The writers copy it as is, and ety parses it into
		/// floats.
		/// </summary>
		private string fileDecode="";

		/// <summary>
		/// Entries are cast to pdf4net_symbol00001.l, and null entries are allowed. When Filter is
		/// an array, entry i lines up with filter i; otherwise only entry 0 is written.
		/// </summary>
		private System.Collections.ArrayList arrDecodeParms=null;

		private string fileInterpolate="";

		/// <summary>
		/// Whether this text starts with "[" after leading whitespace chooses between the array and
		/// single forms of /DecodeParms, in both the text and the ety output.
		/// </summary>
		private string fileFilter="";
		private int m_nBitsPerComponent =-1;

		/// <summary>
		/// Array text read by MaskWidth and MaskHeight as well as written as /BBox.
		/// </summary>
		private string fileBBox="";

		private string fileMatrix="";

		private string fileImageMask="";

		/// <summary>
		/// Another instance of this class; it is written as its own object and referenced from
		/// /SMask. Mask below is handled the same way.
		/// </summary>
		private pdf4net_symbol00007 fileSMask=null;

		/// <summary>
		/// Literal array text written as the /Mask value, separate from the Mask object reference.
		/// </summary>
		private string fileMaskArray="";

		private pdf4net_symbol00007 fileMask=null;

		/// <summary>
		/// Written as a separate object and referenced from /Resources. Its passes use
		/// pdf4net_symbol00002 where other dependents use pdf4net_symbol00003 and
		/// pdf4net_symbol00004.
		/// </summary>
		private pdf4net_symbol00004.pdf4net_symbol000041 fileResources=null;

		private global::pdf4net_symbol00003.pdf4net_symbol000021 imageGroup=null;
		#endregion

		#region Fileds Accessors
		/// <summary>
		/// Get/Set file data of PDF Image XObject.
		/// </summary>
		public byte[] FileData
		{
			get{return m_arrFileData;}
			set{m_arrFileData=value;}
		}

		/// <summary>
		/// Get/Set width of PDF Image XObject in pixels.
		/// </summary>
		public int Width
		{
			get{return m_nWidth;}
			set{m_nWidth=value;}
		}

		/// <summary>
		/// Get/Set height of PDF Image XObject in pixels.
		/// </summary>
		public int Height
		{
			get{return m_nHeight;}
			set{m_nHeight=value;}
		}

		/// <summary>
		/// Get color space of the PDF Image XObject
		/// </summary>
		public global::pdf4net_symbol000061.a ImageColorSpace
		{
			get{return imageColorSpace;}
			set{imageColorSpace=value;}
		}

		public string ObjectType
		{
			get{return fileObjectType;}
			set{fileObjectType=value;}
		}

		/// <summary>
		/// Get Subtype of file stream.
		/// </summary>
		public string SubType
		{
			get{return fileSubType;}
			set{fileSubType=value;}
		}

		/// <summary>
		/// Get Decode sequence of file stream.
		/// </summary>
		public string Decode
		{
			get{return fileDecode;}
			set{fileDecode=value;}
		}

		/// <summary>
		/// Get Decode parameters of file stream.
		/// </summary>
		public System.Collections.ArrayList DecodeParms
		{
			get{return arrDecodeParms;}
			set{arrDecodeParms = value;}
		}

		/// <summary>
		/// Get Interpolate of file stream.
		/// </summary>
		public string Interpolate
		{
			get{return fileInterpolate;}
			set{fileInterpolate=value;}
		}

		/// <summary>
		/// Get Filter of file stream.
		/// </summary>
		public string Filter
		{
			get{return fileFilter;}
			set{fileFilter=value;}
		}

		/// <summary>
		/// Get the number of bits used to represent each colour component in the image
		/// </summary>
		public int BitsPerComponent
		{
            get { return m_nBitsPerComponent; }
            set { m_nBitsPerComponent = value; }
		}

		/// <summary>
		/// Get BBox of file stream.
		/// </summary>
		public string BBox
		{
			get{return fileBBox;}
			set{fileBBox=value;}
		}

		/// <summary>
		/// Get Matrix of file stream.
		/// </summary>
		public string Matrix
		{
			get{return fileMatrix;}
			set{fileMatrix=value;}
		}

		/// <summary>
		/// Get ImageMask of file stream.
		/// </summary>
		public string ImageMask
		{
			get{return fileImageMask;}
			set{fileImageMask=value;}
		}

		/// <summary>
		/// Get SMask of file stream.
		/// </summary>
		public pdf4net_symbol00007 SMask
		{
			get{return fileSMask;}
			set{fileSMask=value;}
		}

		/// <summary>
		/// Text for an array-valued /Mask, as opposed to the object-valued Mask property.
		/// </summary>
		public string MaskArray
		{
			get{return fileMaskArray;}
			set{fileMaskArray=value;}
		}

		public pdf4net_symbol00007 Mask
		{
			get{return fileMask;}
			set{fileMask=value;}
		}

		public pdf4net_symbol00004.pdf4net_symbol000041 Resources
		{
			get{return fileResources;}
			set{fileResources=value;}
		}

		public global::pdf4net_symbol00003.pdf4net_symbol000021 Group
		{
			get{return imageGroup;}
			set{imageGroup=value;}
		}

		/// <summary>
		/// Takes elements 0 and 2 of the floats ewd returns for the BBox text and returns their
		/// absolute difference. If ewd yields 10, 20, 110, 70, the width is |110 − 10| = 100. It
		/// needs at least three values, or the indexing throws.
		/// </summary>
		public float MaskWidth
		{
			get
			{
				float[] dm = global::pdf4net_symbol000011.pdf4net_symbol00008.ewd(System.Text.Encoding.ASCII.GetBytes(fileBBox));
				return Math.Abs(dm[2] - dm[0]);
			}
		}

		/// <summary>
		/// Uses elements 1 and 3 in the same way. With 10, 20, 110, 70 the height is |70 − 20| =
		/// 50; it needs at least four values.
		/// </summary>
		public float MaskHeight
		{
			get
			{
				float[] dm = global::pdf4net_symbol000011.pdf4net_symbol00008.ewd(System.Text.Encoding.ASCII.GetBytes(fileBBox));
				return Math.Abs(dm[3] - dm[1]);
			}
		}
		#endregion

		/// <summary>
		/// Passes the shared ref counter r to each dependent that is a separate object, then to the
		/// base. Device colour spaces are skipped because they are written inline and have no
		/// object of their own.
		/// </summary>
		internal override void pdf4net_symbol00001(ref int r)
		{
			if(imageColorSpace != null && imageColorSpace.pdf4net_symbol00001()!="/DeviceGray" && imageColorSpace.pdf4net_symbol00001()!="/DeviceRGB" && imageColorSpace.pdf4net_symbol00001()!="/DeviceCMYK")
			{
				imageColorSpace.pdf4net_symbol00001(ref r);
			}

			if (arrDecodeParms != null && arrDecodeParms.Count>0)
			{
				// Null decode-parameter entries are skipped here and in every other pass.
				for(int i=0; i<arrDecodeParms.Count; i++)
				{
					global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
					if(dp != null)
					{
						dp.pdf4net_symbol00001(ref r);
					}
				}
			}

			if(fileSMask != null)
			{
				fileSMask.pdf4net_symbol00001(ref r);
			}

			if(fileMask != null)
			{
				fileMask.pdf4net_symbol00001(ref r);
			}

			if(fileResources != null)
			{
				fileResources.pdf4net_symbol00001(ref r);
			}

			if(imageGroup != null)
			{
				imageGroup.pdf4net_symbol00001(ref r);
			}

			base.pdf4net_symbol00001 (ref r);
		}

		/// <summary>
		/// Writes the dependents first, then the base part, then this object's own "n 0 obj …
		/// endobj" text straight to pdfFile.
		/// </summary>
		internal override void pdf4net_symbol00003(System.IO.Stream pdfFile, ref int r)
		{
			// Skips the write only when this object was already saved to this same stream; a
			// different stream gets a fresh copy.
			if(isObjectSaved==true && lastSaveObjectStream==pdfFile)
				return;

			if(imageColorSpace != null && imageColorSpace.pdf4net_symbol00001()!="/DeviceGray" && imageColorSpace.pdf4net_symbol00001()!="/DeviceRGB" && imageColorSpace.pdf4net_symbol00001()!="/DeviceCMYK")
			{
				// Each dependent is given this object's document for the duration of its own write
				// and reset to null afterwards. The same bracket is used for every dependent
				// below.
				imageColorSpace.pdf4net_symbol00006(this.document);
				imageColorSpace.pdf4net_symbol00003(pdfFile, ref r);
				imageColorSpace.pdf4net_symbol00006(null);
			}

			if (arrDecodeParms != null && arrDecodeParms.Count>0)
			{
				for(int i=0; i<arrDecodeParms.Count; i++)
				{
					global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
					if(dp != null)
					{
						dp.pdf4net_symbol00006(this.document);
						dp.pdf4net_symbol00003(pdfFile, ref r);
						dp.pdf4net_symbol00006(null);
					}
				}
			}

			if(fileSMask != null)
			{
				fileSMask.pdf4net_symbol00006(this.document);
				fileSMask.pdf4net_symbol00003(pdfFile, ref r);
				fileSMask.pdf4net_symbol00006(null);
			}

			if(fileMask != null)
			{
				fileMask.pdf4net_symbol00006(this.document);
				fileMask.pdf4net_symbol00003(pdfFile, ref r);
				fileMask.pdf4net_symbol00006(null);
			}

			if(fileResources != null)
			{
				fileResources.pdf4net_symbol00006(this.document);
				fileResources.pdf4net_symbol00002(pdfFile, ref r);
				fileResources.pdf4net_symbol00006(null);
			}

			if(imageGroup != null)
			{
				imageGroup.pdf4net_symbol00006(this.document);
				imageGroup.pdf4net_symbol00003(pdfFile, ref r);
				imageGroup.pdf4net_symbol00006(null);
			}
            
            // The base write comes after all dependents but before this object's own text.
            base.pdf4net_symbol00003(pdfFile, ref r);

			// Passes the data through the document's SecurityManager routine with this object's ID
			// and 0, matching the "n 0 obj" header. /Length is taken from the result, not from the
			// raw field.
			byte[] buffData = m_arrFileData;
			if(buffData != null)
				buffData = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.document.SecurityManager, (int)this.objectID, 0, buffData);

			StringBuilder strCont=new StringBuilder();
			// Object header, e.g. "12 0 obj", using the ID held in objectID.
			strCont.AppendFormat("{0} 0 obj\n", this.objectID);
			strCont.Append("<<\n");
			strCont.Append("/Type /XObject\n");
			
			// Subtype attribute
			if(fileSubType != "")
				strCont.AppendFormat("/Subtype {0}\n", fileSubType);

			// Width attribute
			if(m_nWidth != -1)
				strCont.AppendFormat("/Width {0}\n", m_nWidth);

			// Height attribute
			if(m_nHeight != -1)
				strCont.AppendFormat("/Height {0}\n", m_nHeight);

			//colorSpace attribute
			if(imageColorSpace != null)
			{
				// The three device spaces are written by name, e.g. "/ColorSpace /DeviceRGB".
				if(imageColorSpace.pdf4net_symbol00001()=="/DeviceGray" || imageColorSpace.pdf4net_symbol00001()=="/DeviceRGB" || imageColorSpace.pdf4net_symbol00001()=="/DeviceCMYK")
				{
                    strCont.AppendFormat("/ColorSpace {0}\n", imageColorSpace.pdf4net_symbol00001());
				}
				else
				{
					// Any other colour space is written as an indirect reference, using the ID
					// from PDFBaseObject.pdf4net_symbol00001(), e.g. "/ColorSpace 15 0 R".
					strCont.AppendFormat ("/ColorSpace {0} 0 R\n", ((PDFBaseObject)imageColorSpace).pdf4net_symbol00001());
				}
			}

			// BitsPerComponent attribute
			if(m_nBitsPerComponent != -1)
				strCont.AppendFormat("/BitsPerComponent {0}\n", m_nBitsPerComponent);

			// Decode attribute
			if(fileDecode != "")
				strCont.AppendFormat("/Decode {0}\n", fileDecode);
			
			// DecodeParms attribute
			if(arrDecodeParms != null && arrDecodeParms.Count > 0)
			{
				// An array Filter gets an array of references in the same order, with "null" for
				// null entries. Filter "[/FlateDecode /DCTDecode]" with entries {object 20, null}
				// gives "/DecodeParms [20 0 R null ]".
				if(fileFilter.TrimStart().StartsWith("["))
				{
					strCont.Append("/DecodeParms [");
					for (int i = 0; i < arrDecodeParms.Count; i++)
					{
						global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
						if(dp != null)
						{
							strCont.AppendFormat("{0} 0 R ", dp.pdf4net_symbol00001());
						}
						else
						{
							strCont.Append("null ");
						}
					}
					strCont.Append("]\n");
				}
				else
				{
					// With a single filter only entry 0 is used; if it is null, no /DecodeParms
					// line is written at all.
					global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[0];
					if(dp != null)
					{
						strCont.AppendFormat("/DecodeParms {0} 0 R\n", dp.pdf4net_symbol00001());
					}
				}
			}

			// Interpolate attribute
			if(fileInterpolate != "")
				strCont.AppendFormat("/Interpolate {0}\n", fileInterpolate);

			// Filter attribute
			if(fileFilter != "")
                strCont.AppendFormat("/Filter {0}\n", fileFilter);

			// BBox attribute
			if(fileBBox != "")
				strCont.AppendFormat("/BBox {0}\n", fileBBox);

			//Matrix attribute
			if(fileMatrix != "")
				strCont.AppendFormat("/Matrix {0}\n", fileMatrix);

			//ImageMask attribute
			if(fileImageMask != "")
				strCont.AppendFormat("/ImageMask {0}\n", fileImageMask);

			//SMask attribute
			if(fileSMask != null)
				strCont.AppendFormat("/SMask {0} 0 R\n", fileSMask.pdf4net_symbol00001());

			// Mask attribute
			if(fileMask != null)
				strCont.AppendFormat("/Mask {0} 0 R\n", fileMask.pdf4net_symbol00001());

			// Written after the object-valued /Mask line, from the separate MaskArray text.
			if(fileMaskArray != "")
				strCont.AppendFormat("/Mask {0}\n", fileMaskArray);

			// Referenced by ID, since the resources object was written separately above.
			if(fileResources != null)
				strCont.AppendFormat("/Resources {0} 0 R\n", fileResources.pdf4net_symbol00001());

			if(imageGroup != null)
				strCont.AppendFormat("/Group {0} 0 R\n", imageGroup.pdf4net_symbol00001());

			// length attribute
			strCont.AppendFormat("/Length {0}\n", buffData==null?0:buffData.Length);
			// Closes the dictionary; /Length must already be final because the bytes follow
			// immediately.
			strCont.Append(">>\n");
			// The data bytes follow the "stream" line directly, after its newline.
			strCont.Append("stream\n");
			// The dictionary text goes through writeStringToStream, while the binary data is
			// written with Stream.Write unchanged.
			writeStringToStream(pdfFile, strCont.ToString());

			// Writes the processed buffer, not m_arrFileData.
			if(buffData != null)
				pdfFile.Write(buffData, 0, buffData.Length);

			// The leading newline separates the data from the endstream keyword.
			writeStringToStream(pdfFile, "\nendstream\n");
			writeStringToStream(pdfFile, "endobj\n");
		}

		/// <summary>
		/// Same walk over dependents as the other passes, ending with the base call. Resources
		/// again use pdf4net_symbol00002.
		/// </summary>
		internal override void pdf4net_symbol00004(System.IO.Stream pdfFile)
		{
			if(imageColorSpace != null && imageColorSpace.pdf4net_symbol00001()!="/DeviceGray" && imageColorSpace.pdf4net_symbol00001()!="/DeviceRGB" && imageColorSpace.pdf4net_symbol00001()!="/DeviceCMYK")
			{
				imageColorSpace.pdf4net_symbol00004(pdfFile);
			}

			if (arrDecodeParms != null && arrDecodeParms.Count>0)
			{
				for(int i=0; i<arrDecodeParms.Count; i++)
				{
					global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
					if(dp != null)
					{
						dp.pdf4net_symbol00004(pdfFile);
					}
				}
			}

			if(fileSMask != null)
			{
				fileSMask.pdf4net_symbol00004(pdfFile);
			}

			if(fileMask != null)
			{
				fileMask.pdf4net_symbol00004(pdfFile);
			}

			if(fileResources != null)
			{
				fileResources.pdf4net_symbol00002(pdfFile);
			}

			if(imageGroup != null)
			{
				imageGroup.pdf4net_symbol00004(pdfFile);
			}

			base.pdf4net_symbol00004 (pdfFile);
		}

		/// <summary>
		/// Returns how many extra objects this object brings in. Each dependent for which
		/// eph(oldDocID) is false adds 1 for itself plus its own recursive count. An SMask with
		/// count 0 and resources with count 2 give 1 + 0 + 1 + 2 = 4.
		/// </summary>
		internal override int pdf4net_symbol00005(Guid oldDocID)
		{
			// The base call runs first, and its return value is not added to nObjects.
			base.pdf4net_symbol00005(oldDocID);

			int nObjects = 0;
			// Device colour spaces add nothing, since they are not separate objects.
			if(imageColorSpace != null && imageColorSpace.pdf4net_symbol00001()!="/DeviceGray" && imageColorSpace.pdf4net_symbol00001()!="/DeviceRGB" && imageColorSpace.pdf4net_symbol00001()!="/DeviceCMYK" && imageColorSpace.eph(oldDocID)==false)
			{
				nObjects++;
				nObjects+=imageColorSpace.pdf4net_symbol00005(oldDocID);
			}

			if (arrDecodeParms != null && arrDecodeParms.Count > 0)
			{
				for(int i=0; i<arrDecodeParms.Count; i++)
				{
					global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
					if(dp != null && dp.eph(oldDocID)==false)
					{
						nObjects++;
						nObjects+=dp.pdf4net_symbol00005(oldDocID);
					}
				}
			}

			if(fileSMask != null && fileSMask.eph(oldDocID)==false)
			{
				nObjects++;
				nObjects+=fileSMask.pdf4net_symbol00005(oldDocID);
			}

			if(fileMask != null && fileMask.eph(oldDocID)==false)
			{
				nObjects++;
				nObjects+=fileMask.pdf4net_symbol00005(oldDocID);
			}

			if(fileResources != null && fileResources.eph(oldDocID)==false)
			{
				nObjects++;
				nObjects+=fileResources.pdf4net_symbol00005(oldDocID);
			}

			if(imageGroup != null && imageGroup.eph(oldDocID)==false)
			{
				nObjects++;
				nObjects+=imageGroup.pdf4net_symbol00005(oldDocID);
			}

			// Set after all dependents are counted, just before returning.
			isObjectCounted=true;
			return nObjects;
        }

        /// <summary>
        /// Calls the base first, then passes firstPageID to every non-null dependent.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);

            // Unlike the other passes, the colour space is visited here even when it is a device
            // space.
            if (imageColorSpace != null)
                imageColorSpace.AssignObjectToFirstPage(firstPageID);

            if (arrDecodeParms != null && arrDecodeParms.Count > 0)
            {
                for (int loop = 0; loop < arrDecodeParms.Count; loop++)
                {
                    // Uses "as", so an entry of another type is skipped here, where the other
                    // passes would throw on the cast.
                    global::pdf4net_symbol00001.l parms = arrDecodeParms[loop] as global::pdf4net_symbol00001.l;
                    if (parms != null)
                        parms.AssignObjectToFirstPage(firstPageID);
                }
            }

            if (fileSMask != null)
                fileSMask.AssignObjectToFirstPage(firstPageID);

            if (fileMask != null)
                fileMask.AssignObjectToFirstPage(firstPageID);

            if (fileResources != null)
                fileResources.AssignObjectToFirstPage(firstPageID);

            if (imageGroup != null)
                imageGroup.AssignObjectToFirstPage(firstPageID);
        }

        /// <summary>
        /// The shared pdfObjectID counter passes through every dependent before the base call, so
        /// IDs the dependents take come before this object's own.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (imageColorSpace != null && imageColorSpace.pdf4net_symbol00001() != "/DeviceGray" && imageColorSpace.pdf4net_symbol00001() != "/DeviceRGB" && imageColorSpace.pdf4net_symbol00001() != "/DeviceCMYK")
            {
                imageColorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            if (arrDecodeParms != null && arrDecodeParms.Count > 0)
            {
                for (int i = 0; i < arrDecodeParms.Count; i++)
                {
                    global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
                    if (dp != null)
                    {
                        dp.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                    }
                }
            }

            if (fileSMask != null)
            {
                fileSMask.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            if (fileMask != null)
            {
                fileMask.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            if (fileResources != null)
            {
                fileResources.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            if (imageGroup != null)
            {
                imageGroup.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        /// <summary>
        /// Same dictionary and stream text as pdf4net_symbol00003, written through
        /// WriteObjectToStream. The number of bytes written for this object is then reported to
        /// doc.
        /// </summary>
        protected internal override void SaveObject(PDFDocument doc, System.IO.Stream pdfStream)
        {
            // Returns at once if IsSaved reports this object as saved for the value from
            // doc.pdf4net_symbol00001(); this also stops repeated writes of shared dependents.
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            if (imageColorSpace != null && imageColorSpace.pdf4net_symbol00001() != "/DeviceGray" && imageColorSpace.pdf4net_symbol00001() != "/DeviceRGB" && imageColorSpace.pdf4net_symbol00001() != "/DeviceCMYK")
            {
                // Dependents are saved through SaveObject directly, with no document attach/detach
                // bracket around them.
                imageColorSpace.SaveObject(doc, pdfStream);
            }

            if (arrDecodeParms != null && arrDecodeParms.Count > 0)
            {
                for (int i = 0; i < arrDecodeParms.Count; i++)
                {
                    global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
                    if (dp != null)
                    {
                        dp.SaveObject(doc, pdfStream);
                    }
                }
            }

            if (fileSMask != null)
            {
                fileSMask.SaveObject(doc, pdfStream);
            }

            if (fileMask != null)
            {
                fileMask.SaveObject(doc, pdfStream);
            }

            if (fileResources != null)
            {
                fileResources.SaveObject(doc, pdfStream);
            }

            if (imageGroup != null)
            {
                imageGroup.SaveObject(doc, pdfStream);
            }

            // The base save runs after every dependent and before this object's own text, as in
            // pdf4net_symbol00003.
            base.SaveObject(doc, pdfStream);

            byte[] buffData = m_arrFileData;
            // Uses doc.SecurityManager here rather than this.document's.
            if (buffData != null)
                buffData = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)this.objectID, 0, buffData);

            StringBuilder strCont = new StringBuilder();
            strCont.AppendFormat("{0} 0 obj\n", this.objectID);
            strCont.Append("<<\n");
            strCont.Append("/Type /XObject\n");

            // Subtype attribute
            if (fileSubType != "")
                strCont.AppendFormat("/Subtype {0}\n", fileSubType);

            // Width attribute
            if (m_nWidth != -1)
                strCont.AppendFormat("/Width {0}\n", m_nWidth);

            // Height attribute
            if (m_nHeight != -1)
                strCont.AppendFormat("/Height {0}\n", m_nHeight);

            //colorSpace attribute
            if (imageColorSpace != null)
            {
                if (imageColorSpace.pdf4net_symbol00001() == "/DeviceGray" || imageColorSpace.pdf4net_symbol00001() == "/DeviceRGB" || imageColorSpace.pdf4net_symbol00001() == "/DeviceCMYK")
                {
                    strCont.AppendFormat("/ColorSpace {0}\n", imageColorSpace.pdf4net_symbol00001());
                }
                else
                {
                    strCont.AppendFormat("/ColorSpace {0} 0 R\n", ((PDFBaseObject)imageColorSpace).pdf4net_symbol00001());
                }
            }

            // BitsPerComponent attribute
            if (m_nBitsPerComponent != -1)
                strCont.AppendFormat("/BitsPerComponent {0}\n", m_nBitsPerComponent);

            // Decode attribute
            if (fileDecode != "")
                strCont.AppendFormat("/Decode {0}\n", fileDecode);

            // DecodeParms attribute
            if (arrDecodeParms != null && arrDecodeParms.Count > 0)
            {
                // Same choice as in pdf4net_symbol00003: an array Filter gives an aligned
                // reference array with "null" placeholders; otherwise only entry 0 is used.
                if (fileFilter.TrimStart().StartsWith("["))
                {
                    strCont.Append("/DecodeParms [");
                    for (int i = 0; i < arrDecodeParms.Count; i++)
                    {
                        global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
                        if (dp != null)
                        {
                            strCont.AppendFormat("{0} 0 R ", dp.pdf4net_symbol00001());
                        }
                        else
                        {
                            strCont.Append("null ");
                        }
                    }
                    strCont.Append("]\n");
                }
                else
                {
                    global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[0];
                    if (dp != null)
                    {
                        strCont.AppendFormat("/DecodeParms {0} 0 R\n", dp.pdf4net_symbol00001());
                    }
                }
            }

            // Interpolate attribute
            if (fileInterpolate != "")
                strCont.AppendFormat("/Interpolate {0}\n", fileInterpolate);

            // Filter attribute
            if (fileFilter != "")
                strCont.AppendFormat("/Filter {0}\n", fileFilter);

            // BBox attribute
            if (fileBBox != "")
                strCont.AppendFormat("/BBox {0}\n", fileBBox);

            //Matrix attribute
            if (fileMatrix != "")
                strCont.AppendFormat("/Matrix {0}\n", fileMatrix);

            //ImageMask attribute
            if (fileImageMask != "")
                strCont.AppendFormat("/ImageMask {0}\n", fileImageMask);

            //SMask attribute
            if (fileSMask != null)
                strCont.AppendFormat("/SMask {0} 0 R\n", fileSMask.pdf4net_symbol00001());

            // Mask attribute
            if (fileMask != null)
                strCont.AppendFormat("/Mask {0} 0 R\n", fileMask.pdf4net_symbol00001());

            if (fileMaskArray != "")
                strCont.AppendFormat("/Mask {0}\n", fileMaskArray);

            if (fileResources != null)
                strCont.AppendFormat("/Resources {0} 0 R\n", fileResources.pdf4net_symbol00001());

            if (imageGroup != null)
                strCont.AppendFormat("/Group {0} 0 R\n", imageGroup.pdf4net_symbol00001());

            // length attribute
            strCont.AppendFormat("/Length {0}\n", buffData == null ? 0 : buffData.Length);
            strCont.Append(">>\n");
            strCont.Append("stream\n");

            // Read before the header is written, so the measured span covers everything from "n 0
            // obj" to "endobj". This needs a stream that supports Position.
            long streamStart = pdfStream.Position;

            WriteObjectToStream(pdfStream, strCont);

            if (buffData != null)
                pdfStream.Write(buffData, 0, buffData.Length);

            WriteObjectToStream(pdfStream, "\nendstream\n");
            WriteObjectToStream(pdfStream, "endobj\n");

            long streamEnd = pdfStream.Position;

            // Reports this object's ID with the byte length streamEnd − streamStart. For example,
            // a start position of 1000 and an end position of 1450 give 450.
            doc.pdf4net_symbol00001(objectID, streamEnd - streamStart);
        }

        /// <summary>
        /// Builds a pdf4net_symbol00006.pdf4net_symbol000051 holding the data and the same entries
        /// as the text writers. Name-like text is set with feh, integers with fef, booleans with
        /// fej, and parsed float arrays with the two-argument pdf4net_symbol00002. Dependents are
        /// nested as values rather than referenced by ID.
        /// </summary>
        internal pdf4net_symbol00006.pdf4net_symbol000051 ety()
        {
            pdf4net_symbol00006.pdf4net_symbol000051 symbol = new pdf4net_symbol00006.pdf4net_symbol000051();
            symbol.pdf4net_symbol00004(m_arrFileData);

            if (fileSubType != "")
            {
                symbol.pdf4net_symbol00004().feh("/Subtype", fileSubType);
            }

            if (m_nWidth != -1)
            {
                symbol.pdf4net_symbol00004().fef("/Width", m_nWidth);
            }

            if (m_nHeight != -1)
            {
                symbol.pdf4net_symbol00004().fef("/Height", m_nHeight);
            }

            if (imageColorSpace != null)
            {
                if (imageColorSpace.pdf4net_symbol00001() == "/DeviceGray" || imageColorSpace.pdf4net_symbol00001() == "/DeviceRGB" || imageColorSpace.pdf4net_symbol00001() == "/DeviceCMYK")
                {
                    symbol.pdf4net_symbol00004().feh("/ColorSpace", imageColorSpace.pdf4net_symbol00001());
                }
                else
                {
                    // A non-device colour space is stored as the value returned by its erx().
                    symbol.pdf4net_symbol00004().pdf4net_symbol00002()["/ColorSpace"] = imageColorSpace.erx();
                }
            }

            if (m_nBitsPerComponent != -1)
            {
                symbol.pdf4net_symbol00004().fef("/BitsPerComponent", m_nBitsPerComponent);
            }

            if (fileDecode != "")
            {
                // The Decode text is parsed into floats with ewd before being stored, unlike the
                // text writers, which copy it verbatim.
                float[] arrDecode = global::pdf4net_symbol000011.pdf4net_symbol00008.ewd(System.Text.Encoding.ASCII.GetBytes(fileDecode));
                symbol.pdf4net_symbol00004().pdf4net_symbol00002("/Decode", arrDecode);
            }

            if (fileFilter != "")
            {
                if (fileFilter.TrimStart().StartsWith("["))
                {
                    global::pdf4net_symbol000011.pdf4net_symbol00004 filterArray = new global::pdf4net_symbol000011.pdf4net_symbol00004();

                    // ewc splits the filter array text into byte pieces, and each piece becomes a
                    // pdf4net_symbol000051.pdf4net_symbol00008 built from its ASCII text.
                    ArrayList fl = global::pdf4net_symbol000011.pdf4net_symbol00008.ewc(System.Text.Encoding.ASCII.GetBytes(fileFilter));
                    for (int i = 0; i < fl.Count; i++)
                    {
                        filterArray.pdf4net_symbol00002().pdf4net_symbol00001(new global::pdf4net_symbol000051.pdf4net_symbol00008(Encoding.ASCII.GetString((byte[])fl[i])));
                    }

                    symbol.pdf4net_symbol00004().pdf4net_symbol00002()["/Filter"] = filterArray;
                }
                else
                {
                    symbol.pdf4net_symbol00004().feh("/Filter", fileFilter);
                }
            }

            if (arrDecodeParms != null && arrDecodeParms.Count > 0)
            {
                // Keeps positions aligned with the filter array: a null entry becomes a new, empty
                // pdf4net_symbol00004.pdf4net_symbol00002 rather than being dropped.
                if (fileFilter.TrimStart().StartsWith("["))
                {
                    global::pdf4net_symbol000011.pdf4net_symbol00004 dpArray = new global::pdf4net_symbol000011.pdf4net_symbol00004();
                    for (int i = 0; i < arrDecodeParms.Count; i++)
                    {
                        global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[i];
                        if (dp != null)
                        {
                            dpArray.pdf4net_symbol00002().pdf4net_symbol00001(dp.etm());
                        }
                        else
                        {
                            dpArray.pdf4net_symbol00002().pdf4net_symbol00001(new pdf4net_symbol00004.pdf4net_symbol00002());
                        }
                    }
                    symbol.pdf4net_symbol00004().pdf4net_symbol00002()["/DecodeParms"] = dpArray;
                }
                else
                {
                    // Single filter: only entry 0 is used, and a null entry leaves /DecodeParms
                    // unset.
                    global::pdf4net_symbol00001.l dp = (global::pdf4net_symbol00001.l)arrDecodeParms[0];
                    if (dp != null)
                    {
                        symbol.pdf4net_symbol00004().pdf4net_symbol00002()["/DecodeParms"] = dp.etm();
                    }
                }
            }

            if (fileInterpolate != "")
            {
                // Only the exact text "true" gives true; any other non-empty text, such as "True",
                // is stored as false.
                symbol.pdf4net_symbol00004().fej("/Interpolate", fileInterpolate == "true");
            }

            if (fileBBox != "")
            {
                float[] arrBBox = global::pdf4net_symbol000011.pdf4net_symbol00008.ewd(System.Text.Encoding.ASCII.GetBytes(fileBBox));
                symbol.pdf4net_symbol00004().pdf4net_symbol00002("/BBox", arrBBox);
            }

            if (fileMatrix != "")
            {
                float[] arrMatrix = global::pdf4net_symbol000011.pdf4net_symbol00008.ewd(System.Text.Encoding.ASCII.GetBytes(fileMatrix));
                symbol.pdf4net_symbol00004().pdf4net_symbol00002("/Matrix", arrMatrix);
            }

            if (fileImageMask != "")
            {
                // Same exact "true" test as Interpolate.
                symbol.pdf4net_symbol00004().fej("/ImageMask", fileImageMask == "true");
            }

            if (fileSMask != null)
            {
                // The SMask is nested by calling its own ety recursively, so its data and entries
                // are copied into this result. Mask below is nested the same way.
                symbol.pdf4net_symbol00004().pdf4net_symbol00002()["/SMask"] = fileSMask.ety();
            }

            if (fileMask != null)
            {
                symbol.pdf4net_symbol00004().pdf4net_symbol00002()["/Mask"] = fileMask.ety();
            }

            if (fileMaskArray != "")
            {
                // MaskArray is parsed with ewd and set on /Mask after any Mask object has been set
                // on that key.
                float[] arrMask = global::pdf4net_symbol000011.pdf4net_symbol00008.ewd(System.Text.Encoding.ASCII.GetBytes(fileMaskArray));
                symbol.pdf4net_symbol00004().pdf4net_symbol00002("/Mask", arrMask);
            }

            return symbol;
        }
	}
}
