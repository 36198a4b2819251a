namespace GARSALIX.Components.PDF4NET.Destinations
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Runtime.CompilerServices;

	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;

	/// <summary>
	/// 	<para>Represents a named destination list in a PDF document.</para>
	/// </summary>
	/// <remarks>
	/// 	<para>Named destinations are one alternative for specifying destinations to be used in remote go-to actions. The other alternative is to explicitly specify a page number or structure element in the target document. Remote go-to actions that refer to destinations by name require further conversion because the destinations are listed in an array in the target document. In order to access that array to retrieve the specified destination, a viewer application must read and search through the entire name tree before it can execute the go-to action.</para>
	/// </remarks>
	public class PDFNamedDestinationCollection : Collection<PDFNamedDestination>
	{

		// lookup of the destinations by name
		private Dictionary<string, PDFNamedDestination> activeManager;

		// set when the collection changes so the lookup is rebuilt before its next use
		private bool lookupStale;

		//
		// The underlying flat name tree array
		//
		private PDFCosArray parentSyncObject;

		#region Ctor

		/// <summary>
		/// 	<para>Initializes a new instance of the <see cref="PDFNamedDestinationCollection" /> class.</para>
		/// </summary>
		/// <param name="activeManager">
		/// 	<para>A PDFCosDictionary which holds the Dests or Names entry of the document.</para>
		/// </param>
		/// <param name="parentSyncObject">
		/// 	<para>Indicates whether the concrete collection have to insert all destinations in an internal dictionary for performance purpose.</para>
		/// </param>
		internal PDFNamedDestinationCollection(PDFCosDictionary activeManager, bool parentSyncObject)
		{
			#region Init var

			PDFCosDictionary dicDests = activeManager[PDFNames.Dests] as PDFCosDictionary;

			#endregion

			// From PDF 32000-1:2008 - if the destination array is less than PDF 1.2
			// then the Dests entry is a dictionary.
			if (dicDests != null)
			{
				// make the destination Object a Name Tree Node
				this.parentSyncObject = new PDFCosArray();

				// Add all the destinations from the dictionary to the array
				foreach (KeyValuePair<PDFCosName, PDFCosObject> destination in dicDests.DetachResource)
				{
					// The Dests dictionary keys are names, but a name tree key is a string, so
					// each key is rewritten as a string before its value is appended.
					this.parentSyncObject.Add(new PDFCosString(destination.Key.Value));
					// Entries are appended as name/value pairs, so the array always holds an even
					// number of items with names at even indexes.
					this.parentSyncObject.Add(destination.Value);
				}
			}
			else
			{
				#region Init var

				PDFCosDictionary dicNames = activeManager[PDFNames.Names] as PDFCosDictionary;

				#endregion

				// otherwise look for the Dests name tree in the Names dictionary
				if (dicNames != null)
				{
					dicDests = dicNames[PDFNames.Dests] as PDFCosDictionary;

					if (dicDests != null)
					{
						// A Names/Dests entry is a name tree that may be split into Kids nodes; it
						// is flattened into one name/value array here.
						this.parentSyncObject = this.ResolvePartition(dicDests);
					}
				}
			}


			// if everything fail then create a new name tree
			if (this.parentSyncObject == null)
			{
				// Without a Dests entry the collection starts from an empty array, so later
				// inserts still have a backing array to keep in sync.
				this.parentSyncObject = new PDFCosArray();
			}

			//
			// construct the Destinations List
			//
			for (int i = 0, j = 0; i < this.parentSyncObject.Length; i += 2)
			{
				#region Init var

				// Index i + 1 is always a value because every array built above is filled in
				// pairs.
				PDFCosDictionary dicDest = this.parentSyncObject[i + 1] as PDFCosDictionary;

				#endregion

				// A value that is neither a dictionary nor an array is skipped, so the collection
				// can hold fewer items than the array has pairs.
				if (dicDest == null)
				{
					#region Init var

					PDFCosArray arrayDesc = this.parentSyncObject[i + 1] as PDFCosArray;

					#endregion

					if (arrayDesc != null)
					{
						// The name tree value may refer directly to an array, so wrap it in a dictionary.
						dicDest = new PDFCosDictionary();

						//
						// set direct array destination
						//
						dicDest[PDFNames.D] = arrayDesc;
					}
				}

				// The counter j only advances for accepted entries, so items stay contiguous even
				// when pairs are skipped.
				if (dicDest != null)
				{
					// create
					PDFNamedDestination bookmark = new PDFNamedDestination(dicDest);

					// assign
					bookmark.UncheckForm = this.parentSyncObject[i] as PDFCosString;

					//
					// insert
					//
					base.InsertItem(j++, bookmark);
				}
			}

			//
			// build the lookup by name when requested
			//
			if (parentSyncObject)
			{
				//
				// create the destinations Dictionary where Key is the name of destination
				//
				this.activeManager = new Dictionary<string, PDFNamedDestination>();

				// fill the dictionary
				for (int i = 0; i < this.Count; i++)
				{
					// register the object to the internal dictionary
					this.activeManager[this[i].Name] = this[i];
				}
			}
		}

		#endregion



		#region Public Properties

		/// <summary>
		/// 	<para>Gets the underline CosArray which represents a name tree.</para>
		/// </summary>
		internal PDFCosArray AddAddin
		{
			get
			{
				return this.parentSyncObject;
			}
		}

		#endregion



		#region Private Functions

		/// <summary>
		/// 	<para>Get the Destinations list from a partitioned Name tree.</para>
		/// </summary>
		/// <param name="activeManager">
		/// 	<para>A PDFCosDictionary that represent the first node of partitioned Name tree.</para>
		/// </param>
		/// <returns>
		/// 	<para>a PDFCosArray that hold a flat Name tree of the parameter.</para>
		/// </returns>
		private PDFCosArray ResolvePartition(PDFCosDictionary activeManager)
		{
			//
			// Create a Name tree node
			//
			PDFCosArray outerStream = new PDFCosArray();

			//
			// iterates over childs an filter all the destinations
			//
			this.OpenIcon(outerStream, activeManager);

			return outerStream;
		}

		/// <summary>
		/// 	<para>Rebuilds the lookup of the destinations by name.</para>
		/// </summary>
		private void RebuildLookup()
		{
			this.activeManager.Clear();

			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].Name != null)
				{
					this.activeManager[this[i].Name] = this[i];
				}
			}
		}

		/// <summary>
		/// 	<para>Get the Flat Destinations list from a partitioned Name tree.</para>
		/// </summary>
		/// <param name="outerStream">
		/// 	<para>A PDFCosArray that represent the Destinations Name tree resolved so far.</para>
		/// </param>
		/// <param name="parentSyncObject">
		/// 	<para>a PDFCosDictionary that represent a node of a partitioned name tree.</para>
		/// </param>
		private void OpenIcon(PDFCosArray outerStream, PDFCosDictionary parentSyncObject)
		{
			#region Init var

			Stack<PDFCosDictionary> pending = new Stack<PDFCosDictionary>();
			// The weak table tracks visited nodes by reference, so a node reached twice through
			// Kids is flattened only once and a cyclic tree cannot loop forever.
			ConditionalWeakTable<PDFCosDictionary, object> visited = new ConditionalWeakTable<PDFCosDictionary, object>();

			#endregion

			pending.Push(parentSyncObject);

			while (pending.Count > 0)
			{
				PDFCosDictionary node = pending.Pop();

				// A null node comes from a Kids entry that is not a dictionary; it is not recorded
				// as visited.
				if (node != null)
				{
					object seen;

					// each node of the tree is processed only once
					if (visited.TryGetValue(node, out seen))
					{
						continue;
					}

					visited.Add(node, null);
				}
				else
				{
					continue;
				}

				#region Init var

				PDFCosArray cosNames = node[PDFNames.Names] as PDFCosArray;

				#endregion

				if (cosNames != null)
				{
					#region Init var

					// An odd trailing element in Names has no value and is dropped by the integer
					// division, e.g. a length of 5 gives 2 pairs.
					int iMax = cosNames.Length / 2;

					#endregion

					for (int i = 0; i < iMax; i++)
					{
						//
						// Resolve flat node
						//
						PDFCosString namedDestination = cosNames[2 * i] as PDFCosString;

						//
						// the value can be a dictionary or an array
						//
						PDFCosObject destination = cosNames[2 * i + 1] as PDFCosDictionary;

						if (destination == null)
						{
							destination = cosNames[2 * i + 1] as PDFCosArray;
						}

						// A pair is kept only when both the key and the value have an accepted
						// type, which keeps the output array strictly paired.
						if (namedDestination != null && destination != null)
						{
							//
							// Add Flat node
							//
							outerStream.Add(namedDestination);

							//
							// Add destination object
							//
							outerStream.Add(destination);
						}
					}
				}

				PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;

				if (kids != null)
				{
					//
					// iterates over childs (pushed in reverse to keep the document order)
					//
					for (int i = kids.Length - 1; i >= 0; i--)
					{
						PDFCosDictionary kid = kids[i] as PDFCosDictionary;

						// Pushing from the last kid down means the first kid is popped first, so
						// names come out in document order.
						pending.Push(kid);
					}
				}
			}
		}

		#endregion















		#region Collection<PDFNamedDestination> Members

		/// <summary>
		/// 	<para>Inserts a named destination into the collection at the specified index.</para>
		/// </summary>
		/// <param name="index">
		/// 	<para>The zero-based index at which the named destination should be inserted.</para>
		/// </param>
		/// <param name="newItem">
		/// 	<para>The named destination to insert.</para>
		/// </param>
		protected override void InsertItem(int index, PDFNamedDestination newItem)
		{
			// if the object is already added then return without doing anything
			if (this.IndexOf(newItem) != -1)
			{
				// Adding the same instance twice is silently ignored, so the array never gets a
				// duplicate pair for one object.
				return;
			}

			//
			// execute the default behavior
			//
			base.InsertItem(index, newItem);
			this.lookupStale = true;


			// check whether the destination name is not null empty
			if (String.IsNullOrEmpty(newItem.Name))
			{
				//
				// Name tree requires a unique name, so generate one from the ticks
				//
				this.parentSyncObject.Insert(index * 2, new PDFCosString(DateTime.Now.Ticks.ToString() + this.Count.ToString()));
			}
			else
			{
				//
				// insert the name
				//
				this.parentSyncObject.Insert(index * 2, newItem.UncheckForm);
			}
			// insert at 2 * i + 1 position the newItem (always couple)
			this.parentSyncObject.Insert(index * 2 + 1, newItem.ClearEditor);

		}

		/// <summary>
		/// 	<para>Replaces the named destination at the specified index.</para>
		/// </summary>
		/// <param name="index">
		/// 	<para>The zero-based index of the named destination to be replaced.</para>
		/// </param>
		/// <param name="newItem">
		/// 	<para>The new value for the named destination at the specified index.</para>
		/// </param>
		protected override void SetItem(int index, PDFNamedDestination newItem)
		{
			base.SetItem(index, newItem);
			this.lookupStale = true;

			// Both slots of the pair are overwritten in place, so the array length and pairing do
			// not change.
			this.parentSyncObject[index * 2] = newItem.UncheckForm;
			this.parentSyncObject[index * 2 + 1] = newItem.ClearEditor;
		}

		/// <summary>
		/// 	<para>Removes the named destination at the specified index.</para>
		/// </summary>
		/// <param name="index">
		/// 	<para>The zero-based index of the named destination to be removed.</para>
		/// </param>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			this.lookupStale = true;

			// The value slot is removed before the name slot; removing the name first would shift
			// the value down to index * 2 and delete the next pair's name instead.
			this.parentSyncObject.RemoveAt(index * 2 + 1);
			this.parentSyncObject.RemoveAt(index * 2);
		}

		/// <summary>
		/// 	<para>Removes all named destinations from the collection.</para>
		/// </summary>
		protected override void ClearItems()
		{
			// The backing array is cleared along with the list so the two stay the same size.
			this.parentSyncObject.Clear();
			base.ClearItems();
			this.lookupStale = true;
		}

		/// <summary>
		/// 	<para>Sort the collection items</para>
		/// </summary>
		internal void ResolveDisk()
		{
			#region Init var

			bool IO = false;

			#endregion

			while (!IO)
			{
				IO = true;

				// Swaps go through the indexer, which calls SetItem, so every swap is mirrored
				// into the backing array and the name tree stays sorted as well.
				for (int i = 0; i < this.Count - 1; i++)
				{
					// Ordinal order is used so keys follow code unit order, independent of the
					// current culture.
					if (String.CompareOrdinal(this[i].Name, this[i + 1].Name) > 0)
					{
						IO = false;

						PDFNamedDestination tempItem = this[i];
						this[i] = this[i + 1];
						this[i + 1] = tempItem;
					}
				}
			}
		}

		#endregion


		/// <summary>
		/// 	<para>Gets the PDF named destination with the specified name value.</para>
		/// </summary>
		/// <param name="name">
		/// 	<para>The name of the destination to get.</para>
		/// </param>
		/// <returns>
		/// 	<para>The PDF named destination with specified name value or null if no destination exist in the PDF document with the specified name.</para>
		/// </returns>
		public PDFNamedDestination this[string name]
		{
			get
			{
				#region Init var

				PDFNamedDestination result = null;

				#endregion

				// The name dictionary is rebuilt on the next lookup after inserts, removals or
				// swaps.
				if (this.activeManager != null)
				{
					if (this.lookupStale)
					{
						this.RebuildLookup();
						this.lookupStale = false;
					}

					if (this.activeManager.ContainsKey(name))
					{
						result = this.activeManager[name];
					}
				}
				else
				{
					// Without the dictionary the lookup is a linear scan that returns the first
					// match.
					for (int i = 0; i < this.Count; i++)
					{
						//
						// Name value represent unique value for the Destination
						//
						if (this[i].Name == name)
						{
							result = this[i];
							break;
						}
					}
				}

				return result;
			}
		}
	}
}
