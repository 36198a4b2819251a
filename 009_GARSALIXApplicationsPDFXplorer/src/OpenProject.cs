/*
 * Models two kinds of PDF objects and a name tree built from them. ViewEditor is a dictionary
 * object that also carries a content buffer. HideWindow loads that buffer from a stream. Enable
 * runs the buffer through TemplateResolver. JoinEmulator writes a header mark, the dictionary, the
 * optional buffer and an end mark to a MethodStream. SolutionService holds a text value, or raw
 * bytes that take precedence, and writes them between delimiter bytes with selected bytes escaped.
 * StubFactory keeps name/value pairs in dictionaries: nodeDisposed holds a flat array of
 * alternating SolutionService names and values, filterToken holds child dictionaries, and
 * keywordsHeader holds a node's low and high name bounds. OpenNetwork, ExitProject and
 * CheckBookmark flatten, sort and rebuild that tree, and read the root's flat array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A ReferenceManager whose dictionary entries are written together with a StreamBuffer held in
	/// dataInitialized; a null buffer means the object has no content.
	/// </summary>
	public class ViewEditor : ReferenceManager
	{
		#region Constructors

		public ViewEditor() { }

		/// <summary>
		/// Starts the dictionary from existing key/value pairs handed to the ReferenceManager base.
		/// </summary>
		internal ViewEditor(Dictionary<GroupEditor, PdfObject> keywordsID)
			: base(keywordsID)
		{ }

		#endregion Constructors
		#region Internal Properties

		internal bool DeleteProject
		{
			get { return lineCache; }
			set { lineCache = value; }
		}

		internal bool OpenVector
		{
			get { return nextCancel; }
			set { nextCancel = value; }
		}

		/// <summary>
		/// Backs colorHeader, which Enable reads to choose where its working buffer starts and
		/// whether the stored content's position is updated afterwards.
		/// </summary>
		internal bool AllocateCondition
		{
			get { return colorHeader; }
			set { colorHeader = value; }
		}

		internal long ExtractOptions
		{
			get { return idLength; }
			set { idLength = value; }
		}

		#endregion Internal Properties

		#region Fields

		private bool lineCache;

		private bool nextCancel;

		private bool colorHeader;

		private long idLength;

		/// <summary>
		/// Read and replaced by UnregisterActivator, Enable, GenerateDatabase, HideWindow and
		/// JoinEmulator; each treats null as "no content".
		/// </summary>
		private StreamBuffer dataInitialized;

		#endregion Fields
		#region Properties

		/// <summary>
		/// Gives the stored buffer as it is, without the TemplateResolver processing that Enable
		/// applies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public StreamBuffer UnregisterActivator
		{
			get { return dataInitialized; }
			set { dataInitialized = value; }
		}

		/// <summary>
		/// Works on the buffer returned by GenerateRegistry rather than on dataInitialized itself.
		/// TemplateResolver.ExtractControl first fills two PdfArray lists from this object, and
		/// TemplateResolver.SearchFile then uses the buffer and both lists to build the result.
		/// When colorHeader is true, the working buffer starts at the stored position, and
		/// afterwards the stored position is set to the working buffer's final position.
		/// </summary>
		public StreamBuffer Enable
		{
			get
			{
				// With no stored content there is nothing to process, so no PdfArray lists
				// are built and no position is touched.
				if (dataInitialized == null)
				{
					return null;
				}

				StreamBuffer keywordsID = dataInitialized.GenerateRegistry();

				// Which setting of colorHeader gets this reset is chosen by comparing its 0/1 form
				// with a value from QueueHelper.SearchFile; the true case is handled again just
				// below.
				if ((this.colorHeader ? 1 : 0) == QueueHelper.SearchFile(1871986))
				{
					keywordsID.Position = QueueHelper.SearchFile(1871990);
				}

				PdfArray codeType = new PdfArray();
				PdfArray agreement = new PdfArray();
				// Must run before TemplateResolver.SearchFile, because that call consumes the two
				// lists filled here.
				TemplateResolver.ExtractControl(this, codeType, agreement);

				if (this.colorHeader == true)
				{
					keywordsID.Position = dataInitialized.Position;
				}

				StreamBuffer result = TemplateResolver.SearchFile(keywordsID, codeType, agreement, this.colorHeader);

				if (this.colorHeader == true)
				{
					dataInitialized.Position = keywordsID.Position;
				}

				return result;
			}
		}

		/// <summary>
		/// The setter and the getter pass whole byte arrays through a BitmapEventArgs, so callers
		/// never see the StreamBuffer itself.
		/// </summary>
		public byte[] GenerateDatabase
		{
			// The cast assumes the stored content is a BitmapEventArgs, as the setter and
			// HideWindow create it; another StreamBuffer set through UnregisterActivator gives
			// null here and the call then throws.
			get { return dataInitialized != null ? (dataInitialized as BitmapEventArgs).DisconnectBitmap() : null; }
			// Each non-null assignment creates a fresh BitmapEventArgs, so earlier content and its
			// position are dropped; the bytes are written from an offset given by
			// QueueHelper.SearchFile, for the full array length.
			set
			{
				if (value != null)
				{
					dataInitialized = new BitmapEventArgs();
					dataInitialized.Write(value, QueueHelper.SearchFile(1871994), value.Length);
				}
				else
				{
					dataInitialized = null;
				}
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Loads the content from a stream in one of two ways, chosen by the IconType. A null
		/// stream throws ArgumentNullException. Any IconType other than the two handled cases
		/// leaves both the entry and the content unchanged.
		/// </summary>
		public void HideWindow(Stream keywordsID, IconType windowAvailable)
		{
			if (keywordsID == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(528262));
			}

			switch (windowAvailable)
			{
				case IconType.IncreaseStart:
					// The outputInitialized entry gets a different value on each path, so the
					// dictionary records which path produced the content.
					this[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
					UnregisterActivator = TemplateResolver.ToggleBitmap(keywordsID);
					break;

				case IconType.Web:
					this[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.idSet;
					// The Web path has AssistantHelper, built around an empty PdfDictionary, read
					// the stream into a new BitmapEventArgs, which then becomes the content.
					AssistantHelper docType = new AssistantHelper(new PdfDictionary());
					BitmapEventArgs compiler = new BitmapEventArgs();
					docType.ListActivity(keywordsID, compiler);
					UnregisterActivator = compiler;
					break;
			}
		}

		/// <summary>
		/// Formats BatchBuildEditor, CheckContext and the base text with a format string from
		/// LineManager, using the invariant culture so the output does not depend on the user's
		/// locale.
		/// </summary>
		public override string ToString()
		{
			return String.Format(
							CultureInfo.InvariantCulture,
							LineManager.ExtractControl(528086),
							this.BatchBuildEditor,
							this.CheckContext,
							base.ToString());
		}

		internal override void WriteTo(MethodStream keywordsID, long windowAvailable)
		{
			bool compiler;

			// The object is written only when the chosen condition holds; otherwise
			// WriteTo writes nothing for it.
			if (this.NavigateStub || keywordsID.ListActivity == false || this.BatchBuildPciture != BatchBuildEditor)
			{
				// This branch is taken when NavigateStub is set, the stream's ListActivity is
				// false, or BatchBuildPciture differs from BatchBuildEditor. The decision then
				// rests on whether the stream's DeployEditor equals the value JoinEmulator saved
				// in activePropStore. Otherwise a fixed value from QueueHelper decides.
				compiler = ((keywordsID.DeployEditor == this.activePropStore) ? 1 : 0) == QueueHelper.SearchFile(1872018);
			}
			else
			{
				compiler = (byte)QueueHelper.SearchFile(1872022) != 0;
			}

			if (compiler)
			{
				JoinEmulator(keywordsID, windowAvailable);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void JoinEmulator(object keywordsID, long windowAvailable)
		{
			// Expects a MethodStream passed as object; everything below writes to its LoadOutline
			// stream.
			MethodStream compiler = keywordsID as MethodStream;

			// The MethodStream's DeployEditor value is recorded first, so WriteTo can
			// compare against it on later calls.
			activePropStore = compiler.DeployEditor;

			StreamBuffer bitmap = dataInitialized;

			if (bitmap != null)
			{
				if ((compiler.ToggleBitmap is NodeType ? 1 : 0) == QueueHelper.SearchFile(1872026))
				{
					// The transform receives the stream's ToggleBitmap and this object's number
					// cast to int; the transformed buffer is written below, and the stored content
					// stays as it was.
					bitmap = bitmap.CheckDialog(compiler.ToggleBitmap, (int)BatchBuildEditor, QueueHelper.SearchFile(1872030));
				}

				// The length entry is set from the buffer after any transform and before
				// DeleteIcon runs, so the recorded length matches the bytes written further down.
				this[LineManager.ExtractControl(496860)] = (PdfObject)new PdfNumber(bitmap.Length);
			}

			// Save the objects offset
			compiler.IncreaseXmlFile[BatchBuildEditor] = compiler.LoadOutline.Position;

			// Write the object mark
			PaneSerializer.ToggleDialog(compiler.LoadOutline, BatchBuildEditor);

			// Each Write here takes a static byte array from PdfObject, an offset from QueueHelper
			// and a length field from PdfObject.
			compiler.LoadOutline.Write(PdfObject.categoryCount, QueueHelper.SearchFile(1872042), PdfObject.cancelAvailable);

			// Called with the object number between the header bytes and the content.
			DeleteIcon(compiler, BatchBuildEditor);

			if (bitmap != null)
			{
				// Write the contents of the bitmap
				compiler.LoadOutline.Write(PdfObject.wrapperInitialized, QueueHelper.SearchFile(1872046), PdfObject.lineID);
				// The buffer is written between two fixed byte sequences; with no content, only
				// the end sequence follows the DeleteIcon output.
				bitmap.WriteTo(compiler.LoadOutline);
				compiler.LoadOutline.Write(PdfObject.keywordsList, QueueHelper.SearchFile(1872050), PdfObject.captionPosition);
			}

			// Write the 'end' tag
			compiler.LoadOutline.Write(PdfObject.windowMap, QueueHelper.SearchFile(1872054), PdfObject.rootReason);
		}

		protected internal override bool IsEqualTo(PdfObject keywordsID)
		{
			// Compares equal only to another ViewEditor; any other PdfObject, including
			// null, gets the constant answer.
			ViewEditor propType = keywordsID as ViewEditor;

			if (propType == null)
			{
				return QueueHelper.SearchFile(1872058) != 0;
			}

			// True when both objects have content. When the other object has none, a fixed value
			// decides instead.
			bool compiler = propType.UnregisterActivator == null
				? (byte)QueueHelper.SearchFile(1872062) != 0
				: this.UnregisterActivator != null;

			if (compiler)
			{
				// When both have content, the lengths are compared first; one outcome returns a
				// fixed result, and the other falls through to the dictionary comparison in the
				// base class.
				if ((propType.UnregisterActivator.Length == this.UnregisterActivator.Length ? 1 : 0) == QueueHelper.SearchFile(1872066))
				{
					return QueueHelper.SearchFile(1872070) != 0;
				}
			}
			else
			{
				return QueueHelper.SearchFile(1872074) != 0;
			}

			return base.IsEqualTo(keywordsID);
		}

		#endregion Methods
	}

	/// <summary>
	/// A PdfObject whose value is either text in lastHandler or raw bytes in childLog; WriteTo
	/// prefers the bytes when they are set.
	/// </summary>
	public class SolutionService : PdfObject
	{
		#region Constructors

		public SolutionService()
		{
			// Every constructor chains here, so dataMap is set the same way however the object is
			// built.
			this.dataMap = SymbolEditor.ExtractControl;
		}

		public SolutionService(string keywordsID) : this()
		{
			this.lastHandler = keywordsID;
		}

		/// <summary>
		/// Leaves lastHandler null, so EditPage and ToString return null and IsEqualTo compares
		/// null text.
		/// </summary>
		internal SolutionService(byte[] keywordsID) : this()
		{
			this.childLog = keywordsID;
		}

		#endregion Constructors
		#region Fields

		private string lastHandler;

		private byte[] childLog;

		#endregion Fields
		#region Properties

		public string EditPage
		{
			get
			{
				return lastHandler;
			}
			set
			{
				// Clearing childLog makes WriteTo encode the new text instead of bytes from an
				// earlier assignment; RaiseChanged then reports the change.
				this.lastHandler = value;
				this.childLog = null;
				RaiseChanged();
			}
		}

		/// <summary>
		/// Unlike EditPage, setting this neither clears the text nor calls RaiseChanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] AttachDirectory
		{
			get { return childLog; }
			internal set
			{
				childLog = value;
			}
		}

		#endregion Properties


		public override string ToString()
		{
			return lastHandler;
		}

		/// <summary>
		/// Takes childLog if present, otherwise the text converted by
		/// TreeNodeAttribute.RebuildToolbar. Non-null bytes then go through the stream's
		/// ToggleBitmap.SearchLine with the object number as int. When there are no bytes,
		/// JoinAction writes only the opening and closing bytes.
		/// </summary>
		internal override void WriteTo(MethodStream keywordsID, long windowAvailable)
		{
			byte[] compiler = (this.childLog != null) ?
				this.childLog : TreeNodeAttribute.RebuildToolbar(this.lastHandler);

			if (compiler != null)
			{
				// Encode the text before writing
				compiler = keywordsID.ToggleBitmap.SearchLine(
						compiler, (int)windowAvailable, QueueHelper.SearchFile(1872078)
					);
			}

			JoinAction(keywordsID.LoadOutline, compiler);
		}

		/// <summary>
		/// Writes an opening byte, then each visited input byte, then a closing byte. Eight
		/// specific byte values are each replaced by a fixed two-byte pair; the loop start and step
		/// both come from QueueHelper.
		/// </summary>
		internal void JoinAction(Stream keywordsID, byte[] windowAvailable)
		{
			keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872082));

			if (windowAvailable != null)
			{
				for (int firstCategory = QueueHelper.SearchFile(1872086);
						firstCategory < windowAvailable.Length;
						firstCategory += QueueHelper.SearchFile(1872186))
				{
					if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872090))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872094));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872098));
					}
					else if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872102))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872106));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872110));
					}
					else if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872114))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872118));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872122));
					}
					else if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872126))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872130));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872134));
					}
					else if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872138))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872142));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872146));
					}
					else if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872150))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872154));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872158));
					}
					else if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872162))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872166));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872170));
					}
					else if (windowAvailable[firstCategory] == QueueHelper.SearchFile(1872174))
					{
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872178));
						keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872182));
					}
					else
					{
						// Any byte that matches none of the eight values is written unchanged.
						keywordsID.WriteByte((byte)windowAvailable[firstCategory]);
					}
				}
			}

			keywordsID.WriteByte((byte)QueueHelper.SearchFile(1872190));
		}

		/// <summary>
		/// Text is compared with string equality, which is ordinal; raw bytes are not compared, so
		/// two byte-built instances with null text count as equal.
		/// </summary>
		protected internal override bool IsEqualTo(PdfObject keywordsID)
		{
			SolutionService docType = keywordsID as SolutionService;

			if (docType == null)
			{
				return QueueHelper.SearchFile(1872194) != 0;
			}

			return docType.EditPage == this.EditPage;
		}

		/// <summary>
		/// Returns a copy of the current object
		/// </summary>
		/// <returns>A copy of the current object</returns>
		internal override PdfObject DeepCopy()
		{
			// The copy takes both the text and any bytes set through AttachDirectory.
			SolutionService copy = new SolutionService(this.lastHandler);
			// Assigns the same array instance, so the copy and the original share childLog until
			// one of them is given a new array.
			copy.childLog = this.childLog;
			return copy;
		}
	}

	/// <summary>
	/// Wraps a root PdfDictionary forming a name tree; ExtractControl exposes that root, which
	/// CheckBookmark may replace.
	/// </summary>
	internal class StubFactory
	{
		#region Constructors

		/// <summary>
		/// Builds a leaf with an empty nodeDisposed array and keywordsHeader bounds made from an
		/// empty string, then places it as the only child in a new root's filterToken array.
		/// ToggleBitmap later widens those bounds as names are added.
		/// </summary>
		internal StubFactory()
		{
			ReferenceManager keywordsID = new ReferenceManager();
			keywordsID[AspectSettings.nodeDisposed] = new PdfArray();

			ReferenceManager windowAvailable = keywordsID;
			PdfObject[] limits = new PdfObject[QueueHelper.SearchFile(1872678)];
			limits[QueueHelper.SearchFile(1872682)] = new SolutionService("");
			limits[QueueHelper.SearchFile(1872686)] = new SolutionService("");
			windowAvailable[AspectSettings.keywordsHeader] = new PdfArray(limits);

			PdfArray firstCategory = new PdfArray();
			firstCategory.CheckDeployment(keywordsID);

			this.keywordsID = new ReferenceManager();
			this.keywordsID[AspectSettings.filterToken] = firstCategory;
		}

		/// <summary>
		/// Wraps an existing dictionary as it is, with no check of its shape.
		/// </summary>
		internal StubFactory(PdfDictionary keywordsID)
		{
			this.keywordsID = keywordsID;
		}

		#endregion Constructors
		#region Internal Properties

		internal PdfDictionary ExtractControl
		{
			get { return keywordsID; }
		}

		#endregion Internal Properties

		#region Fields

		private PdfDictionary keywordsID;

		#endregion Fields
		#region Methods

		/// <summary>
		/// Adds a new value to the tree.
		/// </summary>
		/// <param name="keywordsID">The name under which the value is included.</param>
		/// <param name="windowAvailable">The value to be added.</param>
		internal void SearchFile(string keywordsID, PdfObject windowAvailable)
		{
			// A root holding its own flat array takes the pair directly, as after OpenNetwork.
			// Otherwise LoadOutline finds the path down the children, ToggleBitmap widens the
			// bounds along it, and the pair goes into the deepest node on the path.
			if (this.keywordsID[AspectSettings.nodeDisposed] != null)
			{
				BuildFile(this.keywordsID[AspectSettings.nodeDisposed] as PdfArray, keywordsID, windowAvailable);
			}
			else
			{
				PdfArray sizeType = this.keywordsID[AspectSettings.filterToken] as PdfArray;

				List<PdfDictionary> firstCategory = LoadOutline(sizeType, keywordsID);

				ToggleBitmap(firstCategory, keywordsID);

				// The last entry of the path list is the deepest node reached.
				PdfDictionary line = firstCategory[firstCategory.Count - QueueHelper.SearchFile(1872202)];

				PdfArray calendar = line[AspectSettings.nodeDisposed] as PdfArray;

				// A node reached for the first time may have no array yet; one is created and
				// stored so that later calls find it.
				if (calendar == null)
				{
					calendar = new PdfArray();
					line[AspectSettings.nodeDisposed] = calendar;
				}

				BuildFile(calendar, keywordsID, windowAvailable);
			}
		}

		/// <summary>
		/// Tries to remove a value with the given name from the tree
		/// </summary>
		/// <param name="keywordsID">The name to remove</param>
		internal void RebuildToolbar(string keywordsID)
		{
			// Uses IncreaseXmlFile rather than LoadOutline, so a name outside every child's bounds
			// is not forced into a node; a null last entry then means nothing is removed.
			if (this.keywordsID[AspectSettings.nodeDisposed] != null)
			{
				DeleteDomain(this.keywordsID[AspectSettings.nodeDisposed] as PdfArray, keywordsID);
			}
			else
			{
				PdfArray sizeType = this.keywordsID[AspectSettings.filterToken] as PdfArray;

				List<PdfDictionary> firstCategory = IncreaseXmlFile(sizeType, keywordsID);

				PdfDictionary line = firstCategory[firstCategory.Count - QueueHelper.SearchFile(1872206)];

				if (line != null)
				{
					PdfArray calendar = line[AspectSettings.nodeDisposed] as PdfArray;
					DeleteDomain(calendar, keywordsID);
				}
			}
		}

		/// <summary>
		/// Traverses the whole tree and returns the requested component
		/// </summary>
		/// <param name="keywordsID">The component to look for</param>
		/// <returns>The requested component. NULL if it could not be located</returns>
		internal PdfObject ToggleDialog(string keywordsID)
		{
			PdfObject keywords = null;

			// Looks the name up the same way as removal and returns null when no node on the path
			// holds it.
			if (this.keywordsID[AspectSettings.nodeDisposed] != null)
			{
				keywords = DeployEditor(this.keywordsID[AspectSettings.nodeDisposed] as PdfArray, keywordsID);
			}
			else
			{
				PdfArray sizeType = this.keywordsID[AspectSettings.filterToken] as PdfArray;

				List<PdfDictionary> firstCategory = IncreaseXmlFile(sizeType, keywordsID);

				PdfDictionary line = firstCategory[firstCategory.Count - QueueHelper.SearchFile(1872210)];

				if (line != null)
				{
					PdfArray calendar = line[AspectSettings.nodeDisposed] as PdfArray;
					keywords = DeployEditor(calendar, keywordsID);
				}
			}

			return keywords;
		}

		/// <summary>
		/// Merges the values of the given node into the current node
		/// </summary>
		/// <param name="keywordsID">The node to merge</param>
		internal void ToggleAssistant(StubFactory keywordsID)
		{
			// Only the other node's own pairs are merged, not its children. When this node has no
			// array, it takes the other node's array instance; otherwise that array is passed to
			// ChangeResource on the existing one. No re-sorting happens here.
			PdfArray oldStub = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
			PdfArray newStub = keywordsID.ExtractControl[AspectSettings.nodeDisposed] as PdfArray;

			if (newStub != null)
			{
				if (oldStub == null)
				{
					this.keywordsID[AspectSettings.nodeDisposed] = newStub;
				}
				else
				{
					oldStub.ChangeResource(newStub);
				}
			}
		}

		private void BuildFile(PdfArray keywordsID, string windowAvailable, PdfObject firstCategory)
		{
			// Scans the names with CompareOrdinal and stops at the first name that compares past
			// the new one by more than the QueueHelper threshold. Ordinal comparison goes by
			// character code, so "Zeta" sorts before "alpha".
			int compiler = QueueHelper.SearchFile(1872214);

			for (compiler = QueueHelper.SearchFile(1872218);
				 compiler < keywordsID.JoinTextFile;
				 compiler += QueueHelper.SearchFile(1872226))
			{
				SolutionService propType = keywordsID[compiler] as SolutionService;

				if (string.CompareOrdinal(propType.EditPage, windowAvailable) > QueueHelper.SearchFile(1872222))
				{
					break;
				}
			}

			// The name is inserted first and its value at the next offset, keeping each value
			// right after its name.
			keywordsID.TestCondition(compiler, new SolutionService(windowAvailable));
			keywordsID.TestCondition(compiler + QueueHelper.SearchFile(1872230), firstCategory);
		}

		private void DeleteDomain(PdfArray keywordsID, string windowAvailable)
		{
			int compiler = QueueHelper.SearchFile(1872234);

			// Looks for an exact ordinal match, so names differing only in case are separate
			// entries.
			for (compiler = QueueHelper.SearchFile(1872238); compiler < keywordsID.JoinTextFile; compiler += QueueHelper.SearchFile(1872250))
			{
				SolutionService propType = keywordsID[compiler] as SolutionService;

				if (string.CompareOrdinal(propType.EditPage, windowAvailable) == QueueHelper.SearchFile(1872242))
				{
					// The value slot is removed before the name slot, so removing the value does
					// not shift the index still held for the name.
					keywordsID.DisposeDockingPane(compiler + QueueHelper.SearchFile(1872246));
					keywordsID.DisposeDockingPane(compiler);
					break;
				}
			}
		}

		/// <summary>
		/// Returns the slot paired with the first matching name, or null when no name matches.
		/// </summary>
		private PdfObject DeployEditor(PdfArray keywordsID, string windowAvailable)
		{
			PdfObject keywords = null;

			for (int compiler = QueueHelper.SearchFile(1872254); compiler < keywordsID.JoinTextFile; compiler += QueueHelper.SearchFile(1872266))
			{
				SolutionService propType = keywordsID[compiler] as SolutionService;

				if (string.CompareOrdinal(propType.EditPage, windowAvailable) == QueueHelper.SearchFile(1872258))
				{
					keywords = keywordsID[compiler + QueueHelper.SearchFile(1872262)];
					break;
				}
			}

			return keywords;
		}

		private List<PdfDictionary> LoadOutline(PdfArray keywordsID, string windowAvailable)
		{
			List<PdfDictionary> comparison = new List<PdfDictionary>();
			LoadOutline(keywordsID, windowAvailable, comparison);
			return comparison;
		}

		/// <summary>
		/// At each level, picks the first child whose upper bound passes the ordinal test against
		/// the name, falling back to the last child. This means insertion can find a node at every
		/// level, even for a name beyond all bounds. The search then recurses into that child's
		/// children.
		/// </summary>
		private void LoadOutline(PdfArray keywordsID, string windowAvailable, List<PdfDictionary> firstCategory)
		{
			PdfDictionary compiler = null;

			for (int propType = QueueHelper.SearchFile(1872270); propType < keywordsID.JoinTextFile; propType += QueueHelper.SearchFile(1872294))
			{
				compiler = null;

				PdfDictionary docType = keywordsID[propType] as PdfDictionary;

				PdfArray sizeType = docType[AspectSettings.keywordsHeader] as PdfArray;

				string line = (sizeType[QueueHelper.SearchFile(1872274)] as SolutionService).EditPage;
				string calendar = (sizeType[QueueHelper.SearchFile(1872278)] as SolutionService).EditPage;

				if ((string.CompareOrdinal(windowAvailable, calendar) > QueueHelper.SearchFile(1872282) ? 1 : 0) == QueueHelper.SearchFile(1872286))
				{
					compiler = docType;
				}
				else if (propType == keywordsID.JoinTextFile - QueueHelper.SearchFile(1872290))
				{
					compiler = docType;
				}

				if (compiler != null)
				{
					firstCategory.Add(compiler);
					PdfArray tree = compiler[AspectSettings.filterToken] as PdfArray;
					if (tree != null)
					{
						LoadOutline(tree, windowAvailable, firstCategory);
					}
					break;
				}
			}
		}

		private void ToggleBitmap(List<PdfDictionary> keywordsID, string windowAvailable)
		{
			for (int compiler = QueueHelper.SearchFile(1872298);
				compiler < keywordsID.Count;
				compiler += QueueHelper.SearchFile(1872334))
			{
				// The names are changed in place through EditPage, which clears any raw bytes in
				// those bound objects and raises their change notification.
				PdfArray propType = keywordsID[compiler][AspectSettings.keywordsHeader] as PdfArray;

				string sizeType = (propType[QueueHelper.SearchFile(1872302)] as SolutionService).EditPage;
				string firstCategory = (propType[QueueHelper.SearchFile(1872306)] as SolutionService).EditPage;

				if (string.CompareOrdinal(windowAvailable, sizeType) < QueueHelper.SearchFile(1872310))
				{
					(propType[QueueHelper.SearchFile(1872314)] as SolutionService).EditPage = windowAvailable;
					// NavigateStub on the bounds array is set to a QueueHelper value whenever a
					// bound changes.
					propType.NavigateStub = QueueHelper.SearchFile(1872318) != 0;
				}

				if (string.CompareOrdinal(windowAvailable, firstCategory) > QueueHelper.SearchFile(1872322))
				{
					(propType[QueueHelper.SearchFile(1872326)] as SolutionService).EditPage = windowAvailable;
					propType.NavigateStub = QueueHelper.SearchFile(1872330) != 0;
				}
			}
		}

		private List<PdfDictionary> IncreaseXmlFile(PdfArray keywordsID, string windowAvailable)
		{
			List<PdfDictionary> comparison = new List<PdfDictionary>();
			IncreaseXmlFile(keywordsID, windowAvailable, comparison);
			return comparison;
		}

		/// <summary>
		/// Unlike LoadOutline, this has no fallback child. If no child at a level passes the bound
		/// test, the flag stays at its starting value and a null is appended, which callers check
		/// for.
		/// </summary>
		private void IncreaseXmlFile(PdfArray keywordsID, string windowAvailable, List<PdfDictionary> firstCategory)
		{
			bool docType = QueueHelper.SearchFile(1872338) != 0;

			for (int compiler = QueueHelper.SearchFile(1872342);
					compiler < keywordsID.JoinTextFile;
					compiler += QueueHelper.SearchFile(1872374))
			{
				PdfDictionary propType = keywordsID[compiler] as PdfDictionary;

				PdfArray sizeType = propType[AspectSettings.keywordsHeader] as PdfArray;

				string line = (sizeType[QueueHelper.SearchFile(1872346)] as SolutionService).EditPage;
				string calendar = (sizeType[QueueHelper.SearchFile(1872350)] as SolutionService).EditPage;

				// A name below the lower bound gets a fixed result. Otherwise the result depends
				// on how the name compares with the upper bound.
				bool inRange = string.CompareOrdinal(windowAvailable, line) < QueueHelper.SearchFile(1872354)
					? (byte)QueueHelper.SearchFile(1872366) != 0
					: (string.CompareOrdinal(windowAvailable, calendar) > QueueHelper.SearchFile(1872358) ? 1 : 0) == QueueHelper.SearchFile(1872362);

				if (inRange)
				{
					firstCategory.Add(propType);
					PdfArray tree = propType[AspectSettings.filterToken] as PdfArray;
					if (tree != null)
					{
						IncreaseXmlFile(tree, windowAvailable, firstCategory);
					}
					docType = QueueHelper.SearchFile(1872370) != 0;
					break;
				}
			}

			if ((docType ? 1 : 0) == QueueHelper.SearchFile(1872378))
			{
				firstCategory.Add(null);
			}
		}

		/// <summary>
		/// Collects every pair in the tree into one array and stores it as the root's nodeDisposed
		/// entry. The filterToken children stay in place, but later calls use the flat array first.
		/// </summary>
		internal void OpenNetwork()
		{
			PdfArray keywords = new PdfArray();
			ListActivity(keywords, this.keywordsID);
			this.keywordsID[AspectSettings.nodeDisposed] = keywords;
		}

		private void ListActivity(PdfArray keywordsID, PdfDictionary windowAvailable)
		{
			PdfArray compiler = windowAvailable[AspectSettings.nodeDisposed] as PdfArray;
			if (compiler != null)
			{
				// The pair count is the array length divided by a QueueHelper value, using integer
				// division, so a leftover trailing slot is not read.
				int propType = compiler.JoinTextFile / QueueHelper.SearchFile(1872382);
				for (int sizeType = QueueHelper.SearchFile(1872386);
						 sizeType < propType;
						 sizeType += QueueHelper.SearchFile(1872406))
				{
					SolutionService firstCategory = compiler[QueueHelper.SearchFile(1872390) * sizeType] as SolutionService;
					PdfObject line = compiler[QueueHelper.SearchFile(1872394) * sizeType + QueueHelper.SearchFile(1872398)];

					// A pair is copied when its name is a SolutionService and its value is not
					// null; if the name slot holds something else, a fixed value decides.
					bool pairFound = firstCategory == null
						? (byte)QueueHelper.SearchFile(1872402) != 0
						: line != null;

					if (pairFound)
					{
						keywordsID.CheckDeployment(firstCategory);
						keywordsID.CheckDeployment(line);
					}
				}
			}

			// Children are visited after the node's own pairs and in array order, so the result
			// follows a depth-first order.
			PdfArray calendar = windowAvailable[AspectSettings.filterToken] as PdfArray;
			if (calendar != null)
			{
				for (int tree = QueueHelper.SearchFile(1872410);
						tree < calendar.JoinTextFile;
						tree += QueueHelper.SearchFile(1872414))
				{
					PdfDictionary coordinates = calendar[tree] as PdfDictionary;
					ListActivity(keywordsID, coordinates);
				}
			}
		}

		internal bool AttachView()
		{
			PdfArray keywords = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
			// Reads only the root's flat array, so it depends on OpenNetwork or the root's own
			// pairs having set nodeDisposed.
			return keywords.JoinTextFile == QueueHelper.SearchFile(1872418);
		}

		internal void ExitProject()
		{
			PdfArray keywords = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;

			bool compiler = QueueHelper.SearchFile(1872422) != 0;

			// Each pass compares neighbouring names and swaps any pair whose earlier name sorts
			// ordinally after the later one. The flag set on a swap decides whether another pass
			// runs, and each pass can move one misplaced name several steps toward the end.
			while ((compiler ? 1 : 0) == QueueHelper.SearchFile(1872474))
			{
				compiler = QueueHelper.SearchFile(1872426) != 0;

				for (int propType = QueueHelper.SearchFile(1872430); propType < keywords.JoinTextFile; propType += QueueHelper.SearchFile(1872470))
				{
					if (string.CompareOrdinal((keywords[propType - QueueHelper.SearchFile(1872434)] as SolutionService).EditPage,
													(keywords[propType] as SolutionService).EditPage) > QueueHelper.SearchFile(1872438))
					{
						// The names are exchanged first and the values second, through the same
						// temporary, so each value stays with its name.
						PdfObject sizeType = keywords[propType - QueueHelper.SearchFile(1872442)];
						keywords[propType - QueueHelper.SearchFile(1872446)] = keywords[propType];
						keywords[propType] = sizeType;

						sizeType = keywords[propType - QueueHelper.SearchFile(1872450)];
						keywords[propType - QueueHelper.SearchFile(1872454)]
							= keywords[propType + QueueHelper.SearchFile(1872458)];
						keywords[propType + QueueHelper.SearchFile(1872462)] = sizeType;

						compiler = QueueHelper.SearchFile(1872466) != 0;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the tree from the root's flat array; run ExitProject first, because bounds are
		/// read from the first and last entries of each group and lookups depend on ordered ranges.
		/// keywordsID sets how many entries go into a node through the modulo test. The new root
		/// replaces the old one.
		/// </summary>
		internal void CheckBookmark(int keywordsID)
		{
			PdfArray keywords = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
			int compiler = keywords.JoinTextFile / QueueHelper.SearchFile(1872478);

			List<ReferenceManager> propType = new List<ReferenceManager>();
			List<ReferenceManager> sizeType = new List<ReferenceManager>();

			PdfArray firstCategory = new PdfArray();

			PdfObject[] leafItems = new PdfObject[QueueHelper.SearchFile(1872482)];
			leafItems[QueueHelper.SearchFile(1872486)] = AspectSettings.nodeDisposed;
			leafItems[QueueHelper.SearchFile(1872490)] = firstCategory;
			ReferenceManager line = new ReferenceManager(leafItems);

			for (int calendar = QueueHelper.SearchFile(1872494);
					calendar < compiler;
					calendar += QueueHelper.SearchFile(1872550))
			{
				// At index zero the test takes a fixed QueueHelper value; at any other index, the
				// remainder against keywordsID decides whether the current leaf is closed.
				bool startLeaf = calendar == 0
					? (byte)QueueHelper.SearchFile(1872502) != 0
					: calendar % keywordsID == QueueHelper.SearchFile(1872498);

				if (startLeaf)
				{
					// Bounds for the closed leaf are taken from its array's first entry and an
					// entry counted back from its end.
					PdfObject[] leafLimits = new PdfObject[QueueHelper.SearchFile(1872506)];
					leafLimits[QueueHelper.SearchFile(1872510)] = firstCategory[QueueHelper.SearchFile(1872514)];
					leafLimits[QueueHelper.SearchFile(1872518)] = firstCategory[firstCategory.JoinTextFile - QueueHelper.SearchFile(1872522)];
					line[AspectSettings.keywordsHeader] = new PdfArray(leafLimits);

					propType.Add(line);
					firstCategory = new PdfArray();
					leafItems = new PdfObject[QueueHelper.SearchFile(1872526)];
					leafItems[QueueHelper.SearchFile(1872530)] = AspectSettings.nodeDisposed;
					leafItems[QueueHelper.SearchFile(1872534)] = firstCategory;
					line = new ReferenceManager(leafItems);
				}

				// Each pair's name and value are appended together, so a pair never spans two
				// leaves.
				firstCategory.CheckDeployment(
					keywords[QueueHelper.SearchFile(1872538) * calendar]);

				firstCategory.CheckDeployment(
					keywords[QueueHelper.SearchFile(1872542) * calendar + QueueHelper.SearchFile(1872546)]);
			}

			// The leaf still open after the loop is closed here, so trailing pairs that never met
			// the modulo test are kept.
			PdfObject[] lastLimits = new PdfObject[QueueHelper.SearchFile(1872554)];
			lastLimits[QueueHelper.SearchFile(1872558)] = firstCategory[QueueHelper.SearchFile(1872562)];
			lastLimits[QueueHelper.SearchFile(1872566)] = firstCategory[firstCategory.JoinTextFile - QueueHelper.SearchFile(1872570)];
			line[AspectSettings.keywordsHeader] = new PdfArray(lastLimits);

			propType.Add(line);

			// Each pass groups the current level's nodes into parent nodes with the same modulo
			// test and makes those parents the next level to group.
			while (propType.Count > QueueHelper.SearchFile(1872670))
			{
				PdfArray tree = new PdfArray();
				PdfObject[] kidItems = new PdfObject[QueueHelper.SearchFile(1872574)];
				kidItems[QueueHelper.SearchFile(1872578)] = AspectSettings.filterToken;
				kidItems[QueueHelper.SearchFile(1872582)] = tree;
				line = new ReferenceManager(kidItems);

				for (int coordinates = QueueHelper.SearchFile(1872586);
						coordinates < propType.Count;
						coordinates += QueueHelper.SearchFile(1872638))
				{
					bool startNode = coordinates == 0
						? (byte)QueueHelper.SearchFile(1872594) != 0
						: coordinates % keywordsID == QueueHelper.SearchFile(1872590);

					if (startNode)
					{
						// A parent's range runs from its first kid's low bound to its last kid's
						// high bound, so it covers every name below it.
						PdfDictionary firstKid = tree[QueueHelper.SearchFile(1872598)] as PdfDictionary;
						PdfArray firstKidLimits = firstKid[AspectSettings.keywordsHeader] as PdfArray;
						SolutionService lowName = firstKidLimits[QueueHelper.SearchFile(1872602)] as SolutionService;

						PdfDictionary lastKid = tree[tree.JoinTextFile - QueueHelper.SearchFile(1872606)] as PdfDictionary;
						PdfArray lastKidLimits = lastKid[AspectSettings.keywordsHeader] as PdfArray;
						SolutionService highName = lastKidLimits[QueueHelper.SearchFile(1872610)] as SolutionService;

						PdfObject[] nodeLimits = new PdfObject[QueueHelper.SearchFile(1872614)];
						nodeLimits[QueueHelper.SearchFile(1872618)] = lowName;
						nodeLimits[QueueHelper.SearchFile(1872622)] = highName;
						line[AspectSettings.keywordsHeader] = new PdfArray(nodeLimits);

						sizeType.Add(line);
						line = null;
						if (coordinates < propType.Count)
						{
							tree = new PdfArray();
							kidItems = new PdfObject[QueueHelper.SearchFile(1872626)];
							kidItems[QueueHelper.SearchFile(1872630)] = AspectSettings.filterToken;
							kidItems[QueueHelper.SearchFile(1872634)] = tree;
							line = new ReferenceManager(kidItems);
						}
					}

					tree.CheckDeployment(propType[coordinates]);
				}

				// Closes the parent still open after the inner loop, so the last group of kids
				// gets bounds and joins the next level.
				if (line != null)
				{
					PdfDictionary headKid = tree[QueueHelper.SearchFile(1872642)] as PdfDictionary;
					PdfArray headLimits = headKid[AspectSettings.keywordsHeader] as PdfArray;
					SolutionService headName = headLimits[QueueHelper.SearchFile(1872646)] as SolutionService;

					PdfDictionary tailKid = tree[tree.JoinTextFile - QueueHelper.SearchFile(1872650)] as PdfDictionary;
					PdfArray tailLimits = tailKid[AspectSettings.keywordsHeader] as PdfArray;
					SolutionService tailName = tailLimits[QueueHelper.SearchFile(1872654)] as SolutionService;

					PdfObject[] restLimits = new PdfObject[QueueHelper.SearchFile(1872658)];
					restLimits[QueueHelper.SearchFile(1872662)] = headName;
					restLimits[QueueHelper.SearchFile(1872666)] = tailName;
					line[AspectSettings.keywordsHeader] = new PdfArray(restLimits);

					sizeType.Add(line);
				}

				propType = sizeType;
				sizeType = new List<ReferenceManager>();
			}

			// The first node of the final level becomes the root, replacing the dictionary the
			// factory held before.
			this.keywordsID = propType[QueueHelper.SearchFile(1872674)];
		}
		#endregion Methods
	}
}
