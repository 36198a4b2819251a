/*
 * Runs numeric input through a pipeline with lookup caches, and turns font metric files into
 * property bags. DiskProvider sends input through its AssemblyLoader (generatorOptions) and then
 * its SymbolOptions (debugOptions). Whenever a setter replaces one of those parts, it writes the
 * new part back into the AspectStack returned by TogglePciture so the two stay in step. Its
 * UncheckLine and DisableDatabase store byte results in dictionaries, and DisableDatabase needs
 * CopyConfig to have run first. DomainResolver and GroupResolver hold one or three range-checked
 * doubles that they copy, compare and write into arrays. PartitionScope reads a metric header, its
 * extended metrics, a name and a width table from a stream into an ActionService.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Composite SymbolOptions: generatorOptions turns the input values first, then debugOptions
	/// produces the output bytes or doubles, and evalNamespace's count fixes how many input values
	/// it takes.
	/// </summary>
	public class DiskProvider : SymbolOptions
	{
		AssemblyLoader generatorOptions;
		IconList evalNamespace;
		SymbolOptions debugOptions;
		FormSite fromAddress;
		/// <summary>
		/// One result cache per slot. UncheckLine picks the slot with its last argument, and each
		/// key is one input value.
		/// </summary>
		Dictionary<double, byte[]>[] asmList;
		/// <summary>
		/// Cache for DisableDatabase, keyed by the packed input bytes and holding the bytes written
		/// for that key. It stays null until CopyConfig runs.
		/// </summary>
		Dictionary<long, byte[]> toUrl;
		/// <summary>
		/// Scratch input for DisableDatabase, refilled on each call before it is handed to
		/// generatorOptions. It is created by CopyConfig.
		/// </summary>
		double[] hashEntry;

		/// <summary>
		/// Rebuilds the parts from an existing AspectStack. keywordList sets how many cache slots
		/// asmList holds, so it must exceed any slot index later passed to UncheckLine.
		/// </summary>
		internal DiskProvider(AspectStack listType, int keywordList)
			: base(listType)
		{
			// The `as` casts give null when an entry has another type, so a missing or mistyped
			// entry leaves a part unset rather than throwing here.
			var childNodes = TogglePciture[AspectSettings.DisposeTreeNode(1328746)] as AspectStack;
			evalNamespace = new IconList(childNodes);

			var evalType = TogglePciture.DisposePage(AspectSettings.DisposeTreeNode(1328750));
			debugOptions = SymbolOptions.DisconnectEmulator(evalType);

			var generators = TogglePciture[AspectSettings.DisposeTreeNode(1328754)] as AddinStack;
			if (generators != null)
				generatorOptions = AssemblyLoader.ReplaceRegistry(generators);

			// The FormSite entry is read only when FindForm is above a threshold taken from
			// AspectSettings.
			if (TogglePciture.FindForm > AspectSettings.DisposeTreeNode(1328758))
			{
				var codeOptions = TogglePciture[AspectSettings.DisposeTreeNode(1328762)] as AddinStack;
				if (codeOptions != null)
					fromAddress = new FormSite(codeOptions);
			}

			parentPath = (ToolbarTable)AspectSettings.DisposeTreeNode(1328766);
			outputCache = TextFileSerializer.ShowBuilder(368228);
			parentValues = TextFileSerializer.ShowBuilder(368235);

			asmList = new Dictionary<double, byte[]>[keywordList];
			// Loop start and step come from AspectSettings. Slots the loop skips stay null and
			// would throw when UncheckLine uses them.
			for (var i = AspectSettings.DisposeTreeNode(1328770); (i < keywordList); i += AspectSettings.DisposeTreeNode(1328774))
				asmList[i] = new Dictionary<double, byte[]>();
		}

		/// <summary>
		/// Builds a new pipeline from scratch. Each part's backing object is registered through
		/// DisposeActivity, so the new AspectStack holds the parts it needs.
		/// </summary>
		public DiskProvider()
			: base(new AspectStack())
		{
			TogglePciture.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(22504)));

			var asm = new AspectStack();
			TogglePciture.DisposeActivity(asm);

			evalNamespace = new IconList(asm);
			debugOptions = new ImageLayout();
			TogglePciture.DisposeActivity(debugOptions.SortPage);

			generatorOptions = new CommandContext();

			// The input transform gets arrays filled from AspectSettings tables, since
			// GenerateOutline copies stored values into the array it is given.
			var orderOutline = new double[AspectSettings.DisposeTreeNode(1328778)];
			orderOutline[AspectSettings.DisposeTreeNode(1328782)] = AspectSettings.AllocateQueue(1328786);
			generatorOptions.OrderOutline = orderOutline;

			var disposeServer = new double[AspectSettings.DisposeTreeNode(1328794)];
			AspectSettings.GenerateOutline(disposeServer, 1328798);
			generatorOptions.DisposeServer = disposeServer;

			var toolbar = new byte[AspectSettings.DisposeTreeNode(1328863)];
			AspectSettings.GenerateOutline(toolbar, 1328867);
			(generatorOptions as CommandContext).BatchBuildToolbar = toolbar;

			TogglePciture.DisposeActivity(generatorOptions.SplitProject);
			parentPath = (ToolbarTable)AspectSettings.DisposeTreeNode(1328881);

			outputCache = TextFileSerializer.ShowBuilder(368228);

			parentValues = TextFileSerializer.ShowBuilder(368235);

			// Only one cache slot is created here, so UncheckLine may be called only with that
			// slot index.
			asmList = new Dictionary<double, byte[]>[AspectSettings.DisposeTreeNode(1328885)];

			asmList[AspectSettings.DisposeTreeNode(1328889)] = new Dictionary<double, byte[]>();
		}

		/// <summary>
		/// The base class's SortPage, viewed as an AspectStack. It is null if SortPage holds some
		/// other type, and every setter below writes through it.
		/// </summary>
		internal AspectStack TogglePciture
		{
			get { return SortPage as AspectStack; }
		}

		public AssemblyLoader ConnectConnection
		{
			get
			{
				return generatorOptions;
			}

			/// <exception cref="ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
			set
			{
				if (value == null)
					throw new ArgumentNullException(TextFileSerializer.ShowBuilder(367953), TextFileSerializer.ShowBuilder(367980));

				generatorOptions = value;
				// Stores the new part's backing object under its key so the AspectStack reflects
				// the replacement. Skipping this would leave the old part there.
				TogglePciture[AspectSettings.DisposeTreeNode(1328586)] = generatorOptions.SplitProject;
			}
		}

		public IconList ResolveStub
		{
			get
			{
				return evalNamespace;
			}
		}

		public SymbolOptions SaveVector
		{
			get
			{
				return debugOptions;
			}

			/// <exception cref="ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
			set
			{
				if (value == null)
					throw new ArgumentNullException(TextFileSerializer.ShowBuilder(368037), TextFileSerializer.ShowBuilder(368076));

				debugOptions = value;
				TogglePciture[AspectSettings.DisposeTreeNode(1328590)] = debugOptions.SortPage;
			}
		}

		public FormSite PublishOutline
		{
			get
			{
				return fromAddress;
			}

			set
			{
				// Clearing the FormSite also calls UpdateDirectory, but only when FindForm equals
				// one AspectSettings value. A non-null value is then written into the stack; null
				// writes nothing.
				if (value == null && TogglePciture.FindForm == AspectSettings.DisposeTreeNode(1328594))
					TogglePciture.UpdateDirectory(AspectSettings.DisposeTreeNode(1328602));

				fromAddress = value;
				if (fromAddress != null)
					TogglePciture[AspectSettings.DisposeTreeNode(1328606)] = fromAddress.ShowBuilder;
			}
		}

		/// <summary>
		/// Input width: the number of values ClearPciture copies from its argument.
		/// </summary>
		public override int AddMethod
		{
			get { return evalNamespace.Count; }
		}

		internal override ToolbarTable RebuildDrive
		{
			get { return debugOptions.RebuildDrive; }
		}

		/// <summary>
		/// Writes the byte result for nextValues into addressPosition starting at outputCache.
		/// Short inputs are cached in slot parentValues, keyed by one element of nextValues.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UncheckLine(double[] nextValues, int keywordsToken
			, byte[] addressPosition, int outputCache, int parentValues)
		{
			// Inputs longer than the threshold bypass the cache and are computed each time.
			if (nextValues.Length > AspectSettings.DisposeTreeNode(1328610))
			{
				var c = generatorOptions.GenerateOutline(nextValues);
				debugOptions.UncheckLine(c, AspectSettings.DisposeTreeNode(1328614), addressPosition, outputCache);

				return;
			}

			// A hit depends on that single element only, so two inputs sharing it get the same
			// cached bytes.
			if (asmList[parentValues].ContainsKey(nextValues[AspectSettings.DisposeTreeNode(1328618)]))
			{
				var i = asmList[parentValues][nextValues[AspectSettings.DisposeTreeNode(1328622)]];

				// Copies the cached bytes into the caller's buffer at the same offset the computed
				// result would use.
				for (var j = AspectSettings.DisposeTreeNode(1328626);
					(j < AspectSettings.DisposeTreeNode(1328634));
					j += AspectSettings.DisposeTreeNode(1328630))
					addressPosition[outputCache + j] = i[j];

				return;
			}

			// On a miss the result is computed straight into the caller's buffer and then copied
			// out. The cached array is therefore separate from the buffer, and later writes to the
			// buffer don't change it.
			var partition = generatorOptions.GenerateOutline(nextValues);
			debugOptions.UncheckLine(partition, AspectSettings.DisposeTreeNode(1328638), addressPosition, outputCache);

			var value = new byte[AspectSettings.DisposeTreeNode(1328642)];
			for (var j = AspectSettings.DisposeTreeNode(1328646); (j < AspectSettings.DisposeTreeNode(1328654)); j += AspectSettings.DisposeTreeNode(1328650))
				value[j] = addressPosition[outputCache + j];

			asmList[parentValues][nextValues[AspectSettings.DisposeTreeNode(1328658)]] = value;
		}

		/// <summary>
		/// Double-output form of the pipeline, with no caching.
		/// </summary>
		internal override void OrderCondition(double[] nextValues, int keywordsToken
			, double[] addressPosition, int outputCache)
		{
			var tableOption = generatorOptions.GenerateOutline(nextValues);
			debugOptions.OrderCondition(tableOption, AspectSettings.DisposeTreeNode(1328662), addressPosition, outputCache);
		}

		/// <summary>
		/// Copies the first AddMethod input values into a DriveEventArgs for this provider.
		/// Array.Copy throws if nextValues is shorter than AddMethod.
		/// </summary>
		internal override ReferenceTable ClearPciture(double[] nextValues)
		{
			var me = new DriveEventArgs(this);
			me.SplitImage = new double[AddMethod];
			Array.Copy(nextValues, me.SplitImage, me.SplitImage.Length);

			return me;
		}

		/// <summary>
		/// Must run before DisableDatabase: it creates the byte cache and scratch array. Calling it
		/// again discards every cached result.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CopyConfig()
		{
			toUrl = new Dictionary<long, byte[]>();
			hashEntry = new double[AspectSettings.DisposeTreeNode(1328666)];
		}

		/// <summary>
		/// Reads addressPosition bytes from nextValues starting at keywordsToken, then writes three
		/// result bytes into outputCache at parentValues. A repeated byte sequence is served from
		/// the toUrl cache.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void DisableDatabase(byte[] nextValues, int keywordsToken, int addressPosition, byte[] outputCache, int parentValues)
		{
			// The count is capped because hashEntry has a fixed length and the bytes are packed
			// into a single long key.
			if (addressPosition > AspectSettings.DisposeTreeNode(1328670))
				throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(368145));

			// Each byte is ORed into the low bits and then shifted left. With shift s and bytes a,
			// b, a zero start gives ((a << s) | b) << s. With enough bytes, early ones shift out
			// of the 64-bit key.
			long key = AspectSettings.DisposeTreeNode(1328674);
			for (var i = AspectSettings.DisposeTreeNode(1328678); (i < addressPosition); i += AspectSettings.DisposeTreeNode(1328694))
			{
				// Each byte is also scaled into hashEntry as a double, and hashEntry is what the
				// pipeline receives on a miss.
				hashEntry[i] = (double)nextValues[i + keywordsToken] / AspectSettings.AllocateQueue(1328682);
				key |= nextValues[i + keywordsToken];
				key <<= AspectSettings.DisposeTreeNode(1328690);
			}

			// A hit copies the three stored bytes to the same three output positions a computed
			// result would fill.
			if (toUrl.ContainsKey(key))
			{
				var i = toUrl[key];
				outputCache[parentValues] = i[AspectSettings.DisposeTreeNode(1328698)];
				outputCache[parentValues + AspectSettings.DisposeTreeNode(1328702)] = i[AspectSettings.DisposeTreeNode(1328706)];
				outputCache[parentValues + AspectSettings.DisposeTreeNode(1328710)] = i[AspectSettings.DisposeTreeNode(1328714)];

				return;
			}

			// On a miss the result goes straight into outputCache. Those three positions are then
			// copied into a new array for the cache.
			var partition = generatorOptions.GenerateOutline(hashEntry);
			debugOptions.UncheckLine(partition, AspectSettings.DisposeTreeNode(1328718), outputCache, parentValues);

			var value = new byte[AspectSettings.DisposeTreeNode(1328722)];
			value[AspectSettings.DisposeTreeNode(1328726)] = outputCache[parentValues];
			value[AspectSettings.DisposeTreeNode(1328730)] = outputCache[parentValues + AspectSettings.DisposeTreeNode(1328734)];
			value[AspectSettings.DisposeTreeNode(1328738)] = outputCache[parentValues + AspectSettings.DisposeTreeNode(1328742)];

			toUrl[key] = value;
		}
	}
	/// <summary>
	/// ReferenceTable that carries one double, range-checked when set through HideBitmap, and
	/// writes it as a single array entry.
	/// </summary>
	public class DomainResolver : ReferenceTable
	{
		double debugOptions;
		public DomainResolver()
			: base(new ConditionCollection())
		{
			debugOptions = AspectSettings.AllocateQueue(1328921);
		}

		/// <summary>
		/// Stores displayName directly, so it does not pass the range check that HideBitmap's
		/// setter applies.
		/// </summary>
		public DomainResolver(double displayName)
			: this()
		{
			debugOptions = displayName;
		}

		public double HideBitmap
		{
			get
			{
				return debugOptions;
			}

			set
			{
				// Both bounds are inclusive: a value equal to either limit is accepted.
				if (value < AspectSettings.AllocateQueue(1328893) || value > AspectSettings.AllocateQueue(1328901))
					throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(348221), TextFileSerializer.ShowBuilder(368242));

				debugOptions = value;
			}
		}

		public override bool Equals(object obj)
		{
			var GeneratorEntry = obj as DomainResolver;
			// Any object that is not a DomainResolver, null included, gets a fixed result from
			// AspectSettings.
			if (GeneratorEntry == null)
				return AspectSettings.DisposeTreeNode(1328913) != 0;

			return GeneratorEntry.debugOptions == debugOptions;
		}

		public override int GetHashCode()
		{
			// Hashes the same double that Equals compares, so instances that compare equal share a
			// hash code.
			return debugOptions.GetHashCode();
		}

		public override ReferenceTable RemovePartition()
		{
			// Copies the stored value through the constructor, so the copy skips the range check
			// too.
			var pv = new DomainResolver(debugOptions);
			return pv;
		}

		/// <summary>
		/// Writes the value at uriID and returns a count from AspectSettings. Callers advance their
		/// index by that return value.
		/// </summary>
		internal override int AddProject(double[] messageCollection, int uriID)
		{
			messageCollection[uriID] = debugOptions;
			return AspectSettings.DisposeTreeNode(1328917);
		}
	}

	/// <summary>
	/// ReferenceTable with three doubles. The first has fixed bounds; the other two are bounded by
	/// two entries of the FormFactory's OrderAssembly array.
	/// </summary>
	public class GroupResolver : ReferenceTable
	{
		double outputPosition;
		double variableLength;
		double EvalEntry;
		public GroupResolver(FormFactory size)
			: base(size)
		{
		}

		public double BuildStub
		{
			get
			{
				return outputPosition;
			}

			set
			{
				// Fixed inclusive bounds from AspectSettings, independent of the FormFactory.
				if (value < AspectSettings.AllocateQueue(1329505) || value > AspectSettings.AllocateQueue(1329513))
					throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(348233), TextFileSerializer.ShowBuilder(369075));

				outputPosition = value;
			}
		}

		public double UncheckDomain
		{
			get
			{
				return variableLength;
			}

			set
			{
				// The bounds come from the owning FormFactory. If CloneWindow is not a FormFactory
				// the cast yields null and the next line throws NullReferenceException.
				var EvalDetails = CloneWindow as FormFactory;
				if (EvalDetails.OrderAssembly == null
					|| value < EvalDetails.OrderAssembly[AspectSettings.DisposeTreeNode(1329525)] || value > EvalDetails.OrderAssembly[AspectSettings.DisposeTreeNode(1329529)])
					throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(1308), TextFileSerializer.ShowBuilder(369162));

				variableLength = value;
			}
		}
		public double SortPage
		{
			get
			{
				return EvalEntry;
			}

			set
			{
				var EvalDetails = CloneWindow as FormFactory;
				if (EvalDetails.OrderAssembly == null
					|| value < EvalDetails.OrderAssembly[AspectSettings.DisposeTreeNode(1329541)] || value > EvalDetails.OrderAssembly[AspectSettings.DisposeTreeNode(1329545)])
					throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(13593), TextFileSerializer.ShowBuilder(369253));

				EvalEntry = value;
			}
		}

		public override bool Equals(object obj)
		{
			var GeneratorEntry = obj as GroupResolver;
			if (GeneratorEntry == null)
				return AspectSettings.DisposeTreeNode(1329557) != 0;

			// Compares the CloneWindow equality result with an AspectSettings value. When they
			// match, a fixed result is returned before any of the three values is checked.
			if ((CloneWindow.Equals(GeneratorEntry.CloneWindow) ? 1 : 0) == AspectSettings.DisposeTreeNode(1329561))
				return AspectSettings.DisposeTreeNode(1329565) != 0;

			return GeneratorEntry.BuildStub == outputPosition && GeneratorEntry.UncheckDomain == variableLength
				&& GeneratorEntry.SortPage == EvalEntry;
		}

		public override int GetHashCode()
		{
			// Weights the first two values by AspectSettings factors and adds the third before
			// hashing the sum, so different triples can share a hash.
			return (outputPosition * AspectSettings.AllocateQueue(1329573) + variableLength * AspectSettings.AllocateQueue(1329581) + EvalEntry).GetHashCode();
		}

		public override ReferenceTable RemovePartition()
		{
			// Copies through the setters, so each value is checked again against the current
			// bounds and OrderAssembly. A value outside them makes the copy throw.
			var pv = new GroupResolver(CloneWindow as FormFactory);

			pv.BuildStub = outputPosition;
			pv.UncheckDomain = variableLength;
			pv.SortPage = EvalEntry;

			return pv;
		}

		/// <summary>
		/// Writes the three values at uriID and two offsets from it, then returns the slot count
		/// for the caller to advance by.
		/// </summary>
		internal override int AddProject(double[] messageCollection, int uriID)
		{
			messageCollection[uriID] = outputPosition;
			messageCollection[uriID + AspectSettings.DisposeTreeNode(1329589)] = variableLength;
			messageCollection[uriID + AspectSettings.DisposeTreeNode(1329593)] = EvalEntry;
			return AspectSettings.DisposeTreeNode(1329597);
		}
	}
	/// <summary>
	/// Mutable bag of values that PartitionScope.ShowBuilder fills from a metric file: a name, a
	/// flag, bounds, several metrics, the first and last codes, and a code-to-width map.
	/// </summary>
	class ActionService
	{
		string childNodes;
		string evalType;
		string connNode;
		string activitiesData;
		double evalNamespace;
		bool debugOptions;
		string generatorOptions;
		double[] childElement;
		double fromAddress;
		double asmList;
		string names;
		double toUrl;
		double hashEntry;
		double rootUrl;
		double evenDidParse;
		double isCanceled;
		double evalDetails;
		double codeOptions;
		double testOptions;
		Dictionary<int, double> previousIcon;
		int order;
		int codeSnapshot;

		/// <summary>
		/// Sets strings to empty and numbers to AspectSettings defaults, so an unfilled instance
		/// has no null strings or arrays.
		/// </summary>
		internal ActionService()
		{
			names = TextFileSerializer.ShowBuilder(405360);

			childNodes = "";
			evalType = "";
			connNode = "";
			activitiesData = "";
			evalNamespace = AspectSettings.AllocateQueue(1418554);

			debugOptions = AspectSettings.DisposeTreeNode(1418562) != 0;

			generatorOptions = "";

			double[] array = new double[AspectSettings.DisposeTreeNode(1418566)];
			AspectSettings.GenerateOutline(array, 1418570);
			childElement = array;

			fromAddress = AspectSettings.AllocateQueue(1418603);

			asmList = AspectSettings.AllocateQueue(1418611);

			names = TextFileSerializer.ShowBuilder(405360);

			toUrl = AspectSettings.AllocateQueue(1418619);

			hashEntry = AspectSettings.AllocateQueue(1418627);

			rootUrl = AspectSettings.AllocateQueue(1418635);

			evenDidParse = AspectSettings.AllocateQueue(1418643);

			isCanceled = AspectSettings.AllocateQueue(1418651);

			evalDetails = AspectSettings.AllocateQueue(1418659);

			codeOptions = AspectSettings.AllocateQueue(1418667);

			testOptions = AspectSettings.AllocateQueue(1418675);

			previousIcon = new Dictionary<int, double>();

			order = AspectSettings.DisposeTreeNode(1418695);

			codeSnapshot = AspectSettings.DisposeTreeNode(1418699);
		}

		internal string UncheckLine
		{
			get { return childNodes; }
			set { childNodes = value; }
		}

		internal string OrderCondition
		{
			get { return evalType; }
			set { evalType = value; }
		}

		internal string ClearPciture
		{
			get { return connNode; }
			set { connNode = value; }
		}

		internal string NavigateDockingPane
		{
			get { return activitiesData; }
			set { activitiesData = value; }
		}

		internal double CleanBitmap
		{
			get { return evalNamespace; }
			set { evalNamespace = value; }
		}

		internal bool CloseBuilder
		{
			get { return debugOptions; }
			set { debugOptions = value; }
		}

		internal string CloneWindow
		{
			get { return generatorOptions; }
			set { generatorOptions = value; }
		}

		internal double[] SplitImage
		{
			get { return childElement; }
			set { childElement = value; }
		}

		internal double SaveProcess
		{
			get { return fromAddress; }
			set { fromAddress = value; }
		}

		internal double HideBitmap
		{
			get { return asmList; }
			set { asmList = value; }
		}

		internal string ListPartition
		{
			get { return names; }
			set { names = value; }
		}

		internal double BuildStub
		{
			get { return toUrl; }
			set { toUrl = value; }
		}

		internal double UncheckDomain
		{
			get { return hashEntry; }
			set { hashEntry = value; }
		}

		internal double SortPage
		{
			get { return rootUrl; }
			set { rootUrl = value; }
		}

		internal double ExitPlugin
		{
			get { return evenDidParse; }
			set { evenDidParse = value; }
		}

		internal double AllocateProject
		{
			get { return isCanceled; }
			set { isCanceled = value; }
		}

		internal double DisconnectEmulator
		{
			get { return evalDetails; }
			set { evalDetails = value; }
		}

		/// <summary>
		/// Read-only reference, but the dictionary itself is mutable. ShowBuilder adds one width
		/// per character code.
		/// </summary>
		internal Dictionary<int, double> TogglePciture
		{
			get { return previousIcon; }
		}

		internal double ResolveStub
		{
			get { return codeOptions; }
			set { codeOptions = value; }
		}

		internal double SaveVector
		{
			get { return testOptions; }
			set { testOptions = value; }
		}

		internal int PublishOutline
		{
			get { return order; }
			set { order = value; }
		}

		internal int CopyConfig
		{
			get { return codeSnapshot; }
			set { codeSnapshot = value; }
		}
	}

	/// <summary>
	/// Header record whose fields follow the Windows printer font metrics header in order.
	/// PartitionScope.DisposeTreeNode fills it with one read per field.
	/// </summary>
	class FunctionAttribute
	{
		internal ushort Version;
		internal ulong Size;
		internal byte[] Copyright;
		internal ushort Type;
		internal ushort Points;
		internal ushort VertRes;
		internal ushort HorizRes;
		internal ushort Ascent;
		internal ushort InternalLeading;
		internal ushort ExternalLeading;
		internal byte Italic;
		internal byte Underline;
		internal byte StrikeOut;
		internal ushort Weight;
		internal byte CharSet;
		internal ushort PixWidth;
		internal ushort PixHeight;
		internal byte PitchAndFamily;
		internal ushort AvgWidth;
		internal ushort MaxWidth;
		internal byte FirstChar;
		internal byte LastChar;
		internal byte DefaultChar;
		internal byte BreakChar;
		internal ushort WidthBytes;
		internal ulong Device;
		internal ulong Face;
		internal ulong BitsPointer;
		internal ulong BitsOffset;
		internal ushort SizeFields;
		internal ulong ExtMetricsOffset;
		internal ulong ExtentTable;
		internal ulong OriginTable;
		internal ulong PairKernTable;
		internal ulong TrackKernTable;
		internal ulong DriverInfo;

		public FunctionAttribute()
		{
		}
	}
	/// <summary>
	/// Reads a metric file from a stream. childNodes holds a path-like string that supplies the
	/// name when the file has none.
	/// </summary>
	class PartitionScope
	{
		protected string childNodes;

		internal PartitionScope(string childNodes)
		{
			this.childNodes = childNodes;
		}

		/// <summary>
		/// Parses the header first, because it holds the offsets and character range the later
		/// reads depend on. It then seeks to the extended metrics, the name and the width table,
		/// and copies the results into a new ActionService.
		/// </summary>
		internal ActionService ShowBuilder(Stream activitiesData)
		{
			var evalNamespace = new ReferenceQueue(activitiesData);
			var debugOptions = DisposeTreeNode(evalNamespace);
			var generatorOptions = UncheckView(evalNamespace, (long)debugOptions.ExtMetricsOffset);
			var fromAddress = DetachView(evalNamespace, (long)debugOptions.DriverInfo);

			// With an empty stored name, the name is cut from childNodes. It runs from just after
			// the last occurrence of one marker to the last occurrence of another, or to the end
			// when the second is absent.
			if (fromAddress == "")
			{
				var eval = childNodes.LastIndexOf(TextFileSerializer.ShowBuilder(403956));
				eval = eval == AspectSettings.DisposeTreeNode(1419391) ? AspectSettings.DisposeTreeNode(1419399) : eval + AspectSettings.DisposeTreeNode(1419395);
				var testOptions = childNodes.LastIndexOf(TextFileSerializer.ShowBuilder(26393));
				if (testOptions == AspectSettings.DisposeTreeNode(1419403))
					testOptions = childNodes.Length;
				fromAddress = childNodes.Substring(eval, testOptions - eval);
			}

			// Reads one width per code from FirstChar to LastChar. For FirstChar 32 and LastChar
			// 126, the width for code 65 lands at vectorEntry[33].
			var vectorEntry = AllocateQueue(evalNamespace, (long)debugOptions.ExtentTable, debugOptions.FirstChar
				, debugOptions.LastChar);
			var e = new ActionService();
			e.UncheckLine = fromAddress;

			// One of two AspectSettings values is chosen from a PitchAndFamily bit test combined
			// with whether AvgWidth differs from MaxWidth. The flag is true when that value is
			// non-zero.
			e.CloseBuilder = (!((debugOptions.PitchAndFamily & AspectSettings.DisposeTreeNode(1419407)) != AspectSettings.DisposeTreeNode(1419411)
					&& debugOptions.AvgWidth != debugOptions.MaxWidth)
				? AspectSettings.DisposeTreeNode(1419419)
				: AspectSettings.DisposeTreeNode(1419415)) != 0;

			e.SortPage = debugOptions.Ascent;
			e.BuildStub = generatorOptions.addressPosition;
			e.ExitPlugin = generatorOptions.childLock;

			// Four-entry bounds array: one entry depends on the flag, the others on an extended
			// metric negated, MaxWidth and Ascent, each adjusted by an AspectSettings value.
			var bounds = new double[AspectSettings.DisposeTreeNode(1419423)];
			bounds[AspectSettings.DisposeTreeNode(1419427)] = e.CloseBuilder ? AspectSettings.DisposeTreeNode(1419435) : AspectSettings.DisposeTreeNode(1419431);
			bounds[AspectSettings.DisposeTreeNode(1419439)] = -(generatorOptions.childLock + AspectSettings.DisposeTreeNode(1419443));
			bounds[AspectSettings.DisposeTreeNode(1419447)] = debugOptions.MaxWidth + AspectSettings.DisposeTreeNode(1419451);
			bounds[AspectSettings.DisposeTreeNode(1419455)] = debugOptions.Ascent + AspectSettings.DisposeTreeNode(1419459);
			e.SplitImage = bounds;

			e.CleanBitmap = generatorOptions.lastHandler / AspectSettings.DetachView(1419463);
			e.DisconnectEmulator = AspectSettings.AllocateQueue(1419467);
			e.UncheckDomain = generatorOptions.outputCache;
			e.PublishOutline = debugOptions.FirstChar;
			e.CopyConfig = debugOptions.LastChar;

			// g starts at an AspectSettings default and is replaced only if the loop passes the
			// one code checked below. That width becomes ResolveStub.
			var g = AspectSettings.AllocateQueue(1419475);
			for (int i = debugOptions.FirstChar; (i > debugOptions.LastChar ? 1 : 0) == AspectSettings.DisposeTreeNode(1419491); i += AspectSettings.DisposeTreeNode(1419487))
			{
				e.TogglePciture[i] = vectorEntry[i - debugOptions.FirstChar];

				if (i == AspectSettings.DisposeTreeNode(1419483))
					g = vectorEntry[i - debugOptions.FirstChar];
			}

			e.ResolveStub = g;

			return e;
		}

		/// <summary>
		/// Reads the header strictly in sequence, so the order of these reads must match the file
		/// layout exactly. Moving or dropping one shifts every later field.
		/// </summary>
		FunctionAttribute DisposeTreeNode(MemoryService activitiesData)
		{
			var e = new FunctionAttribute();

			e.Version = activitiesData.UncheckView();
			e.Size = activitiesData.AllocateQueue();
			e.Copyright = activitiesData.UnregisterPage(AspectSettings.DisposeTreeNode(1419495));
			e.Type = activitiesData.UncheckView();
			e.Points = activitiesData.UncheckView();
			e.VertRes = activitiesData.UncheckView();
			e.HorizRes = activitiesData.UncheckView();
			e.Ascent = activitiesData.UncheckView();
			e.InternalLeading = activitiesData.UncheckView();
			e.ExternalLeading = activitiesData.UncheckView();
			e.Italic = (byte)activitiesData.GenerateOutline();
			e.Underline = (byte)activitiesData.GenerateOutline();
			e.StrikeOut = (byte)activitiesData.GenerateOutline();
			e.Weight = activitiesData.UncheckView();
			e.CharSet = (byte)activitiesData.GenerateOutline();
			e.PixWidth = activitiesData.UncheckView();
			e.PixHeight = activitiesData.UncheckView();
			e.PitchAndFamily = (byte)activitiesData.GenerateOutline();
			e.AvgWidth = activitiesData.UncheckView();
			e.MaxWidth = activitiesData.UncheckView();
			e.FirstChar = (byte)activitiesData.GenerateOutline();
			e.LastChar = (byte)activitiesData.GenerateOutline();
			e.DefaultChar = (byte)activitiesData.GenerateOutline();
			e.BreakChar = (byte)activitiesData.GenerateOutline();
			e.WidthBytes = activitiesData.UncheckView();
			e.Device = activitiesData.AllocateQueue();
			e.Face = activitiesData.AllocateQueue();
			e.BitsPointer = activitiesData.AllocateQueue();
			e.BitsOffset = activitiesData.AllocateQueue();
			e.SizeFields = activitiesData.UncheckView();
			e.ExtMetricsOffset = activitiesData.AllocateQueue();
			e.ExtentTable = activitiesData.AllocateQueue();
			e.OriginTable = activitiesData.AllocateQueue();
			e.PairKernTable = activitiesData.AllocateQueue();
			e.TrackKernTable = activitiesData.AllocateQueue();
			e.DriverInfo = activitiesData.AllocateQueue();
			return e;
		}

		/// <summary>
		/// Seeks to the header's extended-metrics offset and reads that block in sequence. Only a
		/// few of its values are used by ShowBuilder.
		/// </summary>
		WindowLoader UncheckView(MemoryService activitiesData, long evalNamespace)
		{
			activitiesData.PublishPciture.Seek(evalNamespace, (SeekOrigin)AspectSettings.DisposeTreeNode(1419499));
			var e = new WindowLoader();
			e.nextValues = activitiesData.UncheckView();
			e.keywordsToken = activitiesData.UnregisterPage(AspectSettings.DisposeTreeNode(1419503));
			e.addressPosition = activitiesData.UncheckView();
			e.outputCache = activitiesData.UncheckView();
			e.parentValues = activitiesData.UncheckView();
			e.childLock = activitiesData.UncheckView();
			e.lastHandler = activitiesData.DisposeTreeNode();
			e.parentPath = activitiesData.DisposeTreeNode();
			e.outputPosition = activitiesData.DisposeTreeNode();
			e.variableLength = activitiesData.DisposeTreeNode();
			e.urlCache = activitiesData.DisposeTreeNode();
			e.namesEnabled = activitiesData.DisposeTreeNode();
			e.rootAddress = activitiesData.DisposeTreeNode();
			return e;
		}

		/// <summary>
		/// Reads a fixed-size block at the name offset and scans for the first terminator byte. If
		/// none occurs before the limit, the text runs up to the limit.
		/// </summary>
		string DetachView(MemoryService activitiesData, long evalNamespace)
		{
			var pos = activitiesData.PublishPciture.Seek(evalNamespace, (SeekOrigin)AspectSettings.DisposeTreeNode(1419507));
			var data = activitiesData.UnregisterPage(AspectSettings.DisposeTreeNode(1419511));
			var i = AspectSettings.DisposeTreeNode(1419515);
			while (i < AspectSettings.DisposeTreeNode(1419527))
			{
				if (data[i] == AspectSettings.DisposeTreeNode(1419519))
					break;

				i += AspectSettings.DisposeTreeNode(1419523);
			}

			var result = ControlDesigner.UncheckLine.AddProject(data, AspectSettings.DisposeTreeNode(1419531), i);
			return result;
		}

		/// <summary>
		/// Byte operands are promoted to int, so LastChar below FirstChar can give a negative
		/// length, and creating the array then throws OverflowException.
		/// </summary>
		int[] AllocateQueue(MemoryService activitiesData, long evalNamespace, byte debugOptions, byte generatorOptions)
		{
			var data = new int[generatorOptions - debugOptions + AspectSettings.DisposeTreeNode(1419535)];
			var pos = activitiesData.PublishPciture.Seek(evalNamespace, (SeekOrigin)AspectSettings.DisposeTreeNode(1419539));

			for (var i = AspectSettings.DisposeTreeNode(1419543); (i < data.Length); i += AspectSettings.DisposeTreeNode(1419547))
				data[i] = activitiesData.UncheckView();

			return data;
		}
	}
	/// <summary>
	/// Base type whose UncheckView returns null unless a subclass overrides it.
	/// </summary>
	public abstract class DialogList
	{
		public DialogList()
		{
		}

		internal virtual IconSet UncheckView()
		{
			return null;
		}
	}
}
