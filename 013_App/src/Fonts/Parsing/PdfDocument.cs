/*
 * Opens a PDF from a seekable stream and turns its cross-reference data into an array of entries
 * indexed by object number, then parses objects only when they are first asked for, caching each
 * one in its entry. The normal path is ValidateStructure (header, startxref, the xref chain), then
 * Authenticate, LoadCatalog, LoadPageTree and FlattenPageTree, after which GetPageDictionaries
 * hands out pages with inherited attributes filled in. ReadCrossReferenceAt is a fallback that
 * rebuilds the entries by scanning the whole file for object headers. Every read seeks the one
 * shared stream and uses one shared scratch buffer, so no method relies on the stream position
 * left by another.
 */
using System;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using System.Collections.Generic;
using System.IO;
using System.Text;
using App.Forms;
using App.Parsing;
using App.Pdf.PageMerging;
using App.PdfUtilities;
using App.Primitives;
using CMapMapping;
using Compression.Modes;
using Compression.Symbols;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfEncryption;

namespace Fonts.Parsing
{
	internal class PdfDocument
	{
		/// <summary>
		/// The source stream; every parse seeks it to an absolute offset first.
		/// </summary>
		private Stream stream;

		/// <summary>
		/// Reads tokens and objects from the same stream; Authenticate gives it the security
		/// handler so that later object reads are decrypted.
		/// </summary>
		private ObjectReader reader;

		/// <summary>
		/// Stays null until Authenticate builds a handler from an /Encrypt dictionary; stream reads
		/// receive it for decryption.
		/// </summary>
		private StandardSecurityHandler securityHandler;

		/// <summary>
		/// The three characters that follow the header pattern, set by ReadHeader.
		/// </summary>
		private string headerVersion;

		/// <summary>
		/// Byte offset parsed from the file tail; ValidateStructure needs it to be above zero
		/// before it reads the chain.
		/// </summary>
		private long startXref;

		/// <summary>
		/// Offsets of the sections on the current recursion path of ValidateXrefChain. Each offset
		/// is removed again in a finally block, so the set catches loops but does not stop a
		/// section from being read twice through different branches.
		/// </summary>
		private readonly HashSet<long> xrefChain = new HashSet<long>();

		/// <summary>
		/// Set by the first section that is read, so isCompressedXref reports the kind of that
		/// first section only.
		/// </summary>
		private bool xrefKindKnown;

		private bool isCompressedXref;

		/// <summary>
		/// trailers[0] is the one that /Root, /Encrypt, /Info and /ID are read from. In chain
		/// reading it is the section at startxref; ReadCrossReferenceAt inserts its synthetic
		/// trailers at the front instead.
		/// </summary>
		private List<PDFDictionary> trailers;

		private PDFCosObject catalog;

		private PDFDictionary acroForm;

		private PDFCosObject information;

		/// <summary>
		/// Indexed by object number, null for numbers no section lists. An entry is only written
		/// while its slot is still null, so the first section read wins.
		/// </summary>
		private XrefEntry[] xrefEntries;

		/// <summary>
		/// Computed once, on first use of SortedOffsets.
		/// </summary>
		private long[] sortedOffsets;

		/// <summary>
		/// Leaf page dictionaries in depth-first order, filled by PrunePageNode.
		/// </summary>
		private List<PDFDictionary> pages;

		private List<long> pageObjectIds;

		/// <summary>
		/// Counts the dictionaries ReadObjectBody has parsed; the count is printed when a parse
		/// fails.
		/// </summary>
		private int parsedDictionaryCount;

		/// <summary>
		/// A 1048576-byte scratch area shared by token reads, header reads and stream reads.
		/// </summary>
		private byte[] buffer = new byte[1048576];

		/// <summary>
		/// Reads nothing; ValidateStructure or ReadCrossReferenceAt must fill the xref entries
		/// before any object can be resolved.
		/// </summary>
		internal PdfDocument(Stream source)
		{
			this.stream = source;
			this.reader = new ObjectReader(this.stream);
			this.trailers = new List<PDFDictionary>();
			this.pages = new List<PDFDictionary>();
			this.pageObjectIds = new List<long>();
		}

		/// <summary>
		/// Raised by Authenticate each time a password is rejected; the handler either supplies a
		/// new password or sets Cancel.
		/// </summary>
		internal event EventHandler<PasswordRequestEventArgs> PasswordRequired;

		internal ObjectReader Parser
		{
			get
			{
				return this.reader;
			}
		}

		internal StandardSecurityHandler SecurityHandler
		{
			get
			{
				return this.securityHandler;
			}
		}

		internal string HeaderPdfVersion
		{
			get
			{
				return this.headerVersion;
			}
		}

		internal long StartXref
		{
			get
			{
				return this.startXref;
			}
		}

		internal bool IsCompressedXref
		{
			get
			{
				return this.isCompressedXref;
			}
		}

		internal PDFCosObject DocumentCatalog
		{
			get
			{
				return this.catalog;
			}
		}

		internal PDFDictionary AcroForm
		{
			get
			{
				return this.acroForm;
			}
		}

		internal PDFCosObject DocumentInformation
		{
			get
			{
				return this.information;
			}
		}

		internal XrefEntry[] XrefEntries
		{
			get
			{
				return this.xrefEntries;
			}
		}

		/// <summary>
		/// Built lazily from the xref entries; LoadStreamData uses it to find where the next object
		/// starts.
		/// </summary>
		internal long[] SortedOffsets
		{
			get
			{
				if (this.sortedOffsets == null)
				{
					this.sortedOffsets = this.ComputeSortedOffsets();
				}
				return this.sortedOffsets;
			}
		}

		internal List<PDFDictionary> Pages
		{
			get
			{
				return this.pages;
			}
		}

		/// <summary>
		/// The length of the entry array, which is one more than the highest usable object number.
		/// </summary>
		internal long MaxObjectNumber
		{
			get
			{
				return this.xrefEntries.Length;
			}
		}

