/*
 * Parses OpenType GSUB lookups and their substitution subtables from a font stream, and applies
 * the simpler kinds to glyph ids. GsubLookupTable.Read notes where the lookup starts and reads its
 * header. It then seeks to each subtable offset and calls the reader for the lookup's type. Every
 * reader likewise records its own start position, so nested offsets resolve against it. The stream
 * position is therefore shared state, and each reader must be entered exactly at its table's first
 * byte. A loaded lookup runs its subtables in order, through OpenStream for one glyph or ClearMenu
 * for an array, and each subtable receives the previous one's output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Ligature substitution subtable: a covered glyph followed by the right component glyphs is
	/// replaced by a single ligature glyph.
	/// </summary>
	internal class LigatureSubstitutionSubtable : LookupSubtable
	{
		/// <summary>
		/// Subtable format number, the first ushort of the subtable.
		/// </summary>
		private ushort userDataHandle;
		/// <summary>
		/// Offset of the coverage table, relative to the subtable start; zero means no coverage
		/// table is read.
		/// </summary>
		private ushort propStoreInstance;
		/// <summary>
		/// Coverage table read at that offset; its index for a glyph selects the ligature set in
		/// currentOptions, and a negative index means the glyph is not covered.
		/// </summary>
		private ToolboxStack propStorePosition;
		/// <summary>
		/// One array of ligature records per ligature set, indexed by coverage index; the records
		/// in a set are tried in stored order.
		/// </summary>
		private LigatureRecord[][] currentOptions;

		public LigatureSubstitutionSubtable()
		{
		}

		internal ushort EditControl
		{
			get
			{
				return userDataHandle;
			}
			set
			{
				userDataHandle = value;
			}
		}

		internal ushort SaveDomain
		{
			get
			{
				return propStoreInstance;
			}
			set
			{
				propStoreInstance = value;
			}
		}

		internal ToolboxStack ChangeOutline
		{
			get
			{
				return propStorePosition;
			}
			set
			{
				propStorePosition = value;
			}
		}

		internal LigatureRecord[][] LoadStore
		{
			get
			{
				return currentOptions;
			}
			set
			{
				currentOptions = value;
			}
		}

		internal static LigatureSubstitutionSubtable Read(Stream activeManager)
		{
			// Every offset in this subtable is relative to this start position.
			long src = activeManager.Position;
			LigatureSubstitutionSubtable c = new LigatureSubstitutionSubtable();
			c.userDataHandle = QuoteComponent(activeManager, ref c.isValid);
			c.propStoreInstance = QuoteComponent(activeManager, ref c.isValid);
			// The set count and the set offsets follow the header directly, so they must be read
			// before the first seek moves the stream away.
			ushort nSubTables = QuoteComponent(activeManager, ref c.isValid);
			ushort[] subTabOffsets = new ushort[nSubTables];
			CheckClient(activeManager, subTabOffsets, ref c.isValid);
			// With a zero offset, propStorePosition stays null and ClearMenu returns its input
			// untouched.
			if (c.propStoreInstance > 0)
			{
				long r = activeManager.Seek(src + c.propStoreInstance, SeekOrigin.Begin);
				c.propStorePosition = ToolboxStack.Read(activeManager);
			}

			c.currentOptions = new LigatureRecord[nSubTables][];
			for (int i = 0; i < nSubTables; i++)
			{
				// Set offsets are relative to the subtable start, and ligature offsets are
				// relative to their set, hence the three-part sum when each record is read.
				long r = activeManager.Seek(src + subTabOffsets[i], SeekOrigin.Begin);
				ushort m = QuoteComponent(activeManager, ref c.isValid);
				ushort[] by = new ushort[m];
				CheckClient(activeManager, by, ref c.isValid);
				c.currentOptions[i] = new LigatureRecord[m];
				for (int j = 0; j < m; j++)
				{
					r = activeManager.Seek(src + subTabOffsets[i] + by[j], SeekOrigin.Begin);
					c.currentOptions[i][j] = LigatureRecord.Read(activeManager);
				}
			}
			return c;
		}

		/// <summary>
		/// Builds a new glyph list left to right: a covered glyph whose following glyphs match a
		/// ligature's components is replaced by the ligature glyph, and those components are
		/// consumed. Example: input [10,20,30,40], where glyph 10 has coverage index 0 and set 0
		/// holds ligature 99 with components [20,30]. The match gives [99,40].
		/// </summary>
		internal override ushort[] ClearMenu(params ushort[] activeManager)
		{
			List<ushort> lookups = new List<ushort>();
			// Without a coverage table, the same array instance is returned, not a copy.
			if (propStorePosition != null)
			{
				for (int i = 0; i < activeManager.Length; i++)
				{
					int ruleset = propStorePosition.SplitEmulator(activeManager[i]);
					// A glyph whose index falls outside the loaded sets is copied through
					// unchanged.
					if (ruleset >= 0 && ruleset < currentOptions.Length)
					{
						LigatureRecord[] subsets = currentOptions[ruleset];

						bool found = false;
						// The first fully matching ligature in the set wins, so record order
						// decides between overlapping ligatures.
						for (int j = 0; j < subsets.Length; j++)
						{
							int k = 0;
							// Compares the glyphs after position i with the components, and stops
							// on a mismatch, at the end of the input, or once every component has
							// matched.
							for (int index = i + 1; index < activeManager.Length && k < subsets[j].SelectDeployment.Length; index++, k++)
							{
								if (activeManager[index] != subsets[j].SelectDeployment[k])
									break;
							}
							// k reaches the component count only on a full match; a record with no
							// components matches at once and replaces only the current glyph.
							if (k == subsets[j].SelectDeployment.Length)
							{
								found = true;
								lookups.Add(subsets[j].SaveXmlFile);
								// Skips the consumed components; the loop's own increment then
								// moves past the last one. In the example, i goes from 0 to 2 and
								// then to 3.
								i += k;
								break;
							}
						}
						if (!found)
							lookups.Add(activeManager[i]);
					}
					else
					{
						lookups.Add(activeManager[i]);
					}
				}
				// A fresh array is produced here, so the caller's array is not modified.
				activeManager = lookups.ToArray();
			}
			return activeManager;
		}

		public virtual string LookupName()
		{
			return "Ligature lookup";
		}
	}

	/*	Ligature
	{
		ushort	LigGlyph;					// glyph id of ligature to substitute
		ushort	CompCount;					// number of components in the ligature
		ushort	Component[CompCount -1];	// component glyph IDs of the ligature
	}
	*/
	internal class LigatureRecord : OtfTable
	{
		/// <summary>
		/// Glyph id written in place of the matched sequence.
		/// </summary>
		private ushort firstPath;
		/// <summary>
		/// Component glyphs after the first; the first component is the covered glyph itself, so it
		/// is not stored.
		/// </summary>
		private ushort[] rootGenerator;

		public LigatureRecord()
		{
		}

		internal ushort SaveXmlFile
		{
			get
			{
				return firstPath;
			}
			set
			{
				firstPath = value;
			}
		}

		internal ushort[] SelectDeployment
		{
			get
			{
				return rootGenerator;
			}
			set
			{
				rootGenerator = value;
			}
		}

		internal static LigatureRecord Read(Stream activeManager)
		{
			LigatureRecord l = new LigatureRecord();
			l.firstPath = QuoteComponent(activeManager, ref l.isValid);
			ushort ligCompCount = QuoteComponent(activeManager, ref l.isValid);
			// A count of zero cannot include even the leading glyph. The record is marked invalid,
			// given an empty component array, and nothing more is read.
			if (ligCompCount == 0)
			{
				l.isValid = false;
				l.rootGenerator = new ushort[0];
				return l;
			}
			// CompCount includes the covered glyph, so a count of 3 stores 2 components.
			l.rootGenerator = new ushort[ligCompCount - 1];
			CheckClient(activeManager, l.rootGenerator, ref l.isValid);
			return l;
		}
	}


	/// <summary>
	/// Base class for single GSUB subtable
	/// </summary>
	internal class LookupSubtable : OtfTable
	{
		public LookupSubtable()
		{
		}

		/// <summary>
		/// Base behaviour: -1 means "no single-glyph substitution", and GsubLookupTable.OpenStream
		/// keeps the glyph unchanged on -1.
		/// </summary>
		internal virtual int OpenStream(int activeManager)
		{
			return -1;
		}

		/// <summary>
		/// The base implementation returns null, not its input.
		/// </summary>
		internal virtual ushort[] ClearMenu(params ushort[] activeManager)
		{
			return null;
		}
	}

	/// <summary>
	/// GSUB lookup instance
	/// </summary>
	internal class GsubLookupTable : DeploymentEventArgs
	{
		/// <summary>
		/// One entry per subtable offset of the lookup; entries left null are skipped by OpenStream
		/// and ClearMenu.
		/// </summary>
		private LookupSubtable[] sessionHandle;

		internal GsubLookupTable()
		{
		}

		internal LookupSubtable[] HideMethod
		{
			get
			{
				return sessionHandle;
			}
		}

		internal static GsubLookupTable Read(Stream activeManager, int parentSyncObject, OtfGsubTable currentHandler)
		{
			// Lookup start position; the subtable offsets in lockInitialized are relative to it.
			long offset = activeManager.Position;
			GsubLookupTable l = new GsubLookupTable();

			// When a positive length is given, validity becomes whether the lookup's end lies
			// inside the stream. Example: start 100, length 50, stream length 140 gives false.
			// With zero or a negative length, IsValid is left as it was.
			if (parentSyncObject > 0)
				l.IsValid = offset + parentSyncObject <= activeManager.Length ? true : false;

			// Consumes the lookup header; the loop below then relies on lockInitialized for the
			// subtable offsets and on filterToken for the lookup type.
			DeleteControl(l, activeManager);
			l.sessionHandle = new LookupSubtable[l.lockInitialized.Length];
			for (int i = 0; i < l.lockInitialized.Length; i++)
			{
				long r = activeManager.Seek(offset + l.lockInitialized[i], SeekOrigin.Begin);
				// The type is taken from the lookup, so every subtable of one lookup is parsed
				// with the same reader.
				ushort lookupType = l.filterToken;

				switch (lookupType)
				{
					// Reverse chaining subtables are not parsed, and their entries stay null, as
					// do entries for type values outside this switch.
					case GsubLookupType.ReverseChainingSingle:
						break;
					case GsubLookupType.Single:
						l.sessionHandle[i] = SingleSubstitutionSubtable.Read(activeManager);
						break;
					case GsubLookupType.Multiple:
						l.sessionHandle[i] = MultipleSubstitutionSubtable.Read(activeManager);
						break;
					case GsubLookupType.Alternate:
						l.sessionHandle[i] = AlternateSubstitutionSubtable.Read(activeManager);
						break;
					case GsubLookupType.Ligature:
						l.sessionHandle[i] = LigatureSubstitutionSubtable.Read(activeManager);
						break;
					case GsubLookupType.Context:
						l.sessionHandle[i] = ContextSubstitutionSubtable.Read(activeManager, currentHandler);
						break;
					case GsubLookupType.ChainingContext:
						l.sessionHandle[i] = ChainingContextSubstitutionSubtable.Read(activeManager, currentHandler);
						break;
					// The extension reader also receives the GSUB table, like the context readers.
					case GsubLookupType.Extension:
						ushort lookupFlag;
						l.sessionHandle[i] = ExtensionSubstitutionSubtable.Read(activeManager, currentHandler, out lookupFlag);
						break;
				}
			}
			return l;
		}

		/// <summary>
		/// Subtables are applied in order, each receiving the result of the previous one. A
		/// subtable that returns -1 leaves the glyph as it is.
		/// </summary>
		internal int OpenStream(int activeManager)
		{
			int p = activeManager;
			for (int i = 0; i < sessionHandle.Length; i++)
			{
				if (sessionHandle[i] == null)
					continue;
				int glyph = sessionHandle[i].OpenStream(p);
				if (glyph != -1)
					p = glyph;
			}
			return p;
		}

		/// <summary>
		/// Threads the glyph array through each subtable in order. Some subtables return a new
		/// array, while the single substitution subtable rewrites the array it is given, so the
		/// caller's array may change.
		/// </summary>
		internal ushort[] ClearMenu(ushort[] activeManager)
		{
			ushort[] p = activeManager;
			for (int j = 0; j < sessionHandle.Length; j++)
			{
				if (sessionHandle[j] != null)
					p = sessionHandle[j].ClearMenu(p);
			}
			return p;
		}

		/// <summary>
		/// Maps filterToken to a readable label; any value outside 1 to 8 keeps the fallback text.
		/// </summary>
		public virtual string LookupName()
		{
			string str = "Unknown lookup type";
			switch (filterToken)
			{
				case GsubLookupType.Single:
					str = "Single";
					break;
				case GsubLookupType.Multiple:
					str = "Multiple";
					break;
				case GsubLookupType.Alternate:
					str = "Alternate";
					break;
				case GsubLookupType.Ligature:
					str = "Ligature";
					break;
				case GsubLookupType.Context:
					str = "Context";
					break;
				case GsubLookupType.ChainingContext:
					str = "ChainingContext";
					break;
				case GsubLookupType.Extension:
					str = "ExtensionSubstitution";
					break;
				case GsubLookupType.ReverseChainingSingle:
					str = "ReverseChainingContextSingle";
					break;
			}
			return str;
		}
	}

	/// <summary>
	/// GSUB lookup types known
	/// </summary>
	internal class GsubLookupType
	{
		/// <summary>
		/// Values of the GSUB LookupType field that filterToken and the reader switch are compared
		/// against.
		/// </summary>
		internal const ushort Single = 1;
		internal const ushort Multiple = 2;
		internal const ushort Alternate = 3;
		internal const ushort Ligature = 4;
		internal const ushort Context = 5;
		internal const ushort ChainingContext = 6;
		internal const ushort Extension = 7;
		internal const ushort ReverseChainingSingle = 8;
	}

	/// <summary>
	/// Multiple substitution subtable: each covered glyph is replaced by a sequence of glyphs.
	/// </summary>
	internal class MultipleSubstitutionSubtable : LookupSubtable
	{
		private ushort userDataHandle;
		private ushort propStoreInstance;
		private ToolboxStack propStorePosition;
		/// <summary>
		/// One glyph sequence per coverage index.
		/// </summary>
		private ushort[][] urlInitialized;

		public MultipleSubstitutionSubtable()
		{
		}

		internal ushort EditControl
		{
			get
			{
				return userDataHandle;
			}
			set
			{
				userDataHandle = value;
			}
		}

		internal ushort SaveDomain
		{
			get
			{
				return propStoreInstance;
			}
			set
			{
				propStoreInstance = value;
			}
		}

		internal ToolboxStack ChangeOutline
		{
			get
			{
				return propStorePosition;
			}
			set
			{
				propStorePosition = value;
			}
		}

		internal ushort[][] ExitDialog
		{
			get
			{
				return urlInitialized;
			}
			set
			{
				urlInitialized = value;
			}
		}

		internal static MultipleSubstitutionSubtable Read(Stream activeManager)
		{
			long src = activeManager.Position;
			MultipleSubstitutionSubtable c = new MultipleSubstitutionSubtable();
			c.userDataHandle = QuoteComponent(activeManager, ref c.isValid);
			c.propStoreInstance = QuoteComponent(activeManager, ref c.isValid);
			ushort nSubTables = QuoteComponent(activeManager, ref c.isValid);
			ushort[] subTabOffsets = new ushort[nSubTables];
			// As in the ligature reader, the sequence offsets must be read before seeking to the
			// coverage table.
			CheckClient(activeManager, subTabOffsets, ref c.isValid);
			if (c.propStoreInstance > 0)
			{
				long r = activeManager.Seek(src + c.propStoreInstance, SeekOrigin.Begin);
				c.propStorePosition = ToolboxStack.Read(activeManager);
			}

			c.urlInitialized = new ushort[nSubTables][];
			for (int i = 0; i < nSubTables; i++)
			{
				long r = activeManager.Seek(src + subTabOffsets[i], SeekOrigin.Begin);
				// Each sequence is a glyph count followed immediately by that many glyph ids.
				ushort glyphCount = QuoteComponent(activeManager, ref c.isValid);
				c.urlInitialized[i] = new ushort[glyphCount];
				CheckClient(activeManager, c.urlInitialized[i], ref c.isValid);
			}
			return c;
		}

		/// <summary>
		/// Expands covered glyphs into their sequences. Example: input [5,6], where 5 has coverage
		/// index 0 and sequence 0 is [7,8], gives [7,8,6]. An empty sequence removes the glyph, and
		/// glyphs that are not covered are kept. Without coverage the input array itself is
		/// returned.
		/// </summary>
		internal override ushort[] ClearMenu(params ushort[] activeManager)
		{
			if (propStorePosition != null)
			{
				List<ushort> g = new List<ushort>();
				for (int i = 0; i < activeManager.Length; i++)
				{
					int ruleset = propStorePosition.SplitEmulator(activeManager[i]);
					if (ruleset >= 0 && ruleset < urlInitialized.Length)
						g.AddRange(urlInitialized[ruleset]);
					else
						g.Add(activeManager[i]);
				}
				activeManager = g.ToArray();
			}
			return activeManager;
		}

		public virtual string LookupName()
		{
			return "Multiple lookup";
		}
	}

	/// <summary>
	/// Class functions and members for Single formats 1 and 2
	/// </summary>
	internal class SingleSubstitutionSubtable : LookupSubtable
	{
		/// <summary>
		/// Format number; only 1 and 2 are read.
		/// </summary>
		private ushort userDataHandle;
		private ushort propStoreInstance;
		private ToolboxStack propStorePosition;
		/// <summary>
		/// Signed delta added to the glyph id in format 1.
		/// </summary>
		private short colorAvailable;
		/// <summary>
		/// Number of substitute glyphs in format 2.
		/// </summary>
		private ushort firstData;
		/// <summary>
		/// Format 2 substitute glyphs, indexed by coverage index.
		/// </summary>
		private ushort[] propStoreCollection;

		public SingleSubstitutionSubtable()
		{
		}

		internal ushort EditControl
		{
			get
			{
				return userDataHandle;
			}
			set
			{
				userDataHandle = value;
			}
		}

		internal ushort SaveDomain
		{
			get
			{
				return propStoreInstance;
			}
			set
			{
				propStoreInstance = value;
			}
		}

		internal ToolboxStack ChangeOutline
		{
			get
			{
				return propStorePosition;
			}
			set
			{
				propStorePosition = value;
			}
		}

		internal short RegisterView
		{
			get
			{
				return colorAvailable;
			}
			set
			{
				colorAvailable = value;
			}
		}

		internal ushort BatchBuildNetwork
		{
			get
			{
				return firstData;
			}
			set
			{
				firstData = value;
			}
		}

		internal ushort[] JoinOutline
		{
			get
			{
				return propStoreCollection;
			}
			set
			{
				propStoreCollection = value;
			}
		}

		internal static SingleSubstitutionSubtable Read(Stream activeManager)
		{
			long src = activeManager.Position;
			SingleSubstitutionSubtable s = new SingleSubstitutionSubtable();
			s.userDataHandle = QuoteComponent(activeManager, ref s.isValid);
			s.propStoreInstance = QuoteComponent(activeManager, ref s.isValid);
			// The format-specific fields sit right after the coverage offset, so they are read
			// before seeking to the coverage table. An unknown format is marked invalid and reads
			// no fields, but its coverage is still loaded if its offset is nonzero.
			switch (s.userDataHandle)
			{
				case 1:
					s.colorAvailable = QuoteView(activeManager, ref s.isValid);
					break;
				case 2:
					s.firstData = QuoteComponent(activeManager, ref s.isValid);
					s.propStoreCollection = new ushort[s.firstData];
					CheckClient(activeManager, s.propStoreCollection, ref s.isValid);
					break;
				default:
					s.isValid = false;
					break;
			}
			if (s.propStoreInstance > 0)
			{
				long r = activeManager.Seek(src + s.propStoreInstance, SeekOrigin.Begin);
				s.propStorePosition = ToolboxStack.Read(activeManager);
			}
			return s;
		}

		/// <summary>
		/// Returns the substituted glyph id, or the input unchanged when there is no coverage, the
		/// glyph is not covered, the index is out of range, or the format is unknown. It does not
		/// return -1. Example: format 1, glyph 40, delta -3 gives 37; format 2 with coverage index
		/// 1 gives propStoreCollection[1].
		/// </summary>
		internal override int OpenStream(int activeManager)
		{
			int toGID = activeManager;
			switch (userDataHandle)
			{
				case 1:
					if (propStorePosition != null && propStorePosition.SplitEmulator(activeManager) >= 0)
						toGID = activeManager + colorAvailable;
					break;
				case 2:
					if (propStorePosition != null)
					{
						int ruleset = propStorePosition.SplitEmulator(activeManager);
						if (ruleset >= 0 && ruleset < propStoreCollection.Length)
							toGID = propStoreCollection[ruleset];
					}
					break;
			}
			return toGID;
		}

		/// <summary>
		/// Rewrites the array in place and returns the same instance. The cast keeps the low 16
		/// bits, so glyph 2 with a delta of -5 gives -3, which is stored as 65533.
		/// </summary>
		internal override ushort[] ClearMenu(params ushort[] activeManager)
		{
			for (int i = 0; i < activeManager.Length; i++)
			{
				activeManager[i] = (ushort)OpenStream(activeManager[i]);
			}
			return activeManager;
		}

		public virtual string LookupName()
		{
			return "Single lookup";
		}
	}

	/// <summary>
	/// Reads a small record that starts with a format ushort and two signed values; further fields
	/// depend on the format.
	/// </summary>
	internal class PackageSerializer : OtfTable
	{
		private ushort manager;
		private short filterInstance;
		private short queryPosition;
		private ushort nextUri;

		public PackageSerializer()
		{
		}

		internal static PackageSerializer Read(Stream activeManager)
		{
			PackageSerializer l = new PackageSerializer();

			l.manager = QuoteComponent(activeManager, ref l.isValid);
			l.filterInstance = QuoteView(activeManager, ref l.isValid);
			l.queryPosition = QuoteView(activeManager, ref l.isValid);

			// Only format 2 keeps an extra ushort.
			if (l.manager == 2)
				l.nextUri = QuoteComponent(activeManager, ref l.isValid);

			if (l.manager == 3)
			{
				ushort firstOffset = QuoteComponent(activeManager, ref l.isValid);
				ushort secondOffset = QuoteComponent(activeManager, ref l.isValid);
			}
			return l;
		}
	}

	/// <summary>
	/// Base for chaining-context subtables; Read peeks at the format and hands the stream to the
	/// matching format reader.
	/// </summary>
	internal class ChainingContextSubtable : ActivatorToken
	{
		/// <summary>
		/// Format number; protected so the format readers can set it.
		/// </summary>
		protected ushort userDataHandle;
		/// <summary>
		/// Table passed to Read, attached only when a format reader produced a subtable.
		/// </summary>
		private OtfGposTable keywordsToken;

		public ChainingContextSubtable()
		{
		}

		internal ushort EditControl
		{
			get
			{
				return userDataHandle;
			}
			set
			{
				userDataHandle = value;
			}
		}

		internal OtfGposTable RemoveStream
		{
			get
			{
				return keywordsToken;
			}
			set
			{
				keywordsToken = value;
			}
		}

		internal static ChainingContextSubtable Read(Stream activeManager, OtfGposTable parentSyncObject)
		{
			long src = activeManager.Position;
			ChainingContextSubtable l = null;
			// Uses a local flag, so a failed read of the format leaves the result null.
			bool isValid = true;
			ushort format = QuoteComponent(activeManager, ref isValid);

			if (isValid)
			{
				// Steps back over the two format bytes, so the format reader's recorded start is
				// the subtable start and its offsets resolve correctly.
				long r = activeManager.Seek(-2, SeekOrigin.Current);
				// Formats other than 1 to 3 leave the result null.
				switch (format)
				{
					case 1:
						l = ChainingContextFormat1.ReadFormat(activeManager);
						break;
					case 2:
						l = ChainingContextFormat2.ReadFormat(activeManager);
						break;
					case 3:
						l = ChainingContextFormat3.ReadFormat(activeManager);
						break;
				}
			}
			if (l != null)
			{
				l.keywordsToken = parentSyncObject;
			}
			return l;
		}

		/// <summary>
		/// Label for this subtable kind; each format class overrides it with its own text.
		/// </summary>
		public virtual string LookupName()
		{
			return "Chaining context lookup";
		}
	}

	internal class ChainingContextFormat1 : ChainingContextSubtable
	{
		/// <summary>
		/// Coverage table read from the first offset after the format.
		/// </summary>
		private ToolboxStack propStorePosition;
		/// <summary>
		/// Rule sets, one per entry of the offset array; an entry stays null where its offset is
		/// zero.
		/// </summary>
		private DriveToken[][] logInitialized;

		internal ChainingContextFormat1()
		{
		}

		internal static ChainingContextFormat1 ReadFormat(Stream activeManager)
		{
			long src = activeManager.Position;
			ChainingContextFormat1 c = new ChainingContextFormat1();
			c.userDataHandle = QuoteComponent(activeManager, ref c.isValid);
			ushort offChainBackCoverage = QuoteComponent(activeManager, ref c.isValid);
			ushort nRuleSets = QuoteComponent(activeManager, ref c.isValid);
			ushort[] ruleSetOffsets = new ushort[nRuleSets];
			CheckClient(activeManager, ruleSetOffsets, ref c.isValid);
			if (offChainBackCoverage > 0)
			{
				long r = activeManager.Seek(src + offChainBackCoverage, SeekOrigin.Begin);
				c.propStorePosition = ToolboxStack.Read(activeManager);
			}

			c.logInitialized = new DriveToken[nRuleSets][];
			for (int i = 0; i < nRuleSets; i++)
			{
				// A zero offset means there is no rule set, so the entry is left null.
				if (ruleSetOffsets[i] != 0)
				{
					long r = activeManager.Seek(src + ruleSetOffsets[i], SeekOrigin.Begin);
					ushort m = QuoteComponent(activeManager, ref c.isValid);
					ushort[] by = new ushort[m];
					CheckClient(activeManager, by, ref c.isValid);
					c.logInitialized[i] = new DriveToken[m];
					for (int j = 0; j < m; j++)
					{
						// Rule offsets are relative to their rule set, which is itself relative to
						// the subtable start.
						r = activeManager.Seek(src + ruleSetOffsets[i] + by[j], SeekOrigin.Begin);
						c.logInitialized[i][j] = DriveToken.Read(activeManager);
					}
				}
			}
			return c;
		}

		public override string LookupName()
		{
			return "Chaining context lookup - format 1";
		}
	}


	/*	table ChainingContextual format = 2
	{
		ushort	SubstFormat;		// format identifier - format = 2
		Offset	Coverage;			// offset to Coverage table
		Offset	BacktrackClassDef;	// offset to ClassDef table containing backtrack sequence context
		Offset	InputClassDef;		// offset to ClassDef table containing input sequence context
		Offset	LookaheadClassDef;	// offset to ClassDef table containing lookahead sequence context
		ushort	ClassSeqRuleSetCount;	// number of ClassSequenceRuleSet tables
		Offset	ClassSeqRuleSet[ClassSeqRuleSetCount];	// array of offsets to ClassSeqRuleSet tables —1-based (may be NULL)
	}
	
	table ClassSequence
	{
		ushort	GlyphCount;		// number of glyphs in the input sequence
		ushort	SubstCount;		// number of SubstLookupRecords
		ushort	Class[GlyphCount -1];	// array of classes
										// to be matched to the input glyph sequence, beginning with the second glyph
		SubstLookupRecord	SubstLookupRecords;	// array of SubstLookupRecords (in design order)
	}
	
	table SubstLookupRecord
	{
		uint16	SequenceIndex;	// index (zero based) to input glyph sequence 
								// where the specified lookup applies
		uint16	LookupListIndex;// index (zero based) to LookupList
	}*/

	internal class ChainingContextFormat2 : ChainingContextSubtable
	{
		/// <summary>
		/// Coverage table read from the first header offset.
		/// </summary>
		private ToolboxStack propStorePosition;
		/// <summary>
		/// The three class definitions are read from the next three header offsets, in the order
		/// given in the format 2 layout above: backtrack, input, lookahead.
		/// </summary>
		private ControlLayout activeCaption;
		private ControlLayout dataSet;
		private ControlLayout valuesHeader;
		/// <summary>
		/// Class sequence rule sets in the order of the offset array; an entry is null where its
		/// offset is zero.
		/// </summary>
		private WindowSerializer[][] queryCount;

		internal ChainingContextFormat2()
		{
		}

		internal static ChainingContextFormat2 ReadFormat(Stream activeManager)
		{
			long src = activeManager.Position;
			ChainingContextFormat2 c = new ChainingContextFormat2();
			c.userDataHandle = QuoteComponent(activeManager, ref c.isValid);
			ushort offCoverage = QuoteComponent(activeManager, ref c.isValid);
			ushort backCoverage = QuoteComponent(activeManager, ref c.isValid);
			ushort inputCoverage = QuoteComponent(activeManager, ref c.isValid);
			ushort lookaheadCoverage = QuoteComponent(activeManager, ref c.isValid);
			ushort nRuleSets = QuoteComponent(activeManager, ref c.isValid);
			ushort[] ruleSetOffsets = new ushort[nRuleSets];
			CheckClient(activeManager, ruleSetOffsets, ref c.isValid);
			if (offCoverage > 0)
			{
				long r = activeManager.Seek(src + offCoverage, SeekOrigin.Begin);
				c.propStorePosition = ToolboxStack.Read(activeManager);
			}
			if (backCoverage > 0)
			{
				long r = activeManager.Seek(src + backCoverage, SeekOrigin.Begin);
				c.activeCaption = ControlLayout.Read(activeManager);
			}
			if (inputCoverage > 0)
			{
				activeManager.Seek(src + inputCoverage, SeekOrigin.Begin);
				c.dataSet = ControlLayout.Read(activeManager);
			}
			if (lookaheadCoverage > 0)
			{
				activeManager.Seek(src + lookaheadCoverage, SeekOrigin.Begin);
				c.valuesHeader = ControlLayout.Read(activeManager);
			}

			c.queryCount = new WindowSerializer[nRuleSets][];
			for (int i = 0; i < nRuleSets; i++)
			{
				if (ruleSetOffsets[i] != 0)
				{
					long r = activeManager.Seek(src + ruleSetOffsets[i], SeekOrigin.Begin);
					ushort j = QuoteComponent(activeManager, ref c.isValid);
					ushort[] m = new ushort[j];
					CheckClient(activeManager, m, ref c.isValid);
					c.queryCount[i] = new WindowSerializer[j];
					for (int f = 0; f < j; f++)
					{
						r = activeManager.Seek(src + ruleSetOffsets[i] + m[f], SeekOrigin.Begin);
						c.queryCount[i][f] = WindowSerializer.Read(activeManager);
					}
				}
			}
			return c;
		}

		public override string LookupName()
		{
			return "Chaining context lookup - format 2";
		}
	}

	internal class ChainingContextFormat3 : ChainingContextSubtable
	{
		/// <summary>
		/// The three coverage arrays are filled from three count-prefixed offset lists, in header
		/// order: lockCache from the first, addressSet from the second, previousWindow from the
		/// third.
		/// </summary>
		private ToolboxStack[] lockCache;
		private ToolboxStack[] addressSet;
		private ToolboxStack[] previousWindow;
		private ushort[] uriInstance;

		internal ChainingContextFormat3()
		{
		}

		internal static ChainingContextFormat3 ReadFormat(Stream activeManager)
		{
			long src = activeManager.Position;
			ChainingContextFormat3 c = new ChainingContextFormat3();
			c.userDataHandle = QuoteComponent(activeManager, ref c.isValid);

			// Every count and offset list is read before any seek, because seeking moves the
			// stream off the header.
			ushort nCoverages = QuoteComponent(activeManager, ref c.isValid);
			ushort[] coverageOffsets = new ushort[nCoverages];
			CheckClient(activeManager, coverageOffsets, ref c.isValid);
			c.lockCache = new ToolboxStack[nCoverages];

			ushort nBackTrCoverages = QuoteComponent(activeManager, ref c.isValid);
			ushort[] backCoverageOffsets = new ushort[nBackTrCoverages];
			CheckClient(activeManager, backCoverageOffsets, ref c.isValid);
			c.addressSet = new ToolboxStack[nBackTrCoverages];

			ushort ncCoverages = QuoteComponent(activeManager, ref c.isValid);
			ushort[] lookaheadCoverageOffsets = new ushort[ncCoverages];
			CheckClient(activeManager, lookaheadCoverageOffsets, ref c.isValid);
			c.previousWindow = new ToolboxStack[ncCoverages];

			ushort nCoverageIndices = QuoteComponent(activeManager, ref c.isValid);
			// Each record is two ushorts laid out as in SubstLookupRecord above, so a count of 3
			// reads 6 values.
			c.uriInstance = new ushort[nCoverageIndices * 2];
			CheckClient(activeManager, c.uriInstance, ref c.isValid);

			for (int i = 0; i < nCoverages; i++)
			{
				// A zero offset leaves the coverage entry null.
				if (coverageOffsets[i] > 0)
				{
					long r = activeManager.Seek(src + coverageOffsets[i], SeekOrigin.Begin);
					c.lockCache[i] = ToolboxStack.Read(activeManager);
				}
			}
			for (int i = 0; i < nBackTrCoverages; i++)
			{
				if (backCoverageOffsets[i] > 0)
				{
					long r = activeManager.Seek(src + backCoverageOffsets[i], SeekOrigin.Begin);
					c.addressSet[i] = ToolboxStack.Read(activeManager);
				}
			}
			for (int i = 0; i < ncCoverages; i++)
			{
				if (lookaheadCoverageOffsets[i] > 0)
				{
					long r = activeManager.Seek(src + lookaheadCoverageOffsets[i], SeekOrigin.Begin);
					c.previousWindow[i] = ToolboxStack.Read(activeManager);
				}
			}
			return c;
		}

		public override string LookupName()
		{
			return "Chaining context lookup - format 3";
		}
	}

	///
	/// <summary>
	/// Base class for context substitution lookup subtables
	/// </summary>
	///
	internal class ContextSubtable : ActivatorToken
	{
		/// <summary>
		/// Format number, set by the format readers.
		/// </summary>
		protected ushort userDataHandle;
		/// <summary>
		/// Table passed to Read and attached after a successful format read.
		/// </summary>
		private OtfGposTable keywordsToken;

		public ContextSubtable()
		{
		}

		internal ushort EditControl
		{
			get
			{
				return userDataHandle;
			}
			set
			{
				userDataHandle = value;
			}
		}

		internal OtfGposTable RemoveStream
		{
			get
			{
				return keywordsToken;
			}
			set
			{
				keywordsToken = value;
			}
		}

		internal static ContextSubtable Read(Stream activeManager, OtfGposTable parentSyncObject)
		{
			long src = activeManager.Position;
			ContextSubtable l = null;
			bool isValid = true;
			ushort format = QuoteComponent(activeManager, ref isValid);

			if (isValid)
			{
				// Steps back over the format, so the format reader starts at the subtable's first
				// byte and its offsets line up.
				long i = activeManager.Seek(-2, SeekOrigin.Current);
				// Formats other than 1 to 3 return null.
				switch (format)
				{
					case 1:
						l = ContextFormat1.ReadFormat(activeManager);
						break;
					case 2:
						l = ContextFormat2.ReadFormat(activeManager);
						break;
					case 3:
						l = ContextFormat3.ReadFormat(activeManager);
						break;
				}
			}
			if (l != null)
			{
				l.keywordsToken = parentSyncObject;
			}
			return l;
		}

		public virtual string LookupName()
		{
			return "Context lookup";
		}
	}

	internal class ContextFormat1 : ContextSubtable

	{
		/// <summary>
		/// Coverage table read from the first offset after the format.
		/// </summary>
		private ToolboxStack propStorePosition;
		/// <summary>
		/// Rule sets in offset-array order; null where the offset is zero.
		/// </summary>
		private PathTable[][] rootVersion;

		internal ContextFormat1()
		{
		}

		internal static ContextFormat1 ReadFormat(Stream activeManager)
		{
			long src = activeManager.Position;
			ContextFormat1 c = new ContextFormat1();
			c.userDataHandle = QuoteComponent(activeManager, ref c.isValid);
			ushort offChainBackCoverage = QuoteComponent(activeManager, ref c.isValid);
			ushort nRuleSets = QuoteComponent(activeManager, ref c.isValid);
			ushort[] ruleSetOffsets = new ushort[nRuleSets];
			CheckClient(activeManager, ruleSetOffsets, ref c.isValid);
			if (offChainBackCoverage > 0)
			{
				long r = activeManager.Seek(src + offChainBackCoverage, SeekOrigin.Begin);
				c.propStorePosition = ToolboxStack.Read(activeManager);
			}

			c.rootVersion = new PathTable[nRuleSets][];
			for (int i = 0; i < nRuleSets; i++)
			{
				if (ruleSetOffsets[i] != 0)
				{
					// Moves to the rule set; the rule offsets read next are relative to this
					// position.
					activeManager.Seek(src + ruleSetOffsets[i], SeekOrigin.Begin);
					ushort m = QuoteComponent(activeManager, ref c.isValid);
					ushort[] rOff = new ushort[m];
					CheckClient(activeManager, rOff, ref c.isValid);
					c.rootVersion[i] = new PathTable[m];
					for (int j = 0; j < m; j++)
					{
						long r = activeManager.Seek(src + ruleSetOffsets[i] + rOff[j], SeekOrigin.Begin);
						c.rootVersion[i][j] = PathTable.Read(activeManager);
					}
				}
			}
			return c;
		}

		public override string LookupName()
		{
			return "Context lookup - format 1";
		}
	}

	internal class ContextFormat2 : ContextSubtable
	{
		private ToolboxStack propStorePosition;
		/// <summary>
		/// Class definition read from the second header offset.
		/// </summary>
		private ControlLayout valuesList;
		/// <summary>
		/// Class rule sets in offset-array order; null where the offset is zero.
		/// </summary>
		private PathTable[][] rootVersion;

		internal ContextFormat2()
		{
		}

		internal static ContextFormat2 ReadFormat(Stream activeManager)
		{
			long src = activeManager.Position;
			ContextFormat2 c = new ContextFormat2();
			c.userDataHandle = QuoteComponent(activeManager, ref c.isValid);
			ushort offChainBackCoverage = QuoteComponent(activeManager, ref c.isValid);
			ushort offChainClassDef = QuoteComponent(activeManager, ref c.isValid);
			ushort nRuleSets = QuoteComponent(activeManager, ref c.isValid);
			ushort[] ruleSetOffsets = new ushort[nRuleSets];
			CheckClient(activeManager, ruleSetOffsets, ref c.isValid);
			if (offChainBackCoverage > 0)
			{
				long r = activeManager.Seek(src + offChainBackCoverage, SeekOrigin.Begin);
				c.propStorePosition = ToolboxStack.Read(activeManager);
			}
			if (offChainClassDef > 0)
			{
				long r = activeManager.Seek(src + offChainClassDef, SeekOrigin.Begin);
				c.valuesList = ControlLayout.Read(activeManager);
			}

			c.rootVersion = new PathTable[nRuleSets][];
			for (int i = 0; i < nRuleSets; i++)
			{
				if (ruleSetOffsets[i] != 0)
				{
					long r = activeManager.Seek(src + ruleSetOffsets[i], SeekOrigin.Begin);
					ushort j = QuoteComponent(activeManager, ref c.isValid);
					ushort[] nOff = new ushort[j];
					CheckClient(activeManager, nOff, ref c.isValid);
					c.rootVersion[i] = new PathTable[j];
					for (int k = 0; k < j; k++)
					{
						// Each rule is read at the subtable start plus the set offset plus the
						// rule offset.
						r = activeManager.Seek(src + ruleSetOffsets[i] + nOff[k], SeekOrigin.Begin);
						c.rootVersion[i][k] = PathTable.Read(activeManager);
					}
				}
			}
			return c;
		}

		public override string LookupName()
		{
			return "Context lookup - format 2";
		}
	}
}
