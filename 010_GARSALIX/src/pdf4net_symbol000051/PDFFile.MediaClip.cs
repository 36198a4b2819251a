/*
 * Writes a PDF MediaClip dictionary into an output stream, writing before it each linked object it
 * refers to. The overrides walk the same optional linked members in a fixed order: file data,
 * stream data, a nested clip, permissions, players, must-honor and best-effort. One writer works
 * from this object's document, and SaveObject is a second writer that takes the document as an
 * argument and records the byte length of what it wrote. Other overrides pass a stream to the
 * children, count unmarked children for a save session, pass on a first-page id and assign object
 * numbers with children before this object. A small byte encoder follows at the end of the file.
 */
using System;
using System.Text;
using System.IO;

namespace pdf4net_symbol000051
{
	/// <summary>
	/// Writes a MediaClip dictionary and the objects it refers to into a PDF stream
	/// </summary>  
	internal class MediaClip : global::GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
		/// <summary>
		/// Written verbatim after /S as a PDF name; the empty string means the entry is left out.
		/// </summary>
		private string subtype="";
		/// <summary>
		/// Written as /N after its ASCII bytes go through fbl; empty means the entry is left out.
		/// </summary>
		private string clipName="";
		/// <summary>
		/// This and the next two members are each written as a /D reference when set.
		/// </summary>
		private global::pdf4net_symbol000021.pdf4net_symbol00006 fileData=null;
		private global::pdf4net_symbol00001.pdf4net_symbol00005 streamData=null;
		private MediaClip clipData=null;
		private string contentType="";
		/// <summary>
		/// Written as a /P reference when set.
		/// </summary>
		private global::pdf4net_symbol00007.pdf4net_symbol00007 permissions=null;
		/// <summary>
		/// Written as a /PL reference when set.
		/// </summary>
		private global::pdf4net_symbol00009.o players=null;
		/// <summary>
		/// Written as a /MH reference when set.
		/// </summary>
		private global::pdf4net_symbol000031.pdf4net_symbol000011 mustHonor=null;
		/// <summary>
		/// Written as a /BE reference when set.
		/// </summary>
		private global::pdf4net_symbol000031.pdf4net_symbol000011 bestEffort=null;

		/// <summary>
		/// Strings start empty and references null, so a fresh clip writes only its header and
		/// /Type.
		/// </summary>
		public MediaClip()
		{}

		public string Subtype
		{
			get { return this.subtype; }
			set { this.subtype=value; }
		}

		public string ClipName
		{
			get { return this.clipName; }
			set { this.clipName=value; }
		}

		public global::pdf4net_symbol000021.pdf4net_symbol00006 FileData
		{
			get { return this.fileData; }
			set { this.fileData=value; }
		}

		public global::pdf4net_symbol00001.pdf4net_symbol00005 StreamData
		{
			get { return this.streamData; }
			set { this.streamData=value; }
		}

		public MediaClip ClipData
		{
			get { return this.clipData; }
			set { this.clipData=value; }
		}

		public string ContentType
		{
			get { return this.contentType; }
			set { this.contentType=value; }
		}

		public global::pdf4net_symbol00007.pdf4net_symbol00007 Permissions
		{
			get { return this.permissions; }
			set { this.permissions=value; }
		}

		public global::pdf4net_symbol00009.o Players
		{
			get { return this.players; }
			set { this.players=value; }
		}

		public global::pdf4net_symbol000031.pdf4net_symbol000011 MustHonor
		{
			get { return this.mustHonor; }
			set { this.mustHonor=value; }
		}

		public global::pdf4net_symbol000031.pdf4net_symbol000011 BestEffort
		{
			get { return this.bestEffort; }
			set { this.bestEffort=value; }
		}

