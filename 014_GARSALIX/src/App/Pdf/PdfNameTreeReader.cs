/*
 * Reads name trees from a PDF catalog to look up one named destination, list destination names,
 * and fill collections with named destinations or embedded file attachments. The destination
 * methods look in the catalog's /Names dictionary first and read the flat catalog /Dests
 * dictionary only when /Names is missing entirely. If /Names exists without /Dests, they find
 * nothing. The tree walks go depth first: the /Names key/value pairs of a node come before its
 * /Kids. Each walk shares one path list holding the current chain of ancestors, so a node that
 * leads back to itself is skipped rather than recursed into forever.
 */
namespace App.Pdf
{
	using GARSALIX.Components.PDFEngine;
	using App.Pdf.PageMerging;
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using GARSALIX.Components.EvmeLix;
	using PdfUtilities;
	using System;
	using System.Collections.Generic;

	internal class PdfNameTreeReader
	{
		/// <summary>
		/// The protected constructor stops code outside the class and its subclasses from creating
		/// instances; every member is static.
		/// </summary>
		protected PdfNameTreeReader()
		{
		}

		/// <summary>
		/// Wraps the raw destination array in a PDFPageDestination and returns null when no array
		/// is found. The Page is attached only when the array's first element is a page object that
		/// appears in the file's page list.
		/// </summary>
		internal static PDFDestination FindDestination(PDFDocument document, string name)
		{
			PDFPageDestination destination = null;
			PDFArray array = FindDestinationArray(document.GetPdfFile().GetCatalog(), name);
			if (array != null)
			{
				destination = new PDFPageDestination(array);
				PDFCosObject item = array[0] as PDFCosObject;
				if (item != null)
				{
					int index = document.GetPdfFile().Pages.IndexOf(item);
					// The file's page list can hold more entries than document.PageCount, so the
					// index must also fall below that count before document.Pages is used.
					if ((index != -1) && (index < document.PageCount))
					{
						destination.Page = document.Pages[index];
					}
				}
			}
			return destination;
		}

		/// <summary>
		/// Whether /Names exists decides the branch, so a catalog with /Names but no /Names /Dests
		/// returns null even if a flat /Dests table is present.
		/// </summary>
		internal static PDFArray FindDestinationArray(PDFCosObject catalog, string name)
		{
			PDFArray array;
			PDFDictionary dictionary = catalog.Dictionary.GetDictionary("/Names", null);
			if (dictionary != null)
			{
				PDFDictionary destsDictionary = dictionary.GetDictionary("/Dests", null);
				if (destsDictionary != null)
				{
					array = FindDestinationInTree(destsDictionary, name);
				}
				else
				{
					array = null;
				}
			}
			else
			{
				PDFDictionary oldDestsDictionary = catalog.Dictionary.GetDictionary("/Dests", null);
				if (oldDestsDictionary != null)
				{
					// Keys in the flat table are names with a leading slash, so the lookup name is
					// passed through FilterHelpers.EscapeName and prefixed with "/" to match.
					array = oldDestsDictionary["/" + FilterHelpers.EscapeName(name)] as PDFArray;
				}
				else
				{
					array = null;
				}
			}
			return array;
		}

		/// <summary>
		/// Compares by reference, so two separate dictionaries with equal contents both count as
		/// unvisited; the scan is linear in tree depth.
		/// </summary>
		private static bool IsOnPath(List<PDFDictionary> path, PDFDictionary node)
		{
			foreach (PDFDictionary item in path)
			{
				if (object.ReferenceEquals(item, node))
				{
					return true;
				}
			}
			return false;
		}

		private static PDFArray FindDestinationInTree(PDFDictionary node, string name)
		{
			return FindDestinationInTree(node, name, new List<PDFDictionary>());
		}

