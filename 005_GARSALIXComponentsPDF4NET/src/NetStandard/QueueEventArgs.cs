using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Transforms;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Page transform that records every operator of the page and passes on only those that draw
	/// form objects.
	/// </summary>
	internal class QueueEventArgs : PDFPageTransform
	{
		PDFContentStreamOperatorCollection editor;

		internal QueueEventArgs()
		{
			editor = new PDFContentStreamOperatorCollection();
		}

		internal PDFContentStreamOperatorCollection SaveEditor
		{
			get
			{
				return editor;
			}
		}

		/// <summary>
		/// Трансформирует PDF-страницу.
		/// </summary>
		internal override void TransformContent()
		{
			// A fresh output stream and operator list are set up before parsing so that each call
			// starts empty.
			transformedStreams.Push(new PDFBlockStream());
			outputOperators = new List<PDFContentStreamOperator>();
			Setup();
			// A single Contents stream is taken as a one-element array; the streams are fed one
			// after another into one parser, so operators can run across stream boundaries.
			PDFCosArray contents = context.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			PDFCosStream singleContents = context.ContentStreamContainer[PDFNames.Contents] as PDFCosStream;
			if (contents == null && singleContents != null)
			{
				contents = new PDFCosArray();
				contents.Add(singleContents);
			}
			if (contents != null)
			{
				PageCollection pageCollection = new PageCollection(this);
				pageCollection.Context = context;
				for (int i = 0; i < contents.Length; i++)
				{
					PDFCosStream content = contents[i] as PDFCosStream;
					if (content != null)
					{
						pageCollection.ParseContent(content.DecodedStream, false, false);
					}
				}
				pageCollection.HandleEndParsing();
			}
			CleanUp();
		}

		/// <summary>
		/// Трансформирует указанный PDF-оператор входного контента в PDF-операторы результирующего контента.
		/// </summary>
		/// <param name="input">PDF-оператор исходного контента.</param>
		/// <param name="output">Список PDF-операторов результирующего контента.</param>
		protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
		{
			// Every operator is stored in the collection, whether or not it is passed on.
			editor.Add(input);
			PDFDisplayFormXObjectOperator op = input as PDFDisplayFormXObjectOperator;
			if (op != null)
			{
				output.Add(op);
			}
		}
	}
}
