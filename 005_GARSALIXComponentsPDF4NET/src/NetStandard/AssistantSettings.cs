/*
 * Builds a copy of a dictionary whose Annots and Contents arrays can be changed without changing
 * the arrays in the source. GenerateContext runs three steps in order. CloneServer makes a new
 * dictionary with the same entries, AddAddin rebuilds the copy's Annots array, and
 * ResolvePartition rebuilds its Contents array. Both rebuild steps write new arrays into whatever
 * dictionary they are given, so they have to run on the copy and not on the input.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard {
    using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using CorePDFCosObject = GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject;
    
    internal class AssistantSettings {
        
        public AssistantSettings() {
        }
        
        internal static PDFCosDictionary GenerateContext(PDFCosDictionary activeManager) {
            activeManager = CloneServer(activeManager);
            AddAddin(activeManager);
            ResolvePartition(activeManager);
            return activeManager;
        }
        
        internal static PDFCosDictionary CloneServer(PDFCosDictionary activeManager) {
            // The copy keeps the kind of the input: a PDFCosDictionaryContainer gives a new
            // container, and anything else gives a plain dictionary. Each entry is assigned as it
            // stands, with no cloning of the values here.
            PDFCosDictionary result = activeManager is PDFCosDictionaryContainer ? new PDFCosDictionaryContainer() : new PDFCosDictionary();
            foreach (KeyValuePair<PDFCosName, CorePDFCosObject> keyValuePair in activeManager.DetachResource)
            {
                result[keyValuePair.Key] = keyValuePair.Value;
            }
            return result;
        }
        
        internal static void AddAddin(PDFCosDictionary activeManager) {
            // If Annots is missing or is not an array, the dictionary is left unchanged.
            PDFCosArray pDFCosArray = activeManager[PDFNames.Annots] as PDFCosArray;
            if (pDFCosArray != null) {
                PDFCosArray pDFCosArray2 = new PDFCosArray();
                // Direct dictionaries are shallow-copied through CloneServer and indirect
                // references are kept, while any other element is dropped. For example, [dict,
                // ref, 5] becomes [copy of dict, ref].
                for (int i = 0; i < pDFCosArray.Length; i++) {
                    PDFCosDictionary pDFCosDictionary = pDFCosArray[i] as PDFCosDictionary;
                    if (pDFCosDictionary != null) {
                        pDFCosDictionary = AssistantSettings.CloneServer(pDFCosDictionary);
                        pDFCosArray2.Add(pDFCosDictionary);
                    }
                    else {
                        PDFCosIndirectReference pDFCosIndirectReference = pDFCosArray[i] as PDFCosIndirectReference;
                        if (pDFCosIndirectReference != null) {
                            pDFCosArray2.Add(pDFCosIndirectReference);
                        }
                    }
                }
                activeManager[PDFNames.Annots] = pDFCosArray2;
            }
        }
        
        internal static void ResolvePartition(PDFCosDictionary activeManager) {
            // The new array has the same elements in the same order. Only the array object is new,
            // so edits to the copy's Contents array do not reach the source's array.
            PDFCosArray pDFCosArray = activeManager[PDFNames.Contents] as PDFCosArray;
            if (pDFCosArray != null) {
                PDFCosArray pDFCosArray2 = new PDFCosArray();
                for (int i = 0; i < pDFCosArray.Length; i++) {
                    pDFCosArray2.Add(pDFCosArray[i]);
                }
                activeManager[PDFNames.Contents] = pDFCosArray2;
            }
        }
    }
}
