using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a settings collection for one or more pages of options.
    /// </summary>
    public class ConnectionConverter: Collection<BuilderHelper>
    {
        // The options store.
        private MethodStack wrapperSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionConverter"/> class.
        /// </summary>
        /// <param name="wrapperSet">The options store.</param>
        internal ConnectionConverter(MethodStack wrapperSet)
        {
            this.wrapperSet = wrapperSet;

            // Items are loaded only when the container entry exists; otherwise the collection
            // starts empty.
            MethodStack providersStore = wrapperSet[ActivitySite.reasonDisposed] as MethodStack;
            if (providersStore != null)
            {
                this.FindCondition(providersStore);
            }
        }

        /// <summary>
        /// Initializes new items from the options in the store.
        /// </summary>
        /// <param name="store">The options store.</param>
        private void FindCondition(MethodStack store)
        {
            AspectFactory childrenList = store[ActivitySite.generatorPosition] as AspectFactory;

            if (childrenList != null)
            {
                // Child containers are visited before this level's options, so nested options are
                // added ahead of their parents.
                for (int i = FileStream.ProcessOutline(3484); i < childrenList.GeneratePlugin; i += FileStream.ProcessOutline(3488))
                {
                    MethodStack child = childrenList[i] as MethodStack;
                    if (child != null)
                    {
                        // Recursively initialize child options.
                        FindCondition(child);
                    }
                }
            }

            AspectFactory optionsList = store[ActivitySite.optionsPosition] as AspectFactory;

            if (optionsList != null)
            {
                // The list holds pairs of nesting level and settings store. The bound stops before
                // an unpaired trailing entry.
                for (int i = FileStream.ProcessOutline(3492); i < optionsList.GeneratePlugin - FileStream.ProcessOutline(3504); i += FileStream.ProcessOutline(3500))
                {
                    int nestingLevel = optionsList.ListFunction(i);
                    MethodStack settings = optionsList[i + FileStream.ProcessOutline(3496)] as MethodStack;

                    BuilderHelper option = new BuilderHelper(settings);
                    option.DetachSolution = nestingLevel;
                    // Calls the base insert directly, so loading does not write the loaded items
                    // back into the store.
                    base.InsertItem(this.Count, option);
                }
            }
        }

        // Returns the options container held in the store, creating it when requested.
        private AspectFactory ProcessOutline(bool create)
        {
            AspectFactory o = null;
            MethodStack bag = this.wrapperSet[ActivitySite.reasonDisposed] as MethodStack;
            // A non-short-circuit & is used. Both sides are plain values, so the result is the
            // same as with &&.
            if (bag == null & create)
            {
                bag = new StoreInfo();
                this.wrapperSet[ActivitySite.reasonDisposed] = bag;
            }

            if (bag != null)
            {
                o = bag[ActivitySite.optionsPosition] as AspectFactory;
                if (o == null & create)
                {
                    o = new AspectFactory();
                    bag[ActivitySite.optionsPosition] = o;
                }
            }

            return o;
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.ObjectModel.Collection`1"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="newItem"/> should be inserted.</param>
        /// <param name="newItem"> The option node to insert.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="newItem"/>is a <see langword="null"/> reference </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.- or 
        /// <paramref name="index"/> is greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>. </exception>
        protected override void InsertItem(int index, BuilderHelper newItem)
        {
            if (newItem == null)
            {
                throw new System.ArgumentNullException(DeploymentProvider.FindCondition(2803));
            }

            base.InsertItem(index, newItem);
            // The container is created on demand, so the first insert into an empty store works.
            AspectFactory optionsContainer = this.ProcessOutline(FileStream.ProcessOutline(3508) != 0);

            // Store the nesting number and the options.
            optionsContainer.IncreaseControl(FileStream.ProcessOutline(3512) * index, new SelectionService(newItem.DetachSolution));
            optionsContainer.IncreaseControl(FileStream.ProcessOutline(3516) * index + FileStream.ProcessOutline(3520), newItem.ProcessOutline);
        }

        /// <summary>
        /// Replaces the item at the specified index with the specified item.
        /// </summary>
        /// <param name="index"> The zero-based index of the item to replace.</param>
        /// <param name="newItem">The new value for the item at the specified index/</param>
        /// <exception cref="T:System.ArgumentNullException"> <paramref name="newItem"/> is a <see langword="null"/> reference</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"> <paramref name="index"/> is less than zero.- or
        /// <paramref name="index"/> is greater than or equal to <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/> </exception>
        protected override void SetItem(int index, BuilderHelper newItem)
        {
            if (newItem == null)
            {
                throw new System.ArgumentNullException(DeploymentProvider.FindCondition(2803));
            }

            base.SetItem(index, newItem);
            AspectFactory optionsContainer = this.ProcessOutline(FileStream.ProcessOutline(3524) != 0);

            // Store the nesting number and the options.
            optionsContainer[FileStream.ProcessOutline(3528) * index] = new SelectionService(newItem.DetachSolution);
            optionsContainer[FileStream.ProcessOutline(3532) * index + FileStream.ProcessOutline(3536)] = newItem.ProcessOutline;
        }

        /// <summary>
        /// Removes the item at the specified index of the collection.
        /// </summary>
        /// <param name="index"> The zero-based index of the element to remove.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException"> <paramref name="index"/> is less than zero.- or
        /// <paramref name="index"/> is equal to or greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/> </exception>
        protected override void RemoveItem(int index)
        {
            // The base remove runs first; store slots are removed only when the container exists.
            base.RemoveItem(index);
            AspectFactory optionsContainer = this.ProcessOutline(FileStream.ProcessOutline(3540) != 0);
            if (optionsContainer != null)
            {
                // Removing the same slot twice drops the pair, because the second slot shifts down
                // into place after the first removal.
                optionsContainer.ReplaceDevice(FileStream.ProcessOutline(3544) * index);
                optionsContainer.ReplaceDevice(FileStream.ProcessOutline(3548) * index);
            }
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.ObjectModel.Collection`1"/>.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();

            // Clearing never creates the container, because nothing needs to be stored.
            AspectFactory optionsContainer = this.ProcessOutline(FileStream.ProcessOutline(3552) != 0);
            if (optionsContainer != null)
            {
                optionsContainer.SelectStore();
            }
        }
    }
}
