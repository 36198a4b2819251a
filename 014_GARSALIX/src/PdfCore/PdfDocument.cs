/*
 * Reads a PDF or FDF stream into an in-memory graph of COS objects and writes such a graph out as
 * a complete file. Parse finds the cross-reference data through xref tables, xref streams or a
 * full rescan, and fills objectTable with one entry per object number. It then builds decryption
 * with a password retry loop, loads the catalog and flattens the page tree into pages. ParseObject
 * reads objects on demand from file offsets or object streams and caches each one, so shared
 * references give one instance. Save numbers everything reachable from the catalog under a random
 * serial, then writes objects, xref and trailer in that order.
 */
using PdfEncryption;
using App.Parsing;
using App.Rendering;
using App.Pdf.PageMerging;
using Compression.Modes;
using PdfUtilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
namespace PdfCore
{
	internal class PdfDocument : IDisposable
	{
		/// <summary>
		/// Cache and index keyed by the object number as an invariant-culture string. Each value is
		/// an object[4]: slot 0 holds the file offset when positive, the negated number of the
		/// object stream holding the object when negative, and 0 when there is no location; slot 1
		/// holds the generation, slot 2 the parsed object once loaded, and slot 3 the index inside
		/// an object stream. Two other keys live here: "objectStreams", a Hashtable of decoded
		/// object streams, and "fileOffsets", a sorted int[] of known object and xref start
		/// positions that bounds object reads.
		/// </summary>
		private Hashtable objectTable = new Hashtable();
		/// <summary>
		/// Leaf page objects in document order, filled by CollectPages during Parse; GetPage and
		/// ExtractPage index into it, and AddWatermark edits each entry.
		/// </summary>
		private List<PDFCosObject> pages = new List<PDFCosObject>();
		/// <summary>
		/// Per-instance identity made in the constructor and returned by GetId; it is not the
		/// trailer /ID, which is kept in fileId.
		/// </summary>
		private Guid id;
		private BinaryReader reader;
		/// <summary>
		/// While parsing, the offset of the xref section being read, moved to each trailer's /Prev;
		/// while saving, the position WriteXref records and WriteTrailer prints after startxref.
		/// </summary>
		private int xrefOffset;
		private int xrefEntryCount;
		/// <summary>
		/// True only while PrepareCatalog handles the catalog's /Names entry; when
		/// loadEmbeddedFiles is false, the parsing and resolving methods that check it keep /EF
		/// entries as references.
		/// </summary>
		private bool processingNames;
		private bool loadEmbeddedFiles;
		private EventHandler<PasswordRequestEventArgs> passwordRequired;
		/// <summary>
		/// Password bytes that CreateSecurityHandler tries as both user and owner password; Parse
		/// replaces them with the PasswordRequired handler's answer before each retry.
		/// </summary>
		private byte[] password;
		private bool rebuiltFromScan;
		/// <summary>
		/// For an encrypted source, the raw bytes of the first trailer /ID string, used when
		/// deriving keys. When saving, it holds the id given to Save, or 16 random bytes that
		/// WriteTrailer creates when that id was null.
		/// </summary>
		private byte[] fileId;
		private PDFIndirectReference infoReference;
		private PDFCosObject info;
		private PDFIndirectReference rootReference;
		/// <summary>
		/// The trailer's /Encrypt value, kept as an indirect reference or an inline dictionary;
		/// when it is non-null, Parse must build a security handler before loading the catalog.
		/// </summary>
		private PDFObject encryptEntry;
		/// <summary>
		/// Encryption dictionary built by WriteObjects for the current save; WriteXref lists it
		/// first, matching the object number 1 it is given.
		/// </summary>
		private PDFCosObject encryptObject;
		private PDFCosObject catalog;
		/// <summary>
		/// Objects numbered by AssignObjectIds, in numbering order; WriteObjects writes them and
		/// WriteXref lists their entries in this same order, after the encryption and info objects.
		/// </summary>
		private List<PDFCosObject> written = new List<PDFCosObject>();
		/// <summary>
		/// Set by Parse only for encrypted sources; ParseObject and DecryptString pass it to the
		/// cipher when they decrypt stream data and strings.
		/// </summary>
		private StandardSecurityHandler securityHandler;
		internal PdfDocument()
		{
			this.xrefEntryCount = 0;
			this.rebuiltFromScan = false;
			this.id = Guid.NewGuid();
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal Guid GetId()
		{
			return this.id;
		}
		/// <summary>
		/// Raised when the current password fails to open an encrypted source; Parse keeps asking
		/// until a password works or a handler sets Cancel. With no subscriber, the password error
		/// propagates to the caller of Parse.
		/// </summary>
		public event EventHandler<PasswordRequestEventArgs> PasswordRequired
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.passwordRequired = (EventHandler<PasswordRequestEventArgs>)Delegate.Combine(this.passwordRequired, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.passwordRequired = (EventHandler<PasswordRequestEventArgs>)Delegate.Remove(this.passwordRequired, value);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PDFCosObject GetInfo()
		{
			return this.info;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetInfo(PDFCosObject value)
		{
			this.info = value;
		}
		/// <summary>
		/// Null unless Parse opened an encrypted source; it then carries the permissions read from
		/// /P.
		/// </summary>
		public StandardSecurityHandler SecurityManager
		{
			get
			{
				return this.securityHandler;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PDFCosObject GetCatalog()
		{
			return this.catalog;
		}
		/// <summary>
		/// The live list, not a copy. Save writes what is reachable from the catalog, so adding or
		/// removing items here does not change the output. Edits to the page objects themselves do
		/// change it, because after Parse the catalog's /Kids holds the same instances.
		/// </summary>
		internal List<PDFCosObject> Pages
		{
			get
			{
				return this.pages;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int PageCount()
		{
			return this.pages.Count;
		}
		public void Dispose()
		{
			this.Dispose(true);
		}
		/// <summary>
		/// Empties each cached object[] entry and the table, then drops info, catalog and pages;
		/// the collections are then null, so further calls such as PageCount throw.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (DictionaryEntry dictionaryEntry in this.objectTable)
				{
					if (dictionaryEntry.Value is object[])
					{
						object[] entry = (object[])dictionaryEntry.Value;
						for (int i = 0; i < entry.Length; i++)
						{
							entry[i] = null;
						}
					}
				}
				this.objectTable.Clear();
				this.objectTable = null;
				this.info = null;
				this.catalog.Clear();
				this.catalog = null;
				this.pages.Clear();
				this.pages = null;
			}
		}
		/// <summary>
		/// Adds an evaluation notice to every page in pages. Each page's content goes between a
		/// state-saving prefix stream and a suffix stream that restores state and draws red text,
		/// and one shared Type1 Courier font is registered under the resource name the suffix uses.
		/// The new streams and the font are plain PDFCosObjects that Save numbers like any other
		/// reachable object.
		/// </summary>
		public void AddWatermark()
		{
			PDFCosObject font = new PDFCosObject();
			font.Dictionary.SetNameEntry("/Type", "/Font");
			font.Dictionary.SetNameEntry("/Subtype", "/Type1");
			font.Dictionary.SetNameEntry("/BaseFont", "/Courier");
			font.Dictionary.SetNameEntry("/Encoding", "/WinAnsiEncoding");
			for (int i = 0; i < this.pages.Count; i++)
			{
				PDFDictionary pageDictionary = this.pages[i].Dictionary;
				// A single content stream is moved into a new array so the prefix and suffix can
				// sit on either side of it; a page with no stream object under /Contents ends up
				// with only the two added streams.
				PDFArray contents = pageDictionary["/Contents"] as PDFArray;
				if (contents == null)
				{
					contents = new PDFArray();
					PDFCosObject content = pageDictionary["/Contents"] as PDFCosObject;
					if (content != null)
					{
						contents.Add(content);
					}
					pageDictionary["/Contents"] = contents;
				}
				PDFCosObject prefix = new PDFCosObject();
				// The page's own content runs between this q and the suffix's Q, so any transform
				// or colour it leaves set is undone before the notice is drawn.
				prefix.Stream = Encoding.ASCII.GetBytes(" q ");
				contents.Insert(0, prefix);
				PDFCosObject suffix = new PDFCosObject();
				// After restoring state, the suffix sets red fill (1 0 0 rg), starts text in fill
				// mode and selects the font at 12 points. It then shows the notice twice, with the
				// text matrix placing it at (15, 10) and at (15, 700) in page units.
				suffix.Stream = Encoding.ASCII.GetBytes(" Q 1 0 0 rg BT 0 Tr /HelveticaEval 12 Tf 1 0 0 1 15 10 Tm (Created with EvmeLix evaluation version) Tj 1 0 0 1 15 700 Tm (Created with EvmeLix evaluation version) Tj ET ");
				contents.Add(suffix);
				// A page without its own /Resources gets a new dictionary here.
				PDFDictionary resources = pageDictionary.GetDictionary("/Resources", null);
				if (resources == null)
				{
					resources = new PDFDictionary();
					pageDictionary["/Resources"] = resources;
				}
				PDFDictionary fonts = resources.GetDictionary("/Font", null);
				if (fonts == null)
				{
					fonts = new PDFDictionary();
					resources["/Font"] = fonts;
				}
				// The name must match the Tf operand in the suffix stream; the font object is
				// shared by all pages, so Save writes it only once.
				fonts["/HelveticaEval"] = font;
			}
		}
		/// <summary>
		/// Writes the whole document to stream. With a handler, encryption keys are prepared from
		/// the document id and the encryption dictionary becomes object 1. The info dictionary is
		/// numbered next (1, or 2 when encrypted), and catalog numbering continues from the number
		/// its numbering returns. Example: an encrypted document with info gives /Encrypt 1 0 R and
		/// /Info 2 0 R in the trailer.
		/// </summary>
		public void Save(Stream stream, StandardSecurityHandler handler, byte[] documentId)
		{
			Random random = new Random();
			// A session stamp from 1 to 1000000; objects already stamped with it count as numbered
			// for this save, so numbers from an earlier save are not taken as current.
			int serial = 1 + random.Next(1000000);
			int encryptNumber = 0;
			long infoNumber = 0L;
			long nextNumber = 1L;
			this.fileId = documentId;
			if (documentId == null)
			{
				documentId = this.GenerateFileId();
			}
			if (handler != null)
			{
				handler.DocumentID = documentId;
				handler.PrepareKeys(null);
				encryptNumber = 1;
			}
			if (this.info != null)
			{
				infoNumber += 1L;
				if (encryptNumber > 0)
				{
					infoNumber += 1L;
				}
				nextNumber = this.info.AssignObjectId(serial, infoNumber);
			}
			// The fields' /Parent links to the AcroForm dictionary are removed for the write, and
			// the last call puts them back, so the in-memory graph ends as it began.
			this.SetFieldParents(false);
			byte[] bytes = Encoding.ASCII.GetBytes("%PDF-1.5\n%€€€€\n");
			stream.Write(bytes, 0, bytes.Length);
			// The order matters: WriteObjects returns the object count used as /Size, WriteXref
			// records its own start, and WriteTrailer prints both.
			long size = this.WriteObjects(serial, stream, handler, (int)nextNumber);
			this.WriteXref(serial, stream, size);
			this.WriteTrailer(stream, size, encryptNumber, (int)infoNumber);
			this.SetFieldParents(true);
		}
		/// <summary>
		/// Writes the encryption dictionary, the info dictionary and every object reachable from
		/// the catalog, and returns the next free object number, which callers use as the xref
		/// size. firstNumber is where catalog numbering starts.
		/// </summary>
		public long WriteObjects(int serial, Stream stream, StandardSecurityHandler handler, int firstNumber)
		{
			long number = 1L;
			this.encryptObject = null;
			if (handler != null)
			{
				// The encryption dictionary is written through a context with no handler, so its
				// own entries are stored unencrypted; everything after it goes through a context
				// that carries the handler.
				this.encryptObject = handler.CreateEncryptDictionary();
				this.encryptObject.ObjectId = number;
				WriterContext plain = new WriterContext(serial, stream, null, false);
				plain.ResizeXrefEntries(number);
				this.encryptObject.WriteObject(plain);
				number += 1L;
			}
			this.written.Clear();
			// Numbering the graph fills written and yields the count that sizes the context's
			// offset table.
			number = this.AssignObjectIds(this.catalog, serial, firstNumber);
			WriterContext context = new WriterContext(serial, stream, handler, false);
			context.ResizeXrefEntries(number);
			if (this.info != null)
			{
				this.info.WriteObject(context);
			}
			foreach (PDFCosObject item in this.written)
			{
				// A signature dictionary writes itself, noting where its /ByteRange and /Contents
				// values stand so that the signature can be put in afterwards.
				Signing.SignatureDictionary signature = item as Signing.SignatureDictionary;
				if (signature != null)
				{
					// A signature writes itself outside the context, so its offset is recorded
					// here for the xref.
					context.XrefEntries[signature.ObjectId] = stream.Position;
					signature.Write(serial, handler, stream, signature.ObjectId);
					continue;
				}
				item.WriteObject(context);
			}
			return number;
		}
		// The engine numbers and writes one object at a time: this walks the graph from the root,
		// depth-first, numbering each object it reaches once and listing it for writing and the xref.
		private long AssignObjectIds(PDFObject value, int serial, long next)
		{
			PDFCosObject cosObject = value as PDFCosObject;
			if (cosObject != null)
			{
				// An object already stamped with this serial is not numbered or listed again. This
				// ends cycles, such as a page's /Parent pointing back to its tree, and keeps each
				// shared object to one number. The info dictionary, which Save stamps first, is
				// skipped here too if the catalog reaches it.
				if (cosObject.HasSessionId(serial))
				{
					return next;
				}
				next = cosObject.AssignObjectId(serial, next);
				this.written.Add(cosObject);
			}
			// Plain dictionaries and arrays get no number of their own; only their members are
			// visited, in the order the collections enumerate them.
			PDFDictionary dictionary = value as PDFDictionary;
			if (dictionary != null)
			{
				foreach (PDFObject item in dictionary.Items.Values)
				{
					next = this.AssignObjectIds(item, serial, next);
				}
			}
			PDFArray array = value as PDFArray;
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					next = this.AssignObjectIds(array[i], serial, next);
				}
			}
			return next;
		}
		/// <summary>
		/// Writes one xref subsection covering numbers 0 to size-1. It starts with the free head
		/// entry, then gives one entry per object in numbering order: the encryption dictionary,
		/// info, then written, each object printing its own line. The order must match the numbers
		/// handed out, since the lines of a subsection are matched to numbers by position.
		/// </summary>
		public void WriteXref(int serial, Stream stream, long size)
		{
			string s = string.Format(CultureInfo.InvariantCulture, "xref\n0 {0}\n0000000000 65535 f \n", new object[]
			{
				size
			});
			// The position is taken before the keyword is written, because startxref must point at
			// the word xref itself.
			this.xrefOffset = (int)stream.Position;
			byte[] bytes = Encoding.ASCII.GetBytes(s);
			stream.Write(bytes, 0, bytes.Length);
			if (this.encryptObject != null)
			{
				this.encryptObject.WriteIndirect(serial, stream);
			}
			if (this.info != null)
			{
				this.info.WriteIndirect(serial, stream);
			}
			foreach (PDFCosObject item in this.written)
			{
				item.WriteIndirect(serial, stream);
			}
		}
		/// <summary>
		/// Writes the trailer dictionary and startxref. Example: size 12, catalog object 3, info as
		/// object 2, encrypted, and xref at 4567 give /Size 12, /Root 3 0 R, /Encrypt 1 0 R, /Info
		/// 2 0 R, the id twice in /ID, and startxref 4567. A zero number leaves its entry out.
		/// </summary>
		public void WriteTrailer(Stream stream, long size, int encryptNumber, int infoNumber)
		{
			string encryptEntryText = "";
			string infoEntryText = "";
			if (encryptNumber > 0)
			{
				encryptEntryText = string.Format("/Encrypt {0} 0 R\n", encryptNumber);
			}
			if (infoNumber > 0)
			{
				infoEntryText = string.Format("/Info {0} 0 R\n", infoNumber);
			}
			if (this.fileId == null)
			{
				this.fileId = this.GenerateFileId();
			}
			// Both parts of /ID get the same hex string.
			string idLiteral = PdfStringUtilities.ToHexLiteral(this.fileId);
			string s = string.Format(CultureInfo.InvariantCulture, "trailer\n<<\n/Size {0}\n/Root {1} 0 R\n{4}{5}/ID [{3}{3}]\n>>\nstartxref\n{2}\n%%EOF", new object[]
			{
				size,
				this.catalog.ObjectId,
				this.xrefOffset,
				idLiteral,
				encryptEntryText,
				infoEntryText
			});
			byte[] bytes = Encoding.ASCII.GetBytes(s);
			stream.Write(bytes, 0, bytes.Length);
		}
		/// <summary>
		/// Prepares the catalog for saving. With resolveAll, every reference in it is loaded in
		/// place. Otherwise a new entry set is built that always leaves out /Threads, leaves out
		/// /Names unless includeNames and /Outlines unless includeOutlines, and loads the rest.
		/// Either way, form fields get their /Parent links, and a GoTo open action aimed at a page
		/// outside the page list loses its target.
		/// </summary>
		public void PrepareCatalog(bool resolveAll, bool includeNames, bool includeOutlines, bool includeEmbeddedFiles)
		{
			this.loadEmbeddedFiles = includeEmbeddedFiles;
			if (resolveAll)
			{
				this.ResolveDictionary(this.catalog.Dictionary);
			}
			else
			{
				PDFDictionary newCatalog = new PDFDictionary();
				string[] keys = this.catalog.Dictionary.Keys;
				for (int i = 0; i < keys.Length; i++)
				{
					string key = keys[i];
					// While the /Names entry is loaded, processingNames keeps /EF entries as
					// references unless includeEmbeddedFiles was set; the flag is cleared after
					// that entry.
					if (key == "/Names")
					{
						if (!includeNames)
						{
							continue;
						}
						this.processingNames = true;
					}
					if (!(key == "/Outlines") || includeOutlines)
					{
						if (!(key == "/Threads"))
						{
							PDFIndirectReference reference = this.catalog.Dictionary[key] as PDFIndirectReference;
							if (reference != null)
							{
								// References are loaded together with what they point to, so the
								// new catalog holds objects rather than references into the
								// source.
								PDFObject value = this.LoadResolved(reference, true);
								if (value != null)
								{
									newCatalog[key] = value;
								}
							}
							else
							{
								PDFDictionary dictionary = this.catalog.Dictionary[key] as PDFDictionary;
								if (dictionary != null && !(dictionary is PDFCosObject))
								{
									this.ResolveDictionary(dictionary);
									newCatalog[key] = dictionary;
								}
								else
								{
									PDFArray array = this.catalog.Dictionary[key] as PDFArray;
									if (array != null)
									{
										this.ResolveArray(array);
									}
									else
									{
										newCatalog[key] = this.catalog.Dictionary[key];
									}
								}
							}
							if (this.processingNames)
							{
								this.processingNames = false;
							}
						}
					}
				}
				// Replacing the items drops every key skipped above.
				this.catalog.SetItems(newCatalog);
			}
			// Field parents are attached here; Save removes them during its write and restores
			// them afterwards.
			this.SetFieldParents(true);
			PDFDictionary openAction = this.catalog.Dictionary.GetDictionary("/OpenAction", null);
			if (openAction != null)
			{
				string actionType = openAction.GetText("/S", "");
				if (actionType == "/GoTo")
				{
					PDFArray destination = openAction["/D"] as PDFArray;
					if (destination != null && destination.Length > 0)
					{
						PDFCosObject targetPage = destination[0] as PDFCosObject;
						if (targetPage != null)
						{
							PDFDictionary pageTree = this.catalog.Dictionary.GetDictionary("/Pages", null);
							PDFArray kids = pageTree["/Kids"] as PDFArray;
							// After Parse, /Kids holds every page directly, so this is a
							// membership test against the document's pages; a destination page not
							// found there is replaced by null.
							if (kids.IndexOf(targetPage) == -1)
							{
								destination[0] = new PDFNull();
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Walks only the top-level /Fields entries that are objects. Attach sets each one's
		/// /Parent to the AcroForm dictionary, and detach removes /Parent whatever it held. Entries
		/// held as references, and forms without /Fields, are left alone.
		/// </summary>
		private void SetFieldParents(bool attach)
		{
			PDFDictionary acroForm = this.catalog.Dictionary.GetDictionary("/AcroForm", null);
			if (acroForm != null)
			{
				PDFArray fields = acroForm["/Fields"] as PDFArray;
				if (fields != null)
				{
					for (int i = 0; i < fields.Length; i++)
					{
						PDFCosObject field = fields[i] as PDFCosObject;
						if (field != null)
						{
							if (attach)
							{
								field.Dictionary.SetDictionary("/Parent", acroForm);
							}
							else
							{
								field.Dictionary.RemoveEntry("/Parent");
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Loads the stream and returns false only when a PasswordRequired handler cancels. The
		/// steps run in a fixed order: find the header, read or rebuild the xref into objectTable,
		/// build the security handler that later object loads need for decryption, load the
		/// catalog, flatten the page tree, then load /FDF and the info dictionary.
		/// </summary>
		public bool Parse(Stream stream, byte[] password)
		{
			this.password = password;
			Stream readStream = new App.Graphics.PerThreadPositionStream(stream);
			this.reader = new BinaryReader(readStream, Encoding.ASCII);
			this.reader.BaseStream.Seek(0L, SeekOrigin.Begin);
			// Leading empty lines are skipped; each line read after the first has control bytes
			// and spaces trimmed before the check.
			string text = this.ReadLine(this.reader);
			bool isFdf = false;
			while (text == "")
			{
				text = this.ReadLine(this.reader);
				string line = text;
				char[] trimChars = new char[]
				{
					'\0',
					'\u0001',
					'\u0002',
					'\u0003',
					'\u0004',
					'\u0005',
					'\u0006',
					'\a',
					'\b',
					'\t',
					'\n',
					'\v',
					'\f',
					'\r',
					'\u000e',
					'\u000f',
					'\u0010',
					'\u0011',
					'\u0012',
					'\u0013',
					'\u0014',
					'\u0015',
					'\u0016',
					'\u0017',
					'\u0018',
					'\u0019',
					'\u001a',
					'\u001b',
					'\u001c',
					'\u001d',
					'\u001e',
					'\u001f',
					' '
				};
				text = line.Trim(trimChars);
			}
			// Comment lines are read until one holds the %PDF- or %FDF- marker, which sets isFdf.
			// A first line that is neither a comment nor holds a marker ends the loop at once, and
			// ReadLine's null at end of stream also stops it.
			while (text != null && (text.StartsWith("%") || text.StartsWith("ï»¿%") || text.IndexOf("%PDF-") != -1 || text.IndexOf("%FDF-") != -1))
			{
				int headerIndex = text.IndexOf("%PDF-");
				if (headerIndex != -1 || text.IndexOf("%FDF-") != -1)
				{
					isFdf = (text.IndexOf("%FDF-") > -1);
					break;
				}
				text = this.ReadLine(this.reader);
			}
			// The object stream cache has to exist before any xref or object read, because
			// GetObjectStreamData casts it.
			this.objectTable["objectStreams"] = new Hashtable();
			// The rescan runs only when reading the xref chain fails or is judged wrong; if both
			// fail, the stream is rejected.
			if (!this.ReadXrefTables() && !this.RebuildXref())
			{
				throw new PdfParseException("PDF stream is damaged and it could not be loaded.");
			}
			if (this.encryptEntry != null)
			{
				// CreateSecurityHandler throws PdfPasswordException when neither the user nor the
				// owner check accepts the password, and each retry asks the subscribers for a new
				// one. Other exceptions leave the loop.
				while (true)
				{
					try
					{
						this.securityHandler = this.CreateSecurityHandler(this.encryptEntry, this.fileId);
						break;
					}
					catch (PdfPasswordException)
					{
						if (this.passwordRequired == null)
						{
							throw;
						}
						PasswordRequestEventArgs eventArgs = new PasswordRequestEventArgs();
						this.passwordRequired(this, eventArgs);
						if (eventArgs.Cancel)
						{
							return false;
						}
						this.password = eventArgs.Password;
					}
				}
			}
			if (this.rootReference != null)
			{
				// The catalog is loaded without resolving its references; PrepareCatalog or
				// GetPage resolve parts of it later.
				this.catalog = (this.LoadReferenceWithTable(this.rootReference, false, this.objectTable) as PDFCosObject);
			}
			PDFIndirectReference pagesReference = this.catalog.Dictionary["/Pages"] as PDFIndirectReference;
			if (pagesReference != null)
			{
				// Flattens the tree. LoadPageTree loads every node and CollectPages lists the
				// leaves; then the root's /Kids is replaced by all pages in order, each page's
				// /Parent is set to the root, and /Count is set to the total. Example: a root with
				// kids [A, p3], where A has kids [p1, p2], becomes a root with kids [p1, p2, p3],
				// and A is no longer reachable.
				PDFCosObject pageTree = this.LoadPageTree(pagesReference, null);
				this.CollectPages(pageTree);
				this.catalog.Dictionary["/Pages"] = pageTree;
				pageTree.Dictionary.SetInt("/Count", this.pages.Count);
				pageTree.Dictionary.SetNameEntry("/Type", "/Pages");
				PDFArray kids = new PDFArray();
				for (int i = 0; i < this.pages.Count; i++)
				{
					this.pages[i].Dictionary.RemoveEntry("/ID");
					kids.Add(this.pages[i]);
					this.pages[i].Dictionary["/Parent"] = pageTree;
				}
				pageTree.Dictionary["/Kids"] = kids;
			}
			if (isFdf)
			{
				this.ResolveReferenceEntry(this.catalog.Dictionary, "/FDF");
			}
			if (this.infoReference != null)
			{
				// The info dictionary is loaded with its nested references resolved.
				this.info = (this.LoadReferenceWithTable(this.infoReference, true, this.objectTable) as PDFCosObject);
			}
			return true;
		}
		/// <summary>
		/// Parses the object named by the reference through its text form, then lets ParseResolved
		/// load the references inside it.
		/// </summary>
		private PDFObject LoadResolved(PDFIndirectReference reference, bool resolve)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(reference.ToString());
			return this.ParseResolved(bytes, reference.RefObjectId, reference.RefSeqNo, resolve);
		}
		/// <summary>
		/// Parses data without following references, then loads them. A dictionary or stream object
		/// has its whole tree handled by ResolveReferences; an array has each reference element
		/// loaded and each plain dictionary element walked. With resolve false, the dictionary walk
		/// loads nothing, while array element references are still loaded.
		/// </summary>
		private PDFObject ParseResolved(byte[] data, long objectNumber, long generation, bool resolve)
		{
			PDFObject result = this.ParseObjectBytes(data, objectNumber, generation, false);
			if (result is PDFDictionary || result is PDFCosObject)
			{
				PDFDictionary dictionary = result as PDFDictionary;
				if (dictionary == null)
				{
					dictionary = (result as PDFCosObject).Dictionary;
				}
				this.ResolveReferences(dictionary, resolve);
			}
			if (result is PDFArray)
			{
				PDFArray array = result as PDFArray;
				for (int i = 0; i < array.Length; i++)
				{
					PDFIndirectReference reference = array.GetObject(i) as PDFIndirectReference;
					if (reference != null)
					{
						PDFObject item = this.LoadReference(reference, resolve);
						if (item != null)
						{
							array[i] = item;
						}
					}
					PDFDictionary itemDictionary = array.GetObject(i) as PDFDictionary;
					if (itemDictionary != null && !(itemDictionary is PDFCosObject))
					{
						this.ResolveReferences(itemDictionary, resolve);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Walks iteratively with an explicit stack instead of recursion. Each reference is
		/// replaced in place by its object, loaded without nested resolution, and only then is that
		/// object's dictionary pushed. Objects already sitting in entries are not entered, so a
		/// cycle ends once every reference on it has been swapped. A reference that loads as null
		/// sets a dictionary entry to null but leaves an array element as it was.
		/// </summary>
		private void ResolveReferences(PDFDictionary root, bool resolve)
		{
			Stack<PDFObject> stack = new Stack<PDFObject>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				PDFObject current = stack.Pop();
				PDFDictionary dictionary = current as PDFDictionary;
				if (dictionary != null)
				{
					string[] keys = dictionary.Keys;
					for (int i = 0; i < keys.Length; i++)
					{
						string key = keys[i];
						PDFIndirectReference reference = dictionary[key] as PDFIndirectReference;
						if (reference != null && resolve)
						{
							PDFObject loaded = this.LoadReference(reference, false);
							if (loaded is PDFDictionary || loaded is PDFCosObject)
							{
								PDFDictionary loadedDictionary = loaded as PDFDictionary;
								if (loadedDictionary == null)
								{
									loadedDictionary = (loaded as PDFCosObject).Dictionary;
								}
								stack.Push(loadedDictionary);
							}
							dictionary[key] = loaded;
						}
						PDFDictionary childDictionary = dictionary[key] as PDFDictionary;
						if (childDictionary != null && !(childDictionary is PDFCosObject))
						{
							stack.Push(childDictionary);
						}
						PDFArray childArray = dictionary[key] as PDFArray;
						if (childArray != null)
						{
							stack.Push(childArray);
						}
					}
				}
				else
				{
					PDFArray array = current as PDFArray;
					for (int j = 0; j < array.Length; j++)
					{
						PDFIndirectReference reference = array.GetObject(j) as PDFIndirectReference;
						if (reference != null && resolve)
						{
							PDFObject loaded = this.LoadReference(reference, false);
							if (loaded is PDFDictionary || loaded is PDFCosObject)
							{
								PDFDictionary loadedDictionary = loaded as PDFDictionary;
								if (loadedDictionary == null)
								{
									loadedDictionary = (loaded as PDFCosObject).Dictionary;
								}
								stack.Push(loadedDictionary);
							}
							if (loaded != null)
							{
								array[j] = loaded;
							}
						}
						PDFDictionary itemDictionary = array.GetObject(j) as PDFDictionary;
						if (itemDictionary != null && !(itemDictionary is PDFCosObject))
						{
							stack.Push(itemDictionary);
						}
						PDFArray itemArray = array.GetObject(j) as PDFArray;
						if (itemArray != null)
						{
							stack.Push(itemArray);
						}
					}
				}
			}
		}
		internal PDFObject LoadReference(PDFIndirectReference reference, bool resolve)
		{
			return this.LoadReferenceWithTable(reference, resolve, this.objectTable);
		}
		/// <summary>
		/// table is the cache used for this load and everything it reaches; ExtractPage passes a
		/// fresh one, so its objects are new instances rather than those shared through
		/// objectTable. File locations still come from objectTable.
		/// </summary>
		internal PDFObject LoadReferenceWithTable(PDFIndirectReference reference, bool resolve, Hashtable table)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(reference.ToString());
			return this.ParseObject(bytes, reference.RefObjectId, reference.RefSeqNo, resolve, table);
		}
		internal PDFObject ParseObjectBytes(byte[] data, long objectNumber, long generation, bool resolve)
		{
			return this.ParseObject(data, objectNumber, generation, resolve, this.objectTable);
		}
		/// <summary>
		/// Turns bytes into an object. data is either reference text such as "12 0 R" or the bytes
		/// of an object; objectNumber and generation belong to the enclosing indirect object and
		/// are used to decrypt strings. A reference returns the object cached in table if there is
		/// one; otherwise its bytes are fetched through the xref and an "n g obj" wrapper is
		/// unwrapped. With resolve true, references inside are followed recursively.
		/// </summary>
		internal PDFObject ParseObject(byte[] data, long objectNumber, long generation, bool resolve, Hashtable table)
		{
			int referenceNumber = -1;
			int referenceGeneration = -1;
			PDFObject result = null;
			byte[] objectData = data;
			if (PdfLexer.IsIndirectReference(objectData))
			{
				result = this.GetCachedObject(objectData, table);
				if (result != null)
				{
					return result;
				}
				PdfLexer.ReadObjectId(data, out referenceNumber, out referenceGeneration);
				// For a reference, referenceNumber and referenceGeneration keep its own numbers,
				// so a bare dictionary fetched for it can be cached and labelled below.
				objectData = this.GetObjectBytes(data);
			}
			PdfObjectKind kind = PdfLexer.GetTokenType(objectData);
			if (kind == PdfObjectKind.ObjectStart)
			{
				byte[] body = PdfLexer.ParseOperandBytes(objectData);
				kind = PdfLexer.GetTokenType(body);
				if (kind == PdfObjectKind.Dictionary)
				{
					int position = 0;
					PDFCosObject cosObject = new PDFCosObject();
					// The new object is cached before its entries are parsed, so a reference back
					// to it met during parsing gets this same instance instead of starting another
					// parse.
					this.CacheObject(objectData, cosObject, table);
					cosObject.SourceObjectId = PdfLexer.ParseInt(objectData, out position);
					cosObject.SourceSeqNo = PdfLexer.ParseIntAt(objectData, position, out position);
					cosObject.SetItems(this.ParseObject(body, cosObject.SourceObjectId, cosObject.SourceSeqNo, resolve, table) as PDFDictionary);
					// The stream's byte count may be a direct number or a reference to one;
					// without a usable positive length, the object keeps no stream data. Example:
					// /Length 8 0 R loads object 8 and uses its value.
					if (cosObject.Dictionary["/Length"] != null)
					{
						PDFNumber length = cosObject.Dictionary["/Length"] as PDFNumber;
						if (length == null)
						{
							PDFIndirectReference lengthReference = cosObject.Dictionary["/Length"] as PDFIndirectReference;
							if (lengthReference != null)
							{
								length = (this.LoadReference(lengthReference, true) as PDFNumber);
							}
						}
						if (length != null && length.Value > 0.0)
						{
							cosObject.Stream = PdfLexer.ExtractStreamContent(objectData, (int)length.Value);
							StandardSecurityHandler handler = this.securityHandler;
							if (handler != null)
							{
								string type = cosObject.Dictionary.GetText("/Type", "");
								// Metadata streams are left as stored when the encryption
								// dictionary says metadata is not encrypted.
								if (type == "/Metadata" && !handler.EncryptMetadata)
								{
									handler = null;
								}
							}
							// The data is decrypted with the object's own number and generation,
							// which the standard security handler mixes into each object's key.
							cosObject.Stream = FilterHelpers.ApplyCipherInverse(handler, (int)cosObject.SourceObjectId, (int)cosObject.SourceSeqNo, cosObject.Stream);
						}
					}
					result = cosObject;
				}
				else
				{
					// A body that is not a dictionary, such as a number or an array, is parsed on
					// its own and returned without a wrapper.
					result = this.ParseObject(body, objectNumber, generation, resolve, table);
				}
			}
			else
			{
				switch (kind)
				{
				case PdfObjectKind.Null:
					result = new PDFNull();
					break;
				case PdfObjectKind.Name:
				{
					string name = Encoding.ASCII.GetString(objectData);
					result = new PDFName(name);
					break;
				}
				case PdfObjectKind.Number:
				{
					string s = Encoding.ASCII.GetString(objectData);
					double number = 0.0;
					// A number that fails to parse becomes 0.
					double.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
					result = new PDFNumber(number);
					break;
				}
				case PdfObjectKind.String:
				{
					// Strings use the enclosing indirect object's number and generation for
					// decryption; BinaryValue keeps the decrypted bytes alongside the decoded
					// text.
					byte[] stringBytes = this.DecryptString(objectData, "", (int)objectNumber, (int)generation);
					result = new PDFString(PdfStringUtilities.DecodeText(stringBytes));
					(result as PDFString).BinaryValue = stringBytes;
					break;
				}
				case PdfObjectKind.Boolean:
				{
					// Anything other than exactly true reads as false.
					bool value = Encoding.ASCII.GetString(objectData) == "true";
					result = new PDFBoolean(value);
					break;
				}
				case PdfObjectKind.Array:
				{
					// Each raw element is parsed separately. Element references stay
					// PDFIndirectReference unless resolve is true; then they are loaded, and one
					// that loads as null is left out, so later elements move down one index.
					List<object> rawItems = PdfLexer.ParseArrayElements(objectData);
					List<PDFObject> items = new List<PDFObject>();
					for (int i = 0; i < rawItems.Count; i++)
					{
						byte[] itemData = (byte[])rawItems[i];
						if (PdfLexer.IsIndirectReference(itemData))
						{
							int itemNumber = 0;
							int itemGeneration = 0;
							PdfLexer.ReadObjectId(itemData, out itemNumber, out itemGeneration);
							if (resolve)
							{
								PDFObject item = this.ParseObject(itemData, itemNumber, itemGeneration, resolve, table);
								if (item != null)
								{
									items.Add(item);
								}
							}
							else
							{
								items.Add(new PDFIndirectReference(itemNumber, itemGeneration));
							}
						}
						else
						{
							PDFObject item = this.ParseObject(itemData, objectNumber, generation, resolve, table);
							if (item != null)
							{
								items.Add(item);
							}
						}
					}
					result = new PDFArray(items);
					break;
				}
				case PdfObjectKind.Dictionary:
				{
					PDFCosObject dictionaryObject = null;
					Dictionary<string, PDFObject> entries = new Dictionary<string, PDFObject>();
					result = new PDFDictionary(entries);
					// referenceNumber is set only when data was a reference, so this is a bare
					// dictionary fetched for an object, as objects taken from an object stream
					// are. It is wrapped as that object and cached before its entries are parsed,
					// for the same reason as the stream object above.
					if (referenceNumber > 0)
					{
						dictionaryObject = new PDFCosObject(result as PDFDictionary);
						dictionaryObject.SourceObjectId = referenceNumber;
						dictionaryObject.SourceSeqNo = referenceGeneration;
						this.CacheObject(data, dictionaryObject, table);
					}
					// ParseInlineImageParameters is used here to split the dictionary bytes into
					// raw key and value pieces.
					InlineImageParameters parser = PdfLexer.ParseInlineImageParameters(objectData, null);
					bool resolveEntries = resolve;
					foreach (DictionaryEntry dictionaryEntry in parser.Keys)
					{
						string key = (string)dictionaryEntry.Key;
						// resolve is switched per key: it is off for /EF while names are processed
						// without embedded files, and otherwise set back to the caller's value.
						if (key == "/EF" && this.processingNames && !this.loadEmbeddedFiles)
						{
							resolve = false;
						}
						else
						{
							resolve = resolveEntries;
						}
						byte[] valueData = (byte[])dictionaryEntry.Value;
						PDFObject item = null;
						if (PdfLexer.IsIndirectReference(valueData))
						{
							int itemNumber = 0;
							int itemGeneration = 0;
							PdfLexer.ReadObjectId(valueData, out itemNumber, out itemGeneration);
							if (resolve)
							{
								item = this.ParseObject(valueData, itemNumber, itemGeneration, resolve, table);
							}
							else
							{
								item = new PDFIndirectReference(itemNumber, itemGeneration);
							}
						}
						else
						{
							item = this.ParseObject(valueData, objectNumber, generation, resolve, table);
						}
						if (item != null)
						{
							// Keys go through UnescapeName before they are stored. Entries whose
							// value parses as null are left out, and if two keys end up equal, the
							// later one wins.
							key = FilterHelpers.UnescapeName(key);
							entries[key] = item;
						}
					}
					if (dictionaryObject != null)
					{
						result = dictionaryObject;
					}
					break;
				}
				}
			}
			return result;
		}
		/// <summary>
		/// Replaces dictionary[key] with loaded content. A reference is loaded with resolution, an
		/// array has each reference element loaded with resolution, and a plain dictionary is
		/// resolved in place. A reference that loads as null stays as it was.
		/// </summary>
		internal void ResolveReferenceEntry(PDFDictionary dictionary, string key)
		{
			PDFObject value = dictionary[key];
			if (value != null)
			{
				PDFIndirectReference reference = value as PDFIndirectReference;
				if (reference != null)
				{
					PDFObject loaded = this.LoadReferenceWithTable(reference, true, this.objectTable);
					if (loaded != null)
					{
						dictionary[key] = loaded;
					}
				}
				else
				{
					PDFArray array = value as PDFArray;
					if (array != null)
					{
						for (int i = 0; i < array.Length; i++)
						{
							reference = (array[i] as PDFIndirectReference);
							if (reference != null)
							{
								PDFObject loaded = this.LoadReferenceWithTable(reference, true, this.objectTable);
								if (loaded != null)
								{
									array[i] = loaded;
								}
							}
						}
					}
					else
					{
						PDFDictionary child = value as PDFDictionary;
						if (child != null && !(child is PDFCosObject))
						{
							this.ResolveDictionary(child);
						}
					}
					dictionary[key] = value;
				}
			}
		}
		/// <summary>
		/// Resolves a plain dictionary in place, recursively. References are loaded with their
		/// contents through LoadResolved, arrays go to ResolveArray, and plain child dictionaries
		/// are entered. Objects already held in entries are not entered, which ends recursion at
		/// loaded objects. Under /Names without embedded files, an /EF reference loads only its own
		/// object, not what it refers to.
		/// </summary>
		private void ResolveDictionary(PDFDictionary dictionary)
		{
			bool resolve = true;
			string[] keys = dictionary.Keys;
			for (int i = 0; i < keys.Length; i++)
			{
				string key = keys[i];
				if (key == "/EF" && this.processingNames && !this.loadEmbeddedFiles)
				{
					resolve = false;
				}
				else
				{
					resolve = true;
				}
				PDFIndirectReference reference = dictionary[key] as PDFIndirectReference;
				if (reference != null)
				{
					PDFObject loaded = this.LoadResolved(reference, resolve);
					if (loaded != null)
					{
						dictionary[key] = loaded;
					}
				}
				else
				{
					PDFArray array = dictionary[key] as PDFArray;
					if (array != null)
					{
						this.ResolveArray(array);
					}
					else
					{
						PDFDictionary child = dictionary[key] as PDFDictionary;
						if (child != null && !(child is PDFCosObject))
						{
							this.ResolveDictionary(child);
						}
					}
				}
			}
		}
		private void ResolveArray(PDFArray array)
		{
			// Runs backwards so that removing an element does not skip the next one. Example: in
			// [a, R, b], where R loads as null, b is handled first, then R is removed giving [a,
			// b], then a is handled.
			for (int i = array.Length - 1; i >= 0; i--)
			{
				PDFIndirectReference reference = array[i] as PDFIndirectReference;
				if (reference != null)
				{
					PDFObject loaded = this.LoadReferenceWithTable(reference, true, this.objectTable);
					if (loaded != null)
					{
						array[i] = loaded;
					}
					else
					{
						array.RemoveAt(i);
					}
				}
				else
				{
					PDFDictionary dictionary = array[i] as PDFDictionary;
					if (dictionary != null && !(dictionary is PDFCosObject))
					{
						this.ResolveDictionary(dictionary);
					}
					else
					{
						PDFArray child = array[i] as PDFArray;
						if (child != null)
						{
							this.ResolveArray(child);
						}
					}
				}
			}
		}
		/// <summary>
		/// Works like ResolveDictionary but loads through the given cache table, for ExtractPage.
		/// With stripAnnotations, /Annots elements are loaded without their contents and cleaned of
		/// links by ResolvePageArray; an /Annots held as a reference is first loaded shallowly.
		/// </summary>
		private void ResolvePageDictionary(PDFDictionary dictionary, Hashtable table, bool stripAnnotations)
		{
			bool resolve = true;
			string[] keys = dictionary.Keys;
			for (int i = 0; i < keys.Length; i++)
			{
				string key = keys[i];
				if (key == "/EF" && this.processingNames && !this.loadEmbeddedFiles)
				{
					resolve = false;
				}
				else
				{
					resolve = true;
				}
				PDFIndirectReference reference = dictionary[key] as PDFIndirectReference;
				if (reference != null)
				{
					if (stripAnnotations && key == "/Annots")
					{
						resolve = false;
					}
					PDFObject loaded = this.LoadReferenceWithTable(reference, resolve, table);
					if (loaded != null)
					{
						dictionary[key] = loaded;
					}
					if (stripAnnotations && key == "/Annots")
					{
						// Stepping back makes the loop visit /Annots again; now that it holds the
						// loaded array, the array branch strips the annotations.
						i--;
					}
				}
				else
				{
					PDFArray array = dictionary[key] as PDFArray;
					if (array != null)
					{
						bool isAnnotations = false;
						if (stripAnnotations && key == "/Annots")
						{
							isAnnotations = true;
						}
						for (int j = 0; j < array.Length; j++)
						{
							this.ResolvePageArray(array, table, isAnnotations);
						}
					}
					else
					{
						PDFDictionary child = dictionary[key] as PDFDictionary;
						if (child != null && !(child is PDFCosObject))
						{
							this.ResolvePageDictionary(child, table, false);
						}
					}
				}
			}
		}
		/// <summary>
		/// Loads each reference element through the given table, shallowly when the elements are
		/// annotations, and recurses into plain dictionaries and arrays.
		/// </summary>
		private void ResolvePageArray(PDFArray array, Hashtable table, bool isAnnotations)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PDFIndirectReference reference = array[i] as PDFIndirectReference;
				if (reference != null)
				{
					PDFObject loaded = this.LoadReferenceWithTable(reference, !isAnnotations, table);
					if (loaded != null)
					{
						array[i] = loaded;
					}
					if (isAnnotations)
					{
						PDFCosObject annotation = loaded as PDFCosObject;
						if (annotation != null)
						{
							// With these keys gone, the annotation no longer links back to the
							// source page or carries its action, /D or parent, so saving the
							// extracted page does not bring those objects along.
							annotation.Dictionary.RemoveEntry("/P");
							annotation.Dictionary.RemoveEntry("/A");
							annotation.Dictionary.RemoveEntry("/D");
							annotation.Dictionary.RemoveEntry("/Parent");
						}
					}
				}
				else
				{
					PDFDictionary dictionary = array[i] as PDFDictionary;
					if (dictionary != null && !(dictionary is PDFCosObject))
					{
						this.ResolvePageDictionary(dictionary, table, false);
					}
					else
					{
						PDFArray child = array[i] as PDFArray;
						if (child != null)
						{
							this.ResolvePageArray(child, table, false);
						}
					}
				}
			}
		}
		private PDFObject GetCachedObject(byte[] data, Hashtable table)
		{
			// Both "n g R" and "n g obj" bytes begin with the object number, so either form finds
			// the same entry.
			int objectNumber = PdfLexer.ParseInt(data);
			string key = objectNumber.ToString(CultureInfo.InvariantCulture);
			object[] entry = (object[])table[key];
			return (entry == null) ? null : (entry[2] as PDFObject);
		}
		/// <summary>
		/// Stores the object into slot 2, creating an entry if needed. In a fresh table passed by
		/// ExtractPage, the entry then has no location, since file locations are always read from
		/// objectTable.
		/// </summary>
		private void CacheObject(byte[] data, PDFObject value, Hashtable table)
		{
			int objectNumber = PdfLexer.ParseInt(data);
			string key = objectNumber.ToString(CultureInfo.InvariantCulture);
			object[] entry = (object[])table[key];
			if (entry == null)
			{
				entry = new object[4];
				table[key] = entry;
			}
			entry[2] = value;
		}
		/// <summary>
		/// Returns data without its first byte, decrypted with the given object's key. Objects
		/// whose xref offset is zero or less are not decrypted; a negative offset marks an object
		/// inside an object stream, whose data was already decrypted with that stream. Null data
		/// returns text encoded instead.
		/// </summary>
		private byte[] DecryptString(byte[] data, string text, int objectNumber, int generation)
		{
			if (data == null)
			{
				return PdfStringUtilities.EncodeText(text);
			}
			bool decrypt = true;
			object[] entry = (object[])this.objectTable[objectNumber.ToString(CultureInfo.InvariantCulture)];
			if (entry != null && entry[0] != null)
			{
				int offset = (int)entry[0];
				decrypt = (offset > 0);
			}
			byte[] result = new byte[data.Length - 1];
			Array.Copy(data, 1, result, 0, result.Length);
			if (decrypt)
			{
				result = FilterHelpers.ApplyCipherInverse(this.securityHandler, objectNumber, generation, result);
			}
			return result;
		}
		/// <summary>
		/// Returns the bytes of the object at index inside object stream streamNumber. The stream
		/// is loaded, decoded with its /Filter, split using its /N count and /First offset, and
		/// cached in objectStreams, so each stream is decoded only once per document.
		/// </summary>
		public byte[] GetObjectStreamData(int streamNumber, int index)
		{
			ObjectStream objectStream = null;
			Hashtable streams = (Hashtable)this.objectTable["objectStreams"];
			if (streams[streamNumber.ToString(CultureInfo.InvariantCulture)] == null)
			{
				string reference = streamNumber + " 0 R";
				// The stream object's data is already decrypted by ParseObject.
				PDFCosObject streamObject = this.ParseObject(Encoding.ASCII.GetBytes(reference), streamNumber, 0L, true, this.objectTable) as PDFCosObject;
				byte[] objectBytes = this.GetObjectBytes(Encoding.ASCII.GetBytes(reference));
				byte[] body = PdfLexer.ParseOperandBytes(objectBytes);
				PdfLexer.ParseInlineImageParameters(body, null);
				objectStream = new ObjectStream();
				streamObject.Dictionary.GetInt("/Length", 0);
				objectStream.set_Tag(streamObject.Dictionary.GetText("/Filter", ""));
				objectStream.set_ObjectCount(streamObject.Dictionary.GetInt("/N", -1));
				objectStream.set_DataStart(streamObject.Dictionary.GetInt("/First", -1));
				objectStream.set_Data(FilterHelpers.ApplyFilters(streamObject.Stream, objectStream.get_Tag()));
				objectStream.ReadOffsets();
				streams[streamNumber.ToString(CultureInfo.InvariantCulture)] = objectStream;
			}
			objectStream = (ObjectStream)streams[streamNumber.ToString(CultureInfo.InvariantCulture)];
			return objectStream.GetObjectData(index);
		}
		private byte[] GetObjectBytes(byte[] data)
		{
			return this.ReadObjectBytes(data, true);
		}
		/// <summary>
		/// Maps reference text to object bytes through objectTable. No entry or an offset of 0
		/// gives null, a positive offset reads from the file, and a negative offset names an object
		/// stream. Example: entry[0] = -12 and entry[3] = 4 return the object at index 4 of stream
		/// 12. Data that is not a reference is returned as given.
		/// </summary>
		private byte[] ReadObjectBytes(byte[] data, bool useOffsets)
		{
			if (PdfLexer.IsIndirectReference(data))
			{
				int objectNumber = PdfLexer.ParseInt(data);
				string key = objectNumber.ToString(CultureInfo.InvariantCulture);
				object[] entry = (object[])this.objectTable[key];
				if (entry == null)
				{
					return null;
				}
				int offset = (int)entry[0];
				if (offset == 0)
				{
					return null;
				}
				if (offset > 0)
				{
					return this.ReadObjectAt(offset, useOffsets);
				}
				int index = (int)entry[3];
				return this.GetObjectStreamData(-offset, index);
			}
			else
			{
				return data;
			}
		}
		/// <summary>
		/// With useOffsets, reads from offset up to the next larger known position in fileOffsets,
		/// skipping duplicates of offset. Example: offsets [100, 250, 250, 400] and offset 250 read
		/// 150 bytes. When offset is not in the list, is its last value, or useOffsets is false,
		/// the bytes are scanned instead.
		/// </summary>
		private byte[] ReadObjectAt(int offset, bool useOffsets)
		{
			if (useOffsets)
			{
				int[] offsets = (int[])this.objectTable["fileOffsets"];
				int index = Array.BinarySearch<int>(offsets, offset);
				index++;
				if (index > 0 && index < offsets.Length)
				{
					int end = offsets[index];
					index++;
					while (index < offsets.Length)
					{
						if (end != offset)
						{
							break;
						}
						end = offsets[index];
						index++;
					}
					this.reader.BaseStream.Seek(offset, SeekOrigin.Begin);
					return this.reader.ReadBytes(end - offset);
				}
			}
			this.reader.BaseStream.Seek(offset, SeekOrigin.Begin);
			// The scan keeps the last seven bytes and stops when the trimmed window ends in endobj
			// and its first byte is whitespace or a delimiter, so a longer word ending in endobj
			// does not stop it. A read error, such as reaching the end of the stream, returns what
			// was read so far.
			byte value = 255;
			byte[] tail = new byte[7];
			int count = 0;
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				while (true)
				{
					value = this.reader.ReadByte();
					memoryStream.WriteByte(value);
					if (count == tail.Length)
					{
						count--;
						for (int i = 1; i < tail.Length; i++)
						{
							tail[i - 1] = tail[i];
						}
					}
					tail[count] = value;
					count++;
					string text = Encoding.ASCII.GetString(tail).Trim();
					if (text.ToLower().EndsWith("endobj"))
					{
						if (PdfLexer.IsWhiteSpace(tail[0]) || PdfLexer.IsDelimiter(tail[0]))
						{
							break;
						}
					}
				}
				return memoryStream.ToArray();
			}
			catch (Exception)
			{
			}
			return memoryStream.ToArray();
		}
		/// <summary>
		/// Looks for startxref in the last 1024 bytes and returns the first run of up to ten digits
		/// after it. It returns -1 when the keyword or the digits are not found, or when the digits
		/// reach the end of the buffer.
		/// </summary>
		private int FindStartXref()
		{
			int bufferLength = 1024;
			byte[] digits = new byte[10];
			this.reader.BaseStream.Seek(Math.Max(this.reader.BaseStream.Length - 1024L, 0L), SeekOrigin.Begin);
			byte[] buffer = this.reader.ReadBytes(1024);
			int position = CMapMapping.SequenceSearcher.Search(Encoding.ASCII.GetBytes("startxref"), buffer);
			if (position != -1)
			{
				for (int i = position + 9; i < bufferLength; i++)
				{
					if (buffer[i] >= 48 && buffer[i] <= 57)
					{
						int count = 0;
						digits[count++] = buffer[i++];
						while (count < digits.Length && i < bufferLength && buffer[i] >= 48 && buffer[i] <= 57)
						{
							digits[count++] = buffer[i++];
						}
						if (i >= bufferLength)
						{
							return -1;
						}
						string s = Encoding.ASCII.GetString(digits, 0, count);
						return int.Parse(s);
					}
				}
			}
			return -1;
		}
		/// <summary>
		/// Reads one whitespace-separated token of up to 2048 bytes. Bytes of 32 and below before a
		/// token are skipped. A '&lt;' ends a token without being consumed; if it comes before any
		/// token byte, the result is null, as it is at end of stream.
		/// </summary>
		private string ReadToken(BinaryReader source)
		{
			byte[] buffer = new byte[2048];
			int count = 0;
			int value;
			while ((value = source.PeekChar()) != -1)
			{
				if (value > 32 && value != 60)
				{
					value = source.ReadByte();
					buffer[count] = (byte)value;
					count++;
				}
				else
				{
					if (value <= 32)
					{
						source.ReadByte();
					}
					if (count > 0 || (value == 60 && count == 0))
					{
						break;
					}
				}
			}
			if (count <= 0)
			{
				return null;
			}
			return Encoding.ASCII.GetString(buffer, 0, count);
		}
		/// <summary>
		/// Reads a line ending in CR, LF or CRLF, consumes the whole line break, and decodes the
		/// line as windows-1252. A line longer than 1024 bytes is cut there. Any read error,
		/// including end of stream, returns null.
		/// </summary>
		private string ReadLine(BinaryReader source)
		{
			byte[] buffer = new byte[1024];
			int i = 0;
			string line;
			try
			{
				buffer[i] = source.ReadByte();
				while (buffer[i] != 10 && buffer[i] != 13)
				{
					i++;
					if (i >= buffer.Length)
					{
						break;
					}
					buffer[i] = source.ReadByte();
				}
				if (i < buffer.Length && buffer[i] == 13 && source.PeekChar() == 10)
				{
					source.ReadByte();
				}
				line = Encoding.GetEncoding("windows-1252").GetString(buffer, 0, i);
			}
			catch
			{
				line = null;
			}
			return line;
		}
		/// <summary>
		/// Reads the xref chain starting at startxref and follows /Prev links. The known offsets
		/// are then sorted and checked: two distinct positions less than 16 bytes apart mark the
		/// table as wrong, as does any exception, and false sends Parse to RebuildXref. Example:
		/// objects at 100 and 110 have a gap of 10 and fail the check.
		/// </summary>
		private bool ReadXrefTables()
		{
			bool result = false;
			this.xrefOffset = this.FindStartXref();
			if (this.xrefOffset == -1)
			{
				return result;
			}
			try
			{
				// A section read before stops the walk, so /Prev links that loop end it.
				HashSet<int> readSections = new HashSet<int>();
				// ReadXrefSection returns true while the trailer has /Prev, having already moved
				// xrefOffset there.
				while (readSections.Add(this.xrefOffset) && this.ReadXrefSection())
				{
				}
				result = true;
				int[] offsets = (int[])this.objectTable["fileOffsets"];
				Array.Sort<int>(offsets);
				for (int i = 0; i < offsets.Length - 1; i++)
				{
					int gap = offsets[i + 1] - offsets[i];
					if (gap > 0 && gap < 16)
					{
						result = false;
						break;
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Rebuilds objectTable by scanning the whole file in memory, line by line. A line starting
		/// with "n g obj" records that object at the line's start, and a later definition of the
		/// same number replaces an earlier one. A line starting with trailer has its dictionary
		/// parsed. The rebuild succeeds only when at least one trailer is found.
		/// </summary>
		private bool RebuildXref()
		{
			this.reader.BaseStream.Seek(0L, SeekOrigin.Begin);
			byte[] data = this.reader.ReadBytes((int)this.reader.BaseStream.Length);
			ArrayList offsets = new ArrayList();
			ArrayList trailers = new ArrayList();
			bool result = false;
			int lineStart = 0;
			int i = 0;
			int objectNumber = 0;
			int generation = 0;
			while (i < data.Length)
			{
				while (i < data.Length && (data[i] == 10 || data[i] == 13))
				{
					i++;
				}
				if (i >= data.Length)
				{
					break;
				}
				lineStart = i;
				PdfObjectKind kind = PdfLexer.GetTokenTypeAt(data, i, 0);
				if (kind == PdfObjectKind.ObjectStart)
				{
					objectNumber = PdfLexer.ParseIntAt(data, i, out i);
					generation = PdfLexer.ParseIntAt(data, i, out i);
					object[] entry = new object[4];
					this.objectTable[objectNumber.ToString(CultureInfo.InvariantCulture)] = entry;
					entry[0] = lineStart;
					entry[1] = generation;
					entry[2] = null;
					entry[3] = null;
					offsets.Add(lineStart);
				}
				if (kind != PdfObjectKind.Trailer)
				{
					while (i < data.Length && data[i] != 10 && data[i] != 13)
					{
						i++;
					}
				}
				else
				{
					PdfLexer.ParseTokenAt(data, i, out i);
					kind = PdfLexer.GetTokenTypeAt(data, i, 0);
					if (kind == PdfObjectKind.Dictionary)
					{
						byte[] trailer = PdfLexer.ParseDictionaryAt(data, i, out i);
						trailers.Add(trailer);
						// The trailer's line start joins the offsets, so it bounds the read of the
						// object before it.
						offsets.Add(lineStart);
					}
					while (i < data.Length && data[i] != 10 && data[i] != 13)
					{
						i++;
					}
				}
			}
			// The collected positions become the sorted fileOffsets that ReadObjectAt uses to
			// bound object reads.
			int[] sortedOffsets = (int[])offsets.ToArray(typeof(int));
			Array.Sort<int>(sortedOffsets);
			this.objectTable["fileOffsets"] = sortedOffsets;
			if (trailers.Count > 0)
			{
				// Trailers are processed in file order: /Encrypt ends as the last one seen, while
				// /Root and /Info keep the first, since ProcessTrailer fills those only when they
				// are empty.
				for (i = 0; i < trailers.Count; i++)
				{
					byte[] trailerData = (byte[])trailers[i];
					PDFDictionary trailer = this.ParseObjectBytes(trailerData, 0L, 0L, false) as PDFDictionary;
					this.ProcessTrailer(trailer);
				}
				this.rebuiltFromScan = true;
				return true;
			}
			return result;
		}
		/// <summary>
		/// Reads the section at xrefOffset, either a classic table or an xref stream, and returns
		/// whether its trailer names a /Prev section. The section's start is first added to
		/// fileOffsets, so it bounds the read of the object before it.
		/// </summary>
		private bool ReadXrefSection()
		{
			int[] offsets = (int[])this.objectTable["fileOffsets"];
			if (offsets != null)
			{
				int[] extended = new int[offsets.Length + 1];
				extended[0] = this.xrefOffset;
				Array.Copy(offsets, 0, extended, 1, offsets.Length);
				offsets = extended;
				extended = null;
			}
			else
			{
				offsets = new int[]
				{
					this.xrefOffset
				};
			}
			this.objectTable["fileOffsets"] = offsets;
			this.reader.BaseStream.Seek(this.xrefOffset, SeekOrigin.Begin);
			string text = this.ReadToken(this.reader).Trim();
			while (text == "")
			{
				text = this.ReadToken(this.reader).Trim();
			}
			// A section start that is not the xref keyword but reads as "n g obj" is an xref
			// stream.
			if (!text.StartsWith("xref"))
			{
				string second = this.ReadToken(this.reader);
				string third = this.ReadToken(this.reader);
				string input = text + " " + second + " " + third;
				Regex regex = new Regex("\\d+\\s+\\d+\\s+obj");
				if (regex.IsMatch(input))
				{
					return this.ReadXrefStream();
				}
				throw new PdfParseException("Damaged pdf file. \"xref\" tag not found.");
			}
			else
			{
				int count = 0;
				int firstNumber = 0;
				string token = this.ReadToken(this.reader);
				// Subsection headers come as first-number and count pairs until the trailer
				// keyword. Example: 0 6 followed by six entries, then 10 2 followed by two more.
				while (!token.StartsWith("trailer"))
				{
					try
					{
						firstNumber = int.Parse(token);
						token = this.ReadToken(this.reader);
						count = int.Parse(token);
					}
					catch (Exception ex)
					{
						throw new PdfParseException("Invalid xref counter line. Error: " + ex.Message + "; Line value: " + text);
					}
					this.ReadXrefEntries(firstNumber, count);
					this.xrefEntryCount += count;
					token = this.ReadToken(this.reader);
				}
				string trailerStart = "";
				if (text.EndsWith("<<"))
				{
					trailerStart = "<<";
				}
				if (text.IndexOf(">>") != -1)
				{
					int start = text.IndexOf("<<");
					int end = text.IndexOf(">>");
					trailerStart = text.Substring(start, end - start + 2);
				}
				PDFDictionary trailer = this.ReadTrailer(trailerStart);
				return this.ProcessTrailer(trailer);
			}
		}
		/// <summary>
		/// Reads count fixed 20-byte entries for numbers from firstNumber on. An entry is kept only
		/// when its number has none yet; sections are read from startxref back through /Prev, so
		/// the newest entry for each number wins. Only in-use (n) entries with a nonzero offset
		/// inside the file are recorded, and their offsets are merged into fileOffsets and sorted.
		/// </summary>
		private void ReadXrefEntries(int firstNumber, int count)
		{
			while (this.reader.PeekChar() <= 32)
			{
				this.reader.ReadByte();
			}
			int entryLength = 20;
			byte[] data = this.reader.ReadBytes(count * 20);
			int position = 0;
			int objectNumber = 0;
			int shift = 0;
			ArrayList newOffsets = new ArrayList();
			for (int i = firstNumber; i < firstNumber + count; i++)
			{
				string line = Encoding.ASCII.GetString(data, position, entryLength).Trim();
				// A subsection that starts at a number other than 0 but opens with the free-list
				// head entry is taken as numbered from one lower. Example: a 1 4 header starting
				// with that entry gives objects 0 to 3.
				if (line == "0000000000 65535 f" && i != 0 && i == firstNumber)
				{
					shift = 1;
				}
				objectNumber = i - shift;
				int cursor = position;
				object[] entry = (object[])this.objectTable[objectNumber.ToString(CultureInfo.InvariantCulture)];
				if (entry == null)
				{
					try
					{
						double offset = PdfLexer.ParseDoubleAt(data, cursor, out cursor);
						int generation = PdfLexer.ParseIntAt(data, cursor, out cursor);
						while (PdfLexer.IsWhiteSpace(data[cursor]))
						{
							cursor++;
						}
						if (data[cursor] == 110 && offset != 0.0 && offset < this.reader.BaseStream.Length)
						{
							entry = new object[4];
							this.objectTable[objectNumber.ToString(CultureInfo.InvariantCulture)] = entry;
							entry[0] = (int)offset;
							entry[1] = generation;
							entry[2] = null;
							entry[3] = null;
							newOffsets.Add((int)offset);
						}
					}
					catch (Exception ex)
					{
						throw new PdfParseException("Invalid xref offset line. Error: " + ex.Message);
					}
				}
				position += entryLength;
			}
			int[] existing = new int[0];
			if (this.objectTable["fileOffsets"] != null)
			{
				existing = (int[])this.objectTable["fileOffsets"];
			}
			int[] added = (int[])newOffsets.ToArray(typeof(int));
			int[] merged = new int[existing.Length + added.Length];
			Array.Copy(existing, 0, merged, 0, existing.Length);
			Array.Copy(added, 0, merged, existing.Length, added.Length);
			Array.Sort<int>(merged);
			this.objectTable["fileOffsets"] = merged;
		}
		/// <summary>
		/// Reads the trailer dictionary from the current position, counting &lt;&lt; and &gt;&gt;
		/// pairs until the outer one closes, then parses it without following references.
		/// trailerStart holds any part already read.
		/// </summary>
		private PDFDictionary ReadTrailer(string trailerStart)
		{
			MemoryStream memoryStream = new MemoryStream();
			if (trailerStart != "")
			{
				byte[] bytes = Encoding.ASCII.GetBytes(trailerStart);
				memoryStream.Write(bytes, 0, bytes.Length);
			}
			int depth = 0;
			while (!trailerStart.EndsWith(">>"))
			{
				try
				{
					byte value = this.reader.ReadByte();
					memoryStream.WriteByte(value);
					if (value == 60)
					{
						value = this.reader.ReadByte();
						memoryStream.WriteByte(value);
						if (value == 60)
						{
							depth++;
						}
					}
					if (value == 62)
					{
						value = this.reader.ReadByte();
						memoryStream.WriteByte(value);
						if (value == 62)
						{
							depth--;
							if (depth == 0)
							{
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					throw new PdfParseException("Can not read file trailer. Exception: " + ex.Message + "\r\nTrailer data: " + Encoding.ASCII.GetString(memoryStream.ToArray()));
				}
			}
			return (this.ParseObjectBytes(memoryStream.ToArray(), 0L, 0L, false) as PDFDictionary);
		}
		/// <summary>
		/// Takes what Parse needs from a trailer or xref stream dictionary. /Encrypt is kept as a
		/// reference or an inline dictionary, and only then is the first /ID string taken. /Root
		/// and /Info come from the first trailer that has them, which, when walking back through
		/// /Prev, is the newest. Returns true, with xrefOffset moved, when there is a /Prev section
		/// to read.
		/// </summary>
		private bool ProcessTrailer(PDFDictionary trailer)
		{
			bool result = false;
			if (trailer["/Encrypt"] != null)
			{
				this.encryptEntry = (trailer["/Encrypt"] as PDFIndirectReference);
				if (this.encryptEntry == null)
				{
					this.encryptEntry = (trailer["/Encrypt"] as PDFDictionary);
				}
				if (this.encryptEntry != null)
				{
					PDFArray ids = trailer["/ID"] as PDFArray;
					if (ids != null)
					{
						this.fileId = (ids[0] as PDFString).BinaryValue;
					}
				}
			}
			if (this.rootReference == null)
			{
				this.rootReference = (trailer["/Root"] as PDFIndirectReference);
			}
			if (trailer["/Prev"] != null)
			{
				this.xrefOffset = trailer.GetInt("/Prev", 0);
				result = true;
			}
			if (this.infoReference == null)
			{
				this.infoReference = (trailer["/Info"] as PDFIndirectReference);
			}
			return result;
		}
		/// <summary>
		/// Loads a page tree node, and recursively the kids given as references, setting each kid's
		/// /Parent to its parent's node. A plain dictionary is wrapped as an object, and a node
		/// without /Type is typed /Pages when it has /Kids, otherwise /Page. On /Pages nodes,
		/// inheritable entries given as references are loaded, so CollectPages can copy their
		/// values.
		/// </summary>
		private PDFCosObject LoadPageTree(PDFIndirectReference reference, PDFCosObject parent)
		{
			PDFObject loaded = this.LoadReference(reference, false);
			if (loaded == null)
			{
				throw new PdfParseException("/Pages object cannot be found");
			}
			PDFCosObject node = loaded as PDFCosObject;
			PDFDictionary dictionary = null;
			if (node == null)
			{
				dictionary = (loaded as PDFDictionary);
				node = new PDFCosObject(dictionary);
			}
			else
			{
				dictionary = node.Dictionary;
			}
			if (parent != null)
			{
				dictionary["/Parent"] = parent;
			}
			string type = dictionary.GetText("/Type", "");
			if (type.Length == 0)
			{
				if (dictionary["/Kids"] != null)
				{
					type = "/Pages";
					dictionary.SetNameEntry("/Type", "/Pages");
				}
				else
				{
					type = "/Page";
					dictionary.SetNameEntry("/Type", "/Page");
				}
			}
			// /Pages is tested first because "/Pages" also starts with "/Page".
			if (type.StartsWith("/Pages"))
			{
				PDFObject kidsObject = dictionary["/Kids"];
				if (kidsObject == null)
				{
					throw new PdfParseException("Invalid pdf object. The key \"Kids\" does not exist in \"Pages\" object.");
				}
				if (kidsObject is PDFIndirectReference)
				{
					kidsObject = this.LoadReference(kidsObject as PDFIndirectReference, false);
				}
				if (dictionary["/Resources"] != null)
				{
					PDFIndirectReference entryReference = dictionary["/Resources"] as PDFIndirectReference;
					if (entryReference != null)
					{
						dictionary["/Resources"] = this.LoadReference(entryReference, true);
					}
					else
					{
						PDFDictionary resources = dictionary["/Resources"] as PDFDictionary;
						if (resources != null)
						{
							this.ResolveDictionary(resources);
						}
					}
				}
				if (dictionary["/MediaBox"] != null)
				{
					PDFIndirectReference entryReference = dictionary["/MediaBox"] as PDFIndirectReference;
					if (entryReference != null)
					{
						dictionary["/MediaBox"] = this.LoadReference(entryReference, true);
					}
					else
					{
						PDFArray box = dictionary["/MediaBox"] as PDFArray;
						if (box != null)
						{
							dictionary["/MediaBox"] = box;
						}
					}
				}
				if (dictionary["/CropBox"] != null)
				{
					PDFIndirectReference entryReference = dictionary["/CropBox"] as PDFIndirectReference;
					if (entryReference != null)
					{
						dictionary["/CropBox"] = this.LoadReference(entryReference, true);
					}
					else
					{
						PDFArray box = dictionary["/CropBox"] as PDFArray;
						if (box != null)
						{
							dictionary["/CropBox"] = box;
						}
					}
				}
				if (dictionary["/Rotate"] != null)
				{
					PDFIndirectReference entryReference = dictionary["/Rotate"] as PDFIndirectReference;
					if (entryReference != null)
					{
						dictionary["/Rotate"] = this.LoadReference(entryReference, true);
					}
					else
					{
						PDFNumber rotation = dictionary["/Rotate"] as PDFNumber;
						if (rotation != null)
						{
							dictionary["/Rotate"] = rotation;
						}
					}
				}
				PDFArray kids = kidsObject as PDFArray;
				// Kids already held as objects are not walked here and keep their existing
				// /Parent.
				for (int i = 0; i < kids.Length; i++)
				{
					PDFIndirectReference kidReference = kids[i] as PDFIndirectReference;
					if (kidReference != null)
					{
						kids[i] = this.LoadPageTree(kidReference, node);
					}
				}
			}
			else if (type.StartsWith("/Page"))
			{
				PDFIndirectReference rotateReference = dictionary["/Rotate"] as PDFIndirectReference;
				if (rotateReference != null)
				{
					dictionary["/Rotate"] = this.LoadReference(rotateReference, true);
				}
			}
			return node;
		}
		/// <summary>
		/// Adds the leaves under node to pages, depth-first in /Kids order. A leaf is a node that
		/// is neither /Pages nor has /Kids, and only leaves typed /Page are kept. A missing
		/// /MediaBox, /CropBox, /Rotate or /Resources is copied from the nearest ancestor along
		/// /Parent that has it. Example: a page without /MediaBox whose parent also lacks one takes
		/// the root's box.
		/// </summary>
		private void CollectPages(PDFCosObject node)
		{
			string type = node.Dictionary.GetText("/Type", "");
			if (!(type == "/Pages") && node.Dictionary["/Kids"] == null)
			{
				if (type == "/Page")
				{
					if (node.Dictionary["/MediaBox"] == null)
					{
						for (PDFCosObject ancestor = node.Dictionary["/Parent"] as PDFCosObject; ancestor != null; ancestor = (ancestor.Dictionary["/Parent"] as PDFCosObject))
						{
							if (ancestor.Dictionary["/MediaBox"] != null)
							{
								node.Dictionary["/MediaBox"] = ancestor.Dictionary["/MediaBox"];
								break;
							}
						}
					}
					if (node.Dictionary["/CropBox"] == null)
					{
						for (PDFCosObject ancestor = node.Dictionary["/Parent"] as PDFCosObject; ancestor != null; ancestor = (ancestor.Dictionary["/Parent"] as PDFCosObject))
						{
							if (ancestor.Dictionary["/CropBox"] != null)
							{
								node.Dictionary["/CropBox"] = ancestor.Dictionary["/CropBox"];
								break;
							}
						}
					}
					if (node.Dictionary["/Rotate"] == null)
					{
						for (PDFCosObject ancestor = node.Dictionary["/Parent"] as PDFCosObject; ancestor != null; ancestor = (ancestor.Dictionary["/Parent"] as PDFCosObject))
						{
							if (ancestor.Dictionary["/Rotate"] != null)
							{
								node.Dictionary["/Rotate"] = ancestor.Dictionary["/Rotate"];
								break;
							}
						}
					}
					if (node.Dictionary["/Resources"] == null)
					{
						for (PDFCosObject ancestor = node.Dictionary["/Parent"] as PDFCosObject; ancestor != null; ancestor = (ancestor.Dictionary["/Parent"] as PDFCosObject))
						{
							if (ancestor.Dictionary["/Resources"] != null)
							{
								node.Dictionary["/Resources"] = ancestor.Dictionary["/Resources"];
								break;
							}
						}
					}
					// Box values that are still references are loaded, so pages hold the arrays
					// themselves.
					PDFIndirectReference mediaBoxReference = node.Dictionary["/MediaBox"] as PDFIndirectReference;
					if (mediaBoxReference != null)
					{
						node.Dictionary["/MediaBox"] = this.LoadReference(mediaBoxReference, false);
					}
					PDFIndirectReference cropBoxReference = node.Dictionary["/CropBox"] as PDFIndirectReference;
					if (cropBoxReference != null)
					{
						node.Dictionary["/CropBox"] = this.LoadReference(cropBoxReference, false);
					}
					this.pages.Add(node);
				}
				return;
			}
			PDFArray kids = node.Dictionary["/Kids"] as PDFArray;
			if (kids == null)
			{
				PDFIndirectReference kidsReference = node.Dictionary["/Kids"] as PDFIndirectReference;
				if (kidsReference != null)
				{
					kids = (this.LoadReference(kidsReference, false) as PDFArray);
				}
			}
			for (int i = 0; i < kids.Length; i++)
			{
				node = (kids[i] as PDFCosObject);
				if (node == null)
				{
					PDFIndirectReference kidReference = kids[i] as PDFIndirectReference;
					if (kidReference != null)
					{
						node = (this.LoadReference(kidReference, false) as PDFCosObject);
					}
				}
				this.CollectPages(node);
			}
		}
		/// <summary>
		/// Reads the xref stream at xrefOffset and uses its dictionary as the trailer. The object
		/// is read by scanning for endobj, and it stays as stored, since no security handler exists
		/// yet. Its data is decoded with /Filter and, when /Predictor is above 1, un-predicted row
		/// by row.
		/// </summary>
		private bool ReadXrefStream()
		{
			byte[] data = this.ReadObjectAt(this.xrefOffset, false);
			PDFCosObject xrefStream = this.ParseObjectBytes(data, 0L, 0L, false) as PDFCosObject;
			xrefStream.Dictionary.GetInt("/Length", 0);
			string filter = xrefStream.Dictionary.GetText("/Filter", "");
			byte[] decoded = FilterHelpers.ApplyFilters(xrefStream.Stream, filter);
			if (xrefStream.Dictionary["/DecodeParms"] != null)
			{
				PDFDictionary parameters = null;
				PDFCosObject parametersObject = xrefStream.Dictionary["/DecodeParms"] as PDFCosObject;
				if (parametersObject != null)
				{
					parameters = xrefStream.Dictionary;
				}
				else
				{
					parameters = (xrefStream.Dictionary["/DecodeParms"] as PDFDictionary);
				}
				int predictor = parameters.GetInt("/Predictor", 0);
				int columns = parameters.GetInt("/Columns", 0);
				if (predictor > 1)
				{
					// The row count comes from the decoded length: predictors below 10 use columns
					// bytes per row, while PNG predictors (10 and above) add a tag byte to each
					// row. Example: /Columns 5, /Predictor 12 and 60 bytes give 10 rows.
					int rows = (predictor < 10) ? (decoded.Length / columns) : (decoded.Length / (columns + 1));
					decoded = FilterHelpers.ApplyPredictor(decoded, predictor, 8, rows, columns, 1, 0);
				}
			}
			PDFArray widthsArray = xrefStream.Dictionary["/W"] as PDFArray;
			if (widthsArray != null)
			{
				int[] widths = widthsArray.ToIntArray();
				int[] index = null;
				PDFArray indexArray = xrefStream.Dictionary["/Index"] as PDFArray;
				if (indexArray != null)
				{
					index = indexArray.ToIntArray();
				}
				else
				{
					// Without /Index, the stream covers numbers 0 to /Size - 1, written as the
					// pair [0 Size].
					string size = xrefStream.Dictionary.GetText("/Size", "");
					string s = "[0 " + size + "]";
					index = PdfLexer.ParseIntArray(Encoding.ASCII.GetBytes(s));
				}
				this.ReadXrefStreamEntries(decoded, widths, index);
			}
			return this.ProcessTrailer(xrefStream.Dictionary);
		}
		/// <summary>
		/// Splits the decoded data into entries of the summed /W widths, walking /Index as
		/// first-and-count pairs. Type 1 entries store a file offset and a generation; type 2
		/// entries store the object stream number negated and the index in slot 3, with generation
		/// 0. Example with /W [1 2 1]: the bytes 02 00 0C 04 give entry[0] = -12 and entry[3] = 4.
		/// Existing entries are kept, so newer sections win, and only type 1 offsets join
		/// fileOffsets.
		/// </summary>
		private void ReadXrefStreamEntries(byte[] data, int[] widths, int[] index)
		{
			int entryLength = 0;
			for (int i = 0; i < widths.Length; i++)
			{
				entryLength += widths[i];
			}
			int position = 0;
			ArrayList newOffsets = new ArrayList();
			int j = 0;
			while (j < index.Length)
			{
				int firstNumber = index[j];
				int count = index[j + 1];
				int objectNumber = firstNumber;
				while (objectNumber < firstNumber + count)
				{
					int entryType = FilterHelpers.ReadBigEndianInt(data, position, widths[0]);
					int field2 = FilterHelpers.ReadBigEndianInt(data, position + widths[0], widths[1]);
					int field3 = FilterHelpers.ReadBigEndianInt(data, position + widths[0] + widths[1], widths[2]);
					object[] entry = (object[])this.objectTable[objectNumber.ToString(CultureInfo.InvariantCulture)];
					if (entry == null)
					{
						entry = new object[4];
						this.objectTable[objectNumber.ToString(CultureInfo.InvariantCulture)] = entry;
						entry[0] = ((entryType == 2) ? (-field2) : field2);
						entry[1] = ((entryType == 2) ? 0 : field3);
						entry[2] = null;
						entry[3] = field3;
						if (entryType == 1)
						{
							newOffsets.Add(field2);
						}
					}
					position += entryLength;
					objectNumber++;
				}
				j += 2;
			}
			int[] existing = new int[0];
			if (this.objectTable["fileOffsets"] != null)
			{
				existing = (int[])this.objectTable["fileOffsets"];
			}
			int[] added = (int[])newOffsets.ToArray(typeof(int));
			int[] merged = new int[existing.Length + added.Length];
			Array.Copy(existing, 0, merged, 0, existing.Length);
			Array.Copy(added, 0, merged, existing.Length, added.Length);
			Array.Sort<int>(merged);
			this.objectTable["fileOffsets"] = merged;
		}
		/// <summary>
		/// Sixteen bytes from the cryptographic random generator, used as a file id when none is
		/// given.
		/// </summary>
		private byte[] GenerateFileId()
		{
			byte[] result = new byte[16];
			using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
			{
				random.GetBytes(result);
			}
			return result;
		}
		/// <summary>
		/// Builds and checks the standard security handler from the encryption dictionary. The same
		/// password bytes are offered as user and owner password, and passing either check opens
		/// the file; failing both throws PdfPasswordException, which Parse's retry loop catches.
		/// Only the /Standard filter and the V/R pairs 1/2, 1/3, 2/2, 2/3, 4/4 and 5/5 are
		/// accepted.
		/// </summary>
		private StandardSecurityHandler CreateSecurityHandler(PDFObject encryptionEntry, byte[] documentId)
		{
			if (encryptionEntry == null)
			{
				return null;
			}
			StandardSecurityHandler handler = new StandardSecurityHandler();
			handler.UserPassword = this.password;
			handler.OwnerPassword = this.password;
			handler.UnicodeUserPassword = handler.UnicodeOwnerPassword = this.password == null ? null : Encoding.UTF8.GetString(this.password);
			handler.DocumentID = documentId;
			PDFDictionary dictionary = null;
			PDFIndirectReference reference = encryptionEntry as PDFIndirectReference;
			if (reference != null)
			{
				// The encryption dictionary is loaded before securityHandler is set, so its
				// strings are read without decryption.
				PDFCosObject encryptionObject = this.LoadReference(reference, true) as PDFCosObject;
				dictionary = encryptionObject.Dictionary;
			}
			else
			{
				dictionary = (encryptionEntry as PDFDictionary);
			}
			string filter = dictionary.GetText("/Filter", "");
			if (filter != "/Standard")
			{
				throw new EncryptionException("Can not decrypt pdf file. Unknown encryption filter used.");
			}
			int version = dictionary.GetInt("/V", -1);
			int revision = dictionary.GetInt("/R", -1);
			if ((version != 1 || revision != 2) && (version != 1 || revision != 3) && (version != 2 || revision != 2) && (version != 2 || revision != 3) && (version != 5 || revision != 5) && (version != 4 || revision != 4))
			{
				throw new EncryptionException("Can not decrypt pdf file. Unknown encryption algorithm used.");
			}
			handler.SourceRevision = revision;
			handler.ImportedPermissions = dictionary.GetLong("/P", -1L);
			int keyLength = dictionary.GetInt("/Length", 40);
			byte[] userKey = dictionary.GetBytes("/U", null);
			if (userKey == null)
			{
				throw new PdfParseException("Can not decrypt pdf file. /U key does not exist.");
			}
			byte[] ownerKey = dictionary.GetBytes("/O", null);
			byte[] userEncryptionKey = dictionary.GetBytes("/UE", null);
			byte[] ownerEncryptionKey = dictionary.GetBytes("/OE", null);
			byte[] permissions = dictionary.GetBytes("/Perms", null);
			// For V4 and V5, the cipher comes from the crypt filter named by /StmF in /CF: /AESV2
			// or /AESV3 choose AES, and any other method chooses RC4. Without /CF, the handler's
			// default stays.
			if ((version == 4 && revision == 4) || (version == 5 && revision == 5))
			{
				dictionary.GetText("/StrF", "");
				string streamFilter = dictionary.GetText("/StmF", "");
				PDFDictionary cryptFilters = dictionary.GetEntry("/CF") as PDFDictionary;
				if (cryptFilters != null)
				{
					PDFDictionary cryptFilter = cryptFilters.GetEntry(streamFilter) as PDFDictionary;
					if (cryptFilter != null)
					{
						string method = cryptFilter.GetText("/CFM", "");
						if (method == "/AESV2" || method == "/AESV3")
						{
							handler.EncryptionAlgorithm = PdfEncryption.CipherKind.Aes;
						}
						else
						{
							handler.EncryptionAlgorithm = PdfEncryption.CipherKind.Rc4;
						}
					}
				}
				handler.EncryptMetadata = dictionary.GetBool("/EncryptMetadata", true);
			}
			// The permission flags are bits of /P: 4 print, 8 modify, 16 copy content, 32
			// annotations and form edits, 256 fill forms, 512 accessibility extraction, 1024
			// assemble, and 2048 high-quality print. The default of -1 has every bit set, so it
			// turns every flag on.
			handler.AllowPrint = ((handler.ImportedPermissions & 4L) == 4L);
			handler.FullQualityPrint = ((handler.ImportedPermissions & 2048L) == 2048L);
			handler.AllowModifyDocument = ((handler.ImportedPermissions & 8L) == 8L);
			handler.AllowExtractContent = ((handler.ImportedPermissions & 16L) == 16L);
			handler.AllowInteractiveEdit = ((handler.ImportedPermissions & 32L) == 32L);
			handler.AllowFormsFill = ((handler.ImportedPermissions & 256L) == 256L);
			handler.AllowAccessibilityExtractContent = ((handler.ImportedPermissions & 512L) == 512L);
			handler.AllowAssembleDocument = ((handler.ImportedPermissions & 1024L) == 1024L);
			// V1 is always 40-bit. Otherwise /Length in bits picks the size, with 40 as the
			// default, and other values leave KeySize as it was. KeyLength is in bytes: 128 bits
			// gives 16.
			if (version == 1)
			{
				handler.KeySize = CMapCodespace.EncryptionKeyBits.Bits40;
			}
			else
			{
				switch (keyLength)
				{
				case 40:
					handler.KeySize = CMapCodespace.EncryptionKeyBits.Bits40;
					break;
				case 128:
					handler.KeySize = CMapCodespace.EncryptionKeyBits.Bits128;
					break;
				case 256:
					handler.KeySize = CMapCodespace.EncryptionKeyBits.Bits256;
					break;
				}
			}
			handler.KeyLength = keyLength / 8;
			bool isUserPassword;
			if (!(isUserPassword = handler.ValidateUserPassword(userKey, ownerKey)) && !handler.ValidateOwnerPassword(userKey, ownerKey))
			{
				throw new PdfPasswordException("Can not decrypt pdf file. Invalid password.");
			}
			// For 256-bit files, the file key is also recovered through /UE, /OE and /Perms.
			if (handler.KeySize == CMapCodespace.EncryptionKeyBits.Bits256)
			{
				handler.RecoverFileKey(isUserPassword, userKey, userEncryptionKey, ownerKey, ownerEncryptionKey, permissions);
			}
			return handler;
		}
		/// <summary>
		/// Returns the page at a zero-based index after resolving its dictionary in place through
		/// the shared cache, so the returned object and later calls see the loaded entries. With 3
		/// pages, 0 to 2 are valid and any other index throws.
		/// </summary>
		internal PDFCosObject GetPage(int pageNumber)
		{
			PDFCosObject result;
			if (pageNumber >= 0 && pageNumber < this.pages.Count)
			{
				PDFCosObject page = this.pages[pageNumber];
				this.ResolveDictionary(page.Dictionary);
				result = page;
			}
			else
			{
				throw new ArgumentOutOfRangeException("pageNumber", pageNumber, "Page number is out of range");
			}
			return result;
		}
		/// <summary>
		/// Returns a standalone copy of a page that keeps only /Rotate, /MediaBox, /CropBox, /Type,
		/// /Contents, /Annots and /Resources. The copy is resolved through a fresh cache, so the
		/// objects loaded for it are new instances, and its annotations are stripped of back-links.
		/// </summary>
		internal PDFCosObject ExtractPage(int pageNumber)
		{
			PDFCosObject result;
			if (pageNumber >= 0 && pageNumber < this.pages.Count)
			{
				PDFCosObject page = this.pages[pageNumber];
				// A copy of the page's entries (the page object's own CloneWithOptions gives a reference).
				PDFDictionary pageDictionary = page.GetBaseReference(true) as PDFDictionary;
				PDFObject parent = pageDictionary["/Parent"];
				// /Parent is held aside and restored at the end, since the key filter below would
				// otherwise drop it; it is not resolved with the rest.
				pageDictionary.RemoveEntry("/Parent");
				string[] keys = pageDictionary.Keys;
				for (int i = 0; i < keys.Length; i++)
				{
					string key = keys[i];
					if (key != "/Rotate" && key != "/MediaBox" && key != "/CropBox" && key != "/Type" && key != "/Contents" && key != "/Annots" && key != "/Resources")
					{
						pageDictionary.RemoveEntry(key);
					}
				}
				page = new PDFCosObject(pageDictionary);
				Hashtable table = new Hashtable();
				// A fresh table makes every object loaded here a new instance; it is cleared once
				// the page is built.
				this.ResolvePageDictionary(page.Dictionary, table, true);
				table.Clear();
				pageDictionary["/Parent"] = parent;
				result = page;
			}
			else
			{
				throw new ArgumentOutOfRangeException("pageNumber", pageNumber, "Page number is out of range");
			}
			return result;
		}
	}
}
