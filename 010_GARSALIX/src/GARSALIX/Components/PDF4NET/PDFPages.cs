/*
 * Holds a document's ordered list of pages and drives the per-page passes used when the PDF is
 * saved. Public Add and Insert calls are handed to the owning document, while Remove, RemoveAt and
 * Clear change the list here and lower the document's object count by three per page. The internal
 * Build methods walk the pages in list order and number objects by advancing an id counter passed
 * by reference; each matching Write method walks the same pages in the same order. Some passes
 * seek back to a recorded start position plus a fixed offset to patch text written earlier, then
 * restore the stream position. For an imported page, the under-canvas is handled before the page
 * canvas.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Security;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Actions;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Summary description for PDFPages.
    /// </summary>
    public sealed class PDFPages : PDFObject, IEnumerator, IEnumerable
    {
		#region Fields (3) 

        /// <summary>
        /// Owning document. Add and Insert are delegated to it, and the removal and build passes
        /// adjust its ObjectCount.
        /// </summary>
        private PDFDocument mDoc;
        /// <summary>
        /// Cursor used only by the IEnumerator members (MoveNext, Reset, Current). -1 means "before
        /// the first page". foreach does not use it, because GetEnumerator returns the list's own
        /// enumerator.
        /// </summary>
        private int mPosition = -1;
        /// <summary>
        /// Pages in document order, held as PDFPage objects, some of which may be PDFImportedPage.
        /// Every pass below casts entries back to PDFPage, so nothing else may be stored here.
        /// </summary>
        private ArrayList mPages;

		#endregion Fields 

		#region Constructors (1) 

        /// <summary>
        /// Internal, so page collections are created only by code in this assembly, which passes in
        /// the document that owns them.
        /// </summary>
        internal PDFPages(PDFDocument owner)
        {
            mPages = new ArrayList();
            mDoc = owner;
        }

		#endregion Constructors 

		#region Properties (3) 

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        /// <returns>The number of pages.</returns>
        public int Count
        {
            get
            {
                // Counts the list directly. Pages added through InternalInsert are included, even
                // though they bypass the document.
                return mPages.Count;
            }
        }

        /// <summary>
        /// Gets or sets the page at the specified index.
        /// </summary>
        public PDFPage this[int Index]
        {
            get
            {
                // Accepts only 0 to Count-1. On an empty collection, every index throws.
                if (Index < 0 || Index >= mPages.Count)
                {
                    throw new ArgumentOutOfRangeException("Index", Index, "The index for the page you are trying to access is out of range.");
                }
                return (PDFPage) mPages[Index];
            }
            set
            {
                // The setter swaps the stored page in place and cannot append. It does not touch
                // ObjectCount or the old page's form fields, unlike Remove.
                if (Index < 0 || Index >= mPages.Count)
                {
                    throw new ArgumentOutOfRangeException("Index", Index, "The index for the page you are trying to access is out of range.");
                }
                mPages[Index] = value;
            }

        }

        public object Current
        {
            get
            {
                // Reads the slot at mPosition with no check. Before the first MoveNext, or after
                // the automatic reset, mPosition is -1 and the ArrayList indexer throws
                // ArgumentOutOfRangeException.
                return mPages[mPosition];
            }
        }

		#endregion Properties 

        #region Methods (40) 
		// enumeration implementation

        public bool MoveNext()
        {
            // Advances before testing. With two pages, the calls give positions 0 and 1 (true),
            // then position 2, which resets the cursor to -1 and returns false.
            mPosition++;
            if (mPosition >= mPages.Count)
            {
                // Resets automatically at the end so the next MoveNext starts from the first page
                // again.
                Reset();
                return false;
            }
            else
            {
                return true;
            }
        }

        public void Reset()
        {
            // -1 places the cursor before the first page, so the next MoveNext lands on index 0.
            mPosition = -1;
        }

        public IEnumerator GetEnumerator()
        {
            // Returns the ArrayList's own enumerator, not this object. foreach loops therefore
            // keep their own position and do not share mPosition with MoveNext/Current.
            return mPages.GetEnumerator();
        }

        internal void InternalInsert(int index, PDFPage page)
        {
            // Places the page straight into the list without going through the document.
            // ArrayList.Insert accepts an index from 0 to Count inclusive, so Count appends.
            this.mPages.Insert(index, page);
        }

		/// <summary>
		/// Adds the specified page to the document.
		/// </summary>
		/// <remarks>
		/// The page is added after the last page in the document.
		/// </remarks>
		/// <param name="page">The page to add.</param>
        public void Add(PDFPage page)
        {
            mDoc.AddPage(page);
        }

		/// <summary>
		/// Creates a new page with the default size and adds it to the document.
		/// </summary>
		/// <remarks>
		/// The page is added after the last page in the document.
		/// </remarks>
        public PDFPage Add()
        {
            return mDoc.AddPage();
        }

		/// <summary>
		/// Inserts a page to the specified location.
		/// </summary>
		/// <param name="index">The index for the location.</param>
		/// <param name="page">The page to insert.</param>
        public void Insert(int index, PDFPage page)
        {
            mDoc.InsertPage(index, page);
        }

		/// <summary>
		/// Creates a new page with default size and inserts it to the specified location.
		/// </summary>
		/// <param name="index">The index for the location.</param>
        public PDFPage Insert(int index)
        {
            return mDoc.InsertPage(index);
        }

        /// <summary>
        /// Returns false without side effects when the page is not in this collection. Otherwise
        /// the page's fields are removed first, then the page itself, and the document's object
        /// count drops by three.
        /// </summary>
        public bool Remove(PDFPage page)
        {
            if (mPages.IndexOf(page) != -1)
            {
                Forms.PDFFields fields = page.Fields;
                // The names are copied into a separate list first, so the removal loop walks a
                // fixed list rather than the field collection that Remove shrinks.
                ArrayList fieldNames = new ArrayList();
                for (int fieldIndex = 0; fieldIndex < fields.Count; fieldIndex++)
                {
                    fieldNames.Add(fields[fieldIndex].Name);
                }
                for (int fieldIndex = 0; fieldIndex < fieldNames.Count; fieldIndex++)
                {
                    // RemoveAllWidgets is passed for each name, so every widget of each field on
                    // this page is removed along with the field.
                    page.Fields.Remove((string)fieldNames[fieldIndex], Forms.FieldRemoveOptions.RemoveAllWidgets);
                }
                mPages.Remove(page);
                // Three is the per-page amount. Clear subtracts the same three for each page it
                // drops.
                mDoc.ObjectCount -= 3;
                return true;
            }
            return false;
        }

        public void RemoveAt(int index)
        {
            // No range check of its own: an index outside 0 to Count-1 makes the ArrayList indexer
            // throw before any field is touched. The rest mirrors Remove.
            PDFPage page = (PDFPage)mPages[index];
            Forms.PDFFields fields = page.Fields;
            ArrayList fieldNames = new ArrayList();
            for (int fieldIndex = 0; fieldIndex < fields.Count; fieldIndex++)
            {
                fieldNames.Add(fields[fieldIndex].Name);
            }
            for (int fieldIndex = 0; fieldIndex < fieldNames.Count; fieldIndex++)
            {
                page.Fields.Remove((string)fieldNames[fieldIndex], Forms.FieldRemoveOptions.RemoveAllWidgets);
            }
            this.mPages.RemoveAt(index);
            mDoc.ObjectCount -= 3;
        }

        public void Clear()
        {
            // The count is taken before the loop, so four pages lower ObjectCount by 12. Unlike
            // Remove, the fields are not removed; each page is disposed instead.
            mDoc.ObjectCount -= 3 * mPages.Count;
            for (int i = 0; i < Count; i++)
            {
                this[i].Dispose();
                // Nulling each slot drops the reference right after Dispose. The whole list is
                // emptied on the next line anyway.
                mPages[i] = null;
            }
            mPages.Clear();
        }

        public int IndexOf(PDFPage page)
        {
            return mPages.IndexOf(page);
        }

        /// <summary>
        /// For each page, the annotations are copied into a fresh array by ToArray(Type) and sorted
        /// with PDFAnnotationComparer. InitializeRef then advances the shared id in that sorted
        /// order, while the page's own annotation order is left as it was. BuildAnnotations and
        /// WriteAnnotations sort the same way, so they meet the annotations in the order their ids
        /// were assigned.
        /// </summary>
        internal int InitializeAnnotationIDs(ref int id)
        {
            int index = 0;
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                PDFAnnotation[] array = (PDFAnnotation[])page.Annotations.GetAnnotations().ToArray(typeof(PDFAnnotation));
                PDFAnnotationComparer comparer = new PDFAnnotationComparer();
                Array.Sort(array, comparer);
                for (int j = 0; j < array.Length; j++)
                {
                    array[j].InitializeRef(ref id);
                }
            }
            return index;
        }

        /// <summary>
        /// Builds every page in list order with the shared id counter. The document's progress
        /// value is updated once per page.
        /// </summary>
        internal void BuildPage(ref float progress, Stream s, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                page.Build(s, ref id);
                mDoc.UpdateProgress(ref progress);
            }
        }

        /// <summary>
        /// Uses the same per-page copy and comparer as InitializeAnnotationIDs, so annotations are
        /// built in the same order their references were initialized.
        /// </summary>
        internal void BuildAnnotations(Stream stream, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                PDFAnnotation[] annots = (PDFAnnotation[])page.Annotations.GetAnnotations().ToArray(typeof(PDFAnnotation));
                PDFAnnotationComparer comparer = new PDFAnnotationComparer();
                Array.Sort(annots, comparer);
                for (int j = 0; j < annots.Length; j++)
                {
                    PDFAnnotation pDFAnnotation = annots[j];
                    pDFAnnotation.Build(stream, ref id);
                }
            }
        }

        /// <summary>
        /// Counterpart of BuildAnnotations: same pages, same comparer, same order. It writes
        /// without touching the id counter.
        /// </summary>
        internal void WriteAnnotations(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                PDFAnnotation[] annots = (PDFAnnotation[])page.Annotations.GetAnnotations().ToArray(typeof(PDFAnnotation));
                PDFAnnotationComparer comparer = new PDFAnnotationComparer();
                Array.Sort(annots, comparer);
                for (int j = 0; j < annots.Length; j++)
                {
                    PDFAnnotation pDFAnnotation = annots[j];
                    pDFAnnotation.Write(stream);
                }
            }
        }

        /// <summary>
        /// Covers only pages whose separation has a non-empty SeparationID. Unlike BuildSeparation,
        /// the separation stays bound to the document after Build, because InitializeRef is not
        /// reset to null.
        /// </summary>
        internal void BuildSeparationRef(Stream stream, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page.Separation != null && page.Separation.SeparationID.Length > 0)
                {
                    page.Separation.InitializeRef(mDoc);
                    page.Separation.Build(stream, ref id);
                }
            }
        }

        /// <summary>
        /// Same filter as BuildSeparationRef: a null separation, or one with an empty SeparationID,
        /// is skipped.
        /// </summary>
        internal void WriteSeparationRef(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page.Separation != null && page.Separation.SeparationID.Length > 0)
                {
                    page.Separation.Write(stream);
                }
            }
        }

        /// <summary>
        /// For an imported page, the custom objects of its under-canvas are built first, then that
        /// canvas's layer resources. After that, the same steps run on the page canvas for every
        /// page, so an imported page gets both.
        /// </summary>
        internal void BuildImportedResource(Stream stream, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    for (int j = 0; j < importedPage.UnderCanvas.GetCustomObjects().Count; j++)
                    {
                        // The hatch texture takes its fore color from the brush before it is bound
                        // and built, so the color in force at save time is the one emitted.
                        if (importedPage.UnderCanvas.GetCustomObjects()[j] is PDFHatchBrush)
                        {
                            PDFHatchBrush brush = (PDFHatchBrush)importedPage.UnderCanvas.GetCustomObjects()[j];
                            ((PDFHatchTexture)brush.GetContent()).SetForeColor(brush.Color);
                            ((PDFHatchTexture)brush.GetContent()).InitializeRef(importedPage.Document);
                            ((PDFHatchTexture)brush.GetContent()).Build(stream, ref id);
                        }
                        else
                        {
                            // Only hatch and gradient brushes produce objects here. Any other
                            // custom object is skipped without consuming an id.
                            if (importedPage.UnderCanvas.GetCustomObjects()[j] is PDFGradientBrush)
                            {
                                PDFGradientBrush brush = (PDFGradientBrush)importedPage.UnderCanvas.GetCustomObjects()[j];
                                // Gradient content is bound to the imported page's own Document,
                                // not to mDoc.
                                brush.GetContent().InitializeRef(importedPage.Document);
                                brush.GetContent().Build(stream, ref id);
                            }
                        }
                    }
                    // Layer resources of the under-canvas come after its brushes, which keeps the
                    // same id order that WriteImportedResource walks.
                    importedPage.UnderCanvas.Layers.BuildImportedResources(stream, ref id);
                }
                // This runs for every page, imported or not, after any under-canvas work.
                PDFPage page = (PDFPage)mPages[i];
                for (int j = 0; j < page.Canvas.GetCustomObjects().Count; j++)
                {
                    if (page.Canvas.GetCustomObjects()[j] is PDFHatchBrush)
                    {
                        PDFHatchBrush brush = (PDFHatchBrush)page.Canvas.GetCustomObjects()[j];
                        ((PDFHatchTexture)brush.GetContent()).SetForeColor(brush.Color);
                        ((PDFHatchTexture)brush.GetContent()).InitializeRef(page.Document);
                        ((PDFHatchTexture)brush.GetContent()).Build(stream, ref id);
                    }
                    else
                    {
                        if (page.Canvas.GetCustomObjects()[j] is PDFGradientBrush)
                        {
                            PDFGradientBrush brush = (PDFGradientBrush)page.Canvas.GetCustomObjects()[j];
                            brush.GetContent().InitializeRef(page.Document);
                            brush.GetContent().Build(stream, ref id);
                        }
                    }
                }
                page.Canvas.Layers.BuildImportedResources(stream, ref id);
            }
        }

        /// <summary>
        /// Mirrors BuildImportedResource's page and canvas order, but writes the content of every
        /// custom object.
        /// </summary>
        internal void WriteImportedResource(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    for (int j = 0; j < importedPage.UnderCanvas.GetCustomObjects().Count; j++)
                    {
                        // Every entry is cast to PDFCustomBrush, so the custom-object lists must
                        // hold only such brushes or the cast throws InvalidCastException.
                        PDFCustomBrush brush = (PDFCustomBrush)importedPage.UnderCanvas.GetCustomObjects()[j];
                        brush.GetContent().Write(stream);
                    }
                    importedPage.UnderCanvas.Layers.WriteImportedResources(stream);
                }
                PDFPage page = (PDFPage)mPages[i];
                for (int j = 0; j < page.Canvas.GetCustomObjects().Count; j++)
                {
                    PDFCustomBrush brush = (PDFCustomBrush)page.Canvas.GetCustomObjects()[j];
                    brush.GetContent().Write(stream);
                }
                page.Canvas.Layers.WriteImportedResources(stream);
            }
        }

        /// <summary>
        /// Builds the action reference containers of each canvas: the under-canvas of imported
        /// pages first, then its layers, then the page canvas and its layers. Every entry of
        /// GetActions must be an ActionReferenceContainer, or the cast throws.
        /// </summary>
        internal void BuildActionRef(Stream stream, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    for (int j = 0; j < importedPage.UnderCanvas.GetActions().Count; j++)
                    {
                        ActionReferenceContainer container = (ActionReferenceContainer)importedPage.UnderCanvas.GetActions()[j];
                        container.Build(stream, ref id);
                    }
                    importedPage.UnderCanvas.Layers.BuildActionReference(stream, ref id);
                }
                PDFPage page = (PDFPage)mPages[i];
                for (int j = 0; j < page.Canvas.GetActions().Count; j++)
                {
                    ActionReferenceContainer container = (ActionReferenceContainer)page.Canvas.GetActions()[j];
                    container.Build(stream, ref id);
                }
                page.Canvas.Layers.BuildActionReference(stream, ref id);
            }
        }

        /// <summary>
        /// Writes the containers in the same page, canvas and layer order as BuildActionRef.
        /// </summary>
        internal void WriteActionRef(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    for (int j = 0; j < importedPage.UnderCanvas.GetActions().Count; j++)
                    {
                        ActionReferenceContainer container = (ActionReferenceContainer)importedPage.UnderCanvas.GetActions()[j];
                        container.Write(stream);
                    }
                    importedPage.UnderCanvas.Layers.WriteActionReference(stream);
                }
                PDFPage page = (PDFPage)mPages[i];
                for (int j = 0; j < page.Canvas.GetActions().Count; j++)
                {
                    ActionReferenceContainer container = (ActionReferenceContainer)page.Canvas.GetActions()[j];
                    container.Write(stream);
                }
                page.Canvas.Layers.WriteActionReference(stream);
            }
        }

        /// <summary>
        /// Color spaces of type PDFImportedSeparationColorSpace are skipped. All others are bound
        /// to the document only for the length of their Build call, then detached by passing null.
        /// </summary>
        internal void BuildColorSpaces(Stream stream, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    for (int j = 0; j < importedPage.UnderCanvas.GetColorSpaces().Count; j++)
                    {
                        // The same type test appears in WriteColorSpaces, so the same color spaces
                        // are built and written.
                        if (!(importedPage.UnderCanvas.GetColorSpaces()[j] is PDFImportedSeparationColorSpace))
                        {
                            PDFColorSpace colorSpace = (PDFColorSpace)importedPage.UnderCanvas.GetColorSpaces()[j];
                            colorSpace.InitializeRef(mDoc);
                            colorSpace.Build(stream, ref id);
                            colorSpace.InitializeRef(null);
                        }
                    }
                    importedPage.UnderCanvas.Layers.BuildColorSpaces(stream, ref id);
                }
                PDFPage page = (PDFPage)mPages[i];
                for (int j = 0; j < page.Canvas.GetColorSpaces().Count; j++)
                {
                    if (!(page.Canvas.GetColorSpaces()[j] is PDFImportedSeparationColorSpace))
                    {
                        PDFColorSpace colorSpace = (PDFColorSpace)page.Canvas.GetColorSpaces()[j];
                        colorSpace.InitializeRef(mDoc);
                        colorSpace.Build(stream, ref id);
                        colorSpace.InitializeRef(null);
                    }
                }
                page.Canvas.Layers.BuildColorSpaces(stream, ref id);
            }
        }

        /// <summary>
        /// Same skip rule and order as BuildColorSpaces. Writing needs no document binding here.
        /// </summary>
        internal void WriteColorSpaces(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    for (int j = 0; j < importedPage.UnderCanvas.GetColorSpaces().Count; j++)
                    {
                        if (!(importedPage.UnderCanvas.GetColorSpaces()[j] is PDFImportedSeparationColorSpace))
                        {
                            PDFColorSpace colorSpace = (PDFColorSpace)importedPage.UnderCanvas.GetColorSpaces()[j];
                            colorSpace.Write(stream);
                        }
                    }
                    importedPage.UnderCanvas.Layers.WriteColorSpaces(stream);
                }
                PDFPage page = (PDFPage)mPages[i];
                for (int j = 0; j < page.Canvas.GetColorSpaces().Count; j++)
                {
                    if (!(page.Canvas.GetColorSpaces()[j] is PDFImportedSeparationColorSpace))
                    {
                        PDFColorSpace colorSpace = (PDFColorSpace)page.Canvas.GetColorSpaces()[j];
                        colorSpace.Write(stream);
                    }
                }
                page.Canvas.Layers.WriteColorSpaces(stream);
            }
        }

        /// <summary>
        /// Layers are built per canvas: an imported page's under-canvas layers first, then every
        /// page's canvas layers.
        /// </summary>
        internal void BuildLayers(Stream stream, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    importedPage.UnderCanvas.Layers.Build(stream, ref id);
                }
                PDFPage page = (PDFPage)mPages[i];
                page.Canvas.Layers.Build(stream, ref id);
            }
        }

        /// <summary>
        /// Writes layers in the same order BuildLayers built them.
        /// </summary>
        internal void WriteLayers(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    importedPage.UnderCanvas.Layers.Write(stream);
                }
                PDFPage page = (PDFPage)mPages[i];
                page.Canvas.Layers.Write(stream);
            }
        }

        /// <summary>
        /// Handles every non-null separation, including those with an empty SeparationID, which
        /// BuildSeparationRef skips. The document binding lasts only for the Build call.
        /// </summary>
        internal void BuildSeparation(Stream stream, ref int id)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page.Separation != null)
                {
                    page.Separation.InitializeRef(mDoc);
                    page.Separation.Build(stream, ref id);
                    page.Separation.InitializeRef(null);
                }
            }
        }

        /// <summary>
        /// Writes every non-null separation, matching BuildSeparation's filter rather than
        /// WriteSeparationRef's.
        /// </summary>
        internal void WriteSeparation(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page.Separation != null)
                {
                    page.Separation.Write(stream);
                }
            }
        }

        /// <summary>
        /// The stream position is saved here and restored at the end, so the seeks below leave the
        /// caller's write position unchanged.
        /// </summary>
        internal void WriteSeparationColor(Stream stream)
        {
            long p = stream.Position;
            Hashtable ht = new Hashtable();
            // First pass groups pages by SeparationID, keeping list order inside each group. Pages
            // whose separation is null or has an empty ID are left out.
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page.Separation != null && page.Separation.SeparationID.Length > 0)
                {
                    ArrayList ar = (ArrayList)ht[page.Separation.SeparationID];
                    if (ar == null)
                    {
                        ar = new ArrayList();
                        ht[page.Separation.SeparationID] = ar;
                    }
                    ar.Add(page);
                }
            }
            // Second pass patches each separation. The first page met with a given ID turns its
            // group into a reference array string and stores that string in place of the list.
            // Later pages with the same ID find a string and reuse it.
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page.Separation != null && page.Separation.SeparationID.Length > 0)
                {
                    string str;
                    object obj = ht[page.Separation.SeparationID];
                    if (obj is ArrayList)
                    {
                        ArrayList ar = (ArrayList)obj;
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append("[");
                        for (int index = 0; index < ar.Count; index++)
                        {
                            PDFPage p2 = (PDFPage)ar[index];
                            // Pages with refs 5 and 9 give "[5 0 R 9 0 R ]", 14 characters before
                            // padding.
                            sb.AppendFormat("{0} 0 R ", p2.GetRef());
                        }
                        sb.Append("]");
                        // PadRight pads shorter text to exactly 130 characters but never
                        // truncates, so a long group stays longer than 130.
                        str = sb.ToString().PadRight(130, ' ');
                        ht[page.Separation.SeparationID] = str;
                    }
                    else
                    {
                        str = (string)obj;
                    }
                    // The write position is the separation's start plus the length of its ref
                    // number plus 17. For ref 42 that is start + 2 + 17 = start + 19.
                    int length = page.Separation.GetRef().ToString(CultureInfo.InvariantCulture).Length + 17;
                    stream.Position = page.Separation.GetStartPos() + length;
                    writeStringToStream(stream, str);
                }
            }
            stream.Position = p;
        }

        /// <summary>
        /// Builds or resizes an appearance form for each free-text annotation that has a Font, then
        /// draws that form onto the page canvas. Annotations of other types, or with no Font, are
        /// left alone.
        /// </summary>
        internal void BuildFont()
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                for (int j = 0; j < page.Annotations.Count; j++)
                {
                    PDFFreeTextAnnotation freeTextAnnot = page.Annotations[j] as PDFFreeTextAnnotation;
                    if (freeTextAnnot != null && freeTextAnnot.Font != null)
                    {
                        // If the existing form's font is listed in the document's fonts, it is
                        // detached and removed from that list before anything else happens.
                        if (freeTextAnnot.APFormXObject != null && page.Document.GetFonts().IndexOf(freeTextAnnot.APFormXObject.GetFont()) != -1)
                        {
                            freeTextAnnot.APFormXObject.GetFont().InitializeRef((PDFDocument)null);
                            page.Document.GetFonts().Remove(freeTextAnnot.APFormXObject.GetFont());
                        }
                        // A new form is built when none exists, or when the existing one's canvas
                        // has no font resources. Otherwise only its size is adjusted in the else
                        // branch.
                        if (freeTextAnnot.APFormXObject == null || freeTextAnnot.APFormXObject.Canvas.GetFontResources() == null)
                        {
                            // Text color falls back to BorderColor when TextColor is null.
                            PDFColor ec = freeTextAnnot.TextColor != null ? freeTextAnnot.TextColor : freeTextAnnot.BorderColor;
                            PDFBrush brush = new PDFBrush(ec);
                            freeTextAnnot.APFormXObject = new PDFFormXObject();
                            freeTextAnnot.APFormXObject.IsTransparent = false;
                            freeTextAnnot.APFormXObject.Width = freeTextAnnot.Width;
                            freeTextAnnot.APFormXObject.Height = freeTextAnnot.Height;
                            // The inset is 30% of the font size plus the border width. A 10-point
                            // font with a 1-point border gives a margin of 4.
                            float margin = freeTextAnnot.Font.Size * 0.3f;
                            if (freeTextAnnot.Border != null)
                            {
                                margin += freeTextAnnot.Border.Width;
                            }
                            // The fill is drawn first, so the border and text drawn after it sit
                            // on top.
                            if (freeTextAnnot.FillColor != null)
                            {
                                PDFBrush brush2 = new PDFBrush(freeTextAnnot.FillColor);
                                freeTextAnnot.APFormXObject.Canvas.DrawRectangle2(brush2, 0, 0, freeTextAnnot.Width, freeTextAnnot.Height);
                            }
                            if (freeTextAnnot.BorderColor != null && freeTextAnnot.Border != null && freeTextAnnot.Border.Width > 0)
                            {
                                float borderWidth = freeTextAnnot.Border.Width;
                                PDFPen pen = new PDFPen(freeTextAnnot.BorderColor, borderWidth);
                                if (freeTextAnnot.Border.BorderStyle == BorderStyle.Dashed)
                                {
                                    pen.DashStyle = DashStyle.Dash;
                                    if (freeTextAnnot.Border.DashPattern != null)
                                    {
                                        pen.DashPattern = freeTextAnnot.Border.DashPattern;
                                    }
                                }
                                // The rectangle is inset by half the border width. With a 2-point
                                // border on a 100-wide annotation, it starts at x = 1 with width
                                // 98, and the stroke covers 0 to 100.
                                freeTextAnnot.APFormXObject.Canvas.DrawRectangle2(pen, borderWidth / 2f, borderWidth / 2f, freeTextAnnot.Width - borderWidth, freeTextAnnot.Height - borderWidth);
                            }
                            // The text box is the form minus the margin on every side. A 200×50
                            // annotation with margin 4 gets a box at (4, 4) of 192×42.
                            freeTextAnnot.APFormXObject.Canvas.DrawTextBox(freeTextAnnot.Contents, freeTextAnnot.Font, null, brush, margin, margin, freeTextAnnot.Width - 2 * margin, freeTextAnnot.Height - 2 * margin);
                        }
                        else
                        {
                            // Only imported pages carry a rotation here. Other pages count as 0
                            // and keep the annotation's width and height.
                            int rotate = 0;
                            if (page is PDFImportedPage)
                            {
                                rotate = ((PDFImportedPage)page).Rotate;
                            }
                            if (rotate == 0 || rotate == 180)
                            {
                                freeTextAnnot.APFormXObject.Width = freeTextAnnot.Width;
                                freeTextAnnot.APFormXObject.Height = freeTextAnnot.Height;
                            }
                            // 90, 270 and -90 swap width and height. Any other value, such as
                            // -180, leaves whatever size the form already had unless it is 0 or
                            // 180.
                            switch (rotate)
                            {
                                case 90:
                                case 270:
                                case -90:
                                    freeTextAnnot.APFormXObject.Width = freeTextAnnot.Height;
                                    freeTextAnnot.APFormXObject.Height = freeTextAnnot.Width;
                                    break;
                            }
                        }
                        // Drawn for every qualifying annotation, whether its form was just built
                        // or only resized.
                        page.Canvas.DrawFormXObject(freeTextAnnot.APFormXObject, 0, 0, 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Patches references already written inside imported widgets, then restores the stream
        /// position saved here. Each patch is a reference padded to at least 12 characters, written
        /// over fixed offsets from the widget's start.
        /// </summary>
        internal void WriteWidgetPage(Stream stream)
        {
            long p = stream.Position;
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page.GetImportedObjects() != null)
                {
                    for (int j = 0; j < page.GetImportedObjects().Count; j++)
                    {
                        if (page.GetImportedObjects()[j] is PDFImportedWidget)
                        {
                            PDFImportedWidget widgetAnnot = (PDFImportedWidget)page.GetImportedObjects()[j];

                            if (widgetAnnot.Field != null)
                            {
                                // The offset grows with the digit count of the widget's ref. For
                                // widget ref 123, the field reference goes at start + 3 + 26 =
                                // start + 29.
                                int pageRefStartPos = widgetAnnot.GetRef().ToString(CultureInfo.InvariantCulture).Length + 26;
                                stream.Position = widgetAnnot.GetStartPos() + pageRefStartPos;

                                string reference = string.Format("{0} 0 R", widgetAnnot.Field.GetRef());
                                reference = reference.PadRight(12, ' ');
                                writeStringToStream(stream, reference);
                            }
                            if (widgetAnnot.Page != null)
                            {
                                // The page reference sits 47 past the ref digits, or 31 when there
                                // is no Field. For ref 123 that is start + 50, or start + 34.
                                int startIndex = 47;
                                if (widgetAnnot.Field == null)
                                {
                                    startIndex -= 16;
                                }
                                int pageRefStartPos = widgetAnnot.GetRef().ToString(CultureInfo.InvariantCulture).Length + startIndex;
                                stream.Position = widgetAnnot.GetStartPos() + pageRefStartPos;

                                string reference = string.Format("{0} 0 R", widgetAnnot.Page.GetRef());
                                reference = reference.PadRight(12, ' ');
                                writeStringToStream(stream, reference);
                            }
                        }
                    }
                }
            }
            stream.Position = p;
        }

        internal void SetNormalPageAppearance()
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                // Each page receives its own zero-based position in the list. Background operators
                // are inserted right after that page's appearance is set.
                page.SetNormalPageAppearance(i);
                page.InsertBackgroundOpertors();
            }
        }

        /// <summary>
        /// Collects background references, listing each one only once. Printable ones come before "
        /// | " and non-printable ones after it. Backgrounds with refs 7 (print), 7 again and 8 (no
        /// print) give "7 0 R  | 8 0 R ".
        /// </summary>
        internal string GetBackgrounds()
        {
            System.Text.StringBuilder sbPrint = new System.Text.StringBuilder();
            System.Text.StringBuilder sbNotPrint = new System.Text.StringBuilder();
            string result = "";
            for (int i = 0; i < mPages.Count; i++)
            {
                if (this[i].Background != null)
                {
                    // The reference used is the first XObject in the background template's canvas
                    // resources.
                    string background = this[i].Background.GetTemplate().GetCanvas().GetResources().GetXObjects().GetItem(0).GetRef().ToString(CultureInfo.InvariantCulture);
                    // Each seen ref is kept wrapped in bars, so "|1|" does not match inside "|11|"
                    // and ref 1 is not taken as a duplicate of ref 11.
                    if (result.IndexOf(string.Concat("|", background, "|")) == -1)
                    {
                        if (this[i].Background.Print)
                        {
                            sbPrint.AppendFormat("{0} 0 R ", background);
                        }
                        else
                        {
                            sbNotPrint.AppendFormat("{0} 0 R ", background);
                        }
                        result = string.Concat(result, "|", background, "|");
                    }
                }
            }
            return string.Concat(sbPrint.ToString(), " | ", sbNotPrint.ToString());
        }

        internal void BuildContent(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                // Writes each page's content stream in list order.
                page.WriteContents(stream);
            }
        }

        /// <summary>
        /// Writes font resources and closes layers per canvas, the under-canvas of imported pages
        /// before the page canvas.
        /// </summary>
        internal void Close(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    importedPage.UnderCanvas.WriteFontResources(stream);
                    importedPage.UnderCanvas.Layers.Close(stream);
                }
                PDFPage page = (PDFPage)mPages[i];
                page.Canvas.WriteFontResources(stream);
                page.Canvas.Layers.Close(stream);
            }
        }

        /// <summary>
        /// Writes the imported objects behind each template: the under-canvas templates and layer
        /// resources of imported pages, then the page canvas templates and layer resources, then
        /// the page Template's own templates when ApplyTemplate is set. Every template entry must
        /// be a PDFImportedTemplate, or the cast throws.
        /// </summary>
        internal void SaveResources(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    if (importedPage.UnderCanvas.GetTemplates().Count > 0)
                    {
                        for (int j = 0; j < importedPage.UnderCanvas.GetTemplates().Count; j++)
                        {
                            PDFImportedTemplate template = (PDFImportedTemplate)importedPage.UnderCanvas.GetTemplates()[j];
                            template.GetImportedObject().Write(stream);
                        }
                    }
                    importedPage.UnderCanvas.Layers.CloseImportedResource(stream);
                }
                PDFPage page = (PDFPage)mPages[i];
                if (page.Canvas.GetTemplates().Count > 0)
                {
                    for (int j = 0; j < page.Canvas.GetTemplates().Count; j++)
                    {
                        PDFImportedTemplate template = (PDFImportedTemplate)page.Canvas.GetTemplates()[j];
                        template.GetImportedObject().Write(stream);
                    }
                }
                page.Canvas.Layers.CloseImportedResource(stream);
                // The page Template's templates are written only when ApplyTemplate is true and a
                // Template is present.
                if (page.ApplyTemplate && page.Template != null)
                {
                    if (page.Template.Canvas.GetTemplates().Count > 0)
                    {
                        for (int j = 0; j < page.Template.Canvas.GetTemplates().Count; j++)
                        {
                            PDFImportedTemplate template = (PDFImportedTemplate)page.Template.Canvas.GetTemplates()[j];
                            template.GetImportedObject().Write(stream);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes each imported page's Contents when present, then every imported object the page
        /// holds, in the list order left by BuildImportedCanvas's sort.
        /// </summary>
        internal void SaveTemplatesResource(Stream stream)
        {
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if (page is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)page;
                    if (importedPage.Contents != null)
                    {
                        importedPage.Contents.Write(stream);
                    }
                }
                if (page.GetImportedObjects() != null)
                {
                    for (int j = 0; j < page.GetImportedObjects().Count; j++)
                    {
                        PDFImportedObject importedObject = (PDFImportedObject)page.GetImportedObjects()[j];
                        importedObject.Write(stream);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every canvas and its layer objects with the shared id counter, under-canvas first
        /// for imported pages. The document's ObjectCount then grows by the ids used, so moving
        /// from id 100 to 112 adds 12.
        /// </summary>
        internal void BuildImportedContent(ref float progress, Stream s, ref int id)
        {
            int originalId = id;
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    importedPage.UnderCanvas.Write(s, ref id);
                    importedPage.UnderCanvas.Layers.WriteObject(s, ref id);
                }
                PDFPage page = (PDFPage)mPages[i];
                page.Canvas.Write(s, ref id);
                page.Canvas.Layers.WriteObject(s, ref id);
                mDoc.UpdateProgress(ref progress);
            }
            mDoc.ObjectCount += id - originalId;
        }

        /// <summary>
        /// Writes template objects in the same three groups as SaveResources, each bound to the
        /// document only during its Write. The ids consumed are added to ObjectCount at the end.
        /// </summary>
        internal void BuildImportedTemplates(ref float progress, Stream s, ref int id)
        {
            int originalId = id;
            for (int i = 0; i < mPages.Count; i++)
            {
                if (mPages[i] is PDFImportedPage)
                {
                    PDFImportedPage importedPage = (PDFImportedPage)mPages[i];
                    if (importedPage.UnderCanvas.GetTemplates().Count > 0)
                    {
                        for (int j = 0; j < importedPage.UnderCanvas.GetTemplates().Count; j++)
                        {
                            PDFImportedTemplate template = (PDFImportedTemplate)importedPage.UnderCanvas.GetTemplates()[j];
                            template.GetImportedObject().InitializeRef(mDoc);
                            template.GetImportedObject().Write(s, ref id);
                            template.GetImportedObject().InitializeRef(null);
                        }
                    }
                    importedPage.UnderCanvas.Layers.BuildImportedTemplates(s, ref id);
                }
                PDFPage page = (PDFPage)mPages[i];
                if (page.Canvas.GetTemplates().Count > 0)
                {
                    for (int j = 0; j < page.Canvas.GetTemplates().Count; j++)
                    {
                        PDFImportedTemplate template = (PDFImportedTemplate)page.Canvas.GetTemplates()[j];
                        template.GetImportedObject().InitializeRef(mDoc);
                        template.GetImportedObject().Write(s, ref id);
                        template.GetImportedObject().InitializeRef(null);
                    }
                }
                page.Canvas.Layers.BuildImportedTemplates(s, ref id);
                // The Count test folds into the same condition here, but the set of templates
                // written matches SaveResources.
                if (page.ApplyTemplate && page.Template != null && page.Template.Canvas.GetTemplates().Count > 0)
                {
                    for (int j = 0; j < page.Template.Canvas.GetTemplates().Count; j++)
                    {
                        PDFImportedTemplate template = (PDFImportedTemplate)page.Template.Canvas.GetTemplates()[j];
                        template.GetImportedObject().InitializeRef(mDoc);
                        template.GetImportedObject().Write(s, ref id);
                        template.GetImportedObject().InitializeRef(null);
                    }
                }
                mDoc.UpdateProgress(ref progress);
            }
            mDoc.ObjectCount += id - originalId;
        }

        /// <summary>
        /// Writes each imported page's Contents, then the page's imported objects in comparer
        /// order. Each is bound to the document only while it is written, and the total ids used
        /// are added to ObjectCount.
        /// </summary>
        internal void BuildImportedCanvas(ref float progress, Stream s, ref int id)
        {
            int originalId = id;
            for (int i = 0; i < mPages.Count; i++)
            {
                PDFPage page = (PDFPage)mPages[i];
                if ((page is PDFImportedPage))
                {
                    PDFImportedPage importedPage = (PDFImportedPage)page;
                    if (importedPage.Contents != null)
                    {
                        importedPage.Contents.InitializeRef(mDoc);
                        importedPage.Contents.Write(s, ref id);
                        importedPage.Contents.InitializeRef(null);
                    }
                }
                if (page.GetImportedObjects() != null)
                {
                    PDFImportedObjectComparer objectComparer = new PDFImportedObjectComparer();
                    // The list is sorted in place before the loop reads it again, so ids are given
                    // out in comparer order rather than in the order the objects were added.
                    page.GetImportedObjects().Sort(objectComparer);
                    for (int j = 0; j < page.GetImportedObjects().Count; j++)
                    {
                        PDFImportedObject obj = (PDFImportedObject)page.GetImportedObjects()[j];
                        obj.InitializeRef(mDoc);
                        obj.Write(s, ref id);
                        obj.InitializeRef(null);
                    }
                }
                mDoc.UpdateProgress(ref progress);
            }
            mDoc.ObjectCount += id - originalId;
        }

        #endregion Methods 
    }
}
