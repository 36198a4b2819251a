using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
  /// <summary>
  /// Provides a formatted block of text in a flow document.
  /// </summary>
  public class PDFFlowTextContent : PDFFlowContent
  {
    /// <summary>
    /// Formatted content.
    /// </summary>
    protected PDFFormattedContent formattedContent;

    /// <summary>
    /// Specifies which of the part of the content should be rendered.
    /// 1 - the whole content fits in the available space.
    /// 0 - the available space is not enough to render the whole content. Only the first part is rendered and
    /// the block continues on the next page.
    /// -1 - the whole content should be rendered on the next page.
    /// </summary>
    private int renderPart;

    /// <summary>
    /// The number of iterations in rendering the block.
    /// </summary>
    private int iterationCount;

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the PDFFlowTextContent class.
    /// </summary>
    /// <param name="formattedContent">
    /// The formatted content object.
    /// </param>
    public PDFFlowTextContent(PDFFormattedContent formattedContent)
    {
      if (formattedContent == null)
      {
        throw new ArgumentNullException(TreeNodeStack.SortEmulator(73304));
      }

      this.formattedContent = formattedContent;
      if (!formattedContent.ReduceFunction)
      {
        formattedContent.ClearWordWrapState();
      }
      this.iterationCount = 0;
    } // PDFFlowTextContent(PDFFormattedContent)

    #endregion

    /// <summary>
    /// Gets the formatted content object.
    /// </summary>
    internal PDFFormattedContent FormattedContent
    {
      get
      {
        return this.formattedContent;
      }
    } // FormattedContent

    /// <summary>
    /// Gets the height required to draw the content with the specified width.
    /// </summary>
    /// <param name="width">
    /// Requested width of the output rectangle.
    /// </param>
    /// <returns>
    /// A double, which specifies the height essential for the content to be drawn.
    /// </returns>
    public override double GetContentHeight(double width)
    {
      // The result is cached per width, so asking again with the same width skips the layout pass;
      // any change to the content after the first call is not reflected until a different width is
      // requested.
      if (this.widthForContentHeight == width)
      {
        return this.contentHeight;
      }

      this.widthForContentHeight = width;

      double	totalHeight = 0;
      PDFDisplayRectangle[] outputBoxes = 
        new PDFDisplayRectangle[] { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };
      this.ConnectStub();
      // A practically unbounded height makes the layout take the "whole content fits" branch, so
      // the outer boundary box ends up holding the full height including both outer margins.
      this.PublishProcess(0, 0, width, 999999999.0, outputBoxes, ref totalHeight);
      // PublishProcess counts its calls to tell the first page of the block from its
      // continuations, so the counter is cleared after a measuring pass to keep it from affecting
      // the real layout.
      this.iterationCount = 0;

      // Box 2 is the outer boundary, so the reported height includes outer margins, inner margins
      // and text.
      this.contentHeight = outputBoxes[2].Height;

      return this.contentHeight;
    } // GetContentHeight

    /// <summary>
    /// Divide the content for two parts using the specified width and height.
    /// </summary>
    /// <param name="width">
    /// Width of the first part.
    /// </param>
    /// <param name="height">
    /// Height of the first part.
    /// </param>
    /// <returns>
    /// The two obtained parts of the flow content. The first part is null if nothing fits in the specified area.
    /// The second part can be null if there is no reason to continue rendering the content.
    /// </returns>
    internal override PDFFlowContent[] FreeEditor(double width, double height)
    {
      PDFFlowContent[] parts = new PDFFlowContent[2];
      double totalHeight = 0;
      PDFDisplayRectangle[] outputBoxes = 
        new PDFDisplayRectangle[] { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };
      this.ConnectStub();
      // Only the part of the content that fits is measured here; the block itself is left
      // unchanged.
      int pos = this.PublishProcess(0, 0, width, height, outputBoxes, ref totalHeight);
      this.iterationCount = 0;

      if (pos == 1)
      {
        parts[0] = this;
        parts[1] = null;
      }
      else if (pos == 0)
      {
        // The split works on a copy: SplitByBox takes the fitting lines out of the copy and
        // returns them, leaving the copy as the remainder, so the original block is not modified.
        PDFFormattedContent extPart = new PDFFormattedContent(this.formattedContent);
        PDFFormattedContent intPart = extPart.SplitByBox(outputBoxes[0].Width, outputBoxes[0].Height, true);

        if (intPart != null)
        {
          // When the last paragraph of the first part is flagged this way, its spacing after is
          // dropped so the page break does not add extra space below the text.
          if (intPart.AddBuilder[intPart.AddBuilder.Count - 1].HideReference)
          {
            intPart.AddBuilder[intPart.AddBuilder.Count - 1].DetachQueue.SpacingAfter = 0;
          }

          parts[0] = new PDFFlowTextContent(intPart);
          // Both parts share the parent's structure element so that the tags of a block split
          // across pages stay under one element.
          parts[0].StructureElement = this.structureElement;
          parts[1] = new PDFFlowTextContent(extPart);
          parts[1].StructureElement = this.structureElement;
        }
        else
        {
          parts[0] = null;
          parts[1] = this;
        }
      }
      else
      {
        parts[0] = null;
        parts[1] = this;
      }

      return parts;

    } // FreeEditor

    /// <summary>
    /// Resets the values, used when rendering the content.
    /// </summary>
    internal override void ConnectStub()
    {
      this.iterationCount = 0;
    } // ConnectStub

    /// <summary>
    /// Gets the area required to draw a part of flow content.
    /// </summary>
    /// <param name="x">
    /// X coordinate of the output area.
    /// </param>
    /// <param name="y">
    /// Y coordinate of the output area.
    /// </param>
    /// <param name="width">
    /// Width of the output area.
    /// </param>
    /// <param name="height">
    /// Height of the output area.
    /// </param>
    /// <param name="outputBoxes">
    /// List of rectangles:
    /// 0 Available space for text.
    /// 1 Content area.
    /// 2 Outer Boundary.
    /// </param>
    /// <param name="totalHeight">
    /// The total height required to draw the part of the flow content.
    /// </param>
    /// <returns>
    /// 1 if the whole content fits, 0 if only a part of it fits, -1 if nothing fits in the specified area.
    /// </returns>
    internal override int PublishProcess(double x, double y, double width, double height, PDFDisplayRectangle[] outputBoxes, ref double totalHeight)
    {
      // The first call for a block reserves the top outer and inner margins; later calls are
      // continuations on following pages, and their boxes start at y without those margins.
      this.iterationCount++;
      totalHeight = 0;
      outputBoxes[2].Left = x;
      outputBoxes[2].Top = y;
      outputBoxes[2].Width = width;
      outputBoxes[2].Height = height;
      outputBoxes[1].Left = x + OuterMargins.Left;
      outputBoxes[1].Top = y + OuterMargins.Top;
      outputBoxes[1].Width = width;
      outputBoxes[1].Height = height;
      outputBoxes[0].Left = x + OuterMargins.Left + InnerMargins.Left;
      outputBoxes[0].Top = y + OuterMargins.Top + InnerMargins.Top;
      outputBoxes[0].Width = width;
      outputBoxes[0].Height = height;

      // Worked example: width 500 with outer margins of 10 on each side gives a content width of
      // 480; inner margins of 5 on each side leave 470 for wrapping the text.
      double contentWidth = width - OuterMargins.Left - OuterMargins.Right;
      outputBoxes[1].Width = contentWidth;
      double contentAreaHeight = height;

      // Wrapping has to happen before Height is read below, because the formatted height depends
      // on the wrap width.
      this.formattedContent.Wrap(contentWidth - InnerMargins.Left - InnerMargins.Right);
      outputBoxes[0].Width = contentWidth - InnerMargins.Left - InnerMargins.Right;

      double textAreaHeight = contentAreaHeight;
      double innerTopOffset = 0;
      double outerTopOffset = 0;
      if (this.iterationCount == 1)
      {
        contentAreaHeight = height - OuterMargins.Top;
        // If the top margins alone fill the space, nothing can be placed, and the counter is reset
        // so the next page counts as the first.
        if (contentAreaHeight <= 0)
        {
          this.iterationCount = 0;
          return -1;
        }
        outerTopOffset = OuterMargins.Top;
        outputBoxes[1].Height = contentAreaHeight;

        textAreaHeight = contentAreaHeight - InnerMargins.Top;
        if (textAreaHeight <= 0)
        {
          this.iterationCount = 0;
          return -1;
        }
        outputBoxes[0].Height = textAreaHeight;
        innerTopOffset = InnerMargins.Top;

        totalHeight = OuterMargins.Top;
      }

      double formattedHeight = this.formattedContent.Height;

      // The tolerance of 0.001 keeps rounding errors from pushing content that fits exactly onto a
      // second page.
      if (formattedHeight <= textAreaHeight || Math.Abs(formattedHeight - textAreaHeight) < 0.001)
      {
        this.renderPart = 1;
        outputBoxes[0].Height = formattedHeight;
        outputBoxes[1].Height = formattedHeight + innerTopOffset + InnerMargins.Bottom;

        // Adding the inner margins may exceed the available height, so the boxes are clamped to
        // the area they were given.
        if (outputBoxes[1].Height > contentAreaHeight)
        {
          outputBoxes[1].Height = contentAreaHeight;
        }

        outputBoxes[2].Height = outputBoxes[1].Height + outerTopOffset + OuterMargins.Bottom;

        if (outputBoxes[2].Height > height)
        {
          outputBoxes[2].Height = height;
        }

        // The bottom outer margin is counted only when the block finishes here; a partial part
        // ends at the page edge.
        totalHeight += OuterMargins.Bottom;
      }
      else
      {
        double heightOfFittingPart = 0;
        // The call reports how many lines fit in the text area; zero means not even one line fits,
        // and the whole block is pushed to the next page.
        if (this.formattedContent.InsertDisk(textAreaHeight, out heightOfFittingPart) > 0)
        {
          outputBoxes[0].Height = heightOfFittingPart;
          // A partial part stretches its background to the bottom of the available area instead of
          // stopping at the last line of text.
          outputBoxes[1].Height = textAreaHeight + innerTopOffset;
          this.renderPart = 0;
        }
        else
        {
          this.renderPart = -1;
          this.iterationCount = 0;
        }
      }

      if (this.iterationCount > 1)
      {
        outputBoxes[0].Top = y;
        outputBoxes[1].Top = y;
        outputBoxes[2].Top = y;
      }

      totalHeight += outputBoxes[1].Height;
      return this.renderPart;
    } // PublishProcess

    /// <summary>
    /// Draws a part of flow content in the specified area.
    /// </summary>
    /// <param name="canvas">
    /// Rendering target.
    /// </param>
    /// <param name="x">
    /// X coordinate of the output area.
    /// </param>
    /// <param name="y">
    /// Y coordinate of the output area.
    /// </param>
    /// <param name="width">
    /// Width of the output area.
    /// </param>
    /// <param name="height">
    /// Height of the output area.
    /// </param>
    /// <param name="outputBoxes">
    /// The rectangles computed for the part of the flow content.
    /// </param>
    internal override void EnableDockingPane(PDFCanvas canvas, double x, double y, double width, double height, PDFDisplayRectangle[] outputBoxes)
    {
      // Both draw hooks assume the canvas is a page canvas; the hooks run even when nothing is
      // drawn.
      this.OnBeforeContentDraw((canvas as PDFPageCanvas).FindProject as PDFPage, outputBoxes);
      PDFFormattedContent content = null;
      // This depends on the renderPart value left by the most recent PublishProcess call, so
      // layout must run right before drawing.
      if (this.renderPart == 1)
      {
        content = this.formattedContent;
      }
      else if (this.renderPart == 0)
      {
        // SplitByBox removes the drawn lines from this block's content, so the remainder is what
        // is left for the next page.
        content = this.formattedContent.SplitByBox(outputBoxes[0].Width, outputBoxes[0].Height, true);
      }

      if (content != null)
      {
        if (this.Background != null)
        {
          // The background is tagged as an artifact so assistive technology skips it and reads
          // only the text.
          canvas.BeginArtifactMarkedContent();
          canvas.DrawRectangle(this.Background, outputBoxes[1].Left, outputBoxes[1].Top,
            outputBoxes[1].Width, outputBoxes[1].Height);
          canvas.EndMarkedContent();
        }

        canvas.DrawFormattedContent(content, outputBoxes[0].Left, outputBoxes[0].Top);
      }

      this.OnAfterContentDraw((canvas as PDFPageCanvas).FindProject as PDFPage, outputBoxes);
    } // EnableDockingPane

    #region Tagged content rendering

    /// <summary>
    /// Generates logical structure tags for the content.
    /// </summary>
    /// <param name="root">
    /// The root of the logical structure tree.
    /// </param>
    internal override void PublishDomain(PDFStructureElement root)
    {
      // Existing structure elements are reused, so the tags stay consistent across split parts and
      // repeated calls.
      if (this.structureElement == null)
      {
        this.structureElement = new PDFStructureElement(TreeNodeStack.SortEmulator(99055));
      }
      root.AppendChild(this.structureElement);

      for (int i = 0; i < this.formattedContent.Paragraphs.Count; i++)
      {
        if (this.formattedContent.Paragraphs[i].StructureElement == null)
        {
          PDFStructureElement parent = new PDFStructureElement(TreeNodeStack.SortEmulator(87150));
          // The paragraph element only groups its blocks; the marked content belongs to the block
          // elements.
          parent.GenerateMarkedContentSequence = false;
          this.formattedContent.Paragraphs[i].StructureElement = parent;
          PDFFormattedBlockCollection blocks = this.formattedContent.Paragraphs[i].Blocks;

          for (int j = 0; j < blocks.Count; j++)
          {
            if (blocks[j].StructureElement == null)
            {
              // Blocks that have an action get a different element type from plain text blocks.
              if (blocks[j].Action == null)
              {
                blocks[j].StructureElement = new PDFStructureElement(TreeNodeStack.SortEmulator(98245));
              }
              else
              {
                blocks[j].StructureElement = new PDFStructureElement(TreeNodeStack.SortEmulator(97977));
              }
            }

            parent.AppendChild(blocks[j].StructureElement);
          }
          this.structureElement.AppendChild(parent);
        }
        else
        {
          this.structureElement.AppendChild(this.formattedContent.Paragraphs[i].StructureElement);
        }
      }
    } // PublishDomain

    #endregion Tagged content rendering

    /// <summary>
    /// Converts the value of the current PDFFlowContent object to its
    /// equivalent String representation.
    /// </summary>
    /// <returns>
    /// A String representation of the value of the current PDFFlowContent object.
    /// </returns>
    public override string ToString()
    {
      return this.formattedContent.ToString();
    }
  } // PDFFlowTextContent
}
