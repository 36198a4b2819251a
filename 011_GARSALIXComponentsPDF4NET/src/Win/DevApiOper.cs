using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Defines a class definition table within the Opentype font format.
	/// </summary>
	/// <seealso cref="OtfTable" />
	internal class PartitionSerializer : OtfTable
	{
		/// <summary>
		/// The format of the table.
		/// </summary>
		protected ushort valuesInitialized;

		/// <summary>
		/// Initializes a new instance of the <see cref="PartitionSerializer" /> class.
		/// </summary>
		public PartitionSerializer()
		{
		}
		/// <summary>
		/// Gets or sets the format of the table.
		/// </summary>
		/// <value>
		/// The format of the table.
		/// </value>
		internal ushort SortTextFile
		{
			get
			{
				return valuesInitialized;
			}

			set
			{
				valuesInitialized = value;
			}
		}

		/// <summary>
		/// Loads the class definition table from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream that holds the table.</param>
		/// <returns>The <see cref="ProjectFactory" /> or <see cref="ViewFactory" /> table, or null if the format is unknown.</returns>
		/// <seealso cref="ProjectFactory" />
		/// <seealso cref="ViewFactory" />
		internal static PartitionSerializer ExtractToolbox(Stream lastTimer)
		{
			bool valid = true;

			PartitionSerializer table = null;

			// The format is read here and the stream moves past it. Each format loader therefore
			// starts on the field after the format.
			switch (OtfTable.ExtractView(lastTimer, ref valid))
			{
			case 1:
				table = ProjectFactory.ClearQueue(lastTimer);
				break;
			case 2:
				table = ViewFactory.FormatDeployment(lastTimer);
				break;
			default:
				valid = false;
				break;
			}

			return table;
		}

		/// <summary>
		/// Gets the class of the specified glyph.
		/// </summary>
		/// <param name="lastTimer">The glyph index.</param>
		/// <returns>The class, or -1 if the glyph has no mapping.</returns>
		internal virtual int ClearActivator(ushort lastTimer)
		{
			return -1;
		}
	}

	/// <summary>
	/// Defines a class definition table made of glyph ranges.
	/// </summary>
	/// <seealso cref="PartitionSerializer" />
	internal class ViewFactory : PartitionSerializer
	{
		/// <summary>
		/// The ranges, as triples of first glyph, last glyph and class.
		/// </summary>
		private ushort[] lastUserData;

		/// <summary>
		/// Initializes a new instance of the <see cref="ViewFactory" /> class.
		/// </summary>
		internal ViewFactory()
		{
			valuesInitialized = 2;
		}

		/// <summary>
		/// Loads the table from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream that holds the table.</param>
		/// <returns>The table.</returns>
		internal static ViewFactory FormatDeployment(Stream lastTimer)
		{
			ViewFactory table = new ViewFactory();

			ushort rangeCount = OtfTable.ExtractView(lastTimer, ref table.isValid);

			if (table.isValid)
			{
				// Each range takes three values: first glyph, last glyph and class. For example, 5
				// ranges need 15 values.
				table.lastUserData = new ushort[rangeCount * 3];

				OtfTable.DeployDomain(lastTimer, table.lastUserData, ref table.isValid);
			}

			return table;
		}

		/// <summary>
		/// Gets the class of the specified glyph.
		/// </summary>
		/// <param name="lastTimer">The glyph index.</param>
		/// <returns>The class, or -1 if the glyph has no mapping.</returns>
		internal override int ClearActivator(ushort lastTimer)
		{
			// The first matching range wins. A glyph outside every range gets -1.
			for (int index = 0; index < lastUserData.Length; index += 3)
			{
				if (lastUserData[index] <= lastTimer && lastTimer <= lastUserData[index + 1])
				{
					return lastUserData[index + 2];
				}
			}

			return -1;
		}
	}

	/// <summary>
	/// Defines a coverage table within the Opentype font format.
	/// </summary>
	/// <seealso cref="OtfTable" />
	internal class ControlQueue : OtfTable
	{
		/// <summary>
		/// The format of the table.
		/// </summary>
		protected ushort logLength;

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlQueue" /> class.
		/// </summary>
		public ControlQueue()
		{
		}
		/// <summary>
		/// Gets or sets the format of the table.
		/// </summary>
		/// <value>
		/// The format of the table.
		/// </value>
		internal ushort RegisterAssembly
		{
			get
			{
				return logLength;
			}

			set
			{
				logLength = value;
			}
		}

		/// <summary>
		/// Sets the data of the table.
		/// </summary>
		/// <param name="lastTimer">The values read from the stream.</param>
		internal virtual void BatchBuildFile(ushort[] lastTimer)
		{
		}

		/// <summary>
		/// Gets the coverage index of the specified glyph.
		/// </summary>
		/// <param name="lastTimer">The glyph index.</param>
		/// <returns>The coverage index, or -1 if the glyph is not covered.</returns>
		internal virtual int DetachCondition(int lastTimer)
		{
			return -1;
		}

		/// <summary>
		/// Loads the table from the stream.
		/// </summary>
		/// <param name="lastTimer">The stream.</param>
		/// <returns>The table, or null if the format is unknown.</returns>
		internal static ControlQueue ExtractToolbox(Stream lastTimer)
		{
			bool valid = true;

			ControlQueue coverage = null;

			ushort format = OtfTable.ExtractView(lastTimer, ref valid);
			ushort count = OtfTable.ExtractView(lastTimer, ref valid);

			int length = 0;

			switch (format)
			{
			case 1:
				length = count;

				coverage = new Vector();
				break;
			case 2:
				// Format 2 stores triples of first glyph, last glyph and start index, so 4 ranges
				// need 12 values.
				length = (count *  3);

				coverage = new AspectSettings();
				break;
			default:
				valid = false;
				break;
			}

			// With an unknown format, or a count of 0, no values are read, so no data is set on
			// the table.
			if (length != 0)
			{
				ushort[] values = new ushort[length];
				 
				OtfTable.DeployDomain(lastTimer, values, ref valid);

				coverage.BatchBuildFile(values);
			}

			return coverage;
		}
	}

	/// <summary>
	/// Defines a coverage table made of a glyph list.
	/// </summary>
	/// <seealso cref="ControlQueue" />
	internal class Vector : ControlQueue
	{
		/// <summary>
		/// The coverage index of each glyph.
		/// </summary>
		private Dictionary<int, int> reasonMap;

		/// <summary>
		/// Initializes a new instance of the <see cref="Vector" /> class.
		/// </summary>
		internal Vector()
		{
			logLength = 1;

			reasonMap = new Dictionary<int, int>();
		}

		/// <summary>
		/// Sets the glyphs.
		/// </summary>
		/// <param name="lastTimer">The glyph list.</param>
		internal override void BatchBuildFile(ushort[] lastTimer)
		{
			for (int index = 0; index < lastTimer.Length; index++)
			{
				// If a glyph is listed twice, the later position overwrites the earlier one.
				reasonMap[lastTimer[index]] = index;
			}
		}

		/// <summary>
		/// Gets the coverage index of the specified glyph.
		/// </summary>
		/// <param name="lastTimer">The glyph index.</param>
		/// <returns>The coverage index, or -1 if the glyph is not covered.</returns>
		internal override int DetachCondition(int lastTimer)
		{
			if (reasonMap.ContainsKey(lastTimer))
			{
				return reasonMap[lastTimer];
			}

			return -1;
		}
	}

	/// <summary>
	/// Defines a coverage table made of glyph ranges.
	/// </summary>
	/// <seealso cref="ControlQueue" />
	internal class AspectSettings : ControlQueue
	{
		/// <summary>
		/// The ranges, as triples of first glyph, last glyph and start coverage index.
		/// </summary>
		private ushort[] lastColor = new ushort[0];

		/// <summary>
		/// Initializes a new instance of the <see cref="AspectSettings" /> class.
		/// </summary>
		internal AspectSettings()
		{
			logLength = 2;
		}

		/// <summary>
		/// Sets the ranges.
		/// </summary>
		/// <param name="lastTimer">The range values.</param>
		internal override void BatchBuildFile(ushort[] lastTimer)
		{
			lastColor = lastTimer;
		}

		/// <summary>
		/// Gets the coverage index of the specified glyph.
		/// </summary>
		/// <param name="lastTimer">The glyph index.</param>
		/// <returns>The coverage index, or -1 if the glyph is not covered.</returns>
		internal override int DetachCondition(int lastTimer)
		{
			int result = -1;
			
			// The loop does not stop at a match. When ranges overlap, the last matching range
			// decides the result.
			for (int index = 0; index < lastColor.Length; index += 3)
			{
				if (lastTimer >= lastColor[index] && lastTimer <= lastColor[index + 1])
				{
					// Glyphs in a range get consecutive coverage indices from the range's start
					// index. For a range 10..14 starting at index 3, glyph 12 maps to 3 + 12 − 10
					// = 5.
					result = lastColor[index + 2] + lastTimer - lastColor[index];
				}
			}

			return result;
		}
	}

	/// <summary>
	/// Defines an anchor table.
	/// </summary>
	/// <seealso cref="OtfTable" />
	internal class ActionTree : OtfTable
	{
		/// <summary>
		/// The format of the anchor.
		/// </summary>
		private ushort keywordsCache;

		/// <summary>
		/// The x coordinate.
		/// </summary>
		private short namesID;

		/// <summary>
		/// The y coordinate.
		/// </summary>
		private short timerInstance;

		/// <summary>
		/// The anchor point.
		/// </summary>
		private ushort optionsID;

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionTree" /> class.
		/// </summary>
		public ActionTree()
		{
		}

		/// <summary>
		/// Loads the anchor from the stream.
		/// </summary>
		/// <param name="lastTimer">The stream.</param>
		/// <returns>The anchor.</returns>
		internal static ActionTree ExtractToolbox(Stream lastTimer)
		{
			ActionTree anchor = new ActionTree();

			anchor.keywordsCache = OtfTable.ExtractView(lastTimer, ref anchor.isValid);
			anchor.namesID = OtfTable.CheckActivity(lastTimer, ref anchor.isValid);
			anchor.timerInstance = OtfTable.CheckActivity(lastTimer, ref anchor.isValid);

			// Format 2 adds a contour point index after the coordinates.
			if (anchor.keywordsCache == 2)
			{
				anchor.optionsID = OtfTable.ExtractView(lastTimer, ref anchor.isValid);
			}

			// Format 3 carries two extra offsets. They are read so the stream moves past them, and
			// their values are not kept.
			if (anchor.keywordsCache == 3)
			{
				OtfTable.ExtractView(lastTimer, ref anchor.isValid);
				OtfTable.ExtractView(lastTimer, ref anchor.isValid);
			}

			return anchor;
		}
	}
	/// <summary>
	/// Defines a chained context subtable within the Opentype font format.
	/// </summary>
	/// <seealso cref="LineType" />
	internal class BookmarkResolver : LineType
	{
		/// <summary>
		/// The format of the subtable.
		/// </summary>
		protected ushort valuesInitialized;

		/// <summary>
		/// The associated lookup source.
		/// </summary>
		private QueueEditor lockCollection;

		/// <summary>
		/// Initializes a new instance of the <see cref="BookmarkResolver" /> class.
		/// </summary>
		public BookmarkResolver()
		{
		}

		/// <summary>
		/// Gets or sets the format of the subtable.
		/// </summary>
		/// <value>The format.</value>
		internal ushort SortTextFile
		{
			get
			{
				return valuesInitialized;
			}

			set
			{
				valuesInitialized = value;
			}
		}

		/// <summary>
		/// Gets or sets the associated lookup source.
		/// </summary>
		/// <value>
		/// The lookup source.
		/// </value>
		internal QueueEditor SearchFunction
		{
			get
			{
				return lockCollection;
			}

			set
			{
				lockCollection = value;
			}
		}

		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream which stands on the first byte of the subtable.</param>
		/// <param name="reasonCount">The value assigned to <see cref="SearchFunction" />.</param>
		internal static BookmarkResolver ExtractToolbox(Stream lastTimer, QueueEditor reasonCount)
		{
			BookmarkResolver subtable = null;

			bool valid = true;

			ushort format = OtfTable.ExtractView(lastTimer, ref valid);

			if (valid)
			{
				// The format is only peeked. Stepping back two bytes lets each format loader take
				// its start position on the format field and read the field again, so offsets stay
				// relative to the subtable start.
				lastTimer.Seek(-2, SeekOrigin.Current);

				switch (format)
				{
					case 1:
						subtable = QueueType.ClearQueue(lastTimer);
					break;
					case 2:
						subtable = QueueContext.FormatDeployment(lastTimer);
					break;
					case 3:
						subtable = BuilderManager.ShowGroup(lastTimer);
					break;
				}
			}

			if (subtable != null)
			{
				// The lookup source is attached only when a known format was loaded. Formats other
				// than 1 to 3 yield null.
				subtable.lockCollection = reasonCount;
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(89624);
		}
	}
	/// <summary>
	/// Defines the chained context subtable of format 1.
	/// </summary>
	/// <seealso cref="BookmarkResolver" />
	internal class QueueType : BookmarkResolver
	{
		/// <summary>
		/// The coverage table.
		/// </summary>
		private ControlQueue containerHandle;

		/// <summary>
		/// The rule sets.
		/// </summary>
		private OptionsManager[][] syncObjectAvailable;

		/// <summary>
		/// Initializes a new instance of the <see cref="QueueType" /> class.
		/// </summary>
		internal QueueType()
		{
		}
		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream.</param>
		/// <returns>The subtable.</returns>
		internal static QueueType ClearQueue(Stream lastTimer)
		{
			long start = lastTimer.Position;

			QueueType subtable = new QueueType();

			subtable.valuesInitialized = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort setCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort[] setOffsets = new ushort[setCount];

			OtfTable.DeployDomain(lastTimer, setOffsets, ref subtable.isValid);

			// A zero coverage offset leaves the coverage table null.
			if (coverageOffset > 0)
			{
				lastTimer.Seek(start + coverageOffset, SeekOrigin.Begin);

				subtable.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
			}

			subtable.syncObjectAvailable = new OptionsManager[setCount][];

			for (int setIndex = 0; setIndex < setCount; setIndex++)
			{
				// A zero rule set offset leaves that set null, so users of the sets must allow
				// null rows.
				if (setOffsets[setIndex] != 0)
				{
					lastTimer.Seek(start + setOffsets[setIndex], SeekOrigin.Begin);

					ushort ruleCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

					ushort[] ruleOffsets = new ushort[ruleCount];

					OtfTable.DeployDomain(lastTimer, ruleOffsets, ref subtable.isValid);

					subtable.syncObjectAvailable[setIndex] = new OptionsManager[ruleCount];

					for (int ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
					{
						// Rule offsets are relative to their rule set, so the set offset is added
						// to the subtable start as well.
						lastTimer.Seek(start + setOffsets[setIndex] + ruleOffsets[ruleIndex], SeekOrigin.Begin);

						subtable.syncObjectAvailable[setIndex][ruleIndex] = OptionsManager.ExtractToolbox(lastTimer);
					}
				}
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(89671);
		}
	}
	/// <summary>
	/// Defines the chained context subtable of format 2.
	/// </summary>
	/// <seealso cref="BookmarkResolver" />
	internal class QueueContext : BookmarkResolver
	{
		/// <summary>
		/// The coverage table.
		/// </summary>
		private ControlQueue containerHandle;

		/// <summary>
		/// The backtrack class definitions.
		/// </summary>
		private PartitionSerializer log;

		/// <summary>
		/// The input class definitions.
		/// </summary>
		private PartitionSerializer childManager;

		/// <summary>
		/// The lookahead class definitions.
		/// </summary>
		private PartitionSerializer nameSet;

		/// <summary>
		/// The class rule sets.
		/// </summary>
		private DialogSerializer[][] childPath;

		/// <summary>
		/// Initializes a new instance of the <see cref="QueueContext" /> class.
		/// </summary>
		internal QueueContext()
		{
		}
		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream.</param>
		/// <returns>The subtable.</returns>
		internal static QueueContext FormatDeployment(Stream lastTimer)
		{
			long start = lastTimer.Position;

			QueueContext subtable = new QueueContext();

			subtable.valuesInitialized = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort backtrackOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort inputOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort lookaheadOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort setCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort[] setOffsets = new ushort[setCount];

			OtfTable.DeployDomain(lastTimer, setOffsets, ref subtable.isValid);

			if (coverageOffset > 0)
			{
				lastTimer.Seek(start + coverageOffset, SeekOrigin.Begin);

				subtable.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
			}

			// Each class definition is optional; a zero offset leaves it null.
			if (backtrackOffset > 0)
			{
				lastTimer.Seek(start + backtrackOffset, SeekOrigin.Begin);

				subtable.log = PartitionSerializer.ExtractToolbox(lastTimer);
			}

			if (inputOffset > 0)
			{
				lastTimer.Seek(start + inputOffset, SeekOrigin.Begin);

				subtable.childManager = PartitionSerializer.ExtractToolbox(lastTimer);
			}

			if (lookaheadOffset > 0)
			{
				lastTimer.Seek(start + lookaheadOffset, SeekOrigin.Begin);

				subtable.nameSet = PartitionSerializer.ExtractToolbox(lastTimer);
			}

			// Rule set index i belongs to input class i of the class definitions.
			subtable.childPath = new DialogSerializer[setCount][];

			for (int setIndex = 0; setIndex < setCount; setIndex++)
			{
				if (setOffsets[setIndex] != 0)
				{
					lastTimer.Seek(start + setOffsets[setIndex], SeekOrigin.Begin);

					ushort ruleCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

					ushort[] ruleOffsets = new ushort[ruleCount];

					OtfTable.DeployDomain(lastTimer, ruleOffsets, ref subtable.isValid);

					subtable.childPath[setIndex] = new DialogSerializer[ruleCount];

					for (int ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
					{
						// Class rule offsets are relative to their class rule set, not to the
						// subtable.
						lastTimer.Seek(start + setOffsets[setIndex] + ruleOffsets[ruleIndex], SeekOrigin.Begin);

						subtable.childPath[setIndex][ruleIndex] = DialogSerializer.ExtractToolbox(lastTimer);
					}
				}
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(89740);
		}
	}
	/// <summary>
	/// Defines the chained context subtable of format 3.
	/// </summary>
	/// <seealso cref="BookmarkResolver" />
	internal class BuilderManager : BookmarkResolver
	{
		/// <summary>
		/// The backtrack coverage tables.
		/// </summary>
		private ControlQueue[] rootVariable;

		/// <summary>
		/// The input coverage tables.
		/// </summary>
		private ControlQueue[] nextMessage;

		/// <summary>
		/// The lookahead coverage tables.
		/// </summary>
		private ControlQueue[] lastName;

		/// <summary>
		/// The lookup records, as pairs of sequence index and lookup index.
		/// </summary>
		private ushort[] nextUserData;

		/// <summary>
		/// Initializes a new instance of the <see cref="BuilderManager" /> class.
		/// </summary>
		internal BuilderManager()
		{
		}
		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream.</param>
		/// <returns>The subtable.</returns>
		internal static BuilderManager ShowGroup(Stream lastTimer)
		{
			long start = lastTimer.Position;

			BuilderManager subtable = new BuilderManager();

			subtable.valuesInitialized = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort backtrackCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort[] backtrackOffsets = new ushort[backtrackCount];

			OtfTable.DeployDomain(lastTimer, backtrackOffsets, ref subtable.isValid);

			subtable.rootVariable = new ControlQueue[backtrackCount];

			ushort inputCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort[] inputOffsets = new ushort[inputCount];

			OtfTable.DeployDomain(lastTimer, inputOffsets, ref subtable.isValid);

			subtable.nextMessage = new ControlQueue[inputCount];

			ushort lookaheadCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort[] lookaheadOffsets = new ushort[lookaheadCount];

			OtfTable.DeployDomain(lastTimer, lookaheadOffsets, ref subtable.isValid);

			subtable.lastName = new ControlQueue[lookaheadCount];

			ushort lookupCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			// Each lookup record is a pair of sequence index and lookup index, so 3 records need 6
			// values.
			subtable.nextUserData = new ushort[lookupCount * 2];

			// Lookup records are read before any coverage tables, because the coverage reads move
			// the stream elsewhere.
			OtfTable.DeployDomain(lastTimer, subtable.nextUserData, ref subtable.isValid);

			// Coverage offsets in all three sequences are relative to the start of this subtable.
			for (int index = 0; index < backtrackCount; index++)
			{
				if (backtrackOffsets[index] > 0)
				{
					lastTimer.Seek(start + backtrackOffsets[index], SeekOrigin.Begin);

					subtable.rootVariable[index] = ControlQueue.ExtractToolbox(lastTimer);
				}
			}

			for (int index = 0; index < inputCount; index++)
			{
				if (inputOffsets[index] > 0)
				{
					lastTimer.Seek(start + inputOffsets[index], SeekOrigin.Begin);

					subtable.nextMessage[index] = ControlQueue.ExtractToolbox(lastTimer);
				}
			}

			for (int index = 0; index < lookaheadCount; index++)
			{
				if (lookaheadOffsets[index] > 0)
				{
					lastTimer.Seek(start + lookaheadOffsets[index], SeekOrigin.Begin);

					subtable.lastName[index] = ControlQueue.ExtractToolbox(lastTimer);
				}
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(89809);
		}
	}

	/// <summary>
	/// Defines a context subtable within the Opentype font format.
	/// </summary>
	/// <seealso cref="LineType" />
	internal class FormList : LineType
	{
		/// <summary>
		/// The format of the subtable.
		/// </summary>
		protected ushort valuesInitialized;

		/// <summary>
		/// The associated lookup source.
		/// </summary>
		private QueueEditor lockCollection;

		/// <summary>
		/// Initializes a new instance of the <see cref="FormList" /> class.
		/// </summary>
		public FormList()
		{
		}
		/// <summary>
		/// Gets or sets the format of the subtable.
		/// </summary>
		/// <value>The format.</value>
		internal ushort SortTextFile
		{
			get
			{
				return valuesInitialized;
			}

			set
			{
				valuesInitialized = value;
			}
		}

		/// <summary>
		/// Gets or sets the associated lookup source.
		/// </summary>
		/// <value>
		/// The lookup source.
		/// </value>
		internal QueueEditor SearchFunction
		{
			get
			{
				return lockCollection;
			}

			set
			{
				lockCollection = value;
			}
		}

		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream which stands on the first byte of the subtable.</param>
		/// <param name="reasonCount">The value assigned to <see cref="SearchFunction" />.</param>
		internal static FormList ExtractToolbox(Stream lastTimer, QueueEditor reasonCount)
		{
			FormList subtable = null;

			bool valid = true;

			ushort format = OtfTable.ExtractView(lastTimer, ref valid);

			if (valid)
			{
				// Same peek as the chained variant: the format loaders expect the stream on the
				// first byte of the subtable.
				lastTimer.Seek(-2, SeekOrigin.Current);

				switch (format)
				{
				case 1:
					subtable = StoreResolver.ClearQueue(lastTimer);
					break;
				case 2:
					subtable = ToolboxService.FormatDeployment(lastTimer);
					break;
				case 3:
					subtable = PaneAttribute.ShowGroup(lastTimer);
					break;
				}
			}

			if (subtable != null)
			{
				subtable.lockCollection = reasonCount;
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(89878);
		}
	}
	/// <summary>
	/// Defines the context subtable of format 1.
	/// </summary>
	/// <seealso cref="FormList" />
	internal class StoreResolver : FormList
	{
		/// <summary>
		/// The coverage table.
		/// </summary>
		private ControlQueue containerHandle;

		/// <summary>
		/// The rule sets.
		/// </summary>
		private LineStack[][] pathToken;

		/// <summary>
		/// Initializes a new instance of the <see cref="StoreResolver" /> class.
		/// </summary>
		internal StoreResolver()
		{
		}
		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream.</param>
		/// <returns>The subtable.</returns>
		internal static StoreResolver ClearQueue(Stream lastTimer)
		{
			long start = lastTimer.Position;

			StoreResolver subtable = new StoreResolver();

			subtable.valuesInitialized = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort setCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort[] setOffsets = new ushort[setCount];

			OtfTable.DeployDomain(lastTimer, setOffsets, ref subtable.isValid);

			if (coverageOffset > 0)
			{
				lastTimer.Seek(start + coverageOffset, SeekOrigin.Begin);

				subtable.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
			}

			subtable.pathToken = new LineStack[setCount][];

			for (int setIndex = 0; setIndex < setCount; setIndex++)
			{
				if (setOffsets[setIndex] != 0)
				{
					// Rule set offsets are relative to the subtable start.
					lastTimer.Seek(start + setOffsets[setIndex], SeekOrigin.Begin);

					ushort ruleCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

					ushort[] ruleOffsets = new ushort[ruleCount];

					OtfTable.DeployDomain(lastTimer, ruleOffsets, ref subtable.isValid);

					subtable.pathToken[setIndex] = new LineStack[ruleCount];

					for (int ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
					{
						// Rule offsets are relative to their rule set.
						lastTimer.Seek(start + setOffsets[setIndex] + ruleOffsets[ruleIndex], SeekOrigin.Begin);

						subtable.pathToken[setIndex][ruleIndex] = LineStack.ExtractToolbox(lastTimer);
					}
				}
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(89907);
		}
	}
	/// <summary>
	/// Defines the context subtable of format 3.
	/// </summary>
	/// <seealso cref="FormList" />
	internal class PaneAttribute : FormList
	{
		/// <summary>
		/// The coverage tables.
		/// </summary>
		private ControlQueue[] activeHandler;

		/// <summary>
		/// The lookup records, as pairs of sequence index and lookup index.
		/// </summary>
		private ushort[] nextUserData;

		/// <summary>
		/// Initializes a new instance of the <see cref="PaneAttribute" /> class.
		/// </summary>
		internal PaneAttribute()
		{
		}
		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream.</param>
		/// <returns>The subtable.</returns>
		internal static PaneAttribute ShowGroup(Stream lastTimer)
		{
			long start = lastTimer.Position;

			PaneAttribute subtable = new PaneAttribute();

			subtable.valuesInitialized = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort glyphCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort lookupCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort[] coverageOffsets = new ushort[glyphCount];

			OtfTable.DeployDomain(lastTimer, coverageOffsets, ref subtable.isValid);

			subtable.activeHandler = new ControlQueue[glyphCount];

			// Each record is a pair of sequence index and lookup index, so lookupCount records
			// take twice as many values.
			subtable.nextUserData = new ushort[lookupCount * 2];

			// The records directly follow the coverage offsets, so they must be read before any
			// seek to a coverage table.
			OtfTable.DeployDomain(lastTimer, subtable.nextUserData, ref subtable.isValid);

			// A zero offset leaves that input position's coverage null.
			for (int index = 0; index < coverageOffsets.Length; index++)
			{
				if (coverageOffsets[index] > 0)
				{
					lastTimer.Seek(start + coverageOffsets[index], SeekOrigin.Begin);

					subtable.activeHandler[index] = ControlQueue.ExtractToolbox(lastTimer);
				}
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(90009);
		}
	}
	/// <summary>
	/// Defines a subtable of entry and exit anchors within the Opentype font format.
	/// </summary>
	/// <seealso cref="LineType" />
	internal class DatabaseLayout : LineType
	{
		/// <summary>
		/// The format of the subtable.
		/// </summary>
		protected ushort valuesInitialized;

		/// <summary>
		/// The coverage table.
		/// </summary>
		protected ControlQueue containerHandle;

		/// <summary>
		/// The entry and exit anchors.
		/// </summary>
		protected ActionTree[] childFilter;

		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseLayout" /> class.
		/// </summary>
		public DatabaseLayout()
		{
		}
		/// <summary>
		/// Gets or sets the format of the subtable.
		/// </summary>
		/// <value>The format.</value>
		internal ushort SortTextFile
		{
			get
			{
				return valuesInitialized;
			}

			set
			{
				valuesInitialized = value;
			}
		}

		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream which stands on the first byte of the subtable.</param>
		internal static DatabaseLayout ExtractToolbox(Stream lastTimer)
		{
			long start = lastTimer.Position;
			
			DatabaseLayout subtable = new DatabaseLayout();

			subtable.valuesInitialized = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort recordCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			// Each record holds an entry anchor and an exit anchor, stored side by side. Record i
			// uses slot 2i for entry and 2i+1 for exit.
			subtable.childFilter = new ActionTree[recordCount * 2];

			ushort[] anchorOffsets = new ushort[recordCount * 2];

			OtfTable.DeployDomain(lastTimer, anchorOffsets, ref subtable.isValid);

			if (coverageOffset > 0)
			{
				lastTimer.Seek(start + coverageOffset, SeekOrigin.Begin);

				subtable.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
			}

			for (int index = 0; index < anchorOffsets.Length; index++)
			{
				// A zero offset means the anchor is absent, and the slot stays null.
				if (anchorOffsets[index] != 0)
				{
					// Anchor offsets are relative to the start of this subtable.
					lastTimer.Seek(start + anchorOffsets[index], SeekOrigin.Begin);

					subtable.childFilter[index] = ActionTree.ExtractToolbox(lastTimer);
				}
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(90060);
		}
	}

	/// <summary>
	/// Defines an extension subtable within the Opentype font format.
	/// </summary>
	/// <seealso cref="SymbolLoader" />
	internal class ServerConverter : SymbolLoader
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ServerConverter" /> class.
		/// </summary>
		public ServerConverter()
		{
		}
		/// <summary>
		/// Loads the subtable that the extension points to.
		/// </summary>
		/// <param name="lastTimer">The stream which stands on the first byte of the extension.</param>
		/// <param name="reasonCount">The lookup source passed to contextual subtables.</param>
		/// <param name="sessionList">Gets the lookup type of the extension.</param>
		internal static LineType ExtractToolbox(Stream lastTimer, QueueEditor reasonCount, out ushort sessionList)
		{
			long start = lastTimer.Position;

			bool valid = true;

			// The extension's own format field is read only to move past it; its value is not
			// checked.
			OtfTable.ExtractView(lastTimer, ref valid);

			sessionList = OtfTable.ExtractView(lastTimer, ref valid);

			// The extension offset is 32 bits, unlike the 16-bit offsets elsewhere. It is relative
			// to the start of the extension subtable.
			uint offset = OtfTable.CloseImage(lastTimer, ref valid);

			// The wrapped subtable is loaded from the offset target, so every branch below reads
			// as if it were a plain lookup of the type just read.
			lastTimer.Seek(start + offset, SeekOrigin.Begin);

			switch (sessionList)
			{
			case FormLayout.lastTimer:
				return Drive.ExtractToolbox(lastTimer);
			case FormLayout.reasonCount:
				return ProjectSerializer.ExtractToolbox(lastTimer);
			case FormLayout.sessionList:
				return DatabaseLayout.ExtractToolbox(lastTimer);
			case FormLayout.categoryList:
				return ReferenceScope.ExtractToolbox(lastTimer);
			case FormLayout.handlerAvailable:
				return PageStack.ExtractToolbox(lastTimer);
			case FormLayout.currentData:
				return QueueInvoker.ExtractToolbox(lastTimer);
			case FormLayout.lastFilter:
				return FormList.ExtractToolbox(lastTimer, reasonCount);
			case FormLayout.captionSet:
				return BookmarkResolver.ExtractToolbox(lastTimer, reasonCount);
			// An unknown wrapped type yields null rather than an error.
			default:
				return null;
			}
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(90133);
		}
	}

	/// <summary>
	/// Defines the base of the lookup subtables within the Opentype font format.
	/// </summary>
	/// <seealso cref="OtfTable" />
	internal class LineType : OtfTable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LineType" /> class.
		/// </summary>
		public LineType()
		{
		}
	}
	/// <summary>
	/// Defines a lookup table within the Opentype font format.
	/// </summary>
	/// <seealso cref="BuilderService" />
	internal class ProjectList : BuilderService
	{
		/// <summary>
		/// The subtables.
		/// </summary>
		private LineType[] reasonSet;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectList" /> class.
		/// </summary>
		internal ProjectList()
		{
		}

		/// <summary>
		/// Gets the subtables.
		/// </summary>
		/// <value>
		/// The subtables.
		/// </value>
		internal LineType[] ReducePackage
		{
			get
			{
				return reasonSet;
			}
		}

		/// <summary>
		/// Loads the lookup from the specified stream.
		/// </summary>
		/// <param name="lastTimer">A stream that holds the font.</param>
		/// <param name="reasonCount">The length of the lookup, or 0 if unknown.</param>
		/// <param name="sessionList">The lookup source passed to contextual subtables.</param>
		/// <returns>The lookup.</returns>
		internal static ProjectList ExtractToolbox(Stream lastTimer, int reasonCount, QueueEditor sessionList)
		{
			long start = lastTimer.Position;
			
			ProjectList lookup = new ProjectList();
			
			if (reasonCount > 0)
			{
				// When a length is given, the lookup is marked invalid if it would run past the
				// end of the stream. With a length of 0, no check is made.
				lookup.IsValid = start + reasonCount <= lastTimer.Length;
			}

			// The header is read first; it supplies the lookup type and the subtable offsets used
			// below.
			BuilderService.ConnectActivity(lookup, lastTimer);

			lookup.reasonSet = new LineType[lookup.nextVariable.Length];

			for (int index = 0; index < lookup.nextVariable.Length; index++)
			{
				// Subtable offsets are relative to the start of the lookup.
				lastTimer.Seek(start + lookup.nextVariable[index], SeekOrigin.Begin);

				// All subtables of one lookup share the lookup's type.
				ushort lookupType = lookup.nextColor;

				switch (lookupType)
				{
					case 1:
						lookup.reasonSet[index] = Drive.ExtractToolbox(lastTimer);
					break;
					case 2:
						lookup.reasonSet[index] = ProjectSerializer.ExtractToolbox(lastTimer);
					break;
					case 3:
						lookup.reasonSet[index] = DatabaseLayout.ExtractToolbox(lastTimer);
					break;
					case 4:
						lookup.reasonSet[index] = ReferenceScope.ExtractToolbox(lastTimer);
					break;
					case 5:
						lookup.reasonSet[index] = PageStack.ExtractToolbox(lastTimer);
					break;
					case 6:
						lookup.reasonSet[index] = QueueInvoker.ExtractToolbox(lastTimer);
					break;
					case 7:
						lookup.reasonSet[index] = FormList.ExtractToolbox(lastTimer, sessionList);
					break;
					case 8:
						lookup.reasonSet[index] = BookmarkResolver.ExtractToolbox(lastTimer, sessionList);
					break;
					// A type outside 1 to 9 leaves the entry null.
					case 9:
						ushort extensionType;

						// The wrapped type comes back through the out value but is not kept here.
						lookup.reasonSet[index] = ServerConverter.ExtractToolbox(lastTimer, sessionList, out extensionType);
					break;
				}
			}
			
			return lookup;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the lookup.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(90190);
		}
	}

	/// <summary>
	/// Defines the identifiers for lookup types within the Opentype font format.
	/// </summary>
	internal class FormLayout
	{
		/// <summary>
		/// The lookup type 1.
		/// </summary>
		internal const ushort lastTimer = 1;

		/// <summary>
		/// The lookup type 2.
		/// </summary>
		internal const ushort reasonCount = 2;

		/// <summary>
		/// The lookup type 3.
		/// </summary>
		internal const ushort sessionList = 3;
	
		/// <summary>
		/// The lookup type 4.
		/// </summary>
		internal const ushort categoryList = 4;
			
		/// <summary>
		/// The lookup type 5.
		/// </summary>
		internal const ushort handlerAvailable = 5;
	
		/// <summary>
		/// The lookup type 6.
		/// </summary>
		internal const ushort currentData = 6;
	
		/// <summary>
		/// The lookup type 7.
		/// </summary>
		internal const ushort lastFilter = 7;

		/// <summary>
		/// The lookup type 8.
		/// </summary>
		internal const ushort captionSet = 8;

        /// <summary>
		/// The extension lookup type.
		/// </summary>
		internal const ushort urlInitialized = 9;
	}

	/// <summary>
	/// Defines an array of mark records within the Opentype font format.
	/// </summary>
	/// <seealso cref="OtfTable" />
	internal class TextFileEditor : OtfTable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TextFileEditor" /> class.
		/// </summary>
		public TextFileEditor()
		{
		}

		/// <summary>
		/// Loads the records from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream, holding glyph positioning information.</param>
		/// <returns>The records.</returns>
		internal static DiskManager[] ExtractToolbox(Stream lastTimer)
		{
			DiskManager[] records = null;

			bool valid = true;

			// Every anchor offset in a mark record is relative to the start of this array,
			// including its count field. That is why the position is taken before the count is
			// read.
			uint start = (uint) lastTimer.Position;

			ushort count = OtfTable.ExtractView(lastTimer, ref valid);

			records = new DiskManager[count];

			for (ushort index = 0; index < count; index++)
			{
				records[index] = DiskManager.ExtractToolbox(lastTimer, start);
			}

			return records;
		}
	}

	/// <summary>
	/// Defines a mark record, made of a class and an anchor.
	/// </summary>
	internal class DiskManager : OtfTable
	{
		/// <summary>
		/// The mark class.
		/// </summary>
		private ushort lastKeywords;

		/// <summary>
		/// The anchor.
		/// </summary>
		private ActionTree fontHandle;

		/// <summary>
		/// Initializes a new instance of the <see cref="DiskManager" /> class.
		/// </summary>
		public DiskManager()
		{
		}

		/// <summary>
		/// Loads a record from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream that holds the font.</param>
		/// <param name="reasonCount">The offset of the array that holds the record.</param>
		/// <returns>The record.</returns>
		internal static DiskManager ExtractToolbox(Stream lastTimer, uint reasonCount)
		{
			DiskManager record = new DiskManager();

			record.lastKeywords = OtfTable.ExtractView(lastTimer, ref record.isValid);

			ushort anchorOffset = OtfTable.ExtractView(lastTimer, ref record.isValid);

			if (anchorOffset != 0)
			{
				// The record's anchor is read out of line. The position is saved so the next
				// record can be read straight after this one.
				long position = lastTimer.Position;

				// The offset is added to the array start passed in, never to the record's own
				// position.
				lastTimer.Seek(reasonCount + anchorOffset, SeekOrigin.Begin);

				record.fontHandle = ActionTree.ExtractToolbox(lastTimer);

				// Restoring the position keeps the records sequential. Without it, the next record
				// would be read from inside the anchor data.
				lastTimer.Position = position;
			}

			return record;
		}
	}
	/// <summary>
	/// Defines a subtable that attaches marks to base glyphs within the Opentype font format.
	/// </summary>
	/// <seealso cref="LineType" />
	internal class ReferenceScope : LineType
	{
		/// <summary>
		/// The format of the subtable.
		/// </summary>
		protected ushort valuesInitialized;

		/// <summary>
		/// The mark coverage table.
		/// </summary>
		private ControlQueue childLine;

		/// <summary>
		/// The base coverage table.
		/// </summary>
		private ControlQueue childReason;

		/// <summary>
		/// The mark records.
		/// </summary>
		private DiskManager[] activeVersion;

		/// <summary>
		/// The base anchors, per base glyph and mark class.
		/// </summary>
		private ActionTree[][] rootId;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReferenceScope" /> class.
		/// </summary>
		public ReferenceScope()
		{
		}

		/// <summary>
		/// Gets or sets the format of the subtable.
		/// </summary>
		/// <value>The format.</value>
		internal ushort SortTextFile
		{
			get
			{
				return valuesInitialized;
			}

			set
			{
				valuesInitialized = value;
			}
		}

		/// <summary>
		/// Loads the subtable from the specified stream.
		/// </summary>
		/// <param name="lastTimer">The stream which stands on the first byte of the subtable.</param>
		internal static ReferenceScope ExtractToolbox(Stream lastTimer)
		{
			long start = lastTimer.Position;

			ReferenceScope subtable = new ReferenceScope();

			subtable.valuesInitialized = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort markCoverageOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort baseCoverageOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			// The class count sets the width of every base record in the base array.
			ushort classCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort markArrayOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			ushort baseArrayOffset = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

			// Every referenced part is optional; a zero offset leaves its field null.
			if (markCoverageOffset > 0)
			{
				lastTimer.Seek(start + markCoverageOffset, SeekOrigin.Begin);

				subtable.childLine = ControlQueue.ExtractToolbox(lastTimer);
			}

			if (baseCoverageOffset > 0)
			{
				lastTimer.Seek(start + baseCoverageOffset, SeekOrigin.Begin);

				subtable.childReason = ControlQueue.ExtractToolbox(lastTimer);
			}

			if (markArrayOffset > 0)
			{
				lastTimer.Seek(start + markArrayOffset, SeekOrigin.Begin);

				// Mark records resolve their anchors against the array's own position, so the
				// stream must stand on the array here.
				subtable.activeVersion = TextFileEditor.ExtractToolbox(lastTimer);
			}

			if (baseArrayOffset > 0)
			{
				lastTimer.Seek(start + baseArrayOffset, SeekOrigin.Begin);

				// The base count is read from the start of the base array, ahead of its anchor
				// offsets.
				ushort baseCount = OtfTable.ExtractView(lastTimer, ref subtable.isValid);

				// The product is taken as long so that two ushort counts cannot overflow. For
				// example, 3 bases × 2 classes gives 6 offsets, laid out base by base.
				long anchorCount = (long) baseCount * classCount;

				// Each anchor offset takes two bytes, so the table is rejected before allocation
				// when the remaining stream cannot hold them. This stops a forged count from
				// forcing a huge array.
				if (anchorCount * 2 > lastTimer.Length - lastTimer.Position)
				{
					subtable.isValid = false;
				}
				else
				{
					ushort[] anchorOffsets = new ushort[anchorCount];

					OtfTable.DeployDomain(lastTimer, anchorOffsets, ref subtable.isValid);

					subtable.rootId = new ActionTree[baseCount][];

					for (int baseIndex = 0; baseIndex < baseCount; baseIndex++)
					{
						subtable.rootId[baseIndex] = new ActionTree[classCount];

						for (int classIndex = 0; classIndex < classCount; classIndex++)
						{
							// The offsets are stored row by row, so base b and class c sit at b *
							// classCount + c. With 2 classes, base 1 class 0 is entry 2.
							if (anchorOffsets[baseIndex * classCount + classIndex] != 0)
							{
								// Base anchor offsets are relative to the base array, not to the
								// subtable, so both offsets are added to the subtable start.
								lastTimer.Seek(start + baseArrayOffset + anchorOffsets[baseIndex * classCount + classIndex], SeekOrigin.Begin);

								subtable.rootId[baseIndex][classIndex] = ActionTree.ExtractToolbox(lastTimer);
							}
						}
					}
				}
			}

			return subtable;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>The name of the subtable.</returns>
		public override string ToString()
		{
			return FileAttribute.DisablePackage(90229);
		}
	}
}