		/// <summary>
		/// Returns the first match in walk order. The node is pushed before its children are
		/// visited and popped at the end, so a subtree reachable from two branches without forming
		/// a cycle is still searched twice.
		/// </summary>
		private static PDFArray FindDestinationInTree(PDFDictionary node, string name, List<PDFDictionary> path)
		{
			PDFArray array = null;
			if ((node == null) || IsOnPath(path, node))
			{
				return null;
			}
			path.Add(node);
			PDFArray names = node["/Names"] as PDFArray;
			if (names != null)
			{
				// The /Names array alternates key and value, so num steps by two: for [(a) v1 (b)
				// v2] the keys at 0 and 2 are checked. A trailing key with no value is skipped by
				// the num + 1 check.
				for (int num = 0; num < names.Length; num += 2)
				{
					PDFString str = names[num] as PDFString;
					// The ordinal comparison makes the match exact and case sensitive.
					if ((str == null) || (string.CompareOrdinal(str.Value, name) != 0) || ((num + 1) >= names.Length))
					{
						continue;
					}
					// The value may be a direct dictionary, an indirect object whose dictionary
					// holds /D, or the destination array itself.
					PDFDictionary dictionary = names[num + 1] as PDFDictionary;
					if (dictionary == null)
					{
						PDFCosObject cosObject = names[num + 1] as PDFCosObject;
						if (cosObject != null)
						{
							dictionary = cosObject.Dictionary;
						}
					}
					if (dictionary != null)
					{
						array = dictionary["/D"] as PDFArray;
					}
					else
					{
						array = names[num + 1] as PDFArray;
					}
					// The loop stops at the first matching key even when its value gave no array;
					// in that case the kids are still searched because array remains null.
					break;
				}
			}
			PDFArray kids = node["/Kids"] as PDFArray;
			// Kids are searched only when this node's own pairs produced nothing.
			if ((kids != null) && (array == null))
			{
				for (int i = 0; i < kids.Length; i++)
				{
					// Kid entries that are not indirect objects are ignored.
					PDFCosObject kid = kids[i] as PDFCosObject;
					if (kid != null)
					{
						array = FindDestinationInTree(kid.Dictionary, name, path);
						if (array != null)
						{
							break;
						}
					}
				}
			}
			path.RemoveAt(path.Count - 1);
			return array;
		}

		/// <summary>
		/// Appends to the caller's list without clearing it, and duplicate names are kept. In the
		/// flat table a key such as "/Chap1" is listed as "Chap1" after unescaping.
		/// </summary>
		internal static void ListDestinationNames(PDFCosObject catalog, List<string> destinationNames)
		{
			PDFDictionary dictionary = catalog.Dictionary.GetDictionary("/Names", null);
			if (dictionary != null)
			{
				PDFDictionary destsDictionary = dictionary.GetDictionary("/Dests", null);
				if (destsDictionary != null)
				{
					CollectNamesFromTree(destsDictionary, destinationNames);
				}
			}
			else
			{
				PDFDictionary oldDestsDictionary = catalog.Dictionary.GetDictionary("/Dests", null);
				if (oldDestsDictionary != null)
				{
					foreach (string str in oldDestsDictionary.Keys)
					{
						// Substring(1) drops the leading slash of each key before
						// FilterHelpers.UnescapeName turns it back into a display name.
						string item = FilterHelpers.UnescapeName(str.Substring(1));
						destinationNames.Add(item);
					}
				}
			}
		}

		private static void CollectNamesFromTree(PDFDictionary node, List<string> destinationNames)
		{
			CollectNamesFromTree(node, destinationNames, new List<PDFDictionary>());
		}

		/// <summary>
		/// Unlike the lookup, this walk lists every string key, including a trailing key that has
		/// no value after it.
		/// </summary>
		private static void CollectNamesFromTree(PDFDictionary node, List<string> destinationNames, List<PDFDictionary> path)
		{
			if ((node == null) || IsOnPath(path, node))
			{
				return;
			}
			path.Add(node);
			PDFArray names = node["/Names"] as PDFArray;
			if (names != null)
			{
				for (int i = 0; i < names.Length; i += 2)
				{
					PDFString str = names[i] as PDFString;
					if (str != null)
					{
						destinationNames.Add(str.Value);
					}
				}
			}
			PDFArray kids = node["/Kids"] as PDFArray;
			if (kids != null)
			{
				for (int j = 0; j < kids.Length; j++)
				{
					PDFCosObject kid = kids[j] as PDFCosObject;
					if (kid != null)
					{
						CollectNamesFromTree(kid.Dictionary, destinationNames, path);
					}
				}
			}
			path.RemoveAt(path.Count - 1);
		}

		/// <summary>
		/// In the flat branch the name is the key minus its slash and is not unescaped. An entry
		/// whose value is not an array is still added, with Destination left unset.
		/// </summary>
		internal static void LoadNamedDestinations(PDFCosObject catalog, PDFNamedDestinationCollection namedDestinations)
		{
			PDFDictionary dictionary = catalog.Dictionary.GetDictionary("/Names", null);
			if (dictionary != null)
			{
				PDFDictionary destsDictionary = dictionary.GetDictionary("/Dests", null);
				if (destsDictionary != null)
				{
					CollectNamedDestinationsFromTree(destsDictionary, namedDestinations);
				}
			}
			else
			{
				PDFDictionary oldDestsDictionary = catalog.Dictionary.GetDictionary("/Dests", null);
				if (oldDestsDictionary != null)
				{
					foreach (string str in oldDestsDictionary.Keys)
					{
						PDFNamedDestination destination = new PDFNamedDestination {
							Name = str.Substring(1)
						};
						PDFArray array = oldDestsDictionary[str] as PDFArray;
						if (array != null)
						{
							// A number as the first element makes the destination remote.
							// Otherwise the first element is treated as a page reference for a
							// local destination.
							if (array[0] is PDFNumber)
							{
								destination.Destination = new PDFRemotePageDestination(array);
							}
							else
							{
								destination.Destination = new PDFPageDestination(array);
							}
						}
						namedDestinations.Add(destination);
					}
				}
			}
		}

