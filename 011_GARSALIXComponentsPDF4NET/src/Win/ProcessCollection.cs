/*
 * Parses a page's content streams and records the operators handed to TransformOperator, passing
 * only form XObject display operators on to the output. ConnectTemplate pushes a fresh block
 * stream, starts a new output list and runs Setup. It then feeds each Contents stream through a
 * VectorSite bound to this object and calls CleanUp. IncreaseMenu exposes the recorded operators
 * afterwards.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Transforms;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ProcessCollection : PDFPageTransform
    {
        PDFContentStreamOperatorCollection operators;

        internal ProcessCollection()
        {
			operators = new PDFContentStreamOperatorCollection();
        }

        override internal void ConnectTemplate()
        {
			transformedStreams.Push(new PDFBlockStream());
			outputOperators = new List<PDFContentStreamOperator>();

            Setup();

            // Contents may be an array of streams or one stream; any other value skips parsing,
            // though Setup and CleanUp still run.
            object contentsObject = context.ContentStreamContainer[PDFNames.Contents];
            PDFCosArray contents = contentsObject as PDFCosArray;
            PDFCosStream singleStream = contentsObject as PDFCosStream;
            if (contents != null || singleStream != null)
            {
                VectorSite currentSite = new VectorSite(this);
                currentSite.Context = context;

                int count = contents != null ? contents.Length : 1;
                for (int i = 0; i < count; i++)
                {
                    // A single stream counts as an array of length one; array entries that are not
                    // streams are skipped.
                    PDFCosStream contentsStream = contents != null ? contents[i] as PDFCosStream : singleStream;

                    if (contentsStream != null)
                    {
                        currentSite.ParseContent(contentsStream.DecodedStream, false, false);
                    }
                }
                currentSite.HandleEndParsing();
            }
            CleanUp();

        }
            
        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            operators.Add(input);

            PDFDisplayFormXObjectOperator displayFormOp = input as PDFDisplayFormXObjectOperator;
            if (displayFormOp != null)
            {
                output.Add(displayFormOp);
            }
        }

		internal PDFContentStreamOperatorCollection IncreaseMenu
		{
			get
			{
				return operators;
			}
		}
	}
}
