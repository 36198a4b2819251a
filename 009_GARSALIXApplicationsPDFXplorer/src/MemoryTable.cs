/*
 * Defines MemoryTable, a collection of DialogFactory items that mirrors every change into a tree
 * under the document's root StoreInfo. In that tree each group node keeps its children in an
 * AspectFactory under generatorPosition, a parent link under pathEnabled, and a SelectionService
 * counter under previousWindow. InsertItem, SetItem, RemoveItem and ClearItems keep the tree and
 * counters in step. They also register each item's ChangeProcess and DisconnectDevice entries with
 * the owning PcitureOptions. ResolveControl regroups the root's children into nested groups. An
 * item's ListClient marks which PcitureOptions owns it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	#region Using Directives

	using System;
	using System.IO;

	using DevExpress.XtraBars.Ribbon;
	using DevExpress.XtraTreeList.Nodes;

	#endregion

	public class MemoryTable : System.Collections.ObjectModel.Collection<DialogFactory>
	{
		#region Members

		private PcitureOptions			wrapperSet;
		private StoreInfo				 colorInitialized;

		#endregion

		//================================
		// Constructor: MemoryTable()
		//================================
		internal MemoryTable(

			PcitureOptions			wrapperSet,
			bool				 colorInitialized,
			bool				 childCaption,
			bool				 idInstance)
		{
			this.wrapperSet			 = wrapperSet;
			this.colorInitialized	 = wrapperSet.PrintNode.RegisterSymbol[ActivitySite.colorPosition] as StoreInfo;

			// count starts from the root's PublishAddin value and is overwritten below only when
			// UnregisterForm exists.
			int count				 = this.colorInitialized.PublishAddin(DeploymentProvider.FindCondition(2446), FileStream.ProcessOutline(5724));

			AspectFactory children = this.colorInitialized[ActivitySite.generatorPosition] as AspectFactory;

			// The children list and its counter are created together, so later code can assume
			// both entries are present.
			if (children == null)
			{
				children							= new AspectFactory();
				this.colorInitialized[ActivitySite.generatorPosition]	= children;
				this.colorInitialized[ActivitySite.previousWindow]		= new SelectionService(FileStream.AllocateMenu(5728));
			}

			if (wrapperSet.PrintNode.UnregisterForm != null)
			{
				count		 = wrapperSet.PrintNode.UnregisterForm.EditProcess.Count;
			}

			// Existing pages are added with base.InsertItem, bypassing the override. Each item
			// already has ListClient set at this point, so the override would throw, and the items
			// already exist in the tree.
			for (int index = FileStream.ProcessOutline(5736); wrapperSet.PrintNode.UnregisterForm != null && index < count; index += FileStream.ProcessOutline(5752))
			{
				DialogFactory item			 = new DialogFactory(wrapperSet.PrintNode.UnregisterForm.EditProcess[index], colorInitialized ? FileStream.ProcessOutline(5744) : FileStream.ProcessOutline(5740), childCaption, idInstance);
				item.ListClient					 = wrapperSet;
				item.SortOutline.EditProcess				 = FileStream.ProcessOutline(5748) != 0;

				base.InsertItem(index, item);
			}
		}

		//======================
		// InsertItem()
		//======================
		protected override void InsertItem(int index, DialogFactory newItem)
		{
			// An item that already has an owner is rejected, so one DialogFactory cannot be in two
			// collections at once.
			if (newItem.ListClient != null)
			{
				throw new System.InvalidOperationException(DeploymentProvider.FindCondition(15588));
			}

			AspectFactory children = colorInitialized[ActivitySite.generatorPosition] as AspectFactory;

			// Insertion proceeds only when JoinDialog returns the fixed ProcessOutline value.
			// Otherwise nothing is inserted and no error is raised.
			if (children.JoinDialog(newItem.SortOutline) == FileStream.ProcessOutline(5524))
			{
				base.InsertItem(index, newItem);

				// When the root's child count equals a fixed value, the node goes straight into
				// the root list at the same index and the root counter is set to the new count.
				// Otherwise AllocateMenu places it beside its neighbour in the nested tree.
				if (children.GeneratePlugin == FileStream.ProcessOutline(5528))
				{
					children.IncreaseControl(index, newItem.SortOutline);

					newItem.SortOutline[ActivitySite.pathEnabled]		 = colorInitialized;
					colorInitialized[ActivitySite.previousWindow]	 = new SelectionService((double)children.GeneratePlugin);
				}
				else
				{
					AllocateMenu(index, newItem.SelectToolbar);
				}

				newItem.ListClient = wrapperSet;

				// The PrintNode lookup runs before the page's own entry is passed to AllocateMenu.
				// When it found an earlier object, that object is set at index i of the page's
				// list through GenerateLine and ResolveControl.
				for (int i = FileStream.ProcessOutline(5532); i < newItem.ChangeProcess.Count; i += FileStream.ProcessOutline(5536))
				{
					Disk existing = wrapperSet.EditProcess.DetachEmulator[newItem.ChangeProcess[i].PrintNode];

					wrapperSet.EditProcess.DetachEmulator.AllocateMenu(newItem.ChangeProcess[i]);

					if (existing != null)
					{
						newItem.ChangeProcess.GenerateLine(newItem.ChangeProcess[i]);
						newItem.ChangeProcess.ResolveControl(i, existing);
					}
				}

				if (newItem.DisconnectDevice.Count > FileStream.ProcessOutline(5540))
				{
					// The registry of DisconnectDevice entries is created lazily on the first item
					// that has any.
					if (wrapperSet.IncreaseControl == null)
					{
						wrapperSet.IncreaseControl = new AssistantCollection();
					}

					for (int j = FileStream.ProcessOutline(5544); j < newItem.DisconnectDevice.Count; j += FileStream.ProcessOutline(5560))
					{
						StreamConverter converter = newItem.DisconnectDevice[j] as StreamConverter;

						if (converter != null)
						{
							// Members of a StreamConverter are registered with no owning item, so
							// a duplicate among them is left as is rather than replaced.
							for (int k = FileStream.ProcessOutline(5548); k < converter.AllocateStub.Count; k += FileStream.ProcessOutline(5556))
							{
								ProcessOutline(converter.AllocateStub[k] as StubSettings, null, FileStream.ProcessOutline(5552));
							}
						}
						else
						{
							ProcessOutline(newItem.DisconnectDevice[j] as StubSettings, newItem, j);
						}
					}
				}
			}
		}

		/// <summary>
		/// The lookup key is the entry's DetachSolution. The first entry seen under a key is added
		/// to the registry. A later duplicate is replaced in its item's list by the registered one,
		/// but only when an owning item is given.
		/// </summary>
		private void ProcessOutline(StubSettings wrapperSet, DialogFactory colorInitialized, int childCaption)
		{
			StubSettings existing = this.wrapperSet.IncreaseControl.ReplaceFunction.GetOptionalContentGroupForCosObject(wrapperSet.DetachSolution);

			if (existing == null)
			{
				this.wrapperSet.IncreaseControl.ReplaceFunction.Add(wrapperSet);
			}
			else if (colorInitialized != null)
			{
				// The list's DetachSolution flag is set to one fixed value around the replacement
				// and to another afterwards, bracketing the indexed write.
				colorInitialized.DisconnectDevice.DetachSolution	 = FileStream.ProcessOutline(5564) != 0;
				colorInitialized.DisconnectDevice[childCaption]	 = existing;
				colorInitialized.DisconnectDevice.DetachSolution	 = FileStream.ProcessOutline(5568) != 0;
			}
		}

		//======================
		// SetItem()
		//======================
		protected override void SetItem(int index, DialogFactory newItem)
		{
			if (newItem.ListClient != null)
			{
				throw new System.InvalidOperationException(DeploymentProvider.FindCondition(15588));
			}

			base.SetItem(index, newItem);

			AspectFactory children = colorInitialized[ActivitySite.generatorPosition] as AspectFactory;

			// The root list is written at the same index as the collection. This relies on the
			// root's children lining up one-to-one with the items, as in the flat layout.
			children[index]						 = newItem.SortOutline;
			newItem.SortOutline[ActivitySite.pathEnabled]		 = colorInitialized;
			colorInitialized[ActivitySite.previousWindow]	 = new SelectionService(children.GeneratePlugin);
			newItem.ListClient					 = wrapperSet;
		}

		//========================
		// RemoveItem()
		//========================
		protected override void RemoveItem(int index)
		{
			if (base[index].ResolveIcon == null)
			{
				throw new System.InvalidOperationException(DeploymentProvider.FindCondition(15659));
			}

			base[index].ChangeProcess.Clear();
			base[index].ListClient = null;

			// ChangeProcess and ListClient are cleared while the item is still reachable by index,
			// and the reference is taken before base.RemoveItem shifts the list.
			DialogFactory removed = base[index];

			base.RemoveItem(index);

			GenerateLine(removed);
			// Windows in RemoveTreeNode that still point at the removed item have that link
			// cleared.
			ReplaceFunction(wrapperSet.RemoveTreeNode, removed);
		}

		//======================
		// ClearItems()
		//======================
		protected override void ClearItems()
		{
			base.ClearItems();

			AspectFactory children = colorInitialized[ActivitySite.generatorPosition] as AspectFactory;
			// The root's children are emptied through SelectStore and its counter is reset to a
			// fixed value, matching the now empty collection.
			children.SelectStore();

			colorInitialized[ActivitySite.previousWindow] = new SelectionService(FileStream.AllocateMenu(5572));
		}

		//======================
		// DetachSolution()
		//======================
		internal int DetachSolution(MethodStack wrapperSet)
		{
			// The match is by reference on SortOutline; the fallback ProcessOutline value is
			// returned when nothing matches.
			for (int i = FileStream.ProcessOutline(5580); i < Count; i += FileStream.ProcessOutline(5584))
			{
				if (base[i].SortOutline == wrapperSet)
				{
					return i;
				}
			}
			return FileStream.ProcessOutline(5588);
		}

		//======================
		// AllocateStub()
		//======================
		public DialogFactory AllocateStub()
		{
			DialogFactory item = new DialogFactory();
			// Add goes through the overridden InsertItem, so the new item is placed in the tree
			// and given this collection as owner before it is returned.
			Add(item);
			return item;
		}

		//=========================
		// AllocateMenu()
		//=========================
		private void AllocateMenu(int wrapperSet, MethodStack colorInitialized)
		{
			DialogFactory sibling			 = null;
			int offset					 = FileStream.ProcessOutline(5592);

			// The new item is already in the base list at index, so the neighbour read here is an
			// existing item. Which side it is taken from depends on comparing index with a fixed
			// threshold, and offset is set to match.
			if (wrapperSet > FileStream.ProcessOutline(5596))
			{
				sibling					 = base[wrapperSet - FileStream.ProcessOutline(5600)];
				offset					 = FileStream.ProcessOutline(5604);
			}
			else
			{
				sibling					 = base[wrapperSet + FileStream.ProcessOutline(5608)];
				offset					 = FileStream.ProcessOutline(5612);
			}

			MethodStack parent				 = sibling.SelectToolbar[ActivitySite.pathEnabled] as MethodStack;

			if (parent != null)
			{
				AspectFactory kids = parent[ActivitySite.generatorPosition] as AspectFactory;

				if (kids != null)
				{
					// The new node goes into the neighbour's group at the neighbour's position
					// plus an offset. A fixed value replaces the offset when the byte-typed
					// condition holds.
					int position	 = kids.JoinDialog(sibling.SelectToolbar);

					if ((byte)(position != 0 ? FileStream.ProcessOutline(5620) : offset == FileStream.ProcessOutline(5616) ? 1 : 0) != 0)
					{
						offset = FileStream.ProcessOutline(5624);
					}

					kids.IncreaseControl(position + offset, colorInitialized);

					colorInitialized[ActivitySite.pathEnabled] = parent;
				}

				// Every ancestor's counter is raised up to the root, keeping each counter equal to
				// the number of items beneath it.
				while (parent != null)
				{
					SelectionService counter = parent[ActivitySite.previousWindow] as SelectionService;

					if (counter != null)
					{
						parent[ActivitySite.previousWindow] = new SelectionService(counter.CopyComponent + FileStream.AllocateMenu(5628));
					}

					parent = parent[ActivitySite.pathEnabled] as MethodStack;
				}
			}
		}

		//=========================
		// GenerateLine()
		//=========================
		private void GenerateLine(DialogFactory wrapperSet)
		{
			MethodStack emptied	 = null;
			MethodStack child	 = wrapperSet.SelectToolbar;
			MethodStack parent	 = child[ActivitySite.pathEnabled] as MethodStack;

			// Walking up from the removed node, each ancestor's counter is lowered. When a counter
			// reaches the fixed AllocateMenu value, that ancestor becomes the child to unlink from
			// its own parent on the next step, so emptied groups are pruned in a cascade. Once an
			// ancestor stays non-empty, child becomes null and higher ancestors only have their
			// counters lowered.
			while (parent != null)
			{
				emptied = null;
				SelectionService counter	 = parent[ActivitySite.previousWindow] as SelectionService;

				if (counter != null)
				{
					double remaining = counter.CopyComponent - FileStream.AllocateMenu(5636);

					parent[ActivitySite.previousWindow] = new SelectionService(remaining);
					emptied = remaining == FileStream.AllocateMenu(5644) ? parent : null;
				}

				AspectFactory kids	 = parent[ActivitySite.generatorPosition] as AspectFactory;

				// The pending child is removed from kids and its parent link cleared; when no
				// child is pending, this level keeps its children.
				if ((byte)(kids == null ? FileStream.ProcessOutline(5652) : child != null ? 1 : 0) != 0)
				{
					kids.SaveToolbox(child);

					child[ActivitySite.pathEnabled] = null;
				}

				child = emptied;
				parent = parent[ActivitySite.pathEnabled] as MethodStack;
			}
		}

		//=========================
		// ReplaceFunction()
		//=========================
		private void ReplaceFunction(ServerAttribute wrapperSet, DialogFactory colorInitialized)
		{
			for (int i = FileStream.ProcessOutline(5656); i < wrapperSet.Count; i += FileStream.ProcessOutline(5664))
			{
				WindowSet window = null;

				DriveStack drive = wrapperSet[i].DetachEmulator as DriveStack;

				if (drive != null)
				{
					window = drive.ResolveToolbar as WindowSet;
				}
				else
				{
					window = wrapperSet[i].AttachControl as WindowSet;
				}

				// Only windows whose UpdateAction is exactly the removed item are touched; a
				// window can come from a DriveStack's ResolveToolbar or directly from
				// AttachControl.
				if ((byte)(window == null ? FileStream.ProcessOutline(5660) : window.UpdateAction == colorInitialized ? 1 : 0) != 0)
				{
					window.UpdateAction = null;
				}
			}
		}

		//=========================
		// ResolveControl()
		//=========================
		public void ResolveControl()
		{
			AspectFactory children = colorInitialized[ActivitySite.generatorPosition] as AspectFactory;

			// Above a fixed size the root is split into a fixed number of nested groups; otherwise
			// it is cut into chunks of bounded size.
			if (children.GeneratePlugin > FileStream.ProcessOutline(5668))
			{
				AddPage(children, colorInitialized);
			}
			else
			{
				DisableVector(children, colorInitialized);
			}
		}

		//=========================
		// AddPage()
		//=========================
		private void AddPage(AspectFactory wrapperSet, MethodStack colorInitialized)
		{
			AspectFactory groups	 = new AspectFactory();

			int groupCount						 = FileStream.ProcessOutline(5672);
			int total							 = wrapperSet.GeneratePlugin;

			// perGroup uses integer division and the last group takes the remainder. If the group
			// count were 5 and there were 23 children, the sizes would be 4, 4, 4, 4 and 7. With
			// fewer children than groups, every group but the last is empty.
			int perGroup						 = total / groupCount;

			int[] sizes							 = new int[groupCount];

			int start;

			for (int i = FileStream.ProcessOutline(5676); i < groupCount; i += FileStream.ProcessOutline(5680))
			{
				sizes[i] = perGroup;
			}

			sizes[groupCount - FileStream.ProcessOutline(5684)]			 = perGroup + (total - perGroup * groupCount);
			start											 = FileStream.ProcessOutline(5688);

			for (int g = FileStream.ProcessOutline(5692); g < groupCount; g += FileStream.ProcessOutline(5704))
			{
				StoreInfo group						 = new StoreInfo();
				group[ActivitySite.lastNode]					 = ActivitySite.colorPosition;
				// The group counter is set to the number of nodes it takes, the same count that
				// AllocateMenu and GenerateLine later raise and lower.
				group[ActivitySite.previousWindow]					 = new SelectionService(sizes[g]);

				AspectFactory members					 = new AspectFactory();

				group[ActivitySite.generatorPosition]					 = members;
				group[ActivitySite.pathEnabled]					 = colorInitialized;

				for (int k = start; k < start + sizes[g]; k += FileStream.ProcessOutline(5696))
				{
					MethodStack node = wrapperSet[k] as MethodStack;

					if (node != null)
					{
						members.DisableQueue(node);
						node[ActivitySite.pathEnabled] = group;
					}
				}

				groups.DisableQueue(group);

				// Large groups are split again recursively; smaller ones are chunked by
				// DisableVector, so the result can be several levels deep.
				if (members.GeneratePlugin > FileStream.ProcessOutline(5700))
				{
					AddPage(members, group);
				}
				else
				{
					DisableVector(members, group);
				}

				start					+= sizes[g];
			}

			// The original list is emptied and refilled with the new groups only after every child
			// has been moved, because the loop reads children by index from it.
			wrapperSet.SelectStore();
			wrapperSet.LoadGroup(groups);
		}

		//=========================
		// DisableVector()
		//=========================
		private void DisableVector(AspectFactory wrapperSet, MethodStack colorInitialized)
		{
			AspectFactory groups	 = new AspectFactory();

			int maxSize						 = FileStream.ProcessOutline(5708);
			int remaining					 = wrapperSet.GeneratePlugin;
			int start						 = FileStream.ProcessOutline(5712);

			while (remaining > FileStream.ProcessOutline(5720))
			{
				// Each chunk takes at most maxSize nodes. With 25 children and a maxSize of 10,
				// the chunks would be 10, 10 and 5.
				int size				 = System.Math.Min(remaining, maxSize);
				StoreInfo group		 = new StoreInfo();

				group[ActivitySite.lastNode]		 = ActivitySite.colorPosition;
				group[ActivitySite.previousWindow]		 = new SelectionService(size);

				AspectFactory members	 = new AspectFactory();
				group[ActivitySite.generatorPosition]		 = members;
				group[ActivitySite.pathEnabled]		 = colorInitialized;

				for (int k = start; k < start + size; k += FileStream.ProcessOutline(5716))
				{
					MethodStack node = wrapperSet[k] as MethodStack;

					if (node != null)
					{
						members.DisableQueue(node);
						node[ActivitySite.pathEnabled] = group;
					}
				}

				groups.DisableQueue(group);

				remaining					-= size;
				start						+= size;
			}

			wrapperSet.SelectStore();
			wrapperSet.LoadGroup(groups);
		}
	}
}
