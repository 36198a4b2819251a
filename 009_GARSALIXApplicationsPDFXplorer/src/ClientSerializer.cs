using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Creation-side document: the parsed file (or an empty one) with its page list, outline root,
	/// interactive form and the wrappers made for its dictionaries. Written from its callers; each
	/// view is made on first use.
	/// </summary>
	public class ClientSerializer
	{
		private readonly DatabaseQueue document;
		private ControlLoader pages;
		private SelectionLayout outlines;
		private BuilderEditor names;
		private readonly Dictionary<PdfDictionary, ConnectionContext> wrappers = new Dictionary<PdfDictionary, ConnectionContext>();

		/// <summary>An empty document (the parser's stand-alone catalog).</summary>
		internal ClientSerializer()
		{
			this.document = new DatabaseQueue();
		}

		/// <summary>The document stored in the file at path.</summary>
		internal ClientSerializer(string path)
		{
			// The parser reads objects on demand, so the file stays open with the document. No
			// password is given (the parser's string argument is the password).
			this.document = new DatabaseQueue(System.IO.File.OpenRead(path));
		}

		/// <summary>The parser that holds the document's objects.</summary>
		internal DatabaseQueue LoadConnection { get { return this.document; } }

		/// <summary>The pages, kept in step with the page tree.</summary>
		internal ControlLoader ExitTemplate
		{
			get
			{
				if (this.pages == null)
					this.pages = new ControlLoader(this, false, false, false);
				return this.pages;
			}
		}

		/// <summary>The top-level outline items (DatabaseQueue.SearchLine fills them).</summary>
		internal SelectionLayout EditMenu
		{
			get
			{
				if (this.outlines == null)
				{
					this.outlines = new SelectionLayout(null);
					this.outlines.ToggleDialog = this;
				}
				return this.outlines;
			}
		}

		/// <summary>The interactive form, which BuilderEditor finds (or makes) under the catalog.</summary>
		internal BuilderEditor NavigateStub
		{
			get
			{
				if (this.names == null)
					this.names = new BuilderEditor(this, this.document.DisconnectBitmap);
				return this.names;
			}
		}

		/// <summary>Wrapper of each dictionary, registered by the wrapper itself.</summary>
		internal Dictionary<PdfDictionary, ConnectionContext> NavigateTextFile { get { return this.wrappers; } }

		/// <summary>
		/// The optional-content properties; null until a page that carries groups is added (the
		/// catalog key they are read under lives only in the hidden name table).
		/// </summary>
		internal AssistantCollection TestCondition { get; set; }

		/// <summary>
		/// The structure tree (its parent tree maps marked content to structure elements); null:
		/// the catalog key it is read under lives only in the hidden name table.
		/// </summary>
		internal TextFileService IncreaseDomain { get; set; }

		/// <summary>
		/// The named destinations (name -> destination) a GoTo action's name is looked up in; the
		/// catalog key they are read under lives only in the hidden name table.
		/// </summary>
		internal IDictionary<string, ImageFactory> SaveSymbol
		{
			get { throw new System.NotSupportedException("ClientSerializer.SaveSymbol: the named destinations' key is only in the hidden name table."); }
		}

		/// <summary>
		/// The file identifier bytes the document was last written with (UncheckDevice); a parsed file's
		/// own identifier is read under a trailer key that only the hidden name table holds, so it stays
		/// null until the document is written.
		/// </summary>
		internal byte[] GenerateView { get; set; }

		/// <summary>
		/// The output that FileLayout's page writers (ReplaceFile, FreeBitmap, FindDatabase) write to;
		/// nothing sets it (UncheckDevice writes the whole document through the parser), so it stays null.
		/// </summary>
		internal MethodStream JoinEmulator { get; set; }

		/// <summary>
		/// Writes the document to a stream: a complete save with one set of random id bytes, as
		/// NetworkSet and FunctionSerializer write a parsed document.
		/// </summary>
		internal void UncheckDevice(System.IO.Stream output)
		{
			System.Random random = this.document.OpenStream();
			byte[] id = new byte[32];
			random.NextBytes(id);
			this.GenerateView = id;
			this.document.JoinEmulator(output, id, id, null, false, random.Next());
		}

		/// <summary>Writes the document to a new file at path.</summary>
		internal void UncheckDevice(string path)
		{
			using (System.IO.FileStream output = System.IO.File.Create(path))
			{
				UncheckDevice(output);
			}
		}
	}
}
