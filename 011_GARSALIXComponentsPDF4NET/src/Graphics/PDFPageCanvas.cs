using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using PH = GARSALIX.Components.PDF4NET.Win.PageHelper;
using TC = GARSALIX.Components.PDF4NET.Win.ToolboxConverter;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a canvas of a particular PDF page.
	/// </summary>
	public class PDFPageCanvas : PDFCanvas
	{
		internal PDFPageCanvas(PDFPage page, bool keepPath, bool recompress)
			: base(page)
		{
			// The new content stream uses the TC writer; the flags are passed as given.
			cosContentStream.InternalStream = new TC(true, keepPath, recompress);
		}


		internal void OrderNetwork(PDFStandardRectangle cropBox)
		{

			int rotation = (graphicsContainer as PDFPage).Rotation;
			MemoryStream ms = new MemoryStream(128);
			// Writes the crop box and page rotation to a buffer and hands it to the content
			// writer; only the first ms.Length bytes of the buffer are valid.
			PH.DetachQueue(ms, cropBox.LLX, cropBox.LLY, cropBox.URX, cropBox.URY, rotation);
			(cosContentStream.InternalStream as TC).BatchBuildMenu(ms.GetBuffer(), 0, (int)ms.Length);
		}


		internal override void ShowPane()
		{
			(graphicsContainer as PDFPage).ExtractDrive = false;
			(graphicsContainer as PDFPage).SetCanvasPosition(PDFPageCanvasPosition.UnderExistingPageContent);
			(graphicsContainer as PDFPage).Canvas = null;

			// This assumes Contents is already an array; any other kind gives a null and Clear
			// throws.
			PDFCosArray contents = graphicsContainer.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			contents.Clear();

			// All earlier content is dropped and replaced by a single new stream.
			ToggleFunction = new PDFCosStream();
			ToggleFunction.InternalStream = new PDFBlockStream();
			ToggleFunction.UncheckProcess = true;
			contents.Add(ToggleFunction);
		}


		/// <summary>  
		/// Compresses data and frees memory (stream data will not be accessible after compression).
		/// </summary>
		public void Compress()
		{
			TC stream = ToggleFunction.InternalStream as TC;

			// The current stream is sealed as Flate-compressed and stays at its index.
			stream.RemoveWindow();
			ToggleFunction[PDFNames.Filter] = PDFNames.FlateDecode;
			ToggleFunction.InternalStream = stream.SaveDirectory();

			PDFCosArray contents = graphicsContainer.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
			int index = contents.IndexOf(ToggleFunction);

			// A fresh stream is put right after the sealed one, so later drawing appends in order.
			ToggleFunction = new PDFCosStream();
			ToggleFunction.InternalStream = new TC(false, stream.CloseMethod, false);
			ToggleFunction.UncheckProcess = true;

			contents.Insert(index + 1, ToggleFunction);
		}


        /// <summary>
        /// <para>This function is obsolete and could be removed in the future. 
        /// It is recommended to call <see cref="Compress"/> before <see cref="PDFPage.Close"/> 
        /// for pages, that are added to existing document.</para>
        /// 
        /// <para>Compresses data of the canvas which uses MemoryStream for storing content.
        /// This function may be called after page is closed.
        /// This function replaces the cosStream with a compressed copy of itself.
        /// The stream data will not be accessible after compression.</para>
        /// </summary>
		public override void CompressAndClose()
		{
			TC stream = ToggleFunction.InternalStream as TC;
			// Only a TC-backed stream is compressed; any other kind leaves the content as it is.
			if (stream != null)
			{
				cosContentStream[PDFNames.Filter] = PDFNames.FlateDecode;
				cosContentStream.InternalStream = stream.SaveDirectory();
			}
		}
 

		public void Clear()
		{
			graphicsState.Clear();

			PDFGraphicsState state = new PDFGraphicsState();
			// Out-of-range sentinel values so that the first real dash, cap and join settings
			// always differ and get written.
			state.DashPhase = 99999999.0;
			state.DashPattern = new double[] { };
			state.LineCap = (PDFLineCap)99999;
			state.LineJoin = (PDFLineJoin)99999;
			mcidCount = 0;

			graphicsState.Push(state);

			ToggleFunction = new PDFCosStream();
			ToggleFunction.InternalStream = new TC(true, false, false);
			ToggleFunction.UncheckProcess = true;

			PDFCosArray contents = new PDFCosArray();
			// Content and resources are both replaced, so the page starts empty.
			graphicsContainer.ContentStreamContainer[PDFNames.Contents] = contents;
			contents.Add(ToggleFunction);
			graphicsContainer.ContentStreamContainer[PDFNames.Resources] = new PDFCosDictionary();
		}


		/// <summary>
		/// Begin an optional content group.
		/// </summary>
		/// <param name="ocg"> Optional content group to start.</param>
		public void BeginOptionalContentGroup(PDFOptionalContentGroup ocg)
		{
			PDFPage page = graphicsContainer as PDFPage;

			// A document is needed because the group is registered in its optional content
			// properties.
			if (page.Document == null)
			{
				throw new InvalidOperationException("The page does not belong to a document.");
			}

			PDFCosDictionary resources = graphicsContainer.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;

			if (resources == null)
			{
				resources = new PDFCosDictionary();
				graphicsContainer.ContentStreamContainer[PDFNames.Resources] = resources;
			}

			PDFCosDictionary properties = resources[PDFNames.Properties] as PDFCosDictionary;

			if (properties == null)
			{
				properties = new PDFCosDictionary();
				resources[PDFNames.Properties] = properties;
			}

			// The group is recorded in the page's Properties resource, so the marked content in
			// the stream can refer to it by name.
			properties[ocg.AddBuilder] = ocg.SaveConfig;
			page.Document.OptionalContentProperties.ReduceFunction.Add(ocg);

			// Duplicates are skipped so the group is listed on the page only once.
			if (page.OptionalContentGroups.IndexOf(ocg) < 0)
			{
				page.OptionalContentGroups.FindProject = true;
				page.OptionalContentGroups.Add(ocg);
				page.OptionalContentGroups.FindProject = false;
			}
 
			PH.RebuildPartition(ToggleFunction.InternalStream, ocg.AddBuilder);
		}
 

		/// <summary>
		///  End an optional content group.
		/// </summary>
		public void EndOptionalContentGroup()
		{
			// Closes the most recent open group; calls must pair with BeginOptionalContentGroup.
			PH.ToggleCondition(ToggleFunction.InternalStream);
		}
	}
}
