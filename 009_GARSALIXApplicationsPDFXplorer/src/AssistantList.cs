/*
 * Builds lookup tables from a fixed set of uint tags and applies them later. The static
 * constructor computes the tags once, and LoadOutline makes an instance and runs ToggleBitmap over
 * them. ToggleBitmap asks the IconProvider about each visited tag and turns each accepted tag into
 * a StreamProvider through OpenNetwork. OpenNetwork sends the work either to ListActivity, which
 * builds a one-to-one id mapping, or to AttachView, which builds per-id lists of component
 * sequences; both map raw codes to ids through ReferenceContext.IncreaseDomain. ExitProject later
 * walks the stored slots and hands each one to a DiskSite and OptionsAttribute.FormatTextFile.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class AssistantList
	{
		private int keywordsID;
		private int[] windowAvailable;
		private StreamProvider[] firstCategory;
		private NetworkSettings[] lastHandler;
		/// <summary>
		/// Tag table shared by all instances; its length sizes each instance's three arrays, and
		/// the runtime runs the static constructor before the first instance is built.
		/// </summary>
		private static uint[] previousLock;
		internal AssistantList()
		{
			keywordsID = QueueHelper.SearchFile(1523068);
			// The three arrays are parallel: slot n of each describes the same accepted tag, and
			// ToggleBitmap fills only the first keywordsID slots.
			windowAvailable = new int[previousLock.Length];
			firstCategory = new StreamProvider[previousLock.Length];
			lastHandler = new NetworkSettings[previousLock.Length];
		}
		static AssistantList()
		{
			// Slots not assigned below stay zero; each assigned slot combines four values through
			// DeviceStream.ToggleAssistant.
			uint[] tags = new uint[QueueHelper.SearchFile(1523072)];
			tags[QueueHelper.SearchFile(1523076)] = DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1523080), (uint)QueueHelper.SearchFile(1523084), (uint)QueueHelper.SearchFile(1523088), (uint)QueueHelper.SearchFile(1523092));
			tags[QueueHelper.SearchFile(1523096)] = DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1523100), (uint)QueueHelper.SearchFile(1523104), (uint)QueueHelper.SearchFile(1523108), (uint)QueueHelper.SearchFile(1523112));
			tags[QueueHelper.SearchFile(1523116)] = DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1523120), (uint)QueueHelper.SearchFile(1523124), (uint)QueueHelper.SearchFile(1523128), (uint)QueueHelper.SearchFile(1523132));
			tags[QueueHelper.SearchFile(1523136)] = DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1523140), (uint)QueueHelper.SearchFile(1523144), (uint)QueueHelper.SearchFile(1523148), (uint)QueueHelper.SearchFile(1523152));
			tags[QueueHelper.SearchFile(1523156)] = DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1523160), (uint)QueueHelper.SearchFile(1523164), (uint)QueueHelper.SearchFile(1523168), (uint)QueueHelper.SearchFile(1523172));
			tags[QueueHelper.SearchFile(1523176)] = DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1523180), (uint)QueueHelper.SearchFile(1523184), (uint)QueueHelper.SearchFile(1523188), (uint)QueueHelper.SearchFile(1523192));
			tags[QueueHelper.SearchFile(1523196)] = DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1523200), (uint)QueueHelper.SearchFile(1523204), (uint)QueueHelper.SearchFile(1523208), (uint)QueueHelper.SearchFile(1523212));
			previousLock = tags;
		}
		internal int ToggleAssistant
		{
			get
			{
				return keywordsID;
			}
			set
			{
				keywordsID = value;
			}
		}
		internal int[] BuildFile
		{
			get
			{
				return windowAvailable;
			}
		}
		internal StreamProvider[] DeleteDomain
		{
			get
			{
				return firstCategory;
			}
		}
		internal NetworkSettings[] DeployEditor
		{
			get
			{
				return lastHandler;
			}
		}
		/// <summary>
		/// Returns the instance when ToggleBitmap's filled count passes its threshold. Otherwise it
		/// falls back to IncreaseXmlFile, whose result depends only on a QueueHelper value and not
		/// on its arguments, and returns null when that also fails.
		/// </summary>
		internal static AssistantList LoadOutline(IconProvider keywordsID, ReferenceContext windowAvailable)
		{
			AssistantList assistantList = new AssistantList();
			if (assistantList.ToggleBitmap(keywordsID, windowAvailable))
			{
				return assistantList;
			}
			else
			{
				if (assistantList.IncreaseXmlFile(keywordsID, windowAvailable))
				{
					return assistantList;
				}
				else
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Fills the parallel arrays compactly: count only advances after a tag yields a non-null
		/// provider, so a rejected tag's slot is overwritten by the next candidate. Example: if the
		/// first and third visited tags succeed and the second fails, they land in slots 0 and 1,
		/// and keywordsID ends as 2.
		/// </summary>
		private bool ToggleBitmap(IconProvider keywordsID, ReferenceContext windowAvailable)
		{
			DatabaseEventArgs databaseEventArgs = new DatabaseEventArgs(windowAvailable.ExitDevice);
			int count = QueueHelper.SearchFile(1522816);
			for (int i = QueueHelper.SearchFile(1522820); i < previousLock.Length; i += QueueHelper.SearchFile(1522832))
			{
				this.windowAvailable[count] = keywordsID.SaveComponent.ListActivity((TemplateFactory)(int)previousLock[i]);
				// The unsigned cast makes a negative lookup result count as a very large value, so
				// negatives pass this comparison.
				if ((uint)this.windowAvailable[count] > (uint)QueueHelper.SearchFile(1522824))
				{
					firstCategory[count] = OpenNetwork(keywordsID, windowAvailable, i);
					if (firstCategory[count] != null)
					{
						// The converted handler shares its provider's slot and may be null;
						// ExitProject checks it separately.
						lastHandler[count] = databaseEventArgs.ToggleDialog(firstCategory[count]);
						count += QueueHelper.SearchFile(1522828);
					}
				}
			}
			// Stores the filled-slot count, which the ToggleAssistant property exposes.
			this.keywordsID = count;
			return count > QueueHelper.SearchFile(1522836);
		}
		private bool IncreaseXmlFile(IconProvider keywordsID, ReferenceContext windowAvailable)
		{
			return QueueHelper.SearchFile(1522840) != 0;
		}
		/// <summary>
		/// The tag position picks the builder. Positions below one threshold go to ListActivity
		/// with the position itself. A second threshold and the two positions after it go to
		/// AttachView with one of three ConfigStack tables. Any other position yields null, which
		/// ToggleBitmap treats as rejection.
		/// </summary>
		private StreamProvider OpenNetwork(IconProvider keywordsID, ReferenceContext windowAvailable, int firstCategory)
		{
			if (firstCategory < QueueHelper.SearchFile(1522844))
			{
				return ListActivity(keywordsID, windowAvailable, firstCategory);
			}
			switch (firstCategory - QueueHelper.SearchFile(1522848))
			{
			case 0:
				return AttachView(keywordsID, windowAvailable, ConfigStack.firstCategory, QueueHelper.SearchFile(1522852));
			case 1:
				return AttachView(keywordsID, windowAvailable, ConfigStack.keywordsID, QueueHelper.SearchFile(1522856));
			case 2:
				return AttachView(keywordsID, windowAvailable, ConfigStack.windowAvailable, QueueHelper.SearchFile(1522860));
			default:
				return null;
			}
		}
		/// <summary>
		/// Collects parallel source and target ids for a fixed range of codes; each target code
		/// comes from the StoreDesigner row for the code and the column given by firstCategory.
		/// </summary>
		private StreamProvider ListActivity(IconProvider keywordsID, ReferenceContext windowAvailable, int firstCategory)
		{
			int[] sourceIds = new int[QueueHelper.SearchFile(1522864)];
			int[] targetIds = new int[QueueHelper.SearchFile(1522868)];
			int count = QueueHelper.SearchFile(1522872);
			for (int i = QueueHelper.SearchFile(1522876); i < QueueHelper.SearchFile(1522912); i += QueueHelper.SearchFile(1522908))
			{
				int code = StoreDesigner.firstCategory[i - QueueHelper.SearchFile(1522880)][firstCategory];
				int sourceId = windowAvailable.IncreaseDomain(i, null);
				int targetId = windowAvailable.IncreaseDomain(code, null);
				// A pair is usable only when the target code is nonzero, both codes map to ids
				// other than the tested sentinels, the two ids differ and the source id is within
				// a bound. For unusable pairs a QueueHelper value decides whether to skip, and
				// usable pairs are skipped when the target id is above a limit.
				bool usable = code != 0 && sourceId != QueueHelper.SearchFile(1522884) && targetId != QueueHelper.SearchFile(1522888) && sourceId != targetId && sourceId <= QueueHelper.SearchFile(1522892);
				bool skip = !usable ? QueueHelper.SearchFile(1522900) != 0 : targetId > QueueHelper.SearchFile(1522896);
				if (skip)
				{
					continue;
				}
				sourceIds[count] = sourceId;
				targetIds[count] = targetId;
				count += QueueHelper.SearchFile(1522904);
			}
			// When the pair count equals this value, returns null so that ToggleBitmap rejects the
			// tag.
			if (count == QueueHelper.SearchFile(1522916))
			{
				return null;
			}
			PageScope storeState = new PageScope();
			storeState.OrderControl = (ushort)QueueHelper.SearchFile(1522920);
			// The coverage takes count, not the full array length, so trailing unused slots are
			// excluded.
			storeState.EnableEditor = new BuilderDesigner(sourceIds, count);
			// targetIds keeps its full length; entry n pairs with sourceIds entry n, and only the
			// first count entries are meaningful.
			storeState.FreeConfig = targetIds;
			StreamProvider streamProvider = new StreamProvider();
			streamProvider.OpenToolbox = (ushort)QueueHelper.SearchFile(1522924);
			streamProvider.ReplaceOptions = new ImageDesigner[QueueHelper.SearchFile(1522928)];
			streamProvider.ReplaceOptions[QueueHelper.SearchFile(1522932)] = storeState;
			return streamProvider;
		}
		/// <summary>
		/// Builds a CommandResolver from the ServerAttribute table in two passes. The first pass
		/// keeps entries whose SearchFile code maps to an id and remembers each kept entry's
		/// original index. The second pass turns each kept entry's RebuildToolbar items into
		/// EmulatorEditor rows, each holding a mapped result id and the mapped component ids.
		/// </summary>
		private StreamProvider AttachView(IconProvider keywordsID, ReferenceContext windowAvailable, ConfigStack.ServerAttribute[] firstCategory, int lastHandler)
		{
			int[] firstIds = new int[firstCategory.Length];
			int[] entryIndexes = new int[firstCategory.Length];
			int count = QueueHelper.SearchFile(1522936);
			// Scratch buffer sized from the first entry's component list and reused for every
			// entry; it is grown when a later list is longer.
			int[] componentIds = new int[firstCategory[QueueHelper.SearchFile(1522940)].RebuildToolbar[QueueHelper.SearchFile(1522944)].SearchFile.Length];
			int componentCount = QueueHelper.SearchFile(1522948);
			for (int i = QueueHelper.SearchFile(1522952); i < firstIds.Length; i += QueueHelper.SearchFile(1522964))
			{
				int searchFile = firstCategory[i].SearchFile;
				int firstId = windowAvailable.IncreaseDomain(searchFile, null);
				// An entry whose code maps to the sentinel is left out of the coverage and out of
				// the second pass.
				if (firstId == QueueHelper.SearchFile(1522956))
				{
					continue;
				}
				firstIds[count] = firstId;
				entryIndexes[count] = i;
				count += QueueHelper.SearchFile(1522960);
			}
			CommandResolver commandResolver = new CommandResolver();
			commandResolver.EnableEditor = new BuilderDesigner(firstIds, count);
			List<EmulatorEditor[]> list = new List<EmulatorEditor[]>();
			for (int j = QueueHelper.SearchFile(1522968); j < count; j += QueueHelper.SearchFile(1523032))
			{
				ConfigStack.ServerAttribute serverAttribute = firstCategory[entryIndexes[j]];
				List<EmulatorEditor> entries = new List<EmulatorEditor>();
				for (int k = QueueHelper.SearchFile(1522972); k < serverAttribute.RebuildToolbar.Length; k += QueueHelper.SearchFile(1523024))
				{
					EmulatorEditor emulatorEditor = new EmulatorEditor();
					int rebuildToolbar = serverAttribute.RebuildToolbar[k].RebuildToolbar;
					int resultId = windowAvailable.IncreaseDomain(rebuildToolbar, null);
					if (resultId == QueueHelper.SearchFile(1522976))
					{
						continue;
					}
					emulatorEditor.ReduceProcess = resultId;
					int[] components = serverAttribute.RebuildToolbar[k].SearchFile;
					bool complete = QueueHelper.SearchFile(1522980) != 0;
					// componentCount restarts for each item, so componentIds holds only the
					// current item's ids.
					componentCount = QueueHelper.SearchFile(1522984);
					if (componentIds.Length < components.Length)
					{
						componentIds = new int[components.Length];
					}
					for (int l = QueueHelper.SearchFile(1522988); l < components.Length; l += QueueHelper.SearchFile(1523008))
					{
						int code = serverAttribute.RebuildToolbar[k].SearchFile[l];
						int componentId = windowAvailable.IncreaseDomain(code, null);
						// For a zero code a QueueHelper value decides instead of the mapped id;
						// the first missing component ends the scan of that item.
						bool missing = code == 0 ? QueueHelper.SearchFile(1522996) != 0 : componentId == QueueHelper.SearchFile(1522992);
						if (missing)
						{
							complete = QueueHelper.SearchFile(1523000) != 0;
							break;
						}
						componentIds[componentCount] = componentId;
						componentCount += QueueHelper.SearchFile(1523004);
					}
					// Items whose flag ends at this value are dropped, and the rest get a
					// right-sized copy of the collected ids. Example: components that map to 12
					// and 40 in a four-slot buffer give UpdateNetwork = {12, 40}.
					if ((complete ? 1 : 0) == QueueHelper.SearchFile(1523012))
					{
						continue;
					}
					emulatorEditor.UpdateNetwork = new int[componentCount];
					Array.Copy(componentIds, QueueHelper.SearchFile(1523016), emulatorEditor.UpdateNetwork, QueueHelper.SearchFile(1523020), componentCount);
					entries.Add(emulatorEditor);
				}
				// When all of a kept entry's items were dropped, no row is added to list; that
				// entry's id is passed to OrderConnection on the coverage instead.
				if (entries.Count == QueueHelper.SearchFile(1523028))
				{
					commandResolver.EnableEditor.OrderConnection(firstIds[j]);
				}
				else
				{
					list.Add(entries.ToArray());
				}
			}
			// With no rows at all, returns null so the tag is rejected.
			if (list.Count == QueueHelper.SearchFile(1523036))
			{
				return null;
			}
			commandResolver.DisposeDrive = list.ToArray();
			StreamProvider streamProvider = new StreamProvider();
			streamProvider.OpenToolbox = (ushort)QueueHelper.SearchFile(1523040);
			streamProvider.ReplaceOptions = new ImageDesigner[QueueHelper.SearchFile(1523044)];
			streamProvider.ReplaceOptions[QueueHelper.SearchFile(1523048)] = commandResolver;
			return streamProvider;
		}
		/// <summary>
		/// Applies the stored providers in slot order, using one DatabaseEventArgs and one DiskSite
		/// built from the given context and GlyphBuffer.
		/// </summary>
		internal void ExitProject(ReferenceContext keywordsID, GlyphBuffer windowAvailable)
		{
			DatabaseEventArgs databaseEventArgs = new DatabaseEventArgs(keywordsID.ExitDevice);
			DiskSite diskSite = new DiskSite(QueueHelper.SearchFile(1523052), keywordsID, windowAvailable, null);
			for (int i = QueueHelper.SearchFile(1523056); i < firstCategory.Length; i += QueueHelper.SearchFile(1523064))
			{
				// Slots at or beyond the count that ToggleBitmap reached hold null, because a slot
				// gets a non-null provider only when count then moves past it; this check skips
				// them.
				if (firstCategory[i] != null)
				{
					diskSite.DisconnectBitmap(this.windowAvailable[i], QueueHelper.SearchFile(1523060) != 0);
					if (lastHandler[i] != null)
					{
						bool applied = OptionsAttribute.FormatTextFile(diskSite, databaseEventArgs, lastHandler[i]);
					}
				}
			}
		}
	}
}
