/*
 * Reads binary lookup tables from a Stream and answers queries against them.
 * OutlineContext.UpdateXmlFile first reads a VectorQueue header. It then uses that header's
 * AllocatePane value to pick one of five subclasses, and each subclass reads its own table body;
 * later FindNetwork calls turn a pair of ushort values into a uint through that table.
 * ReferenceTable, FormDictionary and ClientScope read small fixed records or raw byte blocks.
 * EmulatorCollection reads a list of ConnectionInfo entries and then seeks to each entry's offset,
 * filling that entry's QuoteActivator dictionary in one of several layouts. Every reader passes
 * logToken by ref to the shared ViewFactory helpers, and the stream position moves forward with
 * each read, so calls must follow the on-disk order.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	#region File Framework Manager
	/// <summary>
	/// Common base for the five table layouts. Callers build an instance through UpdateXmlFile and
	/// then query it with FindNetwork.
	/// </summary>
	internal class OutlineContext : ViewFactory
	{
		/// <summary>
		/// Header read ahead of the table body. It is assigned only by UpdateXmlFile, so an
		/// instance built directly with the constructor leaves it null.
		/// </summary>
		protected VectorQueue idLength;


		/// <summary>
		/// Constructor      
		/// </summary>
		internal OutlineContext()
		{
		}

		internal VectorQueue TestView
		{
			get { return this.idLength; }
		}


		/// <summary>
		/// Reads the header, then lets the matching subclass factory read the body from the same
		/// stream position. windowAvailable is passed on only to the CommandInfo and BitmapEditor
		/// factories, which use it as their entry count.
		/// </summary>
		internal static OutlineContext UpdateXmlFile(Stream keywordsID, uint windowAvailable)
		{
			OutlineContext sysLog = null;
			// This read moves the stream past the header, so each subclass factory starts at the
			// first byte of its own body.
			VectorQueue setOn = VectorQueue.UpdateXmlFile(keywordsID, (uint)QueueHelper.SearchFile(1660994));
			// The selector is AllocatePane minus a QueueHelper value. A result outside 0 to 4
			// matches no case, so sysLog stays null and the method returns null with the header
			// bytes already consumed.
			switch (setOn.AllocatePane - QueueHelper.SearchFile(1660998))
			{
				case 0:
					sysLog = CommandInfo.UpdateXmlFile(keywordsID, windowAvailable);
					break;
				case 1:
					sysLog = PageInvoker.UpdateXmlFile(keywordsID);
					break;
				case 2:
					sysLog = BitmapEditor.UpdateXmlFile(keywordsID, windowAvailable);
					break;
				case 3:
					sysLog = ActivityType.UpdateXmlFile(keywordsID);
					break;
				case 4:
					sysLog = DockingPaneEventArgs.UpdateXmlFile(keywordsID); break;
			}
			// The header is attached only after a subclass has been built; the null check covers
			// the unmatched selector.
			if (sysLog != null) { sysLog.idLength = setOn; }
			return sysLog;
		}


		/// <summary>
		/// Base lookup ignores both arguments and returns a fixed QueueHelper value. Each subclass
		/// below overrides it with its own table.
		/// </summary>
		internal virtual uint FindNetwork
		(
			ushort keywordsID,
			ushort windowAvailable
		)
		{
			return (uint)QueueHelper.SearchFile(1661002);
		}
	}
	#endregion

	#region File Container Manager
	/// <summary>
	/// Dense table of uint entries, indexed by how far keywordsID lies above windowAvailable.
	/// </summary>
	internal class CommandInfo : OutlineContext
	{
		#region Accessors
		/// <summary>
		/// Holds exactly windowAvailable entries, as given by the factory's caller.
		/// </summary>
		private uint[] dataInitialized;
		#endregion


		#region Construction

		internal CommandInfo()
		{

		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static CommandInfo UpdateXmlFile(Stream keywordsID, uint windowAvailable)
		{
			CommandInfo newPAK = new CommandInfo();

			// Read File Offset Index
			newPAK.dataInitialized = new uint[windowAvailable];
			// ReducePage fills the whole array from the stream and updates logToken as it reads.
			ViewFactory.ReducePage(keywordsID, newPAK.dataInitialized, ref newPAK.logToken);
			return newPAK;
		}

		#endregion

		#region IPakFile implementation

		internal override uint FindNetwork(ushort keywordsID, ushort windowAvailable)
		{
			// The keywordsID >= windowAvailable test runs first, so the subtraction never goes
			// negative. The length test then keeps the index in range. Example: keywordsID 10,
			// windowAvailable 8 and five entries give index 2, which returns dataInitialized[2].
			// keywordsID 7, or keywordsID 20, falls back to the QueueHelper value.
			return (uint)(keywordsID >= windowAvailable && keywordsID - windowAvailable < this.dataInitialized.Length ?
				(int)this.dataInitialized[keywordsID - windowAvailable]
				: QueueHelper.SearchFile(1661006));
		}
		#endregion
	}
	#endregion

	#region Document Builder
	/// <summary>
	/// Table with a fixed stride: the result is computed from the distance between the two
	/// arguments, with no stored per-entry data.
	/// </summary>
	internal class PageInvoker : OutlineContext
	{
		#region Accessors
		/// <summary>
		/// Stride read as a uint straight after the header.
		/// </summary>
		private uint childLog;
		private ReferenceTable keywordsDisposed;
		#endregion


		#region Construction

		internal PageInvoker()
		{

		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static PageInvoker UpdateXmlFile(Stream keywordsID)
		{
			PageInvoker newPAK = new PageInvoker();
			// Read File Offset
			newPAK.childLog = ViewFactory.UnregisterAction(keywordsID, ref newPAK.logToken);
			// A ReferenceTable record follows the stride in the stream and must be read here to
			// stay in step with the layout, although FindNetwork does not consult it.
			newPAK.keywordsDisposed = ReferenceTable.UpdateXmlFile(keywordsID, (uint)QueueHelper.SearchFile(1661010));

			return newPAK;
		}
		#endregion

		#region IPakFile implementation

		internal override uint FindNetwork
		(
			ushort keywordsID,
			ushort windowAvailable
		)
		{
			// The difference is taken in uint arithmetic and multiplied by the stride. Example:
			// keywordsID 10, windowAvailable 8 and childLog 512 give 2 * 512 = 1024.
			return (uint)((uint)keywordsID - windowAvailable) * this.childLog;
		}
		#endregion
	}
	#endregion

	#region Doc plugin Manager
	/// <summary>
	/// Same lookup rule as CommandInfo, but the stored entries are ushort.
	/// </summary>
	internal class BitmapEditor : OutlineContext
	{
		#region Accessors
		private ushort[] dataInitialized;
		#endregion



		#region Construction

		internal BitmapEditor()
		{

		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static BitmapEditor UpdateXmlFile(Stream keywordsID, uint windowAvailable)
		{
			BitmapEditor newPAK = new BitmapEditor();
			// Read File Offsets
			newPAK.dataInitialized = new ushort[windowAvailable];
			// HideRegistry fills the ushort array with windowAvailable entries from the stream.
			ViewFactory.HideRegistry(keywordsID, newPAK.dataInitialized, ref newPAK.logToken);
			return newPAK;
		}
		#endregion

		#region IPakFile implementation

		internal override uint FindNetwork
		(
			ushort keywordsID,
			ushort windowAvailable
		)
		{
			// Range checks match CommandInfo: the subtraction is only reached when keywordsID >=
			// windowAvailable and the index is below the array length. A hit is widened from
			// ushort to uint.
			return (uint)(keywordsID >= windowAvailable && keywordsID - windowAvailable < this.dataInitialized.Length ?
				this.dataInitialized[keywordsID - windowAvailable]
				: QueueHelper.SearchFile(1661014));
		}
		#endregion
	}
	#endregion

	#region Index Manager
	/// <summary>
	/// Sparse table that maps one ushort key to one ushort value through a dictionary.
	/// </summary>
	internal class ActivityType : OutlineContext
	{
		#region Accessors
		private System.Collections.Generic.Dictionary<UInt16, UInt16> containerToken;
		#endregion



		#region Construction

		internal ActivityType()
		{

		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static ActivityType UpdateXmlFile(Stream keywordsID)
		{
			ActivityType newPAK = new ActivityType();
			// Read File Offsets			
			uint numFiles = ViewFactory.UnregisterAction(keywordsID, ref newPAK.logToken);
			// The word count read from the stream is adjusted by one QueueHelper value and scaled
			// by another to give the size of the flat array.
			ushort[] data = new ushort[(numFiles + QueueHelper.SearchFile(1661018)) * QueueHelper.SearchFile(1661022)];
			ViewFactory.HideRegistry(keywordsID, data, ref newPAK.logToken);
			newPAK.containerToken = new System.Collections.Generic.Dictionary<UInt16, UInt16>();
			// The loop's start and stride come from QueueHelper. Each step takes a key at data[i]
			// and its value a fixed QueueHelper offset further on. Indexer assignment means a
			// repeated key keeps the last value read.
			for (int i = QueueHelper.SearchFile(1661026); i < data.Length; i += QueueHelper.SearchFile(1661034))
			{
				newPAK.containerToken[data[i]] = data[i + QueueHelper.SearchFile(1661030)];
			}
			return newPAK;
		}
		#endregion

		#region IPakFile implementation

		internal override uint FindNetwork
		(
			ushort keywordsID,
			ushort windowAvailable
		)
		{
			// Only keywordsID is looked up; windowAvailable plays no part. A missing key returns a
			// QueueHelper value rather than throwing.
			return (uint)(this.containerToken.ContainsKey(keywordsID) ? this.containerToken[keywordsID]
				: (uint)QueueHelper.SearchFile(1661038));
		}
		#endregion
	}
	#endregion

	#region Page Template Manager
	/// <summary>
	/// Maps a key to its position in a stored list, scaled by a stride.
	/// </summary>
	internal class DockingPaneEventArgs : OutlineContext
	{
		#region Accessors
		private uint childLog;
		private ReferenceTable keywordsDisposed;
		private ushort[] lastOptions;
		#endregion


		#region Construction

		internal DockingPaneEventArgs()
		{

		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static DockingPaneEventArgs UpdateXmlFile(System.IO.Stream keywordsID)
		{
			DockingPaneEventArgs newPAK = new DockingPaneEventArgs();
			// Read File Offset
			newPAK.childLog = ViewFactory.UnregisterAction(keywordsID, ref newPAK.logToken);
			newPAK.keywordsDisposed = ReferenceTable.UpdateXmlFile(keywordsID, (uint)QueueHelper.SearchFile(1661042));
			// The stream layout is: stride, then a ReferenceTable record, then this count, then
			// that many ushort keys. The reads must follow that order.
			uint numFiles = ViewFactory.UnregisterAction(keywordsID, ref newPAK.logToken);
			newPAK.lastOptions = new ushort[numFiles];
			ViewFactory.HideRegistry(keywordsID, newPAK.lastOptions, ref newPAK.logToken);
			return newPAK;
		}
		#endregion

		#region IPakFile implementation

		internal override uint FindNetwork
		(
			ushort keywordsID,
			ushort windowAvailable
		)
		{
			// Array.IndexOf gives the first position holding keywordsID, or -1 when it is absent;
			// the result is compared with a QueueHelper value. Example: lastOptions {5, 9, 12},
			// keywordsID 9 and childLog 64 give index 1, so the result is 64. windowAvailable is
			// ignored.
			int index = Array.IndexOf(this.lastOptions, keywordsID);
			return (uint)(index != QueueHelper.SearchFile(1661046) ? (uint)index * this.childLog : (uint)QueueHelper.SearchFile(1661050));
		}
		#endregion
	}
	#endregion

	#region Component Template Manager
	/// <summary>
	/// Fixed record of eight single-byte fields read in sequence, four of them exposed as signed
	/// values.
	/// </summary>
	public class ReferenceTable : ViewFactory
	{
		#region Accessors
		private byte queryDisposed;
		private byte nameDisposed;
		private sbyte lastUserData;
		private sbyte messageLength;

		private byte firstReason;
		private sbyte versionDisposed;
		private sbyte rootPath;
		private byte currentValues;
		#endregion

		#region Accessors

		internal byte AllocatePage { get { return this.queryDisposed; } }
		internal byte UpdateDrive { get { return this.nameDisposed; } }
		internal sbyte DetachMenuItem { get { return this.lastUserData; } }
		internal sbyte ResolveMethod { get { return this.messageLength; } }

		internal byte CloneFunction { get { return this.firstReason; } }
		internal sbyte CloseMenuItem { get { return this.versionDisposed; } }
		internal sbyte FreePciture { get { return this.rootPath; } }
		internal byte ConnectImage { get { return this.currentValues; } }


		#endregion

		#region Construction

		internal ReferenceTable()
		{
			// Every ReferenceTable starts with keywordsCount set from QueueHelper, before any
			// stream data is read.
			this.keywordsCount = QueueHelper.SearchFile(1661062);
		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static ReferenceTable UpdateXmlFile(Stream keywordsID, uint windowAvailable)
		{
			// The start position is captured before any read so that it can be compared with the
			// stream length together with the declared size.
			long setOn = keywordsID.Position;
			ReferenceTable newFormat = new ReferenceTable();
			// Only when the declared size passes a QueueHelper threshold is ConnectNode set, from
			// whether start plus size runs past the end of the stream.
			if (windowAvailable > (uint)QueueHelper.SearchFile(1661054))
			{ newFormat.ConnectNode = (setOn + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661058); }

			// The field order below fixes the record layout. Each EnablePlugin call returns a byte
			// and advances the stream.
			newFormat.queryDisposed = ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.nameDisposed = ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			// The sbyte cast reinterprets the byte's bits in the default unchecked context; for
			// example, 200 becomes -56.
			newFormat.lastUserData = (sbyte)ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.messageLength = (sbyte)ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);

			newFormat.firstReason = ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.versionDisposed = (sbyte)ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.rootPath = (sbyte)ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.currentValues = ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);

			return newFormat;
		}
		#endregion
	}
	#endregion

	#region D3C Manager
	/// <summary>
	/// Five-field record read the same way as ReferenceTable: a size check, then fields in fixed
	/// order, with two of them signed.
	/// </summary>
	internal class FormDictionary : ViewFactory
	{
		#region Accessors
		private byte queryDisposed;
		private byte nameDisposed;
		private sbyte pathDisposed;
		private sbyte propStoreCache;
		private byte userDataCount;
		#endregion

		#region Accessors

		internal byte AllocatePage { get { return this.queryDisposed; } }
		internal byte UpdateDrive { get { return this.nameDisposed; } }
		internal sbyte CleanXmlFile { get { return this.pathDisposed; } }
		internal sbyte PrintAssistant { get { return this.propStoreCache; } }
		internal byte CloneLine { get { return this.userDataCount; } }

		#endregion

		#region Construction

		internal FormDictionary()
		{
			// keywordsCount is fixed by the constructor, as in the other ViewFactory records.
			this.keywordsCount = QueueHelper.SearchFile(1661074);
		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static FormDictionary UpdateXmlFile(Stream keywordsID, uint windowAvailable)
		{
			long setOn = keywordsID.Position;
			FormDictionary newFormat = new FormDictionary();
			if (windowAvailable > (uint)QueueHelper.SearchFile(1661066))
			{ newFormat.ConnectNode = (setOn + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661070); }

			newFormat.queryDisposed = ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.nameDisposed = ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.pathDisposed = (sbyte)ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.propStoreCache = (sbyte)ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);
			newFormat.userDataCount = ViewFactory.EnablePlugin(keywordsID, ref newFormat.logToken);

			return newFormat;
		}
		#endregion
	}
	#endregion

	#region XxxFactory
	/// <summary>
	/// Holds a raw block of windowAvailable bytes copied from the stream with no parsing.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ClientScope : ViewFactory
	{
		#region Construction

		internal ClientScope() { this.keywordsCount = QueueHelper.SearchFile(1661090); }


		/// <summary>
		/// Factory method
		/// </summary>
		internal static ClientScope UpdateXmlFile(Stream keywordsID, uint windowAvailable)
		{
			long setOn = keywordsID.Position;
			ClientScope newClassified = new ClientScope();
			if (windowAvailable > (uint)QueueHelper.SearchFile(1661078))
			{
				newClassified.ConnectNode = (setOn + windowAvailable > keywordsID.Length ? 1 : 0) ==
				  QueueHelper.SearchFile(1661082);
			}
			// The buffer is sized to the declared length. Stream.Read may return fewer bytes than
			// requested, and any tail it does not fill keeps its zero initial value.
			newClassified.sessionCollection = new byte[windowAvailable];
			int bytesRead = keywordsID.Read(newClassified.sessionCollection, QueueHelper.SearchFile(1661086), (int)windowAvailable);
			return newClassified;
		}


		#endregion

	}
	#endregion

	#region XxxFactory
	/// <summary>
	/// Reads a header, a list of ConnectionInfo entries, and then a separate mapping subtable for
	/// each entry at that entry's offset.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class EmulatorCollection : ViewFactory
	{
		#region Accessors
		private ushort lockAvailable;
		private ushort messageHandle;
		/// <summary>
		/// One ConnectionInfo per entry. The array length comes from messageHandle, which is read
		/// in the factory.
		/// </summary>
		private ConnectionInfo[] sessionCount;

		internal ushort ToggleFunction
		{
			get { return this.lockAvailable; }
			set { this.lockAvailable = value; }
		}

		internal ushort SplitPage
		{
			get { return this.messageHandle; }
			set { this.messageHandle = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public ConnectionInfo[] DisposeImage
		{
			get { return this.sessionCount; }
			set { this.sessionCount = value; }
		}


		#endregion

		#region Operations

		/// <summary>
		/// Linear scan that returns the first entry whose ConnectFile equals keywordsID and whose
		/// SaveTextFile equals windowAvailable. When ConnectFile differs, the QueueHelper value
		/// decides the test. Returns null when nothing matches.
		/// </summary>
		internal ConnectionInfo PublishActivity(ushort keywordsID, ushort windowAvailable)
		{
			for (int i = QueueHelper.SearchFile(1661094); i < this.sessionCount.Length; i += QueueHelper.SearchFile(1661102))
			{
				if ((this.sessionCount[i].ConnectFile != keywordsID ? QueueHelper.SearchFile(1661098) : (this.sessionCount[i].SaveTextFile == windowAvailable ? 1 : 0)) != 0)
				{ return this.sessionCount[i]; }
			}
			return null;
		}

		/// <summary>
		/// Checks each entry against the pairs in keywordsID, taking keywordsID[j] with
		/// keywordsID[j + offset]. The flag is reset for every entry and changed when a pair
		/// matches; the entry is returned when the flag compares equal to a QueueHelper value,
		/// otherwise the result is null.
		/// </summary>
		internal ConnectionInfo AttachDockingPane(ushort[] keywordsID)
		{
			for (int i = QueueHelper.SearchFile(1661106); i < this.sessionCount.Length; i += QueueHelper.SearchFile(1661138))
			{
				bool flag = QueueHelper.SearchFile(1661110) != 0;
				for (int j = QueueHelper.SearchFile(1661114); j < keywordsID.Length; j += QueueHelper.SearchFile(1661130))
				{
					if ((this.sessionCount[i].ConnectFile != keywordsID[j] ? QueueHelper.SearchFile(1661122) :
						(this.sessionCount[i].SaveTextFile == keywordsID[j + QueueHelper.SearchFile(1661118)] ? 1 : 0)) != 0)
					{
						flag = QueueHelper.SearchFile(1661126) != 0;
					}
				}
				if ((flag ? 1 : 0) == QueueHelper.SearchFile(1661134))
				{ return this.sessionCount[i]; }
			}
			return null;
		}
		#endregion

		#region Construction

		internal EmulatorCollection()
		{
			this.keywordsCount = QueueHelper.SearchFile(1661490);
		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static EmulatorCollection UpdateXmlFile(Stream keywordsID, uint windowAvailable)
		{
			long setOn = keywordsID.Position;
			EmulatorCollection newClassification = new EmulatorCollection();

			if (windowAvailable > (uint)QueueHelper.SearchFile(1661142))
			{ newClassification.ConnectNode = (setOn + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661146); }

			// lockAvailable is read first and messageHandle second; messageHandle sets the number
			// of entries.
			newClassification.lockAvailable = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
			newClassification.messageHandle = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
			// Index
			newClassification.sessionCount = new ConnectionInfo[newClassification.messageHandle];
			// Each ConnectionInfo read consumes its fixed-size record and also fills in its
			// Encoding.
			for (int i = QueueHelper.SearchFile(1661150); i < newClassification.messageHandle; i += QueueHelper.SearchFile(1661158))
			{ newClassification.sessionCount[i] = ConnectionInfo.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1661154)); }

			// Content
			for (int i = QueueHelper.SearchFile(1661162); i < newClassification.SplitPage; i += QueueHelper.SearchFile(1661486))
			{
				// The entry's offset is tested against a QueueHelper threshold and against the
				// stream length. An entry that fails keeps an empty QuoteActivator.
				if ((newClassification.DisposeImage[i].EditPartition < (uint)QueueHelper.SearchFile(1661166) ? QueueHelper.SearchFile(1661170) : (newClassification.DisposeImage[i].EditPartition < keywordsID.Length ? 1 : 0)) != 0)
				{
					// Subtable offsets are added to setOn, the position where this structure
					// began, not to the current position.
					long orgPos = keywordsID.Seek(setOn + newClassification.DisposeImage[i].EditPartition, (SeekOrigin)QueueHelper.SearchFile(1661174));
					// OrderControl selects the subtable layout. A value matching none of the cases
					// below leaves the dictionary empty.
					newClassification.DisposeImage[i].OrderControl = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
					switch (newClassification.DisposeImage[i].OrderControl)
					{
						case 0:
							// A uniform map is just a set of data.
							ushort start = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							newClassification.DisposeImage[i].UnregisterXmlFile = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							// Each key in the loop's QueueHelper range maps to the single byte
							// read for it. The first ushort read above goes into start, which this
							// case does not use further.
							for (ushort j = (ushort)QueueHelper.SearchFile(1661178); j < QueueHelper.SearchFile(1661186); j = (ushort)(j + QueueHelper.SearchFile(1661182)))
							{ newClassification.DisposeImage[i].QuoteActivator[j] = ViewFactory.EnablePlugin(keywordsID, ref newClassification.logToken); }
							break;
						case 2:
							start = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);

							newClassification.DisposeImage[i].UnregisterXmlFile = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);

							// Reads a fixed-size table of ushort values. segmentCount ends as the
							// largest entry divided by a QueueHelper divisor, which sets how many
							// segment records follow.
							ushort[] segmentTable = new ushort[QueueHelper.SearchFile(1661190)];
							int segmentCount = QueueHelper.SearchFile(1661194);
							for (int j = QueueHelper.SearchFile(1661198); j < segmentTable.Length; j = j + QueueHelper.SearchFile(1661206))
							{
								segmentTable[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
								segmentCount = Math.Max(segmentCount, segmentTable[j] / QueueHelper.SearchFile(1661202));
							}

							// Five parallel arrays, all sized segmentCount plus a QueueHelper
							// value, so index j refers to the same segment in each.
							ushort[] segmentStarts = new ushort[segmentCount + QueueHelper.SearchFile(1661210)];
							ushort[] segmentLengths = new ushort[segmentCount + QueueHelper.SearchFile(1661214)];
							short[] segmentOffsets = new short[segmentCount + QueueHelper.SearchFile(1661218)];
							ushort[] segmentTablePtr = new ushort[segmentCount + QueueHelper.SearchFile(1661222)];
							long[] position = new long[segmentCount + QueueHelper.SearchFile(1661226)];
							for (int j = QueueHelper.SearchFile(1661230); (j > segmentCount ? 1 : 0) == QueueHelper.SearchFile(1661238); j += QueueHelper.SearchFile(1661234))
							{
								segmentStarts[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
								segmentLengths[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
								segmentOffsets[j] = ViewFactory.BatchBuildDomain(keywordsID, ref newClassification.logToken);
								// The position is captured just before the pointer field is read,
								// because the pointer counts from that spot and the later seek
								// adds the two together.
								position[j] = keywordsID.Position;
								segmentTablePtr[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							}

							for (int j = QueueHelper.SearchFile(1661242); (j > segmentCount ? 1 : 0) == QueueHelper.SearchFile(1661274); j += QueueHelper.SearchFile(1661270))
							{
								int segmentStart = segmentStarts[j];
								// Jumps to this segment's data. This uses the saved per-segment
								// position, not the current position, because the record loop has
								// already moved past it.
								long read = keywordsID.Seek(position[j] + segmentTablePtr[j], (SeekOrigin)QueueHelper.SearchFile(1661246));
								for (int k = QueueHelper.SearchFile(1661250); k < segmentLengths[j]; k += QueueHelper.SearchFile(1661266))
								{
									// The key combines the segment number, scaled and shifted by
									// QueueHelper values, with segmentStart + k. The ushort cast
									// below keeps only its low 16 bits.
									int index = (j * QueueHelper.SearchFile(1661254) << QueueHelper.SearchFile(1661258)) + (segmentStart + k);
									int value = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
									// The signed segment offset is reduced modulo a QueueHelper
									// value and added to each value read.
									value += segmentOffsets[j] % QueueHelper.SearchFile(1661262);
									newClassification.DisposeImage[i].QuoteActivator[(ushort)index] = value;
								}
							}
							break;
						case 4:
							// Build a mapping table
							int count = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							newClassification.DisposeImage[i].UnregisterXmlFile = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);

							// The segment count is a stored ushort divided by a QueueHelper value.
							ushort segments = (ushort)(ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken) / QueueHelper.SearchFile(1661278));

							// These three ushorts are read to keep the stream aligned; nothing
							// below uses them.
							ushort segbits = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							ushort lowbit = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							ushort dunno222 = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							// Four parallel arrays, one slot per segment: start, end, signed delta
							// and flag.
							ushort[] bstart = new ushort[segments];
							ushort[] bend = new ushort[segments];
							int[] bval = new int[segments];
							ushort[] bflag = new ushort[segments];
							// The arrays are filled in this stream order: all ends, one ushort
							// that is read and discarded, all starts, all deltas, then all flags.
							for (int j = QueueHelper.SearchFile(1661282); j < segments; j += QueueHelper.SearchFile(1661286))
							{ bend[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken); }
							ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							for (int j = QueueHelper.SearchFile(1661294); j < segments; j += QueueHelper.SearchFile(1661310))
							{
								bstart[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							}
							for (int j = QueueHelper.SearchFile(1661314); j < segments; j += QueueHelper.SearchFile(1661318))
							{
								bval[j] = ViewFactory.BatchBuildDomain(keywordsID, ref newClassification.logToken);
							}
							for (int j = QueueHelper.SearchFile(1661322); j < segments; j += QueueHelper.SearchFile(1661326))
							{
								bflag[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							}
							// The length already taken by the header and the four arrays is
							// subtracted. A QueueHelper comparison then replaces the count with
							// another QueueHelper value where it applies.
							count -= segments * QueueHelper.SearchFile(1661330) + QueueHelper.SearchFile(1661334);
							if ((count > QueueHelper.SearchFile(1661338) ? 1 : 0) == QueueHelper.SearchFile(1661342)) { count = QueueHelper.SearchFile(1661346); }
							// The words that remain after the segment arrays form segtable, which
							// is indexed by segments that use a flag.
							ushort[] segtable = new ushort[count / QueueHelper.SearchFile(1661350)];
							for (int j = QueueHelper.SearchFile(1661354); j < segtable.Length; j += QueueHelper.SearchFile(1661358))
							{
								segtable[j] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							}
							for (int j = QueueHelper.SearchFile(1661366); j < segments; j += QueueHelper.SearchFile(1661450))
							{
								// A segment is processed only when the comparison of its end with
								// a QueueHelper value matches. The inner loop then walks k up from
								// bstart[j] while its comparison with bend[j] matches.
								if ((bend[j] == QueueHelper.SearchFile(1661370) ? 1 : 0) == QueueHelper.SearchFile(1661374))
								{
									for (ushort k = bstart[j]; (k > bend[j] ? 1 : 0) == QueueHelper.SearchFile(1661446); k = (ushort)(k + QueueHelper.SearchFile(1661442)))
									{
										ushort val = (ushort)QueueHelper.SearchFile(1661378);
										// A flagged segment finds its value indirectly. The index
										// is built from the flag, the segment number, the segment
										// count and k's distance from the segment start, then
										// reduced modulo a QueueHelper value. An index out of
										// range leaves val at its default, and a zero slot in
										// segtable gives 0.
										if (bflag[j] > QueueHelper.SearchFile(1661382))
										{
											int index = ((bflag[j] + (j + QueueHelper.SearchFile(1661386)) * QueueHelper.SearchFile(1661390)) / QueueHelper.SearchFile(1661394) - (segments + QueueHelper.SearchFile(1661398)) + (k - bstart[j])) % QueueHelper.SearchFile(1661402);
											if ((index < QueueHelper.SearchFile(1661406) ? QueueHelper.SearchFile(1661410) : (index < segtable.Length ? 1 : 0)) != 0) { val = segtable[index] == 0 ? (ushort)0 : (ushort)((segtable[index] + bval[j]) % QueueHelper.SearchFile(1661414)); }
										}
										else
										{
											// An unflagged segment adds its delta directly to k,
											// reduced modulo a QueueHelper value.
											val = (ushort)((k + bval[j]) % QueueHelper.SearchFile(1661414));
										}
										newClassification.DisposeImage[i].QuoteActivator[k] = val;
										// For k inside a QueueHelper range, val may also be stored
										// under k masked by a QueueHelper value. Whether it is
										// stored depends on how the ContainsKey result compares
										// with another QueueHelper value.
										if ((k < QueueHelper.SearchFile(1661418) ? QueueHelper.SearchFile(1661426) : (k < QueueHelper.SearchFile(1661422) ? 1 : 0)) != 0)
										{
											ushort key = (ushort)(k & QueueHelper.SearchFile(1661430));
											if ((newClassification.DisposeImage[i].QuoteActivator.ContainsKey(key) ? 1 : 0) == QueueHelper.SearchFile(1661434)) { newClassification.DisposeImage[i].QuoteActivator[key] = val; }
										}
									}
								}
							}
							break;
						case 6:
							// The first ushort is read and discarded; then come UnregisterXmlFile,
							// the first key, and a count.
							ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							newClassification.DisposeImage[i].UnregisterXmlFile = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							ushort first = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							ushort last = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							for (ushort j = (ushort)QueueHelper.SearchFile(1661454); j < last; j = (ushort)(j + QueueHelper.SearchFile(1661458)))
							{
								// Keys start at first and increase with j. The ushort cast wraps
								// any key above 65535 back into range.
								newClassification.DisposeImage[i].QuoteActivator[(ushort)(j + first)] = ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							}
							break;
						case 12:
							// One ushort is skipped before the uint size. Groups are read only
							// when size passes a QueueHelper threshold.
							ViewFactory.AllocateOptions(keywordsID, ref newClassification.logToken);
							uint size = ViewFactory.UnregisterAction(keywordsID, ref newClassification.logToken);
							if (size > (uint)QueueHelper.SearchFile(1661462))
							{
								// highest is read to advance the stream; maps gives the number of
								// groups that follow.
								uint highest = ViewFactory.UnregisterAction(keywordsID, ref newClassification.logToken);
								uint maps = ViewFactory.UnregisterAction(keywordsID, ref newClassification.logToken);
								int rangeFirst, length, val;
								int mapIndex = QueueHelper.SearchFile(1661466);
								while (mapIndex < maps)
								{
									rangeFirst = (int)ViewFactory.UnregisterAction(keywordsID, ref newClassification.logToken);
									length = (int)ViewFactory.UnregisterAction(keywordsID, ref newClassification.logToken);
									val = (int)ViewFactory.UnregisterAction(keywordsID, ref newClassification.logToken);
									// Each group has rangeFirst, length and a starting value. k
									// runs from rangeFirst while its comparison with length
									// matches, and val increases by a QueueHelper step for each
									// key.
									for (int k = rangeFirst; (k > length ? 1 : 0) == QueueHelper.SearchFile(1661478); k += QueueHelper.SearchFile(1661474))
									{
										newClassification.DisposeImage[i].QuoteActivator[k] = val;
										val = val + QueueHelper.SearchFile(1661470);
									}
									mapIndex = mapIndex + QueueHelper.SearchFile(1661482);
								}
							}
							break;
					}
				}
			}
			return newClassification;
		}
		#endregion
	}

	#endregion

	#region XxxFactory
	/// <summary>
	/// One entry of EmulatorCollection: two ushort identifiers, a subtable offset, a FormEditor
	/// derived from the identifiers, and the mapping filled later from the subtable.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ConnectionInfo : ViewFactory
	{
		#region Accessors
		private ushort session;
		private ushort lastCategory;
		private uint previousLog;
		private ushort lastWindow;
		private ushort captionDisposed;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private FormEditor fontCount;
		/// <summary>
		/// Created in the constructor, so QuoteActivator starts empty rather than null. The
		/// QuoteActivator setter can replace it.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, int> categoryID;

		#endregion

		#region Construction

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ConnectionInfo()
		{
			this.categoryID = new System.Collections.Generic.Dictionary<int, int>();
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort ConnectFile
		{
			get { return this.session; }
			set { this.session = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort SaveTextFile
		{
			get { return this.lastCategory; }
			set { this.lastCategory = value; }
		}

		internal uint EditPartition
		{
			get { return this.previousLog; }
			set { this.previousLog = value; }
		}


		internal ushort OrderControl
		{
			get { return this.lastWindow; }
			set { this.lastWindow = value; }
		}

		internal ushort UnregisterXmlFile
		{
			get { return this.captionDisposed; }
			set { this.captionDisposed = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public FormEditor Encoding
		{
			get { return this.fontCount; }
			set { this.fontCount = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.Generic.Dictionary<int, int> QuoteActivator
		{
			get { return this.categoryID; }
			set { this.categoryID = value; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// Reads the two identifiers and a uint offset in that order, then derives Encoding from
		/// the two identifiers. The subtable itself is not read here; EmulatorCollection fills it.
		/// </summary>
		internal static ConnectionInfo UpdateXmlFile(Stream keywordsID, int windowAvailable)
		{
			long setOn = keywordsID.Position;
			ConnectionInfo sysTuple = new ConnectionInfo();
			if (windowAvailable > QueueHelper.SearchFile(1661494))
			{ sysTuple.ConnectNode = (setOn + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661498); }
			sysTuple.session = ViewFactory.AllocateOptions(keywordsID, ref sysTuple.logToken);
			sysTuple.lastCategory = ViewFactory.AllocateOptions(keywordsID, ref sysTuple.logToken);
			sysTuple.previousLog = ViewFactory.UnregisterAction(keywordsID, ref sysTuple.logToken);
			sysTuple.Encoding = ConnectionInfo.ConnectDatabase(sysTuple.session, sysTuple.lastCategory);
			return sysTuple;
		}

		/// <summary>
		/// Eleven checks run in order and the first one that holds decides the FormEditor. Each
		/// check compares keywordsID and, when it matches, windowAvailable against QueueHelper
		/// values; the second check compares keywordsID with 0 directly. If no check holds, the
		/// final QueueHelper value is returned.
		/// </summary>
		internal static FormEditor ConnectDatabase(int keywordsID, int windowAvailable)
		{
			if ((keywordsID != QueueHelper.SearchFile(1661502) ? QueueHelper.SearchFile(1661510) : (windowAvailable == QueueHelper.SearchFile(1661506) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661514); }

			if ((keywordsID != 0 ? QueueHelper.SearchFile(1661522) : (windowAvailable == QueueHelper.SearchFile(1661518) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661526); }

			if ((keywordsID != QueueHelper.SearchFile(1661530) ? QueueHelper.SearchFile(1661538) : (windowAvailable == QueueHelper.SearchFile(1661534) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661542); }

			if ((keywordsID != QueueHelper.SearchFile(1661546) ? QueueHelper.SearchFile(1661554) : (windowAvailable == QueueHelper.SearchFile(1661550) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661558); }

			if ((keywordsID != QueueHelper.SearchFile(1661562) ? QueueHelper.SearchFile(1661570) : (windowAvailable == QueueHelper.SearchFile(1661566) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661574); }

			if ((keywordsID != QueueHelper.SearchFile(1661578) ? QueueHelper.SearchFile(1661586) : (windowAvailable == QueueHelper.SearchFile(1661582) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661590); }

			if ((keywordsID != QueueHelper.SearchFile(1661594) ? QueueHelper.SearchFile(1661602) : (windowAvailable == QueueHelper.SearchFile(1661598) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661606); }

			if ((keywordsID != QueueHelper.SearchFile(1661610) ? QueueHelper.SearchFile(1661618) : (windowAvailable == QueueHelper.SearchFile(1661614) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661622); }

			if ((keywordsID != QueueHelper.SearchFile(1661626) ? QueueHelper.SearchFile(1661634) : (windowAvailable == QueueHelper.SearchFile(1661630) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661638); }

			if ((keywordsID != QueueHelper.SearchFile(1661642) ? QueueHelper.SearchFile(1661650) : (windowAvailable == QueueHelper.SearchFile(1661646) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661654); }

			if ((keywordsID != QueueHelper.SearchFile(1661658) ? QueueHelper.SearchFile(1661666) : (windowAvailable == QueueHelper.SearchFile(1661662) ? 1 : 0)) != 0)
			{ return (FormEditor)QueueHelper.SearchFile(1661670); }

			return (FormEditor)QueueHelper.SearchFile(1661674);
		}


		#endregion

	}

	#endregion
}
