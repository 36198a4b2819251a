/*
 * Keeps a list of MenuItemScope entries in step with a tree of outline nodes rooted at the
 * document's PathEditor held in keywordsToken. In that tree, the uriID stack holds a node's
 * children, nextAddress links a node to its parent, and containerSet stores a LineTable count kept
 * current up the parent chain. The constructor wraps entries already present in ExitPlugin without
 * touching the tree. The overridden InsertItem, SetItem, RemoveItem and ClearItems mirror list
 * changes into the tree. ViewDeployment marks which IconInfo owns an item. UnregisterPage regroups
 * the root's children into intermediate nodes through LoadMenu or FormatSelection.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ClientSettings : System.Collections.ObjectModel.Collection<MenuItemScope>
    {
        /// <summary>
        /// The IconInfo this list belongs to; it is stamped into ViewDeployment of inserted items
        /// and supplies the registries consulted in InsertItem.
        /// </summary>
        private IconInfo nextValues;
        /// <summary>
        /// Root outline node taken from the document at construction; the tree updates in this
        /// class start here.
        /// </summary>
        private PathEditor keywordsToken;
        internal ClientSettings(IconInfo nextValues,bool keywordsToken,bool addressPosition,bool outputCache)
        {
            this.nextValues = nextValues;
            // The root is fetched with an as-cast and dereferenced on the next line, so the
            // document must already hold a PathEditor at this key.
            this.keywordsToken = nextValues.ResolveStub.ListPartition[ConfigDictionary.optionsInitialized] as PathEditor;
            int count = this.keywordsToken.CopyIcon(TextFileSerializer.ShowBuilder(2115),AspectSettings.DisposeTreeNode(5008));
            AspectStack inputText = this.keywordsToken[ConfigDictionary.uriID] as AspectStack;
            // A root without a child stack gets an empty one plus a fresh LineTable count, so
            // later methods can read uriID without null checks.
            if (inputText == null)
            {
                inputText = new AspectStack();
                this.keywordsToken[ConfigDictionary.uriID] = inputText;
                this.keywordsToken[ConfigDictionary.containerSet] = new LineTable(AspectSettings.AllocateQueue(5012));
            }
            // When ExitPlugin exists, its UncheckEditor size replaces the count read above and the
            // loop wraps those entries one per index.
            if (nextValues.ResolveStub.ExitPlugin != null)
            {
                count=nextValues.ResolveStub.ExitPlugin.UncheckEditor.Count;
            }
            for (int i = AspectSettings.DisposeTreeNode(5020); i < count; i+=AspectSettings.DisposeTreeNode(5036))
            {
                MenuItemScope menuEntry = new MenuItemScope(nextValues.ResolveStub.ExitPlugin.UncheckEditor[i],keywordsToken==true?AspectSettings.DisposeTreeNode(5028):AspectSettings.DisposeTreeNode(5024),addressPosition,outputCache);
                menuEntry.ViewDeployment = nextValues;
                menuEntry.PublishOutline.QuoteBitmap = AspectSettings.DisposeTreeNode(5032) != 0;
                // base.InsertItem is used because ViewDeployment was just set and these nodes are
                // already in the tree; the override would throw on the set owner.
                base.InsertItem(i,menuEntry);
            }
        }
        protected override void InsertItem(int index, MenuItemScope newItem)
        {
            // An item that still has an owner is rejected, so one MenuItemScope cannot be linked
            // into two lists at once.
            if (newItem.ViewDeployment != null)
            {
                throw new System.InvalidOperationException(TextFileSerializer.ShowBuilder(15198));
            }
            AspectStack getValue = keywordsToken[ConfigDictionary.uriID] as AspectStack;
            // The item is inserted only when QuoteForm of its outline in the root stack returns
            // the value checked here; otherwise the call does nothing and the item stays
            // ownerless.
            if (getValue.QuoteForm(newItem.PublishOutline) == AspectSettings.DisposeTreeNode(4808))
            {
                base.InsertItem(index,newItem);
                // When the root stack's FindForm equals this constant, the outline goes straight
                // into the root at index and the root count is refreshed from FindForm; otherwise
                // AllocateQueue places it beside a neighbouring list item inside a nested group.
                if (getValue.FindForm == AspectSettings.DisposeTreeNode(4812))
                {
                    getValue.Show(index,newItem.PublishOutline);
                    newItem.PublishOutline[ConfigDictionary.nextAddress] = keywordsToken;
                    keywordsToken[ConfigDictionary.containerSet]=new LineTable(getValue.FindForm);
                }
                else
                {
                    AllocateQueue(index,newItem.ReplaceAssembly);
                }
                newItem.ViewDeployment=nextValues;
                // Child items are resolved by ResolveStub against the document's ReduceGroup
                // registry and passed to its AllocateQueue; if a registered entry already existed,
                // the child is dropped and that entry is put back at the same index i.
                for (int i = AspectSettings.DisposeTreeNode(4816); i < newItem.ViewMenuItem.Count; i+=AspectSettings.DisposeTreeNode(4820))
                {
                    QueueEditor keywords=nextValues.UncheckEditor.ReduceGroup[newItem.ViewMenuItem[i].ResolveStub];
                    nextValues.UncheckEditor.ReduceGroup.AllocateQueue(newItem.ViewMenuItem[i]);
                    if (keywords != null)
                    {
                        newItem.ViewMenuItem.GenerateOutline(newItem.ViewMenuItem[i]);
                        newItem.ViewMenuItem.UnregisterPage(i,keywords);
                    }
                }
                // Optional content groups from RebuildNode are merged into the document's
                // PcitureService, which is created on first need.
                if (newItem.RebuildNode.Count>AspectSettings.DisposeTreeNode(4824))
                {
                    if (nextValues.ClosePage==null)
                    {
                        nextValues.ClosePage=new PcitureService();
                    }
                    for (int i = AspectSettings.DisposeTreeNode(4828); i < newItem.RebuildNode.Count; i+=AspectSettings.DisposeTreeNode(4844))
                    {
                        // A ClientQueue's DetachView groups are passed with no owner, so they are
                        // only added when new and never swapped in place; a plain entry is passed
                        // with its owner and index so a duplicate can be replaced.
                        ClientQueue outline = newItem.RebuildNode[i] as ClientQueue;
                        if (outline!=null)
                        {
                            for (int j = AspectSettings.DisposeTreeNode(4832); j < outline.DetachView.Count; j+=AspectSettings.DisposeTreeNode(4840))
                            {
                                DisposeTreeNode(outline.DetachView[j] as VectorContext,null,AspectSettings.DisposeTreeNode(4836));
                            }
                        }
                        else
                        {
                            DisposeTreeNode(newItem.RebuildNode[i] as VectorContext,newItem,i);
                        }
                    }
                }
             }
        }
        /// <summary>
        /// Looks a group up by its UncheckView object. An unknown group is added to the document's
        /// list. A known one replaces the entry at addressPosition in the owner's RebuildNode, so
        /// both refer to the same instance. RebuildNode.UncheckView is set to one constant before
        /// that assignment and to another after it.
        /// </summary>
        private void DisposeTreeNode(VectorContext nextValues,MenuItemScope keywordsToken,int addressPosition)
        {
            VectorContext depth=this.nextValues.ClosePage.PublishPciture.GetOptionalContentGroupForCosObject(nextValues.UncheckView);
            if (depth==null)
            {
                this.nextValues.ClosePage.PublishPciture.Add(nextValues);
            }
            else
            {
                if (keywordsToken!=null)
                {
                    keywordsToken.RebuildNode.UncheckView=AspectSettings.DisposeTreeNode(4848) != 0;
                    keywordsToken.RebuildNode[addressPosition]=depth;
                    keywordsToken.RebuildNode.UncheckView=AspectSettings.DisposeTreeNode(4852) != 0;
                }
            }
        }
        /// <summary>
        /// Unlike InsertItem, the new outline is written straight into the root stack at index with
        /// no QuoteForm check, then linked to the root and the count refreshed.
        /// </summary>
        protected override void SetItem(int index, MenuItemScope newItem)
        {
            if (newItem.ViewDeployment != null)
            {
                throw new System.InvalidOperationException(TextFileSerializer.ShowBuilder(15198));
            }
            base.SetItem(index,newItem);
            AspectStack getValue = keywordsToken[ConfigDictionary.uriID] as AspectStack;
            getValue[index]=newItem.PublishOutline;
            newItem.PublishOutline[ConfigDictionary.nextAddress]=keywordsToken;
            keywordsToken[ConfigDictionary.containerSet]=new LineTable(getValue.FindForm);
            newItem.ViewDeployment=nextValues;
        }
        protected override void RemoveItem(int index)
        {
            // Removal requires ViewWindow to be set; otherwise it throws before anything is
            // changed.
            if (base[index].ViewWindow == null)
            {
                throw new System.InvalidOperationException(TextFileSerializer.ShowBuilder(15269));
            }
            // Children and ownership are cleared first, and the entry is captured before
            // base.RemoveItem, since after that call index refers to the following item.
            base[index].ViewMenuItem.Clear();
            base[index].ViewDeployment =null;
            MenuItemScope entry = base[index];
            base.RemoveItem(index);
            // GenerateOutline then unlinks the outline from the tree, and PublishPciture clears
            // the QuoteBitmap references that still point at the removed item.
            GenerateOutline(entry);
            PublishPciture(nextValues.QuoteBitmap,entry);
        }
        protected override void ClearItems()
        {
            // After the list is emptied, ClosePage is called on the root's child stack and the
            // root count is replaced by a fresh LineTable.
            base.ClearItems();
            AspectStack getValue = keywordsToken[ConfigDictionary.uriID] as AspectStack;
            getValue.ClosePage();
            keywordsToken[ConfigDictionary.containerSet]=new LineTable(AspectSettings.AllocateQueue(4856));
        }
        /// <summary>
        /// Linear search for the position whose PublishOutline is nextValues, compared with ==;
        /// when none matches, the constant below is returned.
        /// </summary>
        internal int UncheckView(AddinStack nextValues)
        {
            for (int i = AspectSettings.DisposeTreeNode(4864); i < Count; i+=AspectSettings.DisposeTreeNode(4868))
            {
                if (base[i].PublishOutline == nextValues)
                {
                    return i;
                }
            }
            return AspectSettings.DisposeTreeNode(4872);
        }
        /// <summary>
        /// Creates an empty item and adds it through Add, so it goes through the InsertItem
        /// override with its checks and tree updates.
        /// </summary>
        public MenuItemScope DetachView()
        {
            MenuItemScope info = new MenuItemScope();
            Add(info);
            return info;
        }
        /// <summary>
        /// Puts the new outline into the group that holds a neighbouring list item, since
        /// base.InsertItem has already placed the new item at nextValues. The neighbour is taken at
        /// an offset before the index when nextValues exceeds a constant, otherwise after it, and
        /// depth records which side was used.
        /// </summary>
        private void AllocateQueue(int nextValues, AddinStack keywordsToken)
        {
            MenuItemScope entry = null;
            int depth = AspectSettings.DisposeTreeNode(4876);
            if (nextValues > AspectSettings.DisposeTreeNode(4880))
            {
                entry=base[nextValues - AspectSettings.DisposeTreeNode(4884)];
                depth = AspectSettings.DisposeTreeNode(4888);
            }
            else
            {
                entry=base[nextValues + AspectSettings.DisposeTreeNode(4892)];
                depth = AspectSettings.DisposeTreeNode(4896);
            }
            // The neighbour's parent group is read through nextAddress; without a parent nothing
            // is inserted and no counts change.
            AddinStack outline = entry.ReplaceAssembly[ConfigDictionary.nextAddress] as AddinStack;
            if (outline!=null)
            {
                AspectStack getValue = outline[ConfigDictionary.uriID] as AspectStack;
                if (getValue!=null)
                {
                    // trailer is the neighbour's position in its parent's stack; depth is adjusted
                    // by the test below, and the outline is inserted at trailer + depth and linked
                    // to that parent.
                    int trailer=getValue.QuoteForm(entry.ReplaceAssembly);
                    if ((trailer!=0 ? AspectSettings.DisposeTreeNode(4904) : ((depth==AspectSettings.DisposeTreeNode(4900)) ? 1 : 0))!=0)
                    {
                        depth = AspectSettings.DisposeTreeNode(4908);
                    }
                    getValue.Show(trailer+depth,keywordsToken);
                    keywordsToken[ConfigDictionary.nextAddress]=outline;
                }
                // Walks nextAddress up to the root, raising each ancestor's containerSet count
                // that exists, so the counts at every level include the new leaf.
                while (outline!=null)
                {
                    LineTable counter = outline[ConfigDictionary.containerSet] as LineTable;
                    if (counter!=null)
                    {
                        outline[ConfigDictionary.containerSet]=new LineTable(counter.CheckOutline+AspectSettings.AllocateQueue(4912));
                    }
                    outline = outline[ConfigDictionary.nextAddress] as AddinStack;
                }
            }
        }
        /// <summary>
        /// Walks from the removed outline's parent to the root, lowering each ancestor's count. A
        /// level whose count drops to the constant checked here becomes activeComponent and is
        /// detached from its own parent on the next step, so emptied groups disappear upward. Once
        /// a level stays non-empty, view becomes null and higher levels only have their counts
        /// lowered.
        /// </summary>
        private void GenerateOutline(MenuItemScope nextValues)
        {
            AddinStack activeComponent = null;
            AddinStack view = nextValues.ReplaceAssembly;
            AddinStack viewComponent = view[ConfigDictionary.nextAddress] as AddinStack;
            while (viewComponent!=null)
            {
                activeComponent=null;
                LineTable counter = viewComponent[ConfigDictionary.containerSet] as LineTable;
                if (counter!=null)
                {
                    double value = counter.CheckOutline - AspectSettings.AllocateQueue(4920);
                    viewComponent[ConfigDictionary.containerSet]=new LineTable(value);
                    activeComponent=(value==AspectSettings.AllocateQueue(4928) ? viewComponent : null);
                }
                AspectStack stackLayout=viewComponent[ConfigDictionary.uriID] as AspectStack;
                // LoadView runs only when the level has a child stack and there is a node to
                // detach; that node's parent link is then cleared.
                if ((stackLayout == null ? AspectSettings.DisposeTreeNode(4936) : (view != null ? 1 : 0)) != 0)
                {
                    stackLayout.LoadView(view);
                    view[ConfigDictionary.nextAddress]=null;
                }
                view=activeComponent;
                viewComponent=viewComponent[ConfigDictionary.nextAddress] as AddinStack;
            }
        }
        /// <summary>
        /// Scans the document's QuoteBitmap entries and clears any IncreaseComponent still pointing
        /// at the removed item. The target is read from ReduceGroup's ReplaceRegistry when
        /// ReduceGroup is an EmulatorOptions, and from OrderOutline otherwise.
        /// </summary>
        private void PublishPciture(PathFactory nextValues,MenuItemScope keywordsToken)
        {
            for (int index = AspectSettings.DisposeTreeNode(4940); index < nextValues.Count; index+=AspectSettings.DisposeTreeNode(4948))
            {
            VectorScope data = null;
            EmulatorOptions emulatorOptions=nextValues[index].ReduceGroup as EmulatorOptions;
                if (emulatorOptions!=null)
                {
                    data=emulatorOptions.ReplaceRegistry as VectorScope;
            }
                else
                {
                    data=nextValues[index].OrderOutline as VectorScope;
                }
                if ((data==null ? AspectSettings.DisposeTreeNode(4944) : (data.IncreaseComponent == keywordsToken ? 1 : 0)) != 0)
                {
                    data.IncreaseComponent=null;
                }
            }
        }
        /// <summary>
        /// Regroups the root's direct children into intermediate nodes. Above a size threshold,
        /// LoadMenu splits them into a fixed number of groups; otherwise, FormatSelection cuts them
        /// into runs of bounded size.
        /// </summary>
        public void UnregisterPage()
        {
            AspectStack pageLayouter = keywordsToken[ConfigDictionary.uriID] as AspectStack;
            if (pageLayouter.FindForm>AspectSettings.DisposeTreeNode(4952))
            {
                LoadMenu(pageLayouter,keywordsToken);
            }
            else
            {
                FormatSelection(pageLayouter,keywordsToken);
            }
        }
        /// <summary>
        /// Each group is a new PathEditor with childTimer set, its size in containerSet, its own
        /// child stack and a parent link to keywordsToken, and moved children are relinked to it.
        /// After the loop, the old stack gets ClosePage and then AllocateDockingPane with the new
        /// groups.
        /// </summary>
        private void LoadMenu(AspectStack nextValues, AddinStack keywordsToken)
        {
            AspectStack trailer = new AspectStack();
            int counter = AspectSettings.DisposeTreeNode(4956);
            int value = nextValues.FindForm;
            // idCollection is the even share per group; for example, 10 children split into 3
            // groups gives 3 each.
            int idCollection = value / counter;
            int[] rootKeywords=new int[counter];
            int index3;
            for (int i = AspectSettings.DisposeTreeNode(4960); i < counter; i+=AspectSettings.DisposeTreeNode(4964))
            {
                rootKeywords[i] = idCollection;
            }
            // The slot chosen here absorbs the remainder value - idCollection * counter, so for 10
            // children in 3 groups it gets 3 + (10 - 9) = 4 and the sizes still add up to value.
            rootKeywords[counter - AspectSettings.DisposeTreeNode(4968)] = idCollection + (value - idCollection * counter);
            index3 = AspectSettings.DisposeTreeNode(4972);
            for (int index = AspectSettings.DisposeTreeNode(4976); index < counter; index+=AspectSettings.DisposeTreeNode(4988))
            {
                PathEditor continerKeywords = new PathEditor();
                continerKeywords[ConfigDictionary.childTimer]=ConfigDictionary.optionsInitialized;
                continerKeywords[ConfigDictionary.containerSet]=new LineTable(rootKeywords[index]);
                AspectStack continerLayout=new AspectStack();
                continerKeywords[ConfigDictionary.uriID]=continerLayout;
                continerKeywords[ConfigDictionary.nextAddress]=keywordsToken;
                // index3 marks where the current group starts in the old stack and advances by the
                // group size, so groups take consecutive runs; entries that aren't AddinStack are
                // counted but not moved.
                for (int i = index3; i < index3 + rootKeywords[index]; i+=AspectSettings.DisposeTreeNode(4980))
                {
                    AddinStack componentKeywords = nextValues[i] as AddinStack;
                    if (componentKeywords!=null)
                    {
                        continerLayout.DisposeActivity(componentKeywords);
                        componentKeywords[ConfigDictionary.nextAddress]=continerKeywords;
                    }
                }
                trailer.DisposeActivity(continerKeywords);   
            // Groups still over the threshold are split again, so the recursion ends when a group
            // is small enough to be handed to FormatSelection.
            if (continerLayout.FindForm>AspectSettings.DisposeTreeNode(4984))
            {
                LoadMenu(continerLayout,continerKeywords);
            }
            else
            {
                FormatSelection(continerLayout,continerKeywords);
            }
                index3 += rootKeywords[index];
            }
            nextValues.ClosePage();
            nextValues.AllocateDockingPane(trailer);
        }
        /// <summary>
        /// Cuts the children into consecutive runs of at most counter entries, with the last run
        /// taking what is left: 25 children with counter 10 give runs of 10, 10 and 5. Each run
        /// becomes a group node built as in LoadMenu, and the new groups then replace the old
        /// contents.
        /// </summary>
        private void FormatSelection(AspectStack nextValues, AddinStack keywordsToken)
        {
            AspectStack trailer = new AspectStack();
            int counter = AspectSettings.DisposeTreeNode(4992);
            int value = nextValues.FindForm;
            int idCollection = AspectSettings.DisposeTreeNode(4996);
            while (value>AspectSettings.DisposeTreeNode(5004))
            {
                int rootKeywords=System.Math.Min(value,counter);
                PathEditor continerKeywords = new PathEditor();
                continerKeywords[ConfigDictionary.childTimer]=ConfigDictionary.optionsInitialized;
                continerKeywords[ConfigDictionary.containerSet]=new LineTable(rootKeywords);
                AspectStack continerLayout=new AspectStack();
                continerKeywords[ConfigDictionary.uriID]=continerLayout;
                continerKeywords[ConfigDictionary.nextAddress]=keywordsToken;
                for (int i = idCollection; i < idCollection + rootKeywords; i+=AspectSettings.DisposeTreeNode(5000))
                {
                    AddinStack componentKeywords = nextValues[i] as AddinStack;
                    if (componentKeywords!=null)
                    {
                        continerLayout.DisposeActivity(componentKeywords);
                        componentKeywords[ConfigDictionary.nextAddress]=continerKeywords;
                    }
                }
                trailer.DisposeActivity(continerKeywords);
                value -= rootKeywords;
                idCollection += rootKeywords;
            }
            nextValues.ClosePage();
            nextValues.AllocateDockingPane(trailer);
        }
    }
}
