/*
 * Redacts content on one PDF page, either one area at a time or, after BeginRedaction, as a batch
 * of queued areas applied by ApplyRedaction. Each queued area is stored as one entry in each of
 * four parallel lists: area, color, content type and partial-character flag. Every path ends in
 * RedactContent, which rewrites the page's content streams through a parser given the areas, types
 * and flags, then paints a filled rectangle over each area that has a color. Annotation paths use
 * the annotation's rectangle with text and image redaction and no color, then draw a form XObject
 * built from the annotation onto the page canvas.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Redaction
{
    /// <summary>
    /// Represents an object that redacts PDF pages content
    /// </summary>
    public class PDFContentRedactor
    {
        /// <summary>
        /// Holds a reference to the page
        /// </summary>
        private PDFPage page;
        /// <summary>
        /// Holds a list of redaction areas
        /// </summary>
        private List<PDFStandardRectangle> redactionAreas;
        /// <summary>
        /// Holds a list of redaction colors
        /// </summary>
        private List<PDFColor> redactionColors;
        /// <summary>
        /// Holds a list of content redact types
        /// </summary>
        private List<PDFContentRedactType> contentRedactTypes;
        /// <summary>
        /// Holds a list of areas where cover partial characters
        /// </summary>
        private List<Boolean> includePartialCharacters;
        /// <summary>
        /// Holds a boolean that indicates wether we are on redact Mode
        /// </summary>
        private Boolean redactMode;

        /// <summary>
        /// Constructs and initializes the manager object
        /// </summary>
        /// <param name="page">Page that will be used for redaction</param>
        public PDFContentRedactor(PDFPage page)
        {
            this.page = page;
            // Starting outside redaction mode means each RedactArea call is applied at once until
            // BeginRedaction is called.
            redactMode = false;
            // Entry i of each of the four lists describes the same area; RedactArea adds to all
            // four together so their counts stay equal, which RedactContent relies on when
            // indexing colors by area.
            redactionAreas = new List<PDFStandardRectangle>();
            redactionColors = new List<PDFColor>();
            contentRedactTypes = new List<PDFContentRedactType>();
            includePartialCharacters = new List<bool>();
        }

        /// <summary>
        /// Sets the object in redaction mode
        /// </summary>
        public void BeginRedaction()
        {
            // While this is set, RedactArea neither clears the lists nor applies them, so areas
            // accumulate until ApplyRedaction.
            redactMode = true;
        }

        /// <summary>
        /// Applies the redaction effects on the page
        /// </summary>
        public void ApplyRedaction()
        {
            // Both an out-of-mode call and an empty queue throw, so the page content is never
            // rewritten without at least one queued area.
            if (!redactMode || redactionAreas.Count == 0)
            {
                throw new InvalidOperationException(Win.TreeNodeStack.SortEmulator(22971));
            }
            // The lists are not cleared here; the next RedactArea call made outside redaction mode
            // clears them before adding its area.
            RedactContent(redactionAreas, redactionColors, contentRedactTypes, includePartialCharacters);
            redactMode = false;
        }

        /// <summary>
        /// Redacts a page area based on default redaction options
        /// </summary>
        /// <param name="redactionArea">Redaction area</param>
        public void RedactArea(PDFDisplayRectangle redactionArea)
        {
            // A null color reaches RedactContent, which then paints no covering rectangle for this
            // area.
            RedactArea(redactionArea, (PDFColor)null);
        }

        /// <summary>
        /// Redacts a page area based on default redaction options with the specified redaction color
        /// </summary>
        /// <param name="redactionArea">Redaction area</param>
        /// <param name="redactionColor">Redaction color</param>
        public void RedactArea(PDFDisplayRectangle redactionArea, PDFColor redactionColor)
        {
            // The default redacts both text and images.
            RedactArea(redactionArea, redactionColor, PDFContentRedactType.Text | PDFContentRedactType.Image);
        }

        /// <summary>
        /// Redacts a page area based on the specified redaction options
        /// </summary>
        /// <param name="redactionArea">Redaction area</param>
        /// <param name="redactionColor">Redaction color</param>
        /// <param name="contentRedactType">Content redact type</param>
        public void RedactArea(PDFDisplayRectangle redactionArea, PDFColor redactionColor, PDFContentRedactType contentRedactType)
        {
            // Wrapping the arguments in an options object sends every overload through the same
            // queuing and applying path.
            PDFContentRedactionOptions redactionOptions = new PDFContentRedactionOptions();
            redactionOptions.RedactionColor = redactionColor;
            redactionOptions.ContentRedactType = contentRedactType;
            RedactArea(redactionArea, redactionOptions);
        }

        /// <summary>
        /// Redaction a page area
        /// </summary>
        /// <param name="redactionArea">Redaction area</param>
        /// <param name="redactionOptions">Redaction options</param>
        public void RedactArea(PDFDisplayRectangle redactionArea, PDFContentRedactionOptions redactionOptions)
        {
            if (redactionOptions == null)
            {
                throw new ArgumentNullException(Win.TreeNodeStack.SortEmulator(23123));
            }
            // Outside redaction mode the lists are emptied first, so only the current area is
            // applied and earlier areas are not redacted again.
            if (!redactMode)
            {
                redactionAreas.Clear();
                redactionColors.Clear();
                contentRedactTypes.Clear();
                includePartialCharacters.Clear();
            }
            // The display rectangle is converted, using the page, into the standard rectangle form
            // that the parser receives; RedactContent converts it back with FindProject for
            // drawing.
            PDFStandardRectangle viewRectangle = Win.ClientManager.ToggleFunction(redactionArea, page);
            redactionAreas.Add(viewRectangle);
            redactionColors.Add(redactionOptions.RedactionColor);
            contentRedactTypes.Add(redactionOptions.ContentRedactType);
            includePartialCharacters.Add(redactionOptions.IncludePartialCharacters);
            // In redaction mode the area only waits in the lists for ApplyRedaction.
            if (!redactMode)
            {
                RedactContent(redactionAreas, redactionColors, contentRedactTypes, includePartialCharacters);
            }
        }

        /// <summary>
        /// Redacts all annotations in the page
        /// </summary>
        public void RedactAnnotations()
        {
            // Local lists are used instead of the fields, so areas queued after BeginRedaction are
            // left untouched.
            List<PDFStandardRectangle> areas = new List<PDFStandardRectangle>();
            List<PDFColor> colors = new List<PDFColor>();
            List<PDFContentRedactType> redactTypes = new List<PDFContentRedactType>();
            List<bool> partialCharacters = new List<bool>();
            List<Annotations.PDFRedactionAnnotation> redactionAnnotations = new List<Annotations.PDFRedactionAnnotation>();
            for (int index = 0; index < page.Annotations.Count; index++)
            {
                Annotations.PDFRedactionAnnotation redactionAnnotation = page.Annotations[index] as Annotations.PDFRedactionAnnotation;
                // Annotations that are not redaction annotations are skipped.
                if (redactionAnnotation != null)
                {
                    areas.Add(redactionAnnotation.RebuildPartition);
                    // No color means no covering rectangle is painted; partial characters are
                    // always included for annotations.
                    colors.Add(null);
                    redactTypes.Add(PDFContentRedactType.Text | PDFContentRedactType.Image);
                    partialCharacters.Add(true);
                    redactionAnnotations.Add(redactionAnnotation);
                }
            }
            // All matching annotations are redacted in one pass over the content streams; the call
            // runs even when none were found, with empty lists.
            RedactContent(areas, colors, redactTypes, partialCharacters);
            // Drawing happens only after the content is rewritten, so what is drawn here is not
            // removed by this redaction pass.
            for (int i = 0; i < redactionAnnotations.Count; i++)
            {
                PDFFormXObject formXObject = new PDFFormXObject(redactionAnnotations[i].UncheckProcess());
                PDFDisplayRectangle displayRectangle = redactionAnnotations[i].DisplayRectangle;
                page.Canvas.DrawFormXObject(formXObject, displayRectangle.Left, displayRectangle.Top, displayRectangle.Width, displayRectangle.Height);
            }
        }

        /// <summary>
        /// Redacts a single annotation
        /// </summary>
        /// <param name="redactionAnnotation">Redaction annotation</param>
        public void RedactAnnotation(Annotations.PDFRedactionAnnotation redactionAnnotation)
        {
            if (redactionAnnotation == null)
            {
                throw new ArgumentNullException(Win.TreeNodeStack.SortEmulator(23188));
            }
            // The annotation's rectangle is applied to this page's content, so an annotation from
            // another page is rejected.
            if (redactionAnnotation.Page != page)
            {
                throw new ArgumentException(Win.TreeNodeStack.SortEmulator(23227));
            }
            // Single-entry lists with the same defaults as RedactAnnotations.
            List<PDFStandardRectangle> areas = new List<PDFStandardRectangle>();
            areas.Add(redactionAnnotation.RebuildPartition);
            List<PDFColor> colors = new List<PDFColor>();
            colors.Add(null);
            List<PDFContentRedactType> redactTypes = new List<PDFContentRedactType>();
            redactTypes.Add(PDFContentRedactType.Text | PDFContentRedactType.Image);
            List<bool> partialCharacters = new List<bool>();
            partialCharacters.Add(true);
            RedactContent(areas, colors, redactTypes, partialCharacters);
            PDFFormXObject formXObject = new PDFFormXObject(redactionAnnotation.UncheckProcess());
            PDFDisplayRectangle displayRectangle = redactionAnnotation.DisplayRectangle;
            page.Canvas.DrawFormXObject(formXObject, displayRectangle.Left, displayRectangle.Top, displayRectangle.Width, displayRectangle.Height);
        }

        /// <summary>
        /// Walks the Contents array, concatenating each run of streams whose UncheckProcess flag is
        /// false into one buffer, parsing it once, and replacing the run with a single new stream;
        /// flagged streams are parsed on their own and rewritten in place. Afterwards one rectangle
        /// is painted per area with a non-null color.
        /// </summary>
        private void RedactContent(List<PDFStandardRectangle> areas, List<PDFColor> colors, List<PDFContentRedactType> redactTypes, List<bool> partialCharacters)
        {
            // Only a Contents array is rewritten; for anything else parsing is skipped and only
            // the colored rectangles are drawn.
            PDFCosArray contents = page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
            if (contents != null)
            {
                // The parser context gets the areas, content types and partial-character flags;
                // colors are used only for drawing below.
                Win.MemoryDesigner contentParser = new Win.MemoryDesigner(page, null);
                Win.NodeType context = new Win.NodeType(page.ContentStreamContainer);
                context.CleanProcess.AddRange(areas);
                context.InsertDisk.AddRange(redactTypes);
                context.TestPartition.AddRange(partialCharacters);
                contentParser.Context = context;
                PDFBlockStream blockStream = new PDFBlockStream();
                // allocStart is the array position where the current run of merged streams begins
                // (-1 when no run is open) and allocSize counts the streams in that run.
                int index = 0, allocStart = -1, allocSize = 0;
                do
                {
                    PDFCosStream sourceStream = contents[index] as PDFCosStream;
                    if (sourceStream != null)
                    {
                        // Unflagged streams are only collected here; they are parsed later when
                        // their run ends.
                        if (!sourceStream.UncheckProcess)
                        {
                            if (allocStart == -1)
                            {
                                allocStart = index;
                            }
                            sourceStream.DecodedStream.WriteTo(blockStream);
                            // The space keeps the last token of one stream from joining the first
                            // token of the next.
                            blockStream.WriteByte((byte)' ');
                            allocSize++;
                        }
                        // A run ends when a flagged stream follows it or the last element is
                        // reached. A flagged stream that ends a run is not handled in this step;
                        // after the index reset below it is visited next with an empty buffer and
                        // goes to the else branch.
                        if (blockStream.Position > 0 && (sourceStream.UncheckProcess || index == contents.Length - 1))
                        {
                            // The buffer is rewound so the parser reads the run from its start.
                            blockStream.Position = 0;
                            // The parser writes its rewritten operators into this fresh buffer.
                            contentParser.IncreaseConnection = new PDFBlockStream();
                            contentParser.ParseContent((Stream)blockStream, true, true);
                            // Rewound so the whole rewritten output is read when the new stream
                            // data is built.
                            contentParser.IncreaseConnection.Position = 0;
                            sourceStream = new PDFCosStream();
                            sourceStream[PDFNames.Filter] = PDFNames.FlateDecode;
                            sourceStream.InternalStream = Core.Filters.Filter.UncheckAspect(contentParser.IncreaseConnection);
                            // The merged run is replaced by a single Flate-compressed stream at
                            // the run's first position; for example streams at 2, 3 and 4 become
                            // one stream at 2. Index is moved back to the run's position so the
                            // element after the merged stream is visited next.
                            for (; allocSize > 0; allocSize--)
                            {
                                contents.RemoveAt(allocStart);
                            }
                            contents.Insert(allocStart, sourceStream);
                            index = allocStart;
                            allocStart = -1;
                            // Emptying the buffer lets the next run start fresh and keeps the
                            // Position check above false until new data is collected.
                            blockStream.SetLength(0);
                        }
                        else if (sourceStream.UncheckProcess)
                        {
                            // A flagged stream is parsed alone and keeps its place in the array.
                            contentParser.IncreaseConnection = new PDFBlockStream();
                            contentParser.ParseContent(sourceStream.DecodedStream, true, true);
                            contentParser.IncreaseConnection.Position = 0;
                            // The stored data follows the stream's own Filter entry: it is passed
                            // through UncheckAspect when a filter is set and stored raw otherwise.
                            if (sourceStream[PDFNames.Filter] != null)
                            {
                                sourceStream.InternalStream = Core.Filters.Filter.UncheckAspect(contentParser.IncreaseConnection);
                            }
                            else
                            {
                                sourceStream.InternalStream = contentParser.IncreaseConnection;
                            }
                        }
                    }
                    index++;
                } while (index < contents.Length);
            }
            // One brush is reused, with its color changed for each area.
            PDFBrush brush = new PDFBrush();
            // Moves to the end of the canvas stream and writes a space so the rectangle operators
            // added next stay apart from the existing content.
            long region = page.Canvas.ToggleFunction.InternalStream.Seek(0, SeekOrigin.End);
            page.Canvas.ToggleFunction.InternalStream.WriteByte((byte)' ');
            for (int index = 0; index < areas.Count; index++)
            {
                // Areas with a null color, which covers every annotation path, are redacted
                // without a painted cover.
                if (colors[index] != null)
                {
                    // The stored rectangle is converted back to display coordinates because the
                    // canvas draws with display rectangles.
                    PDFDisplayRectangle displayRectangle = Win.ClientManager.FindProject(areas[index], page);
                    brush.Color = colors[index];
                    page.Canvas.DrawRectangle(brush, displayRectangle.Left, displayRectangle.Top, displayRectangle.Width, displayRectangle.Height);
                }
            }
        }
    }
}
