/*
 * Holds registration fields and an optional linked license object, and writes them as one PDF
 * dictionary object with the entries /U, /K, /FID, /V, /M, /B and /L. There are two writers:
 * pdf4net_symbol00003 writes to a raw stream, and SaveObject writes through a PDFDocument. Both
 * build the same text, so a change to one must be mirrored in the other. Each override handles the
 * license around the base call, and the license is numbered and written ahead of this object,
 * which refers to it from /L.
 */
using System;
using System.IO;
using System.Collections;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET;

namespace pdf4net_symbol000011
{
	/// <summary>
	///  <p>Stores the registration information that is written into a PDF document.</p> 
	/// </summary>
	internal class PDFLicenseInfo: PDFImportedObject
	{
		string user = "";
		/// <summary>
		/// Each element is cast to string when written, so a non-string element throws
		/// InvalidCastException and a null element makes Encoding.ASCII.GetBytes throw.
		/// </summary>
		ArrayList keys = null;
		string formId = "";
		string version = "";
		string machine = "";
		string build = "";
		/// <summary>
		/// When null, the /L entry is omitted and no extra object is written.
		/// </summary>
		global::pdf4net_symbol00001.pdf4net_symbol00005 license = null;

		public PDFLicenseInfo()
		{
		}

		public string User
		{
			get
			{
				return user;
			}
			set
			{
				user = value;
			}
		}

		public ArrayList Keys
		{
			get
			{
				return keys;
			}
			set
			{
				keys = value;
			}
		}

		public string FormId
		{
			get
			{
				return formId;
			}
			set
			{
				formId = value;
			}
		}

		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		public string Machine
		{
			get
			{
				return machine;
			}
			set
			{
				machine = value;
			}
		}

		public string Build
		{
			get
			{
				return build;
			}
			set
			{
				build = value;
			}
		}

		public global::pdf4net_symbol00001.pdf4net_symbol00005 License
		{
			get
			{
				return license;
			}
			set
			{
				license = value;
			}
		}


		internal override void pdf4net_symbol00003(Stream stream, ref int position)
		{
			// Skips the write only when this object was already saved to this same stream.
			if(isObjectSaved && lastSaveObjectStream == stream)
				return;

			// The license is pointed at the document just for its own write, then detached again
			// by passing null.
			if( license != null )
			{
				license.pdf4net_symbol00006(document);
				license.pdf4net_symbol00003(stream, ref position);
				((PDFImportedObject)license).pdf4net_symbol00006((PDFDocument)null);
			}

			base.pdf4net_symbol00003(stream, ref position);

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string encStr = "";

			// With objectID 12 the header reads "12 0 obj\n<<\n"; the generation is always 0,
			// matching the 0 passed to fbl.
			sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
			// Empty fields are left out of the dictionary; a null field makes this Length test
			// throw. ASCII encoding turns non-ASCII characters into '?'.
			if(user.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(user));
				sb.AppendFormat("/U {0}\n", encStr);
			}
			
			if(keys != null && keys.Count > 0)
			{				
				sb.Append("/K [");				

				int i;
				// Each key goes through fbl on its own, and the results are appended with no
				// separator between them.
				for(i = 0; i < keys.Count; i++)
				{
					encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes((string)keys[i]));
					sb.AppendFormat("{0}", encStr);
				}

				sb.Append("]\n");
			}

			if(formId.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(formId));
				sb.AppendFormat("/FID {0}\n", encStr);
			}

			if(version.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(version));
				sb.AppendFormat("/V {0}\n", encStr);
			}

			if(machine.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(machine));
				sb.AppendFormat("/M {0}\n", encStr);
			}
			
			if(build.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(build));
				sb.AppendFormat("/B {0}\n", encStr);
			}

			// If pdf4net_symbol00001 returns 11, this writes "/L 11 0 R".
			if(license != null)
			{
				sb.AppendFormat("/L {0} 0 R\n", ((PDFBaseObject)license).pdf4net_symbol00001());
			}

			sb.Append(">>\nendobj\n");
			writeStringToStream(stream, sb.ToString());
		}

		/// <summary>
		/// The license gets the stream before the base does.
		/// </summary>
		internal override void pdf4net_symbol00004(Stream stream)
		{			
			if(license != null)
			{
				license.pdf4net_symbol00004(stream);
			}

			base.pdf4net_symbol00004(stream);
		}

		/// <summary>
		/// The result counts only the license and what it counts below it, not this object; the
		/// base's result is discarded.
		/// </summary>
		internal override int pdf4net_symbol00005(Guid sessionId)
		{
			base.pdf4net_symbol00005(sessionId);
			int count = 0;
			// The license is skipped when eph returns true for this session id.
			if(license != null && !license.eph(sessionId))
			{
				count++;
				count += license.pdf4net_symbol00005(sessionId);
			}

			isObjectCounted = true;
			return count;
		}

		internal protected override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage(firstPageID);
			if(license != null)
				license.AssignObjectToFirstPage(firstPageID);
		}

		internal protected override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			// pdfObjectID is passed by reference to both calls, so the license takes its number
			// from the shared counter before this object does.
			if(license != null)
			{
				license.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}

			base.AssignObjectID(saveSessionID, ref pdfObjectID , assignMode);
		}

		internal protected override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// Returns early when this object is already saved for the document's current session
			// id.
			if(IsSaved(doc.pdf4net_symbol00001()))
				return;
			
			if(license != null)
			{
				license.SaveObject(doc, pdfStream);
			}

			base.SaveObject(doc, pdfStream);

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string encStr = "";

			sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
			if(user.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(user));
				sb.AppendFormat("/U {0}\n", encStr);
			}
			
			if(keys != null && keys.Count > 0)
			{				
				sb.Append("/K [");				

				int i;
				for(i = 0; i < keys.Count; i++)
				{
					encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes((string)keys[i]));
					sb.AppendFormat("{0}", encStr);
				}

				sb.Append("]\n");
			}

			if(formId.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(formId));
				sb.AppendFormat("/FID {0}\n", encStr);
			}

			if(version.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(version));
				sb.AppendFormat("/V {0}\n", encStr);
			}

			if(machine.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(machine));
				sb.AppendFormat("/M {0}\n", encStr);
			}
				
			if(build.Length > 0)
			{
				encStr = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(build));
				sb.AppendFormat("/B {0}\n", encStr);
			}

			if(license != null)
			{
				sb.AppendFormat("/L {0} 0 R\n", ((PDFBaseObject)license).pdf4net_symbol00001());
			}

			sb.Append(">>\nendobj\n");

			// The byte length is measured from the stream positions and reported with objectID;
			// for example, a start of 1000 and an end of 1180 report 180.
			long startPos = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);						
			long endPos = pdfStream.Position;
			
			doc.pdf4net_symbol00001(objectID, endPos - startPos);
		}
	}
}
