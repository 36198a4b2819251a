/*
 * Writes a bead dictionary with an optional BU string and with indirect references under B and E
 * to the previous and next objects, saving those two objects first. WriteReferences and
 * countObjects visit the same two objects in the same order.
 */
using System;
using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

	internal class PdfBead : PDFImportedObject
	{
		private string beadUid = "";
		private FontProgram previousBead = null;
		private FontProgram nextBead = null;


		public PdfBead()
		{
		}


	#region Properties

		public string BeadUid
		{
			get
			{
				return this.beadUid;
			}
			set
			{
				this.beadUid = value;
			}
		}


		public FontProgram PreviousBead
		{
			get
			{
				return this.previousBead;
			}
			set
			{
				this.previousBead = value;
			}
		}

		public FontProgram NextBead
		{
			get
			{
				return this.nextBead;
			}
			set
			{
				this.nextBead = value;
			}
		}


	#endregion




		internal override void save(Stream stream, ref int objectCount)
		{
			#region Skip if saved
			// Skips only a repeat save to the same stream.
			if (isObjectSaved == true && lastSaveObjectStream == stream)
				return;
			#endregion

			if (this.previousBead != null)
			{
				previousBead.Document = this.document;
				previousBead.save(stream, ref objectCount);
			}

			if (this.nextBead != null)
			{
				nextBead.Document = this.document;
				nextBead.save(stream, ref objectCount);
			}
 

			base.save(stream, ref objectCount);

			StringBuilder annotation = new StringBuilder();
			annotation.AppendFormat("{0} 0 obj\n<<\n", objectID);

			#region BeadUid
			if (this.beadUid != "")
			{
				// Unlike the two references, BU goes through ProcessString. The uid is taken as
				// ASCII bytes, so Encoding.ASCII replaces any non-ASCII characters before
				// processing.
				string text = ObjectEncryptor.ProcessString(document.SecurityManager, objectID, 0, 
					Encoding.ASCII.GetBytes(this.beadUid));
				annotation.AppendFormat("/BU {0}\n", text);
			}
			#endregion


			#region Write PreviousBead
			if (this.previousBead != null)
				annotation.AppendFormat("/B {0} 0 R\n", this.previousBead.ObjectID);
			#endregion

			#region Write NextBead
			if (this.nextBead != null)
				annotation.AppendFormat("/E {0} 0 R\n", this.nextBead.ObjectID);
			#endregion
			annotation.Append(">>\nendobj\n");
			writeStringToStream(stream, annotation.ToString());


		}


		internal override void WriteReferences(Stream stream)
		{
			if (this.previousBead != null)
				this.previousBead.WriteReferences(stream);
			if (this.nextBead != null)
				this.nextBead.WriteReferences(stream);

			base.WriteReferences(stream);
		}


		#region Object Count
		internal override int countObjects(Guid guid)
		{
			base.countObjects (guid);

			int total = 0;
			// Each neighbour not yet counted for this guid adds 1 plus its own count. If both
			// neighbours are uncounted and their countObjects calls return 0, total is 2.
			if (this.previousBead != null)
				if (this.previousBead.isCounted(guid) == false)
				{
					total++;
					total += previousBead.countObjects(guid);
				}
			if (this.nextBead != null)
				if (this.nextBead.isCounted(guid) == false)
				{
					total++;
					total += nextBead.countObjects(guid);
				}
			isObjectCounted = true;
			return total;
		}
		#endregion
    }