		private static void CollectNamedDestinationsFromTree(PDFDictionary node, PDFNamedDestinationCollection namedDestinations)
		{
			CollectNamedDestinationsFromTree(node, namedDestinations, new List<PDFDictionary>());
		}

		/// <summary>
		/// Unlike the flat branch, an entry is added only when its value resolves to a destination
		/// array, either directly or through the /D of a dictionary.
		/// </summary>
		private static void CollectNamedDestinationsFromTree(PDFDictionary node, PDFNamedDestinationCollection namedDestinations, List<PDFDictionary> path)
		{
			if ((node == null) || IsOnPath(path, node))
			{
				return;
			}
			path.Add(node);
			PDFArray names = node["/Names"] as PDFArray;
			if (names != null)
			{
				for (int num = 0; num < names.Length; num += 2)
				{
					PDFString str = names[num] as PDFString;
					if ((str == null) || ((num + 1) >= names.Length))
					{
						continue;
					}
					PDFArray destinationArray = null;
					PDFDictionary dictionary = names[num + 1] as PDFDictionary;
					if (dictionary == null)
					{
						PDFCosObject cosObject = names[num + 1] as PDFCosObject;
						if (cosObject != null)
						{
							dictionary = cosObject.Dictionary;
						}
					}
					if (dictionary != null)
					{
						destinationArray = dictionary["/D"] as PDFArray;
					}
					else
					{
						destinationArray = names[num + 1] as PDFArray;
					}
					if (destinationArray != null)
					{
						PDFNamedDestination destination = new PDFNamedDestination {
							Name = str.Value
						};
						if (destinationArray[0] is PDFNumber)
						{
							destination.Destination = new PDFRemotePageDestination(destinationArray);
						}
						else
						{
							destination.Destination = new PDFPageDestination(destinationArray);
						}
						namedDestinations.Add(destination);
					}
				}
			}
			PDFArray kids = node["/Kids"] as PDFArray;
			if (kids != null)
			{
				for (int i = 0; i < kids.Length; i++)
				{
					PDFCosObject kid = kids[i] as PDFCosObject;
					if (kid != null)
					{
						CollectNamedDestinationsFromTree(kid.Dictionary, namedDestinations, path);
					}
				}
			}
			path.RemoveAt(path.Count - 1);
		}

		/// <summary>
		/// Only /Names /EmbeddedFiles is read. There is no flat fallback, so a catalog without
		/// /Names yields no attachments.
		/// </summary>
		internal static void LoadEmbeddedFiles(PDFCosObject catalog, PDFFileAttachmentCollection fileAttachments)
		{
			PDFDictionary dictionary = catalog.Dictionary.GetDictionary("/Names", null);
			if (dictionary != null)
			{
				PDFDictionary embeddedFilesDictionary = dictionary.GetDictionary("/EmbeddedFiles", null);
				if (embeddedFilesDictionary != null)
				{
					CollectEmbeddedFilesFromTree(embeddedFilesDictionary, fileAttachments);
				}
			}
		}

		private static void CollectEmbeddedFilesFromTree(PDFDictionary node, PDFFileAttachmentCollection fileAttachments)
		{
			CollectEmbeddedFilesFromTree(node, fileAttachments, new List<PDFDictionary>());
		}

		/// <summary>
		/// Each value must be an indirect file specification object; direct dictionaries and other
		/// values are skipped. The tree key becomes the attachment's display name.
		/// </summary>
		private static void CollectEmbeddedFilesFromTree(PDFDictionary node, PDFFileAttachmentCollection fileAttachments, List<PDFDictionary> path)
		{
			if ((node == null) || IsOnPath(path, node))
			{
				return;
			}
			path.Add(node);
			PDFArray names = node["/Names"] as PDFArray;
			if (names != null)
			{
				for (int i = 0; i < names.Length; i += 2)
				{
					PDFString str = names[i] as PDFString;
					if ((str != null) && ((i + 1) < names.Length))
					{
						PDFCosObject fileSpec = names[i + 1] as PDFCosObject;
						if (fileSpec != null)
						{
							PDFFileAttachment item = new PDFFileAttachment(fileSpec);
							item.SetDisplayName(str.Value);
							fileAttachments.Add(item);
						}
					}
				}
			}
			PDFArray kids = node["/Kids"] as PDFArray;
			if (kids != null)
			{
				for (int j = 0; j < kids.Length; j++)
				{
					PDFCosObject kid = kids[j] as PDFCosObject;
					if (kid != null)
					{
						CollectEmbeddedFilesFromTree(kid.Dictionary, fileAttachments, path);
					}
				}
			}
			path.RemoveAt(path.Count - 1);
		}
	}
}
