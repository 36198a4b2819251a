/*
 * Extends PDFFile with form handling, page access and saving for a PDF that is already loaded.
 * Form fields are built lazily: EnsureForm creates a PDFForm from the AcroForm Fields array the
 * first time a field method runs, and those methods then look fields up by name. FlattenFormFields
 * moves annotations of one subtype into a marked content stream on each page and removes the
 * AcroForm entry. Save makes a random 16-byte file identifier, passes it to an optional security
 * handler, clears the Parent entries of top-level fields and writes the file through
 * RebuildCommand.
 */
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Standards;
using GARSALIX.Components.PDF4NET.Win;
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Core
{
    public class PDFFileEx : PDFFile
    {
        /// <summary>
        /// Null until a field method calls EnsureForm.
        /// </summary>
        private PDFForm form;
        public PDFFileEx(String fileName, string password = null)
        {
            // The file stream is disposed once PrintAssistant returns.
            using (FileStream fs = File.OpenRead(fileName))
            {			
                this.PrintAssistant(fs, password, null);
            }
        }
        public PDFFileEx(Stream stream, string password = null) : base(stream, password, null)
        { }
        /// <summary>
        /// Works on each page by itself, in the order below. It finds or creates a content stream
        /// tagged with the managerMap key set to urlDisposed and passes each matching annotation to
        /// MemoryProvider.InsertDisk with that stream's content buffer. On a page that had no
        /// tagged stream, it then brackets the existing content with a prefix and a suffix stream
        /// and appends the fields stream.
        /// </summary>
        public void FlattenFormFields()
        {
            int pageCount = PageCount;
            for (int j = 0; j < pageCount; j++)
            {
                // Cleared when this page already holds a marked fields stream; that page then
                // gets no wrapping streams added.
                bool flag = true;
                PDFCosStream fieldsStream = null;
                PDFCosDictionary page = SearchAssembly.HideNode(j);
                PDFCosArray contents = page[PDFNames.Contents] as PDFCosArray;
                // A single-stream or missing Contents entry is wrapped in a temporary array so
                // both forms are handled alike; the array is written back to the page only if it
                // ends up with more than one element.
                if (contents == null)
                {
                    contents = new PDFCosArray();
                    contents.Add(page[PDFNames.Contents]);
                }
                int contentIndex = 0;
                while (contentIndex < (int)contents.Length)
                {
                    PDFCosStream contentStream = contents[contentIndex] as PDFCosStream;
                    // A stream with the marker key and value was produced by an earlier
                    // flattening; the last such stream found on the page is reused.
                    if (contentStream != null && contentStream.GetKeyValueAsString(OptionsEventArgs.managerMap, "") == OptionsEventArgs.urlDisposed.Value)
                    {
                        fieldsStream = contentStream;
                        flag = false;
                    }
                    contentIndex++;
                }
                if (fieldsStream == null)
                {
                    // A new fields stream gets the marker so a later call recognizes and reuses
                    // it.
                    fieldsStream = new PDFCosStream();
                    fieldsStream[OptionsEventArgs.managerMap] = OptionsEventArgs.urlDisposed;
                    fieldsStream.InternalStream = new PDFBlockStream();
                }
                bool flattened = false;
                int annotationIndex = 0;
                PDFCosArray annotations = page[PDFNames.Annots] as PDFCosArray;
                if (annotations != null)
                {
                    if (annotations.Length > 0)
                    {
                        // The index advances only when nothing is removed, because Remove shifts
                        // the following annotations down into the current slot.
                        while (annotationIndex < (int)annotations.Length)
                        {
                            PDFCosDictionary annotation = annotations[annotationIndex] as PDFCosDictionary;
                            if (annotation != null)
                            {
                                if (annotation.GetKeyValueAsString(PDFNames.Subtype, "") == TreeNodeStack.SortEmulator(12881))
                                {
                                    MemoryProvider.InsertDisk(null, annotation, fieldsStream.InternalStream, true);
                                    flattened = true;
                                    annotations.Remove(annotation);
                                }
                                else
                                {
                                    annotationIndex++;
                                }
                            }
                            else
                            {
                                annotationIndex++;
                            }
                        }
                    }
                }
                // Removes fields from the cached form one at a time, always the first, until the
                // collection is empty; on later page passes it is already empty.
                if (form != null)
                {
                    while (form.Fields.Count > 0)
                    {
                        form.Fields.CleanMemory(form.Fields[0]);
                    }
                }
                // Removes the AcroForm entry that EnsureForm and ClearFieldParents read; this
                // happens on every page pass.
                base.SearchAssembly.EnableDockingPane[PDFNames.AcroForm] = null;
                // Both operands are plain booleans, so & here gives the same result as &&. A
                // reused marked stream is already in Contents, so the wrapping streams are added
                // only when something was moved and no marked stream existed.
                if (flattened & flag)
                {
                    PDFCosStream prefixStream = new PDFCosStream();
                    prefixStream.InternalStream = new PDFBlockStream();
                    ToolboxService.SortEmulator(prefixStream.InternalStream, TreeNodeStack.SortEmulator(408506));
                    // The prefix goes before all existing content, the suffix after it, and the
                    // fields stream is appended after the suffix, so the two fixed strings written
                    // by ToolboxService bracket the page's original content.
                    contents.Insert(0, prefixStream);
                    PDFCosStream suffixStream = new PDFCosStream();
                    suffixStream.InternalStream = new PDFBlockStream();
                    ToolboxService.SortEmulator(suffixStream.InternalStream, TreeNodeStack.SortEmulator(408513));
                    contents.Add(suffixStream);
                    contents.Add(fieldsStream);
                    // Runs only after every matching annotation of the page has been written into
                    // the buffer; the result of Filter.UncheckAspect replaces it and the Filter
                    // entry is set to FlateDecode.
                    fieldsStream.InternalStream = Filter.UncheckAspect(fieldsStream.InternalStream);
                    fieldsStream[PDFNames.Filter] = PDFNames.FlateDecode;
                }
                if (contents.Length > 1)
                {
                    page[PDFNames.Contents] = contents;
                }
            }
        }
        public void SetFormFillOptions(PDFFormFillOptions options)
        {
            this.EnsureForm();
            this.form.FormFillOptions = options;
        }
        public void SetFieldValue(string fieldName, object value)
        {
            this.EnsureForm();
            // A null lookup result, such as for an unknown name, is ignored.
            PDFField field = this.form.Fields[fieldName];
            if (field != null)
            {
                field.Value = value;
            }
        }
        /// <summary>
        /// Maps the widget rectangle through its page box and normalized rotation into an
        /// axis-aligned display rectangle. It returns null when the field is unknown, when the
        /// widget lacks a page entry or rectangle, or when no page box is found.
        /// </summary>
        public PDFDisplayRectangle GetPositionForFieldWidget(string fieldName, int widgetIndex)
        {
            PDFDisplayRectangle rectangle = null;
            this.EnsureForm();
            PDFField field = this.form.Fields[fieldName];
            if (field != null)
            {
                // The range check applies only to a field that was found; an unknown name returns
                // null instead of throwing.
                if (widgetIndex < 0 || widgetIndex >= field.Widgets.Count)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(409322));
                }
                PDFStandardRectangle widgetRectangle = field.Widgets[widgetIndex].RebuildPartition;
                PDFCosDictionary pageDictionary = field.Widgets[widgetIndex].QuoteComponent[PDFNames.P] as PDFCosDictionary;
                if (pageDictionary != null && widgetRectangle != null)
                {
                    int rotation = 0;
                    PDFCosArray pageBox = ClientManager.ReduceFunction(pageDictionary);
                    PDFCosNumber rotateNumber = ClientManager.CleanMemory(pageDictionary, PDFNames.Rotate) as PDFCosNumber;
                    if (rotateNumber != null)
                    {
                        rotation = (int)rotateNumber.Value;
                        // Normalizes to 0..359: -90 % 360 is -90 in C#, and adding 360 gives 270;
                        // 450 gives 90.
                        rotation %= 360;
                        if (rotation < 0)
                        {
                            rotation += 360;
                        }
                    }
                    if (pageBox != null)
                    {
                        PDFStandardRectangle pageRectangle = new PDFStandardRectangle(pageBox);
                        PDFPoint lowerLeft = widgetRectangle.LL;
                        PDFPoint upperRight = widgetRectangle.UR;
                        // Both corners are passed to ClientManager.ShowPane together with the page
                        // box bounds and the rotation.
                        ClientManager.ShowPane(lowerLeft, pageRectangle.LLX, pageRectangle.LLY, pageRectangle.URX, pageRectangle.URY, rotation);
                        ClientManager.ShowPane(upperRight, pageRectangle.LLX, pageRectangle.LLY, pageRectangle.URX, pageRectangle.URY, rotation);
                        // Rotation can swap the corners, so the origin is the smaller coordinate
                        // on each axis and the size is the absolute difference; corners (100,50)
                        // and (20,80) give x 20, y 50, width 80, height 30.
                        double x = Math.Min(lowerLeft.X, upperRight.X);
                        double y = Math.Min(lowerLeft.Y, upperRight.Y);
                        double width = Math.Abs(upperRight.X - lowerLeft.X);
                        double height = Math.Abs(upperRight.Y - lowerLeft.Y);
                        rectangle = new PDFDisplayRectangle(x, y, width, height);
                    }
                }
            }
            return rectangle;
        }
        public int GetPageNumberForFieldWidget(string fieldName, int widgetIndex)
        {
            // Stays -1 when no field has the given name or the widget has no page entry.
            int pageNumber = -1;
            this.EnsureForm();
            PDFField field = this.form.Fields[fieldName];
            if (field != null)
            {
                if (widgetIndex < 0 || widgetIndex >= field.Widgets.Count)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(409322));
                }
                // The P entry must be an indirect container so that its object number can be
                // turned into a page index by ProcessServer.
                PDFCosDictionaryContainer pageContainer = field.Widgets[widgetIndex].CosDictionary[PDFNames.P] as PDFCosDictionaryContainer;
                if (pageContainer != null)
                {
                    pageNumber = this.SearchAssembly.ProcessServer(pageContainer.OriginalObjectNumber);
                }
            }
            return pageNumber;
        }
        public PDFPageCanvas GetPageCanvas(int pageNumber, PDFPageCanvasPosition pageCanvasPosition)
        {
            // Valid page numbers run from 0 to SearchAssembly.Search minus one; the same check
            // guards GetPageCosDictionary.
            if (pageNumber < 0 || pageNumber >= this.SearchAssembly.Search)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(408208));
            }
            PDFCosDictionaryContainer pageDictionary = this.SearchAssembly.CloseMethod(new int[] { pageNumber }, false, true)[0] as PDFCosDictionaryContainer;
            PDFPage page = new PDFPage(pageDictionary, 3, false, false);
            page.SetCanvasPosition(pageCanvasPosition);
            return page.Canvas;
        }
        public PDFCosDictionary GetPageCosDictionary(int pageNumber)
        {
            if (pageNumber < 0 || pageNumber >= this.SearchAssembly.Search)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(408208));
            }
            return this.SearchAssembly.CloseMethod(new int[] { pageNumber }, false, true)[0];
        }
        public void Save(string fileName, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
        {
            // File.Create creates the file or truncates an existing one before the stream overload
            // writes into it.
            using (FileStream fileStream = File.Create(fileName))
            {
                BufferedStream bufferedStream = new BufferedStream(fileStream, 8388608);
                this.Save(fileStream, securityHandler, enableObjectCompression);
                bufferedStream.Flush();
                fileStream.Flush();
            }
        }
        public void Save(Stream output, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
        {
            // The random generator from SplitWindow supplies the 16 identifier bytes and then the
            // extra value passed to RebuildCommand.
            Random random = this.SplitWindow();
            byte[] fileId = new byte[16];
            random.NextBytes(fileId);
            if (securityHandler != null)
            {
                // The identifier is set on the handler before AllocateStore is called.
                securityHandler.RemoveWindow = fileId;
                securityHandler.AllocateStore();
            }
            this.ClearFieldParents();
            this.RebuildCommand(output, fileId, securityHandler, enableObjectCompression, random.Next());
        }
        /// <summary>
        /// Builds the form only once. A top-level field dictionary with no Parent gets the AcroForm
        /// dictionary as Parent and EnableDockingPane set to false before MemoryProvider.AddBuilder
        /// loads the array into form.Fields. Without an AcroForm or a Fields array the form stays
        /// empty.
        /// </summary>
        private void EnsureForm()
        {
            if (this.form == null)
            {
                this.form = new PDFForm(null, new PDFCosDictionary());
                PDFCosDictionary acroForm = base.SearchAssembly.EnableDockingPane[PDFNames.AcroForm] as PDFCosDictionary;
                if (acroForm != null)
                {
                    PDFCosArray fields = acroForm[PDFNames.Fields] as PDFCosArray;
                    int i = 0;
                    while (fields != null && i < (int)fields.Length)
                    {
                        // Entries that are not dictionaries are skipped.
                        PDFCosDictionary field = fields[i] as PDFCosDictionary;
                        if (field != null && field[PDFNames.Parent] == null)
                        {
                            field[PDFNames.Parent] = acroForm;
                            field.EnableDockingPane = false;
                        }
                        i++;
                    }
                    if (fields != null)
                    {
                        MemoryProvider.AddBuilder(fields, this.form.Fields);
                    }
                }
            }
        }
        /// <summary>
        /// Sets Parent to null and EnableDockingPane to false on every dictionary in the AcroForm
        /// Fields array, which includes the links EnsureForm added; it does nothing when there is
        /// no AcroForm.
        /// </summary>
        private void ClearFieldParents()
        {
            PDFCosDictionary acroForm = base.SearchAssembly.EnableDockingPane[PDFNames.AcroForm] as PDFCosDictionary;
            if (acroForm != null)
            {
                PDFCosArray fields = acroForm[PDFNames.Fields] as PDFCosArray;
                int i = 0;
                while (fields != null && i < (int)fields.Length)
                {
                    PDFCosDictionary field = fields[i] as PDFCosDictionary;
                    if (field != null)
                    {
                        field[PDFNames.Parent] = null;
                        field.EnableDockingPane = false;
                    }
                    i++;
                }
            }
        }
    }
}
