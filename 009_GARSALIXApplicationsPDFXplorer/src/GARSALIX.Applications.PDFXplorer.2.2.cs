/*
 * Parses offset-based binary tables from a Stream and uses them to rewrite arrays of ushort ids.
 * Each reader saves the stream position at the start of its table and reads counts and ushort
 * offsets. It then seeks to that start plus each nonzero offset to parse the nested objects, so
 * the stream must be at the table start on entry. Each CopyMenu scans the ids left to right and
 * tries to match a pattern at each position. On a match it emits ids mapped through
 * BuildComponent.ChangeNode.ExtractNode and skips the matched run; unmatched ids are copied
 * through unchanged.
 */
using System.IO;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class ToolbarManager : IconDictionary
	{
		/// <summary>
		/// Matched backwards from the id just before the current position; slot k is tested against
		/// ids[j - 1 - k].
		/// </summary>
		private EditorDictionary[] idCollection;		
		/// <summary>
		/// Matched forwards starting at the current position; its length is how far CopyMenu
		/// advances after a match.
		/// </summary>
		private EditorDictionary[] previousContainer;		
		/// <summary>
		/// Matched forwards immediately after the previousContainer run, starting at ids[j +
		/// previousContainer.Length].
		/// </summary>
		private EditorDictionary[] categoryCache;
		/// <summary>
		/// Flat pairs (position offset, ExtractNode index), so it always has an even length of
		/// twice the stored pair count.
		/// </summary>
		private int[] outputAvailable;

		internal ToolbarManager()
		{
		}

        #region Properties

        internal EditorDictionary[] EnableToolbox
		{
			get { return (this.idCollection); }
		}

		internal EditorDictionary[] ListCondition
		{
			get { return (this.previousContainer); }
		}

		internal EditorDictionary[] DeleteXmlFile
		{
			get { return (this.categoryCache); }
		}

		internal int[] EditTemplate
		{
			get { return (this.outputAvailable); }
		}

        #endregion

        #region Fields

		/// <summary>
		/// The stream must be at the table start, because every offset is added to i. All counts,
		/// offset lists and pairs are read in sequence first; only then does the method seek away
		/// to parse each sequence entry. Entries whose offset is zero stay null.
		/// </summary>
		internal static ToolbarManager BatchBuildStore(Stream s)
		{
			long i = s.Position;
			ToolbarManager m = new ToolbarManager();

			// lockLength is passed by reference to every read on this object, so it is shared
			// state across the whole parse.
			m.nameAvailable = PcitureCollection.ExitNetwork(s, ref m.lockLength);
			ushort j = PcitureCollection.ExitNetwork(s, ref m.lockLength);
            ushort[] k = new ushort[j];
			PcitureCollection.FormatStore(s, k, ref m.lockLength);
			m.idCollection = new EditorDictionary[j];

            ushort q = PcitureCollection.ExitNetwork(s, ref m.lockLength);
            ushort[] r = new ushort[q];
            PcitureCollection.FormatStore(s, r, ref m.lockLength);
            m.previousContainer = new EditorDictionary[q];

            ushort t = PcitureCollection.ExitNetwork(s, ref m.lockLength);
            ushort[] u = new ushort[t];
            PcitureCollection.FormatStore(s, u, ref m.lockLength);
            m.categoryCache = new EditorDictionary[t];

            ushort v = PcitureCollection.ExitNetwork(s, ref m.lockLength);
			// Two ints are read per pair. For example, a count of 3 gives 6 ints.
			m.outputAvailable = new int[v * 2];
			PcitureCollection.ReduceDatabase(s, m.outputAvailable, ref m.lockLength);

			for (int x = 0; x < j; x += 1)
			{
				if (k[x] > 0)
				{
					// Offsets are relative to the table start saved in i, not to the current
					// position, which the previous seeks have already moved.
					long y = s.Seek(i + k[x], SeekOrigin.Begin);
					m.idCollection[x] = EditorDictionary.ToggleDirectory(s);
				}
			}

            for (int z = 0; z < q; z += 1)
            {
                if (r[z] > 0)
                {
                    long aa = s.Seek(i + r[z], SeekOrigin.Begin);
                    m.previousContainer[z] = EditorDictionary.ToggleDirectory(s);
                }
            }

            for (int ab = 0; ab < t; ab += 1)
            {
                if (u[ab] > 0)
                {
                    long ac = s.Seek(i + u[ab], SeekOrigin.Begin);
                    m.categoryCache[ab] = EditorDictionary.ToggleDirectory(s);
                }
            }

			return m;
		}

		#endregion

        #region IconDictionary Members

		/// <summary>
		/// Matching at each position j has three stages, and all must pass. The forward run from j
		/// must match previousContainer, the backward run from j-1 must match idCollection, and the
		/// run after the forward part must match categoryCache. Only then are the pairs applied.
		/// Only ids named by a pair are emitted for the matched run; the other ids in it are
		/// dropped. Example: previousContainer has 2 entries, idCollection has 1, categoryCache is
		/// empty, and there is one pair (0, n). With ids [10,20,30], position 0 fails because
		/// nothing lies before it. Position 1 matches, so the output is [10, mapped 20] and 30 is
		/// consumed.
		/// </summary>
		internal override ushort[] CopyMenu(params ushort[] ids)
		{
			List<ushort> target = new List<ushort>(ids.Length);
			bool flag;
			int j = 0;

			for (; j < ids.Length; j += 1)
			{
				flag = false;
				int k = 0;
				int i = j;

				// The loop stops at the first element whose DetachContext returns -1; reaching the
				// end of ids also stops it early. In both cases k stays short of the length and
				// the stage fails.
				while (i < ids.Length && k < this.previousContainer.Length)
				{
					if (this.previousContainer[k].DetachContext(ids[i]) == -1)
						break;
					i += 1;
					k += 1;
				}

				if (k == this.previousContainer.Length)
				{
					k = 0;
					// The backward stage checks ids from j-1 down to 0. At j = 0 it tests nothing,
					// so it can pass only when idCollection is empty.
					i = j - 1;

					while (i >= 0 && k < this.idCollection.Length)
					{
						if (this.idCollection[k].DetachContext(ids[i]) == -1)
							break;
						i -= 1;
						k += 1;
					}

					if (k == this.idCollection.Length)
					{
						k = 0;
						// The run after the matched forward part starts here. If it would pass the
						// end of ids, the loop exits with k too small and there is no match.
						i = j + this.previousContainer.Length;

						while (i < ids.Length && k < this.categoryCache.Length)
						{
							if (this.categoryCache[k].DetachContext(ids[i]) == -1)
								break;
							i += 1;
							k += 1;
						}

						if (k == this.categoryCache.Length)
						{
							k = 0;

							for (; k < this.outputAvailable.Length; k += 2)
							{
								// Only the low 16 bits of each int are used, so each value is in
								// the range 0..65535.
								int dataLengthStart = (this.outputAvailable[k] & 0xFFFF);
								int cultureInvariant = (this.outputAvailable[k + 1] & 0xFFFF);

								// A pair whose position lies past the end of ids is skipped, and
								// the other pairs still apply.
								if (j + dataLengthStart >= ids.Length)
									continue;

								int value = ids[j + dataLengthStart];
								// The mapped result is cut to 16 bits before it is stored.
								value = (ushort)((BuildComponent.ChangeNode.ExtractNode[cultureInvariant] as SelectionEventArgs).SplitDevice(value));
								target.Add((ushort)value);
							}

							flag = true;
							// This sets j to the last index of the forward run, and the loop's own
							// increment then moves past it. For example, with j = 1 and a length
							// of 2, j becomes 2 and the next test is at 3.
							j = j + this.previousContainer.Length - 1;
						}
					}
				}

				if (flag)
					continue;

				target.Add(ids[j]);
			}

			return (target.ToArray());
		}

		internal override bool DisconnectEditor(int sortType)
		{
			// The first forward-sequence entry decides, because every match must begin with an id
			// that it accepts.
			return (this.previousContainer[0].DisconnectEditor(sortType));
		}

		#endregion

		public override string ToString()
		{
			return (DeploymentProvider.FindCondition(417001));
		}
	}

	internal class SelectionManager : Assembly
	{
		/// <summary>
		/// lockID gives each current id an index into userDataLength; -1 means the id is not
		/// covered.
		/// </summary>
		private EditorDictionary lockID;
		/// <summary>
		/// Groups of candidate rules, indexed by the result of lockID.DetachContext. Within a group
		/// the rules are tried in stored order.
		/// </summary>
		private PartitionResolver[][] userDataLength;

		internal SelectionManager()
		{
		}

		#region Properties

		internal EditorDictionary FindDirectory
		{
			get { return (this.lockID); }
		}

		internal PartitionResolver[][] DeleteImage
		{
			get { return (this.userDataLength); }
		}

		#endregion

		#region Fields

		/// <summary>
		/// Uses a two-level offset layout. Group offsets are relative to the table start i, while
		/// rule offsets inside a group are relative to that group's own start, i + q[t]. A zero
		/// group offset leaves a null group.
		/// </summary>
		internal static SelectionManager JoinComponent(Stream stream)
		{
			long i = stream.Position;
			SelectionManager n = new SelectionManager();

			n.nameAvailable = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort o = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort p = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort[] q = new ushort[p];
			PcitureCollection.FormatStore(stream, q, ref n.lockLength);

			if (o > 0)
			{
				long r = stream.Seek(i + o, SeekOrigin.Begin);
				n.lockID = EditorDictionary.ToggleDirectory(stream);
			}

			// Group slots are allocated only after the lockID seek, so the count p must already be
			// saved from the header read.
			n.userDataLength = new PartitionResolver[p][];
			ushort s;

			for (int t = 0; t < p; t += 1)
			{
				if (q[t] > 0)
				{
					long u = stream.Seek(i + q[t], SeekOrigin.Begin);
					s = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
					ushort[] v = new ushort[s];
					PcitureCollection.FormatStore(stream, v, ref n.lockLength);
					n.userDataLength[t] = new PartitionResolver[s];

					for (int w = 0; w < s; w += 1)
					{
						long x = stream.Seek(i + q[t] + v[w], SeekOrigin.Begin);
						n.userDataLength[t][w] = PartitionResolver.ToggleDirectory(stream);
					}
				}
			}

			return n;
		}

		#endregion

		#region IconDictionary Members

		internal override bool DisconnectEditor(int sortType)
		{
			return (this.lockID.DisconnectEditor(sortType));
		}

		/// <summary>
		/// The current id selects a rule group through lockID. Its rules are tried in order against
		/// the ids that follow, and the first rule whose DisposeToolbox equals ids[j+1..] exactly
		/// wins. Example: DisposeToolbox is [7,8], ids are [5,7,8,9], and 5 is covered. The rule
		/// matches at j = 0 and the pairs are applied. j then becomes 2, the loop moves to 3, and 9
		/// is copied through.
		/// </summary>
		internal override ushort[] CopyMenu(params ushort[] ids)
		{
			List<ushort> target = new List<ushort>(ids.Length);
			bool flag;
			int j = 0;

			for (; j < ids.Length; j += 1)
			{
				flag = false;
				int k = this.lockID.DetachContext(ids[j]);

				// An index beyond the number of groups is treated like no coverage, so the id is
				// copied through unchanged.
				if (k != -1 && k < this.userDataLength.Length)
				{
					PartitionResolver[] dts = this.userDataLength[k];
					PartitionResolver d;

					int i = 0;

					for (; i < dts.Length; i += 1)
					{
						d = dts[i];
						int x = 0;
						int y = j + 1;

						while (y < ids.Length && x < d.DisposeToolbox.Length)
						{
							if (ids[y] != d.DisposeToolbox[x])
								break;
							y += 1;
							x += 1;
						}

						if (x == d.DisposeToolbox.Length)
						{
							int[] meth = d.EditTemplate;
							x = 0;

							for (; x < meth.Length; x += 2)
							{
								int i1 = meth[x];
								int i2 = meth[x + 1];

								// A pair position may be 0, meaning the current id, up to
								// DisposeToolbox.Length; positions outside that range are ignored.
								if (i1 < 0 || i1 > d.DisposeToolbox.Length)
									continue;

								// After a match, DisposeToolbox[i1 - 1] equals ids[j + i1], so the
								// value is read from the rule rather than from ids.
								int value = i1 == 0 ? ids[j] : d.DisposeToolbox[i1 - 1];
								value = (ushort)((BuildComponent.ChangeNode.ExtractNode[i2] as SelectionEventArgs).SplitDevice(value));
								target.Add((ushort)value);
							}

							flag = true;
							// This skips the matched following ids, and the loop increment then
							// skips the current one.
							j += d.DisposeToolbox.Length;
							break;
						}
					}
				}

				if (flag)
					continue;

				target.Add(ids[j]);
			}

			return (target.ToArray());
		}
		#endregion

		public override string ToString()
		{
			return (DeploymentProvider.FindCondition(417099));
		}
	}

	internal class AssistantStack : Assembly
	{
		private EditorDictionary lockID;
		/// <summary>
		/// Maps ids to class values through ViewAddin. Rule lookup and rule matching both use
		/// classes instead of raw ids.
		/// </summary>
		private ProjectResolver uriDisposed;
		private PartitionResolver[][] userDataLength;

		internal AssistantStack()
		{
		}

        #region Properties

        internal ProjectResolver DisconnectDrive
		{
			get { return (this.uriDisposed); }
		}

		internal PartitionResolver[][] DeleteImage
		{
			get { return (this.userDataLength); }
		}

        #endregion

        #region Fields

        /// <summary>
        /// Has the same layout as SelectionManager.JoinComponent, plus a second header offset p to
        /// the class mapping. The group count and group offsets follow both header offsets.
        /// </summary>
        internal static AssistantStack FreePlugin(Stream stream)
		{
			long i = stream.Position;
			AssistantStack n = new AssistantStack();

			n.nameAvailable = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort o = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort p = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort q = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort[] r = new ushort[q];
			PcitureCollection.FormatStore(stream, r, ref n.lockLength);

			if (o > 0)
			{
				long s = stream.Seek(i + o, SeekOrigin.Begin);
				n.lockID = EditorDictionary.ToggleDirectory(stream);
			}

			if (p > 0)
			{
				long t = stream.Seek(i + p, SeekOrigin.Begin);
				n.uriDisposed = ProjectResolver.ToggleDirectory(stream);
			}

			n.userDataLength = new PartitionResolver[q][];
			ushort u;

			for (int v = 0; v < q; v += 1)
			{
				if (r[v] > 0)
				{
					long w = stream.Seek(i + r[v], SeekOrigin.Begin);
					u = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
					ushort[] x = new ushort[u];
					PcitureCollection.FormatStore(stream, x, ref n.lockLength);
					n.userDataLength[v] = new PartitionResolver[u];

					for (int y = 0; y < u; y += 1)
					{
						long z = stream.Seek(i + r[v] + x[y], SeekOrigin.Begin);
						n.userDataLength[v][y] = PartitionResolver.ToggleDirectory(stream);
					}
				}
			}

			return n;
		}
		#endregion

		#region IconDictionary Members

		internal override bool DisconnectEditor(int sortType)
		{
			return (this.lockID.DisconnectEditor(sortType));
		}

		/// <summary>
		/// Works like SelectionManager.CopyMenu, with two differences. lockID only gates whether
		/// the current id is covered at all, and the group is chosen by the class of ids[j].
		/// DisposeToolbox holds class values, so each following id is converted with ViewAddin
		/// before it is compared. The emitted value is the actual id at ids[j + i1], not the class.
		/// </summary>
		internal override ushort[] CopyMenu(params ushort[] ids)
		{
			List<ushort> target = new List<ushort>(ids.Length);
			bool flag;
			int j = 0;

			for (; j < ids.Length; j += 1)
			{
				flag = false;
				int l = lockID.DetachContext(ids[j]);

				if (l != -1)
				{
					int i = this.uriDisposed.ViewAddin(ids[j]);

					if (i != -1 && i < this.userDataLength.Length)
					{
						PartitionResolver[] dts = userDataLength[i];
						PartitionResolver d;

						int k = 0;

						for (; k < dts.Length; k += 1)
						{
							d = dts[k];
							int x = 0;
							int y = j + 1;

							while (y < ids.Length && x < d.DisposeToolbox.Length)
							{
								// This reuses i as a scratch class value; the group index has
								// already been used to fetch dts.
								i = uriDisposed.ViewAddin(ids[y]);
								if (i != d.DisposeToolbox[x])
									break;
								y += 1;
								x += 1;
							}

							if (x == d.DisposeToolbox.Length)
							{
								int[] meth = d.EditTemplate;
								x = 0;

								for (; x < meth.Length; x += 2)
								{
									int i1 = meth[x];
									int i2 = meth[x + 1];

									if (i1 < 0 || i1 > d.DisposeToolbox.Length)
										continue;

									// The id must come from ids here, because the rule stores only
									// classes. i1 is at most DisposeToolbox.Length, so the index
									// stays inside the matched run.
									int value = ids[j + i1];
									value = (ushort)((BuildComponent.ChangeNode.ExtractNode[i2] as SelectionEventArgs).SplitDevice(value));
									target.Add((ushort)value);
								}

								flag = true;
								j += d.DisposeToolbox.Length;
								break;
							}
						}
					}
				}

				if (flag)
					continue;

				target.Add(ids[j]);
			}

			return (target.ToArray());
		}
		#endregion

		public override string ToString()
		{
			return (DeploymentProvider.FindCondition(417150));
		}
	}

	internal class ResourceSet : Assembly
	{
		private EditorDictionary[] addressMap;
		private int[] outputAvailable;

		internal ResourceSet()
		{
		}

        #region Properties

        internal EditorDictionary[] SortSymbol
		{
			get { return (this.addressMap); }
		}

		internal int[] EditTemplate
		{
			get { return (this.outputAvailable); }
		}

        #endregion

        #region Fields

		/// <summary>
		/// The two counts come before the offset list. Offsets come first, followed by 2 * p ints
		/// of pairs, and then each nonzero offset is parsed relative to the table start.
		/// </summary>
		internal static ResourceSet BatchBuildStore(Stream stream)
		{
			long i = stream.Position;
			ResourceSet n = new ResourceSet();

			n.nameAvailable = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort o = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort p = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort[] q = new ushort[o];
			PcitureCollection.FormatStore(stream, q, ref n.lockLength);
			n.addressMap = new EditorDictionary[o];
			n.outputAvailable = new int[p * 2];
			PcitureCollection.FormatStore(stream, n.outputAvailable, ref n.lockLength);

			for (int r = 0; r < q.Length; r += 1)
			{
				if (q[r] > 0)
				{
					long s = stream.Seek(i + q[r], SeekOrigin.Begin);
					n.addressMap[r] = EditorDictionary.ToggleDirectory(stream);
				}
			}

			return n;
		}

		#endregion

		#region IconDictionary Members

		internal override bool DisconnectEditor(int sortType)
		{
			return (this.addressMap[0].DisconnectEditor(sortType));
		}

		/// <summary>
		/// A position matches when each addressMap entry in turn accepts the id at the same
		/// distance from j. On a match, each pair (pa, pb) emits ids[j + pa] mapped through
		/// ExtractNode[pb]. Pairs with a negative position, or a position past the end of ids, are
		/// skipped. j is then moved to the last matched index.
		/// </summary>
		internal override ushort[] CopyMenu(params ushort[] ids)
		{
			List<ushort> target = new List<ushort>(ids.Length);
			bool flag;
			int j = 0;

			for (; j < ids.Length; j += 1)
			{
				flag = false;
				int k = 0;
				int i = j;

				while (i < ids.Length && k < addressMap.Length)
				{
					if (this.addressMap[k].DetachContext(ids[i]) == -1)
						break;
					i += 1;
					k += 1;
				}

				if (k == this.addressMap.Length)
				{
					k = 0;

					for (; k < this.outputAvailable.Length; k += 2)
					{
						int pa = this.outputAvailable[k];
						int pb = this.outputAvailable[k + 1];

						if (pa < 0 || j + pa >= ids.Length)
							continue;

						int value = ids[j + pa];
						value = (ushort)((BuildComponent.ChangeNode.ExtractNode[pb] as SelectionEventArgs).SplitDevice(value));
						target.Add((ushort)value);
					}

					flag = true;
					j = j + this.addressMap.Length - 1;
				}

				if (flag)
					continue;

				target.Add(ids[j]);
			}

			return (target.ToArray());
		}
		#endregion

		public override string ToString()
		{
			return (DeploymentProvider.FindCondition(417201));
		}
	}

	/// <summary>
	/// Maps ids to class values using inclusive ranges.
	/// </summary>
	internal class StubDesigner : ProjectResolver
	{
		/// <summary>
		/// Triples of (first id, last id, value), read as 3 ushorts per range.
		/// </summary>
		private ushort[] lastKeywords;

		internal StubDesigner()
		{
			nameAvailable = 2;
		}

		/// <summary>
		/// No format value is read here; the constructor fixes nameAvailable at 2. The range array
		/// is read only if the count read left lockLength true.
		/// </summary>
		internal static StubDesigner FreePlugin(Stream stream)
		{
			StubDesigner e = new StubDesigner();
			ushort i = PcitureCollection.ExitNetwork(stream, ref e.lockLength);

            if (e.lockLength)
            {
                e.lastKeywords = new ushort[i * 3];
                PcitureCollection.FormatStore(stream, e.lastKeywords, ref e.lockLength);
            }

			return (e);
		}

		/// <summary>
		/// Scans the ranges in stored order and returns the value of the first range that contains
		/// id. Example: with [10,20,3, 30,40,5], id 35 gives 5, id 20 gives 3 because the bounds
		/// are inclusive, and id 25 gives -1.
		/// </summary>
		internal override int ViewAddin(int id)
		{
			for (int i = 0; i < lastKeywords.Length; i += 3)
			{
				if (lastKeywords[i] <= id && id <= lastKeywords[i + 1])
				{
					return (lastKeywords[i + 2]);
				}
			}

			return (-1);
		}
	}

	internal class DockingPaneStream : PcitureCollection
	{
		public DockingPaneStream() : base()
		{
		}

		#region Fields

		/// <summary>
		/// Reads a count and then that many records in sequence. Each record receives the position
		/// of the count as its base, so any offsets inside the records are resolved against that
		/// one point.
		/// </summary>
		internal static StoreManager[] ToggleDirectory(Stream stream)
		{
			StoreManager[] m = null;
			bool flag = true;
			uint i = (uint)stream.Position;
			ushort j = PcitureCollection.ExitNetwork(stream, ref flag);
			m = new StoreManager[j];

			for (ushort z = 0; z < j; z += 1)
			{
				m[z] = StoreManager.ToggleDirectory(stream, i);
			}

			return (m);
		}
		#endregion
	}

	internal class TreeNodeTable : SelectionFactory
	{
		private ProjectResolver containerInstance;
		private ProjectResolver nextQuery;
		private ProjectCollection[][] address;

		internal TreeNodeTable()
		{
		}

        #region Properties

        internal ProjectResolver CheckPath
		{
			get { return (this.containerInstance); }
		}

		internal ProjectResolver ShowSelection
		{
			get { return (this.nextQuery); }
		}

		internal ProjectCollection[][] TogglePackage
		{
			get { return (this.address); }
		}

        #endregion

        #region Fields

		/// <summary>
		/// The header is read in this order: format, lockID offset, two shorts, two mapping
		/// offsets, row count and column count. The r by o matrix of ProjectCollection records
		/// follows inline and is read next. The two shorts are passed to every cell. The matrix
		/// must be read before any seek, because the seeks move the stream away from it.
		/// </summary>
		internal static TreeNodeTable FreePlugin(Stream stream)
		{
			long i = stream.Position;
			TreeNodeTable n = new TreeNodeTable();

			n.nameAvailable = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort s = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			n.parentLine = PcitureCollection.TestComponent(stream, ref n.lockLength);
			n.rootReason = PcitureCollection.TestComponent(stream, ref n.lockLength);
			ushort p = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort q = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort r = PcitureCollection.ExitNetwork(stream, ref n.lockLength);
			ushort o = PcitureCollection.ExitNetwork(stream, ref n.lockLength);

			n.address = new ProjectCollection[r][];

			for (int k = 0; k < r; k += 1)
			{
				n.address[k] = new ProjectCollection[o];

				for (int l = 0; l < o; l += 1)
					n.address[k][l] = ProjectCollection.ToggleDirectory(stream, true, n.parentLine, n.rootReason);
			}

			// The offset-based parts come last, each relative to the saved table start. A zero
			// offset leaves the field null.
			if (s > 0)
			{
				long t = stream.Seek(i + s, SeekOrigin.Begin);
				n.lockID = EditorDictionary.ToggleDirectory(stream);
			}

			if (p > 0)
			{
				long u = stream.Seek(i + p, SeekOrigin.Begin);
				n.containerInstance = ProjectResolver.ToggleDirectory(stream);
			}

			if (q > 0)
			{
				long v = stream.Seek(i + q, SeekOrigin.Begin);
				n.nextQuery = ProjectResolver.ToggleDirectory(stream);
			}

			return n;
		}
		#endregion

		public override string ToString()
		{
			return (DeploymentProvider.FindCondition(417745));
		}
	}

	internal class SolutionSerializer : DatabaseQueue
	{
		/// <summary>
		/// Format value reported by RemoveNetwork; the nested readers set it.
		/// </summary>
		protected short nameAvailable;
		protected short cancel;
		protected EditorDictionary lockID;

		public SolutionSerializer()
		{
		}

		#region Properties

		internal short RemoveNetwork
		{
			get { return(this.nameAvailable); }
            set { this.nameAvailable = value; }
        }

        internal short ExitBitmap
        {
            get { return (this.cancel); }            
        }

		internal EditorDictionary FindDirectory
		{
			get { return(this.lockID); }
        }

		#endregion

		#region Fields

		/// <summary>
		/// Peeks at the format value to choose a concrete reader: 1 and 2 are dispatched, and any
		/// other value, or a failed read, returns null. The stream is stepped back over the two
		/// bytes of the value, so the chosen reader starts at the table start and reads the format
		/// itself.
		/// </summary>
		internal static SolutionSerializer ToggleDirectory(Stream stream)
		{
			long i = stream.Position;
			SolutionSerializer b = null;
			bool flag = true;
			ushort f = PcitureCollection.ExitNetwork(stream, ref flag);

			if (flag)
			{
				stream.Seek(-2, SeekOrigin.Current);

				switch (f)
				{
					case 1:
						b = ReferenceOptions.JoinComponent(stream);
						break;

					case 2:
						b = ActionDesigner.FreePlugin(stream);
						break;
				}
			}

			return (b);
		}
		#endregion

		internal override bool DisconnectEditor(int sortType)
		{
			return (lockID.DisconnectEditor(sortType));
        }
	}

	internal class ActivatorLayout : PcitureCollection
	{
		/// <summary>
		/// The header bitmask as passed in; the constants below name its bits.
		/// </summary>
		private short nameAvailable;
		internal const short queryToken = 1;
		internal const short categoryCollection = 2;
		internal const short lineMap = 4;
		internal const short fontInitialized = 8;
		internal const short outputSet = 16;
		internal const short categoryInstance = 32;
		internal const short namesMap = 64;
		internal const short handlerInitialized = 128;

		private short reasonLength;
		private short containerSet;
		private short firstTimer;
		private short nextLock;
		private ushort rootOutput;
		private ushort captionHeader;
		private ushort userDataHandle;
		private ushort keywordsSet;

		public ActivatorLayout() : base()
		{
		}

        #region Properties

        internal short RemoveNetwork
		{ 
			get  {return(nameAvailable);} 
		}

		internal short LoadOptions
		{
			get { return(reasonLength); }			
		}

		internal short RegisterClient
		{
			get { return(containerSet); }			
		}

		internal short ReplaceNode
		{
			get { return(firstTimer); }			
		}

		internal short ChangePath
		{
			get { return(nextLock); }			
		}

        #endregion

        #region Fields

		/// <summary>
		/// Each bit of headerType marks one optional field, and the fields are read in bit order
		/// from 1 up to 128. The first four are signed shorts and the last four are ushorts. Absent
		/// fields keep their default of 0. Example: headerType 5 (1 | 4) reads reasonLength and
		/// then firstTimer, and nothing else.
		/// </summary>
		internal static ActivatorLayout SortControl(Stream stream, short headerType)
		{
			ActivatorLayout m = new ActivatorLayout();
			m.nameAvailable = headerType;

			if ((headerType & 1) == 1)
			{
				m.reasonLength = PcitureCollection.TestComponent(stream, ref m.lockLength);
			}

			if ((headerType & 2) == 2)
			{
				m.containerSet = PcitureCollection.TestComponent(stream, ref m.lockLength);
			}

			if ((headerType & 4) == 4)
			{
				m.firstTimer = PcitureCollection.TestComponent(stream, ref m.lockLength);
			}

			if ((headerType & 8) == 8)
			{
				m.nextLock = PcitureCollection.TestComponent(stream, ref m.lockLength);
			}

			if ((headerType & 16) == 16)
			{
				m.rootOutput = PcitureCollection.ExitNetwork(stream, ref m.lockLength);
			}

			if ((headerType & 32) == 32)
			{
				m.captionHeader = PcitureCollection.ExitNetwork(stream, ref m.lockLength);
			}

			if ((headerType & 64) == 64)
			{
				m.userDataHandle = PcitureCollection.ExitNetwork(stream, ref m.lockLength);
			}

			if ((headerType & 128) == 128)
			{
				m.keywordsSet = PcitureCollection.ExitNetwork(stream, ref m.lockLength);
			}

			return m;
		}
		#endregion
	}

	internal class DockingPaneFactory : PcitureCollection
	{
		private int versionToken;
		private int[] nextFilter;

		public DockingPaneFactory()
		{
		}

        #region Properties

        internal int ShowProcess
		{
			get { return(versionToken); }
			set { versionToken = value; }
		}

		internal int[] AttachOutline
		{
			get { return(nextFilter); }
			set { nextFilter = value; }
		}

        #endregion

        #region Fields

		/// <summary>
		/// The stored length counts one more than the number of ints that follow, so nextFilter
		/// receives length - 1 entries. For example, a stored 3 reads 2 ints.
		/// </summary>
		internal static DockingPaneFactory ToggleDirectory(Stream stream)
		{
			DockingPaneFactory c = new DockingPaneFactory();
			c.versionToken = PcitureCollection.ExitNetwork(stream, ref c.lockLength);
			ushort length = PcitureCollection.ExitNetwork(stream,ref c.lockLength);
			c.nextFilter = new int[length - 1];
			PcitureCollection.FormatStore(stream,c.nextFilter,ref c.lockLength);
			return c;
		}
		#endregion
	}
}
