/*
 * Copies a page dictionary one level deep so that its Annots and Contents arrays can be replaced
 * without altering the source dictionary's entries. ClonePage copies the top dictionary first,
 * then rebuilds both arrays on the copy.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System.Collections.Generic;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;

	class PageDictionaryCloner
	{
		#region constructors
		public PageDictionaryCloner()
		{
		}
		#endregion

		#region internal methods
		internal static PDFCosDictionary ClonePage(PDFCosDictionary initialDictionary)
		{
			initialDictionary = CloneDictionary(initialDictionary);
			CloneAnnotations(initialDictionary);
			CloneContents(initialDictionary);
			return initialDictionary;
		}

		internal static PDFCosDictionary CloneDictionary(PDFCosDictionary initialDictionary)
		{
			PDFCosDictionary copy;
			// Keeps the container subtype so the copy has the same runtime type as a container
			// source.
			if (initialDictionary is PDFCosDictionaryContainer)
			{
				copy = new PDFCosDictionaryContainer();
			}
			else
			{
				copy = new PDFCosDictionary();
			}

			// Each value is assigned to the copy under its key; nested values are not cloned by
			// this method.
			foreach (KeyValuePair<PDFCosName, PDFCosObject> pair in initialDictionary.Dictionary)
			{
				copy[pair.Key] = pair.Value;
			}
			return copy;
		}

		internal static void CloneAnnotations(PDFCosDictionary initialDictionary)
		{
			PDFCosArray annotArr = initialDictionary[PDFNames.Annots] as PDFCosArray;
			if (annotArr != null)
			{
				PDFCosArray annotColl = new PDFCosArray();

				for (int i = 0; i < annotArr.Length; i++)
				{
					// Direct annotation dictionaries get their own shallow copy, indirect
					// references are kept as they are, and any other element is left out of the
					// new array.
					PDFCosDictionary dic = annotArr[i] as PDFCosDictionary;
					if (dic != null)
					{
						dic = CloneDictionary(dic);
						annotColl.Add(dic);
					}
					else
					{
						PDFCosIndirectReference iRef = annotArr[i] as PDFCosIndirectReference;
						if (iRef != null)
							annotColl.Add(iRef);
					}
				}

				initialDictionary[PDFNames.Annots] = annotColl;
			}
		}

		internal static void CloneContents(PDFCosDictionary initialDictionary)
		{
			PDFCosArray contentArr = initialDictionary[PDFNames.Contents] as PDFCosArray;
			if (contentArr != null)
			{
				PDFCosArray contentColl = new PDFCosArray();
				for (int i = 0; i < contentArr.Length; i++)
				{
					contentColl.Add(contentArr[i]);
				}
				initialDictionary[PDFNames.Contents] = contentColl;
			}
		}
		#endregion

	}
}
