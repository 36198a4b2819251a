/*
 * Writes one indirect PDF object (a dictionary with optional stream bytes) and every object of the
 * same type reachable through that dictionary, its nested dictionaries and its arrays. Output
 * takes three passes. OnPrepare numbers the objects, OnSave writes them and records each start
 * offset, and OnXRef emits cross-reference lines from those offsets, so the passes must run in
 * that order. Each pass carries a version value: OnPrepare compares it with the stored acd, and
 * saving and cross-referencing consult the base's IsEntryIn and IsXRefIn with it.
 */
namespace pdf4net_symbol00006
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Globalization;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.PDFFile;
	using GARSALIX.Components.PDF4NET.Security;

	internal class pdf4net_symbol000051 : global::pdf4net_symbol000041.pdf4net_symbol000051
	{
		#region Fields

		/// <summary>
		/// Byte offset in the output stream where this object's header begins; set by OnSave and
		/// written out by OnXRef.
		/// </summary>
		private long		acb;
		/// <summary>
		/// Set by the first Dispose so that later calls return at once.
		/// </summary>
		private bool		acc;
		/// <summary>
		/// Version of the last OnPrepare pass that numbered this object; starts at 0.
		/// </summary>
		private int			acd;
		/// <summary>
		/// Object dictionary; both constructors set it, and a null one makes OnPrepare, OnSave and
		/// Dispose throw.
		/// </summary>
		private global::pdf4net_symbol00004.pdf4net_symbol00004	ace;
		private long		acf;
		private long		acg;
		/// <summary>
		/// Object number assigned by OnPrepare, used in the obj header and as the object number for
		/// encryption; Length3 reads and sets it.
		/// </summary>
		private long		ach;
		/// <summary>
		/// Stream content before encryption; when null the object is written as a bare dictionary
		/// with no stream.
		/// </summary>
		private byte[]		aci;
		private ArrayList	acj;
		private float		ack;
		private byte[]		acl;
		#endregion Fields
		#region Constructors
		public pdf4net_symbol000051()
		{
			ace	= new global::pdf4net_symbol00004.pdf4net_symbol00004();
		}
		public pdf4net_symbol000051(global::pdf4net_symbol00004.pdf4net_symbol00004 dictionary)
		{
			ace = dictionary;
		}
		#endregion Constructors
		#region Properties
		public global::pdf4net_symbol00004.pdf4net_symbol00004 Dictionary
		{
			get { return ace;}
			set { ace = value; }
		}
		public long Length1
		{
			get { return acf;}
			set { acf = value; }
		}
		public long Length2
		{
			get { return acg;}
			set { acg = value; }
		}
		public long Length3
		{
			get { return ach;}
			set { ach = value; }
		}
		public byte[] Raw
		{
			get { return aci;}
			set { aci = value; }
		}
		public ArrayList PredefinedEncoding
		{
			get { return acj;}
			set { acj = value; }
		}
		public float HSize
		{
			get { return ack;}
			set { ack = value; }
		}
		public byte[] CFFRaw
		{
			get { return acl;}
			set { acl = value; }
		}
		#endregion Properties

		#region OnPrepare

		/// <summary>
		/// Takes the next free object number and returns the next free one after this object and
		/// all nested ones; for example id 5 gives this object 5 and nested objects start at 6. A
		/// repeated call with the same version returns id unchanged, so shared or cyclic references
		/// get one number. On a fresh object a call with version 0 also returns unchanged, because
		/// acd starts at 0.
		/// </summary>
		public long OnPrepare(int version, long id)
		{
			if (acd == version)
				return id;

			// The version is stored before recursing, so a cycle back to this object stops at the
			// check above.
			acd	= version;
			ach = id++;

			id = OnPrePrepare(ace, version, id);
			return id;
		}
		#endregion OnPrepare
		
		#region OnPrePrepare(pdf4net_symbol00004-Version-Long)
		/// <summary>
		/// Objects of this type are numbered through OnPrepare and dictionaries are searched
		/// recursively. In arrays only items that are objects of this type or dictionaries are
		/// followed, and other values are skipped. The running id is threaded through every call.
		/// </summary>
		private long OnPrePrepare(global::pdf4net_symbol00004.pdf4net_symbol00004 dictionary, int version, long id)
		{
			IDictionaryEnumerator id1 = dictionary.Entries.GetEnumerator();
			while (id1.MoveNext())
			{
				object entryValue = id1.Value;

				pdf4net_symbol000051 p = entryValue as pdf4net_symbol000051;
				if (p != null)
				{
					id = p.OnPrepare(version, id);
				}
				else
				{
					global::pdf4net_symbol00004.pdf4net_symbol00004 d = entryValue as global::pdf4net_symbol00004.pdf4net_symbol00004;
					if (d != null)
					{
						id = OnPrePrepare(d, version, id);
					}
					else
					{
						global::pdf4net_symbol000011.pdf4net_symbol00004 a = entryValue as global::pdf4net_symbol000011.pdf4net_symbol00004;
						if (a != null)
						{
							for (int e = 0; e < a.Items.Count; e++)
							{
								pdf4net_symbol000051 o = a.Items[e] as pdf4net_symbol000051;
								if (o != null)
								{
									id = o.OnPrepare(version, id);
								}
								else
								{
									global::pdf4net_symbol00004.pdf4net_symbol00004 d2 = a.Items[e] as global::pdf4net_symbol00004.pdf4net_symbol00004;
									if (d2 != null)
									{
										id = OnPrePrepare(d2, version, id);
									}
								}
							}
						}
					}
				}
			}
			return id;
		}
		#endregion OnPrePrepare(pdf4net_symbol00004-Version-Long)
		
		#region OnSave
		/// <summary>
		/// Needs OnPrepare first, since the header uses the object number it set; nested objects
		/// are saved with -1 as id.
		/// </summary>
		public override void OnSave(int version, PDFSecurityManager secManager, Stream w, long id)
		{
			if (IsEntryIn(version))
				return;

			base.OnSave(version, secManager, w, id);

			byte[] raw = null;
			
			if (aci != null)
			{
				// Encrypts with this object's number and generation 0, then sets /Length to the
				// encrypted size before the dictionary is written, so the length matches the bytes
				// that follow.
				raw = global::pdf4net_symbol00003.pdf4net_symbol00004.EncryptData(secManager, (int)ach, 0, aci);
				ace.Entries["/Length"] = new global::pdf4net_symbol00001.af(raw.Length);
			}

			/* XRef Table */
			acb = w.Position;

			// The offset taken just above points at this header line, which is what the
			// cross-reference entry must locate.
			Write(w, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n", ach));
			ace.OnSave(version, secManager, w, ach);
			if (raw != null)
			{
				Write(w, "\nstream\n");
				w.Write(raw, 0, raw.Length);
				Write(w, "\nendstream");
			}
			Write(w, "\nendobj\n");
			
			// Nested objects are written after endobj because one indirect object cannot be placed
			// inside another.
			OnPreSave(ace, version, secManager, w);
		}

		/// <summary>
		/// Same traversal as OnPrePrepare, writing each object of this type it finds with OnSave.
		/// </summary>
		private void OnPreSave(global::pdf4net_symbol00004.pdf4net_symbol00004 dictionary, int version, PDFSecurityManager secManager, Stream w)
		{
			IDictionaryEnumerator id1 = dictionary.Entries.GetEnumerator();
			while (id1.MoveNext())
			{
				object entryValue = id1.Value;

				pdf4net_symbol000051 p = entryValue as pdf4net_symbol000051;
				if (p != null)
				{
					p.OnSave(version, secManager, w, -1);
				}
				else
				{
					global::pdf4net_symbol00004.pdf4net_symbol00004 d = entryValue as global::pdf4net_symbol00004.pdf4net_symbol00004;
					if (d != null)
					{
						OnPreSave(d, version, secManager, w);
					}
					else
					{
						global::pdf4net_symbol000011.pdf4net_symbol00004 a = entryValue as global::pdf4net_symbol000011.pdf4net_symbol00004;
						if (a != null)
						{
							for (int e = 0; e < a.Items.Count; e++)
							{
								pdf4net_symbol000051 o = a.Items[e] as pdf4net_symbol000051;
								if (o != null)
								{
									o.OnSave(version, secManager, w, -1);
								}
								else
								{
									global::pdf4net_symbol00004.pdf4net_symbol00004 d2 = a.Items[e] as global::pdf4net_symbol00004.pdf4net_symbol00004;
									if (d2 != null)
									{
										OnPreSave(d2, version, secManager, w);
									}
								}
							}
						}
					}
				}
			}
		}
		#endregion OnSave

		#region OnXRef
		public override void OnXRef(int version, Stream w)
		{
			if (IsXRefIn(version))
				return;

			base.OnXRef(version, w);

			// Writes a 20-byte entry: 10-digit zero-padded offset, generation 00000 and n for in
			// use; offset 1234 gives "0000001234 00000 n " plus a newline.
			Write(w, string.Format("{0:0000000000} 00000 n \n", acb));

			OnPreXRef(ace, version, w);
		}

		/// <summary>
		/// Same traversal as OnPreSave, adding an entry for each nested object of this type.
		/// </summary>
		private void OnPreXRef(global::pdf4net_symbol00004.pdf4net_symbol00004 dictionary, int version, Stream w)
		{
			IDictionaryEnumerator id1 = dictionary.Entries.GetEnumerator();
			while (id1.MoveNext())
			{
				object entryValue = id1.Value;

				pdf4net_symbol000051 p = entryValue as pdf4net_symbol000051;
				if (p != null)
				{
					p.OnXRef(version, w);
				}
				else
				{
					global::pdf4net_symbol00004.pdf4net_symbol00004 d = entryValue as global::pdf4net_symbol00004.pdf4net_symbol00004;
					if (d != null)
					{
						OnPreXRef(d, version, w);
					}
					else
					{
						global::pdf4net_symbol000011.pdf4net_symbol00004 a = entryValue as global::pdf4net_symbol000011.pdf4net_symbol00004;
						if (a != null)
						{
							for (int e = 0; e < a.Items.Count; e++)
							{
								pdf4net_symbol000051 o = a.Items[e] as pdf4net_symbol000051;
								if (o != null)
								{
									o.OnXRef(version, w);
								}
								else
								{
									global::pdf4net_symbol00004.pdf4net_symbol00004 d2 = a.Items[e] as global::pdf4net_symbol00004.pdf4net_symbol00004;
									if (d2 != null)
									{
										OnPreXRef(d2, version, w);
									}
								}
							}
						}
					}
				}
			}
		}
		#endregion OnXRef

		#region IDisposable
		/// <summary>
		/// Drops the stream bytes and disposes the dictionary on the first call only.
		/// </summary>
		public override void Dispose()
		{
			if (acc) return;
			acc = true;
			aci = null;
			ace.Dispose();
		}
		#endregion IDisposable
	}
}
