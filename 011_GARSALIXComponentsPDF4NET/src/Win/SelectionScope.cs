/*
 * Gathers the operators of a content stream container rather than rewriting them. EditPath resets
 * the output state, runs Setup, parses the Contents entry with StoreFactory, which calls back into
 * TransformOperator, and finishes with CleanUp. TransformOperator records every operator in a
 * collection exposed as SplitWindow and forwards only form XObject display operators to output.
 * The collection is created only in the constructor, so it keeps accumulating across EditPath
 * calls.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Transforms;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SelectionScope : PDFPageTransform
    {
        internal SelectionScope()
        {
            collectedOperators = new PDFContentStreamOperatorCollection();
        }

        internal PDFContentStreamOperatorCollection SplitWindow
        {
            get
            {
                return collectedOperators;
            }
        }

        internal override void EditPath()
        {
            transformedStreams.Push(new PDFBlockStream());
            outputOperators = new List<PDFContentStreamOperator>();
            Setup();
            // A Contents array or a single Contents stream is parsed; a container with no Contents
            // adds nothing to the collection.
            PDFCosArray cosArray = (base.Context.ContentStreamContainer[PDFNames.Contents] as PDFCosArray);
            if (cosArray != null)
            {
                StoreFactory parser = new StoreFactory(null, this, workBuffer)
                {
                    Context = context
                };
                // Array elements that are not streams are skipped. HandleEndParsing runs once,
                // after all elements, so the parts are handled as one sequence.
                for (int i = 0; i < cosArray.Length; i++)
                {
                    PDFCosStream contentStream = (cosArray[i] as PDFCosStream);
                    if (contentStream != null)
                    {
                        parser.ParseContent(contentStream.DecodedStream, false, false);
                    }
                }
                parser.HandleEndParsing();
            }
            else
            {
                PDFCosStream singleStream = (base.Context.ContentStreamContainer[PDFNames.Contents] as PDFCosStream);
                if (singleStream != null)
                {
                    StoreFactory parser = new StoreFactory(null, this, workBuffer)
                    {
                        Context = context
                    };
                    parser.ParseContent(singleStream.DecodedStream, false, false);
                    parser.HandleEndParsing();
                }
            }
            CleanUp();
        }

        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            collectedOperators.Add(input);
            PDFDisplayFormXObjectOperator formOperator = (input as PDFDisplayFormXObjectOperator);
            if (formOperator != null)
            {
                // Only form display operators reach output; every operator, forms included, is
                // recorded above.
                output.Add(formOperator);
            }
        }

        private PDFContentStreamOperatorCollection collectedOperators;
    }
}
