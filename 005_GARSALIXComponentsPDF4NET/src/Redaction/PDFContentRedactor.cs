/*
 * Removes page content that falls inside given rectangles and can paint a solid rectangle over
 * each one. RedactArea either applies one area at once or, between BeginRedaction and
 * ApplyRedaction, queues areas so they are applied together. All paths end in ClearEditor, which
 * passes the areas, content types and partial-character flags to a content parser through its
 * context. It writes each parsed stream back into the page's /Contents array and then draws fills
 * for the areas that have a color. The annotation methods use each redaction annotation's
 * rectangle with no fill color and then draw the annotation's overlay appearance onto the page.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Redaction
{
    public class PDFContentRedactor
    {
        private PDFPage _page;
        /// <summary>
        /// These four lists run in parallel, so entry i of each describes one area; RedactArea
        /// always adds to all four together, which keeps their lengths equal.
        /// </summary>
        private List<PDFStandardRectangle> _redactionAreas;
        private List<PDFColor> _redactionColors;
        private List<PDFContentRedactType> _contentRedactTypes;
        private List<bool> _partialCharacters;
        /// <summary>
        /// True between BeginRedaction and ApplyRedaction; while it is set, RedactArea only queues
        /// areas instead of applying them.
        /// </summary>
        private bool _initialized;

        public PDFContentRedactor(PDFPage page)
        {
            _page = page;
            _initialized = false;

            _redactionAreas = new List<PDFStandardRectangle>();
            _redactionColors = new List<PDFColor>();
            _contentRedactTypes = new List<PDFContentRedactType>();
            _partialCharacters = new List<bool>();
        }

        public void BeginRedaction()
        {
            // Only sets the flag; the lists are emptied by the next RedactArea call made outside
            // batch mode.
            _initialized = true;
        }

        public void ApplyRedaction()
        {
            // Calling BeginRedaction and then ApplyRedaction with no RedactArea in between throws
            // here, as does calling ApplyRedaction without BeginRedaction.
            if (!_initialized || _redactionAreas.Count == 0)
            {
                throw new InvalidOperationException("Redaction has not been initialized or no redaction areas have been created.");
            }

            // do the redaction...
            // clear page content...need to browse every object...
            ClearEditor(_redactionAreas, _redactionColors, _contentRedactTypes, _partialCharacters);

            // After this, the next RedactArea call clears the lists and applies its single area
            // immediately.
            _initialized = false;
        }

        public void RedactArea(PDFDisplayRectangle redactionArea)
        {
            // The cast picks the PDFColor overload; a null color means ClearEditor paints no
            // rectangle for this area.
            RedactArea(redactionArea, (PDFColor)null);
        }

        public void RedactArea(PDFDisplayRectangle redactionArea, PDFColor redactionColor)
        {
            // Without an explicit type, both text and images are redacted.
            RedactArea(redactionArea, redactionColor, PDFContentRedactType.Text | PDFContentRedactType.Image);
        }

        public void RedactArea(PDFDisplayRectangle redactionArea, PDFColor redactionColor, PDFContentRedactType contentRedactType)
        {
            PDFContentRedactionOptions redactionOptions = new PDFContentRedactionOptions();
            redactionOptions.RedactionColor = redactionColor;
            redactionOptions.ContentRedactType = contentRedactType;

            RedactArea(redactionArea, redactionOptions);
        }

        public void RedactArea(PDFDisplayRectangle redactionArea, PDFContentRedactionOptions redactionOptions)
        {
            if(redactionOptions == null)
            {
                throw new ArgumentNullException("redactionOptions cannot be null.");
            }

            // Outside batch mode each call starts from empty lists, so only this one area is
            // processed and earlier areas are not applied again.
            if (!_initialized)
            {
                _redactionAreas.Clear();
                _redactionColors.Clear();
                _contentRedactTypes.Clear();
                _partialCharacters.Clear();
            }
            // The display rectangle is stored in the form ClearEditor and the parser work with;
            // ClearEditor converts it back with NodeHelper.AddAddin when painting.
            _redactionAreas.Add(NodeHelper.ResolvePartition(redactionArea, _page));
            _redactionColors.Add(redactionOptions.RedactionColor);
            _contentRedactTypes.Add(redactionOptions.ContentRedactType);
            _partialCharacters.Add(redactionOptions.IncludePartialCharacters);

            if (!_initialized)
            {
                // do the redaction...
                // clear page content...need to browse every object...
                ClearEditor(_redactionAreas, _redactionColors, _contentRedactTypes, _partialCharacters);
            }
        }

        /// <summary>
        /// Collects every redaction annotation on the page and clears all their areas in a single
        /// pass over the content, then draws each annotation's overlay. The annotations themselves
        /// are not removed from the page here.
        /// </summary>
        public void RedactAnnotations()
        {
            List<PDFStandardRectangle> redactionAreas = new List<PDFStandardRectangle>();
            List<PDFColor> redactionColors = new List<PDFColor>();
            List<PDFContentRedactType> contentRedactTypes = new List<PDFContentRedactType>();
            List<bool> partialCharacters = new List<bool>();
            List<PDFRedactionAnnotation> redactionAnnots = new List<PDFRedactionAnnotation>();
            for (int i = 0; i < _page.Annotations.Count; i++)
            {
                PDFRedactionAnnotation redactAnnot = _page.Annotations[i] as PDFRedactionAnnotation;
                if (redactAnnot != null)
                {
                    redactionAreas.Add(redactAnnot.ClearConnection);
                    // No fill color, because the annotation's overlay appearance is drawn instead;
                    // partial characters are always included.
                    redactionColors.Add(null);
                    contentRedactTypes.Add(PDFContentRedactType.Text | PDFContentRedactType.Image);
                    partialCharacters.Add(true);
                    redactionAnnots.Add(redactAnnot);
                }
            }

            // Runs even when the page has no redaction annotations; the lists are then empty and
            // no rectangle is drawn.
            ClearEditor(redactionAreas, redactionColors, contentRedactTypes, partialCharacters);

            // draw the appearance of each redaction annotation on the page content.
            for (int i = 0; i < redactionAnnots.Count; i++)
            {
                PDFFormXObject redactionContent = new PDFFormXObject(redactionAnnots[i].CreateOverlayAppearance());
                PDFDisplayRectangle redactBounds = redactionAnnots[i].DisplayRectangle;
                _page.Canvas.DrawFormXObject(redactionContent, redactBounds.Left, redactBounds.Top, redactBounds.Width, redactBounds.Height);
            }
        }

        public void RedactAnnotation(PDFRedactionAnnotation redactionAnnotation)
        {
            if(redactionAnnotation == null)
            {
                throw new ArgumentNullException("redactionAnnotation");
            }

            // The annotation's Page must be this exact page object, since its rectangle is only
            // meaningful in this page's coordinates.
            if (!Object.ReferenceEquals(redactionAnnotation.Page, _page))
            {
                throw new ArgumentException("The redaction annotation does not belong to current page.");
            }
            List<PDFStandardRectangle> redactionAreas = new List<PDFStandardRectangle>();
            redactionAreas.Add(redactionAnnotation.ClearConnection);
            List<PDFColor> redactionColors = new List<PDFColor>();
            redactionColors.Add(null);
            List<PDFContentRedactType> contentRedactTypes = new List<PDFContentRedactType>();
            contentRedactTypes.Add(PDFContentRedactType.Text | PDFContentRedactType.Image);
            List<bool> partialCharacters = new List<bool>();
            partialCharacters.Add(true);

            ClearEditor(redactionAreas, redactionColors, contentRedactTypes, partialCharacters);
            PDFFormXObject redactionContent = new PDFFormXObject(redactionAnnotation.CreateOverlayAppearance());
            PDFDisplayRectangle redactBounds = redactionAnnotation.DisplayRectangle;
            _page.Canvas.DrawFormXObject(redactionContent, redactBounds.Left, redactBounds.Top, redactBounds.Width, redactBounds.Height);
        }

        /// <summary>
        /// Rewrites every content stream in /Contents through the parser, then appends a filled
        /// rectangle to the page canvas for each area whose color is not null.
        /// </summary>
        private void ClearEditor(List<PDFStandardRectangle> redactionAreas,
                                            List<PDFColor> redactionColors, 
                                            List<PDFContentRedactType> contentRedactTypes,
                                            List<bool> partialCharacters)
        {
            // clear page content...need to browse every object...
            PDFCosArray contentsContainer = _page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
            // When /Contents is missing or is a single stream rather than an array, no stream is
            // rewritten here; only the fills below are drawn.
            if (contentsContainer != null)
            {
                TreeNodeManager parser = new TreeNodeManager();
                // The context carries areas, types and partial-character flags; colors are not
                // passed because painting happens at the end of this method.
                DockingPaneResolver context = new DockingPaneResolver(_page.ContentStreamContainer);
                context.ConnectResource.AddRange(redactionAreas);
                context.HideActivator.AddRange(contentRedactTypes);
                context.ResolveContext.AddRange(partialCharacters);
                parser.Context = context;

                // need to remove the redaction area and filter the stuff printed there...
                PDFBlockStream contentsBlockTmp = new PDFBlockStream();
                // rem is the array index where the current run of collected streams starts, or -1
                // when no run is open; count is the number of streams in that run.
                int rem = -1, count = 0;
                for (int i = 0; i < contentsContainer.Length; i++)
                {
                    PDFCosStream contentStreamTmp = contentsContainer[i] as PDFCosStream; // try to get the content stream...
                    if (contentStreamTmp != null)
                    {
                        if (!contentStreamTmp.PrintRegistry)
                        {
                            // collect consecutive streams into one buffer, they are replaced later...
                            if (rem == -1)
                            {
                                rem = i;
                            }
                            // Streams whose PrintRegistry is false are concatenated, with a space
                            // after each so the last token of one stream cannot join the first
                            // token of the next.
                            contentStreamTmp.DecodedStream.WriteTo(contentsBlockTmp);
                            contentsBlockTmp.WriteByte((byte)' ');
                            count++;
                        }
                        else if (contentsBlockTmp.Position > 0)
                        {
                            // if there are some collected streams before this one,
                            // update the redaction marks on them...
                            contentsBlockTmp.Position = 0;
                            // A fresh output buffer for every parse keeps results from different
                            // streams from mixing.
                            parser.AttachPane = new PDFBlockStream();
                            parser.ParseContent(contentsBlockTmp, true, true);
                            parser.AttachPane.Position = 0;

                            // then save them back as one content stream...
                            contentStreamTmp = new PDFCosStream();
                            contentStreamTmp[PDFNames.Filter] = PDFNames.FlateDecode;
                            contentStreamTmp.InternalStream = Filter.ConnectQueue(parser.AttachPane);

                            // Removing at rem count times deletes the whole run, because each
                            // removal shifts the following items down to rem.
                            for (; count > 0; count--)
                            {
                                contentsContainer.RemoveAt(rem);
                            }
                            // Example: a run at indexes 1 to 3 with the current stream at 4
                            // becomes one merged stream at 1, and the current stream moves to 2; i
                            // = rem plus the loop's i++ lands on 2.
                            contentsContainer.Insert(rem, contentStreamTmp);
                            // step back so the current stream, now right after the merged one, is parsed next...
                            i = rem;
                            // Closes the run so the next collected stream opens a new one.
                            rem = -1;
                            // Empties the buffer so the Position checks see only streams collected
                            // after this point.
                            contentsBlockTmp.SetLength(0);
                        }
                        else
                        {
                            // update the redaction marks on this stream...
                            parser.AttachPane = new PDFBlockStream();
                            parser.ParseContent(contentStreamTmp.DecodedStream, true, true);
                            parser.AttachPane.Position = 0;
                            // save arranged data back to stream...
                            if (contentStreamTmp[PDFNames.Filter] != null) // write compressed data
                            {
                                // A stream that had any filter is recompressed with Flate, and its
                                // old DecodeParms are dropped because they described the previous
                                // encoding.
                                contentStreamTmp[PDFNames.Filter] = PDFNames.FlateDecode;
                                contentStreamTmp[PDFNames.DecodeParms] = null;
                                contentStreamTmp.InternalStream = Filter.ConnectQueue(parser.AttachPane);
                            }
                            else
                            {
                                // A stream with no filter stays uncompressed.
                                contentStreamTmp.InternalStream = parser.AttachPane;// write back the arranged stream...
                            }
                        }
                    }
                }
                // a run of collected streams at the end of the array is handled the same way...
                if (contentsBlockTmp.Position > 0)
                {
                    // A run that reaches the end of the array never meets a following stream to
                    // flush it, so it is parsed and merged here, replacing the run at rem.
                    contentsBlockTmp.Position = 0;
                    parser.AttachPane = new PDFBlockStream();
                    parser.ParseContent(contentsBlockTmp, true, true);
                    parser.AttachPane.Position = 0;

                    PDFCosStream mergedStream = new PDFCosStream();
                    mergedStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    mergedStream.InternalStream = Filter.ConnectQueue(parser.AttachPane);

                    for (; count > 0; count--)
                    {
                        contentsContainer.RemoveAt(rem);
                    }
                    contentsContainer.Insert(rem, mergedStream);
                }
            }
            PDFBrush brush = new PDFBrush();
            // add redaction areas to the content buffer...
            long oldPos = _page.Canvas.ClearEditor.InternalStream.Seek(0, System.IO.SeekOrigin.End);
            _page.Canvas.ClearEditor.InternalStream.WriteByte((byte)' ');

            for (int i = 0; i < redactionAreas.Count; i++)
            {
                // Only areas with a non-null color get a fill; the count check guards against a
                // color list shorter than the area list.
                if (i < redactionColors.Count && redactionColors[i] != null)
                {
                    PDFDisplayRectangle bounds = NodeHelper.AddAddin(redactionAreas[i], _page);
                    brush.Color = redactionColors[i];
                    _page.Canvas.DrawRectangle(brush, bounds.Left, bounds.Top, bounds.Width, bounds.Height);
                }
            }
        }
    }
}
