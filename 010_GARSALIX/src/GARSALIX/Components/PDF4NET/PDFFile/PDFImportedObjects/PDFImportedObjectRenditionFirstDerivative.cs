/*
 * Builds a PDF Rendition dictionary for an imported object, with optional /S and /N entries,
 * indirect references to five attached dictionaries, and an /R array of nested renditions of this
 * same class. Two save paths exist: the stream-based saveObject, with prepareObject and
 * countObjects, and the document-based SaveObject, with AssignObjectToFirstPage and
 * AssignObjectID. Each of these methods visits the attached objects and nested renditions as well
 * as this one, and both save methods write those before this dictionary. Each save method returns
 * early when this object is already saved, so a nested rendition reached twice is written once per
 * stream or save session.
 */
using System;

using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.PDFFile.PDFDictionaries;
using GARSALIX.Components.PDF4NET.PDFFile.PDFRenderingContent;
using System.Text;

namespace GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObjects
{
	/// <summary>
	/// Summary description for PDFImportedObjectRenditionFirstDerivative.
	/// </summary>
	internal class PDFImportedObjectRenditionFirstDerivative:PDFImportedObject
	{
		#region Private members
		/// <summary>
		/// Written unchanged after /S; an empty value leaves the entry out.
		/// </summary>
		string rendStreamType = "";
		/// <summary>
		/// Encrypted and written after /N; an empty value leaves the entry out, and the value
		/// "NullString" writes /N with an empty string.
		/// </summary>
		string rendStreamData = "";
		/// <summary>
		/// Each of these five, when set, is saved before this dictionary and referenced by object
		/// number under MH, BE, C, P or SP.
		/// </summary>
		GARSALIX.Components.PDF4NET.PDFFile.PDFDictionaries.PDFDictionaryRenditionMediaCriteria mh = null;
		GARSALIX.Components.PDF4NET.PDFFile.PDFDictionaries.PDFDictionaryRenditionMediaCriteria be = null;
		PDFDictionaryRenditionColorSpace c = null;
		PDFArrayRenditionPlayParameters p = null;
		PDFDictionaryRenditionSynchronizedPlayback sp = null;
		/// <summary>
		/// Every item is cast to PDFImportedObjectRenditionFirstDerivative by each save, prepare,
		/// count and assign method, so an item of another type fails there; a null list leaves /R
		/// out.
		/// </summary>
		System.Collections.ArrayList renditions = null;
		#endregion

		#region Constructor
		public PDFImportedObjectRenditionFirstDerivative():base()
		{ }
		#endregion

		#region Public methods
		public string S
		{
			set 
			{
				rendStreamType = value;
			}
			get 
			{
				return rendStreamType;
			}
		}

		public string N
		{
			set	
			{
				rendStreamData = value;
			}
			get 
			{
				return rendStreamData;
			}
		}

		public GARSALIX.Components.PDF4NET.PDFFile.PDFDictionaries.PDFDictionaryRenditionMediaCriteria MH
		{
			set 
			{
				mh = value;
			}
			get 
			{
				return mh;
			}
		}

		public GARSALIX.Components.PDF4NET.PDFFile.PDFDictionaries.PDFDictionaryRenditionMediaCriteria BE
		{
			set 
			{
				be = value;
			}
			get 
			{
				return be;
			}
		}

		public PDFDictionaryRenditionColorSpace C
		{
			set 
			{
				c = value;
			}
			get 
			{
				return c;
			}
		}

		public PDFArrayRenditionPlayParameters P
		{
			set 
			{
				p = value;
			}
			get 
			{
				return p;
			}
		}

		public PDFDictionaryRenditionSynchronizedPlayback SP
		{
			set 
			{
				sp = value;
			}
			get 
			{
				return sp;
			}
		}

		/// <summary>
		/// Gets the renditions collection 
		/// </summary>
		public System.Collections.ArrayList Renditions
		{
			get
			{
				return renditions;
			}
			set
			{
				renditions = value;
			}
		}

