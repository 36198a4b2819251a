/*
 * Reads and writes the entries of a PDF signature dictionary and pulls a certificate and an
 * algorithm choice out of its DER-encoded contents. ResourceEditor exposes string and date entries
 * through a Deployment wrapper. ContextList builds on it in three ways. IncreaseForm checks the
 * byte-range array, which SortEmulator, PublishReference and SubStream use to copy or read the
 * covered bytes. BatchBuildToolbar parses the contents into TLV nodes, which lazy getters walk
 * through UncheckTextFile. SolutionProvider and FunctionHelper keep ToolboxContext collections in
 * step with PDF arrays in a dictionary, and TemplateType builds an encoded bit-string node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

#pragma warning disable 1591

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Shared base for signature-like dictionaries: all the string and date properties read and
	/// write through the Deployment in keywordsID, so DeployEditor must be set (subclass
	/// constructors do this first) before any of them is touched.
	/// </summary>
	public abstract class ResourceEditor
	{
		#region Private Fields

		/// <summary>
		/// The wrapped dictionary; every public property below dereferences it without a null
		/// check.
		/// </summary>
		private Deployment keywordsID;
		/// <summary>
		/// Cached certificate; ContextList fills it lazily from the parsed contents when it is
		/// still null.
		/// </summary>
		protected X509Certificate2 windowAvailable;
		/// <summary>
		/// Cached ActionOptions value; ContextList treats one constant value of it as "not yet
		/// computed" and recomputes on read.
		/// </summary>
		protected ActionOptions firstCategory;
		/// <summary>
		/// Starts from a constant and is read and replaced only through ExitProject.
		/// </summary>
		protected int lastHandler = QueueHelper.SearchFile(24253);

		#endregion

		#region Protected Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected ResourceEditor() { }

		#endregion

		#region Internal Properties

		/// <summary>
		/// Subclasses assign the Deployment here in their constructors; the setter replaces the
		/// backing dictionary for every property below.
		/// </summary>
		internal Deployment DeployEditor
		{
			get { return keywordsID; }
			set { keywordsID = value; }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the same Deployment object typed as a PdfDictionary, so callers see the live
		/// dictionary rather than a copy made here.
		/// </summary>
		public PdfDictionary LoadOutline { get { return keywordsID; } }

		/// <summary>
		/// Reading a missing entry yields String.Empty rather than null. Assigning null writes a
		/// null value under the key, and any other string is wrapped in a new SolutionService.
		/// </summary>
		public string ToggleBitmap
		{
			get { return keywordsID.BuildEmulator(AspectSettings.timerLength, String.Empty); }
			set { keywordsID[AspectSettings.timerLength] = value == null ? null : new SolutionService(value); }
		}

		public string IncreaseXmlFile
		{
			get { return keywordsID.BuildEmulator(AspectSettings.lockMap, String.Empty); }
			set { keywordsID[AspectSettings.lockMap] = value == null ? null : new SolutionService(value); }
		}

		public string OpenNetwork
		{
			get { return keywordsID.BuildEmulator(AspectSettings.userDataSet, String.Empty); }
			set { keywordsID[AspectSettings.userDataSet] = value == null ? null : new SolutionService(value); }
		}

		public string ListActivity
		{
			get { return keywordsID.BuildEmulator(AspectSettings.previousWrapper, String.Empty); }
			set { keywordsID[AspectSettings.previousWrapper] = value == null ? null : new SolutionService(value); }
		}

		/// <summary>
		/// A missing entry reads as DateTime.MinValue; the string form is converted both ways by
		/// TreeNodeAttribute.
		/// </summary>
		public DateTime AttachView
		{
			get
			{
				string value = keywordsID.BuildEmulator(AspectSettings.timerList, null);
				return value == null ? DateTime.MinValue : TreeNodeAttribute.IncreaseXmlFile(value);
			}
			// Assigning DateTime.MinValue stores the current time instead. So writing back a value
			// that was read as missing records "now" rather than leaving the entry empty.
			set
			{
				string text = TreeNodeAttribute.ToggleBitmap(value == DateTime.MinValue ? DateTime.Now : value);
				keywordsID[AspectSettings.timerList] = new SolutionService(text);
			}
		}

		/// <summary>
		/// Setting a non-null certificate also overwrites OpenNetwork with a name taken from it by
		/// GetNameInfo. Setting null only clears the cached field and leaves OpenNetwork as it was.
		/// </summary>
		public virtual X509Certificate2 ToggleDialog
		{
			get { return windowAvailable; }
			set
			{
				windowAvailable = value;
				if (windowAvailable != null) {
					OpenNetwork = windowAvailable.GetNameInfo((X509NameType)QueueHelper.SearchFile(24237), QueueHelper.SearchFile(24241) != 0);
				}
			}
		}

		/// <summary>
		/// The setter rejects one specific value with ArgumentOutOfRangeException, and every other
		/// value is stored unchanged.
		/// </summary>
		public virtual ActionOptions ToggleAssistant
		{
			get { return firstCategory; }
			set
			{
				if ((int)value == QueueHelper.SearchFile(24245)) {
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(32439));
				}
				firstCategory = value;
			}
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// Plain accessor for lastHandler, with no validation on either side.
		/// </summary>
		internal int ExitProject
		{
			get { return lastHandler; }
			set { lastHandler = value; }
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// These three forward to numeric properties of the Deployment and throw if DeployEditor is
		/// unset.
		/// </summary>
		internal long CheckBookmark { get { return keywordsID.CheckPlugin; } }

		internal long ResolvePane { get { return keywordsID.ResolvePackage; } }

		internal long OpenOutline { get { return keywordsID.ReplaceFile; } }

		#endregion

		#region Internal Methods

		/// <summary>
		/// Base versions return null and a constant; subclasses may override them to supply real
		/// data.
		/// </summary>
		internal virtual byte[] BuildFile(SubStream keywordsID) { return null; }

		internal virtual int DeleteDomain() { return QueueHelper.SearchFile(24249); }

		#endregion
	}

	public partial class ContextList : ResourceEditor
	{
		#region Internal Constructors

		/// <summary>
		/// Wraps the given dictionary in a fresh Deployment and sets its NavigateStub flag from a
		/// constant. ContextCollection does the same with its own constant.
		/// </summary>
		internal ContextList(PdfDictionary keywordsID)
		{
			DeployEditor = new Deployment(keywordsID);
			DeployEditor.NavigateStub = QueueHelper.SearchFile(24609) != 0;
		}
			
		#endregion

		#region Public Properties

		/// <summary>
		/// Same live Deployment as LoadOutline, exposed under another name.
		/// </summary>
		public PdfDictionary JoinStub { get { return DeployEditor; } }

		/// <summary>
		/// Only the getter is overridden, so assignments still go through the base setter, which
		/// also updates OpenNetwork. On first read the contents are parsed and the certificate
		/// found by NavigateAssembly is cached. A null result is not cached, so the parse repeats
		/// on the next read.
		/// </summary>
		public override X509Certificate2 ToggleDialog
		{
			get
			{
				if (windowAvailable == null) {
					TreeNodeFactory[] b = BatchBuildToolbar();
					windowAvailable = NavigateAssembly(b);
				}
				return windowAvailable;
			}
		}

		/// <summary>
		/// While firstCategory holds the sentinel value, each read re-parses the contents and asks
		/// EnableWindow for the value. If EnableWindow returns the sentinel again, nothing is
		/// cached.
		/// </summary>
		public override ActionOptions ToggleAssistant
		{
			get
			{
				if ((int)firstCategory == QueueHelper.SearchFile(24257)) {
					TreeNodeFactory[] b = BatchBuildToolbar();
					firstCategory = EnableWindow(b);
				}
				return firstCategory;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the text of the PdfString stored under the contents key, or null when the entry
		/// is missing or holds another type.
		/// </summary>
		public string FormatTextFile()
		{
			string result = null;
			PdfString EditPage = DeployEditor[AspectSettings.timerToken] as PdfString;
			if (EditPage != null) {
				result = EditPage.EditPage;
			}
			return result;
		}

		/// <summary>
		/// Copies the bytes covered by the range array from the source stream to the destination,
		/// reusing one buffer for all copies. When the array has the specific length checked here,
		/// the first range is copied, the contents text (if any) is written through PaneSerializer,
		/// then the second range is copied. Otherwise every range is copied back to back. Range
		/// validity comes from IncreaseForm, which throws before any byte is written.
		/// </summary>
		public void SortEmulator(Stream keywordsID, Stream windowAvailable)
		{
			long[] certOffset = IncreaseForm();
			var lastHandler = new byte[QueueHelper.SearchFile(24301)];

			if (certOffset.Length == QueueHelper.SearchFile(24305)) {
				SaveComponent(keywordsID, certOffset[QueueHelper.SearchFile(24309)], certOffset[QueueHelper.SearchFile(24313)], windowAvailable, lastHandler);

				string value = FormatTextFile();
				if (value != null) {
					PaneSerializer.SearchFile(windowAvailable, value);
				}

				SaveComponent(keywordsID, certOffset[QueueHelper.SearchFile(24317)], certOffset[QueueHelper.SearchFile(24321)], windowAvailable, lastHandler);
			}
			else {
				for (int i = QueueHelper.SearchFile(24325); i < certOffset.Length; i += QueueHelper.SearchFile(24333)) {
					SaveComponent(keywordsID, certOffset[i], certOffset[i + QueueHelper.SearchFile(24329)], windowAvailable, lastHandler);
				}
			}
		}

		/// <summary>
		/// Reads the covered ranges into one array via SubStream.ToggleDialog. The SubStream
		/// constructor moves the source stream's Position as a side effect.
		/// </summary>
		public byte[] PublishReference(Stream keywordsID)
		{
			long[] certOffset = IncreaseForm();
			var lastHandler = new SubStream(keywordsID, certOffset);
			return lastHandler.ToggleDialog();
		}

		/// <summary>
		/// Parses the contents bytes into TLV nodes and then into TreeNodeFactory objects. Returns
		/// null when the contents entry is missing. Both lazy getters above call this on each cache
		/// miss, so the parse is repeated each time.
		/// </summary>
		public TreeNodeFactory[] BatchBuildToolbar()
		{
			TreeNodeFactory[] result = null;
			byte[] certificatesBuffer = DisableOutline();
			if (certificatesBuffer != null) {
				List<NodeSerializer> lastHandler = TlvParser.ExtractControl(certificatesBuffer, QueueHelper.SearchFile(24337));
				var previousLock = new List<TreeNodeFactory>();
				TlvParser.ToggleDialog(lastHandler, previousLock);
				result = previousLock.ToArray();
			}
			return result;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The signature contents: the bytes of the string under the same key FormatTextFile reads,
		/// or null when the dictionary holds no such string.
		/// </summary>
		private byte[] DisableOutline()
		{
			SolutionService contents = DeployEditor[AspectSettings.timerToken] as SolutionService;
			if (contents == null)
				return null;
			return contents.AttachDirectory ?? TreeNodeAttribute.RebuildToolbar(contents.EditPage);
		}

		/// <summary>
		/// Feeds a SubStream through the hash in buffer-sized reads. The read whose running total
		/// equals the stream's Length goes to TransformFinalBlock, and earlier reads go to
		/// TransformBlock with the same buffer as output. The digest is then taken from Hash.
		/// </summary>
		private byte[] BuildDevice(SubStream keywordsID,
			HashAlgorithm windowAvailable)
		{
			byte[] result = null;

			var lastHandler = new byte[QueueHelper.SearchFile(24341)];
			int tempBytesRead;
			int totalBytesRead = QueueHelper.SearchFile(24345);

			while ((tempBytesRead = keywordsID.Read(lastHandler, QueueHelper.SearchFile(24361), lastHandler.Length)) > QueueHelper.SearchFile(24365)) {
				totalBytesRead += tempBytesRead;

				if (totalBytesRead == keywordsID.Length) {
					windowAvailable.TransformFinalBlock(lastHandler, QueueHelper.SearchFile(24349), tempBytesRead);
				}
				else {
					 var messageDigest = windowAvailable.TransformBlock(lastHandler, QueueHelper.SearchFile(24353), tempBytesRead,
						lastHandler, QueueHelper.SearchFile(24357));
				}
			}

			result = windowAvailable.Hash;

			return result;
		}

		/// <summary>
		/// Validates the byte-range array under its key and widens it to longs. It throws
		/// InvalidOperationException when the entry is missing or is not a PdfArray, when it has
		/// the rejected element count, or when its length fails the divisibility check. Callers
		/// therefore get either a checked array or an exception, never null.
		/// </summary>
		private long[] IncreaseForm()
		{
			PdfArray MessageImprint = DeployEditor[AspectSettings.lastLock] as PdfArray;
			if (MessageImprint == null) {
				throw new InvalidOperationException(LineManager.ExtractControl(32526));
			}

			int[] certOffset = MessageImprint.TestNetwork();
			if (certOffset.Length == QueueHelper.SearchFile(24369)) {
				throw new InvalidOperationException(LineManager.ExtractControl(32639));
			}

			if (certOffset.Length % QueueHelper.SearchFile(24373) == QueueHelper.SearchFile(24377)) {
				throw new InvalidOperationException(LineManager.ExtractControl(32688));
			}

			var lastHandler = new long[certOffset.Length];
			for (int i = QueueHelper.SearchFile(24381); i < lastHandler.Length; i += QueueHelper.SearchFile(24385)) {
				lastHandler[i] = certOffset[i];
			}

			return lastHandler;
		}

		/// <summary>
		/// Seeks the source to the start offset, then copies until the remaining count reaches zero
		/// or the source returns no bytes. Each read is capped by both the remaining count and the
		/// buffer size. For example, with 10 bytes left and a 4-byte buffer the reads take 4, 4 and
		/// 2 bytes, and the next read asks for 0 and ends the loop. The cast to int assumes the
		/// remaining count fits in an int.
		/// </summary>
		private void SaveComponent(Stream keywordsID,
			long windowAvailable, long firstCategory, Stream lastHandler,
			byte[] previousLock)
		{
			keywordsID.Position = windowAvailable;
			for (int bytesRead = keywordsID.Read(previousLock, QueueHelper.SearchFile(24389), Math.Min((int)firstCategory, previousLock.Length));
				(bytesRead > QueueHelper.SearchFile(24401)); bytesRead = keywordsID.Read(previousLock, QueueHelper.SearchFile(24397), Math.Min((int)firstCategory, previousLock.Length))) {
				lastHandler.Write(previousLock, QueueHelper.SearchFile(24393), bytesRead);
				firstCategory -= bytesRead;
			}
		}

		/// <summary>
		/// A null or empty node list yields no certificate. Otherwise only the first node is
		/// examined, and only if it is a DerSequence.
		/// </summary>
		private X509Certificate2 NavigateAssembly(TreeNodeFactory[] keywordsID)
		{
			if (keywordsID == null ? QueueHelper.SearchFile(24409) != 0 : keywordsID.Length == QueueHelper.SearchFile(24405)) {
				return null;
			}

			X509Certificate2 result = AllocateNode(keywordsID[QueueHelper.SearchFile(24413)] as DerSequence);
			return result;
		}

		/// <summary>
		/// Walks the outer DER structure shared by AllocateNode and SearchLine and returns the
		/// innermost sequence they inspect, or null at the first mismatch. The checks run in order:
		/// a CommandToken whose text matches an expected value, a TextFileFactory within a bound, a
		/// DerSequence with a minimum count, its last element as a non-empty TemplateSettings, and
		/// that element's DerSequence within a count range. The out sequence is set as soon as it
		/// is found, so it can be non-null even when the method returns null.
		/// </summary>
		private DerSequence UncheckTextFile(DerSequence keywordsID, out DerSequence windowAvailable)
		{
			windowAvailable = null;

			if (keywordsID == null ? QueueHelper.SearchFile(24421) != 0 : keywordsID.Count == QueueHelper.SearchFile(24417))
				return null;

			CommandToken atsHashIndexAttribute = keywordsID[QueueHelper.SearchFile(24425)] as CommandToken;
			if (atsHashIndexAttribute == null)
				return null;
			// Compared against an expected identifier string, and any other value ends the walk
			// with null.
			if (atsHashIndexAttribute.IncreaseXmlFile != LineManager.ExtractControl(32787))
				return null;

			TextFileFactory tsaEntry = keywordsID[QueueHelper.SearchFile(24429)] as TextFileFactory;
			if (tsaEntry == null ? QueueHelper.SearchFile(24437) != 0 : (uint)tsaEntry.OpenNetwork > (uint)QueueHelper.SearchFile(24433))
				return null;

			windowAvailable = tsaEntry[QueueHelper.SearchFile(24441)] as DerSequence;
			if (windowAvailable == null ? QueueHelper.SearchFile(24449) != 0 : windowAvailable.Count < QueueHelper.SearchFile(24445))
				return null;

			// Takes the last element of the sequence, counting back from Count, rather than a
			// fixed position.
			TemplateSettings UnauthAttributes = windowAvailable[windowAvailable.Count - QueueHelper.SearchFile(24453)] as TemplateSettings;
			if (UnauthAttributes == null ? QueueHelper.SearchFile(24465) != 0 : (UnauthAttributes.Count == QueueHelper.SearchFile(24457) ? 1 : 0) == QueueHelper.SearchFile(24461))
				return null;

			DerSequence keywordsIDs = UnauthAttributes[QueueHelper.SearchFile(24469)] as DerSequence;
			if (keywordsIDs == null || keywordsIDs.Count < QueueHelper.SearchFile(24473) ? QueueHelper.SearchFile(24481) != 0 : keywordsIDs.Count > QueueHelper.SearchFile(24477))
				return null;

			return keywordsIDs;
		}

		/// <summary>
		/// Finds the certificate matching the reference in the parsed structure. When the first
		/// inner element is a TextFileFactory, no search happens and the result stays null, whether
		/// or not its bound check passes.
		/// </summary>
		private X509Certificate2 AllocateNode(DerSequence keywordsID)
		{
			X509Certificate2 result = null;

			DerSequence windowAvailable;
			 var firstCategory = UncheckTextFile(keywordsID, out windowAvailable);
			if (firstCategory == null)
				return null;

			TextFileFactory tsaEntry = firstCategory[QueueHelper.SearchFile(24485)] as TextFileFactory;
			if (tsaEntry != null) {
				if ((uint)tsaEntry.OpenNetwork > (uint)QueueHelper.SearchFile(24489)) {
					return null;
				}
			}
			 else {
				// From here the method reads the reference value (an OutlineOptions) out of a
				// nested sequence and compares it with the entries of a certificate list taken
				// from the out sequence returned by UncheckTextFile.
				DerSequence tstCertsEntry = firstCategory[QueueHelper.SearchFile(24493)] as DerSequence;
				if (tstCertsEntry == null ? QueueHelper.SearchFile(24505) != 0 : (tstCertsEntry.Count == QueueHelper.SearchFile(24497) ? 1 : 0) == QueueHelper.SearchFile(24501))	{
					return null;
				}

				OutlineOptions Value = tstCertsEntry[QueueHelper.SearchFile(24509)] as OutlineOptions;
				if (Value == null) {
					return null;
				}
				TextFileFactory derEncodedCertsEntry = windowAvailable[QueueHelper.SearchFile(24513)] as TextFileFactory;
				if (derEncodedCertsEntry == null ? QueueHelper.SearchFile(24521) != 0 : (uint)derEncodedCertsEntry.OpenNetwork > (uint)QueueHelper.SearchFile(24517)) {
					return null;
				}

				// Scans each chain entry and skips any that is not a suitably sized DerSequence
				// with the expected inner OutlineOptions. The first entry whose value equals the
				// reference is encoded via CheckBookmark into an X509Certificate2, and later
				// matches are ignored.
				for (int i = QueueHelper.SearchFile(24525); i < derEncodedCertsEntry.Count; i += QueueHelper.SearchFile(24545)) {
					DerSequence chain = derEncodedCertsEntry[i] as DerSequence;
					if (chain == null ? QueueHelper.SearchFile(24533) != 0 : chain.Count > QueueHelper.SearchFile(24529)) {
						DerSequence certificate1 = chain[QueueHelper.SearchFile(24537)] as DerSequence;
						if (certificate1 != null) {
							OutlineOptions value1 = certificate1[QueueHelper.SearchFile(24541)] as OutlineOptions;
							if (value1 != null) {
								if (Value.Equals(value1)) {
									var bytes = chain.CheckBookmark();
									result = new X509Certificate2(bytes);
									break;
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Mirrors NavigateAssembly: null or empty input gives the fallback value, and otherwise
		/// only the first node is examined.
		/// </summary>
		private ActionOptions EnableWindow(TreeNodeFactory[] keywordsID)
		{
			if (keywordsID == null ? QueueHelper.SearchFile(24553) != 0 : keywordsID.Length == QueueHelper.SearchFile(24549)) {
				return (ActionOptions)QueueHelper.SearchFile(24557);
			}

			ActionOptions result = SearchLine(keywordsID[QueueHelper.SearchFile(24561)] as DerSequence);
			return result;
		}

		/// <summary>
		/// Starts from a fallback value and returns it on any structural mismatch or unknown
		/// identifier. Otherwise it reads the identifier of the CommandToken found through
		/// UncheckTextFile and maps it to one of four ActionOptions values by exact string
		/// comparison, checked in the order shown.
		/// </summary>
		private ActionOptions SearchLine(DerSequence keywordsID)
		{
			ActionOptions result = (ActionOptions)QueueHelper.SearchFile(24569);

			DerSequence windowAvailable;
			 var firstCategory = UncheckTextFile(keywordsID, out windowAvailable);
			if (firstCategory == null)
				return result;

			DerSequence tstCertsEntry = firstCategory[QueueHelper.SearchFile(24573)] as DerSequence;
			if (tstCertsEntry == null ? QueueHelper.SearchFile(24585) != 0 : (tstCertsEntry.Count == QueueHelper.SearchFile(24577) ? 1 : 0) == QueueHelper.SearchFile(24581))	{
				return result;
			}
			CommandToken encapContentInfoEntry = tstCertsEntry[QueueHelper.SearchFile(24589)] as CommandToken;
			if (encapContentInfoEntry == null) {
				return result;
			}

			string algorithmId = encapContentInfoEntry.IncreaseXmlFile;
			if (algorithmId == LineManager.ExtractControl(32828)) {
				result = (ActionOptions)QueueHelper.SearchFile(24593);
			}
			else if (algorithmId == LineManager.ExtractControl(32855)) {
				result = (ActionOptions)QueueHelper.SearchFile(24597);
			}
			else if (algorithmId == LineManager.ExtractControl(32900)) {
				result = (ActionOptions)QueueHelper.SearchFile(24601);
			}
			else if (algorithmId == LineManager.ExtractControl(32945)) {
				result = (ActionOptions)QueueHelper.SearchFile(24605);
			}

			return result;
		}

		#endregion
	}

	/// <summary>
	/// Same construction as ContextList with a different NavigateStub constant; it adds nothing
	/// beyond the base properties.
	/// </summary>
	public class ContextCollection : ResourceEditor
	{
		#region Internal Constructors

		internal ContextCollection(PdfDictionary keywordsID)
		{
			DeployEditor = new Deployment(keywordsID);
			DeployEditor.NavigateStub = QueueHelper.SearchFile(24613) != 0;
		}

		#endregion
	}

	/// <summary>
	/// Wraps a dictionary with three optional array entries, each exposed as a FunctionHelper that
	/// shares the array itself. Edits to a collection therefore show up in the dictionary without
	/// reassigning the property.
	/// </summary>
	public class SolutionProvider
	{
		#region Private Fields
		private PdfDictionary keywordsID;
		private FunctionHelper windowAvailable;
		private FunctionHelper firstCategory;
		private FunctionHelper lastHandler;
		#endregion

		#region Public Constructors
		/// <summary>
		/// Creates a new dictionary holding only the type-style entry, with no collections; the
		/// three properties stay null until assigned.
		/// </summary>
		public SolutionProvider()
		{
			keywordsID = new ReferenceManager
			{
				[AspectSettings.dataCount] = AspectSettings.childNode
			};
		}

		/// <summary>
		/// Builds a collection only for each key holding a PdfArray. A missing entry, or one of
		/// another type, leaves that property null.
		/// </summary>
		public SolutionProvider(PdfDictionary keywordsID)
		{
			this.keywordsID = keywordsID;

			PdfArray certificates = keywordsID[AspectSettings.previousQuery] as PdfArray;
			if (certificates != null) {
				windowAvailable = new FunctionHelper(certificates);
			}

			PdfArray certificateCrlData = keywordsID[AspectSettings.timerInstance] as PdfArray;
			if (certificateCrlData != null) {
				firstCategory = new FunctionHelper(certificateCrlData);
			}

			PdfArray unauthAttributes = keywordsID[AspectSettings.parentNames] as PdfArray;
			if (unauthAttributes != null) {
				lastHandler = new FunctionHelper(unauthAttributes);
			}
		}

		#endregion

		#region Internal Properties
		internal PdfDictionary ToggleDialog
		{
			get { return keywordsID; }
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Assigning null writes null under the key. Assigning a collection stores its backing
		/// array, so the dictionary and the collection then share one array. BuildFile and
		/// DeleteDomain follow the same rule for their keys.
		/// </summary>
		public FunctionHelper ToggleAssistant
		{
			get { return windowAvailable; }
			set
			{
				windowAvailable = value;
				if (windowAvailable == null) {
					keywordsID[AspectSettings.previousQuery] = null;
				}
				else {
					keywordsID[AspectSettings.previousQuery] = windowAvailable.ExtractControl;
				}
			}
		}

		public FunctionHelper BuildFile
		{
			get { return firstCategory; }
			set
			{
				firstCategory = value;
				if (firstCategory == null) {
					keywordsID[AspectSettings.timerInstance] = null;
				}
				else {
					keywordsID[AspectSettings.timerInstance] = firstCategory.ExtractControl;
				}
			}
		}

		public FunctionHelper DeleteDomain
		{
			get { return lastHandler; }
			set
			{
				lastHandler = value;
				if (lastHandler == null) {
					keywordsID[AspectSettings.parentNames] = null;
				}
				else {
					keywordsID[AspectSettings.parentNames] = lastHandler.ExtractControl;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Pairs a ViewEditor with a stream-backed view, or holds loose field data through its
	/// parameterless constructor.
	/// </summary>
	public class ToolboxContext
	{
		#region Private Fields

		private ViewEditor keywordsID;

		#endregion

		#region Public Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ToolboxContext(byte[] keywordsID)
		{
			if (keywordsID == null) {
				throw new ArgumentNullException(LineManager.ExtractControl(1364));
			}

			this.keywordsID = new ViewEditor();
			this.keywordsID.UnregisterActivator = new BitmapEventArgs();
			this.keywordsID.UnregisterActivator.Write(keywordsID, QueueHelper.SearchFile(24617), keywordsID.Length);
			this.keywordsID.UnregisterActivator = TemplateResolver.ToggleBitmap((Stream)this.keywordsID.UnregisterActivator);
			this.keywordsID[AspectSettings.outputInitialized] = AspectSettings.fontMap;
		}
		#endregion

		#region Internal Constructors
		/// <summary>
		/// Wraps an existing editor without copying it, so changes through ExtractControl reach the
		/// original.
		/// </summary>
		internal ToolboxContext(ViewEditor keywordsID)
		{
			this.keywordsID = keywordsID;
		}
		#endregion

		#region Internal Properties
		internal ViewEditor ExtractControl
		{
			get { return keywordsID; }
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns the editor's Enable stream; ToolboxContext itself keeps no separate copy.
		/// </summary>
		public Stream SearchFile
		{
			get { return keywordsID.Enable; }
		}
		#endregion

		// A field's value entry as TreeNodeResolver.Collect fills it and the profiles' EnableCommand
		// reads it: full name, its values or single value, and the flag words read from the field.
		internal ToolboxContext()
		{
		}

		internal string DisableVector { get; set; }
		internal string[] DetachEmulator { get; set; }
		internal string FindStore { get; set; }
		internal long AttachControl { get; set; }
		internal long DisposeControl { get; set; }
		internal long ResolveToolbar { get; set; }
		internal long BuildLine { get; set; }
		internal long LoadDrive { get; set; }
		internal long OrderClient { get; set; }
	}

	/// <summary>
	/// A Collection of ToolboxContext whose every change is repeated on a backing PdfArray, keeping
	/// the list and the array in the same order at the same indexes.
	/// </summary>
	public class FunctionHelper : System.Collections.ObjectModel.Collection<ToolboxContext>
	{
		#region Private Fields
		private PdfArray keywordsID;
		#endregion

		#region Public Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public FunctionHelper()
		{
			keywordsID = new PdfArray();
		}
		#endregion

		#region Internal Constructors
		/// <summary>
		/// Each element is appended in turn, so the collection's order matches the backing
		/// array.
		/// </summary>
		internal FunctionHelper(PdfArray keywordsID)
		{
			this.keywordsID = keywordsID;
			// Calls base.InsertItem directly because the override would also insert into
			// keywordsID, the array being read, adding each element a second time while the loop
			// runs.
			for (int i = QueueHelper.SearchFile(24625); i < keywordsID.JoinTextFile; i += QueueHelper.SearchFile(24633))	{
				base.InsertItem(Count, new ToolboxContext(keywordsID[i] as ViewEditor));
			}
		}
		#endregion

		#region Internal Properties
		internal PdfArray ExtractControl
		{
			get { return keywordsID; }
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// The IndexOf check decides whether the item is added at all. When it passes, the item
		/// goes into the list and its editor goes into the array at the same index.
		/// </summary>
		protected override void InsertItem(int index, ToolboxContext newItem)
		{
			if (IndexOf(newItem) == QueueHelper.SearchFile(24621)) {
				base.InsertItem(index, newItem);
				keywordsID.TestCondition(index, newItem.ExtractControl);
			}
		}

		/// <summary>
		/// Replaces the array slot at the same index so the two stay aligned.
		/// </summary>
		protected override void SetItem(int index, ToolboxContext newItem)
		{
			base.SetItem(index, newItem);
			keywordsID[index] = newItem.ExtractControl;
		}

		/// <summary>
		/// The list entry is removed first, then the array entry at the same index. Both must shift
		/// together for later indexes to keep matching.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			keywordsID.DisposeDockingPane(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			keywordsID.SearchNode();
		}
		#endregion
	}

	/// <summary>
	/// Dotted-decimal identifier strings kept as constants; the comments beside them name the
	/// standard each belongs to.
	/// </summary>
	public class DockingPaneDesigner
	{
		#region Internal Fields
		internal const string keywordsID = "1.2.840.113549.1.7.1"; // PKCS #7, data OID
		internal const string windowAvailable = "1.2.840.113549.1.7.2"; // PKCS #7, signedData OID
		internal const string firstCategory = "1.2.840.113549.1.7.3"; // PKCS #7, envelopedData OID
		internal const string lastHandler = "1.3.14.3.2.26"; // SHA-1 OID
		internal const string previousLock = "2.16.840.1.101.3.4.2.1"; // NIST, SHA-256 OID
		internal const string uriSet = "2.16.840.1.101.3.4.2.2"; // NIST, SHA-384 OID
		internal const string urlCollection = "2.16.840.1.101.3.4.2.3"; // NIST, SHA-512 OID
		internal const string urlLength = "1.3.36.3.2.1"; // Ripemd-160 OID
		internal const string firstPropStore = "2.16.840.1.101.3.4.1.2"; // AES-128-CBC OID
		internal const string linePosition = "1.2.840.113549.1.9.3"; // PKCS #9, ContentType OID
		internal const string managerCache = "1.2.840.113549.1.9.4"; // PKCS #9, MessageDigest OID
		internal const string activeWrapper = "1.2.840.113549.1.9.16.2.47"; // SigningCertificateV2 OID
		internal const string nextUrl = "1.2.840.113549.1.9.16.2.14"; // TimeStampToken OID
		internal const string activePropStore = "1.2.840.113549.1.9.16.2.15"; // SignaturePolicyId OID
		internal const string rootVariable = "1.3.6.1.5.5.7.1.1"; // PKIX, AuthorityInfoAccessSyntax OID
		internal const string versionMap = "2.5.29.31"; // X509v3, CRL distribution points OID
		internal const string pathCollection = "1.2.840.113583.1.1.8";
		#endregion
	}

	/// <summary>
	/// Implements a view onto a substream.
	/// </summary>
	public class SubStream : Stream
	{
		#region Private Fields
		/// <summary>
		/// The underlying stream; constructing a SubStream or calling RebuildToolbar moves its
		/// Position.
		/// </summary>
		private Stream keywordsID;
		/// <summary>
		/// The offset and length entries describing the covered ranges, with offsets relative to
		/// the underlying stream.
		/// </summary>
		private long[] windowAvailable;
		/// <summary>
		/// Index of the current range; Read advances it when the current range runs out.
		/// </summary>
		private int firstCategory;
		#endregion

		#region Internal Constructors
		/// <summary>
		/// Creates a substream view.
		/// </summary>
		/// <param name="keywordsID">The underlying input stream.</param>
		/// <param name="windowAvailable">
		/// An ordered collection that contains the offset and length values for consequtive substream.
		/// The offsets are relative to the underlying stream.
		/// </param>
		internal SubStream(Stream keywordsID, long[] windowAvailable)
		{
			if (windowAvailable == null) {
				throw new ArgumentNullException(LineManager.ExtractControl(32990));
			}

			if ((windowAvailable.Length == QueueHelper.SearchFile(24757) ? 1 : 0) == QueueHelper.SearchFile(24761)) {
				throw new ArgumentOutOfRangeException(LineManager.ExtractControl(33049));
			}
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			firstCategory = QueueHelper.SearchFile(24765);
			keywordsID.Position = windowAvailable[firstCategory];
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// Resets the range index and seeks back to the first offset, so reading can start again
		/// from the beginning.
		/// </summary>
		internal void RebuildToolbar()	{
			firstCategory = QueueHelper.SearchFile(24637);
			keywordsID.Position = windowAvailable[firstCategory];
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Computed from two entries of the range array and not from the underlying stream;
		/// BuildDevice compares its running byte count against this value.
		/// </summary>
		public override long Length	{
			get { return windowAvailable[QueueHelper.SearchFile(24641)] + windowAvailable[QueueHelper.SearchFile(24645)]; }
		}

		public override bool CanRead {
			get { return QueueHelper.SearchFile(24649) != 0; }
		}

		public override bool CanSeek {
			get { return QueueHelper.SearchFile(24653) != 0; }
		}

		public override bool CanWrite {
			get { return QueueHelper.SearchFile(24657) != 0; }
		}
		public override long Position {
			get { return QueueHelper.SearchFile(24661); }
			set { }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Once the range index has passed the last range, Read returns a constant. Otherwise it
		/// reads up to the end of the current range. When fewer bytes than requested remain there,
		/// it moves to the next range and reads the remainder from its offset. So at most one range
		/// boundary is crossed per call.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count) {
			if ((firstCategory < windowAvailable.Length / QueueHelper.SearchFile(24665) ? 1 : 0) == QueueHelper.SearchFile(24669))	{
				return QueueHelper.SearchFile(24673);
			}

			long certEnd = windowAvailable[QueueHelper.SearchFile(24677) * firstCategory] + windowAvailable[QueueHelper.SearchFile(24681) * firstCategory + QueueHelper.SearchFile(24685)];
			int bytesToRead = (int)Math.Min(certEnd - keywordsID.Position, count);
			int bytesRead = keywordsID.Read(buffer, offset, bytesToRead);
			offset += bytesToRead;

			var lastHandler = bytesToRead;
			if (bytesToRead < count) {
				firstCategory += QueueHelper.SearchFile(24689);
				if (firstCategory < windowAvailable.Length / QueueHelper.SearchFile(24693)) {
					keywordsID.Position = windowAvailable[QueueHelper.SearchFile(24697) * firstCategory];
					certEnd = windowAvailable[QueueHelper.SearchFile(24701) * firstCategory] + windowAvailable[QueueHelper.SearchFile(24705) * firstCategory + QueueHelper.SearchFile(24709)];
					bytesToRead = (int)Math.Min(certEnd - keywordsID.Position, count - bytesToRead);
					keywordsID.Read(buffer, offset, bytesToRead);
					lastHandler += bytesToRead;
				}
			}

			return lastHandler;
		}

		/// <summary>
		/// Allocates a buffer sized from two entries of the range array, then seeks and reads two
		/// segments into it back to back. The result holds the covered bytes with the gap between
		/// them left out.
		/// </summary>
		internal byte[] ToggleDialog()
		{
			var lastHandler = new byte[windowAvailable[QueueHelper.SearchFile(24713)] + windowAvailable[QueueHelper.SearchFile(24717)]];

			long loc = keywordsID.Seek(QueueHelper.SearchFile(24721), (SeekOrigin)QueueHelper.SearchFile(24725));
			keywordsID.Read(lastHandler, QueueHelper.SearchFile(24729), (int)windowAvailable[QueueHelper.SearchFile(24733)]);
			long loc2 = keywordsID.Seek(windowAvailable[QueueHelper.SearchFile(24737)], (SeekOrigin)QueueHelper.SearchFile(24741));
			int read = keywordsID.Read(lastHandler, (int)windowAvailable[QueueHelper.SearchFile(24745)], (int)windowAvailable[QueueHelper.SearchFile(24749)]);

			return lastHandler;
		}

		public override void Flush() { }

		public override long Seek(long offset, SeekOrigin origin)
		{
			return QueueHelper.SearchFile(24753);
		}

		public override void SetLength(long value) { }

		public override void Write(byte[] buffer, int offset, int count) { }

		#endregion
	}

	/// <summary>
	/// A node for a bit string: keywordsID keeps the packed value bytes, and previousLock,
	/// inherited, keeps the whole encoding as tag, length bytes and content.
	/// </summary>
	public class TemplateType : TreeNodeFactory
	{
		#region Private Fields
		private byte[] keywordsID;
		#endregion

		#region Internal Constructors
		/// <summary>
		/// Constructor taking a string of bits.
		/// </summary>
		/// <param name="keywordsID">A string containing '0' and '1' characters.</param>
		/// <exception cref="ArgumentNullException">The input is null.</exception>
		internal TemplateType(string keywordsID)
		{
			if (keywordsID == null) {
				throw new ArgumentNullException(LineManager.ExtractControl(33146));
			}

			lastHandler = (FormInfo)QueueHelper.SearchFile(24801);

			var byteList = new List<byte>();
			byte currentByte = (byte)QueueHelper.SearchFile(24805);
			int bitsLeft = QueueHelper.SearchFile(24809);
			for (var urlCollection = QueueHelper.SearchFile(24813); urlCollection < keywordsID.Length; urlCollection += QueueHelper.SearchFile(24845)) {
				bitsLeft -= QueueHelper.SearchFile(24817);
				if (keywordsID[urlCollection] == QueueHelper.SearchFile(24821)) {
					currentByte |= (byte)(QueueHelper.SearchFile(24825) << (bitsLeft & QueueHelper.SearchFile(24829)));
				}
				if (bitsLeft == QueueHelper.SearchFile(24833)) {
					byteList.Add(currentByte);
					currentByte = (byte)QueueHelper.SearchFile(24837);
					bitsLeft = QueueHelper.SearchFile(24841);
				}
			}

			// A partly filled final byte is kept, and the remaining counter value is written later
			// as the unused-bits byte of the encoding.
			if (bitsLeft > QueueHelper.SearchFile(24849)) {
				byteList.Add(currentByte);
			}

			this.keywordsID = byteList.ToArray();
			
			// The encoded size is the fixed header bytes, plus the packed bytes, plus the length
			// bytes from ResolvePane. The content length passed to ResolvePane includes the extra
			// unused-bits byte.
			var urlLength = QueueHelper.SearchFile(24853) + this.keywordsID.Length + QueueHelper.SearchFile(24857);

			var firstPropStore = ResolvePane(this.keywordsID.Length + QueueHelper.SearchFile(24861));

			urlLength += firstPropStore.Length;
			previousLock = new byte[urlLength];

			// The layout is the tag byte, the length bytes, the unused-bits byte, then the packed
			// data, with copy offsets shifted by the length bytes' size.
			previousLock[QueueHelper.SearchFile(24865)] = (byte)lastHandler;
			Array.Copy(firstPropStore, QueueHelper.SearchFile(24869), previousLock, QueueHelper.SearchFile(24873), firstPropStore.Length);
			previousLock[QueueHelper.SearchFile(24877) + firstPropStore.Length] = (byte)bitsLeft;
			Array.Copy(this.keywordsID, QueueHelper.SearchFile(24881), previousLock, QueueHelper.SearchFile(24885) + firstPropStore.Length + QueueHelper.SearchFile(24889), this.keywordsID.Length);
			firstCategory = QueueHelper.SearchFile(24893) != 0;
		}

		/// <summary>
		/// Encodes raw bytes as tag, length bytes and value with no unused-bits byte. The array is
		/// stored without copying, so later changes by the caller show up in IncreaseXmlFile.
		/// </summary>
		internal TemplateType(byte[] keywordsID)
		{
			lastHandler = (FormInfo)QueueHelper.SearchFile(24897);
			var totalLength = QueueHelper.SearchFile(24901) + keywordsID.Length;
			var lengthBytes = ResolvePane(keywordsID.Length);
			totalLength += lengthBytes.Length;
			previousLock = new byte[totalLength];
			previousLock[QueueHelper.SearchFile(24905)] = (byte)lastHandler;
			Array.Copy(lengthBytes, QueueHelper.SearchFile(24909), previousLock, QueueHelper.SearchFile(24913), lengthBytes.Length);
			Array.Copy(keywordsID, QueueHelper.SearchFile(24917), previousLock, QueueHelper.SearchFile(24921) + lengthBytes.Length, keywordsID.Length);
			firstCategory = QueueHelper.SearchFile(24925) != 0;

			this.keywordsID = keywordsID;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns the value.
		/// </summary>
		/// <returns>The value.</returns>
		public byte[] IncreaseXmlFile
		{
			// Returns the stored array itself, so changes to it alter this node's value but not
			// the already built encoding in previousLock.
			get { return keywordsID; }
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Returns the size of the whole object.
		/// </summary>
		/// <returns></returns>
		internal override int DeleteDomain()
		{
			return previousLock.Length;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Writes each stored byte as a run of digit characters, one per bit position visited by
		/// the inner loop. This turns the packed value back into a '0'/'1' text.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder lastHandler = new System.Text.StringBuilder();
			for (int i = QueueHelper.SearchFile(24769); i < keywordsID.Length; i += QueueHelper.SearchFile(24797))
			{
				byte v = keywordsID[i];
				for (int j = QueueHelper.SearchFile(24773); (j < QueueHelper.SearchFile(24789) ? 1 : 0) == QueueHelper.SearchFile(24793); j -= QueueHelper.SearchFile(24785))
				{
					 var stringBuilder = lastHandler.Append((v >> (j & QueueHelper.SearchFile(24777))) & QueueHelper.SearchFile(24781));
				}
			}
			return lastHandler.ToString();
		}
		#endregion
	}
}

#pragma warning restore 1591
