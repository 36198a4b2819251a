/*
 * Merges PDF documents by taking the first appended file as the target and splicing every later
 * file's objects into it. Page trees are chained under a new root Pages node, outline sibling
 * chains are linked end to end, optional-content and form-field structures are combined, and the
 * Dests, JavaScript and EmbeddedFiles name trees of every input are gathered into three
 * ControlConverter aggregators. Save writes the aggregated name trees into the target's Names
 * entry and then writes the whole target out. At least one AppendFile call must come before Save,
 * because Save dereferences the target without a null check.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Utilities
{
    /// <summary>
    /// Utility class for merging PDF documents.
    /// </summary>
    public class PDFMerger
    {
        /// <summary>
        /// The first appended file, which becomes the merged result; null until the first
        /// AppendFile call, and every later file is grafted into its object graph.
        /// </summary>
        private PDFFile document;
        /// <summary>
        /// One aggregator for each name tree, fed from every appended file by AddNameTree and
        /// written out only at Save by BuildNamesDictionary.
        /// </summary>
        private ControlConverter destinations;
        private ControlConverter javaScripts;
        private ControlConverter embeddedFiles;

        /// <summary>
        /// Kept separately so a value set before any file is appended can still be applied when the
        /// first file arrives.
        /// </summary>
        private PDFDocumentInformation documentInformation;

        /// <summary>
        /// Document information about resulting document.
        /// This value is used to set information about the merged document.
        /// It will be ignored in case the resulting document already contain the set information.
        /// </summary>
        public PDFDocumentInformation DocumentInformation
        {
            get
            {
                return documentInformation;
            }
            set
            {
                documentInformation = value;
                // Before any file is appended, the value is applied when the first file is appended.
                if (document == null)
                    return;
                // A non-null value pushes its SortEmulator to the target. A null value clears
                // DeleteToolbar and also removes the Metadata entry, so clearing affects more than
                // the information object.
                if (documentInformation != null)
                    document.DeleteToolbar = documentInformation.SortEmulator;
                else
                {
                    document.DeleteToolbar = null;
                    document.DetachQueue[PDFNames.Metadata] = null;
                }
            }
        }

        /// <summary>
        /// Create a PDF merger object.
        /// </summary>
        public PDFMerger()
        {
            // Each aggregator starts from a container whose Names entry is an empty array, so a
            // name tree with no inputs still has a valid base.
            destinations = new ControlConverter(new PDFCosDictionaryContainer(PDFNames.Names, new PDFCosArray()));
            javaScripts = new ControlConverter(new PDFCosDictionaryContainer(PDFNames.Names, new PDFCosArray()));
            embeddedFiles = new ControlConverter(new PDFCosDictionaryContainer(PDFNames.Names, new PDFCosArray()));
        }

        /// <summary>
        /// Save resulting document to a file.
        /// </summary>
        /// <param name="fileName">Path to an output file.</param>
        /// <param name="securityHandler">Security handler to use to encrypt the resulting document.</param>
        /// <param name="enableObjectCompression">Object streams compression.</param>
        public void Save(string fileName, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
        {
            // File.Create overwrites an existing file. The stream is flushed before the using
            // block disposes it.
            using (FileStream fs = File.Create(fileName))
            {
                Save(fs, securityHandler, enableObjectCompression);
                fs.Flush();
            }
        }

        /// <summary>
        /// Append a PDF file.
        /// </summary>
        /// <param name="fileName">Path to the PDF file.</param>
        /// <param name="password">Document password which is used for encrypted PDF files.</param>
        public void AppendFile(string fileName, string password = null)
        {
            // The input file is closed as soon as AppendFile(Stream) returns.
            using (FileStream fs = File.OpenRead(fileName))
            {
                AppendFile(fs, password);
            }
        }

        /// <summary>
        /// Merges multiple .pdf files.
        /// </summary>
        /// <param name="outputFile">Path to an output file.</param>
        /// <param name="inputFiles">PDF files to merge</param>
        public static void MergeFiles(string outputFile, params string[] inputFiles)
        {
            // An empty input list is rejected before a merger is created, because Save on a merger
            // with no appended file would dereference a null document.
            if (inputFiles == null || inputFiles.Length == 0)
            {
                throw new System.ArgumentException(TreeNodeStack.SortEmulator(13900));
            }
            PDFMerger merger = new PDFMerger();
            for (int i = 0; i < inputFiles.Length; i++)
            {
                // Files are appended in array order, so the first path supplies the base document
                // and its pages come first in the output.
                merger.AppendFile(inputFiles[i]);
            }
            merger.Save(outputFile);
        }

        /// <summary>
        /// Merges multiple .pdf files.
        /// </summary>
        /// <param name="output">Out data stream.</param>
        /// <param name="input">Array of input PDF streams.</param>
        public static void MergeFiles(Stream output, params Stream[] input)
        {
            // Same guard as the path-based overload. The input and output streams are left open
            // for the caller to dispose.
            if (input == null || input.Length == 0)
            {
                throw new System.ArgumentException(TreeNodeStack.SortEmulator(13900));
            }
            PDFMerger merger = new PDFMerger();
            for (int i = 0; i < input.Length; i++)
            {
                merger.AppendFile(input[i]);
            }
            merger.Save(output);
        }

        /// <summary>
        /// Save resulting document to a data stream.
        /// </summary>
        /// <param name="output">Output data stream.</param>
        /// <param name="securityHandler">Security handler to use to encrypt the resulting document.</param>
        /// <param name="enableObjectCompression">Object streams compression.</param>
        public void Save(Stream output, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
        {
            // The 16 random bytes are passed both to the security handler and to RebuildCommand,
            // so encryption and output writing use the same value. random.Next() supplies one
            // further number to RebuildCommand.
            Random random = document.SplitWindow();
            byte[] bytes = new byte[16];
            random.NextBytes(bytes);
            PDFCosDictionary namesDictionary = BuildNamesDictionary();
            // An empty result means none of the three trees had data. The target's existing Names
            // entry is then left untouched, not overwritten with an empty dictionary.
            if (namesDictionary.ListMemory.Count > 0)
            {
                document.DetachQueue[PDFNames.Names] = namesDictionary;
            }
            if (securityHandler != null)
            {
                // RemoveWindow must be assigned before AllocateStore is called, and both must
                // happen before RebuildCommand receives the handler.
                securityHandler.RemoveWindow = bytes;
                securityHandler.AllocateStore();
            }
            document.RebuildCommand(output, bytes, securityHandler, enableObjectCompression, random.Next());
        }

        /// <summary>
        /// Append a PDF file.
        /// </summary>
        /// <param name="input">Input data stream.</param>
        /// <param name="password">Document password which is used for encrypted PDF files.</param>
        public void AppendFile(Stream input, string password = null)
        {
            // The loaded file is passed on directly; decryption with the password, if any, is left
            // to PDFFileEx.
            PDFFileEx pdfFile = new PDFFileEx(input, password);
            AppendFile(pdfFile);
        }

        /// <summary>
        /// Append a PDF file.
        /// </summary>
        /// <param name="pdfFile">Loaded PDF file.</param>
        public void AppendFile(PDFFileEx pdfFile)
        {
            // The first file is adopted as the target rather than copied. Its root Pages node is
            // pushed one level down under a new root so later files can be added as sibling
            // subtrees. For example, a 3-page first file gives a new root with Count 3 and Kids
            // holding only the old root.
            if (document == null)
            {
                document = pdfFile;
                // A DocumentInformation value set before this call takes effect here.
                if (documentInformation != null)
                    document.DeleteToolbar = documentInformation.SortEmulator;
                PDFCosDictionary pages = document.DetachQueue[PDFNames.Pages] as PDFCosDictionary;
                PDFCosDictionaryContainer rootPages = new PDFCosDictionaryContainer();
                rootPages[PDFNames.Type] = PDFNames.Pages;
                rootPages[PDFNames.Count] = new PDFCosNumber(pages.PrintSolution(PDFNames.Count, 0));
                PDFCosArray kids = new PDFCosArray();
                kids.Add(pages);
                rootPages[PDFNames.Kids] = kids;
                pages[PDFNames.Parent] = rootPages;
                document.DetachQueue[PDFNames.Pages] = rootPages;
                PDFCosDictionary names = document.DetachQueue[PDFNames.Names] as PDFCosDictionary;
                // The first file's own name trees are fed into the aggregators too, so they
                // survive when Save rebuilds the Names entry.
                AddNameTree(destinations, names, PDFNames.Dests);
                AddNameTree(javaScripts, names, PDFNames.JavaScript);
                AddNameTree(embeddedFiles, names, PDFNames.EmbeddedFiles);
            }
            else
            {
                // The order matters: pages first, then outlines, optional content, name trees and
                // form fields. Each step reads the later file's DetachQueue entries and links them
                // into the target's.
                AppendPageTree(document, pdfFile);
                MergeOutlines(document, pdfFile);
                MergeOptionalContent(document, pdfFile);
                PDFCosDictionary names = pdfFile.DetachQueue[PDFNames.Names] as PDFCosDictionary;
                AddNameTree(destinations, names, PDFNames.Dests);
                AddNameTree(javaScripts, names, PDFNames.JavaScript);
                AddNameTree(embeddedFiles, names, PDFNames.EmbeddedFiles);
                MergeAcroForms(document, pdfFile);
            }
        }

        private void AppendPageTree(PDFFile target, PDFFile source)
        {
            // The target root here is the wrapper created on the first append. Appending a 5-page
            // file to the 3-page root gives Count 8 and Kids holding both old roots.
            PDFCosDictionary targetPages = target.DetachQueue[PDFNames.Pages] as PDFCosDictionary;
            PDFCosDictionary sourcePages = source.DetachQueue[PDFNames.Pages] as PDFCosDictionary;
            int count = targetPages.PrintSolution(PDFNames.Count, 0);
            int sourceCount = sourcePages.PrintSolution(PDFNames.Count, 0);
            count += sourceCount;
            targetPages[PDFNames.Count] = new PDFCosNumber(count);
            // SearchAssembly.Search is kept equal to the new total page count.
            target.SearchAssembly.Search = count;
            (targetPages[PDFNames.Kids] as PDFCosArray).Add(sourcePages);
            // The source subtree is reparented to the target root so upward traversal from its
            // pages reaches the merged tree.
            sourcePages[PDFNames.Parent] = targetPages;
        }

        private void MergeOutlines(PDFFile target, PDFFile source)
        {
            PDFCosDictionary targetOutlines = target.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
            // With no target outlines, the source's outlines are adopted as they are. This may be
            // null, in which case the entry stays empty.
            if (targetOutlines == null)
            {
                target.DetachQueue[PDFNames.Outlines] = source.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
                return;
            }
            PDFCosDictionary sourceOutlines = source.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
            if (sourceOutlines != null)
            {
                PDFCosDictionary lastItem = targetOutlines[PDFNames.Last] as PDFCosDictionary;
                // A target outline root without a Last item has no chain to extend, so the
                // source's outline root replaces it outright.
                if (lastItem == null)
                {
                    target.DetachQueue[PDFNames.Outlines] = sourceOutlines;
                    return;
                }
                PDFCosDictionary item = sourceOutlines[PDFNames.First] as PDFCosDictionary;
                if (item != null)
                {
                    // The top-level counts are summed. For example, target Count 4 plus source
                    // Count 2 stores 6.
                    int count = targetOutlines.PrintSolution(PDFNames.Count, 0);
                    int sourceCount = sourceOutlines.PrintSolution(PDFNames.Count, 0);
                    count += sourceCount;
                    targetOutlines[PDFNames.Count] = new PDFCosNumber(count);
                    // The source's first item is linked after the target's last item in both
                    // directions, and the target's Last then points at the source's last item.
                    lastItem[PDFNames.Next] = item;
                    item[PDFNames.Prev] = lastItem;
                    targetOutlines[PDFNames.Last] = sourceOutlines[PDFNames.Last];
                    // Only the top-level source items are walked along their Next chain and
                    // reparented; deeper items keep their existing parents inside those items.
                    while (item != null)
                    {
                        item[PDFNames.Parent] = targetOutlines;
                        item = (item[PDFNames.Next] as PDFCosDictionary);
                    }
                }
            }
        }

        private void MergeOptionalContent(PDFFile target, PDFFile source)
        {
            PDFCosDictionary targetProperties = target.DetachQueue[PDFNames.OCProperties] as PDFCosDictionary;
            PDFCosDictionary sourceProperties = source.DetachQueue[PDFNames.OCProperties] as PDFCosDictionary;
            // Nothing is done when the source has no optional-content properties. When the target
            // has none, the source dictionary itself is adopted, so later AddRange calls append
            // into that same object.
            if (sourceProperties != null)
            {
                if (targetProperties == null)
                {
                    target.DetachQueue[PDFNames.OCProperties] = sourceProperties;
                    return;
                }
                // The group arrays are concatenated, target entries first. Duplicates are not
                // removed.
                PDFCosArray targetGroups = targetProperties[PDFNames.OCGs] as PDFCosArray;
                PDFCosArray sourceGroups = sourceProperties[PDFNames.OCGs] as PDFCosArray;
                if (sourceGroups != null)
                {
                    if (targetGroups == null)
                    {
                        targetProperties[PDFNames.OCGs] = sourceGroups;
                    }
                    else
                    {
                        targetGroups.AddRange(sourceGroups);
                    }
                }
                // The default configurations are combined entry by entry rather than one replacing
                // the other.
                PDFCosDictionary targetDefaultConfig = targetProperties[PDFNames.D] as PDFCosDictionary;
                PDFCosDictionary sourceDefaultConfig = sourceProperties[PDFNames.D] as PDFCosDictionary;
                if (sourceDefaultConfig != null)
                {
                    if (targetDefaultConfig == null)
                    {
                        targetProperties[PDFNames.D] = sourceDefaultConfig;
                    }
                    else
                    {
                        MergeOptionalContentConfiguration(targetDefaultConfig, sourceDefaultConfig);
                    }
                }
                // Alternate configuration arrays are concatenated like the group arrays.
                PDFCosArray targetConfigs = targetProperties[PDFNames.Configs] as PDFCosArray;
                PDFCosArray sourceConfigs = sourceProperties[PDFNames.Configs] as PDFCosArray;
                if (sourceConfigs != null)
                {
                    if (targetConfigs == null)
                    {
                        targetProperties[PDFNames.Configs] = sourceConfigs;
                    }
                    else
                    {
                        targetConfigs.AddRange(sourceConfigs);
                    }
                }
            }
        }

        /// <summary>
        /// Scalar entries keep the target's value and take the source's value only when the target
        /// lacks it, so the earliest appended file wins. Array entries are concatenated; for
        /// example, ON [a] merged with ON [b] gives [a, b].
        /// </summary>
        private void MergeOptionalContentConfiguration(PDFCosDictionary target, PDFCosDictionary source)
        {
            MergeEntry(target, source, PDFNames.Name);
            MergeEntry(target, source, PDFNames.Creator);
            MergeEntry(target, source, PDFNames.BaseState);
            MergeArrayEntry(target, source, PDFNames.ON);
            MergeArrayEntry(target, source, PDFNames.OFF);
            MergeEntry(target, source, PDFNames.Intent);
            MergeArrayEntry(target, source, PDFNames.AS);
            MergeArrayEntry(target, source, PDFNames.Order);
            MergeEntry(target, source, PDFNames.ListMode);
            MergeArrayEntry(target, source, PDFNames.RBGroups);
            MergeArrayEntry(target, source, PDFNames.Locked);
        }

        private void MergeEntry(PDFCosDictionary target, PDFCosDictionary source, PDFCosName key)
        {
            PDFCosObject targetValue = target[key];
            PDFCosObject sourceValue = source[key];
            // A target value that is present is never overwritten, even when the source differs.
            if (sourceValue != null && targetValue == null)
            {
                target[key] = sourceValue;
            }
        }

        private void MergeArrayEntry(PDFCosDictionary target, PDFCosDictionary source, PDFCosName key)
        {
            PDFCosArray targetArray = target[key] as PDFCosArray;
            PDFCosArray sourceArray = source[key] as PDFCosArray;
            if (sourceArray != null)
            {
                // With no target array, the source array object itself is stored, not a copy.
                if (targetArray == null)
                {
                    target[key] = sourceArray;
                }
                else
                {
                    targetArray.AddRange(sourceArray);
                }
            }
        }

        private void AddNameTree(ControlConverter target, PDFCosDictionary names, PDFCosName key)
        {
            // A file without a Names dictionary, or without the given key, contributes nothing.
            if (names != null)
            {
                PDFCosDictionary nameTreeDictionary = names[key] as PDFCosDictionary;
                if (nameTreeDictionary != null)
                {
                    // Each tree is wrapped and given a TestPartition call before being handed to
                    // the aggregator with AddBuilder.
                    ControlConverter nameTree = new ControlConverter(nameTreeDictionary);
                    nameTree.TestPartition();
                    target.AddBuilder(nameTree);
                }
            }
        }

        /// <summary>
        /// Each aggregator contributes an entry only when its DetachQueue() check returns false. It
        /// then gets DeleteToolbar() and OrderNetwork(32) before its SortEmulator is stored under
        /// the matching key. The returned dictionary may be empty.
        /// </summary>
        private PDFCosDictionary BuildNamesDictionary()
        {
            PDFCosDictionary namesDictionary = new PDFCosDictionary();
            if (!destinations.DetachQueue())
            {
                destinations.DeleteToolbar();
                destinations.OrderNetwork(32);
                namesDictionary[PDFNames.Dests] = destinations.SortEmulator;
            }
            if (!javaScripts.DetachQueue())
            {
                javaScripts.DeleteToolbar();
                javaScripts.OrderNetwork(32);
                namesDictionary[PDFNames.JavaScript] = javaScripts.SortEmulator;
            }
            if (!embeddedFiles.DetachQueue())
            {
                embeddedFiles.DeleteToolbar();
                embeddedFiles.OrderNetwork(32);
                namesDictionary[PDFNames.EmbeddedFiles] = embeddedFiles.SortEmulator;
            }
            return namesDictionary;
        }

        private void MergeAcroForms(PDFFile target, PDFFile source)
        {
            PDFCosDictionary targetForm = target.DetachQueue[PDFNames.AcroForm] as PDFCosDictionary;
            PDFCosDictionary sourceForm = source.DetachQueue[PDFNames.AcroForm] as PDFCosDictionary;
            // When the target has no form, the source form dictionary is adopted whole. Otherwise
            // only Fields are combined, and the source form's other entries are dropped.
            if (sourceForm != null)
            {
                if (targetForm == null)
                {
                    target.DetachQueue[PDFNames.AcroForm] = sourceForm;
                    return;
                }
                PDFCosArray targetFields = targetForm[PDFNames.Fields] as PDFCosArray;
                if (targetFields == null)
                {
                    // A missing Fields array is created so source fields always have a
                    // destination.
                    targetFields = new PDFCosArray();
                    targetForm[PDFNames.Fields] = targetFields;
                }
                PDFCosArray sourceFields = sourceForm[PDFNames.Fields] as PDFCosArray;
                if (sourceFields != null && sourceFields.Length > 0)
                {
                    for (int i = 0; i < sourceFields.Length; i++)
                    {
                        // Entries that are not dictionaries become null, and MergeField skips
                        // them.
                        MergeField(sourceFields[i] as PDFCosDictionary, targetFields);
                    }
                }
            }
        }

        /// <summary>
        /// Fields are matched by the string under PDFNames.T. The first existing field with the
        /// same string absorbs the incoming one; otherwise the incoming field is appended.
        /// </summary>
        private void MergeField(PDFCosDictionary field, PDFCosArray fields)
        {
            if (field == null)
            {
                return;
            }
            string fieldName = field.GetKeyValueAsString(PDFNames.T, "");
            // A missing or empty name cannot be matched, so the field is appended as it is, and
            // duplicates may result.
            if (fieldName == "")
            {
                fields.Add(field);
                return;
            }
            bool merged = false;
            for (int i = 0; i < fields.Length; i++)
            {
                PDFCosDictionary existingField = fields[i] as PDFCosDictionary;
                if (existingField.GetKeyValueAsString(PDFNames.T, "") == fieldName)
                {
                    PDFCosArray fieldKids = field[PDFNames.Kids] as PDFCosArray;
                    PDFCosArray existingKids = existingField[PDFNames.Kids] as PDFCosArray;
                    // When both fields have Kids, the children are merged recursively, so
                    // same-named descendants combine at every level.
                    if (fieldKids != null && existingKids != null)
                    {
                        for (int j = 0; j < fieldKids.Length; j++)
                        {
                            MergeField(fieldKids[j] as PDFCosDictionary, existingKids);
                        }
                    }
                    else if (fieldKids == null && existingKids == null)
                    {
                        // When neither field has Kids, both go through ShowPane and
                        // ReplaceWidgetAnnotation. Afterwards each must have a Kids array, which
                        // is read back and concatenated.
                        MemoryProvider.ShowPane(existingField);
                        ReplaceWidgetAnnotation(existingField);
                        MemoryProvider.ShowPane(field);
                        ReplaceWidgetAnnotation(field);
                        fieldKids = (field[PDFNames.Kids] as PDFCosArray);
                        existingKids = (existingField[PDFNames.Kids] as PDFCosArray);
                        existingKids.AddRange(fieldKids);
                    }
                    else if (fieldKids == null && existingKids != null)
                    {
                        // Only the incoming field lacks Kids, so only it is converted before its
                        // kids are appended to the existing field's Kids.
                        MemoryProvider.ShowPane(field);
                        ReplaceWidgetAnnotation(field);
                        fieldKids = (field[PDFNames.Kids] as PDFCosArray);
                        existingKids.AddRange(fieldKids);
                    }
                    else
                    {
                        // Only the existing field lacks Kids. It is converted, and then the
                        // incoming field's kids are appended to it.
                        MemoryProvider.ShowPane(existingField);
                        ReplaceWidgetAnnotation(existingField);
                        existingKids = (existingField[PDFNames.Kids] as PDFCosArray);
                        existingKids.AddRange(fieldKids);
                    }
                    merged = true;
                    // Only the first same-named field is merged into; later duplicates in the list
                    // are left alone.
                    break;
                }
            }
            if (!merged)
            {
                fields.Add(field);
            }
        }

        private void ReplaceWidgetAnnotation(PDFCosDictionary field)
        {
            // The first element of Kids is taken as the widget, so this requires a non-empty Kids
            // array on the field.
            PDFCosDictionary widget = (field[PDFNames.Kids] as PDFCosArray)[0] as PDFCosDictionary;
            PDFCosDictionary page = widget[PDFNames.P] as PDFCosDictionary;
            // A widget with no page reference leaves every page's annotations unchanged.
            if (page != null)
            {
                PDFCosArray annotations = page[PDFNames.Annots] as PDFCosArray;
                if (annotations == null)
                {
                    // A page without Annots receives an empty array, which the loop below cannot
                    // match, so the page ends up with an empty Annots entry.
                    annotations = new PDFCosArray();
                    page[PDFNames.Annots] = annotations;
                }
                for (int i = 0; i < annotations.Length; i++)
                {
                    // The cast to object forces a reference comparison, so only the exact field
                    // object is replaced. The method returns after the first hit, leaving any
                    // later occurrences unchanged.
                    if ((object)annotations[i] == field)
                    {
                        annotations[i] = widget;
                        return;
                    }
                }
            }
        }
    }
}
