using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Collections;

using GARSALIX.Components.PDF4NET.Security;

namespace GARSALIX.Components.PDF4NET.Cos
{
	/// <summary>
	/// PDF object with an associated dictionary and/or stream
	/// </summary>
	public class PDFCosObject : PDFObject
	{
		/// <summary>
		/// The PDF Dictionary for object
		/// </summary>
		private PDFDictionary dictionary;

		/// <summary>
		/// The object number from source document
		/// </summary>
		private long sourceObjectID;

		/// <summary>
		/// The object number assigned
		/// </summary>
		private long objectID;

		/// <summary>
		/// The sequence number
		/// </summary>
		private long sequenceNumber;

		/// <summary>
		/// The byffer for the Stream
		/// </summary>
		private MemoryStream stream;

		/// <summary>
		/// Indicates whether the object was already disposed
		/// </summary>
		private bool isDisposed;


		/// <summary>
		/// Initializes a new instance of the PDFCosObject class
		/// </summary>
		public PDFCosObject()
			: this(new PDFDictionary())
		{
		}


		/// <summary>
		/// Initializes a new instance of the PDFCosObject class
		/// </summary>
		public PDFCosObject(PDFDictionary dictionary)
		{
			// A freshly built object has no source id and counts as modified, so every save writes
			// it in full.
			this.dictionary = dictionary;
			objectModified = true;
			sourceObjectID = 0;
		}


		#region Public Properties

		/// <summary>
		/// Gets the position of the object in the output doc
		/// </summary>
		internal long ObjectOffset
		{
			get { return (objectOffset); }
		}
		private long objectOffset;


		/// <summary>
		/// Gets or sets the id of the save session that wrote/matched the current object
		/// </summary>
		internal int SaveSessionID
		{
			get { return (saveSessionID); }
			set { saveSessionID = value; }
		}
		private int saveSessionID;


		/// <summary>
		/// Gets or sets a value that indicates if the object was modified since reading/creating it
		///	and thus the entire object must be rewritten to the output doc,
		///	and/or the dictionary was modified, and thus all the dependent objects
		///	should know that they need to write themselves again
		/// </summary>
		internal bool Modified
		{
			// The object counts as modified if either its own flag or its dictionary's flag is
			// set; the setter clears or sets both together.
			get { return (objectModified || dictionary.Modified); }
			set 
			{ 
				objectModified = value;
				dictionary.Modified = value;
			}
		}
		private bool objectModified;


		/// <summary>
		/// Gets the dictionary attached to this object
		/// </summary>
		public PDFDictionary Dictionary
		{
			get { return (dictionary); }
			internal set { dictionary = value; }
		}


		/// <summary>
		/// Gets or sets the sequence number (used mainly for debugging)
		/// </summary>
		internal long SequenceNumber
		{
			get { return (sequenceNumber); }
			set { sequenceNumber = value; }
		}


		/// <summary>
		/// Gets or sets the id of the object in the source document; 
		///	when greater than 0, it indicates that the object was
		///	read from a PDF document; if it is 0 it indicates an
		///	internal object of the document (created/cloned in-memory)
		/// </summary>
		internal long SourceObjectID
		{
			get { return (sourceObjectID); }
			set { sourceObjectID = value; }
		}


		/// <summary>
		/// Gets or sets the id of the object in the output document - this
		///	can be used only during saving
		/// </summary>
		public long ObjectID
		{
			get { return (objectID); }
			internal set { objectID = value; }
		}


		/// <summary>
		/// Gets or sets the actual memory stream of the object
		/// </summary>
		internal MemoryStream InternalStream
		{
			get { return (stream); }
			set { stream = value; }
		}


