/*
 * Parses a header of five ushort values tagged Gsub, then uses the last three as offsets from the
 * header's first byte to three sub-structures. Each sub-parser starts after its own Seek, so none
 * depends on where the previous one left the stream. The EditorManager argument goes only to
 * ContextProvider. LineResolver receives this instance while it is still being built: its ushort
 * fields and first two sub-structures are set, but EditCondition is still null.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class QueueEditor : OtfTable
	{
		private ushort lastTimer;
		private ushort reasonCount;
		private ushort queryID;
		private ushort keywordsHandle;
		private ushort cancelEnabled;
		private ResourceInvoker rootFilter;
		private ContextProvider versionCount;
		private LineResolver handlerPosition;

		internal QueueEditor() : base () { tag = OtfTableTag.Gsub; }

		#region ReadWrite Properties

		internal ushort ReplaceAddin
		{
			get { return lastTimer; }
			set { lastTimer = value; }
		}

		internal ushort ResolveAssembly
		{
			get { return reasonCount; }
			set { reasonCount = value; }
		}

		internal ushort SortForm
		{
			get { return queryID; }
			set { queryID = value; }
		}

		internal ushort PrintSelection
		{
			get { return keywordsHandle; }
			set { keywordsHandle = value; }
		}

		internal ushort FreeProject
		{
			get { return cancelEnabled; }
			set { cancelEnabled = value; }
		}

		internal ResourceInvoker ToggleStub
		{
			get { return rootFilter; }
			set { rootFilter = value; }
		}

		internal ContextProvider FindMenu
		{
			get { return versionCount; }
			set { versionCount = value; }
		}

		internal LineResolver EditCondition
		{
			get { return handlerPosition; }
			set { handlerPosition = value; }
		}

		#endregion

		internal static QueueEditor ExtractToolbox (Stream lastTimer, uint reasonCount, EditorManager sessionList)
		{
			// The start position is kept because every offset below is relative to it, not to the
			// stream's current position after the header.
			long l = lastTimer.Position;
			QueueEditor instance = new QueueEditor ();

			if (reasonCount > 0)
				instance.IsValid = ((l + reasonCount) <= lastTimer.Length);

			instance.lastTimer = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.reasonCount = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.queryID = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.keywordsHandle = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.cancelEnabled = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			// With a start of 1000 and SortForm 26, parsing begins at byte 1026. An offset of 0
			// would restart at the header itself.
			long m = lastTimer.Seek (l + instance.queryID, SeekOrigin.Begin);

			instance.rootFilter = ResourceInvoker.ExtractToolbox (lastTimer, 0);

			m = lastTimer.Seek (l + instance.keywordsHandle, SeekOrigin.Begin);

			instance.versionCount = ContextProvider.ExtractToolbox (lastTimer, 0, sessionList);

			lastTimer.Seek (l + instance.cancelEnabled, SeekOrigin.Begin);

			instance.handlerPosition = LineResolver.ExtractToolbox (lastTimer, 0, null, instance);

			return instance;
		}
	}
}