		/// <summary>
		/// Stream-based save: it skips all work when already written to this same stream. Otherwise
		/// it writes each set child and each nested rendition, then calls base, then emits this
		/// dictionary, so the referenced objects precede this one in the stream.
		/// </summary>
		internal override void saveObject(System.IO.Stream stream,  ref int b)
		{
			if ( isObjectSaved && lastSaveObjectStream == stream )
				return;

			if (mh != null)
			{
				// The child borrows this object's document only for its own save and is detached
				// again right after.
				mh.setDocument(document);
				mh.saveObject(stream, ref b);
				mh.setDocument(null);
			}
			if (be != null)
			{
				be.setDocument(document);
				be.saveObject(stream, ref b);
				be.setDocument(null);
			}
			if (c != null)
			{
				c.setDocument(document);
				c.saveObject(stream, ref b);
				c.setDocument(null);
			}
			if (p != null)
			{
				p.setDocument(document);
				p.saveObject(stream, ref b);
				p.setDocument(null);
			}
			if (sp != null)
			{
				sp.setDocument(document);
				sp.saveObject(stream, ref b);
				sp.setDocument(null);
			}
			// Save renditions collection
			if (renditions != null)
			{
				for(int i = 0;i < renditions.Count;i++)
				{
					// Nested renditions are saved recursively, so each one writes its own children
					// before itself.
					PDFImportedObjectRenditionFirstDerivative rendSecDeriv = (PDFImportedObjectRenditionFirstDerivative)renditions[i];
					rendSecDeriv.setDocument(document);
					rendSecDeriv.saveObject(stream, ref b);
					rendSecDeriv.setDocument(null);
				}
			}
			base.saveObject(stream, ref b);
			StringBuilder buffer = new StringBuilder();
			string outData = "";

			// The dictionary is opened with this object's number and generation 0.
			buffer.AppendFormat("{0} 0 obj\n<<\n/Type /Rendition\n", objectID);
	
			// Rendition Type
			if(rendStreamType != "")
				buffer.AppendFormat("/S {0}\n", rendStreamType);
			// The data of the rendition
			if(rendStreamData != "")
			{
                // The "NullString" marker is replaced in the field itself, so a later save of this
                // object finds an empty value and omits /N.
                if (rendStreamData == "NullString")
                    rendStreamData = "";
                // The ASCII bytes are encrypted with the document's security manager, this
                // object's number and generation 0; Encoding.ASCII turns any non-ASCII character
                // into '?' first.
                outData = GARSALIX.Components.PDF4NET.Security.PDF4NETSymmetricEncryption.Encrypt(document.SecurityManager, (int)objectID, 0,System.Text.Encoding.ASCII.GetBytes(rendStreamData));
				buffer.AppendFormat("/N {0}\n", outData);
			}
			// Media criteria and play parameters
			if (mh != null)
				buffer.AppendFormat("/MH {0} 0 R\n", mh.getObjectID());
			if (be != null)
				buffer.AppendFormat("/BE {0} 0 R\n", be.getObjectID());
			if (c != null)
				buffer.AppendFormat("/C {0} 0 R\n", c.getObjectID());
			if (p != null)
				buffer.AppendFormat("/P {0} 0 R\n", p.getObjectID());
			if (sp != null)
				buffer.AppendFormat("/SP {0} 0 R\n", sp.getObjectID());
			// Write renditions collection
			if (renditions != null)
			{
				// Object numbers are listed with a trailing space each, e.g. two items numbered 12
				// and 15 give "/R [12 0 R 15 0 R ]"; an empty list still writes "/R []".
				buffer.Append("/R [");
				for(int i = 0;i < renditions.Count;i++)
				{
					PDFImportedObjectRenditionFirstDerivative rendSecDeriv = (PDFImportedObjectRenditionFirstDerivative)renditions[i];
					buffer.AppendFormat("{0} 0 R ", rendSecDeriv.getObjectID());
				}
				buffer.Append("]\n");
			}

			buffer.Append(">>\nendobj\n");
			// write to stream creator
			writeStringToStream(stream, buffer.ToString());
		}