        /// <summary>
        /// The early return stops a second write of this object into the same stream, which matters
        /// when the same clip is reached through more than one parent. Each child gets this
        /// object's document through pdf4net_symbol00006 just for its own write and null right
        /// after, then the base call runs and this dictionary is built last.
        /// </summary>
        internal override void pdf4net_symbol00003(System.IO.Stream stream,ref int counter)
		{
			if(isObjectSaved && lastSaveObjectStream == stream)
				return;
			if(this.fileData!=null)
			{
				this.fileData.pdf4net_symbol00006(document);
				this.fileData.pdf4net_symbol00003(stream, ref counter);
				
				this.fileData.pdf4net_symbol00006(null);
			}
			if(this.streamData!=null)
			{
				this.streamData.pdf4net_symbol00006(document);
				this.streamData.pdf4net_symbol00003(stream, ref counter);
				
				this.streamData.pdf4net_symbol00006(null);
			}
			if(this.clipData!=null)
			{
				this.clipData.pdf4net_symbol00006(document);
				this.clipData.pdf4net_symbol00003(stream, ref counter);
				
				this.clipData.pdf4net_symbol00006(null);
			}
			if(this.permissions!=null)
			{
				this.permissions.pdf4net_symbol00006(document);
				this.permissions.pdf4net_symbol00003(stream, ref counter);
				
				this.permissions.pdf4net_symbol00006(null);
			}
			if(this.players!=null)
			{
				this.players.pdf4net_symbol00006(document);
				this.players.pdf4net_symbol00003(stream, ref counter);
				
				this.players.pdf4net_symbol00006(null);
			}
			if(this.mustHonor!=null)
			{
				this.mustHonor.pdf4net_symbol00006(document);
				this.mustHonor.pdf4net_symbol00003(stream, ref counter);
				
				this.mustHonor.pdf4net_symbol00006(null);
			}
			if(this.bestEffort!=null)
			{
				this.bestEffort.pdf4net_symbol00006(document);
				this.bestEffort.pdf4net_symbol00003(stream, ref counter);
				
				this.bestEffort.pdf4net_symbol00006(null);
			}
			//Calling Parent Functions Here
			base.pdf4net_symbol00003(stream, ref counter);

			System.Text.StringBuilder text=new StringBuilder();
			string encoded="";
			// An objectID of 12 gives a header "12 0 obj" followed by "<<" and "/Type /MediaClip",
			// each on its own line.
			text.AppendFormat("{0} 0 obj\n<<\n/Type /MediaClip\n",this.objectID);

					            
			if( this.subtype!="")
			{
				text.AppendFormat("/S {0}\n", this.subtype);
			}
			if( this.clipName!="")
			{
				// fbl also receives the document's SecurityManager, this object's number and
				// generation 0; Encoding.ASCII turns each non-ASCII character into a question mark
				// before encoding.
				encoded=global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager,(int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.clipName));
				text.AppendFormat("/N {0}\n", encoded);
			}
			if( this.fileData!=null)
			{
				// Each reference uses the number the child returns from pdf4net_symbol00001,
				// giving text such as "/D 15 0 R".
				text.AppendFormat("/D {0} 0 R\n", this.fileData.pdf4net_symbol00001());
			}
			if( this.streamData!=null)
			{
				text.AppendFormat("/D {0} 0 R\n", this.streamData.pdf4net_symbol00001());
			}
			if( this.clipData!=null)
			{
				text.AppendFormat("/D {0} 0 R\n", this.clipData.pdf4net_symbol00001());
			}
			if(this.permissions!=null)
			{
				text.AppendFormat("/P {0} 0 R\n", this.permissions.pdf4net_symbol00001());
			}
			if( this.contentType!="")
			{
				encoded=global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager,(int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.contentType));
				text.AppendFormat("/CT {0}\n", encoded);
			}
			if(this.players!=null)
			{
				text.AppendFormat("/PL {0} 0 R\n", this.players.pdf4net_symbol00001());
			}
			if(this.mustHonor!=null)
			{
				text.AppendFormat("/MH {0} 0 R\n", this.mustHonor.pdf4net_symbol00001());
			}
			if(this.bestEffort!=null)
			{
				text.AppendFormat("/BE {0} 0 R\n", this.bestEffort.pdf4net_symbol00001());
			}
			text.Append(">>\nendobj\n");
			// The dictionary text exists only in the StringBuilder until this call writes it out.
			this.writeStringToStream(stream,text.ToString());
		}

        /// <summary>
        /// Passes the stream to each set child in the same order as the writers, a nested clip
        /// repeating this over its own children, and only then to the base.
        /// </summary>
        internal override void pdf4net_symbol00004(System.IO.Stream stream)
		{
			//Calling of subEntires
			if(this.fileData!=null)
			{
				this.fileData.pdf4net_symbol00004(stream);
			}
			if(this.streamData!=null)
			{
				this.streamData.pdf4net_symbol00004(stream);
			}
			if(this.clipData!=null)
			{
				this.clipData.pdf4net_symbol00004(stream);
			}
			if(this.permissions!=null)
			{
				this.permissions.pdf4net_symbol00004(stream);
			}
			if(this.players!=null)
			{
				this.players.pdf4net_symbol00004(stream);
			}
			if(this.mustHonor!=null)
			{
				this.mustHonor.pdf4net_symbol00004(stream);
			}
			if(this.bestEffort!=null)
			{
				this.bestEffort.pdf4net_symbol00004(stream);
			}
			//Calling Parent Functions Here
			base.pdf4net_symbol00004(stream);

		}

        /// <summary>
        /// The base result is not used; the count covers only the children. Each set child for
        /// which eph(sessionId) is false adds one for itself plus its own count, so an unmarked
        /// fileData counting 2 and an unmarked players counting 0 give 1 + 2 + 1 + 0 = 4. A child
        /// for which eph is true adds nothing, nor do its children.
        /// </summary>
        internal override int pdf4net_symbol00005(System.Guid sessionId)
		{
			base.pdf4net_symbol00005 (sessionId);
			
			int count=0;
			if(this.fileData!=null && !this.fileData.eph(sessionId) )
			{
				count++;
				count+=this.fileData.pdf4net_symbol00005(sessionId);			
			}
			if(this.streamData!=null && !this.streamData.eph(sessionId) )
			{
				count++;
				count+=this.streamData.pdf4net_symbol00005(sessionId);			
			}
			if(this.clipData!=null && !this.clipData.eph(sessionId) )
			{
				count++;
				count+=this.clipData.pdf4net_symbol00005(sessionId);			
			}
			if(this.permissions!=null && !this.permissions.eph(sessionId) )
			{
				count++;
				count+=this.permissions.pdf4net_symbol00005(sessionId);			
			}
			if(this.players!=null && !this.players.eph(sessionId) )
			{
				count++;
				count+=this.players.pdf4net_symbol00005(sessionId);
			}
			if(this.mustHonor!=null && !this.mustHonor.eph(sessionId) )
			{
				count++;
				count+=this.mustHonor.pdf4net_symbol00005(sessionId);			
			}
			if(this.bestEffort!=null && !this.bestEffort.eph(sessionId) )
			{
				count++;
				count+=this.bestEffort.pdf4net_symbol00005(sessionId);			
			}
			// The flag is set only after the children have been visited.
			isObjectCounted=true;
			return count;
		}

		/// <summary>
		/// The base receives the id first, then each set child listed below.
		/// </summary>
		protected internal override void AssignObjectToFirstPage (int firstPageID)
		{
			//Calling parent function
			base.AssignObjectToFirstPage (firstPageID);

			//Sending to sub objects
			if(this.fileData != null)
				this.fileData.AssignObjectToFirstPage (firstPageID);
			if(this.clipData != null)
				this.clipData.AssignObjectToFirstPage (firstPageID);
			if(this.streamData != null)
				this.streamData.AssignObjectToFirstPage (firstPageID);
			if(this.permissions != null)
				this.permissions.AssignObjectToFirstPage (firstPageID);
			if(this.mustHonor != null)
				this.mustHonor.AssignObjectToFirstPage (firstPageID);
			if(this.bestEffort != null)
				this.bestEffort.AssignObjectToFirstPage (firstPageID);
		}

		/// <summary>
		/// The same counter is passed by reference through the children before the base call, so
		/// the children take their numbers before this object does.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			//Calling Subclasses
			if(this.fileData!=null)
				this.fileData.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(this.streamData!=null)
				this.streamData.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(this.clipData!=null)
				this.clipData.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(this.permissions!=null)
				this.permissions.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(this.players!=null)
				this.players.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(this.mustHonor!=null)
				this.mustHonor.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(this.bestEffort!=null)
				this.bestEffort.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);

			//Then Calling Parent
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);		
		}

        /// <summary>
        /// IsSaved, checked with the document's pdf4net_symbol00001 value, returns before any child
        /// is touched, so a repeated call writes nothing. Children are saved first, then the base,
        /// then this dictionary, which the document's SecurityManager encodes in the same way as in
        /// the other writer.
        /// </summary>
        protected internal override void SaveObject(global::GARSALIX.Components.PDF4NET.PDFDocument doc, System.IO.Stream pdfStream)
		{
			//Validating if it has been saved before.
			if(IsSaved(doc.pdf4net_symbol00001()))
				return;

			//Checking linked members
			if(this.fileData != null)
				this.fileData.SaveObject (doc, pdfStream);
			if(this.streamData != null)
				this.streamData.SaveObject (doc, pdfStream);
			if(this.clipData != null)
				this.clipData.SaveObject (doc, pdfStream);
			if(this.permissions != null)
				this.permissions.SaveObject (doc, pdfStream);
			if(this.players != null)
				this.players.SaveObject (doc, pdfStream);
			if(this.mustHonor != null)
				this.mustHonor.SaveObject (doc, pdfStream);
			if(this.bestEffort != null)
				this.bestEffort.SaveObject (doc, pdfStream);
	
			//Calling Parent Function
			base.SaveObject(doc, pdfStream);

			System.Text.StringBuilder text=new StringBuilder();
			string encoded="";
			text.AppendFormat("{0} 0 obj\n<<\n/Type /MediaClip\n",this.objectID);

					            
			if( this.subtype!="")
			{
				text.AppendFormat("/S {0}\n", this.subtype);
			}
			if( this.clipName!="")
			{
				encoded=global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager,(int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.clipName));
				text.AppendFormat("/N {0}\n", encoded);
			}
			if( this.fileData!=null)
			{
				text.AppendFormat("/D {0} 0 R\n", this.fileData.pdf4net_symbol00001());
			}
			if( this.streamData!=null)
			{
				text.AppendFormat("/D {0} 0 R\n", this.streamData.pdf4net_symbol00001());
			}
			if( this.clipData!=null)
			{
				text.AppendFormat("/D {0} 0 R\n", this.clipData.pdf4net_symbol00001());
			}
			if(this.permissions!=null)
			{
				text.AppendFormat("/P {0} 0 R\n", this.permissions.pdf4net_symbol00001());
			}
			if( this.contentType!="")
			{
				encoded=global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager,(int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.contentType));
				text.AppendFormat("/CT {0}\n", encoded);
			}
			if(this.players!=null)
			{
				text.AppendFormat("/PL {0} 0 R\n", this.players.pdf4net_symbol00001());
			}
			if(this.mustHonor!=null)
			{
				text.AppendFormat("/MH {0} 0 R\n", this.mustHonor.pdf4net_symbol00001());
			}
			if(this.bestEffort!=null)
			{
				text.AppendFormat("/BE {0} 0 R\n", this.bestEffort.pdf4net_symbol00001());
			}
			text.Append(">>\nendobj\n");
			
			// The position is read just before writing and again after, so the difference is the
			// object's length in bytes: 1000 then 1180 gives 180.
			long startPosition=pdfStream.Position;

			//writing the MediaClip object
			this.WriteObjectToStream(pdfStream, text);
			
			long endPosition=pdfStream.Position;
			
			// Passes this object's number and byte length to the document.
			doc.pdf4net_symbol00001(this.objectID, endPosition -startPosition);
		}		
	}

	/// <summary>
	/// Encodes bytes one at a time: a byte below 0x7f becomes one byte, a larger byte becomes two.
	/// </summary>
	internal class ByteShiftEncoder : pdf4net_symbol00003.pdf4net_symbol00010
	{
		//Constructor
		internal ByteShiftEncoder()
		{
		}

		//Required methods
        public byte[] pdf4net_symbol00001(byte[] data)
		{
			// Null in gives null out; an empty array gives an empty array.
			if (data == null)
				return null;

			System.IO.MemoryStream output = new System.IO.MemoryStream();			
			for (int i = 0; i < data.Length; i++)
			{
				// A low byte is shifted up by one, so 0x41 becomes 0x42 and 0x7e becomes 0x7f.
				if (data[i] < 0x7f)
				{
					output.WriteByte((byte)(data[i] + 1));
				}
				else
				{
					// A byte of 0x7f or above becomes 0xeb followed by the byte minus 0x80 plus
					// one: 0x90 gives 0xeb 0x11, 0x7f gives 0xeb 0x00 and 0xff gives 0xeb 0x80.
					// The output therefore grows by one byte for each such input byte.
					output.WriteByte(0xeb);
					output.WriteByte((byte)(data[i] - 0x80 + 1));
				}
			}
			return output.ToArray();
		}
	}
}
