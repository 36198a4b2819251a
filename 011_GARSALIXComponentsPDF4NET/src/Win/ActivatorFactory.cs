/*
 * Makes a copy of a COS dictionary that has its own Annots and Contents arrays, so the copy can be
 * changed without touching the input's arrays. JoinConnection runs three steps in order:
 * ToggleFile copies the top-level entries, then FreePciture and UncheckAssembly replace the copy's
 * Annots and Contents arrays with new arrays.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Pdf;
using GARSALIX.Components.PDF4NET.Core.Pdf.Geometry;
using GARSALIX.Components.PDF4NET.Core.Xmp;
namespace GARSALIX.Components.PDF4NET.Win
{	
	internal class ActivatorFactory
	{
		public ActivatorFactory()
		{
		}

		internal static PDFCosDictionary JoinConnection(PDFCosDictionary currentSession)
		{
			// Copy first, because the next two calls write new arrays into the dictionary they
			// receive. This order leaves the caller's dictionary keys as they were.
			currentSession = ActivatorFactory.ToggleFile(currentSession);
			ActivatorFactory.FreePciture(currentSession);
			ActivatorFactory.UncheckAssembly(currentSession);
			return currentSession;
		}

		internal static PDFCosDictionary ToggleFile(PDFCosDictionary currentSession)
		{
			// Keeps the container subtype. Only top-level entries are copied, and nested values
			// are assigned as they are.
			PDFCosDictionary pdfCosDictionary = (currentSession is PDFCosDictionaryContainer) ? new PDFCosDictionaryContainer() : new PDFCosDictionary();
			foreach (KeyValuePair<PDFCosName, PDFCosObject> current in currentSession.BatchBuildGroup)
			{
				pdfCosDictionary[current.Key] = current.Value;
			}
			return pdfCosDictionary;
		}

		internal static void FreePciture(PDFCosDictionary currentSession)
		{
			PDFCosArray sourceArray = currentSession[PDFNames.Annots] as PDFCosArray;
			if (sourceArray != null)
			{
				PDFCosArray copiedArray = new PDFCosArray();
				for (int i = 0; i < sourceArray.Length; i++)
				{
					PDFCosDictionary annotationDictionary = sourceArray[i] as PDFCosDictionary;
					// Inline annotation dictionaries are copied one level deep. Indirect
					// references are kept as they are.
					if (annotationDictionary != null)
					{
						annotationDictionary = ActivatorFactory.ToggleFile(annotationDictionary);
						copiedArray.Add(annotationDictionary);
					}
					else
					{
						// Entries that are neither a dictionary nor an indirect reference are
						// dropped, so [dict, ref, other] becomes [copy, ref].
						PDFCosIndirectReference indirectReference = sourceArray[i] as PDFCosIndirectReference;
						if (indirectReference != null)
						{
							copiedArray.Add(indirectReference);
						}
					}
				}
				currentSession[PDFNames.Annots] = copiedArray;
			}
		}

		internal static void UncheckAssembly(PDFCosDictionary currentSession)
		{
			// Only an array is rebuilt; a single Contents value that is not an array stays shared.
			PDFCosArray sourceArray = currentSession[PDFNames.Contents] as PDFCosArray;
			if (sourceArray != null)
			{
				PDFCosArray copiedArray = new PDFCosArray();
				for (int i = 0; i < sourceArray.Length; i++)
				{
					copiedArray.Add(sourceArray[i]);
				}
				currentSession[PDFNames.Contents] = copiedArray;
			}
		}
	}
}