		/// <summary>
		/// Prepares every set child and nested rendition before this object's own preparation in
		/// base.
		/// </summary>
		internal override void prepareObject(System.IO.Stream stream)
		{
			if (mh != null)
				mh.prepareObject(stream);
			if (be != null)
				be.prepareObject(stream);
			if (c != null)
				c.prepareObject(stream);
			if (p != null)
				p.prepareObject(stream);
			if (sp != null)
				sp.prepareObject(stream);
			// Prepare all items in the renditions collection
			if (renditions != null)
			{
				for(int i = 0;i < renditions.Count;i++)
				{
					PDFImportedObjectRenditionFirstDerivative rendSecDeriv = (PDFImportedObjectRenditionFirstDerivative)renditions[i];
					rendSecDeriv.prepareObject(stream);
				}
			}
			base.prepareObject(stream);
		}

		/// <summary>
		/// Returns how many referenced objects not yet counted under countID hang below this one,
		/// excluding this object itself and discarding the base result. Example: mh uncounted with
		/// 2 descendants, plus one uncounted nested rendition with none, gives (1+2)+(1+0)=4.
		/// Children already counted under the same ID add nothing, so shared ones count once.
		/// </summary>
		internal override int countObjects(System.Guid countID)
		{		
			base.countObjects (countID);
			int l = 0;

			if (mh != null && !mh.isCounted(countID))
			{
				l++;
				int nrOfObjToBeMix = mh.countObjects(countID);
				l += nrOfObjToBeMix;
			}
			if (be != null && !be.isCounted(countID))
			{
				l++;
				int nrOfObjToBeMix = be.countObjects(countID);
				l += nrOfObjToBeMix;
			}
			if (c != null && !c.isCounted(countID) )
			{
				l++;
				int nrOfObjToBeMix = c.countObjects(countID);
				l += nrOfObjToBeMix;
			}
			if (p != null && !p.isCounted(countID))
			{
				l++;
				int nrOfObjToBeMix = p.countObjects(countID);
				l += nrOfObjToBeMix;
			}
			if (sp != null && !sp.isCounted(countID))
			{
				l++;

				int nrOfObjToBeMix = sp.countObjects(countID);
				l += nrOfObjToBeMix;
			}
			// Count the objects of the renditions collection
			if (renditions != null)
			{
				for(int i = 0;i < renditions.Count;i++)
				{
					PDFImportedObjectRenditionFirstDerivative rendSecDeriv = (PDFImportedObjectRenditionFirstDerivative)renditions[i];
					if (!rendSecDeriv.isCounted(countID))
					{
						l++;
						int nrOfObjToBeMix = rendSecDeriv.countObjects(countID);
						l += nrOfObjToBeMix;
					}				
				}
			}
			isObjectCounted =true;
			return l;
		}
		#endregion Public methods

		#region Internal methods
		/// <summary>
		/// Assigns the object and its referenced objects, including the renditions collection, to the first page.
		/// </summary>
		/// <param name="firstPageID"> ID of the first page into which the object will be written.</param>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			// Base runs first, then every set child and nested rendition gets the same page ID;
			// nested items are cast with as, so a null or foreign item throws
			// NullReferenceException here.
			base.AssignObjectToFirstPage(firstPageID);
			if (mh != null)
				mh.AssignObjectToFirstPage(firstPageID);
			if (be != null)
				be.AssignObjectToFirstPage(firstPageID);
			if (c != null)
				c.AssignObjectToFirstPage(firstPageID);
			if (p != null)
				p.AssignObjectToFirstPage(firstPageID);
			if (sp != null)
				sp.AssignObjectToFirstPage(firstPageID);
			if (renditions != null)
			{
				for(int i = 0;i < renditions.Count;i++)
					(renditions[i] as PDFImportedObjectRenditionFirstDerivative).AssignObjectToFirstPage(firstPageID);
			}
		}

