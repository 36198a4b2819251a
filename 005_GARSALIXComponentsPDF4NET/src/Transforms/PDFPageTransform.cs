/*
 * Rewrites the content of a page, form or pattern stream one operator at a time. TransformContent
 * joins the container's content streams and parses them with a PageCollection built on this
 * transform. TransformContentOperator passes each operator through the overridable
 * TransformOperator and writes the result to the stream on top of transformedStreams. A kept form
 * Do, or a pattern color that uses a tiling pattern, starts the same process on that form or
 * pattern, with context switched and a new output stream pushed. The output replaces the
 * container's content and is Flate-compressed when it is over 16 bytes.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Transforms
{
    /// <summary>
    /// Provides basic services for page-by-page content transforms.
    /// </summary>
    public class PDFPageTransform
    {
        #region Protected Fields

        /// <summary>
        /// This field holds the operators produced by the transform for the current input operator.
        /// </summary>
        protected List<PDFContentStreamOperator> outputOperators;

        /// <summary>
        /// This field holds a reference to the PDF object upon which the current transform acts.
        /// </summary>
        protected PDFContentStreamContainer context;

        /// <summary>
        /// This field holds the streams that receive the transformed operators of the content being processed.
        /// </summary>
        protected Stack<PDFBlockStream> transformedStreams;

        protected byte[] workBuffer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PDFPageTransform class.
        /// </summary>
        public PDFPageTransform()
        {
            // Holds one output stream per active TransformContent call; each call pushes its own
            // and pops it before storing it, so a nested call leaves the caller's stream on top
            // again.
            transformedStreams = new Stack<PDFBlockStream>();
            workBuffer = new byte[4096];
        }

        /// <summary>
        /// Gets or sets the object upon which the transform acts.
        /// </summary>
        public PDFContentStreamContainer Context
        {
            get { return context; }
            internal set { context = value; }
        }

        internal virtual void TransformContent()
        {

            transformedStreams.Push(new PDFBlockStream());
            // Each call starts a fresh list; when a nested call from TransformContentOperator
            // returns, this field points at the nested call's list.
            outputOperators = new List<PDFContentStreamOperator>();

            // Setup and CleanUp run once per TransformContent call, so also once for each nested
            // form and pattern.
            Setup();

            // A page may hold one stream or an array of streams under Contents; a single stream is
            // wrapped as a one-element array, and a form XObject or pattern stream has none, so the
            // container itself is wrapped as a one-element array.
            PDFCosArray contents = context.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
            if (contents == null)
            {

                contents = new PDFCosArray();
                PDFCosStream singleContents = context.ContentStreamContainer[PDFNames.Contents] as PDFCosStream;
                if (singleContents != null)
                    contents.Add(singleContents);
                else
                    contents.Add(Context.ContentStreamContainer);
            }

            if (contents != null)
            {
                PageCollection parser = new PageCollection(this);
                parser.Context = context;

                PDFBlockStream contentStream = new PDFBlockStream();

                for (int i = 0; i < contents.Length; i++)
                {
                    PDFCosStream stream = contents[i] as PDFCosStream;
                    if (stream != null)
                    {
                        // Each stream's decoded data is followed by a space (32), so the last
                        // token of one stream cannot run into the first token of the next; entries
                        // that are not streams are skipped.
                        contentStream.RemoveCondition(stream.DecodedStream);
                        contentStream.WriteByte(32);
                    }
                }
                
                contentStream.Position = 0;
                parser.ParseContent(contentStream, false, false);
                parser.HandleEndParsing();
            }

            PDFBlockStream blockStream = transformedStreams.Pop();
            PDFCosName filter = null;
            // Output over 16 bytes goes through Filter.ConnectQueue and is marked FlateDecode; 16
            // bytes or fewer are stored raw and filter stays null.
            if (blockStream.Length > 16)
            {
                blockStream = Filter.ConnectQueue(blockStream);
                filter = PDFNames.FlateDecode;
            }

            PDFPage pdfPage = context as PDFPage;
            // A page always ends up with one new content stream in Contents, even if it held an
            // array before.
            if (pdfPage != null)
            {
                PDFCosStream newContents = new PDFCosStream();
                newContents[PDFNames.Filter] = filter;
                newContents.InternalStream = blockStream;
                context.ContentStreamContainer[PDFNames.Contents] = newContents;
                pdfPage.JoinDockingPane(3);
                
            }
            else
            {
                (context.ContentStreamContainer as PDFCosStream).InternalStream = blockStream;
                // A form or pattern keeps its own stream object; only its data and its Filter
                // entry change, so its container must be a stream.
                context.ContentStreamContainer[PDFNames.Filter] = filter;
            }

            CleanUp();
        }

        internal void TransformContentOperator(PDFContentStreamOperator contentOperator)
        {

            contentOperator.Context = this.context;
            TransformOperator(contentOperator, outputOperators);
            PDFBlockStream outputStream = transformedStreams.Peek();
            // Each output operator is written through OpenBookmark, followed by a newline (10),
            // before any recursion; nested output therefore goes to the nested call's own stream.
            for (int i = 0; i < outputOperators.Count; i++)
            {
                outputOperators[i].OpenBookmark(outputStream);
                outputStream.WriteByte(10);
            }

            PDFDisplayFormXObjectOperator formOperator = contentOperator as PDFDisplayFormXObjectOperator;
            
            if (formOperator != null)
            {

                // The form is walked only if the transform emitted at least one operator for this
                // Do; the form's stream is rewritten in place, and context is restored afterwards.
                if (outputOperators.Count > 0)
                {

                    outputOperators.Clear();
                    PDFContentStreamContainer parentContext = this.context;
                    this.context = formOperator.FormXObject;
                    TransformContent();
                    this.context = parentContext;
                    
                }

            }

            PDFSetStrokeColorNOperator strokeColorOperator = contentOperator as PDFSetStrokeColorNOperator;

            if (strokeColorOperator != null)
            {
                // Pattern content is followed only when the transform kept this very operator and
                // it names a pattern; for stroking, only tiling patterns are walked.
                if (outputOperators.IndexOf(strokeColorOperator) != -1)
                {
                    if (strokeColorOperator.PatternID != null)
                    {
                        PDFTilingPattern tilingPattern = PDFPattern.ResolvePartition(context.GetPatternResource(strokeColorOperator.PatternID)) as PDFTilingPattern;
                        if (tilingPattern != null)
                        {
                            // These outputs were already written above, so clearing them before
                            // the nested call loses nothing.
                            outputOperators.Clear();
                            PDFContentStreamContainer parentContext = this.context;
                            this.context = tilingPattern.PatternContainer;
                            TransformContent();
                            this.context = parentContext;

                        }
                    }
                }
            }


            PDFSetFillColorNOperator fillColorOperator = contentOperator as PDFSetFillColorNOperator;
            if (fillColorOperator != null)
            {
                if (outputOperators.IndexOf(fillColorOperator) != -1)
                {
                    if (fillColorOperator.PatternID != null)
                    {
                        PDFPattern pattern = PDFPattern.ResolvePartition(context.GetPatternResource(fillColorOperator.PatternID));
                        PDFTilingPattern tilingPattern = pattern as PDFTilingPattern;
                        if (tilingPattern != null)
                        {
                            outputOperators.Clear();
                            
                            PDFContentStreamContainer parentContext = this.context;
                            this.context = tilingPattern.PatternContainer;
                            TransformContent();
                            this.context = parentContext;

                        }
                        else
                        {
                            // A fill shading pattern has no content stream; its shading goes to
                            // TransformShading instead.
                            PDFShadingPattern shadingPattern = pattern as PDFShadingPattern;
                            if (shadingPattern != null)
                            {
                                TransformShading(shadingPattern.Shading);
                            }

                        }
                    }
                }
            }
            // The list is reused for the next operator, so it must start empty.
            outputOperators.Clear();
        }

        /// <summary>
        /// By default each operator is kept unchanged. An override may add none, one or several;
        /// adding none drops the operator and, for a form Do, also skips walking the form.
        /// </summary>
        protected virtual void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {

            output.Add(input);
        }

        /// <summary>
        /// Called for each kept fill operator whose pattern is a shading pattern; by default it
        /// does nothing.
        /// </summary>
        protected virtual void TransformShading(PDFShading shading)
        {
        }

        /// <summary>
        /// Called at the start of each TransformContent, after its output stream is pushed and
        /// before the content is read.
        /// </summary>
        protected virtual void Setup()
        {
        }

        /// <summary>
        /// Called at the end of each TransformContent, after the new content has been stored.
        /// </summary>
        protected virtual void CleanUp()
        {
        }
    }
}
