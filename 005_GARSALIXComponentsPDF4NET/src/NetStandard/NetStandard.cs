/*
 * Reads OpenType layout structures from a font stream and models PDF function objects. Each OTF
 * Read method notes the stream position where its table starts, sets IsValid from a declared
 * length when one is given, reads its fields in order, and seeks to offsets measured from that
 * start to read child tables. ActivityStack reads an offset list and one lookup per offset.
 * ToolbarManager reads records through FileScope, which keeps only tags enabled in
 * FontShapingOptions and reads the SelectionConverter that each kept record points to. In the
 * second namespace, PDFFunction wraps a COS dictionary that stores its Domain, Range and
 * coefficient values, and CreateFromCosFunction picks a subclass by FunctionType.
 * PDFExponentialFunction evaluates C0 + x^N·(C1 − C0) with clamping, and PDFFunctionCollection
 * copies list edits into a COS array.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Holds a count, an offset array and the tables read at those offsets; built by Read.
	/// </summary>
	internal class ActivityStack : OtfTable
	{
		private ushort propStoreToken;

		private ushort[] namesCollection;

		private DeploymentEventArgs[] idHandle;

		internal ActivityStack()
		{
		}

		internal ushort OpenDockingPane
		{
			get
			{
				return propStoreToken;
			}
			set
			{
				propStoreToken = value;
			}
		}

		internal ushort[] DisconnectIcon
		{
			get
			{
				return namesCollection;
			}
			set
			{
				namesCollection = value;
			}
		}

		internal DeploymentEventArgs[] CopyTextFile
		{
			get
			{
				return idHandle;
			}
			set
			{
				idHandle = value;
			}
		}

		/// <summary>
		/// Offsets in the array are relative to the stream position on entry, so the caller must
		/// place the stream at the table start. A positive parentSyncObject is the table's declared
		/// length; if it runs past the stream end, IsValid is false. The GSUB reader takes
		/// precedence when both tables are given. When both are null, CopyTextFile is an array of
		/// the right size holding only nulls.
		/// </summary>
		internal static ActivityStack Read(Stream activeManager, int parentSyncObject, OtfGsubTable currentHandler, OtfGposTable variableInstance)
		{
			long position = activeManager.Position;
			ActivityStack activityStack = new ActivityStack();
			// Zero or a negative value skips the bounds check, and IsValid keeps its default.
			if (parentSyncObject > 0)
			{
				activityStack.IsValid = position + parentSyncObject <= activeManager.Length;
			}
			activityStack.propStoreToken = QuoteComponent(activeManager, ref activityStack.isValid);
			// The array size comes from the count just read, so a zero count gives empty arrays
			// and no seeks.
			activityStack.namesCollection = new ushort[activityStack.propStoreToken];
			CheckClient(activeManager, activityStack.namesCollection, ref activityStack.isValid);
			activityStack.idHandle = new DeploymentEventArgs[activityStack.propStoreToken];
			if (currentHandler != null)
			{
				for (int i = 0; i < activityStack.propStoreToken; i++)
				{
					// Each child table starts at the table start plus its stored offset. For
					// example, start 1000 and offset 12 seek to 1012.
					activeManager.Seek(position + activityStack.namesCollection[i], SeekOrigin.Begin);
					activityStack.idHandle[i] = GsubLookupTable.Read(activeManager, 0, currentHandler);
				}
			}
			else if (variableInstance != null)
			{
				for (int j = 0; j < activityStack.propStoreToken; j++)
				{
					activeManager.Seek(position + activityStack.namesCollection[j], SeekOrigin.Begin);
					activityStack.idHandle[j] = GposLookupTable.Read(activeManager, 0, variableInstance);
				}
			}
			return activityStack;
		}
	}

	/// <summary>
	/// Field layout filled by DeleteControl: a value, a FileCollection flag set, a count, that many
	/// values, and one trailing value that is present only when a flag is set.
	/// </summary>
	internal class DeploymentEventArgs : OtfTable
	{
		protected ushort filterToken;

		protected FileCollection managerAvailable;

		protected ushort lastLog;

		protected ushort[] lockInitialized;

		protected ushort containerCount;

		internal DeploymentEventArgs()
		{
		}

		internal ushort DetachFile
		{
			get
			{
				return filterToken;
			}
			set
			{
				filterToken = value;
			}
		}

		internal FileCollection EnableStub
		{
			get
			{
				return managerAvailable;
			}
			set
			{
				managerAvailable = value;
			}
		}

		internal ushort ReplaceConfig
		{
			get
			{
				return lastLog;
			}
			set
			{
				lastLog = value;
			}
		}

		internal ushort[] ResolveDialog
		{
			get
			{
				return lockInitialized;
			}
			set
			{
				lockInitialized = value;
			}
		}

		internal ushort EditDockingPane
		{
			get
			{
				return containerCount;
			}
			set
			{
				containerCount = value;
			}
		}

		/// <summary>
		/// Reads from the stream's current position in a fixed order. The array length depends on
		/// the count read just before it.
		/// </summary>
		internal static void DeleteControl(DeploymentEventArgs activeManager, Stream parentSyncObject)
		{
			activeManager.filterToken = QuoteComponent(parentSyncObject, ref activeManager.isValid);
			activeManager.managerAvailable = (FileCollection)QuoteComponent(parentSyncObject, ref activeManager.isValid);
			activeManager.lastLog = QuoteComponent(parentSyncObject, ref activeManager.isValid);
			activeManager.lockInitialized = new ushort[activeManager.lastLog];
			CheckClient(parentSyncObject, activeManager.lockInitialized, ref activeManager.isValid);
			// EditDockingPane is read only when the parentUri flag is set. Otherwise it keeps its
			// current value.
			if ((activeManager.EnableStub & FileCollection.parentUri) == FileCollection.parentUri)
			{
				activeManager.containerCount = QuoteComponent(parentSyncObject, ref activeManager.isValid);
			}
		}
	}

	internal class ToolbarManager : OtfTable
	{
		private ushort lastUrl;

		private List<FileScope> nameDisposed;

		internal ToolbarManager()
		{
		}

		internal ushort SelectFile
		{
			get
			{
				return lastUrl;
			}
			set
			{
				lastUrl = value;
			}
		}

		internal List<FileScope> SplitTreeNode
		{
			get
			{
				return nameDisposed;
			}
			set
			{
				nameDisposed = value;
			}
		}

		/// <summary>
		/// Reads a count followed by that many fixed-size records, all at the current position. The
		/// table start is handed to FileScope.Read so that record offsets resolve against it.
		/// </summary>
		internal static ToolbarManager Read(Stream activeManager, int parentSyncObject, FontShapingOptions currentHandler)
		{
			long position = activeManager.Position;
			ToolbarManager toolbarManager = new ToolbarManager();
			if (parentSyncObject > 0)
			{
				toolbarManager.IsValid = position + parentSyncObject <= activeManager.Length;
			}
			toolbarManager.lastUrl = QuoteComponent(activeManager, ref toolbarManager.isValid);
			toolbarManager.nameDisposed = new List<FileScope>();
			// The record count is read once; records rejected by FileScope.Read are dropped,
			// so SplitTreeNode can hold fewer entries than SelectFile.
			for (int i = 0; i < toolbarManager.lastUrl; i++)
			{
				FileScope fileScope = FileScope.Read(activeManager, 0, position, currentHandler);
				if (fileScope != null)
				{
					toolbarManager.nameDisposed.Add(fileScope);
				}
			}
			return toolbarManager;
		}
	}

	internal class FileScope : OtfTable
	{
		private StoreConverter idList;

		private ushort windowMap;

		private SelectionConverter rootReason;

		internal FileScope()
		{
		}

		internal StoreConverter BuildAddin
		{
			get
			{
				return idList;
			}
			set
			{
				idList = value;
			}
		}

		internal ushort ConnectAssistant
		{
			get
			{
				return windowMap;
			}
			set
			{
				windowMap = value;
			}
		}

		internal SelectionConverter UpdateServer
		{
			get
			{
				return rootReason;
			}
			set
			{
				rootReason = value;
			}
		}

		/// <summary>
		/// Returns null for a record whose tag is not one of the eight tags, or whose matching
		/// FontShapingOptions flag is off. Even then the tag and offset have been read, so the
		/// stream still moves past the record.
		/// </summary>
		internal static FileScope Read(Stream activeManager, int parentSyncObject, long currentHandler, FontShapingOptions variableInstance)
		{
			long position = activeManager.Position;
			FileScope fileScope = new FileScope();
			if (parentSyncObject > 0)
			{
				fileScope.IsValid = position + parentSyncObject <= activeManager.Length;
			}
			fileScope.idList = (StoreConverter)SaveFunction(activeManager, ref fileScope.isValid);
			fileScope.windowMap = QuoteComponent(activeManager, ref fileScope.isValid);
			// Each tag is paired with exactly one option flag. A tag outside these eight is always
			// rejected.
			if ((fileScope.idList == StoreConverter.valuesList && variableInstance.ResolveContext) || (fileScope.idList == StoreConverter.generatorList && variableInstance.ChangeMemory) || (fileScope.idList == StoreConverter.lockLength && variableInstance.UnregisterDisk) || (fileScope.idList == StoreConverter.syncObjectID && variableInstance.CleanProject) || (fileScope.idList == StoreConverter.uriInstance && variableInstance.FindTreeNode) || (fileScope.idList == StoreConverter.rootUri && variableInstance.IncreaseDirectory) || (fileScope.idList == StoreConverter.nodePosition && variableInstance.InsertQueue) || fileScope.idList == StoreConverter.sessionEnabled && variableInstance.SaveEditor)
			{
				// The position is saved and restored around the seek so the caller's loop reads
				// the next record right after this one. Without the restore, the next record would
				// be read from inside the child table.
				long position2 = activeManager.Position;
				// The child table lies at the parent table start plus the record's offset, not at
				// this record's position.
				long num = activeManager.Seek(currentHandler + fileScope.windowMap, SeekOrigin.Begin);
				fileScope.rootReason = SelectionConverter.Read(activeManager, 0);
				activeManager.Position = position2;
			}
			else
			{
				fileScope = null;
			}
			return fileScope;
		}

		/// <summary>
		/// Gives the StoreConverter enum value's name through ToString, or its number when the
		/// value is not a named member.
		/// </summary>
		public virtual string LookupName()
		{
			return idList.ToString();
		}
	}

	internal class SelectionConverter : OtfTable
	{
		private ushort lastVariable;

		private ushort uriDisposed;

		private ushort[] rootQuery;

		internal SelectionConverter()
		{
		}

		internal ushort ExtractCommand
		{
			get
			{
				return lastVariable;
			}
			set
			{
				lastVariable = value;
			}
		}

		internal ushort ViewServer
		{
			get
			{
				return uriDisposed;
			}
			set
			{
				uriDisposed = value;
			}
		}

		internal ushort[] HideBuilder
		{
			get
			{
				return rootQuery;
			}
			set
			{
				rootQuery = value;
			}
		}

		/// <summary>
		/// Reads two values. The second is the length of the array that follows, so a zero gives an
		/// empty HideBuilder.
		/// </summary>
		internal static SelectionConverter Read(Stream activeManager, int parentSyncObject)
		{
			long position = activeManager.Position;
			SelectionConverter selectionConverter = new SelectionConverter();
			if (parentSyncObject > 0)
			{
				selectionConverter.IsValid = position + parentSyncObject <= activeManager.Length;
			}
			selectionConverter.lastVariable = QuoteComponent(activeManager, ref selectionConverter.isValid);
			selectionConverter.uriDisposed = QuoteComponent(activeManager, ref selectionConverter.isValid);
			selectionConverter.rootQuery = new ushort[selectionConverter.uriDisposed];
			CheckClient(activeManager, selectionConverter.rootQuery, ref selectionConverter.isValid);
			return selectionConverter;
		}
	}
}
namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
	/// <summary>
	/// C0, C1 and Exponent live in the wrapped dictionary under /C0, /C1 and /N. Reading a property
	/// converts the stored entry each time, and setting one replaces the entry.
	/// </summary>
	public class PDFExponentialFunction : PDFFunction
	{
		public double[] C0
		{
			get
			{
				double[] array = null;
				PDFCosArray pDFCosArray = base.ClearEditor[PDFNames.C0] as PDFCosArray;
				if (pDFCosArray != null)
				{
					array = pDFCosArray.AllocateBuilder();
				}
				return array;
			}
			set
			{
				if (value != null)
				{
					base.ClearEditor[PDFNames.C0] = new PDFCosArray(value);
				}
				else
				{
					// Assigning null to C0 stores a null under /C0, and C0 then reads back as
					// null.
					base.ClearEditor[PDFNames.C0] = null;
				}
			}
		}

		public double[] C1
		{
			get
			{
				double[] array = null;
				PDFCosArray pDFCosArray = base.ClearEditor[PDFNames.C1] as PDFCosArray;
				if (pDFCosArray != null)
				{
					array = pDFCosArray.AllocateBuilder();
				}
				return array;
			}
			set
			{
				if (value != null)
				{
					base.ClearEditor[PDFNames.C1] = new PDFCosArray(value);
				}
				else
				{
					base.ClearEditor[PDFNames.C1] = null;
				}
			}
		}

		public double Exponent
		{
			get
			{
				// When /N is absent the exponent reads as 0, so x^0 makes every output equal C0.
				return base.ClearEditor.ProcessStub("/N", 0.0);
			}
			set
			{
				base.ClearEditor[PDFNames.N] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Uses the base count taken from Range when Range is present. Otherwise it uses C0's
		/// length, then C1's, then 1. For example, no Range and C1 = [0.5, 0.5, 0.5] give 3
		/// outputs.
		/// </summary>
		internal override int OpenIcon
		{
			get
			{
				int openIcon = base.OpenIcon;
				if (openIcon == 0)
				{
					double[] c = C0;
					openIcon = ((c != null) ? c.Length : ((C1 == null) ? 1 : C1.Length));
				}
				return openIcon;
			}
		}

		internal PDFExponentialFunction(PDFCosDictionary activeManager)
			: base(activeManager)
		{
		}

		public PDFExponentialFunction()
		{
			base.ClearEditor[PDFNames.FunctionType] = new PDFCosNumber(2.0);
		}

		/// <summary>
		/// Sets Domain to [0,1], four output ranges of [0,1], exponent 1 and C0 to four zeros, and
		/// leaves C1 unset so Calculate uses ones. With these values each of the four outputs
		/// equals the clamped input: input 0.25 gives [0.25, 0.25, 0.25, 0.25].
		/// </summary>
		internal PDFExponentialFunction(bool activeManager)
			: this()
		{
			base.Domain = new double[2] { 0.0, 1.0 };
			base.Range = new double[8] { 0.0, 1.0, 0.0, 1.0, 0.0, 1.0, 0.0, 1.0 };
			Exponent = 1.0;
			C0 = new double[4];
			base.ClearEditor[PDFNames.FunctionType] = new PDFCosNumber(2.0);
		}

		/// <summary>
		/// The exponent is an int here and is stored as a number under /N. Null c0 or c1 store null
		/// entries, which Calculate then replaces with its defaults.
		/// </summary>
		public PDFExponentialFunction(double[] c0, double[] c1, int exponent)
		{
			C0 = c0;
			C1 = c1;
			Exponent = exponent;
			base.ClearEditor[PDFNames.FunctionType] = new PDFCosNumber(2.0);
		}

		/// <summary>
		/// Only input[0] is used. It is clamped to Domain's first pair, raised to the exponent,
		/// used to interpolate each output between C0 and C1, and the result is clamped to that
		/// output's Range pair. Example: C0 = [0], C1 = [1], N = 2, input 0.5 gives 0.25, and input
		/// 1.5 is clamped to 1 and gives 1.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override double[] Calculate(double[] input)
		{
			int openIcon = OpenIcon;
			double[] array = C0;
			// A missing C0 is replaced by zeros and a missing C1 by ones of the output count, so
			// every output reads from a full array.
			if (array == null)
			{
				array = new double[openIcon];
			}
			double[] array2 = C1;
			if (array2 == null)
			{
				array2 = new double[openIcon];
				for (int k = 0; k < array2.Length; k++)
				{
					array2[k] = 1.0;
				}
			}
			// Without Range, each output is clamped to [0,1]. The array holds a min/max pair per
			// output at indexes 2j and 2j+1.
			double[] array3 = base.Range;
			if (array3 == null)
			{
				array3 = new double[2 * openIcon];
				for (int i = 0; i < array3.Length; i += 2)
				{
					array3[i] = 0.0;
					array3[i + 1] = 1.0;
				}
			}
			double[] domain = base.Domain;
			double exponent = Exponent;
			double num = Math.Pow((input[0] > domain[1]) ? domain[1] : ((input[0] < domain[0]) ? domain[0] : input[0]), exponent);
			double[] array4 = new double[openIcon];
			for (int j = 0; j < openIcon; j++)
			{
				array4[j] = array[j] + num * (array2[j] - array[j]);
				array4[j] = ((array4[j] > array3[2 * j + 1]) ? array3[2 * j + 1] : ((array4[j] < array3[2 * j]) ? array3[2 * j] : array4[j]));
			}
			return array4;
		}
	}

	/// <summary>
	/// Every property reads or writes the wrapped dictionary, and CosObject, CosFunction and
	/// ClearEditor all return that same dictionary. Subclasses replace Calculate, and the base
	/// version returns null.
	/// </summary>
	public abstract class PDFFunction
	{
		private PDFCosDictionary activeManager;

		internal PDFCosDictionary CosObject { get { return ClearEditor; } }
		internal PDFCosDictionary CosFunction { get { return ClearEditor; } }
		internal PDFCosDictionary ClearEditor
		{
			get
			{
				return activeManager;
			}
			set
			{
				activeManager = value;
			}
		}

		/// <summary>
		/// The input count is half the Domain length, so [0,1,0,1] means two inputs. A missing
		/// Domain gives 0.
		/// </summary>
		internal int UncheckForm
		{
			get
			{
				if (Domain == null)
				{
					return 0;
				}
				return Domain.Length / 2;
			}
		}

		/// <summary>
		/// The output count is half the Range length, or 0 without a Range. PDFExponentialFunction
		/// falls back to its coefficient arrays when this is 0.
		/// </summary>
		internal virtual int OpenIcon
		{
			get
			{
				if (Range == null)
				{
					return 0;
				}
				return Range.Length / 2;
			}
		}

		public double[] Domain
		{
			get
			{
				double[] array = null;
				PDFCosArray pDFCosArray = ClearEditor[PDFNames.Domain] as PDFCosArray;
				if (pDFCosArray != null)
				{
					array = pDFCosArray.AllocateBuilder();
				}
				return array;
			}
			// Domain can't be removed. A null value throws, while a null Range removes that entry.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Domain");
				}
				ClearEditor[PDFNames.Domain] = new PDFCosArray(value);
			}
		}

		public double[] Range
		{
			get
			{
				double[] array = null;
				PDFCosArray pDFCosArray = ClearEditor[PDFNames.Range] as PDFCosArray;
				if (pDFCosArray != null)
				{
					array = pDFCosArray.AllocateBuilder();
				}
				return array;
			}
			set
			{
				if (value != null)
				{
					ClearEditor[PDFNames.Range] = new PDFCosArray(value);
				}
				else
				{
					ClearEditor[PDFNames.Range] = null;
				}
			}
		}

		internal PDFFunction(PDFCosDictionary activeManager)
		{
			this.activeManager = activeManager;
		}

		/// <summary>
		/// The public constructor starts from an empty dictionary. Subclasses then write their
		/// FunctionType into it.
		/// </summary>
		public PDFFunction()
		{
			activeManager = new PDFCosDictionaryContainer();
		}

		/// <summary>
		/// Picks the subclass from /FunctionType, and the wrapper shares the given dictionary
		/// rather than copying it. A missing key reads as -1, which like 1 or any other unlisted
		/// value returns null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static PDFFunction CreateFromCosFunction(PDFCosDictionary cosFunction)
		{
			PDFFunction result = null;
			switch (cosFunction.RegisterWindow("/FunctionType", -1))
			{
			case 0:
				result = new PDFSampleFunction(cosFunction);
				break;
			case 2:
				result = new PDFExponentialFunction(cosFunction);
				break;
			case 3:
				result = new PDFStitchingFunction(cosFunction);
				break;
			case 4:
				result = new PDFPostScriptFunction(cosFunction);
				break;
			}
			return result;
		}

		internal virtual void ResolveDisk(PDFColorSpace colorSpace)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual double[] Calculate(double[] input)
		{
			return null;
		}
	}

	/// <summary>
	/// Keeps each PDFFunction in step with the dictionary it wraps inside a COS array, so edits to
	/// the collection change the PDF array too.
	/// </summary>
	public class PDFFunctionCollection : Collection<PDFFunction>
	{
		private PDFCosArray activeManager;

		internal PDFFunctionCollection(PDFCosArray activeManager)
		{
			this.activeManager = activeManager;
			for (int i = 0; i < activeManager.Length; i++)
			{
				// An element that is not a container directly is resolved through ReduceIcon and
				// converted with ClearConnection. Elements that resolve to neither are skipped.
				PDFCosDictionaryContainer pDFCosDictionaryContainer = activeManager[i] as PDFCosDictionaryContainer;
				if (pDFCosDictionaryContainer == null)
				{
					PDFCosDictionary pDFCosDictionary = activeManager.ReduceIcon(i) as PDFCosDictionary;
					if (pDFCosDictionary != null)
					{
						pDFCosDictionaryContainer = pDFCosDictionary.ClearConnection();
					}
				}
				if (pDFCosDictionaryContainer != null)
				{
					PDFFunction item = PDFFunction.CreateFromCosFunction(pDFCosDictionaryContainer);
					// Calls base.InsertItem, not the override, because the element is already in
					// the COS array. The override would compare against the resolved dictionary,
					// which can differ from the stored element, and could add it a second time.
					base.InsertItem(base.Count, item);
				}
			}
		}

		/// <summary>
		/// The function's dictionary is added to the COS array at the same index only when it is
		/// not already present there, so adding one that is already listed does not duplicate its
		/// COS entry.
		/// </summary>
		protected override void InsertItem(int index, PDFFunction newItem)
		{
			base.InsertItem(index, newItem);
			if (activeManager.IndexOf(newItem.ClearEditor) == -1)
			{
				activeManager.Insert(index, newItem.ClearEditor);
			}
		}

		protected override void SetItem(int index, PDFFunction newItem)
		{
			base.SetItem(index, newItem);
			activeManager[index] = newItem.ClearEditor;
		}

		protected override void RemoveItem(int index)
		{
			// The item is captured before removal because its dictionary is then removed from the
			// COS array by value, not by index.
			PDFFunction removedItem = base[index];
			base.RemoveItem(index);
			activeManager.Remove(removedItem.ClearEditor);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			activeManager.Clear();
		}
	}
}