		/// <summary>
		/// Assigns object IDs to this object, its referenced objects and the renditions collection.
		/// </summary>
		/// <param name="saveSessionID">Current save session ID.</param>
		/// <param name="pdfObjectID">Last object ID to be assigned.</param>
		/// <param name="assignMode">Specifies objects which are assigned object
		/// IDs.</param>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			// Children and nested renditions are numbered before this object, with pdfObjectID
			// passed by ref so numbering continues through all of them before base handles this
			// one.
			if (mh != null)
				mh.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if (be != null)
				be.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if (c != null)
				c.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if (p != null)
				p.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if (sp != null)
				sp.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			//assign the object id to renditions collection items by calling AssignObjectID method for these 
			if (renditions != null)
			{
				for(int i = 0;i < renditions.Count;i++)
				{
					PDFImportedObjectRenditionFirstDerivative rendSecDeriv = (PDFImportedObjectRenditionFirstDerivative)renditions[i];
					rendSecDeriv.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
				}
			}
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// Saves the PDFImportedObjectRenditionFirstDerivative object to a specified stream.
		/// </summary>
		/// <param name="doc">PDFDocument to which the rendition object belongs.</param>
		/// <param name="pdfStream">Stream where the PDFImportedObjectRenditionFirstDerivative object will be written.</param>
		protected internal override void SaveObject(PDFDocument doc,System.IO.Stream pdfStream)
		{
			//check if the object was saved before
			if (IsSaved(doc.getSaveSessionID())) 
				return;
			// Save the mh media criteria
			if (mh != null)
				mh.SaveObject(doc, pdfStream);
			// Save the be media criteria
			if (be != null)
				be.SaveObject(doc, pdfStream);
			// Save the colorspace
			if (c != null)
				c.SaveObject(doc, pdfStream);
			// Save the play parameters
			if (p != null)
				p.SaveObject(doc, pdfStream);
			// Save the synchronized play parameters
			if (sp != null)
				sp.SaveObject(doc, pdfStream);
			// Save renditions collection
			if (renditions != null)
			{
				// Nested renditions use the same session-based path, so each is skipped if already
				// saved in this session.
				for(int i = 0;i < renditions.Count;i++)
				{
					PDFImportedObjectRenditionFirstDerivative rendSecDeriv = (PDFImportedObjectRenditionFirstDerivative)renditions[i];
					rendSecDeriv.SaveObject(doc, pdfStream);
				}
			}
			// Base runs after all children, so they precede this dictionary in the output.
			base.SaveObject(doc,pdfStream);
			StringBuilder buffer = new StringBuilder();
			string outData = "";

			buffer.AppendFormat("{0} 0 obj\n<<\n/Type /Rendition\n", objectID);		
			// Rendition Type
			if(rendStreamType != "")
				buffer.AppendFormat("/S {0}\n", rendStreamType);
			// The data of the rendition
			if(rendStreamData != "")
			{
                // The marker is cleared in the field on this path too.
                if (rendStreamData == "NullString")
                    rendStreamData = "";
                // Same encryption as the stream path, taking the security manager from doc.
                outData = GARSALIX.Components.PDF4NET.Security.PDF4NETSymmetricEncryption.Encrypt(doc.SecurityManager, (int)objectID, 0,System.Text.Encoding.ASCII.GetBytes(rendStreamData));
				buffer.AppendFormat("/N {0}\n", outData);
			}
			// Media criteria and play parameters
			if (mh != null)
				buffer.AppendFormat("/MH {0} 0 R\n", mh.getObjectID());
			if (be != null)
				buffer.AppendFormat("/BE {0} 0 R\n", be.getObjectID());
			if (c != null)
				buffer.AppendFormat("/C {0} 0 R\n", c.getObjectID());
			if (p != null)
				buffer.AppendFormat("/P {0} 0 R\n", p.getObjectID());
			if (sp != null)
				buffer.AppendFormat("/SP {0} 0 R\n", sp.getObjectID());
			// Write renditions collection
			if (renditions != null)
			{
				buffer.Append("/R [");
				for(int i = 0;i < renditions.Count;i++)
				{
					PDFImportedObjectRenditionFirstDerivative rendSecDeriv = (PDFImportedObjectRenditionFirstDerivative)renditions[i];
					buffer.AppendFormat("{0} 0 R ", rendSecDeriv.getObjectID());
				}
				buffer.Append("]\n");
			}
			buffer.Append(">>\nendobj\n");
			// write to stream creator
			long pos = pdfStream.Position;
			WriteObjectToStream(pdfStream, buffer);
			// The bytes written are measured by the stream position before and after; here length
			// holds the end position, so length - pos is the object's size recorded with the
			// document.
			long length = pdfStream.Position;
			doc.setObjectLength(objectID, length - pos);
		}
		#endregion Internal methods
	}
}
