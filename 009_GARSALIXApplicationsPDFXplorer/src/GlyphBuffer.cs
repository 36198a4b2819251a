using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The glyph buffer the shaping steps and the GSUB/GPOS lookups work on (written from its
	/// callers): the entries (NavigateAssembly) with their positions (SearchLine), a cursor
	/// (SelectResource) into the input, and an output run that substitutions fill (AttachToolbox
	/// starts it, DisposeDockingPane makes it the input again).
	/// </summary>
	public class GlyphBuffer
	{
		internal const int UnsafeToBreak = 1, UnsafeToConcat = 2;

		private SymbolToken keywordsID;
		private PcitureHelper[] windowAvailable2;
		private PcitureHelper[] firstCategory;
		private PluginType[] lastHandler;
		private int uriSet, urlCollection;
		private bool previousLock, urlLength;
		private int serial;

		/// <summary>Scratch flags that the steps raise for later steps.</summary>
		internal int pathCollection;
		/// <summary>Buffer flags.</summary>
		internal int versionMap;
		/// <summary>Operations left before a nested lookup gives up.</summary>
		internal int windowAvailable = int.MaxValue;

		/// <summary>One entry per code point, each its own cluster.</summary>
		internal GlyphBuffer(int[] keywordsID, SymbolToken windowAvailable)
		{
			this.keywordsID = windowAvailable;
			uriSet = keywordsID.Length;
			windowAvailable2 = new PcitureHelper[uriSet];
			for (int i = 0; i < uriSet; i++)
			{
				windowAvailable2[i] = new PcitureHelper();
				windowAvailable2[i].AttachView = windowAvailable2[i].ExitProject = keywordsID[i];
				windowAvailable2[i].ResolvePane = i;
			}
			firstCategory = windowAvailable2;
			Positions();
		}

		internal SymbolToken DisconnectBitmap { get { return keywordsID; } }
		internal PcitureHelper[] NavigateAssembly { get { return windowAvailable2; } }
		internal PluginType[] SearchLine { get { return lastHandler; } }
		internal int UncheckTextFile { get { return uriSet; } }
		internal int SelectResource { get; set; }
		internal int AllocateNode { get { return urlCollection; } }
		internal int AllocateTemplate { get { return previousLock ? urlCollection : SelectResource; } }
		internal int ReplaceFunction { get { return uriSet - SelectResource; } }
		internal int CopyProcess { get; set; }
		internal bool GenerateRegistry { get { return urlLength; } }
		/// <summary>Set when a nested lookup ran out of operations.</summary>
		internal bool SaveComponent { get; set; }
		internal PcitureHelper[] OutInfo { get { return firstCategory; } }

		internal PcitureHelper RegisterConfig() { return windowAvailable2[SelectResource]; }
		internal PcitureHelper RegisterConfig(int keywordsID) { return windowAvailable2[SelectResource + keywordsID]; }
		/// <summary>The last entry of the output run.</summary>
		internal PcitureHelper ExitTemplate() { return firstCategory[urlCollection > 0 ? urlCollection - 1 : 0]; }

		/// <summary>Fresh zero positions for every entry.</summary>
		internal void QuoteRegistry()
		{
			Positions();
			urlLength = true;
		}

		private void Positions()
		{
			lastHandler = new PluginType[Math.Max(uriSet, windowAvailable2.Length)];
			for (int i = 0; i < lastHandler.Length; i++)
				lastHandler[i] = new PluginType();
		}

		internal void AttachToolbox()
		{
			previousLock = true;
			urlLength = false;
			urlCollection = 0;
			firstCategory = new PcitureHelper[Math.Max(uriSet, 8)];
		}

		/// <summary>Copies the rest of the input and makes the output the input.</summary>
		internal void DisposeDockingPane()
		{
			if (!previousLock)
				return;
			while (SelectResource < uriSet)
				QuoteAssembly();
			previousLock = false;
			windowAvailable2 = firstCategory;
			uriSet = urlCollection;
			urlCollection = 0;
			SelectResource = 0;
			if (lastHandler.Length < windowAvailable2.Length)
				Positions();
		}

		private void Output(PcitureHelper keywordsID)
		{
			if (urlCollection == firstCategory.Length)
				Array.Resize(ref firstCategory, firstCategory.Length * 2);
			firstCategory[urlCollection++] = keywordsID;
		}

		internal void QuoteAssembly()
		{
			if (previousLock)
				Output(windowAvailable2[SelectResource]);
			SelectResource++;
		}

		internal void EditMenu() { SelectResource++; }

		internal bool SaveSymbol(int keywordsID)
		{
			windowAvailable2[SelectResource].AttachView = keywordsID;
			QuoteAssembly();
			return true;
		}

		/// <summary>Inserts a copy of the current entry (of the last output one at the end) with the glyph.</summary>
		internal bool FindDialog(int keywordsID)
		{
			PcitureHelper g = SelectResource < uriSet ? windowAvailable2[SelectResource] : urlCollection > 0 ? firstCategory[urlCollection - 1] : null;
			g = g == null ? new PcitureHelper() : new PcitureHelper(g);
			g.AttachView = keywordsID;
			Output(g);
			return true;
		}

		/// <summary>Drops the current entry; its cluster joins a neighbour's unless another entry keeps it.</summary>
		internal void LoadDeployment()
		{
			int cluster = windowAvailable2[SelectResource].ResolvePane;
			bool survives = (SelectResource + 1 < uriSet && windowAvailable2[SelectResource + 1].ResolvePane == cluster)
				|| (urlCollection > 0 && firstCategory[urlCollection - 1].ResolvePane == cluster);
			if (!survives && urlCollection > 0)
			{
				int old = firstCategory[urlCollection - 1].ResolvePane;
				if (cluster < old)
					for (int i = urlCollection; i > 0 && firstCategory[i - 1].ResolvePane == old; i--)
						firstCategory[i - 1].CheckDeployment(cluster, windowAvailable2[SelectResource].CheckBookmark);
			}
			else if (!survives && SelectResource + 1 < uriSet)
				TestNetwork(SelectResource, SelectResource + 2);
			SelectResource++;
		}

		/// <summary>Moves the output end to position keywordsID of the output run.</summary>
		internal bool ConnectAction(int keywordsID)
		{
			if (!previousLock)
			{
				SelectResource = keywordsID;
				return true;
			}
			while (urlCollection < keywordsID && SelectResource < uriSet)
				QuoteAssembly();
			if (urlCollection > keywordsID)
			{
				int count = urlCollection - keywordsID;
				if (SelectResource < count)
				{
					int shift = count - SelectResource;
					PcitureHelper[] a = new PcitureHelper[uriSet + shift];
					Array.Copy(windowAvailable2, SelectResource, a, SelectResource + shift, uriSet - SelectResource);
					windowAvailable2 = a;
					uriSet += shift;
					SelectResource += shift;
				}
				while (count-- > 0)
					windowAvailable2[--SelectResource] = firstCategory[--urlCollection];
			}
			return urlCollection == keywordsID;
		}

		/// <summary>The end of the run of entries with the same syllable that starts at keywordsID.</summary>
		internal int SplitActivator(int keywordsID)
		{
			if (keywordsID >= uriSet)
				return uriSet;
			byte syllable = windowAvailable2[keywordsID].FormatTextFile;
			while (++keywordsID < uriSet && windowAvailable2[keywordsID].FormatTextFile == syllable)
			{
			}
			return keywordsID;
		}

		internal int SaveConfig() { return ++serial; }

		/// <summary>Gives the entries from keywordsID up to windowAvailable the smallest cluster among them.</summary>
		internal void TestNetwork(int keywordsID, int windowAvailable)
		{
			if (windowAvailable - keywordsID < 2)
				return;
			int cluster = windowAvailable2[keywordsID].ResolvePane;
			for (int i = keywordsID + 1; i < windowAvailable; i++)
				cluster = Math.Min(cluster, windowAvailable2[i].ResolvePane);
			if (cluster != windowAvailable2[windowAvailable - 1].ResolvePane)
				while (windowAvailable < uriSet && windowAvailable2[windowAvailable - 1].ResolvePane == windowAvailable2[windowAvailable].ResolvePane)
					windowAvailable++;
			if (cluster != windowAvailable2[keywordsID].ResolvePane)
				while (SelectResource < keywordsID && windowAvailable2[keywordsID - 1].ResolvePane == windowAvailable2[keywordsID].ResolvePane)
					keywordsID--;
			if (SelectResource == keywordsID && windowAvailable2[keywordsID].ResolvePane != cluster)
				for (int i = urlCollection; i > 0 && firstCategory[i - 1].ResolvePane == windowAvailable2[keywordsID].ResolvePane; i--)
					firstCategory[i - 1].CheckDeployment(cluster);
			for (int i = keywordsID; i < windowAvailable; i++)
				windowAvailable2[i].CheckDeployment(cluster);
		}

		/// <summary>
		/// Reverses the run while keeping the entries of each group in their order: a group is a
		/// run of neighbours that keywordsID pairs; windowAvailable also merges each group's clusters.
		/// </summary>
		internal void InsertActivity(PcitureHelper.CommandStack keywordsID, bool windowAvailable)
		{
			int start = 0;
			for (int i = 1; i <= uriSet; i++)
			{
				if (i < uriSet && keywordsID.ExtractControl(windowAvailable2[i - 1], windowAvailable2[i]))
					continue;
				if (windowAvailable)
					TestNetwork(start, i);
				Array.Reverse(windowAvailable2, start, i - start);
				Array.Reverse(lastHandler, start, i - start);
				start = i;
			}
			Array.Reverse(windowAvailable2, 0, uriSet);
			Array.Reverse(lastHandler, 0, uriSet);
		}

		internal void SaveConnection(int keywordsID, int windowAvailable) { Mark(windowAvailable2, keywordsID, Math.Min(windowAvailable, uriSet), UnsafeToBreak | UnsafeToConcat); }
		internal void QuoteCondition(int keywordsID, int windowAvailable) { Mark(windowAvailable2, keywordsID, Math.Min(windowAvailable, uriSet), UnsafeToConcat); }
		internal void ClearDomain(int keywordsID, int windowAvailable) { MarkFromOutput(keywordsID, windowAvailable, UnsafeToBreak | UnsafeToConcat); }
		internal void PublishImage(int keywordsID, int windowAvailable) { MarkFromOutput(keywordsID, windowAvailable, UnsafeToConcat); }

		/// <summary>Flags the entries of the range that are not of its first cluster.</summary>
		private void Mark(PcitureHelper[] a, int start, int end, int flag)
		{
			if (end - start < 2)
				return;
			int cluster = int.MaxValue;
			for (int i = start; i < end; i++)
				cluster = Math.Min(cluster, a[i].ResolvePane);
			for (int i = start; i < end; i++)
				if (a[i].ResolvePane != cluster)
					a[i].CheckBookmark |= flag;
		}

		/// <summary>The range runs from output position keywordsID to input position windowAvailable (in place without an output run).</summary>
		private void MarkFromOutput(int keywordsID, int windowAvailable, int flag)
		{
			if (!previousLock)
			{
				Mark(windowAvailable2, keywordsID, Math.Min(windowAvailable, uriSet), flag);
				return;
			}
			int cluster = int.MaxValue;
			for (int i = keywordsID; i < urlCollection; i++)
				cluster = Math.Min(cluster, firstCategory[i].ResolvePane);
			for (int i = SelectResource; i < windowAvailable && i < uriSet; i++)
				cluster = Math.Min(cluster, windowAvailable2[i].ResolvePane);
			for (int i = keywordsID; i < urlCollection; i++)
				if (firstCategory[i].ResolvePane != cluster)
					firstCategory[i].CheckBookmark |= flag;
			for (int i = SelectResource; i < windowAvailable && i < uriSet; i++)
				if (windowAvailable2[i].ResolvePane != cluster)
					windowAvailable2[i].CheckBookmark |= flag;
		}
	}
}
