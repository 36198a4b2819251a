/*
 * Wraps a page's drawing between two streams. The start stream saves the graphics state with q and
 * sets the crop-box clip and rotation transform, and the end stream restores it with Q. Operators
 * go into transitionExecutor, the current body stream in the page's Contents array. Clear rebuilds
 * that array as start, body, end, and Compress seals the body with Flate and inserts a fresh body
 * after it. Optional content is marked by pairing BeginOptionalContentGroup with
 * EndOptionalContentGroup.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFPageCanvas : PDFCanvas
	{
		private PDFCosStream startContent;

		private PDFCosStream endContent;

		internal PDFCosStream StartContent
		{
			get
			{
				return startContent;
			}
			set
			{
				startContent = value;
			}
		}

		internal PDFCosStream EndContent
		{
			get
			{
				return endContent;
			}
			set
			{
				endContent = value;
			}
		}

		internal PDFPageCanvas(PDFPage page)
			: base(page)
		{
			// The start stream stays empty until AdjustDrawingArea runs, while the end stream
			// already holds the Q that closes the q it will write.
			startContent = new PDFCosStream();
			startContent.InternalStream = new PDFBlockStream();
			startContent.PrintRegistry = true;
			endContent = new PDFCosStream();
			endContent.InternalStream = new PDFBlockStream();
			endContent.PrintRegistry = true;
			endContent.InternalStream.WriteLatin1Text(" Q\n");
		}

		/// <summary>
		/// FindTreeNode and IncreaseDirectory return the start and end streams, OwnerPage and Page
		/// both return ResolveDisk, and InsertQueue forwards to AdjustDrawingArea.
		/// </summary>
		internal PDFCosStream FindTreeNode { get { return StartContent; } }
		internal PDFCosStream IncreaseDirectory { get { return EndContent; } }
		internal PDFContentStreamContainer OwnerPage { get { return ResolveDisk; } }
		internal void InsertQueue(PDFStandardRectangle cropBox) { AdjustDrawingArea(cropBox); }
		internal PDFContentStreamContainer Page { get { return ResolveDisk; } }
		internal void AdjustDrawingArea(PDFStandardRectangle cropBox)
		{
			// Rewinding and truncating first makes a repeated call replace the previous clip
			// instead of stacking another q.
			startContent.InternalStream.Position = 0L;
			startContent.InternalStream.SetLength(0L);
			startContent.InternalStream.WriteLatin1Text(" q\n");
			int rotation = (graphicsContainer as PDFPage).Rotation;
			startContent.InternalStream.WriteClipTransform(cropBox.LLX, cropBox.LLY, cropBox.URX, cropBox.URY, rotation);
		}

		internal override void ResolvePartition()
		{
			(graphicsContainer as PDFPage).UnregisterPlugin = false;
			(graphicsContainer as PDFPage).SetCanvasPosition(PDFPageCanvasPosition.UnderExistingPageContent);
			(graphicsContainer as PDFPage).Canvas = null;
			// Drops every existing content stream and leaves a single empty body, with no start or
			// end stream around it.
			PDFCosArray pDFCosArray = graphicsContainer.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			pDFCosArray.Clear();
			transitionExecutor = new PDFCosStream();
			transitionExecutor.InternalStream = new PDFBlockStream();
			transitionExecutor.PrintRegistry = true;
			pDFCosArray.Add(transitionExecutor);
		}

		public void Compress()
		{
			transitionExecutor[PDFNames.Filter] = PDFNames.FlateDecode;
			transitionExecutor.InternalStream = Filter.Compress(transitionExecutor.InternalStream);
			PDFCosArray pDFCosArray = graphicsContainer.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			// The new body goes right after the compressed one. So [start, body, end] becomes
			// [start, compressed body, new body, end], and later drawing still comes before the Q.
			int value = pDFCosArray.IndexOf(transitionExecutor);
			transitionExecutor = new PDFCosStream();
			transitionExecutor.InternalStream = new PDFBlockStream();
			transitionExecutor.PrintRegistry = true;
			pDFCosArray.Insert(value + 1, transitionExecutor);
		}

		public void Clear()
		{
			// Leaves one new graphics state, with the values set below, on the stack and resets
			// mcidCount.
			graphicsState.Clear();
			PDFGraphicsState pDFGraphicsState = new PDFGraphicsState();
			pDFGraphicsState.DashPhase = 99999999.0;
			pDFGraphicsState.DashPattern = new double[0];
			pDFGraphicsState.LineCap = (PDFLineCap)99999;
			pDFGraphicsState.LineJoin = (PDFLineJoin)99999;
			mcidCount = 0;
			graphicsState.Push(pDFGraphicsState);
			transitionExecutor = new PDFCosStream();
			transitionExecutor.InternalStream = new PDFBlockStream();
			transitionExecutor.PrintRegistry = true;
			PDFCosArray pDFCosArray = new PDFCosArray();
			graphicsContainer.ContentStreamContainer[PDFNames.Contents] = pDFCosArray;
			startContent = new PDFCosStream();
			startContent.InternalStream = new PDFBlockStream();
			startContent.PrintRegistry = true;
			endContent = new PDFCosStream();
			endContent.InternalStream = new PDFBlockStream();
			endContent.PrintRegistry = true;
			endContent.InternalStream.WriteLatin1Text(" Q\n");
			// The order start, body, end keeps drawing inside the q/Q pair, but the new start
			// stream holds no q until AdjustDrawingArea is called again.
			pDFCosArray.Add(startContent);
			pDFCosArray.Add(transitionExecutor);
			pDFCosArray.Add(endContent);
		}

		public void BeginOptionalContentGroup(PDFOptionalContentGroup ocg)
		{
			PDFPage pDFPage = graphicsContainer as PDFPage;
			if (pDFPage.Document == null)
			{
				throw new InvalidOperationException("The page must be included in a document before creating optional content.");
			}
			// Creates the Resources and Properties dictionaries when they are missing, then maps
			// the group's Identifier to its OpenIcon.
			PDFCosDictionary pDFCosDictionary = graphicsContainer.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
			if (pDFCosDictionary == null)
			{
				pDFCosDictionary = new PDFCosDictionary();
				graphicsContainer.ContentStreamContainer[PDFNames.Resources] = pDFCosDictionary;
			}
			PDFCosDictionary pDFCosDictionary2 = pDFCosDictionary[PDFNames.Properties] as PDFCosDictionary;
			if (pDFCosDictionary2 == null)
			{
				pDFCosDictionary2 = new PDFCosDictionary();
				pDFCosDictionary[PDFNames.Properties] = pDFCosDictionary2;
			}
			pDFCosDictionary2[ocg.Identifier] = ocg.OpenIcon;
			// The document list gets the group on every call, while the page list adds it once,
			// with AddAddin set only around that Add.
			pDFPage.Document.OptionalContentProperties.UncheckForm.Add(ocg);
			if (pDFPage.OptionalContentGroups.IndexOf(ocg) == -1)
			{
				pDFPage.OptionalContentGroups.AddAddin = true;
				pDFPage.OptionalContentGroups.Add(ocg);
				pDFPage.OptionalContentGroups.AddAddin = false;
			}
			// Each call must be matched by EndOptionalContentGroup, which writes the closing EMC
			// into the same body stream.
			transitionExecutor.InternalStream.WriteOCG(ocg.Identifier);
		}

		public void EndOptionalContentGroup()
		{
			transitionExecutor.InternalStream.WriteEMC();
		}
	}
}