		/// <summary>
		/// Gets or sets the data of the PDF stream of the object without decoding
		/// </summary>
		public byte[] Stream
		{
			get
			{
				if (stream == null)
					return null;

				// ToArray returns a copy, so changing the returned bytes does not alter the stored
				// stream.
				return (stream.ToArray());
			}
			set
			{
				if (value != null)
				{
					// The stored stream is a new buffer holding a copy of the given bytes; a null
					// value removes the stream.
					stream = new MemoryStream();
					stream.Write(value, 0, value.Length);
				}
				else
					stream = null;
			}
		}


		/// <summary>
		/// Gets the data of the PDF stream of the object decoded
		/// </summary>
		public byte[] DecodedStream
		{
			get
			{
				// When there is no /Filter entry, the empty filter name is passed on to
				// PDFCosTools.Flat.
				string filter = dictionary.GetString("/Filter", "");
				return (PDFCosTools.Flat(Stream, filter));
			}
		}
		#endregion


		/// <summary>
		/// Returns a string representation of this object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string streamText = (Stream == null) ? 
				"" : "stream\r\n<stream data here>\r\nendstream\r\n";

			// The stream data is replaced by a placeholder, so this text is a readable summary
			// only and is not the bytes written to the file.
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} obj\r\n{2}\r\n{3}endobj",
				objectID, sequenceNumber, dictionary, streamText);
		}


		/// <summary>
		/// Assigns a new output id to this object once per save session,
		///	when parentage is requested
		/// </summary>
		internal long PrepareForSaving(Save save, long newObjectID, bool parentage)
		{
			// Without parentage, no id is assigned and the counter comes back unchanged.
			if (parentage == false)
				return (newObjectID);

			// An object gets a new id at most once per save session, however many times it is
			// reached.
			bool shouldAssignID =
				(saveSessionID != save.SessionID);

			saveSessionID = save.SessionID;

			// re-assign anyway the id for the objects having the save session id changed
			if (shouldAssignID == true)
			{
				objectID = newObjectID;
				newObjectID++;
			}

			// The /Parent link is taken out during the walk so that the recursion does not climb
			// back up the page tree and loop; it is put back afterwards.
			PDFCosObject parent = Dictionary.GetCosObject("/Parent", null);
			Dictionary.Remove("/Parent");

			newObjectID = PrepareForSaving(dictionary, save, newObjectID);

			if (parent != null)
				Dictionary.SetCosObject("/Parent", parent);

			return (newObjectID);
		}


		private long PrepareChildrenForSaving(PDFDictionary dictionary, Save save, long newObjectID)
		{
			// Referenced objects are visited with parentage off, so they get no ids here; this
			// only walks nested dictionaries and arrays.
			string[] keys = dictionary.Keys;

			foreach (string key in keys)
			{
				PDFCosObject value = dictionary.GetCosObject(key, null);
				if (value != null)
				{
					newObjectID = value.PrepareForSaving(save, newObjectID, false);
					continue;
				}

				PDFDictionary valueDictionary = dictionary.GetDictionary(key, null);
				if (valueDictionary != null)
				{
					newObjectID = PrepareChildrenForSaving(valueDictionary, save, newObjectID);
					continue;
				}

				PDFArray valueArray = dictionary.GetArray(key, null);
				if (valueArray != null)
				{
					newObjectID = PrepareChildrenForSaving(valueArray, save, newObjectID);
					continue;
				}
			}

			return (newObjectID);
		}


		private long PrepareChildrenForSaving(PDFArray array, Save save, long newObjectID)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PDFCosObject value = array.GetObject(i) as PDFCosObject;
				if (value != null)
				{
					newObjectID = value.PrepareForSaving(save, newObjectID, false);
					continue;
				}

				PDFDictionary valueDictionary = array.GetObject(i) as PDFDictionary;
				if (valueDictionary != null)
				{
					newObjectID = PrepareChildrenForSaving(valueDictionary, save, newObjectID);
					continue;
				}

				PDFArray valueArray = array.GetObject(i) as PDFArray;
				if (valueArray != null)
				{
					newObjectID = PrepareChildrenForSaving(valueArray, save, newObjectID);
					continue;
				}
			}

			return (newObjectID);
		}
		
		
		/// <summary>
		/// Assigns the output id of this object and of the objects it references,
		///	once per save session
		/// </summary>
		internal long PrepareForSaving(Save save, long newObjectID)
		{
			// Objects already reached in this session are skipped, which also stops cycles in the
			// object graph.
			if (saveSessionID == save.SessionID)
				return (newObjectID);

			saveSessionID = save.SessionID;

			// re-assign anyway the id for the objects having the save session id changed
			if ((Modified && save.IsIncrementalUpdate == true && 
				(sourceObjectID == 0 || objectID == 0)) || 
				save.IsIncrementalUpdate == false)
			{
				objectID = newObjectID;
				newObjectID++;

				// Only full saves record the object in AssignedObjects.
				if (!save.IsIncrementalUpdate)
					save.AssignedObjects[this] = true;
			}


			PDFCosObject parent = Dictionary.GetCosObject("/Parent", null);
			PDFCosObject prev = Dictionary.GetCosObject("/Prev", null);

			// detach the parent link so the traversal does not walk back up the tree
			//
			bool modified = Dictionary.Modified;

			Dictionary.Remove("/Parent");

			newObjectID = PrepareForSaving(dictionary, save, newObjectID);

			if (parent != null)
			{
				Dictionary.SetCosObject("/Parent", parent);
				Dictionary.Modified = modified;
			}
			if (prev != null)
			{
				Dictionary.SetCosObject("/Prev", prev);
				Dictionary.Modified = modified;
			}


			return (newObjectID);
		}


		/// <summary>
		/// Assigns the output ids starting with the kids of the page tree,
		///	then the rest of the entries of this object
		/// </summary>
		internal long PrepareForSavingPages(Save save, long newObjectID)
		{
			// This assumes /Pages and its /Kids are present; a missing entry causes a
			// NullReferenceException. The page kids are numbered first, so pages get the lowest
			// new ids.
			PDFCosObject pages = Dictionary.GetCosObject("/Pages", null);

			PDFArray kids = pages.Dictionary.GetArray("/Kids", null);
			for (int i = 0; i < kids.Length; i++)
			{
				PDFCosObject child = kids.GetObject(i) as PDFCosObject;
				if (child != null)
				{
					newObjectID = child.PrepareForSaving(save, newObjectID);
				}			
			}
	
			string[] keys = Dictionary.Keys;
			foreach (string key in keys)
			{
				// /Pages itself is skipped in the loop below; only its kids were numbered above.
				if (key == "/Pages") continue;
				PDFCosObject value = Dictionary.GetCosObject(key, null);
				if (value != null)
				{
					newObjectID = value.PrepareForSaving(save, newObjectID);
					continue;
				}

				PDFDictionary valueDictionary = Dictionary.GetDictionary(key, null);
				if (valueDictionary != null)
				{
					newObjectID = PrepareForSaving(valueDictionary, save, newObjectID);
					continue;
				}

				PDFArray valueArray = Dictionary.GetArray(key, null);
				if (valueArray != null)
				{
					newObjectID = PrepareForSavingPages(valueArray, save, newObjectID);
					continue;
				}
			}


			return (newObjectID);
		}


		internal virtual long PrepareForSaving(PDFDictionary dictionary, Save save, long newObjectID)
		{
			string[] keys = dictionary.Keys;

			foreach (string key in keys)
			{
				PDFCosObject value = dictionary.GetCosObject(key, null);
				if (value != null)
				{
					newObjectID = value.PrepareForSaving(save, newObjectID);
					continue;
				}

				PDFDictionary valueDictionary = dictionary.GetDictionary(key, null);
				if (valueDictionary != null)
				{
					newObjectID = PrepareForSaving(valueDictionary, save, newObjectID);
					continue;
				}

				PDFArray valueArray = dictionary.GetArray(key, null);
				if (valueArray != null)
				{
					newObjectID = PrepareForSavingPages(valueArray, save, newObjectID);
					continue;
				}
			}

			return (newObjectID);
		}


		internal long PrepareForSavingPages(PDFArray array, Save save, long newObjectID)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PDFCosObject value = array.GetObject(i) as PDFCosObject;
				if (value != null)
				{
					newObjectID = value.PrepareForSaving(save, newObjectID);
					continue;
				}

				PDFDictionary valueDictionary = array.GetObject(i) as PDFDictionary;
				if (valueDictionary != null)
				{
					newObjectID = PrepareForSaving(valueDictionary, save, newObjectID);
					continue;
				}

				PDFArray valueArray = array.GetObject(i) as PDFArray;
				if (valueArray != null)
				{
					newObjectID = PrepareForSavingPages(valueArray, save, newObjectID);
					continue;
				}
			}

			return (newObjectID);
		}

		
		/// <summary>
		/// Call this after the save operation has finished to indicate
		///	that the objects should not be assumed as assigned
		/// </summary>
		internal void ResetAssignment()
		{
			// An id of 0 marks an object as already reset, which ends the recursion on shared or
			// cyclic references.
			if (objectID == 0)
				return;

			objectID = 0;

			// Every reset object is flagged as modified, so the next save writes it again.
			objectModified = true;
			ResetAssignment(Dictionary);
		}


		internal void ResetAssignment(PDFDictionary dictionary)
		{
			string[] keys = dictionary.Keys;

			foreach (string key in keys)
			{
				PDFCosObject value = dictionary.GetCosObject(key, null);
				if (value != null)
				{
					value.ResetAssignment();
					continue;
				}

				PDFDictionary valueDictionary = dictionary.GetDictionary(key, null);
				if (valueDictionary != null)
				{
					ResetAssignment(valueDictionary);
					continue;
				}

				PDFArray valueArray = dictionary.GetArray(key, null);
				if (valueArray != null)
				{
					ResetAssignment(valueArray);
					continue;
				}
			}
		}


		internal void ResetAssignment(PDFArray array)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PDFCosObject value = array.GetObject(i) as PDFCosObject;
				if (value != null)
				{
					value.ResetAssignment();
					continue;
				}

				PDFDictionary valueDictionary = array.GetObject(i) as PDFDictionary;
				if (valueDictionary != null)
				{
					ResetAssignment(valueDictionary);
					continue;
				}

				PDFArray valueArray = array.GetObject(i) as PDFArray;
				if (valueArray != null)
				{
					ResetAssignment(valueArray);
					continue;
				}
			}
		}


		/// <summary>
		/// Compute the approx length of the object image
		/// </summary>
		internal override long ComputeLength( Dictionary<PDFObject, bool> written)
		{
			// An object that was already counted adds 0, so a shared object is counted only once.
			long length = 0;

			if (!written.ContainsKey(this))
			{
				written[this] = true;

				// The 16 bytes are an estimate for the "n 0 obj" and "endobj" wrapper around the
				// dictionary.
				length = Dictionary.ComputeLength(written) + 16;

				if (stream != null)
					length += stream.Length;
			}
			return (length);
		}


		#region Internal Methods

		/// <summary>
		/// Save this object into the Save object provided
		/// </summary>
		internal override void Save(Save save, PDFSecurityManager securityManager, long newObjectID)
		{
			// don't save an object twice - the isSaved flags are used
			if (IsObjectSaved(save.SessionID) == true)
				return;

			// The base call is made before anything is written; IsObjectSaved above relies on the
			// session id it records.
			base.Save(save, securityManager, newObjectID);

			byte[] data;
			byte[] dataSrc;

			PDFCosObject parent;
			PDFCosObject prev;
			bool modified;


			// write the object only when it changed or when doing a full save
			if (Modified || save.IsIncrementalUpdate == false)
			{
				// get the content an compute the new length
				data = null;
				// The stream is encrypted with this object's id, so ObjectID must already be
				// assigned before Save runs.
				dataSrc = Stream;
				if (dataSrc != null)
				{
					// PDF standards require that the strings and the stream must be encrypted
					// content if the document is encrypted 
					data = PDFCosTools.Copy(securityManager, (int)objectID, 0, dataSrc);

					// /Length must be set before the dictionary is written and must equal the size
					// of the encrypted data, which can differ from the raw size.
					dictionary.SetInt32("/Length", data.Length);
				}


				// mark the object offset - useful for the xref tables
				objectOffset = save.DestinationStream.Position;
				// The generation number is always written as 0.
				long objectNumber = objectID;
				WriteValueToStream(save.DestinationStream, string.Format(
					CultureInfo.InvariantCulture, "{0} 0 obj\n", objectNumber));
				
				// The dictionary's strings are encrypted under this object's id.
				dictionary.Save(save, securityManager, objectID);
				
				// write now the stream of the object
				if (data != null)
				{
					WriteValueToStream(save.DestinationStream, "\nstream\n");
					save.DestinationStream.Write(data, 0, data.Length);
					WriteValueToStream(save.DestinationStream, "\nendstream");
				}
				
				WriteValueToStream(save.DestinationStream, "\nendobj\n");
			}
			
			// update the save info only when we are doing partial save
			if (save.IsPartialFlush)
				save.Xref[ObjectID] = objectOffset;
			
			
			// detach the parent and previous links so that saving the
			// referenced objects does not walk back up the tree
			//
			parent = Dictionary.GetCosObject("/Parent", null);
			// Both /Parent and /Prev are detached here, while the xref pass detaches only /Parent.
			prev = Dictionary.GetCosObject("/Prev", null);
			modified = Dictionary.Modified;
			
			Dictionary.Remove("/Parent");
			Dictionary.Remove("/Prev");
			
			// Referenced objects are saved after this object's text is finished, so their "obj"
			// blocks never appear inside this one.
			Save(dictionary, save, securityManager);
			
			if (parent != null)
			{
				Dictionary.SetCosObject("/Parent", parent);
				Dictionary.Modified = modified;
			}
			if (prev != null)
			{
				Dictionary.SetCosObject("/Prev", prev);
				Dictionary.Modified = modified;
			}
		}


		/// <summary>
		/// Save this object into the Save object provided
		/// </summary>
		internal virtual void Save(
			PDFDictionary dictionary, Save save, PDFSecurityManager securityManager)
		{
			// This read of /Type must stay; the accessor call may have side effects in the
			// dictionary.
			dictionary.GetString("/Type", "");	// do not remove

			string[] keys = dictionary.Keys;

			foreach (string key in keys)
			{
				PDFCosObject value = dictionary.GetCosObject(key, null);
				if (value != null)
				{
					// The id passed here is ignored for indirect objects, because each one
					// encrypts with its own ObjectID.
					value.Save(save, securityManager, 0L);
					continue;
				}

				PDFDictionary valueDictionary = dictionary.GetDictionary(key, null);
				if (valueDictionary != null)
				{
					Save(valueDictionary, save, securityManager);
					continue;
				}
				
				PDFArray valueArray = dictionary.GetArray(key, null);
				if (valueArray != null)
				{
					Save(valueArray, save, securityManager);
					continue;
				}
			}
		}
		
		
		/// <summary>
		/// Save this object into the Save object provided
		/// </summary>
		internal virtual void Save2(
			PDFDictionary dictionary, Save save, PDFSecurityManager securityManager)
		{
			dictionary.GetString("/Type", "");	// do not remove

			// lv is used as a queue; the first item is removed once its entries are queued.
			List<PDFObject> lv = new List<PDFObject>();
			lv.Add(dictionary);
			while (lv.Count > 0)
			{
				PDFDictionary valueDictionary = lv[0] as PDFDictionary;
				if (valueDictionary != null)
				{
					string[] keys2 = valueDictionary.Keys;
					foreach (string key in keys2)
					{
						PDFCosObject value = valueDictionary.GetCosObject(key, null);
						if (value != null)
						{
							lv.Add(value);
							continue;
						}

						PDFDictionary valueDictionary2 = valueDictionary.GetDictionary(key, null);
						if (valueDictionary2 != null)
						{
							lv.Add(valueDictionary2);
							continue;
						}

						PDFArray valueArray2 = valueDictionary.GetArray(key, null);
						if (valueArray2 != null)
						{
							lv.Add(valueArray2);
							continue;
						}
					}
				}

				PDFArray valueArray = lv[0] as PDFArray;
				if (valueArray != null)
				{
					for (int i = 0; i < valueArray.Length; i++)
					{
						PDFCosObject value = valueArray[i] as PDFCosObject;
						if (value != null)
						{
							lv.Add(value);
							continue;
						}

						PDFDictionary valueDictionary2 = valueArray[i] as PDFDictionary;
						if (valueDictionary2 != null)
						{
							lv.Add(valueDictionary2);
							continue;
						}

						PDFArray valueArray2 = valueArray[i] as PDFArray;
						if (valueArray2 != null)
						{
							lv.Add(valueArray2);
							continue;
						}
					}
				}

				lv.RemoveAt(0);
			}
		}


		internal void Save(
			PDFArray array, Save save, PDFSecurityManager securityManager)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PDFCosObject value = array.GetObject(i) as PDFCosObject;
				if (value != null)
				{
					value.Save(save, securityManager, -1L);
					continue;
				}

				PDFDictionary valueDictionary = array.GetObject(i) as PDFDictionary;
				if (valueDictionary != null)
				{
					Save(valueDictionary, save, securityManager);
					continue;
				}

				PDFArray valueArray = array.GetObject(i) as PDFArray;
				if (valueArray != null)
				{
					Save(valueArray, save, securityManager);
					continue;
				}
			}
		}




		/// <summary>
		/// Write the XREF table for this object
		/// </summary>
		internal override void SaveXref(Save save)
		{
			// Each object writes its xref entry at most once per session.
			if (IsXrefSaved(save.SessionID) == true)
				return;

			base.SaveXref(save);

			// write the xref entry only when the object was written
			if (Modified || save.IsIncrementalUpdate == false)
			{
				if (save.IsIncrementalUpdate)
					save.Xref[ObjectID] = objectOffset;
				else
				{
					// Each classic xref entry is exactly 20 bytes: a ten-digit offset, the 00000
					// generation and the "n" flag, ending in space and LF. For example, offset
					// 1234 is written as "0000001234 00000 n \n".
					string xrefEntry = string.Format("{0:0000000000} 00000 n \n", objectOffset);
					WriteValueToStream(save.DestinationStream, xrefEntry);
				}
			}
			
			// Only incremental saves walk the children here; a full save writes its entries in the
			// order the caller chooses.
			if (save.IsIncrementalUpdate)
			{
				PDFCosObject parent = Dictionary.GetCosObject("/Parent", null);

				// detach the parent link so the traversal does not walk back up the tree
				//
				bool modified = Dictionary.Modified;
				
				Dictionary.Remove("/Parent");
				SaveXref(dictionary, save);
				
				if (parent != null)
				{
					Dictionary.SetCosObject("/Parent", parent);
					Dictionary.Modified = modified;
				}
			}
		}
		

		internal virtual void SaveXref(PDFDictionary dictionary, Save save)
		{
			dictionary.GetString("/Type", "");	// do not remove

			string[] keys = dictionary.Keys;

			foreach (string key in keys)
			{
				PDFCosObject value = dictionary.GetCosObject(key, null);
				if (value != null)
				{
					value.SaveXref(save);
					continue;
				}

				PDFDictionary valueDictionary = dictionary.GetDictionary(key, null);
				if (valueDictionary != null)
				{
					SaveXref(valueDictionary, save);
					continue;
				}

				PDFArray valueArray = dictionary.GetArray(key, null);
				if (valueArray != null)
				{
					SaveXref(valueArray, save);
					continue;
				}
			}
		}


		internal void SaveXref(PDFArray array, Save save)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PDFCosObject value = array.GetObject(i) as PDFCosObject;
				if (value != null)
				{
					value.SaveXref(save);
					continue;
				}

				PDFDictionary valueDictionary = array.GetObject(i) as PDFDictionary;
				if (valueDictionary != null)
				{
					SaveXref(valueDictionary, save);
					continue;
				}

				PDFArray valueArray = array.GetObject(i) as PDFArray;
				if (valueArray != null)
				{
					SaveXref(valueArray, save);
					continue;
				}
			}
		}

		#endregion

		
		#region Disposing

		/// <summary>
		/// Releases the stream and the dictionary of this object
		/// </summary>
		internal override void DisposeInternal()
		{
			if (isDisposed == true)
				return;
			isDisposed = true;

			if (stream != null)
			{
				stream.Close();
				stream = null;
			}
			// The dictionary is released after the stream, once the object is marked disposed.
			dictionary.DisposeInternal();
		}

		#endregion


		#region Object Logic

		/// <summary>
		/// Support for the object cloning
		/// </summary>
		/// <param name="cloningCache">The cache storing the cloned objects</param>
		/// <returns>The cloned object</returns>
		protected internal override PDFObject CloneObject(Hashtable cloningCache)
		{
			PDFObject result = null;

			// The cache maps each source object to its clone, so shared references and cycles map
			// onto one clone each.
			if (cloningCache[this] != null)
				result = cloningCache[this] as PDFObject;
			else
			{
				PDFCosObject newObject = new PDFCosObject();
				// The new object goes into the cache before its dictionary is cloned, so a
				// reference back to this object resolves to the new object and does not recurse
				// forever.
				cloningCache[this] = newObject;

				// regenerate the dictionary cross-references
				newObject.Dictionary = Dictionary.CloneObject(cloningCache) as PDFDictionary;

				// cloning the stream is just as easy as that :
				newObject.Stream = Stream;

				result = newObject;
			}

			return (result);
		}


		/// <summary>
		/// Support for the object cloning, non pdf attributes specific
		/// </summary>
		protected internal PDFCosObject CloneCosObject(Hashtable cloningCache, string[] noCloneKeys)
		{
			PDFCosObject result = null;

			if (cloningCache[this] != null)
				result = cloningCache[this] as PDFCosObject;
			else
			{
				PDFCosObject newObject = new PDFCosObject();
				cloningCache[this] = newObject;

				// Keys in noCloneKeys are handled by CloneDictionary and are not deep-cloned the
				// usual way.
				newObject.Dictionary = Dictionary.CloneDictionary(cloningCache, noCloneKeys);
				newObject.Stream = Stream;
				
				result = newObject;
			}

			return (result);
		}


		/// <summary>
		/// Method to be implemented in child classes that support object logic matching
		/// </summary>
		/// <param name="objectToMatch">The object to match against this</param>
		/// <returns>true if the objects are logically the same</returns>
		protected internal override bool IsLogicalMatch(PDFObject objectToMatch)
		{
			PDFCosObject cosObject = objectToMatch as PDFCosObject;
			if (cosObject == null)
				return (false);

			if (!Dictionary.IsLogicalMatch(cosObject.Dictionary))
				return (false);

			// Two objects match only when both their dictionaries and their raw, undecoded streams
			// are equal.
			return (PDFCosTools.EqualBytes(Stream, cosObject.Stream));
		}
		#endregion
	}
}
