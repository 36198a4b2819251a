/*
 * Walks an object graph from a starting dictionary and collects the reachable containers and
 * DomainInvoker objects. All three walks use an explicit stack, pushing only arrays, dictionaries
 * and container types and ignoring leaf values. Because the stack pops the last push first,
 * siblings are visited in reverse push order, depth first. The first walk removes duplicates
 * through each container's pass mark and returns an ordered list, while the other two use the
 * result dictionary's keys as a set whose values are all true. DeleteForm starts from a page and
 * does not expand containers of two particular subtypes.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// PartitionLoader class
	/// </summary>
	internal class PartitionLoader : PDFCosDictionaryContainer
	{
		internal PartitionLoader()
		{
		}

		internal PartitionLoader(PDFCosDictionary dictionary)
			: base(dictionary)
		{
		}

		/// <summary>
		/// Containers already marked for this pass are skipped when popped. ProcessObject both
		/// tests and sets the mark, so each container is added and expanded once. A second call
		/// with the same EditPath returns an empty list, because the root is already marked.
		/// </summary>
		internal LinkedList<ResourceManager> BuildReference(MethodSite saveContext)
		{
			Stack<PDFCosObject> pending = new Stack<PDFCosObject>();
			pending.Push(this);
			LinkedList<ResourceManager> result = new LinkedList<ResourceManager>();
			while (pending.Count > 0)
			{
				PDFCosObject current = pending.Pop();
				if (current.Type != PDFCosObjectType.Cos || !(current as PDFCosDictionaryContainer).ViewEditor(saveContext.EditPath))
				{
					switch (current.Type)
					{
						// DomainInvoker objects are collected but their contents are not pushed.
						case PDFCosObjectType.CosContainer:
							DomainInvoker invoker = current as DomainInvoker;
							if (invoker.ProcessObject(saveContext))
							{
								result.AddLast(invoker);
							}
							break;
						case PDFCosObjectType.Cos:
							PDFCosDictionaryContainer container = current as PDFCosDictionaryContainer;
							if (container.ProcessObject(saveContext))
							{
								result.AddLast(container);
								// Children are read from ListMemory directly, whereas the other
								// two walks go through Keys and the string indexer.
								var containerEntries = container.ListMemory.GetEnumerator();
								while (containerEntries.MoveNext())
								{
									var entry = containerEntries.Current;
									current = entry.Value;
									switch (current.Type)
									{
										case PDFCosObjectType.Array:
										case PDFCosObjectType.CosContainer:
										case PDFCosObjectType.Cos:
										case PDFCosObjectType.Dictionary:
											pending.Push(current);
											break;
									}
								}
							}
							break;
						// Plain dictionaries and arrays carry no pass mark, so one reached by two
						// paths is expanded each time, though the containers inside it are still
						// added once.
						case PDFCosObjectType.Dictionary:
							var dictionaryEntries = (current as PDFCosDictionary).ListMemory.GetEnumerator();
							while (dictionaryEntries.MoveNext())
							{
								current = dictionaryEntries.Current.Value;
								switch (current.Type)
								{
									case PDFCosObjectType.Array:
									case PDFCosObjectType.CosContainer:
									case PDFCosObjectType.Cos:
									case PDFCosObjectType.Dictionary:
										pending.Push(current);
										break;
								}
							}
							break;
						case PDFCosObjectType.Array:
							PDFCosArray array = current as PDFCosArray;
							for (int index = 0; index < array.Length; index += 1)
							{
								current = array[index];
								switch (current.Type)
								{
									case PDFCosObjectType.Array:
									case PDFCosObjectType.CosContainer:
									case PDFCosObjectType.Cos:
									case PDFCosObjectType.Dictionary:
										pending.Push(current);
										break;
								}
							}
							break;
					}
				}
			}
			// The list holds containers in first-visit order, beginning with the root.
			return result;
		}

		/// <summary>
		/// The same walk without a save context: membership in result replaces the pass mark, so
		/// the objects' marks are left untouched.
		/// </summary>
		internal Dictionary<ResourceManager, bool> BuildReference()
		{
			Stack<PDFCosObject> pending = new Stack<PDFCosObject>();
			pending.Push(this);
			Dictionary<ResourceManager, bool> result = new Dictionary<ResourceManager, bool>();
			while (pending.Count > 0)
			{
				PDFCosObject current = pending.Pop();
				switch (current.Type)
				{
					case PDFCosObjectType.CosContainer:
						DomainInvoker invoker = current as DomainInvoker;
						if (!result.ContainsKey(invoker))
						{
							result[invoker] = true;
						}
						break;
					case PDFCosObjectType.Cos:
						PDFCosDictionaryContainer container = current as PDFCosDictionaryContainer;
						// This check at pop time is what removes duplicates, because a container
						// can be pushed twice before its first copy is popped.
						if (!result.ContainsKey(container))
						{
							result[container] = true;
							foreach (string key in container.Keys)
							{
								current = container[key];
								if ((current.Type == PDFCosObjectType.Array) ||
									(current.Type == PDFCosObjectType.CosContainer) || (current.Type == PDFCosObjectType.Dictionary))
								{
									pending.Push(current);
								}
								else if (current.Type == PDFCosObjectType.Cos)
								{
									if (!result.ContainsKey(current as PDFCosDictionaryContainer))
									{
										pending.Push(current);
									}
								}
							}
						}
						break;
					case PDFCosObjectType.Dictionary:
						PDFCosDictionary dictionary = current as PDFCosDictionary;
						foreach (string key in dictionary.Keys)
						{
							current = dictionary[key];
							if ((current.Type == PDFCosObjectType.Array) ||
								(current.Type == PDFCosObjectType.CosContainer) || (current.Type == PDFCosObjectType.Dictionary))
							{
								pending.Push(current);
							}
							else if (current.Type == PDFCosObjectType.Cos)
							{
								if (!result.ContainsKey(current as PDFCosDictionaryContainer))
								{
									pending.Push(current);
								}
							}
						}
						break;
					case PDFCosObjectType.Array:
						PDFCosArray array = current as PDFCosArray;
						for (int index = 0; index < array.Length; index += 1)
						{
							current = array[index];
							if ((current.Type == PDFCosObjectType.Array) ||
								(current.Type == PDFCosObjectType.CosContainer) || (current.Type == PDFCosObjectType.Dictionary))
							{
								pending.Push(current);
							}
							else if (current.Type == PDFCosObjectType.Cos)
							{
								if (!result.ContainsKey(current as PDFCosDictionaryContainer))
								{
									pending.Push(current);
								}
							}
						}
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Collects what a page reaches. The page's Type entry is cleared during the walk and set
		/// to PDFNames.Page on return, whatever value it held before.
		/// </summary>
		internal Dictionary<ResourceManager, bool> DeleteForm(PDFCosDictionary page)
		{
			Stack<PDFCosObject> pending = new Stack<PDFCosObject>();
			pending.Push(page);
			page[PDFNames.Type] = null;
			Dictionary<ResourceManager, bool> result = new Dictionary<ResourceManager, bool>();
			while (pending.Count > 0)
			{
				PDFCosObject current = pending.Pop();
				switch (current.Type)
				{
					case PDFCosObjectType.CosContainer:
						DomainInvoker invoker = current as DomainInvoker;
						if (!result.ContainsKey(invoker))
						{
							result[invoker] = true;
						}
						break;
					case PDFCosObjectType.Cos:
						PDFCosDictionaryContainer container = current as PDFCosDictionaryContainer;
						// Containers whose looked-up string is "X" or "Z" are neither recorded nor
						// expanded, so objects reachable only through them stay out of the result.
						// Such a container is checked again each time it is popped.
						string subtype = container.UpdateDevice(TreeNodeStack.SortEmulator(23646), "");
						if ((subtype != "X") && (subtype != "Z"))
						{
							if (!result.ContainsKey(container))
							{
								result[container] = true;
								foreach (string key in container.Keys)
								{
									current = container[key];
									if ((current.Type == PDFCosObjectType.Array) ||
										(current.Type == PDFCosObjectType.CosContainer) ||
										(current.Type == PDFCosObjectType.Dictionary))
									{
										pending.Push(current);
									}
									else if (current.Type == PDFCosObjectType.Cos)
									{
										if (!result.ContainsKey(current as PDFCosDictionaryContainer))
										{
											pending.Push(current);
										}
									}
								}
							}
						}
						break;
					case PDFCosObjectType.Dictionary:
						PDFCosDictionary dictionary = current as PDFCosDictionary;
						foreach (string key in dictionary.Keys)
						{
							current = dictionary[key];
							if ((current.Type == PDFCosObjectType.Array) ||
								(current.Type == PDFCosObjectType.CosContainer) || (current.Type == PDFCosObjectType.Dictionary))
							{
								pending.Push(current);
							}
							else if (current.Type == PDFCosObjectType.Cos)
							{
								if (!result.ContainsKey(current as PDFCosDictionaryContainer))
								{
									pending.Push(current);
								}
							}
						}
						break;
					case PDFCosObjectType.Array:
						PDFCosArray array = current as PDFCosArray;
						for (int index = 0; index < array.Length; index += 1)
						{
							current = array[index];
							if ((current.Type == PDFCosObjectType.Array) ||
								(current.Type == PDFCosObjectType.CosContainer) || (current.Type == PDFCosObjectType.Dictionary))
							{
								pending.Push(current);
							}
							else if (current.Type == PDFCosObjectType.Cos)
							{
								if (!result.ContainsKey(current as PDFCosDictionaryContainer))
								{
									pending.Push(current);
								}
							}
						}
						break;
				}
			}
			page[PDFNames.Type] = PDFNames.Page;
			return result;
		}
	}
}
