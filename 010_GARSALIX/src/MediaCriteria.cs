/*
 * Writes a media criteria dictionary, and the objects it points to, into a PDF output stream. save
 * first saves the D, Z and V children, then calls the base save and builds the dictionary text, so
 * each child has been through its own save before its ObjectID goes into an indirect reference.
 * WriteReferences and countObjects visit the same three children in the same order. A string field
 * equal to "" or a Rendering of -1 means unset, and unset fields are left out of the dictionary.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

	/// <summary>
	/// MediaCriteria
	/// </summary>
	internal class MediaCriteria : PDFImportedObject
	{
		/*
		/A	string
		/C	string
		/O	string
		/S	string
		/R	integer
		/D	dictionary
		/Z	dictionary
		/V	array
		/P	string
		/L	array
		*/

		private string accessibilityTag = "";
		private string colorMode = "";
		private string operatingSystem = "";
		private string softwareName = "";
		/// <summary>
		/// -1 marks R as unset, so a rendering of exactly -1 can never be written; any other
		/// integer, 0 included, is written.
		/// </summary>
		private int rendering = -1;
		private MinBitDepth duration = null;
		private MinScreenSize zone = null;
		private ArrayList variants = null;
		private string profile = "";
		private ArrayList languages = null;

		public MediaCriteria()
		{
		}


	#region Properties

		public string AccessibilityTag
		{
			get
			{
				return this.accessibilityTag;
			}
			set
			{
				this.accessibilityTag = value;
			}
		}



		public string ColorMode
		{
			get
			{
				return this.colorMode;
			}
			set
			{
				this.colorMode = value;
			}
		}



		public string OperatingSystem
		{
			get
			{
				return this.operatingSystem;
			}
			set
			{
				this.operatingSystem = value;
			}
		}


		public string SoftwareName
		{
			get
			{
				return this.softwareName;
			}
			set
			{
				this.softwareName = value;
			}
		}



		public int Rendering
		{
			get
			{
				return this.rendering;
			}
			set
			{
				this.rendering = value;
			}
		}


		public MinBitDepth Duration
		{
			get
			{
				return this.duration;
			}
			set
			{
				this.duration = value;
			}
		}



		public MinScreenSize Zone
		{
			get
			{
				return this.zone;
			}
			set
			{
				this.zone = value;
			}
		}



		public ArrayList Variants
		{
			get
			{
				return this.variants;
			}
			set
			{
				this.variants = value;
			}
		}


		public string Profile
		{
			get
			{
				return this.profile;
			}
			set
			{
				this.profile = value;
			}
		}


		public ArrayList Languages
		{
			get
			{
				return this.languages;
			}
			set
			{
				this.languages = value;
			}
		}



	#endregion

		internal override void save(Stream stream, ref int objectCount)
		{
			#region Skip if saved
			// Returns only when this object was already saved to this same stream; saving to a
			// different stream writes it again.
			if (isObjectSaved == true && lastSaveObjectStream == stream)
				return;
			#endregion

			// Each child takes this object's Document before its own save, so the child writes
			// against the same document as its parent.
			if (this.duration != null)
			{
				this.duration.Document = this.document;
				this.duration.save(stream, ref objectCount);
			}
			if (this.zone != null)
			{
				this.zone.Document = this.document;
				this.zone.save(stream, ref objectCount);
			}

			if (this.variants != null)
				for (int i = 0; i < this.variants.Count; i++)
				{
					SoftwareIdentifier cv = (SoftwareIdentifier)this.variants[i];
					cv.Document = this.document;
					cv.save(stream, ref objectCount);
				}



			base.save(stream, ref objectCount);

			StringBuilder annotation = new StringBuilder();
			string text = "";
			annotation.AppendFormat("{0} 0 obj\n<<\n/Type /MediaCriteria\n", objectID);

			#region A
			// A, C, O, S and P are written exactly as stored, with no encoding or encryption, so
			// their text must already be in PDF syntax. L, below, is handled differently.
			if (this.accessibilityTag != "")
				annotation.AppendFormat("/A {0}\n", this.accessibilityTag);
			#endregion

			#region C
			if (this.colorMode != "")
				annotation.AppendFormat("/C {0}\n", this.colorMode);
			#endregion

			#region O
			if (this.operatingSystem != "")
				annotation.AppendFormat("/O {0}\n", this.operatingSystem);
			#endregion


			#region S
			if (this.softwareName != "")
				annotation.AppendFormat("/S {0}\n", this.softwareName);
			#endregion

			#region R
			if (this.rendering != -1)
				annotation.AppendFormat("/R {0}\n", this.rendering);
			#endregion


			#region D
			if (this.duration != null)
				annotation.AppendFormat("/D {0} 0 R\n", this.duration.ObjectID);
			#endregion


			#region Z
			if (this.zone != null)
				annotation.AppendFormat("/Z {0} 0 R\n", this.zone.ObjectID);
			#endregion


			#region V
			// Unlike L, a non-null but empty variants list still writes '/V []'.
			if (this.variants != null)
			{
				annotation.Append("/V [");
				for (int i = 0; i < this.variants.Count; i++)
				{
					SoftwareIdentifier cv = (SoftwareIdentifier)this.variants[i];
					annotation.AppendFormat("{0} 0 R ", cv.ObjectID);
				}
				annotation.Append("]\n");
			}
			#endregion


			#region P
			if (this.profile != "")
				annotation.AppendFormat("/P {0}\n", this.profile);
			#endregion


			#region L
			if (this.languages != null && this.languages.Count > 0)
			{
				annotation.Append("/L [");
				for (int i = 0; i < this.languages.Count; i++)
				{
					// Each language string is turned into bytes and passed to ProcessString with
					// the document's SecurityManager, this object's number and generation 0. Each
					// returned text is appended with a trailing space.
					text = ObjectEncryptor.ProcessString(document.SecurityManager, objectID, 0, ObjectEncryptor.GetBytes((string)this.languages[i]));
					annotation.AppendFormat("{0} ", text);
				}
				annotation.Append("]\n");
			}
			#endregion

			annotation.Append(">>\nendobj\n");

			writeStringToStream(stream, annotation.ToString());



		}


		internal override void WriteReferences(Stream stream)
		{
			// Walks the same children as save, in the same order, before the base call.
			if (this.duration != null)
				this.duration.WriteReferences(stream);
			if (this.zone != null)
				this.zone.WriteReferences(stream);


			if (this.variants != null)
				for (int i = 0; i < this.variants.Count; i++)
				{
					SoftwareIdentifier cv = (SoftwareIdentifier)this.variants[i];
					cv.WriteReferences(stream);
				}


			base.WriteReferences(stream);
		}


		#region Object Count
		internal override int countObjects(Guid guid)
		{
			// The base result is discarded, so total counts only the objects reached through D, Z
			// and V and not this object.
			base.countObjects (guid);

			int total = 0;

			// A child not yet counted for this guid adds 1 for itself plus its own countObjects
			// result. An already counted child adds 0, so a shared child is counted once per guid.
			// For example, an uncounted zone whose countObjects returns 2 adds 3.
			if (this.duration != null)
				if (this.duration.isCounted(guid) == false)
				{
					total++;
					total += duration.countObjects(guid);
				}

			if (this.zone != null)
				if (this.zone.isCounted(guid) == false)
				{
					total++;
					total += zone.countObjects(guid);
				}


			if (this.variants != null)
				for (int i = 0; i < this.variants.Count; i++)
				{
					SoftwareIdentifier cv = (SoftwareIdentifier)this.variants[i];
					if (cv.isCounted(guid) == false)
					{
						total++;
						total += cv.countObjects(guid);
					}
				}


			isObjectCounted = true;
			return total;
		}
		#endregion

	}
