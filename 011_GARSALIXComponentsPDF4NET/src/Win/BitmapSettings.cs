/*
 * Parses every content stream of the current container with a DomainToken bound to this transform,
 * and records each operator passed to TransformOperator in a collection exposed through
 * UpdateLine. Of those operators, only form XObject display operators go on to the output list.
 * DisposeRegistry prepares the output state, calls Setup, parses the streams and then calls
 * CleanUp.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Transforms;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BitmapSettings : PDFPageTransform
    {
        /// <summary>
        /// Created once in the constructor and only appended to, so it keeps growing across
        /// repeated DisposeRegistry runs on one instance.
        /// </summary>
        private PDFContentStreamOperatorCollection operators;

        internal BitmapSettings()
        {
            operators = new PDFContentStreamOperatorCollection();
        }

        internal PDFContentStreamOperatorCollection UpdateLine
        {
            get
            {
                return operators;
            }
        }

        internal override void DisposeRegistry()
        {
            // The new block stream and an empty output list are in place before Setup runs.
            transformedStreams.Push(new PDFBlockStream());

            outputOperators = new List<PDFContentStreamOperator>();

            Setup();

            // Contents may be a single stream or an array of streams; both are walked.
            PDFCosArray contents = context.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
            PDFCosStream singleStream = context.ContentStreamContainer[PDFNames.Contents] as PDFCosStream;

            if (contents != null || singleStream != null)
            {
                DomainToken parser = new DomainToken(this);
                parser.Context = context;

                // A single stream counts as one entry, and array entries that are not streams are
                // skipped.
                int streamCount = contents != null ? contents.Length : 1;
                for (int i = 0; i < streamCount; i++)
                {
                    PDFCosStream stream = contents != null ? contents[i] as PDFCosStream : singleStream;

                    if (stream != null)
                    {
                        parser.ParseContent(stream.DecodedStream, false, false);
                    }
                }

                // Called once, after the last stream. When Contents is neither an array nor a
                // stream, no parser is made, but CleanUp still runs.
                parser.HandleEndParsing();
            }

            CleanUp();
        }

        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            operators.Add(input);

            // Operators of any other type stay only in the operators collection.
            PDFDisplayFormXObjectOperator formOperator = input as PDFDisplayFormXObjectOperator;

            if (formOperator != null)
            {
                output.Add(formOperator);
            }
        }
    }
}
