/*
 * Merges several PDF documents into one output. The first appended document becomes the base, and
 * each later document's pages, outlines, optional content and form fields are linked into the base
 * catalog in place. Every appended file, the first included, feeds its Dests, JavaScript and
 * EmbeddedFiles name trees into three StoreResolver accumulators. Those trees become a new Names
 * dictionary only at Save. Save writes through the base file, so at least one AppendFile call must
 * come first; the static MergeFiles helpers run that append-then-save sequence.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Utilities
{
    /// <summary>
    /// One instance builds one output document, because its state builds up across AppendFile calls
    /// and Save writes the result.
    /// </summary>
    public class PDFMerger
    {
        /// <summary>
        /// Null until the first AppendFile, then the base document whose catalog every later merge
        /// changes and which Save writes out.
        /// </summary>
        private PDFFile pdfFile;
        /// <summary>
        /// These three accumulators collect name trees from every appended file until
        /// FinalizeDocument turns them into Names entries; each kind of tree has its own so entries
        /// never mix.
        /// </summary>
        private StoreResolver dests;
        private StoreResolver javaScriptObjs;
        private StoreResolver embeddedFiles;
        /// <summary>
        /// Kept separately so a value set before any file exists can still be applied; the getter
        /// returns this field, not what the base file currently holds.
        /// </summary>
        private PDFDocumentInformation docInfo;

        public PDFMerger()
        {
            // Each accumulator starts from its own dictionary whose Names entry is an empty array.
            dests = new StoreResolver(new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Names, new PDFCosArray() }));
            javaScriptObjs = new StoreResolver(new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Names, new PDFCosArray() }));
            embeddedFiles = new StoreResolver(new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Names, new PDFCosArray() }));
        }

        public PDFDocumentInformation DocumentInformation
        {
            get
            {
                return docInfo;
            }
            // Set before any file is appended, the value is applied when the first file is
            // appended. Setting null also removes the catalog's Metadata entry.
            set
            {
                docInfo = value;
                if (this.pdfFile == null)
                {
                    return;
                }
                if (value != null)
                {
                    this.pdfFile.InfoDictionary = value.CloneServer;
                }
                else
                {
                    this.pdfFile.InfoDictionary = null;
                    this.pdfFile.RootDictionary[PDFNames.Metadata] = null;
                }
            }
        }

        public void Save(string fileName, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
        {
            // File.Create truncates any existing file at that path; the stream overload writes,
            // then the stream is flushed and disposed.
            using (FileStream fs = File.Create(fileName))
            {
                this.Save(fs, securityHandler, enableObjectCompression);
                fs.Flush();
            }
        }

        public void AppendFile(string fileName, string password = null)
        {
            // The file stream is disposed as soon as this call returns, before Save runs.
            using (FileStream fileInput = File.OpenRead(fileName))
            {
                this.AppendFile(fileInput, password);
            }
        }

        public static void MergeFiles(string outputFile, params string[] inputFiles)
        {
            // An empty list is rejected up front because Save needs at least one appended file as
            // the base.
            if (inputFiles == null || inputFiles.Length == 0)
            {
                throw new ArgumentException("inputFiles cannot be null or empty");
            }

            PDFMerger merger = new PDFMerger();
            // Files are appended in array order, so the first one becomes the base and its pages
            // come first in the output.
            for (int i = 0; i < inputFiles.Length; i++)
            {
                merger.AppendFile(inputFiles[i]);
            }

            merger.Save(outputFile);
        }

        /// <summary>
        /// Same sequence with streams: the first stream supplies the base and the rest follow in
        /// order.
        /// </summary>
        public static void MergeFiles(Stream output, params Stream[] input)
        {
            if (input == null || input.Length == 0)
            {
                throw new ArgumentException("inputFiles cannot be null or empty");
            }

            PDFMerger merger = new PDFMerger();
            for (int i = 0; i < input.Length; i++)
            {
                merger.AppendFile(input[i]);
            }

            merger.Save(output);
        }

        public void Save(Stream output, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
        {
            // A new random 16-byte identifier is made for every save; it goes to the security
            // handler when there is one and to DisposeVector with the output.
            Random rand = new Random();
            byte[] id = new byte[16];
            rand.NextBytes(id);
            // The Names dictionary is rebuilt from the accumulators. It replaces the catalog's
            // Names only when its DetachResource.Count is nonzero; otherwise the base keeps
            // whatever Names it had.
            PDFCosDictionary dict = FinalizeDocument();
            if (dict.DetachResource.Count != 0)
            {
                pdfFile.RootDictionary[PDFNames.Names] = dict;
            }
            
            if (securityHandler != null)
            {
                // The handler gets the id before CloseNode is called, and the same id is then
                // passed on with the file.
                securityHandler.InsertTreeNode = id;
                securityHandler.CloseNode();
            }
            pdfFile.DisposeVector(output, id, securityHandler, enableObjectCompression);
        }

        public void AppendFile(Stream input, string password = null)
        {
            // Wraps the stream and the optional password in a PDFFileEx and takes the common path.
            this.AppendFile(new PDFFileEx(input, password));
        }

        public void AppendFile(PDFFileEx pdfFile)
        {
            if (this.pdfFile == null)
            {
                this.pdfFile = pdfFile;
                if (docInfo != null)
                {
                    this.pdfFile.InfoDictionary = docInfo.CloneServer;
                }
                // The base's original page tree is pushed one level down under a new Pages root
                // whose Count is that of the old tree. A 3-page first file gives root Count 3 with
                // Kids [old tree], so later trees can be added as sibling kids.
                PDFCosDictionary pagesDict = this.pdfFile.RootDictionary[PDFNames.Pages] as PDFCosDictionary;
                PDFCosDictionaryContainer pagesContainer = new PDFCosDictionaryContainer();
                pagesContainer[PDFNames.Type] = PDFNames.Pages;
                pagesContainer[PDFNames.Count] = new PDFCosNumber(pagesDict.RegisterWindow(PDFNames.Count, 0));
                PDFCosArray kids = new PDFCosArray();
                kids.Add(pagesDict);
                pagesContainer[PDFNames.Kids] = kids;
                // The old tree now has the new root as its parent, and the catalog points at the
                // new root, which MergePages reads on later calls.
                pagesDict[PDFNames.Parent] = pagesContainer;
                this.pdfFile.RootDictionary[PDFNames.Pages] = pagesContainer;
                // The first file's name trees also go into the accumulators, so the Names
                // dictionary rebuilt at Save includes them beside those of later files.
                PDFCosDictionary namesDict = this.pdfFile.RootDictionary[PDFNames.Names] as PDFCosDictionary;

                MergeNameTree(dests, namesDict, PDFNames.Dests);
                MergeNameTree(javaScriptObjs, namesDict, PDFNames.JavaScript);
                MergeNameTree(embeddedFiles, namesDict, PDFNames.EmbeddedFiles);
            }
            else
            {
                MergePages(this.pdfFile, pdfFile);
                MergeOutlines(this.pdfFile, pdfFile);
                MergeOptionalContent(this.pdfFile, pdfFile);

                // Here the name trees are read from the incoming file, since the base's trees were
                // collected on the first call.
                PDFCosDictionary namesDict = pdfFile.RootDictionary[PDFNames.Names] as PDFCosDictionary;
                MergeNameTree(dests, namesDict, PDFNames.Dests);
                MergeNameTree(javaScriptObjs, namesDict, PDFNames.JavaScript);
                MergeNameTree(embeddedFiles, namesDict, PDFNames.EmbeddedFiles);
                MergeAcroForm(this.pdfFile, pdfFile);
            }
        }

        /// <summary>
        /// Adds the second file's whole page tree as one more kid of the base root and sums the two
        /// Count values. Base 3 plus incoming 5 gives Count 8 with Kids [tree1, tree2]. The total
        /// is also assigned to the base reader's ExtractIcon.
        /// </summary>
        private void MergePages(PDFFile pdfFile, PDFFile pdfFile2)
        {
            PDFCosDictionary pagesDict = pdfFile.RootDictionary[PDFNames.Pages] as PDFCosDictionary;
            PDFCosDictionary pagesDict2 = pdfFile2.RootDictionary[PDFNames.Pages] as PDFCosDictionary;
            int count = pagesDict.RegisterWindow(PDFNames.Count, 0);
            int count2 = pagesDict2.RegisterWindow(PDFNames.Count, 0);
            count += count2;
            pagesDict[PDFNames.Count] = new PDFCosNumber(count);
            pdfFile.Reader.ExtractIcon = count;
            PDFCosArray kids = pagesDict[PDFNames.Kids] as PDFCosArray;
            kids.Add(pagesDict2);
            pagesDict2[PDFNames.Parent] = pagesDict;
        }

        /// <summary>
        /// Appends the incoming top-level outline items after the base's last item. It links Next
        /// and Prev, sums the Count values (4 and 2 give 6) and moves Last to the incoming Last.
        /// </summary>
        private void MergeOutlines(PDFFile pdfFile, PDFFile pdfFile2)
        {
            PDFCosDictionary outlines = pdfFile.RootDictionary[PDFNames.Outlines] as PDFCosDictionary;
            PDFCosDictionary outlines2 = pdfFile2.RootDictionary[PDFNames.Outlines] as PDFCosDictionary;
            if (outlines == null)
            {
                // With no base outlines, the incoming root is used directly; if that is also null,
                // the entry is set to null.
                pdfFile.RootDictionary[PDFNames.Outlines] = outlines2;
                return;
            }
            if (outlines2 != null)
            {
                PDFCosDictionary last = outlines[PDFNames.Last] as PDFCosDictionary;
                // A base outline root with no Last is treated as empty and is replaced by the
                // incoming root.
                if (last == null)
                {
                    pdfFile.RootDictionary[PDFNames.Outlines] = outlines2;
                    return;
                }
                PDFCosDictionary first = outlines2[PDFNames.First] as PDFCosDictionary;
                if (first != null)
                {
                    int count = outlines.RegisterWindow(PDFNames.Count, 0);
                    int count2 = outlines2.RegisterWindow(PDFNames.Count, 0);
                    count += count2;
                    outlines[PDFNames.Count] = new PDFCosNumber(count);
                    last[PDFNames.Next] = first;
                    first[PDFNames.Prev] = last;
                    outlines[PDFNames.Last] = outlines2[PDFNames.Last];
                    // Walks the joined incoming top-level items through Next so each names the
                    // base root as parent; nested items keep their own parents.
                    while (first != null)
                    {
                        first[PDFNames.Parent] = outlines;
                        first = first[PDFNames.Next] as PDFCosDictionary;
                    }
                }
            }
        }

        /// <summary>
        /// When only the incoming file has OCProperties, they are adopted whole. Otherwise the OCGs
        /// and Configs arrays are concatenated with base items first, and the D configurations are
        /// merged entry by entry.
        /// </summary>
        private void MergeOptionalContent(PDFFile pdfFile, PDFFile pdfFile2)
        {
            PDFCosDictionary ocProperties = pdfFile.RootDictionary[PDFNames.OCProperties] as PDFCosDictionary;
            PDFCosDictionary ocProperties2 = pdfFile2.RootDictionary[PDFNames.OCProperties] as PDFCosDictionary;
            if (ocProperties2 != null)
            {
                if (ocProperties == null)
                {
                    pdfFile.RootDictionary[PDFNames.OCProperties] = ocProperties2;
                    return;
                }
                #region OCGs
                PDFCosArray ocgs = ocProperties[PDFNames.OCGs] as PDFCosArray;
                PDFCosArray ocgs2 = ocProperties2[PDFNames.OCGs] as PDFCosArray;
                if (ocgs2 != null)
                {
                    if (ocgs == null)
                    {
                        ocProperties[PDFNames.OCGs] = ocgs2;
                    }
                    else
                    {
                        ocgs.AddRange(ocgs2);
                    }
                }
                #endregion

                PDFCosDictionary d = ocProperties[PDFNames.D] as PDFCosDictionary;
                PDFCosDictionary d2 = ocProperties2[PDFNames.D] as PDFCosDictionary;
                if (d2 != null)
                {
                    if (d == null)
                    {
                        ocProperties[PDFNames.D] = d2;
                    }
                    else
                    {
                        MergeOptionalContentConfig(d, d2);
                    }
                }

                PDFCosArray configs = ocProperties[PDFNames.Configs] as PDFCosArray;
                PDFCosArray configs2 = ocProperties2[PDFNames.Configs] as PDFCosArray;
                if (configs2 != null)
                {
                    if (configs == null)
                    {
                        ocProperties[PDFNames.Configs] = configs2;
                    }
                    else
                    {
                        configs.AddRange(configs2);
                    }
                }
            }
        }

        /// <summary>
        /// Single-valued entries keep the base value and take the incoming one only when the base
        /// lacks it; array entries such as ON, OFF, Order and Locked are concatenated.
        /// </summary>
        private void MergeOptionalContentConfig(PDFCosDictionary pdfCos, PDFCosDictionary pdfCos2)
        {
            MergeEntry(pdfCos, pdfCos2, PDFNames.Name);
            MergeEntry(pdfCos, pdfCos2, PDFNames.Creator);
            MergeEntry(pdfCos, pdfCos2, PDFNames.BaseState);
            MergeArrayEntry(pdfCos, pdfCos2, PDFNames.ON);
            MergeArrayEntry(pdfCos, pdfCos2, PDFNames.OFF);
            MergeEntry(pdfCos, pdfCos2, PDFNames.Intent);
            MergeArrayEntry(pdfCos, pdfCos2, PDFNames.AS);
            MergeArrayEntry(pdfCos, pdfCos2, PDFNames.Order);
            MergeEntry(pdfCos, pdfCos2, PDFNames.ListMode);
            MergeArrayEntry(pdfCos, pdfCos2, PDFNames.RBGroups);
            MergeArrayEntry(pdfCos, pdfCos2, PDFNames.Locked);
        }

        /// <summary>
        /// Copies the incoming value only when the base has none, so a base value is never
        /// overwritten.
        /// </summary>
        private void MergeEntry(PDFCosDictionary pdfCos, PDFCosDictionary pdfCos2, PDFCosName currentName)
        {
            PDFCosObject obj = pdfCos[currentName];
            PDFCosObject obj2 = pdfCos2[currentName];
            if (obj2 != null)
            {
                if (obj == null)
                {
                    pdfCos[currentName] = obj2;
                    return;
                }
            }
        }

        /// <summary>
        /// If the base entry is missing or is not an array, it is set to the incoming array;
        /// otherwise the incoming items are appended after the base's. An incoming value that is
        /// not an array is ignored.
        /// </summary>
        private void MergeArrayEntry(PDFCosDictionary pdfCos, PDFCosDictionary pdfCos2, PDFCosName currentName)
        {
            PDFCosArray array = pdfCos[currentName] as PDFCosArray;
            PDFCosArray array2 = pdfCos2[currentName] as PDFCosArray;
            if (array2 != null)
            {
                if (array == null)
                {
                    pdfCos[currentName] = array2;
                    return;
                }
                array.AddRange(array2);
            }
        }

        /// <summary>
        /// Wraps the named tree found in a Names dictionary in a StoreResolver, calls HideActivator
        /// on it and hands it to the accumulator's ResolveDisk. A missing Names dictionary or tree
        /// does nothing.
        /// </summary>
        private void MergeNameTree(StoreResolver archive, PDFCosDictionary namesDict, PDFCosName currentName)
        {
            if (namesDict != null)
            {
                PDFCosDictionary dict = namesDict[currentName] as PDFCosDictionary;
                if (dict != null)
                {
                    StoreResolver dest2 = new StoreResolver(dict);
                    dest2.HideActivator();
                    archive.ResolveDisk(dest2);
                }
            }
        }

        /// <summary>
        /// Builds the dictionary that Save may put under Names. When an accumulator's ChangeMemory
        /// returns false, it calls UnregisterDisk and CleanProject(32) on it and stores its
        /// CloneServer under the matching key; otherwise that accumulator adds nothing.
        /// </summary>
        private PDFCosDictionary FinalizeDocument()
        {
            PDFCosDictionary namesDict = new PDFCosDictionary();
            if (!dests.ChangeMemory())
            {
                dests.UnregisterDisk();
                dests.CleanProject(32);
                namesDict[PDFNames.Dests] = dests.CloneServer;
            }
            if (!javaScriptObjs.ChangeMemory())
            {
                javaScriptObjs.UnregisterDisk();
                javaScriptObjs.CleanProject(32);
                namesDict[PDFNames.JavaScript] = javaScriptObjs.CloneServer;
            }
            if (!embeddedFiles.ChangeMemory())
            {
                embeddedFiles.UnregisterDisk();
                embeddedFiles.CleanProject(32);
                namesDict[PDFNames.EmbeddedFiles] = embeddedFiles.CloneServer;
            }
            return namesDict;
        }

        private void MergeAcroForm(PDFFile pdfFile, PDFFile pdfFile2)
        {
            PDFCosDictionary acroForm = pdfFile.RootDictionary[PDFNames.AcroForm] as PDFCosDictionary;
            PDFCosDictionary acroForm2 = pdfFile2.RootDictionary[PDFNames.AcroForm] as PDFCosDictionary;
            // Only the incoming form's Fields are merged into an existing base form; its other
            // AcroForm entries are not carried over.
            if (acroForm2 != null)
            {
                if (acroForm == null)
                {
                    pdfFile.RootDictionary[PDFNames.AcroForm] = acroForm2;
                    return;
                }
                #region fields
                PDFCosArray fields = acroForm[PDFNames.Fields] as PDFCosArray;
                // A base form without Fields gets an empty array, in which no name matches, so
                // every incoming field is then appended.
                if (fields == null)
                {
                    fields = new PDFCosArray();
                    acroForm[PDFNames.Fields] = fields;
                }
                PDFCosArray fields2 = acroForm2[PDFNames.Fields] as PDFCosArray;
                if (fields2 != null && fields2.Length > 0)
                {
                    for (int i = 0; i < fields2.Length; i++)
                    {
                        MergeKids(fields2[i] as PDFCosDictionary, fields);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Merges one incoming field into a field array by exact T match. Fields with no T or no
        /// matching name are appended. On a match, Kids arrays on both sides recurse one level
        /// down. Base "Name" with Kids [a] and incoming "Name" with Kids [b] send b into [a]; if b
        /// has no T, the result is [a, b].
        /// </summary>
        private void MergeKids(PDFCosDictionary dictionary, PDFCosArray fields)
        {
            if (dictionary == null)
            {
                return;
            }
            string currentName = dictionary.GetKeyValueAsString(PDFNames.T, "");
            if (currentName == "")
            {
                fields.Add(dictionary);
                return;
            }
            bool process = false;
            // Only the first entry with an equal T is merged, and the loop stops there.
            for (int i = 0; i < fields.Length; i++)
            {
                PDFCosDictionary destDictionary = fields[i] as PDFCosDictionary;
                if (destDictionary.GetKeyValueAsString(PDFNames.T, "") == currentName)
                {
                    PDFCosArray kids =dictionary[PDFNames.Kids] as PDFCosArray;
                    PDFCosArray destKids = destDictionary[PDFNames.Kids] as PDFCosArray;
                    if (kids != null && destKids != null)
                    {
                        for (int j = 0; j < kids.Length; j++)
                        {
                            MergeKids(kids[j] as PDFCosDictionary, destKids);
                        }
                    }
                    else if (kids == null && destKids == null)
                    {
                        // Neither side has Kids, so each goes through GenerateContext and
                        // ReplaceFieldWithWidget. The lines after these calls read Kids on both
                        // sides and append the incoming Kids to the base's.
                        PDFCosDictionary merged = MethodSerializer.GenerateContext(destDictionary);
                        ReplaceFieldWithWidget(destDictionary);
                        PDFCosDictionary merging = MethodSerializer.GenerateContext(dictionary);                        
                        ReplaceFieldWithWidget(dictionary);                        
                        kids = dictionary[PDFNames.Kids] as PDFCosArray;
                        destKids = destDictionary[PDFNames.Kids] as PDFCosArray;
                        destKids.AddRange(kids);
                    }
                    else if (kids == null && destKids != null)
                    {
                        // Only the incoming field lacks Kids; after the same step, its resulting
                        // Kids are appended to the base field's.
                        PDFCosDictionary merged = MethodSerializer.GenerateContext(dictionary);
                        ReplaceFieldWithWidget(dictionary);
                        kids = dictionary[PDFNames.Kids] as PDFCosArray;
                        destKids.AddRange(kids);
                    }
                    else
                    {
                        // Only the base field lacks Kids; after the same step, the incoming Kids
                        // are appended to its new Kids.
                        PDFCosDictionary merged = MethodSerializer.GenerateContext(destDictionary);
                        ReplaceFieldWithWidget(destDictionary);
                        destKids = destDictionary[PDFNames.Kids] as PDFCosArray;
                        destKids.AddRange(kids);
                    }
                    process = true;
                    break;
                }
            }
            // No field has this name at this level, so the incoming field is added unchanged.
            if (!process)
            {
                fields.Add(dictionary);
            }
        }

        /// <summary>
        /// Requires a Kids array with at least one entry and takes its first entry as the widget.
        /// If the widget names a page through P, the first slot in that page's Annots that equals
        /// the field dictionary is set to the widget. A page without Annots gets an empty array, in
        /// which nothing matches.
        /// </summary>
        private void ReplaceFieldWithWidget(PDFCosDictionary dictionary)
        {
            PDFCosDictionary widgetAnnot = ((dictionary[PDFNames.Kids] as PDFCosArray)[0]) as PDFCosDictionary;
            PDFCosDictionary page = widgetAnnot[PDFNames.P] as PDFCosDictionary;
            if (page != null)
            {
                PDFCosArray annots = page[PDFNames.Annots] as PDFCosArray;
                if (annots == null)
                {
                    annots = new PDFCosArray();
                    page[PDFNames.Annots] = annots;
                }
                for (int i = 0; i < annots.Length; i++)
                {
                    if (annots[i] == dictionary)
                    {
                        annots[i] = widgetAnnot;
                        return;
                    }
                }
            }
        }
    }
}
