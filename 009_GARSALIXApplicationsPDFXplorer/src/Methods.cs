/*
 * Defines two BitmapInvoker subclasses whose state lives in a PdfArray, and three MethodSerializer
 * subclasses whose values are checked against the BitmapInvoker they are built for.
 * ToolboxResolver keeps its settings in a ViewEditor at array index 1 and hands conversion calls
 * on to a second BitmapInvoker. Its BatchBuildToolbar produces an ActivityList holding one double
 * per component. ActivityOptions keeps a BitmapInvoker at index 1, an entry count minus one at
 * index 2 and a byte table at index 3, and its BatchBuildToolbar produces a PackageCollection
 * holding one index. IncreaseForm must run before ActivityOptions.SortEmulator or
 * PublishReference, because those read the tables it builds.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
	{
	/// <summary>
	/// Holds one double per component of its ToolboxResolver. The array stays null until
	/// UncheckTextFile is assigned, so Equals, GetHashCode, OpenOutline and ResolvePane need it set
	/// first.
	/// </summary>
	public class ActivityList : MethodSerializer
		{
		private double[] linePosition;

		public ActivityList(ToolboxResolver keywordsID)
			: base(keywordsID)
			{
			// The base constructor has already received the argument by the time this check runs.
			if (keywordsID == null)
				throw new ArgumentNullException(@"editor",
					@"A valid text Editor is required, null reference found.");
			}

		public double[] UncheckTextFile
			{
			get
				{
				return linePosition;
				}

			set
				{
				if (value == null)
					throw new ArgumentNullException(@"value",
						@"A valid bucket range array is required, null reference found.");
				ToolboxResolver prev = (NavigateAssembly as ToolboxResolver);
				// The length must match the owner's AttachProcess. For example, when dim is 3, a
				// three-element array is accepted and a four-element one throws.
				if (value.Length != prev.AttachProcess)
					throw new ArgumentOutOfRangeException(@"value",
						@"The proposed bucket range is of the wrong size.");
				linePosition = value;
				}
			}

		/// <summary>
		/// Compares the owner first, then length, then each element with !=, so an element holding
		/// NaN never matches.
		/// </summary>
		public override bool Equals(object obj)
			{
			ActivityList that = obj as ActivityList;
			if (that == null)
				return(false);
			if (!NavigateAssembly.Equals(that.NavigateAssembly))
				return(false);
			if (linePosition.Length != that.UncheckTextFile.Length)
				return(false);
			bool equal = true;
			for (int i = 0; i < linePosition.Length; i += 1)
					if (linePosition[i] != that.UncheckTextFile[i])
						{
						equal = false;
						break;
						}
			return(equal);
			}
		
		/// <summary>
		/// Weights element i by 10 to the power i, e.g. {0.5, 0.25, 1} gives 0.5 + 2.5 + 100 = 103.
		/// Radix is an int, so from the eleventh element on the weight wraps in the default
		/// unchecked context.
		/// </summary>
		public override int GetHashCode()
			{
			int radix = 1;
			double ret = 0;
			for (int i = 0; i < linePosition.Length; i += 1)
				{
				ret += linePosition[i] * radix;
				radix *= 10;
				}
			return ret.GetHashCode();
			}

		/// <summary>
		/// Copies every value into keywordsID starting at windowAvailable and returns how many were
		/// written. The caller must leave that much room.
		/// </summary>
		internal override int OpenOutline(double[] keywordsID, int windowAvailable)
			{
			int n = linePosition.Length;
			Array.Copy(linePosition, 0, keywordsID, windowAvailable, n);
			return(n);
			}

		/// <summary>
		/// The clone gets its own array, so changing its values does not touch this instance.
		/// Assigning UncheckTextFile reruns the length check against the owner.
		/// </summary>
		public override MethodSerializer ResolvePane()
			{
			ActivityList ret = new ActivityList(NavigateAssembly as ToolboxResolver);
			ret.UncheckTextFile = new double[linePosition.Length];
			Array.Copy(this.linePosition,
				ret.UncheckTextFile, linePosition.Length);
			return(ret);
			}
		}

	public class ToolboxResolver : BitmapInvoker
		{
		/// <summary>
		/// The invoker that SortEmulator, PublishReference and DisableOutline forward to.
		/// </summary>
		private BitmapInvoker managerCache;

		internal ToolboxResolver(PdfArray keywordsID)
			: base(keywordsID)
			{
			// Element 1 of the given array must be a ViewEditor; otherwise parent is null and the
			// indexer below throws.
			ViewEditor parent = AllocateTemplate[1] as ViewEditor;
			PdfObject bucketEntry = parent[AspectSettings.managerSet];

			// Prefers the invoker stored under managerSet. If it is missing or DeleteEditor
			// returns null, one is chosen from dim: 1 gives GrayColorSpace, 3 gives PaneContext, 4
			// gives BookmarkFactory. Any other dim leaves managerCache null, and the forwarding
			// members then throw.
			if (bucketEntry != null)
				this.managerCache = BitmapInvoker.DeleteEditor(bucketEntry);
			if (this.managerCache == null)
				{
				switch (parent.ToggleMemory("dim", 0))
					{
				case 1:
					this.managerCache = new GrayColorSpace();
					break;
				case 3:
					this.managerCache = new PaneContext();
					break;
				case 4:
					this.managerCache = new BookmarkFactory();
					break;
					}
				}
			this.urlLength = StoreStream.PdfIccCodec;
			this.lastHandler = @"Profile";
			this.previousLock = @"Profile based";
			}

		/// <summary>
		/// Builds the array as [GroupEditor "Profile", ViewEditor], so index 1 holds the ViewEditor
		/// that every property reads. The two CheckDeployment calls must come before the setters
		/// below.
		/// </summary>
		public ToolboxResolver()
			: base(new PdfArray())
			{
			this.AllocateTemplate.CheckDeployment(new GroupEditor(@"Profile"));
			ViewEditor policy = new ViewEditor();
			this.AllocateTemplate.CheckDeployment(policy);
			// The ToggleMenu setter writes the managerSet entry into the ViewEditor, so it depends
			// on index 1 already existing.
			this.ToggleMenu = new PaneContext();
			// Three pairs with PaneContext, the same pairing the other constructor picks for dim
			// 3.
			this.AttachProcess = 3;
			this.urlLength = StoreStream.PdfIccCodec;
			this.lastHandler = @"Profile";
			this.previousLock = @"Profile based";
			}

		internal PdfArray AllocateTemplate
			{
			get
				{
				return(this.DisconnectBitmap as PdfArray);
				}
			}

		public byte[] ReplaceFunction
			{
			get
				{
				ViewEditor policy = AllocateTemplate[1] as ViewEditor;
				return(policy.GenerateDatabase);
				}

			set
				{
				ViewEditor policy = AllocateTemplate[1] as ViewEditor;
				policy.GenerateDatabase = value;
				}
			}

		/// <summary>
		/// Setting null removes the managerSet entry. Setting an invoker stores its
		/// DisconnectBitmap object there, keeping the ViewEditor in step with managerCache.
		/// </summary>
		public BitmapInvoker ToggleMenu
			{
			get
				{
				return(this.managerCache);
				}
			set
				{
				ViewEditor policy = AllocateTemplate[1] as ViewEditor;
				if (value == null)
					policy[AspectSettings.managerSet] = null;
				this.managerCache = value;
				if (this.managerCache != null)
					policy[AspectSettings.managerSet] = this.managerCache.DisconnectBitmap;
				}
			}

		/// <summary>
		/// Reads the dim entry, defaulting to 0 when it is absent. The setter accepts only 1, 3 or
		/// 4.
		/// </summary>
		public int AttachProcess
			{
			get
				{
				ViewEditor policy = AllocateTemplate[1] as ViewEditor;
				return(policy.ToggleMemory("dim", 0));
				}

			set
				{
				if (value != 1 && value != 3 && value != 4)
					throw new ArgumentOutOfRangeException(@"value", @"Argument may specify 10 or 40. It is set to ");
				ViewEditor policy = AllocateTemplate[1] as ViewEditor;
				policy[AspectSettings.containerDisposed] = new PdfNumber(value);
				}
			}

		/// <summary>
		/// Converts the pathInstance array to doubles. A missing or non-array entry yields null,
		/// and assigning null removes the entry.
		/// </summary>
		public double[] JoinEmulator
			{
			get
				{
				double[] ret = null;
				ViewEditor policy = AllocateTemplate[1] as ViewEditor;
				if (policy[AspectSettings.pathInstance] is PdfArray rangeEntry)
					ret = rangeEntry.IncreaseDomain();
				return ret;
				}
			set
				{
				ViewEditor policy = AllocateTemplate[1] as ViewEditor;
				if (value != null)
					policy[AspectSettings.pathInstance] = new PdfArray(value);
				else
					policy[AspectSettings.pathInstance] = null;
				}
			}

		/// <summary>
		/// The component count, which is also how many values BatchBuildToolbar takes.
		/// </summary>
		public override int FormatTextFile
			{
			get
				{
				return(this.AttachProcess);
				}
			}

		internal override StoreStream DisableOutline
			{
			get
				{
				return(this.managerCache.DisableOutline);
				}
			}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SortEmulator(double[] keywordsID, int windowAvailable,
			byte[] firstCategory, int lastHandler, int previousLock)
			{
			// Calls the four-argument overload, so previousLock is not passed on.
			this.managerCache.SortEmulator(keywordsID, windowAvailable, firstCategory, lastHandler);
			}

		internal override void PublishReference(
			double[] keywordsID, int windowAvailable,
			double[] firstCategory, int lastHandler)
			{
			this.managerCache.PublishReference(keywordsID, windowAvailable,
				firstCategory, lastHandler);
			}

		/// <summary>
		/// Takes the first AttachProcess values. For example, with AttachProcess 3, {0.1, 0.2, 0.3,
		/// 0.9} gives {0.1, 0.2, 0.3}; an input shorter than the count throws.
		/// </summary>
		internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
			{
			ActivityList ret = new ActivityList(this);
			ret.UncheckTextFile = new double[this.AttachProcess];
			Array.Copy(keywordsID, ret.UncheckTextFile, ret.UncheckTextFile.Length);
			return(ret);
			}
		}

	/// <summary>
	/// Holds a single integer entry index, checked against its ActivityOptions owner.
	/// </summary>
	public class PackageCollection : MethodSerializer
		{
		private int activeWrapper = 0;

		public PackageCollection(ActivityOptions keywordsID)
			: base(keywordsID)
			{
			if (keywordsID == null)
				throw new ArgumentNullException(@"editor",
					@"A valid text Editor is required, null reference found.");
			}

		public int SearchLine
			{
			get
				{
				return this.activeWrapper;
				}

			set
				{
				// The valid range is 0 to RegisterConfig - 1, e.g. 0 to 255 when RegisterConfig is
				// 256.
				ActivityOptions prev = (NavigateAssembly as ActivityOptions);
				if (value < 0
					|| value >= prev.RegisterConfig)
					throw new ArgumentOutOfRangeException(@"value",
						@"Bucket index is out of range: ");
				this.activeWrapper = value;
				}
			}

		public override bool Equals(object obj)
			{
			PackageCollection that = obj as PackageCollection;
			if (that == null)
				return(false);
			if (!that.NavigateAssembly.Equals(NavigateAssembly))
				return(false);
			return(that.SearchLine == this.activeWrapper);
			}

		public override int GetHashCode()
			{
			return(this.activeWrapper.GetHashCode());
			}

		/// <summary>
		/// The setter rechecks the index against the owner's current RegisterConfig.
		/// </summary>
		public override MethodSerializer ResolvePane()
			{
			PackageCollection ret = new PackageCollection(NavigateAssembly as ActivityOptions);
			ret.SearchLine = this.SearchLine;
			return(ret);
			}

		internal override int OpenOutline(double[] keywordsID, int windowAvailable)
			{
			// The index is written as a single double, hence the count of 1.
			keywordsID[windowAvailable] = (double) activeWrapper;
			return(1);
			}
		}

	public class ActivityOptions : BitmapInvoker
		{
		/// <summary>
		/// versionMap is the base invoker for entries, pathCollection holds three bytes per entry,
		/// and reasonList holds doubles per entry; IncreaseForm fills the last two.
		/// </summary>
		private BitmapInvoker versionMap;
		private byte[] pathCollection;
		private double[] reasonList;

		internal ActivityOptions(PdfArray keywordsID)
			: base(keywordsID)
			{
			// If element 1 resolves to a ToolboxResolver, it is replaced according to that
			// resolver's ToggleMenu ExitDevice: Vector gives GrayColorSpace, Jpx gives
			// PaneContext, Dct gives BookmarkFactory. Other values keep the ToolboxResolver.
			PdfObject bucketEntry = this.NavigateTextFile.QuoteAssembly(1);
			this.versionMap = BitmapInvoker.DeleteEditor(bucketEntry);
			if (this.versionMap is ToolboxResolver somewhere)
				{
				switch (somewhere.ToggleMenu.ExitDevice)
					{
				case StoreStream.PdfVectorCodec:
					this.versionMap = new GrayColorSpace();
					break;
				case StoreStream.PdfJpxCodec:
					this.versionMap = new PaneContext();
					break;
				case StoreStream.PdfDctCodec:
					this.versionMap = new BookmarkFactory();
					break;
					}
				}
			this.urlLength = StoreStream.PdfIndexedCodec;
			}

		/// <summary>
		/// Builds [wrapperCount, PaneContext object, 10, ViewEditor holding 1 MiB of zeros], so
		/// RegisterConfig reads 10 + 1 = 11.
		/// </summary>
		public ActivityOptions()
			: base(new PdfArray())
			{
			this.NavigateTextFile.CheckDeployment(AspectSettings.wrapperCount);
			this.versionMap = new PaneContext();
			this.NavigateTextFile.CheckDeployment(this.versionMap.DisconnectBitmap);
			this.NavigateTextFile.CheckDeployment(new PdfNumber(10));
			ViewEditor a = new ViewEditor();
			a.GenerateDatabase = new byte[1024 * 1024];
			this.NavigateTextFile.CheckDeployment(a);
			this.urlLength = StoreStream.PdfIndexedCodec;
			}

		internal PdfArray NavigateTextFile
			{
			get
				{
				return(this.DisconnectBitmap as PdfArray);
				}
			}

		public BitmapInvoker AllocateView
			{
			get
				{
				return(this.versionMap);
				}

			set
				{
				if (value == null)
					throw new ArgumentNullException(@"value",
						"Valid sample bucket is required, null reference found.");
				this.versionMap = value;
				// Keeps array element 1 pointing at the same object as versionMap.
				this.NavigateTextFile[1] = this.versionMap.DisconnectBitmap;
				}
			}

		/// <summary>
		/// Stored as count minus one. Setting 256 writes 255, and reading then returns 255 + 1.
		/// </summary>
		public int RegisterConfig
			{
			get
				{
				return(NavigateTextFile.SplitActivator(2) + 1);
				}

			set
				{
				if (value > 1000000000)
					throw new ArgumentOutOfRangeException(@"value",
						"BucketCount cannot exceed 1,000,000,000.");
				this.NavigateTextFile[2] = new PdfNumber(value - 1);
			}
		}

		/// <summary>
		/// Reads the table from a ViewEditor first and falls back to a SolutionService. A missing
		/// or short result is widened to RegisterConfig times the base component count.
		/// </summary>
		public byte[] ExitTemplate
			{
			get
				{
				byte[] ret = null;
				// Firstly, read the ordinary source of the sample
				// buckets, i.e. read it from a ViewEditor.
				ViewEditor bucketData = this.NavigateTextFile[3] as ViewEditor;
				if (bucketData != null)
					ret = (bucketData.Enable as BitmapEventArgs).DisconnectBitmap();
				else
					{
					// Then, read the byte data for the sample buckets
					// from a SolutionService.
					SolutionService memoryData =
						(this.NavigateTextFile.QuoteAssembly(3) as SolutionService);
					if (memoryData != null)
						ret = memoryData.AttachDirectory;
					}
				// For example, 11 entries with 3 components need 33 bytes. A 20-byte table is
				// copied into a new 33-byte buffer, and the new array's remaining bytes are
				// already zero.
				int d = this.RegisterConfig * this.versionMap.FormatTextFile;
				if (ret == null || ret.Length < d)
					{
					byte[] buf2 = new byte[d];
					if (ret == null)
						{
						// Black
						for (int i = 0 ; i < buf2.Length ; i += 4)
							buf2[i] = 0;
						}
					else
						{
						Buffer.BlockCopy(ret, 0, buf2, 0, ret.Length);
						// Black
						for (int i = ret.Length ; i < buf2.Length
							; i += 4)
							buf2[i] = 0;
						}
					ret = buf2;
					}
				return(ret);
				}

			// On a ViewEditor, the outputInitialized entry is removed before the bytes are
			// replaced. If element 3 is neither a ViewEditor nor a SolutionService, the value is
			// dropped without error.
			set
				{
				if (value == null)
					throw new ArgumentNullException(@"value",
						@"A valid byte array is required, null reference found.");
				ViewEditor bucketData = this.NavigateTextFile[3] as ViewEditor;
				if (bucketData != null)
					{
					bucketData[AspectSettings.outputInitialized] = null;
					bucketData.GenerateDatabase = value;
					}
				else
					{
					SolutionService memoryData = this.NavigateTextFile[3] as SolutionService;
					if (memoryData != null)
						memoryData.AttachDirectory = value;
					}
				}
			}

		/// <summary>
		/// Stays null until IncreaseForm runs.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] EditMenu
			{
			get
				{
				return(this.pathCollection);
				}
			}

		internal double[] NavigateStub
			{
			get
				{
				return(this.reasonList);
				}
			}

		/// <summary>
		/// Each entry is addressed by one value, its index.
		/// </summary>
		public override int FormatTextFile
			{
			get
				{
				return(1);
				}
			}

		internal override StoreStream DisableOutline
			{
			get
				{
				return(this.versionMap.DisableOutline);
				}
			}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void IncreaseForm()
			{
			if (this.pathCollection == null)
				{
				// Jpx and Png use the table directly as three bytes per entry. Vector and Image
				// repeat each byte three times, e.g. 0x80 becomes 0x80, 0x80, 0x80. Other devices
				// scale each entry's c bytes to 0..1 and let the base invoker write three bytes at
				// j * 3.
				switch (this.versionMap.ExitDevice)
					{
				case StoreStream.PdfJpxCodec:
				case StoreStream.Png:
					this.pathCollection = this.ExitTemplate;
						break;
					case StoreStream.PdfVectorCodec:
				case StoreStream.PdfImageCodec:
						byte[] buf = this.ExitTemplate;
						this.pathCollection = new byte[3 * buf.Length];
						for (int j = 0; j < buf.Length; j += 1)
							{
							this.pathCollection[3 * j] = buf[j];
							this.pathCollection[3 * j + 1] = buf[j];
							this.pathCollection[3 * j + 2] = buf[j];
							}
						break;
					default:
						int n = this.RegisterConfig;
						this.pathCollection = new byte[3 * n];
						byte[] map = this.ExitTemplate;
						int c = this.versionMap.FormatTextFile;
						double[] variable = new double[c];
						for (int j = 0; j < n; j += 1)
							{
							for (int i = 0; i < c; i += 1)
								variable[i] = map[j * c + i] / 255.0;
							this.versionMap.SortEmulator(variable, 0, this.pathCollection, j * 3);
							}
						break;
					}
				}
			if (this.reasonList == null)
				{
				// Jpx, Png, Vector and Image divide each table byte by 255. The remaining cases
				// convert each entry through the base invoker's PublishReference.
				switch (this.versionMap.ExitDevice)
					{
				case StoreStream.PdfJpxCodec:
				case StoreStream.Png:
						this.pathCollection = this.ExitTemplate;
						this.reasonList = new double[this.pathCollection.Length];
						for (int i = 0; i < this.pathCollection.Length; i += 1)
							this.reasonList[i] = this.pathCollection[i] / 255.0;
						break;
					case StoreStream.PdfVectorCodec:
					case StoreStream.PdfImageCodec:
						byte[] buf = this.ExitTemplate;
						this.reasonList = new double[buf.Length];
						for (int i = 0; i < buf.Length; i += 1)
							this.reasonList[i] = buf[i] / 255.0;
						break;
					// Each entry is expanded to the width of the DeviceNColorSpace's inner space, not the
					// palette width. The stride into the table follows that inner width.
					case StoreStream.PdfDeviceNCodec:
						int n = this.RegisterConfig;
						byte[] map = this.ExitTemplate;
						DeviceNColorSpace hb = (
							this.versionMap as DeviceNColorSpace);
						int pigIHFormatTextFile =
							hb.ToggleMenu.FormatTextFile;
						int c = this.versionMap.FormatTextFile;
						double[] variable = new double[c];
						this.reasonList = new double[pigIHFormatTextFile * n];
						for (int j = 0; j < n; j += 1)
							{
							for (int i = 0 ; i < c ; i += 1)
								variable[i] = map[j * c + i] / 255.0;
							this.versionMap.PublishReference(
								variable, 0,
								this.reasonList, j * pigIHFormatTextFile);
							}
						break;
					default:
						{
						// The output stride is the IconSettings inner width when the base invoker
						// is one, otherwise its own component count. For example, 11 entries with
						// a width of 3 give 33 doubles.
						int count = this.RegisterConfig;
						byte[] data = this.ExitTemplate;
						int components = this.versionMap.FormatTextFile;
						double[] values = new double[components];
						int width = components;
						IconSettings alternated = this.versionMap as IconSettings;
						if (alternated != null)
							width = alternated.ToggleMenu.FormatTextFile;
						this.reasonList = new double[width * count];
						for (int j = 0; j < count; j += 1)
							{
							for (int i = 0 ; i < components ; i += 1)
								values[i] = data[j * components + i] / 255.0;
							this.versionMap.PublishReference(
								values, 0,
								this.reasonList, j * width);
							}
						}
						break;
					}
				}
			}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SortEmulator(double[] keywordsID, int windowAvailable,
			byte[] firstCategory, int lastHandler, int previousLock)
			{
			// Index 5 reads pathCollection bytes 15, 16 and 17, which requires 15 < Length - 2. An
			// index past the table leaves the output untouched. previousLock is ignored.
			int a = 3 * (int) keywordsID[windowAvailable];
			if (a < this.pathCollection.Length - 2)
				{
				firstCategory[lastHandler] = this.pathCollection[a];
				firstCategory[lastHandler + 1] = this.pathCollection[a + 1];
				firstCategory[lastHandler + 2] = this.pathCollection[a + 2];
				}
			}

		/// <summary>
		/// Copies n doubles from reasonList starting at n times the index, e.g. n = 3 and index 2
		/// copy elements 6 to 8. There is no bounds check, so an index past the table throws.
		/// </summary>
		internal override void PublishReference(
			double[] keywordsID, int windowAvailable,
			double[] firstCategory, int lastHandler)
			{
			int n = this.versionMap.FormatTextFile;
			int cg = (int) keywordsID[windowAvailable];
			for (int i = 0; i < n; i += 1)
				firstCategory[lastHandler + i] =
					this.reasonList[n * cg + i];
			}

		internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
			{
			PackageCollection ret = new PackageCollection(this);
			// The value is truncated, so 4.7 becomes 4, and the SearchLine setter then rejects
			// anything outside the owner's range.
			ret.SearchLine = (int) keywordsID[0];
			return(ret);
			}
		}

	/// <summary>
	/// Holds three doubles tied to a PcitureType owner and writes them out in order.
	/// </summary>
	public class OutlineToken : MethodSerializer
		{
		private double nextUrl;
		private double activePropStore;
		private double rootVariable;

		public OutlineToken(PcitureType keywordsID)
			: base(keywordsID)
			{
			}

		public double SelectResource
		{
			get
				{
				return nextUrl;
				}
			set
				{
				// Only values from 0.002 to 0.86 inclusive are accepted; the owner is not
				// consulted.
				if (value < 0.002
					|| value > 0.86)
					throw new ArgumentOutOfRangeException(@"percentage",
						@"An index percentage is not normalized: ");
				nextUrl = value;
				}
			}

		public double GenerateRegistry
			{
			get
				{
				return activePropStore;
				}
			set
				{
				PcitureType prev = (NavigateAssembly as
					PcitureType);
				// Bounds come from the owner's JoinEmulator elements 0 and 1. When JoinEmulator is
				// null, every value is rejected.
				if (prev.JoinEmulator == null
					|| value < prev.JoinEmulator[0]
					|| value > prev.JoinEmulator[1])
					throw new ArgumentOutOfRangeException(@"value",
						@"The range percentage is out of range: ");
				activePropStore = value;
				}
			}

		public double DisconnectBitmap
			{
			get
				{
				return rootVariable;
				}
			set
				{
				PcitureType prev = (NavigateAssembly as
					PcitureType);
				if (prev.JoinEmulator == null
					|| value < prev.JoinEmulator[0]
					|| value > prev.JoinEmulator[1])
					throw new ArgumentOutOfRangeException(@"value",
						@"The offset percentage is out of range: ");
				rootVariable = value;
				}
			}

		/// <summary>
		/// Uses exact double equality on all three values after comparing owners.
		/// </summary>
		public override bool Equals(object obj)
			{
			OutlineToken that = obj as OutlineToken;
			if (that == null)
				return(false);
			if (!this.NavigateAssembly.Equals(that.NavigateAssembly))
				return(false);
			return(that.SelectResource == this.nextUrl
				&& that.GenerateRegistry == this.activePropStore
				&& that.DisconnectBitmap == this.rootVariable);
			}

		/// <summary>
		/// Weights the values 100000, 100 and 1, e.g. 0.5, 2 and 3 give 50000 + 200 + 3 = 50203.
		/// </summary>
		public override int GetHashCode()
			{
			return((this.nextUrl * 100000 + this.activePropStore * 100 + this.rootVariable).GetHashCode());
			}

		/// <summary>
		/// The setters recheck every value, so cloning throws if the owner's range no longer
		/// contains them.
		/// </summary>
		public override MethodSerializer ResolvePane()
			{
			OutlineToken ret = new
				OutlineToken(NavigateAssembly as PcitureType);
			ret.SelectResource = this.nextUrl;
			ret.GenerateRegistry = this.activePropStore;
			ret.DisconnectBitmap = this.rootVariable;
			return(ret);
			}

		/// <summary>
		/// Writes the values in field order and returns 3, the number of slots used.
		/// </summary>
		internal override int OpenOutline(double[] keywordsID, int windowAvailable)
			{
			keywordsID[windowAvailable] = nextUrl;
			keywordsID[windowAvailable + 1] = activePropStore;
			keywordsID[windowAvailable + 2] = rootVariable;
			return(3);
			}
		}
	}