		/// <summary>
		/// Builds the security handler from the /Encrypt entry of trailers[0] and keeps retrying
		/// through PasswordRequired until a password is accepted. Returns false only on cancel, and
		/// true when the file has no /Encrypt entry at all.
		/// </summary>
		internal bool Authenticate(byte[] password)
		{
			if (this.trailers.Count == 0)
			{
				throw new FilterException("PDF file does not contain any trailer objects.");
			}
			PDFDictionary encryptDictionary = null;
			this.securityHandler = null;
			PDFIndirectReference encryptReference = this.trailers[0]["/Encrypt"] as PDFIndirectReference;
			if (encryptReference != null)
			{
				// securityHandler was just set to null, so the encryption dictionary itself is
				// read without decryption.
				encryptDictionary = this.ResolveReference(encryptReference, this.securityHandler, true, "") as PDFDictionary;
			}
			else
			{
				encryptDictionary = this.trailers[0]["/Encrypt"] as PDFDictionary;
			}
			if (encryptDictionary != null)
			{
				// Replaces the references nested inside the dictionary so that FromDictionary sees
				// direct values.
				this.ResolveObjectGraph(encryptDictionary);
				byte[] documentId = null;
				PDFArray ids = this.trailers[0]["/ID"] as PDFArray;
				if (ids != null)
				{
					// Only the first element of the /ID array is used.
					documentId = (ids[0] as PDFString).BinaryValue;
				}
				// The loop ends in one of three ways: a handler is built, the caller cancels, or a
				// rejection with no subscriber is rethrown.
				while (true)
				{
					try
					{
						this.securityHandler = StandardSecurityHandler.FromDictionary(encryptDictionary, documentId, password);
						// From this point on, objects parsed through the reader are decrypted with
						// this handler.
						this.reader.SecurityHandler = this.securityHandler;
						break;
					}
					catch (InvalidPasswordException)
					{
						if (this.PasswordRequired == null)
						{
							throw;
						}
						PasswordRequestEventArgs args = new PasswordRequestEventArgs();
						this.PasswordRequired(this, args);
						if (args.Cancel)
						{
							return false;
						}
						password = args.Password;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Requires the xref entries and trailers to be loaded, and Authenticate to have run first
		/// for encrypted files.
		/// </summary>
		internal void LoadCatalog()
		{
			PDFIndirectReference rootReference = this.trailers[0]["/Root"] as PDFIndirectReference;
			if (rootReference == null)
			{
				throw new FilterException("Root entry is missing in file trailer.");
			}
			PDFCosObject root = this.ResolveReference(rootReference, this.securityHandler, true, "") as PDFCosObject;
			if (root == null)
			{
				throw new FilterException("Root object is missing in Pdf file.");
			}
			this.catalog = root;
			// Stores the catalog in its own entry, so later ResolveReference calls for the root
			// number return this same instance.
			this.xrefEntries[root.SourceObjectId].ReferencedObject = this.catalog;
		}

		internal void LoadInformation()
		{
			PDFIndirectReference infoReference = this.trailers[0]["/Info"] as PDFIndirectReference;
			if (infoReference != null)
			{
				this.information = this.ResolveReference(infoReference, this.securityHandler, true, "") as PDFCosObject;
			}
		}

		/// <summary>
		/// Resolves /Pages from the catalog and writes the resolved node back into the catalog. It
		/// must run before FlattenPageTree and GetPage, which read /Pages as a dictionary.
		/// </summary>
		internal PDFDictionary LoadPageTree()
		{
			PDFIndirectReference pagesReference = this.catalog["/Pages"] as PDFIndirectReference;
			if (pagesReference == null)
			{
				throw new FilterException("Pages entry is missing in document catalog.");
			}
			PDFCosObject pagesObject = null;
			PDFObject resolved = this.ResolveReference(pagesReference, this.securityHandler, true, "");
			if (resolved == null || (resolved.Type != CosKind.Dictionary && resolved.Type != CosKind.CosObject))
			{
				throw new FilterException("Pages object is missing in Pdf file.");
			}
			if (resolved.Type == CosKind.Dictionary)
			{
				// A bare dictionary is wrapped in a PDFCosObject that carries the object number,
				// because WalkPageTree casts the root to PDFCosObject.
				pagesObject = new PDFCosObject(resolved as PDFDictionary);
				pagesObject.SourceObjectId = pagesReference.RefObjectId;
			}
			else
			{
				pagesObject = resolved as PDFCosObject;
			}
			this.catalog["/Pages"] = pagesObject;
			// An indirect /Count is resolved here so that FindPage's GetInt reads a number.
			if (pagesObject["/Count"] != null && pagesObject["/Count"].Type == CosKind.Reference)
			{
				PDFObject count = this.ResolveReference(pagesObject["/Count"] as PDFIndirectReference, this.securityHandler, true, "");
				pagesObject["/Count"] = count;
			}
			return pagesObject;
		}

		internal void FlattenPageTree()
		{
			PDFDictionary pagesRoot = this.catalog["/Pages"] as PDFDictionary;
			this.WalkPageTree(pagesRoot);
		}

		/// <summary>
		/// Walks the root node; each child it finds goes to PrunePageNode, which does the real
		/// recursion. A root without kids is taken as the document's only page.
		/// </summary>
		private void WalkPageTree(PDFDictionary node)
		{
			// The /Visited1 marker breaks cycles while the node is on the walk; it is removed at
			// the end so it never stays in the document.
			if (node["/Visited1"] != null)
			{
				return;
			}
			node["/Visited1"] = PDFNull.Null;
			PDFArray kids = node["/Kids"] as PDFArray;
			if (kids == null)
			{
				PDFIndirectReference kidsReference = node["/Kids"] as PDFIndirectReference;
				if (kidsReference != null)
				{
					// Kids are resolved with readStreams false, since only their dictionaries are
					// needed here.
					kids = this.ResolveReference(kidsReference, this.securityHandler, false, "") as PDFArray;
				}
			}
			if (kids != null)
			{
				for (int i = 0; i < kids.Length; i++)
				{
					PDFDictionary kid = kids[i] as PDFDictionary;
					if (kid == null)
					{
						PDFIndirectReference kidReference = kids[i] as PDFIndirectReference;
						if (kidReference != null)
						{
							kid = this.ResolveReference(kidReference, this.securityHandler, false, "") as PDFDictionary;
						}
					}
					if (kid != null)
					{
						kids[i] = kid;
						this.PrunePageNode(kid);
					}
				}
			}
			else
			{
				this.pageObjectIds.Add((node as PDFCosObject).SourceObjectId);
				this.PrunePageNode(node);
			}
			node.RemoveEntry("/Visited1");
		}

		/// <summary>
		/// Depth-first pass that resolves /Parent and /Kids in place, drops kids that cannot be
		/// resolved, and adds each leaf to pages. The /Visited2 marker, removed on exit, stops a
		/// node from being re-entered while it is still on the path.
		/// </summary>
		internal void PrunePageNode(PDFDictionary node)
		{
			if (node["/Visited2"] != null)
			{
				return;
			}
			node["/Visited2"] = PDFNull.Null;
			PDFArray kids = node["/Kids"] as PDFArray;
			if (kids == null)
			{
				PDFIndirectReference kidsReference = node["/Kids"] as PDFIndirectReference;
				if (kidsReference != null)
				{
					kids = this.ResolveReference(kidsReference, this.securityHandler, true, "") as PDFArray;
				}
			}
			// /Parent is turned into a resolved object so that the ancestor walk below, and
			// InheritBox and its siblings, can follow dictionaries directly.
			PDFIndirectReference parentReference = node["/Parent"] as PDFIndirectReference;
			if (parentReference != null)
			{
				node["/Parent"] = this.ResolveReference(parentReference, this.securityHandler, false, "");
			}
			if (kids != null)
			{
				for (int i = 0; i < kids.Length; i++)
				{
					PDFDictionary kid = kids[i] as PDFDictionary;
					if (kid == null)
					{
						PDFIndirectReference kidReference = kids[i] as PDFIndirectReference;
						if (kidReference != null)
						{
							kid = this.ResolveReference(kidReference, this.securityHandler, false, "") as PDFDictionary;
						}
					}
					if (kid != null)
					{
						kids[i] = kid;
						this.PrunePageNode(kid);
					}
					else
					{
						// A kid that does not resolve to a dictionary is removed and i is stepped
						// back, so the next kid, which has moved into this slot, is still visited.
						// For kids [A, broken, B] with /Count 3 under a parent with /Count 10, the
						// result is [A, B] with counts 2 and 9.
						kids.RemoveAt(i);
						i--;
						PDFDictionary ancestor = node;
						PDFDictionary parent = node;
						// Climbs from this node to the root and decrements each nonzero /Count. It
						// stops when /Parent is neither a dictionary nor a reference that resolves
						// to one.
						for (; ancestor != null; ancestor = parent)
						{
							int count = ancestor.GetInt("/Count", 0);
							if (count != 0)
							{
								count--;
								ancestor["/Count"] = new PDFNumber(count);
							}
							parent = ancestor["/Parent"] as PDFDictionary;
							if (parent == null)
							{
								PDFIndirectReference ancestorParentReference = ancestor["/Parent"] as PDFIndirectReference;
								if (ancestorParentReference != null)
								{
									parent = this.ResolveReference(ancestorParentReference, this.securityHandler, false, "") as PDFDictionary;
								}
							}
						}
					}
				}
			}
			else
			{
				this.pages.Add(node);
				PDFCosObject pageObject = node as PDFCosObject;
				if (pageObject != null)
				{
					this.pageObjectIds.Add(pageObject.SourceObjectId);
				}
			}
			node.RemoveEntry("/Visited2");
		}

		/// <summary>
		/// Returns the requested pages with resources, boxes and /Rotate made explicit. When
		/// copyPages is set, each page is a copy whose object graph is resolved. When copyPages is
		/// set and shareXref is not, the resolving runs against cloned entries, so anything cached
		/// meanwhile lands in the clones.
		/// </summary>
		internal PDFDictionary[] GetPageDictionaries(int[] pageIndexes, bool copyPages, bool shareXref)
		{
			XrefEntry[] savedEntries = this.xrefEntries;
			if (copyPages && !shareXref)
			{
				XrefEntry[] copiedEntries = new XrefEntry[this.xrefEntries.Length];
				for (int i = 0; i < copiedEntries.Length; i++)
				{
					if (this.xrefEntries[i] != null)
					{
						copiedEntries[i] = new XrefEntry(this.xrefEntries[i]);
					}
				}
				this.xrefEntries = copiedEntries;
			}
			PDFDictionary[] result = new PDFDictionary[pageIndexes.Length];
			for (int j = 0; j < pageIndexes.Length; j++)
			{
				PDFDictionary page = null;
				// The page is taken from the flattened list when the index falls inside it;
				// otherwise GetPage is asked for it.
				if (pageIndexes[j] < this.pages.Count)
				{
					page = this.pages[pageIndexes[j]];
				}
				if (page == null)
				{
					page = this.GetPage(pageIndexes[j]);
				}
				// Resources are merged before copying, so the copy carries the merged dictionary.
				this.InheritResources(page);
				if (copyPages)
				{
					long objectId = 0L;
					PDFCosObject pageObject = page as PDFCosObject;
					if (pageObject != null)
					{
						objectId = pageObject.SourceObjectId;
					}
					// The copy gets back the source object number, which CopyPageForMerge does not
					// carry over.
					page = PageDictionaryMerger.CopyPageForMerge(page);
					(page as PDFCosObject).SourceObjectId = objectId;
					// References to /Page and /Pages objects are left as references by
					// ResolveObjectGraph, so resolving the copy does not pull in the whole page
					// tree through /Parent.
					this.ResolveObjectGraph(page);
					// The copy gets a new /Annots array with the same elements, so adding or
					// removing entries on the copy leaves the source array alone.
					PDFArray annotations = page["/Annots"] as PDFArray;
					if (annotations != null)
					{
						PDFArray annotationsCopy = new PDFArray();
						for (int k = 0; k < annotations.Length; k++)
						{
							annotationsCopy.Add(annotations[k]);
						}
						page["/Annots"] = annotationsCopy;
					}
				}
				// The boxes and /Rotate are filled in after the copy, so they are set on the
				// dictionary that is returned.
				this.InheritBox(page, "/MediaBox");
				this.InheritBox(page, "/CropBox");
				this.InheritBox(page, "/TrimBox");
				this.InheritBox(page, "/BleedBox");
				this.InheritBox(page, "/ArtBox");
				this.InheritRotate(page);
				result[j] = page;
			}
			// Puts back the table that was in place before the call, whether or not clones were
			// used.
			this.xrefEntries = savedEntries;
			return result;
		}

		/// <summary>
		/// Fills a missing page box from the nearest ancestor that has one. Only one of the two
		/// walks finds anything: a /Parent reference leaves the dictionary walk with no start, and
		/// a resolved /Parent leaves the reference walk with no start.
		/// </summary>
		private void InheritBox(PDFDictionary page, string key)
		{
			if (page[key] == null)
			{
				PDFArray box = null;
				if (page["/Parent"] != null)
				{
					PDFIndirectReference parentReference = page["/Parent"] as PDFIndirectReference;
					// This walk only follows entries that are already cached; an ancestor that has
					// not been parsed ends it.
					while (parentReference != null)
					{
						XrefEntry parentEntry = this.XrefEntries[parentReference.RefObjectId];
						if (parentEntry == null)
						{
							break;
						}
						PDFDictionary parent = parentEntry.ReferencedObject as PDFDictionary;
						if (parent == null)
						{
							break;
						}
						box = parent[key] as PDFArray;
						if (box != null)
						{
							break;
						}
						parentReference = parent["/Parent"] as PDFIndirectReference;
					}
					// This walk follows /Parent values already resolved by PrunePageNode, and it
					// parses an indirect box value on demand.
					PDFDictionary ancestor = page["/Parent"] as PDFDictionary;
					while (ancestor != null)
					{
						box = ancestor[key] as PDFArray;
						if (box == null)
						{
							PDFIndirectReference boxReference = ancestor[key] as PDFIndirectReference;
							if (boxReference != null)
							{
								XrefEntry boxEntry = this.XrefEntries[boxReference.RefObjectId];
								if (boxEntry == null)
								{
									break;
								}
								if (boxEntry.ReferencedObject == null)
								{
									boxEntry.ReferencedObject = this.ResolveReference(boxReference, this.securityHandler, true, "") as PDFArray;
								}
								box = boxEntry.ReferencedObject as PDFArray;
							}
						}
						if (box != null)
						{
							break;
						}
						PDFDictionary next = ancestor["/Parent"] as PDFDictionary;
						// A node whose /Parent is itself ends the walk.
						if (object.ReferenceEquals(next, ancestor))
						{
							break;
						}
						ancestor = next;
					}
				}
				if (box != null)
				{
					page[key] = box;
				}
			}
		}

		/// <summary>
		/// Same two-walk lookup as InheritBox, for /Rotate. For example, a parent with /Rotate 90
		/// gives a page without /Rotate the value 90.
		/// </summary>
		private void InheritRotate(PDFDictionary page)
		{
			if (page["/Rotate"] == null)
			{
				PDFNumber rotate = null;
				if (page["/Parent"] != null)
				{
					PDFIndirectReference parentReference = page["/Parent"] as PDFIndirectReference;
					while (parentReference != null)
					{
						XrefEntry parentEntry = this.XrefEntries[parentReference.RefObjectId];
						if (parentEntry == null)
						{
							break;
						}
						PDFDictionary parent = parentEntry.ReferencedObject as PDFDictionary;
						if (parent == null)
						{
							break;
						}
						rotate = parent["/Rotate"] as PDFNumber;
						if (rotate != null)
						{
							break;
						}
						parentReference = parent["/Parent"] as PDFIndirectReference;
					}
					for (PDFDictionary ancestor = page["/Parent"] as PDFDictionary; ancestor != null; ancestor = ancestor["/Parent"] as PDFDictionary)
					{
						rotate = ancestor["/Rotate"] as PDFNumber;
						if (rotate == null)
						{
							PDFIndirectReference rotateReference = ancestor["/Rotate"] as PDFIndirectReference;
							if (rotateReference != null)
							{
								XrefEntry rotateEntry = this.XrefEntries[rotateReference.RefObjectId];
								if (rotateEntry == null)
								{
									break;
								}
								if (rotateEntry.ReferencedObject == null)
								{
									rotateEntry.ReferencedObject = this.ResolveReference(rotateReference, this.securityHandler, true, "") as PDFNumber;
								}
								rotate = rotateEntry.ReferencedObject as PDFNumber;
							}
						}
						if (rotate != null)
						{
							break;
						}
					}
				}
				if (rotate != null)
				{
					page["/Rotate"] = rotate;
				}
			}
		}

		/// <summary>
		/// Finds the nearest ancestor /Resources, then merges the page's own resources with it, or
		/// uses it alone when the page has none. The outcome is stored on the page as a direct
		/// dictionary.
		/// </summary>
		private void InheritResources(PDFDictionary page)
		{
			PDFDictionary inherited = null;
			PDFDictionary own;
			if (page["/Parent"] != null)
			{
				PDFIndirectReference parentReference = page["/Parent"] as PDFIndirectReference;
				while (parentReference != null)
				{
					XrefEntry parentEntry = this.XrefEntries[parentReference.RefObjectId];
					if (parentEntry == null)
					{
						break;
					}
					PDFDictionary parent = parentEntry.ReferencedObject as PDFDictionary;
					if (parent == null)
					{
						break;
					}
					inherited = parent["/Resources"] as PDFDictionary;
					if (inherited != null)
					{
						break;
					}
					parentReference = parent["/Parent"] as PDFIndirectReference;
				}
				for (PDFDictionary ancestor = page["/Parent"] as PDFDictionary; ancestor != null; ancestor = ancestor["/Parent"] as PDFDictionary)
				{
					inherited = ancestor["/Resources"] as PDFDictionary;
					if (inherited == null)
					{
						PDFIndirectReference resourcesReference = ancestor["/Resources"] as PDFIndirectReference;
						if (resourcesReference != null)
						{
							XrefEntry resourcesEntry = this.XrefEntries[resourcesReference.RefObjectId];
							if (resourcesEntry != null)
							{
								if (resourcesEntry.ReferencedObject == null)
								{
									resourcesEntry.ReferencedObject = this.ResolveReference(resourcesReference, this.securityHandler, true, "");
								}
								inherited = resourcesEntry.ReferencedObject as PDFDictionary;
							}
						}
					}
					if (inherited != null)
					{
						break;
					}
				}
			}
			// The page's own resources may be direct or indirect; an indirect one is parsed into
			// its xref entry on first use.
			own = page["/Resources"] as PDFDictionary;
			if (own == null)
			{
				PDFIndirectReference ownReference = page["/Resources"] as PDFIndirectReference;
				if (ownReference != null)
				{
					XrefEntry ownEntry = this.XrefEntries[ownReference.RefObjectId];
					if (ownEntry != null)
					{
						if (ownEntry.ReferencedObject == null)
						{
							ownEntry.ReferencedObject = this.ResolveReference(ownReference, this.securityHandler, true, "");
						}
						own = ownEntry.ReferencedObject as PDFDictionary;
						if (own != null)
						{
							own["/Type"] = null;
						}
					}
				}
			}
			// When both exist and are distinct, the top-level values of both are resolved first,
			// so MergeResources works on direct subdictionaries.
			if (own != null && inherited != null)
			{
				if (!object.ReferenceEquals(own, inherited))
				{
					foreach (string key in own.Keys)
					{
						own[key] = this.GetResolvedValue(own, key, null);
					}
					foreach (string key in inherited.Keys)
					{
						inherited[key] = this.GetResolvedValue(inherited, key, null);
					}
					own = PageDictionaryMerger.MergeResources(own, inherited);
				}
			}
			else
			{
				// This branch also runs when the page has its own resources but no ancestor has
				// any. Own then becomes null and the page's /Resources entry is left as it was.
				own = inherited;
			}
			if (own != null)
			{
				// A PDFCosObject is replaced by a plain PDFDictionary built from its items, so the
				// page holds a direct dictionary and not a numbered object.
				if (own.Type == CosKind.CosObject)
				{
					own = new PDFDictionary(own.Items);
				}
				page["/Resources"] = own;
			}
		}

		/// <summary>
		/// Resolves /Resources and the references inside its /XObject, /Font, /Pattern, /Shading
		/// and /ExtGState subdictionaries. Objects reached through a resolved reference are not
		/// walked further. Returns null when the page has no resources.
		/// </summary>
		internal PDFDictionary LoadPageResources(PDFDictionary page)
		{
			PDFDictionary resources = this.GetResolvedValue(page, "/Resources", null) as PDFDictionary;
			if (resources != null)
			{
				PDFDictionary xObjects = this.GetResolvedValue(resources, "/XObject", null) as PDFDictionary;
				if (xObjects != null)
				{
					this.ResolveDictionaryReferences(xObjects);
				}
				PDFDictionary fonts = this.GetResolvedValue(resources, "/Font", null) as PDFDictionary;
				if (fonts != null)
				{
					this.ResolveDictionaryReferences(fonts);
				}
				PDFDictionary patterns = this.GetResolvedValue(resources, "/Pattern", null) as PDFDictionary;
				if (patterns != null)
				{
					this.ResolveDictionaryReferences(patterns);
				}
				PDFDictionary shadings = this.GetResolvedValue(resources, "/Shading", null) as PDFDictionary;
				if (shadings != null)
				{
					this.ResolveDictionaryReferences(shadings);
				}
				PDFDictionary graphicsStates = this.GetResolvedValue(resources, "/ExtGState", null) as PDFDictionary;
				if (graphicsStates != null)
				{
					this.ResolveDictionaryReferences(graphicsStates);
				}
			}
			return resources;
		}

		/// <summary>
		/// Loads every entry that is not cached yet, in object-number order. Streams whose data
		/// could not be read along with their object are finished only at the end, when all offsets
		/// are known.
		/// </summary>
		internal void LoadXrefObjects()
		{
			Dictionary<int, PDFCosObject> pendingStreams = new Dictionary<int, PDFCosObject>();
			for (int i = 0; i < this.xrefEntries.Length; i++)
			{
				XrefEntry entry = this.xrefEntries[i];
				if (entry != null && entry.ReferencedObject == null)
				{
					switch (entry.Type)
					{
					// For a compressed entry, Offset holds the number of the object stream that
					// contains it.
					case 'o':
					{
						PDFIndirectReference containerReference = new PDFIndirectReference((int)entry.Offset, 0);
						PDFCosObject objectStream = this.ResolveReference(containerReference, this.securityHandler, true, "") as PDFCosObject;
						if (objectStream == null)
						{
							break;
						}
						// An object stream with no data is read here using its indirect /Length.
						// It is then dropped from the pending set, since it has just been read.
						if (objectStream.InternalStream == null)
						{
							PDFIndirectReference lengthReference = objectStream["/Length"] as PDFIndirectReference;
							if (lengthReference != null)
							{
								PDFNumber lengthNumber = this.ResolveReference(lengthReference, this.securityHandler, true, "") as PDFNumber;
								if (lengthNumber != null)
								{
									this.stream.Seek(objectStream.StreamSourceOffset, SeekOrigin.Begin);
									int length = (int)lengthNumber.Value;
									objectStream.InternalStream = this.reader.ReadStreamData(length, (int)objectStream.SourceObjectId, (int)objectStream.SourceSeqNo, this.securityHandler, this.buffer);
									pendingStreams.Remove((int)objectStream.SourceObjectId);
								}
							}
						}
						// LoadObjectStream fills every member whose entry points at this
						// container, not only entry i.
						if (objectStream.InternalStream != null)
						{
							this.LoadObjectStream(objectStream, i);
						}
						break;
					}
					case 'n':
					{
						this.stream.Seek(entry.Offset, SeekOrigin.Begin);
						entry.ReferencedObject = this.reader.ParseIndirectObject(this.buffer, true, "");
						PDFCosObject streamObject = entry.ReferencedObject as PDFCosObject;
						// The object has a stream but no data yet, usually because its /Length
						// could not be read at parse time, so it waits for the offset-bounded read
						// below.
						if (streamObject != null && streamObject.StreamSourceOffset > 0L && (streamObject.InternalStream == null || streamObject.InternalStream.Length == 0L))
						{
							pendingStreams[i] = streamObject;
						}
						break;
					}
					// Free entries are cached as PDFNull, so they are skipped on the next call.
					case 'f':
						entry.ReferencedObject = PDFNull.Null;
						break;
					}
				}
			}
			if (pendingStreams.Count > 0)
			{
				long[] offsets = this.ComputeSortedOffsets();
				foreach (KeyValuePair<int, PDFCosObject> pending in pendingStreams)
				{
					this.LoadStreamData(pending.Value, this.xrefEntries[pending.Key].Offset, offsets);
				}
			}
		}

		/// <summary>
		/// Returns one value per slot, sorted ascending; slots without an entry contribute 0, so
		/// zeros collect at the front.
		/// </summary>
		private long[] ComputeSortedOffsets()
		{
			long[] offsets = new long[this.xrefEntries.Length];
			for (int i = 0; i < this.xrefEntries.Length; i++)
			{
				if (this.xrefEntries[i] != null)
				{
					offsets[i] = this.xrefEntries[i].Offset;
				}
			}
			Array.Sort<long>(offsets);
			return offsets;
		}

		/// <summary>
		/// Reads a stream's data when its declared length is missing or does not fit. The next
		/// larger object offset bounds the data. When the bound leaves clearly more room than
		/// /Length, the raw bytes are read and cut at the last end marker, then decrypted.
		/// </summary>
		private void LoadStreamData(PDFCosObject streamObject, long objectOffset, long[] offsets)
		{
			string subtype = streamObject.GetText("/Subtype", "");
			PDFNumber lengthNumber = null;
			PDFIndirectReference lengthReference = streamObject["/Length"] as PDFIndirectReference;
			if (lengthReference != null)
			{
				lengthNumber = this.ResolveReference(lengthReference, this.securityHandler, true, "") as PDFNumber;
			}
			else
			{
				lengthNumber = streamObject["/Length"] as PDFNumber;
			}
			if (lengthNumber == null)
			{
				lengthNumber = new PDFNumber(0.0);
			}
			bool lengthGuessed = false;
			this.stream.Seek(streamObject.StreamSourceOffset, SeekOrigin.Begin);
			int length = (int)lengthNumber.Value;
			int available = 0;
			// Finds this object's offset among the sorted offsets and skips past any equal values.
			// The first larger one marks where the next object begins, or the end of the file when
			// there is none.
			int index = Array.IndexOf<long>(offsets, objectOffset);
			if (index != -1)
			{
				while (index < offsets.Length && offsets[index] == objectOffset)
				{
					index++;
				}
				if (index == offsets.Length)
				{
					available = (int)(this.reader.Stream.Length - streamObject.StreamSourceOffset);
				}
				else
				{
					available = (int)(offsets[index] - streamObject.StreamSourceOffset);
				}
				// A missing or zero /Length becomes the whole span up to the next object, and the
				// length is marked as guessed.
				if (length == 0)
				{
					length = available;
					lengthGuessed = true;
				}
			}
			// A guessed length is read raw except for images, which go through the normal read
			// below with the full span.
			bool readRaw = subtype != "/Image" & lengthGuessed;
			if (length > 0)
			{
				// Allows 18 bytes for the closing keywords. For example, data starting at 1050
				// with the next object at 5000 leaves 3932 bytes; a declared /Length of 100 is
				// below 3932 minus 8, so the raw read of 3932 bytes is used.
				available -= "\nendobj\nendstream\n".Length;
				if (available > length + 8)
				{
					readRaw = true;
					length = available;
				}
				if (readRaw)
				{
					// A null handler here means the bytes are read undecrypted, so the marker
					// search sees the file's bytes as they are; decryption follows afterwards.
					streamObject.InternalStream = this.reader.ReadStreamData(length, (int)streamObject.SourceObjectId, (int)streamObject.SourceSeqNo, null, this.buffer);
					byte[] endStream = new byte[]
					{
						101,
						110,
						100,
						115,
						116,
						114,
						101,
						97,
						109
					};
					byte[] window = new byte[endStream.Length];
					if (streamObject.InternalStream.Length > endStream.Length)
					{
						long position = streamObject.InternalStream.Length - endStream.Length;
						// Searches backward from the last possible start down to position 1, so
						// the last occurrence of the marker wins; position 0 is never checked.
						for (; position > 0L; position--)
						{
							streamObject.InternalStream.Position = position;
							streamObject.InternalStream.Read(window, 0, window.Length);
							if (FilterHelpers.BytesMatchAt(endStream, 0, window, 0, endStream.Length))
							{
								break;
							}
						}
						// Truncates just before the marker. If no marker is found, data of 21
						// bytes or less is discarded and longer data is kept whole.
						if (position > 0L)
						{
							streamObject.InternalStream.SetLength(position);
							streamObject.InternalStream.Position = 0L;
						}
						else if (streamObject.InternalStream.Length <= 21L)
						{
							streamObject.InternalStream.Position = 0L;
							streamObject.InternalStream.SetLength(0L);
						}
					}
					else
					{
						streamObject.InternalStream.Position = 0L;
						streamObject.InternalStream.SetLength(0L);
					}
					if (streamObject.InternalStream.Length > 0L && this.securityHandler != null)
					{
						byte[] data = streamObject.InternalStream.ToArray();
						// A payload of exactly carriage return and line feed is left undecrypted.
						if (!(data.Length == 2 && data[0] == 13 && data[1] == 10))
						{
							data = this.securityHandler.Decrypt(data, (int)streamObject.SourceObjectId, (int)streamObject.SourceSeqNo);
							streamObject.InternalStream = new MemoryStream(data);
						}
					}
				}
				else
				{
					// The declared length fits, so a normal read with decryption through the
					// reader is used.
					streamObject.InternalStream = this.reader.ReadStreamData(length, (int)streamObject.SourceObjectId, (int)streamObject.SourceSeqNo, this.securityHandler, this.buffer);
				}
			}
			else
			{
				streamObject.InternalStream = new MemoryStream();
			}
		}

		/// <summary>
		/// Checks that the file can be opened through its own xref data: a header within the first
		/// 1024 bytes, a positive startxref, a chain that reads completely, in-use offsets inside
		/// the file, and a root dictionary with /Pages. Returns false instead of throwing in every
		/// one of these cases.
		/// </summary>
		internal bool ValidateStructure()
		{
			bool valid = false;
			int headerOffset = this.ReadHeader();
			if (headerOffset >= 0)
			{
				this.startXref = this.ReadStartXrefOffset();
				if (this.startXref > 0L && this.ValidateXrefChain(this.buffer, this.startXref, headerOffset))
				{
					valid = true;
					for (int i = 0; i < this.xrefEntries.Length; i++)
					{
						if (this.xrefEntries[i] != null && this.xrefEntries[i].Type == 'n' && (this.xrefEntries[i].Offset < 0L || this.xrefEntries[i].Offset >= this.stream.Length))
						{
							valid = false;
							break;
						}
					}
				}
			}
			if (valid)
			{
				this.securityHandler = null;
				PDFDictionary root = null;
				PDFIndirectReference rootReference = this.trailers[0]["/Root"] as PDFIndirectReference;
				if (rootReference != null)
				{
					root = (this.ResolveReference(rootReference, this.securityHandler, true, "") as PDFDictionary);
				}
				// The assignment sets valid from whether the root resolved to a dictionary before
				// /Pages is checked.
				if (valid = (root != null))
				{
					valid = (root["/Pages"] != null);
				}
			}
			return valid;
		}

		/// <summary>
		/// Only grows the array; existing entries keep their slots.
		/// </summary>
		private void EnsureXrefCapacity(long size)
		{
			if (this.xrefEntries == null)
			{
				this.xrefEntries = new XrefEntry[size];
				return;
			}
			if (size > this.xrefEntries.Length)
			{
				XrefEntry[] array = new XrefEntry[size];
				Array.Copy(this.xrefEntries, 0, array, 0, this.xrefEntries.Length);
				this.xrefEntries = array;
			}
		}

		/// <summary>
		/// Returns the index of the header pattern within the first 1024 bytes, or -1. A nonzero
		/// index is later used as the shift for offsets that are counted from the header rather
		/// than from the start of the file.
		/// </summary>
		internal int ReadHeader()
		{
			this.stream.Seek(0L, SeekOrigin.Begin);
			this.stream.Read(this.buffer, 0, 1024);
			int headerIndex = FilterHelpers.FindPattern(this.buffer, 0, new byte[]
			{
				37,
				80,
				68,
				70,
				45
			});
			if (headerIndex >= 0)
			{
				// The version is the three bytes that directly follow the five-byte pattern.
				this.headerVersion = Encoding.ASCII.GetString(this.buffer, headerIndex + 5, 3);
			}
			return headerIndex;
		}

		/// <summary>
		/// Returns the number after the last keyword match within the final 4096 bytes (or the
		/// whole file, when it is shorter), or -1 when there is no match.
		/// </summary>
		internal long ReadStartXrefOffset()
		{
			byte[] tail = new byte[4096];
			long offset = -1L;
			long tailStart = (this.stream.Length < tail.Length) ? 0L : (this.stream.Length - tail.Length);
			this.stream.Seek(tailStart, SeekOrigin.Begin);
			int bytesRead = this.stream.Read(tail, 0, tail.Length);
			if (bytesRead > 0)
			{
				byte[] keyword = new byte[]
				{
					115,
					116,
					97,
					114,
					116,
					120,
					114,
					101,
					102
				};
				int i;
				// Scanning backward makes the match closest to the end of the file win when an
				// updated file holds several.
				for (i = bytesRead - keyword.Length; i >= 0; i--)
				{
					if (FilterHelpers.BytesMatchAt(tail, i, keyword, 0, keyword.Length))
					{
						// Steps past the nine keyword bytes, then past any whitespace, and
						// collects the run of ASCII digits that follows.
						i += 9;
						while (i < bytesRead && PdfCharacterHelper.IsWhitespace(tail[i]))
						{
							i++;
						}
						int digitsStart = i;
						while (i < bytesRead && tail[i] >= 48 && tail[i] <= 57)
						{
							i++;
						}
						offset = (long)global::PdfUtilities.PdfStringUtilities.ParseNumber(tail, digitsStart, i - digitsStart);
						break;
					}
				}
			}
			return offset;
		}

		/// <summary>
		/// Reads the section at offset, then recursively reads its /XRefStm section and after that
		/// its /Prev section. Because entries are only written into empty slots, a newer section
		/// always takes precedence over the older ones it links to.
		/// </summary>
		internal bool ValidateXrefChain(byte[] work, long offset, int headerOffset)
		{
			// A section already on the chain being read means the /Prev or /XRefStm links loop.
			if (!this.xrefChain.Add(offset))
			{
				return false;
			}
			try
			{
				// The trailer examined below is the one this ReadXrefAt call has just appended.
				if (this.ReadXrefAt(work, offset, headerOffset))
				{
					PDFDictionary trailer = this.trailers[this.trailers.Count - 1];
					long xrefStreamOffset = (long)trailer.GetNumber("/XRefStm", -1.0);
					if (xrefStreamOffset > 0L && !this.ValidateXrefChain(work, xrefStreamOffset, headerOffset))
					{
						return false;
					}
					long previousOffset = (long)trailer.GetNumber("/Prev", -1.0);
					if (previousOffset > 0L)
					{
						if (previousOffset == offset)
						{
							return false;
						}
						if (!this.ValidateXrefChain(work, previousOffset, headerOffset))
						{
							return false;
						}
					}
					return true;
				}
				return false;
			}
			finally
			{
				this.xrefChain.Remove(offset);
			}
		}

		/// <summary>
		/// Reads one section, either table or stream, chosen by its first non-whitespace byte. If
		/// that fails and the header is not at offset 0, it tries once more with both the offset
		/// and all entry offsets shifted by the header position; for example, a header at 12 turns
		/// a failing 3000 into 3012.
		/// </summary>
		internal bool ReadXrefAt(byte[] work, long offset, int headerOffset)
		{
			bool result = false;
			int shift = 0;
			for (int attempt = 0; attempt < 2; attempt++)
			{
				this.stream.Seek(offset, SeekOrigin.Begin);
				int first = this.stream.ReadByte();
				while (PdfCharacterHelper.IsWhitespace(first))
				{
					first = this.stream.ReadByte();
				}
				// Steps back one byte so the parser starts at the byte that was just inspected.
				this.stream.Seek(-1L, SeekOrigin.Current);
				if (first == 120)
				{
					if (!this.xrefKindKnown)
					{
						this.xrefKindKnown = true;
						this.isCompressedXref = false;
					}
					result = this.ReadXrefTable(work, shift);
				}
				else if (first >= 48 && first <= 57)
				{
					if (!this.xrefKindKnown)
					{
						this.xrefKindKnown = true;
						this.isCompressedXref = true;
					}
					// A leading digit means the section starts with an object header, which makes
					// it an xref stream.
					result = this.ReadXrefStream(work, shift);
				}
				if (result || headerOffset == 0)
				{
					break;
				}
				offset += headerOffset;
				shift = headerOffset;
			}
			return result;
		}

		/// <summary>
		/// Parses "first count" subsection headers, each followed by count lines of offset,
		/// generation and type, until a non-digit appears; then it expects the trailer keyword and
		/// its dictionary.
		/// </summary>
		private bool ReadXrefTable(byte[] work, int shift)
		{
			PdfTokenType tokenType;
			int length = this.reader.Lexer.ReadToken(work, out tokenType);
			if (tokenType != PdfTokenType.Xref)
			{
				return false;
			}
			while (true)
			{
				this.reader.Lexer.SkipWhitespace();
				int next = this.stream.ReadByte();
				this.stream.Position -= 1L;
				if (next < 48 || next > 57)
				{
					break;
				}
				length = this.reader.Lexer.ReadToken(work, out tokenType);
				if (tokenType != PdfTokenType.Number)
				{
					return false;
				}
				// Each subsection starts with the first object number and the number of entries.
				int firstObject = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(work, 0, length);
				length = this.reader.Lexer.ReadToken(work, out tokenType);
				if (tokenType != PdfTokenType.Number)
				{
					return false;
				}
				int count = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(work, 0, length);
				// Rejects negative values, ranges whose end would overflow int, and counts larger
				// than the bytes left in the stream.
				if (firstObject < 0 || count < 0 || firstObject > int.MaxValue - count || (long)count > this.stream.Length - this.stream.Position)
				{
					return false;
				}
				this.EnsureXrefCapacity((long)firstObject + (long)count);
				for (int i = firstObject; i < firstObject + count; i++)
				{
					length = this.reader.Lexer.ReadToken(work, out tokenType);
					if (tokenType != PdfTokenType.Number)
					{
						return false;
					}
					long entryOffset = (long)global::PdfUtilities.PdfStringUtilities.ParseNumber(work, 0, length);
					length = this.reader.Lexer.ReadToken(work, out tokenType);
					if (tokenType != PdfTokenType.Number)
					{
						return false;
					}
					int generation = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(work, 0, length);
					length = this.reader.Lexer.ReadToken(work, out tokenType);
					// The type is the first byte of the third token.
					char type = (char)work[0];
					// A subsection that starts at 1 but whose first line is the free-list head
					// (offset 0, generation 65535, type f) has that line stored at slot 0, and
					// numbering continues from 1.
					if (entryOffset == 0L && generation == 65535 && type == 'f' && i == 1)
					{
						i = 0;
					}
					if (this.xrefEntries[i] == null)
					{
						this.xrefEntries[i] = new XrefEntry(entryOffset + (long)shift, generation, type);
					}
				}
			}
			length = this.reader.Lexer.ReadToken(work, out tokenType);
			if (tokenType != PdfTokenType.Trailer)
			{
				return false;
			}
			length = this.reader.Lexer.ReadToken(work, out tokenType);
			if (tokenType != PdfTokenType.DictionaryStart)
			{
				return false;
			}
			// The trailer is wrapped in a PDFCosObject and appended, so ValidateXrefChain reads
			// /Prev and /XRefStm from the last element.
			PDFDictionary trailer = this.reader.ParseDictionary(work, 0L, 0);
			if (trailer == null)
			{
				return false;
			}
			PDFCosObject item = new PDFCosObject(trailer);
			this.trailers.Add(item);
			return true;
		}

		/// <summary>
		/// Parses the stream object at the current position, adds it to trailers, and decodes its
		/// entries using /W widths and the optional /Index ranges. Without /Index, the range is 0
		/// up to /Size.
		/// </summary>
		private bool ReadXrefStream(byte[] work, int shift)
		{
			bool result = false;
			PDFCosObject xrefStream = this.reader.ParseIndirectObject(work, true, "") as PDFCosObject;
			if (xrefStream != null)
			{
				this.trailers.Add(xrefStream);
				int size = xrefStream.GetInt("/Size", 0);
				if (size < 0)
				{
					return false;
				}
				// Capacity covers both /Size and the stream's own object number.
				this.EnsureXrefCapacity(size);
				if (xrefStream.SourceObjectId >= this.xrefEntries.Length)
				{
					this.EnsureXrefCapacity(xrefStream.SourceObjectId + 1L);
				}
				PDFArray widths = xrefStream["/W"] as PDFArray;
				if (widths != null)
				{
					int typeWidth = widths.GetInt(0);
					int offsetWidth = widths.GetInt(1);
					int generationWidth = widths.GetInt(2);
					MemoryStream data = new MemoryStream(xrefStream.DecodedStream);
					PDFArray index = xrefStream["/Index"] as PDFArray;
					if (index == null)
					{
						result = this.ReadXrefStreamEntries(data, 0, size, typeWidth, offsetWidth, generationWidth, shift);
					}
					else
					{
						// /Index is a list of pairs of first object and count; the result is that
						// of the last pair read.
						for (int i = 0; i < index.Length; i += 2)
						{
							int firstObject = index.GetInt(i);
							int count = index.GetInt(i + 1);
							result = this.ReadXrefStreamEntries(data, firstObject, count, typeWidth, offsetWidth, generationWidth, shift);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Unpacks fixed-width big-endian fields; with /W [1 2 1], the bytes 01 01 F4 00 give type
		/// 1, offset 500 and generation 0.
		/// </summary>
		private bool ReadXrefStreamEntries(MemoryStream data, int firstObject, int count, int typeWidth, int offsetWidth, int generationWidth, int shift)
		{
			int typeField = 0;
			int offsetField = 0;
			int generationField = 0;
			if (firstObject < 0 || count < 0 || firstObject > int.MaxValue - count)
			{
				return false;
			}
			// Refuses a count whose entries would need more bytes than remain in the decoded data.
			long entryWidth = (long)Math.Max(typeWidth, 0) + (long)Math.Max(offsetWidth, 0) + (long)Math.Max(generationWidth, 0);
			if (entryWidth > 0L && (long)count > (data.Length - data.Position) / entryWidth)
			{
				return false;
			}
			this.EnsureXrefCapacity((long)firstObject + (long)count);
			for (int i = firstObject; i < firstObject + count; i++)
			{
				typeField = 0;
				offsetField = 0;
				generationField = 0;
				int j;
				for (j = 0; j < typeWidth; j++)
				{
					typeField = (typeField << 8) + data.ReadByte();
				}
				for (j = 0; j < offsetWidth; j++)
				{
					offsetField = (offsetField << 8) + data.ReadByte();
				}
				for (j = 0; j < generationWidth; j++)
				{
					generationField = (generationField << 8) + data.ReadByte();
				}
				if (this.xrefEntries[i] == null)
				{
					// A type field of width zero counts as type 1. Types 0, 1 and 2 become 'f',
					// 'n' and 'o', and any other value becomes '\0', which ResolveReference has no
					// case for.
					int kind = (typeWidth == 0) ? 1 : typeField;
					char type;
					if (kind != 0)
					{
						if (kind != 1)
						{
							if (kind != 2)
							{
								type = '\0';
							}
							else
							{
								type = 'o';
							}
						}
						else
						{
							type = 'n';
						}
					}
					else
					{
						type = 'f';
					}
					// For type 2, this field is the number of the containing object stream, not a
					// byte offset.
					long entryOffset = (offsetWidth == 0) ? 0L : (long)offsetField;
					// Only in-use offsets are real file positions, so only those receive the
					// header shift.
					if (type == 'n')
					{
						entryOffset += (long)shift;
					}
					int generation = (generationWidth == 0) ? 0 : generationField;
					this.xrefEntries[i] = new XrefEntry(entryOffset, generation, type);
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the cached object for a reference, or parses it on first use and caches it in
		/// the entry. Object 0, numbers outside the table and missing entries yield null.
		/// </summary>
		internal PDFObject ResolveReference(PDFIndirectReference reference, StandardSecurityHandler handler, bool readStreams = true, string hint = "")
		{
			PDFObject resolved = null;
			long objectNumber = reference.RefObjectId;
			if (objectNumber > 0L && objectNumber < this.xrefEntries.Length)
			{
				XrefEntry entry = this.xrefEntries[(int)objectNumber];
				if (entry != null)
				{
					resolved = entry.ReferencedObject;
					if (resolved == null)
					{
						switch (entry.Type)
						{
						case 'n':
						{
							this.stream.Seek(entry.Offset, SeekOrigin.Begin);
							resolved = this.reader.ParseIndirectObject(this.buffer, readStreams, hint);
							PDFCosObject streamObject = resolved as PDFCosObject;
							// A stream whose data could not be read along with the object is read
							// again, bounded by the next object's offset.
							if (streamObject != null && streamObject.StreamSourceOffset > 0L && (streamObject.InternalStream == null || streamObject.InternalStream.Length == 0L))
							{
								this.LoadStreamData(streamObject, entry.Offset, this.SortedOffsets);
							}
							break;
						}
						case 'o':
						{
							PDFIndirectReference containerReference = new PDFIndirectReference((int)entry.Offset, 0);
							// The container is resolved through this same method, so its own
							// stream data is loaded and cached first.
							PDFCosObject objectStream = this.ResolveReference(containerReference, handler, true, "") as PDFCosObject;
							if (objectStream != null)
							{
								this.LoadObjectStream(objectStream, (int)objectNumber);
								resolved = this.xrefEntries[(int)objectNumber].ReferencedObject;
								// A bare dictionary from the object stream is wrapped in a
								// PDFCosObject carrying its object number, matching what
								// LoadCatalog and page code expect.
								if (resolved is PDFDictionary)
								{
									PDFCosObject wrapped = new PDFCosObject(resolved as PDFDictionary);
									wrapped.SourceObjectId = objectNumber;
									this.xrefEntries[(int)objectNumber].ReferencedObject = wrapped;
									resolved = wrapped;
								}
							}
							break;
						}
						case 'f':
							resolved = PDFNull.Null;
							break;
						}
						// The result is cached even when it is null; a null entry is parsed again
						// on the next request.
						entry.ReferencedObject = resolved;
					}
				}
			}
			return resolved;
		}

		/// <summary>
		/// Parses an object stream: a header of /N pairs of object number and offset relative to
		/// /First, followed by the objects themselves. With /N 2, /First 10 and a header "5 0 7
		/// 12", object 5 is read at byte 10 and object 7 at byte 22.
		/// </summary>
		private void LoadObjectStream(PDFCosObject objectStream, int objectNumber)
		{
			int count = objectStream.GetInt("/N", 0);
			int first = objectStream.GetInt("/First", 0);
			int[] objectNumbers = new int[count];
			int[] objectOffsets = new int[count];
			MemoryStream data = new MemoryStream(objectStream.DecodedStream);
			ObjectReader streamReader = new ObjectReader(data);
			PdfTokenType tokenType = PdfTokenType.Name;
			for (int i = 0; i < count; i++)
			{
				int length = streamReader.Lexer.ReadToken(this.buffer, out tokenType);
				if (tokenType == PdfTokenType.Number)
				{
					objectNumbers[i] = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(this.buffer, 0, length);
				}
				length = streamReader.Lexer.ReadToken(this.buffer, out tokenType);
				if (tokenType == PdfTokenType.Number)
				{
					objectOffsets[i] = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(this.buffer, 0, length);
				}
			}
			for (int j = 0; j < count; j++)
			{
				// A member number outside 1 to the table length minus one throws instead of being
				// skipped.
				if (objectNumbers[j] < 1 || objectNumbers[j] >= this.xrefEntries.Length)
				{
					throw new FilterException(string.Format("Object {0} is out of range (1..{1})", objectNumbers[j], this.xrefEntries.Length - 1));
				}
				data.Seek(first + objectOffsets[j], SeekOrigin.Begin);
				PDFObject pdfobject = streamReader.ParseObject(this.buffer, objectNumbers[j]);
				// A member is stored only when its entry still says compressed and points at this
				// container, so an object whose entry belongs to another container or is
				// uncompressed keeps its entry.
				if (this.xrefEntries[objectNumbers[j]].Type == 'o' && this.xrefEntries[objectNumbers[j]].Offset == objectStream.SourceObjectId)
				{
					this.xrefEntries[objectNumbers[j]].ReferencedObject = pdfobject;
					PDFDictionary dictionary = pdfobject as PDFDictionary;
					if (dictionary != null)
					{
						PDFCosObject referencedObject = new PDFCosObject(dictionary)
						{
							SourceObjectId = objectNumbers[j]
						};
						this.xrefEntries[objectNumbers[j]].ReferencedObject = referencedObject;
					}
				}
			}
		}

		/// <summary>
		/// Replaces the references one level inside every cached dictionary, numbered object or
		/// array; run it after LoadXrefObjects, since only cached entries are visited.
		/// </summary>
		internal void ResolveAllReferences()
		{
			for (int i = 0; i < this.xrefEntries.Length; i++)
			{
				if (this.xrefEntries[i] != null && this.xrefEntries[i].ReferencedObject != null)
				{
					if (this.xrefEntries[i].ReferencedObject.Type == CosKind.CosObject)
					{
						this.ResolveDictionaryReferences(this.xrefEntries[i].ReferencedObject as PDFDictionary);
					}
					else if (this.xrefEntries[i].ReferencedObject.Type == CosKind.Dictionary)
					{
						this.ResolveDictionaryReferences(this.xrefEntries[i].ReferencedObject as PDFDictionary);
					}
					else if (this.xrefEntries[i].ReferencedObject.Type == CosKind.Array)
					{
						this.ResolveArrayReferences(this.xrefEntries[i].ReferencedObject as PDFArray);
					}
				}
			}
		}

		/// <summary>
		/// Replaces indirect values with resolved objects, using PDFNull when resolution fails. It
		/// recurses into direct nested dictionaries and arrays but not into the objects it has just
		/// resolved.
		/// </summary>
		internal void ResolveDictionaryReferences(PDFDictionary dictionary)
		{
			foreach (string key in dictionary.Keys)
			{
				if (dictionary[key].Type == CosKind.Reference)
				{
					PDFObject pdfobject = this.ResolveReference(dictionary[key] as PDFIndirectReference, this.securityHandler, true, "");
					if (pdfobject == null)
					{
						pdfobject = PDFNull.Null;
					}
					dictionary[key] = pdfobject;
				}
				else if (dictionary[key].Type == CosKind.Dictionary)
				{
					this.ResolveDictionaryReferences(dictionary[key] as PDFDictionary);
				}
				else if (dictionary[key].Type == CosKind.Array)
				{
					this.ResolveArrayReferences(dictionary[key] as PDFArray);
				}
			}
		}

		/// <summary>
		/// Array counterpart of ResolveDictionaryReferences, with the same rules.
		/// </summary>
		private void ResolveArrayReferences(PDFArray array)
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].Type == CosKind.Reference)
				{
					PDFObject pdfobject = this.ResolveReference(array[i] as PDFIndirectReference, this.securityHandler, true, "");
					if (pdfobject == null)
					{
						pdfobject = PDFNull.Null;
					}
					array[i] = pdfobject;
				}
				else if (array[i].Type == CosKind.Dictionary)
				{
					this.ResolveDictionaryReferences(array[i] as PDFDictionary);
				}
				else if (array[i].Type == CosKind.Array)
				{
					this.ResolveArrayReferences(array[i] as PDFArray);
				}
			}
		}

		/// <summary>
		/// The index is checked against the flattened page list, then found again by descending the
		/// tree from the catalog's /Pages.
		/// </summary>
		internal PDFDictionary GetPage(int pageIndex)
		{
			if (pageIndex < 0 || pageIndex >= this.pages.Count)
			{
				throw new ArgumentOutOfRangeException("pageNumber");
			}
			PDFDictionary pagesRoot = this.catalog["/Pages"] as PDFDictionary;
			int visited = 0;
			return this.FindPage(pagesRoot, pageIndex, ref visited);
		}

		/// <summary>
		/// Visited counts the leaves already passed. A subtree whose /Count range cannot hold the
		/// index is skipped in one step. With kids of /Count 3 and /Count 2, index 4 skips the
		/// first kid (visited becomes 3), steps over one leaf of the second (visited becomes 4),
		/// and returns the next leaf.
		/// </summary>
		private PDFDictionary FindPage(PDFDictionary node, int pageIndex, ref int visited)
		{
			// A node counts as a leaf when it is typed /Page or has no /Kids.
			if (node.GetText("/Type", "") == "/Page" || node["/Kids"] == null)
			{
				if (pageIndex == visited)
				{
					return node;
				}
			}
			// A leaf without /Count counts as one page.
			int count = node.GetInt("/Count", 1);
			if (pageIndex >= visited && pageIndex < visited + count)
			{
				PDFArray kids = node["/Kids"] as PDFArray;
				if (kids == null)
				{
					PDFIndirectReference kidsReference = node["/Kids"] as PDFIndirectReference;
					if (kidsReference != null)
					{
						kids = (this.ResolveReference(kidsReference, this.securityHandler, true, "") as PDFArray);
					}
				}
				if (kids == null)
				{
					return null;
				}
				PDFDictionary kid = null;
				for (int i = 0; i < kids.Length; i++)
				{
					kid = (kids[i] as PDFDictionary);
					if (kid == null)
					{
						PDFIndirectReference kidReference = kids[i] as PDFIndirectReference;
						if (kidReference != null)
						{
							kid = (this.ResolveReference(kidReference, this.securityHandler, true, "") as PDFDictionary);
						}
					}
					kid = this.FindPage(kid, pageIndex, ref visited);
					if (kid != null)
					{
						return kid;
					}
				}
			}
			else
			{
				visited += count;
			}
			return null;
		}

		/// <summary>
		/// Resolves references throughout the graph under root, using an explicit stack instead of
		/// recursion. In dictionaries, references to /Page and /Pages objects are kept as
		/// references; in arrays, only /Page objects are kept, so the page tree is not pulled in.
		/// </summary>
		internal void ResolveObjectGraph(PDFObject root)
		{
			Stack<PDFObject> stack = new Stack<PDFObject>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				PDFObject current = stack.Pop();
				CosKind kind = current.Type;
				if (kind == CosKind.Dictionary || kind == CosKind.CosObject)
				{
					PDFDictionary dictionary = current as PDFDictionary;
					foreach (string key in dictionary.Keys)
					{
						PDFObject value = dictionary[key];
						CosKind valueKind = value.Type;
						if (valueKind == CosKind.Reference)
						{
							value = this.ResolveReference(value as PDFIndirectReference, this.securityHandler, true, "");
							if (value != null)
							{
								PDFObject original = dictionary[key];
								valueKind = value.Type;
								dictionary[key] = value;
								if (value.Type == CosKind.CosObject)
								{
									valueKind = CosKind.Dictionary;
									string typeName = (value as PDFDictionary).GetText("/Type", "");
									// The original reference is put back and valueKind is set to
									// Reference, so the page node is neither stored nor pushed.
									if (typeName == "/Page" || typeName == "/Pages")
									{
										valueKind = CosKind.Reference;
										dictionary[key] = original;
									}
								}
							}
						}
						// An array is pushed only when it contains references, dictionaries or
						// arrays.
						if (valueKind == CosKind.Array)
						{
							bool hasNested = false;
							PDFArray array = (PDFArray)value;
							for (int i = 0; i < array.Length; i++)
							{
								if (array[i].Type == CosKind.Reference || array[i].Type == CosKind.Dictionary || array[i].Type == CosKind.Array)
								{
									hasNested = true;
								}
							}
							if (hasNested)
							{
								stack.Push(value as PDFArray);
							}
						}
						if (valueKind == CosKind.Dictionary)
						{
							stack.Push(value as PDFDictionary);
						}
					}
					continue;
				}
				if (kind != CosKind.Array)
				{
					continue;
				}
				PDFArray items = current as PDFArray;
				for (int j = 0; j < items.Length; j++)
				{
					current = items[j];
					CosKind itemKind = current.Type;
					// A reference that fails to resolve, or one that resolves to a /Page object,
					// stays a reference and is not pushed.
					if (itemKind == CosKind.Reference)
					{
						current = this.ResolveReference(current as PDFIndirectReference, this.securityHandler, true, "");
						if (current != null)
						{
							if (current.Type == CosKind.CosObject)
							{
								if (!((current as PDFDictionary).GetText("/Type", "") == "/Page"))
								{
									items[j] = current;
									itemKind = CosKind.Dictionary;
								}
							}
							else
							{
								itemKind = current.Type;
								items[j] = current;
							}
						}
					}
					if (itemKind == CosKind.Array || itemKind == CosKind.Dictionary)
					{
						stack.Push(current);
					}
				}
			}
		}

		/// <summary>
		/// Returns the value for key, resolving a reference and writing the result back in its
		/// place, so the next lookup is direct. Returns defaultValue when the key is absent.
		/// </summary>
		internal PDFObject GetResolvedValue(PDFDictionary dictionary, string key, PDFObject defaultValue)
		{
			PDFObject pdfobject = dictionary[key];
			if (pdfobject == null)
			{
				return defaultValue;
			}
			PDFIndirectReference reference = pdfobject as PDFIndirectReference;
			if (reference != null)
			{
				pdfobject = this.ResolveReference(reference, this.securityHandler, true, "");
				dictionary[key] = pdfobject;
			}
			return pdfobject;
		}

		/// <summary>
		/// Array counterpart of GetResolvedValue.
		/// </summary>
		internal PDFObject GetResolvedItem(PDFArray array, int index, PDFObject defaultValue)
		{
			PDFObject pdfobject = array[index];
			if (pdfobject == null)
			{
				return defaultValue;
			}
			PDFIndirectReference reference = pdfobject as PDFIndirectReference;
			if (reference != null)
			{
				pdfobject = this.ResolveReference(reference, this.securityHandler, true, "");
				array[index] = pdfobject;
			}
			return pdfobject;
		}

		/// <summary>
		/// Rebuilds the xref table by tokenizing the whole file from the given offset. Every "N G
		/// obj" records object N at the offset of its number, and the dictionaries met along the
		/// way supply trailer values. Always returns true.
		/// </summary>
		internal bool ReadCrossReferenceAt(long offset)
		{
			this.stream.Position = offset;
			long position = this.stream.Position;
			this.stream.Read(this.buffer, 0, 1024);
			this.stream.Position = position;
			byte[] pattern = new byte[]
			{
				37,
				80,
				68,
				70,
				45
			};
			int startIndex = FilterHelpers.FindPattern(this.buffer, 0, pattern);
			if (startIndex >= 0)
			{
				// When the header pattern is found, scanning starts 8 bytes after it, past the
				// pattern and the three-character version.
				this.stream.Position = position + startIndex + 8L;
			}
			PDFObject encrypt = null;
			PDFObject id = null;
			PDFObject root = null;
			PDFObject info = null;
			PDFObject prev = null;
			long tokenStart = 0L;
			long previousNumber = 0L;
			long maxObjectNumber = 0L;
			long lastNumber = 0L;
			long previousNumberStart = 0L;
			long lastNumberStart = 0L;
			List<long[]> list = new List<long[]>();
			PdfTokenType tokenType;
			while (true)
			{
				// The start offset of each token is kept so that an object's offset can be taken
				// from the first of the two numbers before the obj keyword.
				tokenStart = this.stream.Position;
				int length = this.reader.Lexer.ReadToken(this.buffer, out tokenType);
				if (tokenType == PdfTokenType.Number)
				{
					previousNumberStart = lastNumberStart;
					previousNumber = lastNumber;
					lastNumberStart = tokenStart;
					lastNumber = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(this.buffer, 0, length);
				}
				// The two latest numbers are the object number and the generation. For example,
				// "12 0 obj" at 3400 records object 12, generation 0, at offset 3400.
				if (tokenType == PdfTokenType.Obj)
				{
					list.Add(new long[]
					{
						previousNumber,
						lastNumber,
						previousNumberStart
					});
					if (previousNumber > maxObjectNumber)
					{
						maxObjectNumber = previousNumber;
					}
					// Consumes the object's dictionary and skips any stream, so the scan resumes
					// after the object.
					PDFDictionary pdfdictionary = this.ReadObjectBody(ref encrypt, ref id);
					if (pdfdictionary != null && pdfdictionary.GetText("/Type", "") == "/XRef")
					{
						if (pdfdictionary["/Encrypt"] != null)
						{
							encrypt = pdfdictionary["/Encrypt"];
						}
						if (pdfdictionary["/ID"] != null)
						{
							id = pdfdictionary["/ID"];
						}
						if (pdfdictionary["/Root"] != null)
						{
							root = pdfdictionary["/Root"];
						}
						if (pdfdictionary["/Info"] != null)
						{
							info = pdfdictionary["/Info"];
						}
						if (pdfdictionary["/Prev"] != null)
						{
							prev = pdfdictionary["/Prev"];
						}
						PDFDictionary trailer = new PDFDictionary();
						trailer["/Size"] = new PDFNumber(maxObjectNumber + 1L);
						trailer["/Root"] = root;
						trailer["/Encrypt"] = encrypt;
						trailer["/Info"] = info;
						trailer["/Prev"] = prev;
						trailer["/ID"] = id;
						// Each synthetic trailer is inserted at the front. Values accumulate
						// across dictionaries, since only non-null ones overwrite them, so
						// trailers[0] holds everything collected so far.
						this.trailers.Insert(0, trailer);
					}
				}
				// A dictionary that was not consumed by ReadObjectBody lies outside an object body
				// and is used as trailer data.
				if (tokenType == PdfTokenType.DictionaryStart)
				{
					PDFDictionary pdfdictionary2 = this.reader.ParseDictionary(this.buffer, 0L, 0);
					if (pdfdictionary2["/Encrypt"] != null)
					{
						encrypt = pdfdictionary2["/Encrypt"];
					}
					if (pdfdictionary2["/ID"] != null)
					{
						id = pdfdictionary2["/ID"];
					}
					if (pdfdictionary2["/Root"] != null)
					{
						root = pdfdictionary2["/Root"];
					}
					if (pdfdictionary2["/Info"] != null)
					{
						info = pdfdictionary2["/Info"];
					}
					if (pdfdictionary2["/Prev"] != null)
					{
						prev = pdfdictionary2["/Prev"];
					}
					PDFDictionary trailer2 = new PDFDictionary();
					trailer2["/Size"] = new PDFNumber(maxObjectNumber + 1L);
					trailer2["/Root"] = root;
					trailer2["/Encrypt"] = encrypt;
					trailer2["/Info"] = info;
					trailer2["/Prev"] = prev;
					trailer2["/ID"] = id;
					this.trailers.Insert(0, trailer2);
				}
				// Consumes one byte so that an unrecognized byte cannot stall the loop.
				if (tokenType == PdfTokenType.Unknown)
				{
					this.stream.ReadByte();
				}
				if (tokenType == PdfTokenType.EndOfFile)
				{
					break;
				}
			}
			this.EnsureXrefCapacity(maxObjectNumber + 1L);
			for (int j = 0; j < list.Count; j++)
			{
				long[] found = list[j];
				long objectNumber = found[0];
				long generation = found[1];
				long objectOffset = found[2];
				// Slots are overwritten without a null check, so the last definition of a number
				// in the file wins.
				this.xrefEntries[(int)objectNumber] = new XrefEntry(objectOffset, (int)generation, 'n');
			}
			// Slot 0 is always set to a free entry.
			this.xrefEntries[0] = new XrefEntry(0L, 65536, 'f');
			return true;
		}

		/// <summary>
		/// Called right after an obj keyword. It parses the object's dictionary if there is one,
		/// then advances the shared stream past any stream data, either by jumping /Length bytes or
		/// by searching for an end marker. Returns the dictionary, or null when the object does not
		/// start with one.
		/// </summary>
		private PDFDictionary ReadObjectBody(ref PDFObject encrypt, ref PDFObject id)
		{
			PdfTokenType tokenType;
			this.reader.Lexer.ReadToken(this.buffer, out tokenType);
			long streamLength = 0L;
			long streamStart = 0L;
			PDFDictionary pdfdictionary = null;
			if (tokenType == PdfTokenType.DictionaryStart)
			{
				this.parsedDictionaryCount++;
				pdfdictionary = this.reader.ParseDictionary(this.buffer, 0L, 0);
				if (pdfdictionary == null || pdfdictionary.Items == null)
				{
					Console.WriteLine(this.parsedDictionaryCount);
					throw new FilterException("Cannot parse dictionary.");
				}
				if (pdfdictionary.GetText("/Type", "") == "/XRef")
				{
					if (pdfdictionary["/Encrypt"] != null)
					{
						encrypt = pdfdictionary["/Encrypt"];
					}
					if (pdfdictionary["/ID"] != null)
					{
						id = pdfdictionary["/ID"];
					}
				}
				string subtype = pdfdictionary.GetText("/Subtype", "");
				streamLength = pdfdictionary.GetInt("/Length", 0);
				// A zero length from an indirect /Length, or from an image, becomes 1, so that the
				// stream data is still skipped by the marker search below.
				if (streamLength == 0L && (pdfdictionary["/Length"] is PDFIndirectReference || subtype == "/Image"))
				{
					streamLength += 1L;
				}
			}
			long position = this.reader.Stream.Position;
			this.reader.Lexer.ReadToken(this.buffer, out tokenType);
			// A number right after the dictionary is left for the caller's scan, since it can
			// start the next object header.
			if (tokenType == PdfTokenType.Number && pdfdictionary != null)
			{
				this.reader.Stream.Position = position;
			}
			else
			{
				while (tokenType != PdfTokenType.Stream && tokenType != PdfTokenType.EndObj && tokenType != PdfTokenType.Unknown && tokenType != PdfTokenType.EndOfFile)
				{
					this.reader.Lexer.ReadToken(this.buffer, out tokenType);
				}
				if (tokenType == PdfTokenType.Stream)
				{
					// After the stream keyword this consumes a line feed, a carriage return with
					// line feed, or a lone carriage return, so that the data starts on the next
					// byte.
					int next = this.stream.ReadByte();
					if (next == 13)
					{
						next = this.stream.ReadByte();
						if (next != 10)
						{
							this.stream.Seek(-1L, SeekOrigin.Current);
						}
					}
					streamStart = this.stream.Position;
					if (streamLength > 0L)
					{
						this.stream.Position = streamStart + streamLength;
						this.reader.Lexer.ReadToken(this.buffer, out tokenType);
						// If the end keyword is not found where /Length points, the scan returns
						// to the data start and searches byte by byte.
						if (tokenType != PdfTokenType.EndStream)
						{
							this.stream.Position = streamStart;
							byte[] endStream = new byte[]
							{
								101,
								110,
								100,
								115,
								116,
								114,
								101,
								97,
								109
							};
							byte[] endObj = new byte[]
							{
								101,
								110,
								100,
								111,
								98,
								106
							};
							int markerLength = endObj.Length;
							this.stream.Read(this.buffer, 0, markerLength);
							// Slides a six-byte window forward until it matches either marker or
							// the file ends; for the nine-byte marker, only its first six bytes
							// are compared.
							while (!FilterHelpers.BytesMatchAt(this.buffer, 0, endStream, 0, markerLength))
							{
								if (FilterHelpers.BytesMatchAt(this.buffer, 0, endObj, 0, markerLength))
								{
									break;
								}
								next = this.stream.ReadByte();
								if (next == -1)
								{
									break;
								}
								for (int i = 0; i < markerLength - 1; i++)
								{
									this.buffer[i] = this.buffer[i + 1];
								}
								this.buffer[markerLength - 1] = (byte)next;
							}
						}
					}
				}
			}
			return pdfdictionary;
		}

		/// <summary>
		/// Rebuilds the catalog as a new PDFCosObject from the root entry's cached object, so that
		/// entry must already be resolved.
		/// </summary>
		internal void RefreshCatalog()
		{
			PDFIndirectReference rootReference = this.trailers[0]["/Root"] as PDFIndirectReference;
			if (rootReference != null)
			{
				XrefEntry entry = this.xrefEntries[rootReference.RefObjectId];
				this.catalog = new PDFCosObject(entry.ReferencedObject as PDFDictionary);
			}
		}
	}
}
